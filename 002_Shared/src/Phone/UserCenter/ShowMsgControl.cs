/*
 * Shows messages either as a brief Tip popup or as a centred dialog on CommonPage. The dialog has
 * a title chosen by type, the message text, and one or two buttons. For Tip, the constructor
 * builds the popup and Show only displays it. For other types, Show builds the dialog. Confirm
 * gets Cancel and OK buttons, and other types get a single full-width OK. A positive wait time
 * disables OK and counts it down on a background thread, updating the text on the main thread.
 * Button callbacks are cleared once used, and CloseAllMsgDialog removes stacked dialogs tagged
 * "ShowMsg".
 */
using System;
using System.Threading;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// /展示重要弹出框
    /// </summary>
    public class ShowMsgControl
    {
        /// <summary>
        /// This runs when OK is pressed. It is cleared after any button closes the dialog or after
        /// a backdrop tap.
        /// </summary>
        public Action ConfirmClickEvent;
        /// <summary>
        /// This runs only from the Cancel button of a Confirm dialog.
        /// </summary>
        public Action CancelClickEvent;

        private string buttonOkText;
        private string buttonCancelText;
        private ShowMsgType msgType = ShowMsgType.Confirm;
        private string msgText = string.Empty;
        /// <summary>
        /// This is the countdown in seconds before OK can be pressed, and 0 or less means none. The
        /// background thread decrements it.
        /// </summary>
        private int WaitTime = -1;

        private Tip myTip = null;

        /// <summary>
        /// When true, a mouse-up on the backdrop closes the dialog without calling any callback.
        /// </summary>
        public bool CloseByClickBack = true;

        #region 自定义方法

        public ShowMsgControl(ShowMsgType i_msgType, string i_msg, string i_buttonOkText = null, string i_buttonCancelText = null, int i_waitTime = -1)
        {
            // Only null falls back to the localized default, so an empty string is kept as given.
            this.buttonOkText = i_buttonOkText == null ? Language.StringByID(R.MyInternationalizationString.OkMsg) : i_buttonOkText;
            this.buttonCancelText = i_buttonCancelText == null ? Language.StringByID(R.MyInternationalizationString.uCancel) : i_buttonCancelText;
            this.msgType = i_msgType;
            this.msgText = i_msg;
            this.WaitTime = i_waitTime;

            // A Tip is prepared here, so Show just displays it and skips the dialog.
            if (i_msgType == ShowMsgType.Tip)
            {
                myTip = new Tip();
                myTip.Direction = AMPopTipDirection.None;
                myTip.CloseTime = 2;

                myTip.Text = i_msg;
            }
        }

        /// <summary>
        /// 显示提示信息
        /// </summary>
        public void Show()
        {
            try
            {
                if (myTip != null)
                {                    
                    // The reference is dropped after showing.
                    myTip.Show(CommonPage.Instance);
                    myTip = null;
                    return;
                }
                // Any exception while showing or building is logged and not rethrown.
                this.InitMsgControl();
            }
            catch (Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex);
            }
        }
      
        /// <summary>
        /// 自定义初始化
        /// </summary>
        private void InitMsgControl()
        {
            NormalFrameLayout frameMain = new NormalFrameLayout();
            // CloseAllMsgDialog uses this key to recognise dialogs made here.
            frameMain.MainKey = "ShowMsg";

            frameMain.BackgroundColor = UserCenterColor.Current.DialogBackColor;
            CommonPage.Instance.AddChidren(frameMain);
            // A backdrop tap clears only ConfirmClickEvent. CancelClickEvent is neither called nor
            // cleared here.
            frameMain.MouseUpEventHandler += delegate(object sender, MouseEventArgs e)
            {
                if (CloseByClickBack)
                {
                    frameMain.RemoveFromParent();
                    this.ConfirmClickEvent = null;
                }
            };

            FrameLayout frameBack = new FrameLayout();
            frameBack.Height = Application.GetRealHeight(478);
            frameBack.Width = Application.GetRealWidth(792);
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.Y = Application.GetRealHeight(706);
            frameBack.Gravity = Gravity.CenterHorizontal;
            frameBack.Radius = (uint)Application.GetRealHeight(17);
            frameMain.AddChidren(frameBack);

            NormalViewControl btnMsgTitle = new NormalViewControl(frameBack.Width, Application.GetRealHeight(65), false);
            btnMsgTitle.Y = Application.GetRealHeight(68);
            btnMsgTitle.TextColor = 0xFF333443;
            btnMsgTitle.TextAlignment = TextAlignment.Center;
            btnMsgTitle.TextSize = 16;
            frameBack.AddChidren(btnMsgTitle);
            // Normal and Confirm share the NormalTip title. Any type without a branch here, such
            // as Tip, leaves the title empty.
            if (msgType == ShowMsgType.Normal)
            {
                btnMsgTitle.TextID = R.MyInternationalizationString.NormalTip;
            }
            else if (msgType == ShowMsgType.Error)
            {
                btnMsgTitle.TextID = R.MyInternationalizationString.ErrorTip;
            }
            else if (msgType == ShowMsgType.Confirm)
            {
                btnMsgTitle.TextID = R.MyInternationalizationString.NormalTip;
            }
            else if (msgType == ShowMsgType.Remind)
            {
                btnMsgTitle.TextID = R.MyInternationalizationString.uRemind;
            }

            // The content is 110 units narrower than the panel and may wrap over several lines.
            NormalViewControl btnMsgContent = new NormalViewControl(frameBack.Width - Application.GetRealWidth(110), Application.GetRealHeight(180), false);
            btnMsgContent.Y = Application.GetRealHeight(141);
            btnMsgContent.IsMoreLines = true;
            btnMsgContent.TextAlignment = TextAlignment.Center;
            btnMsgContent.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnMsgContent.Gravity = Gravity.CenterHorizontal;
            btnMsgContent.Text = this.msgText;
            frameBack.AddChidren(btnMsgContent);

            // Only Confirm gets a Cancel button. Every other type reaching here gets a single OK.
            if (msgType == ShowMsgType.Confirm)
            {
                this.InitBottomConfirmButton(frameMain, frameBack);
            }
            else
            {
                this.InitBottomNormalButton(frameMain, frameBack);
            }
        }

        /// <summary>
        /// Each button removes the dialog first, then calls its own callback, then clears both
        /// callbacks.
        /// </summary>
        private void InitBottomConfirmButton(NormalFrameLayout frameMain, FrameLayout frameBack)
        {
            BottomLeftClickButton btnContemporaryDel = new BottomLeftClickButton(Application.GetRealWidth(396), Application.GetRealHeight(127), 17);
            frameBack.AddChidren(btnContemporaryDel);
            btnContemporaryDel.InitControl(this.buttonCancelText);
            btnContemporaryDel.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
            {
                frameMain.RemoveFromParent();
                if (this.CancelClickEvent != null)
                {
                    this.CancelClickEvent();
                }
                this.ConfirmClickEvent = null;
                this.CancelClickEvent = null;
            }; // btnContemporaryDel

            // OK takes the width left after Cancel, so the two buttons span the panel.
            BottomRightClickButton btnContemporaryUpdate = new BottomRightClickButton(frameBack.Width - btnContemporaryDel.Width, btnContemporaryDel.Height, 17);
            frameBack.AddChidren(btnContemporaryUpdate);
            btnContemporaryUpdate.InitControl(this.buttonOkText);
            btnContemporaryUpdate.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
            {
                frameMain.RemoveFromParent();
                if (this.ConfirmClickEvent != null)
                {
                    this.ConfirmClickEvent();
                }
                this.ConfirmClickEvent = null;
                this.CancelClickEvent = null;
            }; // btnContemporaryUpdate

            // The countdown locks only the OK button.
            this.StartWaitTime(btnContemporaryUpdate);           
        }

        /// <summary>
        /// Builds a single OK bar from a status frame with two labels bound to its events, so the
        /// whole bar reacts as one button.
        /// </summary>
        private void InitBottomNormalButton(NormalFrameLayout frameMain, FrameLayout frameBack)
        {
            FrameLayoutStatuControl frameConfirm = new FrameLayoutStatuControl(0);
            frameConfirm.Height = Application.GetRealHeight(127);
            frameConfirm.Width = frameBack.Width;
            frameConfirm.Gravity = Gravity.BottomCenter;
            frameConfirm.RadiusEx = 17;
            frameConfirm.BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
            frameBack.AddChidren(frameConfirm);

            NormalViewControl btnTopTemp = new NormalViewControl(frameConfirm.Width, Application.GetRealHeight(35), false);
            btnTopTemp.BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
            frameConfirm.AddChidren(btnTopTemp, ChidrenBindMode.BindEvent);

            NormalViewControl btnConfirm = new NormalViewControl(frameConfirm.Width - Application.GetRealWidth(10), Application.GetRealHeight(60), false);
            btnConfirm.Gravity = Gravity.Center;
            btnConfirm.TextColor = UserCenterColor.Current.White;
            btnConfirm.Text = this.buttonOkText;
            btnConfirm.TextAlignment = TextAlignment.Center;
            frameConfirm.AddChidren(btnConfirm, ChidrenBindMode.BindEvent);

            // Only ConfirmClickEvent exists for this layout, and CancelClickEvent is never used
            // here.
            frameConfirm.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
            {
                frameMain.RemoveFromParent();
                if (this.ConfirmClickEvent != null)
                {
                    this.ConfirmClickEvent();
                }
                this.ConfirmClickEvent = null;
            };

            // The pressed state recolours the frame and both labels together, so the bar looks
            // uniform while held.
            frameConfirm.SelectStatuEvent += delegate(bool statu)
            {
                if (statu)
                {
                    frameConfirm.BackgroundColor = UserCenterColor.Current.ButtonClickStatuColor;
                    btnTopTemp.BackgroundColor = UserCenterColor.Current.ButtonClickStatuColor;
                    btnConfirm.BackgroundColor = UserCenterColor.Current.ButtonClickStatuColor;
                }
                else
                {
                    frameConfirm.BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
                    btnTopTemp.BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
                    btnConfirm.BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
                }
            };

            // This counts down on the label, and the ButtonBase overload locks clicks on its
            // parent frame.
            this.StartWaitTime(btnConfirm);
        }

        /// <summary>
        /// With WaitTime 3, the button shows OK(3), OK(2), OK(1) and OK(0) one second apart.
        /// WaitTime then reaches -1, the loop ends, the plain text returns and the button is
        /// enabled again. The loop also ends early once the button has no parent, for example after
        /// the dialog closes.
        /// </summary>
        private void StartWaitTime(BottomRightClickButton btnConfirm)
        {
            if (this.WaitTime <= 0)
            {
                return;
            }          
            // The button is disabled before the thread starts, so it cannot be tapped during the
            // first second.
            btnConfirm.CanClick = false;
            RenvetoThreadLogic.Current.RunThread(delegate()
            {
                while (btnConfirm.Parent != null && this.WaitTime >= 0)
                {
                    // Control text changes are handed to the main thread. Only the counting and
                    // sleeping run on the worker.
                    RenvetoThreadLogic.Current.RunMain(delegate()
                    {
                        btnConfirm.SetButtonText(this.buttonOkText + "(" + this.WaitTime.ToString() + ")");
                    }, ShowErrorMode.NO);
                    Thread.Sleep(1000);
                    this.WaitTime -= 1;
                }

                RenvetoThreadLogic.Current.RunMain(delegate()
                {
                    btnConfirm.SetButtonText(this.buttonOkText);
                    btnConfirm.CanClick = true;
                }, ShowErrorMode.NO);
            }, ShowErrorMode.YES);
            return;
        }

        /// <summary>
        /// This is the same countdown for the single-button layout. It requires the label's parent
        /// to be a FrameLayoutStatuControl, which is cast to toggle CanClick.
        /// </summary>
        private void StartWaitTime(ButtonBase btnConfirm)
        {
            if (this.WaitTime <= 0)
            {
                return;
            }          
            ((FrameLayoutStatuControl)btnConfirm.Parent).CanClick = false;
            RenvetoThreadLogic.Current.RunThread(delegate()
            {
                while (btnConfirm.Parent != null && this.WaitTime >= 0)
                {
                    RenvetoThreadLogic.Current.RunMain(delegate()
                    {
                        btnConfirm.Text = this.buttonOkText + "(" + this.WaitTime.ToString() + ")";
                    }, ShowErrorMode.NO);
                    Thread.Sleep(1000);
                    this.WaitTime -= 1;
                }

                RenvetoThreadLogic.Current.RunMain(delegate()
                {
                    btnConfirm.Text = this.buttonOkText;
                    ((FrameLayoutStatuControl)btnConfirm.Parent).CanClick = true;
                }, ShowErrorMode.NO);
            }, ShowErrorMode.YES);
            return;
        }

        /// <summary>
        /// 关闭当前对话框
        /// </summary>
        public static void CloseAllMsgDialog()
        {
            while (true)
            {
                View view = CommonPage.Instance.GetChildren(CommonPage.Instance.ChildrenCount-1);
                if (view == null)
                {
                    return;
                }

                if (!(view is NormalFrameLayout))
                {
                    return;
                }
                if (((NormalFrameLayout)view).MainKey != "ShowMsg")
                {
                    return;
                }
                view.RemoveFromParent();
            }
        }
        #endregion
    }
}
