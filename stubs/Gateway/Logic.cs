// Stand-in for the ZigBee gateway: what it carries out by itself - scenes and automations (logic),
// each running its steps in order with the delays between them; a logic runs when one of its device
// conditions comes true on a device's report, or when the time of its time condition comes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace GatewayStandIn
{
    public partial class Gateway
    {
        /// <summary>Scenes waiting for their delay: scene id -> (delay, when it runs).</summary>
        readonly Dictionary<int, (int delay, DateTime at)> delayedScenes = new Dictionary<int, (int, DateTime)>();

        /// <summary>
        /// Runs a scene after its delay: its members in their order (MemberNumber), devices' tasks and
        /// other scenes, each delay step (Type 2) holding back the members after it for its DelayTime.
        /// </summary>
        void OpenScene(int id, int delay, int depth = 0)
        {
            var scene = Scene(id);
            if (scene == null || depth > 4) return;
            if (delay > 0) delayedScenes[id] = (delay, DateTime.Now.AddSeconds(delay));
            var members = ((JArray)scene["DeviceList"]).Select(m => (JObject)m.DeepClone()).OrderBy(m => Int(m["MemberNumber"])).ToList();
            Task.Run(async () =>
            {
                await Task.Delay(delay * 1000);
                lock (sync) delayedScenes.Remove(id);
                foreach (var m in members)
                {
                    if (Int(m["Type"]) == 2) { await Task.Delay(Int(m["DelayTime"]) * 1000); continue; }
                    lock (sync)
                    {
                        if (Int(m["Type"]) == 0) foreach (JObject t in m["TaskList"] ?? new JArray()) RunTask((string)m["DeviceAddr"], Int(m["Epoint"]), t);
                        else if (Int(m["Type"]) == 1) OpenScene(Int(m["ElseScenesId"]), Int(m["DelayTime"]), depth + 1);
                    }
                    Save();
                }
                lock (sync) Report("Scene/Exec_Respon", Message(0, 0x0323, new JObject { ["ScenesId"] = id }));
            });
        }

        /// <summary>Whether each device condition held at the last report (logic id/condition index): a logic runs when one comes true.</summary>
        readonly Dictionary<string, bool> conditionHeld = new Dictionary<string, bool>();

        /// <summary>
        /// A device reported attributes of a cluster (a sensor its zone status, cluster 0x500): each
        /// enabled logic with a device condition on it that has come true runs, if its other conditions
        /// allow (Relationship 0: all of them hold; 1: any one is enough).
        /// </summary>
        void LogicsOn(Device d, Endpoint ep, int cluster)
        {
            foreach (var l in S.Logics.Where(l => Int(l["IsEnable"]) == 1).ToList())
            {
                var conds = (l["Conditions"] as JArray ?? new JArray()).ToList();
                bool cameTrue = false;
                for (int i = 0; i < conds.Count; i++)
                {
                    var c = conds[i];
                    if (Int(c["Type"]) != 1 || (string)c["MacAddr"] != d.Mac || Int(c["Epoint"]) != ep.Epoint || Int(c["Cluster_ID"]) != cluster) continue;
                    string key = l["LogicId"] + "/" + i;
                    bool holds = Holds(c), held = conditionHeld.TryGetValue(key, out var h) && h;
                    conditionHeld[key] = holds;
                    cameTrue |= holds && !held;
                }
                if (cameTrue && Allowed(l)) RunLogic(l);
            }
        }

        /// <summary>Every few seconds: logics whose time condition (a clock time, DateType 0) is this minute run, once in it.</summary>
        void LogicClock()
        {
            string minute = DateTime.Now.ToString("yyyyMMddHHmm");
            foreach (var l in S.Logics.Where(l => Int(l["IsEnable"]) == 1).ToList())
            {
                string id = l["LogicId"].ToString();
                if (!(l["Conditions"] as JArray ?? new JArray()).Any(c => Int(c["Type"]) == 0 && Holds(c)) || ranInMinute.TryGetValue(id, out var m) && m == minute) continue;
                ranInMinute[id] = minute;
                if (!Allowed(l)) continue;
                RunLogic(l);
                // a logic set to run once (Repeat 0) is done
                if (Int(l["TimeAttribute"]?["Repeat"]) != 0) continue;
                l["IsEnable"] = 0;
                Save();
            }
        }
        readonly Dictionary<string, string> ranInMinute = new Dictionary<string, string>();

        /// <summary>Does a condition hold now: a device's attribute against the value (Range), a clock time, a time range, the security mode.</summary>
        bool Holds(JToken c)
        {
            var now = DateTime.Now;
            switch (Int(c["Type"]))
            {
                case 0:
                    return Int(c["DateType"]) == 0 && Int(c["StartHour"]) == now.Hour && Int(c["StartMin"]) == now.Minute;
                case 1:
                    var (_, ep) = Find((string)c["MacAddr"], Int(c["Epoint"]));
                    if (ep == null) return false;
                    int cluster = Int(c["Cluster_ID"]), d1 = Int(c["AttriButeData1"]);
                    // a sensor's condition names its zone status as attribute 1281 of the IAS zone cluster
                    int v = cluster == 0x500 ? ep.Get(0x500, 2) : ep.Get(cluster, Int(c["AttriButeId"]));
                    switch (Int(c["Range"]))
                    {
                        case 0: return v > d1;
                        case 1: return v == d1;
                        case 2: return v < d1;
                        case 5: return (v & d1) != 0;   // alarm bits set
                        case 6: return v >= d1;
                        case 7: return v <= d1;
                        case 8: return (v & d1) == 0;   // alarm bits clear
                        default: return false;
                    }
                case 5:
                    int from = Int(c["StartHour"]) * 60 + Int(c["StartMin"]), to = Int(c["StopHour"]) * 60 + Int(c["StopMin"]), m = now.Hour * 60 + now.Minute;
                    return from <= to ? m >= from && m <= to : m >= from || m <= to;
                case 6:
                    // EnOrWithdrawMode 0: the mode ModeId is armed; 1, 2: disarmed
                    return Int(c["EnOrWithdrawMode"]) == 0 ? Int(Sec["ModeUsing"]) == Int(c["ModeId"]) : Int(Sec["ModeUsing"]) == 0;
                default:
                    return false;
            }
        }

        /// <summary>Is the logic in force today (TimeAttribute.Repeat 3 days of the month, 4 days of the year, 5 weekdays) and do its other conditions allow it.</summary>
        bool Allowed(JObject l)
        {
            var t = l["TimeAttribute"] ?? new JObject();
            var today = DateTime.Today;
            int repeat = Int(t["Repeat"]), month = today.Month - 1, day = today.Day - 1;
            if (repeat == 3 && (Int(t["MonthDate"]) >> day & 1) == 0) return false;
            if (repeat == 4 && ((Int(t["SelectMonth"]) >> month & 1) == 0 || (Int(t["SelectMonDate"]?.ElementAtOrDefault(month)) >> day & 1) == 0)) return false;
            if (repeat == 5 && (Int(t["WeekDay"]) >> (((int)today.DayOfWeek + 6) % 7) & 1) == 0) return false;
            return Int(l["Relationship"]) != 0 || (l["Conditions"] as JArray ?? new JArray()).All(Holds);
        }

        /// <summary>
        /// A logic runs: its actions in order - a device's tasks (LinkType 0), a scene (2, its id in
        /// DeviceAddr), another logic enabled or disabled (4), arming or disarming (6), and delays (7)
        /// that hold back the actions after them for DelayTime seconds.
        /// </summary>
        void RunLogic(JObject l)
        {
            Broker.Log($"logic {l["LogicId"]} '{l["LogicName"]}' runs");
            Report("Logic/Execute_Respon", Message(0, 2010, new JObject { ["LogicId"] = l["LogicId"], ["LogicName"] = l["LogicName"] }));
            var actions = (l["Actions"] as JArray ?? new JArray()).Select(a => (JObject)a.DeepClone()).ToList();
            Task.Run(async () =>
            {
                foreach (var a in actions)
                {
                    int link = Int(a["LinkType"]);
                    if (link == 7) { await Task.Delay(Int(a["DelayTime"]) * 1000); continue; }
                    lock (sync)
                    {
                        if (link == 0) foreach (JObject t in a["TaskList"] ?? new JArray()) RunTask((string)a["DeviceAddr"], Int(a["Epoint"]), t);
                        else if (link == 2) OpenScene(Int(a["DeviceAddr"]), 0);
                        else if (link == 4 && Logic(Int(a["DeviceAddr"])) is JObject other) other["IsEnable"] = Int(a["EnableLogic"]);
                        else if (link == 6) ArmByLogic(Int(a["SecuritySetting"]) == 1 ? Int(a["SecurityModeId"]) : 0);
                    }
                    Save();
                }
            });
        }

        /// <summary>A logic arms a mode (1 at home, 2 away) or disarms (0), and the gateway reports it (OperationWay 0: by the gateway).</summary>
        void ArmByLogic(int mode)
        {
            int was = Int(Sec["ModeUsing"]);
            Sec["ModeUsing"] = mode;
            Report("Security/EnOrWithdrawSucceedReport", Message(0, 0, new JObject { ["EnOrWithdraw"] = mode == 0 ? 1 : 0, ["ModeId"] = mode == 0 ? was : mode, ["OperationWay"] = 0 }));
        }

        Timer logicClock;

        /// <summary>Starts the clock of the time conditions.</summary>
        void StartLogicClock()
        {
            logicClock = new Timer(_ => { lock (sync) LogicClock(); }, null, 5000, 5000);
        }
    }
}
