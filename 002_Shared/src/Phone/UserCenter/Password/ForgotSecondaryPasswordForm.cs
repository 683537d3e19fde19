/*
 * Recovers a forgotten secondary password by sending a code to the user's phone or email. The top
 * row shows "+AreaCode Phone" when a phone is bound, otherwise the email. When both are bound,
 * tapping the row opens a one-item dropdown that swaps the two values. strPhoneEmail tracks the
 * shown value, and its leading "+" decides which account later requests use. Once six characters
 * are typed into the code box and a send has succeeded, the code is validated, the form closes,
 * and the secondary and gesture password forms are told to switch to new-password mode.
 */
using System;

using Shared.Phone.UserCenter;
using Language = Shared.Language;
using Shared.Common;

namespace Shared.Phone.UserCenter.Password {
    public class ForgotSecondaryPasswordForm : EditorCommonForm {
        private class SendCodePra {
            public int AreaCode;
            /// <summary>
            /// Account starts as the phone, but SetVerificationCode overwrites it and AreaCode
            /// before sending.
            /// </summary>
            public string Account = UserCenterResourse.UserInfo.Phone;

            /// <summary>
            /// Chosen per instance from the phone zone: "86" gives 0, any other zone gives 4.
            /// </summary>
            public int Company = (CommonPage.PhoneZoneStr == "86") ?
                        0 : //China
                        4;//Other

            public string Language = Shared.Language.CurrentLanguage;
        }

        private class CheckCodePra {
            public string Account = UserCenterResourse.UserInfo.Phone;
            public string Code = "0";
            public string Language = Shared.Language.CurrentLanguage;
            /// <summary>
            /// The area code is read from the cached user info when the body is built; the same
            /// conversion is done for SendCodePra in SetVerificationCode.
            /// </summary>
            public int AreaCode = Convert.ToInt32(UserCenterResourse.UserInfo.AreaCode);

        }

        /// <summary>
        /// Mirrors the text of the top row; a leading "+" means phone, anything else means email.
        /// </summary>
        string strPhoneEmail = string.Empty;
        /// <summary>
        /// Set only after a successful send, and not cleared afterwards.
        /// </summary>
        private bool canCheckCode = false;
        private NormalViewControl btnMsgControl = null;

        public void ShowForm() {
            SetTitleText(Shared.Language.StringByID(R.MyAccount.StringForgotPassword));
            InitMiddleFrame();
        }

