/*
 * Wraps the gateway's scene commands (allocate a scene ID, list all scenes, list one scene's
 * members, add and remove members, rename, delete, run, list delayed scenes) as static async
 * methods, and defines the JSON reply shapes they return. Each method runs on Task.Run and returns
 * a "no main gateway" result when ZbGateway.MainGateWay is null. Otherwise it attaches a local
 * handler to the gateway's Actions event, sends a JSON command under a Scene/... topic, then polls
 * a captured result variable until the handler fills it or WaitReceiveDataTime runs out. The
 * handler turns either an Error_Respon or the matching *_Respon topic into that result, so the
 * subscribe, send, poll, detach order must be kept. GetSceneAllInfoAsync differs: it gathers one
 * reply per scene and waits until the gateway falls silent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using ZigBee.Device;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection.Emit;

namespace ZigBee.Device
{
    /// <summary>
    /// Each instance holds a gateway ID, a data ID, a delay and one slot for every request or reply
    /// type declared below. The static methods further down cannot reach these instance fields.
    /// They build and return fresh reply objects instead, so filling these slots is up to whoever
    /// holds a Scene instance.
    /// </summary>
    [Serializable]
    public class Scene
    {
        /// <summary>
        /// 网关的mac后6位，也是网关的ID
        /// </summary>
        public string GateWayId; //网关的mac后6位，也是网关的ID
        /// <summary>
        /// 数据ID标识码
        /// </summary>
        public int DataID; //数据ID标识码
        /// <summary>
        /// 场景延时
        /// </summary>
        public int Time; //场景延时

        /// <summary>
        /// 场景类设备错误回复
        /// </summary>
        public SceneErrorRespon sceneErrorRespon;
        /// <summary>
        /// 场景列表分配新场景ID
        /// </summary>
        public GetSceneIdAllData getSceneIdAllData;
        /// <summary>
        /// Slot for the bare new-ID payload, the same type that GetSceneIdAllData wraps together
        /// with the error fields.
        /// </summary>
        public GetSceneIdData getSceneIdData;
        /// <summary>
        /// 获取所有场景的数据
        /// </summary>
        public GetSceneAllData getSceneAllData;
        /// <summary>
        /// Slot for a single per-scene reply of the all-scenes query, the type GetSceneAllData
        /// collects in its list.
        /// </summary>
        public GetSceneAllInfo sceneGetAllInfo;
        /// <summary>
        /// Slot for the list shape that pairs a scene count with ScenesListInfo entries of ID, name
        /// and IsOpen.
        /// </summary>
        public GetSceneInfo sceneGetInfo;
        /// <summary>
        /// 获取场景设备列表
        /// </summary>
        public GetSceneDeviceListAllInfo getSceneDeviceListAllInfo;
        /// <summary>
        /// Slot for one scene's member-list payload, the type GetSceneDeviceListAsync wraps in
        /// GetSceneDeviceListAllInfo.
        /// </summary>
        public GetSceneDeviceListInfo sceneGetDeviceListObj;
        /// <summary>
        /// Slot for the add-member reply wrapper that AddSceneMemberAsync returns.
        /// </summary>
        public AddSceneMemberResponseAllData addSceneMemberResponseAllData;
        /// <summary>
        /// Slot for the add-member reply payload, which echoes the member that was added.
        /// </summary>
        public AddSceneMemberResponseData addSceneMemberData;
        /// <summary>
        /// Slot for an add-member request, the object AddSceneMemberAsync converts to JSON
        /// according to its Type.
        /// </summary>
        public AddSceneMemberData setAddMember;
        /// <summary>
        /// Slot for a remove-member request. It holds one scene ID and the list of members to take
        /// out of that scene.
        /// </summary>
        public SceneRemoveMemberData sceneRemoveMemberData;
        /// <summary>
        /// Slot for the remove-member reply wrapper returned by RemoveSceneMemberAsync.
        /// </summary>
        public RemoveSceneMemberResponseAllData removeSceneMemberResponseAllData;
        /// <summary>
        /// Slot for the remove-member payload with its overall Result and per-member RemoveList.
        /// </summary>
        public RemoveSceneMemberResponseData removeSceneMemberResponseData;
        /// <summary>
        /// Slot for the rename reply wrapper returned by RenameSceneAsync.
        /// </summary>
        public SceneRenameResponseAllData sceneRenameResponseAllData;
        /// <summary>
        /// Slot for the rename payload, which echoes the scene ID and name along with a Result.
        /// </summary>
        public SceneRenameResponseData sceneRenameResponseData;
        /// <summary>
        /// Slot for the delete-scene reply wrapper returned by DeleteSceneAsync.
        /// </summary>
        public RemoveSceneAllData removeSceneAllData;
        /// <summary>
        /// Slot for the delete-scene payload of scene ID and Result.
        /// </summary>
        public RemoveSceneData removeSceneData;
        /// <summary>
        /// Slot for the run-scene reply wrapper returned by ControlSceneAsync. Its payload type is
        /// the sceneOpen slot below.
        /// </summary>
        public SceneOpenAllData sceneOpenAllData;
        /// <summary>
        /// 场景执行
        /// </summary>
        public SceneOpenData sceneOpen;
        /// <summary>
        /// Slot for the delayed-scene reply wrapper returned by CatDelaySceneAsync.
        /// </summary>
        public CatDelaySceneResponseAllData catDelaySceneResponseAllData;
        /// <summary>
        /// Slot for the delayed-scene payload, a list of scenes with their delay and remaining
        /// time.
        /// </summary>
        public CatDelaySceneResponseData catDelaySceneResponseData;
        /// <summary>
        /// Slot for a SceneBreak, which carries only a scene ID.
        /// </summary>
        public SceneBreak sceneBreak;
        /// <summary>
        /// Slot for a SceneExecRespon, which also carries only a scene ID.
        /// </summary>
        public SceneExecRespon sceneExecRespon;
        /// <summary>
        /// 数据应答等待
        /// </summary>
        public static int WaitReceiveDataTime
        {
            // The getter runs on every access. The polling loops read it on each pass, so the
            // limit follows the current main gateway and its IsVirtual flag rather than a value
            // fixed when the call started.
            get
            {
                // With no main gateway the 3000 ms default still applies. The scene methods return
                // early in that case, though, so they never reach their wait.
                ZbGateway gateway = ZbGateway.MainGateWay;
                if (gateway == null)
                    return 3000;
                else
                {
                    // A virtual gateway gets 6000 ms, twice the 3000 ms used for a real one. For
                    // example, a rename through a virtual gateway polls for up to about 6 s before
                    // reporting a timeout.
                    if (gateway.IsVirtual)
                        return 6000;
                    else
                        return 3000;
                }
            }
        }
        /// <summary>
        /// Converts the gateway's numeric Error code into the text stored in errorMessageBase.
        /// Codes 1 to 5 each have a message. Any other code falls to the default case, and the
        /// message keeps its initial value.
        /// </summary>
        static string ErrorMess(int err)
        {
            // Starts as the fallback returned for codes outside 1 to 5.
            string errMess = "";
            // Matches the Error field of CommonDevice.ErrorResponData, which each handler passes
            // in when an Error_Respon carries data.
            switch (err)
            {
                case 1:
                    errMess = " 网关无法解析命令数据。";
                    break;
                case 2:
                    errMess = " 协调器正在升级或备份 / 恢复数据。";
                    break;
                case 3:
                    errMess = "操作设备 / 组 / 场景不存在";
                    break;
                case 4:
                    errMess = " 其他错误";
                    break;
                // Code 5 is the one error whose text says the gateway closes the client connection
                // itself after receiving incomplete data.
                case 5:
                    errMess = " 数据传输错误（在某次客户端向网关发送数据的过程中，网关在合理时间范围内接收客户端数据不完整导致该错误发生。如客户端向网关一次发送100个字节的数据，但网关等待接收了一秒只接收了80个字节。发生该错误，网关将主动关闭客户端连接）";
                    break;
                default:
                    break;
            }
            // Returned as-is and assigned straight to errorMessageBase beside the raw
            // errorResponData, so callers get both the code and its text.
            return errMess;
        }
        #region 与网关进行Zigbee组的交互


        #region  基础的类
        /// <summary>
        /// 基础的组类
        /// </summary>
        [Serializable]
        public class SceneBase
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int SceneId;
        }
        /// <summary>
        /// 场景类设备错误回复
        /// </summary>
        [Serializable]
        public class SceneErrorRespon
        {
            /// <summary>
            /// 设备操作
            /// </summary>
            public int Data_ID;
        }
        /// <summary>
        /// 场景全部回复类
        /// </summary>
        [Serializable]
        public class GetSceneIdAllData : CommonDevice.ErrorResponCommon
        {
            /// <summary>
            /// 分配新的场景ID
            /// </summary>
            public GetSceneIdData getSceneIdData;
        }

        /// <summary>
        /// 获取场景的数据
        /// </summary>
        [Serializable]
        public class GetSceneIdData
        {
            /// <summary>
            /// 新的场景的ID
            /// </summary>
            public int NewScenesId;
            /// <summary>
            /// 场景名称
            /// </summary>
            public string ScenesName;
        }
        #endregion


        /// <summary>
        /// 获取场景所有的数据
        /// </summary>
        [Serializable]
        public class GetSceneAllData : CommonDevice.ErrorResponCommon
        {
            /// <summary>
            /// 场景类型 (one entry per scene reply)
            /// </summary>
            public List<GetSceneAllInfo> getSceneAllInfoList = new List<GetSceneAllInfo>();
        }

        /// <summary>
        /// One gateway reply of the all-scenes query. It holds ScenesSum, this scene's position
        /// ScenesNum, its ID, IsOpen flag, name and member list. GetSceneAllInfoAsync gathers these
        /// replies one per message and drops any whose ScenesSum is 0.
        /// </summary>
        [Serializable]
        public class GetSceneAllInfo
        {

            /// <summary>
            /// 场景总数
            /// </summary>
            public int ScenesSum;
            /// <summary>
            /// 第几个场景
            /// </summary>
            public int ScenesNum;
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
            /// <summary>
            /// 是否可以执行场景
            /// </summary>
            public int IsOpen;
            /// <summary>
            /// 场景名称
            /// </summary>
            public string ScenesName;
            /// <summary>
            /// 设备成员总数
            /// </summary>
            public int DeviceSum;
            /// <summary>
            /// 设备列表
            /// </summary>
            public List<DeviceListData> DeviceList = new List<DeviceListData>();
        }
        /// <summary>
        /// 设备列表
        /// </summary>
        [Serializable]
        public class DeviceListData
        {
            /// <summary>
            /// 成员类型 
            /// </summary>
            public int Type;
            /// <summary>
            /// 设备物理地址
            /// </summary>
            public string DeviceAddr;
            /// <summary>
            /// 端点号[0-7]
            /// </summary>
            public int Epoint;
            /// <summary>
            /// 其它场景号
            /// </summary>
            public int ElseScenesId;
            /// <summary>
            /// 延时时间[0-FFFF]s 0: 立即发送本条指令[0-7]
            /// </summary>
            public int DelayTime;
            /// <summary>
            /// 成员序号（1 - 50)
            /// </summary>
            public int MemberNumber;
            /// <summary>
            /// A device member's tasks. Each entry carries TaskType, Data1 and Data2, the same
            /// three values AddSceneMemberAsync writes out for a Type 0 member. The list starts
            /// empty, so a reply without TaskList yields an empty list rather than null.
            /// </summary>
            public List<Safeguard.TaskListInfo> TaskList = new List<Safeguard.TaskListInfo>();
        }

        #region 超级场景类型回复
        /// <summary>
        /// 获取超级场景数据
        /// </summary>
        [Serializable]
        class GetOnlySceneAllData : CommonDevice.ErrorResponCommon
        {
            /// <summary>
            /// 场景类型
            /// </summary>
            public GetSceneInfo getSceneInfo;
        }
        /// <summary>
        /// A list shape with a scene total and ScenesListInfo entries. It is the payload of the
        /// private GetOnlySceneAllData wrapper just above. Its entries derive from CommonDevice, so
        /// they carry that type's members as well as ID, name and IsOpen.
        /// </summary>
        [Serializable]
        public class GetSceneInfo
        {
            /// <summary>
            /// 场景数量
            /// </summary>
            public int ScenesSum;
            /// <summary>
            /// 场景列表
            /// </summary>
            public List<ScenesListInfo> ScenesList = new List<ScenesListInfo>();
        }
        /// <summary>
        /// 场景列表
        /// </summary>
        [Serializable]
        public class ScenesListInfo : CommonDevice
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
            /// <summary>
            /// 场景名称
            /// </summary>
            public string ScenesName;
            /// <summary>
            /// 是否可以执行场景
            /// </summary>
            public int IsOpen;
        }
        #endregion


        #region 场景设备列表查看
        /// <summary>
        /// 获取场景所有的数据
        /// </summary>
        [Serializable]
        public class GetSceneDeviceListAllInfo : CommonDevice.ErrorResponCommon
        {
            /// <summary>
            /// 场景类的数据
            /// </summary>
            public GetSceneDeviceListInfo getSceneDeviceListInfo;
        }
        /// <summary>
        /// Payload of Scene/GetDeviceList_Respon. Unlike GetSceneAllInfo it has no name, total or
        /// position fields, only the scene's ID, IsOpen flag, member count and members. DeviceList
        /// starts empty, so a reply without it still gives an empty list.
        /// </summary>
        [Serializable]
        public class GetSceneDeviceListInfo
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
            /// <summary>
            /// 是否可以执行场景
            /// </summary>
            public int IsOpen;
            /// <summary>
            /// 设备成员总数
            /// </summary>
            public int DeviceSum;
            /// <summary>
            /// //设备列表
            /// </summary>
            public List<DeviceListData> DeviceList = new List<DeviceListData>();

        }


        #endregion

        /// <summary>
        /// 场景添加新成员
        /// </summary>
        [Serializable]
        public class AddSceneMemberResponseAllData : CommonDevice.ErrorResponCommon
        {
            /// <summary>
            /// 数据类的数据
            /// </summary>
            public AddSceneMemberResponseData addSceneMemberResponseData;
        }
        /// <summary>
        /// Payload of Scene/AddMember_Respon. Which of DelayTime, ElseScenesId or the device fields
        /// the gateway fills depends on Type. A field the gateway leaves out keeps its C# default
        /// after deserialization: 0 for the ints, null for the strings. A Result of 0 cannot
        /// therefore be told apart from a missing Result.
        /// </summary>
        [Serializable]
        public class AddSceneMemberResponseData
        {
            /// <summary>
            /// 0-成功
            /// </summary>
            public int Result;
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
            /// <summary>
            /// 当请求类型为 2（延时成员）成功，网关会回应此字段；其他类型或请求失败无此字段
            /// </summary>
            public int DelayTime;
            /// <summary>
            ///成员类型 0-设备成员 1-其它场景成员 2-延时成员
            /// </summary>
            public int Type;
            /// <summary>
            /// 当请求类型为 1（其他场景ID）成功，网关会回应此字段；其他类型或请求失败无此字段
            /// </summary>
            public int ElseScenesId;
            /// <summary>
            /// 设备物理地址
            /// </summary>
            public string DeviceAddr;
            /// <summary>
            /// 端点号
            /// </summary>
            public int Epoint;
            /// <summary>
            /// 请求类型为 0（设备成员）时成功回应
            /// </summary>
            public string DeviceName;

        }

        /// <summary>
        /// 添加的场景数据
        /// </summary>
        [Serializable]
        public class AddSceneMemberData
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
            /// <summary>
            /// 成员类型
            /// </summary>
            public int Type;
            /// <summary>
            /// 延时时间
            /// </summary>
            public int DelayTime;
            /// <summary>
            /// 成员序号（1-50）
            /// </summary>
            public int MemberNumber;
            /// <summary>
            /// 其它场景ID
            /// </summary>
            public int ElseScenesId;
            /// <summary>
            /// 设备物理地址
            /// </summary>
            public string DeviceAddr;
            /// <summary>
            /// 端口号
            /// </summary>
            public int Epoint;
            /// <summary>
            /// Task列表
            /// </summary>
            public List<Safeguard.TaskListInfo> TaskList = new List<Safeguard.TaskListInfo>();
        }

        /// <summary>
        /// 场景中移除成员
        /// </summary>
        [Serializable]
        public class SceneRemoveMemberData
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
            /// <summary>
            /// The members to remove. RemoveSceneMemberAsync serializes each entry according to its
            /// Type and leaves out entries of any other type. An empty list is still sent, as an
            /// empty DeviceList array.
            /// </summary>
            public List<RemoveSceneDeviceListInfo> DeviceList = new List<RemoveSceneDeviceListInfo>();
        }
        /// <summary>
        /// 需要删除的设备列表
        /// </summary>
        [Serializable]
        public class RemoveSceneDeviceListInfo
        {
            /// <summary>
            /// 成员类型 0-设备成员 1-其它场景成员 2-延时成员
            /// </summary>
            public int Type;
            /// <summary>
            /// 设备物理地址
            /// </summary>
            public string DeviceAddr;
            /// <summary>
            ///  端点号[0-7]
            /// </summary>
            public int Epoint;
            /// <summary>
            /// 其它场景ID
            /// </summary>
            public int ElseScenesId;
            /// <summary>
            /// 延时时间[0-FFFF]s 0: 立即发送本条指令[0-7]
            /// </summary>
            public int DelayTime;
            /// <summary>
            /// 成员序号（1 - 50)
            /// </summary>
            public int MemberNumber;
        }

        /// <summary>
        /// 场景移除成员回复
        /// </summary>
        [Serializable]
        public class RemoveSceneMemberResponseAllData : CommonDevice.ErrorResponCommon
        {
            /// <summary>
            /// 数据类的数据
            /// </summary>
            public RemoveSceneMemberResponseData removeSceneMemberResponseData;
        }

        /// <summary>
        /// 场景移除成员的数据
        /// </summary>
        [Serializable]
        public class RemoveSceneMemberResponseData
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
            /// <summary>
            /// 整体结果 0-成功 1-部分不成功 2-全部不成功
            /// </summary>
            public int Result = 2;
            /// <summary>
            /// Per-member outcomes. Result above starts at 2 and each entry's RemoveResult at 999.
            /// A reply that omits these fields therefore reads as failed and never as success,
            /// since success is 0.
            /// </summary>
            public List<RemoveSceneDeviceListResponseInfo> RemoveList = new List<RemoveSceneDeviceListResponseInfo>();
        }
        /// <summary>
        /// 移除设备列表
        /// </summary>
        [Serializable]
        public class RemoveSceneDeviceListResponseInfo
        {
            /// <summary>
            /// 成员类型 0-设备成员 1-其它场景成员 2-延时成员
            /// </summary>
            public int Type;
            /// <summary>
            /// 设备物理地址
            /// </summary>
            public string DeviceAddr;
            /// <summary>
            ///   端点号[0-7]
            /// </summary>
            public int Epoint;
            /// <summary>
            /// 其它场景ID
            /// </summary>
            public int ElseScenesId;
            /// <summary>
            /// 请求移除结果 0-成功
            /// </summary>
            public int RemoveResult = 999;
        }

        /// <summary>
        /// 场景重命名的回复
        /// </summary>
        [Serializable]
        public class SceneRenameResponseAllData : CommonDevice.ErrorResponCommon
        {
            /// <summary>
            /// 数据类的数据
            /// </summary>
            public SceneRenameResponseData sceneRenameResponseData;
        }

        /// <summary>
        /// 场景重命名的回复数据
        /// </summary>
        [Serializable]
        public class SceneRenameResponseData
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
            /// <summary>
            /// 场景名称
            /// </summary>
            public string ScenesName;
            /// <summary>
            /// 0-成功
            /// </summary>
            public int Result = 999;
        }

        /// <summary>
        /// 删除一个场景回复
        /// </summary>
        [Serializable]
        public class RemoveSceneAllData : CommonDevice.ErrorResponCommon
        {
            /// <summary>
            /// 数据类的数据
            /// </summary>
            public RemoveSceneData removeSceneData;
        }

        /// <summary>
        /// 删除一个场景的数据
        /// </summary>
        [Serializable]
        public class RemoveSceneData
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
            /// <summary>
            /// 结果 0-成功
            /// </summary>
            public int Result = 999;
        }

        /// <summary>
        /// 场景执行回复
        /// </summary>
        [Serializable]
        public class SceneOpenAllData : CommonDevice.ErrorResponCommon
        {
            /// <summary>
            /// 数据类的数据
            /// </summary>
            public SceneOpenData sceneOpenData;
        }

        /// <summary>
        /// 场景执行的数据
        /// </summary>
        [Serializable]
        public class SceneOpenData
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
            /// <summary>
            /// 延时时间[0-FFFF]s 0：立即发送本条指令 [0-7]
            /// </summary>
            public int DelayTime;
            /// <summary>
            /// 结果0-成功
            /// </summary>
            public int Result = 999;
        }



        /// <summary>
        /// 获取正在延时的场景回复
        /// </summary>
        [Serializable]
        public class CatDelaySceneResponseAllData : CommonDevice.ErrorResponCommon
        {
            /// <summary>
            /// 数据类的数据
            /// </summary>
            public CatDelaySceneResponseData catDelaySceneResponseData;
        }

        /// <summary>
        /// 获取正在延时的场景回复
        /// </summary>
        [Serializable]
        public class CatDelaySceneResponseData
        {
            /// <summary>
            /// Starts empty, so a reply whose Data has no DelayScenesList key deserializes to an
            /// empty list rather than null. Callers can iterate without a null check in that case.
            /// </summary>
            public List<DelayScenesListResponseInfo> DelayScenesList = new List<DelayScenesListResponseInfo>();
        }
        /// <summary>
        /// 获取正在延时的场景回复列表的列表
        /// </summary>
        [Serializable]
        public class DelayScenesListResponseInfo
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
            /// <summary>
            /// 延时时间[0-FFFF]s 0：立即发送本条指令 [0-7]
            /// </summary>
            public int DelayTime;
            /// <summary>
            /// 剩余延时时间[0-FFFF]s 0：立即发送本条指令 [0-7]
            /// </summary>
            public int RemainTime;
        }

        /// <summary>
        /// Carries only a scene ID.
        /// </summary>
        [Serializable]
        public class SceneBreak
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
        }

        /// <summary>
        /// Carries only a scene ID, the same shape as SceneBreak.
        /// </summary>
        [Serializable]
        public class SceneExecRespon
        {
            /// <summary>
            /// 场景ID
            /// </summary>
            public int ScenesId;
        }
        #endregion

        #region 与网关进行Zigbee组的交互

        /// <summary>
        ///  分配获取新的场景ID
        /// </summary>
        /// <param name="sceneName">场景名称</param>
        /// <returns></returns>
        public static async Task<GetSceneIdAllData> GetSceneNewIdAsync(string sceneName)
        {
            // The whole exchange runs inside Task.Run, so the caller's thread is not held while
            // the loop below polls. The inner lambda's return value becomes the awaited result.
            GetSceneIdAllData getSceneIdAllData = await Task.Run(async () =>
            {
                // Captured by the handler and read by the polling loop. It stays null until a
                // reply fills it, and that null is what keeps the loop waiting.
                GetSceneIdAllData sceneIdAllData = null;//联机返回值
                ZbGateway mainGateway = ZbGateway.MainGateWay;
                // With no main gateway nothing is subscribed or sent. The call returns at once
                // with only errorMessageBase set.
                if (mainGateway == null)
                {
                    sceneIdAllData = new GetSceneIdAllData
                    {
                        errorMessageBase = "当前没有主网关"
                    };
                    return sceneIdAllData;
                }

                // Invoked for every message raised on the gateway's Actions while subscribed, on
                // whatever thread raises it. It filters purely by topic.
                void action(string topic, string message) //应答动作
                {
                    // Takes the first topic segment as the gateway prefix. For example,
                    // "gw01/Scene/GetNewId_Respon" gives "gw01", so the comparisons below match
                    // replies from whichever gateway raised the message.
                    string parentGatewayTopic = topic.Split('/')[0];
                    JObject jObject = JObject.Parse(message);
                    // Any Error_Respon seen during the wait is taken as this call's answer,
                    // whichever request caused it. A null Data payload and a coded error produce
                    // different messages.
                    if (topic == parentGatewayTopic + "/Error_Respon") //网关错误回复
                    {
                        CommonDevice.ErrorResponData errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            sceneIdAllData = new GetSceneIdAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            sceneIdAllData = new GetSceneIdAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    // Only the GetNewId reply topic counts as success. Any other topic leaves the
                    // result null, so polling continues.
                    if (topic == parentGatewayTopic + "/Scene/GetNewId_Respon")//应答成功
                    {
                        GetSceneIdData getSceneIdData = JsonConvert.DeserializeObject<GetSceneIdData>(jObject["Data"].ToString());
                        // A reply whose Data deserializes to null still ends the wait, as an error
                        // result, and skips the scene-list query below.
                        if (getSceneIdData == null)
                        {
                            sceneIdAllData = new GetSceneIdAllData
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        // Starts a full scene query without awaiting it. That query attaches its
                        // own handler, sends Scene/GetAllInfo and waits on its own thread pool
                        // task. Its result is not used here, and this call's reply is stored right
                        // after.
                        GetSceneAllInfoAsync();
                        // The success result carries only the payload, and errorMessageBase is not
                        // assigned here. That is the difference from the error paths above.
                        sceneIdAllData = new GetSceneIdAllData
                        {
                            getSceneIdData = getSceneIdData
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };
                // Subscribed before sending, so a reply that comes back immediately after Send is
                // not missed.
                mainGateway.Actions += action;//绑定委托
                Console.WriteLine("Scene/GetNewId_Actions 启动" + DateTime.Now.ToString());
                // An exception while encoding or sending is dropped. The call then goes on to the
                // wait and ends as a timeout unless a matching message arrives anyway.
                try
                {
                    //处理名称为32位
                    byte[] nameByte = new byte[32];
                    byte[] nameSourceByte = Encoding.UTF8.GetBytes(sceneName);
                    // The name is cut to at most 32 UTF-8 bytes and padded with zero bytes. For
                    // example, "Hall" (4 bytes) becomes "Hall" followed by 28 NUL characters. A
                    // 40-byte name keeps only its first 32 bytes, and a multi-byte character split
                    // at byte 32 decodes as a replacement character.
                    Array.Copy(nameSourceByte, 0, nameByte, 0, 32 < nameSourceByte.Length ? 32 : nameSourceByte.Length);
                    // The padded text, NUL characters included, is what goes into ScenesName.
                    sceneName = Encoding.UTF8.GetString(nameByte);


                    #region 发送数据
                    // Request body: Cluster_ID 0, Command 0x0320, and the padded name under Data.
                    JObject jsonData = new JObject
                    {
                        { "Cluster_ID",0},
                        { "Command",0x0320},
                        { "Data",new JObject
                            {
                                {"ScenesName",sceneName }
                            }
                        }
                    };
                    // Sent as JSON text. Scene/GetAllInfo and Scene/Remove do the same, while the
                    // other commands here pass UTF-8 bytes instead.
                    mainGateway.Send("Scene/GetNewId", jsonData.ToString());
                    #endregion
                }
                catch { }

                // The wait clock starts after sending, so time spent encoding the name does not
                // count toward the limit.
                DateTime startTime = DateTime.Now;
                // Polls every 10 ms and rereads WaitReceiveDataTime on each pass. A reply ends the
                // wait early: one arriving 250 ms after sending returns after roughly 250 to 260
                // ms.
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (sceneIdAllData != null)//接收到回复
                    {
                        break;
                    }
                }
                // Only a wait that ran past the limit is replaced by the timeout message. A reply
                // that broke the loop early is kept unchanged.
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)//回复超时
                {
                    sceneIdAllData = new GetSceneIdAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                // Detached after the wait so this handler stops receiving gateway messages once
                // the call returns, and a late reply cannot touch the returned object.
                mainGateway.Actions -= action;
                Console.WriteLine("Scene/GetNewId_Actions 退出" + DateTime.Now.ToString());
                return sceneIdAllData;
            });
            // The result of the inner task is passed through unchanged.
            return getSceneIdAllData;
        }



        /// <summary>
        /// 获取所有场景的数据
        /// </summary>
        /// <returns></returns>
        public static async Task<GetSceneAllData> GetSceneAllInfoAsync()
        {
            // Unlike the other methods, this one gathers several replies, one per scene, into a
            // single GetSceneAllData list. It ends only when the gateway stops sending.
            GetSceneAllData getSceneAllData = await Task.Run(async () =>
            {
                // Shared between the handler, which creates it or extends its list, and the return
                // at the end.
                GetSceneAllData sceneAllData = null;//联机返回值
                ZbGateway mainGateway = ZbGateway.MainGateWay;
                if (mainGateway == null)
                {
                    sceneAllData = new GetSceneAllData
                    {
                        errorMessageBase = "当前没有主网关"
                    };
                    return sceneAllData;
                }
                // Declared before the handler because the handler resets it. Each scene reply
                // pushes the end of the wait back by a full WaitReceiveDataTime.
                DateTime startTime = DateTime.Now;
                void action(string topic, string message) //应答动作
                {
                    string parentGatewayTopic = topic.Split('/')[0];
                    JObject jObject = JObject.Parse(message);
                    // An error reply replaces any scenes gathered so far with an error-only
                    // result, and it does not extend the wait.
                    if (topic == parentGatewayTopic + "/Error_Respon") //网关错误回复
                    {
                        CommonDevice.ErrorResponData errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            sceneAllData = new GetSceneAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            sceneAllData = new GetSceneAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    if (topic == parentGatewayTopic + "/Scene/GetAllInfo_Respon")//应答成功
                    {
                        // Reset before the payload is checked, so even a reply with null Data
                        // keeps the wait going.
                        startTime = DateTime.Now;
                        GetSceneAllInfo getSceneAllInfo = JsonConvert.DeserializeObject<GetSceneAllInfo>(jObject["Data"].ToString());
                        // A null payload discards every scene gathered so far. A later good reply
                        // then starts a new list, because errorMessageBase is set.
                        if (getSceneAllInfo == null)
                        {
                            sceneAllData = new GetSceneAllData
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        // Each scene's reply is added to the list (a reply after an error starts a
                        // new result; ScenesSum 0 means no scenes). There is no timeout replacement
                        // here, so with no reply at all the result is null.
                        if (sceneAllData == null || sceneAllData.errorMessageBase != null)
                        {
                            sceneAllData = new GetSceneAllData();
                        }
                        // For example, three replies that each carry a non-zero ScenesSum add
                        // three entries in arrival order. Entries are not checked for duplicates
                        // or sorted by ScenesNum.
                        if (getSceneAllInfo.ScenesSum != 0)
                        {
                            sceneAllData.getSceneAllInfoList.Add(getSceneAllInfo);
                        }
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };
                // Subscribed before sending so the first scene reply is not lost.
                mainGateway.Actions += action;//绑定委托
                Console.WriteLine("Scene/GetAllInfo_Actions 启动" + DateTime.Now.ToString());
                try
                {
                    #region 发送数据
                    // No Data object is sent, since this query takes no parameters.
                    JObject jsonData = new JObject
                    {
                        { "Cluster_ID",0},
                        { "Command",0x327},
                    };
                    // Sent as JSON text. startTime was taken before subscribing, so the first wait
                    // window already covers the send.
                    mainGateway.Send("Scene/GetAllInfo", jsonData.ToString());
                    #endregion
                }
                catch{ }

                // There is no early exit: the loop ends only after WaitReceiveDataTime passes with
                // no new scene reply, checked every 100 ms. On a real gateway, replies at 200, 400
                // and 600 ms make it return about 3600 ms after the start. With no reply at all it
                // returns after about 3000 ms.
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(100);
                }
                // Detached after the quiet period so later GetAllInfo replies no longer add to the
                // returned list.
                mainGateway.Actions -= action;
                Console.WriteLine("Scene/GetAllInfo_Actions 退出" + DateTime.Now.ToString());
                return sceneAllData;
            });
            return getSceneAllData;
        }


        /// <summary>
        /// 获取场景下的设备列表
        /// </summary>
        /// <returns></returns>
        public static async Task<GetSceneDeviceListAllInfo> GetSceneDeviceListAsync(int scenesId)
        {
            // Asks for the members of one scene and waits for a single reply, like the other
            // single-reply methods.
            GetSceneDeviceListAllInfo getSceneaAllData = await Task.Run(async () =>
            {
                // Stays null until the handler stores a reply, which ends the polling below.
                GetSceneDeviceListAllInfo sceneDeviceListAllInfo = null;//联机返回值
                ZbGateway mainGateway = ZbGateway.MainGateWay;
                // With no main gateway the call returns at once, and scenesId is never sent.
                if (mainGateway == null)
                {
                    sceneDeviceListAllInfo = new GetSceneDeviceListAllInfo
                    {
                        errorMessageBase = "当前没有主网关"
                    };
                    return sceneDeviceListAllInfo;
                }

                // Handles each message raised on Actions during the wait and keys only on the
                // topic.
                void action(string topic, string message) //应答动作
                {
                    string parentGatewayTopic = topic.Split('/')[0];
                    JObject jObject = JObject.Parse(message);
                    // An error from the gateway during the wait becomes this call's result, with
                    // the code text from ErrorMess when data is present.
                    if (topic == parentGatewayTopic + "/Error_Respon") //网关错误回复
                    {
                        CommonDevice.ErrorResponData errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            sceneDeviceListAllInfo = new GetSceneDeviceListAllInfo
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            sceneDeviceListAllInfo = new GetSceneDeviceListAllInfo
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    // Only a GetDeviceList reply ends the wait as success. Its ScenesId is not
                    // compared with scenesId, so a reply for another scene arriving in the window
                    // is taken as this one.
                    if (topic == parentGatewayTopic + "/Scene/GetDeviceList_Respon")//应答成功
                    {
                        GetSceneDeviceListInfo getSceneDeviceListInfo = JsonConvert.DeserializeObject<GetSceneDeviceListInfo>(jObject["Data"].ToString());
                        // A null payload still ends the wait, with an error message instead of a
                        // list.
                        if (getSceneDeviceListInfo == null)
                        {
                            sceneDeviceListAllInfo = new GetSceneDeviceListAllInfo
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        // IsOpen, DeviceSum and DeviceList are returned exactly as the gateway
                        // sent them.
                        sceneDeviceListAllInfo = new GetSceneDeviceListAllInfo
                        {
                            getSceneDeviceListInfo = getSceneDeviceListInfo
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };
                // Subscribed before sending so an immediate reply is caught.
                mainGateway.Actions += action;//绑定委托
                Console.WriteLine("Scene/GetDeviceList_Actions 启动" + DateTime.Now.ToString());
                // A failure while building or sending is swallowed and shows up as a timeout.
                try
                {
                    #region 发送数据
                    // Request body: Cluster_ID 0, Command 0x326, and the scene ID under Data.
                    JObject jsonData = new JObject
                    {
                        { "Cluster_ID",0},
                        { "Command",0x326},
                        { "Data",new JObject
                            {
                                {"ScenesId",scenesId }
                            } 
                        }
                    };
                    // Sent as UTF-8 bytes of the JSON text.
                    mainGateway.Send("Scene/GetDeviceList", Encoding.UTF8.GetBytes(jsonData.ToString()));
                    #endregion
                }
                catch { }

                // The clock starts after the send, so the limit counts only the wait for the
                // reply.
                DateTime startTime = DateTime.Now;
                // Checked every 10 ms, so a reply is noticed within about 10 ms of the handler
                // storing it.
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (sceneDeviceListAllInfo != null)//接收到回复
                    {
                        break;
                    }
                }
                // A reply that ended the loop early is kept. Only a loop that ran out of time gets
                // the timeout message.
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)//回复超时
                {
                    sceneDeviceListAllInfo = new GetSceneDeviceListAllInfo()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                // Detached after the wait so late replies do not reach a finished call.
                mainGateway.Actions -= action;
                Console.WriteLine("Scene/GetDeviceList_Actions退出" + DateTime.Now.ToString());
                return sceneDeviceListAllInfo;
            });
            return getSceneaAllData;
        }


        /// <summary>
        /// 添加场景成员
        /// </summary>
        /// <returns></returns>
        public static async Task<AddSceneMemberResponseAllData> AddSceneMemberAsync(AddSceneMemberData sceneMemberData)
        {
            // Builds the AddMember body from the member's Type and waits for one reply.
            AddSceneMemberResponseAllData allMemberData = await Task.Run(async () =>
            {
                // Filled by the handler or by the timeout step, then returned.
                AddSceneMemberResponseAllData memberResponseAllData = null;//联机返回值
                ZbGateway mainGateway = ZbGateway.MainGateWay;
                // With no main gateway the call returns immediately, and sceneMemberData is not
                // looked at.
                if (mainGateway == null)
                {
                    memberResponseAllData = new AddSceneMemberResponseAllData
                    {
                        errorMessageBase = "当前没有主网关"
                    };
                    return memberResponseAllData;
                }

                // Accepts either a gateway error or an AddMember reply as the answer to this call.
                void action(string topic, string message) //应答动作
                {
                    string parentGatewayTopic = topic.Split('/')[0];
                    JObject jObject = JObject.Parse(message);
                    // A gateway error ends the wait with its code text, and no member payload is
                    // included.
                    if (topic == parentGatewayTopic + "/Error_Respon") //网关错误回复
                    {
                        CommonDevice.ErrorResponData errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            memberResponseAllData = new AddSceneMemberResponseAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            memberResponseAllData = new AddSceneMemberResponseAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    // A reply on this topic ends the wait even when its Result is non-zero.
                    // Failure is then visible only through Result in the returned payload.
                    if (topic == parentGatewayTopic + "/Scene/AddMember_Respon")//应答成功
                    {
                        AddSceneMemberResponseData addScneeMemberResponseData = JsonConvert.DeserializeObject<AddSceneMemberResponseData>(jObject["Data"].ToString());
                        // A null payload is turned into an error result rather than left null, so
                        // the loop still stops early.
                        if (addScneeMemberResponseData == null)
                        {
                            memberResponseAllData = new AddSceneMemberResponseAllData
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        // Type, DelayTime, ElseScenesId and the device fields are returned as the
                        // gateway echoed them, with defaults where it left them out.
                        memberResponseAllData = new AddSceneMemberResponseAllData
                        {
                            addSceneMemberResponseData = addScneeMemberResponseData
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };
                // Subscribed before the send so an immediate reply is caught.
                mainGateway.Actions += action;//绑定委托
                Console.WriteLine("Scene/AddMember_Actions 启动" + DateTime.Now.ToString());
                // Any exception while building or sending is discarded, and the call falls through
                // to the wait and usually times out.
                try
                {
                    #region 发送数据
                    // With a null argument nothing is sent. The call then waits the full
                    // WaitReceiveDataTime and returns the timeout result, unless an error or
                    // AddMember reply happens to arrive meanwhile.
                    if (sceneMemberData != null)
                    {
                        // Header of the request: Cluster_ID 0 and Command 0x334. Data is added
                        // after the member fields are chosen.
                        JObject jsonData = new JObject
                        {
                            { "Cluster_ID",0},
                            { "Command",0x334},
                        };
                        // Stays an empty object when Type is not 0, 1 or 2, and the command is
                        // then still sent with empty Data.
                        JObject dataObj = new JObject();
                        //0-设备
                        if (sceneMemberData.Type == 0)
                        {
                            // Each task is copied as its three values TaskType, Data1 and Data2.
                            // An empty TaskList gives an empty JSON array.
                            JArray taskArray = new JArray();
                            foreach (Safeguard.TaskListInfo item in sceneMemberData.TaskList)
                            {
                                JObject taskInfo = new JObject
                                {
                                    {"TaskType",item.TaskType},
                                    {"Data1",item.Data1},
                                    {"Data2",item.Data2},
                                };
                                taskArray.Add(taskInfo);
                            }
                            // Device member: address, endpoint and tasks are sent with the delay
                            // and member number, and ElseScenesId is left out.
                            dataObj = new JObject
                             {
                                 {"ScenesId",sceneMemberData.ScenesId },
                                 {"Type",sceneMemberData.Type },
                                 {"DeviceAddr",sceneMemberData.DeviceAddr },
                                 {"Epoint",sceneMemberData.Epoint },
                                 {"TaskList",taskArray },
                                 {"DelayTime",sceneMemberData.DelayTime },
                                 {"MemberNumber",sceneMemberData.MemberNumber },
                             };

                        }
                        //1-其它场景
                        else if (sceneMemberData.Type == 1)
                        {
                            // Other-scene member: ElseScenesId takes the place of address,
                            // endpoint and tasks.
                            dataObj = new JObject
                             {
                                 {"ScenesId",sceneMemberData.ScenesId },
                                 {"Type",sceneMemberData.Type },
                                 {"ElseScenesId",sceneMemberData.ElseScenesId },
                                 {"DelayTime",sceneMemberData.DelayTime },
                                 {"MemberNumber",sceneMemberData.MemberNumber },
                             };
                        }
                        //2-延时成员
                        else if (sceneMemberData.Type == 2)
                        {
                            // Delay member: no target at all, only the scene, DelayTime and
                            // MemberNumber.
                            dataObj = new JObject
                            {
                                 {"Type",sceneMemberData.Type },
                                 {"ScenesId",sceneMemberData.ScenesId },
                                 {"DelayTime",sceneMemberData.DelayTime },
                                 {"MemberNumber",sceneMemberData.MemberNumber },
                             };
                        }
                        // Data is attached after the header keys, whichever branch built it.
                        jsonData.Add("Data", dataObj);
                        // Sent as UTF-8 bytes of the JSON text.
                        mainGateway.Send("Scene/AddMember", Encoding.UTF8.GetBytes(jsonData.ToString()));
                    }
                    #endregion
                }
                catch { }

                // Clock starts after the send.
                DateTime startTime = DateTime.Now;
                // Polls every 10 ms until a reply is stored or the limit passes.
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (memberResponseAllData != null)//接收到回复
                    {
                        break;
                    }
                }
                // Only an expired wait is turned into the timeout message. A stored reply is
                // returned as it is.
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)//回复超时
                {
                    memberResponseAllData = new AddSceneMemberResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                // Detached so later AddMember replies do not write into a finished call.
                mainGateway.Actions -= action;
                Console.WriteLine("Scene/AddMember_Actions 退出" + DateTime.Now.ToString());
                return memberResponseAllData;
            });
            return allMemberData;
        }


        /// <summary>
        /// 移除场景成员
        /// </summary>
        /// <returns></returns>
        public static async Task<RemoveSceneMemberResponseAllData> RemoveSceneMemberAsync(SceneRemoveMemberData sceneRemoveMemberData)
        {
            // Sends one RemoveMember command for a batch of members of a single scene. It returns
            // the gateway's overall result and per-member results.
            RemoveSceneMemberResponseAllData allData = await Task.Run(async () =>
            {
                // Null until the handler or timeout step fills it.
                RemoveSceneMemberResponseAllData sceneResponseAllData = null;//联机返回值
                ZbGateway mainGateway = ZbGateway.MainGateWay;
                // No main gateway means an immediate error result, and the member list is not
                // read.
                if (mainGateway == null)
                {
                    sceneResponseAllData = new RemoveSceneMemberResponseAllData
                    {
                        errorMessageBase = "当前没有主网关"
                    };
                    return sceneResponseAllData;
                }

                // Handles every message raised on Actions during the wait, picking out errors and
                // the RemoveMember reply by topic.
                void action(string topic, string message) //应答动作
                {
                    string parentGatewayTopic = topic.Split('/')[0];
                    JObject jObject = JObject.Parse(message);
                    // A gateway error ends the wait with the mapped error text.
                    if (topic == parentGatewayTopic + "/Error_Respon") //网关错误回复
                    {
                        CommonDevice.ErrorResponData errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            sceneResponseAllData = new RemoveSceneMemberResponseAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            sceneResponseAllData = new RemoveSceneMemberResponseAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    // Any RemoveMember reply during the window is accepted, without comparing its
                    // ScenesId with the request.
                    if (topic == parentGatewayTopic + "/Scene/RemoveMember_Respon")//应答成功
                    {
                        RemoveSceneMemberResponseData removeSceneMemberResponseData = JsonConvert.DeserializeObject<RemoveSceneMemberResponseData>(jObject["Data"].ToString());

                        // A null payload becomes an error result so the wait still ends early.
                        if (removeSceneMemberResponseData == null)
                        {
                            sceneResponseAllData = new RemoveSceneMemberResponseAllData
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        // Result and RemoveList are returned as sent. Fields the gateway leaves
                        // out keep their initial 2 and 999, which read as failure.
                        sceneResponseAllData = new RemoveSceneMemberResponseAllData
                        {
                            removeSceneMemberResponseData = removeSceneMemberResponseData
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };
                // Subscribed before sending so a fast reply is not missed.
                mainGateway.Actions += action;//绑定委托
                // The log line includes the gateway's GwId, as do the other logs in the methods
                // below.
                Console.WriteLine("Scene/RemoveMember_Actions 启动_" + mainGateway.GwId + DateTime.Now.ToString());
                try
                {
                    #region 发送数据
                    // With a null request nothing is sent, and the call ends with the timeout
                    // result unless an error or RemoveMember reply arrives anyway.
                    if (sceneRemoveMemberData != null)
                    {
                        // Header: Cluster_ID 0 and Command 0x0322. Data is added once the list is
                        // built.
                        JObject jsonData = new JObject
                        {
                            { "Cluster_ID",0},
                            { "Command",0x0322},
                        };

                        // Collects one JSON object per member whose Type is 0, 1 or 2.
                        JArray deviceListArray = new JArray();
                        foreach (RemoveSceneDeviceListInfo item in sceneRemoveMemberData.DeviceList)
                        {
                            //设备列表
                            if (item.Type == 0)
                            {
                                // Type 0 entries carry address, endpoint, delay and member number.
                                // ElseScenesId is left out.
                                JObject deviceListObj = new JObject()
                                {
                                    {"Type",item.Type},
                                    {"DeviceAddr",item.DeviceAddr },
                                    {"Epoint",item.Epoint },
                                    {"DelayTime",item.DelayTime},
                                    {"MemberNumber",item.MemberNumber },
                                };
                                deviceListArray.Add(deviceListObj);
                            }
                            //与场景列表
                            else if (item.Type == 1)
                            {
                                // Type 1 entries name the other scene through ElseScenesId instead
                                // of an address and endpoint.
                                JObject deviceListObj = new JObject()
                                {
                                    {"Type",item.Type },
                                    {"ElseScenesId",item.ElseScenesId },
                                    {"DelayTime",item.DelayTime },
                                    {"MemberNumber",item.MemberNumber },
                                };
                                deviceListArray.Add(deviceListObj);
                            }
                            //延时列表
                            else if (item.Type == 2)
                            {
                                // Type 2 entries carry only the delay and member number.
                                JObject deviceListObj = new JObject()
                                {
                                    {"Type",item.Type },
                                    {"DelayTime",item.DelayTime },
                                    {"MemberNumber",item.MemberNumber },
                                };
                                deviceListArray.Add(deviceListObj);
                            }

                        }
                        // The scene ID sits beside the list, so one call removes members from a
                        // single scene. For example, two Type 0 entries and one Type 3 entry send
                        // a DeviceList of two.
                        JObject deotjObj = new JObject()
                         {
                            {"ScenesId",sceneRemoveMemberData.ScenesId },
                            {"DeviceList",deviceListArray }
                         };

                        jsonData.Add("Data", deotjObj);

                        // Sent as UTF-8 bytes of the JSON text.
                        mainGateway.Send("Scene/RemoveMember", Encoding.UTF8.GetBytes(jsonData.ToString()));
                    }
                    #endregion
                }
                catch { }

                // Clock starts after the send.
                DateTime startTime = DateTime.Now;
                // Polls every 10 ms until a reply arrives or the limit passes.
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (sceneResponseAllData != null)//接收到回复
                    {
                        break;
                    }
                }
                // Only an expired wait is replaced by the timeout message.
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)//回复超时
                {
                    sceneResponseAllData = new RemoveSceneMemberResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                // Detached so the handler stops after this call.
                mainGateway.Actions -= action;
                Console.WriteLine("Scene/RemoveMember_Actions 退出_" + mainGateway.GwId + DateTime.Now.ToString());
                return sceneResponseAllData;
            });
            return allData;
        }

        /// <summary>
        /// 场景重命名
        /// </summary>
        /// <param name="scenesId">场景ID</param>
        /// <param name="scenesName">场景名称</param>
        /// <returns></returns>
        public static async Task<SceneRenameResponseAllData> RenameSceneAsync(int scenesId, string scenesName)
        {
            // Renames one scene and waits for a single reply.
            SceneRenameResponseAllData sceneRenameResponseAllData = await Task.Run(async () =>
            {
                // Filled by the handler or the timeout step, then returned.
                SceneRenameResponseAllData responseAllData = null;//联机返回值
                ZbGateway mainGateway = ZbGateway.MainGateWay;
                // No main gateway means an immediate error result, and nothing is sent.
                if (mainGateway == null)
                {
                    responseAllData = new SceneRenameResponseAllData
                    {
                        errorMessageBase = "当前没有主网关"
                    };
                    return responseAllData;
                }

                // Takes either a gateway error or a Rename reply as the answer.
                void action(string topic, string message) //应答动作
                {
                    string parentGatewayTopic = topic.Split('/')[0];
                    JObject jObject = JObject.Parse(message);
                    // A gateway error during the wait ends it with the mapped text.
                    if (topic == parentGatewayTopic + "/Error_Respon") //网关错误回复
                    {
                        CommonDevice.ErrorResponData errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            responseAllData = new SceneRenameResponseAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            responseAllData = new SceneRenameResponseAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    // The Rename reply is accepted without comparing its ScenesId or name with
                    // what was sent.
                    if (topic == parentGatewayTopic + "/Scene/Rename_Respon")//应答成功
                    {
                        SceneRenameResponseData sceneRenameResponseData = JsonConvert.DeserializeObject<SceneRenameResponseData>(jObject["Data"].ToString());
                        // A null payload becomes an error result so polling still stops.
                        if (sceneRenameResponseData == null)
                        {
                            responseAllData = new SceneRenameResponseAllData
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        // The echoed ID, name and Result are returned as given. Result starts at
                        // 999, so a reply without it does not read as success.
                        responseAllData = new SceneRenameResponseAllData
                        {
                            sceneRenameResponseData = sceneRenameResponseData
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };
                // Subscribed before the send.
                mainGateway.Actions += action;//绑定委托
                Console.WriteLine("Scene/Rename_Actions 启动_" + mainGateway.GwId + DateTime.Now.ToString());
                try
                {
                    #region 发送数据

                    // The name is sent as given, without the 32-byte cut and padding that
                    // GetSceneNewIdAsync applies.
                    JObject jsonData = new JObject
                    {
                        { "Cluster_ID",0},
                        { "Command",0x324},
                        { "Data",new JObject
                            {
                                {"ScenesId",scenesId},
                                {"ScenesName",scenesName },
                            }
                        }
                    };
                    // Sent as UTF-8 bytes of the JSON text.
                    mainGateway.Send("Scene/Rename", Encoding.UTF8.GetBytes(jsonData.ToString()));
                    #endregion
                }
                catch  { }
              
                // Clock starts after the send.
                DateTime startTime = DateTime.Now;
                // Polls every 10 ms for a stored reply.
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (responseAllData != null)//接收到回复
                    {
                        break;
                    }
                }
                // A reply that ended the loop early is kept. Otherwise the timeout message is
                // returned.
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)//回复超时
                {
                    responseAllData = new SceneRenameResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                // Detached before returning.
                mainGateway.Actions -= action;
                Console.WriteLine("Scene/Rename_Actions 退出_" + mainGateway.GwId + DateTime.Now.ToString());
                return responseAllData;
            });
            return sceneRenameResponseAllData;
        }


        /// <summary>
        /// 删除场景
        /// </summary>
        /// <returns></returns>
        public static async Task<RemoveSceneAllData> DeleteSceneAsync(int scenesId)
        {
            // Deletes one scene and waits for a single reply.
            RemoveSceneAllData sceneAllData = await Task.Run(async () =>
            {
                // Null until the handler or timeout step fills it.
                RemoveSceneAllData removeSceneAllData = null;//联机返回值
                ZbGateway mainGateway = ZbGateway.MainGateWay;
                // No main gateway gives an immediate error result.
                if (mainGateway == null)
                {
                    removeSceneAllData = new RemoveSceneAllData
                    {
                        errorMessageBase = "当前没有主网关"
                    };
                    return removeSceneAllData;
                }


                // Filters gateway messages by topic for an error or the Remove reply.
                void action(string topic, string message) //应答动作
                {
                    string parentGatewayTopic = topic.Split('/')[0];
                    JObject jObject = JObject.Parse(message);
                    // A gateway error ends the wait with the mapped text.
                    if (topic == parentGatewayTopic + "/Error_Respon") //网关错误回复
                    {
                        CommonDevice.ErrorResponData errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            removeSceneAllData = new RemoveSceneAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            removeSceneAllData = new RemoveSceneAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    // Any Remove reply in the window is taken, whatever ScenesId it echoes.
                    if (topic == parentGatewayTopic + "/Scene/Remove_Respon")//应答成功
                    {
                        RemoveSceneData removeSceneData = JsonConvert.DeserializeObject<RemoveSceneData>(jObject["Data"].ToString());

                        // A null payload becomes an error result so polling still ends.
                        if (removeSceneData == null)
                        {
                            removeSceneAllData = new RemoveSceneAllData
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        // The payload's Result starts at 999, so only an explicit 0 from the
                        // gateway reads as success.
                        removeSceneAllData = new RemoveSceneAllData
                        { removeSceneData = removeSceneData };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };
                // Subscribed before the send.
                mainGateway.Actions += action;//绑定委托
                Console.WriteLine("Scene/Remove_Actions 启动_" + mainGateway.GwId + DateTime.Now.ToString());
                try
                {
                    #region 发送数据

                    // Request body: Cluster_ID 0, Command 0x323, and the scene ID under Data.
                    JObject jsonData = new JObject
                    {
                        { "Cluster_ID",0},
                        { "Command",0x323},
                        { "Data",new JObject
                            {
                                {"ScenesId",scenesId }
                            }
                        }
                    };
                    // Sent as JSON text rather than bytes.
                    mainGateway.Send("Scene/Remove", jsonData.ToString());


                    #endregion
                }
                catch  { }

                // Clock starts after the send.
                DateTime startTime = DateTime.Now;
                // Polls every 10 ms for a stored reply.
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (removeSceneAllData != null)//接收到回复
                    {
                        break;
                    }
                }
                // Only an expired wait becomes the timeout message.
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)//回复超时
                {
                    removeSceneAllData = new RemoveSceneAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                // Detached before returning.
                mainGateway.Actions -= action;
                Console.WriteLine("Scene/Remove_Actions 退出_" + mainGateway.GwId + DateTime.Now.ToString());
                return removeSceneAllData;
            });
            return sceneAllData;
        }


        /// <summary>
        /// 控制与执行场景
        /// </summary>
        /// <param name="ScenesId">场景ID</param>
        /// <param name="delayTime">延时时间</param>
        /// <returns></returns>
        public static async Task<SceneOpenAllData> ControlSceneAsync(int ScenesId,int delayTime)
        {
            // Runs a scene with the given delay and waits for the gateway's single reply.
            SceneOpenAllData sceneOpenAllData = await Task.Run(async () =>
            {
                // Null until the handler or timeout step fills it.
                SceneOpenAllData openAllData = null;//联机返回值
                ZbGateway mainGateway = ZbGateway.MainGateWay;
                // No main gateway gives an immediate error result, and the scene is not run.
                if (mainGateway == null)
                {
                    openAllData = new SceneOpenAllData
                    {
                        errorMessageBase = "当前没有主网关"
                    };
                    return openAllData;
                }


                // Filters gateway messages by topic for an error or the Open reply.
                void action(string topic, string message) //应答动作
                {
                    string parentGatewayTopic = topic.Split('/')[0];
                    JObject jObject = JObject.Parse(message);
                    // A gateway error ends the wait with the mapped text.
                    if (topic == parentGatewayTopic + "/Error_Respon") //网关错误回复
                    {
                        CommonDevice.ErrorResponData errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            openAllData = new SceneOpenAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            openAllData = new SceneOpenAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    // Any Open reply in the window is taken, without checking its ScenesId against
                    // ScenesId.
                    if (topic == parentGatewayTopic + "/Scene/Open_Respon")//应答成功
                    {
                        SceneOpenData sceneOpenData = JsonConvert.DeserializeObject<SceneOpenData>(jObject["Data"].ToString());

                        // A null payload becomes an error result so polling still ends.
                        if (sceneOpenData == null)
                        {
                            openAllData = new SceneOpenAllData
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        // Result starts at 999 in SceneOpenData, so a reply that omits it does not
                        // read as success (0).
                        openAllData = new SceneOpenAllData
                        {
                            sceneOpenData = sceneOpenData
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };
                // Subscribed before the send.
                mainGateway.Actions += action;//绑定委托
                Console.WriteLine("Scene/Open_Actions 启动_" + mainGateway.GwId + DateTime.Now.ToString());
                try
                {
                    #region 发送数据

                    // Request body: Cluster_ID 0, Command 0x335, and the scene ID with delayTime
                    // sent as DelayTime.
                    JObject jsonData = new JObject
                    {
                        { "Cluster_ID",0},
                        { "Command",0x335},
                        { "Data",new JObject
                            {
                                {"ScenesId",ScenesId },
                                {"DelayTime",delayTime}
                            }
                        }
                    };
                    // Sent as UTF-8 bytes of the JSON text.
                    mainGateway.Send("Scene/Open", Encoding.UTF8.GetBytes(jsonData.ToString()));
                    #endregion
                }
                catch { }

                // Clock starts after the send.
                DateTime startTime = DateTime.Now;
                // Polls every 10 ms for a stored reply.
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (openAllData != null)//接收到回复
                    {
                        break;
                    }
                }
                // Only an expired wait becomes the timeout message.
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)//回复超时
                {
                    openAllData = new SceneOpenAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                // Detached before returning.
                mainGateway.Actions -= action;
                Console.WriteLine("Scene/Open_Actions退出_" + mainGateway.GwId + DateTime.Now.ToString());
                return openAllData;
            });
            return sceneOpenAllData;
        }


        /// <summary>
        /// 获取正在延时的场景
        /// </summary>
        /// <returns></returns>
        public static async Task<CatDelaySceneResponseAllData> CatDelaySceneAsync()
        {
            // Asks the gateway which scenes are currently counting down a delay and waits for one
            // reply.
            CatDelaySceneResponseAllData responseData = await Task.Run(async () =>
            {
                // Null until the handler or timeout step fills it.
                CatDelaySceneResponseAllData catResponoseData = null;//联机返回值
                ZbGateway mainGateway = ZbGateway.MainGateWay;
                // No main gateway gives an immediate error result.
                if (mainGateway == null)
                {
                    catResponoseData = new CatDelaySceneResponseAllData
                    {
                        errorMessageBase = "当前没有主网关"
                    };
                    return catResponoseData;
                }


                // Filters gateway messages by topic for an error or the CatDelayScene reply.
                void action(string topic, string message) //应答动作
                {
                    string parentGatewayTopic = topic.Split('/')[0];
                    JObject jObject = JObject.Parse(message);
                    // A gateway error ends the wait with the mapped text.
                    if (topic == parentGatewayTopic + "/Error_Respon") //网关错误回复
                    {
                        CommonDevice.ErrorResponData errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            catResponoseData = new CatDelaySceneResponseAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            catResponoseData = new CatDelaySceneResponseAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    if (topic == parentGatewayTopic + "/Scene/CatDelayScene_Respon")//应答成功
                    {
                        // A reply whose Data has no DelayScenesList key keeps the initialized
                        // empty list, so the returned list is empty rather than null.
                        CatDelaySceneResponseData catDelayScenenResponseData = JsonConvert.DeserializeObject<CatDelaySceneResponseData>(jObject["Data"].ToString());
                        // A null payload becomes an error result so polling still ends.
                        if (catDelayScenenResponseData == null)
                        {
                            catResponoseData = new CatDelaySceneResponseAllData
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        // Each entry's DelayTime and RemainTime are returned exactly as the
                        // gateway reported them.
                        catResponoseData = new CatDelaySceneResponseAllData
                        {
                            catDelaySceneResponseData = catDelayScenenResponseData
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };
                // Subscribed before the send.
                mainGateway.Actions += action;//绑定委托
                Console.WriteLine("Scene/CatDelayScene_Actions 启动_" + mainGateway.GwId + DateTime.Now.ToString());
                try
                {
                    #region 发送数据

                    // No Data object is sent, since the query takes no parameters.
                    JObject jsonData = new JObject
                    {
                        { "Cluster_ID",0},
                        { "Command",0x032B},
                    };
                    // Sent as UTF-8 bytes of the JSON text.
                    mainGateway.Send("Scene/CatDelayScene", Encoding.UTF8.GetBytes(jsonData.ToString()));
                    #endregion
                }
                catch  { }
                // Clock starts after the send.
                DateTime startTime = DateTime.Now;
                // Polls every 10 ms for a stored reply.
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (catResponoseData != null)//接收到回复
                    {
                        break;
                    }
                }
                // Only an expired wait becomes the timeout message.
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)//回复超时
                {
                    catResponoseData = new CatDelaySceneResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                // Detached before returning so later replies are ignored.
                mainGateway.Actions -= action;
                Console.WriteLine("Scene/CatDelayScene_Actions 退出_" + mainGateway.GwId + DateTime.Now.ToString());
                return catResponoseData;
            });
            return responseData;
        }



        #endregion
    }
}
