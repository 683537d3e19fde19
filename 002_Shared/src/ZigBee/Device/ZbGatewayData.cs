using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ZigBee.Device
{
	/// <summary>
	/// ZigBee 网关信息
	/// </summary>
	public class ZbGatewayData
	{

		/// <summary>
		/// 网关信息
		/// </summary>
		public ZbGatewayData()
		{

		}

		/// <summary>
		/// 上线时间
		/// </summary>
		[JsonIgnore]
		public DateTime OnlineTime
		{
			// The 1970-01-01 initial value marks "not yet set"; the first read after that replaces
			// it with the current time and keeps it, so later reads return the same instant.
			get
			{
				if (m_OnlineTime.Year == 1970)
				{
					m_OnlineTime = DateTime.Now;
				}
				return m_OnlineTime;
			}
			set
			{
				m_OnlineTime = value;
			}
		}
		/// <summary>
		/// Excluded from JSON so the lazily stamped time is never persisted and is taken again on
		/// each load.
		/// </summary>
		[JsonIgnore]
		private DateTime m_OnlineTime = new DateTime(1970, 1, 1);


        /// <summary>
        /// 家庭Id
        /// </summary>
        public string HomeId = string.Empty;
		/// <summary>
		/// 房间Id
		/// </summary>
		public string RoomId = string.Empty;
		/// <summary>
		/// 网关Id (String), // 5代网关的ID，可用于确定云平台登录
		/// </summary>
		public string GwId = string.Empty;
		/// <summary>
		/// 网关Mac (String)
		/// </summary>
		public string GwMac = string.Empty;

		/// <summary>
		/// 外观（特征符）
		/// </summary>
		public string GwName = string.Empty;
		/// <summary>
		/// 序列号
		/// </summary>
		public string GwSerialNum = string.Empty;
		/// <summary>
		/// Filled from the gateway's reported address; unlike the version fields it starts empty,
		/// not at -1.
		/// </summary>
		public string GwIP = string.Empty;

		/// <summary>
		/// linux镜像类型id 
		/// </summary>
		public int LinuxImageType = -1;
		/// <summary>
		/// linux硬件版本号
		/// </summary>
		public int LinuxHardVersion = -1;
		/// <summary>
		/// 固件版本号
		/// </summary>
		public int LinuxFirmwareVersion = -1;

		/// <summary>
		/// zigbee硬件版本号
		/// </summary>
		public int CoordinatorHardVersion = -1;
		/// <summary>
		/// zigbee固件版本号
		/// </summary>
		public int CoordinatorFirmwareVersion = -1;
		/// <summary>
		/// zigbee镜像类型id
		/// </summary>
		public int CoordinatorImageId = -1;

		/// <summary>
		/// 虚拟设备驱动码列表
		/// </summary>
		public List<DriveCodeObj> DriveCodeList = new List<DriveCodeObj>();
		/// <summary>
		/// Shared element type for DriveCodeList here, in GetGwData and in
		/// VDriveDriveCodeResponData, so all three lists deserialize the same way.
		/// </summary>
		[Serializable]
		public class DriveCodeObj
		{
			/// <summary>
			/// 虚拟驱动码 
			/// </summary>
			public int DriveCode = 0;

			/// <summary>
			/// 硬件版本号
			/// </summary>
			public int DriveHwVersion = 0;

			/// <summary>
			/// 固件版本号
			/// </summary>
			public int DriveFwVersion = 0;

			/// <summary>
			/// 镜像类型id  
			/// </summary>
			public int DriveImageType = 0;

			/// <summary>
			/// Every field in this class defaults to 0 when the gateway omits it.
			/// </summary>
			public int DriveId = 0;
		}


		/// <summary>
		/// Persisted with the gateway record, unlike IsVirtual and the progress fields below, which
		/// are ignored by JSON.
		/// </summary>
		public bool IsMainGateWay = false;
		/// <summary>
		/// 离线消息最新时间
		/// </summary>
		[JsonIgnore]
		public DateTime LastDateTime = DateTime.MinValue;

		/// <summary>
		/// Kept out of JSON, so it reverts to false whenever the record is loaded from storage.
		/// </summary>
		[JsonIgnore]
		public bool IsVirtual = false;

		/// <summary>
		/// The progress fields below hold only the latest reply in memory; they are not serialized
		/// and start as null, so readers must check for null.
		/// </summary>
		[JsonIgnore]
		public CommonDevice.DownloadFileProgressResponData downloadFileProgressResponData;

		[JsonIgnore]
		public CommonDevice.OTAScheduleResponData oTAScheduleResponData;

		[JsonIgnore]
		public ZbGwOperationUpgradeData zbGwOperationUpgradeData;

		[JsonIgnore]
		public VirtualDriveUpgradeResponData virtualDriveUpgradeResponData;

		/// <summary>
		/// Serialized, so it survives reloads; 0 means no date has been recorded.
		/// </summary>
		public long GwVersionDate = 0;//版本日期，测试阶段仅供灰度测试紧急强制升级时使用


		/// <summary>
		/// 获取AP热点中 所有的报文 网关固件版本年月日 202008010100  精确到秒
		/// </summary>
		[Serializable]
		public class GetGwVersionAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Null when the reply carries only the error part inherited from ErrorResponCommon.
			/// </summary>
			public GetGwVersionData getGwVersion;
		}
		/// <summary>
		/// 获取AP热点中 网关固件版本年月日 202008010100  精确到秒
		/// </summary>
		[Serializable]
		public class GetGwVersionData
		{
			/// <summary>
			/// 应用版本
			/// </summary>
			public Int64 AppVersion = 0;//(Int64),		//    应用版本
										/// <summary>
										/// Zigbee版本
										/// </summary>
			public int ZigbeeVersion = 0;//(Int32),		    //Zigbee版本

		}

		/// <summary>
		/// Wrapper pairing the common error fields with the gateway info reply; getGwData stays
		/// null on an error reply.
		/// </summary>
		[Serializable]
		public class GetGwAllData : CommonDevice.ErrorResponCommon
		{
			public GetGwData getGwData;
		}

		[Serializable]
		public class GetGwData
		{
			/// <summary>
			/// 网关Id
			/// </summary>
			public string GwId;
			/// <summary>
			/// Left null, not empty, when the gateway omits it, unlike GWSN.
			/// </summary>
			public string GwMac;
			/// <summary>
			/// 网关名字
			/// </summary>
			public string GwName;//(String), //Utf-8编码，最大长度31字节
			/// <summary>
			/// 设备序列号
			/// </summary>
			public string GWSN = string.Empty;

			/// <summary>
			/// 设备虚拟驱动码
			/// </summary>
			public List<DriveCodeObj> DriveCodeList = new List<DriveCodeObj>();

			/// <summary>
			/// 是否是主网关 1是主网关 0 副网关
			/// </summary>
			public int IsDominant = 0;
			/// <summary>
			/// Int64 1970年开始到当前时间的毫秒
			/// </summary>
			public Int64 StartTime = 0;
			/// <summary>
			/// 加入ap的模式 0表示与路由区分开 1表示默认ap网关和wifi同名,(主打色彩包括移动版)办公类型为0
			/// </summary>
			public int JoinMode = 0;          //(0 或者 1)  
			/// <summary>
			/// Gw ip地址 
			/// </summary>
			public string GwIP;            //(string)
			/// <summary>
			/// (String)  独立密码AP路由
			/// </summary>
			public string AccountId;          //(String)
			/// <summary>
			/// (Int32)
			/// </summary>
			public int Mask = 0;            //(Int32)
			/// <summary>
			/// (String)
			/// </summary>
			public string RouteESSID;       //(String)
			/// <summary>
			/// (String)
			/// </summary>
			public string DNSServer;        //(String)
			/// <summary>
			/// (Int64) 
			/// </summary>
			public Int64 AppVersion = 0;       //(Int64) 
			/// <summary>
			/// (Int32)
			/// </summary>
			public int ZigbeeVersion = 0;      //(Int32)
			/// <summary>
			/// (String)
			/// </summary>
			public string ZigbeeMacAddr;    //(String)
			/// <summary>
			/// (String)
			/// </summary>
			public string HomeId;           //(String) 
			/// <summary>
			/// zigbee是否连网
			/// </summary>
			public int IsConnectCloud = 0;     //(int)     zigbee是否连网
			/// <summary>
			/// 国家地区
			/// </summary>
			public string StateCode;      // double byte
			/// <summary>
			/// 镜像类型id (int)
			/// </summary>
			public int LinuxImageType = 0;     //   int    
			/// <summary>
			/// linux硬件版本 (int)
			/// </summary>
			public int LinuxHWVersion = 0;     //   int      
			/// <summary>
			/// linux固件版本 (int)
			/// </summary>
			public int LinuxFWVersion = 0;     //   int      
			/// <summary>
			/// zigbee硬件版本 (int)
			/// </summary>
			public int ZbHWVersion = 0;        //   int      
			/// <summary>
			/// zigbee固件版本 (int)
			/// </summary>
			public int ZbFWVersion = 0;        //   int
			/// <summary>
			/// zigbee镜像类型id (int)
			/// </summary>
			public int ZbImageType = 0;        //   int 

		}


		/// <summary>
		/// Rename reply; gwReNameData is null when the gateway answers with an error.
		/// </summary>
		[Serializable]
		public class GwReNameAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Holds the name the gateway reports after the rename.
			/// </summary>
			public GwReNameData gwReNameData;

		}


		/// <summary>
		/// Payload of the rename reply.
		/// </summary>
		[Serializable]
		public class GwReNameData
		{
			/// <summary>
			/// New gateway name as returned by the gateway.
			/// </summary>
			public string GwName;//(string),    //               网关新名称
		}


		/// <summary>
		/// Reply to setting the home id; gwSetHomeIdData is null on error.
		/// </summary>
		[Serializable]
		public class GwSetHomeIdAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Payload is null when the reply carries only the error part.
			/// </summary>
			public GwSetHomeIdData gwSetHomeIdData;
		}

		/// <summary>
		/// Payload of the set-home-id reply.
		/// </summary>
		[Serializable]
		public class GwSetHomeIdData
		{
			/// <summary>
			/// Home id the gateway now stores.
			/// </summary>
			public string HomeId;//String                    //Home Id
		}


		/// <summary>
		/// Compact per-gateway record; Time is kept out of JSON while the other fields are written.
		/// </summary>
		[Serializable]
		public class GatewayBaseInfo
		{
			/// <summary>
			/// Address the gateway was reached at.
			/// </summary>
			public string IpAddress;
			/// <summary>
			/// Excluded from serialization, so it starts at 0 after each load.
			/// </summary>
			[JsonIgnore]
			public int Time = 0;
			/// <summary>
			/// Defaults to an empty string rather than null, so string comparisons need no null
			/// check.
			/// </summary>
			public string HomeId = "";//家庭Id
			/// <summary>
			/// False unless explicitly set.
			/// </summary>
			public bool IsMainGateWay = false;
			public string GwName;
			public string gwID;
		}



		/// <summary>
		/// Unlike GatewayBaseInfo, every field here is serialized, including Time and Command_Id.
		/// </summary>
		[Serializable]
		public class MainGatewayBaseInfo {
			public string IpAddress;
			public string HomeId;
			/// <summary>
			/// Defaults to 0 when not set.
			/// </summary>
			public int Retain = 0;
			public int Time = 0;
			public string PubKey;
			public string gwName;
			public string gwID;
			/// <summary>
			/// Defaults to 3, so a freshly built instance carries that id unless overwritten.
			/// </summary>
			public int Command_Id = 3;
		}



		/// <summary>
		/// 重启linux 后网关回复
		/// </summary>
		[Serializable]
		public class GwLinuxResetResponData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			///  0	 网关启动中
			///  1   上次重启失败，回滚到上个版本运行
			///  2	网关启动完成
			///  3	网关启动失败
			/// </summary>
			public int Result = 2;//(int32)	处理？结果	0:网关启动中   1:上次重启失败，回滚到上个版本运行 2:网关启动完成 :3 网关启动失败
		}

		/// <summary>
		/// （所有字段）重启后网关回复
		/// </summary>
		[Serializable]
		public class GwRebootResponAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			///  0	 网关启动中
			///  1   上次重启失败，回滚到上个版本运行
			///  2	网关启动完成
			/// 3  启动失败  
			/// </summary>
			public int Result = 999; //(int32)	处理？结果	0:网关启动中   1:上次重启失败，回滚到上个版本运行 2:网关启动完成 3 启动失败


		}
		/// <summary>
		/// 重启后网关回复
		/// </summary>
		[Serializable]
		public class GwRebootResponData
		{
			/// <summary>
			///  0	 网关启动中
			///  1   上次重启失败，回滚到上个版本运行
			///  2	网关启动完成
			/// 3  启动失败  
			/// </summary>
			public int Result = 999; //(int32)	处理？结果	0:网关启动中   1:上次重启失败，回滚到上个版本运行 2:网关启动完成 3 启动失败


		}

		/// <summary>
		/// （所有字段）保存NV文件结果
		/// </summary>
		[Serializable]
		public class SaveNVFileResponseAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Stays null unless the reply contains the save result.
			/// </summary>
			public SaveNVFileResponseData saveNVFileResponseData = null;
		}
		/// <summary>
		/// 保存NV文件结果
		/// </summary>
		[Serializable]
		public class SaveNVFileResponseData
		{
			/// <summary>
			/// 结果
			/// 0  成功 降协调器nv导出到文件
			/// 1  文件已经存在
			/// 2  文件不存在
			/// 3  unzip 目录不存在
			/// </summary>
			public int Flag = 999;
		}

		/// <summary>
		/// （所有字段））还原zigbee nv 数据
		/// </summary>
		[Serializable]
		public class RestoreNVAllDtta : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Stays null unless the reply contains the restore result.
			/// </summary>
			public RestoreNVDtta restoreNVDtta = null;

		}
		/// <summary>
		/// 还原zigbee nv 数据
		/// </summary>
		[Serializable]
		public class RestoreNVDtta
		{
			/// <summary>
			/// 0	过程执行成功
			/// 1	文件不存在
			/// </summary>
			public int Flag = 999;
		}

		/// <summary>
		/// （所有字段）协调器升级操作回复
		/// </summary>
		[Serializable]
		public class ZbGwOperationUpgradeAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Field name differs from ZbGatewayData.zbGwOperationUpgradeData; JSON binding uses
			/// this name.
			/// </summary>
			public ZbGwOperationUpgradeData bGwOperationUpgradeData;
		}
		/// <summary>
		///  协调器升级操作回复
		/// </summary>
		[Serializable]
		public class ZbGwOperationUpgradeData
		{
			/// <summary>
			/// 进度百分比 Percent等于99 是结束 
			/// </summary>
			public int Percent;

			/// <summary>
			/// 固件文件没找到或文件长度不够,升级失败
			///  0	 网关启动中
			///  1   上次重启失败，回滚到上个版本运行
			///  3   程序镜像不存在
			///  5	 程序类型不匹配
			///  6	 文件版本过低
			///  7	 程序未签名
			///  8	 签名错误
			///  9	 程序格式错误
			/// 10	 读程序错误
			/// 11	 升级程序过程中发生错误
			/// 12	 程序更新中
			/// 13	 程序镜像更新
			/// </summary>
			public int Flag = 999;
		}

		//驱动文件升级开始

		/// <summary>
		/// 虚拟驱动升级  (所有字段)
		/// </summary>
		[Serializable]
		public class VirtualDriveUpgradeResponseAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Null until a reply with drive upgrade data arrives.
			/// </summary>
			public VirtualDriveUpgradeResponData virtualDriveUpgradeResponData;
		}

		/// <summary>
		/// 虚拟驱动升级
		/// </summary>
		[Serializable]
		public class VirtualDriveUpgradeResponData
		{
			/// <summary>
			/// 状态码
			/// 处理结果	0:网关启动中   1:网关重启异常回滚上个版本 2:网关启动完成 3：程序镜像不存在 5：程序类型不匹配 6：文件版本过低 7：程序未签名 8：签名错误 9：程序格式错误 10：读程序错误 11：升级程序过程中发生错误 12： 程序更新中 13：程序镜像更新
			/// </summary>
			public int Flag = 0;   //(int)	//处理结果	0:网关启动中   1:网关重启异常回滚上个版本 2:网关启动完成 3：程序镜像不存在 5：程序类型不匹配 6：文件版本过低 7：程序未签名 8：签名错误 9：程序格式错误 10：读程序错误 11：升级程序过程中发生错误 12： 程序更新中 13：程序镜像更新
								   //-1     网关未重启状态 升级触发填这个

			/// <summary>
			/// 虚拟驱动码
			/// </summary>
			public int DriveCode = 0;

			/// <summary>
			/// 进度百分比
			/// </summary>
			public int Percent = 0;
		}

		//驱动文件升级结束


		/// <summary>
		/// （所有字段）检查虚拟设备驱动
		/// </summary>
		[Serializable]
		public class CheckVDDriveCodeResponseAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Null when only the error part is returned.
			/// </summary>
			public VDriveDriveCodeResponData vDriveDriveCodeResponData;
		}
		/// <summary>
		/// 检查虚拟设备驱动
		/// </summary>
		[Serializable]
		public class VDriveDriveCodeResponData
		{

			/// <summary>
			/// 设备虚拟驱动码
			/// </summary>
			public List<DriveCodeObj> DriveCodeList = new List<DriveCodeObj>();
		}


		/// <summary>
		/// Linux 升级（所有字段）
		/// </summary>
		[Serializable]
		public class LinuxUpgradeAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Default 999 is outside the listed result codes, so it signals that no result was
			/// parsed.
			/// </summary>
			public int Result = 999;
			/*
0	 网关启动中(int32)	 级结果	0:网关启动中1:网关重启异常回滚上个版本2:网关启动完成3：程序镜像不存在5：程序类型不匹配6：文件版本过低7：程序未签名8：签名错误9：程序格式错误10：读程序错误11：升级程序过程中发生错误12： 程序更新中13：程序镜像更新
			 */
		}

		/// <summary>
		/// 获取zigbee配置信道回复
		/// </summary>
		[Serializable]
		public class GwGetChannelResponData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// 0 当前信道 如果是没占用 这个值就是空的
			/// </summary>
			public int channel = 999;//(int32)	0
		}

		/// <summary>
		/// 修改zigbee配置信道回复
		/// </summary>
		[Serializable]
		public class ChangeChannelResponAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Null when the reply is an error only.
			/// </summary>
			public ChangeChannelResponData changeChannelResponData;
		}
		/// <summary>
		/// 修改zigbee配置信道回复
		/// </summary>
		[Serializable]
		public class ChangeChannelResponData
		{
			/// <summary>
			/// 处理结果	0:预置成功 1:信道没有变化 2:无效信道 3:信道被占用  
			/// </summary>
			public int Status = 999;//(int32)	0

			/// <summary>
			/// 预置信道
			/// </summary>
			public int Channel = 999;
		}



		/// <summary>
		/// 获取 mac 地址
		/// </summary>
		[Serializable]
		public class GetMacResponData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Null when the reply is an error only.
			/// </summary>
			public MacAddrData macAddrData;
		}
		/// <summary>
		///  mac 地址
		/// </summary>
		[Serializable]
		public class MacAddrData
		{
			/// <summary>
			/// Address text as sent by the gateway.
			/// </summary>
			public string MacAddr;//(string)
		}


		/// <summary>
		/// 透传回复
		/// </summary>
		[Serializable]
		public class PassthroughAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Int64	                cmmand_id串
			/// </summary>
			public string passData;
		}


		/// <summary>
		/// 写
		/// </summary>
		[Serializable]
		public class SendFileResponseAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Default -1 signals that no Result was present in the reply.
			/// </summary>
			public int Result = -1;
		}

		/// <summary>
		/// 新建
		/// </summary>
		[Serializable]
		public class CreateFileResponseAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Default 999 signals that no Result was present in the reply.
			/// </summary>
			public int Result = 999;
		}

		/// <summary>
		/// 列出目录内容（所有字段）
		/// </summary>
		[Serializable]
		public class FileTransferLsDiResponseAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Null when the reply is an error only.
			/// </summary>
			public FileTransferLsDiResponseData fileTransferLsDiResponseData;
		}
		/// <summary>
		/// 列出目录内容
		/// </summary>
		[Serializable]
		public class FileTransferLsDiResponseData
		{
			/// <summary>
			/// Defaults to 0, so a missing value reads the same as a real 0.
			/// </summary>
			public int Result;
			/// <summary>
			/// Starts as an empty list, so an omitted directory listing yields no entries rather
			/// than null.
			/// </summary>
			public List<DriObj> Dir = new List<DriObj>();
		}
		/// <summary>
		/// One entry of a directory listing.
		/// </summary>
		[Serializable]
		public class DriObj
		{
			/// <summary>
			/// Entry name as reported by the gateway.
			/// </summary>
			public string File;
			/// <summary>
			/// Size in bytes; int limits it to about 2 GB.
			/// </summary>
			public int FileSize;
			/// <summary>
			/// 最近1次修改时间,seconds since 1970-01-01 00:00:00
			/// </summary>
			public int LastModifyTime;
		}

		/// <summary>
		/// （所有字段）列出目录后网关回复
		/// </summary>
		[Serializable]
		public class SetDownloadFileResponseAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Null when the reply is an error only.
			/// </summary>
			public SetDownloadFileResponseData setDownloadFileResponseData;
		}
		/// <summary>
		/// 列出目录后网关回复
		/// </summary>
		[Serializable]
		public class SetDownloadFileResponseData
		{
			/// <summary>
			/// 0:成功 1：文件不存在 2：文件没有
			/// </summary>
			public int Result = -1;
		}



		/// <summary>
		/// （所有字段）获取文件信息操作回复
		/// </summary>
		[Serializable]
		public class FileTransferGetFileInfoResponseAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Null when the reply is an error only.
			/// </summary>
			public FileTransferGetFileInfoResponseData fileTransferGetFileInfoResponseData;
		}
		/// <summary>
		/// 获取文件信息操作回复
		/// </summary>
		[Serializable]
		public class FileTransferGetFileInfoResponseData
		{

			/// <summary>
			/// 成功
			/// </summary>
			public int Result = -1;
			/// <summary>
			/// Name of the file the info belongs to.
			/// </summary>
			public string File;
			/// <summary>
			/// File (Int32) 文件大小 字节Byte
			/// </summary>
			public int FileSize = 0;
			/// <summary>
			/// Int32 最近一次修改文件的时间戳 seconds since 1970-01-01
			/// </summary>
			public int LastModifyTime = 0;
		}


		/// <summary>
		/// 下载文件后网关回复
		/// </summary>
		[Serializable]
		public class DownloadFileResponseAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Default -1 signals that no Result was present in the reply.
			/// </summary>
			public int Result = -1;
		}
		/// <summary>
		/// 下载文件后网关回复
		/// </summary>
		[Serializable]
		public class FileTransferDownloadFileRespon
		{
			/// <summary>
			/// Default -1 signals that no Result was present in the reply.
			/// </summary>
			public int Result = -1;
		}

		/// <summary>
		/// （返回所有字段）删除文件或者文件夹后网关回复
		/// </summary>
		[Serializable]
		public class DelFileOrDirResponseAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Null when the reply is an error only.
			/// </summary>
			public DelFileOrDirResponseData delFileOrDirResponseData;
		}
		/// <summary>
		/// 删除文件或者文件夹后网关回复
		/// </summary>
		[Serializable]
		public class DelFileOrDirResponseData
		{
			/// <summary>
			/// 结果
			/// 0   成功
			/// 1   目录或文件不存在
			/// 2   目录非空
			/// </summary>
			public int Result;
			/// <summary>
			/// 目录
			/// </summary>
			public string Path;
		}

		/// <summary>
		/// （返回所有字段）新建文件夹后网关回复
		/// </summary>
		[Serializable]
		public class CreateDirResponseAllData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Null when the reply is an error only.
			/// </summary>
			public CreateDirResponseData createDirResponseData;
		}
		/// <summary>
		/// 新建文件夹后网关回复
		/// </summary>
		[Serializable]
		public class CreateDirResponseData
		{
			/// <summary>
			/// 结果
			/// 0   成功
			/// 1   目录或文件不存在
			/// 2   目录非空
			/// </summary>
			public int Result;
			/// <summary>
			/// 目录
			/// </summary>
			public string Path;
		}


		/// <summary>
		/// 通过md5显示文件
		/// </summary>
		[Serializable]
		public class SendKeyResponData : CommonDevice.ErrorResponCommon
		{
			/// <summary>
			/// Default -1 is neither listed code, so it means no result was parsed.
			/// </summary>
			public int Result = -1;
			//0	成功
			//1	失败
		}
	}
}
