/*
 * Builds a registration page where the user picks phone or email, then enters an account, a
 * password twice and a verification code before registering with the server. Show must run first:
 * it builds the header, then the body, then binds handlers. The body builds the input rows before
 * the register button, because that button's initial state reads the code field. The account
 * field's trimmed text is copied into account on every edit, and switching between phone and email
 * clears it and rebuilds every input row. Sending a code and registering both validate the account
 * and passwords first and report problems in errorBtn; a successful registration opens
 * AccountRegisterSuccess.
 */
using System;

using Shared.Common;
using static Shared.Common.SendDataToServer;
using Shared.Phone.Device.CommonForm;
using Shared.Phone.UserCenter;

namespace Shared.Phone.Login
{
    /// <summary>
    /// 基于帐户的注册页面
    /// </summary>
    public class AccountRegister : FrameLayout
    {
        /// <summary>
        /// Phone/email toggle. CheckAccount reads whether its email button is selected to choose
        /// which validation applies to the account.
        /// </summary>
        PhoneEmailForm phoneEmailForm;

        /// <summary>
        /// Only the row for the current mode is on screen; AddPhoneOrEmailFL replaces it, and the
        /// other rows, every time it rebuilds the card.
        /// </summary>
        PhoneRowForm phoneRow;
        EmailRowForm emailRow;

        /// <summary>
        /// The password and its confirmation. Register and SendCode_MouseUpEventAsync both require
        /// their trimmed texts to be equal before going further.
        /// </summary>
        PwdRowForm pwdRow;
        PwdRowForm pwdComfireRow;
        CodeForRegisterRowForm codeRow;

        FrameLayout bodyFrameLayout;
        /// <summary>
        /// Card that holds the account, password and code rows; AddPhoneOrEmailFL empties and
        /// refills it.
        /// </summary>
        FrameLayout accountCodeFL;

        Button registerBtn;
        Button loginByAccountPWDBtn;
        /// <summary>
        /// Used as a red text label for validation and server messages, not as a clickable control;
        /// most edits clear its text.
        /// </summary>
        Button errorBtn;

        /// <summary>
        /// Handed on to AccountRegisterSuccess after a successful registration, where a non-empty
        /// value is bound to the new account.
        /// </summary>
        public string OpenID;

        /// <summary>
        /// Trimmed text of the current account field, kept in step by Account_TextChange. This
        /// value, not the field text itself, is validated and sent to the server.
        /// </summary>
        string account = string.Empty;

        public AccountRegister()
        {
            CommonPage.Instance.IsDrawerLockMode = true;
            BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor;
            // The "Register" tag lets AccountRegisterSuccess remove this page by tag once the
            // automatic login succeeds.
            Tag = "Register";
        }

        public void Show()
        {
            // Order matters: BindEvent attaches handlers to phoneEmailForm, registerBtn,
            // loginByAccountPWDBtn and codeRow, which only exist after AddBodyView has run.
            AddTopFL();
            AddBodyView();
            BindEvent();
        }

        private void AddTopFL()
        {
            var topFL = new TopFrameLayout();
            AddChidren(topFL);
            topFL.InitTopview();

            //标题
            topFL.SetTopTitle(Language.StringByID(R.MyInternationalizationString.Register));

            //关闭，退出
            topFL.backButton.MouseUpEventHandler += (sender, e) =>
            {
                // Closing just removes this page, uncovering whatever view lies beneath it.
                RemoveFromParent();
            };
        }

