using System;

namespace ZigBee.Device
{
    /// <summary>
    /// 设备类型，值就是网关上报的 Device_ID（CommonDeviceByByteString 以 (DeviceType)ExDeviceID 得到）
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// 未知设备
        /// </summary>
        UnKown = -1,
        /// <summary>
        /// 网关（只用于网关文件名）
        /// </summary>
        ZbGateway = -2,
        /// <summary>
        /// 按键面板 / 干接点 (0x0000)
        /// </summary>
        OnOffSwitch = 0,
        /// <summary>
        /// 调光开关 (0x0001)
        /// </summary>
        LevelControlSwitch = 1,
        /// <summary>
        /// 开关输出，继电器 (0x0002，0x0100 也按它载入)
        /// </summary>
        OnOffOutput = 2,
        /// <summary>
        /// 门锁 (0x000A)
        /// </summary>
        DoorLock = 10,
        /// <summary>
        /// 调光灯 (0x0101，0x0003 也按它载入)
        /// </summary>
        DimmableLight = 257,
        /// <summary>
        /// 色温灯 (0x0102)
        /// </summary>
        ColorTemperatureLight = 258,
        /// <summary>
        /// 调光器开关 (0x0104)
        /// </summary>
        DimmerSwitch = 260,
        /// <summary>
        /// 彩灯开关 (0x0105)
        /// </summary>
        ColorDimmerSwitch = 261,
        /// <summary>
        /// 窗帘 (0x0202)
        /// </summary>
        WindowCoveringDevice = 514,
        /// <summary>
        /// 窗帘控制器 (0x0203)
        /// </summary>
        WindowCoveringController = 515,
        /// <summary>
        /// 彩灯 (0x0210)
        /// </summary>
        ColorDimmableLight = 528,
        /// <summary>
        /// 空调 (0x0301)
        /// </summary>
        Thermostat = 769,
        /// <summary>
        /// 温湿度传感器 (0x0302)
        /// </summary>
        TemperatureSensor = 770,
        /// <summary>
        /// PM2.5 传感器 (0x0309)
        /// </summary>
        PMSensor = 777,
        /// <summary>
        /// 传感器 (0x0402)
        /// </summary>
        IASZone = 1026,
        /// <summary>
        /// 蜂鸣器 (0x0403)
        /// </summary>
        Buzzer = 1027,
        /// <summary>
        /// OTA 固件升级设备 (0xC001，0xC000 也按 OTADevice 载入)
        /// </summary>
        OtaDevice = 49153,
        /// <summary>
        /// 智能空开 (0xD001)
        /// </summary>
        AirSwitch = 53249,
        /// <summary>
        /// 中继器 (0xD002)
        /// </summary>
        Repeater = 53250,
        /// <summary>
        /// 转换器 (0xD003)
        /// </summary>
        Transverter = 53251,
        /// <summary>
        /// 晾衣架 (0xD004)
        /// </summary>
        Airer = 53252,
        /// <summary>
        /// 新风 (0xD100)
        /// </summary>
        FreshAir = 53504,
        /// <summary>
        /// 新风面板的湿度传感器 (0xD200)
        /// </summary>
        FreshAirHumiditySensor = 53760,
    }

    /// <summary>
    /// 回路的功能类型（网关 Device/SetEPDeviceFunctionType 的 FunctionType）
    /// </summary>
    public enum DeviceFunctionType
    {
        /// <summary>
        /// 网关没有回复功能类型
        /// </summary>
        UnKown = -1,
        /// <summary>
        /// 未定义
        /// </summary>
        A未定义 = 0,
        /// <summary>
        /// 开关
        /// </summary>
        A开关 = 100,
        /// <summary>
        /// 插座
        /// </summary>
        A插座 = 200,
        /// <summary>
        /// 灯光
        /// </summary>
        A灯光 = 300,
    }
}
