/*
 * Starts an account-password reset by showing the user's phone, as "+" with area code and number,
 * or the email if no phone is set. It sends a verification code to whichever account is selected.
 * Once a six-character code is accepted by the server, the form replaces itself with
 * ResetAccountPasswordForm. strPhoneEmail mirrors the displayed account text, and its leading "+"
 * decides whether the phone or the email is sent in both requests. canCheckCode is set only after
 * a send succeeds, so typing a code before that only shows the error line. When both phone and
 * email exist, tapping the account row opens a drop-down that swaps the two.
 */
using System;
using System.Threading;
using Shared.Common;
using Shared;

namespace Shared.Phone.UserCenter.Password
{
    public class ForgotAccountPasswordForm:EditorCommonForm
    {
        /// <summary>
        /// Call once to set the title and build the body.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID((int)R.StringKey.忘记密码));
            InitMiddleFrame();
        }

        //检查验证码是否正确
        bool canCheckCode;
        void InitMiddleFrame()
        {
            ClearBodyFrame();
            // White backing panel behind the account and code rows.
            FrameLayout sFrame = new FrameLayout();
            sFrame.Height = Application.GetRealHeight(323);
            sFrame.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(sFrame);

            FrameRowControl phoneFrame = new FrameRowControl();
            phoneFrame.RightOffset = 0- ControlCommonResourse.XXLeft;
            phoneFrame.Y = Application.GetRealHeight(23);
            phoneFrame.Width = GetPictrueRealSize(628);
            bodyFrameLayout.AddChidren(phoneFrame);
            // Empty when no phone is stored, which makes the row fall back to showing the email.
            string phone = string.IsNullOrEmpty(UserCenterResourse.UserInfo.Phone) ? string.Empty : "+"
                + UserCenterResourse.UserInfo.AreaCode + " " + UserCenterResourse.UserInfo.Phone;
            NormalViewControl txtPhone = phoneFrame.AddLeftCaption(
                string.IsNullOrEmpty(phone) ? UserCenterResourse.UserInfo.Email : phone
                , 600);      
            txtPhone.TextColor = UserCenterColor.Current.TextGrayColor2;
            phoneFrame.AddBottomLine();
            // Copies the shown text so the send and check requests know which account is selected.
            strPhoneEmail = txtPhone.Text;
            //验证码
            FrameRowControl verifyFrame = new FrameRowControl();
            verifyFrame.Y = phoneFrame.Bottom + Application.GetRealHeight(20);
            verifyFrame.Width = GetPictrueRealSize(628);
            bodyFrameLayout.AddChidren(verifyFrame);
             var  txtCode = verifyFrame.AddLeftInput("",600);
            txtCode.PlaceholderText = Language.StringByID((int)R.StringKey.请输入验证码);
            // Every text change goes through txtCodeValueChangedEvent, which starts the server
            // check once the text is six characters long.
            txtCode.TextChangeEventHandler += txtCodeValueChangedEvent;

            NormalViewControl btnCode = new NormalViewControl(302, 127);
            btnCode.X = phoneFrame.Right + Application.GetRealWidth(35);
            btnCode.Y = Application.GetRealHeight(23);
            btnCode.RadiusEx = 12;
            btnCode.TextID = (int)R.StringKey.发送;
            btnCode.TextColor = UserCenterColor.Current.White;
            btnCode.BackgroundColor =  UserCenterColor.Current.TextOrangeColor;
            btnCode.TextAlignment = TextAlignment.Center;
            bodyFrameLayout.AddChidren(btnCode);
            // The send request runs synchronously inside this click handler.
            btnCode.ButtonClickEvent += (sender, e) =>
            {
                SetVerificationCode(btnCode);
            };


            //提示信息
            btnMsgControl = new NormalViewControl(800, 58);
            // Error line, hidden until a code check fails or a six-character code is typed before
            // any code was sent.
            btnMsgControl.X = ControlCommonResourse.XXLeft;
            btnMsgControl.Y = verifyFrame.Bottom+ Application.GetRealHeight(46);
            btnMsgControl.TextColor = 0xfff75858;
            btnMsgControl.TextID = (int)R.StringKey.验证码错误;
            bodyFrameLayout.AddChidren(btnMsgControl);
            btnMsgControl.Visible = false;

            // With only one of phone and email set there is nothing to switch to, so the row is
            // made unclickable and the drop-down is never built.
            if (string.IsNullOrEmpty(UserCenterResourse.UserInfo.Phone) ||
                string.IsNullOrEmpty(UserCenterResourse.UserInfo.Email))
            {
                phoneFrame.UseClickStatu = false;
                return;
            }
            //电话点击编辑按钮，显示另外一栏
            FrameLayoutStatuControl tranFrame = new FrameLayoutStatuControl();//整个窗体
            tranFrame.UseClickStatu = false;
            tranFrame.BackgroundColor = UserCenterColor.Current.Transparent;
            bodyFrameLayout.AddChidren(tranFrame);
            tranFrame.Visible = false;
            tranFrame.ButtonClickEvent += (sender, e) =>
                {
                    tranFrame.Visible = false;
                };

            FrameLayout backgorund = new FrameLayout();
            backgorund.X = ControlCommonResourse.XXLeft - Application.GetRealWidth(17);
            // Places the drop-down panel just under the account row's bottom line.
            backgorund.Y = phoneFrame.Bottom - ControlCommonResourse.BottomLineHeight - 1;
            backgorund.Width = GetPictrueRealSize(628);
            backgorund.Height = GetPictrueRealSize(176);
            tranFrame.AddChidren(backgorund, ChidrenBindMode.BindEvent);

            FrameLayoutStatuControl containFrame = new FrameLayoutStatuControl(0);
            containFrame.UseClickStatu = false;
            backgorund.AddChidren(containFrame);
            PicViewControl backPic = new PicViewControl(backgorund.Width, backgorund.Height, false);        
            backPic.UnSelectedImagePath = "Item/ForgotPswList.png";
            containFrame.AddChidren(backPic, ChidrenBindMode.BindEvent);

            NormalViewControl txtEmail = new NormalViewControl(450, 58);
            txtEmail.X = GetPictrueRealSize(46);
            txtEmail.Y = GetPictrueRealSize(32);
            txtEmail.TextColor = UserCenterColor.Current.TextGrayColor3;
            txtEmail.Text = UserCenterResourse.UserInfo.Email;
            containFrame.AddChidren(txtEmail, ChidrenBindMode.BindEvent);

            // Tapping the drop-down swaps the texts of the row and the drop-down entry and
            // refreshes strPhoneEmail, so the next send targets the other account.
            containFrame.ButtonClickEvent += (sender, e) =>
                {
                    tranFrame.Visible = false;
                    string temp = txtPhone.Text;
                    txtPhone.Text = txtEmail.Text;
                    txtEmail.Text = temp;
                    strPhoneEmail = txtPhone.Text;

                };

            // Tapping the account row only opens the drop-down; it never closes it.
            phoneFrame.ButtonClickEvent += (sender, e) =>
                {
                    if (!tranFrame.Visible)
                        tranFrame.Visible = true;
                };

        }

