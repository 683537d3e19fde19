/*
 * Shows the add-device guide for the fresh-air module. ShowForm sets the title and InitMiddleFrame
 * draws the RelayThreeLoad picture at 873 by 665 picture units. Three captions are laid over it: a
 * green-light note, a pilot-lamp label and a long-press text with a duration filled in. Below it
 * come two tip lines split from a localized message at "{0}".
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class PanelFangyueFreshAirModulDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            // The title comes first. InitMiddleFrame adds to bodyFrameLayout, which must already
            // exist.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            var frame = new FrameLayout();
            // This picture is wider and shorter than the 835 by 711 panel pictures. All caption
            // positions below are in its own picture units.
            frame.Width = GetPictrueRealSize(873);
            frame.Height = GetPictrueRealSize(665);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Y = Application.GetRealHeight(144);
            this.bodyFrameLayout.AddChidren(frame);
            
            var pic = new PicViewControl(frame.Width, frame.Height, false);
            pic.UnSelectedImagePath = "Instruct/RelayThreeLoad.png";
            frame.AddChidren(pic);

            var houseTitle = new NormalViewControl(GetPictrueRealSize(360), GetPictrueRealSize(45), false);
            // Starts at 442 with width 360, ending at 802 inside the 873 picture width.
            houseTitle.X = GetPictrueRealSize(442);
            houseTitle.Y = GetPictrueRealSize(368);
            houseTitle.TextAlignment = TextAlignment.Center;
            houseTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            houseTitle.TextSize = 10;
            houseTitle.TextID = R.MyInternationalizationString.GreenLightLighting;
            frame.AddChidren(houseTitle);

            var operationTitle = new NormalViewControl(GetPictrueRealSize(250), GetPictrueRealSize(45), false);
            // 340 plus 250 gives 590, so the pilot-lamp label ends before operationExplanation
            // begins at 518 only if they sit on different rows. They do: Y 514 against 545.
            operationTitle.X = GetPictrueRealSize(340);
            operationTitle.Y = GetPictrueRealSize(514);
            operationTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationTitle.TextSize = 10;
            operationTitle.TextID = R.MyInternationalizationString.uPilotLamp;
            frame.AddChidren(operationTitle);

            var description = Language.StringByID(R.MyInternationalizationString.LongPressFiveSecond);
            // The duration "5" is inserted only when the localized text has a "{0}" placeholder;
            // for example, "X {0} Y" becomes "X 5 Y". Text without the placeholder is shown
            // unchanged.
            if (description.Contains("{0}"))
            {
                description = string.Format(description, "5");
            }
            var operationExplanation = new NormalViewControl(GetPictrueRealSize(400), GetPictrueRealSize(45), false);
            operationExplanation.X = GetPictrueRealSize(518);
            operationExplanation.Y = GetPictrueRealSize(545);
            operationExplanation.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationExplanation.TextSize = 10;
            operationExplanation.Text = description;
            frame.AddChidren(operationExplanation);

            // Same split rule as the other guides: "A{0}B" gives two lines, and empty pieces from
            // stray markers are dropped.
            var tipStrArr = Language.StringByID(R.MyInternationalizationString.AddFreshAirModulPanelMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var tipTxt1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt1.Y = Application.GetRealHeight(1037);
            // The message must yield at least one non-empty piece, because element 0 is read
            // directly.
            tipTxt1.Text = tipStrArr[0];
            tipTxt1.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt1);
            var tipTxt2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt2.Y = tipTxt1.Bottom;
            // Without a second piece the second line stays blank, but it is still added under
            // tipTxt1.
            if (tipStrArr.Length > 1)
            {
                tipTxt2.Text = tipStrArr[1];
            }
            tipTxt2.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt2.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt2);
        }
    }
}
