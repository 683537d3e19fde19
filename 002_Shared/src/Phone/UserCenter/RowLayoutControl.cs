/*
 * Builds a list row on RowLayoutBase whose content is a FrameRowControl created on first use, with
 * delete and edit buttons added on the right through AddRightView. The row's Y shift and height
 * are copied to the inner table when it is created, so set Height before frameTable is first read.
 */
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    public class RowLayoutControl : RowLayoutBase
    {
        #region frameTable

        /// <summary>
        /// 统一的表格单元行
        /// </summary>
        private FrameRowControl m_frameTable;
        /// <summary>
        /// 统一的表格单元行
        /// </summary>
        public FrameRowControl frameTable
        {
            get
            {
                //懒加载
                if (m_frameTable == null)
                {
                    // Built on first read, so rows that never touch frameTable never create one.
                    this.InitFrameTableControl();
                }
                return m_frameTable;
            }
        }
        #endregion


        public string MainKeys = string.Empty;

        public int chidrenYaxis;
        public RowLayoutControl(int i_ChidrenYaxis = 0)
        {
            this.LineColor = UserCenterColor.Current.Transparent;
            // Matches the 184-unit width of the delete and edit buttons below.
            this.SubViewWidth = Application.GetRealWidth(184);
            this.chidrenYaxis = i_ChidrenYaxis;
            this.Height = ControlCommonResourse.ListViewRowHeight;
            this.Width = Application.CurrentWidth;
        }

        /// <summary>
        /// 初始化表格控件
        /// </summary>
        private void InitFrameTableControl()
        {
            // Height is copied once; later changes to this row's Height do not reach the table.
            this.m_frameTable = new FrameRowControl(chidrenYaxis);
            this.m_frameTable.Height = this.Height;
            // m_frameTable is already set, so reading frameTable here returns it rather than
            // creating a second one.
            base.AddChidren(this.frameTable);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public NormalViewControl AddDeleteControl()
        {
            var btnDel = new NormalViewControl(Application.GetRealWidth(184), this.Height, false);
            btnDel.BackgroundColor = 0xFFF75858;
            btnDel.TextSize = 12;
            btnDel.TextColor = UserCenterColor.Current.White;
            btnDel.TextAlignment = TextAlignment.Center;
            btnDel.TextID = R.MyInternationalizationString.uDelete;
            this.AddRightView(btnDel);
            return btnDel;
        }

        /// <summary>
        /// 编辑按钮控件
        /// </summary>
        public NormalViewControl AddEditorControl(bool hideMenuByClick = true)
        {
            var btn = new NormalViewControl(Application.GetRealWidth(184), this.Height, false);
            btn.BackgroundColor = 0xFF4A4A4A;
            btn.TextSize = 12;
            btn.TextColor = UserCenterColor.Current.White;
            btn.TextAlignment = TextAlignment.Center;
            btn.TextID = R.MyInternationalizationString.uEditor;
            this.AddRightView(btn);
            if (hideMenuByClick)
            {
                // By default, a tap on Edit also calls HideMenu; passing false skips that.
                btn.ButtonClickEvent += (sender, e) =>
                {
                    this.HideMenu();
                };
            }
            return btn;
        }
    }
}
