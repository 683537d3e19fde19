/*
 * Shows a registration-success card and, after a two-second pause on a worker thread, signs in
 * with the new account and password. The login call runs on a worker thread, and UI work is sent
 * back to the main thread. Before the call, the loading indicator is shown. After a successful
 * login, this page and the pages tagged "Register" and "Login" are removed; after a failed one, a
 * new login form is opened with the account prefilled. A non-empty OpenID is bound to the account
 * right after a successful login.
 */
using System.Text;
using System.Threading;

using Newtonsoft.Json;
using Shared.Common;
using static Shared.Common.SendDataToServer;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;

namespace Shared.Phone.Login
{
    /// <summary>
    /// 注册成功页面
    /// </summary>
    public class AccountRegisterSuccess : FrameLayout
    {
        /// <summary>
        /// OpenID defaults to empty, which makes the later binding step a no-op.
        /// </summary>
        public void ShowForm(string account, string password, string OpenID = "")
        {
            // 背景
            var background = new FrameLayout();
            background.BackgroundColor = ZigbeeColor.Current.GXCDailogBackGroundColor;
            AddChidren(background);

            // 头部的
            var headFL = new FrameLayout
            {
                Y = Application.GetRealHeight(527),
                Width = Application.GetRealWidth(688),
                Height = Application.GetRealHeight(274),
                Gravity = Gravity.CenterHorizontal,
                BackgroundColor = ZigbeeColor.Current.GXCBlackBackgroundColor,
            };
            // Head and body share width 688, and the body starts at headFL.Bottom. Rounding only
            // the head's top corners and the body's bottom corners makes them look like one card,
            // 274 + 579 = 853 design units tall.
            headFL.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            AddChidren(headFL);

            // 内容
            var bodyFL = new FrameLayout
            {
                Y = headFL.Bottom,
                Width = Application.GetRealWidth(688),
                Height = Application.GetRealHeight(579),
                Gravity = Gravity.CenterHorizontal,
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor,
            };
            bodyFL.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerBottomLeft | RENVETOUtils.RectCornerBottomRight);
            AddChidren(bodyFL);

            // The picture at y 648 overlaps the head, which starts at 527.
            var image = new PicViewControl(294, 316, true)
            {
                Y = Application.GetRealHeight(648),
                Gravity = Gravity.CenterHorizontal,
                UnSelectedImagePath = "Account/Cat.png",
            };
            AddChidren(image);

            var accountControl = new NormalViewControl(500, 80, true)
            {
                Y = image.Bottom,
                Gravity = Gravity.CenterHorizontal,
                Text = account,
                TextColor = ZigbeeColor.Current.GXCTextGrayColor2,
                TextAlignment = TextAlignment.Center,
            };
            AddChidren(accountControl);

            var welcomeTextView = new NormalViewControl(500, 80, true)
            {
                Y = Application.GetRealHeight(1143),
                Gravity = Gravity.CenterHorizontal,
                TextID = R.MyInternationalizationString.RegisterSuccessTip,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor2,
                TextAlignment = TextAlignment.Center,
                TextSize = 16,
                IsBold = true,
            };
            AddChidren(welcomeTextView);

            var welcomeTextView2 = new NormalViewControl(500, 80, true)
            {
                Y = welcomeTextView.Bottom + Application.GetRealHeight(15),
                Gravity = Gravity.CenterHorizontal,
                TextID = R.MyInternationalizationString.WillAutoLogin,
                TextColor = ZigbeeColor.Current.GXCTextGrayColor,
                TextAlignment = TextAlignment.Center,
            };
            AddChidren(welcomeTextView2);

            // The pause gives about two seconds to read the message before login starts; it runs
            // on a worker thread so the UI is not blocked.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                Thread.Sleep(2000);

                // 直接登陆，
                LoginByAccountAndPsw(account, password, OpenID);
            }, ShowErrorMode.YES);
        }

        private void LoginByAccountAndPsw(string account, string password, string OpenID = "")
        {
            // Loading is started on the main thread, and the login call then runs on another
            // worker thread so the indicator can be drawn meanwhile.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                CommonPage.Loading.Start(Language.StringByID(R.MyInternationalizationString.Logining));
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    int result = HomePage.Instance.LoginByPWDAsync(account, password, "", 0);

                    // Only a result of 1 counts as success; every other value takes the failure
                    // branch.
                    if (result == 1)
                    {
                        // 将用户的openID 和 account绑定
                        if (!string.IsNullOrEmpty(OpenID))
                        {
                            // Reads Config.Instance.Guid after the login call has returned, so the
                            // binding uses whatever guid is stored at that point.
                            BindAuthUser(Config.Instance.Guid, OpenID);
                        }

                        var homeList = RenvetoResidenceLogic.Current.GetHomeListsFromDb(false);

                        // Its boolean result decides below whether UserPage is refreshed.
                        var isReloadDevice = UserCenterLogic.InitUserCenterMenmoryAndThread(true);
                        ZigBee.Common.Application.Init();

                        // All view changes go back to the main thread. Removing by tag also closes
                        // the registration page, whose Tag is "Register", and any login page.
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            CommonPage.Loading.Hide();
                            RemoveFromParent();
                            CommonPage.Instance.RemoveViewByTag("Register");
                            CommonPage.Instance.RemoveViewByTag("Login");

                            if (isReloadDevice)
                            {
                                UserPage.Instance.ReFreshControl();
                            }
                        }, ShowErrorMode.YES);
                    }
                    else
                    {
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            CommonPage.Loading.Hide();
                            // Resets the stored login time to a fixed value and saves it before
                            // offering manual login with the account filled in.
                            Config.Instance.LoginDateTime = new System.DateTime(1970, 1, 1);
                            Config.Instance.Save();
                            var accountLoginForm = new AccountLoginForm();
                            CommonPage.Instance.AddChidren(accountLoginForm);
                            accountLoginForm.ShowForm(account);
                        }, ShowErrorMode.YES);
                    }
                }, ShowErrorMode.YES);
            }, ShowErrorMode.YES);
        }
        /// <summary>
        /// 将账号和openID绑定
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="openId"></param>
        void BindAuthUser(string guid, string openId)
        {
            var bindAuthUser = new BindAuthUser();
            bindAuthUser.AccountGuid = guid;
            bindAuthUser.OpenID = openId;
            // The request body is this object serialized to JSON and encoded as UTF-8; the return
            // value of the request call is not used here.
            var json = JsonConvert.SerializeObject(bindAuthUser);
            // 发送
            CommonPage.Instance.RequestHttpsZigbeeAsync("ZigbeeUsers/BindAuthUserToAccount", Encoding.UTF8.GetBytes(json), 5);
        }
    }
}
