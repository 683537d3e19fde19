/*
 * Drives a fresh-air unit's fan by writing its fan mode attribute through the gateway and waiting
 * for the gateway's reply. Open, Close and the speed and mode helpers each pass one FanMode value
 * to SetFanModeAsync. That method attaches a temporary message handler to Gateway.Actions and
 * sends a SetWritableValue request. It then polls a shared local until the handler fills it or
 * WaitReceiveDataTime runs out, and finally detaches the handler. The current fan fields live on
 * the instance but are left out of JSON, and IsOpen reads one of them.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace ZigBee.Device
{
    [Serializable]
    public class FreshAir : CommonDevice
    {
        public FreshAir()
        {
            Type = DeviceType.FreshAir;
        }



        /// <summary>
        /// Excluded from JSON, so these values exist only in memory and are not saved or restored
        /// with the device.
        /// </summary>
        [JsonIgnore]
        public int currentFanMode;//当前风机模式
        [JsonIgnore]
        public int  currentFanSpeed;//当前风机速度
        [JsonIgnore]
        public int currentFanStatus;//当前风机工作状态


        /// <summary>
        /// Each value goes out as the integer AttributeData of the write in SetFanModeAsync; for
        /// example, Auto is sent as 5.
        /// </summary>
        public enum FanMode
        {
            Off = 0, 
            Low = 1, 
            Medium = 2,
            High = 3,
            On = 4,
            Auto = 5,//Default
            Smart = 6,
            Manual = 15//Extension Field Set 1
        }
        /// <summary>
        /// 关
        /// </summary>
        /// <returns></returns>
        public async Task<CommonDevice.SetWritableValueResponAllData> Close()
        {
            // Close sends Off (0); callers get the gateway reply wrapper, or null when there is no
            // gateway.
            var respon = await SetFanModeAsync(FanMode.Off);
            return respon;
        }

        /// <summary>
        /// 开
        /// </summary>
        /// <returns></returns>
        public async Task<CommonDevice.SetWritableValueResponAllData> Open()
        {
            var respon = await SetFanModeAsync(FanMode.On);
            return respon;
        }

        /// <summary>
        /// 高
        /// </summary>
        /// <returns></returns>
        public async Task<CommonDevice.SetWritableValueResponAllData> SetHighSpeed()
        {
            var respon = await SetFanModeAsync(FanMode.High);
            return respon;
        }
        /// <summary>
        /// 低速
        /// </summary>
        /// <returns></returns>
        public async Task<CommonDevice.SetWritableValueResponAllData> SetLowSpeed()
        {
            var respon = await SetFanModeAsync(FanMode.Low);
            return respon;
        }

        /// <summary>
        /// 手动
        /// </summary>
        /// <returns></returns>
        public async Task<CommonDevice.SetWritableValueResponAllData> SetManual()
        {
            var respon = await SetFanModeAsync(FanMode.Manual);
            return respon;
        }

        /// <summary>
        /// 自动
        /// </summary>
        /// <returns></returns>
        public async Task<CommonDevice.SetWritableValueResponAllData> SetAuto()
        {
            var respon = await SetFanModeAsync(FanMode.Auto);
            return respon;
        }
        /// <summary>
        /// 0: Off
        /// 1: Low
        /// 2: Medium
        /// 3: High
        /// 4: On
        /// 5: Auto(Default)
        /// 6: Smart
        /// 15: Extension Field Set 1
        /// </summary>
        /// <param name="fanMode"></param>
        /// <returns></returns>
        public async Task<CommonDevice.SetWritableValueResponAllData> SetFanModeAsync(FanMode fanMode)
        {
            // With no gateway nothing is sent, and callers receive null rather than an error
            // wrapper.
            if (Gateway == null)
            {
                return null;
            }

            var tesss = await Task.Run(async () =>
            {
                // Shared between the handler and the polling loop below; once it is non-null the
                // loop stops waiting.
                CommonDevice.SetWritableValueResponAllData responAllData = null;

                Action<string, string> action = null;
                action = new Action<string, string>((topic, message) =>
                {
                    // The gateway prefix is the topic text before the first slash. For example,
                    // topic "gw1/SetWritableValue_Respon" gives "gw1", so the comparisons below
                    // match the reply name under whichever gateway sent it.
                    string gwAddr = topic.Split('/')[0];
                    JObject jsonMsg = JObject.Parse(message);
                    // An error reply is accepted without any endpoint check, so any gateway error
                    // arriving during the wait ends it with that error.
                    if (topic == gwAddr + "/Error_Respon")
                    {
                        var data = jsonMsg["Data"];
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(data.ToString());
                        if (errorResponData == null)
                        {
                            responAllData = new CommonDevice.SetWritableValueResponAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                            return;
                        }
                        responAllData = new CommonDevice.SetWritableValueResponAllData
                        {
                            errorResponData = errorResponData,
                            errorMessageBase = ErrorMess(errorResponData.Error),
                        };
                        return;
                    }
                    if (topic == gwAddr + "/SetWritableValue_Respon")
                    {
                        // Replies that IsReplyFor rejects for this device's endpoint are ignored,
                        // and the wait continues.
                        if (!IsReplyFor(jsonMsg, DeviceEpoint))
                        {
                            return;
                        }
                        var data = jsonMsg["Data"];
                        var setWritableValueResponData = JsonConvert.DeserializeObject<CommonDevice.SetWritableValueResponData>(data.ToString());
                        if (setWritableValueResponData == null)
                        {
                            responAllData = new CommonDevice.SetWritableValueResponAllData
                            {
                                errorMessageBase = "网关返回的数据为空",
                            };
                            return;
                        }
                        responAllData = new CommonDevice.SetWritableValueResponAllData
                        {
                            setWritableValueResponData = setWritableValueResponData,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic);
                    }
                });
                // The handler is attached before sending so that a fast reply is not missed. It is
                // detached after the wait so that later messages no longer write into this call's
                // local.
                Gateway.Actions += action;
                DebugPrintLog("SetWritableValue_Actions 启动_" + DateTime.Now.ToString());

                // If building or sending throws, the exception is dropped and the method still
                // waits, ending with the timeout message unless a reply arrives.
                try
                {
                    JObject J = new JObject();
                    JObject J2 = new JObject();
                    J.Add("DeviceAddr", DeviceAddr);
                    J.Add("Epoint", DeviceEpoint);
                    // 514 (0x0202) is the ZigBee Fan Control cluster; attribute 0 below is its fan
                    // mode attribute, and data type 0x30 is the ZCL 8-bit enumeration.
                    J.Add("Cluster_ID", 514);
                    J.Add("Command", 120);
                    J2.Add("Undivided", 0);
                    J2.Add("AttributeId", 0);
                    J2.Add("AttributeDataType", 0x30);
                    J2.Add("AttributeData", (int)fanMode);
                    J.Add("Data", J2);
                    Gateway.Send("SetWritableValue", J.ToString());
                }
                catch
                {

                }

                DateTime dateTime = DateTime.Now;
                // Polls every 10 ms; for example, if WaitReceiveDataTime were 3000, the loop would
                // check about 300 times before giving up.
                while ((DateTime.Now - dateTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (responAllData != null)
                    {
                        break;
                    }
                }

                // Only a wait that ran past the limit is replaced with the timeout message; a
                // reply that arrived in time is kept as the handler set it.
                if ((DateTime.Now - dateTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    responAllData = new CommonDevice.SetWritableValueResponAllData
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                }
                Gateway.Actions -= action;
                DebugPrintLog("SetWritableValue_Actions 退出" + DateTime.Now.ToString());

                return responAllData;
            });


            return tesss;
        }


        /// <summary>
        /// 判定是否开启
        /// </summary>
        /// <returns></returns>
        public  bool IsOpen(FreshAir freshAir)
        {
            // True only when currentFanStatus equals 4 (FanMode.On); Auto, High and every other
            // value count as not open. The method reads the parameter, not this instance.
            if (freshAir.currentFanStatus == (int)FanMode.On)
            {
                return true;
            }
            return false;
        }
    }
}
