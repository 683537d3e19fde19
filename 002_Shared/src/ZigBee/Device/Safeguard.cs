/*
 * Sends security commands to the main ZigBee gateway and turns each gateway reply into a result
 * object for the caller. Every public async method follows one cycle on a worker task: fetch
 * ZbGateway.MainGateWay, attach a topic-filtering handler to its Actions event, send a JSON
 * command with Cluster_ID 0 and a command number, then poll every 10 ms until the handler has
 * stored a result or WaitReceiveDataTime has passed. The handler and the polling loop share one
 * captured local variable: the handler writes it and the loop reads it. Error codes in generic
 * Error_Respon replies are turned into text by ErrorMess, and the handler is detached again before
 * the method returns its result.
 */
using static ZigBee.Device.CommonDevice;
using GateWay.Droid;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.Threading.Tasks;

namespace ZigBee.Device
{
    [Serializable]
    public partial class Safeguard
    {
        /// <summary>
        /// Gateway id, data id and time of a reply. In the methods shown they are set only on the
        /// Safeguard instance that SetDelayTimeAsync builds from a Security/Error_Respon reply,
        /// taken from GwId, Data_ID and Time.
        /// </summary>
        public string GateWayId;
        public int DataID;
        public int Time;
        /// <summary>
        /// One field per payload type of each security command: the all-data wrapper, the reply
        /// data and, for some commands, the request data. The static methods below build and return
        /// new wrapper objects and do not write these fields.
        /// </summary>
        public AdminLoginResponAllData adminLoginResponAllData;
        public ChangeAdminPasswordResponseAllData changeAdminPasswordResponseAllData;
        public ChangeAdminPasswordResponseData changeAdminPasswordResponseData;
        public CatDelayTimeResponseAllData catDelayTimeResponseAllData;
        public CatDelayTimeResponseData catDelayTimeResponseData;
        public SetDelayTimeResponseAllData setDelayTimeResponseAllData;
        public SetDelayTimeResponseData setDelayTimeResponseData;
        public CatUserPasswordResponseAllData catUserPasswordResponseAllData;
        public CatUserPasswordResponseData catUserPasswordResponseData;
        public SetUserPasswordResponseAllData setUserPasswordResponseAllData;
        public SetUserPasswordResponseData setUserPasswordResponseData;
        public DelUserPasswordResponseAllData delUserPasswordResponseAllData;
        public DelUserPasswordResponseData delUserPasswordResponseData;
        public AddDeviceToZoneResponseAllData addDeviceToPartResponseAllData;
        public AddDeviceToZoneResponseData addDeviceToZoneResponseData;
        public AddDeviceToZoneData addDeviceToZoneData;
        public AddNewModeResponseAllData addNewModeResponseAllData;
        public AddNewModeResponseData addNewModeResponseData;
        public AddNewModeData addNewModeData;
        public ZoneJoinModeResponseAllData zoneJoinModeResponseAllData;
        public ZoneJoinModeResponseData zoneJoinModeResponseData;
        public ZoneJoinModeData zoneJoinModeData;
        public RemoveZoneFromModeResponseAllData removeZoneFromModeResponseAllData;
        public RemoveZoneFromModeResponseData removeZoneFromModeResponseData;
        public RemoveZoneFromModeData removeZoneFromModeData;
        public AddModeActonResponAllData addModeActonResponAllData;
        public AddModeActonResponData addModeActonResponData;
        public AddModeActionData addModeActionData;
        public RemoveActionFromModeAllData removeActonFromModeAllData;
        public RemoveActionFromModeResponData removeActonFromModeResponData;
        public RemoveActonFromModeData removeActonFromModeData;
        public GetModeListAllData getModeListAllData;
        public GetModeListData getModeListData;
        public GetModeInfoByIdResponAllData getModeInfoByIdResponAllData;
        public GetModeInfoByIdResponData getModeInfoByIdResponData;
        public GetModeUsingResponseAllData getModeUsingResponseAllData;
        public GetModeUsingResponseData getModeUsingResponseData;
        public EnableModeResponAllData enableModeResponAllData;
        public EnableModeResponseData enableModeResponseData;
        public EnableModeData enableModeData;
        public WithdrawModeResponseAllData withdrawModeResponseAllData;
        public WithdrawModeResponseData withdrawModeResponseData;
        public RemoveModeResponseAllData removeModeResponseAllData;
        public RemoveModeResponseData removeModeResponseData;
        public RemoveDeviceToZoneAllData removeDeviceToZoneAllData;
        public RemoveDeviceToZoneResponseData removeDeviceToZoneResponseData;
        public RemoveEqToZoneData removeEqToZoneData;
        public GetZoneDeviceListByIdResponAllData getZoneDeviceListByIdResponAllData;
        public GetZoneDeviceListByIdResponData getZoneDeviceListByIdResponData;
        public ActionTestResponseAllData actionTestResponseAllData;
        public ActionTestResponseData actionTestResponseData;
        public ZoneTriggerReportData zoneTriggerReportData;
        public ModeTriggerReportData modeTriggerReportData;
        public EnOrWithdrawSucceedReportData enOrWithdrawSucceedReportData;
        public EqByPassAllData eqByPassAllData;
        public EqByPassResponseData eqByPassResponseData;
        public EqByPassData eqByPassData;
        public AddZoneActionAllData addZoneActionAllData;
        public AddZoneActionResponseData addZoneActionResponseData;
        public AddZoneActionData addZoneActionData;
        public DelZoneActionResposeAllData delZoneActionResposeAllData;
        public DelZoneActionResponseData delZoneActionResponseData;
        public DelZoneActionData delZoneActionData;
        public CatZoneActionResposeAllData catZoneActionResposeAllData;
        public CatZoneActionResponseData catZoneActionResponseData;
        public SetCoercePhoneNumberAllResponseData setCoercePhoneNumberAllResponseData;
        public SetCoercePhoneNumberResponseData setCoercePhoneNumberResponseData;
        public SetCoercePhoneNumberData setCoercePhoneNumberData;
        public DelCoercePhoneNumberAllResponseData delCoercePhoneNumberAllResponseData;
        public DelCoercePhoneNumberResponseData delCoercePhoneNumberResponseData;
        public DelCoercePhoneNumberData delCoercePhoneNumberData;
        public CheckCoercePhoneNumberAllResponseData checkCoercePhoneNumberAllResponseData;
        public CheckCoercePhoneNumberResponseData checkCoercePhoneNumberResponseData;
        public CoercedPWDWithdrawReportData coercedPWDWithdrawReportData;
        public DisablePushMessageResposeAllData disablePushMessageResposeAllData;
        public DisablePushMessageResponseData disablePushMessageResponseData;
        public DisablePushMessageResposeAllData adminLogOutResposeAllData;
        public AdminLogOutResponseData adminLogOutResponseData;

