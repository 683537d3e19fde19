/*
 * Builds the add-device instruction page for the curtain panel. ShowForm sets the title and then
 * InitMiddleFrame fills the inherited bodyFrameLayout: a picture frame with two captions laid over
 * it, and below it two centered tip lines cut from one localized string. Nothing is stored on the
 * form; each call only adds controls.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    public class PanelCurtainDirectionForm : DirectionCommonForm
    {
        public void ShowForm()
        {
            // Sets the title first, then builds the body. InitMiddleFrame adds straight onto
            // bodyFrameLayout, so that layout must already exist when ShowForm runs.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            var frame = new FrameLayout();
            // The frame takes the picture's own size through GetPictrueRealSize. The captions
            // below then use the same picture units for X, Y and width, so they stay lined up with
            // the image at any screen scale.
            frame.Width = GetPictrueRealSize(835);
            frame.Height = GetPictrueRealSize(711);
            frame.Gravity = Gravity.CenterHorizontal;
            frame.Y = Application.GetRealHeight(115);
            this.bodyFrameLayout.AddChidren(frame);
            
            var pic = new PicViewControl(frame.Width, frame.Height, false);
            pic.UnSelectedImagePath = "Instruct/PanelCurtain.png";
            frame.AddChidren(pic);

            var houseTitle = new NormalViewControl(GetPictrueRealSize(463), GetPictrueRealSize(45), false);
            // X 372 plus width 463 gives 835, the frame width, so this centered caption ends
            // exactly at the picture's right edge.
            houseTitle.X = GetPictrueRealSize(372);
            houseTitle.Y = GetPictrueRealSize(258);
            houseTitle.TextAlignment = TextAlignment.Center;
            houseTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            houseTitle.TextSize = 10;
            houseTitle.TextID = R.MyInternationalizationString.uKeyIndicatorLightsUp;
            frame.AddChidren(houseTitle);

            var operationTitle = new NormalViewControl(GetPictrueRealSize(400), GetPictrueRealSize(45), false);
            operationTitle.X = GetPictrueRealSize(144);
            operationTitle.Y = GetPictrueRealSize(275);
            operationTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            operationTitle.TextSize = 10;
            operationTitle.TextID = R.MyInternationalizationString.uPressAndHoldThisKey;
            frame.AddChidren(operationTitle);

            // Splits the localized tip at each literal "{0}" into display lines.
            // RemoveEmptyEntries drops empty pieces: "A{0}B" gives ["A","B"], "A" gives ["A"], and
            // "{0}B" gives ["B"], so B moves up to the first line.
            var tipStrArr = Language.StringByID(R.MyInternationalizationString.uAddCurtaunPanelMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            var tipTxt1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            tipTxt1.Y = Application.GetRealHeight(1037);
            // Indexed without a guard, so the tip text must split into at least one non-empty
            // piece.
            tipTxt1.Text = tipStrArr[0];
            tipTxt1.TextColor = UserCenterColor.Current.TextGrayColor3;
            tipTxt1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(tipTxt1);
            var tipTxt2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            // Stacked directly under the first tip line. It is added even when there is no second
            // piece, and then it stays blank.
            tipTxt2.Y = tipTxt1.Bottom;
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
