/*
 * Builds the page where the user picks the target devices for one key binding of the kind given by
 * the bind type (switch, dimmer or curtain), with the choice narrowed by floor and room. Show
 * builds the title bar and floor selector, then MidFrameLayoutContent collects the rooms of the
 * current floor, finds the devices already bound to the key and seeds targetList with them, and
 * draws the room strip through RefreshRoomList, which draws the device rows through
 * RefreshDeviceList. Row taps add or remove devices in targetList, which every room view shares,
 * so selections survive room and floor changes. After each refresh the bottom button's enabled
 * state follows whether targetList is empty; tapping it opens ChooseKeyModePage with that list and
 * relays its result to actionAddDevicePage. The floor dialog from SideslipFramelayout rebuilds
 * roomList and redraws the room strip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Common;
using ZigBee.Device;
using static ZigBee.Device.BindObj;

namespace Shared.Phone.UserCenter.DeviceBind
{
    /// <summary>
    /// 添加设备
    /// </summary>
    public class AddDevicePage : BindCommonLayout
    {
        /// <summary>
        /// Panel whose key is being bound. Its bindList is read to find existing targets and
        /// replaced with the result from ChooseKeyModePage, and its currentSelectFloorId holds the
        /// floor chosen on this page, so the floor choice is kept on the panel object rather than
        /// on the page.
        /// </summary>
        Panel currentKey;
        /// <summary>
        /// 目标列表
        /// </summary>
        List<CommonDevice> targetList = new List<CommonDevice>();
        
        //中间垂直滑动
        VerticalScrolViewLayout midVerticalScrolViewLayout;

        /// <summary>
        /// 房间列表
        /// </summary>
        List<Room> roomList = new List<Room>();
        /// <summary>
        /// 当前类型的设备列表
        /// </summary>
        List<CommonDevice> curTypeDeviceList = new List<CommonDevice>();
        /// <summary>
        /// 设备横向
        /// </summary>
        HorizontalScrolViewLayout btnHorizontalScrolViewLayout;
        /// <summary>
        /// Optional callback. When it is set at the moment the bottom button is tapped, it receives
        /// the bind list reported by ChooseKeyModePage, after that list has been stored on
        /// currentKey.bindList.
        /// </summary>
        public Action<List<BindListResponseObj>> actionAddDevicePage;


        /// <summary>
        /// Drives both the title and the device filter. Only "AddSwitch", "AddDimmer" and
        /// "AddCurtain" are handled; any other value leaves the title empty and makes both device
        /// scans find nothing, so the bottom button stays disabled.
        /// </summary>
        string curDeviceBindType = "";
        /// <summary>
        /// Only stores the arguments; no views are created until Show is called.
        /// </summary>
        public AddDevicePage(Panel key, string deviceBindType)
        {
            currentKey = key;
            curDeviceBindType = deviceBindType;
        }
        public void Show()
        {
            // A fresh Show starts with an empty selection; MidFrameLayoutContent then adds back
            // the devices already bound to the key from oldTargetList, so they appear
            // pre-selected.
            targetList.Clear();
            var title = "";
            IsInitEntry = true;
            switch (curDeviceBindType)
            {
                case "AddSwitch":
                    title = Language.StringByID(R.MyInternationalizationString.AddSwitch);
                    break;
                case "AddDimmer":
                    title = Language.StringByID(R.MyInternationalizationString.AddDimmer);
                    break;
                case "AddCurtain":
                    title = Language.StringByID(R.MyInternationalizationString.AddCurtain);
                    break;
            }
            // The title bar comes from the base layout; btnTitle, btnBack, btnBackFrameLayout and
            // titleFrameLayout used below are members of that base class.
            this.TopFrameLayout(this, title);

            // Back only removes this page from its parent and passes no result on. It is wired to
            // both the arrow and its surrounding frame so either tap target works.
            void btnBackAction(object sender, EventArgs e)
            {
                this.RemoveFromParent();
            }
            // The title is narrowed to 619 so it ends where the floor selector, placed at X 619,
            // begins.
            this.btnTitle.Width = Application.GetRealWidth(619);
            this.btnBack.MouseUpEventHandler += btnBackAction;
            this.btnBackFrameLayout.MouseUpEventHandler += btnBackAction;

            //中间部分
            this.MidFrameLayout(this);

            //添加楼层显示
            var floorFrameLayout = new FrameLayout() { X = Application.GetRealWidth(619) };
            titleFrameLayout.AddChidren(floorFrameLayout);
            // Placeholder text; MidFrameLayoutContent replaces it with the name of the currently
            // selected floor.
            btnFloorText = new Button()
            {
                Width = Application.GetRealWidth(173),
                X = Application.GetRealWidth(15),
                Text = Language.StringByID(R.MyInternationalizationString.FirstFloor),
                TextColor = ZigbeeColor.Current.XMBlack,
                TextSize = 14,
                IsBold = true,
                TextAlignment = TextAlignment.CenterRight
            };
            floorFrameLayout.AddChidren(btnFloorText);
            // The dropdown area sits at X 173, directly after the 173-wide start of the floor text
            // area, and is the tap target for opening the floor dialog.
            var sildeSideFrameLayout = new FrameLayout() { Width = Application.GetMinReal(127), X = Application.GetRealWidth(173) };
            floorFrameLayout.AddChidren(sildeSideFrameLayout);
            var btnSildeSide = new Button()
            {
                Height = Application.GetMinReal(69),
                Width = Application.GetMinReal(69),
                UnSelectedImagePath = "BindPic/BindDown.png",
                Gravity = Gravity.CenterVertical
            };
            sildeSideFrameLayout.AddChidren(btnSildeSide);
            // In a home with no floors the arrow is hidden, and the selector is collapsed to width
            // 0 below, so the floor dialog cannot be opened.
            if (Shared.Common.Config.Instance.Home.FloorDics.Count == 0)
            {
                btnSildeSide.Visible = false;
            }
            void floorAction(object sender, EventArgs e)
            {
                SideslipFramelayout();
            }
            // The floor dialog opens on mouse down, on both the arrow and its frame, unlike the
            // back button which uses mouse up.
            btnSildeSide.MouseDownEventHandler += floorAction;
            sildeSideFrameLayout.MouseDownEventHandler += floorAction;

            // Collapsing the selector to zero width hides floor text and arrow together when there
            // are no floors; otherwise it gets 300 to hold both.
            if (Shared.Common.Config.Instance.Home.FloorDics.Count == 0)
            {
                floorFrameLayout.Width = 0;
            }
            else
            {
                floorFrameLayout.Width = Application.GetRealWidth(300);
            }
            // Builds the body and loads rooms and devices. The method is async void with no
            // awaits, so it runs to completion before Show returns and dicFloor is set before the
            // floor dialog can be opened.
            MidFrameLayoutContent(btnFloorText);
        }
        /// <summary>
        /// Floor name shown in the title bar; the floor dialog rewrites it when another floor is
        /// picked.
        /// </summary>
        Button btnFloorText;
        /// <summary>
        /// 中间部分
        /// </summary>
        /// <param name="btnFloorText"></param>
        private async void MidFrameLayoutContent(Button btnFloorText)
        {
            //第一行
            FrameLayout MidFirstRowFrameLayout = new FrameLayout() { Height = Application.GetRealHeight(205) };
            // The body is three stacked rows: the horizontal room strip (height 205), the vertical
            // device list (height 1145) and the bottom button row at Y 1472 (height 127).
            midFrameLayout.AddChidren(MidFirstRowFrameLayout);
            btnHorizontalScrolViewLayout = new HorizontalScrolViewLayout() { X = Application.GetRealWidth(58) };
            MidFirstRowFrameLayout.AddChidren(btnHorizontalScrolViewLayout);
            //第二行
            FrameLayout MidSecondRowFrameLayout = new FrameLayout() { Y = MidFirstRowFrameLayout.Bottom, Height = Application.GetRealHeight(1145) };
            midFrameLayout.AddChidren(MidSecondRowFrameLayout);
            midVerticalScrolViewLayout = new VerticalScrolViewLayout();
            MidSecondRowFrameLayout.AddChidren(midVerticalScrolViewLayout);
            //第三行
            FrameLayout MidThirdRowFrameLayout = new FrameLayout() { Width = LayoutParams.MatchParent, Height = Application.GetRealHeight(127), Y = Application.GetRealHeight(1472) }; ;
            midFrameLayout.AddChidren(MidThirdRowFrameLayout);
            // Radius set to half the button height gives rounded ends. The button starts black and
            // is re-enabled or disabled below once the selection is known.
            btnChooseKeyMode = new Button()
            {
                Width = Application.GetRealWidth(907),
                Gravity = Gravity.Bottom,
                Radius = (uint)Application.GetRealHeight(127) / 2,
                TextID = R.MyInternationalizationString.ChooseKeyMode,
                BackgroundColor = ZigbeeColor.Current.XMBlack,
                TextColor = ZigbeeColor.Current.XMWhite,
                TextSize = 16,
                IsBold = true
            };
            MidThirdRowFrameLayout.AddChidren(btnChooseKeyMode);
            //得到楼层
            dicFloor = RenvetoRoomLogic.Current.GetFloorSortList();
            // The selected floor is stored on currentKey, and room filtering here and in the floor
            // dialog compares against it.
            currentKey.currentSelectFloorId = BindInfo.GetCurrentSelectFloorId();
            btnFloorText.Text = BindInfo.GetCurrentSelectFloorIdName();
            //赋值给房间列表
            if (Config.Instance.Home.FloorDics.Count == 0)
            {
                var tempRoomList = RenvetoRoomLogic.Current.GetAllListRooms();
                foreach (var room in tempRoomList)
                {
                    if (string.IsNullOrEmpty(room.FloorId))
                    {
                        roomList.Add(room);
                    }
                }
            }
            else
            {
                var tempRoomList = RenvetoRoomLogic.Current.GetAllListRooms();
                foreach (var room in tempRoomList)
                {
                    if (room.FloorId == currentKey.currentSelectFloorId)
                    {
                        roomList.Add(room);
                    }
                }
            }
            //拿到所有的设备
            GetALlDispalyRoomDeviceList();
            // A device counts as already bound when its address followed by its endpoint number
            // equals some bind entry's BindMacAddr followed by BindEpoint; for example endpoint 1
            // appends "1" to the address. Keying oldTargetList on that id means a device listed in
            // two rooms is recorded once.
            if (currentKeyAllRoomDeviceList.Count != 0)
            {
                if (currentKey.bindList.Count != 0)
                {
                    foreach (var item in currentKeyAllRoomDeviceList)
                    {
                        var id = item.DeviceAddr + item.DeviceEpoint.ToString();
                        var isExitKey = currentKey.bindList.Find((x) => {
                            return x != null && x.BindMacAddr + x.BindEpoint.ToString() == id;
                        });
                        if (isExitKey != null)
                        {
                            if (!oldTargetList.ContainsKey(id))
                            {
                                oldTargetList.Add(id, item);
                            }
                        }
                    }
                }
            }
            // Copies the already-bound devices into targetList so their rows start with the check
            // mark shown and the bottom button starts enabled.
            if (oldTargetList.Count != 0)
            {
                foreach (var targerIdKey in oldTargetList.Keys)
                {
                    var targetId = oldTargetList[targerIdKey];
                    targetList.Add(targetId);
                }
            }
            //刷新房间资料
            if (roomList.Count == 0)
            {
                // With no rooms, the room strip and device list stay empty.
            }
            else
            {
                // Passes the first room as a fallback; RefreshRoomList itself switches to the
                // first room that passes the display filter, if any.
                var curRoom = roomList[0];
                var index = 0;
                RefreshRoomList(curRoom, btnChooseKeyMode, ref index);
            }
            // Both checks run in order, so the targetList check decides the final state: a room
            // with devices but no selection ends disabled, and a preselected target enables the
            // button even in a room with no matching devices.
            if (curTypeDeviceList.Count == 0)
            {
                btnChooseKeyMode.Enable = false;
                btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
            }
            else
            {
                btnChooseKeyMode.Enable = true;
                btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMBlack;
            }
            if (targetList.Count == 0)
            {
                btnChooseKeyMode.Enable = false;
                btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
            }
            else
            {
                btnChooseKeyMode.Enable = true;
                btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMBlack;
            }
            // With nothing selected a short tip is shown and the page stays. Otherwise this page
            // is removed and ChooseKeyModePage is pushed onto the home page with the same
            // targetList instance, and the home page index is advanced by one.
            btnChooseKeyMode.MouseUpEventHandler += delegate
            {
                if (targetList.Count == 0)
                {
                    new Tip() { MaxWidth = 150, Text = Language.StringByID(R.MyInternationalizationString.BindDeviceTargetIsEmpty), Direction = AMPopTipDirection.None, CloseTime = 1 }.Show(btnChooseKeyMode);
                    return;
                }
                this.RemoveFromParent();
                ChooseKeyModePage chooseKeyModePage = new ChooseKeyModePage(currentKey, curDeviceBindType, targetList);
                Phone.UserView.HomePage.Instance.AddChidren(chooseKeyModePage);
                Phone.UserView.HomePage.Instance.PageIndex++;
                chooseKeyModePage.Show();
                // The relay is attached only if actionAddDevicePage was set when the button was
                // tapped; the key mode page's result replaces currentKey.bindList before being
                // forwarded.
                if (actionAddDevicePage != null)
                {
                    Action<List<BindListResponseObj>> action = (obj) =>
                        {
                            currentKey.bindList = obj;
                            actionAddDevicePage.Invoke(currentKey.bindList);
                        };
                    chooseKeyModePage.action += action;
                }
            };
        }

        ///<summary>
        ///选择按键模式
        /// </summary>
        private Button btnChooseKeyMode;
        /// <summary>
        /// Floor id to name, filled in MidFrameLayoutContent and read by SideslipFramelayout,
        /// including in the floor row handlers that set the title text.
        /// </summary>
        private Dictionary<string, string> dicFloor;
        private bool IsInitEntry = false;

        /// <summary>
        /// 刷新房间列表
        /// </summary>
        /// <param name="curRoom"></param>
        /// <param name="btnChooseKeyMode"></param>
        private void RefreshRoomList(Room curRoom, Button btnChooseKeyMode, ref int index2)
        {
            if (roomList.Count == 0)
            {
                return;
            }
            // Old room tiles are removed first so a redraw after a floor change does not stack on
            // the previous strip.
            btnHorizontalScrolViewLayout.RemoveAll();
            // These locals track the highlighted room tile and text; every room handler created
            // below captures the same variables, so they act as the strip's shared selection state
            // until the next rebuild.
            Button curentOldRoom = null;
            FrameLayout curentOldRoomFrameLayout = null;
            var index = 0;


            //循环整理可显示的房间，将其存到changRoomList
            var changeRoomList = new List<Room>();
            for (int i = 0; i < roomList.Count; i++)
            {
                var room = roomList[i];
                if (BindInfo.CheckCanShowRoom(room, curDeviceBindType))
                {
                    changeRoomList.Add(room);
                }
            }


            for (int i = 0; i < changeRoomList.Count; i++)
            {
                var room = changeRoomList[i];
                // Reset on every pass, so after the loop curRoom is the first displayed room, the
                // same one highlighted at index 0.
                curRoom = changeRoomList[0];
                var btnRoomFrameLayout = new FrameLayout()
                {
                    Height = Application.GetMinReal(159),
                    Width = Application.GetMinReal(255),
                    Y = Application.GetRealHeight(23),
                    X = Application.GetRealWidth(5),
                    BackgroundImagePath = "Item/RoomIconBackground.png",
                    BorderWidth = 1,
                };
                btnHorizontalScrolViewLayout.AddChidren(btnRoomFrameLayout);
                
                var btnRoom = new Button()
                {
                    Height = Application.GetRealHeight(58),
                    Width = Application.GetRealWidth(255),
                    Y = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(14),
                    Text = room.Name,
                    TextSize = 12,
                    TextColor = ZigbeeColor.Current.XMGray3,
                    Gravity = Gravity.Center
                };
                btnRoomFrameLayout.AddChidren(btnRoom);
                btnRoom.IsSelected = false;
                // The first displayed room is highlighted by default and recorded as the current
                // selection, matching the device list loaded at the end.
                if (index == 0)
                {
                    btnRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                    btnRoom.TextColor = ZigbeeColor.Current.XMWhite;
                    curentOldRoom = btnRoom;
                    curentOldRoomFrameLayout = btnRoomFrameLayout;
                }
                // A 50-wide blank tile is appended after the last room only when more than three
                // rooms are shown: with 4 rooms the last index is 3, which is above 2, so the
                // spacer is added; with 3 rooms the last index is 2 and none is added.
                if (index == changeRoomList.Count - 1 && index > 2)
                {
                    var lastNullFrameLayout = new FrameLayout()
                    {
                        Height = Application.GetMinReal(159),
                        Width = Application.GetMinReal(50),
                        Y = Application.GetRealHeight(23),
                        X = Application.GetRealWidth(5),
                        BorderWidth = 1,
                    };
                    btnHorizontalScrolViewLayout.AddChidren(lastNullFrameLayout);
                }
                
                // Moves the highlight from the previous tile to this one and reloads the device
                // list for this room. A frame with BorderWidth 1 counts as unselected; the picked
                // frame gets 0 and the selected background, the previous one goes back to 1 with
                // the plain background.
                void roomChooseAction(object sender, EventArgs e)
                {
                    if (!btnRoom.IsSelected)
                    {
                        if (curentOldRoom != null)
                        {
                            curentOldRoom.TextColor = ZigbeeColor.Current.XMGray3;
                        }
                        curentOldRoom = btnRoom;
                        curentOldRoom.TextColor = ZigbeeColor.Current.XMWhite;
                    }
                    if (btnRoomFrameLayout.BorderWidth == 1)
                    {
                        if (curentOldRoomFrameLayout != null)
                        {
                            curentOldRoomFrameLayout.BorderWidth = 1;
                            curentOldRoomFrameLayout.BorderColor = ZigbeeColor.Current.XMOrange;
                            curentOldRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackground.png";
                        }
                        curentOldRoomFrameLayout = btnRoomFrameLayout;
                        curentOldRoomFrameLayout.BorderWidth = 0;
                        curentOldRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                    }
                    // Writes the captured curRoom local shared by all handlers in this strip, then
                    // rebuilds the device rows for it.
                    curRoom = room;
                    RefreshDeviceList(curRoom);
                    // As on first entry, the later targetList check overrides the device-count
                    // check, so the button state ends up following the selection.
                    if (curTypeDeviceList.Count == 0)
                    {
                        btnChooseKeyMode.Enable = false;
                        btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                    }
                    else
                    {
                        btnChooseKeyMode.Enable = true;
                        btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMBlack;
                    }
                    if (targetList.Count == 0)
                    {
                        btnChooseKeyMode.Enable = false;
                        btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                    }
                    else
                    {
                        btnChooseKeyMode.Enable = true;
                        btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMBlack;
                    }
                }
                btnRoom.MouseUpEventHandler += roomChooseAction;
                btnRoomFrameLayout.MouseUpEventHandler += roomChooseAction;
                index++;
            }
            //完成
            BindInfo.FinishDisplay(changeRoomList, btnChooseKeyMode);
            //第一次进入加载绑定过的设备
            RefreshDeviceList(curRoom);

        }
        /// <summary>
        /// 当前搜索到的所有可以绑定的设备
        /// </summary>
        List<CommonDevice> currentKeyAllRoomDeviceList = new List<CommonDevice>();
        /// <summary>
        /// 得到所有可显示的房间和设备
        /// </summary>
        /// <returns></returns>
        private List<CommonDevice> GetALlDispalyRoomDeviceList()
        {
            currentKeyAllRoomDeviceList.Clear();
            var allRoomList = RenvetoRoomLogic.Current.GetAllListRooms();
            switch (curDeviceBindType)
            {
                case "AddSwitch":
                    foreach (var curRoom in allRoomList)
                    {
                        if (curRoom.ListDevice.Count == 0 || curRoom.IsLove == true)
                        {
                            continue;
                        }
                        foreach (var deviceId in curRoom.ListDevice)
                        {
                            // Ids that LocalDevice no longer resolves are skipped rather than
                            // failing the scan.
                            var device = LocalDevice.Current.GetDevice(deviceId);
                            if (device == null)
                            {
                                continue;
                            }
                            // Input cluster 6 is the ZigBee On/Off cluster, used for the switch
                            // case.
                            var isExit = device.InClusterList.Find((obj) =>
                            {
                                return obj != null && obj.InCluster == 6;
                            });
                            if (isExit == null)
                            {
                                continue;
                            }
                            currentKeyAllRoomDeviceList.Add(device);
                        }
                    }
                    break;
                case "AddDimmer":
                    foreach (var curRoomTemp in allRoomList)
                    {
                        if (curRoomTemp.ListDevice.Count == 0 || curRoomTemp.IsLove == true)
                        {
                            continue;
                        }
                        foreach (var DeviceIdTempTemp in curRoomTemp.ListDevice)
                        {
                            var device = LocalDevice.Current.GetDevice(DeviceIdTempTemp);
                            if (device == null)
                            {
                                continue;
                            }
                            // Input cluster 8 is the ZigBee Level Control cluster, used for the
                            // dimmer case.
                            var isExit = device.InClusterList.Find((obj) =>
                            {
                                return obj != null && obj.InCluster == 8;
                            });
                            if (isExit == null)
                            {
                                continue;
                            }
                            currentKeyAllRoomDeviceList.Add(device);
                        }
                    }
                    break;
                case "AddCurtain":
                    foreach (var curRoomAddCurtion in allRoomList)
                    {
                        if (curRoomAddCurtion.ListDevice.Count == 0 || curRoomAddCurtion.IsLove == true)
                        {
                            continue;
                        }
                        foreach (var device1 in curRoomAddCurtion.ListDevice)
                        {
                            var device = LocalDevice.Current.GetDevice(device1);
                            if (device == null)
                            {
                                continue;
                            }
                            // Input cluster 258 (0x0102) is the ZigBee Window Covering cluster,
                            // used for the curtain case.
                            var isExit = device.InClusterList.Find((obj) =>
                            {
                                return obj != null && obj.InCluster == 258;
                            });
                            if (isExit == null)
                            {
                                continue;
                            }
                            currentKeyAllRoomDeviceList.Add(device);
                        }
                    }
                    break;
            }
            // Returns the field itself, so callers and later code see the same list instance.
            return currentKeyAllRoomDeviceList;
        }

        /// <summary>
        /// Devices already bound to this key, keyed by address followed by endpoint. It is filled
        /// in MidFrameLayoutContent only when an id is not yet present, and nothing here clears it.
        /// </summary>
        Dictionary<string, CommonDevice> oldTargetList = new Dictionary<string, CommonDevice>();
        /// <summary>
        /// 刷新设备列表
        /// </summary>
        /// <param name="curRoom"></param>
        private void RefreshDeviceList(Room curRoom)
        {
            // Both the rows and curTypeDeviceList are reset so switching rooms replaces rather
            // than appends.
            midVerticalScrolViewLayout.RemoveAll();
            curTypeDeviceList.Clear();
            switch (curDeviceBindType)
            {
                case "AddSwitch":
                    foreach (string deviceID in curRoom.ListDevice)
                    {
                        CommonDevice device2 = LocalDevice.Current.GetDevice(deviceID);
                        if (device2 == null)
                        {
                            continue;
                        }
                        // Same cluster 6 filter as the all-room scan, limited to this room's
                        // device ids.
                        CommonDevice.InClusterObj onOffDevice = device2.InClusterList.Find((CommonDevice.InClusterObj obj) => obj != null && obj.InCluster == 6);
                        if (onOffDevice == null)
                        {
                            continue;
                        }
                        curTypeDeviceList.Add(device2);
                    }
                    break;
                case "AddDimmer":
                    foreach (string deviceIDTemp in curRoom.ListDevice)
                    {
                        CommonDevice device4 = LocalDevice.Current.GetDevice(deviceIDTemp);
                        if (device4 == null)
                        {
                            continue;
                        }
                        CommonDevice.InClusterObj onOffDevice = device4.InClusterList.Find((CommonDevice.InClusterObj obj) => obj != null && obj.InCluster == 8);
                        if (onOffDevice == null)
                        {
                            continue;
                        }
                        curTypeDeviceList.Add(device4);
                    }
                    break;
                case "AddCurtain":
                    foreach (string deviceIDTemp2 in curRoom.ListDevice)
                    {
                        CommonDevice device3 = LocalDevice.Current.GetDevice(deviceIDTemp2);
                        if (device3 == null)
                        {
                            continue;
                        }
                        CommonDevice.InClusterObj onOffDevice = device3.InClusterList.Find((CommonDevice.InClusterObj obj) => obj != null && obj.InCluster == 258);
                        if (onOffDevice == null)
                        {
                            continue;
                        }
                        curTypeDeviceList.Add(device3);
                    }
                    break;
            }

            // index counts every device in curTypeDeviceList, offline ones included, and the row
            // for the device whose position equals the count omits its separator line.
            int index = 0;
            foreach (var device in curTypeDeviceList)
            {
                index++;
                // Devices with IsOnline equal to 0 get no row, but they stay in curTypeDeviceList
                // and so still count in the device-count checks made by the room handler.
                if (device != null && device.IsOnline == 0)
                {
                    continue;
                }
                // Each row and its parts are tagged with the device's endpoint name.
                var midContentFrameLayout = new FrameLayout()
                {
                    Height = Application.GetRealHeight(150),
                    BackgroundColor = ZigbeeColor.Current.XMWhite,
                    Tag = device.DeviceEpointName
                };
                midVerticalScrolViewLayout.AddChidren(midContentFrameLayout);
                var btnIcon = new Button()
                {
                    X = Application.GetMinRealAverage(58),
                    Y = Application.GetMinRealAverage(46),
                    Width = Application.GetMinRealAverage(81),
                    Height = Application.GetMinRealAverage(81),
                    UnSelectedImagePath = device.IconPath,
                    Tag = device.DeviceEpointName
                };
                midContentFrameLayout.AddChidren(btnIcon);
                var btnText = new Button()
                {
                    Width = Application.GetRealWidth(790),
                    X = btnIcon.Right + Application.GetRealWidth(20),
                    TextColor = ZigbeeColor.Current.TextBlack,
                    TextAlignment = TextAlignment.CenterLeft,
                    Tag = device.DeviceEpointName,
                    Text = LocalDevice.Current.GetDeviceEpointName(device),
                    TextSize = 15
                };
                midContentFrameLayout.AddChidren(btnText);
                // The check mark stays hidden until the device is selected, either by a tap or by
                // the targetList comparison after the row is built.
                var btnChoose = new Button()
                {
                    Width = Application.GetMinReal(60),
                    Height = Application.GetMinReal(60),
                    X = Application.GetRealWidth(942),
                    Y = Application.GetRealHeight(35),
                    SelectedImagePath = "DoorLock/SelectedIcon.png",
                    TextColor = ZigbeeColor.Current.XMWhite,
                    Visible = false,
                    Tag = device.DeviceEpointName,                    
                    Gravity = Gravity.CenterVertical
                };
                midContentFrameLayout.AddChidren(btnChoose);
                var lineButton = new Button()
                {
                    Y = midContentFrameLayout.Height - 1,
                    X = btnIcon.Right + Application.GetRealWidth(20),
                    Width = Application.GetRealWidth(849),
                    Height = 1,
                    BackgroundColor = Common.ZigbeeColor.Current.XMRowLine
                };
                midContentFrameLayout.AddChidren(lineButton);
                if (index == curTypeDeviceList.Count)
                {
                    lineButton.Visible = false;
                }
                // Toggles this device in targetList. Deselecting removes it and hides the mark.
                // Selecting is refused with the BindFull tip once targetList already holds more
                // than 7 devices, so at most 8 can be picked: with 8 selected a ninth tap shows
                // the tip; with 7 it is added. The button state is then updated from targetList.
                void action(object sender, EventArgs e)
                {
                    btnChoose.IsSelected = !btnChoose.IsSelected;
                    if (btnChoose.IsSelected == false)
                    {
                        targetList.Remove(device);
                        btnChoose.IsSelected = false;
                        btnChoose.Visible = false;
                    }
                    else
                    {
                        if (targetList.Count > 7)
                        {
                            new Tip() { MaxWidth = 150, Text = Language.StringByID(R.MyInternationalizationString.BindFull), Direction = AMPopTipDirection.Left, CloseTime = 1 }.Show(Common.CommonPage.Instance);
                        }
                        else
                        {
                            targetList.Add(device);
                            btnChoose.IsSelected = true;

                            btnChoose.Visible = true;
                        }
                    }
                    if (targetList.Count == 0)
                    {
                        btnChooseKeyMode.Enable = false;
                        btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                    }
                    else
                    {
                        btnChooseKeyMode.Enable = true;
                        btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMBlack;
                    }
                }
                // The toggle is wired to the whole row, icon, name and check mark so a tap
                // anywhere on the row selects.
                midContentFrameLayout.MouseUpEventHandler += action;
                btnIcon.MouseUpEventHandler += action;
                btnText.MouseUpEventHandler += action;
                btnChoose.MouseUpEventHandler += action;
                // Restores the check mark by comparing address followed by endpoint, since rows
                // are rebuilt on every room or floor change while targetList keeps the device
                // objects.
                foreach (CommonDevice targetID in targetList)
                {
                    var deviceId = device.DeviceAddr + device.DeviceEpoint.ToString();
                    var targetIdext = targetID.DeviceAddr + targetID.DeviceEpoint.ToString();
                    if (deviceId == targetIdext)
                    {
                        btnChoose.IsSelected = true;
                        btnChoose.Visible = true;
                    }
                }
            }
            // Final button state follows the selection alone, across all rooms.
            if (targetList.Count == 0)
            {
                btnChooseKeyMode.Enable = false;
                btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
            }
            else
            {
                btnChooseKeyMode.Enable = true;
                btnChooseKeyMode.BackgroundColor = ZigbeeColor.Current.XMBlack;
            }
        }

        /// <summary>
        /// 侧滑选择框
        /// </summary>
        private void SideslipFramelayout()
        {
            Dialog dialog = new Dialog();
            dialog.Show();
            FrameLayout framelayout = new FrameLayout() { BackgroundColor = 0x00000000 };
            dialog.AddChidren(framelayout);
            framelayout.MouseUpEventHandler += delegate
            {
                dialog.Close();
            };
            FrameLayout sideslipFrameLayout = new FrameLayout() { Width = Application.GetMinReal(449), Y = Application.GetRealHeight(161), X = Application.GetRealWidth(596), BackgroundImagePath = "DoorLock/SideslipPic.png" };
            framelayout.AddChidren(sideslipFrameLayout);
            Button btnFloor = new Button()
            {
                Width = Application.GetRealWidth(200),
                Height = Application.GetRealHeight(58),
                X = Application.GetRealWidth(81),
                Y = Application.GetRealHeight(81),
                TextColor = ZigbeeColor.Current.XMBlack,
                TextSize = 14,
                TextAlignment = TextAlignment.CenterLeft,
                TextID = R.MyInternationalizationString.SelectFloor,
                IsBold = true
            };
            sideslipFrameLayout.AddChidren(btnFloor);
            VerticalScrolViewLayout floorVerticalScrolViewLayout = new VerticalScrolViewLayout() { Height = Application.GetRealHeight(600), Y = btnFloor.Bottom + Application.GetRealHeight(45) };
            sideslipFrameLayout.AddChidren(floorVerticalScrolViewLayout);

            Button oldbutton = null;
            Button oldbuttonText = null;
            int index = 0;
            // One row per floor, in dicFloor's order; index ends as the floor count used to size
            // the panel below.
            foreach (var floorId in dicFloor.Keys)
            {
                index++;
                RowLayout rowLayout = new RowLayout() { Height = Application.GetRealHeight(152), LineColor = ZigbeeColor.Current.XMRowLine, X = Application.GetRealWidth(81) };
                floorVerticalScrolViewLayout.AddChidren(rowLayout);
                Button btnAlarmMethod = new Button() { Width = Application.GetMinReal(81), Height = Application.GetMinReal(81), Gravity = Gravity.CenterVertical, UnSelectedImagePath = "Floor/Floor.png", SelectedImagePath = "Floor/FloorSelected.png" };
                rowLayout.AddChidren(btnAlarmMethod);
                Button btnMethodText = new Button() { Width = Application.GetRealWidth(311), Height = Application.GetRealHeight(58), X = Application.GetRealWidth(92), Gravity = Gravity.CenterVertical, TextColor = ZigbeeColor.Current.XMGray3, TextSize = 14, TextAlignment = TextAlignment.CenterLeft, Text = dicFloor[floorId] };
                rowLayout.AddChidren(btnMethodText);
                if (currentKey.currentSelectFloorId == floorId)
                {
                    btnAlarmMethod.IsSelected = true;
                    btnAlarmMethod.IsBold = true;
                    btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                }
                // Copied into a local so each row's handler keeps its own floor id.
                var currentFloorId = floorId;
                void action(object sender, EventArgs e)
                {
                    // Picking the floor that is already selected does nothing and leaves the
                    // dialog open.
                    if (currentKey.currentSelectFloorId == currentFloorId)
                    {
                        return;
                    }

                    // Stores the floor on currentKey and shows its name in the title bar; roomList
                    // is then rebuilt from all rooms whose FloorId matches.
                    currentKey.currentSelectFloorId = currentFloorId;
                    btnFloorText.Text = dicFloor[floorId];
                    roomList.Clear();
                    if (!btnMethodText.IsSelected)
                    {
                        if (oldbutton != null)
                        {
                            oldbutton.IsSelected = false;
                        }
                        if (oldbuttonText != null)
                        {
                            oldbuttonText.TextColor = ZigbeeColor.Current.XMGray3;
                        }
                        oldbutton = btnMethodText;
                        oldbuttonText = btnMethodText;
                        btnMethodText.IsSelected = true;
                        oldbuttonText.TextColor = ZigbeeColor.Current.XMBlack;
                        oldbuttonText.IsBold = true;
                    }
                    var DisList = RenvetoRoomLogic.Current.GetAllListRooms();
                    foreach (var item in DisList)
                    {
                        if (item.FloorId == currentKey.currentSelectFloorId)
                        {
                            roomList.Add(item);
                        }
                    }
                    // When the floor has no rooms, an empty new Room is added so roomList is not
                    // empty and RefreshRoomList does not return early; the strip is then rebuilt,
                    // and the device rows come from that empty room.
                    var curRoom = new Room();
                    if (roomList.Count != 0)
                    {
                        curRoom = roomList[0];
                    }
                    else
                    {
                        curRoom = new Room();
                        roomList.Add(curRoom);
                    }
                    var roomIndex = 0;
                    RefreshRoomList(curRoom, btnChooseKeyMode, ref roomIndex);
                    // The dialog closes only after the rooms and device rows have been redrawn.
                    dialog.Close();
                }
                btnAlarmMethod.MouseUpEventHandler += action;
                rowLayout.MouseUpEventHandler += action;
                btnMethodText.MouseUpEventHandler += action;
            }
            // Panel height by floor count: 0 floors gives height 0; 1 to 4 floors gives 180 plus
            // 150 per floor, e.g. 3 floors give 180 + 450 = 630; more than 4 uses a fixed 780, and
            // the 600-high scroll view holds the rows.
            if (index == 0)
            {
                sideslipFrameLayout.Height = 0;
            }
            else if (index <= 4 && index > 0)
            {
                sideslipFrameLayout.Height = Application.GetRealHeight(180) + (index * Application.GetRealHeight(150));
            }
            else
            {
                sideslipFrameLayout.Height = Application.GetMinReal(780);
            }
        }
    }
}