        private void AddBodyView()
        {
            // 内容；
            bodyFrameLayout = new FrameLayout
            {
                Y = Application.GetRealHeight(184),
                Height = Application.GetRealHeight(1737),
                BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor,
            };
            AddChidren(bodyFrameLayout);

            // 选择手机或者邮件
            phoneEmailForm = new PhoneEmailForm();
            // Places the toggle 127 design units down inside the body. Its buttons get height 127
            // and a corner radius of GetRealHeight(63), which is half of that.
            phoneEmailForm.Init(bodyFrameLayout, 127, 876 , 127);
            // 设置选择的颜色
            phoneEmailForm.SetSelectedColor(ZigbeeColor.Current.GXCButtonBlackSelectedColor);

            // 手机或者账户， 验证码输入框背景
            accountCodeFL = new FrameLayout
            {
                Y = Application.GetRealHeight(334),
                Height = Application.GetRealHeight(852),
                Width = Application.GetRealWidth(942),
                Gravity = Gravity.CenterHorizontal,
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor,
                Radius = (uint)Application.GetRealHeight(17),
            };
            bodyFrameLayout.AddChidren(accountCodeFL);

            // Starts in phone mode, matching PhoneEmailForm's default selection. This call must
            // come before registerBtn is built, because that button's Enable and IsSelected
            // initializers read codeRow.
            AddPhoneOrEmailFL(accountCodeFL, "Phone");
            // The message label sits at 1060, inside the span of the accountCodeFL card, which
            // runs from 334 to 1186.
            errorBtn = new Button
            {
                X = Application.GetRealWidth(127),
                Y = Application.GetRealHeight(1060),
                Width = Application.GetRealWidth(700),
                Height = Application.GetRealHeight(58),
                TextColor = ZigbeeColor.Current.GXCTextRed,
                TextAlignment = TextAlignment.Left,
                TextSize = 14,
                IsBold = true,
            };
            bodyFrameLayout.AddChidren(errorBtn);

            // 注册按钮
            registerBtn = new Button
            {
                Y = Application.GetRealHeight(1281),
                Width = Application.GetRealWidth(688),
                Height = Application.GetRealHeight(127),
                Gravity = Gravity.CenterHorizontal,
                TextID = R.MyInternationalizationString.Register,
                TextColor = ZigbeeColor.Current.GXCTextGrayColor,
                SelectedTextColor = ZigbeeColor.Current.GXCTextWhiteColor,
                SelectedBackgroundColor = ZigbeeColor.Current.GXCButtonBlackSelectedColor,
                BackgroundColor = ZigbeeColor.Current.GXCButtonUnSelectedColor,
                Radius = (uint)Application.GetRealHeight(63),
                Enable = string.IsNullOrEmpty(codeRow.VerificationCodeET?.Text) ? false : true,
                IsSelected = string.IsNullOrEmpty(codeRow.VerificationCodeET?.Text) ? false : true,
                TextSize = 16,
                IsBold = true,
            };
            // The button starts enabled only if the newly built code field already holds text.
            // After that, Code_TextChange and SelectPhoneOrEmail_MouseUpEvent always set Enable
            // and IsSelected to the same value.
            bodyFrameLayout.AddChidren(registerBtn);

            // 返回登录
            loginByAccountPWDBtn = new Button
            {
                Y = registerBtn.Bottom + Application.GetRealHeight(50),
                Width = Application.GetRealWidth(400),
                Height = Application.GetRealHeight(58),
                TextID = R.MyInternationalizationString.LoginByAccountPWD_1,
                TextColor = ZigbeeColor.Current.GXCTextGrayColor,
                TextSize = 12,
                Gravity = Gravity.CenterHorizontal,
            };
            bodyFrameLayout.AddChidren(loginByAccountPWDBtn);
        }

        /// <summary>
        /// Handles taps on either toggle button. It clears selection and bold on both, then marks
        /// the tapped one, so exactly one stays selected.
        /// </summary>
        void SelectPhoneOrEmail_MouseUpEvent(object sender, MouseEventArgs mouseEventArgs)
        {
            phoneEmailForm.SelectedPhone.IsSelected = phoneEmailForm.SelectedEmail.IsSelected = false;

            phoneEmailForm.SelectedPhone.IsBold = phoneEmailForm.SelectedEmail.IsBold = false;

            // The rows are about to be rebuilt empty, so the register button is disabled until the
            // new fields are filled.
            registerBtn.Enable = registerBtn.IsSelected = false;

            (sender as Button).IsSelected = (sender as Button).IsBold = true;

            // Clearing account before the rebuild makes the new phone or email field start blank
            // instead of carrying over the other mode's text.
            account = string.Empty;
            errorBtn.Text = string.Empty;

            // The tapped button's Tag, "Phone" or "Email" as set in PhoneEmailForm, decides which
            // row type is built.
            if ((sender as Button).Tag.ToString() == "Phone")
            {
                AddPhoneOrEmailFL(accountCodeFL, "Phone");
            }
            else
            {
                AddPhoneOrEmailFL(accountCodeFL, "Email");
            }
        }

