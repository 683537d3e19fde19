/*
 * Wraps several security-gateway requests as async calls over the main gateway's message channel:
 * setting and deleting coercion push numbers, adding a note to a number, listing numbers,
 * disabling push messages and admin logout. It also declares serializable reply and request types
 * for zone-related commands. Each call follows one pattern: take ZbGateway.MainGateWay, attach a
 * handler to its Actions that turns matching reply topics into a result object, send a JSON body
 * with Cluster_ID 0 and a command number on a Security topic, poll the captured result until it is
 * set or the wait limit passes, then detach the handler. The handler and the polling loop share
 * only that captured local, so the handler must be attached before Send and removed before
 * returning. Failures come back as result objects carrying errorMessageBase text rather than as
 * exceptions, except in SetCoercePhoneNumberNoteAsync, which returns null on timeout.
 */
using static ZigBee.Device.CommonDevice;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Phone.UserCenter;
using System;
using System.Threading.Tasks;

namespace ZigBee.Device
{
    public partial class Safeguard
    {
        /// <summary>
        /// 设置胁迫状态下的电话号码
        /// </summary>
        /// <param name="setCoercePhoneNumberData"></param>
        /// <returns></returns>
        public static async Task<SetCoercePhoneNumberAllResponseData> SetCoercePhoneNumberAsync(SetCoercePhoneNumberData setCoercePhoneNumberData)
        {
            // Runs the whole exchange on the thread pool. The lambda's return value becomes the
            // method result, so every exit path inside it returns a response object and never
            // throws on timeout.
            SetCoercePhoneNumberAllResponseData setCoercePhoneNumberAllResponseData = await Task.Run(async () =>
             {
                 // Shared by the reply handler and the polling loop below. Null means no reply
                 // yet, and any assignment by the handler, success or error, ends the wait.
                 SetCoercePhoneNumberAllResponseData responDataAll = null;
                 var zbGateway = ZbGateway.MainGateWay;
                 // Without a main gateway, nothing is subscribed or sent, and the call returns at
                 // once with an error-message result.
                 if (zbGateway == null)
                 {
                     responDataAll = new SetCoercePhoneNumberAllResponseData() { errorMessageBase = "当前没有主网关" };
                     return responDataAll;
                 }
                 // Invoked for every message the gateway raises, on whatever thread raises it. It
                 // filters by topic and only ever writes the captured result, so messages for
                 // other requests pass through untouched.
                 Action<string, string> recAction = (topic, message) =>
                   {
                       // The gateway id is taken from the first segment of the incoming topic
                       // itself. For example, "abc/Security/AddZoneAction_Respon" gives gwID
                       // "abc", so the checks below match a reply from any gateway id.
                       var gwID = topic.Split('/')[0];
                       // Parsed before any topic check, so messages on unrelated topics are parsed
                       // as well. A message that is not valid JSON throws inside the handler
                       // rather than in this method.
                       JObject jObject = JObject.Parse(message);
                       // Generic gateway error reply. Its message text is looked up with ErrorMess
                       // from the numeric Error code.
                       if (topic == gwID + "/Error_Respon")
                       {
                           // The payload sits under the "Data" key. Its string form is
                           // deserialized a second time into the typed error model.
                           var model = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                           if (model == null)
                           {
                               responDataAll = new SetCoercePhoneNumberAllResponseData() { errorMessageBase = "网关错误回复，且数据是空" };
                           }
                           else
                           {
                               responDataAll = new SetCoercePhoneNumberAllResponseData()
                               {
                                   errorResponData = model,
                                   errorMessageBase = ErrorMess(model.Error)
                               };
                           }
                       }
                       // Security-specific error reply. Codes 1 and 2 get fixed messages. Any
                       // other code leaves errorMessageBase unset but still fills errorResponData
                       // with the raw reply.
                       if (topic == gwID + "/Security/Error_Respon")
                       {
                           var model = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                           // Created before the null check so both branches only set fields on
                           // this one object.
                           responDataAll = new SetCoercePhoneNumberAllResponseData();
                           if (model == null)
                           {
                               responDataAll.errorMessageBase = "网关错误回复，且数据是空";
                           }
                           else
                           {
                               if (model.Error == 1)
                               {
                                   responDataAll.errorMessageBase = "网关不是主网关，无法进行该操作。";

                               }
                               else if (model.Error == 2)
                               {
                                   responDataAll.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";

                               }
                               Console.WriteLine("UI收到通知后的主题_" + topic);
                               responDataAll.errorResponData = model;
                           }

                       }
                       // Success reply for the add request. Callers read
                       // setCoercePhoneNumberResponseData for success and errorMessageBase for
                       // failure, so only one of them is set on any result this handler produces.
                       if (topic == gwID + "/Security/AddZoneAction_Respon")
                       {
                           var model = JsonConvert.DeserializeObject<SetCoercePhoneNumberResponseData>(jObject["Data"].ToString());
                           if (model != null)
                           {
                               responDataAll = new SetCoercePhoneNumberAllResponseData()
                               {
                                   setCoercePhoneNumberResponseData = model
                               };
                               Console.WriteLine("UI收到通知后的主题_" + topic);
                           }
                           else
                           {
                               // A matching reply whose Data deserializes to null still ends the
                               // wait, reporting an empty-reply message instead of a timeout.
                               responDataAll = new SetCoercePhoneNumberAllResponseData() { errorMessageBase = "网关回复数据是空" };
                           }
                       }
                   };
                 // Subscribed before Send so that a reply arriving immediately after sending is
                 // not lost.
                 zbGateway.Actions += recAction;
                 Console.WriteLine("Security/AddZoneAction(设置胁迫状态下的电话号码）_Actions启动_" + DateTime.Now.ToString());

                 // Any exception while building or sending the request is swallowed. The method
                 // then waits out the full limit and returns the timeout result.
                 try
                 {
                     // With a null argument nothing is sent, so the call always ends with the
                     // timeout result after the full wait.
                     if (setCoercePhoneNumberData != null)
                     {
                         JObject jObject = new JObject
                         {
                             { "Cluster_ID", 0 },
                             { "Command", 4030 },
                         };
                         JArray jArray = new JArray();
                         // Only actions whose Type is 2 are copied into the request, and each
                         // target contributes just its PushNumber. Other types are left out, and
                         // if none match, an empty Actions array is still sent.
                         foreach (var action in setCoercePhoneNumberData.Actions)
                         {
                             if (action.Type == 2)
                             {
                                 JArray jArray1 = new JArray();
                                 foreach (var action1 in action.PushTarget)
                                 {
                                     JObject jObject1 = new JObject
                                     {
                                         { "PushNumber", action1.PushNumber }
                                     };
                                     jArray1.Add(jObject1);
                                 }
                                 JObject jObject2 = new JObject
                                 {
                                         { "Type", action.Type },
                                         { "PushTarget", jArray1 }
                                 };
                                 jArray.Add(jObject2);
                             }

                         }
                         // ActionType is fixed to 253, the value that
                         // CheckCoercePhoneNumberAsync's parameter comment gives for the
                         // user-state number list. LoginToken is passed through from the argument
                         // unchanged.
                         JObject data = new JObject
                             {
                                 { "ActionType", 253 },
                                 { "Actions",jArray },
                                 { "LoginToken", setCoercePhoneNumberData.LoginToken }
                             };

                         jObject.Add("Data", data);

                         // The reply topics the handler waits for are this topic with "_Respon"
                         // appended, after the gateway-id prefix.
                         zbGateway.Send("Security/AddZoneAction", jObject.ToString());
                     }
                 }
                 catch
                 {

                 }

                 // Elapsed time is measured from here, after sending. With 10 ms polls, the wait
                 // lasts up to WaitReceiveDataTime plus one poll interval.
                 var nowStart = DateTime.Now;
                 while ((DateTime.Now - nowStart).TotalMilliseconds < WaitReceiveDataTime)
                 {
                     await Task.Delay(10);
                     // The first result the handler writes, success or error, ends the loop early.
                     if (responDataAll != null)
                         break;
                 }
                 //超时
                 if ((DateTime.Now - nowStart).TotalMilliseconds > WaitReceiveDataTime)
                 {
                     // Elapsed time is re-checked after the loop. Whenever the wait has run past
                     // the limit, this timeout result replaces whatever responDataAll held.
                     responDataAll = new SetCoercePhoneNumberAllResponseData() { errorMessageBase = " 回复超时，请重新操作" };
                 }
                 // Removed before returning, so this call's handler stops running for later
                 // gateway messages and cannot write into a finished call's result.
                 zbGateway.Actions -= recAction;
                 Console.WriteLine("Security/AddZoneAction(设置胁迫状态下的电话号码）_Actions 退出_" + DateTime.Now.ToString());
                 return responDataAll;
             });
            return setCoercePhoneNumberAllResponseData;
        }

