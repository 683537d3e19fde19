/*
 * Represents an IAS zone device and adds two queries for a four-in-one sensor, sent to the gateway
 * as hex pass-through frames. Each async query attaches a local handler to Gateway.Actions and
 * sends a frame built by its matching Send...Data helper. It then polls every 10 ms, for up to
 * 9000 ms, until the handler stores a result. The handler sets that shared local result from
 * either a gateway error reply or a 12-character pass-through reply whose marker characters match.
 * The class also keeps the last IAS zone status, which expires 30 seconds after it is set, and
 * declares the result types for these queries.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZigBee.Device
{
    [Serializable]
    public class IASZone : BindObj
    {
        public IASZone()
        {
            Type = DeviceType.IASZone;
        }


        /// <summary>
        /// Backing store for iASInfo. Read it only through the property so that the 30-second
        /// expiry applies.
        /// </summary>
        [JsonIgnore]
        IASInfoData m_iASInfo;
        /// <summary>
        /// Time of the last assignment through iASInfo. It starts at construction time.
        /// </summary>
        [JsonIgnore]
        DateTime oldiASInfoTime = DateTime.Now;
        [JsonIgnore]
        public IASInfoData iASInfo
        {
            // Returns the cached status while it is at most 30000 ms old. Otherwise it clears the
            // status and returns null. Example: a value set at 0 s is returned by a read at 10 s,
            // while a read at 31 s returns null and the value stays null until the next set.
            get { if (m_iASInfo != null) { if ((DateTime.Now - oldiASInfoTime).TotalMilliseconds > 30000) { m_iASInfo = null; return m_iASInfo; } } return m_iASInfo; }
            // Every assignment, including null, restarts the 30-second window.
            set { oldiASInfoTime = DateTime.Now; m_iASInfo = value; }
        }

        // 四合一传感器专用字段
        #region
        /// <summary>
        /// 获取感应最低亮度可调的大小
        /// </summary>
        /// <param name="reserve">预留两位字节传入，如01</param>
        public async Task<PirLightAbilitySizeInfo> GetPIRLightAbilitySizeAsync(String reserve = "01")
        {
            PirLightAbilitySizeInfo result = null;

            // With no gateway, the method returns at once with an error message instead of waiting
            // for a timeout.
            if (Gateway == null)
            {
                result = new PirLightAbilitySizeInfo() { errorMessageBase = "当前没有网关" };
                return result;
            }

            // The whole exchange runs on a pool thread. The handler and the polling loop share
            // only the captured local result: the first matching reply sets it, and the loop then
            // returns it.
            PirLightAbilitySizeInfo TResult = await Task.Run(async () =>
            {

                void ActionReceive(string topic, string message)
                {

                    // The first segment of the topic is used as its prefix, so replies match
                    // prefix/Error_Respon or prefix/ZbDataPassthrough whatever that prefix is.
                    string globalTopic = topic.Split('/')[0];

                    JObject jobj = JObject.Parse(message);

                    if (topic == globalTopic + "/Error_Respon")
                    {
                        // A gateway error reply ends the wait. Its Data object becomes
                        // errorResponData, and ErrorMess turns its Error code into the message.
                        var errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jobj["Data"].ToString());

                        if (errorResponData == null)
                        {
                            result = new PirLightAbilitySizeInfo() { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            result = new PirLightAbilitySizeInfo() { errorResponData = errorResponData, errorMessageBase = ErrorMess(errorResponData.Error) };
                        }

                    }

                    if (topic == globalTopic + "/ZbDataPassthrough")
                    {

                        var clientDataPassthroughResponseData = JsonConvert.DeserializeObject<ClientDataPassthroughResponseData>(jobj["Data"].ToString());

                        if (clientDataPassthroughResponseData == null)
                        {
                            // If Data deserializes to null, the wait ends with an error message
                            // rather than continuing.
                            result = new PirLightAbilitySizeInfo() { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }

                        if (clientDataPassthroughResponseData != null && clientDataPassthroughResponseData.PassData != null)
                        {
                            string datatemp = clientDataPassthroughResponseData.PassData;
                            // Only 12-character payloads are examined. Any other pass-through
                            // reply is ignored, so the loop keeps waiting.
                            if (datatemp.Length == 12)
                            {
                                // Characters 4–5 are placed before characters 2–3. If indices 2–3
                                // hold "04" and 4–5 hold "03", tempstr is "0304", the only marker
                                // this query accepts.
                                string tempstr = datatemp[4].ToString() + datatemp[5].ToString() + datatemp[2].ToString() + datatemp[3].ToString();

                                if (tempstr == "0304")
                                {
                                    // The last two characters are read as hexadecimal. For
                                    // example, "0A" gives LightLevelCount 10.
                                    string strCOUNT = datatemp[10].ToString() + datatemp[11].ToString();

                                    // 转化为10进制数据
                                    int tt2 = Convert.ToInt32(strCOUNT, 16);

                                    result = new PirLightAbilitySizeInfo() { LightLevelCount = tt2 };
                                    Console.WriteLine("UI收到通知后的主题_command:0303_" + topic);
                               
                                }
                            }
                        }
                    }

                }

                // Attaching the handler before sending means a fast reply still finds a handler in
                // place.
                this.Gateway.Actions += ActionReceive;

                Console.WriteLine("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString());

                try
                {
                    // If building or sending throws, the catch below leaves result null, so the
                    // method waits through the whole loop.
                    var strResult = SendPIRLightAbilitySizeData(reserve);

                    // The hex frame is nested as Data.PassData inside a ClientDataPassthrough
                    // request addressed to this device's DeviceAddr.
                    JObject data = new JObject();
                    data.Add("DeviceAddr", DeviceAddr);
                    data.Add("Epoint", 200);
                    data.Add("Cluster_ID", 0xfc01);
                    data.Add("Command", 0);

                    JObject PassData = new JObject();
                    PassData.Add("PassData", strResult);

                    data.Add("Data", PassData);
                    Gateway.Send("ClientDataPassthrough", data.ToString());
                }
                catch
                {

                }


                DateTime dt = DateTime.Now;

                // 等待直到超时
                while ((DateTime.Now - dt).TotalMilliseconds < 9000)
                {

                    // The loop ends as soon as the handler has set result, or after 9000 ms.
                    await Task.Delay(10);

                    // 返回正确值
                    if (result != null)
                    {
                        break;
                    }
                }

                // 如果超时退出循环
                if ((DateTime.Now - dt).TotalMilliseconds > WaitReceiveDataTime)
                {
                    // This runs when the elapsed time exceeds the inherited WaitReceiveDataTime.
                    // The timeout message then replaces whatever result holds.
                    result = new PirLightAbilitySizeInfo() { errorMessageBase = " 回复超时，请重新操作" };
                }

                // Detaching stops this handler from receiving gateway messages after the call
                // returns.
                this.Gateway.Actions -= ActionReceive;

                Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString());

                return result;
            });

            return TResult;
        }


        /// <param name="reserve"> 预留两位字节传入，如01</param>
        string SendPIRLightAbilitySizeData(string reserve)
        {
            string result = "";

            string CN = "05";
            string CLUSTERID = "03";
            string ATTRIBUTEID = "03";
            string SIZE = "01";
            string DATA = "01";
            string RESERVE = reserve;

            try
            {
                // With the default reserve "01", this yields "050303010101", which is 12
                // characters. A reserve of another length changes the total length.
                result = CN + CLUSTERID + ATTRIBUTEID + SIZE + DATA + RESERVE;
            }
            catch
            {
            }

            return result;
        }


        /// <summary>
        /// 获取PIR光线采集参数
        /// </summary>
        /// <param name="reserve">预留两位字节传入，如01</param>
        public async Task<PirLuxAbilitySizeInfo> GetPirLuxAbilitySizeAsync(String reserve = "01")
        {
            // Same request-and-wait flow as GetPIRLightAbilitySizeAsync. Only the sent frame, the
            // accepted marker "0306" and the result field pirLux differ.
            PirLuxAbilitySizeInfo result = null;

            if (Gateway == null)
            {
                result = new PirLuxAbilitySizeInfo() { errorMessageBase = "当前没有网关" };
                return result;
            }

            PirLuxAbilitySizeInfo TResult = await Task.Run(async () =>
            {

                void ActionReceive(string topic, string message)
                {

                    string globalTopic = topic.Split('/')[0];

                    JObject jobj = JObject.Parse(message);

                    if (topic == globalTopic + "/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jobj["Data"].ToString());

                        if (errorResponData == null)
                        {
                            result = new PirLuxAbilitySizeInfo() { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            result = new PirLuxAbilitySizeInfo() { errorResponData = errorResponData, errorMessageBase = ErrorMess(errorResponData.Error) };
                        }

                    }

                    if (topic == globalTopic + "/ZbDataPassthrough")
                    {

                        var clientDataPassthroughResponseData = JsonConvert.DeserializeObject<ClientDataPassthroughResponseData>(jobj["Data"].ToString());

                        if (clientDataPassthroughResponseData == null)
                        {
                            result = new PirLuxAbilitySizeInfo() { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }

                        if (clientDataPassthroughResponseData != null && clientDataPassthroughResponseData.PassData != null)
                        {
                            string datatemp = clientDataPassthroughResponseData.PassData;
                            if (datatemp.Length == 12)
                            {
                                string tempstr = datatemp[4].ToString() + datatemp[5].ToString() + datatemp[2].ToString() + datatemp[3].ToString();

                                // Accepts replies whose characters 4–5 followed by 2–3 read
                                // "0306". The last two hex characters become pirLux; for example,
                                // "1E" gives 30.
                                if (tempstr == "0306")
                                {
                                    string strCOUNT = datatemp[10].ToString() + datatemp[11].ToString();

                                    // 转化为10进制数据
                                    int tt2 = Convert.ToInt32(strCOUNT, 16);

                                    result = new PirLuxAbilitySizeInfo() { pirLux = tt2 };
                                    Console.WriteLine("UI收到通知后的主题_command:0303_" + topic);
                                }
                            }
                        }
                    }

                }

                // As in the light query, the handler is attached before the request goes out.
                this.Gateway.Actions += ActionReceive;

                Console.WriteLine("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString());

                try
                {
                    var strResult = SendPIRLuxAbilitySizeData(reserve);

                    JObject data = new JObject();
                    data.Add("DeviceAddr", DeviceAddr);
                    data.Add("Epoint", 200);
                    data.Add("Cluster_ID", 0xfc01);
                    data.Add("Command", 0);

                    JObject PassData = new JObject();
                    PassData.Add("PassData", strResult);

                    data.Add("Data", PassData);
                    Gateway.Send("ClientDataPassthrough", data.ToString());
                }
                catch
                {

                }


                DateTime dt = DateTime.Now;

                // 等待直到超时
                while ((DateTime.Now - dt).TotalMilliseconds < 9000)
                {

                    await Task.Delay(10);

                    // 返回正确值
                    if (result != null)
                    {
                        break;
                    }
                }

                // 如果超时退出循环
                if ((DateTime.Now - dt).TotalMilliseconds > WaitReceiveDataTime)
                {
                    // As in the light query, once WaitReceiveDataTime is exceeded, the timeout
                    // message replaces any result.
                    result = new PirLuxAbilitySizeInfo() { errorMessageBase = " 回复超时，请重新操作" };
                }

                // Detaching here keeps the handler off Gateway.Actions once this call has
                // returned.
                this.Gateway.Actions -= ActionReceive;

                Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString());

                return result;
            });

            return TResult;
        }


        /// <param name="reserve"> 预留两位字节传入，如01</param>
        string SendPIRLuxAbilitySizeData(string reserve)
        {
            string result = "";

            string CN = "05";
            string CLUSTERID = "05";
            string ATTRIBUTEID = "03";
            string SIZE = "01";
            string DATA = "01";
            string RESERVE = reserve;

            try
            {
                // With reserve "01", the frame is "050503010101". It differs from the light frame
                // only in the CLUSTERID field.
                result = CN + CLUSTERID + ATTRIBUTEID + SIZE + DATA + RESERVE;
            }
            catch
            {
            }

            return result;
        }      
        #endregion

        /// <summary>
        /// Plain holder of integer IAS zone status fields, cached through the expiring iASInfo
        /// property.
        /// </summary>
        [Serializable]
        public class IASInfoData
        {
            public int ZoneStatus;
            public int ExtendedStatus;
            public int ZoneId;
            public int Delay;
            public int Alarm1;
            public int Alarm2;
            public int Tamper;
            public int Battery;
            public int SupervisionReports;
            public int RestoreReports;
            public int Trouble;
            public int MaAC_Mainsins;
            public int Test;
            public int BatteryDefect;
        }


        // 四合一传感器专用类
        #region 
        [Serializable]
        public class PirLightAbilitySizeInfo : ErrorResponCommon
        {
            /// <summary>
            /// -1代码获取不到，0代表一组亮度
            /// </summary>
            public int LightLevelCount = -1;
        }
        #endregion


        /// <summary>
        /// Pairs a ConfigureParamates payload with the error fields inherited from
        /// ErrorResponCommon.
        /// </summary>
        [Serializable]
        public class ParamatesInfo : ErrorResponCommon
        {
            public ConfigureParamates configureParamates;
        }

        /// <summary>
        /// 0303帧返回的消息
        /// </summary>
        [Serializable]
        public class ConfigureParamates
        {
            /// <summary>
            /// 是否启用亮度 On/off
            /// </summary>
            public bool levelEnable;

            /// <summary>
            /// 是否启用控制设备
            /// </summary>
            public bool controlDevEnable;

            /// <summary>
            /// 过渡时间
            /// </summary>
            public int transitionTime;

            /// <summary>
            /// ias亮度使能
            /// </summary>
            public int iasReportPeriod;

            /// <summary>
            /// 1-off模式，0-投入模式 获取不到传入-1
            /// </summary>
            public int mode;

            /// <summary>
            /// 一组亮度的大小
            /// </summary>
            public int levelSize = -1;

            /// <summary>
            /// 一组亮度时第几组亮度
            /// </summary>
            public int type;

            /// <summary>
            /// 开启延时
            /// </summary>
            public int dimmerOnTime;

            /// <summary>
            /// 关闭延时
            /// </summary>
            public int dimmerOffTime;

            /// <summary>
            /// 投入状态下效果通道开启，对应openlevel，投入状态下关闭效果通道，对应offlevel
            /// </summary>
            public int dimmerLevel;
        }


        #region 四合一传感器专用类
        /// <summary>
        /// Unlike PirLightAbilitySizeInfo, this class does not derive from ErrorResponCommon. It
        /// declares its own errorMessageBase and errorResponData, so the same initializers work.
        /// pirLux stays -1 until a matching reply is parsed.
        /// </summary>
        [Serializable]
        public class PirLuxAbilitySizeInfo
        {
            public string errorMessageBase;
            public ErrorResponData errorResponData;
            public int pirLux = -1;
        }
        
        #endregion
    }
}
