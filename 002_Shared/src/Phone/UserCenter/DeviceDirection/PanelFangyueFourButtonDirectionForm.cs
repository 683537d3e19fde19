/*
 * Shows the add-device guide for the four-button panel. ShowForm titles the page, and
 * InitMiddleFrame then adds the panel picture with an indicator-light caption and a press-and-hold
 * caption to bodyFrameLayout. Two centered tip lines are cut from the panel's localized message at
 * "{0}".
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class PanelFangyueFourButtonDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            // The page title is set before the body controls are built. InitMiddleFrame needs
            // bodyFrameLayout to be present.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            var frame = new FrameLayout();
            // 835 by 711 picture units, scaled by GetPictrueRealSize. The caption X, Y and width
            // values below are measured in the same units from the frame's corner.
            frame.Width = GetPictrueRealSize(835);
            frame.Height = GetPictrueRealSize(711);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Y = Application.GetRealHeight(115);
            this.bodyFrameLayout.AddChidren(frame);
            
            var pic = new PicViewControl(frame.Width, frame.Height, false);
            pic.UnSelectedImagePath = "Instruct/PanelFangyueFourButton.png";
            frame.AddChidren(pic);

            var houseTitle = new NormalViewControl(GetPictrueRealSize(455), GetPictrueRealSize(45), false);
            // Ends at 374 plus 455, which is 829, just inside the 835 picture edge.
            houseTitle.X = GetPictrueRealSize(374);
            houseTitle.Y = GetPictrueRealSize(258);
            houseTitle.TextAlignment = TextAlignment.Center;
            houseTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            houseTitle.TextSize = 10;
            houseTitle.TextID = R.MyInternationalizationString.uKeyIndicatorLightsUp;
            frame.AddChidren(houseTitle);

            // Runs from X 144 to 374, meeting houseTitle's left edge, one row lower at Y 275.
            var operationTitle = new NormalViewControl(GetPictrueRealSize(230), GetPictrueRealSize(45), false);
            operationTitle.X = GetPictrueRealSize(144);
            operationTitle.Y = GetPictrueRealSize(275);
            operationTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationTitle.TextSize = 10;
            operationTitle.TextID = R.MyInternationalizationString.uPressAndHoldThisKey;
            frame.AddChidren(operationTitle);

            // "A{0}B" gives two lines. RemoveEmptyEntries means markers at the ends or next to
            // each other never create blank entries.
            var tipStrArr = Language.StringByID(R.MyInternationalizationString.uAddFangyueFourButtonPanelMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var tipTxt1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt1.Y = Application.GetRealHeight(1037);
            // No length check here: the message must leave at least one non-empty piece after
            // splitting.
            tipTxt1.Text = tipStrArr[0];
            tipTxt1.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt1);
            var tipTxt2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt2.Y = tipTxt1.Bottom;
            // The second line gets text only when the message has a second piece. The control is
            // added either way.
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
