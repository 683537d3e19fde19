using System;
using ZigBee.Device;

namespace ZigBee.Common
{
    /// <summary>
    /// 登记到 ZbGateway.StatusList 的界面，网关上报设备信息时由 ZbGateway.UpdateDeviceInfo 通知
    /// </summary>
    public interface IStatus
    {
        /// <summary>
        /// 设备信息变化
        /// </summary>
        /// <param name="common">上报的设备</param>
        /// <param name="typeTag">上报的类型，如 DeviceStatusReport</param>
        void DeviceInfoChange(CommonDevice common, string typeTag);
    }
}
