/*
 * Splash screen frame. The constructor sets the background colour, background image and Tag, and
 * Show adds a logo, the app name below it and a localized text, all centred horizontally.
 */
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserView
{
    public class LoginLoading : FrameLayout
    {
        public LoginLoading()
        {
            this.BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor;
            this.Tag = "Login";
            this.BackgroundImagePath = "Logo/StartBackGroud.png";
        }

        public void Show()
        {
            Button buttonLogo = new Button();
            buttonLogo.Y = 570.GetRealHeight();
            // The logo is square, with both sides scaled from 184 by GetPictrueRealSize.
            buttonLogo.Width = RenvetoControlLogic.Current.GetPictrueRealSize(184);
            buttonLogo.Height = RenvetoControlLogic.Current.GetPictrueRealSize(184);
            buttonLogo.UnSelectedImagePath = "Logo/Logo.png";
            buttonLogo.Gravity = Gravity.CenterHorizontal;
            this.AddChidren(buttonLogo);

            Button textLogo = new Button();
            textLogo.Height = 70.GetRealHeight();
            textLogo.Y = buttonLogo.Bottom;
            textLogo.TextAlignment = TextAlignment.Center;
            textLogo.Text = "Telvoto Home";
            textLogo.TextColor = UserCenterColor.Current.White;
            textLogo.TextSize = 16;
            this.AddChidren(textLogo);


            Button recommed = new Button();
            // The localized text starts at the logo's bottom and is 850 scaled units plus the
            // logo's bottom offset tall. Its centred text therefore sits about halfway down that
            // tall area, well below the logo and the name.
            recommed.Height = 850.GetRealHeight() + buttonLogo.Bottom;
            recommed.Y = buttonLogo.Bottom;
            recommed.TextAlignment = TextAlignment.Center;
            recommed.TextSize = 16;
            recommed.TextID = R.MyInternationalizationString.uLogoPageText;
            this.AddChidren(recommed);
        }
    }
}
