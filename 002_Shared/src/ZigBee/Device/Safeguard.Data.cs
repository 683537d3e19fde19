/*
 * Declares plain field-only classes, nested in the partial class Safeguard, that describe
 * requests, responses and unsolicited reports about security modes, zones, devices in zones, mode
 * and alarm actions, and push targets. Most requests carry a LoginToken beside their payload
 * lists, while EnableModeData carries a UserPassword instead. Every class deriving from
 * CommonDevice.ErrorResponCommon holds exactly one payload object in a field that starts as null,
 * so a caller must check that field before reading it. Item classes such as TaskListInfo,
 * ZoneListObj, PushTargetInfo and PushTargetActionResponseObj are embedded in several messages, so
 * changing one changes every message that uses it. No class has methods, and all defaults come
 * from field initializers.
 */
using System;
using System.Collections.Generic;

namespace ZigBee.Device
{
    public partial class Safeguard
    {
        //添加新模式
        [System.Serializable]
        public class AddNewModeData
        {
            /// <summary>
            /// ModeId and AllowDisable start at 0, so a request built without setting them carries
            /// 0 for both.
            /// </summary>
            public int ModeId = 0;
            public string ModeName;
            /// <summary>
            /// AllowDisable is an int here, but ModeListData declares a field of the same name as a
            /// string, so values copied between the two need a conversion.
            /// </summary>
            public int AllowDisable = 0;
            public string LoginToken;
        }
        //区域加入模式（响应）
        [System.Serializable]
        public class ZoneJoinModeResponseAllData:CommonDevice.ErrorResponCommon
        {
            public ZoneJoinModeResponseData zoneJoinModeResponseData = null;
        }
        /// <summary>
        /// Result and each ZoneListResponseObj.Status start at 999, so a value that is never
        /// assigned stays 999 and differs from a reported 0. The overall outcome and the per-zone
        /// outcomes are read from separate places.
        /// </summary>
        [System.Serializable]
        public class ZoneJoinModeResponseData
        {
            public int ModeId = 0;
            public int Result = 999;
            /// <summary>
            /// Starts as an empty list rather than null, so iterating it is valid even when no
            /// zones were filled.
            /// </summary>
            public List<ZoneListResponseObj> ZoneList = new List<ZoneListResponseObj>();
        }
        [System.Serializable]
        public class ZoneListResponseObj
        {
            public int ZoneId = 0;
            public int Status = 999;
        }
        //区域加入模式（请求）
        [System.Serializable]
        public class ZoneJoinModeData
        {
            /// <summary>
            /// Zones are listed with ZoneListObj, the same item type RemoveZoneFromModeData uses,
            /// so join and removal requests share one zone shape.
            /// </summary>
            public int ModeId = 0;
            public string LoginToken;
            public List<ZoneListObj> ZoneList = new List<ZoneListObj>();
        }
        [System.Serializable]
        public class ZoneListObj
        {
            /// <summary>
            /// Only field of ZoneListObj; because both zone requests embed this class, adding a
            /// field here changes both.
            /// </summary>
            public int ZoneId = 0;
        }
        //区域退出模式（响应）
        [System.Serializable]
        public class RemoveZoneFromModeResponseAllData:CommonDevice.ErrorResponCommon
        {
            public RemoveZoneFromModeResponseData removeZoneFromModeResponseData = null;
        }
        [System.Serializable]
        public class RemoveZoneFromModeResponseData
        {
            /// <summary>
            /// Result starts at 999, but RemoveZoneListResponseObj.Status starts at 0, unlike
            /// ZoneListResponseObj.Status, so an unassigned per-zone status reads as 0 in this
            /// response and 999 in the join response.
            /// </summary>
            public int ModeId = 0;
            public int Result = 999;
            public List<RemoveZoneListResponseObj> ZoneList = new List<RemoveZoneListResponseObj>();
        }
        [System.Serializable]
        public class RemoveZoneListResponseObj
        {
            public int Status = 0;
            public int ZoneId = 0;
        }
        //区域退出模式（请求）
        [System.Serializable]
        public class RemoveZoneFromModeData
        {
            public int ModeId = 0;
            public string LoginToken;
            public List<ZoneListObj> ZoneList = new List<ZoneListObj>();
        }
        //添加模式行为（响应）
        [System.Serializable]
        public class AddModeActonResponAllData : CommonDevice.ErrorResponCommon
        {
            public AddModeActonResponData addModeActonResponData = null;
        }
        [System.Serializable]
        public class AddModeActonResponData
        {
            /// <summary>
            /// Result and each ActionsResponseData.Status default to 999, so the overall outcome
            /// and each action's outcome must be checked separately.
            /// </summary>
            public int ModeId = 0;
            public int ActionType = 0;
            public int Result = 999;

