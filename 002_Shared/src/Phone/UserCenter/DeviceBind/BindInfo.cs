/*
 * Filters the home's rooms and devices for the device-binding screens. For each BindType it
 * decides which devices may be bound and which rooms contain at least one of them. Floor helpers
 * read the floor dictionary from RenvetoRoomLogic.Current. Device filters resolve device IDs
 * through LocalDevice.Current and test Type, ZigbeeType, Zigbee cluster lists and the concrete
 * type reported by GetMyDeviceEnumInfo. The checkReal helpers reject endpoints that only resemble
 * the wanted kind. The same per-type rules are applied to one room, to a list of rooms and to
 * devices in no room. CheckPanelKeyFunctionLevel3 reads a panel key's function codes in three
 * levels, caches each level on the key, and turns them into a dictionary of named features.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using ZigBee;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DeviceBind
{
    /// <summary>
    /// Contains only static helpers and the BindType enum and keeps no state of its own. Every
    /// result is computed fresh from RenvetoRoomLogic.Current, LocalDevice.Current and
    /// Config.Instance, so repeated calls reflect the current home data.
    /// </summary>
    public class BindInfo
    {
        //得到第一个楼层的名称
        public static string GetCurrentKeyAllRoomList()
        {
            // GetFloorSortList maps floor ID to floor name. The loop returns the value of
            // whichever key the dictionary enumerates first, so an empty dictionary falls through
            // to null. The result is the same as GetCurrentSelectFloorIdName.
            var floorSortDict = RenvetoRoomLogic.Current.GetFloorSortList();
            foreach (var item in floorSortDict.Keys)
            {
                return (floorSortDict[item]);
            }

            return null;
        }

        //得到当前楼层Id
        public static string GetCurrentSelectFloorId()
        {
            // Returns the first key the floor dictionary enumerates, which is a floor ID. It does
            // not read any stored selection, and it returns null when the home has no floors.
            var floorSortDict = RenvetoRoomLogic.Current.GetFloorSortList();
            foreach (var item in floorSortDict.Keys)
            {
                return item;
            }

            return null;
        }

        //得到当前楼层名称
        public static string GetCurrentSelectFloorIdName()
        {
            // Uses the same lookup as GetCurrentSelectFloorId but returns the name paired with
            // that first key, or null when there are no floors.
            var floorSortDict = RenvetoRoomLogic.Current.GetFloorSortList();
            foreach (var item in floorSortDict.Keys)
            {
                return floorSortDict[item];
            }

            return null;
        }

        //根据楼层Id得到楼层名称
        public static string GetBindTargetsFloorIdName(string curFllodID)
        {
            // Scans the keys one by one for an exact, case-sensitive match with curFllodID. An
            // unknown ID, an empty ID or a null ID all give null.
            var floorSortDict = RenvetoRoomLogic.Current.GetFloorSortList();
            foreach (var item in floorSortDict.Keys)
            {
                if (curFllodID == item)
                {
                    return floorSortDict[item];
                }
            }

            return null;
        }

        //得到当前房间支持的设备列表
        public static List<CommonDevice> GetCurRoomSupportDeviceList(List<CommonDevice> currentRoomSupportBindDeviceList, Room curRoom, BindType curDeviceBindType)
        {
            // The caller's list is emptied here, but the result is built in a separate list and
            // returned, so callers must use the return value rather than the argument.
            currentRoomSupportBindDeviceList.Clear();
            var currentDeviceList = new List<CommonDevice>();

            // Each BindType applies its own filter to the room's device IDs. IDs that LocalDevice
            // cannot resolve are skipped. Fh falls into the default branch and yields an empty
            // list.
            switch (curDeviceBindType)
            {
                case BindType.FreshAir:
                    foreach (var devId in curRoom.ListDevice)
                    {
                        var dev = LocalDevice.Current.GetDevice(devId);
                        // checkRealFreshAirDevice rejects any device with output cluster 0x0202
                        // (Zigbee Fan Control). Only devices of Type FreshAir that lack that
                        // output cluster are kept.
                        if (dev != null && checkRealFreshAirDevice(dev))
                        {
                            if (dev.Type == DeviceType.FreshAir)
                            {
                                currentDeviceList.Add(dev);
                            }
                        }
                    }
                    break;
                case BindType.Temperature:
                    // Temperature delegates entirely to GetMatchTemperatureSensorDevice.
                    // GetSupportRoomList and GetAllRoomSupportDeviceList use the same call, so
                    // changing it changes all three results.
                    currentDeviceList = GetMatchTemperatureSensorDevice(curRoom);
                    break;
                case BindType.Humidity:
                    // Humidity starts from the list returned by GetMatchHumiditySensorDevice. A
                    // second pass over the room then appends every FreshAirHumiditySensor, and
                    // that pass ignores ZigbeeType.
                    currentDeviceList = GetMatchHumiditySensorDevice(curRoom);
                    foreach (var devId in curRoom.ListDevice)
                    {
                        var dev = LocalDevice.Current.GetDevice(devId);
                        if (dev != null && dev.Type == DeviceType.FreshAirHumiditySensor)
                        {
                            currentDeviceList.Add(dev);
                        }
                    }
                    break;
                // PM accepts every PMSensor, plus TemperatureSensor endpoints whose concrete type
                // is AirQualitySensor. Unlike the temperature and humidity helpers, neither
                // ZigbeeType nor checkRealTemperatureDevice is tested here.
                case BindType.PM:
                    foreach (var devId in curRoom.ListDevice)
                    {
                        var dev = LocalDevice.Current.GetDevice(devId);
                        if (dev != null)
                        {
                            if (dev.Type == DeviceType.PMSensor)
                            {
                                currentDeviceList.Add(dev);
                            }
                            if (dev.Type == DeviceType.TemperatureSensor)
                            {
                                var devList = new List<CommonDevice>();
                                devList.Add(dev);
                                // GetMyDeviceEnumInfo takes a list, so the single device is
                                // wrapped in a one-item list to obtain its concrete type. The same
                                // wrapping recurs wherever ConcreteType is tested below.
                                var match = LocalDevice.Current.GetMyDeviceEnumInfo(devList);
                                if (match.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                {
                                    currentDeviceList.Add(dev);
                                }
                            }
                        }
                    }
                    break;
                case BindType.AC:
                    // AC keeps Thermostat devices that pass checkRealAcDevice. Those are devices
                    // with neither 0x0201 (Thermostat) nor 0x0202 (Fan Control) among their output
                    // clusters.
                    foreach (var devId in curRoom.ListDevice)
                    {
                        var dev = LocalDevice.Current.GetDevice(devId);
                        if (dev != null && dev.Type == DeviceType.Thermostat && checkRealAcDevice(dev))
                        {
                            currentDeviceList.Add(dev);
                        }
                    }
                    break;
                case BindType.CO2:
                    // CO2 uses only the air-quality half of the PM rule: TemperatureSensor
                    // endpoints whose concrete type is AirQualitySensor. Plain PMSensor devices
                    // are not accepted.
                    foreach (var devId in curRoom.ListDevice)
                    {
                        var dev = LocalDevice.Current.GetDevice(devId);
                        if (dev != null && dev.Type == DeviceType.TemperatureSensor)
                        {
                            var devList = new List<CommonDevice>();
                            devList.Add(dev);
                            var match = LocalDevice.Current.GetMyDeviceEnumInfo(devList);
                            if (match.ConcreteType == DeviceConcreteType.AirQualitySensor)
                            {
                                currentDeviceList.Add(dev);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            return currentDeviceList;
        }

        /// <summary>
        /// Collects the room's devices with ZigbeeType 1 that report temperature. These are
        /// TemperatureSensor endpoints with SensorDiv 1 that pass checkRealTemperatureDevice, and
        /// PMSensor endpoints whose input clusters include 0x0402, the Zigbee Temperature
        /// Measurement cluster. A room with no resolvable devices gives an empty list.
        /// </summary>
        public static List<CommonDevice> GetMatchTemperatureSensorDevice(Room room)
        {
            var currentDeviceList = new List<CommonDevice>();
            foreach (var devId in room.ListDevice)
            {
                var dev = LocalDevice.Current.GetDevice(devId);
                // ZigbeeType is tested before Type, so a TemperatureSensor or PMSensor with any
                // other ZigbeeType is never considered here.
                if (dev != null && dev.ZigbeeType == 1)
                {
                    if (dev.Type == DeviceType.TemperatureSensor)
                    {
                        // Assumes every device whose Type is TemperatureSensor is a
                        // TemperatureSensor instance, because SensorDiv is read directly from the
                        // result of the as cast.
                        var tempDev = dev as TemperatureSensor;
                        if (checkRealTemperatureDevice(dev) && tempDev.SensorDiv == 1)
                        {
                            currentDeviceList.Add(dev);
                        }
                    }
                    else if (dev.Type == DeviceType.PMSensor)
                    {
                        var pmDev = dev as PMSensor;
                        foreach (var inClusterObj in pmDev.InClusterList)
                        {
                            if (inClusterObj.InCluster == 0x0402)
                            {
                                currentDeviceList.Add(dev);
                            }
                        }
                    }
                }
            }
            return currentDeviceList;
        }

        /// <summary>
        /// Mirrors GetMatchTemperatureSensorDevice for humidity. TemperatureSensor endpoints that
        /// pass checkRealTemperatureDevice are taken when SensorDiv is 2 or when their concrete
        /// type is AirQualitySensor. PMSensor endpoints are taken when an input cluster is 0x0405,
        /// the Zigbee Relative Humidity Measurement cluster.
        /// </summary>
        public static List<CommonDevice> GetMatchHumiditySensorDevice(Room room)
        {
            var currentDeviceList = new List<CommonDevice>();
            foreach (var devId in room.ListDevice)
            {
                var dev = LocalDevice.Current.GetDevice(devId);
                if (dev != null && dev.ZigbeeType == 1)
                {
                    if (dev.Type == DeviceType.TemperatureSensor)
                    {
                        var tempDev = dev as TemperatureSensor;
                        if (checkRealTemperatureDevice(dev))
                        {
                            if (tempDev.SensorDiv == 2)
                            {
                                currentDeviceList.Add(dev);
                            }
                            // The AirQualitySensor test runs whatever the SensorDiv value, so
                            // air-quality endpoints count as humidity sources even when SensorDiv
                            // is not 2.
                            var devList = new List<CommonDevice>();
                            devList.Add(dev);
                            var match = LocalDevice.Current.GetMyDeviceEnumInfo(devList);
                            if (match.ConcreteType == DeviceConcreteType.AirQualitySensor)
                            {
                                currentDeviceList.Add(dev);
                            }
                        }
                    }
                    else if (dev.Type == DeviceType.PMSensor)
                    {
                        var pmDev = dev as PMSensor;
                        foreach (var inClusterObj in pmDev.InClusterList)
                        {
                            if (inClusterObj.InCluster == 0x0405)
                            {
                                currentDeviceList.Add(dev);
                            }
                        }
                    }
                }
            }
            return currentDeviceList;
        }

        //得到支持房间列表
        public static List<Room> GetSupportRoomList()
        {
            var supportRoomList = new List<Room>();
            // GetAllListRooms supplies every room. The floor check below decides whether rooms
            // that belong to a floor are offered at all.
            var allListRooms = RenvetoRoomLogic.Current.GetAllListRooms();
            // When the home has no floors, only rooms without a FloorId are offered. When floors
            // exist, every room is offered regardless of floor, and the Panel overload does the
            // floor filtering. IsLove rooms are excluded in both cases.
            if (Config.Instance.Home.FloorDics.Count == 0)
            {
                foreach (var room in allListRooms)
                {
                    if (string.IsNullOrEmpty(room.FloorId) && !room.IsLove)
                    {
                        supportRoomList.Add(room);
                    }
                }
            }
            else
            {
                foreach (var room in allListRooms)
                {
                    if (!room.IsLove)
                    {
                        supportRoomList.Add(room);
                    }
                }
            }
            return supportRoomList;
        }

        //得到过滤后有支持设备的房间列表
        public static List<Room> GetSupportRoomList(Panel curControlDev, List<Room> supportRoomList, BindType curDeviceBindType)
        {
            // Rebuilds the room list each time. Each candidate room that is not IsLove and has at
            // least one device ID is tested with the same per-BindType rule as
            // GetCurRoomSupportDeviceList.
            var currentHaveDeviceRoomList = new List<Room>();
            for (int i = 0; i < supportRoomList.Count; i++)
            {
                var room = supportRoomList[i];
                // The ListDevice count check skips empty rooms before any device lookup. A room
                // whose IDs all fail to resolve still ends with an empty match list and is
                // dropped.
                if (!room.IsLove && room.ListDevice.Count != 0)
                {
                    var currentDeviceList = new List<CommonDevice>();
                    switch (curDeviceBindType)
                    {
                        case BindType.FreshAir:
                            foreach (var devId in room.ListDevice)
                            {
                                var dev = LocalDevice.Current.GetDevice(devId);
                                if (dev != null && checkRealFreshAirDevice(dev))
                                {
                                    if (dev.Type == DeviceType.FreshAir)
                                    {
                                        currentDeviceList.Add(dev);
                                    }
                                }
                            }
                            break;
                        case BindType.Temperature:
                            currentDeviceList = GetMatchTemperatureSensorDevice(room);
                            break;
                        case BindType.Humidity:
                            currentDeviceList = GetMatchHumiditySensorDevice(room);
                            foreach (var devId in room.ListDevice)
                            {
                                var dev = LocalDevice.Current.GetDevice(devId);
                                if (dev != null && dev.Type == DeviceType.FreshAirHumiditySensor)
                                {
                                    currentDeviceList.Add(dev);
                                }
                            }
                            break;
                        case BindType.PM:
                            foreach (var devId in room.ListDevice)
                            {
                                var dev = LocalDevice.Current.GetDevice(devId);
                                if (dev != null)
                                {
                                    if (dev.Type == DeviceType.PMSensor)
                                    {
                                        currentDeviceList.Add(dev);
                                    }
                                    else if (dev.Type == DeviceType.TemperatureSensor)
                                    {
                                        var devList = new List<CommonDevice>();
                                        devList.Add(dev);
                                        var match = LocalDevice.Current.GetMyDeviceEnumInfo(devList);
                                        if (match.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                        {
                                            currentDeviceList.Add(dev);
                                        }
                                    }
                                }
                            }
                            break;
                        case BindType.AC:
                            foreach (var devId in room.ListDevice)
                            {
                                var dev = LocalDevice.Current.GetDevice(devId);
                                if (dev != null && dev.Type == DeviceType.Thermostat && checkRealAcDevice(dev))
                                {
                                    currentDeviceList.Add(dev);
                                }
                            }
                            break;
                        case BindType.CO2:
                            foreach (var devId in room.ListDevice)
                            {
                                var dev = LocalDevice.Current.GetDevice(devId);
                                if (dev != null && dev.Type == DeviceType.TemperatureSensor)
                                {
                                    var devList = new List<CommonDevice>();
                                    devList.Add(dev);
                                    var match = LocalDevice.Current.GetMyDeviceEnumInfo(devList);
                                    if (match.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                    {
                                        currentDeviceList.Add(dev);
                                    }
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    // A room with a match is kept if it has no FloorId, or if its FloorId equals
                    // the panel's currentSelectFloorId. For example, with currentSelectFloorId
                    // "F2", a matching room on "F1" is dropped and a matching room with an empty
                    // FloorId stays.
                    if (currentDeviceList.Count != 0)
                    {
                        if (!string.IsNullOrEmpty(room.FloorId))
                        {
                            if (room.FloorId == curControlDev.currentSelectFloorId)
                            {
                                currentHaveDeviceRoomList.Add(room);
                            }
                        }
                        else
                        {
                            currentHaveDeviceRoomList.Add(room);
                        }
                    }
                }
            }
            return currentHaveDeviceRoomList;
        }

        //得到未分配房间的支持绑定的设备列表
        public static List<CommonDevice> GetUndistributeDeviceList(List<CommonDevice> undistruibuteDevList, BindType curDeviceBindType)
        {
            // Unlike GetCurRoomSupportDeviceList, results go into the caller's own list, which is
            // cleared first and then returned as the same instance.
            undistruibuteDevList.Clear();
            var unHaveAssignDevice = new List<CommonDevice>();
            // A device counts as unassigned when GetRoomByDevice returns null for it. Every entry
            // in listAllDevice is checked before any type filtering happens.
            foreach (var dev in LocalDevice.Current.listAllDevice)
            {
                var room = RenvetoRoomLogic.Current.GetRoomByDevice(dev);
                if (room == null)
                {
                    unHaveAssignDevice.Add(dev);
                }
            }

            // The per-type rules below test the unassigned devices directly, with no ID lookup.
            // Temperature and Humidity also require ZigbeeType 1, but they do not call
            // checkRealTemperatureDevice.
            switch (curDeviceBindType)
            {
                case BindType.FreshAir:
                    foreach (var dev in unHaveAssignDevice)
                    {
                        if (checkRealFreshAirDevice(dev))
                        {
                            if (dev.Type == DeviceType.FreshAir)
                            {
                                undistruibuteDevList.Add(dev);
                            }
                        }
                    }
                    break;
                case BindType.Temperature:
                    foreach (var dev in unHaveAssignDevice)
                    {
                        if (dev.ZigbeeType == 1)
                        {
                            if (dev.Type == DeviceType.TemperatureSensor)
                            {
                                var tempDev = dev as TemperatureSensor;
                                // Only SensorDiv 1 qualifies for temperature. A TemperatureSensor
                                // endpoint with SensorDiv 2 is left for the humidity branch.
                                if (tempDev.SensorDiv == 1)
                                {
                                    undistruibuteDevList.Add(dev);
                                }
                            }
                            else if (dev.Type == DeviceType.PMSensor)
                            {
                                var pmDev = dev as PMSensor;
                                foreach (var inClusterObj in pmDev.InClusterList)
                                {
                                    if (inClusterObj.InCluster == 0x0402)
                                    {
                                        undistruibuteDevList.Add(dev);
                                    }
                                }
                            }
                        }
                    }
                    break;
                case BindType.Humidity:
                    foreach (var dev in unHaveAssignDevice)
                    {
                        if (dev.ZigbeeType == 1)
                        {
                            if (dev.Type == DeviceType.TemperatureSensor)
                            {
                                var tempDev = dev as TemperatureSensor;
                                if (tempDev.SensorDiv == 2)
                                {
                                    undistruibuteDevList.Add(dev);
                                }
                                var devList = new List<CommonDevice>();
                                devList.Add(dev);
                                var match = LocalDevice.Current.GetMyDeviceEnumInfo(devList);
                                if (match.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                {
                                    undistruibuteDevList.Add(dev);
                                }
                            }
                            else if (dev.Type == DeviceType.PMSensor)
                            {
                                var pmDev = dev as PMSensor;
                                foreach (var inClusterObj in pmDev.InClusterList)
                                {
                                    if (inClusterObj.InCluster == 0x0405)
                                    {
                                        undistruibuteDevList.Add(dev);
                                    }
                                }
                            }
                            // This FreshAirHumiditySensor check sits inside the ZigbeeType 1 test.
                            // Such sensors are therefore added only when they also have ZigbeeType
                            // 1, unlike in the room-based filters.
                            if (dev.Type == DeviceType.FreshAirHumiditySensor)
                            {
                                undistruibuteDevList.Add(dev);
                            }
                        }
                    }
                    break;
                case BindType.PM:
                    // PM and CO2 here do not test ZigbeeType. PM takes every PMSensor and every
                    // air-quality TemperatureSensor endpoint, while CO2 takes only the latter.
                    foreach (var dev in unHaveAssignDevice)
                    {
                        if (dev.Type == DeviceType.PMSensor)
                        {
                            undistruibuteDevList.Add(dev);
                        }
                        else if (dev.Type == DeviceType.TemperatureSensor)
                        {
                            var devList = new List<CommonDevice>();
                            devList.Add(dev);
                            var match = LocalDevice.Current.GetMyDeviceEnumInfo(devList);
                            if (match.ConcreteType == DeviceConcreteType.AirQualitySensor)
                            {
                                undistruibuteDevList.Add(dev);
                            }
                        }
                    }
                    break;
                case BindType.AC:
                    foreach (var dev in unHaveAssignDevice)
                    {
                        // AC uses the same Thermostat and checkRealAcDevice pair as the room-based
                        // filters.
                        if (dev.Type == DeviceType.Thermostat && checkRealAcDevice(dev))
                        {
                            undistruibuteDevList.Add(dev);
                        }
                    }
                    break;
                case BindType.CO2:
                    foreach (var dev in unHaveAssignDevice)
                    {
                        if (dev.Type == DeviceType.TemperatureSensor)
                        {
                            var devList = new List<CommonDevice>();
                            devList.Add(dev);
                            var match = LocalDevice.Current.GetMyDeviceEnumInfo(devList);
                            if (match.ConcreteType == DeviceConcreteType.AirQualitySensor)
                            {
                                undistruibuteDevList.Add(dev);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
            return undistruibuteDevList;
        }

        //得到所有支持绑定的设备列表
        public static List<CommonDevice> GetAllRoomSupportDeviceList(List<CommonDevice> currentPanelSupportBindDeviceList, List<Room> supportRoomList, BindType curDeviceBindType)
        {
            // The caller's list is cleared, while devices from every room in supportRoomList are
            // gathered into a new list that is returned. Rooms with no device IDs are skipped.
            currentPanelSupportBindDeviceList.Clear();
            var AllRoomSupportDeviceList = new List<CommonDevice>();
            // The per-type rules match GetCurRoomSupportDeviceList. They are applied room by room,
            // and the results are concatenated in supportRoomList order.
            switch (curDeviceBindType)
            {
                case BindType.FreshAir:
                    foreach (var room in supportRoomList)
                    {
                        if (room.ListDevice.Count != 0)
                        {
                            foreach (var devId in room.ListDevice)
                            {
                                var dev = LocalDevice.Current.GetDevice(devId);
                                if (dev != null && checkRealFreshAirDevice(dev))
                                {
                                    if (dev.Type == DeviceType.FreshAir)
                                    {
                                        AllRoomSupportDeviceList.Add(dev);
                                    }
                                }
                            }
                        }
                    }
                    break;
                case BindType.Temperature:
                    foreach (var room in supportRoomList)
                    {
                        if (room.ListDevice.Count != 0)
                        {
                            var tepSensorDevList = GetMatchTemperatureSensorDevice(room);
                            foreach (var dev in tepSensorDevList)
                            {
                                AllRoomSupportDeviceList.Add(dev);
                            }
                        }
                    }
                    break;
                case BindType.Humidity:
                    foreach (var room in supportRoomList)
                    {
                        if (room.ListDevice.Count != 0)
                        {
                            var tepSensorDevList = GetMatchHumiditySensorDevice(room);
                            foreach (var dev in tepSensorDevList)
                            {
                                AllRoomSupportDeviceList.Add(dev);
                            }
                            // As in the single-room version, FreshAirHumiditySensor devices are
                            // collected in a second pass per room, after that room's
                            // humidity-sensor matches.
                            foreach (var devId in room.ListDevice)
                            {
                                var dev = LocalDevice.Current.GetDevice(devId);
                                if (dev != null && dev.Type == DeviceType.FreshAirHumiditySensor)
                                {
                                    AllRoomSupportDeviceList.Add(dev);
                                }
                            }
                        }
                    }
                    break;
                case BindType.PM:
                    foreach (var room in supportRoomList)
                    {
                        if (room.ListDevice.Count != 0)
                        {
                            foreach (var devId in room.ListDevice)
                            {
                                var dev = LocalDevice.Current.GetDevice(devId);
                                if (dev != null)
                                {
                                    if (dev.Type == DeviceType.PMSensor)
                                    {
                                        AllRoomSupportDeviceList.Add(dev);
                                    }
                                    if (dev.Type == DeviceType.TemperatureSensor)
                                    {
                                        var devList = new List<CommonDevice>();
                                        devList.Add(dev);
                                        var match = LocalDevice.Current.GetMyDeviceEnumInfo(devList);
                                        if (match.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                        {
                                            AllRoomSupportDeviceList.Add(dev);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                case BindType.AC:
                    foreach (var room in supportRoomList)
                    {
                        if (room.ListDevice.Count != 0)
                        {
                            foreach (var devId in room.ListDevice)
                            {
                                var dev = LocalDevice.Current.GetDevice(devId);
                                if (dev != null && dev.Type == DeviceType.Thermostat && checkRealAcDevice(dev))
                                {
                                    AllRoomSupportDeviceList.Add(dev);
                                }
                            }
                        }
                    }
                    break;
                case BindType.CO2:
                    foreach (var room in supportRoomList)
                    {
                        if (room.ListDevice.Count != 0)
                        {
                            foreach (var devId in room.ListDevice)
                            {
                                var dev = LocalDevice.Current.GetDevice(devId);
                                if (dev != null && dev.Type == DeviceType.TemperatureSensor)
                                {
                                    var devList = new List<CommonDevice>();
                                    devList.Add(dev);
                                    var match = LocalDevice.Current.GetMyDeviceEnumInfo(devList);
                                    if (match.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                    {
                                        AllRoomSupportDeviceList.Add(dev);
                                    }
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            return AllRoomSupportDeviceList;
        }

        //设备是否在列表里面
        public static bool checkExistDevice(List<CommonDevice> targetList, List<CommonDevice> oldTargetList)
        {
            var resultExist = false;
            // The loop stops at the first item of oldTargetList found in targetList, so the result
            // is true when any item exists. An empty oldTargetList yields false.
            foreach (var device in oldTargetList)
            {
                // Devices are compared by the value of DeviceAddr + DeviceEpoint rather than by
                // reference, so separate objects describing the same endpoint match each other.
                var key = device.DeviceAddr + device.DeviceEpoint;
                // Null entries in targetList are skipped by the predicate, but a null entry in
                // oldTargetList would be dereferenced when its key is built.
                var dev = targetList.Find(obj => obj != null && obj.DeviceAddr + obj.DeviceEpoint == key);
                if (dev != null)
                {
                    resultExist = true;
                    break;
                }
                else
                {
                    resultExist = false;
                }
            }
            return resultExist;
        }
        //判断设备是否为真正的空调
        public static bool checkRealAcDevice(CommonDevice device)
        {
            // A device counts as a real AC unless an output cluster is 0x0201 (Thermostat) or
            // 0x0202 (Fan Control). An empty OutClusterList therefore gives true.
            var resultReal = true;
            var devOutCluster = device.OutClusterList.Find(obj => obj.OutCluster == 0x0201 || obj.OutCluster == 0x0202);
            if (devOutCluster != null)
            {
                resultReal = false;
            }
            return resultReal;
        }
        //判断是否新风机
        public static bool checkRealFreshAirDevice(CommonDevice device)
        {
            // Only output cluster 0x0202 (Fan Control) disqualifies a device. Every other device,
            // including one with an empty OutClusterList, returns true.
            var resultReal = true;
            var devOutCluster = device.OutClusterList.Find(obj => obj.OutCluster == 0x0202);
            if (devOutCluster != null)
            {
                resultReal = false;
            }
            return resultReal;
        }
        //判断温度传感器是否为真正的温度传感器(排除简约多功能面板的温度端点)
        public static bool checkRealTemperatureDevice(CommonDevice device)
        {
            var resultReal = true;
            var devList = new List<CommonDevice>();
            devList.Add(device);
            var match = LocalDevice.Current.GetMyDeviceEnumInfo(devList);
            // All three conditions must hold for rejection: concrete type
            // ButtonPanel_SimpleMultifunction, Type TemperatureSensor, and DeviceEpoint 1. Other
            // endpoints of such a panel still count as real.
            if (match.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleMultifunction && device.Type == DeviceType.TemperatureSensor && device.DeviceEpoint == 1)
            {
                resultReal = false;
            }
            return resultReal;
        }

        /// <summary>
        /// 检查设备是否符合要求展示
        /// </summary>
        /// <returns><c>true</c>, if can show device was checked, <c>false</c> otherwise.</returns>
        /// <param name="device">Device.</param>
        public static bool CheckCanShowDevice(CommonDevice device, string curDeviceBindType = "AddSwitch")
        {
            // Checks run in order. A null device is rejected first, then any IASZone device.
            // InMatchDevice then decides by input cluster for the bind-type string.
            if (device == null)
            {
                return false;
            }
            if (device.Type == DeviceType.IASZone)
            {
                return false;
            }
            if (!InMatchDevice(device, curDeviceBindType))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查房间是否符合要求展示
        /// </summary>
        /// <returns><c>true</c>, if can show room was checked, <c>false</c> otherwise.</returns>
        /// <param name="room">Room.</param>
        public static bool CheckCanShowRoom(Room room, string curDeviceBindType = "AddSwitch")
        {
            // Rooms with no devices, or flagged IsLove, are rejected first. Otherwise the room is
            // shown as soon as one device passes CheckCanShowDevice. Unresolved IDs reach that
            // check as null and are rejected there.
            var listdevice = room.ListDevice;
            if (listdevice.Count == 0)
            {
                return false;
            }
            if (room.IsLove)
            {
                return false;
            }
            foreach (var devicestring in listdevice)
            {
                var dev = LocalDevice.Current.GetDevice(devicestring);
                if (BindInfo.CheckCanShowDevice(dev, curDeviceBindType))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 判断该设备是否符合绑定要求的界面
        /// </summary>
        /// <returns><c>true</c>, if the device matches, <c>false</c> otherwise.</returns>
        /// <param name="device">Device.</param>
        public static bool InMatchDevice(CommonDevice device, string curDeviceBindType = "AddSwitch")
        {
            // Searches the input clusters for the one that matches the bind-type string: 6
            // (On/Off) for "AddSwitch", 8 (Level Control) for "AddDimmer", and 258 (0x0102, Window
            // Covering) for "AddCurtain". Any other string, a null string or an empty
            // InClusterList gives false.
            foreach (var inobj in device.InClusterList)
            {
                if (curDeviceBindType != null)
                {
                    switch (curDeviceBindType)
                    {
                        case "AddSwitch":  //来自于开关绑定
                            if (inobj.InCluster == 6)
                            {
                                return true;
                            }
                            break;
                        case "AddDimmer": //来自于调光绑定
                            if (inobj.InCluster == 8)
                            {
                                return true;
                            }
                            break;
                        case "AddCurtain": //来自于窗帘绑定
                            if (inobj.InCluster == 258)
                            {
                                return true;
                            }
                            break;
                    }
                }
            }
            return false;
        }

        //检查每一个键位支持设备
        public async static Task<Dictionary<string, bool>> CheckPanelKeyFunctionLevel3(Panel key)
        {
            // Every feature starts false, so each path that returns a dictionary returns all
            // fifteen entries, even when the key lacks a level or a code.
            var dicCheck = new Dictionary<string, bool>();
            dicCheck["场景:触发"] = false;
            dicCheck["开关:开"] = false;
            dicCheck["开关:关"] = false;
            dicCheck["开关:切换"] = false;
            dicCheck["亮度:按等级调大"] = false;
            dicCheck["亮度:按等级调小"] = false;
            dicCheck["亮度:按等级切换"] = false;
            dicCheck["亮度:打开"] = false;
            dicCheck["亮度:关闭"] = false;
            dicCheck["亮度:切换"] = false;
            dicCheck["窗帘:开"] = false;
            dicCheck["窗帘:关"] = false;
            dicCheck["窗帘:停"] = false;
            dicCheck["窗帘:上升停"] = false;
            dicCheck["窗帘:下降停"] = false;
            List<int> oneLevelList;
            // The first level is fetched from the device when the cached privateFuncFirstLevelList
            // is empty or lacks 0x0100. Otherwise the cache is reused without a device call.
            if (key.privateFuncFirstLevelList.Count == 0 || !key.privateFuncFirstLevelList.Contains(0x0100))
            {
                oneLevelList = await key.GetPanelDeviceFunctionLevel1();
                if (oneLevelList == null)
                {
                    // A null reply means the query failed. The whole check then returns null
                    // instead of a dictionary, and the cache is left unchanged.
                    return null;
                }
                // The fetched list is cached on the key before 0x0100 is tested. A reply without
                // 0x0100 returns the all-false dictionary but is still remembered.
                key.privateFuncFirstLevelList = oneLevelList;
                if (!oneLevelList.Contains(0x0100))
                {
                    return dicCheck;
                }
            }
            else
            {
                oneLevelList = key.privateFuncFirstLevelList;
            }

            // 取二级
            List<int> twoLevelList;
            // The second level under 0x0100 is fetched again unless the cache already holds all
            // four codes: 0x0001, 0x0064, 0x00C8 and 0x012C. A fetched list replaces the cache,
            // and a null reply returns null.
            if (key.privateFuncSecondLevelList.Count == 0 || !key.privateFuncSecondLevelList.Contains(0x0001) || !key.privateFuncSecondLevelList.Contains(0x0064) || !key.privateFuncSecondLevelList.Contains(0x00C8) || !key.privateFuncSecondLevelList.Contains(0x012C))
            {
                twoLevelList = await key.GetPanelDeviceFunctionLevel2(0x0100);
                if (twoLevelList == null)
                {
                    return null;
                }
                key.privateFuncSecondLevelList = twoLevelList;
            }
            else
            {
                twoLevelList = key.privateFuncSecondLevelList;
            }

            // Each second-level code that is present triggers a third-level lookup for that group.
            // Each group's codes are appended to the shared privateFuncThirdLevelList, so one
            // cache serves all four groups.
            if (twoLevelList.Contains(0x0001))
            {
                //--场景  
                List<int> threeLevelList = null;
                // The scene group reuses the cache only when it already contains 0x0001. Otherwise
                // it fetches (0x0100, 0x0001). A null reply leaves the scene entry false and does
                // not fail the call.
                if (key.privateFuncThirdLevelList.Count == 0 || !key.privateFuncThirdLevelList.Contains(0x0001))
                {
                    var result = await key.GetPanelDeviceFunctionLevel3(0x0100, 0x0001);
                    threeLevelList = result;
                    if (threeLevelList != null)
                    {
                        foreach (var item in threeLevelList)
                        {
                            key.privateFuncThirdLevelList.Add(item);
                        }
                    }
                }
                else
                {
                    // When served from the cache, the whole shared third-level list is searched,
                    // including codes that were added by other groups.
                    threeLevelList = key.privateFuncThirdLevelList;
                }

                if (threeLevelList != null && threeLevelList.Contains(0x0001))
                {
                    dicCheck["场景:触发"] = true;
                }
            }

            if (twoLevelList.Contains(0x0064))
            {
                // --开关开关 
                List<int> threeLevelList = null;
                // The switch group fetches unless 0x0064, 0x0065 and 0x0066 are all cached. These
                // three codes set the on, off and toggle switch entries respectively.
                if (key.privateFuncThirdLevelList.Count == 0 || !key.privateFuncThirdLevelList.Contains(0x0064) || !key.privateFuncThirdLevelList.Contains(0x0065) || !key.privateFuncThirdLevelList.Contains(0x0066))
                {
                    var result = await key.GetPanelDeviceFunctionLevel3(0x0100, 0x0064);
                    threeLevelList = result;
                    if (threeLevelList != null)
                    {
                        foreach (var item in threeLevelList)
                        {
                            key.privateFuncThirdLevelList.Add(item);
                        }
                    }
                }
                else
                {
                    threeLevelList = key.privateFuncThirdLevelList;
                }

                if (threeLevelList != null)
                {
                    if (threeLevelList.Contains(0x0064))
                    {
                        dicCheck["开关:开"] = true;
                    }
                    if (threeLevelList.Contains(0x0065))
                    {
                        dicCheck["开关:关"] = true;
                    }
                    if (threeLevelList.Contains(0x0066))
                    {
                        dicCheck["开关:切换"] = true;
                    }
                }
            }

            if (twoLevelList.Contains(0x00C8))
            {
                //--亮度  200
                List<int> threeLevelList = null;
                // The brightness group fetches unless 0x00C8, 0x00C9 and 0x00CA are all cached. A
                // null reply leaves all six brightness entries false.
                if (key.privateFuncThirdLevelList.Count == 0 || !key.privateFuncThirdLevelList.Contains(0x00C8) || !key.privateFuncThirdLevelList.Contains(0x00C9) || !key.privateFuncThirdLevelList.Contains(0x00CA))
                {
                    var result = await key.GetPanelDeviceFunctionLevel3(0x0100, 0x00C8);
                    threeLevelList = result;
                    if (threeLevelList != null)
                    {
                        foreach (var item in threeLevelList)
                        {
                            key.privateFuncThirdLevelList.Add(item);
                        }
                    }
                }
                else
                {
                    threeLevelList = key.privateFuncThirdLevelList;
                }

                if (threeLevelList != null)
                {
                    // Codes 0x00C8 through 0x00CD set the six brightness entries one by one, in
                    // the order those keys were declared above.
                    if (threeLevelList.Contains(0x00C8))
                    {
                        dicCheck["亮度:按等级调大"] = true;
                    }

                    if (threeLevelList.Contains(0x00C9))
                    {
                        dicCheck["亮度:按等级调小"] = true;
                    }

                    if (threeLevelList.Contains(0x00CA))
                    {
                        dicCheck["亮度:按等级切换"] = true;
                    }

                    if (threeLevelList.Contains(0x00CB))
                    {
                        dicCheck["亮度:打开"] = true;
                    }

                    if (threeLevelList.Contains(0x00CC))
                    {
                        dicCheck["亮度:关闭"] = true;
                    }

                    if (threeLevelList.Contains(0x00CD))
                    {
                        dicCheck["亮度:切换"] = true;
                    }
                }
            }

            if (twoLevelList.Contains(0x012C))
            {
                //--窗帘		300
                List<int> threeLevelList = null;
                if (key.privateFuncThirdLevelList.Count == 0 || !key.privateFuncThirdLevelList.Contains(0x012C) && !key.privateFuncThirdLevelList.Contains(0x012D) && !key.privateFuncThirdLevelList.Contains(0x012E) && !key.privateFuncThirdLevelList.Contains(0x012F) && !key.privateFuncThirdLevelList.Contains(0x0130))
                {
                    // The curtain lookup asks for group 0x012C under 0x0100 and appends the reply
                    // to the shared third-level cache, just as the other groups do.
                    var result = await key.GetPanelDeviceFunctionLevel3(0x0100, 0x012C);
                    threeLevelList = result;
                    if (threeLevelList != null)
                    {
                        foreach (var item in threeLevelList)
                        {
                            key.privateFuncThirdLevelList.Add(item);
                        }
                    }
                }
                else
                {
                    threeLevelList = key.privateFuncThirdLevelList;
                }

                if (threeLevelList != null)
                {
                    // Codes 0x012C through 0x0130 set the five curtain entries one by one, in the
                    // order those keys were declared above.
                    if (threeLevelList.Contains(0x012C))
                    {
                        dicCheck["窗帘:开"] = true;
                    }

                    if (threeLevelList.Contains(0x012D))
                    {
                        dicCheck["窗帘:关"] = true;
                    }

                    if (threeLevelList.Contains(0x012E))
                    {
                        dicCheck["窗帘:停"] = true;
                    }

                    if (threeLevelList.Contains(0x012F))
                    {
                        dicCheck["窗帘:上升停"] = true;
                    }

                    if (threeLevelList.Contains(0x0130))
                    {
                        dicCheck["窗帘:下降停"] = true;
                    }
                }
            }

            // An entry stays false when its group is missing from the second level or when that
            // group's third-level fetch returned null.
            return dicCheck;
        }

        //底部创建是否显示完成
        public static void FinishDisplay(List<Room> roomTempList, Button btnFinish)
        {
            // An empty room list disables the finish button and paints it XMUnSelect. Any
            // non-empty list enables it with XMBlack. The list is read once per call, so the
            // caller must call this again after each change to roomTempList.
            if (roomTempList.Count == 0)
            {
                btnFinish.Enable = false;
                btnFinish.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
            }
            else
            {
                btnFinish.Enable = true;
                btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
            }
        }

        /// <summary>
        /// Values start at 1, so FreshAir is 1 and the rest follow in order up to CO2 as 7. Fh has
        /// no case in any of the device filters above, so it always reaches the default branch and
        /// produces empty lists.
        /// </summary>
        public enum BindType
        {
            FreshAir = 1,
            Temperature,
            Humidity,
            PM,
            AC,
            Fh,
            CO2
        }
    }
}
