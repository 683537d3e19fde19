/*
 * Shows the add-device guide for the Zigbee repeater. ShowForm sets the title and InitMiddleFrame
 * draws the repeater picture at Y 135. Over it go a lamp-status caption and a long-press caption
 * with "5" filled into its text. Below it come two tip lines from one localized message split at
 * "{0}".
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class RepeaterZigbeeDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            // Title first. InitMiddleFrame adds onto bodyFrameLayout, so that layout must already
            // be present.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            var frame = new FrameLayout();
            // 878 by 691 picture units. Caption coordinates below are in these units.
            frame.Width = GetPictrueRealSize(878);
            frame.Height = GetPictrueRealSize(691);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Y = Application.GetRealHeight(135);
            this.bodyFrameLayout.AddChidren(frame);
            
            var pic = new PicViewControl(frame.Width, frame.Height, false);
            pic.UnSelectedImagePath = "Instruct/RepeaterZigbee.png";
            frame.AddChidren(pic);

            var operationTitle = new NormalViewControl(GetPictrueRealSize(501), GetPictrueRealSize(45), false);
            // 374 plus 501 gives 875, three units inside the 878 picture width.
            operationTitle.X = GetPictrueRealSize(374);
            operationTitle.Y = GetPictrueRealSize(346);
            operationTitle.TextAlignment = TextAlignment.Center;
            operationTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationTitle.TextSize = 10;
            operationTitle.TextID = R.MyInternationalizationString.uPilotLampTurnGreenAndBlinks;
            frame.AddChidren(operationTitle);

            var descriptionStr = Language.StringByID(R.MyInternationalizationString.uLongClickPanelLEDSomeSecond);
            // Only a text with a "{0}" placeholder gets the duration: "X {0} Y" becomes "X 5 Y". A
            // text without it is shown as is.
            if (descriptionStr.Contains("{0}"))
            {
                descriptionStr = string.Format(descriptionStr, "5");
            }
            var operationExplanation = new NormalViewControl(GetPictrueRealSize(360), GetPictrueRealSize(45), false);
            // At 432,508 with width 360, it ends at 792, below the lamp-status caption at Y 346.
            operationExplanation.X = GetPictrueRealSize(432);
            operationExplanation.Y = GetPictrueRealSize(508);
            operationExplanation.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationExplanation.TextSize = 10;
            operationExplanation.Text = descriptionStr;
            frame.AddChidren(operationExplanation);

            // The text is split into lines at "{0}". Empty pieces are dropped, so "A{0}B" gives
            // two lines and "A" gives one.
            var tipStrArr = Language.StringByID(R.MyInternationalizationString.uAddRepeaterZigbeeMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var tipTxt1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt1.Y = Application.GetRealHeight(1037);
            // Element 0 is read directly, so the message needs at least one non-empty piece.
            tipTxt1.Text = tipStrArr[0];
            tipTxt1.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt1);
            var tipTxt2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt2.Y = tipTxt1.Bottom;
            // Fills the second line only when there is a second piece. The blank control is added
            // in any case.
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