            public List<ActionsResponseData> Actions = new List<ActionsResponseData>();
        }
        /// <summary>
        /// Per-action entry of the add-action response; besides the fields of ActionsData it adds
        /// ESName and Status, and its Type starts at 0 while ActionsData.Type starts at 999.
        /// </summary>
        public class ActionsResponseData
        {
            public int Type = 0;
            public string DeviceAddr;
            public int Epoint = 0;
            public int ScenesId = 0;
            public string ESName;
            public int Status = 999;

            public List<TaskListInfo> TaskList = new List<TaskListInfo>();
        }
        //添加模式行为（请求）
        [System.Serializable]
        public class AddModeActionData
        {
            /// <summary>
            /// ModeId and ActionType both default to 0, so a request that sets neither carries mode
            /// 0 and action type 0.
            /// </summary>
            public int ModeId = 0;
            public int ActionType = 0;
            public string LoginToken;
            public List<ActionsData> Actions = new List<ActionsData>();
        }
        /// <summary>
        /// Type starts at 999, unlike the 0 of AlarmActionObj.Type. DeviceAddr, Epoint and ScenesId
        /// sit side by side, and nothing here enforces which of them are filled.
        /// </summary>
        public class ActionsData
        {
            public int Type = 999;
            public string DeviceAddr;
            public int Epoint = 0;
            public int ScenesId = 0;

            public List<TaskListInfo> TaskList = new List<TaskListInfo>();
        }

        /// <summary>
        /// Shared task item embedded in ActionsResponseData, ActionsData, ActionsInfo,
        /// AlarmActionResponseObj, AlarmActionObj and CatActionResponseObj, so a change here
        /// reaches all six.
        /// </summary>
        [System.Serializable]
        public class TaskListInfo
        {
            public int TaskType = 0;
            public int Data1 = 0;
            public int Data2 = 0;
            /// <summary>
            /// Epoint defaults to -1 rather than the 0 used by every other Epoint field in these
            /// classes, so an unset task endpoint stays -1 and differs from endpoint 0.
            /// </summary>
            public int Epoint = -1;
        }

        //删除模式行为响应
        [System.Serializable]
        public class RemoveActionFromModeAllData : CommonDevice.ErrorResponCommon
        {
            /// <summary>
            /// The field is spelled removeActonFromModeResponData while its type is
            /// RemoveActionFromModeResponData; any code reading or mapping it by name must use the
            /// field's spelling.
            /// </summary>
            public RemoveActionFromModeResponData removeActonFromModeResponData = null;
        }
        [System.Serializable]
        public class RemoveActionFromModeResponData
        {
            public int ModeId = 0;
            public int ActionType = 0;
            public int Result = 999;

