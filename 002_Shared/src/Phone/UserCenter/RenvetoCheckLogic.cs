/*
 * Collects input checks and account checks behind one lazily created shared instance. The string
 * checks test passwords for character classes and validate email addresses and phone numbers
 * against patterns kept in CommonPage. CheckCommonErrorCode reads an error code from a response
 * object by reflection and maps codes 1 to 5 to localized messages. CheckSecondarySecurity chooses
 * how to confirm the user's identity: fingerprint first when it is supported and enabled, then a
 * password form, then a gesture form. It calls NotSettionAction only when none of these is set up.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 验证类逻辑
    /// </summary>
    public class RenvetoCheckLogic
    {
        /// <summary>
        /// Created on first access through Current.
        /// </summary>
        private static RenvetoCheckLogic m_Current;
        public static RenvetoCheckLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoCheckLogic();
                }
                return m_Current;
            }
        }

        /// <summary>
        /// 密码是否包含大写
        /// </summary>
        public bool CheckContainUpper(string value)
        {
            // True if at least one ASCII uppercase letter appears anywhere in the value.
            Regex re = new Regex(@"[A-Z]+");
            return re.IsMatch(value);
        }

        /// <summary>
        /// 密码是否包含小写
        /// </summary>
        public bool CheckContainLower(string value)
        {
            Regex re = new Regex(@"[a-z]+");
            return re.IsMatch(value);
        }

        /// <summary>
        /// 密码是否包含数字
        /// </summary>
        public bool CheckContainNum(string value)
        {
            Regex re = new Regex(@"[0-9]+");
            return re.IsMatch(value);
        }

        /// <summary>
        /// 密码是否包含符号
        /// </summary>
        public bool CheckContainSymbol(string value)
        {
            // Any character outside ASCII letters and digits counts as a symbol, including spaces
            // and non-ASCII letters.
            Regex re = new Regex(@"([^a-z0-9A-Z])+");
            return re.IsMatch(value);
        }
        /// <summary>
        /// 检验邮箱格式
        /// </summary>
        public bool CheckEmail(string email)
        {
            bool isEmail = Regex.IsMatch(email, Shared.Common.CommonPage.EmailRegexStr);

            return isEmail;
        }

        /// <summary>
        /// 检验号码格式
        /// </summary>
        /// <param name="phoneNumber">手机号</param>
        /// <param name="areaCode">区号</param>
        public bool CheckPhoneNumber(string phoneNumber, string areaCode)
        {
            // Any area code other than "86" is checked only against the foreign phone pattern,
            // whatever its length.
            if (areaCode != "86")
            {
                Regex re = new Regex(Shared.Common.CommonPage.PhoneForForeignRegexStr);
                return re.IsMatch(phoneNumber);
            }
            else
            {
                // For area code "86": more than 11 characters fails, exactly 11 must match the
                // full phone pattern, and shorter input only needs to be digits (the * also
                // accepts zero characters).
                if (phoneNumber.Length > 11)
                {
                    return false;
                }

                if (phoneNumber.Length == 11)
                {
                    Regex re = new Regex(Shared.Common.CommonPage.PhoneRegexStr);
                    return re.IsMatch(phoneNumber);
                }
                else
                {
                    Regex re = new Regex("^[0-9]*$");
                    return re.IsMatch(phoneNumber);
                }
            }
        }

        /// <summary>
        /// 检验是否全为数字
        /// </summary>
        public bool CheckIsNumber(string i_text)
        {
            // char.IsNumber accepts any Unicode numeric character, not only 0 to 9. An empty
            // string has no characters to reject, so it returns true.
            char[] arry = i_text.ToCharArray();
            foreach (char item in arry)
            {
                if (!char.IsNumber(item))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 检查公司API的通用错误码
        /// </summary>
        public string CheckCommonErrorCode(object resultData)
        {
            if (resultData == null)
            {
                return null;
            }

            Type resultType = resultData.GetType();
            // Reads a field named errorResponData by reflection. A response type without such a
            // field makes InvokeMember throw rather than return null.
            object errorResponData = resultType.InvokeMember("errorResponData", BindingFlags.GetField, null, resultData, null);
            if (errorResponData == null)
            {
                return null;
            }

            Type errorResponType = errorResponData.GetType();
            object error = errorResponType.InvokeMember("Error", BindingFlags.GetField, null, errorResponData, null);
            // A null Error becomes 0 through Convert.ToInt32, and 0 maps to no message.
            int errorCode = Convert.ToInt32(error);
            return CheckCommonErrorCode(errorCode);
        }

        /// <summary>
        /// 检查公司API的通用错误码
        /// </summary>
        public string CheckCommonErrorCode(int errorCode)
        {
            // Only codes 1 to 5 have a message; any other code returns null, which callers can
            // take as "no common error".
            if (errorCode == 1)
            {
                return Language.StringByID(R.MyInternationalizationString.uGatewayCannotResolveCommand);
            }
            else if (errorCode == 2)
            {
                return Language.StringByID(R.MyInternationalizationString.uCoordinatorIsUpOrBackupOrRecovering);
            }
            else if (errorCode == 3)
            {
                return Language.StringByID(R.MyInternationalizationString.uTargetDeviceIsNotExsit);
            }
            else if (errorCode == 4)
            {
                return Language.StringByID(R.MyInternationalizationString.uUnKnowErrorAndResetAgain);
            }
            else if (errorCode == 5)
            {
                return Language.StringByID(R.MyInternationalizationString.uDataTransmissionFailAndResetAgain);
            }

            return null;
        }

        /// <summary>
        /// Account login out
        /// </summary>
        public bool IsAccountLoginOut()
        {
            // The account counts as logged out when the configured home id is empty.
            return Common.Config.Instance.HomeId == string.Empty;
        }

        /// <summary>
        /// Check secondary security
        /// </summary>
        public void CheckSecondarySecurity(Action SuccessAction, Action NotSettionAction = null)
        {
            // Uses the standard localized titles for the fingerprint, password and gesture
            // prompts.
            CheckSecondarySecurity(Language.StringByID(R.MyInternationalizationString.uTouchIDCheck), 
                Language.StringByID(R.MyInternationalizationString.uPasswordAuthentication), 
                Language.StringByID(R.MyInternationalizationString.uGestureAuthentication),
                SuccessAction, NotSettionAction);
        }
        /// <summary>
        /// Check secondary security
        /// </summary>
        public void CheckSecondarySecurity(string i_TouchText,string i_PasswordText, string i_GestureText, Action SuccessAction, Action NotSettionAction = null)
        {
            // Clears any earlier fingerprint handlers, so a result from an earlier check cannot
            // run this check's actions.
            TouchIDUtils.Instance.OnRENVETOTouchIDStateBackEvent = null;
            TouchIDUtils.TouchIDSupperType supportType = TouchIDUtils.getTouchIDSupperType();

            if (supportType == TouchIDUtils.TouchIDSupperType.TouchIDType && UserCenterResourse.AccountOption.FingerprintAuthentication)
            {
                TouchIDUtils.Instance.OnRENVETOTouchIDStateBackEvent += (object sender2, TouchIDUtils.TouchIDState e2) =>
                {
                    // On success the action runs once, and the handler is removed so later
                    // fingerprint events do nothing.
                    if (e2 == TouchIDUtils.TouchIDState.Success)
                    {
                        SuccessAction?.Invoke();
                        SuccessAction = null;

                        TouchIDUtils.Instance.OnRENVETOTouchIDStateBackEvent = null;
                    }
                    else if (e2 == TouchIDUtils.TouchIDState.Failed)
                    {
                        // A failed fingerprint falls back to the password form, then the gesture
                        // form, and otherwise shows a tip. The handler stays attached on failure.
                        if (!string.IsNullOrEmpty(UserCenterResourse.AccountOption.PswAuthentication))
                        {
                            PswSecondarySecurityForm pswSecondarySecurityForm = new PswSecondarySecurityForm();
                            pswSecondarySecurityForm.AddForm(i_TouchText, i_PasswordText, i_GestureText, SuccessAction);
                        }
                        else if (!string.IsNullOrEmpty(UserCenterResourse.AccountOption.GestureAuthentication))
                        {
                            PswGestureSecirityForm pswSF = new PswGestureSecirityForm();
                            pswSF.AddForm(i_TouchText, i_PasswordText, i_GestureText, SuccessAction);
                        }
                        else
                        {
                            ShowMsgControl messageText3 = new ShowMsgControl(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uPasswordAuthenticationNotSettion));
                            messageText3.Show();
                        }
                    }
                };
                TouchIDUtils.Instance.showTouchIDWithDescribe(null, null);
                // When fingerprint is used, NotSettionAction is never invoked.
                NotSettionAction = null;
            }
            else
            {
                // Without fingerprint, the password form takes priority over the gesture form.
                if (!string.IsNullOrEmpty(UserCenterResourse.AccountOption.PswAuthentication))
                {
                    PswSecondarySecurityForm pswSecondarySecurityForm = new PswSecondarySecurityForm();
                    pswSecondarySecurityForm.AddForm(i_TouchText,i_PasswordText,i_GestureText, SuccessAction);
                    NotSettionAction = null;
                    return;
                }

                if (!string.IsNullOrEmpty(UserCenterResourse.AccountOption.GestureAuthentication))
                {
                    PswGestureSecirityForm pswSF = new PswGestureSecirityForm();
                    pswSF.AddForm(i_TouchText, i_PasswordText, i_GestureText, SuccessAction);
                    NotSettionAction = null;
                    return;
                }

                SuccessAction = null;
                // Reached only when neither a password nor a gesture is set; SuccessAction is not
                // called.
                NotSettionAction?.Invoke();
                NotSettionAction = null;
            }
        }
    }
}
