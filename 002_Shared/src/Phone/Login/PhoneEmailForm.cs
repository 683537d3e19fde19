/*
 * Builds a two-button toggle over a background image for choosing phone or email, starting with
 * phone selected. The buttons are public so the owning page can attach tap handlers and change the
 * selection. Their Tags, "Phone" and "Email", are how a shared handler tells them apart.
 */
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.Login
{
    public class PhoneEmailForm : FrameLayoutBase
    {
        FrameLayout PhoneEmailFL;

        public Button SelectedPhone;
        public Button SelectedEmail;

        /// <summary>
        /// y is in design units and converted with GetRealHeight. height sets both buttons' height
        /// and, halved, their corner radius; 127 gives GetRealHeight(63) because integer division
        /// drops the remainder.
        /// </summary>
        public void Init(FrameLayout frameLayout,int y = 559, int width = 876, int height = 127)
        {
            PhoneEmailFL = new FrameLayout
            {
                Y = Application.GetRealHeight(y),
                Width = GetPictrueRealSize(905),
                Height = GetPictrueRealSize(170),
                Gravity = Gravity.CenterHorizontal,
            };
            frameLayout.AddChidren(PhoneEmailFL);

            var bgBtn = new Button
            {
                Width = GetPictrueRealSize(905),
                Height = GetPictrueRealSize(170),
                UnSelectedImagePath = "Account/PhoneEmail_White.png",
                Gravity = Gravity.CenterHorizontal,
            };
            PhoneEmailFL.AddChidren(bgBtn);

            // Phone starts selected and bold, and email starts unselected.
            SelectedPhone = new Button
            {
                X= Application.GetRealWidth(10),
                
                Width = GetPictrueRealSize(472),
                Height = GetPictrueRealSize(height),
                SelectedBackgroundColor = ZigbeeColor.Current.GXCButtonSelectedColor,
                TextID = R.MyInternationalizationString.PhoneNum,
                TextColor = ZigbeeColor.Current.GXCTextColor,
                SelectedTextColor = ZigbeeColor.Current.GXCTextWhiteColor,
                Radius = (uint)Application.GetRealHeight(height / 2),
                Tag = "Phone",
                IsSelected = true,
                IsBold = true,
                TextSize = 14,
            };
            PhoneEmailFL.AddChidren(SelectedPhone);

            SelectedEmail = new Button
            {
                X = GetPictrueRealSize(432),
                
                Width = GetPictrueRealSize(472),
                Height = GetPictrueRealSize(height),
                SelectedBackgroundColor = ZigbeeColor.Current.GXCButtonSelectedColor,
                TextID = R.MyInternationalizationString.Email,
                TextColor = ZigbeeColor.Current.GXCTextColor,
                SelectedTextColor = ZigbeeColor.Current.GXCTextWhiteColor,
                Radius = (uint)Application.GetRealHeight(height / 2),
                Tag = "Email",
                IsSelected = false,
                TextSize = 14,
            };
            PhoneEmailFL.AddChidren(SelectedEmail);
        }

        /// <summary>
        /// Besides setting the selected background on both buttons, this also puts the selection
        /// back on phone.
        /// </summary>
        public void SetSelectedColor(uint selectedColor)
        {
            SelectedPhone.SelectedBackgroundColor = selectedColor;
            SelectedEmail.SelectedBackgroundColor = selectedColor;

            SelectedPhone.IsSelected = true;
            SelectedEmail.IsSelected = false;
        }
    }

}
