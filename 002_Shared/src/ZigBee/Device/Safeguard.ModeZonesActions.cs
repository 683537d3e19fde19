/*
 * Sends security-mode commands to the main ZigBee gateway and waits for the reply to each. The
 * commands add or remove zones in a mode, add or remove the actions a mode triggers, and read the
 * mode list. Every method follows the same pattern. It takes ZbGateway.MainGateWay and subscribes
 * a topic handler to its Actions. It then sends a JSON command with Cluster_ID 0 and a command
 * number, and polls a captured result variable every 10 ms until a reply or WaitReceiveDataTime.
 * Last, it unsubscribes. Gateway failures, security errors, rejections and timeouts come back as
 * fields in the returned object, not as exceptions.
 */
using System;
using System.Threading.Tasks;
using static ZigBee.Device.CommonDevice;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZigBee.Device
{
#pragma warning disable IDE1006 //不限制大小写
    #region 安防功能便捷组合模式
    public partial class Safeguard
    {
        #region 安防把防区添加到布防SafetyMode，1.6.1 (4005)

        /// <summary>
        /// 安防把防区添加到布防，取消布防，SOS等模式下
        /// </summary>
        /// <param name="zoneJoinModeData"></param>
        /// <returns></returns>
        public static async Task<ZoneJoinModeResponseAllData> ZoneJoinModeAsync(ZoneJoinModeData zoneJoinModeData)
        {
            // The send-and-wait sequence runs inside Task.Run, so the 10 ms polling loop runs on a
            // pool thread, not on the caller's context; the outer await just unwraps the inner
            // result.
            var data = await Task.Run(async () =>
             {
                 // Shared slot between the gateway handler, which writes it, and the polling loop
                 // below, which reads it; null means no reply has been seen yet, so only the
                 // handler or the timeout branch ever makes it non-null after this point.
                 ZoneJoinModeResponseAllData data = null;
                 ZbGateway zbGateway = ZbGateway.MainGateWay;
                 // Without a main gateway nothing is subscribed or sent, and the caller gets a
                 // result whose only content is the error message.
                 if (zbGateway == null)
                 {
                     data = new ZoneJoinModeResponseAllData { errorMessageBase = "当前没有主网关" };
                     return data;
                 }
                 // The gateway calls this handler for every topic it dispatches while subscribed,
                 // not only replies to this request, so each branch filters by topic suffix.
                 Action<string, string> action = (string topic, string message) =>
                 {
                     // The first topic segment is treated as a prefix and the checks below compare
                     // the full topic against it, e.g. "G1/Security/ZoneJoinMode_Respon" gives
                     // tags "G1" and matches; any prefix is accepted, so replies are not filtered
                     // by which gateway sent them.
                     string[] stopic = topic.Split('/');
                     string tags = stopic[0];
                     JObject jObject = JObject.Parse(message);

                     // Generic gateway error: the error code is turned into text by ErrorMess, and
                     // the raw error object is kept beside it.
                     if (topic == $"{tags}/Error_Respon")
                     {
                         ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         if (errorResponData == null)
                         {
                             data = new ZoneJoinModeResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                         }
                         else
                         {
                             data = new ZoneJoinModeResponseAllData { errorResponData = errorResponData, errorMessageBase = ErrorMess(errorResponData.Error) };

                         }

                     }
                     // Security-specific error: code 1 and code 2 get fixed messages; any other
                     // code leaves errorMessageBase null while errorResponData still carries the
                     // code.
                     if (topic == $"{tags}/Security/Error_Respon")
                     {
                         ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         data = new ZoneJoinModeResponseAllData();
                         if (errorResponData == null)
                         {
                             data.errorMessageBase = "网关错误回复，且数据是空";
                         }
                         else
                         {
                             if (errorResponData.Error == 1)
                             {
                                 data.errorMessageBase = "网关不是主网关，无法进行该操作。";
                             }
                             else if (errorResponData.Error == 2)
                             {
                                 data.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                             }
                             Console.WriteLine("UI收到通知后的主题_" + topic);
                             data.errorResponData = errorResponData;
                         }

                     }



                     // A data result is recorded only for this command's own reply topic; other
                     // topics reaching the handler change nothing.
                     if (topic == $"{tags}/Security/ZoneJoinMode_Respon")
                     {
                         // Result and ModeId are read before branching so the failure branch can
                         // still report them without deserializing the full reply.
                         int Result = JsonConvert.DeserializeObject<int>(jObject["Data"]["Result"].ToString());
                         int ModeId = JsonConvert.DeserializeObject<int>(jObject["Data"]["ModeId"].ToString());

                         // Result 0 is success; the whole Data object is then deserialized into
                         // the typed reply.
                         if (Result == 0)
                         {
                             ZoneJoinModeResponseData zoneJoinModeResponseData = JsonConvert.DeserializeObject<ZoneJoinModeResponseData>(jObject["Data"].ToString());

                             // If deserialization yields null, data stays as it was, so the loop
                             // keeps waiting and may end in the timeout message.
                             if (zoneJoinModeResponseData != null)
                             {

                                 data = new ZoneJoinModeResponseAllData { zoneJoinModeResponseData = zoneJoinModeResponseData };
                                 Console.WriteLine("UI收到通知后的主题_" + topic);
                                 return;
                             }



                         }
                         else
                         {
                             // On a nonzero Result the reply is not deserialized; the caller gets
                             // a response object carrying only Result and ModeId.
                             data = new ZoneJoinModeResponseAllData();
                             ZoneJoinModeResponseData zoneJoinModeResponseData = new ZoneJoinModeResponseData();
                             zoneJoinModeResponseData.Result = Result;
                             zoneJoinModeResponseData.ModeId = ModeId;
                             data.zoneJoinModeResponseData = zoneJoinModeResponseData;
                             Console.WriteLine("UI收到通知后的主题_" + topic);
                         }
                     }

                 };
                 // Subscribing before sending means a reply that arrives quickly is not missed.
                 zbGateway.Actions += action;
                 Console.WriteLine("Security/ZoneJoinMode_Actions 启动" + DateTime.Now.ToString());

                 // Any exception while building or sending is swallowed; the method then just
                 // waits out the window and reports a timeout.
                 try
                 {
                     // With null input nothing is sent, so the call always ends with the timeout
                     // message after the full wait.
                     if (zoneJoinModeData != null)
                     {
                         // Resulting message shape:
                         // {"Cluster_ID":0,"Command":4005,"Data":{"ModeId":…,"ZoneList":[{"ZoneId":…},…],"LoginToken":…}}.
                         JObject jObject = new JObject();
                         jObject.Add("Cluster_ID", 0);
                         jObject.Add("Command", 4005);
                         JObject jObject1 = new JObject();
                         JArray jArray = new JArray();
                         // Each zone contributes only its ZoneId; a null ZoneList throws here and
                         // is swallowed by the catch below.
                         foreach (var item in zoneJoinModeData.ZoneList)
                         {
                             JObject jObject2 = new JObject();
                             jObject2.Add("ZoneId", item.ZoneId);
                             jArray.Add(jObject2);

                         }
                         JObject jObject4 = new JObject();
                         jObject4.Add("ModeId", zoneJoinModeData.ModeId);
                         jObject4.Add("ZoneList", jArray);
                         jObject4.Add("LoginToken", zoneJoinModeData.LoginToken);
                         jObject1 = jObject4;
                         jObject.Add("Data", jObject1);
                         zbGateway.Send("Security/ZoneJoinMode", jObject.ToString(), false);
                     }
                 }
                 catch
                 {

                 }
                 // The wait window starts after sending, so the time spent building and sending
                 // the message is not counted against WaitReceiveDataTime.
                 var aDateTime = DateTime.Now;
                 // The loop polls every 10 ms and leaves as soon as the handler has stored any
                 // result, success or error alike.
                 while ((DateTime.Now - aDateTime).TotalMilliseconds < WaitReceiveDataTime)
                 {
                     await Task.Delay(10);
                     if (data != null)
                     {
                         break;

                     }
                 }
                 // The timeout is judged by elapsed time, not by data being null: a break before
                 // the window ends keeps the reply, while running the full window replaces data
                 // with the timeout message.
                 if ((DateTime.Now - aDateTime).TotalMilliseconds > WaitReceiveDataTime)
                 {
                     data = new ZoneJoinModeResponseAllData { errorMessageBase = $" 回复超时，请重新操作" };
                 }
                 // Unsubscribing here keeps this handler from writing into a finished call's
                 // variable when later messages arrive; every path after the subscription reaches
                 // this line.
                 zbGateway.Actions -= action;
                 Console.WriteLine("Security/ZoneJoinMode_Actions 退出" + DateTime.Now.ToString());
                 return data;
             }
             );
            // The caller always gets a non-null result object; the fields that are set tell
            // success, rejection, error or timeout apart.
            return data;


        }
        #endregion

        /// <summary>
        /// 安防把防区从模式SafetyMode移除，1.6.2 （4006）
        /// </summary>
        /// <param name="removeZoneFromModeData"></param>
        /// <returns></returns>
        public static async Task<RemoveZoneFromModeResponseAllData> RemoveZoneFromModeAsync(RemoveZoneFromModeData removeZoneFromModeData)
        {
            // Same flow as ZoneJoinModeAsync, with command 4006 on topic
            // Security/RemoveZoneFromMode and the matching reply topic.
            var data = await Task.Run(async () =>
             {
                 // Written by the handler and polled below; it stays null until a matching reply
                 // or the timeout.
                 RemoveZoneFromModeResponseAllData data = null;
                 ZbGateway zbGateway = ZbGateway.MainGateWay;
                 // No main gateway means an immediate error result with nothing subscribed.
                 if (zbGateway == null)
                 {
                     data = new RemoveZoneFromModeResponseAllData { errorMessageBase = "当前没有主网关" };
                     return data;
                 }
                 Action<string, string> action = (string topic, string message) =>
                 {
                     // Prefix taken from the incoming topic itself, so a reply from any gateway
                     // prefix passes the checks.
                     string[] stopic = topic.Split('/');
                     string tags = stopic[0];
                     JObject jObject = JObject.Parse(message);


                     // Generic gateway error, turned into text by ErrorMess.
                     if (topic == $"{tags}/Error_Respon")
                     {
                         ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         if (errorResponData == null)
                         {
                             data = new RemoveZoneFromModeResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                         }
                         else
                         {
                             data = new RemoveZoneFromModeResponseAllData { errorResponData = errorResponData, errorMessageBase = ErrorMess(errorResponData.Error) };

                         }

                     }

                     // Security errors 1 and 2 get fixed texts; other codes keep only
                     // errorResponData.
                     if (topic == $"{tags}/Security/Error_Respon")
                     {
                         ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         data = new RemoveZoneFromModeResponseAllData();
                         if (errorResponData == null)
                         {
                             data.errorMessageBase = "网关错误回复，且数据是空";
                         }
                         else
                         {
                             if (errorResponData.Error == 1)
                             {
                                 data.errorMessageBase = "网关不是主网关，无法进行该操作。";
                             }
                             else if (errorResponData.Error == 2)
                             {
                                 data.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                             }
                             Console.WriteLine("UI收到通知后的主题_" + topic);
                             data.errorResponData = errorResponData;
                         }

                     }


                     // Result and ModeId are read first so a rejection can be reported without the
                     // full typed reply.
                     if (topic == $"{tags}/Security/RemoveZoneFromMode_Respon")
                     {
                         int Result = JsonConvert.DeserializeObject<int>(jObject["Data"]["Result"].ToString());
                         int ModeId = JsonConvert.DeserializeObject<int>(jObject["Data"]["ModeId"].ToString());

                         if (Result == 0)
                         {
                             // Result 0: full deserialization; a null outcome leaves data
                             // unchanged and the wait continues.
                             RemoveZoneFromModeResponseData removeZoneFromModeResponseData = JsonConvert.DeserializeObject<RemoveZoneFromModeResponseData>(jObject["Data"].ToString());

                             if (removeZoneFromModeResponseData != null)
                             {
                                 data = new RemoveZoneFromModeResponseAllData { removeZoneFromModeResponseData = removeZoneFromModeResponseData };
                                 Console.WriteLine("UI收到通知后的主题_" + topic);
                                 return;
                             }



                         }
                         else
                         {
                             // Nonzero Result: the caller sees only ModeId and Result in the
                             // response object.
                             data = new RemoveZoneFromModeResponseAllData();
                             RemoveZoneFromModeResponseData removeZoneFromModeResponseData = new RemoveZoneFromModeResponseData();

                             removeZoneFromModeResponseData.ModeId = ModeId;
                             removeZoneFromModeResponseData.Result = Result;
                             data.removeZoneFromModeResponseData = removeZoneFromModeResponseData;
                             Console.WriteLine("UI收到通知后的主题_" + topic);
                         }
                     }

                 };
                 // Subscribed before Send so an early reply is caught.
                 zbGateway.Actions += action;
                 Console.WriteLine("Security/RemoveZoneFromMode_Actions 启动" + DateTime.Now.ToString());

                 // Build and send errors are swallowed; the outcome is then a timeout after the
                 // full window.
                 try
                 {
                     // Null input sends nothing and ends in the timeout message.
                     if (removeZoneFromModeData != null)
                     {
                         JObject jObject = new JObject();
                         jObject.Add("Cluster_ID", 0);
                         jObject.Add("Command", 4006);
                         JObject jObject1 = new JObject();
                         JArray jArray = new JArray();
                         // Only ZoneId is sent for each entry of ZoneList.
                         foreach (var item in removeZoneFromModeData.ZoneList)
                         {
                             JObject jObject2 = new JObject();
                             jObject2.Add("ZoneId", item.ZoneId);
                             jArray.Add(jObject2);

                         }
                         JObject jObject4 = new JObject();
                         jObject4.Add("ModeId", removeZoneFromModeData.ModeId);
                         jObject4.Add("ZoneList", jArray);
                         jObject4.Add("LoginToken", removeZoneFromModeData.LoginToken);
                         jObject1 = jObject4;
                         jObject.Add("Data", jObject1);
                         // Payload mirrors ZoneJoinModeAsync apart from the command number 4006
                         // and the topic.
                         zbGateway.Send("Security/RemoveZoneFromMode", jObject.ToString(), false);
                     }
                 }
                 catch
                 {

                 }
                 // The window starts after sending; polling every 10 ms breaks on the first stored
                 // result.
                 var aDateTime = DateTime.Now;
                 while ((DateTime.Now - aDateTime).TotalMilliseconds < WaitReceiveDataTime)
                 {
                     await Task.Delay(10);
                     if (data != null)
                     {
                         break;

                     }

                 }
                 // Decided by elapsed time: only a wait that runs the whole window yields the
                 // timeout message.
                 if ((DateTime.Now - aDateTime).TotalMilliseconds > WaitReceiveDataTime)
                 {
                     data = new RemoveZoneFromModeResponseAllData { errorMessageBase = $" 回复超时，请重新操作" };
                 }
                 // Unsubscribed on every path after subscription, so the handler cannot outlive
                 // the call.
                 zbGateway.Actions -= action;
                 Console.WriteLine("Security/RemoveZoneFromMode_Actions 退出" + DateTime.Now.ToString());
                 return data;
             }

             );
            return data;



        }
        /// <summary>
        /// 设置布防动作，1.6.3
        /// </summary>
        /// <param name="addModeActonData"></param>
        /// <returns></returns>
        public static async Task<AddModeActonResponAllData> AddModeActonAsync(AddModeActionData addModeActonData)
        {
            // Sends command 4007 and, unlike the other methods, always waits the full window
            // before returning.
            var data = await Task.Run(async () =>
             {
                 // Holds the latest result seen; each later matching reply overwrites it.
                 AddModeActonResponAllData data = null;
                 ZbGateway zbGateway = ZbGateway.MainGateWay;
                 if (zbGateway == null)
                 {
                     data = new AddModeActonResponAllData { errorMessageBase = "当前没有主网关" };
                     return data;
                 }
                 // Declared before the handler because the handler resets it; it serves as the
                 // start of the wait window and can move forward.
                 DateTime aDateTime = DateTime.Now;
                 Action<string, string> action = (string topic, string message) =>
                 {

                     // Topic prefix taken from the incoming topic, as in the other methods.
                     string[] stopic = topic.Split('/');
                     string tags = stopic[0];
                     JObject jObject = JObject.Parse(message);

                     // Generic gateway error, turned into text by ErrorMess.
                     if (topic == $"{tags}/Error_Respon")
                     {
                         ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         if (errorResponData == null)
                         {
                             data = new AddModeActonResponAllData { errorMessageBase = "网关错误回复，且数据是空" };
                         }
                         else
                         {
                             data = new AddModeActonResponAllData { errorResponData = errorResponData, errorMessageBase = ErrorMess(errorResponData.Error) };

                         }

                     }

                     // Security error codes 1 and 2 map to fixed texts; other codes keep only the
                     // raw error.
                     if (topic == $"{tags}/Security/Error_Respon")
                     {
                         ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         data = new AddModeActonResponAllData();
                         if (errorResponData == null)
                         {
                             data.errorMessageBase = "网关错误回复，且数据是空";
                         }
                         else
                         {
                             if (errorResponData.Error == 1)
                             {
                                 data.errorMessageBase = "网关不是主网关，无法进行该操作。";
                             }
                             else if (errorResponData.Error == 2)
                             {
                                 data.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                             }
                             Console.WriteLine("UI收到通知后的主题_" + topic);
                             data.errorResponData = errorResponData;
                         }

                     }


                     // Only this reply topic moves the wait window; error topics set data but do
                     // not extend the wait.
                     if (topic == $"{tags}/Security/AddModeActon_Respon")
                     {
                         // Each reply restarts the window, so the loop below ends
                         // WaitReceiveDataTime after the last AddModeActon_Respon, not after
                         // sending.
                         aDateTime = DateTime.Now;
                         int Result = JsonConvert.DeserializeObject<int>(jObject["Data"]["Result"].ToString());
                         int ModeId = JsonConvert.DeserializeObject<int>(jObject["Data"]["ModeId"].ToString());
                         // ActionType is read here as well, so a rejection can echo all three
                         // fields.
                         int ActionType = JsonConvert.DeserializeObject<int>(jObject["Data"]["ActionType"].ToString());
                         if (Result == 0)
                         {
                             AddModeActonResponData addModeActonResponData = JsonConvert.DeserializeObject<AddModeActonResponData>(jObject["Data"].ToString());

                             // A null deserialization on success leaves data as it was, which may
                             // still be null when the wait ends.
                             if (addModeActonResponData != null)
                             {
                                 data = new AddModeActonResponAllData { addModeActonResponData = addModeActonResponData };
                                 Console.WriteLine("UI收到通知后的主题_" + topic);
                                 return;
                             }



                         }
                         else
                         {
                             // Nonzero Result: the response holds Result, ModeId and ActionType
                             // only.
                             data = new AddModeActonResponAllData();
                             AddModeActonResponData addModeActonResponData = new AddModeActonResponData();
                             addModeActonResponData.Result = Result;
                             addModeActonResponData.ModeId = ModeId;
                             addModeActonResponData.ActionType = ActionType;
                             data.addModeActonResponData = addModeActonResponData;
                         }
                     }

                 };
                 // Subscribed before sending so replies are not missed.
                 zbGateway.Actions += action;
                 Console.WriteLine("Security/AddModeActon_Actions 启动" + DateTime.Now.ToString());

                 // Exceptions are swallowed, for example from a null Actions or TaskList. A
                 // missing reply then returns the timeout message.
                 try
                 {
                     // Null input sends nothing; the full window then passes and the timeout
                     // message is returned.
                     if (addModeActonData != null)
                     {
                         JObject jObject = new JObject();
                         jObject.Add("Cluster_ID", 0);
                         jObject.Add("Command", 4007);
                         JObject jObject1 = new JObject();
                         JArray jArray = new JArray();
                         // Only Type 0 and Type 1 entries are serialized; entries of any other
                         // type are dropped from the request.
                         foreach (ActionsData item in addModeActonData.Actions)
                         {
                             // Type 0 is a device action: address, endpoint and its task list.
                             if (item.Type == 0)
                             {
                                 JArray jArray2 = new JArray();
                                 // Each task is sent as TaskType, Data1 and Data2.
                                 foreach (var task in item.TaskList)
                                 {
                                     JObject jObject4 = new JObject();
                                     jObject4.Add("TaskType", task.TaskType);
                                     jObject4.Add("Data1", task.Data1);
                                     jObject4.Add("Data2", task.Data2);


                                     jArray2.Add(jObject4);

                                 }

                                 JObject jObject6 = new JObject();
                                 jObject6.Add("Type", item.Type);
                                 jObject6.Add("DeviceAddr", item.DeviceAddr);
                                 jObject6.Add("Epoint", item.Epoint);
                                 jObject6.Add("TaskList", jArray2);

                                 jArray.Add(jObject6);
                             }
                             else if (item.Type == 1)
                             {
                                 JObject jObject6 = new JObject();
                                 jObject6.Add("Type", item.Type);
                                 jObject6.Add("ScenesId", item.ScenesId);
                                 jArray.Add(jObject6);
                             }


                         }

                         // Resulting Data:
                         // {"ModeId":…,"ActionType":…,"Actions":[…],"LoginToken":…}, wrapped with
                         // Cluster_ID 0 and Command 4007.
                         JObject jObject8 = new JObject();
                         jObject8.Add("ModeId", addModeActonData.ModeId);
                         jObject8.Add("ActionType", addModeActonData.ActionType);
                         jObject8.Add("Actions", jArray);
                         jObject8.Add("LoginToken", addModeActonData.LoginToken);
                         jObject1 = jObject8;
                         jObject.Add("Data", jObject1);
                         zbGateway.Send("Security/AddModeActon", jObject.ToString(), false);
                     }
                 }
                 catch
                 {

                 }
                 // No early exit: the loop always runs the whole window, e.g. with a window of
                 // 5000 ms and a reply at 3000 ms it ends at about 8000 ms.
                 while ((DateTime.Now - aDateTime).TotalMilliseconds < WaitReceiveDataTime)
                 {
                     await Task.Delay(10);
                     
                 }


                 // Timeout is judged by data being null; any stored reply or error from the window
                 // is kept.
                 if (data == null)
                 {
                     data = new AddModeActonResponAllData { errorMessageBase = $" 回复超时，请重新操作" };
                 }

                 // Unsubscribed only after the full window, so every reply in that span can still
                 // overwrite data.
                 zbGateway.Actions -= action;
                 Console.WriteLine("Security/AddModeActon_Actions 退出" + DateTime.Now.ToString());
                 return data;
             }

             );
            return data;



        }
        /// <summary>
        /// 移除布防动作，1.6.4
        /// </summary>
        /// <param name="removeActonFromModeData"></param>
        /// <returns></returns>
        public static async Task<RemoveActionFromModeAllData> RemoveActionFromModeAsync(RemoveActonFromModeData removeActonFromModeData)
        {
            // Same flow as RemoveZoneFromModeAsync, with command 4008 on topic
            // Security/RemoveActonFromMode.
            var data = await Task.Run(async () =>
             {
                 // Written by the handler and polled below; it stays null until a result arrives
                 // or the timeout.
                 RemoveActionFromModeAllData data = null;
                 ZbGateway zbGateway = ZbGateway.MainGateWay;
                 // Missing main gateway gives an immediate error result.
                 if (zbGateway == null)
                 {
                     data = new RemoveActionFromModeAllData { errorMessageBase = "当前没有主网关" };
                     return data;
                 }
                 Action<string, string> action = (string topic, string message) =>
                 {
                     // Prefix taken from the incoming topic, so any gateway prefix matches.
                     string[] stopic = topic.Split('/');
                     string tags = stopic[0];
                     JObject jObject = JObject.Parse(message);


                     // Generic gateway error, turned into text by ErrorMess.
                     if (topic == $"{tags}/Error_Respon")
                     {
                         ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         if (errorResponData == null)
                         {
                             data = new RemoveActionFromModeAllData { errorMessageBase = "网关错误回复，且数据是空" };
                         }
                         else
                         {
                             data = new RemoveActionFromModeAllData { errorResponData = errorResponData, errorMessageBase = ErrorMess(errorResponData.Error) };

                         }

                     }

                     // Security codes 1 and 2 get fixed texts; other codes keep only
                     // errorResponData.
                     if (topic == $"{tags}/Security/Error_Respon")
                     {
                         ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         data = new RemoveActionFromModeAllData();
                         if (errorResponData == null)
                         {
                             data.errorMessageBase = "网关错误回复，且数据是空";
                         }
                         else
                         {
                             if (errorResponData.Error == 1)
                             {
                                 data.errorMessageBase = "网关不是主网关，无法进行该操作。";
                             }
                             else if (errorResponData.Error == 2)
                             {
                                 data.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                             }
                             Console.WriteLine("UI收到通知后的主题_" + topic);
                             data.errorResponData = errorResponData;
                         }

                     }


                     // Only Result is read from the reply before branching; ModeId is not
                     // extracted here.
                     if (topic == $"{tags}/Security/RemoveActonFromMode_Respon")
                     {
                         int Result = JsonConvert.DeserializeObject<int>(jObject["Data"]["Result"].ToString());

                         if (Result == 0)
                         {
                             // Result 0: the full Data is deserialized; a null outcome leaves data
                             // unchanged and polling continues.
                             RemoveActionFromModeResponData removeActonFromModeResponData = JsonConvert.DeserializeObject<RemoveActionFromModeResponData>(jObject["Data"].ToString());

                             if (removeActonFromModeResponData != null)
                             {

                                 data = new RemoveActionFromModeAllData { removeActonFromModeResponData = removeActonFromModeResponData };
                                 Console.WriteLine("UI收到通知后的主题_" + topic);
                                 return;
                             }



                         }
                         else
                         {
                             // A nonzero Result is reported only as an error message; the Result
                             // value itself is not passed back.
                             data = new RemoveActionFromModeAllData { errorMessageBase = "网关返回的数据为空" };
                         }
                     }

                 };
                 // Subscribed before sending so a fast reply is caught.
                 zbGateway.Actions += action;
                 Console.WriteLine("Security/RemoveActonFromMode_Actions 启动" + DateTime.Now.ToString());

                 try
                 {
                     // Null input sends nothing, which leads to the timeout message.
                     if (removeActonFromModeData != null)
                     {
                         JObject jObject = new JObject();
                         jObject.Add("Cluster_ID", 0);
                         jObject.Add("Command", 4008);
                         JObject jObject1 = new JObject();
                         JArray jArray = new JArray();
                         // Type 0 entries send device address and endpoint without any task list;
                         // Type 1 sends the scene id; other types are left out.
                         foreach (RemoveActionsData item in removeActonFromModeData.Actions)
                         {
                             if (item.Type == 0)
                             {
                                 JObject jObject6 = new JObject();
                                 jObject6.Add("Type", item.Type);
                                 jObject6.Add("DeviceAddr", item.DeviceAddr);
                                 jObject6.Add("Epoint", item.Epoint);
                                 jArray.Add(jObject6);
                             }
                             else if (item.Type == 1)
                             {
                                 JObject jObject6 = new JObject();
                                 jObject6.Add("Type", item.Type);
                                 jObject6.Add("ScenesId", item.ScenesId);
                                 jArray.Add(jObject6);
                             }


                         }

                         // Data carries ModeId, ActionType, the action list and LoginToken under
                         // Command 4008.
                         JObject jObject8 = new JObject();
                         jObject8.Add("ModeId", removeActonFromModeData.ModeId);
                         jObject8.Add("ActionType", removeActonFromModeData.ActionType);
                         jObject8.Add("Actions", jArray);
                         jObject8.Add("LoginToken", removeActonFromModeData.LoginToken);
                         jObject1 = jObject8;
                         jObject.Add("Data", jObject1);
                         zbGateway.Send("Security/RemoveActonFromMode", jObject.ToString(), false);
                     }
                 }
                 catch
                 {

                 }
                 // Window starts after sending; polling every 10 ms stops at the first stored
                 // result.
                 var aDateTime = DateTime.Now;
                 while ((DateTime.Now - aDateTime).TotalMilliseconds < WaitReceiveDataTime)
                 {
                     await Task.Delay(10);
                     if (data != null)
                     {
                         break;

                     }
                 }
                 // Only a wait that runs the whole window replaces data with the timeout message.
                 if ((DateTime.Now - aDateTime).TotalMilliseconds > WaitReceiveDataTime)
                 {
                     data = new RemoveActionFromModeAllData { errorMessageBase = $" 回复超时，请重新操作" };
                 }
                 // Handler removed on every path after subscription.
                 zbGateway.Actions -= action;
                 Console.WriteLine("Security/RemoveActonFromMode_Actions 退出" + DateTime.Now.ToString());
                 return data;
             }

             );
            return data;



        }
        /// <summary>
        /// 获取布防列表，1.6.5
        /// </summary>
        /// <returns></returns>
        public static async Task<GetModeListAllData> GetModeListAsync()
        {
            // Reads the mode list with command 4009; it takes no input, so a request is always
            // attempted.
            var data = await Task.Run(async () =>
             {
                 // Null until the list, an error or the timeout arrives.
                 GetModeListAllData data = null;
                 ZbGateway zbGateway = ZbGateway.MainGateWay;
                 // No main gateway gives an immediate error result.
                 if (zbGateway == null)
                 {
                     data = new GetModeListAllData { errorMessageBase = "当前没有主网关" };
                     return data;
                 }
                 Action<string, string> action = (string topic, string message) =>
                 {
                     // Prefix taken from the incoming topic, as elsewhere.
                     string[] stopic = topic.Split('/');
                     string tags = stopic[0];
                     JObject jObject = JObject.Parse(message);

                     // This method handles the generic error topic only; a Security/Error_Respon
                     // does not end the wait, which then runs to the timeout.
                     if (topic == $"{tags}/Error_Respon")
                     {
                         ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         if (errorResponData == null)
                         {
                             data = new GetModeListAllData { errorMessageBase = "网关错误回复，且数据是空" };
                         }
                         else
                         {
                             data = new GetModeListAllData { errorResponData = errorResponData, errorMessageBase = ErrorMess(errorResponData.Error) };

                         }

                     }

                     // The reply topic is matched exactly as written here; the whole Data object
                     // becomes the mode list.
                     if (topic == $"{tags}/Security/GetModeList_Repon")
                     {
                         GetModeListData getModeListData = JsonConvert.DeserializeObject<GetModeListData>(jObject["Data"].ToString());

                         if (getModeListData != null)
                         {
                             data = new GetModeListAllData { getModeListData = getModeListData };
                             Console.WriteLine("UI收到通知后的主题_" + topic);
                         }
                         else
                         {
                             // An empty or null list payload is reported as an error message
                             // rather than left null, so the wait ends at once.
                             data = new GetModeListAllData { errorMessageBase = "网关返回的数据为空" };
                             return;
                         }
                     }
                 };
                 // Subscribed before sending so the reply is not missed.
                 zbGateway.Actions += action;
                 Console.WriteLine("Security/GetModeList_Actions 启动" + DateTime.Now.ToString());

                 try
                 {

                     // The request carries no Data object, only the cluster and command number.
                     JObject jObject = new JObject();
                     jObject.Add("Cluster_ID", 0);
                     jObject.Add("Command", 4009);

                     zbGateway.Send("Security/GetModeList", jObject.ToString(), false);

                 }
                 catch
                 {

                 }
                 // Window starts after sending; polling every 10 ms breaks on the first result.
                 var aDateTime = DateTime.Now;
                 while ((DateTime.Now - aDateTime).TotalMilliseconds < WaitReceiveDataTime)
                 {
                     await Task.Delay(10);
                     if (data != null)
                     {
                         break;

                     }
                 }
                 // The timeout message replaces data only when the full window has elapsed.
                 if ((DateTime.Now - aDateTime).TotalMilliseconds > WaitReceiveDataTime)
                 {
                     data = new GetModeListAllData { errorMessageBase = $" 回复超时，请重新操作" };
                 }
                 // Unsubscribed on every path after subscription, so later list replies do not
                 // reach this handler.
                 zbGateway.Actions -= action;
                 Console.WriteLine("Security/GetModeList_Actions 退出" + DateTime.Now.ToString());
                 return data;
             }
             );
            // Always non-null for the caller; getModeListData is set only on a successful reply.
            return data;


        }
    }
    #endregion
#pragma warning restore IDE1006 //限制大小写



}