        /// <summary>
        /// 设置号码备注
        /// </summary>
        /// <param name="strPhone"></param>
        /// <param name="strNote"></param>
        /// <returns></returns>
        public static async Task<SetCoercePhoneNumberResponseData> SetCoercePhoneNumberNoteAsync(string strPhone, string strNote)
        {
            // Shared with the handler below. It stays null until a matching reply arrives and is
            // returned as null if none does.
            SetCoercePhoneNumberResponseData setCoercePhoneNumberData = null;
            var zbGateway = ZbGateway.MainGateWay;
            // With no main gateway, a response with Result set to -2 is returned instead of null,
            // and nothing is sent.
            if (zbGateway == null)
            {
                setCoercePhoneNumberData = new SetCoercePhoneNumberResponseData();
                setCoercePhoneNumberData.Result = -2;
                return setCoercePhoneNumberData;
            }
            // Unlike the other methods, this one runs on the caller's context rather than in
            // Task.Run. It listens only for the AddPushNumberNote reply topic, so gateway error
            // topics are ignored and such a failure ends in a null timeout result.
            Action<string, string> recAction = (topic, message) =>
            {
                var gwID = topic.Split('/')[0];
                if (topic == gwID + "/Security/AddPushNumberNote_Respon")
                {
                    // Parsing happens only for the matching topic, so other traffic is never
                    // parsed by this handler.
                    JObject jObject = JObject.Parse(message);
                    setCoercePhoneNumberData = JsonConvert.DeserializeObject<SetCoercePhoneNumberResponseData>(jObject["Data"].ToString());
                }

            };
            zbGateway.Actions += recAction;
            try
            {
                JObject jObject = new JObject
                 {
                     { "Cluster_ID", 0 },
                     { "Command", 4038 },
                 };

                // The login token is read from RenvetoSafeguardLogic.Current at send time rather
                // than passed in. ActionType is fixed to 253 as in the add request, and the phone
                // number and note go through unchanged.
                JObject data = new JObject
                             {
                                 { "ActionType", 253 },
                                 { "LoginToken", RenvetoSafeguardLogic.Current.GetLoginToken() },
                                 { "PushNumber", strPhone },
                                 { "PushNumberNote", strNote },
                             };

                jObject.Add("Data", data);

                // A failure here is swallowed by the empty catch, and the loop below then runs to
                // its end.
                zbGateway.Send("Security/AddPushNumberNote", jObject.ToString());
            }
            catch
            {

            }

            // Counts 50 ms delays. timeOut runs from 0 through 60, so without a reply the loop
            // makes 61 passes, about 3050 ms, before giving up.
            int timeOut = 0;
            while (timeOut <= 60)
            {
                await Task.Delay(50);
                if (setCoercePhoneNumberData != null)
                    break;
                ++timeOut;
            }
            // Unsubscribed on both outcomes. The value returned is null when the loop ran out
            // without a reply.
            zbGateway.Actions -= recAction;
            return setCoercePhoneNumberData;
        }

