namespace Shared.Common {
    /// <summary>
    /// 设备具体类型（DeviceName.ini 每行的第一个值，分组同 DeviceBeloneType）
    /// </summary>
    public enum DeviceConcreteType {
        /// <summary>
        /// 未知设备
        /// </summary>
        UnKownDevice = 0,
        /// <summary>
        /// 窗帘
        /// </summary>
        Curtain = 100,
        /// <summary>
        /// 按键面板
        /// </summary>
        ButtonPanel = 200,
        ButtonPanel_SimpleTwo = 201,
        ButtonPanel_SimpleThree = 202,
        ButtonPanel_SimpleFour = 203,
        ButtonPanel_SimpleMultifunction = 204,
        ButtonPanel_SimpleEnvironment = 205,
        ButtonPanel_FangyueTwo = 206,
        ButtonPanel_FangyueFour = 207,
        ButtonPanel_FangyueEight = 208,
        ButtonPanel_FangyueEnvironment = 209,
        ButtonPanel_FangyueFreshAir = 210,
        ButtonPanel_FourButtonScene = 211,
        ButtonPanel_TwoButtonCurtain = 212,
        /// <summary>
        /// 彩灯
        /// </summary>
        ColorLight = 900,
        ColorLight_Temperature = 901,
        /// <summary>
        /// 传感器
        /// </summary>
        Sensor = 1200,
        Sensor_Motion = 1201,
        Sensor_DoorWindow = 1202,
        Sensor_Water = 1203,
        Sensor_Fire = 1204,
        Sensor_CarbonMonoxide = 1205,
        Sensor_EmergencyButton = 1206,
        Sensor_Keyfob = 1207,
        Sensor_Infrared = 1208,
        Sensor_Pir = 1209,
        Sensor_SphericalMotion = 1210,
        Sensor_Temperature = 1211,
        Sensor_Humidity = 1212,
        Sensor_TemperatureHumidity = 1213,
        Sensor_PMTwoPointFive = 1307,
        /// <summary>
        /// 开关
        /// </summary>
        Switch = 1300,
        /// <summary>
        /// 插座
        /// </summary>
        Socket1 = 1400,
        /// <summary>
        /// 灯光
        /// </summary>
        Light = 1500,
        /// <summary>
        /// 干接点
        /// </summary>
        DryContact = 1600,
        /// <summary>
        /// 继电器
        /// </summary>
        Relay = 2300,
        Relay_ThreeLoad = 2301,
        Relay_NationalThreeLoadTenA = 2302,
        Relay_SevenLoadInOutPutDryContact = 2303,
        Relay_FangyueFreshAirModul = 2304,
        /// <summary>
        /// 调光器
        /// </summary>
        DimmableLight = 2500,
        DimmableLight_OneLoad = 2501,
        /// <summary>
        /// 智能门锁
        /// </summary>
        IntelligentLocks = 2800,
        IntelligentLocks_Sone = 2801,
        IntelligentLocks_H06C = 2802,
        IntelligentLocks_AT1F = 2803,
        IntelligentLocks_AT1T = 2804,
        IntelligentLocks_AT1TF = 2805,
        IntelligentLocks_HAT1B = 2806,
        IntelligentLocks_HAT1T = 2807,
        /// <summary>
        /// 空调
        /// </summary>
        AirConditioner = 3600,
        AirConditioner_ZbGateway = 3601,
        /// <summary>
        /// 中继器
        /// </summary>
        Repeater = 3900,
        /// <summary>
        /// 智能空开
        /// </summary>
        AirSwitch = 4100,
        /// <summary>
        /// 转换器
        /// </summary>
        Converter = 4200,
        /// <summary>
        /// 晾衣架
        /// </summary>
        Airer = 5000,
        /// <summary>
        /// 空气质量
        /// </summary>
        AirQualitySensor = 5200,
    }
}
