/*
 * Shows a password-reset success card with a login button. Tapping the button removes the views
 * tagged "Forgot" and "Login" and then opens a new login form with an empty account. Because this
 * page's own Tag is "Forgot", the same call also removes this page.
 */
using Shared.Common;

namespace Shared.Phone.Login
{
    /// <summary>
    /// 重置密码成功页面
    /// </summary>
    public class AccountResetPWDSuccess : FrameLayout
    {
        public AccountResetPWDSuccess()
        {
            // The "Forgot" tag is what the login button below uses to remove this page together
            // with any other views that carry it.
            Tag = "Forgot";
        }

        public void Show()
        {
            // 背景
            var background = new FrameLayout
            {
                BackgroundColor = ZigbeeColor.Current.GXCDailogBackGroundColor,
            };
            AddChidren(background);

            // 内容
            var bodyFL = new FrameLayout
            {
                Y = Application.GetRealHeight(576),
                Width = Application.GetRealWidth(827),
                Height = Application.GetRealHeight(904),
                Gravity = Gravity.CenterHorizontal,
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor,
                Radius = (uint)Application.GetRealHeight(20),
            };
            // The card spans y 576 to 1480. The picture, text lines and button below are added to
            // this page, not to the card, at y positions that fall inside it.
            AddChidren(bodyFL);

            // 成功的图片
            var changePwdSuccessBtn = new Button
            {
                Y = Application.GetRealHeight(657),
                Width = Application.GetMinReal(346),
                Height = Application.GetMinReal(346),
                Gravity = Gravity.CenterHorizontal,
                UnSelectedImagePath = "Account/ChangeSuccess.png",
            };
            AddChidren(changePwdSuccessBtn);

            // The two text lines stack under the picture using its Bottom plus 35 design units,
            // then the first line's Bottom plus 15.
            var resendconfirmEmailBtn = new Button
            {
                Y = changePwdSuccessBtn.Bottom + Application.GetRealHeight(35),
                Width = Application.GetRealWidth(500),
                Height = Application.GetRealHeight(80),
                Gravity = Gravity.CenterHorizontal,
                TextID = R.MyInternationalizationString.ResetSuccess,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                TextSize = 16,
            };
            AddChidren(resendconfirmEmailBtn);

            var resetPWDAndAccountBtn = new Button
            {
                Y = resendconfirmEmailBtn.Bottom + Application.GetRealHeight(15),
                Width = Application.GetRealWidth(700),
                Height = Application.GetRealHeight(80),
                Gravity = Gravity.CenterHorizontal,
                TextID = R.MyInternationalizationString.ResetScucessPleaseLogin,
                TextColor = ZigbeeColor.Current.GXCTextGrayColor,
                TextSize = 14,
            };
            AddChidren(resetPWDAndAccountBtn);

            var gobackLoginBtn = new Button
            {
                Y = Application.GetRealHeight(1284),
                Width = Application.GetRealWidth(688),
                Height = Application.GetRealHeight(127),
                Gravity = Gravity.CenterHorizontal,
                TextID = R.MyInternationalizationString.Login,
                TextSize = 15,
                TextColor = ZigbeeColor.Current.GXCTextGrayColor,
                SelectedTextColor = ZigbeeColor.Current.GXCTextWhiteColor,
                SelectedBackgroundColor = ZigbeeColor.Current.GXCButtonBlackSelectedColor,
                BackgroundColor = ZigbeeColor.Current.GXCButtonUnSelectedColor,
                Radius = (uint)Application.GetRealHeight(63),
                IsSelected = true,
            };
            // Starts in its selected colors, so it looks active without any input.
            AddChidren(gobackLoginBtn);
            gobackLoginBtn.MouseUpEventHandler += (sender, e) =>
            {
                // Removal failures are ignored, so the finally block always opens the login form.
                try
                {
                    // 移除忘记密码和登录页面
                    CommonPage.Instance.RemoveViewByTag("Forgot");
                    CommonPage.Instance.RemoveViewByTag("Login");
                }
                catch
                {
                }
                finally
                {
                    // 跳到登录页面
                    var accountLoginForm = new AccountLoginForm();
                    CommonPage.Instance.AddChidren(accountLoginForm);
                    // Passes an empty account, so the login form is not given an account to fill
                    // in.
                    accountLoginForm.ShowForm(string.Empty);
                }

            };
        }
    }
}
