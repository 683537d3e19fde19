/*
 * Lets the user pick which on/off-capable devices a trigger should target, browsing by floor and
 * then by room, and returns the chosen device keys through FinishSelectEvent. ShowForm copies the
 * caller's keys into listEsixtDevice. InitTopRightMenuControl then groups the showable rooms by
 * floor in dicRoom and sets nowSelectFloorId. Only after that does InitMiddleFrame build the room
 * menu for that floor, and this order matters because it reads both. Picking a room fills
 * frameTable through InitDeviceControl, where taps add or remove keys in listEsixtDevice. Choosing
 * another floor rebuilds the middle frame, while listEsixtDevice keeps its selections across
 * floors.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DevicePirSensor
{
    public class PirSensorTargetSelectForm : EditorCommonForm
    {
        /// <summary>
        /// Invoked on confirm with the selected device keys, and cleared in CloseFormBefore.
        /// </summary>
        public Action<List<string>> FinishSelectEvent;
        /// <summary>
        /// Key into dicRoom for the floor being shown. It stays empty when there are no floors to
        /// choose from.
        /// </summary>
        string nowSelectFloorId = string.Empty;
        /// <summary>
        /// Rooms that pass CheckCanShowRow, grouped by FloorId.
        /// </summary>
        Dictionary<string, List<Room>> dicRoom = new Dictionary<string, List<Room>>();
        /// <summary>
        /// Working set of selected device keys. It starts with the caller's keys added by AddRange,
        /// so toggles change this list and not the caller's list object.
        /// </summary>
        List<string> listEsixtDevice = new List<string>();
        /// <summary>
        /// Area below the room menu, which InitDeviceControl clears and refills for each room.
        /// </summary>
        NormalFrameLayout frameTable;
        public void ShowForm(List<string> i_listEsixtDevice)
        {
            listEsixtDevice.AddRange(i_listEsixtDevice);
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uTriggerTarget));
            InitTopRightMenuControl();
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            ClearBodyFrame();
            FrameLayout frameBack = new FrameLayout();
            frameBack.Height = Application.GetRealHeight(204);
            bodyFrameLayout.AddChidren(frameBack);

            frameTable = new NormalFrameLayout();
            frameTable.Y = frameBack.Bottom;
            frameTable.Height = bodyFrameLayout.Height - frameBack.Height;
            bodyFrameLayout.AddChidren(frameTable);
            // Extra room labelled Other. It collects already-selected devices that exist locally
            // but belong to no room, so they still appear in the room menu.
            Room tempRoom = new Room();
            tempRoom.Name = Language.StringByID(R.MyInternationalizationString.uOther);
            foreach (var mainKey in listEsixtDevice)
            {
                CommonDevice device = LocalDevice.Current.GetDevice(mainKey);
                if (device != null)
                {
                    if (RenvetoRoomLogic.Current.GetRoomByDevice(device) == null)
                    {
                        tempRoom.ListDevice.Add(LocalDevice.Current.GetDeviceMainKeys(device));
                    }
                }
            }
            // The room menu and the confirm button are built on the main thread.
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                // A floor with no showable rooms falls through to the empty-state image. This
                // includes the empty-key entry made when no room qualified.
                if (dicRoom.ContainsKey(nowSelectFloorId) && dicRoom[nowSelectFloorId].Count > 0)
                {
                    List<Room> listTempRoom = new List<Room>();
                    listTempRoom.AddRange(dicRoom[nowSelectFloorId]);
                    // Other is offered only when it holds at least one device, and only if the
                    // floor already has real rooms.
                    if (tempRoom.ListDevice.Count > 0)
                    {
                        listTempRoom.Add(tempRoom);
                    }
                    RoomDeviceGroupMenuControl btnRoom = new RoomDeviceGroupMenuControl(listTempRoom);
                    frameBack.AddChidren(btnRoom);
                    btnRoom.SelectRoomEvent += (Room myRoom) =>
                    {
                        InitDeviceControl(myRoom);
                    };
                    btnRoom.InitControl();

                    BottomClickButton btnAdd = new BottomClickButton();
                    btnAdd.TextID = R.MyInternationalizationString.uConfirm1;
                    bodyFrameLayout.AddChidren(btnAdd);
                    btnAdd.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
                    {
                        // Hands back the whole working list, including keys chosen on other
                        // floors.
                        FinishSelectEvent?.Invoke(listEsixtDevice);
                        CloseForm();
                    };
                    // In template mode the confirm button cannot be clicked.
                    if (Config.Instance.Home.IsShowTemplate)
                    {
                        btnAdd.CanClick = false;
                    }
                }
                else
                {
                    ShowNotDataImage(bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uNotHadAddTarget), "Item/NoFunction.png", 683, 392);
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Fills dicRoom and builds the floor drop-down in the title bar, taking the first floor
        /// key as the starting floor.
        /// </summary>
        void InitTopRightMenuControl()
        {
            List<Room> listRoom = RenvetoRoomLogic.Current.GetAllListRooms();
            foreach (var room in listRoom)
            {
                if (CheckCanShowRow(room))
                {
                    if (!dicRoom.ContainsKey(room.FloorId))
                    {
                        dicRoom[room.FloorId] = new List<Room>();
                    }
                    dicRoom[room.FloorId].Add(room);
                }
            }
            // When no room qualifies, an empty-key entry is made so the floor lookup still finds
            // an entry; its empty room list leads to the empty-state image.
            if (dicRoom.Count == 0)
            {
                dicRoom[string.Empty] = new List<Room>();
            }
            Dictionary<string, string> dicFloor = RenvetoRoomLogic.Current.GetFloorSortList();
            // Without any floors no drop-down is built, and nowSelectFloorId keeps its empty
            // value.
            if (dicFloor.Count == 0)
            {
                return;
            }
            // Floors that hold rooms but have no name in dicFloor get numbered names; e.g. two
            // such floors become Other1 and Other2.
            int tempIndex = 1;
            foreach (var floorId in dicRoom.Keys)
            {
                if (!dicFloor.ContainsKey(floorId))
                {
                    dicFloor[floorId] = Language.StringByID(R.MyInternationalizationString.uOther) + tempIndex;
                    tempIndex++;
                }
            }
            MostRightIconControl btnRight = new MostRightIconControl(69, 69);
            btnRight.UnSelectedImagePath = "Item/Drop_Down.png";
            topFrameLayout.AddChidren(btnRight);
            btnRight.InitControl();
            NormalViewControl btnFloor = new NormalViewControl(300, 69, true);
            btnFloor.Gravity = Gravity.CenterVertical;
            btnFloor.X = btnRight.X + btnRight.btnIcon.X - Application.GetRealWidth(300);
            btnFloor.TextAlignment = TextAlignment.CenterRight;
            topFrameLayout.AddChidren(btnFloor);
            // Takes only the first key in enumeration order as the starting floor. If that floor
            // has no showable rooms, the page shows the empty-state image.
            foreach (var floorId in dicFloor.Keys)
            {
                nowSelectFloorId = floorId;
                btnFloor.Text = dicFloor[floorId];
                break;
            }

            btnRight.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                // A new menu is built on each tap, with one row per floor.
                TopRightMenuControl topMenu = new TopRightMenuControl(dicFloor.Count, 2, Language.StringByID(R.MyInternationalizationString.SelectFloor));
                foreach (var floorId in dicFloor.Keys)
                {
                    // Each row's callback captures that iteration's floorId, then rebuilds the
                    // middle frame for that floor.
                    topMenu.AddRowMenu(dicFloor[floorId], "Floor/Floor.png", "Floor/FloorSelected.png", () =>
                    {
                        nowSelectFloorId = floorId;
                        btnFloor.Text = dicFloor[nowSelectFloorId];
                        InitMiddleFrame();
                    }, true);
                }
            };
        }

        /// <summary>
        /// Shows the given room's devices that pass CheckCanShowDevice. Each row's check mark is
        /// visible only when its key is in listEsixtDevice.
        /// </summary>
        void InitDeviceControl(Room room)
        {
            frameTable.RemoveAll();
            FrameLayout frameLine = new FrameLayout();
            frameLine.Height = Application.GetRealHeight(11);
            frameLine.BackgroundColor = UserCenterColor.Current.White;
            frameTable.AddChidren(frameLine);
            VerticalListControl listView = new VerticalListControl();
            listView.Y = frameLine.Bottom;
            listView.Height = frameTable.Height - frameLine.Height;
            listView.BackgroundColor = UserCenterColor.Current.White;
            frameTable.AddChidren(listView);

            List<CommonDevice> listDevice = new List<CommonDevice>();
            foreach (string mainKey in room.ListDevice)
            {
                CommonDevice device = LocalDevice.Current.GetDevice(mainKey);
                if (CheckCanShowDevice(device))
                {
                    listDevice.Add(device);
                }
            }
            for (int i = 0; i < listDevice.Count; i++)
            {
                CommonDevice device = listDevice[i];
                string mainKey = LocalDevice.Current.GetDeviceMainKeys(device);
                FrameRowControl btnCell = new FrameRowControl(listView.rowSpace / 2);
                listView.AddChidren(btnCell);

                IconViewControl btnIcon = btnCell.AddLeftIcon();
                LocalDevice.Current.SetDeviceIconToControl(btnIcon, device);
                NormalViewControl btnCaption = btnCell.AddLeftCaption(LocalDevice.Current.GetDeviceEpointName(device), 700, true);
                btnCaption.TextSize = 15;
                MostRightIconControl btnSelect = btnCell.AddMostRightEmptyIcon(58, 58);
                if (!listEsixtDevice.Contains(mainKey))
                {
                    btnSelect.Visible = false;
                }
                btnSelect.UnSelectedImagePath = "Item/ItemSelected.png";
                // Every row but the last gets a divider.
                if (i != listDevice.Count - 1)
                {
                    btnCell.AddBottomLine();
                }
                btnCell.ButtonClickEvent += (object sender, MouseEventArgs e) =>
                {
                    // The check mark's new visibility decides whether the key is added or removed,
                    // so the list follows what is shown.
                    btnSelect.Visible = !btnSelect.Visible;
                    if (btnSelect.Visible)
                    {
                        listEsixtDevice.Add(mainKey);
                    }
                    else
                    {
                        listEsixtDevice.Remove(mainKey);
                    }
                };
                if (Config.Instance.Home.IsShowTemplate)
                {
                    btnCell.CanClick = false;
                }
            }
            listDevice = null;
            listView.AdjustRealHeight(Application.GetRealHeight(23),true);
            BottomClickButton btnSave = new BottomClickButton();
            // This BottomClickButton is used only for its Yaxis. When the list would run past that
            // Y, the list gets the full frame height, and a spacer as tall as the gap from that Y
            // to the bottom of the body is appended to the list.
            if (listView.Bottom + frameTable.Y > btnSave.Yaxis)
            {
                listView.Height = frameTable.Height - frameLine.Height;
                FrameLayout frameTemp = new FrameLayout();
                frameTemp.Height = bodyFrameLayout.Height - btnSave.Yaxis;
                listView.AddChidren(frameTemp);
            }
        }

        /// <summary>
        /// A room is offered only if it has devices, is not an IsLove room, and at least one of its
        /// devices passes CheckCanShowDevice.
        /// </summary>
        bool CheckCanShowRow(Room room)
        {
            if (room.ListDevice.Count == 0)
            {
                return false;
            }
            if (room.IsLove)
            {
                return false;
            }
            foreach (string mainKey in room.ListDevice)
            {
                var device = LocalDevice.Current.GetDevice(mainKey);
                if (CheckCanShowDevice(device))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Null and IASZone devices are excluded; for any other device, InDeviceIsCanOnOff decides.
        /// </summary>
        bool CheckCanShowDevice(CommonDevice device)
        {
            if (device == null)
            {
                return false;
            }
            if (device.Type == DeviceType.IASZone)
            {
                return false;
            }
            bool isControlDevice = LocalDevice.Current.InDeviceIsCanOnOff(device);
            return isControlDevice;
        }

        /// <summary>
        /// Drops the caller's handler before the base close runs, whichever way the form is closed.
        /// </summary>
        public override void CloseFormBefore()
        {
            FinishSelectEvent = null;
            base.CloseFormBefore();
        }
    }
}
