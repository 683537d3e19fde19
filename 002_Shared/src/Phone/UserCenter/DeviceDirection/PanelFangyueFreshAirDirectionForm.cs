/*
 * Shows the add-device guide for the fresh-air panel. ShowForm sets the title, and InitMiddleFrame
 * builds the PanelFreshAir picture at Y 144, lower than the 115 used by the button panels. Over it
 * go an indicator caption and a press-and-hold caption near the lower right, and below it three
 * tip lines split from one localized string at "{0}".
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class PanelFangyueFreshAirDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            // Title, then body. The body is added onto bodyFrameLayout, so that layout must exist
            // at this point.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            var frame = new FrameLayout();
            // The picture is 835 by 711 picture units. Captions below are positioned in those
            // units so they track the image.
            frame.Width = GetPictrueRealSize(835);
            frame.Height = GetPictrueRealSize(711);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Y = Application.GetRealHeight(144);
            this.bodyFrameLayout.AddChidren(frame);
            
            var pic = new PicViewControl(frame.Width, frame.Height, false);
            pic.UnSelectedImagePath = "Instruct/PanelFreshAir.png";
            frame.AddChidren(pic);

            var houseTitle = new NormalViewControl(GetPictrueRealSize(455), GetPictrueRealSize(45), false);
            // X 374 plus width 455 gives 829, within the 835 picture width.
            houseTitle.X = GetPictrueRealSize(374);
            houseTitle.Y = GetPictrueRealSize(319);
            houseTitle.TextAlignment = TextAlignment.Center;
            houseTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            houseTitle.TextSize = 10;
            houseTitle.TextID = R.MyInternationalizationString.uKeyIndicatorLightsUp;
            frame.AddChidren(houseTitle);

            var operationTitle = new NormalViewControl(GetPictrueRealSize(400), GetPictrueRealSize(45), false);
            // Placed at 441,583, in the lower right part of the picture rather than the upper left
            // used by the button panels.
            operationTitle.X = GetPictrueRealSize(441);
            operationTitle.Y = GetPictrueRealSize(583);
            operationTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationTitle.TextSize = 10;
            operationTitle.TextID = R.MyInternationalizationString.uPressAndHoldThisKey;
            frame.AddChidren(operationTitle);

            // Splitting at "{0}" lets one localized string supply up to three lines. "A{0}B{0}C"
            // gives three, and empty pieces are removed, so later text moves up.
            var tipStrArr = Language.StringByID(R.MyInternationalizationString.AddFreshAirPanelMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var tipTxt1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt1.Y = Application.GetRealHeight(1037);
            // Element 0 is read without a check, so the string must contain non-marker text.
            tipTxt1.Text = tipStrArr[0];
            tipTxt1.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt1);
            var tipTxt2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt2.Y = tipTxt1.Bottom;
            if (tipStrArr.Length > 1)
            {
                tipTxt2.Text = tipStrArr[1];
            }
            tipTxt2.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt2.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt2);
            var tipTxt3 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            // Chained to tipTxt2.Bottom, which is itself chained to tipTxt1, so all three lines
            // sit back to back.
            tipTxt3.Y = tipTxt2.Bottom;
            // A third piece fills this line. With two or fewer pieces it is still added, but
            // empty.
            if (tipStrArr.Length > 2)
            {
                tipTxt3.Text = tipStrArr[2];
            }
            tipTxt3.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt3.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt3);
        }
    }
}
