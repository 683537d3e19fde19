/*
 * Builds a static help screen for one device pairing. It shows a centred picture with four short
 * labels pinned at design coordinates, and up to three step lines below it. Label positions use
 * GetPictrueRealSize, so they move with the picture's scaled size. The steps are stacked from a
 * fixed body height. The step count adapts to however many "{0}"-separated pieces the localized
 * step text holds, from one to three. The help link and start button are added by the inherited
 * InitForm.
 */
using System;
using Shared;
using Shared.Phone;
using ZigBee.Device;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 说明界面 -- 智能开关 + WiFi云控
    /// </summary>
    public class AirSwitchCloudContrDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Sets the title, then builds the body. No device or state is involved.
        /// </summary>
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(StringId.uAddDevice));//设备说明
            this.InitMiddleFrame();
        }

        /// <summary>
        /// 中间信息
        /// </summary>
        private void InitMiddleFrame()
        {
            // The frame is sized from the 858 × 850 design picture. The labels' X/Y values below
            // are design coordinates inside this frame.
            FrameLayout framePic = new FrameLayout();
            framePic.Width = GetPictrueRealSize(858);
            framePic.Height = GetPictrueRealSize(850);
            framePic.Gravity = Gravity.CenterHorizontal;
            framePic.Y = Application.GetRealHeight(58);
            this.bodyFrameLayout.AddChidren(framePic);

            // The picture fills the frame exactly, so frame coordinates map onto image
            // coordinates.
            PicViewControl btnPic = new PicViewControl(framePic.Width, framePic.Height, false);
            btnPic.UnSelectedImagePath = "Instruct/AirSwitchCloudContr.png";
            framePic.AddChidren(btnPic);

            // The small labels use text size 8.45 and explicit X and Y so that each sits beside a
            // specific part of the drawing. Changing the image requires re-measuring these
            // numbers.
            NormalViewControl btnWifiModel = new NormalViewControl(GetPictrueRealSize(100), GetPictrueRealSize(40), false);
            btnWifiModel.X = GetPictrueRealSize(487);
            btnWifiModel.Y = GetPictrueRealSize(202);
            btnWifiModel.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnWifiModel.TextSize = 8.45f;
            btnWifiModel.TextID = StringId.uPilotLamp;//WIFI模块
            framePic.AddChidren(btnWifiModel);

            // These two labels share X 628 and sit at Y 113 and 217. That is one column beside the
            // image, 104 design units apart.
            NormalViewControl btnCanAdd1 = new NormalViewControl(GetPictrueRealSize(70), GetPictrueRealSize(40), false);
            btnCanAdd1.X = GetPictrueRealSize(628);
            btnCanAdd1.Y = GetPictrueRealSize(113);
            btnCanAdd1.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnCanAdd1.TextSize = 8.45f;
            btnCanAdd1.TextID = StringId.uWork;//可接
            framePic.AddChidren(btnCanAdd1);

            NormalViewControl btnCanAdd2 = new NormalViewControl(GetPictrueRealSize(70), GetPictrueRealSize(40), false);
            btnCanAdd2.X = GetPictrueRealSize(628);
            btnCanAdd2.Y = GetPictrueRealSize(217);
            btnCanAdd2.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnCanAdd2.TextSize = 8.45f;
            btnCanAdd2.TextID = StringId.uPair;//接收
            framePic.AddChidren(btnCanAdd2);

            // Its width of 455 starting at X 397 reaches design X 852, just inside the 858-wide
            // frame. Text is centred in that span.
            NormalViewControl btnCanAdd3 = new NormalViewControl(GetPictrueRealSize(455), GetPictrueRealSize(45), false);
            btnCanAdd3.X = GetPictrueRealSize(397);
            btnCanAdd3.Y = GetPictrueRealSize(295);
            btnCanAdd3.TextAlignment = TextAlignment.Center;
            btnCanAdd3.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnCanAdd3.TextSize = 10;
            btnCanAdd3.TextID = StringId.uRedPilotLampLinght;//WiFi云控接收器
            framePic.AddChidren(btnCanAdd3);

            string stepStr = Language.StringByID(StringId.uAddAirSwitchCloudContrMsg);
            // The text is split on "{0}" with empty pieces removed, so "A{0}B{0}C" becomes three
            // lines. Index 0 is read unguarded, so the localized text must not be empty.
            String[] stepStrs = stepStr.Split(new string[1] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            // The first step line is at design height 1037, full body width.
            NormalViewControl btnPushAdd1 = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnPushAdd1.Y = Application.GetRealHeight(1037);
            btnPushAdd1.Text = stepStrs[0];
            btnPushAdd1.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnPushAdd1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(btnPushAdd1);

            // Each following line is placed at the previous one's Bottom. Its text is set only if
            // that piece exists, so missing pieces leave blank rows.
            NormalViewControl btnPushAdd2 = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnPushAdd2.Y = btnPushAdd1.Bottom;
            if (stepStrs.Length > 1)
                btnPushAdd2.Text = stepStrs[1];
            btnPushAdd2.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnPushAdd2.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(btnPushAdd2);

            // The third line is filled only when the split produced at least three pieces.
            NormalViewControl btnPushAdd3 = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnPushAdd3.Y = btnPushAdd2.Bottom;
            if (stepStrs.Length > 2)
                btnPushAdd3.Text = stepStrs[2];
            btnPushAdd3.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnPushAdd3.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(btnPushAdd3);
        }
    }
}
