/*
 * Runs the same step flow as the gesture editor, but for the numeric secondary password: verify
 * the stored value if one exists, enter a new value, then enter it again. formMode and
 * firstPssword carry state between steps. InitMiddleFrame rebuilds the body with a new number
 * input whose finish event feeds DoAdjustPssword. SaveSecondaryPassword sends the new value to the
 * server and stores it locally only when the request succeeds.
 */
using System;
using Shared.Common;

namespace Shared.Phone.UserCenter.Password
{
    public class EditorSecondaryPasswordForm : EditorCommonForm
    {
        enum FormMode
        {
            A新建密码 = 1,
            A确认新建密码 = 2,
            A验证前回密码 = 3,
            A修改密码 = 4,
            A确认修改密码 = 5
        }
        /// <summary>
        /// Starts at A新建密码; ShowForm switches it to A验证前回密码 when PswAuthentication is already set.
        /// </summary>
        private FormMode formMode = FormMode.A新建密码;
        /// <summary>
        /// Holds the first entry until the confirming entry is compared with it.
        /// </summary>
        private string firstPssword = string.Empty;
        public void ShowForm()
        {
            SetTitleText(Language.StringByID((int)R.StringKey.修改二级密码));
            if (!string.IsNullOrEmpty(UserCenterResourse.AccountOption.PswAuthentication))
            {
                formMode = FormMode.A验证前回密码;
            }
            InitMiddleFrame();
        }
        void InitMiddleFrame()
        {
            // Clears the previous step's controls so only the current step's number input remains.
            ClearBodyFrame();
            string msg = string.Empty;
            if (formMode == FormMode.A新建密码)
            {
                msg = Language.StringByID((int)R.StringKey.请输入二级密码);
            }
            else if (formMode == FormMode.A验证前回密码)
            {
                msg = Language.StringByID((int)R.StringKey.请先验证以前的二级密码);
            }
            else if (formMode == FormMode.A确认新建密码 || formMode == FormMode.A确认修改密码)
            {
                msg = Language.StringByID((int)R.StringKey.请再次输入);
            }
            else if (formMode == FormMode.A修改密码)
            {
                msg = Language.StringByID((int)R.StringKey.请输入新的二级密码);
            }
            // Each finished entry goes straight to DoAdjustPssword; unlike the gesture editor,
            // that method applies no length check.
            PswNumberInputControl pswControl = new PswNumberInputControl(msg, 4);
            pswControl.NumberIconBackColor = UserCenterColor.Current.White;
            pswControl.Y = Application.GetRealHeight(104);
            pswControl.Gravity = Gravity.CenterHorizontal;
            bodyFrameLayout.AddChidren(pswControl);
            pswControl.InitControl();
            pswControl.FinishInputEvent +=
                (password)
                    =>
                    {
                        DoAdjustPssword(password, pswControl);
                    };
            //追加一个忘记密码按控件
            if (formMode == FormMode.A验证前回密码)
            {
                // Only the verify step offers this link, and tapping it opens
                // ForgotSecondaryPasswordForm.
                NormalViewControl notSetBtn = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(49), false);
                notSetBtn.Y = Application.GetRealHeight(1492);
                notSetBtn.TextSize = 12;
                notSetBtn.TextColor = UserCenterColor.Current.TextOrangeColor;
                notSetBtn.TextID = (int)R.StringKey.忘记二级密码;
                notSetBtn.TextAlignment = TextAlignment.Center;
                bodyFrameLayout.AddChidren(notSetBtn);

                //增加一条横线
                notSetBtn.ButtonClickEvent += (sender, e) =>
                {
                    var forgotForm = new ForgotSecondaryPasswordForm();
                    forgotForm.AddForm();
                };
                // The underline matches the text width and sits 8 scaled units above the link's
                // bottom edge.
                int textWidth = notSetBtn.GetRealWidthByText();
                NormalViewControl leftLine = new NormalViewControl(
                    textWidth
                   , ControlCommonResourse.BottomLineHeight, false);
                leftLine.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
                leftLine.Gravity = Gravity.CenterHorizontal;
                leftLine.Y = notSetBtn.Bottom - Application.GetRealHeight(8);
                bodyFrameLayout.AddChidren(leftLine);
            }
        }
        /// <summary>
        /// Advances formMode for one finished entry. Every rejection shows an error and returns,
        /// leaving the step unchanged so the user retries the same step.
        /// </summary>
        void DoAdjustPssword(string i_Psw, PswNumberInputControl pswControl)
        {
            if (formMode == FormMode.A新建密码)
            {
                // In the new-password step any entry is accepted as the first value.
                firstPssword = i_Psw;
                formMode = FormMode.A确认新建密码;
                InitMiddleFrame();
            }
            else if (formMode == FormMode.A确认新建密码)
            {
                if (firstPssword != i_Psw)
                {
                    pswControl.SetErrorMsg(Language.StringByID((int)R.StringKey.输入密码不一致));
                    return;
                }
                SaveSecondaryPassword(pswControl, i_Psw);
            }
            else if (formMode == FormMode.A验证前回密码)
            {
                // A wrong entry costs one try from PasswordInputCount, which is separate from the
                // gesture count. At zero or below, the user gets a tip and is sent to
                // ReLoginAgain.
                if (UserCenterResourse.AccountOption.PswAuthentication != i_Psw)
                {
                    UserCenterResourse.AccountOption.PasswordInputCount--;
                    if (UserCenterResourse.AccountOption.PasswordInputCount <= 0)
                    {
                        string tip = Language.StringByID((int)R.StringKey.二级密码尝试过多);
                        ShowMassage(ShowMsgType.Tip, tip);
                        UserCenterLogic.ReLoginAgain(Config.Instance.Account,true);
                        return;
                    }
                    else
                    {
                        pswControl.SetErrorMsg(Language.StringByID((int)R.StringKey.以前二区密过错误再输));
                        return;
                    }
                }
                // Success resets the try count before asking for the new value.
                UserCenterResourse.AccountOption.ResetPasswordCount();
                formMode = FormMode.A修改密码;
                InitMiddleFrame();
            }
            else if (formMode == FormMode.A修改密码)
            {
                // A new value equal to the stored one is refused, so a completed change always
                // sets a different value.
                if (i_Psw == UserCenterResourse.AccountOption.PswAuthentication)
                {
                    pswControl.SetErrorMsg(Language.StringByID((int)R.StringKey.与原密码不能相同));
                    return;
                }
                firstPssword = i_Psw;
                formMode = FormMode.A确认修改密码;
                InitMiddleFrame();
            }
            else if (formMode == FormMode.A确认修改密码)
            {
                if (firstPssword != i_Psw)
                {
                    pswControl.SetErrorMsg(Language.StringByID((int)R.StringKey.输入密码不一致));
                    return;
                }
                SaveSecondaryPassword(pswControl, i_Psw);
            }
        }
        /// <summary>
        /// Public entry for restarting at the new-password step and redrawing the body.
        /// </summary>
        public void SetNewPasswordFormMode()
        {
            formMode = FormMode.A新建密码;
            InitMiddleFrame();
        }

        /// <summary>
        /// Saves on a worker thread. The request pairs the stored gesture password as
        /// ExpandPassword with the new numeric value as ExpandPassword1, mirroring the gesture
        /// editor, so the other password is sent unchanged.
        /// </summary>
        void SaveSecondaryPassword(PswNumberInputControl contr, string psw)
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                ShowProgressBar("");
                var para = new
                {
                    Version = CommonPage.RequestVersion,
                    Token = Config.Instance.Token,
                    ExpandPassword = UserCenterResourse.AccountOption.GestureAuthentication,
                    ExpandPassword1 = psw
                };
                bool statu = UserCenterLogic.GetResultStatuByRequestHttps(
                    "ZigbeeUsers/UpdatEexpandPwd", false, para);
                CloseProgressBar(ShowReLoadMode.NO);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    // Failure leaves the stored value alone and clears the control's error text.
                    // Success updates PswAuthentication, saves the options and closes the form.
                    if (!statu)
                    {
                        contr.SetErrorMsg(string.Empty);
                    }
                    else
                    {
                        UserCenterResourse.AccountOption.PswAuthentication = psw;
                        UserCenterResourse.AccountOption.Save();
                        CloseForm();
                    }

                });
            });
        }
    }
}