        /// <summary>
        /// 删除胁迫状态下的电话号码
        /// </summary>
        /// <param name="delCoercePhoneNumberData"></param>
        /// <returns></returns>
        public static async Task<DelCoercePhoneNumberAllResponseData> DelCoercePhoneNumberAsync(DelCoercePhoneNumberData delCoercePhoneNumberData)
        {
            // Same request/reply pattern as SetCoercePhoneNumberAsync, sent on
            // Security/DelZoneAction with command 4031. It is completed by the
            // DelZoneAction_Respon topic or by either error topic.
            DelCoercePhoneNumberAllResponseData delCoercePhoneNumberAllResponseData = await Task.Run(async () =>
             {
                 // Written by the handler and polled below. The first non-null value ends the
                 // wait.
                 DelCoercePhoneNumberAllResponseData responDataAll = null;
                 var zbGateway = ZbGateway.MainGateWay;
                 if (zbGateway == null)
                 {
                     responDataAll = new DelCoercePhoneNumberAllResponseData() { errorMessageBase = "当前没有主网关" };
                     return responDataAll;
                 }
                 // Filters by the same gateway-id prefix taken from each incoming topic, and
                 // parses every message before checking its topic.
                 Action<string, string> recAction = (topic, message) =>
                 {
                     var gwID = topic.Split('/')[0];
                     JObject jObject = JObject.Parse(message);
                     // Generic error reply. Its text comes from ErrorMess for the reply's Error
                     // code.
                     if (topic == gwID + "/Error_Respon")
                     {
                         var model = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         if (model == null)
                         {
                             responDataAll = new DelCoercePhoneNumberAllResponseData() { errorMessageBase = "网关错误回复，且数据是空" };
                         }
                         else
                         {
                             responDataAll = new DelCoercePhoneNumberAllResponseData()
                             {
                                 errorResponData = model,
                                 errorMessageBase = ErrorMess(model.Error)
                             };
                         }
                     }
                     // Codes 1 and 2 get fixed messages. Other codes keep only errorResponData,
                     // with no message text.
                     if (topic == gwID + "/Security/Error_Respon")
                     {
                         var model = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         responDataAll = new DelCoercePhoneNumberAllResponseData();
                         if (model == null)
                         {
                             responDataAll.errorMessageBase = "网关错误回复，且数据是空";
                         }
                         else
                         {
                             if (model.Error == 1)
                             {
                                 responDataAll.errorMessageBase = "网关不是主网关，无法进行该操作。";

                             }
                             else if (model.Error == 2)
                             {
                                 responDataAll.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";

                             }
                             Console.WriteLine("UI收到通知后的主题_" + topic);
                             responDataAll.errorResponData = model;
                         }

                     }
                     // Success reply for deletion. A null model still ends the wait with an
                     // empty-reply message.
                     if (topic == gwID + "/Security/DelZoneAction_Respon")
                     {
                         var model = JsonConvert.DeserializeObject<DelCoercePhoneNumberResponseData>(jObject["Data"].ToString());
                         if (model != null)
                         {
                             responDataAll = new DelCoercePhoneNumberAllResponseData()
                             {
                                 delCoercePhoneNumberResponseData = model
                             };
                             Console.WriteLine("UI收到通知后的主题_" + topic);
                         }
                         else
                         {
                             responDataAll = new DelCoercePhoneNumberAllResponseData() { errorMessageBase = "网关回复数据是空" };
                         }
                     }
                 };
                 // Attached before sending so that an immediate reply is caught.
                 zbGateway.Actions += recAction;
                 Console.WriteLine("Security/AddZoneAction(删除胁迫状态下的电话号码）_Actions启动_" + DateTime.Now.ToString());
                 try
                 {
                     // A null argument sends nothing and leads to the timeout result after the
                     // full wait.
                     if (delCoercePhoneNumberData != null)
                     {
                         JObject jObject = new JObject
                         {
                             { "Cluster_ID", 0 },
                             { "Command", 4031 },
                         };
                         JArray jArray = new JArray();
                         // As in the add request, only Type 2 actions are forwarded, each as a
                         // list of PushNumber objects, and other types are dropped.
                         foreach (var action in delCoercePhoneNumberData.Actions)
                         {
                             if (action.Type == 2)
                             {
                                 JArray jArray1 = new JArray();
                                 foreach (var action1 in action.PushTarget)
                                 {
                                     JObject jObject1 = new JObject
                                     {
                                         { "PushNumber", action1.PushNumber }
                                     };
                                     jArray1.Add(jObject1);
                                 }
                                 JObject jObject2 = new JObject
                                 {
                                         { "Type", action.Type },
                                         { "PushTarget", jArray1 }
                                 };
                                 jArray.Add(jObject2);
                             }

                         }
                         // Numbers are removed from the fixed 253 action group, the same group the
                         // add request writes to. The argument's LoginToken is passed through.
                         JObject data = new JObject
                             {
                                 { "ActionType", 253 },
                                 { "Actions",jArray },
                                 { "LoginToken", delCoercePhoneNumberData.LoginToken }
                             };

                         jObject.Add("Data", data);

                         zbGateway.Send("Security/DelZoneAction", jObject.ToString());
                     }
                 }
                 catch
                 {

                 }

                 // Same 10 ms polling against WaitReceiveDataTime as the other security calls.
                 var nowStart = DateTime.Now;
                 while ((DateTime.Now - nowStart).TotalMilliseconds < WaitReceiveDataTime)
                 {
                     await Task.Delay(10);
                     if (responDataAll != null)
                         break;
                 }
                 //超时
                 if ((DateTime.Now - nowStart).TotalMilliseconds > WaitReceiveDataTime)
                 {
                     // A wait that ended beyond the limit yields this timeout result, overwriting
                     // anything set.
                     responDataAll = new DelCoercePhoneNumberAllResponseData() { errorMessageBase = " 回复超时，请重新操作" };
                 }
                 // Detached on every path after the gateway check, including timeout.
                 zbGateway.Actions -= recAction;
                 Console.WriteLine("Security/AddZoneAction(删除胁迫状态下的电话号码）_Actions 退出_" + DateTime.Now.ToString());
                 return responDataAll;
             });
            return delCoercePhoneNumberAllResponseData;
        }