        /// <summary>
        /// Reply timeout in milliseconds, read by every polling loop below. It is 6000 when the
        /// main gateway is virtual and 3000 otherwise, including when no main gateway is set. It is
        /// recomputed on each read, so a loop that checks it repeatedly follows a change of main
        /// gateway during the wait.
        /// </summary>
        public static int WaitReceiveDataTime
        {
            get
            {
                ZbGateway zbGateway = ZbGateway.MainGateWay;

                // Without a main gateway this falls back to the real-gateway timeout instead of
                // reading IsVirtual on a null reference.
                if (zbGateway == null)
                {
                    return 3000;
                }

                // A virtual gateway gets double the wait: 6000 instead of 3000.
                if (zbGateway.IsVirtual)
                {
                    return 6000;
                }
                else
                {
                    return 3000;
                }

            }
        }

        /// <summary>
        /// Maps the Error code of a generic Error_Respon reply to a message shown to the user.
        /// Codes 1 to 5 have text. Any other code, including 0 or a negative value, yields an empty
        /// string, so a caller can receive an empty errorMessageBase.
        /// </summary>
        private static string ErrorMess(int err)
        {
            string str = "";
            switch (err)
            {
                case 1:
                    {
                        str = " 网关无法解析命令数据。";
                        break;
                    }
                case 2:
                    {
                        str = " 协调器正在升级或备份 / 恢复数据。";
                        break;
                    }

                case 3:
                    {
                        str = "操作设备 / 组 / 场景不存在";
                        break;
                    }

                case 4:
                    {
                        str = " 其他错误";
                        break;
                    }
                case 5:
                    {
                        // Code 5 covers a client transfer that the gateway did not fully receive
                        // in time. Its text says the gateway then closes the client connection.
                        str = " 数据传输错误（在某次客户端向网关发送数据的过程中，网关在合理时间范围内接收客户端数据不完整导致该错误发生。如客户端向网关一次发送100个字节的数据，但网关等待接收了一秒只接收了80个字节。发生该错误，网关将主动关闭客户端连接）";
                        break;
                    }
                // Unknown codes give an empty string rather than null, so callers that display or
                // concatenate the message do not meet a null.
                default:
                    {
                        str = "";
                        break;
                    }
            }
            return str;
        }

