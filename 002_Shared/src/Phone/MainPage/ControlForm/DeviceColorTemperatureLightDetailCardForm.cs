/*
 * Builds the detail card for a colour-temperature light: a vertical wave bar for brightness, an
 * on/off button, and a horizontal bar for colour temperature in hundreds of kelvin. In a virtual
 * home, brightness drags are written straight into the device object. Otherwise slider values are
 * only recorded in captured locals, and a worker thread started at the end of InitMiddleFrameAfter
 * sends changes once a second until the form loses its Parent. The switch goes through
 * SetSwitchCommand, which waits on StartCheckResponeResult. CheckResponeResultStatu and
 * RefreshSwitchStatu then sync the button, bar colours, status text and canSetProgressValue, the
 * flag that gates the worker's sends.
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
    /// both, or the casts throw InvalidCastException.
    /// </summary>
    public class DeviceColorTemperatureLightDetailCardForm : DeviceDetailCardCommonForm
        {
        /// <summary>
        /// Holds only the on/off button. RefreshSwitchStatu and the switch response callback reach
        /// it as listControl[0], so InitMiddleFrameAfter must have run before either of them.
        /// </summary>
        private List<ButtonBase> listControl = new List<ButtonBase>();
        /// <summary>
        /// Gate read by the worker thread: while it is false, recorded brightness and colour
        /// changes stay pending instead of being sent. It follows IsLightOpen, and SetSwitchCommand
        /// clears it until the switch answer arrives.
        /// </summary>
        private bool canSetProgressValue = true;

        public override void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
            {
            ScrollEnabled = false;
            listControl = new List<ButtonBase>();
            IsLightOpen = ((LightBase)device).OnOffStatus == 1;
            canSetProgressValue = IsLightOpen;
            if (IsLightOpen)
                {
                SetStatuText( Language.StringByID(R.MyInternationalizationString.uBrightness) + "  " + RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
                }
            else
                {
                SetStatuText( Language.StringByID(R.MyInternationalizationString.Close));
                }

            waveSeekBar = new WaveSeekBar();
            waveSeekBar.Y = Application.GetRealHeight( 233);
            waveSeekBar.Width = GetPictrueRealSize(253);
            waveSeekBar.Height = GetPictrueRealSize(516);
            waveSeekBar.Gravity = Gravity.CenterHorizontal;
            waveSeekBar.WavePadding = Application.GetRealWidth( 8);
            waveSeekBar.MaxValue = 100;
            // The device Level is converted to a percentage to fit MaxValue 100.
            // RefreshSwitchStatu repeats the same conversion when a report comes in.
            waveSeekBar.Progress = RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent(((ColorTemperatureLight)device).Level);
            waveSeekBar.CornerRadius = Application.GetRealHeight( 58);
            // The bar uses the gradient colours only while the light is on, and the unselected
            // colour for both ends while it is off.
            if (IsLightOpen)
                waveSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarColor_Start, ZigbeeColor.Current.GXCWaveSeekBarColor_End);
            else
                waveSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor, ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor);
            frameWhiteBack.AddChidren(waveSeekBar);


            var btnSwitch = new IconViewControl(81, true);
            btnSwitch.UnSelectedImagePath = @"Item/Switch.png";
            btnSwitch.SelectedImagePath = @"Item/SwitchSelected.png";
            btnSwitch.Y = waveSeekBar.Bottom + Application.GetRealHeight( 418);
            btnSwitch.Gravity =  Gravity.CenterHorizontal;
            btnSwitch.IsSelected = IsLightOpen;
            frameWhiteBack.AddChidren( btnSwitch);
            listControl.Add( btnSwitch);
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                // Requests the opposite of what the button shows. The button itself changes only
                // after the device answers, or at once in a virtual home.
                SetSwitchCommand( !btnSwitch.IsSelected);
            };

            // The bubble sits 154 min-real units above the bar top. It follows the thumb by adding
            // NowProgressY on touch start and on every change.
            int progressY = waveSeekBar.Y - Application.GetMinReal( 154);
            var btnProgress = new NormalViewControl(Application.GetMinReal(135), Application.GetMinReal(104), false);
            btnProgress.Y = progressY;
            btnProgress.UnSelectedImagePath = @"Item/ProgressBubbles.png";
            btnProgress.IsBold = true;
            btnProgress.TextColor = UserCenterColor.Current.White;
            btnProgress.Gravity = Gravity.CenterHorizontal;
            btnProgress.TextAlignment = TextAlignment.Center;
            frameWhiteBack.AddChidren(btnProgress);
            btnProgress.Visible = false;

            waveSeekBar.OnStartTrackingTouchEvent += (sender, e) =>
            {
                isProgressing = true;
                btnProgress.Y = progressY + waveSeekBar.NowProgressY;
                btnProgress.Text = waveSeekBar.Progress.ToString() + "%";
                // The bar's own progress text is hidden while the bubble is visible, and the stop
                // handler restores it on release.
                waveSeekBar.IsProgressTextShow = false;
                if (!btnProgress.Visible)
                    btnProgress.Visible = true;
            };
            waveSeekBar.OnStopTrackingTouchEvent += (sender, e) =>
            {
                isProgressing = false;
                btnProgress.Visible = false;
              
                waveSeekBar.IsProgressTextShow = true;
                
            };
            // Both start at the shown progress, so the worker sends nothing until a drag produces
            // a different value.
            int oldProgressValue = waveSeekBar.Progress, nowProgressValue = oldProgressValue;
            waveSeekBar.OnProgressChangedEvent += (sender, value) =>
            {
                btnProgress.Y = progressY + waveSeekBar.NowProgressY;
                btnProgress.Text = value.ToString() + "%";
                // Outside a virtual home the value is only recorded. The worker then sends at most
                // one level per second, and the status text waits for the device's report.
                if (!Config.Instance.Home.IsVirtually)
                    {
                    nowProgressValue = value;
                    return;
                    }

                ((ColorTemperatureLight)device).Level = RenvetoDeviceCommonLogic.Current.CalculateLightLevel(value);
                SetStatuText(Language.StringByID(R.MyInternationalizationString.uBrightness) + "  " + RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
            };

            //色温
            var lbColorTemperature = new NormalViewControl(300, 50, true);
            lbColorTemperature.X = Application.GetRealWidth( 132);
            lbColorTemperature.Y = Application.GetRealHeight( 829);
            lbColorTemperature.TextSize = 12;
            lbColorTemperature.Text = Language.StringByID(R.MyInternationalizationString.uColorTemperature) + "：";
            lbColorTemperature.TextColor = UserCenterColor.Current.TextGrayColor3;
            frameWhiteBack.AddChidren(lbColorTemperature);

            var btnColorView = new NormalViewControl(150, 60, true);
            btnColorView.Y = lbColorTemperature.Bottom;
            btnColorView.TextAlignment = TextAlignment.Center;
            btnColorView.TextSize = 15;
            btnColorView.Gravity = Gravity.CenterHorizontal;
            btnColorView.TextColor = UserCenterColor.Current.TextGrayColor3;
            frameWhiteBack.AddChidren(btnColorView);

            var colorSeekBar = new SeekBarControl(683);
            colorSeekBar.Y = btnColorView.Bottom;
            // The range is in hundreds of kelvin, 3400K to 6000K. The shown text is value×100, so
            // 45 displays 4500K.
            colorSeekBar.MinValue = 34;
            colorSeekBar.MaxValue = 60;
            colorSeekBar.ProgressBarColor = 0xFF707070;
            colorSeekBar.SeekBarViewHeight = Application.GetRealHeight( 19);
            frameWhiteBack.AddChidren(colorSeekBar);

            // Both start at 0. The worker sends a colour only when the recorded value differs from
            // the last one sent, and it sends it as value×100 kelvin.
            int oldColorValue = 0, nowColorValue = 0;
            colorSeekBar.ProgressChangedEvent += (div, value) =>
            {
                btnColorView.Text = (value * 100).ToString() + "K";
                // In a virtual home only the label changes, and the device's ColorTemperature is
                // left as it is.
                if (!Config.Instance.Home.IsVirtually)
                    {
                    nowColorValue = value;
                    }
            };
            int color = ((ColorTemperatureLight)device).ColorTemperature;
            // A stored 0 is shown as 3400K. The thumb is set by integer division, so a stored 3450
            // puts it at 34 while the label still reads 3450K.
            if (color == 0)
                color = 3400;
            colorSeekBar.Progress = color / 100;
            btnColorView.Text = color.ToString() + "K";
            // The loop runs until the form is detached and Parent becomes null. The now/old values
            // are written by UI event handlers and read here without locking.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                while (Parent != null)
                    {
                    System.Threading.Thread.Sleep(1000);
                    // While the gate is closed, differences stay pending and go out on a later
                    // tick once it reopens.
                    if (canSetProgressValue)
                        {
                        if (nowProgressValue != oldProgressValue)
                            {
                            oldProgressValue = nowProgressValue;
                            ((ColorTemperatureLight)device).SetLevel(RenvetoDeviceCommonLogic.Current.CalculateLightLevel(oldProgressValue));
                            }
                        if (nowColorValue != oldColorValue)
                            {
                            oldColorValue = nowColorValue;
                            ((ColorTemperatureLight)device).SetColorTemperature((oldColorValue * 100));
                            }
                        }
                    }
                // After the loop ends, any change still pending is sent once more, regardless of
                // canSetProgressValue.
                if (nowProgressValue != oldProgressValue)
                    ((ColorTemperatureLight)device).SetLevel(RenvetoDeviceCommonLogic.Current.CalculateLightLevel(nowProgressValue));
                if (nowColorValue != oldColorValue)
                    ((ColorTemperatureLight)device).SetColorTemperature((nowColorValue * 100));

            });
          
            }

        #region//开关控制设备
        private WaveSeekBar waveSeekBar;
        private bool isProgressing;
        private bool IsLightOpen;
        
        /// <summary>
        /// Sends an on/off request and waits for the answer. In a virtual home it changes the
        /// device object directly instead.
        /// </summary>
        private void SetSwitchCommand(bool isOpen)
            {
            // Level is read through reflection by name, so the device type must have a public
            // Level field.
            int level = Convert.ToInt32(device.GetType().InvokeMember("Level", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.GetField, null, device, null));

            if (Config.Instance.Home.IsVirtually)
                {
                ((LightBase)device).OnOffStatus = isOpen ? 1 : 0;
                // Turning on a virtual light whose level is 0 sets Level to 100, so the light does
                // not come on at zero brightness.
                if (((LightBase)device).OnOffStatus == 1 && level == 0)
                    device.GetType().InvokeMember("Level", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.SetField, null, device, new object[] { 100 });
                RefreshSwitchStatu(isOpen);
                return;
                }
            // Sends pause while the answer is awaited. The callback reopens the gate from
            // IsLightOpen, which RefreshSwitchStatu has already updated when the result was a
            // success.
            canSetProgressValue = false;
            StartCheckResponeResult(listControl, (result) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    var statu = ((LightBase)device).OnOffStatus == 1;
                    // Only a successful result refreshes the card. On failure the button and
                    // IsLightOpen keep their previous state.
                    if (result)
                        {
                        RefreshSwitchStatu(statu);
                        listControl[0].IsSelected = statu;
                        }
                    canSetProgressValue = IsLightOpen;
                });
            });
            // The response check is set up before the command goes out. Opening a light at level 0
            // sends SetLevel(255) instead of SwitchControl(1).
            if (isOpen)
                {
                if (level == 0)
                    device.GetType().InvokeMember("SetLevel", System.Reflection.BindingFlags.Default | System.Reflection.BindingFlags.InvokeMethod, null, device, new object[] { 255 });
                else
                    device.SwitchControl(1);
                }
            else
                device.SwitchControl(0);
            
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
            if (isOpen)
                SetStatuText(Language.StringByID(R.MyInternationalizationString.uBrightness) + "  " + RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));

            // The Close text is written only on an on-to-off change, judged by IsLightOpen before
            // it is updated below.
            if (!isOpen && IsLightOpen)
                SetStatuText(Language.StringByID(R.MyInternationalizationString.Close));

            // The button state and bar colours change only when they differ from isOpen, so
            // repeated reports leave them untouched.
            if (listControl[0].IsSelected != isOpen)
                {
                listControl[0].IsSelected = isOpen;
                if (isOpen)
                    waveSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarColor_Start, ZigbeeColor.Current.GXCWaveSeekBarColor_End);
                else
                    waveSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor, ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor);
                }
            // While the user is dragging, the bar is not moved to the device level, so an incoming
            // report does not pull the thumb away.
            if (!isProgressing)
                {
                int progress = RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent(((ColorTemperatureLight)device).Level);
                if (waveSeekBar.Progress != progress)
                    waveSeekBar.Progress = progress;
                }
            // This must come after the checks above, which compare against the previous state.
            IsLightOpen = isOpen;

            canSetProgressValue = IsLightOpen;

            }

        #endregion
        }
    }
