/*
 * Builds one row 160 high with a left label showing the localized type text, a right-aligned title
 * whose text the caller sets, an image button showing next.png, a bottom divider line and a click
 * target of the same height. The views are public instance fields created with the object. Callers
 * can set titleBtn.Text or hook clickviewBtn, and Show attaches everything to frameLayout and
 * returns it.
 */
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using static Android.Widget.TextView;

namespace Shared.Phone.Device.Logic.LogicView
{
    /// <summary>
    /// 类型选择视图
    /// </summary>
    public class TypeView
    {
        /// <summary>
        /// 显示视图
        /// </summary>
        /// <returns></returns>
        public FrameLayout Show()
        {
            // In horizontal layout the label runs from 58 to 323 and the title from 323 to 953.
            // The image starts at 965 with a width of 58, and its height also comes from
            // GetRealWidth so it stays square. The divider runs from 58 across 965.
            frameLayout.AddChidren(textBtn);
            frameLayout.AddChidren(titleBtn);
            frameLayout.AddChidren(backBtn);
            // The divider's Y is computed when Show runs, so it sits on the bottom pixel row of
            // whatever height frameLayout has at that moment.
            lineBtn.Y = frameLayout.Height - 1;
            frameLayout.AddChidren(lineBtn);
            // clickviewBtn is added after all the other children and matches the row's height.
            frameLayout.AddChidren(clickviewBtn);
            return frameLayout;
        }

        /// <summary>
        /// 根视图
        /// </summary>
        public FrameLayout frameLayout = new FrameLayout
        {
            Height = Application.GetRealHeight(160),
            BackgroundColor = Common.ZigbeeColor.Current.LogicBlankBackgroundColor
        };

        /// <summary>
        /// 文本按钮
        /// </summary>
        public Button textBtn = new Button
        {
            X = Application.GetRealWidth(58),
            Y = Application.GetRealHeight(30),
            Text = Language.StringByID(Shared.R.MyInternationalizationString.type),
            TextAlignment = TextAlignment.CenterLeft,
            TextColor = Common.ZigbeeColor.Current.LogicTextBlackColor,
            Width = Application.GetRealWidth(265),
            Height = Application.GetRealHeight(130),
            TextSize=14
        };

        /// <summary>
        /// 标题按钮
        /// </summary>
        public Button titleBtn = new Button
        {
            Y = Application.GetRealHeight(30),
            X = Application.GetRealWidth(323),
            Height = Application.GetRealHeight(130),
            Width = Application.GetRealWidth(630),
            TextAlignment = TextAlignment.CenterRight,
            TextColor = Common.ZigbeeColor.Current.LogicTextBlackColor,
            TextSize = 14
        };

        /// <summary>
        /// 返回按钮
        /// </summary>
        public Button backBtn = new Button
        {
            X=Application.GetRealWidth(953)+Application.GetRealWidth(12),
            Y=Application.GetRealHeight(66),
            Width=Application.GetRealWidth(58),
            Height=Application.GetRealWidth(58),
            UnSelectedImagePath= "ZigeeLogic/next.png",
        };

        /// <summary>
        /// 横线按钮
        /// </summary>
        public Button lineBtn = new Button
        {
            Width = Application.GetRealWidth(965),
            Height = 1,
            X = Application.GetRealWidth(58),
            BackgroundColor = Common.ZigbeeColor.Current.LogicRowLayoutLineColor
        };

        /// <summary>
        /// 单击按钮
        /// </summary>
        public Button clickviewBtn = new Button
        {
            Height = Application.GetRealHeight(160)
        };
    }
}
