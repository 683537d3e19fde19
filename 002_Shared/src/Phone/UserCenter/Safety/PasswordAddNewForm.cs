/*
 * Collects a new safety password for slot pswNo in two entries. The first entry is stored in
 * firstPsw, and the control is reset to ask for the password again. The second entry is checked
 * against the first with CheckPassword and, if they match, sent through ChangedUserPassword. If
 * the call fails, firstPsw is cleared and entry starts over. On success a tip is shown and the
 * form closes. Then either a new PasswordUserEditorForm opens, or, if one is already registered in
 * DicActionForm, PasswordChangedEvent is invoked once and cleared.
 */
using System;
using Android.Widget;
using Android.Views;
using Content = Android.Content;
using Newtonsoft.Json;
using Shared.Common;

namespace Shared.Phone.UserCenter.Safety
{
    public class PasswordAddNewForm : EditorCommonForm
    {

        #region 用户界面事件
        public void ShowForm(int i_pswNo,string i_titleText)
        {
            pswNo = i_pswNo;
            SetTitleText(i_titleText);
            InitMiddleFrame(i_titleText);
        }
        #endregion

        #region 子窗体
        #endregion

        #region 自定义方法
        void InitMiddleFrame(string i_titleText)
        {
            ClearBodyFrame();

            pswControl = new PswNumberInputControl(Language.StringByID(R.MyInternationalizationString.uPleaseInputNewSafetyPassword), 4);
            pswControl.NumberIconBackColor = UserCenterColor.Current.White;
            pswControl.Gravity = Gravity.CenterHorizontal;
            pswControl.Y = Application.GetRealHeight(102);
            bodyFrameLayout.AddChidren(pswControl);
            pswControl.InitControl();

            // An empty firstPsw means this is the first entry. On a mismatch firstPsw is kept, so
            // the user only retypes the confirmation.
            pswControl.FinishInputEvent += (string pssword) => {
                if (firstPsw != string.Empty)
                {
                    string err = CheckPassword(firstPsw, pssword);
                    if (err != string.Empty)
                    {
                        pswControl.SetErrorMsg(err);
                        return;
                    }
                    ChangedAdminPassword(firstPsw, i_titleText);
                    return;
                }
                firstPsw = pssword;
                pswControl.ResetControlInfo(Language.StringByID(R.MyInternationalizationString.uPleaseRepeatInputNewSafetyPassword));
            };
        }

        /// <summary>
        /// Only the first value is sent, because it has already been checked as equal to the
        /// second.
        /// </summary>
        async void ChangedAdminPassword(string pswValue1,string i_titleText)
        {
            bool ret = await RenvetoSafeguardLogic.Current.ChangedUserPassword(pswNo,pswValue1,string.Empty);
            if (!ret){
                firstPsw = string.Empty;
                pswControl.ResetControlInfo(Language.StringByID(R.MyInternationalizationString.uPleaseInputNewSafetyPassword));
                return;
            }

            string msg = Language.StringByID(R.MyInternationalizationString.uSetSafetyPasswordSuccess);
            ShowMassage(ShowMsgType.Tip, msg, null,null);

            // The form is closed before the editor is opened or notified.
            CloseForm();
            if (!UserCenterResourse.DicActionForm.ContainsKey("PasswordUserEditorForm"))
            {
                PasswordUserEditorForm fm = new PasswordUserEditorForm();
                fm.AddForm(pswNo, pswValue1, i_titleText);
            }else{
                // The event is cleared after one call, so an assigned handler runs at most once.
                if(PasswordChangedEvent != null){
                    PasswordChangedEvent(pswValue1);
                    PasswordChangedEvent = null;
                }
            }
        }

        /// <summary>
        /// Returns an empty string for a valid pair, or otherwise the first message that applies:
        /// empty first value, empty second value, then mismatch. For example, "1234" and "1243"
        /// return the mismatch text.
        /// </summary>
        string CheckPassword(string pswValue1, string pswValue2)
        {
            if (pswValue1 == string.Empty){
                return Language.StringByID(R.MyInternationalizationString.uPleaseInputNewPassword);
            }
            if (pswValue2 == string.Empty)
            {
                return Language.StringByID(R.MyInternationalizationString.PleaseInputConfirmPsw);
            }
            
            if(pswValue1 != pswValue2){
                return Language.StringByID(R.MyInternationalizationString.SecondPswNotEqual1);
            }

            return string.Empty;
            
        }
        #endregion

        #region 自定义事件
        /// <summary>
        /// Set by the form that opened this one. It receives the new password only when a
        /// PasswordUserEditorForm is already active.
        /// </summary>
        public Action<string> PasswordChangedEvent;
        #endregion

        #region 变量
        int pswNo;
        /// <summary>
        /// Holds the first entry. An empty string means no first entry has been made yet.
        /// </summary>
        string firstPsw = string.Empty;
        PswNumberInputControl pswControl;
        #endregion

        #region 对外的接口
        #endregion




    }
}
