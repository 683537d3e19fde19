/*
 * A light device that is switched on or off through the inherited switch helper and that asks the
 * device for its on/off attribute.
 */
using System;
using Newtonsoft.Json;

namespace ZigBee.Device
{
    [Serializable]
    public class LightBase : CommonDevice
    {
        /// <summary>
        /// Left out of JSON serialization, and 0 until something assigns it.
        /// </summary>
        [JsonIgnore]
        public int OnOffStatus = 0;

        /// <summary>
        /// 灯的开关控制
        /// </summary>
        /// <param name="command">0-OFF 1-ON</param>
        public void LightOpenOFFControl(int command)
        {
            SwitchControl(command);
        }

        /// <summary>
        /// 读取此设备的开关状态
        /// </summary>
        public void ReadOnOffStatus()
        {
            ReadAttri(Cluster_ID.Switch, AttriButeId.Switch);
        }


    }
}
