/*
 * Vertical scroll view that stacks every added view inside a single inner frame, frameTable. Each
 * new view is placed rowSpace below the lowest bottom edge already present, and the frame grows to
 * fit. The Adjust methods then shrink or grow frames to their content.
 * AdjustRealHeightByBottomButton can append a temporary spacer frame so content can scroll clear
 * of a bottom button; AdjustTableHeight removes that spacer before measuring again.
 */
namespace Shared.Phone.UserCenter
{
    public class VerticalFrameControl : VerticalScrolViewLayout
    {
        #region 属性

        /// <summary>
        /// 每行间隔，注意：有的地方通过遍历的方式获取的Y坐标，所以这儿后面添加的行间隔可能为0
        /// </summary>
        public int rowSpace;

        /// <summary>
        /// 默认显示表格，构造器中应该调用 InitFrameTable()
        /// </summary>
        public NormalFrameLayout frameTable
        {
            // Created on first access, so reading the property is enough to attach the inner
            // frame.
            get
            {
                if (m_frameTable == null)
                    InitFrameTable();
                return m_frameTable;
            }
        }
        /// <summary>
        /// 默认只支持表格，初始化表格
        /// </summary>
        private NormalFrameLayout m_frameTable;
        /// <summary>
        /// Spacer appended by AdjustRealHeightByBottomButton. AdjustTableHeight detaches it before
        /// measuring.
        /// </summary>
        private FrameLayout frameBackTemp;
        #endregion

        /// <summary>
        /// 构造注意事项：(1).有子项时应该调用构造方法的基类，避免默认调用代码产生的冲突
        /// </summary>
        public VerticalFrameControl(int i_rowSpace = 0)
        {
            // Stored already scaled with GetRealHeight, so later arithmetic is in pixels.
            rowSpace = Application.GetRealHeight(i_rowSpace);
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        private void InitFrameTable()
        {
            // A frame that exists but has no parent is replaced by a new one. The new frame takes
            // the control's Width and Height at that moment.
            if (m_frameTable != null && m_frameTable.Parent != null)
                return;
            m_frameTable = new NormalFrameLayout();
            m_frameTable.Width = Width;
            m_frameTable.Height = Height;
            base.AddChidren(m_frameTable);
        }

        /// <summary>
        /// 为面板添加子元素
        /// </summary>
        /// <param name="view">添加的子元素</param>
        public override void AddChidren(View view)
        {
            InitFrameTable();

            // A view added to an empty frame keeps its own Y. Otherwise, for example with bottoms
            // at 120 and 300 and a rowSpace of 20, the new view is placed at Y 320.
            int newYaxis = GetLocationMostLastViewBottom(frameTable);
            if (newYaxis != -1)
                view.Y = newYaxis + rowSpace;

            frameTable.AddChidren(view);

            // The frame only ever grows here. Shrinking is left to AdjustTableHeight.
            if (frameTable.Height < view.Bottom)
                frameTable.Height = view.Bottom;
        }

        /// <summary>
        /// 自适应面板位置,使之刚好与最后一个子控件大小一致
        /// </summary>
        public void AdjustChidrenFrameHeight(FrameLayout frame, int buttomSpace)
        {
            // Only grows. Example: with the lowest bottom at 500 and buttomSpace 30, a 400-high
            // frame becomes 530, while a 600-high frame stays at 600.
            int newHeight = GetLocationMostLastViewBottom(frame);
            if (newHeight != -1 && frame.Height < newHeight + buttomSpace)
                frame.Height = newHeight + buttomSpace;
        }

        /// <summary>
        /// 自适应面板位置,使之刚好与最后一个子控件大小一致
        /// </summary>
        public void AdjustChidrenFrameRealHeight(FrameLayout frame, int minHeight = -1)
        {
            // Sets the exact content height, which can shrink the frame. Nothing changes if the
            // frame is empty, or if minHeight is given and the content is shorter than it.
            int newHeight = GetLocationMostLastViewBottom(frame);
            if (minHeight != -1 && newHeight < minHeight)
                return;
            if (newHeight != -1)
                frame.Height = newHeight;
        }

        /// <summary>
        /// 自适应表格高度，使之刚好与最后一个子控件大小一致
        /// </summary>
        public void AdjustTableHeight()
        {
            // The spacer is removed first so its height does not count toward the content.
            if (frameBackTemp != null && frameBackTemp.Parent != null)
                frameBackTemp.RemoveFromParent();

            int newHeight = GetLocationMostLastViewBottom(frameTable);
            if (newHeight != -1)
                frameTable.Height = newHeight;
            else
                RecoverTableHeight();
        }

        /// <summary>
        /// 自适应界面与底部按键的大小
        /// </summary>
        /// <param name="correctionsValue">校正值，计算中包含按键的固有高度，一般设置为负数。如果有多个按键这项一般设置为 0</param>
        public void AdjustRealHeightByBottomButton(int correctionsValue = 0)
        {
            AdjustTableHeight();
            BottomClickButton bottomClickButton = new BottomClickButton(907);
            // The button is created only to read its Yaxis. If the button starts at or below the
            // content end plus correctionsValue, no spacer is needed.
            if (bottomClickButton.Yaxis >= frameTable.Height + correctionsValue)
                return;
            int tempRowSpace = rowSpace;
            // The spacer goes through AddChidren with rowSpace temporarily zero, so it touches the
            // last row. Its height is the space from the button's top to the end of the body plus
            // GetRealHeight(23).
            rowSpace = 0;

            frameBackTemp = new FrameLayout();
            frameBackTemp.Height = ControlCommonResourse.BodyFrameHeight - bottomClickButton.Yaxis + Application.GetRealHeight(23);
            AddChidren(frameBackTemp);

            rowSpace = tempRowSpace;
        }

        /// <summary>
        /// 恢复表格高度
        /// </summary>
        public void RecoverTableHeight()
        {
            // Resets the inner frame to the control's full height. It does nothing before the
            // frame exists.
            if (m_frameTable != null)
                m_frameTable.Height = Height;
        }

        /// <summary>
        /// 获取最后一个位置的界面高度
        /// </summary>
        private int GetLocationMostLastViewBottom(FrameLayout frame)
        {
            // Returns the greatest Bottom among the children, not the bottom of the last one
            // added, and -1 for a null or empty frame.
            int resultNum = -1;
            if (frame == null)
                return resultNum;             ///panl都为null的情况下
            for (int i = 0; i < frame.ChildrenCount; i++)
            {
                var chidren = frame.GetChildren(i);
                if (chidren.Bottom > resultNum)
                    resultNum = chidren.Bottom;
            }
            return resultNum;
        }
    }
}
