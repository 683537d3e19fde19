/*
 * Lets the user pick what a multifunction panel (curControlDev) should be bound to, either scenes
 * or devices of one kind chosen by curBindType, and then sends one bind request per chosen target.
 * Show builds the title and layout, then InitData loads floors, rooms, candidate targets and the
 * panel's free endpoints on a worker thread. It then returns to the main thread, where
 * RefreshRoomList draws the room strip and fills the target list through RefreshDeviceList or
 * RefreshSceneList. Row taps add entries to or remove them from targetList or targetScList, capped
 * by how many free endpoints remain. The save button runs SaveTarget, which passes each target to
 * AddDeviceBind; if a request gets no response, GetEpointData re-reads the panel's bind tables for
 * the endpoints just used. Free endpoints are taken from the front of their lists and dropped as
 * binds succeed, and curControlDev.DeviceEpoint is overwritten with whichever endpoint is being
 * sent or queried.
 */
using Shared.Common;
using System;
using System.Collections.Generic;
using System.Text;
using ZigBee.Device;
using static ZigBee.Device.BindObj;
using Shared.Phone.UserCenter.Device.Bind;
using System.Threading.Tasks;
namespace Shared.Phone.UserCenter.DeviceBind
{
    public class PanelSimpleMutilfunctionAddTargetsForm : BindCommonLayout
    {
        /// <summary>
        /// The panel being configured. SaveTarget and GetEpointData overwrite its DeviceEpoint,
        /// InitData sets its currentSelectFloorId, RefreshRoomList reads its currentSelectRoomId,
        /// and bind results are written into its bindTargetsFromMutilfunctionPanelList.
        /// </summary>
        private Panel curControlDev;
        private CommonDevice curBindDevice;
        /// <summary>
        /// Scrolling list of candidate rows for the selected room; pulling it down reloads all data
        /// through InitData.
        /// </summary>
        private VerticalFrameRefreshControl midVerticalScrolViewLayout;
        /// <summary>
        /// Horizontal strip of room tiles, rebuilt from scratch on every RefreshRoomList call.
        /// </summary>
        private HorizontalScrolViewLayout btnHorizontalScrolViewLayout;
        /// <summary>
        /// Kind of target being bound: 0 scene, 1 switch, 2 socket, 3 relays and dimmables, 4
        /// curtains, 5 air conditioning panel, 6 fresh air panel. It selects the title, the row
        /// icons, the clusters sent, and whether scenes or devices are listed.
        /// </summary>
        private int curBindType;
        /// <summary>
        /// Rooms returned by BindInfo.GetSupportRoomList; reloaded by InitData and whenever the
        /// floor changes.
        /// </summary>
        private List<Room> supportRoomList = new List<Room>();
        /// <summary>
        /// Maps floor id to display name; the floor-change handler reads it to relabel the floor
        /// button.
        /// </summary>
        private Dictionary<string, string> dicFloorList = new Dictionary<string, string>();
        /// <summary>
        /// Save button; its Enable flag and colour are switched together throughout, black when
        /// usable and the unselected colour when not.
        /// </summary>
        private Button btnFinifh;
        private Button btnTipText;
        private Button btnFloorText;
        /// <summary>
        /// Devices the user has chosen. Rows are matched to it by the string DeviceAddr +
        /// DeviceEpoint, so choices survive room switches and redraws.
        /// </summary>
        List<CommonDevice> targetList = new List<CommonDevice>();
        /// <summary>
        /// Scenes the user has chosen, matched to rows by Id.
        /// </summary>
        List<SceneUI> targetScList = new List<SceneUI>();
        private List<CommonDevice> currentPanelSupportBindDeviceList = new List<CommonDevice>();
        private List<SceneUI> currentPanelSupportBindSceneList = new List<SceneUI>();
        /// <summary>
        /// Existing bind entries of the current type, from GetMatchBindList; the room, device and
        /// scene filters and the tip text all take it as input.
        /// </summary>
        List<BindListAllInfo> curBindTypeList = new List<BindListAllInfo>();
        List<string> panelBindListKey;
        /// <summary>
        /// Devices of the current type that belong to no room. When it is non-empty,
        /// RefreshRoomList appends the extra "Undistributed" room tile.
        /// </summary>
        private List<CommonDevice> undistributeDevList = new List<CommonDevice>();
        /// <summary>
        /// Scenes that belong to no room; plays the same role as undistributeDevList when
        /// curBindType is 0.
        /// </summary>
        private List<SceneUI> undistributeScList = new List<SceneUI>();
        /// <summary>
        /// Device candidates of the room currently shown; replaced on every RefreshDeviceList call.
        /// </summary>
        private List<CommonDevice> currentRoomSupportBindDeviceList = new List<CommonDevice>();
        private List<SceneUI> currentRoomSupportBindSceneList = new List<SceneUI>();
        /// <summary>
        /// Free panel endpoints for the current type. Its Count caps how many targets can be
        /// chosen, SaveTarget sends each target on its first element, and AddDeviceBind drops that
        /// element after a successful bind.
        /// </summary>
        private List<int> curSupportBindEpointList = new List<int>();
        /// <summary>
        /// Endpoints used by the current save, in send order. Cleared on each save tap and replayed
        /// by GetEpointData.
        /// </summary>
        private List<int> curSendEpointList = new List<int>();
        /// <summary>
        /// For type 3 only: free endpoints in the range 22 to 28, which InitData separates out of
        /// curSupportBindEpointList.
        /// </summary>
        List<int> curSupportDimmerEpointList = new List<int>();
        /// <summary>
        /// For type 3 only: free endpoints in the range 52 to 61, which InitData separates out of
        /// curSupportBindEpointList.
        /// </summary>
        List<int> curSupportLightEpointList = new List<int>();
        /// <summary>
        /// 刷新绑定列表的按钮事件
        /// </summary>
        public Action actionRefreshBindList;
        /// <summary>
        /// 当前布局是否需要刷新
        /// </summary>
        private bool canFresh = false;

        /// <summary>
        /// Only stores the panel and the bind type; nothing is drawn or loaded until Show is
        /// called.
        /// </summary>
        public PanelSimpleMutilfunctionAddTargetsForm(Panel controlDev, int deviceBindType)
        {
            curControlDev = controlDev;
            curBindType = deviceBindType;
        }

        /// <summary>
        /// Order matters here. TitleUI sets up the middle area that MidFrameLayouUI fills, and the
        /// loading indicator started here is hidden by InitData's main-thread callback. The confirm
        /// notice is shown right away while the data is still loading in the background.
        /// </summary>
        public void Show()
        {
            TitleUI();
            MidFrameLayouUI();
            CommonPage.Loading.Start("");
            InitData();
            // Replaces the {0} placeholder in the notice text with a line break so the message
            // shows on two lines.
            string tip = Language.StringByID(R.MyInternationalizationString.BindRemarkTip1).Replace("{0}", "\r\n");
            ShowMsgControl showMsg = new ShowMsgControl(ShowMsgType.Confirm, tip, Language.StringByID(R.MyInternationalizationString.Iknown), null);
            showMsg.Show();
        }

