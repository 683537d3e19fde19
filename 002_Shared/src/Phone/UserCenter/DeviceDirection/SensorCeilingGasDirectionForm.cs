/*
 * Shows the add-device instruction page built around the ceiling gas detector picture. ShowForm
 * sets the title and then calls InitMiddleFrame. That method places the image in a centered frame,
 * overlays a pilot-lamp label and a long-press hint, and then adds a message split over two lines
 * below the frame. Positions inside the frame use GetPictrueRealSize, so the labels share units
 * with the frame's width and height. Positions on the body use Application.GetRealHeight.
 */
using Shared.Common;
using Shared.Phone.UserCenter.DeviceDirection;
using System;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 吸顶式可燃气体探测器
    /// </summary>
    public class SensorCeilingGasDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Entry point. The title is set before the body content is built, and both rely on
        /// DirectionCommonForm members.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));

            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            var tempFrame = new FrameLayout();

            tempFrame.Width = GetPictrueRealSize(948);

            tempFrame.Height = GetPictrueRealSize(702);

            tempFrame.Gravity = Gravity.CenterHorizontal;

            // 25 + 113 = 138 before conversion. This is the distance from the top of
            // bodyFrameLayout to the picture frame.
            tempFrame.Y = Application.GetRealHeight(25 + 113);

            bodyFrameLayout.AddChidren(tempFrame);

            var imageView = new PicViewControl(tempFrame.Width, tempFrame.Height, false);

            imageView.UnSelectedImagePath = "Instruct/SensorCeilingGas.png";

            tempFrame.AddChidren(imageView);

            var numberView = new NormalViewControl(GetPictrueRealSize(501), GetPictrueRealSize(45), false);

            numberView.X = GetPictrueRealSize(447);

            numberView.Y = GetPictrueRealSize(326);

            numberView.TextAlignment = TextAlignment.Center;

            numberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            numberView.TextSize = 10;

            numberView.TextID = R.MyInternationalizationString.uGreanPilotLampLinghtQuickly;

            tempFrame.AddChidren(numberView);

            var tempText = Language.StringByID(R.MyInternationalizationString.uLongClickPanelSomeSecond);
            // The hint is formatted with "5" only when it contains "{0}". A translation without
            // the placeholder is shown unchanged, and string.Format is not called at all.
            if (tempText.Contains("{0}"))
            {
                tempText = string.Format(tempText, "5");
            }

            // No X is assigned, unlike numberView, so only the centered alignment and the width of
            // 463 place this hint horizontally inside the frame.
            var textView = new NormalViewControl(GetPictrueRealSize(463), GetPictrueRealSize(45), false);

            textView.Y = GetPictrueRealSize(222);

            textView.TextColor = UserCenterColor.Current.TextGrayColor3;

            textView.TextSize = 10;

            textView.TextAlignment = TextAlignment.Center;

            textView.Text = tempText;

            tempFrame.AddChidren(textView);

            // The message is split on "{0}" with empty pieces removed. For example, "X{0}Y"
            // becomes two lines and "X" stays one. values[0] is read unconditionally, so the
            // message must contain some text outside the placeholders.
            var values = Language.StringByID(R.MyInternationalizationString.uAddSensorCeilingGasMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            var valueView = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            valueView.Y = Application.GetRealHeight(25 + 962 + 50);

            valueView.Text = values[0];

            valueView.TextColor = UserCenterColor.Current.TextGrayColor3;

            valueView.TextAlignment = TextAlignment.Center;

            bodyFrameLayout.AddChidren(valueView);

            var value2View = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            // Stacks under the first line using its Bottom.
            value2View.Y = valueView.Bottom;

            // If there is only one piece, the second label is added without text.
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
