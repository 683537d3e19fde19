/*
 * Binds a new email address to the signed-in account in two server steps. The user types an
 * address, and the bottom button checks it locally and asks the server to send a code to it. A
 * successful send stores the address in newEmail, sets canCheckCode and starts a 60-second resend
 * countdown. Entering the six digits runs CheckVerificationCode, which validates the code against
 * newEmail and then, through SaveNewEmail and RefreshUserInfoForm, binds the address and either
 * re-logs the user or updates the cached email. ShowForm must run first, because it creates
 * btnErrorMsg, which every check writes to.
 */
using System;

using Shared.Common;

using Language = Shared.Language;

namespace Shared.Phone.UserCenter.Password {
    public class CheckNewEmailForm : EditorCommonForm {

        /** 发送验证码参数 **/
        private class SendCodePra {
            /// <summary>
            /// Nothing in this form assigns AreaCode, so the send-code body carries the int default
            /// of 0; Account is overwritten with the typed address before sending.
            /// </summary>
            public int AreaCode;
            public string Account = string.Empty;

            /// <summary>
            /// Field initializers run each time a body is built, so Company follows the current
            /// phone zone: zone "86" gives 0 and any other zone gives 4.
            /// </summary>
            public int Company = (CommonPage.PhoneZoneStr == "86") ?
                        0 : //China
                        4;//Other

            public string Language = Shared.Language.CurrentLanguage;
        }

        /** 检测验证码参数**/
        private class CheckCodePra {
            /// <summary>
            /// Validation body; SendCodeToEmail and CheckVerificationCode fill Account from
            /// newEmail and Code from the six entered digits before posting.
            /// </summary>
            public int AreaCode;
            public string Account = string.Empty;
            public string Code = "0";
            public string Language = Shared.Language.CurrentLanguage;
        }

        /** 检测保存新邮箱**/
        private class SaveNewEmailPra {
            /// <summary>
            /// The bind call receives only the new address, taken from newEmail.
            /// </summary>
            public string Account = string.Empty;
        }

        /// <summary>
        /// Shared by every check in the form; each failing path makes it visible and sets its text
        /// before returning false.
        /// </summary>
        private NormalViewControl btnErrorMsg;

        /// <summary>
        /// Holds the address that last received a code, not the live text box value, so editing the
        /// box after sending does not change which address is validated and bound.
        /// </summary>
        string newEmail = string.Empty;

        /// <summary>
        /// Becomes true only after a send succeeds, and nothing in this class sets it back, so
        /// codes typed before any send are rejected locally.
        /// </summary>
        bool canCheckCode = false;

        public void ShowForm() {
            SetTitleText(Shared.Language.StringByID(R.UserCenter.StringBindingNewEmail));
            InitMiddleFrame();
        }

        /// <summary>
        /// Builds the email row, the optional old-email hint, the six-box code input, the hidden
        /// error label and the send button, then wires them together.
        /// </summary>
        void InitMiddleFrame() {
            ClearBodyFrame();

            FrameLayout frame = new FrameLayout();
            frame.Y = Application.GetRealHeight(161);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Width = Application.GetRealWidth(688);
            frame.Height = Application.GetRealHeight(127);
            bodyFrameLayout.AddChidren(frame);

            // The input is inset 10 units on each side and leaves room below it for the underline
            // drawn next.
            TextInputControl txtValue = new TextInputControl(frame.Width - Application.GetRealWidth(20), frame.Height - ControlCommonResourse.BottomLineHeight);
            txtValue.X = Application.GetRealWidth(10);
            txtValue.PlaceholderText = Shared.Language.StringByID(R.UserCenter.StringEmail);
            frame.AddChidren(txtValue);

            NormalViewControl line = new NormalViewControl(frame.Width, ControlCommonResourse.BottomLineHeight);
            line.Y = txtValue.Bottom;
            line.BackgroundColor = UserCenterColor.Current.ButtomLine;
            frame.AddChidren(line);
            txtValue.btnLine = line;

            //如果已绑定旧邮箱则要输入旧邮箱的验证码
            if (!string.IsNullOrEmpty(UserCenterResourse.UserInfo.Email)) {
                NormalViewControl btnOldEmail = new NormalViewControl(800, 49);
                btnOldEmail.X = Application.GetRealWidth(196);
                btnOldEmail.Y = frame.Bottom + Application.GetRealHeight(40);
                btnOldEmail.TextSize = 12;
                btnOldEmail.TextColor = UserCenterColor.Current.TextGrayColor1;
                btnOldEmail.TextID = R.UserCenter.StringOldEmailCheck;
                bodyFrameLayout.AddChidren(btnOldEmail);
            }

            VerificationCodeControl btnCodeControl = new VerificationCodeControl(6);
            btnCodeControl.Y = Application.GetRealHeight(475);
            bodyFrameLayout.AddChidren(btnCodeControl);
            btnCodeControl.InitControl();

            // Any edit to the code boxes hides a previous error so it does not linger while the
            // user retypes.
            btnCodeControl.TxtCodeChangeEvent += delegate (TextInputControl sender, string e) {
                if (btnErrorMsg.Visible) {
                    btnErrorMsg.Visible = false;
                }
            };

            // Fires once all six boxes are filled; a failed check empties the boxes so the user
            // can type again.
            btnCodeControl.FinishInputEvent += delegate (string value) {
                bool isSucceed = CheckVerificationCode(value);
                if (!isSucceed) {
                    btnCodeControl.ClearInputValue();
                }
            };

            // Created after the handlers above are attached, which is fine because they only read
            // the field when the user types.
            btnErrorMsg = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(58));
            btnErrorMsg.Y = Application.GetRealHeight(677);
            btnErrorMsg.TextAlignment = TextAlignment.Center;
            btnErrorMsg.TextColor = 0xFFF75858;
            btnErrorMsg.TextID = R.MyAccount.StringCodeNotFound;
            btnErrorMsg.IsBold = true;
            bodyFrameLayout.AddChidren(btnErrorMsg);
            btnErrorMsg.Visible = false;

