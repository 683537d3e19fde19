/*
 * Receives messages pushed from gateways and the server. It updates the cached local device, alarm
 * and OTA records from them, then passes each report to the screen callbacks registered for that
 * kind of report. GatewayOverallMsgReceive is the single entry point: session-ending topics first
 * show a tip and log in again, then a known gateway's payload is routed by report topic or full
 * topic to one private handler, and anything else goes to the one gateway-level listener. Device
 * handlers parse the JSON, change the matching object held by LocalDevice, and finish through
 * DeviceReportPush, which runs the callbacks whose ReceiveComandDiv matches. Callbacks live in two
 * dictionaries that share keys; AddAttributeEvent fills them, and RemoveEvent or RemoveAllEvent
 * empties them. Several handlers also light the message red dot on the main thread.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using Shared.Phone.UserCenter.Safety;
using Shared.Phone.UserCenter.DoorLock;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// All registrations are held per instance, so callbacks added through Current are only reached
    /// by messages that are passed to Current.
    /// </summary>
    public class RenvetoGatewayReceiveLogic
    {
        /// <summary>
        /// Stays null until Current is first read.
        /// </summary>
        private static RenvetoGatewayReceiveLogic m_Current;

        public static RenvetoGatewayReceiveLogic Current
        {
            get
            {
                // Created lazily on the first read; every later read returns that same object.
                if (m_Current == null)
                    m_Current = new RenvetoGatewayReceiveLogic();
                return m_Current;
            }
        }


        #region 添加事件
        /// <summary>
        /// Callback for each registration key. AddAttributeEvent and RemoveEvent change this table
        /// and dicCommandDiv together under the lock on this dictionary, so both always hold the
        /// same keys.
        /// </summary>
        private Dictionary<string, Action<ZigBee.Device.CommonDevice>> dicDeviceEvent = new Dictionary<string, Action<ZigBee.Device.CommonDevice>>();
        /// <summary>
        /// Report kind that each key listens for; DeviceReportPush compares it with the kind of an
        /// incoming report to choose which callbacks run.
        /// </summary>
        private Dictionary<string, ReceiveComandDiv> dicCommandDiv = new Dictionary<string, ReceiveComandDiv>();
        /// <summary>
        /// Single listener for raw gateway messages. It gets topic and JSON text for messages no
        /// handler consumes, and for messages from a gateway unknown to RenvetoGatewayLogic.
        /// </summary>
        private Action<string, string> GatewayReceiveEvent;
        /// <summary>
        /// Gateway id the raw listener is bound to; messages from any other gateway never reach it.
        /// </summary>
        private string GatewayReceiveId;

        /// <summary>
        /// 添加回调事件
        /// </summary>
        /// <param name="mainKeys">功能名+(地址+编号)</param>
        /// <param name="action">事件回调</param>
        public void AddAttributeEvent(string mainKeys, ReceiveComandDiv comand, Action<ZigBee.Device.CommonDevice> action)
        {
            lock (dicDeviceEvent)
            {
                // An existing key is removed first, so a key never keeps an old kind; the two
                // assignments then store the new pair. Example: registering key "K" for A设备在线上报
                // after "K" for A传感器上报 leaves only the online-report callback.
                if (dicDeviceEvent.ContainsKey(mainKeys))
                    RemoveEvent(mainKeys);

                dicDeviceEvent[mainKeys] = action;
                dicCommandDiv[mainKeys] = comand;
            }
        }

        /// <summary>
        /// 添加回调事件(不区分设备地址信息)
        /// </summary>
        /// <param name="i_gatewayId">网关ID</param>
        /// <param name="action">事件回调</param>
        public void AddGatewayReceiveEvent(string i_gatewayId, Action<string, string> action)
        {
            // Replaces any earlier listener and its gateway id, so only the most recent caller
            // receives raw messages.
            GatewayReceiveEvent = action;
            GatewayReceiveId = i_gatewayId;
        }

        /// <summary>
        /// 移除某个回调事件
        /// </summary>
        /// <param name="mainKeys"></param>
        public void RemoveEvent(string mainKeys)
        {
            // Same lock as AddAttributeEvent. Monitor locks are reentrant, so RemoveAllEvent can
            // call this while it already holds the lock.
            lock (dicDeviceEvent)
            {
                if (dicDeviceEvent.ContainsKey(mainKeys))
                {
                    Action<ZigBee.Device.CommonDevice> old_action = dicDeviceEvent[mainKeys];
                    dicDeviceEvent.Remove(mainKeys);
                    // Both tables drop the key together, so DeviceReportPush never finds a report
                    // kind whose callback is gone.
                    dicCommandDiv.Remove(mainKeys);
                    old_action = null;
                }
            }
        }

        /// <summary>
        /// 移除所有回调事件
        /// </summary>
        public void RemoveAllEvent()
        {
            lock (dicDeviceEvent)
            {
                // Keys are copied first because removing entries while enumerating
                // dicDeviceEvent.Keys would throw an InvalidOperationException.
                HashSet<string> hsKeys = new HashSet<string>();
                foreach (string key in dicDeviceEvent.Keys)
                {
                    hsKeys.Add(key);
                }
                foreach (string key in hsKeys)
                {
                    this.RemoveEvent(key);
                }
            }
        }

        /// <summary>
        /// 移除回调事件(不区分设备地址信息)
        /// </summary>
        public void RemoveGatewayReceiveEvent()
        {
            // After clearing, raw messages are dropped until AddGatewayReceiveEvent runs again.
            GatewayReceiveEvent = null;
            GatewayReceiveId = null;
        }
        #region 事件回调

        /// <summary>
        /// 设备属性上报回调
        /// </summary>
        /// <param name="common">上报对象</param>
        private void DeviceAttributeReportPush(JObject receiveData)
        {
            // Handles a device attribute report. It reads DeviceAddr, Epoint and the Data object,
            // finds the cached device by address and endpoint, copies the reported values into it
            // by cluster and attribute id, then runs the A设备属性上报 callbacks. With no callback
            // registered at all, the report is dropped here, so the cached device is not changed
            // either.
            if (dicDeviceEvent.Count == 0)
                return;

            string DeviceAddr = receiveData.Value<string>("DeviceAddr");
            int Epoint = receiveData.Value<int>("Epoint");

            // receiveCommon keeps the endpoint from the report even when Epoint is rewritten below
            // for a drying rack.
            ZigBee.Device.CommonDevice receiveCommon = new ZigBee.Device.CommonDevice() { DeviceAddr = DeviceAddr, DeviceEpoint = Epoint };
            receiveCommon.DeviceStatusReport = JsonConvert.DeserializeObject<ZigBee.Device.CommonDevice.DeviceStatusReportData>(receiveData["Data"].ToString());
            // Reports without attributes stop here, which lets every branch below read
            // AttriBute[0].
            if (receiveCommon.DeviceStatusReport.AttriBute.Count == 0)
                return;

            List<ZigBee.Device.CommonDevice> receiveDevices = LocalDevice.Current.GetDevicesByMac(receiveCommon.DeviceAddr, false);
            if (receiveDevices.Count > 0)
            {
                // For a drying rack, the lookup below always uses endpoint 1, so switch reports
                // sent from endpoints 2 to 5 all land on one device object. The reported endpoint
                // then picks the property in the switch below.
                DeviceEnumInfo enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(receiveDevices);
                if (enumInfo.ConcreteType == DeviceConcreteType.Airer)   //晾衣架：需要获取烘干灯状态
                    Epoint = 1;
            }
            // Null means no ordinary cached device has this address and endpoint; the only other
            // case handled is an OTA module report on endpoint 200.
            ZigBee.Device.CommonDevice receiveDevice = LocalDevice.Current.GetDevice(DeviceAddr, Epoint);
            if (receiveDevice != null)
            {
                // Any report shows the device is reachable, so it is marked online and its
                // last-seen time refreshed before the cluster is examined.
                receiveDevice.IsOnline = 1;
                receiveDevice.LastDateTime = DateTime.Now;
                // Inside this if/else a drying rack reads only cluster 6; the cluster checks after
                // the if/else still run for it and for every other type.
                if (receiveDevice.Type == ZigBee.Device.DeviceType.Airer)
                {
                    if (receiveCommon.DeviceStatusReport.CluterID == 6)     //开关状态
                    {
                        foreach (var AttribuInfo in receiveCommon.DeviceStatusReport.AttriBute)
                        {
                            receiveDevice.DeviceStatusReport = receiveCommon.DeviceStatusReport;
                            if (AttribuInfo.AttributeId == 0)    //属性ID
                            {
                                // Uses the endpoint from the report, not the rewritten one.
                                // Example: endpoint 3 with attribute data 1 sets WindOnOffStatus
                                // to 1. Endpoints other than 2 to 5 change no status but still
                                // mark the status as read.
                                switch (receiveCommon.DeviceEpoint)
                                {
                                    case 2:
                                        (receiveDevice as ZigBee.Device.Airer).OnOffStatus = receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData;
                                        break;
                                    case 3:
                                        (receiveDevice as ZigBee.Device.Airer).WindOnOffStatus = receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData;
                                        break;
                                    case 4:
                                        (receiveDevice as ZigBee.Device.Airer).DryOnOffStatus = receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData;
                                        break;
                                    case 5:
                                        (receiveDevice as ZigBee.Device.Airer).DisinfectOnOffStatus = receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData;
                                        break;
                                }
                            }
                            receiveDevice.HadReadDeviceStatu = true;
                        }
                    }
                }
                else
                {
                    // For other device types, cluster 6 is taken only by lights and by temperature
                    // sensors classed as air quality sensors; every other type ignores it.
                    if (receiveCommon.DeviceStatusReport.CluterID == 6)     //开关状态
                    {
                        // A light takes the first attribute value as its on/off state.
                        if (receiveDevice is ZigBee.Device.LightBase)
                        {
                            receiveDevice.DeviceStatusReport = receiveCommon.DeviceStatusReport;
                            (receiveDevice as ZigBee.Device.LightBase).OnOffStatus = receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData;
                            receiveDevice.HadReadDeviceStatu = true;
                        }
                        // The extra classification check keeps plain temperature sensors from
                        // taking switch values.
                        if (receiveDevice is ZigBee.Device.TemperatureSensor && LocalDevice.Current.GetMyDeviceEnumInfo(new List<ZigBee.Device.CommonDevice>() { receiveDevice }).ConcreteType == DeviceConcreteType.AirQualitySensor)
                        {
                            receiveDevice.DeviceStatusReport = receiveCommon.DeviceStatusReport;
                            (receiveDevice as ZigBee.Device.TemperatureSensor).OnOffStatus = receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData;
                            receiveDevice.HadReadDeviceStatu = true;
                        }
                    }
                }
                // Attribute 0x21 carries the battery value as hex bytes, low byte first.
                if (receiveCommon.DeviceStatusReport.CluterID == 1)     //电池电量
                {
                    foreach (var AttribuInfo in receiveCommon.DeviceStatusReport.AttriBute)
                    {
                        if (AttribuInfo.AttributeId == 0x21)
                        {
                            string AttriData = string.Empty;
                            // Walks the hex text backwards two digits at a time, rebuilding the
                            // bytes high first. Example: "C800" yields "00" then "C8", so "00C8"
                            // is 200, which is not below 20 and leaves IsBatteryDown false; "0A00"
                            // gives 10 and sets it true.
                            for (int p = AttribuInfo.AttriButeDataHex.Length - 1; p >= 0; p = p - 2)
                            {
                                AttriData += AttribuInfo.AttriButeDataHex[p - 1].ToString() + AttribuInfo.AttriButeDataHex[p].ToString();
                            }
                            int power = Convert.ToInt32(AttriData, 16);
                            receiveDevice.IsBatteryDown = power < 20;
                        }
                        // Status is marked as read for every attribute in this cluster, not only
                        // for 0x21.
                        receiveDevice.HadReadDeviceStatu = true;
                    }
                }
                else if (receiveCommon.DeviceStatusReport.CluterID == 0x502)    //蜂鸣器设置
                {
                    // Only a device that LocalDevice classes as a mini light has its buzzer state
                    // read; other devices skip this cluster.
                    if (LocalDevice.Current.IsMiniLight(receiveDevice))
                    {
                        foreach (var AttribuInfo in receiveCommon.DeviceStatusReport.AttriBute)
                        {
                            // Any value above 2 counts as ringing, so of the listed values, 0 and
                            // 1 give false and 3 gives true.
                            if (AttribuInfo.AttributeId == 0)    //0=close，1=20s，3=5min
                            {
                                (receiveDevice as ZigBee.Device.ColorTemperatureLight).IsBuzzerRing = AttribuInfo.AttriButeData > 2;
                            }
                        }
                    }
                }
                else if (receiveCommon.DeviceStatusReport.CluterID == 258)     //开合状态
                {
                    // Only the first attribute is checked. Id 0 changes the shade type and is
                    // saved at once with ReSave; id 8 is the lift position, which is kept in
                    // memory only and marked as read.
                    if (receiveCommon.DeviceStatusReport.AttriBute[0].AttributeId == 0)
                    {
                        receiveDevice.DeviceStatusReport = receiveCommon.DeviceStatusReport;
                        (receiveDevice as ZigBee.Device.Rollershade).WcdType = receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData;
                        receiveDevice.ReSave();
                    }
                    else if (receiveCommon.DeviceStatusReport.AttriBute[0].AttributeId == 8)
                    {
                        receiveDevice.DeviceStatusReport = receiveCommon.DeviceStatusReport;
                        (receiveDevice as ZigBee.Device.Rollershade).WcdCurrentPositionLiftPercentage = receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData;
                        receiveDevice.HadReadDeviceStatu = true;
                    }
                }
                else if (receiveCommon.DeviceStatusReport.CluterID == 513)     //空调温度
                {
                    receiveDevice.DeviceStatusReport = receiveCommon.DeviceStatusReport;
                    foreach (var AttribuInfo in receiveCommon.DeviceStatusReport.AttriBute)
                    {
                        // Temperatures arrive in hundredths of a degree and integer division cuts
                        // them to whole degrees: 2650 becomes 26, and -150 becomes -1. The system
                        // mode and the self-clean flag use the raw value instead; only 42 sets
                        // CleanStatu true.
                        int temperatureData = AttribuInfo.AttriButeData / 100;
                        if (AttribuInfo.AttributeId == 0)    //当前室温
                        {
                            (receiveDevice as ZigBee.Device.AC).currentLocalTemperature = temperatureData;
                            receiveDevice.HadReadDeviceStatu = true;
                        }
                        else if (AttribuInfo.AttributeId == 0x0011)    //制冷温度
                        {
                            (receiveDevice as ZigBee.Device.AC).currentCoolingSetpoint = temperatureData;
                            receiveDevice.HadReadDeviceStatu = true;
                        }
                        else if (AttribuInfo.AttributeId == 0x0012)    //制热设置温度
                        {
                            (receiveDevice as ZigBee.Device.AC).currentHeatingSetpoint = temperatureData;
                            receiveDevice.HadReadDeviceStatu = true;
                        }
                        else if (AttribuInfo.AttributeId == 0x001C)    //系统工作模式
                        {
                            (receiveDevice as ZigBee.Device.AC).currentSystemMode = AttribuInfo.AttriButeData;
                            receiveDevice.HadReadDeviceStatu = true;
                        }
                        else if (AttribuInfo.AttributeId == 0x1000)    //自动模式温度
                        {
                            (receiveDevice as ZigBee.Device.AC).currentAutoSetpoint = temperatureData;
                            receiveDevice.HadReadDeviceStatu = true;
                        }
                        else if (AttribuInfo.AttributeId == 0x1001)    //自清洁
                        {
                            (receiveDevice as ZigBee.Device.AC).CleanStatu = AttribuInfo.AttriButeData == 42;
                        }
                        else if (AttribuInfo.AttributeId == 0x1003)    //支持的模式
                        {
                            // PadLeft gives at least five binary digits, and the last five are the
                            // lowest five bits, highest of them first. Each digit goes into
                            // listSupportMode by position. Example: 21 is "10101", giving
                            // 1,0,1,0,1 in slots 0 to 4, and 3 gives 0,0,0,1,1. The list is saved
                            // at once.
                            string c = Convert.ToString(AttribuInfo.AttriButeData, 2).PadLeft(16, '0');
                            c = c.Substring(c.Length - 5, 5);
                            for (int i = 0; i < c.Length; i++)
                            {
                                (receiveDevice as ZigBee.Device.AC).listSupportMode[i] = Convert.ToInt32(c[i].ToString());
                            }
                            receiveDevice.ReSave();
                        }
                    }
                }
                else if (receiveCommon.DeviceStatusReport.CluterID == 514)     //风速
                {
                    receiveDevice.DeviceStatusReport = receiveCommon.DeviceStatusReport;
                    foreach (var AttribuInfo in receiveCommon.DeviceStatusReport.AttriBute)
                    {
                        // The device is looked up again for each attribute, using the reported
                        // address and endpoint. A fresh air unit and an air conditioner share this
                        // cluster but store the values in different fields.
                        ZigBee.Device.CommonDevice localDevice = LocalDevice.Current.GetDevice(receiveCommon.DeviceAddr, receiveCommon.DeviceEpoint);
                        if (localDevice.Type == ZigBee.Device.DeviceType.FreshAir)
                        {
                            if (AttribuInfo.AttributeId == 0)    //新风风速
                            {
                                // Fan values are split by meaning: 0 and 4 go to the status, 1 to
                                // 3 to the speed, and 5 and 15 to the mode. Any other value
                                // changes none of them but still marks the status as read.
                                switch (AttribuInfo.AttriButeData)
                                {
                                    case 0:
                                    case 4:
                                        (receiveDevice as ZigBee.Device.FreshAir).currentFanStatus = AttribuInfo.AttriButeData;
                                        break;

                                    case 1:
                                    case 2:
                                    case 3:
                                        (receiveDevice as ZigBee.Device.FreshAir).currentFanSpeed = AttribuInfo.AttriButeData;
                                        break;
                                    case 5://智能模式
                                    case 15://智能关模式
                                        (receiveDevice as ZigBee.Device.FreshAir).currentFanMode = AttribuInfo.AttriButeData;
                                        break;
                                }
                                receiveDevice.HadReadDeviceStatu = true;
                            }
                        }
                        else
                        {
                            if (AttribuInfo.AttributeId == 0)    //空调风速
                            {
                                (receiveDevice as ZigBee.Device.AC).currentFanMode = AttribuInfo.AttriButeData;
                                receiveDevice.HadReadDeviceStatu = true;
                            }
                            else if (AttribuInfo.AttributeId == 0x1000)    //风摆模式
                            {
                                (receiveDevice as ZigBee.Device.AC).currentFanSwingMode = AttribuInfo.AttriButeData;
                                receiveDevice.HadReadDeviceStatu = true;
                            }
                            else if (AttribuInfo.AttributeId == 0x1001)    //是否支持风摆
                            {
                                // Only the lowest bit decides swing support: 3 ends in "11" and
                                // gives true, 2 ends in "10" and gives false. The result is saved
                                // at once.
                                string c = Convert.ToString(AttribuInfo.AttriButeData, 2).PadLeft(16, '0');
                                c = c.Substring(c.Length - 1, 1);
                                (receiveDevice as ZigBee.Device.AC).UseSwingFunction = c == "1";
                                receiveDevice.ReSave();
                            }
                        }
                    }
                }
                else if (receiveCommon.DeviceStatusReport.CluterID == 8)     //灯光亮度
                {
                    // Only the first attribute counts. Id 0 is the level, which is stored only for
                    // dimmable and colour temperature lights, though a device of any type is
                    // marked as read.
                    receiveDevice.DeviceStatusReport = receiveCommon.DeviceStatusReport;
                    if (receiveCommon.DeviceStatusReport.AttriBute[0].AttributeId == 0)
                    {
                        if (receiveDevice.Type == ZigBee.Device.DeviceType.DimmableLight)
                        {
                            (receiveDevice as ZigBee.Device.DimmableLight).Level = receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData;
                        }
                        else if (receiveDevice.Type == ZigBee.Device.DeviceType.ColorTemperatureLight)
                        {
                            (receiveDevice as ZigBee.Device.ColorTemperatureLight).Level = receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData;
                        }
                        receiveDevice.HadReadDeviceStatu = true;
                    }
                }
                else if (receiveCommon.DeviceStatusReport.CluterID == 768)     //灯光颜色温度
                {
                    receiveDevice.DeviceStatusReport = receiveCommon.DeviceStatusReport;
                    if (receiveCommon.DeviceStatusReport.AttriBute[0].AttributeId == 7)
                    {
                        if (receiveDevice.Type == ZigBee.Device.DeviceType.ColorTemperatureLight)
                        {
                            // Converts the reported mired value to kelvin by dividing 1000000 by
                            // it, keeping 0 as 0 so there is no division by zero. Example: 250
                            // gives 4000, and 370 gives 2702.
                            int colorTemperature = receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData == 0 ? 0 : 1000000 / receiveCommon.DeviceStatusReport.AttriBute[0].AttriButeData;
                            (receiveDevice as ZigBee.Device.ColorTemperatureLight).ColorTemperature = colorTemperature;
                        }
                        receiveDevice.HadReadDeviceStatu = true;
                    }
                }
                else if (receiveCommon.DeviceStatusReport.CluterID == 1026)     //当前温度
                {
                    foreach (var AttribuInfo in receiveCommon.DeviceStatusReport.AttriBute)
                    {
                        if (AttribuInfo.AttributeId == 0)
                        {
                            decimal temperature = 0;
                            string AttriData = string.Empty;
                            // Reverses byte order as in the battery branch, e.g. "3412" becomes
                            // "1234", before the text is parsed as a 16-bit number.
                            for (int p = AttribuInfo.AttriButeDataHex.Length - 1; p >= 0; p = p - 2)
                            {
                                AttriData += AttribuInfo.AttriButeDataHex[p - 1].ToString() + AttribuInfo.AttriButeDataHex[p].ToString();
                            }
                            if (AttribuInfo.AttriButeDataType == 40 || AttribuInfo.AttriButeDataType == 41)  //有符号
                            {
                                // Reads the value as a signed 16-bit number. The last digit is
                                // dropped, and a point is put before the new last digit. Example:
                                // 2345 becomes "234", then 23.4, and -512 becomes -5.1. A value
                                // from -9 to 9 leaves an empty string or only the minus sign,
                                // which is stored as 0.
                                string data = Convert.ToInt16(AttriData, 16).ToString();
                                data = data.Substring(0, data.Length - 1);
                                temperature = ((data == string.Empty || data == "-") ? 0 : Convert.ToDecimal(data.Insert(data.Length - 1, ".")));
                            }
                            else if (AttribuInfo.AttriButeDataType == 32 || AttribuInfo.AttriButeDataType == 33)    //无符号
                            {
                                UInt16 temperatureUINt16 = Convert.ToUInt16(AttriData, 16);
                                // A value above 0x7FFF is made negative by subtracting 0x10000 and
                                // then scaled like the signed branch. Example: 0xFF38 is 65336,
                                // which becomes -200, then "-20", then -2.0.
                                if (temperatureUINt16 > 0x7FFF)
                                {
                                    string data = (temperatureUINt16 - 0x10000).ToString();
                                    data = data.Substring(0, data.Length - 1);
                                    temperature = ((data == string.Empty || data == "-") ? 0 : Convert.ToDecimal(data.Insert(data.Length - 1, ".")));
                                }
                                else
                                {
                                    // Same scaling for a non-negative value: 250 becomes "25" and
                                    // then 2.5, while 0 to 9 leave an empty string and are stored
                                    // as 0.
                                    string data = temperatureUINt16.ToString();
                                    data = data.Substring(0, data.Length - 1);
                                    temperature = (data == string.Empty ? 0 : Convert.ToDecimal(data.Insert(data.Length - 1, ".")));
                                }
                            }
                            // Temperature sensors keep the decimal value; PM sensors get it cut to
                            // a whole number, so 23.4 becomes 23. The device is marked read and
                            // saved whatever its type.
                            if (receiveDevice is ZigBee.Device.TemperatureSensor)
                            {
                                (receiveDevice as ZigBee.Device.TemperatureSensor).currentTemperature = temperature;
                            }
                            else if (receiveDevice is ZigBee.Device.PMSensor)
                            {
                                (receiveDevice as ZigBee.Device.PMSensor).currentTemperature = (int)temperature;
                            }
                            receiveDevice.HadReadDeviceStatu = true;
                            receiveDevice.ReSave();
                        }
                    }
                }
                else if (receiveCommon.DeviceStatusReport.CluterID == 0x0405)     //当前湿度
                {
                    // Humidity uses the same parsing, and the variable named temperature holds the
                    // humidity here. A raw 5000 becomes "500" and then 50.0. The value goes to
                    // whichever of the temperature, humidity or PM sensor types the device is,
                    // with the PM sensor getting a whole number.
                    foreach (var AttribuInfo in receiveCommon.DeviceStatusReport.AttriBute)
                    {
                        if (AttribuInfo.AttributeId == 0)
                        {
                            decimal temperature = 0;
                            string AttriData = string.Empty;
                            for (int p = AttribuInfo.AttriButeDataHex.Length - 1; p >= 0; p = p - 2)
                            {
                                AttriData += AttribuInfo.AttriButeDataHex[p - 1].ToString() + AttribuInfo.AttriButeDataHex[p].ToString();
                            }
                            if (AttribuInfo.AttriButeDataType == 40 || AttribuInfo.AttriButeDataType == 41)  //有符号
                            {
                                string data = Convert.ToInt16(AttriData, 16).ToString();
                                data = data.Substring(0, data.Length - 1);
                                temperature = (data == string.Empty ? 0 : Convert.ToDecimal(data.Insert(data.Length - 1, ".")));
                            }
                            else if (AttribuInfo.AttriButeDataType == 32 || AttribuInfo.AttriButeDataType == 33)    //无符号
                            {
                                string data = Convert.ToUInt16(AttriData, 16).ToString();
                                data = data.Substring(0, data.Length - 1);
                                temperature = (data == string.Empty ? 0 : Convert.ToDecimal(data.Insert(data.Length - 1, ".")));
                            }
                            if (receiveDevice is ZigBee.Device.TemperatureSensor)
                            {
                                (receiveDevice as ZigBee.Device.TemperatureSensor).currentHumidity = temperature;
                            }
                            else if (receiveDevice is ZigBee.Device.HumiditySensor)
                            {
                                (receiveDevice as ZigBee.Device.HumiditySensor).currentHumidity = temperature;
                            }
                            else if (receiveDevice is ZigBee.Device.PMSensor)
                            {
                                (receiveDevice as ZigBee.Device.PMSensor).currentHumidity = (int)temperature;
                            }
                            receiveDevice.HadReadDeviceStatu = true;
                            receiveDevice.ReSave();
                        }
                    }
                }
                else if (receiveCommon.DeviceStatusReport.CluterID == 0x042A)     //PM2.5数据
                {
                    foreach (var AttribuInfo in receiveCommon.DeviceStatusReport.AttriBute)
                    {
                        // Only attribute 0 with data type 57 is used. The value goes to the
                        // TemperatureSensor field when LocalDevice classes the device as an air
                        // quality sensor, otherwise to the PMSensor field.
                        if (AttribuInfo.AttributeId == 0 && AttribuInfo.AttriButeDataType == 57)
                        {
                            DeviceEnumInfo enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<ZigBee.Device.CommonDevice> { receiveDevice });
                            if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                (receiveDevice as ZigBee.Device.TemperatureSensor).currentPmData = AttribuInfo.AttriButeData;
                            else
                                (receiveDevice as ZigBee.Device.PMSensor).currentPmData = AttribuInfo.AttriButeData;
                        }
                        receiveDevice.HadReadDeviceStatu = true;
                    }
                }
                else if (receiveCommon.DeviceStatusReport.CluterID == 0x040D)     //CO2数据
                {
                    foreach (var AttribuInfo in receiveCommon.DeviceStatusReport.AttriBute)
                    {
                        // CO2 is stored only for devices classed as air quality sensors; for
                        // others it is ignored, though each attribute still marks the status as
                        // read.
                        if (AttribuInfo.AttributeId == 0 && AttribuInfo.AttriButeDataType == 57)
                        {
                            DeviceEnumInfo enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<ZigBee.Device.CommonDevice> { receiveDevice });
                            if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                (receiveDevice as ZigBee.Device.TemperatureSensor).currentCO2 = AttribuInfo.AttriButeData;
                        }
                        receiveDevice.HadReadDeviceStatu = true;
                    }
                }
                else if (receiveCommon.DeviceStatusReport.CluterID == 0)  //获取设备参数信息
                {
                    // Basic device information is copied to every cached endpoint that shares this
                    // address, not only the one matched above.
                    List<ZigBee.Device.CommonDevice> devices = LocalDevice.Current.GetDevicesByMac(DeviceAddr, false);
                    foreach (ZigBee.Device.CommonDevice tempDevice in devices)
                    {
                        // Becomes true when the manufacturer, model, production date or serial
                        // number differs from the stored value; a power source change does not set
                        // it.
                        bool isBreak = false;
                        foreach (var AttribuInfo in receiveCommon.DeviceStatusReport.AttriBute)
                        {
                            if (AttribuInfo.AttributeId == 4 && AttribuInfo.AttriButeDataHex.Length > 2)    //制造商
                            {
                                // The first two hex digits are dropped before the rest is passed
                                // to TranslateHexadecimalIntoText. The length check makes sure
                                // something remains after dropping them.
                                string manufacturerName = UserCenterLogic.TranslateHexadecimalIntoText(AttribuInfo.AttriButeDataHex.Substring(2), 2);
                                if (tempDevice.ManufacturerName != manufacturerName)
                                    isBreak = true;
                                tempDevice.ManufacturerName = manufacturerName;
                            }
                            if (AttribuInfo.AttributeId == 5 && AttribuInfo.AttriButeDataHex.Length > 2)    //产品型号
                            {
                                string modeIdentifier = UserCenterLogic.TranslateHexadecimalIntoText(AttribuInfo.AttriButeDataHex.Substring(2), 2);
                                if (tempDevice.ModelIdentifier != modeIdentifier)
                                    isBreak = true;
                                tempDevice.ModelIdentifier = modeIdentifier;
                            }
                            if (AttribuInfo.AttributeId == 6 && AttribuInfo.AttriButeDataHex.Length > 2)    //生产日期
                            {
                                string productionDate = UserCenterLogic.TranslateHexadecimalIntoText(AttribuInfo.AttriButeDataHex.Substring(2), 2);
                                if (tempDevice.ProductionDate != productionDate)
                                    isBreak = true;
                                tempDevice.ProductionDate = productionDate;
                            }
                            if (AttribuInfo.AttributeId == 7)    //电源类型
                            {
                                tempDevice.PowerSource = AttribuInfo.AttriButeData;
                            }
                            if (AttribuInfo.AttributeId == 0x0D && AttribuInfo.AttriButeDataHex.Length > 2)    //序列号
                            {
                                string sn;
                                // Only Renveto devices have their serial number turned from hex
                                // into text. Other devices keep the raw hex digits.
                                if (!LocalDevice.Current.IsRenvetoDevice(tempDevice))
                                    sn = AttribuInfo.AttriButeDataHex.Substring(2);
                                else
                                    sn = UserCenterLogic.TranslateHexadecimalIntoText(AttribuInfo.AttriButeDataHex.Substring(2), 2);
                                if (tempDevice.SerialNumber != sn)
                                    isBreak = true;
                                tempDevice.SerialNumber = sn;
                            }
                        }
                        // When identity data changed and the icon was not chosen by the user, the
                        // icon path is cleared and the device saved. In this method, the copied
                        // values reach ReSave only on that path.
                        if (isBreak)
                        {
                            if (tempDevice.IsCustomizeImage == false)
                            {
                                tempDevice.IconPath = string.Empty;
                                tempDevice.ReSave();
                            }
                        }
                    }
                }
            }
            else if (Epoint == 200) //OTA模块上报
            {
                // Endpoint 200 belongs to the OTA module, which LocalDevice keeps apart from
                // ordinary devices. Only a cluster 0x19 report changes it, and the image version,
                // hardware version and image type are saved together.
                ZigBee.Device.OTADevice receiveOTA = LocalDevice.Current.GetOTADevice(DeviceAddr, 200);

                if (receiveOTA != null && receiveCommon.DeviceStatusReport.CluterID == 0x19) //文件传输结单上报
                {
                    foreach (var AttribuInfo in receiveCommon.DeviceStatusReport.AttriBute)
                    {
                        if (AttribuInfo.AttributeId == 2)    //文件版本号
                        {
                            receiveOTA.ImgVersion = AttribuInfo.AttriButeData;
                        }
                        if (AttribuInfo.AttributeId == 0xFE00)    //硬件版本号
                        {
                            receiveOTA.HwVersion = AttribuInfo.AttriButeData;
                        }
                        if (AttribuInfo.AttributeId == 8)    //文件类型ID
                        {
                            receiveOTA.ImgTypeId = AttribuInfo.AttriButeData;
                        }
                    }
                    receiveOTA.ReSave();
                }
            }


            // Runs for every report that passed the early checks, even when no cached device or
            // OTA module matched, so listeners still receive the address, the endpoint and the
            // status report.
            DeviceReportPush(receiveCommon, ReceiveComandDiv.A设备属性上报);
        }

        /// <summary>
        /// 传感器上报回调
        /// </summary>
        /// <param name="common">上报对象</param>
        private void SensorDeviceReportPush(JObject receiveData)
        {
            // Handles a security sensor report. The payload becomes a temporary IASZone, used both
            // for alarm storage and as the object passed to listeners; unlike attribute reports,
            // this runs even when no callback is registered.
            ZigBee.Device.IASZone sensorDevice = new ZigBee.Device.IASZone() { DeviceAddr = receiveData.Value<string>("DeviceAddr"), DeviceEpoint = receiveData.Value<int>("Epoint") };
            sensorDevice.iASInfo = JsonConvert.DeserializeObject<ZigBee.Device.IASZone.IASInfoData>(receiveData["Data"].ToString());

            //只有报警防区的设备，存储报警报文
            if (RenvetoSafeguardLogic.Current.GetZoneIdByIASZone(sensorDevice) != -1)
            {
                RenvetoAlarmsLogic.Current.SaveSafeguardAlarmInfo(sensorDevice);
            }

            // The cached device only receives the new zone information, online state and time; it
            // is not saved here.
            ZigBee.Device.CommonDevice ir = LocalDevice.Current.GetDevice(sensorDevice.DeviceAddr, sensorDevice.DeviceEpoint);
            if (ir != null)
            {
                (ir as ZigBee.Device.IASZone).iASInfo = sensorDevice.iASInfo;
                ir.IsOnline = 1;
                ir.LastDateTime = DateTime.Now;
            }
            DeviceReportPush(sensorDevice, ReceiveComandDiv.A传感器上报);

            // The message red dot is lit for every sensor report.
            ShowHadNewMessageAppeal();
        }

        /// <summary>
        /// 门锁上报回调
        /// </summary>
        /// <param name="common">上报对象</param>
        private void DoorLockDeviceReportPush(JObject receiveData)
        {
            // Door lock alarms are handled only for users whose AuthorityNo is 1, and only when
            // the address and endpoint belong to a cached door lock.
            if (UserCenterResourse.UserInfo.AuthorityNo != 1)      //管理员才需要请求
                return;

            string DeviceAddr = receiveData.Value<string>("DeviceAddr");
            int Epoint = receiveData.Value<int>("Epoint");
            ZigBee.Device.CommonDevice receiveDevice = LocalDevice.Current.GetDevice(DeviceAddr, Epoint);
            if (receiveDevice == null || receiveDevice.Type != ZigBee.Device.DeviceType.DoorLock)
                return;

            DoorLockAlarmsResult receiveCommon = JsonConvert.DeserializeObject<DoorLockAlarmsResult>(receiveData["Data"].ToString());

            // Cluster 0x101 with alarm code 216 runs the door lock screen callback on the main
            // thread with true. Any other alarm from a cached door lock only lights the red dot.
            if (receiveCommon.Clusterid == 0x101 && receiveCommon.AlarmCode == 216) //反锁状态
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    if (DoorLockCommonInfo.UpdateCurrentDoorlockAction != null)
                        DoorLockCommonInfo.UpdateCurrentDoorlockAction(receiveDevice.DeviceAddr, true);
                });
            }
            ShowHadNewMessageAppeal();
        }


        /// <summary>
        /// 设备在线状态更改上报回调
        /// </summary>
        /// <param name="common">上报对象</param>
        private void DeviceOnlineChangePush(JObject receiveData)
        {
            // As with attribute reports, an online change does nothing when no callback is
            // registered.
            if (dicDeviceEvent.Count == 0)
                return;

            string DeviceAddr = receiveData.Value<string>("DeviceAddr");
            int Epoint = receiveData.Value<int>("Epoint");
            ZigBee.Device.CommonDevice receiveCommon = new ZigBee.Device.CommonDevice() { DeviceAddr = DeviceAddr, DeviceEpoint = Epoint };
            // The flag is read as text and then converted, so a JSON number 1 and a string "1"
            // both give 1.
            receiveCommon.IsOnline = Convert.ToInt32(receiveData["Data"]["IsOnline"].ToString());

            // The state is copied to every cached endpoint with this address, but ReSave runs only
            // where the state actually changed, so a repeated report saves nothing.
            List<ZigBee.Device.CommonDevice> receiveDevices = LocalDevice.Current.GetDevicesByMac(receiveCommon.DeviceAddr, true);
            for (int i = 0; i < receiveDevices.Count; i++)
            {
                bool IsChange = receiveDevices[i].IsOnline != receiveCommon.IsOnline;
                receiveDevices[i].IsOnline = receiveCommon.IsOnline;
                receiveDevices[i].LastDateTime = DateTime.Now;
                if (IsChange)
                    receiveDevices[i].ReSave();
            }

            DeviceReportPush(receiveCommon, ReceiveComandDiv.A设备在线上报);
        }

        /// <summary>
        /// 设备控制反馈回调
        /// </summary>
        /// <param name="common">上报对象</param>
        private void DeviceControlResponePush(JObject receiveData)
        {
            // Control acknowledgements pass only the address and endpoint on to A节点控制反馈 listeners.
            if (dicDeviceEvent.Count == 0)
                return;

            string DeviceAddr = receiveData.Value<string>("DeviceAddr");
            int Epoint = receiveData.Value<int>("Epoint");

            ZigBee.Device.CommonDevice receiveCommon = new ZigBee.Device.CommonDevice() { DeviceAddr = DeviceAddr, DeviceEpoint = Epoint };

            DeviceReportPush(receiveCommon, ReceiveComandDiv.A节点控制反馈);
        }

        /// <summary>
        /// 安防布防模式设置回调
        /// </summary>
        /// <param name="receiveData"></param>
        private void SetSafetyGarrisonPush(JObject receiveData)
        {
            // A nonzero Result records nothing. ModeId 1 maps to AtHome and 2 to RemoveHome; any
            // other mode returns before saving or notifying.
            ZigBee.Device.Safeguard.EnableModeResponseData responseData = JsonConvert.DeserializeObject<ZigBee.Device.Safeguard.EnableModeResponseData>(receiveData["Data"].ToString());
            if (responseData.Result == 0)
            {
                GarrisonMode mode = GarrisonMode.None;
                if (responseData.ModeId == 1)
                    mode = GarrisonMode.AtHome;
                else if (responseData.ModeId == 2)
                    mode = GarrisonMode.RemoveHome;
                else
                    return;

                // The empty second argument stores the record with no source tag, unlike the
                // success report handler, which can add one.
                RenvetoAlarmsLogic.Current.SaveSafeguardAlarmInfo(mode, "");

                // The safety screen is updated only when it is registered in DicActionForm; the
                // null check covers an entry that exists but holds null.
                if (UserCenterResourse.DicActionForm.ContainsKey("SafetyManagementMainForm"))
                {
                    SafetyManagementMainForm form = (SafetyManagementMainForm)UserCenterResourse.DicActionForm["SafetyManagementMainForm"];
                    form?.GarrisonModePush(mode);
                }

                ShowHadNewMessageAppeal();
            }
        }

        /// <summary>
        /// 安防撤防回调
        /// </summary>
        /// <param name="receiveData"></param>
        private void RemoveSafetyGarrisonPush(JObject receiveData)
        {
            // Same flow for disarming: only a Result of 0 records RemoveGarrison, updates the
            // safety screen if it is registered and lights the red dot.
            ZigBee.Device.Safeguard.WithdrawModeResponseData responseData = JsonConvert.DeserializeObject<ZigBee.Device.Safeguard.WithdrawModeResponseData>(receiveData["Data"].ToString());

            if (responseData.Result == 0)
            {
                RenvetoAlarmsLogic.Current.SaveSafeguardAlarmInfo(GarrisonMode.RemoveGarrison, "");
                if (UserCenterResourse.DicActionForm.ContainsKey("SafetyManagementMainForm"))
                {
                    SafetyManagementMainForm form = (SafetyManagementMainForm)UserCenterResourse.DicActionForm["SafetyManagementMainForm"];
                    form?.GarrisonModePush(GarrisonMode.RemoveGarrison);
                }

                ShowHadNewMessageAppeal();
            }
        }

        /// <summary>
        /// 开启或撤防成功回调
        /// </summary>
        /// <param name="receiveData"></param>
        private class SecurityEnOrWithdrawResult
        {
            /// <summary>
            /// Each field starts at -1, so a field missing from the JSON keeps -1 after
            /// deserialising, and the report handler then ignores the message.
            /// </summary>
            public int EnOrWithdraw = -1;
            public int ModeId = -1;
            public int OperationWay = -1;
        }
        /// <summary>
        /// Handles the report that arming or disarming succeeded, from whichever source. It records
        /// the mode with a source tag, updates the safety screen and lights the red dot.
        /// </summary>
        private void SecurityEnOrWithdrawSucceedReport(JObject receiveData)
        {
            SecurityEnOrWithdrawResult responseData = JsonConvert.DeserializeObject<SecurityEnOrWithdrawResult>(receiveData["Data"].ToString());
            if (responseData.EnOrWithdraw == -1 || responseData.ModeId == -1 || responseData.OperationWay == -1)
                return;
            // EnOrWithdraw 0 with ModeId 1 or 2 gives AtHome or RemoveHome, and 1 gives
            // RemoveGarrison. Any other combination, such as 0 with ModeId 3, keeps None and is
            // still recorded and sent to the screen.
            GarrisonMode mode = GarrisonMode.None;
            if (responseData.EnOrWithdraw == 0)
            {
                if (responseData.ModeId == 1)
                    mode = GarrisonMode.AtHome;
                else if (responseData.ModeId == 2)
                    mode = GarrisonMode.RemoveHome;
            }
            else if (responseData.EnOrWithdraw == 1)
            {
                mode = GarrisonMode.RemoveGarrison;
            }

            // OperationWay adds a localized source tag in brackets to the stored record: 0 for the
            // gateway and 1 for a panel; other values add nothing.
            string whoFlag = string.Empty;
            if (responseData.OperationWay == 0)
                whoFlag = "(" + Language.StringByID(15623/*来自Gateway*/) + ")";
            else if (responseData.OperationWay == 1)
                whoFlag = "(" + Language.StringByID(15624/*来自Panel*/) + ")";

            RenvetoAlarmsLogic.Current.SaveSafeguardAlarmInfo(mode, whoFlag);

            if (UserCenterResourse.DicActionForm.ContainsKey("SafetyManagementMainForm"))
            {
                SafetyManagementMainForm form = (SafetyManagementMainForm)UserCenterResourse.DicActionForm["SafetyManagementMainForm"];
                form?.GarrisonModePush(mode);
            }

            ShowHadNewMessageAppeal();
        }

        /// <summary>
        /// Handles a logic execution reply; its only effect beyond the red dot is a door lock
        /// unlock notice.
        /// </summary>
        private void LogicExecutePush(JObject receiveData)
        {
            // The red dot is lit before the permission check, so every user sees it, while the
            // door lock handling below runs only for AuthorityNo 1.
            ShowHadNewMessageAppeal();

            if (UserCenterResourse.UserInfo.AuthorityNo != 1)      //管理员才需要请求
                return;

            LogicPushResult receiveCommon = JsonConvert.DeserializeObject<LogicPushResult>(receiveData["Data"].ToString());
            // Only an action of type 8 whose pass-through data equals this fixed string is treated
            // as an unlock; every other logic reply stops here.
            if (receiveCommon != null && receiveCommon.ActionData != null && receiveCommon.ActionData.Actiontype == 8 && receiveCommon.ActionData.PassDataString == "055704010113")    //设备开锁操作
            {
                string deviceAddr = receiveCommon.ActionData.MacStr;

                // When the address matches cached devices, the first one must be a door lock; when
                // it matches none, handling continues anyway.
                List<ZigBee.Device.CommonDevice> devices = LocalDevice.Current.GetDevicesByMac(deviceAddr, false);
                if (devices.Count > 0 && devices[0].Type != ZigBee.Device.DeviceType.DoorLock)
                    return;

                // The work passes to a worker thread and then to the main thread, where a short
                // tip is shown and the door lock screen callback gets false for this address.
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        new Tip() { MaxWidth = 150, Text = Language.StringByID(R.MyInternationalizationString.NormallyClosed), Direction = AMPopTipDirection.None, CloseTime = 1 }.Show(Shared.Common.CommonPage.Instance);
                        if (DoorLockCommonInfo.UpdateCurrentDoorlockAction != null)
                            DoorLockCommonInfo.UpdateCurrentDoorlockAction(deviceAddr, false);
                    });
                });
            }
        }

        /// <summary>
        /// Scene execution replies only light the red dot; the caller passes null because the
        /// payload is never read.
        /// </summary>
        private void SceneExecPush(JObject receiveData)
        {
            ShowHadNewMessageAppeal();
        }

        #endregion


        /// <summary>
        /// 根据mainkeys，判断回调是否存在
        /// </summary>
        /// <param name="mainkeys"></param>
        public bool IsEsixt(string mainkeys)
        {
            // Looks in dicCommandDiv, which holds the same keys as dicDeviceEvent.
            return dicCommandDiv.ContainsKey(mainkeys);
        }

        /// <summary>
        /// 网关消息监听
        /// </summary>
        /// <param name="gatewayId">网关ID</param>
        /// <param name="topic">消息类型</param>
        /// <param name="reportTopic">具体消息</param>
        /// <param name="msgData">设备节点消息的JSON数据</param>
        public void GatewayOverallMsgReceive(string gatewayId, string topic, string reportTopic, string msgData)
        {
            // Every message is ignored while no home id is set.
            if (Common.Config.Instance.HomeId == string.Empty)
                return;

            // The five topics below end the session: each shows a localized tip on the main
            // thread, logs in again with the current account and returns without further routing.
            // Three of them build the topic from ConnEmqClientId, Home.Id or Guid, so they match
            // only messages for this client.
            if (topic == "AppNoLogin")//账号异地登录(服务器)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    string strCtext = Language.StringByID(R.MyInternationalizationString.uTokenIsOldAndLoginAgain);
                    new ShowMsgControl(ShowMsgType.Tip, strCtext).Show();
                    UserCenterLogic.ReLoginAgain(UserCenterResourse.UserInfo.Account, false);
                });

                return;
            }
            else if (topic == "ZigbeeGateWayToClient/" + Common.Config.Instance.ConnEmqClientId + "/Push/NotifySqueeze")
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    string strCtext = Language.StringByID(R.MyInternationalizationString.uHadBeenLoginAndOffLine);
                    new ShowMsgControl(ShowMsgType.Tip, strCtext).Show();
                    UserCenterLogic.ReLoginAgain(UserCenterResourse.UserInfo.Account, false);
                });

                return;
            }
            else if (topic == "YouIpAndPortNoRecord")
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    string strCtext = Language.StringByID(R.MyInternationalizationString.uYouIpAndPortNoRecord);
                    new ShowMsgControl(ShowMsgType.Tip, strCtext).Show();
                    UserCenterLogic.ReLoginAgain(UserCenterResourse.UserInfo.Account, false);
                });

                return;
            }
            else if (topic == "ZigbeeGateWayToClient/" + Common.Config.Instance.Home.Id + "_" + Common.Config.Instance.Guid + "/PrimaryUserDelYou")
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    string strCtext = Language.StringByID(R.MyInternationalizationString.uShardResidenceHadDeletePleaseTakeToAdmin);
                    new ShowMsgControl(ShowMsgType.Tip, strCtext).Show();
                    UserCenterLogic.ReLoginAgain(UserCenterResourse.UserInfo.Account, false);
                });

                return;
            }
            else if (topic == "ZigbeeGateWayToClient/" + Common.Config.Instance.Guid + "/Push/Update")
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    string strCtext = Language.StringByID(R.MyInternationalizationString.uYouAccessHadChangedPleaseTakeToAdmin);
                    new ShowMsgControl(ShowMsgType.Tip, strCtext).Show();
                    UserCenterLogic.ReLoginAgain(UserCenterResourse.UserInfo.Account, false);
                });

                return;
            }
            else if (UserCenterResourse.UserInfo.AuthorityNo == 3)//访客授权
            {
                // For AuthorityNo 3, deleted shared data also forces a new login; for other users
                // these two topics fall through to normal routing.
                if (topic == "ZigbeeGateWayToClient/" + Common.Config.Instance.Guid + "/Push/Deleted" || topic == "ZigbeeGateWayToClient/" + Common.Config.Instance.Guid + "/Push/DeletedShareData")
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        string strCtext = Language.StringByID(R.MyInternationalizationString.uShardDataIsChangedPleaseLoginAgain);
                        new ShowMsgControl(ShowMsgType.Tip, strCtext).Show();
                        UserCenterLogic.ReLoginAgain(UserCenterResourse.UserInfo.Account, false);
                    });

                    return;
                }
            }

            // Any exception from parsing or a handler is caught below and logged, so none leaves
            // this method.
            try
            {
                // A gateway unknown to RenvetoGatewayLogic gets no device handling. Its messages
                // reach only the raw listener, and only when the listener is bound to that gateway
                // id.
                if (!(RenvetoGatewayLogic.Current.IsGatewayExist(gatewayId)))
                {
                    if (gatewayId == this.GatewayReceiveId)
                    {
                        if (GatewayReceiveEvent != null)
                            GatewayReceiveEvent(topic, msgData);
                    }
                    return;
                }

                // Checks run in this order and the first match wins. Some compare only
                // reportTopic; others compare the full topic built from the gateway id, such as
                // "<id>/Security/EnableMode_Respon".
                if (reportTopic == "DeviceStatusReport")
                {
                    DeviceAttributeReportPush(JObject.Parse(msgData));
                }
                else if (reportTopic == "IASInfoReport")
                {
                    SensorDeviceReportPush(JObject.Parse(msgData));
                }
                else if (topic == gatewayId + "/" + "Alarms" + "/" + "SendAlarmInform")
                {
                    DoorLockDeviceReportPush(JObject.Parse(msgData));
                }
                else if (topic == gatewayId + "/Security/"+ "EnOrWithdrawSucceedReport")
                {
                    SecurityEnOrWithdrawSucceedReport(JObject.Parse(msgData));
                }
                else if (reportTopic == "OnlineStatusChange_Respon")
                {
                    DeviceOnlineChangePush(JObject.Parse(msgData));
                }
                else if (reportTopic == "DeviceDefaultAck")
                {
                    DeviceControlResponePush(JObject.Parse(msgData));
                }
                else if (topic == gatewayId + "/Security/"+ "WithdrawMode_Respon")
                {
                    RemoveSafetyGarrisonPush(JObject.Parse(msgData));
                }
                else if (topic == gatewayId + "/Security/" + "EnableMode_Respon")
                {
                    SetSafetyGarrisonPush(JObject.Parse(msgData));
                }
                else if (topic == gatewayId + "/Scene/" + "Exec_Respon")
                {
                    SceneExecPush(null);
                }
                else if (topic == gatewayId + "/Logic/" + "Execute_Respon")
                {
                    LogicExecutePush(JObject.Parse(msgData));
                }
                else
                {
                    // Unmatched messages from a known gateway also go to the raw listener when the
                    // ids match; with no listener they are dropped.
                    if (gatewayId == this.GatewayReceiveId)
                    {
                        if (GatewayReceiveEvent != null)
                            GatewayReceiveEvent(topic, msgData);
                    }
                }
            }
            catch (Exception err)
            {
                RenvetoLogLogic.Current.WriteLog(err, "");
            }
        }

        #endregion

        /// <summary>
        /// 设备上报信息调用，获取位于顶层的窗口的回调函数，并执行
        /// </summary>
        /// <param name="common">对象</param>
        public void DeviceReportPush(ZigBee.Device.CommonDevice common, ReceiveComandDiv comand)
        {
            if (dicDeviceEvent.Count == 0)
                return;
            // Matching callbacks are copied to a list first, so a callback that adds or removes
            // registrations while it runs does not disturb the loop over the dictionary.
            List<Action<ZigBee.Device.CommonDevice>> listAction = new List<Action<ZigBee.Device.CommonDevice>>();
            try
            {
                foreach (var key in dicDeviceEvent.Keys)
                {
                    if (dicCommandDiv[key] == comand)
                        listAction.Add(dicDeviceEvent[key]);
                }
            }
            catch
            {
                // If building the list throws, for example because a registration changed
                // meanwhile, this report reaches no callback at all.
                return;
            }

            // Each callback runs in its own try block, so one failing screen does not keep the
            // report from the others; the log message names the active form id.
            foreach (var action in listAction)
            {
                try
                {
                    if (action != null)
                        action(common);
                }
                catch (Exception err)
                {
                    string Msg = "推送错误! 当前激活的界面[" + UserCenterResourse.NowActionFormID + "]";
                    RenvetoLogLogic.Current.WriteLog(err, Msg);
                }
            }
        }

        /// <summary>
        /// 显示底部消息红点提示
        /// </summary>
        private void ShowHadNewMessageAppeal()
        {
            // The flag is read on the calling thread and set inside the queued main-thread action.
            // Reports arriving before that action runs may each queue one more run, and every run
            // sets the same values.
            if (!ControlCommonResourse.HadNewMessage)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    // Every registered message control is marked selected, which shows the dot.
                    // While the flag stays true, later calls queue nothing.
                    for (int i = 0; i < ControlCommonResourse.listMessageManaContr.Count; i++)
                    {
                        ControlCommonResourse.listMessageManaContr[i].IsSelected = true;
                    }
                    ControlCommonResourse.HadNewMessage = true;
                });
            }
        }
    }
}
