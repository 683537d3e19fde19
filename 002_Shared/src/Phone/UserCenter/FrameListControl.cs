/*
 * Stacks children vertically, placing each new child at the lowest bottom among the existing
 * children and keeping them rowSpace apart. Row controls take the gap into their own height, while
 * other views take it as an extra Y offset. AdjustRealHeight afterwards sizes the frame to its
 * lowest child plus a bottom margin.
 */
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 纯纵向的表格控件
    /// </summary>
    public class FrameListControl : FrameLayoutBase
    {
        public int rowSpace = 0;


        #region 构造函数
        public FrameListControl(int i_rowSpace = 12)
        {
            // The spacing is stored already converted to real pixels, so later additions use it
            // directly.
            rowSpace = Application.GetRealHeight(i_rowSpace);
        }
        #endregion
        #region 控件管理
        /// <summary>
        /// 为控件添加子控件
        /// </summary>
        /// <param name="view"></param>
        public override void AddChidren(View view)
        {
            if (view is FrameRowControl || view is RowLayoutControl)
            {
                //先获取下一个子控件应该在的位置
                int tempY = GetLocationMostLastViewBottom();
                // An empty frame returns -1, and the view then keeps its own Y.
                if (tempY != -1)
                {
                    view.Y = tempY;
                }
                base.AddChidren(view);
                if (rowSpace > 0)
                {
                    // Example: with rowSpace 12, a row at Y 0 with height 100 grows to 112, so the
                    // next child is placed at Y 112.
                    view.Height = view.Height + rowSpace;
                }
            }
            else
            {
                int tempY = GetLocationMostLastViewBottom();
                if (tempY != -1)
                {
                    // Views that are not rows get the gap as an offset instead, for example bottom
                    // 112 + 12 = Y 124.
                    view.Y = tempY + rowSpace;
                }
                base.AddChidren(view);
            }
        }

        /// <summary>
        /// 根据最终加载的控件位置设置大小
        /// </summary>
        /// <param name="bottomSpace"></param>
        public void AdjustRealHeight(int bottomSpace = 0)
        {
            int MaxYaxis = -1;
            for (int i = 0; i < base.ChildrenCount; i++)
            {
                var child = base.GetChildren(i);
                if (child.Bottom > MaxYaxis)
                    MaxYaxis = child.Bottom;
            }

            // With no children the height stays unchanged.
            if (MaxYaxis != -1)
                this.Height = MaxYaxis + bottomSpace;
        }

        /// <summary>
        /// 获取最后一个的控件的底部
        /// </summary>
        /// <returns></returns>
        int GetLocationMostLastViewBottom()
        {
            // This is the greatest Bottom over all children, not the bottom of the most recently
            // added one.
            int MaxYaxis = -1;
            for (int i = 0; i < base.ChildrenCount; i++)
            {
                var child = base.GetChildren(i);
                if (child.Bottom > MaxYaxis)
                    MaxYaxis = child.Bottom;
            }

            return MaxYaxis;
        }
        #endregion
    }
}
