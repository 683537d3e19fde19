using System;

namespace ZigBee.Cluster
{
    /// <summary>
    /// 调光簇(0x0008)的命令
    /// </summary>
    public enum LevelControlCommand
    {
        /// <summary>
        /// 移到某亮度（带开关：亮度大于0时同时打开灯）
        /// </summary>
        MoveToLevel = 0x04,
    }

    /// <summary>
    /// 颜色簇(0x0300)的命令
    /// </summary>
    public enum ColorControlCommands
    {
        /// <summary>
        /// 移到某色温
        /// </summary>
        MoveToColorTemp_Cmd = 0x0A,
    }
}

namespace ZigBee.Internal
{
    /// <summary>
    /// DeviceControl 的发送方式
    /// </summary>
    public enum SendMode
    {
        /// <summary>
        /// 单播，要回复
        /// </summary>
        Unicast_response = 2,
    }
}
