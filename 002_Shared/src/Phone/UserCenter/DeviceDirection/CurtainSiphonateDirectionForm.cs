/*
 * Builds a static help screen for one curtain-track device. It shows a 887 × 769 picture with a
 * description label and a long-press hint pinned over it, then up to three step lines. Overlay
 * placement uses GetPictrueRealSize, so labels track the scaled image. The step lines start at
 * design height 1020 and each sits on the previous one's Bottom. Their text comes from splitting
 * one localized string on "{0}". The help link and start button come from the inherited InitForm.
 */
using System;
using Shared;
using Shared.Phone;
using ZigBee.Device;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.UserCenter.DeviceDirection
{
    /// <summary>
    /// 说明界面 -- 窗帘导轨机模型
    /// </summary>
    public class CurtainSiphonateDirectionForm : DirectionCommonForm
    {
        /// <summary>
        /// Sets the title and builds the body. The method has no inputs and keeps no state.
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
            // Frame size equals the picture's design size. Overlay labels use coordinates within
            // this frame.
            FrameLayout framePic = new FrameLayout();
            framePic.Width = GetPictrueRealSize(887);
            framePic.Height = GetPictrueRealSize(769);
            framePic.Gravity = Gravity.CenterHorizontal;
            framePic.Y = Application.GetRealHeight(89);
            this.bodyFrameLayout.AddChidren(framePic);

            PicViewControl btnPic = new PicViewControl(framePic.Width, framePic.Height, false);
            btnPic.UnSelectedImagePath = "Instruct/CurtainSiphonate.png";
            framePic.AddChidren(btnPic);

            // Covers design X 383 to 884 on the picture, with text centred.
            NormalViewControl btnCanAdd1 = new NormalViewControl(GetPictrueRealSize(501), GetPictrueRealSize(45), false);
            btnCanAdd1.X = GetPictrueRealSize(383);
            btnCanAdd1.Y = GetPictrueRealSize(372);
            btnCanAdd1.TextAlignment = TextAlignment.Center;
            btnCanAdd1.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnCanAdd1.TextSize = 9;
            btnCanAdd1.TextID = StringId.uGreanPilotLampLinght;//窗帘导轨机模型接收窗帘控制信号内置电机，控制窗帘，窗纱分别控制，适用于各种轨道拉帘，只需加长导轨设备
            framePic.AddChidren(btnCanAdd1);

            // Unlike the other direction screens, this one uses the panel long-press text. A {0}
            // in it is replaced by "5"; text without a {0} is shown unchanged.
            string youcanadd = Language.StringByID(StringId.uLongClickPanelSomeSecond);
            if (youcanadd.Contains("{0}"))
                youcanadd = string.Format(youcanadd, "5");
            // Left-aligned, starting at design X 547, at Y 583 near the lower part of the picture.
            NormalViewControl btnCanAdd2 = new NormalViewControl(GetPictrueRealSize(400), GetPictrueRealSize(45), false);
            btnCanAdd2.X = GetPictrueRealSize(547);
            btnCanAdd2.Y = GetPictrueRealSize(583);
            btnCanAdd2.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnCanAdd2.TextSize = 9;
            btnCanAdd2.Text = youcanadd;
            framePic.AddChidren(btnCanAdd2);

            // Each "{0}" starts a new step line, and empty pieces are dropped. The localized text
            // needs at least one non-empty piece for stepStrs[0].
            string stepStr = Language.StringByID(StringId.uAddCurtainSiphonateMsg);
            String[] stepStrs = stepStr.Split(new string[1] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            // The first step line is at design height 1020, full body width.
            NormalViewControl btnPushAdd1 = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnPushAdd1.Y = Application.GetRealHeight(1020);
            btnPushAdd1.Text = stepStrs[0];
            btnPushAdd1.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnPushAdd1.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(btnPushAdd1);

            // Placed at the first line's Bottom. Its text is set only if a second piece exists.
            NormalViewControl btnPushAdd2 = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnPushAdd2.Y = btnPushAdd1.Bottom;
            if (stepStrs.Length > 1)
                btnPushAdd2.Text = stepStrs[1];
            btnPushAdd2.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnPushAdd2.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(btnPushAdd2);

            // Placed at the second line's Bottom. Its text is set only if a third piece exists.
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