            public List<RemoveActionsResponData> Actions = new List<RemoveActionsResponData>();
        }
        /// <summary>
        /// Identifies a removed action only by Type, DeviceAddr, Epoint and ScenesId, with no
        /// TaskList or ESName, and reports its own Status starting at 999.
        /// </summary>
        public class RemoveActionsResponData
        {
            public int Type = 0;
            public string DeviceAddr;
            public int Epoint = 0;
            public int ScenesId = 0;
            public int Status = 999;
        }
        //删除模式行为
        [System.Serializable]
        public class RemoveActonFromModeData
        {
            /// <summary>
            /// Mirrors AddModeActionData but lists RemoveActionsData items, which carry no
            /// TaskList.
            /// </summary>
            public int ModeId = 0;
            public int ActionType = 0;
            public string LoginToken;
            public List<RemoveActionsData> Actions = new List<RemoveActionsData>();
        }
        /// <summary>
        /// Type starts at 999 like ActionsData.Type, so an unset action type carries 999.
        /// </summary>
        public class RemoveActionsData
        {
            public int Type = 999;
            public string DeviceAddr;
            public int Epoint = 0;
            public int ScenesId = 0;
        }
        //获取模式列表响应
        [System.Serializable]
        public class GetModeListAllData : CommonDevice.ErrorResponCommon
        {
            public GetModeListData getModeListData = null;
        }
        [System.Serializable]
        public class GetModeListData
        {
            /// <summary>
            /// ModeSum is a count kept apart from ModeList; nothing here keeps them in step, so
            /// ModeSum and ModeList.Count can differ if only one is filled.
            /// </summary>
            public int ModeSum = 0;
            public List<ModeListData> ModeList = new List<ModeListData>();
        }
        /// <summary>
        /// AllowDisable is a string here, while AddNewModeData and GetModeInfoByIdResponData hold
        /// it as an int, so comparisons across these types need a conversion.
        /// </summary>
        public class ModeListData
        {
            public int ModeId = 0;
            public string ModeName;
            public string AllowDisable;
            public int Setting = 0;
        }
        //获取模式详情响应
        [System.Serializable]
        public class GetModeInfoByIdResponAllData : CommonDevice.ErrorResponCommon
        {
            public GetModeInfoByIdResponData getModeInfoByIdResponData = null;
        }
        [System.Serializable]
        public class GetModeInfoByIdResponData
        {
            /// <summary>
            /// AllowDisable and Setting start at 100, unlike the 0 or 999 used elsewhere, so a
            /// response that never sets them leaves 100. ZoneNum is a separate count that is not
            /// tied to ZoneList.Count.
            /// </summary>
            public int ModeId = 0;
            public string ModeName;
            public int ZoneNum = 0;
            public int Result = 999;
            public int AllowDisable = 100;
            public int Setting = 100;
            public List<ZoneListData> ZoneList = new List<ZoneListData>();
            /// <summary>
            /// Four separate empty lists of ActionsInfo, split by name into protection and withdraw
            /// outcomes; each is filled independently, and an empty list means no actions for that
            /// case.
            /// </summary>
            public List<ActionsInfo> ProtectionSucceedActions = new List<ActionsInfo>();
            public List<ActionsInfo> ProtectionFailActions = new List<ActionsInfo>();
            public List<ActionsInfo> WithdrawSucceedActions = new List<ActionsInfo>();
            public List<ActionsInfo> WithdrawFailActions = new List<ActionsInfo>();
        }
        [System.Serializable]
        public class ZoneListData
        {
            public int ZoneId = 0;
            public string ZoneName;
        }
        /// <summary>
        /// Type starts at 999, matching ActionsData, while the alarm action item types start Type
        /// at 0.
        /// </summary>
        public class ActionsInfo
        {
            public int Type = 999;
            public string DeviceAddr;
            public int Epoint = 0;
            public int ScenesId = 0;
            public string ESName;

