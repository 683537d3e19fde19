/*
 * Declares the stored fields of one device endpoint, plus nested data classes for gateway requests
 * and replies. Fields without JsonIgnore are written to the device file by ReSave and read back by
 * CommonDeviceByByteString. Fields with JsonIgnore, such as Type, ExDeviceID and runtime status,
 * are rebuilt or refreshed after loading. Most reply wrappers pair errorMessageBase and
 * errorResponData with one payload: some inherit these fields from ErrorResponCommon, and others
 * declare the same fields directly.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
 

namespace ZigBee.Device
{ 
    [Serializable]

    public partial class CommonDevice
    {
        /// <summary>
        /// An empty value makes ReSave choose an icon before writing. OnlineIconPath is derived
        /// from this value.
        /// </summary>
        public string IconPath = string.Empty;
        /// <summary>
        /// Not stored. CommonDeviceByByteString sets it from ExDeviceID after deserializing.
        /// </summary>
        [JsonIgnore]
        public DeviceType Type = DeviceType.UnKown;

        public DeviceFunctionType DfunctionType = DeviceFunctionType.A未定义;
        public bool IsCustomizeImage = false;//标识是否是自定义图片，如果是，那么使用deviceID获取图片，并且不缓存，每次都需要是当前的图片

        public string DeviceName = "UnKown";
        public string DeviceEpointName = "UnKown";

        /// <summary>
        /// The Gateway property looks up the gateway by this id, and adds a virtual one when none
        /// matches.
        /// </summary>
        public string CurrentGateWayId;//CurrentGateway 网关实时状态信息，并不是当前网关Id
        /// <summary>
        /// With DeviceEpoint it forms FilePath, and IsReplyFor compares it with a reply's
        /// DeviceAddr.
        /// </summary>
        public string DeviceAddr ;
        public int DeviceEpoint;
        /// <summary>
        /// Copied into ExDeviceID when that is still 0 after deserializing.
        /// </summary>
        public int DeviceID ;
        /// <summary>
        /// Not read from JSON. CommonDeviceByByteString sets it for a few type codes, and Type is
        /// cast from it.
        /// </summary>
        [JsonIgnore]
        public int ExDeviceID;

        public string ManufacturerName = string.Empty;
        public string ModelIdentifier = string.Empty;
        public string ProductionDate = string.Empty;

        /// <summary>
        /// Stays -1 when the stored JSON has no PowerSource.
        /// </summary>
        public int PowerSource = -1;
         
        public string SerialNumber = string.Empty;

        public int IasDeviceType ;

        [JsonIgnore]
        public int Profile ;

        public int IsOnline ;

        public int ZigbeeType ;
        public int ImgVersion ;
        public int HwVersion ;
        public int ImgTypeId ;
        public int DriveCode ;

        /// <summary>
        /// isAirQualitySensor scans this list for its four clusters. The three lists start empty
        /// rather than null.
        /// </summary>
        public List<InClusterObj> InClusterList = new List<InClusterObj>();
        public List<OutClusterObj> OutClusterList = new List<OutClusterObj>();
        public List<AttributeStatusObj> AttributeStatus = new List<AttributeStatusObj>();

        [JsonIgnore]
        public DateTime LastDateTime = DateTime.MinValue;

        [JsonIgnore]
        public bool HadReadDeviceStatu = false;//标识是否读取过设备状态，

        [JsonIgnore]
        public bool IsBatteryDown = false;//标识是否电量太低

        [JsonIgnore]
        public DeviceInfoData DeviceInfo;

        /// <summary>
        /// Example: "Device/Light.png" gives "Device/LightSelected.png". Only the text before the
        /// first dot is kept, so "a.b/c.png" gives "aSelected.png". A path starting with a dot
        /// gives an empty string.
        /// </summary>
        [JsonIgnore]
        public string OnlineIconPath
        {
            get
            {
                if (string.IsNullOrEmpty(IconPath))
                {
                    return string.Empty;
                }
                string[] strtempLists = IconPath.Split('.');
                if (strtempLists == null || string.IsNullOrEmpty(strtempLists[0]))
                {
                    return string.Empty;
                }
                else
                {
                    return strtempLists[0] + "Selected.png";
                }
            }
        }

        [Serializable]
        public class AttributeStatusObj
        {
            public int ClusterId;
            public int AttributeId;
            public int AttributeData;
            public int ReportTime;
        }

        [Serializable]
        public class InClusterObj 
        {
            public int InCluster;
        }
        [Serializable]
        public class OutClusterObj 
        {
            public int OutCluster;
        }
        [Serializable]
        public class AttributeObj 
        {
            public int AttributeId;
            public int AttributeType;
        }
         
        [Serializable]
        public class AttributeDataObj
        {
            public int AttributeId;
            public int AttriButeDataType;
            public int AttriButeDataLength;
            public string AttriButeDataHex;
            /// <summary>
            /// Stays 999 when the reply has no value for this field.
            /// </summary>
            public int AttriButeData = 999;
        }
        [Serializable]
        public class CommandObj 
        {
            public int commandId;
        }
        [Serializable]
        public class DeviceInfoData
        {
            public int TotalNum;
            public int DeviceNum;
            public int JoinTime;
            public int ZigbeeType;
            public int NwkAddr;
            public int DeviceType;
            public int Profile;
            public string MacName;
            public  string DeviceName;
            public int IsOnline;
            public int ImgVersion;
            public int HwVersion;
            public int ImgTypeId;
            public int DriveCode;
            public string ManufacturerName = string.Empty;
            public string ModelIdentifier = string.Empty;
            public string ProductCode = string.Empty;
            public int FunctionType = -1;
            public List<InClusterObj> InClusterList = new List<InClusterObj>();
            public List<OutClusterObj> OutClusterList = new List<OutClusterObj>();
            public List<AttributeStatusObj> AttributeStatus = new List<AttributeStatusObj>();
        }

        [Serializable]
        public class ErrorResponCommon//基础错误
        {
            public string errorMessageBase;
            public ErrorResponData errorResponData;
        }


        /// <summary>
        /// ErrorMess reads Error to build the message for errorMessageBase.
        /// </summary>
        [Serializable]
        public class ErrorResponData
        {
            /// <summary>
            /// 1\t接收到的命令包，数据格式错误，无法解析。
            /// 2\t协调器正在进行 升级 或 备份/恢复数据
            /// 3\t操作  设备  /  组  /  场景不存在
            /// 5\t数据传输错误（在某次客户端向网关发送数据的过程中，网关在合理时间范围内接收客户端数据不完整导致该错误发生。
            /// \t发生该错误，网关将主动关闭客户端连接。
            /// </summary>
            public int Error;
        }


        /// <summary>
        /// 基础
        /// </summary>
        [Serializable]
        public class DeviceRenameAllData 
        {
            public string errorMessageBase;
            public ErrorResponData errorResponData;
            public DeviceRenameResponseData deviceRenameData;
        }
        [Serializable]
        public class DeviceRenameResponseData
        {
            public int Result;
            public string DeviceName;

        }

        [Serializable]
        public class RenameDeviceMacNameAllData: ErrorResponCommon
        {
            public RenameDeviceMacNameData renameDeviceMacNameData;
        }

        /// <summary>
        /// 标识 1成功 0失败
        /// </summary>
        [Serializable]
        public class RenameDeviceMacNameData
        {
            public int Result;
            public string MacName;
        }

        /// <summary>
        /// SyncMsgToBindSource sets only result on success, or only the error fields on an error or
        /// timeout.
        /// </summary>
        [Serializable]
        public class SynchronizationDeviceResponseAllData
        {
            public string errorMessageBase;
            public ErrorResponData errorResponData;
            public int result;
        }

       
         [Serializable]
        public class RemoveDeviceData
        {
            /// <summary>
            /// Sent as the CompelClear flag of the RemoveDevice request.
            /// </summary>
            public int CompelClear = 1;
            public List<RemoveDeviceListInfo> DeviceAddrList = new List<RemoveDeviceListInfo>(); 
                
        }
        /// <summary>
        /// Only DeviceAddr goes into each removal entry.
        /// </summary>
        public class RemoveDeviceListInfo
        {
            public string DeviceAddr; 
        }


        [Serializable]
        public class RemoveDeviceResponseAllData
        {
            public string errorMessageBase;
            public ErrorResponData errorResponData;
            public RemoveDeviceResponseData removeDeviceResponseData;
        } 

        [Serializable]
        public class RemoveDeviceResponseData
        {
            /// <summary>
            /// Starts at 2, neither success nor failure, so a reply without Result is still
            /// recognizable.
            /// </summary>
            public int Result = 2;//1成功 0失败
            public List<DeviceListInfo> DeviceList = new List<DeviceListInfo>();
        }
        [Serializable]
        public class DeviceListInfo
        { 
            public int Device_ID;
            public string MacAddr;
            public int Epoint; 
        }


          [Serializable]
        public class DeviceStatusReportData   
          {
            public int CluterID;
            public List<AttributeDataObj> AttriBute = new List<AttributeDataObj>();  
        }
        /// <summary>
        /// Not stored, and not written by the methods in the companion file.
        /// </summary>
        [JsonIgnore]
        public DeviceStatusReportData DeviceStatusReport = new DeviceStatusReportData();




        /// <summary>
        /// 属性
        /// </summary>
        [Serializable]
        public class SetWritableValueResponAllData : ErrorResponCommon
        {
            public SetWritableValueResponData setWritableValueResponData;
        }
        [Serializable]
        public class SetWritableValueResponData
        {
            public int Cluster;
            public int Status;
            /// <summary>
            /// Read from the SetWritableValue_Respon Data object.
            /// </summary>
            public int AttributeId;//打包设备返回的是attributeId

        }

        [Serializable]
        public class SetWritableValueData
        {
            public int Undivided;
            public int AttributeId;
            public int AttributeDataType;
            public int AttributeData;
        }


        [Serializable]
        public class ClusterOwnAttributesResponAllData: ErrorResponCommon
        {
            public ClusterOwnAttributesResponData clusterOwnAttributesResponData;
        }
        [Serializable]
        public class ClusterOwnAttributesResponData
        {
            public int Cluster;
            /// <summary>
            /// Filled by ClusterOwnAttributesAsync from Data.Attribute rather than by
            /// deserialization.
            /// </summary>
            public List<AttributeObj> AttributeList = new List<AttributeObj>();

        }


        [Serializable]
        public class ClusterOwnCommandResponAllData: ErrorResponCommon
        {
            public ClusterOwnCommandResponData clusterOwnCommandResponData;
        }
        [Serializable]
        public class ClusterOwnCommandResponData
        {
            public int Cluster;
            /// <summary>
            /// Deserialized directly from the reply's Command array.
            /// </summary>
            public List<CommandObj> Command = new List<CommandObj>();

        }


        /// <summary>
        /// Ota
        /// </summary>
        [Serializable]
        public class OTASetImageResponseAllData: ErrorResponCommon
        {
            public OTASetImageData otaSetImageData;
        }
        [Serializable]
        public class OTASetImageData
        {
            public int Result;
            public int Manufacture;
            public int ImgTypeId;
            public int FileVersion;
            public int FileSize;
            public List<OTADeviceList> DeviceList = new List<OTADeviceList>();

        }
        [Serializable]
        public class  OTADeviceList
        {
            public string MacAddr;
            /// <summary>
            /// 200 is the endpoint StartDeviceUpdateAsync sends when no endpoint is set.
            /// </summary>
            public int Epoint = 200;

        }


        [Serializable]
        public class StartDeviceUpdateResponseAllData
        {
            public string errorMessageBase;
            public ErrorResponData errorResponData;
            public StartDeviceUpdateData startUpdateDeviceData;
        }
        [Serializable]
        public class StartDeviceUpdateData
        {
            /// <summary>
            /// Stays 999 when the StartUpdate reply has no Result.
            /// </summary>
            public int Result = 999;
            public List<OTAStartUpdateList> DeviceList = new List<OTAStartUpdateList>();

        }
        [Serializable]
        public class  OTAStartUpdateList
        {
            public string MacAddr;
            public string DeviceName;
            public int Epoint = 200;

        }
        [Serializable]
        public class OTAScheduleResponData
        {
            public int Status = 999;
            /// <summary>
            /// Status and Percent start at 999, outside the 0 to 100 range, until a progress value
            /// is stored.
            /// </summary>
            public int Percent = 999;//范围0～100
        }
        [Serializable]
        public class StartUpdateData
        { 
            /// <summary>
            /// StartDeviceUpdateAsync turns each entry into one MacAddr/Epoint pair in the request.
            /// </summary>
            public List<OTADeviceList> DeviceList = new List<OTADeviceList>();
        }



        /// <summary>
        /// 终端设备是收到信息
        /// </summary>
        [Serializable]
        public class ClientDataPassthroughResponseAllData : ErrorResponCommon//透传数据发送   终端设备
        {
            public  ClientDataPassthroughResponseData clientDataPassthroughResponseData;
        }

        /// <summary>
        /// Not stored. ClientDataPassthroughAsync returns its reply in the wrapper instead of
        /// writing here.
        /// </summary>
        [JsonIgnore]
        public ClientDataPassthroughResponseData clientDataPassthroughResponseData = new ClientDataPassthroughResponseData();
        [Serializable]
        public class ClientDataPassthroughResponseData //透传数据发送   终端设备
        {
            public string PassData;
        }


        /// <summary>
        /// sdk收到信息
        /// </summary>
        [Serializable]
        public class OnZbDataPassthroughResponseAllData : ErrorResponCommon
        {
            public OnZbDataPassthroughData onZbDataPassthroughData;
        }


        [Serializable]
        public class OnZbDataPassthroughData //透传数据发送   终端设备
        {
            public string PassData; 
        }


        [Serializable]
        public class DownloadFileResponAllData : ErrorResponCommon
        {
            public DownloadFileResponData downloadFileResponData;
        }
        [Serializable]
        public class DownloadFileResponData
        {
            public string DistributeMark;
            /// <summary>
            /// Stays 0, the "other" outcome, when the reply has no Result.
            /// </summary>
            public int Result = 0;//1:下载成功、已有OTA相同文件、 NFS共享盘已有。 0 :其他

        }
        [Serializable]
        public class DownloadFileProgressResponData
        {
            public string DistributeMark;
            public int Status;
            public int TotalSize;
            public int DownloadSize;
            public int DownloadPercent;

        }
        /// <summary>
        /// Not stored. It is left null until progress data is assigned.
        /// </summary>
        [JsonIgnore]//下载状态回调，组装显示
        public DownloadFileProgressResponData downloadFileProgressResponData;



        [JsonIgnore]//OTA状态回调，组装显示
        public OTAScheduleResponData oTAScheduleResponData;





        [Serializable]
        public class KillUpdateResponseAllData : ErrorResponCommon
        {
            public KillUpdateData killUpdateData;
        }
        [Serializable]
        public class KillUpdateData
        {
            /// <summary>
            /// Stays 0 when the KillUpdate reply has no Result.
            /// </summary>
            public int Result = 0;

        }


        [Serializable]
        public class ResponseAllData : ErrorResponCommon
        {
            public ResponseData responseData;
        }
        [Serializable]
        public class ResponseData
        {
            public string command;
            /// <summary>
            /// Starts at -1 so a missing status can be told apart from a returned one.
            /// </summary>
            public int status = -1;

        }




    }

}
