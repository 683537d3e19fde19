/*
 * Shows a picker for one device per floor and room, used as an air conditioner, floor heating or
 * fresh air target depending on the number passed in. The floor menu is built first and fixes the
 * initial floor. The room list is then loaded on a worker thread, which keeps only rooms with at
 * least one resolvable device and caches those devices per room id in dicShowDevice. The UI is
 * built back on the main thread. Picking a room lists its cached devices with single selection.
 * The chosen device's main key is kept in bindTargetKey, which a floor change clears.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Common;
using ZigBee.Device;
using Shared;

using Shared.Phone.UserView;

namespace Shared.Phone.UserCenter.DevicePanel
{
    public class PanelFangyueEnvironmentTargetForm : EditorCommonForm
    {
        #region 字段
        /// <summary>
        /// 当前选择楼层
        /// </summary>
        string nowSelectFloorId = string.Empty;
        /// <summary>
        /// Device list of the selected room; AddDeviceRow empties and refills it on every room
        /// selection.
        /// </summary>
        VerticalListControl listView;
        /// <summary>
        /// Main key of the currently chosen device, or empty when none is chosen; the list matches
        /// it to preselect a row.
        /// </summary>
        string bindTargetKey;
        CommonDevice deviceTarget;
        /// <summary>
        /// Target kind passed to ShowForm: 1, 2 and 3 each pick a title, and any other value leaves
        /// the title unset.
        /// </summary>
        int deviceDiv = -1;

        ///<summary>
        ///key:房间Id
        ///</summary>
        Dictionary<string, List<CommonDevice>> dicShowDevice = new Dictionary<string, List<CommonDevice>>() ;
        #endregion

        /// <summary>
        /// 绑定设备界面
        /// </summary>
        /// <param name="i_deviceTarget"></param>
        /// <param name="i_bindTargetKey"></param>
        /// <param name="i_div"></param>
        public void ShowForm(CommonDevice i_deviceTarget, string i_bindTargetKey, int i_div)
        {
            this.deviceTarget = i_deviceTarget;
            this.bindTargetKey = i_bindTargetKey;
            this.deviceDiv = i_div;
            switch (i_div)
            {
                case 1:
                    {
                        this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAirConditionerTarget));
                        break;
                    }
                case 2:
                    {
                        this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uFloorHeatingTarget));
                        break;
                    }
                case 3:
                    {
                        this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uNewWindTarget));
                        break;
                    }
            }
            
            // The floor menu runs first because it sets nowSelectFloorId to the first floor, which
            // InitMiddleFrame uses. With no floors the id stays empty.
            this.InitTopRightMenuControl();
            this.InitMiddleFrame();
        }

        /// <summary>
        /// 初始化中间界面
        /// </summary>
        private void InitMiddleFrame()
        {
            ClearBodyFrame();
            // Room filtering runs off the UI thread; all controls are created inside RunMain.
            RenvetoThreadLogic.Current.RunThread(() =>
                {
                    List<Room> listRoom = RenvetoRoomLogic.Current.GetFloorSortRoom(this.nowSelectFloorId,false);
                    List<Room> listDataRoom = new List<Room>();
                    for (int i = 0; i < listRoom.Count; i++)
                    {
                        // CheckCanShowRoom also fills dicShowDevice for the room, so this loop
                        // must finish before any room's device rows are built.
                        if (this.CheckCanShowRoom(listRoom[i]))
                        {
                            listDataRoom.Add(listRoom[i]);
                        }
                    }
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        if (listDataRoom.Count > 0)
                        {
                            this.InitRoomAndDeviceRow(listDataRoom);
                        }
                        else
                        {
                            bodyFrameLayout.RemoveAll();
                            // Shown when no room on the floor has a device that can be resolved
                            // locally.
                            this.ShowNotDataImage(bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uNotHadAddTarget), "Item/NotShardPic.png", 383, 279);
                        }
                    }, ShowErrorMode.YES);
                }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 初始化右上角菜单
        /// </summary>
        private void InitTopRightMenuControl()
        {
            Dictionary<string, string> dicFloor = RenvetoRoomLogic.Current.GetFloorSortList();
            // Without any floor the drop-down and floor caption are not shown.
            if (dicFloor.Count == 0) { return; }
            MostRightIconControl editBtn = new MostRightIconControl(69,69);
            editBtn.UnSelectedImagePath = "Item/Drop_Down.png";
            this.topFrameLayout.AddChidren(editBtn);
            editBtn.InitControl();
            NormalViewControl btnFloor = new NormalViewControl(300,69, true);
            btnFloor.Gravity = Gravity.CenterVertical;
            // The caption is 300 wide and is placed so that it ends where the drop-down icon
            // begins.
            btnFloor.X = editBtn.X + editBtn.btnIcon.X - Application.GetRealWidth(300);
            btnFloor.TextAlignment = TextAlignment.CenterRight;
            this.topFrameLayout.AddChidren(btnFloor);
            // Only the first entry is used: it becomes the initial floor and caption, and the loop
            // stops.
            foreach (string floorId in dicFloor.Keys)
            {
                this.nowSelectFloorId = floorId;
                btnFloor.Text = dicFloor[floorId];
                break;
            }
            editBtn.ButtonClickEvent += (sender, e) =>
                {
                    // The menu gets one row per floor; tapping a row switches the floor.
                    TopRightMenuControl topRightMenu=new TopRightMenuControl(dicFloor.Count,2,Language.StringByID(R.MyInternationalizationString.SelectFloor));
                    foreach (string floorId in dicFloor.Keys)
                    {
                        topRightMenu.AddRowMenu(dicFloor[floorId], "Floor/Floor.png", "Floor/FloorSelected.png", () =>
                        {
                            this.nowSelectFloorId = floorId;
                            // A floor change drops the current choice, so a device from the
                            // previous floor is not preselected, and the room list is then
                            // reloaded.
                            this.bindTargetKey = string.Empty;
                            btnFloor.Text = dicFloor[this.nowSelectFloorId];
                            this.InitMiddleFrame();
                        }
                        , true);
                    }
                };
        }

        /// <summary>
        /// 初始化房间列表
        /// </summary>
        /// <param name="listRoom"></param>
        void InitRoomAndDeviceRow(List<Room> listRoom)
        {
            RoomDeviceGroupMenuControl roomGroupControl = new RoomDeviceGroupMenuControl(listRoom);
            this.bodyFrameLayout.AddChidren(roomGroupControl);

            #region 设备面板
            listView = new VerticalListControl(23);
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Height = bodyFrameLayout.Height - roomGroupControl.Height;
            listView.Y = roomGroupControl.Bottom;
            bodyFrameLayout.AddChidren(listView);
            #endregion

            BottomClickButton btn = new BottomClickButton(907);
            btn.TextID = R.MyInternationalizationString.uSave;
            this.bodyFrameLayout.AddChidren(btn);
            btn.ButtonClickEvent += (sender, e) =>
                {
                    this.SaveTargetDevice();
                };

            // The handler is attached before InitControl, so any room selection made while the
            // control is initialised already fills the list.
            roomGroupControl.SelectRoomEvent += (selectRoom) =>
                {
                    RenvetoThreadLogic.Current.RunMainInThread(() =>
                        {
                            this.AddDeviceRow(selectRoom.Id);
                        }, ShowErrorMode.YES);
                };

            roomGroupControl.InitControl();
        }

        /// <summary>
        /// 添加设备行
        /// </summary>
        /// <param name="roomId"></param>
        void AddDeviceRow(string roomId)
        {
            listView.RemoveAll();
            listView.RecoverHeight();
            DeviceSimpleSelectControl oldSelectContr = null;
            // Only rooms that passed CheckCanShowRoom are shown, so every room id offered here has
            // a cached entry.
            List<CommonDevice> listDevice = dicShowDevice[roomId];
            for (int i = 0; i < listDevice.Count; i++)
            {

                ///绑定Key唯一区分
                string mainKey =LocalDevice.Current.GetDeviceMainKeys(listDevice[i]);

                DeviceSimpleSelectControl contr = new DeviceSimpleSelectControl(listDevice[i], false, listView.rowSpace / 2);
                listView.AddChidren(contr);
                contr.InitControl();
                // The last row gets no bottom line.
                if (i != listDevice.Count - 1)
                {
                    contr.AddBottomLine();
                }
                contr.ButtonClickEvent += (sender, e) =>
                {
                    // Tapping toggles the row. Selecting it deselects the previously chosen row,
                    // and tapping a selected row clears bindTargetKey, so at most one device is
                    // chosen.
                    contr.IsSelected = !contr.IsSelected;
                    if (contr.IsSelected)
                    {
                        if (oldSelectContr != null)
                        {
                            oldSelectContr.IsSelected = false;
                        }
                        oldSelectContr = contr;
                        this.bindTargetKey = mainKey;
                    }
                    else
                    {
                        oldSelectContr = null;
                        this.bindTargetKey = string.Empty;
                    }
                };
                // A row whose key matches the current choice is selected by invoking its handler,
                // which also records it as oldSelectContr.
                if (this.bindTargetKey == mainKey)
                {
                    contr.ButtonClickEvent(null, null);
                }
            }

            // The list height is adjusted so the last rows are not hidden behind the bottom Save
            // button.
            listView.AdjustRealHeightByBottomButton(Application.GetRealHeight(23), 0);
        }

        /// <summary>
        /// 保存目标对象
        /// </summary>
        private void SaveTargetDevice()
        {
            // Only closes the form; this method itself stores nothing.
            this.CloseForm();
        }

        /// <summary>
        /// 检查是否可以显示房间
        /// </summary>
        /// <param name="room"></param>
        /// <returns></returns>
        private bool CheckCanShowRoom(Room room)
        {
            bool result = false;
            // The room's cached list is replaced on every check, so reloading a floor never
            // duplicates devices.
            this.dicShowDevice[room.Id] = new List<CommonDevice>();

            foreach (string mainKey in room.ListDevice)
            {
                CommonDevice device = LocalDevice.Current.GetDevice(mainKey);
                // Keys that do not resolve to a local device are ignored; the room counts as
                // showable only if at least one key resolves.
                if (device == null) { continue; }
                result = true;
                this.dicShowDevice[room.Id].Add(device);
            }
            return result;
        }
    }
}
