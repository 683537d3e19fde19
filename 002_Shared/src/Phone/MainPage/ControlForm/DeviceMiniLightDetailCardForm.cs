/*
 * Builds the detail card for a mini light with four controls: a brightness bar, a
 * colour-temperature bar with a gradient picture, a buzzer switch and a light switch. In a virtual
 * home, slider moves are written straight into the device object and no worker thread starts.
 * Otherwise values are recorded, and a worker thread sends changes once a second while the form
 * has a Parent, with colour sent as 1,000,000 divided by kelvin. Light answers arrive as attribute
 * reports handled by CheckResponeResultStatu, and buzzer answers as node control feedback caught
 * by the handler from AddReceiveBuzzerAckEvent. sendDiv tells the two apart, and CloseFormBefore
 * removes that handler.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserCenter;
using ZigBee.Device;
namespace Shared.Phone.MainPage.ControlForm
    {
    /// <summary>
    /// The code casts device to both LightBase and ColorTemperatureLight, so the device must be
    /// both, or the casts throw.
    /// </summary>
    public class DeviceMiniLightDetailCardForm : DeviceDetailCardCommonForm
        {
        private IconBigViewControl btnBuzzerSwitch;
        private IconBigViewControl btnMiniSwitch;
        private SeekBarControl seekBarLight;
        private SeekBarControl seekBarColor;
        /// <summary>
        /// Set while the user drags the brightness bar. While it is set, RefreshSwitchStatu leaves
        /// that bar alone.
        /// </summary>
        private bool isLightProgressing;
        /// <summary>
        /// The same drag flag as isLightProgressing, but for the colour bar.
        /// </summary>
        private bool isColorProgressing;
        /// <summary>
        /// Records the last command sent: 0 for none, 1 for the light switch, 2 for the buzzer.
        /// Node control feedback counts as an answer only while it is 2.
        /// </summary>
        private int sendDiv = 0;

        /// <summary>
        /// 界面中间部分，添加到白色背景中
        /// </summary>
        public override void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
            {
            // Registered first, under the name that CloseFormBefore removes, so the name must stay
            // the same in both places.
            AddReceiveBuzzerAckEvent();

            ScrollEnabled = false;
            bool isOpen = ((LightBase)device).OnOffStatus == 1;
            if (isOpen)
                {
                SetStatuText(Language.StringByID(R.MyInternationalizationString.uBrightness) + "  " + RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
                }
            else
                {
                SetStatuText(Language.StringByID(R.MyInternationalizationString.Close));
                }

            var lbSwitch = new NormalViewControl(300, 60, true);
            lbSwitch.Text = Language.StringByID(R.MyInternationalizationString.uBrightness) + ":";
            lbSwitch.X = Application.GetRealWidth( 43);
            lbSwitch.Y = Application.GetRealHeight( 320);
            frameWhiteBack.AddChidren( lbSwitch);

            var lineSwitch = new NormalViewControl(Application.GetRealWidth( 841), ControlCommonResourse.BottomLineHeight, false);
            lineSwitch.BackgroundColor = UserCenterColor.Current.ButtomLine;
            lineSwitch.X = lbSwitch.X;
            lineSwitch.Y = lbSwitch.Bottom + Application.GetRealHeight( 37);
            frameWhiteBack.AddChidren( lineSwitch);




            seekBarLight = new SeekBarControl(731);
            seekBarLight.Y = Application.GetRealHeight( 280);
            seekBarLight.X = Application.GetRealWidth( 206);
            seekBarLight.Height = Application.GetRealHeight( 144);
            seekBarLight.SeekBarViewHeight = Application.GetRealHeight( 20);
            seekBarLight.SeekBarPadding = Application.GetRealWidth( 60);
            seekBarLight.IsProgressTextShow = true;
            seekBarLight.ProgressBarColor = 0xFFFF6C2C;
            seekBarLight.ProgressTextSize = 14;
            seekBarLight.ProgressTextColor = UserCenterColor.Current.TextGrayColor2;
            seekBarLight.Gravity = Gravity.CenterVertical;
            // Converts the device Level to a percentage, the same conversion RefreshSwitchStatu
            // uses.
            seekBarLight.Progress = RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent(((ColorTemperatureLight)device).Level);
            frameWhiteBack.AddChidren(seekBarLight);



            var lbColorTemperature = new NormalViewControl(300, 60, true);
            lbColorTemperature.Text = Language.StringByID(R.MyInternationalizationString.uColorTemperature) + ":";
            lbColorTemperature.X = Application.GetRealWidth( 43);
            lbColorTemperature.Y = lineSwitch.Y + Application.GetRealHeight( 107);
            frameWhiteBack.AddChidren(lbColorTemperature);

            var lineColorTemperature = new NormalViewControl(Application.GetRealWidth( 841), ControlCommonResourse.BottomLineHeight, false);
            lineColorTemperature.BackgroundColor = UserCenterColor.Current.ButtomLine;
            lineColorTemperature.X = lbColorTemperature.X;
            lineColorTemperature.Y = lbColorTemperature.Bottom + Application.GetRealHeight( 37);
            frameWhiteBack.AddChidren(lineColorTemperature);

            var iconColorTemperature = new PicViewControl(611, 20, true);
            iconColorTemperature.UnSelectedImagePath = @"Item/ColorTemperatureBar.png";
            iconColorTemperature.X = Application.GetRealWidth( 266);
            // Centres the 20-unit picture on its label: the label's Y, plus half the label's
            // height, minus half the picture's real height.
            iconColorTemperature.Y = lbColorTemperature.Y + lbColorTemperature.Height / 2 - RenvetoControlLogic.Current.GetPictrueRealSize( 20) / 2;
            frameWhiteBack.AddChidren(iconColorTemperature);

            seekBarColor = new SeekBarControl(731);
            seekBarColor.Y =  lineSwitch.Bottom + Application.GetRealHeight( 88);
            seekBarColor.X = Application.GetRealWidth( 206);
            seekBarColor.SeekBarViewHeight = Application.GetRealHeight( 20);
            seekBarColor.SeekBarPadding = Application.GetRealWidth( 60);
            // The filled track, unenabled track and background are all transparent, so only the
            // thumb and the custom text are drawn.
            seekBarColor.ProgressBarColor = UserCenterColor.Current.Transparent;
            seekBarColor.ProgressBarUnEnableColor = UserCenterColor.Current.Transparent;
            seekBarColor.SeekBarBackgroundColor = UserCenterColor.Current.Transparent;
            seekBarColor.ProgressTextSize = 14;
            seekBarColor.ProgressTextColor = UserCenterColor.Current.TextGrayColor2;
            seekBarColor.Gravity = Gravity.CenterVertical;
            // The range is in hundreds of kelvin, 3000K to 6000K.
            seekBarColor.MinValue = 30;
            seekBarColor.MaxValue = 60;
            seekBarColor.ProgressChangeDelayTime = 0;       //延时设置为0，使原来的事件可以更新进度条
            frameWhiteBack.AddChidren(seekBarColor);
            seekBarColor.ShowCustomTextView( Application.GetRealWidth( 200), 15, UserCenterColor.Current.TextGrayColor3);

            // A stored 0 shows as 3000K. The text is rebuilt from the integer thumb value, so a
            // stored 3450 displays as 3400K.
            int color = ((ColorTemperatureLight)device).ColorTemperature;
            if (color == 0)
                color = 3000;
            seekBarColor.Progress = color / 100;
            seekBarColor.SetCustomText((seekBarColor.Progress * 100).ToString() + "K");


            var lbBuzzer = new NormalViewControl(300, 60, true);
            lbBuzzer.Text = Language.StringByID(R.MyInternationalizationString.uBuzzerSwitch) + ":";
            lbBuzzer.X = Application.GetRealWidth( 43);
            lbBuzzer.Y = lineColorTemperature.Y + Application.GetRealHeight( 107);
            frameWhiteBack.AddChidren(lbBuzzer);

            var lineBuzzer = new NormalViewControl(Application.GetRealWidth( 841), ControlCommonResourse.BottomLineHeight, false);
            lineBuzzer.BackgroundColor = UserCenterColor.Current.ButtomLine;
            lineBuzzer.X = lbBuzzer.X;
            lineBuzzer.Y = lbBuzzer.Bottom + Application.GetRealHeight( 37);
            frameWhiteBack.AddChidren( lineBuzzer);

            btnBuzzerSwitch = new IconBigViewControl(81, 81);
            btnBuzzerSwitch.UnSelectedImagePath = @"Item/Switch.png";
            btnBuzzerSwitch.SelectedImagePath = @"Item/SwitchSelected.png";
            // The buzzer button starts from the device's IsBuzzerRing, and RefreshSwitchStatu
            // later re-syncs it from the same field.
            btnBuzzerSwitch.IsSelected = ((ColorTemperatureLight)device).IsBuzzerRing;
            frameWhiteBack.AddChidren(btnBuzzerSwitch);
            btnBuzzerSwitch.InitControl();
            btnBuzzerSwitch.UseClickStatu = false;
            // Both switches are positioned after InitControl, with the control's XOffset and
            // YOffset subtracted from the target point.
            btnBuzzerSwitch.X = Application.GetRealWidth( 795) - btnBuzzerSwitch.XOffset;
            btnBuzzerSwitch.Y = lineColorTemperature.Y +  Application.GetRealHeight(98) - btnBuzzerSwitch.YOffset;

            btnBuzzerSwitch.ButtonClickEvent += (sender, e) =>
            {
                // Requests the opposite of what the button shows. The button changes only after a
                // successful answer, or at once in a virtual home.
                SetBuzzerSwitchCommand( !btnBuzzerSwitch.IsSelected);
            };

            var lbMiniSwitch = new NormalViewControl(300, 60, true);
            lbMiniSwitch.Text = Language.StringByID(R.MyInternationalizationString.uMiniLightSwitch) + ":";
            lbMiniSwitch.X = Application.GetRealWidth( 43);
            lbMiniSwitch.Y = lineBuzzer.Y + Application.GetRealHeight( 107);
            frameWhiteBack.AddChidren(lbMiniSwitch);

            var lineMiniSwitch = new NormalViewControl(Application.GetRealWidth( 841), ControlCommonResourse.BottomLineHeight, false);
            lineMiniSwitch.BackgroundColor = UserCenterColor.Current.ButtomLine;
            lineMiniSwitch.X = lbMiniSwitch.X;
            lineMiniSwitch.Y = lbMiniSwitch.Bottom + Application.GetRealHeight( 37);
            frameWhiteBack.AddChidren(lineMiniSwitch);

            btnMiniSwitch = new IconBigViewControl(81, 81);
            btnMiniSwitch.UnSelectedImagePath = @"Item/Switch.png";
            btnMiniSwitch.SelectedImagePath = @"Item/SwitchSelected.png";
            frameWhiteBack.AddChidren(btnMiniSwitch);
            btnMiniSwitch.InitControl();
            btnMiniSwitch.UseClickStatu = false;
            btnMiniSwitch.X = Application.GetRealWidth( 795) - btnMiniSwitch.XOffset;
            btnMiniSwitch.Y = lineBuzzer.Y + Application.GetRealHeight( 98) - btnMiniSwitch.YOffset;

            btnMiniSwitch.ButtonClickEvent += (sender, e) =>
            {
                SetLightSwitchCommand( !btnMiniSwitch.IsSelected);
            };
            // The light switch reflects OnOffStatus. Its later updates come through
            // RefreshSwitchStatu.
            btnMiniSwitch.IsSelected = ((LightBase)device).OnOffStatus == 1;



            seekBarLight.OnStartTrackingTouchEvent += (sender, e) => { isLightProgressing = true; };
            seekBarLight.OnStopTrackingTouchEvent += (sender, e) => { isLightProgressing = false; };
            // Both start at the shown progress, so nothing is sent until a drag produces a
            // different value.
            int oldLightValue = seekBarLight.Progress, nowLightValue = oldLightValue;
            seekBarLight.OnProgressChangedEvent += (sender, value) =>
            {
                // Outside a virtual home the value is only recorded for the worker thread, and the
                // status text waits for the device's report.
                if (!Config.Instance.Home.IsVirtually)
                    {
                    nowLightValue = value;
                    return;
                    }

                ((ColorTemperatureLight)device).Level = RenvetoDeviceCommonLogic.Current.CalculateLightLevel(value);
                SetStatuText(Language.StringByID(R.MyInternationalizationString.uBrightness) + "  " + RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
            };


            seekBarColor.OnStartTrackingTouchEvent += (sender, e) => { isColorProgressing = true; };
            seekBarColor.OnStopTrackingTouchEvent += (sender, e) => { isColorProgressing = false; };
            int oldColorValue = seekBarColor.Progress, nowColorValue = oldColorValue;
            seekBarColor.OnProgressChangedEvent += (sender, value) =>
            {
                seekBarColor.SetCustomText((value * 100).ToString() + "K");

                // In a virtual home the kelvin value goes straight into ColorTemperature, so
                // slider value 42 stores 4200.
                if (!Config.Instance.Home.IsVirtually)
                    nowColorValue = value;
                else
                    ((ColorTemperatureLight)device).ColorTemperature = value * 100;
            };

            // A virtual home gets no worker thread, because the handlers above have already
            // applied every change.
            if (Config.Instance.Home.IsVirtually)
                return;

            // Runs until Parent becomes null. The now/old values are shared with the UI handlers
            // without locking, and sends are not held back while a switch command is pending.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                while (Parent != null)
                    {
                    System.Threading.Thread.Sleep(1000);
                    if (nowLightValue != oldLightValue)
                        {
                        oldLightValue = nowLightValue;
                        ((ColorTemperatureLight)device).SetLevel(RenvetoDeviceCommonLogic.Current.CalculateLightLevel(oldLightValue));
                        }
                    if (nowColorValue != oldColorValue)
                        {
                        oldColorValue = nowColorValue;
                        // Kelvin is converted to mireds before sending: slider 40 gives 4000K, and
                        // 1000000 / 4000 = 250.
                        int sendColor = 1000000 / (oldColorValue * 100);
                        ((ColorTemperatureLight)device).SetColorTemperature(sendColor);
                        }
                    }
                // After the loop ends, any change still pending is sent once more, using the same
                // mired conversion for colour.
                if (nowLightValue != oldLightValue)
                    ((ColorTemperatureLight)device).SetLevel(RenvetoDeviceCommonLogic.Current.CalculateLightLevel(nowLightValue));
                if (nowColorValue != oldColorValue)
                    {
                    int sendColor = 1000000 / (nowColorValue * 100);
                    ((ColorTemperatureLight)device).SetColorTemperature(sendColor);
                    }

            });
            }

        /// <summary>
        /// 开关
        /// </summary>
        private void SetLightSwitchCommand(bool isOpen)
            {
            // Level is read through reflection, so the device type must have a public Level
            // field.
            int level = Convert.ToInt32(device.GetType().InvokeMember("Level", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.GetField, null, device, null));

            // In a virtual home the on/off state is set directly. A light turned on at level 0 has
            // its Level raised to 100.
            if (Config.Instance.Home.IsVirtually)
                {
                ((LightBase)device).OnOffStatus = isOpen ? 1 : 0;
                if (((LightBase)device).OnOffStatus == 1 && level == 0)
                    device.GetType().InvokeMember("Level", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetField, null, device, new object[] { 100 });

                RefreshSwitchStatu(isOpen);
                return;
                }
            // Only the light switch's icon button is handed to the response check.
            var btns = new List<ButtonBase>();
            btns.Add( btnMiniSwitch.btnIcon);
            StartCheckResponeResult(btns, (result) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    // On failure nothing is refreshed, and the switch keeps its previous state.
                    if (result)
                        {
                        var statu = ((LightBase)device).OnOffStatus == 1;
                        RefreshSwitchStatu(statu);
                        }

                });
            });
            // Marks the light switch as the pending command, so the buzzer feedback handler
            // ignores feedback in the meantime.
            sendDiv = 1;
            if (isOpen)
                {
                // Opening a light at level 0 sends SetLevel(255) instead of SwitchControl(1).
                if (level == 0)
                    device.GetType().InvokeMember("SetLevel", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.InvokeMethod, null, device, new object[] { 255 });
                else
                    device.SwitchControl(1);
                }
            else
                device.SwitchControl(0);

            }

        /// <summary>
        /// In a virtual home it sets IsBuzzerRing, and RefreshSwitchStatu copies that value onto
        /// the button.
        /// </summary>
        private void SetBuzzerSwitchCommand(bool isOpen)
            {
            if (Config.Instance.Home.IsVirtually)
                {
                ((ColorTemperatureLight)device).IsBuzzerRing = isOpen;

                RefreshSwitchStatu(((LightBase)device).OnOffStatus == 1);
                return;
                }
            // Clicks are blocked until the callback runs, which re-enables them whatever the
            // result. An empty list is passed, so no button is handed to the check.
            btnBuzzerSwitch.CanClick = false;
            StartCheckResponeResult( new List<ButtonBase>(), (result) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    btnBuzzerSwitch.CanClick = true;
                    if (result)
                        {
                        // On success the button shows the requested state, not one read back from
                        // the device.
                        btnBuzzerSwitch.IsSelected = isOpen;
                        }

                });
            });
            // Set before sending, so the feedback handler accepts the answer that follows.
            sendDiv = 2;
            ((ColorTemperatureLight)device).SendBuzzerSwitchControl(isOpen);

            }

        private void AddReceiveBuzzerAckEvent()
            {
            // The key of this card's device, captured once. Feedback whose key differs belongs to
            // another device and is dropped.
            string mainKeys = LocalDevice.Current.GetDeviceMainKeys(device);
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("DeviceBuzzerDetailCardACK", ReceiveComandDiv.A节点控制反馈, (report) =>
            {
                string compareKeys = LocalDevice.Current.GetDeviceMainKeys(report);
                if (mainKeys != compareKeys)
                    return;
                // Feedback counts only while the last command was the buzzer, and it then sets the
                // inherited ResponeResult to 1.
                if (sendDiv == 2)
                    ResponeResult = 1;
            });
            }

        /// <summary>
        /// Treats a device attribute report as the answer: it refreshes the card on the main thread
        /// and returns true. Any other kind of report returns false.
        /// </summary>
        public override bool CheckResponeResultStatu(ReceiveComandDiv comandDiv, CommonDevice report)
            {
            if (comandDiv == ReceiveComandDiv.A设备属性上报)
                {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    RefreshSwitchStatu(((LightBase)device).OnOffStatus == 1);
                });
                return true;
                }
            return false;
            }

        private void RefreshSwitchStatu(bool isOpen)
            {
            // The buzzer button is synced from IsBuzzerRing on every refresh, whatever isOpen is.
            bool storeIsOpen = ((ColorTemperatureLight)device).IsBuzzerRing;
            if (btnBuzzerSwitch.IsSelected != storeIsOpen)
                btnBuzzerSwitch.IsSelected = storeIsOpen;

            if (isOpen)
                {
                SetStatuText(Language.StringByID(R.MyInternationalizationString.uBrightness) + "  " + RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
                if (!btnMiniSwitch.IsSelected)
                    btnMiniSwitch.IsSelected = true;
                }
            else
                {
                // The Close text is written only when the switch flips from on to off, so repeated
                // off reports do not rewrite it.
                if (btnMiniSwitch.IsSelected)
                    {
                    btnMiniSwitch.IsSelected = false;
                    SetStatuText(Language.StringByID(R.MyInternationalizationString.Close));
                    }
                }
            // While the user is dragging, the bar is not moved to the device level, so an incoming
            // report does not pull the thumb away.
            if (!isLightProgressing)
                {
                int progress = RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent(((ColorTemperatureLight)device).Level);
                if (seekBarLight.Progress != progress)
                    seekBarLight.Progress = progress;
                }

            if (!isColorProgressing)
                {
                // The stored kelvin value is turned back into slider units, e.g. 4200 gives 42.
                // As at start-up, a 0 here is shown as the 3000K default.
                int color = ((ColorTemperatureLight)device).ColorTemperature;
                if (color == 0)
                    color = 3000;
                seekBarColor.Progress = color / 100;
                seekBarColor.SetCustomText((seekBarColor.Progress * 100).ToString() + "K");
                }
            

            }

        /// <summary>
        /// Removes the feedback handler registered in InitMiddleFrameAfter, after the base close
        /// steps have run.
        /// </summary>
        public override void CloseFormBefore()
            {
            base.CloseFormBefore();
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("DeviceBuzzerDetailCardACK");
            }

        }
    }
