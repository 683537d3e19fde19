/*
 * Shows the add-device instruction page for a door/window sensor. ShowForm sets the title and then
 * calls InitMiddleFrame. That method puts the picture in a centered frame, adds a pilot-lamp
 * label, and breaks the long-press hint into two stacked labels at its first "(". It finishes with
 * a two-line message under the frame. Frame-relative sizes and offsets go through
 * GetPictrueRealSize. The frame's top and the lower message go through Application.GetRealHeight.
 */
using Shared.Common;
using Shared.Phone.UserCenter.DeviceDirection;
using System;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 门窗磁
    /// </summary>
    public class SensorDoorWindowDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Title first, then body. Both use members inherited from DirectionCommonForm.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));

            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            var tempFrame = new FrameLayout();

            tempFrame.Width = GetPictrueRealSize(877);

            tempFrame.Height = GetPictrueRealSize(723);

            tempFrame.Gravity = Gravity.CenterHorizontal;

            // The top offset here is 14 + 118 = 132, while most sibling pages start their sum at
            // 25.
            tempFrame.Y = Application.GetRealHeight(14 + 118);

            bodyFrameLayout.AddChidren(tempFrame);

            var imageView = new PicViewControl(tempFrame.Width, tempFrame.Height, false);

            imageView.UnSelectedImagePath = "Instruct/SensorDoorWindow.png";

            tempFrame.AddChidren(imageView);

            var numberView = new NormalViewControl(GetPictrueRealSize(501), GetPictrueRealSize(45), false);

            numberView.X = GetPictrueRealSize(383);

            numberView.Y = GetPictrueRealSize(372);

            numberView.TextAlignment = TextAlignment.Center;

            numberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            numberView.TextSize = 10;

            numberView.TextID = R.MyInternationalizationString.uGreanPilotLampLinghtQuickly;

            tempFrame.AddChidren(numberView);

            // The seconds value "5" is substituted only when the localized text has a "{0}"
            // placeholder. Otherwise the text is left as it is.
            var tempText = Language.StringByID(R.MyInternationalizationString.uLongClickPanelSomeSecond);
            if (tempText.Contains("{0}"))
            {
                tempText = string.Format(tempText, "5");
            }

            // The hint is cut at the first "(". If there is no "(", the index becomes the full
            // length, so tempText1 gets the whole string and tempText2 is empty.
            var tempIndex = tempText.IndexOf("(");
            if (tempIndex < 0)
            {
                tempIndex = tempText.Length;
            }

            // For example, "Hold 5s(reset)" has "(" at index 7, which gives "Hold 5s" here and
            // "(reset)" on the next line. The "(" stays with the second part.
            var tempText1 = tempText.Substring(0, tempIndex);

            var tempText2 = tempText.Substring(tempIndex, tempText.Length - tempIndex);

            // The first part is drawn in a 150-wide label. Any overflow depends on how
            // NormalViewControl handles long text.
            var textView = new NormalViewControl(GetPictrueRealSize(150), GetPictrueRealSize(45), false);

            textView.X = GetPictrueRealSize(235);

            textView.Y = GetPictrueRealSize(214);

            textView.TextColor = UserCenterColor.Current.TextGrayColor3;

            textView.TextAlignment = TextAlignment.Center;

            textView.TextSize = 10;

            textView.Text = tempText1;

            tempFrame.AddChidren(textView);

            // The second part shares the first label's X and sits at its Bottom, so the two read
            // as one wrapped hint. This label is 120 wide, narrower than the first.
            var text2View = new NormalViewControl(GetPictrueRealSize(120), GetPictrueRealSize(45), false);

            text2View.X = textView.X;

            text2View.Y = textView.Bottom;

            text2View.TextAlignment = TextAlignment.Center;

            text2View.TextColor = UserCenterColor.Current.TextGrayColor3;

            text2View.TextSize = 10;

            text2View.Text = tempText2;

            tempFrame.AddChidren(text2View);

            // The message is split on "{0}" and empty pieces are discarded. At least one non-empty
            // piece must remain, because values[0] is accessed without a length check.
            var values = Language.StringByID(R.MyInternationalizationString.uAddSensorDoorWindowMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            var valueView = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            valueView.Y = Application.GetRealHeight(25 + 962 + 50);

            valueView.Text = values[0];

            valueView.TextColor = UserCenterColor.Current.TextGrayColor3;

            valueView.TextAlignment = TextAlignment.Center;

            bodyFrameLayout.AddChidren(valueView);

            var value2View = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            value2View.Y = valueView.Bottom;

            // A message with no "{0}" leaves value2View blank, though it is still added.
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
