/*
 * Builds device objects from gateway JSON, saves them to per-home files with a default icon, and
 * sends request/reply commands to a ZigBee gateway. The awaiting request methods share one
 * pattern. Each adds a handler to the gateway's Actions, sends a JSON command and polls a shared
 * local result every 10 ms until a reply or a timeout sets it, then removes the handler. A reply
 * on the gateway's Error_Respon topic becomes an error result through ErrorMess. The command's own
 * reply topic fills the typed payload. Gateway resolves CurrentGateWayId against
 * ZbGateway.GateWayList; Save writes only when no file exists, while ReSave always writes unless
 * the home shows a template.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
 

namespace ZigBee.Device
{
    public partial class CommonDevice
    { 
        /// <summary>
        /// 根据设备类型和设备数据创建设备对象
        /// </summary>
        /// <param name="intDeviceType"></param>
        /// <param name="strDeviceByte"></param>
        /// <returns></returns>
        public static CommonDevice CommonDeviceByByteString(int intDeviceType, string strDeviceByte)
        {
            // Type code 49408 never produces an object, so callers must handle a null result for
            // it.
            if (intDeviceType == 49408)
            {
                return null;
            }
            CommonDevice device = null;
            // Codes 257 and 3 both deserialize as DimmableLight and are normalized to ExDeviceID
            // 257, so the Type set at the end is the same for both.
            if (intDeviceType == 257 || intDeviceType == 3)
            {
                device = JsonConvert.DeserializeObject<DimmableLight>(strDeviceByte);
                device.ExDeviceID = 257;
            }
            else if (intDeviceType == 2 || intDeviceType == 256)
            {
                // Codes 2 and 256 both become ToggleLight with ExDeviceID 2, so the final Type is
                // the one for 2.
                device = JsonConvert.DeserializeObject<ToggleLight>(strDeviceByte);
                device.ExDeviceID = 2;
            }
            else if (intDeviceType == 261)
            {
                // From here on, branches do not set ExDeviceID. Because that field is JsonIgnore,
                // the JSON cannot fill it, and when it is still 0 the step after the chain copies
                // DeviceID into it.
                device = JsonConvert.DeserializeObject<ColorDimmerSwitch>(strDeviceByte);
            }
            else if (intDeviceType == 1)
            {
                device = JsonConvert.DeserializeObject<LevelControlSwitch>(strDeviceByte);
            }
            else if (intDeviceType == 514)
            {
                device = JsonConvert.DeserializeObject<Rollershade>(strDeviceByte);
            }
            else if (intDeviceType == 515)
            {
                device = JsonConvert.DeserializeObject<WindowCoveringController>(strDeviceByte);
            }
            else if (intDeviceType == 0)
            {
                device = JsonConvert.DeserializeObject<Panel>(strDeviceByte);
            }
            else if (intDeviceType == 1026)
            {
                device = JsonConvert.DeserializeObject<IASZone>(strDeviceByte);
            }
            else if (intDeviceType == 49153 || intDeviceType == 49152)
            {
                // Both type codes share the OTADevice class and keep ExDeviceID from DeviceID
                // unless the class sets it.
                device = JsonConvert.DeserializeObject<OTADevice>(strDeviceByte);
            }
            else if (intDeviceType == 53249)
            {
                device = JsonConvert.DeserializeObject<AirSwitch>(strDeviceByte);
            }
            else if (intDeviceType == 53250)
            {
                device = JsonConvert.DeserializeObject<Repeater>(strDeviceByte);
            }
            else if (intDeviceType == 769)
            {
                device = JsonConvert.DeserializeObject<AC>(strDeviceByte);
            }
            else if (intDeviceType == 53251)
            {
                device = JsonConvert.DeserializeObject<Transverter>(strDeviceByte);
            }
            else if (intDeviceType == 10)
            {
                device = JsonConvert.DeserializeObject<DoorLock>(strDeviceByte);
            }
            else if (intDeviceType == 770)
            {
                device = JsonConvert.DeserializeObject<TemperatureSensor>(strDeviceByte);
            }
            else if (intDeviceType == 53760)
            {
                device = JsonConvert.DeserializeObject<HumiditySensor>(strDeviceByte);
            }
            else if (intDeviceType == 53504)
            {
                device = JsonConvert.DeserializeObject<FreshAir>(strDeviceByte);
            }
            else if (intDeviceType == 777)
            {
                device = JsonConvert.DeserializeObject<PMSensor>(strDeviceByte);
            }
            else if (intDeviceType == 258)
            {
                device = JsonConvert.DeserializeObject<ColorTemperatureLight>(strDeviceByte);
            }
            else if (intDeviceType == 1027)
            {
                device = JsonConvert.DeserializeObject<Buzzer>(strDeviceByte);
            }
            else if (intDeviceType == 528)
            {
                device = JsonConvert.DeserializeObject<ColorDimmableLight>(strDeviceByte);
            }
            else if (intDeviceType == 260)
            {
                device = JsonConvert.DeserializeObject<DimmerSwitch>(strDeviceByte);
            }
            else if (intDeviceType == 53252)
            {
                device = JsonConvert.DeserializeObject<Airer>(strDeviceByte);
            }
            else
            {
                // Any code not listed falls back to the base class, so an unknown code still
                // yields an object whose Type comes from its DeviceID.
                device = JsonConvert.DeserializeObject<CommonDevice>(strDeviceByte);
            }
            // This check needs the endpoint read from the JSON, so it runs after deserialization.
            // An object at endpoint 242 built from type code 97 is thrown away and null is
            // returned.
            if (device.DeviceEpoint == 242 && intDeviceType == 97)
            {
                return null;
            }
            // Example: a device built from code 770 with DeviceID 770 in its JSON keeps ExDeviceID
            // 0 up to here. It then gets 770, and Type becomes (DeviceType)770.
            if (device.ExDeviceID == 0)
            {
                device.ExDeviceID = device.DeviceID;
            }
            // Type is JsonIgnore, so it is derived here every time an object is built. The cast
            // accepts any int, even one with no named DeviceType member.
            device.Type = (DeviceType)device.ExDeviceID;
            return device;
        }

        /// <summary>
        /// 判断该设备环境质量传感器
        /// </summary>
        /// <param name="dev"></param>
        /// <returns></returns>
        public bool isAirQualitySensor(CommonDevice dev)
        {
            // Each flag records whether one input cluster appears in the list. The result is true
            // only when all four are present, in any order.
            bool clusterID1026 = false; //触发温湿度区分
            bool clusterID1029 = false;
            bool clusterID1066 = false;//PM2.5,AQI区分
            bool clusterID1037 = false;
            

            // The passed device is checked, not this instance. Duplicate entries just set a flag
            // again, and an empty list leaves every flag false, so the result is false.
            foreach (InClusterObj ch in dev.InClusterList)
            {
                switch (ch.InCluster)
                {
                    case 1026:
                        {
                            clusterID1026 = true; 
                        }; break;
                    case 1029:
                        {
                            clusterID1029 = true; 
                        };break;
                    case 1037:
                        {
                            clusterID1037 = true;  
                        };break;
                    case 1066:
                        {
                            clusterID1066 = true; 
                        };break;
                    default:
                        {

                        };break;
                }

            }

            // Example: a list with 1026, 1029 and 1066 but no 1037 fails this test and returns
            // false.
            if (clusterID1026 == true && clusterID1029 == true && clusterID1066 == true && clusterID1037 == true)
            {
                return true; 
            }

            return false;


        }


        /// <summary>
        /// Writes only when no file exists yet for FilePath in the current home, so an existing
        /// file is not overwritten. Use ReSave to force a write.
        /// </summary>
        public void Save()
        {
            if (Global.IsExistsByHomeId(FilePath))
            {
                return;
            } 
            ReSave();
        }

        /// <summary>
        /// Writes this device's JSON to its file. When the home is showing a template, nothing is
        /// written at all.
        /// </summary>
        public void ReSave()
        {
            if (Shared.Common.Config.Instance.Home.IsShowTemplate)
            {
                return;
            }
            // With no icon yet, SaveDeviceIcon picks one and writes the file itself. Otherwise the
            // file is written here, and both paths store the same UTF-8 JSON of this object.
            if (IconPath == String.Empty) //如果没有从文件获取IconPath = string.Empty;就保存Device图标
            {
                SaveDeviceIcon();
            }
            else
            {
                // JsonIgnore fields such as Type, ExDeviceID and the runtime status fields are not
                // stored. A loaded device needs them rebuilt, as CommonDeviceByByteString does for
                // Type.
                Global.WriteFileByBytesByHomeId(FilePath, System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this)));

            }
        }
        /// <summary>
        /// Chooses a relative icon path from Type, then writes the file. The whole body, including
        /// the write, is skipped when IconPath is already set, so a direct call never replaces a
        /// chosen icon.
        /// </summary>
        private void SaveDeviceIcon()
        {
            if (IconPath == String.Empty) //如果iconPath已经存在就跳过
            {

                // The chain is checked in order, and only the first matching Type sets the path.
                if (this.Type == DeviceType.OnOffSwitch)
                {
                    IconPath = "Device/DryContact.png";

                }
                else if (this.Type == DeviceType.ColorDimmableLight)
                {
                    IconPath = "Device/ColorLight.png";

                }
                else if (this.Type == DeviceType.DimmableLight)
                {
                    IconPath = "Device/Light.png";

                }
                else if (Type == DeviceType.ColorTemperatureLight)
                {
                    IconPath = "Device/ColorLightTemperature.png";

                }
                else if (Type == DeviceType.OnOffOutput)
                {
                    IconPath = "Device/RelayEpoint.png";

                }
                else if (Type == DeviceType.Thermostat)
                {
                    IconPath = "Device/AirConditionerEpoint.png";

                }
                else if (Type == DeviceType.FreshAir)
                {
                    IconPath = "Device/FreshAirEpoint.png";

                }
                else if (Type == DeviceType.PMSensor)
                {
                    IconPath = "Device/AirQualitySensorEpoint.png";

                }
                else if (Type == DeviceType.FreshAirHumiditySensor)
                {
                    IconPath = "Device/SensorHumidity.png";

                }
                else if (Type == DeviceType.TemperatureSensor)
                {
                    // For this Type the object must be a TemperatureSensor instance, because the
                    // else branch casts it. Devices with all four air-quality clusters get the
                    // air-quality icon. Otherwise SensorDiv 1 picks the temperature icon and 2 the
                    // humidity icon; any other SensorDiv leaves IconPath empty, but the file is
                    // still written.
                    if (isAirQualitySensor(this))
                    {
                        IconPath = "Device/AirQualitySensorEpoint.png";
                    }
                    else
                    {
                        if (((TemperatureSensor)this).SensorDiv == 1)
                        {
                            IconPath = "Device/SensorTemperature.png";
                        }
                        else if (((TemperatureSensor)this).SensorDiv == 2)
                        {
                            IconPath = "Device/SensorHumidity.png";
                        }
                    }

                }
                else if (Type != DeviceType.UnKown)//如果是已知的设备类型 
                {
                    // Any other known type asks LocalDevice for an icon through ref parameters.
                    // saveName is discarded, and if the lookup leaves iconpath empty, IconPath
                    // stays empty.
                    string iconpath = string.Empty;
                    string saveName = string.Empty;
                    // A one-item list is passed because the lookup takes a list of devices.
                    LocalDevice.Current.GetDeviceObjectIcon(new List<CommonDevice>()
                    {
                        this
                    }, ref iconpath, ref saveName);
                    IconPath = iconpath;
                }
                // Runs for every Type, UnKown included, so a device with no matching icon is still
                // saved with an empty IconPath.
                Global.WriteFileByBytesByHomeId(FilePath, System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(this)));

            }
        }

        /// <summary>
        /// Reply timeout in milliseconds for most requests: 10000 while the remote MQTT client is
        /// connected, 3000 otherwise. The wait loops read it on every pass, so a connection change
        /// during a wait moves the limit. It is virtual, so subclasses may change it.
        /// </summary>
        [JsonIgnore]
        public virtual int WaitReceiveDataTime
        {
            get
            {
                if (ZbGateway.RemoteMqttClient != null && ZbGateway.RemoteMqttClient.IsConnected)
                {
                    return 10000;
                }
                return 3000;
            }
        }

        /// <summary>
        /// File name within the home. Example: address "A1B2" at endpoint 1 gives "Device_A1B2_01",
        /// and endpoint 200 gives "Device_A1B2_200", since PadLeft only pads up to two digits.
        /// </summary>
        [JsonIgnore]
        public virtual string FilePath => "Device_" + this.DeviceAddr + "_" + this.DeviceEpoint.ToString().PadLeft(2, '0');
        /// <summary>
        /// Resolves the gateway by CurrentGateWayId on every read. Request methods read it several
        /// times, and each read repeats the lookup.
        /// </summary>
        [JsonIgnore]
        public ZbGateway Gateway
        {
            get
            {
                // With no id there is no gateway. Methods that check Gateway then return null or
                // do nothing.
                if (string.IsNullOrEmpty(this.CurrentGateWayId))
                {
                    return null;
                }
                // Takes the first non-null entry whose GwId equals the stored id.
                ZbGateway gw = ZbGateway.GateWayList.Find(obj => { return obj != null && obj.GwId == this.CurrentGateWayId && true; });

                // If no entry matches, the getter adds a virtual gateway to the shared list. Later
                // reads, from this device or any device with the same id, then find that instance
                // instead of creating another. Reading this property can therefore change
                // GateWayList.
                if (gw == null)
                {
                    gw = new ZbGateway() { IsVirtual = true };
                    gw.GwId = this.CurrentGateWayId;
                    gw.HomeId = Shared.Common.Config.Instance.HomeId;
                    ZbGateway.GateWayList.Add(gw);
                }
                return gw;
            }
        }

        /// <summary>
        /// Turns a gateway error code into a Chinese message. Codes 1 to 5 have text and any other
        /// code gives an empty string, so errorMessageBase can be empty on an error reply.
        /// </summary>
        public static string ErrorMess(int err)
        {
            string mess = "";
            switch (err)
            {
                case 1:
                    mess = " 网关无法解析命令数据。";
                    break;
                case 2:
                    mess = " 协调器正在升级或备份 / 恢复数据。";
                    break;
                case 3:
                    mess = "操作设备 / 组 / 场景不存在";
                    break;
                case 4:
                    mess = " 其他错误";
                    break;
                case 5:
                    mess = " 数据传输错误（在某次客户端向网关发送数据的过程中，网关在合理时间范围内接收客户端数据不完整导致该错误发生。如客户端向网关一次发送100个字节的数据，但网关等待接收了一秒只接收了 个字节。发生该错误，网关将主动关闭客户端连接）";
                    break;
                default:
                    break;
            }
            return mess;
        }

        /// <summary>
        /// Sends command 5010 for the given address and endpoint, not this device's, and waits for
        /// the result code. The returned object has result set on success, or only errorMessageBase
        /// set on an error reply or timeout.
        /// </summary>
        public async Task<SynchronizationDeviceResponseAllData> SyncMsgToBindSource(string deviceAddr, int deviceEpoint)
        {

            // Without a gateway nothing is sent and the caller gets null rather than an error
            // object.
            if (Gateway == null)
            {
                return null;
            }
            SynchronizationDeviceResponseAllData responses = await Task.Run<SynchronizationDeviceResponseAllData>(async () =>
            {
                SynchronizationDeviceResponseAllData resContent = null;

                // The handler runs on whatever thread raises Actions and writes the captured
                // resContent, which the loop below polls. The first topic segment is the gateway
                // prefix: for topic "gw/Error_Respon", strLists[0] is "gw" and the first test
                // matches.
                Action<string, string> actions = (topic, message) =>
                {
                    string[] strLists = topic.Split('/');
                    JObject json = JObject.Parse(message);
                    // Any Error_Respon from this gateway ends the wait. The reply is not tied to
                    // this request's address.
                    if (topic == (strLists[0] + "/Error_Respon")) //通用回复
                    {
                        var data = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new SynchronizationDeviceResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                        else
                        {
                            resContent = new SynchronizationDeviceResponseAllData()
                            { //网关错误，比如协调器正在升级，比如不支持场景控制，比如场景不存在，
                                errorResponData = data,
                                errorMessageBase = ErrorMess(data.Error)
                            };
                        }
                    }
                    // This is a separate if, not an else, but a topic cannot match both tests, so
                    // at most one branch runs per message.
                    if (topic == (strLists[0] + "/Bind/SyncMsgToBindSourceRespon"))
                    {
                        // Only Data.Result is read. It must be present and convertible to int, or
                        // the parse throws inside the handler.
                        int result = JsonConvert.DeserializeObject<int>(json["Data"]["Result"].ToString()); 
                        resContent = new SynchronizationDeviceResponseAllData
                        {
                            result = result
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };

                // The handler is added before sending, so a reply that arrives at once is not
                // missed.
                Gateway.Actions += actions;

                // DebugPrintLog has an empty body, so this call prints nothing.
                DebugPrintLog("Bind/SyncMsgToBindSourceRespon_Actions 启动_" + DateTime.Now.ToString(), true);

                // Any exception while building or sending is swallowed. The method then waits the
                // full timeout and returns the timeout message.
                try
                {
                    var json = new JObject();
                    json.Add("DeviceAddr", deviceAddr);
                    json.Add("Epoint", deviceEpoint);
                    json.Add("Cluster_ID", 0);
                    json.Add("Command", 5010);
                    //cmd 5010
                    //开始做把绑定设备信息写进去 
                    Gateway.Send("Bind/SyncMsgToBindSource", json.ToString(), false);
                }
                catch
                {

                } 
                // Polls every 10 ms until a handler sets resContent. With the 3000 ms limit that
                // is up to about 300 checks.
                var dt = DateTime.Now;
                while ((DateTime.Now - dt).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (resContent != null)
                    {
                        break;
                    }
                }
                // When the loop ran past the limit, the timeout message replaces whatever
                // resContent holds.
                if ((DateTime.Now - dt).TotalMilliseconds > WaitReceiveDataTime)
                {
                    resContent = new SynchronizationDeviceResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }
                // The same delegate instance is removed, so a late reply can no longer write into
                // this call's result.
                Gateway.Actions -= actions;
                DebugPrintLog("Bind/SyncMsgToBindSource_Actions 退出" + DateTime.Now.ToString(), true);
                return resContent;
            });
            return   responses;
        }
        /// <summary>
        /// 删除设备
        /// </summary>
        /// <param name="removeData"></param>
        /// <returns></returns>
        public async Task<RemoveDeviceResponseAllData> DeleteDeviceAsync(RemoveDeviceData removeData)
        {
            if (Gateway == null || removeData == null)
            {
                return null;
            }
            var responses = await Task.Run<RemoveDeviceResponseAllData>(async () =>
            {

                RemoveDeviceResponseAllData resContent = null;
                Action<string, string> actions = (topic, message) =>
                {
                    string[] strLists = topic.Split('/');
                    JObject json = JObject.Parse(message);
                    if (topic == (strLists[0] + "/Error_Respon")) //通用回复
                    {
                        var data = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new RemoveDeviceResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                        else
                        { //网关错误，比如协调器正在升级，比如不支持场景控制，比如场景不存在，
                            resContent = new RemoveDeviceResponseAllData()
                            {
                                errorResponData = data,
                                errorMessageBase = ErrorMess(data.Error)
                            };
                        }
                    }
                    // A RemoveDeviceRespon with empty Data yields an error object. Otherwise the
                    // parsed Result and DeviceList are wrapped for the caller.
                    if (topic == (strLists[0] + "/RemoveDeviceRespon"))
                    {
                        var data = JsonConvert.DeserializeObject<RemoveDeviceResponseData>(json["Data"].ToString());
                        if (data == null)
                        {

                            resContent = new RemoveDeviceResponseAllData()
                            {
                                errorMessageBase = "网关返回的数据为空"
                            };
                            return;
                        }
                        resContent = new RemoveDeviceResponseAllData
                        {
                            removeDeviceResponseData = data
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };

                this.Gateway.Actions += actions;

                DebugPrintLog("RemoveDevice_Actions 启动_" + DateTime.Now.ToString(), true);
                try
                {
                    if (removeData != null)
                    {
                        var json = new JObject();
                        json.Add("Cluster_ID", 0);
                        json.Add("Command", 99);
                        var arryList = new JArray();
                        // Each list entry becomes one object holding only DeviceAddr. An empty
                        // DeviceAddrList sends an empty array and still waits for a reply.
                        foreach (RemoveDeviceListInfo deviceInfo in removeData.DeviceAddrList)
                        {
                            var em = new JObject();
                            em.Add("DeviceAddr", deviceInfo.DeviceAddr);
                            arryList.Add(em);
                        }
                        var jsonData = new JObject();
                        // CompelClear is sent as given. RemoveDeviceData defaults it to 1.
                        jsonData.Add("CompelClear", removeData.CompelClear);
                        jsonData.Add("DeviceAddrList", arryList);
                        json.Add("Data", jsonData);

                        Gateway.Send("RemoveDevice", json.ToString(), false);
                    }
                }
                catch
                {

                }
                var dt = DateTime.Now;
                while ((DateTime.Now - dt).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (resContent != null)
                    {
                        break;
                    }
                }
                if ((DateTime.Now - dt).TotalMilliseconds > WaitReceiveDataTime)
                {
                    resContent = new RemoveDeviceResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }
                Gateway.Actions -= actions;
                DebugPrintLog("RemoveDevice_Actions 退出" + DateTime.Now.ToString(), true);
                return resContent;
            });
            return   responses;
        }

        /// <summary>
        /// Starts identify mode (cluster 3, command 0) on the given address and endpoint, then
        /// returns without waiting. The handler is empty and is removed right after Send, so no
        /// reply is collected.
        /// </summary>
        public void IdentifyControl(string deviceAddr, int deviceEpoint, int time)
        {
            if (this.Gateway == null)
            {
                return;
            }
            Action<string, string> actions = (topic, message) =>
            {
            };
            Gateway.Actions += actions;
            Console.WriteLine("Identify_Actions 启动_" + DateTime.Now.ToString());

            try
            {
                var json = new JObject();
                json.Add("DeviceAddr", deviceAddr);
                json.Add("Epoint", deviceEpoint);
                json.Add("Cluster_ID", 3);
                json.Add("Command", 0);
                json.Add("SendMode", 2);
                var jsonData = new JObject();
                jsonData.Add("Time", time);//时间,单位秒,取值范围[0,600]
                json.Add("Data", jsonData);

                Gateway.Send("Identify", json.ToString(),false);
            }
            catch
            {

            }
            Gateway.Actions -= actions;
            Console.WriteLine("Identify_Actions 退出" + DateTime.Now.ToString());
        }
        /// <summary>
        /// 读取设备某个属性
        /// </summary>
        public async void ReadAttri(Cluster_ID clusterID, AttriButeId attriButeId)
        {

            // async void: callers cannot await this or see its exceptions. It returns before the
            // request goes out when there is no gateway. It sends command 108 for a single
            // attribute of this device, and any reply is left to other Actions handlers.
            if (this.Gateway == null)
            {
                return;
            }

            await Task.Run(() =>
            { 
                Console.WriteLine("GetDeviceStatus_Actions 启动_" + DateTime.Now.ToString());

                try
                {
                    var json = new JObject();
                    json.Add("DeviceAddr", this.DeviceAddr);
                    json.Add("Epoint", this.DeviceEpoint);
                    json.Add("Cluster_ID", (int)clusterID);
                    json.Add("Command", 108);
                    var ary = new JArray();
                    // The request carries a one-element AttriBute array with the chosen attribute
                    // id.
                    ary.Add(new JObject() { { "AttriButeId", (int)attriButeId } });
                    var data = new JObject();
                    data.Add("AttriBute", ary);
                    json.Add("Data", data);
                    Gateway?.Send("GetDeviceStatus", json.ToString(), false);
                }
                catch
                {

                }
                Console.WriteLine("GetDeviceStatus_Actions 退出" + DateTime.Now.ToString());
            });


        }

        /// <summary>
        /// Whether a gateway reply is this device's: its address is this device's, and its endpoint is the
        /// given one or absent or 200 (a reply for the whole device).
        /// </summary>
        protected bool IsReplyFor(JObject reply, int epoint)
        {
            // Example: for this device at endpoint 1, a reply with Epoint "1", "200" or no Epoint
            // matches, and Epoint "2" does not. Values are compared as text, so "01" would not
            // match 1.
            var replyEpoint = reply["Epoint"]?.ToString();
            return reply["DeviceAddr"]?.ToString() == DeviceAddr && (replyEpoint == null || replyEpoint == epoint.ToString() || replyEpoint == "200");
        }

        /// <summary>
        /// Writes one attribute value on this device (command 120) and waits for the
        /// SetWritableValue_Respon status. It returns null without sending when there is no gateway
        /// or setWritableValue is null.
        /// </summary>
        public async Task<SetWritableValueResponAllData> SetWritableValueAsync(int clusterID, SetWritableValueData setWritableValue)
        {
            if (this.Gateway == null || setWritableValue == null)
            {
                return null;
            }
            var responses = await Task.Run(async () =>
            {
                SetWritableValueResponAllData resContent = null;

                Console.WriteLine("SetWritableValue_Actions 启动_" + DateTime.Now.ToString());
                Action<string, string> actions = (topic, message) =>
                {
                    string[] strLists = topic.Split('/');
                    JObject json = JObject.Parse(message);
                    if (topic == (strLists[0] + "/Error_Respon")) //通用回复
                    {
                        var data = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new SetWritableValueResponAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                        else
                        { //网关错误，比如协调器正在升级，比如不支持场景控制，比如场景不存在，
                            resContent = new SetWritableValueResponAllData()
                            {
                                errorResponData = data,
                                errorMessageBase = ErrorMess(data.Error)
                            };
                        }
                    }
                    if (topic == (strLists[0] + "/SetWritableValue_Respon"))
                    {
                        // This reply is filtered by address and endpoint, so another device's
                        // write reply does not end this wait. Error_Respon above is not filtered.
                        if (!IsReplyFor(json, DeviceEpoint))
                        {
                            return;
                        }
                        var data = JsonConvert.DeserializeObject<SetWritableValueResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new SetWritableValueResponAllData()
                            {
                                errorMessageBase = "网关返回的数据为空"
                            };
                            return;
                        }
                        resContent = new SetWritableValueResponAllData
                        {
                            setWritableValueResponData = data
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };

                this.Gateway.Actions += actions;

                try
                {
                    var json = new JObject();
                    json.Add("DeviceAddr", this.DeviceAddr);
                    json.Add("Epoint", this.DeviceEpoint);
                    json.Add("Cluster_ID", clusterID);
                    json.Add("Command", 120);
                    var data = new JObject();
                    // All four fields of SetWritableValueData are copied into Data unchanged.
                    data.Add("Undivided", setWritableValue.Undivided);
                    data.Add("AttributeId", setWritableValue.AttributeId);
                    data.Add("AttributeDataType", setWritableValue.AttributeDataType);
                    data.Add("AttributeData", setWritableValue.AttributeData);
                    json.Add("Data", data);
                    Gateway.Send("SetWritableValue", json.ToString(), false);
                }
                catch
                {

                }

                var dt = DateTime.Now;
                while ((DateTime.Now - dt).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (resContent != null)
                    {
                        break;
                    }
                }
                if ((DateTime.Now - dt).TotalMilliseconds > WaitReceiveDataTime)
                {
                    resContent = new SetWritableValueResponAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }

                Gateway.Actions -= actions;
                Console.WriteLine("SetWritableValue_Actions 退出" + DateTime.Now.ToString());
                return resContent;
            });
            return   responses;
        }

        /// <summary>
        /// Sends the caller's command on cluster 6 to this endpoint with no reply wait. Without a
        /// gateway, Send is skipped but the log line still prints.
        /// </summary>
        public void SwitchControl(int command)
        {
            try
            {
                var json = new JObject();
                json.Add("DeviceAddr", DeviceAddr);
                json.Add("Epoint", DeviceEpoint);
                json.Add("Cluster_ID", 6);
                json.Add("Command", command);
                json.Add("SendMode", 2);
                Gateway?.Send("DeviceControl", json.ToString(), false);
                Console.WriteLine("SwitchControl_发送数据_" + json.ToString() + "_" + DateTime.Now.ToString());
            }
            catch
            {

            }
        }


        /// <summary>
        /// Asks which attributes a cluster on this endpoint supports (command 301), through the
        /// passed gateway rather than the Gateway property. A null gateway returns null.
        /// </summary>
        public async Task<ClusterOwnAttributesResponAllData> ClusterOwnAttributesAsync(ZbGateway gateway, int clusterID)
        {

            if (gateway == null)
            {
                return null;
            }
            var responses = await Task.Run(async () =>
            {
                ClusterOwnAttributesResponAllData resContent = null;


                Action<string, string> actions = (topic, message) =>
                {
                    string[] strLists = topic.Split('/');
                    JObject json = JObject.Parse(message);
                    if (topic == (strLists[0] + "/Error_Respon")) //通用回复
                    {
                        var data = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new ClusterOwnAttributesResponAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                        else
                        { //网关错误，比如协调器正在升级，比如不支持场景控制，比如场景不存在，
                            resContent = new ClusterOwnAttributesResponAllData()
                            {
                                errorResponData = data,
                                errorMessageBase = ErrorMess(data.Error)
                            };
                        }
                    }
                    if (topic == (strLists[0] + "/Cluster/OwnAttributes_Respon"))
                    {
                        var data = JsonConvert.DeserializeObject<ClusterOwnAttributesResponData>(json["Data"].ToString());
                        // Data.Attribute is parsed separately and each entry is appended to
                        // AttributeList. The JSON name differs from the field name, so
                        // deserialization alone leaves the list empty.
                        var attribute = JArray.Parse(json["Data"]["Attribute"].ToString());
                        for (int i = 0; attribute != null && i < attribute.Count; i++)
                        {
                            var f = attribute[i];
                            var sm = JsonConvert.DeserializeObject<AttributeObj>(f.ToString());
                            data.AttributeList.Add(sm);
                        }
                        if (data == null)
                        {
                            resContent = new ClusterOwnAttributesResponAllData()
                            {
                                errorMessageBase = "网关返回的数据为空"
                            };
                            return;
                        }
                        resContent = new ClusterOwnAttributesResponAllData
                        {
                            clusterOwnAttributesResponData = data
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };

                gateway.Actions += actions;
                Console.WriteLine("Cluster/OwnAttributes_Actions 启动_" + DateTime.Now.ToString());
                try
                {
                    var json = new JObject();
                    json.Add("DeviceAddr", this.DeviceAddr);
                    json.Add("Epoint", this.DeviceEpoint);
                    json.Add("Cluster_ID", clusterID);
                    json.Add("Command", 301);
                    gateway.Send("Cluster/OwnAttributes", json.ToString(), false);
                }
                catch
                {

                }

                var dt = DateTime.Now;
                while ((DateTime.Now - dt).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (resContent != null)
                    {
                        break;
                    }
                }
                if ((DateTime.Now - dt).TotalMilliseconds > WaitReceiveDataTime)
                {
                    resContent = new ClusterOwnAttributesResponAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }
                gateway.Actions -= actions;
                Console.WriteLine("Cluster/OwnAttributes_Actions 退出" + DateTime.Now.ToString());
                return resContent;
            });
            return   responses;
        }
        /// <summary>
        /// Asks which commands a cluster on this endpoint supports (command 302) through the passed
        /// gateway. Data.Command deserializes straight into the Command list.
        /// </summary>
        public async Task<ClusterOwnCommandResponAllData> ClusterOwnCommandAsync(ZbGateway gateway, int clusterID)
        {

            if (gateway == null)
            {
                return null;
            }
            var responses = await Task.Run(async () =>
            {
                ClusterOwnCommandResponAllData resContent = null;


                Action<string, string> actions = (topic, message) =>
                {
                    string[] strLists = topic.Split('/');
                    JObject json = JObject.Parse(message);
                    if (topic == (strLists[0] + "/Error_Respon")) //通用回复
                    {
                        var data = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new ClusterOwnCommandResponAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                        else
                        { //网关错误，比如协调器正在升级，比如不支持场景控制，比如场景不存在，
                            resContent = new ClusterOwnCommandResponAllData()
                            {
                                errorResponData = data,
                                errorMessageBase = ErrorMess(data.Error)
                            };
                        }
                    }
                    if (topic == (strLists[0] + "/Cluster/OwnCommand_Respon"))
                    {
                        var data = JsonConvert.DeserializeObject<ClusterOwnCommandResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new ClusterOwnCommandResponAllData()
                            {
                                errorMessageBase = "网关返回的数据为空"
                            };
                            return;
                        }
                        resContent = new ClusterOwnCommandResponAllData
                        {
                            clusterOwnCommandResponData = data
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };

                gateway.Actions += actions;
                Console.WriteLine("Cluster/OwnCommand_Actions 启动_" + DateTime.Now.ToString());
                try
                {
                    var json = new JObject();
                    json.Add("DeviceAddr", this.DeviceAddr);
                    json.Add("Epoint", this.DeviceEpoint);
                    json.Add("Cluster_ID", clusterID);
                    json.Add("Command", 302);
                    gateway.Send("Cluster/OwnCommand", json.ToString(), false);
                }
                catch
                {

                }

                var dt = DateTime.Now;
                while ((DateTime.Now - dt).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (resContent != null)
                    {
                        break;
                    }
                }
                if ((DateTime.Now - dt).TotalMilliseconds > WaitReceiveDataTime)
                {
                    resContent = new ClusterOwnCommandResponAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }
                gateway.Actions -= actions;
                Console.WriteLine("Cluster/OwnCommand_Actions 退出" + DateTime.Now.ToString());
                return resContent;
            });
            return   responses;
        }

        /// <summary>
        /// Tells the gateway which OTA image file to use (cluster 25, command 30). The request
        /// names no device. gateway must not be null: there is no check, and the first use inside
        /// the task dereferences it, which faults the awaited task.
        /// </summary>
        public async Task<OTASetImageResponseAllData> UpgradeDeviceAsync(ZbGateway gateway, string oTAImageName)
        {

            var responses = await Task.Run(async () =>
            {
                OTASetImageResponseAllData resContent = null;

                Action<string, string> actions = (topic, message) =>
                {
                    string[] strLists = topic.Split('/');
                    JObject json = JObject.Parse(message);
                    if (topic == (strLists[0] + "/Error_Respon")) //通用回复
                    {
                        var data = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new OTASetImageResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                        else
                        {
                            resContent = new OTASetImageResponseAllData()
                            {//网关错误，比如协调器正在升级，比如不支持场景控制，比如场景不存在，
                                errorResponData = data,
                                errorMessageBase = ErrorMess(data.Error)
                            };
                        }
                    }

                    if (topic == (strLists[0] + "/OTA/SetImage_Respon"))
                    {
                        var data = JsonConvert.DeserializeObject<OTASetImageData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new OTASetImageResponseAllData()
                            {
                                errorMessageBase = "网关返回的数据为空"
                            };
                            return;
                        }
                        resContent = new OTASetImageResponseAllData
                        {
                            otaSetImageData = data
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };

                gateway.Actions += actions;
                Console.WriteLine("OTA/SetImage_Actions 启动_" + DateTime.Now.ToString());
                try
                {
                    var json = new JObject();
                    json.Add("Cluster_ID", 25);
                    json.Add("Command", 30);
                    var data = new JObject();
                    data.Add("OTAImageName", oTAImageName);
                    // The image directory is always "/tmp". Only the file name comes from the
                    // caller.
                    data.Add("OTAImagePath", "/tmp");
                    json.Add("Data", data);
                    gateway.Send("OTA/SetImage", json.ToString(), false);
                }
                catch
                {

                }

                var dt = DateTime.Now;
                while ((DateTime.Now - dt).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (resContent != null)
                    {
                        break;
                    }
                }
                if ((DateTime.Now - dt).TotalMilliseconds > WaitReceiveDataTime)
                {
                    resContent = new OTASetImageResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }

                gateway.Actions -= actions;
                Console.WriteLine("OTA/SetImage_Actions 退出" + DateTime.Now.ToString());
                return resContent;
            });
            return   responses;
        }
        /// <summary>
        /// Starts OTA updates for the listed devices (cluster 25, command 0) and waits up to 30 s
        /// instead of WaitReceiveDataTime. gateway must not be null, as it is used without a check.
        /// </summary>
        public async Task<StartDeviceUpdateResponseAllData> StartDeviceUpdateAsync(ZbGateway gateway, StartUpdateData startUpdateData)
        {
            var responses =  await Task.Run(async () =>
            {
                StartDeviceUpdateResponseAllData resContent = null;

                Action<string, string> actions = (topic, message) =>
                {
                    string[] strLists = topic.Split('/');
                    JObject json = JObject.Parse(message);
                    if (topic == (strLists[0] + "/Error_Respon")) //通用回复
                    {
                        var data = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new StartDeviceUpdateResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                        else
                        {
                            resContent = new StartDeviceUpdateResponseAllData()
                            { //网关错误，比如协调器正在升级，比如不支持场景控制，比如场景不存在，
                                errorResponData = data,
                                errorMessageBase = ErrorMess(data.Error)
                            };
                        }
                    }

                    if (topic == (strLists[0] + "/OTA/StartUpdate_Respon"))
                    {
                        var data = JsonConvert.DeserializeObject<StartDeviceUpdateData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new StartDeviceUpdateResponseAllData()
                            {
                                errorMessageBase = "网关返回的数据为空"
                            };
                            return;
                        }
                        resContent = new StartDeviceUpdateResponseAllData
                        {
                            startUpdateDeviceData = data
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };

                gateway.Actions += actions;
                Console.WriteLine("OTA/StartUpdate_Actions 启动_" + DateTime.Now.ToString());
                try
                {
                    // With null startUpdateData nothing is sent, yet the loop still waits the full
                    // 30 s and returns the timeout message.
                    if (startUpdateData != null)//ota升级
                    {
                        var json = new JObject();
                        json.Add("Cluster_ID", 25);
                        json.Add("Command", 0);
                        var ary = new JArray();

                        // Each entry sends MacAddr and Epoint, and OTADeviceList defaults Epoint
                        // to 200.
                        foreach (OTADeviceList deviceInfo in startUpdateData.DeviceList)
                        {
                            var em = new JObject();
                            em.Add("MacAddr", deviceInfo.MacAddr);
                            em.Add("Epoint", deviceInfo.Epoint);
                            ary.Add(em);
                        }
                        var data = new JObject();
                        data.Add("DeviceList", ary);
                        json.Add("Data", data);
                        gateway.Send("OTA/StartUpdate", json.ToString(), false);
                    }
                }
                catch
                {

                }

                var dt = DateTime.Now;
                while ((DateTime.Now - dt).TotalMilliseconds < 30 * 1000) //执行时间长，改为30s
                {
                    await Task.Delay(10);
                    if (resContent != null)
                    {
                        break;
                    }
                }
                if ((DateTime.Now - dt).TotalMilliseconds > 30 * 1000) //执行时间长，改为30s
                {
                    resContent = new StartDeviceUpdateResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }
                gateway.Actions -= actions;
                Console.WriteLine("OTA/StartUpdate_Actions 退出" + DateTime.Now.ToString());
                return resContent;
            });
            return   responses;
        }

        /// <summary>
        /// Sends raw passthrough data to this device's address at endpoint 200 on cluster 0xFC01
        /// and waits for a ZbDataPassthrough message. That reply is not checked against the
        /// address, so the first passthrough message from this gateway ends the wait.
        /// </summary>
        public async Task<ClientDataPassthroughResponseAllData> ClientDataPassthroughAsync(ZbGateway gateway, string passData)
        {
            var responses = await Task.Run(async () =>
            {
                ClientDataPassthroughResponseAllData resContent = null;

                Action<string, string> actions = (topic, message) =>
                {
                    string[] strLists = topic.Split('/');
                    JObject json = JObject.Parse(message);
                    if (topic == (strLists[0] + "/Error_Respon")) //通用回复
                    {
                        var data = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new ClientDataPassthroughResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                        else
                        {
                            resContent = new ClientDataPassthroughResponseAllData()
                            {//网关错误，比如透传A命令时协调器正在升级，
                                errorResponData = data,
                                errorMessageBase = ErrorMess(data.Error)
                            };
                        }
                    }

                    if (topic == (strLists[0] + "/ZbDataPassthrough"))
                    {
                        var data = JsonConvert.DeserializeObject<ClientDataPassthroughResponseData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new ClientDataPassthroughResponseAllData()
                            {
                                errorMessageBase = "网关返回的数据为空"
                            };
                            return;
                        }
                        resContent = new ClientDataPassthroughResponseAllData
                        {
                            clientDataPassthroughResponseData = data
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };

                gateway.Actions += actions;
                Console.WriteLine("ClientDataPassthrough_Actions 启动_" + DateTime.Now.ToString());
                try
                {
                    var json = new JObject();
                    json.Add("DeviceAddr", this.DeviceAddr);
                    json.Add("Epoint", 200);
                    json.Add("Cluster_ID", 0xFC01);
                    json.Add("Command", 0);
                    var data = new JObject();
                    data.Add("PassData", passData);
                    json.Add("Data", data);
                    gateway.Send("ClientDataPassthrough", json.ToString(), false);
                }
                catch
                {

                }

                var dt = DateTime.Now;
                while ((DateTime.Now - dt).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (resContent != null)
                    {
                        break;
                    }
                }
                if ((DateTime.Now - dt).TotalMilliseconds > WaitReceiveDataTime)
                {
                    resContent = new ClientDataPassthroughResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }

                gateway.Actions -= actions;
                Console.WriteLine("ClientDataPassthrough_Actions 退出" + DateTime.Now.ToString());
                return resContent;
            });
            return   responses;
        }

        /// <summary>
        /// Asks the gateway to download a file (command 0x1770) into "/tmp" under the given name,
        /// tagged with distributedMark. It waits up to 30 s and returns null without sending when
        /// gateway is null.
        /// </summary>
        public async Task<DownloadFileResponAllData> DownloadFileAsync(ZbGateway gateway, string distributedMark, string imageName)
        {
            if (gateway == null)
            {
                return null;
            }
            var responses = await Task.Run(async () =>
            {
                DownloadFileResponAllData resContent = null;

                Action<string, string> actions = (topic, message) =>
                {
                    string[] strLists = topic.Split('/');
                    JObject json = JObject.Parse(message);
                    if (topic == (strLists[0] + "/Error_Respon")) //通用回复
                    {
                        var data = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new DownloadFileResponAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                        else
                        {
                            resContent = new DownloadFileResponAllData()
                            {//网关错误，比如协调器正在升级，比如不支持场景控制，比如场景不存在，
                                errorResponData = data,
                                errorMessageBase = ErrorMess(data.Error)
                            };
                        }
                    }

                    if (topic == (strLists[0] + "/DownloadFile_Respon"))
                    {
                        var data = JsonConvert.DeserializeObject<DownloadFileResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new DownloadFileResponAllData()
                            {
                                errorMessageBase = "网关返回的数据为空"
                            };
                            return;
                        }
                        resContent = new DownloadFileResponAllData
                        {
                            downloadFileResponData = data
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };

                gateway.Actions += actions;
                try
                {
                    var json = new JObject();
                    json.Add("Cluster_ID", 0);
                    json.Add("Command", 0x1770);
                    var data = new JObject();
                    data.Add("DistributeMark", distributedMark);
                    data.Add("DownloadPath", "/tmp");//固定这个路径/tmp，网关没有给过来
                    data.Add("FileName", imageName);
                    json.Add("Data", data);
                    gateway.Send("DownloadFile", json.ToString(), false);
                }
                catch
                {

                }

                var dt = DateTime.Now;
                while ((DateTime.Now - dt).TotalMilliseconds < 30 * 1000) //执行时间长，改为30s
                {
                    await Task.Delay(10);
                    if (resContent != null)
                    {
                        break;
                    }
                }
                if ((DateTime.Now - dt).TotalMilliseconds > 30 * 1000) //执行时间长，改为30s
                {
                    resContent = new DownloadFileResponAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }

                gateway.Actions -= actions;
                Console.WriteLine("DownloadFile_Actions 退出" + DateTime.Now.ToString());
                return resContent;
            });
            return   responses;
        }

        /// <summary>
        /// Stops an OTA update on this device (cluster 25, command 5) at the given endpoint, which
        /// defaults to 200. gateway is used without a null check.
        /// </summary>
        public async Task<KillUpdateResponseAllData> KillUpdateAsync(ZbGateway gateway, int deviceEpoint = 200)
        {
            var responses = await Task.Run(async () =>
            {
                KillUpdateResponseAllData resContent = null;

                Action<string, string> actions = (topic, message) =>
                {
                    string[] strLists = topic.Split('/');
                    JObject json = JObject.Parse(message);
                    if (topic == (strLists[0] + "/Error_Respon")) //通用回复
                    {
                        var data = JsonConvert.DeserializeObject<ErrorResponData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new KillUpdateResponseAllData()
                            {
                                errorMessageBase = "网关错误回复，且数据是空"
                            };
                        }
                        else
                        {
                            resContent = new KillUpdateResponseAllData()
                            {
                                errorResponData = data,
                                errorMessageBase = ErrorMess(data.Error)
                            };
                        }
                    }

                    if (topic == (strLists[0] + "/OTA/KillUpdate_Respon"))
                    {
                        var data = JsonConvert.DeserializeObject<KillUpdateData>(json["Data"].ToString());
                        if (data == null)
                        {
                            resContent = new KillUpdateResponseAllData()
                            {
                                errorMessageBase = "网关返回的数据为空"
                            };
                            return;
                        }
                        resContent = new KillUpdateResponseAllData
                        {
                            killUpdateData = data
                        };
                        Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                };

                gateway.Actions += actions;
                Console.WriteLine("OTA/KillUpdate_Actions 启动_" + DateTime.Now.ToString());
                try
                {
                    var json = new JObject();
                    json.Add("DeviceAddr", this.DeviceAddr);
                    json.Add("Epoint", deviceEpoint);
                    json.Add("Cluster_ID", 25);
                    json.Add("Command", 5);

                    gateway.Send("OTA/KillUpdate", json.ToString(), false);
                }
                catch
                {

                }

                var dt = DateTime.Now;
                while ((DateTime.Now - dt).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (resContent != null)
                    {
                        break;
                    }
                }
                if ((DateTime.Now - dt).TotalMilliseconds > WaitReceiveDataTime)
                {
                    resContent = new KillUpdateResponseAllData()
                    {
                        errorMessageBase = " 回复超时，请重新操作"
                    };
                }

                gateway.Actions -= actions;
                Console.WriteLine("OTA/KillUpdate_Actions 退出" + DateTime.Now.ToString());
                return resContent;
            });
            return   responses;
        }


        /// <summary>
        /// Has an empty body, so every call does nothing beyond building its message string.
        /// </summary>
        public static void DebugPrintLog(string msg, bool flage = true)
        {
        }



    }

}