        /// <summary>
        /// Builds the header. The title is the localized "bind" text followed by the name of the
        /// target kind; a curBindType outside 0 to 6 leaves only the "bind" text.
        /// </summary>
        private void TitleUI()
        {
            string title = Language.StringByID(R.MyInternationalizationString.Bind);
            switch (curBindType)
            {
                case 0:
                    title += Language.StringByID(R.MyInternationalizationString.scene);
                    break;
                case 1:
                    title += Language.StringByID(R.MyInternationalizationString.uDeviceBelongId13);
                    break;
                case 2:
                    title += Language.StringByID(R.MyInternationalizationString.uDeviceBelongId14);
                    break;
                case 3:
                    title += Language.StringByID(R.MyInternationalizationString.uDeviceBelongId15);
                    break;
                case 4:
                    title += Language.StringByID(R.MyInternationalizationString.uDeviceBelongId200);
                    break;
                case 5:
                    title += Language.StringByID(R.MyInternationalizationString.uDeviceBelongId3600);
                    break;
                case 6:
                    title += Language.StringByID(R.MyInternationalizationString.uDeviceBelongId2310);
                    break;
            }
            TopFrameLayout(this, title);
            // The back arrow and its surrounding frame share this handler, which closes the form
            // without saving any choices.
            EventHandler<MouseEventArgs> backMouseEvent = (sender, e) =>
            {
                RemoveFromParent();
            };
            btnTitle.Width = Application.GetRealWidth(619);
            btnBack.MouseUpEventHandler += backMouseEvent;
            btnBackFrameLayout.MouseUpEventHandler += backMouseEvent;
            // MidFrameLayouUI adds its children to midFrameLayout, so Show calls it only after
            // this method has run.
            MidFrameLayout(this);
        }

        /// <summary>
        /// Lays out three stacked areas: a 205-high strip for room tiles, a 1145-high refreshable
        /// list of targets below it, and a bottom frame at height 1388 that holds the tip text and
        /// the save button.
        /// </summary>
        private void MidFrameLayouUI()
        {
            //占位布局
            FrameLayout btnRoomPlaceFramelayout = new FrameLayout()
            {
                Height = Application.GetRealHeight(205),
            };
            midFrameLayout.AddChidren(btnRoomPlaceFramelayout);

            ////房间列表horizontalLayout
            btnHorizontalScrolViewLayout = new HorizontalScrolViewLayout()
            {
                X = Application.GetRealWidth(58),
            };
            btnRoomPlaceFramelayout.AddChidren(btnHorizontalScrolViewLayout);

            midVerticalScrolViewLayout = new VerticalFrameRefreshControl(0)
            {
                Y = btnRoomPlaceFramelayout.Bottom,
                Height = Application.GetRealHeight(1145),
            };
            midFrameLayout.AddChidren(midVerticalScrolViewLayout);
            // Pull-down refresh. canFresh is set before InitData so that the reload keeps the
            // existing floor control; InitData's callback resets the flag and calls
            // EndHeaderRefreshing.
            midVerticalScrolViewLayout.BeginHeaderRefreshingAction += new Action(() =>
            {
                midVerticalScrolViewLayout.BeginHeaderRefreshing();
                canFresh = true;
                InitData();
            });

            FrameLayout bottomFrameLayout = new FrameLayout()
            {
                Width = LayoutParams.MatchParent,
                Height = Application.GetRealHeight(295),
                Y = Application.GetRealHeight(1388),
            };
            midFrameLayout.AddChidren(bottomFrameLayout);

            btnTipText = new Button()
            {
                Height = Application.GetRealHeight(84),
                TextID = R.MyInternationalizationString.Tip,
                TextColor = ZigbeeColor.Current.XMGray3,
                TextSize = 12,
                TextAlignment = TextAlignment.Center
            };
            bottomFrameLayout.AddChidren(btnTipText);

            btnFinifh = new Button()
            {
                Width = Application.GetRealWidth(907),
                Height = Application.GetRealHeight(127),
                Y = Application.GetRealHeight(84),
                Gravity = Gravity.CenterVertical,
                Radius = (uint)Application.GetRealHeight(127) / 2,
                TextID = R.MyInternationalizationString.Save,
                BackgroundColor = ZigbeeColor.Current.XMBlack,
                TextColor = ZigbeeColor.Current.XMWhite,
                IsBold = true,
                TextSize = 16,
            };
            bottomFrameLayout.AddChidren(btnFinifh);
            // curSendEpointList is emptied before each save so that GetEpointData replays only the
            // endpoints sent by this save.
            btnFinifh.MouseUpEventHandler += (sender, e) =>
            {
                curSendEpointList.Clear();
                SaveTarget();
            };
        }