        /// <summary>
        /// 管理员登录回复
        /// </summary>
        /// <param name="password">密码</param>
        /// <param name="loginToken">登录令牌，仅在网关重启之前有效，网关重启后需要重新登陆</param>
        /// <returns></returns>
        public static async Task<AdminLoginResponAllData> AdminLoginResponAsync(string password, string loginToken)
        {
            // The whole exchange runs inside Task.Run, so the 10 ms polling loop runs on a
            // thread-pool task. The awaited value is whatever that inner lambda returns.
            AdminLoginResponAllData adminLoginResponAllData = await Task.Run(async () =>
            {
                // Shared slot between the gateway callback and the polling loop. Null means no
                // reply has been recognised yet, so every handler branch that should end the wait
                // must assign a non-null object.
                AdminLoginResponAllData adminLoginResponAllData1 = null;
                var _zbGateway = ZbGateway.MainGateWay;
                // With no main gateway, nothing is subscribed or sent. The caller gets an object
                // that carries the no-main-gateway text in errorMessageBase and no Result.
                if (_zbGateway == null)
                {
                    adminLoginResponAllData1 = new AdminLoginResponAllData { errorMessageBase = "当前没有主网关", };
                    return adminLoginResponAllData1;
                }

                // Called for every message the gateway raises through Actions, not only for
                // replies to this request. It filters by topic and ignores the rest. Any reply
                // with a matching topic is accepted, so a reply to an earlier or concurrent
                // request with the same topic can also complete this wait.
                Action<string, string> test = (topic, message) =>
                {
                    // The first topic segment is the gateway prefix. The expected topics are
                    // rebuilt from it, so the comparisons match whatever prefix arrives. For
                    // example, topic "X/Security/AdminLogin_Respon" gives the prefix "X".
                    string deviceHead = topic.Split('/')[0];
                    // The message is parsed before any topic check. Every incoming message must
                    // therefore be valid JSON, even one this handler would ignore, or
                    // JObject.Parse throws inside the handler.
                    JObject jsonObj = JObject.Parse(message);

                    // Generic gateway error: the decoded Data and its ErrorMess text are wrapped
                    // together. If Data decodes to null, the empty-data message is used instead.
                    if (topic == deviceHead + "/Error_Respon")//接受
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jsonObj["Data"].ToString());
                        if (errorResponData == null)
                        {
                            adminLoginResponAllData1 = new AdminLoginResponAllData { errorMessageBase = "网关错误回复，且数据是空", };
                        }
                        else
                        {
                            adminLoginResponAllData1 = new AdminLoginResponAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error),
                            };
                        }
                    }

                    // Security-layer error: codes 1 and 2 get their own messages. Any other code
                    // leaves errorMessageBase unset, and this method does not attach
                    // errorResponData here. The object is non-null all the same, so it still ends
                    // the wait.
                    if (topic == deviceHead + "/Security/Error_Respon")
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jsonObj["Data"].ToString());
                        adminLoginResponAllData1 = new AdminLoginResponAllData();
                        if (errorResponData == null)
                        {
                            adminLoginResponAllData1.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            if (errorResponData.Error == 1)
                            {
                                adminLoginResponAllData1.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (errorResponData.Error == 2)
                            {
                                adminLoginResponAllData1.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }

                            Console.WriteLine("UI收到通知后的主题_" + topic);

                        }
                    }

                    // Login reply: only Data.Result is read and returned. No message is derived
                    // from it here, so the caller must interpret the number.
                    if (topic == deviceHead + "/Security/AdminLogin_Respon")//接受
                    {
                        int Result = JsonConvert.DeserializeObject<int>(jsonObj["Data"]["Result"].ToString());
                        adminLoginResponAllData1 = new AdminLoginResponAllData { Result = Result };
                        Console.WriteLine("UI收到通知后的主题_" + topic);

                    }

