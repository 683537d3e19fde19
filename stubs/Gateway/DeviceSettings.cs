// Stand-in for the ZigBee gateway: settings the maker's own devices keep and answer in their own
// protocol (pass-through hex: length, command little-endian, ..., values from character 10): the PIR
// sensor's settings, light levels and lux, the multi-function panel's proximity sensor and
// temperature correction, the air-quality sensor's LED times, the door lock's users (removed,
// frozen) and temporary passwords; a user opening the lock at the lock, with the lock's linkage;
// the curtain's limit string; a device's clock; and the mini gateway (its image type and its
// night light).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace GatewayStandIn
{
    public partial class Gateway
    {
        /// <summary>The gateway's image type in GetZbGwInfo: 6; a mini gateway (--mini) 11.</summary>
        public int LinuxImageType = 6;

        /// <summary>Makes this a mini gateway: its image type, and the devices of its own (the table's MiniGateway: its night light) join.</summary>
        public void BecomeMini(string devicesPath)
        {
            LinuxImageType = 11;
            var own = JObject.Parse(File.ReadAllText(devicesPath))["MiniGateway"]?.ToObject<List<Device>>() ?? new List<Device>();
            foreach (var d in own.Where(d => !S.Devices.Concat(S.Waiting).Any(x => x.Mac == d.Mac)))
            {
                d.JoinTime = DateTimeOffset.Now.ToUnixTimeSeconds();
                S.Devices.Add(d);
            }
            Save();
        }

        /// <summary>
        /// A pass-through command to one of these devices: a read, and a lock user's freeze, is answered from what the device
        /// keeps (true); a set is kept, and false leaves its default answer (0x0002) to the caller.
        /// </summary>
        bool DeviceSetting(Device d, string pass, Action<string> answer, Dictionary<string, int> lockKeys)
        {
            var lockEp = d.Endpoints.FirstOrDefault(e => e.Device_ID == 10);
            string cmd = pass.Substring(2, 4), data = pass.Length > 10 ? pass.Substring(10).ToUpperInvariant() : "";
            string Kept(string name, string def) => d.Kept.TryGetValue(name, out var v) ? v : def;
            // length byte (the whole frame), command, "0101", values
            void Answer(string command, string values) => answer((5 + values.Length / 2).ToString("X2") + command + "0101" + values);
            int LittleEndian(string hex) => Convert.ToInt32(string.Concat(Enumerable.Range(0, hex.Length / 2).Reverse().Select(i => hex.Substring(2 * i, 2))), 16);
            switch (cmd)
            {
                // door lock: its users (0x0450): 00 removes all, 01 and 10 the listed ids (2 bytes each, low first), 20 and 30 freeze
                // them, 21 and 31 unfreeze them; a freeze is answered (0x0002) with status 20 (frozen) or 21 (unfrozen)
                case "5004" when lockEp != null && data.Length >= 2:
                    var ids = Enumerable.Range(0, (data.Length - 2) / 4).Select(i => LittleEndian(data.Substring(2 + 4 * i, 4))).ToList();
                    string access = data.Substring(0, 2);
                    lockEp.Users.RemoveAll(u => access == "00" || (access == "01" || access == "10") && ids.Contains(Int(u["UserId"])));
                    if (access[0] != '2' && access[0] != '3') return false;
                    foreach (var u in lockEp.Users.Where(u => ids.Contains(Int(u["UserId"])))) u["Frozen"] = access[1] == '0' ? 1 : 0;
                    Answer("0200", cmd + "2" + access[1]);
                    return true;
                // a temporary password (0x0463): the password sent with the key (as the remote unlock's), valid from, valid to
                // (4 bytes each, low first); the lock keeps it as a user above 245 and reports it
                case "6304" when lockEp != null && data.Length >= 24 && lockKeys.TryGetValue(d.Mac, out int key):
                    int id = Enumerable.Range(246, 10).FirstOrDefault(i => !lockEp.Users.Any(u => Int(u["UserId"]) == i));
                    if (id == 0) return false;
                    LockUser(d, lockEp, 0, id, false, ((LittleEndian(data.Substring(0, 8)) - 0x190605) ^ key).ToString("X"));
                    var temporary = lockEp.Users.Last();
                    temporary["ValidFrom"] = LittleEndian(data.Substring(8, 8));
                    temporary["ValidTo"] = LittleEndian(data.Substring(16, 8));
                    return false;
                // PIR sensor: settings 0x0300 (set) and 0x0301 -> 0x0302: level on, level, bound devices on, transition time,
                // report period (2 bytes each, low first), mode, trigger type, dimmer on time, off time, level
                case "0003": if (data.Length >= 24) d.Kept["PirSettings"] = data.Substring(0, 24); return false;
                case "0103": Answer("0203", Kept("PirSettings", "01" + "64" + "01" + "0A00" + "3C00" + "01" + "01" + "05" + "05" + "64")); return true;
                // its light levels (0x0303 -> 0x0304) and the lux it measures (0x0305 -> 0x0306, the illuminance attribute of its sensor)
                case "0303": Answer("0403", "64"); return true;
                case "0503": Answer("0603", Math.Min(255, d.Endpoints[0].Get(0x400, 0)).ToString("X2")); return true;
                // multi-function panel: proximity sensor 0x0500 (set: on, distance and delay, FFFF leaves one as it is)
                // and 0x0501 -> 0x0502; temperature (0000) and humidity (0100) correction 0x0503: direction, value
                case "0005":
                    if (data.Length >= 10)
                    {
                        var old = Kept("Proximity", "00" + "6400" + "0500");
                        d.Kept["Proximity"] = data.Substring(0, 2) + (data.Substring(2, 4) == "FFFF" ? old.Substring(2, 4) : data.Substring(2, 4))
                            + (data.Substring(6, 4) == "FFFF" ? old.Substring(6, 4) : data.Substring(6, 4));
                    }
                    return false;
                case "0105": Answer("0205", Kept("Proximity", "00" + "6400" + "0500")); return true;
                case "0305": if (data.Length >= 10) d.Kept["Correction" + data.Substring(0, 4)] = data.Substring(4, 6); return false;
                // air-quality sensor: LED time slots 0x0412 (set: slot, on, start hour and minute, end hour and minute, remark)
                // and 0x0411 -> 0x0413 (the asked slot; an empty slot is off)
                case "1204": if (data.Length >= 12) d.Kept["LedTime" + data.Substring(0, 2)] = data; return false;
                case "1104": Answer("1304", Kept("LedTime" + data.PadRight(2, '0').Substring(0, 2), data.PadRight(2, '0').Substring(0, 2) + "0000000000")); return true;
            }
            return false;
        }

        /// <summary>A device's clock (time cluster, attribute 0): the time it was set to, run on since; never set: the gateway's time.</summary>
        static int Clock(Endpoint e) => (int)DateTimeOffset.Now.ToUnixTimeSeconds() + (e.Has(0x0A, 0) ? e.Get(0x0A, 0) - e.Get(0x0A, 8) : 0);

        /// <summary>
        /// A user opens the lock at the lock (the console's unlock), by the way the user was enrolled: refused for a user the
        /// lock doesn't have, a frozen one, or a temporary password out of its time; else the lock opens, reports who opened
        /// it and how, runs the lock's linkage for that user and way (logic conditions on cluster 64529: AttriButeId the way,
        /// AttriButeData2 the user), and locks itself again after a few seconds.
        /// </summary>
        public void UnlockBy(Device d, int userId)
        {
            var e = d.Endpoints.First(x => x.Device_ID == 10);
            var user = e.Users.FirstOrDefault(u => Int(u["UserId"]) == userId);
            long now = DateTimeOffset.Now.ToUnixTimeSeconds();
            if (user == null || Int(user["Frozen"]) == 1 || user["ValidTo"] != null && (now < (long)user["ValidFrom"] || now > (long)user["ValidTo"]))
            {
                Broker.Log($"lock {d.Mac}: user {userId} refused");
                return;
            }
            int way = Int(user["UserType"]);
            e.Set(0x101, 0, 2);
            Changed(d, e, new List<(int, int)> { (0x101, 0) });
            Report("DoorLock/DoorLockOperatingEventNotificationCommand", Head(Message(0x101, 0x20, new JObject
            {
                ["UserID"] = userId, ["OperationEventSoure"] = way, ["OperationEventCode"] = 2, ["PIN"] = 0, ["ZigbeeLocalTime"] = now
            }), d, e));
            foreach (var l in S.Logics.Where(l => Int(l["IsEnable"]) == 1 && (l["Conditions"] as JArray ?? new JArray()).Any(c => Int(c["Cluster_ID"]) == 64529
                && (string)c["MacAddr"] == d.Mac && Int(c["AttriButeId"]) == way && Int(c["AttriButeData2"]) == userId)).ToList())
                RunLogic(l);
            Task.Delay(5000).ContinueWith(_ => { lock (Sync) { e.Set(0x101, 0, 1); Changed(d, e, new List<(int, int)> { (0x101, 0) }); } Save(); });
            Save();
        }

        /// <summary>
        /// A value written to an attribute (SetWritableValue); returns the attributes it changed. A number is kept; setting a
        /// clock (time cluster, attribute 0) keeps when it was set (attribute 8), so that it runs on. A text comes as a length
        /// byte, then the characters as hex: the curtain's limit string (258/24, "2,0xDOWN,0xUP") sets its close (17) and open
        /// (16) limits.
        /// </summary>
        static int[] Write(Endpoint e, int cluster, int attr, JToken value)
        {
            if (value.Type != JTokenType.String)
            {
                e.Set(cluster, attr, value.Type == JTokenType.Integer ? (int)value : 0);
                if (cluster == 0x0A && attr == 0) e.Set(0x0A, 8, (int)DateTimeOffset.Now.ToUnixTimeSeconds());
                return new[] { attr };
            }
            var hex = (string)value;
            if (cluster != 0x102 || attr != 24 || hex.Length < 2) return new int[0];
            var text = Encoding.ASCII.GetString(Convert.FromHexString(hex.Substring(2))).Trim('"');
            var parts = text.Split(',');
            if (parts.Length < 3) return new int[0];
            e.Set(0x102, 0x11, Convert.ToInt32(parts[1].Trim(), 16));
            e.Set(0x102, 0x10, Convert.ToInt32(parts[2].Trim(), 16));
            return new[] { 0x10, 0x11 };
        }
    }
}
