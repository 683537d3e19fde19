using System;
using Shared.Common;

namespace Shared.Phone.UserCenter.SmartSound.Widget
{
    /// <summary>
    /// 音箱列表的行:平台图标,名称(备注),右侧的重命名与删除按钮
    /// ImagePath and Remark are set before InitControl, which builds the row from them.
    /// </summary>
    public class SoundRowLayout : RowLayoutControl
    {
        /// <summary>
        /// 平台图标
        /// </summary>
        public string ImagePath = string.Empty;
        /// <summary>
        /// 显示的名称
        /// </summary>
        public string Remark = string.Empty;
        /// <summary>
        /// 名称控件(重命名成功后改它的文本)
        /// </summary>
        public NormalViewControl btnRemark;
        /// <summary>
        /// 重命名
        /// </summary>
        public NormalViewControl btnRename;
        /// <summary>
        /// 删除(解除绑定)
        /// </summary>
        public NormalViewControl btnDelect;

        public SoundRowLayout() : base(0)
        {
            this.BackgroundColor = UserCenterColor.Current.White;
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        public void InitControl()
        {
            if (string.IsNullOrEmpty(this.ImagePath) == false)
            {
                frameTable.AddLeftIcon(81, this.ImagePath);
            }
            btnRemark = frameTable.AddLeftCaption(this.Remark, 700);
            frameTable.AddRightArrow();
            frameTable.AddBottomLine();

            btnRename = this.AddEditorControl();
            btnDelect = this.AddDeleteControl();
        }
    }
}