        /// <summary>
        /// Rebuilds the room strip and picks the room whose targets are shown. A room tile is kept
        /// only if GetSupportRoomList accepts it, and an "UndistributedId" tile is appended last
        /// when unassigned candidates exist. The room matching curControlDev.currentSelectRoomId is
        /// selected; otherwise the last tile is. The method then fills the target list for that
        /// room and sets the tip text.
        /// </summary>
        private void RefreshRoomList()
        {
            btnHorizontalScrolViewLayout.RemoveAll();
            Room curRoom = null;
            Button curentOldRoom = null;
            FrameLayout curentOldRoomFrameLayout = null;
            int i = 0;
            List<Room> supportroomlist = new List<Room>();
            Room oldSelectedRoom = null;
            // Pseudo-room for targets without a room; the list methods recognise it only by its Id
            // "UndistributedId".
            Room undistributeRoom = new Room();
            undistributeRoom.Name = Language.StringByID(R.MyInternationalizationString.Undistributed);
            undistributeRoom.Id = "UndistributedId";
            // With no rooms loaded the filter is skipped, so at most the "Undistributed" tile can
            // appear.
            if (supportRoomList.Count != 0)
            {
                supportroomlist = MutilfunctionPanelMethod.GetSupportRoomList(curControlDev, supportRoomList, curBindTypeList, curBindType);
            }
            // For scenes the unassigned scene list decides whether the extra tile is added; for
            // every other type the unassigned device list does.
            if (curBindType == 0/*scene*/)
            {
                //场景
                if (undistributeScList != null && undistributeScList.Count != 0)
                {
                    supportroomlist.Add(undistributeRoom);
                }
            }
            else
            {
                //设备
                if (undistributeDevList.Count != 0)
                {
                    supportroomlist.Add(undistributeRoom);
                }
            }
            for (int m = 0; m < supportroomlist.Count; m++)
            {
                var room = supportroomlist[m];
                bool isFirst = false;
                // Marks the tile whose Id matches the room last selected on the panel, so it is
                // highlighted and reused below.
                if (curControlDev.currentSelectRoomId == room.Id)
                {
                    oldSelectedRoom = room;
                    isFirst = true;
                }
                FrameLayout btnRoomFrameLayout = new FrameLayout()
                {
                    Height = Application.GetMinReal(159),
                    Width = Application.GetMinReal(255),
                    Y = Application.GetRealHeight(23),
                    X = Application.GetRealWidth(5),
                    BackgroundImagePath = "Item/RoomIconBackground.png",
                    BorderWidth = 1,
                };
                btnHorizontalScrolViewLayout.AddChidren(btnRoomFrameLayout);
                Button btnRoom = new Button()
                {
                    Height = Application.GetRealHeight(66),
                    Width = Application.GetRealWidth(250),
                    Y = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(14),
                    Text = room.Name,
                    TextSize = 12,
                    TextColor = ZigbeeColor.Current.XMGray3,
                    Gravity = Gravity.Center,

                };
                btnRoomFrameLayout.AddChidren(btnRoom);
                btnRoom.IsSelected = false;
                if (isFirst)
                {
                    btnRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                    btnRoom.TextColor = ZigbeeColor.Current.XMWhite;
                    curentOldRoom = btnRoom;
                    curentOldRoomFrameLayout = btnRoomFrameLayout;
                }
                // With no remembered room id, the last tile is highlighted, which matches the
                // fallback choice made after the loop.
                if (string.IsNullOrEmpty(curControlDev.currentSelectRoomId) && i == supportroomlist.Count - 1)
                {
                    btnRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                    btnRoom.TextColor = ZigbeeColor.Current.XMWhite;
                    curentOldRoom = btnRoom;
                    curentOldRoomFrameLayout = btnRoomFrameLayout;
                }

                // Adds a narrow spacer after the last tile once there are at least four tiles. For
                // example, with 4 rooms the last tile has i = 3 and gets the spacer.
                if (i == supportroomlist.Count - 1 && i > 2)
                {
                    FrameLayout tail = new FrameLayout()
                    {
                        Height = Application.GetMinReal(159),
                        Width = Application.GetMinReal(50),
                        Y = Application.GetRealHeight(23),
                        X = Application.GetRealWidth(5)
                    };
                    btnHorizontalScrolViewLayout.AddChidren(tail);
                }
                // Tap handler for a tile. btnRoom.IsSelected is never set true in this code, so
                // the text colours of the old and new tile are always swapped. A BorderWidth of 1
                // marks a tile that is not currently selected, so the background swap runs only
                // when that tile is tapped.
                EventHandler<MouseEventArgs> RoomSelected = (sender, e) =>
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

                    // The save button is re-enabled before the list is refilled; the refresh
                    // methods turn it off again if the room has no candidates.
                    curRoom = room;
                    btnFinifh.Enable = true;
                    btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                    if (curBindType == 0/*scene*/)
                    {
                        //场景
                        RefreshSceneList(curRoom);
                    }
                    else
                    {
                        //设备
                        RefreshDeviceList(curRoom);
                    }
                };
                btnRoom.MouseUpEventHandler += RoomSelected;
                btnRoomFrameLayout.MouseUpEventHandler += RoomSelected;
                i++;
            }
            BindInfo.FinishDisplay(supportroomlist, btnFinifh);
            // With no tiles, a blank Room is used. Its Id is not "UndistributedId", so the device
            // path goes through GetCurRoomSupportDeviceList.
            if (supportroomlist.Count == 0)
            {
                curRoom = new Room();
            }
            else if (oldSelectedRoom == null)
            {
                //默认选中未分配房间的
                curRoom = supportroomlist[i - 1];
                var roomBtnParent = btnHorizontalScrolViewLayout.GetChildren(i - 1);
                FrameLayout btnFloorFrameLayout = (FrameLayout)roomBtnParent;
                Button btnText = (Button)btnFloorFrameLayout.GetChildren(0);
                btnFloorFrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                btnText.TextColor = ZigbeeColor.Current.XMWhite;
                curentOldRoom = btnText;
                curentOldRoomFrameLayout = btnFloorFrameLayout;
            }
            else
            {
                curRoom = oldSelectedRoom;
            }
            if (curBindType == 0/*scene*/)
            {
                //场景
                RefreshSceneList(curRoom);
            }
            else
            {
                //设备
                RefreshDeviceList(curRoom);
            }
            // The tip receives a count that depends on the type. Types 1 and 2 pass the sum of the
            // switch, socket and light-from-relay counters held on MutilfunctionPanelMethod, type
            // 3 adds the light counter as well, and every other type passes the number of existing
            // matching binds.
            switch (curBindType)
            {

                case 1:
                    btnTipText.Text = MutilfunctionPanelMethod.MatchTypeBindTextTip(curBindType, MutilfunctionPanelMethod.curSwitchCount + MutilfunctionPanelMethod.curSocketCount + MutilfunctionPanelMethod.curLightFromRelayCount);
                    break;
                case 2:
                    btnTipText.Text = MutilfunctionPanelMethod.MatchTypeBindTextTip(curBindType, MutilfunctionPanelMethod.curSwitchCount + MutilfunctionPanelMethod.curSocketCount + MutilfunctionPanelMethod.curLightFromRelayCount);
                    break;
                case 3:
                    btnTipText.Text = MutilfunctionPanelMethod.MatchTypeBindTextTip(curBindType, MutilfunctionPanelMethod.curSwitchCount + MutilfunctionPanelMethod.curSocketCount + MutilfunctionPanelMethod.curLightFromRelayCount + MutilfunctionPanelMethod.curLightCount);
                    break;
                default:
                    btnTipText.Text = MutilfunctionPanelMethod.MatchTypeBindTextTip(curBindType, curBindTypeList.Count);
                    break;

            }
        }

