using System;

namespace ZigBee
{
    /// <summary>
    /// 晾衣架的预设时间，值就是写时间的回路（LocalDevice.SetAirerTimeDevice 的 controlEpoint）
    /// </summary>
    public enum AirerPresetValue
    {
        /// <summary>
        /// 风干时间（回路3）
        /// </summary>
        WindTime = 3,
        /// <summary>
        /// 烘干时间（回路4）
        /// </summary>
        DryTime = 4,
        /// <summary>
        /// 消毒时间（回路5）
        /// </summary>
        DisinfectTime = 5,
    }
}
