/*
 * Builds a static help screen for adding one kind of device. It shows a centred picture with two
 * text labels laid over it, and below that up to two lines of adding steps. The picture frame and
 * its labels are sized with GetPictrueRealSize, so they keep their places relative to the image.
 * The step lines are placed in the body with Application.GetRealHeight. The help link and the
 * start-adding button come from the inherited InitForm.
 */
using System;
using Shared;
using Shared.Phone;
using ZigBee.Device;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 说明界面 -- 空调控制器 + 网关
    /// </summary>
    public class AirConditionerZbGatewayDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Takes no device, so every call builds the same screen: the title first, then the body
        /// content.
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
            // The frame is sized from the picture's design size (842 × 764). Labels placed with
            // the same helper therefore land at fixed spots on the image on any screen.
            FrameLayout framePic = new FrameLayout();
            framePic.Width = GetPictrueRealSize(842);
            framePic.Height = GetPictrueRealSize(764);
            framePic.Gravity = Gravity.CenterHorizontal;
            framePic.Y = Application.GetRealHeight(78);
            this.bodyFrameLayout.AddChidren(framePic);

            PicViewControl btnPic = new PicViewControl(framePic.Width, framePic.Height, false);
            btnPic.UnSelectedImagePath = "Instruct/AirConditionerZbGateway.png";
            framePic.AddChidren(btnPic);

            // No X is set, so this label starts at the frame's left edge, at design height 352
            // over the picture.
            NormalViewControl btnSmalllUnLoadKey = new NormalViewControl(GetPictrueRealSize(512), GetPictrueRealSize(45), false);
            btnSmalllUnLoadKey.Y = GetPictrueRealSize(352);
            btnSmalllUnLoadKey.TextAlignment = TextAlignment.Center;
            btnSmalllUnLoadKey.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnSmalllUnLoadKey.TextSize = 10;
            btnSmalllUnLoadKey.TextID = StringId.uDataGreanPilotLampLinght;//空调控制器为空调设备，使用空调控制器可以免除红外设备，转换成只连接WIFI的设备
            framePic.AddChidren(btnSmalllUnLoadKey);

            // The localized text is formatted only when it holds a {0} placeholder, which is
            // filled with "5". A translation without the placeholder is shown unchanged.
            string youcanadd = Language.StringByID(StringId.uLongClickSomeSecond);
            if (youcanadd.Contains("{0}"))
                youcanadd = string.Format(youcanadd, "5");
            NormalViewControl btnCanAdd = new NormalViewControl(GetPictrueRealSize(167), GetPictrueRealSize(45), false);
            btnCanAdd.Y = GetPictrueRealSize(629);
            btnCanAdd.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnCanAdd.TextSize = 10;
            btnCanAdd.Text = youcanadd;
            btnCanAdd.TextAlignment = TextAlignment.Center;
            framePic.AddChidren(btnCanAdd);

            string stepStr = Language.StringByID(StringId.uAddAirConditionerZbGatewayMsg);
            // The step text is split on the literal "{0}", and empty pieces are dropped. For
            // example, "A{0}B" gives ["A","B"], and text with no "{0}" gives one entry. The text
            // must not be empty, because stepStrs[0] is read without a length check.
            String[] stepStrs = stepStr.Split(new string[1] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            // The first step line spans the full body width at fixed design height 1037, below the
            // picture.
            NormalViewControl btnPushAdd1 = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnPushAdd1.Y = Application.GetRealHeight(1037);
            btnPushAdd1.Text = stepStrs[0];
            btnPushAdd1.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnPushAdd1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(btnPushAdd1);

            NormalViewControl btnPushAdd2 = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            // This line is stacked directly under the first through Bottom. It stays blank when
            // the split gave only one piece.
            btnPushAdd2.Y = btnPushAdd1.Bottom;
            if (stepStrs.Length > 1)
                btnPushAdd2.Text = stepStrs[1];
            btnPushAdd2.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnPushAdd2.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(btnPushAdd2);
        }
    }
}
