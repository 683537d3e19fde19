/*
 * Shows the add-device guide for the eight-button panel. ShowForm titles the page, and
 * InitMiddleFrame then places the panel picture into bodyFrameLayout with two captions: an
 * indicator-light note and a press-and-hold note. Below the picture it adds two centered lines
 * split from the panel's tip string.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class PanelFangyueEightButtonDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            // The order is title, then body. The body adds to bodyFrameLayout, which has to be in
            // place before this call.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            var frame = new FrameLayout();
            // The picture is 835 by 711 in picture units, converted by GetPictrueRealSize. Later
            // captions are positioned in these same units relative to the frame.
            frame.Width = GetPictrueRealSize(835);
            frame.Height = GetPictrueRealSize(711);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Y = Application.GetRealHeight(115);
            this.bodyFrameLayout.AddChidren(frame);
            
            var pic = new PicViewControl(frame.Width, frame.Height, false);
            pic.UnSelectedImagePath = "Instruct/PanelFangyueEightButton.png";
            frame.AddChidren(pic);

            var houseTitle = new NormalViewControl(GetPictrueRealSize(455), GetPictrueRealSize(45), false);
            // 374 plus 455 gives 829, so this caption stops 6 picture units short of the 835 right
            // edge.
            houseTitle.X = GetPictrueRealSize(374);
            houseTitle.Y = GetPictrueRealSize(258);
            houseTitle.TextAlignment = TextAlignment.Center;
            houseTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            houseTitle.TextSize = 10;
            houseTitle.TextID = R.MyInternationalizationString.uKeyIndicatorLightsUp;
            frame.AddChidren(houseTitle);

            // Width 230 from X 144 ends at 374, the X where houseTitle starts. It sits 17 units
            // lower, at Y 275 against 258.
            var operationTitle = new NormalViewControl(GetPictrueRealSize(230), GetPictrueRealSize(45), false);
            operationTitle.X = GetPictrueRealSize(144);
            operationTitle.Y = GetPictrueRealSize(275);
            operationTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationTitle.TextSize = 10;
            operationTitle.TextID = R.MyInternationalizationString.uPressAndHoldThisKey;
            frame.AddChidren(operationTitle);

            // Cutting at "{0}" with RemoveEmptyEntries means a text like "A{0}B" becomes two
            // lines. A text with no marker stays as one line, and a marker at either end adds no
            // blank line.
            var tipStrArr = Language.StringByID(R.MyInternationalizationString.uAddFangyueEightButtonPanelMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var tipTxt1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt1.Y = Application.GetRealHeight(1037);
            // The first piece is read unconditionally, so the localized string must contain some
            // text besides "{0}" markers.
            tipTxt1.Text = tipStrArr[0];
            tipTxt1.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt1);
            var tipTxt2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt2.Y = tipTxt1.Bottom;
            // Only a second piece fills this line. Otherwise the control is still added, but
            // empty.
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
