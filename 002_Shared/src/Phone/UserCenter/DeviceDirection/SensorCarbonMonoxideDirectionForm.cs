/*
 * Shows the add-device guide for the carbon monoxide sensor. ShowForm sets the title and
 * InitMiddleFrame draws the sensor picture at 861 by 706 picture units. It overlays a green-lamp
 * caption on the right and a centered long-press caption with "5" filled in higher up. Two tip
 * lines split from a localized message at "{0}" go below.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class SensorCarbonMonoxideDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            // The title is set before building the body. The body needs bodyFrameLayout to exist.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            var frame = new FrameLayout();
            // Frame size matches the 861 by 706 picture, so the caption coordinates below line up
            // with the image.
            frame.Width = GetPictrueRealSize(861);
            frame.Height = GetPictrueRealSize(706);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Y = Application.GetRealHeight(135);
            this.bodyFrameLayout.AddChidren(frame);
            
            var pic = new PicViewControl(frame.Width, frame.Height, false);
            pic.UnSelectedImagePath = "Instruct/SensorCarbonMonoxide.png";
            frame.AddChidren(pic);

            var operationTitle = new NormalViewControl(GetPictrueRealSize(501), GetPictrueRealSize(45), false);
            // 357 plus 501 gives 858, within the 861 picture width.
            operationTitle.X = GetPictrueRealSize(357);
            operationTitle.Y = GetPictrueRealSize(326);
            operationTitle.TextAlignment = TextAlignment.Center;
            operationTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationTitle.TextSize = 10;
            operationTitle.TextID = R.MyInternationalizationString.uGreanPilotLampLinghtQuickly;
            frame.AddChidren(operationTitle);

            var description = Language.StringByID(R.MyInternationalizationString.uLongClickPanelSomeSecond);
            // "X {0} Y" becomes "X 5 Y". A text without the placeholder is left unchanged.
            if (description.Contains("{0}"))
            {
                description = string.Format(description, "5");
            }
            // Width 357 equals operationTitle's X. No X is assigned, so the horizontal position is
            // whatever the control starts with, and only Y 222 is set.
            var operationExplanation = new NormalViewControl(GetPictrueRealSize(357), GetPictrueRealSize(45), false);
            operationExplanation.Y = GetPictrueRealSize(222);
            operationExplanation.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationExplanation.TextSize = 10;
            operationExplanation.TextAlignment = TextAlignment.Center;
            operationExplanation.Text = description;
            frame.AddChidren(operationExplanation);

            // Split at "{0}" into lines, dropping empty pieces, so "A{0}B" gives two lines.
            var tipStrArr = Language.StringByID(R.MyInternationalizationString.uAddSensorCarbonMonoxideMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var tipTxt1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt1.Y = Application.GetRealHeight(1037);
            // Indexed without a check: the message must produce at least one non-empty piece.
            tipTxt1.Text = tipStrArr[0];
            tipTxt1.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt1);
            var tipTxt2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt2.Y = tipTxt1.Bottom;
            // A second piece fills this line. Otherwise it is added empty beneath tipTxt1.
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
