/*
 * Declares the request parameter and response shapes exchanged with the user-center server. It
 * also holds plain client-side classes for device, alarm, firmware, backup and member-permission
 * data. Many request classes take their token, account, home ID and request version from
 * Config.Instance and CommonPage through field initializers. Those deriving from IfacePraCommon
 * also carry IsOtherAccountCtrl from the current home. Because these are initializers, each object
 * captures the configuration at the moment it is created. Fields are public so Newtonsoft.Json
 * serializes them by name, and those marked JsonIgnore are left out of the JSON.
 */
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using System;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// Base for requests that send IsOtherAccountCtrl. The value is read from
    /// Config.Instance.Home.IsOthreShare when the request object is built, so create the request
    /// after the current home is switched.
    /// </summary>
    public class IfacePraCommon
    {
        public bool IsOtherAccountCtrl = Config.Instance.Home.IsOthreShare;
    }

    /// <summary>
    /// Profile data for the account. Fields marked JsonIgnore are kept out of any JSON built from
    /// this object. GesturePwd and StringPwd match the masking rule in
    /// IMessageCommon.MaskSecretValues, so they appear as "***" if this object is logged as
    /// parameters.
    /// </summary>
    public class UserInformation
    {
        /// <summary>
        /// Captured from Config.Instance.Account at construction; it does not follow later changes
        /// to the configured account.
        /// </summary>
        public string Account = Config.Instance.Account;
        public string UserName = string.Empty;
        [JsonIgnore]
        public string OldUserName = string.Empty;
        [JsonIgnore]
        public string DistributedMark = string.Empty;
        public string Email = string.Empty;
        public string Phone = string.Empty;
        public string AreaCode = "86";
        public int AuthorityNo = 0;
        public string AuthorityText = string.Empty;
        public string GesturePwd = string.Empty;
        public string StringPwd = string.Empty;
        /// <summary>
        /// Null until an image is assigned; Newtonsoft.Json writes a byte array as a base64 string.
        /// </summary>
        public byte[] HeadImage = null;
        [JsonIgnore]
        public bool UserIconFileChanged = false;
        [JsonIgnore]
        public string UserIconFile = string.Empty;
        [JsonIgnore]
        public bool InitUserInfoSuccess = false; 
    }

    #region<<获取个人账号信息>>
    /// <summary>
    /// Sends the configured account together with IsOtherAccountCtrl inherited from IfacePraCommon.
    /// </summary>
    public class AccountInfoPra : IfacePraCommon
    {
        public string Account = Config.Instance.Account;
    }
    #endregion

    #region<<更新用户昵称（UserName）>>
    public class SaveUserNamePra
    {
        public string UserName = string.Empty;
    }
    #endregion

    #region<<添加昵称请求>>
    public class NicknameInfo
    {
        public string nickname = string.Empty;
    }
    #endregion

    #region<<获取房屋绑定成员>>
    public class MemberListInfoPra : IfacePraCommon
    {
        /// <summary>
        /// The current home ID from Config is sent under the field name DistributedMark.
        /// </summary>
        public string DistributedMark = Config.Instance.Home.Id;
    }

    /// <summary>
    /// IsAllowRemoteCtrl defaults to false and the strings to empty when the server omits them.
    /// </summary>
    public class MemberInfoRes
    {
        public int AccountType = 0;
        public string Account = string.Empty;
        public string UserName = string.Empty;
        public string SubAccountDistributedMark = string.Empty;
        public bool IsAllowRemoteCtrl = false;
        public string DistributedMark = string.Empty;
    }
    #endregion

    #region<<获取个人账号信息>>
    public class AccountInfoResult   //__AccountInfoResult
    {
        public string Account = string.Empty;
        public string UserName = string.Empty;
        public string DistributedMark = string.Empty;
        public string Email = string.Empty;
        public string Phone = string.Empty;
        public byte[] HeadImage = null;
    }
    #endregion

    #region<<多绑界面显示配置文件测量>>
    public class uDeviceInfo
    {
        public CommonDevice Device = null;
        public int Statu = 0;
        public string MainKeys = string.Empty;
        public string RoomName = string.Empty;
    }
    /// <summary>
    /// Field names are serialized exactly as written, including the non-ASCII ones.
    /// </summary>
    public class DeviceNameContent
    {
        public string A官方名字 = string.Empty;
        public string A所属名字 = string.Empty;
        public string A备注名字 = string.Empty;
        public string A类型名字 = string.Empty;
        public int ConcreteTypeValue = 0;
        public int BeloneTypeValue = 0;
    }
    #endregion

    #region<<添加网关>>
    #region<<查询房屋绑定网关列表>>
    /// <summary>
    /// For a paged gateway query, the nested ReqDto carries the token, home ID and page settings.
    /// In the JSON these sit one level below RequestVersion, not beside it.
    /// </summary>
    public class GetGatewayPra : IfacePraCommon
    {
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public ResidenceIDPra ReqDto = new ResidenceIDPra();
    }
    public class ResidenceIDPra
    {
        public string LoginAccessToken = Config.Instance.Token;
        public string HomeId = Config.Instance.Home.Id;
        public PageSettingInfo PageSetting = new PageSettingInfo(); 
    }

    public class GetGatewayResult  //__GatewayPagerResponseDto
    {
        public System.Collections.Generic.List<GatewayResult> PageData = new System.Collections.Generic.List<GatewayResult>();

    }   
    public class GatewayResult
    {
        public string GatewayUniqueId = string.Empty;
        /// <summary>
        /// AesKey and MacMark have no initializer and stay null when absent from the response,
        /// while GatewayUniqueId defaults to empty.
        /// </summary>
        public string AesKey;
        public string MacMark;
        public bool MqttOnlineStatus = false;
    }
    #endregion

    #region<<房屋新增绑定网关>>
    /// <summary>
    /// Has the same fields as BindGatewayPra. BindGateways starts empty, and the caller fills it
    /// with the IDs the request acts on.
    /// </summary>
    public class DeleteGatewayPra : IfacePraCommon
    {
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public string LoginAccessToken = Config.Instance.Token;
        public string HomeId = Config.Instance.Home.Id;
        public System.Collections.Generic.List<string> BindGateways = new System.Collections.Generic.List<string>();
    }

    public class BindGatewayPra : IfacePraCommon
    {
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public string LoginAccessToken = Config.Instance.Token;
        public string HomeId = Config.Instance.Home.Id;
        public System.Collections.Generic.List<string> BindGateways = new System.Collections.Generic.List<string>();
    }
    #endregion

    #region<<查询网关固件列表>>
    /// <summary>
    /// FirmwareManaSecondType is nullable and is sent as null until set, while
    /// FirmwareManaFirstType defaults to 1. Results are paged through PageSetting.
    /// </summary>
    public class GetFirmwareVersionPra
    {
        public int? FirmwareManaSecondType=null;
        public string HardwareVersion;
        public string DeviceType;
        public int FirmwareManaFirstType = 1; 
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public string AppAccount = Config.Instance.Account;
        public PageSettingInfo PageSetting = new PageSettingInfo(); 
    }

    public class FirmwareVersionResult
    {
        /// <summary>
        /// PageData stays null, not empty, when the response lacks it, so check it before
        /// iterating.
        /// </summary>
        public System.Collections.Generic.List<FirmwareAllInfo> PageData = null;
        public int PageIndex = 0;
        public int PageSize = 0;
        public int TotalCount = 0;
        public int TotalPages = 0;
        public bool HasPreviousPage = false;
        public bool HasNextPage = false;
    }

    public class FirmwareAllInfo
    {
        public int? FirmwareManaSecondType = null;
        public int FirmwareManaFirstType = 1; 
        public string Name = string.Empty;
        public string FirmwareVersion = string.Empty;
        public string HardwareVersion = string.Empty;
        public string DeviceType = string.Empty;
        public string Remarks = string.Empty;
        public string DistributedMark = string.Empty;
        public string CreatedOnUtc = string.Empty;
    }

    /// <summary>
    /// A two-level structure: a string key selects a FirmwareImgTypeInfo, whose listVeison holds
    /// the FirmwareVersionInfo entries.
    /// </summary>
    public class FirmwareHardInfo
    {
        public System.Collections.Generic.Dictionary<string, FirmwareImgTypeInfo> dicImgType = new System.Collections.Generic.Dictionary<string, FirmwareImgTypeInfo>();
    }

    public class FirmwareImgTypeInfo
    {
        public System.Collections.Generic.List<FirmwareVersionInfo> listVeison = new System.Collections.Generic.List<FirmwareVersionInfo>();
    }

    public class FirmwareVersionInfo
    {
        public string Name = string.Empty;
        public string ShowName = string.Empty;
        /// <summary>
        /// FirmwareVersion is an int here, unlike the string field of the same name in
        /// FirmwareAllInfo.
        /// </summary>
        public int FirmwareVersion;
        public int VirtualCode = 0; 
        public System.Collections.Generic.List<string> UpdateContent = new System.Collections.Generic.List<string>();
        public string DistributedMark = string.Empty;
        public string HardwareVersion = string.Empty;
        public string ImagType = string.Empty; 
        public string CreatedOnUtc = string.Empty;
    }
    /// <summary>
    /// DriveCode and Div start at -1 and keep that value until assigned.
    /// </summary>
    public class GatewayNeedUpdateInfo
    {
        public string FullFileName = string.Empty;
        public int DriveCode = -1;
        public int Div = -1; 
    }
    #endregion
    #endregion

    #region<<备份>>
    #region<<备份名称列表>>   
    /// <summary>
    /// BackupType and GatewayUniqueId have no defaults: an unset BackupType is sent as 0, and an
    /// unset GatewayUniqueId as null.
    /// </summary>
    public class GetBackupListPra : IfacePraCommon
    {
        public int BackupType;
        public string GatewayUniqueId;
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public string LoginAccessToken = Config.Instance.Token;
        public string HomeId = Config.Instance.Home.Id;
        public PageSettingInfo PageSetting = new PageSettingInfo();
    }

    public class GetBackupListResult  //__GatewayPagerResponseDto
    {
        public System.Collections.Generic.List<BackupListNameInfo> PageData = new System.Collections.Generic.List<BackupListNameInfo>();

    }
    public class BackupListNameInfo
    {
        public int IsAutoBack = 0;// 1:备份列表的自动备份 ，0：普通备份
        public string BackupName = string.Empty;
        public string GatewayUniqueId = string.Empty;
        public string Id = "";
        public string CreatedOnUtc = string.Empty;
    }


    #endregion

    #region<<下载备份-下载备份名称内文件列表>>
    /// <summary>
    /// TotalCount and TotalPages arrive alongside one page of file entries in PageData.
    /// </summary>
    public class LoadBackInfoResult
    {
        public int TotalCount = 0;
        public int TotalPages = 0;
        public System.Collections.Generic.List<LoadBackupFileNameInfo> PageData = new System.Collections.Generic.List<LoadBackupFileNameInfo>();
    }
    public class LoadBackupFileNameInfo
    {
        public string BackupFileName = string.Empty;
        public string Id = "";
        public string CreatedOnUtc = string.Empty; 
    }

    /// <summary>
    /// BackupClassId starts empty and IsGatewayAutoBackup false, while GatewayUniqueId and
    /// BackupFileName are null until set.
    /// </summary>
    public class LoadBackInfoPra : IfacePraCommon
    {
        public bool IsGatewayAutoBackup;
        public string GatewayUniqueId;
        public string BackupFileName;
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public string LoginAccessToken = Config.Instance.Token;
        public string HomeId = Config.Instance.Home.Id;
        public string BackupClassId = "";
        public PageSettingInfo PageSetting = new PageSettingInfo();
    }
    /// <summary>
    /// One file entry; inside UpLoadDataPra.UploadSubFileLists, its BackupFileContent is serialized
    /// as a base64 string.
    /// </summary>
    public class FileInfoData
    {
        public string BackupFileName = string.Empty;
        public byte[] BackupFileContent = null;
    }

    #endregion

    #region<<新增-备份名称>>
    public class AddBackUpNamePra : IfacePraCommon
    {
        public int ManualBackupType;
        public string GatewayUniqueId;
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public string LoginAccessToken = Config.Instance.Token;
        public string HomeId = Config.Instance.Home.Id;
        public string BackupName = "";
    }
    #endregion

    #region<<编辑备份名称>>
    public class EditorBackUpNamePra : IfacePraCommon
    {
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public string LoginAccessToken = Config.Instance.Token;
        public string HomeId = Config.Instance.Home.Id;
        public string BackupName = "";
        public string BackupClassId = "";
    }
    #endregion

    #region<<新增备份名称返回-上传数据前置参数>>
    public class AddBackupNameResult
    {
        /// <summary>
        /// This field has the same name as the BackupClassId sent by EditorBackUpNamePra,
        /// LoadBackInfoPra, UpLoadDataPra and DeleteFilePra.
        /// </summary>
        public string BackupClassId = "";
    }
    #region<<上传备份数据-文件上传>>
    /// <summary>
    /// UploadSubFileLists starts empty and ManualBackupType is 0 until set.
    /// </summary>
    public class UpLoadDataPra : IfacePraCommon
    {
        public int ManualBackupType;
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public string LoginAccessToken = Config.Instance.Token;
        public string HomeId = Config.Instance.Home.Id;
        public string BackupClassId = "";
        public System.Collections.Generic.List<FileInfoData> UploadSubFileLists = new System.Collections.Generic.List<FileInfoData>();
    }
    #endregion

    #region<<删除-备份内文件列表>>
    public class DeleteFilePra : IfacePraCommon
    {
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public string LoginAccessToken = Config.Instance.Token;
        public string HomeId = Config.Instance.Home.Id;
        public string BackupClassId = "";
        /// <summary>
        /// DeleteFileNameLists starts empty; the caller adds the names to send.
        /// </summary>
        public System.Collections.Generic.List<string> DeleteFileNameLists = new System.Collections.Generic.List<string>();
    }
    #endregion
    #endregion
    #endregion

    /// <summary>
    /// Page starts at 1. PageSize has no initializer and is sent as 0 unless the caller sets it.
    /// Every request that embeds a fresh PageSettingInfo inherits these defaults.
    /// </summary>
    public class PageSettingInfo
    {
        public int Page = 1;
        public int PageSize ;
    }


    /// <summary>
    /// Display record for one alarm. BatteryMsg and DemolishmentMsg are null until set, unlike the
    /// other strings, which start empty. MsgDiv defaults to 1.
    /// </summary>
    public class DeviceAlarmInfo
    {
        public string RoomName = string.Empty;
        public int DeviceEpoint = 0;
        public string DeviceAddr = string.Empty;
        public string DeviceName = string.Empty;
        public string AlarmMsg = string.Empty;
        public string Time = string.Empty;
        public int MsgDiv = 1;    // 功能码来源 
        /// <summary>
        /// 电池电量
        /// </summary>
        public string BatteryMsg;

        /// <summary>
        /// 防拆电量
        /// </summary>
        public string DemolishmentMsg;
    }


    /// <summary>
    /// Adds an alarm type and zone number to the base record; they default to the enum's zero value
    /// and 0.
    /// </summary>
    public class SafeguardAlarmInfo : DeviceAlarmInfo
    {
        public SafeguardAlarmType AlarmType;
        public int ZoneId;
    }

    public class IASZoneReportInfo
    {
        public string AlarmMsg = string.Empty;

        /// <summary>
        /// 电池电量
        /// </summary>
        public string BatteryMsg;

        /// <summary>
        /// 防盗
        /// </summary>
        public string DemolishmenMsg;
    }

    /// <summary>
    /// IsRenvetoDevice defaults to true and ConcreteType to DeviceConcreteType.UnKownDevice.
    /// BeloneType has no initializer and takes the enum's zero value.
    /// </summary>
    public class DeviceEnumInfo
    {
        public bool IsRenvetoDevice = true;
        public string ConcreteText = string.Empty;
        public DeviceConcreteType ConcreteType = DeviceConcreteType.UnKownDevice;
        public string BeloneText = string.Empty;
        public DeviceBeloneType BeloneType;
        public string DeviceDefultName = string.Empty;
        public string ObjectTypeName = string.Empty;
    }


    #region 成员权限管理
    /// <summary>
    /// Client-side state with string-keyed maps; Refresh starts true and TempRoom null.
    /// </summary>
    public class MemberShardInfoData
    {
        public System.Collections.Generic.Dictionary<string, string> dicAllShardKeys = new System.Collections.Generic.Dictionary<string, string>();

        public System.Collections.Generic.Dictionary<string, Shared.Common.Room> dicShardRoom = new System.Collections.Generic.Dictionary<string, Shared.Common.Room>();

        public System.Collections.Generic.Dictionary<string, string> dicShardFloor = new System.Collections.Generic.Dictionary<string, string>();

        public Shared.Common.Room TempRoom = null;

        public bool Refresh = true;

        public string SubAccountDistributedMark = string.Empty; 
    }
    /// <summary>
    /// HouseDistributedMark is filled from Config.Instance.Home.Id at construction, and
    /// ShareDataBytes starts null.
    /// </summary>
    public class GetShardInfoResult
    {
        // 主账号标识
        public string DistributedMark = string.Empty;

        // 房屋标识
        public string HouseDistributedMark = Config.Instance.Home.Id;

        // 共享数据名称
        public string ShareName = string.Empty;

        // 获取共享数据时间范围
        public string TimeSpan = string.Empty;

        // 获取共享数据内容
        public byte[] ShareDataBytes = null;
    }

    /// <summary>
    /// 获取分享住宅的主账号连接信息(App/GetSharedHomeApiControl)
    /// </summary>
    public class MemberAdministratorPra
    {
        public string RequestVersion;
        public string LoginAccessToken;
        /// <summary>
        /// 主账号的DistributedMark
        /// </summary>
        public string MainAccountId;
        /// <summary>
        /// 分享的住宅ID
        /// </summary>
        public string SharedHid;

        /// <summary>
        /// This is the only constructor, so every instance needs all four values. Nothing here is
        /// read from Config, unlike the other request classes, so the caller supplies the token and
        /// request version.
        /// </summary>
        public MemberAdministratorPra(string i_RequestVersion, string i_LoginAccessToken, string i_MainAccountId, string i_SharedHid)
        {
            RequestVersion = i_RequestVersion;
            LoginAccessToken = i_LoginAccessToken;
            MainAccountId = i_MainAccountId;
            SharedHid = i_SharedHid;
        }
    }

    public class MemberAdministratorResult
    {
        /// <summary>
        /// Both strings remain empty when the server omits them.
        /// </summary>
        public string RequestBaseUrl = string.Empty;
        public string RequestToken = string.Empty;
    }

    public class MemberAdministratorMqttResult
    {
        /// <summary>
        /// Mqtt订阅子域名
        /// </summary>
        public string ZigbeeMqttBrokerLoadSubDomain = string.Empty;

        /// <summary>
        /// Mqtt物理连接标识
        /// </summary>
        public string ConnectZigbeeMqttClientId = string.Empty;

        /// <summary>
        /// MqttKey 密码字段 对称加密后
        /// </summary>
        public string ConnectZigbeeMqttBrokerPwd = string.Empty;

        public string MqttKey = string.Empty;

        /// <summary>
        /// Mqtt物理连接 用户名
        /// </summary>
        public string ConnectZigbeeMqttBrokerName = string.Empty;
    } 
    #endregion

    #region<<房屋管理-房屋对应编辑>>
    /// <summary>
    /// Unlike the other home requests, HomeId starts empty rather than being read from Config, so
    /// the caller must set the home being edited. Longitude and Latitude default to 0.
    /// </summary>
    public class EditorResidencePra : IfacePraCommon
    {
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public string LoginAccessToken = Config.Instance.Token;
        public string HomeId = "";
        public string Name = string.Empty;
        public double Longitude =0;
        public double Latitude =0;
    }
    #endregion
}
