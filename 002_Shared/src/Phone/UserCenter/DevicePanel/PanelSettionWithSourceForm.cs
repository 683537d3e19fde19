/*
 * Shows and edits which devices feed a button panel its air-conditioner, fresh-air, PM2.5, CO2,
 * temperature and humidity data, plus entries for brightness and data correction. ShowForm stores
 * the panel and starts a background load of its gateway bindings. It then draws the page at once,
 * so the rows first show whatever names are already known. The loader sorts each bound device into
 * one of seven device/name field pairs, then rebuilds the rows on the main thread. The panel's
 * concrete type decides which rows appear and which endpoint a row click sets on the shared device
 * object before opening a binding page.
 */
using System;
using System.Threading.Tasks;
using Shared.Common;
using Shared.R;
using Shared.Phone.UserView;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DevicePanel
{
    /// <summary>
    /// Editor page for one panel. The bind fields below are written by the background loader and by
    /// binding-page callbacks, and are read by the row builders and click handlers.
    /// </summary>
    public class PanelSettionWithSourceForm : EditorCommonForm
    {
        /// <summary>
        /// Row container created by InitMiddleFrame; every row builder adds to it, and InitMenuRow
        /// empties it before rebuilding.
        /// </summary>
        FrameListControl listview;
        /// <summary>
        /// The panel being edited. Row clicks change its DeviceEpoint in place, so each endpoint
        /// assignment stays on it for every later click and call.
        /// </summary>
        CommonDevice deviceObj;
        /// <summary>
        /// Device currently bound per data category; null means nothing is bound. Each is passed to
        /// the binding page as the current selection.
        /// </summary>
        CommonDevice bindAcDev = null;
        CommonDevice bindFhDev = null;
        CommonDevice bindFreshAirDev = null;
        CommonDevice bindTemperatureDev = null;
        CommonDevice bindHumidityDev = null;
        CommonDevice bindPMDev = null;
        CommonDevice bindCo2Dev = null;
        /// <summary>
        /// Display names per category, filled only by the bind loaders. An empty name makes the row
        /// show the localized "nothing" text.
        /// </summary>
        string bindAcName = string.Empty;
        string bindFhName = string.Empty;
        string bindFreshAirName = string.Empty;
        string bindTemperatureName = string.Empty;
        string bindHumidityName = string.Empty;
        string bindPMName = string.Empty;
        string bindCo2Name = string.Empty;
        /// <summary>
        /// Last bind list read from the gateway. GetEnvironmentBindName replaces it once per
        /// successful endpoint query, so it ends holding the last successful query's list.
        /// </summary>
        public System.Collections.Generic.List<BindObj.BindListResponseObj> bindList = new System.Collections.Generic.List<BindObj.BindListResponseObj>();
        /// <summary>
        /// Entry point for the page. InitInfo runs before the layout exists, but its rebuild is
        /// queued to the main thread, and InitMenuRow clears the list first, so the rows are drawn
        /// twice without duplicates.
        /// </summary>
        public void ShowForm(CommonDevice i_device)
        {
            deviceObj = i_device;
            InitInfo(deviceObj);
            SetTitleText(Language.StringByID(MyInternationalizationString.uPanelSettion));
            InitMiddleFrame();
            InitTopRightMenu();
        }

        /// <summary>
        /// Builds the body: a scrolling frame with the panel picture, the editable row list and a
        /// bottom save button.
        /// </summary>
        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();
            VerticalFrameControl frameTable = new VerticalFrameControl(0);
            frameTable.Height = bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(frameTable);

            PicViewControl pic = new PicViewControl(426, 426, true);
            pic.Y = Application.GetRealHeight(150);
            pic.Gravity = Gravity.CenterHorizontal;
            frameTable.frameTable.AddChidren(pic);
            // The concrete type chooses the picture. Any type other than the two environment
            // panels falls through to the fresh-air image.
            var wrapDevice = LocalDevice.Current.GetMyDeviceEnumInfo(new() { deviceObj });
            if (wrapDevice.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEnvironment)
            {
                pic.UnSelectedImagePath = "DeviceItem/ButtonPanelFangyueEnvironmentBigPic.png";
            }
            else if (wrapDevice.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleEnvironment)
            {
                pic.UnSelectedImagePath = "RealDevice/ButtonPanelSimpleEnvironment.png";
            }
            else
            {
                pic.UnSelectedImagePath = "RealDevice/ButtonPanelFangyueFreshAir.png";
            }

            // The rows must be added between InitControl and FinishInitControl, which is why
            // InitMenuRow is called in between.
            var informationEditor = new InformationEditorControl();
            listview = informationEditor.InitControl(frameTable.frameTable, Language.StringByID(MyInternationalizationString.uDeviceEditor), 1028, true);
            this.InitMenuRow();
            informationEditor.FinishInitControl(true);
            informationEditor = null;

            BottomClickButton btnSave = new BottomClickButton(907);
            btnSave.TextID = MyInternationalizationString.uSave;
            this.bodyFrameLayout.AddChidren(btnSave);
            // Save only closes the form and sends nothing itself. Binding changes happen inside
            // the pages opened from the rows.
            btnSave.ButtonClickEvent += (sender, e) =>
            {
                CloseForm();
            };
        }

        /// <summary>
        /// Rebuilds all rows in a fixed order, and each builder decides for itself whether it
        /// applies. For a simple environment panel the result is AC, fresh air, temperature,
        /// humidity, data correction and brightness. PM2.5 and CO2 drop out.
        /// </summary>
        private void InitMenuRow()
        {
            listview.RemoveAll();
            AddAcRow();
            AddFreshAirRow();
            AddPMRow();
            AddCO2Row();
            AddTemperatureSensorRow();
            AddHumiditySourceRow();
            DataCorrectionRow();
            AddLevelRow();
        }

        /// <summary>
        /// Loads binding names off the UI thread. UI work (loading spinner, tip, row rebuild) is
        /// always posted back to the main thread.
        /// </summary>
        private void InitInfo(CommonDevice curControlDev)
        {
            Task.Run(async () =>
            {
                try
                {
                    Application.RunOnMainThread(() =>
                    {
                        Shared.Common.CommonPage.Loading.Start("");
                    });
                    var deviceWarpInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new() { deviceObj });
                    bool isSuccess = false;
                    // Only the fresh-air panel and the two environment panels have a loader. For
                    // any other type isSuccess stays false, so the timeout tip is shown.
                    if (deviceWarpInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir)
                    {
                        isSuccess = await GetBindName(curControlDev);
                    }
                    if (deviceWarpInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEnvironment
                        || deviceWarpInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleEnvironment)
                    {
                        isSuccess = await GetEnvironmentBindName(curControlDev);
                    }
                    // A false result still leaves any fields that were filled before the failure,
                    // and those names are shown by the rebuild in the finally block.
                    if (isSuccess == false)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(MyInternationalizationString.GwResponseOvertime) + "(5007)",
                                Direction = AMPopTipDirection.Down,
                                CloseTime = 1
                            }.Show(Shared.Common.CommonPage.Instance);
                        });
                    }

                    deviceWarpInfo = null;
                }
                catch (Exception e)
                {
                    var text = e.Message;
                }
                finally
                {
                    // Runs after success, failure or exception alike, so the spinner is always
                    // hidden and the rows always reflect whatever the bind fields now hold.
                    Application.RunOnMainThread(() =>
                    {
                        InitMenuRow();
                        Shared.Common.CommonPage.Loading.Hide();
                    });
                }
            });
        }


        /// <summary>
        /// Reads the panel's bind list in a single query and fills the bind fields. It returns true
        /// whenever the gateway reply carries bind data, even an empty list, and false when the
        /// reply or its data is null.
        /// </summary>
        private async Task<bool> GetBindName(CommonDevice curDev)
        {
            bool isSuccess = false;
            // The 'as' cast yields null when the device is not a FreshAir instance. The bind query
            // then receives that null.
            var targetDevice = curDev as FreshAir;
            var bindResult = RenvetoDeviceBindLogic.Current.GetDeviceBindAsync(targetDevice);

            if (bindResult != null && bindResult.getAllBindResponseData != null)
            {
                bindList = bindResult.getAllBindResponseData.BindList;
                // Entries are processed in order and each matching one overwrites its category. If
                // two thermostats are bound, the second one's name and device are kept.
                foreach (var item in bindList)
                {
                    // Each entry is resolved to a local device by MAC and endpoint. Entries with
                    // no local device are skipped silently.
                    var handleDev = LocalDevice.Current.GetDevice(item.BindMacAddr, item.BindEpoint);
                    if (handleDev != null)
                    {
                        var deviceWarpInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new() { handleDev });
                        if (handleDev.Type == DeviceType.Thermostat)
                        {
                            // Thermostat endpoints that belong to a fresh-air panel are ignored,
                            // so another panel of the same kind never shows as the AC target.
                            if (deviceWarpInfo.ConcreteType != DeviceConcreteType.ButtonPanel_FangyueFreshAir)
                            {
                                bindAcName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                bindAcDev = handleDev;
                            }
                        }
                        else if (handleDev.Type == DeviceType.FreshAir)
                        {
                            // Fresh-air devices count only when they are not themselves one of the
                            // three panel types.
                            if (deviceWarpInfo.ConcreteType != DeviceConcreteType.ButtonPanel_FangyueFreshAir &&
                                deviceWarpInfo.ConcreteType != DeviceConcreteType.ButtonPanel_FangyueEnvironment &&
                                deviceWarpInfo.ConcreteType != DeviceConcreteType.ButtonPanel_SimpleEnvironment)
                            {
                                bindFreshAirName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                bindFreshAirDev = handleDev;
                            }
                        }
                        else if (handleDev.Type == DeviceType.TemperatureSensor)
                        {
                            // For an air-quality sensor the bound cluster picks the field: 0x0402
                            // goes to temperature, 0x0405 to humidity, 0x42A to PM2.5 and 0x040D
                            // to CO2. The temperature and humidity names get a localized sensor
                            // suffix so the two roles of one device read differently.
                            if (deviceWarpInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                            {
                                if (item.BindCluster == 0x0402)
                                {
                                    bindTemperatureName = LocalDevice.Current.GetDeviceEpointName(handleDev) + "-" + Language.StringByID(MyInternationalizationString.TemperatureSensor);
                                    bindTemperatureDev = handleDev;
                                }
                                if (item.BindCluster == 0x0405)
                                {
                                    bindHumidityName = LocalDevice.Current.GetDeviceEpointName(handleDev) + "-" + Language.StringByID(MyInternationalizationString.HumiditySensor);
                                    bindHumidityDev = handleDev;
                                }
                                if (item.BindCluster == 0x42A)
                                {
                                    bindPMName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                    bindPMDev = handleDev;
                                }
                                if (item.BindCluster == 0x040D)
                                {
                                    bindCo2Name = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                    bindCo2Dev = handleDev;
                                }
                            }
                            else
                            {
                                var tempSensor = handleDev as TemperatureSensor;
                                // For other temperature-type devices SensorDiv decides: 1 fills
                                // temperature, 2 fills humidity, and any other value leaves both
                                // untouched.
                                if (tempSensor.SensorDiv == 1)
                                {
                                    bindTemperatureName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                    bindTemperatureDev = handleDev;
                                }
                                else if (tempSensor.SensorDiv == 2)
                                {
                                    bindHumidityName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                    bindHumidityDev = handleDev;
                                }
                            }
                        }
                        else if (handleDev.Type == DeviceType.FreshAirHumiditySensor)
                        {
                            bindHumidityName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                            bindHumidityDev = handleDev;
                        }
                        else if (handleDev.Type == DeviceType.PMSensor)
                        {
                            // PM sensors use the same cluster rule as the air-quality branch, but
                            // only for temperature, humidity and PM2.5. No CO2 is taken from this
                            // branch.
                            if (item.BindCluster == 0x0402)
                            {
                                bindTemperatureName = LocalDevice.Current.GetDeviceEpointName(handleDev) + "-" + Language.StringByID(MyInternationalizationString.TemperatureSensor);
                                bindTemperatureDev = handleDev;
                            }
                            if (item.BindCluster == 0x0405)
                            {
                                bindHumidityName = LocalDevice.Current.GetDeviceEpointName(handleDev) + "-" + Language.StringByID(MyInternationalizationString.HumiditySensor);
                                bindHumidityDev = handleDev;
                            }
                            if (item.BindCluster == 0x42A)
                            {
                                bindPMName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                bindPMDev = handleDev;
                            }
                        }
                        
                    }
                }
                isSuccess = true;
            }
            return isSuccess;
        }

        /// <summary>
        /// Queries endpoints 1 and 2 of an environment panel separately and merges both lists into
        /// the same bind fields. It returns true only when both queries carried data. Example:
        /// endpoint 1 replies and endpoint 2 returns null, so successNum ends at 1 and the result
        /// is false, yet endpoint 1's names are still kept and shown.
        /// </summary>
        private async Task<bool> GetEnvironmentBindName(CommonDevice curDev)
        {
            bool isSuccess = false;
            // A fresh object carries the panel's address, gateway and type, so the endpoint can be
            // changed per query without touching the caller's device.
            CommonDevice device = new();
            device.DeviceAddr = curDev.DeviceAddr;
            device.CurrentGateWayId = curDev.CurrentGateWayId;
            device.Type = curDev.Type;
            int successNum = 0;
            // i runs 1 and 2. Fields filled from endpoint 1 are overwritten by endpoint 2 entries
            // of the same category.
            for (int i = 1; i < 3; i++)
            {
                device.DeviceEpoint = i;
                var bindResult = RenvetoDeviceBindLogic.Current.GetDeviceBindAsync(device);
                if (bindResult != null && bindResult.getAllBindResponseData != null)
                {
                    bindList = bindResult.getAllBindResponseData.BindList;
                    foreach (var item in bindList)
                    {
                        var handleDev = LocalDevice.Current.GetDevice(item.BindMacAddr, item.BindEpoint);
                        if (handleDev != null)
                        {
                            var deviceWarpInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new() { handleDev });
                            if (handleDev.Type == DeviceType.Thermostat)
                            {
                                // Thermostats count only when they are not one of the three panel
                                // types. Every Thermostat is caught here, so the later Thermostat
                                // branch in this chain is never reached.
                                if (deviceWarpInfo.ConcreteType != DeviceConcreteType.ButtonPanel_FangyueFreshAir &&
                                    deviceWarpInfo.ConcreteType != DeviceConcreteType.ButtonPanel_FangyueEnvironment &&
                                deviceWarpInfo.ConcreteType != DeviceConcreteType.ButtonPanel_SimpleEnvironment)
                                {
                                    bindAcName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                    bindAcDev = handleDev;
                                }
                            }
                            else if (handleDev.Type == DeviceType.FreshAir)
                            {
                                if (deviceWarpInfo.ConcreteType != DeviceConcreteType.ButtonPanel_FangyueFreshAir &&
                                    deviceWarpInfo.ConcreteType != DeviceConcreteType.ButtonPanel_FangyueEnvironment &&
                                deviceWarpInfo.ConcreteType != DeviceConcreteType.ButtonPanel_SimpleEnvironment)
                                {
                                    bindFreshAirName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                    bindFreshAirDev = handleDev;
                                }
                            }
                            else if (handleDev.Type == DeviceType.TemperatureSensor)
                            {
                                var tempSensor = handleDev as TemperatureSensor;
                                // With SensorDiv 1, an air-quality sensor fills temperature only
                                // for cluster 0x0402, while any other temperature device fills it
                                // unconditionally.
                                if (tempSensor.SensorDiv == 1)
                                {
                                    if (deviceWarpInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                    {
                                        if (item.BindCluster == 0x0402)
                                        {
                                            bindTemperatureName = LocalDevice.Current.GetDeviceEpointName(handleDev) + "-" + Language.StringByID(MyInternationalizationString.TemperatureSensor);
                                            bindTemperatureDev = handleDev;
                                        }
                                    }
                                    else
                                    {
                                        bindTemperatureName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                        bindTemperatureDev = handleDev;
                                    }
                                }
                                if (tempSensor.SensorDiv == 2)
                                {
                                    bindHumidityName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                    bindHumidityDev = handleDev;
                                }
                                // This check runs after the SensorDiv checks. For an air-quality
                                // sensor on cluster 0x0405 it replaces a plain humidity name set
                                // just above with the suffixed one.
                                if (deviceWarpInfo.ConcreteType == DeviceConcreteType.AirQualitySensor &&
                                    item.BindCluster == 0x0405)
                                {
                                    bindHumidityName = LocalDevice.Current.GetDeviceEpointName(handleDev) + "-" + Language.StringByID(MyInternationalizationString.HumiditySensor);
                                    bindHumidityDev = handleDev;
                                }
                            }
                            else if (handleDev.Type == DeviceType.FreshAirHumiditySensor)
                            {
                                bindHumidityName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                bindHumidityDev = handleDev;
                            }
                            else if (handleDev.Type == DeviceType.Thermostat)
                            {
                                bindAcName = LocalDevice.Current.GetDeviceEpointName(handleDev);
                                bindAcDev = handleDev;
                            }
                            else if (handleDev.Type == DeviceType.PMSensor)
                            {
                                if (item.BindCluster == 0x0402)
                                {
                                    bindTemperatureName = LocalDevice.Current.GetDeviceEpointName(handleDev) + "-" + Language.StringByID(MyInternationalizationString.TemperatureSensor);
                                    bindTemperatureDev = handleDev;
                                }
                                if (item.BindCluster == 0x0405)
                                {
                                    bindHumidityName = LocalDevice.Current.GetDeviceEpointName(handleDev) + "-" + Language.StringByID(MyInternationalizationString.HumiditySensor);
                                    bindHumidityDev = handleDev;
                                }
                            }
                        }
                    }
                    // Counted only for queries that returned data. Reaching 2 needs both endpoints
                    // to succeed.
                    successNum++;
                    if (successNum == 2) isSuccess = true;
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// AC target row. It is left out for the fresh-air panel, whose loader also never assigns a
        /// thermostat from another fresh-air panel.
        /// </summary>
        private void AddAcRow()
        {
            var deviceWarpInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new() { deviceObj });
            if (deviceWarpInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir)
            {
                return;
            }
            var frameRow = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(frameRow);
            frameRow.AddLeftCaption(Language.StringByID(MyInternationalizationString.AcTargets), 600);
            frameRow.AddBottomLine();
            frameRow.AddRightArrow();
            var sourceName = Language.StringByID(MyInternationalizationString.nothing);
            if (!string.IsNullOrEmpty(bindAcName))
            {
                sourceName = bindAcName;
            }
            // The right-hand label is kept so the binding page's callback can update it in place
            // without rebuilding the list.
            var btnAcStatu = frameRow.AddMostRightView(sourceName, 700);

            frameRow.ButtonClickEvent += (sender, e) =>
            {
                // AC binding is always edited on endpoint 1. The assignment stays on deviceObj
                // after the page closes.
                deviceObj.DeviceEpoint = 1;
                var bindPage = new Shared.Phone.UserCenter.Device.Bind.PaneTargetsBaseForm(deviceObj, bindAcDev, DeviceBind.BindInfo.BindType.AC);
                HomePage.Instance.AddChidren(bindPage);
                HomePage.Instance.PageIndex++;
                bindPage.Show();

                // The callback is marshalled to the main thread before touching the label. An
                // empty name resets the label to "nothing" and clears bindAcDev. A non-empty name
                // changes only the label, and bindAcDev and bindAcName keep their earlier values.
                bindPage.actionAcTarget += (bindName) =>
                {
                    Application.RunOnMainThread(() =>
                    {
                        if (string.IsNullOrEmpty(bindName)) 
                        { 
                            btnAcStatu.Text = Language.StringByID(MyInternationalizationString.nothing); 
                            bindAcDev = null;
                        }
                        else btnAcStatu.Text = bindName;
                    });
                };
            };
        }

        /// <summary>
        /// Fresh-air target row, shown for every panel type.
        /// </summary>
        private void AddFreshAirRow()
        {
            var frameRow = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(frameRow);
            frameRow.AddLeftCaption(Language.StringByID(MyInternationalizationString.uNewWindTarget), 600);
            frameRow.AddBottomLine();
            frameRow.AddRightArrow();
            var sourceName = Language.StringByID(MyInternationalizationString.nothing);
            if (!string.IsNullOrEmpty(bindFreshAirName))
            {
                sourceName = bindFreshAirName;
            }
            var btnNewWindStatu = frameRow.AddMostRightView(sourceName, 700);

            frameRow.ButtonClickEvent += (sender, e) =>
            {
                // The endpoint depends on the panel: 1 for the fresh-air panel and 2 for either
                // environment panel. For any other type DeviceEpoint keeps whatever value an
                // earlier row click left on it.
                var deviceWarpInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new() { deviceObj });
                if (deviceWarpInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir)
                {
                    deviceObj.DeviceEpoint = 1;
                }
                else if (deviceWarpInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEnvironment
                    || deviceWarpInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleEnvironment)
                {
                    deviceObj.DeviceEpoint = 2;
                }
                var bindPage = new Shared.Phone.UserCenter.Device.Bind.PaneTargetsBaseForm(deviceObj, bindFreshAirDev, DeviceBind.BindInfo.BindType.FreshAir);
                HomePage.Instance.AddChidren(bindPage);
                HomePage.Instance.PageIndex++;
                bindPage.Show();

                // Same callback rule as the AC row. An empty name shows "nothing" and clears
                // bindFreshAirDev; otherwise only the label text changes.
                bindPage.actionFreshAirTarget += (bindName) =>
                {
                    Application.RunOnMainThread(() =>
                    {
                        if (string.IsNullOrEmpty(bindName))
                        {
                            btnNewWindStatu.Text = Language.StringByID(MyInternationalizationString.nothing);
                            bindFreshAirDev = null;
                        }
                        else btnNewWindStatu.Text = bindName;
                    });
                };
            };
        }

        /// <summary>
        /// PM2.5 source row, hidden for both environment panel types. GetEnvironmentBindName never
        /// fills bindPMName.
        /// </summary>
        private void AddPMRow()
        {
            var deviceWarpInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new() { deviceObj });
            if (deviceWarpInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEnvironment
                || deviceWarpInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleEnvironment)
            {
                return;
            }

            var frameRow = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(frameRow);
            frameRow.AddLeftCaption(Language.StringByID(MyInternationalizationString.PM25Source), 600);
            frameRow.AddBottomLine();
            frameRow.AddRightArrow();
            var sourceName = Language.StringByID(MyInternationalizationString.nothing);
            if (!string.IsNullOrEmpty(bindPMName))
            {
                sourceName = bindPMName;
            }
            var btnPMStatu = frameRow.AddMostRightView(sourceName, 700);

            // PM2.5 binding is edited on endpoint 1. The current PM device is passed so the
            // binding page starts from the existing selection.
            frameRow.ButtonClickEvent += (sender, e) =>
            {
                deviceObj.DeviceEpoint = 1;
                var bindPage = new Shared.Phone.UserCenter.Device.Bind.PaneTargetsBaseForm(deviceObj, bindPMDev, DeviceBind.BindInfo.BindType.PM);
                HomePage.Instance.AddChidren(bindPage);
                HomePage.Instance.PageIndex++;
                bindPage.Show();

                // An empty name resets the label and clears bindPMDev; otherwise only the label is
                // updated.
                bindPage.actionPMTarget += (bindName) =>
                {
                    Application.RunOnMainThread(() =>
                    {
                        if (string.IsNullOrEmpty(bindName))
                        {
                            btnPMStatu.Text = Language.StringByID(MyInternationalizationString.nothing);
                            bindPMDev = null;
                        }
                        else btnPMStatu.Text = bindName;
                    });
                };
            };
        }

        /// <summary>
        /// Temperature source row, shown for all panel types. Its label may carry the sensor suffix
        /// added by the loaders for multi-cluster devices.
        /// </summary>
        private void AddTemperatureSensorRow()
        {
            var frameRow = new FrameRowControl(listview.rowSpace / 2);
            this.listview.AddChidren(frameRow);
            frameRow.AddLeftCaption(Language.StringByID(MyInternationalizationString.TemperatureSource), 600);
            frameRow.AddBottomLine();
            frameRow.AddRightArrow();
            var sourceName = Language.StringByID(MyInternationalizationString.nothing);
            if (!string.IsNullOrEmpty(bindTemperatureName))
            {
                sourceName = bindTemperatureName;
            }
            var btnTemperatureStatu = frameRow.AddMostRightView(sourceName, 700);

            // Temperature binding is edited on endpoint 1 regardless of panel type, whereas fresh
            // air on environment panels uses endpoint 2.
            frameRow.ButtonClickEvent += (sender, e) =>
            {
                deviceObj.DeviceEpoint = 1;
                var bindPage = new Shared.Phone.UserCenter.Device.Bind.PaneTargetsBaseForm(deviceObj, bindTemperatureDev, DeviceBind.BindInfo.BindType.Temperature);
                HomePage.Instance.AddChidren(bindPage);
                HomePage.Instance.PageIndex++;
                bindPage.Show();

                bindPage.actionTemperatureTarget += (bindName) =>
                {
                    Application.RunOnMainThread(() =>
                    {
                        // An empty name means the binding was removed: the label reverts to
                        // "nothing" and bindTemperatureDev is cleared.
                        if (string.IsNullOrEmpty(bindName))
                        {
                            btnTemperatureStatu.Text = Language.StringByID(MyInternationalizationString.nothing);
                            bindTemperatureDev = null;
                        }
                        else btnTemperatureStatu.Text = bindName;
                    });
                };
            };
        }

        /// <summary>
        /// Humidity source row, shown for all panel types. Several loader branches can fill it:
        /// SensorDiv 2, humidity sensors, and cluster 0x0405 on air-quality or PM sensors.
        /// </summary>
        private void AddHumiditySourceRow()
        {
            var frameRow = new FrameRowControl(listview.rowSpace / 2);
            this.listview.AddChidren(frameRow);
            frameRow.AddLeftCaption(Language.StringByID(MyInternationalizationString.HumiditySource), 600);
            frameRow.AddBottomLine();
            frameRow.AddRightArrow();
            var sourceName = Language.StringByID(MyInternationalizationString.nothing);
            if (!string.IsNullOrEmpty(bindHumidityName))
            {
                sourceName = bindHumidityName;
            }
            var btnHumidityStatu = frameRow.AddMostRightView(sourceName, 700);

            frameRow.ButtonClickEvent += (sender, e) =>
            {
                // Humidity binding is edited on endpoint 1.
                deviceObj.DeviceEpoint = 1;
                var bindPage = new Shared.Phone.UserCenter.Device.Bind.PaneTargetsBaseForm(deviceObj, bindHumidityDev, DeviceBind.BindInfo.BindType.Humidity);
                HomePage.Instance.AddChidren(bindPage);
                HomePage.Instance.PageIndex++;
                bindPage.Show();

                bindPage.actionHumidityTarget += (bindName) =>
                {
                    Application.RunOnMainThread(() =>
                    {
                        // An empty name resets the label and clears bindHumidityDev; otherwise
                        // only the label text changes.
                        if (string.IsNullOrEmpty(bindName))
                        {
                            btnHumidityStatu.Text = Language.StringByID(MyInternationalizationString.nothing);
                            bindHumidityDev = null;
                        }
                        else btnHumidityStatu.Text = bindName;
                    });
                };
            };
        }

        /// <summary>
        /// CO2 source row. Like PM2.5 it is hidden for environment panels. Only the fresh-air
        /// loader's air-quality branch, cluster 0x040D, fills bindCo2Name.
        /// </summary>
        private void AddCO2Row()
        {
            var deviceWarpInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new() { deviceObj });
            if (deviceWarpInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEnvironment 
                || deviceWarpInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleEnvironment)
            {
                return;
            }

            var frameRow = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(frameRow);
            frameRow.AddLeftCaption(Language.StringByID(MyInternationalizationString.CO2Source), 600);
            frameRow.AddBottomLine();
            frameRow.AddRightArrow();
            var sourceName = Language.StringByID(MyInternationalizationString.nothing);
            if (!string.IsNullOrEmpty(bindCo2Name))
            {
                sourceName = bindCo2Name;
            }
            var btnCo2Statu = frameRow.AddMostRightView(sourceName, 700);

            // CO2 binding is edited on endpoint 1, with the current CO2 device passed as the
            // starting selection.
            frameRow.ButtonClickEvent += (sender, e) =>
            {
                deviceObj.DeviceEpoint = 1;
                var bindPage = new Shared.Phone.UserCenter.Device.Bind.PaneTargetsBaseForm(deviceObj, bindCo2Dev, DeviceBind.BindInfo.BindType.CO2);
                HomePage.Instance.AddChidren(bindPage);
                HomePage.Instance.PageIndex++;
                bindPage.Show();

                bindPage.actionPMTarget += (bindName) =>
                {
                    Application.RunOnMainThread(() =>
                    {
                        // An empty name resets the label and clears bindCo2Dev; otherwise only the
                        // label is updated.
                        if (string.IsNullOrEmpty(bindName))
                        {
                            btnCo2Statu.Text = Language.StringByID(MyInternationalizationString.nothing);
                            bindCo2Dev = null;
                        }
                        else btnCo2Statu.Text = bindName;
                    });
                };
            };
        }

        /// <summary>
        /// Brightness row. It has no status label and simply hands the panel to the brightness form
        /// on click.
        /// </summary>
        private void AddLevelRow()
        {
            var frameRow = new FrameRowControl(listview.rowSpace / 2);
            this.listview.AddChidren(frameRow);
            frameRow.AddLeftCaption(Language.StringByID(MyInternationalizationString.uLightRegulation), 600);
            frameRow.AddBottomLine();
            frameRow.AddRightArrow();
            // The panel object is passed as is, carrying whatever DeviceEpoint an earlier row
            // click left on it.
            frameRow.ButtonClickEvent += (sender, e) =>
            {
                var levelPage = new PanelBrightnessAdjustForm();
                levelPage.AddForm(deviceObj);
            };
        }

        /// <summary>
        /// Data correction row. Like the brightness row it shows no status and opens its own form
        /// with the panel.
        /// </summary>
        private void DataCorrectionRow()
        {
            var frameRow = new FrameRowControl(listview.rowSpace / 2);
            this.listview.AddChidren(frameRow);
            frameRow.AddLeftCaption(Language.StringByID(MyInternationalizationString.DataCorrection), 600);
            frameRow.AddBottomLine();
            frameRow.AddRightArrow();
            // The local is named levelPage but holds the data correction form.
            frameRow.ButtonClickEvent += (sender, e) =>
            {
                var levelPage = new DataCorrectionForm();
                levelPage.AddForm(deviceObj);
            };
        }

        /// <summary>
        /// 初始化右上角菜单
        /// </summary>
        private void InitTopRightMenu()
        {
            // The "more" button is added only when the panel supports fixed positioning, so
            // ShowTopRightMenu is reachable only for such devices.
            if (LocalDevice.Current.DeviceIsCanFixedPosition(deviceObj) == false) return;
            var rightButton = new MostRightIconControl(69, 69);
            rightButton.UnSelectedImagePath = "Item/More.png";
            topFrameLayout.AddChidren(rightButton);
            rightButton.InitControl();
            rightButton.ButtonClickEvent += (sender, e) =>
            {
                ShowTopRightMenu();
            };
        }

        /// <summary>
        /// 显示右上角的菜单
        /// </summary>
        private void ShowTopRightMenu()
        {
            // The menu holds a single row. Choosing it sends the fixed-position command for the
            // panel with the flag set to false.
            var autoLayout = new TopRightMenuControl(1, 1);
            var text = Language.StringByID(MyInternationalizationString.uFixedPosition);
            autoLayout.AddRowMenu(text, "Item/FixedPosition.png", "Item/FixedPositionSelected.png", () =>
            {
                LocalDevice.Current.SetFixedPositionCommand(deviceObj, false);
            }, true);
        }

    }
}
