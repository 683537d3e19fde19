/*
 * Shows and edits the light-level settings and bind targets of a PIR sensor passed in as an
 * IASZone, then writes the edits back to the device. ShowForm starts InitMiddleFrame on a worker
 * thread. That method awaits GetDeviceAllDefultData and only then builds the controls on the main
 * thread, so the controls always read values that are already loaded. The controls write into the
 * shared pirConfigure and listSaveDevice and set isDataChanged. SavePirSensorData then unbinds the
 * removed targets, binds the chosen ones, sends the configuration, and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DevicePirSensor
{
    public class PirSensorBindTargetSettionForm : EditorCommonForm
    {
        /// <summary>
        /// Sensor whose bindings and light configuration the form reads and writes; set once in
        /// ShowForm before any other method runs.
        /// </summary>
        private IASZone deviceIASZone;

        /// <summary>
        /// Target keys picked in the select form; stays null until the user confirms a selection,
        /// and null tells SavePirSensorData to leave the bindings untouched.
        /// </summary>
        private List<string> listSaveDevice;

        /// <summary>
        /// Keys of the targets bound when the form loaded, without duplicates; compared with
        /// listSaveDevice on save to find the targets to unbind.
        /// </summary>
        private List<string> listEsixtDevice = new List<string>();

        /// <summary>
        /// Highest seek bar value, loaded from the device and capped at 100; -1 means not yet
        /// loaded or the load failed.
        /// </summary>
        private int lightLevelCount = -1;

        /// <summary>
        /// Latest lux reading; -1 means the read failed.
        /// </summary>
        private int pirLuxValue = -1;

        /// <summary>
        /// Configuration object that the switch, seek bar, buttons and delay picker change in place
        /// and that is sent back whole on save.
        /// </summary>
        private IASZone.ConfigureParamates pirConfigure;

        /// <summary>
        /// Set by every edit; when still false, saving only closes the form without sending
        /// anything to the device.
        /// </summary>
        private bool isDataChanged;

        /// <summary>
        /// Entry point: the title is set on the caller's thread, and the device queries run on a
        /// worker thread so the UI is not blocked.
        /// </summary>
        public void ShowForm(IASZone i_iasZone)
        {
            ScrollEnabled = false;
            deviceIASZone = i_iasZone;

            SetTitleText(Language.StringByID(R.MyInternationalizationString.StringLocalDeviceGetRequestBindTitle));

            RenvetoThreadLogic.Current.RunThread(() => { InitMiddleFrame(); }, ShowErrorMode.YES);
        }

        #region 中间部分界面

        /// <summary>
        /// Loads the device data first and builds the body only on success; on failure the progress
        /// bar already offers a reload and nothing is drawn.
        /// </summary>
        private async void InitMiddleFrame()
        {
            listEsixtDevice.Clear();
            var result = await GetDeviceAllDefultData();
            if (!result)
            {
                return;
            }

            RenvetoThreadLogic.Current.RunMain(() => { InitMiddleControl(); }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Builds every control from the loaded fields and wires their events; must run on the main
        /// thread after GetDeviceAllDefultData returned true.
        /// </summary>
        private void InitMiddleControl()
        {
            ClearBodyFrame();

            var txtValue = Language.StringByID(R.MyInternationalizationString.StringDevicePirSenserLuxMark);
            var middleRow = new FrameRowControl(0);
            middleRow.UseClickStatu = false;
            middleRow.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(middleRow);
            // Shows the lux value read during loading until the first polled value arrives.
            var btnLux = middleRow.AddLeftCaption(txtValue + "：" + pirLuxValue + "lux", 900, true);

            // Polls the lux reading in the background so the caption stays current while the form
            // is open.
            RenvetoThreadLogic.Current.RunThread(async () =>
            {
                // When IsShowTemplate is set, the loop does not run and the caption keeps the
                // value read during loading.
                if (Shared.Common.Config.Instance.Home.IsShowTemplate)
                {
                    return;
                }

                // Parent becomes null once the form is removed, which ends the loop; without this
                // check polling would go on after the form is closed.
                while (Parent != null)
                {
                    var value = await RenvetoDevicePirSensorLogic.Current.GetPirSensorLux(deviceIASZone, ShowErrorMode.NO);
                    pirLuxValue = value;
                    // A failed read (-1) is stored but leaves the caption showing the last good
                    // value.
                    if (pirLuxValue != -1)
                    {
                        RenvetoThreadLogic.Current.RunMain(() => { btnLux.Text = txtValue + "：" + pirLuxValue + "lux"; },
                            ShowErrorMode.NO);
                    }

                    // Waits 2 seconds between reads, so one request goes to the device about every
                    // 2 seconds.
                    await Task.Delay(2000);
                }
            }, ShowErrorMode.NO);

            //List
            var listView = new VerticalListControl(0);
            listView.Y = Application.GetRealHeight(150);
            listView.Height = Application.GetRealHeight(585);
            listView.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(listView);

            // Collapsible panel for the lux threshold; its height is either 0 (hidden) or 558
            // scaled units (shown).
            var frameLight = new FrameLayout();
            frameLight.Height = 0;

            var middleRow2 = new FrameRowControl(listView.rowSpace / 2);
            middleRow2.UseClickStatu = false;
            listView.AddChidren(middleRow2);
            middleRow2.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.StringDevicePirSenserLuxSetMark), 700, true);
            var btnSwitch = middleRow2.AddMostRightSwitchIcon();
            btnSwitch.IsSelected = pirConfigure.levelEnable;
            // Flips levelEnable and shows or hides the threshold panel, growing or shrinking the
            // list by the same 558 units so the rows below keep their layout.
            btnSwitch.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                isDataChanged = true;
                pirConfigure.levelEnable = !btnSwitch.IsSelected;
                btnSwitch.IsSelected = pirConfigure.levelEnable;
                // Anything above 10 counts as expanded, so the toggle works on the scaled height
                // and not on an exact value.
                if (frameLight.Height > 10)
                {
                    frameLight.Height = 0;
                    listView.Height -= Application.GetRealHeight(558);
                }
                else
                {
                    frameLight.Height = Application.GetRealHeight(558);
                    listView.Height += Application.GetRealHeight(558);
                }
            };
            middleRow2.AddBottomLine();
            // Opens the panel on load when the threshold is already enabled, so the panel's state
            // matches levelEnable.
            if (btnSwitch.IsSelected)
            {
                frameLight.Height = Application.GetRealHeight(558);
                listView.Height += Application.GetRealHeight(558);
            }

            listView.AddChidren(frameLight);

            //LIST 2

            var tip1 = new NormalViewControl(500, 50, true);
            tip1.TextID = R.MyInternationalizationString.StringDevicePirSenserLuxTip1;
            tip1.TextSize = 12;
            tip1.TextColor = UserCenterColor.Current.TextGrayColor1;
            tip1.X = ControlCommonResourse.XXLeft;
            tip1.Y = Application.GetRealHeight(71);
            frameLight.AddChidren(tip1);

            var btnLightValue = new NormalViewControl(200, 50, true);
            btnLightValue.Y = tip1.Y;
            btnLightValue.X = Application.GetRealWidth(196);
            btnLightValue.TextSize = 12;
            btnLightValue.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnLightValue.Text = pirConfigure.levelSize + "lux";
            frameLight.AddChidren(btnLightValue);

            var seekBar = new SeekBarControl(940);
            seekBar.Gravity = Gravity.Left;
            seekBar.X = Application.GetRealWidth(80);
            seekBar.Y = Application.GetRealHeight(159);
            // Upper bound comes from the device ability, already capped at 100 by
            // GetDeviceAllDefultData.
            seekBar.MaxValue = lightLevelCount;
            seekBar.ProgressBarColor = 0xFFFDB500;
            frameLight.AddChidren(seekBar);
            // Dragging writes the new level straight into pirConfigure and updates the label.
            seekBar.ProgressChangedEvent += (int div, int value) =>
            {
                isDataChanged = true;
                pirConfigure.levelSize = value;
                btnLightValue.Text = pirConfigure.levelSize + "lux";
            };
            // Set after the handler is attached; depending on the control, this may fire the
            // handler once on load.
            seekBar.Progress = pirConfigure.levelSize;
            //减号
            var btnLeft = new IconViewControl(104, true);
            btnLeft.UseClickStatu = true;
            btnLeft.X = Application.GetRealWidth(847);
            btnLeft.Y = Application.GetRealHeight(45);
            btnLeft.UnSelectedImagePath = "Item/MinusSign2.png";
            btnLeft.SelectedImagePath = "Item/MinusSign2Selected.png";
            frameLight.AddChidren(btnLeft);
            // Steps the level down by one; stops at 0 so the level never goes negative.
            btnLeft.ButtonClickEvent += (sender, e) =>
            {
                if (seekBar.Progress <= 0)
                {
                    return;
                }

                isDataChanged = true;

                seekBar.Progress--;
                pirConfigure.levelSize = seekBar.Progress;
                btnLightValue.Text = pirConfigure.levelSize + "lux";
            };
            //add
            var btnRight = new IconViewControl(104, true);
            btnRight.UseClickStatu = true;
            btnRight.X = btnLeft.Right;
            btnRight.Y = btnLeft.Y;
            btnRight.UnSelectedImagePath = "Item/PlusSign2.png";
            btnRight.SelectedImagePath = "Item/PlusSign2Selected.png";
            frameLight.AddChidren(btnRight);
            // Steps the level up by one; stops at 100.
            btnRight.ButtonClickEvent += (sender, e) =>
            {
                if (seekBar.Progress >= 100)
                {
                    return;
                }

                isDataChanged = true;

                seekBar.Progress++;
                pirConfigure.levelSize = seekBar.Progress;
                btnLightValue.Text = pirConfigure.levelSize + "lux";
            };

            // In template mode every editing control is disabled, so the values are only
            // displayed.
            if (Shared.Common.Config.Instance.Home.IsShowTemplate)
            {
                btnSwitch.CanClick = false;
                seekBar.Enable = false;
                btnLeft.CanClick = false;
                btnRight.CanClick = false;
            }

            var tip21 = new NormalViewControl(120, 50, true);
            tip21.TextID = R.MyInternationalizationString.StringDevicePirSenserLuxTip20;
            tip21.TextSize = 12;
            tip21.TextAlignment = TextAlignment.Center;
            tip21.TextColor = UserCenterColor.Current.TextGrayColor3;
            tip21.X = Application.GetRealWidth(70);
            tip21.Y = seekBar.Bottom;
            frameLight.AddChidren(tip21);

            var tip22 = new NormalViewControl(120, 50, true);
            tip22.X = tip21.X;
            tip22.Y = tip21.Bottom;
            tip22.TextSize = 12;
            tip22.TextAlignment = TextAlignment.Center;
            tip22.TextColor = UserCenterColor.Current.TextGrayColor3;
            tip22.Text = "0lux";
            frameLight.AddChidren(tip22);

            var tip31 = new NormalViewControl(120, 50, true);
            tip31.TextID = R.MyInternationalizationString.StringDevicePirSenserLuxTip10;
            tip31.TextSize = 12;
            tip31.TextAlignment = TextAlignment.Center;
            tip31.TextColor = UserCenterColor.Current.TextGrayColor3;
            tip31.X = frameLight.Width - Application.GetRealWidth(170);
            tip31.Y = tip21.Y;
            frameLight.AddChidren(tip31);

            var tip32 = new NormalViewControl(120, 50, true);
            tip32.X = tip31.X;
            tip32.Y = tip31.Bottom;
            tip32.TextSize = 12;
            tip32.TextAlignment = TextAlignment.Center;
            tip32.TextColor = UserCenterColor.Current.TextGrayColor3;
            tip32.Text = "100lux";
            frameLight.AddChidren(tip32);

            var iconTip = new IconViewControl(58, true);
            iconTip.X = Application.GetRealWidth(109);
            iconTip.Y = Application.GetRealHeight(431);
            iconTip.UnSelectedImagePath = "Item/Tips.png";
            frameLight.AddChidren(iconTip);
            var tip4 = new NormalViewControl(790, 100, true);
            tip4.TextColor = UserCenterColor.Current.TextGrayColor1;
            tip4.TextSize = 12;
            tip4.IsMoreLines = true;
            tip4.TextAlignment = TextAlignment.Center;
            tip4.TextID = R.MyInternationalizationString.StringDevicePirSenserLuxTip30;
            tip4.X = iconTip.Right + Application.GetRealWidth(23);
            tip4.Y = iconTip.Y;
            frameLight.AddChidren(tip4);

            var bottomLine = new NormalViewControl(frameLight.Width, ControlCommonResourse.BottomLineHeight, false);
            bottomLine.Y = frameLight.Height - ControlCommonResourse.BottomLineHeight;
            bottomLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            frameLight.AddChidren(bottomLine);

            //过渡设置
            var frameResult = new FrameListControl(29);
            frameResult.Height = Application.GetRealHeight(310);

            // Row spacing is changed here, so the rows added from now on are spaced by 20 scaled
            // units, not by the earlier value.
            listView.rowSpace = Application.GetRealHeight(20);

            var middleRow3 = new FrameRowControl(listView.rowSpace / 2);
            middleRow3.UseClickStatu = false;
            listView.AddChidren(middleRow3);
            middleRow3.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.StringPirResultSet), 600, true);
            var btnResultRight = middleRow3.AddMostRightEmptyIcon(58, 58);
            // Unbinds the arrow from its row so that only the arrow itself toggles the panel.
            middleRow3.ChangedChidrenBindMode(btnResultRight, ChidrenBindMode.NotBind);
            btnResultRight.UseClickStatu = false;
            btnResultRight.UnSelectedImagePath = "Item/RightNext.png";
            btnResultRight.SelectedImagePath = "Item/Down.png";
            // Starts selected (down arrow) to match the panel, which starts expanded.
            btnResultRight.IsSelected = true;
            // Same height toggle as the threshold panel, with 310 units: collapsing subtracts 310
            // from the list height and expanding adds it back.
            btnResultRight.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                btnResultRight.IsSelected = !btnResultRight.IsSelected;
                if (frameResult.Height > 10)
                {
                    frameResult.Height = 0;
                    listView.Height -= Application.GetRealHeight(310);
                }
                else
                {
                    frameResult.Height = Application.GetRealHeight(310);
                    listView.Height += Application.GetRealHeight(310);
                }
            };

            middleRow3.AddBottomLine();

            listView.AddChidren(frameResult);

            //result 目标选择
            var row01 = new FrameRowControl(listView.rowSpace / 2);
            row01.LeftOffset = Application.GetRealWidth(138) - ControlCommonResourse.XXLeft;
            frameResult.AddChidren(row01);
            row01.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.StringPirResultSetTargetTip), 600, true);
            row01.AddRightArrow();
            row01.AddBottomLine();
            var btnTargetView = row01.AddMostRightView("", 700, true);
            // Opens the target picker with the last confirmed selection, or with the current
            // bindings if nothing was chosen yet.
            row01.ButtonClickEvent +=
                (object sender, MouseEventArgs e) =>
                {
                    PirSensorTargetSelectForm form = new PirSensorTargetSelectForm();
                    form.AddForm(listSaveDevice == null ? listEsixtDevice : listSaveDevice);
                    form.FinishSelectEvent += (List<string> listSelect) =>
                    {
                        // Each confirmation replaces the selection with a new list, so an empty
                        // confirmation means every target is to be unbound on save.
                        listSaveDevice = new List<string>();
                        listSaveDevice.AddRange(listSelect);

                        // Only the first selected target's endpoint name is shown; an empty
                        // selection clears the label.
                        if (listSaveDevice.Count > 0)
                        {
                            var device = LocalDevice.Current.GetDevice(listSaveDevice[0]);
                            btnTargetView.Text = LocalDevice.Current.GetDeviceEpointName(device);
                        }
                        else
                        {
                            btnTargetView.Text = string.Empty;
                        }

                        isDataChanged = true;
                    };
                };

            // Shows the name of the first existing binding whose key still resolves to a known
            // device; keys with no device are skipped.
            foreach (var tmp in listEsixtDevice)
            {
                var device = LocalDevice.Current.GetDevice(tmp);
                if (device != null)
                {
                    btnTargetView.Text = LocalDevice.Current.GetDeviceEpointName(device);
                    break;
                }
            }

            //过渡时间
            if (pirConfigure.mode == 1)
            {
                var rowDelay = new FrameRowControl(listView.rowSpace / 2);
                rowDelay.LeftOffset = Application.GetRealWidth(138) - ControlCommonResourse.XXLeft;
                frameResult.AddChidren(rowDelay);
                rowDelay.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.StringPirResultSetDelayTip), 300, true);
                rowDelay.AddRightArrow();
                string txtM = string.Empty;
                // Minutes appear only when there is at least one; e.g. 75 seconds shows "1"
                // minutes "15" seconds, and 30 seconds shows only "30" seconds.
                if (pirConfigure.transitionTime / 60 > 0)
                {
                    txtM = (pirConfigure.transitionTime / 60) + Language.StringByID(R.MyInternationalizationString.StringPublicMinutes);
                }

                string txtS = (pirConfigure.transitionTime % 60) + Language.StringByID(R.MyInternationalizationString.StringPublicSeconds);
                var btnDelayView = rowDelay.AddMostRightView(txtM + txtS, 700, true);
                rowDelay.ButtonClickEvent += (object sender, MouseEventArgs e) =>
                {
                    ShowDelayListTime(btnDelayView);
                };
                if (Shared.Common.Config.Instance.Home.IsShowTemplate)
                {
                    rowDelay.CanClick = false;
                }
            }

            //底部
            var bottomButton = new BottomClickButton(907);
            bottomButton.TextID = R.MyInternationalizationString.StringPublicSave;
            bodyFrameLayout.AddChidren(bottomButton);
            // Saving runs on a worker thread because the bind and configure calls wait on the
            // device.
            bottomButton.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                RenvetoThreadLogic.Current.RunThread(() => { SavePirSensorData(); }, ShowErrorMode.YES);
            };

            if (Shared.Common.Config.Instance.Home.IsShowTemplate)
            {
                bottomButton.CanClick = false;
            }
        }

        #endregion


        //查询设备数据

        private async Task<bool> GetDeviceAllDefultData()
        {
            ShowProgressBar("");

            var listBind = RenvetoDeviceBindLogic.Current.GetBindTargetDevice(deviceIASZone);
            if (listBind == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            listEsixtDevice.Clear();

            // Several bind entries can map to the same main key, so each key is added only once.
            foreach (var tmp in listBind)
            {
                var key = LocalDevice.Current.GetDeviceMainKeys(tmp);
                if (!listEsixtDevice.Contains(key))
                {
                    listEsixtDevice.Add(key);
                }
            }

            lightLevelCount = await RenvetoDevicePirSensorLogic.Current.GetPirLightAbilitySize(deviceIASZone);
            if (lightLevelCount == -1)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            // Caps the range at 100 to match the plus button limit and the "100lux" end label.
            if (lightLevelCount > 100)
            {
                lightLevelCount = 100;
            }

            pirConfigure = RenvetoDevicePirSensorLogic.Current.GetPirSensorLightSettion(deviceIASZone);
            if (pirConfigure == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            pirLuxValue = await RenvetoDevicePirSensorLogic.Current.GetPirSensorLux(deviceIASZone, ShowErrorMode.YES);
            if (pirLuxValue == -1)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            CloseProgressBar(ShowReLoadMode.NO);
            return true;
        }

        //显示迟延回复列表
        private void ShowDelayListTime(NormalViewControl btnTime)
        {
            string txtMin = Language.StringByID(R.MyInternationalizationString.StringPublicMinutes);
            string txtSec = Language.StringByID(R.MyInternationalizationString.StringPublicSeconds);
            List<string> listfirst = new List<string>();
            List<List<string>> listSecond = new List<List<string>>();
            for (var i = 0; i <= (30 - 1); i++)
            {
                listfirst.Add(i.ToString().PadLeft(2, '0') + txtMin);
                var listTmp = new List<string>();
                for (var j = 0; j <= 59; j++)
                {
                    // Leaves out 00:00, so the seconds list of minute 0 starts at "01" and its
                    // indexes are shifted by one: 45 seconds is index 44.
                    if (i == 0 && j == 0)
                    {
                        continue;
                    }

                    listTmp.Add(j.ToString().PadLeft(2, '0') + txtSec);
                }

                listSecond.Add(listTmp);
            }

            listfirst.Add("30" + txtMin);
            var listTmp29 = new List<string>();
            listTmp29.Add("00" + txtSec);
            listSecond.Add(listTmp29);
            //默认值
            var defaultValue = (pirConfigure.transitionTime / 60).ToString().PadLeft(2, '0') + txtMin;
            var index1 = listfirst.IndexOf(defaultValue);
            // A value with no entry, such as more than 30 minutes, falls back to the first column
            // entry.
            if (index1 == -1)
            {
                index1 = 0;
            }

            defaultValue = (pirConfigure.transitionTime % 60).ToString().PadLeft(2, '0') + txtSec;
            // For transitionTime 0, "00" seconds is not in minute 0's list, so the picker opens on
            // 00 minutes 01 second.
            var index2 = listSecond[index1].IndexOf(defaultValue);
            if (index2 == -1)
            {
                index2 = 0;
            }

            //选择分类
            PickerView.ShowSecondary(listfirst, listSecond,
                (int value1, int value2) =>
                {
                    string txt = listSecond[value1][value2];
                    // Minute 0 shows only seconds. Other minutes drop leading zeros: picking "02"
                    // minutes and "05" seconds shows "2" minutes "05" seconds.
                    if (value1 != 0)
                    {
                        txt = listfirst[value1].TrimStart('0') + txt;
                    }

                    btnTime.Text = txt;

                    // Every entry starts with two digits, so the first two characters give the
                    // number: "02" and "05" give 2*60+5 = 125 seconds.
                    int min = Convert.ToInt32(listfirst[value1].Substring(0, 2));
                    int sec = Convert.ToInt32(listSecond[value1][value2].Substring(0, 2));
                    int tranTime = min * 60 + sec;
                    pirConfigure.transitionTime = tranTime;
                    isDataChanged = true;
                },
                index1, index2, Language.StringByID(R.MyInternationalizationString.StringPirResultSetDelayTip), Language.StringByID(R.MyInternationalizationString.StringPublicCancel), Language.StringByID(R.MyInternationalizationString.StringPublicConfirm));
        }

        //save
        private void SavePirSensorData()
        {
            if (isDataChanged == false)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    CloseForm();
                }, ShowErrorMode.YES);
                return;
            }

            ShowProgressBar("");
            // Bindings are only touched if the user confirmed a target selection at least once.
            if (listSaveDevice != null)
            {
                var listDelete = new List<ZigBee.Device.CommonDevice>();
                //lamp
                var listDeleteLight = new List<ZigBee.Device.CommonDevice>();
                //old
                foreach (var tmp in listEsixtDevice)
                {
                    // A target bound at load but missing from the selection is unbound; keys that
                    // no longer resolve to a device are skipped.
                    if (!listSaveDevice.Contains(tmp))
                    {
                        var device2 = LocalDevice.Current.GetDevice(tmp);
                        if (device2 == null)
                        {
                            continue;
                        }

                        listDelete.Add(device2);
                        // Dimmable lights are also collected into a second list, so they get a
                        // second unbind call with 8 as well as the one with 6.
                        if (device2.Type == DeviceType.DimmableLight)
                        {
                            listDeleteLight.Add(device2);
                        }
                    }
                }

                if (listDelete.Count > 0)
                {
                    var listT = RenvetoDeviceBindLogic.Current.DeleteDeviceTarget(deviceIASZone, listDelete, 6);
                    // A null or empty result is treated as failure and stops the save.
                    if (listT == null || listT.Count == 0)
                    {
                        CloseProgressBar(ShowReLoadMode.NO);
                        return;
                    }

                    if (listDeleteLight.Count > 0)
                    {
                        var listT2 = RenvetoDeviceBindLogic.Current.DeleteDeviceTarget(deviceIASZone, listDeleteLight, 8);
                        if (listT2 == null || listT2.Count == 0)
                        {
                            CloseProgressBar(ShowReLoadMode.NO);
                            return;
                        }
                    }
                }

                //new
                var listAdd = new List<ZigBee.Device.CommonDevice>();
                //lamp
                var listAddLight = new List<ZigBee.Device.CommonDevice>();
                // Every selected target is bound again, including ones already bound at load; keys
                // with no device are skipped.
                foreach (var tmp in listSaveDevice)
                {
                    var device2 = LocalDevice.Current.GetDevice(tmp);
                    if (device2 == null)
                    {
                        continue;
                    }

                    listAdd.Add(device2);
                    if (device2.Type == DeviceType.DimmableLight)
                    {
                        listAddLight.Add(device2);
                    }
                }

                // An empty selection skips binding, so in that case only the unbind steps above
                // run.
                if (listSaveDevice.Count > 0)
                {
                    var listT = RenvetoDeviceBindLogic.Current.BindDeviceTarget(deviceIASZone, listAdd, 6);
                    if (listT == null || listT.Count == 0)
                    {
                        CloseProgressBar(ShowReLoadMode.NO);
                        return;
                    }

                    if (listAddLight.Count > 0)
                    {
                        var listT2 = RenvetoDeviceBindLogic.Current.BindDeviceTarget(deviceIASZone, listAddLight, 8);
                        if (listT2 == null || listT2.Count == 0)
                        {
                            CloseProgressBar(ShowReLoadMode.NO);
                            return;
                        }
                    }
                }
            }

            // Sends the whole configuration even when only the targets changed.
            var result = RenvetoDevicePirSensorLogic.Current.SetPirSensorSettion(deviceIASZone, pirConfigure);
            if (result == false)
            {
                CloseProgressBar(ShowReLoadMode.NO);
                return;
            }

            CloseProgressBar(ShowReLoadMode.NO);

            // The form is closed on the main thread because the save runs on a worker thread.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                CloseForm();
            }, ShowErrorMode.YES);
        }
    }
}
