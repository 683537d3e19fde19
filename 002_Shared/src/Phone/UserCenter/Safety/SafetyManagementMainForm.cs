/*
 * Shows the security management screen: an arming control on top and two tabs below, one listing
 * sensor status rows and one listing sensor alarm logs grouped by day and zone. ShowForm sets the
 * title and clears the body, then InitAllMemoryData waits for the main gateway and refreshes
 * safeguard data from it before building the arming control, the tabs and the sensor list on the
 * main thread. Each tab rebuild first removes the named gateway listeners, clears the key-to-row
 * map and empties the content frame, then loads data on a worker thread and draws on the main
 * thread. The alarm listener, the background online check and the public push methods find rows
 * through that map.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Security;
using System.Timers;
using System.Security.Cryptography;
using Shared.Common;
using Shared.Phone.UserCenter.UserMain;

using ZigBee.Device;
using static ZigBee.Device.Safeguard;
using Newtonsoft.Json;
using MQTTnet;
using MQTTnet.Protocol;

namespace Shared.Phone.UserCenter.Safety
{
    /// <summary>
    /// 安防管理
    /// </summary>
    public class SafetyManagementMainForm : EditorCommonForm
    {
        /// <summary>
        /// 主frame
        /// </summary>
        private NormalFrameLayout frameLayoutDraw;
        /// <summary>
        /// 安保Control
        /// </summary>
        private SafetyMasterControl garrisonControl;


        /// <summary>
        /// 安防日志View
        /// </summary>
        private SafeguardLogControl TodaySafeguardFrame;
        /// <summary>
        /// 其他日期的安防日志View
        /// </summary>
        private FrameLayout otherDaySafeguardFrame;
        /// <summary>
        /// 显示本窗体
        /// </summary>
        public void ShowForm()
        {
            // Opening the form only sets the title and starts the layout; all data loading and
            // drawing happen asynchronously from InitMiddleFrame.
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.SafetyManagement));

            InitMiddleFrame();
        }


        /// <summary>
        /// 初始化内容frame
        /// </summary>
        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            // The top-right icons are added before the data load starts, so the shortcut and menu
            // icons are usable even if the gateway check fails.
            InitTopRightIcon();
            InitAllMemoryData();
        }
        /// <summary>
        /// 1 安防日志 2 传感器信息
        /// </summary>
        private int TabSelectIndex = 2;
        /// <summary>
        /// 初始化tab切换控件
        /// </summary>
        private void InitTabSwitchControl()
        {

            FrameLayout TabSwitchFrame = new FrameLayout();
            // The rounded panel sits at Y 444 below the arming control and is 1300 units tall;
            // only its top two corners are rounded.
            TabSwitchFrame.Height = Application.GetRealHeight(1300);
            TabSwitchFrame.Y = Application.GetRealHeight(444);
            TabSwitchFrame.BackgroundColor = 0xA1FFFFFF;
            TabSwitchFrame.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            this.bodyFrameLayout.AddChidren(TabSwitchFrame);
            //外边框
            frameLayoutDraw = new NormalFrameLayout();
            frameLayoutDraw.Y = Application.GetRealHeight(181);
            // The tab headers take the top 181 units of the panel, so the content frame gets the
            // remaining height.
            frameLayoutDraw.Height = TabSwitchFrame.Height - Application.GetRealHeight(181);
            TabSwitchFrame.AddChidren(frameLayoutDraw);
            #region 两个button
            // This button is never added to the layout; it only measures how wide each tab label
            // is at size 16 bold, so both headers fit their label in its largest style.
            ButtonBase btnSensorTextString = new ButtonBase();
            btnSensorTextString.TextSize = 16;
            btnSensorTextString.IsBold = true;
            btnSensorTextString.TextID = R.MyInternationalizationString.uSecurityLog;
            // Each tab width is the label width plus 30 units of padding; waightRight holds the
            // log label width and waightLeft the sensor label width.
            int waightRight = btnSensorTextString.GetRealWidthByText() + Application.GetRealWidth(30);//log字符的宽度
            btnSensorTextString.TextID = R.MyInternationalizationString.uSensorStatu;
            int waightLeft = btnSensorTextString.GetRealWidthByText() + Application.GetRealWidth(30);//传感器字符的宽度
            FrameLayoutStatuControl frameLogSignal = new FrameLayoutStatuControl(0);
            frameLogSignal.UseClickStatu = false;
            frameLogSignal.Height = Application.GetRealHeight(123);
            frameLogSignal.Width = waightRight;
            // Centres the pair of tabs as one block: for example a 1080-wide panel with tab widths
            // 200 and 260 gives X = (1080 - 200 - 260) / 2 = 310, and the sensor tab then starts
            // at 510.
            frameLogSignal.X = (TabSwitchFrame.Width - waightRight - waightLeft) / 2;
            frameLogSignal.Y = Application.GetRealHeight(58);
            TabSwitchFrame.AddChidren(frameLogSignal);
            //button
            NormalViewControl btnLog = new NormalViewControl(100, 63, true);
            btnLog.Width = frameLogSignal.Width;
            btnLog.TextAlignment = TextAlignment.Center;
            btnLog.TextID = R.MyInternationalizationString.uSecurityLog;
            btnLog.TextColor = UserCenterColor.Current.TextGrayColor3;
            frameLogSignal.AddChidren(btnLog, ChidrenBindMode.BindEvent);
            //线
            NormalViewControl btnLogLine = new NormalViewControl(40, 10, true);
            btnLogLine.Y = Application.GetRealHeight(86);
            btnLogLine.Gravity = Gravity.CenterHorizontal;
            btnLogLine.Radius = (uint)Application.GetRealHeight(10) / 2;
            btnLogLine.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
            frameLogSignal.AddChidren(btnLogLine, ChidrenBindMode.BindEvent);
            // The log underline starts hidden because TabSelectIndex starts at 2, the sensor tab.
            btnLogLine.Visible = false;

            FrameLayoutStatuControl frameSensorSignal = new FrameLayoutStatuControl(0);
            frameSensorSignal.UseClickStatu = false;
            frameSensorSignal.Height = frameLogSignal.Height;
            frameSensorSignal.Width = waightLeft;
            frameSensorSignal.X = frameLogSignal.Right;
            frameSensorSignal.Y = frameLogSignal.Y;
            TabSwitchFrame.AddChidren(frameSensorSignal);
            //button
            NormalViewControl btnSensor = new NormalViewControl(100, 63, true);
            btnSensor.Width = frameSensorSignal.Width;
            btnSensor.TextID = R.MyInternationalizationString.uSensorStatu;
            btnSensor.TextSize = 16;
            btnSensor.TextAlignment = TextAlignment.Center;
            btnSensor.TextColor = UserCenterColor.Current.TextColor2;
            btnSensor.IsBold = true;
            frameSensorSignal.AddChidren(btnSensor, ChidrenBindMode.BindEvent);
            //线
            NormalViewControl btnSensorLine = new NormalViewControl(40, 10, true);
            btnSensorLine.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
            btnSensorLine.Y = btnLogLine.Y;
            btnSensorLine.Gravity = Gravity.CenterHorizontal;
            btnSensorLine.Radius = (uint)Application.GetRealHeight(10) / 2;
            frameSensorSignal.AddChidren(btnSensorLine, ChidrenBindMode.BindEvent);

            #endregion 两个button
            // Selecting the log tab swaps the header styles and underlines, then stores the index
            // before rebuilding, because SetSafeguardLogToForm returns at once unless
            // TabSelectIndex is 1.
            frameLogSignal.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                btnSensor.TextColor = UserCenterColor.Current.TextGrayColor3;
                btnSensor.TextSize = 14;
                btnSensor.IsBold = false;

                btnLog.TextColor = UserCenterColor.Current.TextColor2;
                btnLog.TextSize = 16;
                btnLog.IsBold = true;

                btnLogLine.Visible = true;
                btnSensorLine.Visible = false;

                TabSelectIndex = 1;
                SetSafeguardLogToForm();
            };
            // The sensor tab handler mirrors the log one; the index must be 2 before
            // SetSensorDataToForm runs or that method does nothing.
            frameSensorSignal.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                btnSensor.TextColor = UserCenterColor.Current.TextColor2;
                btnSensor.TextSize = 16;
                btnSensor.IsBold = true;


                btnLog.TextColor = UserCenterColor.Current.TextGrayColor3;
                btnLog.TextSize = 14;
                btnLog.IsBold = false;

                btnLogLine.Visible = false;
                btnSensorLine.Visible = true;

                TabSelectIndex = 2;
                SetSensorDataToForm();
            };
        }
        /// <summary>
        /// 初始化最右边图标
        /// </summary>
        private void InitTopRightIcon()
        {
            MostRightIconControl btnShortCut = new MostRightIconControl(69, 69);
            btnShortCut.UnSelectedImagePath = "Safeguard/SafetyShortcut.png";
            btnShortCut.SelectedImagePath = "Safeguard/SafetyShortcutSelected.png";
            // Only users whose AuthorityNo is 1 or 2 get the extra menu icon; for them the
            // shortcut icon moves left to X 855 to leave room for it.
            if (UserCenterResourse.UserInfo.AuthorityNo == 1
                || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                btnShortCut.X = Application.GetRealWidth(855);
                MostRightIconControl moreControl = new MostRightIconControl(69, 69);
                moreControl.UnSelectedImagePath = "Item/More.png";
                this.topFrameLayout.AddChidren(moreControl);
                moreControl.InitControl();
                moreControl.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
                {
                    // The popup holds two rows: the garrison area list and the password settings.
                    TopRightMenuControl menu = new TopRightMenuControl(2, 2, null);
                    string garrisonTitle = Language.StringByID(R.MyInternationalizationString.uGarrisonAreaList);
                    menu.AddRowMenu(garrisonTitle, "Item/GarrisonList.png", "Item/GarrisonListSelected.png", delegate ()
                    {
                        // Both menu rows pass through the secondary security check: the first
                        // callback opens the requested form, the second asks the user to confirm
                        // and then opens the second-authentication setup form.
                        RenvetoCheckLogic.Current.CheckSecondarySecurity(delegate ()
                        {
                            GarrisonAreaListMenuForm form = new GarrisonAreaListMenuForm();
                            form.AddForm();
                        }, delegate ()
                        {
                            // The localized message contains a {0} placeholder that is replaced
                            // with a line break so the alert shows on two lines.
                            string alert = Language.StringByID(R.MyInternationalizationString.uGotoCenterAndSetSecondAuthentication).Replace("{0}", "\r\n");
                            this.ShowMassage(ShowMsgType.Confirm, alert, delegate ()
                            {
                                SecondAuthenticationForm form = new SecondAuthenticationForm();
                                form.AddForm();
                            });
                        });
                    }, true);
                    string pswTitle = Language.StringByID(R.MyInternationalizationString.uPasswordSettion);
                    menu.AddRowMenu(pswTitle, "Item/PswSettion.png", "Item/PswSettionSelected.png", delegate ()
                    {
                        RenvetoCheckLogic.Current.CheckSecondarySecurity(delegate ()
                        {
                            PasswordMenuForm form = new PasswordMenuForm();
                            form.AddForm();
                        }, delegate ()
                        {
                            string alert = Language.StringByID(R.MyInternationalizationString.uGotoCenterAndSetSecondAuthentication).Replace("{0}", "\r\n");
                            this.ShowMassage(ShowMsgType.Confirm, alert, delegate ()
                            {
                                SecondAuthenticationForm form = new SecondAuthenticationForm();
                                form.AddForm();
                            });
                        });
                    }, true);


                };
            }
            this.topFrameLayout.AddChidren(btnShortCut);
            btnShortCut.InitControl();
            // The icon's selected state mirrors the saved SafetyShortcut option when the form
            // opens.
            if (UserCenterResourse.ResidenceOption.SafetyShortcut == true)
            {
                btnShortCut.IsSelected = true;
            }
            // Each click asks for confirmation and then flips the saved option, saves it, updates
            // the icon and flags the user page to rebuild all its forms so the shortcut appears or
            // disappears there.
            btnShortCut.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {

                if (btnShortCut.IsSelected == true)
                {
                    ShowMassage(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.uCancelSafetyShortcutMsg), delegate ()
                    {
                        UserCenterResourse.ResidenceOption.SafetyShortcut = false;
                        UserCenterResourse.ResidenceOption.Save();
                        btnShortCut.IsSelected = false;
                        Shared.Phone.UserView.UserPage.Instance.RefreshAllForm = true;
                    });
                }
                else
                {
                    ShowMassage(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.uCreatSafetyShortcutMsg), delegate ()
                    {
                        UserCenterResourse.ResidenceOption.SafetyShortcut = true;
                        UserCenterResourse.ResidenceOption.Save();
                        btnShortCut.IsSelected = true;
                        Shared.Phone.UserView.UserPage.Instance.RefreshAllForm = true;
                    });
                }
            };
        }

        /// <summary>
        /// 初始化所有数据
        /// </summary>
        private async void InitAllMemoryData()
        {
            ShowProgressBar("");
            this.SetProgressValue(Language.StringByID(R.MyInternationalizationString.uConnectToGatewayPleaseWait));
            bool isSuccess = false;

            //获取主网关
            isSuccess = await this.CheckMainGateway();

            //判断是否有主网关
            if (isSuccess == false)
            {
                // ShowReLoadMode.YES closes the progress bar while leaving the reload option on,
                // so the user can try the load again after a gateway timeout.
                this.CloseProgressBar(ShowReLoadMode.YES);
                string alert = Language.StringByID(R.MyInternationalizationString.uGatewayResponseTimeOut);
                this.ShowMassage(ShowMsgType.Tip, alert);

                return;
            }
            //从网关获取信息
            this.SetProgressValue(Language.StringByID(R.MyInternationalizationString.uGarrisonInfoInittingPleaseWait));
            // A failed refresh from the gateway closes the progress bar in reload mode without
            // showing a tip here.
            isSuccess = await RenvetoSafeguardLogic.Current.ReFreshByGateway();

            if (isSuccess == false)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return;
            }

            this.CloseProgressBar(ShowReLoadMode.NO);
            //布防布局先初始化
            RenvetoThreadLogic.Current.RunMain(delegate ()
            {
                garrisonControl = new SafetyMasterControl();

                garrisonControl.Y = Application.GetRealHeight(46);
                this.bodyFrameLayout.AddChidren(garrisonControl);
                garrisonControl.InitControl();

                //主体布局
                this.InitTabSwitchControl();
                //显示传感器数据
                SetSensorDataToForm();
            }, ShowErrorMode.YES);
        }
        /// <summary>
        /// 检查主网关
        /// </summary>
        /// <returns></returns>
        private async Task<bool> CheckMainGateway()
        {
            // Polls every 500 ms for the main gateway. The count is checked right after each wait,
            // so after the tenth wait, about five seconds, the method returns false even if the
            // gateway appeared during that last wait.
            int count = 0;
            while (ZbGateway.MainGateWay == null)
            {
                await Task.Delay(500);
                count++;
                if (count == 10)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 窗体关闭之前
        /// </summary>
        public override void CloseFormBefore()
        {
            // The listeners are removed before the base close so the gateway receive logic stops
            // calling back into this closed form's rows.
            RemoveAllListenEvent();
            base.CloseFormBefore();
        }

        /// <summary>
        /// 移除所有监听事件
        /// </summary>
        void RemoveAllListenEvent()
        {
            // Listeners are removed by the same names used when they are added; removing them
            // before each tab rebuild keeps only one callback registered under each name.
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("SafetyManagementMainFormAlarm");
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("SafetyManagementMainFormReceivePushOnline");
        }
        #region 传感器布局显示
        /// <summary>
        /// 窗体对象
        /// </summary>
        readonly Dictionary<string, SafetySensorStatuControl> dicSensorStatuView = new Dictionary<string, SafetySensorStatuControl>();


        /// <summary>
        /// 设置传感器数据到窗体
        /// </summary>
        void SetSensorDataToForm()
        {
            // Returns unless the sensor tab is selected, which lets FormActionAgainEvent and the
            // tab handlers call it without checking first.
            if (this.TabSelectIndex != 2)
            {
                return;
            }
            RemoveAllListenEvent();
            dicSensorStatuView.Clear();
            frameLayoutDraw.RemoveAll();
            // The 35 passed here is the same value the log tab passes as 0 when it builds its
            // list.
            var listView = new VerticalFrameControl(35);
            listView.Height = frameLayoutDraw.Height;
            frameLayoutDraw.AddChidren(listView);

            RenvetoThreadLogic.Current.RunThread(delegate ()
            {
                // Sensor info comes back as a map from zone ID to that zone's sensors, and is read
                // on a worker thread before the rows are drawn on the main thread.
                var dicDevice = RenvetoSafeguardLogic.Current.GetAllSensorDeviceInfo();

                List<CommonDevice> listDevice = new List<CommonDevice>();
                RenvetoThreadLogic.Current.RunMain(delegate ()
                {

                    foreach (int key in dicDevice.Keys)//区域ID
                    {
                        foreach (var item in dicDevice[key])//key区域下的传感器
                        {
                            // If the form has been closed, the return leaves the whole main-thread
                            // callback, so neither the alarm listener nor the online check starts.
                            if (this.Parent == null)
                            {
                                return;
                            }
                            AddSensorStatuRow(listView, key, item);
                            // Collects only devices known locally. AddSensorStatuRow also skips
                            // unknown devices, so this list matches the rows that were drawn.
                            CommonDevice device = Shared.Common.LocalDevice.Current.GetDevice(item.MacAddr, item.Epoint);
                            if (device != null)
                            {
                                listDevice.Add(device);
                            }
                        }
                    }

                    // After all rows are added, the inner table is resized to fit them, with an
                    // extra value of 46.
                    listView.AdjustChidrenFrameHeight(listView.frameTable, Application.GetRealHeight(46));
                    // Listening starts only after the map is filled, so each sensor report can
                    // find its row.
                    StartCheckDeviceAlarm();
                    StartCheckDeviceOnline(listDevice);
                }, ShowErrorMode.YES);
            }, ShowErrorMode.YES);
        }
        /// <summary>
        /// 添加传感器状态行
        /// </summary>
        /// <param name="zoneID"></param>
        void AddSensorStatuRow(VerticalFrameControl listView, int zoneID, ZoneDeviceListData sensorInfo)
        {
            // A sensor with no local device entry gets no row and no map key, so alarm and online
            // updates for it are ignored.
            CommonDevice sensorDevice = LocalDevice.Current.GetDevice(sensorInfo.MacAddr, sensorInfo.Epoint);
            if (sensorDevice == null)
            {
                return;
            }

            SafetySensorStatuControl statuControl = new SafetySensorStatuControl();
            listView.AddChidren(statuControl);
            // The control is added to the list before InitControl is called with the device.
            statuControl.InitControl(sensorDevice);
            statuControl.SetViewShadow(true, 5);
            string key = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(sensorDevice);
            dicSensorStatuView[key] = statuControl;
        }
        //开始检测设备报警
        void StartCheckDeviceAlarm()
        {

            // Registers one named handler for sensor report commands. The handler ignores devices
            // that are not safeguard sensors or have no row, reads the alarm info off the main
            // thread and only changes the row on the main thread.
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("SafetyManagementMainFormAlarm",
                ReceiveComandDiv.A传感器上报, delegate (CommonDevice device)
                {
                    if (!RenvetoSafeguardLogic.Current.IsSensorDeviceExist(device))
                    {
                        return;
                    }
                    string key = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(device);
                    if (!dicSensorStatuView.ContainsKey(key))
                    {
                        return;
                    }
                    var control = dicSensorStatuView[key];
                    IASZoneReportInfo msgInfo = RenvetoAlarmsLogic.Current.GetSensorAlarmInfo(device);
                    RenvetoThreadLogic.Current.RunMain(delegate ()
                    {

                        control?.SetSensoReportInfo(msgInfo);
                    }, ShowErrorMode.YES);

                });
        }

        /// <summary>
        /// 开始检测设备在离线状态
        /// </summary>
        void StartCheckDeviceOnline(List<CommonDevice> listDevice)
        {
            // With no devices there is nothing to poll, and the stored time is left unchanged.
            if (listDevice.Count == 0)
            {
                return;
            }
            // Year 1900 marks that no check has run yet. Otherwise checks are throttled to one per
            // 10 seconds: if the last check began at t and the tab is rebuilt at t+7, nothing
            // runs; at t+12 a new pass starts.
            if (this.oldGetOnlineTime.Year != 1900)
            {
                double spanSecond = (DateTime.Now - this.oldGetOnlineTime).TotalSeconds;
                if (spanSecond < 10)
                {
                    return;
                }
            }
            // The time is stored before the worker starts, so a rebuild during a pass is throttled
            // against the start of that pass.
            this.oldGetOnlineTime = DateTime.Now;
            // Devices are read one at a time with a 50 ms pause between them, and the loop stops
            // as soon as the form has no parent.
            RenvetoThreadLogic.Current.RunThread(delegate ()
            {
                foreach (var device in listDevice)
                {
                    if (this.Parent == null)
                    {
                        return;
                    }
                    var deviceInfo = Shared.Common.LocalDevice.Current.ReadDeviceEpointDeviceInfo(device);
                    if (deviceInfo != null)
                    {
                        this.ReceiveDeviceStatuPush(device, deviceInfo);
                    }
                    Thread.Sleep(50);
                }
            }, ShowErrorMode.NO);
        }
        /// <summary>
        /// 接收推送的设备状态
        /// </summary>
        /// <param name="deviceInfo"></param>
        void ReceiveDeviceStatuPush(CommonDevice device, CommonDevice.DeviceInfoData deviceInfo)
        {
            // Called from the online worker thread; it leaves early once the form is closed.
            if (this.Parent == null)
            {
                return;
            }
            string key = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(device);
            if (dicSensorStatuView.ContainsKey(key))
            {
                var tmpDevice = LocalDevice.Current.GetDevice(key);
                if (tmpDevice == null)
                {
                    return;
                }
                // Nothing changes when the cached online flag already equals the reported one, so
                // only real changes redraw a row. Otherwise the cached device takes the new flag
                // before the row is updated on the main thread.
                if (tmpDevice.IsOnline == deviceInfo.IsOnline)
                {
                    return;
                }
                tmpDevice.IsOnline = deviceInfo.IsOnline;
                var view = dicSensorStatuView[key];
                RenvetoThreadLogic.Current.RunMain(delegate ()
                {
                    // The row shows the result of CheckDeviceIsOnline for the device rather than
                    // the raw reported flag.
                    bool isOnline = Shared.Common.LocalDevice.Current.CheckDeviceIsOnline(device, true);
                    view?.SetOnlineStatu(isOnline);

                }, ShowErrorMode.YES);

            }
        }
        #endregion
        #region  安防日志布局

        /// <summary>
        /// 设置安防日志到窗体
        /// </summary>
        void SetSafeguardLogToForm()
        {
            // Returns unless the log tab is selected; like the sensor builder, it removes
            // listeners and clears the row map before drawing.
            if (TabSelectIndex != 1)
            {
                return;
            }
            RemoveAllListenEvent();
            dicSensorStatuView.Clear();
            frameLayoutDraw.RemoveAll();
            var listView = new VerticalFrameControl(0);
            listView.Height = frameLayoutDraw.Height;
            frameLayoutDraw.AddChidren(listView);

            RenvetoThreadLogic.Current.RunThread(delegate ()
            {
                // Alarm info comes keyed by day string. Only sensor alarms are kept, regrouped by
                // zone ID under each day, and days left with no sensor alarms are dropped.
                var dicTmp = RenvetoAlarmsLogic.Current.GetSafeguardAlarmInfo();
                Dictionary<string, Dictionary<int, List<SafeguardAlarmInfo>>> dicInfo = new Dictionary<string, Dictionary<int, List<SafeguardAlarmInfo>>>();
                foreach (string key in dicTmp.Keys)
                {
                    Dictionary<int, List<SafeguardAlarmInfo>> tmp = new Dictionary<int, List<SafeguardAlarmInfo>>();
                    foreach (var item in dicTmp[key])
                    {
                        if (item.AlarmType != SafeguardAlarmType.Sensor)
                        {
                            continue;
                        }
                        if (!tmp.ContainsKey(item.ZoneId))
                        {
                            tmp[item.ZoneId] = new List<SafeguardAlarmInfo>();
                        }
                        tmp[item.ZoneId].Add(item);
                    }
                    if (tmp.Count > 0)
                    {
                        dicInfo[key] = tmp;
                    }
                }
                dicTmp = null;//释放内存
                RenvetoThreadLogic.Current.RunMain(delegate ()
                {
                    if (this.Parent == null)
                    {
                        return;
                    }
                    // Day keys use the yyyyMMdd format, so today's entries are taken out by that
                    // key and removed from the map so they are not drawn twice.
                    var todayKey = DateTime.Now.ToString("yyyyMMdd");
                    Dictionary<int, List<SafeguardAlarmInfo>> todayInfo = null;
                    if (dicInfo.ContainsKey(todayKey))//如果有今天的数据，就要拿出来第一个View显示
                    {
                        todayInfo = dicInfo[todayKey];
                        dicInfo.Remove(todayKey);//并且要删除
                    }
                    // Today's section is always created, even when todayInfo is still null, so
                    // AddSafeguardLogPushRow always has a section to add new alarms to.
                    this.TodaySafeguardFrame = new SafeguardLogControl();
                    this.TodaySafeguardFrame.Y = Application.GetRealHeight(10);
                    listView.AddChidren(this.TodaySafeguardFrame);
                    this.TodaySafeguardFrame.InitControl(todayKey, todayInfo);
                    //如果还有其他数据，调整Y坐标
                    if (dicInfo.Count > 0)
                    {
                        this.otherDaySafeguardFrame = new FrameLayout();
                        this.otherDaySafeguardFrame.Height = Application.GetRealHeight(10);
                        listView.AddChidren(this.otherDaySafeguardFrame);
                        // The other days are drawn in the map's enumeration order. Each section
                        // after the first starts 35 units below the bottom of the previous one.
                        foreach (string key in dicInfo.Keys)
                        {
                            Dictionary<int, List<SafeguardAlarmInfo>> tmpInfo = dicInfo[key];
                            SafeguardLogControl view = new SafeguardLogControl();
                            if (this.otherDaySafeguardFrame.ChildrenCount > 0)
                            {
                                var top = this.otherDaySafeguardFrame.GetChildren(this.otherDaySafeguardFrame.ChildrenCount - 1).Bottom;
                                view.Y = top + Application.GetRealHeight(35);
                            }
                            this.otherDaySafeguardFrame.AddChidren(view);
                            view.InitControl(key, tmpInfo);
                        }
                        // The holder frame's height is set to the bottom of its last section so
                        // the list can size itself to the full content.
                        this.otherDaySafeguardFrame.Height = this.otherDaySafeguardFrame.GetChildren(this.otherDaySafeguardFrame.ChildrenCount - 1).Bottom;
                    }
                    listView.AdjustTableHeight();
                    StartCheckDeviceAlarm();
                }, ShowErrorMode.YES);
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 添加安保日志推送。
        /// 如果有设备推送，需要判断，是否是子设备响应信息
        /// 如果没有，就表示是本机的第一条推送来了
        /// </summary>
        public void AddSafeguardLogPushRow(CommonDevice device)
        {
            // New log entries are only added while the log tab is shown; the sensor tab reloads
            // its state when rebuilt.
            if (TabSelectIndex != 1)
            {
                return;
            }
            if (RenvetoAlarmsLogic.Current.listSafetyAlarmInfo.Count == 0)
            {
                return;
            }
            // Uses the first entry of the shared alarm list as the new alarm.
            SafeguardAlarmInfo info = RenvetoAlarmsLogic.Current.listSafetyAlarmInfo[0];
            // With a device given, the entry is added only when its address and endpoint give the
            // same main key as that device; with null, the first entry is added without this
            // check.
            if (device != null)//当是UI推送的时候，就判断是不是自己，是自己就更新，不是就不更新
            {
                //是自己的添加
                string keyDevice = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(info.DeviceAddr, info.DeviceEpoint);
                string keyView = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(device);
                if (keyDevice != keyView)
                {
                    return;
                }
            }

            RenvetoThreadLogic.Current.RunMain(delegate ()
            {
                if (this.TodaySafeguardFrame != null)//今天有内容
                {
                    // The returned value is how much today's section grew; 0 or less means nothing
                    // visible was added and no layout change is needed.
                    int AddHeight = this.TodaySafeguardFrame.AddSafeguardAlarmInfo(info);
                    if (AddHeight > 0)//只有大于0的情况下,添加的内容才有意义
                    {
                        if (this.otherDaySafeguardFrame != null)//之前日期的内容存在，将内容下移
                        {
                            // Shifting the other-day holder by the same amount keeps it directly
                            // below the grown section.
                            this.otherDaySafeguardFrame.Y += AddHeight;
                        }
                        //调整内容高度
                        FrameLayout tmpFrame = (FrameLayout)this.TodaySafeguardFrame.Parent;
                        VerticalFrameControl v = (VerticalFrameControl)tmpFrame.Parent;

                        v?.AdjustTableHeight();
                    }
                }
            }, ShowErrorMode.YES);
        }
        #endregion
        /// <summary>
        /// 总开关推送
        /// </summary>
        /// <param name="garrison"></param>
        public void GarrisonModePush(GarrisonMode garrison)
        {
            // Push callbacks may arrive off the UI thread, so the arming icon is updated on the
            // main thread, and only once the arming control exists.
            RenvetoThreadLogic.Current.RunMain(delegate ()
            {
                garrisonControl?.SetIconStatuByGarrisonMode(garrison);
            }, ShowErrorMode.YES);
        }
        /// <summary>
        /// When the form comes back to the front, the arming buttons' visibility is refreshed and
        /// the current tab is rebuilt from fresh data; both builders check the index again, so only
        /// one of them draws.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            this.garrisonControl?.SetButtonVisible();
            if (TabSelectIndex == 1)
            {
                SetSafeguardLogToForm();
            }
            else if (TabSelectIndex == 2)
            {
                SetSensorDataToForm();
            }
            return 1;
        }

        /// <summary>
        /// online检测的锁
        /// </summary>
        object objOnlineLock = new object();
        /// <summary>
        /// 最后一次获取online的时间
        /// </summary>
        DateTime oldGetOnlineTime = new DateTime(1900, 1, 1);
    }
}
