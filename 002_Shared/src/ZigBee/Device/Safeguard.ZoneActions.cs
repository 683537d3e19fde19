/*
 * Sends security-zone commands to the main ZigBee gateway and turns its replies into result
 * objects. The commands are action tests, device bypass, and adding, deleting and querying
 * arming-plan actions. Each async method runs inside Task.Run, attaches a handler to
 * gateWay.Actions, builds a JSON payload and sends it on a Security topic; the payload holds
 * Cluster_ID 0, a command number and a Data object. The handler and a polling loop share one
 * captured result variable: the handler fills it when a matching reply topic arrives, and the loop
 * checks it every 10 ms until it is set or WaitReceiveDataTime runs out. A missing main gateway,
 * an error reply or a timeout each come back as a result carrying errorMessageBase, not as an
 * exception, and ActionTest alone sends without waiting.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZigBee.Device
{
	public partial class Safeguard
    {
        /// <summary>
        /// 安防--动作测试
        /// </summary>
        /// <param name="modeId">模式ID(布防时，0表示防区控制测试；0xFF表示布防预案全部测试；1-255按预案ID顺序测试)</param>
        /// <param name="actionType">操作方式(0:布防, 1:撤防, 2:暂停模式, 3:继续模式)</param>
        /// <param name="loginToken">登陆令牌</param>
        /// <returns></returns>
        public static async Task<ActionTestResponseAllData> ActionTestAsync(int modeId, int actionType, string loginToken)
        {
            // Task.Run moves the send-and-wait onto a thread-pool thread, and the inner task's
            // value is what the caller receives, so each path below must return an
            // ActionTestResponseAllData (or the value left in allData).
            var allDatas = await Task.Run(async () =>
            {
                // Shared with the handler below. It stays null until a matching reply is handled,
                // and the polling loop treats any non-null value as the answer, whether it carries
                // data or an error message.
                ActionTestResponseAllData allData = null;
                // Without a main gateway nothing is sent and no handler is attached; the caller
                // gets a result whose only content is the no-main-gateway message.
                var gateWay = ZbGateway.MainGateWay;
                if (gateWay == null)
                {
                    allData = new ActionTestResponseAllData()
                    {
                        errorMessageBase = "当前没有主网关",
                    };
                    return allData;
                }
                // Takes a topic and a JSON message. Only three topic suffixes produce a result;
                // any other topic leaves allData as it was, so the wait continues.
                Action<string, string> actions = (topic, message) =>
                {
                    // The gateway id is the first topic segment, so the comparisons below only
                    // test the rest of the topic. Example: topic GW1/Security/ActionTest_Respon
                    // gives gateWayId GW1, and the third branch matches.
                    string gateWayId = topic.Split('/')[0];
                    // The message is parsed before the topic is checked, so the handler expects
                    // JSON for every topic it sees, and the matched branches read its Data member.
                    var jObject = JObject.Parse(message);
                    if (topic == $"{gateWayId}/Error_Respon")
                    {
                        // Generic gateway error: Data is mapped to ErrorResponData, and ErrorMess
                        // turns its Error code into the message kept beside the raw error data.
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            allData = new ActionTestResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            allData = new ActionTestResponseAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error),
                            };
                        }
                    }
                    // Security-specific error reply. Error 1 (not the main gateway) and Error 2
                    // (security admin login needed) get their own messages. Any other code leaves
                    // errorMessageBase unset but still attaches errorResponData, so callers need
                    // to check both fields.
                    if (topic == $"{gateWayId}/Security/Error_Respon")
                    {
                        var safeguard = new Safeguard
                        {
                            Time = jObject.Value<int>("Time"),
                            DataID = jObject.Value<int>("Data_ID"),
                            GateWayId = gateWay.GwId,
                        };
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        // The result object is created before Data is checked, so even a reply
                        // with null Data ends the wait instead of running to timeout.
                        allData = new ActionTestResponseAllData();
                        if (data == null)
                        {
                            allData.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            if (data.Error == 1)
                            {
                                allData.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (data.Error == 2)
                            {
                                allData.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }
                            System.Console.WriteLine("UI收到通知后的主题_" + topic);
                            allData.errorResponData = data;
                        }
                    }
                    // Success reply: Data becomes actionTestResponseData. A null Data still sets a
                    // result carrying the empty-data message, which ends the wait early.
                    if (topic == $"{gateWayId}/Security/ActionTest_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<ActionTestResponseData>(jObject["Data"].ToString());
                        if (data != null)
                        {
                            allData = new ActionTestResponseAllData()
                            {
                                actionTestResponseData = data,
                            };
                            System.Console.WriteLine("UI收到通知后的主题_" + topic);
                        }
                        else
                        {
                            allData = new ActionTestResponseAllData
                            {
                                errorMessageBase = "网关返回的数据为空"
                            };
                            System.Console.WriteLine("回复数据为空");
                        }
                    }
                    return;
                };
                // The handler is attached before Send so that a fast reply is not missed. Every
                // path past this point detaches it again before returning.
                gateWay.Actions += actions;
                System.Console.WriteLine("Security/ActionTest_Actions 启动" + DateTime.Now.ToString());
                // Any exception while building or sending the payload is swallowed. Nothing then
                // sets allData, so the method waits out the full limit and returns the timeout
                // message.
                try
                {
                    // Payload: Cluster_ID 0, Command 4027, and a Data object with ModeId,
                    // ActionType and LoginToken, sent on topic Security/ActionTest.
                    var actionJO = new JObject();
                    actionJO.Add("Cluster_ID", 0);
                    actionJO.Add("Command", 4027);
                    var paraJO = new JObject();
                    paraJO.Add("ModeId", modeId);
                    paraJO.Add("ActionType", actionType);
                    paraJO.Add("LoginToken", loginToken);
                    actionJO.Add("Data", paraJO);
                    gateWay.Send("Security/ActionTest", actionJO.ToString());
                }
                catch
                {

                }
                // Polls every 10 ms. Example: if the limit were 1000 ms and the reply were handled
                // about 230 ms after sending, the loop would see allData on roughly its 23rd pass
                // and stop early.
                var startTime = DateTime.Now;
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (allData != null)
                        break;
                }
                // Once the elapsed time is past the limit, allData is replaced by the timeout
                // message, even if the handler set a value just before this check.
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)
                    allData = new ActionTestResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                // Detaching keeps later replies from writing into a result that has already been
                // returned, and stops handlers piling up on the gateway across repeated calls.
                gateWay.Actions -= actions;
                System.Console.WriteLine("Security/ActionTest_Actions 退出" + DateTime.Now.ToString());
                return allData;
            });
            return allDatas;
        }
        /// <summary>
        /// 安防--动作测试
        /// </summary>
        /// <param name="modeId">模式ID(布防时，0表示防区控制测试；0xFF表示布防预案全部测试；1-255按预案ID顺序测试)</param>
        /// <param name="actionType">操作方式(0:布防, 1:撤防, 2:暂停模式, 3:继续模式)</param>
        /// <returns></returns>
        public static void ActionTest(int modeId, int actionType)
        {
            // Fire-and-forget variant. With no main gateway it returns silently; otherwise it
            // sends once and neither waits for nor reads a reply.
            var gateWay = ZbGateway.MainGateWay;
            if (gateWay == null)
            {

                return;
            }
            Action<string, string> actions = (topic, message) =>
            {
                return;
            };
            gateWay.Actions += actions;
            var actionJO = new JObject();
            actionJO.Add("Cluster_ID", 0);
            actionJO.Add("Command", 4027);
            var paraJO = new JObject();
            paraJO.Add("ModeId", modeId);
            paraJO.Add("ActionType", actionType);
            // Unlike ActionTestAsync, Data carries only ModeId and ActionType, with no LoginToken.
            actionJO.Add("Data", paraJO);
             gateWay.Send("Security/ActionTest", actionJO.ToString());
            // The handler is detached right after Send returns, so nothing here observes a reply
            // that arrives later.
            gateWay.Actions -= actions;
        }
        /// <summary>
        /// 安防--设备旁路
        /// </summary>
        /// <param name="eqByPassData"></param>
        /// <returns></returns>
        public static async Task<EqByPassAllData> EqByPassAllDataAsync(EqByPassData eqByPassData)
        {
            // Same send-and-poll pattern as ActionTestAsync. Here eqByPassAllData is the value
            // shared between the handler and the loop, and null means no reply has been handled
            // yet.
            var tasks = await Task.Run(async () =>
            {
                // Stays null until one of the three reply branches below assigns it; the loop
                // stops on the first non-null value.
                EqByPassAllData eqByPassAllData = null;
                var gateWay = ZbGateway.MainGateWay;
                if (gateWay == null)
                {
                    eqByPassAllData = new EqByPassAllData()
                    {
                        errorMessageBase = "当前没有主网关",
                    };
                    return eqByPassAllData;
                }
                Action<string, string> actions = (topic, message) =>
                {
                    string gateWayId = topic.Split('/')[0];
                    var jObject = JObject.Parse(message);
                    if (topic == $"{gateWayId}/Error_Respon")
                    {
                        // Generic error reply: ErrorMess turns the Error code into the message,
                        // and the parsed error data is kept beside it.
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            eqByPassAllData = new EqByPassAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            eqByPassAllData = new EqByPassAllData()
                            {
                                errorMessageBase = ErrorMess(errorResponData.Error),
                                errorResponData = errorResponData,
                            };
                        }
                    }
                    // Security error reply. As in the other methods, only Error 1 and 2 set a
                    // message; other codes leave just errorResponData filled in.
                    if (topic == $"{gateWayId}/Security/Error_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        eqByPassAllData = new EqByPassAllData();
                        if (data == null)
                        {
                            eqByPassAllData.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            if (data.Error == 1)
                            {
                                eqByPassAllData.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (data.Error == 2)
                            {
                                eqByPassAllData.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }
                            System.Console.WriteLine("UI收到通知后的主题_" + topic);
                            eqByPassAllData.errorResponData = data;
                        }
                    }
                    // Bypass reply: Data.Result is read first. Result 0 deserializes the whole
                    // Data into EqByPassResponseData; any other value produces a response holding
                    // only that Result. Example: Result 3 gives eqByPassResponseData.Result == 3
                    // with its other fields at their defaults.
                    if (topic == $"{gateWayId}/Security/EqByPass_Respon")
                    {
                       var isSuccess = JsonConvert.DeserializeObject<int>(jObject["Data"]["Result"].ToString());
                        if (isSuccess == 0)
                        {
                            var data = JsonConvert.DeserializeObject<EqByPassResponseData>(jObject["Data"].ToString());
                            // If Result is 0 but Data deserializes to null, no result is assigned,
                            // so the call ends by timeout.
                            if (data != null)
                            {
                                eqByPassAllData = new EqByPassAllData()
                                {
                                    eqByPassResponseData = data,
                                };
                                System.Console.WriteLine("UI收到通知后的主题_" + topic);
                            }
                        }
                        else
                        {
                            var data = new EqByPassResponseData();
                            data.Result = isSuccess;
                            eqByPassAllData = new EqByPassAllData()
                            {
                                eqByPassResponseData = data,
                            };
                            System.Console.WriteLine("已收到通知返回");
                        }

                    }
                    return;
                };
                // Attached before sending so that a fast reply is caught; it is removed again
                // after the wait.
                gateWay.Actions += actions;
                System.Console.WriteLine("Security/EqByPass_Actions启动_" + DateTime.Now.ToString());
                try
                {
                    // A null eqByPassData sends nothing. No reply can then arrive, so the call
                    // waits out the full limit and returns the timeout message.
                    if (eqByPassData != null)
                    {
                        // Command 4029 on topic Security/EqByPass. ZoneId, MacAddr, Epoint,
                        // IsByPass and LoginToken are copied straight from the argument without
                        // checks.
                        var actionJO = new JObject();
                        actionJO.Add("Cluster_ID", 0);
                        actionJO.Add("Command", 4029);
                        var paraJO = new JObject();
                        paraJO.Add("ZoneId", eqByPassData.ZoneId);
                        paraJO.Add("MacAddr", eqByPassData.MacAddr);
                        paraJO.Add("Epoint", eqByPassData.Epoint);
                        paraJO.Add("IsByPass", eqByPassData.IsByPass);
                        paraJO.Add("LoginToken", eqByPassData.LoginToken);
                        actionJO.Add("Data", paraJO);
                        gateWay.Send("Security/EqByPass", actionJO.ToString());
                    }
                }
                catch
                {

                }
                // Same 10 ms poll and the same timeout replacement after the loop as in
                // ActionTestAsync.
                var startTime = DateTime.Now;
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (eqByPassAllData != null)
                        break;
                }
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)
                    eqByPassAllData = new EqByPassAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                // The handler is removed on both the reply path and the timeout path before the
                // result is handed back.
                gateWay.Actions -= actions;
                System.Console.WriteLine("Security/EqByPass_Actions 退出_" + DateTime.Now.ToString());
                return eqByPassAllData;
            });
            return tasks;
        }
        /// <summary>
        /// 安防--布防预案新增
        /// </summary>
        /// <param name="addZoneActionData"></param>
        /// <returns></returns>
        public static async Task<AddZoneActionAllData> AddZoneActionAsync(AddZoneActionData addZoneActionData)
        {
            // Same send-and-poll pattern, with addZoneActionAllData shared between the handler and
            // the loop.
            var allDatas = await Task.Run(async () =>
            {
                AddZoneActionAllData addZoneActionAllData = null;
                var gateWay = ZbGateway.MainGateWay;
                if (gateWay == null)
                {
                    addZoneActionAllData = new AddZoneActionAllData()
                    {
                        errorMessageBase = "当前没有主网关",
                    };
                    return addZoneActionAllData;
                }
                // Handles the generic error, the security error and the
                // Security/AddZoneAction_Respon topics in the same way as the methods above.
                Action<string, string> actions = (topic, message) =>
                {
                    string gateWayId = topic.Split('/')[0];
                    var jObject = JObject.Parse(message);
                    if (topic == $"{gateWayId}/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            addZoneActionAllData = new AddZoneActionAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            addZoneActionAllData = new AddZoneActionAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error),
                            };
                        }
                    }
                    // Security error reply: Error 1 and 2 get fixed messages, other codes keep
                    // only the error data, and a null Data still ends the wait.
                    if (topic == $"{gateWayId}/Security/Error_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        addZoneActionAllData = new AddZoneActionAllData();
                        if (data == null)
                        {
                            addZoneActionAllData.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            if (data.Error == 1)
                            {
                                addZoneActionAllData.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (data.Error == 2)
                            {
                                addZoneActionAllData.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }
                            System.Console.WriteLine("UI收到通知后的主题_" + topic);
                            addZoneActionAllData.errorResponData = data;
                        }
                    }
                    // Success reply maps Data to AddZoneActionResponseData; a null Data ends the
                    // wait with an empty-reply message instead of a timeout.
                    if (topic == $"{gateWayId}/Security/AddZoneAction_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<AddZoneActionResponseData>(jObject["Data"].ToString());
                        if (data != null)
                        {
                            addZoneActionAllData = new AddZoneActionAllData()
                            {
                                addZoneActionResponseData = data,
                            };
                            System.Console.WriteLine("UI收到通知后的主题_" + topic);
                        }
                        else
                            addZoneActionAllData = new AddZoneActionAllData()
                            {
                                errorMessageBase = "网关回复数据是空",
                            };
                    }
                    return;
                };
                gateWay.Actions += actions;
                System.Console.WriteLine("Security/AddZoneAction_Actions启动_" + DateTime.Now.ToString());
                try
                {
                    // Nothing is sent for a null argument, and the wait then runs to the timeout.
                    if (addZoneActionData != null)
                    {
                        var actionJO = new JObject();
                        actionJO.Add("Cluster_ID", 0);
                        // Command 4030 on topic Security/AddZoneAction. Data holds ActionType, the
                        // Actions array built below and LoginToken.
                        actionJO.Add("Command", 4030);
                        JArray jArray = new JArray();
                        // Each action is written according to its Type: 0 is a device entry with
                        // DeviceAddr, Epoint and a TaskList, 1 is a scene entry with only
                        // ScenesId, and any other Type is left out. Example: items of Type 0, 1
                        // and 5 give a two-element Actions array. A null Actions list throws
                        // inside the try, which is swallowed, so the call ends by timeout.
                        foreach (var item in addZoneActionData.Actions)
                        {
                            if (item.Type == 0)
                            {
                                JArray jArrayTL = new JArray();
                                // Each task becomes an object with TaskType, Data1 and Data2, kept
                                // in list order; an empty TaskList sends an empty array.
                                foreach (var item2 in item.TaskList)
                                {
                                    var taskList = new JObject();
                                    taskList.Add("TaskType", item2.TaskType);
                                    taskList.Add("Data1", item2.Data1);
                                    taskList.Add("Data2", item2.Data2);
                                    jArrayTL.Add(taskList);
                                }
                                var dataTypes0 = new JObject();
                                dataTypes0.Add("Type", item.Type);
                                dataTypes0.Add("DeviceAddr", item.DeviceAddr);
                                dataTypes0.Add("Epoint", item.Epoint);
                                dataTypes0.Add("TaskList", jArrayTL);
                                jArray.Add(dataTypes0);
                            }
                            else if (item.Type == 1)
                            {
                                // A scene entry carries only Type and ScenesId; device fields on
                                // the item are ignored.
                                var dataTypes1 = new JObject();
                                dataTypes1.Add("Type", item.Type);
                                dataTypes1.Add("ScenesId", item.ScenesId);
                                jArray.Add(dataTypes1);
                            }
                        }
                        var paraJO = new JObject();
                        paraJO.Add("ActionType", addZoneActionData.ActionType);
                        paraJO.Add("Actions", jArray);
                        paraJO.Add("LoginToken", addZoneActionData.LoginToken);
                        actionJO.Add("Data", paraJO);
                        gateWay.Send("Security/AddZoneAction", actionJO.ToString());
                    }
                }
                catch
                {

                }
                // Polls every 10 ms until a reply is assigned or the limit passes, then replaces
                // the value with the timeout message if the limit was exceeded.
                var startTime = DateTime.Now;
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (addZoneActionAllData != null)
                        break;
                }
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)
                    addZoneActionAllData = new AddZoneActionAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                // Detached before returning so that a late reply cannot overwrite a result already
                // handed back.
                gateWay.Actions -= actions;
                System.Console.WriteLine("Security/AddZoneAction_Actions 退出_" + DateTime.Now.ToString());
                return addZoneActionAllData;
            });
            return allDatas;
        }
        /// <summary>
        /// 安防--布防预案删除
        /// </summary>
        /// <param name="delZoneActionData"></param>
        /// <returns></returns>
        public static async Task<DelZoneActionResposeAllData> DelZoneActionAsync(DelZoneActionData delZoneActionData)
        {
            // Same send-and-poll pattern, with delZoneActionResposeAllData as the shared result.
            var allDatas = await Task.Run(async () =>
            {
                DelZoneActionResposeAllData delZoneActionResposeAllData = null;
                var gateWay = ZbGateway.MainGateWay;
                if (gateWay == null)
                {
                    delZoneActionResposeAllData = new DelZoneActionResposeAllData()
                    {
                        errorMessageBase = "当前没有主网关",
                    };
                    return delZoneActionResposeAllData;
                }
                Action<string, string> actions = (topic, message) =>
                {
                    string gateWayId = topic.Split('/')[0];
                    var jObject = JObject.Parse(message);
                    if (topic == $"{gateWayId}/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            delZoneActionResposeAllData = new DelZoneActionResposeAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            delZoneActionResposeAllData = new DelZoneActionResposeAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error),
                            };
                        }
                    }
                    // Security error reply: Error 1 and 2 get fixed messages, other codes keep
                    // only the error data.
                    if (topic == $"{gateWayId}/Security/Error_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        delZoneActionResposeAllData = new DelZoneActionResposeAllData();
                        if (data == null)
                        {
                            delZoneActionResposeAllData.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            if (data.Error == 1)
                            {
                                delZoneActionResposeAllData.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (data.Error == 2)
                            {
                                delZoneActionResposeAllData.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }
                            System.Console.WriteLine("UI收到通知后的主题_" + topic);
                            delZoneActionResposeAllData.errorResponData = data;
                        }
                    }
                    // Success reply maps Data to DelZoneActionResponseData; a null Data yields the
                    // empty-reply message and still ends the wait.
                    if (topic == $"{gateWayId}/Security/DelZoneAction_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<DelZoneActionResponseData>(jObject["Data"].ToString());
                        if (data != null)
                        {
                            delZoneActionResposeAllData = new DelZoneActionResposeAllData()
                            {
                                delZoneActionResponseData = data,
                            };
                            System.Console.WriteLine("UI收到通知后的主题_" + topic);
                        }
                        else
                            delZoneActionResposeAllData = new DelZoneActionResposeAllData()
                            {
                                errorMessageBase = "网关回复数据是空",
                            };
                    }
                    return;
                };
                gateWay.Actions += actions;
                System.Console.WriteLine("Security/DelZoneAction_Actions启动_" + DateTime.Now.ToString());
                try
                {
                    // A null argument sends nothing, so the call returns the timeout message after
                    // the full wait.
                    if (delZoneActionData != null)
                    {
                        var actionJO = new JObject();
                        actionJO.Add("Cluster_ID", 0);
                        // Command 4031 on topic Security/DelZoneAction, with the same Data layout
                        // as adding: ActionType, Actions and LoginToken.
                        actionJO.Add("Command", 4031);
                        JArray jArray = new JArray();
                        // Entries are split by Type as when adding, but a device entry carries
                        // only Type, DeviceAddr and Epoint, with no TaskList. Types other than 0
                        // and 1 are dropped, and a null Actions list throws inside the try.
                        foreach (var item in delZoneActionData.Actions)
                        {
                            if (item.Type == 0)
                            {
                                var dataTypes0 = new JObject();
                                dataTypes0.Add("Type", item.Type);
                                dataTypes0.Add("DeviceAddr", item.DeviceAddr);
                                dataTypes0.Add("Epoint", item.Epoint);
                                jArray.Add(dataTypes0);
                            }
                            else if (item.Type == 1)
                            {
                                var dataTypes1 = new JObject();
                                dataTypes1.Add("Type", item.Type);
                                dataTypes1.Add("ScenesId", item.ScenesId);
                                jArray.Add(dataTypes1);
                            }
                        }
                        var paraJO = new JObject();
                        paraJO.Add("ActionType", delZoneActionData.ActionType);
                        paraJO.Add("Actions", jArray);
                        paraJO.Add("LoginToken", delZoneActionData.LoginToken);
                        actionJO.Add("Data", paraJO);
                        gateWay.Send("Security/DelZoneAction", actionJO.ToString());
                    }
                }
                catch
                {

                }
                // Same 10 ms poll and timeout replacement as the other async methods.
                var startTime = DateTime.Now;
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (delZoneActionResposeAllData != null)
                        break;
                }
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)
                    delZoneActionResposeAllData = new DelZoneActionResposeAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                // The handler is removed on every path that attached it, before the result is
                // returned.
                gateWay.Actions -= actions;
                System.Console.WriteLine("Security/DelZoneAction_Actions 退出_" + DateTime.Now.ToString());
                return delZoneActionResposeAllData;
            });
            return allDatas;
        }
        /// <summary>
        /// 安防--布防预案查询
        /// </summary>
        /// <param name="actionType"></param>
        /// <returns></returns>
        public static async Task<CatZoneActionResposeAllData> CatZoneActionAsync(int actionType)
        {
            // Query variant: it follows the same pattern but sends no LoginToken, and its handler
            // reacts to fewer topics.
            var allDatas = await Task.Run(async () =>
            {
                CatZoneActionResposeAllData catZoneActionResposeAllData = null;
                var gateWay = ZbGateway.MainGateWay;
                if (gateWay == null)
                {
                    catZoneActionResposeAllData = new CatZoneActionResposeAllData()
                    {
                        errorMessageBase = "当前没有主网关",
                    };
                    return catZoneActionResposeAllData;
                }
                // Recognises only the generic Error_Respon topic and
                // Security/CatZoneAction_Respon. A Security/Error_Respon reply sets nothing here,
                // so such a reply ends the call by timeout.
                Action<string, string> actions = (topic, message) =>
                {
                    string gateWayId = topic.Split('/')[0];
                    var jObject = JObject.Parse(message);
                    if (topic == $"{gateWayId}/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jObject["Data"].ToString());
                        if (errorResponData == null)
                        {
                            catZoneActionResposeAllData = new CatZoneActionResposeAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空",
                            };
                        }
                        else
                        {
                            catZoneActionResposeAllData = new CatZoneActionResposeAllData()
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error),
                            };
                        }
                    }
                    if (topic == $"{gateWayId}/Security/CatZoneAction_Respon")
                    {
                        // Success reply maps Data to CatZoneActionResponseData; a null Data sets
                        // the empty-reply message and ends the wait.
                        var data = JsonConvert.DeserializeObject<CatZoneActionResponseData>(jObject["Data"].ToString());
                        if (data != null)
                        {
                            catZoneActionResposeAllData = new CatZoneActionResposeAllData()
                            {
                                catZoneActionResponseData = data,
                            };
                            System.Console.WriteLine("UI收到通知后的主题_" + topic);
                        }
                        else
                            catZoneActionResposeAllData = new CatZoneActionResposeAllData()
                            {
                                errorMessageBase = "网关回复数据是空",
                            };

                    }
                    return;
                };
                gateWay.Actions += actions;
                System.Console.WriteLine("Security/CatZoneAction_Actions启动_" + DateTime.Now.ToString());
                try
                {
                    // Command 4032 on topic Security/CatZoneAction; Data carries only ActionType.
                    var actionJO = new JObject();
                    actionJO.Add("Cluster_ID", 0);
                    actionJO.Add("Command", 4032);
                    var paraJO = new JObject();
                    paraJO.Add("ActionType", actionType);
                    actionJO.Add("Data", paraJO);
                    gateWay.Send("Security/CatZoneAction", actionJO.ToString());
                }
                catch
                {

                }
                // Same 10 ms poll as above; a result arriving after the limit is replaced by the
                // timeout message.
                var startTime = DateTime.Now;
                while ((DateTime.Now - startTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (catZoneActionResposeAllData != null)
                        break;
                }
                if ((DateTime.Now - startTime).TotalMilliseconds > WaitReceiveDataTime)
                    catZoneActionResposeAllData = new CatZoneActionResposeAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作",
                    };
                // Detached before returning so that replies to this query stop reaching the
                // handler once the caller has its result.
                gateWay.Actions -= actions;
                System.Console.WriteLine("Security/CatZoneAction_Actions 退出_" + DateTime.Now.ToString());
                return catZoneActionResposeAllData;
            });
            return allDatas;
        }
    }
}
