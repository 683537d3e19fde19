/*
 * Draws a back-arrow hit area sized 110 design units, placed so that its 30-unit-wide arrow icon
 * lines up with the common left margin. The constructor sets the frame's size and position.
 * InitControl then adds the centred arrow button, bound to the frame's events.
 */
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    public class BackViewControl : FrameLayoutStatuControl
    {
        /// <summary>
        /// 图标位置微调
        /// </summary>
        private int iconWidth = 30;
        public BackViewControl()
            : base(0)
        {
            this.UseClickStatu = false;
            this.Name = "btnBack";

            // This shifts the frame left by half the spare width, so the arrow itself starts at
            // XXLeft. For example, (110 - 30) / 2 = 40, so X = XXLeft - GetRealWidth(40).
            this.X = ControlCommonResourse.XXLeft - Application.GetRealWidth((110 - this.iconWidth) / 2);
            this.Width = this.GetPictrueRealSize(110);
            this.Height = this.GetPictrueRealSize(110);
            this.Gravity = Gravity.CenterVertical;
        }
        /// <summary>
        /// 自定义初始化
        /// </summary>
        public void InitControl()
        {
            // The button is 30 by 51 picture units and centred in the frame. It is added with
            // BindEvent, so taps on it go through the frame's events.
            ButtonBase btnBack = new ButtonBase();
            btnBack.Width = GetPictrueRealSize(30);
            btnBack.Height = GetPictrueRealSize(51);

            btnBack.UnSelectedImagePath = "Item/Back.png";
            btnBack.Gravity = Gravity.Center;
            this.AddChidren(btnBack, ChidrenBindMode.BindEvent);
            // This moves the arrow down by the real height of 5 after it is added.
            btnBack.Y += Application.GetRealHeight(5);
            return;
        }
    }
}
