/*
 * Builds a static help screen for one curtain device. It shows a picture with a description label
 * and a long-press hint laid over it, then up to three step lines. Overlay labels are positioned
 * with GetPictrueRealSize relative to the 873 × 665 picture frame. The step lines start at design
 * height 1020 and stack by Bottom. The number of filled step lines follows how many
 * "{0}"-separated pieces the localized text yields. The help link and start button are added by
 * the inherited InitForm.
 */
using System;
using Shared;
using Shared.Phone;
using ZigBee.Device;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 说明界面 -- 窗帘自动机模型
    /// </summary>
    public class CurtainAutoOpenDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Sets the title, then builds the body. Nothing depends on a device, so repeated calls
        /// give the same layout.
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
            // The frame takes the picture's design size. The overlay X/Y values below are measured
            // in that same picture space.
            FrameLayout framePic = new FrameLayout();
            framePic.Width = GetPictrueRealSize(873);
            framePic.Height = GetPictrueRealSize(665);
            framePic.Gravity = Gravity.CenterHorizontal;
            framePic.Y = Application.GetRealHeight(144);
            this.bodyFrameLayout.AddChidren(framePic);

            PicViewControl btnPic = new PicViewControl(framePic.Width, framePic.Height, false);
            btnPic.UnSelectedImagePath = "Instruct/CurtainAutoOpen.png";
            framePic.AddChidren(btnPic);

            // Spans design X 420 to 869 over the picture, with text centred in that width.
            NormalViewControl btnAutoOpen = new NormalViewControl(GetPictrueRealSize(449), GetPictrueRealSize(45), false);
            btnAutoOpen.X = GetPictrueRealSize(420);
            btnAutoOpen.Y = GetPictrueRealSize(343);
            btnAutoOpen.TextAlignment = TextAlignment.Center;
            btnAutoOpen.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnAutoOpen.TextSize = 9;
            btnAutoOpen.TextID = StringId.uGreanPilotLampLinghtSlowly;//窗帘自动机模型接收窗帘控制信号内置电机，可以控制窗帘，窗纱无级调节开合，适用于各种轨道拉帘
            framePic.AddChidren(btnAutoOpen);

            // "5" is substituted only when the translation contains {0}. Otherwise the text is
            // used as is.
            string youcanadd = Language.StringByID(StringId.uLongClickSomeSecond);
            if (youcanadd.Contains("{0}"))
                youcanadd = string.Format(youcanadd, "5");
            // This label has no TextAlignment, unlike the label above, so its text starts at X 478
            // rather than being centred.
            NormalViewControl btnCanAdd = new NormalViewControl(GetPictrueRealSize(400), GetPictrueRealSize(45), false);
            btnCanAdd.X = GetPictrueRealSize(478);
            btnCanAdd.Y = GetPictrueRealSize(568);
            btnCanAdd.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnCanAdd.TextSize = 9;
            btnCanAdd.Text = youcanadd;
            framePic.AddChidren(btnCanAdd);


            // Splitting on "{0}" with RemoveEmptyEntries turns "A{0}{0}B" into just ["A","B"].
            // Empty text would leave no index 0 for the first line.
            string stepStr = Language.StringByID(StringId.uAddCurtainAutoOpenMsg);
            String[] stepStrs = stepStr.Split(new string[1] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            // The first step line is at design height 1020 over the full body width.
            NormalViewControl btnPushAdd1 = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnPushAdd1.Y = Application.GetRealHeight(1020);
            btnPushAdd1.Text = stepStrs[0];
            btnPushAdd1.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnPushAdd1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(btnPushAdd1);

            // Stacked under the first line. Its text is set only when a second piece exists.
            NormalViewControl btnPushAdd2 = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnPushAdd2.Y = btnPushAdd1.Bottom;
            if (stepStrs.Length > 1)
                btnPushAdd2.Text = stepStrs[1];
            btnPushAdd2.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnPushAdd2.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(btnPushAdd2);

            // Stacked under the second line. It stays blank unless the split gave three or more
            // pieces.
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
