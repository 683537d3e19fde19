/*
 * Builds the detail card for a roller-shade device. The card has one seek bar, picked by the
 * device's WcdType, plus open, stop and close buttons. Button taps send an up/down/stop code to
 * the device. Seek-bar drags only record a target value, and a background loop sends a
 * go-to-percentage command once a second when that value has changed. Attribute reports arrive
 * through CheckResponeResultStatu, which refreshes the status text and, unless the user is
 * dragging, the bar position on the main thread. In a virtual home no command is sent, and the
 * device's lift percentage is written directly.
 */
using System;
namespace Shared.Phone.MainPage.ControlForm
{
    public class DeviceCurtainDetailCardForm : DeviceDetailCardCommonForm
    {

        UserCenter.IconBigViewControl btnOpen;
        UserCenter.IconBigViewControl btnStop;
        UserCenter.IconBigViewControl btnClose;
        /// <summary>
        /// Only one of the two bars is created, chosen by WcdType in InitMiddleFrameAfter; the
        /// other stays null, so every later access is guarded by the same WcdType test.
        /// </summary>
        CurtainSeekBar SeekBarOpenCurtain;
        CurtainRollSeekBar SeekBarSiphonateCurtain;

        /// <summary>
        /// 当前是否进度条操作中
        /// </summary>
        private Boolean isProgressing = false;
        /// <summary>
        /// Set once the roll-curtain polling thread has been started, so a later call to
        /// InitSiphonateCurtainControl on this form does not start a second loop.
        /// </summary>
        private Boolean hadInitControl = false;
        public override void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
        {
            this.ScrollEnabled = false;
            // WcdType must be read first because it decides which seek bar and which icon set are
            // built; the -2 default of the field is replaced here.
            WcdType = ((ZigBee.Device.Rollershade)device).WcdType;
            SetStatuText(UserCenter.RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
            // WcdType 0 gets the vertical roll bar and, further down, Up/Down icons; any other
            // value gets the open-curtain bar with Open/Close icons.
            if (WcdType == 0)
            {
                InitSiphonateCurtainControl(frameWhiteBack);
            }
            else
            {
                InitOpenCurtainControl(frameWhiteBack);
            }

            btnOpen = new UserCenter.IconBigViewControl(81, 81);
            btnOpen.btnIcon.UseClickStatu = true;
            frameWhiteBack.AddChidren(btnOpen);
            btnOpen.InitControl();
            // The button's own XOffset and YOffset are subtracted from the design position; stop
            // and close are then chained off the previous button's Right plus 109 design units and
            // share this Y.
            btnOpen.X = Application.GetRealWidth(253) - btnOpen.XOffset;
            btnOpen.Y = Application.GetRealHeight(994) - btnOpen.YOffset;
            btnOpen.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                // In a virtual home the tap only simulates the result: the lift percentage and the
                // bar are set to 100 and the status text is refreshed, with no command sent.
                if (Common.Config.Instance.Home.IsVirtually)
                {
                    ((ZigBee.Device.Rollershade)this.device).WcdCurrentPositionLiftPercentage = 100;
                    if (WcdType == 0)
                    {
                        SeekBarSiphonateCurtain.Progress = 100;
                    }
                    else
                    {
                        SeekBarOpenCurtain.Progress = 100;
                    }
                    SetStatuText(UserCenter.RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
                    return;
                }
                // Open sends code 0, close sends 1 and stop sends 2, all through
                // SetCurtainCommand.
                SetCurtainCommand(0);
            };

            btnStop = new UserCenter.IconBigViewControl(81, 81);
            btnStop.btnIcon.UseClickStatu = true;
            btnStop.UnSelectedImagePath = @"RollerShade/Stop.png";
            btnStop.SelectedImagePath = @"RollerShade/StopSelected.png";
            frameWhiteBack.AddChidren(btnStop);
            btnStop.InitControl();
            btnStop.X = btnOpen.Right + Application.GetRealWidth(109) - btnOpen.XOffset;
            btnStop.Y = btnOpen.Y;
            btnStop.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                // Stop has nothing to simulate in a virtual home, so the tap is ignored there.
                if (Common.Config.Instance.Home.IsVirtually)
                {
                    return;
                }
                SetCurtainCommand(2);
            };

            btnClose = new UserCenter.IconBigViewControl(81, 81);
            btnClose.btnIcon.UseClickStatu = true;
            frameWhiteBack.AddChidren(btnClose);
            btnClose.InitControl();
            btnClose.X = btnStop.Right + Application.GetRealWidth(109) - btnOpen.XOffset;
            btnClose.Y = btnOpen.Y;
            btnClose.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                // Mirror of the open button, except that a virtual home jumps straight to 0
                // percent.
                if (Common.Config.Instance.Home.IsVirtually)
                {
                    ((ZigBee.Device.Rollershade)this.device).WcdCurrentPositionLiftPercentage = 0;
                    if (WcdType == 0)
                    {
                        SeekBarSiphonateCurtain.Progress = 0;
                    }
                    else
                    {
                        SeekBarOpenCurtain.Progress = 0;
                    }
                    SetStatuText(UserCenter.RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
                    return;
                }
                SetCurtainCommand(1);
            };
            // Icons are assigned after InitControl and the click handlers are wired; the Up/Down
            // pair for WcdType 0 matches the vertical roll bar.
            if (WcdType == 0)
            {
                btnOpen.UnSelectedImagePath = @"RollerShade/Up.png";
                btnOpen.SelectedImagePath = @"RollerShade/UpSelected.png";
                btnClose.UnSelectedImagePath = @"RollerShade/Down.png";
                btnClose.SelectedImagePath = @"RollerShade/DownSelected.png";
            }
            else
            {
                btnOpen.UnSelectedImagePath = @"RollerShade/Open.png";
                btnOpen.SelectedImagePath = @"RollerShade/OpenSelected.png";
                btnClose.UnSelectedImagePath = @"RollerShade/Close.png";
                btnClose.SelectedImagePath = @"RollerShade/CloseSelected.png";
            }
        }
        /// <summary>
        /// Builds the vertical roll bar and a floating bubble that shows the percentage while
        /// dragging. Drags only update nowProgressValue, and the loop started at the end sends it.
        /// A fast drag from 20 to 80 therefore yields at most one go-to command per second,
        /// carrying the latest value.
        /// </summary>
        private void InitSiphonateCurtainControl(FrameLayout frameWhiteBack)
        {
            SeekBarSiphonateCurtain = new CurtainRollSeekBar();
            SeekBarSiphonateCurtain.Y = Application.GetRealHeight(300);
            SeekBarSiphonateCurtain.Width = GetPictrueRealSize(438);
            SeekBarSiphonateCurtain.Height = GetPictrueRealSize(576);
            SeekBarSiphonateCurtain.Gravity = Gravity.CenterHorizontal;
            // Starts from the device's last known lift percentage so the bar matches the device
            // when the card opens.
            SeekBarSiphonateCurtain.Progress = ((ZigBee.Device.Rollershade)device).WcdCurrentPositionLiftPercentage;
            frameWhiteBack.AddChidren(SeekBarSiphonateCurtain);

            //进度条进度显示
            SeekBarSiphonateCurtain.IsProgressTextShow = false;
            // The bubble sits 204 units above the bar's top and follows the thumb vertically by
            // adding NowProgressY.
            int progressY = SeekBarSiphonateCurtain.Y - Application.GetMinReal(204);
            UserCenter.NormalViewControl btnProgress = new UserCenter.NormalViewControl(Application.GetMinReal(135), Application.GetMinReal(104), false);
            btnProgress.Y = progressY;
            btnProgress.UnSelectedImagePath = @"Item/ProgressBubbles.png";
            btnProgress.IsBold = true;
            btnProgress.TextColor = UserCenter.UserCenterColor.Current.White;
            btnProgress.Gravity = Gravity.CenterHorizontal;
            btnProgress.TextAlignment = TextAlignment.Center;
            frameWhiteBack.AddChidren(btnProgress);
            btnProgress.Visible = false;
            SeekBarSiphonateCurtain.OnStartTrackingTouchEvent += delegate (object sender, Boolean e)
            {
                // Raising isProgressing stops CheckResponeResultStatu from moving the bar under
                // the user's finger until the drag ends.
                isProgressing = true;
                btnProgress.Y = progressY + SeekBarSiphonateCurtain.NowProgressY;
                btnProgress.Text = SeekBarSiphonateCurtain.Progress.ToString() + @"%";
                if (btnProgress.Visible == false)
                {
                    btnProgress.Visible = true;
                }
            };
            // Ending the drag lets reports move the bar again and hides the bubble.
            SeekBarSiphonateCurtain.OnStopTrackingTouchEvent += delegate (object sender, int e)
            {
                isProgressing = false;
                btnProgress.Visible = false;
            };
            // oldProgressValue is the last value sent (initially the current position) and
            // nowProgressValue is the latest drag value; both are captured by the handlers and by
            // the polling thread below.
            int oldProgressValue = SeekBarSiphonateCurtain.Progress;
            int nowProgressValue = oldProgressValue;
            // Moves the bubble with the thumb on every change. In a virtual home the value goes
            // straight into the device's lift percentage and nowProgressValue is left alone, so
            // the loop sends nothing.
            SeekBarSiphonateCurtain.OnProgressChangedEvent += delegate (object send2, int value)
            {
                btnProgress.Y = progressY + SeekBarSiphonateCurtain.NowProgressY;
                btnProgress.Text = value.ToString() + "%";
                //不能每次滑动百分就调用接口
                if (Common.Config.Instance.Home.IsVirtually)
                {
                    ((ZigBee.Device.Rollershade)this.device).WcdCurrentPositionLiftPercentage = value;
                }else
                {
                    nowProgressValue = value;
                }
            };
            // The early return skips only the thread start; the bar, the bubble and their handlers
            // above are still built on every call.
            if (hadInitControl)
            {
                return;
            }
            hadInitControl = true;
            UserCenter.RenvetoThreadLogic.Current.RunThread(delegate ()
            {
                // The loop lives as long as the form has a Parent and exits within about a second
                // after it is detached.
                while (this.Parent != null)
                {
                    System.Threading.Thread.Sleep(1000);
                    // Sending only on change limits traffic to one go-to command per second.
                    // Example: values 20, 45 and 80 arriving within one tick send just 80, and
                    // oldProgressValue becomes 80, so the next tick sends nothing.
                    if (nowProgressValue!=oldProgressValue)
                    {
                        oldProgressValue = nowProgressValue;
                        ((ZigBee.Device.Rollershade)this.device).WcdGoToLiftPercentpage(oldProgressValue);
                    }
                }
            });
        }

