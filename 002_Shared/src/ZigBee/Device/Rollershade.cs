/*
 * Models a window-covering device and builds its gateway messages. Each read method asks for one
 * WindowCovering attribute through ReadAttri and returns at once. ReadWcdTypeAction watches
 * WcdType on a background thread until it leaves -1. The four go-to methods send DeviceControl
 * frames that carry a command number and a Value, and they wait for nothing. The three async limit
 * methods share one pattern: attach a local handler to Gateway.Actions, send command 120 with a
 * private attribute, poll until the handler stores a result or WaitReceiveDataTime passes, then
 * detach and return that result or a timeout message.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading;
using System.Threading.Tasks;

using static ZigBee.Device.CommonDevice;

namespace ZigBee.Device
{
    /// <summary>
    /// Newtonsoft serializes public fields by default, so WcdType goes into JSON while
    /// WcdCurrentPositionLiftPercentage is skipped through JsonIgnore.
    /// </summary>
    [System.Serializable]
    public class Rollershade : CurtainBase
    {
        /// <summary>
        /// Private attribute IDs written through command 120: 0xE801 (59905) sets an installed
        /// limit, and 0xE802 (59906) is used by both the restore and the delete method.
        /// </summary>
        enum CurtainPrivateAttribute
        {
            AttributeLimit = 0xE801,
            RestoreLimit = 0xE802
        }

        /// <summary>
        /// These numbers equal the AttributeData that SetCurtainInstalledLimitAsync writes:
        /// DownLimit 1 and UpLimit 2.
        /// </summary>
        public enum CurtainPrivateInstalledLimi
        {
            UpLimit = 2,
            DownLimit = 1
        }

        /// <summary>
        /// These numbers equal the AttributeData that DeleteCurtainLimitsAsync writes to 0xE802:
        /// DownLimit 0x02 and UpLimit 0x08.
        /// </summary>
        public enum LimiType
        {
            UpLimit = 0x08,
            DownLimit = 0x02
        }
        /// <summary>
        /// 当前的提升值，当前窗帘所处位置
        /// </summary>
        [JsonIgnore]
        public int WcdCurrentPositionLiftPercentage;
        /// <summary>
        /// 读取窗帘的类型
        ///  00000000 = Roller Shade    滚轴遮光帘;
        /// 00000001 = Roller Shade - two motors   滚轴阴影-两个电机;
        ///00000010 = Roller Shade - exterior motor  滚轴阴影-外部电机;
        /// 00000011 = Roller Shade - interior motor 滚轴窗帘-内部电机;
        ///00000100 = Drapery 悬垂;
        ///00000101 = Awning      天篷;
        ///00000110 = Shutter     百叶窗;
        /// 00000111 = Tilt Blind - tilt only   倾斜百叶窗-只倾斜;
        /// 00001000 = Tilt Blind - lift & tilt倾斜百叶窗-提升和倾斜 ;
        /// 00001001 = Projector Screen    投影屏 ... ;
        /// </summary>
        public int WcdType = -1;
        /// <summary>
        /// WcdType starts at -1 here, and ReadWcdTypeAction treats -1 as the sign that no type has
        /// been read yet.
        /// </summary>
        public Rollershade()                                                                //构造函数
        {
            Type = DeviceType.WindowCoveringDevice;
        }

        /// <summary>
        /// 发送读取窗帘的类型命令
        /// </summary>
        /// <returns></returns>
        public void ReadWcdType()
        {
            // Only sends the request and stores nothing, so ReadWcdTypeAction can detect the reply
            // only by seeing WcdType change from -1.
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.Switch);
        }

        /// <summary>
        /// commonDevice must be a Rollershade, because both casts use "as" and would give null. The
        /// callback runs on the background thread, not the caller's thread. It runs once WcdType
        /// leaves -1 or after about 10 seconds, whichever comes first. It also runs on timeout, so
        /// it should check WcdType itself.
        /// </summary>
        public static void ReadWcdTypeAction(CommonDevice commonDevice, System.Action action)
        {
            new Thread(() =>
               {
                   (commonDevice as Rollershade).ReadWcdType();
                   System.DateTime dateTime = System.DateTime.Now;
                   // Sleeps 100 ms before each check, so at most about 100 checks fit in the 10
                   // seconds, and the first check comes after the first sleep.
                   while ((System.DateTime.Now - dateTime).TotalSeconds < 10)
                   {
                       Thread.Sleep(100);
                       if ((commonDevice as Rollershade).WcdType != -1)
                       {
                           break;
                       }
                   }
                   // A null callback is allowed; the thread then simply ends.
                   action?.Invoke();
               })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// 当前提升值 值类型 U16 Uint16范围 0-65535
        /// </summary>
        public void ReadWcdCurrentPositionLift()
        {
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.CurrentX);
        }

        /// <summary>
        /// 当前提升值 以百分比为单位 值类型U8 Uint8范围 0-100
        /// </summary>
        public void ReadWcdCurrentPositionLiftPercentage()
        {
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.CurrentPositionLiftPercentage);
        }

        /// <summary>
        /// 最大提升值 值类型 U16范围 0-65535
        /// </summary>
        public void ReadWcdInstalledOpenLimitLift()
        {
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.InstalledOpenLimitLift);
        }

        /// <summary>
        /// 最小提升值 值类型 U16Uint16范围 0-65535
        /// </summary>
        public void ReadWcdInstalledClosedLimitLift()
        {
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.InstalledClosedLimitLift);
        }

        /// <summary>
        /// 最大倾斜值 值类型 U16Uint16范围 0-65535
        /// </summary>
        public void ReadWcdInstalledOpenLimitTilt()
        {
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.InstalledOpenLimitTilt);
        }

        /// <summary>
        /// 最小倾斜值 值类型 Uint16范围： 0-65535
        /// </summary>
        public void ReadWcdInstalledClosedLimitTilt()
        {
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.InstalledClosedLimitTilt);
        }

        /// <summary>
        /// 方向和模式
        /// </summary>
        public void ReadWcdCurrentMode()
        {
            // Reads the same WindowCoveringMode attribute as ReadCurtainDirectionAndMode below, so
            // either call gives the same request.
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.WindowCoveringMode);
        }

        /// <summary>
        /// 方向和模式
        /// </summary>
        public void ReadCurtainDirectionAndMode()
        {
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.WindowCoveringMode);
        }

        /// <summary>
        /// 读取窗帘安装上限属性
        /// </summary>
        public void ReadWcdInstalOpenLimit()
        {
            // Sends the same request as ReadWcdInstalledOpenLimitLift.
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.InstalledOpenLimitLift);
        }

        /// <summary>
        /// 读取窗帘长度（应用频率信息）
        /// </summary>
        public void ReadWcdLength()
        {
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.CurrentSaturation);
        }

        /// <summary>
        /// 读取窗帘安装关闭限制
        /// </summary>
        public void ReadWcdInstalCloseLimit()
        {
            // Sends the same request as ReadWcdInstalledClosedLimitLift.
            ReadAttri(Cluster_ID.WindowCovering, AttriButeId.InstalledClosedLimitLift);
        }

        /// <summary>
        /// 转到升降值。
        /// </summary>
        public void WcdGoToLiftValue(int value)
        {
            // All four go-to methods share this frame: device address and endpoint, the
            // WindowCovering cluster, a command number (4 here) and SendMode 2, with the target
            // placed in Data.Value.
            JObject data = new JObject()
            {
                { "DeviceAddr",DeviceAddr},
                {"Epoint",DeviceEpoint },
                {"Cluster_ID",(int)Cluster_ID.WindowCovering},
                {"Command",4},
                {"SendMode",2 }
            };
            JObject frame = new JObject() { { "Value", value } };
            data.Add("Data", frame);
            // If Gateway is null, the null-conditional call makes the method do nothing, and no
            // result tells the caller whether a frame went out.
            Gateway?.Send(CommandType.DeviceControl.ToString(), data.ToString(), false);
        }

        /// <summary>
        /// Command 7 is the tilt counterpart of the lift-value command, with the same frame shape
        /// and no reply awaited.
        /// </summary>
        public void WcdGoToTiltValue(int value)
        {
            JObject data = new JObject()
            {
                { "DeviceAddr",DeviceAddr},
                {"Epoint",DeviceEpoint },
                {"Cluster_ID",(int)Cluster_ID.WindowCovering},
                {"Command",7},
                {"SendMode",2 }
            };
            JObject frame = new JObject() { { "Value", value } };
            data.Add("Data", frame);
            Gateway?.Send(CommandType.DeviceControl.ToString(), data.ToString(), false);
        }

        /// <summary>
        /// Command 5 moves to a lift percentage. The percentage attribute is documented as 0-100,
        /// and the value is passed on unchecked.
        /// </summary>
        public void WcdGoToLiftPercentpage(int value)
        {
            JObject data = new JObject()
            {
                { "DeviceAddr",DeviceAddr},
                {"Epoint",DeviceEpoint },
                {"Cluster_ID",(int)Cluster_ID.WindowCovering},
                {"Command",5},
                {"SendMode",2 }
            };
            JObject frame = new JObject() { { "Value", value } };
            data.Add("Data", frame);
            Gateway?.Send(CommandType.DeviceControl.ToString(), data.ToString(), false);
        }

        /// <summary>
        /// Command 8 is the tilt counterpart of the lift-percentage command. Like the others, it
        /// passes value unchecked and sends nothing when Gateway is null.
        /// </summary>
        public void WcdGoToTiltPercentpage(int value)
        {
            JObject data = new JObject()
            {
                { "DeviceAddr",DeviceAddr},
                {"Epoint",DeviceEpoint },
                {"Cluster_ID",(int)Cluster_ID.WindowCovering},
                {"Command",8},
                {"SendMode",2 }
            };
            JObject frame = new JObject() { { "Value", value } };
            data.Add("Data", frame);
            Gateway?.Send(CommandType.DeviceControl.ToString(), data.ToString(), false);
        }

        /// <summary>
        /// 设置安装范围限制 成功返回
        /// {"Epoint":1,"Cluster_ID":258,"Attribute_ID":59905,"Attribute_Type":32,"Attribute_Data":2,"DeviceAddr":1079714,"SaveMode":1}
        /// 失败则返回错误码： 比如上限值之类的
        /// {"Error":133,"Command":120,"Cluster_ID":258,"DeviceAddr":1079714,"Epoint":1}
        /// </summary>
        /// <param name="installedLimit">设置窗帘安装范围</param>
        /// <returns></returns>
        public async Task<SetWritableValueResponAllData> SetCurtainInstalledLimitAsync(CurtainPrivateInstalledLimi installedLimit)
        {
            // With no gateway, the method returns null instead of a result that carries an error
            // message, so callers must check for null before reading errorMessageBase.
            if (Gateway == null)
            {
                return null;
            }
            // The work runs on the thread pool. allData, captured by the handler below, is the
            // only state that the handler and the waiting loop share.
            SetWritableValueResponAllData response = await Task.Run(async () =>
            {
                SetWritableValueResponAllData allData = null;
                // Called for gateway messages while attached, it sorts them by topic suffix only
                // and does not compare the reply's DeviceAddr with this device. For topic
                // "X/Error_Respon" the split gives "X", the topic equals "X/Error_Respon", and the
                // error branch runs. A topic with any other suffix leaves allData unchanged.
                void action(string topic, string message)
                {
                    string commandType = topic.Split('/')[0];
                    var jo = JObject.Parse(message);
                    if (topic == commandType + "/Error_Respon")
                    {
                        // ErrorMess turns the gateway's error code into the errorMessageBase text,
                        // and the parsed reply is kept in errorResponData for callers that need
                        // the code.
                        ErrorResponData errorRespon = JsonConvert.DeserializeObject<ErrorResponData>(jo["Data"].ToString());
                        if (errorRespon == null)
                        {
                            allData = new SetWritableValueResponAllData() { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            allData = new SetWritableValueResponAllData() { errorResponData = errorRespon, errorMessageBase = ErrorMess(errorRespon.Error) };
                        }
                    }
                    if (topic == commandType + "/SetWritableValue_Respon")//成功回复  经测试 回复包数据不够齐全
                    {
                        // If a success reply's Data deserializes to null, the method returns an
                        // error message in place of a result.
                        SetWritableValueResponData data = JsonConvert.DeserializeObject<SetWritableValueResponData>(jo["Data"].ToString());
                        if (data == null)
                        {
                            allData = new SetWritableValueResponAllData() { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }
                        allData = new SetWritableValueResponAllData() { setWritableValueResponData = data };
                        System.Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                }

                // The handler is attached before the command is sent, so a fast reply cannot
                // arrive while no handler is listening.
                Gateway.Actions += action;
                System.Console.WriteLine("SetWritableValue_Actions 启动_" + System.DateTime.Now.ToString());
                try
                {                           //设备 地址，ep，起始属性id， 属性类型，属性数据
                    int attributeData = 0;
                    // The value written equals the enum's own number (DownLimit 1, UpLimit 2). Any
                    // other value cast to the enum leaves 0.
                    switch (installedLimit)
                    {
                        case CurtainPrivateInstalledLimi.DownLimit:
                            attributeData = 0x01;
                            break;
                        case CurtainPrivateInstalledLimi.UpLimit:
                            attributeData = 0x02;
                            break;
                    }
                    // Command 120 writes AttributeData to private attribute 0xE801 on the
                    // WindowCovering cluster. AttributeDataType 32 and Undivided 0 are fixed
                    // numbers sent on every call.
                    var command = new JObject
                {
                    { "DeviceAddr",DeviceAddr},
                    {"Epoint",DeviceEpoint },
                    {"Cluster_ID",(int)Cluster_ID.WindowCovering},
                    {"Command",120},

                                        {"Data", new JObject() {
                                              { "Undivided",0},
                                              { "AttributeId",(int)CurtainPrivateAttribute.AttributeLimit },
                                              { "AttributeDataType",32 },
                                              { "AttributeData",attributeData }
                    } }
                };
                    // The empty catch discards any exception from building or sending. The wait
                    // below still runs and ends in the timeout result unless a reply with a
                    // matching topic arrives anyway.
                    Gateway.Send("SetWritableValue", command.ToString(), false);
                }
                catch
                {

                }
                System.DateTime dateTime = System.DateTime.Now;
                // Checks every 10 ms and stops as soon as the handler sets allData, or once
                // WaitReceiveDataTime milliseconds have passed.
                while ((System.DateTime.Now - dateTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (allData != null)
                    {
                        break;
                    }
                }
                // This test looks at elapsed time, not at allData. A reply that lands during the
                // last delay, after the limit has passed, is therefore replaced by the timeout
                // message. Example: if the limit were 1000 ms and a reply set allData at 1005 ms,
                // the loop breaks, yet this test still overwrites the reply.
                if ((System.DateTime.Now - dateTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    allData = new SetWritableValueResponAllData() { errorMessageBase = " 回复超时，请重新操作" };
                }
                // Detaching stops further writes to allData. Without it, the handler would stay on
                // Gateway.Actions after the call returns and keep parsing every later message.
                Gateway.Actions -= action;
                System.Console.WriteLine("SetWritableValue_Actions 退出" + System.DateTime.Now.ToString());
                return allData;
            });
            return response;
        }

        /// <summary>
        /// 恢复设置默认值 成功返回原数据
        ///  {"Epoint":1,"Cluster_ID":258,"Attribute_ID":59906,"Attribute_Type":32,"Attribute_Data":1,"DeviceAddr":1079714,"SaveMode":1}
        /// 失败则返回错误码： 比如上限值之类的
        ///  {"Error":133,"Command":120,"Cluster_ID":258,"DeviceAddr":1079714,"Epoint":1}
        ///   {"Error":132,"Command":120,"Cluster_ID":258,"DeviceAddr":1079714,"Epoint":1}
        /// </summary>
        /// <returns></returns>
        public async Task<SetWritableValueResponAllData> RestoreCurtainLimitAsync()
        {
            // Follows the same attach, send, poll and detach pattern as
            // SetCurtainInstalledLimitAsync, including the null return for a missing gateway and
            // the timeout overwrite.
            if (Gateway == null)
            {
                return null;
            }
            SetWritableValueResponAllData response = await Task.Run(async () =>
            {
                SetWritableValueResponAllData allData = null;
                // Sorts replies by topic suffix exactly as the handler in
                // SetCurtainInstalledLimitAsync does. Any matching Error_Respon or
                // SetWritableValue_Respon topic fills allData, whichever device sent it.
                void action(string topic, string message)
                {
                    string commandType = topic.Split('/')[0];
                    var jo = JObject.Parse(message);
                    if (topic == commandType + "/Error_Respon")
                    {
                        ErrorResponData errorRespon = JsonConvert.DeserializeObject<ErrorResponData>(jo["Data"].ToString());
                        if (errorRespon == null)
                        {
                            allData = new SetWritableValueResponAllData() { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            allData = new SetWritableValueResponAllData() { errorResponData = errorRespon, errorMessageBase = ErrorMess(errorRespon.Error) };
                        }
                    }
                    if (topic == commandType + "/SetWritableValue_Respon")//成功回复  经测试 回复包数据不够齐全
                    {
                        SetWritableValueResponData data = JsonConvert.DeserializeObject<SetWritableValueResponData>(jo["Data"].ToString());
                        if (data == null)
                        {
                            allData = new SetWritableValueResponAllData() { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }
                        allData = new SetWritableValueResponAllData() { setWritableValueResponData = data };
                        System.Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                }

                // The handler is attached before the send for the same reason as above: a quick
                // reply must find it listening.
                Gateway.Actions += action;
                System.Console.WriteLine("SetWritableValue_Actions 启动_" + System.DateTime.Now.ToString());
                try
                {                           //设备 地址，ep，起始属性id， 属性类型，属性数据
                    // Writes the fixed value 1 to private attribute 0xE802 (59906), which is the
                    // Attribute_Data shown in the success reply above.
                    var command = new JObject
                {
                    { "DeviceAddr",DeviceAddr},
                    {"Epoint",DeviceEpoint },
                    {"Cluster_ID",(int)Cluster_ID.WindowCovering},
                    {"Command",120},

                                        {"Data", new JObject() {
                                              { "Undivided",0},
                                              { "AttributeId",(int)CurtainPrivateAttribute.RestoreLimit },
                                              { "AttributeDataType",32 },
                                              { "AttributeData",1}
                    } }
                };
                    // As in the install method, a send failure is discarded and the caller ends up
                    // with the timeout result.
                    Gateway.Send("SetWritableValue", command.ToString(), false);
                }
                catch
                {

                }
                System.DateTime dateTime = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (allData != null)
                    {
                        break;
                    }
                }
                // The timeout test again uses elapsed time, so a reply that arrives during the
                // final delay is still reported as a timeout.
                if ((System.DateTime.Now - dateTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    allData = new SetWritableValueResponAllData() { errorMessageBase = " 回复超时，请重新操作" };
                }
                Gateway.Actions -= action;
                System.Console.WriteLine("SetWritableValue_Actions 退出" + System.DateTime.Now.ToString());
                return allData;
            });
            return response;
        }

        /// <summary>
        /// 删除限制 {"Error":133,"Command":120,"Cluster_ID":258,"DeviceAddr":1079714,"Epoint":1}
        /// </summary>
        /// <param name="limiType">限制类型 上限 和 下限</param>
        /// <returns></returns>
        public async Task<SetWritableValueResponAllData> DeleteCurtainLimitsAsync(LimiType limiType)
        {
            // Follows the same pattern once more; only the value written to 0xE802 differs from
            // RestoreCurtainLimitAsync.
            if (Gateway == null)
            {
                return null;
            }
            SetWritableValueResponAllData response = await Task.Run(async () =>
            {
                SetWritableValueResponAllData allData = null;
                // The handler is identical to the restore method's and again does not filter by
                // device address.
                void action(string topic, string message)
                {
                    string commandType = topic.Split('/')[0];
                    var jo = JObject.Parse(message);
                    if (topic == commandType + "/Error_Respon")
                    {
                        ErrorResponData errorRespon = JsonConvert.DeserializeObject<ErrorResponData>(jo["Data"].ToString());
                        if (errorRespon == null)
                        {
                            allData = new SetWritableValueResponAllData() { errorMessageBase = "网关错误回复，且数据是空" };
                        }
                        else
                        {
                            allData = new SetWritableValueResponAllData() { errorResponData = errorRespon, errorMessageBase = ErrorMess(errorRespon.Error) };
                        }
                    }
                    if (topic == commandType + "/SetWritableValue_Respon")//成功回复  经测试 回复包数据不够齐全
                    {
                        SetWritableValueResponData data = JsonConvert.DeserializeObject<SetWritableValueResponData>(jo["Data"].ToString());
                        if (data == null)
                        {
                            allData = new SetWritableValueResponAllData() { errorMessageBase = "网关返回的数据为空" };
                            return;
                        }
                        allData = new SetWritableValueResponAllData() { setWritableValueResponData = data };
                        System.Console.WriteLine("UI收到通知后的主题_" + topic);
                    }
                }

                Gateway.Actions += action;
                System.Console.WriteLine("SetWritableValue_Actions 启动_" + System.DateTime.Now.ToString());
                try
                {                           //设备 地址，ep，起始属性id， 属性类型，属性数据
                    int attributeData = 0;
                    // DownLimit maps to 0x02 and UpLimit to 0x08, which are the LimiType values
                    // themselves. Any other value cast to the enum writes 0.
                    switch (limiType)
                    {
                        case LimiType.DownLimit:
                            attributeData = 0x02;
                            break;
                        case LimiType.UpLimit:
                            attributeData = 0x08;
                            break;
                    }
                    // Targets the same attribute 0xE802 as RestoreCurtainLimitAsync, which writes
                    // 1. Here the written value, 0x02 or 0x08, selects which limit is deleted.
                    var command = new JObject
                {
                    { "DeviceAddr",DeviceAddr},
                    {"Epoint",DeviceEpoint },
                    {"Cluster_ID",(int)Cluster_ID.WindowCovering},
                    {"Command",120},

                                        {"Data", new JObject() {
                                              { "Undivided",0},
                                              { "AttributeId",(int)CurtainPrivateAttribute.RestoreLimit },
                                              { "AttributeDataType",32 },
                                              { "AttributeData",attributeData }
                    } }
                };
                    // A send failure is discarded here too, so the caller sees the timeout
                    // message.
                    Gateway.Send("SetWritableValue", command.ToString(), false);
                }
                catch
                {

                }
                System.DateTime dateTime = System.DateTime.Now;
                while ((System.DateTime.Now - dateTime).TotalMilliseconds < WaitReceiveDataTime)
                {
                    await Task.Delay(10);
                    if (allData != null)
                    {
                        break;
                    }
                }
                // Elapsed time is checked again, so a reply that arrives just after the limit is
                // reported as a timeout.
                if ((System.DateTime.Now - dateTime).TotalMilliseconds > WaitReceiveDataTime)
                {
                    allData = new SetWritableValueResponAllData() { errorMessageBase = " 回复超时，请重新操作" };
                }
                // Detaches the handler, so later messages can no longer change allData after the
                // result is returned.
                Gateway.Actions -= action;
                System.Console.WriteLine("SetWritableValue_Actions 退出" + System.DateTime.Now.ToString());
                return allData;
            });
            return response;
        }
    }
}
