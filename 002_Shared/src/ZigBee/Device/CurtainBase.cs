/*
 * Sends open, close and stop commands for a curtain device to its gateway as JSON text, and asks
 * the device for its mode through the inherited attribute-read helper.
 */
using System;
using Newtonsoft.Json.Linq;

namespace ZigBee.Device
{
    [Serializable]
    public class CurtainBase : CommonDevice
    {
        /// <summary>
        /// 窗帘上下暂停
        /// </summary>
        /// <param name="command"> 0-向上打开窗帘
        ///                    1-向下关闭窗帘
        ///                     2-停止窗帘</param>
        public void CurtainUpDownStopControl(int command)
        {
            JObject strResult = new JObject();
            strResult.Add("DeviceAddr", DeviceAddr);
            strResult.Add("Epoint", DeviceEpoint);
            // 258 is 0x0102, the Window Covering cluster of the ZigBee Cluster Library, which
            // holds the up, down and stop command passed in.
            strResult.Add("Cluster_ID", 258);
            strResult.Add("Command", command);
            strResult.Add("SendMode", 2);
            var str = strResult.ToString();
            // With no gateway set, nothing is sent, but the log line below still runs.
            Gateway?.Send("DeviceControl", str);
            Console.WriteLine("CurtainOpenControl_发送数据_" + strResult.ToString() + "_" + DateTime.Now.ToString());
        }

        /// <summary>
        /// 读取窗帘模式
        /// </summary>
        public void ReadWcdType()
        {
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.Switch);
        }
    }
}
