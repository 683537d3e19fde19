/*
 * Keeps an in-memory copy of the security zones held by the main gateway, and wraps the gateway's
 * security requests: sensor and alarm-target membership, arming modes, passwords, bypass, push
 * settings, delay times and coerce phone numbers. ReFreshByGateway rebuilds the shared
 * dicAllZoneInfo cache from gateway responses. Later add or delete calls patch that cache only for
 * the entries the gateway reports as successful. Most changes first check that no arming mode is
 * active, then log in as administrator through ShowSafetyAdminValidatedDialog, and only then send
 * the request. Arming and disarming share the cached UserPassword, which can come from a saved
 * file or from a numeric input dialog and is cleared when the gateway rejects it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Shared.Common;
using static ZigBee.Device.Safeguard;
using Newtonsoft.Json.Linq;
using ZigBee.Device;
using Newtonsoft.Json;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// Process-wide holder of the security cache and the entry point for security commands; callers
    /// reach it through Current.
    /// </summary>
    public class RenvetoSafeguardLogic
    {
        /// <summary>
        /// Backing field for Current; it stays null until the first read of Current or until a
        /// value is assigned through the setter.
        /// </summary>
        static RenvetoSafeguardLogic m_Current;
        
        /// <summary>
        /// Cache of security zones keyed by zone id, each holding its sensors, alarm-output
        /// devices, alarm scenes and device file paths. It is cleared and rebuilt by
        /// ReFreshByGateway and patched by the add and delete methods.
        /// </summary>
        Dictionary<int, SafeguardZoneInfo> dicAllZoneInfo = new Dictionary<int, SafeguardZoneInfo>();

        /// <summary>
        /// 当前布防模式
        /// </summary>
        public GarrisonMode NowGarrisonMode;
        /// <summary>
        /// Cached user password sent when arming or withdrawing. It is filled from the saved
        /// password file, or by the input dialog when the user finishes typing. It is reset to null
        /// whenever the gateway answers with result 2, so that the next attempt reads or asks for
        /// it again.
        /// </summary>
        private string UserPassword = null;

        /// <summary>
        /// Lazily creates the single instance on first read; assigning a value (for example null)
        /// replaces it, and the next read after a null assignment builds a fresh, empty instance.
        /// </summary>
        public static RenvetoSafeguardLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoSafeguardLogic();
                }
                return m_Current;
            }
            set => m_Current = value;
        }

        /// <summary>
        /// Rebuilds the zone cache from one GetSecurityInfo request, then collects the pushed
        /// responses through a temporary listener on the main gateway. It returns false when there
        /// is no main gateway, or when fewer than the expected number of successful responses
        /// arrive within about three seconds.
        /// </summary>
        public async Task<bool> ReFreshByGateway()
        {
            // The cache is emptied before any request is sent, so a failed refresh leaves no zones
            // cached rather than stale ones.
            dicAllZoneInfo.Clear();
            var mainGateway = ZbGateway.MainGateWay;
            if (mainGateway == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg);
                ShowTipMsg(msg);
                return false;
            }
            string mainWayId = mainGateway.GwId;
            // Number of responses the wait loop needs. Each successful zone device list, each
            // successful zone action list and the current-mode reply subtract one, so nine such
            // replies bring it to zero.
            int topicCount = 9;
            bool error = false;
            List<GetZoneDeviceListByIdResponData> listDevice = new List<GetZoneDeviceListByIdResponData>();
            List<CatZoneActionResponseData> listAlarm = new List<CatZoneActionResponseData>();
            // Runs on each message the gateway raises while subscribed. Topics begin with a
            // gateway id followed by '/', so messages from any other gateway are dropped by
            // comparing the first segment with the main gateway id.
            void getResultAction(string topic, string message) {
                string topGwid = topic.Split('/')[0];
                if (topGwid != mainWayId) return;
                // Error replies only show a text for known error codes; they do not change
                // topicCount, so the wait continues until the timeout unless enough other replies
                // arrive.
                if (topic == topGwid + "/Error_Respon")
                {
                    var resObj = JObject.Parse(message);
                    var res = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(resObj["Data"].ToString());
                    if (res != null)
                    {
                        string msgStr = RenvetoCheckLogic.Current.CheckCommonErrorCode(res.Error);
                        if (msgStr != null)
                        {
                            ShowTipMsg(msgStr);
                        }
                    }
                    error = true;
                }

                // A zone device list counts towards topicCount only when Result is 0 and the Data
                // object deserializes. Otherwise the early return is skipped and the reply does
                // not count.
                if (topic == topGwid + "/Security/GetZoneDeviceList_Respon")
                {
                    var resObj = JObject.Parse(message);
                    int result = JsonConvert.DeserializeObject<int>(resObj["Data"]["Result"].ToString());
                    if (result == 0)
                    {
                        var devicejsObj = JsonConvert.DeserializeObject<GetZoneDeviceListByIdResponData>(resObj["Data"].ToString());
                        if (devicejsObj != null)
                        {
                            listDevice.Add(devicejsObj);
                            topicCount--;
                            return;
                        }
                    }
                    error = true;
                }
                // Zone action (alarm target) lists follow the same rule as device lists: only a
                // Result of 0 with a usable payload is stored and counted.
                if (topic == topGwid + "/Security/GetZoneAction_Respon")
                {
                    var resObj = JObject.Parse(message);
                    int result = JsonConvert.DeserializeObject<int>(resObj["Data"]["Result"].ToString());
                    if (result == 0)
                    {
                        var jsObj = JsonConvert.DeserializeObject<CatZoneActionResponseData>(resObj["Data"].ToString());
                        if (jsObj != null)
                        {
                            listAlarm.Add(jsObj);
                            topicCount--;
                            return;
                        }
                    }
                    error = true;
                }
                //布防模式
                if (topic == topGwid + "/Security/GetCurrentMode_Respon")
                {
                    var resObj = JObject.Parse(message);
                    int result = JsonConvert.DeserializeObject<int>(resObj["Data"]["Result"].ToString());
                    if (result != 0)
                    {
                        NowGarrisonMode = GarrisonMode.None;
                    }
                    else
                    {
                        var jsObj = JsonConvert.DeserializeObject<GetModeUsingResponseData>(resObj["Data"].ToString());
                        if (jsObj != null)
                        {
                            NowGarrisonMode = (GarrisonMode)jsObj.ModeId;
                        }
                    }
                    topicCount--;
                }
                
               

            }

            // The listener must be attached before Send, otherwise replies that arrive quickly
            // would be missed; it is detached again after the wait loop.
            mainGateway.Actions += getResultAction;
          
            try
            {
                var jsCmd = new JObject();
                jsCmd.Add("Cluster_ID", 0);
                jsCmd.Add("Command", 0x0FC4);
                // Any exception from building or sending the command is swallowed, which leaves
                // topicCount above zero so the method reports the fetch failure after the timeout.
                mainGateway.Send("Security/GetSecurityInfo", jsCmd.ToString(), false);
            }
            catch
            {

            }
            
           
            DateTime timeVersion = DateTime.Now;
            // Polls every 50 ms for at most 3000 ms. Once all expected replies are counted, it
            // waits one more second before leaving the loop, so replies still in flight can be
            // collected; that extra second can run past the 3000 ms window.
            while ((DateTime.Now - timeVersion).TotalMilliseconds < 3000)
            {

                if (topicCount <= 0)
                {
                    await Task.Delay(1000);
                    break;
                }
                await Task.Delay(50);
            }
            mainGateway.Actions -= getResultAction;
          
            // For example, if only eight of the nine counted replies arrive, topicCount is 1 here,
            // a failure tip is shown, and the lists gathered so far are discarded.
            if (topicCount > 0)
            {
                string strMsg3 = Language.StringByID(R.MyInternationalizationString.uGetSafetyInfoFail);
                ShowTipMsg(strMsg3);
                return false;
            }

           
            // Sensor lists are applied before alarm lists. SetAlarmTargetDeviceToMemory clears
            // only the alarm devices and scenes of a zone, so sensor data stored first survives.
            foreach (var andata in listDevice)
            {
                SetZoneSensorDeviceToMemory(andata);
            }

            foreach (var andata in listAlarm)
            {
                SetAlarmTargetDeviceToMemory(andata, ShowErrorMode.NO);
            }

            

            return true;
        }

        /// <summary>
        /// Creates or reuses the cache entry for the reply's ZoneId, copies its name and push flag,
        /// and stores a fresh ZoneDeviceListData per reported sensor under the device main key. A
        /// sensor already cached under the same key is overwritten.
        /// </summary>
        private void SetZoneSensorDeviceToMemory(GetZoneDeviceListByIdResponData allData)
        {

            if (!dicAllZoneInfo.ContainsKey(allData.ZoneId))
            {
                dicAllZoneInfo[allData.ZoneId] = new SafeguardZoneInfo();
            }
            SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[allData.ZoneId];
            zonedicInfo.ZoneId = allData.ZoneId;
            zonedicInfo.ZoneName = allData.ZoneName;
            // The gateway's IsDisablePushMessage value is kept as-is in InformationPush;
            // GetGarrisonInformationPushStatu returns it unchanged.
            zonedicInfo.InformationPush = allData.IsDisablePushMessage;

            foreach (ZoneDeviceListData zone in allData.DeviceList)
            {
                string deviceKey = LocalDevice.Current.GetDeviceMainKeys(zone.MacAddr, zone.Epoint);
                ZoneDeviceListData subzoneData = new ZoneDeviceListData();
                subzoneData.IsBypass = zone.IsBypass;
                subzoneData.MomentStatus = zone.MomentStatus;
                subzoneData.TriggerZoneStatus = zone.TriggerZoneStatus;
                subzoneData.MacAddr = zone.MacAddr;
                subzoneData.Epoint = zone.Epoint;
                zonedicInfo.dicSensor[deviceKey] = subzoneData;

                // dicAllDevice always gets a path for the key. It uses the local device's FilePath
                // when the device is known, otherwise the FilePath of a new CommonDevice carrying
                // the same address and endpoint.
                var devInfo = LocalDevice.Current.GetDevice(deviceKey);
                if (devInfo != null)
                {
                    zonedicInfo.dicAllDevice[deviceKey] = devInfo.FilePath;
                }
                else
                {
                    var newDevInfo = new CommonDevice();
                    newDevInfo.DeviceAddr = zone.MacAddr;
                    newDevInfo.DeviceEpoint = zone.Epoint;
                    zonedicInfo.dicAllDevice[deviceKey] = newDevInfo.FilePath;
                }
            }
            
            

            
           

        }

        /// <summary>
        /// Replaces the cached alarm targets of one zone with the given action list; the zone id is
        /// taken from ActionType. Actions of Type 0 become alarm devices and actions of Type 1
        /// become scenes, and any other Type is not stored.
        /// </summary>
        private void SetAlarmTargetDeviceToMemory(CatZoneActionResponseData resData,ShowErrorMode mode = ShowErrorMode.NO)
        {
           int zoneId = resData.ActionType;
            if (!dicAllZoneInfo.ContainsKey(zoneId))
            {
                dicAllZoneInfo[zoneId] = new SafeguardZoneInfo();
                dicAllZoneInfo[zoneId].ZoneId = zoneId;
            }
            SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[zoneId]; 
            // Clearing first makes this a full replacement, so targets removed on the gateway
            // disappear from the cache too; dicAllDevice paths added earlier for removed targets
            // are left in place.
            zonedicInfo.dicAlarmDevice.Clear();
            zonedicInfo.dicScenes.Clear();
            foreach (CatActionResponseObj act in resData.Actions)
            {
                if (act.Type == 0) {
                    string deviceKey = LocalDevice.Current.GetDeviceMainKeys(act.DeviceAddr, act.Epoint);
                    zonedicInfo.dicAlarmDevice[deviceKey] = act;
                    var devInfo = LocalDevice.Current.GetDevice(deviceKey);
                    if (devInfo != null)
                    {
                        zonedicInfo.dicAllDevice[deviceKey] = devInfo.FilePath;
                    }
                    else {
                        var newDevInfo = new CommonDevice();
                        newDevInfo.DeviceAddr = act.DeviceAddr;
                        newDevInfo.DeviceEpoint = act.Epoint;
                        zonedicInfo.dicAllDevice[deviceKey] = newDevInfo.FilePath;
                    }

                }
                else if (act.Type == 1)
                {
                    zonedicInfo.dicScenes[act.ScenesId] = act.ESName;
                }
            }

            
          
        }

        /// <summary>
        /// Returns a new list holding the cached sensor objects of one zone. An unknown zone yields
        /// an empty list, never null. The items are the cached instances, so changes to them are
        /// visible in the cache.
        /// </summary>
        public List<ZoneDeviceListData> GetSensorDevicesInfoByZoonID(int zoonId)
        {
            List<ZoneDeviceListData> listDevice = new List<ZoneDeviceListData>();
            if (!dicAllZoneInfo.ContainsKey(zoonId)) return listDevice;
            SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[zoonId];
            foreach(var osubzoneData in zonedicInfo.dicSensor.Values)
            {
                listDevice.Add(osubzoneData);
            }
            return listDevice;
        }

        /// <summary>
        /// 返回有传感器的分区
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, List<ZoneDeviceListData>> GetAllSensorDeviceInfo()
        {
            // Only zones with at least one sensor are included; a zone known only through its
            // alarm targets is left out.
            Dictionary<int, List<ZoneDeviceListData>> dicDevice = new Dictionary<int, List<ZoneDeviceListData>>();
            foreach (int zoonId in dicAllZoneInfo.Keys)
            {
                List<ZoneDeviceListData> listDevice = GetSensorDevicesInfoByZoonID(zoonId);
                if (listDevice.Count > 0) dicDevice[zoonId] = listDevice;
            }
            return dicDevice;
        }

        /// <summary>
        /// Alarm targets are stored under zone 3 for every zone id above 3, so zones 4 and 5 read
        /// the same list as zone 3. The result puts the scenes first, rebuilt as new Type 1
        /// objects, followed by the cached device objects themselves.
        /// </summary>
        public List<CatActionResponseObj> GetLocalAlarmTargetInfoByZoneId(int ZoneId)
        {

            if (ZoneId > 3) ZoneId = 3;
            if (!dicAllZoneInfo.ContainsKey(ZoneId)) return new List<CatActionResponseObj>();
            SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[ZoneId];

            List<CatActionResponseObj> listInfo = new List<CatActionResponseObj>();
            foreach (int ids in zonedicInfo.dicScenes.Keys)
            {
                CatActionResponseObj saInfo = new CatActionResponseObj();
                saInfo.Type = 1;
                saInfo.ScenesId = ids;
                saInfo.ESName = zonedicInfo.dicScenes[ids];
                listInfo.Add(saInfo);
            }

            foreach (var an in zonedicInfo.dicAlarmDevice.Values)
            {
                listInfo.Add(an);
            }

            return listInfo;

        }

        /// <summary>
        /// 根据传感器获取分区Id
        /// </summary>
        /// <returns></returns>
        public int GetZoneIdByIASZone(CommonDevice device)
        {
            // Scans the zones in dictionary order and returns the first one whose sensors contain
            // the device key, or -1 when no zone holds it.
            string deviceKey = GetDeviceMainKeys(device);
            foreach (var zInfo in dicAllZoneInfo.Values)
            {
                if (zInfo.dicSensor.ContainsKey(deviceKey))
                {
                  
                    return zInfo.ZoneId;
                }
            }
            return -1;

        }

        /// <summary>
        /// Adds sensors to a zone on the gateway and then to the cache. It refuses while any arming
        /// mode is active (GetSafetyMode returns non-null) and when the administrator login fails.
        /// An empty device list passes both checks and then returns true without sending anything.
        /// </summary>
        public async Task<bool> AddSensorDevice(int zoonId, List<CommonDevice> listdevice)
        {
            GetModeUsingResponseData getmodel = await GetSafetyMode();
            if (getmodel != null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uCanNotAddDeviceInGarrisonMode);
                ShowErrorMsg(msg);
                return false;
            }
            bool cansetting = await ShowSafetyAdminValidatedDialog();
            if (!cansetting) return false;
            
            
            if (listdevice.Count==0) return true;
            List<int> listMomentStatus = new List<int>();
            List<int> listTriggerStatus = new List<int>();
            foreach (CommonDevice device in listdevice)
            {
                // These defaults are sent for devices whose IAS type
                // GetSafeguardSensorMomentStatus does not match; that method may overwrite them.
                int momentStatus = 1;
                int triggerStatus = 3;
                GetSafeguardSensorMomentStatus(device, ref momentStatus, ref triggerStatus);
                listMomentStatus.Add(momentStatus);
                listTriggerStatus.Add(triggerStatus);
            }
           
            List<string> devicesName = await AddSensorDeviceToGateway(zoonId, listdevice, listMomentStatus, listTriggerStatus);
            // A null list means the whole request failed and the cache stays untouched. A non-null
            // list holds only the keys the gateway accepted.
            if (devicesName == null) return false;

            if (!dicAllZoneInfo.ContainsKey(zoonId))
            {
                dicAllZoneInfo[zoonId] = new SafeguardZoneInfo();
            }
            SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[zoonId];
            for (int i = 0; i < listdevice.Count; i++)
            {
                CommonDevice device = listdevice[i];
                string deviceKey = GetDeviceMainKeys(device);
                if (devicesName.Contains(deviceKey))
                {
                    // A sensor already cached keeps its IsBypass value and only has its status
                    // fields updated. A newly cached sensor starts with IsBypass 0.
                    ZoneDeviceListData subzoneData = null;
                    if (zonedicInfo.dicSensor.ContainsKey(deviceKey))
                    {
                        subzoneData = zonedicInfo.dicSensor[deviceKey];
                    }
                    else
                    {
                        subzoneData = new ZoneDeviceListData();
                        zonedicInfo.dicSensor[deviceKey] = subzoneData;
                        subzoneData.Epoint = device.DeviceEpoint;
                        subzoneData.MacAddr = device.DeviceAddr;
                        subzoneData.IsBypass = 0;
                    }

                    zonedicInfo.dicAllDevice[deviceKey] = device.FilePath;

                    // listMomentStatus and listTriggerStatus were built in the same order as
                    // listdevice, so index i matches the device at i.
                    subzoneData.MomentStatus = listMomentStatus[i];
                    subzoneData.TriggerZoneStatus = listTriggerStatus[i];
                }
            }
            return true;
        }

        /// <summary>
        /// 添加传感器到网关
        /// </summary>
        /// <param name="zoonId"></param>
        /// <param name="listdevice"></param>
        private async Task<List<string>> AddSensorDeviceToGateway(int zoonId, List<CommonDevice> listdevice, List<int> listMomentStatus, List<int> listTriggerStatus)
        {
           
            // Builds one request carrying every device with its moment and trigger status. It
            // returns null on a failed request or a Result of 1, and otherwise the main keys of
            // the devices whose Status is 0.
            AddDeviceToZoneData sendValData = new AddDeviceToZoneData();
            sendValData.ZoneId = zoonId;
            sendValData.LoginToken = GetLoginToken();
            for (int i = 0; i < listdevice.Count; i++)
            {
                CommonDevice device = listdevice[i];
                DeviceListObj subData = new DeviceListObj();
                subData.Epoint = device.DeviceEpoint;
                subData.MacAddr = device.DeviceAddr;
                subData.MomentStatus = listMomentStatus[i];
                subData.TriggerZoneStatus = listTriggerStatus[i];
                sendValData.DeviceList.Add(subData);
            }
            if (sendValData.DeviceList.Count == 0) return new List<string>();
            var resData = await AddDeviceToZoneAsync(sendValData);
            // A null reply, a reply without data, or Result 1 all count as failure;
            // CombineGatewayTimeOutMsg adds to the message based on the reply object.
            if (resData == null || resData.addDeviceToPartResponseData == null || resData.addDeviceToPartResponseData.Result == 1)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uAddDeviceToZoneFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, resData);
                ShowErrorMsg(msg);
                return null;
            }
            List<string> listName = new List<string>();
            foreach (var deva in resData.addDeviceToPartResponseData.DeviceList)
            {
                // Status 1 and 2 only produce a tip naming the device, and any other status is
                // silently skipped, so those devices are not returned and the caller does not
                // cache them.
                if (deva.Status == 0)
                {
                    listName.Add(LocalDevice.Current.GetDeviceMainKeys(deva.MacAddr, deva.Epoint));
                }
                else if (deva.Status == 1)
                {
                    var devinfo = LocalDevice.Current.GetDevice(deva.MacAddr, deva.Epoint);
                    string msg = LocalDevice.Current.GetDeviceEpointName(devinfo) + "\r\n";
                    msg += Language.StringByID(R.MyInternationalizationString.uTargetDeviceIsNotExsit);
                    ShowTipMsg(msg);
                }
                else if (deva.Status == 2)
                {
                    var devinfo = LocalDevice.Current.GetDevice(deva.MacAddr, deva.Epoint);
                    string msg = LocalDevice.Current.GetDeviceEpointName(devinfo) + "\r\n";
                    msg += Language.StringByID(R.MyInternationalizationString.uDeviceHadAddToTheOtherGarrison);
                    ShowTipMsg(msg);
                }

            }
            return listName;
        }

        /// <summary>
        /// Fills the moment and trigger status for one sensor from its IAS device type. Every
        /// listed type sets a trigger status of 3. The listed types set moment status 1, except
        /// types 0x0015 and 0x0016, which set 0. An unlisted type leaves the caller's values
        /// unchanged.
        /// </summary>
        public void GetSafeguardSensorMomentStatus(CommonDevice device,ref int MomentStatus,ref int TriggerZoneStatus)
        {
            //无论门磁还是振动探测保持瞬时的状态
            if (device.IasDeviceType == 0x000D)
            {
                MomentStatus = 1;
                TriggerZoneStatus = 3;
            }
            else if (device.IasDeviceType == 0x0028)
            {
                MomentStatus = 1;
                TriggerZoneStatus = 3;
            }
            else if (device.IasDeviceType == 0x002A)
            {
                MomentStatus = 1;
                TriggerZoneStatus = 3;
            }
            else if (device.IasDeviceType == 0x002B)
            {
                MomentStatus = 1;
                TriggerZoneStatus = 3;
            }
            else if (device.IasDeviceType == 0x002C)
            {
                MomentStatus = 1;
                TriggerZoneStatus = 3;
            }
            else if (device.IasDeviceType == 0x0115)
            {
                MomentStatus = 1;
                TriggerZoneStatus = 3;
            }
            else if (device.IasDeviceType == 0x0015 || device.IasDeviceType == 0x0016)//RENVETO-JRCGQ
            {
                MomentStatus = 0;
                TriggerZoneStatus = 3;
            }

            // Applied after the type checks, so any device with a positive DriveCode ends with
            // moment status 0 whatever its type.
            if (device.DriveCode > 0) MomentStatus = 0;
        }

        /// <summary>
        /// Removes sensors from a zone on the gateway, with the same armed-mode and administrator
        /// checks as AddSensorDevice. Cache entries are dropped only for keys the gateway confirms
        /// with Status 0.
        /// </summary>
        public async Task<bool> DeleteSensorDevice(int zoonId, List<CommonDevice> listdevice)
        {
            GetModeUsingResponseData getmodel = await GetSafetyMode();
            if (getmodel != null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uCanNotDeleteDeviceInGarrisonMode);
                ShowErrorMsg(msg);
                return false;
            }
            bool cansetting = await ShowSafetyAdminValidatedDialog();
            if (!cansetting) return false;
            if (listdevice.Count==0)return true;
            List<string> devicesName = await DeleteSensorDeviceFromGateway(zoonId, listdevice);
            if (devicesName == null) return false;
            // When the zone was never cached there is nothing local to update, so the successful
            // gateway call still returns true.
            if (!dicAllZoneInfo.ContainsKey(zoonId)) return true;
            SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[zoonId];
            foreach (CommonDevice device in listdevice)
            {
                string deviceKey = GetDeviceMainKeys(device);
                if (zonedicInfo.dicSensor.ContainsKey(deviceKey) && devicesName.Contains(deviceKey))
                {
                    zonedicInfo.dicSensor.Remove(deviceKey);
                    zonedicInfo.dicAllDevice.Remove(deviceKey);
                }
            }
            return true;
        }

        /// <summary>
        /// 从安防主机中删除传感器
        /// </summary>
        /// <param name="zoonId"></param>
        /// <param name="listdevice"></param>
        /// <returns></returns>
        private async Task<List<string>> DeleteSensorDeviceFromGateway(int zoonId, List<CommonDevice> listdevice)
        {
            // Sends one removal request for all given devices. It returns null on failure or
            // Result 1, and otherwise the keys whose Status is 0; other statuses are skipped
            // without a message.
            RemoveEqToZoneData sendValData = new RemoveEqToZoneData();
            sendValData.ZoneId = zoonId;
            sendValData.LoginToken = GetLoginToken();
            foreach (CommonDevice device in listdevice)
            {
                RemoveDeviceListObj reObj = new RemoveDeviceListObj();
                reObj.MacAddr = device.DeviceAddr;
                reObj.Epoint = device.DeviceEpoint;
                sendValData.RemoveDeviceList.Add(reObj);
            }
            if (sendValData.RemoveDeviceList.Count == 0) return new List<string>();
            var resData = await RemoveDeviceToZoneAsync(sendValData);
            if (resData == null || resData.removeDeviceToZoneResponseData == null || resData.removeDeviceToZoneResponseData.Result == 1)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uDeviceDeleteFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, resData);
                ShowErrorMsg(msg);
                return null;
            }
            List<string> listName = new List<string>();
            foreach (var deva in resData.removeDeviceToZoneResponseData.RemoveDeviceList)
            {
                if (deva.Status == 0)
                {
                    listName.Add(LocalDevice.Current.GetDeviceMainKeys(deva.MacAddr, deva.Epoint));
                }

            }
            return listName;
        }

        /// <summary>
        /// 该传感器设备是否已经添加过了
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool IsSensorDeviceExist(CommonDevice device)
        {
            // True when any cached zone lists the device as a sensor, so the check covers all
            // zones rather than a single one.
            string deviceKey = GetDeviceMainKeys(device);
            foreach (int zoonId in dicAllZoneInfo.Keys)
            {
                SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[zoonId];
                if (zonedicInfo.dicSensor.ContainsKey(deviceKey))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same check limited to one zone; an uncached zone id returns false.
        /// </summary>
        public bool IsSensorDeviceExist(int ZoneId, CommonDevice device)
        {
            if (!dicAllZoneInfo.ContainsKey(ZoneId)) return false;
            string deviceKey = GetDeviceMainKeys(device);
            SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[ZoneId];
            {
                if (zonedicInfo.dicSensor.ContainsKey(deviceKey))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 该报警输出设备是否已经添加过了
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool IsAlarmDeviceExist(int ZoneId, CommonDevice device)
        {
           // Zones below 3 are checked on their own. For 3 and above the device key is looked up
           // in zones 3, 4 and 5 together, which matches alarm targets of higher zones being
           // stored under zone 3.
           if(ZoneId<3)
            {
                if (!dicAllZoneInfo.ContainsKey(ZoneId)) return false;
                string deviceKey = GetDeviceMainKeys(device);
                SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[ZoneId];
                {
                    if (zonedicInfo.dicAlarmDevice.ContainsKey(deviceKey))
                    {
                        return true;
                    }
                }
            }
            else
            {
                string deviceKey = GetDeviceMainKeys(device);
                for (int i = 3; i <= 5; i++)
                {
                    if (dicAllZoneInfo.ContainsKey(i))
                    {
                        SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[i];
                        if (zonedicInfo.dicAlarmDevice.ContainsKey(deviceKey))
                        {
                            return true;
                        }
                    }
                    
                }
            }
            return false;
        }

        
        public bool IsZoonExist(int zoonId)
        {
            return dicAllZoneInfo.ContainsKey(zoonId);
        }

        /// <summary>
        /// True only when zone 4 is cached and holds at least one sensor; the loop stops at the
        /// first zone whose ZoneId is 4.
        /// </summary>
        public bool IsHadInternalDefenseArea()
        {
            foreach (var a in dicAllZoneInfo.Values)
            {
                if (a.ZoneId == 4)
                {
                    if (a.dicSensor.Count > 0)
                    {
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns -1 when no reply arrives, 0 when the gateway rejects the password (with an error
        /// message only when showMode is YES), and 1 on success.
        /// </summary>
        public async Task<int> AdminLogin(string password, ShowErrorMode showMode = ShowErrorMode.YES)
        {
            var resData = await AdminLoginResponAsync(password, GetLoginToken());
            if (resData == null)
            {
                return -1;
            }
            else if (resData != null && resData.Result != 0)
            {
                if (showMode == ShowErrorMode.YES)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uAdministratorPasswordIsError);
                    ShowErrorMsg(msg);
                }
                return 0;
            }
            else
            {
                return 1;
            }

        }

        /// <summary>
        /// Looks up one user's password in the gateway's full password list. It returns null when
        /// the list cannot be read or the user id is not in it.
        /// </summary>
        public async Task<string> GetUserPassword(int userId)
        {
            var resData = await CatUserPasswordAsync(GetLoginToken());
            if (resData == null || resData.catUserPasswordResponseData == null)
            {
                return null;
            }

            foreach (var pon in resData.catUserPasswordResponseData.UserPasswordList)
            {
                if (pon.UserId == userId)
                {
                    return pon.Password;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the gateway's password list, or null on a missing reply. The error text is shown
        /// only when mode is YES, and the message is built in either case.
        /// </summary>
        public async Task<List<UserPasswordListObj>> GetAllUserPassword(ShowErrorMode mode = ShowErrorMode.YES)
        {
            var resData = await CatUserPasswordAsync(GetLoginToken());
            if (resData == null || resData.catUserPasswordResponseData == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGetSafetyPasswordFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, resData);
                if (mode == ShowErrorMode.YES)
                {
                    ShowErrorMsg(msg);
                }
                return null;
            }

            return resData.catUserPasswordResponseData.UserPasswordList;
            
        }

        /// <summary>
        /// Sets a user's password and hint. A missing reply gives user id 5 its own failure
        /// message, without the timeout text, while other ids get the general message with it.
        /// Results 1, 2 and 3 each map to a specific error, and any other Result counts as success.
        /// </summary>
        public async Task<bool> ChangedUserPassword(int userId, string password, string passWordTips)
        {
            var resData = await SetUserPasswordAsync(userId, password, passWordTips, GetLoginToken());

            if (resData == null || resData.setUserPasswordResponseData == null)
            {

                if (userId != 5)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uChangedUserPasswordFail);
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, resData);
                    ShowErrorMsg(msg);
                    return false;
                }

                string msg2 = Language.StringByID(R.MyInternationalizationString.uChangedCoercePasswordFail);
                ShowErrorMsg(msg2);
                return false;
            }
            if (resData.setUserPasswordResponseData.Result == 1)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uUserPasswordCountIsMax);
                ShowErrorMsg(msg);
                return false;
            }
            if (resData.setUserPasswordResponseData.Result == 2)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uPasswordLengthIsError);
                ShowErrorMsg(msg);
                return false;
            }
            if (resData.setUserPasswordResponseData.Result == 3)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uUserPasswordIsRepeat);
                ShowErrorMsg(msg);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Logs in with a fixed administrator password and shows no error text for a plain
        /// rejection. On a rejection (result 0) it also resets the administrator password to that
        /// same value; on no reply (-1) it only shows the tip. The return value reports only
        /// whether this login succeeded, not whether the reset worked.
        /// </summary>
        public async Task<bool> ShowSafetyAdminValidatedDialog()
        {
            int result = await AdminLogin("admin", ShowErrorMode.NO);
          
            if (result != 1)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGetActionAuthorityFail);
                ShowTipMsg(msg);
                if (result == 0)
                {
                    await DoResetAdministratorPsw("admin");
                }
            }

            return result == 1;
        }

        /// <summary>
        /// 检查是否密码已经设置
        /// </summary>
        /// <returns></returns>
        public async Task<int> CheckHadConfigureUserPsw()
        {
            // Returns -1 when the list cannot be read, 1 when any user id from 1 to 4 has an
            // entry, and 0 otherwise; for example, a list holding only user id 5 returns 0.
            var listUserInfo = await GetAllUserPassword(ShowErrorMode.NO);
            if (listUserInfo == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uUnKnowErrorAndResetAgain);
                ShowTipMsg(msg);
                return -1;
            }
            foreach (var ual in listUserInfo)
            {
                if (ual.UserId >= 1 && ual.UserId <= 4)
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Sends the password hint for a user. Both a missing reply and any non-zero Result report
        /// the same failure message.
        /// </summary>
        public async Task<bool> AddPassWordTips(int userId, string password, string passWordTips)
        {
            var resData = await SetPassWordTipsAsync(userId, password, passWordTips, GetLoginToken());
            if (resData == null || resData.setUserPasswordResponseData == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uEditorNoteInformationFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, resData);
                ShowErrorMsg(msg);
                return false;
            }
            if (resData.setUserPasswordResponseData.Result != 0)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uEditorNoteInformationFail);
                ShowErrorMsg(msg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds alarm targets to a zone after the armed-mode and administrator checks. On success
        /// it reloads that zone's full action list from the gateway, so the cache mirrors the
        /// gateway rather than the request.
        /// </summary>
        public async Task<bool> AddAlarmTagetToSafety(int ZoneId, List<AlarmActionObj> listAction)
        {
            GetModeUsingResponseData getmodel = await GetSafetyMode();
            if (getmodel != null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uCanNotAddDeviceInGarrisonMode);
                ShowErrorMsg(msg);
                return false;
            }
            bool cansetting = await ShowSafetyAdminValidatedDialog();
            if (!cansetting) return false;
            
            
            
           
            // Alarm targets are kept per zone only up to 3: for example, a request for zone 5 is
            // sent and cached as zone 3.
            if (ZoneId > 3) ZoneId = 3;
            AddZoneActionData actionData = new AddZoneActionData();
            actionData.ActionType = ZoneId;
            actionData.Actions = listAction;
            actionData.LoginToken = GetLoginToken();
            
            var resData = await AddZoneActionAsync(actionData);
            if (resData == null || resData.addZoneActionResponseData == null || resData.addZoneActionResponseData.Result == 1)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uAddAlarmTargetFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, resData);
                ShowErrorMsg(msg);
                return false;
            }
            foreach (AlarmActionResponseObj act in resData.addZoneActionResponseData.Actions)
            {
                // Actions with Status "1" only produce tips. A scene failure is reported only when
                // the scene is known locally, otherwise it is skipped silently.
                if (act.Status == "1") {
                    if (act.Type == "0")
                    {
                        var devInfo = LocalDevice.Current.GetDevice(act.DeviceAddr, act.Epoint);
                        string msg = LocalDevice.Current.GetDeviceEpointName(devInfo) + "\r\n";
                        msg += Language.StringByID(R.MyInternationalizationString.uTargetDeviceIsNotExsit);
                        ShowTipMsg(msg);
                    }
                    else if (act.Type == "1")
                    {
                        var scenceInfo = RenvetoSceneLogic.Current.GetSceneUIBySceneId(act.ScenesId);
                        if (scenceInfo != null) {
                            string msg = scenceInfo.Name + "\r\n";
                            msg += Language.StringByID(R.MyInternationalizationString.uTargetSceneIsNotExsit);
                            ShowTipMsg(msg);
                        } 
                    }
                }
            }

            //成功后获取设备报警目标
            var resData1 = await CatZoneActionAsync(ZoneId);
            // A failure here returns false even though the targets were already added on the
            // gateway, and the cache keeps its earlier contents.
            if (resData1 == null || resData1.catZoneActionResponseData == null || resData1.catZoneActionResponseData.Result == 1)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGetAlarmTargetListFail);
                ShowTipMsg(msg);
                return false;
            }

          
            // Replaces the zone's cached alarm devices and scenes with the freshly read list.
            SetAlarmTargetDeviceToMemory(resData1.catZoneActionResponseData, ShowErrorMode.YES);

            return true;
        }

        /// <summary>
        /// Removes alarm targets after the armed-mode and administrator checks, using the same
        /// clamp of zone ids above 3 to 3. Cached entries are removed for every returned action
        /// whose Status is not "1".
        /// </summary>
        public async Task<bool> DeleteAlarmTaget(int ZoneId, List<DelAlarmActionObj> listActions)
        {
            GetModeUsingResponseData getmodel = await GetSafetyMode();
            if (getmodel != null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uCanNotDeleteDeviceInGarrisonMode);
                ShowErrorMsg(msg);
                return false;
            }

            bool cansetting = await ShowSafetyAdminValidatedDialog();
            if (!cansetting) return false;

        

            if (ZoneId > 3) ZoneId = 3;
            DelZoneActionData actionData = new DelZoneActionData();
            actionData.ActionType = ZoneId;
            actionData.Actions = listActions;
            actionData.LoginToken = GetLoginToken();

            var resData = await DelZoneActionAsync(actionData);
            if (resData == null || resData.delZoneActionResponseData == null || resData.delZoneActionResponseData.Result == 1)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uDeleteAlarmTargetFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, resData);
                ShowErrorMsg(msg);
                return false;
            }
            // When the clamped zone is not cached, the gateway deletion still counts as success.
            if (!dicAllZoneInfo.ContainsKey(ZoneId)) return true;
            SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[ZoneId];
            foreach (DelAlarmActionResponseObj act in resData.delZoneActionResponseData.Actions)
            {
                if (act.Status != "1")
                {
                    if (act.Type == "0")
                    {
                        string deviceKey = LocalDevice.Current.GetDeviceMainKeys(act.DeviceAddr, act.Epoint);
                        if (zonedicInfo.dicAlarmDevice.ContainsKey(deviceKey))
                        {
                            zonedicInfo.dicAlarmDevice.Remove(deviceKey);
                            zonedicInfo.dicAllDevice.Remove(deviceKey);
                        }
                    }
                    else if (act.Type == "1")
                    {
                        if (zonedicInfo.dicScenes.ContainsKey(act.ScenesId))
                        {
                            zonedicInfo.dicScenes.Remove(act.ScenesId);
                        }
                    }
                }
            }
            return true;


        }

        /// <summary>
        /// Returns the cached scene dictionary itself rather than a copy, so changes made by a
        /// caller alter the cache. An uncached zone yields a new empty dictionary.
        /// </summary>
        public Dictionary<int, string> GetLocalSceneByZoneID(int ZoneId)
        {
            if (ZoneId > 3) ZoneId = 3;
            if (!dicAllZoneInfo.ContainsKey(ZoneId)) return new Dictionary<int, string>();
            SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[ZoneId];
            return zonedicInfo.dicScenes;
        }

        /// <summary>
        /// 设置传感器的旁路状态
        /// </summary>
        /// <param name="zoneId"></param>
        /// <param name="device"></param>
        /// <param name="statu"></param>
        public async Task<bool> SetByPassStatuToSafety(int zoneId, CommonDevice device, int statu)
        {
            // Sets a sensor's bypass state on the gateway after administrator login. It does not
            // update IsBypass in the cached sensor entry.
            bool cansetting = await ShowSafetyAdminValidatedDialog();
            if (!cansetting) return false;
            EqByPassData sendData = new EqByPassData();
            sendData.ZoneId = zoneId;
            sendData.MacAddr = device.DeviceAddr;
            sendData.Epoint = device.DeviceEpoint;
            sendData.IsByPass = statu;
            sendData.LoginToken = GetLoginToken();

            var resData = await EqByPassAllDataAsync(sendData);
            // A missing reply and a Result of 3 both show the message for the withdrawn-state
            // failure. A reply without data or with any other non-zero Result shows the general
            // bypass failure.
            if (resData == null || (resData.eqByPassResponseData != null && resData.eqByPassResponseData.Result == 3))
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uByPassFailAndSystemInWithdrawGarrisonStatu);
                ShowErrorMsg(msg);
                return false;
            }
            if (resData.eqByPassResponseData == null || resData.eqByPassResponseData.Result != 0)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uSetByPassStatuFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, resData);
                ShowErrorMsg(msg);
                return false;
            }
            return true;

        }

       

        /// <summary>
        /// Arms the system in the given mode and returns the mode that ends up reported. Arming
        /// requires at least one sensor in zones 3 to 5. When no password is cached or saved, the
        /// user is asked once, and the password is saved only when arming succeeds.
        /// </summary>
        public async Task<GarrisonMode> SetSafetyGarrisonByModel(GarrisonMode garrison)
        {
            bool isinternal = CheckHadInteriorSectorsSensor();
            if (isinternal==false)
            {
                string message = Language.StringByID(R.MyInternationalizationString.uNotSensorInOtherSectors);
                ShowErrorMsg(message);
                return GarrisonMode.None;
            }
           
            // The saved password is read at most until one is cached. Once UserPassword holds a
            // value, later calls use it without reading the file again.
            if (UserPassword == null)
            {
                var fileByte =  RenvetoFileLogic.Current.ReadFileByteContent(DirNameResourse.SafeguardUserPassword);
                if (fileByte != null)
                {
                    UserPassword = Encoding.UTF8.GetString(fileByte);
                }
            }
          

            if (string.IsNullOrEmpty(UserPassword))
            {
                string password = await ShowInputUserPasswordForm();
                if (string.IsNullOrEmpty(password)) return GarrisonMode.None;
                // showPswForm is false because the user has just typed the password, so a
                // rejection reports an error instead of asking a second time.
                var twoResult = await SetSafetyGarrisonByModel(garrison, false);
                // None and RemoveGarrison are this code's failure outcomes; any other returned
                // mode, including a different mode reported as already active, causes the typed
                // password to be saved.
                switch (twoResult)
                {
                    case GarrisonMode.RemoveGarrison:
                    case GarrisonMode.None:
                        break;
                    default:
                        RenvetoFileLogic.Current.SaveTextToFile(DirNameResourse.SafeguardUserPassword, UserPassword);
                        break;
                }
                return twoResult;

            }
            else
            {
                var reslt = await SetSafetyGarrisonByModel(garrison, true);
                return reslt;
            }
        }

        /// <summary>
        /// Withdraws any active mode, checks that no mode is active any more, and then enables the
        /// requested mode with CheckIASStatus and Setting set to 1. None means nothing was
        /// attempted, RemoveGarrison means the enable step failed, and any other value is the mode
        /// the gateway reports as active.
        /// </summary>
        private async Task<GarrisonMode> SetSafetyGarrisonByModel(GarrisonMode garrison, bool showPswForm)
        {
            int remove = await RemoveSafetyGarrison(garrison, showPswForm);
            // RemoveSafetyGarrison returns -1 on failure, 0 when nothing was armed and 1 after a
            // withdraw, so only -1 stops the switch.
            if (remove == -1) return GarrisonMode.None;

            // Still seeing an active mode after the withdraw step means the switch cannot go
            // ahead, and None is returned without a message.
            GetModeUsingResponseData getmodel = await GetSafetyMode();
            if (getmodel != null)
            {
                return GarrisonMode.None;
            }

            var sendVal = new EnableModeData();
            sendVal.ModeId = (int)garrison;
            sendVal.CheckIASStatus = 1;
            sendVal.Setting = 1;
            sendVal.UserPassword = UserPassword;

            var resData = await EnableModeAsync(sendVal);
            if (resData == null || resData.enableModeResponseData == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uSetGarrisonFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, resData);
                ShowErrorMsg(msg);
                return GarrisonMode.RemoveGarrison;
            }
            if (resData.enableModeResponseData.Result == 1)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGarrisonModeIsNotEsixt);
                ShowErrorMsg(msg);
                return GarrisonMode.RemoveGarrison;
            }
            // Result 2 means the password was rejected; the cached password is cleared. With
            // showPswForm set, the user is asked once and the whole switch is retried with asking
            // disabled, so at most two attempts are made.
            if (resData.enableModeResponseData.Result == 2) {
                UserPassword = null;
                if (!showPswForm)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uUserPasswordIsError);
                    ShowErrorMsg(msg);
                    return GarrisonMode.RemoveGarrison;
                }
                string password = await ShowInputUserPasswordForm();
                if (string.IsNullOrEmpty(password)) return GarrisonMode.RemoveGarrison;
                var twoResult = await SetSafetyGarrisonByModel(garrison,false);
                switch (twoResult)
                {
                    case GarrisonMode.None:
                    case GarrisonMode.RemoveGarrison:
                        break;
                    default:
                        RenvetoFileLogic.Current.SaveTextToFile(DirNameResourse.SafeguardUserPassword, UserPassword);
                        break;
                }
                return twoResult;
               
            }
            if (resData.enableModeResponseData.Result == 3)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uSafetyDeviceDoNotReady);
                msg = msg + "("+ resData.enableModeResponseData.IASName + ")";
                ShowErrorMsg(msg);
                return GarrisonMode.RemoveGarrison;
            }
            // Result 4 returns the mode the gateway says is already in use, so the caller can show
            // that mode instead of the requested one.
            if (resData.enableModeResponseData.Result == 4)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uOtherGarrisonIsActtion);
                ShowErrorMsg(msg);
                return (GarrisonMode)resData.enableModeResponseData.ModeIdBeUsing;
            }
            if (resData.enableModeResponseData.Result == 5)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGarrisonModeElementCanNotLostFunction);
                ShowErrorMsg(msg);
                return GarrisonMode.RemoveGarrison;
            }
            return garrison;
        }

        /// <summary>
        /// Withdraws the active mode. It returns 0 when nothing is armed and a new mode is being
        /// requested, 1 after the withdraw request gets a reply, and -1 on any failure or cancelled
        /// password input. Removing when nothing is armed is an error.
        /// </summary>
        public async Task<int> RemoveSafetyGarrison(GarrisonMode garrison, bool showPswForm)
        {
            GetModeUsingResponseData getmodel = await GetSafetyMode();
            if (getmodel == null) {
                if (garrison == GarrisonMode.RemoveGarrison)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uNowDoNotHadGarrison);
                    ShowErrorMsg(msg);
                    return -1;
                }
                else
                {
                    return 0;
                }
               
            }
            // Explicit disarming always asks for the password. Mode switches instead reuse the
            // cached UserPassword, which the dialog replaces when it is shown.
            if (garrison == GarrisonMode.RemoveGarrison)
            {
                string password = await ShowInputUserPasswordForm();
                if (string.IsNullOrEmpty(password)) return -1;
            }

            var resData = await WithdrawModeAsync(UserPassword);
            if (resData == null || resData.withdrawModeResponseData==null)
            {
                if (garrison == GarrisonMode.RemoveGarrison) {
                    string msg = Language.StringByID(R.MyInternationalizationString.uRemoveGarrisonFail);
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, resData);
                    ShowErrorMsg(msg);
                }
                else
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uChangedGarrisonModeFail);
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, resData);
                    ShowErrorMsg(msg);
                }
                return -1;
            }

            // A rejected password clears the cache. Explicit disarming, or a call with asking
            // disabled, ends with an error. A mode switch asks once and retries with asking
            // disabled, saving the password only when the retry does not return -1.
            if (resData.withdrawModeResponseData.Result == 2) {
                UserPassword = null;
                if (!showPswForm || garrison == GarrisonMode.RemoveGarrison)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uUserPasswordIsError);
                    ShowErrorMsg(msg);
                    return -1;
                }
                string password = await ShowInputUserPasswordForm();
                if (string.IsNullOrEmpty(password)) return -1;
                var reresult = await RemoveSafetyGarrison(garrison,false);
                if (reresult != -1)
                    RenvetoFileLogic.Current.SaveTextToFile(DirNameResourse.SafeguardUserPassword, UserPassword);
                return reresult;
            }
            // Result 3 is an error only for explicit disarming; during a mode switch it falls
            // through to return 1.
            if (resData.withdrawModeResponseData.Result == 3 && garrison == GarrisonMode.RemoveGarrison)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uNowGarrisonCanNotRemove);
                ShowErrorMsg(msg);
                return -1;
            }


            
            return 1;
        }

        /// <summary>
        /// Returns the active mode data, or null when there is no reply, no data, or Result 1.
        /// Callers treat a non-null value as "some mode is armed".
        /// </summary>
        public async Task<GetModeUsingResponseData> GetSafetyMode()
        {
            var resData = await GetModeUsingAsync();
            if (resData == null || resData.getModeUsingResponseData==null)
            {
                return null;
            }
            if (resData.getModeUsingResponseData.Result == 1)
            {
                return null;
            }
            return resData.getModeUsingResponseData;
        }

        /// <summary>
        /// 显示输入密码框
        /// </summary>
        /// <returns></returns>
        public async Task<string> ShowInputUserPasswordForm() {
            NumberPswInputDialogForm Dialogform = null;

            bool isShowingProgressBar = false;
            string ProgressBarText = string.Empty;
            string pasword = null;
            RenvetoThreadLogic.Current.RunMain(() => {
                // The loading state and text are captured before hiding it, so the same text can
                // be restored after the dialog is gone.
                isShowingProgressBar = CommonPage.Loading.Visible;
                ProgressBarText = CommonPage.Loading.Text;
                if (isShowingProgressBar)
                {
                    CommonPage.Loading.Hide();
                }
                Dialogform = new NumberPswInputDialogForm(); 
                Dialogform.AddForm(Language.StringByID(R.MyInternationalizationString.uPleaseInputUserPassword), 4);
                Dialogform.FinishInputEvent += (string textValue) => {
                    Dialogform.CloseForm();

                    pasword = textValue;
                    // Entering text also replaces the cached UserPassword, which is how the later
                    // withdraw and enable requests pick up the new password.
                    UserPassword = pasword;

                };
            }, ShowErrorMode.YES);
            
            while (pasword==null)
            {
                // Dialogform is null until the main-thread block runs, so the loop keeps waiting
                // until the form exists and has then been closed.
                if (Dialogform!=null &&  Dialogform.Parent == null)
                {
                    break;
                }
                await Task.Delay(500);
            }

            if (isShowingProgressBar)
            {
               Shared.Application.RunOnMainThread(() =>
                {
                    CommonPage.Loading.Start(ProgressBarText);
                });
            }

            return pasword;

        }

        /// <summary>
        /// True when any of zones 3, 4 or 5 is cached with at least one sensor; arming is refused
        /// otherwise.
        /// </summary>
        private bool CheckHadInteriorSectorsSensor()
        {
            for (int zoneId=3;zoneId<=5;zoneId++)
            {
                if (dicAllZoneInfo.ContainsKey(zoneId) && dicAllZoneInfo[zoneId].dicSensor.Count > 0)
                {
                    return true;
                }
            }
            return false;

        }

    

        /// <summary>
        /// Private data shape with ActionType preset to 253 and empty strings for the token, number
        /// and note.
        /// </summary>
        private class AddPushNumberNoteInfo
        {
            public int ActionType = 253;
            public string LoginToken = string.Empty;
            public string PushNumber = string.Empty;
            public string PushNumberNote = string.Empty;
        }

        /// <summary>
        /// Sets the push flag of a zone on the gateway after administrator login. The cached
        /// InformationPush is updated only after success and only when the zone is already cached.
        /// </summary>
        public async Task<bool> SetGarrisonInformationPushStatu(int zoneId, int statu)
        {
            bool cansetting = await ShowSafetyAdminValidatedDialog();
            if (!cansetting) return false;
            var sendData = await DisablePushMessageAsync(zoneId, statu);
            if (sendData == null || sendData.disablePushMessageResponseData == null || sendData.disablePushMessageResponseData.Result == 1)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uSetInformationPushFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, sendData);
                ShowErrorMsg(msg);
                return false;
            }
            if (!dicAllZoneInfo.ContainsKey(zoneId)) return true;
            SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[zoneId];
            zonedicInfo.InformationPush = statu;
            return true;
        }

        /// <summary>
        /// Returns 1 for an uncached zone, the same value a new SafeguardZoneInfo starts with.
        /// </summary>
        public int GetGarrisonInformationPushStatu(int zoneId)
        {
            if (!dicAllZoneInfo.ContainsKey(zoneId)) return 1;
            SafeguardZoneInfo zonedicInfo = dicAllZoneInfo[zoneId];
            return zonedicInfo.InformationPush;
        }

        /// <summary>
        /// Returns the delay-time data, or null with an error message when the reply or its data is
        /// missing.
        /// </summary>
        public async Task<CatDelayTimeResponseData> GetGarrisonDelayTime()
        {
            var reqData = await CatDelayTimeAsync();
            if (reqData == null || reqData.catDelayTimeResponseData == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGetDelayTimeFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, reqData);
                ShowErrorMsg(msg);
                return null;
            }
            return reqData.catDelayTimeResponseData;
        }

        /// <summary>
        /// Sends the entry and exit delay times after administrator login. Any reply that carries
        /// data counts as success, since its Result is not checked.
        /// </summary>
        public async Task<bool> SetGarrisonDelayTime(int enterDelayTime,int goOutDelayTime)
        {
            bool cansetting = await ShowSafetyAdminValidatedDialog();
            if (!cansetting) return false;
            var sendData = await SetDelayTimeAsync(enterDelayTime, goOutDelayTime, GetLoginToken());
            if (sendData == null || sendData.setDelayTimeResponseData == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uSetDelayTimeFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, sendData);
                ShowErrorMsg(msg);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Reads the coerce phone numbers. A missing reply shows an error; a Result of 1 returns
        /// null without a message.
        /// </summary>
        public async Task<CheckCoercePhoneNumberResponseData> GetCoercePhoneNumber()
        {
            var reqData = await CheckCoercePhoneNumberAsync(253);
            if (reqData == null || reqData.checkCoercePhoneNumberResponseData == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGetCoercePhoneNumberFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, reqData);
                ShowErrorMsg(msg);
                return null;
            }
            if (reqData.checkCoercePhoneNumberResponseData.Result == 1)
            {
                return null;
            }
            return reqData.checkCoercePhoneNumberResponseData;
        }

        /// <summary>
        /// When addPhone is true, all numbers go in one request as the targets of a single Type 2
        /// action. Notes are then sent one at a time and pair listNote[i] with listPhone[i], so
        /// listPhone must be at least as long as listNote. The first note failure stops the loop.
        /// </summary>
        public async Task<bool> SetCoercePhoneNumber(List<string> listPhone, List<string> listNote,bool addPhone = true)
        {
            if (addPhone)
            {
                var sendData = new SetCoercePhoneNumberData();
                var action = new PushTargetActionObj();
                action.Type = 2;
                sendData.Actions.Add(action);
                sendData.LoginToken = GetLoginToken();
                for (int i = 0; i < listPhone.Count; i++)
                {
                    var target = new PushTargetInfo();
                    action.PushTarget.Add(target);
                    target.PushNumber = listPhone[i];
                }

                var reqData = await SetCoercePhoneNumberAsync(sendData);
                if (reqData == null || reqData.setCoercePhoneNumberResponseData == null || reqData.setCoercePhoneNumberResponseData.Result != 0)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uChangedCoercePhoneNumberFail);
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, reqData);
                    ShowErrorMsg(msg);
                    return false;
                }
            }
            for (int i = 0; i < listNote.Count; i++)
            {
                var res = await SetCoercePhoneNumberNoteAsync(listPhone[i], listNote[i]);
                if (res == null)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uEditorNoteInformationFail);
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, null,"回复超时");
                    ShowErrorMsg(msg);
                    return false;
                }
                // A note Result of -2 shows the gateway-lost message; any other non-zero Result
                // shows the generic note failure.
                if (res.Result == -2)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg);
                    ShowErrorMsg(msg);
                    return false;
                }
                else if (res.Result != 0)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uEditorNoteInformationFail);
                    ShowErrorMsg(msg);
                    return false;
                }
            }
            return true;
        }

        public async Task<bool> DeleteCoercePhoneNumber(string areaCode,string phoneNum)
        {
            var sendData = new DelCoercePhoneNumberData();
            var action = new PushTargetActionObj();
            action.Type = 2;
            sendData.Actions.Add(action);
            sendData.LoginToken = GetLoginToken();

            var target = new PushTargetInfo();
            action.PushTarget.Add(target);
            // The number is sent as area code, a hyphen and the number; for example "12" and
            // "3456" become "12-3456".
            target.PushNumber = areaCode + "-" + phoneNum;
            
            var reqData = await DelCoercePhoneNumberAsync(sendData);
            if (reqData == null || reqData.delCoercePhoneNumberResponseData == null || reqData.delCoercePhoneNumberResponseData.Result != 0)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uDeleteCoercePhoneNumberFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, reqData);
                ShowErrorMsg(msg);
                return false;
            }


            return true;
        }

        /// <summary>
        /// 将报警输出的任务显示成字符串
        /// </summary>
        /// <param name="listTaskInfo"></param>
        /// <returns></returns>
        public string GetAdjustTargetStatuText(List<TaskListInfo> listTaskInfo)
        {
            if (listTaskInfo == null || listTaskInfo.Count == 0)
            {
                return Language.StringByID(R.MyInternationalizationString.uNotAction);
            }
            Dictionary<int, string> dicSortData = new Dictionary<int, string>();
            // The first output loop scans 0 up to maxIndex inclusive. For example, a list of 2
            // tasks still scans 0 to 4, which covers every fixed slot.
            int maxIndex = listTaskInfo.Count > 4 ? listTaskInfo.Count : 4;
            int switchOn = 0, dimmerBri = 1, curTemp = 2, newScenes = 3, curLevel = 4;
            int dicIndex = 100;
            foreach (var aInfo in listTaskInfo)
            {
                // Tasks with an endpoint other than -1 are keyed by endpoint value, not by
                // TaskType. The key is the current entry count plus 100, so two such tasks in an
                // otherwise empty dictionary land at 100 and 101. Endpoints outside 1 to 5 add
                // nothing.
                if (aInfo.Epoint != -1)
                {
                    if (aInfo.Epoint == 1)
                    {
                        dicSortData[dicSortData.Count + dicIndex] = aInfo.Data1 == 0 ? Language.StringByID(R.MyInternationalizationString.uTheHighestPoint) : Language.StringByID(R.MyInternationalizationString.uTheLowestPoint);
                    }
                    else if(aInfo.Epoint == 3)
                    {
                        dicSortData[dicSortData.Count + dicIndex] = aInfo.Data1 == 1 ? Language.StringByID(R.MyInternationalizationString.uOpenAirdry) : Language.StringByID(R.MyInternationalizationString.uCloseAirdry);
                    }
                    else if (aInfo.Epoint == 4)
                    {
                        dicSortData[dicSortData.Count + dicIndex] = aInfo.Data1 == 1 ? Language.StringByID(R.MyInternationalizationString.uOpenDry) : Language.StringByID(R.MyInternationalizationString.uCloseDry);
                    }
                    else if (aInfo.Epoint == 5)
                    {
                        dicSortData[dicSortData.Count + dicIndex] = aInfo.Data1 == 1 ? Language.StringByID(R.MyInternationalizationString.uOpenDisinfect) : Language.StringByID(R.MyInternationalizationString.uCloseDisinfect);
                    }
                    else if (aInfo.Epoint == 2)
                    {
                        dicSortData[dicSortData.Count + dicIndex] = aInfo.Data1 == 1 ? Language.StringByID(R.MyInternationalizationString.uOpenLighting) : Language.StringByID(R.MyInternationalizationString.uCloseLighting);
                    }
                   
                }
                else if (aInfo.TaskType == 1)
                {
                    if (aInfo.Data1 == 1)
                    {
                        dicSortData[switchOn] = Language.StringByID(R.MyInternationalizationString.uSimpleOpen);
                    }
                    else
                    {
                        dicSortData[switchOn] = Language.StringByID(R.MyInternationalizationString.uSimpleClose);
                    }

                }
                else if (aInfo.TaskType == 3)//调光
                {
                    if (aInfo.Data1 == 0)
                    {
                        dicSortData[dimmerBri] = Language.StringByID(R.MyInternationalizationString.uSimpleClose);
                    }
                    else
                    {
                        // A non-zero level is turned into a percentage by
                        // CalculateLightLevelPersent; 0 shows the close text.
                        dicSortData[dimmerBri] = RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent(aInfo.Data1).ToString() + "%";
                    }

                }
                else if (aInfo.TaskType == 6) //彩温灯
                {
                    if (aInfo.Data1 == 0)
                    {
                        dicSortData[switchOn] = Language.StringByID(R.MyInternationalizationString.uSimpleOpen);
                    }
                    else if(aInfo.Data1 == 1)
                    {
                        dicSortData[switchOn] = Language.StringByID(R.MyInternationalizationString.uSimpleClose);
                    }
                    else if (aInfo.Data1 == 5)
                    {
                        dicSortData[dimmerBri] = aInfo.Data2.ToString() + "%"; 
                    }

                }
                else if (aInfo.TaskType == 5)//空调
                {
                    // Mode 0 for an air conditioner returns the close text at once and ignores
                    // every other task in the list.
                    if (aInfo.Data1 == 3)
                    {
                        if (aInfo.Data2 == 0)
                        {
                            return Language.StringByID(R.MyInternationalizationString.uSimpleClose);
                        }
                        else if (aInfo.Data2 == 1)
                        {
                            dicSortData[newScenes] = Language.StringByID(R.MyInternationalizationString.Mode_Auto);
                        }
                        else if (aInfo.Data2 == 3)
                        {
                            dicSortData[newScenes] = Language.StringByID(R.MyInternationalizationString.Mode_Cool);
                        }
                        else if (aInfo.Data2 == 4)
                        {
                            dicSortData[newScenes] = Language.StringByID(R.MyInternationalizationString.Mode_Heat);
                        }
                        else if (aInfo.Data2 == 7)
                        {
                            dicSortData[newScenes] = Language.StringByID(R.MyInternationalizationString.Mode_FanOnly);
                        }
                        else if (aInfo.Data2 == 8)
                        {
                            dicSortData[newScenes] = Language.StringByID(R.MyInternationalizationString.Mode_Dry);
                        }

                    }
                    else if (aInfo.Data1 == 4 || aInfo.Data1 == 5 || aInfo.Data1 == 7)
                    {
                        // Data2 holds hundredths of a degree and integer division drops the rest:
                        // 2550 shows as "25℃", and 2599 shows as "25℃" too.
                        dicSortData[curTemp] = string.Format("{0}℃", aInfo.Data2 / 100); 
                    }
                    else if (aInfo.Data1 == 6)
                    {
                        if (aInfo.Data2 == 1)
                        {
                            dicSortData[curLevel] = Language.StringByID(R.MyInternationalizationString.Fan_Low);
                        }
                        else if(aInfo.Data2 == 2)
                        {
                            dicSortData[curLevel] = Language.StringByID(R.MyInternationalizationString.Fan_Middle);
                        }
                        else if (aInfo.Data2 == 3)
                        {
                            dicSortData[curLevel] = Language.StringByID(R.MyInternationalizationString.Fan_Height);
                        }
                    }
                }
            }

            // When both an on/off and a brightness text exist, only the brightness is shown. For
            // example, switch on plus a 40% level becomes "40%".
            if (dicSortData.ContainsKey(switchOn) && dicSortData.ContainsKey(dimmerBri))
            {
                dicSortData.Remove(switchOn);
            }

            string strReturn = string.Empty;
            for (int i = 0; i <= maxIndex; i++)
            {
                if (dicSortData.ContainsKey(i))
                {
                    strReturn += dicSortData[i] + " ";
                }
            }

            // The endpoint entries are read from 100 upward and the loop stops at the first
            // missing key, so entries after a gap are not added.
            maxIndex = dicIndex + dicSortData.Count;
            for (int i = dicIndex; i < maxIndex; i++)
            {
                if (!dicSortData.ContainsKey(i))
                {
                    break;
                }
                strReturn += dicSortData[i] + " ";
            }

            return strReturn.Trim();
        }



        /// <summary>
        /// 重置管理员密码（发送指令有设备即可）
        /// </summary>
        /// <param name="password">新的密码</param>
        /// <returns></returns>
        private async Task<bool> DoResetAdministratorPsw(string password)
        {
            var realWay = ZbGateway.MainGateWay;
            if (realWay == null) return false;
            bool canBreak = false;
            bool success = false;
            int TimeOut = 0;
            string checkTopic = realWay.GwId + "/Security/AdminSetNewPassword_Respon";
            void getResultAction(string topic, string message)
            {
                try
                {
                    if (topic == checkTopic)
                    {
                        // Resetting TimeOut on the reply keeps the check after the loop from
                        // treating a late but received answer as a timeout.
                        TimeOut = 0;
                        var resObj = JObject.Parse(message);
                        int result = JsonConvert.DeserializeObject<int>(resObj["Data"]["Result"].ToString());
                        success = result == 0;
                        canBreak = true;
                    }
                }
                catch
                {
                }

            };
            realWay.Actions += getResultAction;
            try
            {
              
                var jsCmd = new JObject();
                jsCmd.Add("Cluster_ID", 0);
                jsCmd.Add("Command", 0x0FC1);
                var jsData = new JObject();
                jsData.Add("HomeId", Config.Instance.HomeId);
                jsData.Add("Password", password);
                jsCmd.Add("Data", jsData);

                realWay.Send("Security/AdminSetNewPassword", jsCmd.ToString(), false);
            }
            catch
            {
                // A send exception ends the wait at once; success stays false, so false is
                // returned.
                canBreak = true;
            }
            while (!canBreak && TimeOut < 20)
            {
                await Task.Delay(100);
                TimeOut++;
            }
            realWay.Actions -= getResultAction;
            if (TimeOut >= 20)
            {
                return false;
            }
            return success;
        }

        /// <summary>
        /// Returns the zone ids 1 to 5, the same ids GetGarrisonText names.
        /// </summary>
        private List<int> GetAllZoneId()
        {
            List<int> listValue = new List<int>();
            listValue.Add(1);
            listValue.Add(2);
            listValue.Add(3);
            listValue.Add(4);
            listValue.Add(5);
            return listValue;
        }

        /// <summary>
        /// Cached state of one zone. All four dictionaries use the device main key, except
        /// dicScenes, which maps scene id to scene name.
        /// </summary>
        private class SafeguardZoneInfo
        {
            /// <summary>
            /// 分区
            /// </summary>
            public int ZoneId;
            /// <summary>
            /// 分区名
            /// </summary>
            public string ZoneName;
            /// <summary>
            /// 布防推送
            /// </summary>
            public int InformationPush = 1;
            /// <summary>
            /// 所有传感器设备
            /// </summary>
            public Dictionary<string, ZoneDeviceListData> dicSensor = new Dictionary<string, ZoneDeviceListData>();
            /// <summary>
            /// 所有设备的文件路径
            /// </summary>
            public Dictionary<string, string> dicAllDevice = new Dictionary<string,string>();
            /// <summary>
            /// 所有警报输出的设备
            /// </summary>
            public Dictionary<string, CatActionResponseObj> dicAlarmDevice = new Dictionary<string,CatActionResponseObj>();
            /// <summary>
            /// 所有警报输出的场景
            /// </summary>
            public Dictionary<int, string> dicScenes = new Dictionary<int, string>();
        }

        /// <summary>
        /// 获取防区名字
        /// </summary>
        /// <param name="ZoneID"></param>
        /// <returns></returns>
        public string GetGarrisonText(int ZoneID)
        {
            if (ZoneID == 1)
            {
                return Language.StringByID(R.MyInternationalizationString.u24HourSectors);
            }
            else if (ZoneID == 2)
            {
                return Language.StringByID(R.MyInternationalizationString.uMuteSectors);
            }
            else if (ZoneID == 3)
            {
                return Language.StringByID(R.MyInternationalizationString.uInAndOutSectors);
            }
            else if (ZoneID == 4)
            {
                return Language.StringByID(R.MyInternationalizationString.uInteriorSectors);
            }
            else if (ZoneID == 5)
            {
                return Language.StringByID(R.MyInternationalizationString.uPerimeterSectors);
            }

            return string.Empty;
        }

        /// <summary>
        /// Message helpers run on the main thread, so they can be called from the async request
        /// paths; only the message type and, for tips, the extra arguments differ.
        /// </summary>
        private void ShowErrorMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl aa = new ShowMsgControl(ShowMsgType.Error, msg);
                aa.Show();
            });
        }

        private void ShowNormalMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl aa = new ShowMsgControl(ShowMsgType.Normal, msg);
                aa.Show();
            });
        }

        private void ShowTipMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl aa = new ShowMsgControl(ShowMsgType.Tip, msg, null,null, -1);
                aa.Show();
            });
        }

        /// <summary>
        /// Main key used for every device lookup in the cache; the same key is produced from
        /// address and endpoint elsewhere in this class.
        /// </summary>
        private string GetDeviceMainKeys(CommonDevice device)
        {
            return LocalDevice.Current.GetDeviceMainKeys(device);
        }

        /// <summary>
        /// Token sent with every protected request; it is read from Config on each call, never
        /// cached here.
        /// </summary>
        public string GetLoginToken()
        {
            return Config.Instance.Token;
        }
    }
}