            public List<TaskListInfo> TaskList = new List<TaskListInfo>();
        }
        //获取已设防模式响应
        [System.Serializable]
        public class GetModeUsingResponseAllData : CommonDevice.ErrorResponCommon
        {
            public GetModeUsingResponseData getModeUsingResponseData = null;
        }
        [System.Serializable]
        public class GetModeUsingResponseData
        {
            /// <summary>
            /// Setting starts at 0 and Result at 999, so an unset Setting cannot be told apart from
            /// a reported 0.
            /// </summary>
            public int ModeId = 0;
            public string ModeName;
            public int Setting = 0;
            public int Result = 999;
        }
        //模式设防撤防响应
        [System.Serializable]
        public class EnableModeResponAllData : CommonDevice.ErrorResponCommon
        {
            public EnableModeResponseData enableModeResponseData = null;
        }
        [System.Serializable]
        public class EnableModeResponseData
        {
            /// <summary>
            /// Besides the requested mode, carries ModeIdBeUsing and an IAS device and zone; every
            /// int field except Result starts at 0, and Result starts at 999.
            /// </summary>
            public int ModeId = 0;
            public string ModeName;
            public int Setting = 0;
            public int ModeIdBeUsing = 0;
            public string IASMac;
            public int IASEpoint = 0;
            public string IASName;
            public int IASStatus = 0;
            public int ZoneId = 0;
            public string ZoneName;
            public int Result = 999;
        }
        //模式设防撤防请求
        [System.Serializable]
        public class EnableModeData
        {
            /// <summary>
            /// Carries UserPassword and no LoginToken; Setting, ModeId and CheckIASStatus all
            /// default to 0.
            /// </summary>
            public int Setting = 0;
            public int ModeId = 0;
            public int CheckIASStatus = 0;
            public string UserPassword;
        }
        //模式撤防响应
        [System.Serializable]
        public class WithdrawModeResponseAllData : CommonDevice.ErrorResponCommon
        {
            public WithdrawModeResponseData withdrawModeResponseData = null;
        }
        [System.Serializable]
        public class WithdrawModeResponseData
        {
            /// <summary>
            /// PasswordType starts at 0 and Result at 999.
            /// </summary>
            public int ModeId = 0;
            public string ModeName;
            public int PasswordType = 0;
            public int Result = 999;
        }
        //删除模式响应
        [System.Serializable]
        public class RemoveModeResponseAllData : CommonDevice.ErrorResponCommon
        {
            public RemoveModeResponseData removeModeResponseData = null;
        }
        [System.Serializable]
        public class RemoveModeResponseData
        {
            /// <summary>
            /// Carries a LoginToken although it is a response payload, unlike the other response
            /// payloads here.
            /// </summary>
            public int ModeId = 0;
            public string ModeName;
            public string LoginToken;
            public int Result = 999;
        }
        //移除设备出防区响应
        [System.Serializable]
        public class RemoveDeviceToZoneAllData : CommonDevice.ErrorResponCommon
        {
            public RemoveDeviceToZoneResponseData removeDeviceToZoneResponseData = null;
        }
        [System.Serializable]
        public class RemoveDeviceToZoneResponseData
        {
            /// <summary>
            /// Result starts at 999 while each RemoveDeviceListResponseObj.Status starts at 0.
            /// </summary>
            public int Result = 999;
            public List<RemoveDeviceListResponseObj> RemoveDeviceList = new List<RemoveDeviceListResponseObj>();
        }
        [System.Serializable]
        public class RemoveDeviceListResponseObj
        {
            /// <summary>
            /// A device is identified by the MacAddr and Epoint pair, the same pair
            /// RemoveDeviceListObj uses in the request.
            /// </summary>
            public string MacAddr;
            public int Epoint = 0;
            public int Status = 0;
        }
        //移除设备出防区请求
        [System.Serializable]
        public class RemoveEqToZoneData
        {
            /// <summary>
            /// One ZoneId covers the whole RemoveDeviceList, so removing devices from two zones
            /// takes two requests.
            /// </summary>
            public int ZoneId = 0;
            public string LoginToken;
            public List<RemoveDeviceListObj> RemoveDeviceList = new List<RemoveDeviceListObj>();
        }
        [System.Serializable]
        public class RemoveDeviceListObj
        {
            public string MacAddr;
            public int Epoint = 0;
        }
        //根据防区获取防区下的设备响应
        [System.Serializable]
        public class GetZoneDeviceListByIdResponAllData : CommonDevice.ErrorResponCommon
        {
            public GetZoneDeviceListByIdResponData getZoneDeviceListByIdResponData = null;
        }
        [System.Serializable]
        public class GetZoneDeviceListByIdResponData
        {
            public int ZoneId = 0;
            public string ZoneName;
            /// <summary>
            /// IsDisablePushMessage starts at 0 here but at 999 in CatZoneActionResponseData.
            /// </summary>
            public int IsDisablePushMessage = 0;
            public int Result = 999;
            public List<ZoneDeviceListData> DeviceList = new List<ZoneDeviceListData>();
        }
        [System.Serializable]
        public class ZoneDeviceListData
        {
            public string MacAddr;
            public int Epoint = 0;
            public int MomentStatus = 0;
            public int TriggerZoneStatus = 0;
            /// <summary>
            /// IsBypass starts at 999 while MomentStatus and TriggerZoneStatus start at 0; the
            /// field is spelled IsBypass here but IsByPass in EqByPassData and
            /// EqByPassResponseData, so name-based mapping must follow each spelling.
            /// </summary>
            public int IsBypass = 999;
        }
        //行为测试响应
        [System.Serializable]
        public class ActionTestResponseAllData : CommonDevice.ErrorResponCommon
        {
            public ActionTestResponseData actionTestResponseData = null;
        }
        [System.Serializable]
        public class ActionTestResponseData
        {
            /// <summary>
            /// Carries no per-action list, only ModeId, ActionType and a Result starting at 999.
            /// </summary>
            public int ModeId = 0;
            public int ActionType = 0;
            public int Result = 999;
        }
        //防区触发上报
        [System.Serializable]
        public class ZoneTriggerReportData
        {
            /// <summary>
            /// A report, not a response: it does not derive from CommonDevice.ErrorResponCommon and
            /// has no Result.
            /// </summary>
            public int ZoneId = 0;
            public int ForceToWithdraw = 0;
            public string MacAddr;
            public int Epoint = 0;
            public int ZoneStatus = 0;
        }
        //模式触发上报及行为测试推送
        [System.Serializable]
        public class ModeTriggerReportData
        {
            /// <summary>
            /// Holds every field of ZoneTriggerReportData plus ModeId, ModeName, DeviceName and a
            /// PushTarget list that starts empty.
            /// </summary>
            public int ModeId = 0;
            public string ModeName;
            public int ZoneId = 0;
            public int ForceToWithdraw = 0;
            public string MacAddr;
            public int Epoint = 0;
            public string DeviceName;
            public int ZoneStatus = 0;

