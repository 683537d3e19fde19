/*
 * Groups the data shapes exchanged with the gateway for device binding. These are requests to add
 * or remove binds, and replies for adding, removing, listing, local and per-MAC bind queries and
 * clearing binds. Each *AllData reply extends ErrorResponCommon and holds one inner payload field,
 * so a caller reads either the error side or that payload. The same type, cluster, MAC, endpoint
 * and scene id fields describe a bind target in both request and reply entries. Lists start empty,
 * so a new request, or a reply that omits the list key, holds no null list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ZigBee.Device
{
    /// <summary>
    /// 绑定对象
    /// </summary>
    [Serializable]
    public class BindObj : CommonDevice
    {
        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class AddedDeviceBindResponseAllData : ErrorResponCommon
        {
            /// <summary>
            /// Payload of a multi-entry add reply; it stays null unless the reply JSON carries it.
            /// </summary>
            public AddedDeviceBindResponseData addedDeviceBindResponseData;
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class AddedDeviceSingleBindResponseAllData : ErrorResponCommon
        {
            public AddedDeviceSingleBindResponseData addedDeviceSingleBindResponseData;
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class AddedDeviceBindResponseData
        {
            public string BindName;
            /// <summary>
            /// These entries use the base bind entry shape, without a per-entry Result.
            /// </summary>
            public List<BindListResponseObj> BindList = new List<BindListResponseObj>();
            /// <summary>
            /// Starts at -1, so a reply without a Result keeps -1 instead of reading as 0.
            /// </summary>
            public int Result = -1;
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class AddedDeviceSingleBindResponseData
        {
            /// <summary>
            /// Combines the source device address and endpoint with a single bind target and a list
            /// of clusters, unlike the list-based payload above.
            /// </summary>
            public string DeviceAddr;
            public int Epoint;
            public string BindName;
            public int BindType;
            public string BindMacAddr;
            public int BindEpoint;
            public int BindScenesId;
            public string ESName;
            /// <summary>
            /// Same -1 default as the list payload, which keeps a missing Result apart from 0.
            /// </summary>
            public int Result = -1;
            public List<int> BindClusterList = new List<int>();
        }


        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class AddBindListResponseObj : BindListResponseObj
        {
            /// <summary>
            /// Adds a per-entry Result to the shared bind entry fields.
            /// </summary>
            public int Result;
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class AddBindResultResponseData
        {
            /// <summary>
            /// Flat result for one bind target, keyed by a single cluster rather than a cluster
            /// list, plus a device name.
            /// </summary>
            public int Result;
            public int BindCluster;
            public string BindMacAddr;
            public int BindEpoint;
            public int BindScenesId;
            public string DeviceName;
        }

        /// <summary>
        /// 添加绑定对象请求对象
        /// </summary>
        [Serializable]
        public class AddBindData
        {
            /// <summary>
            /// Request for several targets at once: one source address and endpoint, a BindName,
            /// and a list of targets.
            /// </summary>
            public string DeviceAddr;
            public int Epoint;
            public string BindName;
            public List<AddBindListObj> BindList = new List<AddBindListObj>();
        }

        /// <summary>
        /// 添加绑定对象请求对象
        /// </summary>
        [Serializable]
        public class AddBindListObj
        {
            /// <summary>
            /// Target entry of AddBindData, with the same fields as the reply entry
            /// BindListResponseObj.
            /// </summary>
            public int BindType;
            public int BindCluster;
            public string BindMacAddr;
            public int BindEpoint;
            public int BindScenesId;
        }

        /// <summary>
        /// 添加绑定对象请求对象
        /// </summary>
        [Serializable]
        public class AddSingleBindData
        {
            /// <summary>
            /// Request for one target bound on several clusters, listed in BindClusterList instead
            /// of one BindCluster per entry.
            /// </summary>
            public string DeviceAddr;
            public int Epoint;
            public string BindName;
            public int BindType;
            public string BindMacAddr;
            public int BindEpoint;
            public int BindScenesId;
            public List<int> BindClusterList = new List<int>();
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class DelDeviceBindResponseAllData : ErrorResponCommon
        {
            /// <summary>
            /// Two payload shapes share this wrapper: a list of per-entry removal results and a
            /// single flat removal result. Either may be null, depending on which one the reply
            /// JSON contains.
            /// </summary>
            public DelDeviceBindResponseData delDeviceBindResponseData;
            public RemoveBindResultResponseData removeBindResultResponseData;
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class DelDeviceBindResponseData
        {
            public List<RemoveBindListResponseObj> RemoveBindList = new List<RemoveBindListResponseObj>();
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class RemoveBindListResponseObj: BindListResponseObj
        {
            /// <summary>
            /// Per-entry removal outcome on top of the shared bind entry fields.
            /// </summary>
            public int Result;
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class RemoveBindResultResponseData
        {
            /// <summary>
            /// Flat removal outcome for one target, with the same fields as
            /// AddBindResultResponseData except the scene id.
            /// </summary>
            public int Result;
            public string BindMacAddr;
            public int BindEpoint;
            public int BindCluster;
            public string DeviceName;
        }

        /// <summary>
        /// 添加绑定对象请求对象
        /// </summary>
        [Serializable]
        public class DelDeviceBindData
        {
            /// <summary>
            /// Removal request: the source device and endpoint plus the targets to unbind.
            /// </summary>
            public string DeviceAddr;
            public int Epoint;
            public List<RemoveBindListObj> RemoveBindList = new List<RemoveBindListObj>();
        }

        /// <summary>
        /// 添加绑定对象请求对象
        /// </summary>
        [Serializable]
        public class RemoveBindListObj
        {
            /// <summary>
            /// Same fields as AddBindListObj, so an add entry's values map one to one onto a
            /// removal entry.
            /// </summary>
            public int BindType;
            public int BindCluster;
            public string BindMacAddr;
            public int BindEpoint;
            public int BindScenesId;
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>\
        [Serializable]
        public class GetDeviceBindResponseAllData : ErrorResponCommon
        {
            /// <summary>
            /// The field name getAllBindResponseData differs from the class name; Newtonsoft
            /// matches JSON keys against this field name by default.
            /// </summary>
            public GetDeviceBindResponseData getAllBindResponseData;
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class GetDeviceBindResponseData
        {
            /// <summary>
            /// Result plus the bind entries returned by a bind query.
            /// </summary>
            public int Result;
            public List<BindListResponseObj> BindList = new List<BindListResponseObj>();
        }

        /// <summary>
        /// 添加绑定对象数据
        /// </summary>
        public class  BindListResponseObj
        {
            /// <summary>
            /// Base entry shape reused by the add and remove reply entries, which extend it with
            /// Result.
            /// </summary>
            public int BindType;
            public int BindCluster;
            public string BindMacAddr;
            public int BindEpoint;
            public int BindScenesId;
        }

        /// <summary>
        /// 添加绑定对象数据
        /// </summary>
        public class  BindListAllInfo
        {
            /// <summary>
            /// Same bind fields as BindListResponseObj, plus KeyMacAddr, KeyEpoint and ESName, in
            /// one flat record.
            /// </summary>
            public string KeyMacAddr;
            public int KeyEpoint;
            public int BindType;
            public int BindCluster;
            public string BindMacAddr;
            public int BindEpoint;
            public int BindScenesId;
            public string ESName;
        }

        /// <summary>
        /// 添加绑定对象数据
        /// </summary>
        [Serializable]
        public class GetPanelBindResponseDataByMac
        {
            /// <summary>
            /// The counters arrive beside the list; BindList itself holds the entries of this
            /// reply.
            /// </summary>
            public int Result;
            public int MaxNumItems;
            public int StartIndex;
            public int ReturnBindNum;
            public List<BindDeviceByMacObj> BindList = new List<BindDeviceByMacObj>();
        }

        /// <summary>
        /// 添加绑定对象数据
        /// </summary>
        public class BindDeviceByMacObj
        {
            /// <summary>
            /// Entry keyed by a ControllerEpoint and a BindMode instead of a bind type and scene
            /// id.
            /// </summary>
            public int ControllerEpoint;
            public int BindCluster;
            public string BindMacAddr;
            public int BindEpoint;
            public int BindMode;
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>\
        [Serializable]
        public class GetDeviceLocalBindResponseAllData : ErrorResponCommon
        {
            /// <summary>
            /// Holds the local bind query payload; null unless it is present in the reply JSON.
            /// </summary>
            public GetDeviceLocalBindResponseData getDeviceLocalBindResponseData;
        }

        /// <summary>
        /// 添加绑定对象对象
        /// </summary>
        [Serializable]
        public class GetDeviceLocalBindResponseData
        {
            /// <summary>
            /// Same counters as GetPanelBindResponseDataByMac, with entries that also carry a
            /// GroupId.
            /// </summary>
            public int Result;
            public int MaxNumItems;
            public int StartIndex;
            public int ReturnBindNum;
            public List<BindDeviceLocalListResponseObj> BindList = new List<BindDeviceLocalListResponseObj>();
        }

        /// <summary>
        /// 添加绑定对象数据
        /// </summary>
        public class BindDeviceLocalListResponseObj
        {
            public int BindMode;
            public int ControllerEpoint;
            public int BindCluster;
            public int GroupId;
            public string BindMacAddr;
            public int BindEpoint;
        }

        /// <summary>
        /// 清空绑定信息对象
        /// </summary>
        [Serializable]
        public class ClearBindInfoResponseAllData : ErrorResponCommon
        {
            public ClearBindInfoResponseData clearBindInfoResponseData;
        }

        /// <summary>
        /// 清空绑定信息对象
        /// </summary>
        [Serializable]
        public class ClearBindInfoResponseData
        {
            public int Result;
        }

    }
}
