// Stand-in for the ZigBee gateway: the simulated devices behind it (table in devices.json), their
// attributes, what a control command does to them, and the attribute reports a gateway sends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace GatewayStandIn
{
    /// <summary>One ZigBee node (one MAC address) with its endpoints.</summary>
    public class Device
    {
        public string Mac;
        public string MacName = "";
        public string Model = "";
        public string Manufacturer = "";
        public string ProductCode = "";
        public string ProductionDate = "";
        public int HwVersion = 1, ImgVersion = 1, ImgTypeId = 0, DriveCode = 0, ZigbeeType = 1, PowerSource = 1, IsOnline = 1;
        public long JoinTime;
        public List<Endpoint> Endpoints = new List<Endpoint>();
        /// <summary>settings the device keeps in its own protocol (pass-through), by name: hex as it answers them, or text</summary>
        public Dictionary<string, string> Kept = new Dictionary<string, string>();
        public Endpoint Ep(int ep) => Endpoints.FirstOrDefault(e => e.Epoint == ep);
    }

    public class Endpoint
    {
        public int Epoint;
        public int Device_ID;
        /// <summary>IAS zone type (DeviceInfo.DeviceType), 0 for others</summary>
        public int DeviceType;
        public string Name = "";
        public int FunctionType = 0;
        public List<int> In = new List<int>();
        public List<int> Out = new List<int>();
        /// <summary>"cluster/attribute" (decimal) -> value</summary>
        public Dictionary<string, int> Attributes = new Dictionary<string, int>();
        /// <summary>door-lock users (user id, type, name)</summary>
        public List<JObject> Users = new List<JObject>();

        public int Get(int cluster, int attr) => Attributes.TryGetValue($"{cluster}/{attr}", out var v) ? v : 0;
        public bool Has(int cluster, int attr) => Attributes.ContainsKey($"{cluster}/{attr}");
        public void Set(int cluster, int attr, int value) => Attributes[$"{cluster}/{attr}"] = value;
    }

    public static class Zcl
    {
        /// <summary>ZCL data type of an attribute the app reads (0x10 bool, 0x20 uint8, 0x21 uint16, 0x29 int16, 0x30 enum8, 0x39 float as the app reads it).</summary>
        public static int TypeOf(int cluster, int attr)
        {
            switch (cluster)
            {
                case 0x0006: return 0x10;
                case 0x0008: return 0x20;
                case 0x0001: return 0x20;
                case 0x0102: return attr == 0 ? 0x30 : attr == 1 || attr == 0x10 || attr == 0x11 ? 0x21 : attr == 0x17 ? 0x18 : 0x20;
                case 0x0201: return attr == 0x1C ? 0x30 : (attr == 0x1003 || attr == 0x1001 ? 0x19 : 0x29);
                case 0x0202: return attr == 0x1001 ? 0x19 : 0x30;
                case 0x0402: return 0x29;
                case 0x0405: return 0x21;
                case 0x042A: case 0x040D: return 0x39;
                case 0x0101: return 0x30;
                case 0x000A: return attr == 0 || attr == 8 ? 0xE2 : 0x21;
                case 0x0502: return 0x30;
                default: return 0x21;
            }
        }

        static int LengthOf(int type) => type == 0x10 || type == 0x20 || type == 0x30 || type == 0x18 ? 1 : type == 0x39 || type == 0xE2 ? 4 : 2;

        /// <summary>Attribute value as the app parses it: AttriButeDataHex little-endian, AttriButeData the number.</summary>
        public static JObject Attribute(int cluster, int attr, int value)
        {
            int type = TypeOf(cluster, attr), len = LengthOf(type);
            var hex = new StringBuilder();
            for (int i = 0; i < len; i++) hex.Append(((value >> (8 * i)) & 0xFF).ToString("X2"));
            return new JObject { ["AttributeId"] = attr, ["AttriButeDataType"] = type, ["AttriButeDataLength"] = len, ["AttriButeDataHex"] = hex.ToString(), ["AttriButeData"] = value };
        }

        /// <summary>A character-string attribute (basic cluster): a length byte, then the text.</summary>
        public static JObject Text(int attr, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text ?? "");
            return new JObject { ["AttributeId"] = attr, ["AttriButeDataType"] = 0x42, ["AttriButeDataLength"] = bytes.Length + 1, ["AttriButeDataHex"] = bytes.Length.ToString("X2") + Convert.ToHexString(bytes), ["AttriButeData"] = 0 };
        }

        /// <summary>Basic-cluster attribute of a node (manufacturer, model, date, power source, serial number).</summary>
        public static JObject Basic(Device d, int attr)
        {
            switch (attr)
            {
                case 4: return Text(4, d.Manufacturer);
                case 5: return Text(5, d.Model);
                case 6: return Text(6, d.ProductionDate);
                case 7: return Attribute(0, 7, d.PowerSource);
                case 0x0D: return Text(0x0D, d.ProductCode);
                default: return Attribute(0, attr, 0);
            }
        }

        /// <summary>
        /// Carries out a DeviceControl command on an endpoint; returns the attributes it changed
        /// as (cluster, attribute) pairs. Unknown commands change nothing.
        /// </summary>
        public static List<(int, int)> Control(Endpoint ep, int cluster, int command, JObject data)
        {
            var changed = new List<(int, int)>();
            void Set(int c, int a, int v) { if (!ep.Has(c, a) || ep.Get(c, a) != v) { ep.Set(c, a, v); } changed.Add((c, a)); }
            int Value(string name) => (int?)data?[name] ?? 0;
            switch (cluster)
            {
                case 0x0006:   // on/off: 0 off, 1 on, 2 toggle
                    if (command <= 2) Set(6, 0, command == 2 ? 1 - ep.Get(6, 0) : command);
                    break;
                case 0x0008:   // level: 0 move to level, 4 move to level with on/off
                    if (command == 0 || command == 4)
                    {
                        Set(8, 0, Value("Level"));
                        if (command == 4) Set(6, 0, Value("Level") > 0 ? 1 : 0);
                    }
                    break;
                case 0x0300:   // colour temperature: the app sends kelvin, the attribute holds mireds
                    if (command == 0x0A) Set(0x300, 7, Value("ColorTemperature") == 0 ? 0 : 1000000 / Value("ColorTemperature"));
                    break;
                case 0x0102:   // window covering / airer: 0 open(up), 1 close(down), 2 stop, 4/5 lift to value/percent, 7/8 tilt (ZCL)
                    if (command == 0) Set(0x102, 8, 100);
                    else if (command == 1) Set(0x102, 8, 0);
                    else if (command == 2) Set(0x102, 8, ep.Get(0x102, 8));
                    else if (command == 4 || command == 5) Set(0x102, 8, Value("Value"));
                    else if (command == 7 || command == 8) Set(0x102, 9, Value("Value"));
                    break;
                case 0x0201:   // thermostat: 0 raise/lower the setpoint of Mode (0 heat, 1 cool, 2 both) by Amount/10 degrees
                    if (command == 0)
                    {
                        int mode = Value("Mode"), amount = Value("Amount") * 10;
                        if (mode != 1) Set(0x201, 0x12, ep.Get(0x201, 0x12) + amount);
                        if (mode != 0) Set(0x201, 0x11, ep.Get(0x201, 0x11) + amount);
                    }
                    break;
                case 0x0101:   // door lock: 0 lock, 1 unlock
                    if (command <= 1) Set(0x101, 0, command == 0 ? 1 : 2);
                    break;
            }
            return changed;
        }

        /// <summary>The DeviceInfoData the app reads from DeviceInfoRespon, GetStatusRecord_Respon and DeviceInComingRespon.</summary>
        public static JObject Info(Device d, Endpoint ep, int total, int number)
        {
            return new JObject
            {
                ["TotalNum"] = total, ["DeviceNum"] = number, ["JoinTime"] = d.JoinTime, ["ZigbeeType"] = d.ZigbeeType,
                ["NwkAddr"] = Convert.ToInt32(d.Mac.Substring(d.Mac.Length - 4), 16), ["DeviceType"] = ep.DeviceType, ["Profile"] = 260,
                ["MacName"] = d.MacName, ["DeviceName"] = ep.Name, ["IsOnline"] = d.IsOnline, ["ImgVersion"] = d.ImgVersion,
                ["HwVersion"] = d.HwVersion, ["ImgTypeId"] = d.ImgTypeId, ["DriveCode"] = d.DriveCode, ["ManufacturerName"] = d.Manufacturer,
                ["ModelIdentifier"] = d.Model, ["ProductCode"] = d.ProductCode, ["FunctionType"] = ep.FunctionType,
                ["InClusterList"] = new JArray(ep.In.Select(c => new JObject { ["InCluster"] = c })),
                ["OutClusterList"] = new JArray(ep.Out.Select(c => new JObject { ["OutCluster"] = c })),
                ["AttributeStatus"] = new JArray(ep.Attributes.Select(a => new JObject
                {
                    ["ClusterId"] = int.Parse(a.Key.Split('/')[0]), ["AttributeId"] = int.Parse(a.Key.Split('/')[1]),
                    ["AttributeData"] = a.Value, ["ReportTime"] = DateTimeOffset.Now.ToUnixTimeSeconds()
                })),
            };
        }
    }
}
