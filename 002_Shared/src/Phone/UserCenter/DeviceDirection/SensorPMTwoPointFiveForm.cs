/*
 * Shows the add-device instruction page for a PM2.5 detector. ShowForm sets the title and then
 * calls InitMiddleFrame. That method puts the picture in a centered frame and overlays two
 * signal-icon labels and a long-press hint. It then places a two-line message under the frame.
 * Coordinates inside the frame use GetPictrueRealSize, in the same units as the frame's 897 by 705
 * size. The frame's top and the message rows use Application.GetRealHeight.
 */
using Shared.Common;
using Shared.Phone.UserCenter.DeviceDirection;
using System;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    ///  PM2.5探测器 
    /// </summary>
    public class SensorPMTwoPointFiveForm : DirectionCommonForm
    {
        /// <summary>
        /// Sets the title and then builds the body. Both steps depend on DirectionCommonForm
        /// members.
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

            tempFrame.Height = GetPictrueRealSize(705);

            tempFrame.Gravity = Gravity.CenterHorizontal;

            // 25 + 105 = 130 before the height conversion.
            tempFrame.Y = Application.GetRealHeight(25 + 105);

            bodyFrameLayout.AddChidren(tempFrame);

            var imageView = new PicViewControl(tempFrame.Width, tempFrame.Height, false);

            imageView.UnSelectedImagePath = "Instruct/SensorPMTwoPointFive.png";

            tempFrame.AddChidren(imageView);

            // The first of two signal labels. It is centered in a 455-wide box.
            var firstNumberView = new NormalViewControl(GetPictrueRealSize(455), GetPictrueRealSize(45), false);

            firstNumberView.X = GetPictrueRealSize(420);

            firstNumberView.Y = GetPictrueRealSize(295);

            firstNumberView.TextAlignment = TextAlignment.Center;

            firstNumberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            firstNumberView.TextSize = 10;

            firstNumberView.TextID = R.MyInternationalizationString.uSignalIconFlash;

            tempFrame.AddChidren(firstNumberView);

            // The second signal label has no TextAlignment, so it keeps the default, and it is
            // narrower at 250.
            var secondNumberView = new NormalViewControl(GetPictrueRealSize(250), GetPictrueRealSize(45), false);

            secondNumberView.X = GetPictrueRealSize(550);

            secondNumberView.Y = GetPictrueRealSize(588);

            secondNumberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            secondNumberView.TextSize = 10;

            secondNumberView.TextID = R.MyInternationalizationString.uSignalIcon;

            tempFrame.AddChidren(secondNumberView);

            // The hint gets "5" substituted only if "{0}" appears in it. A string without the
            // placeholder is used directly, so string.Format is never run on it.
            var tempText = Language.StringByID(R.MyInternationalizationString.uLongClickPanelSomeSecond);
            if (tempText.Contains("{0}"))
            {
                tempText = string.Format(tempText, "5");
            }

            var textView = new NormalViewControl(GetPictrueRealSize(360), GetPictrueRealSize(45), false);

            // Placed near the frame's left edge at X 48, at Y 25 + 82 = 107 in picture units.
            textView.X = GetPictrueRealSize(48);

            textView.Y = GetPictrueRealSize(25 + 82);

            textView.TextColor = UserCenterColor.Current.TextGrayColor3;

            textView.TextSize = 10;

            textView.Text = tempText;

            tempFrame.AddChidren(textView);

            // This message uses the AddSensorPMMsg key. It is split at every "{0}", and empty
            // parts are removed. values[0] is taken without checking the length, so the message
            // needs at least one non-empty part.
            var values = Language.StringByID(R.MyInternationalizationString.AddSensorPMMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            var valueView = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            valueView.Y = Application.GetRealHeight(25 + 962 + 50);

            valueView.Text = values[0];

            valueView.TextColor = UserCenterColor.Current.TextGrayColor3;

            valueView.TextAlignment = TextAlignment.Center;

            bodyFrameLayout.AddChidren(valueView);

            var value2View = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            // The second row follows directly under the first, using its Bottom.
            value2View.Y = valueView.Bottom;

            // For a one-part message, the second row stays blank but is still added.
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
