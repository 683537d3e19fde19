/*
 * Shows the add-device instruction page for a smoke detector. ShowForm sets the title and then
 * calls InitMiddleFrame. That method places the picture in a centered frame, overlays a pilot-lamp
 * label and a long-press hint, and then adds a two-line message under the frame. Inside the frame,
 * sizes and offsets are converted by GetPictrueRealSize, in the same units as the frame's width of
 * 861 and height of 706. The frame's top and the message rows use Application.GetRealHeight.
 */
using Shared.Common;
using Shared.Phone.UserCenter.DeviceDirection;
using System;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 烟感
    /// </summary>
    public class SensorFireDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Sets the title and then builds the body. The body is built from the bodyFrameLayout
        /// provided by DirectionCommonForm.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));

            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            var tempFrame = new FrameLayout();

            tempFrame.Width = GetPictrueRealSize(861);

            tempFrame.Height = GetPictrueRealSize(706);

            tempFrame.Gravity = Gravity.CenterHorizontal;

            // 25 + 110 = 135 before conversion. The water sensor page uses the same frame size and
            // offset.
            tempFrame.Y = Application.GetRealHeight(25 + 110);

            bodyFrameLayout.AddChidren(tempFrame);

            var imageView = new PicViewControl(tempFrame.Width, tempFrame.Height, false);

            imageView.UnSelectedImagePath = "Instruct/SensorFire.png";

            tempFrame.AddChidren(imageView);



            var numberView = new NormalViewControl(GetPictrueRealSize(501), GetPictrueRealSize(45), false);

            numberView.X = GetPictrueRealSize(357);

            numberView.Y = GetPictrueRealSize(326);

            numberView.TextAlignment = TextAlignment.Center;

            numberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            numberView.TextSize = 10;

            numberView.TextID = R.MyInternationalizationString.uGreanPilotLampLinghtQuickly;

            tempFrame.AddChidren(numberView);


            // The localized hint is formatted with "5" only when "{0}" is present. Text without
            // the placeholder passes through untouched.
            var tempText = Language.StringByID(R.MyInternationalizationString.uLongClickPanelSomeSecond);
            if (tempText.Contains("{0}"))
            {
                tempText = string.Format(tempText, "5");
            }

            // No TextAlignment is set on this hint, unlike numberView, so it keeps the control's
            // default alignment. It sits low in the frame at Y 614.
            var textView = new NormalViewControl(GetPictrueRealSize(360), GetPictrueRealSize(45), false);

            textView.X = GetPictrueRealSize(400);

            textView.Y = GetPictrueRealSize(614);

            textView.TextColor = UserCenterColor.Current.TextGrayColor3;

            textView.TextSize = 10;

            textView.Text = tempText;

            tempFrame.AddChidren(textView);

            // Each "{0}" marks a split point, and empty pieces are removed. "A{0}B" yields two
            // rows, while a message that is empty or only "{0}" yields no pieces, and values[0]
            // would then fail.
            var values = Language.StringByID(R.MyInternationalizationString.uAddSensorFireMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            var valueView = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            valueView.Y = Application.GetRealHeight(25 + 962 + 50);

            valueView.Text = values[0];

            valueView.TextColor = UserCenterColor.Current.TextGrayColor3;

            valueView.TextAlignment = TextAlignment.Center;

            bodyFrameLayout.AddChidren(valueView);

            var value2View = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            // The second row starts at the first row's Bottom, so both rows are 60 high and touch.
            value2View.Y = valueView.Bottom;

            // With a single piece, the second row is added to the body without text.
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