            public List<PushTargetInfo> PushTarget = new List<PushTargetInfo>();
        }
        //设防撤防成功后之主动上报
        [System.Serializable]
        public class EnOrWithdrawSucceedReportData
        {
            /// <summary>
            /// All three ints start at 0, so an unset EnOrWithdraw, ModeId or OperationWay reads as
            /// 0.
            /// </summary>
            public int EnOrWithdraw = 0;
            public int ModeId = 0;
            public int OperationWay = 0;
        }
        //防区下设备旁路/不旁路接口
        [System.Serializable]
        public class EqByPassAllData : CommonDevice.ErrorResponCommon
        {
            public EqByPassResponseData eqByPassResponseData = null;
        }
        [System.Serializable]
        public class EqByPassResponseData
        {
            /// <summary>
            /// IsByPass starts at 0 here but at 999 in the request EqByPassData, so the two
            /// defaults differ.
            /// </summary>
            public int ZoneId = 0;
            public string MacAddr;
            public int Epoint = 0;
            public int IsByPass = 0;
            public int Result = 999;
        }
        //防区下设备旁路/不旁路请求
        [System.Serializable]
        public class EqByPassData
        {
            /// <summary>
            /// Targets one device by ZoneId, MacAddr and Epoint; the request has no list, so each
            /// device needs its own request.
            /// </summary>
            public int ZoneId = 0;
            public string MacAddr;
            public int Epoint = 0;
            public string LoginToken;
            public int IsByPass = 999;
        }
        //添加报警行为(响应)
        [System.Serializable]
        public class AddZoneActionAllData : CommonDevice.ErrorResponCommon
        {
            public AddZoneActionResponseData addZoneActionResponseData = null;
        }
        [System.Serializable]
        public class AddZoneActionResponseData
        {
            /// <summary>
            /// Unlike the mode action responses, carries no ModeId; actions are grouped only by
            /// ActionType.
            /// </summary>
            public int ActionType = 0;
            public int Result = 999;
            public List<AlarmActionResponseObj> Actions = new List<AlarmActionResponseObj>();
        }
        [System.Serializable]
        public class AlarmActionResponseObj
        {
            /// <summary>
            /// Status and Type are strings here, while AlarmActionObj.Type is an int, so matching a
            /// response item to its request item needs a conversion.
            /// </summary>
            public string Status;
            public string Type;
            public string DeviceAddr;
            public int Epoint = 0;
            public int ScenesId = 0;
            public string ESName;

