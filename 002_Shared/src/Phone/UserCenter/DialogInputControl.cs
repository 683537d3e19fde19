/*
 * Shows a text-input dialog with a title, a single input box, and Cancel and OK buttons over a
 * dimmed backdrop. The dialog attaches itself to the topmost child of the home page. Cancel closes
 * it without calling back. OK passes the trimmed text to ComfirmClickEvent but leaves the dialog
 * open, so the caller closes it with CloseDialog. SetTitleText, SetCancelButtonText,
 * SetOkButtonText and SetTipText adjust the texts after construction.
 */
using System;
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// /输入弹出框
    /// </summary>
    public class DialogInputControl : FrameLayout
    {
        #region 成员变量     
        private TextInputControl txtInput;
        private NormalViewControl btnTitle;
        private BottomLeftClickButton btnCancel;
        private BottomRightClickButton btnConfirm;

        /// <summary>
        /// This receives the trimmed input when OK is pressed. CloseDialog clears it.
        /// </summary>
        public Action<string> ComfirmClickEvent;
        #endregion

        #region 属性
        /// <summary>
        /// 输入文本
        /// </summary>
        public string Text
        {
            get
            {
                // The text is trimmed on read but stored as given on write, so "  a " reads back
                // as "a".
                return this.txtInput.Text.Trim();
            }
            set
            {
                this.txtInput.Text = value;
            }
        }        
        #endregion

        #region 初始化
        /// <summary>
        /// i_MaxByte limits the input by UTF-8 byte count. The default is 36, and 0 or less means
        /// no limit.
        /// </summary>
        public DialogInputControl(int i_MaxByte = 36)
            : base()
        {
            // The dialog goes on top of whatever view is currently last among the home page's
            // children.
            View view = Shared.Phone.UserView.HomePage.Instance.GetChildren(Shared.Phone.UserView.HomePage.Instance.ChildrenCount - 1);
            // When that view is missing or is not a ViewGroup, construction stops before any child
            // control exists. txtInput and the buttons then stay null, and only SetTipText checks
            // for that.
            if (view == null)
            {
                return;
            }

            if(!(view is ViewGroup))
            {
                return;
            }

            // The whole dialog acts as a dimmed backdrop, and the white panel sits inside it.
            this.BackgroundColor = UserCenterColor.Current.DialogBackColor;
            ((ViewGroup)view).AddChidren(this);

            FrameLayout frameBack = new FrameLayout();
            frameBack.Height = Application.GetRealHeight(507);
            frameBack.Width = Application.GetRealWidth(792);
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.Y = Application.GetRealHeight(691);
            frameBack.Gravity = Gravity.CenterHorizontal;
            frameBack.Radius = (uint)Application.GetRealHeight(17);
            this.AddChidren(frameBack);

            this.btnTitle = new NormalViewControl(frameBack.Width, Application.GetRealHeight(65), false);
            this.btnTitle.Y = Application.GetRealHeight(68);
            this.btnTitle.TextColor = UserCenterColor.Current.TextColor1;
            this.btnTitle.TextSize = 16;
            this.btnTitle.TextAlignment = TextAlignment.Center;
            frameBack.AddChidren(btnTitle);

            FrameLayout frameInput = new FrameLayout();
            frameInput.Width = Application.GetRealWidth(677);
            frameInput.Height = Application.GetRealHeight(100);
            frameInput.Y = Application.GetRealHeight(198);
            frameInput.Gravity = Gravity.CenterHorizontal;
            frameInput.BorderColor = 0xFF676767;
            frameInput.BorderWidth = 1;
            frameInput.Radius = (uint)Application.GetRealHeight(17);
            frameBack.AddChidren(frameInput);

            // The input is 20 units narrower than its bordered frame, which leaves room inside the
            // border.
            this.txtInput = new TextInputControl(frameInput.Width - Application.GetRealWidth(20), frameInput.Height, false);
            this.txtInput.TextAlignment = TextAlignment.Center;
            this.txtInput.Gravity = Gravity.CenterHorizontal;
            frameInput.AddChidren(this.txtInput);
            // MaxByte is set only for positive values, so no truncation handler is attached
            // otherwise.
            if (i_MaxByte > 0)
            {
                this.txtInput.MaxByte = i_MaxByte;
            }

            this.btnCancel = new BottomLeftClickButton(Application.GetRealWidth(396), Application.GetRealHeight(127), 17);
            frameBack.AddChidren(this.btnCancel);
            this.btnCancel.InitControl(Language.StringByID(R.MyInternationalizationString.uCancel));
            // Cancel closes the dialog and clears the callback without invoking it.
            this.btnCancel.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
            {
                CloseDialog(); 
            }; // btnCancel

            // The OK button takes the panel width left after the cancel button, so the two buttons
            // together span the panel.
            this.btnConfirm = new BottomRightClickButton(frameBack.Width - this.btnCancel.Width, this.btnCancel.Height, 17);
            frameBack.AddChidren(this.btnConfirm);
            this.btnConfirm.InitControl(Language.StringByID(R.MyInternationalizationString.OkMsg));
            this.btnConfirm.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
            {
                // Empty input is rejected with the placeholder as a tip only when a placeholder
                // exists. Without a placeholder, an empty string reaches the callback.
                if (this.Text == string.Empty && !string.IsNullOrEmpty(this.txtInput.PlaceholderText))
                {
                    ShowMsgControl txtInputMsg = new ShowMsgControl(ShowMsgType.Tip, this.txtInput.PlaceholderText);
                    txtInputMsg.Show();
                    return;
                }
                if (this.ComfirmClickEvent != null)
                {
                    this.ComfirmClickEvent(this.Text);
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
            // The callback is cleared before removal, so it cannot be invoked again from this
            // instance.
            this.ComfirmClickEvent = null;
            this.RemoveFromParent();
        }


        /// <summary>
        /// 标题文本
        /// </summary>
        /// <param name="txtValue"></param>
        public void SetTitleText(string txtValue)
        {
            this.btnTitle.Text = txtValue;
        }

        /// <summary>
        /// 取消按钮文本
        /// </summary>
        /// <param name="txtValue"></param>
        public void SetCancelButtonText(string txtValue)
        {
            this.btnCancel.SetButtonText(txtValue);
        }

        /// <summary>
        /// 确认按钮文本
        /// </summary>
        public void SetOkButtonText(string txtValue)
        {
            this.btnConfirm.SetButtonText(txtValue);
        }

        /// <summary>
        /// The placeholder also serves as the message shown when OK is pressed with empty input.
        /// </summary>
        public void SetTipText(string txtValue)
        {
            if (this.txtInput != null)
            {
                this.txtInput.PlaceholderText = txtValue;
            }

        }
        #endregion
    }
}