            // The button stays disabled until the email box holds text.
            BottomClickButton btnOk = new BottomClickButton(688);
            btnOk.Y = Application.GetRealHeight(792);
            btnOk.TextID = R.UserCenter.StringGetVerificationCode;
            bodyFrameLayout.AddChidren(btnOk);
            btnOk.oldBackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
            btnOk.CanClick = false;

            // Clears old digits and errors first, so a code typed for a previous address cannot be
            // reused, then sends only if the trimmed address passes CheckEmail.
            btnOk.ButtonClickEvent += delegate {
                btnCodeControl.ClearInputValue();
                btnErrorMsg.Visible = false;

                bool isSucceed = CheckEmail(txtValue.Text.Trim());
                if (!isSucceed)
                    return;

                SendCodeToEmail(btnOk,txtValue.Text.Trim());
            };

            // Empty text disables the button, and the first non-empty text enables it; later edits
            // leave it as it is.
            txtValue.TextChangeEventHandler += delegate (View sender, string value) {
                if (value == string.Empty) {
                    btnOk.CanClick = false;
                    return;
                }

                if (!btnOk.CanClick) {
                    btnOk.CanClick = true;
                    return;
                }

            };
        }

        /// <summary>
        /// Posts the send-code request and, only on success, records the address and starts the
        /// countdown. Example: the label starts at "60s"; each loop step decrements, sleeps one
        /// second and posts the new text, so it reads "59s" after one second, and on the 60th step
        /// it reaches 0 and the button is restored instead of showing "0s".
        /// </summary>
        void SendCodeToEmail(BottomClickButton btnNext,string Email) {
            SendCodePra para = new SendCodePra();
            para.Account = Email;
            bool isSucceed = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/RegisterSendVerCode", false, para);
            if (!isSucceed) {
                return;
            }

            canCheckCode = true;
            newEmail = Email;

            btnNext.CanClick = false;
            string repeat = Language.StringByID(R.MyAccount.StringResendVerificationCode);
            int waitime = 60;

            btnNext.Text = waitime.ToString() + "s" + repeat;
            RenvetoThreadLogic.Current.RunThread(() => {
                // The loop also stops early once the form is detached, since Parent then becomes
                // null.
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
        /// Rejects the code locally when no send has succeeded yet. Otherwise it validates the code
        /// against newEmail and, on success, binds the address before returning true, so the caller
        /// clears the boxes only on failure.
        /// </summary>
        bool CheckVerificationCode(string code) {
            if (!canCheckCode) {
                btnErrorMsg.Visible = true;
                btnErrorMsg.TextID = R.MyAccount.StringCodeNotFound;
                return false;
            }

            //验证验证码              
            CheckCodePra para = new CheckCodePra();
            para.Code = code;
            para.Account = newEmail;
            bool isSucceed = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/ValidatorCode", false, para);
            if (!isSucceed) {
                btnErrorMsg.Visible = true;
                btnErrorMsg.TextID = R.MyAccount.StringCodeNotFound;
                return false;
            }

            SaveNewEmail();
            return true;
        }

        /// <summary>
        /// A failed bind shows a tip and leaves the form open. On success, the user info is
        /// refreshed only after the user dismisses the message.
        /// </summary>
        void SaveNewEmail() {
            SaveNewEmailPra para = new SaveNewEmailPra();
            para.Account = newEmail;
            bool isSucceed = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/BindAccount", false, para);
            if (!isSucceed) {
                ShowMassage(ShowMsgType.Tip, Language.StringByID(R.UserCenter.StringChangePhoneNotFinish), null, null, -1);
                return;
            }

            string loginSucceed = Language.StringByID(R.MyAccount.StringChangeEmailSucceed);
            ShowMassage(ShowMsgType.Normal, loginSucceed, () => {
                RefreshUserInfoForm();
            },null, -1);
               
        }

        void RefreshUserInfoForm() {
            // If the old email is the account currently logged in, it is the login name itself, so
            // the user is re-logged with the new address instead of only updating the cached info.
            if (UserCenterResourse.UserInfo.Email == Config.Instance.Account) {
                UserCenterLogic.ReLoginAgain(newEmail, true);
                return;
            }

            UserCenterResourse.UserInfo.Email = newEmail;
            CloseForm();
        }

        /// <summary>
        /// The empty check comes first so that an empty box shows the email prompt rather than the
        /// format error.
        /// </summary>
        bool CheckEmail(string Email) {
            if (Email == string.Empty) {
                btnErrorMsg.Visible = true;
                btnErrorMsg.TextID = R.UserCenter.StringEmail;
                return false;
            }

            if (!RenvetoCheckLogic.Current.CheckEmail(Email)) {
                btnErrorMsg.Visible = true;
                btnErrorMsg.TextID = R.UserCenter.StringFormatThatIsNotApply;
                return false;
            }

            return true;
        }
    }
}