        /// <summary>
        /// 查看胁迫状态下的电话号码
        /// </summary>
        /// <param name="actionType">253：查看用户状态下的所有电话号码,254：查看管理员状态下的所有电话号码</param>
        /// <returns></returns>
        public static async Task<CheckCoercePhoneNumberAllResponseData> CheckCoercePhoneNumberAsync(int actionType = 253)
        {
            // Reads the stored numbers. Unlike add and delete, no login token is sent. The handler
            // has no branch for Security/Error_Respon, so that kind of error reply ends in the
            // timeout result.
            CheckCoercePhoneNumberAllResponseData checkCoercePhoneNumberAllResponseData = await Task.Run(async () =>
             {
                 CheckCoercePhoneNumberAllResponseData responDataAll = null;
                 var zbGateway = ZbGateway.MainGateWay;
                 if (zbGateway == null)
                 {
                     responDataAll = new CheckCoercePhoneNumberAllResponseData() { errorMessageBase = "当前没有主网关" };
                     return responDataAll;
                 }
                 // Only the generic error topic and the CatZoneAction reply topic assign a result.
                 // Any other topic is ignored after parsing.
                 Action<string, string> recAction = (topic, message) =>
                   {
                       var gwID = topic.Split('/')[0];
                       JObject jObject = JObject.Parse(message);
                       // Generic error reply, with text looked up by ErrorMess.
                       if (topic == gwID + "/Error_Respon")
                       {
                           var model = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                           if (model == null)
                           {
                               responDataAll = new CheckCoercePhoneNumberAllResponseData() { errorMessageBase = "网关错误回复，且数据是空" };
                           }
                           else
                           {
                               responDataAll = new CheckCoercePhoneNumberAllResponseData()
                               {
                                   errorResponData = model,
                                   errorMessageBase = ErrorMess(model.Error)
                               };
                           }
                       }
                       // Success reply. The typed payload is wrapped in
                       // checkCoercePhoneNumberResponseData for the caller.
                       if (topic == gwID + "/Security/CatZoneAction_Respon")
                       {
                           var model = JsonConvert.DeserializeObject<CheckCoercePhoneNumberResponseData>(jObject["Data"].ToString());
                           if (model != null)
                           {
                               responDataAll = new CheckCoercePhoneNumberAllResponseData()
                               {
                                   checkCoercePhoneNumberResponseData = model
                               };
                               Console.WriteLine("UI收到通知后的主题_" + topic);
                           }
                           else
                           {
                               // A null payload still completes the call with an empty-reply
                               // message.
                               responDataAll = new CheckCoercePhoneNumberAllResponseData() { errorMessageBase = "网关回复数据是空" };
                           }
                       }
                   };
                 // Subscribed before the request goes out.
                 zbGateway.Actions += recAction;
                 Console.WriteLine("Security/CatZoneAction(查看胁迫状态下的电话号码）_Actions启动_" + DateTime.Now.ToString());

                 try
                 {

                     JObject jObject = new JObject
                     {
                         { "Cluster_ID", 0 },
                         { "Command", 4032 },
                     };
                     // actionType is forwarded without any check. The parameter comment lists 253
                     // and 254 as the meaningful values, and 253 is the default.
                     JObject data = new JObject
                         {
                                 { "ActionType", actionType },
                         };

                     jObject.Add("Data", data);

                     // Send failures are swallowed below, leaving the call to end with the timeout
                     // result.
                     zbGateway.Send("Security/CatZoneAction", jObject.ToString());

                 }
                 catch
                 {

                 }

                 // Polls every 10 ms until the handler sets a result or WaitReceiveDataTime
                 // passes.
                 var nowStart = DateTime.Now;
                 while ((DateTime.Now - nowStart).TotalMilliseconds < WaitReceiveDataTime)
                 {
                     await Task.Delay(10);
                     if (responDataAll != null)
                         break;
                 }
                 //超时
                 if ((DateTime.Now - nowStart).TotalMilliseconds > WaitReceiveDataTime)
                 {
                     // Overwrites responDataAll whenever elapsed time exceeds the limit after the
                     // loop.
                     responDataAll = new CheckCoercePhoneNumberAllResponseData() { errorMessageBase = " 回复超时，请重新操作" };
                 }
                 // Detached before returning so the handler stops writing into this result.
                 zbGateway.Actions -= recAction;
                 Console.WriteLine("Security/CatZoneAction(查看胁迫状态下的电话号码）_Actions 退出_" + DateTime.Now.ToString());
                 return responDataAll;
             });
            return checkCoercePhoneNumberAllResponseData;
        }

