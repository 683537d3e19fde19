/*
 * Builds the app's root page and decides at startup whether to enter the app or show the login
 * form. InitPage mounts the UserPage tab shell, then either re-validates stored credentials on a
 * background thread or opens AccountLoginForm straight away. LoginByPWDAsync posts the credentials
 * to the cloud, copies the returned account data into Config and maps the server state to a small
 * integer code. That code decides the path: 1 or 2 initialise the user center and refresh the tabs
 * on the main thread, anything else clears the login time and brings up the login form.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Phone.Category;
using Shared.Phone.Login;
using Shared.Phone.MainPage;
using Shared.Phone.UserCenter;
using Shared.Phone.UserCenter.UserMain;
using Shared.R;
using ZigBee.Common;
using static Shared.Common.CommonPage;

namespace Shared.Phone.UserView
{
    public class HomePage : PageLayout
    {
        /// <summary>
        /// Backing field for Instance; created on first access and reused afterwards.
        /// </summary>
        static HomePage homePage;

        public static HomePage Instance
        {
            get
            {
                if (homePage == null)
                    homePage = new HomePage()
                    {
                        IsShowPoint = false
                    };
                return homePage;
            }
        }

        /// <summary>
        /// Safe to call repeatedly: once UserPage has been added, later calls return at the
        /// child-count check.
        /// </summary>
        public void InitPage()
        {
            if (ChildrenCount > 0)
            {
                return;
            }
            AddChidren(UserPage.Instance);
            UserPage.Instance.InitPage();

            // When the pager settles on page e, every page after it is removed, so going back
            // discards pages pushed later; for example, with 3 children and e = 0, children 2 and
            // 1 are removed in turn.
            PageChange += (PageLayout sender, int e) =>
            {
                while (e < ChildrenCount - 1)
                    GetChildren(ChildrenCount - 1).RemoveFromParent();
                if (e == 0)
                    ScrollEnabled = true;
            };

            //如果之前已经有账户密码登录过，这里则自动登录,这里要注意家居APP的未登录状态和退出登录状态是不一样的
            if (Config.Instance.IsLogin)
            {

                // The spinner stays up until one of the main-thread callbacks below hides it.
                CommonPage.Loading.Start();
                //首先去云端确认帐号是否真正存在，而且匹配用户信息            
                RenvetoThreadLogic.Current.RunThread(new Action(() =>
                {
                    //如果账号密码不存在 要弹出登录界面
                    int result = 0;
                    //从云端获取用户数据
                    result = LoginByPWDAsync(Config.Instance.Account, Config.Instance.Password);

                    //登录成功
                    if (result == 1 || result == 2)
                    {
                        // Reached for a confirmed login (1) and also for a network failure (2), so
                        // an unreachable server still lets a stored login into the app; only 0 or
                        // -1 fall through to the login form.
                        List<string> lsLocationHomeID = RenvetoResidenceLogic.Current.GetHomeListsFromDb(true);

                        //初始化，软件权限和用户权限赋值
                        bool r = UserCenterLogic.InitUserCenterMenmoryAndThread(true);

                        ZigBee.Common.Application.Init();

                        // UI changes are posted back to the main thread; the tabs are rebuilt only
                        // when user center initialisation returned true.
                        RenvetoThreadLogic.Current.RunMain(new Action(() =>
                        {
                            CommonPage.Instance.RemoveViewByTag("Login");
                            CommonPage.Loading.Hide();
                            if (r)
                                UserPage.Instance.ReFreshControl();

                        }), ShowErrorMode.YES);
                    }
                    else
                    {
                        // Resetting the login time to the epoch and saving it marks the stored
                        // session as stale before the login form appears.
                        Config.Instance.LoginDateTime = new DateTime(1970, 1, 1);
                        Config.Instance.Save();
                        RenvetoThreadLogic.Current.RunMain(new Action(() =>
                        {
                            //关闭动画
                            CommonPage.Loading.Hide();
                            CommonPage.Instance.RemoveViewByTag("Login");

                            AccountLoginForm ut = new AccountLoginForm();
                            CommonPage.Instance.AddChidren(ut);
                            ut.ShowForm();
                        }), ShowErrorMode.YES);
                    }
                }), ShowErrorMode.YES);
            }
            else
            {
                // No stored login, so the login form is shown directly without contacting the
                // server.
                AccountLoginForm ut = new AccountLoginForm();
                CommonPage.Instance.AddChidren(ut);
                ut.ShowForm();

            }


        }

        //登录
        public int LoginByPWDAsync(string account, string password, string source = "", int company = 0)
        {
            //Ret 0账户密码错误 1登录成功 2网络错误
            int ret = -1;
            // Runs synchronously on the caller's thread and returns 1 on success, 2 when no
            // response arrives, 0 for the wrong-password, unknown-account and restricted states,
            // and -1 for any other state.
            Shared.Common.SendDataToServer.LoginObj LoginModel = new Shared.Common.SendDataToServer.LoginObj()
            {
                Account = account,
                Password = password
            };
            string ModelJsonString = JsonConvert.SerializeObject(LoginModel);

            Shared.Common.ResponseEntity.ResponsePack pack = CommonPage.Instance.RequestHttpsZigbeeAsync("ZigbeeUsers/Login", System.Text.Encoding.UTF8.GetBytes(ModelJsonString), 3);
            // A null response is treated as a network error (2) rather than a credential failure.
            if (pack == null)
                return 2;

            // Upper-casing the state makes the comparisons below independent of the server's
            // letter case.
            string state = pack.StateCode.ToUpper();
            if (state == "SUCCESS")
            {
                Shared.Common.ResponseEntity.UserLoginRes User = JsonConvert.DeserializeObject<Shared.Common.ResponseEntity.UserLoginRes>(pack.ResponseData.ToString());
                // Must run before Guid is overwritten two lines later, otherwise the comparison
                // would always be true.
                Config.Instance.TheSameLoginAccount = Config.Instance.Guid == User.Guid;
                Config.Instance.Account = User.Account;
                // The caller's plain password is stored, not a server value, so the auto-login in
                // InitPage can resend it.
                Config.Instance.Password = password;
                Config.Instance.MD5PWD = User.MD5PWD;
                Config.Instance.Guid = User.Guid;
                //更新本地登录时间
                Config.Instance.LoginDateTime = System.DateTime.Now;
                Config.Instance.LoginToken = User.Token;
                //因为登录等操作，register要重新发送(如果需要的话)
                CommonPage.Instance.PushRegID();
                ret = 1;
            }
            else if (state == "YOUDATANOISLOCALREGION")
            {
                Shared.Common.ResponseEntity.UserLoginLocalRegionRes Model = JsonConvert.DeserializeObject<Shared.Common.ResponseEntity.UserLoginLocalRegionRes>(pack.ResponseData.ToString());
                // The server redirected the account to another region: the shared host is switched
                // and the login is retried with the same arguments.
                Shared.Common.CommonPage.RequestHttpsHost = Model.RegionServer;
                return LoginByPWDAsync(account, password, source, company);
            }
            else if (state == "USERNAMEORPWDERROR")
            {
                ret = 0;
            }
            else if (state == "ACCOUNTNOEXISTS")
            {
                ret = 0;
            }
            else if (state == "BERESTRICT")
            {
                ret = 0;
            }

            // States not matched above leave ret at -1.
            return ret;
        }
    }
}
