/*
 * Models a sensor device that holds temperature, humidity, PM2.5 and CO2 readings and talks to its
 * gateway through JSON messages. Simple reads and the on/off commands are fire-and-forget sends
 * through Gateway or the inherited ReadAttri. The two LED time-slot methods are request/reply.
 * Each subscribes a local handler to Gateway.Actions, sends a hex-encoded PassData string on the
 * ClientDataPassthrough topic, then polls until the handler fills a captured result, and finally
 * unsubscribes. The private builders create the hex payloads and the handlers parse replies by
 * character position, so both sides must agree on the byte layout.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace ZigBee.Device
{
    public class TemperatureSensor : CommonDevice
    {
        /// <summary>
        /// Latest readings, stored as decimals; AirQuality reads currentPmData and currentCO2 from
        /// whichever instance it is given.
        /// </summary>
        public decimal currentTemperature;
        public decimal currentHumidity;
        //PM2.5
        public decimal currentPmData;

        public decimal currentCO2;
        /// <summary>
        /// On : 1 - Off: 0
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int OnOffStatus = 0;
        /// <summary>
        /// 1 - 温度  ；  2 - 湿度
        /// </summary>
        public int SensorDiv = 1;

        /// <summary>
        /// Ignored by Newtonsoft serialization, so it is left out of this device's JSON, like
        /// OnOffStatus.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public Dictionary<int, LedTimeData> AirQualitySensorLedTimeList = new Dictionary<int, LedTimeData>();

        public TemperatureSensor()
        {
            Type = DeviceType.TemperatureSensor;
        }

        /// <summary>
        /// Sends a command on cluster 6, the ZigBee On/Off cluster, through the gateway's
        /// DeviceControl topic. Any exception is swallowed, so a failed send shows only as a
        /// missing log line.
        /// </summary>
        public void SwitchControl(int command)
        {
            try
            {
                var jsonObj = new JObject
                {
                    { "DeviceAddr", DeviceAddr },
                    { "Epoint", DeviceEpoint },
                    { "Cluster_ID", 6 },
                    { "Command", command},
                    {"SendMode",2 }
                };
                // The null-conditional call skips the send when no gateway is attached, but the
                // log line below still runs.
                Gateway?.Send("DeviceControl", jsonObj.ToString(), false);
                Console.WriteLine("SwitchControl_发送数据_" + jsonObj.ToString() + "_" + DateTime.Now.ToString());
            }
            catch
            {

            }
        }
        /// <summary>
        /// Asks the gateway for attribute 0 of cluster 6 on this endpoint through GetDeviceStatus.
        /// Unlike SwitchControl, exceptions here reach the caller.
        /// </summary>
        public void SendSwitchStatuComand()
        {
            var jsonObj = new JObject
            {
                { "DeviceAddr", DeviceAddr },
                { "Epoint", DeviceEpoint },
                { "Cluster_ID", 6 },
                { "Command", 0x6c },
            };

            // The anonymous object is turned into JSON by JToken.FromObject, giving Data the shape
            // {"AttriBute":[{"AttriButeId":0}]}.
            var id = new
            {
                AttriBute = new JArray {
                    new JObject
                    {
                        { "AttriButeId", 0 }
                    }
                }
            };
            jsonObj.Add("Data", JToken.FromObject(id));
            Gateway?.Send("GetDeviceStatus", jsonObj.ToString(), false);
        }
        public void ReadTemperatureOrHumidity()
        {
            // SensorDiv picks which measurement cluster is read; any value other than 1 or 2 sends
            // nothing.
            if (SensorDiv == 1)
            {
                ReadAttri(Cluster_ID.TemperatureMeasurement, AttriButeId.Switch);
            }
            else if (SensorDiv == 2)
            {
                ReadAttri(Cluster_ID.RelativeHumidityMeasurement, AttriButeId.Switch);
            }
        }

        [Serializable]
        public class LedTimeData
        {
            /// <summary>
            /// serialNum, startHour and endHour start at -1 rather than 0.
            /// SetAirQualitySensorLedTimeDataStr writes these fields as hex, and
            /// ReadAirQualitySensorLedTime fills them from a reply.
            /// </summary>
            public int serialNum = -1;
            public int enable;
            public int startHour = -1;
            public int startMin;
            public int endHour = -1;
            public int endMin;
            public string remark;
        }

        /// <summary>
        /// 空气质量
        /// </summary>
        /// <param name="tempera"></param>
        /// <returns></returns>
        public int AirQuality(TemperatureSensor tempera)
        {
            // Classifies the readings of the sensor passed in, not of this instance, into bands 1
            // to 4, with 0 for negative values. The returned level is then chosen from the PM
            // figure and its band.
            int airqualityLevel = 0;
            int LevelPM = 0; int LevelCO2 = 0;
            string airquality = string.Empty;
            string airqualityPM = string.Empty;
            string airqualityCO2 = string.Empty;
            string WarningNotify = string.Empty;
            // PM bands: 0 to 35 gives 1, above 35 up to 75 gives 2, above 75 up to 115 gives 3,
            // and above 115 gives 4. Each upper bound is inclusive.
            if (tempera.currentPmData <= 35 && tempera.currentPmData >= 0)
                LevelPM = 1;
            else if (tempera.currentPmData <= 75 && tempera.currentPmData > 35)
                LevelPM = 2;
            else if (tempera.currentPmData <= 115 && tempera.currentPmData > 75)
                LevelPM = 3;
            else if (tempera.currentPmData > 115)
                LevelPM = 4;
            else
                LevelPM = 0;

            // CO2 bands follow the same scheme, with bounds of 1000, 2000 and 5000.
            if (tempera.currentCO2 <= 1000 && tempera.currentCO2 >= 0)
                LevelCO2 = 1;
            else if (tempera.currentCO2 <= 2000 && tempera.currentCO2 > 1000)
                LevelCO2 = 2;
            else if (tempera.currentCO2 <= 5000 && tempera.currentCO2 > 2000)
                LevelCO2 = 3;
            else if (tempera.currentCO2 > 5000)
                LevelCO2 = 4;
            else
                LevelCO2 = 0;


            // A PM reading of exactly 0 returns 0, band 1 returns 1, and bands 3 and 4 both return
            // 3. Anything else, including band 2, returns 2. For example, 80 is band 3 and returns
            // 3, while 50 is band 2 and returns 2.
            if (tempera.currentPmData == 0)
                airqualityLevel = 0;
            else if (LevelPM == 1)
                airqualityLevel = 1;
            else if (LevelPM > 2)
                airqualityLevel = 3;
            else
                airqualityLevel = 2;

            return airqualityLevel;
        }

        /// <summary>
        /// 设置空气质量开关时间
        /// </summary>
        /// <param name="ledTimeData"></param>
        public async Task<ResponseAllData> SetAirQualitySensorLedTime(LedTimeData ledTimeData)
        {
            ResponseAllData result = null;
            // Without a gateway, the method returns null at once and sends nothing.
            if (Gateway != null)
            {
                result = await Task.Run(async () =>
                {
                    // Called for each message raised through Gateway.Actions while subscribed. It
                    // only writes the captured result, which the polling loop below checks.
                    void action(string topic, string message)
                    {
                        // The gateway name is the first '/' segment of the topic, so only a topic
                        // of the form name/ZbDataPassthrough is handled.
                        string gwName = topic.Split('/')[0];
                        JObject recvDta = JObject.Parse(message);
                        if (topic == gwName + "/ZbDataPassthrough")
                        {
                            var data = Newtonsoft.Json.JsonConvert.DeserializeObject<ClientDataPassthroughResponseData>(recvDta["Data"].ToString());
                            if (data != null && data != null && data.PassData != null)
                            {
                                string passdata = data.PassData;
                                // Only a payload of exactly 16 hex characters is treated as an
                                // acknowledgement; other lengths are ignored.
                                if (passdata.Length == 16)
                                {
                                    // The hex pairs at characters 4-5 and 2-3 are joined in that
                                    // order, which swaps the two bytes. The acknowledgement's own
                                    // pair must read 0002.
                                    string cmd = passdata[4].ToString() + passdata[5].ToString() +
                                                 passdata[2].ToString() + passdata[3].ToString();
                                    if (cmd == "0002")
                                    {
                                        var responseData = new ResponseData();
                                        // The echoed command is taken from characters 12-13 then
                                        // 10-11 and must equal 0412. That is what the same swap
                                        // gives for the outgoing request, whose second and third
                                        // pairs are 12 and 04.
                                        responseData.command = passdata[12].ToString() + passdata[13].ToString() +
                                                               passdata[10].ToString() + passdata[11].ToString();
                                        // Status is the last byte, parsed from hex, and is kept in
                                        // the response for the caller to inspect.
                                        responseData.status = Convert.ToInt32(passdata[14].ToString() + passdata[15].ToString(), 16);
                                        if (responseData.command == "0412")
                                        {
                                            result = new ResponseAllData { responseData = responseData };
                                            Console.WriteLine("UI收到通知后的主题_command:0400_" + topic);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The handler is subscribed before the request is sent, so a fast reply is not
                    // missed. If building or sending the request throws, the exception is
                    // swallowed and the method still waits.
                    Gateway.Actions += action;
                    Console.WriteLine("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString());
                    try
                    {
                        //此处下发数据.
                        var strData = SetAirQualitySensorLedTimeDataStr(ledTimeData);
                        // Passthrough requests go to endpoint 200 and cluster 64513 with command
                        // 0, carrying the hex string as Data.PassData.
                        var jsonObj = new JObject
                        {
                            { "DeviceAddr", DeviceAddr },
                            { "Epoint", 200 },
                            { "Cluster_ID", 64513 },
                            { "Command", 0 },
                        };
                        var dataJson = new JObject
                        {
                            { "PassData", strData }
                        };
                        jsonObj.Add("Data", dataJson);
                        Gateway.Send("ClientDataPassthrough", jsonObj.ToString(), false);
                    }
                    catch
                    {

                    }
                    var time100 = DateTime.Now;

                    // Checks every 10 ms for up to 9000 ms and stops as soon as the handler has
                    // set result.
                    while ((DateTime.Now - time100).TotalMilliseconds < 9000)
                    {
                        await Task.Delay(10);
                        if (result != null)
                        {
                            break;
                        }
                    }
                    // If more time than the inherited WaitReceiveDataTime has passed, any result
                    // is dropped and null is returned. The effective timeout is therefore the
                    // smaller of that value and 9000 ms.
                    if ((DateTime.Now - time100).TotalMilliseconds > WaitReceiveDataTime)
                    {
                        result = null;
                    }
                    // Unsubscribing stops this call's handler from receiving later messages.
                    Gateway.Actions -= action;
                    Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString());
                    return result;
                });
            }
            return result;
        }

        /// <summary>
        /// 处理写入LED开关时间的命令数据字符串
        /// </summary>
        /// <returns></returns>
        private string SetAirQualitySensorLedTimeDataStr(LedTimeData ledTimeData)
        {
            // Builds the hex PassData for writing one LED time slot. The layout is a length pair,
            // 12, command 04, 01, a second length pair, then serial, enable, start hour, start
            // minute, end hour, end minute, and up to 36 remark bytes. A null argument or an
            // exception yields an empty string.
            string data = "";
            string dataLength = "10";
            string cmdLength = "12";
            string command = "04";
            string clusterID = "01";
            string dataLength1 = "6";
            string serialNum = "";
            string enable = "";
            string startHour = "";
            string startMin = "";
            string endHour = "";
            string endMin = "";
            string remark = "";
            try
            {
                if (ledTimeData == null)
                {
                    return "";
                }

                // Both length pairs start at 10 and 6 and grow by the remark's UTF-8 byte count,
                // capped at 36 to match StringToHexString. For remark "ab" (2 bytes) they become
                // 12 and 8, written as 0c and 08.
                int dataLengthTemp = 10;
                int dataLength1Temp = 6;
                if (!string.IsNullOrEmpty(ledTimeData.remark))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(ledTimeData.remark);
                    int count = 36 < bytes.Length ? 36 : bytes.Length;
                    dataLengthTemp += count;
                    dataLength1Temp += count;
                }
                dataLength = Convert.ToString(dataLengthTemp, 16);
                if (dataLength.Length == 1)
                {
                    dataLength = "0" + dataLength;
                }
                dataLength1 = Convert.ToString(dataLength1Temp, 16);
                if (dataLength1.Length == 1)
                {
                    dataLength1 = "0" + dataLength1;
                }
                // The serial number is written in decimal with a leading 0, so 3 becomes 03.
                serialNum = "0" + ledTimeData.serialNum.ToString();
                if (ledTimeData.enable == 1)
                {
                    enable = "01";
                }
                else
                {
                    enable = "00";
                }
                // Each time field is written as lowercase hex, zero-padded to two characters: hour
                // 13 becomes 0d and minute 30 becomes 1e.
                startHour = Convert.ToString(ledTimeData.startHour, 16);
                if (startHour.Length == 1)
                {
                    startHour = "0" + startHour;
                }
                startMin = Convert.ToString(ledTimeData.startMin, 16);
                if (startMin.Length == 1)
                {
                    startMin = "0" + startMin;
                }
                endHour = Convert.ToString(ledTimeData.endHour, 16);
                if (endHour.Length == 1)
                {
                    endHour = "0" + endHour;
                }
                endMin = Convert.ToString(ledTimeData.endMin, 16);
                if (endMin.Length == 1)
                {
                    endMin = "0" + endMin;
                }
                remark = StringToHexString(ledTimeData.remark);

                // Example: serial 1, enabled, 08:00 to 18:30, with no remark, gives
                // 0a1204010601010800121e.
                data = dataLength + cmdLength + command + clusterID + dataLength1 + serialNum + enable + startHour + startMin + endHour + endMin + remark;
            }
            catch
            {

            }
            return data;
        }

        /// <summary>
        /// Encodes at most the first 36 UTF-8 bytes of s as lowercase two-digit hex; null or empty
        /// input gives an empty string. For "ab" the result is 6162.
        /// </summary>
        private string StringToHexString(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            int count = 36 < bytes.Length ? 36 : bytes.Length;
            byte[] nBytes = new byte[count];
            Array.Copy(bytes, 0, nBytes, 0, count);
            string text = string.Empty;
            for (int i = 0; i < nBytes.Length; i++)
            {
                string hList = Convert.ToString(nBytes[i], 16);
                if (hList.Length == 1)
                {
                    hList = "0" + hList;
                }
                text += hList;
            }
            return text;
        }

        /// <summary>
        /// 读取设置LED时间
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public async Task<LedTimeData> ReadAirQualitySensorLedTime(int number)
        {
            // Requests one stored LED time slot and decodes the 0413 reply into a new LedTimeData.
            // It returns null when there is no gateway or when no matching reply arrives in time.
            // Subscription, waiting and timeout work as in SetAirQualitySensorLedTime.
            LedTimeData result = null;
            if (Gateway != null)
            {
                result = await Task.Run(async () =>
                {
                    void action(string topic, string message)
                    {
                        string gwName = topic.Split('/')[0];
                        JObject recvDta = JObject.Parse(message);
                        if (topic == gwName + "/ZbDataPassthrough")
                        {
                            var data = Newtonsoft.Json.JsonConvert.DeserializeObject<ClientDataPassthroughResponseData>(recvDta["Data"].ToString());
                            if (data != null && data != null && data.PassData != null)
                            {
                                string passdata = data.PassData;
                                // The command pair is taken with the same byte swap as in
                                // SetAirQualitySensorLedTime, and here that pair alone selects the
                                // reply.
                                string cmd = passdata[4].ToString() + passdata[5].ToString() +
                                             passdata[2].ToString() + passdata[3].ToString();
                                if (cmd == "0413")
                                {
                                    result = new LedTimeData();
                                    // Fields are read as hex byte pairs from character 10 onward,
                                    // in the order the write builder emits them: serial, enable,
                                    // start hour, start minute, end hour, end minute.
                                    result.serialNum = Convert.ToInt32(passdata[10].ToString() + passdata[11].ToString(), 16);
                                    result.enable = Convert.ToInt32(passdata[12].ToString() + passdata[13].ToString(), 16);
                                    result.startHour = Convert.ToInt32(passdata[14].ToString() + passdata[15].ToString(), 16);
                                    result.startMin = Convert.ToInt32(passdata[16].ToString() + passdata[17].ToString(), 16);
                                    result.endHour = Convert.ToInt32(passdata[18].ToString() + passdata[19].ToString(), 16);
                                    result.endMin = Convert.ToInt32(passdata[20].ToString() + passdata[21].ToString(), 16);
                                    // Everything from character 22 on is the remark. It is turned
                                    // back into bytes pair by pair and then decoded as UTF-8; an
                                    // odd trailing character is dropped by the integer division.
                                    string recvRemark = passdata.Substring(22, passdata.Length - 22);
                                    byte[] bytes = new byte[recvRemark.Length / 2];
                                    for (int i = 0; i < bytes.Length; i++)
                                    {
                                        bytes[i] = (byte)Convert.ToInt32(recvRemark.Substring(i * 2, 2), 16);
                                    }
                                    result.remark = Encoding.UTF8.GetString(bytes);
                                }
                            }
                        }
                    }
                    Gateway.Actions += action;
                    Console.WriteLine("ClientDataPassthrough_Actions 启动" + DateTime.Now.ToString());
                    try
                    {
                        // The request carries no time data, only which slot to read.
                        var strData = ReadAirQualitySensorLedTimeDataStr(number);
                        var jsonObj = new JObject
                        {
                            { "DeviceAddr", DeviceAddr },
                            { "Epoint", 200 },
                            { "Cluster_ID", 64513 },
                            { "Command", 0 },
                        };
                        var dataJson = new JObject
                        {
                            { "PassData", strData }
                        };
                        jsonObj.Add("Data", dataJson);
                        Gateway.Send("ClientDataPassthrough", jsonObj.ToString(), false);
                    }
                    catch
                    {

                    }
                    var time100 = DateTime.Now;

                    while ((DateTime.Now - time100).TotalMilliseconds < 9000)
                    {
                        await Task.Delay(10);
                        if (result != null)
                        {
                            break;
                        }
                    }
                    if ((DateTime.Now - time100).TotalMilliseconds > WaitReceiveDataTime)
                    {
                        result = null;
                    }
                    Gateway.Actions -= action;
                    Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString());
                    return result;
                });
            }
            return result;
        }

        /// <summary>
        /// 读取LED各个时间段开关
        /// </summary>
        /// <returns></returns>
        private string ReadAirQualitySensorLedTimeDataStr(int number)
        {
            string data = "";
            // Fixed layout: 05, 11, command 04, 01, length 01, then the slot byte, so number 1
            // gives 051104010101.
            string dataLength = "05";
            string cmdLength = "11";
            string command = "04";
            string clusterID = "01";
            string dataLength1 = "01";
            string numberStr = "";
            try
            {
                // Only 1 selects slot 01; every other number, including 0 and 2, requests slot 00.
                if (number == 1)
                {
                    numberStr = "01";
                }
                else
                {
                    numberStr = "00";
                }
                data = dataLength + cmdLength + command + clusterID + dataLength1 + numberStr;
            }
            catch
            {

            }
            return data;
        }
    }
}
