/*
 * Shows the add-device guide for the two-button panel. ShowForm titles the page and
 * InitMiddleFrame builds the panel picture, an indicator-light caption, a press-and-hold caption
 * and two tip lines into bodyFrameLayout.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class PanelFangyueTwoButtonDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            // Body controls are built after the title. They go onto bodyFrameLayout, which must be
            // available.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            var frame = new FrameLayout();
            // 835 by 711 in picture units, matching the other button-panel pictures. Caption
            // coordinates are in the same units.
            frame.Width = GetPictrueRealSize(835);
            frame.Height = GetPictrueRealSize(711);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Y = Application.GetRealHeight(115);
            this.bodyFrameLayout.AddChidren(frame);
            
            var pic = new PicViewControl(frame.Width, frame.Height, false);
            pic.UnSelectedImagePath = "Instruct/PanelFangyueTwoButton.png";
            frame.AddChidren(pic);

            var houseTitle = new NormalViewControl(GetPictrueRealSize(455), GetPictrueRealSize(45), false);
            // Ends at 829, computed as 374 plus 455, just short of the 835 edge.
            houseTitle.X = GetPictrueRealSize(374);
            houseTitle.Y = GetPictrueRealSize(258);
            houseTitle.TextAlignment = TextAlignment.Center;
            houseTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            houseTitle.TextSize = 10;
            houseTitle.TextID = R.MyInternationalizationString.uKeyIndicatorLightsUp;
            frame.AddChidren(houseTitle);

            // Spans 144 to 374. Y 279 is 4 units below the 275 used on the four- and eight-button
            // pages, following this picture's layout.
            var operationTitle = new NormalViewControl(GetPictrueRealSize(230), GetPictrueRealSize(45), false);
            operationTitle.X = GetPictrueRealSize(144);
            operationTitle.Y = GetPictrueRealSize(279);
            operationTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationTitle.TextSize = 10;
            operationTitle.TextID = R.MyInternationalizationString.uPressAndHoldThisKey;
            frame.AddChidren(operationTitle);

            // "{0}" marks the line break. RemoveEmptyEntries keeps only non-empty pieces, so
            // "A{0}B" gives ["A","B"] and "A{0}" gives ["A"].
            var tipStrArr = Language.StringByID(R.MyInternationalizationString.uAddFangyueTwoButtonPanelMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var tipTxt1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt1.Y = Application.GetRealHeight(1037);
            // Read without a length check, so the message must contain text besides markers.
            tipTxt1.Text = tipStrArr[0];
            tipTxt1.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt1);
            var tipTxt2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt2.Y = tipTxt1.Bottom;
            // A second piece fills this line. Otherwise the line is still placed under tipTxt1
            // with no text.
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
