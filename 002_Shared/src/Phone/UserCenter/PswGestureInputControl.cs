/*
 * A gesture-pattern input panel with a title, a red error line and a GestureLockView. The
 * constructor builds only the title; InitControl adds the error label and the pattern grid and
 * hooks the grid's verify event. When a pattern is finished, the error is cleared and, after a
 * one-second wait on a worker thread, FinishInputEvent gets the pattern string and point count on
 * the main thread. SetErrorMsg marks the grid as wrong and shows a message.
 */
namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 密码九键盘输入窗口界面
    /// </summary>
    public class PswGestureInputControl: FrameLayout
    {
        /// <summary>
        /// Receives the entered pattern string and the number of selected points; cleared in
        /// RemoveFromParent.
        /// </summary>
        public System.Action<string, int> FinishInputEvent;

        public NormalViewControl btnTitle;

        public NormalViewControl btnError;

        public GestureLockView gestureControl;

        public PswGestureInputControl(string i_title)
        {
            Width = Application.GetRealWidth(965);
            Height = Application.GetRealHeight(1290);
            // Created at screen width and then narrowed to this panel's width; it is added to the
            // panel only in InitControl.
            btnTitle = new NormalViewControl(Application.CurrentWidth, Application.GetRealWidth(75), false);
            btnTitle.Width = Width;
            btnTitle.TextAlignment = TextAlignment.Center;
            btnTitle.TextSize = 18;
            btnTitle.Text = i_title;
            btnTitle.IsBold = true;
        }

        public void InitControl()
        {   
            this.AddChidren(btnTitle);
            btnError = new NormalViewControl(Width, Application.GetRealHeight(60), false);
            btnError.Y = btnTitle.Bottom + Application.GetRealHeight(98);
            btnError.TextAlignment = TextAlignment.Center;
            btnError.TextColor = 0xfff75858;
            this.AddChidren(btnError);
            gestureControl = new GestureLockView();
            gestureControl.Gravity = Gravity.CenterHorizontal;
            gestureControl.Y = btnError.Bottom + Application.GetRealHeight(104);
            gestureControl.Width = Application.GetRealWidth(786);
            // Width and height both come from GetRealWidth, so the grid stays square.
            gestureControl.Height = Application.GetRealWidth(786);
            this.AddChidren(gestureControl);
            //界面事件
            gestureControl.OnLockVerifyEvent += (string selectNumStr, int selectCount) =>
            {
                btnError.Text = string.Empty;
                // The grid is left as drawn during the one-second wait. FinishInputEvent is read
                // only after the wait, so if it is cleared in that time the result is dropped.
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    System.Threading.Thread.Sleep(1000);
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        if (FinishInputEvent != null)
                        {
                            FinishInputEvent.Invoke(selectNumStr, selectCount);
                        }
                    }, ShowErrorMode.YES);
                }, ShowErrorMode.YES);
            };
        }


        /// <summary>
        /// btnError is created in InitControl, so InitControl must have run before this is called
        /// with clearError true.
        /// </summary>
        public void ResetControlInfo(string i_title, bool clearError = true)
        {
            btnTitle.Text = i_title;
            if (clearError)
            {
                btnError.Text = string.Empty;
            }
        }

        public void SetErrorMsg(string i_msg)
        {
            gestureControl.showCorrectStatus(false);
            btnError.Text = i_msg;
        }

        public IconViewControl AddCloseButton()
        {
            IconViewControl btnClose = new IconViewControl(86, true);
            // The close icon sits 46 units in from the panel's right edge; the caller attaches the
            // click handler to the returned control.
            btnClose.X = this.Width - btnClose.IconSize - Application.GetRealHeight(46);
            btnClose.UnSelectedImagePath = "Item/CancelIcon.png";
            this.AddChidren(btnClose);
            return btnClose;
        }

        public override void RemoveFromParent()
        {
            FinishInputEvent = null;
            base.RemoveFromParent();
        }
    }
}