        /// <summary>
        /// 禁止推送消息
        /// </summary>
        /// <param name="zoneType"></param>
        /// <param name="isDisablePushMessage"></param>
        /// <returns></returns>
        public static async Task<DisablePushMessageResposeAllData> DisablePushMessageAsync(int zoneType, int isDisablePushMessage)
        {
            // Same pattern on Security/DisablePushMessage with command 4034. Only the generic
            // error topic and the DisablePushMessage_Respon topic complete the wait.
            DisablePushMessageResposeAllData disablePushMessageResposeAllData = await Task.Run(async () =>
             {
                 DisablePushMessageResposeAllData responDataAll = null;
                 var zbGateway = ZbGateway.MainGateWay;
                 if (zbGateway == null)
                 {
                     responDataAll = new DisablePushMessageResposeAllData() { errorMessageBase = "当前没有主网关" };
                     return responDataAll;
                 }
                 Action<string, string> recAction = (topic, message) =>
                 {
                     var gwID = topic.Split('/')[0];
                     JObject jObject = JObject.Parse(message);
                     // Generic error reply, mapped to text by ErrorMess.
                     if (topic == gwID + "/Error_Respon")
                     {
                         var model = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                         if (model == null)
                         {
                             responDataAll = new DisablePushMessageResposeAllData() { errorMessageBase = "网关错误回复，且数据是空" };
                         }
                         else
                         {
                             responDataAll = new DisablePushMessageResposeAllData()
                             {
                                 errorResponData = model,
                                 errorMessageBase = ErrorMess(model.Error)
                             };
                         }
                     }
                     if (topic == gwID + "/Security/DisablePushMessage_Respon")
                     {
                         // Success payload, wrapped in disablePushMessageResponseData. A null
                         // payload gives the empty-reply message instead.
                         var model = JsonConvert.DeserializeObject<DisablePushMessageResponseData>(jObject["Data"].ToString());
                         if (model != null)
                         {
                             responDataAll = new DisablePushMessageResposeAllData()
                             {
                                 disablePushMessageResponseData = model
                             };
                             Console.WriteLine("UI收到通知后的主题_" + topic);
                         }
                         else
                         {
                             responDataAll = new DisablePushMessageResposeAllData() { errorMessageBase = "网关回复数据是空" };
                         }
                     }
                 };
                 // Attached before Send so a fast reply is seen.
                 zbGateway.Actions += recAction;
                 Console.WriteLine("Security/DisablePushMessage_Actions启动_" + DateTime.Now.ToString());

                 try
                 {

                     JObject jObject = new JObject
                     {
                         { "Cluster_ID", 0 },
                         { "Command", 4034 },
                     };
                     // Both arguments are copied into the request as given, with no login token
                     // and no range check on either value.
                     JObject data = new JObject
                         {
                                 { "ZoneType", zoneType },
                                 { "IsDisablePushMessage", isDisablePushMessage }
                         };

                     jObject.Add("Data", data);

                     zbGateway.Send("Security/DisablePushMessage", jObject.ToString());

                 }
                 catch
                 {

                 }

                 // Same 10 ms polling loop bounded by WaitReceiveDataTime.
                 var nowStart = DateTime.Now;
                 while ((DateTime.Now - nowStart).TotalMilliseconds < WaitReceiveDataTime)
                 {
                     await Task.Delay(10);
                     if (responDataAll != null)
                         break;
                 }
                 //超时
                 if ((DateTime.Now - nowStart).TotalMilliseconds > WaitReceiveDataTime)
                 {
                     // Timeout result, applied whenever elapsed time is past the limit after the
                     // loop.
                     responDataAll = new DisablePushMessageResposeAllData() { errorMessageBase = " 回复超时，请重新操作" };
                 }
                 // Handler removed on every path past the gateway check.
                 zbGateway.Actions -= recAction;
                 Console.WriteLine("Security/DisablePushMessage_Actions 退出_" + DateTime.Now.ToString());
                 return responDataAll;
             });
            return disablePushMessageResposeAllData;
        }


