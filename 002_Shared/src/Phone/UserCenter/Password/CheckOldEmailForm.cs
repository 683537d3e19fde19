/*
 * Confirms ownership of the currently bound email before a new one can be bound. The button asks
 * the server to mail a code to UserInfo.Email, sets canCheckCode and runs a 60-second resend
 * countdown. When six digits are entered, CheckVerificationCode validates them and, on success,
 * replaces this form with CheckNewEmailForm.
 */
using Shared.Common;

using Language = Shared.Language;

namespace Shared.Phone.UserCenter.Password {
    public class CheckOldEmailForm : EditorCommonForm {
        /** 发送验证码参数 **/
        private class SendCodePra {
            public int AreaCode;
            /// <summary>
            /// Account is read from the cached user info when each body is built, so the code
            /// always goes to the address on record at that moment.
            /// </summary>
            public string Account = UserCenterResourse.UserInfo.Email;

            public int Company = (CommonPage.PhoneZoneStr == "86") ?
                        0 : //China
                        4;//Other

            public string Language = Shared.Language.CurrentLanguage;
        }

        /** 检测验证码参数**/
        private class CheckCodePra {
            public int AreaCode;
            public string Account = UserCenterResourse.UserInfo.Email;
            public string Code = "0";
            public string Language = Shared.Language.CurrentLanguage;
        }

        /// <summary>
        /// False until a send succeeds; a completed code entered earlier only shows the error.
        /// </summary>
        bool canCheckCode = false;

        public void ShowForm() {
            SetTitleText(Shared.Language.StringByID(R.UserCenter.StringBindingNewEmail));
            InitMiddleFrame();
        }

        /// <summary>
        /// Its text is set once when the form is built and never changed, so each failure shows the
        /// same message.
        /// </summary>
        private NormalViewControl btnErrorMsg;

        void InitMiddleFrame() {
            ClearBodyFrame();

            NormalViewControl btnTip = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(63));
            btnTip.Y = Application.GetRealHeight(167);
            btnTip.TextAlignment = TextAlignment.Center;
            btnTip.TextSize = 16;
            btnTip.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnTip.TextID = R.UserCenter.StringYourAccount;
            bodyFrameLayout.AddChidren(btnTip);

            // Shows the bound address the code will be sent to.
            NormalViewControl btnPhoneEmail = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(55));
            btnPhoneEmail.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnPhoneEmail.TextAlignment = TextAlignment.Center;
            btnPhoneEmail.TextSize = 16;
            btnPhoneEmail.Text = UserCenterResourse.UserInfo.Email;
            btnPhoneEmail.Y = btnTip.Bottom + Application.GetRealHeight(12);
            bodyFrameLayout.AddChidren(btnPhoneEmail);

            NormalViewControl btnTip2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(49));
            btnTip2.Y = btnPhoneEmail.Bottom + Application.GetRealHeight(37);
            btnTip2.TextAlignment = TextAlignment.Center;
            btnTip2.TextSize = 12;
            btnTip2.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnTip2.TextID = R.UserCenter.StringWayForAuthentication;
            bodyFrameLayout.AddChidren(btnTip2);

            VerificationCodeControl btnCodeControl = new VerificationCodeControl(6);
            btnCodeControl.Y = Application.GetRealHeight(475);
            bodyFrameLayout.AddChidren(btnCodeControl);
            btnCodeControl.InitControl();

            // Typing into the code boxes hides any shown error.
            btnCodeControl.TxtCodeChangeEvent += delegate (TextInputControl sender, string e) {
                if (btnErrorMsg.Visible) {
                    btnErrorMsg.Visible = false;
                }
            };

            // A rejected code clears the boxes for another try; success has already swapped forms.
            btnCodeControl.FinishInputEvent += delegate (string value) {
                bool isSucceed = CheckVerificationCode(value);
                if (!isSucceed) {
                    btnCodeControl.ClearInputValue();
                }
            };

            btnErrorMsg = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(58));
            btnErrorMsg.Y = Application.GetRealHeight(677);
            btnErrorMsg.TextAlignment = TextAlignment.Center;
            btnErrorMsg.TextColor = 0xFFF75858;
            btnErrorMsg.TextID = R.MyAccount.StringCodeNotFound;
            btnErrorMsg.IsBold = true;
            bodyFrameLayout.AddChidren(btnErrorMsg);
            btnErrorMsg.Visible = false;

            BottomClickButton btnNext = new BottomClickButton(688);
            btnNext.Y = Application.GetRealHeight(792);
            btnNext.TextID = R.UserCenter.StringGetVerificationCode;
            bodyFrameLayout.AddChidren(btnNext);

            // Clears leftover digits before requesting a fresh code.
            btnNext.ButtonClickEvent += delegate {
                btnCodeControl.ClearInputValue();
                SendCodeToEmail(btnNext);
            };
        }

        /// <summary>
        /// Uses the login send-code route with the address from SendCodePra. It returns silently on
        /// failure, leaving canCheckCode and the button unchanged.
        /// </summary>
        void SendCodeToEmail(BottomClickButton btnNext) {
            SendCodePra para = new SendCodePra();
            bool isSucceed = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/LoginSendVerCode", false, para);
            if (!isSucceed) {
                return;
            }

            canCheckCode = true;

            btnNext.CanClick = false;
            string repeat = Language.StringByID(R.MyAccount.StringResendVerificationCode);
            int waitime = 60;

            btnNext.Text = waitime.ToString() + "s" + repeat;
            // Counts down from 60 once a second and restores the button when the count hits 0, or
            // stops when the form loses its Parent.
            RenvetoThreadLogic.Current.RunThread(() => {
                while (Parent != null) {
                    waitime--;
                    System.Threading.Thread.Sleep(1000);

                    if (waitime == 0) {
                        RenvetoThreadLogic.Current.RunMain(() => {
                            if (btnNext != null) {
                                btnNext.TextID = R.UserCenter.StringGetVerificationCode;
                                btnNext.CanClick = true;
                            }
                        }, ShowErrorMode.YES);
                        break;
                    }

                    RenvetoThreadLogic.Current.RunMain(() => {
                        if (btnNext != null) {
                            btnNext.Text = waitime.ToString() + "s" + repeat;
                        }
                    }, ShowErrorMode.NO);
                }

            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Both failure paths only show the error label and return false, so the caller clears the
        /// input.
        /// </summary>
        bool CheckVerificationCode(string code) {
            if (!canCheckCode) {
                btnErrorMsg.Visible = true;
                return false;
            }

            //验证验证码              
            CheckCodePra para = new CheckCodePra();
            para.Code = code;
            bool isSucceed = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/ValidatorCode", false, para);
            if (!isSucceed) {
                btnErrorMsg.Visible = true;
                return false;
            }

            // Adds the new-email form and removes this one, so going back does not return to the
            // old-email step.
            CheckNewEmailForm newEmail = new CheckNewEmailForm();
            AddFromAndRemoveNowForm(newEmail);
            return true;
        }
    }
}