        void InitMiddleFrame() {
            ClearBodyFrame();

            FrameLayout frameRow1 = new FrameLayout();
            frameRow1.Height = Application.GetRealHeight(323);
            frameRow1.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(frameRow1);

            FrameRowControl btnEmail = new FrameRowControl((int)FrameRowControl.DistanceType.Normal);
            btnEmail.RightOffset = -ControlCommonResourse.XXLeft;
            btnEmail.Y = Application.GetRealHeight(23);
            btnEmail.Width = GetPictrueRealSize(628);
            bodyFrameLayout.AddChidren(btnEmail);
            // Example: area code "86" and phone "13800000000" give "+86 13800000000"; with no
            // phone the row falls back to the email, which has no "+".
            string phone = string.IsNullOrEmpty(UserCenterResourse.UserInfo.Phone) ? string.Empty : "+" + UserCenterResourse.UserInfo.AreaCode + " " + UserCenterResourse.UserInfo.Phone;
            NormalViewControl txtPhone = btnEmail.AddLeftCaption(string.IsNullOrEmpty(phone) ? UserCenterResourse.UserInfo.Email: phone , 600, true);
            txtPhone.TextColor = UserCenterColor.Current.TextGrayColor2;
            btnEmail.AddBottomLine();
            strPhoneEmail = txtPhone.Text;
            FrameRowControl frameRow2 = new FrameRowControl((int)FrameRowControl.DistanceType.Normal);
            frameRow2.Y = btnEmail.Bottom + Application.GetRealHeight(20);
            frameRow2.Width = GetPictrueRealSize(628);
            bodyFrameLayout.AddChidren(frameRow2);
            TextInputControl txtCode = frameRow2.AddLeftInput(string.Empty, 600, true);
            txtCode.PlaceholderText = Language.StringByID(R.UserCenter.StringVerificationCode);
            // Subscribed by method name so it can be removed and re-added around the server check.
            txtCode.TextChangeEventHandler += txtCodeValueChangedEvent;

            // Sits to the right of the account row and sends the code for whichever account is
            // shown.
            NormalViewControl btnCode = new NormalViewControl(302, 127, true);
            btnCode.X = btnEmail.Right + Application.GetRealWidth(35);
            btnCode.Y = Application.GetRealHeight(23);
            btnCode.RadiusEx = 12;
            btnCode.TextID = R.UserCenter.StringGetVerificationCode;
            btnCode.TextColor = UserCenterColor.Current.White;
            btnCode.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
            btnCode.TextAlignment = TextAlignment.Center;
            bodyFrameLayout.AddChidren(btnCode);

            btnCode.ButtonClickEvent += delegate {
                SetVerificationCode(btnCode);
            };

            // Hidden until a code is entered before any send, or validation fails.
            btnMsgControl = new NormalViewControl(800, 58, true);
            btnMsgControl.X = ControlCommonResourse.XXLeft;
            btnMsgControl.Y = frameRow2.Bottom + Application.GetRealHeight(46);
            btnMsgControl.TextColor = 0xFFF75858;
            btnMsgControl.TextID = R.MyAccount.StringCodeNotFound;
            bodyFrameLayout.AddChidren(btnMsgControl);
            btnMsgControl.Visible = false;

            // With only one of phone or email bound there is nothing to swap, so no dropdown is
            // built and the row is made non-clickable.
            if (string.IsNullOrEmpty(UserCenterResourse.UserInfo.Phone) || string.IsNullOrEmpty(UserCenterResourse.UserInfo.Email)) {
                btnEmail.UseClickStatu = false;
                return;
            }

            // Transparent layer that hosts the dropdown; tapping anywhere on it outside the list
            // closes it.
            FrameLayoutStatuControl frameTran = new FrameLayoutStatuControl((int)FrameRowControl.DistanceType.Normal);
            frameTran.UseClickStatu = false;
            frameTran.BackgroundColor = UserCenterColor.Current.Transparent;
            bodyFrameLayout.AddChidren(frameTran);
            frameTran.Visible = false;
            frameTran.ButtonClickEvent += delegate (object sender, MouseEventArgs e) {
                frameTran.Visible = false;
            };

            FrameLayout frameRow = new FrameLayout();
            frameRow.X = ControlCommonResourse.XXLeft - Application.GetRealWidth(17);
            // Placed just under the account row's bottom line so the list appears attached to it.
            frameRow.Y = btnEmail.Bottom - ControlCommonResourse.BottomLineHeight - 1;
            frameRow.Width = GetPictrueRealSize(628);
            frameRow.Height = GetPictrueRealSize(176);
            frameTran.AddChidren(frameRow, ChidrenBindMode.BindEvent);

            FrameLayoutStatuControl frameListRow = new FrameLayoutStatuControl((int)FrameRowControl.DistanceType.Normal);
            frameListRow.UseClickStatu = false;
            frameRow.AddChidren(frameListRow);

            PicViewControl imgBackground = new PicViewControl(frameRow.Width, frameRow.Height, false);
            imgBackground.UnSelectedImagePath = "Item/ForgotPswList.png";
            frameListRow.AddChidren(imgBackground, ChidrenBindMode.BindEvent);

            NormalViewControl FotgotPasswordPhoneNum = new NormalViewControl(450, 58, true);
            FotgotPasswordPhoneNum.X = GetPictrueRealSize(46);
            FotgotPasswordPhoneNum.Y = GetPictrueRealSize(32);
            FotgotPasswordPhoneNum.TextColor = UserCenterColor.Current.TextGrayColor3;
            FotgotPasswordPhoneNum.Text = UserCenterResourse.UserInfo.Email;
            frameListRow.AddChidren(FotgotPasswordPhoneNum, ChidrenBindMode.BindEvent);

            // Swaps the two values between the row and the list item, so the list always shows the
            // alternative, then updates strPhoneEmail so later requests use the new choice.
            frameListRow.ButtonClickEvent += delegate (object sender, MouseEventArgs e) {
                frameTran.Visible = false;
                string tempStr = txtPhone.Text;
                txtPhone.Text = FotgotPasswordPhoneNum.Text;
                FotgotPasswordPhoneNum.Text = tempStr;
                strPhoneEmail = txtPhone.Text;
            };

            // Opens the dropdown; it is closed by picking an item or tapping the overlay.
            btnEmail.ButtonClickEvent += delegate (object sender, MouseEventArgs e) {
                if (!frameTran.Visible) {
                    frameTran.Visible = true;
                }

            };
        }

