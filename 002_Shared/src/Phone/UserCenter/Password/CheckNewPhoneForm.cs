/*
 * Binds a new phone number to the account in three server steps. The bottom button validates the
 * typed number and asks ZigbeeUsers/RegisterSendVerCode to send a code. The six-digit code control
 * calls ZigbeeUsers/ValidatorCode once all digits are in, and a passing code triggers
 * ZigbeeUsers/BindAccount. The fields canCheckCode and newPhone carry state from the send step to
 * the check and bind steps, so a code is checked only after a send succeeded, and the number bound
 * is the one the code went to. After binding, the form either logs in again with the new number or
 * updates the cached user phone and closes.
 */
using System;
using System.Threading;
using Shared.Common;

namespace Shared.Phone.UserCenter.Password
{
    public class CheckNewPhoneForm : EditorCommonForm
    {
        /// <summary>
        /// Shared error line under the code input. Its text switches between the code-error and
        /// phone-format messages, and editing the code hides it again.
        /// </summary>
        NormalViewControl btnErrorMsg;
        /// <summary>
        /// Number the last successful code send went to. The check and bind steps use it instead of
        /// the live text box value, so edits made after sending don't change which number is bound.
        /// </summary>
        string newPhone = string.Empty;
        /// <summary>
        /// Set only after a send request succeeds. Until then, any completed code is rejected
        /// without a server call.
        /// </summary>
        bool canCheckCode = false;
        /// <summary>
        /// Request body for sending the code. Company is picked from the current phone zone string
        /// (0 for "86", 4 otherwise), and Language is read when the object is built.
        /// </summary>
        class SendCodePra
        {
            public int AreaCode = 0;
            public string Account = string.Empty;
            public int Company = CommonPage.PhoneZoneStr == "86" ? 0 : 4;
            public string Language = global::Shared.Language.CurrentLanguage;
        }

        /// <summary>
        /// Request body for checking the code. AreaCode keeps its default 0 because only Code and
        /// Account are set before sending.
        /// </summary>
        class CheckCodePra
        {
            public int AreaCode = 0;
            public string Account = string.Empty;
            public string Code = "0";
            public string Language = global::Shared.Language.CurrentLanguage;
        }

        /// <summary>
        /// Request body for binding, carrying only the new number.
        /// </summary>
        class SaveNewPhoneNumPra
        {
            public string Account = string.Empty;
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
            // Rebuilds the body from scratch, so calling this again discards the earlier controls
            // and their handlers.
            ClearBodyFrame();

            ///中间的输入框
            FrameLayout pControl = new FrameLayout();
            pControl.Y = Application.GetRealHeight(161);
            pControl.Gravity =  Gravity.CenterHorizontal;
            pControl.Width = Application.GetRealWidth(688);
            pControl.Height = (Application.GetRealHeight(127));
            bodyFrameLayout.AddChidren(pControl);

            // The area code is fixed label text. The click handler strips the leading plus sign
            // and uses the rest as the area code, so "+86" gives "86".
            NormalViewControl btnArea = new NormalViewControl(127, 58, true);
            btnArea.Text = "+86";
            btnArea.TextAlignment = TextAlignment.Center;
            btnArea.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnArea.Gravity =  Gravity.Left;
            pControl.AddChidren(btnArea);
            // The input's height leaves room for the underline that is placed at its bottom.
            TextInputControl txtValue = new TextInputControl(Application.GetRealWidth(510), pControl.Height - ControlCommonResourse.BottomLineHeight, false);
            txtValue.X = btnArea.Right + Application.GetRealWidth(35);
            txtValue.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputNewPhoneNumber);
            pControl.AddChidren(txtValue);

            //分割线
            NormalViewControl btnLine = new NormalViewControl(pControl.Width, ControlCommonResourse.BottomLineHeight, false);
            btnLine.Y = txtValue.Bottom;
            btnLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            pControl.AddChidren(btnLine);
            txtValue.btnLine = btnLine;

