using System;

namespace ZigBee.Device
{
    /// <summary>
    /// 发给网关的命令：名字是主题，值是 Command 字段
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// 设备控制（主题 DeviceControl，Command 随簇不同）
        /// </summary>
        DeviceControl = 0,
        /// <summary>
        /// 网关重启
        /// </summary>
        REBOOT = 83,
        /// <summary>
        /// 打开协调器串口发送
        /// </summary>
        OpenZbMsComSend = 6119,
        /// <summary>
        /// 备份网关数据文件
        /// </summary>
        BackupGwDataFile = 6200,
        /// <summary>
        /// 获取数据文件列表
        /// </summary>
        GetDataFileList = 6202,
        /// <summary>
        /// 下载某个数据文件
        /// </summary>
        DownloadSomeDataFile = 6203,
    }
}
