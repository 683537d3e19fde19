namespace Shared.Phone.TemplateData
{
    /// <summary>
    /// 设备模板数据的保存区分（TemplateDeviceDataCommon.DataSaveDiv）。
    /// The integer value is written into the device files ("===>" + value) and the template
    /// file ("#DeviceTemplate START#" + value) and read back by casting, so the values must not
    /// change.
    /// </summary>
    public enum ModelDeviceSaveEnum
    {
        /// <summary>
        /// 未定义（读取时不认识的区分，不反序列化）
        /// </summary>
        A未定义 = 0,
        /// <summary>
        /// 设备名称（ModelDeviceMacNameInfo）
        /// </summary>
        A设备名称 = 1,
        /// <summary>
        /// 端点名称（ModelDeviceEpointNameInfo）
        /// </summary>
        A端点名称 = 2,
        /// <summary>
        /// 设备绑定列表（ModelDeviceBindData）
        /// </summary>
        A设备绑定列表 = 3,
        /// <summary>
        /// 窗帘方向及限位（ModelCurtainDirectionAndLimite）
        /// </summary>
        A窗帘方向及限位 = 4,
        /// <summary>
        /// 窗帘手拉控制（ModelCurtainHandPullControl）
        /// </summary>
        A窗帘手拉控制 = 5,
        /// <summary>
        /// 面板震动功能（ModelPanelVibrationInfo）
        /// </summary>
        A面板震动功能 = 6,
        /// <summary>
        /// 面板亮度调节（ModelPanelBrightnessAdjustInfo）
        /// </summary>
        A面板亮度调节 = 7,
        /// <summary>
        /// 面板节能模式（ModelPanelEnergyModeInfo）
        /// </summary>
        A面板节能模式 = 8,
        /// <summary>
        /// 面板指示灯（ModelPanelIndicatorLightInfo）
        /// </summary>
        A面板指示灯 = 9,
        /// <summary>
        /// 空调自定义模式（ModelAcModeSupport）
        /// </summary>
        A空调自定义模式 = 10,
        /// <summary>
        /// 空调摆风功能（ModelAcSwingModeSupport）
        /// </summary>
        A空调摆风功能 = 11,
        /// <summary>
        /// Pir配置（ModelPirSensorSettion）
        /// </summary>
        APir配置 = 12
    }
}
