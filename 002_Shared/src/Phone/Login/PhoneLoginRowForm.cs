/*
 * Builds an account row for the login screen that is itself the frame. Init sizes and places this
 * object, adds it to the given parent, and fills it with an icon, a numeric-keyboard input
 * prefilled with the account, and a thin underline. While the input has focus, the underline
 * becomes 2 pixels high in the selected color. On losing focus it returns to 1 pixel in gray.
 */
using Shared.Common;
using Shared.Phone.UserCenter;
namespace Shared.Phone.Login
{

    public class PhoneLoginRowForm : FrameLayoutBase
    {
        /// <summary>
        /// Design size used both for the icon's square side and for the input's height.
        /// </summary>
        int Button_Height = 92;

        public EditText AccountET;
        Button accountLine;

        public void Init(FrameLayout frameLayout, FrameLayout parFL, string account, int x, int y)
        {
            X = Application.GetRealWidth(x);
            Y = Application.GetRealHeight(y);
            Width = Application.GetRealWidth(884);
            Height = Application.GetRealHeight(138);
            BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor;
            // Unlike PhoneRowForm, this row adds itself to frameLayout rather than a separate
            // child frame, after taking x and y in design units.
            frameLayout.AddChidren(this);

            var chatBtn = new Button
            {
                X = Application.GetRealWidth(69),
                Width = GetPictrueRealSize(Button_Height),
                Height = GetPictrueRealSize(Button_Height),
                Gravity = Gravity.CenterVertical,
                UnSelectedImagePath = "Account/Account.png",
            };
            AddChidren(chatBtn);

            AccountET = new EditText
            {
                X = Application.GetRealWidth(193),
                Width = Application.GetRealWidth(600),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.CenterVertical,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputPhoneNum),
                PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,//置1为灰色水印提示，置0为正文色，水印提示颜色
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                Text = account,
                TextAlignment = TextAlignment.Left,
                TextSize = 14,
                IsNumberKeyboardType = true,
            };
            AddChidren(AccountET);

            accountLine = new Button
            {
                Y = Application.GetRealHeight(138) - 2,
                Width = Application.GetRealWidth(884),
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor
            };
            AddChidren(accountLine);

            AccountET.FoucsChanged += Text_FoucesChangeEvent;
        }

        private void Text_FoucesChangeEvent(object sender, FocusEventArgs focusEvent)
        {
            // Only the underline's color and height change with focus; the input itself is left as
            // it is.
            if (focusEvent.Focus)
            {
                // 改变输入框上下线的样式；
                accountLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                accountLine.Height = 2;
            }
            else
            {
                // 改变输入框上下线的样式；
                accountLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                accountLine.Height = 1;
            }
        }

    }
}
