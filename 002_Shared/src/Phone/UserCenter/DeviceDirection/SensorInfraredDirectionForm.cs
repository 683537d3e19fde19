/*
 * Shows the add-device instruction page for an infrared detector. ShowForm sets the title and then
 * calls InitMiddleFrame. That method places the picture in a centered frame, overlays four labels
 * (pilot lamp, long-press hint, green-lamp note, and a battery instruction), and then adds a
 * two-line message under the frame. Frame-relative measures go through GetPictrueRealSize, which
 * also sizes the frame itself. The frame's top and the lower rows go through
 * Application.GetRealHeight. All controls are children of the inherited bodyFrameLayout.
 */
using Shared.Common;
using Shared.Phone.UserCenter.DeviceDirection;
using System;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 红外探测
    /// </summary>
    public class SensorInfraredDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Entry point. It sets the title and then fills the body, using members from
        /// DirectionCommonForm.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));

            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            var tempFrame = new FrameLayout();

            tempFrame.Width = GetPictrueRealSize(988);

            tempFrame.Height = GetPictrueRealSize(775);

            tempFrame.Gravity = Gravity.CenterHorizontal;

            // 25 + 53 = 78, the smallest top offset among these pages, paired with the largest
            // frame size of 988 by 775.
            tempFrame.Y = Application.GetRealHeight(25 + 53);

            bodyFrameLayout.AddChidren(tempFrame);

            var imageView = new PicViewControl(tempFrame.Width, tempFrame.Height, false);

            imageView.UnSelectedImagePath = "Instruct/SensorInfrared.png";

            tempFrame.AddChidren(imageView);

            // No TextAlignment is set, so this short 200-wide label keeps its default alignment,
            // unlike the centered labels further down.
            var numberView = new NormalViewControl(GetPictrueRealSize(200), GetPictrueRealSize(45), false);

            numberView.X = GetPictrueRealSize(173);

            numberView.Y = GetPictrueRealSize(266);

            numberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            numberView.TextSize = 10;

            numberView.TextID = R.MyInternationalizationString.uPilotLamp;

            tempFrame.AddChidren(numberView);

            // "5" is inserted only if the localized hint has "{0}". Otherwise it is shown
            // unchanged.
            var tempText = Language.StringByID(R.MyInternationalizationString.uLongClickPanelSomeSecond);
            if (tempText.Contains("{0}"))
            {
                tempText = string.Format(tempText, "5");
            }

            var textView = new NormalViewControl(GetPictrueRealSize(550), GetPictrueRealSize(45), false);

            textView.X = GetPictrueRealSize(435);

            // The offsets inside the frame are also written as sums: 25 + 95 = 120 here, and 400
            // and 622 for the labels below. All of them are converted by GetPictrueRealSize.
            textView.Y = GetPictrueRealSize(25 + 95);

            textView.TextColor = UserCenterColor.Current.TextGrayColor3;

            textView.TextAlignment = TextAlignment.Center;

            textView.TextSize = 10;

            textView.Text = tempText;

            tempFrame.AddChidren(textView);

            // Same X and width as the hint above, so the two centered labels line up on one
            // column.
            var temp2View = new NormalViewControl(GetPictrueRealSize(550), GetPictrueRealSize(45), false);

            temp2View.X = GetPictrueRealSize(435);

            temp2View.Y = GetPictrueRealSize(25 + 375);

            temp2View.TextAlignment = TextAlignment.Center;

            temp2View.TextColor = UserCenterColor.Current.TextGrayColor3;

            temp2View.TextSize = 10;

            temp2View.TextID = R.MyInternationalizationString.uGreanPilotLampLinght;

            tempFrame.AddChidren(temp2View);



            // This label uses a larger TextSize (12 against 10) and a taller height (50), and is
            // shifted right to X 455.
            var temp3View = new NormalViewControl(GetPictrueRealSize(550), GetPictrueRealSize(50), false);

            temp3View.X = GetPictrueRealSize(455);

            temp3View.Y = GetPictrueRealSize(25 + 597);

            temp3View.TextColor = UserCenterColor.Current.TextGrayColor3;

            temp3View.TextSize = 12;

            temp3View.TextID = R.MyInternationalizationString.uUnscrewTheBatteryAnticlockwise;

            tempFrame.AddChidren(temp3View);

            // Split on "{0}" with empty entries dropped. "A{0}B" gives two rows. values[0]
            // requires at least one non-empty piece.
            var values = Language.StringByID(R.MyInternationalizationString.uAddSensorInfraredMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            var valueView = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            valueView.Y = Application.GetRealHeight(25 + 962 + 50);

            valueView.Text = values[0];

            valueView.TextColor = UserCenterColor.Current.TextGrayColor3;

            valueView.TextAlignment = TextAlignment.Center;

            bodyFrameLayout.AddChidren(valueView);

            var value2View = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            value2View.Y = valueView.Bottom;

            // If there is no second piece, value2View is added but stays empty.
            if (values.Length > 1)
            {
                value2View.Text = values[1];
            }

            value2View.TextColor = UserCenterColor.Current.TextGrayColor3;

            value2View.TextAlignment = TextAlignment.Center;

            bodyFrameLayout.AddChidren(value2View);
        }
    }
}
