using System;

namespace ZigBee.Device
{
    /// <summary>
    /// ZigBee 簇ID
    /// </summary>
    public enum Cluster_ID
    {
        /// <summary>
        /// 电源配置（电池电量） 0x0001
        /// </summary>
        Power = 0x0001,
        /// <summary>
        /// 开关 0x0006
        /// </summary>
        Switch = 0x0006,
        /// <summary>
        /// 调光 0x0008
        /// </summary>
        LevelControl = 0x0008,
        /// <summary>
        /// 门锁时间 0x000A: the lock's clock (time cluster), which TimeSettignPage reads and takes back as a 0x000A report
        /// </summary>
        DoorLock = 0x000A,
        /// <summary>
        /// 窗帘 0x0102
        /// </summary>
        WindowCovering = 0x0102,
        /// <summary>
        /// 空调 0x0201
        /// </summary>
        Thermostat = 0x0201,
        /// <summary>
        /// 风速 0x0202
        /// </summary>
        FanControl = 0x0202,
        /// <summary>
        /// 颜色 0x0300
        /// </summary>
        ColorControl = 0x0300,
        /// <summary>
        /// 温度 0x0402
        /// </summary>
        TemperatureMeasurement = 0x0402,
        /// <summary>
        /// 湿度 0x0405
        /// </summary>
        RelativeHumidityMeasurement = 0x0405,
        /// <summary>
        /// 蜂鸣器 0x0502
        /// </summary>
        IASWD = 0x0502,
    }

    /// <summary>
    /// 属性ID（同一个值在不同的簇里有不同的意思）
    /// </summary>
    public enum AttriButeId
    {
        /// <summary>
        /// 0x0000 开关状态 / 室温 / 风速 / 测量值
        /// </summary>
        Switch = 0x0000,
        /// <summary>
        /// 0x0001 饱和度 / 风速模式 / 窗帘长度
        /// </summary>
        CurrentSaturation = 0x0001,
        /// <summary>
        /// 0x0003 当前提升值
        /// </summary>
        CurrentX = 0x0003,
        /// <summary>
        /// 0x0007 色温（Mired）
        /// </summary>
        ColorTemperature = 0x0007,
        /// <summary>
        /// 0x0008 当前提升值百分比
        /// </summary>
        CurrentPositionLiftPercentage = 0x0008,
        /// <summary>
        /// 0x0010 最大提升值
        /// </summary>
        InstalledOpenLimitLift = 0x0010,
        /// <summary>
        /// 0x0011 最小提升值 / 制冷目标温度
        /// </summary>
        InstalledClosedLimitLift = 0x0011,
        /// <summary>
        /// 0x0012 最大倾斜值 / 制热目标温度
        /// </summary>
        InstalledOpenLimitTilt = 0x0012,
        /// <summary>
        /// 0x0013 最小倾斜值
        /// </summary>
        InstalledClosedLimitTilt = 0x0013,
        /// <summary>
        /// 0x0017 窗帘方向和模式
        /// </summary>
        WindowCoveringMode = 0x0017,
        /// <summary>
        /// 0x001B 温控器控制方式
        /// </summary>
        ControlSequenceOfOperation = 0x001B,
        /// <summary>
        /// 0x001C 系统工作模式
        /// </summary>
        SystemMode = 0x001C,
        /// <summary>
        /// 0x0021 电池电量百分比（电源簇）
        /// </summary>
        MaxDuration = 0x0021,
        /// <summary>
        /// 0x1000 自动模式温度 / 风摆模式
        /// </summary>
        AutoSetpoint = 0x1000,
        /// <summary>
        /// 0x1001 自清洁 / 是否支持风摆
        /// </summary>
        FilterCleaningStatus = 0x1001,
        /// <summary>
        /// 0x1003 空调支持的模式
        /// </summary>
        AcModeSupport = 0x1003,
        /// <summary>
        /// 0x1985 面板按键配置（命令108，属性6533）
        /// </summary>
        RenvetoKey = 0x1985,
    }
}
