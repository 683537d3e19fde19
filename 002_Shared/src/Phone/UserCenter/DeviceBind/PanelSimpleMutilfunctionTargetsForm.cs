/*
 * Shows the bind targets of a multifunction panel, one category at a time, and lets the user add
 * or remove them. Show builds the title bar, the list area and the category tabs. InitData then
 * either reads bindings endpoint by endpoint from the gateway on a background task, or reuses what
 * is already cached in the panel's bindTargetsFromMutilfunctionPanelList dictionary.
 * RefreshBindListUI turns that cache into rows for the selected category (curBindType) through
 * MutilfunctionPanelMethod.GetMatchBindList, and it runs again after every tab tap, add, delete or
 * read. Gateway calls run off the UI thread, hand each UI change back through
 * Application.RunOnMainThread, and start and hide the shared loading indicator around them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Common;
using Shared.Phone.UserCenter.Device.Bind;
using Shared.Phone.UserView;
using ZigBee.Device;
using static ZigBee.Device.BindObj;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.UserCenter.DeviceBind
{
    /// <summary>
    /// Full-screen page built on BindCommonLayout. The constructor only stores the panel; Show
    /// builds the layout and starts loading the data.
    /// </summary>
    public class PanelSimpleMutilfunctionTargetsForm : BindCommonLayout
    {
        /// <summary>
        /// Panel whose bindings are listed. Its bindTargetsFromMutilfunctionPanelList dictionary is
        /// the cache this page reads and writes, and InitData changes its DeviceEpoint while
        /// reading.
        /// </summary>
        private Panel curControlDev;
        /// <summary>
        /// Copies of the app's device list and room scene list, refilled by InitLocalDeviceList on
        /// each Show.
        /// </summary>
        private List<CommonDevice> localDeviceList = new List<CommonDevice>();
        private List<SceneUI> scList = new List<SceneUI>();
        /// <summary>
        /// Rows currently shown: the cached targets that GetMatchBindList returns for curBindType.
        /// </summary>
        public List<BindListAllInfo> curBindTypeList = new List<BindListAllInfo>();
        private VerticalFrameRefreshControl midVerticalScrolViewLayout;
        private FrameLayout typeFrameLayout;
        private Button btnTipText;
        private Button btnFinifh;
        /// <summary>
        /// Selected category, 0 to 6, in the order of GetTypeList: scene first, then the six device
        /// categories. It starts at 0, so the scene tab is the first one highlighted.
        /// </summary>
        private int curBindType;
        /// <summary>
        /// When true, InitData reads bindings from the gateway; when false it only redraws from the
        /// cache.
        /// </summary>
        private bool IsRead;
        /// <summary>
        /// Set when a gateway read stopped before the last endpoint. The next read then resumes at
        /// oldReadEpoint instead of clearing the cache and starting over.
        /// </summary>
        private bool IsAgain;
        /// <summary>
        /// Next endpoint a resumed read starts from. It goes up by one for each endpoint read
        /// successfully and returns to 0x0002 once the range is done.
        /// </summary>
        private int oldReadEpoint = 0x0002;
        private int specialTypeCount;
        public Action<List<BindListResponseObj>> action;

        public PanelSimpleMutilfunctionTargetsForm(Panel controlDev)
        {
            this.curControlDev = controlDev;
        }

        public void Show()
        {
            // The layout is built before any data is loaded, because InitData's callbacks use the
            // list control and tip button made here when they call RefreshBindListUI.
            this.TitleUI();
            this.MidFrameLayouUI();
            this.BindTypeUI();
            // InitData's main-thread callbacks hide this indicator once the read or the redraw has
            // finished.
            CommonPage.Loading.Start("");
            this.InitLocalDeviceList();
            // Reads from the gateway only when nothing is cached for this panel. Otherwise the
            // cached bindings are shown as they are, and a pull-down refresh is what forces a new
            // read.
            if (this.curControlDev.bindTargetsFromMutilfunctionPanelList.Count == 0)
                this.IsRead = true;
            else
                this.IsRead = false;
            this.InitData();
        }

        private void TitleUI()
        {
            var tmpString = "";
            tmpString = Language.StringByID(StringId.uBindTargets);
            TopFrameLayout(this, tmpString);
            // The back button and its surrounding frame share one handler, which only detaches
            // this page.
            EventHandler<MouseEventArgs> closeEvent = (sender, e) =>
            {
                this.RemoveFromParent();
            };

            btnTitle.Width = Application.GetRealWidth(619);
            btnBack.MouseUpEventHandler += closeEvent;
            btnBackFrameLayout.MouseUpEventHandler += closeEvent;
            MidFrameLayout(this);
            var btnAdd_FrameLayout = new FrameLayout
            {
                X = Application.GetRealWidth(714),
                Width = Application.GetRealWidth(192)
            };
            titleFrameLayout.AddChidren(btnAdd_FrameLayout);
            var btnAdd = new Button
            {
                X = Application.GetRealWidth(62),
                Height = Application.GetMinReal(72),
                Width = Application.GetMinReal(72),
                UnSelectedImagePath = "BindPic/BindAdd.png"
            };
            btnAdd_FrameLayout.AddChidren(btnAdd);
            // Opens the add-target page for the selected category. When that page raises
            // actionRefreshBindList, this list is rebuilt so that newly added targets appear.
            EventHandler<MouseEventArgs> eventDelegate = (sender, e) =>
            {
                var form = new PanelSimpleMutilfunctionAddTargetsForm(curControlDev, curBindType);
                HomePage.Instance.AddChidren(form);
                HomePage.Instance.PageIndex++;
                form.Show();
                Action add = () =>
                {
                    RefreshBindListUI();
                };
                form.actionRefreshBindList += add;
            };
            btnAdd.MouseDownEventHandler += eventDelegate;
            btnAdd_FrameLayout.MouseDownEventHandler += eventDelegate;
        }

        private void MidFrameLayouUI()
        {
            // Tab strip area, 323 units high, that holds up to two rows of category tabs. The
            // scrolling list starts at its bottom edge.
            typeFrameLayout = new FrameLayout
            {
                X = Application.GetRealWidth(29),
                Height = Application.GetRealHeight(323),
            };
            midFrameLayout.AddChidren(typeFrameLayout);

            midVerticalScrolViewLayout = new VerticalFrameRefreshControl(0)
            {
                Y = Application.GetRealHeight(323),
                Height = Application.GetRealHeight(1065),
            };
            midFrameLayout.AddChidren(midVerticalScrolViewLayout);
            // Pull-down refresh always goes to the gateway because IsRead is forced to true.
            // IsAgain is left unchanged, so it decides whether the read starts over or resumes at
            // oldReadEpoint.
            midVerticalScrolViewLayout.BeginHeaderRefreshingAction += (() =>
            {
                midVerticalScrolViewLayout.BeginHeaderRefreshing();
                IsRead = true;
                InitData();
            });

            var bottomFrameLayout = new FrameLayout
            {
                Width = LayoutParams.MatchParent,
                Height = Application.GetRealHeight(295),
                Y = Application.GetRealHeight(1388),
            };
            midFrameLayout.AddChidren(bottomFrameLayout);

            // Starts with the tip for category 0 and a count of 0. RefreshBindListUI replaces the
            // text with the real count for the selected category.
            btnTipText = new Button()
            {
                Height = Application.GetRealHeight(84),
                TextID = StringId.Tip,
                TextColor = ZigbeeColor.Current.XMGray3,
                TextSize = 12f,
                Text = MutilfunctionPanelMethod.MatchTypeBindTextTip(curBindType, 0),
                TextAlignment = TextAlignment.Center,
            };
            bottomFrameLayout.AddChidren(btnTipText);
            btnFinifh = new Button
            {
                Width = Application.GetRealWidth(907),
                Height = Application.GetRealHeight(127),
                Y = Application.GetRealHeight(84),
                Gravity = Gravity.CenterHorizontal,
                Radius = (uint)Application.GetRealHeight(127) / 2,
                TextID = StringId.Save,
                BackgroundColor = ZigbeeColor.Current.XMBlack,
                TextColor = ZigbeeColor.Current.XMWhite,
                IsBold = true,
                TextSize = 16f,
            };
            bottomFrameLayout.AddChidren(btnFinifh);
            // Save sends nothing to the gateway. Additions and removals are sent when they happen,
            // so this button only closes the page.
            btnFinifh.MouseUpEventHandler += (sender, e) =>
            {
                SaveTarget();
            };
        }

        private void BindTypeUI()
        {
            // One tab is created for each entry of GetTypeList. The click handler maps a tab back
            // to curBindType by comparing its text with the same localized strings, so both lists
            // must stay in step.
            var tableList = this.GetTypeList();
            int index = 0;
            // These hold the highlighted tab's button and frame. The first tab starts highlighted,
            // to match curBindType 0.
            Button curentOldType = null;
            FrameLayout curentOldTypeLayout = null;
            foreach (var tableString in tableList)
            {
                var btnType_FrameLayout = new FrameLayout
                {
                    Height = Application.GetMinRealAverage(159),
                    Width = Application.GetMinRealAverage(255),
                    Y = Application.GetRealHeight(23),
                    BackgroundImagePath = "Item/RoomIconBackground.png",
                    BorderWidth = 1,
                };
                typeFrameLayout.AddChidren(btnType_FrameLayout);
                var btnType = new Button()
                {
                    Height = Application.GetRealHeight(58),
                    Width = Application.GetRealWidth(127),
                    Y = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(14),
                    Text = tableString,
                    TextSize = 12f,
                    TextColor = ZigbeeColor.Current.XMGray3,
                    Gravity = Gravity.Center,
                };
                btnType_FrameLayout.AddChidren(btnType);
                btnType.IsSelected = false;
                if (index == 0)
                {
                    btnType_FrameLayout.Y = Application.GetRealHeight(0);
                    btnType_FrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                    btnType.TextColor = ZigbeeColor.Current.XMWhite;
                    curentOldType = btnType;
                    curentOldTypeLayout = btnType_FrameLayout;
                }
                else
                {
                    // Tabs 1 to 3 sit on the first row, 260 units apart. From index 4 on, tabs
                    // move to a second row 136 units down and restart at X 0. For example, index 5
                    // gets X = 1 × 260 on the second row, so the seven tabs fill four slots and
                    // then three.
                    btnType_FrameLayout.Y = Application.GetRealHeight(0);
                    btnType_FrameLayout.X = index * Application.GetRealWidth(260);
                    if (index > 3)
                    {
                        btnType_FrameLayout.Y = Application.GetRealHeight(136);
                        if (index == 4)
                        {
                            btnType_FrameLayout.X = Application.GetRealWidth(0);
                        }
                        else
                        {
                            btnType_FrameLayout.X = (index - 4) * Application.GetRealWidth(260);
                        }
                    }
                }
                // The tapped tab takes the highlight. The previous button turns gray, and the
                // previous frame gets the plain background with a 1-wide orange border. The tapped
                // button turns white, and its frame gets the selected background with no border.
                EventHandler<MouseEventArgs> eventDelegate = (sender, e) =>
                {
                    if (curentOldType.IsSelected == false)
                    {
                        if (curentOldType != null)
                            curentOldType.TextColor = ZigbeeColor.Current.XMGray3;
                        curentOldType = btnType;
                        curentOldType.TextColor = ZigbeeColor.Current.XMWhite;
                    }
                    // Only a frame whose border width is 1 is restyled. Once a frame is
                    // highlighted its width is 0, so tapping it again leaves the highlight as it
                    // is.
                    if (btnType_FrameLayout.BorderWidth == 1)
                    {
                        if (curentOldTypeLayout != null)
                        {
                            curentOldTypeLayout.BorderWidth = 1;
                            curentOldTypeLayout.BorderColor = ZigbeeColor.Current.XMOrange;
                            curentOldTypeLayout.BackgroundImagePath = "Item/RoomIconBackground.png";
                        }
                        curentOldTypeLayout = btnType_FrameLayout;
                        curentOldTypeLayout.BorderWidth = 0;
                        curentOldTypeLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                    }

                    // Maps the tab text to the category index in GetTypeList order, from scene (0)
                    // to the last device category (6), and rebuilds the list for it.
                    if (curentOldType.Text == Language.StringByID(StringId.scene))
                    {
                        curBindType = 0x00;
                        RefreshBindListUI();
                    }
                    else if (curentOldType.Text == Language.StringByID(StringId.uDeviceBelongId13))
                    {
                        curBindType = 0x01;
                        RefreshBindListUI();
                    }
                    else if (curentOldType.Text == Language.StringByID(StringId.uDeviceBelongId14))
                    {
                        curBindType = 0x02;
                        RefreshBindListUI();
                    }
                    else if (curentOldType.Text == Language.StringByID(StringId.uDeviceBelongId15))
                    {
                        curBindType = 0x03;
                        RefreshBindListUI();
                    }
                    else if (curentOldType.Text == Language.StringByID(StringId.uDeviceBelongId100))
                    {
                        curBindType = 0x04;
                        RefreshBindListUI();
                    }
                    else if (curentOldType.Text == Language.StringByID(StringId.uDeviceBelongId3600))
                    {
                        curBindType = 0x05;
                        RefreshBindListUI();
                    }
                    else if (curentOldType.Text == Language.StringByID(StringId.uDeviceBelongId2310))
                    {
                        curBindType = 0x06;
                        RefreshBindListUI();
                    }
                };
                btnType.MouseUpEventHandler += eventDelegate;
                btnType_FrameLayout.MouseUpEventHandler += eventDelegate;

                index++;
            }
        }

        private void RefreshBindListUI()
        {
            // Rebuilds every row from the panel's cache. Nothing is read from the gateway here, so
            // callers must refresh the cache first when they need current data.
            midVerticalScrolViewLayout.RemoveAll();
            curBindTypeList = MutilfunctionPanelMethod.GetMatchBindList(curControlDev, curBindType);
            int index = 0;
            switch (curBindType)
            {
                // For categories 1 to 3, GetMatchBindList also runs for the other two of those
                // categories. Those lists are not stored here. The tip text for these categories,
                // set below, sums counters from MutilfunctionPanelMethod instead of using this
                // list's length.
                case 1:
                    {
                        MutilfunctionPanelMethod.GetMatchBindList(curControlDev, 2);
                        MutilfunctionPanelMethod.GetMatchBindList(curControlDev, 3);
                    }
                    break;
                case 2:
                    {
                        MutilfunctionPanelMethod.GetMatchBindList(curControlDev, 1);
                        MutilfunctionPanelMethod.GetMatchBindList(curControlDev, 3);
                    }
                    break;
                case 3:
                    {
                        MutilfunctionPanelMethod.GetMatchBindList(curControlDev, 1);
                        MutilfunctionPanelMethod.GetMatchBindList(curControlDev, 2);
                    }
                    break;
                default:
                    break;
            }
            for (var i = 0; i < curBindTypeList.Count; i++)
            {
                index = i;
                var bindObj = curBindTypeList[i];
                SceneUI curSceneUI = null;
                var rowLayout = new RowLayoutControl(midVerticalScrolViewLayout.rowSpace / 2)
                {
                    BackgroundColor = ZigbeeColor.Current.XMWhite,
                };
                midVerticalScrolViewLayout.AddChidren(rowLayout);
                rowLayout.frameTable.UseClickStatu = false;
                var icon = rowLayout.frameTable.AddLeftIcon(81, null);//图标
                icon.Y = Application.GetRealHeight(25);
                icon.UnSelectedImagePath = "DoorLock/DoorLockUserPic.png";
                var cIndex = i;
                string TopText = "";
                string BottomText = "";
                // The last row's divider is drawn white, so it blends into the white row
                // background.
                if (cIndex == (curBindTypeList.Count - 1))
                {
                    rowLayout.LineColor = ZigbeeColor.Current.XMWhite;
                }

                // Scene targets are resolved by scene id. A scene the app does not know is
                // labelled as offline, followed by its ESName when there is one or by its id
                // otherwise. For example, scene id 12 with no name becomes the offline-scene text
                // followed by _ID_12.
                if (curBindType == 0x00)
                {
                    curSceneUI = RenvetoSceneLogic.Current.GetSceneUIBySceneId(bindObj.BindScenesId);
                    icon.UnSelectedImagePath = "Scene/SceneIcon.png";
                    if (curSceneUI == null)
                    {
                        if (string.IsNullOrEmpty(bindObj.ESName))
                            TopText = Language.StringByID(StringId.OffLineScene) + "_ID_" + bindObj.BindScenesId;
                        else
                            TopText = Language.StringByID(StringId.OffLineScene) + "_" + bindObj.ESName;
                        BottomText = Language.StringByID(StringId.Undistributed);
                    }
                    else
                    {
                        TopText = curSceneUI.Name;
                        // The bottom line shows the zone name from GetZoneById, or the
                        // undistributed text when that returns null.
                        string fName = RenvetoSceneLogic.Current.GetZoneById(curSceneUI.Id);
                        if (fName != null)
                        {
                            BottomText = fName;
                        }
                        else
                        {
                            BottomText = Language.StringByID(StringId.Undistributed);
                        }
                    }
                }
                else
                {
                    // Device targets are looked up by their bound MAC address and endpoint. A null
                    // result means the target is not in the local device list, and the row is then
                    // shown as offline further down.
                    var localDev = LocalDevice.Current.GetDevice(bindObj.BindMacAddr, bindObj.BindEpoint);
                    switch (curBindType)
                    {
                        case 0x01:
                            {
                                icon.UnSelectedImagePath = "BindPic/Switch.png";
                            }
                            break;
                        case 0x02:
                            {
                                icon.UnSelectedImagePath = "Device/Socket1.png";
                            }
                            break;
                        case 0x03:
                            {
                                icon.UnSelectedImagePath = "Device/Light.png";
                            }
                            break;
                        case 0x04:
                            {
                                // Curtain rows pick their icon by WcdType: 0x04 uses the curtain
                                // picture and any other value the roller picture. A missing
                                // device, or one that is not a window covering, keeps the default
                                // icon set above.
                                if (localDev != null && localDev.Type == DeviceType.WindowCoveringDevice)
                                {
                                    var rDev = localDev as Rollershade;
                                    if (rDev.WcdType == 0x04)
                                    {
                                        icon.UnSelectedImagePath = "BindPic/Curtain.png";
                                    }
                                    else
                                    {
                                        icon.UnSelectedImagePath = "BindPic/Roller.png";
                                    }
                                }
                            }
                            break;
                        case 0x05:
                            {
                                icon.UnSelectedImagePath = "Device/AirConditionerEpoint.png";
                            }
                            break;
                        case 0x06:
                            {
                                icon.UnSelectedImagePath = "Device/FreshAirEpoint.png";
                            }
                            break;
                        default:
                            break;
                    }
                    if (localDev != null)
                    {
                        TopText = LocalDevice.Current.GetDeviceEpointName(localDev);
                        var room = RenvetoRoomLogic.Current.GetRoomByDevice(localDev);
                        // The location line reads "floor,room" when both names exist. It shows the
                        // room name alone when the floor name is empty, and the undistributed text
                        // when the room name is empty or no room is found.
                        if (room != null)
                        {
                            var floorId = room.FloorId;
                            var roomName = room.Name;
                            var floorName = RenvetoResidenceLogic.Current.GetFloorNameById(floorId);
                            if (string.IsNullOrEmpty(floorName))
                            {
                                if (string.IsNullOrEmpty(roomName))
                                {
                                    BottomText = Language.StringByID(StringId.Undistributed);
                                }
                                else
                                {
                                    BottomText = roomName;
                                }
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(roomName))
                                {
                                    BottomText = Language.StringByID(StringId.Undistributed);
                                }
                                else
                                {
                                    BottomText = floorName + "," + roomName;
                                }
                            }
                        }
                        else
                        {
                            BottomText = Language.StringByID(StringId.Undistributed);
                        }
                    }
                    else
                    {
                        // An offline target keeps an empty top line and shows the offline text
                        // inside its icon instead.
                        icon.TextAlignment = TextAlignment.CenterLeft;
                        icon.TextColor = UserCenterColor.Current.Gray;
                        icon.Text = Language.StringByID(StringId.uOffLine);
                    }
                }
                NormalViewControl normalTopView = rowLayout.frameTable.AddTopView(TopText, 800, true);
                NormalViewControl normalBottomView = rowLayout.frameTable.AddBottomView(BottomText, 800, true);
                rowLayout.frameTable.AddBottomLine();
                var btnDelete = rowLayout.AddDeleteControl();
                // Delete goes through ClearTargets. That call works on the key endpoint recorded
                // in bindObj (KeyMacAddr, KeyEpoint), not on the target device.
                btnDelete.ButtonClickEvent += (sender, e) =>
                {
                    ClearTargets(bindObj);
                };
            }
            // Tip counts by category: 1 and 2 show switch + socket + relay-light counts, 3 adds
            // curLightCount to these, and every other category uses the number of rows. For
            // example, 2 switches, 1 socket and 0 relay lights give 3 for category 1.
            switch (curBindType)
            {
                case 0x01:
                    {
                        btnTipText.Text = MutilfunctionPanelMethod.MatchTypeBindTextTip(curBindType, MutilfunctionPanelMethod.curSwitchCount + MutilfunctionPanelMethod.curSocketCount + MutilfunctionPanelMethod.curLightFromRelayCount);
                    }
                    break;
                case 0x02:
                    {
                        btnTipText.Text = MutilfunctionPanelMethod.MatchTypeBindTextTip(curBindType, MutilfunctionPanelMethod.curSwitchCount + MutilfunctionPanelMethod.curSocketCount + MutilfunctionPanelMethod.curLightFromRelayCount);
                    }
                    break;
                case 0x03:
                    {
                        btnTipText.Text = MutilfunctionPanelMethod.MatchTypeBindTextTip(curBindType, MutilfunctionPanelMethod.curSwitchCount + MutilfunctionPanelMethod.curSocketCount + MutilfunctionPanelMethod.curLightFromRelayCount + MutilfunctionPanelMethod.curLightCount);
                    }
                    break;
                default:
                    {
                        btnTipText.Text = MutilfunctionPanelMethod.MatchTypeBindTextTip(curBindType, curBindTypeList.Count);
                    }
                    break;
            }
            // Recomputes the scroll content size once all rows have been added.
            midVerticalScrolViewLayout.AdjustTableHeight(Application.GetRealHeight(23));
        }

        //获取所有房间设备名称
        private void InitLocalDeviceList()
        {
            // Both lists are cleared first, so repeated Show calls do not duplicate entries.
            // scList is then replaced outright by the room scene list.
            localDeviceList.Clear();
            scList.Clear();
            foreach (var device in LocalDevice.Current.listAllDevice)
            {
                localDeviceList.Add(device);
            }
            scList = RenvetoSceneLogic.Current.GetAllRoomSceneList();
        }


        private void InitData()
        {
            // Runs on a background task so that the one-by-one gateway reads do not block the UI.
            // Every UI update inside goes through Application.RunOnMainThread.
            Task.Run(async () =>
            {
                try
                {
                    GetDeviceBindResponseAllData bindData = null;
                    if (this.IsRead)
                    {
                        // The cache is emptied before a fresh read. A resumed read keeps the
                        // endpoints that were read before the stop.
                        if (!this.IsAgain)
                            this.curControlDev.bindTargetsFromMutilfunctionPanelList.Clear();
                        // A fresh read covers endpoints 0x0002 up to 0x003d, which is 60
                        // endpoints.
                        List<int> readEpointList = new List<int>();
                        for (int light1RelayEpoint = 0x0002; light1RelayEpoint < 0x003e; light1RelayEpoint++)
                        {
                            readEpointList.Add(light1RelayEpoint);
                        }
                        // A resumed read replaces that list with the endpoints from oldReadEpoint
                        // up to 0x003d.
                        if (this.IsAgain)
                        {
                            readEpointList.Clear();
                            for (int light1RelayEpoint = this.oldReadEpoint; light1RelayEpoint < 0x003e; light1RelayEpoint++)
                            {
                                readEpointList.Add(light1RelayEpoint);
                            }
                        }
                        foreach (var epoint in readEpointList)
                        {
                            // Only the panel object is passed to the read, so the endpoint is
                            // chosen by overwriting DeviceEpoint. The panel keeps the last
                            // endpoint tried after the loop.
                            this.curControlDev.DeviceEpoint = epoint;
                            bindData = RenvetoDeviceBindLogic.Current.GetDeviceBindAsync(this.curControlDev);
                            // A null reply, or one without getAllBindResponseData, is treated as a
                            // timeout and stops the loop.
                            if ((bindData != null) && bindData.getAllBindResponseData != null)
                            {
                                // Each reply is copied into BindListAllInfo records tagged with
                                // the panel address and the endpoint they came from. RemoveTargets
                                // and ClearTargets later build their cache keys and requests from
                                // these two fields.
                                var bindTargetList = new List<BindListAllInfo>();
                                foreach (var item in bindData.getAllBindResponseData.BindList)
                                {
                                    var bindTargets = new BindListAllInfo
                                    {
                                        KeyMacAddr = this.curControlDev.DeviceAddr,
                                        KeyEpoint = epoint,
                                        BindCluster = item.BindCluster,
                                        BindScenesId = item.BindScenesId,
                                        BindMacAddr = item.BindMacAddr,
                                        BindEpoint = item.BindEpoint,
                                        BindType = item.BindType,
                                    };
                                    bindTargetList.Add(bindTargets);
                                }
                                // The cache entry is keyed by the panel address followed by the
                                // endpoint number as text. For example, address A with endpoint 5
                                // gives A + "5". Reading the same endpoint again replaces its
                                // list.
                                this.curControlDev.bindTargetsFromMutilfunctionPanelList[this.curControlDev.DeviceAddr + this.curControlDev.DeviceEpoint.ToString()] = bindTargetList;
                                // Counts only successful reads. After a stop, the counter
                                // therefore points at the endpoint that failed, which is where the
                                // resumed read starts.
                                this.oldReadEpoint++;
                            }
                            else
                            {
                                // Marks the read as resumable, shows what is cached so far, hides
                                // the loading indicator and shows a timeout tip, then leaves the
                                // loop.
                                if (this.oldReadEpoint < 0x003e)
                                {
                                    this.IsAgain = true;
                                }
                                Application.RunOnMainThread(() =>
                                {
                                    this.RefreshBindListUI();
                                    this.midVerticalScrolViewLayout.EndHeaderRefreshing();
                                    CommonPage.Loading.Hide();
                                    new Tip
                                    {
                                        MaxWidth = 150,
                                        Text = Language.StringByID(StringId.GwResponseOvertime) + "(5007_1)",
                                        Direction = AMPopTipDirection.Top,
                                        CloseTime = 1
                                    }.Show(CommonPage.Instance);
                                });
                                // After the break the code below still runs, so the category lists
                                // and the list UI are refreshed a second time.
                                break;
                            }
                        }
                        // Once the counter reaches the end of the range, the resume state is reset
                        // and the next read starts over with a cleared cache. For example, a full
                        // run from 0x0002 in which every reply is present leaves the counter at
                        // 0x003e.
                        if (this.oldReadEpoint >= 0x003d)
                        {
                            this.IsAgain = false;
                            this.oldReadEpoint = 0x0002;
                        }

                        // Runs GetMatchBindList for all seven categories. Each pass overwrites
                        // curBindTypeList, and RefreshBindListUI then rebuilds that list for
                        // curBindType.
                        for (int readTypeIndex = 0; readTypeIndex < 0x07; readTypeIndex++)
                        {
                            this.curBindTypeList = MutilfunctionPanelMethod.GetMatchBindList(this.curControlDev, readTypeIndex);
                        }
                        Application.RunOnMainThread(() =>
                        {
                            this.RefreshBindListUI();
                            this.midVerticalScrolViewLayout.EndHeaderRefreshing();
                            CommonPage.Loading.Hide();
                        });
                    }
                    else
                    {
                        // The cache already holds data, so it is only redrawn, without a gateway
                        // read.
                        Application.RunOnMainThread(() =>
                        {
                            this.RefreshBindListUI();
                            CommonPage.Loading.Hide();
                        });
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions are caught and kept only in a local variable. No UI callback runs
                    // on this path.
                    var tmpString = exception.Message;
                }
            });
        }

        private void SaveTarget()
        {
            this.RemoveFromParent();
        }

        //删除设备单个绑定
        private void RemoveTargets(BindListAllInfo bindDevice)
        {
            // Builds one removal request for the key endpoint that owns the binding. A record
            // BindType of 0 or 1 means a device target, and 2 means a scene target.
            var devTarget = new DelDeviceBindData();
            devTarget.DeviceAddr = bindDevice.KeyMacAddr;
            devTarget.Epoint = bindDevice.KeyEpoint;
            // Device targets are removed with request BindType 0 on the recorded cluster. In
            // category 3 a dimmable light gets a second entry on cluster 0x0006, and in category 5
            // a second entry on cluster 0x0202 is added, so both clusters are unbound in one
            // request.
            if (bindDevice.BindType == 0x00 || bindDevice.BindType == 0x01)
            {
                var target1 = new RemoveBindListObj();
                target1.BindCluster = bindDevice.BindCluster;
                target1.BindType = 0x00;
                target1.BindMacAddr = bindDevice.BindMacAddr;
                target1.BindEpoint = bindDevice.BindEpoint;
                devTarget.RemoveBindList.Add(target1);
                switch (curBindType)
                {
                    case 0x03:
                        {
                            var device = LocalDevice.Current.GetDevice(bindDevice.BindMacAddr, bindDevice.BindEpoint);
                            if ((device != null) && (device.Type == DeviceType.DimmableLight))
                            {
                                var target2 = new RemoveBindListObj();
                                target2.BindCluster = 0x0006;
                                target2.BindType = 0x0;
                                target2.BindMacAddr = bindDevice.BindMacAddr;
                                target2.BindEpoint = bindDevice.BindEpoint;
                                devTarget.RemoveBindList.Add(target2);
                            }
                        }
                        break;
                    case 0x05:
                        {
                            var target3 = new RemoveBindListObj();
                            target3.BindCluster = 0x0202;
                            target3.BindType = 0x0;
                            target3.BindMacAddr = bindDevice.BindMacAddr;
                            target3.BindEpoint = bindDevice.BindEpoint;
                            devTarget.RemoveBindList.Add(target3);
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (bindDevice.BindType == 0x02)
            {
                // Scene targets are removed by scene id with request BindType 0x01, without a MAC
                // address or endpoint.
                var target4 = new RemoveBindListObj();
                target4.BindCluster = bindDevice.BindCluster;
                target4.BindType = 0x01;
                target4.BindScenesId = bindDevice.BindScenesId;
                devTarget.RemoveBindList.Add(target4);
            }
            // The request runs on a background task. The loading indicator is started on the main
            // thread, and the finally block queues its hiding whatever the outcome.
            Task.Run(() =>
            {
                try
                {
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Start("");
                    });
                    DelDeviceBindResponseAllData getResponseData = new DelDeviceBindResponseAllData();
                    getResponseData = RenvetoDeviceBindLogic.Current.DelDeviceBindAsync(devTarget);
                    // Two reply shapes are handled. A single removeBindResultResponseData succeeds
                    // when Result is 0. A delDeviceBindResponseData carries one result per entry,
                    // and 0 and 1 both count as success there.
                    if (getResponseData != null)
                    {
                        if (getResponseData.removeBindResultResponseData != null)
                        {
                            if (getResponseData.removeBindResultResponseData.Result == 0x00)
                            {
                                // On success the whole cache entry for that endpoint is dropped,
                                // not just this one target. The refreshed list shows none of that
                                // endpoint's targets until the next read.
                                if (this.curControlDev.bindTargetsFromMutilfunctionPanelList.ContainsKey(bindDevice.KeyMacAddr + bindDevice.KeyEpoint))
                                {
                                    this.curControlDev.bindTargetsFromMutilfunctionPanelList.Remove(bindDevice.KeyMacAddr + bindDevice.KeyEpoint);
                                }

                                Application.RunOnMainThread(() =>
                                {
                                    RefreshBindListUI();
                                    CommonPage.Loading.Hide();
                                });
                            }
                            else
                            {
                                Application.RunOnMainThread(() =>
                                {
                                    new Tip
                                    {
                                        MaxWidth = 150,
                                        Text = Language.StringByID(StringId.BindFailed),
                                        Direction = AMPopTipDirection.Top,
                                        CloseTime = 1,
                                    }.Show(CommonPage.Instance);
                                    CommonPage.Loading.Hide();
                                });
                            }
                        }
                        else if (getResponseData.delDeviceBindResponseData != null)
                        {
                            // Entries are checked in order. The first failed entry shows the
                            // delete-failed tip and returns, while each successful entry triggers
                            // its own redraw.
                            foreach (var item in getResponseData.delDeviceBindResponseData.RemoveBindList)
                            {
                                if (item.Result == 0x00 || item.Result == 0x01)
                                {
                                    if (this.curControlDev.bindTargetsFromMutilfunctionPanelList.ContainsKey(bindDevice.KeyMacAddr + bindDevice.KeyEpoint))
                                    {
                                        this.curControlDev.bindTargetsFromMutilfunctionPanelList.Remove(bindDevice.KeyMacAddr + bindDevice.KeyEpoint);
                                    }

                                    Application.RunOnMainThread(() =>
                                    {
                                        RefreshBindListUI();
                                        CommonPage.Loading.Hide();
                                    });
                                }
                                else
                                {
                                    Application.RunOnMainThread(() =>
                                    {
                                        new Tip
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(StringId.uDeviceDeleteFail) + "(5003_8)",
                                            Direction = AMPopTipDirection.Top,
                                            CloseTime = 2,
                                        }.Show(CommonPage.Instance);
                                        CommonPage.Loading.Hide();
                                    });
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // A reply without either body shows a timeout tip with code 5003_9. A
                            // null reply, below, uses code 5003 instead.
                            Application.RunOnMainThread(() =>
                            {
                                new Tip
                                {
                                    MaxWidth = 150,
                                    Text = Language.StringByID(StringId.GwResponseOvertime) + "(5003_9)",
                                    Direction = AMPopTipDirection.Top,
                                    CloseTime = 2
                                }.Show(CommonPage.Instance);
                                CommonPage.Loading.Hide();
                            });
                        }
                    }
                    else
                    {
                        Application.RunOnMainThread(() =>
                        {
                            new Tip
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(StringId.GwResponseOvertime) + "(5003)",
                                Direction = AMPopTipDirection.Top,
                                CloseTime = 2
                            }.Show(CommonPage.Instance);
                            CommonPage.Loading.Hide();
                        });
                    }
                }
                catch
                {
                }
                finally
                {
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Hide();
                    });
                }
            });
        }

        //删除设备绑定目标关系
        private void ClearTargets(BindListAllInfo bindDevice)
        {
            // Asks the gateway to clear bind info for the endpoint recorded in the row. It uses a
            // temporary Panel carrying KeyMacAddr, KeyEpoint and the current panel's gateway id.
            Task.Run(() =>
            {
                try
                {
                    Application.RunOnMainThread(() =>
                        {
                            CommonPage.Loading.Start("");
                        });

                    var getRemoveTarget = new Panel();
                    getRemoveTarget.DeviceAddr = bindDevice.KeyMacAddr;
                    getRemoveTarget.DeviceEpoint = bindDevice.KeyEpoint;
                    getRemoveTarget.CurrentGateWayId = this.curControlDev.CurrentGateWayId;
                    ClearBindInfoResponseAllData getResponseData = new ClearBindInfoResponseAllData();
                    getResponseData = RenvetoDeviceBindLogic.Current.ClearBindInfoAsync(getRemoveTarget);
                    if (getResponseData != null && getResponseData.clearBindInfoResponseData != null)
                    {
                        // Result 0 is success: the cache entry for that endpoint is removed and
                        // the list is redrawn from what remains. Any other result shows the
                        // remove-failed tip instead.
                        if (getResponseData.clearBindInfoResponseData.Result == 0x00)
                        {
                            if (this.curControlDev.bindTargetsFromMutilfunctionPanelList.ContainsKey(bindDevice.KeyMacAddr + bindDevice.KeyEpoint.ToString()))
                            {
                                this.curControlDev.bindTargetsFromMutilfunctionPanelList.Remove(bindDevice.KeyMacAddr + bindDevice.KeyEpoint.ToString());
                            }

                            Application.RunOnMainThread(() =>
                            {
                                RefreshBindListUI();
                                CommonPage.Loading.Hide();
                            });
                        }
                        else
                        {
                            Application.RunOnMainThread(() =>
                            {
                                new Tip
                                {
                                    MaxWidth = 150,
                                    Text = Language.StringByID(StringId.RemoveFailed),
                                    Direction = AMPopTipDirection.Left,
                                    CloseTime = 1,
                                }.Show(CommonPage.Instance);
                                CommonPage.Loading.Hide();
                            });
                        }
                    }
                    else
                    {
                        // A null reply or a missing body shows a timeout tip. Hiding the loading
                        // indicator is left to the finally block.
                        Application.RunOnMainThread(() =>
                        {
                            new Tip
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(StringId.GwResponseOvertime) + "(5006)",
                                Direction = AMPopTipDirection.Left,
                                CloseTime = 2
                            }.Show(CommonPage.Instance);
                        });
                    }
                }
                catch
                {
                }
                finally
                {
                    // Runs on every path, including exceptions swallowed by the empty catch, so
                    // the hiding of the indicator started above is queued in every case.
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Hide();
                    });
                }
            });
        }

        private List<string> GetTypeList()
        {
            // The order of this list defines curBindType. Index 0 is scene and 1 to 6 are the
            // device categories matched in BindTypeUI's click handler.
            var dataList = new List<string>();
            dataList.Add(Language.StringByID(StringId.scene));
            dataList.Add(Language.StringByID(StringId.uDeviceBelongId13));
            dataList.Add(Language.StringByID(StringId.uDeviceBelongId14));
            dataList.Add(Language.StringByID(StringId.uDeviceBelongId15));
            dataList.Add(Language.StringByID(StringId.uDeviceBelongId100));
            dataList.Add(Language.StringByID(StringId.uDeviceBelongId3600));
            dataList.Add(Language.StringByID(StringId.uDeviceBelongId2310));
            return dataList;
        }
    }
}
