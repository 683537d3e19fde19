namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// Icon centred in a larger 110-square tap area; call InitControl after adding it to its
    /// parent so that the icon is added. XOffset/YOffset are the gaps between the tap area and
    /// the icon, so X = design X - XOffset puts the icon itself at the design coordinate.
    /// </summary>
    public class IconBigViewControl : FrameLayoutStatuControl
    {
        #region 成员变量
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

        public int XOffset
        {
            get
            {
                return (this.Width - this.btnIcon.Width) / 2;
            }
        }

        public int YOffset
        {
            get
            {
                return (this.Height - this.btnIcon.Height) / 2;
            }
        }

        #endregion
        #endregion

        #region 自定义方法

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="i_width">图标的宽度</param>
        /// <param name="i_height">图标的高度</param>
        public IconBigViewControl(int i_width, int i_height)
            : base(0)
        {
            this.UseClickStatu = false;
            this.Width = GetPictrueRealSize(110);
            this.Height = GetPictrueRealSize(110);

            this.btnIcon = new IconControlCommon();
            this.btnIcon.Width = GetPictrueRealSize(i_width);
            this.btnIcon.Height = GetPictrueRealSize(i_height);
            this.btnIcon.Gravity = Gravity.Center;
        }

        /// <summary>
        /// 添加图标
        /// </summary>
        public void InitControl()
        {
            this.AddChidren(btnIcon, ChidrenBindMode.BindEvent);
        }
        #endregion
    }
}