        /// <summary>
        /// Fills the list with the device candidates of one room, builds one row per device, and
        /// wires each row's tap to the selection rules. An empty room disables save and leaves the
        /// list blank.
        /// </summary>
        private void RefreshDeviceList(Room curRoom)
        {
            midVerticalScrolViewLayout.RemoveAll();
            Button oldDevice = null;
            int j = 0;
            // The pseudo-room gets its devices from the unassigned list; a real room is filtered
            // by GetCurRoomSupportDeviceList, which is also given the previous room's list.
            if (curRoom.Id == "UndistributedId")
            {
                currentRoomSupportBindDeviceList = MutilfunctionPanelMethod.GetUndistributeDeviceList(undistributeDevList, curBindTypeList, curBindType);
            }
            else
            {
                currentRoomSupportBindDeviceList = MutilfunctionPanelMethod.GetCurRoomSupportDeviceList(curRoom, currentRoomSupportBindDeviceList, curBindTypeList, curBindType);
            }
            if (currentRoomSupportBindDeviceList.Count == 0)
            {
                btnFinifh.Enable = false;
                btnFinifh.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                return;
            }
            foreach (CommonDevice device in currentRoomSupportBindDeviceList)
            {
                FrameLayout framelayout = new FrameLayout()
                {
                    Height = Application.GetRealHeight(150),
                    BackgroundColor = ZigbeeColor.Current.XMWhite
                };
                midVerticalScrolViewLayout.AddChidren(framelayout);
                Button btnIcon = new Button()
                {
                    X = Application.GetMinRealAverage(58),
                    Y = Application.GetMinRealAverage(46),
                    Width = Application.GetMinRealAverage(81),
                    Height = Application.GetMinRealAverage(81),
                    UnSelectedImagePath = device.IconPath
                };
                framelayout.AddChidren(btnIcon);
                Button btnname = new Button()
                {
                    Width = Application.GetRealWidth(790),
                    X = btnIcon.Right + Application.GetRealWidth(20),
                    TextAlignment = TextAlignment.CenterLeft,
                    TextSize = 15,
                    Text = LocalDevice.Current.GetDeviceEpointName(device)
                };
                framelayout.AddChidren(btnname);
                Button btnChoose = new Button()
                {
                    Width = Application.GetMinReal(60),
                    Height = Application.GetMinReal(60),
                    X = Application.GetRealWidth(942),
                    Y = Application.GetRealHeight(35),
                    SelectedImagePath = "DoorLock/SelectedIcon.png",
                    Visible = false
                };
                framelayout.AddChidren(btnChoose);
                Button rowLine = new Button()
                {
                    Y = framelayout.Height - 1,
                    X = btnIcon.Right + Application.GetRealWidth(20),
                    Width = Application.GetRealWidth(849),
                    Height = 1,
                    BackgroundColor = ZigbeeColor.Current.XMRowLine
                };
                framelayout.AddChidren(rowLine);
                // The divider is hidden under the final row only.
                if (j == currentRoomSupportBindDeviceList.Count - 1)
                {
                    rowLine.Visible = false;
                }
                // Offline devices keep the grey text colour but can still be selected.
                if (LocalDevice.Current.CheckDeviceIsOnline(device, true))
                {
                    btnname.TextColor = ZigbeeColor.Current.TextBlack;
                }
                else
                {
                    btnname.TextColor = ZigbeeColor.Current.XMGray3;
                }
                // The icon is replaced according to the bind type, so device.IconPath shows only
                // for types outside 1 to 6.
                switch (curBindType)
                {
                    // Switch
                    case 1:
                        btnIcon.UnSelectedImagePath = "BindPic/Switch.png";
                        break;
                    // Socket
                    case 2:
                        btnIcon.UnSelectedImagePath = "Device/Socket1.png";
                        break;
                    // RelaysAndDimmables
                    case 3:
                        if (device.Type == ZigBee.Device.DeviceType.DimmableLight)
                        {
                            btnIcon.UnSelectedImagePath = "Device/Light.png";
                        }
                        if (device.Type == ZigBee.Device.DeviceType.OnOffOutput)
                        {
                            btnIcon.UnSelectedImagePath = "Device/RelayEpoint.png";
                        }
                        break;
                    // Curtains
                    case 4:
                        btnIcon.UnSelectedImagePath = "Device/AirQualitySensorEpoint.png";
                        if (device.Type == ZigBee.Device.DeviceType.WindowCoveringDevice)
                        {
                            ZigBee.Device.Rollershade rollertype = device as ZigBee.Device.Rollershade;
                            if (rollertype.WcdType == 4)//CurtainWithType
                            {
                                btnIcon.UnSelectedImagePath = "BindPic/Curtain.png";
                            }
                            else
                            {
                                btnIcon.UnSelectedImagePath = "BindPic/Roller.png";
                            }
                        }
                        break;
                    // AirConditioningPanel
                    case 5:
                        btnIcon.UnSelectedImagePath = "Device/AirConditionerEpoint.png";
                        break;
                    // FreshAirPanel
                    case 6:
                        btnIcon.UnSelectedImagePath = "Device/FreshAirEpoint.png";
                        break;
                }
                // The row key is the address and endpoint joined as text, the same key used for
                // targetList entries; for example, address "A1" with endpoint 3 gives "A13". Rows
                // already in targetList are shown ticked, and oldDevice remembers the tick so that
                // type 6 can clear it later.
                string curpositon = device.DeviceAddr + device.DeviceEpoint;
                if (targetList.Count != 0)
                {
                    foreach (var item in targetList)
                    {
                        if ((item.DeviceAddr + item.DeviceEpoint) == curpositon)
                        {
                            btnChoose.IsSelected = true;
                            btnChoose.Visible = true;
                            oldDevice = btnChoose;
                        }
                    }
                }
                //添加按钮选择功能
                EventHandler<MouseEventArgs> chooseTarget = (sender, e) =>
                {
                    var name = LocalDevice.Current.GetDeviceEpointName(device);
                    byte[] nameBytes = System.Text.Encoding.UTF8.GetBytes(name);
                    if (nameBytes.Length > 20)
                    {
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(R.MyInternationalizationString.BindRemarkTip2),
                            Direction = AMPopTipDirection.Down,
                            CloseTime = 1
                        }.Show(CommonPage.Instance);
                        return;
                    }
                    btnChoose.IsSelected = !btnChoose.IsSelected;
                    // Every type except 6 allows several targets, up to the number of free
                    // endpoints; type 6 allows only one.
                    if (curBindType != 6)
                    {

                        // No free endpoint is left on the panel for this type, so nothing can be
                        // added.
                        if (curSupportBindEpointList.Count == 0)
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(R.MyInternationalizationString.BindFull),
                                Direction = AMPopTipDirection.Down,
                                CloseTime = 1
                            }.Show(CommonPage.Instance);
                            return;
                        }
                        // For type 3 the panel needs an endpoint of the matching kind: a dimmable
                        // light uses the 22 to 28 list and an on/off output uses the 52 to 61
                        // list. The tip suggests choosing the other kind of device instead.
                        if (curBindType == 3)
                        {
                            if (device.Type == ZigBee.Device.DeviceType.DimmableLight && curSupportDimmerEpointList.Count == 0)
                            {
                                new Tip()
                                {
                                    MaxWidth = 150,
                                    Text = Language.StringByID(R.MyInternationalizationString.CanSelectRelay),
                                    Direction = AMPopTipDirection.Down,
                                    CloseTime = 1
                                }.Show(CommonPage.Instance);
                                return;
                            }
                            if (device.Type == ZigBee.Device.DeviceType.OnOffOutput && curSupportLightEpointList.Count == 0)
                            {
                                new Tip()
                                {
                                    MaxWidth = 150,
                                    Text = Language.StringByID(R.MyInternationalizationString.CanSelectDimmer),
                                    Direction = AMPopTipDirection.Down,
                                    CloseTime = 1
                                }.Show(CommonPage.Instance);
                                return;
                            }
                        }
                        // Deselecting removes the device from targetList by reference and hides
                        // its tick.
                        if (!btnChoose.IsSelected)
                        {
                            targetList.Remove(device);
                            btnChoose.IsSelected = false;
                            btnChoose.Visible = false;
                        }
                        else
                        {
                            // Cap on the total number of targets. For example, with 2 free
                            // endpoints and 2 devices already chosen, a third tap shows the "full"
                            // tip and nothing is added.
                            if (targetList.Count >= curSupportBindEpointList.Count)
                            {
                                new Tip()
                                {
                                    MaxWidth = 150,
                                    Text = Language.StringByID(R.MyInternationalizationString.BindFull),
                                    Direction = AMPopTipDirection.Down,
                                    CloseTime = 1
                                }.Show(CommonPage.Instance);
                            }
                            else
                            {
                                // For type 3 the chosen devices are counted per kind and compared
                                // with the free endpoints of that kind. For example, with one free
                                // dimmer endpoint and one dimmable light already chosen, a second
                                // dimmable light is refused.
                                if (curBindType == 3)
                                {
                                    List<CommonDevice> singleDimmerList = new List<CommonDevice>();
                                    List<CommonDevice> singleRelayList = new List<CommonDevice>();
                                    foreach (var item in targetList)
                                    {
                                        if (item.Type == ZigBee.Device.DeviceType.DimmableLight)
                                        {
                                            singleDimmerList.Add(item);
                                        }
                                        if (item.Type == ZigBee.Device.DeviceType.OnOffOutput)
                                        {
                                            singleRelayList.Add(item);
                                        }
                                    }
                                    if (device.Type == ZigBee.Device.DeviceType.DimmableLight && singleDimmerList.Count >= curSupportDimmerEpointList.Count)
                                    {
                                        new Tip()
                                        {
                                            MaxWidth = 310,
                                            Text = Language.StringByID(R.MyInternationalizationString.CanSelectRelay),
                                            Direction = AMPopTipDirection.Down,
                                            CloseTime = 2
                                        }.Show(CommonPage.Instance);
                                        return;
                                    }
                                    if (device.Type == ZigBee.Device.DeviceType.OnOffOutput && singleRelayList.Count >= curSupportLightEpointList.Count)
                                    {
                                        new Tip()
                                        {
                                            MaxWidth = 310,
                                            Text = Language.StringByID(R.MyInternationalizationString.CanSelectDimmer),
                                            Direction = AMPopTipDirection.Down,
                                            CloseTime = 2
                                        }.Show(CommonPage.Instance);
                                        return;
                                    }
                                }
                                targetList.Add(device);
                                btnChoose.IsSelected = true;
                                btnChoose.Visible = true;
                            }
                        }
                    }
                    else
                    {
                        if (curSupportBindEpointList.Count == 0)
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(R.MyInternationalizationString.BindFull),
                                Direction = AMPopTipDirection.Down,
                                CloseTime = 1
                            }.Show(CommonPage.Instance);
                            return;
                        }
                        if (!btnChoose.IsSelected)
                        {
                            if (oldDevice != null)
                            {
                                oldDevice.IsSelected = false;
                                oldDevice.Visible = false;
                            }
                            oldDevice = btnChoose;
                            oldDevice.IsSelected = false;
                            oldDevice.Visible = false;
                            targetList.Clear();
                        }
                        else
                        {
                            if (oldDevice != null)
                            {
                                oldDevice.IsSelected = false;
                                oldDevice.Visible = false;
                            }
                            oldDevice = btnChoose;
                            oldDevice.IsSelected = true;
                            oldDevice.Visible = true;
                            targetList.Clear();
                            targetList.Add(device);
                        }
                    }
                    // Save is enabled only while at least one device is chosen.
                    if (targetList.Count == 0)
                    {
                        btnFinifh.Enable = false;
                        btnFinifh.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                    }
                    else
                    {
                        btnFinifh.Enable = true;
                        btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                    }
                };
                // The row frame, icon, name and tick all respond to the same handler, so tapping
                // anywhere on the row toggles it.
                framelayout.MouseUpEventHandler += chooseTarget;
                btnIcon.MouseUpEventHandler += chooseTarget;
                btnname.MouseUpEventHandler += chooseTarget;
                btnChoose.MouseUpEventHandler += chooseTarget;
                j++;
            }

        }

        /// <summary>
        /// Same flow as RefreshDeviceList but for scenes: one row per scene with a fixed icon,
        /// matching by scene Id, and always allowing several choices up to the number of free
        /// endpoints.
        /// </summary>
        private void RefreshSceneList(Room curRoom)
        {
            midVerticalScrolViewLayout.RemoveAll();
            Button oldDevice = null;
            int j = 0;
            // The pseudo-room lists unassigned scenes fetched fresh from RenvetoSceneLogic; other
            // rooms go through GetCurRoomSupportSceneList with the type fixed at 0.
            if (curRoom.Id == "UndistributedId")
            {
                currentRoomSupportBindSceneList = RenvetoSceneLogic.Current.GetUnalloctedScenes();
            }
            else
            {
                currentRoomSupportBindSceneList = MutilfunctionPanelMethod.GetCurRoomSupportSceneList(curRoom, currentRoomSupportBindSceneList, curBindTypeList, 0);
            }
            if (currentRoomSupportBindSceneList.Count == 0)
            {
                btnFinifh.Enable = false;
                btnFinifh.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                return;
            }
            foreach (var scene in currentRoomSupportBindSceneList)
            {
                FrameLayout framelayout = new FrameLayout()
                {
                    Height = Application.GetRealHeight(150),
                    BackgroundColor = ZigbeeColor.Current.XMWhite
                };
                midVerticalScrolViewLayout.AddChidren(framelayout);
                Button btnIcon = new Button()
                {
                    X = Application.GetMinRealAverage(58),
                    Y = Application.GetMinRealAverage(46),
                    Width = Application.GetMinRealAverage(81),
                    Height = Application.GetMinRealAverage(81),
                    UnSelectedImagePath = "Scene/SceneIcon.png"
                };
                framelayout.AddChidren(btnIcon);
                Button btnname = new Button()
                {
                    Width = Application.GetRealWidth(790),
                    X = btnIcon.Right + Application.GetRealWidth(20),
                    TextAlignment = TextAlignment.CenterLeft,
                    TextSize = 15,
                    TextColor = ZigbeeColor.Current.TextBlack,
                    Text = scene.Name
                };
                framelayout.AddChidren(btnname);
                Button btnChoose = new Button()
                {
                    Width = Application.GetMinReal(60),
                    Height = Application.GetMinReal(60),
                    X = Application.GetRealWidth(942),
                    Y = Application.GetRealHeight(35),
                    SelectedImagePath = "DoorLock/SelectedIcon.png",
                    Visible = false
                };
                framelayout.AddChidren(btnChoose);
                Button rowLine = new Button()
                {
                    Y = framelayout.Height - 1,
                    X = btnIcon.Right + Application.GetRealWidth(20),
                    Width = Application.GetRealWidth(849),
                    Height = 1,
                    BackgroundColor = ZigbeeColor.Current.XMRowLine
                };
                framelayout.AddChidren(rowLine);
                if (j == currentRoomSupportBindSceneList.Count - 1)
                {
                    rowLine.Visible = false;
                }
                // Scenes already in targetScList are shown ticked again after any redraw.
                if (targetScList.Count != 0)
                {
                    foreach (var item in targetScList)
                    {
                        if (item.Id == scene.Id)
                        {
                            btnChoose.IsSelected = true;
                            btnChoose.Visible = true;
                            oldDevice = btnChoose;
                        }
                    }
                }
                //添加按钮选择功能
                EventHandler<MouseEventArgs> chooseTarget = (sender, e) =>
                {
                    if (!string.IsNullOrEmpty(scene.Name))
                    {
                        var name = scene.Name;
                        byte[] nameBytes = System.Text.Encoding.UTF8.GetBytes(name);
                        if (nameBytes.Length > 20)
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(R.MyInternationalizationString.BindRemarkTip2),
                                Direction = AMPopTipDirection.Down,
                                CloseTime = 1
                            }.Show(CommonPage.Instance);
                            return;
                        }
                    }
                    btnChoose.IsSelected = !btnChoose.IsSelected;
                    if (curSupportBindEpointList.Count == 0)
                    {
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(R.MyInternationalizationString.BindFull),
                            Direction = AMPopTipDirection.Down,
                            CloseTime = 1
                        }.Show(CommonPage.Instance);
                        return;
                    }
                    if (!btnChoose.IsSelected)
                    {
                        // Deselecting removes the scene from targetScList by reference.
                        targetScList.Remove(scene);
                        btnChoose.IsSelected = false;
                        btnChoose.Visible = false;
                    }
                    else
                    {
                        if (targetScList.Count >= curSupportBindEpointList.Count)
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(R.MyInternationalizationString.BindFull),
                                Direction = AMPopTipDirection.Down,
                                CloseTime = 1
                            }.Show(CommonPage.Instance);
                        }
                        else
                        {
                            targetScList.Add(scene);
                            btnChoose.IsSelected = true;
                            btnChoose.Visible = true;
                        }
                    }
                    if (targetScList.Count == 0)
                    {
                        btnFinifh.Enable = false;
                        btnFinifh.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                    }
                    else
                    {
                        btnFinifh.Enable = true;
                        btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                    }
                };
                framelayout.MouseUpEventHandler += chooseTarget;
                btnIcon.MouseUpEventHandler += chooseTarget;
                btnname.MouseUpEventHandler += chooseTarget;
                btnChoose.MouseUpEventHandler += chooseTarget;
                j++;
            }

        }

        /// <summary>
        /// Loads everything on a worker thread in dependency order: the floor list, the current
        /// floor id into the panel, the rooms, the existing matching binds (which the candidate
        /// filters need), the candidates, and the free endpoints. The finally block always returns
        /// to the main thread to redraw; any exception is caught, so a failed load still hides the
        /// loading indicator and draws whatever data was loaded.
        /// </summary>
        private void InitData()
        {
            Task.Run(async () =>
            {
                try
                {
                    dicFloorList = RenvetoRoomLogic.Current.GetFloorSortList();
                    curControlDev.currentSelectFloorId = BindInfo.GetCurrentSelectFloorId();
                    supportRoomList = BindInfo.GetSupportRoomList();
                    curBindTypeList = MutilfunctionPanelMethod.GetMatchBindList(curControlDev, curBindType);
                    if (curBindType == 0)
                    {
                        currentPanelSupportBindSceneList = MutilfunctionPanelMethod.GetAllRoomSupportSceneList(currentPanelSupportBindSceneList, supportRoomList, curBindTypeList, curBindType);
                        undistributeScList = RenvetoSceneLogic.Current.GetUnalloctedScenes();
                    }
                    else
                    {
                        currentPanelSupportBindDeviceList = MutilfunctionPanelMethod.GetAllRoomSupportDeviceList(currentPanelSupportBindDeviceList, supportRoomList, curBindTypeList, curBindType);
                        undistributeDevList = MutilfunctionPanelMethod.GetUndistributeDeviceList(undistributeDevList, curBindTypeList, curBindType);
                    }
                    curSupportBindEpointList = MutilfunctionPanelMethod.GetMatchEpointList(curControlDev, curBindType);
                    // Type 3 splits the free endpoints into the dimmer range 22 to 28 and the
                    // light range 52 to 61. Both lists are cleared first so that a reload does not
                    // add duplicates; endpoints outside both ranges go into neither list.
                    if (curBindType == 3)
                    {
                        curSupportDimmerEpointList.Clear();
                        curSupportLightEpointList.Clear();
                        foreach (var item in curSupportBindEpointList)
                        {
                            if (item >= 22 && item <= 28)
                            {
                                curSupportDimmerEpointList.Add(item);
                            }
                            if (item >= 52 && item <= 61)
                            {
                                curSupportLightEpointList.Add(item);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    var e = ex.Message;
                }
                finally
                {
                    // UI work must run on the main thread. The bottom floor control is built only
                    // on the first load, because canFresh is true during a pull-down refresh.
                    Application.RunOnMainThread(() =>
                    {
                        if (!canFresh)
                        {
                            BindDownFrameLayout(midFrameLayout, curControlDev, dicFloorList, ref btnFloorText);
                        }
                        /// <summary>
                        /// 修改楼层索引的按钮事件
                        /// </summary>
                        ChooseFloorAction += (floorId, btnMethodText) =>
                        {
                            btnFloorText.Text = dicFloorList[floorId];
                            supportRoomList.Clear();
                            supportRoomList = BindInfo.GetSupportRoomList();
                            if (curBindType == 0)
                            {
                                undistributeScList = RenvetoSceneLogic.Current.GetUnalloctedScenes();
                            }
                            else
                            {
                                undistributeDevList = MutilfunctionPanelMethod.GetUndistributeDeviceList(undistributeDevList, curBindTypeList, curBindType);
                            }
                            RefreshRoomList();
                        };
                        // Shows the stored floor name on the floor button when one is available.
                        if (BindInfo.GetCurrentSelectFloorIdName() != null)
                        {
                            Application.RunOnMainThread(() =>
                            {
                                btnFloorText.Text = BindInfo.GetCurrentSelectFloorIdName();
                            });
                        }
                        // The room strip is drawn before the loading indicator is hidden; canFresh
                        // is then reset so the next full load rebuilds the floor control, and any
                        // pull-down animation is ended.
                        RefreshRoomList();
                        CommonPage.Loading.Hide();
                        canFresh = false;
                        midVerticalScrolViewLayout.EndHeaderRefreshing();
                    });
                }
            });

        }

        /// <summary>
        /// Sends the chosen targets on a worker thread. Save is disabled at once so a second tap
        /// cannot start another send while this one runs. Each target is sent by AddDeviceBind, and
        /// the loop stops early when that method returns false (no response).
        /// </summary>
        void SaveTarget()
        {
            btnFinifh.Enable = false;
            btnFinifh.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
            Task.Run(() =>
            {
                try
                {
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Start("");
                    });
                    int resultCode = -1;
                    int targetSendCount = 0;
                    int targetRecCount = 0;
                    // Scene path: every request uses BindType 1, cluster 6 and the scene's Id.
                    if (curBindType == 0)
                    {
                        targetSendCount = targetScList.Count;
                        // Nothing chosen: the loading indicator already started is hidden again,
                        // save is re-enabled and a tip is shown.
                        if (targetScList.Count == 0)
                        {
                            Application.RunOnMainThread(() =>
                            {
                                new Tip()
                                {
                                    Direction = AMPopTipDirection.Down,
                                    CloseTime = 2,
                                    Text = Language.StringByID(R.MyInternationalizationString.BindDeviceTargetIsEmpty),
                                }.Show(CommonPage.Instance);
                                btnFinifh.Enable = true;
                                btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                                CommonPage.Loading.Hide();
                            });
                            return;
                        }
                        for (int bindSceneIndex = 0; bindSceneIndex < targetScList.Count; bindSceneIndex++)
                        {
                            AddSingleBindData addSingleBindData = new AddSingleBindData();
                            addSingleBindData.DeviceAddr = curControlDev.DeviceAddr;
                            // The loop breaks on its first pass, so it takes element 0 if the list
                            // has any and otherwise leaves Epoint unset. AddDeviceBind drops
                            // element 0 after a success, so each target gets the next free
                            // endpoint. For example, with free endpoints [1, 2] and two scenes,
                            // the first uses 1, the list becomes [2], and the second uses 2. The
                            // panel's DeviceEpoint is set too, because AddDeviceBind reads it when
                            // recording the result.
                            for (int epointIndex = 0; epointIndex < curSupportBindEpointList.Count; epointIndex++)
                            {
                                curSendEpointList.Add(curSupportBindEpointList[0]);
                                addSingleBindData.Epoint = curControlDev.DeviceEpoint = curSupportBindEpointList[0];
                                break;
                            }
                            SceneUI scInfo = targetScList[bindSceneIndex];
                            addSingleBindData.BindType = 1;
                            addSingleBindData.BindClusterList.Add(6);
                            addSingleBindData.BindScenesId = scInfo.Id;
                            bool breakBind = AddDeviceBind(addSingleBindData, targetSendCount, ref targetRecCount);
                            if (!breakBind)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Device path: every request uses BindType 0, the target's own address and
                        // endpoint, and clusters that depend on the type.
                        targetSendCount = targetList.Count;
                        if (targetList.Count == 0)
                        {
                            Application.RunOnMainThread(() =>
                            {
                                new Tip()
                                {
                                    Direction = AMPopTipDirection.Down,
                                    CloseTime = 2,
                                    Text = Language.StringByID(R.MyInternationalizationString.BindDeviceTargetIsEmpty),
                                }.Show(CommonPage.Instance);
                                btnFinifh.Enable = true;
                                btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                                CommonPage.Loading.Hide();
                            });
                            return;
                        }
                        foreach (var curTarget in targetList)
                        {
                            AddSingleBindData addSingleBindData = new AddSingleBindData();
                            addSingleBindData.DeviceAddr = curControlDev.DeviceAddr;
                            #region 多功能面板的Epoint
                            // Type 3 takes the endpoint from the list of the matching kind:
                            // dimmable lights use the head of the dimmer list and on/off outputs
                            // use the head of the light list. The endpoint is recorded in
                            // curSendEpointList for GetEpointData.
                            if (curBindType == 3)
                            {
                                if (curTarget.Type == ZigBee.Device.DeviceType.DimmableLight)
                                {
                                    for (int currentEpointIndex = 0; currentEpointIndex < curSupportDimmerEpointList.Count; currentEpointIndex++)
                                    {
                                        curSendEpointList.Add(curSupportDimmerEpointList[0]);
                                        addSingleBindData.Epoint = curControlDev.DeviceEpoint = curSupportDimmerEpointList[0];
                                        break;
                                    }
                                }
                                if (curTarget.Type == ZigBee.Device.DeviceType.OnOffOutput)
                                {
                                    for (int currentEpointIndex = 0; currentEpointIndex < curSupportLightEpointList.Count; currentEpointIndex++)
                                    {
                                        curSendEpointList.Add(curSupportLightEpointList[0]);
                                        addSingleBindData.Epoint = curControlDev.DeviceEpoint = curSupportLightEpointList[0];
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                for (int currentEpointIndex = 0; currentEpointIndex < curSupportBindEpointList.Count; currentEpointIndex++)
                                {
                                    curSendEpointList.Add(curSupportBindEpointList[0]);
                                    addSingleBindData.Epoint = curControlDev.DeviceEpoint = curSupportBindEpointList[0];
                                    break;
                                }
                            }
                            #endregion
                            addSingleBindData.BindType = 0;
                            addSingleBindData.BindMacAddr = curTarget.DeviceAddr;
                            addSingleBindData.BindEpoint = curTarget.DeviceEpoint;
                            // Clusters per type: 6 for types 1 to 3, with 8 added for a type 3
                            // target that the local device store reports as a dimmable light; 258
                            // for type 4; 513 and 514 for type 5; and 514 alone for type 6.
                            switch (curBindType)
                            {
                                //scene
                                case 0:
                                //Switch
                                case 1:
                                //Socket
                                case 2:
                                    addSingleBindData.BindClusterList.Add(6);
                                    break;
                                //RelaysAndDimmables
                                case 3:
                                    addSingleBindData.BindClusterList.Add(6);
                                    CommonDevice getDeviceChild = LocalDevice.Current.GetDevice(curTarget.DeviceAddr, curTarget.DeviceEpoint);
                                    if (getDeviceChild != null && getDeviceChild.Type == ZigBee.Device.DeviceType.DimmableLight)
                                    {
                                        addSingleBindData.BindClusterList.Add(8);
                                    }
                                    break;
                                //Curtain
                                case 4:
                                    addSingleBindData.BindClusterList.Add(258);
                                    break;
                                //FanCoilPanel
                                case 5:
                                    addSingleBindData.BindClusterList.Add(513);
                                    addSingleBindData.BindClusterList.Add(514);
                                    break;
                                case 6:
                                    addSingleBindData.BindClusterList.Add(514);
                                    break;
                            }
                            bool breakBind = AddDeviceBind(addSingleBindData, targetSendCount, ref targetRecCount);
                            if (!breakBind)
                            {
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    // Any exception re-enables save and hides the loading indicator, leaving the
                    // form open.
                    Application.RunOnMainThread(() =>
                    {
                        btnFinifh.Enable = true;
                        btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                        CommonPage.Loading.Hide();
                    });
                }
            });
        }

        /// <summary>
        /// 发送绑定请求
        /// </summary>
        /// <param name="addSingleBindData"></param>
        /// <param name="targetSendCount"></param>
        /// <param name="targetRecCount"></param>
        bool AddDeviceBind(AddSingleBindData addSingleBindData, int targetSendCount, ref int targetRecCount)
        {
            bool breakBind = false;
            AddedDeviceSingleBindResponseAllData addedDeviceAllBindResponseData = RenvetoDeviceBindLogic.Current.AddDeviceSingleBindAsync(addSingleBindData);
            if (addedDeviceAllBindResponseData != null && addedDeviceAllBindResponseData.addedDeviceSingleBindResponseData != null)
            {
                breakBind = true;
                targetRecCount++;
                // Result 0 means the bind succeeded: one BindListAllInfo is built for each cluster
                // echoed in the reply, and these are stored under the panel key DeviceAddr +
                // DeviceEpoint, replacing any earlier list for that endpoint.
                if (addedDeviceAllBindResponseData.addedDeviceSingleBindResponseData.Result == 0)
                {
                    // A ref parameter cannot be captured by a lambda, so the current count is
                    // copied into a local for the main-thread check below.
                    int countTotal = targetRecCount;
                    List<BindListAllInfo> curBindListAll = new List<BindListAllInfo>();
                    foreach (int cluster in addedDeviceAllBindResponseData.addedDeviceSingleBindResponseData.BindClusterList)
                    {
                        BindListAllInfo bindListAllInfo = new BindListAllInfo()
                        {
                            KeyMacAddr = curControlDev.DeviceAddr,
                            KeyEpoint = curControlDev.DeviceEpoint,
                            BindCluster = cluster,
                            BindScenesId = addedDeviceAllBindResponseData.addedDeviceSingleBindResponseData.BindScenesId,
                            BindMacAddr = addedDeviceAllBindResponseData.addedDeviceSingleBindResponseData.BindMacAddr,
                            BindEpoint = addedDeviceAllBindResponseData.addedDeviceSingleBindResponseData.BindEpoint,
                            ESName = addedDeviceAllBindResponseData.addedDeviceSingleBindResponseData.ESName,
                            BindType = addedDeviceAllBindResponseData.addedDeviceSingleBindResponseData.BindType,
                        };
                        curBindListAll.Add(bindListAllInfo);
                    }
                    //是View显示的；和逻辑有关系
                    if (curControlDev.bindTargetsFromMutilfunctionPanelList.ContainsKey(curControlDev.DeviceAddr + curControlDev.DeviceEpoint))
                    {
                        curControlDev.bindTargetsFromMutilfunctionPanelList[curControlDev.DeviceAddr + curControlDev.DeviceEpoint] = curBindListAll;
                    }
                    else
                    {
                        curControlDev.bindTargetsFromMutilfunctionPanelList.Add(curControlDev.DeviceAddr + curControlDev.DeviceEpoint, curBindListAll);
                    }

                    // The endpoint just used is consumed. For type 3 the range of the sent Epoint
                    // decides which kind list loses its head (22 to 28 for dimmer, 52 to 61 for
                    // light); for other types the head of the general list is removed.
                    if (curBindType == 3)
                    {
                        if (addSingleBindData.Epoint >= 22 && addSingleBindData.Epoint <= 28)
                        {
                            curSupportDimmerEpointList.RemoveAt(0);
                        }
                        if (addSingleBindData.Epoint >= 52 && addSingleBindData.Epoint <= 61)
                        {
                            curSupportLightEpointList.RemoveAt(0);
                        }
                    }
                    else
                    {
                        curSupportBindEpointList.RemoveAt(0);
                    }
                    // Only the reply that brings the count up to the number of targets sent closes
                    // the form, after the bind-list refresh callback has run and the selection has
                    // been cleared.
                    Application.RunOnMainThread(() =>
                    {
                        //刷新按钮读取的绑定列表数据（ShowDeviceControl）
                        if (countTotal == targetSendCount)
                        {
                            if (actionRefreshBindList != null)
                            {
                                actionRefreshBindList.Invoke();
                            }
                            targetList.Clear();
                            RemoveFromParent();
                            btnFinifh.Enable = true;
                            btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                            CommonPage.Loading.Hide();
                        }
                    });
                }
                else if (addedDeviceAllBindResponseData.addedDeviceSingleBindResponseData.Result == 1)
                {
                    Application.RunOnMainThread(() =>
                    {
                        btnFinifh.Enable = true;
                        btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                        RefreshRoomList();
                        CommonPage.Loading.Hide();
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(R.MyInternationalizationString.BindFailed) + "(5020_1)",
                            Direction = AMPopTipDirection.None,
                            CloseTime = 1
                        }.Show(btnFinifh);
                    });
                }
                else
                {
                    Application.RunOnMainThread(() =>
                    {
                        btnFinifh.Enable = true;
                        btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                        RefreshRoomList();
                        CommonPage.Loading.Hide();
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(R.MyInternationalizationString.BindUnknownError) + "(5020_2)",
                            Direction = AMPopTipDirection.None,
                            CloseTime = 1
                        }.Show(btnFinifh);
                    });
                }
            }
            else
            {
                // No response: a timeout tip is shown, and GetEpointData then asks the panel what
                // was actually bound on the endpoints sent so far.
                Application.RunOnMainThread(() =>
                {
                    btnFinifh.Enable = true;
                    btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                    RefreshRoomList();
                    new Tip()
                    {
                        MaxWidth = 150,
                        Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(5020)",
                        Direction = AMPopTipDirection.None,
                        CloseTime = 1
                    }.Show(btnFinifh);
                    CommonPage.Loading.Hide();
                    GetEpointData();
                });
            }
            return breakBind;
        }

        /// <summary>
        /// Re-reads the panel's bind table for each endpoint in curSendEpointList, setting
        /// curControlDev.DeviceEpoint before each query. Each answer replaces the stored list for
        /// that endpoint and recomputes the free endpoints. It also removes from the chosen targets
        /// any target the panel already reports as bound, so a later save does not send it again.
        /// The first endpoint that gets no answer closes the form; exceptions are ignored.
        /// </summary>
        private void GetEpointData()
        {
            Task.Run(() =>
            {
                try
                {
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Start("");
                    });
                    int targetCount = curSendEpointList.Count;
                    int currentBindCount = 0;
                    foreach (int epoint in curSendEpointList)
                    {
                        curControlDev.DeviceEpoint = epoint;


                        GetDeviceBindResponseAllData getDeviceBindResponseAllData = RenvetoDeviceBindLogic.Current.GetDeviceBindAsync(curControlDev);
                        if (getDeviceBindResponseAllData != null && getDeviceBindResponseAllData.getAllBindResponseData != null)
                        {
                            currentBindCount++;
                            List<BindListAllInfo> curBindListAll = new List<BindListAllInfo>();
                            foreach (var bindLis in getDeviceBindResponseAllData.getAllBindResponseData.BindList)
                            {
                                BindListAllInfo bindListAllInfo = new BindListAllInfo()
                                {
                                    KeyMacAddr = curControlDev.DeviceAddr,
                                    KeyEpoint = epoint,
                                    BindCluster = bindLis.BindCluster,
                                    BindScenesId = bindLis.BindScenesId,
                                    BindMacAddr = bindLis.BindMacAddr,
                                    BindEpoint = bindLis.BindEpoint,
                                    BindType = bindLis.BindType,
                                };
                                curBindListAll.Add(bindListAllInfo);
                                //面板原先添加的被绑定对象
                                if (curBindType == 0)
                                {
                                    for (int i = 0; i < targetScList.Count; i++)
                                    {
                                        if (targetScList[i].Id == bindLis.BindScenesId)
                                        {
                                            targetScList.RemoveAt(i);
                                        }
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < targetList.Count; i++)
                                    {
                                        if ((targetList[i].DeviceAddr + targetList[i].DeviceEpoint) == (bindLis.BindMacAddr + bindLis.BindEpoint))
                                        {
                                            targetList.RemoveAt(i);
                                        }
                                    }
                                }
                            }

                            //是View显示的；和逻辑有关系
                            if (curControlDev.bindTargetsFromMutilfunctionPanelList.ContainsKey(curControlDev.DeviceAddr + curControlDev.DeviceEpoint))
                            {
                                curControlDev.bindTargetsFromMutilfunctionPanelList[curControlDev.DeviceAddr + curControlDev.DeviceEpoint] = curBindListAll;
                            }
                            else
                            {
                                curControlDev.bindTargetsFromMutilfunctionPanelList.Add(curControlDev.DeviceAddr + curControlDev.DeviceEpoint, curBindListAll);
                            }



                            // Free endpoints are fetched again from the panel's updated data. For
                            // type 3, every endpoint in this new list that falls in the dimmer or
                            // light range is then removed from the corresponding kind list.
                            curSupportBindEpointList = MutilfunctionPanelMethod.GetMatchEpointList(curControlDev, curBindType);
                            if (curBindType == 3)
                            {
                                foreach (var item in curSupportBindEpointList)
                                {
                                    if (item >= 22 && item <= 28)
                                    {
                                        curSupportDimmerEpointList.Remove(item);
                                    }
                                    if (item >= 52 && item <= 61)
                                    {
                                        curSupportLightEpointList.Remove(item);
                                    }
                                }
                            }
                            // Once every queried endpoint has answered, the bind-list callback
                            // runs, the room strip is redrawn and the loading indicator is hidden.
                            if (targetCount == currentBindCount)
                            {
                                Application.RunOnMainThread(() =>
                                {
                                    if (actionRefreshBindList != null)
                                    {
                                        actionRefreshBindList.Invoke();
                                    }
                                    RefreshRoomList();
                                    CommonPage.Loading.Hide();
                                });
                            }
                        }
                        else
                        {
                            // No answer for this endpoint: the chosen devices are cleared, a tip
                            // asks the user to refresh the bind list, save is re-enabled and the
                            // form closes; the remaining endpoints are not queried.
                            Application.RunOnMainThread(() =>
                            {
                                targetList.Clear();
                                new Tip()
                                {
                                    MaxWidth = 300,
                                    Text = Language.StringByID(R.MyInternationalizationString.UpdateBindList),
                                    Direction = AMPopTipDirection.Down,
                                    CloseTime = 3
                                }.Show(CommonPage.Instance);
                                btnFinifh.Enable = true;
                                btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                                CommonPage.Loading.Hide();
                                RemoveFromParent();
                            });
                            break;
                        }
                    }
                }
                catch
                {

                }
            });
        }
    }
}
