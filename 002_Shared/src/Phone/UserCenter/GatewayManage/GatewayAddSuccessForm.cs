/*
 * Shows the screen that follows a successful gateway add: an icon, a message and two buttons that
 * each close the open forms. ShowForm sets the title, then InitMiddleFrame builds the body.
 */
using Android.Views;

namespace Shared.Phone.UserCenter.GatewayManage
{
    public class GatewayAddSuccessForm : EditorCommonForm
    {
        public void ShowForm()
        {
            // The title depends on whether the wired gateway search form is open; otherwise the
            // wireless setup title is used.
            if (UserCenterResourse.DicActionForm.ContainsKey("WiredGatewaySearchForm"))
            {
                SetTitleText(Language.StringByID(R.@string.ID_15048_线路添加成功));
            }
            else
            {
                SetTitleText(Language.StringByID(R.@string.ID_15610_无线网关配网成功));
            }
            InitMiddleFrame();
        }
        private void InitMiddleFrame()
        {
            // The body is cleared before any controls are added, so it starts empty each time
            // InitMiddleFrame runs.
            ClearBodyFrame();
            var iconView = new PicViewControl(452, 377);
            iconView.UnSelectedImagePath = "Gateway/AddGatewaySuccess.png";
            iconView.Gravity = Gravity.CenterHorizontal;
            // The Y offsets passed to Application.GetRealHeight rise through 369, 732, 1224 and
            // 1460, so the icon, message, back-home button and search button stack from top to
            // bottom.
            iconView.Y = Application.GetRealHeight(369);
            bodyFrameLayout.AddChidren(iconView);

            var contentView = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(85), false);
            contentView.IsBold = true;
            contentView.Y = Application.GetRealHeight(732);
            contentView.TextAlignment = TextAlignment.Center;
            contentView.TextSize = 20;
            // The message always uses the wireless resource, whichever title ShowForm chose.
            contentView.TextID = R.@string.ID_15902_恭喜您_无线网关配网完成;
            bodyFrameLayout.AddChidren(contentView);
            // The back-home button is a frame with a background image and a centred label. The
            // label is attached with ChidrenBindMode.BindEvent, and the click handler is
            // registered on the frame itself.
            FrameLayoutStatuControl backHome = new FrameLayoutStatuControl(0);
            backHome.UseClickStatu = false;
            backHome.Y = Application.GetRealHeight(1224);
            backHome.Gravity = Gravity.CenterHorizontal;
            backHome.Width = Application.GetRealWidth(746);
            backHome.Height = Application.GetRealHeight(184);
            backHome.BackgroundImagePath = "Item/BottomButtonGround.png";
            bodyFrameLayout.AddChidren(backHome);
            var backHomeLabel = new NormalViewControl(300, 65);
            backHomeLabel.IsBold = true;
            backHomeLabel.TextColor = UserCenterColor.Current.White;
            backHomeLabel.TextSize = 16;
            backHomeLabel.Y = Application.GetRealHeight(49);
            backHomeLabel.Gravity = Gravity.CenterHorizontal;
            backHomeLabel.TextAlignment = TextAlignment.Center;
            backHomeLabel.TextID = R.@string.ID_15900_回到设备添加;
            backHome.AddChidren(backHomeLabel, ChidrenBindMode.BindEvent);
            backHome.ButtonClickEvent += (sender, e) =>
            {
                // Passes NewGateWayMenuSelectForm as the form name. The search button below passes
                // null instead, and both pass true as the second argument.
                UserCenterLogic.CloseAllOpenForm("NewGateWayMenuSelectForm", true);
            };

            BottomClickButton toSearch = new BottomClickButton(688);
            toSearch.TextID = R.@string.ID_15901_重新搜索;
            toSearch.Y = Application.GetRealHeight(1460);
            bodyFrameLayout.AddChidren(toSearch);
            toSearch.ButtonClickEvent += (sender, e) =>
            {
                // Uses the same call as the back-home button but passes null rather than a form
                // name.
                UserCenterLogic.CloseAllOpenForm(null, true);
            };
        }
    }
}
