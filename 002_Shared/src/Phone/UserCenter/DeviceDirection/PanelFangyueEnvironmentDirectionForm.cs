/*
 * Shows the add-device guide for the environment panel. ShowForm sets the title and
 * InitMiddleFrame draws the panel picture, which is 3 units shorter than the button panels' at
 * 708. It places an indicator caption in mid-picture and a press-and-hold caption near the bottom
 * right. Three stacked tip lines follow, taken from one localized string split at "{0}", so this
 * string can carry up to three lines.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class PanelFangyueEnvironmentDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            // Title before body. InitMiddleFrame relies on bodyFrameLayout already existing.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            var frame = new FrameLayout();
            // Frame size equals the picture size in picture units, so caption coordinates below
            // map directly onto the image.
            frame.Width = GetPictrueRealSize(835);
            frame.Height = GetPictrueRealSize(708);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Y = Application.GetRealHeight(115);
            this.bodyFrameLayout.AddChidren(frame);
            
            var pic = new PicViewControl(frame.Width, frame.Height, false);
            pic.UnSelectedImagePath = "Instruct/PanelFangyueEnvironment.png";
            frame.AddChidren(pic);

            var houseTitle = new NormalViewControl(GetPictrueRealSize(455), GetPictrueRealSize(45), false);
            // 374 plus 455 gives 829, inside the 835 picture width. Y 319 sits lower than the 258
            // used for the button panels' indicator caption.
            houseTitle.X = GetPictrueRealSize(374);
            houseTitle.Y = GetPictrueRealSize(319);
            houseTitle.TextAlignment = TextAlignment.Center;
            houseTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            houseTitle.TextSize = 10;
            houseTitle.TextID = R.MyInternationalizationString.uKeyIndicatorLightsUp;
            frame.AddChidren(houseTitle);

            var operationTitle = new NormalViewControl(GetPictrueRealSize(230), GetPictrueRealSize(45), false);
            // Placed at 409,584, toward the lower right of the 835 by 708 picture.
            operationTitle.X = GetPictrueRealSize(409);
            operationTitle.Y = GetPictrueRealSize(584);
            operationTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationTitle.TextSize = 10;
            operationTitle.TextID = R.MyInternationalizationString.uPressAndHoldThisKey;
            frame.AddChidren(operationTitle);

            // "A{0}B{0}C" yields three lines. Empty pieces from leading, trailing or doubled
            // markers are discarded, so the remaining pieces shift up.
            var tipStrArr = Language.StringByID(R.MyInternationalizationString.uAddFangyueEnvironmentPanelMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var tipTxt1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt1.Y = Application.GetRealHeight(1037);
            // The first piece is required: a string made only of markers, or an empty one, leaves
            // no element 0.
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
            // Each tip line starts at the previous one's Bottom, so the three lines form one
            // contiguous block from GetRealHeight(1037) down.
            tipTxt3.Y = tipTxt2.Bottom;
            // With fewer than three pieces this third line is still added, but left blank.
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
