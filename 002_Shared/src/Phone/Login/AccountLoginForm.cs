/*
 * Builds and runs the app's sign-in screen, which offers four login panels: phone or email, each
 * by password or by verification code. ShowForm lays out the page and builds the four panels
 * hidden. A tab control and a "login by code" toggle pick which panel shows. The panel builders
 * send button clicks to LoginByAccountAndPsw, LoginByVerCode or SendVerCode, and a WeChat path
 * goes through LoginByWechat and isBindAuthAsync. Server calls run on a background thread, and
 * their results reach the UI through RunMain. AdjustLoginSuccessData either stores the session in
 * Config and closes the form, or puts a localized error into the shared btnErrorMsg label. Every
 * entry point first passes CheckPrivacyPolicy, which reads the agreement checkbox state kept in
 * isAgreePrivacyPolicy.
 */
using System;
using System.Text;
using com.renveto.home;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using static Shared.Common.SendDataToServer;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using ZigBee.Common;

namespace Shared.Phone.Login
{
    public class AccountLoginForm : FrameLayoutBase
    {
        /// <summary>
        /// The one error label shared by all four panels and by every method below. Any failed
        /// check or server reply writes its TextID here, and each text change in any panel clears
        /// it.
        /// </summary>
        NormalViewControl btnErrorMsg;
        /// <summary>
        /// Holds the agreement checkbox state. It starts false and only the checkbox click handler
        /// changes it, so every action blocks until the user ticks the box.
        /// </summary>
        bool isAgreePrivacyPolicy = false;
        /// <summary>
        /// Builds the whole page. An empty account falls back to the last stored account, and the
        /// account then prefills either the phone panels or the email panels.
        /// </summary>
        public void ShowForm(string account = "")
        {
            // Only an exact empty string triggers the fallback to Config.Instance.Account, so any
            // non-empty value passed in is used as given.
            if(account == string.Empty)
            {
                account = Config.Instance.Account;
            }
            CommonPage.Instance.IsDrawerLockMode = true;
            // The "Login" tag lets the success paths find and remove this form with
            // RemoveViewByTag("Login") after a login.
            this.Tag = "Login";
            NormalViewControl btnBack = new NormalViewControl(Width, Application.GetRealHeight(619), false);
            btnBack.UnSelectedImagePath = "Account/Logo_loginBG.png";
            this.AddChidren(btnBack);
            // frameMidBack fills the height below the banner image and is the parent of all four
            // panels, the error label and the bottom links.
            FrameLayout frameMidBack = new FrameLayout();
            frameMidBack.Y = btnBack.Bottom;
            frameMidBack.Height = Height - btnBack.Bottom;
            frameMidBack.BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;
            this.AddChidren(frameMidBack);
            PicViewControl btnIcon = new PicViewControl(184, 184, true);
            btnIcon.Y = Application.GetRealHeight(230);
            btnIcon.UnSelectedImagePath = "Account/Logo_WhiteHome.png";
            btnIcon.Gravity = Gravity.CenterHorizontal;
            this.AddChidren(btnIcon);

            NormalViewControl btnCustomServer = new NormalViewControl(700, 69, true);
            btnCustomServer.Y = btnIcon.Bottom;
            btnCustomServer.Gravity = Gravity.CenterHorizontal;
            btnCustomServer.TextID = R.MyInternationalizationString.AppName;
            btnCustomServer.TextColor = ZigbeeColor.Current.GXCTextWhiteColor;
            btnCustomServer.TextAlignment = TextAlignment.Center;
            btnCustomServer.TextSize = 16;
            this.AddChidren(btnCustomServer);
            int selectIndex = account.Contains("@") ? 2 : 1;
            // Each panel builder gets the account only if it matches the tab. With selectIndex 2,
            // both phone panels get an empty string and both email panels get the account.
            FrameLayout frameAccLoginPhoneback = InitAccoutLoginWindow(frameMidBack, selectIndex == 1 ? account : string.Empty,1);
            FrameLayout frameEmailLoginPhoneback = InitAccoutLoginWindow(frameMidBack, selectIndex == 1 ? string.Empty : account,2);
            FrameLayout frameAccCodeLoginPhoneback = InitCodeLoginWindow(frameMidBack, selectIndex == 1 ? account : string.Empty,1);
            FrameLayout frameEmailCodeLoginPhoneback = InitCodeLoginWindow(frameMidBack, selectIndex == 1 ? string.Empty : account,2);

            // framePhone and frameEmail point to the pair of panels currently in use, password or
            // code. The tab handler reads them each time it runs, so rebinding them switches what
            // the tabs show.
            var framePhone = frameAccLoginPhoneback;
            var frameEmail = frameEmailLoginPhoneback;

            Controls.PhoneEmailSelectControl sitchControl = new Controls.PhoneEmailSelectControl();
            sitchControl.Y = Application.GetRealHeight(559);
            this.AddChidren(sitchControl);
            // The handler shows one member of the current pair and hides the other. Values other
            // than 1 or 2 leave visibility unchanged.
            sitchControl.SelectMenuEvent += (selectMenu) =>
            {
                selectIndex = selectMenu;
                if (selectIndex == 1)
                {
                    framePhone.Visible = true;
                    frameEmail.Visible = false;
                }
                else if (selectIndex == 2)
                {
                    framePhone.Visible = false;
                    frameEmail.Visible = true;
                }
            };
            // All four panels are built with Visible = false, and this handler is the only code in
            // this method that sets one visible. It is attached before InitControl receives the
            // starting index.
            sitchControl.InitControl(ZigbeeColor.Current.GXCButtonSelectedColor, selectIndex);
            btnErrorMsg = new NormalViewControl(700, 60, true);
            // The panels all share the same Y, so this places the label a fixed scaled 63 units
            // above whichever panel is showing.
            btnErrorMsg.Y = frameAccLoginPhoneback.Y - Application.GetRealHeight(63);
            btnErrorMsg.X = Application.GetRealWidth(288);
            btnErrorMsg.TextColor = ZigbeeColor.Current.GXCTextRed;
            btnErrorMsg.IsBold = true;
            frameMidBack.AddChidren(btnErrorMsg);

            // codeDiv is 1 while password panels are in use and 2 while code panels are in use. It
            // is captured by the toggle handler below.
            int codeDiv = 1;
            NormalViewControl btnLoginByCode = new NormalViewControl(300, 100, true);
            btnLoginByCode.X = Application.GetRealWidth(98);
            btnLoginByCode.Y = frameAccLoginPhoneback.Bottom + Application.GetRealHeight(21);
            btnLoginByCode.TextID = R.MyInternationalizationString.LoginByCode;
            btnLoginByCode.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnLoginByCode.TextSize = 12;
            frameMidBack.AddChidren(btnLoginByCode);
            // Swaps between password login and code login. It hides both panels of the old pair,
            // rebinds framePhone and frameEmail to the other pair, and flips the button caption.
            // The new pair is made visible only through the tab handler above.
            btnLoginByCode.ButtonClickEvent += (sender, e) =>
            {
                if(!CheckPrivacyPolicy())
                {
                    return;
                }
                if (codeDiv == 1)
                {
                    codeDiv = 2;
                    btnLoginByCode.TextID = R.MyInternationalizationString.LoginByAccountPWD;
                    frameAccLoginPhoneback.Visible = false;
                    frameEmailLoginPhoneback.Visible = false;
                    framePhone = frameAccCodeLoginPhoneback;
                    frameEmail = frameEmailCodeLoginPhoneback;
                }
                else
                {
                    codeDiv = 1;
                    btnLoginByCode.TextID = R.MyInternationalizationString.LoginByCode;
                    frameAccCodeLoginPhoneback.Visible = false;
                    frameEmailCodeLoginPhoneback.Visible = false;
                    framePhone = frameAccLoginPhoneback;
                    frameEmail = frameEmailLoginPhoneback;
                }
                // Always resets the tab to phone after a swap, whatever tab was active before.
                sitchControl.SetSelectIndex(1);
            };

            NormalViewControl btnRegister = new NormalViewControl(300, 100, true);
            btnRegister.Y = btnLoginByCode.Y;
            btnRegister.X = frameMidBack.Width - Application.GetRealWidth(398);
            btnRegister.TextID = R.MyInternationalizationString.Register;
            btnRegister.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnRegister.TextSize =12;
            btnRegister.TextAlignment = TextAlignment.Right;
            frameMidBack.AddChidren(btnRegister);
            // Opens the registration form on top of CommonPage. This form stays in place
            // underneath.
            btnRegister.ButtonClickEvent += (sender, e) =>
            {
                if (!CheckPrivacyPolicy())
                {
                    return;
                }
                AccountRegister accRegister = new AccountRegister();
                CommonPage.Instance.AddChidren(accRegister);
                accRegister.Show();
            };
            IconViewControl btnLoginWx = new IconViewControl(115, true);
            btnLoginWx.Y = frameMidBack.Height - Application.GetRealHeight(69)-btnLoginWx.IconSize;
            btnLoginWx.UnSelectedImagePath = "Account/Wechat.png";
            btnLoginWx.Gravity = Gravity.CenterHorizontal;
            btnLoginWx.ButtonClickEvent += (sender, e) =>
            {
                LoginByWechat();
            };
            // Adds the checkbox row with the privacy policy and terms links. It is the only
            // control that can set isAgreePrivacyPolicy to true.
            AddServiceAgreementControl(frameMidBack);

            //测试体验账户
            NormalViewControl btnTiyan = new NormalViewControl(300, 100, true);
            btnTiyan.Y = btnLoginByCode.Y;
            btnTiyan.TextAlignment = TextAlignment.Center;
            btnTiyan.TextColor = UserCenterColor.Current.TextOrangeColor;
            btnTiyan.TextSize = 12;
            btnTiyan.Gravity = Gravity.CenterHorizontal;
            btnTiyan.TextID = R.MyInternationalizationString.uExperienceAccount;
            frameMidBack.AddChidren(btnTiyan);
            // Loads the built-in experience data on a worker thread. It then closes this form and
            // refreshes the user page on the main thread, with no server login.
            btnTiyan.ButtonClickEvent += (sender, e) =>
            {
                if (!CheckPrivacyPolicy())
                {
                    return;
                }
                // Disables the button before the worker starts, so repeated taps cannot start a
                // second load while one is running.
                btnTiyan.CanClick = false;
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    RenvetoExperienceAccountLogic.Current.InitAllExperienceData();
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        this.RemoveFromParent();
                        CommonPage.Instance.RemoveViewByTag("Login");
                        UserPage.Instance.ReFreshControl();
                    }, ShowErrorMode.YES);
                }, ShowErrorMode.YES);
            };
        }

        /// <summary>
        /// Builds one hidden password-login panel. i_div 1 makes it a phone panel with a number
        /// keyboard, and any other value makes it an email panel. The login button enables only
        /// when both fields have text. The finished panel is returned for ShowForm to toggle.
        /// </summary>
        private FrameLayout InitAccoutLoginWindow(FrameLayout frameMidBack,string i_account,int i_div)
        {
            // Declared null first so the lambdas below can refer to controls created later. The
            // handlers only fire after the method has assigned all three.
            BottomClickButton btnLogin = null;
            TextInputControl txtAccount =null;
            TextInputControl txtPsw = null;

            // Each panel starts hidden at the same position inside frameMidBack. Which one is seen
            // is decided entirely by the visibility toggles in ShowForm.
            FrameLayout frameAccPsw = new FrameLayout();
            frameAccPsw.Height = Application.GetRealHeight(620);
            frameAccPsw.Y = Application.GetRealHeight(181);
            frameMidBack.AddChidren(frameAccPsw);
            frameAccPsw.Visible = false;

            FrameLayout frameAccPswback = new FrameLayout();
            frameAccPswback.Width = Application.GetRealWidth(942);
            frameAccPswback.Height = Application.GetRealHeight(553);
            frameAccPswback.BackgroundColor = UserCenterColor.Current.White;
            frameAccPswback.Radius = (uint)Application.GetRealHeight(17);
            frameAccPswback.Gravity = Gravity.CenterHorizontal;
            frameAccPsw.AddChidren(frameAccPswback);

            FrameLayout framePhone = new FrameLayout();
            framePhone.Y = Application.GetRealHeight(29);
            framePhone.Width = Application.GetRealWidth(884);
            framePhone.Height = Application.GetRealHeight(138);
            framePhone.Gravity = Gravity.CenterHorizontal;
            frameAccPswback.AddChidren(framePhone);
            IconViewControl btnPhoneicon = new IconViewControl(92, true);
            btnPhoneicon.X = Application.GetRealWidth(69);
            btnPhoneicon.Gravity = Gravity.CenterVertical;
            btnPhoneicon.UnSelectedImagePath = "Account/Account.png";
            framePhone.AddChidren(btnPhoneicon);


            txtAccount = new TextInputControl(600, 92, true);
            txtAccount.X = btnPhoneicon.Right + Application.GetRealWidth(35);
            txtAccount.Gravity = Gravity.CenterVertical;
            if (i_div ==1)
            {
                txtAccount.IsNumberKeyboardType = true;
                txtAccount.PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputPhoneNum);
            }
            else
            {
                txtAccount.PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputEmail);
            }
            txtAccount.PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor;
            // The prefilled account does not enable the login button by itself, because the enable
            // rule runs only on text-change events.
            txtAccount.Text = i_account;
            framePhone.AddChidren(txtAccount);
            // Login enables only when the trimmed account and the untrimmed password are both
            // non-empty. For example, an account of "  " trims to length 0 and keeps the button
            // disabled even with a password typed.
            txtAccount.TextChangeEventHandler += (sender, e) =>
            {
                btnErrorMsg.Text = string.Empty;
                if (txtAccount.Text.Trim().Length > 0 && txtPsw.Text.Length > 0)
                {
                    if (!btnLogin.CanClick)
                    {
                        btnLogin.CanClick = true;
                    }
                }
                else
                {
                    if (btnLogin.CanClick)
                    {
                        btnLogin.CanClick = false;
                    }
                }
            };
            // A 1-unit underline at the bottom of the row. The focus handler thickens it to 2 and
            // recolors it while the field has focus.
            NormalViewControl btnAccountLine = new NormalViewControl(framePhone.Width, 1, false);
            btnAccountLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
            btnAccountLine.Y = framePhone.Height - 2;
            framePhone.AddChidren(btnAccountLine);
            txtAccount.FoucsChanged += (sender, focusEvent) =>
            {
                if (focusEvent.Focus)
                {
                    btnAccountLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                    btnAccountLine.Height = 2;
                }
                else
                {
                    btnAccountLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                    btnAccountLine.Height = 1;
                }
            };


            FrameLayout frameEmail = new FrameLayout();
            frameEmail.Y = framePhone.Bottom + Application.GetRealHeight(58);
            frameEmail.Width = framePhone.Width;
            frameEmail.Height = framePhone.Height;
            frameEmail.Gravity = Gravity.CenterHorizontal;
            frameAccPswback.AddChidren(frameEmail);
            IconViewControl btnEmailicon = new IconViewControl(92, true);
            btnEmailicon.X = btnPhoneicon.X;
            btnEmailicon.Gravity = Gravity.CenterVertical;
            btnEmailicon.UnSelectedImagePath = "Account/Password.png";
            frameEmail.AddChidren(btnEmailicon);


            txtPsw = new TextInputControl(600, 92, true);
            txtPsw.X = txtAccount.X;
            txtPsw.Gravity = Gravity.CenterVertical;
            txtPsw.PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputPWD);
            txtPsw.PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor;
            txtPsw.SecureTextEntry = true;
            frameEmail.AddChidren(txtPsw);
            // The password field reuses the account field's handler by invoking the delegate
            // directly. Both fields therefore run the same enable rule and also clear the error
            // label.
            txtPsw.TextChangeEventHandler += (sender, e) =>
            {
                txtAccount.TextChangeEventHandler(sender, e);
            };

            IconViewControl btnHiden = new IconViewControl(92, true);
            btnHiden.X = frameEmail.Width- Application.GetRealWidth(46) - btnHiden.IconSize;
            btnHiden.SelectedImagePath = "Account/UnhidePwd.png";
            btnHiden.UnSelectedImagePath = "Account/HidePwd.png";
            btnHiden.Gravity = Gravity.CenterVertical;
            frameEmail.AddChidren(btnHiden);
            // Flips the password masking and the eye icon together, so the icon always matches the
            // current masking state.
            btnHiden.ButtonClickEvent+= (sender, e) =>
            {
                txtPsw.SecureTextEntry =!txtPsw.SecureTextEntry; 
                btnHiden.IsSelected = !btnHiden.IsSelected;
            };

            NormalViewControl btnPswLine = new NormalViewControl(frameEmail.Width, 1, false);
            btnPswLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
            btnPswLine.Y = frameEmail.Height - 2;
            frameEmail.AddChidren(btnPswLine);
            txtPsw.FoucsChanged += (sender, focusEvent) =>
            {
                if (focusEvent.Focus)
                {
                    btnPswLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                    btnPswLine.Height = 2;
                }
                else
                {
                    btnPswLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                    btnPswLine.Height = 1;
                }
            };

            NormalViewControl btnReader = new NormalViewControl(250, 90, true);
            btnReader.Y = frameEmail.Bottom + Application.GetRealHeight(15);
            btnReader.X = frameAccPswback.Width - Application.GetRealWidth(285);
            btnReader.TextSize = 12;
            btnReader.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnReader.TextAlignment = TextAlignment.Right;
            btnReader.TextID = R.MyInternationalizationString.ForgotPWD_1;
            frameAccPswback.AddChidren(btnReader);
            // Opens the forgot-password form. Like every action here, it requires the agreement
            // box to be ticked first.
            btnReader.ButtonClickEvent += (sender, e) =>
            {
                if (!CheckPrivacyPolicy())
                {
                    return;
                }
                AccountForgetPWD accFPWD= new AccountForgetPWD();
                CommonPage.Instance.AddChidren(accFPWD);
                accFPWD.Show();
            };
            btnLogin = new BottomClickButton(688);
            btnLogin.Gravity = Gravity.Bottom;
            btnLogin.TextID = R.MyInternationalizationString.Login;
            // The current background color is stored in oldBackgroundColor before CanClick is set
            // to false.
            btnLogin.oldBackgroundColor = btnLogin.BackgroundColor;
            frameAccPsw.AddChidren(btnLogin);
            btnLogin.CanClick = false;
            btnLogin.ButtonClickEvent += (sender, e) =>
            {
                // The account is trimmed before login and the password is sent exactly as typed.
                // i_div tells the validator whether to check a phone number or an email.
                LoginByAccountAndPsw(txtAccount.Text.Trim(), txtPsw.Text,i_div);
            };
            return frameAccPsw;
        }

        /// <summary>
        /// Builds one hidden verification-code panel for phone (i_div 1) or email. Unlike the
        /// password panel, its login button also requires a code to have been sent. Login uses the
        /// account the code was sent to rather than the field's current text.
        /// </summary>
        private FrameLayout InitCodeLoginWindow(FrameLayout frameMidBack, string i_account,int i_div)
        {
            BottomClickButton btnLogin = null;
            TextInputControl txtAccount = null;
            TextInputControl txtVerCode = null;
            // Set at send time. LoginByVerCode receives this value, so edits to the account field
            // after sending do not change which account logs in.
            string nowInputAccount = string.Empty;//验证过的帐号
            // Becomes true only when SendVerCode reports server success, and a later failed send
            // resets it to false. It is written from the worker thread.
            bool hadSendCode = false;//是否发了验证码
            FrameLayout frameAccPsw = new FrameLayout();
            frameAccPsw.Height = Application.GetRealHeight(620);
            frameAccPsw.Y = Application.GetRealHeight(181);
            frameMidBack.AddChidren(frameAccPsw);
            frameAccPsw.Visible = false;

            FrameLayout frameAccPswback = new FrameLayout();
            frameAccPswback.Width = Application.GetRealWidth(942);
            frameAccPswback.Height = Application.GetRealHeight(553);
            frameAccPswback.BackgroundColor = UserCenterColor.Current.White;
            frameAccPswback.Radius = (uint)Application.GetRealHeight(17);
            frameAccPswback.Gravity = Gravity.CenterHorizontal;
            frameAccPsw.AddChidren(frameAccPswback);

            FrameLayout framePhone = new FrameLayout();
            framePhone.Y = Application.GetRealHeight(29);
            framePhone.Width = Application.GetRealWidth(884);
            framePhone.Height = Application.GetRealHeight(138);
            framePhone.Gravity = Gravity.CenterHorizontal;
            frameAccPswback.AddChidren(framePhone);

            // The email panel shows an account icon. The phone panel instead shows a fixed "+86"
            // prefix, which matches the "86" area code passed to CheckInputAccount when sending a
            // code.
            if (i_div == 2)
            {
                IconViewControl btnPhoneicon = new IconViewControl(92, true);
                btnPhoneicon.X = Application.GetRealWidth(69);
                btnPhoneicon.Gravity = Gravity.CenterVertical;
                btnPhoneicon.UnSelectedImagePath = "Account/Account.png";
                framePhone.AddChidren(btnPhoneicon);
            }
            else
            {
                NormalViewControl btnCountry = new NormalViewControl(139, 60, true);
                btnCountry.TextColor = UserCenterColor.Current.TextGrayColor1;
                btnCountry.TextAlignment = TextAlignment.Right;
                btnCountry.Text = "+86";
                btnCountry.Gravity = Gravity.CenterVertical;
                framePhone.AddChidren(btnCountry);
            }

            txtAccount = new TextInputControl(600, 92, true);
            // A fixed X keeps the input aligned in both variants, because the left element is a
            // 92-unit icon in one and a 139-unit text label in the other.
            txtAccount.X = Application.GetRealWidth(193);
            txtAccount.Gravity = Gravity.CenterVertical;
            if (i_div == 1)
            {
                txtAccount.IsNumberKeyboardType = true;
                txtAccount.PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputPhoneNum);
            }
            else
            {
                txtAccount.PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputEmail);
            }
            txtAccount.PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor;
            txtAccount.Text = i_account;
            framePhone.AddChidren(txtAccount);
            txtAccount.TextChangeEventHandler += (sender, e) =>
            {
                btnErrorMsg.Text = string.Empty;
                // Login enables only after a successful send and with both fields filled. The rule
                // is re-checked only on text changes, so a code typed before the send succeeds
                // keeps login disabled until the next edit.
                if (hadSendCode && txtAccount.Text.Trim().Length > 0 && txtVerCode.Text.Length > 0)
                {
                    if (!btnLogin.CanClick)
                    {
                        btnLogin.CanClick = true;
                    }
                }
                else
                {
                    if (btnLogin.CanClick)
                    {
                        btnLogin.CanClick = false;
                    }
                }
            };
            NormalViewControl btnAccountLine = new NormalViewControl(framePhone.Width, 1, false);
            btnAccountLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
            btnAccountLine.Y = framePhone.Height - 2;
            framePhone.AddChidren(btnAccountLine);
            txtAccount.FoucsChanged += (sender, focusEvent) =>
            {
                if (focusEvent.Focus)
                {
                    btnAccountLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                    btnAccountLine.Height = 2;
                }
                else
                {
                    btnAccountLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                    btnAccountLine.Height = 1;
                }
            };

            FrameLayout frameEmail = new FrameLayout();
            frameEmail.Y = framePhone.Bottom + Application.GetRealHeight(58);
            frameEmail.Width = framePhone.Width;
            frameEmail.Height = framePhone.Height;
            frameEmail.Gravity = Gravity.CenterHorizontal;
            frameAccPswback.AddChidren(frameEmail);
            IconViewControl btnEmailicon = new IconViewControl(92, true);
            btnEmailicon.X = Application.GetRealWidth(69);
            btnEmailicon.Gravity = Gravity.CenterVertical;
            btnEmailicon.UnSelectedImagePath = "Account/Code.png";
            frameEmail.AddChidren(btnEmailicon);

            // The code field is narrower than the account field (350 against 600) to leave room
            // for the divider line and the send button on the same row.
            txtVerCode = new TextInputControl(350, 92, true);
            txtVerCode.X = btnEmailicon.Right + Application.GetRealWidth(35);
            txtVerCode.Gravity = Gravity.CenterVertical;
            txtVerCode.PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputVerificationCode);
            txtVerCode.PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor;
            frameEmail.AddChidren(txtVerCode);
            txtVerCode.TextChangeEventHandler += (sender, e) =>
            {
                txtAccount.TextChangeEventHandler(sender, e);
            };


            NormalViewControl btnLine = new NormalViewControl(1, Application.GetRealHeight(66), false);
            btnLine.X = Application.GetRealWidth(611);
            btnLine.Gravity = Gravity.CenterVertical;
            btnLine.BackgroundColor = ZigbeeColor.Current.GXCLineColor;
            frameEmail.AddChidren(btnLine);

            NormalViewControl btnSendCode = new NormalViewControl(250, 70, true);
            btnSendCode.X = btnLine.Right + Application.GetRealWidth(36);
            btnSendCode.Gravity = Gravity.CenterVertical;
            btnSendCode.TextID = R.MyInternationalizationString.SendVerificationCode;
            btnSendCode.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnSendCode.TextAlignment = TextAlignment.Center;
            btnSendCode.IsBold = true;
            frameEmail.AddChidren(btnSendCode);
            // Validates the account and sends a code in the background. Validation failures put
            // their message in btnErrorMsg and send nothing.
            btnSendCode.ButtonClickEvent += (sender, e) =>
            {
                if (!CheckPrivacyPolicy())
                {
                    return;
                }
                // The trimmed account is captured before validation. Even if validation fails,
                // nowInputAccount keeps this latest attempt.
                nowInputAccount = txtAccount.Text.Trim();
                if (!CheckInputAccount("86", nowInputAccount, i_div))
                {
                    return;
                }
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    // SendVerCode blocks on the network, so it runs off the main thread. Its
                    // return value alone decides hadSendCode.
                    hadSendCode = SendVerCode(btnSendCode, nowInputAccount, i_div);
                }, ShowErrorMode.YES);
            };

            NormalViewControl btnCodeLine = new NormalViewControl(frameEmail.Width, 1, false);
            btnCodeLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
            btnCodeLine.Y = frameEmail.Height - 2;
            frameEmail.AddChidren(btnCodeLine);
            txtVerCode.FoucsChanged += (sender, focusEvent) =>
            {
                if (focusEvent.Focus)
                {
                    btnCodeLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                    btnCodeLine.Height = 2;
                }
                else
                {
                    btnCodeLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                    btnCodeLine.Height = 1;
                }
            };

            NormalViewControl btnReader = new NormalViewControl(250, 90, true);
            btnReader.Y = frameEmail.Bottom + Application.GetRealHeight(15);
            btnReader.X = frameAccPswback.Width - Application.GetRealWidth(285);
            btnReader.TextSize = 12;
            btnReader.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnReader.TextAlignment = TextAlignment.Right;
            btnReader.TextID = R.MyInternationalizationString.ForgotPWD_1;
            frameAccPswback.AddChidren(btnReader);
            btnReader.ButtonClickEvent += (sender, e) =>
            {
                if (!CheckPrivacyPolicy())
                {
                    return;
                }
                AccountForgetPWD accFPWD = new AccountForgetPWD();
                CommonPage.Instance.AddChidren(accFPWD);
                accFPWD.Show();
            };
            btnLogin = new BottomClickButton(688);
            btnLogin.Gravity = Gravity.Bottom;
            btnLogin.TextID = R.MyInternationalizationString.Login;
            btnLogin.oldBackgroundColor = btnLogin.BackgroundColor;
            frameAccPsw.AddChidren(btnLogin);
            btnLogin.CanClick = false;
            btnLogin.ButtonClickEvent += (sender, e) =>
            {
                // Uses nowInputAccount, not the field text, together with the trimmed code. The
                // password argument passed on later is empty, which AdjustLoginSuccessData uses to
                // tell code logins apart.
                LoginByVerCode(nowInputAccount, txtVerCode.Text.Trim(), i_div);
            };
            return frameAccPsw;
        }

        /// <summary>
        /// Builds the centered agreement row: a checkbox, then four texts ("read and agree", the
        /// privacy link, "and", the terms link). The row width is sized so that
        /// Gravity.CenterHorizontal centers the whole group.
        /// </summary>
        private void AddServiceAgreementControl(FrameLayout frameBack)
        {
            FrameLayout btnServiceAgreementline = new FrameLayout();
            btnServiceAgreementline.Height = GetPictrueRealSize(110);
            btnServiceAgreementline.Y = Application.GetRealHeight(959);
            btnServiceAgreementline.Gravity =Gravity.CenterHorizontal;
            // width collects the measured width of each text label so the container can be sized
            // to fit them exactly.
            int width = 0;
            int realWidth = 0;
            // Each of the three later texts is placed msgSpaceWidth to the left of the previous
            // text's right edge. This trims built-in padding between adjacent labels.
            int msgSpaceWidth = ControlCommonResourse.TwoTextSpace;
            NormalViewControl btnMsg1 = new NormalViewControl(100, 90, true);
            btnMsg1.Gravity = Gravity.CenterVertical;
            btnMsg1.Y = Application.GetRealHeight(968);
            btnMsg1.TextSize = 12;
            btnMsg1.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnMsg1.TextID = R.MyInternationalizationString.uMyHadReadAndAgree;
            // Each label is resized to its measured text width, and that width is added to the
            // running total.
            realWidth = btnMsg1.GetRealWidthByText();
            btnMsg1.Width = realWidth;
            width += realWidth;

            NormalViewControl btnMsg2 = new NormalViewControl(100, 90, true);
            btnMsg2.Gravity = Gravity.CenterVertical;
            btnMsg2.TextSize = 12;
            btnMsg2.TextColor = 0xff4a90e2;
            btnMsg2.Text = "《" + Language.StringByID(R.MyInternationalizationString.uPrivacyPolicy) + "》";
            realWidth = btnMsg2.GetRealWidthByText();
            btnMsg2.Width = realWidth;
            width += realWidth;
            // Opens the agreement form, calling InitTopFrameLayout and InitBodyFrameLayout before
            // ShowForm.
            btnMsg2.ButtonClickEvent += (sender, e) =>
            {
                UserCenter.Abount.SLAForm slf = new UserCenter.Abount.SLAForm();
                CommonPage.Instance.AddChidren(slf);
                slf.InitTopFrameLayout();
                slf.InitBodyFrameLayout();
                slf.ShowForm();
            };

            NormalViewControl btnMsg3 = new NormalViewControl(100, 90, true);
            btnMsg3.Gravity = Gravity.CenterVertical;
            btnMsg3.TextSize = 12;
            btnMsg3.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnMsg3.TextID = R.MyInternationalizationString.uAnd;
            realWidth = btnMsg3.GetRealWidthByText();
            btnMsg3.Width = realWidth;
            width += realWidth;

            NormalViewControl btnMsg4 = new NormalViewControl(100, 90, true);
            btnMsg4.Gravity = Gravity.CenterVertical;
            btnMsg4.TextSize = 12;
            btnMsg4.TextColor = 0xff4a90e2;
            btnMsg4.Text = "《" + Language.StringByID(R.MyInternationalizationString.uTermsOfService) + "》";
            realWidth = btnMsg4.GetRealWidthByText();
            btnMsg4.Width = realWidth;
            width += realWidth;
            // The terms link forwards to the privacy link's handler, so both links open the same
            // agreement form.
            btnMsg4.ButtonClickEvent += (sender, e) =>
            {
                btnMsg2.ButtonClickEvent(null, null);
            };



            IconBigViewControl btnIcon = new IconBigViewControl(42, 42);
            btnIcon.UnSelectedImagePath = "Item/Check1.png";
            btnIcon.SelectedImagePath = "Item/Check1Selected.png";
            // The row width is the text total plus the icon, a 23-unit gap, and minus three
            // overlaps. For example, texts 200+150+40+150=540 with a spacing of 10 give 540 + icon
            // + gap − 30.
            btnServiceAgreementline.Width = width + GetPictrueRealSize(42)+Application.GetRealWidth(23)- msgSpaceWidth*3;
            frameBack.AddChidren(btnServiceAgreementline);

            btnServiceAgreementline.AddChidren(btnIcon);
            btnIcon.InitControl();
            // Shifts the checkbox left by its XOffset so its visible image, not its padded tap
            // area, lines up with the row's left edge.
            btnIcon.X = 0- btnIcon.XOffset;
            btnIcon.UseClickStatu = false;
            btnIcon.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                // The checkbox is the only writer of isAgreePrivacyPolicy, and it mirrors the
                // icon's selected state after each tap.
                btnIcon.IsSelected = !btnIcon.IsSelected;
                isAgreePrivacyPolicy = btnIcon.IsSelected;
            };
            // Texts are chained left to right. Each X depends on the previous label's Right, so
            // these lines must stay in this order.
            btnMsg1.X = btnIcon.btnIcon.Width + Application.GetRealWidth(23);
            btnServiceAgreementline.AddChidren(btnMsg1);
            btnMsg2.Y = btnMsg1.Y;
            btnMsg2.X = btnMsg1.Right - msgSpaceWidth;
            btnServiceAgreementline.AddChidren(btnMsg2);
            btnMsg3.X = btnMsg2.Right - msgSpaceWidth;
            btnMsg3.Y = btnMsg1.Y;
            btnServiceAgreementline.AddChidren(btnMsg3);

            btnMsg4.X = btnMsg3.Right - msgSpaceWidth;
            btnMsg4.Y = btnMsg1.Y;
            btnServiceAgreementline.AddChidren(btnMsg4);
        }

        /// <summary>
        /// Password login. It checks the agreement and the account format on the calling thread. It
        /// then shows the loading indicator and posts the credentials as JSON on a worker thread.
        /// AdjustLoginSuccessData handles the reply, including a retry when the server redirects to
        /// another region.
        /// </summary>
        private void LoginByAccountAndPsw(string i_account, string i_psw,int i_div)
        {
            if (!CheckPrivacyPolicy())
            {
                return;
            }
            // An empty area code makes a phone number pass through CheckPhone instead of
            // CheckPhoneWithZone. Email accounts ignore the area code.
            if (!CheckInputAccount(string.Empty, i_account, i_div))
            {
                return;
            }
            // The loading indicator started here is hidden by every branch of
            // AdjustLoginSuccessData, including the null-response branch.
            CommonPage.Loading.Start(Language.StringByID(R.MyInternationalizationString.Logining));
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                
                LoginObj loginObj = new LoginObj();
                loginObj.Account = i_account;
                loginObj.Password = i_psw;
                string para = JsonConvert.SerializeObject(loginObj);
                // The reply may be null, and AdjustLoginSuccessData treats null as a failed server
                // call.
                ResponsePack revertObj = CommonPage.Instance.RequestHttpsZigbeeAsync("ZigbeeUsers/Login", Encoding.UTF8.GetBytes(para));
                AdjustLoginSuccessData(revertObj,loginObj,i_account, i_psw,i_div);
            }, ShowErrorMode.YES);
        }
        /// <summary>
        /// Returns false and sets the matching phone or email error text when the account format
        /// check fails. i_div 1 selects phone checks, chosen by whether an area code was given; any
        /// other value selects the email check.
        /// </summary>
        private bool CheckInputAccount( string i_areaCode, string i_account, int i_div)
        {
            if (i_div == 1)
            {
                if (i_areaCode!=string.Empty && !AccountLogic.Instance.CheckPhoneWithZone(i_account, i_areaCode))
                {
                    btnErrorMsg.TextID = R.MyInternationalizationString.ThePhoneError;
                    return false;
                }
                else if (i_areaCode == string.Empty&& !AccountLogic.Instance.CheckPhone(i_account))
                {
                    btnErrorMsg.TextID = R.MyInternationalizationString.ThePhoneError;
                    return false;
                }
            }
            else if (!AccountLogic.Instance.CheckEmail(i_account))
            {
                btnErrorMsg.TextID = R.MyInternationalizationString.TheEmailError;
                return false;
            }
            return true;
        }

        /// <summary>
        /// WeChat login. It starts the WeChat authorization and installs a callback. The callback
        /// ignores a null auth string, checks on a worker thread whether the WeChat identity is
        /// bound, and then either finishes the login or opens registration with the WeChat openid.
        /// </summary>
        private void LoginByWechat()
        {
            if (!CheckPrivacyPolicy())
            {
                return;
            }
            com.renveto.home.Application.WXLogin();
            // The callback is assigned after WXLogin is called and replaces any earlier callback.
            // A null auth string ends the flow silently.
            WXEntryActivity.RespAction = (authStr) =>
            {
                //获得授权码  
                if (authStr == null)
                {
                    return;
                }
                
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    // isBindAuthAsync returns false both for an unbound account and for any failed
                    // request. All of these cases lead to the registration branch below.
                    bool hadRegister = isBindAuthAsync(authStr);
                    if (hadRegister)
                    {
                        // The same setup steps as the password and code success path run here:
                        // push registration, home list, user center data, then Init.
                        ProgressBar.Show(Language.StringByID(R.MyInternationalizationString.Logining));
                        string pushRegId = CommonPage.Instance.PushRegID();
                        var homeObjectList = RenvetoResidenceLogic.Current.GetHomeListsFromDb(false);
                        bool hadUserCenterData = UserCenterLogic.InitUserCenterMenmoryAndThread(true);
                        ZigBee.Common.Application.Init();
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            ProgressBar.Close(false);
                            this.RemoveFromParent();
                            CommonPage.Instance.RemoveViewByTag("Login");
                            // The user page is refreshed only when user center data was loaded.
                            // The login form is removed either way.
                            if (hadUserCenterData)
                            {
                                UserView.UserPage.Instance.ReFreshControl();
                            }
                        }, ShowErrorMode.YES);
                    }
                    else
                    {
                        // The auth string is parsed again here for its openid, which the
                        // registration form needs in order to link the new account to WeChat.
                        AuthUserRes revertObj = JsonConvert.DeserializeObject<AuthUserRes>(authStr);
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            AccountRegister accRegister = new AccountRegister();
                            CommonPage.Instance.AddChidren(accRegister);
                            accRegister.OpenID = revertObj.openid;
                            accRegister.Show();
                        }, ShowErrorMode.YES);
                    }
                }, ShowErrorMode.YES);
            };
        }


        /// <summary>
        /// Runs synchronously on the caller's thread. It parses the WeChat auth JSON, fetches the
        /// nickname from the WeChat userinfo API, and registers or updates the auth user on the
        /// server. On SUCCESS it stores the returned account in Config and returns true. Every
        /// other outcome returns false.
        /// </summary>
        bool isBindAuthAsync(string authStr)
        {
            AuthUserRes revertObj = JsonConvert.DeserializeObject<AuthUserRes>(authStr);
            AuthUser authObj = new AuthUser();
            authObj.AccessToken = revertObj.access_token;
            authObj.RefreshToken = revertObj.refresh_token;
            authObj.OpenID = revertObj.openid;
            // The userinfo request is a GET built from the access token and openid in the query
            // string.
            string reqActionUserInfo = com.renveto.home.Application.WeChatApiHost + "/sns/userinfo?access_token=" + revertObj.access_token;
            reqActionUserInfo += "&openid=" + revertObj.openid;
            byte[] nicknameMsgByte = CommonPage.Instance.DoRequestZigbeeHttpsInterface(reqActionUserInfo,null,null,"GET");
            //与服务器端通讯失败..?
            if (nicknameMsgByte == null)
            {
                // A null byte array from the userinfo request stops the flow before the server
                // call, so nothing is stored.
                return false;
            }
            string nicknameMsg = Encoding.UTF8.GetString(nicknameMsgByte);
            NicknameInfo nicknameInfo = JsonConvert.DeserializeObject<NicknameInfo>(nicknameMsg);
            authObj.UserName = nicknameInfo.nickname;
            string para = JsonConvert.SerializeObject(authObj);
            ResponsePack authRevertObj = CommonPage.Instance.RequestHttpsZigbeeAsync("ZigbeeUsers/InsertOrUpdateAuthUser", Encoding.UTF8.GetBytes(para));
            if (authRevertObj == null)
            {
                return false;
            }
            // State codes are upper-cased first, so server replies that differ only in letter case
            // still match "SUCCESS".
            string stateCode = authRevertObj.StateCode.ToUpper();
            if (stateCode == "SUCCESS")
            {
                UserLoginRes loginRevertObj = JsonConvert.DeserializeObject<UserLoginRes>(authRevertObj.ResponseData.ToString());
                // TheSameLoginAccount is computed before Guid is overwritten. Moving this line
                // below the Guid assignment would always yield true.
                Config.Instance.TheSameLoginAccount = (Config.Instance.Guid == loginRevertObj.Guid);
                Config.Instance.Account = loginRevertObj.Account;
                Config.Instance.MD5PWD = loginRevertObj.MD5PWD;
                Config.Instance.Guid = loginRevertObj.Guid;
                Config.Instance.LoginDateTime = System.DateTime.Now;
                Config.Instance.Save();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Code login. It checks only the agreement here, because the account was already validated
        /// when the code was sent. It then posts the account, code, language and area code on a
        /// worker thread.
        /// </summary>
        private void LoginByVerCode(string i_account,string i_verCode,int i_div)
        {
            if (!CheckPrivacyPolicy())
            {
                return;
            }
            CommonPage.Loading.Start(Language.StringByID(R.MyInternationalizationString.Logining));
            RenvetoThreadLogic.Current.RunThread(() =>
            {

                LoginValidCodeOBJ loginObj = new LoginValidCodeOBJ();
                loginObj.Account = i_account;
                loginObj.Code = i_verCode;
                loginObj.Language = CommonPage.ZigBeeLanguage;
                // int.Parse throws FormatException if PhoneZoneStr is not a plain integer string.
                loginObj.AreaCode = int.Parse(CommonPage.PhoneZoneStr);
                ResponsePack revertObj = Device.CommonForm.CommonFormResouce.LoginByCode(loginObj);
                // An empty password is passed on, so AdjustLoginSuccessData can tell this is a
                // code login.
                AdjustLoginSuccessData(revertObj, loginObj, i_account, string.Empty,i_div);
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Runs on a worker thread. It disables the send button, picks a company value from the
        /// zone and account type, and requests a code. It returns true only on SUCCESS, which also
        /// starts the 60-second countdown; failures set an error text and re-enable the button
        /// after a short wait.
        /// </summary>
        private bool SendVerCode(NormalViewControl btnSendCode,string account,int i_div)
        {
            // Disabled before the request, so it cannot be tapped again while the send is in
            // flight. Each outcome below re-enables it later.
            btnSendCode.CanClick = false;
            int company = 0;
            // Phone accounts in zone "86" use Company and other zones use CompanyForINTERNETION.
            // Email accounts (i_div 2) always use Company, whatever the zone.
            if (CommonPage.PhoneZoneStr == "86")
            {
                company = CommonPage.Company;
            }
            else
            {
                company = CommonPage.CompanyForINTERNETION;
            }
            if (i_div == 2)
            {
                company = CommonPage.Company;
            }
            LoginSendVerCodeObj loginObj = new LoginSendVerCodeObj()
            {
                Account = account,
                Company = company,
                AreaCode = int.Parse(CommonPage.PhoneZoneStr),
                Language = CommonPage.ZigBeeLanguage
            };
            ResponsePack revertObj = Device.CommonForm.CommonFormResouce.LoginSendVerCode(loginObj);
            // A null reply reports a server failure and returns false. The send button stays
            // disabled on this path.
            if (revertObj == null)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    CommonPage.Instance.FailureToServer();
                }, ShowErrorMode.YES);
                return false;
            }
            // Case-insensitive match on the state code. Only "SUCCESS" counts as sent.
            string stateCodeStr = revertObj.StateCode.ToUpper();
            if (stateCodeStr == "SUCCESS")
            {
                StartSendVerCodeTimeOutThread(btnSendCode);
                return true;
            }
            else
            {
                // Known codes map to their own messages. Any other code shows a generic failure
                // and passes the request details to GetMsgByRequestName.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    if (stateCodeStr == "PARAMETEROREMPTY")
                    {
                        btnErrorMsg.TextID = R.MyInternationalizationString.PARAMETEROREMPTY;
                    }
                    else if (stateCodeStr == "ACCOUNTNOEXISTS")
                    {
                        btnErrorMsg.TextID = R.MyInternationalizationString.ACCOUNTNOEXISTS;
                    }
                    else if (stateCodeStr == "SENDFAIL")
                    {
                        btnErrorMsg.TextID = R.MyInternationalizationString.SENDFAIL;
                    }
                    else
                    {
                        btnErrorMsg.TextID = R.MyInternationalizationString.RequestServerFailed;
                        IMessageCommon.Current.GetMsgByRequestName("ZigbeeUsers/LoginSendVerCode", revertObj, loginObj);
                    }
                }, ShowErrorMode.YES);
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    // The loop runs for i = 0 through 5, which is 6 sleeps of 1000 ms, so the
                    // button is re-enabled about 6 seconds after a failed send.
                    for (int i =0; i <= 5; i++)
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                    btnSendCode.CanClick = true;
                }, ShowErrorMode.YES);
            }
            return false;
        }
        /// <summary>
        /// Starts a background countdown on the send button. The text shows a count in seconds
        /// followed by the "send again" label, and the button is re-enabled with its original
        /// caption afterwards.
        /// </summary>
        private void StartSendVerCodeTimeOutThread(NormalViewControl btnSendCode)
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                string strText = Language.StringByID(R.MyInternationalizationString.SendVerificationCodeAgain);
                // Counts from 60 down to 1 at one-second steps, about 60 seconds in all. It ends
                // early once the button has no parent, for example after this form is removed.
                for (int time = 60; time > 0 && btnSendCode.Parent != null; time--)
                {
                    RenvetoThreadLogic.Current.RunMain(()=>
                    {
                        btnSendCode.Text = time.ToString() + "s" + strText;
                    }, ShowErrorMode.YES);
                    System.Threading.Thread.Sleep(1000);
                }
                // Re-enabled when the countdown ends, either normally or because the form was
                // closed early.
                btnSendCode.CanClick = true;
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    btnSendCode.Text = Language.StringByID(R.MyInternationalizationString.SendVerificationCode);
                }, ShowErrorMode.YES);
            }, ShowErrorMode.YES);
        }
        /// <summary>
        /// Handles the reply to a password or code login on the worker thread. On SUCCESS it writes
        /// the session into Config, loads user data and closes the form. On failure it sets an
        /// error text or, for a region redirect, switches hosts. pra is the request object for
        /// logging; an empty i_psw marks a code login.
        /// </summary>
        private void AdjustLoginSuccessData(ResponsePack revertObj, object pra, string i_account, string i_psw,int i_div)
        {
            // A null reply means no server response. The user sees the server-failure notice, the
            // loading indicator is hidden, and a log line is written.
            if (revertObj == null)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    CommonPage.Instance.FailureToServer();
                    CommonPage.Loading.Hide();
                }, ShowErrorMode.YES);

                RenvetoLogLogic.Current.WriteLog(-1, "登陆时,没网络");
                return;
            }
            string stateCodeStr = revertObj.StateCode.ToUpper();
            if (stateCodeStr == "SUCCESS")
            {
                UserLoginRes loginRevertObj = JsonConvert.DeserializeObject<UserLoginRes>(revertObj.ResponseData.ToString());
                
                // Config.ReFresh is called before the new values are assigned. TheSameLoginAccount
                // then compares the stored Guid with the new one before Guid is overwritten.
                Config.ReFresh();
                Config.Instance.TheSameLoginAccount = (Config.Instance.Guid == loginRevertObj.Guid);
                Config.Instance.Account = loginRevertObj.Account;
                // Code logins store an empty password here, while MD5PWD and LoginToken always
                // come from the server reply.
                Config.Instance.Password = i_psw;
                Config.Instance.MD5PWD = loginRevertObj.MD5PWD;
                Config.Instance.Guid = loginRevertObj.Guid;
                Config.Instance.LoginDateTime = System.DateTime.Now;
                Config.Instance.LoginToken = loginRevertObj.Token;
                Config.Instance.Save();
                string pushRegId= CommonPage.Instance.PushRegID();
                var homeObjectList = RenvetoResidenceLogic.Current.GetHomeListsFromDb(false);
                // These loading steps block the worker thread. The main thread takes over only
                // after Init returns, to hide the loading indicator and remove the form.
                bool hadUserCenterData = UserCenterLogic.InitUserCenterMenmoryAndThread(true);
                ZigBee.Common.Application.Init();
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    CommonPage.Loading.Hide();
                    this.RemoveFromParent();
                    CommonPage.Instance.RemoveViewByTag("Login");
                    if (hadUserCenterData)
                    {
                        UserView.UserPage.Instance.ReFreshControl();
                    }
                }, ShowErrorMode.YES);
            }
            else
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    CommonPage.Loading.Hide();
                    // Each known server code maps to its own message. The chain is ordered, and
                    // the first match wins.
                    if (stateCodeStr == "NOTVERIFY")
                    {
                        btnErrorMsg.TextID = R.MyInternationalizationString.NOTVERIFY; //帐号没有验证
                    }
                    else if (stateCodeStr == "NOTENABLE")
                    {
                        btnErrorMsg.TextID = R.MyInternationalizationString.NOTENABLE;//帐号不可用
                    }
                    else if (stateCodeStr == "PARAMETEROREMPTY")
                    {
                        btnErrorMsg.TextID = R.MyInternationalizationString.PARAMETEROREMPTY;//服务器的参数为空
                    }
                    else if (stateCodeStr == "VALIDCODEANDPHONENOEQUAL")
                    {
                        btnErrorMsg.TextID = R.MyInternationalizationString.VALIDCODEANDPHONENOEQUAL;//验证码和账号不匹配
                    }
                    else if (stateCodeStr == "USERNAMEORPWDERROR")
                    {
                        btnErrorMsg.TextID = R.MyInternationalizationString.USERNAMEORPWDERROR;//用户名或密码不对
                    }
                    else if (stateCodeStr == "ACCOUNTNOEXISTS")
                    {
                        btnErrorMsg.TextID = R.MyInternationalizationString.ACCOUNTNOEXISTS;
                    }
                    else if (stateCodeStr == "NORECORD" && i_psw == string.Empty)
                    {
                        // NORECORD gets its own message only for code logins. For a password login
                        // it falls through to the generic failure message in the final branch.
                        btnErrorMsg.TextID = R.MyInternationalizationString.NORECORD;
                    }
                    else if (stateCodeStr == "BERESTRICT")
                    {
                        btnErrorMsg.TextID = R.MyInternationalizationString.ThisAccountHasNoAuthorityToLogin;
                    }
                    else if (stateCodeStr == "YOUDATANOISLOCALREGION")
                    {
                        // The account belongs to another region, so the global request host is
                        // switched to the server named in the reply. This affects every later
                        // request.
                        UserLoginLocalRegionRes logLocalRes = JsonConvert.DeserializeObject<UserLoginLocalRegionRes>(revertObj.ResponseData.ToString());
                        CommonPage.RequestHttpsHost = logLocalRes.RegionServer;
                        // Only a password login is resent automatically to the new host, and the
                        // resend runs the full checks again. A code login gets no message and no
                        // retry on this path.
                        if (i_psw != string.Empty)
                        {
                            LoginByAccountAndPsw(i_account, i_psw, i_div);
                        }
                    }
                    else
                    {
                        // Any code not listed shows the generic failure. The request is then
                        // reported under the endpoint name matching the type of pra.
                        btnErrorMsg.TextID = R.MyInternationalizationString.RequestServerFailed;
                        if (pra is LoginObj)
                        {
                            LoginObj logobj = (LoginObj)pra;
                            // The password is overwritten on the request object before it is
                            // passed to the message logger.
                            logobj.Password = "*********";
                            IMessageCommon.Current.GetMsgByRequestName("ZigbeeUsers/Login", revertObj, pra);
                        }
                        else
                        {
                            IMessageCommon.Current.GetMsgByRequestName("ZigbeeUsers/LoginValidCode", revertObj, pra);
                        }
                    }
                }, ShowErrorMode.YES);
            }
        }

        /// <summary>
        /// Returns whether the agreement box is ticked. When it is not, it shows a reminder and
        /// returns false, and callers stop without doing anything else.
        /// </summary>
        bool CheckPrivacyPolicy()
        {
            if(!isAgreePrivacyPolicy)
            {
                ShowMsgControl error = new ShowMsgControl(ShowMsgType.Remind,Language.StringByID(R.MyInternationalizationString.uPleaseReadAndAgreePrivacyPolicyMsg));
                error.Show();
                return false;
            }
            return true;
        }
    }
}
