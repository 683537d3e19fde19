/*
 * Builds one list-table row as a fixed-height frame and provides helpers that create and place its
 * child views: a left icon, a caption or input, a right arrow or right-side icon, right-aligned
 * text, top and bottom caption lines and a bottom divider. Placement depends on state left by
 * earlier calls. AddLeftIcon stores leftIconSize, which moves later left-side views and the
 * divider to the right. AddRightArrow and AddMostRightEmptyIcon store rightIconSize, which moves
 * later right-aligned text to the left. So add icons before the views that must clear them, and
 * set LeftOffset, RightOffset and Height before any helper runs.
 */
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 表格内容行
    /// </summary>
    public class FrameRowControl : FrameLayoutStatuControl
    {
        /// <summary>
        /// 子控件的Y轴偏移量(构造函数的i_ChidrenYaxis)
        /// </summary>
        public enum DistanceType
        {
            /// <summary>
            /// 不偏移
            /// </summary>
            Normal = 0
        }

        /// <summary>
        /// 左侧偏移
        /// </summary>
        public int LeftOffset = 0;
        /// <summary>
        /// 右侧偏移
        /// </summary>
        public int RightOffset = 0;

        /// <summary>
        /// Icon size recorded by AddLeftIcon. Zero means no left icon, so left-side views start at
        /// XXLeft plus LeftOffset.
        /// </summary>
        private int leftIconSize = 0;
        /// <summary>
        /// Width taken at the right edge by the arrow or right icon. AddMostRightView subtracts it
        /// so its text ends left of that icon.
        /// </summary>
        private int rightIconSize = 0;

        /// <summary>
        /// Cached divider, so AddBottomLine creates at most one per row.
        /// </summary>
        private NormalViewControl btnBottomLine;

        public string MainKeys = string.Empty;

        public FrameRowControl(int i_ChidrenYaxis = 0) : base(i_ChidrenYaxis)
        {
            // Defaults to the list row height and full screen width. Several helpers read Height
            // when they run, so change it before adding children.
            this.Height = ControlCommonResourse.ListViewRowHeight;
            this.Width = Application.CurrentWidth;
        }
        public virtual NormalViewControl AddBottomLine()
        {
            // Later calls return the first divider unchanged, even if offsets or icons changed
            // since it was made.
            if (btnBottomLine != null)
            {
                return btnBottomLine;
            }
            int width = this.Width - ControlCommonResourse.XXLeft * 2 - LeftOffset - RightOffset;
            int x = ControlCommonResourse.XXLeft + LeftOffset;
            // With a left icon, the line starts after the icon plus a 35-unit gap, the same X as
            // captions. Continuing the example, an icon of 80 and a gap of 35 give width 785 at x
            // 165.
            if (leftIconSize > 0)
            {
                width = width - leftIconSize - Application.GetRealWidth(35);
                x = x + leftIconSize + Application.GetRealWidth(35);
            }
            this.btnBottomLine = new NormalViewControl(width, ControlCommonResourse.BottomLineHeight, false);
            btnBottomLine.X = x;
            // Sits flush with the bottom edge, using the row Height at the moment of the call.
            btnBottomLine.Y = this.Height - ControlCommonResourse.BottomLineHeight;
            btnBottomLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            AddChidren(btnBottomLine);
            return btnBottomLine;
        }

        /// <summary>
        /// 左侧文本，一般用于显示字段标题
        /// </summary>
        /// <param name="i_width"></param>
        /// <returns></returns>
        public NormalViewControl AddLeftCaption(string i_caption, int i_width = 600, bool real = true)
        {
            // The width is converted here, so false is passed to the overload below and the width
            // is taken as already converted.
            if (real)
            {
                i_width = Application.GetRealWidth(i_width);
            }
            // The caption takes the full row height. The overload only builds and positions the
            // view, so attaching it and applying the Y shift happen here.
            var view = this.AddLeftCaption(i_caption, i_width, this.Height, false);
            AddChidren(view);
            if (chidrenYaxis != 0)
            {
                view.Y += chidrenYaxis;
            }
            return view;
        }
        /// <summary>
        /// 左侧文本，一般用于显示字段标题
        /// </summary>
        /// <param name="i_width"></param>
        /// <param name="i_height"></param>
        /// <returns></returns>
        public NormalViewControl AddLeftCaption(string i_caption, int i_width, int i_height, bool real = true)
        {
            // Same left start as the divider and the input: after the left icon plus its gap when
            // one was added. This overload does not attach the view; callers must add it to the
            // row.
            int x = ControlCommonResourse.XXLeft + LeftOffset;
            if (leftIconSize > 0)
            {
                x = x + leftIconSize + Application.GetRealWidth(35);
            }
            NormalViewControl btnCaption = new NormalViewControl(i_width, i_height, real);
            btnCaption.X = x;
            btnCaption.Text = i_caption;
            return btnCaption;
        }

        /// <summary>
        /// 左侧的输入控件，用于让用户输入数据
        /// </summary>
        /// <param name="i_width"></param>
        public TextInputControl AddLeftInput(string i_txtValue, int i_width, bool real = true)
        {
            if (real)
            {
                i_width = Application.GetRealWidth(i_width);
            }
            int x = ControlCommonResourse.XXLeft + LeftOffset;
            if (leftIconSize > 0)
            {
                x = x + leftIconSize + Application.GetRealWidth(35);
            }
            //以输入控件加入到表格的最开始位置
            TextInputControl txtInput = new TextInputControl(i_width, this.Height, false);
            txtInput.Text = i_txtValue;
            txtInput.X = x;
            // Attached with NotBind, unlike captions, which go through the default AddChidren.
            this.AddChidren(txtInput, ChidrenBindMode.NotBind);
            if (chidrenYaxis != 0)
            {
                txtInput.Y += chidrenYaxis;
            }
            return txtInput;
        }

        /// <summary>
        /// 左侧的图标，一般用于表格的字段前缀
        /// </summary>
        public IconViewControl AddLeftIcon(int i_Iconsize = 81, string i_IconPath = null)
        {
            // Placed at the left start with no gap. Its IconSize is saved below so that later
            // left-side views and the divider shift past it.
            var view = new IconViewControl(i_Iconsize, true);
            view.X = ControlCommonResourse.XXLeft + LeftOffset; ;
            view.Gravity = Gravity.Left | Gravity.CenterVertical;
            if (i_IconPath != null)
            {
                view.UnSelectedImagePath = i_IconPath;
            }
            this.AddChidren(view);
            if (chidrenYaxis != 0)
            {
                view.Y += chidrenYaxis;
            }
            // Only views added after this call get the shift; views already added keep their X.
            leftIconSize = view.IconSize;
            return view;
        }

        /// <summary>
        /// 表格右侧的导航提示，一般用于通过点击某个表格，打开一个新的详细界面
        /// </summary>
        public IconViewControl AddRightArrow()
        {
            IconViewControl img = new IconViewControl(58, true);
            img.Gravity = Gravity.Left | Gravity.CenterVertical;
            // The right edge lands XXLeft short of the row width; a positive RightOffset moves it
            // further right.
            img.X = Width - img.IconSize - ControlCommonResourse.XXLeft + RightOffset;
            img.UnSelectedImagePath = "Item/RightNext.png";
            base.AddChidren(img, ChidrenBindMode.BindEvent);
            if (chidrenYaxis != 0)
            {
                img.Y += chidrenYaxis;
            }
            // Records the arrow's view width, not its IconSize, as the space AddMostRightView
            // leaves free.
            rightIconSize = img.Width;
            return img;
        }

        /// <summary>
        /// 表格最右侧的空白图标（这里主要占用空间，方便文本的偏移）
        /// </summary>
        public MostRightIconControl AddMostRightEmptyIcon(int i_width, int i_height)
        {
            MostRightIconControl mostIcon = new MostRightIconControl(i_width, i_height);
            mostIcon.UseClickStatu = false;
            this.AddChidren(mostIcon, ChidrenBindMode.NotBind);
            mostIcon.InitControl();
            ChangedChidrenBindMode(mostIcon, ChidrenBindMode.BindEvent);
            if (RightOffset != 0)
            {
                mostIcon.X += RightOffset;
            }
            // The reserved width is the converted i_width, not a width read back from the control.
            rightIconSize = GetPictrueRealSize(i_width);
            if (chidrenYaxis != 0)
            {
                // The Y shift moves the inner btnIcon, not the container.
                mostIcon.btnIcon.Y += chidrenYaxis;
            }
            return mostIcon;
        }
        /// <summary>
        /// 表格最右侧开关图标
        /// </summary>
        public MostRightIconControl AddMostRightSwitchIcon()
        {
            var mostIcon = this.AddMostRightEmptyIcon(104, 63);
            // Undoes the BindEvent mode set inside AddMostRightEmptyIcon, then swaps in the switch
            // images.
            ChangedChidrenBindMode(mostIcon, ChidrenBindMode.NotBind);
            mostIcon.UnSelectedImagePath = "Item/Switch2.png";
            mostIcon.SelectedImagePath = "Item/Switch2Selected.png";
            return mostIcon;
        }

        /// <summary>
        /// 表格最右侧的文本控件
        /// </summary>
        /// <param name="i_text"></param>
        /// <param name="i_width"></param>
        /// <returns></returns>
        public NormalViewControl AddMostRightView(string i_text, int i_width, bool real = true)
        {
            if (real)
            {
                i_width = Application.GetRealWidth(i_width);
            }
            // Converted once here and passed on with false; attaching and the Y shift happen in
            // this overload only.
            var view = this.AddMostRightView(i_text, i_width, this.Height, false);
            AddChidren(view);
            if (chidrenYaxis != 0)
            {
                view.Y += chidrenYaxis;
            }
            return view;
        }
        /// <summary>
        /// 表格最右侧的文本控件
        /// </summary>
        /// <param name="i_text"></param>
        /// <param name="i_width"></param>
        /// <param name="i_height"></param>
        /// <returns></returns>
        public NormalViewControl AddMostRightView(string i_text, int i_width, int i_height, bool real = true)
        {
            if (real)
            {
                i_width = Application.GetRealWidth(i_width);
                i_height = Application.GetRealHeight(i_height);
            }
            NormalViewControl btnMostRightCaption = new NormalViewControl(i_width, i_height, false);
            // Right-aligns the text so it ends XXLeft plus rightIconSize short of the row's right
            // edge. For example, Width 1000, XXLeft 50, width 300, rightIconSize 60 and no offset
            // give X 590 and a right edge at 890. The view is not attached here.
            btnMostRightCaption.X = this.Width - ControlCommonResourse.XXLeft - i_width - rightIconSize + RightOffset;
            btnMostRightCaption.Height = i_height;
            btnMostRightCaption.TextAlignment = TextAlignment.Right;
            btnMostRightCaption.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnMostRightCaption.Text = i_text;
            return btnMostRightCaption;
        }

        /// <summary>
        /// 控件性顶部文字控件
        /// </summary>
        public NormalViewControl AddTopView(string i_caption, int i_width = 800, bool real = true)
        {
            if (real)
            {
                i_width = Application.GetRealWidth(i_width);
            }
            // Reuses the caption overload for X, at 60 units tall.
            var view = this.AddLeftCaption(i_caption, i_width, Application.GetRealHeight(60), false);
            view.TextSize = 15;
            // Y is set absolutely, so the row shift is applied as twice chidrenYaxis instead of
            // the usual single shift.
            view.Y = Application.GetRealHeight(12) + chidrenYaxis * 2;
            AddChidren(view);
            return view;
        }

        /// <summary>
        /// 控件性底部文字控件
        /// </summary>
        public NormalViewControl AddBottomView(string i_caption, int i_width = 800, bool real = true)
        {
            if (real)
            {
                i_width = Application.GetRealWidth(i_width);
            }
            var view = this.AddLeftCaption(i_caption, i_width, Application.GetRealHeight(50), false);
            // Sits just below the top view (12 + 60 = 72) with the same doubled shift, so both
            // lines move together.
            view.Y = Application.GetRealHeight(72) + chidrenYaxis * 2;
            view.TextSize = 12;
            view.TextColor = UserCenterColor.Current.TextGrayColor1;
            AddChidren(view);
            return view;
        }
    }
}
