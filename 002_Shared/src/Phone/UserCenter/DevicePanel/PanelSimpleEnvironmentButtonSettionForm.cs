/*
 * Builds the settings page for an environment button panel: a device picture, a list of rows for
 * the air conditioner, fresh air, temperature source, humidity source and brightness, a save
 * button, and a top-right menu when the device allows it. ShowForm stores the panel device and
 * starts InitInfo, which reads the panel's bindings on a background task and fills the bound name
 * and device fields. The page itself is then built synchronously. When the lookup finishes, the
 * rows are rebuilt on the main thread so they show the names found. Each binding row opens a
 * target form for the panel and the currently bound device. That form's callback rewrites the
 * row's right-hand label.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.UserCenter.DeviceBind;
using Shared.Phone.UserView;
using ZigBee.Device;
using static ZigBee.Device.BindObj;

namespace Shared.Phone.UserCenter.DevicePanel
{
    public class PanelSimpleEnvironmentButtonSettionForm : EditorCommonForm
    {
        /// <summary>
        /// Row container returned by InformationEditorControl.InitControl in InitMiddleFrame;
        /// InitMenuRow clears and refills it, so it must be assigned before InitMenuRow runs.
        /// </summary>
        FrameListControl listview;
        /// <summary>
        /// Bound device names shown on the right of each row; an empty value makes the row show the
        /// localized "nothing" text instead.
        /// </summary>
        string bindFreshAirName = string.Empty;
        string bindTemperatureName = string.Empty;
        string bindHumidityName = string.Empty;
        string bindAcName = string.Empty;
        /// <summary>
        /// Holds the bind list of the last endpoint that answered in GetBindName, since each
        /// response replaces it rather than being appended.
        /// </summary>
        public List<BindListResponseObj> bindList = new List<BindListResponseObj>();
        /// <summary>
        /// The panel being configured; each binding row sets its DeviceEpoint before opening the
        /// target form, so after a click it keeps the endpoint of the last row used.
        /// </summary>
        CommonDevice deviceObj;
        /// <summary>
        /// Bound target devices handed to the target forms as the current selection; each stays
        /// null when GetBindName finds no matching target.
        /// </summary>
        CommonDevice bindFreshAirDev;
        CommonDevice bindTemperatureDev;
        CommonDevice bindHumidityDev;
        CommonDevice bindAcDev;

        /// <summary>
        /// Starts the background binding lookup first, then builds the title, body and menu, so the
        /// rows first appear with empty names until InitInfo rebuilds them.
        /// </summary>
        public void ShowForm(CommonDevice i_device)
        {
            deviceObj = i_device;
            InitInfo(deviceObj);
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uPanelSettion) /*"环境面板设置"*/);
            InitMiddleFrame();
            InitTopRightMenu();
        }

        void InitMiddleFrame()
        {
            ClearBodyFrame();
            // The scrolling frame takes the full body height; the picture and the row list are
            // added to its frameTable.
            var middleFrame = new VerticalFrameControl(0);
            middleFrame.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(middleFrame);

            var devPicView = new PicViewControl(426, 426, true);
            devPicView.Y = Application.GetRealHeight(150);
            devPicView.UnSelectedImagePath = "RealDevice/ButtonPanelSimpleEnvironment.png";
            devPicView.Gravity = Gravity.CenterHorizontal;
            middleFrame.frameTable.AddChidren(devPicView);

            var headerControl = new InformationEditorControl();
            // InitMenuRow has to run between InitControl and FinishInitControl so the rows are
            // created inside the header control's list.
            listview = headerControl.InitControl(middleFrame.frameTable, Language.StringByID(R.MyInternationalizationString.uDeviceEditor) /*"自定义联动"*/, 1028, true);
            InitMenuRow();
            headerControl.FinishInitControl();
            headerControl = null;


            // Despite its name, this button carries the save text and only closes the form; the
            // bindings themselves are changed from the target forms opened by the rows.
            var deleteBtn = new BottomClickButton(907);
            deleteBtn.TextID = R.MyInternationalizationString.uSave;
            bodyFrameLayout.AddChidren(deleteBtn);
            deleteBtn.ButtonClickEvent += (sender, e) =>
            {
                CloseForm();
            };


        }

        /// <summary>
        /// Clears the list and adds the rows in a fixed order (AC, fresh air, temperature,
        /// humidity, brightness); it is called both at build time and after the lookup.
        /// </summary>
        void InitMenuRow()
        {
            listview.RemoveAll();
            AddAcRow();
            AddFreshAirRow();
            AddTemperatureSensorRow();
            AddHumiditySourceRow();
            AddLevelRow();
        }

        /// <summary>
        /// Shows the loading indicator, runs GetBindName off the main thread, and reports a failed
        /// lookup with a short tip. Exceptions are swallowed, and the finally block always rebuilds
        /// the rows and hides the loading indicator, even after a failure.
        /// </summary>
        void InitInfo(CommonDevice curControlDev)
        {
            Task.Run(async() =>
            {
                Application.RunOnMainThread(() =>
                {
                    CommonPage.Loading.Start("");
                });
                try
                {
                    // A false result means fewer than two endpoints returned bind data; the tip
                    // then shows the gateway-timeout text with the suffix "(5007)" for CloseTime
                    // 1.
                    bool isGetSucess = await GetBindName(curControlDev);
                    if (isGetSucess == false)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            Tip tip = new Tip();
                            tip.MaxWidth = 150;
                            tip.Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(5007)";
                            tip.Direction = AMPopTipDirection.None;
                            tip.CloseTime = 1;
                            tip.Show(CommonPage.Instance);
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
                        InitMenuRow();
                        CommonPage.Loading.Hide();
                    });
                }
            });
        }

        /// <summary>
        ///  获取所有绑定信息
        /// </summary>
        async Task<bool> GetBindName(CommonDevice curDev)
        {
            // Queries the bindings of endpoints 1 and 2 through a copy of the device, so curDev's
            // own DeviceEpoint is left unchanged. Each bound target is sorted into the fresh-air,
            // temperature, humidity or AC fields. It returns true only when both endpoints
            // returned bind data.
            bool isGetSucess= false;
            CommonDevice tempDevice = new CommonDevice();
            tempDevice.DeviceAddr = curDev.DeviceAddr;
            tempDevice.CurrentGateWayId = curDev.CurrentGateWayId;
            tempDevice.Type = curDev.Type;
            int getCount = 0;
            // Runs with i = 1 and i = 2; endpoint 2 is processed last, so a matching target on
            // endpoint 2 overwrites one of the same kind found on endpoint 1.
            for (int i = 1; i < 3; i++)
            {
                tempDevice.DeviceEpoint = i;
                GetDeviceBindResponseAllData responseData = RenvetoDeviceBindLogic.Current.GetDeviceBindAsync(tempDevice);

                if (responseData != null)
                {
                    // Endpoints with a null response or null bind data are skipped and not counted
                    // toward getCount.
                    if (responseData.getAllBindResponseData != null)
                    {
                        bindList = responseData.getAllBindResponseData.BindList;
                        foreach (var item in bindList)
                        {
                            // Bind entries whose MAC address and endpoint are not found in the
                            // local device list are skipped without affecting the count.
                            CommonDevice targetDevice = LocalDevice.Current.GetDevice(item.BindMacAddr, item.BindEpoint);
                            if (targetDevice == null)
                            {
                                continue;
                            }
                            else
                            {
                                // A fresh-air target is taken unless its concrete type is
                                // ButtonPanel_FangyueFreshAir; a target of that type leaves the
                                // fresh-air fields unchanged.
                                if (targetDevice.Type == DeviceType.FreshAir)
                                {
                                    DeviceEnumInfo deviceEnum = LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice> { targetDevice });
                                    if (deviceEnum.ConcreteType != DeviceConcreteType.ButtonPanel_FangyueFreshAir)
                                    {
                                        bindFreshAirName = LocalDevice.Current.GetDeviceEpointName(targetDevice);
                                        bindFreshAirDev = targetDevice;
                                    }
                                }
                                else if (targetDevice.Type == DeviceType.TemperatureSensor)
                                {
                                    // SensorDiv decides the role: 1 fills the temperature fields
                                    // and 2 the humidity fields. Any other value leaves both
                                    // unchanged.
                                    TemperatureSensor sensor = targetDevice as TemperatureSensor;
                                    //温度传感器
                                    if (sensor.SensorDiv == 1)
                                    {
                                        bindTemperatureName = LocalDevice.Current.GetDeviceEpointName(targetDevice);
                                        bindTemperatureDev = targetDevice;
                                    }
                                    //湿度传感器
                                    if (sensor.SensorDiv == 2)
                                    {
                                        bindHumidityName = LocalDevice.Current.GetDeviceEpointName(targetDevice);
                                        bindHumidityDev = targetDevice;
                                    }
                                }
                                else if (targetDevice.Type == DeviceType.FreshAirHumiditySensor)
                                {
                                    bindHumidityName = LocalDevice.Current.GetDeviceEpointName(targetDevice);
                                    bindHumidityDev = targetDevice;
                                }
                                else if (targetDevice.Type == DeviceType.Thermostat)
                                {
                                    bindAcName = LocalDevice.Current.GetDeviceEpointName(targetDevice);
                                    bindAcDev = targetDevice;
                                }
                                else if (targetDevice.Type == DeviceType.PMSensor)//空气检测时，需要根据BindCluster区分温度和湿度
                                {
                                    // An air-quality device can be bound once per measurement, so
                                    // the bind cluster chooses the field. Cluster 1026 fills the
                                    // temperature fields and 1029 the humidity fields. The
                                    // localized sensor kind is appended to the name, for example
                                    // "name-" plus the temperature sensor text.
                                    if (item.BindCluster == 1026)
                                    {
                                        bindTemperatureName = LocalDevice.Current.GetDeviceEpointName(targetDevice) + "-" + Language.StringByID(R.MyInternationalizationString.TemperatureSensor);
                                        bindTemperatureDev = targetDevice;
                                    }
                                    if (item.BindCluster == 1029)
                                    {
                                        bindHumidityName = LocalDevice.Current.GetDeviceEpointName(targetDevice) + "-" + Language.StringByID(R.MyInternationalizationString.HumiditySensor);
                                        bindHumidityDev = targetDevice;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                        }
                        // Example: endpoint 1 answers and endpoint 2 returns null, so getCount
                        // ends at 1 and the method returns false. The names found on endpoint 1
                        // are still kept and shown.
                        getCount++;
                        if (getCount == 2)//需要获取到两次才视为获绑定信息成功。
                        {
                            isGetSucess = true;
                        }
                    }
                }
            }
            return isGetSucess;
        }

        /// <summary>
        /// The right-hand label starts as bindAcName, or the "nothing" text when it is empty. A
        /// click opens the AC target form on endpoint 1 with bindAcDev as the current target.
        /// </summary>
        void AddAcRow()
        {
            var rowControl = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(rowControl);
            rowControl.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.AcTargets) /*冷暖空调设备*/, 600, true);
            rowControl.AddBottomLine();
            rowControl.AddRightArrow();

            string statServerceUser = Language.StringByID(R.MyInternationalizationString.nothing);
            if (string.IsNullOrEmpty(bindAcName) == false)
            {
                statServerceUser = bindAcName;
            }
            var btnAcStatu = rowControl.AddMostRightView(statServerceUser, 700, true);

            rowControl.ButtonClickEvent += (sender, e) =>
            {
                // AC, temperature and humidity rows use endpoint 1 and the fresh-air row uses
                // endpoint 2, matching the two endpoints read in GetBindName.
                deviceObj.DeviceEpoint = 1;
                var targets = new UserCenter.Device.Bind.PaneTargetsBaseForm(deviceObj, bindAcDev, BindInfo.BindType.AC);
                HomePage.Instance.AddChidren(targets);
                HomePage.Instance.PageIndex++;
                targets.Show();
                // The callback runs on the main thread and sets the label to the chosen name, or
                // to "nothing" when the name comes back null or empty.
                targets.actionAcTarget += (bindName) =>
                {
                    Application.RunOnMainThread(() =>
                    {
                        if (string.IsNullOrEmpty(bindName))
                        {
                            btnAcStatu.Text = Language.StringByID(R.MyInternationalizationString.nothing);
                        }
                        else
                        {
                            btnAcStatu.Text = bindName;
                        }
                    });
                };
            };


        }

        /// <summary>
        /// Same pattern as the AC row, but it uses endpoint 2, the fresh-air bind type, and
        /// bindFreshAirDev as the current target.
        /// </summary>
        void AddFreshAirRow()
        {
            var rowControl = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(rowControl);
            rowControl.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uNewWindTarget) /*新风设备*/, 600, true);
            rowControl.AddBottomLine();
            rowControl.AddRightArrow();

            string statServerceUser = Language.StringByID(R.MyInternationalizationString.nothing);
            if (string.IsNullOrEmpty(bindFreshAirName) == false)
            {
                statServerceUser = bindFreshAirName;
            }
            var btnNewWindStatu = rowControl.AddMostRightView(statServerceUser, 700, true);

            rowControl.ButtonClickEvent += (sender, e) =>
            {
                deviceObj.DeviceEpoint = 2;
                var targets = new UserCenter.Device.Bind.PaneTargetsBaseForm(deviceObj, bindFreshAirDev, BindInfo.BindType.FreshAir);
                HomePage.Instance.AddChidren(targets);
                HomePage.Instance.PageIndex++;
                targets.Show();
                targets.actionFreshAirTarget += (bindName) =>
                {
                    Application.RunOnMainThread(() =>
                    {
                        if (string.IsNullOrEmpty(bindName))
                        {
                            btnNewWindStatu.Text = Language.StringByID(R.MyInternationalizationString.nothing) /*"没有"*/;
                        }
                        else
                        {
                            btnNewWindStatu.Text = bindName;
                        }
                    });
                };
            };


        }

        /// <summary>
        /// Same pattern as the AC row on endpoint 1, using the temperature bind type and
        /// bindTemperatureDev as the current target.
        /// </summary>
        void AddTemperatureSensorRow()
        {
            var rowControl = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(rowControl);
            rowControl.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.TemperatureSource) /*“温度传感器*/, 600, true);
            rowControl.AddBottomLine();
            rowControl.AddRightArrow();

            string statServerceUser = Language.StringByID(R.MyInternationalizationString.nothing);
            if (string.IsNullOrEmpty(bindTemperatureName) == false)
            {
                statServerceUser = bindTemperatureName;
            }
            var btnTemperatureStatu = rowControl.AddMostRightView(statServerceUser, 700, true);

            rowControl.ButtonClickEvent += (sender, e) =>
            {
                deviceObj.DeviceEpoint = 1;
                var targets = new UserCenter.Device.Bind.PaneTargetsBaseForm(deviceObj, bindTemperatureDev, BindInfo.BindType.Temperature);
                HomePage.Instance.AddChidren(targets);
                HomePage.Instance.PageIndex++;
                targets.Show();
                targets.actionTemperatureTarget += (bindName) =>
                {
                    Application.RunOnMainThread(() =>
                    {
                        if (string.IsNullOrEmpty(bindName))
                        {
                            btnTemperatureStatu.Text = Language.StringByID(R.MyInternationalizationString.nothing) /*"没有"*/;
                        }
                        else
                        {
                            btnTemperatureStatu.Text = bindName;
                        }
                    });
                };
            };


        }

        /// <summary>
        /// Same pattern as the AC row on endpoint 1, using the humidity bind type and
        /// bindHumidityDev as the current target.
        /// </summary>
        void AddHumiditySourceRow()
        {
            var rowControl = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(rowControl);
            rowControl.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.HumiditySource) /*"湿度传感器"*/, 600, true);
            rowControl.AddBottomLine();
            rowControl.AddRightArrow();

            string statServerceUser = Language.StringByID(R.MyInternationalizationString.nothing);
            if (string.IsNullOrEmpty(bindHumidityName) == false)
            {
                statServerceUser = bindHumidityName;
            }
            var btnHumidityStatu = rowControl.AddMostRightView(statServerceUser, 700, true);

            rowControl.ButtonClickEvent += (sender, e) =>
            {
                deviceObj.DeviceEpoint = 1;
                var targets = new UserCenter.Device.Bind.PaneTargetsBaseForm(deviceObj, bindHumidityDev, BindInfo.BindType.Humidity);
                HomePage.Instance.AddChidren(targets);
                HomePage.Instance.PageIndex++;
                targets.Show();
                targets.actionHumidityTarget += (bindName) =>
                {
                    Application.RunOnMainThread(() =>
                    {
                        if (string.IsNullOrEmpty(bindName))
                        {
                            btnHumidityStatu.Text = Language.StringByID(R.MyInternationalizationString.nothing) /*"没有"*/;
                        }
                        else
                        {
                            btnHumidityStatu.Text = bindName;
                        }
                    });
                };
            };


        }

        /// <summary>
        /// This row has no right-hand value; a click opens PanelBrightnessAdjustForm for the panel
        /// device.
        /// </summary>
        void AddLevelRow()
        {
            var rowControl = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(rowControl);
            rowControl.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uLightRegulation) /*"按键数量"*/, 600, true);
            rowControl.AddBottomLine();
            rowControl.AddRightArrow();
            rowControl.ButtonClickEvent += (sender, e) =>
            {
                var form = new PanelBrightnessAdjustForm();
                form.AddForm(deviceObj);
            };
        }


        /// <summary>
        /// The "more" icon is added only when DeviceIsCanFixedPosition returns true for the panel;
        /// otherwise the top bar gets no menu.
        /// </summary>
        void InitTopRightMenu()
        {
            var isCanSet = LocalDevice.Current.DeviceIsCanFixedPosition(deviceObj);
            if (isCanSet == false)
            {
                return;
            }
            var menuControl = new MostRightIconControl(69, 69);
            menuControl.UnSelectedImagePath = "Item/More.png";
            topFrameLayout.AddChidren(menuControl);
            menuControl.InitControl();
            menuControl.ButtonClickEvent += (sender, e) =>
            {
                ShowTopRightMenu();
            };

        }
        void ShowTopRightMenu()
        {
            // Builds a one-row menu whose fixed-position entry sends SetFixedPositionCommand for
            // the panel with false as the second argument.
            var menu = new TopRightMenuControl(1, 1, null);

            string str6 = "Item/FixedPosition.png";
            string str7 = "Item/FixedPositionSelected.png";
            string str14 = Language.StringByID(R.MyInternationalizationString.uFixedPosition);
            menu.AddRowMenu(str14, str6, str7, delegate
            {
                LocalDevice.Current.SetFixedPositionCommand(deviceObj, false);
            });
        }


    }
}
