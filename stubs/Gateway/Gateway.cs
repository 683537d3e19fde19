// Stand-in for the ZigBee gateway: its kept state (home id, name, devices, scenes, ...) and the
// commands the app publishes (topic + Command number), each answered on "{GwId}/..." topics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GatewayStandIn
{
    /// <summary>What the gateway keeps across restarts (the --state file).</summary>
    public partial class State
    {
        public string HomeId = "";
        public string AccountId = "";
        public string GwName = "";
        public string RsaKey = "";
        public int Channel = 11;
        public List<Device> Devices = new List<Device>();
        /// <summary>devices of the table not joined yet; permit join lets the first one in</summary>
        public List<Device> Waiting = new List<Device>();
        public List<JObject> Scenes = new List<JObject>();
        public List<JObject> Logics = new List<JObject>();
        public List<JObject> Binds = new List<JObject>();
        public JObject Security = new JObject();
        /// <summary>files the app stores on the gateway: path -> base64 content</summary>
        public Dictionary<string, string> Files = new Dictionary<string, string>();
        public FirmwareState Firmware = new FirmwareState();
    }

    /// <summary>A command received from one client.</summary>
    public class Request
    {
        public readonly Broker Broker;
        public readonly string ClientId, Topic, Text;
        public readonly byte[] Raw;
        public readonly JObject Body;
        public Request(Broker broker, string clientId, string topic, string text, byte[] raw)
        {
            Broker = broker; ClientId = clientId; Topic = topic; Text = text; Raw = raw;
            try { Body = JObject.Parse(text); } catch (JsonException) { Body = new JObject(); }
        }
        public JObject Data => Body["Data"] as JObject ?? new JObject();
        public int Command => (int?)Body["Command"] ?? 0;
        public string Addr => (string)Body["DeviceAddr"];
        public int Ep => (int?)Body["Epoint"] ?? 0;

        /// <summary>Answers this client on "{GwId}/{topic}" with the request's Cluster_ID, Command, DeviceAddr and Epoint.</summary>
        public void Reply(string topic, JToken data, int? command = null, JObject head = null)
        {
            var msg = Gateway.Message((int?)Body["Cluster_ID"] ?? 0, command ?? Command, data);
            if (Body["DeviceAddr"] != null) { msg["DeviceAddr"] = Body["DeviceAddr"]; msg["Epoint"] = Body["Epoint"] ?? 200; }
            if (head != null) foreach (var p in head.Properties()) msg[p.Name] = p.Value;
            Broker.SendTo(ClientId, topic, Encoding.UTF8.GetBytes(msg.ToString(Formatting.None)), topic == "SendAESKey_Respon");
        }
    }

    public partial class Gateway
    {
        public readonly string Id;
        public readonly string Ip;
        public State S;
        public RSA Rsa;
        public Broker Broker;
        readonly string statePath;
        readonly Dictionary<string, Action<Request>> handlers = new Dictionary<string, Action<Request>>();
        readonly object sync = new object();
        /// <summary>held while the state changes (commands, console, timers)</summary>
        public object Sync => sync;
        public static readonly DateTime Started = DateTime.Now;

        public Gateway(string id, string ip, string name, string devicesPath, string statePath)
        {
            Id = id; Ip = ip; this.statePath = statePath;
            if (File.Exists(statePath))
            {
                S = JsonConvert.DeserializeObject<State>(File.ReadAllText(statePath));
            }
            else
            {
                // A new gateway: no home id, the whole device table waits to be seen (joined).
                S = new State { GwName = name };
                var table = JObject.Parse(File.ReadAllText(devicesPath));
                S.Devices = table["Devices"].ToObject<List<Device>>();
                S.Waiting = table["Joinable"]?.ToObject<List<Device>>() ?? new List<Device>();
                foreach (var d in S.Devices) d.JoinTime = DateTimeOffset.Now.ToUnixTimeSeconds();
            }
            Rsa = RSA.Create(1024);
            if (S.RsaKey != "") Rsa.ImportPkcs8PrivateKey(Convert.FromBase64String(S.RsaKey), out _);
            else S.RsaKey = Convert.ToBase64String(Rsa.ExportPkcs8PrivateKey());
            Save();
            Register();
        }

        /// <summary>The public key as the search reply carries it (base64 DER SubjectPublicKeyInfo).</summary>
        public string PublicKey => Convert.ToBase64String(Rsa.ExportSubjectPublicKeyInfo());

        public void Save()
        {
            lock (sync) File.WriteAllText(statePath, JsonConvert.SerializeObject(S, Formatting.Indented));
        }

        static int dataId;
        public static JObject Message(int cluster, int command, JToken data) =>
            new JObject { ["Cluster_ID"] = cluster, ["Command"] = command, ["Data_ID"] = Interlocked.Increment(ref dataId), ["Data"] = data ?? new JObject(), ["Time"] = DateTimeOffset.Now.ToUnixTimeSeconds() };

        public void Handle(Request req)
        {
            Broker.Log($"<- {req.Topic} {Short(req.Body.Count > 0 ? req.Body.ToString(Formatting.None) : req.Text)}");
            if (handlers.TryGetValue(req.Topic, out var h))
            {
                lock (sync) h(req);
                Save();
            }
            else
            {
                Broker.Log($"   (no such command on this gateway: {req.Topic})");
                req.Reply("Error_Respon", new JObject { ["Error"] = 1 });
            }
        }

        void On(string topic, Action<Request> handler) => handlers[topic] = handler;

        static string Short(string text) => text.Length > 300 ? text.Substring(0, 300) + "..." : text;

        /// <summary>A report to every client, as a gateway pushes it.</summary>
        public void Report(string topic, JObject msg)
        {
            Broker.Log($"-> {topic} {Short(msg.ToString(Formatting.None))}");
            Broker.SendAll(topic, Encoding.UTF8.GetBytes(msg.ToString(Formatting.None)));
            // the reports the cloud keeps as the home's messages (the message centre, a lock's history)
            if (CloudUrl != null && CloudTopics.Contains(topic))
                ToCloud("StandIn/GatewayReport", new JObject
                {
                    ["HomeId"] = S.HomeId, ["GatewayId"] = Id, ["Topic"] = "/" + topic, ["PayloadJson"] = msg.ToString(Formatting.None)
                });
        }

        /// <summary>A report to the cloud (--cloud) on the path, not waited for; a failure is logged.</summary>
        void ToCloud(string path, JObject body)
        {
            http.PostAsync(CloudUrl.TrimEnd('/') + "/" + path, new System.Net.Http.StringContent(body.ToString(), Encoding.UTF8, "application/json"))
                .ContinueWith(t => { if (t.IsFaulted) Broker.Log("cloud: " + t.Exception.InnerException.Message); });
        }

        /// <summary>Whether it is its home's main gateway (not with --secondary: another gateway of the home is).</summary>
        public bool Main = true;

        /// <summary>The cloud's address (--cloud), where the gateway reports alarms and events; none: no cloud.</summary>
        public string CloudUrl;
        static readonly string[] CloudTopics = { "IASInfoReport", "Alarms/SendAlarmInform", "Security/WithdrawMode_Respon", "Security/EnableMode_Respon",
            "Logic/Execute_Respon", "Scene/Exec_Respon", "DoorLock/DoorLockOperatingEventNotificationCommand" };

        public (Device, Endpoint) Find(string addr, int ep)
        {
            var d = S.Devices.FirstOrDefault(x => x.Mac == addr);
            return (d, d?.Ep(ep));
        }

        JObject DeviceHead(Device d, Endpoint ep) => new JObject { ["DeviceAddr"] = d.Mac, ["Epoint"] = ep.Epoint, ["Device_ID"] = ep.Device_ID };

        /// <summary>DeviceStatusReport/{addr}/{ep}/{cluster}/{attr} with the attributes' values.</summary>
        public void ReportAttributes(Device d, Endpoint ep, int cluster, IEnumerable<int> attrs, int command = 10, string clientId = null)
        {
            foreach (var a in attrs.Distinct())
            {
                // basic cluster: the node's strings; OTA cluster: its firmware version, hardware version, image type; time: the clock
                var attr = cluster == 0 ? Zcl.Basic(d, a)
                    : cluster == 0x19 ? Zcl.Attribute(cluster, a, a == 2 ? d.ImgVersion : a == 0xFE00 ? d.HwVersion : a == 8 ? d.ImgTypeId : ep.Get(cluster, a))
                    : cluster == 0x0A && a == 0 ? Zcl.Attribute(cluster, a, Clock(ep))
                    : Zcl.Attribute(cluster, a, ep.Get(cluster, a));
                var msg = Message(cluster, command, new JObject { ["CluterID"] = cluster, ["AttriBute"] = new JArray(attr) });
                foreach (var p in DeviceHead(d, ep).Properties()) msg[p.Name] = p.Value;
                var topic = $"DeviceStatusReport/{d.Mac}/{ep.Epoint}/{cluster}/{a}";
                if (clientId == null) Report(topic, msg);
                else Broker.SendTo(clientId, topic, Encoding.UTF8.GetBytes(msg.ToString(Formatting.None)));
            }
        }

        /// <summary>Changes attributes and reports each change, as a device's attribute report does; logics on them may run.</summary>
        public void Changed(Device d, Endpoint ep, List<(int, int)> changed)
        {
            foreach (var g in changed.GroupBy(c => c.Item1))
            {
                ReportAttributes(d, ep, g.Key, g.Select(c => c.Item2));
                LogicsOn(d, ep, g.Key);
            }
            ReportReadings(d, ep, changed);
        }

        /// <summary>The IAS zone report of a sensor (alarm 1 on or off).</summary>
        public void ReportZone(Device d, Endpoint ep, int alarm)
        {
            ep.Set(0x500, 2, alarm);
            var msg = Message(0x500, 0, new JObject
            {
                ["ZoneStatus"] = alarm, ["ExtendedStatus"] = 0, ["ZoneId"] = 0, ["Delay"] = 0, ["Alarm1"] = alarm, ["Alarm2"] = 0, ["Tamper"] = 0,
                ["Battery"] = 0, ["SupervisionReports"] = 0, ["RestoreReports"] = 0, ["Trouble"] = 0, ["MaAC_Mainsins"] = 0, ["Test"] = 0, ["BatteryDefect"] = 0
            });
            foreach (var p in DeviceHead(d, ep).Properties()) msg[p.Name] = p.Value;
            Report("IASInfoReport", msg);
            SecurityZoneTriggered(d, ep, alarm);
            LogicsOn(d, ep, 0x500);
            Save();
        }

        void Register()
        {
            // ---- gateway ----
            On("GetZbGwInfo", r => r.Reply("GetZbGwInfo_Respon", new JObject
            {
                ["GwId"] = Id, ["GwMac"] = Id, ["GwName"] = S.GwName, ["GWSN"] = Id, ["DriveCodeList"] = JArray.FromObject(Drivers), ["IsDominant"] = Main ? 1 : 0,
                ["StartTime"] = new DateTimeOffset(Started).ToUnixTimeSeconds(), ["JoinMode"] = permitJoinUntil > DateTime.Now ? 1 : 0,
                ["GwIP"] = Ip, ["AccountId"] = S.AccountId, ["Mask"] = 8, ["RouteESSID"] = "", ["DNSServer"] = Ip, ["AppVersion"] = AppVersion,
                ["ZigbeeVersion"] = ZigbeeVersion, ["ZigbeeMacAddr"] = "00124B00" + Id.Substring(Id.Length - 8), ["HomeId"] = S.HomeId, ["IsConnectCloud"] = 0,
                ["StateCode"] = "", ["LinuxImageType"] = LinuxImageType, ["LinuxHWVersion"] = 1, ["LinuxFWVersion"] = AppVersion, ["ZbHWVersion"] = 1,
                ["ZbFWVersion"] = ZigbeeVersion, ["ZbImageType"] = CoordinatorImageType,
            }));
            On("GetZbGwVersion", r => r.Reply("GetZbGwVersionRespon", new JObject { ["AppVersion"] = AppVersion, ["ZigbeeVersion"] = ZigbeeVersion }));
            On("GwSetHomeId", r =>
            {
                S.HomeId = (string)r.Data["HomeId"] ?? "";
                S.AccountId = (string)r.Data["AccountId"] ?? "";
                Broker.Log($"home id set to '{S.HomeId}'");
                r.Reply("GwSetHomeId_Respon", new JObject { ["HomeId"] = S.HomeId });
            });
            On("GwReName", r =>
            {
                S.GwName = ((string)r.Data["GwName"] ?? "").TrimEnd('\0');
                r.Reply("GwReName_Respon", new JObject { ["GwName"] = S.GwName });
            });
            On("ZbGw/GetMac", r => r.Reply("ZbGw/GetMac_Respon", new JObject { ["MacAddr"] = Id }));
            On("ZbGw/GetChannel", r => r.Reply("ZbGw/GetChannel_Respon", new JObject { ["Channel"] = S.Channel }));
            On("ZbGw/ChangeChannel", r =>
            {
                S.Channel = (int?)r.Data["Channel"] ?? S.Channel;
                r.Reply("ZbGw/ChangeChannel_Respon", new JObject { ["Status"] = 0, ["Channel"] = S.Channel });
            });
            On("ZbGw/GetPanId", r => r.Reply("ZbGw/GetPanId_Respon", new JObject { ["PANID"] = Convert.ToInt32(Id.Substring(Id.Length - 4), 16) }));
            // Result 0: the reboot starts; 2 once it is up again (here after a few seconds).
            On("GwReboot", r =>
            {
                r.Reply("GwReboot_Respon", new JObject { ["Result"] = 0 });
                Task.Delay(3000).ContinueWith(_ => r.Reply("GwReboot_Respon", new JObject { ["Result"] = 2 }));
            });
            On("GwLinuxReset", r => r.Reply("GwLinuxReset_Respon", new JObject { ["Result"] = 2 }));
            On("GwLinuxLocate_Respon", r => Broker.Log("locate: the gateway's light blinks"));
            Action<Request> reset = r =>
            {
                // DelAllInfo 1 clears the devices and everything stored; the home id goes too.
                if ((int?)r.Data["DelAllInfo"] == 1)
                {
                    S.Waiting.AddRange(S.Devices); S.Devices.Clear(); S.Scenes.Clear(); S.Logics.Clear(); S.Binds.Clear();
                    S.Security = new JObject(); S.Files.Clear(); S.HomeId = ""; S.AccountId = "";
                    Broker.Log("reset: all data cleared");
                }
            };
            On("ZbGwOperation/Reset", reset);
            On("Formate", reset);

            // ---- devices ----
            On("GetDeviceInfo", r =>
            {
                var all = S.Devices.SelectMany(d => d.Endpoints.Select(e => (d, e))).ToList();
                if (all.Count == 0) r.Reply("DeviceInfoRespon", new JObject { ["TotalNum"] = 0 });
                int n = 0;
                foreach (var (d, e) in all) r.Reply("DeviceInfoRespon", Zcl.Info(d, e, all.Count, ++n), null, DeviceHead(d, e));
            });
            On("GetStatusRecord", r =>
            {
                if (r.Command == 87)
                {
                    r.Reply("DeviceMACDeviceListRespon", new JObject
                    {
                        ["MACDeviceTotalNum"] = S.Devices.Count,
                        ["MACDeviceList"] = new JArray(S.Devices.Select(d => new JObject { ["MacAddr"] = d.Mac, ["EPTotalNum"] = d.Endpoints.Count })),
                    });
                    return;
                }
                var dev = S.Devices.FirstOrDefault(x => x.Mac == r.Addr);
                var eps = dev == null ? new List<Endpoint>() : r.Ep == 255 ? dev.Endpoints : dev.Endpoints.Where(e => e.Epoint == r.Ep).ToList();
                if (eps.Count == 0) { r.Reply("GetStatusRecord_Respon", new JObject { ["TotalNum"] = 0 }); return; }
                int n = 0;
                foreach (var e in eps) r.Reply("GetStatusRecord_Respon", Zcl.Info(dev, e, eps.Count, ++n), null, DeviceHead(dev, e));
            });
            On("DeviceRename", r => WithEndpoint(r, (d, e) =>
            {
                e.Name = ((string)r.Data["DeviceName"] ?? "").TrimEnd('\0');
                r.Reply("DeviceRenameRespon", new JObject { ["Result"] = 0, ["DeviceName"] = e.Name });
            }));
            On("MacRename", r => WithEndpoint(r, (d, e) =>
            {
                d.MacName = ((string)r.Data["MacName"] ?? "").TrimEnd('\0');
                r.Reply("MacRename_Respon", new JObject { ["Result"] = 0, ["MacName"] = d.MacName });
            }));
            On("Device/SetEPDeviceFunctionType", r => WithEndpoint(r, (d, e) =>
            {
                e.FunctionType = (int?)r.Data["FunctionType"] ?? e.FunctionType;
                r.Reply("Device/SetEPDeviceFunctionTypeRespon", new JObject { ["Result"] = 0, ["FunctionType"] = e.FunctionType });
            }));
            On("DeviceControl", r => WithEndpoint(r, (d, e) =>
            {
                int cluster = (int?)r.Body["Cluster_ID"] ?? 0;
                var changed = Zcl.Control(e, cluster, r.Command, r.Data);
                Report("DeviceDefaultAck", Head(Message(cluster, 11, new JObject { ["CommandId"] = r.Command, ["Status"] = 0 }), d, e));
                Changed(d, e, changed);
                if (e.Device_ID == 10 && cluster == 0x101) DoorLockEvent(d, e, r.Command == 0 ? 1 : 2);
            }));
            On("GetDeviceStatus", r => WithEndpoint(r, (d, e) =>
            {
                int cluster = (int?)r.Body["Cluster_ID"] ?? 0;
                var attrs = (r.Data["AttriBute"] as JArray ?? new JArray()).Select(a => (int?)a["AttriButeId"] ?? 0).ToList();
                ReportAttributes(d, e, cluster, attrs, 108, r.ClientId);
            }));
            On("SetWritableValue", r => WithEndpoint(r, (d, e) =>
            {
                int cluster = (int?)r.Body["Cluster_ID"] ?? 0, attr = (int?)r.Data["AttributeId"] ?? 0;
                var written = Write(e, cluster, attr, r.Data["AttributeData"]);
                r.Reply("SetWritableValue_Respon", new JObject { ["Cluster"] = cluster, ["Status"] = 0, ["AttributeId"] = attr });
                ReportAttributes(d, e, cluster, written);
            }));
            On("SendSwitchCommand", r => WithEndpoint(r, (d, e) =>
            {
                // the buzzer of a light: WarningMode 0 off, else on (attribute 0 of 0x0502: 0 off, 3 ringing)
                e.Set(0x502, 0, ((int?)r.Data["WarningMode"] ?? 0) > 0 ? 3 : 0);
                Changed(d, e, new List<(int, int)> { (0x502, 0) });
            }));
            On("Identify", r => Broker.Log($"identify {r.Addr}/{r.Ep}: the device blinks"));
            On("RemoveDevice", r =>
            {
                var removed = new JArray();
                foreach (var item in r.Data["DeviceAddrList"] as JArray ?? new JArray())
                {
                    var d = S.Devices.FirstOrDefault(x => x.Mac == (string)item["DeviceAddr"]);
                    if (d == null) continue;
                    S.Devices.Remove(d);
                    S.Waiting.Add(d);   // it can join again
                    foreach (var e in d.Endpoints) removed.Add(new JObject { ["Device_ID"] = e.Device_ID, ["MacAddr"] = d.Mac, ["Epoint"] = e.Epoint });
                }
                r.Reply("RemoveDeviceRespon", new JObject { ["Result"] = 0, ["DeviceList"] = removed });
            });
            On("SearchNewDevice", r =>
            {
                int time = (int?)r.Data["Time"] ?? 0;
                permitJoinUntil = DateTime.Now.AddSeconds(time);
                Report("Device/SearchNewDevice", Message(0, 94, new JObject { ["time"] = time }));
                if (time > 0 && S.Waiting.Count > 0) Task.Delay(3000).ContinueWith(_ => Join());
            });
            RegisterFeatures();
            RegisterFirmware();
            StartLogicClock();
        }

        DateTime permitJoinUntil = DateTime.MinValue;
        long AppVersion => S.Firmware.Linux;
        int ZigbeeVersion => S.Firmware.Coordinator;

        static JObject Head(JObject msg, Device d, Endpoint e)
        {
            msg["DeviceAddr"] = d.Mac; msg["Epoint"] = e.Epoint; msg["Device_ID"] = e.Device_ID;
            return msg;
        }

        void WithEndpoint(Request r, Action<Device, Endpoint> action)
        {
            var (d, e) = Find(r.Addr, r.Ep);
            if (e == null) { r.Reply("Error_Respon", new JObject { ["Error"] = 3 }); return; }
            action(d, e);
        }

        /// <summary>Permit join: the next device of the table joins, with the reports of a joining node.</summary>
        public void Join()
        {
            lock (sync)
            {
                if (S.Waiting.Count == 0 || permitJoinUntil < DateTime.Now) return;
                var d = S.Waiting[0];
                S.Waiting.RemoveAt(0);
                d.JoinTime = DateTimeOffset.Now.ToUnixTimeSeconds();
                d.IsOnline = 1;
                S.Devices.Add(d);
                var head = new JObject { ["DeviceAddr"] = d.Mac, ["Epoint"] = 200 };
                JObject M(int command, JObject data) { var m = Message(0, command, data); foreach (var p in head.Properties()) m[p.Name] = p.Value; return m; }
                Report("Device/DeviceAnnounce_Respon", M(0, new JObject { ["IsNew"] = 1 }));
                Report("Device/DeviceGetActiveEP_Respon", M(0, new JObject { ["Result"] = 0 }));
                Report("Device/DeviceGetActiveEPSimpleDesc_Respon", M(0, new JObject { ["Result"] = 0 }));
                Report("Device/DeviceGetDefaultBind_Respon", M(0, new JObject { ["Result"] = 0 }));
                Report("Device/DeviceAutoBindZBCoord_Respon", M(0, new JObject { ["Result"] = 0 }));
                int n = 0;
                foreach (var e in d.Endpoints) Report("DeviceInComingRespon", Head(Message(0, 93, Zcl.Info(d, e, d.Endpoints.Count, ++n)), d, e));
                Broker.Log($"device {d.Mac} ({d.Model}) joined");
            }
            Save();
        }
    }
}