            // The extra hint line is added only when the account already has a phone number.
            if (!string.IsNullOrEmpty(UserCenterResourse.UserInfo.Phone))
            {
                NormalViewControl btnTitle = new NormalViewControl(800, 49, false);
                btnTitle.X = Application.GetRealWidth(196);
                btnTitle.Y = pControl.Bottom + Application.GetRealHeight(40);
                btnTitle.TextSize = 12;
                btnTitle.TextColor = UserCenterColor.Current.TextGrayColor1;
                btnTitle.TextID = R.MyInternationalizationString.uAuthenticationSuccessAndBindNewPhone;
                bodyFrameLayout.AddChidren(btnTitle);
            }

            //验证码手机输入框
            VerificationCodeControl btnCodeControl = new VerificationCodeControl(6);
            btnCodeControl.Y = Application.GetRealHeight(475);
            bodyFrameLayout.AddChidren(btnCodeControl);
            btnCodeControl.InitControl();
            btnCodeControl.TxtCodeChangeEvent += new Action<TextInputControl, string>((sender, e) =>
            {
                //修改验证码，将错误信息设置为不可见
                if (btnErrorMsg.Visible)
                {
                    btnErrorMsg.Visible = false;
                }
            });
            // Fires once the code is fully entered. A failed check clears the digits for retyping;
            // on success the number has already been bound inside CheckVerificationCode.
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
            btnErrorMsg.IsBold = true;
            btnErrorMsg.TextID = R.MyInternationalizationString.uVerificationCodeErrorInputAgain;
            bodyFrameLayout.AddChidren(btnErrorMsg);
            btnErrorMsg.Visible = false;

            //底部确定按钮
            BottomClickButton btnOk = new BottomClickButton(688);
            btnOk.Y = Application.GetRealHeight(792);
            btnOk.TextID = R.MyInternationalizationString.uGetVerificationCode;
            bodyFrameLayout.AddChidren(btnOk);
            btnOk.oldBackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
            // Starts disabled; the text change handler below enables it once the number box holds
            // any text.
            btnOk.CanClick = false;
            btnOk.ButtonClickEvent += new Action<Button, MouseEventArgs>((sender, e) =>
            {
                // Clears old digits and any error before each send, so a stale code isn't
                // submitted after a new request.
                btnCodeControl.ClearInputValue();
                btnErrorMsg.Visible = false;
                string areaCode = btnArea.Text.Substring(1);
                // The trimmed text is both validated and sent, so the server receives exactly the
                // string that passed the check.
                if (!CheckPhoneNumber(areaCode, txtValue.Text.Trim()))
                {
                    return;
                }

                SendCodeToPhone(btnOk, areaCode, txtValue.Text.Trim());
            });
            // Only toggles enablement: an empty value disables the button and any other value
            // enables it.
            txtValue.TextChangeEventHandler += new Action<View, string>((sender, value) =>
            {
                if (value == string.Empty)
                {
                    btnOk.CanClick = false;
                }
                else
                {
                    if (!btnOk.CanClick)
                    {
                        btnOk.CanClick = true;
                    }
                }
            });
        }

