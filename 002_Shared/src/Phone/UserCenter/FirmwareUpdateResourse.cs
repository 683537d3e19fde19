/*
 * Static stores for update state: the app update link, the device serial list from the server,
 * firmware data keyed first by level type and then by a string, and the current update tasks keyed
 * by string. RenvetoDeviceUpdateCommonLogic is the base class whose virtual methods an update task
 * overrides.
 */
using System.Collections.Generic;

namespace Shared.Phone.UserCenter
{
    public class FirmwareUpdateResourse
    {
        /// <summary>
        /// 记录需要更新APP的链接
        /// </summary>
        public static string AppNeedUpdateUrl = null;

        /// <summary>
        /// 从服务器下载的设备可升级列表，SNO列表
        /// </summary>
        public static List<string> ListGatewayNeedUpdate = new List<string>();

        /// <summary>
        /// 存储各种类型设备的固件数据 <Key:固件大类,Value:<Key:固件小类(固件大类的某个字符串标识),Value:固件信息>>
        /// </summary>
        public static Dictionary<FirmwareLevelType, Dictionary<string, FirmwareHardInfo>> dicFirmwareInfo = new Dictionary<FirmwareLevelType, Dictionary<string, FirmwareHardInfo>> { };

        /// <summary>
        /// 是否已阅读过最新固件更新公告，避免重复查看
        /// </summary>
        public static bool ReadedNotice = false;

        /// <summary>
        /// 当前全部更新列表，包括进行中及未开始
        /// </summary>
        public static Dictionary<string, RenvetoDeviceUpdateCommonLogic> dicUpdateList = new Dictionary<string, RenvetoDeviceUpdateCommonLogic> { };

    }

    /// <summary>
    /// 设备升级逻辑
    /// </summary>
    public class RenvetoDeviceUpdateCommonLogic
    {
        /// <summary>
        /// Starts at 0; nothing in this class reads or sets it.
        /// </summary>
        public int ClassDiv;

        /// <summary>
        /// 该设备是否加入到升级逻辑中，只有加入到升级队列中才能处理
        /// </summary>
        public bool IsFinishUpdate = true;

        /// <summary>
        /// 升级状态
        /// </summary>
        public UpdateStatuMode UpdateStatu;

        /// <summary>
        /// Does nothing in the base class; the update work comes from an override.
        /// </summary>
        public virtual void DoStartUpdate()
        {

        }

        /// <summary>
        /// Also empty in the base class, so disposing a plain instance releases nothing.
        /// </summary>
        public virtual void Dispose()
        {

        }
    }
}
