/*
 * Models one ZigBee gateway and carries JSON and binary MQTT traffic between the app and it,
 * through a per-gateway local broker connection or a cloud broker connection shared by all
 * gateways. Most request methods add a listener to the instance's Actions delegate, publish
 * through Send, poll every 10 ms until the listener stores a result or the wait runs out, then
 * remove the listener. Both receive handlers decrypt where needed, rebuild a "gatewayId/..." topic
 * and call ReceiveMessage. ReceiveMessage finds the gateway in GateWayList, fires its Actions and
 * routes reports to ReportAction and StatusList. Local AES encryption is switched on by SendAesKey
 * once the gateway accepts the key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ZigBee.Common;
using System.Threading.Tasks;
using Shared.Common;
using System.Threading;
using Shared.Phone.UserCenter;
using MQTTnet;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using Newtonsoft.Json.Serialization;
using Shared.Common.ResponseEntity;
using System.Buffers;
using static ZigBee.Device.CommonDevice;

namespace ZigBee.Device
{
    /// <summary>
    /// Members split into per-instance state (local MQTT client, password, listeners, download
    /// buffer) and static state that every gateway shares (remote MQTT client, IsRemote,
    /// GateWayList, the cloud key table). ReSave serializes the instance with Json.NET, so public
    /// instance members marked JsonIgnore, such as the connection flag and the delegates, stay out
    /// of the saved file.
    /// </summary>
    [Serializable]
    public  class ZbGateway : ZbGatewayData
    {
        #region properties
        /// <summary>
        /// Observers that UpdateDeviceInfo calls in list order for every device report. Readonly
        /// fixes only the list reference, so entries can still be added or removed while reports
        /// arrive.
        /// </summary>
        public static readonly List<IStatus> StatusList = new List<IStatus>();
        /// <summary>
        /// Holds gateways of every home, not only the current one, which is why MainGateWay and the
        /// main-gateway election filter by HomeId. ReceiveMessage resolves each incoming topic's
        /// first segment against GwId here; a gateway missing from this list gets no Actions,
        /// ReportAction or download handling.
        /// </summary>
        [JsonIgnore]
        public static List<ZbGateway> GateWayList = new List<ZbGateway>();
        /// <summary>
        /// Scans the current home's gateways in list order and returns the first one flagged
        /// IsMainGateWay. If none is flagged it returns the last gateway of the home, and null when
        /// the home has none. Example: [A, B(main), C] in the current home gives B; [A, C] with no
        /// flag gives C.
        /// </summary>
        [JsonIgnore]
        public static ZbGateway MainGateWay
        {
            get
            {
                ZbGateway zbGateway = null;
                for (int i = 0; i < GateWayList.Count; i++)
                {
                    if (GateWayList[i].HomeId == Config.Instance.HomeId)
                    {
                        zbGateway = GateWayList[i];
                        if (zbGateway.IsMainGateWay)
                        {
                            break;
                        }
                    }
                }
                return zbGateway;
            }
        }
        /// <summary>
        /// Cleared when the cloud answers StateCode NotAllowRemoteCtrl while broker details are
        /// fetched. From then on StartRemoteMqtt and initGateWayBaseInfomation return at once, so
        /// remote mode stays off unless the flag is set back.
        /// </summary>
        [JsonIgnore]
        public static bool AllowRemoteCtrl = true;
        /// <summary>
        /// Single switch for all gateways. When true, Send routes every publish through the cloud
        /// client and SendRemoteMsg, and the remote receive handler passes ordinary gateway topics
        /// on. A successful local connect clears it, and the BeMainGw_Report handling in
        /// ReceiveMessage runs only while it is true.
        /// </summary>
        public static bool IsRemote;
        /// <summary>
        /// Created once per process and used as the client id of every instance's local MQTT
        /// connection, so all local connections present the same id.
        /// </summary>
        private static Guid currentGuid = Guid.NewGuid();
        /// <summary>
        /// Name of the file ReSave writes, built from the enum name and the gateway id; GwId "A1"
        /// gives "Gateway_ZbGateway_A1".
        /// </summary>
        [JsonIgnore]
        public string FilePath
        {
            get
            {
                string path = "Gateway_" + DeviceType.ZbGateway.ToString() + "_" + GwId;
                return path;
            }
        }
        /// <summary>
        /// Reply timeout in milliseconds used by most request methods: 10000 while the shared cloud
        /// client is connected, otherwise 3000. It follows the cloud client's connection state, not
        /// IsRemote, and the polling loops read it again on every pass.
        /// </summary>
        [JsonIgnore]
        public int WaitReceiveDataTime
        {
            get
            {
                if (RemoteMqttClient != null && RemoteMqttClient.IsConnected)
                {
                    return 10000;
                }
                return 3000;
            }
        }
        /// <summary>
        /// Local AES key, created lazily by the Password getter and marked JsonIgnore. Send and
        /// SendLocation read this field directly. It is filled by then because SendAesKey reads
        /// Password before IsEncry can turn true.
        /// </summary>
        private string password;
        /// <summary>
        /// 网关密碼
        /// </summary>
        [JsonIgnore]
        public string Password
        {
            get
            {
                // Value is the first 16 characters of a new Guid string in 8-4-4 form: eight hex
                // digits, a hyphen, four hex digits, a hyphen and two more hex digits. That gives
                // 14 hex digits and 2 hyphens. The value is fixed after the first read.
                if (password == null)
                {
                    password = Guid.NewGuid().ToString().Substring(0, 16);
                }
                return password;
            }
        }
        /// <summary>
        /// 是否加密
        /// </summary>
        [JsonIgnore]
        public bool IsEncry;
        /// <summary>
        /// RSA public key that SendAesKey uses to wrap Password before sending it. While it is
        /// null, SendAesKey does nothing and IsEncry keeps whatever value it has. IsEncry above
        /// decides whether local payloads are AES-encrypted in both directions.
        /// </summary>
        [JsonIgnore]
        public string PubKey;
        #endregion

        #region actions
        /// <summary>
        /// Report channel for unsolicited gateway messages. ReceiveMessage calls it with a key such
        /// as "DownloadFileProgress", "CordinatorUpgradePercent", "DeviceUpgradePercent",
        /// "VirtualDriveUpgrade", "GwReboot_Respon", one of the security report keys or
        /// "DeviceRequestAcUpdateData", paired with the parsed data or with the gateway itself.
        /// FileContentAction below receives raw FileTransfer/DownloadFile frames after they are
        /// appended to the download buffer.
        /// </summary>
        [JsonIgnore]
        public Action<string, object> ReportAction;
        /// <summary>
        /// 文件流输出
        /// </summary>
        [JsonIgnore]
        public Action<string, byte[]> FileContentAction;
        /// <summary>
        /// 接收到网关的数据后处理
        /// </summary>
        [JsonIgnore]
        public Action<string, string> GwResDataAction;
        /// <summary>
        /// Multicast listener chain. Every request method adds its own closure here, and
        /// ReceiveMessage invokes the whole chain with each decoded topic and payload from this
        /// gateway before any other routing. Because all pending requests share it, one
        /// Error_Respon reaches every request waiting at that moment. An exception in one listener
        /// also stops the rest of the chain for that message.
        /// </summary>
        [JsonIgnore]
        public Action<string, string> Actions;
        #endregion



        #region methods
        /// <summary>
        /// Queries the gateway's version details. Like most methods below, it runs in Task.Run,
        /// adds a listener, publishes, polls dataRes every 10 ms until a reply arrives or
        /// WaitReceiveDataTime passes, then removes the listener. The result holds getGwVersion, or
        /// the error reply with its mapped text, or only errorMessageBase when the data is empty or
        /// the wait timed out.
        /// </summary>
        public async Task<ZbGatewayData.GetGwVersionAllData> GetZbGwVersionInfoAsync()
        {
            ZbGatewayData.GetGwVersionAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.GetGwVersionAllData dataRes = null;


                // Runs on the MQTT receive path through ReceiveMessage for every message from this
                // gateway. Topics other than the two checked below are ignored, so unrelated
                // traffic during the wait neither ends nor disturbs it. Assigning dataRes is the
                // only signal the polling loop watches.
                Action<string, string> actionListener = (topic, message) =>
                {
                    // The id is cut from the topic itself, so the checks below compare only the
                    // suffix. ReceiveMessage has already limited calls to messages whose first
                    // segment is this gateway's GwId. Example: "G1/GetZbGwVersionRespon" yields
                    // "G1" and matches the second branch.
                    var gatewayId = topic.Split('/')[0];
                    // Parsing comes before the topic checks, so a payload that is not JSON throws
                    // here whatever its topic. The exception leaves the listener chain and is
                    // logged by ReceiveMessage, and this request keeps waiting.
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        // Error_Respon carries nothing that ties it to this request, so any error
                        // reply from the gateway during the wait completes this call. ErrorMess
                        // maps the numeric Error to the message text shown to the user.
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new ZbGatewayData.GetGwVersionAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.GetGwVersionAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error),
                            };
                        }
                    }
                    if (topic == gatewayId + "/" + "GetZbGwVersionRespon")
                    {
                        // A Data of JSON null deserializes to null and produces the empty-data
                        // result. The return keeps that result from being replaced by the success
                        // object below.
                        var getGwVersion = JsonConvert.DeserializeObject<ZbGatewayData.GetGwVersionData>(result["Data"].ToString());
                        if (getGwVersion == null)
                        {
                            dataRes = new ZbGatewayData.GetGwVersionAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                            return;
                        }
                        dataRes = new ZbGatewayData.GetGwVersionAllData()
                        {
                            getGwVersion = getGwVersion,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                // Attached before sending, so a reply that arrives right after the publish still
                // finds the listener.
                this.Actions += actionListener;
                DebugPrintLog("GetGwVersionData_Actions 启动_" + System.DateTime.Now.ToString());

                try
                {
                    // Request bodies share one shape: a Cluster_ID and Command pair, plus a Data
                    // object for commands that take arguments. This query sends Cluster_ID 0,
                    // Command 92 and no Data.
                    JObject payloadJObject = new JObject();
                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 92);
                    // Send is not awaited, so publishing overlaps the start of the wait. Send logs
                    // and swallows its own failures, so a failed publish ends as a timeout rather
                    // than an exception.
                    this.Send("GetZbGwVersion", payloadJObject.ToString());
                }
                catch
                {

                }
                // Elapsed time is measured from just after the publish call. The limit is read
                // again on each pass: 3000 ms normally, 10000 ms while the cloud client is
                // connected, so a connect or drop during the wait moves the deadline.
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                // Only a wait that ran past the limit gets the timeout result. A loop left early
                // by a reply has an elapsed time below the limit and keeps the reply.
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new ZbGatewayData.GetGwVersionAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                // Removal is needed because Actions is shared by every request on this gateway. A
                // listener left attached would keep parsing every later message for the life of
                // the instance.
                this.Actions -= actionListener;
                DebugPrintLog("GetGwVersionData_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;

        }
        /// <summary>
        /// Fetches the gateway's general info. It differs from the other queries: Error_Respon is
        /// not handled, JSON is parsed only for GetZbGwInfo_Respon, and no timeout object is built.
        /// The task therefore yields null when no reply arrives within WaitReceiveDataTime, and the
        /// main-gateway election in StartRemoteMqtt checks for that null.
        /// </summary>
        public async Task<ZbGatewayData.GetGwAllData> GetZbGwInfoAsync()
        {
            ZbGatewayData.GetGwAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.GetGwAllData data = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];

                    // Only this topic is parsed, so an Error_Respon from the gateway neither ends
                    // this wait nor can make this listener throw.
                    if (topic == gatewayId + "/" + "GetZbGwInfo_Respon")
                    {
                        var result = JObject.Parse(message);
                        var getGwData = JsonConvert.DeserializeObject<ZbGatewayData.GetGwData>(result["Data"].ToString());
                        if (getGwData == null)
                        {
                            data = new ZbGatewayData.GetGwAllData()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        data = new ZbGatewayData.GetGwAllData()
                        {
                            getGwData = getGwData,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("GetGwData_Actions 启动_" + System.DateTime.Now.ToString());

                JObject payloadJObject = new JObject();
                payloadJObject.Add("Cluster_ID", 0);
                payloadJObject.Add("Command", 95);
                // Cluster_ID 0, Command 95, no Data. Unlike most other requests, this publish is
                // not inside a try block.
                this.Send("GetZbGwInfo", payloadJObject.ToString());
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (data != null)
                    {
                        break;
                    }
                }
                this.Actions -= actionListener;
                DebugPrintLog("GetGwData_Actions 退出" + System.DateTime.Now.ToString());
                return data;
            });
            return dataRes;
        }

        /// <summary>
        /// Reads the gateway's MAC address data. Its request and reply topics have three segments
        /// ("&lt;gw&gt;/ZbGw/GetMac_Respon"), and the request uses Cluster_ID 64512, the same
        /// cluster as the channel commands. Errors, empty data and timeouts map to errorMessageBase
        /// as in the version query.
        /// </summary>
        public async Task<GetMacResponData> ReadMacAsync()
        {
            GetMacResponData dataRes = await Task.Run(async () =>
            {
                GetMacResponData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new GetMacResponData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };

                        }
                        else
                        {
                            dataRes = new GetMacResponData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    if (topic == gatewayId + "/ZbGw/GetMac_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var response = JsonConvert.DeserializeObject<MacAddrData>(result1["Data"].ToString());
                        if (response == null)
                        {
                            dataRes = new GetMacResponData()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };

                            return;
                        }
                        dataRes = new GetMacResponData()
                        {
                            macAddrData = response,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;

                Newtonsoft.Json.Linq.JObject payloadJObject = new Newtonsoft.Json.Linq.JObject();
                payloadJObject.Add("Cluster_ID", 64512);
                payloadJObject.Add("Command", 13);
                this.Send("ZbGw/GetMac", payloadJObject.ToString());
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new GetMacResponData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 网关重命名
        /// </summary>
        /// <param name="gwName"></param>
        public async Task<GwReNameAllData> GwReNameAsync(string gwName)
        {
            // Renames the gateway and waits for GwReName_Respon or Error_Respon. The name is
            // padded or cut to a 32-byte UTF-8 field before it goes into Data.GwName. A null name
            // makes GetBytes throw inside the try, so nothing is sent and the call ends with the
            // timeout result.
            ZbGatewayData.GwReNameAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.GwReNameAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);

                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new ZbGatewayData.GwReNameAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.GwReNameAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    if (topic == gatewayId + "/" + "GwReName_Respon")
                    {
                        var getGwReName = JsonConvert.DeserializeObject<ZbGatewayData.GwReNameData>(result["Data"].ToString());
                        if (getGwReName == null)
                        {
                            dataRes = new ZbGatewayData.GwReNameAllData()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        dataRes = new ZbGatewayData.GwReNameAllData()
                        {
                            gwReNameData = getGwReName,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("GwReName_Actions 启动" + System.DateTime.Now.ToString());
                try
                {
                    // Fixed 32-byte field: "Hall" becomes 4 bytes plus 28 zero bytes, and decoding
                    // keeps the zeros as 28 U+0000 characters in the string that is sent. A name
                    // longer than 32 bytes is cut at byte 32, which can split a multi-byte
                    // character so that it decodes as a replacement character.
                    byte[] dataBytes = new byte[32];
                    byte[] gwNameBytes = System.Text.Encoding.UTF8.GetBytes(gwName);
                    // The copy length is the smaller of 32 and the encoded length, so short names
                    // leave the rest of the buffer zero and long names never overrun it.
                    System.Array.Copy(gwNameBytes, 0, dataBytes, 0, 32 < gwNameBytes.Length ? 32 : gwNameBytes.Length);
                    gwName = System.Text.Encoding.UTF8.GetString(dataBytes);//驱动不会返回全是00数组数据，而是空的字符串
                    JObject payloadJObject = new JObject();
                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 91);

                    JObject jObject = new JObject();
                    jObject.Add("GwName", gwName);//如果要带转义字符需要double转义
               
                    payloadJObject.Add("Data", jObject);
                    this.Send("GwReName", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new ZbGatewayData.GwReNameAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("GwReName_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 设置房屋id
        /// </summary>
        /// <param name="homeId"></param>
        public async Task<GwSetHomeIdAllData> GwSetHomeIdAsync(string homeId)
        {
            // Binds the gateway to a home id and the account that owns it, waiting for
            // GwSetHomeId_Respon or Error_Respon. An empty homeId sends an empty AccountId too.
            // The request always goes through SendLocation, so it needs a live local connection;
            // without one nothing is published and the call ends with the timeout result.
            ZbGatewayData.GwSetHomeIdAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.GwSetHomeIdAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);

                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new ZbGatewayData.GwSetHomeIdAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };

                        }
                        else
                        {
                            dataRes = new ZbGatewayData.GwSetHomeIdAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error),
                            };
                        }
                    }
                    if (topic == gatewayId + "/" + "GwSetHomeId_Respon")
                    {
                        var getGwSetHomeId = JsonConvert.DeserializeObject<ZbGatewayData.GwSetHomeIdData>(result["Data"].ToString());
                        if (getGwSetHomeId == null)
                        {
                            dataRes = new ZbGatewayData.GwSetHomeIdAllData()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        dataRes = new ZbGatewayData.GwSetHomeIdAllData()
                        {
                            gwSetHomeIdData = getGwSetHomeId
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("GwReName_Actions 启动" + System.DateTime.Now.ToString());
                try
                {
                    // AccountId choice: an empty homeId gives an empty AccountId. Otherwise a user
                    // with AuthorityNo 1 sends their own Config Guid, and any other user sends the
                    // home's MainUserDistributedMark. Example: homeId "H1" with AuthorityNo 2
                    // sends the main user's mark.
                    string accountId = string.Empty;
                    if (homeId != string.Empty)
                    {
                        if (UserCenterResourse.UserInfo.AuthorityNo == 1)
                        {
                            accountId = Config.Instance.Guid;
                        }
                        else
                        {
                            accountId = Config.Instance.Home.MainUserDistributedMark;
                        }
                    }
                    JObject payloadJObject = new JObject();
                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 82);
                    JObject jObject = new JObject();
                    jObject.Add("HomeId", homeId);
                    jObject.Add("AccountId", accountId);

                    payloadJObject.Add("Data", jObject);
                    // SendLocation skips the IsRemote switch and the send-log file. Like Send
                    // elsewhere, it is not awaited here. The payload is passed as UTF-8 bytes
                    // because SendLocation has no string overload.
                    this.SendLocation("GwSetHomeId", System.Text.Encoding.UTF8.GetBytes(payloadJObject.ToString()));
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new ZbGatewayData.GwSetHomeIdAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("GwReName_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        
        /// <summary>
        /// 扫描添加新设备
        /// </summary>
        /// <param name="time"></param>
        public async void AddNewDeviceToGateway(int time = 3)
        {
            // Starts a device search, sending the duration as Data.Time (default 3), and does not
            // wait for any reply. The empty listener is added and removed around an un-awaited
            // Send, so it has no effect. As an async void method, callers cannot await it or see
            // its failures.
            await Task.Run(async () =>
            {
                Action<string, string> actionListener = (topic, message) =>
                {
                };
                this.Actions += actionListener;
                JObject payloadJObject = new JObject();
                payloadJObject.Add("Cluster_ID", 0);
                payloadJObject.Add("Command", 94);
                JObject jObject = new JObject();
                jObject.Add("Time", time);
                payloadJObject.Add("Data", jObject);
                this.Send("SearchNewDevice", payloadJObject.ToString());
                this.Actions -= actionListener;
            });
        }
        /// <summary>
        /// 復位協調器
        /// </summary>
        /// <param name="delAllInfo"></param>
        public void GwOperationReset(int delAllInfo)
        {
            // Sends a coordinator reset with Data.DelAllInfo and returns at once, synchronously;
            // no reply is awaited and the empty listener has no effect. Send is not awaited, so
            // the publish may still be in progress when this returns.
            Action<string, string> actionListener = (topic, message) =>
            {
            };
            this.Actions += actionListener;
            try
            {
                JObject payloadJObject = new JObject();
                payloadJObject.Add("Cluster_ID", 0);
                payloadJObject.Add("Command", 160);
                JObject jObject = new JObject();
                jObject.Add("DelAllInfo", delAllInfo);

                payloadJObject.Add("Data", jObject);
                this.Send("ZbGwOperation/Reset", payloadJObject.ToString());
            }
            catch
            {

            }
            this.Actions -= actionListener;
        }
        // <summary>
        /// 说明：Linux软件发送此帧后，2秒钟关闭网口，关闭Wi-Fi模块电源和串口电源，Linux软件收不到网关的响应，需要发送基于UDP协议的本地组播数据帧扫描局域网网关。(之前的网口复位逻辑，因不同平台和应用程序的网口自动管理机制不一样，说明需交由客户开发，故加此说明)
        /// 这个是linux网关的天线复位
        /// </summary>
        /// <returns></returns>
        public async Task<GwLinuxResetResponData> GwLinuxResetAsync()
        {
            // Asks a Linux gateway to reset and waits for GwLinuxReset_Respon, whose Data is a
            // bare integer copied into Result. An Error_Respon sets only errorMessageBase here and
            // does not keep errorResponData.
            GwLinuxResetResponData dataRes = await Task.Run(async () =>
            {
                GwLinuxResetResponData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];

                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new GwLinuxResetResponData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new GwLinuxResetResponData()
                            {
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };

                        }
                    }
                    if (topic == gatewayId + "/" + "GwLinuxReset_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        // Data is a bare number, not an object. A Data that cannot convert to int
                        // throws inside the listener, so the call waits out the timeout instead.
                        var gwLinuxReset = JsonConvert.DeserializeObject<int>(result1["Data"].ToString());
                        dataRes = new GwLinuxResetResponData()
                        {
                            Result = gwLinuxReset
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("GwLinuxReset Actions 启动" + System.DateTime.Now.ToString());

                try
                {
                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 84);
                    this.Send("GwLinuxReset", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new GwLinuxResetResponData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("GwLinuxReset Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        // <summary>
        /// 说明：Linux软件发送此帧后， Linux软件发送此帧后，2秒钟关闭网口，关闭Wi-Fi模块电源和串口电源，Linux软件收不到网关的响应，需要发送基于UDP协议的本地组播数据帧扫描局域网网关。(之前的网口复位逻辑，因不同平台和应用程序的网口自动管理机制不一样，说明需交由客户开发，故加此说明)
        /// 这个是linux网关的天线复位,也是虚拟驱动网关字节点重启
        /// <returns></returns>
        public async Task<GwRebootResponAllData> GwRebootAsync()
        {
            // Reboots the gateway and waits for GwReboot_Respon, whose Data is an integer.
            // ReceiveMessage also handles GwReboot_Respon and raises ReportAction
            // "GwReboot_Respon", so the same reply can reach both this call and any report
            // subscriber.
            GwRebootResponAllData dataRes = await Task.Run(async () =>
            {
                GwRebootResponAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];

                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new GwRebootResponAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                        else
                        {
                            dataRes = new GwRebootResponAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };

                        }
                    }
                    if (topic == gatewayId + "/" + "GwReboot_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        // Data is read as a bare integer here, while ReceiveMessage reads the same
                        // reply separately for ReportAction.
                        var gwReboot = JsonConvert.DeserializeObject<int>(result1["Data"].ToString());
                        dataRes = new GwRebootResponAllData()
                        {
                            Result = gwReboot
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("GwReboot Actions 启动" + System.DateTime.Now.ToString());

                try
                {
                    JObject payloadJObject = new JObject();
                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 83);
                    this.Send("GwReboot", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new GwRebootResponAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("GwReboot Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 保存网关
        /// </summary>
        /// <param name="imageName">备份的名称</param>
        /// <param name="imagePath">备份的路径</param>
        public async Task<SaveNVFileResponseAllData> SaveNVFile(string imageName, string imagePath)
        {
            // Asks the gateway to save a backup with Data.ImageName and Data.ImagePath (Command
            // 500) and waits for ZbGwOperation/SaveNVFile_Respon. Empty data, error replies and
            // timeouts map to errorMessageBase.
            SaveNVFileResponseAllData dataRes = await Task.Run(async () =>
            {
                SaveNVFileResponseAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new SaveNVFileResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new SaveNVFileResponseAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };

                        }
                    }
                    if (topic == gatewayId + "/" + "ZbGwOperation/SaveNVFile_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var saveNVFile = JsonConvert.DeserializeObject<ZbGatewayData.SaveNVFileResponseData>(result1["Data"].ToString());
                        if (saveNVFile == null)
                        {
                            dataRes = new SaveNVFileResponseAllData()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        dataRes = new SaveNVFileResponseAllData()
                        {
                            saveNVFileResponseData = saveNVFile,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("ZbGwOperation/SaveNVFile Actions 启动" + System.DateTime.Now.ToString());
                try
                {
                    JObject payloadJObject = new JObject();
                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 500);


                    JObject jObject = new JObject();
                    jObject.Add("ImageName", imageName);
                    jObject.Add("ImagePath", imagePath);

                    payloadJObject.Add("Data", jObject);
                    this.Send("ZbGwOperation/SaveNVFile", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new SaveNVFileResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("ZbGwOperation/SaveNVFile Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;

        }
        /// <summary>
        /// 恢复NV
        /// </summary>
        /// <param name="imageName">备份的名称</param>
        /// <param name="imagePath">备份的路径</param>
        public async Task<RestoreNVAllDtta> RestoreNV(string imageName, string imagePath)
        {
            // Counterpart of SaveNVFile. It sends the same ImageName and ImagePath pair with
            // Command 501, waits for ZbGwOperation/RestoreNV_Respon, and fills restoreNVDtta on
            // success.
            RestoreNVAllDtta dataRes = await Task.Run(async () =>
            {
                RestoreNVAllDtta dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new RestoreNVAllDtta()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new RestoreNVAllDtta()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };

                        }
                    }
                    if (topic == gatewayId + "/" + "ZbGwOperation/RestoreNV_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var restoreNV = JsonConvert.DeserializeObject<ZbGatewayData.RestoreNVDtta>(result1["Data"].ToString());
                        if (restoreNV == null)
                        {
                            dataRes = new RestoreNVAllDtta()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        dataRes = new RestoreNVAllDtta()
                        {
                            restoreNVDtta = restoreNV,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("ZbGwOperation/RestoreNV Actions 启动" + System.DateTime.Now.ToString());
                try
                {
                    JObject payloadJObject = new JObject();
                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 501);


                    JObject jObject = new JObject();
                    jObject.Add("ImageName", imageName);
                    jObject.Add("ImagePath", imagePath);

                    payloadJObject.Add("Data", jObject);
                    this.Send("ZbGwOperation/RestoreNV", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new RestoreNVAllDtta()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("ZbGwOperation/RestoreNV Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;

        }
        /// <summary>
        /// 获取网关网口频道号
        /// </summary>
        public async Task<GwGetChannelResponData> GetChannelAsync()
        {
            // Reads the channel number from Data.Channel of ZbGw/GetChannel_Respon. In a reply
            // without Data.Channel, the indexer returns null and ToString throws inside the
            // listener, so the call ends by timeout.
            GwGetChannelResponData dataRes = await Task.Run(async () =>
            {
                GwGetChannelResponData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);

                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new GwGetChannelResponData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new GwGetChannelResponData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };

                        }
                    }
                    if (topic == gatewayId + "/" + "ZbGw/GetChannel_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var getChannel = JsonConvert.DeserializeObject<int>(result1["Data"]["Channel"].ToString());
                        dataRes = new GwGetChannelResponData()
                        {
                            channel = getChannel
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("ZbGw/GetChannel Actions 启动" + System.DateTime.Now.ToString());
                try
                {
                    JObject payloadJObject = new JObject();
                    payloadJObject.Add("Cluster_ID", 64512);
                    payloadJObject.Add("Command", 8);
                    this.Send("ZbGw/GetChannel", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new GwGetChannelResponData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("ZbGw/GetChannel Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 修改网关网口频道
        /// </summary>
        /// <param name="channel"></param>
        public async Task<ChangeChannelResponAllData> ChangeChannelAsync(int channel)
        {
            // Sends the new channel as Data.Channel with Cluster_ID 64512, Command 9, and waits
            // for ZbGw/ChangeChannel_Respon. The value goes out unchecked here; the gateway's
            // reply or error is what reports the outcome.
            ZbGatewayData.ChangeChannelResponAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.ChangeChannelResponAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);

                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new ZbGatewayData.ChangeChannelResponAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.ChangeChannelResponAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };

                        }
                    }
                    if (topic == gatewayId + "/" + "ZbGw/ChangeChannel_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var changeChannel = JsonConvert.DeserializeObject<ZbGatewayData.ChangeChannelResponData>(result1["Data"].ToString());
                        if (changeChannel == null)
                        {
                            dataRes = new ZbGatewayData.ChangeChannelResponAllData()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        dataRes = new ZbGatewayData.ChangeChannelResponAllData()
                        {
                            changeChannelResponData = changeChannel,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                try
                {
                    JObject payloadJObject = new JObject();
                    payloadJObject.Add("Cluster_ID", 64512);
                    payloadJObject.Add("Command", 9);
                    JObject jObject = new JObject();
                    jObject.Add("Channel", channel);

                    payloadJObject.Add("Data", jObject);
                    this.Send("ZbGw/ChangeChannel", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new ZbGatewayData.ChangeChannelResponAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 透传命令
        /// </summary>
        /// <param name="deviceAddr"></param>
        /// <param name="devicePoint"></param>
        /// <param name="passData"></param>
        public async void ClientDataPassthrough(string deviceAddr, int devicePoint, string passData)
        {
            // Publishes one passthrough frame addressed by DeviceAddr and Epoint, with Cluster_ID
            // 64513 and Command 0, then returns. Nothing waits for a reply, and the empty listener
            // has no effect.
            await Task.Run(async () =>
            {
                Action<string, string> actionListener = (topic, message) =>
                {
                };
                this.Actions += actionListener;
                try
                {
                    JObject payloadJObject = new JObject();
                    payloadJObject.Add("DeviceAddr", deviceAddr);
                    payloadJObject.Add("Epoint", devicePoint);
                    payloadJObject.Add("Cluster_ID", 64513);
                    payloadJObject.Add("Command", 0);
                    this.Send("ClientDataPassthrough", payloadJObject.ToString());
                }
                catch
                {
                }
                this.Actions -= actionListener;
            });
        }
        /// <summary>
        /// 透传字节数据,读取面板的指示灯和背光亮度
        /// </summary>
        /// <param name="deviceAddr">设备地址</param>
        /// <param name="devicePoint">设备端点</param>
        /// <param name="dataLength">透传数据长度</param>
        /// <param name="passData">透传数据</param>
        public async Task<Panel.PanelSwitchLevelInfo> ClientDataPassthroughBytesAsync(string deviceAddr, int devicePoint, long dataLength, byte[] passData)
        {
            // Reads a panel's indicator and backlight levels with a raw passthrough frame. The
            // device lookup picks the gateway whose Actions hears the reply, while the frame is
            // published through this instance's Send.
            var myDevice = LocalDevice.Current.GetDevice(deviceAddr, devicePoint);
            Panel.PanelSwitchLevelInfo dataRes = null;
            // A device with no gateway returns the no-gateway message without sending anything or
            // attaching a listener.
            if (myDevice.Gateway == null)
            {
                dataRes = new Panel.PanelSwitchLevelInfo()
                {
                    errorMessageBase = "当前没有网关",
                };
                return dataRes;
            }
            var levelInfo = await Task.Run(async () =>
            {
                // Only a ZbDataPassthrough whose PassData is a 14-character string with command
                // "0407" ends the wait. Other passthrough traffic is ignored, while any
                // Error_Respon ends it.
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var jObject = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new Panel.PanelSwitchLevelInfo()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new Panel.PanelSwitchLevelInfo()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    if (topic == gatewayId + "/" + "ZbDataPassthrough")
                    {
                        var clientDataPassthrough = JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(jObject["Data"].ToString());
                        if (clientDataPassthrough == null)
                        {
                            dataRes = new Panel.PanelSwitchLevelInfo()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        if (clientDataPassthrough != null && clientDataPassthrough.PassData != null)
                        {
                            var data = clientDataPassthrough.PassData;
                            if (data.Length == 14)
                            {
                                // The command is assembled from character pairs 4-5 then 2-3.
                                // Example: PassData "FE070400003264" has "07" at chars 2-3 and
                                // "04" at chars 4-5, so the command is "0407".
                                var command = data[4].ToString() + data[5].ToString() + data[2].ToString() + data[3].ToString();
                                if (command == "0407")
                                {
                                    // Each level is a two-character hex pair. In the example,
                                    // chars 10-11 "32" give 50 for the indicator and chars 12-13
                                    // "64" give 100 for the backlight. A pair that is not hex
                                    // throws in the listener and the wait continues.
                                    var panelDirectionsLevel = Convert.ToInt32(data[10].ToString() + data[11].ToString(), 16);
                                    var panelBacklightLevel = Convert.ToInt32(data[12].ToString() + data[13].ToString(), 16);
                                    dataRes = new Panel.PanelSwitchLevelInfo()
                                    {
                                        panelDirectionsLevel = panelDirectionsLevel,
                                        panelBacklightLevel = panelBacklightLevel,
                                    };
                                    System.Console.WriteLine("UI收到通知后的主题_command:0406_" + topic);
                                }
                            }
                        }
                    }
                };
                // The listener goes on the device's gateway, which need not be this instance, and
                // is removed from that same gateway after the wait.
                myDevice.Gateway.Actions += actionListener;
                System.Console.WriteLine("ClientDataPassthrough_Actions 启动" + System.DateTime.Now.ToString());
                try
                {
                    // Frame layout: byte 0 is 0xFE, byte 1 the endpoint, bytes 2-9 the 8-byte
                    // address, bytes 10-11 the data length low byte first, then dataLength bytes
                    // of passData. Example: dataLength 4 gives a 16-byte frame.
                    var passBytes = new byte[12 + dataLength];
                    passBytes[0] = 0xFE;
                    passBytes[1] = Convert.ToByte(devicePoint);
                    int index = 0;
                    // Walks the 16-character hex address from its last pair to its first, so
                    // "0011223344556677" is stored as 77 66 55 44 33 22 11 00. An address shorter
                    // than 16 characters throws in Substring; the empty catch swallows it and
                    // nothing is sent.
                    for (int k = 14; k >= 0; k -= 2)
                    {
                        var addrByte = deviceAddr.Substring(k, 2);
                        passBytes[2 + index] = Convert.ToByte(string.Format("0x{0}", addrByte), 16);
                        index++;
                    }
                    // The length is stored low byte first: 300 gives 44 (300 % 256) then 1 (300 /
                    // 256). A length of 65536 or more overflows ToByte in the high byte and
                    // throws, which ends in the timeout result.
                    passBytes[10] = Convert.ToByte(dataLength % 256);
                    passBytes[11] = Convert.ToByte(dataLength / 256);
                    // passData must hold at least dataLength bytes. A shorter array makes
                    // Array.Copy throw and, as above, the frame is never sent.
                    Array.Copy(passData, 0L, passBytes, 12L, dataLength);
                    // Raw bytes go through the byte[] Send, which still AES-encrypts them when
                    // IsEncry is set. Awaiting here finishes the publish before the wait starts.
                    await this.Send("ClientDataPassthrough", passBytes);
                }
                catch
                {
                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new Panel.PanelSwitchLevelInfo()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                myDevice.Gateway.Actions -= actionListener;
                System.Console.WriteLine("ClientDataPassthrough_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return levelInfo;
        }
        /// <summary>
        /// 接收场景id
        /// </summary>
        /// <returns></returns>
        public async Task<PassthroughAllData> GetSceneNewIdAsync(int IsOn)
        {
            // Requests a new scene id with a Cluster_ID 64513, Command 1 passthrough and waits for
            // ZbDataPassthrough, whose Data is converted to a string. Any ZbDataPassthrough from
            // this gateway during the wait, or any Error_Respon, completes the call.
            ZbGatewayData.PassthroughAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.PassthroughAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new ZbGatewayData.PassthroughAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.PassthroughAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    if (topic == gatewayId + "/" + "ZbDataPassthrough")
                    {
                        var passData = JsonConvert.DeserializeObject<string>(result["Data"].ToString());
                        dataRes = new ZbGatewayData.PassthroughAllData()
                        {
                            passData = passData,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("ZbDataPassthrough_Actions 启动_" + System.DateTime.Now.ToString());
                try
                {
                    JObject payloadJObject = new JObject();
                    payloadJObject.Add("Cluster_ID", 64513);
                    payloadJObject.Add("Command", 1);
                    this.Send("ClientDataPassthrough", payloadJObject.ToString());
                }
                catch
                {
                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new ZbGatewayData.PassthroughAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("GetGwVersionData_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }

        /// <summary>
        /// 网关Linux软件升级
        // Result说明：
        // IsForce为0，Result返回0，网关Linux软件在升级则返回0x03；
        // IsForce为1，Result返回0，网关Linux软件在升级，此时会强制升级；
        // 升级失败时，Result返回0x01。
        // SaveChange取值含义：
        // 0：表示恢复出厂备份，此模式下，文件系统的各个文件夹除禁改文件夹和评估期文件外，都会还原为升级包所带的初始文件；
        // 1：表示保存升级，此模式下文件系统的各个文件除保存改动文件夹和评估期文件外，都会还原为升级包 所带的初始文件。
        /// </summary>
        /// <param name="imageName">升级文件名</param>
        public async Task<LinuxUpgradeAllData> LinuxUpgradeAsync(string imageName)
        {
            // Starts a Linux software upgrade with IsForce 0 and SaveChange 1 fixed. ImagePath is
            // "/tmp", the same folder DownloadFileAsync sends as DownloadPath. It waits a fixed 30
            // s for ZbGwOperation/LinuxUpgrade_Respon and copies Data.Result into Result.
            LinuxUpgradeAllData dataRes = await Task.Run(async () =>
            {
                LinuxUpgradeAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];

                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new LinuxUpgradeAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };

                        }
                        else
                        {
                            dataRes = new LinuxUpgradeAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };

                        }
                    }
                    if (topic == gatewayId + "/" + "ZbGwOperation/LinuxUpgrade_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        // Result is read from Data.Result. A reply without it throws in the
                        // listener, and the call ends after 30 s with the timeout text.
                        var response = JsonConvert.DeserializeObject<int>(result1["Data"]["Result"].ToString());
                        dataRes = new LinuxUpgradeAllData()
                        {
                            Result = response,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("ZbGwOperation/LinuxUpgrade_Actions 启动_" + System.DateTime.Now.ToString());
                try
                {


                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 503);
                    JObject jObject = new JObject();
                    jObject.Add("IsForce", 0);
                    jObject.Add("SaveChange", 1);
                    jObject.Add("ImageName", imageName);
                    jObject.Add("ImagePath", "/tmp");

                    payloadJObject.Add("Data", jObject);
                    this.Send("ZbGwOperation/LinuxUpgrade", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                // Fixed 30000 ms instead of WaitReceiveDataTime, whatever the connection.
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < 30 * 1000)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > 30 * 1000)
                {
                    dataRes = new LinuxUpgradeAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("ZbGwOperation/LinuxUpgrade_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }

        /// <summary>
        /// Nv升级
        /// </summary>
        /// <param name="imageName">升级文件名</param>
        public async Task<ZbGwOperationUpgradeAllData> UpgradeNVAsync(string imageName)
        {
            // Starts a coordinator NV upgrade with ImageName and ImagePath "/tmp" (Command 502),
            // waiting up to 30 s. The first ZbGwOperation/Upgrade_Respon is stored in the instance
            // field zbGwOperationUpgradeData and ends the wait. ReceiveMessage parses later
            // replies on that topic into the same field and reports them as
            // "CordinatorUpgradePercent", so progress keeps flowing after this returns.
            ZbGatewayData.ZbGwOperationUpgradeAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.ZbGwOperationUpgradeAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];

                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new ZbGatewayData.ZbGwOperationUpgradeAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.ZbGwOperationUpgradeAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };
                        }

                    }
                    if (topic == gatewayId + "/" + "ZbGwOperation/Upgrade_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        // The reply is stored on the instance, not only in the result, so the
                        // field that ReceiveMessage updates with later progress also holds this
                        // first reply.
                        this.zbGwOperationUpgradeData = JsonConvert.DeserializeObject<ZbGwOperationUpgradeData>(result1["Data"].ToString());
                        if (this.zbGwOperationUpgradeData == null)
                        {
                            dataRes = new ZbGatewayData.ZbGwOperationUpgradeAllData()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };

                            return;
                        }
                        dataRes = new ZbGatewayData.ZbGwOperationUpgradeAllData()
                        {
                            bGwOperationUpgradeData = this.zbGwOperationUpgradeData,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;

                DebugPrintLog("ZbGwOperation/Upgrade_Actions 启动_" + System.DateTime.Now.ToString());
                try
                {


                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 502);
                    JObject jObject = new JObject();
                    jObject.Add("ImageName", imageName);
                    jObject.Add("ImagePath", "/tmp");

                    payloadJObject.Add("Data", jObject);
                    this.Send("ZbGwOperation/Upgrade", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < 30 * 1000)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > 30 * 1000)
                {
                    dataRes = new ZbGatewayData.ZbGwOperationUpgradeAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("ZbGwOperation/Upgrade_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }

        /// <summary>
        /// 下载文件
        /// 
        /// </summary>
        /// <param name="distributedMark"></param>
        /// <param name="imageName"></param>
        public async Task<CommonDevice.DownloadFileResponAllData> DownloadFileAsync(string distributedMark, string imageName)
        {
            // Tells the gateway to fetch a file by DistributeMark into "/tmp" under FileName
            // (Command 6000) and waits up to 30 s for DownloadFile_Respon. Later progress arrives
            // as DownloadFile_Progress, which ReceiveMessage stores in
            // downloadFileProgressResponData and reports as "DownloadFileProgress".
            CommonDevice.DownloadFileResponAllData dataRes = await Task.Run(async () =>
            {
                CommonDevice.DownloadFileResponAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];

                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new CommonDevice.DownloadFileResponAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new CommonDevice.DownloadFileResponAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };
                        }

                    }
                    if (topic == gatewayId + "/" + "DownloadFile_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var response = JsonConvert.DeserializeObject<CommonDevice.DownloadFileResponData>(result1["Data"].ToString());
                        if (response == null)
                        {
                            dataRes = new CommonDevice.DownloadFileResponAllData()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        dataRes = new CommonDevice.DownloadFileResponAllData()
                        {
                            downloadFileResponData = response,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("DownloadFile_Actions 启动_" + System.DateTime.Now.ToString());
                try
                {

                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 6000);
                    JObject jObject = new JObject();
                    jObject.Add("DistributeMark", distributedMark);
                    jObject.Add("DownloadPath", "/tmp");
                    jObject.Add("FileName", imageName);

                    payloadJObject.Add("Data", jObject);
                    this.Send("DownloadFile", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < 30 * 1000)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > 30 * 1000)
                {
                    dataRes = new CommonDevice.DownloadFileResponAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("DownloadFile_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 查询当前虚拟驱动网关下的驱动文件版本信息
        /// </summary>
        /// <returns></returns>
        public async Task<CheckVDDriveCodeResponseAllData> CheckVDDriveCodeAsync()
        {
            // Queries the virtual-drive file versions (Command 505), waits for
            // VirtualDrive/CatDriveCode_Respon, and fills vDriveDriveCodeResponData on success.
            ZbGatewayData.CheckVDDriveCodeResponseAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.CheckVDDriveCodeResponseAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new ZbGatewayData.CheckVDDriveCodeResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.CheckVDDriveCodeResponseAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    if (topic == gatewayId + "/" + "VirtualDrive/CatDriveCode_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var data = JsonConvert.DeserializeObject<ZbGatewayData.VDriveDriveCodeResponData>(result1["Data"].ToString());
                        if (data == null)
                        {
                            dataRes = new ZbGatewayData.CheckVDDriveCodeResponseAllData()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        dataRes = new ZbGatewayData.CheckVDDriveCodeResponseAllData()
                        {
                            vDriveDriveCodeResponData = data,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("VirtualDriveDriveCode_Actions 启动_" + System.DateTime.Now.ToString());
                try
                {
                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 505);
                    this.Send("VirtualDrive/CatDriveCode", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new ZbGatewayData.CheckVDDriveCodeResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("VirtualDriveDriveCode_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }

        /// <summary>
        /// 虚拟驱动 驱动文件升级
        /// </summary>
        /// <param name="imageName">镜像文件名</param>
        /// <param name="driveCode">驱动文件ID</param>
        public async Task<VirtualDriveUpgradeResponseAllData> VirtualDriveUpgradeAsync(string imageName, int driveCode)
        {
            // Upgrades one drive file, sending ImageName, ImagePath "/tmp" and DriveCode (Command
            // 504) and waiting up to 30 s. As with UpgradeNVAsync, the first
            // VirtualDrive/Upgrade_Respon is kept in an instance field and ends the wait, and
            // ReceiveMessage reports later ones as "VirtualDriveUpgrade".
            ZbGatewayData.VirtualDriveUpgradeResponseAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.VirtualDriveUpgradeResponseAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new ZbGatewayData.VirtualDriveUpgradeResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.VirtualDriveUpgradeResponseAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };

                        }
                    }
                    if (topic == gatewayId + "/" + "VirtualDrive/Upgrade_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        // The field is shared with ReceiveMessage's VirtualDrive/Upgrade_Respon
                        // branch, which overwrites it with each later reply.
                        this.virtualDriveUpgradeResponData = JsonConvert.DeserializeObject<VirtualDriveUpgradeResponData>(result1["Data"].ToString());
                        if (this.virtualDriveUpgradeResponData == null)
                        {
                            dataRes = new ZbGatewayData.VirtualDriveUpgradeResponseAllData()
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        dataRes = new ZbGatewayData.VirtualDriveUpgradeResponseAllData()
                        {
                            virtualDriveUpgradeResponData = this.virtualDriveUpgradeResponData,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("VirtualDrive/Upgrade_Actions 启动_" + System.DateTime.Now.ToString());
                try
                {
                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 504);
                    JObject jObject = new JObject();
                    jObject.Add("ImageName", imageName);
                    jObject.Add("ImagePath", "/tmp");
                    jObject.Add("DriveCode", driveCode);

                    payloadJObject.Add("Data", jObject);
                    this.Send("VirtualDrive/Upgrade", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < 30 * 1000)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > 30 * 1000)
                {
                    dataRes = new ZbGatewayData.VirtualDriveUpgradeResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("VirtualDrive/Upgrade_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 说明：Linux软件建立文件
        /// JobPayload":{"Cluster":"Gw_File_Transfer_Cluster","Command":"Gw_CreateFile"},"Data":{"FileName":"Test.txt","FilePath":"/etc/renvetoDat/"}}
        /// </summary>
        /// <returns></returns>
        public async Task<CreateFileResponseAllData> CreateFileAsync(string fileName, string filePath = "/etc/renvetoDat")
        {
            // Creates a file on the gateway from Data.FileName and Data.FilePath (Command 3000)
            // and copies Data.Result of FileTransfer/CreateFile_Respon into Result. A reply
            // without Data.Result throws in the listener and ends by timeout.
            ZbGatewayData.CreateFileResponseAllData dataRes = await Task.Run(async () =>
            {
                CreateFileResponseAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new CreateFileResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };

                        }
                        else
                        {
                            dataRes = new CreateFileResponseAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };

                        }
                    }
                    if (topic == gatewayId + "/" + "FileTransfer/CreateFile_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var response = JsonConvert.DeserializeObject<int>(result1["Data"]["Result"].ToString());
                        dataRes = new CreateFileResponseAllData()
                        {
                            Result = response
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("FileTransfer/CreateFile_Actions 启动" + System.DateTime.Now.ToString());
                try
                {

                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 3000);
                    JObject jObject = new JObject();
                    jObject.Add("FileName", fileName);
                    jObject.Add("FilePath", filePath);

                    payloadJObject.Add("Data", jObject);
                    this.Send("FileTransfer/CreateFile", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new CreateFileResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("FileTransfer/CreateFile_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 发送文件
        ///  HCP报文：JobPayload":{"Cluster":"Gw_File_Transfer_Cluster","Command":"Gw_SendFile"},"Data":{"FileName":"Test.txt","FilePath":"/etc/renvetoDat/"}}
        /// 说明：此流程需要重点关注的是,文件流的交互
        /// 1.Linux软件准备待上传文件(Tes.txt)，该文件4097 个字节,由前4096 个16 进制"FF"和1个字节的16 进制"ED"组成。
        /// 2.Linux软件将此文件数据拆分为两帧HCP数据流。拆分情况为：
        ///第一帧发送4096 个字节，是 16 进制 FF 按照每帧最大 2048 字节拆数据流为两帧（0xFF,0XFF,0XFF， …..,0XFF），分为 2 次发送3.Linux软件发送第一帧数据，状态IsFinish设为0x00。发送此数据（该数据报文太长，请具体关注IsFinish）：
        /// 16 进制数据：FE 00 00 00 00 00 00 08 FF FF FF FF … FF FF FF然后转16进制发送
        ///第二帧发送1 个字节，是 16 进制 ED，状态IsFinish设为0x01，Linux软件发送第二帧数据，该数据报文如下：
        ///16进制数据：FE 00 00 00 00 01 01 00 ED
        /// </summary>
        /// <returns></returns>
        public async Task<SendFileResponseAllData> SendFileAsync(byte[] data)
        {
            // A null array is rejected before any listener or frame exists. An empty array passes
            // and sends nothing.
            if (data == null)
            {
                return new SendFileResponseAllData()
                {
                    errorMessageBase = "数据内容是空",
                };
            }
            // Uploads data in frames of at most 2048 bytes and publishes the next frame only after
            // FileTransfer/SendFile_Respon for the previous one reports Result 0. The task yields
            // the last stored reply, or a timeout error when a frame goes unacknowledged, or null
            // for empty data. If an exception stops the loop, it is swallowed and the last stored
            // reply, possibly null, is returned.
            SendFileResponseAllData dataRes = await Task.Run(async () =>
            {
                // Gate for the next frame. It is true at the start so the first frame goes out at
                // once, cleared before each send, and set again only by a reply with Result 0.
                bool isRespond = true;
                SendFileResponseAllData dataRes = null;

                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    // Error_Respon is not handled here, so an error reply leaves the gate closed
                    // and the upload ends with the timeout error.
                    if (topic == gatewayId + "/" + "FileTransfer/SendFile_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        // Data.Result is required. A reply without it throws in the listener, the
                        // gate stays closed and the upload times out.
                        var Result = JsonConvert.DeserializeObject<int>(result1["Data"]["Result"].ToString());
                        dataRes = new SendFileResponseAllData()
                        {
                            Result = Result
                        };
                        // A non-zero Result is stored but leaves the gate closed, so the loop
                        // stops at its next pass and returns the timeout error object, not the
                        // stored Result.
                        if (Result == 0)
                        {
                            isRespond = true;
                        }
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("FileTransfer/SendFile_Actions 启动" + System.DateTime.Now.ToString());
                try
                {
                   
                    byte[] fileBytes = data;
                    int size = 2048;
                    System.DateTime dateTime1 = System.DateTime.Now;
                    int i = 0;
                    while (true)
                    {
                        // The wait comes before the end check, so the last frame must also be
                        // acknowledged before the loop ends. dateTime1 is reset right before each
                        // send, so the limit applies per frame: with 3000 ms, a three-frame upload
                        // may take up to about 9 s without timing out.
                        while (!isRespond)
                        {
                            if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                            {
                                // This return leaves the Task.Run lambda directly; the finally
                                // below still removes the listener.
                                return new SendFileResponseAllData()
                                {
                                    errorMessageBase = "回复超时，请重新操作",
                                };
                            }
                            await Task.Delay(10);
                        }
                        // Empty input: i is 0 and Length is 0, so the loop ends before any frame
                        // and dataRes stays null.
                        if (i >= fileBytes.Length) { break; }
                        isRespond = false;
                        int tempSize;
                        byte finish = 0;
                        // Frame sizes for 4097 bytes: i=0 sends 2048 (finish 0), i=2048 sends 2048
                        // (finish 0), and i=4096 sends 4097 % 2048 = 1 byte (finish 1). An exact
                        // multiple, such as 4096 bytes, takes the equality branch, so its second
                        // full frame carries finish 1.
                        if (i + size < fileBytes.Length)
                        {
                            tempSize = size;
                        }
                        else if (i + size == fileBytes.Length)
                        {
                            tempSize = size;

                            finish = 1;
                        }
                        else
                        {
                            tempSize = fileBytes.Length % size;
                            finish = 1;
                        }

                        // Eight-byte header: 0xFE, four zero bytes, the finish flag, then the
                        // payload length low byte first. The file bytes follow from offset 8.
                        byte[] mtpFileDataYuanShi = new byte[8 + tempSize];
                        mtpFileDataYuanShi[0] = 0xFE;
                        mtpFileDataYuanShi[1] = 0x00;
                        mtpFileDataYuanShi[2] = 0x00;
                        mtpFileDataYuanShi[3] = 0x00;
                        mtpFileDataYuanShi[4] = 0x00;
                        mtpFileDataYuanShi[5] = finish;
                        // 指示当前帧的数据是否是整个文件最后一帧数据，其值为 0x00代表当前帧的数据不是最后一帧，
                        //其值为0x01 指示当前帧数据是整个文件最后数据帧的数据或者 文件为空
                        mtpFileDataYuanShi[6] = Convert.ToByte(tempSize % 256);
                        // A length of 2048 gives 0x00 then 0x08; the 1-byte tail gives 0x01 then
                        // 0x00.
                        mtpFileDataYuanShi[7] = Convert.ToByte(tempSize / 256);
                        Array.Copy(fileBytes, i, mtpFileDataYuanShi, 8, tempSize);
                        dateTime1 = System.DateTime.Now;
                        // Send leaves this topic unencrypted even when IsEncry is set, so frames
                        // travel as raw bytes. Awaiting keeps frames in order.
                        await this.Send("FileTransfer/SendFile", mtpFileDataYuanShi);
                       DebugPrintLog(string.Format("上传到网关当前数据数量_{0}_是不是最后一个_{1}_{2}", i, finish, System.DateTime.Now.ToString()));
                        // Advancing by tempSize reaches exactly fileBytes.Length after the final
                        // frame, which the end check catches once that frame is acknowledged.
                        i += tempSize;
                    }
                }
                catch { }
                finally
                {
                    // Runs for a normal end, the timeout return and a swallowed exception alike,
                    // so the listener never outlives the upload.
                    this.Actions -= actionListener;
                }
                DebugPrintLog("Security/ChangeAdminPassword_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }

        /// <summary>
        /// 说明：Linux软件读取指定目录下的文件夹和文件
        /// JobPayload":{"Cluster":"Gw_File_Transfer_Cluster","Command":"Gw_lsDir"},"Data":{"FilePath":"/etc/renvetoDat"}}
        /// 注：当该文件夹下的文件太多，响应报文载荷长度超出 2045 个字节时，响应报文不会回复该文件夹下的所有文件，请用户自行对这种情况进行处理
        /// </summary>
        public async Task<FileTransferLsDiResponseAllData> FileTransferLsDirAsync(string filePath = "/etc/renvetoDat")
        {
            // Lists a gateway folder (Command 3002) from Data.FilePath and waits for
            // FileTransfer/lsDir_Respon. A Data of JSON null gives the empty-data message rather
            // than a result with a null field.
            ZbGatewayData.FileTransferLsDiResponseAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.FileTransferLsDiResponseAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new ZbGatewayData.FileTransferLsDiResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.FileTransferLsDiResponseAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    if (topic == gatewayId + "/" + "FileTransfer/lsDir_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var datas = JsonConvert.DeserializeObject<ZbGatewayData.FileTransferLsDiResponseData>(result1["Data"].ToString());
                        if (datas != null)
                        {
                            dataRes = new ZbGatewayData.FileTransferLsDiResponseAllData()
                            {
                                fileTransferLsDiResponseData = datas,
                            };
                            DebugPrintLog("UI收到通知后的主题_" + topic);
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.FileTransferLsDiResponseAllData()
                            {
                                errorMessageBase = "收到的网关返回数据是空",
                            };
                        }
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("FileTransfer/lsDir_Actions 启动" + System.DateTime.Now.ToString());
                try
                {


                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 3002);

                    JObject jObject = new JObject();
                    jObject.Add("FilePath", filePath);

                    payloadJObject.Add("Data", jObject);
                    this.Send("FileTransfer/lsDir", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new ZbGatewayData.FileTransferLsDiResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("FileTransfer/lsDir_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 说明：Linux软件获取当前文件信息。(非开发需求,Hmi上也没有)
        /// JobPayload":{"Cluster":"Gw_File_Transfer_Cluster","Command":"Gw_GetFileInfo"},"Data":{"File":"/etc/renvetoDat/parameter23529303 (k2).h"}}
        /// </summary>
        public async Task<FileTransferGetFileInfoResponseAllData> GetCurrentFileInfoAsync(string fileName, string filePath = "/etc/renvetoDat/")
        {
            // Fetches information on one file, sent as Data.File (Command 3007), and waits for
            // FileTransfer/GetFileInfo_Respon with the usual error and timeout handling.
            FileTransferGetFileInfoResponseAllData dataRes = await Task.Run(async () =>
            {
                FileTransferGetFileInfoResponseAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new FileTransferGetFileInfoResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };

                        }
                        else
                        {
                            dataRes = new FileTransferGetFileInfoResponseAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    if (topic == gatewayId + "/" + "FileTransfer/GetFileInfo_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var datas = JsonConvert.DeserializeObject<ZbGatewayData.FileTransferGetFileInfoResponseData>(result1["Data"].ToString());
                        if (datas != null)
                        {
                            dataRes = new FileTransferGetFileInfoResponseAllData()
                            {
                                fileTransferGetFileInfoResponseData = datas,
                            };
                            DebugPrintLog("UI收到通知后的主题_" + topic);
                        }
                        else
                        {
                            dataRes = new FileTransferGetFileInfoResponseAllData()
                            {
                                errorMessageBase = "收到的网关返回数据是空",
                            };
                        }
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("FileTransfer/GetFileInfo_Actions 启动" + System.DateTime.Now.ToString());
                try
                {
                    // Path and name are joined with no separator added, so filePath must end with
                    // '/'. "dir/" and "a.txt" give "dir/a.txt", while "dir" gives "dira.txt". The
                    // default value already ends with a slash.
                    string file = filePath + fileName;
                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 3007);


                    JObject jObject = new JObject();
                    jObject.Add("File", file);

                    payloadJObject.Add("Data", jObject);
                    this.Send("FileTransfer/GetFileInfo", payloadJObject.ToString());
                }
                catch { }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new FileTransferGetFileInfoResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("FileTransfer/GetFileInfo_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 说明：Linux软件开始准备下载文件，IsNewSetDownload标识新的下载命令，需要文件内容打底
        /// JobPayload":{"Cluster":"Gw_File_Transfer_Cluster","Command":"Gw_SetDownloadFile"},"Data":{"FileName":"分布文件.xlsx","FilePath":"/etc/renvetoDat","BlockStartAddress":0}}
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="blockStartAddress"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public async Task<SetDownloadFileResponseAllData> SetDownloadFileAsync(string fileName, int blockStartAddress = 0, string filePath = "/etc/renvetoDat")
        {
            // Prepares a download from the gateway (Command 3003) with FileName, FilePath and
            // BlockStartAddress, and waits for FileTransfer/SetDownloadFile_Respon. A reply with
            // Result 0 empties byteSource, so each new download starts from an empty buffer that
            // DownloadFileConfirmAsync then fills frame by frame.
            SetDownloadFileResponseAllData dataRes = await Task.Run(async () =>
            {
                SetDownloadFileResponseAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new SetDownloadFileResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new SetDownloadFileResponseAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };
                        }
                    }
                    if (topic == gatewayId + "/" + "FileTransfer/SetDownloadFile_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var datas = JsonConvert.DeserializeObject<ZbGatewayData.SetDownloadFileResponseData>(result1["Data"].ToString());
                        if (datas != null)
                        {
                            dataRes = new SetDownloadFileResponseAllData();
                            if (datas.Result == 0)
                            {
                                // Only Result 0 clears the buffer; any other Result leaves earlier
                                // bytes in place.
                                byteSource.Clear();
                            } 
                            // Only Result is copied into a fresh object; other fields of the
                            // parsed reply are not passed on.
                            SetDownloadFileResponseData setDownloadFileResponseData = new SetDownloadFileResponseData();
                            setDownloadFileResponseData.Result = datas.Result;
                            dataRes.setDownloadFileResponseData = setDownloadFileResponseData;
                            DebugPrintLog("UI收到通知后的主题_" + topic);
                        }
                        else
                        {
                            dataRes = new SetDownloadFileResponseAllData()
                            {
                                errorMessageBase = "收到的网关返回数据是空",
                            };
                        }

                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("FileTransfer/SetDownloadFile_Actions 启动" + System.DateTime.Now.ToString());
                try
                {

                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 3003);


                    JObject jObject = new JObject();
                    jObject.Add("FileName", fileName);
                    jObject.Add("FilePath", filePath);
                    jObject.Add("BlockStartAddress", blockStartAddress);

                    payloadJObject.Add("Data", jObject);
                    this.Send("FileTransfer/SetDownloadFile", payloadJObject.ToString());
                }
                catch { }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new SetDownloadFileResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("FileTransfer/SetDownloadFile_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 说明：Linux软件收到HCP 数据报文后，判断Data 是否为 4095 字节空间的 0xFE 和 2 个字节的Crc16 校验。
        /// 如果为真，上位机发送 HCP 报文，响应网关，如果为假，直接追加到HCP 数据报文到内存，并响应一个正确回复
        /// JobPayload":{"Cluster":"Gw_File_Transfer_Cluster","Command":"Gw_DownloadFile"},"Data":{"Result":0}}
        /// </summary>
        public void DownloadFileConfirmAsync(byte[] fileBytes)
        {
            // Handles one FileTransfer/DownloadFile frame from ReceiveMessage: the 8-byte header
            // is dropped and the rest is appended to byteSource. Byte 5 is the last-frame flag.
            // The only frame that triggers an acknowledgement (FileTransfer/DownloadFile_Respon
            // with Result 0) is a full 2056-byte frame (8 + 2048) that is not the last. The last
            // frame and shorter frames are appended without one.
            int result = 0;
            // Last frame: a 2056-byte final frame yields 2048 bytes and a 9-byte one yields 1,
            // with no acknowledgement. A frame shorter than 8 bytes throws, either on the index or
            // on the negative array size, and ReceiveMessage logs it.
            if (fileBytes[5] == 1)
            {
                byte[] bytesCopy = new byte[fileBytes.Length - 8];
                Array.Copy(fileBytes, 8, bytesCopy, 0, bytesCopy.Length);
                byteSource.AddRange(bytesCopy);
                return;
            }
            else if (fileBytes.Length == 2056)
            {
                // A frame that is not the last and is exactly 2056 bytes appends 2048 bytes, then
                // falls through to the acknowledgement below.
                result = 0;
                byte[] bytesCopy = new byte[2048];
                Array.Copy(fileBytes, 8, bytesCopy, 0, 2048);
                byteSource.AddRange(bytesCopy);
            }
            else
            {
                // Any other length without the last-frame flag is appended without acknowledging.
                byte[] bytesCopy = new byte[fileBytes.Length - 8];
                Array.Copy(fileBytes, 8, bytesCopy, 0, bytesCopy.Length);
                byteSource.AddRange(bytesCopy);
                return;
            }
            // Command 3004 with Data.Result; result is always 0 on this path, and Send is not
            // awaited.
            try
            {
                JObject payloadJObject = new JObject();

                payloadJObject.Add("Cluster_ID", 0);
                payloadJObject.Add("Command", 3004);


                JObject jObject = new JObject();
                jObject.Add("Result", result);

                payloadJObject.Add("Data", jObject);
                this.Send("FileTransfer/DownloadFile_Respon", payloadJObject.ToString());
            }
            catch
            {

            }
        }
        /// <summary>
        /// 说明：Linux软件删除文件或者删除文件夹
        /// JobPayload":{"Cluster":"Gw_File_Transfer_Cluster","Command":"Gw_DelFileOrDir"},"Data":{"Path":"/etc/renvetoDat"}}
        /// </summary>
        /// <param name="path"></param>
        public async Task<DelFileOrDirResponseAllData> DelFileOrDirAsync(string path = "/etc/renvetoDat")
        {
            // Deletes the file or folder at Data.Path (Command 3005) and waits for
            // FileTransfer/DelFileOrDir_Respon. A Data of JSON null yields the empty-data message.
            ZbGatewayData.DelFileOrDirResponseAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.DelFileOrDirResponseAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];
                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new ZbGatewayData.DelFileOrDirResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.DelFileOrDirResponseAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };

                        }
                    }
                    if (topic == gatewayId + "/" + "FileTransfer/DelFileOrDir_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var datas = JsonConvert.DeserializeObject<ZbGatewayData.DelFileOrDirResponseData>(result1["Data"].ToString());
                        if (datas != null)
                        {
                            dataRes = new ZbGatewayData.DelFileOrDirResponseAllData()
                            {
                                delFileOrDirResponseData = datas,
                            };
                            DebugPrintLog("UI收到通知后的主题_" + topic);
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.DelFileOrDirResponseAllData()
                            {
                                errorMessageBase = "收到的网关返回数据是空",
                            };
                        }
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("FileTransfer/DelFileOrDir_Actions 启动" + System.DateTime.Now.ToString());
                try
                {

                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 3005);


                    JObject jObject = new JObject();
                    jObject.Add("Path", path);

                    payloadJObject.Add("Data", jObject);
                    this.Send("FileTransfer/DelFileOrDir", payloadJObject.ToString());
                }
                catch
                {
                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new ZbGatewayData.DelFileOrDirResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("FileTransfer/DelFileOrDir_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;

        }
        /// <summary>
        /// 说明：Linux软件创建文件夹
        /// JobPayload":{"Cluster":"Gw_File_Transfer_Cluster","Command":"Gw_CreateDir"},"Data":{"Path":"/etc/renvetoDat/文夹"}}
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public async Task<CreateDirResponseAllData> CreateDirAsync(string path = "/etc/renvetoDat")
        {
            // Creates a folder at Data.Path (Command 3006) and waits for
            // FileTransfer/CreateDir_Respon, with the same error and timeout handling as
            // DelFileOrDirAsync.
            ZbGatewayData.CreateDirResponseAllData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.CreateDirResponseAllData dataRes = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];

                    var result = JObject.Parse(message);
                    if (topic == gatewayId + "/" + "Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(result["Data"].ToString());
                        if (errorResponData == null)
                        {
                            dataRes = new ZbGatewayData.CreateDirResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };

                        }
                        else
                        {
                            dataRes = new ZbGatewayData.CreateDirResponseAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error)
                            };

                        }
                    }
                    if (topic == gatewayId + "/" + "FileTransfer/CreateDir_Respon")
                    {
                        var result1 = JObject.Parse(message);
                        var datas = JsonConvert.DeserializeObject<ZbGatewayData.CreateDirResponseData>(result1["Data"].ToString());
                        if (datas != null)
                        {
                            dataRes = new ZbGatewayData.CreateDirResponseAllData()
                            {
                                createDirResponseData = datas,
                            };
                            DebugPrintLog("UI收到通知后的主题_" + topic);
                        }
                        else
                        {
                            dataRes = new ZbGatewayData.CreateDirResponseAllData()
                            {
                                errorMessageBase = "收到的网关返回数据是空",
                            };
                        }
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("FileTransfer/CreateDir_Actions 启动" + System.DateTime.Now.ToString());
                try
                {

                    JObject payloadJObject = new JObject();

                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 3006);

                    JObject jObject = new JObject();
                    jObject.Add("Path", path);

                    payloadJObject.Add("Data", jObject);
                    this.Send("FileTransfer/CreateDir", payloadJObject.ToString());
                }
                catch
                {

                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (dataRes != null)
                    {
                        break;
                    }
                }
                if ((System.DateTime.Now - dateTime1).TotalMilliseconds > WaitReceiveDataTime)
                {
                    dataRes = new ZbGatewayData.CreateDirResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                this.Actions -= actionListener;
                DebugPrintLog("FileTransfer/CreateDir_Actions 退出" + System.DateTime.Now.ToString());
                return dataRes;
            });
            return dataRes;
        }
        /// <summary>
        /// 发送aes Key
        /// 如果key是空的则是清除AesKey
        /// </summary>
        public async Task<SendKeyResponData> SendAesKeyAsync(string aesKey)
        {
            // Sends the wrapped key as Data.AesKey (Command 100) and waits for SendAESKey_Respon.
            // It ignores Error_Respon and builds no timeout object, so the task yields null when
            // no reply arrives; SendAesKey uses that null to decide on a retry. A reply without
            // Data.Result throws in the listener and also ends in null.
            SendKeyResponData dataRes = await Task.Run(async () =>
            {
                ZbGatewayData.SendKeyResponData sendKeyResponData = null;
                Action<string, string> actionListener = (topic, message) =>
                {
                    var gatewayId = topic.Split('/')[0];

                    // While IsEncry is true, the local receive handler leaves this topic
                    // undecrypted, so listeners would see "{}" and the Data lookup below would
                    // throw. SendAesKey clears IsEncry before sending, so the reply is read as
                    // plain text.
                    if (topic == gatewayId + "/" + "SendAESKey_Respon")
                    {
                        var result = JObject.Parse(message);
                        var Result = JsonConvert.DeserializeObject<int>(result["Data"]["Result"].ToString());
                        sendKeyResponData = new ZbGatewayData.SendKeyResponData() { Result = Result};
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                };
                this.Actions += actionListener;
                DebugPrintLog("SendAESKey_Actions 启动_" + System.DateTime.Now.ToString());
                try
                {
                    JObject payloadJObject = new JObject();
                    payloadJObject.Add("Cluster_ID", 0);
                    payloadJObject.Add("Command", 100);

                    JObject jObject = new JObject();
                    jObject.Add("AesKey", aesKey);

                    payloadJObject.Add("Data", jObject);

                    this.Send("SendAESKey", payloadJObject.ToString());
                }
                catch
                {
                }
                var dateTime1 = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime1).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (sendKeyResponData != null)
                    {
                        break;
                    }
                }
                this.Actions -= actionListener;
                DebugPrintLog("SendAESKey_Actions 退出_" + System.DateTime.Now.ToString());
                return sendKeyResponData;
            });
            return dataRes;
        }
        /// <summary>
        /// 自动更新
        /// </summary>
        /// <param name="commonDevice"></param>
        /// <param name="type"></param>
        public static void UpdateDeviceInfo(CommonDevice commonDevice, string type)
        {
            // Forwards one device report, with its type string such as "DeviceStatusReport", to
            // every StatusList observer. A null device is ignored. An exception from one observer
            // stops the rest and propagates to the caller.
            if (commonDevice == null)
            {
                return;
            }
            for (int i = 0; i < StatusList.Count; i++)
            {
                StatusList[i].DeviceInfoChange(commonDevice, type);
            }
        }
        /// <summary>
        /// Switches local traffic to AES. It sends Password wrapped with RSA under PubKey and sets
        /// IsEncry only when the gateway answers Result 0. IsEncry is cleared first, so the request
        /// and its reply travel unencrypted. If both attempts fail, or Result is non-zero, IsEncry
        /// stays false. StartLocalMqtt calls this after every successful connect.
        /// </summary>
        public async Task SendAesKey()
        {
            if (PubKey != null)
            {
                this.IsEncry = false;
                // RSA-wraps the 16-character password so it can travel in the clear; the same
                // wrapped string is reused for the retry.
                var rsaString = SecuritySet.RSAEncrypt(PubKey, this.Password);
                ZbGatewayData.SendKeyResponData sendKeyResponData = await this.SendAesKeyAsync(rsaString);
                // Only a missing reply triggers the single retry; an explicit non-zero Result does
                // not.
                if (sendKeyResponData == null)
                {
                    sendKeyResponData = await this.SendAesKeyAsync(rsaString);
                }
                if(sendKeyResponData != null)
                {
                    if (sendKeyResponData.Result == 0)
                    {
                        this.IsEncry = true;
                    }
                }
            }

        }
        #endregion
        #region 通讯消息接受和发送
        /// <summary>
        /// Per-instance client for the gateway's local broker. Its handlers are attached once and
        /// reused across reconnects.
        /// </summary>
        private IMqttClient localMqttClient = new MqttClientFactory().CreateMqttClient();
        /// <summary>
        /// One cloud client shared by all gateways, which is why its flags and handlers are static
        /// and a remote disconnect affects every gateway.
        /// </summary>
        public static IMqttClient RemoteMqttClient = new MqttClientFactory().CreateMqttClient();
        /// <summary>
        /// Cloud details per gateway, keyed by the gateway's unique id: MacMark for building remote
        /// topics and AesKey for remote payloads. initGateWayBaseInfomation adds or overwrites
        /// entries and this class never removes them. SendRemoteMsg drops messages for gateways
        /// missing from it.
        /// </summary>
        public static Dictionary<string, GatewayResult> GateWayBaseInfomations = new Dictionary<string, GatewayResult>();
        /// <summary>
        /// localMqttIsConnecting stops overlapping StartLocalMqtt runs. localMqttHandlersAdded
        /// makes sure the three handlers are attached only once, even after reconnects.
        /// </summary>
        private bool localMqttIsConnecting = false;
        private bool localMqttHandlersAdded = false;
        /// <summary>
        /// Set after a successful connect and cleared by both disconnect methods; Send publishes
        /// locally only while it is true.
        /// </summary>
        [JsonIgnore]
        public bool localIsConnected = false;
        /// <summary>
        /// Static counterparts of the local flags, for the shared cloud client.
        /// </summary>
        private static bool remoteMqttIsConnecting = false;
        private static bool remoteMqttHandlersAdded = false;
        private static bool remoteIsConnected = false;
        /// <summary>
        /// Time of the last StartRemoteMqtt attempt; a connecting flag older than 10 s no longer
        /// blocks a new attempt.
        /// </summary>
        private static System.DateTime RemoteConnectTime = System.DateTime.Now;
        /// <summary>
        /// 云端接口地址（远程Mqtt的连接信息和网关列表），启动时可以改
        /// </summary>
        public static string CloudApiHost = "https://api.example/CloudApi";
        /// <summary>
        /// Connects this gateway's local client to brokerName on port 1883 and, once connected,
        /// hands over the AES key through SendAesKey. It returns at once when a connect is already
        /// running, the home id is empty or the client is already connected. When options already
        /// exist from an earlier connect, it reconnects with them, and brokerName then appears only
        /// in log text.
        /// </summary>
        public async Task StartLocalMqtt(string brokerName)
        {
            if (localMqttIsConnecting || Config.Instance.HomeId == "" || localIsConnected)
            {
                return;
            }
            // The lambda has no await outside the worker thread and blocks until that thread
            // signals completion, so the task awaited here finishes only after the connect attempt
            // ends. Send relies on this when it checks localIsConnected right after calling
            // StartLocalMqtt.
            await Task.Factory.StartNew(async () =>
            {
                try
                {
                    // The lock serialises connect attempts on this client; the spin-wait below
                    // runs inside it, so a concurrent attempt that passed the flag check waits
                    // here.
                    lock (localMqttClient)
                    {
                        this.localMqttIsConnecting = true;
                        // All three handlers share one flag, set in the third block, so they are
                        // attached together on the first call and never twice.
                        if (!localMqttHandlersAdded)
                        {
                            localMqttClient.ApplicationMessageReceivedAsync += async e =>
                            {
                                // Messages that arrive while the client reports itself
                                // disconnected are dropped before decryption.
                                if (!localMqttClient.IsConnected)
                                {
                                    return;
                                }
                                this.mqttClient_MqttMsgPublishReceived(e);
                            };
                        }
                        if (!localMqttHandlersAdded)
                        {
                            // A broker-side drop goes through DisConnectLocalMqttClient, which
                            // clears localIsConnected. Nothing in this handler reconnects; a new
                            // StartLocalMqtt call is needed.
                            localMqttClient.DisconnectedAsync += async e =>
                            {
                                DebugPrintLog(string.Format(" 本地连接断开_网关IP:{0}_网关是否加:{1}", brokerName, IsEncry));
                                await DisConnectLocalMqttClient("StartLocalMqtt.DisconnectedHandler");
                            };
                        }
                        if (!localMqttHandlersAdded)
                        {
                            localMqttHandlersAdded = true;
                            // A successful local connect sets IsRemote false for all gateways,
                            // since the flag is static.
                            localMqttClient.ConnectedAsync += async e =>
                            {
                                DebugPrintLog(string.Format(" 本地连接成功_网关IP:{0}_网关是否加:{1}_当前密码:{2}", brokerName, IsEncry, Password));
                                IsRemote = false;
                                if (UserCenterResourse.HideOption.WriteSendAndReceveDataToFile == 1)
                                {
                                    RenvetoLogLogic.Current.WriteLog(2, "本地连接成功");
                                }
                            };
                        }
                        // dateTime doubles as a completion signal: the worker sets it to MinValue
                        // when it ends, successfully or not, and the loop below sleeps until then.
                        var dateTime = System.DateTime.Now;
                        Thread thread = new Thread(async () =>
                        {
                            try
                            {
                                // Existing options mean an earlier connect happened, so the client
                                // is disconnected through DisConnectLocalMqttClient and
                                // reconnected with the stored options.
                                if (localMqttClient.Options != null)
                                {
                                    await this.DisConnectLocalMqttClient("StartLocalMqtt");
                                    await localMqttClient.ReconnectAsync();
                                }
                                else
                                {
                                    // Fresh connect with the process-wide client id, empty
                                    // credentials, a 60 s timeout and a 15 s keep-alive.
                                    var options = new MqttClientOptionsBuilder().WithClientId(currentGuid.ToString()).WithTcpServer(brokerName, 1883).WithCredentials("", "")

                                           .WithTimeout(new TimeSpan(0, 0, 60)) // 通讯超时
                                           .WithKeepAlivePeriod(new TimeSpan(0, 0, 15)) // 心跳
                                           .Build();
                                    await localMqttClient.ConnectAsync(options);
                                }
                                // The connected flag must be set before the key exchange because
                                // Send publishes locally only while it is true. An exception from
                                // either call skips to the catch and leaves the flag as it was at
                                // that point.
                                this.localIsConnected = true;
                                await SendAesKey();
                            }
                            catch { }
                            // Reached after success or a swallowed exception, so the waiting loop
                            // always ends.
                            dateTime = System.DateTime.MinValue;
                        });
                        thread.IsBackground = true;
                        thread.Start();
                        // Polls every 100 ms, blocking the pool thread that runs the lambda while
                        // the worker thread connects.
                        while (dateTime != System.DateTime.MinValue)
                        {
                            Thread.Sleep(100);
                        }
                    }
                }
                catch (Exception e)
                {
                    if (UserCenterResourse.HideOption.WriteSendAndReceveDataToFile == 1)
                    {
                        RenvetoLogLogic.Current.WriteLog(2, "本地连接异常:\r\n" + e.Message);
                    }
                    DebugPrintLog("局域网通讯连接出异常:" + e.Message);

                }
                finally
                {
                    // Cleared in finally so a failed attempt never blocks later calls.
                    this.localMqttIsConnecting = false;
                }
            });
        }

        /// <summary>
        /// Loads MacMark and AesKey for each gateway of the current home from the cloud API and
        /// subscribes the shared cloud client to each gateway's topics. For a shared home it first
        /// exchanges the login token for the request token returned for that home. Any missing
        /// response ends the method quietly.
        /// </summary>
        private static async Task initGateWayBaseInfomation()
        {
            if (!AllowRemoteCtrl)
            {
                return;
            }
            var token = Config.Instance.Token;
            // Shared homes use the token returned by App/GetSharedHomeApiControl instead of the
            // user's own. A null response, null ResponseData or null result returns without
            // fetching gateways.
            if (Config.Instance.Home.IsOthreShare)
            {
                var requestApiControl = new MemberAdministratorPra(CommonPage.RequestVersion, Config.Instance.Token, Config.Instance.Home.MainUserDistributedMark, Config.Instance.Home.Id);
                var ack1 = UserCenterLogic.GetByteResponseDataByRequestHttps("App/GetSharedHomeApiControl", false, requestApiControl, new List<string>() { "NotCheck" }, true);
                if (ack1 == null)
                {
                    return;
                }
                ResponsePack responsePack1 = JsonConvert.DeserializeObject<ResponsePack>(Encoding.UTF8.GetString(ack1));
                if (responsePack1 == null || responsePack1.ResponseData == null)
                {
                    return;
                }
                MemberAdministratorResult dto = JsonConvert.DeserializeObject<MemberAdministratorResult>(responsePack1.ResponseData.ToString());
                if (dto == null)
                {
                    return;
                }
                token = dto.RequestToken;
            }
            try
            {
                GetGatewayPra getPra = new GetGatewayPra();
                //是否其他人控制
                getPra.IsOtherAccountCtrl = Config.Instance.Home.IsOthreShare;
                // Only page 1 with 20 entries is requested, so at most 20 gateways of the home are
                // loaded.
                getPra.ReqDto.PageSetting.Page = 1;
                getPra.ReqDto.PageSetting.PageSize = 20;
                getPra.ReqDto.LoginAccessToken = token;
                byte[] requestData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(getPra));
                byte[] bytes = CommonPage.Instance.DoRequestZigbeeHttpsInterface(CloudApiHost + "/App/GetSingleHomeGatewayPagger", requestData, token, "POST", 5);
                if (bytes != null)
                {
                    var result = JObject.Parse(Encoding.UTF8.GetString(bytes));
                    string code = result["StateCode"].ToString();
                    // A StateCode other than "Success" is logged with the request parameters and
                    // leaves GateWayBaseInfomations unchanged.
                    if (code != "Success")
                    {
                        string parameData = JsonConvert.SerializeObject(getPra);
                        string log = "接口访问失败★：App/GetSingleHomeGatewayPagger " + code + "\r\n";
                        log += "参数：\r\n" + parameData;
                        RenvetoLogLogic.Current.WriteLog(-1, log);
                        return;
                    }
                    var resData = result["ResponseData"];

                    if (resData != null)
                    {
                        if (resData["PageData"] != null)
                        {
                            JArray messageArray = JArray.Parse(resData["PageData"].ToString());
                            foreach (var item in messageArray)
                            {
                                // Existing entries are overwritten by unique id, and each
                                // gateway's wildcard topic under its MacMark is then subscribed
                                // with exactly-once delivery. A missing field makes ToString
                                // throw, and the catch below stops processing the remaining items.
                                GateWayBaseInfomations[item["GatewayUniqueId"].ToString()] = new GatewayResult()
                                {
                                    AesKey = item["AesKey"].ToString(),
                                    MacMark = item["MacMark"].ToString(),
                                    MqttOnlineStatus = Boolean.Parse(item["MqttOnlineStatus"].ToString())
                                };
                                //订阅网关状态变换的主题
                                await RemoteMqttClient.SubscribeAsync("/ZigbeeGateWayToClient/" + item["MacMark"].ToString() + "/#", MQTTnet.Protocol.MqttQualityOfServiceLevel.ExactlyOnce);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex, "");
            }
        }
        /// <summary>
        /// Connects the shared cloud client using broker details fetched from the cloud API. It
        /// returns at once when remote control is not allowed, the home id is empty or the client
        /// is connected, and also when another attempt started less than 10 s ago. Handlers are
        /// attached once; the Connected handler subscribes push topics and starts a thread that
        /// loads gateway keys and picks a main gateway.
        /// </summary>
        public static async Task StartRemoteMqtt()
        {
            if (!AllowRemoteCtrl)
            {
                return;
            }
            if (Config.Instance.HomeId == "" || remoteIsConnected)
            {
                return;
            }
            if (remoteMqttIsConnecting)
            {
                if ((System.DateTime.Now - RemoteConnectTime).TotalMilliseconds < 10000)
                {
                    return;
                }
            }
            // Stamped before starting, so overlapping calls within 10 s return early.
            RemoteConnectTime = System.DateTime.Now;
            await Task.Factory.StartNew(async () =>
            {
                try
                {
                    lock (RemoteMqttClient)
                    {
                        remoteMqttIsConnecting = true;
                        if (!remoteMqttHandlersAdded)
                        {
                            RemoteMqttClient.ApplicationMessageReceivedAsync += async e =>
                            {
                                // The listed push topics, built from this account's client id,
                                // Guid or home, and any topic ending in NotifyGateWayInfoChange
                                // are handled even when IsRemote is false or the client reports
                                // itself disconnected.
                                if (e.ApplicationMessage.Topic == "/ZigbeeGateWayToClient/" + Config.Instance.ConnEmqClientId + "/Push/NotifySqueeze" || e.ApplicationMessage.Topic == "/ZigbeeGateWayToClient/" + Config.Instance.Guid + "/Push/Deleted" || e.ApplicationMessage.Topic == "/ZigbeeGateWayToClient/" + Config.Instance.Guid + "/Push/DeletedShareData" || e.ApplicationMessage.Topic == "/ZigbeeGateWayToClient/" + Config.Instance.Guid + "/Push/Update" || e.ApplicationMessage.Topic == "/ZigbeeGateWayToClient/" + Config.Instance.Home.Id + "_" + Config.Instance.Guid + "/PrimaryUserDelYou" || e.ApplicationMessage.Topic.EndsWith("/NotifyGateWayInfoChange"))
                                {
                                    mqttRemoteClient_MqttMsgPublishReceived(e);
                                    return;
                                }


                                // All other cloud messages are dropped unless the client is
                                // connected and IsRemote is true, so in local mode gateway traffic
                                // from the cloud is ignored.
                                if (!RemoteMqttClient.IsConnected || !IsRemote)
                                {
                                    return;
                                }
                                mqttRemoteClient_MqttMsgPublishReceived(e);
                            };
                        }
                        if (!remoteMqttHandlersAdded)
                        {
                            // A drop goes through DisConnectRemoteMqttClient, which clears
                            // remoteIsConnected. Reconnecting is left to the next StartRemoteMqtt
                            // call.
                            RemoteMqttClient.DisconnectedAsync += async e =>
                            {
                                DebugPrintLog("远程连接断开");
                                await DisConnectRemoteMqttClient("StartRemoteMqtt.DisconnectedHandler");
                            };
                        }
                        if (!remoteMqttHandlersAdded)
                        {

                            remoteMqttHandlersAdded = true;
                            RemoteMqttClient.ConnectedAsync += async e =>
                            {
                                DebugPrintLog("远程连接成功");
                                #region 增加通讯监听
                                // Members of a shared home also subscribe to their own deletion
                                // and update topics. Every account subscribes to NotifySqueeze
                                // under ConnEmqClientId, which StartRemoteMqtt stores in Config
                                // before connecting.
                                if (Config.Instance.Home.IsOthreShare)
                                {
                                    string myGuid = Config.Instance.Guid;
                                    await RemoteMqttClient.SubscribeAsync("/ZigbeeGateWayToClient/" + myGuid + "/Push/Deleted");
                                    await RemoteMqttClient.SubscribeAsync("/ZigbeeGateWayToClient/" + myGuid + "/Push/DeletedShareData");
                                    await RemoteMqttClient.SubscribeAsync("/ZigbeeGateWayToClient/" + Config.Instance.Home.Id + "_" + myGuid + "/PrimaryUserDelYou");
                                    await RemoteMqttClient.SubscribeAsync("/ZigbeeGateWayToClient/" + myGuid + "/Push/Update");
                                }
                                //订阅网关状态变换的主题
                                await RemoteMqttClient.SubscribeAsync("/ZigbeeGateWayToClient/" + Config.Instance.ConnEmqClientId + "/Push/NotifySqueeze");
                                #endregion
                                // Runs on a background thread, so the Connected handler returns
                                // without waiting for HTTPS calls and gateway queries.
                                Thread thread = new Thread(async () =>
                                {
                                    //初始化网关的Midmark和aesKey
                                    await initGateWayBaseInfomation();
                                    var gateWayList = GateWayList.FindAll(obj => obj.HomeId == Config.Instance.HomeId);
                                    //如果没有主网关软件自动设置主网关
                                    if (gateWayList.Find(obj => obj.IsMainGateWay) == null)
                                    {
                                        // Election when no gateway of the home is flagged main: a
                                        // single gateway becomes main. Otherwise each gateway is
                                        // asked through GetZbGwInfoAsync in turn, and the loop
                                        // stops at the first reply with IsDominant 1.
                                        if (gateWayList.Count == 1)
                                        {
                                            gateWayList[0].IsMainGateWay = true;
                                        }
                                        else
                                        {
                                            for (int i = 0; i < gateWayList.Count; i++)
                                            {
                                                var item = gateWayList[i];
                                                var result = await item.GetZbGwInfoAsync();
                                                if (result != null && result.getGwData != null && result.getGwData.IsDominant == 1)
                                                {
                                                    for (int j = 0; j < gateWayList.Count; j++)
                                                    {
                                                        if (gateWayList[i].GwId == result.getGwData.GwId)
                                                        {
                                                            gateWayList[i].IsMainGateWay = true;
                                                        }
                                                        else
                                                        {
                                                            gateWayList[i].IsMainGateWay = false;
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                });
                                thread.IsBackground = true;
                                thread.Start();

                            };

                        }
                    }
                    try
                    {
                        byte[] bytes2 = null;

                        // Owners ask the plain connection-info endpoint. Members of a shared home
                        // ask the member variant, adding the main user's mark and the home id to
                        // the same fixed fields.
                        if (!Config.Instance.Home.IsOthreShare)
                        {
                            Dictionary<string, object> dic = new Dictionary<string, object>() { ["RequestVersion"] = CommonPage.RequestVersion, ["RequestSource"] = 0, ["LoginAccessToken"] = Config.Instance.Token, ["RequestProtocolType"] = 0, ["PlatformStr"] = "h", ["PublishPayloadJsonStr"] = "1" };
                            byte[] data2 = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dic));
                            bytes2 = CommonPage.Instance.DoRequestZigbeeHttpsInterface(CloudApiHost + "/EmqMqtt/GetConnMqttInfo", data2, Config.Instance.Token, "POST", 5);
                        }
                        else
                        {
                            Dictionary<string, object> dic = new Dictionary<string, object>() { ["RequestVersion"] = CommonPage.RequestVersion, ["RequestSource"] = 0, ["LoginAccessToken"] = Config.Instance.Token, ["RequestProtocolType"] = 0, ["MainUserDistributedMark"] = Config.Instance.Home.MainUserDistributedMark, ["HomeId"] = Config.Instance.Home.Id, ["PlatformStr"] = "h", ["PublishPayloadJsonStr"] = "1" };
                            byte[] data2 = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dic));
                            bytes2 = CommonPage.Instance.DoRequestZigbeeHttpsInterface(CloudApiHost + "/EmqMqtt/ShareMemberConnMqttInfo", data2, Config.Instance.Token, "POST", 5);
                        }
                        if (bytes2 != null)
                        {
                            var result = JObject.Parse(Encoding.UTF8.GetString(bytes2));
                            // NotAllowRemoteCtrl disables remote control for the process before
                            // any connect is tried.
                            if (result["StateCode"].ToString() == "NotAllowRemoteCtrl")
                            {
                                AllowRemoteCtrl = false;
                                return;
                            }
                            JToken responseData = result["ResponseData"];
                            if (responseData != null)
                            {
                                string connEmqDomainPort = responseData["ConnEmqDomainPort"]?.ToString();
                                string connEmqClientId = responseData["ConnEmqClientId"]?.ToString();
                                string connEmqUserName = responseData["ConnEmqUserName"]?.ToString();
                                string connEmqPwd = responseData["ConnEmqPwd"]?.ToString();
                                Config.Instance.ConnEmqClientId = connEmqClientId;
                                string[] connEmqDomainPort1 = connEmqDomainPort.Replace("//", "").Split(':');
                                string connEmqDomain = connEmqDomainPort1[1];
                                string connEmqPort = connEmqDomainPort1[2];

                                var options = new MqttClientOptionsBuilder().WithClientId(connEmqClientId).WithTcpServer(connEmqDomain, int.Parse(connEmqPort)).WithCredentials(connEmqUserName, connEmqPwd)
                                    .WithKeepAlivePeriod(TimeSpan.FromSeconds(20)) // 心跳
                                    .WithCleanSession(true)
                                    .Build();
                                // Any previous session is closed first; DisConnectRemoteMqttClient
                                // only acts when remoteIsConnected is set.
                                await DisConnectRemoteMqttClient("StartRemoteMqtt");
                                await RemoteMqttClient.ConnectAsync(options, CancellationToken.None);
                                // Set only after ConnectAsync returns. A failure leaves it false,
                                // and the empty catch discards the exception.
                                remoteIsConnected = true;
                            }
                        }
                    }
                    catch { }
                    finally
                    {
                        // Cleared whatever happened, so the next call is not held back by the 10 s
                        // guard.
                        remoteMqttIsConnecting = false;
                    }
                }
                catch (Exception e)
                {
                    DebugPrintLog("远程连接通讯连接出异常:" + e.Message);
                }

            });

        }

        /// <summary>
        /// Disconnects only when localIsConnected is set. Exceptions are logged, not thrown, and s
        /// only labels the log line.
        /// </summary>
        public async Task DisConnectLocalMqttClient(string s)
        {
            try
            {
                if (this.localIsConnected)
                {
                    // Flags are cleared before DisconnectAsync, so the nested call from the
                    // Disconnected handler finds localIsConnected false and returns.
                    this.localIsConnected = false;
                    this.localMqttIsConnecting = false;
                    DebugPrintLog("Local主动断开_" + s);
                    await localMqttClient.DisconnectAsync();
                }
            }
            catch (Exception e)
            {
                DebugPrintLog("Local断开通讯连接出异常:" + e.Message);
            }
        }

        /// <summary>
        /// Unconditional variant: it always calls DisconnectAsync, ignores its exceptions, and
        /// clears both flags in finally.
        /// </summary>
        public async Task CloseLocalConnectionOnForce()
        {
            try
            {
                await localMqttClient.DisconnectAsync();
            }
            catch
            {

            }
            finally
            {
                this.localIsConnected = false;
                this.localMqttIsConnecting = false;
            }
        }
        /// <summary>
        /// Static counterpart for the shared cloud client, with the same flags-first order, so its
        /// Disconnected handler's nested call does nothing.
        /// </summary>
        public static async Task DisConnectRemoteMqttClient(string s="")
        {
            try
            {
                if (ZbGateway.remoteIsConnected)
                {
                    ZbGateway.remoteIsConnected = false;
                    remoteMqttIsConnecting = false;
                    DebugPrintLog("Remote主动断开_" + s);
                    await RemoteMqttClient.DisconnectAsync();
                }
            }
            catch (Exception e)
            {
                DebugPrintLog("Remote断开通讯连接出异常:" + e.Message);
            }
        }

        /// <summary>
        /// Always disconnects the shared cloud client and clears its flags in finally, which
        /// affects every gateway at once.
        /// </summary>
        public static async Task CloseRemoteConnectionOnForce()
        {
            try
            {
                await RemoteMqttClient.DisconnectAsync();
            }
            catch
            {

            }
            finally
            {
                ZbGateway.remoteIsConnected = false;
                remoteMqttIsConnecting = false;
            }
        }
        /// <summary>
        /// Builds {"Cluster_ID": n, "Command": m} from the enums, adds message as Data when given,
        /// and publishes the UTF-8 bytes. The byte Send is not awaited, so this returns before
        /// publishing ends and failures are only logged inside Send.
        /// </summary>
        public void Send(string topic, Cluster_ID cluster_ID, CommandType commnand, JObject message = null)
        {
            var entity = new { Cluster_ID = (int)cluster_ID, Command = (int)commnand };
            var entityJObject = JObject.FromObject(entity);
            if (message != null)
            {
                entityJObject.Add("Data", message);
            }
            this.Send(topic, System.Text.Encoding.UTF8.GetBytes(entityJObject.ToString()));
        }
        /// <summary>
        /// Publishes through the shared cloud client. The payload is AES-encrypted with the
        /// gateway's cloud AesKey and sent to
        /// "/ClientToZigbeeGateWay/&lt;MacMark&gt;/Common/&lt;topic&gt;" with exactly-once
        /// delivery. A disconnected cloud client drops the message silently. A failed publish
        /// reconnects and retries once.
        /// </summary>
        private async Task SendRemoteMsg(string topicName, byte[] message, bool retain = false)
        {
            try
            {
                // Remote publishing needs both a gateway id and cloud details for it. Until
                // initGateWayBaseInfomation has loaded the gateway, messages are dropped without
                // logging.
                if (GwId == string.Empty)
                {
                    return;
                }
                if (!GateWayBaseInfomations.ContainsKey(GwId))
                {
                    return;
                }
                var gateWayData = GateWayBaseInfomations[GwId];
                // The message parameter is replaced by its encrypted form, so the retry below
                // sends the same ciphertext.
                message = SecuritySet.AesEncryptBytes(message, gateWayData.AesKey);
                string topicEncStr = "/ClientToZigbeeGateWay/" + gateWayData.MacMark + "/Common/" + topicName;
                if (ZbGateway.remoteIsConnected)
                {
                    try
                    {
                        await RemoteMqttClient.PublishAsync(new MqttApplicationMessage()
                        {
                            Topic = topicEncStr,
                            Payload = new ReadOnlySequence<byte>(message),
                            QualityOfServiceLevel = MQTTnet.Protocol.MqttQualityOfServiceLevel.ExactlyOnce
                        });
                    }
                    catch (Exception e)
                    {
                        // Recovery: disconnect, reconnect the shared client, and publish once more
                        // only if the reconnect set remoteIsConnected. A second failure goes to
                        // the outer catch.
                        await DisConnectRemoteMqttClient(e.Message);
                        await StartRemoteMqtt();
                        if (ZbGateway.remoteIsConnected)
                        {
                            await RemoteMqttClient.PublishAsync(new MqttApplicationMessage()
                            {
                                Topic = topicEncStr,
                                Payload = new ReadOnlySequence<byte>(message),
                                QualityOfServiceLevel = MQTTnet.Protocol.MqttQualityOfServiceLevel.ExactlyOnce
                            });
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Main publish path. An empty home id drops the message. In remote mode it hands off to
        /// SendRemoteMsg. Otherwise it encrypts with the local password when IsEncry is set, except
        /// for FileTransfer/SendFile, and publishes with exactly-once delivery. A failed local
        /// publish disconnects, waits for StartLocalMqtt and retries once if that reconnected;
        /// every exception ends in the outer catch and is only logged.
        /// </summary>
        public async Task Send(string topic, byte[] message, bool retain = false)
        {
            try
            {
                if (Config.Instance.HomeId == "")
                {
                    return;
                }
                if (UserCenterResourse.HideOption.WriteSendAndReceveDataToFile == 1)
                {
                    string log = "远程发送:";
                    if (!IsRemote)
                    {
                        log = "本地发送:";
                    }
                    log += topic + "\r\n";
                    // Payloads are logged as UTF-8 text before encryption, so binary frames such
                    // as file chunks appear garbled in the log.
                    log += Encoding.UTF8.GetString(message) + "\r\n";
                    RenvetoLogLogic.Current.WriteLog(2, log);
                }
                if (IsRemote)
                {
                    await SendRemoteMsg(topic, message, retain);
                    DebugPrintLog("远程——发送到网关的主题:" + topic + "_发送到网关的数据:" + System.Text.Encoding.UTF8.GetString(message));
                    return;
                }
                DebugPrintLog(string.Format("局域网——发送到网关的主题:{0}_发送到网关的数据:{1}_是否加密:{2}", topic, System.Text.Encoding.UTF8.GetString(message), this.IsEncry));
                // File chunks skip encryption by topic name alone; every other local topic is
                // encrypted once SendAesKey has succeeded.
                if (IsEncry && topic != "FileTransfer/SendFile")
                {
                    message = SecuritySet.AesEncryptBytes(message, this.password);
                }
                // With no local connection the message is dropped without an attempt or a log
                // line.
                if (localIsConnected)
                {
                    try
                    {
                        await localMqttClient.PublishAsync(new MqttApplicationMessage()
                        {
                            Topic = topic,
                            Payload = new ReadOnlySequence<byte>(message),
                            QualityOfServiceLevel = MQTTnet.Protocol.MqttQualityOfServiceLevel.ExactlyOnce,
                            Retain = retain
                        });
                    }
                    catch (Exception e)
                    {
                        DebugPrintLog("Local主动断开_" + e.Message);
                        await DisConnectLocalMqttClient(e.Message);
                        // The literal "ReConnect" is passed as brokerName. With stored options,
                        // StartLocalMqtt reconnects using them and uses brokerName only in logs.
                        await StartLocalMqtt("ReConnect");

                        // The retry reuses the already encrypted message, so it is not encrypted
                        // twice.
                        if (localIsConnected)
                        {
                            DebugPrintLog(string.Format("局域网——二次发送到网关的主题:{0}_发送到网关的数据:{1}_是否加密:{2}", topic, System.Text.Encoding.UTF8.GetString(message), this.IsEncry));
                            await localMqttClient.PublishAsync(new MqttApplicationMessage()
                            {
                                Topic = topic,
                                Payload = new ReadOnlySequence<byte>(message),
                                QualityOfServiceLevel = MQTTnet.Protocol.MqttQualityOfServiceLevel.ExactlyOnce,
                                Retain = retain
                            });
                        }
                        if (UserCenterResourse.HideOption.WriteSendAndReceveDataToFile == 1)
                        {
                            RenvetoLogLogic.Current.WriteLog(2, "本地连接异常断开");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DebugPrintLog("Send:" + e.Message);
            }
        }

        /// <summary>
        /// String overload: a null or empty message is dropped without logging; otherwise its UTF-8
        /// bytes go to the byte overload.
        /// </summary>
        public async Task Send(string topic, string message, bool retain = false)
        {
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            await this.Send(topic, Encoding.UTF8.GetBytes(message), retain);
        }
        /// <summary>
        /// 只通过局域网发送到网关
        /// </summary>
        public async Task SendLocation(string topic, byte[] message, bool retain = false)
        {
            // Local-only publish used for the home id binding. It ignores IsRemote and skips the
            // send-log file, but shares Send's encryption rule and its single reconnect-and-retry
            // on failure.
            try
            {
                if (Config.Instance.HomeId == "")
                {
                    return;
                }
                DebugPrintLog(string.Format("局域网——发送到网关的主题:{0}_发送到网关的数据:{1}_是否加密:{2}", topic, System.Text.Encoding.UTF8.GetString(message), this.IsEncry));
                if (IsEncry && topic != "FileTransfer/SendFile")
                {
                    // Same rule as Send: file chunks go out unencrypted, and everything else uses
                    // the local password once IsEncry is set.
                    message = SecuritySet.AesEncryptBytes(message, this.password);
                }
                if (localIsConnected)
                {
                    try
                    {
                        await localMqttClient.PublishAsync(new MqttApplicationMessage()
                        {
                            Topic = topic,
                            Payload = new ReadOnlySequence<byte>(message),
                            QualityOfServiceLevel = MQTTnet.Protocol.MqttQualityOfServiceLevel.ExactlyOnce,
                            Retain = retain
                        });
                    }
                    catch (Exception e)
                    {
                        DebugPrintLog("Local主动断开_" + e.Message);
                        await DisConnectLocalMqttClient(e.Message);
                        await StartLocalMqtt("ReConnect");
                        if (localIsConnected)
                        {
                            DebugPrintLog(string.Format("局域网——二次发送到网关的主题:{0}_发送到网关的数据:{1}_是否加密:{2}", topic, System.Text.Encoding.UTF8.GetString(message), this.IsEncry));
                            await localMqttClient.PublishAsync(new MqttApplicationMessage()
                            {
                                Topic = topic,
                                Payload = new ReadOnlySequence<byte>(message),
                                QualityOfServiceLevel = MQTTnet.Protocol.MqttQualityOfServiceLevel.ExactlyOnce,
                                Retain = retain
                            });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DebugPrintLog("Send:" + e.Message);
            }
        }
        /// <summary>
        /// Handles cloud messages. After the leading '/' is trimmed, the topic must have at least
        /// three segments and start with ZigbeeGateWayToClient. NotifyGateWayInfoChange reloads
        /// gateway keys without awaiting. For Common topics the first three segments are stripped,
        /// and an encrypted body is decrypted with the AesKey of the gateway whose MacMark matches,
        /// whose id then prefixes the topic. Other topics reach ReceiveMessage with an empty
        /// payload.
        /// </summary>
        private static void mqttRemoteClient_MqttMsgPublishReceived(MqttApplicationMessageReceivedEventArgs e)
        {
            try
            {
                var topic = e.ApplicationMessage.Topic.TrimStart('/');
                byte[] messaageReceived = e.ApplicationMessage.Payload.ToArray();
                string messagePayload = string.Empty;
                // Example: "/ZigbeeGateWayToClient/M1/Common/GwReboot_Respon" becomes the segments
                // ZigbeeGateWayToClient, M1, Common and GwReboot_Respon.
                var arr = topic.Split("/", StringSplitOptions.None);
                if (arr.Length < 3)
                {
                    return;
                }
                // Only gateway-to-client topics are handled; anything else is ignored.
                if (arr[0] != "ZigbeeGateWayToClient")
                {
                    return;
                }
                // Segment 2 decides the handling. For push topics such as "<guid>/Push/Deleted" it
                // is "Push", which takes neither branch and reaches ReceiveMessage with an empty
                // payload.
                if (arr[2] == "NotifyGateWayInfoChange")//网关信息发送改变包括macmark和aesKey
                {
                    // Not awaited: the reload runs on after this handler returns.
                    initGateWayBaseInfomation();
                    return;
                }

                if (arr[2] == "Common")
                {
                    // An empty payload on a Common topic throws at the first-byte check below and
                    // is logged by the catch.
                    string mark = arr[1];
                    // Strips "ZigbeeGateWayToClient/<mark>/Common/": for
                    // "ZigbeeGateWayToClient/M1/Common/GwReboot_Respon" the offset is 21 + 2 + 6 +
                    // 3 = 32, leaving "GwReboot_Respon".
                    topic = topic.Substring(arr[0].Length + arr[1].Length + arr[2].Length + 3);
                    //增加兼容调了云端的通用接口，返回信息未加密的情况。
                    if (messaageReceived[0] == '{' && messaageReceived[messaageReceived.Length - 1] == '}')
                    {
                        // A payload that starts with '{' and ends with '}' is taken as plain JSON.
                        // Its topic gets no gateway prefix, so ReceiveMessage reads the first
                        // remaining segment as the gateway id.
                        messagePayload = Encoding.UTF8.GetString(messaageReceived);
                    }
                    else
                    {
                        // For an encrypted payload, the first gateway whose MacMark equals the
                        // topic's mark supplies both the topic prefix (its unique id) and the
                        // AesKey. With no match, the topic stays unprefixed and the payload stays
                        // empty.
                        foreach (var item in GateWayBaseInfomations.Keys)
                        {
                            var data = GateWayBaseInfomations[item];
                            if (data.MacMark == mark)
                            {
                                topic = item + "/" + topic;
                                messagePayload = System.Text.Encoding.UTF8.GetString(SecuritySet.AesDecryptBytes(e.ApplicationMessage.Payload.ToArray(), data.AesKey));
                                break;
                            }
                        }
                    }
                }
                DebugPrintLog("远程返回的主题:" + topic + "_远程返回的数据_" + messagePayload);
                // The raw bytes are passed as well; only the FileTransfer/DownloadFile handling
                // reads them.
                ReceiveMessage(topic, messagePayload, messaageReceived);
            }
            catch (Exception ex)
            {

                DebugPrintLog("接收云端数据异常:" + ex.Message + " ");
            }

        }

        /// <summary>
        /// 接收网关返回的负载数据
        /// </summary>
        /// <param name="e"></param>
        private void mqttClient_MqttMsgPublishReceived(MqttApplicationMessageReceivedEventArgs e)
        {

            // Handles messages from the local broker, whose topics already start with the gateway
            // id. With IsEncry set, payloads are AES-decrypted with Password, except
            // FileTransfer/DownloadFile frames and SendAESKey_Respon, which are left empty here.
            // Without encryption every payload is read as UTF-8. ReceiveMessage then gets both the
            // text and the raw bytes.
            try
            {
                var topic = e.ApplicationMessage.Topic;
                string messagePayload = "";
                if (IsEncry)
                {
                    // This checks whether segment 1 is "FileTransfer". A topic with a single
                    // segment throws here and is logged.
                    if ((topic.Split('/')[0] + "/" + topic.Split('/')[1] == topic.Split('/')[0] + "/FileTransfer"))
                    {
                        if (topic.Split('/')[2] != "DownloadFile")
                        {
                            messagePayload = Encoding.UTF8.GetString(SecuritySet.AesDecryptBytes(e.ApplicationMessage.Payload.ToArray(), this.Password));
                        }
                    }
                    else if (topic != topic.Split('/')[0] + "/" + "SendAESKey_Respon")
                    {
                        messagePayload = Encoding.UTF8.GetString(SecuritySet.AesDecryptBytes(e.ApplicationMessage.Payload.ToArray(), this.Password));
                    }
                }
                else
                {
                    messagePayload = Encoding.UTF8.GetString(e.ApplicationMessage.Payload.ToArray());
                }
                DebugPrintLog("网关返回的主题:" + topic + "_网关返回的负载:" + messagePayload);
                ReceiveMessage(topic, messagePayload, e.ApplicationMessage.Payload.ToArray());
            }
            catch (Exception ex)
            {

                DebugPrintLog("接收网关数据异常:" + ex.Message);
            }
        }
        /// <summary>
        /// Central dispatcher for both connections. Empty text becomes "{}", the first two topic
        /// segments give the gateway id and report type, and DeviceStatusReport topics must have
        /// six segments. Every message goes first to the global receive logic, then, if the gateway
        /// is in GateWayList, to its Actions chain and GwResDataAction. FileTransfer/DownloadFile
        /// frames are buffered and end early; other payloads are matched against the report topics
        /// below.
        /// </summary>
        private static void ReceiveMessage(string topic, string message, byte[] payload)
        {

            try
            {
                if (string.IsNullOrEmpty(message))
                {
                    // Turns a missing or undecrypted payload into an empty object, so listeners
                    // and the parse below do not fail on blank text.
                    message = "{}";
                }
                var gatewayID = topic.Split('/')[0];
                var reportType = "";//接收dataID的类型
                reportType = topic.Split('/')[1];
                var machineType = "";
                var category = "";
                var ioBoardType = "";
                var ioBoardChnID = "";
                // Example: "G1/DeviceStatusReport/a/b/c/d" yields the segments a, b, c and d. A
                // report with fewer than six segments throws here and the message is only logged.
                if (reportType == "DeviceStatusReport")
                {
                    machineType = topic.Split('/')[2];
                    category = topic.Split('/')[3];
                    ioBoardType = topic.Split('/')[4];
                    ioBoardChnID = topic.Split('/')[5];
                }


                //网关相应内容写入到文件中
                if (UserCenterResourse.HideOption.WriteSendAndReceveDataToFile == 1)
                {
                    string log = "网关回复:" + topic + "\r\n";
                    log += message + "\r\n";
                    RenvetoLogLogic.Current.WriteLog(2, log);
                }
                // The global handler sees every message, including those for gateways not in
                // GateWayList, before the lookup below can return.
                RenvetoGatewayReceiveLogic.Current.GatewayOverallMsgReceive(gatewayID, topic, reportType, message);
                // Messages for gateways not in GateWayList stop here, after the global handler.
                var ig = GateWayList.Find(obj => obj.GwId == gatewayID);
                if (ig == null)
                {
                    return;
                }
                // Listeners run before any routing below, so a request waiting on a report topic
                // such as GwReboot_Respon completes even if the later report handling fails.
                if (ig.Actions != null && ig != null)
                {
                    ig.Actions(topic, message);
                }
                // GwResDataAction sees every message of this gateway, after the request listeners.
                ig.GwResDataAction?.Invoke(topic, message);
                var payloadJObject = new JObject();
                // FileTransfer topics other than DownloadFile skip JSON parsing. No report branch
                // below matches them, so they end after the listeners.
                if ((topic.Split('/')[0] + "/" + topic.Split('/')[1] == topic.Split('/')[0] + "/FileTransfer"))
                {
                    if (topic.Split('/')[2] == "DownloadFile")
                    {
                        // The frame is appended to byteSource, and acknowledged when it is a full
                        // non-final frame, before FileContentAction receives the raw bytes.
                        ig.DownloadFileConfirmAsync(payload);
                        message = Encoding.UTF8.GetString(payload);
                       
                        ig.FileContentAction?.Invoke(topic, payload);
                        DebugPrintLog("网关返回数据流_" + message);
                        return;
                    }

                }
                else
                {
                    // A non-JSON payload on any other topic throws here and the message is only
                    // logged; the listeners have already run.
                    payloadJObject = JObject.Parse(message);
                }
                #region StatusReport上下线
                // In remote mode only, the reporting gateway becomes main and every other gateway
                // of the current home loses the flag. Example: a report from G2 with [G1, G2, G3]
                // leaves only G2 flagged.
                if (IsRemote && topic == gatewayID + "/BeMainGw_Report")
                {
                    var getGwData = JsonConvert.DeserializeObject<ZbGatewayData.GetGwData>(payloadJObject["Data"].ToString());
                    if (getGwData != null)
                    {
                        var list = GateWayList.FindAll(obj => obj.HomeId == Config.Instance.HomeId);
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (list[i].GwId == gatewayID)
                            {
                                list[i].IsMainGateWay = true;
                            }
                            else
                            {
                                list[i].IsMainGateWay = false;
                            }
                        }
                    }
                }
                // For other report types the four segments are empty, so this comparison holds
                // only for DeviceStatusReport topics.
                if (topic == gatewayID + "/" + "DeviceStatusReport" + "/" + machineType + "/" + category + "/" + ioBoardType + "/" + ioBoardChnID)
                {
                    // Builds a transient device from Device_ID, DeviceAddr, Epoint and the Data
                    // block and hands it to the StatusList observers; ReportAction is not called
                    // for status reports.
                    var devid = payloadJObject.Value<int>("Device_ID");
                    var devIp = payloadJObject.Value<string>("DeviceAddr");
                    var point = payloadJObject.Value<int>("Epoint");
                    var dataId = payloadJObject.Value<int>("Data_ID");
                    var ledsensor = new CommonDevice
                    {
                        DeviceID = devid,
                        DeviceAddr = devIp,
                        DeviceEpoint = point
                    };
                    ledsensor.DeviceStatusReport = JsonConvert.DeserializeObject<CommonDevice.DeviceStatusReportData>(payloadJObject["Data"].ToString());
                    UpdateDeviceInfo(ledsensor, "DeviceStatusReport");
                }


                else if (topic == gatewayID + "/" + "DoorLock" + "/" + "DoorLockOperatingEventNotificationCommand")
                {
                    // Device_ID is cast to DeviceType and only DoorLock is handled; other values
                    // fall through the switch and nothing is reported.
                    var devid = payloadJObject.Value<int>("Device_ID");
                    var currentType = (DeviceType)(devid);
                    switch (currentType)
                    {
                        case DeviceType.DoorLock:
                            DoorLock doorLock = new DoorLock
                            {
                                DeviceID = payloadJObject.Value<int>("Device_ID"),
                                DeviceAddr = payloadJObject.Value<string>("DeviceAddr"),
                                DeviceEpoint = payloadJObject.Value<int>("Epoint"),
                                CurrentGateWayId = ig.GwId
                            };

                            var doorLockOperatingEventNotificationCommand = JsonConvert.DeserializeObject<DoorLock.DoorLockOperatingEventNotificationCommand>(payloadJObject["Data"].ToString());
                            if (doorLockOperatingEventNotificationCommand != null)
                            {
                                doorLock.doorLockOperatingEventNotificationCommand = doorLockOperatingEventNotificationCommand;
                            }
                            if (ig.ReportAction != null)
                            {
                                DebugPrintLog("DoorLockProgrammingEventNotificationCommand已经通知");
                                // The operating-event branch reports under the same key,
                                // "DoorLockProgrammingEventNotificationCommand", as the
                                // programming branch below. Subscribers tell them apart by which
                                // command field of the DoorLock is set.
                                ig.ReportAction("DoorLockProgrammingEventNotificationCommand", doorLock);
                            }
                            UpdateDeviceInfo(doorLock, "DoorLockProgrammingEventNotificationCommand");
                            break;
                    }
                }
                else if (topic == gatewayID + "/" + "DoorLock" + "/" + "DoorLockProgrammingEventNotificationCommand")
                {

                    var devid = payloadJObject.Value<int>("Device_ID");
                    var currentType = (DeviceType)(devid);
                    switch (currentType)
                    {
                        case DeviceType.DoorLock:
                            DoorLock doorLock = new DoorLock
                            {
                                DeviceID = payloadJObject.Value<int>("Device_ID"),
                                DeviceAddr = payloadJObject.Value<string>("DeviceAddr"),
                                DeviceEpoint = payloadJObject.Value<int>("Epoint"),
                                CurrentGateWayId = ig.GwId
                            };
                            var doorLockProgrammingEventNotificationCommand = JsonConvert.DeserializeObject<DoorLock.DoorLockProgrammingEventNotificationCommand>(payloadJObject["Data"].ToString());
                            if (doorLockProgrammingEventNotificationCommand != null)
                            {
                                doorLock.doorLockProgrammingEventNotificationCommand = doorLockProgrammingEventNotificationCommand;
                            }
                            if (ig.ReportAction != null)
                            {
                                DebugPrintLog("DoorLockProgrammingEventNotificationCommand已经通知");
                                ig.ReportAction("DoorLockProgrammingEventNotificationCommand", doorLock);
                            }
                            UpdateDeviceInfo(doorLock, "DoorLockProgrammingEventNotificationCommand");
                            break;
                    }
                }


                else if (topic == gatewayID + "/" + "DownloadFile_Progress")
                {
                    // Progress is stored on the gateway, and the gateway itself is passed to
                    // ReportAction, so subscribers read the latest values from its fields. A null
                    // Data stops before reporting.
                    ig.downloadFileProgressResponData = JsonConvert.DeserializeObject<CommonDevice.DownloadFileProgressResponData>(payloadJObject["Data"].ToString());
                    if (ig.downloadFileProgressResponData == null)
                    {
                        return;
                    }
                    if (ig.ReportAction != null)
                    {
                        DebugPrintLog("DownloadFileProgress");
                        ig.ReportAction("DownloadFileProgress", ig);
                    }
                }
                //软件及nv更新百分比
                else if (topic == gatewayID + "/" + "ZbGwOperation" + "/" + "Upgrade_Respon")
                {
                    // Same topic as UpgradeNVAsync's reply. Every progress message overwrites
                    // zbGwOperationUpgradeData and is reported as "CordinatorUpgradePercent".
                    ig.zbGwOperationUpgradeData = JsonConvert.DeserializeObject<ZbGatewayData.ZbGwOperationUpgradeData>(payloadJObject["Data"].ToString());
                    if (ig.zbGwOperationUpgradeData == null)
                    {
                        return;
                    }
                    if (ig.ReportAction != null)
                    {
                        DebugPrintLog("协调器升级百分比");
                        ig.ReportAction("CordinatorUpgradePercent", ig);
                    }
                }
                //节点升级百分比
                else if (topic == gatewayID + "/" + "OTA" + "/" + "Schedule_Respon")
                {
                    // Node upgrade progress from OTA/Schedule_Respon is stored in
                    // oTAScheduleResponData and reported as "DeviceUpgradePercent", with the
                    // gateway as data.
                    ig.oTAScheduleResponData = JsonConvert.DeserializeObject<CommonDevice.OTAScheduleResponData>(payloadJObject["Data"].ToString());
                    if (ig.oTAScheduleResponData == null)
                    {
                        return;
                    }
                    if (ig.ReportAction != null)
                    {
                        DebugPrintLog("节点设备升级百分比");
                        ig.ReportAction("DeviceUpgradePercent", ig);
                    }
                }
                //虚拟驱动升级百分比
                else if (topic == gatewayID + "/" + "VirtualDrive/Upgrade_Respon")
                {
                    // Drive-file upgrade progress is stored in the same field that
                    // VirtualDriveUpgradeAsync fills and is reported as "VirtualDriveUpgrade".
                    ig.virtualDriveUpgradeResponData = JsonConvert.DeserializeObject<ZbGatewayData.VirtualDriveUpgradeResponData>(payloadJObject["Data"].ToString());
                    if (ig.virtualDriveUpgradeResponData == null)
                    {
                        return;
                    }
                    if (ig.ReportAction != null)
                    {
                        DebugPrintLog("虚拟驱动升级百分比");
                        ig.ReportAction("VirtualDriveUpgrade", ig);
                    }
                }
                //热启动节点设备时下发的响应。
                else if (topic == gatewayID + "/" + "GwReboot_Respon")
                {
                    // GwRebootAsync reads this Data as an integer, while here it must deserialize
                    // to GwRebootResponData. A failure is logged after the listeners have already
                    // run.
                    var result = JsonConvert.DeserializeObject<ZbGatewayData.GwRebootResponData>(payloadJObject["Data"].ToString());
                    if (result == null)
                    {
                        return;
                    }
                    if (ig.ReportAction != null)
                    {
                        DebugPrintLog("GwReboot_Respon已经通知");
                        ig.ReportAction("GwReboot_Respon", result);
                    }
                }

                else if (topic == gatewayID + "/" + "Security" + "/" + "ZoneTriggerReport")
                {
                    // Security reports share one shape. A Safeguard is built from Data_ID and this
                    // gateway's id, and the Data block is deserialized into the matching report
                    // type. Only that report object, not the Safeguard, reaches ReportAction, and
                    // a null Data stops without reporting.
                    var safeguard = new Safeguard
                    {
                        DataID = payloadJObject.Value<int>("Data_ID"),
                        GateWayId = ig.GwId,
                    };
                    safeguard.zoneTriggerReportData = JsonConvert.DeserializeObject<Safeguard.ZoneTriggerReportData>(payloadJObject["Data"].ToString());
                    if (safeguard.zoneTriggerReportData == null)
                    {
                        return;
                    }
                    if (ig.ReportAction != null)
                    {
                        DebugPrintLog("ZoneTriggerReport已经通知");
                        ig.ReportAction("ZoneTriggerReport", safeguard.zoneTriggerReportData);
                    }
                }
                //定时触发场景响应
                else if (topic == gatewayID + "/" + "Logic" + "/" + "Execute_Respon")
                {

                }
                //定时触发场景即将执行通知
                else if (topic == gatewayID + "/" + "Logic" + "/" + "TimingWillArrive")
                {

                }
                else if (topic == gatewayID + "/" + "Security" + "/" + "ModeTriggerReport")
                {
                    Safeguard safeguard = new Safeguard
                    {
                        DataID = payloadJObject.Value<int>("Data_ID"),
                        GateWayId = ig.GwId,
                    };
                    safeguard.modeTriggerReportData = JsonConvert.DeserializeObject<Safeguard.ModeTriggerReportData>(payloadJObject["Data"].ToString());
                    if (safeguard.modeTriggerReportData == null)
                    {
                        return;
                    }
                    if (ig.ReportAction != null)
                    {
                        DebugPrintLog("ModeTriggerReport已经通知");
                        ig.ReportAction("ModeTriggerReport", safeguard.modeTriggerReportData);
                    }
                }
                else if (topic == gatewayID + "/" + "Security" + "/" + "EnOrWithdrawSucceedReport")
                {
                    Safeguard safeguard = new Safeguard
                    {
                        DataID = payloadJObject.Value<int>("Data_ID"),
                        GateWayId = ig.GwId,
                    };
                    safeguard.enOrWithdrawSucceedReportData = JsonConvert.DeserializeObject<Safeguard.EnOrWithdrawSucceedReportData>(payloadJObject["Data"].ToString());
                    if (safeguard.enOrWithdrawSucceedReportData == null)
                    {
                        return;
                    }
                    if (ig.ReportAction != null)
                    {
                        DebugPrintLog("EnOrWithdrawSucceedReport");
                        ig.ReportAction("EnOrWithdrawSucceedReport", safeguard.enOrWithdrawSucceedReportData);
                    }
                }
                else if (topic == gatewayID + "/" + "Security" + "/" + "PushTargetInfo")
                {
                    Safeguard safeguard = new Safeguard
                    {
                        DataID = payloadJObject.Value<int>("Data_ID"),
                        GateWayId = ig.GwId,
                    };
                    // PushTargetInfo is read as CoercedPWDWithdrawReportData and reported as
                    // "PushTargetInfoReport".
                    safeguard.coercedPWDWithdrawReportData = JsonConvert.DeserializeObject<Safeguard.CoercedPWDWithdrawReportData>(payloadJObject["Data"].ToString());
                    if (safeguard.coercedPWDWithdrawReportData == null)
                    {
                        return;
                    }
                    if (ig.ReportAction != null)
                    {
                        DebugPrintLog("PushTargetInfoReport");
                        ig.ReportAction("PushTargetInfoReport", safeguard.coercedPWDWithdrawReportData);
                    }
                }
                else if (topic == gatewayID + "/" + "ZbDataPassthrough")
                {
                    // The payload is parsed only when a ReportAction subscriber exists.
                    // Passthrough replies have already reached waiting listeners, such as the one
                    // in ClientDataPassthroughBytesAsync, through Actions earlier in this method.
                    if (ig.ReportAction != null)
                    {
                        var panelinfo = JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(payloadJObject["Data"].ToString());
                        if (panelinfo != null)
                        {
                            DebugPrintLog("DeviceRequestAcUpdateData");
                            ig.ReportAction("DeviceRequestAcUpdateData", panelinfo);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                DebugPrintLog("处理回复的数据抛出异常：" + ex.Message);
            }

        }

        /// <summary>
        /// Writes the whole gateway as JSON bytes under FilePath in the current home's storage;
        /// homes shown as templates are never written. JsonIgnore members, including Password,
        /// IsEncry and the delegates, are not saved.
        /// </summary>
        public void ReSave()
        {
            if(Config.Instance.Home.IsShowTemplate)
            {
                return;
            }
            Global.WriteFileByBytesByHomeId(this.FilePath, System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this)));
        }
        #endregion
        /// <summary>
        /// Holds the bytes of the current download. It is cleared when SetDownloadFileAsync gets
        /// Result 0 and appended to by DownloadFileConfirmAsync for each FileTransfer/DownloadFile
        /// frame.
        /// </summary>
        private List<byte> byteSource = new List<byte>();
        /// <summary>
        /// Debug hook with an empty body, so DebugPrintLog calls produce no output. File logging of
        /// sent and received data goes through the log writer instead, when
        /// WriteSendAndReceveDataToFile is 1.
        /// </summary>
        public static void DebugPrintLog(string msg, bool flage = true)
        {
        }
    }
}
