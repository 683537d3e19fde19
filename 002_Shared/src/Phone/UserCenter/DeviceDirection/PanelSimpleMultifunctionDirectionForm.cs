/*
 * Shows the add-device guide for the simple multifunction panel. ShowForm sets the title, and
 * InitMiddleFrame draws the picture with two labels over it: the Setting text at the left and the
 * Connection text at the upper right. Two tip lines below the picture come from one localized
 * message split at "{0}".
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class PanelSimpleMultifunctionDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            // The title is set before the body, which adds onto the existing bodyFrameLayout.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            var frame = new FrameLayout();
            // 835 by 708 picture units. The label positions below are measured in the same units
            // from the frame's top-left.
            frame.Width = GetPictrueRealSize(835);
            frame.Height = GetPictrueRealSize(708);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Y = Application.GetRealHeight(115);
            this.bodyFrameLayout.AddChidren(frame);

            var pic = new PicViewControl(frame.Width, frame.Height, false);
            pic.UnSelectedImagePath = "Instruct/ButtonPanelSimpleMultifunction.png";
            frame.AddChidren(pic);

            var houseTitle = new NormalViewControl(GetPictrueRealSize(243), GetPictrueRealSize(45), false);
            // X 58 with width 243 spans 58 to 301 on the left side of the picture. The text is
            // centered in that span.
            houseTitle.X = GetPictrueRealSize(58);
            houseTitle.Y = GetPictrueRealSize(360);
            houseTitle.TextAlignment = TextAlignment.Center;
            houseTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            houseTitle.TextSize = 10;
            houseTitle.TextID = R.MyInternationalizationString.Setting;
            frame.AddChidren(houseTitle);

            var operationExplanation = new NormalViewControl(GetPictrueRealSize(250), GetPictrueRealSize(45), false);
            // At 458,205 with width 250 it ends at 708, above and to the right of the Setting
            // label. No alignment is set here.
            operationExplanation.X = GetPictrueRealSize(458);
            operationExplanation.Y = GetPictrueRealSize(205);
            operationExplanation.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationExplanation.TextSize = 10;
            operationExplanation.TextID = R.MyInternationalizationString.Connection;
            frame.AddChidren(operationExplanation);

            // "A{0}B" splits into two lines. Pieces left empty by the markers are removed, so no
            // blank line appears between them.
            var tipStrArr = Language.StringByID(R.MyInternationalizationString.AddSimpleMultifunctionMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var tipTxt1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt1.Y = Application.GetRealHeight(1037);
            // The message must provide at least one non-empty piece, since element 0 is read
            // without a check.
            tipTxt1.Text = tipStrArr[0];
            tipTxt1.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt1);
            var tipTxt2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt2.Y = tipTxt1.Bottom;
            // With only one piece this second line is still added, but shows nothing.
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
