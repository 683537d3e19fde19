/*
 * Shows a modal progress dialog with a bar and a message, and defines the horizontal bar it uses.
 * ProgressFormBar is a single shared instance, created when Current is first read. Start builds
 * the dialog on the main thread, turns off home page scrolling and the back key, and hides the
 * loading indicator if it was visible. Close restores those, removes the dialog, clears its fields
 * and events, and raises CloseEvent once. ProgressRowBar has two exclusive modes, chosen by the
 * first Start call: mode 1 is a fill bar driven by SetValue with an optional percentage bubble,
 * and mode 2 is a block that a background thread keeps sliding across the bar.
 */
namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 全局进度条
    /// </summary>
    public class ProgressFormBar
    {
        /// <summary>
        /// Raised when the message text is tapped; Close clears it.
        /// </summary>
        public System.Action MsgClickEvent;

        /// <summary>
        /// Raised once at the end of Close and then cleared, so it has to be set again for each
        /// dialog.
        /// </summary>
        public System.Action CloseEvent;

        static ProgressFormBar m_Current;

        public static ProgressFormBar Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new ProgressFormBar();
                }

                return m_Current;
            }
        }

        FrameLayout bodyFrameLayout;

        NormalViewControl btnText;

        ProgressRowBar btnProgressBar;

        /// <summary>
        /// States saved by InitProgressFormBar that Close uses to restore scrolling and the loading
        /// indicator.
        /// </summary>
        bool oldScrollEnabled = false;

        bool oldPrigressVisible = false;

        private void InitProgressFormBar()
        {
            // Scrolling state is saved before being turned off, so Close re-enables it only if it
            // was on.
            oldScrollEnabled = Shared.Phone.UserView.HomePage.Instance.ScrollEnabled;
            Shared.Phone.UserView.HomePage.Instance.ScrollEnabled = false;
            Shared.Common.CommonPage.BackKeyCanClick = false;

            oldPrigressVisible = Shared.Common.CommonPage.Loading.Visible;
            // The loading indicator is hidden while the dialog shows; Close restarts it with its
            // previous text.
            if (oldPrigressVisible)
            {
                Shared.Common.CommonPage.Loading.Hide();
            }

            bodyFrameLayout = new FrameLayout();
            bodyFrameLayout.BackgroundColor = UserCenterColor.Current.DialogBackColor;
            Shared.Common.CommonPage.Instance.AddChidren(bodyFrameLayout);

            int boxWidth = Application.GetRealWidth(674);
            int boxHeight = Application.GetRealHeight(386);
            FrameLayout innerBodyFrameLayout = new FrameLayout();
            innerBodyFrameLayout.Width = boxWidth;
            innerBodyFrameLayout.Height = boxHeight;
            innerBodyFrameLayout.BackgroundColor = UserCenterColor.Current.White;
            innerBodyFrameLayout.Gravity = Gravity.CenterHorizontal;
            innerBodyFrameLayout.Y = Application.GetRealHeight(683);
            innerBodyFrameLayout.Radius = (uint)Application.GetRealHeight(17);
            bodyFrameLayout.AddChidren(innerBodyFrameLayout);

            btnText = new NormalViewControl(innerBodyFrameLayout.Width, Application.GetRealHeight(58), false);
            btnText.Y = Application.GetRealHeight(248);
            btnText.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnText.TextAlignment = TextAlignment.Center;
            innerBodyFrameLayout.AddChidren(btnText);
            // The field is read at tap time, so MsgClickEvent can be set after Start.
            btnText.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                if (MsgClickEvent != null)
                {
                    MsgClickEvent.Invoke();
                }
            };

            btnProgressBar = new ProgressRowBar(559, 29);
            btnProgressBar.Gravity = Gravity.CenterHorizontal;
            btnProgressBar.Y = Application.GetRealHeight(161);
            innerBodyFrameLayout.AddChidren(btnProgressBar);
            // StartMode1 with text adds the percentage bubble to the bar's Parent, so the bar must
            // already be added to innerBodyFrameLayout at this point.
            btnProgressBar.StartMode1(true);
        }

        public void SetMsg(string msg)
        {
            // The update is passed to the main thread, so this can be called from worker threads.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                btnText.Text = msg;
            }, ShowErrorMode.NO);
        }

        /// <summary>
        /// Both SetValue overloads do nothing when the dialog has not been built or has already
        /// been closed.
        /// </summary>
        public void SetValue(decimal value)
        {
            if (btnProgressBar != null)
            {
                btnProgressBar.SetValue(value);
            }
        }

        public void SetValue(decimal value, decimal maxValue)
        {
            if (btnProgressBar != null)
            {
                btnProgressBar.SetValue(value, maxValue);
            }
        }

        //清空进度条
        public void ResetProgressBar()
        {
            // ProgressBarGoback lets SetValue(0) shrink the bar, which otherwise only grows. The
            // flag is read inside the main-thread callback, so it stays true for 500 ms while that
            // update runs; this call blocks its own thread for that time.
            if (btnProgressBar != null)
            {
                btnProgressBar.ProgressBarGoback = true;
                btnProgressBar.SetValue(0);
                System.Threading.Thread.Sleep(500);
                btnProgressBar.ProgressBarGoback = false;
            }
        }

        //开始进度条
        public void Start()
        {
            // Calling Start again while the dialog is open (or queued to open) does nothing.
            if (bodyFrameLayout == null)
            {
                // The null check is repeated on the main thread because two Start calls can each
                // queue a callback before either one builds the dialog.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    if (bodyFrameLayout == null) InitProgressFormBar();
                }, ShowErrorMode.NO);
            }
        }

        //结束进度条
        public void Close()
        {
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                // Scrolling is re-enabled only if it was on before Start; the back key is
                // re-enabled in every case.
                if (oldScrollEnabled)
                {
                    Shared.Phone.UserView.HomePage.Instance.ScrollEnabled = true;
                }
                Shared.Common.CommonPage.BackKeyCanClick = true;

                if (oldPrigressVisible)
                {
                    Shared.Common.CommonPage.Loading.Start(Shared.Common.CommonPage.Loading.Text);
                }

                if (bodyFrameLayout != null)
                {
                    bodyFrameLayout.RemoveFromParent();
                }
                // All references are cleared so that a later Start builds a fresh dialog.
                bodyFrameLayout = null;
                btnText = null;
                btnProgressBar = null;
                MsgClickEvent = null;
                if (CloseEvent != null)
                {
                    CloseEvent.Invoke();
                }
                CloseEvent = null;
            }, ShowErrorMode.NO);
        }
    }


    /// <summary>
    /// 横向进度条
    /// </summary>
    public class ProgressRowBar : FrameLayout
    {
        /// <summary>
        /// When true, SetValue may also shrink the bar; otherwise a smaller value is ignored.
        /// </summary>
        public bool ProgressBarGoback;

        FrameLayout btnProgressBar;

        /// <summary>
        /// 可见性
        /// </summary>
        public new bool Visible
        {
            get { return base.Visible; }
            set
            {
                // The percentage bubble sits in the parent, not inside this bar, so its visibility
                // has to be passed on here.
                if (frameProgressBack != null)
                {
                    frameProgressBack.Visible = value;
                }

                base.Visible = value;
            }
        }

        FrameLayout frameProgressBack;

        NormalViewControl btnProgressTextView;

        /// <summary>
        /// -1 means not started, 1 is the fill mode and 2 is the sliding mode. Once a mode is set,
        /// the other Start method returns without doing anything.
        /// </summary>
        int m_ModeDiv = -1;

        /// <summary>
        /// True while the mode 2 thread runs. StopMode2 clears it, and the loop ends at its next
        /// check.
        /// </summary>
        bool isThreadAction = false;

        public ProgressRowBar(int width, int height)
        {
            Height = Application.GetRealHeight(height);
            Width = Application.GetRealWidth(width);
            BackgroundColor = 0xffe6e6e6;
            Radius = (uint)(Application.GetRealHeight(height)) / 2;
        }

        /// <summary>
        /// 普通方式
        /// </summary>
        /// <param name="showText"></param>
        public void StartMode1(bool showText = false)
        {
            // Only the first StartMode call takes effect; the fill starts at width 0.
            if (m_ModeDiv != -1)
            {
                return;
            }

            m_ModeDiv = 1;

            btnProgressBar = new FrameLayout();
            btnProgressBar.Width = 0;
            btnProgressBar.Height = Height;
            btnProgressBar.BackgroundColor = 0xfffb744a;
            btnProgressBar.Radius = (uint)Height / 2;
            AddChidren(btnProgressBar);

            if (showText)
            {
                //加入进度提示
                frameProgressBack = new FrameLayout();
                frameProgressBack.Width = Application.GetRealWidth(120);
                frameProgressBack.Height = Application.GetRealHeight(60);
                // The bubble is placed in parent coordinates, 60 units above the bar and centered
                // on the bar's left edge (half of the 84-unit image). This needs Parent to be set,
                // and SetValueEx moves the bubble along with the fill.
                frameProgressBack.Y = this.Y - Application.GetRealHeight(60);
                frameProgressBack.X = this.X - Application.GetRealWidth(84) / 2;
                this.Parent.AddChidren(frameProgressBack);

                PicViewControl btnPicProgressBack = new PicViewControl(84, 60, true);
                btnPicProgressBack.UnSelectedImagePath = "Item/ProgressMsg.png";
                btnPicProgressBack.Gravity = Gravity.CenterHorizontal;
                frameProgressBack.AddChidren(btnPicProgressBack);

                btnProgressTextView = new NormalViewControl(120, 45, true);
                btnProgressTextView.TextSize = 10;
                btnProgressTextView.TextAlignment = TextAlignment.Center;
                btnProgressTextView.Text = "0%";
                btnProgressTextView.Gravity = Gravity.CenterHorizontal;
                frameProgressBack.AddChidren(btnProgressTextView);
            }
        }

        public void ResetProgressBar()
        {
            if (m_ModeDiv == 1)
            {
                if (btnProgressBar != null)
                {
                    btnProgressBar.Width = 0;
                }
            }
        }

        /// <summary>
        /// 设置进度条
        /// </summary>
        /// <param name="value">当前值</param>
        public void SetValue(decimal value)
        {
            SetValueEx(value);
        }

        /// <summary>
        /// 设置进度条
        /// </summary>
        /// <param name="value">当前步骤</param>
        /// <param name="maxValue">总步骤</param>
        public void SetValue(decimal value, decimal maxValue)
        {
            //设置进度条百分比
            decimal percentage = value / maxValue;
            // Example: value 3 with maxValue 4 passes 0.75. A maxValue of 0 throws
            // DivideByZeroException from decimal division.
            SetValueEx(percentage);
        }

        private void SetValueEx(decimal value)
        {
            if (btnProgressBar == null)
            {
                return;
            }

            if (m_ModeDiv != 1)
            {
                return;
            }

            // Values above 1 are clamped to a full bar.
            if (value > decimal.One)
            {
                value = decimal.One;
            }

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                // Example: value 0.75 and Width 400 give a fill 300 pixels wide and the text
                // "75%". Without ProgressBarGoback, a fill already 300 or wider is left unchanged,
                // so the bar never moves backwards.
                int newWidth = (int)(value * this.Width);
                if (ProgressBarGoback == false)
                {
                    if (btnProgressBar.Width >= newWidth)
                    {
                        return;
                    }
                }

                btnProgressBar.Width = newWidth;

                if (btnProgressTextView != null)
                {
                    int percentage100 = (int)(value * 100);
                    btnProgressTextView.Text = $"{percentage100}%";
                    // The bubble's center follows the fill's right end, moved into parent
                    // coordinates by adding this.X.
                    frameProgressBack.X = this.X + btnProgressBar.Right - (frameProgressBack.Width / 2);
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// proWidth is in design units and is scaled; the block starts at X 0.
        /// </summary>
        public void StartMode2(int proWidth = 100)
        {
            if (m_ModeDiv != -1)
            {
                return;
            }

            m_ModeDiv = 2;

            btnProgressBar = new FrameLayout();
            btnProgressBar.Width = Application.GetRealWidth(proWidth);
            btnProgressBar.Height = Height;
            btnProgressBar.BackgroundColor = 0xfffb744a;
            btnProgressBar.Radius = (uint)Height / 2;
            AddChidren(btnProgressBar);
            StartMode2Thread();
        }

        public void ReStartMode2()
        {
            StartMode2Thread();
        }

        public void StopMode2()
        {
            isThreadAction = false;
        }

        /// <summary>
        /// isThreadAction stops a second loop from starting while one runs; ReStartMode2 after
        /// StopMode2 starts a new one. The loop also ends once the bar has no parent.
        /// </summary>
        private void StartMode2Thread()
        {
            if (isThreadAction)
            {
                return;
            }

            isThreadAction = true;
            int moveLength = Application.GetRealWidth(30);
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                while (Parent != null && isThreadAction)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        // Each 150 ms step moves the block 30 scaled units to the right. Once its
                        // left edge reaches the bar's width, it jumps to minus its own width,
                        // fully hidden past the left edge, and slides in again.
                        if (btnProgressBar.X >= this.Width)
                        {
                            btnProgressBar.X = 0 - btnProgressBar.Width;
                        }
                        else
                        {
                            btnProgressBar.X += moveLength;
                        }
                    }, ShowErrorMode.NO);

                    System.Threading.Thread.Sleep(150);
                }
            }, ShowErrorMode.YES);
        }
    }
}
