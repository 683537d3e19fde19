/*
 * Holds the data shapes for message-centre requests and responses, plus option flags and push or
 * gateway result holders. The request classes fill HomeId, RequestVersion and LoginAccessToken
 * from global config when each object is created. A request built before a login or home change
 * therefore keeps the old values. The classes carry data only and have no behaviour beyond these
 * defaults.
 */
using System.Collections.Generic;
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    public class MessageInfoPra : IfacePraCommon
    {
        /// <summary>
        /// This is read from Config.Instance.Home at construction, so Home must be set before a
        /// request is created.
        /// </summary>
        public string HomeId = Shared.Common.Config.Instance.Home.Id;
        public string Topic;
        public string BeginTime;
        public string EndTime;
        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;
        public string LoginAccessToken = Shared.Common.Config.Instance.Token;
        /// <summary>
        /// The page settings default to 50 records per page, a value set in the constructor.
        /// </summary>
        public PageSettingInfo PageSetting = new PageSettingInfo();
        public MessageInfoPra() : base()
        {
            this.PageSetting.PageSize = 50;
        }
    }

    /// <summary>
    /// This is the paged response of message records, with paging counters and previous/next flags.
    /// </summary>
    public class MessageCentetInfo
    {
        public List<MessageRecordInfo> PageData;
        public int PageIndex;
        public int PageSize;
        public int TotalCount;
        public int TotalPages;
        public bool HasPreviousPage;
        public bool HasNextPage;
    } // MessageCentetInfo

    public class MessageRecordInfo
    {
        public string Id = string.Empty;
        public string Topic = string.Empty;
        /// <summary>
        /// /已经是读
        /// </summary>
        public bool IsReading;
        public string PayloadJson = string.Empty;

        /// <summary>
        /// A fresh list per record, so records never share reading flags.
        /// </summary>
        public List<bool> ListReading = new List<bool>();

        public string CreatedOnUtc = string.Empty;
        /// <summary>
        /// 标识 如果是危险 则为info.png 如果是超温则为temperature.png 其他
        /// </summary>
        public string IconPath = string.Empty;
        /// <summary>
        /// 标识 comfortIaq危险 。。。temperature超温 其他
        /// </summary>
        public string MsgObjectText = string.Empty;

        /// <summary>
        /// Starts as an empty list for each record.
        /// </summary>
        public List<string> listMsg = new List<string>();
    }

    public class MessageReadStatuPra : IfacePraCommon
    {
        public string Id = string.Empty;
        /// <summary>
        /// This defaults to true, so a new request marks a message as read unless changed.
        /// </summary>
        public bool IsReading = true;
        /// <summary>
        /// TagAllOrClearType 为1表示全部已读 2表示清空
        /// </summary>
        public int TagAllOrClearType;

        public string RequestVersion = Shared.Common.CommonPage.RequestVersion;

        public string LoginAccessToken = Shared.Common.Config.Instance.Token;
        public string HomeId = Shared.Common.Config.Instance.Home.Id;
    }


    /// <summary>
    /// Option switches stored as ints, each starting at 0. The existing comments describe the ones
    /// that have them.
    /// </summary>
    public class HideOptionInfo
    {
        /// <summary>
        /// 首页中部是否隐藏右上角 放大镜
        /// 
        /// </summary>
        public int CenterHideMenu = 0;
        /// <summary>
        /// 按键1输出详细日志
        /// 
        /// </summary>
        public int DetailedLog = 0;

        /// <summary>
        /// 按键5打开设备历史
        /// 
        /// </summary>
        public int DeviceHistory = 0;

        /// <summary>
        /// 输出网关接受状况
        /// </summary>
        public int CheckCanReceiveGateway = 0;

        /// <summary>
        /// 跳转实体设备页
        /// 
        /// </summary>
        public int GotoRealDeviceForm = 0;

        /// <summary>
        /// 跳转到网关信息
        /// 
        /// </summary>
        public int GotoGatewayProductInfoForm = 0;

        /// <summary>
        /// 按键7进入门锁常开模式
        /// 
        /// </summary>
        public int DoorLockNomallyOpenTimeMode = 0;

        /// <summary>
        /// 写入发送接受数据到文件
        /// 
        /// </summary>
        public int WriteSendAndReceveDataToFile = 0;

        /// <summary>
        /// 写入网关接收数据到文件
        /// 
        /// </summary>
        public int WriteSocketReceiveDataToFile = 0;

        public int StartDebugApp = 0;

        public int CheckDeviceType = 0;

        public int UseOldSearchDeviceMethord = 0;

        public int WriteGpsPoint = 0;
    }

    /// <summary>
    /// Both codes start at -1, which stays when a value is never filled in.
    /// </summary>
    public class DoorLockAlarmsResult
    {
        public int AlarmCode = -1;
        public int Clusterid = -1;
    }

    /// <summary>
    /// Ids start at -1 and texts at empty. ActionData stays null unless it is assigned.
    /// </summary>
    public class LogicPushResult
    {
        public int LogicId = -1;
        public string LogicName = string.Empty;
        public string LogicCustomPushText = string.Empty;

        public DoorNormallyOpenData ActionData;
    } // LogicPushResult

    public class DoorNormallyOpenData
    {
        public int Actiontype = -1;
        public string MacStr = string.Empty;
        public int Epoint = -1;
        public string PassDataString = string.Empty;
    } // DoorNormallyOpenData

    /// <summary>
    /// ErrorMsgDiv defaults to 1, and the other fields stay null until filled.
    /// </summary>
    public class ReceiptGatewayResult
    {
        public string ErrorMsg;
        public string ReceiptData;
        public string[] listReceiptData;
        public string[] JsonData;
        public int ErrorMsgDiv = 1;
    } // ReceiptGatewayResult

}
