/*
 * Asks for a new coercion password twice through one number-input control and, when both entries
 * match, saves it through RenvetoSafeguardLogic under password number 5. The first entry waits in
 * firstPsw while the control is reset for the repeat, and a failed save clears it and starts over.
 * On success the form closes. It then either opens the coercion password editor or, if one is
 * already open, hands that editor the new password through PasswordChangedEvent.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter.Safety;

namespace Shared.Phone.UserCenter.Safety
{
    /// <summary>
    /// 胁迫密码，新增
    /// </summary>
    public class CoercePswAddNewForm : EditorCommonForm
    {
        /// <summary>
        /// Password slot passed to ChangedUserPassword; the editor form uses the same number.
        /// </summary>
        private int pswNo = 5;
        /// <summary>
        /// Empty means the next input is the first entry; otherwise the next input is the repeat to
        /// compare against it.
        /// </summary>
        private string firstPsw = string.Empty;
        public Action<string> PasswordChangedEvent;
        private PswNumberInputControl pswControl;
        /// <summary>
        /// 显示窗体
        /// </summary>
        /// <param name="i_pswTip"></param>
        public void ShowForm(string i_pswTip)
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uCoercePassword));
            InitMiddleFrame(i_pswTip);
        }

        private void InitMiddleFrame(string i_pswTip)
        {
            ClearBodyFrame();
            pswControl = new PswNumberInputControl(Language.StringByID(R.MyInternationalizationString.uPleaseInputNewCoercePassword), 4);
            pswControl.NumberIconBackColor = UserCenterColor.Current.White;
            pswControl.Gravity = Gravity.CenterHorizontal;
            pswControl.Y = Application.GetRealHeight(102);
            bodyFrameLayout.AddChidren(pswControl);
            pswControl.InitControl();

            pswControl.FinishInputEvent += new Action<string>((string pssword) =>
            {
                if (firstPsw != string.Empty)
                {
                    string checkPswMsg = CheckPassword(firstPsw, pssword);
                    if (checkPswMsg != string.Empty)
                    {
                        // A mismatch keeps firstPsw, so the next input is again compared with the
                        // first entry.
                        pswControl.SetErrorMsg(checkPswMsg);
                        return;
                    }

                    ChangedAdminPassword(firstPsw, i_pswTip);
                }
                else
                {
                    firstPsw = pssword;
                    pswControl.ResetControlInfo(Language.StringByID(R.MyInternationalizationString.uPleaseRepeatInputNewCoercePassword)); //再次确认
                }
            });
        }


        /// <summary>
        /// 修改用户密码
        /// </summary>
        /// <param name="pswValue1"></param>
        /// <returns></returns>
        private async void ChangedAdminPassword(string pswValue1, string i_titleText)
        {
            bool ret = await RenvetoSafeguardLogic.Current.ChangedUserPassword(pswNo, pswValue1, string.Empty);
            if (!ret)
            {
                // Clearing the first entry makes the next input start the two-step entry again.
                firstPsw = string.Empty;
                pswControl.ResetControlInfo(Language.StringByID(R.MyInternationalizationString.uPleaseInputNewCoercePassword));
            }
            else
            {
                string tip = Language.StringByID(R.MyInternationalizationString.uSetCoercePasswordSuccess);
                ShowMassage(ShowMsgType.Tip, tip);

                CloseForm();
                // With no editor registered, a new one is opened with the password and tip;
                // otherwise the open editor updates itself via the event, which is cleared
                // afterwards so it fires once.
                if (!UserCenterResourse.DicActionForm.ContainsKey(nameof(CoercePswEditorForm)))
                {
                    CoercePswEditorForm editFrom = new CoercePswEditorForm();
                    editFrom.AddForm(pswValue1, i_titleText);
                }
                else
                {
                    PasswordChangedEvent?.Invoke(pswValue1);
                    PasswordChangedEvent = null;
                }
            }
        }

        /// <summary>
        /// Returns an empty string when both entries are non-empty and equal, otherwise the message
        /// for the first failing check in the order shown.
        /// </summary>
        private string CheckPassword(string pswValue1, string pswValue2)
        {
            string retMsg;
            if (pswValue1 == string.Empty)
            {
                retMsg = Language.StringByID(R.MyInternationalizationString.uPleaseInputNewPassword);
            }
            else if (pswValue2 == string.Empty)
            {
                retMsg = Language.StringByID(R.MyInternationalizationString.PleaseInputConfirmPsw);
            }
            else if (pswValue1 != pswValue2)
            {
                retMsg = Language.StringByID(R.MyInternationalizationString.SecondPswNotEqual1);
            }
            else
            {
                retMsg = string.Empty;
            }

            return retMsg;
        }
    }
}
