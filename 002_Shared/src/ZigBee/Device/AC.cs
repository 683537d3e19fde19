/*
 * Models an air-conditioning unit reached through a ZigBee gateway. The Read methods each pass one
 * cluster and attribute pair to ReadAttri and return nothing. The six Task-returning Set methods
 * each write one attribute and wait for the answer. Each of these writers attaches a handler to
 * Gateway.Actions, sends a SetWritableValue message, polls every 10 ms a local result that the
 * handler fills, then detaches the handler; after the time limit it returns a timeout message
 * instead. Close and Open only call SetSystemModeAsync, while SetTemperature sends a DeviceControl
 * command and does not wait for a reply.
 */
using Android.App;
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZigBee.Device
{
    [Serializable]
    public class AC : CommonDevice
    {
        /// <summary>
        /// Last-known room temperature. Like every field marked JsonIgnore here, Newtonsoft.Json
        /// neither writes nor reads it, so it is 0 on an object freshly loaded from JSON.
        /// </summary>
        [JsonIgnore]
        public int currentLocalTemperature;

        /// <summary>
        /// Heating setpoint kept on this object. SetHeatingTemperatureAsync writes to the device
        /// but does not update this field, so after a successful write the field can differ from
        /// the device.
        /// </summary>
        [JsonIgnore]
        public int currentHeatingSetpoint;

        /// <summary>
        /// Cooling setpoint. SetCoolingTemperatureAsync does not assign it, so a write leaves this
        /// value unchanged.
        /// </summary>
        [JsonIgnore]
        public int currentCoolingSetpoint;

        /// <summary>
        /// Auto setpoint. SetAutoTemperatureAsync does not assign it either.
        /// </summary>
        [JsonIgnore]
        public int currentAutoSetpoint;

        /// <summary>
        /// System mode as an int. SetSystemModeAsync, Open and Close do not update it.
        /// </summary>
        [JsonIgnore]
        public int currentSystemMode;

        /// <summary>
        /// Fan mode as an int, matching the FanMode numbers. SetFanModeAsync does not update it.
        /// </summary>
        [JsonIgnore]
        public int currentFanMode;

        /// <summary>
        /// Swing level as an int, matching the FanSwingMode numbers. SetFanSwingAsyncMode does not
        /// update it.
        /// </summary>
        [JsonIgnore]
        public int currentFanSwingMode;

        /// <summary>
        /// Filter-cleaning flag. ReadCleanStatu only issues the read request and does not set this
        /// field itself.
        /// </summary>
        [JsonIgnore]
        public bool CleanStatu;

        /// <summary>
        /// Five entries, each 1 by default. Unlike the JsonIgnore fields above, this array is
        /// serialized, so a changed list survives a save and reload.
        /// </summary>
        public int[] listSupportMode = new int[] { 1, 1, 1, 1, 1 };

        /// <summary>
        /// Serialized and true by default. SetFanSwingAsyncMode sends its write whatever this flag
        /// holds, so any gating on it happens at the caller.
        /// </summary>
        public bool UseSwingFunction = true;

        /// <summary>
        /// Serialized model version text, empty until something assigns it.
        /// </summary>
        public string AcModelVersion =  string.Empty;

        /// <summary>
        /// SetSystemModeAsync casts these values to int and sends them as AttributeData, so these
        /// numbers are the values put in the message. For example, Cool goes out as 3 and Heat as
        /// 4, and no member uses 2.
        /// </summary>
        public enum AcMode
        {  // Mode
            Off = 0,            // Off
            Auto = 1,           // Auto
            Cool = 3,           // Cool
            Heat = 4,           // Heat
            EmergencyHeating = 5,   // EmergencyHeating
            Precooling = 6,      // Precooling
            FanOnly = 7,         // FanOnly
            Dry = 8,             // Dry
            Sleep = 9            // Sleep
        };

        /// <summary>
        /// SetFanModeAsync sends these values cast to int. For example, Smart is written as 6 and
        /// Off as 0.
        /// </summary>
        public enum FanMode
        {   // Fan Mode 
            Off = 0,
            Low = 1,            // Low
            Medium = 2,         // Medium
            High = 3,           // High
            On = 4,             // On
            Auto = 5,           // Auto
            Smart = 6,          // Smart
        }

        /// <summary>
        /// SetFanSwingAsyncMode sends these values cast to int. The five levels go out as 0 to 4
        /// and Auto as 7, and no member uses 5 or 6.
        /// </summary>
        public enum FanSwingMode
        {
            First = 0,             //First level
            Second = 1,             //Second level
            Thrid = 2,             //Third level
            Fourth = 3,             //Fourth level
            Fifth = 4,              //Fifth level
            Auto = 7,             //Auto mode
        }

        /// <summary>
        /// Every AC reports DeviceType.Thermostat through the inherited Type field.
        /// </summary>
        public AC()
        {
            Type = DeviceType.Thermostat;
        }

        // 读取温度
        public void ReadLocalTemperature()
        {
            // Passes the Thermostat cluster and AttriButeId.Switch to ReadAttri. The method
            // returns nothing, so any value comes back through the gateway rather than here.
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.Switch);
        }
        // 制冷目标温度
        public void ReadCoolingSetpoint()
        {
            // Same pattern: ReadAttri with the Thermostat cluster and
            // AttriButeId.InstalledClosedLimitLift, with no return value.
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.InstalledClosedLimitLift);
        }
        // 制热目标温度
        public void ReadHeatingSetpoint()
        {
            // Same pattern: ReadAttri with the Thermostat cluster and
            // AttriButeId.InstalledOpenLimitTilt.
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.InstalledOpenLimitTilt);
        }
        // 自动目标温度
        public void ReadAutoSetpoint()
        {
            // Uses AttriButeId.AutoSetpoint on the Thermostat cluster. ReadSystemFansSwingMode
            // uses the same attribute name on FanControl, so the cluster is what tells the two
            // requests apart.
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.AutoSetpoint);
        }

        /// <summary>
        /// 读取温控器控制方式 (读出其支持哪些模式) 
        /// </summary>
        public void ReadControlSequenceOfOperation()
        {
            // Only sends the request. Nothing in this class parses the answer.
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.ControlSequenceOfOperation);
        }
        public void ReadSystemMode()
        {
            // Only sends a read. SetSystemModeAsync is the method that writes a mode and waits for
            // a reply.
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.SystemMode);
        }
        public void ReadFanMode()
        {
            // Uses the same AttriButeId.Switch as ReadLocalTemperature, but on the FanControl
            // cluster instead of Thermostat.
            ReadAttri(Cluster_ID.FanControl, AttriButeId.Switch);
        }
        /// <summary>
        /// 读取风机控制方式（读出其支持的模式）
        /// </summary>
        public void ReadFanModeSequence()
        {
            // FanControl cluster with AttriButeId.CurrentSaturation, sent through the same
            // ReadAttri call.
            ReadAttri(Cluster_ID.FanControl, AttriButeId.CurrentSaturation);
        }

        // 支持的模式
        public void ReadModeSupport()
        {
            // Thermostat cluster with AttriButeId.AcModeSupport. The answer does not flow into
            // listSupportMode within this class.
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.AcModeSupport);
        }

        // 清洗状态
        public void ReadCleanStatu ()
        {
            // FilterCleaningStatus on the Thermostat cluster. ReadUseSwingFunctionStatu sends the
            // same attribute name to FanControl.
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.FilterCleaningStatus);
        }

        // 风魔摇摆开关
        public void ReadUseSwingFunctionStatu ()
        {
            // FilterCleaningStatus on the FanControl cluster. The cluster is the only thing that
            // differs from ReadCleanStatu.
            ReadAttri(Cluster_ID.FanControl, AttriButeId.FilterCleaningStatus);
        }

        // 风魔摇摆状态
        public void ReadSystemFansSwingMode()
        {
            // AutoSetpoint on the FanControl cluster, in contrast with ReadAutoSetpoint, which
            // uses the Thermostat cluster.
            ReadAttri(Cluster_ID.FanControl, AttriButeId.AutoSetpoint);
        }

        /// <summary>
        /// Writes the swing level as attribute 4096 on cluster 514. It returns null when there is
        /// no gateway. Otherwise it returns an object with setWritableValueResponData on success,
        /// or with errorMessageBase set for an error reply, empty data, or timeout.
        /// </summary>
        public async Task<SetWritableValueResponAllData> SetFanSwingAsyncMode (FanSwingMode fanSwing)
        {
            // Returning null happens before any handler is attached, so callers must handle a null
            // result as well as an error object.
            if (Gateway == null) return null;

            // Task.Run moves the wait onto a pool thread. The awaited value is whatever the inner
            // lambda returns.
            SetWritableValueResponAllData responAllData = await Task.Run(async () =>
            {
                // Stays null until the handler assigns it. The polling loop treats any non-null
                // value as the end of the wait, whether it holds success or an error.
                SetWritableValueResponAllData result = null;

                // The handler sees every gateway message; a write reply for another device is
                // skipped, and the first other reply wins. It may run on another thread, so result is
                // shared with the polling loop.
                Action<string, string> actions = delegate (string topic, string message)
                {
                    // Example: topic "abc/Error_Respon" gives "abc", so the tests below match only
                    // two-part topics. "abc/x/Error_Respon" fails both of them.
                    string firstTopic = topic.Split('/')[0];

                    // Each incoming message is parsed as JSON before its topic is looked at,
                    // including messages on topics this handler ignores.
                    JObject json = JObject.Parse(message);

                    // Unlike the write reply below, this branch has no IsReplyFor check.
                    if (topic == firstTopic + "/Error_Respon")
                    {
                        // ErrorMess turns the returned Error code into the message text stored
                        // beside the raw error data.
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (errorResponData != null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                        else
                        {
                            // Covers a null deserialization, so the caller still receives a
                            // non-null result that carries a message.
                            result = new SetWritableValueResponAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                    }

                    if (topic == firstTopic + "/SetWritableValue_Respon")
                    {
                        // Returning here leaves result null, so the polling loop keeps waiting for
                        // this device's reply.
                        if (!IsReplyFor(json, DeviceEpoint))
                        {
                            return;
                        }
                        SetWritableValueResponData setWritableValueResponData = JsonConvert.DeserializeObject<SetWritableValueResponData>(json["Data"].ToString());
                        // A reply whose Data deserializes to null still ends the wait, but as an
                        // error message rather than data.
                        if (setWritableValueResponData == null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                               
                                errorMessageBase = ("网关返回的数据为空")
                            };
                            return;
                        }
                        // On success only setWritableValueResponData is assigned; errorMessageBase
                        // is left unset here.
                        result = new SetWritableValueResponAllData
                        {
                            setWritableValueResponData = setWritableValueResponData,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic, true);
                    }
                };
                // The handler is attached before the send, so a reply that arrives quickly is not
                // missed.
                Gateway.Actions += actions;
                DebugPrintLog("SetWritableValue_Actions 启动_" +DateTime.Now.ToString(), true);
                // An exception while building or sending is dropped. Unless some other reply fills
                // result, the method then waits out the whole time limit and returns the timeout
                // message.
                try
                {
                    JObject jobject = new JObject();
                    jobject.Add("DeviceAddr", DeviceAddr);
                    jobject.Add("Epoint", DeviceEpoint);
                    // Cluster 514 is shared with SetFanModeAsync. The setpoint and system-mode
                    // writers use 513.
                    jobject.Add("Cluster_ID", 514);
                    // Command 120 is the same in all six writers. Only the cluster, attribute id,
                    // data type and value change between them.
                    jobject.Add("Command", 120);
                    // Attribute 4096 with data type 48 carries the swing value. For example,
                    // FanSwingMode.Auto is sent as 7.
                    JObject job = new JObject()
                    {
                        { "Undivided",0},
                        { "AttributeId", 4096 },
                        { "AttributeDataType", 48 },
                        { "AttributeData",(int)fanSwing },
                    };
                    jobject.Add("Data", job);

                    // The handler above listens for the matching SetWritableValue_Respon topic.
                    Gateway.Send("SetWritableValue", jobject.ToString(), false);
                }
                catch
                {

                }
                // The clock starts after the send, so time spent building the message does not
                // count against WaitReceiveDataTime.
                DateTime currentTime = DateTime.Now;

                // Polls every 10 ms. For example, a limit of 3000 ms allows about 300 checks
                // before the loop stops on time.
                while ((DateTime.Now - currentTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);

                    // Any non-null result ends the wait at once, whether it holds data or an
                    // error.
                    if (result != null)
                    {
                        break;
                    }

                }


                // After the loop, once the limit has been passed, result is replaced by the
                // timeout message, even if the handler filled it on the final poll.
                if ((DateTime.Now - currentTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    result = new SetWritableValueResponAllData
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }

                // Removing the handler stops later messages from writing to result. Without this
                // step, every call would leave another handler attached to Gateway.Actions.
                Gateway.Actions -= actions;
                DebugPrintLog("SetWritableValue_Actions 退出" + DateTime.Now.ToString(), true);
                return result;
            });

            return responAllData;

        }

        /// <summary>
        /// Writes the cooling setpoint as attribute 17 of cluster 513, using the same handler,
        /// polling and timeout rules as SetFanSwingAsyncMode. The int is sent unchanged, so any
        /// scaling has to be done by the caller.
        /// </summary>
        public async Task<SetWritableValueResponAllData> SetCoolingTemperatureAsync(int temperature)
        {
            // With no gateway the caller gets null, not an object with errorMessageBase.
            if (Gateway == null) return null;

            SetWritableValueResponAllData responAllData = await Task.Run(async () =>
            {
                // This result is captured by the handler below and read by the loop, just as in
                // SetFanSwingAsyncMode.
                SetWritableValueResponAllData result = null;

                Action<string, string> actions = delegate (string topic, string message)
                {
                    string firstTopic = topic.Split('/')[0];

                    JObject json = JObject.Parse(message);

                    // Error replies carry no device check, so an error from another device can end
                    // this wait too.
                    if (topic == firstTopic + "/Error_Respon")
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (errorResponData != null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                        else
                        {
                            result = new SetWritableValueResponAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                    }

                    if (topic == firstTopic + "/SetWritableValue_Respon")
                    {
                        // This check is the only thing that ties a write reply to this endpoint.
                        if (!IsReplyFor(json, DeviceEpoint))
                        {
                            return;
                        }
                        SetWritableValueResponData setWritableValueResponData = JsonConvert.DeserializeObject<SetWritableValueResponData>(json["Data"].ToString());
                        if (setWritableValueResponData == null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                                
                                errorMessageBase = ("网关返回的数据为空")
                            };
                            return;
                        }
                        result = new SetWritableValueResponAllData
                        {
                            setWritableValueResponData = setWritableValueResponData,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic, true);
                    }
                };
                // Attached before the send for the same reason as in SetFanSwingAsyncMode.
                Gateway.Actions += actions;
                DebugPrintLog("SetWritableValue_Actions 启动_" + DateTime.Now.ToString(), true);
                try
                {
                    JObject jobject = new JObject();
                    jobject.Add("DeviceAddr", DeviceAddr);
                    jobject.Add("Epoint", DeviceEpoint);
                    jobject.Add("Cluster_ID", 513);
                    jobject.Add("Command", 120);
                    // Only the attribute id tells this write apart from the heating write (18) and
                    // the auto write (4096). All three use data type 41.
                    JObject job = new JObject()
                    {
                        { "Undivided",0},
                        { "AttributeId", 17  },
                        { "AttributeDataType", 41 },
                        { "AttributeData", temperature },
                    };
                    jobject.Add("Data", job);

                    Gateway.Send("SetWritableValue", jobject.ToString(), false);
                }
                catch
                {

                }
                // Timing starts after the send, as in the other writers.
                DateTime currentTime = DateTime.Now;

                while ((DateTime.Now - currentTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);

                    if (result != null)
                    {
                        break;
                    }

                }


                // Past the limit, any result is overwritten by the timeout message.
                if ((DateTime.Now - currentTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    result = new SetWritableValueResponAllData
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }

                // Detaching here keeps handlers from piling up across repeated calls.
                Gateway.Actions -= actions;
                DebugPrintLog("SetWritableValue_Actions 退出" + DateTime.Now.ToString(), true);
                return result;
            });

            return responAllData;
        }

        /// <summary>
        /// Heating-setpoint counterpart of SetCoolingTemperatureAsync. Only the attribute id (18)
        /// differs, and the return contract is the same.
        /// </summary>
        public async Task<SetWritableValueResponAllData> SetHeatingTemperatureAsync(int temperature)
        {
            // Null means no gateway, not a failed write.
            if (Gateway == null) return null;

            SetWritableValueResponAllData responAllData = await Task.Run(async () =>
            {
                SetWritableValueResponAllData result = null;

                Action<string, string> actions = delegate (string topic, string message)
                {
                    string firstTopic = topic.Split('/')[0];

                    JObject json = JObject.Parse(message);

                    if (topic == firstTopic + "/Error_Respon")
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (errorResponData != null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                        else
                        {
                            result = new SetWritableValueResponAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                    }

                    if (topic == firstTopic + "/SetWritableValue_Respon")
                    {
                        // Write replies for other endpoints are ignored, and the wait continues.
                        if (!IsReplyFor(json, DeviceEpoint))
                        {
                            return;
                        }
                        SetWritableValueResponData setWritableValueResponData = JsonConvert.DeserializeObject<SetWritableValueResponData>(json["Data"].ToString());
                        if (setWritableValueResponData == null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                                
                                errorMessageBase = ("网关返回的数据为空")
                            };
                            return;
                        }
                        result = new SetWritableValueResponAllData
                        {
                            setWritableValueResponData = setWritableValueResponData,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic, true);
                    }
                };
                Gateway.Actions += actions;
                DebugPrintLog("SetWritableValue_Actions 启动_" + DateTime.Now.ToString(), true);
                try
                {
                    JObject jobject = new JObject();
                    jobject.Add("DeviceAddr", DeviceAddr);
                    jobject.Add("Epoint", DeviceEpoint);
                    // Same cluster 513 and command 120 as the cooling write.
                    jobject.Add("Cluster_ID", 513);
                    jobject.Add("Command", 120);
                    // Attribute 18 with data type 41 carries the int temperature unchanged.
                    JObject job = new JObject()
                    {
                        { "Undivided",0},
                        { "AttributeId", 18  },
                        { "AttributeDataType", 41 },
                        { "AttributeData", temperature },
                    };
                    jobject.Add("Data", job);

                    Gateway.Send("SetWritableValue", jobject.ToString(), false);
                }
                catch
                {

                }
                DateTime currentTime = DateTime.Now;

                // Same 10 ms polling loop as the other writers.
                while ((DateTime.Now - currentTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);

                    if (result != null)
                    {
                        break;
                    }

                }


                if ((DateTime.Now - currentTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    result = new SetWritableValueResponAllData
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }

                // The handler is removed whether the call succeeded, failed or timed out.
                Gateway.Actions -= actions;
                DebugPrintLog("SetWritableValue_Actions 退出" + DateTime.Now.ToString(), true);
                return result;
            });

            return responAllData;
        }

        /// <summary>
        /// Auto-setpoint counterpart of the cooling and heating writers, sent as attribute 4096 of
        /// cluster 513.
        /// </summary>
        public async Task<SetWritableValueResponAllData> SetAutoTemperatureAsync(int temperature)
        {
            if (Gateway == null) return null;

            SetWritableValueResponAllData responAllData = await Task.Run(async () =>
            {
                SetWritableValueResponAllData result = null;

                Action<string, string> actions = delegate (string topic, string message)
                {
                    string firstTopic = topic.Split('/')[0];

                    JObject json = JObject.Parse(message);

                    if (topic == firstTopic + "/Error_Respon")
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (errorResponData != null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                        else
                        {
                            result = new SetWritableValueResponAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                    }

                    if (topic == firstTopic + "/SetWritableValue_Respon")
                    {
                        // Only write replies pass through this endpoint check.
                        if (!IsReplyFor(json, DeviceEpoint))
                        {
                            return;
                        }
                        SetWritableValueResponData setWritableValueResponData = JsonConvert.DeserializeObject<SetWritableValueResponData>(json["Data"].ToString());
                        if (setWritableValueResponData == null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                                
                                errorMessageBase = ("网关返回的数据为空")
                            };
                            return;
                        }
                        result = new SetWritableValueResponAllData
                        {
                            setWritableValueResponData = setWritableValueResponData,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic, true);
                    }
                };
                Gateway.Actions += actions;
                DebugPrintLog("SetWritableValue_Actions 启动_" + DateTime.Now.ToString(), true);
                try
                {
                    JObject jobject = new JObject();
                    jobject.Add("DeviceAddr", DeviceAddr);
                    jobject.Add("Epoint", DeviceEpoint);
                    jobject.Add("Cluster_ID", 513);
                    jobject.Add("Command", 120);
                    // SetFanSwingAsyncMode also uses attribute 4096, but on cluster 514 with data
                    // type 48. The cluster keeps these two writes apart.
                    JObject job = new JObject()
                    {
                        { "Undivided",0},
                        { "AttributeId", 4096  },
                        { "AttributeDataType", 41 },
                        { "AttributeData", temperature },
                    };
                    jobject.Add("Data", job);

                    Gateway.Send("SetWritableValue", jobject.ToString(), false);
                }
                catch
                {

                }
                DateTime currentTime = DateTime.Now;

                while ((DateTime.Now - currentTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);

                    if (result != null)
                    {
                        break;
                    }

                }


                // Replaces any late result with the timeout message.
                if ((DateTime.Now - currentTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    result = new SetWritableValueResponAllData
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }

                Gateway.Actions -= actions;
                DebugPrintLog("SetWritableValue_Actions 退出" + DateTime.Now.ToString(), true);
                return result;
            });

            return responAllData;
        }

        /// <summary>
        /// Writes the mode as attribute 0x001C (28) of cluster 513. Close and Open reach the device
        /// only through this method.
        /// </summary>
        public async Task<SetWritableValueResponAllData> SetSystemModeAsync(AcMode acMode)
        {
            // Close and Open pass this null straight through when there is no gateway.
            if (Gateway == null) return null;

            SetWritableValueResponAllData responAllData = await Task.Run(async () =>
            {
                SetWritableValueResponAllData result = null;

                Action<string, string> actions = delegate (string topic, string message)
                {
                    string firstTopic = topic.Split('/')[0];

                    JObject json = JObject.Parse(message);

                    if (topic == firstTopic + "/Error_Respon")
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (errorResponData != null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                        else
                        {
                            result = new SetWritableValueResponAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                    }

                    if (topic == firstTopic + "/SetWritableValue_Respon")
                    {
                        if (!IsReplyFor(json, DeviceEpoint))
                        {
                            return;
                        }
                        SetWritableValueResponData setWritableValueResponData = JsonConvert.DeserializeObject<SetWritableValueResponData>(json["Data"].ToString());
                        if (setWritableValueResponData == null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                                
                                errorMessageBase = ("网关返回的数据为空")
                            };
                            return;
                        }
                        result = new SetWritableValueResponAllData
                        {
                            setWritableValueResponData = setWritableValueResponData,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic, true);
                    }
                };
                Gateway.Actions += actions;
                DebugPrintLog("SetWritableValue_Actions 启动_" + DateTime.Now.ToString(), true);
                try
                {
                    JObject jobject = new JObject();
                    jobject.Add("DeviceAddr", DeviceAddr);
                    jobject.Add("Epoint", DeviceEpoint);
                    jobject.Add("Cluster_ID", 513);
                    jobject.Add("Command", 120);
                    // The enum is sent as an int with data type 48. For example, AcMode.Off goes
                    // out as 0, which is what Close sends.
                    JObject job = new JObject()
                    {
                        { "Undivided",0},
                        { "AttributeId", 0x001C},
                        { "AttributeDataType", 48 },
                        { "AttributeData", (int)acMode },
                    };
                    jobject.Add("Data", job);

                    Gateway.Send("SetWritableValue", jobject.ToString(), false);
                }
                catch
                {

                }
                DateTime currentTime = DateTime.Now;

                while ((DateTime.Now - currentTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);

                    if (result != null)
                    {
                        break;
                    }

                }


                if ((DateTime.Now - currentTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    result = new SetWritableValueResponAllData
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }

                // Detaches the handler before the result goes back to Close, Open or other
                // callers.
                Gateway.Actions -= actions;
                DebugPrintLog("SetWritableValue_Actions 退出" + DateTime.Now.ToString(), true);
                return result;
            });

            return responAllData;
        }

        /// <summary>
        /// Writes the fan mode as attribute 0 of cluster 514, the same cluster the swing write
        /// uses.
        /// </summary>
        public async Task<SetWritableValueResponAllData> SetFanModeAsync (FanMode fanMode)
        {
            if (Gateway == null) return null;

            SetWritableValueResponAllData responAllData = await Task.Run(async () =>
            {
                SetWritableValueResponAllData result = null;

                Action<string, string> actions = delegate (string topic, string message)
                {
                    string firstTopic = topic.Split('/')[0];

                    JObject json = JObject.Parse(message);

                    if (topic == firstTopic + "/Error_Respon")
                    {
                        ErrorResponData errorResponData = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (errorResponData != null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                                errorResponData = errorResponData,
                                errorMessageBase = ErrorMess(errorResponData.Error)
                            };
                        }
                        else
                        {
                            result = new SetWritableValueResponAllData
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                    }

                    if (topic == firstTopic + "/SetWritableValue_Respon")
                    {
                        if (!IsReplyFor(json, DeviceEpoint))
                        {
                            return;
                        }
                        SetWritableValueResponData setWritableValueResponData = JsonConvert.DeserializeObject<SetWritableValueResponData>(json["Data"].ToString());
                        if (setWritableValueResponData == null)
                        {
                            result = new SetWritableValueResponAllData
                            {
                                
                                errorMessageBase = ("网关返回的数据为空")
                            };
                            return;
                        }
                        result = new SetWritableValueResponAllData
                        {
                            setWritableValueResponData = setWritableValueResponData,
                        };
                        DebugPrintLog("UI收到通知后的主题_" + topic, true);
                    }
                };
                Gateway.Actions += actions;
                DebugPrintLog("SetWritableValue_Actions 启动_" + DateTime.Now.ToString(), true);
                try
                {
                    JObject jobject = new JObject();
                    jobject.Add("DeviceAddr", DeviceAddr);
                    jobject.Add("Epoint", DeviceEpoint);
                    jobject.Add("Cluster_ID", 514);
                    jobject.Add("Command", 120);
                    // FanMode values go out unchanged. For example, High is sent as 3 and Auto as
                    // 5.
                    JObject job = new JObject()
                    {
                        { "Undivided",0},
                        { "AttributeId", 0},
                        { "AttributeDataType", 48  },
                        { "AttributeData", (int)fanMode },
                    };
                    jobject.Add("Data", job);

                    Gateway.Send("SetWritableValue", jobject.ToString(), false);
                }
                catch
                {

                }
                DateTime currentTime = DateTime.Now;

                while ((DateTime.Now - currentTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);

                    if (result != null)
                    {
                        break;
                    }

                }


                // Same timeout overwrite as the other writers.
                if ((DateTime.Now - currentTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    result = new SetWritableValueResponAllData
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }

                // Without this step, each call would leave one more handler on Gateway.Actions.
                Gateway.Actions -= actions;
                DebugPrintLog("SetWritableValue_Actions 退出" + DateTime.Now.ToString(), true);
                return result;
            });

            return responAllData;
        }
 

        /// <summary>
        /// Sends command 0 on cluster 513 with Mode and Amount and returns at once. No handler is
        /// attached, so no reply or error reaches the caller. With no gateway, the null-conditional
        /// call means nothing is sent.
        /// </summary>
        public void SetTemperature(int mode, int temperature)
        {
            JObject json = new JObject();
            json.Add("DeviceAddr", DeviceAddr);
            json.Add("Epoint", DeviceEpoint);
            json.Add("Cluster_ID", 513);
            json.Add("Command", 0);
            // SendMode appears only in this DeviceControl message. The SetWritableValue writes
            // carry no such field.
            json.Add("SendMode", 2);

            JObject job = new JObject()
            {         
                { "Mode", mode },
                { "Amount", temperature }
            };
            json.Add("Data", job);
            Gateway?.Send("DeviceControl", json.ToString(), false);
        }

        /// <summary>
        /// Same return contract as SetSystemModeAsync, including null when there is no gateway.
        /// </summary>
        public async Task<SetWritableValueResponAllData> Close()
        {
            SetWritableValueResponAllData setWritableValueResponAllData = await SetSystemModeAsync(AcMode.Off);
            return setWritableValueResponAllData;
        }
        /// <summary>
        /// With no argument this sends AcMode.Cool (3). Passing AcMode.Off makes it behave the same
        /// as Close.
        /// </summary>
        public async Task<SetWritableValueResponAllData> Open(AcMode acMode= AcMode.Cool)
        {
            SetWritableValueResponAllData setWritableValueResponAllData = await SetSystemModeAsync(acMode);
            return setWritableValueResponAllData;
        }
    }
}
