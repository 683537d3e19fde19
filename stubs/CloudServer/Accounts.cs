// Stand-in for the app's cloud server: accounts (ZigbeeUsers/...): register by phone or e-mail with a
// verification code, sign-in by password or by code, forgotten password and reset, user name, head
// image, extra passwords, bound phone/e-mail, third-party sign-in. Codes go to stdout, not SMS/mail.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace CloudServerStandIn
{
    public static class Accounts
    {
        static State S => Program.S;

        public static void Register()
        {
            Program.Map("ZigbeeUsers/RegisterSendVerCode", RegisterSendVerCode, false);
            Program.Map("ZigbeeUsers/LoginSendVerCode", LoginSendVerCode, false);
            Program.Map("ZigbeeUsers/ForgetPassword", LoginSendVerCode, false);
            Program.Map("ZigbeeUsers/ValidatorCode", ValidatorCode, false);
            Program.Map("ZigbeeUsers/ValidataCodeAndRegisterAccount", RegisterAccount, false);
            Program.Map("ZigbeeUsers/Login", Login, false);
            Program.Map("ZigbeeUsers/LoginValidCode", LoginValidCode, false);
            Program.Map("ZigbeeUsers/ResetPassword", ResetPassword, false);
            Program.Map("ZigbeeUsers/GetAreaCode", r => Reply.Ok(new JArray(S.AreaCodes)), false);
            Program.Map("ZigbeeUsers/UpdatePassword", UpdatePassword);
            Program.Map("ZigbeeUsers/UpdateUserName", r => Change(() => r.Caller.UserName = r.Str("UserName")));
            Program.Map("ZigbeeUsers/UpdateHeadImage", r => string.IsNullOrEmpty(r.Str("Data")) ? Reply.Code("ParameterOrEmpty") : Change(() => r.Caller.HeadImage = r.Str("Data")));
            Program.Map("ZigbeeUsers/UpdatEexpandPwd", r => Change(() =>
            {
                r.Caller.GesturePwd = r.Str("ExpandPassword");
                r.Caller.StringPwd = r.Str("ExpandPassword1");
            }));
            Program.Map("ZigbeeUsers/GetAccountInfo", GetAccountInfo);
            Program.Map("ZigbeeUsers/GetSubAccountInfo", GetSubAccountInfo);
            Program.Map("ZigbeeUsers/BindAccount", BindAccount);
            Program.Map("ZigbeeUsers/SignOut", r => Reply.Ok());
            Program.Map("ZigbeeUsers/SignZigbeeNeedPushRegID", r => Change(() => r.Caller.RegID = r.Str("RegID")));
            Program.Map("ProcessRange/ReceiveAppLatAndLon", r => Change(() =>
            {
                r.Caller.Latitude = r.Str("Latitude");
                r.Caller.Longitude = r.Str("Longitude");
            }));
            Program.Map("ZigbeeUsers/InsertOrUpdateAuthUser", InsertOrUpdateAuthUser, false);
            Program.Map("ZigbeeUsers/BindAuthUserToAccount", BindAuthUserToAccount);
            Program.Map("ZigbeeUsers/GetUserAuthItem", r => Reply.Ok(JArray.FromObject(S.AuthUsers.Where(a => a.AccountGuid == r.Caller.Guid)
                .Select(a => new { a.Id, a.OpenID, a.AccessToken, a.RefreshToken, a.Platform, a.UserName }))));
            Program.Map("ZigbeeUsers/UnBindUserAuth", r =>
            {
                var au = S.AuthUsers.FirstOrDefault(a => a.Id == r.Str("ID") && a.AccountGuid == r.Caller.Guid);
                return au == null ? Reply.Code("NoRecord") : Change(() => au.AccountGuid = null);
            });
        }

        /// <summary>Applies a change, saves the state and answers Success</summary>
        public static Reply Change(Action change, object data = null)
        {
            change();
            S.Save();
            return Reply.Ok(data);
        }

        static string Key(string account)
        {
            return (account ?? string.Empty).Trim().ToLowerInvariant();
        }

        /// <summary>Makes a new code for the account and prints it in place of the SMS or mail</summary>
        static Reply SendCode(string account)
        {
            var rnd = new Random();
            var code = new VerCode { Account = Key(account), Code = rnd.Next(0, 1000000).ToString("D6"), CreatedUtc = DateTime.UtcNow };
            S.Codes.RemoveAll(c => c.Account == code.Account);
            S.Codes.Add(code);
            S.Save();
            Console.WriteLine("VERIFICATION CODE for " + account.Trim() + ": " + code.Code);
            return Reply.Ok();
        }

        /// <summary>null when the code is right, else the state code to answer</summary>
        static string CheckCode(string account, string code)
        {
            var vc = S.Codes.FirstOrDefault(c => c.Account == Key(account) && (DateTime.UtcNow - c.CreatedUtc).TotalMinutes < 30);
            if (vc == null) return "NoRecord";
            return vc.Code == (code ?? string.Empty).Trim() ? null : "ValidCodeAndPhoneNoEqual";
        }

        static bool Verified(string account)
        {
            var vc = S.Codes.FirstOrDefault(c => c.Account == Key(account));
            return vc?.VerifiedUtc != null && (DateTime.UtcNow - vc.VerifiedUtc.Value).TotalMinutes < 30;
        }

        static object RegisterSendVerCode(Req r)
        {
            string account = r.Str("Account");
            if (account.Trim() == string.Empty) return Reply.Code("ParameterOrEmpty");
            if (S.FindAccount(account) != null) return Reply.Code("Exist");
            return SendCode(account);
        }

        static object LoginSendVerCode(Req r)
        {
            string account = r.Str("Account");
            if (account.Trim() == string.Empty) return Reply.Code("ParameterOrEmpty");
            if (S.FindAccount(account) == null) return Reply.Code("AccountNoExists");
            return SendCode(account);
        }

        static object ValidatorCode(Req r)
        {
            string account = r.Str("Account");
            if (account.Trim() == string.Empty || r.Str("Code").Trim() == string.Empty) return Reply.Code("ParameterOrEmpty");
            string err = CheckCode(account, r.Str("Code"));
            if (err != null) return Reply.Code(err);
            return Change(() => S.Codes.First(c => c.Account == Key(account)).VerifiedUtc = DateTime.UtcNow);
        }

        static object RegisterAccount(Req r)
        {
            string account = r.Str("Account").Trim();
            string pwd = r.Str("Password");
            if (account == string.Empty || pwd == string.Empty || r.Str("Code").Trim() == string.Empty) return Reply.Code("ParameterOrEmpty");
            if (pwd != r.Str("EnterPassword")) return Reply.Code("PwdNoConfirm");
            if (S.FindAccount(account) != null) return Reply.Code("Exist");
            string err = CheckCode(account, r.Str("Code"));
            if (err != null) return Reply.Code(err);
            var acc = new Account
            {
                Guid = State.NewId(),
                UserId = S.NextUserId++,
                Md5Pwd = Program.Md5(pwd),
                AreaCode = r.Int("AreaCode", 86).ToString(),
                CreatedOnUtc = State.Now()
            };
            if (account.Contains("@")) acc.Email = account; else acc.Phone = account;
            S.Codes.RemoveAll(c => c.Account == Key(account));
            return Change(() => S.Accounts.Add(acc));
        }

        /// <summary>The sign-in answer (UserLoginRes)</summary>
        static Reply LoginReply(Account acc, string account)
        {
            Emq.SignedIn(acc);
            return Reply.Ok(new JObject
            {
                ["Token"] = State.NewId(),
                ["UserID"] = acc.UserId,
                ["Account"] = account,
                ["MainUserId"] = acc.UserId,
                ["MqttKey"] = string.Empty,
                ["ZigbeeMqttBrokerLoadSubDomain"] = string.Empty,
                ["ConnectZigbeeMqttClientId"] = string.Empty,
                ["ConnectZigbeeMqttBrokerPwd"] = string.Empty,
                ["MD5PWD"] = acc.Md5Pwd,
                ["Guid"] = acc.Guid
            });
        }

        static object Login(Req r)
        {
            string account = r.Str("Account").Trim();
            if (account == string.Empty || r.Str("Password") == string.Empty) return Reply.Code("ParameterOrEmpty");
            var acc = S.FindAccount(account);
            if (acc == null) return Reply.Code("AccountNoExists");
            if (acc.Md5Pwd != Program.Md5(r.Str("Password"))) return Reply.Code("UserNameOrPwdError");
            return LoginReply(acc, account);
        }

        static object LoginValidCode(Req r)
        {
            string account = r.Str("Account").Trim();
            if (account == string.Empty || r.Str("Code").Trim() == string.Empty) return Reply.Code("ParameterOrEmpty");
            var acc = S.FindAccount(account);
            if (acc == null) return Reply.Code("AccountNoExists");
            string err = CheckCode(account, r.Str("Code"));
            if (err != null) return Reply.Code(err);
            S.Codes.RemoveAll(c => c.Account == Key(account));
            S.Save();
            return LoginReply(acc, account);
        }

        /// <summary>A new password for an account whose code was checked (ZigbeeUsers/ValidatorCode) just before</summary>
        static object ResetPassword(Req r)
        {
            string account = r.Str("Account").Trim();
            string pwd = r.Str("Password");
            if (account == string.Empty || pwd == string.Empty) return Reply.Code("ParameterOrEmpty");
            if (pwd != r.Str("AgainPassword")) return Reply.Code("PwdNoConfirm");
            var acc = S.FindAccount(account);
            if (acc == null) return Reply.Code("AccountNoExists");
            if (!Verified(account)) return Reply.Code("Fail");
            if (acc.Md5Pwd == Program.Md5(pwd)) return Reply.Code("NewPasswordAndOldPasswordEqual");
            S.Codes.RemoveAll(c => c.Account == Key(account));
            return Change(() => acc.Md5Pwd = Program.Md5(pwd));
        }

        static object UpdatePassword(Req r)
        {
            string pwd = r.Str("Password");
            if (pwd == string.Empty) return Reply.Code("ParameterOrEmpty");
            if (r.Caller.Md5Pwd != Program.Md5(r.Str("OldPassword"))) return Reply.Code("OldPwdNoYes");
            if (r.Caller.Md5Pwd == Program.Md5(pwd)) return Reply.Code("NewPasswordAndOldPasswordEqual");
            return Change(() => r.Caller.Md5Pwd = Program.Md5(pwd));
        }

        static object GetAccountInfo(Req r)
        {
            var a = r.Caller;
            return Reply.Ok(new JObject
            {
                ["Account"] = a.Phone != string.Empty ? a.Phone : a.Email,
                ["UserName"] = a.UserName,
                ["DistributedMark"] = a.Guid,
                ["Email"] = a.Email,
                ["Phone"] = a.Phone,
                ["AreaCode"] = a.AreaCode,
                ["GesturePwd"] = a.GesturePwd,
                ["StringPwd"] = a.StringPwd,
                ["HeadImage"] = a.HeadImage
            });
        }

        static object GetSubAccountInfo(Req r)
        {
            var a = S.FindAccount(r.Str("Account"));
            if (a == null) return Reply.Code("AccountNoExists");
            return Reply.Ok(new JObject
            {
                ["Account"] = r.Str("Account").Trim(),
                ["UserName"] = a.UserName,
                ["DistributedMark"] = a.Guid,
                ["Email"] = a.Email,
                ["Phone"] = a.Phone,
                ["HeadImage"] = a.HeadImage
            });
        }

        /// <summary>Binds a new phone number or e-mail (its code checked just before) to the caller</summary>
        static object BindAccount(Req r)
        {
            string account = r.Str("Account").Trim();
            if (account == string.Empty) return Reply.Code("ParameterOrEmpty");
            var other = S.FindAccount(account);
            if (other != null && other != r.Caller) return Reply.Code("Exist");
            if (!Verified(account)) return Reply.Code("Fail");
            S.Codes.RemoveAll(c => c.Account == Key(account));
            return Change(() =>
            {
                if (account.Contains("@")) r.Caller.Email = account; else r.Caller.Phone = account;
            });
        }

        /// <summary>Third-party sign-in: stores the authorised user; signs in when it is bound to an account</summary>
        static object InsertOrUpdateAuthUser(Req r)
        {
            string openId = r.Str("OpenID");
            if (openId == string.Empty) return Reply.Code("ParameterOrEmpty");
            var au = S.AuthUsers.FirstOrDefault(a => a.OpenID == openId);
            if (au == null)
            {
                au = new AuthUser { Id = State.NewId(), OpenID = openId };
                S.AuthUsers.Add(au);
            }
            au.AccessToken = r.Str("AccessToken");
            au.RefreshToken = r.Str("RefreshToken");
            au.UserName = r.Str("UserName");
            S.Save();
            var acc = au.AccountGuid == null ? null : S.FindGuid(au.AccountGuid);
            if (acc == null) return Reply.Code("UserNoBindAccount");
            return LoginReply(acc, acc.Phone != string.Empty ? acc.Phone : acc.Email);
        }

        static object BindAuthUserToAccount(Req r)
        {
            string guid = r.Str("AccountGuid", "MGUID");
            var au = S.AuthUsers.FirstOrDefault(a => a.OpenID == r.Str("OpenID"));
            if (guid == string.Empty || au == null) return Reply.Code(guid == string.Empty ? "ParameterOrEmpty" : "NoExist");
            if (guid != r.Caller.Guid) return Reply.Code("AccountNoExists");
            return Change(() => au.AccountGuid = guid);
        }
    }
}
