/*
 * Defines a right-aligned icon holder for list rows, with a 110-unit-wide tap area that contains a
 * centred icon of the requested size. The constructor creates the icon and positions the frame.
 * InitControl adds the icon as an event-bound child. The image path and selection properties pass
 * straight through to that inner icon, which exists from construction.
 */
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class MostRightIconControl : FrameLayoutStatuControl
    {
        #region 成员变量
        /// <summary>
        /// The inner icon. It is created in the constructor but only joins the frame in
        /// InitControl.
        /// </summary>
        public IconControlCommon btnIcon;

        #region 属性

        public string UnSelectedImagePath
        {
            get
            {
                return this.btnIcon.UnSelectedImagePath;
            }
            set
            {
                this.btnIcon.UnSelectedImagePath = value;
            }
        }

        public string SelectedImagePath
        {
            get
            {
                return this.btnIcon.SelectedImagePath;
            }
            set
            {
                this.btnIcon.SelectedImagePath = value;
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.btnIcon.IsSelected;
            }
            set
            {
                this.btnIcon.IsSelected = value;
            }
        }

        /// <summary>
        /// This is the gap between the frame's left edge and the centred icon. For example, with
        /// real sizes 110 and 58, the gap is (110 - 58) / 2 in real units.
        /// </summary>
        public int XOffset
        {
            get
            {
               return (this.Width - this.btnIcon.Width) / 2;
            }
        }

        #endregion
        #endregion

        #region 自定义方法

        /// <summary>
        /// 构造函数
        /// </summary>
        public MostRightIconControl(int i_width, int i_height)
            : base(0)
        {
            this.UseClickStatu = false;
            this.Width = GetPictrueRealSize(110);
            // The height comes from the parent when one is set, otherwise from the standard list
            // row height.
            this.Height = this.Parent != null ? this.Parent.Height : ControlCommonResourse.ListViewRowHeight;

            this.Gravity = Gravity.CenterVertical;
            // x is where the icon's left edge must fall so that it ends XXLeft from the right
            // screen edge.
            int x = Application.CurrentWidth - GetPictrueRealSize(i_width) - ControlCommonResourse.XXLeft;
            // The frame is moved left by half the spare width so the centred icon lands at x. For
            // example, i_width 58 gives (110 - 58) / 2 = 26 units.
            this.X = x - GetPictrueRealSize((110 - i_width) / 2);
            this.btnIcon = new IconControlCommon();
            this.btnIcon.Width = GetPictrueRealSize(i_width);
            this.btnIcon.Height = GetPictrueRealSize(i_height);
            this.btnIcon.Gravity = Gravity.Center;
        }

        public void InitControl()
        {
            this.AddChidren(btnIcon, ChidrenBindMode.BindEvent);
        }
        #endregion
    }
}
