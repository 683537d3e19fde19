/*
 * Keeps today's security alarm records and door-lock alarm records in two lists in memory, saves
 * each list as JSON to a file named after the current yyyyMMdd date in its own directory, and
 * reads earlier days back for display. The one shared instance comes from Current. Sensor reports
 * and garrison changes become SafeguardAlarmInfo entries, and door-lock reports become
 * DeviceAlarmInfo entries. Each entry is put at the front, the list is capped and the whole list
 * is saved. When the date changes, both lists are reloaded, and when both locks are held the
 * security list is always locked before the door-lock list.
 */
using System;
using System.Collections.Generic;
using Android.Content.Res;
using System.IO;
using Shared.Common;
using Shared.Phone.UserCenter.Safety;
using ZigBee.Device;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Text;
namespace Shared.Phone.UserCenter
{
    public class RenvetoAlarmsLogic
    {
        /// <summary>
        /// Created on the first read of Current.
        /// </summary>
        private static RenvetoAlarmsLogic m_Current;
        public static RenvetoAlarmsLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoAlarmsLogic();
                }
                return m_Current;
            }
        }
        /// <summary>
        /// Today's security entries, newest first; this list is also the lock for every security
        /// list and security file operation.
        /// </summary>
        public List<SafeguardAlarmInfo> listSafetyAlarmInfo = new List<SafeguardAlarmInfo>();
        /// <summary>
        /// Today's door-lock entries, newest first; this list is also the lock for door-lock list
        /// and file operations.
        /// </summary>
        public List<DeviceAlarmInfo> listDoorLockAlarmInfo = new List<DeviceAlarmInfo>();
        /// <summary>
        /// Date string of the last save; it starts empty, so the first save reloads today's files
        /// before writing.
        /// </summary>
        String oldDeviceAlarmFile = String.Empty;
        /// <summary>
        /// 获取当前日期的警情信息
        /// </summary>
        public void RefreshAlarmInfo()
        {
            // The security lock is taken before the door-lock lock, the same order used when
            // SaveSafeguardAlarmInfo reaches here while holding the security lock.
            lock (listSafetyAlarmInfo)
            {
                lock (listDoorLockAlarmInfo)
                {
                    // Both lists are emptied first, so a null read leaves that list empty instead
                    // of holding another day's entries.
                    listSafetyAlarmInfo.Clear();
                    listDoorLockAlarmInfo.Clear();
                    // Today's file name is the date in yyyyMMdd form, the same name that the save
                    // methods write to.
                    String fileString = System.DateTime.Now.ToString("yyyyMMdd");
                    String strSafeguardAlarm = Path.Combine(DirNameResourse.SafeguardAlarmDirectory, fileString);
                    var safeAlarmBytes = RenvetoFileLogic.Current.ReadFileByteContent(strSafeguardAlarm);
                    if (safeAlarmBytes != null)
                    {
                        // The loaded entries are copied into the existing list object, so the
                        // object the save methods lock on stays the same.
                        var safeList = JsonConvert.DeserializeObject<List<SafeguardAlarmInfo>>(Encoding.UTF8.GetString(safeAlarmBytes));
                        // JSON text "null" deserializes to null, in which case the list stays
                        // empty.
                        if (safeList != null)
                        {
                            this.listSafetyAlarmInfo.AddRange(safeList);
                        }
                    }
                    // The door-lock file has the same daily name but lives in its own directory.
                    string strDoorLockAlarm = Path.Combine(DirNameResourse.DoorLockAlarmDirectory, fileString);
                    var doorLockaAlarmBytes = RenvetoFileLogic.Current.ReadFileByteContent(strDoorLockAlarm);
                    if (doorLockaAlarmBytes != null)
                    {
                        var doorList = JsonConvert.DeserializeObject<List<DeviceAlarmInfo>>(Encoding.UTF8.GetString(doorLockaAlarmBytes));
                        if (doorList != null)
                        {
                            this.listDoorLockAlarmInfo.AddRange(doorList);
                        }
                    }
                }
            }
        }

        #region 安防

        /// <summary>
        /// 保存安防的传感器的报警信息
        /// </summary>
        public bool SaveSafeguardAlarmInfo(CommonDevice device)
        {
            // A sensor that maps to no zone (-1) or gives no report info is not recorded, and
            // false is returned; true means the entry was stored and saved.
            var zoneId = RenvetoSafeguardLogic.Current.GetZoneIdByIASZone(device);
            if (zoneId == -1)
            {
                return false;
            }
            var reportInfo = GetSensorAlarmInfo(device);
            if (reportInfo == null)
            {
                return false;
            }
            lock (listSafetyAlarmInfo)
            {
                // Getting the file name can reload both lists after a date change, so it runs
                // inside the lock and before the new entry is inserted.
                var fileString = GetSafeguardAlarmFileName();
                var safeAlarm = new SafeguardAlarmInfo();
                safeAlarm.AlarmType = SafeguardAlarmType.Sensor;
                safeAlarm.ZoneId = zoneId;
                safeAlarm.DeviceAddr = device.DeviceAddr;
                safeAlarm.DeviceEpoint = device.DeviceEpoint;
                safeAlarm.DeviceName = device.DeviceName;
                safeAlarm.Time = System.DateTime.Now.ToString("HH:mm:ss");
                safeAlarm.RoomName = RenvetoRoomLogic.Current.GetRoomNameByDevice(device);
                // When the report's AlarmMsg equals String.Empty, the uAlarmFinish text is stored
                // instead; the battery and tamper texts are copied unchanged.
                safeAlarm.AlarmMsg = reportInfo.AlarmMsg != String.Empty ? reportInfo.AlarmMsg : Shared.Language.StringByID(R.MyInternationalizationString.uAlarmFinish);
                safeAlarm.BatteryMsg = reportInfo.BatteryMsg;
                safeAlarm.DemolishmentMsg = reportInfo.DemolishmenMsg;
                // The newest entry goes to index 0; when the count passes the daily maximum, only
                // the last and oldest entry is dropped. For example, a cap of 100 with 100 stored
                // gives 101 and then 100.
                listSafetyAlarmInfo.Insert(0, safeAlarm);
                if (listSafetyAlarmInfo.Count > UserCenterResourse.ResidenceOption.SafetyOnedayMaxAlarmMsgCount)
                {
                    listSafetyAlarmInfo.RemoveAt(listSafetyAlarmInfo.Count - 1);
                }
                var strPathFile = Path.Combine(DirNameResourse.SafeguardAlarmDirectory, fileString);
                // The whole list is rewritten to today's file for each new entry.
                RenvetoFileLogic.Current.SaveFileContent(strPathFile, listSafetyAlarmInfo);
                // If the safety management form is registered, it gets a new log row for this
                // device, while the security lock is still held.
                if (UserCenterResourse.DicActionForm.ContainsKey("SafetyManagementMainForm"))
                {
                    SafetyManagementMainForm actionForm = (SafetyManagementMainForm)UserCenterResourse.DicActionForm["SafetyManagementMainForm"];
                    if (actionForm != null)
                    {
                        actionForm.AddSafeguardLogPushRow(device);
                    }
                }                
                return true;
            }
        }
        /// <summary>
        /// Records a garrison mode change with the current time. None returns at once; AtHome,
        /// RemoveHome and RemoveGarrison each get their own type and message; any other mode
        /// returns without saving. appendText is added to the end of the message, and the entry is
        /// inserted, capped and saved like a sensor entry.
        /// </summary>
        public void SaveSafeguardAlarmInfo(GarrisonMode garrison,string appendText="")
        {
            if (garrison == GarrisonMode.None)
            {
                return;
            }
            lock (listSafetyAlarmInfo)
            {
                var fileString = GetSafeguardAlarmFileName();
                var safeAlarm = new SafeguardAlarmInfo();
                safeAlarm.Time = System.DateTime.Now.ToString("HH:mm:ss");
                safeAlarm.AlarmType = SafeguardAlarmType.None;
                // AtHome uses uExecuteGarrison when IsHadInternalDefenseArea is false and
                // uExecuteAtHomeGarrison otherwise.
                if (garrison == GarrisonMode.AtHome)
                {
                    safeAlarm.AlarmType = SafeguardAlarmType.AtHome;
                    //本地无内防区域
                    if (!RenvetoSafeguardLogic.Current.IsHadInternalDefenseArea())
                    {
                        safeAlarm.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uExecuteGarrison);
                    }
                    else
                    {
                        safeAlarm.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uExecuteAtHomeGarrison);
                    }                   
                }
                else if (garrison == GarrisonMode.RemoveHome)
                {
                    safeAlarm.AlarmType = SafeguardAlarmType.RemoveHome;
                    safeAlarm.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uExecuteRemoveHomeGarrison);
                }
                else if (garrison == GarrisonMode.RemoveGarrison)
                {
                    safeAlarm.AlarmType = SafeguardAlarmType.RemoveGarrison;
                    safeAlarm.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uExecuteWithdrawGarrison);
                }
                else
                {
                    // Reached for modes other than the four named ones; nothing is stored, though
                    // the file-name call above may already have reloaded the lists.
                    return;
                }
                safeAlarm.AlarmMsg = safeAlarm.AlarmMsg + appendText;
                listSafetyAlarmInfo.Insert(0, safeAlarm);
                if (listSafetyAlarmInfo.Count > UserCenterResourse.ResidenceOption.SafetyOnedayMaxAlarmMsgCount)
                {
                    listSafetyAlarmInfo.RemoveAt(listSafetyAlarmInfo.Count - 1);
                }
                var strPathFile = Path.Combine(DirNameResourse.SafeguardAlarmDirectory, fileString);
                RenvetoFileLogic.Current.SaveFileContent(strPathFile, listSafetyAlarmInfo);
            }
        }
        /// <summary>
        /// Returns today's yyyyMMdd name. When it differs from the last date seen, it first calls
        /// RefreshAlarmInfo, so the previous day's entries are replaced by today's file before any
        /// insert.
        /// </summary>
        private String GetSafeguardAlarmFileName()
        {
            string fileString = System.DateTime.Now.ToString("yyyyMMdd");
            if (fileString != oldDeviceAlarmFile)
            {
                RefreshAlarmInfo();
            }
            oldDeviceAlarmFile = fileString;
            return fileString;
        }

        /// <summary>
        ///获取所有的安防警情信息，按日期为k
        /// </summary>
        public Dictionary<String, List<SafeguardAlarmInfo>> GetSafeguardAlarmInfo()
        {
            // Reading under the security lock keeps saves, which take the same lock, from writing
            // a file while it is being read.
            lock (listSafetyAlarmInfo)
            {
                var path = DirNameResourse.SafeguardAlarmDirectory;
                var fileName = RenvetoFileLogic.Current.GetFileFromDirectory(path, true);
                // The names are yyyyMMdd dates, so a string sort orders them by day, and the loop
                // below walks back from the newest day.
                fileName.Sort();
                var dicInfo = new Dictionary<string, List<SafeguardAlarmInfo>>();
                for (int j = fileName.Count - 1; j >= 0; j--)
                {
                    var data = RenvetoFileLogic.Current.ReadFileByteContent(Path.Combine(path, fileName[j]));
                    // Each file is decoded as UTF-8 JSON into a list; a file holding JSON null is
                    // skipped.
                    List<SafeguardAlarmInfo> list = JsonConvert.DeserializeObject<List<SafeguardAlarmInfo>>(System.Text.Encoding.UTF8.GetString(data));
                    if (list != null)
                    {
                        List<SafeguardAlarmInfo> newList = new List<SafeguardAlarmInfo>();
                        for (int i = 0; i < list.Count; i++)
                        {
                            // Each day keeps at most SafetyOnedayMaxAlarmMsgCount entries from the
                            // front of its file, where the newest are stored; a cap of 50 keeps
                            // indexes 0 to 49.
                            if (i == UserCenterResourse.ResidenceOption.SafetyOnedayMaxAlarmMsgCount)//外部设置一天最大的警情信息
                            {
                                break;
                            }
                            newList.Add(list[i]);
                        }
                        // The keys are the file names, that is the dates, added newest first.
                        dicInfo[fileName[j]] = newList;
                        // Stops once SafetyMaxAlarmMsgDay days are collected; skipped files add no
                        // day and are not counted.
                        if (dicInfo.Count == UserCenterResourse.ResidenceOption.SafetyMaxAlarmMsgDay)//外部设置警情信息能显示的天数
                        {
                            break;
                        }
                    }
                }
                return dicInfo;
            }
        }

        /// <summary>
        /// //传感器上报数据信息
        /// </summary>
        public IASZoneReportInfo GetSensorAlarmInfo(ZigBee.Device.CommonDevice i_device)
        {
            // Returns null for a device that is not an IASZone, one not found in LocalDevice under
            // its main keys, or a zone without iASInfo; otherwise returns a report whose texts
            // depend on the flags below.
            if (!(i_device is IASZone))
            {
                return null;
            }
            // The stored device is looked up because IasDeviceType is read from it, while the
            // alarm flags come from the reported object.
            var key = LocalDevice.Current.GetDeviceMainKeys(i_device);
            var device = LocalDevice.Current.GetDevice(key);
            if (device == null)
            {
                return null;
            }
            IASZone iaszone = (IASZone)i_device;
            if (iaszone.iASInfo == null)
            {
                return null;
            }
            IASZoneReportInfo info = new IASZoneReportInfo();
            // Battery and Tamper flags equal to 1 add their texts whatever the sensor type.
            if (iaszone.iASInfo.Battery == 1)
            {
                info.BatteryMsg = Shared.Language.StringByID(R.MyInternationalizationString.uLowElectricityConsumption);
            }
            if (iaszone.iASInfo.Tamper == 1)
            {
                info.DemolishmenMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDeviceWasDismantled);
            }
            // IasDeviceType chooses the alarm text used when Alarm1 is 1; types not listed fall
            // through to the generic triggered text.
            if (device.IasDeviceType == 13 || device.IasDeviceType == 541)
            {
                if (iaszone.iASInfo.Alarm1 == 1)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uHadUnKnowObjectPassed);
                }
            }
            else if (device.IasDeviceType == 40)
            {
                if (iaszone.iASInfo.Alarm1 == 1)
                {
                    info.AlarmMsg =  Shared.Language.StringByID(R.MyInternationalizationString.uSmogAlarm);
                }
            }
            else if (device.IasDeviceType == 42)
            {
                if (iaszone.iASInfo.Alarm1 == 1)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uWaterLeakageDetection);
                }
            }
            else if (device.IasDeviceType == 43)
            {
                if (iaszone.iASInfo.Alarm1 == 1)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uCarbonMonoxideRevealed);
                }
            }
            else if (device.IasDeviceType == 44)
            {
                if (iaszone.iASInfo.Alarm1 == 1)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uEmergencyButtonPressdown);
                }
            }
            else if (device.IasDeviceType == 277)
            {
                if (iaszone.iASInfo.Alarm1 == 1)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uKeyFobAlarm);
                }
            }
            else if (device.IasDeviceType == 21 || device.IasDeviceType == 22)
            {
                // Types 21 and 22 are the only ones that also set a text when Alarm1 is not 1, so
                // they always produce an AlarmMsg.
                if (iaszone.iASInfo.Alarm1 == 1)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDoorOrWindowHadBeenOpen);
                }
                else
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDoorOrWindowHadClosed);
                }
            }
            else
            {
                if (iaszone.iASInfo.Alarm1 == 1)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uSensorAlarmHadTriggered);
                }
            }
          
            return info;
        }
        /// <summary>
        /// 显示传感器警情信息
        /// </summary>
        /// <returns>显示传感器警情信息</returns>
        public List<string> GetSensorListAlarmMsg(SafeguardAlarmInfo alarmInfo)
        {
            // AlarmMsg is skipped when null or empty, but the battery and tamper texts are skipped
            // only when null; the order is alarm, battery, tamper.
            List<String> listMsg = new List<string>();
            if (!String.IsNullOrEmpty(alarmInfo.AlarmMsg))
            {
                listMsg.Add(alarmInfo.AlarmMsg);
            }
            if (alarmInfo.BatteryMsg != null)
            {
                listMsg.Add(alarmInfo.BatteryMsg);
            }
            if (alarmInfo.DemolishmentMsg != null)
            {
                listMsg.Add(alarmInfo.DemolishmentMsg);
            }
            return listMsg;
        }
        #endregion    
        #region 门锁
        /// <summary>
        /// 保存安防的门锁的报警信息
        /// </summary>
        public bool SaveDoorLockAlarmInfo(JObject jobject)
        {
            // The device is found by the report's DeviceAddr and Epoint; a device that is not a
            // DoorLock, or a report with no recognised alarm, returns false without saving.
            var device = LocalDevice.Current.GetDevice(jobject.Value<string>("DeviceAddr"), jobject.Value<int>("Epoint"));
            if (!(device is ZigBee.Device.DoorLock))
            {
                return false;
            }
            var reportInfo = GetDoorLockAlarmInfo(jobject);
            if (reportInfo == null)
            {
                return false;
            }
            // The file name is fetched before taking the door-lock lock, because a date change
            // makes it reload both lists, which takes the security lock before the door-lock lock.
            var fileString = GetSafeguardAlarmFileName();
            lock (listDoorLockAlarmInfo)
            {
                // Device details, the time and the room are filled into the entry from
                // GetDoorLockAlarmInfo before it is inserted.
                reportInfo.DeviceAddr = device.DeviceAddr;
                reportInfo.DeviceEpoint = device.DeviceEpoint;
                reportInfo.DeviceName = device.DeviceName;
                reportInfo.Time = System.DateTime.Now.ToString("HH:mm:ss");
                reportInfo.RoomName = RenvetoRoomLogic.Current.GetRoomNameByDevice(device);
                listDoorLockAlarmInfo.Insert(0, reportInfo);
                // Capped by DoorLockOnedayMaxAlarmMsgCount, with one oldest entry removed per
                // insert.
                if (listDoorLockAlarmInfo.Count > UserCenterResourse.ResidenceOption.DoorLockOnedayMaxAlarmMsgCount)
                {
                    listDoorLockAlarmInfo.RemoveAt(listDoorLockAlarmInfo.Count - 1);
                }
                var strPathFile = Path.Combine(DirNameResourse.DoorLockAlarmDirectory, fileString);
                RenvetoFileLogic.Current.SaveFileContent(strPathFile, listDoorLockAlarmInfo);
                return true;
            }
        }
        /// <summary>
        ///获取所有的门锁信息，按日期为k
        /// </summary>
        public Dictionary<String, List<DeviceAlarmInfo>> GetAllDoorLockAlarmInfo()
        {
            // Same scan as GetSafeguardAlarmInfo, but over the door-lock directory with the
            // door-lock caps, DoorLockOnedayMaxAlarmMsgCount and DoorLockMaxAlarmMsgDay.
            lock (listDoorLockAlarmInfo)
            {
                var path = DirNameResourse.DoorLockAlarmDirectory;
                var fileName = RenvetoFileLogic.Current.GetFileFromDirectory(path, true);
                fileName.Sort();
                var dicInfo = new Dictionary<string, List<DeviceAlarmInfo>>();
                for (int j = fileName.Count - 1; j >= 0; j--)
                {
                    var data = RenvetoFileLogic.Current.ReadFileByteContent(Path.Combine(path, fileName[j]));
                    List<DeviceAlarmInfo> list = JsonConvert.DeserializeObject<List<DeviceAlarmInfo>>(System.Text.Encoding.UTF8.GetString(data));
                    if (list != null)
                    {
                        List<DeviceAlarmInfo> newList = new List<DeviceAlarmInfo>();
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (i == UserCenterResourse.ResidenceOption.DoorLockOnedayMaxAlarmMsgCount)//外部设置一天最大的警情信息
                            {
                                break;
                            }
                            newList.Add(list[i]);
                        }
                        dicInfo[fileName[j]] = newList;
                        if (dicInfo.Count == UserCenterResourse.ResidenceOption.DoorLockMaxAlarmMsgDay)//外部设置警情信息能显示的天数
                        {
                            break;
                        }
                    }
                }
                return dicInfo;
            }
        }
        /// <summary>
        /// //门锁上报数据信息
        /// </summary>
        public DeviceAlarmInfo GetDoorLockAlarmInfo(JObject jobject)
        {
            // The report's Data field is parsed into a DoorLockAlarmsResult, whose Clusterid and
            // AlarmCode then choose the message.
            var result = JsonConvert.DeserializeObject<DoorLockAlarmsResult>(jobject["Data"].ToString());
            DeviceAlarmInfo info = new DeviceAlarmInfo();
            //低电量报警
            if (result.Clusterid == 1)
            {
                //低电量警报
                if (result.AlarmCode == 0x10)
                {
                    // For Clusterid 1, only AlarmCode 0x10 gives a text; other codes leave
                    // AlarmMsg unset.
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uLowElectricityConsumption);
                }
            }
            //报警
            else if (result.Clusterid == 257)
            {
                // Each code under Clusterid 257 maps to one message key, though not in code order:
                // 0xDA uses Msg9, 0xDB uses Msg10 and 0xE8 uses Msg8. The codes 0xD8 to 0xDB also
                // set MsgDiv to 9000.
                if (result.AlarmCode == 0x00)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg1);
                }
                else if (result.AlarmCode == 0x01)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg2);
                }
                else if (result.AlarmCode == 0x03)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg3);
                }
                else if (result.AlarmCode == 0x04)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg4);
                }
                else if (result.AlarmCode == 0x06)
                {
                    info.AlarmMsg =Shared.Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg5);
                }
                else if (result.AlarmCode == 0xD8)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg6);
                    info.MsgDiv = 9000;
                }
                else if (result.AlarmCode == 0xD9)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg7);
                    info.MsgDiv = 9000;
                }
                else if (result.AlarmCode == 0xDA)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg9);
                    info.MsgDiv = 9000;
                }
                else if (result.AlarmCode == 0xDB)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg10);
                    info.MsgDiv = 9000;
                }
                else if (result.AlarmCode == 0xE8)
                {
                    info.AlarmMsg = Shared.Language.StringByID(R.MyInternationalizationString.uDoorLockAlarmMsg8);
                }
            }
            // A combination that matches no branch leaves AlarmMsg at its initial value; the info
            // is returned only when AlarmMsg differs from String.Empty, and null otherwise.
            if (info.AlarmMsg != String.Empty)
            {
                return info;
            }
            return null;
        }
        /// <summary>
        /// Same steps as GetSafeguardAlarmFileName, and it shares oldDeviceAlarmFile with it.
        /// </summary>
        private String GetAlarmFileName()
        {
            string fileString = System.DateTime.Now.ToString("yyyyMMdd");
            if (fileString != oldDeviceAlarmFile)
            {
                RefreshAlarmInfo();
            }
            oldDeviceAlarmFile = fileString;
            return fileString;
        }
        #endregion
    }
}
