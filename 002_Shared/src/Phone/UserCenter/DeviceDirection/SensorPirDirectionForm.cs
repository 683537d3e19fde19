/*
 * Shows the add-device instruction page for a human-body infrared sensor. ShowForm sets the title
 * and then calls InitMiddleFrame. That method puts the picture in a centered frame and overlays
 * three labels: pilot-lamp behaviour, pilot lamp, and a pinhole reset button. It adds no
 * long-press hint. It then adds a two-line message under the frame. Frame-relative coordinates go
 * through GetPictrueRealSize, and the frame's top and the message rows go through
 * Application.GetRealHeight.
 */
using Shared.Common;
using Shared.Phone.UserCenter.DeviceDirection;
using System;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 人体红外感应
    /// </summary>
    public class SensorPirDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Title first, then body content. Both use DirectionCommonForm members.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));

            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            var tempFrame = new FrameLayout();

            tempFrame.Width = GetPictrueRealSize(860);

            tempFrame.Height = GetPictrueRealSize(714);

            tempFrame.Gravity = Gravity.CenterHorizontal;

            // The top offset is given as 130 directly, not as a sum.
            tempFrame.Y = Application.GetRealHeight(130);

            bodyFrameLayout.AddChidren(tempFrame);

            var imageView = new PicViewControl(tempFrame.Width, tempFrame.Height, false);

            imageView.UnSelectedImagePath = "Instruct/SensorPir.png";

            tempFrame.AddChidren(imageView);



            // Only this first label is centered. The two below use the control's default
            // alignment.
            var numberView = new NormalViewControl(GetPictrueRealSize(455), GetPictrueRealSize(45), false);

            numberView.X = GetPictrueRealSize(398);

            numberView.Y = GetPictrueRealSize(300);

            numberView.TextAlignment = TextAlignment.Center;

            numberView.TextColor = UserCenterColor.Current.TextGrayColor3;

            numberView.TextSize = 10;

            numberView.TextID = R.MyInternationalizationString.uPilotLinghtInCreanAndLinght;

            tempFrame.AddChidren(numberView);



            // Shares X 398 with numberView, so the two labels line up on the left at Y 300 and Y
            // 642.
            var temp2View = new NormalViewControl(GetPictrueRealSize(250), GetPictrueRealSize(45), false);

            temp2View.X = GetPictrueRealSize(398);

            temp2View.Y = GetPictrueRealSize(642);

            temp2View.TextColor = UserCenterColor.Current.TextGrayColor3;

            temp2View.TextSize = 10;

            temp2View.TextID = R.MyInternationalizationString.uPilotLamp;

            tempFrame.AddChidren(temp2View);



            var temp3View = new NormalViewControl(GetPictrueRealSize(250), GetPictrueRealSize(45), false);

            temp3View.X = GetPictrueRealSize(512);

            // 25 + 487 = 512 in picture units, between the two labels at X 398.
            temp3View.Y = GetPictrueRealSize(25 + 487);

            temp3View.TextColor = UserCenterColor.Current.TextGrayColor3;

            temp3View.TextSize = 10;

            temp3View.TextID = R.MyInternationalizationString.uPinholeTypeResetButton;

            tempFrame.AddChidren(temp3View);

            // The message is split on "{0}", and empty pieces are dropped. For example, "A{0}B"
            // gives "A" and "B". values[0] must exist, so the message needs text outside the
            // placeholders.
            var values = Language.StringByID(R.MyInternationalizationString.uAddSensorPirMsg).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            var valueView = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            valueView.Y = Application.GetRealHeight(25 + 962 + 50);

            valueView.Text = values[0];

            valueView.TextColor = UserCenterColor.Current.TextGrayColor3;

            valueView.TextAlignment = TextAlignment.Center;

            bodyFrameLayout.AddChidren(valueView);

            var value2View = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);

            // Positioned at the first row's Bottom so the rows stack without a gap.
            value2View.Y = valueView.Bottom;

            // A message without "{0}" leaves this row empty.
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
