/*
 * Verifies the account's current phone before letting the user change it. The page shows the
 * masked number, and the bottom button asks ZigbeeUsers/LoginSendVerCode to send a code to that
 * number. Completing the six-digit code checks it with ZigbeeUsers/ValidatorCode, but only after a
 * successful send has set canCheckCode. A passing code replaces this form with CheckNewPhoneForm,
 * where the new number is entered and bound.
 */
using System;
using System.Threading;
using Shared.Common;

namespace Shared.Phone.UserCenter.Password
{
    public class CheckOldPhoneForm : EditorCommonForm
    {
        NormalViewControl btnErrorMsg;
        /// <summary>
        /// Stays false until a send succeeds; any code entered before that only shows the error.
        /// </summary>
        bool canCheckCode = false;

        /// <summary>
        /// Account is taken from the cached user phone when the object is built, so each request
        /// targets the currently bound number; AreaCode stays 0.
        /// </summary>
        class SendCodePra
        {
            public int AreaCode = 0;
            public string Account = UserCenterResourse.UserInfo.Phone;
            public int Company = CommonPage.PhoneZoneStr == "86" ? 0 : 4;
            public string Language = global::Shared.Language.CurrentLanguage;
        }

        class CheckCodePra
        {
            public int AreaCode = 0;
            public string Account = UserCenterResourse.UserInfo.Phone;
            public string Code = "0";
            public string Language = global::Shared.Language.CurrentLanguage;
        }