            public List<TaskListInfo> TaskList = new List<TaskListInfo>();
        }
        //添加报警行为(请求)
        [System.Serializable]
        public class AddZoneActionData
        {
            /// <summary>
            /// Has no ModeId, so alarm actions are keyed only by ActionType.
            /// </summary>
            public int ActionType = 0;
            public string LoginToken;
            public List<AlarmActionObj> Actions = new List<AlarmActionObj>();
        }
        [System.Serializable]
        public class AlarmActionObj
        {
            /// <summary>
            /// Type starts at 0, not the 999 that ActionsData and RemoveActionsData use.
            /// </summary>
            public int Type = 0;
            public string DeviceAddr;
            public int Epoint = 0;
            public int ScenesId = 0;

            public List<TaskListInfo> TaskList = new List<TaskListInfo>();
        }
        //删除报警行为(响应)
        [System.Serializable]
        public class DelZoneActionResposeAllData : CommonDevice.ErrorResponCommon
        {
            public DelZoneActionResponseData delZoneActionResponseData = null;
        }
        [System.Serializable]
        public class DelZoneActionResponseData
        {
            public int ActionType = 0;
            public int Result = 999;
            public List<DelAlarmActionResponseObj> Actions = new List<DelAlarmActionResponseObj>();
        }
        [System.Serializable]
        public class DelAlarmActionResponseObj
        {
            /// <summary>
            /// Status and Type are strings, as in AlarmActionResponseObj, while
            /// DelAlarmActionObj.Type is an int.
            /// </summary>
            public string Status;
            public string Type;
            public string DeviceAddr;
            public int Epoint = 0;
            public int ScenesId = 0;
        }
        //删除报警行为(请求)
        [System.Serializable]
        public class DelZoneActionData
        {
            /// <summary>
            /// Same shape as AddZoneActionData except that its items, DelAlarmActionObj, carry no
            /// TaskList.
            /// </summary>
            public int ActionType = 0;
            public string LoginToken;
            public List<DelAlarmActionObj> Actions = new List<DelAlarmActionObj>();
        }
        [System.Serializable]
        public class DelAlarmActionObj
        {
            public int Type = 0;
            public string DeviceAddr;
            public int Epoint = 0;
            public int ScenesId = 0;
        }
        //查询报警行为(响应)
        [System.Serializable]
        public class CatZoneActionResposeAllData : CommonDevice.ErrorResponCommon
        {
            public CatZoneActionResponseData catZoneActionResponseData = null;
        }
        [System.Serializable]
        public class CatZoneActionResponseData
        {
            public int ActionType = 0;
            public int Result = 999;
            /// <summary>
            /// IsDisablePushMessage starts at 999 here, while the other response classes with this
            /// field start it at 0.
            /// </summary>
            public int IsDisablePushMessage = 999;
            public List<CatActionResponseObj> Actions = new List<CatActionResponseObj>();
        }
        [System.Serializable]
        public class CatActionResponseObj
        {
            public int Type = 0;
            public string DeviceAddr;
            public int Epoint = 0;
            public int ScenesId = 0;
            public string ESName;

            public List<TaskListInfo> TaskList = new List<TaskListInfo>();
        }
        //设置胁迫设防码推送对象及行为(响应)
        [System.Serializable]
        public class SetCoercePhoneNumberAllResponseData : CommonDevice.ErrorResponCommon
        {
            public SetCoercePhoneNumberResponseData setCoercePhoneNumberResponseData = null;
        }
        [System.Serializable]
        public class SetCoercePhoneNumberResponseData
        {
            /// <summary>
            /// ActionType starts at 0 and Result at 999; the per-action items are
            /// PushTargetActionResponseObj.
            /// </summary>
            public int ActionType = 0;
            public int Result = 999;

