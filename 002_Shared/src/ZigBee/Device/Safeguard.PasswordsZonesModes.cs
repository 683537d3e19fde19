/*
 * Sends security commands to the main gateway and waits for its reply. The commands are: set a
 * user password, add a password hint, delete a user password, add devices to a zone, and add or
 * change a mode. Each of the five methods follows the same sequence. It takes
 * ZbGateway.MainGateWay and attaches a handler to its Actions. It then sends a JSON command with
 * Cluster_ID 0, a command code and a Data object, and polls a captured taskResult every 10 ms
 * until the handler sets it or WaitReceiveDataTime milliseconds pass. Last, it detaches the
 * handler and returns. The handler fills taskResult from one of three reply topics: the general
 * Error_Respon, Security/Error_Respon, or the command's own _Respon topic.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace ZigBee.Device
{
    public partial class Safeguard
    {
        /// <summary>
        /// 设置用户密码，指令集Actions
        /// </summary>
        /// <param name="userId">用户 Id</param>
        /// <param name="password">用户密码</param>
        /// <param name="passWordTips">密码提示</param>
        /// <param name="loginToken">用户登录的随机口令</param>
        /// <returns></returns>
        public static async System.Threading.Tasks.Task<SetUserPasswordResponseAllData> SetUserPasswordAsync(int userId, string password, string passWordTips, string loginToken)
        {
            // Runs the whole exchange inside Task.Run and awaits it. The caller gets one of three
            // things: the object the handler built from a gateway reply, the timeout message, or
            // the no-gateway message. When there is no main gateway, nothing is sent and no
            // waiting happens.
            SetUserPasswordResponseAllData task = await System.Threading.Tasks.Task.Run(async () =>
            {
                // Shared by the handler and the polling loop below. It stays null until a matching
                // reply topic assigns it, and a non-null value is the only thing that ends the
                // wait early.
                SetUserPasswordResponseAllData taskResult = null;

                ZbGateway zbGateway = ZbGateway.MainGateWay;
                // With no main gateway there is nowhere to send the command. The result then
                // carries only errorMessageBase, and the method returns before any handler is
                // attached.
                if (zbGateway == null)
                {
                    taskResult = new SetUserPasswordResponseAllData { errorMessageBase = "当前没有主网关" };
                    return taskResult;
                }

                // Called for each topic and message the gateway passes to Actions, including
                // replies meant for other commands. A message whose topic matches none of the
                // three checks below leaves taskResult untouched, so the wait goes on.
                Action<string, string> action = (topic, message) =>
                {
                    // Takes the first topic segment as the prefix. For a topic
                    // P/Security/SetUserPassword_Respon the prefix is P, so the comparisons below
                    // match whatever that first segment is and depend only on the rest of the
                    // topic.
                    string topicResponce = topic.Split('/')[0];

                    // Each message is parsed as a JSON object before its topic is checked. Every
                    // branch then reads its content from the Data property of that object.
                    var response = Newtonsoft.Json.Linq.JObject.Parse(message);
                    // General gateway error: the result holds the parsed error together with the
                    // text ErrorMess returns for its Error code. If Data deserializes to null, a
                    // fixed empty-data message is returned instead.
                    if (topic == topicResponce + "/Error_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(response["Data"].ToString());
                        if (data == null)
                        {
                            taskResult = new SetUserPasswordResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        } 
                        else
                        {
                            taskResult = new SetUserPasswordResponseAllData { errorResponData = data, errorMessageBase = ErrorMess(data.Error)};
                        }
                    }
                    // Security error: codes 1 and 2 get fixed texts. Any other code leaves
                    // errorMessageBase null while errorResponData still holds the parsed error, so
                    // a caller has to look at both fields to see that the call failed.
                    if (topic == topicResponce + "/Security/Error_Respon")
                    {
                        var safeguard = new Safeguard { Time = response.Value<int>("Time"), DataID = response.Value<int>("Data_ID"), GateWayId = zbGateway.GwId };
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(response["Data"].ToString());
                        taskResult = new SetUserPasswordResponseAllData();
                        if (data == null)
                        {
                            taskResult.errorMessageBase = "网关错误回复，且数据是空";
                        } else
                        {
                            if (data.Error == 1)
                            {
                                taskResult.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            } else if (data.Error == 2)
                            {
                                taskResult.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                            taskResult.errorResponData = data;
                        }
                    }
                    // Reply topic for this command. Data.Result is read first. A Result of 0 means
                    // success, and the whole Data object is deserialized. Any other value is
                    // returned in a new SetUserPasswordResponseData that holds only that Result,
                    // with its other fields left at their defaults.
                    if (topic == topicResponce + "/Security/SetUserPassword_Respon")
                    {
                        int result = JsonConvert.DeserializeObject<int>(response["Data"]["Result"].ToString());
                        if (result == 0)
                        {
                            var data = JsonConvert.DeserializeObject<SetUserPasswordResponseData>(response["Data"].ToString());
                            // If deserialization gives null, taskResult stays null, and the loop
                            // keeps waiting for another message or the timeout.
                            if (data != null)
                            {
                                taskResult = new SetUserPasswordResponseAllData { setUserPasswordResponseData = data};
                                Console.WriteLine("UI收到通知后的主题_" + topic);
                            }
                        } else
                        {
                            taskResult = new SetUserPasswordResponseAllData();
                            var data = new SetUserPasswordResponseData();
                            data.Result = result;
                            taskResult.setUserPasswordResponseData = data;
                            Console.WriteLine("失败设置，收到通知后的主题");
                        }
                    }
                };
                // Attached before Send so that a reply arriving right after the command goes out
                // still reaches the handler.
                zbGateway.Actions += action;

                Console.WriteLine("Security/SetUserPassword_Actions 启动" + DateTime.Now.ToString());
                try
                {
                    // Command envelope: Cluster_ID 0, this command's code, and a Data object
                    // carrying the user id, password, hint and login token in plain JSON.
                    var cmd = new Newtonsoft.Json.Linq.JObject();
                    cmd.Add("Cluster_ID", 0);
                    cmd.Add("Command", 0xFB9);
                    {
                        //安防命令
                        var data = new Newtonsoft.Json.Linq.JObject();
                        data.Add("UserId", userId);
                        data.Add("Password", password);
                        data.Add("PassWordTips", passWordTips);
                        data.Add("LoginToken", loginToken);
                        cmd.Add("Data", data);
                    }
                    // Any exception while building or sending is swallowed. In that case no reply
                    // arrives, and the method ends with the timeout message after the full wait.
                    zbGateway.Send("Security/SetUserPassword", cmd.ToString(), false);
                } catch { }

                // Start of the wait. Because the loop sleeps 10 ms between checks, a reply is
                // noticed at most about one poll after the handler assigns taskResult.
                DateTime dtNow = DateTime.Now;

                while ((DateTime.Now - dtNow).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (taskResult != null)
                    {
                        break;
                    }
                }
                // The timeout test uses elapsed time, not whether taskResult is null. A reply
                // noticed on a poll that finished past the limit is therefore still replaced by
                // the timeout message.
                if ((DateTime.Now - dtNow).TotalMilliseconds > WaitReceiveDataTime)
                {
                    taskResult = new SetUserPasswordResponseAllData { errorMessageBase = " 回复超时，请重新操作" };
                }

                // The handler captures this call's taskResult. Without this removal it would go on
                // parsing every later gateway message and writing into a result already returned.
                zbGateway.Actions -= action;
                Console.WriteLine("Security/SetUserPassword_Actions 退出" + DateTime.Now.ToString());
                
                return taskResult;
            });

            return task;
        }

        /// <summary>
        /// Same request-and-wait sequence as SetUserPasswordAsync, with the same four parameters.
        /// It sends to Security/AddPassWordTips with its own command code, waits for
        /// AddPassWordTips_Respon, and writes no start or exit log lines.
        /// </summary>
        public static async System.Threading.Tasks.Task<SetUserPasswordResponseAllData> SetPassWordTipsAsync(int userId, string password, string passWordTips, string loginToken)
        {
            SetUserPasswordResponseAllData task = await System.Threading.Tasks.Task.Run(async () =>
            {
                SetUserPasswordResponseAllData taskResult = null;

                ZbGateway zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    taskResult = new SetUserPasswordResponseAllData { errorMessageBase = "当前没有主网关" };
                    return taskResult;
                }

                Action<string, string> action = (topic, message) =>
                {
                    string topicResponce = topic.Split('/')[0];

                    var response = Newtonsoft.Json.Linq.JObject.Parse(message);
                    if (topic == topicResponce + "/Error_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(response["Data"].ToString());
                        if (data == null)
                        {
                            taskResult = new SetUserPasswordResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            taskResult = new SetUserPasswordResponseAllData { errorResponData = data, errorMessageBase = ErrorMess(data.Error) };
                        }
                    }
                    if (topic == topicResponce + "/Security/Error_Respon")
                    {
                        var safeguard = new Safeguard { Time = response.Value<int>("Time"), DataID = response.Value<int>("Data_ID"), GateWayId = zbGateway.GwId };
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(response["Data"].ToString());
                        taskResult = new SetUserPasswordResponseAllData();
                        if (data == null)
                        {
                            taskResult.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            if (data.Error == 1)
                            {
                                taskResult.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (data.Error == 2)
                            {
                                taskResult.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }
                            taskResult.errorResponData = data;
                        }
                    }

                    // A hint reply is parsed into SetUserPasswordResponseData, the same type used
                    // for password replies. A non-zero Result comes back in a new instance of that
                    // type with only Result set.
                    if (topic == topicResponce + "/Security/AddPassWordTips_Respon")
                    {
                        int result = JsonConvert.DeserializeObject<int>(response["Data"]["Result"].ToString());
                        if (result == 0)
                        {
                            var data = JsonConvert.DeserializeObject<SetUserPasswordResponseData>(response["Data"].ToString());
                            // A null deserialization leaves taskResult null, so the wait
                            // continues.
                            if (data != null)
                            {
                                taskResult = new SetUserPasswordResponseAllData { setUserPasswordResponseData = data };
                            }
                        } 
                        else
                        {
                            taskResult = new SetUserPasswordResponseAllData();
                            var data = new SetUserPasswordResponseData();
                            data.Result = result;
                            taskResult.setUserPasswordResponseData = data;
                        }
                    }
                };
                zbGateway.Actions += action;

                try
                {
                    var cmd = new Newtonsoft.Json.Linq.JObject();
                    cmd.Add("Cluster_ID", 0);
                    // Data sends the password as well as the hint, with the same four fields as
                    // the set-password command.
                    cmd.Add("Command", 0xFC5);
                    {
                        //安防命令
                        var data = new Newtonsoft.Json.Linq.JObject();
                        data.Add("UserId", userId);
                        data.Add("Password", password);
                        data.Add("PassWordTips", passWordTips);
                        data.Add("LoginToken", loginToken);
                        cmd.Add("Data", data);
                    }
                    // Exceptions are swallowed here too, so a failed send shows up only as the
                    // timeout message.
                    zbGateway.Send("Security/AddPassWordTips", cmd.ToString(), false);
                }
                catch { }

                DateTime dtNow = DateTime.Now;

                while ((DateTime.Now - dtNow).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (taskResult != null)
                    {
                        break;
                    }
                }
                // Same elapsed-time test as above: past WaitReceiveDataTime, the timeout message
                // replaces whatever taskResult holds.
                if ((DateTime.Now - dtNow).TotalMilliseconds > WaitReceiveDataTime)
                {
                    taskResult = new SetUserPasswordResponseAllData { errorMessageBase = " 回复超时，请重新操作" };
                }

                // Removed so this handler stops receiving messages after the call has returned.
                zbGateway.Actions -= action;

                return taskResult;
            });

            return task;
        }

        /// <summary>
        /// 删除用户密码，指令集Actions
        /// </summary>
        /// <param name="userId">用户 Id</param>
        /// <param name="loginToken">用户登录的随机口令</param>
        /// <returns></returns>
        public static async System.Threading.Tasks.Task<DelUserPasswordResponseAllData> DelUserPasswordAsync(int userId, string loginToken)
        {
            // Sends only the user id and login token. The reply is taken as a whole, without a
            // separate Result check: the returned object carries whatever fields the gateway put
            // in Data.
            DelUserPasswordResponseAllData task = await System.Threading.Tasks.Task.Run(async () =>
            {
                DelUserPasswordResponseAllData taskResult = null;

                ZbGateway zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    taskResult = new DelUserPasswordResponseAllData { errorMessageBase = "当前没有主网关" };
                    return taskResult;
                }

                Action<string, string> action = (topic, message) =>
                {
                    string topicResponce = topic.Split('/')[0];

                    var response = Newtonsoft.Json.Linq.JObject.Parse(message);
                    // General gateway error, handled as in the other methods: the parsed error
                    // plus the text from ErrorMess, or a fixed message when Data is null.
                    if (topic == topicResponce + "/Error_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(response["Data"].ToString());
                        if (data == null)
                        {
                            taskResult = new DelUserPasswordResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            taskResult = new DelUserPasswordResponseAllData { errorResponData = data, errorMessageBase = ErrorMess(data.Error) };
                        }
                    }
                    // Security error: 1 and 2 map to fixed texts. Other codes set only
                    // errorResponData.
                    if (topic == topicResponce + "/Security/Error_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(response["Data"].ToString());
                        taskResult = new DelUserPasswordResponseAllData();
                        if (data == null)
                        {
                            taskResult.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            if (data.Error == 1)
                            {
                                taskResult.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (data.Error == 2)
                            {
                                taskResult.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                            taskResult.errorResponData = data;
                        }
                    }
                    // Data is deserialized directly into DelUserPasswordResponseData, and success
                    // or failure is read from that object by the caller. A null result becomes an
                    // explicit empty-data message, so the wait ends at once instead of running to
                    // the timeout.
                    if (topic == topicResponce + "/Security/DelUserPassword_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<DelUserPasswordResponseData>(response["Data"].ToString());
                        if (data != null)
                        {
                            taskResult = new DelUserPasswordResponseAllData { delUserPasswordResponseData = data };                            
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                        } else
                        {
                            taskResult = new DelUserPasswordResponseAllData { errorMessageBase = "返回数据为空" };
                            Console.WriteLine("返回数据为空");
                        }
                    }
                };
                zbGateway.Actions += action;

                Console.WriteLine("Security/DelUserPassword_Actions 启动" + DateTime.Now.ToString());
                try
                {
                    // A different command code from the set-password command. Data holds only
                    // UserId and LoginToken.
                    var cmd = new Newtonsoft.Json.Linq.JObject();
                    cmd.Add("Cluster_ID", 0);
                    cmd.Add("Command", 0xFBA);
                    {
                        //安防命令
                        var data = new Newtonsoft.Json.Linq.JObject();
                        data.Add("UserId", userId);
                        data.Add("LoginToken", loginToken);
                        cmd.Add("Data", data);
                    }
                    // Any exception from Send is swallowed, and the call then ends by timeout.
                    zbGateway.Send("Security/DelUserPassword", cmd.ToString(), false);
                }
                catch { }

                DateTime dtNow = DateTime.Now;

                // Polls every 10 ms until the handler assigns taskResult or the time limit passes.
                while ((DateTime.Now - dtNow).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (taskResult != null)
                    {
                        break;
                    }
                }
                // Past the limit, the timeout message is returned even if a reply was noticed on
                // the last poll.
                if ((DateTime.Now - dtNow).TotalMilliseconds > WaitReceiveDataTime)
                {
                    taskResult = new DelUserPasswordResponseAllData { errorMessageBase = " 回复超时，请重新操作" };
                }

                // Detached before returning, so later messages no longer reach this call's
                // handler.
                zbGateway.Actions -= action;
                Console.WriteLine("Security/DelUserPassword_Actions 退出" + DateTime.Now.ToString());

                return taskResult;
            });

            return task;
        }

        /// <summary>
        /// 添加设备到防区，指令集Actions
        /// </summary>
        /// <param name="addDeviceToZoneData"></param>
        /// <returns></returns>
        public static async System.Threading.Tasks.Task<AddDeviceToZoneResponseAllData> AddDeviceToZoneAsync(AddDeviceToZoneData addDeviceToZoneData)
        {
            // Sends a zone id, a login token and a list of devices, each described by MacAddr,
            // Epoint, MomentStatus and TriggerZoneStatus. It then waits for AddEqToZone_Respon.
            AddDeviceToZoneResponseAllData task = await System.Threading.Tasks.Task.Run(async () =>
            {
                AddDeviceToZoneResponseAllData taskResult = null;

                ZbGateway zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    taskResult = new AddDeviceToZoneResponseAllData { errorMessageBase = "当前没有主网关" };
                    return taskResult;
                }

                Action<string, string> action = (topic, message) =>
                {
                    string topicResponce = topic.Split('/')[0];

                    var response = Newtonsoft.Json.Linq.JObject.Parse(message);
                    // General gateway error: the result carries the parsed error and the ErrorMess
                    // text for its code.
                    if (topic == topicResponce + "/Error_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(response["Data"].ToString());
                        if (data == null)
                        {
                            taskResult = new AddDeviceToZoneResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            taskResult = new AddDeviceToZoneResponseAllData { errorResponData = data, errorMessageBase = ErrorMess(data.Error) };
                        }
                    }
                    // Security error: codes 1 and 2 get fixed texts. Any other code carries only
                    // errorResponData.
                    if (topic == topicResponce + "/Security/Error_Respon")
                    {
                        var safeguard = new Safeguard { Time = response.Value<int>("Time"), DataID = response.Value<int>("Data_ID"), GateWayId = zbGateway.GwId };
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(response["Data"].ToString());
                        taskResult = new AddDeviceToZoneResponseAllData();
                        if (data == null)
                        {
                            taskResult.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            if (data.Error == 1)
                            {
                                taskResult.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (data.Error == 2)
                            {
                                taskResult.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                            taskResult.errorResponData = data;
                        }
                    }
                    // A Result of 0 puts the parsed AddDeviceToZoneResponseData into
                    // addDeviceToPartResponseData. Any other Result is reported only as a fixed
                    // failure text, so the non-zero code itself does not reach the caller.
                    if (topic == topicResponce + "/Security/AddEqToZone_Respon")
                    {
                        int result = JsonConvert.DeserializeObject<int>(response["Data"]["Result"].ToString());
                        if (result == 0)
                        {
                            var data = JsonConvert.DeserializeObject<AddDeviceToZoneResponseData>(response["Data"].ToString());
                            // If deserialization gives null, taskResult stays null and the wait
                            // continues.
                            if (data != null)
                            {
                                taskResult = new AddDeviceToZoneResponseAllData { addDeviceToPartResponseData = data };
                            }
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                        } else
                        {
                            taskResult = new AddDeviceToZoneResponseAllData { errorMessageBase = "添加失败" };
                        }
                    }
                };
                zbGateway.Actions += action;

                Console.WriteLine("Security/AddEqToZone_Actions启动_" + DateTime.Now.ToString());
                try
                {
                    // When addDeviceToZoneData is null nothing is sent. No reply can come, so the
                    // method returns the timeout message after the full wait.
                    if (addDeviceToZoneData != null)
                    {
                        var cmd = new Newtonsoft.Json.Linq.JObject();
                        cmd.Add("Cluster_ID", 0);
                        cmd.Add("Command", 0xFA3);
                        {
                            // Each DeviceList entry becomes one JSON object, in list order, and an
                            // empty list sends an empty array. A null DeviceList makes the foreach
                            // throw inside the try. That exception is swallowed, so the call again
                            // ends by timeout.
                            Newtonsoft.Json.Linq.JArray jArray = new Newtonsoft.Json.Linq.JArray();
                            foreach (var item in addDeviceToZoneData.DeviceList)
                            {
                                var device = new Newtonsoft.Json.Linq.JObject();
                                device.Add("MacAddr", item.MacAddr);
                                device.Add("Epoint", item.Epoint);
                                device.Add("MomentStatus", item.MomentStatus);
                                device.Add("TriggerZoneStatus", item.TriggerZoneStatus);
                                jArray.Add(device);
                            }                            

                            //安防命令
                            var data = new Newtonsoft.Json.Linq.JObject();
                            // ZoneId and LoginToken come from the same argument object as the
                            // device list.
                            data.Add("ZoneId", addDeviceToZoneData.ZoneId);
                            data.Add("DeviceList", jArray);
                            data.Add("LoginToken", addDeviceToZoneData.LoginToken);
                            cmd.Add("Data", data);
                        }
                        zbGateway.Send("Security/AddEqToZone", cmd.ToString(), false);
                    }
                }
                catch { }

                DateTime dtNow = DateTime.Now;

                // Polls every 10 ms for a reply set by the handler.
                while ((DateTime.Now - dtNow).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (taskResult != null)
                    {
                        break;
                    }
                }
                // Elapsed time past WaitReceiveDataTime always yields the timeout message,
                // whatever taskResult held.
                if ((DateTime.Now - dtNow).TotalMilliseconds > WaitReceiveDataTime)
                {
                    taskResult = new AddDeviceToZoneResponseAllData { errorMessageBase = " 回复超时，请重新操作" };
                }

                // Detaching ends this call's interest in gateway messages. Without it, the handler
                // would keep running for every later message.
                zbGateway.Actions -= action;
                Console.WriteLine("Security/AddEqToZone_Actions 退出_" + DateTime.Now.ToString());

                return taskResult;
            });

            return task;
        }

        /// <summary>
        /// 添加新模式，指令集Actions
        /// </summary>
        /// <param name="addNewModeData"></param>
        /// <returns></returns>
        public static async System.Threading.Tasks.Task<AddNewModeResponseAllData> AddNewModeAsync(AddNewModeData addNewModeData)
        {
            // Sends ModeId, ModeName, AllowDisable and LoginToken, then waits for
            // AddNewMode_Respon. The failure text for a non-zero Result covers both creating and
            // modifying a mode.
            AddNewModeResponseAllData task = await System.Threading.Tasks.Task.Run(async () =>
            {
                AddNewModeResponseAllData taskResult = null;

                ZbGateway zbGateway = ZbGateway.MainGateWay;
                if (zbGateway == null)
                {
                    taskResult = new AddNewModeResponseAllData { errorMessageBase = "当前没有主网关" };
                    return taskResult;
                }

                Action<string, string> action = (topic, message) =>
                {
                    string topicResponce = topic.Split('/')[0];

                    var response = Newtonsoft.Json.Linq.JObject.Parse(message);
                    // General gateway error: the result carries the parsed error and the ErrorMess
                    // text for its code.
                    if (topic == topicResponce + "/Error_Respon")
                    {
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(response["Data"].ToString());
                        if (data == null)
                        {
                            taskResult = new AddNewModeResponseAllData { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            taskResult = new AddNewModeResponseAllData { errorResponData = data, errorMessageBase = ErrorMess(data.Error) };
                        }
                    }
                    // Security error: codes 1 and 2 get fixed texts. Other codes leave
                    // errorMessageBase null, with the error kept in errorResponData.
                    if (topic == topicResponce + "/Security/Error_Respon")
                    {
                        var safeguard = new Safeguard { Time = response.Value<int>("Time"), DataID = response.Value<int>("Data_ID"), GateWayId = zbGateway.GwId };
                        var data = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(response["Data"].ToString());
                        taskResult = new AddNewModeResponseAllData();
                        if (data == null)
                        {
                            taskResult.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            if (data.Error == 1)
                            {
                                taskResult.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (data.Error == 2)
                            {
                                taskResult.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }
                            Console.WriteLine("UI收到通知后的主题_" + topic);
                            taskResult.errorResponData = data;
                        }
                    }
                    // A Result of 0 gives the parsed AddNewModeResponseData. Any other Result is
                    // returned only as a fixed failure text, without the code.
                    if (topic == topicResponce + "/Security/AddNewMode_Respon")
                    {
                        int result = JsonConvert.DeserializeObject<int>(response["Data"]["Result"].ToString());
                        if (result == 0)
                        {
                            var data = JsonConvert.DeserializeObject<AddNewModeResponseData>(response["Data"].ToString());
                            // A null deserialization leaves taskResult null until another reply
                            // arrives or the timeout passes.
                            if (data != null)
                            {
                                taskResult = new AddNewModeResponseAllData { addNewModeResponseData = data };
                                Console.WriteLine("UI收到通知后的主题_" + topic);
                            }
                        } else
                        {
                            taskResult = new AddNewModeResponseAllData { errorMessageBase = "新建或修改模式失败" };
                        }
                    }
                };
                zbGateway.Actions += action;

                Console.WriteLine("Security/AddNewMode_Actions 启动" + DateTime.Now.ToString());
                try
                {
                    // A null addNewModeData sends nothing, so the call waits the full
                    // WaitReceiveDataTime and returns the timeout message.
                    if (addNewModeData != null)
                    {
                        var cmd = new Newtonsoft.Json.Linq.JObject();
                        cmd.Add("Cluster_ID", 0);
                        cmd.Add("Command", 0xFA4);
                        {
                            //安防命令
                            var data = new Newtonsoft.Json.Linq.JObject();
                            // All four values are copied from the argument into Data as they are,
                            // with no checks here.
                            data.Add("ModeId", addNewModeData.ModeId);
                            data.Add("ModeName", addNewModeData.ModeName);
                            data.Add("AllowDisable", addNewModeData.AllowDisable);
                            data.Add("LoginToken", addNewModeData.LoginToken);
                            cmd.Add("Data", data);
                        }
                        // Exceptions from Send are swallowed, and the outcome is then the timeout
                        // message.
                        zbGateway.Send("Security/AddNewMode", cmd.ToString(), false);
                    }
                }
                catch { }

                DateTime dtNow = DateTime.Now;

                // Polls every 10 ms until taskResult is set or time runs out.
                while ((DateTime.Now - dtNow).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (taskResult != null)
                    {
                        break;
                    }
                }
                // The elapsed-time check, not the state of taskResult, decides whether the timeout
                // message is returned.
                if ((DateTime.Now - dtNow).TotalMilliseconds > WaitReceiveDataTime)
                {
                    taskResult = new AddNewModeResponseAllData { errorMessageBase = " 回复超时，请重新操作" };
                }

                // Detached before returning, so this handler no longer writes into a result that
                // has already been handed back.
                zbGateway.Actions -= action;
                Console.WriteLine("Security/AddNewMode_Actions 退出" + DateTime.Now.ToString());
                return taskResult;
            });

            return task;
        }
    }
}
