/*
 * Builds a verification-code input row with a send-code button and a 60-second resend countdown,
 * in two variants. Init creates the controls, and the public TimeBegin starts the countdown, which
 * rewrites the button text about once a second and at the end restores the button so it can be
 * pressed again. The register variant counts on a background thread through RenvetoThreadLogic and
 * posts each UI change to the main thread. That loop stops early once the button has left its
 * parent. The forget variant uses a System.Timers.Timer whose Elapsed handler measures time since
 * dateBegin and posts changes with Application.RunOnMainThread. Both variants close and dispose
 * their timer in RemoveFromParent before detaching.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.Login
{
    /// <summary>
    /// 验证码注册行
    /// </summary>
    public class CodeForRegisterRowForm : UserCenter.FrameLayoutBase
    {
        private int Button_Height = 92;
        public EditText VerificationCodeET;
        /// <summary>
        /// Underline under the code field only: 536 wide, so it stops short of the send button at
        /// 584.
        /// </summary>
        private Button pwdLine;
        /// <summary>
        /// Public so the page can handle presses; it starts with CanClick false, and in this class
        /// only the end of TimeBegin sets it true.
        /// </summary>
        public UserCenter.NormalViewControl SendCodeBtn;
        private FrameLayout SendCodeBG;
        /// <summary>
        /// Created in the constructor, so RemoveFromParent can close and dispose it even if Init
        /// never ran.
        /// </summary>
        System.Timers.Timer t;
        DateTime dateBegin = new DateTime();

        public CodeForRegisterRowForm()
        {
            t = new System.Timers.Timer();
        }

        /// <summary>
        /// 生成验证码行
        /// </summary>
        public void Init(FrameLayout frameLayout, int x, int y)
        {
            // The inner frame, not this object, is added to frameLayout and holds every control of
            // the row.
            FrameLayout frame = new FrameLayout()
            {
                X = Application.GetRealWidth(x),
                Y = Application.GetRealHeight(y),
                Width = Application.GetRealWidth(884),
                Height = Application.GetRealHeight(138),
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor
            };
            frameLayout.AddChidren(frame);

            Button codeBtn = new Button()
            {
                X = Application.GetRealWidth(29),
                Width = GetPictrueRealSize(Button_Height),
                Height = GetPictrueRealSize(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                UnSelectedImagePath = "Account/Code.png"
            };
            frame.AddChidren(codeBtn);

            // Field width 300 from 222 ends at 522, before the send button at 584.
            VerificationCodeET = new EditText()
            {
                X = Application.GetRealWidth(222),
                Width = Application.GetRealWidth(300),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputVerificationCode),
                TextAlignment = TextAlignment.Left,
                PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                TextSize = 14
            };
            frame.AddChidren(VerificationCodeET);

            // The 300 by 127 size goes through NormalViewControl's constructor rather than Width
            // and Height. The literal background set here is a different value from the one
            // TimeBegin restores at the end.
            SendCodeBtn = new UserCenter.NormalViewControl(300, 127, true)
            {
                X = Application.GetRealWidth(584),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                TextID = R.MyInternationalizationString.SendVerificationCode,
                TextColor = ZigbeeColor.Current.GXCTextWhiteColor,
                TextAlignment = TextAlignment.Center,
                BackgroundColor = 0xFFFEBCA9,
                CanClick = false,
                Radius = (uint)Application.GetRealHeight(12),
                IsBold = true,
                TextSize = 14
            };
            frame.AddChidren(SendCodeBtn);

            // 536 wide, ending under the field and not under the send button.
            pwdLine = new Button()
            {
                Y = Application.GetRealHeight(138) - 2,
                Width = Application.GetRealWidth(536),
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor
            };
            frame.AddChidren(pwdLine);

            VerificationCodeET.FoucsChanged += Text_FoucesChangeEvent;
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        void Text_FoucesChangeEvent(object sender, FocusEventArgs focusEvent)
        {
            if (focusEvent.Focus)
            {
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                pwdLine.Height = 2;
            }
            else
            {
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                pwdLine.Height = 1;
            }
        }

        /// <summary>
        /// 定时
        /// </summary>
        public void TimeBegin()
        {
            // For the whole countdown the button shows white with black text; this look holds
            // until the restore step after the loop.
            this.SendCodeBtn.BackgroundColor = UserCenterColor.Current.White;
            this.SendCodeBtn.TextColor = ZigbeeColor.Current.GXCTextBlackColor;
            // The loop sleeps between updates, so it runs on a background thread, and every
            // control change is sent back through RunMain.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                string txtValue = Language.StringByID(R.MyInternationalizationString.SendVerificationCodeAgain);
                // Starts at 60 and drops by one per pass with a one-second sleep, so a full run
                // makes 60 passes (timeOut 60 down to 1) and lasts about a minute.
                int timeOut = 60;
                // The Parent check ends the loop early once the button has left the tree, so a
                // closed page does not keep the thread posting updates for the full minute; the
                // restore step still runs.
                while (timeOut > 0 && SendCodeBtn.Parent != null)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        // Builds text such as "60s" followed by the localized again-text.
                        this.SendCodeBtn.Text = timeOut.ToString()+"s" + txtValue;
                    }, ShowErrorMode.YES);
                    timeOut--;
                    System.Threading.Thread.Sleep(1000);
                }

                // Restores the send text, the white text color and a fixed background, and sets
                // CanClick true, whether the loop ran out or stopped early.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    this.SendCodeBtn.TextID = R.MyInternationalizationString.SendVerificationCode;
                    this.SendCodeBtn.BackgroundColor = 0xFFFC744B;
                    this.SendCodeBtn.TextColor = ZigbeeColor.Current.GXCTextWhiteColor;
                    this.SendCodeBtn.CanClick = true;
                }, ShowErrorMode.YES);
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Closes and disposes the timer before the base removal, so the timer is released along
        /// with the row.
        /// </summary>
        public override void RemoveFromParent()
        {
            t.Close();
            t.Dispose();
            base.RemoveFromParent();
        }
    }

    /// <summary>
    /// Unlike the register row, this class derives from FrameLayout directly, has no icon, and
    /// drives its countdown with the timer instead of a thread.
    /// </summary>
    public class CodeForForgetRowForm : FrameLayout
    {
        private int Button_Height = 92;
        public EditText VerificationCodeET;
        private Button pwdLine;
        /// <summary>
        /// Plain Button whose Enable and IsSelected both start false; TimeOut clears them on each
        /// tick and sets both true when the countdown ends.
        /// </summary>
        public Button SendCodeBtn;
        /// <summary>
        /// Configured and started by TimeBegin, stopped and closed by TimeOut at the end, and
        /// closed again with Dispose in RemoveFromParent.
        /// </summary>
        System.Timers.Timer t;
        /// <summary>
        /// Stamped by TimeBegin; TimeOut computes elapsed seconds from it on every tick.
        /// </summary>
        DateTime dateBegin = new DateTime();

        public CodeForForgetRowForm()
        {
            t = new System.Timers.Timer();
        }

        /// <summary>
        /// 生成验证码行
        /// </summary>
        public void Init(FrameLayout frameLayout, int x, int y)
        {
            FrameLayout frame = new FrameLayout()
            {
                X = Application.GetRealWidth(x),
                Y = Application.GetRealHeight(y),
                Width = Application.GetRealWidth(884),
                Height = Application.GetRealHeight(138),
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor
            };
            frameLayout.AddChidren(frame);


            // No icon here, so the field starts at 29 and is 536 wide, matching the underline.
            VerificationCodeET = new EditText()
            {
                X = Application.GetRealWidth(29),
                Width = Application.GetRealWidth(536),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputVerificationCode),
                TextAlignment = TextAlignment.Left,
                PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                TextSize = 14
            };
            frame.AddChidren(VerificationCodeET);

            // Starts disabled and unselected with the disabled background; TimeOut later reuses
            // these same disabled and selected colors when it restores the button.
            SendCodeBtn = new Button()
            {
                X = Application.GetRealWidth(584),
                Width = Application.GetRealWidth(300),
                Height = Application.GetRealHeight(127),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                TextID = R.MyInternationalizationString.SendVerificationCode,
                TextColor = ZigbeeColor.Current.GXCTextWhiteColor,
                SelectedTextColor = ZigbeeColor.Current.GXCTextWhiteColor,
                TextAlignment = TextAlignment.Center,
                BackgroundColor =ZigbeeColor.Current.GXCButtonDisableColor,
                SelectedBackgroundColor = ZigbeeColor.Current.GXCButtonSelectedColor,
                Enable = false,
                IsSelected = false,
                Radius = (uint)Application.GetRealHeight(12),
                IsBold = true,
                TextSize = 14
            };
            frame.AddChidren(SendCodeBtn);

            pwdLine = new Button()
            {
                Y = Application.GetRealHeight(138) - 2,
                Width = Application.GetRealWidth(536),
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor
            };
            frame.AddChidren(pwdLine);

            VerificationCodeET.FoucsChanged += Text_FoucesChangeEvent;
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        void Text_FoucesChangeEvent(object sender, FocusEventArgs focusEvent)
        {
            if (focusEvent.Focus)
            {
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                pwdLine.Height = 2;
            }
            else
            {
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                pwdLine.Height = 1;
            }
        }

        /// <summary>
        /// 定时
        /// </summary>
        void TimeOut(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so the handler only computes elapsed time here
            // and leaves all control changes to RunOnMainThread.
            TimeSpan ts1 = DateTime.Now - dateBegin; //得到开始后经过的时间
            // Up to 61 elapsed seconds, the button shows the remaining count; after that it resets
            // once and the timer stops.
            if (ts1.TotalSeconds <= 61)
            {
                Application.RunOnMainThread(() =>
                {
                    // Convert.ToInt16 rounds the double: at 10.4 s elapsed, 60 - 10.4 = 49.6
                    // becomes 50, giving "50s" plus the again-text.
                    this.SendCodeBtn.Text = Convert.ToInt16(60 - ts1.TotalSeconds).ToString()+"s" + Language.StringByID(R.MyInternationalizationString.SendVerificationCodeAgain);
                    // Each tick disables and deselects the button again and clears its
                    // backgrounds, so it cannot be pressed during the countdown.
                    this.SendCodeBtn.Enable = this.SendCodeBtn.IsSelected = false;
                    this.SendCodeBtn.BackgroundColor = ZigbeeColor.Current.GXCClearColor;
                    this.SendCodeBtn.SelectedBackgroundColor = ZigbeeColor.Current.GXCClearColor;
                    this.SendCodeBtn.TextColor = ZigbeeColor.Current.GXCTextBlackColor;
                });
            }
            else
            {
                Application.RunOnMainThread(() =>
                {
                    // Puts back the original send text, the Init colors and the enabled, selected
                    // state.
                    this.SendCodeBtn.TextID = R.MyInternationalizationString.SendVerificationCode;
                    this.SendCodeBtn.BackgroundColor =ZigbeeColor.Current.GXCButtonDisableColor;
                    this.SendCodeBtn.SelectedBackgroundColor = ZigbeeColor.Current.GXCButtonSelectedColor;
                    this.SendCodeBtn.TextColor = ZigbeeColor.Current.GXCTextWhiteColor;
                    this.SendCodeBtn.Enable = this.SendCodeBtn.IsSelected = true;
                    // Stop and Close run inside the posted callback, after the button has been
                    // restored.
                    t.Stop(); //停止计时器
                    t.Close();
                });
            }
        }

        /// <summary>
        /// 倒计时
        /// </summary>
        public void TimeBegin()
        {
            // With AutoReset true, Elapsed repeats every 1000 ms until TimeOut stops the timer.
            t.Interval = 1000;          //定时器间隔
            t.AutoReset = true;
            t.Enabled = true;           //允许执行定时器
            // The TimeOut handler is attached here rather than in the constructor, so the timer
            // does nothing until TimeBegin runs.
            t.Elapsed += TimeOut;       //关联方法
            t.Start();                  //开启定时器
            // dateBegin is set just after Start, and the first tick arrives about 1 s later, so
            // that tick reads roughly 1 s elapsed and shows about 59.
            dateBegin = DateTime.Now; //获取当前开始时的时间
        }

        /// <summary>
        /// Releases the timer before detaching, the same pattern as the register row.
        /// </summary>
        public override void RemoveFromParent()
        {
            t.Close();
            t.Dispose();
            base.RemoveFromParent();
        }
    }
}
