/*
 * Sends air-conditioner commands for the phone app. It turns a unit on and off and writes its mode
 * and swing settings through shared gateway helpers. It also runs a firmware-upgrade exchange,
 * carried as hex strings inside gateway passthrough messages. On/off and setting methods show a
 * tip message on the UI thread and return false when they fail; in a virtual home, setting writes
 * only update the template data. Each passthrough method builds a hex payload with a private
 * builder, wraps it in a ClientDataPassthrough JSON envelope and sends it through the device's
 * gateway. The version read and the upgrade notification subscribe a handler to Gateway.Actions,
 * poll up to three seconds for the reply that handler parses, then unsubscribe; the upgrade-data
 * and finish sends do not wait.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using Shared.Phone.TemplateData;
using ZigBee.Device;
using static ZigBee.Device.CommonDevice;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 空调公共Logic 
    /// </summary>
    public class RenvetoDeviceAirConditionerLogic
    {
        /// <summary>
        /// Backing field for Current; it stays null until Current is first read.
        /// </summary>
        private static RenvetoDeviceAirConditionerLogic m_Current;

        /// <summary>
        /// Lazily created shared instance: every caller of Current gets the same object, so
        /// firewareVersion is shared across all calls.
        /// </summary>
        public static RenvetoDeviceAirConditionerLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoDeviceAirConditionerLogic();
                }
                return m_Current;
            }
        }

        public ReadACFirewareVersionResponAllData readACFirewareVersionResponAllData;
        public ResponseAllData keyColorDataResponseAllData;
        /// <summary>
        /// Holds the raw hex text after the first twelve characters of the last 82-character
        /// firmware-version reply; it is written from the gateway callback in
        /// ReadACFirewareVersionAsync.
        /// </summary>
        private string firewareVersion = string.Empty;



        /// <summary>
        /// 打开空调
        /// </summary>
        public async Task<bool> OpenAirConditioner(ZigBee.Device.AC device)
        {
            // Open is asked to start in cooling mode; the awaited result carries the gateway's
            // write response.
            var result = await device.Open(AC.AcMode.Cool);            
            // CheckCommonErrorCode returns a message string when the result has a common error and
            // null otherwise; that message is shown as is and takes precedence over the generic
            // failure text.
            var checkFail = RenvetoCheckLogic.Current.CheckCommonErrorCode(result);
            if (checkFail != null)
            {
                ShowTipMsg(checkFail);
                return false;
            }
            // A null result, a missing write response or a nonzero Status all count as failure;
            // the open-failure text and the result go to CombineGatewayTimeOutMsg to build the
            // message shown.
            if(result == null || result.setWritableValueResponData == null || result.setWritableValueResponData.Status != 0)
            {
                var error = Language.StringByID(R.MyInternationalizationString.uOpenAirConditionerFail);
                error = UserCenterLogic.CombineGatewayTimeOutMsg(error, result);
                ShowTipMsg(error);
                return false;
            }
            if (result.setWritableValueResponData.Status != 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uOpenAirConditionerFail);
                ShowTipMsg(msg);
                return false;
            }      
            // Reached only when the write response Status is 0.
            return true;
        }
        /// <summary>
        /// 关闭空调
        /// </summary>
        public async Task<bool> CloseAirConditioner(ZigBee.Device.AC device)
        {
            // Same checks and order as OpenAirConditioner, using the close-failure text instead.
            var result = await device.Close();
            var checkFail = RenvetoCheckLogic.Current.CheckCommonErrorCode(result);
            if (checkFail != null)
            {
                ShowTipMsg(checkFail);
                return false;
            }
            if (result == null || result.setWritableValueResponData == null || result.setWritableValueResponData.Status != 0)
            {
                var error = Language.StringByID(R.MyInternationalizationString.uCloseAirConditionerFail);
                error = UserCenterLogic.CombineGatewayTimeOutMsg(error, result);
                ShowTipMsg(error);
                return false;
            }
            if (result.setWritableValueResponData.Status != 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uCloseAirConditionerFail);
                ShowTipMsg(msg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 设置工作模式
        /// </summary>
        public bool SetAcModeSupport(ZigBee.Device.AC device, int data)
        {
            // In a virtual home no gateway is contacted: the mode value goes straight to the
            // template data, with null in place of the gateway's JSON, and the call reports
            // success.
            if ( Config.Instance.Home.IsVirtually)
            {
                TemplateDeviceDataLogic.Current.SetAcModeSupport(device, data, null);
                return true;
            }
            // Builds the write-attribute request for the device's address and endpoint with the
            // given value; the numeric identifiers are passed to GetWriteDeviceAttributeText as
            // they stand.
            var SendSetWritableValueData = RenvetoDeviceAttributeLogic.Current.GetWriteDeviceAttributeText(device.DeviceAddr, device.DeviceEpoint, 0x0201, 0x1003, 0x19, data);
            // Sends SetWritableValue and waits for SetWritableValue_Respon; the last argument 5 is
            // handed to SendJobjectDataToGateway unchanged.
            var reslut = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "SetWritableValue", SendSetWritableValueData, "SetWritableValue_Respon", 5);
            // A non-null ErrorMsg from the helper is shown directly and ends the call before the
            // reply is inspected.
            if (reslut.ErrorMsg != null)
            {
                ShowTipMsg(reslut.ErrorMsg);
                return false;
            }
            // ErrorMsgDiv 0 is treated as no usable reply; the mode-failure text is combined with
            // the reply by CombineGatewayTimeOutMsg.
            if (reslut.ErrorMsgDiv == 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uSetAcModeFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, reslut);
                ShowTipMsg(msg); return false;
            }
            // ReceiptData holds the response JSON; only its Status is checked.
            var jobjectData = JsonConvert.DeserializeObject<CommonDevice.SetWritableValueResponData>(reslut.ReceiptData);      //解析收到的json数据
            if (jobjectData.Status != 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uSetAcModeFail);
                ShowTipMsg(msg);
                return false;
            }
            // The template data is updated only after a Status of 0, and it receives the first
            // JSON object of the reply.
            TemplateDeviceDataLogic.Current.SetAcModeSupport(device, data, reslut.JsonData[0]);
            return true;
        }

        /// <summary>
        ///是否启用摆风功能
        /// </summary>
        public bool SetUseAcSwingFunctionStatu(ZigBee.Device.AC device, int data)
        {
            // Same flow as SetAcModeSupport, but writes the swing setting and stores it with
            // SetAcSwingModeSupport.
            if (Config.Instance.Home.IsVirtually)
            {
                TemplateDeviceDataLogic.Current.SetAcSwingModeSupport(device, data, null);
                return true;
            }
            // Only the attribute identifiers and the failure text differ from the mode write.
            var SendSetWritableValueData = RenvetoDeviceAttributeLogic.Current.GetWriteDeviceAttributeText(device.DeviceAddr, device.DeviceEpoint, 0x0202, 0x1001, 0x19, data);
            var reslut = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "SetWritableValue", SendSetWritableValueData, "SetWritableValue_Respon", 5);
            if (reslut.ErrorMsg != null)
            {
                ShowTipMsg(reslut.ErrorMsg);
                return false;
            }
            if (reslut.ErrorMsgDiv == 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uSetAirConditionerSwingFunctionFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, reslut);
                ShowTipMsg(msg); return false;
            }
            var jobjectData = JsonConvert.DeserializeObject<CommonDevice.SetWritableValueResponData>(reslut.ReceiptData);      //解析收到的json数据
            if (jobjectData.Status != 0)
            {
                var msg = Language.StringByID(R.MyInternationalizationString.uSetAirConditionerSwingFunctionFail);
                ShowTipMsg(msg);
                return false;
            }
            TemplateDeviceDataLogic.Current.SetAcSwingModeSupport(device, data, reslut.JsonData[0]);
            return true;
        }

        /// <summary>
        /// Shows an error-styled message, marshalled to the main thread in the same way as
        /// ShowTipMsg.
        /// </summary>
        private void ShowErrorMsg(string msg)
        {
            Shared.Application.RunOnMainThread(() =>
            {
                ShowMsgControl showMsg = new ShowMsgControl(ShowMsgType.Error, msg);
                showMsg.Show();
            });
        }

        /// <summary>
        /// Every failure path in this class reports through here; RunOnMainThread lets it be called
        /// from awaited continuations that may resume off the UI thread.
        /// </summary>
        private void ShowTipMsg(string msg)
        {
            Shared.Application.RunOnMainThread(() =>
            {
                ShowMsgControl showMsg = new ShowMsgControl(ShowMsgType.Tip, msg);
                showMsg.Show();
            });
        }

        /// <summary>
        /// 读取固件版本号
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public async Task<ReadACFirewareVersionResponAllData> ReadACFirewareVersionAsync(CommonDevice device)
        {
            // Captured by both the handler below and the polling loop; null means no reply has
            // been parsed yet.
            ReadACFirewareVersionResponAllData result = null;
            var Gateway = device.Gateway;
            // Without a gateway nothing is sent and the error text is returned at once.
            if (Gateway == null)
            {
                result = new ReadACFirewareVersionResponAllData { errorMessageBase = "当前没有网关" };
                return result;
            }

            // The subscribe, send, wait and unsubscribe sequence runs inside Task.Run, so the
            // three-second wait stays off the caller's thread.
            var scene = await Task.Run(async () =>
            {
                // Called for gateway messages while subscribed; it only assigns result and never
                // signals, and the polling loop below picks the value up.
                Action<string, string> Task_ClientDataPassthrough_Actions = (topic, message) =>
                {
                    // The expected topic is rebuilt from the topic's own first segment, so only a
                    // two-part topic ending in ZbDataPassthrough matches: gw1/ZbDataPassthrough
                    // passes, gw1/a/ZbDataPassthrough does not.
                    string devicePath = topic.Split('/')[0];
                    JObject value = JObject.Parse(message);
                    //收到mqtt透传信息开始
                    if (topic == $"{devicePath}/ZbDataPassthrough")
                    {
                        // The Data member of the message is deserialized. A null object ends the
                        // wait with an error; a null PassData is ignored, so the loop keeps
                        // waiting.
                        ClientDataPassthroughResponseData ClientrDataPassthroughResponData = JsonConvert.DeserializeObject<ClientDataPassthroughResponseData>(value["Data"].ToString());
                        if (ClientrDataPassthroughResponData == null)
                        {
                            result = new ReadACFirewareVersionResponAllData { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }
                        else if (ClientrDataPassthroughResponData != null && ClientrDataPassthroughResponData.PassData != null)
                        {
                            string getMsgPassData = ClientrDataPassthroughResponData.PassData;
                            // Builds a four-character key from characters 4–5 followed by 2–3 of
                            // the hex PassData, i.e. the two bytes after the first in swapped
                            // order; PassData starting AABBCC gives CCBB. Only the key 0259 is
                            // taken as the version reply, and other keys are ignored.
                            string getMagggPassDataVersion = getMsgPassData[4].ToString() + getMsgPassData[5].ToString() + getMsgPassData[2].ToString() + getMsgPassData[3].ToString();

                            if (getMagggPassDataVersion == "0259")
                            {
                                ReadACFirewareVersionResponData readACFirewareVersionResponData = new ReadACFirewareVersionResponData();
                                // Status is the byte at characters 10–11 read as hex, so 00 gives
                                // 0; it is set whatever the payload length.
                                readACFirewareVersionResponData.Status = Convert.ToInt32(getMsgPassData[10].ToString() + getMsgPassData[11].ToString(), 16);
                                // The version text is decoded only for an 82-character payload: 12
                                // header characters plus 70 hex characters, i.e. 35 bytes. Any
                                // other length returns the status with a null FirewareVersion.
                                if (getMsgPassData.Length == 82)
                                {
                                    string data = getMsgPassData.Substring(12);

                                    int n = data.Length;
                                    firewareVersion = data;
                                    // Each pair of hex characters becomes one byte. The bytes are
                                    // read as ASCII, and NUL padding turns into spaces that Trim
                                    // removes, so 563100 yields V1.
                                    byte[] values = new byte[data.Length / 2];
                                    for (int i = 0; i < values.Length; ++i)
                                    {
                                        values[i] = Convert.ToByte(data.Substring(i * 2, 2), 16);
                                    }
                                    string decodedString = Encoding.ASCII.GetString(values);
                                    readACFirewareVersionResponData.FirewareVersion = decodedString.Replace('\0', ' ').Trim();
                                }
                                // Assigning result is what ends the polling loop early.
                                result = new ReadACFirewareVersionResponAllData { readACFirewareVersionResponData = readACFirewareVersionResponData };

                                Console.WriteLine("UI收到通知后的主题_command:0258_" + topic);
                            }

                        }
                    }
                };

                // The handler is subscribed before the request is sent, so a reply arriving during
                // Send is still handled.
                Gateway.Actions += Task_ClientDataPassthrough_Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 启动" + DateTime.Now);
                try
                {
                    // The payload comes from ReadACFirewareVersionData, with 01 as its last byte.
                    var DeviceAddr = ReadACFirewareVersionData("01");
                    {
                        // Passthrough envelope shared by all four send methods: device address,
                        // endpoint 200, cluster 0xfc01, command 0, and the hex string under
                        // Data.PassData.
                        JObject SendPassThroughCmd = new JObject();
                        SendPassThroughCmd.Add("DeviceAddr", device.DeviceAddr);
                        SendPassThroughCmd.Add("Epoint", 200);
                        SendPassThroughCmd.Add("Cluster_ID", 0xfc01);
                        SendPassThroughCmd.Add("Command", 0);
                        JObject SendPassThroughPassData = new JObject();
                        SendPassThroughPassData.Add("PassData", DeviceAddr);
                        SendPassThroughCmd.Add("Data", SendPassThroughPassData);
                        Gateway.Send("ClientDataPassthrough", SendPassThroughCmd.ToString());
                    }
                }
                catch (Exception) { }
                // Polls every 10 ms for up to 3 s. An exception while building or sending is
                // swallowed above, so that case also ends here as a timeout.
                var TimeBegin = DateTime.Now;
                while ((DateTime.Now - TimeBegin).TotalMilliseconds < 3 * 1000)
                {
                    await Task.Delay(10);
                    if (result != null) break;
                }
                // After the loop, an elapsed time past 3000 ms replaces result with the timeout
                // text.
                if ((DateTime.Now - TimeBegin).TotalMilliseconds > 3 * 1000) result = new ReadACFirewareVersionResponAllData { errorMessageBase = " 回复超时，请重新操作" };
                // Unsubscribing after the wait keeps later replies from writing to this call's
                // result.
                Gateway.Actions -= Task_ClientDataPassthrough_Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now);
                return result;
            });
            return scene;
        }

        /// <summary>
        /// Outcome of ReadACFirewareVersionAsync: the method sets errorMessageBase on failure or
        /// timeout, or readACFirewareVersionResponData on a matching reply; errorResponData is not
        /// assigned by this class.
        /// </summary>
        [Serializable]
        public class ReadACFirewareVersionResponAllData
        {
            /// <summary>
            /// 只是返回错误
            /// </summary>
            public string errorMessageBase;
            /// <summary>
            /// 返回错误数据
            /// </summary>
            public CommonDevice.ErrorResponData errorResponData;
            public ReadACFirewareVersionResponData readACFirewareVersionResponData;
        }
        [Serializable]
        public class ReadACFirewareVersionResponData
        {
            /// <summary>
            /// The reply's status byte; FirewareVersion stays null unless the reply had the
            /// 82-character form.
            /// </summary>
            public int Status;
            public string FirewareVersion;
        }

        /// <summary>
        /// 读取固件版本号的命令数据
        /// </summary>
        /// <returns></returns>
        private string ReadACFirewareVersionData(string reserve)
        {
            // Concatenates fixed two-character hex fields; with reserve 01 the result is
            // 055802010101. The reserve value is inserted without checking its length.
            string data = "";

            string accessoryType = "05";
            string acCluster = "58";
            string lengthInfo = "02";
            string commandId = "01";
            string dataLengthInfo = "01";
            string dataNum = reserve;

            try
            {

                data = accessoryType + acCluster + lengthInfo + commandId + dataLengthInfo + dataNum;
            }
            catch { }

            return data;
        }

        /// <summary>
        /// 设备固件升级通知
        /// </summary>
        public async Task<ResponseAllData> UpggradeACNotificationAsync(CommonDevice device, string firewareVer, long firewareSize)
        {
            // Uses the same capture-and-poll pattern as ReadACFirewareVersionAsync, but the
            // handler waits for the key 025b.
            ResponseAllData result = null;

            var Gateway = device.Gateway;
            if (Gateway == null)
            {
                result = new ResponseAllData { errorMessageBase = "当前没有网关" };
                return result;
            }

            var scene = await Task.Run(async () =>
            {
                Action<string, string> Task_ClientDataPassthrough_Actions = (topic, message) =>
                {
                    string devicePath = topic.Split('/')[0];
                    JObject value = JObject.Parse(message);
                    //收到mqtt透传信息开始
                    if (topic == $"{devicePath}/ZbDataPassthrough")
                    {
                        ClientDataPassthroughResponseData ClientrDataPassthroughResponData = JsonConvert.DeserializeObject<ClientDataPassthroughResponseData>(value["Data"].ToString());
                        if (ClientrDataPassthroughResponData == null)
                        {
                            result = new ResponseAllData { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }
                        else if (ClientrDataPassthroughResponData != null && ClientrDataPassthroughResponData.PassData != null)
                        {
                            string getMsgPassData = ClientrDataPassthroughResponData.PassData;
                            // Same swapped two-byte key as in the version read.
                            string getMagggPassDataVersion = getMsgPassData[4].ToString() + getMsgPassData[5].ToString() + getMsgPassData[2].ToString() + getMsgPassData[3].ToString();

                            if (getMagggPassDataVersion == "025b")
                            {
                                ResponseData responseData = new ResponseData();
                                // Only a 12-character payload carries a status, read from
                                // characters 10–11. Otherwise status keeps its default of −1, and
                                // the reply still ends the wait.
                                if (getMsgPassData.Length == 12)
                                {
                                    responseData.status = Convert.ToInt32(getMsgPassData[10].ToString() + getMsgPassData[11].ToString(), 16);
                                }
                                result = new ResponseAllData { responseData = responseData };

                                Console.WriteLine("UI收到通知后的主题_" + topic);
                            }

                        }
                    }
                };

                Gateway.Actions += Task_ClientDataPassthrough_Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 启动" + DateTime.Now);
                try
                {
                    // The payload carries the firmware version text and its size, built by
                    // UpggradeACNotificationData.
                    var DeviceAddr = UpggradeACNotificationData(firewareVer, firewareSize);
                    {
                        JObject SendPassThroughCmd = new JObject();
                        SendPassThroughCmd.Add("DeviceAddr", device.DeviceAddr);
                        SendPassThroughCmd.Add("Epoint", 200);
                        SendPassThroughCmd.Add("Cluster_ID", 0xfc01);
                        SendPassThroughCmd.Add("Command", 0);
                        JObject SendPassThroughPassData = new JObject();
                        SendPassThroughPassData.Add("PassData", DeviceAddr);
                        SendPassThroughCmd.Add("Data", SendPassThroughPassData);
                        Gateway.Send("ClientDataPassthrough", SendPassThroughCmd.ToString());
                    }
                }
                catch (Exception) { }

                var TimeBegin = DateTime.Now;
                while ((DateTime.Now - TimeBegin).TotalMilliseconds < 3 * 1000)
                {
                    await Task.Delay(10);
                    if (result != null) break;
                }
                // Same timeout rule as the version read: past 3000 ms, the timeout text replaces
                // result.
                if ((DateTime.Now - TimeBegin).TotalMilliseconds > 3 * 1000) result = new ResponseAllData { errorMessageBase = " 回复超时，请重新操作" };
                Gateway.Actions -= Task_ClientDataPassthrough_Actions;
                Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now);
                return result;
            });
            return scene;
        }

        /// <summary>
        /// Outcome of UpggradeACNotificationAsync: errorMessageBase on failure or timeout, or
        /// responseData on a matching reply.
        /// </summary>
        [Serializable]
        public class ResponseAllData
        {
            /// <summary>
            /// 只是返回错误
            /// </summary>
            public string errorMessageBase;
            /// <summary>
            /// 返回错误数据
            /// </summary>
            public CommonDevice.ErrorResponData errorResponData;
            public ResponseData responseData;
        }

        [Serializable]
        public class ResponseData
        {
            /// <summary>
            /// −1 marks a reply whose status could not be read because its length was not 12.
            /// </summary>
            public int status = -1;
        }

        /// <summary>
        /// 固件升级--设备固件升级通知
        /// </summary>
        /// <returns></returns>
        private string UpggradeACNotificationData(string firewareVer, long firewareSize)
        {
            // Layout: six fixed two-character fields, then the version as 70 hex characters, then
            // the size as four little-endian bytes.
            string data = "";

            string accessoryType = "2C";
            string acCas = "5A";
            string lengthInfo = "02";
            string commandId = "01";
            string dataLengthInfo = "28";
            string dataNum = "01";

            string fireverNum = "";
            string firesizeNum = "";

            try
            {
                // Each ASCII byte of the version becomes two lowercase hex characters, so V1.0
                // gives 56312e30.
                byte[] bytes_1 = Encoding.ASCII.GetBytes(firewareVer);
                foreach (byte b in bytes_1)
                {
                    string s = Convert.ToString(b, 16);
                    if (s.Length == 1)
                    {
                        s = "0" + s;
                    }
                    fireverNum += s;
                }

                int n = fireverNum.Length;
                // Right-padding with '0' fills the field to 70 characters (35 bytes); a version
                // longer than 35 characters yields a longer field, since PadRight never truncates.
                fireverNum = fireverNum.PadRight(70, '0');

                // The size is written as eight hex digits, then the loop takes the pairs at 6, 4,
                // 2 and 0 to reverse byte order: 0x1234 gives 00001234 and then 34120000. A size
                // above 0xFFFFFFFF has more than eight digits, and only the first eight are used.
                string s1 = Convert.ToString(firewareSize, 16);
                s1 = s1.PadLeft(8, '0');
                for (int i = 6; i >= 0; i = i - 2)
                {
                    firesizeNum = firesizeNum + s1.Substring(i, 2);
                }

                data = accessoryType + acCas + lengthInfo + commandId + dataLengthInfo + dataNum + fireverNum + firesizeNum;
            }
            catch { }
            // For a null firewareVer, Encoding.GetBytes throws, the catch swallows it, and the
            // empty string is returned.
            return data;
        }


        /// <summary>
        /// 设备固件升级
        /// </summary>
        public void UpgradeAsync(CommonDevice device, SendUpgradeData upgradeData)
        {
            // Runs synchronously and sends one data packet without waiting for a reply; with no
            // gateway it returns silently.
            var Gateway = device.Gateway;
            if (Gateway == null)
            {

                return;
            }

            // The handler is empty and is removed right after Send, so subscribing it does not
            // change what is sent.
            Action<string, string> Task_ClientDataPassthrough_Actions = (topic, message) =>
            {
            };

            Gateway.Actions += Task_ClientDataPassthrough_Actions;
            Console.WriteLine("ClientDataPassthrough_Actions 启动" + DateTime.Now);
            try
            {
                string DeviceAddr = "";
                // With null upgradeData the envelope is still sent, carrying an empty PassData.
                if(upgradeData != null)
                {
                    DeviceAddr = SendUpgrade(upgradeData);
                }

                {
                    JObject SendPassThroughCmd = new JObject();
                    SendPassThroughCmd.Add("DeviceAddr", device.DeviceAddr);
                    SendPassThroughCmd.Add("Epoint", 200);
                    SendPassThroughCmd.Add("Cluster_ID", 0xfc01);
                    SendPassThroughCmd.Add("Command", 0);
                    JObject SendPassThroughPassData = new JObject();
                    SendPassThroughPassData.Add("PassData", DeviceAddr);
                    SendPassThroughCmd.Add("Data", SendPassThroughPassData);
                    Gateway.Send("ClientDataPassthrough", SendPassThroughCmd.ToString());
                }
            }
            catch (Exception) { }
            Gateway.Actions -= Task_ClientDataPassthrough_Actions;
            Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now);
        }

        [Serializable]
        public class DeviceRequestUpgradeResponseData
        {
            public string offset = string.Empty;
            public int dataLength = -1;
        }

        [Serializable]
        public class SendUpgradeData
        {
            /// <summary>
            /// Status 0 or 1 becomes the status byte 00 or 01; any other value is sent as ff.
            /// </summary>
            public int status;      //是否有数据需要发送 0有数据 1没数据

            public string offset;
            public byte[] databytes;
            /// <summary>
            /// The length fields are built from dataLength, which is not checked against
            /// databytes.Length.
            /// </summary>
            public int dataLength = -1;
        }


        /// <summary>
        /// 设备固件升级
        /// </summary>
        /// <returns></returns>
        private string SendUpgrade(SendUpgradeData upgradeData)
        {
            string data = "";

            string datalength1 = "";        //整包的数据长度

            string accessoryType = "5D";
            string acCluster = "02";
            string lengthInfo = "01";
            string datalength2 = "";        //需要发送的数据长度
            string isdata = "";             //数据状态
            string offset = "";
            string dataLength3 = "";        //每次分包的数据长度
            string databytes = "";          //分包数据

            try
            {
                // The leading length field is 10 plus the chunk length and the inner one is 6 plus
                // it, each in hex: for dataLength 64 they are 4a and 46, and the chunk length
                // field is 40. Values above 255 give three hex digits, which are not trimmed.
                int i = 10 + upgradeData.dataLength;
                datalength1 = Convert.ToString(i, 16);
                if (datalength1.Length == 1) { datalength1 = "0" + datalength1; }
                datalength2 = Convert.ToString(6 + upgradeData.dataLength, 16);
                if (datalength2.Length == 1) { datalength2 = "0" + datalength2; }

                if(upgradeData.status == 0) {  isdata = "00"; }
                else if(upgradeData.status == 1) { isdata = "01"; }
                else
                {
                    isdata = "ff";
                }
                // The offset string is inserted exactly as the caller supplies it, with no padding
                // or hex conversion.
                offset = upgradeData.offset;
                // Convert.ToString on the default −1 gives ffffffff, so an unset dataLength
                // produces an eight-character field.
                string dataLength = Convert.ToString(upgradeData.dataLength, 16);
                if (dataLength.Length == 1)
                {
                    dataLength3 = "0" + dataLength;
                }
                else
                {
                    dataLength3 = dataLength;
                }
                // A null databytes throws here and the catch returns an empty string, because data
                // is assigned only at the end.
                for (int j = 0; j < upgradeData.databytes.Length; j++)
                {
                    string s = Convert.ToString(upgradeData.databytes[j], 16);
                    if (s.Length == 1)
                    {
                        s = "0" + s;
                    }
                    databytes += s;
                }

                // Unlike the other builders, the overall length field comes first, before the
                // accessory type.
                data = datalength1 + accessoryType + acCluster + lengthInfo + datalength2 + isdata + offset + dataLength3 + databytes;
            }
            catch { }
            return data;
        }


        [Serializable]
        public class DeviceRequestFinishResponseData
        {
            /// <summary>
            /// 保留字段
            /// </summary>
            public int reserve = -1;
        }

        /// <summary>
        /// Sends the transfer-finished status in the same no-wait way as UpgradeAsync; with no
        /// gateway it returns silently.
        /// </summary>
        public void SendFinishAsync(CommonDevice device, int status)
        {
            var Gateway = device.Gateway;
            if (Gateway == null)
            {
                return;
            }

            Action<string, string> Task_ClientDataPassthrough_Actions = (topic, message) =>
            {
            };

            Gateway.Actions += Task_ClientDataPassthrough_Actions;
            Console.WriteLine("ClientDataPassthrough_Actions 启动" + DateTime.Now);
            try
            {
                // The int status is passed straight to SendFinishDataString; the SendFinishData
                // class is not involved.
                string DeviceAddr = SendFinishDataString(status);


                {
                    JObject SendPassThroughCmd = new JObject();
                    SendPassThroughCmd.Add("DeviceAddr", device.DeviceAddr);
                    SendPassThroughCmd.Add("Epoint", 200);
                    SendPassThroughCmd.Add("Cluster_ID", 0xfc01);
                    SendPassThroughCmd.Add("Command", 0);
                    JObject SendPassThroughPassData = new JObject();
                    SendPassThroughPassData.Add("PassData", DeviceAddr);
                    SendPassThroughCmd.Add("Data", SendPassThroughPassData);
                    Gateway.Send("ClientDataPassthrough", SendPassThroughCmd.ToString());
                }
            }
            catch (Exception) { }
            Gateway.Actions -= Task_ClientDataPassthrough_Actions;
            Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now);
        }

        public class SendFinishData
        {
            /// <summary>
            /// 发送给设备固件是否升级的状态 
            /// </summary>
            public int status = -1;
          
        }

        /// <summary>
        /// 设备传输完成(通知状态)
        /// </summary>
        /// <returns></returns>
        private string SendFinishDataString(int status)
        {
            // Builds six two-character fields; status 0 and 1 map to 00 and 01 and anything else
            // to ff, so SendFinishDataString(0) returns 055F02010100.
            string data = "";
            string accessoryType = "05";
            string cluster = "5F";
            string lengthInfo = "02";
            string commandId = "01";
            string dataLengthInfo = "01";

            string states = "";
            try
            {
                if(status == 0)
                {
                    states = "00";
                }else if(status == 1)
                {
                    states = "01";
                }
                else
                {
                    states = "ff";
                }
              
                data = accessoryType + cluster + lengthInfo + commandId + dataLengthInfo + states;
            }
            catch { }

            return data;
        }
    }
}