        /// <summary>
        /// Same scheme as the roll curtain, but horizontal: the bubble follows the thumb along X.
        /// This variant has no hadInitControl check, so each call starts its own polling loop.
        /// </summary>
        private void InitOpenCurtainControl(FrameLayout frameWhiteBack)
        {
            SeekBarOpenCurtain = new CurtainSeekBar();
            SeekBarOpenCurtain.Y = Application.GetRealHeight(334);
            SeekBarOpenCurtain.Width = GetPictrueRealSize(570);
            SeekBarOpenCurtain.Height = GetPictrueRealSize(513);
            SeekBarOpenCurtain.Gravity = Gravity.CenterHorizontal;
            SeekBarOpenCurtain.IsProgressTextShow = false;
            SeekBarOpenCurtain.Progress = ((ZigBee.Device.Rollershade)device).WcdCurrentPositionLiftPercentage;
            frameWhiteBack.AddChidren(SeekBarOpenCurtain);


            //进度条进度显示
            int progressX = SeekBarOpenCurtain.X - Application.GetMinReal(20);
            UserCenter.NormalViewControl btnProgress = new UserCenter.NormalViewControl(Application.GetMinReal(135), Application.GetMinReal(104), false);
            btnProgress.X = progressX;
            // The bubble is fixed vertically at 180 units above the bar's middle and starts 20
            // units left of the bar; only its X changes during a drag.
            btnProgress.Y = SeekBarOpenCurtain.Y + SeekBarOpenCurtain.Height / 2 - Application.GetMinReal(180);
            btnProgress.UnSelectedImagePath = @"Item/ProgressBubbles.png";
            btnProgress.IsBold = true;
            btnProgress.TextColor = UserCenter.UserCenterColor.Current.White;
            btnProgress.TextAlignment = TextAlignment.Center;
            frameWhiteBack.AddChidren(btnProgress);
            btnProgress.Visible = false;
            SeekBarOpenCurtain.OnStartTrackingTouchEvent += delegate (object sender, Boolean e)
            {
                isProgressing = true;
                // The same 5-unit shift is applied here and in OnProgressChangedEvent, so the
                // bubble does not jump when dragging begins.
                btnProgress.X = progressX + SeekBarOpenCurtain.NowProgressX - Application.GetMinReal(5);
                btnProgress.Text = SeekBarOpenCurtain.Progress.ToString() + @"%";
                if (btnProgress.Visible == false)
                {
                    btnProgress.Visible = true;
                }
            };
            SeekBarOpenCurtain.OnStopTrackingTouchEvent += delegate (object sender, int e)
            {
                isProgressing = false;
                btnProgress.Visible = false;
            };
            int oldProgressValue = SeekBarOpenCurtain.Progress;
            int nowProgressValue = oldProgressValue;
            SeekBarOpenCurtain.OnProgressChangedEvent += delegate (object sender, int value)
            {
                btnProgress.X = progressX + SeekBarOpenCurtain.NowProgressX - Application.GetMinReal(5);
                btnProgress.Text = value.ToString() + "%";
                if (Common.Config.Instance.Home.IsVirtually)
                {
                    ((ZigBee.Device.Rollershade)this.device).WcdCurrentPositionLiftPercentage = value;
                }else
                {
                    nowProgressValue = value;
                }
            };

            // Same one-second, change-only sending as the roll-curtain loop; it stops once the
            // form has no Parent.
            UserCenter.RenvetoThreadLogic.Current.RunThread(delegate ()
            {
                while (this.Parent != null)
                {
                    System.Threading.Thread.Sleep(1000);
                    if (nowProgressValue!=oldProgressValue)
                    {
                        oldProgressValue = nowProgressValue;
                        ((ZigBee.Device.Rollershade)this.device).WcdGoToLiftPercentpage(oldProgressValue);
                    }
                }
            });
        }