        /// <summary>
        /// 管理员退出登陆
        /// </summary>
        /// <param name="loginToken"></param>
        /// <returns></returns>
        public static async Task<AdminLogOutResposeAllData> AdminLogOutAsync(string loginToken)
        {
            // Same pattern on Security/AdminLogOut with command 4035. Only the token is sent, and
            // only the generic error topic and AdminLogOut_Respon complete the wait.
            var adminLogOutResposeAllData = await Task.Run(async () =>
            {
                AdminLogOutResposeAllData responDataAll = null;
                var zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    responDataAll = new AdminLogOutResposeAllData() { errorMessageBase = "当前没有主网关" };
                    return responDataAll;
                }
                Action<string, string> recAction = (topic, message) =>
                {
                    var gwID = topic.Split('/')[0];
                    JObject jObject = JObject.Parse(message);
                    // Generic error reply, with text from ErrorMess.
                    if (topic == gwID + "/Error_Respon")
                    {
                        var model = JsonConvert.DeserializeObject<ErrorResponData>(jObject["Data"].ToString());
                        if (model == null)
                        {
                            responDataAll = new AdminLogOutResposeAllData() { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            responDataAll = new AdminLogOutResposeAllData()
                            {
                                errorResponData = model,
                                errorMessageBase = ErrorMess(model.Error)
                            };
                        }
                    }
                    if (topic == gwID + "/Security/AdminLogOut_Respon")
                    {
                        // Success payload, wrapped in adminLogOutResponseData. A null payload
                        // gives the empty-reply message.
                        var model = JsonConvert.DeserializeObject<AdminLogOutResponseData>(jObject["Data"].ToString());
                        if (model != null)
                        {
                            responDataAll = new AdminLogOutResposeAllData()
                            {
                                adminLogOutResponseData = model
                            };
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                        }
                        else
                        {
                            responDataAll = new AdminLogOutResposeAllData() { errorMessageBase = "网关回复数据是空" };
                        }
                    }
                };
                // Subscribed before sending.
                zbGateway.Actions += recAction;
                Console.WriteLine("Security/AdminLogOut_Actions启动_" + DateTime.Now.ToString());

                try
                {

                    JObject jObject = new JObject
                     {
                         { "Cluster_ID", 0 },
                         { "Command", 4035 },
                     };
                    // The token is sent exactly as passed. A null token is still added to Data as
                    // a JSON null.
                    JObject data = new JObject
                    {
                        { "LoginToken", loginToken }
                    };

                    jObject.Add("Data", data);

                    zbGateway.Send("Security/AdminLogOut", jObject.ToString());

                }
                catch
                {

                }

                // Polls every 10 ms until a result is set or the limit passes.
                var nowStart = DateTime.Now;
                while ((DateTime.Now - nowStart).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (responDataAll != null)
                        break;
                }
                //超时
                if ((DateTime.Now - nowStart).TotalMilliseconds > WaitReceiveDataTime)
                {
                    // Timeout result once elapsed time exceeds WaitReceiveDataTime.
                    responDataAll = new AdminLogOutResposeAllData() { errorMessageBase = " 回复超时，请重新操作" };
                }
                // Detached before returning.
                zbGateway.Actions -= recAction;
                Console.WriteLine("Security/AdminLogOut_Actions 退出_" + DateTime.Now.ToString());
                return responDataAll;
            });
            return adminLogOutResposeAllData;
        }

