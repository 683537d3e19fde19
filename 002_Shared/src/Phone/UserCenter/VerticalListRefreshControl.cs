namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// Pull-to-refresh list of rows; like VerticalListControl, a row control is made taller by
    /// rowSpace instead of being given a gap, so rows built with rowSpace / 2 stay centred.
    /// </summary>
    public class VerticalListRefreshControl : VerticalRefreshLayout
    {
        #region 属性
        /// <summary>
        /// 子元素个数(不包括底部的空白)
        /// </summary>
        public new int ChildrenCount
        {
            get
            {
                int tempCount = base.ChildrenCount;
                if (frameBackTemp != null && frameBackTemp.Parent != null)
                    tempCount--;
                return tempCount > 0 ? tempCount : 0;
            }
        }

        /// <summary>
        /// 每行间隔
        /// </summary>
        public int rowSpace;
        /// <summary>
        /// 底部的空白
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
        public VerticalListRefreshControl(int i_rowSpace = 0)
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
            if (view is FrameRowControl || view is RowLayoutControl)
                if (rowSpace > 0)
                    view.Height += rowSpace;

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
            RecoverHeight();
            var childCount = ChildrenCount;
            if (childCount <= 0)
            {
                frameBackTemp?.RemoveFromParent();
                frameBackTemp = null;
                return;
            }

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
        #endregion

        #region UI主线程方法

        /// <summary>
        /// 在UI x线程中使用，从父元素移除
        /// </summary>
        public override void RemoveFromParent()
        {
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
