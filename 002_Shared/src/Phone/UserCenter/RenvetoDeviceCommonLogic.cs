/*
 * Sends a JSON command through a device's gateway and blocks the calling thread until matching
 * replies arrive or a timeout passes, then packs what came back into a ReceiptGatewayResult. Each
 * send subscribes a callback to the gateway's Actions event before sending. The callback filters
 * incoming messages by gateway-prefixed topic, device address and endpoint, and the caller polls
 * every 50 ms until the replies are in or time runs out, then unsubscribes. One variant waits for
 * one or more named reply topics. The other waits for a passthrough reply recognised by payload
 * length and command characters. Two helpers convert brightness between the 0–255 scale and
 * percent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ZigBee.Device;
using Newtonsoft.Json;
using Shared.Phone.TemplateData;
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 设备是最终业务通用逻辑
    /// </summary>
    public class RenvetoDeviceCommonLogic
    {
        /// <summary>
        /// Backing field for Current; it is created on the first read, and the setter can replace
        /// it.
        /// </summary>
        private static RenvetoDeviceCommonLogic m_Current;

        public static RenvetoDeviceCommonLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoDeviceCommonLogic();
                }
                return RenvetoDeviceCommonLogic.m_Current;
            }
            set { RenvetoDeviceCommonLogic.m_Current = value; }
        }

        /// <summary>
        /// 发送数据到网关
        /// </summary>
        /// <param name="device">发送的设备</param>
        /// <param name="sendTopic">发送的主题</param>
        /// <param name="sendData">发送给网关的数据</param>
        /// <param name="receiptTopic">接收网关返回的主题</param>
        /// <param name="waitTime">等待发送并接收到反馈数据的时间 单位s</param>
        /// <returns></returns>
        public ReceiptGatewayResult SendJobjectDataToGateway(ZigBee.Device.CommonDevice device, string sendTopic, string sendData, string receiptTopic, int waitTime = 5)
        {
            // Wraps the single topic in a list so both overloads share one wait loop; ReceiptData
            // is filled only when there is exactly one reply topic, as here.
            return SendJobjectDataToGateway(device, sendTopic, sendData, new List<string>() { receiptTopic }, waitTime);
        }

        /// <summary>
        /// 发送数据到网关
        /// </summary>
        /// <param name="device">发送的设备</param>
        /// <param name="sendTopic">发送的主题</param>
        /// <param name="sendData">发送给网关的数据</param>
        /// <param name="listReceiptTopic">接收网关返回的主题</param>
        /// <param name="waitTime">等待发送并接收到反馈数据的时间 单位s</param>
        /// <returns></returns>
        public ReceiptGatewayResult SendJobjectDataToGateway(ZigBee.Device.CommonDevice device, string sendTopic, string sendData, List<string> listReceiptTopic, int waitTime = 5)
        {
            // Both arrays are sized to the topic count, so slot i holds the reply for
            // listReceiptTopic[i]; slots stay null for topics that never replied.
            ReceiptGatewayResult reResult = new ReceiptGatewayResult();
            reResult.listReceiptData = new string[listReceiptTopic.Count];
            reResult.JsonData = new string[listReceiptTopic.Count];
            var gatewayAssistant = device.Gateway;
            // Without a gateway nothing is sent; ErrorMsgDiv -1 with ErrorMsg set marks this case
            // apart from a timeout, which uses 0.
            if (gatewayAssistant == null)
            {
                reResult.ErrorMsg = Language.StringByID(R.MyInternationalizationString.uGetGatewayTagartFail);
                reResult.ErrorMsgDiv = -1;
                return reResult;
            }
            string gatewayID = device.Gateway.GwId;
            // Error replies from the gateway arrive on this topic whatever command was sent.
            string errorTopic = gatewayID + "/Error_Respon";

            for (int i = 0; i < listReceiptTopic.Count; i++)
            {
                // Reply topics are passed without the gateway prefix and are rewritten in the
                // caller's own list object, e.g. "SetWritableValue_Respon" becomes
                // "<GwId>/SetWritableValue_Respon".
                listReceiptTopic[i] = gatewayID + "/" + listReceiptTopic[i];
            }
            //解决收到消息次数和变量值记录次数不一致 导致错乱的问题
            HashSet<string> listCheckTopic = new HashSet<string>();
            //收到数据
            Action<string, string> receiptAction = (topic, message) =>
            {
                // Runs for every message the gateway raises through Actions, not only replies to
                // this send; JObject.Parse throws on a payload that is not JSON.
                JObject jsonObject = JObject.Parse(message);
                if (topic == errorTopic)//回应的是错误消息
                {
                    // An error reply sets ErrorMsg but adds nothing to listCheckTopic, so the wait
                    // still runs until the timeout unless every topic also replied.
                    var errorData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jsonObject["Data"].ToString());
                    reResult.ErrorMsg = RenvetoCheckLogic.Current.CheckCommonErrorCode(errorData.Error);
                }
                for (int i = 0; i < listReceiptTopic.Count; i++)
                {
                    // The Contains check keeps only the first accepted reply per topic, so later
                    // duplicates cannot overwrite a filled slot.
                    if (topic == listReceiptTopic[i] && !listCheckTopic.Contains(topic))//回应的是目标设备的正确回应
                    {
                        string DeviceAddr = jsonObject["DeviceAddr"].ToString();
                        // Epoint defaults to 200 when the message lacks it, and the endpoint check
                        // below lets 200 match any endpoint. For example, with device endpoint 1,
                        // replies with 200 or 1 are accepted and 2 is rejected.
                        var Epoint = 200;
                        if (jsonObject.Property("Epoint") != null)
                        {
                            Epoint = Convert.ToInt32(jsonObject["Epoint"].ToString());
                        }
                        // A reply from another device on the same topic is dropped; return leaves
                        // the whole callback, so the remaining topics are not checked for this
                        // message.
                        if (device.DeviceAddr != DeviceAddr)
                        {
                            return;
                        }
                        if (device.DeviceEpoint != Epoint && Epoint != 200)
                        {
                            return;
                        }
                        reResult.listReceiptData[i] = jsonObject["Data"].ToString();
                        //去掉json中的Time 便于日志看得清楚
                        if (jsonObject.Property("Time") != null)
                        {
                            jsonObject.Remove("Time");
                        }
                        // listReceiptData keeps only the Data part, while JsonData keeps the whole
                        // message minus Time; the curtain setters store JsonData[0] in the
                        // template data.
                        reResult.JsonData[i] = jsonObject.ToString();
                        if (!listCheckTopic.Contains(topic))
                        {
                            // Adding the topic marks slot i complete; the wait loop ends once the
                            // set size equals the topic count.
                            listCheckTopic.Add(topic);
                        }
                    }
                }
            };
            // Subscribing before Send means a reply that comes back at once is not missed.
            gatewayAssistant.Actions += receiptAction;
            gatewayAssistant.Send(sendTopic, sendData, false);

            int waitLength = 0;
            // Converts seconds into 50 ms polls: the default 5 gives 100 polls, about 5 seconds.
            waitTime = 20 * waitTime;
            for (; listCheckTopic.Count() != listReceiptTopic.Count && waitLength < waitTime; waitLength++)
            {
                System.Threading.Thread.Sleep(50);
            }
            // Unsubscribing after the wait stops late replies from writing into reResult once it
            // has been returned.
            gatewayAssistant.Actions -= receiptAction;
            int receipCount = listCheckTopic.Count;
            if (receipCount > 1)
            {
                HashSet<string> setCheck = new HashSet<string>();
                foreach (var item in listCheckTopic)
                {
                    if (!setCheck.Contains(item))
                    {
                        setCheck.Add(item);
                    }
                }
                receipCount = setCheck.Count;
            }
            // If any topic lacks a matching reply, the whole call is marked as timed out with
            // ErrorMsgDiv 0, even when other slots were filled.
            if (receipCount != listReceiptTopic.Count)
            {
                reResult.ErrorMsgDiv = 0;
            }
            else if (reResult.listReceiptData.Length == 1)
            {
                // With several topics, callers must read listReceiptData by index, because
                // ReceiptData stays unset.
                reResult.ReceiptData = reResult.listReceiptData[0];
            }
            return reResult;
        }

        /// <summary>
        /// 发送数据到网关 用于双键面板的回应
        /// </summary>
        /// <param name="device">发送的设备</param>
        /// <param name="sendData">发送给网关的数据</param>
        /// <param name="receiptCommand">接收网关返回的命令</param>
        /// <param name="receiptDataLength">接收网关返回的数据长度</param>
        /// <param name="waitTime">等待发送并接收到反馈数据的时间 单位s</param>
        /// <param name="listReceiptLength">可匹配的其他数据长度</param>
        /// <returns></returns>
        public ReceiptGatewayResult SendJobjectDataToGateway2(
            ZigBee.Device.CommonDevice device,
            string sendData,
            string receiptCommand,
            int receiptDataLength,
            int waitTime = 5,
            List<int> listReceiptLength = null)
        {
            // On this path success is recognised by ReceiptData becoming non-null; listReceiptData
            // is never filled.
            ReceiptGatewayResult reResult = new ReceiptGatewayResult();
            var gatewayAssistant = device.Gateway;
            if (gatewayAssistant == null)
            {
                reResult.ErrorMsg = Language.StringByID(R.MyInternationalizationString.uGetGatewayTagartFail);
                reResult.ErrorMsgDiv = -1;
                return reResult;
            }
            string gatewayID = device.Gateway.GwId;
            string errorTopic = gatewayID + "/Error_Respon";
            // Passthrough replies arrive on this topic, while the request goes out on
            // ClientDataPassthrough.
            string checkTopic = gatewayID + "/ZbDataPassthrough";

            //收到数据
            Action<string, string> receiptAction = (topic, message) =>
            {
                JObject jsonObject = JObject.Parse(message);
                if (topic == errorTopic)//回应的是错误消息
                {
                    var errorData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jsonObject["Data"].ToString());
                    reResult.ErrorMsg = RenvetoCheckLogic.Current.CheckCommonErrorCode(errorData.Error);
                }
                if (topic == checkTopic)//回应的是目标设备的正确回应
                {
                    string DeviceAddr = jsonObject["DeviceAddr"].ToString();
                    var Epoint = 200;
                    if (jsonObject.Property("Epoint") != null)
                    {
                        Epoint = Convert.ToInt32(jsonObject["Epoint"].ToString());
                    }
                    if (device.DeviceAddr != DeviceAddr)
                    {
                        return;
                    }
                    if (device.DeviceEpoint != Epoint && Epoint != 200)
                    {
                        return;
                    }
                    var main = JsonConvert.DeserializeObject<CommonDevice.ClientDataPassthroughResponseData>(jsonObject["Data"].ToString());
                    // The payload length must equal receiptDataLength or appear in
                    // listReceiptLength; when listReceiptLength is null, only the exact length is
                    // accepted.
                    if (main.PassData.Length != receiptDataLength)
                    {
                        //如果长度不等于预设长度，查看与之相匹配的长度
                        if (listReceiptLength == null || !listReceiptLength.Contains(main.PassData.Length))
                        {
                            return;
                        }
                    }
                    // Builds the reply command from characters 4–5 followed by 2–3 of PassData, so
                    // the two pairs are swapped: PassData "0A0380..." gives "8003". PassData needs
                    // at least six characters here.
                    string receiptCommandTemp = main.PassData[4].ToString() + main.PassData[5].ToString() + main.PassData[2].ToString() + main.PassData[3].ToString();
                    if (receiptCommandTemp == receiptCommand)
                    {
                        // Setting ReceiptData ends the wait loop; another matching reply that
                        // arrives before unsubscription overwrites it.
                        reResult.ReceiptData = main.PassData;
                        reResult.JsonData = new string[1];
                        //去掉json中的Time 便于日志看得清楚
                        if (jsonObject.Property("Time") != null)
                        {
                            jsonObject.Remove("Time");
                        }
                        reResult.JsonData[0] = jsonObject.ToString();
                    }
                }
            };
            gatewayAssistant.Actions += receiptAction;
            gatewayAssistant.Send("ClientDataPassthrough", sendData, false);

            int waitLength = 0;
            waitTime = 20 * waitTime;
            // Polls every 50 ms, for up to 20 × waitTime rounds, until the callback stores a
            // matching reply.
            for (; reResult.ReceiptData == null && waitLength < waitTime; waitLength++)
            {
                System.Threading.Thread.Sleep(50);
            }
            gatewayAssistant.Actions -= receiptAction;
            if (reResult.ReceiptData == null)
            {
                // An error reply alone also ends here with ErrorMsgDiv 0, after the full wait,
                // alongside its ErrorMsg.
                reResult.ErrorMsgDiv = 0;
            }
            return reResult;
        }

        /// <summary>
        /// 调节tru电灯颜色亮度 百分比 （计算)
        /// </summary>
        /// <param name="i_Level">亮度数值 系统发送 0~255</param>
        /// <returns>调节后的百分比  0 ~ 100</returns>
        public int CalculateLightLevelPersent(decimal i_Level)
        {
            // Uses decimal math, then truncates: level 128 gives 128 / 255 × 100 = 50.19…,
            // returned as 50; level 255 gives 100.
            decimal levePersent = i_Level / 255 * 100;
            int i_modifyPersent = (int)levePersent;
            return i_modifyPersent;
        }

        /// <summary>
        /// 调节tru电灯颜色亮度 数值 （计算)
        /// </summary>
        /// <param name="i_Persent">亮度百分比 0 ~ 100</param>
        /// <returns>调节后的数值 0~255</returns>
        public int CalculateLightLevel(decimal i_Persent)
        {
            decimal levePersent = i_Persent / 100 * 255;
            // Rounds up, so 50 % gives 127.5 → 128, and converting 128 back with
            // CalculateLightLevelPersent yields 50 again; 100 % gives 255.
            int i_modifyPersent = (int)Math.Ceiling(levePersent);
            return i_modifyPersent;
        }
    }
}
