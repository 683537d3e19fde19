// Stand-in for the ZigBee gateway: what it keeps for the app besides devices - scenes, logic
// (automations), bindings, security (zones, arming, alarms), device pass-through, files stored on
// the gateway, backup/restore (firmware: Firmware.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GatewayStandIn
{
    public partial class Gateway
    {
        JObject Scene(int id) => S.Scenes.FirstOrDefault(s => (int)s["ScenesId"] == id);
        JObject Logic(int id) => S.Logics.FirstOrDefault(l => (int)l["LogicId"] == id);
        JObject Sec => S.Security;
        static int Int(JToken t, int def = 0) => t == null || t.Type == JTokenType.Null ? def : int.TryParse(t.ToString(), out var v) ? v : def;

        public void JoinNow() { permitJoinUntil = DateTime.Now.AddSeconds(5); Join(); }

        /// <summary>A panel's key pressed: it acts on its bindings, on/off targets as its key mode (attribute 6533 of on/off) says
        /// (100 on, 101 off, else toggle), bound scenes (BindType 2) run.</summary>
        public void Press(string addr, int epoint)
        {
            var (_, key) = Find(addr, epoint);
            if (key == null) return;
            int mode = key.Get(6, 6533);
            foreach (var b in S.Binds.Where(b => (string)b["DeviceAddr"] == addr && Int(b["Epoint"]) == epoint).ToList())
            {
                if (Int(b["BindType"]) == 2) { OpenScene(Int(b["BindScenesId"]), 0); continue; }
                var (d, e) = Find((string)b["BindMacAddr"], Int(b["BindEpoint"]));
                if (e != null && Int(b["BindCluster"]) == 6) Changed(d, e, Zcl.Control(e, 6, mode == 100 ? 1 : mode == 101 ? 0 : 2, null));
            }
            Save();
        }

        /// <summary>A task of a scene, logic or security action (TaskType 1 on/off, 3 level, 5 air conditioner, 6 curtain).</summary>
        void RunTask(string addr, int epoint, JObject task)
        {
            var (d, e) = Find(addr, epoint);
            if (e == null) return;
            int type = Int(task["TaskType"]), d1 = Int(task["Data1"]), d2 = Int(task["Data2"]);
            var changed = new List<(int, int)>();
            if (type == 1) changed = Zcl.Control(e, 6, d1, null);
            else if (type == 3) changed = Zcl.Control(e, 8, 4, new JObject { ["Level"] = d1 });
            else if (type == 6) changed = d1 == 5 ? Zcl.Control(e, 0x102, 5, new JObject { ["Value"] = d2 }) : Zcl.Control(e, 0x102, d1, null);
            else if (type == 5)
            {
                int cluster = d1 == 6 ? 0x202 : 0x201;
                int attr = d1 == 3 ? 0x1C : d1 == 4 ? 0x12 : d1 == 5 ? 0x11 : d1 == 7 ? 0x1000 : 0;
                e.Set(cluster, attr, d2);
                changed.Add((cluster, attr));
            }
            Changed(d, e, changed);
        }

        /// <summary>An alarm from a sensor in a zone of the armed mode: zone and mode trigger reports.</summary>
        void SecurityZoneTriggered(Device d, Endpoint ep, int alarm)
        {
            int mode = Int(Sec["ModeUsing"]);
            var zone = (Sec["Zones"] as JObject ?? new JObject()).Properties()
                .FirstOrDefault(z => ((JArray)z.Value).Any(m => (string)m["MacAddr"] == d.Mac && Int(m["Epoint"]) == ep.Epoint && Int(m["IsBypass"]) == 0));
            if (zone == null || alarm == 0) return;
            int zoneId = int.Parse(zone.Name);
            // zones 1 (24 hours) and 2 (24 hours, silent) watch around the clock; 3 (entrance), 4 (interior)
            // and 5 (perimeter) while a mode is armed, the interior only while away
            if (zoneId > 2 && (mode == 0 || (mode == 1 && zoneId == 4))) return;
            Report("Security/ZoneTriggerReport", Message(0, 4100, new JObject { ["ZoneId"] = zoneId, ["ForceToWithdraw"] = 0, ["MacAddr"] = d.Mac, ["Epoint"] = ep.Epoint, ["ZoneStatus"] = alarm }));
            RunZoneActions(Math.Min(zoneId, 3));
            if (mode != 0)
                Report("Security/ModeTriggerReport", Message(0, 4101, new JObject
                {
                    ["ModeId"] = mode, ["ModeName"] = ModeName(mode), ["ZoneId"] = zoneId, ["ForceToWithdraw"] = 0, ["MacAddr"] = d.Mac,
                    ["Epoint"] = ep.Epoint, ["DeviceName"] = ep.Name, ["ZoneStatus"] = alarm, ["PushTarget"] = new JArray()
                }));
        }

        /// <summary>The alarm actions of a zone: devices carry out their tasks, scenes open.</summary>
        void RunZoneActions(int type)
        {
            foreach (var a in ((Sec["ZoneActions"] as JObject)?[type.ToString()] as JArray ?? new JArray()).ToList())
            {
                if (Int(a["Type"]) == 1) OpenScene(Int(a["ScenesId"]), 0);
                else foreach (JObject t in a["TaskList"] ?? new JArray()) RunTask((string)a["DeviceAddr"], Int(a["Epoint"]), t);
            }
        }

        /// <summary>A user enrolled on (or removed from) a door lock by hand, reported as the lock's programming event.</summary>
        public void LockUser(Device d, Endpoint e, int type, int id, bool remove, string pin = null)
        {
            e.Users.RemoveAll(u => Int(u["UserId"]) == id);
            if (!remove) e.Users.Add(new JObject { ["UserId"] = id, ["UserType"] = type, ["PIN"] = pin });
            Report("DoorLock/DoorLockProgrammingEventNotificationCommand", Head(Message(0x101, 0x21, new JObject
            {
                ["UserID"] = id, ["UserType"] = type, ["UserStatus"] = remove ? 0 : 1, ["ProgramEventSoure"] = type, ["ProgramEventCode"] = remove ? 3 : 2,
                ["PIN"] = 0, ["ZigbeeLocalTime"] = DateTimeOffset.Now.ToUnixTimeSeconds()
            }), d, e));
            Save();
        }

        /// <summary>A door lock's alarm (cluster 0x101: 0 jammed ... 0xD8 locked from inside; cluster 1, 0x10: low battery), as the lock reports it.</summary>
        public void LockAlarm(Device d, Endpoint e, int cluster, int code)
        {
            Report("Alarms/SendAlarmInform", Head(Message(9, 0, new JObject { ["Clusterid"] = cluster, ["AlarmCode"] = code }), d, e));
        }

        /// <summary>A node goes off line or comes back.</summary>
        public void Online(Device d, int online)
        {
            d.IsOnline = online;
            foreach (var e in d.Endpoints) Report("OnlineStatusChange_Respon", Head(Message(0, 0, new JObject { ["IsOnline"] = online }), d, e));
            Save();
        }

        static string ModeName(int mode) => mode == 1 ? "AtHome" : mode == 2 ? "AwayHome" : "";

        /// <summary>The door lock reports who opened or locked it.</summary>
        void DoorLockEvent(Device d, Endpoint e, int code, int source = 0)
        {
            Report("DoorLock/DoorLockOperatingEventNotificationCommand", Head(Message(0x101, 0x20, new JObject
            {
                ["UserID"] = 0, ["OperationEventSoure"] = source, ["OperationEventCode"] = code, ["PIN"] = 0, ["ZigbeeLocalTime"] = DateTimeOffset.Now.ToUnixTimeSeconds()
            }), d, e));
        }

        void RegisterFeatures()
        {
            // ---- scenes ----
            On("Scene/GetNewId", r =>
            {
                int id = S.Scenes.Count == 0 ? 1 : S.Scenes.Max(s => (int)s["ScenesId"]) + 1;
                var name = ((string)r.Data["ScenesName"] ?? "").TrimEnd('\0');
                S.Scenes.Add(new JObject { ["ScenesId"] = id, ["ScenesName"] = name, ["IsOpen"] = 0, ["DeviceList"] = new JArray() });
                r.Reply("Scene/GetNewId_Respon", new JObject { ["NewScenesId"] = id, ["ScenesName"] = name });
            });
            On("Scene/GetAllInfo", r =>
            {
                if (S.Scenes.Count == 0) r.Reply("Scene/GetAllInfo_Respon", new JObject { ["ScenesSum"] = 0, ["ScenesNum"] = 0 });
                int n = 0;
                foreach (var s in S.Scenes)
                    r.Reply("Scene/GetAllInfo_Respon", new JObject
                    {
                        ["ScenesSum"] = S.Scenes.Count, ["ScenesNum"] = ++n, ["ScenesId"] = s["ScenesId"], ["IsOpen"] = s["IsOpen"],
                        ["ScenesName"] = s["ScenesName"], ["DeviceSum"] = ((JArray)s["DeviceList"]).Count, ["DeviceList"] = s["DeviceList"]
                    });
            });
            On("Scene/GetInfo", r => r.Reply("Scene/GetInfo_Respon", new JObject
            {
                ["ScenesSum"] = S.Scenes.Count,
                ["ScenesList"] = new JArray(S.Scenes.Select(s => new JObject { ["ScenesId"] = s["ScenesId"], ["ScenesName"] = s["ScenesName"], ["IsOpen"] = s["IsOpen"] })),
            }));
            On("Scene/GetDeviceList", r =>
            {
                var s = Scene(Int(r.Data["ScenesId"]));
                if (s == null) { r.Reply("Error_Respon", new JObject { ["Error"] = 3 }); return; }
                r.Reply("Scene/GetDeviceList_Respon", new JObject
                {
                    ["ScenesId"] = s["ScenesId"], ["ScenesName"] = s["ScenesName"], ["IsOpen"] = s["IsOpen"],
                    ["DeviceSum"] = ((JArray)s["DeviceList"]).Count, ["DeviceList"] = s["DeviceList"]
                });
            });
            On("Scene/AddMember", r =>
            {
                var s = Scene(Int(r.Data["ScenesId"]));
                var m = (JObject)r.Data.DeepClone();
                m.Remove("ScenesId");
                if (s != null)
                {
                    var list = (JArray)s["DeviceList"];
                    foreach (var old in list.Where(x => SameMember((JObject)x, m)).ToList()) old.Remove();
                    list.Add(m);
                }
                var reply = (JObject)r.Data.DeepClone();
                reply["Result"] = s == null ? 0 : 1;
                r.Reply("Scene/AddMember_Respon", reply);
            });
            On("Scene/RemoveMember", r =>
            {
                var s = Scene(Int(r.Data["ScenesId"]));
                var removed = new JArray();
                foreach (JObject m in r.Data["DeviceList"] as JArray ?? new JArray())
                {
                    var hits = s == null ? new List<JToken>() : ((JArray)s["DeviceList"]).Where(x => SameMember((JObject)x, m)).ToList();
                    foreach (var h in hits) h.Remove();
                    var item = (JObject)m.DeepClone();
                    item["RemoveResult"] = hits.Count > 0 ? 0 : 1;
                    removed.Add(item);
                }
                r.Reply("Scene/RemoveMember_Respon", new JObject { ["ScenesId"] = r.Data["ScenesId"], ["Result"] = s == null ? 1 : 0, ["RemoveList"] = removed });
            });
            On("Scene/Rename", r =>
            {
                var s = Scene(Int(r.Data["ScenesId"]));
                if (s != null) s["ScenesName"] = ((string)r.Data["ScenesName"] ?? "").TrimEnd('\0');
                r.Reply("Scene/Rename_Respon", new JObject { ["ScenesId"] = r.Data["ScenesId"], ["ScenesName"] = s?["ScenesName"], ["Result"] = s == null ? 0 : 1 });
            });
            On("Scene/Remove", r =>
            {
                var s = Scene(Int(r.Data["ScenesId"]));
                if (s != null) S.Scenes.Remove(s);
                r.Reply("Scene/Remove_Respon", new JObject { ["ScenesId"] = r.Data["ScenesId"], ["Result"] = s == null ? 2 : 1 });   // 2: no such scene
            });
            On("Scene/Open", r =>
            {
                int id = Int(r.Data["ScenesId"]), delay = Int(r.Data["DelayTime"]);
                var s = Scene(id);
                r.Reply("Scene/Open_Respon", new JObject { ["ScenesId"] = id, ["DelayTime"] = delay, ["Result"] = s == null ? 0 : 1 });
                if (s != null) OpenScene(id, delay);
            });
            On("Scene/CatDelayScene", r => r.Reply("Scene/CatDelayScene_Respon", new JObject
            {
                ["DelayScenesList"] = new JArray(delayedScenes.Select(x => new JObject
                {
                    ["ScenesId"] = x.Key, ["DelayTime"] = x.Value.delay, ["RemainTime"] = Math.Max(0, (int)(x.Value.at - DateTime.Now).TotalSeconds)
                })),
            }));

            // ---- logic ----
            On("Logic/AddLogic", r =>
            {
                var l = (JObject)r.Data.DeepClone();
                // a device action's tasks come as "taskList" and are kept (and read back) as "TaskList"
                foreach (var a in (l["Actions"] as JArray ?? new JArray()).OfType<JObject>().Where(a => a["taskList"] != null))
                {
                    a["TaskList"] = a["taskList"];
                    a.Remove("taskList");
                }
                int id = Int(l["LogicId"]);
                var old = id == 0 ? null : Logic(id);
                if (old != null) S.Logics.Remove(old);
                else l["LogicId"] = S.Logics.Count == 0 ? 1 : S.Logics.Max(x => (int)x["LogicId"]) + 1;
                S.Logics.Add(l);
                r.Reply("Logic/AddLogic_Respon", l);
            });
            On("Logic/GetLogicList", r => r.Reply("Logic/GetLogicList_Respon", new JObject
            {
                ["LogicList"] = new JArray(S.Logics.Where(l => r.Data["LogicType"] == null || Int(l["LogicType"]) == Int(r.Data["LogicType"]))
                    .Select(l => new JObject { ["LogicId"] = l["LogicId"], ["LogicName"] = l["LogicName"], ["IsEnable"] = l["IsEnable"] })),
            }));
            On("Logic/GetLogicInfo", r =>
            {
                var l = Logic(Int(r.Data["LogicId"]));
                if (l == null) r.Reply("Error_Respon", new JObject { ["Error"] = 3 });
                else r.Reply("Logic/GetLogicInfo_Respon", l);
            });
            On("Logic/GetAllLogicListInfo", r =>
            {
                foreach (var l in S.Logics.Where(l => r.Data["LogicType"] == null || Int(l["LogicType"]) == Int(r.Data["LogicType"])))
                    r.Reply("Logic/GetAllLogicListInfo_Respon", l);
            });
            On("Logic/DelLogic", r =>
            {
                var l = Logic(Int(r.Data["LogicId"]));
                if (l != null) S.Logics.Remove(l);
                r.Reply("Logic/DelLogic_Respon", new JObject { ["LogicId"] = r.Data["LogicId"], ["Result"] = l == null ? 1 : 0 });
            });
            On("Logic/ReviseAttribute", r =>
            {
                var l = Logic(Int(r.Data["LogicId"]));
                if (l != null) foreach (var p in r.Data.Properties()) l[p.Name] = p.Value;
                r.Reply("Logic/ReviseAttribute_Respon", new JObject { ["LogicId"] = r.Data["LogicId"], ["Result"] = l == null ? 1 : 0 });
            });
            On("Logic/SetSite", r => { Sec["Site"] = r.Data; r.Reply("Logic/SetSite_Respon", new JObject { ["Result"] = 0 }); });

            // ---- bindings (a key or panel endpoint controls other endpoints) ----
            JObject BindOf(Request r, JObject b) => new JObject
            {
                ["DeviceAddr"] = r.Addr, ["Epoint"] = r.Ep, ["BindType"] = Int(b["BindType"]), ["BindCluster"] = Int(b["BindCluster"]),
                ["BindMacAddr"] = b["BindMacAddr"] ?? "", ["BindEpoint"] = Int(b["BindEpoint"]), ["BindScenesId"] = Int(b["BindScenesId"]),
            };
            bool SameBind(JObject a, JObject b) => JToken.DeepEquals(a, b);
            JObject Strip(JObject b) { var c = (JObject)b.DeepClone(); c.Remove("DeviceAddr"); c.Remove("Epoint"); return c; }
            void AddBinds(Request r, IEnumerable<JObject> binds, string topic)
            {
                var list = new JArray();
                foreach (var b in binds)
                {
                    if (!S.Binds.Any(x => SameBind(x, b))) S.Binds.Add(b);
                    var item = Strip(b);
                    item["Result"] = 0;
                    list.Add(item);
                }
                r.Reply(topic, new JObject { ["DeviceAddr"] = r.Addr, ["Epoint"] = r.Ep, ["BindName"] = r.Data["BindName"], ["Result"] = 0, ["BindList"] = list });
            }
            On("Bind/SetBind", r => AddBinds(r, (r.Data["BindList"] as JArray ?? new JArray()).Select(b => BindOf(r, (JObject)b)), "Bind/SetBind_Respon"));
            On("Bind/SetSingleBind", r => AddBinds(r, (r.Data["BindClusterList"] as JArray ?? new JArray()).Select(c =>
            {
                var b = (JObject)r.Data.DeepClone(); b["BindCluster"] = c; return BindOf(r, b);
            }), "Bind/SetSingleBind_Respon"));
            On("Bind/GetDeviceBind", r => r.Reply("Bind/GetDeviceBind_Respon", new JObject
            {
                ["Result"] = 0, ["BindList"] = new JArray(S.Binds.Where(b => (string)b["DeviceAddr"] == r.Addr && Int(b["Epoint"]) == r.Ep).Select(Strip)),
            }));
            On("Bind/RemoveBind", r =>
            {
                var list = new JArray();
                foreach (JObject b in r.Data["RemoveBindList"] as JArray ?? new JArray())
                {
                    var key = BindOf(r, b);
                    int n = S.Binds.RemoveAll(x => SameBind(x, key));
                    var item = Strip(key);
                    item["Result"] = n > 0 ? 0 : 3;
                    list.Add(item);
                }
                r.Reply("Bind/RemoveBind_Respon", new JObject { ["DeviceAddr"] = r.Addr, ["Epoint"] = r.Ep, ["RemoveBindList"] = list });
            });
            On("Bind/SyncMsgToBindSource", r => WithDevice(r, d =>
            {
                // the bindings that name the device are written again to their sources (panels, keys):
                // Result 1 when the device or one of those sources is off line
                var sources = S.Binds.Where(b => (string)b["DeviceAddr"] == d.Mac || (string)b["BindMacAddr"] == d.Mac)
                    .Select(b => S.Devices.FirstOrDefault(x => x.Mac == (string)b["DeviceAddr"])).Where(x => x != null).Distinct().ToList();
                bool online = d.IsOnline == 1 && sources.All(x => x.IsOnline == 1);
                Broker.Log($"sync {d.Mac}: {(online ? "written to" : "can't reach")} {sources.Count} bind source(s)");
                r.Reply("Bind/SyncMsgToBindSourceRespon", new JObject { ["Result"] = online ? 0 : 1 });
            }));
            On("Bind/ClearBindInfo", r =>
            {
                // the bindings of the endpoint (a panel's key) the app names
                S.Binds.RemoveAll(b => (string)b["DeviceAddr"] == r.Addr && Int(b["Epoint"]) == r.Ep);
                r.Reply("Bind/ClearBindInfo_Respon", new JObject { ["Result"] = 0 });
            });

            // ---- security ----
            string AdminPassword() => (string)Sec["AdminPassword"] ?? "admin";
            // the app sends the admin password as a 32-byte field, NUL-padded
            string Pw(JToken t) => ((string)t ?? "").TrimEnd('\0');
            JObject Zones() => Sec["Zones"] as JObject ?? (JObject)(Sec["Zones"] = new JObject());
            JArray Users() => Sec["Users"] as JArray ?? (JArray)(Sec["Users"] = new JArray());
            int UserOf(JToken password) => Int(Users().FirstOrDefault(u => Pw(u["Password"]) == Pw(password))?["UserId"]);
            On("Security/AdminLogin", r => r.Reply("Security/AdminLogin_Respon", new JObject { ["Result"] = Pw(r.Data["Password"]) == AdminPassword() ? 0 : 1 }));
            On("Security/AdminLogOut", r => r.Reply("Security/AdminLogOut_Respon", new JObject { ["Result"] = 0 }));
            On("Security/ChangeAdminPassword", r =>
            {
                bool ok = Pw(r.Data["OldPassword"]) == AdminPassword();
                if (ok) Sec["AdminPassword"] = Pw(r.Data["Password"]);
                r.Reply("Security/ChangeAdminPassword_Respon", new JObject { ["NewPassword"] = AdminPassword(), ["Result"] = ok ? 0 : 1 });
            });
            On("Security/AdminSetNewPassword", r =>
            {
                Sec["AdminPassword"] = Pw(r.Data["Password"]);
                r.Reply("Security/AdminSetNewPassword_Respon", new JObject { ["Result"] = 0 });
            });
            On("Security/CatDelayTime", r => r.Reply("Security/CatDelayTime_Respon", new JObject { ["EntranceDelayTime"] = Int(Sec["EntranceDelayTime"]), ["GoOutDelayTime"] = Int(Sec["GoOutDelayTime"]) }));
            On("Security/SetDelayTime", r =>
            {
                Sec["EntranceDelayTime"] = Int(r.Data["EntranceDelayTime"]); Sec["GoOutDelayTime"] = Int(r.Data["GoOutDelayTime"]);
                r.Reply("Security/SetDelayTime_Respon", new JObject { ["EntranceDelayTime"] = Sec["EntranceDelayTime"], ["GoOutDelayTime"] = Sec["GoOutDelayTime"], ["Result"] = 0 });
            });
            On("Security/CatUserPassword", r => r.Reply("Security/CatUserPassword_Respon", new JObject { ["UserPasswordList"] = Users() }));
            On("Security/SetUserPassword", r =>
            {
                int id = Int(r.Data["UserId"]);
                var u = Users().FirstOrDefault(x => Int(x["UserId"]) == id) as JObject;
                if (u == null) Users().Add(u = new JObject { ["UserId"] = id, ["PassWordTips"] = "" });
                u["Password"] = r.Data["Password"];
                r.Reply("Security/SetUserPassword_Respon", new JObject { ["UserId"] = id, ["password"] = u["Password"], ["Result"] = 0 });
            });
            On("Security/AddPassWordTips", r =>
            {
                var u = Users().FirstOrDefault(x => Int(x["UserId"]) == Int(r.Data["UserId"]));
                if (u != null) u["PassWordTips"] = r.Data["PassWordTips"];
                r.Reply("Security/AddPassWordTips_Respon", new JObject { ["Result"] = u == null ? 1 : 0 });
            });
            On("Security/DelUserPassword", r =>
            {
                var u = Users().FirstOrDefault(x => Int(x["UserId"]) == Int(r.Data["UserId"]));
                u?.Remove();
                r.Reply("Security/DelUserPassword_Respon", new JObject { ["UserId"] = r.Data["UserId"], ["Result"] = u == null ? 1 : 0 });
            });
            On("Security/AddEqToZone", r =>
            {
                var zoneId = Int(r.Data["ZoneId"]).ToString();
                var zone = Zones()[zoneId] as JArray ?? (JArray)(Zones()[zoneId] = new JArray());
                var result = new JArray();
                foreach (JObject m in r.Data["DeviceList"] as JArray ?? new JArray())
                {
                    bool inOther = Zones().Properties().Any(z => z.Name != zoneId && ((JArray)z.Value).Any(x => (string)x["MacAddr"] == (string)m["MacAddr"] && Int(x["Epoint"]) == Int(m["Epoint"])));
                    if (!inOther && !zone.Any(x => (string)x["MacAddr"] == (string)m["MacAddr"] && Int(x["Epoint"]) == Int(m["Epoint"])))
                        zone.Add(new JObject { ["MacAddr"] = m["MacAddr"], ["Epoint"] = m["Epoint"], ["MomentStatus"] = m["MomentStatus"] ?? 0, ["TriggerZoneStatus"] = m["TriggerZoneStatus"] ?? 0, ["IsBypass"] = 0 });
                    result.Add(new JObject { ["Status"] = inOther ? 1 : 0, ["MacAddr"] = m["MacAddr"], ["Epoint"] = m["Epoint"] });
                }
                r.Reply("Security/AddEqToZone_Respon", new JObject { ["ZoneId"] = Int(zoneId), ["Result"] = 0, ["DeviceList"] = result });
            });
            On("Security/RemoveEqToZone", r =>
            {
                var zone = Zones()[Int(r.Data["ZoneId"]).ToString()] as JArray ?? new JArray();
                var result = new JArray();
                foreach (JObject m in r.Data["RemoveDeviceList"] as JArray ?? new JArray())
                {
                    var hit = zone.FirstOrDefault(x => (string)x["MacAddr"] == (string)m["MacAddr"] && Int(x["Epoint"]) == Int(m["Epoint"]));
                    hit?.Remove();
                    result.Add(new JObject { ["MacAddr"] = m["MacAddr"], ["Epoint"] = m["Epoint"], ["Status"] = hit == null ? 1 : 0 });
                }
                r.Reply("Security/RemoveEqToZone_Respon", new JObject { ["ZoneId"] = r.Data["ZoneId"], ["Result"] = 0, ["RemoveDeviceList"] = result });
            });
            On("Security/GetZoneDeviceListById", r =>
            {
                int zoneId = Int(r.Data["ZoneId"]);
                var zone = Zones()[zoneId.ToString()] as JArray ?? new JArray();
                r.Reply("Security/GetZoneDeviceListById_Respon", new JObject { ["ZoneId"] = zoneId, ["ZoneName"] = "", ["IsDisablePushMessage"] = Int(Sec["DisablePush" + zoneId]), ["Result"] = 0, ["DeviceList"] = zone });
            });
            On("Security/EqByPass", r =>
            {
                var m = Zones().Properties().SelectMany(z => (JArray)z.Value).FirstOrDefault(x => (string)x["MacAddr"] == (string)r.Data["MacAddr"] && Int(x["Epoint"]) == Int(r.Data["Epoint"]));
                if (m != null) m["IsBypass"] = Int(r.Data["IsByPass"] ?? r.Data["IsBypass"]);
                r.Reply("Security/EqByPass_Respon", new JObject { ["ZoneId"] = r.Data["ZoneId"], ["MacAddr"] = r.Data["MacAddr"], ["Epoint"] = r.Data["Epoint"], ["Result"] = m == null ? 1 : 0 });
            });
            On("Security/DisablePushMessage", r =>
            {
                Sec["DisablePush" + Int(r.Data["ZoneType"])] = Int(r.Data["IsDisablePushMessage"]);
                r.Reply("Security/DisablePushMessage_Respon", new JObject { ["ZoneType"] = r.Data["ZoneType"], ["IsDisablePushMessage"] = r.Data["IsDisablePushMessage"], ["Result"] = 0 });
            });
            // alarm actions: ActionType 1-3 (zones above 3 share 3); Type 0 a device's tasks, 1 a scene
            JArray ZoneActions(int type) => (Sec["ZoneActions"] as JObject ?? (JObject)(Sec["ZoneActions"] = new JObject()))[type.ToString()] as JArray
                ?? (JArray)(Sec["ZoneActions"][type.ToString()] = new JArray());
            bool SameAction(JToken a, JToken b) => Int(a["Type"]) == Int(b["Type"]) && (Int(a["Type"]) == 1 ? Int(a["ScenesId"]) == Int(b["ScenesId"])
                : (string)a["DeviceAddr"] == (string)b["DeviceAddr"] && Int(a["Epoint"]) == Int(b["Epoint"]));
            JObject ActionsOf(int type) => new JObject { ["ActionType"] = type, ["Result"] = 0, ["IsDisablePushMessage"] = Int(Sec["DisablePush" + type]), ["Actions"] = new JArray(ZoneActions(type).Select(SceneNamed)) };
            On("Security/AddZoneAction", r =>
            {
                int type = Int(r.Data["ActionType"]);
                var result = new JArray();
                foreach (JObject a in r.Data["Actions"] as JArray ?? new JArray())
                {
                    var kept = Int(a["Type"]) == 2 ? PushTargets(ZoneActions(type), a, true) : a;
                    foreach (var old in ZoneActions(type).Where(x => SameAction(x, a)).ToList()) old.Remove();
                    ZoneActions(type).Add(kept);
                    result.Add(new JObject { ["Type"] = a["Type"]?.ToString() ?? "0", ["DeviceAddr"] = a["DeviceAddr"], ["Epoint"] = Int(a["Epoint"]), ["ScenesId"] = Int(a["ScenesId"]), ["Status"] = "0" });
                }
                r.Reply("Security/AddZoneAction_Respon", new JObject { ["ActionType"] = type, ["Result"] = 0, ["Actions"] = result });
            });
            On("Security/DelZoneAction", r =>
            {
                int type = Int(r.Data["ActionType"]);
                var result = new JArray();
                foreach (JObject a in r.Data["Actions"] as JArray ?? new JArray())
                {
                    var rest = Int(a["Type"]) == 2 ? PushTargets(ZoneActions(type), a, false) : null;
                    var hits = ZoneActions(type).Where(x => SameAction(x, a)).ToList();
                    hits.ForEach(h => h.Remove());
                    if (rest != null) ZoneActions(type).Add(rest);
                    result.Add(new JObject { ["Type"] = Int(a["Type"]), ["DeviceAddr"] = a["DeviceAddr"], ["Epoint"] = Int(a["Epoint"]), ["ScenesId"] = Int(a["ScenesId"]), ["Status"] = hits.Count > 0 ? 0 : 1 });
                }
                r.Reply("Security/DelZoneAction_Respon", new JObject { ["ActionType"] = type, ["Result"] = 0, ["Actions"] = result });
            });
            On("Security/AddPushNumberNote", r =>
            {
                // a note (a name) for one of the push numbers (the duress contacts of ActionType 253)
                int type = Int(r.Data["ActionType"]);
                var target = ZoneActions(type).Where(a => Int(a["Type"]) == 2).SelectMany(a => a["PushTarget"] as JArray ?? new JArray())
                    .FirstOrDefault(t => (string)t["PushNumber"] == (string)r.Data["PushNumber"]);
                if (target != null) target["PushNumberNote"] = r.Data["PushNumberNote"];
                r.Reply("Security/AddPushNumberNote_Respon", new JObject { ["ActionType"] = type, ["Result"] = target == null ? 1 : 0 });
            });
            On("Security/CatZoneAction", r => r.Reply("Security/CatZoneAction_Respon", ActionsOf(Int(r.Data["ActionType"]))));
            On("Security/ActionTest", r => { RunZoneActions(Int(r.Data["ActionType"])); r.Reply("Security/ActionTest_Respon", new JObject { ["Result"] = 0 }); });
            On("Security/GetSecurityInfo", r =>
            {
                // zones 1-5, alarm actions 1-3 and the mode in force: nine answers
                for (int z = 1; z <= 5; z++)
                    r.Reply("Security/GetZoneDeviceList_Respon", new JObject { ["ZoneId"] = z, ["ZoneName"] = "", ["IsDisablePushMessage"] = Int(Sec["DisablePush" + z]), ["Result"] = 0, ["DeviceList"] = Zones()[z.ToString()] ?? new JArray() });
                for (int t = 1; t <= 3; t++) r.Reply("Security/GetZoneAction_Respon", ActionsOf(t));
                int mode = Int(Sec["ModeUsing"]);
                r.Reply("Security/GetCurrentMode_Respon", new JObject { ["ModeId"] = mode, ["ModeName"] = ModeName(mode), ["Setting"] = Int(Sec["Setting"]), ["Result"] = mode == 0 ? 1 : 0 });
            });
            On("Security/GetModeUsing", r =>
            {
                int mode = Int(Sec["ModeUsing"]);
                r.Reply("Security/GetModeUsing_Respon", new JObject { ["ModeId"] = mode, ["ModeName"] = ModeName(mode), ["Setting"] = Int(Sec["Setting"]), ["Result"] = mode == 0 ? 1 : 0 });
            });
            On("Security/EnableMode", r =>
            {
                int mode = Int(r.Data["ModeId"]);
                bool busy = Int(Sec["ModeUsing"]) != 0 && Int(Sec["ModeUsing"]) != mode;
                // 2: the user password (one of users 1-5) is wrong; 4: another mode is armed
                bool wrong = UserOf(r.Data["UserPassword"]) == 0;
                if (!busy && !wrong) { Sec["ModeUsing"] = mode; Sec["Setting"] = Int(r.Data["Setting"]); }
                var data = new JObject { ["ModeId"] = mode, ["ModeName"] = ModeName(mode), ["Setting"] = Int(r.Data["Setting"]), ["ModeIdBeUsing"] = Int(Sec["ModeUsing"]), ["Result"] = wrong ? 2 : busy ? 4 : 0 };
                // EnOrWithdrawSucceedReport is for arming by a logic or a panel (OperationWay 0, 1), not for the app's own request
                Report("Security/EnableMode_Respon", Message(0, 4012, data));
            });
            On("Security/WithdrawMode", r =>
            {
                int mode = Int(Sec["ModeUsing"]), user = UserOf(r.Data["UserPassword"]);
                // 2: the user password is wrong
                if (user == 0) { Report("Security/WithdrawMode_Respon", Message(0, 4013, new JObject { ["ModeId"] = mode, ["ModeName"] = ModeName(mode), ["PasswordType"] = 0, ["Result"] = 2 })); return; }
                Sec["ModeUsing"] = 0;
                Report("Security/WithdrawMode_Respon", Message(0, 4013, new JObject { ["ModeId"] = mode, ["ModeName"] = ModeName(mode), ["PasswordType"] = user, ["Result"] = 0 }));
            });

            // ---- pass-through to a device's own protocol (hex: length, command little-endian, ...) ----
            var lockKeys = new Dictionary<string, int>();
            string LittleEndian(int v) { var h = v.ToString("X8"); return h.Substring(6, 2) + h.Substring(4, 2) + h.Substring(2, 2) + h.Substring(0, 2); }
            On("ClientDataPassthrough", r => WithDevice(r, d =>
            {
                var pass = (string)r.Data["PassData"] ?? "";
                if (pass.Length < 6 || AcModule(r, d, pass)) return;
                string cmd = pass.Substring(2, 4);
                var lockEp = d.Endpoints.FirstOrDefault(e => e.Device_ID == 10);
                void Answer(string hex) => r.Reply("ZbDataPassthrough", new JObject { ["PassData"] = hex }, null, new JObject { ["DeviceAddr"] = d.Mac, ["Epoint"] = r.Ep });
                if (DeviceSetting(d, pass, Answer, lockKeys)) return;
                if (cmd == "5104" && lockEp != null)
                {
                    // door-lock users (0x0451 -> 0x0452): one page, each user as 4 hex digits (id middle, id low, type, id high)
                    var users = string.Concat(lockEp.Users.Select(u =>
                    {
                        int id = Int(u["UserId"]), type = Int(u["UserType"]);
                        return $"{(id >> 4) & 0xF:X}{id & 0xF:X}{type & 0xF:X}{(id >> 8) & 0xF:X}";
                    }));
                    Answer((7 + users.Length / 2).ToString("X2") + "5204" + pass.Substring(6, 4) + "00" + "01" + "01" + users);
                    return;
                }
                string data = pass.Length > 10 ? pass.Substring(10) : "";
                if (cmd == "6004" && lockEp != null)
                {
                    // key for the next password (0x0460 -> 0x0461): key type, then key + 0x190605, 4 bytes little-endian
                    lockKeys[d.Mac] = new Random().Next(1, 0xFFFF);
                    Answer("0A" + "6104" + "0401" + data.PadLeft(2, '0').Substring(0, 2) + LittleEndian(lockKeys[d.Mac] + 0x190605));
                    return;
                }
                // a password sent with the key: ((password as hex) ^ key) + 0x190605, little-endian; one of the lock users' PINs
                bool PinOk() => data.Length >= 8 && lockKeys.TryGetValue(d.Mac, out int key)
                    && lockEp.Users.Any(u => u["PIN"] != null && Convert.ToInt32((string)u["PIN"], 16) == ((Convert.ToInt32(LittleEndian(Convert.ToInt32(data.Substring(0, 8), 16)), 16) - 0x190605) ^ key));
                if (cmd == "5304" && lockEp != null)
                {
                    // verify a password (0x0453 -> 0x0454): 0 right, 1 wrong
                    Answer("06" + "5404" + "0401" + (PinOk() ? "00" : "01"));
                    return;
                }
                if (cmd == "5504" && lockEp != null)
                {
                    // the volume (0x0455), kept on the lock (0xFC01/0x55, 50 at first): AA reads it (0x0456 -> "eb" when silent,
                    // else the volume in hex, then the volume); EB sets it silent, another value sets that volume (default answer below)
                    int volume = lockEp.Has(0xFC01, 0x55) ? lockEp.Get(0xFC01, 0x55) : 50;
                    if (data.StartsWith("AA")) { Answer("07" + "5604" + "0401" + (volume == 0 ? "eb" : volume.ToString("x2")) + volume.ToString("X2")); return; }
                    if (data.Length >= 2) lockEp.Set(0xFC01, 0x55, data.StartsWith("EB") ? 0 : Convert.ToInt32(data.Substring(0, 2), 16));
                }
                if (cmd == "5704" && lockEp != null && data.StartsWith("10"))
                {
                    // normally-open mode (0x0457 -> 0x0458): 10 on, 11 off; 12/13 set it
                    Answer("06" + "5804" + "0401" + (lockEp.Get(0xFC01, 0x57) == 1 ? "10" : "11"));
                    return;
                }
                if (cmd == "0300" && pass.Length >= 12)
                {
                    // a panel's key functions (0x0003 -> 0x0004), level at byte 5: level 1 the functions (1 key mode, 3 indicator ring,
                    // 4 border light); level 2 the asked function (the key mode when none is named) and its modes (1 scene, 100 on/off,
                    // 200 dimming, 300 curtain); level 3 the asked function and mode (on/off when none is named) and the mode's kinds
                    string level = pass.Substring(10, 2), asked = pass.Length >= 16 ? pass.Substring(12, 4) : "0100", mode = pass.Length >= 20 ? pass.Substring(16, 4) : "6400";
                    int m = Convert.ToInt32(mode.Substring(2, 2) + mode.Substring(0, 2), 16);
                    string values = level == "01" ? "010003000400" : level == "02" ? asked + "0100" + "6400" + "C800" + "2C01"
                        : asked + mode + string.Concat(Enumerable.Range(m, m == 100 ? 3 : m == 200 ? 6 : m == 300 ? 5 : 0).Select(k => LittleEndian(k).Substring(0, 4)));
                    Answer((5 + values.Length / 2).ToString("X2") + "0400" + "0001" + level + values);
                    return;
                }
                // a panel's settings, kept on its first endpoint (cluster 0xFC01): key colours (0x0401 set, 0x0404 -> 0x0405), indicator and
                // backlight levels (0x0402, 0x0406 -> 0x0407), energy saving (0x0403, 0x0408 -> 0x0409), vibration (0x0800, 0x0801 -> 0x0802);
                // a set gets the default answer below
                var panel = d.Endpoints[0];
                int Hex(int at, int len) => Convert.ToInt32(pass.Substring(at, len), 16);
                int Kept(int attr, int def) => panel.Has(0xFC01, attr) ? panel.Get(0xFC01, attr) : def;
                void Keep(int attr, int v) => panel.Set(0xFC01, attr, v);
                void PanelAnswer(string command, string values) => Answer((4 + values.Length / 2).ToString("X2") + command + "0101" + values);
                if (cmd == "0104" && pass.Length >= 26)
                    for (int k = 1; k <= 16; k++)
                        if (((Hex(12, 2) << 8 | Hex(10, 2)) >> (k - 1) & 1) == 1) { Keep(0x4040 + k, Hex(14, 6)); Keep(0x4050 + k, Hex(20, 6)); }
                if (cmd == "0404" && pass.Length >= 12)
                {
                    int k = Hex(10, 2);
                    PanelAnswer("0504", pass.Substring(10, 2) + Kept(0x4040 + k, 0xFFFFFF).ToString("X6") + Kept(0x4050 + k, 0).ToString("X6"));
                    return;
                }
                if (cmd == "0204" && pass.Length >= 14) { Keep(0x4061, Hex(10, 2)); Keep(0x4062, Hex(12, 2)); }
                if (cmd == "0604") { PanelAnswer("0704", Kept(0x4061, 100).ToString("X2") + Kept(0x4062, 100).ToString("X2")); return; }
                if (cmd == "0304" && pass.Length >= 18) { Keep(0x4081, Hex(10, 2)); Keep(0x4082, Hex(14, 2) << 8 | Hex(12, 2)); Keep(0x4083, Hex(16, 2)); }
                if (cmd == "0804")
                {
                    int time = Kept(0x4082, 60);
                    PanelAnswer("0904", Kept(0x4081, 0).ToString("X2") + (time & 0xFF).ToString("X2") + (time >> 8).ToString("X2") + Kept(0x4083, 20).ToString("X2"));
                    return;
                }
                if (cmd == "0008" && pass.Length >= 18) { Keep(0x8011, Hex(10, 2)); Keep(0x8012, Hex(12, 2)); Keep(0x8013, Hex(16, 2) << 8 | Hex(14, 2)); }
                if (cmd == "0108") { PanelAnswer("0208", Kept(0x8011, 1).ToString("X2") + Kept(0x8012, 1).ToString("X2") + Kept(0x8013, 20).ToString("X4")); return; }
                if (cmd == "5704" && lockEp != null) lockEp.Set(0xFC01, 0x57, data.StartsWith("12") ? 1 : 0);
                bool unlock = cmd == "6204" && lockEp != null, ok = unlock && PinOk();
                // any other command: the device's default answer (0x0002) naming the command, status 0 (a remote unlock with a wrong password: 1)
                Answer("07" + "0200" + "0000" + cmd + (unlock && !ok ? "01" : "00"));
                // a remote unlock (0x0462): the lock opens and reports it (source 1 remote; code 2 unlock, 5 wrong password)
                if (ok)
                {
                    lockEp.Set(0x101, 0, 2);
                    Changed(d, lockEp, new List<(int, int)> { (0x101, 0) });
                    // the lock locks itself again after a few seconds
                    Task.Delay(5000).ContinueWith(_ => { lock (sync) { lockEp.Set(0x101, 0, 1); Changed(d, lockEp, new List<(int, int)> { (0x101, 0) }); } Save(); });
                }
                if (unlock) DoorLockEvent(d, lockEp, ok ? 2 : 5, 1);
            }));

            // ---- files the app keeps on the gateway ----
            string pendingFile = null, downloadFile = null;
            On("FileTransfer/CreateDir", r => r.Reply("FileTransfer/CreateDir_Respon", new JObject { ["Result"] = 0, ["Path"] = r.Data["path"] ?? r.Data["Path"] }));
            On("FileTransfer/CreateFile", r =>
            {
                pendingFile = Path((string)r.Data["FilePath"], (string)r.Data["FileName"]);
                S.Files[pendingFile] = "";
                r.Reply("FileTransfer/CreateFile_Respon", new JObject { ["Result"] = 0 });
            });
            On("FileTransfer/SendFile", r =>
            {
                // frame: FE 00 00 00 00 finish lenLo lenHi data...
                var raw = r.Raw;
                int len = raw[6] | raw[7] << 8;
                if (pendingFile != null)
                {
                    var have = Convert.FromBase64String(S.Files[pendingFile]);
                    S.Files[pendingFile] = Convert.ToBase64String(have.Concat(raw.Skip(8).Take(len)).ToArray());
                    if (raw[5] == 1) pendingFile = null;
                }
                r.Reply("FileTransfer/SendFile_Respon", new JObject { ["Result"] = 0 });
            });
            On("FileTransfer/lsDir", r =>
            {
                var dir = ((string)r.Data["FilePath"] ?? "/etc/renvetoDat").TrimEnd('/') + "/";
                r.Reply("FileTransfer/lsDir_Respon", new JObject
                {
                    ["Result"] = 0,
                    ["Dir"] = new JArray(S.Files.Where(f => f.Key.StartsWith(dir) && !f.Key.Substring(dir.Length).Contains('/'))
                        .Select(f => new JObject { ["File"] = f.Key.Substring(dir.Length), ["FileSize"] = Convert.FromBase64String(f.Value).Length, ["LastModifyTime"] = 0 })),
                });
            });
            On("FileTransfer/GetFileInfo", r =>
            {
                var p = Path((string)r.Data["FilePath"], (string)r.Data["FileName"]);
                bool has = S.Files.TryGetValue(p, out var c);
                r.Reply("FileTransfer/GetFileInfo_Respon", new JObject { ["Result"] = has ? 0 : 1, ["File"] = r.Data["FileName"], ["FileSize"] = has ? Convert.FromBase64String(c).Length : 0, ["LastModifyTime"] = 0 });
            });
            On("FileTransfer/SetDownloadFile", r =>
            {
                downloadFile = Path((string)r.Data["FilePath"], (string)r.Data["FileName"]);
                bool has = S.Files.ContainsKey(downloadFile);
                r.Reply("FileTransfer/SetDownloadFile_Respon", new JObject { ["Result"] = has ? 0 : 1 });
                if (has) SendFileFrames(r, Convert.FromBase64String(S.Files[downloadFile]).Skip(Int(r.Data["BlockStartAddress"])).ToArray());
            });
            On("FileTransfer/DownloadFile_Respon", r => { });
            On("FileTransfer/DelFileOrDir", r =>
            {
                var p = ((string)r.Data["Path"] ?? "").TrimEnd('/');
                int n = S.Files.Keys.Where(k => k == p || k.StartsWith(p + "/")).ToList().Count(k => S.Files.Remove(k));
                r.Reply("FileTransfer/DelFileOrDir_Respon", new JObject { ["Result"] = 0, ["Path"] = p });
            });

            // ---- backup and restore of the gateway's data ----
            On("OpenZbMsComSend", r => r.Reply("OpenZbMsComSend_Respon", new JObject { ["Status"] = 0 }));
            On("GatewayAutoBackup", r =>
            {
                // AutoBackup 1 asks (answer 1: on, 0: off), 2 turns it on, 3 off
                int a = Int(r.Data["AutoBackup"]);
                if (a == 2 || a == 3) Sec["AutoBackup"] = a == 2 ? 1 : 0;
                r.Reply("GatewayAutoBackup_Respon", new JObject { ["AutoBackupStatus"] = a == 1 ? Int(Sec["AutoBackup"]) : 0 });
            });
            On("BackupGwDataFile", r =>
            {
                // The gateway's data (scenes, logic, bindings, security, stored files) goes up to the
                // address the app gives, into its backup (accepted 0, progress, done 2 or failed 1).
                r.Reply("BackupGwDataFile_Respon", new JObject { ["Status"] = 0 });
                var snap = JObject.FromObject(new { S.Scenes, S.Logics, S.Binds, S.Files, Security = Sec.DeepClone() });
                ((JObject)snap["Security"]).Remove("Backups");
                var content = Convert.ToBase64String(Encoding.UTF8.GetBytes(snap.ToString(Formatting.None)));
                r.Reply("BackupGwDataFileProgress_Respon", new JObject { ["Status"] = 0, ["BackupPercent"] = 50 });
                bool ok = Cloud(r, new JObject { ["UploadSubFileLists"] = new JArray(new JObject { ["BackupFileName"] = BackupFile, ["BackupFileContent"] = content }) }, out _);
                if (ok) r.Reply("BackupGwDataFileProgress_Respon", new JObject { ["Status"] = 0, ["BackupPercent"] = 100 });
                r.Reply("BackupGwDataFile_Respon", new JObject { ["Status"] = ok ? 2 : 1 });
            });
            On("GetDataFileList", r =>
            {
                if (r.Command != 6203)
                {
                    // 6202: does the backup hold a gateway's data file (this gateway's, or the one it replaces)
                    restoreFile = Cloud(r, new JObject { ["PageSetting"] = new JObject { ["Page"] = 1, ["PageSize"] = 500 } }, out var list)
                        ? list.SelectTokens("$..BackupFileName").Select(n => (string)n).FirstOrDefault(n => n.StartsWith("GatewayData_")) : null;
                    r.Reply("GetDataFileList_Respon", new JObject { ["Status"] = restoreFile != null ? 0 : 1 });
                    return;
                }
                // 6203: fetch the file found and restore
                r.Reply("RestoreDataFileProgress_Respon", new JObject { ["Status"] = 0, ["RestoreDataPercent"] = 10 });
                JObject snap = null;
                if (restoreFile != null && Cloud(r, new JObject { ["BackupFileName"] = restoreFile }, out var got))
                    try { snap = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String((string)got))); } catch (Exception) { }
                if (snap == null) { r.Reply("RestoreDataFileProgress_Respon", new JObject { ["Status"] = 1, ["RestoreDataPercent"] = 0 }); return; }
                r.Reply("RestoreDataFileProgress_Respon", new JObject { ["Status"] = 0, ["RestoreDataPercent"] = 60 });
                S.Scenes = snap["Scenes"].ToObject<List<JObject>>(); S.Logics = snap["Logics"].ToObject<List<JObject>>();
                S.Binds = snap["Binds"].ToObject<List<JObject>>(); S.Files = snap["Files"].ToObject<Dictionary<string, string>>();
                S.Security = (JObject)snap["Security"].DeepClone();
                r.Reply("RestoreDataFileProgress_Respon", new JObject { ["Status"] = 0, ["RestoreDataPercent"] = 100 });
                r.Reply("RestoreDataFileProgress_Respon", new JObject { ["Status"] = 2, ["RestoreDataPercent"] = 100 });
            });
            On("ZbGwOperation/SaveNVFile", r => r.Reply("ZbGwOperation/SaveNVFile_Respon", new JObject { ["Flag"] = 0 }));
            On("ZbGwOperation/RestoreNV", r => r.Reply("ZbGwOperation/RestoreNV_Respon", new JObject { ["Flag"] = 0 }));
        }

        string BackupFile => "GatewayData_" + Id + ".json";
        /// <summary>The data file that the last backup check (6202) found, which the restore (6203) fetches.</summary>
        string restoreFile;
        static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(15) };

        /// <summary>
        /// A call the gateway makes to the cloud address the app handed it (Data.url), with the app's
        /// token and backup id: true when it answers Success. A download answers the file (base64).
        /// </summary>
        bool Cloud(Request r, JObject extra, out JToken answer)
        {
            answer = null;
            var url = (string)r.Data["url"] ?? "";
            if (url == "") return false;
            var body = (JObject)r.Data.DeepClone();
            body.Remove("url");
            body["GatewayUniqueId"] = Id;
            foreach (var p in extra.Properties()) body[p.Name] = p.Value;
            try
            {
                var resp = http.PostAsync(url, new System.Net.Http.StringContent(body.ToString(Formatting.None), Encoding.UTF8, "application/json")).Result;
                var bytes = resp.Content.ReadAsByteArrayAsync().Result;
                if (!resp.IsSuccessStatusCode) return false;
                var text = Encoding.UTF8.GetString(bytes);
                JObject pack = null;
                if (text.StartsWith("{")) try { pack = JObject.Parse(text); } catch (JsonException) { }
                if (pack != null && pack["StateCode"] != null)
                {
                    answer = pack["ResponseData"];
                    if ((string)pack["StateCode"] != "Success") { Broker.Log($"cloud {url}: {pack["StateCode"]}"); return false; }
                    return true;
                }
                answer = Convert.ToBase64String(bytes);   // a file
                return true;
            }
            catch (Exception ex) { Broker.Log($"cloud {url}: {ex.Message}"); return false; }
        }

        static string Path(string dir, string name) => ((dir ?? "/etc/renvetoDat").TrimEnd('/') + "/" + (name ?? "")).TrimEnd('/');

        /// <summary>The push numbers of alarm actions (Type 2, the duress contacts of ActionType 253) are one list: numbers join it (those kept keep their notes) or leave it.</summary>
        static JObject PushTargets(JArray actions, JObject a, bool add)
        {
            var kept = actions.Where(x => Int(x["Type"]) == 2).SelectMany(x => x["PushTarget"] as JArray ?? new JArray()).ToList();
            var named = (a["PushTarget"] as JArray ?? new JArray()).ToList();
            var list = add ? kept.Concat(named.Where(t => !kept.Any(k => (string)k["PushNumber"] == (string)t["PushNumber"])))
                : kept.Where(k => !named.Any(t => (string)t["PushNumber"] == (string)k["PushNumber"]));
            return new JObject { ["Type"] = 2, ["PushTarget"] = new JArray(list.Select(t => t.DeepClone())) };
        }

        /// <summary>An alarm action as the gateway lists it: a scene (Type 1) with its name (ESName).</summary>
        JToken SceneNamed(JToken a)
        {
            if (Int(a["Type"]) != 1) return a;
            var named = a.DeepClone();
            named["ESName"] = Scene(Int(a["ScenesId"]))?["ScenesName"];
            return named;
        }

        static bool SameMember(JObject a, JObject b)
        {
            int t = Int(a["Type"]);
            if (t != Int(b["Type"])) return false;
            if (t == 0) return (string)a["DeviceAddr"] == (string)b["DeviceAddr"] && Int(a["Epoint"]) == Int(b["Epoint"]);
            if (t == 1) return Int(a["ElseScenesId"]) == Int(b["ElseScenesId"]);
            return Int(a["MemberNumber"]) == Int(b["MemberNumber"]);
        }

        void WithDevice(Request r, Action<Device> action)
        {
            var d = S.Devices.FirstOrDefault(x => x.Mac == r.Addr);
            if (d == null) { r.Reply("Error_Respon", new JObject { ["Error"] = 3 }); return; }
            action(d);
        }

        /// <summary>A stored file goes back in FileTransfer/DownloadFile frames (raw, not encrypted), 2048 bytes each.</summary>
        void SendFileFrames(Request r, byte[] content)
        {
            int i = 0;
            do
            {
                int n = Math.Min(2048, content.Length - i);
                var frame = new byte[8 + n];
                frame[0] = 0xFE; frame[5] = (byte)(i + n >= content.Length ? 1 : 0); frame[6] = (byte)(n & 0xFF); frame[7] = (byte)(n >> 8);
                Array.Copy(content, i, frame, 8, n);
                Broker.SendTo(r.ClientId, "FileTransfer/DownloadFile", frame, true);
                i += n;
            } while (i < content.Length);
        }
    }
}