        #region 防区内容参数

        /// <summary>
        /// Login reply carrying the inherited error fields plus the gateway's Error and Result
        /// values. Result starts at 999 and keeps that value when a reply omits it.
        /// </summary>
        [Serializable]
        public class AdminLoginResponAllData : ErrorResponCommon
        {
            public int Error;
            public int Result=999;
        }
        /// <summary>
        /// Wrapper in which the inherited error fields report failure and the nested data object
        /// reports success.
        /// </summary>
        [Serializable]
        public class ChangeAdminPasswordResponseAllData : ErrorResponCommon
        {
            public ChangeAdminPasswordResponseData changeAdminPasswordResponseData;
        }
        /// <summary>
        /// Password-change reply. Result starts at 999, so it stays 999 if the reply has no Result
        /// field.
        /// </summary>
        [Serializable]
        public class ChangeAdminPasswordResponseData
        {
            public string NewPassword;
            public int Result = 999;
        }
        /// <summary>
        /// Wrapper for a delay-time query, with the nested object set on success.
        /// </summary>
        [Serializable]
        public class CatDelayTimeResponseAllData : ErrorResponCommon
        {
            public CatDelayTimeResponseData catDelayTimeResponseData;
        }
        /// <summary>
        /// Entrance and exit delay values as read back from the gateway.
        /// </summary>
        [Serializable]
        public class CatDelayTimeResponseData
        {
            public int EntranceDelayTime;
            public int GoOutDelayTime;
        }
        /// <summary>
        /// Wrapper for the reply to a delay-time set request.
        /// </summary>
        [Serializable]
        public class SetDelayTimeResponseAllData : ErrorResponCommon
        {
            public SetDelayTimeResponseData setDelayTimeResponseData;
        }
        /// <summary>
        /// Same two delay fields as the query reply, holding the values reported after setting.
        /// </summary>
        [Serializable]
        public class SetDelayTimeResponseData
        {
            public int EntranceDelayTime;
            public int GoOutDelayTime;
        }

        /// <summary>
        /// Wrapper for a user-password query reply.
        /// </summary>
        [Serializable]
        public class CatUserPasswordResponseAllData : ErrorResponCommon
        {
            public CatUserPasswordResponseData catUserPasswordResponseData;
        }
        [Serializable]
        public class CatUserPasswordResponseData
        {
            /// <summary>
            /// Initialized to an empty list, so a reply without UserPasswordList leaves it empty
            /// rather than null.
            /// </summary>
            public System.Collections.Generic.List<UserPasswordListObj> UserPasswordList = new System.Collections.Generic.List<UserPasswordListObj>();

        }
        /// <summary>
        /// One password entry, keyed by UserId.
        /// </summary>
        [Serializable]
        public class UserPasswordListObj
        {
            public int UserId;
            public string Password;
            /// <summary>
            /// Starts empty rather than null when the reply carries no hint.
            /// </summary>
            public string PassWordTips = string.Empty;
        }

