/*
 * Builds the add-device instruction page for a four-button wireless panel. ShowForm sets the
 * localized title and then calls InitMiddleFrame, which lays out a horizontally centered picture
 * frame with text labels placed over the picture, followed by a two-line message beneath it.
 * Labels inside the frame are sized and positioned through GetPictrueRealSize, the same conversion
 * used for the frame's own size. The frame's top offset and the lower message use
 * Application.GetRealHeight instead. Every control ends up under bodyFrameLayout, which comes from
 * DirectionCommonForm.
 */
using Shared.Common;
using Shared.Phone.UserCenter.DeviceDirection;
using System;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    ///四键无线开关
    /// </summary>
    public class PanelFourButtonDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Sets the title first and then fills the body. Both steps use members inherited from
        /// DirectionCommonForm, so this must run on an instance whose bodyFrameLayout is already in
        /// place.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));

            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            var tempFrame = new FrameLayout();

            tempFrame.Width = GetPictrueRealSize(835);

            tempFrame.Height = GetPictrueRealSize(711);

            tempFrame.Gravity = Gravity.CenterHorizontal;

            // The top offset is written as a sum, 25 + 119 = 144, and is converted as a height
            // rather than through the picture-size conversion.
            tempFrame.Y = Application.GetRealHeight(25 + 119);

            bodyFrameLayout.AddChidren(tempFrame);

            var imageView = new PicViewControl(tempFrame.Width, tempFrame.Height, false);

            imageView.UnSelectedImagePath = "Instruct/PanelFourButton.png";

            tempFrame.AddChidren(imageView);

            var numberView = new NormalViewControl(GetPictrueRealSize(360), GetPictrueRealSize(45), false);

            numberView.X = GetPictrueRealSize(442);

            numberView.Y = GetPictrueRealSize(257);

            numberView.TextAlignment = TextAlignment.Center;

            numberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            numberView.TextSize = 10;

            numberView.TextID = R.MyInternationalizationString.uPanelBackLightLighting;

            tempFrame.AddChidren(numberView);

            // The long-press text is used as is. Unlike the sensor pages, it is not formatted with
            // a number of seconds.
            var tempText = Language.StringByID(R.MyInternationalizationString.uLongPressThisButton);
            var textView = new NormalViewControl(GetPictrueRealSize(400), GetPictrueRealSize(45), false);

            textView.X = GetPictrueRealSize(441);

            textView.Y = GetPictrueRealSize(526);

            textView.TextColor = UserCenterColor.Current.TextGrayColor3;

            textView.TextSize = 10;

            textView.Text = tempText;

            tempFrame.AddChidren(textView);


            // The message is cut at every "{0}" and empty pieces are dropped, so "A{0}B" gives
            // ["A", "B"] and "{0}B" gives only ["B"]. At least one non-empty piece is needed
            // because values[0] is read without a check.
            var values = Language.StringByID(R.MyInternationalizationString.uAddFourButtonPanelMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            var valueView = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            valueView.Y = Application.GetRealHeight(25 + 962 + 50);

            valueView.Text = values[0];

            valueView.TextColor = UserCenterColor.Current.TextGrayColor3;

            valueView.TextAlignment = TextAlignment.Center;

            bodyFrameLayout.AddChidren(valueView);

            var value2View = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            // Placed directly under the first line by taking its Bottom.
            value2View.Y = valueView.Bottom;

            // If the message has no "{0}", there is only one piece. This label is still added to
            // the body, but it stays empty.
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