        /// <summary>
        /// ShowForm
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uEditorPhoneNumber));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            ClearBodyFrame();
            NormalViewControl btnTitle1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(63), false);
            btnTitle1.Y = Application.GetRealHeight(167);
            btnTitle1.TextAlignment = TextAlignment.Center;
            btnTitle1.TextSize = 16;
            btnTitle1.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnTitle1.TextID = R.MyInternationalizationString.uHadBindPhoneNumber;
            bodyFrameLayout.AddChidren(btnTitle1);

            NormalViewControl btnTitle2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(55), false);
            btnTitle2.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnTitle2.TextAlignment = TextAlignment.Center;
            btnTitle2.TextSize = 16;
            // The email is set first, but both branches below overwrite it with the masked phone.
            btnTitle2.Text = UserCenterResourse.UserInfo.Email;
            btnTitle2.Y = btnTitle1.Bottom + Application.GetRealHeight(12);
            bodyFrameLayout.AddChidren(btnTitle2);

            // Numbers of 11 or more characters keep the first 3 and last 4, e.g. 12345678901
            // becomes 123****8901. Shorter ones keep the first 3 and last 2, e.g. 123456789
            // becomes 123****89.
            if (UserCenterResourse.UserInfo.Phone.Length >= 11)
            {
                string phoneValue = UserCenterResourse.UserInfo.Phone;
                // The star count is the length minus the 7 kept characters, so the masked text
                // keeps the original length.
                phoneValue = phoneValue.Substring(0, 3) + "".PadLeft(phoneValue.Length - 7, '*') + phoneValue.Substring(phoneValue.Length - 4, 4);
                btnTitle2.Text = "+" + UserCenterResourse.UserInfo.AreaCode + " " + phoneValue;
            }
            else
            {
                string phoneValue = UserCenterResourse.UserInfo.Phone;
                // Here 5 characters are kept, so the star count is the length minus 5.
                phoneValue = phoneValue.Substring(0, 3) + "".PadLeft(phoneValue.Length - 5, '*') + phoneValue.Substring(phoneValue.Length - 2, 2);
                btnTitle2.Text = "+" + UserCenterResourse.UserInfo.AreaCode + " " + phoneValue;
            }

            NormalViewControl btnTitle3 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(49), false);
            btnTitle3.Y = btnTitle2.Bottom + Application.GetRealHeight(37);
            btnTitle3.TextAlignment = TextAlignment.Center;
            btnTitle3.TextSize = 12;
            btnTitle3.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnTitle3.TextID = R.MyInternationalizationString.uCheckAuthenticationBeforeEditorPhoneNumber;
            bodyFrameLayout.AddChidren(btnTitle3);

            //验证码手机输入框
            VerificationCodeControl btnCodeControl = new VerificationCodeControl(6);
            btnCodeControl.Y = Application.GetRealHeight(475);
            bodyFrameLayout.AddChidren(btnCodeControl);
            btnCodeControl.InitControl();
            btnCodeControl.TxtCodeChangeEvent += new Action<TextInputControl, string>((sender, e) =>
            {
                //修改验证码，将错误信息设置为不可见
                if(btnErrorMsg.Visible)
                {
                    btnErrorMsg.Visible = false;
                }
            });
            // On a failed check the digits are cleared for retyping; on success this form has
            // already been replaced.
            btnCodeControl.FinishInputEvent += new Action<string>((string value) => 
            {
                if (!CheckVerificationCode(value))
                {
                    btnCodeControl.ClearInputValue();
                }
             });

            //错误提示
            btnErrorMsg = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(58), false);
            btnErrorMsg.Y = (Application.GetRealHeight(677));
            btnErrorMsg.TextAlignment = TextAlignment.Center;
            btnErrorMsg.TextColor = 0xFFF75858;
            btnErrorMsg.TextID = R.MyInternationalizationString.uVerificationCodeErrorInputAgain;
            btnErrorMsg.IsBold = true;
            bodyFrameLayout.AddChidren(btnErrorMsg);
            btnErrorMsg.Visible = false;

            //底部确定按钮
            BottomClickButton btnNext = new BottomClickButton(688);
            btnNext.Y = Application.GetRealHeight(792);
            btnNext.TextID = R.MyInternationalizationString.uGetVerificationCode;
            bodyFrameLayout.AddChidren(btnNext);
            // Each click clears typed digits and requests a new code. Only the countdown after a
            // successful send disables the button.
            btnNext.ButtonClickEvent += new Action<Button, MouseEventArgs>((sender, e) =>
            {
                btnCodeControl.ClearInputValue();
                SendCodeToPhone(btnNext);
            });
        }

        /// <summary>
        /// Sends a code to the bound phone and runs a 60 second countdown: decrement, wait one
        /// second, post the new label to the main thread. At zero the button is restored; the loop
        /// also stops early if the form loses its parent.
        /// </summary>
        void SendCodeToPhone(BottomClickButton btnNext)
        {
            SendCodePra pra = new SendCodePra();
            // A failed request returns before any state or button changes.
            bool isOk = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/LoginSendVerCode",false,pra,null,true);
            if (!isOk)
            {
                return;
            }
            canCheckCode = true;
            btnNext.CanClick = false;
            string repeat = Language.StringByID(R.MyInternationalizationString.RepeatSend1);
            int waitime = 60;
            btnNext.Text = waitime.ToString() + "s" + repeat;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                while (this.Parent != null)
                {
                    waitime--; 
                    Thread.Sleep(1000);
                    if (waitime == 0)
                    {
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            if (btnNext != null)
                            {
                                btnNext.TextID = R.MyInternationalizationString.uGetVerificationCode;
                                btnNext.CanClick = true;
                            }
                        },ShowErrorMode.YES);
                        break;
                    }
                    else
                    {
                        RenvetoThreadLogic.Current.RunMain(()=>
                        {
                            if (btnNext != null)
                            {
                                btnNext.Text = waitime.ToString() + "s" + repeat;
                            }
                        },ShowErrorMode.NO);
                    }
                }
            });

        }

        /// <summary>
        /// Returns false and shows the error if no code was sent or validation fails. On success it
        /// opens CheckNewPhoneForm in place of this form and returns true.
        /// </summary>
        bool CheckVerificationCode(string code)
        {
            if (!canCheckCode)
            {
                btnErrorMsg.Visible = true;
                return false;
            }

            CheckCodePra pra = new CheckCodePra();
            pra.Code = code;
            bool isOk = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/ValidatorCode", false, pra,null,true);
            if (!isOk)
            {
                btnErrorMsg.Visible = true;
                return false;
            }

            // Moves on to entering the new number, replacing this form.
            CheckNewPhoneForm newForm = new CheckNewPhoneForm();
            AddFromAndRemoveNowForm(newForm);

            return true;
        }
    }
}