        /// <summary>
        /// Passes the button code straight to the device: 0 from open, 1 from close, 2 from stop.
        /// </summary>
        private void SetCurtainCommand(int comand)
        {
            ((ZigBee.Device.Rollershade)device).CurtainUpDownStopControl(comand);
        }



        /// <summary>
        /// 多态判断结果
        /// </summary>
        public override bool CheckResponeResultStatu(UserCenter.ReceiveComandDiv comandDiv, ZigBee.Device.CommonDevice report)
        {
            // Anything other than an attribute report returns false without touching the UI.
            if (comandDiv != UserCenter.ReceiveComandDiv.A设备属性上报)
            {//只关注属性上报
                return false;
            }
            // The UI work is queued through RunMain so the status text and the bar are changed on
            // the main thread.
            UserCenter.RenvetoThreadLogic.Current.RunMain(delegate ()
            {
                SetStatuText(UserCenter.RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
                // While the user is dragging, the reported position is skipped so the thumb does
                // not jump back; the status text is still refreshed.
                if (!isProgressing)
                {
                    if (WcdType == 0)
                    {
                        SeekBarSiphonateCurtain.Progress = ((ZigBee.Device.Rollershade)device).WcdCurrentPositionLiftPercentage;
                    }
                    else
                    {
                        SeekBarOpenCurtain.Progress = ((ZigBee.Device.Rollershade)device).WcdCurrentPositionLiftPercentage;
                    }
                }
            });
            // true is returned as soon as the update is queued, before it has run.
            return true;
        }


        /// <summary>
        /// Holds the device's WcdType; it stays -2 only until InitMiddleFrameAfter reads it, after
        /// which CheckResponeResultStatu uses it to pick the bar that exists.
        /// </summary>
        int WcdType = -2;
    }
}
