/*
 * Models a light with adjustable brightness. ReadLevel asks the device for a LevelControl
 * attribute through the inherited ReadAttri, and SetLevel sends a MoveToLevel request to the
 * gateway as JSON. The Level field is excluded from serialization.
 */
using System;
using Android.Bluetooth;
using ZigBee.Cluster;
using ZigBee.Internal;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZigBee;

namespace ZigBee.Device
{
    /// <summary>
    /// 调光灯
    /// </summary>
    public class DimmableLight : LightBase
    {
        /// <summary>
        /// 调光
        /// </summary>
        [JsonIgnore]
        public int Level;

        public DimmableLight()
        {
            Type = DeviceType.DimmableLight;
        }

        /// <summary>
        /// 读调光
        /// </summary>
        public void ReadLevel()
        {
            ReadAttri(
                Cluster_ID.LevelControl,
                AttriButeId.Switch);
        }

        public void SetLevel(int value)
        {
            var json = new JObject
            {
                { "DeviceAddr", DeviceAddr },
                { "Epoint", DeviceEpoint },
                { "Cluster_ID", (int)Cluster_ID.LevelControl },
                { "Command", (int)LevelControlCommand.MoveToLevel },
                { "SendMode", (int)SendMode.Unicast_response },
            };
            // Level is sent as given with no range check, and a zero transition time asks for an
            // immediate change.
            var Data = new JObject
            {
                { "Level", value },
                { "TransitionTime", 0x0 }
            };
            json.Add("Data", Data);
            // With no gateway attached the call is skipped and nothing is sent.
            Gateway?.Send("DeviceControl", json.ToString(), false);
        }
    }
}
