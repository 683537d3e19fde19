/*
 * Puts a PswNumberInputControl inside a white rounded panel in a dialog. When every digit has been
 * entered, the control's own FinishInputEvent forwards the password to this form's
 * FinishInputEvent; the form does not close itself then. Only the close button closes it, and
 * CloseFormBefore clears the callback so nothing is delivered after closing.
 */
using System;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 数字密码输入的弹窗：输入满位数后把密码交给FinishInputEvent，由调用者关闭；点击关闭按钮则直接关闭
    /// </summary>
    public class NumberPswInputDialogForm : DialogCommonForm
    {
        /// <summary>
        /// 输入完成的回调
        /// </summary>
        public Action<string> FinishInputEvent;

        /// <summary>
        /// 显示界面
        /// </summary>
        /// <param name="i_title">标题</param>
        /// <param name="i_passwordLength">密码位数</param>
        public void ShowForm(string i_title, int i_passwordLength)
        {
            PswNumberInputControl pswControl = new PswNumberInputControl(i_title, i_passwordLength);

            FrameLayout middleFrame = new FrameLayout();
            middleFrame.Y = Application.GetRealHeight(101);
            middleFrame.Gravity = Gravity.CenterHorizontal;
            middleFrame.Width = Application.GetRealWidth(965);
            // The panel is the input control's height plus 81 scaled units above and below it; the
            // control is placed at Y 81 to match.
            middleFrame.Height = pswControl.Height + Application.GetRealHeight(81 * 2);
            middleFrame.BackgroundColor = UserCenterColor.Current.White;
            middleFrame.Radius = (uint)Application.GetRealHeight(17);
            bodyFrameLayout.AddChidren(middleFrame);

            pswControl.Gravity = Gravity.CenterHorizontal;
            pswControl.Y = Application.GetRealHeight(81);
            middleFrame.AddChidren(pswControl);
            pswControl.InitControl();

            IconViewControl closeBtn = pswControl.AddCloseButton();
            closeBtn.ButtonClickEvent += (sender, e) =>
            {
                CloseForm();
            };

            pswControl.FinishInputEvent += (psw) =>
            {
                // The null-conditional call skips forwarding when no callback is set, as is the
                // case after CloseFormBefore has cleared it.
                FinishInputEvent?.Invoke(psw);
            };
        }

        public override void CloseFormBefore()
        {
            // Dropping the callback before the base close keeps a late finish event from reaching
            // the caller.
            FinishInputEvent = null;
            base.CloseFormBefore();
        }
    }
}