            public List<PushTargetActionResponseObj> Actions = new List<PushTargetActionResponseObj>();
        }
        [System.Serializable]
        public class PushTargetActionResponseObj
        {
            /// <summary>
            /// Type is a string here but an int in PushTargetActionObj; this class is shared by the
            /// set, delete and check responses and by CoercedPWDWithdrawReportData.
            /// </summary>
            public string Type;
            public List<PushTargetInfo> PushTarget = new List<PushTargetInfo>();
        }
        [System.Serializable]
        public class PushTargetInfo
        {
            /// <summary>
            /// PushNumber and PushNumberNote travel as a pair; PushTargetInfo is embedded in
            /// ModeTriggerReportData and in both push-target action classes.
            /// </summary>
            public string PushNumber;
            public string PushNumberNote;
        }
        //设置胁迫设防码推送对象及行为(请求)
        [System.Serializable]
        public class SetCoercePhoneNumberData
        {
            /// <summary>
            /// Has no ActionType, unlike its response; the action type travels only inside each
            /// PushTargetActionObj.
            /// </summary>
            public string LoginToken;
            public List<PushTargetActionObj> Actions = new List<PushTargetActionObj>();
        }
        [System.Serializable]
        public class PushTargetActionObj
        {
            public int Type = 0;
            public List<PushTargetInfo> PushTarget = new List<PushTargetInfo>();
        }
        //删除胁迫设防码推送对象及行为(响应)
        [System.Serializable]
        public class DelCoercePhoneNumberAllResponseData : CommonDevice.ErrorResponCommon
        {
            public DelCoercePhoneNumberResponseData delCoercePhoneNumberResponseData = null;
        }
        [System.Serializable]
        public class DelCoercePhoneNumberResponseData
        {
            public int ActionType = 0;
            public int Result = 999;
            public List<PushTargetActionResponseObj> Actions = new List<PushTargetActionResponseObj>();
        }
        //删除胁迫设防码推送对象及行为(请求)
        [System.Serializable]
        public class DelCoercePhoneNumberData
        {
            /// <summary>
            /// Same shape as SetCoercePhoneNumberData, reusing PushTargetActionObj for its items.
            /// </summary>
            public string LoginToken;
            public List<PushTargetActionObj> Actions = new List<PushTargetActionObj>();
        }
        //查询胁迫设防码推送对象及行为(响应)
        [System.Serializable]
        public class CheckCoercePhoneNumberAllResponseData : CommonDevice.ErrorResponCommon
        {
            public CheckCoercePhoneNumberResponseData checkCoercePhoneNumberResponseData = null;
        }
        [System.Serializable]
        public class CheckCoercePhoneNumberResponseData
        {
            public int ActionType = 0;
            public int Result = 999;
            public List<PushTargetActionResponseObj> Actions = new List<PushTargetActionResponseObj>();
        }
        //胁迫撤防推送（主动上报）
        [System.Serializable]
        public class CoercedPWDWithdrawReportData
        {
            /// <summary>
            /// A report that does not derive from CommonDevice.ErrorResponCommon, so it has no
            /// Result and no error members.
            /// </summary>
            public int ActionType = 0;
            public List<PushTargetActionResponseObj> Actions = new List<PushTargetActionResponseObj>();
        }
        //区域推送开/关(响应)
        [System.Serializable]
        public class DisablePushMessageResposeAllData : CommonDevice.ErrorResponCommon
        {
            public DisablePushMessageResponseData disablePushMessageResponseData = null;
        }
        [System.Serializable]
        public class DisablePushMessageResponseData
        {
            /// <summary>
            /// ZoneType and IsDisablePushMessage start at 0 and Result at 999.
            /// </summary>
            public int ZoneType = 0;
            public int IsDisablePushMessage = 0;
            public int Result = 999;
        }
		
		//管理员退出登录（响应）
		[System.Serializable]
        public class AdminLogOutResposeAllData : CommonDevice.ErrorResponCommon
        {
			public AdminLogOutResponseData adminLogOutResponseData = null;
		}
        [System.Serializable]
        public class AdminLogOutResponseData
        {
			/// <summary>
			/// Result starts at -1 here, not the 999 used by the other response payloads, so checks
			/// for an unset value must use -1 for this type.
			/// </summary>
			public int Result = -1;
        }
    }
}