        private void AddPhoneOrEmailFL(FrameLayout accountCodeFrameLayout, string phoneOrEmail)
        {
            // Removes the previous rows so that switching modes does not stack a second set of
            // fields.
            accountCodeFrameLayout.RemoveAll();
            if (phoneOrEmail == "Phone")
            {
                phoneRow = new PhoneRowForm();
                phoneRow.Init(accountCodeFrameLayout, this, account, 29, 29);
                // Both account field types feed the same handler, which keeps account and the
                // send-code button in step.
                phoneRow.AccountET.TextChangeEventHandler += Account_TextChange;
            }
            else
            {
                emailRow = new EmailRowForm();
                emailRow.Init(accountCodeFrameLayout, account, 29, 29);
                emailRow.AccountET.TextChangeEventHandler += Account_TextChange;
            }

            // The rows sit at y 29, 196, 363 and 530 in the card, each 167 design units below the
            // one before.
            pwdRow = new PwdRowForm();
            pwdRow.Init(accountCodeFrameLayout, 29, 196, "");
            // Password edits re-run Code_TextChange because the register button needs all four
            // fields to be non-empty.
            pwdRow.PasswrodET.TextChangeEventHandler += Code_TextChange;
            pwdComfireRow = new PwdRowForm();
            pwdComfireRow.Init(accountCodeFrameLayout, 29, 363, "");
            pwdComfireRow.PasswrodET.TextChangeEventHandler += Code_TextChange;
            pwdComfireRow.SetPlaceholdText(Language.StringByID(R.MyInternationalizationString.PleaseComfirePWD));

            // A fresh code row replaces the old one, so codeRow always points to the row on
            // screen. Its send button is wired again on each rebuild.
            codeRow = new CodeForRegisterRowForm();
            codeRow.Init(accountCodeFrameLayout, 29, 530);
            codeRow.VerificationCodeET.TextChangeEventHandler += Code_TextChange;
            codeRow.SendCodeBtn.ButtonClickEvent += SendCode_MouseUpEventAsync;
        }

