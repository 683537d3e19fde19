/*
 * Shows the add-device instruction page for a water-leak detector. ShowForm sets the title and
 * then calls InitMiddleFrame. That method places the picture in a centered frame with a single
 * pilot-lamp label over it and no long-press hint. It then adds a two-line message under the
 * frame. The frame shares its size and top offset with the smoke detector page. Inner positions
 * use GetPictrueRealSize, and the outer ones use Application.GetRealHeight.
 */
using Shared.Common;
using Shared.Phone.UserCenter.DeviceDirection;
using System;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 漏水探测
    /// </summary>
    public class SensorWaterDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Title first, then the body, both through DirectionCommonForm members.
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

            // 25 + 110 = 135 before the height conversion.
            tempFrame.Y = Application.GetRealHeight(25 + 110);

            bodyFrameLayout.AddChidren(tempFrame);

            var imageView = new PicViewControl(tempFrame.Width, tempFrame.Height, false);

            imageView.UnSelectedImagePath = "Instruct/SensorWater.png";

            tempFrame.AddChidren(imageView);

            var numberView = new NormalViewControl(GetPictrueRealSize(501), GetPictrueRealSize(45), false);

            numberView.X = GetPictrueRealSize(369);

            numberView.Y = GetPictrueRealSize(358);

            numberView.TextAlignment = TextAlignment.Center;

            numberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            numberView.TextSize = 10;

            numberView.TextID = R.MyInternationalizationString.uGreanPilotLampLinghtQuickly;

            tempFrame.AddChidren(numberView);

            // Split at each "{0}", with empty parts dropped. values[0] is used without a check, so
            // the message must contain some text.
            var values = Language.StringByID(R.MyInternationalizationString.uAddSensorWaterMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            var valueView = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            valueView.Y = Application.GetRealHeight(25 + 962 + 50);

            valueView.Text = values[0];

            valueView.TextColor = UserCenterColor.Current.TextGrayColor3;

            valueView.TextAlignment = TextAlignment.Center;

            bodyFrameLayout.AddChidren(valueView);

            var value2View = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            // Stacked right under the first row using its Bottom.
            value2View.Y = valueView.Bottom;

            // A one-part message leaves this row added but empty.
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
