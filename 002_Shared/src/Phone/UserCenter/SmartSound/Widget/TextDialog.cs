/*
 * Builds a confirm box over the last-added child of the home page. A full-size layer in the dialog
 * back colour holds a white rounded panel with a title, a multi-line message and a cancel/confirm
 * button pair. Cancel removes the whole layer, while confirm only hands control to
 * ComfirmClickEvent. The title stays empty until SetTitleText is called after construction.
 */
using System;
using Shared.Common;

namespace Shared.Phone.UserCenter.SmartSound.Widget
{
    /// <summary>
    /// 文本确认弹出框:标题,一段文字,取消与确认按钮
    /// </summary>
    public class TextDialog : FrameLayout
    {
        #region 成员变量
        private NormalViewControl btnTitle;
        private NormalViewControl btnMsg;
        private BottomLeftClickButton btnCancel;
        private BottomRightClickButton btnConfirm;

        /// <summary>
        /// The caller sets this after construction. CloseDialog clears it, so a tap on confirm
        /// after closing does nothing.
        /// </summary>
        public Action ComfirmClickEvent;
        #endregion

        #region 初始化
        /// <summary>
        /// Opens itself on the topmost child of the home page, like DialogInputControl; if that
        /// child is missing or not a ViewGroup, the constructor returns early.
        /// </summary>
        /// <param name="i_msg">显示的文本</param>
        /// <param name="i_okText">确认按钮的文本</param>
        public TextDialog(string i_msg, string i_okText)
            : base()
        {
            // The child with the highest index is the one added last, which sits on top of the
            // page.
            View view = Shared.Phone.UserView.HomePage.Instance.GetChildren(Shared.Phone.UserView.HomePage.Instance.ChildrenCount - 1);
            if (view == null)
            {
                // After an early return no inner controls exist and btnTitle stays null, which is
                // why SetTitleText checks it.
                return;
            }

            if (!(view is ViewGroup))
            {
                return;
            }

            this.BackgroundColor = UserCenterColor.Current.DialogBackColor;
            ((ViewGroup)view).AddChidren(this);

            FrameLayout frameBack = new FrameLayout();
            // Sizes are design pixels scaled by GetRealWidth/GetRealHeight. On a 1920-high design
            // screen the panel spans Y 691 to 1198.
            frameBack.Height = Application.GetRealHeight(507);
            frameBack.Width = Application.GetRealWidth(792);
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.Y = Application.GetRealHeight(691);
            frameBack.Gravity = Gravity.CenterHorizontal;
            frameBack.Radius = (uint)Application.GetRealHeight(17);
            this.AddChidren(frameBack);

            // The title spans the full panel width, so its centred text sits in the middle of the
            // panel.
            this.btnTitle = new NormalViewControl(frameBack.Width, Application.GetRealHeight(65), false);
            this.btnTitle.Y = Application.GetRealHeight(68);
            this.btnTitle.TextColor = UserCenterColor.Current.TextColor1;
            this.btnTitle.TextSize = 16;
            this.btnTitle.TextAlignment = TextAlignment.Center;
            frameBack.AddChidren(btnTitle);

            // The message is 677 of the panel's 792 design widths and is centred, leaving about 57
            // on each side. IsMoreLines lets long text wrap within 180 high.
            this.btnMsg = new NormalViewControl(Application.GetRealWidth(677), Application.GetRealHeight(180), false);
            this.btnMsg.Y = Application.GetRealHeight(160);
            this.btnMsg.Gravity = Gravity.CenterHorizontal;
            this.btnMsg.TextAlignment = TextAlignment.Center;
            this.btnMsg.IsMoreLines = true;
            this.btnMsg.Text = i_msg;
            frameBack.AddChidren(btnMsg);

            this.btnCancel = new BottomLeftClickButton(Application.GetRealWidth(396), Application.GetRealHeight(127), 17);
            frameBack.AddChidren(this.btnCancel);
            this.btnCancel.InitControl(Language.StringByID(R.MyInternationalizationString.uCancel));
            this.btnCancel.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                CloseDialog();
            }; // btnCancel

            // Confirm gets the panel width minus the cancel width. This way the two buttons fill
            // the bottom row exactly even when scaling rounds the two parts differently.
            this.btnConfirm = new BottomRightClickButton(frameBack.Width - this.btnCancel.Width, this.btnCancel.Height, 17);
            frameBack.AddChidren(this.btnConfirm);
            this.btnConfirm.InitControl(i_okText);
            this.btnConfirm.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                // Confirm does not close the dialog; the handler calls CloseDialog when it is done.
                if (this.ComfirmClickEvent != null)
                {
                    this.ComfirmClickEvent();
                }
            }; // btnConfirm
        }
        #endregion

        #region 自监护方法
        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void CloseDialog()
        {
            // Dropping the handler first releases whatever it captured along with the dialog.
            this.ComfirmClickEvent = null;
            this.RemoveFromParent();
        }

        /// <summary>
        /// 标题文本
        /// </summary>
        public void SetTitleText(string txtValue)
        {
            // This is null when the constructor returned early.
            if (this.btnTitle != null)
            {
                this.btnTitle.Text = txtValue;
            }
        }
        #endregion
    }
}
