/*
 * Models a ZigBee door lock in two ways: as cloud request and response shapes for lock users and
 * temporary passwords, and as a device the gateway drives directly. The cloud shapes are sent as
 * JSON POSTs through SendDoorLockToServer. Each gateway operation builds a hex frame with a *Data
 * helper and subscribes a callback to Gateway.Actions. It then sends the frame as
 * ClientDataPassthrough to endpoint 200 on cluster 0xFC01, polls every 10 ms until the callback
 * fills a captured result or a time limit passes, and unsubscribes. Replies are hex text whose
 * command is read from characters 4–5 and then 2–3. Password commands first fetch and unmask the
 * lock key through GetkeyPassword, so they make two gateway round trips in sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Shared.Common.ResponseEntity;

using Shared.Phone.UserCenter;
using Shared.Phone.UserCenter.DoorLock;

using static Shared.Common.CommonPage;

namespace ZigBee.Device
{
	/// <summary>
	/// The constructor tags the device as DeviceType.DoorLock. Every gateway method below checks
	/// Gateway first and returns without sending when it is unset: an error object for the
	/// passthrough calls, null for the time sync.
	/// </summary>
	public class DoorLock : DoorLockCommonInfo
	{
		/// <summary>
		/// No JsonIgnore, so Json.NET stores this flag with the device.
		/// SetNormallyOpenModeFuncAsync only returns the lock's acknowledgement and does not write
		/// it.
		/// </summary>
		public Boolean IsDoorLockNormallyMode = false;

        /// <summary>
        /// JsonIgnore keeps this in memory only; Json.NET leaves it out when the device object is
        /// serialized.
        /// </summary>
        [JsonIgnoreAttribute]
        public TempPasswordObject tempPasswordObject;

        /// <summary>
        /// Holds one temporary password together with its validity window. Both bounds are plain
        /// DateTime values with no time-zone conversion applied here.
        /// </summary>
        [Serializable]
        public class TempPasswordObject
        {
            public Int32 UserId;
            public String TempPassword;
            public DateTime ValidTime;
            public DateTime InValidTime;
        }

		#region 云端接口
		#region 通用类
		/// <summary>
		/// Field initializers read RequestVersion, Token and HomeId when the object is constructed.
		/// A request built before login or before a home switch therefore carries the old values,
		/// so build a fresh instance for each call.
		/// </summary>
		public class BaseDoorLockServerData
		{
			public Boolean IsOtherAccountCtrl = false;
			public String RequestVersion = Shared.Common.CommonPage.RequestVersion;
			public String LoginAccessToken = Shared.Common.Config.Instance.Token;
			public String HomeId = Shared.Common.Config.Instance.HomeId;
			/// <summary>
			/// Empty-string defaults serialize as "" rather than JSON null.
			/// </summary>
			public String DoorLockId = "";
			public String DoorLockLocalUserId = "";
		}
		#endregion

		#region 添加智能门锁用户
		/// <summary>
		/// Request body for adding a lock user in the cloud. Json.NET writes the Data byte array as
		/// a base64 string, and EntryTime defaults to local DateTime.Now at construction.
		/// </summary>
		public class AddDoorLockData : BaseDoorLockServerData
		{
			public Int32 OpenLockMode;
			public Byte[] Data;
			public Boolean IsFreezeUser;
			public Boolean IsTempUnlockAuthority;
			public String CloudAccountId = "";
			public String UserIdRemarks = "";
			public DateTime EntryTime = DateTime.Now;
		}
		/// <summary>
		/// Reply shape reused by the three temporary-password responses below, which inherit it
		/// without adding fields.
		/// </summary>
		public class AddDoorLockDataRes
		{
			public String ResponseVersion = String.Empty;
			public String StateCode = String.Empty;
		}
		/// <summary>
		/// Same payload as AddDoorLockData, but it names the existing cloud record by PrimaryId
		/// instead of CloudAccountId and has no EntryTime.
		/// </summary>
		public class RefreshDoorLockData : BaseDoorLockServerData
		{
			public Int32 OpenLockMode;
			public Byte[] Data;
			public Boolean IsFreezeUser;
			public Boolean IsTempUnlockAuthority;
			public String PrimaryId = "";
			public String UserIdRemarks = "";
		}
		#endregion

		#region 删除智能门锁用户
		/// <summary>
		/// DelDoorLockDelType is sent as a bare integer; no enum in this class defines its values.
		/// </summary>
		public class DeleteDoorLockData : BaseDoorLockServerData
		{
			public Int32 DelDoorLockDelType;
			public String PrimaryId = "";
		}
		#endregion

		#region 添加智能门锁临时密码
		/// <summary>
		/// Does not derive from BaseDoorLockServerData but repeats its session fields with the same
		/// construction-time initializers, so the same rule about building fresh instances applies.
		/// </summary>
		public class AddDoorLockTempPasswordData
		{
			public DateTime ValidBeginTime;
			public DateTime ValidEndTime;
			public Boolean IsOtherAccountCtrl = false;
			public String RequestVersion = Shared.Common.CommonPage.RequestVersion;
			public String LoginAccessToken = Shared.Common.Config.Instance.Token;
			public String HomeId = Shared.Common.Config.Instance.HomeId;
			public String LocalDoorLockId = "";
			public String TempPwdId = "";
			public String TempPwd = "";
		}

		/// <summary>
		/// The empty response subclasses below share ResponseVersion and StateCode from
		/// AddDoorLockDataRes.
		/// </summary>
		public class AddDoorLockTempPasswordDataRes : AddDoorLockDataRes
		{
		}
		#endregion

		#region 删除智能门锁临时密码
		public class DelDoorLockTempPasswordData
		{
			public Boolean IsOtherAccountCtrl = false;
			public String RequestVersion = Shared.Common.CommonPage.RequestVersion;
			public String LoginAccessToken = Shared.Common.Config.Instance.Token;
			public String HomeId = Shared.Common.Config.Instance.HomeId;
			public String LocalDoorLockId = "";
		}

		public class DelDoorLockTempPasswordDataRes : AddDoorLockDataRes
		{
		}
		#endregion

		#region 修改智能门锁临时密码
		/// <summary>
		/// Differs from the add request only by DoorLockPwdId, which names the stored password
		/// record to change.
		/// </summary>
		public class ModifyDoorLockTempPasswordData
		{
			public DateTime ValidBeginTime;
			public DateTime ValidEndTime;
			public Boolean IsOtherAccountCtrl = false;
			public String RequestVersion = Shared.Common.CommonPage.RequestVersion;
			public String LoginAccessToken = Shared.Common.Config.Instance.Token;
			public String HomeId = Shared.Common.Config.Instance.HomeId;
			public String DoorLockPwdId = "";
			public String LocalDoorLockId = "";
			public String TempPwdId = "";
			public String TempPwd = "";
		}

		public class ModigDoorLockTempPasswordDataRes : AddDoorLockDataRes
		{
		}
		#endregion

		#region 获取智能门锁临时密码
		public class GetDoorLockTempPasswordData
		{
			/// <summary>
			/// Nullable bounds serialize as JSON null when unset under Json.NET defaults. The
			/// non-nullable bounds of the add and modify requests always carry a value,
			/// DateTime.MinValue if never assigned.
			/// </summary>
			public DateTime? ValidBeginTime;
			public DateTime? ValidEndTime;
			public Boolean IsOtherAccountCtrl = false;
			public String RequestVersion = Shared.Common.CommonPage.RequestVersion;
			public String LoginAccessToken = Shared.Common.Config.Instance.Token;
			public String HomeId = Shared.Common.Config.Instance.HomeId;
			public String LocalDoorLockId = "";
			public String TempPwdId = "";
			public String TempPwd = "";
		}

		/// <summary>
		/// One page of temporary passwords as parsed by GetDoorLockTempPasswordFromServer; the
		/// paging flags come straight from the server.
		/// </summary>
		[Serializable]
		public class GetDoorLockTempPasswordDataRes
		{
			public Int32 PageIndex;
			public Int32 PageSize;
			public Int32 TotalCount;
			public Int32 TotalPages;
			public Boolean HasPreviousPage;
			public Boolean HasNextPage;
			public List<CloudDoorLockTempPasswordObj> PageData = new List<CloudDoorLockTempPasswordObj>();
		}

		[Serializable]
		public class CloudDoorLockTempPasswordObj
		{
			public DateTime ValidBeginTime;
			public DateTime ValidEndTime;
			public String Id;
			public DateTime CreatedOnUtc;
			public String LocalDoorLockId = "";
			public String TempPwdId = "";
			public String TempPwd = "";
		}
		#endregion

		#region 获取智能门锁信息
		/// <summary>
		/// Adds CloudAccountId and a PageSetting to the base identity fields; the PageSetting
		/// defaults to page 1 with 10 entries.
		/// </summary>
		public class GetDoorLockData : BaseDoorLockServerData
		{
			public String CloudAccountId = "";
			public PageSetting pageSetting = new PageSetting();
		}

		/// <summary>
		/// Page numbering starts at 1 by these defaults.
		/// </summary>
		public class PageSetting
		{
			public Int32 Page = 1;
			public Int32 PageSize = 10;
		}

		/// <summary>
		/// Same paging envelope as GetDoorLockTempPasswordDataRes, holding lock-user records
		/// instead.
		/// </summary>
		[Serializable]
		public class GetDoorLockDataRes
		{
			public Int32 PageIndex;
			public Int32 PageSize;
			public Int32 TotalCount;
			public Int32 TotalPages;
			public Boolean HasPreviousPage;
			public Boolean HasNextPage;
			public List<CloudDoorLockObj> PageData = new List<CloudDoorLockObj>();
		}

		/// <summary>
		/// EntryTime and CreatedOnUtc are parsed as DateTime, while LastChangeTime stays a raw
		/// string. Data comes back from base64 into bytes.
		/// </summary>
		[Serializable]
		public class CloudDoorLockObj
		{
			public String DoorLockId;
			public String CloudAccountId;
			public Int32 OpenLockMode;
			public String DoorLockLocalUserId;
			public Byte[] Data;
			public String UserIdRemarks;
			public Boolean IsAdminDoorLock;
			public Boolean IsFreezeUser;
			public Boolean IsTempUnlockAuthority;
			public DateTime EntryTime;
			public String LastChangeTime;
			public String Id;
			public DateTime CreatedOnUtc;
		}
		#endregion
		#endregion

		#region 子账户信息
		
		/// <summary>
		/// Keyed by an integer, beside localDoorLockAccountList keyed by a string. Both hold
		/// LocaDoorLockObj entries and are serialized with the device, since neither carries
		/// JsonIgnore.
		/// </summary>
		public Dictionary<Int32, LocaDoorLockObj> localDoorLockUserList = new Dictionary<Int32, LocaDoorLockObj>();
        public Dictionary<String, LocaDoorLockObj> localDoorLockAccountList = new Dictionary<String, LocaDoorLockObj>();
        public String currentUserDisplayMethod = String.Empty;
        public List<MemberInfoRes> localAllAccountList = new List<MemberInfoRes>();
        /// <summary>
        /// Private static, so it is shared by every DoorLock instance and skipped by Json.NET.
        /// GetSubAccountByDistributedMark clears it at the start of each call.
        /// </summary>
        private static List<MemberInfoRes> DoorLockAccountList = new List<MemberInfoRes>();

        /// <summary>
        /// These statics are shared across all lock instances and are not part of any single
        /// device's JSON.
        /// </summary>
        public static Int32 RemoteUnlockCount = 5;
        public static Int32 failedCount = 3;
        public static DateTime minValue = DateTime.MinValue;

        [JsonIgnoreAttribute]
        public String LocalTempPassword = String.Empty;
		/// <summary>
		/// String-keyed flags serialized with the device. Reading an absent key through the indexer
		/// throws KeyNotFoundException, so look keys up with TryGetValue or ContainsKey.
		/// </summary>
		public Dictionary<String, bool> IsFreezeAccount = new Dictionary<string, bool> { };
        public Dictionary<String, bool> HasRemoteUnlockAccess = new Dictionary<string, bool> { };
        public Dictionary<String, bool> IsFailedToGetDoorLockInfo = new Dictionary<string, bool> { };

        /// <summary>
        /// JsonIgnore keeps this value in this instance's memory only; it is never written into the
        /// device JSON.
        /// </summary>
        [JsonIgnoreAttribute]
        public String RemoteUnlockPassword = String.Empty;

        #endregion


        /// <summary>
        /// Holds the last operating event only if a caller stores it. RemoteControlAsync parses
        /// events into a local and does not assign this field.
        /// </summary>
        [JsonIgnoreAttribute]
        public DoorLockOperatingEventNotificationCommand doorLockOperatingEventNotificationCommand;
		/// <summary>
		/// Shape of the Data payload on a DoorLock/DoorLockOperatingEventNotificationCommand topic.
		/// OperationEventSoure and OperationEventCode line up with the enums at the end of the
		/// class.
		/// </summary>
		[Serializable]
		public class DoorLockOperatingEventNotificationCommand
		{
			public Int32 UserID;
			public Int32 OperationEventSoure;
			public Int32 OperationEventCode;
			public Int32 PIN;
			public Int32 ZigbeeLocalTime;
		}

		[JsonIgnoreAttribute]
		public DoorLockProgrammingEventNotificationCommand doorLockProgrammingEventNotificationCommand;
		public class AccountsObj
		{
			public String Account;
			public Int32 Type;
			public Int32 Status;
		}
		/// <summary>
		/// Carries the operating-event fields plus UserType and UserStatus, with the source and
		/// code named ProgramEventSoure and ProgramEventCode.
		/// </summary>
		[Serializable]
		public class DoorLockProgrammingEventNotificationCommand
		{
			public Int32 UserID;
			public Int32 UserType;
			public Int32 UserStatus;
			public Int32 ProgramEventSoure;
			public Int32 ProgramEventCode;
			public Int32 PIN;
			public Int32 ZigbeeLocalTime;
		}

		/// <summary>
		/// Type is set in the constructor so that every new instance, including one created by
		/// deserialization, starts tagged as a door lock.
		/// </summary>
		public DoorLock()
		{
			Type = DeviceType.DoorLock;
		}

		/// <summary>
		/// Runs the POST on the thread pool and returns null when there is no reply or no
		/// ResponseData. Otherwise ResponseData is turned back into JSON text with ToString and
		/// parsed as one page of temporary passwords. Only SendDoorLockToServer catches exceptions,
		/// so malformed page JSON throws out of this task.
		/// </summary>
		public static async Task<GetDoorLockTempPasswordDataRes> GetDoorLockTempPasswordFromServer(String RequestName, GetDoorLockTempPasswordData getDoorLockTempPasswordData)
		{
			return await Task.Run(async () =>
			{
				GetDoorLockTempPasswordDataRes listInfo = null;
				var reply = await SendDoorLockToServer(RequestName, getDoorLockTempPasswordData);
				if (reply != null && reply.ResponseData != null)
				{
					var responseData = reply.ResponseData.ToString();
					if (responseData != null)
						listInfo = JsonConvert.DeserializeObject<GetDoorLockTempPasswordDataRes>(responseData);
				}
				return listInfo;
			});
		}



		/// <summary>
		/// Same flow as GetDoorLockTempPasswordFromServer, with getDoorLockData.pageSetting
		/// choosing which page of lock users comes back.
		/// </summary>
		public static async Task<GetDoorLockDataRes> GetDoorLockInfoFromServer(String RequestName, GetDoorLockData getDoorLockData)
		{
			return await Task.Run(async () =>
			{
				GetDoorLockDataRes listInfo = null;
				var reply = await SendDoorLockToServer(RequestName, getDoorLockData);
				if (reply != null && reply.ResponseData != null)
				{
					var responseData = reply.ResponseData.ToString();
					if (responseData != null)
						listInfo = JsonConvert.DeserializeObject<GetDoorLockDataRes>(responseData);
				}
				return listInfo;
			});
		}


		/// <summary>
		/// Serializes any request object with Json.NET, posts the UTF-8 bytes and parses the reply
		/// bytes as a ResponsePack. A null reply and any exception both yield null, with the
		/// exception message written to the console. Callers therefore see the same null for a
		/// transport failure and for an empty answer.
		/// </summary>
		public static async Task<ResponsePack> SendDoorLockToServer(String RequestName, Object obj)
		{
			try
			{
				var requestString = Newtonsoft.Json.JsonConvert.SerializeObject(obj);
				var PostBytes = System.Text.Encoding.UTF8.GetBytes(requestString);

				Byte[] ReceData;

				// AuthorityNo 1 takes RequestHttpsZigbeeBytesResultAsync; every other value goes
				// through RequestZigbeeHttpsByAdmin. Both receive the same body, the "POST" method
				// and the argument 5.
				if (Shared.Phone.UserCenter.UserCenterResourse.UserInfo.AuthorityNo == 1)
				{
					ReceData = Shared.Common.CommonPage.Instance.RequestHttpsZigbeeBytesResultAsync(RequestName, PostBytes, "POST", 5);
				}
				else
				{
					ReceData = Shared.Common.CommonPage.Instance.RequestZigbeeHttpsByAdmin(RequestName, PostBytes, "POST", 5);
				}

				if (ReceData != null)
				{
					var ResultStr = Encoding.UTF8.GetString(ReceData);
					if (ResultStr != null)
					{
						return JsonConvert.DeserializeObject<ResponsePack>(ResultStr);
					}
				}
				return null;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return null;
			}
		}
		#region 刷新出厂门锁
		/// <summary>
		/// Clears the shared static list, then asks the cloud for sub-accounts through
		/// GetResponseDataByRequestHttps with a default MemberListInfoPra. A null reply gives null;
		/// otherwise the JSON array becomes the returned list.
		/// </summary>
		public static async Task<List<MemberInfoRes>> GetSubAccountByDistributedMark()
		{
			DoorLockAccountList.Clear();
			var TheReceDataJs = await Task.Run(async () =>
			{
				MemberListInfoPra memberListInfoPra = new MemberListInfoPra();

				var reply = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeUsers/GetSubAccountByDistributedMark", false, memberListInfoPra, null, true);
				if (reply == null) return null;

				List<MemberInfoRes> memberList = JsonConvert.DeserializeObject<List<MemberInfoRes>>(reply);
				return memberList;
			});
			return TheReceDataJs;
		}
		/// <summary>
		/// Posts the alert to the main thread, so it may be called from the thread-pool code above
		/// without touching UI from a worker thread.
		/// </summary>
		public void FailureToServer()
		{
			Shared.Application.RunOnMainThread(() =>
			{
				var alert = new Shared.Alert(Shared.Language.StringByID(Shared.R.MyInternationalizationString.TIP), Shared.Language.StringByID(Shared.R.MyInternationalizationString.RequestServerFailed), Shared.Language.StringByID(Shared.R.MyInternationalizationString.Confrim));
				alert.Show();
			});

		}
		#endregion

		#region 校准门锁时间戳
		/// <summary>
		///	同步时间戳
		/// </summary>
		public async Task<CommonDevice.SetWritableValueResponAllData> RectifyDoorLockTimeAsync(Int32 timestamp)
		{
			// Unlike the passthrough methods, this returns null rather than an error object when
			// there is no gateway, so callers must check for null.
			if (Gateway == null) return null;
			return await Task.Run(async () =>
			{
				CommonDevice.SetWritableValueResponAllData result = null;

				// While subscribed, the callback sees every message raised through Gateway.Actions
				// and runs on the thread that raises it. It filters by topic and writes the
				// captured result, which the polling loop below reads.
				Action<String, String> notifyCallback = (topic, message) =>
				{
					// funcName is the first path segment. Each test below therefore matches
					// "<prefix>/Error_Respon" for any single-segment prefix, but not a topic with
					// more segments.
					var funcName = topic.Split('/')[0];
					// The body is parsed before any topic check, so a message whose body is not
					// JSON throws inside the callback whatever its topic.
					JObject obj = JObject.Parse(message);
					// Any error reply ends the wait, because the loop below stops on the first
					// non-null result.
					if (topic == funcName + "/Error_Respon")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new CommonDevice.SetWritableValueResponAllData
							{
								errorMessageBase = "网关错误回复，且数据是空"
							};
						}
						else
						{
							result = new CommonDevice.SetWritableValueResponAllData
							{
								errorResponData = respondObject,
								errorMessageBase = CommonDevice.ErrorMess(respondObject.Error)
							};
						}
					}

					if (topic == funcName + "/SetWritableValue_Respon")
					{
						// Only replies that IsReplyFor accepts for this device's endpoint are
						// taken; others leave result null and the wait goes on.
						if (!IsReplyFor(obj, DeviceEpoint))
						{
							return;
						}
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.SetWritableValueResponData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new CommonDevice.SetWritableValueResponAllData
							{
								errorMessageBase = "网关返回的数据为空"
							};
							return;
						}
						result = new CommonDevice.SetWritableValueResponAllData
						{
							setWritableValueResponData = respondObject
						};
						CommonDevice.DebugPrintLog("UI收到通知后的主题_" + topic, true);
					}
				};
				// The handler is added before Send so that a fast reply cannot arrive before
				// anyone is listening.
				Gateway.Actions += notifyCallback;
				CommonDevice.DebugPrintLog("SetWritableValue_Actions 启动_" + DateTime.Now.ToString(), true);
				// Exceptions from building or sending are swallowed. A failed send then shows up
				// only as the timeout result once WaitReceiveDataTime has passed.
				try
				{
					// The caller's timestamp goes out unchanged as AttributeData, with attribute
					// 0, data type 0xE2 and this device's endpoint.
					JObject SendData = new JObject {
						{ "DeviceAddr", DeviceAddr },
						{ "Epoint", DeviceEpoint },
						{ "Cluster_ID", 0xA },
						{ "Command", 0x78 },
						{ "Data", new JObject{
							{ "Undivided", 0 },
							{ "AttributeId", 0 },
							{ "AttributeDataType", 0xE2 },
							{ "AttributeData", timestamp} } } };
					Gateway.Send("SetWritableValue", SendData.ToString(), false);
				}
				catch
				{
				}
				var time = DateTime.Now;
				// Polls every 10 ms and leaves as soon as the callback has set result, or once
				// WaitReceiveDataTime has elapsed.
				while ((DateTime.Now - time).TotalMilliseconds < WaitReceiveDataTime)
				{
					await Task.Delay(10);
					if (result != null) break;
				}
				if ((DateTime.Now - time).TotalMilliseconds > WaitReceiveDataTime)
				{
					result = new CommonDevice.SetWritableValueResponAllData
					{
						errorMessageBase = " 回复超时，请重新操作"
					};
				}
				// Removing the handler stops the callback from writing result after it has been
				// returned, and keeps Actions from collecting one handler per call.
				Gateway.Actions -= notifyCallback;
				CommonDevice.DebugPrintLog("SetWritableValue_Actions 退出" + DateTime.Now.ToString(), true);
				return result;
			});
		}
		#endregion

		#region 指令: 0000
		/// <summary>
		/// Shared by DefaultControlAsync, SetVolumeAsync and SetNormallyOpenModeFuncAsync. Error
		/// replies fill errorMessageBase, plus errorResponData when the gateway sent details. A
		/// matching acknowledgement fills defaultControlResponseData, and a timeout fills only the
		/// message.
		/// </summary>
		[Serializable]
		public class DefaultControlResponseAllData
		{
			public String errorMessageBase;
			public CommonDevice.ErrorResponData errorResponData;
			public DefaultControlResponseData defaultControlResponseData;
		}
		/// <summary>
		/// command holds the acknowledged command as four hex characters; status is the byte after
		/// it, parsed from hex.
		/// </summary>
		[Serializable]
		public class DefaultControlResponseData
		{
			public String command = "";
			public Int32 status = -1;
		}

		/// <summary>
		///	默认控制
		/// </summary>
		public async Task<DefaultControlResponseAllData> DefaultControlAsync(String passData)
		{
			// passData must already be a complete hex frame. FreezeAccountData and
			// SetUserAccessData build such frames: they put "50" and "04" where the reply parser
			// reads command "0450", which is the acknowledgement this method waits for. The frame
			// is sent unchanged.
			DefaultControlResponseAllData result = null;
			if (Gateway == null)
			{
				result = new DefaultControlResponseAllData
				{
					errorMessageBase = "当前没有网关",
				};
				return result;
			}

			return await Task.Run(async () =>
			{
                Action<String, String> notifyCallback = (topic, message) =>
				{
					var funcName = topic.Split('/')[0];
					JObject obj = JObject.Parse(message);
					if (topic == funcName + "/Error_Respon")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new DefaultControlResponseAllData
							{
								errorMessageBase = "网关错误回复，且数据是空"
							};
						}
						else
						{
							result = new DefaultControlResponseAllData
							{
								errorResponData = respondObject,
								errorMessageBase = CommonDevice.ErrorMess(respondObject.Error)
							};
						}
					}

					// Passthrough replies from the lock arrive on the ZbDataPassthrough topic as
					// hex text in PassData.
					if (topic == funcName + "/ZbDataPassthrough")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new DefaultControlResponseAllData
							{
								errorMessageBase = "网关返回的数据为空"
							};
							return;
						}

						if (respondObject != null && respondObject.PassData != null)
						{
							var reply = respondObject.PassData;
							if (reply.Length == 16)
							{
								// Characters 4–5 then 2–3 give the frame command, so a reply
								// starting "070200" reads as "0002". Characters 12–13 then 10–11
								// name the command being acknowledged, and 14–15 hold its status.
								var command = reply[4] + "" + reply[5] + "" + reply[2] + "" + reply[3];
								if (command == "0002")
								{
									DefaultControlResponseData defaultControlResponseData = new DefaultControlResponseData();
									defaultControlResponseData.command = reply[12] + "" + reply[13] + "" + reply[10] + "" + reply[11];
                                    defaultControlResponseData.status = Convert.ToInt32(reply[14] + "" + reply[15], 16);

                                    // Acknowledgements of any other command leave result null, so
                                    // the wait continues.
                                    if (defaultControlResponseData.command == "0450")
									{
                                        result = new DefaultControlResponseAllData
                                        {
                                            defaultControlResponseData = defaultControlResponseData
                                        };
                                        CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0450_" + topic, true);
                                    }
								}
							}
						}
					}
				};
                Gateway.Actions += notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString(), true);
				try
				{
					// Endpoint 200, cluster 0xFC01 and command 0 are the same for every
					// passthrough call in this class; only PassData changes.
					JObject SendData = new JObject {
						{ "DeviceAddr", DeviceAddr },
						{ "Epoint", 200 },
						{ "Cluster_ID", 0xFC01 },
						{ "Command", 0 },
						{ "Data", new JObject {
							{ "PassData",passData }
						}}
					};
					Gateway.Send("ClientDataPassthrough", SendData.ToString(), false);

				}
				catch
				{
				}
				var time = DateTime.Now;
                
                // Waits up to 9000 ms, independent of WaitReceiveDataTime.
                while ((DateTime.Now - time).TotalMilliseconds < 9000)
                {
                    await Task.Delay(10);
                    if (result != null) break;
                }
                if ((DateTime.Now - time).TotalMilliseconds > 9000)
				{
					result = new DefaultControlResponseAllData
					{
						errorMessageBase = " 回复超时，请重新操作"
					};
				}
				// Unsubscribes before returning, for the same reason as in
				// RectifyDoorLockTimeAsync.
				Gateway.Actions -= notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString(), true);
                return result;
			});
		}

		/// <summary>
		/// Builds a multi-user access frame with these parts in order: a length byte counting every
		/// byte after it, then "50", "04" and "01", then a byte counting the access code plus the
		/// ids, then the access code, then each id as two bytes low-order first. For ids [1, 300]
		/// with DisEnableMoreUsers this gives "09500401053001002C01".
		/// </summary>
		public String FreezeAccountData(List<Int32> userIdList, AccessType accessType)
		{
			String command = "";//最后返回的指令
			String length = "";//长度
			String commandId = "50";//固定值
			String endpoint = "04";//固定值
			String clusterId = "01";//固定值
			String commandLength = "";//命令长度
			String accessTypeStr = "";//关锁方式
			String userIdStr = "";//要添加的用户账户

			try
			{
				// A rejected list yields null rather than an empty string, so check for null
				// before passing the result to DefaultControlAsync.
				if(userIdList.Count == 0) return null;
				if(userIdList.Count > 9) return null;
				#region 获取长度
				// 5 counts the fixed bytes "50", "04" and "01", the inner length byte and the
				// access code; each id adds 2.
				Int32 commandLen = 5 + userIdList.Count * 2;
				String commandHex = Convert.ToString(commandLen, 16);
				var commandHexLen = commandHex.Length;
				// With at most nine ids the value is at most 23 (0x17), so only the one- and
				// two-digit cases can occur.
				switch(commandHexLen)
				{
					case 1:
						length = "0" + commandHex.ToUpper();
						break;
					case 2:
						length = "" + commandHex.ToUpper();
						break;
				}
				#endregion

				#region 获取命令长度
				// Counts the access code byte plus two bytes per id: 1 + 2 × 2 = 5 for two ids.
				Int32 commanedLen = 1 + userIdList.Count * 2;
				String commanedHex = Convert.ToString(commanedLen, 16);
				var commanedHexLen = commanedHex.Length;
				switch(commanedHexLen)
				{
					case 1:
						commandLength = "0" + commanedHex.ToUpper();
						break;
					case 2:
						commandLength = "" + commanedHex.ToUpper();
						break;
				}
				#endregion

				// Every AccessType value has a code here, unlike in SetUserAccessData, which maps
				// only four.
				switch(accessType)
				{
					case AccessType.DelAllUsers:
						accessTypeStr = "00";
						break;
					case AccessType.DelCurrentUser:
						accessTypeStr = "01";
						break;
					case AccessType.DisEnable:
						accessTypeStr = "20";
						break;
					case AccessType.Enable:
						accessTypeStr = "21";
						break;
					case AccessType.DelMoreUsers:
						accessTypeStr = "10";
						break;
					case AccessType.DisEnableMoreUsers:
						accessTypeStr = "30";
						break;
					case AccessType.EnableMoreUsers:
						accessTypeStr = "31";
						break;
				}

				StringBuilder userIdBu = new StringBuilder();
				foreach(var id in userIdList)
				{
					// Keeps only the low 16 bits, least significant byte first; 70000 (0x11170) is
					// sent as "7011".
					Byte[] userIdByte = new Byte[2];
					for(Int32 i = 0; i < 2; i++)
					{
						userIdByte[i] = (Byte)((id >> (i * 8)) & 0xFF);
					}
					var u1 = Convert.ToString(userIdByte[0], 16);
					var u2 = Convert.ToString(userIdByte[1], 16);
					// Pads each byte to two digits so that every id takes exactly four characters.
					if(u1.Length == 1) u1 = "0" + u1;
					if(u2.Length == 1) u2 = "0" + u2;
					userIdStr += (u1 + u2).ToUpper();
				}
				command = length + commandId + endpoint + clusterId + commandLength + accessTypeStr + userIdStr;
			}
			catch
			{
			}
			return command;
		}
		#endregion

		#region 指令: 0007
		/// <summary>
		/// Single-user variant with fixed lengths "07" and "03". Only the four single-user access
		/// types map to codes; other values leave the code empty. User 5 with Enable gives
		/// "075004010321" + "0500".
		/// </summary>
		public String SetUserAccessData(Int32 userId, AccessType accessType)
		{
			String command = "";//最后返回的指令
			String length = "07";//长度
			String commandId = "50";//固定值
			String endpoint = "04";//固定值
			String clusterId = "01";//固定值
			String commandLength = "03";//命令长度
			String accessTypeStr = "";//关锁方式
			String userIdStr = "";//要添加的用户账户

			try
			{
				switch(accessType)
				{
					case AccessType.DelAllUsers:
						accessTypeStr = "00";
						break;
					case AccessType.DelCurrentUser:
						accessTypeStr = "01";
						break;
					case AccessType.DisEnable:
						accessTypeStr = "20";
						break;
					case AccessType.Enable:
						accessTypeStr = "21";
						break;
				}

				// Same low-byte-first encoding as FreezeAccountData; ids above 65535 lose their
				// high bits.
				Byte[] userIdByte = new Byte[2];
				for(Int32 i = 0; i < 2; i++)
				{
					userIdByte[i] = (Byte)((userId >> (i * 8)) & 0xFF);
				}
				var u1 = Convert.ToString(userIdByte[0], 16);
				var u2 = Convert.ToString(userIdByte[1], 16);
				if(u1.Length == 1) u1 = "0" + u1;
				if(u2.Length == 1) u2 = "0" + u2;
				userIdStr = (u1 + u2).ToUpper();

				command = length + commandId + endpoint + clusterId + commandLength + accessTypeStr + userIdStr;
			}
			catch
			{
			}
			return command;
		}
		#endregion

		#region 指令: 0008,0409
		/// <summary>
		/// result holds the status byte of a "0454" reply. It stays -1 on error, empty-data and
		/// timeout results.
		/// </summary>
		[Serializable]
		public class VerifyPasswordResponseAllData
		{
			public String errorMessageBase;
			public CommonDevice.ErrorResponData errorResponData;
			public Int32 result = -1;
		}

		/// <summary>
		///	校验门锁密码
		/// </summary>
		public async Task<VerifyPasswordResponseAllData> VerifyPasswordAsync(String inputPassword)
		{
			// Makes two gateway round trips in sequence. GetkeyPassword first fetches and unmasks
			// the lock key, with its own wait. VerifyPasswordData then masks the entered password
			// with it, and this method sends the frame and waits up to 9000 ms.
			VerifyPasswordResponseAllData result = null;
			if(Gateway == null)
			{
				result = new VerifyPasswordResponseAllData
				{
					errorMessageBase = "当前没有网关",
				};
				return result;
			}

			return await Task.Run(async () =>
			{
				Action<String, String> notifyCallback = (topic, message) =>
				{
					var funcName = topic.Split('/')[0];
					JObject obj = JObject.Parse(message);
					if (topic == funcName + "/Error_Respon")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new VerifyPasswordResponseAllData
							{
								errorMessageBase = "网关错误回复，且数据是空"
							};
						}
						else
						{
							result = new VerifyPasswordResponseAllData
							{
								errorResponData = respondObject,
								errorMessageBase = CommonDevice.ErrorMess(respondObject.Error)
							};
						}
					}

					if (topic == funcName + "/ZbDataPassthrough")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new VerifyPasswordResponseAllData
							{
								errorMessageBase = "网关返回的数据为空"
							};
							return;
						}

						if (respondObject != null && respondObject.PassData != null)
						{
							var reply = respondObject.PassData;
							if (reply.Length == 12)
							{
								// A 12-character "0454" reply has one payload byte at characters
								// 10–11. "065404010100" gives result 0.
								var command = reply[4] + "" + reply[5] + "" + reply[2] + "" + reply[3];
								if (command == "0454")
								{
									var receiveData = Convert.ToInt32(reply[10] + "" + reply[11], 16);
									result = new VerifyPasswordResponseAllData
									{
										result = receiveData
									};
									CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0454_" + topic, true);
								}
							}
						}
					}
				};
                Gateway.Actions += notifyCallback;
                CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString(), true);
				try
				{
					// inputPassword becomes VerifyPasswordData's first parameter, which is parsed
					// there as hex. A non-hex entry makes that helper return an empty frame, and
					// the empty frame is what gets sent.
					var keyPassword = await GetkeyPassword();
					var passData = VerifyPasswordData(inputPassword, keyPassword);

					JObject SendData = new JObject {
					{ "DeviceAddr", DeviceAddr },
					{ "Epoint", 200 },
					{ "Cluster_ID", 0xFC01 },
					{ "Command", 0 },
					{ "Data", new JObject {
					{ "PassData",passData }
					}}
				};
					Gateway.Send("ClientDataPassthrough", SendData.ToString(), false);
				}
				catch
				{
				}

				var time = DateTime.Now;

				while ((DateTime.Now - time).TotalMilliseconds < 9000)
				{
					await Task.Delay(10);
					if (result != null) break;
				}
				if ((DateTime.Now - time).TotalMilliseconds > 9000)
				{
					result = new VerifyPasswordResponseAllData
					{
						errorMessageBase = " 回复超时，请重新操作"
					};
				}
				Gateway.Actions -= notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString(), true);
                return result;
			});
		}

		/// <summary>
		/// Parses the first argument as hex, XORs it with the second and adds fixedPassword, then
		/// writes the sum as eight hex digits with the byte order reversed. With "1", 0 and the
		/// default: 1 + 0x190605 = 0x190606, written "00190606" and reversed to "06061900", so the
		/// frame is "0853040104" followed by "06061900".
		/// </summary>
		public String VerifyPasswordData(String keyPassword, Int32 password, Int32 fixedPassword = 0x190605)
		{
			String command = "";//最后返回的指令
			String length = "08";//长度
			String commandId = "53";//固定值
			String endpoint = "04";//固定值
			String clusterId = "01";//固定值
			String commandLength = "04";//命令长度
			String passwordStr = "";//返回值
			try
			{
				Int32 inputPassword = Convert.ToInt32(keyPassword, 16);
				// Convert.ToString with base 16 gives lowercase digits, and eight two's-complement
				// digits for a negative sum. Lowercase is kept here, whereas FreezeAccountData
				// uppercases its output.
				String value = Convert.ToString((inputPassword ^ password) + fixedPassword, 16);
				value = value.PadLeft(8, '0');
				// Takes pairs at positions 6, 4, 2 and 0, which emits the four bytes least
				// significant first.
				for(Int32 index = 6; index >= 0; index -= 2)
				{
					passwordStr += value.Substring(index, 2);
				}

				command = length + commandId + endpoint + clusterId + commandLength + passwordStr;
			}
			catch
			{ }
			return command;
		}
		#endregion

		#region 指令 0010
		/// <summary>
		/// IsPawDispear is set only by the operating-event branch of RemoteControlAsync; the
		/// acknowledgement path fills responseData instead.
		/// </summary>
		[Serializable]
		public class RemoteResponseAllData
		{
			public String errorMessageBase;
			public CommonDevice.ErrorResponData errorResponData;
			public RemoteResponseData responseData;
			public Boolean IsPawDispear = false;
		}
		[Serializable]
		public class RemoteResponseData
		{
			public String command = "";
			public Int32 status = -1;
		}

		/// <summary>
		///	远程开锁命令
		/// </summary>
		public async Task<RemoteResponseAllData> RemoteControlAsync(String inputPassword)
		{
			// Masks the entered password through RemoteData and sends it. It then waits up to 5000
			// ms for either a "0002" acknowledgement naming 0462 or a matching operating event.
			RemoteResponseAllData result = null;
			if(Gateway == null)
			{
				result = new RemoteResponseAllData
				{
					errorMessageBase = "当前没有网关",
				};
				return result;
			}

			return await Task.Run(async () =>
			{
                Action<String, String> notifyCallback = (topic, message) =>
				{
                    var funcName = topic.Split('/')[0];
					JObject obj = JObject.Parse(message);
					if (topic == funcName + "/Error_Respon")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new RemoteResponseAllData
							{
								errorMessageBase = "网关错误回复，且数据是空"
							};
							return;
						}
						result = new RemoteResponseAllData
						{
							errorResponData = respondObject,
							errorMessageBase = CommonDevice.ErrorMess(respondObject.Error)
						};
						return;
					}

					// By the enums at the end of the class, source 1 is OperationEventSoure.RF and
					// code 5 is RfEventDescription.UnlockInvalidPinEvent. That event ends the wait
					// with IsPawDispear set instead of an acknowledgement; other events are
					// ignored.
					if (topic == funcName + "/DoorLock/DoorLockOperatingEventNotificationCommand")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<DoorLockOperatingEventNotificationCommand>(obj["Data"].ToString());
						if (respondObject != null)
						{
							if (respondObject.OperationEventSoure == 1 && respondObject.OperationEventCode == 5)
							{
								result = new RemoteResponseAllData
								{
									IsPawDispear = true
								};
								return;
							}
						}
					}
					else if (topic == funcName + "/ZbDataPassthrough")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new RemoteResponseAllData
							{
								errorMessageBase = "网关返回的数据为空"
							};
							return;
						}

						if (respondObject != null && respondObject.PassData != null)
						{
							var reply = respondObject.PassData;
							// Same 16-character acknowledgement layout as in DefaultControlAsync.
							if (reply.Length == 16)
							{
								var command = reply[4] + "" + reply[5] + "" + reply[2] + "" + reply[3];
								if (command == "0002")
								{
									RemoteResponseData defaultControlResponseData = new RemoteResponseData();
									defaultControlResponseData.command = reply[12] + "" + reply[13] + "" + reply[10] + "" + reply[11];
                                    defaultControlResponseData.status = Convert.ToInt32(reply[14] + "" + reply[15], 16);
                                    if (defaultControlResponseData.command == "0462")
									{
                                        result = new RemoteResponseAllData
                                        {
                                            responseData = defaultControlResponseData,
                                        };
                                        CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0462_" + topic, true);
                                    }
								}
							}
						}
					}
				};
                Gateway.Actions += notifyCallback;
                CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString(), true);
				try
				{
					// The key fetch happens inside the try, so a failure there is swallowed like a
					// send failure and the wait then runs its full length.
					var keyPassword = await GetkeyPassword();
					var passData = RemoteData(inputPassword, keyPassword);

					JObject SendData = new JObject {
						{ "DeviceAddr", DeviceAddr },
						{ "Epoint", 200 },
						{ "Cluster_ID", 0xFC01 },
						{ "Command", 0 },
						{ "Data", new JObject {
							{ "PassData",passData }
						}}
					};
					Gateway.Send("ClientDataPassthrough", SendData.ToString(), false);
                }
				catch
				{
				}
				var time = DateTime.Now;
                while ((DateTime.Now - time).TotalMilliseconds < 5000)
				{
					await Task.Delay(10);
                    // An error result does not meet this condition. After an Error_Respon the loop
                    // keeps waiting unless an acknowledgement or the event replaces result.
                    if (result != null && ((result.responseData != null && result.responseData.command == "0462") || result.IsPawDispear)) break;
				}
				if ((DateTime.Now - time).TotalMilliseconds > WaitReceiveDataTime)
				{
					result = new RemoteResponseAllData
					{
						errorMessageBase = " 回复超时，请重新操作"
					};
				}
				Gateway.Actions -= notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString(), true);
                return result;
			});
		}



		/// <summary>
		/// Same masking and byte reversal as VerifyPasswordData; only the command byte differs
		/// ("62", read back by the reply parser as 0462).
		/// </summary>
		private String RemoteData(String keyPassword, Int32 password, Int32 fixedPassword = 0x190605)
		{
			String command = "";//最后返回的指令
			String length = "08";//长度
			String commandId = "62";//固定值
			String endpoint = "04";//固定值
			String clusterId = "01";//固定值
			String commandLength = "04";//命令长度
			String passwordStr = "";//返回值
			try
			{
				Int32 inputPassword = Convert.ToInt32(keyPassword, 16);
				String value = Convert.ToString((inputPassword ^ password) + fixedPassword, 16);
				value = value.PadLeft(8, '0');
				for(Int32 index = 6; index >= 0; index -= 2)
				{
					passwordStr += value.Substring(index, 2);
				}

				command = length + commandId + endpoint + clusterId + commandLength + passwordStr;
			}
			catch
			{ }
			return command;
		}
		#endregion

		#region 上门安装添加临时密码锁
		/// <summary>
		/// Same shape as RemoteResponseAllData without the event flag.
		/// </summary>
		[Serializable]
		public class TempPasswordResponseAllData
		{
			public String errorMessageBase;
			public CommonDevice.ErrorResponData errorResponData;
			public TempPasswordResponseData responseData;
		}
		[Serializable]
		public class TempPasswordResponseData
		{
			public String command = "";
			public Int32 status = -1;
		}


		/// <summary>
		/// Masks the password and sends it with the start and end times in a "63" frame, then waits
		/// up to 9000 ms for a "0002" acknowledgement naming 0463.
		/// </summary>
		public async Task<TempPasswordResponseAllData> TempPasswordAsync(String inputPassword, DateTime startTime, DateTime endTime, String fixedPassword = "190605")
		{
			TempPasswordResponseAllData result = null;
			if(Gateway == null)
			{
				result = new TempPasswordResponseAllData
				{
					errorMessageBase = "当前没有网关",
				};
				return result;
			}

			return await Task.Run(async () =>
			{
				Action<String, String> notifyCallback = (topic, message) =>
				{
					var funcName = topic.Split('/')[0];
					JObject obj = JObject.Parse(message);
					if (topic == funcName + "/Error_Respon")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new TempPasswordResponseAllData
							{
								errorMessageBase = "网关错误回复，且数据是空"
							};
						}
						else
						{
							result = new TempPasswordResponseAllData
							{
								errorResponData = respondObject,
								errorMessageBase = CommonDevice.ErrorMess(respondObject.Error)
							};
						}
					}

					if (topic == funcName + "/ZbDataPassthrough")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new TempPasswordResponseAllData
							{
								errorMessageBase = "网关返回的数据为空"
							};
							return;
						}
						if (respondObject != null && respondObject.PassData != null)
						{
							var reply = respondObject.PassData;
							if (reply.Length == 16)
							{
								var command = reply[4] + "" + reply[5] + "" + reply[2] + "" + reply[3];
								if (command == "0002")
								{
									TempPasswordResponseData defaultControlResponseData = new TempPasswordResponseData();
									defaultControlResponseData.command = reply[12] + "" + reply[13] + "" + reply[10] + "" + reply[11];
                                    defaultControlResponseData.status = Convert.ToInt32(reply[14] + "" + reply[15], 16);

                                    if (defaultControlResponseData.command == "0463")
									{
                                        result = new TempPasswordResponseAllData
                                        {
                                            responseData = defaultControlResponseData
                                        };
                                        CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0463_" + topic, true);
                                    }
								}
							}
						}
					}
				};
                Gateway.Actions += notifyCallback;
                CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString(), true);
				try
				{
					var keyPassword = await GetkeyPassword();
					var passData = TempPasswordData(inputPassword, keyPassword, startTime, endTime);

					JObject SendData = new JObject {
					{ "DeviceAddr", DeviceAddr },
					{ "Epoint", 200 },
					{ "Cluster_ID", 0xFC01 },
					{ "Command", 0 },
					{ "Data", new JObject {
					{ "PassData",passData }
					}}
				};
					Gateway.Send("ClientDataPassthrough", SendData.ToString(), false);
				}
				catch
				{
				}
				var time = DateTime.Now;
				while ((DateTime.Now - time).TotalMilliseconds < 9000)
				{
					await Task.Delay(10);
					// As in RemoteControlAsync, an error reply does not end this wait early; after
					// 9000 ms the timeout result replaces it.
					if (result != null && result.responseData != null && result.responseData.command == "0463") break;
				}
				if ((DateTime.Now - time).TotalMilliseconds > 9000)
				{
					result = new TempPasswordResponseAllData
					{
						errorMessageBase = " 回复超时，请重新操作"
					};
				}
				Gateway.Actions -= notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString(), true);
                return result;
			});
		}




		/// <summary>
		/// Length "10" (16 bytes) covers four header bytes plus the inner "0c" (12 bytes). Those 12
		/// bytes are three four-byte fields, the masked password and then the start and end times,
		/// each written least significant byte first.
		/// </summary>
		public String TempPasswordData(String keyPassword, Int32 password, DateTime startTime, DateTime endTime)
		{
			String command = "";//最后返回的指令
			String length = "10";//长度
			String commandId = "63";//固定值
			String endpoint = "04";//固定值
			String clusterId = "01";//固定值
			String commandLength = "0c";//命令长度
			String passwordStr = "";//返回值
			String startTimeStr = "";//becginTime
			String endTimeStr = "";//endTime
			try
			{
				Int32 inputPassword = Convert.ToInt32(keyPassword, 16);
				// 1639941 equals 0x190605, the default addend of VerifyPasswordData and
				// RemoteData.
				String value = Convert.ToString((inputPassword ^ password) + 1639941, 16);
				value = value.PadLeft(8, '0');
				for(Int32 index = 6; index >= 0; index -= 2)
				{
					passwordStr += value.Substring(index, 2);
				}
				// GetUnixTimeStamp returns text. It is parsed as Int64 and rewritten as uppercase
				// hex before the bytes are reversed.
				String becginTime = GetUnixTimeStamp(startTime);
				String finishTime = GetUnixTimeStamp(endTime);
				becginTime = string.Format("{0:X}", Convert.ToInt64(becginTime));
				finishTime = string.Format("{0:X}", Convert.ToInt64(finishTime));

				// Reads pairs at positions 6, 4, 2 and 0 of each hex string, so both strings need
				// at least eight digits. "5F5E1000" becomes "00105E5F". A shorter string makes
				// Substring throw, and the catch leaves command empty.
				for(Int32 index = 6; index >= 0; index -= 2)
				{
					startTimeStr += becginTime.Substring(index, 2);
					endTimeStr += finishTime.Substring(index, 2);
				}
				command = length + commandId + endpoint + clusterId + commandLength + passwordStr + startTimeStr + endTimeStr;
			}
			catch(Exception ex)
			{
                String message = ex.Message;
            }
			return command;
		}

        /// <summary>
        /// Turns the lock's key text into the integer used for masking: it reverses the four byte
        /// pairs, parses them as hex and subtracts 0x190605. "06061900" gives 0x190606 − 0x190605 =
        /// 1. With no reply or a null key it returns 0, and callers still send frames masked with
        /// 0.
        /// </summary>
        private  async Task<int> GetkeyPassword()
        {
            String passwordStr = "";
			var reply = await GetKeyPassworAsync();
			if(reply == null || reply.keyPassword == null)
			{
				return 0;
			}
			for(Int32 index = 6; index >= 0; index -= 2)
			{
				// keyPassword is eight characters whenever the "0461" branch sets it, so the index
				// + 1 reads stay in range.
				passwordStr += reply.keyPassword[index] + "" + reply.keyPassword[index + 1];
			}
			Int32 KeyPasswordStr = Convert.ToInt32(passwordStr, 16);
			Int32 password = KeyPasswordStr - 0x190605;
            return password;
		}
		#endregion

		#region 获取密钥串: 0460
		[Serializable]
		public class KeyPasswordInfo
		{
			public String errorMessageBase;
			public CommonDevice.ErrorResponData errorResponData;
			public String keyPassword;
			public Int32 keyType = -1;
		}

		/// <summary>
		/// Requests key type keyType (0 by default) with a "60" frame and waits for a 20-character
		/// "0461" reply. Characters 10–11 give the key type, and 12–19 give the key, kept as text
		/// in the lock's byte order for GetkeyPassword to reverse.
		/// </summary>
		private async Task<KeyPasswordInfo> GetKeyPassworAsync(Int32 keyType = 0)
		{
			KeyPasswordInfo result = null;
			if(Gateway == null)
			{
				result = new KeyPasswordInfo
				{
					errorMessageBase = "当前没有网关",
				};
				return result;
			}


			return await Task.Run(async () =>
			{
				Action<String, String> notifyCallback = (topic, message) =>
				{
					var funcName = topic.Split('/')[0];
					JObject obj = JObject.Parse(message);
					if (topic == funcName + "/Error_Respon")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new KeyPasswordInfo
							{
								errorMessageBase = "网关错误回复，且数据是空"
							};
						}
						else
						{
							result = new KeyPasswordInfo
							{
								errorResponData = respondObject,
								errorMessageBase = CommonDevice.ErrorMess(respondObject.Error)
							};
						}
					}

					if (topic == funcName + "/ZbDataPassthrough")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new KeyPasswordInfo
							{
								errorMessageBase = "网关返回的数据为空"
							};
							return;
						}

						if (respondObject != null && respondObject.PassData != null)
						{
							var reply = respondObject.PassData;
							if (reply.Length == 20)
							{
								var command = reply[4] + "" + reply[5] + "" + reply[2] + "" + reply[3];
								if (command == "0461")
								{
                                    var _keyType = Convert.ToInt32(reply[10] + "" + reply[11], 16);
									var _keyPassword = reply[12] + "" + reply[13] + "" + reply[14] + "" + reply[15] + "" + reply[16] + "" + reply[17] + "" + reply[18] + "" + reply[19];

									result = new KeyPasswordInfo
									{
										keyType = _keyType,
										keyPassword = _keyPassword
									};
									CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0460_" + topic, true);
                                }
							}
						}
					}
				};
                Gateway.Actions += notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString(), true);
                try
				{
					var keyPassword = KeyPasswordData(keyType);

					JObject SendData = new JObject {
						{ "DeviceAddr", DeviceAddr },
						{ "Epoint", 200 },
						{ "Cluster_ID", 0xFC01 },
						{ "Command", 0 },
						{ "Data", new JObject {
							{ "PassData",keyPassword }
						}}
					};
					Gateway.Send("ClientDataPassthrough", SendData.ToString(), false);
				}
				catch
				{
				}
				var time = DateTime.Now;
				while ((DateTime.Now - time).TotalMilliseconds < 9000)
				{
					await Task.Delay(10);
					// Any non-null result ends the wait, including an error reply, whose
					// keyPassword is null and so makes GetkeyPassword return 0.
					if (result != null) break;
				}
				if ((DateTime.Now - time).TotalMilliseconds > WaitReceiveDataTime)
				{
					result = new KeyPasswordInfo
					{
						errorMessageBase = " 回复超时，请重新操作"
					};
				}
				Gateway.Actions -= notifyCallback;
                CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString(), true);
				return result;
			});
		}


		/// <summary>
		/// keyType 0 gives "0560040101" followed by "00". Values above 255 or below 0 give more
		/// than two hex digits, match no case and leave the key type empty.
		/// </summary>
		private String KeyPasswordData(Int32 keyType)
		{
			String command = "";//最后返回的指令
			String length = "05";//长度
			String commandId = "60";//固定值
			String endpoint = "04";//固定值
			String clusterId = "01";//固定值
			String commandLength = "01";//命令长度
			String keyTypeStr = "";
			try
			{
				StringBuilder keyTypesb = new StringBuilder();
				String v = Convert.ToString(keyType, 16);
				switch(v.Length)
				{
					case 1:
						keyTypeStr = "0" + v;
						break;
					case 2:
						keyTypeStr = v;
						break;
				}
				keyTypesb.Append(keyTypeStr.ToString().ToUpper());
				command = length + commandId + endpoint + clusterId + commandLength + keyTypesb;
			}
			catch
			{ }
			return command;
		}
		#endregion

		#region 0551 获取门锁用户类型
		[Serializable]
		public class DoorlockUserInfo
		{
			public String errorMessageBase;
			public CommonDevice.ErrorResponData errorResponData;
			public DoorLockUserDetailData doorLockUserDetailData;
		}

		/// <summary>
		/// One instance is shared by all "0452" frames of a call. UserObjList accumulates users
		/// from every frame, while userType, totalNum and currentNum reflect the latest frame.
		/// </summary>
		public class DoorLockUserDetailData
		{
			public Int32 userType;
			public Int32 totalNum;
			public Int32 currentNum;
			public List<UserObj> UserObjList = new List<UserObj>();
		}

		public class UserObj
		{
			public Int32 UserType;
			public Int32 UserId;
		}

		/// <summary>
		/// Requests the user list and collects "0452" frames until a frame's currentNum equals its
		/// totalNum, or until 3000 ms pass without a new frame. Error topics are not handled, and
		/// with no frame at all the method returns null rather than a timeout object.
		/// </summary>
		public async Task<DoorlockUserInfo> GetDoorlockUserInfoAsync()
		{
			DoorlockUserInfo result = null;
			// currentNum starts at -1 and totalNum at 0, so the loop's equality test cannot pass
			// before a frame has been parsed.
			Int32 totalNum = 0, currentNum = -1;
			DoorLockUserDetailData doorLockUserDetailData = new DoorLockUserDetailData { };

			if (Gateway == null)
			{
				result = new DoorlockUserInfo
				{
					errorMessageBase = "当前没有网关",
				};
				return result;
			}

			return await Task.Run(async () =>
			{
				DateTime dtFrom = DateTime.Now;
				Action<String, String> notifyCallback = (topic, message) =>
				{
					var funcName = topic.Split('/')[0];
					JObject obj = JObject.Parse(message);
					if (topic == funcName + "/ZbDataPassthrough")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(obj["Data"].ToString());
						if (respondObject != null && respondObject.PassData != null)
						{
							var reply = respondObject.PassData;
							// Sixteen characters are the header plus the userType, totalNum and
							// currentNum bytes; shorter frames are skipped.
							if (reply.Length < 16) return;
							var command = reply[4] + "" + reply[5] + "" + reply[2] + "" + reply[3];
							if (command == "0452")
							{
								// The first byte counts the bytes after itself, so the frame spans
								// 2 + 2 × count characters. Count 0x0B means 24 characters, of
								// which 8 are user data; a frame shorter than its count says is
								// dropped.
								var replyLength = 2 + 2 * Convert.ToInt32(reply[0] + "" + reply[1], 16);
								if (replyLength > reply.Length) return;
								// Each accepted frame restarts the 3000 ms window, so a long list
								// may take several windows.
								dtFrom = DateTime.Now;
								var userDataLength = replyLength - 16;
								List<String> userDataList = new List<String> { };
								// Copies one character at a time, so each entry is a single hex
								// digit and each user takes four entries. Digits left over after
								// the last full group of four are ignored.
								for (Int32 index = 0; index < userDataLength; index++)
								{
									userDataList.Add(reply[16 + index] + "");
								}
								for (Int32 i = 0; i < userDataList.Count / 4; i++)
								{
									Int32 offset = 4 * i;
									UserObj userObj = new UserObj();
									// The third digit alone is the user type; the fourth, first
									// and second digits form a three-digit id. "3412" gives type 1
									// and id 0x234 = 564.
									userObj.UserType = Convert.ToInt32(userDataList[offset + 2], 16);
									userObj.UserId = Convert.ToInt32(userDataList[offset + 3] + userDataList[offset] + userDataList[offset + 1], 16);
									doorLockUserDetailData.UserObjList.Add(userObj);
								}

								doorLockUserDetailData.userType = Convert.ToInt32(reply[10] + "" + reply[11], 16);
								doorLockUserDetailData.totalNum = Convert.ToInt32(reply[12] + "" + reply[13], 16);
								doorLockUserDetailData.currentNum = Convert.ToInt32(reply[14] + "" + reply[15], 16);
								totalNum = doorLockUserDetailData.totalNum;
								currentNum = doorLockUserDetailData.currentNum;

								result = new DoorlockUserInfo
								{
									doorLockUserDetailData = doorLockUserDetailData
								};
								CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0451_" + topic, true);
							}
						}
					}
				};
                Gateway.Actions += notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString(), true);
				try
				{
					var keyPassword = DoorlockUserData();

					JObject SendData = new JObject {
						{ "DeviceAddr", DeviceAddr },
						{ "Epoint", 200 },
						{ "Cluster_ID", 0xFC01 },
						{ "Command", 0 },
						{ "Data", new JObject {
							{ "PassData",keyPassword }
						}}
					};
					Gateway.Send("ClientDataPassthrough", SendData.ToString(), false);
				}
				catch
				{
				}
				// Polls every 100 ms against dtFrom, which the callback moves forward on each
				// frame.
				while ((DateTime.Now - dtFrom).TotalMilliseconds < 3000)
				{
					await Task.Delay(100);
					if (totalNum == currentNum)
					{
						break;
					}
				}
				Gateway.Actions -= notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString(), true);
				return result;
			});

		}





		/// <summary>
		/// Always asks from start number "01", giving "0551040101" followed by "01".
		/// </summary>
		private String DoorlockUserData()
		{
			String command = "";//最后返回的指令
			String length = "05";//长度
			String commandId = "51";//固定值
			String endpoint = "04";//固定值
			String clusterId = "01";//固定值
			String commandLength = "01";//命令长度
			String startNum = "01";

			try
			{
				command = length + commandId + endpoint + clusterId + commandLength + startNum;
			}
			catch
			{ }
			return command;
		}
		#endregion

		#region 0505 音量设置
		/// <summary>
		/// volumeResponseData.command keeps the reply's first payload byte as text; value is the
		/// second byte parsed from hex.
		/// </summary>
		[Serializable]
		public class VolumeResponseAllData
		{
			public String errorMessageBase;
			public CommonDevice.ErrorResponData errorResponData;
			public VolumeResponseData volumeResponseData;
		}
		[Serializable]
		public class VolumeResponseData
		{
			public String command = "";
			public Int32 value = -1;
		}

		/// <summary>
		/// Reads the volume by sending VolumeData(-1), whose payload is "AA", and waits for a
		/// 14-character "0456" reply. An error reply does not end the wait, since the loop needs
		/// volumeResponseData; after 9000 ms the timeout result replaces it.
		/// </summary>
		public async Task<VolumeResponseAllData> GetVolumeAsync()
		{
			VolumeResponseAllData result = null;
			if(Gateway == null)
			{
				result = new VolumeResponseAllData
				{
					errorMessageBase = "当前没有网关",
				};
				return result;
			}

			return await Task.Run(async () =>
			{
				Action<String, String> notifyCallback = (topic, message) =>
				{
					var funcName = topic.Split('/')[0];
					JObject obj = JObject.Parse(message);
					if (topic == funcName + "/Error_Respon")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new VolumeResponseAllData
							{
								errorMessageBase = "网关错误回复，且数据是空"
							};
						}
						else
						{
							result = new VolumeResponseAllData
							{
								errorResponData = respondObject,
								errorMessageBase = CommonDevice.ErrorMess(respondObject.Error)
							};
						}
					}

					if (topic == funcName + "/ZbDataPassthrough")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new VolumeResponseAllData
							{
								errorMessageBase = "网关返回的数据为空"
							};
							return;
						}

						if (respondObject != null && respondObject.PassData != null)
						{
							var reply = respondObject.PassData;
							if (reply.Length == 14)
							{
								var command = reply[4] + "" + reply[5] + "" + reply[2] + "" + reply[3];
								if (command == "0456")
								{
									VolumeResponseData defaultControlResponseData = new VolumeResponseData();
									// Only the single payload byte at 10–11 is kept, so no byte
									// swap is applied here, unlike the four-character commands in
									// acknowledgements.
									defaultControlResponseData.command = reply[10] + "" + reply[11];
									defaultControlResponseData.value = Convert.ToInt32(reply[12] + "" + reply[13], 16);

									result = new VolumeResponseAllData
									{
										volumeResponseData = defaultControlResponseData
									};
									CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0456_" + topic, true);
								}
							}
						}
					}
				};
                Gateway.Actions += notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString(), true);
				try
				{
					var keyPassword = VolumeData(-1);

					JObject SendData = new JObject {
					{ "DeviceAddr", DeviceAddr },
					{ "Epoint", 200 },
					{ "Cluster_ID", 0xFC01 },
					{ "Command", 0 },
					{ "Data", new JObject {
					{ "PassData",keyPassword }
					}}
				};
					Gateway.Send("ClientDataPassthrough", SendData.ToString(), false);
				}
				catch
				{
				}
				var time = DateTime.Now;
				while ((DateTime.Now - time).TotalMilliseconds < 9000)
				{
					await Task.Delay(10);
					if (result != null && result.volumeResponseData != null) break;
				}
				if ((DateTime.Now - time).TotalMilliseconds > 9000)
				{
					result = new VolumeResponseAllData
					{
						errorMessageBase = " 回复超时，请重新操作"
					};
				}
				Gateway.Actions -= notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString(), true);
				return result;
			});
		}


		/// <summary>
		/// Sends VolumeData(comandValue) and waits for a "0002" acknowledgement naming 0455. As in
		/// GetVolumeAsync, an error reply alone does not stop the 9000 ms wait.
		/// </summary>
		public async Task<DefaultControlResponseAllData> SetVolumeAsync(Int32 comandValue)
		{
			DefaultControlResponseAllData result = null;
			if (Gateway == null)
			{
				result = new DefaultControlResponseAllData
				{
					errorMessageBase = "当前没有网关",
				};
				return result;
			}

			return await Task.Run(async () =>
			{
				Action<String, String> notifyCallback = (topic, message) =>
				{
					var funcName = topic.Split('/')[0];
					JObject obj = JObject.Parse(message);
					if (topic == funcName + "/Error_Respon")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new DefaultControlResponseAllData
							{
								errorMessageBase = "网关错误回复，且数据是空"
							};
						}
						else
						{
							result = new DefaultControlResponseAllData
							{
								errorResponData = respondObject,
								errorMessageBase = CommonDevice.ErrorMess(respondObject.Error)
							};
						}
					}

					if (topic == funcName + "/ZbDataPassthrough")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new DefaultControlResponseAllData
							{
								errorMessageBase = "网关返回的数据为空"
							};
							return;
						}

						if (respondObject != null && respondObject.PassData != null)
						{
							var reply = respondObject.PassData;
							if (reply.Length == 16)
							{
								var command = reply[4] + "" + reply[5] + "" + reply[2] + "" + reply[3];
								if (command == "0002")
								{
									DefaultControlResponseData defaultControlResponseData = new DefaultControlResponseData();
									defaultControlResponseData.command = reply[12] + "" + reply[13] + "" + reply[10] + "" + reply[11];
                                    defaultControlResponseData.status = Convert.ToInt32(reply[14] + "" + reply[15], 16);

                                    if (defaultControlResponseData.command == "0455")
									{
                                        result = new DefaultControlResponseAllData
                                        {
                                            defaultControlResponseData = defaultControlResponseData
                                        };
                                        CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0455_" + topic, true);
                                    }
								}
							}
						}
					}
				};
                Gateway.Actions += notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString(), true);
				try
				{
					var keyPassword = VolumeData(comandValue);

					JObject SendData = new JObject {
					{ "DeviceAddr", DeviceAddr },
					{ "Epoint", 200 },
					{ "Cluster_ID", 0xFC01 },
					{ "Command", 0 },
					{ "Data", new JObject {
					{ "PassData",keyPassword }
					}}
				};
					Gateway.Send("ClientDataPassthrough", SendData.ToString(), false);
				}
				catch
				{
				}
				var time = DateTime.Now;
				while ((DateTime.Now - time).TotalMilliseconds < 9000)
				{
					await Task.Delay(10);
					if (result != null && result.defaultControlResponseData != null) break;
				}
				if ((DateTime.Now - time).TotalMilliseconds > 9000)
				{
					result = new DefaultControlResponseAllData
					{
						errorMessageBase = " 回复超时，请重新操作"
					};
				}
				Gateway.Actions -= notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString(), true);
				return result;
			});
		}


		/// <summary>
		/// Values of 1 and above become uppercase hex padded to two digits (10 gives "0A"). -1
		/// becomes "AA", the read request used by GetVolumeAsync, and 0 becomes "EB". Any other
		/// negative value leaves the payload empty.
		/// </summary>
		public String VolumeData(Int32 comandValue)
		{
			String command = "";//最后返回的指令
			String length = "05";//长度
			String commandId = "55";//固定值
			String endpoint = "04";//固定值
			String clusterId = "01";//固定值
			String commandLength = "01";//命令长度
			String comand = "";
			try
			{
				if (comandValue >= 1)
				{
					comand = Convert.ToString(comandValue, 16).ToUpper();
					if (comand.Length == 1)
					{
						comand = "0" + comand;
					}
				}
				else if (comandValue == -1)
				{
					comand = "AA";
				}
				else if (comandValue == 0)
				{
					comand = "EB";
				}

				command = length + commandId + endpoint + clusterId + commandLength + comand;
			}
			catch (Exception e1)
			{
				String a = e1.Message;
			}
			return command;
		}
		#endregion

		#region 0507 常开模式读取和设置

		/// <summary>
		/// Each value equals the payload byte OpenModeData writes for it: NormallyOpen 0x12 is sent
		/// as "12".
		/// </summary>
		public enum SwitchMode
		{
			Obtain = 0x10,
			NormallyOpen = 0x12,
			NormallyClose = 0x13
		}

		[Serializable]
		public class OpenModeResponseAllData
		{
			public String errorMessageBase;
			public CommonDevice.ErrorResponData errorResponData;
			public String command;
		}

		/// <summary>
		/// Sends the Obtain frame and accepts a 12-character "0458" reply, storing characters 10–11
		/// as command without interpreting them. Any error reply also ends the wait, since the loop
		/// stops on any non-null result.
		/// </summary>
		public async Task<OpenModeResponseAllData> ReadNormallyOpenModeFuncAsync()
		{
			OpenModeResponseAllData result = null;
			if(Gateway == null)
			{
				result = new OpenModeResponseAllData
				{
					errorMessageBase = "当前没有网关",
				};
				return result;
			}

			return await Task.Run(async () =>
			{
				Action<String, String> notifyCallback = (topic, message) =>
				{
					var funcName = topic.Split('/')[0];
					JObject obj = JObject.Parse(message);

					if (topic == funcName + "/Error_Respon")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new OpenModeResponseAllData
							{
								errorMessageBase = "网关错误回复，且数据是空"
							};
						}
						else
						{
							result = new OpenModeResponseAllData
							{
								errorResponData = respondObject,
								errorMessageBase = CommonDevice.ErrorMess(respondObject.Error)
							};
						}
					}

					if (topic == funcName + "/ZbDataPassthrough")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new OpenModeResponseAllData
							{
								errorMessageBase = "网关返回的数据为空"
							};
							return;
						}

						if (respondObject != null && respondObject.PassData != null)
						{
							var reply = respondObject.PassData;
							if (reply.Length == 12)
							{
								var command = reply[4] + "" + reply[5] + "" + reply[2] + "" + reply[3];
								if (command == "0458")
								{
									result = new OpenModeResponseAllData();
									result.command = reply[10] + "" + reply[11];

									CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0457_" + topic, true);
								}
							}
						}
					}
				};
                Gateway.Actions += notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString(), true);
				try
				{
					var keyPassword = OpenModeData(SwitchMode.Obtain);

					JObject SendData = new JObject {
					{ "DeviceAddr", DeviceAddr },
					{ "Epoint", 200 },
					{ "Cluster_ID", 0xFC01 },
					{ "Command", 0 },
					{ "Data", new JObject {
					{ "PassData",keyPassword }
					}}
				};
					Gateway.Send("ClientDataPassthrough", SendData.ToString(), false);
				}
				catch
				{
				}
				var time = DateTime.Now;
				while ((DateTime.Now - time).TotalMilliseconds < 9000)
				{
					await Task.Delay(10);
					if (result != null) break;
				}
				if ((DateTime.Now - time).TotalMilliseconds > 9000)
				{
					result = new OpenModeResponseAllData
					{
						errorMessageBase = " 回复超时，请重新操作"
					};
				}
				Gateway.Actions -= notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString(), true);
				return result;
			});
		}

		/// <summary>
		/// Chooses NormallyOpen or NormallyClose from the flag and waits for a "0002"
		/// acknowledgement naming 0457. An error reply does not end the wait early.
		/// </summary>
		public async Task<DefaultControlResponseAllData> SetNormallyOpenModeFuncAsync(Boolean IsNormallyOpenMode)
		{
			DefaultControlResponseAllData result = null;
			if (Gateway == null)
			{
				result = new DefaultControlResponseAllData
				{
					errorMessageBase = "当前没有网关",
				};
				return result;
			}

			return await Task.Run(async () =>
			{
				Action<String, String> notifyCallback = (topic, message) =>
				{
					var funcName = topic.Split('/')[0];
					JObject obj = JObject.Parse(message);
					if (topic == funcName + "/Error_Respon")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new DefaultControlResponseAllData
							{
								errorMessageBase = "网关错误回复，且数据是空"
							};
						}
						else
						{
							result = new DefaultControlResponseAllData
							{
								errorResponData = respondObject,
								errorMessageBase = CommonDevice.ErrorMess(respondObject.Error)
							};
						}
					}

					if (topic == funcName + "/ZbDataPassthrough")
					{
						var respondObject = Newtonsoft.Json.JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(obj["Data"].ToString());
						if (respondObject == null)
						{
							result = new DefaultControlResponseAllData
							{
								errorMessageBase = "网关返回的数据为空"
							};
							return;
						}

						if (respondObject != null && respondObject.PassData != null)
						{
							var reply = respondObject.PassData;
							if (reply.Length == 16)
							{
								var command = reply[4] + "" + reply[5] + "" + reply[2] + "" + reply[3];
								if (command == "0002")
								{
									DefaultControlResponseData defaultControlResponseData = new DefaultControlResponseData();
									defaultControlResponseData.command = reply[12] + "" + reply[13] + "" + reply[10] + "" + reply[11];
                                    defaultControlResponseData.status = Convert.ToInt32(reply[14] + "" + reply[15], 16);

                                    if (defaultControlResponseData.command == "0457")
									{
                                        result = new DefaultControlResponseAllData
                                        {
                                            defaultControlResponseData = defaultControlResponseData
                                        };
                                        CommonDevice.DebugPrintLog("UI收到通知后的主题_command:0457_" + topic, true);
                                    }
								}
							}
						}
					}
				};
                Gateway.Actions += notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString(), true);
				try
				{
					var keyPassword = "";
					if (IsNormallyOpenMode)
					{
						keyPassword = OpenModeData(SwitchMode.NormallyOpen);
					}
					else
					{
						keyPassword = OpenModeData(SwitchMode.NormallyClose);
					}

					JObject SendData = new JObject {
					{ "DeviceAddr", DeviceAddr },
					{ "Epoint", 200 },
					{ "Cluster_ID", 0xFC01 },
					{ "Command", 0 },
					{ "Data", new JObject {
					{ "PassData",keyPassword }
					}}
				};
					Gateway.Send("ClientDataPassthrough", SendData.ToString(), false);
				}
				catch
				{
				}
				var time = DateTime.Now;
				while ((DateTime.Now - time).TotalMilliseconds < 9000)
				{
					await Task.Delay(10);
					if (result != null && result.defaultControlResponseData != null) break;
				}
				if ((DateTime.Now - time).TotalMilliseconds > 9000)
				{
					result = new DefaultControlResponseAllData
					{
						errorMessageBase = " 回复超时，请重新操作"
					};
				}
				Gateway.Actions -= notifyCallback;
				CommonDevice.DebugPrintLog("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString(), true);
				return result;
			});
		}


		/// <summary>
		/// Obtain gives "0557040101" followed by "10". Every SwitchMode value has a case, so
		/// openModeData is always filled for defined values.
		/// </summary>
		public String OpenModeData(SwitchMode switchMode)
		{
			String command = "";//最后返回的指令
			String length = "05";//长度
			String commandId = "57";//固定值
			String endpoint = "04";//固定值
			String clusterId = "01";//固定值
			String commandLength = "01";//命令长度
			String openModeData = "";
			try
			{
				switch(switchMode)
				{
					case SwitchMode.Obtain:
						openModeData = "10";
						break;
					case SwitchMode.NormallyOpen:
						openModeData = "12";
						break;
					case SwitchMode.NormallyClose:
						openModeData = "13";
						break;
				}
				command = length + commandId + endpoint + clusterId + commandLength + openModeData;
			}
			catch(Exception e1)
			{
				String a = e1.Message;
			}
			return command;
		}
		#endregion

		#region 枚举
		/// <summary>
		/// 门锁回复的控制状态(defaultControlResponseData.status)
		/// </summary>
		public enum DoorLockControllStatus
		{
			Success = 0,
			Verifying = 2
		}

		/// <summary>
		/// These numbers are not the bytes on the wire. FreezeAccountData and SetUserAccessData map
		/// them: DisEnable 2 becomes "20" and EnableMoreUsers 6 becomes "31".
		/// </summary>
		public enum AccessType
		{
			DelAllUsers = 0,
			DelCurrentUser = 1,
			DisEnable = 2,
			Enable = 3,
			DelMoreUsers = 4,
			DisEnableMoreUsers = 5,
			EnableMoreUsers = 6
		}

		public enum KeypadEventDescription
		{
			UnknownEvent = 0,
			LockSuccessEvent = 1,
			UnlockSuccessEvent = 2,
			LockInvalidPinEvent = 3,
			LockInvalidScheduleEvent = 4,
			UnlockInvalidPinEvent = 5,
			UnlockInvalidScheduleEvent = 6,
			NonAccess = 15
		}

		/// <summary>
		/// The invalid-PIN and invalid-schedule names here use 7–10, where the keypad and RF enums
		/// use 3–6 for the same names.
		/// </summary>
		public enum ManualEventDescription
		{
			UnknownEvent = 0,
			ThumbturnLockEvent = 1,
			UnlockSuccessEvent = 2,
			LockInvalidPinEvent = 7,
			LockInvalidScheduleEvent = 8,
			UnlockInvalidPinEvent = 9,
			UnlockInvalidScheduleEvent = 10,
			ScheduleLockEvent = 11,
			ScheduleUnlockEvent = 12,
			ManualLockEvent = 13,
			ManualUnlockEvent = 14
		}

		/// <summary>
		/// RemoteControlAsync compares the event source with 1, which is RF in this enum.
		/// </summary>
		public enum OperationEventSoure
		{
			Keypad = 0,
			RF = 1,
			Manual = 2,
			RFID = 3,
			Fingerprint = 15,
			Indeterminate = 255
		}

		public enum RfEventDescription
		{
			UnknownEvent = 0,
			LockSuccessEvent = 1,
			UnlockSuccessEvent = 2,
			LockInvalidPinEvent = 3,
			LockInvalidScheduleEvent = 4,
			UnlockInvalidPinEvent = 5,
			UnlockInvalidScheduleEvent = 6
		}

		public enum RfidEventDescription
		{
			UnknownEvent = 0,
			LockSuccessEvent = 1,
			UnlockSuccessEvent = 2,
			LockInvalidRfidIdEvent = 3,
			LockInvalidScheduleEvent = 4,
			UnlockInvalidRfidIdEvent = 5,
			UnlockInvalidScheduleEvent = 6
		}
		#endregion
	}
}
