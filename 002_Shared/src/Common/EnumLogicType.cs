using System;

namespace Shared.Common
{
    /// <summary>
    /// 新建自动化的种类（SkipView.SkipAddLogic 的参数）
    /// </summary>
    public enum EnumLogicType
    {
        /// <summary>
        /// 普通自动化
        /// </summary>
        NormalAutomation = 0,
        /// <summary>
        /// 门锁联动
        /// </summary>
        LockLogic = 1,
    }
}
