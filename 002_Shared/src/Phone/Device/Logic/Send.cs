/*
 * Talks to the main ZigBee gateway about logic rules and scenes, and fetches door lock users and
 * logic push settings from a cloud HTTP service. Each gateway method runs inside Task.Run and
 * follows one pattern: it subscribes a handler to a ZbGateway.MainGateWay event, sends a JObject
 * with Cluster_ID 0 and a Command code, polls every 100 ms for a few seconds until the handler has
 * stored a result, then unsubscribes and returns what it has. The HTTP side is a chain: AllMembers
 * calls ReadUserListIfon, which calls ReadUserList, which finds the current home and then calls
 * WebClientAsync or ReadUserDoorLock. The result is a list of MembershipIfon entries, one per
 * account. Zj sends a logic's push settings to the cloud through Data and HttpWebRequest on a
 * background thread, then sends the logic's attributes to the gateway through LogicControlSwitch.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.Json;
using Shared.Common;
using Shared.IO;
using Shared.Phone.UserCenter;
using ZigBee.Device;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Shared.Phone.Device.Logic
{
    /// <summary>
    /// Static and holding the dictionary extension method, so the class must stay static, top-level
    /// and non-generic for that extension to compile.
    /// </summary>
    public static class Send
    {
        //所有成员名单
        public static List<MembershipIfon> LockList = new List<MembershipIfon>();
        //当前操作锁
        public static DoorLock CurrentDoorLock = null;
        //用户信息
        public static MemberInfoRes UserMemberInfoRes = null;

        #region 没有缓存

        /// <summary>
        /// 获取全部逻辑id
        /// </summary>
        /// <param name="LogicType">0=自动化1=安防2=全部</param>
        /// <returns></returns>
        public static async Task<List<int>> GetLogicId(int LogicType)
        {
            // The whole request/reply exchange runs on a pool thread; awaiting it hands back the
            // list that the inner lambda built.
            var cts = await Task.Run(async () =>
            {
                // logicIdList, if_theme and if_number are captured by both the handler and the
                // polling loop. The handler writes them when the gateway raises its event, and the
                // loop reads them every 100 ms.
                List<int> logicIdList = new List<int>();
                bool if_theme = false;
                int if_number = -1;
                // The handler sees every message the gateway raises, not just replies to this
                // request. It keeps the first topic segment as a prefix, so a topic
                // "X/Logic/GetLogicList_Respon" gives s = "X" and matches the comparison below.
                Action<string, string> action = delegate (string topic, string data)
                {
                    string s = topic.Split('/')[0];
                    JObject jt = JObject.Parse(data);
                    if (jt == null)
                    {
                        return;
                    }
                    if (topic == s + "/Logic/GetLogicList_Respon")
                    {
                        // if_theme records that a reply arrived, even an empty one. This lets the
                        // loop stop early when the gateway reports zero logics instead of waiting
                        // the full 3 seconds.
                        if_theme = true;
                        List<Dictionary<string, string>> logicid = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(jt["Data"]["LogicList"].ToString());
                        // if_number is the count the reply announces, and the loop waits until
                        // logicIdList reaches it. For example, a reply listing 3 logics sets
                        // if_number to 3, and the loop breaks on its next tick once all three IDs
                        // are in.
                        if_number = logicid.Count;
                        if (logicid.Count == 0)
                        {
                            return;
                        }
                        foreach (Dictionary<string, string> dic in logicid)
                        {
                            // int.Parse throws FormatException if a LogicId entry isn't a whole
                            // number, and that exception leaves the handler before the remaining
                            // IDs are added.
                            int id = int.Parse(dic["LogicId"]);
                            logicIdList.Add(id);
                        }
                    }
                };
                // Without a main gateway nothing is sent and an empty list comes back, so the
                // caller gets the same result as a gateway with no logics.
                ZbGateway zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    Console.WriteLine("没有主网关");
                    return logicIdList;
                }
                // The handler is attached before the request is sent, so a reply that comes back
                // quickly is still caught.
                zbGateway.GwResDataAction += action;
                try
                {
                    // The request names the logic type from the caller inside Data; Cluster_ID 0
                    // and Command 2004 are sent as fixed values.
                    JObject jo = new JObject
                      {
                        { "Cluster_ID", 0 },
                        { "Command", 2004 },
                        {
                          "Data",
                          new JObject { { "LogicType", LogicType } }
                        }
                      };
                    zbGateway?.Send("Logic/GetLogicList", jo.ToString(), false);
                }
                catch (Exception ex)
                {
                    // Errors while sending are swallowed. The loop below then runs its full 3
                    // seconds and returns whatever arrived, which may be nothing.
                    string message = ex.Message;
                }
                DateTime dtt = DateTime.Now;//当前时间
                // This is a wall-clock wait of up to 3000 ms in 100 ms steps. The elapsed time is
                // measured with DateTime.Now, so a change to the system clock shortens or
                // lengthens it.
                while ((DateTime.Now - dtt).TotalMilliseconds < 3000)
                {
                    await Task.Delay(100);
                    // The loop ends early only after a reply has arrived and either it was empty
                    // or every ID it listed has been added.
                    if (if_theme == true && (if_number == 0 || if_number == logicIdList.Count))
                    {
                        break;
                    }
                }
                // Detaching the handler stops it from writing into this call's captured list after
                // the method has returned.
                ZbGateway.MainGateWay.GwResDataAction -= action;
                return logicIdList;
            });
            return cts;
        }
        /// <summary>
        /// 获取单个逻辑
        /// </summary>
        /// <param name="LogicId">id</param>
        /// <param name="LogicType"></param>
        /// <returns></returns>
        public static async Task<Common.Logic> GetLogic(int LogicId, int LogicType)
        {
            var cts = await Task.Run(async () =>
            {
                // logic stays null until a matching reply has been parsed, and the polling loop
                // below treats non-null as done. After a timeout, null is what the caller gets.
                Common.Logic logic = null;
                Action<string, string> action = delegate (string topic, string data)
                {
                    string s = topic.Split('/')[0];
                    JObject jt = JObject.Parse(data);
                    if (jt == null)
                    {
                        return;
                    }
                    if (topic == s + "/Logic/GetLogicInfo_Respon")
                    {
                        logic = new Common.Logic();
                        JToken data0 = jt["Data"];
                        // int.Parse on a null string throws ArgumentNullException. So a reply
                        // missing LogicId, IsEnable or Relationship stops parsing here, even
                        // though the ?. operator is used.
                        logic.LogicId = int.Parse(data0["LogicId"]?.ToString());
                        logic.IsEnable = int.Parse(data0["IsEnable"]?.ToString());
                        logic.LogicName = data0["LogicName"]?.ToString();
                        logic.Relationship = int.Parse(data0["Relationship"]?.ToString());
                        // TimeAttribute, Conditions and Accounts are each turned back into JSON
                        // text and deserialized into the shapes Common.Logic holds. Conditions and
                        // Accounts become lists of string-to-string dictionaries.
                        logic.TimeAttribute = JsonConvert.DeserializeObject<TimeAttributeObj>(data0["TimeAttribute"].ToString());
                        logic.Conditions = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(data0["Conditions"].ToString());
                        logic.Accounts = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(data0["Accounts"].ToString());
                        // Actions are first read as loose object dictionaries and then rebuilt.
                        // LinkType 0 entries get a typed List<Dictionary<string,string>> TaskList,
                        // which is the exact type AddModifyLogic casts to when it sends actions
                        // back.
                        List<Dictionary<string, object>> list = JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(data0["Actions"].ToString());
                        if (list != null)
                        {
                            foreach (var item in list)
                            {
                                Dictionary<string, object> dictionaryt = new Dictionary<string, object>();
                                List<Dictionary<string, string>> listx = new List<Dictionary<string, string>>();
                                // Only LinkType 0 is rebuilt. Every other link type is kept as the
                                // deserializer's raw dictionary, with values such as numbers left
                                // as whatever objects Json.NET produced.
                                if (item["LinkType"].ToString() == "0")
                                {
                                    dictionaryt.Add("LinkType", item["LinkType"]);
                                    dictionaryt.Add("DeviceAddr", item["DeviceAddr"]);
                                    dictionaryt.Add("Epoint", item["Epoint"]);
                                    dictionaryt.Add("Time", item["Time"]);
                                    // TaskList is turned back into text and parsed as a JArray.
                                    // Each task is reduced to its TaskType, Data1 and Data2 as
                                    // strings, and any other task keys are dropped.
                                    JArray se = JArray.Parse(item["TaskList"].ToString());
                                    foreach (var jToken in se)
                                    {
                                        Dictionary<string, string> dictionarqy = new Dictionary<string, string>();
                                        dictionarqy.Add("TaskType", jToken["TaskType"].ToString());
                                        dictionarqy.Add("Data1", jToken["Data1"].ToString());
                                        dictionarqy.Add("Data2", jToken["Data2"].ToString());
                                        listx.Add(dictionarqy);
                                    }
                                    dictionaryt.Add("TaskList", listx);
                                }
                                else
                                {
                                    dictionaryt = item;
                                }
                                // Each rebuilt action is appended to the Actions list of the new
                                // Common.Logic, in the order the reply listed them.
                                logic.Actions.Add(dictionaryt);
                            }
                        }
                    }
                };
                ZbGateway zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    Console.WriteLine("没有主网关");
                    return logic;
                }
                zbGateway.GwResDataAction += action;//事件
                try
                {
                    // The request carries both the logic ID and the logic type; Command 2002 and
                    // Cluster_ID 0 are fixed values.
                    JObject jo = new JObject
                      {
                        { "Cluster_ID", 0 },
                        { "Command", 2002 },
                        {
                          "Data",
                          new JObject
                          {
                            { "LogicId", LogicId },
                            { "LogicType", LogicType }
                          }
                        }
                      };
                    ZbGateway.MainGateWay?.Send("Logic/GetLogicInfo", jo.ToString(), false);
                }
                catch
                {
                }
                DateTime dtt = DateTime.Now;//当前时间
                // The loop waits up to 3000 ms and ends as soon as the handler has created the
                // logic object.
                while ((DateTime.Now - dtt).TotalMilliseconds < 3000)
                {
                    await Task.Delay(100);
                    if (logic != null)
                    {
                        break;
                    }
                }
                ZbGateway.MainGateWay.GwResDataAction -= action;
                return logic;
            });
            return cts;
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="LogicId">Id</param>
        /// <returns>2成功3失败</returns>
        public static async Task<int> DelLogic(int LogicId)
        {
            var cts = await Task.Run(async () =>
            {
                // 3 is both the starting value and the documented failure code. A missing gateway,
                // a timeout and a reply of 3 therefore all return 3, and the loop stops on any
                // other Result, such as 2 for success.
                int Result = 3;
                // This handler doesn't check the parsed object for null and reads Data.Result
                // directly. A reply on this topic without those keys throws inside the handler.
                Action<string, string> action = delegate (string topic, string dataleng)
                {
                    string s = topic.Split('/')[0];
                    JObject jt = JObject.Parse(dataleng);
                    if (topic == s + "/Logic/DelLogic_Respon")
                    {
                        Result = int.Parse(jt["Data"]["Result"].ToString());
                    }
                };
                ZbGateway zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    Console.WriteLine("没有主网关");
                    return Result;
                }
                // This method attaches to the gateway's Actions event, whereas GetLogicId,
                // GetLogic and the others use GwResDataAction. The unsubscribe below must use the
                // same event.
                ZbGateway.MainGateWay.Actions += action;//删除返回事件
                // Only the logic ID is sent; Command 2009 and Cluster_ID 0 are fixed values.
                JObject jo = new JObject
                {
                    { "Cluster_ID", 0 },
                    { "Command", 2009 },
                    {
                        "Data",
                        new JObject { { "LogicId", LogicId } }
                    }
                };
                //发送
                ZbGateway.MainGateWay?.Send("Logic/DelLogic", jo.ToString(), false);
                DateTime dtt = DateTime.Now;//当前时间
                // The loop waits up to 3000 ms and stops as soon as Result holds anything other
                // than 3.
                while ((DateTime.Now - dtt).TotalMilliseconds < 3000)
                {
                    await Task.Delay(100);
                    if (Result != 3)
                    {
                        break;
                    }
                }
                // The handler is detached from Actions, the same event it was attached to above.
                ZbGateway.MainGateWay.Actions -= action;
                return Result;
            });
            return cts;
        }
        /// <summary>
        /// 添加修改
        /// </summary>
        /// <param name="logic"></param>
        /// <returns></returns>
        public static async Task<Common.Logic> AddModifyLogic(Common.Logic logic)
        {
            var cts = await Task.Run(async () =>
            {
                // Logicifon stays null until a reply deserializes, and the polling loop below
                // treats non-null as done.
                Common.Logic Logicifon = null;
                Action<string, string> action = delegate (string topic, string datastring)
                {
                    string s = topic.Split('/')[0];
                    JObject jt = JObject.Parse(datastring);
                    if (jt == null)
                    {
                        return;
                    }
                    if (topic == s + "/Logic/AddLogic_Respon")
                    {
                        try
                        {
                            // The reply's whole Data object becomes a new Common.Logic, so the
                            // caller gets a separate instance built from the gateway's answer, not
                            // the logic it passed in.
                            Logicifon = JsonConvert.DeserializeObject<Common.Logic>(jt["Data"].ToString());
                        }
                        catch (Exception ex)
                        {
                            // A reply that fails to deserialize is ignored. Logicifon stays null,
                            // and the caller gets null once the 3-second wait ends.
                            string message = ex.Message;
                        }
                    }
                };
                ZbGateway zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    Console.WriteLine("没有主网关");
                    return null;
                }
                // Like DelLogic, this attaches to the Actions event rather than GwResDataAction.
                ZbGateway.MainGateWay.Actions += action;//返回事件
                try
                {
                    // logic.TimeAttribute and its SelectMonDate must be non-null here. Otherwise
                    // the NullReferenceException is caught below, nothing is sent, and the method
                    // returns null after the wait.
                    JArray jchuang = new JArray();
                    foreach (int SelectMonDate in logic.TimeAttribute.SelectMonDate)
                    {
                        jchuang.Add(SelectMonDate);
                    }
                    JObject Jtime = new JObject
                    {
                        { "Calendar", logic.TimeAttribute.Calendar },
                        { "Repeat", logic.TimeAttribute.Repeat },
                        { "WeekDay", logic.TimeAttribute.WeekDay },
                        { "SetYear", logic.TimeAttribute.SetYear },
                        { "MonthDate", logic.TimeAttribute.MonthDate },
                        { "SelectMonth", logic.TimeAttribute.SelectMonth },
                        { "SelectMonDate", jchuang }
                    };
                    // Each condition dictionary is turned into a JObject that holds only the keys
                    // its Type uses, with numeric strings parsed to ints. A condition whose Type
                    // falls outside 0–7 is left out of the request without any error.
                    JArray jTiaoJian = new JArray();
                    foreach (Dictionary<string, string> dictionary in logic.Conditions)
                    {
                        int num = int.Parse(dictionary["Type"]);
                        switch (num)
                        {
                            //时间
                            case 0:
                                {
                                    // int.Parse throws KeyNotFoundException or FormatException on
                                    // a missing or non-numeric value. Either way the catch below
                                    // ends the whole request, so one bad condition means nothing
                                    // is sent.
                                    JObject jT = new JObject
                                    {
                                        { "Type", int.Parse(dictionary["Type"]) },
                                        { "IsValid", int.Parse(dictionary["IsValid"]) },
                                        { "DateType", int.Parse(dictionary["DateType"]) },
                                        { "RemindTime", int.Parse(dictionary["RemindTime"]) },
                                        { "EnDelay", int.Parse(dictionary["EnDelay"]) },
                                        { "DelayTime", int.Parse(dictionary["DelayTime"]) },
                                        { "DoorLockOpenDelayTime", int.Parse(dictionary["DoorLockOpenDelayTime"]) }
                                    };
                                    // When DateType is "0", a fixed StartHour and StartMin are
                                    // sent; any other DateType sends AdjustTime instead. The
                                    // dictionary only needs the keys of the branch taken.
                                    if (dictionary["DateType"].ToString() == "0")
                                    {
                                        jT.Add("StartHour", int.Parse(dictionary["StartHour"]));
                                        jT.Add("StartMin", int.Parse(dictionary["StartMin"]));
                                    }
                                    else
                                    {
                                        jT.Add("AdjustTime", int.Parse(dictionary["AdjustTime"]));
                                    }
                                    jTiaoJian.Add(jT);
                                    break;
                                }
                            case 1:
                                {
                                    // Type 1 condition: the device address is kept as a string,
                                    // while the endpoint, cluster, attribute ID, two attribute
                                    // data values and Range are parsed to ints.
                                    JObject jO = new JObject
                                    {
                                        { "Type", int.Parse(dictionary["Type"]) },
                                        { "IsValid", int.Parse(dictionary["IsValid"]) },
                                        { "MacAddr", dictionary["MacAddr"] },
                                        { "Epoint", int.Parse(dictionary["Epoint"]) },
                                        { "Cluster_ID", int.Parse(dictionary["Cluster_ID"]) },
                                        { "AttriButeId", int.Parse(dictionary["AttriButeId"]) },
                                        { "AttriButeData1", int.Parse(dictionary["AttriButeData1"]) },
                                        { "AttriButeData2", int.Parse(dictionary["AttriButeData2"]) },
                                        { "Range", int.Parse(dictionary["Range"]) }
                                    };
                                    // IgnoreTime is optional for Type 1 and is sent only when the
                                    // dictionary contains it.
                                    if (dictionary.ContainsKey("IgnoreTime"))
                                    {
                                        jO.Add("IgnoreTime", int.Parse(dictionary["IgnoreTime"]));
                                    }
                                    jTiaoJian.Add(jO);
                                    break;
                                }
                            case 2:
                                {
                                    // Type 2 condition: it points at another logic through
                                    // Condition_LogicId.
                                    JObject jO = new JObject
                                    {
                                        { "Type", int.Parse(dictionary["Type"]) },
                                        { "IsValid", int.Parse(dictionary["IsValid"]) },
                                        { "Condition_LogicId", int.Parse(dictionary["Condition_LogicId"]) }
                                    };
                                    jTiaoJian.Add(jO);
                                    break;
                                }
                            case 3:
                                {
                                    // Type 3 condition: it carries the same device and attribute
                                    // fields as Type 1 plus Number, Time and Cycle. All three are
                                    // required, and IgnoreTime isn't sent for this type.
                                    JObject jO = new JObject
                                    {
                                        { "Type", int.Parse(dictionary["Type"]) },
                                        { "IsValid", int.Parse(dictionary["IsValid"]) },
                                        { "MacAddr", dictionary["MacAddr"] },
                                        { "Epoint", int.Parse(dictionary["Epoint"]) },
                                        { "Cluster_ID", int.Parse(dictionary["Cluster_ID"]) },
                                        { "AttriButeId", int.Parse(dictionary["AttriButeId"]) },
                                        { "AttriButeData1", int.Parse(dictionary["AttriButeData1"]) },
                                        { "AttriButeData2", int.Parse(dictionary["AttriButeData2"]) },
                                        { "Range", int.Parse(dictionary["Range"]) },
                                        { "Number", int.Parse(dictionary["Number"]) },
                                        { "Time", int.Parse(dictionary["Time"]) },
                                        { "Cycle", int.Parse(dictionary["Cycle"]) }
                                    };
                                    jTiaoJian.Add(jO);
                                    break;
                                }
                            case 4:
                                {
                                    // Type 4 condition: Time is its only field.
                                    JObject jO = new JObject
                                    {
                                        { "Type", int.Parse(dictionary["Type"]) },
                                        { "IsValid", int.Parse(dictionary["IsValid"]) },
                                        { "Time", int.Parse(dictionary["Time"]) }
                                    };
                                    jTiaoJian.Add(jO);
                                    break;
                                }
                            case 5:
                                {
                                    // Type 5 condition: it carries a start and a stop hour and
                                    // minute.
                                    JObject jO = new JObject
                                    {
                                        { "Type", int.Parse(dictionary["Type"]) },
                                        { "IsValid", int.Parse(dictionary["IsValid"]) },
                                        { "StartHour", int.Parse(dictionary["StartHour"]) },
                                        { "StartMin", int.Parse(dictionary["StartMin"]) },
                                        { "StopHour", int.Parse(dictionary["StopHour"]) },
                                        { "StopMin", int.Parse(dictionary["StopMin"]) }
                                    };
                                    jTiaoJian.Add(jO);
                                    break;
                                }
                            case 6:
                                {
                                    // Type 6 condition: it carries EnOrWithdrawMode and ModeId.
                                    JObject jO = new JObject()
                                    {
                                         { "Type", int.Parse(dictionary["Type"]) },
                                        { "IsValid", int.Parse(dictionary["IsValid"]) },
                                        { "EnOrWithdrawMode", int.Parse(dictionary["EnOrWithdrawMode"]) },
                                        { "ModeId", int.Parse(dictionary["ModeId"]) }
                                    };
                                    jTiaoJian.Add(jO);
                                    break;
                                }
                            case 7:
                                {
                                    // Type 7 condition: AtHome is parsed to an int, while
                                    // WhoSiteUId is passed through as a string.
                                    JObject jO = new JObject()
                                    {
                                        { "Type", int.Parse(dictionary["Type"]) },
                                        { "IsValid", int.Parse(dictionary["IsValid"]) },
                                        { "AtHome", int.Parse(dictionary["AtHome"]) },
                                        { "WhoSiteUId", dictionary["WhoSiteUId"] }
                                    };
                                    jTiaoJian.Add(jO);
                                    break;
                                }
                        }
                    }
                    // Actions are serialized by LinkType, and only types 0, 2, 4, 6, 7 and 8 are
                    // handled. Any other LinkType is left out of the request.
                    JArray jPerform = new JArray();
                    foreach (Dictionary<string, object> dictionary in logic.Actions)
                    {
                        int num = int.Parse(dictionary["LinkType"].ToString());
                        switch (num)
                        {
                            case 0:
                                {
                                    JArray jT = new JArray();
                                    // TaskList must be the List<Dictionary<string,string>> that
                                    // GetLogic or ReadList builds. For any other type the as-cast
                                    // gives null, GetEnumerator throws, and the catch below ends
                                    // the request without sending.
                                    using (List<Dictionary<string, string>>.Enumerator enumerator2 = (dictionary["TaskList"] as List<Dictionary<string, string>>).GetEnumerator())
                                    {
                                        while (enumerator2.MoveNext())
                                        {
                                            Dictionary<string, string> dictionary2 = enumerator2.Current;
                                            JObject jB = new JObject
                                            {
                                                { "TaskType", int.Parse(dictionary2["TaskType"].ToString()) },
                                                { "Data1", int.Parse(dictionary2["Data1"].ToString()) },
                                                { "Data2", int.Parse(dictionary2["Data2"].ToString()) }
                                            };
                                            jT.Add(jB);
                                        }
                                    }
                                    // LinkType 0 sends DeviceAddr as a string, with the endpoint,
                                    // time and the converted task array alongside it.
                                    JObject jO = new JObject
                                    {
                                        { "LinkType", int.Parse(dictionary["LinkType"].ToString()) },
                                        { "DeviceAddr", dictionary["DeviceAddr"].ToString() },
                                        { "Epoint", int.Parse(dictionary["Epoint"].ToString()) },
                                        { "Time", int.Parse(dictionary["Time"].ToString()) },
                                        { "taskList", jT }
                                    };
                                    jPerform.Add(jO);
                                    break;
                                }
                            case 2:
                                {
                                    // LinkType 2 parses DeviceAddr to an int, so it must hold a
                                    // number here, unlike the string address used for LinkType 0
                                    // and 8.
                                    JObject jO = new JObject
                                    {
                                        { "LinkType", int.Parse(dictionary["LinkType"].ToString()) },
                                        { "DeviceAddr", int.Parse(dictionary["DeviceAddr"].ToString()) }
                                    };
                                    jPerform.Add(jO);
                                    break;
                                }
                            case 4:
                                {
                                    // LinkType 4 parses DeviceAddr to an int as well and adds
                                    // EnableLogic.
                                    JObject jO = new JObject
                                    {
                                        { "LinkType", int.Parse(dictionary["LinkType"].ToString()) },
                                        { "DeviceAddr", int.Parse(dictionary["DeviceAddr"].ToString()) },
                                        { "EnableLogic", int.Parse(dictionary["EnableLogic"].ToString()) }
                                    };
                                    jPerform.Add(jO);
                                    break;
                                }
                            case 6:
                                {
                                    // LinkType 6 sends the security settings as ints and Password
                                    // unchanged as a string.
                                    JObject jO = new JObject
                                    {
                                        { "LinkType", int.Parse(dictionary["LinkType"].ToString()) },
                                        { "SecuritySetting", int.Parse(dictionary["SecuritySetting"].ToString()) },
                                        { "SecurityModeId", int.Parse(dictionary["SecurityModeId"].ToString()) },
                                        { "CheckIASStatus", int.Parse(dictionary["CheckIASStatus"].ToString()) },
                                        { "IsDelayStart", int.Parse(dictionary["IsDelayStart"].ToString()) },
                                        { "Password", dictionary["Password"].ToString() }
                                    };
                                    jPerform.Add(jO);
                                    break;
                                }
                            case 7:
                                {
                                    // LinkType 7 sends only DelayTime.
                                    JObject jO = new JObject
                                    {
                                        { "LinkType", int.Parse(dictionary["LinkType"].ToString()) },
                                        { "DelayTime", int.Parse(dictionary["DelayTime"].ToString()) }
                                    };
                                    jPerform.Add(jO);
                                    break;
                                }
                            case 8:
                                {
                                    // LinkType 8 sends a string address, an endpoint and PassData
                                    // as given.
                                    JObject jO = new JObject
                                    {
                                        { "LinkType", int.Parse(dictionary["LinkType"].ToString()) },
                                        { "DeviceAddr", dictionary["DeviceAddr"].ToString() },
                                        { "Epoint", int.Parse(dictionary["Epoint"].ToString()) },
                                        { "PassData", dictionary["PassData"].ToString() }
                                    };
                                    jPerform.Add(jO);
                                    break;
                                }
                        }
                    }
                    // Accounts are filtered by Type. Type 1 is sent only when logic.LogicType is
                    // 1, Types 7 and 8 are always sent, and any other Type is dropped.
                    JArray jRuleCondition = new JArray();
                    foreach (Dictionary<string, string> dictionary in logic.Accounts)
                    {
                        int num = int.Parse(dictionary["Type"]);
                        switch (num)
                        {
                            case 1:
                                {
                                    //安防
                                    if (logic.LogicType == 1)
                                    {
                                        // Account, UserId and AccountName are required for this
                                        // entry. Option4 is sent as a string and Option2 as an
                                        // int, each only if present.
                                        JObject jO2 = new JObject
                                        {
                                            { "Type", int.Parse(dictionary["Type"]) },
                                            { "Account", dictionary["Account"] },
                                            { "UserId", dictionary["UserId"] },
                                            { "AccountName", dictionary["AccountName"] }
                                        };
                                        if (dictionary.ContainsKey("Option4"))
                                        {
                                            jO2.Add("Option4", dictionary["Option4"]);
                                        }
                                        if (dictionary.ContainsKey("Option2"))
                                        {
                                            jO2.Add("Option2", int.Parse(dictionary["Option2"]));
                                        }
                                        jRuleCondition.Add(jO2);
                                    }
                                    break;
                                }
                            case 7:
                                {
                                    // Longitude, Latitude and Radius go through int.Parse. A
                                    // decimal string like "120.5" throws FormatException, and the
                                    // catch below then ends the request without sending.
                                    JObject jO2 = new JObject
                                    {
                                        { "Type", int.Parse(dictionary["Type"]) },
                                        { "Account", dictionary["Account"] },
                                        { "Longitude", int.Parse(dictionary["Longitude"]) },
                                        { "Latitude", int.Parse(dictionary["Latitude"]) },
                                        { "Radius", int.Parse(dictionary["Radius"]) }
                                    };
                                    jRuleCondition.Add(jO2);
                                    break;
                                }
                            case 8:
                                {
                                    // Every key is optional in this builder, although Type is
                                    // always present because it was parsed just above to choose
                                    // this case.
                                    JObject jO2 = new JObject();
                                    if (dictionary.ContainsKey("Type"))
                                    {
                                        jO2.Add("Type", int.Parse(dictionary["Type"]));
                                    }
                                    if (dictionary.ContainsKey("Option4"))
                                    {
                                        jO2.Add("Option4", dictionary["Option4"]);
                                    }
                                    if (dictionary.ContainsKey("Option2"))
                                    {
                                        jO2.Add("Option2", int.Parse(dictionary["Option2"]));
                                    }
                                    jRuleCondition.Add(jO2);
                                    break;
                                }
                        }
                    }
                    // The request carries the whole logic in one message: the header fields, the
                    // time attribute and the three arrays built above. LogicId is sent unchanged,
                    // and Command 2000 and Cluster_ID 0 are fixed values.
                    JObject jo = new JObject
                    {
                        { "Cluster_ID", 0 },
                        { "Command", 2000 },
                        {
                            "Data", new JObject
                            {
                                { "LogicId", logic.LogicId },
                                { "IsEnable", logic.IsEnable },
                                { "LogicName", logic.LogicName },
                                { "Relationship", logic.Relationship },
                                { "LogicType", logic.LogicType },
                                { "LogicCustomPushText",logic.LogicCustomPushText },
                                { "LogicIsCustomPushText", logic.LogicIsCustomPushText },
                                { "TimeAttribute", Jtime },
                                { "Conditions", jTiaoJian },
                                { "Actions", jPerform },
                                { "Accounts", jRuleCondition }
                            }
                        }
                    };
                    //发送
                    ZbGateway.MainGateWay?.Send("Logic/AddLogic", jo.ToString(), false);
                }
                catch (Exception ex)
                {
                    // Any exception while building or sending is swallowed. The wait below still
                    // runs for its full 3 seconds and the method returns null.
                    string message = ex.Message;
                }
                DateTime dtt = DateTime.Now;//当前时间
                // The loop waits up to 3000 ms and ends once a reply has deserialized into
                // Logicifon.
                while ((DateTime.Now - dtt).TotalMilliseconds < 3000)
                {
                    await Task.Delay(100);
                    if (Logicifon != null)
                    {
                        break;
                    }
                }
                // The handler is detached from Actions so later replies can't write into this
                // call's variable.
                ZbGateway.MainGateWay.Actions -= action;
                return Logicifon;
            });
            return cts;
        }
        /// <summary>
        /// 逻辑开关
        /// </summary>
        /// <param name="logic"></param>
        /// <returns></returns>
        public static async Task<int> LogicControlSwitch(Common.Logic logic)
        {
            var cts = await Task.Run(async () =>
            {
                // 3 is the starting value and the value returned when nothing comes back. The loop
                // ends on any other Result value taken from a reply.
                int intvalue = 3;
                Action<string, string> action = delegate (string topic, string data)
                {
                    string s = topic.Split('/')[0];
                    JObject jt = JObject.Parse(data);
                    if (jt == null)
                    {
                        return;
                    }
                    if (topic == s + "/Logic/ReviseAttribute_Respon")
                    {
                        intvalue = int.Parse(jt["Data"]["Result"].ToString());
                    }
                };
                ZbGateway zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    Console.WriteLine("没有主网关");
                    return intvalue;
                }
                zbGateway.GwResDataAction += action;
                // Only the header attributes are sent: enable flag, name, relationship and push
                // text settings. Time, conditions, actions and accounts are left alone. Command
                // 2001 and Cluster_ID 0 are fixed values.
                JObject jo = new JObject
                {
                    { "Cluster_ID", 0 },
                    { "Command", 2001 },
                    {
                        "Data",new JObject
                        {
                            { "LogicId", logic.LogicId },
                            { "IsEnable", logic.IsEnable },
                            { "LogicName", logic.LogicName },
                            { "Relationship", logic.Relationship },
                            { "LogicCustomPushText", logic.LogicCustomPushText},
                            { "LogicIsCustomPushText", logic.LogicIsCustomPushText }
                        }
                    }
                };
                zbGateway?.Send("Logic/ReviseAttribute", jo.ToString(), false);
                DateTime dtt = DateTime.Now;//当前时间
                // The loop waits up to 3000 ms and stops on the first reply whose Result isn't 3.
                while ((DateTime.Now - dtt).TotalMilliseconds < 3000)
                {
                    await Task.Delay(100);
                    if (intvalue != 3)
                    {
                        break;
                    }
                }
                ZbGateway.MainGateWay.GwResDataAction -= action;
                return intvalue;
            });
            return cts;
        }
        /// <summary>
        /// 查询《集》
        /// </summary>
        /// <param name="sum"></param>
        /// <param name="LogicType"></param>
        /// <returns></returns>
        public static async Task<List<Common.Logic>> ReadList(int sum, int LogicType)
        {
            var cts = await Task.Run(async () =>
            {
                // The handler fills this list once per reply message, and the loop watches its
                // Count.
                List<Common.Logic> listLogic = new List<Common.Logic>();
                Action<string, string> action = delegate (string topic, string data)
                {
                    string s = topic.Split('/')[0];
                    JObject jt = JObject.Parse(data);
                    if (jt == null)
                    {
                        return;
                    }
                    if (topic == s + "/Logic/GetAllLogicListInfo_Respon")
                    {
                        // Each reply carries a single logic, so the handler runs once for every
                        // logic the gateway reports.
                        Common.Logic logic = new Common.Logic();
                        JToken data0 = jt["Data"];
                        // These reads use plain ToString() without ?., so a reply missing any of
                        // these keys throws NullReferenceException inside the handler, and that
                        // logic isn't added.
                        logic.LogicId = int.Parse(data0["LogicId"].ToString());
                        logic.IsEnable = int.Parse(data0["IsEnable"].ToString());
                        logic.LogicName = data0["LogicName"].ToString();
                        logic.LogicType = int.Parse(data0["LogicType"].ToString());
                        logic.Relationship = int.Parse(data0["Relationship"].ToString());
                        logic.LogicCustomPushText = data0["LogicCustomPushText"].ToString();
                        logic.LogicIsCustomPushText = int.Parse(data0["LogicIsCustomPushText"].ToString());
                        logic.TimeAttribute = JsonConvert.DeserializeObject<TimeAttributeObj>(data0["TimeAttribute"].ToString());
                        logic.Conditions = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(data0["Conditions"].ToString());
                        logic.Accounts = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(data0["Accounts"].ToString());
                        // Actions are rebuilt exactly as in GetLogic: LinkType 0 entries get a
                        // typed task list, and other types keep their raw dictionaries.
                        List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
                        list = JsonConvert.DeserializeObject<List<Dictionary<string, object>>>(data0["Actions"].ToString());
                        if (list != null)
                        {
                            foreach (var item in list)
                            {
                                Dictionary<string, object> dictionaryt = new Dictionary<string, object>();
                                List<Dictionary<string, string>> listx = new List<Dictionary<string, string>>();
                                if (item["LinkType"].ToString() == "0")
                                {
                                    dictionaryt.Add("LinkType", item["LinkType"]);
                                    dictionaryt.Add("DeviceAddr", item["DeviceAddr"]);
                                    dictionaryt.Add("Epoint", item["Epoint"]);
                                    dictionaryt.Add("Time", item["Time"]);
                                    JArray se = JArray.Parse(item["TaskList"].ToString());
                                    foreach (var jToken in se)
                                    {
                                        Dictionary<string, string> dictionarqy = new Dictionary<string, string>();
                                        dictionarqy.Add("TaskType", jToken["TaskType"].ToString());
                                        dictionarqy.Add("Data1", jToken["Data1"].ToString());
                                        dictionarqy.Add("Data2", jToken["Data2"].ToString());
                                        listx.Add(dictionarqy);
                                    }
                                    dictionaryt.Add("TaskList", listx);
                                }
                                else
                                {
                                    dictionaryt = item;
                                }
                                logic.Actions.Add(dictionaryt);
                            }
                        }
                        // Entries are added under a lock and skipped if the LogicId is already
                        // present. A repeated reply for the same logic therefore never produces a
                        // second entry.
                        lock (listLogic)
                        {
                            Common.Logic logicAsyc = listLogic.Find(o => { return o.LogicId == logic.LogicId; });
                            if (logicAsyc == null)
                            {
                                listLogic.Add(logic);
                            }
                        }
                    }
                };
                ZbGateway zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    Console.WriteLine("没有主网关");
                    return listLogic;
                }
                zbGateway.GwResDataAction += action;//事件
                try
                {
                    // The request carries only the logic type; Command 2015 and Cluster_ID 0 are
                    // fixed values.
                    JObject jo = new JObject
                    {
                        { "Cluster_ID", 0 },
                        { "Command", 2015 },
                        {
                            "Data", new JObject
                            {
                                { "LogicType", LogicType }
                            }
                        }
                    };
                    //发送
                    ZbGateway.MainGateWay?.Send("Logic/GetAllLogicListInfo", jo.ToString(), false);
                }
                catch
                {
                }
                DateTime dtt = DateTime.Now;//当前时间
                // This wait is 5000 ms and ends early only when exactly sum distinct logics have
                // arrived. With sum 4 and four replies it breaks at once; with three replies, or a
                // wrong sum, all 5 seconds pass and the partial list is returned.
                while ((DateTime.Now - dtt).TotalMilliseconds < 5000)
                {
                    await Task.Delay(100);
                    if (sum == listLogic.Count)
                    {
                        break;
                    }
                }
                ZbGateway.MainGateWay.GwResDataAction -= action;
                return listLogic;
            });
            return cts;
        }
        /// <summary>
        /// 查找场景实现逻辑设计，联动同事删除《集》
        /// </summary>
        /// <param name="SceneId"></param>
        /// <returns></returns>
        public static async Task<SceneUI> GetScene(int SceneId)
        {
            var cts = await Task.Run(async () =>
            {
                // sceneui stays null until a matching reply is parsed.
                SceneUI sceneui = null;
                Action<string, string> action = delegate (string topic, string data)
                {
                    string s = topic.Split('/')[0];
                    JObject jt = JObject.Parse(data);
                    if (jt == null)
                    {
                        return;
                    }
                    if (topic == s + "/Scene/GetDeviceList_Respon")
                    {
                        // Only Name and Id are filled from the reply; no other SceneUI field is
                        // set here.
                        sceneui = new SceneUI();
                        sceneui.Name = jt["Data"]["ScenesName"].ToString();
                        sceneui.Id = int.Parse(jt["Data"]["ScenesId"].ToString());
                    }
                };
                ZbGateway zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    Console.WriteLine("没有主网关");
                    return sceneui;
                }
                zbGateway.GwResDataAction += action;
                // The request carries only the scene ID; Command 806 and Cluster_ID 0 are fixed
                // values.
                JObject jo = new JObject
                {
                    { "Cluster_ID", 0 },
                    { "Command", 806 },
                    {
                        "Data",
                        new JObject { { "ScenesId", SceneId } }
                    }
                };
                zbGateway?.Send("Scene/GetDeviceList", jo.ToString(), false);
                DateTime dtt = DateTime.Now;//当前时间
                while ((DateTime.Now - dtt).TotalMilliseconds < 3000)
                {
                    await Task.Delay(100);
                    // The loop ends early only when the parsed Id is greater than 0. A reply with
                    // ScenesId 0 or less keeps it waiting, but that object is still returned after
                    // 3 seconds.
                    if (sceneui != null && sceneui.Id > 0)
                    {
                        break;
                    }
                }
                ZbGateway.MainGateWay.GwResDataAction -= action;
                return sceneui;
            });
            return cts;
        }
        /// <summary>
        /// 所有人软件用户名，门锁Mac地址
        /// </summary>
        /// <param name="doorlockMac"></param>
        /// <returns></returns>
        public static async Task<List<MembershipIfon>> AllMembers(string doorlockMac)
        {
            // The method returns this empty list rather than null when lock data can't be read, so
            // callers only need to check Count.
            List<MembershipIfon> userlist = new List<MembershipIfon>();
            // A null result means the cloud lookup failed or no home matched, and the method stops
            // there.
            List<User> list = await ReadUserListIfon(doorlockMac);
            if (list == null)
            {
                return userlist;
            }
            // The current account's entry is keyed by Common.Config.Instance.Guid, the same value
            // its lock users carry as CloudAccountId.
            MembershipIfon My = new MembershipIfon();
            My.CloudAccountId = Common.Config.Instance.Guid;
            // The display name falls back to Account when UserName is empty.
            if (string.IsNullOrEmpty(UserCenterResourse.UserInfo.UserName))
            {
                My.UserName = UserCenterResourse.UserInfo.Account;
            }
            else
            {
                My.UserName = UserCenterResourse.UserInfo.UserName;
            }
            // Frozen users and users without a lock user ID are skipped. DoorLockMacPort comes
            // from the first remaining user, whoever owns it, and only users whose CloudAccountId
            // equals the current Guid add unlock modes.
            foreach (User users in list)
            {
                if (users.IsFreezeUser == false && !string.IsNullOrEmpty(users.UserId))
                {
                    if (string.IsNullOrEmpty(My.DoorLockMacPort))
                    {
                        My.DoorLockMacPort = users.DoorLockMacPort;
                    }
                    if (users.CloudAccountId == Common.Config.Instance.Guid)
                    {
                        UnlockingMode unlockingMode = new UnlockingMode();
                        unlockingMode.OpenMode = users.OpenMode;
                        unlockingMode.UserId = users.UserId;
                        unlockingMode.ModeName = users.ModeName;
                        My.UserIdMode.Add(unlockingMode);
                    }
                }
            }
            // The current account is listed only if it has at least one unlock mode on this lock.
            if (My.UserIdMode.Count != 0)//自己
            {
                userlist.Add(My);
            }
            // For any AuthorityNo other than 3, sub-accounts are also fetched from the cloud and
            // matched against the lock users.
            if (UserCenterResourse.UserInfo.AuthorityNo != 3)//判断是否管理员查询子账户
            {
                MemberListInfoPra memberListInfoPra = new MemberListInfoPra();
                string data = "";
                // When the lock has no users, the request is skipped and data stays empty, so the
                // method returns early with an empty list.
                if (list.Count != 0)//超级管理省一次查询
                {
                    data = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeUsers/GetSubAccountByDistributedMark", false, memberListInfoPra, null, true);
                }
                if (string.IsNullOrEmpty(data))
                {
                    return userlist;
                }
                // The reply is expected to be a JSON array of MemberInfoRes, and a null result
                // ends the method with only the current account's entry.
                List<MemberInfoRes> Memberlist = JsonConvert.DeserializeObject<List<MemberInfoRes>>(data);
                if (Memberlist == null)
                {
                    return userlist;
                }
                // Each sub-account's entry is built the same way as the current account's. Lock
                // users are matched by comparing SubAccountDistributedMark with CloudAccountId.
                for (int i = 0; i < Memberlist.Count; i++)
                {
                    MemberInfoRes user = Memberlist[i];//子账户
                    MembershipIfon my = new MembershipIfon();
                    my.CloudAccountId = user.SubAccountDistributedMark;
                    if (string.IsNullOrEmpty(user.UserName))
                    {
                        my.UserName = user.Account;
                    }
                    else
                    {
                        my.UserName = user.UserName;
                    }


                    // Example: lock users A (Guid of the current account, mode 1), B (sub-account
                    // X, mode 2) and C (frozen). The result is the current account with one mode
                    // and X with one mode, while C is ignored.
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (list[j].IsFreezeUser == false && !string.IsNullOrEmpty(list[j].UserId))
                        {
                            if (string.IsNullOrEmpty(my.DoorLockMacPort))
                            {
                                my.DoorLockMacPort = list[j].DoorLockMacPort;
                            }
                            if (user.SubAccountDistributedMark == list[j].CloudAccountId)
                            {
                                UnlockingMode unlockingMode = new UnlockingMode();
                                unlockingMode.OpenMode = list[j].OpenMode;
                                unlockingMode.UserId = list[j].UserId;
                                unlockingMode.ModeName = list[j].ModeName;
                                my.UserIdMode.Add(unlockingMode);
                            }
                        }
                    }
                    if (my.UserIdMode.Count != 0)
                    {
                        // A sub-account whose mark already has an entry, such as the current
                        // account's own Guid, is not added a second time.
                        MembershipIfon membershipIfon = userlist.Find(c => c.CloudAccountId == user.SubAccountDistributedMark);
                        if (membershipIfon == null)
                        {
                            userlist.Add(my);
                        }
                    }
                }
            }
            return userlist;
        }
        /// <summary>
        /// 查询用户id
        /// </summary>
        /// <param name="doorlockMac"></param>
        /// <returns></returns>
        public static async Task<List<User>> ReadUserListIfon(string doorlockMac)
        {
            // On failure this returns null rather than an empty list, which lets AllMembers tell a
            // failed lookup apart from a lock with no users.
            List<User> List = new List<User>();
            string data = await ReadUserList(doorlockMac);
            // ReadUserList returns null when no home in the home list matches
            // Common.Config.Instance.HomeId.
            if (data == null)
            {
                return null;
            }
            JObject jDatajson = JObject.Parse(data);
            // StateCode must be exactly "Success". A body without StateCode throws
            // NullReferenceException on ToString, and a body that isn't JSON throws inside
            // JObject.Parse.
            if (jDatajson == null || jDatajson["StateCode"].ToString() != "Success")
            {
                return null;
            }
            // Each PageData row becomes a User. DoorLockLocalUserId maps to UserId, OpenLockMode
            // to OpenMode, DoorLockId to DoorLockMacPort, and UserIdRemarks to ModeName.
            string Datast = jDatajson["ResponseData"]["PageData"].ToString();
            JArray datalist = JArray.Parse(Datast);
            for (int i = 0; i < datalist.Count; i++)
            {
                JObject jDataBig = JObject.Parse(datalist[i].ToString());
                User user = new User();
                user.UserId = jDataBig["DoorLockLocalUserId"].ToString();
                user.OpenMode = int.Parse(jDataBig["OpenLockMode"].ToString());
                user.CloudAccountId = jDataBig["CloudAccountId"].ToString();
                user.DoorLockMacPort = jDataBig["DoorLockId"].ToString();
                user.ModeName = jDataBig["UserIdRemarks"].ToString();
                // Convert.ToBoolean accepts "True" or "False" in any case and throws
                // FormatException for any other text.
                user.IsFreezeUser = System.Convert.ToBoolean(jDataBig["IsFreezeUser"].ToString());
                List.Add(user);
            }
            return List;
        }

        #endregion

        #region 有缓存

        /// <summary>
        ///  查询软件用户名、本人远程用户名、门锁Mac地址，访问对应门锁数据库，List“DoorLockLocalUserId”、“OpenLockMode“、“CloudAccountId”、 “DoorLockId”
        /// </summary>
        /// <param name="doorlockMac"></param>
        /// <returns></returns>
        public static async Task<string> ReadUserList(string doorlockMac)
        {
            string data = null;
            // Mode 0 fetches the account's home list with the local token, using a page size of
            // int.MaxValue so that every home arrives in one page.
            string GetHomePager = await WebClientAsync(0, CommonPage.RequestHttpsHost + "/App/GetHomePager");
            JObject jDatajson = JObject.Parse(GetHomePager);
            if (jDatajson == null || jDatajson["StateCode"].ToString() != "Success")
            {
                return null;
            }
            string Datast = jDatajson["ResponseData"]["PageData"].ToString();
            JArray datalist = JArray.Parse(Datast);
            for (int i = 0; i < datalist.Count; i++)
            {
                JObject jDataBig = JObject.Parse(datalist[i].ToString());
                // Only the entry whose Id equals the current HomeId is used. If none matches, data
                // stays null and the method returns null.
                if (Common.Config.Instance.HomeId == jDataBig["Id"].ToString())
                {
                    Residential residential = new Residential();
                    // Shared homes go through ReadUserDoorLock, which first asks the shared-home
                    // endpoint for another base URL and token. Other homes query GetDoorLockPager
                    // directly with the local token.
                    if (System.Convert.ToBoolean(jDataBig["IsOthreShare"].ToString()) == true)
                    {
                        residential.Id = jDataBig["Id"].ToString();
                        residential.IsOthreShare = System.Convert.ToBoolean(jDataBig["IsOthreShare"].ToString());
                        residential.MainUserDistributedMark = jDataBig["MainUserDistributedMark"].ToString();
                        residential.IsOtherAccountCtrl = true;
                        residential.doorlockmac = doorlockMac;
                        residential.Url = CommonPage.RequestHttpsHost + "/App/GetSharedHomeApiControl";
                        data = await ReadUserDoorLock(residential);
                    }
                    else
                    {
                        residential.Url = CommonPage.RequestHttpsHost + "/DoorLock/GetDoorLockPager";
                        residential.Token = Common.Config.Instance.Token;
                        residential.Id = Common.Config.Instance.HomeId;
                        residential.IsOtherAccountCtrl = false;
                        residential.doorlockmac = doorlockMac;
                        // Mode 2 posts the home ID, lock ID, token and IsOtherAccountCtrl, and the
                        // raw response body is returned for ReadUserListIfon to parse.
                        data = await WebClientAsync(2, residential.Url, residential);
                    }

                }
            }
            return data;
        }
        /// <summary>
        /// 查询门锁数据库用户数据
        /// </summary>
        /// <param name="residential"></param>
        public static async Task<string> ReadUserDoorLock(Residential residential)
        {
            // Mode 1 sends the main account mark and the shared home ID, and expects back a base
            // URL and token for the owner's data.
            string data = await WebClientAsync(1, residential.Url, residential);
            JObject jDatajson = JObject.Parse(data);
            if (jDatajson == null || jDatajson["StateCode"].ToString() != "Success")
            {
                return null;
            }
            // RequestBaseUrl and RequestToken from this reply address the second request, so both
            // must be present or ToString throws.
            string RequestBaseUrl = jDatajson["ResponseData"]["RequestBaseUrl"].ToString();
            string RequestToken = jDatajson["ResponseData"]["RequestToken"].ToString();
            Residential residential1 = new Residential();
            residential1.Url = RequestBaseUrl + "/DoorLock/GetDoorLockPager";
            residential1.Token = RequestToken;
            residential1.Id = Common.Config.Instance.HomeId;
            residential1.IsOtherAccountCtrl = true;
            residential1.doorlockmac = residential.doorlockmac;
            // The second request goes to the returned base URL with IsOtherAccountCtrl true. Its
            // raw body is returned, and its StateCode is checked later by ReadUserListIfon.
            string se = await WebClientAsync(2, residential1.Url, residential1);
            return se;
        }

        /// <summary>
        /// 保存逻辑日历
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="logic"></param>
        public static void Zj(bool tag, Common.Logic logic)
        {
            // If no push text is set, one is built from LogicName plus a localized default text.
            // It is written back into the caller's logic object, so later sends see it too.
            if (string.IsNullOrEmpty(logic.LogicCustomPushText))
            {
                string ifom = logic.LogicName + Language.StringByID(R.MyInternationalizationString.defaulttext);
                logic.LogicCustomPushText = ifom;
            }
            // The work runs on a background thread, so Zj returns at once and the thread doesn't
            // keep the process alive at shutdown.
            new Thread(() =>
            {

                //没有直接添加
                if (logic.LogicId != 0)
                {
                    if (tag)
                    {
                        // HttpWebRequest runs synchronously, so this Data call finishes its HTTP
                        // request before LogicControlSwitch starts. The strings and results these
                        // calls return are not used.
                        Data("添加/更新", "/App/HomeLogicConfig", "POST");
                    }
                    else
                    {
                        // When tag is false, the cloud push setting is deleted, but the logic's
                        // attributes are still sent to the gateway afterwards.
                        Data("删除", "/App/DelHomeLogicConfig", "POST");
                    }
                    // The gateway update is started without awaiting, so the thread ends while the
                    // 3-second reply wait may still be running on the pool.
                    LogicControlSwitch(logic);
                }

            })
            {
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// 远程软件逻辑日历
        /// </summary>
        /// <param name="command">url信息</param>
        /// <param name="url">链接</param>
        /// <param name="obj">Jobject</param>
        /// <param name="method">POST</param>
        public static async Task<string> Data(string command, string url, string method, object obj = null)
        {
            string requesturl = "";
            JObject jpush = new JObject();
            // Accounts with AuthorityNo 1 call their own host with the local token. Every other
            // level calls the admin base URL with the admin token and sets IsOtherAccountCtrl to
            // true.
            if (UserCenterResourse.UserInfo.AuthorityNo == 1)
            {
                requesturl = CommonPage.RequestHttpsHost + url;
                jpush.Add("IsOtherAccountCtrl", false);
                jpush.Add("LoginAccessToken", Common.Config.Instance.Token);
            }
            else
            {
                requesturl = Common.Config.Instance.AdminRequestBaseUrl + url;
                jpush.Add("IsOtherAccountCtrl", true);
                jpush.Add("LoginAccessToken", Common.Config.Instance.AdminRequestToken);
            }

            // The command string chooses the payload. For any string other than the two below,
            // only IsOtherAccountCtrl and LoginAccessToken are posted.
            switch (command)
            {
                case "添加/更新":
                    jpush.Add("RequestVersion", CommonPage.RequestVersion);
                    jpush.Add("HomeId", Common.Config.Instance.HomeId);
                    // LogicID and PushContent are taken from Common.Logic.CurrentLogic, not from a
                    // parameter, so Zj only pushes the right data when CurrentLogic is the logic
                    // it was given.
                    jpush.Add("LogicID", Common.Logic.CurrentLogic.LogicId);
                    // The push target list holds only the current account's Guid.
                    jpush.Add("PushUserIds", new JArray(Common.Config.Instance.Guid));
                    jpush.Add("PushContent", Common.Logic.CurrentLogic.LogicCustomPushText);
                    break;
                case "删除":
                    jpush.Add("RequestVersion", CommonPage.RequestVersion);
                    jpush.Add("HomeId", Common.Config.Instance.HomeId);
                    jpush.Add("LogicID", Common.Logic.CurrentLogic.LogicId);
                    break;
            }
            // The default 3-second timeout applies, and a null result means the request failed in
            // any way.
            string result = await HttpWebRequest(requesturl, jpush.ToString(), method);
            return result;
        }
        /// <summary>
        /// 服务器请求
        /// </summary>
        /// <param name="getUrl">URL</param>
        /// <param name="str">Json数据</param>
        /// <param name="method">POST</param>
        /// <param name="second">时间</param>
        /// <returns></returns>
        public static Task<string> HttpWebRequest(string getUrl, string str, string method, int second = 3, bool _bool = false)
        {
            // The method blocks the calling thread for the whole request and wraps the outcome in
            // an already completed Task.
            string returnStr;
            try
            {
                //打开请求
                HttpWebRequest requset = WebRequest.Create(getUrl) as HttpWebRequest;
                //用POST请求 
                requset.Method = method;
                requset.ContentType = "application/json";
                // The timeout is given in seconds and converted to milliseconds: the default of 3
                // becomes 3000.
                requset.Timeout = (second * 1000);
                // When _bool is true, the local token is sent unchanged as the Authorization
                // header.
                if (_bool)
                {
                    requset.Headers.Add("Authorization", Common.Config.Instance.Token);//自定义请求头
                }
                // A body is written only for POST. The JSON is encoded as UTF-8, and ContentLength
                // is set to the byte count before the stream is opened.
                if (method == "POST")
                {
                    byte[] urlByte = Encoding.UTF8.GetBytes(str);
                    requset.ContentLength = urlByte.Length;
                    System.IO.Stream requestStream = requset.GetRequestStream();
                    requestStream.Write(urlByte, 0, urlByte.Length);
                    requestStream.Close();
                }
                HttpWebResponse result;
                try
                {
                    result = requset.GetResponse() as HttpWebResponse;
                }
                catch (WebException ex)
                {
                    // HTTP error statuses raise WebException, and its Response is used so the
                    // error body can still be read. When there is no response, such as on a
                    // timeout, result is null and the outer catch returns null.
                    result = ex.Response as HttpWebResponse;
                }
                System.IO.StreamReader sr = new System.IO.StreamReader(result.GetResponseStream(), Encoding.UTF8);
                string strResult = sr.ReadToEnd();
                sr.Close();
                returnStr = strResult;
            }
            catch
            {
                // Any failure, including a null response, gives null instead of throwing to the
                // caller.
                returnStr = null;
            }
            return Task.FromResult(returnStr);
        }

        /// <summary>
        /// 访问远程URL
        /// </summary>
        /// <param name="value">传入开关</param>
        /// <param name="url">链接</param>
        /// <returns></returns>
        public static async Task<string> WebClientAsync(int value, string url, Residential residential = null)
        {
            //请求地址URL域名处
            NameValueCollection nvc = new NameValueCollection();//Post方式提交数据，类似Html中Post表单提交方式
            // value chooses the form fields: 0 for the home list, 1 for the shared-home lookup and
            // 2 for the door lock pager. Any other value posts an empty form.
            switch (value)
            {
                case 0:
                    nvc.Add("RequestVersion", CommonPage.RequestVersion);
                    nvc.Add("ReqDto.LoginAccessToken", Common.Config.Instance.Token);
                    // A page size of int.MaxValue asks the service for all rows in a single page.
                    nvc.Add("ReqDto.PageSetting.PageSize", int.MaxValue.ToString());
                    break;
                case 1:
                    nvc.Add("RequestVersion", CommonPage.RequestVersion);
                    nvc.Add("LoginAccessToken", Common.Config.Instance.Token);
                    // residential must be non-null for modes 1 and 2, because their fields are
                    // read here and in case 2.
                    nvc.Add("MainAccountId", residential.MainUserDistributedMark);
                    nvc.Add("SharedHid", residential.Id);
                    break;
                case 2:
                    nvc.Add("RequestVersion", CommonPage.RequestVersion);
                    nvc.Add("LoginAccessToken", residential.Token);
                    nvc.Add("HomeId", residential.Id);
                    nvc.Add("DoorLockId", residential.doorlockmac);
                    // A bool's ToString gives "True" or "False", and that text is what the form
                    // carries.
                    nvc.Add("IsOtherAccountCtrl", residential.IsOtherAccountCtrl.ToString());
                    nvc.Add("PageSetting.PageSize", int.MaxValue.ToString());
                    break;
            }
            // UploadValues posts the form as form-encoded data and blocks until the reply arrives.
            // Nothing here catches its exceptions, so network and HTTP errors reach the caller,
            // unlike in HttpWebRequest.
            WebClient wc = new WebClient();
            //实际传送Post数据
            byte[] buffer = wc.UploadValues(url, nvc);
            // The response bytes are decoded as UTF-8 whatever charset the server declares.
            var srt = Encoding.UTF8.GetString(buffer);
            return srt;
        }
        /// <summary>
        /// 判断全部主页面返回是否存在数据1有0没有
        /// </summary>
        public static string If_Exist
        {
            get
            {
                // The value is read from a file named after the current HomeId plus "_GPS_File". A
                // stored "0" or an empty read gives "0", and any other content gives "1".
                string exist = ReadLocalFile(Common.Config.Instance.HomeId + "_GPS_File");
                if (exist == "0" || string.IsNullOrEmpty(exist))
                {
                    return "0";
                }
                else
                {
                   return "1";
                }
            }
        }

        /// <summary>
        /// One account's entry for a door lock: its display name, the lock ID and, in UserIdMode,
        /// every unlock method registered to it. AllMembers never sets IsFreezeUser.
        /// </summary>
        public class MembershipIfon
        {
            public string CloudAccountId = string.Empty;
            public string DoorLockMacPort = string.Empty;
            public List<UnlockingMode> UserIdMode = new List<UnlockingMode>();
            public string UserName = string.Empty;
            public bool IsFreezeUser;
        }
        public class UnlockingMode
        {
            public string UserId = string.Empty;
            public int OpenMode;
            public string ModeName = string.Empty;
        }
        /// <summary>
        /// One door lock user row as read by ReadUserListIfon, holding the owning cloud account,
        /// the lock's local user ID, the open mode and its remark.
        /// </summary>
        public class User
        {
            public string CloudAccountId = string.Empty;
            public string UserId = string.Empty;
            public int OpenMode;
            public string ModeName = string.Empty;
            public string DoorLockMacPort = string.Empty;
            public bool IsFreezeUser;
        }
        /// <summary>
        /// Holds the parameters that WebClientAsync posts for modes 1 and 2, along with the
        /// endpoint URL the request goes to.
        /// </summary>
        public class Residential
        {
            public string Id = string.Empty;
            public string MainUserDistributedMark = string.Empty;
            public bool IsOthreShare = false;
            public string Url = string.Empty;
            public string Token = string.Empty;
            public bool IsOtherAccountCtrl = false;
            public string doorlockmac;
        }
        /// <summary>
        /// 保存本地安防文件
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="obj"></param>
        public static void SaveLocalFile(string FileName, object obj)
        {
            // The object is serialized with Json.NET's default settings and written as UTF-8 bytes
            // under FileName.
            string jsonString = JsonConvert.SerializeObject(obj);
            var jsonBytes = Encoding.UTF8.GetBytes(jsonString);
            FileUtils.WriteFileByBytes(FileName, jsonBytes);
        }
        /// <summary>
        /// 保存本地安防文件
        /// </summary>
        /// <param name="FileName">文件名</param>
        /// <param name="data">数据</param>
        public static void SaveLocalFile(string FileName, string data)
        {
            // The string is written as given, with no JSON conversion, encoded as UTF-8.
            byte[] obj = Encoding.UTF8.GetBytes(data);
            FileUtils.WriteFileByBytes(FileName, obj);
        }
        /// <summary>
        ///  读取本地文件
        /// </summary>
        /// <param name="FileName">文件名</param>
        /// <returns></returns>
        public static string ReadLocalFile(string FileName)
        {
            // The file's bytes are decoded as UTF-8; If_Exist treats an empty string from here as
            // no data.
            byte[] obj = FileUtils.ReadFile(FileName);
            return System.Text.Encoding.UTF8.GetString(obj);
        }
        /// <summary>
        /// 集合添加条件
        /// </summary>
        /// <param name="deviceConditionsInfo"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public static void dictionary(this Dictionary<string, string> deviceConditionsInfo, string Key, string Value)
        {
            // This acts as an upsert: an existing key is removed and then added again with the new
            // value. For example, {"Type":"1"} with ("Type","2") becomes {"Type":"2"}, and a new
            // key is simply added.
            if (deviceConditionsInfo.ContainsKey(Key))
            {
                deviceConditionsInfo.Remove(Key);
            }
            deviceConditionsInfo.Add(Key, Value);
        }
        #endregion
    }
}