        /// <summary>
        /// Sends a code to the selected account. AreaCode goes through Convert.ToInt32, which
        /// throws on text that is not a number. If the request fails, the button stays clickable
        /// and nothing else changes.
        /// </summary>
        void SetVerificationCode(NormalViewControl btnCode)
        {
            string account = strPhoneEmail.StartsWith("+")
                ? UserCenterResourse.UserInfo.Phone : UserCenterResourse.UserInfo.Email;
                           
            var para = new SendCodePra();
            para.Account = account;
            para.AreaCode = Convert.ToInt32(UserCenterResourse.UserInfo.AreaCode);
            bool statu = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/ForgetPassword", false, para);
            if (!statu)
            {
                return;
            }
                     
            // From here a six-character code may be checked; the button is disabled and dimmed for
            // the countdown.
            canCheckCode = true;
            btnCode.CanClick = false;
            btnCode.BackgroundColor = 0xfffebca9;
            //表层给文字赋值
            string repeat = Language.StringByID((int)R.StringKey.重发);
            int waitime = 60;
            btnCode.Text = waitime.ToString() + "s" + repeat;
            // Countdown thread: each pass decrements waitime and then sleeps one second, so the
            // text changes from 60s to 59s after about a second. When waitime reaches 0, after
            // about sixty seconds, the button is restored on the main thread and the thread ends.
            // The loop also stops once the form has no Parent, leaving the button as it was.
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
                            if (btnCode != null)
                            {
                                btnCode.TextID = (int)R.StringKey.发送;
                                btnCode.CanClick = true;
                                btnCode.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
                            }
                        });
                        return;
                    }
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        if (btnCode != null)
                        {
                            btnCode.Text = waitime.ToString() + "s" + repeat;
                        }
                    }, ShowErrorMode.NO);
                }
            });
        }

        /// <summary>
        /// Error line shared by the text handler and CheckVerificationCode.
        /// </summary>
        NormalViewControl btnMsgControl;
        /// <summary>
        /// Hides the error on every edit. Under six characters nothing happens, and over six
        /// nothing happens either; only a length of exactly six can start a check.
        /// </summary>
        void txtCodeValueChangedEvent(View control, string value)
        {

            if (btnMsgControl.Visible)
            {
                btnMsgControl.Visible = false;
            }
            int length = 6;

            if (value.Length < length)
            {
                return;
            }
            if (value.Length == length)
            {
                // Typing six characters before a code was sent shows the error instead of calling
                // the server.
                if (!canCheckCode)
                {
                    btnMsgControl.Visible = true;
                    return;
                }
                TextInputControl povocontrol = (TextInputControl)control;
                // The handler is detached during the check so edits made meanwhile can't start a
                // second check; CheckVerificationCode reattaches it on failure.
                povocontrol.TextChangeEventHandler -= txtCodeValueChangedEvent;
                CheckVerificationCode(povocontrol, value);


            }
        }
        //提交验证码
        void CheckVerificationCode(TextInputControl txtCode, string code)
        {
            // Validates the code synchronously. On success the reset form replaces this one, so
            // the handler stays detached.
            string account= strPhoneEmail.StartsWith("+") ?
                UserCenterResourse.UserInfo.Phone : UserCenterResourse.UserInfo.Email;
            var para = new CheckCodePra();
            para.Code = code;
            para.Account = account;
              
            bool statu = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/ValidatorCode", false, para);
            if (!statu)
            {
                btnMsgControl.Visible = true;
                txtCode.TextChangeEventHandler += txtCodeValueChangedEvent;
                return;
            }
            ResetAccountPasswordForm resetAccountPassForm = new ResetAccountPasswordForm();
            AddFromAndRemoveNowForm(resetAccountPassForm);
        }

        /// <summary>
        /// Text shown in the account row; a leading "+" marks the phone as the chosen account.
        /// </summary>
        string strPhoneEmail = string.Empty; 

        /// <summary>
        /// Request body for sending a code. Account is overwritten by SetVerificationCode, and
        /// Company is 0 when CommonPage.PhoneZoneStr is "86" and 4 otherwise.
        /// </summary>
        private class SendCodePra
        {
            public int AreaCode;
            public string Account = UserCenterResourse.UserInfo.Phone;
            public int Company = CommonPage.PhoneZoneStr == "86" ? 0 : 4;
            public string Language = Shared.Language.CurrentLanguage;
        }

        /// <summary>
        /// Request body for the code check. AreaCode is converted from the user's area code when
        /// the object is created, and Code and Account are overwritten before sending.
        /// </summary>
        private class CheckCodePra
        {
            public string Account = UserCenterResourse.UserInfo.Phone;
            public string Code = "0";
            public string Language = Shared.Language.CurrentLanguage;
            public int AreaCode = Convert.ToInt32(UserCenterResourse.UserInfo.AreaCode);
        }
    }
}
