namespace Shared.Common {
    /// <summary>
    /// 设备所属类型
    /// </summary>
    public enum DeviceBeloneType {
        /// <summary>
        /// 未知设备
        /// </summary>
        A未知设备 = 0,

        /// <summary>
        /// 窗帘 DD
        /// </summary>
        A窗帘 =100,
        /// <summary>
        /// 按键面板 B0 B1 B2 B3 B4 B5 B6
        /// </summary>
        A按键面板 = 200,
        /// <summary>
        /// 传感器 其它设备 CE
        /// </summary>
        A传感器 = 1200,
        /// <summary>
        /// APM2点5空气质量传感器
        /// </summary>
        APM2点5空气质量传感器 =1307,
        /// <summary>
        /// 多按键开关 BD
        /// </summary>
        A继电器 = 2300,
        /// <summary>
        /// 新风
        /// </summary>
        A新风 = 2310,
        /// <summary>
        /// 调光器 DC
        /// </summary>
        A调光器 = 2500,
        /// <summary>
        /// 门锁 7E 7F 
        /// </summary>
        A智能门锁 = 2800,
        /// <summary>
        /// 空调 A1 A2
        /// </summary>
        A空调 = 3600,
        /// <summary>
        /// 中继器 AE
        /// </summary>
        A中继器 = 3900,
        /// <summary>
        /// 智能空开 DE
        /// </summary>
        A智能空开 = 4100,
        /// <summary>
        /// 开合帘电机转换器 A8
        /// </summary>
        A转换器 = 4200,
        /// <summary>
        /// 晾衣架 AB
        /// </summary>
        A晾衣架 = 5000,
        /// <summary>
        /// 空气质量传感器 B8
        /// </summary>
        A空气质量 = 5200,
        /// <summary>
        /// 彩灯 C5
        /// </summary>
        A彩灯 = 9,
        /// <summary>
        /// 温湿度传感器 C8
        /// </summary>
        A温湿度传感器 = 10,
        /// <summary>
        /// 温度传感器 C7
        /// </summary>
        A温度传感器 = 11,
        /// <summary>
        /// 湿度传感器 C7
        /// </summary>
        A湿度传感器=12,
        /// <summary>
        /// 开关 CD
        /// </summary>
        A开关 = 13,
        /// <summary>
        /// 插座 E0
        /// </summary>
        A插座 = 14,
        /// <summary>
        /// 灯光 DA
        /// </summary>
        A灯光 = 15,

        /// <summary>
        /// 干结点 C9
        /// </summary>
        A干接点 = 16,
    }
}
