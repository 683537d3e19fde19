/*
 * Builds a forgot-password screen where the user picks phone or email, requests a verification
 * code and sets a new password. It also supplies shared account checks and an HTTP helper chain.
 * AccountForgetPWD keeps one account string: the account field's text handler fills it, the
 * send-code and reset handlers read it, and switching between phone and email rebuilds every input
 * row and clears it. Reset first sends the code for validation and only on SUCCESS sends the reset
 * request, showing each server state code in the inline error button. AccountLogic is a lazily
 * created singleton that checks email, phone and password length and posts JSON to a configurable
 * base address, turning the reply into a ResponsePack or null.
 */
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using static Shared.Common.SendDataToServer;
using Shared.Phone.Device.CommonForm;
using Shared.Phone.UserCenter;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Shared.Phone.Login
{

    /// <summary>
    /// Full-screen page for resetting a password. It must be added to a parent and then have Show
    /// called, because the constructor creates no controls.
    /// </summary>
    public class AccountForgetPWD : FrameLayout
    {
        //phone email切换表单
        private PhoneEmailForm phoneEmailForm;
        //手机輸入表單
        private PhoneRowForm phoneRow;
        //邮箱输入表单
        private EmailForgotRowForm emailRow;
        //密码输入表单         
        private PwdForForgetRowForm pwdRow;
        //确认密码输入表单
        private PwdForForgetRowForm pwdComfireRow;
        //验证码输入表单
        private CodeForForgetRowForm codeRow;
        //body层
        private FrameLayout bodyFrameLayout;
        //手机或邮箱輸入框下面几行布局
        private FrameLayout accountCodeFL;
        //错误信息展示
        private Button errorBtn;
        //重设按钮
        private Button resetBtn;

        /// <summary>
        /// Trimmed text of the phone or email field. It is set only while that field is non-empty
        /// and is cleared on every phone/email switch, so CheckAccount sees an empty string until
        /// the user types.
        /// </summary>
        private string account;

        public AccountForgetPWD()
        {
            // Locks the side drawer while this page is open.
            CommonPage.Instance.IsDrawerLockMode = true;
            BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor;
            Tag = "Forgot";

        } 


        /// <summary>
        /// The order matters: BindEvent subscribes to phoneEmailForm and resetBtn, which
        /// AddBodyView creates, so calling BindEvent first would throw a NullReferenceException.
        /// </summary>
        public void Show()
        {
            AddTopFL();
            AddBodyView();
            BindEvent();

        }

        private void AddTopFL()
        {
            TopFrameLayout topFL = new TopFrameLayout();
            AddChidren(topFL);
            topFL.InitTopview();
            topFL.SetTopTitle(Language.StringByID(R.MyInternationalizationString.ForgotPWD));
            // The back button only detaches this page and does not touch any request that is in
            // progress.
            topFL.backButton.MouseUpEventHandler += delegate { RemoveFromParent(); };
        }

        private void AddBodyView()
        {

            // Body sits below the 184-unit top bar. Its height is 184 + 1553 = 1737 design units,
            // scaled by GetRealHeight.
            bodyFrameLayout = new FrameLayout
            {
                Y = Application.GetRealHeight(184),
                Height = Application.GetRealHeight(184 + 1553),
                BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor
            };
            AddChidren(bodyFrameLayout);


            phoneEmailForm = new PhoneEmailForm();
            // Places the phone/email tabs in the body. The meaning of the three numeric arguments
            // depends on PhoneEmailForm.Init.
            phoneEmailForm.Init(bodyFrameLayout, 127, 876, 127);
            phoneEmailForm.SetSelectedColor(ZigbeeColor.Current.GXCButtonBlackSelectedColor);


            accountCodeFL = new FrameLayout
            {
                Y = Application.GetRealHeight(334),
                Height = Application.GetRealHeight(852),
                Width = Application.GetRealWidth(942),
                Gravity = Gravity.CenterHorizontal,
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor,
                Radius = (uint)Application.GetRealHeight(17)
            };
            bodyFrameLayout.AddChidren(accountCodeFL);
            // Starts in phone mode. This call also creates codeRow, which the reset button
            // initializer reads further down.
            AddPhoneOrEmailFL(accountCodeFL, "Phone");

            // Inline error area that every validation and server failure writes to. Each text
            // change and each tab switch clears it.
            errorBtn = new Button
            {
                X = Application.GetRealWidth(127),
                Y = Application.GetRealHeight(184 + 876),
                Width = Application.GetRealWidth(700),
                Height = Application.GetRealHeight(58),
                TextColor = ZigbeeColor.Current.GXCTextRed,
                TextAlignment = TextAlignment.CenterVertical,
                TextSize = 14,
                IsBold = true
            };
            bodyFrameLayout.AddChidren(errorBtn);


            // Y = 184 + 1097 = 1281 units inside the body. It starts disabled and unselected
            // whenever the freshly built code field is empty, which it always is right after
            // construction.
            resetBtn = new Button
            {
                Y = Application.GetRealHeight(184 + 1097),
                Width = Application.GetRealWidth(688),
                Height = Application.GetRealHeight(127),
                Gravity = Gravity.CenterHorizontal,
                TextID = R.MyInternationalizationString.ComfirmReset,
                TextColor = ZigbeeColor.Current.GXCTextGrayColor,
                SelectedTextColor = ZigbeeColor.Current.GXCTextWhiteColor,
                SelectedBackgroundColor = ZigbeeColor.Current.GXCButtonBlackSelectedColor,
                BackgroundColor = ZigbeeColor.Current.GXCButtonUnSelectedColor,
                Radius = (uint)Application.GetRealHeight(63),
                Enable = !string.IsNullOrEmpty(codeRow.VerificationCodeET?.Text),
                IsSelected = !string.IsNullOrEmpty(codeRow.VerificationCodeET?.Text),
                TextSize = 16,
                IsBold = true
            };
            bodyFrameLayout.AddChidren(resetBtn);
        }

        /// <summary>
        /// Handler shared by both tabs. It unselects and unbolds both, disables reset, clears the
        /// error, then highlights the tapped tab and rebuilds the rows for it.
        /// </summary>
        private void SelectPhoneOrEmail_MouseUpEvent(object sender, MouseEventArgs mouseEventArgs)
        {
            phoneEmailForm.SelectedPhone.IsSelected = phoneEmailForm.SelectedEmail.IsSelected = false;
            phoneEmailForm.SelectedPhone.IsBold = phoneEmailForm.SelectedEmail.IsBold = false;
            resetBtn.Enable = resetBtn.IsSelected = false;
            errorBtn.Text = string.Empty;
            (sender as Button).IsSelected = (sender as Button).IsBold = true;
            // Any Tag other than "Phone" falls through to email mode. Rebuilding discards the
            // typed account, code and both passwords.
            AddPhoneOrEmailFL(accountCodeFL, (sender as Button).Tag.ToString() == "Phone" ? "Phone" : "Email");

        }

        /// <summary>
        /// Clears the container and recreates the account, code and two password rows. Each row's Y
        /// offset is the previous one plus the row's height and a 29-unit gap: code 29+42+96+29 =
        /// 196, password 196+138+29 = 363, confirm 363+138+29 = 530.
        /// </summary>
        private void AddPhoneOrEmailFL(FrameLayout accountCodeFrameLayout, string phoneOrEmail)
        {
            // Removing the old rows first keeps phone and email rows from stacking. The new form
            // objects then replace the ones held in the fields.
            accountCodeFrameLayout.RemoveAll();
            //每次对换的清空account
            account = string.Empty;
            //手機框
            if (phoneOrEmail == "Phone")
            {
                phoneRow = new PhoneRowForm();
                phoneRow.Init(accountCodeFrameLayout, this, account, 29, 29);
                // Phone and email rows feed the same handler, so the rest of the page does not
                // need to know which mode produced the account.
                phoneRow.AccountET.TextChangeEventHandler += Account_TextChange;
            }
            else
            {
                emailRow = new EmailForgotRowForm();
                emailRow.Init(accountCodeFrameLayout, account, 29, 29);
                emailRow.AccountET.TextChangeEventHandler += Account_TextChange;
            }

            //验证码
            codeRow = new CodeForForgetRowForm();
            codeRow.Init(accountCodeFrameLayout, 29, 29 + 42 + 96 + 29);
            codeRow.VerificationCodeET.TextChangeEventHandler += Code_TextChange;
            // Subscriptions are made on the new row objects each time, so handlers never stay
            // attached to removed rows.
            codeRow.SendCodeBtn.MouseUpEventHandler += SendCode_MouseUpEventAsync;
            //密码框
            pwdRow = new PwdForForgetRowForm();
            pwdRow.Init(accountCodeFrameLayout, 29, 29 + 42 + 96 + 29 + 138 + 29, "");
            //重复确认密码
            pwdComfireRow = new PwdForForgetRowForm();
            pwdComfireRow.Init(accountCodeFrameLayout, 29, 29 + 42 + 96 + 29 + 138 + 29 + 138 + 29, "");
            pwdComfireRow.SetPlaceholdText(Language.StringByID(R.MyInternationalizationString.PleaseComfirePWD));

        }

        /// <summary>
        /// Tab and reset handlers are bound once. The per-row handlers are bound in
        /// AddPhoneOrEmailFL instead, because those rows are recreated on every switch.
        /// </summary>
        private void BindEvent()
        {
            phoneEmailForm.SelectedPhone.MouseUpEventHandler += SelectPhoneOrEmail_MouseUpEvent;
            phoneEmailForm.SelectedEmail.MouseUpEventHandler += SelectPhoneOrEmail_MouseUpEvent;
            resetBtn.MouseUpEventHandler += Reset;


        }

        /// <summary>
        /// Enables the send-code button only while the trimmed account text is non-empty. For
        /// example, "  " disables it, while " 13x " enables it and stores "13x".
        /// </summary>
        private void Account_TextChange(object sender, string e)
        {
            errorBtn.Text = string.Empty;
            if ((sender as EditText).Text.Trim().Length > 0)
            {
                codeRow.SendCodeBtn.Enable = codeRow.SendCodeBtn.IsSelected = true;
                account = (sender as EditText).Text.Trim();
            }
            else
            {
                codeRow.SendCodeBtn.Enable = codeRow.SendCodeBtn.IsSelected = false;
            }



        }

        /// <summary>
        /// Reset becomes available as soon as a non-blank code is typed. Account and password
        /// checks happen only when it is pressed.
        /// </summary>
        private void Code_TextChange(object sender, string e)
        {
            errorBtn.Text = string.Empty;
            if ((sender as EditText).Text.Trim().Length > 0)
            {
                resetBtn.Enable = resetBtn.IsSelected = true;
            }
            else
            {
                resetBtn.Enable = resetBtn.IsSelected = false;
            }


        }

        /// <summary>
        /// Validates the account, disables the tapped button, and requests a code under a loading
        /// indicator. Every failure path re-enables the button so the user can retry; on SUCCESS
        /// the button stays disabled and control passes to codeRow.TimeBegin.
        /// </summary>
        private void SendCode_MouseUpEventAsync(object sender, MouseEventArgs e)
        {
            // On failure CheckAccount has already written the error text, so returning here leaves
            // the button enabled.
            if (!CheckAccount(account))
            {
                return;
            }

            (sender as Button).Enable = (sender as Button).IsSelected = false;
            // The finally block hides the loading indicator on every path, including the early
            // return for a null response.
            CommonPage.Loading.Start();
            try
            {
                int company = 0;
                // The company value depends only on the zone code, not on phone or email mode.
                // Zone "86" uses Company, and every other zone uses CompanyForINTERNETION.
                if (CommonPage.PhoneZoneStr == "86")
                {
                    company = CommonPage.Company;
                }
                else
                {
                    company = CommonPage.CompanyForINTERNETION;
                }

                // int.Parse throws on a non-numeric zone string. That exception is caught below
                // and shown as RequestServerFailed.
                LoginSendVerCodeObj loginSendVerCodeObj = new LoginSendVerCodeObj()
                {
                    Account = account,
                    Company = company,
                    AreaCode = int.Parse(CommonPage.PhoneZoneStr),
                    Language = CommonPage.ZigBeeLanguage
                };

                ResponsePack loginSendVerCodeResult = CommonFormResouce.LoginSendVerCode(loginSendVerCodeObj);
                // A null response is shown inline as the generic error 10120. In this branch the
                // button is re-enabled before returning.
                if (loginSendVerCodeResult == null)
                {
                    errorBtn.TextID = R.MyInternationalizationString.RequestServerFailed;
                    (sender as Button).Enable = (sender as Button).IsSelected = true;
                    return;
                }

                // State codes are compared after ToUpper, so "success" and "SUCCESS" are treated
                // alike. A null StateCode throws here and lands in the catch.
                string stateCode = loginSendVerCodeResult.StateCode.ToUpper();
                if (stateCode == "SUCCESS")
                {
                    codeRow.TimeBegin();

                }
                else if (stateCode == "PARAMETEROREMPTY")
                {
                    errorBtn.TextID = R.MyInternationalizationString.PARAMETEROREMPTY;
                    (sender as Button).Enable = (sender as Button).IsSelected = true;
                }
                else if (stateCode == "SENDFAIL")
                {
                    errorBtn.TextID = R.MyInternationalizationString.SENDFAIL;
                    (sender as Button).Enable = (sender as Button).IsSelected = true;
                }
                else if (stateCode == "ACCOUNTNOEXISTS")
                {
                    errorBtn.TextID = R.MyInternationalizationString.ACCOUNTNOEXISTS;
                    (sender as Button).Enable = (sender as Button).IsSelected = true;
                }
                else
                {
                    errorBtn.TextID = R.MyInternationalizationString.RequestServerFailed;
                    (sender as Button).Enable = (sender as Button).IsSelected = true;
                }


            }
            catch
            {
                errorBtn.TextID = R.MyInternationalizationString.RequestServerFailed;
                (sender as Button).Enable = (sender as Button).IsSelected = true;

            }
            finally
            {
                CommonPage.Loading.Hide();
            }


        }

        /// <summary>
        /// Clears the error, then checks the format against the selected tab. Email mode uses the
        /// email pattern, and phone mode uses the pattern for the current zone. Returns false after
        /// setting a matching error message.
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

        //重设按钮
        private void Reset(object sender, MouseEventArgs e)
        {
            // Reset runs its checks in this order: account format, then password match, then
            // length. Only the first failing check's message is shown.
            if (!CheckAccount(account))
            {
                return;
            }
            //判断 password与confirmPassword是否一致
            if (pwdRow.PasswrodET.Text.Trim() != pwdComfireRow.PasswrodET.Text.Trim())
            {
                errorBtn.TextID = R.MyInternationalizationString.TwoPasswordInconsistency;
                return;
            }


            // Only the first password is length-checked, which is enough because the match check
            // above has already made both equal.
            if (!AccountLogic.Instance.CheckPwdLength(pwdRow.PasswrodET.Text.Trim()))
            {
                errorBtn.TextID = R.MyInternationalizationString.ThePWDLengthError;
                return;
            }

            // The loading indicator stays up across both requests and is hidden by the finally
            // block, including after the null-response returns.
            CommonPage.Loading.Start();


            try
            {
                //验证验证码发送过来的验证码



                ValidatorCodeObj validatorCodeObj = new ValidatorCodeObj()
                {
                    Account = account,
                    Code = codeRow.VerificationCodeET.Text.Trim(),
                    AreaCode = int.Parse(CommonPage.PhoneZoneStr),
                    Language = CommonPage.ZigBeeLanguage,
                };
                // The code is validated on its own request before any reset is attempted. Nothing
                // is sent to the reset endpoint unless this returns SUCCESS.
                ResponsePack validatorCodeResult = CommonFormResouce.ValidatorCode(validatorCodeObj);
                if (validatorCodeResult == null)
                {
                    // A null response goes to the shared server-failure handler instead of the
                    // inline error button used for other failures.
                    CommonPage.Instance.FailureToServer();
                    return;
                }

                string validatorCodeStateCode = validatorCodeResult.StateCode.ToUpper();
                if (validatorCodeStateCode == "SUCCESS")
                {

                    //在重设新密码
                    ResetPasswordObj resetPasswordObj = new ResetPasswordObj()
                    {
                        Account = account,
                        Password = pwdRow.PasswrodET.Text.Trim(),
                        AreaCode = int.Parse(CommonPage.PhoneZoneStr),
                        AgainPassword = pwdComfireRow.PasswrodET.Text.Trim()
                    };

                    // Both passwords are sent trimmed, so leading and trailing spaces are never
                    // part of the new password.
                    ResponsePack resetPasswordResult = CommonFormResouce.ResetPassword(resetPasswordObj);
                    if (resetPasswordResult == null)
                    {
                        Shared.Common.CommonPage.Instance.FailureToServer();
                        return;
                    }

                    string resetPasswordStateCode = resetPasswordResult.StateCode.ToUpper();
                    if (resetPasswordStateCode == "SUCCESS")
                    {
                        // On success a result page is added to CommonPage. This page is not
                        // removed here.
                        AccountResetPWDSuccess accountResetPWDSuccess = new AccountResetPWDSuccess();
                        CommonPage.Instance.AddChidren(accountResetPWDSuccess);
                        accountResetPWDSuccess.Show();


                    }
                    else if (resetPasswordStateCode == "PARAMETEROREMPTY")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.PARAMETEROREMPTY;
                    }

                    else if (resetPasswordStateCode == "ACCOUNTNOEXISTS")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.ACCOUNTNOEXISTS;
                    }
                    else if (resetPasswordStateCode == "FAIL")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.FAIL;
                    }
                    else if (resetPasswordStateCode == "NEWPASSWORDANDOLDPASSWORDEQUAL")
                    {
                        errorBtn.TextID = R.MyInternationalizationString.NEWPASSWORDANDOLDPASSWORDEQUAL;
                    }
                    else
                    {
                        errorBtn.TextID = R.MyInternationalizationString.RequestServerFailed;
                    }
                }
                else if (validatorCodeStateCode == "PARAMETEROREMPTY")
                {
                    errorBtn.TextID = R.MyInternationalizationString.PARAMETEROREMPTY;
                }

                else if (validatorCodeStateCode == "VALIDCODEANDPHONENOEQUAL")
                {
                    errorBtn.TextID = R.MyInternationalizationString.VALIDCODEANDPHONENOEQUAL;
                }
                else if (validatorCodeStateCode == "NORECORD")
                {
                    errorBtn.TextID = R.MyInternationalizationString.NORECORD;
                }
                else
                {
                    errorBtn.TextID = R.MyInternationalizationString.RequestServerFailed;
                }
            }
            catch
            {
                // Any exception from either request or from parsing is shown as
                // RequestServerFailed.
                errorBtn.TextID = R.MyInternationalizationString.RequestServerFailed;
            }
            finally
            {
                CommonPage.Loading.Hide();
            }


        }

    }

    /// <summary>
    /// Holds stateless account validation helpers and the request chain that builds a URL from
    /// GeofenceServiceUrl plus a relative path and wraps replies in ResponsePack.
    /// </summary>
    public class AccountLogic
    {
        /// <summary>
        /// 地理围栏服务的地址(RequestHttpsZigbeeBytesResultAsync的请求都发到这里)
        /// </summary>
        public static string GeofenceServiceUrl { get; set; } = "https://global.service.example/GeofenceService";

        /// <summary>
        /// Backing field for Instance. It stays null until the first access.
        /// </summary>
        private static AccountLogic _instance;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static AccountLogic Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AccountLogic();
                }
                return _instance;
            }
        }



        /// <summary>
        /// 判断邮箱格式 true代表正确
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public bool CheckEmail(string email)
        {
            //创建一个正则表达式对象
            Regex reg1 = new Regex(CommonPage.EmailRegexStr);

            //验证
            return reg1.IsMatch(email);

        }
        /// <summary>
        /// 判断手机格式 true代表正确
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public bool CheckPhone(string phone)
        {

            //创建一个正则表达式对象
            Regex reg1 = new Regex(CommonPage.PhoneForForeignRegexStr);

            //验证
            return reg1.IsMatch(phone);
        }

        /// <summary>
        /// 判断手机格式 true代表正确
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public bool CheckPhoneWithZone(string phone, string zoneCode)
        {
            // Zone "86" selects PhoneRegexStr and every other zone selects
            // PhoneForForeignRegexStr. Regex.IsMatch throws ArgumentNullException for a null
            // phone.
            if (zoneCode == "86")
            {
                //创建一个正则表达式对象
                Regex reg1 = new Regex(CommonPage.PhoneRegexStr);

                //验证
                return reg1.IsMatch(phone);
            }
            else
            {
                //创建一个正则表达式对象
                Regex reg1 = new Regex(CommonPage.PhoneForForeignRegexStr);

                //验证
                return reg1.IsMatch(phone);
            }

        }



        /// <summary>
        /// 判断密码格式是否正确
        /// 长度在6~13之间
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool CheckPwdLength(string password)
        {
            // Both bounds are inclusive and apply to the trimmed text. "  abc123  " has 6
            // characters after trimming and passes, while 14 characters fails.
            if (password.Trim().Length >= 6 && password.Trim().Length <= 13)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 发送经纬度
        /// </summary>
        /// <param name="lon"></param>
        /// <param name="lat"></param>
        public async void ReceiveAppLatAndLon(string lon, string lat)
        {
            // All exceptions are swallowed, so a failed report has no visible effect unless the
            // debug option below is on.
            try
            {
                ReceiveAppLatAndLonObj receiveAppLatAndLonObj = new ReceiveAppLatAndLonObj()
                {
                    Longitude = lon,
                    Latitude = lat,
                };


                string receiveAppLatAndLonJsonStr = JsonConvert.SerializeObject(receiveAppLatAndLonObj);
                // The call runs synchronously even though the method is async. It returns null
                // when there is no reply or the reply cannot be parsed.
                ResponsePack lonAndLatResult = RequestHttpsZigbeeAsync("ProcessRange/ReceiveAppLatAndLon", Encoding.UTF8.GetBytes(receiveAppLatAndLonJsonStr));
                // Only when the hidden option WriteGpsPoint equals 1 is the outcome shown as a tip
                // and written to the log.
                if (UserCenterResourse.HideOption.WriteGpsPoint == 1)
                {

                    // A null response is reported as "false". For example, lon "1.5" and lat "2.5"
                    // with no reply produce "lon:1.5 lat:2.5 false".
                    string str = lonAndLatResult == null ? "false" : lonAndLatResult.StateCode;
                    string sendMessage = "lon:" + lon + " lat:" + lat + " " + str;


                    RenvetoMessageLogic.Current.ShowMassage(ShowMsgType.Tip, sendMessage, null, null, -1);
                    RenvetoLogLogic.Current.WriteLog(-1, "经纬度上报  " + sendMessage);
                }



            }
            catch
            {
            }


        }


        #region 公共模块


        /// <summary>
        /// 网络请求
        /// </summary>
        /// <param name="requestUrl"></param>
        /// <returns></returns>
        public ResponsePack RequestHttpsZigbeeAsync(string requestUrl, byte[] byteData)
        {
            // Top of the chain: bytes come back from the request, are decoded as UTF-8, and are
            // then parsed here. A null at any stage ends as a null return.
            string str = RequestHttpsZigbeeResultAsync(requestUrl, byteData);
            if (str != null)
            {

                try
                {
                    // Any reply text that is not valid ResponsePack JSON throws here and is turned
                    // into a null return below.
                    ResponsePack myResponsePack = JsonConvert.DeserializeObject<ResponsePack>(str);
                    return myResponsePack;
                }
                catch (Exception ex)
                {
                    // The parse error is only written to the console, and the caller just sees
                    // null.
                    Console.WriteLine(ex.Message);
                }
            }

            return null;
        }

        //网络请求
        public string RequestHttpsZigbeeResultAsync(string requestUrl, byte[] byteData)
        {
            byte[] buffer = RequestHttpsZigbeeBytesResultAsync(requestUrl, byteData);
            // Passes a null buffer through as null, so callers can tell a missing reply from an
            // empty one.
            return buffer == null ? null : Encoding.UTF8.GetString(buffer);
        }
        public byte[] RequestHttpsZigbeeBytesResultAsync(string requestUrl, byte[] byteData, string requestMethod = "POST")
        {
            // The base address is read at call time, so changing GeofenceServiceUrl affects later
            // requests without recreating the singleton.
            string baseUrl = GeofenceServiceUrl;
            // The relative path is joined with a single slash. For example,
            // "ProcessRange/ReceiveAppLatAndLon" becomes base +
            // "/ProcessRange/ReceiveAppLatAndLon".
            string fullUrl = baseUrl + "/" + requestUrl;
            // Sends the current Config token with the chosen method, which defaults to POST.
            // CommonPage.Instance.DoRequestZigbeeHttpsInterface performs the actual request and
            // produces the byte result.
            return CommonPage.Instance.DoRequestZigbeeHttpsInterface(fullUrl, byteData, Config.Instance.Token, requestMethod, 5);
        }
        #endregion



    }


}
