/*
 * Shows the add-device guide for the simple environment panel. ShowForm sets the title and
 * InitMiddleFrame lays out the picture with a single long-press caption, which is left-aligned
 * unlike the centered indicator captions on other pages. Two tip lines below are split from one
 * localized message at "{0}".
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class PanelSimpleEnvironmentDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            // Title first, then body. The body is added onto bodyFrameLayout, which must exist.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            var frame = new FrameLayout();
            // 835 by 708 picture units, the same as the Fangyue environment picture. The caption
            // coordinate uses these units.
            frame.Width = GetPictrueRealSize(835);
            frame.Height = GetPictrueRealSize(708);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Y = Application.GetRealHeight(115);
            this.bodyFrameLayout.AddChidren(frame);

            var pic = new PicViewControl(frame.Width, frame.Height, false);
            pic.UnSelectedImagePath = "Instruct/ButtonPanelSimpleEnvironment.png";
            frame.AddChidren(pic);

            var operationExplanation = new NormalViewControl(GetPictrueRealSize(300), GetPictrueRealSize(45), false);
            // Placed at 473,311 with width 300, ending at 773. CenterLeft alignment starts the
            // text at X 473 beside the button in the image.
            operationExplanation.X = GetPictrueRealSize(473);
            operationExplanation.Y = GetPictrueRealSize(311);
            operationExplanation.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationExplanation.TextSize = 10;
            operationExplanation.TextID = R.MyInternationalizationString.LongPressButtonSwitch;
            operationExplanation.TextAlignment = TextAlignment.CenterLeft;
            frame.AddChidren(operationExplanation);

            // Splitting at "{0}" with RemoveEmptyEntries gives one line per non-empty piece, for
            // example "A{0}B" gives two.
            var tipStrArr = Language.StringByID(R.MyInternationalizationString.AddSimpleEnvironmentMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var tipTxt1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt1.Y = Application.GetRealHeight(1037);
            // The first piece is required, since it is indexed directly.
            tipTxt1.Text = tipStrArr[0];
            tipTxt1.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt1);
            var tipTxt2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt2.Y = tipTxt1.Bottom;
            // The line appears blank when the message has only one piece.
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