        /// <summary>
        /// Sends the code and, on success, records the number and starts a 60 second resend
        /// countdown on a background thread, which updates the button label once per second on the
        /// main thread.
        /// </summary>
        void SendCodeToPhone(BottomClickButton btnNext,string areaCode,string phoneNum)
        {
            SendCodePra pra = new SendCodePra();
            pra.Account = phoneNum;
            // With the fixed "+86" label this gives 86.
            pra.AreaCode = Convert.ToInt32(areaCode);
            bool isOk = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/RegisterSendVerCode", false, pra,null,true);
            // On failure nothing changes: canCheckCode and newPhone keep their earlier values and
            // the button stays as it was.
            if (!isOk)
            {
                return;
            }
            canCheckCode = true;

            newPhone = phoneNum;

            // The button stays disabled until the countdown reaches zero, so another code can't be
            // requested meanwhile.
            btnNext.CanClick = false;
            string repeat = Language.StringByID(R.MyInternationalizationString.RepeatSend1);
            int waitime = 60;
            btnNext.Text = waitime.ToString() + "s" + repeat;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // The loop ends when the form has no parent, so a closed form stops updating its
                // button.
                while (this.Parent != null)
                {
                    // The counter drops before the one second wait, so the first label after "60s"
                    // is "59s"; after 60 passes it reaches 0 and the button is restored.
                    waitime--;
                    Thread.Sleep(1000);
                    if (waitime == 0)
                    {
                        // The loop runs on a worker thread, so every change to the button is
                        // posted to the main thread.
                        Application.RunOnMainThread(()=>
                        {
                            if (btnNext != null)
                            {
                                btnNext.TextID = R.MyInternationalizationString.uGetVerificationCode;
                                btnNext.CanClick = true;
                            }
                        });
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
        /// Returns false and shows the code error without any request if no code has been sent.
        /// Otherwise it validates the code against newPhone and, on success, binds the number
        /// before returning true.
        /// </summary>
        bool CheckVerificationCode(string code)
        {
            if (!canCheckCode)
            {
                btnErrorMsg.Visible = true;
                btnErrorMsg.TextID = R.MyInternationalizationString.uVerificationCodeErrorInputAgain;
                return false;
            }

            CheckCodePra pra = new CheckCodePra();
            pra.Code = code;
            pra.Account = newPhone;
            
            // A wrong code and a failed request both show the same error message.
            bool isOk = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/ValidatorCode", false, pra,null,true);
            if (!isOk)
            {
                btnErrorMsg.Visible = true;
                btnErrorMsg.TextID = R.MyInternationalizationString.uVerificationCodeErrorInputAgain;
                return false;
            }
            // The return value reflects only the code check; a failure to bind shows its own tip
            // from SaveNewPhoneNumber.
            SaveNewPhoneNumber();

            return true;
        }

        /// <summary>
        /// Binds newPhone. On success it shows a message whose callback refreshes the user state;
        /// on failure it only shows a tip and the form stays open.
        /// </summary>
        void SaveNewPhoneNumber()
        {
            SaveNewPhoneNumPra pra = new SaveNewPhoneNumPra();
            pra.Account = newPhone;

            bool isOk = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/BindAccount", false, pra, null, true);
            if (!isOk)
            {
                ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uBindPhoneFail));
                return ;
            }
            string msgText = Language.StringByID(R.MyInternationalizationString.uBindPhoneNumberSuccess);

            ShowMassage(ShowMsgType.Normal, msgText, ()=>
            {
                RefreshUserInfoForm();
            });
        }

        /// <summary>
        /// When the account in Config equals the stored phone, the user logs in again with
        /// newPhone. Otherwise only the cached phone is replaced and the form closes.
        /// </summary>
        void RefreshUserInfoForm()
        {
            if (UserCenterResourse.UserInfo.Phone == Config.Instance.Account)
            {
                UserCenterLogic.ReLoginAgain(newPhone);
            }
            else
            {
                UserCenterResourse.UserInfo.Phone = newPhone;
                CloseForm();
            }
        }

        /// <summary>
        /// An empty number and a number that fails the format check for the area code each show
        /// their own message and stop the send.
        /// </summary>
        bool CheckPhoneNumber(string areaCode, string phoneNum)
        {
            if (phoneNum == string.Empty)
            {
                btnErrorMsg.Visible = true;
                btnErrorMsg.TextID = R.MyInternationalizationString.uPleaseInputNewPhoneNumber;
                return false;
            }

            if (!RenvetoCheckLogic.Current.CheckPhoneNumber(phoneNum, areaCode))
            {
                btnErrorMsg.Visible = true;
                btnErrorMsg.TextID = R.MyInternationalizationString.uThisIsNotPhoneNumberType;
                return false;
            }

            return true;
        }
    }
}