        private void BindEvent()
        {
            phoneEmailForm.SelectedPhone.MouseUpEventHandler += SelectPhoneOrEmail_MouseUpEvent;
            phoneEmailForm.SelectedEmail.MouseUpEventHandler += SelectPhoneOrEmail_MouseUpEvent;

            registerBtn.MouseUpEventHandler += Register;
            loginByAccountPWDBtn.MouseUpEventHandler += LoginByPWD;

            codeRow.VerificationCodeET.TextChangeEventHandler += Code_TextChange;
        }

        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="mouseEventArgs"></param>
        void Register(object sender, MouseEventArgs mouseEventArgs)
        {
            // The checks run in a fixed order and stop at the first failure, leaving one message
            // in errorBtn: the account format for the selected mode, then matching passwords, then
            // password length.
            if (!CheckAccount(account))
            {
                return;
            }
            if (pwdRow.PasswrodET.Text.Trim() != pwdComfireRow.PasswrodET.Text.Trim())
            {
                errorBtn.TextID = R.MyInternationalizationString.TwoPasswordInconsistency;
                return;
            }
            if (!AccountLogic.Instance.CheckPwdLength(pwdRow.PasswrodET.Text.Trim()))
            {
                errorBtn.TextID = R.MyInternationalizationString.ThePWDLengthError;
                return;
            }
            // Loading is hidden in the finally block, so it is dismissed whether the request
            // returns, gets a null response or throws.
            CommonPage.Loading.Start();
            try
            {
                // AreaCode is parsed from PhoneZoneStr inside the try block, so "86" becomes 86. A
                // non-numeric zone throws here and ends in the catch with RequestServerFailed.
                var regisObj = new RegisterAccountObj
                {
                    Account = account,
                    Password = pwdRow.PasswrodET.Text.Trim(),
                    EnterPassword = pwdComfireRow.PasswrodET.Text.Trim(),
                    Language = CommonPage.ZigBeeLanguage,
                    Code = codeRow.VerificationCodeET.Text.Trim(),
                    RegisterSoruce = CommonPage.RegisterSoruceFromZIGBEE,
                    AreaCode = int.Parse(CommonPage.PhoneZoneStr),
                };
                var responsePack = CommonFormResouce.Register(regisObj);
                // A null response is treated as no contact with the server and handled by
                // FailureToServer instead of errorBtn.
                if (responsePack == null)
                {
                    CommonPage.Instance.FailureToServer();
                }
                else
                {
                    // Upper-casing makes the comparisons below case-insensitive, so "Success"
                    // matches "SUCCESS". Any state not listed falls through to
                    // RequestServerFailed.
                    var stateCode = responsePack.StateCode.ToUpper();
                    if (stateCode == "SUCCESS")
                    {
                        // The success page is added to CommonPage, not to this page. After its
                        // automatic login succeeds, it removes this page through the "Register"
                        // tag.
                        var accountRegisterSuccess = new AccountRegisterSuccess();
                        CommonPage.Instance.AddChidren(accountRegisterSuccess);
                        accountRegisterSuccess.ShowForm(account, pwdRow.PasswrodET.Text.Trim(), OpenID);
                    }
                    else if (stateCode == "EXIST")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.AccountHasBeenRegistered;
                    }
                    else if (stateCode == "PARAMETEROREMPTY")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.PARAMETEROREMPTY;
                    }
                    else if (stateCode == "PWDNOCONFIRM")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.TwoPasswordInconsistency;
                    }
                    else if (stateCode == "VALIDCODEANDPHONENOEQUAL")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.VALIDCODEANDPHONENOEQUAL;
                    }
                    else if (stateCode == "NORECORD")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.NORECORD;
                    }
                    else
                    {
                        errorBtn.TextID = R.MyInternationalizationString.RequestServerFailed;
                    }
                }
            }
            catch
            {
                // Any exception, including one from the int.Parse above, is shown as a generic
                // request failure.
                errorBtn.TextID = R.MyInternationalizationString.RequestServerFailed;
            }
            finally
            {
                CommonPage.Loading.Hide();
            }
        }

        void LoginByPWD(object sender, MouseEventArgs mouseEventArgs)
        {
            // Going back to login only removes this page.
            RemoveFromParent();
        }

        void Account_TextChange(object sender, string mouseEventArgs)
        {
            errorBtn.Text = string.Empty;
            // 判断要不要启用按钮
            if ((sender as EditText).Text.Trim().Length > 0)
            {
                // The send-code button can be tapped only while the trimmed account is non-empty.
                // It is switched on only when it is currently off, while an empty account always
                // switches it off.
                if (!codeRow.SendCodeBtn.CanClick)
                {
                    codeRow.SendCodeBtn.CanClick = true;
                    codeRow.SendCodeBtn.BackgroundColor = 0xFFFC744B;
                }
            }
            else
            {
                codeRow.SendCodeBtn.CanClick = false;
                codeRow.SendCodeBtn.BackgroundColor = 0xFFFEBCA9;
            }
            // Stored trimmed, so " abc " becomes "abc"; CheckAccount later validates this stored
            // value.
            account = (sender as EditText).Text.Trim();
        }

        /// <summary>
        /// 验证码改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="mouseEventArgs"></param>
        void Code_TextChange(object sender, string mouseEventArgs)
        {
            errorBtn.Text = string.Empty;
            // Enables registering only when the code, the account and both password fields are all
            // non-empty after trimming. Whether the passwords match is checked later in Register.
            if (codeRow.VerificationCodeET.Text.Trim().Length > 0 && account.Trim().Length > 0 && pwdRow.PasswrodET.Text.Trim().Length > 0 && pwdComfireRow.PasswrodET.Text.Trim().Length > 0)
            {
                registerBtn.Enable = registerBtn.IsSelected = true;
            }
            else
            {
                registerBtn.Enable = registerBtn.IsSelected = false;
            }
        }

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="mouseEventArgs"></param>
        void SendCode_MouseUpEventAsync(object sender, MouseEventArgs mouseEventArgs)
        {
            // Runs the same three checks as Register, so a code is requested only once the account
            // and both passwords already pass.
            if (!CheckAccount(account))
            {
                return;
            }
            if (pwdRow.PasswrodET.Text.Trim() != pwdComfireRow.PasswrodET.Text.Trim())
            {
                errorBtn.TextID = R.MyInternationalizationString.TwoPasswordInconsistency;
                return;
            }
            if (!AccountLogic.Instance.CheckPwdLength(pwdRow.PasswrodET.Text.Trim()))
            {
                errorBtn.TextID = R.MyInternationalizationString.ThePWDLengthError;
                return;
            }
            // Loading is shown and the tapped send button is made unclickable before the request;
            // the null-response branch turns it back on.
            CommonPage.Loading.Start();
            (sender as NormalViewControl).CanClick = false;
            try
            {
                // Zone "86" uses CommonPage.Company, and any other zone uses
                // CommonPage.CompanyForINTERNETION.
                var company = 0;
                // 获取
                if (CommonPage.PhoneZoneStr == "86")
                {
                    company = CommonPage.Company;
                }
                else
                {
                    company = CommonPage.CompanyForINTERNETION;
                }

                var regisObj = new RegisterSendVerCodeObj
                {
                    Account = account,
                    Company = company,
                    AreaCode = int.Parse(CommonPage.PhoneZoneStr),
                    Language = CommonPage.ZigBeeLanguage,
                };
                var responsePack = CommonFormResouce.RegisterSendVerCode(regisObj);
                if (responsePack == null)
                {
                    CommonPage.Instance.FailureToServer();
                    (sender as NormalViewControl).CanClick = true;
                }
                else
                {
                    // Upper-cased as in Register. On SUCCESS it starts the code row's timer and
                    // shows a confirmation alert; other states are shown in errorBtn.
                    var stateCode = responsePack.StateCode.ToUpper();
                    if (stateCode == "SUCCESS")
                    {
                        codeRow.TimeBegin();
                        var alert = new Alert(Language.StringByID(R.MyInternationalizationString.TIP), Language.StringByID(R.MyInternationalizationString.SendVerificationCodeSuccess), Language.StringByID(R.MyInternationalizationString.Confrim));
                        alert.Show();
                    }
                    else if (stateCode == "PARAMETEROREMPTY")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.PARAMETEROREMPTY;
                    }
                    else if (stateCode == "SENDFAIL")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.SENDFAIL;
                    }
                    else if (stateCode == "EXIST")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.AccountHasBeenRegistered;
                    }
                    else
                    {
                        errorBtn.TextID = R.MyInternationalizationString.RequestServerFailed;
                    }
                }
            }
            catch
            {
                errorBtn.TextID = R.MyInternationalizationString.RequestServerFailed;
            }
            finally
            {
                CommonPage.Loading.Hide();
            }
        }

        /// <summary>
        /// Clears errorBtn, then validates accountStr as an email if the email toggle is selected,
        /// and otherwise as a phone number for the current zone. On failure it sets the matching
        /// message and returns false.
        /// </summary>
        private bool CheckAccount(string accountStr)
        {
            errorBtn.Text = string.Empty;
            if (phoneEmailForm.SelectedEmail.IsSelected)
            {
                if (!AccountLogic.Instance.CheckEmail(accountStr))
                {
                    errorBtn.TextID = R.MyInternationalizationString.TheEmailError;
                    return false;
                }
            }
            else
            {
                if (!AccountLogic.Instance.CheckPhoneWithZone(accountStr, CommonPage.PhoneZoneStr))
                {
                    errorBtn.TextID = R.MyInternationalizationString.ThePhoneError;
                    return false;
                }
            }
            return true;
        }
    }
}
