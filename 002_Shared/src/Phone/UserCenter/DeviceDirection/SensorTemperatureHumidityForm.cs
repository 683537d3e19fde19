/*
 * Shows the add-device instruction page for a temperature and humidity sensor. ShowForm sets the
 * title and then calls InitMiddleFrame. That method puts the picture in a centered frame, overlays
 * two signal-icon labels and a long-press hint, and then adds a two-line message below the frame.
 * Positions inside the frame go through GetPictrueRealSize, the same conversion that sets the
 * frame's 897 by 732 size. The frame's top and the message rows go through
 * Application.GetRealHeight.
 */
using Shared.Common;
using Shared.Phone.UserCenter.DeviceDirection;
using System;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    ///温湿度检测
    /// </summary>
    public class SensorTemperatureHumidityForm : DirectionCommonForm
    {
        /// <summary>
        /// Sets the title and then fills the body. Both steps rely on DirectionCommonForm.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));

            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            var tempFrame = new FrameLayout();

            tempFrame.Width = GetPictrueRealSize(897);

            tempFrame.Height = GetPictrueRealSize(732);

            tempFrame.Gravity = Gravity.CenterHorizontal;

            // The top offset of 130 is given directly, not as a sum as on most sibling pages.
            tempFrame.Y = Application.GetRealHeight(130);

            bodyFrameLayout.AddChidren(tempFrame);

            var imageView = new PicViewControl(tempFrame.Width, tempFrame.Height, false);

            imageView.UnSelectedImagePath = "Instruct/SensorTemperatureHumidity.png";

            tempFrame.AddChidren(imageView);

            // This first signal label is centered in a 455-wide box at X 400.
            var firstNumberView = new NormalViewControl(GetPictrueRealSize(455), GetPictrueRealSize(45), false);

            firstNumberView.X = GetPictrueRealSize(400);

            firstNumberView.Y = GetPictrueRealSize(295);

            firstNumberView.TextAlignment = TextAlignment.Center;

            firstNumberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            firstNumberView.TextSize = 10;

            firstNumberView.TextID = R.MyInternationalizationString.uSignalIconFlash;

            tempFrame.AddChidren(firstNumberView);

            // The second signal label is 250 wide with default alignment, placed at Y 25 + 577 =
            // 602 in picture units.
            var secondNumberView = new NormalViewControl(GetPictrueRealSize(250), GetPictrueRealSize(45), false);

            secondNumberView.X = GetPictrueRealSize(505);

            secondNumberView.Y = GetPictrueRealSize(25 + 577);

            secondNumberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            secondNumberView.TextSize = 10;

            secondNumberView.TextID = R.MyInternationalizationString.uSignalIcon;

            tempFrame.AddChidren(secondNumberView);

            // The hint is formatted with "5" only when the translation contains "{0}". Without the
            // placeholder it is shown unchanged, and string.Format is skipped.
            var tempText = Language.StringByID(R.MyInternationalizationString.uLongClickPanelSomeSecond);

            if (tempText.Contains("{0}"))
            {
                tempText = string.Format(tempText, "5");
            }

            // No TextAlignment is set, so this hint keeps its default. It sits at X 100 and Y 25 +
            // 175 = 200.
            var textView = new NormalViewControl(GetPictrueRealSize(360), GetPictrueRealSize(45), false);

            textView.X = GetPictrueRealSize(100);

            textView.Y = GetPictrueRealSize(25 + 175);

            textView.TextColor = UserCenterColor.Current.TextGrayColor3;

            textView.TextSize = 10;

            textView.Text = tempText;

            tempFrame.AddChidren(textView);

            // The message is cut at each "{0}", and empty pieces are removed. "A{0}B" becomes two
            // rows. values[0] needs at least one piece, so a message that is empty or only
            // placeholders cannot be shown.
            var values = Language.StringByID(R.MyInternationalizationString.uAddSensorTemperatureAndHumidityMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            var valueView = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            valueView.Y = Application.GetRealHeight(25 + 962 + 50);

            valueView.Text = values[0];

            valueView.TextColor = UserCenterColor.Current.TextGrayColor3;

            valueView.TextAlignment = TextAlignment.Center;

            bodyFrameLayout.AddChidren(valueView);

            var value2View = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            // The second row's Y is the first row's Bottom, so the two 60-high rows touch.
            value2View.Y = valueView.Bottom;

            // When there is only one piece, the second row is added without text.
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
