/*
 * Shows the devices under the currently selected gateway, one expandable row per device MAC, with
 * a smart-sound row, a gateway row and a search box above the list. ShowForm builds the body
 * through InitMiddleFrame and subscribes to sensor and device-online pushes. InitMiddleFrame loads
 * devices on a worker thread, groups them by MAC into dicRowInfo through MargeAllDeviceByMac, and
 * then builds the rows on the main thread with AddDeviceMenuRow. Expanding a row adds per-endpoint
 * rows through ShowDetailList and AddDeviceDetailRow, and tapping one of those rows opens the
 * settings form that ShowDeviceFunctionSettionForm picks. dicRowInfo is the state that the search,
 * the online updates, the firmware badge and FormActionAgainEvent all share, and CloseFormBefore
 * removes the push handlers that ShowForm registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Shared.Common;
using Shared.Phone.MainPage;
using Shared.Phone.UserCenter.GatewayManage;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.Device
{
    /// <summary>
    /// Overrides GatewayOnlinePush, FormActionAgainEvent and CloseFormBefore from the base form,
    /// which are where gateway online changes, a return to this form, and form closing are handled.
    /// </summary>
    public class DeviceListMainForm : EditorCommonForm
    {
        /// <summary>
        /// One entry per device MAC in dicRowInfo. MacName and DeviveTypeName are the texts that
        /// the search matches. MenuRow and frameTable are set only once AddDeviceMenuRow has built
        /// the row, and dicDetailRow stays null until the row is first expanded.
        /// </summary>
        private class DeviceObjRowInfo
        {
            public string DeviceMac = string.Empty;
            public string MacName = string.Empty;
            public string DeviveTypeName = string.Empty;
            public DeviceObjectControl MenuRow = null;
            /// <summary>
            /// Holds MenuRow as its first child and any detail rows after it. ShowDetailList
            /// changes its Height to expand or collapse the group, and RefreshDeviceRow removes it
            /// to take the whole MAC group off the list.
            /// </summary>
            public FrameListControl frameTable = null;
            /// <summary>
            /// Keyed by GetDeviceMainKeys of each endpoint, so adding the same endpoint again
            /// overwrites its entry instead of duplicating it.
            /// </summary>
            public Dictionary<string, DeviceRoomControl> dicDetailRow = null;
        }
        /// <summary>
        /// Stores only the gateway id and looks the gateway up again on every refresh, so when the
        /// lookup returns null the row keeps what it last showed.
        /// </summary>
        private class MyGatewayControl : FrameRowControl
        {
            private NormalViewControl btnName;
            public string zbGatewayId = string.Empty;
            /// <summary>
            /// Starts as true, so RefreshOnlineStatu assigns a caption color only after it first
            /// finds the gateway offline, or when the state later flips back.
            /// </summary>
            public bool isOnline = true;

            public MyGatewayControl(ZbGateway i_zbGateway)
                : base(0)
            {
                UseClickStatu = false;
                // With no gateway the id stays empty, and InitControl falls back to the
                // virtual-gateway icon and caption whenever its lookup returns null.
                if (i_zbGateway != null)
                {
                    this.zbGatewayId = i_zbGateway.GwId;
                }

                this.BackgroundColor = UserCenterColor.Current.White;

                //全局的row间距
                this.Y = Application.GetRealHeight(174);

                // The smart-sound row above is also 173 high and starts at the top, so the Y of
                // 174 places this row one unit under it. InitSearchControl positions everything
                // below from this row's Bottom.
                this.Height = Application.GetRealHeight(173);
            }

            public void InitControl()
            {
                ZbGateway zbNetwork = RenvetoGatewayLogic.Current.GetLocalGateway(zbGatewayId);
                // When the gateway is found, the gateway logic chooses the icon. Otherwise a fixed
                // gateway image is used.
                IconViewControl iconControl = this.AddLeftIcon(81, null);
                if (zbNetwork != null)
                {
                    RenvetoGatewayLogic.Current.SetGatewayIcon(iconControl, zbNetwork);
                }
                else
                {
                    iconControl.UnSelectedImagePath = "Gateway/GatewayIcon1.png";
                }

                // The two captions are stacked: the name runs from Y 35 to 35+60=95, and the
                // smaller subtitle starts at 95 with height 49, ending at 144 inside the 173-high
                // row.
                this.btnName = this.AddLeftCaption(string.Empty, 700, true);
                btnName.Height = Application.GetRealHeight(60);
                btnName.TextSize = 15;
                btnName.Y = Application.GetRealHeight(35);
                if (zbNetwork != null)
                {
                    this.btnName.Text = RenvetoGatewayLogic.Current.GetGatewayName(zbNetwork);
                }
                else
                {
                    this.btnName.Text = Language.StringByID(R.MyInternationalizationString.uVirtualGateway);
                }
                var ctrl = AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uNowGateway), 700, true);
                ctrl.Height = Application.GetRealHeight(49);
                ctrl.TextSize = 12;
                ctrl.Y = Application.GetRealHeight(95);
                ctrl.TextColor = UserCenterColor.Current.TextGrayColor1;

                IconViewControl btnRight = this.AddRightArrow();
                // The names set on the arrow and the right-hand text are what the click handler
                // below checks. Only these two named views open the gateway list.
                btnRight.Name = "btnRight";
                this.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uGatewayManagement), 300,
                    true).Name = "btnMament";

                // In a virtual home no handler is attached, so the row shows the gateway but does
                // nothing when tapped.
                if (!Config.Instance.Home.IsVirtually)
                {
                    this.ButtonClickEvent += delegate (object sernder, MouseEventArgs e)
                    {
                        // Clicks reach this handler with the child view as sender. Any child whose
                        // Name is empty, such as the icon or captions left unnamed here, is
                        // ignored.
                        if (!string.IsNullOrEmpty(((View)sernder).Name))
                        {
                            GatewayListForm form = new GatewayListForm();
                            form.AddForm();
                        }
                    };
                }
            }

            /// <summary>
            /// Re-reads the name and then the online state. FormActionAgainEvent calls it so that
            /// renaming the gateway elsewhere shows up on return.
            /// </summary>
            public void RefreshControl()
            {
                ZbGateway zbNetwork = RenvetoGatewayLogic.Current.GetLocalGateway(this.zbGatewayId);
                if (zbNetwork == null)
                {
                    return;
                }

                this.btnName.Text = RenvetoGatewayLogic.Current.GetGatewayName(zbNetwork);
                this.RefreshOnlineStatu();
            }

            /// <summary>
            /// Reads only the online flag held in memory and sends no query.
            /// StartGatewayOnlieCheckThread refreshes that memory before calling this method.
            /// </summary>
            public void RefreshOnlineStatu()
            {
                ZbGateway zbNetwork = RenvetoGatewayLogic.Current.GetLocalGateway(this.zbGatewayId);
                if (zbNetwork == null)
                {
                    return;
                }

                bool isOnlineTemp = RenvetoGatewayLogic.Current.CheckGatewayOnlineByMemory(zbNetwork);
                // Colors change only on a transition. Repeated calls with the same state leave the
                // caption untouched.
                if (this.isOnline != isOnlineTemp)
                {
                    this.isOnline = isOnlineTemp;
                    if (!this.isOnline)
                    {
                        this.btnName.TextColor = UserCenterColor.Current.TextGrayColor1;
                    }
                    else
                    {
                        this.btnName.TextColor = UserCenterColor.Current.TextColor1;
                    }

                }
            }
        }

        /// <summary>
        /// Fixed row with a constant caption and icon and no gateway lookup. It has no Y of its
        /// own, so it sits at the top of the body.
        /// </summary>
        private class MySmartSoundControl : FrameRowControl
        {
            private NormalViewControl btnName;
            public MySmartSoundControl()
                : base(0)
            {
                UseClickStatu = false;
                this.BackgroundColor = UserCenterColor.Current.White;
                this.Height = Application.GetRealHeight(173);
            }

            public void InitControl()
            {
                IconViewControl iconControl = this.AddLeftIcon(81, null);
                iconControl.UnSelectedImagePath = "SmartSound/SoundIcon.png";

                this.btnName = this.AddLeftCaption(string.Empty, 700, true);
                btnName.Height = Application.GetRealHeight(60);
                btnName.TextSize = 15;
                // Y 57 with height 60 roughly centers the single caption in the 173-high row: (173
                // − 60) / 2 ≈ 56.5.
                btnName.Y = Application.GetRealHeight(57);
                this.btnName.Text = "智能音箱";
                IconViewControl btnRight = this.AddRightArrow();
                // The empty right-hand view only carries a Name. The click handler bound in
                // InitMiddleFrame does not filter by Name, so the whole row is tappable.
                NormalViewControl mostRight = this.AddMostRightView("", 300, false);
                mostRight.Name = "smartSoundLayout";

                this.AddBottomLine();
            }
        }

        /// <summary>
        /// Replaced each time InitMiddleFrame rebuilds the body.
        /// </summary>
        private MySmartSoundControl smmartSoundView = null;
        /// <summary>
        /// Its zbGatewayId is the gateway the list currently shows. FormActionAgainEvent,
        /// StartGatewayOnlieCheckThread and GatewayOnlinePush compare against it to detect a switch
        /// or to match a push.
        /// </summary>
        private MyGatewayControl gatewayViewRow = null;
        private VerticalListRefreshControl listView = null;
        /// <summary>
        /// Shared row state keyed by MAC. It is cleared in InitDeviceListControl, filled by
        /// MargeAllDeviceByMac and AddDeviceToFormTable, and pruned by RefreshDeviceRow. Online,
        /// sensor and firmware updates for a MAC without an entry are dropped.
        /// </summary>
        private Dictionary<string, DeviceObjRowInfo> dicRowInfo = new Dictionary<string, DeviceObjRowInfo>();
        /// <summary>
        /// The row whose swipe menu was opened last, kept so that opening another row's menu closes
        /// this one. It is reset when the gateway changes because the rows are rebuilt.
        /// </summary>
        private RowLayoutControl oldShowRightMuneRow = null;

        /// <summary>
        /// MAC of the row the user last opened a form from. FormActionAgainEvent refreshes only
        /// that row on return and then clears it.
        /// </summary>
        private string nowActionDeviceMac = null;

        /// <summary>
        /// Call order matters: the body is built first, then the sensor and online push handlers
        /// are registered under fixed names that CloseFormBefore removes, and last the gateway
        /// online check starts.
        /// </summary>
        public void ShowForm()
        {
            ScrollEnabled = false;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.DeviceManagement));
            var btnMost = new MostRightIconControl(69, 69);
            btnMost.UnSelectedImagePath = "Item/Add.png";
            this.topFrameLayout.AddChidren(btnMost);
            btnMost.InitControl();
            // The add button in the title bar opens the device-type list for adding a new device.
            btnMost.ButtonClickEvent += (sender, e) =>
            {
                Shared.Phone.UserCenter.DeviceDirection.AddDeviceTypeListForm devForm = new DeviceDirection.AddDeviceTypeListForm();
                devForm.AddForm();
            };

            this.InitMiddleFrame();
            this.StartCheckDeviceAlarm();

            // The push handler is queued onto the main thread because ReceiveDeviceStatu changes
            // row controls. ShowErrorMode.NO is passed with it.
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("DeviceListFormReceivePushOnline", ReceiveComandDiv.A设备在线上报,
            (report) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    this.ReceiveDeviceStatu(report);
                }, ShowErrorMode.NO);
            });
            //获取最新的状态
            RenvetoGatewayLogic.Current.StartCheckGatewayOnlineThread(this);
        }

        /// <summary>
        /// Rebuilds the whole body from scratch. It is called from ShowForm, after a successful
        /// pull-down refresh, and when FormActionAgainEvent sees that the selected gateway changed.
        /// Device rows appear later, because they are loaded on a worker thread.
        /// </summary>
        public void InitMiddleFrame()
        {
            // Removes the previous rows, so the fields assigned below always point at the newly
            // built controls.
            ClearBodyFrame();

            smmartSoundView = new MySmartSoundControl();
            this.bodyFrameLayout.AddChidren(smmartSoundView);
            smmartSoundView.InitControl();
            if (!Config.Instance.Home.IsVirtually)
            {
                smmartSoundView.ButtonClickEvent += (sernder, e) =>
                    {
                        Shared.Phone.UserCenter.SmartSound.SmartSoundListForm smartSoudLogin = new SmartSound.SmartSoundListForm();
                        smartSoudLogin.AddForm();
                    };
            }


            // The gateway chosen elsewhere in the app becomes the one this form lists. Later
            // loads, refreshes and online checks read NowSelectGatewayId.
            GatewayResourse.NowSelectGatewayId = GatewayResourse.AppOldSelectGatewayId;
            ZbGateway zbNetwork = RenvetoGatewayLogic.Current.GetLocalGateway(GatewayResourse.AppOldSelectGatewayId);
            this.gatewayViewRow = new MyGatewayControl(zbNetwork);
            this.bodyFrameLayout.AddChidren(this.gatewayViewRow);
            gatewayViewRow.InitControl();
            // Has to run after gatewayViewRow is added, because the search frame is positioned
            // from that row's Bottom.
            this.InitSearchControl();


            RenvetoThreadLogic.Current.RunThread(() =>
            {
                InitDeviceListControl();
            });

        }
        /// <summary>
        /// Lays out the area below the gateway row. Example: if the gateway row ends at B, the
        /// frame starts at B+23 and takes the rest of the body height. The list then starts 29
        /// below the search box and fills the frame to its bottom.
        /// </summary>
        private void InitSearchControl()
        {
            FrameLayout searchFrame = new FrameLayout();
            searchFrame.BackgroundColor = UserCenterColor.Current.White;
            searchFrame.Y = this.gatewayViewRow.Bottom + Application.GetRealHeight(23);
            searchFrame.Height = this.bodyFrameLayout.Height - this.gatewayViewRow.Bottom - Application.GetRealHeight(23);

            this.bodyFrameLayout.AddChidren(searchFrame);

            string tipMsg = Language.StringByID(R.MyInternationalizationString.uSearchDeviceKeyWorld);
            //搜索控件
            SearchTextControl searcTextControl = new SearchTextControl(tipMsg, 965, 104);
            searchFrame.AddChidren(searcTextControl);
            searcTextControl.Y = Application.GetRealHeight(46);

            // Each search key goes to SetRowDataBySearchKeys, which rebuilds the list from
            // dicRowInfo.
            searcTextControl.BindEvent(this.SetRowDataBySearchKeys);
            //列表
            listView = new VerticalListRefreshControl(29);
            listView.Y = searcTextControl.Bottom + +Application.GetRealHeight(29);
            listView.Height = searchFrame.Height - searcTextControl.Bottom - Application.GetRealHeight(29);

            searchFrame.AddChidren(listView);
            // Pull-down refresh. RefreshAllForm is set on the user page, and the reload runs on a
            // worker thread because ListViewBeginHeaderRefreshing blocks on sleeps and gateway
            // calls.
            listView.BeginHeaderRefreshingAction += delegate
            {

                UserView.UserPage.Instance.RefreshAllForm = true;
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    ListViewBeginHeaderRefreshing();
                });
            };
        }

        /// <summary>
        /// Runs on a worker thread. It merges the gateway's regular devices with its special OTA
        /// devices, groups them by MAC, and only then switches to the main thread to build rows.
        /// </summary>
        private void InitDeviceListControl()
        {
            List<CommonDevice> listDevice = LocalDevice.Current.GetDeviceByGatewayID(GatewayResourse.NowSelectGatewayId);
            List<OTADevice> otaDevice = LocalDevice.Current.GetSpecialOtaDevice(GatewayResourse.NowSelectGatewayId);
            listDevice.AddRange(otaDevice);
            this.dicRowInfo.Clear();

            // With no devices the table stays empty, and neither the online check nor the firmware
            // check is started.
            if (listDevice.Count == 0)
            {
                return;
            }
            this.MargeAllDeviceByMac(listDevice);

            // A null Parent means the form was closed while the devices loaded, so no controls are
            // built.
            if (this.Parent == null)
            {
                return;
            }
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                List<OTADevice> ota = new List<OTADevice>();
                foreach (string deviceMac in dicRowInfo.Keys)
                {
                    // While the rows are built, the OTA device for each MAC is collected for the
                    // firmware check. A MAC without one adds nothing to that list but still gets a
                    // row.
                    OTADevice temp = LocalDevice.Current.GetOTADevice(deviceMac, 200);
                    if (temp != null)
                    {
                        ota.Add(temp);
                    }
                    this.AddDeviceMenuRow(deviceMac);
                }
                // A virtual home has no real gateway, so it skips both the gateway online refresh
                // and the firmware version check.
                if (!Config.Instance.Home.IsVirtually)
                {
                    this.StartGatewayOnlieCheckThread();
                    this.CheckDeviceNewVersion(ota);
                }

            });
        }
        /// <summary>
        /// Expects dicRowInfo to already hold deviceMac, otherwise the indexer throws. It builds a
        /// collapsed group: a frame one row high holding the menu row, plus the expand arrow, the
        /// new-firmware badge and optional swipe-menu actions.
        /// </summary>
        private void AddDeviceMenuRow(string deviceMac)
        {
            DeviceObjRowInfo mainRowInfo = this.dicRowInfo[deviceMac];
            FrameListControl frame = new FrameListControl(29);
            // Collapsed height is one row plus spacing. ShowDetailList multiplies the same unit by
            // the number of rows when expanding.
            frame.Height = ControlCommonResourse.ListViewRowHeight + frame.rowSpace;
            listView.AddChidren(frame);

            mainRowInfo.frameTable = frame;
            DeviceObjectControl rowMenu = new DeviceObjectControl(deviceMac, this.listView.rowSpace / 2);
            rowMenu.MainKeys = deviceMac;
            frame.AddChidren(rowMenu);
            rowMenu.InitControl();
            mainRowInfo.MenuRow = rowMenu;

            MostRightIconControl btnRight = rowMenu.frameTable.AddMostRightEmptyIcon(58, 58);
            btnRight.UnSelectedImagePath = "Item/RightNext.png";
            btnRight.SelectedImagePath = "Item/Down.png";
            // NotBind keeps the arrow's clicks separate from the row's own click handler, so
            // tapping the arrow expands the row instead of opening a form.
            rowMenu.frameTable.ChangedChidrenBindMode(btnRight, ChidrenBindMode.NotBind);

            // The badge starts hidden and is stored under the tag "btnNew". CheckDeviceNewVersion
            // looks it up by that tag to show it, and opening the device's form hides it again.
            var btnNew = new InformationTipView(rowMenu.btnIcon, 30);

            btnNew.Visible = false;
            rowMenu.frameTable.AddChidren(btnNew, ChidrenBindMode.BindEvent);
            rowMenu.AddTag("btnNew", btnNew);

            // The fixed-position action is offered only when the first endpoint of the MAC
            // supports it, and the command is sent for that endpoint with true.
            List<CommonDevice> listdevice = LocalDevice.Current.GetDevicesByMac(deviceMac, true);
            if (listdevice.Count > 0)
            {
                if (LocalDevice.Current.DeviceIsCanFixedPosition(listdevice[0]))
                {

                    NormalViewControl btnFixPosi = rowMenu.AddEditorControl();
                    btnFixPosi.TextID = R.MyInternationalizationString.uFixedPosition;
                    btnFixPosi.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
                    {
                        LocalDevice.Current.SetFixedPositionCommand(listdevice[0], true);
                    };
                }
            }

            // A MAC with more than one endpoint toggles the expanded list and returns early,
            // leaving the badge and nowActionDeviceMac unchanged. A single mini light opens its
            // detail form with its room. Anything else opens the MAC editor.
            btnRight.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                List<CommonDevice> deviceList = LocalDevice.Current.GetDevicesByMac(deviceMac, false);
                if (deviceList.Count > 1)
                {
                    btnRight.IsSelected = !btnRight.IsSelected;
                    this.ShowDetailList(deviceMac, btnRight.IsSelected);
                    return;
                }
                else if (deviceList.Count > 0 && LocalDevice.Current.IsMiniLight(deviceList[0]))
                {
                    Room room = RenvetoRoomLogic.Current.GetRoomByDevice(deviceList[0]);
                    DeviceDetailInfoForm form = new DeviceDetailInfoForm();
                    form.AddForm(deviceList[0], room);
                }
                else
                {
                    DeviceMacInfoEditorForm form = new DeviceMacInfoEditorForm();
                    form.AddForm(deviceMac);
                }
                btnNew.Visible = false;
                nowActionDeviceMac = deviceMac;
            };

            // Tapping the row itself never expands it. With GotoRealDeviceForm set to 1 it opens
            // DeviceAddSuccessForm for the MAC. Otherwise it opens the same forms as the arrow's
            // single-endpoint case.
            rowMenu.frameTable.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                rowMenu.HideMenu();
                if (UserCenterResourse.HideOption.GotoRealDeviceForm == 1)
                {
                    DeviceAddSuccessForm form = new DeviceAddSuccessForm();
                    form.AddForm(deviceMac);
                    return;
                }
                else
                {
                    List<CommonDevice> deviceList = LocalDevice.Current.GetDevicesByMac(deviceMac, false);
                    if (deviceList.Count > 0 && LocalDevice.Current.IsMiniLight(deviceList[0]))
                    {
                        Room room = RenvetoRoomLogic.Current.GetRoomByDevice(deviceList[0]);
                        DeviceDetailInfoForm form = new DeviceDetailInfoForm();
                        form.AddForm(deviceList[0], room);
                    }
                    else
                    {
                        DeviceMacInfoEditorForm form = new DeviceMacInfoEditorForm();
                        form.AddForm(deviceMac);
                    }
                }
                btnNew.Visible = false;
                nowActionDeviceMac = deviceMac;
            };
            // Only one swipe menu stays open at a time. Rows are compared by MainKeys, so
            // reopening the same row does not close its own menu.
            rowMenu.OpenMenuAction += delegate ()
            {
                if (oldShowRightMuneRow != null && oldShowRightMuneRow.MainKeys != rowMenu.MainKeys)
                {
                    oldShowRightMuneRow.HideMenu();
                }
                this.oldShowRightMuneRow = rowMenu;
            };
        }
        /// <summary>
        /// Sets the group frame's height. Collapsing keeps the one-row height computed first.
        /// Expanding sizes the frame for the endpoint rows plus the menu row. For example, 3
        /// endpoints with row height H and spacing s give 4 × (H + s).
        /// </summary>
        private void ShowDetailList(string deviceMac, bool isShow)
        {
            DeviceObjRowInfo mainRowInfo = this.dicRowInfo[deviceMac];
            int realRowHeight = mainRowInfo.frameTable.Height;
            int rightHeight = ControlCommonResourse.ListViewRowHeight + mainRowInfo.frameTable.rowSpace;
            List<CommonDevice> listDevice = LocalDevice.Current.GetDevicesByMac(deviceMac, true);
            if (isShow == true)
            {
                DeviceEnumInfo mainType = LocalDevice.Current.GetMyDeviceEnumInfo(listDevice);
                // Simple multifunction panels show only the endpoints that
                // GetMutilfunctionPanelByMac returns, not every endpoint of the MAC.
                if (mainType.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleMultifunction)
                {
                    List<CommonDevice> panelLisst = LocalDevice.Current.GetMutilfunctionPanelByMac(listDevice, true);
                    rightHeight = (panelLisst.Count + 1) * (ControlCommonResourse.ListViewRowHeight + mainRowInfo.frameTable.rowSpace);
                    // Detail rows are created only while the frame holds just the menu row.
                    // Expanding again reuses the rows built the first time.
                    if (mainRowInfo.frameTable.ChildrenCount == 1)
                    {
                        foreach (CommonDevice panel in panelLisst)
                        {
                            this.AddDeviceDetailRow(mainRowInfo.frameTable, panel, mainType);
                        }
                    }
                }
                else if (mainType.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir
                    || mainType.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleEnvironment
                    || mainType.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEnvironment)
                {
                    List<CommonDevice> panelLisst = LocalDevice.Current.GetPanelMatchEpointByMac(listDevice, true);
                    rightHeight = (panelLisst.Count + 1) * (ControlCommonResourse.ListViewRowHeight + mainRowInfo.frameTable.rowSpace);
                    if (mainRowInfo.frameTable.ChildrenCount == 1)
                    {
                        foreach (CommonDevice panel in panelLisst)
                        {
                            this.AddDeviceDetailRow(mainRowInfo.frameTable, panel, mainType);
                        }
                    }
                }
                else
                {
                    rightHeight = (listDevice.Count + 1) * (ControlCommonResourse.ListViewRowHeight + mainRowInfo.frameTable.rowSpace);
                    if (mainRowInfo.frameTable.ChildrenCount == 1)
                    {
                        foreach (CommonDevice panel in listDevice)
                        {
                            this.AddDeviceDetailRow(mainRowInfo.frameTable, panel, mainType);
                        }
                    }
                }
            }
            // Collapsing only shrinks the frame. The detail rows stay as children and in
            // dicDetailRow, so online updates still reach them while they are hidden.
            mainRowInfo.frameTable.Height = rightHeight;
        }

        /// <summary>
        /// Finds the group through the endpoint's DeviceAddr, which is the MAC the group was built
        /// for. It then adds an indented endpoint row that starts with the menu row's online state.
        /// </summary>
        private void AddDeviceDetailRow(FrameListControl frame, CommonDevice device, DeviceEnumInfo deviceEnumInfo)
        {
            DeviceObjRowInfo mainRowInfo = this.dicRowInfo[device.DeviceAddr];
            if (mainRowInfo.dicDetailRow == null)
            {
                mainRowInfo.dicDetailRow = new Dictionary<string, DeviceRoomControl>();
            }

            DeviceRoomControl rowDevice = new DeviceRoomControl(device, frame.rowSpace / 2);
            rowDevice.MainKeys = LocalDevice.Current.GetDeviceMainKeys(device);
            frame.AddChidren(rowDevice);
            rowDevice.frameTable.LeftOffset = Application.GetRealWidth(173) - ControlCommonResourse.XXLeft;
            rowDevice.InitControl();
            rowDevice.frameTable.AddBottomLine();
            rowDevice.frameTable.AddRightArrow();
            rowDevice.IsOnline = mainRowInfo.MenuRow.IsOnline;
            string tempKeys = LocalDevice.Current.GetDeviceMainKeys(device);
            mainRowInfo.dicDetailRow[tempKeys] = rowDevice;

            // Same fixed-position action as on the menu row, but sent for this endpoint with false
            // instead of true.
            if (LocalDevice.Current.DeviceIsCanFixedPosition(device))
            {
                NormalViewControl btnFixPosi = rowDevice.AddEditorControl();
                btnFixPosi.TextID = R.MyInternationalizationString.uFixedPosition;
                btnFixPosi.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
                {
                    LocalDevice.Current.SetFixedPositionCommand(device, false);
                };
            }

            // The MAC is recorded before the form opens, so the return to this form refreshes the
            // whole group. A virtual home records it but opens no form.
            rowDevice.frameTable.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                rowDevice.HideMenu();
                nowActionDeviceMac = device.DeviceAddr;
                if (!Config.Instance.Home.IsVirtually)
                {
                    ShowDeviceFunctionSettionForm(device, deviceEnumInfo);
                }
            };
            rowDevice.OpenMenuAction += delegate ()
            {
                if (oldShowRightMuneRow != null && oldShowRightMuneRow.MainKeys != rowDevice.MainKeys)
                {
                    oldShowRightMuneRow.HideMenu();
                }
                this.oldShowRightMuneRow = rowDevice;
            };
        }
        /// <summary>
        /// Chooses a settings form by checking in order: four BeloneType cases that all open the
        /// MAC editor, then specific ConcreteType cases, then the general button-panel BeloneType,
        /// and finally a fallback. The three Fangyue button-panel types are checked before the
        /// general button-panel case, so they never reach it.
        /// </summary>
        private void ShowDeviceFunctionSettionForm(CommonDevice device, DeviceEnumInfo deviceEnumInfo)
        {

            if (deviceEnumInfo.BeloneType == DeviceBeloneType.A智能门锁)// 智能门锁
            {
                DeviceMacInfoEditorForm form = new DeviceMacInfoEditorForm();
                form.AddForm(device.DeviceAddr);
            }
            else if (deviceEnumInfo.BeloneType == DeviceBeloneType.A晾衣架)//晾衣机
            {
                DeviceMacInfoEditorForm form = new DeviceMacInfoEditorForm();
                form.AddForm(device.DeviceAddr);
            }
            else if (deviceEnumInfo.BeloneType == DeviceBeloneType.A空气质量)//空气质量
            {
                DeviceMacInfoEditorForm topicForm = new DeviceMacInfoEditorForm();
                topicForm.AddForm(device.DeviceAddr);
            }
            else if (deviceEnumInfo.BeloneType == DeviceBeloneType.A窗帘)//窗帘
            {
                DeviceMacInfoEditorForm form = new DeviceMacInfoEditorForm();
                form.AddForm(device.DeviceAddr);
            }
            else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.Sensor_Pir)//热释电传感器
            {
                // Only a PIR endpoint that is an IASZone gets the bind-target form. Any other
                // endpoint of that sensor gets the generic function form.
                if (device is ZigBee.Device.IASZone)
                {
                    UserCenter.DevicePirSensor.PirSensorBindTargetSettionForm sensorForm = new DevicePirSensor.PirSensorBindTargetSettionForm();
                    sensorForm.AddForm((ZigBee.Device.IASZone)device);
                }
                else
                {
                    DeviceFunctionSettionForm form = new UserCenter.Device.DeviceFunctionSettionForm();
                    form.AddForm(device, true);
                }
            }
            else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.AirConditioner_ZbGateway)// 空调网关空调设备
            {
                DeviceAirConditioner.IndoorUnitSettionForm indoorUnit = new DeviceAirConditioner.IndoorUnitSettionForm();
                // The concrete type is taken as proof that the endpoint is an AC, so the cast is
                // not checked.
                indoorUnit.AddForm((ZigBee.Device.AC)device);
            }
            else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir)// 方悦新风面板
            {
                // On the Fangyue fresh-air panel only the FreshAir endpoint gets the source-panel
                // form. The simple environment panel below also sends Thermostat endpoints there.
                if (device.Type == DeviceType.FreshAir)
                {
                    DevicePanel.PanelSettionWithSourceForm panel = new DevicePanel.PanelSettionWithSourceForm();
                    panel.AddForm(device);
                }
                else
                {
                    DeviceFunctionSettionForm form = new UserCenter.Device.DeviceFunctionSettionForm();
                    form.AddForm(device, true);
                }
            }
            else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleEnvironment)// 简易环控面板
            {
                if (device.Type == DeviceType.FreshAir || device.Type == DeviceType.Thermostat)
                {
                    DevicePanel.PanelSettionWithSourceForm panel = new DevicePanel.PanelSettionWithSourceForm();
                    panel.AddForm(device);
                }
                else
                {
                    DeviceFunctionSettionForm form = new UserCenter.Device.DeviceFunctionSettionForm();
                    form.AddForm(device, true);
                }
            }
            else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleMultifunction)//简易多功能面板
            {
                DeviceFunctionSettionForm form = new UserCenter.Device.DeviceFunctionSettionForm();
                form.AddForm(device, true);
            }
            else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueTwo ||
                deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFour ||
                deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEight)
            {

                // Fangyue two-, four- and eight-key panels route button endpoints and output
                // endpoints to their own Fangyue forms. Their other endpoints get the generic
                // form.
                if (device.Type == DeviceType.OnOffSwitch)// 开关按键
                {
                    DevicePanel.PanelFangyueButtonSettionForm form = new DevicePanel.PanelFangyueButtonSettionForm();
                    form.AddForm(device);
                }
                else if (device.Type == DeviceType.OnOffOutput)// 开关输出
                {
                    DevicePanel.PanelFangyueFunctionSettionForm panel = new DevicePanel.PanelFangyueFunctionSettionForm();
                    panel.AddForm(device, deviceEnumInfo);
                }
                else//其他设备
                {
                    DeviceFunctionSettionForm form = new UserCenter.Device.DeviceFunctionSettionForm();
                    form.AddForm(device, true);
                }

            }
            else if (deviceEnumInfo.BeloneType == DeviceBeloneType.A按键面板)//按键面板，含方悦按键面板
            {
                // Only button panels reach this branch. Button and output endpoints open different
                // forms depending on IsRenvetoDevice.
                if (device.Type == DeviceType.OnOffSwitch)// 开关按键
                {
                    if (deviceEnumInfo.IsRenvetoDevice)//方悦
                    {
                        DevicePanel.PanelButtonSettionForm form = new DevicePanel.PanelButtonSettionForm();
                        form.AddForm(device);
                    }
                    else
                    {
                        DeviceDryContactSettionForm form = new DeviceDryContactSettionForm();
                        form.AddForm(device);
                    }
                }
                else if (device.Type == DeviceType.OnOffOutput)// 开关输出
                {
                    if (deviceEnumInfo.IsRenvetoDevice)//方悦
                    {
                        DevicePanel.PanelFunctionSettionForm panel = new DevicePanel.PanelFunctionSettionForm();
                        panel.AddForm(device);
                    }
                    else
                    {
                        DeviceFunctionSettionForm form = new UserCenter.Device.DeviceFunctionSettionForm();
                        form.AddForm(device, true);
                    }
                }
                else//其他设备
                {
                    DeviceFunctionSettionForm form = new UserCenter.Device.DeviceFunctionSettionForm();
                    form.AddForm(device, true);
                }

            }
            else
            {
                // Fallback for every other type: a switch endpoint is treated as a dry-contact
                // button, and everything else gets the generic function form.
                if (device.Type == DeviceType.OnOffSwitch)// 干接点按键
                {
                    DeviceDryContactSettionForm form = new DeviceDryContactSettionForm();
                    form.AddForm(device);
                }
                else// 其他设备
                {
                    DeviceFunctionSettionForm form = new UserCenter.Device.DeviceFunctionSettionForm();
                    form.AddForm(device, true);
                }
            }
        }
        /// <summary>
        /// Rebuilds the list from dicRowInfo on the main thread. An empty key shows every MAC.
        /// Otherwise a row is kept when MacName or DeviveTypeName contains the key as a
        /// case-sensitive substring, so with the key "Pan" a type text of "Panel" matches and
        /// "panel" does not.
        /// </summary>
        private void SetRowDataBySearchKeys(string searchKey)
        {
            lock (this.dicRowInfo)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    if (listView == null)
                    {
                        return;
                    }

                    // Every row is rebuilt, so expanded groups come back collapsed and MenuRow and
                    // frameTable point at the new controls.
                    listView.RemoveAll();
                    if (searchKey == string.Empty)
                    {

                        foreach (var obj in dicRowInfo.Keys)
                        {
                            this.AddDeviceMenuRow(obj);
                        }
                        // A blank 23-high frame after the last row leaves space below it.
                        var bottom = new FrameLayout();
                        bottom.Height = Application.GetRealHeight(23);
                        listView.AddChidren(bottom);
                        return;
                    }
                    foreach (var obj in dicRowInfo.Values)
                    {
                        if ((obj.MacName != null && obj.MacName.Contains(searchKey)) || obj.DeviveTypeName.Contains(searchKey))
                        {
                            this.AddDeviceMenuRow(obj.DeviceMac);
                        }
                    }

                    var bottomTemp = new FrameLayout();
                    bottomTemp.Height = Application.GetRealHeight(23);
                    listView.AddChidren(bottomTemp);
                });
            }
        }
        /// <summary>
        /// Runs on a worker thread. A virtual home only waits 2 seconds before ending the refresh
        /// animation. Otherwise, if the gateway is online in memory and reports an empty HomeId, it
        /// is first rebound under a progress bar, and a result of -1 ends the refresh without
        /// reloading.
        /// </summary>
        private void ListViewBeginHeaderRefreshing()
        {
            if (Config.Instance.Home.IsVirtually)
            {
                System.Threading.Thread.Sleep(2000);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    this.listView.EndHeaderRefreshing();
                });
                return;
            }
            ZbGateway zbNetwork = RenvetoGatewayLogic.Current.GetLocalGateway(GatewayResourse.NowSelectGatewayId);
            if (RenvetoGatewayLogic.Current.CheckGatewayOnlineByMemory(zbNetwork))
            {
                ZbGateway newZbGateway = null;
                if (RenvetoGatewayLogic.Current.GetRealGateway(ref newZbGateway, zbNetwork))
                {
                    if (RenvetoGatewayLogic.Current.HomeIdIsEmpty(newZbGateway.HomeId) == true)//服务器没有HomeID
                    {
                        Shared.Phone.UserCenter.ProgressBar.Show();
                        int result = RenvetoGatewayLogic.Current.ReBindNewGateway(newZbGateway);
                        Shared.Phone.UserCenter.ProgressBar.Close(false);
                        if (result == -1)
                        {
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                this.listView.EndHeaderRefreshing();
                            });
                            return;
                        }
                    }
                }
            }
            // The form can close during the blocking calls, so Parent is checked both before and
            // after the device reload.
            if (this.Parent == null)
            {
                return;
            }

            // Reloads the gateway's devices into memory. A flag of -1 ends the animation but keeps
            // the current list, and any other value rebuilds the body from the new data.
            int flag = LocalDevice.Current.SetDeviceToMemmoryByGateway(zbNetwork.GwId, false);

            if (this.Parent == null)
            {
                return;
            }
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                listView.EndHeaderRefreshing();

                if (flag != -1)
                {
                    this.InitMiddleFrame();
                }
            });
        }

        /// <summary>
        /// The gateway id is captured first, so a switch while this runs cannot apply one gateway's
        /// result to another's rows.
        /// </summary>
        private void StartGatewayOnlieCheckThread()
        {
            string selectGwId = GatewayResourse.NowSelectGatewayId;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                ZbGateway zbNetwork = RenvetoGatewayLogic.Current.GetLocalGateway(selectGwId);
                if (zbNetwork == null)
                {
                    return;
                }
                // Queries the gateway's real online state into memory. The row and the devices are
                // then updated on the main thread, and only if the row still shows the same
                // gateway.
                RenvetoGatewayLogic.Current.RefreshGatewayOnlineStatu(new List<ZbGateway>() { zbNetwork });

                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    if (this.gatewayViewRow != null && this.gatewayViewRow.zbGatewayId == selectGwId)
                    {
                        bool isOnline = RenvetoGatewayLogic.Current.CheckGatewayOnlineByMemory(zbNetwork);
                        this.gatewayViewRow?.RefreshOnlineStatu(); ;
                        this.RefreshDeviceOnlineStatuByGatewayOnline(isOnline);
                    }
                });
            });
        }

        /// <summary>
        /// The order inside matters. gatewayViewRow.isOnline still holds the old state when it is
        /// compared with the push, so devices are refreshed only on a real transition. Calling
        /// RefreshOnlineStatu first would update isOnline and the comparison would never detect a
        /// change.
        /// </summary>
        public override void GatewayOnlinePush(ZbGateway gateWay, bool online, bool hadGwOnline)
        {
            if (gatewayViewRow == null)
            {
                return;
            }
            if (gateWay.GwId == gatewayViewRow.zbGatewayId)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    if (gatewayViewRow.isOnline != online)
                    {
                        this.RefreshDeviceOnlineStatuByGatewayOnline(online);
                    }
                    // RefreshOnlineStatu re-reads the state from memory rather than using the
                    // pushed value.
                    gatewayViewRow?.RefreshOnlineStatu();
                });
            }
        }


        /// <summary>
        /// An offline gateway marks every row offline at once without querying. An online gateway
        /// triggers a per-device read, because devices can be offline behind an online gateway.
        /// </summary>
        private void RefreshDeviceOnlineStatuByGatewayOnline(bool gatewayOnline)
        {
            if (gatewayOnline == false)
            {//不在线时，设备都不在线
                this.SetAllDeviceOffLine();
            }
            else
            {//在线时，需要读取设备的在线参数
                this.RefreshDeviceOnlineStatu();
            }
        }
        /// <summary>
        /// Reads the online flag once per MAC: the first endpoint seen for an address is queried
        /// and later endpoints of that MAC are skipped. It pauses 50 ms between reads and stops as
        /// soon as the form closes.
        /// </summary>
        private void RefreshDeviceOnlineStatu()
        {
            string gwId = GatewayResourse.NowSelectGatewayId;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                if (this.Parent == null)
                {
                    return;
                }

                List<CommonDevice> listDevice = LocalDevice.Current.GetDeviceByGatewayID(gwId);
                List<string> devcieNumbers = new List<string>();
                foreach (CommonDevice device in listDevice)
                {
                    if (this.Parent == null)
                    {
                        return;
                    }
                    if (devcieNumbers.Contains(device.DeviceAddr) == false)
                    {
                        devcieNumbers.Add(device.DeviceAddr);
                        CommonDevice.DeviceInfoData deviceInfo = LocalDevice.Current.ReadDeviceEpointDeviceInfo(device);
                        if (deviceInfo != null)
                        {
                            // The result is written onto the endpoint first, and then applied to
                            // the rows on the main thread through the same path that device-online
                            // pushes use.
                            device.IsOnline = deviceInfo.IsOnline;
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                this.ReceiveDeviceStatu(device);
                            }, ShowErrorMode.NO);
                        }
                        System.Threading.Thread.Sleep(50);
                    }
                }
            });
        }
        /// <summary>
        /// Used for pushed reports and for polled results. Devices whose MAC has no built row are
        /// ignored. The stored copy of the endpoint takes the reported online flag, and every
        /// detail row of the MAC simply mirrors the menu row's state instead of being checked per
        /// endpoint.
        /// </summary>
        private void ReceiveDeviceStatu(CommonDevice device)
        {
            DeviceObjRowInfo deviceObjInfo = null;
            if (this.dicRowInfo.ContainsKey(device.DeviceAddr))
            {
                deviceObjInfo = this.dicRowInfo[device.DeviceAddr];
            }
            if (deviceObjInfo == null || deviceObjInfo.MenuRow == null)
            {
                return;
            }
            string deviceKyes = LocalDevice.Current.GetDeviceMainKeys(device);
            var LocalDeviceTemp = LocalDevice.Current.GetDevice(deviceKyes);
            if (LocalDeviceTemp != null)
            {
                LocalDeviceTemp.IsOnline = device.IsOnline;
            }
            deviceObjInfo.MenuRow.IsOnline = LocalDevice.Current.CheckDeviceIsOnline(device, true);
            if (deviceObjInfo.dicDetailRow != null)
            {
                foreach (DeviceRoomControl detailRow in deviceObjInfo.dicDetailRow.Values)
                {
                    detailRow.IsOnline = deviceObjInfo.MenuRow.IsOnline;
                }
            }
        }

        /// <summary>
        /// Marks every built row offline, both menu and detail rows. Entries whose rows are not
        /// built yet are skipped.
        /// </summary>
        private void SetAllDeviceOffLine()
        {
            foreach (DeviceObjRowInfo mainRow in dicRowInfo.Values)
            {
                if (mainRow.MenuRow != null)
                {
                    mainRow.MenuRow.IsOnline = false;
                }
                if (mainRow.dicDetailRow != null)
                {
                    foreach (DeviceRoomControl detailRow in mainRow.dicDetailRow.Values)
                    {
                        detailRow.IsOnline = false;
                    }
                }
            }
        }
        /// <summary>
        /// On a sensor report for a MAC in the table, the row runs its push alert on the main
        /// thread. The handler name is removed again in CloseFormBefore.
        /// </summary>
        private void StartCheckDeviceAlarm()
        {
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("DeviceListFormSensor", ReceiveComandDiv.A传感器上报,
           (device) =>
           {

               RenvetoThreadLogic.Current.RunMain(() =>
               {
                   if (!this.dicRowInfo.ContainsKey(device.DeviceAddr))
                   {
                       return;
                   }
                   this.dicRowInfo[device.DeviceAddr].MenuRow?.StartSensorPushAppeal();
               });
           });
        }
        /// <summary>
        /// Waits 2 seconds on a worker thread and then checks each OTA device in turn. A non-null
        /// newest-version result for the device's hardware version, image type and current image
        /// version turns on that MAC's badge, if the row still exists.
        /// </summary>
        private void CheckDeviceNewVersion(List<OTADevice> list)
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                System.Threading.Thread.Sleep(2000);
                foreach (OTADevice ota in list)
                {
                    if (this.Parent == null)
                    {
                        return;
                    }

                    int result = RenvetoFirmwareUpdateLogic.AddFirmwareVersionInfo(FirmwareLevelType.A设备,
                        ota.HwVersion.ToString(), ota.ImgTypeId.ToString());
                    FirmwareVersionInfo newFirmVersionInfo = RenvetoFirmwareUpdateLogic.GetFirmwareMostVersionInfo
                        (FirmwareLevelType.A设备, ota.HwVersion.ToString(),
                        ota.ImgTypeId.ToString(), ota.ImgVersion);
                    if (newFirmVersionInfo != null)
                    {
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            if (dicRowInfo.ContainsKey(ota.DeviceAddr))
                            {
                                DeviceObjectControl deviceMenu = dicRowInfo[ota.DeviceAddr].MenuRow;
                                if (deviceMenu != null)
                                {
                                    var newNoticeButton = ((InformationTipView)deviceMenu.GetTagByKey("btnNew"));
                                    if (newNoticeButton != null)
                                    {
                                        newNoticeButton.Visible = true;
                                    }
                                }
                            }
                        });
                    }
                }
            }, ShowErrorMode.NO);
        }
        /// <summary>
        /// Adds a row only for a MAC not yet in the table. It falls back to the OTA device when the
        /// MAC has no regular devices and gives up when neither exists. The row is added to the end
        /// of the list, and the MAC is recorded so the next return to this form refreshes it.
        /// </summary>
        public void AddDeviceToFormTable(string deviceAddr)
        {
            if (!this.dicRowInfo.ContainsKey(deviceAddr))
            {
                List<CommonDevice> listDevice = LocalDevice.Current.GetDevicesByMac(deviceAddr);
                if (listDevice.Count == 0)
                {
                    OTADevice ota = LocalDevice.Current.GetOTADevice(deviceAddr, 200);
                    if (ota == null)
                    {
                        return;
                    }
                    listDevice.Add(ota);
                }
                DeviceObjRowInfo mainRowInfo = new DeviceObjRowInfo();
                mainRowInfo.DeviceMac = deviceAddr;
                mainRowInfo.MacName = LocalDevice.Current.GetDeviceMacName(listDevice[0]);
                mainRowInfo.DeviveTypeName = LocalDevice.Current.GetDeviceObjectText(listDevice, true);
                this.dicRowInfo[deviceAddr] = mainRowInfo;
                this.AddDeviceMenuRow(deviceAddr);
                nowActionDeviceMac = deviceAddr;
            }
        }
        /// <summary>
        /// If the MAC no longer has regular or OTA devices, its whole group frame and entry are
        /// removed. Otherwise the menu row and every detail row re-read their display data.
        /// </summary>
        public void RefreshDeviceRow(string deviceAddr)
        {
            if (this.dicRowInfo.ContainsKey(deviceAddr))
            {
                DeviceObjRowInfo mainRowInfo = this.dicRowInfo[deviceAddr];
                if (LocalDevice.Current.GetDevicesByMac(deviceAddr).Count == 0 &&
                    LocalDevice.Current.GetOTADevice(deviceAddr, 200) == null)
                {
                    mainRowInfo.dicDetailRow = null;
                    mainRowInfo.frameTable.RemoveFromParent();
                    this.dicRowInfo.Remove(deviceAddr);
                    return;
                }
                mainRowInfo.MenuRow?.RefreshControlInfo(true);
                if (mainRowInfo.dicDetailRow != null)
                {
                    foreach (DeviceRoomControl deviceRow in mainRowInfo.dicDetailRow.Values)
                    {
                        deviceRow?.RefreshControlInfo();
                    }
                }
            }
        }

        /// <summary>
        /// Groups devices by DeviceAddr and skips null devices and null addresses. For example,
        /// three endpoints and one OTA device sharing a MAC become a single entry, named after the
        /// first device of the group and described by the type text of all four.
        /// </summary>
        private void MargeAllDeviceByMac(List<CommonDevice> listDevice)
        {
            Dictionary<string, List<CommonDevice>> dicTemp = new Dictionary<string, List<CommonDevice>>();
            foreach (CommonDevice device in listDevice)
            {
                if (device == null || device.DeviceAddr == null)
                {
                    continue;
                }
                if (!dicTemp.ContainsKey(device.DeviceAddr))
                {
                    dicTemp[device.DeviceAddr] = new List<CommonDevice>();
                }
                dicTemp[device.DeviceAddr].Add(device);
            }

            foreach (string key in dicTemp.Keys)
            {
                DeviceObjRowInfo mainRowInfo = new DeviceObjRowInfo();
                mainRowInfo.DeviceMac = key;
                mainRowInfo.MacName = LocalDevice.Current.GetDeviceMacName(dicTemp[key][0]);
                mainRowInfo.DeviveTypeName = LocalDevice.Current.GetDeviceObjectText(dicTemp[key], true);
                this.dicRowInfo[key] = mainRowInfo;
            }
        }

        /// <summary>
        /// Runs when the user comes back to this form. If another gateway was selected meanwhile,
        /// the per-row state is dropped and the body is rebuilt. RefreshAppOldSelectGatewayId runs
        /// first because InitMiddleFrame reads AppOldSelectGatewayId. Otherwise only the last
        /// touched row and the gateway row are refreshed.
        /// </summary>
        public override int FormActionAgainEvent()
        {

            if (GatewayResourse.AppOldSelectGatewayId != gatewayViewRow.zbGatewayId)
            {
                nowActionDeviceMac = null;
                oldShowRightMuneRow = null;
                RenvetoGatewayLogic.Current.RefreshAppOldSelectGatewayId();
                this.InitMiddleFrame();
                return 1;
            }

            if (nowActionDeviceMac != null)
            {
                this.RefreshDeviceRow(nowActionDeviceMac);
            }
            nowActionDeviceMac = null;
            this.gatewayViewRow.RefreshControl();
            return 1;
        }
        /// <summary>
        /// Removes both push handlers by the names ShowForm and StartCheckDeviceAlarm used.
        /// Otherwise they would keep updating this form's rows after it closes.
        /// </summary>
        public override void CloseFormBefore()
        {
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("DeviceListFormSensor");
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("DeviceListFormReceivePushOnline");
            base.CloseFormBefore();
        }
    }
}
