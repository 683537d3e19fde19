/*
 * Models a light whose brightness and colour temperature can be read and set, and which also has a
 * buzzer it can sound. The read methods pass a cluster and an attribute to the inherited
 * ReadAttri. The set methods build a JSON request holding the device address, endpoint, cluster,
 * command and a nested Data object, then hand its text to the gateway under a topic name. The
 * Level, ColorTemperature and IsBuzzerRing fields are kept out of JSON serialization, so they hold
 * runtime state only.
 */
using System;
using Android.Bluetooth;
using ZigBee;
using ZigBee.Internal;
using ZigBee.Cluster;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZigBee.Device
{
    /// <summary>
    /// 调色温灯
    /// </summary>
    public class ColorTemperatureLight : LightBase
    {
        /// <summary>
        /// 亮度
        /// </summary>
        [JsonIgnore]
        public int Level;
        /// <summary>
        /// 色温
        /// </summary>
        [JsonIgnore]
        public int ColorTemperature;
        /// <summary>
        /// 蜂鸣器开关
        /// </summary>
        [JsonIgnore]
        public bool IsBuzzerRing;

        public ColorTemperatureLight()
        {
            // Tags the instance with its device kind, so code that works with the LightBase type
            // can tell it apart.
            Type = DeviceType.ColorTemperatureLight;
        }

        /// <summary>
        /// 读亮度
        /// </summary>
        public void ReadLevel()
        {
            // Requests the Switch attribute id on the LevelControl cluster; the call only asks,
            // and nothing here stores a reply into Level.
            ReadAttri(
                Cluster_ID.LevelControl,
                AttriButeId.Switch);
        }

        /// <summary>
        /// 读色温
        /// </summary>
        public void ReadColorTemperature()
        {
            ReadAttri(
                Cluster_ID.ColorControl,
                AttriButeId.ColorTemperature);
        }

        /// <summary>
        /// 读蜂鸣器状态
        /// </summary>
        public void ReadBuzzerStatu()
        {
            ReadAttri(
                Cluster_ID.IASWD,
                AttriButeId.Switch);
        }

        /// <summary>
        /// 设置亮度
        /// </summary>
        /// <param name="value"></param>
        public void SetLevel(int value)
        {
            var json = new JObject
            {
                { "DeviceAddr", DeviceAddr },
                { "Epoint", DeviceEpoint },
                { "Cluster_ID", (int)Cluster_ID.LevelControl },
                { "Command", (int)LevelControlCommand.MoveToLevel },
                { "SendMode", (int)SendMode.Unicast_response},
            };
            // The value goes through unchecked, and a transition time of zero asks for the change
            // at once rather than a fade.
            var Data = new JObject
            {
                { "Level", value },
                { "TransitionTime", 0x0 }
            };
            json.Add("Data", Data);
            // If no gateway is attached, the null-conditional call skips sending, so the request
            // is dropped without error.
            Gateway?.Send("DeviceControl", json.ToString(), false);
        }

        public void SetColorTemperature(int value)
        {
            var json = new JObject
            {
                { "DeviceAddr", DeviceAddr },
                { "Epoint", DeviceEpoint },
                { "Cluster_ID", (int)Cluster_ID.ColorControl },
                { "Command", (int)ColorControlCommands.MoveToColorTemp_Cmd },
                { "SendMode", (int)SendMode.Unicast_response},
            };
            var Data = new JObject
            {
                { "ColorTemperature", value },
                { "TransitionTime", 0x0 }
            };
            json.Add("Data", Data);

            Gateway?.Send("DeviceControl", json.ToString(), false);
        }

        public void SendBuzzerSwitchControl(bool isOpen)
        {
            var json = new JObject
            {
                { "DeviceAddr", DeviceAddr },
                { "Epoint", DeviceEpoint },
                { "Cluster_ID", (int)Cluster_ID.IASWD },
                { "Command", 0x0 },
            };
            // Turning on sends warning mode 1 with duration 10, while turning off sends 0 for
            // both; strobe duty cycle 50 and strobe level 1 are sent either way.
            var Data = new JObject
                {
                    { "WarningMode", isOpen ? 0x1 : 0x0 },
                    { "Strobe", 0x0 },
                    { "SirenLevel", 0x0 },
                    { "WarningDuration", isOpen ? 0xA : 0x0 },
                    { "StrobeDutyCycle", 0x32  },
                    { "StrobeLevel", 0x1 }
                };
            json.Add("Data", Data);

            // Unlike the other setters, this request goes to the SendSwitchCommand topic instead
            // of DeviceControl.
            Gateway.Send("SendSwitchCommand", json.ToString(), false);
        }
    }
}
