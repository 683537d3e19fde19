/*
 * Sends security-mode and zone requests to the main ZigBee gateway and turns each reply into a
 * result object. The requests are: get one mode's info, get the mode in use, enable a mode,
 * withdraw a mode, remove a mode, remove devices from a zone, and list a zone's devices. Every
 * method follows the same pattern inside Task.Run: it subscribes a handler to mainGateWay.Actions,
 * sends a JSON command with Cluster_ID 0, and polls a captured local every 10 ms until the handler
 * stores a result or WaitReceiveDataTime passes. It then unsubscribes the handler and returns. The
 * handler and the polling loop share only that local, so the handler must be subscribed before
 * Send and removed after the loop.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZigBee.Device
{
    public partial class Safeguard
    {
        /// <summary>
        /// Asks the gateway for one mode's details with command 4010. It returns an object holding
        /// the parsed data, a non-zero Result, a gateway error, or a text message for no gateway or
        /// a timeout.
        /// </summary>
        public async static Task<GetModeInfoByIdResponAllData> GetModeInfoByIdAsync(int modeId)
        {
            // The work runs on a pool thread so the polling loop does not tie up the caller. The
            // outer await simply passes the inner lambda's return value through.
            var result = await Task.Run(async () =>
            {
                // The handler writes this local and the polling loop below reads it. Null means
                // "no reply yet", so the handler must leave it null for messages it ignores.
                GetModeInfoByIdResponAllData responAllData = null;
                ZbGateway mainGateWay = ZbGateway.MainGateWay;
                // With no main gateway there is nothing to subscribe to, so this returns at once
                // with a message and sends nothing.
                if (mainGateWay == null)
                {
                    responAllData = new GetModeInfoByIdResponAllData { errorMessageBase = "当前没有主网关" };
                    return responAllData; 
                }
                // Runs for every message the gateway raises, not only the reply to this request.
                // It filters by comparing the whole topic against expected suffixes.
                Action<string, string> gatewayResponseAction = delegate (string topic, string message)
                {
                    // The prefix is taken from the incoming topic itself. For
                    // "gw01/Security/GetModeInfoById_Respon" it is "gw01", so the comparisons
                    // below match that topic whatever gateway id it carries.
                    string gateWayId = topic.Split('/')[0];
                    // The body is parsed before any topic test. Every message reaching this
                    // handler is therefore parsed as a JSON object, even on topics it goes on to
                    // ignore.
                    var getDataObj = JObject.Parse(message);
                    // A generic error reply ends the wait with the gateway's error code.
                    // CommonDevice.ErrorMess turns that code into the text stored in
                    // errorMessageBase.
                    if (topic == gateWayId + "/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(getDataObj["Data"].ToString());//当前事件的实体
                        if (errorResponData == null)
                        {
                            responAllData = new GetModeInfoByIdResponAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            responAllData = new GetModeInfoByIdResponAllData { errorResponData = errorResponData, errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error) };
                        }
                    }
                    // This is the dedicated reply topic for command 4010. Its Data object carries
                    // a Result code plus the mode fields.
                    if (topic == gateWayId + "/Security/GetModeInfoById_Respon")
                    {
                        // Data.Result is read as an int before the full object is parsed; the
                        // token text "0" becomes 0. Zero selects the full-data branch, and any
                        // other value selects the result-only branch below.
                        var result = JsonConvert.DeserializeObject<int>(getDataObj["Data"]["Result"].ToString());//安防布防状态
                        if (result == 0)
                        {
                            // On success the whole Data object is parsed into the response type.
                            // If that parse yields null, responAllData stays null and the loop
                            // keeps waiting until it times out.
                            var safeguardObj = JsonConvert.DeserializeObject<GetModeInfoByIdResponData>(getDataObj["Data"].ToString());//当前事件的实体
                            if (safeguardObj != null)
                            {
                                responAllData = new GetModeInfoByIdResponAllData { getModeInfoByIdResponData = safeguardObj };
                            }
                            Console.WriteLine("已收到通知返回");
                        }
                        else
                        {
                            // On a non-zero Result only that code is kept, wrapped in a fresh data
                            // object. Callers can then read the code without the other fields.
                            responAllData = new GetModeInfoByIdResponAllData { getModeInfoByIdResponData = new GetModeInfoByIdResponData { Result = result } };
                            Console.WriteLine("已收到通知返回");
                        }

                    }
                };
                // The handler is attached before Send so that a fast reply cannot arrive before
                // anything is listening for it.
                mainGateWay.Actions += gatewayResponseAction;

                Console.WriteLine("Security/GetModeInfoById_Actions 启动" + DateTime.Now.ToString());
                try
                {
                    // The payload is {"Cluster_ID":0,"Command":4010,"Data":{"ModeId":modeId}}. It
                    // is sent on the "Security/GetModeInfoById" topic, and the reply comes back on
                    // that topic plus "_Respon".
                    var sendJobj = new JObject
                        {
                            {"Cluster_ID",0 },
                            {"Command",4010 },
                            {"Data",new JObject
                                {
                                    {"ModeId", modeId },
                                }
                            },
                        };
                    // Any exception from building or sending is swallowed by the empty catch. The
                    // method then just waits out the full timeout unless some other error reply
                    // arrives.
                    mainGateWay.Send("Security/GetModeInfoById", sendJobj.ToString(), false);
                }
                catch { }
                // The clock starts after Send returns, so time spent sending does not count toward
                // WaitReceiveDataTime.
                DateTime sendTime = DateTime.Now;
                // Polls every 10 ms. For example, a reply stored 35 ms after sending is seen on
                // the fourth pass, about 40 ms in.
                while ((DateTime.Now - sendTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    // The loop ends as soon as the handler has stored anything: data, a non-zero
                    // Result, or an error.
                    if (responAllData != null) break;
                }
                // This test looks only at elapsed time, not at responAllData. It therefore
                // replaces the stored value whenever more than WaitReceiveDataTime milliseconds
                // have passed by the time the loop ends.
                if ((DateTime.Now - sendTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    responAllData = new GetModeInfoByIdResponAllData { errorMessageBase = " 回复超时，请重新操作" };
                }
                // Removing the handler stops later messages from writing to this finished call's
                // local. It also stops the handler list on the shared gateway from growing with
                // every call.
                mainGateWay.Actions -= gatewayResponseAction;

                Console.WriteLine("Security/GetModeInfoById_Actions 退出" + DateTime.Now.ToString());
                return responAllData;
            });
            // result is whatever the inner lambda returned. That can be a data object, an error,
            // the no-gateway message or the timeout message.
            return result;
        }

        /// <summary>
        /// Asks the gateway which mode is in use with command 4011, which carries no Data object.
        /// It has the same reply handling as GetModeInfoByIdAsync, with the GetModeUsing response
        /// types.
        /// </summary>
        public async static Task<GetModeUsingResponseAllData> GetModeUsingAsync()
        {
            var result = await Task.Run(async () =>
            {
                // This is the local shared between the handler and the polling loop. It stays null
                // until a matching reply or error is stored.
                GetModeUsingResponseAllData responAllData = null;
                ZbGateway mainGateWay = ZbGateway.MainGateWay;
                if (mainGateWay == null)
                {
                    responAllData = new GetModeUsingResponseAllData { errorMessageBase = "当前没有主网关" };
                    return responAllData; 
                }
                // Called for each gateway message. It reacts only to "<id>/Error_Respon" and
                // "<id>/Security/GetModeUsing_Respon" and ignores all other topics.
                Action<string, string> gatewayResponseAction = delegate (string topic, string message)
                {
                    string gateWayId = topic.Split('/')[0];
                    var getDataObj = JObject.Parse(message);
                    if (topic == gateWayId + "/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(getDataObj["Data"].ToString());//当前事件的实体
                        if (errorResponData == null)
                        {
                            responAllData = new GetModeUsingResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            responAllData = new GetModeUsingResponseAllData { errorResponData = errorResponData, errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error) };
                        }
                    }
                    // Data.Result decides the branch here as well. Zero parses the full reply, and
                    // anything else keeps only the code.
                    if (topic == gateWayId + "/Security/GetModeUsing_Respon")
                    {
                        var result = JsonConvert.DeserializeObject<int>(getDataObj["Data"]["Result"].ToString());//安防布防状态
                        if (result == 0)
                        {
                            // A null parse here leaves responAllData unset, so the call ends with
                            // the timeout message instead of data.
                            var safeguardObj = JsonConvert.DeserializeObject<GetModeUsingResponseData>(getDataObj["Data"].ToString());//当前事件的实体
                            if (safeguardObj != null)
                            {
                                responAllData = new GetModeUsingResponseAllData { getModeUsingResponseData = safeguardObj };
                            }
                            Console.WriteLine("已收到正确的通知返回");
                        }
                        else
                        {
                            responAllData = new GetModeUsingResponseAllData { getModeUsingResponseData = new GetModeUsingResponseData { Result = result } };
                            Console.WriteLine("已收到通知返回");
                        }

                    }
                };
                mainGateWay.Actions += gatewayResponseAction;
                Console.WriteLine("Security/GetModeUsing_Actions 启动" + DateTime.Now.ToString());
                try
                {
                    // The request body is just {"Cluster_ID":0,"Command":4011}, since this query
                    // needs no parameters.
                    var sendJobj = new JObject
                        {
                            {"Cluster_ID",0 },
                            {"Command",4011 },
                        };
                    mainGateWay.Send("Security/GetModeUsing", sendJobj.ToString(), false);
                }
                catch { }
                // Timing and polling match the other methods in this class. There is a 10 ms step,
                // a limit of WaitReceiveDataTime milliseconds, and the timeout text once that
                // limit is passed.
                DateTime sendTime = DateTime.Now;
                while ((DateTime.Now - sendTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (responAllData != null) break;
                }
                if ((DateTime.Now - sendTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    responAllData = new GetModeUsingResponseAllData { errorMessageBase =" 回复超时，请重新操作" };
                }
                // The handler is detached on every path after subscription, including timeout,
                // because the loop always falls through to here.
                mainGateWay.Actions -= gatewayResponseAction;
                Console.WriteLine("Security/GetModeUsing_Actions 退出" + DateTime.Now.ToString());
                return responAllData;
            });
            return result;
        }

        /// <summary>
        /// Enables a mode with command 4012. It sends Setting, ModeId, CheckIASStatus and
        /// UserPassword from enableModeData and returns the gateway's EnableMode reply or an error.
        /// </summary>
        public async static Task<EnableModeResponAllData> EnableModeAsync(EnableModeData enableModeData)
        {
            var result = await Task.Run(async () =>
            {
                EnableModeResponAllData responAllData = null;
                ZbGateway mainGateWay = ZbGateway.MainGateWay;
                if (mainGateWay == null)
                {
                    responAllData = new EnableModeResponAllData { errorMessageBase = "当前没有主网关" };
                    return responAllData;
                }
                // Unlike the query methods, the success branch here does not branch on Result. The
                // whole Data object is wrapped whatever code it holds.
                Action<string, string> gatewayResponseAction = delegate (string topic, string message)
                {
                    string gateWayId = topic.Split('/')[0];
                    JObject getDataObj = JObject.Parse(message);
                    if (topic == gateWayId + "/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(getDataObj["Data"].ToString());//当前事件的实体
                        if (errorResponData == null)
                        {
                            responAllData = new EnableModeResponAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            responAllData = new EnableModeResponAllData { errorResponData = errorResponData, errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error) };
                        }
                    }
                    // The reply on "<id>/Security/EnableMode_Respon" is expected to contain
                    // Data.Result and Data.ModeId. Both are read as ints before Data is parsed as
                    // EnableModeResponseData.
                    if (topic == gateWayId + "/Security/EnableMode_Respon")
                    {
                        var result = JsonConvert.DeserializeObject<int>(getDataObj["Data"]["Result"].ToString());//安防布防状态
                        var modeId = JsonConvert.DeserializeObject<int>(getDataObj["Data"]["ModeId"].ToString());
                        var enableModeResponseData = JsonConvert.DeserializeObject<EnableModeResponseData>(getDataObj["Data"].ToString());//当前事件的实体
                        // A null parse is reported as a gateway-returned-empty message, so the
                        // wait ends right away instead of running to the timeout.
                        if (enableModeResponseData == null)
                        {
                            responAllData = new EnableModeResponAllData { errorMessageBase = "网关返回的数据为空" };
                        }
                        else
                        {
                            // Callers must inspect the Result inside enableModeResponseData to
                            // know whether enabling worked. Here a non-zero code is still a stored
                            // "response".
                            responAllData = new EnableModeResponAllData { enableModeResponseData = enableModeResponseData };
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                        }
                    }
                };
                mainGateWay.Actions += gatewayResponseAction;
                Console.WriteLine("Security/EnableMode_Actions 启动" + DateTime.Now.ToString());
                try
                {
                    // With a null enableModeData nothing is sent, but the handler stays
                    // subscribed. The call then waits the full WaitReceiveDataTime unless another
                    // error reply arrives.
                    if (enableModeData != null)
                    {
                        // The four fields are copied straight from enableModeData into Data
                        // without checks. UserPassword goes out as given.
                        var sendJobj = new JObject
                        {
                            {"Cluster_ID",0 },
                            {"Command",4012 },
                            {"Data",new JObject
                                {
                                    {"Setting", enableModeData.Setting},
                                    {"ModeId",  enableModeData.ModeId},
                                    {"CheckIASStatus", enableModeData.CheckIASStatus},
                                    {"UserPassword", enableModeData.UserPassword}
                                }
                            },
                        };
                        mainGateWay.Send("Security/EnableMode", sendJobj.ToString(), false);
                    }
                }
                catch { }
                // The polling starts even if no command was sent, which is why a null argument
                // ends in the timeout message.
                DateTime sendTime = DateTime.Now;
                while ((DateTime.Now - sendTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (responAllData != null) break;
                }
                if ((DateTime.Now - sendTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    responAllData = new EnableModeResponAllData { errorMessageBase = " 回复超时，请重新操作" };
                }
                mainGateWay.Actions -= gatewayResponseAction;
                Console.WriteLine("Security/EnableMode_Actions 退出" + DateTime.Now.ToString());
                return responAllData;
            });
            return result;
        }

        /// <summary>
        /// Withdraws the current mode with command 4013, sending only the user password. It returns
        /// the parsed WithdrawMode reply or an error.
        /// </summary>
        public async static Task<WithdrawModeResponseAllData> WithdrawModeAsync(string userPassword)
        {
            var result = await Task.Run(async () =>
            {
                WithdrawModeResponseAllData responAllData = null;
                ZbGateway mainGateWay = ZbGateway.MainGateWay;
                if (mainGateWay == null)
                {
                    responAllData = new WithdrawModeResponseAllData { errorMessageBase = "当前没有主网关" };
                    return responAllData;
                }
                // Listens for "<id>/Error_Respon" and "<id>/Security/WithdrawMode_Respon". The
                // latter's whole Data object is parsed without a separate Result check.
                Action<string, string> gatewayResponseAction = delegate (string topic, string message)
                {
                    string gateWayId = topic.Split('/')[0];
                    JObject getDataObj = JObject.Parse(message);
                    if (topic == gateWayId + "/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(getDataObj["Data"].ToString());//当前事件的实体
                        if (errorResponData == null)
                        {
                            responAllData = new WithdrawModeResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            responAllData = new WithdrawModeResponseAllData { errorResponData = errorResponData, errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error) };
                        }
                    }
                    if (topic == gateWayId + "/Security/WithdrawMode_Respon")
                    {
                        // As in EnableModeAsync, a non-zero Result is not split out here. It stays
                        // inside withdrawModeResponseData for the caller to read.
                        var withdrawModeResponseData = JsonConvert.DeserializeObject<WithdrawModeResponseData>(getDataObj["Data"].ToString());//当前事件的实体
                        if (withdrawModeResponseData == null)
                        {
                            responAllData = new WithdrawModeResponseAllData { errorMessageBase = "网关返回的数据为空" };
                        }
                        else
                        {
                            responAllData = new WithdrawModeResponseAllData { withdrawModeResponseData = withdrawModeResponseData };
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                        }
                    }
                };
                mainGateWay.Actions += gatewayResponseAction;
                Console.WriteLine("Security/WithdrawMode_Actions 启动" + DateTime.Now.ToString());
                try
                {
                    // The body is
                    // {"Cluster_ID":0,"Command":4013,"Data":{"UserPassword":userPassword}}. A null
                    // password is passed into the JObject as is.
                    var sendJobj = new JObject
                        {
                            {"Cluster_ID",0 },
                            {"Command",4013 },
                            {"Data",new JObject
                                {
                                    {"UserPassword",userPassword },
                                }
                            },
                        };
                    mainGateWay.Send("Security/WithdrawMode", sendJobj.ToString(), false);
                }
                catch { }
                // After sending, the method polls in 10 ms steps until a reply is stored or
                // WaitReceiveDataTime has passed.
                DateTime sendTime = DateTime.Now;
                while ((DateTime.Now - sendTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (responAllData != null) break;
                }
                if ((DateTime.Now - sendTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    responAllData = new WithdrawModeResponseAllData { errorMessageBase = " 回复超时，请重新操作" };
                }
                mainGateWay.Actions -= gatewayResponseAction;

                Console.WriteLine("Security/WithdrawMode_Actions 退出" + DateTime.Now.ToString());
                return responAllData;
            });
            return result;
        }

        /// <summary>
        /// Removes a mode by id with command 4014. Besides the generic error topic, it also handles
        /// "&lt;id&gt;/Security/Error_Respon", whose error codes 1 and 2 get their own messages.
        /// </summary>
        public async static Task<RemoveModeResponseAllData> RemoveModeAsync(int modeId)
        {
            var result = await Task.Run(async () =>
            {
                RemoveModeResponseAllData responAllData = null;
                ZbGateway mainGateWay = ZbGateway.MainGateWay;
                if (mainGateWay == null)
                {
                    responAllData = new RemoveModeResponseAllData { errorMessageBase = "当前没有主网关" };
                    return responAllData;
                }

                // There are three topics. The generic error uses CommonDevice.ErrorMess, the
                // security error uses fixed texts for codes 1 and 2, and the RemoveMode reply is
                // parsed in full.
                Action<string, string> gatewayResponseAction = delegate (string topic, string message)
                {
                    string gateWayId = topic.Split('/')[0];
                    JObject getDataObj = JObject.Parse(message);
                    if (topic == gateWayId + "/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(getDataObj["Data"].ToString());//当前事件的实体
                        if (errorResponData == null)
                        {
                            responAllData = new RemoveModeResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            responAllData = new RemoveModeResponseAllData { errorResponData = errorResponData, errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error) };
                        }
                    }
                    // The security error topic carries an ErrorResponData like the generic one.
                    // The message text for it is chosen below instead of by
                    // CommonDevice.ErrorMess.
                    if (topic == gateWayId + "/Security/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(getDataObj["Data"].ToString());//当前事件的实体
                        // The empty result object is created before its fields are filled. From
                        // this point the polling loop treats the call as answered.
                        responAllData = new RemoveModeResponseAllData();
                        if (errorResponData == null)
                        {
                            responAllData.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            // Code 1 gives the not-the-main-gateway message and code 2 gives the
                            // needs-security-admin-login message. Any other code leaves
                            // errorMessageBase unset and keeps only errorResponData.
                            if (errorResponData.Error == 1)
                            {
                                responAllData.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (errorResponData.Error == 2)
                            {
                                responAllData.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                            // The raw error is kept in every non-null case, so callers can read
                            // codes that have no text mapping here.
                            responAllData.errorResponData = errorResponData;
                        }
                    }
                    // The RemoveMode reply is stored whole without a Result check. A null parse
                    // becomes the empty-data message.
                    if (topic == gateWayId + "/Security/RemoveMode_Respon")
                    {
                        var removeModeResponseData = JsonConvert.DeserializeObject<RemoveModeResponseData>(getDataObj["Data"].ToString());//当前事件的实体
                        if (removeModeResponseData == null)
                        {
                            responAllData = new RemoveModeResponseAllData { errorMessageBase = "网关返回的数据为空" };
                        }
                        else
                        {
                            responAllData = new RemoveModeResponseAllData { removeModeResponseData = removeModeResponseData };
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                        }
                    }
                };
                mainGateWay.Actions += gatewayResponseAction;
                Console.WriteLine("Security/RemoveMode_Actions 启动" + DateTime.Now.ToString());
                try
                {
                    // The body is {"Cluster_ID":0,"Command":4014,"Data":{"ModeId":modeId}}, sent
                    // on "Security/RemoveMode".
                    var sendJobj = new JObject
                    {
                        {"Cluster_ID",0 },
                            {"Command",4014 },
                            {"Data",new JObject
                                {
                                    {"ModeId",  modeId},
                                }
                            },
                    };
                    mainGateWay.Send("Security/RemoveMode", sendJobj.ToString(), false);
                }
                catch { }
                DateTime sendTime = DateTime.Now;
                while ((DateTime.Now - sendTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (responAllData != null) break;
                }
                if ((DateTime.Now - sendTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    responAllData = new RemoveModeResponseAllData { errorMessageBase = " 回复超时，请重新操作" };
                }
                // Unsubscribing comes after the timeout check. It happens once per call, on both
                // the reply path and the timeout path.
                mainGateWay.Actions -= gatewayResponseAction;
                Console.WriteLine("Security/RemoveMode_Actions 退出" + DateTime.Now.ToString());
                return responAllData;
            });
            return result;
        }

        /// <summary>
        /// Removes a list of devices from a zone with command 4016. Each device is identified by
        /// MacAddr and Epoint, and the request carries the zone id and LoginToken.
        /// </summary>
        public async static Task<RemoveDeviceToZoneAllData> RemoveDeviceToZoneAsync(RemoveEqToZoneData removeEqToZoneData)
        {
            var result = await Task.Run(async () =>
            {
                RemoveDeviceToZoneAllData responAllData = null;
                ZbGateway mainGateWay = ZbGateway.MainGateWay;
                if (mainGateWay == null)
                {
                    responAllData = new RemoveDeviceToZoneAllData { errorMessageBase = "当前没有主网关" };
                    return responAllData;
                }
                // It handles the same error topics as RemoveModeAsync. For the success topic it
                // splits on Data.Result like the query methods.
                Action<string, string> gatewayResponseAction = delegate (string topic, string message)
                {
                    string gateWayId = topic.Split('/')[0];
                    JObject getDataObj = JObject.Parse(message);
                    if (topic == gateWayId + "/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(getDataObj["Data"].ToString());//当前事件的实体
                        if (errorResponData == null)
                        {
                            responAllData = new RemoveDeviceToZoneAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            responAllData = new RemoveDeviceToZoneAllData { errorResponData = errorResponData, errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error) };
                        }
                    }
                    // Codes 1 and 2 on the security error topic map to fixed messages. Other codes
                    // keep only errorResponData, with no text.
                    if (topic == gateWayId + "/Security/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(getDataObj["Data"].ToString());//当前事件的实体
                        responAllData = new RemoveDeviceToZoneAllData();
                        if (errorResponData == null)
                        {
                            responAllData.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            if (errorResponData.Error == 1)
                            {
                                responAllData.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (errorResponData.Error == 2)
                            {
                                responAllData.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                            responAllData.errorResponData = errorResponData;
                        }
                    }
                    if (topic == gateWayId + "/Security/RemoveEqToZone_Respon")
                    {
                        // Zero means the removal reply is parsed in full. Any other value returns
                        // a RemoveDeviceToZoneResponseData holding only that Result.
                        var result = JsonConvert.DeserializeObject<int>(getDataObj["Data"]["Result"].ToString());//安防布防状态
                        if (result == 0)
                        {
                            var removeDeviceToZoneResponseData = JsonConvert.DeserializeObject<RemoveDeviceToZoneResponseData>(getDataObj["Data"].ToString());//当前事件的实体
                            // If the success reply cannot be parsed, nothing is stored and the
                            // call ends with the timeout message.
                            if (removeDeviceToZoneResponseData != null)
                            {
                                responAllData = new RemoveDeviceToZoneAllData { removeDeviceToZoneResponseData = removeDeviceToZoneResponseData };
                                Console.WriteLine("UI收到通知后的主题_" + topic);
                            }
                        }
                        else
                        {
                            responAllData = new RemoveDeviceToZoneAllData { removeDeviceToZoneResponseData = new RemoveDeviceToZoneResponseData { Result = result } };
                            Console.WriteLine("已收到通知返回");
                        }
                    }
                };
                mainGateWay.Actions += gatewayResponseAction;
                Console.WriteLine("Security/RemoveEqToZone_Actions启动_" + DateTime.Now.ToString());
                try
                {
                    // A null argument skips sending, and the wait then runs to the timeout.
                    if (removeEqToZoneData != null)
                    {
                        // Builds one JSON object per device in RemoveDeviceList, in list order.
                        // For example, two devices give [{"MacAddr":…,"Epoint":…},{…}].
                        var array = new JArray { };
                        // If RemoveDeviceList is null, the foreach throws. The empty catch
                        // swallows it, nothing is sent, and the wait runs out.
                        foreach (var item in removeEqToZoneData.RemoveDeviceList)
                        {
                            var addDeviceObj = new JObject
                            {
                                {"MacAddr", item.MacAddr },
                                {"Epoint", item.Epoint}
                            };
                            array.Add(addDeviceObj);
                        }
                        // Data holds ZoneId, the device array and LoginToken. The array may be
                        // empty if RemoveDeviceList has no items, and it is still sent.
                        var sendJobj = new JObject
                        {
                            {"Cluster_ID",0 },
                            {"Command",4016 },
                            {"Data",new JObject
                                {
                                    {"ZoneId", removeEqToZoneData.ZoneId },
                                    {"RemoveDeviceList",    array},
                                    {"LoginToken", removeEqToZoneData.LoginToken }

                                }
                            },
                        };
                        mainGateWay.Send("Security/RemoveEqToZone", sendJobj.ToString(), false);
                    }
                }
                catch { }
                // After the send, the method polls in 10 ms steps up to WaitReceiveDataTime, like
                // every other method in this class.
                DateTime sendTime = DateTime.Now;
                while ((DateTime.Now - sendTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (responAllData != null) break;
                }
                if ((DateTime.Now - sendTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    responAllData = new RemoveDeviceToZoneAllData { errorMessageBase = " 回复超时，请重新操作" };
                }
                mainGateWay.Actions -= gatewayResponseAction;
                Console.WriteLine("Security/RemoveEqToZone_Actions 退出_" + DateTime.Now.ToString());
                return responAllData;
            });
            return result;
        }

        /// <summary>
        /// Lists the devices in a zone with command 4018. It returns the parsed device list on
        /// Result 0, just the code otherwise, or an error or timeout message.
        /// </summary>
        public async static Task<GetZoneDeviceListByIdResponAllData> getZoneDeviceListByIdAsync(int zoneId)
        {
            var result = await Task.Run(async () =>
            {
                GetZoneDeviceListByIdResponAllData responAllData = null;
                ZbGateway mainGateWay = ZbGateway.MainGateWay;
                if (mainGateWay == null)
                {
                    responAllData = new GetZoneDeviceListByIdResponAllData { errorMessageBase = "当前没有主网关" };
                    return responAllData; 
                }
                // Reacts only to "<id>/Error_Respon" and
                // "<id>/Security/GetZoneDeviceListById_Respon". The zone-specific security error
                // topic used by the removal methods is not handled here.
                Action<string, string> gatewayResponseAction = delegate (string topic, string message)
                {
                    string gateWayId = topic.Split('/')[0];
                    JObject getDataObj = JObject.Parse(message);
                    
                    if (topic == gateWayId + "/Error_Respon")
                    {
                        var errorResponData = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(getDataObj["Data"].ToString());//当前事件的实体
                        if (errorResponData == null)
                        {
                            responAllData = new GetZoneDeviceListByIdResponAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            responAllData = new GetZoneDeviceListByIdResponAllData { errorResponData = errorResponData, errorMessageBase = CommonDevice.ErrorMess(errorResponData.Error) };
                        }
                    }
                    if (topic == gateWayId + "/Security/GetZoneDeviceListById_Respon")
                    {
                        // Zero selects the full device-list parse. Any other value is returned
                        // alone, in a new GetZoneDeviceListByIdResponData.
                        var result = JsonConvert.DeserializeObject<int>(getDataObj["Data"]["Result"].ToString());//查询结果
                        if (result == 0)
                        {
                            var getZoneDeviceListByIdResponData = JsonConvert.DeserializeObject<GetZoneDeviceListByIdResponData>(getDataObj["Data"].ToString());//当前事件的实体
                            // A null parse leaves the result unset, so the caller gets the timeout
                            // message instead of an empty list.
                            if (getZoneDeviceListByIdResponData != null)
                            {
                                responAllData = new GetZoneDeviceListByIdResponAllData { getZoneDeviceListByIdResponData = getZoneDeviceListByIdResponData };
                            }
                            Console.WriteLine("UI已收到通知的主题_"+ topic);
                        }
                        else
                        {
                            responAllData = new GetZoneDeviceListByIdResponAllData { getZoneDeviceListByIdResponData = new GetZoneDeviceListByIdResponData { Result = result } };
                            Console.WriteLine("已收到通知返回");
                        }
                    }
                };
                mainGateWay.Actions += gatewayResponseAction;
                Console.WriteLine("Security/GetZoneDeviceListById_Actions 启动" + DateTime.Now.ToString());
                try
                {
                    // The body is {"Cluster_ID":0,"Command":4018,"Data":{"ZoneId":zoneId}}, sent
                    // on "Security/GetZoneDeviceListById".
                    var sendJobj = new JObject
                    {
                        {"Cluster_ID",0 },
                            {"Command",4018 },
                            {"Data",new JObject
                                {
                                    {"ZoneId", zoneId },
                                }
                            },
                    };
                    mainGateWay.Send("Security/GetZoneDeviceListById", sendJobj.ToString(), false);
                }
                catch { }
                DateTime sendTime = DateTime.Now;
                while ((DateTime.Now - sendTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (responAllData != null) break;
                }
                // As elsewhere, the timeout message replaces the result whenever more than
                // WaitReceiveDataTime milliseconds have passed when the loop ends.
                if ((DateTime.Now - sendTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    responAllData = new GetZoneDeviceListByIdResponAllData { errorMessageBase =" 回复超时，请重新操作" };
                }
                // The handler is removed before returning, so later zone-list replies no longer
                // reach this call's local.
                mainGateWay.Actions -= gatewayResponseAction;

                Console.WriteLine("Security/GetZoneDeviceListById_Actions 退出" + DateTime.Now.ToString());
                return responAllData;
            });
            return result;
        }
    }
}
