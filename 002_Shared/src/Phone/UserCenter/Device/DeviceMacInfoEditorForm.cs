/*
 * Builds the device settings page for every endpoint that shares one MAC address. ShowForm loads
 * those devices, falling back to the OTA device when none are found, and records their types and
 * enum info. It then builds the top-right menu and the middle list, where AddAllMenuRow picks rows
 * by the device's belong type and concrete type. Row handlers open sub-forms or send commands
 * through logic singletons, often on worker threads that post UI changes back to the main thread.
 * For the simple multifunction panel, InitBindInfo loads binding and proximity state in the
 * background and then rebuilds the whole page. CloseFormBefore removes the named report listeners
 * that the page registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Shared.Common;
using Shared.Phone.UserCenter.Device.Bind;
using Shared.Phone.UserView;
using Shared.R;

namespace Shared.Phone.UserCenter.Device
{
    /// <summary>
    /// State is kept in fields shared by the row builders and their click handlers.
    /// listNewDevice[0] acts as the representative device almost everywhere, so ShowForm must run
    /// first and leave at least one entry in the list.
    /// </summary>
    public class DeviceMacInfoEditorForm : EditorCommonForm
    {
        #region 视图 
        /// <summary>
        /// Every device returned for the MAC given to ShowForm. When the lookup returns nothing,
        /// the list gets the single result of GetOTADevice, so its count is never zero after
        /// ShowForm and index 0 can always be read.
        /// </summary>
        private List<ZigBee.Device.CommonDevice> listNewDevice;

        /// <summary>
        /// The list container returned by InformationEditorControl.InitControl. Every row builder
        /// appends to it, so rows appear on screen in the order the builders are called, and each
        /// row is spaced with half of its rowSpace.
        /// </summary>
        private FrameListControl listview;

        /// <summary>
        /// The distinct types found among listNewDevice, rebuilt by ShowForm. Builders test
        /// membership here; for example, an OnOffSwitch entry decides whether the panel settings
        /// row or the dry contact row can appear.
        /// </summary>
        private HashSet<ZigBee.Device.DeviceType> listDeviceType = new HashSet<ZigBee.Device.DeviceType>();

        /// <summary>
        /// Classification computed from the whole device list. Its BeloneType, ConcreteType and
        /// IsRenvetoDevice decide which rows AddAllMenuRow adds and which sub-form each click
        /// opens.
        /// </summary>
        private DeviceEnumInfo deviceEnumInfo;

        /// <summary>
        /// Display names of the sensors bound as temperature and humidity sources, filled by
        /// GetBindName. They are read only while the rows are being built, which is why
        /// InitBindInfo rebuilds the page after loading them. An empty value makes the row show the
        /// "nothing" text.
        /// </summary>
        private string bindTemperatureName = string.Empty;
        private string bindHumidityName = string.Empty;

        /// <summary>
        /// The bound source devices, passed to PaneTargetsBaseForm as the current selection. Each
        /// is set to null when that form reports an empty binding name.
        /// </summary>
        private ZigBee.Device.CommonDevice bindTemperatureDev;
        private ZigBee.Device.CommonDevice bindHumidityDev;

        /// <summary>
        /// The MAC passed to ShowForm. It is kept for the simple multifunction panel rows, which
        /// look up specific endpoints by MAC when clicked instead of using listNewDevice.
        /// </summary>
        private string deviceMacTemp = string.Empty;

        /// <summary>
        /// The value view of the air-conditioner version row. It is only set when
        /// AddAirConditionerModelVersionRow ran, and ReadAirConditionerVersion returns at once
        /// while it is null, so re-reading the version does nothing for other device types.
        /// </summary>
        NormalViewControl btnAirConditionerVersion;

        #endregion

        #region 视图样式

        /// <summary>
        /// Entry point of the page, and it must run before anything else. It sets listNewDevice,
        /// listDeviceType, deviceMacTemp and deviceEnumInfo before InitTopRightMenu and
        /// InitMiddleFrame, because both of those branch on these fields.
        /// </summary>
        public void ShowForm(string deviceMac)
        {
            listNewDevice = LocalDevice.Current.GetDevicesByMac(deviceMac);
            // Example: when only the OTA endpoint of the MAC is known, GetDevicesByMac returns an
            // empty list. The OTA device then becomes the only entry, and later builders skip or
            // guard OTA entries.
            if (listNewDevice.Count == 0)
            {
                listNewDevice.Add(LocalDevice.Current.GetOTADevice(deviceMac));
            }
            // The set is cleared first, so that calling ShowForm again for another MAC does not
            // keep types from the earlier device list.
            listDeviceType.Clear();
            deviceMacTemp = deviceMac;
            foreach (var item in listNewDevice)
            {
                listDeviceType.Add(item.Type);
            }
            deviceEnumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(listNewDevice);
            SetTitleText(Language.StringByID(Shared.R.MyInternationalizationString.uDeviceSettion));
            InitTopRightMenu();
            InitMiddleFrame();
            // Reads hardware and firmware info into the first device. The method returns early for
            // devices with a DriveCode above zero and in template mode.
            RefreshHardFirmwareInfo();
            // For this panel, endpoint 62 supplies the gateway id. A bare Panel object with the
            // MAC is built, and InitBindInfo loads the bindings and proximity state asynchronously
            // before rebuilding the page. When endpoint 62 is not stored locally, nothing is
            // loaded and the rows keep their empty defaults.
            if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleMultifunction)
            {
                var curControlDev = LocalDevice.Current.GetDevice(deviceMac, 62);
                if (curControlDev != null)
                {
                    var device = new ZigBee.Device.Panel();
                    device.DeviceAddr = deviceMac;
                    device.CurrentGateWayId = curControlDev.CurrentGateWayId;
                    InitBindInfo(device);
                }
            }
        }

        /// <summary>
        /// 中间窗口
        /// </summary>
        private void InitMiddleFrame()
        {
            // The body is cleared first, so when InitBindInfo calls this method again the rows are
            // replaced instead of being stacked under a second copy of the list.
            ClearBodyFrame();
            VerticalFrameControl middleframe = new VerticalFrameControl();
            middleframe.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(middleframe);
            //表格控件
            InformationEditorControl infoEditor = new InformationEditorControl();
            // InitControl creates the list inside frameTable with the editor caption. The returned
            // control is the parent of every row added below, and its rowSpace value sets the
            // spacing of each row.
            listview = infoEditor.InitControl(middleframe.frameTable, Language.StringByID(Shared.R.MyInternationalizationString.uInfoEditor), global::Shared.R.Dimension.px1368_scale);
            // 头部图标
            DeviceInfoIconControl icon = new DeviceInfoIconControl();
            icon.Y = Application.GetRealHeight(92);
            icon.Gravity = Gravity.CenterHorizontal;
            middleframe.frameTable.AddChidren(icon);
            // The icon, the name and the later sub-forms are all based on the first device only,
            // even when the MAC has several endpoints.
            icon.InitControl(listNewDevice[0]);
            //设备名称
            string deviceNameLabel = Language.StringByID(Shared.R.MyInternationalizationString.uDeviceNote);
            string deviceNameText = LocalDevice.Current.GetDeviceMacName(listNewDevice[0]);
            FrameCaptionInputControl btnNote = new FrameCaptionInputControl(deviceNameLabel, deviceNameText, listview.rowSpace / 2);
            btnNote.txtInput.MaxByte = 48;
            listview.AddChidren(btnNote);
            btnNote.InitControl();
            btnNote.AddBottomLine();
            // When input finishes, an empty text is reset to the stored name, so clearing the box
            // never renames the device. A changed name is saved through DeviceReName without
            // closing the page. In template mode nothing is saved.
            btnNote.txtInput.FinishInputEvent += new Action(() =>
            {
                string deviceName = LocalDevice.Current.GetDeviceMacName(listNewDevice[0]);
                if (btnNote.Text == string.Empty)
                {
                    btnNote.Text = deviceName;
                }
                if (deviceName != btnNote.Text)
                {
                    if (Config.Instance.Home.IsShowTemplate)
                        return;
                    DeviceReName(btnNote.Text, false);
                }
            });
            //所属区域 
            string type = Language.StringByID(Shared.R.MyInternationalizationString.uDeviceType);
            string roomName = LocalDevice.Current.GetDeviceObjectText(listNewDevice);
            // This row shows the text that GetDeviceObjectText builds from the whole list. Its
            // click status is turned off because no click handler is attached to it.
            FrameCaptionViewControl btnTypes = new FrameCaptionViewControl(type, roomName, listview.rowSpace / 2);
            btnTypes.UseClickStatu = false;
            listview.AddChidren(btnTypes);
            btnTypes.InitControl();
            btnTypes.AddBottomLine();

            //所属房间  
            BelongAreaControl btnroomName = new BelongAreaControl(listview.rowSpace / 2);
            listview.AddChidren(btnroomName);
            // The room picker receives the full device list. It is disabled in template mode, and
            // the choice arrives through SelectRoomEvent as a room key.
            btnroomName.InitControl(Language.StringByID(Shared.R.MyInternationalizationString.uInstallationLocation), listNewDevice);
            btnroomName.AddBottomLine();
            if (Config.Instance.Home.IsShowTemplate)
            {
                btnroomName.CanClick = false;
            }
            // Keys of devices that had no room when a room was picked. The list outlives each
            // SelectRoomEvent call, so those devices keep following later picks while devices
            // already in a room stay where they are. Example: A has no room and B is in a room;
            // picking Kitchen moves A and records its key, and picking Bedroom afterwards moves A
            // again while B stays. An empty key resets the list.
            List<string> listCheckIndoorDevice = new List<string>();
            btnroomName.SelectRoomEvent += new Action<string>((roomKeys) =>
            {
                if (roomKeys == string.Empty)
                {
                    listCheckIndoorDevice = new List<string>();
                }
                foreach (var item in listNewDevice)
                {
                    // OTA entries have no room of their own, so they are skipped here;
                    // SaveRealDeviceRoomId below still receives the whole list.
                    if (item is ZigBee.Device.OTADevice)
                        continue;
                    // An empty key is applied to every non-OTA device, which clears the room of
                    // all of them at once.
                    if (roomKeys == string.Empty)
                    {
                        RenvetoRoomLogic.Current.ChangedRoom(item, roomKeys, true);
                    }
                    else
                    {
                        Room myRoom = RenvetoRoomLogic.Current.GetRoomByDevice(item);
                        string deviceMainKeys = LocalDevice.Current.GetDeviceMainKeys(item);
                        if (myRoom == null)
                        {
                            listCheckIndoorDevice.Add(deviceMainKeys);
                            RenvetoRoomLogic.Current.ChangedRoom(item, roomKeys, true);
                        }
                        else
                        {
                            // The FreshAir endpoint of a ButtonPanel_FangyueFreshAir panel always
                            // follows the chosen room, even when it already had one.
                            if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir
                                && item.Type == ZigBee.Device.DeviceType.FreshAir)
                            {
                                RenvetoRoomLogic.Current.ChangedRoom(item, roomKeys, true);
                            }
                            else if (listCheckIndoorDevice.Contains(deviceMainKeys))
                            {
                                RenvetoRoomLogic.Current.ChangedRoom(item, roomKeys, true);
                            }
                        }
                    }
                }
                // After the per-device moves, the real-device room id is saved for the whole list
                // with the same key, whichever branches ran above.
                RenvetoRoomLogic.Current.SaveRealDeviceRoomId(listNewDevice, roomKeys);
            });
            //详情菜单
            AddAllMenuRow();
            // FinishInitControl is called only after all rows are added, and the local reference
            // is dropped afterwards.
            infoEditor.FinishInitControl();
            infoEditor = null;

            // Save trims the name and falls back to the stored name when the result is empty. A
            // changed name goes through DeviceReName with closeForm true, so the page closes only
            // when the rename succeeds. An unchanged name closes the page right away.
            BottomClickButton btnAdd = new BottomClickButton(Dimension.px907_scale);
            btnAdd.TextID = Shared.R.MyInternationalizationString.uSave;
            bodyFrameLayout.AddChidren(btnAdd);
            btnAdd.ButtonClickEvent += new Action<Button, MouseEventArgs>((sender, e) =>
            {
                string deviceName = LocalDevice.Current.GetDeviceMacName(listNewDevice[0]);
                if (btnNote.Text.Trim() == string.Empty)
                {
                    btnNote.Text = deviceName;
                }
                if (deviceName != btnNote.Text.Trim())
                {
                    DeviceReName(btnNote.Text.Trim(), true);
                    return;
                }
                CloseForm();
            });

            // In template mode every FrameRowControl in the list loses click status and
            // clickability. Children of other control types are left as they are.
            if (Config.Instance.Home.IsShowTemplate)
            {
                for (int i = 0; i < listview.ChildrenCount; i++)
                {
                    FrameRowControl item = listview.GetChildren(i) as FrameRowControl;
                    if (item != null)
                    {
                        item.UseClickStatu = false;
                        item.CanClick = false;
                    }
                }
            }
        }

        /// <summary>
        /// 详情菜单
        /// </summary>
        private void AddAllMenuRow()
        {
            // Only one branch of this chain adds the type-specific rows. Door lock rows appear
            // only when IsRenvetoDevice is set. The rows after the chain are offered for every
            // device.
            if (deviceEnumInfo.BeloneType == DeviceBeloneType.A智能门锁)
            {
                if (deviceEnumInfo.IsRenvetoDevice)
                {
                    AddUserManageRow();
                    AddRemoteUnLocksRow();
                    AddDoorLocksTimeRow();
                }
            }
            //空调zbGateway
            else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.AirConditioner_ZbGateway)
            {
                AddIndoorUnitSettionRow();
            }
            //简占位面板
            else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleMultifunction)
            {
                // These rows take the MAC rather than the device list because each click looks up
                // a specific endpoint. The call order here is the order of the rows on screen.
                AddIBindRow(deviceMacTemp);
                AddProximitySensorsRow(deviceMacTemp);
                AddFunctionSettionRow();
                AddHumiditySourceRow(deviceMacTemp);
                AddTemperatureSensorRow(deviceMacTemp);
                DataCorrectionRow(deviceMacTemp);
            }
            //环境面板
            else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleEnvironment)
            {
                AddSimplePanelSettionRow();
            }
            else
            {
                // Each builder in this branch tests its own conditions and adds nothing when they
                // fail, which is why all of them can be called for any remaining device.
                AddPirSensorWorkModeRow();
                AddPirSensorBindRow();
                AddDirectionAndLimitRow();
                AddHandPullControlRow();

                // AddFangyuePanelSettionRow returns true only when it added a row, which keeps the
                // generic panel settings row from appearing as well.
                if (!AddFangyuePanelSettionRow())
                {
                    AddPanelSettionRow();
                }
                // Sensor_PMTwoPointFive gets a row with no further conditions. Other types go
                // through AddFunctionSettionRow, which applies its own count and type checks.
                if (CheckCanShowFunctionSettionRow())
                {
                    if (deviceEnumInfo.ConcreteType == DeviceConcreteType.Sensor_PMTwoPointFive)
                    {
                        AddFunctionSettionRowPM();
                    }
                    else
                    {
                        AddFunctionSettionRow();
                    }
                }
                AddDryContactSettionRow();
            }
            // 智能开关-开关类型
            AddAirSwitchFunctionTypeRow();
            AddGeneralInformationRow();
            AddAirConditionerModelVersionRow();
            // The firmware update row is added only for IsRenvetoDevice devices.
            // AddFirmwareUpdateRow still returns without a row when no OTA device exists for the
            // MAC.
            if (deviceEnumInfo.IsRenvetoDevice)
            {
                AddFirmwareUpdateRow();
            }
        }

        /// <summary>
        /// 门锁-用户管理
        /// </summary>
        private void AddUserManageRow()
        {
            // The type check repeats the caller's check. The as-cast below yields null if the
            // first device is not a DoorLock, and that value is then handed to the sub-pages.
            if (deviceEnumInfo.BeloneType == DeviceBeloneType.A智能门锁)
            {
                string label = Language.StringByID(Shared.R.MyInternationalizationString.uUserManage);
                FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
                listview.AddChidren(btnSwitch);
                btnSwitch.AddLeftCaption(label);
                btnSwitch.AddRightArrow();
                btnSwitch.AddBottomLine();
                ZigBee.Device.DoorLock deviceDoorLock = listNewDevice[0] as ZigBee.Device.DoorLock;
                // An account with AuthorityNo 1 goes straight to CheckSecondarySecurity, which
                // receives two actions: one opens UserManagement and one calls SecurityRequest.
                // Other accounts first await GetDoorLockOperateAccess with the loading indicator
                // shown and reach the same check only when that call returns false.
                btnSwitch.ButtonClickEvent += async (sender, e) =>
                {
                    if (UserCenterResourse.UserInfo.AuthorityNo == 1)
                    {
                        RenvetoCheckLogic.Current.CheckSecondarySecurity(() =>
                        {
                            DoorLock.UserManagement uc = new DoorLock.UserManagement(deviceDoorLock);
                            HomePage.Instance.AddChidren(uc);
                            HomePage.Instance.PageIndex++;
                            uc.Show();
                        }, () =>
                        {
                            DoorLock.DoorLockCommonLayout.SecurityRequest(deviceDoorLock);
                        });
                    }
                    else
                    {
                        CommonPage.Loading.Start("");
                        bool isFrost = await DoorLock.DoorLockCommonInfo.GetDoorLockOperateAccess(deviceDoorLock, Config.Instance.Guid);
                        // isFrost true shows the account-frozen tip instead of opening the page.
                        // The loading indicator is hidden on both paths.
                        if (!isFrost)
                        {
                            RenvetoCheckLogic.Current.CheckSecondarySecurity(() =>
                            {
                                DoorLock.UserManagement uc = new DoorLock.UserManagement(deviceDoorLock);
                                HomePage.Instance.AddChidren(uc);
                                HomePage.Instance.PageIndex++;
                                uc.Show();
                            }, () =>
                            {
                                DoorLock.DoorLockCommonLayout.SecurityRequest(deviceDoorLock);
                            });
                        }
                        else
                        {
                            ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.AccountIsFreezed));
                        }
                        CommonPage.Loading.Hide();
                    }
                };
            }
        }

        /// <summary>
        /// 门锁-远程开锁
        /// </summary>
        private void AddRemoteUnLocksRow()
        {
            if (deviceEnumInfo.BeloneType == DeviceBeloneType.A智能门锁)
            {
                string label = Language.StringByID(Shared.R.MyInternationalizationString.uRemoteUnLocks);
                FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
                btnSwitch.UseClickStatu = false;
                listview.AddChidren(btnSwitch);
                btnSwitch.AddLeftCaption(label);
                MostRightIconControl btnswitch = btnSwitch.AddMostRightSwitchIcon();
                btnSwitch.AddBottomLine();
                var deviceDoorLock = (ZigBee.Device.DoorLock)listNewDevice[0];
                // The switch starts selected when a remote unlock password is stored. In a virtual
                // home the switch is shown but cannot be clicked.
                if (!string.IsNullOrEmpty(deviceDoorLock.RemoteUnlockPassword))
                {
                    btnswitch.IsSelected = true;
                }
                if (Config.Instance.Home.IsVirtually)
                    btnswitch.CanClick = false;
                // Turning the switch off clears the stored password and unticks the switch at
                // once. Turning it on opens RemotePasswordDialog with the switch icon, and on that
                // path this handler leaves IsSelected unchanged. Accounts other than AuthorityNo 1
                // must pass two awaited checks in order, not frozen and then unlock access, and
                // each failure shows its own tip.
                btnswitch.ButtonClickEvent += async (sender, e) =>
                {
                    if (UserCenterResourse.UserInfo.AuthorityNo == 1)
                    {
                        if (btnswitch.IsSelected)
                        {
                            btnswitch.IsSelected = false;
                            deviceDoorLock.RemoteUnlockPassword = string.Empty;
                        }
                        else
                        {
                            DoorLock.DoorLockCommonLayout patternPassword = new DoorLock.DoorLockCommonLayout();
                            patternPassword.RemotePasswordDialog((ZigBee.Device.DoorLock)listNewDevice[0], btnswitch.btnIcon);
                            patternPassword = null;
                        }
                    }
                    else
                    {
                        bool isFrost = await DoorLock.DoorLockCommonInfo.GetDoorLockOperateAccess(deviceDoorLock, Config.Instance.Guid);
                        if (!isFrost)
                        {
                            bool isHave = await DoorLock.DoorLockCommonInfo.GetDoorLockUnlockAccess(deviceDoorLock, Config.Instance.Guid);
                            if (isHave)
                            {
                                if (btnswitch.IsSelected)
                                {
                                    btnswitch.IsSelected = false;
                                    deviceDoorLock.RemoteUnlockPassword = string.Empty;
                                }
                                else
                                {
                                    DoorLock.DoorLockCommonLayout patternPassword = new DoorLock.DoorLockCommonLayout();
                                    patternPassword.RemotePasswordDialog((ZigBee.Device.DoorLock)listNewDevice[0], btnswitch.btnIcon);
                                    patternPassword = null;
                                }
                            }
                            else
                            {
                                ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.NoAccess));
                            }
                        }
                        else
                        {
                            ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.AccountIsFreezed));
                        }
                    }
                };
            }
        }

        /// <summary>
        /// 门锁-开锁时段
        /// </summary>
        private void AddDoorLocksTimeRow()
        {
            if (deviceEnumInfo.BeloneType == DeviceBeloneType.A智能门锁)
            {
                string label = Language.StringByID(Shared.R.MyInternationalizationString.uDoorLocksTime);
                FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
                listview.AddChidren(btnSwitch);
                btnSwitch.AddLeftCaption(label);
                btnSwitch.AddRightArrow();
                btnSwitch.AddBottomLine();
                ZigBee.Device.DoorLock deviceDoorLock = listNewDevice[0] as ZigBee.Device.DoorLock;
                // This uses the same AuthorityNo and frozen gate as user management, but without
                // the secondary security check or the loading indicator. Both paths open
                // TimeSettignPage with the key "DoorLockTime".
                btnSwitch.ButtonClickEvent += async (sender, e) =>
                {
                    if (UserCenterResourse.UserInfo.AuthorityNo == 1)
                    {
                        DoorLock.TimeSettignPage patternPassword = new DoorLock.TimeSettignPage(deviceDoorLock, "DoorLockTime");
                        HomePage.Instance.AddChidren(patternPassword);
                        HomePage.Instance.PageIndex++;
                        patternPassword.Show();
                    }
                    else
                    {
                        bool isFrost = await DoorLock.DoorLockCommonInfo.GetDoorLockOperateAccess(deviceDoorLock, Config.Instance.Guid);
                        if (!isFrost)
                        {
                            DoorLock.TimeSettignPage patternPassword = new DoorLock.TimeSettignPage(deviceDoorLock, "DoorLockTime");
                            HomePage.Instance.AddChidren(patternPassword);
                            HomePage.Instance.PageIndex++;
                            patternPassword.Show();
                        }
                        else
                        {
                            ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.AccountIsFreezed));
                        }
                    }
                };
            }
        }

        /// <summary>
        /// 按键面板-设置
        /// </summary>
        private void AddPanelSettionRow()
        {
            // All three conditions must hold. AddAllMenuRow calls this method only when no Fangyue
            // panel row was added, so the two settings rows never appear together.
            if (deviceEnumInfo.IsRenvetoDevice && deviceEnumInfo.BeloneType == DeviceBeloneType.A按键面板 && listDeviceType.Contains(ZigBee.Device.DeviceType.OnOffSwitch))
            {
                string label = Language.StringByID(Shared.R.MyInternationalizationString.uPanelSettion);
                FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
                listview.AddChidren(btnSwitch);
                btnSwitch.AddLeftCaption(label);
                btnSwitch.AddRightArrow();
                btnSwitch.AddBottomLine();

                btnSwitch.ButtonClickEvent += (sender, e) =>
                {
                    DevicePanel.PanelButtonSettionForm myForm = new DevicePanel.PanelButtonSettionForm();
                    myForm.AddForm(listNewDevice[0]);
                };
            }
        }

        /// <summary>
        /// 简-按键面板-设置
        /// </summary>
        private void AddSimplePanelSettionRow()
        {
            // This method has no conditions of its own; AddAllMenuRow calls it only for
            // ButtonPanel_SimpleEnvironment. The click opens PanelSettionWithSourceForm for the
            // first device.
            string label = Language.StringByID(Shared.R.MyInternationalizationString.uPanelSettion);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            btnSwitch.AddRightArrow();
            btnSwitch.AddBottomLine();

            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                DevicePanel.PanelSettionWithSourceForm myForm = new DevicePanel.PanelSettionWithSourceForm();
                myForm.AddForm(listNewDevice[0]);
            };
        }

        /// <summary>
        /// 方悦按键面板-设置
        /// </summary>
        private bool AddFangyuePanelSettionRow()
        {
            // The row is created for these five concrete types. On click, the two-, four- and
            // eight-button types open PanelFangyueButtonSettionForm, while Environment and
            // FreshAir open PanelSettionWithSourceForm, the same form the simple environment panel
            // uses.
            if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueTwo
                || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFour
                || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEight
                || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEnvironment
                || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir)
            {
                string label = Language.StringByID(Shared.R.MyInternationalizationString.uPanelSettion);
                FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
                listview.AddChidren(btnSwitch);
                btnSwitch.AddLeftCaption(label);
                btnSwitch.AddRightArrow();
                btnSwitch.AddBottomLine();
                btnSwitch.ButtonClickEvent += (sender, e) =>
                {
                    if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueTwo
                        || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFour
                        || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEight)
                    {
                        DevicePanel.PanelFangyueButtonSettionForm myFrom = new DevicePanel.PanelFangyueButtonSettionForm();
                        myFrom.AddForm(listNewDevice[0]);
                    }
                    else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEnvironment
                        || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir)
                    {
                        DevicePanel.PanelSettionWithSourceForm myForm = new DevicePanel.PanelSettionWithSourceForm();
                        myForm.AddForm(listNewDevice[0]);
                    }
                    else
                    {
                        DevicePanel.PanelFangyueButtonSettionForm myFrom = new DevicePanel.PanelFangyueButtonSettionForm();
                        myFrom.AddForm(listNewDevice[0]);
                    }
                };
                return true;
            }
            return false;
        }

        /// <summary>
        /// 干接点-设置
        /// </summary>
        private void AddDryContactSettionRow()
        {
            // The row needs an OnOffSwitch endpoint. It is left out when IsRenvetoDevice is set
            // and BeloneType is A按键面板, because those devices receive AddPanelSettionRow instead.
            if (!listDeviceType.Contains(ZigBee.Device.DeviceType.OnOffSwitch))
                return;
            if (deviceEnumInfo.IsRenvetoDevice && deviceEnumInfo.BeloneType == DeviceBeloneType.A按键面板)
            {
                return;
            }
            string label = Language.StringByID(Shared.R.MyInternationalizationString.uDryContactSettion);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            btnSwitch.AddRightArrow();
            btnSwitch.AddBottomLine();

            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                DeviceDryContactSettionForm myForm = new DeviceDryContactSettionForm();
                myForm.AddForm(listNewDevice[0]);
            };
        }

        /// <summary>
        /// 移动感应灵敏度
        /// </summary>
        private void AddPirSensorWorkModeRow()
        {
            // The work mode row needs both Sensor_Pir and IsRenvetoDevice. The handler casts the
            // first device to IASZone, which is expected to hold for this concrete type.
            if (deviceEnumInfo.ConcreteType != DeviceConcreteType.Sensor_Pir)
                return;
            if (!deviceEnumInfo.IsRenvetoDevice)
            {
                return;
            }
            string label = Language.StringByID(Shared.R.MyInternationalizationString.uWorkMode);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            btnSwitch.AddRightArrow();
            btnSwitch.AddBottomLine();

            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                DevicePirSensor.PirSensorWorkModeMenuForm myForm = new DevicePirSensor.PirSensorWorkModeMenuForm();
                myForm.AddForm((ZigBee.Device.IASZone)listNewDevice[0]);
            };
        }

        /// <summary>
        /// 移动感应绑定
        /// </summary>
        private void AddPirSensorBindRow()
        {
            // Unlike the work mode row, the bind row is shown for any Sensor_Pir, whatever
            // IsRenvetoDevice says.
            if (deviceEnumInfo.ConcreteType != DeviceConcreteType.Sensor_Pir)
                return;
            string label = Language.StringByID(Shared.R.MyInternationalizationString.uBindTargets);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            btnSwitch.AddRightArrow();
            btnSwitch.AddBottomLine();

            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                DevicePirSensor.PirSensorBindTargetSettionForm myForm = new DevicePirSensor.PirSensorBindTargetSettionForm();
                myForm.AddForm((ZigBee.Device.IASZone)listNewDevice[0]);
            };
        }

        /// <summary>
        /// 红外还是射频
        /// </summary>
        private void AddFunctionSettionRow()
        {
            //单个红外中继器不显示
            if (LocalDevice.Current.GetDevicesCountByMac(listNewDevice[0].DeviceAddr) == 1)
            {
                // When the MAC has exactly one device, the row is hidden unless the concrete type
                // is one of the three listed here. Devices with more endpoints skip this check.
                bool is_show = false;
                if (deviceEnumInfo.ConcreteType == DeviceConcreteType.Relay_FangyueFreshAirModul || deviceEnumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                {
                    is_show = true;
                }
                if(deviceEnumInfo.ConcreteType == DeviceConcreteType.Airer)
                {
                    is_show = true;
                }
                if (!is_show)
                {
                    return;
                }
            }
            // Environment and FreshAir panels never get this row, whatever their device count.
            if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEnvironment || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir)
            {
                return;
            }
            // OTA entries are counted. If every entry is one, as with the fallback list from
            // ShowForm, there is nothing to configure. Example: a list holding one OTA device
            // gives ipcount 1, equal to Count 1, so no row is added.
            int ipcount = 0;
            for (int i = 0; i < listNewDevice.Count; i++)
            {
                if (listNewDevice[i].Type == ZigBee.Device.DeviceType.OtaDevice)
                {
                    ipcount++;
                }
            }
            if (listNewDevice.Count == ipcount)
            {
                return;
            }
            string label = Language.StringByID(Shared.R.MyInternationalizationString.uFunctionSettingUp);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            btnSwitch.AddRightArrow();
            btnSwitch.AddBottomLine();
            // The handler routes by type. For the simple multifunction panel it opens the first
            // OnOffOutput found on endpoint 62 with the flag true, and nothing opens if none
            // exists. Remaining button panels use PanelFunctionSettionForm, and everything else
            // uses DeviceFunctionSettionForm with the flag false.
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueTwo
                        || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFour
                        || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEight)
                {
                    DevicePanel.PanelFangyueFunctionSettionForm myFrom = new DevicePanel.PanelFangyueFunctionSettionForm();
                    myFrom.AddForm(listNewDevice[0], deviceEnumInfo);
                }
                else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleMultifunction)
                {
                    foreach (var item in listNewDevice)
                    {
                        if (item.Type == ZigBee.Device.DeviceType.OnOffOutput && item.DeviceEpoint == 62)
                        {
                            DeviceFunctionSettionForm myForm = new DeviceFunctionSettionForm();
                            myForm.AddForm(item, true);
                            return;
                        }
                    }
                }
                else if (deviceEnumInfo.BeloneType == DeviceBeloneType.A按键面板 && deviceEnumInfo.IsRenvetoDevice)
                {
                    DevicePanel.PanelFunctionSettionForm myForm = new DevicePanel.PanelFunctionSettionForm();
                    myForm.AddForm(listNewDevice[0]);
                }
                else
                {
                    DeviceFunctionSettionForm myForm = new DeviceFunctionSettionForm();
                    myForm.AddForm(listNewDevice[0], false);
                }
            };
        }

        /// <summary>
        /// A variant without the count and OTA checks, always opening DeviceFunctionSettionForm for
        /// the first device with the flag false. It is used only for Sensor_PMTwoPointFive.
        /// </summary>
        private void AddFunctionSettionRowPM()
        {
            string label = Language.StringByID(Shared.R.MyInternationalizationString.uFunctionSettingUp);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            btnSwitch.AddRightArrow();
            btnSwitch.AddBottomLine();
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                DeviceFunctionSettionForm myForm = new DeviceFunctionSettionForm();
                myForm.AddForm(listNewDevice[0], false);
            };
        }

        /// <summary>
        /// 方向限位设置
        /// </summary>
        private void AddDirectionAndLimitRow()
        {
            // For A窗帘 devices the first entry is cast to Rollershade. Only WcdType 4 or 0 get this
            // row, and the click opens the form matching that value, AutoOpen for 4 and Siphonate
            // for 0.
            if (deviceEnumInfo.BeloneType != DeviceBeloneType.A窗帘)
                return;
            var deviceCurtain = (ZigBee.Device.Rollershade)listNewDevice[0];
            if (deviceCurtain.WcdType != 4
                && deviceCurtain.WcdType != 0)
                return;

            string label = Language.StringByID(Shared.R.MyInternationalizationString.uDirectionAndLimit);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            btnSwitch.AddRightArrow();
            btnSwitch.AddBottomLine();
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                if (deviceCurtain.WcdType == 4)
                {
                    DeviceCurtain.AutoOpenDirectionAndLimitSettionForm myForm = new DeviceCurtain.AutoOpenDirectionAndLimitSettionForm();
                    myForm.AddForm(deviceCurtain);
                }
                else if (deviceCurtain.WcdType == 0)
                {
                    DeviceCurtain.SiphonateDirectionAndLimitSettionForm myForm = new DeviceCurtain.SiphonateDirectionAndLimitSettionForm();
                    myForm.AddForm(deviceCurtain);
                }
            };
        }

        /// <summary>
        /// 手拉控制
        /// </summary>
        private void AddHandPullControlRow()
        {
            // The hand-pull switch exists only for WcdType 4 curtains.
            if (deviceEnumInfo.BeloneType != DeviceBeloneType.A窗帘)
                return;
            var deviceCurtain = (ZigBee.Device.Rollershade)listNewDevice[0];
            if (deviceCurtain.WcdType != 4)
                return;
            string label = Language.StringByID(Shared.R.MyInternationalizationString.uHandPullControl);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            btnSwitch.UseClickStatu = false;
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            MostRightIconControl btnSetting = btnSwitch.AddMostRightSwitchIcon();
            btnSwitch.AddBottomLine();
            // The switch flips only after SetHandPullControl reports success, so a failed command
            // leaves the displayed state unchanged.
            btnSetting.ButtonClickEvent += new Action<object, MouseEventArgs>((sender, e) =>
            {
                bool newStatu = !btnSetting.IsSelected;
                bool is_ok = RenvetoDeviceCurtainLogic.Current.SetHandPullControl(deviceCurtain, newStatu);
                if (is_ok)
                {
                    btnSetting.IsSelected = newStatu;
                }
            });
            // Template and virtual homes read the state from TemplateDeviceDataLogic instead of
            // the gateway, and template mode also disables the switch.
            if (Config.Instance.Home.IsShowTemplate)
            {
                btnSetting.CanClick = false;
                btnSetting.IsSelected = Phone.TemplateData.TemplateDeviceDataLogic.Current.GetCurtainHandPullControl(deviceCurtain);
            }
            else if (Config.Instance.Home.IsVirtually)
            {
                btnSetting.IsSelected = Phone.TemplateData.TemplateDeviceDataLogic.Current.GetCurtainHandPullControl(deviceCurtain);
            }
            else
            {
                // The listener is registered under the name "HandPullControl" before
                // ReadCurtainDirectionAndMode is sent, so the reply can be caught. It accepts only
                // reports whose main keys match this device, with cluster 258 and attribute 23.
                // Example: data 6 & 4 = 4 turns the switch on, while data 3 & 4 = 0 leaves it as
                // it is. The UI change goes through RunMain, and CloseFormBefore removes the
                // listener by the same name.
                string mainkeys = LocalDevice.Current.GetDeviceMainKeys(listNewDevice[0]);
                RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("HandPullControl", ReceiveComandDiv.A设备属性上报, (device) =>
                {
                    string devicekeys = LocalDevice.Current.GetDeviceMainKeys(device);
                    if (mainkeys != devicekeys)
                        return;
                    if (device.DeviceStatusReport.CluterID != 258)
                        return;
                    foreach (var attrItem in device.DeviceStatusReport.AttriBute)
                    {
                        if (attrItem.AttributeId == 23)
                        {
                            if ((attrItem.AttriButeData & 4) > 0)//bit. 2：手拉开关控制标志  0:关闭 1:打开
                            {
                                RenvetoThreadLogic.Current.RunMain(() =>
                                {
                                    btnSetting.IsSelected = true;
                                });
                            }
                        }
                    }
                });
                deviceCurtain.ReadCurtainDirectionAndMode();
            }
        }

        /// <summary>
        /// 空调-室内机设置
        /// </summary>
        private void AddIndoorUnitSettionRow()
        {
            // The row is skipped when the first entry is an OTADevice, which is the case when
            // ShowForm used the fallback. The click passes the MAC to IndoorUnitListForm.
            if (deviceEnumInfo.ConcreteType != DeviceConcreteType.AirConditioner_ZbGateway)
                return;
            if (listNewDevice[0] is ZigBee.Device.OTADevice)
            {
                return;
            }
            string label = Language.StringByID(Shared.R.MyInternationalizationString.uIndoorUnitSettion);
            FrameRowControl btnSetting = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSetting);
            btnSetting.AddLeftCaption(label);
            btnSetting.AddRightArrow();
            btnSetting.AddBottomLine();
            btnSetting.ButtonClickEvent += (sender, e) =>
            {
                DeviceAirConditioner.IndoorUnitListForm myForm = new DeviceAirConditioner.IndoorUnitListForm();
                myForm.AddForm(listNewDevice[0].DeviceAddr);
            };
        }

        /// <summary>
        /// 简-关联层级
        /// </summary>
        private void AddIBindRow(string deviceMac)
        {
            // Endpoint 32 is looked up when the row is clicked, not when it is built. If it is not
            // stored locally, the click does nothing; otherwise it is cast to Panel for the
            // targets form.
            string label = Language.StringByID(Shared.R.MyInternationalizationString.uBindTargets);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            btnSwitch.AddRightArrow();
            btnSwitch.AddBottomLine();
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                var curControlDev = LocalDevice.Current.GetDevice(deviceMac, 32);
                if (curControlDev != null)
                {
                    var obj1 = curControlDev as ZigBee.Device.Panel;
                    DeviceBind.PanelSimpleMutilfunctionTargetsForm myForm = new DeviceBind.PanelSimpleMutilfunctionTargetsForm(obj1);
                    HomePage.Instance.AddChidren(myForm);
                    HomePage.Instance.PageIndex++;                     
                    myForm.Show();
                }
            };
        }

        /// <summary>
        /// 简-接近传感器启用
        /// </summary>
        List<ZigBee.Device.BindObj.BindListResponseObj> bindList = new List<ZigBee.Device.BindObj.BindListResponseObj>();
        /// <summary>
        /// Holds the proximity sensor switch state. InitBindInfo replaces it with the value read
        /// from the device, and the row reads it only when built, which is why the rebuild after
        /// loading shows the loaded state.
        /// </summary>
        ZigBee.Device.Panel.PanelProximitySensorInfo proximitySensorsInfo = new ZigBee.Device.Panel.PanelProximitySensorInfo();
        private void AddProximitySensorsRow(string deviceMac)
        {
            string label = Language.StringByID(Shared.R.MyInternationalizationString.ProximitySensors);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label, 400);
            btnSwitch.AddLeftCaption(Language.StringByID(Shared.R.MyInternationalizationString.ProximitySensors), 400);
            MostRightIconControl btnswitch = btnSwitch.AddMostRightSwitchIcon();
            btnSwitch.AddBottomLine();
            // The switch flips first and its new value is written into
            // proximitySensorsInfo.enable. The command goes out only when endpoint 62 is known
            // locally. SetProximitySensor runs in the background, and its result never resets the
            // switch.
            btnswitch.ButtonClickEvent += async (sender, e) =>
            {
                btnswitch.IsSelected = !btnswitch.IsSelected;
                proximitySensorsInfo.enable = btnswitch.IsSelected;
                var curControlDev = LocalDevice.Current.GetDevice(deviceMac, 62);
                if (curControlDev != null)
                {
                    var device = new ZigBee.Device.Panel();
                    device.DeviceAddr = deviceMac;
                    device.CurrentGateWayId = curControlDev.CurrentGateWayId;
                    SetProximitySensor(device);
                }
            };
            // The initial state comes from proximitySensorsInfo, which is still the default object
            // until InitBindInfo has loaded the stored value.
            if (proximitySensorsInfo.enable)
            {
                btnswitch.IsSelected = true;
            }
        }

        /// <summary>
        /// 简-数据校正
        /// </summary>
        /// <param name="deviceMac"></param>
        private void DataCorrectionRow(string deviceMac)
        {
            FrameRowControl btn = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btn);
            btn.AddLeftCaption(Language.StringByID(Shared.R.MyInternationalizationString.DataCorrection));
            btn.AddBottomLine();
            btn.AddRightArrow();
            // On click, a bare CommonDevice with the MAC and endpoint 65 is built. It takes the
            // gateway id of endpoint 62 when that endpoint is stored and leaves the gateway id
            // unset otherwise, and it is handed to DataCorrectionForm.
            btn.ButtonClickEvent += new Action<object, MouseEventArgs>((sender, e) =>
            {
                var curControlDev = LocalDevice.Current.GetDevice(deviceMac, 62);
                ZigBee.Device.CommonDevice device = new ZigBee.Device.CommonDevice();
                if (curControlDev != null)
                {
                    device.CurrentGateWayId = curControlDev.CurrentGateWayId;
                }
                device.DeviceAddr = deviceMac;
                device.DeviceEpoint = 65;
                DevicePanel.DataCorrectionForm myForm = new DevicePanel.DataCorrectionForm();
                myForm.AddForm(device);
            });
        }

        /// <summary>
        /// 简-湿度
        /// </summary>
        /// <param name="deviceMac"></param>
        private void AddHumiditySourceRow(string deviceMac)
        {
            FrameRowControl btn = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btn);
            btn.AddLeftCaption(Language.StringByID(Shared.R.MyInternationalizationString.HumiditySource));
            btn.AddBottomLine();
            btn.AddRightArrow();

            // The right-hand text shows bindHumidityName, or the "nothing" text when it is empty.
            // A width of 700 is reserved for it.
            string num = Language.StringByID(Shared.R.MyInternationalizationString.nothing);
            if (!string.IsNullOrEmpty(bindHumidityName))
            {
                num = bindHumidityName;
            }
            NormalViewControl btnHumidityStatu = btn.AddMostRightView(num, 700);
            // On click, a CommonDevice typed OnOffSwitch on endpoint 1, with the MAC and the
            // gateway of endpoint 62, is built. PaneTargetsBaseForm opens with the current
            // humidity device. Its callback updates the label on the main thread: an empty name
            // shows "nothing" and clears bindHumidityDev, while a non-empty name changes only the
            // label and leaves bindHumidityName and bindHumidityDev as they were.
            btn.ButtonClickEvent += new Action<object, MouseEventArgs>((sender, e) =>
            {
                var curControlDev = LocalDevice.Current.GetDevice(deviceMac, 62);
                ZigBee.Device.CommonDevice device = new ZigBee.Device.CommonDevice();
                if (curControlDev != null)
                {
                    device.CurrentGateWayId = curControlDev.CurrentGateWayId;
                }
                device.Type = ZigBee.Device.DeviceType.OnOffSwitch;
                device.DeviceAddr = deviceMac;
                device.DeviceEpoint = 1;

                PaneTargetsBaseForm myForm = new PaneTargetsBaseForm(device, bindHumidityDev, DeviceBind.BindInfo.BindType.Humidity);
                HomePage.Instance.AddChidren(myForm);
                HomePage.Instance.PageIndex++;                 
                myForm.Show();
                myForm.actionHumidityTarget += new Action<string>((string bindName) =>
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        if (string.IsNullOrEmpty(bindName))
                        {
                            btnHumidityStatu.Text = Shared.Language.StringByID(Shared.R.MyInternationalizationString.nothing);
                            bindHumidityDev = null;
                        }
                        else
                        {
                            btnHumidityStatu.Text = bindName;
                        }
                    });
                });
            });
        }

        /// <summary>
        /// 简-室内温度
        /// </summary>
        private void AddTemperatureSensorRow(string deviceMac)
        {
            FrameRowControl btn = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btn);
            btn.AddLeftCaption(Language.StringByID(Shared.R.MyInternationalizationString.TemperatureSource));
            btn.AddBottomLine();
            btn.AddRightArrow();

            // This mirrors the humidity row, using bindTemperatureName, bindTemperatureDev, the
            // Temperature bind type and the actionTemperatureTarget callback.
            string temperatureName = Language.StringByID(Shared.R.MyInternationalizationString.nothing);
            if (!string.IsNullOrEmpty(bindTemperatureName))
            {
                temperatureName = bindTemperatureName;
            }
            NormalViewControl btnTemperatureStatu = btn.AddMostRightView(temperatureName, 700);

            btn.ButtonClickEvent += new Action<object, MouseEventArgs>((sender, e) =>
            {
                var curControlDev = LocalDevice.Current.GetDevice(deviceMac, 62);
                ZigBee.Device.CommonDevice device = new ZigBee.Device.CommonDevice();
                if (curControlDev != null)
                {
                    device.CurrentGateWayId = curControlDev.CurrentGateWayId;
                }
                device.Type = ZigBee.Device.DeviceType.OnOffSwitch;
                device.DeviceAddr = deviceMac;
                device.DeviceEpoint = 1;

                PaneTargetsBaseForm myForm = new PaneTargetsBaseForm(device, bindTemperatureDev, DeviceBind.BindInfo.BindType.Temperature);
                HomePage.Instance.AddChidren(myForm);
                HomePage.Instance.PageIndex++;                 
                myForm.Show();
                myForm.actionTemperatureTarget += new Action<string>((string bindName) =>
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        if (string.IsNullOrEmpty(bindName))
                        {
                            btnTemperatureStatu.Text = Shared.Language.StringByID(Shared.R.MyInternationalizationString.nothing);
                            bindTemperatureDev = null;
                        }
                        else
                        {
                            btnTemperatureStatu.Text = bindName;
                        }
                    });
                });
            });
        }

        /// <summary>
        /// 简-获取绑定信息
        /// </summary>
        /// <param name="curControlDev"></param>
        private void InitBindInfo(ZigBee.Device.CommonDevice curControlDev)
        {
            // The work runs on a worker task, and UI calls go through RunOnMainThread. The
            // endpoint is set to 1 before bindings are read. A failed read shows the
            // response-timeout tip with "(5007_2)" appended. The finally block rebuilds the menu
            // and middle frame and hides loading on every exit, including the early returns, so
            // the rows show whatever names and proximity state were loaded by then.
            Task.Run(async () =>
            {
                try
                {
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Start("");
                    });
                    curControlDev.DeviceEpoint = 1;
                    bool is_ok = await GetBindName(curControlDev);
                    if (!is_ok)
                    {
                        Application.RunOnMainThread(() =>
                        {

                            new Tip
                            {
                                MaxWidth = 150,
                                Text = Shared.Language.StringByID(Shared.R.MyInternationalizationString.GwResponseOvertime) + "(5007_2)",
                                Direction = AMPopTipDirection.Bottom,
                                CloseTime = 1
                            }.Show(CommonPage.Instance);
                        });
                        return;
                    }
                    // A null result is replaced by a default PanelProximitySensorInfo, so later
                    // reads of enable do not meet null, and CloseProgressBar is called with
                    // ShowReLoadMode.YES before returning.
                    ZigBee.Device.Panel.PanelProximitySensorInfo myObj = await RenvetoDevicePanelLogic.Current.GetDeviceProximitySensorsSettion(curControlDev);
                    proximitySensorsInfo = myObj;
                    if (proximitySensorsInfo == null)
                    {
                        proximitySensorsInfo = new ZigBee.Device.Panel.PanelProximitySensorInfo();
                        CloseProgressBar(ShowReLoadMode.YES);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    string ss = ex.Message;
                }
                finally
                {
                    Application.RunOnMainThread(() =>
                    {
                        InitTopRightMenu();
                        InitMiddleFrame();
                        CommonPage.Loading.Hide();
                    });
                }
            });
        }

        /// <summary>
        /// The method returns true whenever the bind model has response data, even if no bound
        /// device is stored locally, and false only when the model or its data is null. Each entry
        /// is resolved by MAC and endpoint, and entries whose device is unknown are skipped. Later
        /// entries overwrite earlier ones, so the last match for each cluster wins.
        /// </summary>
        private async Task<bool> GetBindName(ZigBee.Device.CommonDevice curControlDev)
        {
            bool isSucceed = false;
            var model = RenvetoDeviceBindLogic.Current.GetDeviceBindAsync(curControlDev);
            if (model != null && model.getAllBindResponseData != null)
            {
                // The full bind list is kept in the field, and the name and device fields are only
                // ever set here, never cleared, so values from an earlier load remain when a later
                // list lacks a match.
                this.bindList = model.getAllBindResponseData.BindList;
                foreach (var item in bindList)
                {
                    var device = LocalDevice.Current.GetDevice(item.BindMacAddr, item.BindEpoint);
                    if (device != null)
                    {
                        // The classification of this single bound device, used only to spot
                        // AirQualitySensor.
                        var deviceEpoint = LocalDevice.Current.GetMyDeviceEnumInfo(new List<ZigBee.Device.CommonDevice> { device });
                        // Example: a TemperatureSensor with SensorDiv 1 bound on 1026 gets its
                        // plain endpoint name. If its concrete type is also AirQualitySensor, the
                        // next block runs afterwards and overwrites the name with the "-" and
                        // TemperatureSensor suffix.
                        if (device.Type == ZigBee.Device.DeviceType.TemperatureSensor)
                        {
                            ZigBee.Device.TemperatureSensor myObj = device as ZigBee.Device.TemperatureSensor;
                            if (myObj.SensorDiv == 1 && item.BindCluster == 1026)//1026 温度
                            {
                                bindTemperatureName = LocalDevice.Current.GetDeviceEpointName(device);
                                bindTemperatureDev = device;
                            }
                            if (myObj.SensorDiv == 2 && item.BindCluster == 1029)//1029 湿度
                            {
                                bindHumidityName = LocalDevice.Current.GetDeviceEpointName(device);
                                bindHumidityDev = device;
                            }
                            if (deviceEpoint.ConcreteType == DeviceConcreteType.AirQualitySensor)//温湿度-传感器
                            {
                                if (item.BindCluster == 1026)//1026 温度
                                {
                                    bindTemperatureName = LocalDevice.Current.GetDeviceEpointName(device) +"-"+ Language.StringByID(Shared.R.MyInternationalizationString.TemperatureSensor);
                                    bindTemperatureDev = device;
                                }
                                if (item.BindCluster == 1029)//1029 湿度
                                {
                                    bindHumidityName = LocalDevice.Current.GetDeviceEpointName(device) + "-" + Language.StringByID(Shared.R.MyInternationalizationString.HumiditySensor);
                                    bindHumidityDev = device;
                                }
                            }
                        }
                        // A FreshAirHumiditySensor becomes the humidity source whatever
                        // BindCluster it was bound on.
                        if (device.Type == ZigBee.Device.DeviceType.FreshAirHumiditySensor)
                        {
                            bindHumidityName = LocalDevice.Current.GetDeviceEpointName(device);
                            bindHumidityDev = device;
                        }
                        else if (device.Type == ZigBee.Device.DeviceType.PMSensor)//1026 温度 1029 湿度
                        {
                            if (item.BindCluster == 1026)//1026 温度
                            {
                                bindTemperatureName = LocalDevice.Current.GetDeviceEpointName(device) + "-" + Language.StringByID(Shared.R.MyInternationalizationString.TemperatureSensor);
                                bindTemperatureDev = device;
                            }
                            if (item.BindCluster == 1029)//1029 湿度
                            {
                                bindHumidityName = LocalDevice.Current.GetDeviceEpointName(device) + "-" + Language.StringByID(Shared.R.MyInternationalizationString.HumiditySensor);
                                bindHumidityDev = device;
                            }
                        }
                    }
                }
                isSucceed = true;
            }
            return isSucceed;
        }

        /// <summary>
        /// 简-设置邻近传感器是否打开
        /// </summary>
        /// <param name="curControlDev"></param>
        private void SetProximitySensor(ZigBee.Device.CommonDevice curControlDev)
        {
            // The enable value is sent on a worker task with the loading indicator shown. The
            // finally block hides it whether the call succeeded, failed or threw, and the result
            // causes no other effect.
            Task.Run(async () =>
            {
                try
                {
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Start("");
                    });
                    bool is_ok = await RenvetoDevicePanelLogic.Current.SetProximitySensorStatus(curControlDev, proximitySensorsInfo.enable);
                    if (is_ok == false)
                    {
                        return;
                    }
                }
                catch (Exception ex)
                {
                    string ss = ex.Message;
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

        private void AddAirSwitchFunctionTypeRow()
        {
            // Added only when the MAC has exactly one device and that device is OnOffOutput or
            // AirSwitch. DeviceFunctionTypeRowControl handles its own clicks, and it is disabled
            // in template mode.
            if (listNewDevice.Count != 1)
            {
                return;
            }
            if (listNewDevice[0].Type != ZigBee.Device.DeviceType.OnOffOutput && listNewDevice[0].Type != ZigBee.Device.DeviceType.AirSwitch)
            {
                return;
            }
            DeviceFunctionTypeRowControl row = new DeviceFunctionTypeRowControl(listNewDevice[0], listview.rowSpace / 2);
            listview.AddChidren(row);
            row.InitControl();
            row.AddBottomLine();
            if (Config.Instance.Home.IsShowTemplate)
            {
                row.CanClick = false;
            }
        }

        /// <summary>
        /// 通用设备信息
        /// </summary>
        private void AddGeneralInformationRow()
        {
            string label = Language.StringByID(Shared.R.MyInternationalizationString.uGeneralInformation);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            btnSwitch.AddRightArrow();
            btnSwitch.AddBottomLine();

            // The general information form is opened by MAC rather than by device, so it covers
            // the whole unit.
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                DeviceGeneralInformationForm myForm = new DeviceGeneralInformationForm();
                myForm.AddForm(listNewDevice[0].DeviceAddr);
            };
        }

        /// <summary>
        /// 空调-网关模式型号版本
        /// </summary>
        private void AddAirConditionerModelVersionRow()
        {
            // The row first shows the cached AcModelVersion when the first device is an AC, then
            // ReadAirConditionerVersion refreshes it from the gateway. Storing the view in the
            // field lets FormActionAgainEvent refresh it again later.
            if (deviceEnumInfo.ConcreteType != DeviceConcreteType.AirConditioner_ZbGateway)
                return;

            string label = Language.StringByID(Shared.R.MyInternationalizationString.uAirConditionerModelVersion);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            btnSwitch.UseClickStatu = false;
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            btnAirConditionerVersion = btnSwitch.AddMostRightView(string.Empty, 900);
            if (listNewDevice[0] is ZigBee.Device.AC)
            {
                btnAirConditionerVersion.Text = ((ZigBee.Device.AC)listNewDevice[0]).AcModelVersion; 
            }
            
            btnSwitch.AddBottomLine();
            ReadAirConditionerVersion();
        }

        /// <summary>
        /// 固件升级
        /// </summary>
        private void AddFirmwareUpdateRow()
        {
            // No OTA device for the MAC means no row. The OTA device found here is also the one
            // whose version is checked.
            var oTADevice = LocalDevice.Current.GetOTADevice(listNewDevice[0].DeviceAddr);
            if (oTADevice == null)
                return;
            string label = Language.StringByID(Shared.R.MyInternationalizationString.uFirmwareUpdate);
            FrameRowControl btnSwitch = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(btnSwitch);
            btnSwitch.AddLeftCaption(label);
            btnSwitch.AddRightArrow();
            btnSwitch.AddBottomLine();
            // The new-version badge is hidden until SetDeviceVersionInfo finds a newer firmware,
            // and it is bound to the row's events.
            PicViewControl btnNewVersion = new PicViewControl(Dimension.px78, Dimension.px55);
            btnNewVersion.UnSelectedImagePath = "Item/NewVersion.png";
            btnNewVersion.Visible = false;
            btnNewVersion.X = Application.GetRealWidth(242);
            btnNewVersion.Y = Application.GetRealHeight(23);
            btnSwitch.AddChidren(btnNewVersion, ChidrenBindMode.BindEvent);

            // For the air-conditioner gateway the badge visibility is passed to
            // ACZbGatewayUpdateMenuForm before it is hidden. Other devices open
            // DeviceFirmwareUpdateForm with the MAC, and on both paths the badge is hidden after
            // the click.
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                if (deviceEnumInfo.ConcreteType != DeviceConcreteType.AirConditioner_ZbGateway)
                {
                    DeviceFirmwareUpdateForm myForm = new DeviceFirmwareUpdateForm();
                    myForm.AddForm(listNewDevice[0].DeviceAddr);
                }
                else
                {
                    DeviceAirConditioner.ACZbGatewayUpdateMenuForm myForm = new DeviceAirConditioner.ACZbGatewayUpdateMenuForm();
                    myForm.AddForm(listNewDevice[0], btnNewVersion.Visible);
                }
                btnNewVersion.Visible = false;
            };
            // The version check talks to the gateway, so it is skipped in virtual and template
            // homes, where the badge stays hidden.
            if (!Config.Instance.Home.IsVirtually && !Config.Instance.Home.IsShowTemplate)
            {
                SetDeviceVersionInfo(btnNewVersion, oTADevice);
            }
        }
        /// <summary>
        /// 通过接口查询设备版本-并查询固件是否有更新
        /// </summary>
        /// <param name="btnNewVersion"></param>
        /// <param name="oTADevice"></param>
        private void SetDeviceVersionInfo(PicViewControl btnNewVersion, ZigBee.Device.OTADevice oTADevice)
        {
            // On a worker thread, a listener named "SetDeviceVersionInfo" is registered for
            // cluster 25 reports from the OTA endpoint before SetFirmwareVersionComand is sent, so
            // the reply cannot arrive before anyone is listening. The listener is removed whether
            // or not a report came.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                bool receiveImageInfo = false;
                string checkKey = LocalDevice.Current.GetDeviceMainKeys(oTADevice.DeviceAddr, oTADevice.DeviceEpoint);
                RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("SetDeviceVersionInfo", ReceiveComandDiv.A设备属性上报, (report) =>
                {
                    if (report.DeviceStatusReport.CluterID == 25)
                    {
                        string deviceKeys = LocalDevice.Current.GetDeviceMainKeys(report.DeviceAddr, report.DeviceEpoint);
                        if (checkKey == deviceKeys)
                        {
                            receiveImageInfo = true;
                        }
                    }
                });
                RenvetoDeviceImageInfoLogic.Current.SetFirmwareVersionComand(oTADevice);
                // The thread polls at most 5 times, 300 ms each, so it waits about 1.5 s before
                // going on without a report. Example: a report during the second sleep sets the
                // flag and the loop exits after two sleeps.
                int outCount = 5;
                while (!receiveImageInfo && outCount > 0)
                {
                    System.Threading.Thread.Sleep(300);
                    outCount--;
                }
                RenvetoGatewayReceiveLogic.Current.RemoveEvent("SetDeviceVersionInfo");


                // The OTA device is read again from LocalDevice, so the comparison uses the values
                // stored after any report. The badge shows only when the newest known version is
                // strictly greater than ImgVersion. Example: ImgVersion 3 with newest 5 shows it,
                // while an equal version or a null result does not.
                oTADevice = LocalDevice.Current.GetOTADevice(listNewDevice[0].DeviceAddr);
                int index = RenvetoFirmwareUpdateLogic.AddFirmwareVersionInfo(FirmwareLevelType.A设备, oTADevice.HwVersion.ToString(), oTADevice.ImgTypeId.ToString());
                FirmwareVersionInfo newVersion = RenvetoFirmwareUpdateLogic.GetFirmwareMostVersionInfo(FirmwareLevelType.A设备, oTADevice.HwVersion.ToString(), oTADevice.ImgTypeId.ToString(), oTADevice.ImgVersion);
                if (newVersion != null && newVersion.FirmwareVersion > oTADevice.ImgVersion)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        if (btnNewVersion != null)
                        {
                            btnNewVersion.Visible = true;
                        }
                    }, ShowErrorMode.NO);
                }
            }, ShowErrorMode.NO);
        }

        #endregion

        #region 视图事件
        /// <summary>
        /// 修改名称
        /// </summary>
        private void DeviceReName(string i_deviceName, bool closeForm)
        {
            // The name is trimmed again because the input handler passes untrimmed text. On
            // failure the method returns quietly and the page stays open. On success the page
            // either closes or shows the rename-success tip.
            string newName = i_deviceName.Trim();
            bool is_ok = LocalDevice.Current.ReMacName(listNewDevice, newName);
            if (!is_ok)
            {
                return;
            }
            if (closeForm)
            {
                CloseForm();
            }
            else
            {
                string tipStr = Language.StringByID(Shared.R.MyInternationalizationString.uDeviceReNoteSuccess);
                ShowMassage(ShowMsgType.Tip, tipStr);
            }
        }

        /// <summary>
        /// 右上角菜单窗口
        /// </summary>
        private void InitTopRightMenu()
        {
            // Template mode gets no menu button. InitBindInfo calls this method again during its
            // rebuild.
            if (Config.Instance.Home.IsShowTemplate) return;
            MostRightIconControl btnSwitch = new MostRightIconControl(Dimension.px69, Dimension.px69);
            btnSwitch.UnSelectedImagePath = "Item/More.png";
            topFrameLayout.AddChidren(btnSwitch);
            btnSwitch.InitControl();
            btnSwitch.ButtonClickEvent += new Action<object, MouseEventArgs>((sender, e) =>
            {
                ShowTopRightMenu();
            });
        }
        /// <summary>
        /// 弹出右上角菜单列表
        /// </summary>
        private void ShowTopRightMenu()
        {
            // is_show decides the fixed-position row and the menu size. Rows are added in order:
            // fixed position when supported, delete, then sync when the same check passes again.
            // Delete and sync do nothing in a virtual home, and delete asks for confirmation
            // first.
            bool is_show = LocalDevice.Current.DeviceIsCanFixedPosition(listNewDevice[0]);

            TopRightMenuControl menu = null;
            if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleMultifunction)
            {
                //简三项菜单
                menu = new TopRightMenuControl(3, 1);
            }
            else
            {
                // The menu height counts rows: delete always, and fixed position and sync only
                // when supported. The simple multifunction panel reserves three rows.
                menu = new TopRightMenuControl(is_show ? 3 : 1, 1);
            }
            string MenuStr = string.Empty;
            if (is_show)
            {
                MenuStr = Language.StringByID(Shared.R.MyInternationalizationString.uFixedPosition);
                menu.AddRowMenu(MenuStr, "Item/FixedPosition.png", "Item/FixedPositionSelected.png", new Action(() =>
                {
                    LocalDevice.Current.SetFixedPositionCommand(listNewDevice[0], true);
                }));
            }
            MenuStr = Language.StringByID(Shared.R.MyInternationalizationString.uDelete);
            menu.AddRowMenu(MenuStr, "Item/DeleteIcon2.png", "Item/DeleteIcon2Selected.png", new Action(() =>
            {
                if (Config.Instance.Home.IsVirtually)
                    return;
                string msg = Language.StringByID(Shared.R.MyInternationalizationString.uDeleteDeviceMsg);
                ShowMassage(ShowMsgType.Confirm, msg, new Action(() =>
                {
                    DoDeleteDevice();
                }));
            }));
            MenuStr = Language.StringByID(Shared.R.MyInternationalizationString.Synchronization);
            if (LocalDevice.Current.DeviceIsCanFixedPosition(listNewDevice[0]))
            {
                menu.AddRowMenu(MenuStr, "", "Item/SynchronizationSelected.png", new Action(() =>
                {
                    if (Config.Instance.Home.IsVirtually)
                        return;
                    SynchronizationDevice();
                }));
            }
        }

        #region 右上角菜单事件
        /// <summary>
        /// 执行删除设备  
        /// </summary>
        private void DoDeleteDevice()
        {
            // Deletion runs on a worker thread behind the progress bar. The page closes, on the
            // main thread, only when DeleteDevice reports success.
            RenvetoThreadLogic.Current.RunThread(async () =>
            {
                ShowProgressBar("");
                bool ok = await LocalDevice.Current.DeleteDevice(listNewDevice);
                CloseProgressBar(ShowReLoadMode.NO);
                if (!ok)
                    return;
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    CloseForm();
                });
            });
        }

        /// <summary>
        /// 同步设备  
        /// </summary>
        private void SynchronizationDevice()
        {
            // The device list is synchronised behind the progress bar. The result is not used
            // beyond closing the bar.
            RenvetoThreadLogic.Current.RunThread(async () =>
            {
                ShowProgressBar("");
                bool ok = await LocalDevice.Current.SynchronizationDevice(listNewDevice);
                CloseProgressBar(ShowReLoadMode.NO);
            });
        }

        #endregion

        #endregion

        #region 事件 
        /// <summary>
        /// 窗口关闭前
        /// </summary>
        public override void CloseFormBefore()
        {
            // Both named listeners are removed even if they were never registered. When
            // AddDeviceTypeListForm is open, DeviceListMainForm is asked to refresh the row for
            // this MAC before the base method runs.
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("HandPullControl");
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("SetDeviceVersionInfo");
            if (UserCenterResourse.DicActionForm.ContainsKey("AddDeviceTypeListForm"))
                LoadFormMethodByName("DeviceListMainForm", "RefreshDeviceRow", listNewDevice[0].DeviceAddr);
            base.CloseFormBefore();
        }

        /// <summary>
        /// 设备硬件和固件信息
        /// </summary>
        private void RefreshHardFirmwareInfo()
        {
            // No hardware info is read for devices with a DriveCode above zero, or in template
            // mode.
            if (listNewDevice[0].DriveCode > 0 || Config.Instance.Home.IsShowTemplate)
            {
                return;
            }
            RenvetoDeviceHardInfoLogic.Current.SetAllHardFirmwareInfoToDevice(listNewDevice[0]);
        }

        /// <summary>
        /// Each time this override runs, the air-conditioner version is read again, and 0 is
        /// returned. Devices without the version row are unaffected, since the read returns early.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            ReadAirConditionerVersion();
            return 0;
        }

        /// <summary>
        /// 读取空调版本
        /// </summary>
        private void ReadAirConditionerVersion()
        {
            // The label shows "getting" and later "failed" only when no version is cached, so a
            // cached value stays visible when the read fails. On success, dashes are removed,
            // turning "1-2-3" into "123", and the result is stored on the AC device and saved with
            // ReSave before the label changes on the main thread.
            if (btnAirConditionerVersion == null)
            {
                return;
            }
            if (Config.Instance.Home.IsShowTemplate || Config.Instance.Home.IsVirtually)
            {
                return;
            }                        
            bool notVersion = true;
            if (listNewDevice[0] is ZigBee.Device.AC)
            {
                notVersion = ((ZigBee.Device.AC)listNewDevice[0]).AcModelVersion == string.Empty;
            }
            if (notVersion)
            {
                btnAirConditionerVersion.Text = Shared.Language.StringByID(Shared.R.MyInternationalizationString.uGetting);
            }
            RenvetoThreadLogic.Current.RunThread(async () =>
            {
                var model = await RenvetoDeviceAirConditionerLogic.Current.ReadACFirewareVersionAsync(listNewDevice[0]);
                if (model == null || model.readACFirewareVersionResponData == null || model.readACFirewareVersionResponData.Status != 0)
                {
                    if (notVersion)
                    {
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            btnAirConditionerVersion.Text = Shared.Language.StringByID(Shared.R.MyInternationalizationString.uGettingFail);
                        });
                    }
                    return;
                }
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    string firewareVersion = model.readACFirewareVersionResponData.FirewareVersion.Replace("-", string.Empty);
                    if (listNewDevice[0] is ZigBee.Device.AC)
                    {
                        ((ZigBee.Device.AC)listNewDevice[0]).AcModelVersion = firewareVersion;
                        listNewDevice[0].ReSave();
                    }  
                    btnAirConditionerVersion.Text = firewareVersion;
                    
                });
            });
        }

        /// <summary>
        /// 判断 是否显示 选择网络菜单 
        /// </summary>
        private bool CheckCanShowFunctionSettionRow()
        {
            // Returns false for these three concrete types and true for all others. AddAllMenuRow
            // uses the result to decide whether a function settings row is offered in its default
            // branch.
            if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir 
                || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FourButtonScene
                || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_TwoButtonCurtain)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