        void SetVerificationCode(NormalViewControl btnCode) {
            // Decides the account by the "+" prefix of the shown text rather than the text itself,
            // so the formatted phone string is never sent.
            string account = strPhoneEmail.StartsWith("+") ? UserCenterResourse.UserInfo.Phone : UserCenterResourse.UserInfo.Email;

            SendCodePra para = new SendCodePra();
            para.Account = account;
            para.AreaCode = Convert.ToInt32(UserCenterResourse.UserInfo.AreaCode);
            bool isSucceed = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/ForgetPassword", false, para);
            if (!isSucceed) {
                return;
            }

            canCheckCode = true;

            // The button is disabled and lightened for the countdown. The loop steps once a second
            // from 60 and restores the text, click and colour at 0, or stops when the form is
            // detached.
            btnCode.CanClick = false;
            btnCode.BackgroundColor = 0xFFFEBCA9;

            string repeat = Language.StringByID(R.MyAccount.StringResendVerificationCode);
            int waitime = 60;

            btnCode.Text = waitime.ToString() + "s" + repeat;

            RenvetoThreadLogic.Current.RunThread(() => {
                while (Parent != null) {
                    waitime--;
                    System.Threading.Thread.Sleep(1000);

                    if (waitime == 0) {
                        RenvetoThreadLogic.Current.RunMain(() => {
                            if (btnCode != null) {
                                btnCode.TextID = R.UserCenter.StringGetVerificationCode;
                                btnCode.CanClick = true;
                                btnCode.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
                            }
                        }, ShowErrorMode.YES);
                        break;
                    }

                    RenvetoThreadLogic.Current.RunMain(() => {
                        if (btnCode != null) {
                            btnCode.Text = waitime.ToString() + "s" + repeat;
                        }
                    }, ShowErrorMode.NO);
                }

            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Any edit hides the error label. Fewer than six characters do nothing, and more than six
        /// also do nothing since only a length of exactly six is acted on.
        /// </summary>
        private void txtCodeValueChangedEvent(View control, string value) {
            if (btnMsgControl.Visible) {
                btnMsgControl.Visible = false;
            }

            int count = 6;

            if (value.Length < count)
                return;

            if (value.Length == count) {
                // With no successful send there is nothing to validate against, so only the error
                // is shown.
                if (!canCheckCode) {
                    btnMsgControl.Visible = true;
                    return;
                }

                TextInputControl txtCode = control as TextInputControl;
                // The handler is detached before the server check so edits made during validation
                // do not trigger another check; it is re-attached only on failure.
                txtCode.TextChangeEventHandler -= txtCodeValueChangedEvent;
                CheckVerificationCode(txtCode, value);
            }
        }

        /// <summary>
        /// Checks the verification code and switches the password forms to new-password mode.
        /// </summary>
        void CheckVerificationCode(TextInputControl txtCode, string code) {
            // Recomputes the account from the "+" prefix, so the code is checked against the
            // account that is currently shown.
            string account = strPhoneEmail.StartsWith("+") ? UserCenterResourse.UserInfo.Phone : UserCenterResourse.UserInfo.Email;

            CheckCodePra para = new CheckCodePra();
            para.Code = code;
            para.Account = account;
            bool isSucceed = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/ValidatorCode", false, para);
            if (!isSucceed) {
                btnMsgControl.Visible = true;
                txtCode.TextChangeEventHandler += txtCodeValueChangedEvent;

                return;
            }

            // The form is closed before the two named forms are switched, so control returns to
            // them in new-password mode.
            CloseForm();
            LoadFormMethodByName("EditorSecondaryPasswordForm", "SetNewPasswordFormMode");
            LoadFormMethodByName("EditorGesturePasswordForm", "SetNewPasswordFormMode");
        }
    }
}
