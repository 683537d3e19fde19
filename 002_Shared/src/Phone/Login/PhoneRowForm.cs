/*
 * Builds a phone-number row inside a new child frame added to the given parent. The row holds a
 * country-code label, an input prefilled with the given account, and a thin underline. The label
 * text is read from CommonPage.PhoneZoneStr once, during Init. Focus on the input thickens and
 * recolors the underline, and losing focus restores it.
 */
using Shared.Common;
using Shared.Phone.UserCenter;
namespace Shared.Phone.Login
{

    public class PhoneRowForm : FrameLayoutBase
    {
        int Button_Height = 92;

        /// <summary>
        /// Public so the owning page can reach it; within this class it only displays the code.
        /// </summary>
        public Button PhoneZoneBtn;

        public EditText AccountET;
        Button accountLine;

        public void Init(FrameLayout frameLayout, FrameLayout parFL, string account, int x, int y)
        {
            // Unlike PhoneLoginRowForm, this class does not place itself. Everything goes into
            // childFL, which is positioned at x and y in design units.
            var childFL = new FrameLayout
            {
                X = Application.GetRealWidth(x),
                Y = Application.GetRealHeight(y),
                Width = Application.GetRealWidth(884),
                Height = Application.GetRealHeight(138),
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor,
            };
            frameLayout.AddChidren(childFL);

            // The label reads "+" followed by PhoneZoneStr, so "86" shows "+86", and it is drawn
            // in the placeholder color.
            PhoneZoneBtn = new Button
            {
                X = Application.GetRealWidth(29),
                Width = Application.GetRealWidth(150),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.CenterVertical,
                TextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,
                Text = ("+" + CommonPage.PhoneZoneStr),
                TextAlignment = TextAlignment.Center,
                TextSize = 14,
            };
            childFL.AddChidren(PhoneZoneBtn);

            // Starts with the account passed in. AccountRegister passes its stored account, which
            // is empty after a phone/email switch.
            AccountET = new EditText
            {
                X = Application.GetRealWidth(222),
                Width = Application.GetRealWidth(600),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.CenterVertical,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputPhoneNum),
                PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,//置1为灰色水印提示，置0为正文色，水印提示颜色
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                Text = account,
                TextAlignment = TextAlignment.Left,
                TextSize = 14,
            };
            childFL.AddChidren(AccountET);

            // Placed 2 pixels above the bottom of the 138-unit row, so the 2-pixel focus line
            // still fits inside it.
            accountLine = new Button
            {
                Y = Application.GetRealHeight(138) - 2,
                Width = Application.GetRealWidth(884),
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor
            };
            childFL.AddChidren(accountLine);

            AccountET.FoucsChanged += Text_FoucesChangeEvent;
        }

        private void Text_FoucesChangeEvent(object sender, FocusEventArgs focusEvent)
        {
            // Focus sets a 2-pixel line in the selected color; losing it returns the line to 1
            // pixel in gray.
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
