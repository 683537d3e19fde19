/*
 * Static helpers for the logic-editing pages: picking the rooms and devices a condition or action
 * may use, mapping device types to localized category labels and icon paths, turning a logic's
 * repeat setting into button text, building the push-notification rows, and saving a logic. A type
 * string such as "condition_logic" or "action_logic" flows from GetRoomList to GetDevice, which
 * gives the allowed DeviceTypes, and then to GetDeviceUIList, which filters one room's devices.
 * Labels made by GetDeviceTypeList are later passed back into GetDeviceType and GetDeviceTypeIcon,
 * which compare them against the same localized strings. Shared state lives in other classes:
 * Common.Logic.CurrentLogic and the LogicList, LockLogicList and SoneLogicList collections, plus
 * IfString.Tag, which Push and SaveLogic both read and write. Each page opened here is added with
 * AddChidren, then HomePage.Instance.PageIndex is incremented, and only then is Show called.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Shared.Common;
using static Shared.Common.CommonPage;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using Shared.R;
using ZigBee.Device;
using Color = Android.Graphics.Color;
using Application = Shared.Application;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.Device.Logic.DoorLockLogic;
using Shared.Phone.Category;

namespace Shared.Phone.Device.Logic
{
    /// <summary>
    /// Holds no instance state; every member is static, so callers use Method.X directly, and any
    /// state it changes belongs to other classes.
    /// </summary>
    public class Method
    {
        public static int H = 1922;

        #region 获取设备所在房间名称
        /// <summary>
        /// 获取设备所在房间名称
        /// </summary>
        public static void RoomNmae(Button button, CommonDevice device)
        {
            // Writes the room name straight onto the button instead of returning it; the lookup
            // from device to room is done entirely by RenvetoRoomLogic.
            button.Text = RenvetoRoomLogic.Current.GetRoomNameByDevice(device);
        }
        #endregion

        #region 获取房间列表
        /// <summary>
        /// 获取房间列表
        /// </summary>
        /// <param name="type">动作或条件</param>
        /// <param name="floorId">楼层ID</param>
        public static List<Shared.Common.Room> GetRoomList(string type, string floorId = null)
        {
            // Each room from GetAllListRooms is tested once in a single pass, so the result keeps
            // that order and holds no duplicates.
            List<Common.Room> roomlist = new List<Common.Room>();
            List<Common.Room> listrooms = RenvetoRoomLogic.Current.GetAllListRooms();
            for (int i = 0; i < listrooms.Count; i++)
            {
                // Scene types ignore devices: a room qualifies as soon as its ListSceneId list is
                // non-empty.
                if (type == "action_logicscene" || type == "action_lockscene")
                {
                    if (listrooms[i].ListSceneId.Count != 0)
                    {
                        roomlist.Add(listrooms[i]);
                    }
                }
                else
                {
                    // For any other type, GetDevice turns the type string into allowed DeviceTypes
                    // and GetDeviceUIList applies the same per-type filtering used when the room's
                    // devices are listed later, so a room appears only if that list would not be
                    // empty. For example, with "condition_mould" a room is kept only if it holds
                    // an IASZone whose IasDeviceType is 13. An unrecognized type gives an empty
                    // type list, so no room qualifies.
                    List<DeviceType> typelist = Logic.Method.GetDevice(type);
                    List<CommonDevice> commonlist = Logic.Method.GetDeviceUIList(listrooms[i], typelist, type);

                    if (commonlist.Count != 0)
                    {
                        roomlist.Add(listrooms[i]);
                    }
                }
            }
            // The floor filter runs after the type filter; a null or empty floorId returns the
            // matching rooms of every floor.
            if (string.IsNullOrEmpty(floorId))
            {
                return roomlist;
            }
            else
            {
                return roomlist.FindAll((obj) => obj.FloorId == floorId);
            }
        }

        #endregion 

        #region 获取房间下的所有设备
        /// <summary>
        /// 获取房间下的所有设备
        /// </summary>
        /// <param name="room">选择的房间</param>
        /// <param name="type">设备的类型，condition_logic代表的是条件</param>
        public static List<CommonDevice> GetDeviceUIList(Common.Room room, List<DeviceType> deviceTypelist, string type)
        {
            List<CommonDevice> deviceUIList = new List<CommonDevice>();
            // Room entries are device IDs resolved through LocalDevice; an ID with no local device
            // is skipped rather than failing.
            foreach (string deviceId in room.ListDevice)
            {
                CommonDevice device = LocalDevice.Current.GetDevice(deviceId);
                if (device != null && deviceTypelist.Contains(device.Type))
                {
                    // Door locks need their concrete type looked up, and the IntelligentLocks_Sone
                    // kind is left out of every list built here, whatever the type string.
                    if (device.Type == DeviceType.DoorLock)
                    {
                        DeviceEnumInfo Info = LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice>() { device });
                        if (Info.ConcreteType == DeviceConcreteType.IntelligentLocks_Sone)
                        {
                            continue;
                        }
                    }
                    // For "condition_mould" an IASZone is added only when its IasDeviceType is 13
                    // and its ModelIdentifier is not the one model excluded here; devices of the
                    // other allowed types pass unchanged.
                    if (type == "condition_mould")
                    {
                        if (device.Type == DeviceType.IASZone)
                        {
                            if (device.IasDeviceType == 13 && device.ModelIdentifier != "MSPIRB-ZB.10")
                            {
                                deviceUIList.Add(device);
                            }
                        }
                        else
                        {
                            deviceUIList.Add(device);
                        }
                    }
                    else
                    {
                        // For every other type string, each device whose Type is in deviceTypelist
                        // is added.
                        deviceUIList.Add(device);
                    }
                }
            }
            return deviceUIList;
        }

        #endregion

        #region 根据设备类型整理设备种类集合
        /// <summary>
        /// 输出根据设备类型整理后的设备种类
        /// </summary>
        public static List<string> GetDeviceTypeList(List<CommonDevice> devicelist)
        {
            // Gives at most one label per category present, always in the fixed order lights,
            // curtains, AC, switch, door lock, air switch, sensor, whatever order the devices are
            // in. For example, a list holding two DimmableLights and a Thermostat gives [Lights,
            // AC]. An empty input list gives an empty result.
            List<string> deviceTypelist = new List<string>();
            deviceTypelist.Clear();
            CommonDevice device1 = devicelist.Find(device => device.Type == DeviceType.DimmableLight || device.Type == DeviceType.OnOffOutput || device.Type == DeviceType.ColorTemperatureLight);
            if (device1 != null)
            {
                deviceTypelist.Add(Language.StringByID(R.MyInternationalizationString.Lights));
            }
            CommonDevice device2 = devicelist.Find(device => device.Type == DeviceType.WindowCoveringDevice);
            if (device2 != null)
            {
                deviceTypelist.Add(Language.StringByID(R.MyInternationalizationString.Curtains));
            }
            CommonDevice device3 = devicelist.Find(device => device.Type == DeviceType.Thermostat);
            if (device3 != null)
            {
                deviceTypelist.Add(Language.StringByID(R.MyInternationalizationString.AC));
            }
            CommonDevice device4 = devicelist.Find(device => device.Type == DeviceType.OnOffSwitch);
            if (device4 != null)
            {
                deviceTypelist.Add(Language.StringByID(R.MyInternationalizationString.OnOffSwitch));
            }
            CommonDevice device5 = devicelist.Find(device => device.Type == DeviceType.DoorLock);
            if (device5 != null)
            {
                deviceTypelist.Add(Language.StringByID(R.MyInternationalizationString.doorLock));
            }
            CommonDevice device7 = devicelist.Find(device => device.Type == DeviceType.AirSwitch);
            if (device7 != null)
            {
                deviceTypelist.Add(Language.StringByID(R.MyInternationalizationString.Airswitch));
            }
            // IASZone and TemperatureSensor devices share the single sensor label, so
            // GetDeviceType maps that label back to both types.
            CommonDevice device6 = devicelist.Find(device => device.Type == DeviceType.IASZone || device.Type == DeviceType.TemperatureSensor);
            if (device6 != null)
            {
                deviceTypelist.Add(Language.StringByID(R.MyInternationalizationString.sensor));
            }
            return deviceTypelist;
        }
        #endregion

        #region 整理设备类型
        /// <summary>
        /// 整理设备类型
        /// </summary>
        public static List<DeviceType> GetDeviceType(string devicetype)
        {
            // Reverses GetDeviceTypeList: the label is compared with Language.StringByID text, so
            // it must have been produced under the same language setting. A label that matches
            // none of the branches gives an empty list.
            List<DeviceType> typelist = new List<DeviceType>();
            typelist.Clear();
            // Lights expands to the same three types that GetDeviceTypeList groups under the
            // Lights label.
            if (devicetype == Language.StringByID(R.MyInternationalizationString.Lights))
            {
                typelist.Add(DeviceType.OnOffOutput);
                typelist.Add(DeviceType.DimmableLight);
                typelist.Add(DeviceType.ColorTemperatureLight);
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.Curtains))
            {
                typelist.Add(DeviceType.WindowCoveringDevice);
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.OnOffSwitch))
            {
                typelist.Add(DeviceType.OnOffSwitch);
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.sensor))
            {
                typelist.Add(DeviceType.IASZone);
                typelist.Add(DeviceType.TemperatureSensor);
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.doorLock))
            {
                typelist.Add(DeviceType.DoorLock);
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.Curtains))
            {
                typelist.Add(DeviceType.WindowCoveringDevice);
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.AC))
            {
                typelist.Add(DeviceType.Thermostat);
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.Airswitch))
            {
                typelist.Add(DeviceType.AirSwitch);
            }
            return typelist;
        }
        #endregion

        #region 获取一级设备分类icon
        /// <summary>
        /// 获取一级设备分类icon
        /// </summary>
        public static string GetDeviceTypeIcon(string devicetype)
        {
            // Maps a category label from GetDeviceTypeList to its selected-state image path; an
            // unrecognized label returns an empty string.
            string image = "";
            if (devicetype == Language.StringByID(R.MyInternationalizationString.OnOffSwitch))
            {
                image = "ZigeeLogic/selectedpanel.png";
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.sensor))
            {
                image = "ZigeeLogic/selectedsenor.png";
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.doorLock))
            {
                image = "ZigeeLogic/selecteddoorlock.png";
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.Lights))
            {
                image = "ZigeeLogic/selectedlight.png";
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.Curtains))
            {
                image = "ZigeeLogic/selectedcurtain.png";
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.AC))
            {
                image = "ZigeeLogic/selectedac.png";
            }
            else if (devicetype == Language.StringByID(R.MyInternationalizationString.Airswitch))
            {
                image = "ZigeeLogic/selectedairswitch.png";
            }
            return image;
        }
        #endregion

        #region 获取二级设备分类icon
        /// <summary>
        /// Always assigns both image paths to the button; device types not handled below end with
        /// empty strings, which overwrite any images the button had before.
        /// </summary>
        public static void GetDeviceIcon(CommonDevice device,Button button)
        {
            string unSelectedImagePath = "";
            string SelectedImagePath = "";
            switch (device.Type)
            {
                case DeviceType.OnOffOutput:
                    unSelectedImagePath = "ZigeeLogic/light.png";
                    SelectedImagePath = "ZigeeLogic/selectedlight.png";
                    break;
                case DeviceType.IASZone:
                    // Only an IASZone whose DeviceID is 1026 gets an icon; any other DeviceID
                    // leaves both paths empty. The file name is built from IasDeviceType, so
                    // IasDeviceType 13 gives "ZigeeLogic/sensor13.png" and
                    // "ZigeeLogic/selectedsensor13.png", while the one model checked here uses the
                    // fixed number 541 in place of its IasDeviceType.
                    IASZone zone = device as IASZone;
                    if (zone.DeviceID == 1026)
                    {
                        if (device.ModelIdentifier == "MSPIRB-ZB.10")
                        {
                            unSelectedImagePath = string.Format("ZigeeLogic/sensor{0}.png", 541);
                            SelectedImagePath = string.Format("ZigeeLogic/selectedsensor{0}.png", 541);
                        }
                        else
                        {
                            unSelectedImagePath = string.Format("ZigeeLogic/sensor{0}.png", zone.IasDeviceType);
                            SelectedImagePath = string.Format("ZigeeLogic/selectedsensor{0}.png", zone.IasDeviceType);
                        }
                    }
                    break;
                case DeviceType.TemperatureSensor:
                    // The air quality concrete type is checked first. Any other temperature-sensor
                    // device is split by SensorDiv: 1 selects the temperature icons and every
                    // other value the humidity icons.
                    DeviceEnumInfo Info = LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice>() { device });
                    if (Info.ConcreteType == DeviceConcreteType.AirQualitySensor)
                    {
                        unSelectedImagePath = "ZigeeLogic/airquality.png";
                        SelectedImagePath = "ZigeeLogic/airqualityselected.png";
                    }
                    else
                    {
                        ZigBee.Device.TemperatureSensor TSensor = device as ZigBee.Device.TemperatureSensor;
                        if (TSensor.SensorDiv == 1)
                        {
                            unSelectedImagePath = "ZigeeLogic/temperature.png";
                            SelectedImagePath = "ZigeeLogic/selectedtemperature.png";
                        }
                        else
                        {
                            unSelectedImagePath = "ZigeeLogic/humidity.png";
                            SelectedImagePath = "ZigeeLogic/selectedhumidity.png";
                        }
                    }
                    break;
                case DeviceType.OnOffSwitch:
                    unSelectedImagePath = "ZigeeLogic/panel.png";
                    SelectedImagePath = "ZigeeLogic/selectedpanel.png";
                    break;
                case DeviceType.DoorLock:
                    unSelectedImagePath = "ZigeeLogic/doorlock.png";
                    SelectedImagePath = "ZigeeLogic/selecteddoorlock.png";
                    break;
                case DeviceType.DimmableLight:
                    unSelectedImagePath = "ZigeeLogic/dimmableLight.png";
                    SelectedImagePath = "ZigeeLogic/selecteddimmableLight.png";
                    break;
                case DeviceType.WindowCoveringDevice:
                    unSelectedImagePath = "ZigeeLogic/curtain.png";
                    SelectedImagePath = "ZigeeLogic/selectedcurtain.png";
                    break;
                case DeviceType.Thermostat:
                    unSelectedImagePath = "ZigeeLogic/ac.png";
                    SelectedImagePath = "ZigeeLogic/selectedac.png";
                    break;
                case DeviceType.AirSwitch:
                    unSelectedImagePath = "ZigeeLogic/airswitch.png";
                    SelectedImagePath = "ZigeeLogic/selectedairswitch.png";
                    break;
                case DeviceType.ColorTemperatureLight:
                    unSelectedImagePath = "ZigeeLogic/nightLight.png";
                    SelectedImagePath = "ZigeeLogic/nightLightSelected.png";
                    break;
                default:
                    break;
            }
            // Assigned after the switch, so every path, including default, updates both images
            // together.
            button.UnSelectedImagePath = unSelectedImagePath;
            button.SelectedImagePath = SelectedImagePath;
        }
        #endregion

        #region 返回设备类型集合
        /// <summary>
        /// Maps a logic type string to the DeviceTypes that may be chosen for it. "action_logic"
        /// and "action_lockaction" share one list. Any other string, including the scene types,
        /// gives an empty list, which is why GetRoomList handles scene types before it calls this.
        /// </summary>
        public static List<DeviceType> GetDevice(string type)
        {
            List<DeviceType> typelist = new List<DeviceType>();
            typelist.Clear();
            switch (type)
            {
                // Condition lists include IASZone, OnOffSwitch, DoorLock and TemperatureSensor,
                // none of which appear in the action list; OnOffOutput is the only type that
                // appears in both.
                case "condition_logic":
                    typelist.Add(DeviceType.IASZone);
                    typelist.Add(DeviceType.OnOffSwitch);
                    typelist.Add(DeviceType.OnOffOutput);
                    typelist.Add(DeviceType.DoorLock);
                    typelist.Add(DeviceType.TemperatureSensor);
                    break;
                case "action_logic":
                case "action_lockaction":
                    typelist.Add(DeviceType.OnOffOutput);
                    typelist.Add(DeviceType.DimmableLight);
                    typelist.Add(DeviceType.WindowCoveringDevice);
                    typelist.Add(DeviceType.Thermostat);
                    typelist.Add(DeviceType.AirSwitch);
                    typelist.Add(DeviceType.ColorTemperatureLight);
                    break;
                case "condition_mould":
                    typelist.Add(DeviceType.IASZone);
                    break;
                case "action_mould":
                    typelist.Add(DeviceType.OnOffOutput);
                    break;
                default:
                    break;
            }
            return typelist;
        }
        #endregion

        #region 修改周日期判断
        /// <summary>
        /// Sets the button text from TimeAttribute.Repeat; any Repeat value other than 0, 2, 3, 4
        /// or 5 leaves the text as it was.
        /// </summary>
        public static void UpdateWeek(Button button,Common.Logic currentLogic)
        {
            int repset = currentLogic.TimeAttribute.Repeat;
            switch (repset)
            {
                case 0:
                    button.Text = Language.StringByID(R.MyInternationalizationString.executeonce);
                    break;
                case 2:
                    button.Text = Language.StringByID(R.MyInternationalizationString.everyday);
                    break;
                case 3:
                    string binaryStr = "";
                    string selectMonStrList = "";
                    // MonthDate is a day bitmask. Convert.ToString with base 2 gives the highest
                    // bit first, so the string is padded to 32 digits and reversed, putting bit i
                    // at position i, which stands for day i+1. For example, MonthDate 5 is "101"
                    // and reverses to "1010…", giving "1,3" between the monthly and day strings.
                    string str = Convert.ToString(currentLogic.TimeAttribute.MonthDate, 2);
                    string str1 = str.Insert(0, new string('0', 32 - str.Length));
                    for (int i = 31; i >= 0; i--)
                    {
                        binaryStr += str1.Substring(i, 1);
                    }
                    for (int i = 0; i < binaryStr.Length; i++)
                    {
                        string binaryStr1 = binaryStr.Substring(i, 1);
                        if (binaryStr1 == "1")
                        {
                            selectMonStrList += (i + 1).ToString() + ",";
                        }
                    }
                    button.Text = Language.StringByID(R.MyInternationalizationString.monthly) + selectMonStrList.TrimEnd(',') + Language.StringByID(R.MyInternationalizationString.day);
                    break;
                case 4:
                    // SelectMonDate index i stands for month i+1, and its value is that month's
                    // day bitmask; months whose value is 0 are left out of the dictionary.
                    Dictionary<int, int> selectMonDateDic = new Dictionary<int, int>();
                    if (currentLogic.TimeAttribute.SelectMonDate.Count != 0)
                    {
                        for (int i = 0; i < currentLogic.TimeAttribute.SelectMonDate.Count; i++)
                        {
                            int newselectMonDate = currentLogic.TimeAttribute.SelectMonDate[i];
                            if (newselectMonDate != 0)
                            {
                                selectMonDateDic.Add(i + 1, newselectMonDate);
                            }
                        }
                    }
                    string binaryStr2 = "";
                    string strdate2 = "";
                    // With exactly one month, the lowest set bit gives the start day and the
                    // highest set bit gives the last day. For example, month 3 with value 6 (bits
                    // 1 and 2) shows "03/02-03/03", while value 4 shows only "03/03". The break
                    // after the loop ends the whole case.
                    if (selectMonDateDic.Count != 0 && selectMonDateDic.Count == 1)
                    {
                        int startday2 = 0;
                        int lastday2 = 0;
                        foreach (var selectMonDateDicItem in selectMonDateDic)
                        {
                            int key = selectMonDateDicItem.Key;
                            int value = selectMonDateDicItem.Value;
                            string monthStr = Convert.ToString(value, 2);
                            string monthStr1 = monthStr.Insert(0, new string('0', 32 - monthStr.Length));
                            for (int i = 31; i >= 0; i--)
                            {
                                binaryStr2 += monthStr1.Substring(i, 1);
                            }

                            for (int i = 0; i < binaryStr2.Length; i++)
                            {
                                string strday2 = binaryStr2.Substring(i, 1);
                                if (strday2 == "1")
                                {
                                    startday2 = i + 1;
                                    break;
                                }
                            }
                            for (int i = 0; i < binaryStr2.Length; i++)
                            {
                                string strday2 = binaryStr2.Substring(i, 1);

                                if (strday2 == "1")
                                {
                                    lastday2 = i + 1;
                                }
                            }
                            if (key.ToString().Length < 2)
                            {
                                strdate2 = "0" + key.ToString();
                            }
                            else
                            {
                                strdate2 = key.ToString();
                            }
                            if (startday2 == lastday2)
                            {
                                button.Text = Language.StringByID(R.MyInternationalizationString.everyyear) + strdate2 + "/" + (startday2.ToString().Length < 2 ? "0" + startday2.ToString() : startday2.ToString());
                            }
                            else
                            {
                                button.Text = Language.StringByID(R.MyInternationalizationString.everyyear) + strdate2 + "/" + (startday2.ToString().Length < 2 ? "0" + startday2.ToString() : startday2.ToString()) + "-" + strdate2 + "/" + (lastday2.ToString().Length < 2 ? "0" + lastday2.ToString() : lastday2.ToString());
                            }
                        }
                        break;
                    }
                    // With several months, the first entry visited gives the start date and the
                    // last entry visited gives the end date; months in between only affect the
                    // count. For example, month 1 with only bit 4 set and month 4 with only bit 19
                    // set give "01/05-04/20". If no month has a non-zero value, the loop does not
                    // run and only the every-year string is shown.
                    int num3 = 0;
                    string strYear2 = "";
                    foreach (var selectMonDateDicItem in selectMonDateDic)
                    {
                        string binaryStr3 = "";
                        string strdate3 = "";
                        int startday3 = 0;
                        int lastday3 = 0;
                        int key = selectMonDateDicItem.Key;
                        int value = selectMonDateDicItem.Value;
                        string monthStr = Convert.ToString(value, 2);
                        string monthStr1 = monthStr.Insert(0, new string('0', 32 - monthStr.Length));
                        for (int i = 31; i >= 0; i--)
                        {
                            binaryStr3 += monthStr1.Substring(i, 1);
                        }
                        if (key.ToString().Length < 2)
                        {
                            strdate3 = "0" + key.ToString();
                        }
                        else
                        {
                            strdate3 = key.ToString();
                        }
                        if (num3 == 0)
                        {
                            for (int i = 0; i < binaryStr3.Length; i++)
                            {
                                string strday2 = binaryStr3.Substring(i, 1);
                                if (strday2 == "1")
                                {
                                    startday3 = i + 1;
                                    break;
                                }
                            }
                            strYear2 = strYear2 + strdate3 + "/" + (startday3.ToString().Length < 2 ? "0" + startday3.ToString() : startday3.ToString()) + "-";
                        }
                        if (num3 == selectMonDateDic.Count - 1)
                        {
                            for (int i = 0; i < binaryStr3.Length; i++)
                            {
                                string strday2 = binaryStr3.Substring(i, 1);
                                if (strday2 == "1")
                                {
                                    lastday3 = i + 1;
                                }
                            }
                            strYear2 = strYear2 + strdate3 + "/" + (lastday3.ToString().Length < 2 ? "0" + lastday3.ToString() : lastday3.ToString());
                        }
                        num3++;
                    }
                    button.Text = Language.StringByID(R.MyInternationalizationString.everyyear) + strYear2;
                    break;
                case 5:
                    string BinaryStr = "";
                    string weekellStr = "";
                    string week = Language.StringByID(R.MyInternationalizationString.week1);
                    List<int> weeks = new List<int>();
                    weeks.Clear();
                    // WeekDay is padded to 8 binary digits and reversed, so bit 0 maps to mon1 and
                    // on through bit 6 to sun1; bit 7 has no label. WeekDay must fit in 8 bits,
                    // since a longer binary string makes the padding count negative and new string
                    // does not accept that. For example, WeekDay 5 selects bits 0 and 2, which are
                    // Monday and Wednesday.
                    string str2 = Convert.ToString(currentLogic.TimeAttribute.WeekDay, 2);
                    string str3 = str2.Insert(0, new string('0', 8 - str2.Length));
                    for (int i = 7; i >= 0; i--)
                    {
                        BinaryStr += str3.Substring(i, 1);
                    }
                    for (int i = 0; i < BinaryStr.Length; i++)
                    {
                        string BinaryStr1 = BinaryStr.Substring(i, 1);
                        if (BinaryStr1 == "1")
                        {
                            weeks.Add(i + 1);
                            switch (i + 1)
                            {
                                case 1:
                                    weekellStr = weekellStr + week + Language.StringByID(R.MyInternationalizationString.mon1) + ",";
                                    break;
                                case 2:
                                    weekellStr = weekellStr + week + Language.StringByID(R.MyInternationalizationString.tue1) + ",";
                                    break;
                                case 3:
                                    weekellStr = weekellStr + week + Language.StringByID(R.MyInternationalizationString.wed1) + ",";
                                    break;
                                case 4:
                                    weekellStr = weekellStr + week + Language.StringByID(R.MyInternationalizationString.thu1) + ",";
                                    break;
                                case 5:
                                    weekellStr = weekellStr + week + Language.StringByID(R.MyInternationalizationString.frl1) + ",";
                                    break;
                                case 6:
                                    weekellStr = weekellStr + week + Language.StringByID(R.MyInternationalizationString.sat1) + ",";
                                    break;
                                case 7:
                                    weekellStr = weekellStr + week + Language.StringByID(R.MyInternationalizationString.sun1) + ",";
                                    break;
                            }
                        }
                    }
                    // Each label was added with the week prefix; Replace removes every prefix and
                    // a single one is put back at the front, so the result reads week +
                    // "mon1,wed1". When no day bit is set, only the week string is shown.
                    button.Text = week + weekellStr.Replace(week, "").TrimEnd(',');
                    break;
            }
        }
        #endregion

        #region 通过设备地址获取设备信息
        /// <summary>
        /// 通过设备地址获取设备信息
        /// </summary>
        /// <param name="DeviceAddr">设备地址</param>
        /// <param name="Epoint">端点号</param>
        /// <returns></returns>
        public static CommonDevice GetCommonDevice(string DeviceAddr, string Epoint)
        {

            // Searches Common.Logic.LogicDviceList, not LocalDevice, matching the address and
            // comparing the endpoint as text. It never returns null: when nothing matches it
            // returns a new CommonDevice with default fields, so callers must check those fields
            // instead of checking for null.
            CommonDevice commonDevice = Common.Logic.LogicDviceList.Find((obj) => obj.DeviceAddr == DeviceAddr && obj.DeviceEpoint.ToString() == Epoint);
            if (commonDevice == null)
            {
                commonDevice = new CommonDevice();
            }
            return commonDevice;
        }
        #endregion

        #region Push
        /// <summary>
        /// Push
        /// </summary>
        public static void Push(VerticalScrolViewLayout middle)
        {
            // Builds two rows: a switch row and a custom-text row below it. The custom-text row is
            // shown by setting its height to 160 when pushing is on and hidden with height 0 when
            // it is off.
            Addview pushview = new Addview();
            pushview.switchBtn.Visible = true;
            pushview.titleBtn.TextID = MyInternationalizationString.pushswitch;
            middle.AddChidren(pushview.AddDeviceView());
            Addview custompushview = new Addview();
            custompushview.iconBtn.Visible = true;
            custompushview.iconBtn.UnSelectedImagePath = "ZigeeLogic/next.png";
            custompushview.titleBtn.TextID = MyInternationalizationString.custompush;
            custompushview.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
            middle.AddChidren(custompushview.AddDeviceView());
            // One handler is attached to both the row frame and its click button, so tapping
            // anywhere on the row opens the CustomText page.
            EventHandler<MouseEventArgs> mouseEven = (sender, e) =>
            {
                CustomText customText = new CustomText();
                HomePage.Instance.AddChidren(customText);
                HomePage.Instance.PageIndex++;
                customText.Show();
            };
            custompushview.frameLayout.MouseUpEventHandler += mouseEven;
            custompushview.clickBtn.MouseUpEventHandler += mouseEven;
            // Toggling flips the switch and copies the new state into IfString.Tag and
            // CurrentLogic.LogicIsCustomPushText (1 for on, 0 for off). Send.Zj is called only for
            // a home that is not virtual.
            pushview.clickBtn.MouseUpEventHandler += (sender1, e1) =>
            {
                pushview.switchBtn.IsSelected = !pushview.switchBtn.IsSelected;
                if (pushview.switchBtn.IsSelected)
                {
                    IfString.Tag = true;
                    custompushview.frameLayout.Height = Application.GetRealHeight(160);
                    Common.Logic.CurrentLogic.LogicIsCustomPushText = 1;
                    pushview.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicRowLayoutLineColor;
                }
                else
                {
                    IfString.Tag = false;
                    custompushview.frameLayout.Height = Application.GetRealHeight(0);
                    Common.Logic.CurrentLogic.LogicIsCustomPushText = 0;
                    pushview.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
                }
                if (!Config.Instance.Home.IsVirtually)
                {
                    Send.Zj(IfString.Tag, Common.Logic.CurrentLogic);
                }
            };
            // The starting state comes from LogicIsCustomPushText: 0 means off and any other value
            // means on. This setup only syncs IfString.Tag and the UI and does not call Send.Zj.
            if (Common.Logic.CurrentLogic.LogicIsCustomPushText == 0)
            {
                IfString.Tag = false;
                pushview.switchBtn.IsSelected = false;
                custompushview.frameLayout.Height = Application.GetRealHeight(0);
                pushview.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
            }
            else
            {
                IfString.Tag = true;
                pushview.switchBtn.IsSelected = true;
                custompushview.frameLayout.Height = Application.GetRealHeight(160);
                pushview.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicRowLayoutLineColor;
            }
        }
        #endregion

        #region 保存一键联动
        public static async void SaveLogic(string if_logic, string name, bool tag, Common.Logic CurrentLogic)
        {
            // A logic needs at least one condition, at least one action and a name. Otherwise a
            // message is shown and the method returns before the loading indicator starts or any
            // list changes.
            if (CurrentLogic.Conditions.Count == 0 || CurrentLogic.Actions.Count == 0)
            {
                ShowMsgControl showMsgControl = new ShowMsgControl(ShowMsgType.Normal, Language.StringByID(MyInternationalizationString.addnull),
                    Language.StringByID(MyInternationalizationString.confrim), null);
                showMsgControl.Show();
                return;
            }

            if (string.IsNullOrEmpty(name))
            {
                ShowMsgControl showMsgControl = new ShowMsgControl(ShowMsgType.Normal, Language.StringByID(MyInternationalizationString.PleaseEnterLogicName),
               Language.StringByID(MyInternationalizationString.confrim), null);
                showMsgControl.Show();
                return;
            }

            CurrentLogic.LogicName = name;
            bool succeed = false;
            Common.CommonPage.Loading.Start();
            // A virtual home gets its IDs locally. An empty list gives ID 1 and the logic is
            // added; the replace loop below then finds that same entry and puts it back at the
            // same index. An ID of 0 takes the smallest free ID from 1 to 49, for example 3 when
            // IDs 1, 2 and 4 are taken, and nothing is added when all of them are in use. A
            // non-zero ID replaces the entry with the same ID at its index, and changes nothing if
            // no entry has that ID.
            if (Config.Instance.Home.IsVirtually)
            {
                if (Common.Logic.LogicList.Count == 0)
                {
                    CurrentLogic.LogicId = 1;
                    Common.Logic.LogicList.Add(CurrentLogic);
                }

                if (CurrentLogic.LogicId == 0)
                {
                    for (int i = 1; i < 50; i++)
                    {
                        if (Common.Logic.LogicList.Find((obj) => obj.LogicId == i) == null)
                        {
                            CurrentLogic.LogicId = i;
                            Common.Logic.LogicList.Add(CurrentLogic);
                            break;
                        }
                    }
                }
                else
                {
                    for (int k = 0; k < Common.Logic.LogicList.Count; k++)
                    {
                        if (CurrentLogic.LogicId == Common.Logic.LogicList[k].LogicId)
                        {
                            Common.Logic.LogicList.RemoveAt(k);
                            Common.Logic.LogicList.Insert(k, CurrentLogic);
                            break;
                        }
                    }
                }

            }
            else
            {
                // A new logic (ID 0) is sent and its reply awaited; only a non-null reply with a
                // non-zero ID is accepted. The logic then takes that ID and is added to lists by
                // if_logic, where _SoneLogic goes into both LogicList and SoneLogicList. On
                // failure CurrentLogic keeps ID 0, stays out of every list, and the page below
                // still closes.
                if (CurrentLogic.LogicId == 0)
                {
                    Common.Logic Logic1 = await Send.AddModifyLogic(CurrentLogic);
                    if (Logic1 != null && Logic1.LogicId != 0)
                    {
                        succeed = true;
                        CurrentLogic.LogicId = Logic1.LogicId;
                        if (IfString._Logic == if_logic || IfString._SoneLogic == if_logic)
                        {
                            Common.Logic.LogicList.Add(CurrentLogic);
                        }
                        if (IfString._LockLogic== if_logic)
                        {
                            Common.Logic.LockLogicList.Add(CurrentLogic);
                        }
                        if (IfString._SoneLogic == if_logic)
                        {
                            Common.Logic.SoneLogicList.Add(CurrentLogic);
                        }
                      
                        // Send.Zj is called only after the logic has its assigned ID.
                        if (tag)
                        {
                            Send.Zj(tag, CurrentLogic);
                        }
                    }
                }
                else
                {
                    // An existing logic is sent for modification and the method carries on without
                    // waiting for the reply.
                    Send.AddModifyLogic(CurrentLogic);
                    succeed = true;
                }
            }
            // Once validation has passed, the loading indicator is hidden and the "Logic"-tagged
            // views are removed whether or not the save succeeded.
            Common.CommonPage.Loading.Hide();
            HomePage.Instance.RemoveViewByTag("Logic");
            if (IfString._Logic == if_logic)
            {
                // This checks the static Common.Logic.CurrentLogic, not the CurrentLogic
                // parameter. If that logic has a condition of Type "7", location is started when
                // Send.If_Exist is "0". If it does not, the service stays on only while some logic
                // in LogicList has such a condition, and is stopped when none does and If_Exist is
                // "1". The file named HomeId + "_GPS_File" stores "1" or "0" to match the service
                // state.
                var result1 = Common.Logic.CurrentLogic.Conditions.Find((obj) => obj["Type"] == "7");
                if (result1 == null)
                {
                    bool isHasGps = false;
                    for (int i = 0; i < Common.Logic.LogicList.Count; i++)
                    {
                        Common.Logic logic = Common.Logic.LogicList[i];
                        var result = logic.Conditions.Find((obj) => obj["Type"] == "7");
                        if (result != null)
                        {
                            isHasGps = true;
                            break;
                        }
                    }
                    if (isHasGps)
                    {
                        if (Send.If_Exist == "0")
                        {
                            #region 开启手机定位
                            Application.StartGPSLocationService();
                            Send.SaveLocalFile(Config.Instance.HomeId + "_GPS_File", "1");
                            #endregion
                        }
                    }
                    else
                    {
                        if (Send.If_Exist == "1")
                        {
                            #region 关闭手机定位
                            Application.StopGPSLocationService();
                            Send.SaveLocalFile(Config.Instance.HomeId + "_GPS_File", "0");
                            #endregion
                        }
                    }
                }
                else
                {
                    if (Send.If_Exist == "0")
                    {
                        #region 开启手机定位
                        Application.StartGPSLocationService();
                        Send.SaveLocalFile(Config.Instance.HomeId + "_GPS_File", "1");
                        #endregion
                    }
                }

                // The category page is refreshed only if an instance exists.
                Shared.Phone.Category.CategoryMainForm.instance?.RefreshBodyView();

            }
            else if (IfString._LockLogic == if_logic)
            {
                // The old lock list page is removed and a new LockLogicList is pushed in its
                // place, so the list shown reflects LockLogicList after the save.
                HomePage.Instance.RemoveViewByTag("LockListView");
                LockLogicList lockLogicList = new LockLogicList();
                HomePage.Instance.AddChidren(lockLogicList);
                HomePage.Instance.PageIndex++;
                lockLogicList.Show();
            }
            else if (IfString._SoneLogic == if_logic)
            {
                // Sone logics refresh the list view only when one is currently open; otherwise
                // nothing is shown.
                SoneLogicList.soneLogicList?.RefreshView();
            }
        }
        #endregion

        #region 跳转界面
        /// <summary>
        /// Pushes a DeviceTarget page and passes both strings straight to its Show, following the
        /// same AddChidren, PageIndex++, Show order as the other pages opened in this class.
        /// </summary>
        public static void View(string str1,string str2)
        {
            DeviceTarget deviceTarget = new DeviceTarget();
            HomePage.Instance.AddChidren(deviceTarget);
            HomePage.Instance.PageIndex++;
            deviceTarget.Show(str1,str2);
        }
        #endregion

    }
}
