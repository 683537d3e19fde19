/*
 * Shows the add-device instruction page for a spherical motion detector. ShowForm sets the title
 * and then calls InitMiddleFrame. That method puts the picture in a centered frame and overlays a
 * pilot-lamp label. It adds a multi-line long-press hint whose width is measured on its first
 * line. It then adds a two-line message under the frame. Frame-relative coordinates use
 * GetPictrueRealSize, and the frame's top and lower rows use Application.GetRealHeight.
 */
using Shared.Common;
using Shared.Phone.UserCenter.DeviceDirection;
using System;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 球状运动探测器
    /// </summary>
    public class SensorSphericalMotionDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Sets the title and then builds the body from inherited DirectionCommonForm members.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));

            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            var tempFrame = new FrameLayout();

            tempFrame.Width = GetPictrueRealSize(879);

            tempFrame.Height = GetPictrueRealSize(753);

            tempFrame.Gravity = Gravity.CenterHorizontal;

            // 25 + 128 = 153 before conversion.
            tempFrame.Y = Application.GetRealHeight(25 + 128);

            bodyFrameLayout.AddChidren(tempFrame);

            var imageView = new PicViewControl(tempFrame.Width, tempFrame.Height, false);

            imageView.UnSelectedImagePath = "Instruct/SensorSphericalMotion.png";

            tempFrame.AddChidren(imageView);

            // No X is given, so the horizontal position of this 506-wide centered label comes only
            // from its default inside the frame.
            var numberView = new NormalViewControl(GetPictrueRealSize(506), GetPictrueRealSize(45), false);

            numberView.Y = GetPictrueRealSize(370);

            numberView.TextAlignment = TextAlignment.Center;

            numberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            numberView.TextSize = 10;

            numberView.TextID = R.MyInternationalizationString.uPilotLinghtInCreanAndLinght;

            tempFrame.AddChidren(numberView);

            var textView = new NormalViewControl(GetPictrueRealSize(250), GetPictrueRealSize(90), false);

            textView.X = GetPictrueRealSize(757);

            textView.Y = GetPictrueRealSize(25 + 123);

            textView.TextColor = UserCenterColor.Current.TextGrayColor3;

            textView.TextSize = 10;

            // Replace substitutes "5" for every "{0}" without the Contains check used on other
            // pages. Text lacking the placeholder simply stays unchanged.
            textView.Text = Language.StringByID(R.MyInternationalizationString.uLongClickSomeSecond).Replace("{0}", "5");

            // The width is measured before the second line is appended. This fits the label to the
            // first line, so the appended text does not widen it.
            textView.Width = textView.GetRealWidthByText();

            // With multi-line text enabled, the "\r\n" added below starts a second line inside the
            // measured width.
            textView.IsMoreLines = true;

            textView.TextAlignment = TextAlignment.Center;

            tempFrame.AddChidren(textView);

            // Appended after the label is already a child. The result is the first line followed
            // by the localized panel-button text in parentheses on a new line.
            textView.Text = textView.Text + "\r\n(" + Language.StringByID(R.MyInternationalizationString.uPanelButton) + ")";

            // Split on "{0}" with empty parts removed. values[0] is read directly, so at least one
            // non-empty part is required.
            var values = Language.StringByID(R.MyInternationalizationString.uAddSensorSphericalMotionMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            var valueView = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            valueView.Y = Application.GetRealHeight(25 + 962 + 50);

            valueView.Text = values[0];

            valueView.TextColor = UserCenterColor.Current.TextGrayColor3;

            valueView.TextAlignment = TextAlignment.Center;

            bodyFrameLayout.AddChidren(valueView);

            var value2View = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            value2View.Y = valueView.Bottom;

            // The second row is filled only when the message had a second part. Otherwise it is
            // added blank.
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