                    return;
                };

                // The handler is attached before Send, so a fast reply cannot arrive while nothing
                // is listening.
                _zbGateway.Actions += test;
                Console.WriteLine("Security/AdminLogin_Actions 启动" + DateTime.Now.ToString());

                // Any exception while building or sending the command is swallowed. Nothing then
                // stores a result, so the method waits out the full timeout and returns the
                // timeout message.
                try
                {
                    // The password is fitted into exactly 32 bytes: up to 32 of its UTF-8 bytes
                    // are copied into a zeroed buffer, which is then decoded back. "abc" becomes
                    // "abc" followed by 29 NUL characters. A 40-byte password keeps only its first
                    // 32 bytes, and a multi-byte character cut at that boundary decodes as U+FFFD.
                    // A null password makes GetBytes throw, which the catch below absorbs.
                    byte[] passwordByte = new byte[32];
                    byte[] passwordSourceByte = Encoding.UTF8.GetBytes(password);
                    Array.Copy(passwordSourceByte, 0, passwordByte, 0, (32 < passwordSourceByte.Length) ? 32 : passwordSourceByte.Length);
                    password = Encoding.UTF8.GetString(passwordByte);
                    // Command 4001 carries the fitted password and the login token. The gateway's
                    // answer arrives later through the handler, not as a return value of Send.
                    JObject getzigbeedeviceinfo = new JObject
                    {
                        { "Cluster_ID", 0 },
                        { "Command", 4001 },
                        { "Data", new JObject {
                                { "Password", password},
                                { "LoginToken", loginToken},
                            }
                        }
                    };
                    _zbGateway.Send("Security/AdminLogin", getzigbeedeviceinfo.ToString(), false);
                }
                catch
                {
                }

                // Polls every 10 ms until the handler has stored a result or the elapsed time
                // reaches WaitReceiveDataTime. The handler writes the slot from the gateway
                // callback, while this loop only reads it.
                DateTime beginDate = DateTime.Now;
                while ((DateTime.Now - beginDate).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (adminLoginResponAllData1 != null)
                    {
                        break;
                    }
                }
                // This check looks only at elapsed time, not at whether a result exists. Once more
                // than WaitReceiveDataTime has passed, whatever the slot holds is replaced by the
                // timeout message.
                if ((DateTime.Now - beginDate).TotalMilliseconds > WaitReceiveDataTime)
                {
                    adminLoginResponAllData1 = new AdminLoginResponAllData { errorMessageBase = " 回复超时，请重新操作", };
                }
                // The handler must be detached before returning. Otherwise it stays on the
                // gateway's Actions, keeps parsing every later message and keeps writing into the
                // slot of this finished call.
                _zbGateway.Actions -= test;
                Console.WriteLine("Security/AdminLogin_Actions 退出" + DateTime.Now.ToString());


                return adminLoginResponAllData1;
            });

            return adminLoginResponAllData;
        }


        /// <summary>
        /// 修改管理员密码
        /// </summary>
        /// <param name="oldPassword">旧管理员密码</param>
        /// <param name="password">新管理员密码</param>
        /// <returns></returns>
        public static async Task<ChangeAdminPasswordResponseAllData> ChangeAdminPasswordAsync(string oldPassword, string password)
        {
            // Uses the same subscribe, send, poll and detach cycle as the login method, with
            // command 4023. The old and new passwords are sent as given, without the 32-byte
            // fitting used at login, and no login token is sent.
            ChangeAdminPasswordResponseAllData changeAdminPasswordResponseAllData = await Task.Run(async () =>
            {
                ChangeAdminPasswordResponseAllData changeAdminPasswordResponseAllData1 = null;
                var _zbGateway = ZbGateway.MainGateWay;
                if (_zbGateway == null)
                {
                    changeAdminPasswordResponseAllData1 = new ChangeAdminPasswordResponseAllData { errorMessageBase = "当前没有主网关", };
                    return changeAdminPasswordResponseAllData1;
                }

                Action<string, string> test = (topic, message) =>
                {
                    string deviceHead = topic.Split('/')[0];
                    JObject jsonObj = JObject.Parse(message);

                    // Only the generic Error_Respon topic is handled as an error here. A
                    // Security/Error_Respon reply matches no branch, so it leaves the slot null
                    // and the call ends with the timeout message.
                    if (topic == deviceHead + "/Error_Respon")//接受
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jsonObj["Data"].ToString());
                        if (errorResponData == null)
                        {
                            changeAdminPasswordResponseAllData1 = new ChangeAdminPasswordResponseAllData { errorMessageBase = "网关错误回复，且数据是空", };
                        }
                        else
                        {
                            changeAdminPasswordResponseAllData1 = new ChangeAdminPasswordResponseAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error),
                            };
                        }
                    }

                    if (topic == deviceHead + "/Security/ChangeAdminPassword_Respon")//接受
                    {
                        // Data.Result is read first to choose the branch. Result 0 means success,
                        // and the whole Data object is then decoded into the response data.
                        int Result = JsonConvert.DeserializeObject<int>(jsonObj["Data"]["Result"].ToString());

                        if (Result == 0)
                        {
                            ChangeAdminPasswordResponseData changeAdminPasswordResponse = JsonConvert.DeserializeObject<ChangeAdminPasswordResponseData>(jsonObj["Data"].ToString());
                            // If that decode yields null, the slot stays null and the loop keeps
                            // waiting. The call then ends with the timeout message unless another
                            // matching reply arrives.
                            if (changeAdminPasswordResponse != null)
                            {
                                changeAdminPasswordResponseAllData1 = new ChangeAdminPasswordResponseAllData { changeAdminPasswordResponseData = changeAdminPasswordResponse };
                                Console.WriteLine("UI收到通知后的主题_" + topic);
                            }

                        }
                        else
                        {
                            // Any nonzero Result produces a non-null object that ends the wait.
                            // Codes 1 and 2 also set Result and a message. Any other code leaves
                            // the response data at its defaults and errorMessageBase unset.
                            changeAdminPasswordResponseAllData1 = new ChangeAdminPasswordResponseAllData();
                            ChangeAdminPasswordResponseData changeAdminPasswordResponseData = new ChangeAdminPasswordResponseData();
                            if (Result == 1)
                            {
                                changeAdminPasswordResponseData.Result = Result;
                                changeAdminPasswordResponseAllData1.errorMessageBase = "修改失败，原密码错误";
                            }
                            if (Result == 2)
                            {
                                changeAdminPasswordResponseData.Result = Result;
                                changeAdminPasswordResponseAllData1.errorMessageBase = "2：修改失败，密码长度不正确";
                            }
                            changeAdminPasswordResponseAllData1.changeAdminPasswordResponseData = changeAdminPasswordResponseData;
                            Console.WriteLine("UI收到通知后的主题");
                        }
                    }

                    return;
                };

                // Attached before Send, as in the login method, so that the reply cannot be
                // missed.
                _zbGateway.Actions += test;
                Console.WriteLine("Security/ChangeAdminPassword_Actions 启动" + DateTime.Now.ToString());

                try
                {
                    JObject getzigbeedeviceinfo = new JObject
                    {
                        { "Cluster_ID", 0 },
                        { "Command", 4023 },
                        { "Data", new JObject {
                                { "OldPassword", oldPassword},
                                { "Password", password},
                            }
                        }
                    };
                    _zbGateway.Send("Security/ChangeAdminPassword", getzigbeedeviceinfo.ToString(), false);
                }
                catch
                {
                }

                // Same 10 ms polling against WaitReceiveDataTime as above. The limit is re-read on
                // each check.
                DateTime beginDate = DateTime.Now;
                while ((DateTime.Now - beginDate).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (changeAdminPasswordResponseAllData1 != null)
                    {
                        break;
                    }
                }
                // Judged by elapsed time alone, so a result detected after the limit is replaced
                // by the timeout message.
                if ((DateTime.Now - beginDate).TotalMilliseconds > WaitReceiveDataTime)
                {
                    changeAdminPasswordResponseAllData1 = new ChangeAdminPasswordResponseAllData { errorMessageBase = " 回复超时，请重新操作", };
                }
                // Detaching here stops this handler from reacting to later ChangeAdminPassword
                // replies meant for other calls.
                _zbGateway.Actions -= test;
                Console.WriteLine("Security/ChangeAdminPassword_Actions 退出" + DateTime.Now.ToString());


                return changeAdminPasswordResponseAllData1;
            });

            return changeAdminPasswordResponseAllData;
        }


        /// <summary>
        /// 获取延时时间
        /// </summary>
        /// <returns></returns>
        public static async Task<CatDelayTimeResponseAllData> CatDelayTimeAsync()
        {
            // Reads the gateway's delay times with command 4019, which carries no Data field. The
            // cycle otherwise matches the methods above.
            CatDelayTimeResponseAllData catDelayTimeResponseAllData = await Task.Run(async () =>
            {
                CatDelayTimeResponseAllData catDelayTimeResponseAllData1 = null;
                var _zbGateway = ZbGateway.MainGateWay;
                if (_zbGateway == null)
                {
                    catDelayTimeResponseAllData1 = new CatDelayTimeResponseAllData { errorMessageBase = "当前没有主网关", };
                    return catDelayTimeResponseAllData1;
                }

                Action<string, string> test = (topic, message) =>
                {
                    string deviceHead = topic.Split('/')[0];
                    JObject jsonObj = JObject.Parse(message);

                    // As in ChangeAdminPasswordAsync, there is no Security/Error_Respon branch, so
                    // such a reply leaves the slot null until the timeout.
                    if (topic == deviceHead + "/Error_Respon")//接受
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jsonObj["Data"].ToString());
                        if (errorResponData == null)
                        {
                            catDelayTimeResponseAllData1 = new CatDelayTimeResponseAllData { errorMessageBase = "网关错误回复，且数据是空", };
                        }
                        else
                        {
                            catDelayTimeResponseAllData1 = new CatDelayTimeResponseAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error),
                            };
                        }
                    }

                    // A Data object that decodes to null gets a separate empty-reply message, and
                    // the handler returns early. The slot is still non-null, so the wait ends.
                    if (topic == deviceHead + "/Security/CatDelayTime_Respon")//接受
                    {
                        CatDelayTimeResponseData catDelayTimeResponseData = JsonConvert.DeserializeObject<CatDelayTimeResponseData>(jsonObj["Data"].ToString());
                        if (catDelayTimeResponseData == null)
                        {
                            catDelayTimeResponseAllData1 = new CatDelayTimeResponseAllData { errorMessageBase = "网关返回的数据为空", };
                            return;
                        }
                        catDelayTimeResponseAllData1 = new CatDelayTimeResponseAllData { catDelayTimeResponseData = catDelayTimeResponseData };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                    return;
                };
                _zbGateway.Actions += test;
                Console.WriteLine("Security/CatDelayTime_Actions 启动" + DateTime.Now.ToString());


                // An exception while sending is ignored. The loop then waits out the full timeout.
                try
                {
                    JObject getzigbeedeviceinfo = new JObject
                    {
                        { "Cluster_ID", 0 },
                        { "Command", 4019 },
                    };
                    _zbGateway.Send("Security/CatDelayTime", getzigbeedeviceinfo.ToString(), false);

                }
                catch
                {
                }

                // Polling ends at the first non-null slot or when WaitReceiveDataTime is reached.
                DateTime beginDate = DateTime.Now;
                while ((DateTime.Now - beginDate).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (catDelayTimeResponseAllData1 != null)
                    {
                        break;
                    }
                }
                // The timeout text replaces the slot whenever elapsed time exceeds the limit,
                // whatever the handler stored.
                if ((DateTime.Now - beginDate).TotalMilliseconds > WaitReceiveDataTime)
                {
                    catDelayTimeResponseAllData1 = new CatDelayTimeResponseAllData { errorMessageBase = " 回复超时，请重新操作", };
                }
                // Removing the handler keeps later CatDelayTime replies from reaching this
                // finished call.
                _zbGateway.Actions -= test;
                Console.WriteLine("Security/CatDelayTime_Actions 退出" + DateTime.Now.ToString());

                return catDelayTimeResponseAllData1;
            });
            return catDelayTimeResponseAllData;
        }



       

        /// <summary>
        /// 设置延时时间
        /// </summary>
        /// <returns></returns>
        public static async Task<SetDelayTimeResponseAllData> SetDelayTimeAsync(int entranceDelayTime, int goOutDelayTime, string loginToken)
        {
            // Sets the entrance and exit delay times with command 4020, passing the same kind of
            // login token that AdminLoginResponAsync sends. Unlike the two methods before it, this
            // one also handles Security/Error_Respon replies.
            SetDelayTimeResponseAllData setDelayTimeResponseAllData = await Task.Run(async () =>
            {
                SetDelayTimeResponseAllData setDelayTimeResponseAllData1 = null;
                var _zbGateway = ZbGateway.MainGateWay;
                if (_zbGateway == null)
                {
                    setDelayTimeResponseAllData1 = new SetDelayTimeResponseAllData { errorMessageBase = "当前没有主网关", };
                    return setDelayTimeResponseAllData1;
                }

                Action<string, string> test = (topic, message) =>
                {
                    string deviceHead = topic.Split('/')[0];
                    JObject jsonObj = JObject.Parse(message);

                    if (topic == deviceHead + "/Error_Respon")//接受
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jsonObj["Data"].ToString());
                        if (errorResponData == null)
                        {
                            setDelayTimeResponseAllData1 = new SetDelayTimeResponseAllData { errorMessageBase = "网关错误回复，且数据是空", };
                        }
                        else
                        {
                            setDelayTimeResponseAllData1 = new SetDelayTimeResponseAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error),
                            };
                        }
                    }

                    // A security-layer error ends the wait with a non-null object, whatever its
                    // code.
                    if (topic == deviceHead + "/Security/Error_Respon")//接受
                    {
                        Safeguard safeguard = new Safeguard
                        {
                            Time = jsonObj.Value<int>("Time"),
                            DataID = jsonObj.Value<int>("Data_ID"),
                            GateWayId = _zbGateway.GwId,
                        };
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jsonObj["Data"].ToString());
                        setDelayTimeResponseAllData1 = new SetDelayTimeResponseAllData();
                        if (errorResponData == null)
                        {
                            setDelayTimeResponseAllData1.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            // The empty-data text is set first and replaced only for codes 1 and
                            // 2. Any other code therefore returns that text, with the decoded
                            // error attached.
                            setDelayTimeResponseAllData1.errorMessageBase = "网关错误回复，且数据是空";
                            if (errorResponData.Error == 1)
                            {
                                setDelayTimeResponseAllData1.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (errorResponData.Error == 2)
                            {
                                setDelayTimeResponseAllData1.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }

                            Console.WriteLine("UI收到通知后的主题_" + topic);

                            // Unlike the login method, this branch attaches the decoded error
                            // object, so a caller can read the raw code as well as the message.
                            setDelayTimeResponseAllData1.errorResponData = errorResponData;
                        }
                    }

                    if (topic == deviceHead + "/Security/SetDelayTime_Respon")//接受
                    {
                        SetDelayTimeResponseData setDelayTimeResponseData = JsonConvert.DeserializeObject<SetDelayTimeResponseData>(jsonObj["Data"].ToString());
                        // A Data object that decodes to null gets the empty-reply message. The
                        // early return still leaves a non-null slot, so polling stops.
                        if (setDelayTimeResponseData == null)
                        {
                            setDelayTimeResponseAllData1 = new SetDelayTimeResponseAllData { errorMessageBase = "网关返回的数据为空", };
                            return;
                        }
                        setDelayTimeResponseAllData1 = new SetDelayTimeResponseAllData { setDelayTimeResponseData = setDelayTimeResponseData };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                    return;
                };
                _zbGateway.Actions += test;
                Console.WriteLine("Security/SetDelayTime_Actions 启动" + DateTime.Now.ToString());


                try
                {
                    // Both delays are sent as plain integers. Nothing here checks their range, so
                    // the gateway decides which values it accepts.
                    JObject getzigbeedeviceinfo = new JObject
                    {
                        { "Cluster_ID", 0 },
                        { "Command", 4020 },
                        { "Data", new JObject {
                                { "EntranceDelayTime", entranceDelayTime},
                                { "GoOutDelayTime", goOutDelayTime},
                                { "LoginToken", loginToken},
                            }
                        }
                    };
                    _zbGateway.Send("Security/SetDelayTime", getzigbeedeviceinfo.ToString(), false);
                }
                catch
                {
                }

                // Waits in 10 ms steps for the handler to fill the slot, up to
                // WaitReceiveDataTime.
                DateTime beginDate = DateTime.Now;
                while ((DateTime.Now - beginDate).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (setDelayTimeResponseAllData1 != null)
                    {
                        break;
                    }
                }
                // Elapsed time past the limit replaces any stored result with the timeout message.
                if ((DateTime.Now - beginDate).TotalMilliseconds > WaitReceiveDataTime)
                {
                    setDelayTimeResponseAllData1 = new SetDelayTimeResponseAllData { errorMessageBase = " 回复超时，请重新操作", };
                }

                // Detached before returning, so the handler does not outlive this call on the
                // gateway's Actions.
                _zbGateway.Actions -= test;
                Console.WriteLine("Security/SetDelayTime_Actions 退出" + DateTime.Now.ToString());
                return setDelayTimeResponseAllData1;
            });
            return setDelayTimeResponseAllData;
        }


        /// <summary>
        /// 获取普通密码
        /// </summary>
        /// <returns></returns>
        public static async Task<CatUserPasswordResponseAllData> CatUserPasswordAsync(string loginToken)
        {
            // Reads the user passwords with command 4024, sending only the login token in Data.
            // Its error handling follows SetDelayTimeAsync, except that no empty-data text is set
            // first. A security error with a code other than 1 or 2 therefore comes back with
            // errorMessageBase unset but errorResponData attached.
            CatUserPasswordResponseAllData catUserPasswordResponseAllData = await Task.Run(async () =>
            {
                CatUserPasswordResponseAllData catUserPasswordResponseAllData1 = null;
                var _zbGateway = ZbGateway.MainGateWay;
                if (_zbGateway == null)
                {
                    catUserPasswordResponseAllData1 = new CatUserPasswordResponseAllData { errorMessageBase = "当前没有主网关", };
                    return catUserPasswordResponseAllData1;
                }

                Action<string, string> test = (topic, message) =>
                {
                    string deviceHead = topic.Split('/')[0];
                    JObject jsonObj = JObject.Parse(message);

                    if (topic == deviceHead + "/Error_Respon")//接受
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jsonObj["Data"].ToString());
                        if (errorResponData == null)
                        {
                            catUserPasswordResponseAllData1 = new CatUserPasswordResponseAllData { errorMessageBase = "网关错误回复，且数据是空", };
                        }
                        else
                        {
                            catUserPasswordResponseAllData1 = new CatUserPasswordResponseAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error),
                            };
                        }
                    }

                    // Any code in a Security/Error_Respon reply ends the wait, because the object
                    // is created before the code is inspected.
                    if (topic == deviceHead + "/Security/Error_Respon")//接受
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(jsonObj["Data"].ToString());
                        catUserPasswordResponseAllData1 = new CatUserPasswordResponseAllData();
                        if (errorResponData == null)
                        {
                            catUserPasswordResponseAllData1.errorMessageBase = "网关错误回复，且数据是空";
                        }
                        else
                        {
                            if (errorResponData.Error == 1)
                            {
                                catUserPasswordResponseAllData1.errorMessageBase = "网关不是主网关，无法进行该操作。";
                            }
                            else if (errorResponData.Error == 2)
                            {
                                catUserPasswordResponseAllData1.errorMessageBase = "该操作需要安防管理员权限，需先以管理员身份进行登陆。";
                            }

                            Console.WriteLine("UI收到通知后的主题_" + topic);

                            catUserPasswordResponseAllData1.errorResponData = errorResponData;
                        }
                    }

                    if (topic == deviceHead + "/Security/CatUserPassword_Respon")//接受
                    {
                        // Data is decoded straight into the reply type. A null result gets the
                        // empty-reply message and returns early, which still ends the wait.
                        CatUserPasswordResponseData catUserPassword = JsonConvert.DeserializeObject<CatUserPasswordResponseData>(jsonObj["Data"].ToString());
                        if (catUserPassword == null)
                        {
                            catUserPasswordResponseAllData1 = new CatUserPasswordResponseAllData { errorMessageBase = "网关返回的数据为空", };
                            return;
                        }
                        catUserPasswordResponseAllData1 = new CatUserPasswordResponseAllData { catUserPasswordResponseData = catUserPassword };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                    return;
                };
                // Subscribed before Send, so the reply cannot arrive unheard.
                _zbGateway.Actions += test;
                Console.WriteLine("Security/CatUserPassword_Actions 启动" + DateTime.Now.ToString());


                // A failure while building or sending is absorbed. The method then returns the
                // timeout message after the full wait.
                try
                {
                    JObject getzigbeedeviceinfo = new JObject
                    {
                        { "Cluster_ID", 0 },
                        { "Command", 4024 },
                        { "Data", new JObject {

                                { "LoginToken", loginToken},
                            }
                        }
                    };
                    _zbGateway.Send("Security/CatUserPassword", getzigbeedeviceinfo.ToString(), false);
                }
                catch
                {
                }

                // Same 10 ms polling against WaitReceiveDataTime as the other methods.
                DateTime beginDate = DateTime.Now;
                while ((DateTime.Now - beginDate).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (catUserPasswordResponseAllData1 != null)
                    {
                        break;
                    }
                }
                // If more than the limit has elapsed, the timeout message replaces any stored
                // result.
                if ((DateTime.Now - beginDate).TotalMilliseconds > WaitReceiveDataTime)
                {
                    catUserPasswordResponseAllData1 = new CatUserPasswordResponseAllData { errorMessageBase = " 回复超时，请重新操作", };
                }
                // The detach must run before return. Otherwise this handler would keep parsing
                // every later gateway message.
                _zbGateway.Actions -= test;
                Console.WriteLine("Security/CatUserPassword_Actions 退出" + DateTime.Now.ToString());
                return catUserPasswordResponseAllData1;
            });

            return catUserPasswordResponseAllData;
        }
    }
}
