/*
 * Shared data shapes for device templates. TemplateMemoryData is the in-memory template: keyed
 * lists of TemplateDeviceDataCommon records plus maps for gateways, devices, rooms, file contents
 * and selections. TemplateDeviceDataCommon is the base that each Model record overrides to supply
 * its command texts, wait time, failure messages and address rewrite. The remaining classes are
 * plain carriers for local and cloud template listings and for home details.
 */
using System.Collections.Generic;
using static ZigBee.Device.BindObj;
using static ZigBee.Device.Panel;
using static ZigBee.Device.IASZone;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.TemplateData
{
    public class TemplateMemoryData
    {
        public string TemplateName = string.Empty;
        public Dictionary<string, List<TemplateDeviceDataCommon>> dicDeviceTemplateData = new Dictionary<string, List<TemplateDeviceDataCommon>>();
        public Dictionary<string, ZigBee.Device.ZbGateway> dicGatewayInfo = new Dictionary<string, ZigBee.Device.ZbGateway>();
        public Dictionary<string, List<ZigBee.Device.CommonDevice>> dicDeviceInfo = new Dictionary<string, List<ZigBee.Device.CommonDevice>>();

        public Dictionary<string, string> dicDeviceTemplateRealRoom = new Dictionary<string, string>();

        public Dictionary<string, string> dicDeviceTemplateRoom = new Dictionary<string, string>();

        public Dictionary<string, List<TemplateDeviceContent>> dicDeviceFileContent = new Dictionary<string, List<TemplateDeviceContent>>();

        /// <summary>
        /// ModelDeviceBindData inverts this map, reading its keys as real MACs and its values as
        /// the addresses stored in bind lists.
        /// </summary>
        public Dictionary<string, string> dicDeviceTemplateSelect = new Dictionary<string, string>();

        public Dictionary<string, string> dicGatewayTemplateSelect = new Dictionary<string, string>();

    }
    public class TemplateDeviceDataCommon
    {
        public string DeviceMac = string.Empty;
        public int DeviceEpoint = -1;
        public ModelDeviceSaveEnum DataSaveDiv = ModelDeviceSaveEnum.A未定义;
        public List<string> ListReceiveTopic = new List<string>();
        public List<string> ListReceiveResult = new List<string>();

        public List<string> ListSendTopic = new List<string>();
        /// <summary>
        /// Computed from GetSendTime on every read and excluded from JSON, so it is never stored,
        /// and a deserialized record reports whatever its subclass returns.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int SendTime
        {
            get
            {
                return this.GetSendTime();
            }
        }
        /// <summary>
        /// The base versions return an empty list and 0, and the rewrite hook does nothing, so a
        /// record type that overrides nothing sends no commands.
        /// </summary>
        public virtual List<string> GetSendGatewayValue()
        {
            return new List<string>();
        }
        public virtual int GetSendTime()
        {
            return 0;
        }
        public virtual List<string> GetFailMsg()
        {
            return new List<string>();
        }

        /// <summary>
        /// A hook for rewriting stored template addresses to real ones, as ModelDeviceBindData does
        /// for its bind list before saving.
        /// </summary>
        public virtual void ChangedMacMemmory()
        {
        }

    }

    public class TemplateDeviceVersionInfo
    {
        public int Version = -1;
    }

    public class TemplateDeviceContent
    {

        public ModelDeviceSaveEnum saveDiv = ModelDeviceSaveEnum.A未定义;
        public string DeviceMac = string.Empty;
        public string FileContent = string.Empty;
    }

    /// <summary>
    /// 这个类主要是模板数据编辑时所使用；用于让用户知道应该选择什么东西。
    /// </summary>
    public class TemplateCanSelectContent
    {
        public string DeviceMac = string.Empty;
        public string DeviceName = string.Empty;
        public string RoomName = string.Empty;

    }

    public class LocalModelBaseInfo
    {
        [Newtonsoft.Json.JsonIgnore]
        public bool IsLocalTemplate
        {
            get
            {
                // Local templates are recognised purely by the file name prefix; an empty FileName
                // gives false.
                return this.FileName.StartsWith("ModelData_Local");
            }
        }

        /// <summary>
        /// FileName and the home fields are excluded from JSON, so deserialization does not restore
        /// them and they have to be set separately.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string FileName = string.Empty;
        [Newtonsoft.Json.JsonIgnore]
        public List<string> ListUintName = new List<string>();
        [Newtonsoft.Json.JsonIgnore]
        public List<string> ListUintContent = new List<string>();
        [Newtonsoft.Json.JsonIgnore]
        public string ResidenceAddressName = string.Empty;

        public string ModelName = string.Empty;
        public string EditorTime = string.Empty;

        public int FloorCount = 0;
        public int DeviceCount = 0;
        public int FunctionCount = 0;

    }


    public class CloundModelBaseInfo
    {
        public string TemplateName = string.Empty;
        public string CreatedOnUtc = string.Empty;
        public string Id = string.Empty;
    }

    public class TemplateHomeInfo
    {
        public List<string> ListUintName = new List<string>();
        public List<string> ListUintContent = new List<string>();
        public string ResidenceAddressName = string.Empty;
    }
}
