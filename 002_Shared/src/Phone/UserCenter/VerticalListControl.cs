/*
 * Vertical scrolling list of uniform rows that can fit its height to its content. The first
 * AddChidren records the list height as maxHeight. The Adjust methods reset to that height and
 * then either shrink the list or append a spacer frame at the end. ChildrenCount leaves the spacer
 * out, so row-count arithmetic only sees real rows. The size estimates multiply the row count by
 * the first child's height, so they assume every row is the same height.
 */
namespace Shared.Phone.UserCenter
{
    public class VerticalListControl : VerticalScrolViewLayout
    {
        #region 属性

        /// <summary>
        /// 子元素个数
        /// </summary>
        public new int ChildrenCount
        {
            get
            {
                // Subtracts one while the spacer is attached and clamps the result at 0.
                int tempCount = base.ChildrenCount;
                if (frameBackTemp != null && frameBackTemp.Parent != null)
                    tempCount--;
                return tempCount > 0 ? tempCount : 0;
            }
        }

        /// <summary>
        /// 每行间隔，注意：有的地方通过遍历的方式获取的Y坐标，所以这儿后面添加的行间隔可能为0
        /// </summary>
        public int rowSpace;
        /// <summary>
        /// Bottom spacer owned by the Adjust methods. It is replaced each time they need a new one.
        /// </summary>
        FrameLayout frameBackTemp;
        #endregion

        #region 变量
        /// <summary>
        /// 列表最大高度，在调整高度后恢复
        /// </summary>
        private int maxHeight = -1;
        #endregion

        #region 主功能块

        public VerticalListControl(int i_rowSpace = 0)
        {
            rowSpace = Application.GetRealHeight(i_rowSpace);
        }
        #endregion

        #region 主体方法
        /// <summary>
        /// 为面板添加子元素
        /// </summary>
        /// <param name="view">添加的子元素</param>
        public override void AddChidren(View view)
        {
            base.AddChidren(view);
            // rowSpace is added to the height of row controls rather than left as a gap between
            // them. Other views, the spacer included, keep their height.
            if (view is FrameRowControl || view is RowLayoutControl)
                if (rowSpace > 0)
                    view.Height += rowSpace;

            // Captured once, at the first add, as the list's height at that moment. Later changes
            // to Height do not update it.
            if (maxHeight == -1)
                maxHeight = Height;
        }

        /// <summary>
        /// 恢复面板原始高度
        /// </summary>
        public void RecoverHeight()
        {
            if (maxHeight != -1)
                Height = maxHeight;
        }

        /// <summary>
        /// 自适应界面大小
        /// </summary>
        /// <param name="bottomSpace">底部留出的空间，如果内容高度大于界面高度，将会在末尾追加相应边距的空行</param>
        /// <param name="addSpace">内容高度小于初始高度时是否增加界面高度</param>
        public void AdjustRealHeight(int bottomSpace, bool addSpace = true)
        {
            // Starts from maxHeight so repeated calls do not compound earlier shrinking.
            RecoverHeight();
            var childCount = ChildrenCount;
            if (childCount <= 0)
            {
                frameBackTemp?.RemoveFromParent();
                frameBackTemp = null;
                return;
            }

            // Example: 5 rows of 100 with bottomSpace 20 give 520. A list 800 high shrinks to 520
            // and drops the spacer. When 520 exceeds maxHeight, addSpace is true and bottomSpace
            // is positive, a new spacer of bottomSpace is appended instead. In any other case, an
            // existing spacer is left as it was.
            var newHeight = childCount * GetChildren(0).Height + bottomSpace;
            if (newHeight < Height)
            {
                frameBackTemp?.RemoveFromParent();
                frameBackTemp = null;
                Height = newHeight;
            }
            else if (addSpace && bottomSpace > 0 && newHeight > maxHeight)
            {
                frameBackTemp?.RemoveFromParent();

                frameBackTemp = new FrameLayout();
                frameBackTemp.Height = bottomSpace;
                AddChidren(frameBackTemp);
            }
        }

        /// <summary>
        /// 自适应界面与底部按键的大小
        /// </summary>
        /// <param name="bottomSpace">底部留出的空间</param>
        /// <param name="correctionsValue">校正值，计算中包含按键的固有高度，一般设置为负数。如果有多个按键这项一般设置为 0</param>
        public void AdjustRealHeightByBottomButton(int bottomSpace, int correctionsValue = 0)
        {
            if (ChildrenCount == 0)
            {
                frameBackTemp?.RemoveFromParent();
                frameBackTemp = null;
                if (maxHeight != -1)
                    Height = maxHeight;
                return;
            }
            // Estimates the content's bottom edge in the parent by adding the list's Y and
            // correctionsValue to the total row height.
            var newHeight = ChildrenCount * GetChildren(0).Height + Y + correctionsValue;
            BottomClickButton bottomClickButton = new BottomClickButton(907);
            // When the button starts at or below that edge, the plain height fitting is enough.
            // Otherwise the list returns to full height and gets a spacer reaching from the
            // button's top to the end of the body, plus bottomSpace.
            if (bottomClickButton.Yaxis >= newHeight)
                AdjustRealHeight(bottomSpace, true);
            else
            {
                RecoverHeight();
                frameBackTemp?.RemoveFromParent();

                frameBackTemp = new FrameLayout();
                frameBackTemp.Height = ControlCommonResourse.BodyFrameHeight - bottomClickButton.Yaxis + bottomSpace;
                AddChidren(frameBackTemp);
            }
        }
        #endregion

        #region UI主线程方法

        /// <summary>
        /// 在UI x线程中使用，从父元素移除
        /// </summary>
        public override void RemoveFromParent()
        {
            // Both removal overrides do nothing while the list is detached, so RemoveAll on a list
            // without a parent leaves its children in place.
            if (Parent != null)
                base.RemoveFromParent();
        }

        /// <summary>
        /// 在UI x线程中使用，移除全部的子项
        /// </summary>
        public override void RemoveAll()
        {
            if (Parent != null)
                base.RemoveAll();
        }

        #endregion
    }
}