        /// <summary>
        /// Wrapper for the reply to setting a user password.
        /// </summary>
        [Serializable]
        public class SetUserPasswordResponseAllData : ErrorResponCommon
        {
            public SetUserPasswordResponseData setUserPasswordResponseData;

        }
        [Serializable]
        public class SetUserPasswordResponseData
        {
            public int UserId;
            public string password;
            /// <summary>
            /// Starts at 999 and keeps it if the reply omits Result.
            /// </summary>
            public int Result = 999;


        }
        /// <summary>
        /// Wrapper for the reply to deleting a user password.
        /// </summary>
        [Serializable]
        public class DelUserPasswordResponseAllData : ErrorResponCommon
        {
            public DelUserPasswordResponseData delUserPasswordResponseData;

        }
        [Serializable]
        public class DelUserPasswordResponseData
        {
            public int UserId;
            /// <summary>
            /// Starts at 999 and keeps it when the reply has no Result.
            /// </summary>
            public int Result = 999;
        }
        /// <summary>
        /// Wrapper for the reply to adding devices to a zone. The nested field keeps its own name,
        /// addDeviceToPartResponseData.
        /// </summary>
        [Serializable]
        public class AddDeviceToZoneResponseAllData : ErrorResponCommon
        {
            public AddDeviceToZoneResponseData addDeviceToPartResponseData;
        }
        [Serializable]
        public class AddDeviceToZoneResponseData
        {
            public int ZoneId;
            /// <summary>
            /// Starts at 999 and stays so when the reply omits it.
            /// </summary>
            public int Result = 999;
            /// <summary>
            /// Empty by default, so a reply without DeviceList yields an empty list rather than
            /// null.
            /// </summary>
            public System.Collections.Generic.List<DeviceListResponseObj> DeviceList = new System.Collections.Generic.List<DeviceListResponseObj>();
        }
        /// <summary>
        /// One device entry in a zone reply, identified by MacAddr and Epoint together with its
        /// status flags.
        /// </summary>
        [Serializable]
        public class DeviceListResponseObj
        {
            //1.表示离线，2表示报警器，3表示紧急按钮，4表示手环，5表示距离感应器，6表示门磁，7.红外感应器，8.智能按钮---单键，9.智能按钮---双键，10智能按钮---8键，11.表示付费检测器，12.智能插座，13.墙壁开关---单键，14.墙壁开关---双键,15.增幅器，16.智能灯泡，17.温湿度传感器，18.烟感传感器s
            public int Status;
            public string MacAddr;
            public int Epoint;
            ///瞬时状态.1是 0否
            public int MomentStatus;
            ///触发式防区状态.1是 0否
            public int TriggerZoneStatus;
        }
        /// <summary>
        /// Request body for adding devices to a zone: the zone id, the login token and the device
        /// entries.
        /// </summary>
        [Serializable]
        public class AddDeviceToZoneData
        {
            public int ZoneId;
            public string LoginToken;
            /// <summary>
            /// Empty by default, so a request built without devices still carries an empty list.
            /// </summary>
            public System.Collections.Generic.List<DeviceListObj> DeviceList = new System.Collections.Generic.List<DeviceListObj>();
        }
        /// <summary>
        /// Request-side device entry with the same fields as DeviceListResponseObj except Status.
        /// </summary>
        [Serializable]
        public class DeviceListObj
        {
            //1.表示离线，2表示报警器，3表示紧急按钮，4表示手环，5表示距离感应器，6表示门磁，7.红外感应器，8.智能按钮---单键，9.智能按钮---双键，10智能按钮---8键，11.表示付费检测器，12.智能插座，13.墙壁开关---单键，14.墙壁开关---双键,15.增幅器，16.智能灯泡，17.温湿度传感器，18.烟感传感器
            public string MacAddr;
            public int Epoint;
            ///瞬时状态.1是 0否
            public int MomentStatus;
            ///触发式防区状态.1是 0否
            public int TriggerZoneStatus;

        }
        /// <summary>
        /// Wrapper for the reply to adding a new mode.
        /// </summary>
        [Serializable]
        public class AddNewModeResponseAllData : ErrorResponCommon
        {
            public AddNewModeResponseData addNewModeResponseData;
        }
        /// <summary>
        /// Mode reply fields: id, name and the AllowDisable flag as reported.
        /// </summary>
        [Serializable]
        public class AddNewModeResponseData
        {
            public int ModeId;
            public string ModeName;
            public int AllowDisable;
            /// <summary>
            /// Starts at 999 and keeps it when the reply omits Result.
            /// </summary>
            public int Result = 999;

        }

        #endregion
    }
}
