/*
 * Works out, for a multifunction panel, which of its current bindings belong to a bind type, which
 * key endpoint slots are still free, and which rooms, scenes and devices can still be offered for
 * binding. Bind type 0 uses scene IDs and keys 32..51. Types 1 to 3 share relay keys 52..61, which
 * are told apart by the target device's DfunctionType, and type 3 also has dimmable keys 22..28 on
 * cluster 8. Type 4 uses keys 14..21 on cluster 258, type 5 keys 2..4 on cluster 513 and type 6
 * key 13 on cluster 514. Every method reads the panel's bindTargetsFromMutilfunctionPanelList or
 * room lists and resolves devices through LocalDevice.Current. The four static counters are shared
 * state: GetMatchBindList and UpdateLightCount write them, and they keep whatever the last of
 * those calls left.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserCenter.DeviceBind;
using ZigBee.Device;
using static ZigBee.Device.BindObj;

namespace Shared.Phone.UserCenter.Device.Bind
{
	public class MutilfunctionPanelMethod
	{
		/// <summary>
		/// Count of bindings on relay keys whose device is A开关, as left by the last
		/// GetMatchBindList (type 1) or UpdateLightCount call; the sibling counters below work the
		/// same way for A插座 and A灯光 relay bindings and for dimmable-light bindings.
		/// </summary>
		public static int curSwitchCount;

		public static int curSocketCount;

		public static int curLightFromRelayCount;

		public static int curLightCount;

		/// <summary>
		/// Returns the panel's existing bindings that fall under curBindType, walking every key
		/// list in the panel's dictionary. Only the counters of the requested type are reset first,
		/// so counters of other types keep older values. Bindings for types 1 to 6 are kept only
		/// when their target device is found locally.
		/// </summary>
		public static List<BindListAllInfo> GetMatchBindList(Panel curControlDev, int curBindType)
		{
			List<BindListAllInfo> list = new List<BindListAllInfo>();
			int num = 0;
			int num2 = 0;
			switch (curBindType)
			{
			case 1:
				curSwitchCount = 0;
				break;
			case 2:
				curSocketCount = 0;
				break;
			case 3:
				curLightFromRelayCount = 0;
				curLightCount = 0;
				break;
			}
			foreach (string key in curControlDev.bindTargetsFromMutilfunctionPanelList.Keys)
			{
				List<BindListAllInfo> list2 = curControlDev.bindTargetsFromMutilfunctionPanelList[key];
				foreach (BindListAllInfo item in list2)
				{
					// Type 0 is matched before the device lookup, so a binding on keys 32..51 is
					// returned even when no local device matches its address.
					if (curBindType == 0 && item.KeyEpoint >= 32 && item.KeyEpoint <= 51)
					{
						list.Add(item);
					}
					ZigBee.Device.CommonDevice device = LocalDevice.Current.GetDevice(item.BindMacAddr, item.BindEpoint);
					if (device == null)
					{
						continue;
					}
					switch (curBindType)
					{
					case 1:
						if (item.KeyEpoint >= 52 && item.KeyEpoint <= 61 && device != null && device.DfunctionType == DeviceFunctionType.A开关)
						{
							list.Add(item);
						}
						// Set on every item, so after the loop it equals the number of matches;
						// for type 1 the list holds only switch matches.
						curSwitchCount = list.Count;
						continue;
					case 2:
						if (item.KeyEpoint >= 52 && item.KeyEpoint <= 61 && device != null && device.DfunctionType == DeviceFunctionType.A插座)
						{
							list.Add(item);
						}
						curSocketCount = list.Count;
						continue;
					case 3:
						if (item.KeyEpoint >= 52 && item.KeyEpoint <= 61 && device != null && device.DfunctionType == DeviceFunctionType.A灯光)
						{
							list.Add(item);
							num++;
						}
						// Relay lights (keys 52..61) and dimmable lights (keys 22..28) are counted
						// separately.
						curLightFromRelayCount = num;
						// The two ranges do not overlap, so an item goes into at most one of num
						// and num2, while list collects both kinds.
						if (item.KeyEpoint >= 22 && item.KeyEpoint <= 28 && device != null && device.Type == DeviceType.DimmableLight && item.BindCluster == 8)
						{
							list.Add(item);
							num2++;
						}
						curLightCount = num2;
						continue;
					case 4:
						// Only the key range and cluster 258 are checked here; the device type is
						// not, though the device must still exist locally because of the lookup
						// above.
						if (item.KeyEpoint < 14 || item.KeyEpoint > 21 || item.BindCluster != 258)
						{
							continue;
						}
						list.Add(item);
						break;
					case 5:
						if (item.KeyEpoint >= 2 && item.KeyEpoint <= 4 && device != null && device.Type == DeviceType.Thermostat && item.BindCluster == 513)
						{
							list.Add(item);
						}
						break;
					case 6:
						if (item.KeyEpoint == 13 && device != null && device.Type == DeviceType.FreshAir && item.BindCluster == 514)
						{
							list.Add(item);
						}
						break;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Recomputes all four counters together in one pass, unlike GetMatchBindList, which resets
		/// only those of the requested type. For types other than 1..3 it returns at once and
		/// leaves the counters untouched.
		/// </summary>
		public static void UpdateLightCount(Panel curControlDev, int curBindType)
		{
			if (curBindType != 1 && curBindType != 2 && curBindType != 3)
			{
				return;
			}
			curSwitchCount = 0;
			curSocketCount = 0;
			curLightFromRelayCount = 0;
			curLightCount = 0;
			foreach (string key in curControlDev.bindTargetsFromMutilfunctionPanelList.Keys)
			{
				List<BindListAllInfo> list = curControlDev.bindTargetsFromMutilfunctionPanelList[key];
				foreach (BindListAllInfo item in list)
				{
					ZigBee.Device.CommonDevice device = LocalDevice.Current.GetDevice(item.BindMacAddr, item.BindEpoint);
					if (device == null)
					{
						continue;
					}
					// A relay binding adds to at most one of the three relay counters, chosen by
					// the device's function type; devices of any other function type on these keys
					// are not counted.
					if (item.KeyEpoint >= 52 && item.KeyEpoint <= 61 && device != null)
					{
						if (device.DfunctionType == DeviceFunctionType.A开关)
						{
							curSwitchCount++;
						}
						else if (device.DfunctionType == DeviceFunctionType.A插座)
						{
							curSocketCount++;
						}
						else if (device.DfunctionType == DeviceFunctionType.A灯光)
						{
							curLightFromRelayCount++;
						}
					}
					// Dimmable bindings are counted independently of the relay check above, so
					// both light counters can grow in one call.
					if (item.KeyEpoint >= 22 && item.KeyEpoint <= 28 && device != null && device.Type == DeviceType.DimmableLight && item.BindCluster == 8)
					{
						curLightCount++;
					}
				}
			}
		}

		/// <summary>
		/// Builds the full list of candidate key endpoints for a bind type, giving 20 slots for
		/// type 0, 10 for types 1 and 2, 17 for type 3 (10 relay plus 7 dimmable), 8 for type 4, 3
		/// for type 5 and 1 for type 6. These counts match the capacities used in
		/// MatchTypeBindTextTip. An unknown type yields an empty list.
		/// </summary>
		private static List<int> MatchEpointList(int curBindType)
		{
			List<int> list = new List<int>();
			switch (curBindType)
			{
			case 0:
				for (int j = 32; j < 52; j++)
				{
					list.Add(j);
				}
				break;
			case 1:
			case 2:
				for (int k = 52; k < 62; k++)
				{
					list.Add(k);
				}
				break;
			case 3:
				for (int l = 52; l < 62; l++)
				{
					list.Add(l);
				}
				// Every dimmable-light key slot from 22 up to 28 is offered. Slots already
				// taken are removed afterwards by GetMatchEpointList.
				for (int m = 22; m < 29; m++)
				{
					list.Add(m);
				}
				break;
			case 4:
				for (int n = 14; n < 22; n++)
				{
					list.Add(n);
				}
				break;
			case 5:
				for (int i = 2; i < 5; i++)
				{
					list.Add(i);
				}
				break;
			case 6:
				for (int j = 13; j < 14; j++)
				{
					list.Add(j);
				}
				break;
			}
			return list;
		}

		/// <summary>
		/// Starts from all candidate slots for the type and removes each slot already used by a
		/// binding, leaving the keys still free. Apart from type 0, a slot is removed only when the
		/// binding's device is found locally.
		/// </summary>
		public static List<int> GetMatchEpointList(Panel curControlDev, int curBindType)
		{
			List<int> list = MatchEpointList(curBindType);
			foreach (string key in curControlDev.bindTargetsFromMutilfunctionPanelList.Keys)
			{
				List<BindListAllInfo> list2 = curControlDev.bindTargetsFromMutilfunctionPanelList[key];
				foreach (BindListAllInfo item in list2)
				{
					if (curBindType == 0 && item.KeyEpoint >= 32 && item.KeyEpoint <= 51)
					{
						list.Remove(item.KeyEpoint);
					}
					ZigBee.Device.CommonDevice device = LocalDevice.Current.GetDevice(item.BindMacAddr, item.BindEpoint);
					if (device == null)
					{
						continue;
					}
					switch (curBindType)
					{
					// Relay keys are one pool for switches, sockets and lights, so a slot taken by
					// any of them is removed. For example, if key 52 holds a socket, type 1 is
					// offered 53..61.
					case 1:
					case 2:
						if (item.KeyEpoint < 52 || item.KeyEpoint > 61 || device == null)
						{
							continue;
						}
						if (device.DfunctionType == DeviceFunctionType.A开关)
						{
							list.Remove(item.KeyEpoint);
						}
						if (device.DfunctionType == DeviceFunctionType.A插座)
						{
							list.Remove(item.KeyEpoint);
						}
						if (device.DfunctionType == DeviceFunctionType.A灯光)
						{
							list.Remove(item.KeyEpoint);
						}
						continue;
					case 3:
						if (item.KeyEpoint >= 52 && item.KeyEpoint <= 61 && device != null)
						{
							if (device.DfunctionType == DeviceFunctionType.A开关)
							{
								list.Remove(item.KeyEpoint);
							}
							if (device.DfunctionType == DeviceFunctionType.A插座)
							{
								list.Remove(item.KeyEpoint);
							}
							if (device.DfunctionType == DeviceFunctionType.A灯光)
							{
								list.Remove(item.KeyEpoint);
							}
						}
						if (item.KeyEpoint >= 22 && item.KeyEpoint <= 28 && device != null && device.Type == DeviceType.DimmableLight && item.BindCluster == 8)
						{
							list.Remove(item.KeyEpoint);
						}
						continue;
					case 4:
						if (item.KeyEpoint < 14 || item.KeyEpoint > 21 || item.BindCluster != 258)
						{
							continue;
						}
						list.Remove(item.KeyEpoint);
						break;
					case 5:
						if (item.KeyEpoint >= 2 && item.KeyEpoint <= 4 && device != null && device.Type == DeviceType.Thermostat && item.BindCluster == 513)
						{
							list.Remove(item.KeyEpoint);
						}
						break;
					case 6:
						if (item.KeyEpoint == 13 && device != null && device.Type == DeviceType.FreshAir && item.BindCluster == 514)
						{
							list.Remove(item.KeyEpoint);
						}
						break;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns the rooms that still have at least one unbound candidate of the bind type:
		/// scenes for type 0, devices of the matching category otherwise. Rooms with IsLove set are
		/// skipped. A room with a FloorId is kept only when it equals the panel's
		/// currentSelectFloorId, while a room without one is always kept.
		/// </summary>
		public static List<Room> GetSupportRoomList(Panel curControlDev, List<Room> supportRoomList, List<BindListAllInfo> curBindTypeList, int curDeviceBindType)
		{
			List<Room> list = new List<Room>();
			for (int i = 0; i < supportRoomList.Count; i++)
			{
				Room room = supportRoomList[i];
				if (room.IsLove)
				{
					continue;
				}
				List<ZigBee.Device.CommonDevice> list2 = new List<ZigBee.Device.CommonDevice>();
				List<SceneUI> list3 = new List<SceneUI>();
				if (curDeviceBindType == 0)
				{
					foreach (int sceneId in room.ListSceneId)
					{
						SceneUI sceneUIBySceneId = RenvetoSceneLogic.Current.GetSceneUIBySceneId(sceneId);
						// A scene counts as already bound when any binding in curBindTypeList
						// carries its scene ID.
						if (sceneUIBySceneId != null && curBindTypeList.Find((BindListAllInfo obj) => obj.BindScenesId == sceneId) == null)
						{
							list3.Add(sceneUIBySceneId);
						}
					}
				}
				else
				{
					foreach (string listDevice in room.ListDevice)
					{
						ZigBee.Device.CommonDevice device = LocalDevice.Current.GetDevice(listDevice);
						// Bound devices are matched by joining address and endpoint into one
						// string, such as address "AB" and endpoint 1 giving "AB1", compared on
						// both sides.
						if (device == null || curBindTypeList.Find((BindListAllInfo obj) => obj.BindMacAddr + obj.BindEpoint.ToString() == device.DeviceAddr + device.DeviceEpoint) != null)
						{
							continue;
						}
						switch (curDeviceBindType)
						{
						case 1:
							// Types 1 to 3 exclude AirSwitch devices even when their function type
							// matches.
							if (device.DfunctionType == DeviceFunctionType.A开关 && device.Type != DeviceType.AirSwitch)
							{
								list2.Add(device);
							}
							break;
						case 2:
							if (device.DfunctionType == DeviceFunctionType.A插座 && device.Type != DeviceType.AirSwitch)
							{
								list2.Add(device);
							}
							break;
						case 3:
							if (device.DfunctionType == DeviceFunctionType.A灯光 && device.Type != DeviceType.AirSwitch)
							{
								list2.Add(device);
							}
							break;
						case 4:
							if (device.Type == DeviceType.WindowCoveringDevice)
							{
								list2.Add(device);
							}
							break;
						case 5:
							// Thermostats and fresh-air units must also pass the BindInfo check
							// before they are offered.
							if (device.Type == DeviceType.Thermostat && BindInfo.checkRealAcDevice(device))
							{
								list2.Add(device);
							}
							break;
						case 6:
							if (device.Type == DeviceType.FreshAir && BindInfo.checkRealFreshAirDevice(device))
							{
								list2.Add(device);
							}
							break;
						}
					}
				}
				if (curDeviceBindType == 0)
				{
					if (room.ListSceneId.Count == 0 || list3.Count == 0)
					{
						continue;
					}
				}
				else if (room.ListDevice.Count == 0 || list2.Count == 0)
				{
					continue;
				}
				if (!string.IsNullOrEmpty(room.FloorId))
				{
					if (room.FloorId == curControlDev.currentSelectFloorId)
					{
						list.Add(room);
					}
				}
				else
				{
					list.Add(room);
				}
			}
			return list;
		}

		/// <summary>
		/// Builds the "add more" tip by splitting the localized AddMoreTip text at "{0}" and
		/// inserting the remaining capacity between the first and second pieces, followed by the
		/// category name. For example, type 1 with countDynamic 3 gives piece one, "7", piece two,
		/// then the type 1 name. The text must have non-empty pieces on both sides of "{0}",
		/// because empty pieces are dropped and array[1] is read. For an unknown type only the
		/// first piece is returned.
		/// </summary>
		public static string MatchTypeBindTextTip(int curBindType, int countDynamic = 0)
		{
			string[] array = Language.StringByID(R.MyInternationalizationString.AddMoreTip).Split(new string[1]
			{
				"{0}"
			}, StringSplitOptions.RemoveEmptyEntries);
			string text = array[0];
			switch (curBindType)
			{
			case 0:
				text = text + (20 - countDynamic).ToString() + array[1] + Language.StringByID(R.MyInternationalizationString.scene);
				break;
			case 1:
				text = text + (10 - countDynamic).ToString() + array[1] + Language.StringByID(R.MyInternationalizationString.uDeviceBelongId13);
				break;
			case 2:
				text = text + (10 - countDynamic).ToString() + array[1] + Language.StringByID(R.MyInternationalizationString.uDeviceBelongId14);
				break;
			case 3:
				text = text + (17 - countDynamic).ToString() + array[1] + Language.StringByID(R.MyInternationalizationString.uDeviceBelongId15);
				break;
			case 4:
				text = text + (8 - countDynamic).ToString() + array[1] + Language.StringByID(R.MyInternationalizationString.uDeviceBelongId100);
				break;
			case 5:
				text = text + (3 - countDynamic).ToString() + array[1] + Language.StringByID(R.MyInternationalizationString.uDeviceBelongId3600);
				break;
			case 6:
				text = text + (1 - countDynamic).ToString() + array[1] + Language.StringByID(R.MyInternationalizationString.uDeviceBelongId2310);
				break;
			}
			return text;
		}

		/// <summary>
		/// Collects unbound candidate devices across all given rooms. The list that is passed in is
		/// only cleared, and a new list is returned.
		/// </summary>
		public static List<ZigBee.Device.CommonDevice> GetAllRoomSupportDeviceList(List<ZigBee.Device.CommonDevice> currentPanelSupportBindDeviceList, List<Room> supportRoomList, List<BindListAllInfo> curBindTypeList, int curDeviceBindType)
		{
			currentPanelSupportBindDeviceList.Clear();
			List<ZigBee.Device.CommonDevice> list = new List<ZigBee.Device.CommonDevice>();
			foreach (Room supportRoom in supportRoomList)
			{
				if (supportRoom.ListDevice.Count == 0)
				{
					continue;
				}
				foreach (string listDevice in supportRoom.ListDevice)
				{
					ZigBee.Device.CommonDevice device = LocalDevice.Current.GetDevice(listDevice);
					// Here the joined address and endpoint of a binding are compared with the
					// room's stored device key string itself, not with the resolved device's
					// fields.
					if (device == null || curBindTypeList.Find((BindListAllInfo obj) => obj.BindMacAddr + obj.BindEpoint.ToString() == listDevice) != null)
					{
						continue;
					}
					switch (curDeviceBindType)
					{
					case 1:
						if (device.DfunctionType == DeviceFunctionType.A开关 && device.Type != DeviceType.AirSwitch)
						{
							list.Add(device);
						}
						break;
					case 2:
						if (device.DfunctionType == DeviceFunctionType.A插座 && device.Type != DeviceType.AirSwitch && device.Type != DeviceType.AirSwitch)
						{
							list.Add(device);
						}
						break;
					case 3:
						// Unlike the other device lists, this type 3 branch does not exclude
						// AirSwitch devices.
						if (device.DfunctionType == DeviceFunctionType.A灯光)
						{
							list.Add(device);
						}
						break;
					case 4:
						if (device.Type == DeviceType.WindowCoveringDevice)
						{
							list.Add(device);
						}
						break;
					case 5:
						if (device.Type == DeviceType.Thermostat && BindInfo.checkRealAcDevice(device))
						{
							list.Add(device);
						}
						break;
					case 6:
						if (device.Type == DeviceType.FreshAir && BindInfo.checkRealFreshAirDevice(device))
						{
							list.Add(device);
						}
						break;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Collects unbound scenes from all non-IsLove rooms into the passed list, then returns
		/// that same list, so the caller's list is filled in place.
		/// </summary>
		public static List<SceneUI> GetAllRoomSupportSceneList(List<SceneUI> currentPanelSupportBindSceneList, List<Room> supportRoomList, List<BindListAllInfo> curBindTypeList, int curDeviceBindType = 0)
		{
			currentPanelSupportBindSceneList.Clear();
			List<SceneUI> list = new List<SceneUI>();
			foreach (Room supportRoom in supportRoomList)
			{
				if (supportRoom.IsLove || supportRoom.ListSceneId.Count == 0)
				{
					continue;
				}
				foreach (int sceneId in supportRoom.ListSceneId)
				{
					SceneUI sceneUIBySceneId = RenvetoSceneLogic.Current.GetSceneUIBySceneId(sceneId);
					if (sceneUIBySceneId != null && curBindTypeList.Find((BindListAllInfo obj) => obj.BindScenesId == sceneId) == null)
					{
						currentPanelSupportBindSceneList.Add(sceneUIBySceneId);
					}
				}
			}
			return currentPanelSupportBindSceneList;
		}

		/// <summary>
		/// Finds every local device that RenvetoRoomLogic places in no room, then keeps the unbound
		/// ones that fit the bind type. The passed list is cleared, filled and returned.
		/// </summary>
		public static List<ZigBee.Device.CommonDevice> GetUndistributeDeviceList(List<ZigBee.Device.CommonDevice> undistruibuteDevList, List<BindListAllInfo> curBindTypeList, int curDeviceBindType)
		{
			undistruibuteDevList.Clear();
			List<ZigBee.Device.CommonDevice> list = new List<ZigBee.Device.CommonDevice>();
			foreach (ZigBee.Device.CommonDevice listAllDevice in LocalDevice.Current.listAllDevice)
			{
				Room roomByDevice = RenvetoRoomLogic.Current.GetRoomByDevice(listAllDevice);
				if (roomByDevice == null)
				{
					list.Add(listAllDevice);
				}
			}
			foreach (ZigBee.Device.CommonDevice device in list)
			{
				if (curBindTypeList.Find((BindListAllInfo obj) => obj.BindMacAddr + obj.BindEpoint.ToString() == device.DeviceAddr + device.DeviceEpoint) != null)
				{
					continue;
				}
				switch (curDeviceBindType)
				{
				case 1:
					if (device.DfunctionType == DeviceFunctionType.A开关 && device.Type != DeviceType.AirSwitch)
					{
						undistruibuteDevList.Add(device);
					}
					break;
				case 2:
					if (device.DfunctionType == DeviceFunctionType.A插座 && device.Type != DeviceType.AirSwitch)
					{
						undistruibuteDevList.Add(device);
					}
					break;
				case 3:
					if (device.DfunctionType == DeviceFunctionType.A灯光 && device.Type != DeviceType.AirSwitch)
					{
						undistruibuteDevList.Add(device);
					}
					break;
				case 4:
					if (device.Type == DeviceType.WindowCoveringDevice)
					{
						undistruibuteDevList.Add(device);
					}
					break;
				case 5:
					if (device.Type == DeviceType.Thermostat && BindInfo.checkRealAcDevice(device))
					{
						undistruibuteDevList.Add(device);
					}
					break;
				case 6:
					if (device.Type == DeviceType.FreshAir && BindInfo.checkRealFreshAirDevice(device))
					{
						undistruibuteDevList.Add(device);
					}
					break;
				}
			}
			return undistruibuteDevList;
		}

		/// <summary>
		/// Returns unbound scenes of one room as a new list; the passed list is only cleared.
		/// Unlike the all-room version, the room's IsLove flag is not checked here.
		/// </summary>
		public static List<SceneUI> GetCurRoomSupportSceneList(Room curRoom, List<SceneUI> currentRoomSupportBindSceneList, List<BindListAllInfo> curBindTypeList, int curDeviceBindType = 0)
		{
			currentRoomSupportBindSceneList.Clear();
			List<SceneUI> list = new List<SceneUI>();
			foreach (int sceneId in curRoom.ListSceneId)
			{
				// The binding check runs before the scene lookup, so an ID that is already bound
				// is never resolved.
				if (curBindTypeList.Find((BindListAllInfo obj) => obj.BindScenesId == sceneId) == null)
				{
					SceneUI sceneUIBySceneId = RenvetoSceneLogic.Current.GetSceneUIBySceneId(sceneId);
					if (sceneUIBySceneId != null)
					{
						list.Add(sceneUIBySceneId);
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Returns unbound candidate devices of one room as a new list after clearing the passed
		/// list. Each device's enum info is looked up so that type 4 can leave out devices of the
		/// ButtonPanel_SimpleMultifunction concrete type, which the other device lists do not
		/// filter.
		/// </summary>
		public static List<ZigBee.Device.CommonDevice> GetCurRoomSupportDeviceList(Room curRoom, List<ZigBee.Device.CommonDevice> currentRoomSupportBindDeviceList, List<BindListAllInfo> curBindTypeList, int curDeviceBindType)
		{
			currentRoomSupportBindDeviceList.Clear();
			List<ZigBee.Device.CommonDevice> list = new List<ZigBee.Device.CommonDevice>();
			foreach (string listDevice in curRoom.ListDevice)
			{
				ZigBee.Device.CommonDevice device = LocalDevice.Current.GetDevice(listDevice);
				if (device == null)
				{
					continue;
				}
				DeviceEnumInfo myDeviceEnumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<ZigBee.Device.CommonDevice>
				{
					device
				});
				if (curBindTypeList.Find((BindListAllInfo obj) => obj.BindMacAddr + obj.BindEpoint.ToString() == device.DeviceAddr + device.DeviceEpoint) == null)
				{
					switch (curDeviceBindType)
					{
					case 1:
						if (device.DfunctionType == DeviceFunctionType.A开关 && device.Type != DeviceType.AirSwitch)
						{
							list.Add(device);
						}
						break;
					case 2:
						if (device.DfunctionType == DeviceFunctionType.A插座 && device.Type != DeviceType.AirSwitch)
						{
							list.Add(device);
						}
						break;
					case 3:
						if (device.DfunctionType == DeviceFunctionType.A灯光 && device.Type != DeviceType.AirSwitch)
						{
							list.Add(device);
						}
						break;
					case 4:
						if (device.Type == DeviceType.WindowCoveringDevice && myDeviceEnumInfo.ConcreteType != DeviceConcreteType.ButtonPanel_SimpleMultifunction)
						{
							list.Add(device);
						}
						break;
					case 5:
						if (device.Type == DeviceType.Thermostat && BindInfo.checkRealAcDevice(device))
						{
							list.Add(device);
						}
						break;
					case 6:
						if (device.Type == DeviceType.FreshAir && BindInfo.checkRealFreshAirDevice(device))
						{
							list.Add(device);
						}
						break;
					}
				}
			}
			return list;
		}
	}
}
