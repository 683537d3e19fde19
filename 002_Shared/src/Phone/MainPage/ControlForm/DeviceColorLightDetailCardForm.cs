/*
 * Shows a dimmable light as a wave-shaped brightness bar, a switch icon and a percentage bubble
 * that is visible only while dragging. On a real home, dragging only records the latest
 * percentage, and a background thread checks it once a second and sends SetLevel when it has
 * changed. On a virtual home, dragging and switching change the device object directly and send
 * nothing. Switch commands refresh the card after a successful response, and every attribute
 * report refreshes it through RefreshSwitchStatu. IsLightOpen remembers the last state shown so
 * the "Close" text is written only on an open-to-closed change.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using ZigBee.Device;

namespace Shared.Phone.MainPage.ControlForm
{
    /// <summary>
    /// 单彩色灯类型详情
    /// </summary>
    public class DeviceColorLightDetailCardForm : DeviceDetailCardCommonForm
    {
        /// <summary>
        /// Index 0 is the switch icon. RefreshSwitchStatu and the response callback read and set
        /// its selected state there.
        /// </summary>
        private List<ButtonBase> listControl = new List<ButtonBase>();
        private WaveSeekBar waveSeekBar;
        /// <summary>
        /// True between touch start and touch stop. While true, RefreshSwitchStatu does not move
        /// the bar, so a report cannot fight the user's finger.
        /// </summary>
        private bool isProgressing = false;
        /// <summary>
        /// Ensures the level-sending thread is started at most once for this form instance, even if
        /// InitMiddleFrameAfter runs again.
        /// </summary>
        private bool hadInitControl = false;
        private bool IsLightOpen = false;

        public override void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
        {
            ScrollEnabled = false;

            listControl = new List<ButtonBase>();

            // The open state comes from LightBase, but the level below is read through
            // DimmableLight, so the device must be a DimmableLight.
            IsLightOpen = ((LightBase)device).OnOffStatus == 1;

            if (IsLightOpen)
                SetStatuText(Language.StringByID(R.MyInternationalizationString.uBrightness) + "  " + RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
            else
                SetStatuText(Language.StringByID(R.MyInternationalizationString.Close));

            waveSeekBar = new WaveSeekBar();
            waveSeekBar.Y = Application.GetRealHeight(377);
            waveSeekBar.Width = GetPictrueRealSize(271);
            waveSeekBar.Height = GetPictrueRealSize(533);// 271 * 533
            waveSeekBar.Gravity = Gravity.CenterHorizontal;

            waveSeekBar.WavePadding = Application.GetRealWidth(8);
            waveSeekBar.MaxValue = 100;
            // The bar works in percent (MaxValue 100). CalculateLightLevelPersent converts the
            // device Level into that scale.
            waveSeekBar.Progress = RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent(((DimmableLight)device).Level);
            waveSeekBar.CornerRadius = Application.GetRealHeight(58);

            if (IsLightOpen)
                waveSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarColor_Start, ZigbeeColor.Current.GXCWaveSeekBarColor_End);
            else
                waveSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor, ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor);
            frameWhiteBack.AddChidren(waveSeekBar);


            IconViewControl btnSwitch = new IconViewControl(81);
            btnSwitch.UnSelectedImagePath = "Item/Switch.png";
            btnSwitch.SelectedImagePath = "Item/SwitchSelected.png";
            btnSwitch.Y = waveSeekBar.Bottom + Application.GetRealHeight(84);
            btnSwitch.Gravity = Gravity.CenterHorizontal;
            btnSwitch.IsSelected = IsLightOpen;
            frameWhiteBack.AddChidren(btnSwitch);
            listControl.Add(btnSwitch);

            btnSwitch.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                SetSwitchCommand(!btnSwitch.IsSelected);
            };

            #region 进度滑条
            // Base Y for the bubble, 154 units above the bar. The drag handlers add NowProgressY
            // so the bubble follows the wave's current height.
            int progressY = waveSeekBar.Y - Application.GetMinReal(154);
            NormalViewControl btnProgress = new NormalViewControl(Application.GetMinReal(135), Application.GetMinReal(104), false);
            btnProgress.Y = progressY;
            btnProgress.UnSelectedImagePath = "Item/ProgressBubbles.png";
            btnProgress.IsBold = true;
            btnProgress.TextColor = UserCenterColor.Current.White;
            btnProgress.Gravity = Gravity.CenterHorizontal;
            btnProgress.TextAlignment = TextAlignment.Center;
            frameWhiteBack.AddChidren(btnProgress);

            btnProgress.Visible = false;


            waveSeekBar.OnStartTrackingTouchEvent += (object sender, bool e) =>
            {
                isProgressing = true;

                btnProgress.Y = progressY + waveSeekBar.NowProgressY;
                btnProgress.Text = waveSeekBar.Progress.ToString() + "%";

                waveSeekBar.IsProgressTextShow = false;

                if (!btnProgress.Visible)
                    btnProgress.Visible = true;
            };

            waveSeekBar.OnStopTrackingTouchEvent += (object sender, int e) =>
            {
                isProgressing = false;

                btnProgress.Visible = false;
                waveSeekBar.IsProgressTextShow = true;
            };


            // Both values are captured by the handlers and the background thread. The handler
            // writes nowProgressValue, and the thread compares it with oldProgressValue.
            int oldProgressValue = waveSeekBar.Progress;
            int nowProgressValue = oldProgressValue;
            waveSeekBar.OnProgressChangedEvent += (object sender, int value) =>
            {

                btnProgress.Y = progressY + waveSeekBar.NowProgressY;
                btnProgress.Text = value.ToString() + "%";

                if (!Config.Instance.Home.IsVirtually)
                {
                    // Only records the value, which coalesces a burst of drags. Example: moving
                    // 40, 55, 70 within one second sends a single SetLevel for 70.
                    nowProgressValue = value;
                }
                else
                {
                    ((DimmableLight)device).Level = RenvetoDeviceCommonLogic.Current.CalculateLightLevel(value);
                    SetStatuText(Language.StringByID(R.MyInternationalizationString.uBrightness) + "  " + RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
                }
            };
            #endregion


            if (hadInitControl) return;
            hadInitControl = true;

            // Virtual homes get no sending thread, because their level is already written directly
            // in the progress handler.
            if (Config.Instance.Home.IsVirtually) return;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // Runs while the form is attached to a parent, so it ends within about a second of
                // the card being removed.
                while (this.Parent != null)
                {
                    System.Threading.Thread.Sleep(1000);

                    if (nowProgressValue != oldProgressValue)
                    {
                        oldProgressValue = nowProgressValue;

                        ((DimmableLight)device).SetLevel(RenvetoDeviceCommonLogic.Current.CalculateLightLevel(oldProgressValue));
                    }
                }
            });
        }





        private void SetSwitchCommand(bool isOpen)
        {
            // Level is read by reflection, so any device type exposing a Level field works; a
            // missing field throws.
            int nowLevel = Convert.ToInt32(device.GetType().
                InvokeMember("Level",
                System.Reflection.BindingFlags.GetField, null, device, null));

            // Virtual homes update OnOffStatus locally, raise a zero Level to 100 when turning on,
            // and refresh at once with no response wait.
            if (Config.Instance.Home.IsVirtually)
            {
                ((LightBase)device).OnOffStatus = isOpen ? 1 : 0;

                if (((LightBase)device).OnOffStatus == 1 && nowLevel == 0)
                    device.GetType().
                        InvokeMember("Level",
                        System.Reflection.BindingFlags.SetField, null, device, new object[] { 100 });

                RefreshSwitchStatu(isOpen);
                return;
            }

            // Registered before the command is sent. On failure the switch icon keeps its old
            // state.
            StartCheckResponeResult(listControl, (result) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    bool nowIsOpen = ((LightBase)device).OnOffStatus == 1;
                    if (result)
                    {
                        RefreshSwitchStatu(nowIsOpen);
                        listControl[0].IsSelected = nowIsOpen;
                    }
                });
            });


            if (isOpen)
            {
                //如果没有输出，则调节到100%
                if (nowLevel == 0)
                    device.GetType().
                        InvokeMember("SetLevel",
                        System.Reflection.BindingFlags.InvokeMethod, null, device, new object[] { 255 });
                else
                    device.SwitchControl(1);
            }
            else
            {
                device.SwitchControl(0);
            }
        }


        /// <summary>
        /// 检查响应结果
        /// </summary>
        public override bool CheckResponeResultStatu(ReceiveComandDiv comandDiv, CommonDevice report)
        {
            //设备属性上报
            if (comandDiv == ReceiveComandDiv.A设备属性上报)
            {
                // Every attribute report is accepted, whatever its cluster, and the card is
                // refreshed from the device's current OnOffStatus and Level.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    bool nowIsOpen = ((LightBase)device).OnOffStatus == 1;

                    RefreshSwitchStatu(nowIsOpen);
                });

                return true;
            }

            return false;
        }



        private void RefreshSwitchStatu(bool isOpen)
        {
            // When open, the status shows brightness. When closed, "Close" is written only if the
            // last shown state was open, otherwise the text is left as it is.
            if (isOpen)
                SetStatuText(Language.StringByID(R.MyInternationalizationString.uBrightness) + "  " + RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));

            if (!isOpen && IsLightOpen)
            {
                SetStatuText(Language.StringByID(R.MyInternationalizationString.Close));
            }

            if (!isProgressing)
            {
                // The bar is resynced from the device Level only when no drag is in progress and
                // the value differs.
                int nowValue = RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent(((DimmableLight)device).Level);
                if (waveSeekBar.Progress != nowValue)
                    waveSeekBar.Progress = nowValue;
            }

            // The bar colours change only when the icon's selected state actually flips, so
            // repeated reports do not repaint them.
            if (listControl[0].IsSelected != isOpen)
            {
                listControl[0].IsSelected = isOpen;

                if (isOpen)
                    waveSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarColor_Start, ZigbeeColor.Current.GXCWaveSeekBarColor_End);
                else
                    waveSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor, ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor);
            }

            // Recorded last so the close check above compares against the previous state.
            IsLightOpen = isOpen;
        }
    }
}
