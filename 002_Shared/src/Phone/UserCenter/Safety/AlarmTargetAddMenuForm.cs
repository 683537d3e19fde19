/*
 * Builds the first step of adding alarm targets to a zone. For the selected floor, it groups each
 * room's candidate devices by category and collects the room's scenes, then shows a room menu and
 * one row per group. GetAllListData fills dicAllData, keyed by room id and then by row caption,
 * and the menu and rows are drawn from it. A device row opens AlarmTargetAddDeviceForm and the
 * scene row opens AlarmTargetAddSceneForm. When this form is active again, FormActionAgainEvent
 * recomputes the selected room, so targets that were just added drop out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZigBee.Device;
using Shared.Common;

namespace Shared.Phone.UserCenter.Safety
{
    public class AlarmTargetAddMenuForm : EditorCommonForm
    {
        private int zoonID;
        private VerticalListControl listView;
        /// <summary>
        /// Room chosen in the room menu; FormActionAgainEvent relies on it having been set.
        /// </summary>
        private Room nowSelectRoom;

        public void ShowForm(int i_zoonID)
        {
            this.zoonID = i_zoonID;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddAlarmTarget));
            // Must run before InitMiddleFrame: it sets nowSelectFloorId to the first floor, which
            // GetAllListData uses to pick the rooms.
            this.InitTopRightMenuControl();
            this.InitMiddleFrame();
        }



        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();
            // Cleared on every rebuild, including a floor change, and set again by the room menu's
            // selection event.
            this.nowSelectRoom = null;

            // Data collection runs inside RunThread, and every control change is handed back
            // through RunMain. When no room holds any candidate, only the no-data image is shown.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                this.dicAllData = this.GetAllListData();
                if (this.dicAllData.Count == 0)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            this.ShowNotDataImage(this.bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uNotHadAddTarget), "Item/NoFunction.png", 683, 392);
                        }, ShowErrorMode.YES);
                    return;
                }

                RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        this.InitRoomAndDeviceControl();
                    }, ShowErrorMode.YES);
            }, ShowErrorMode.YES);
        }

        private void InitRoomAndDeviceControl()
        {
            // Rooms are listed in dicAllData key order.
            List<Room> listRoom = new List<Room>();
            foreach (string roomId in this.dicAllData.Keys)
            {
                listRoom.Add(RenvetoRoomLogic.Current.GetRoomById(roomId));
            }


            FrameLayout frameBack = new FrameLayout();
            frameBack.Height = Application.GetRealHeight(204);
            this.bodyFrameLayout.AddChidren(frameBack);
            RoomDeviceGroupMenuControl menuControl = new RoomDeviceGroupMenuControl(listRoom);
            menuControl.Gravity = Gravity.Left;
            frameBack.AddChidren(menuControl);
            // Selecting a room resets the list height and redraws its rows from the data already
            // collected, without fetching anything again.
            menuControl.SelectRoomEvent += (selectRoom) =>
            {
                this.nowSelectRoom = selectRoom;
                this.listView.Height = this.bodyFrameLayout.Height - frameBack.Bottom;
                this.InitRowControl(dicAllData[selectRoom.Id]);
            };

            this.listView = new VerticalListControl(29);
            this.listView.Y = frameBack.Bottom;
            this.listView.Height = this.bodyFrameLayout.Height - frameBack.Bottom;
            this.listView.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(this.listView);

            // Called only after listView exists, because the selection handler writes to listView.
            menuControl.InitControl();
        }


        #region

        /// <summary>
        /// Adds the floor picker to the title bar. With no floors it adds nothing, and
        /// nowSelectFloorId keeps its empty value.
        /// </summary>
        private void InitTopRightMenuControl()
        {
            var dicFloor = RenvetoRoomLogic.Current.GetFloorSortList();
            if (dicFloor.Count == 0)
            {
                return;
            }

            MostRightIconControl menuIcon = new MostRightIconControl(69, 69);
            menuIcon.UnSelectedImagePath = "Item/Drop_Down.png";
            this.topFrameLayout.AddChidren(menuIcon);
            menuIcon.InitControl();

            NormalViewControl btnFloor = new NormalViewControl(300, 69, true);
            btnFloor.Gravity = Gravity.Left;
            btnFloor.X = menuIcon.X + menuIcon.btnIcon.X - Application.GetRealWidth(300);
            btnFloor.TextAlignment = TextAlignment.Right;
            btnFloor.IsBold = true;
            this.topFrameLayout.AddChidren(btnFloor);

            // Takes only the first floor key as the starting floor, then stops.
            foreach (var floorKey in dicFloor.Keys)
            {
                this.nowSelectFloorId = floorKey;
                btnFloor.Text = dicFloor[floorKey];
                break;
            }


            // The floor menu is rebuilt on each tap. Choosing a floor updates the caption and
            // reloads the whole body for that floor through InitMiddleFrame.
            menuIcon.ButtonClickEvent += (sender, e) =>
                {
                    TopRightFloorMenuControl rightMenuControl = new TopRightFloorMenuControl(dicFloor.Count, 2, this.nowSelectFloorId, Language.StringByID(R.MyInternationalizationString.SelectFloor));
                    foreach (var floorId in dicFloor.Keys)
                    {
                        rightMenuControl.AddRowMenu(floorId, () =>
                            {
                                this.nowSelectFloorId = floorId;
                                btnFloor.Text = dicFloor[this.nowSelectFloorId];
                                this.InitMiddleFrame();
                            });
                    }
                };
        }


        /// <summary>
        /// Data for one row: the icon, the devices of one category, and listScene. listScene is
        /// null for device rows and set only for the scene row, and the click handler uses that
        /// null check to choose the next form.
        /// </summary>
        private class uRowInformation
        {
            public string IconPath = string.Empty;
            public List<CommonDevice> listDevice = new List<CommonDevice>();
            public List<SceneUI> listScene;
        }



        /// <summary>
        /// Clears the list and draws one row per key. The counter i starts at 1, so the row where i
        /// equals the key count omits its bottom line. With 3 keys, rows 1 and 2 get a line and row
        /// 3 does not.
        /// </summary>
        private void InitRowControl(Dictionary<string, uRowInformation> dicRowData)
        {
            this.listView.RemoveAll();
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                int i = 0;
                foreach (var memberKey in dicRowData.Keys)
                {
                    i++;
                    uRowInformation rowData = dicRowData[memberKey];



                    FrameRowControl rowDevice = new FrameRowControl(listView.rowSpace / 2);
                    this.listView.AddChidren(rowDevice);

     

                    var iconDevice = rowDevice.AddLeftIcon(81);
                    iconDevice.UnSelectedImagePath = rowData.IconPath;
                    // The caption is the key itself, a category name or the scene label, and it is
                    // also passed on as the device form's title.
                    var txtDevice = rowDevice.AddLeftCaption(memberKey, 750);
                    txtDevice.TextSize = 15;
                    rowDevice.AddRightArrow();
                    if (i != dicRowData.Count)
                    {
                        rowDevice.AddBottomLine();
                    }





                    rowDevice.ButtonClickEvent += (sender, e) =>
                        {
                            if (rowData.listScene == null)
                            {
                                AlarmTargetAddDeviceForm formDevice = new AlarmTargetAddDeviceForm();
                                formDevice.AddForm(this.zoonID, txtDevice.Text, rowData.listDevice);
                            }
                            else
                            {
                                AlarmTargetAddSceneForm formScene = new AlarmTargetAddSceneForm();
                                formScene.AddForm(this.zoonID, rowData.listScene);
                            }


                        };
                }

                this.listView.AdjustRealHeight(Application.GetRealHeight(23));
            }, ShowErrorMode.YES);
            

        }

        #endregion



        private string nowSelectFloorId = string.Empty;
        private Dictionary<string, Dictionary<string, uRowInformation>> dicAllData = new Dictionary<string, Dictionary<string, uRowInformation>>();
        /// <summary>
        /// Scenes for the zone are fetched once and shared by all rooms of the selected floor.
        /// Rooms with no candidate device or scene are left out, so every key in the result has at
        /// least one row.
        /// </summary>
        private Dictionary<string, Dictionary<string, uRowInformation>> GetAllListData()
        {
            Dictionary<string, Dictionary<string, uRowInformation>> dicResult = new Dictionary<string, Dictionary<string, uRowInformation>>();

            var dicAllScene = RenvetoSafeguardLogic.Current.GetLocalSceneByZoneID(this.zoonID);

            List<Room> listSortRoom = RenvetoRoomLogic.Current.GetFloorSortRoom(this.nowSelectFloorId, true);
            for (int i = 0; i < listSortRoom.Count; i++)
            {
                Dictionary<string, uRowInformation> dicData = this.GetRoomDeviceAndSceneData(listSortRoom[i], dicAllScene);
                if (dicData.Count > 0)
                {
                    dicResult[listSortRoom[i].Id] = dicData;
                }
            }

            return dicResult;
        }

        /// <summary>
        /// Collects the rows for one room. When the scene map is null it is fetched here;
        /// FormActionAgainEvent calls this method that way.
        /// </summary>
        private Dictionary<string, uRowInformation> GetRoomDeviceAndSceneData(Room i_room, Dictionary<int, string> dicScene)
        {
            if (dicScene == null)
            {
                dicScene = RenvetoSafeguardLogic.Current.GetLocalSceneByZoneID(this.zoonID);
            }

            Dictionary<string, uRowInformation> dicResult = new Dictionary<string, uRowInformation>();
            for (int i = 0; i < i_room.ListDevice.Count; i++)
            {
                CommonDevice device = LocalDevice.Current.GetDevice(i_room.ListDevice[i]);
                if (device != null)
                {
                    // A device is a candidate only when it resolves, is not yet an alarm target of
                    // this zone, and is one of the six listed types.
                    if (!RenvetoSafeguardLogic.Current.IsAlarmDeviceExist(this.zoonID, device))
                    {
                        if (device.Type == DeviceType.AirSwitch ||
                            device.Type == DeviceType.DimmableLight || device.Type == DeviceType.ColorDimmableLight ||
                            device.Type == DeviceType.OnOffOutput || device.Type == DeviceType.ColorTemperatureLight
                            || device.Type == ZigBee.Device.DeviceType.WindowCoveringDevice)
                        {
                            string strIconPath = string.Empty;
                            string strPageTitle = string.Empty;
                            var devicEnum = LocalDevice.Current.GetDeviceBelongEnumInfo(device);
                            LocalDevice.Current.GetDeviceFunctionTypeMenuIcon(devicEnum, ref strIconPath, ref strPageTitle);
                            // Devices are grouped by their BeloneText, and the first device seen
                            // in a group supplies the row icon.
                            if (!dicResult.ContainsKey(devicEnum.BeloneText))
                            {
                                dicResult[devicEnum.BeloneText] = new uRowInformation();
                                dicResult[devicEnum.BeloneText].IconPath = strIconPath;
                            }

                            dicResult[devicEnum.BeloneText].listDevice.Add(device);
                        }
                    }
                }
            }





            string strMemberKey = Language.StringByID(R.MyInternationalizationString.uScence);
            for (int i = 0; i < i_room.ListSceneId.Count; i++)
            {
                // Scene ids that appear as keys of dicScene are skipped.
                if (dicScene.ContainsKey(i_room.ListSceneId[i]))
                {
                    continue;
                }

                var sceneData = RenvetoSceneLogic.Current.GetSceneUIBySceneId(i_room.ListSceneId[i]);
                if (sceneData != null)
                {
                    // All remaining scenes of the room share one row under the localized scene
                    // label, with a fixed icon.
                    if (!dicResult.ContainsKey(strMemberKey))
                    {
                        dicResult[strMemberKey] = new uRowInformation();
                        dicResult[strMemberKey].IconPath = "Scene/SceneIcon.png";
                        dicResult[strMemberKey].listScene = new List<SceneUI>();
                    }

                    dicResult[strMemberKey].listScene.Add(sceneData);
                }
            }


            return dicResult;
        }


        /// <summary>
        /// Refreshes the form after a follow-up form returns, and expects nowSelectRoom to be set.
        /// If the room still has rows, its entry is replaced and the rows are redrawn. If it has
        /// none, the room is removed and the room menu rebuilt, or, when it was the only room, the
        /// no-data image is shown instead. Always returns 1.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            var dicDeviceAndScene = this.GetRoomDeviceAndSceneData(this.nowSelectRoom, null);
            // Example: dicAllData holds only this room and every target in it was just added, so
            // nothing is left to offer.
            if(this.dicAllData.Count == 1 && dicDeviceAndScene.Count == 0)
            {
                this.dicAllData.Remove(this.nowSelectRoom.Id);
                this.ClearBodyFrame();
                this.ShowNotDataImage(this.bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uNotHadAddTarget), "Item/NoFunction.png", 683, 392);
                return 1;
            }

            if (dicDeviceAndScene.Count > 0)
            {
                this.dicAllData[this.nowSelectRoom.Id] = dicDeviceAndScene;
                this.InitRowControl(dicDeviceAndScene);
            }
            else
            {
                this.dicAllData.Remove(this.nowSelectRoom.Id);
                this.ClearBodyFrame();
                this.InitRoomAndDeviceControl();
            }
            return 1;
        }





    }
}
