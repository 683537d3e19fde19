/*
 * Turns a ZigBee device object into a short, localized status text for display, and can also post
 * a tip message to the UI. A single instance is created on first access to Current and reused
 * afterward. GetDeviceStatu branches on device.Type, casts the device to the matching concrete
 * class and reads its cached status fields; the branches that check HadReadDeviceStatu return the
 * offline text before reading any field. The IAS zone and temperature branches ask
 * LocalDevice.Current for the concrete sensor kind, and multi-value results are joined with
 * commas. Device types with no branch, and some sensor sub-kinds, yield null.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class RenvetoDeviceOtherLogic
    {
        /// <summary>
        /// Backing field for Current; it stays null until Current is first read.
        /// </summary>
        private static RenvetoDeviceOtherLogic m_Current;
        /// <summary>
        /// Shared instance: the first read creates it, and every later read returns that same
        /// object.
        /// </summary>
        public static RenvetoDeviceOtherLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoDeviceOtherLogic();
                }
                return m_Current;
            }
        }
        /// <summary>
        /// r is a string resource id. The text lookup, control creation and Show are posted as one
        /// action through Application.RunOnMainThread, so they run on the main thread rather than
        /// on the caller's thread.
        /// </summary>
        public void ShowStatuTip(int r)
        {
            Application.RunOnMainThread(() =>
            {
                string sring = Language.StringByID(r);
                ShowMsgControl control = new ShowMsgControl(ShowMsgType.Tip, sring);
                control.Show();
            });
        }

        /// <summary>
        /// The device must be non-null and its Type must match its runtime class. Each branch casts
        /// with "as", so a mismatched class gives null and the first member access on it throws.
        /// The result is either a single localized word or comma-joined parts, in the order the
        /// branch builds them.
        /// </summary>
        public string GetDeviceStatu(CommonDevice device)
        {
            if (device.Type == DeviceType.OnOffOutput)
            {
                // This check comes before OnOffStatus is read, so a switch whose status was never
                // received shows the offline text instead of a default field value.
                if (!device.HadReadDeviceStatu)
                {
                    return Language.StringByID(R.MyInternationalizationString.uOffLine);
                }
                // Only the value 1 counts as on; 0 or any other value falls through to the closed
                // text.
                if ((device as ToggleLight).OnOffStatus == 1)
                {
                    return Language.StringByID(R.MyInternationalizationString.uOpen1);
                }
                else
                {
                    return Language.StringByID(R.MyInternationalizationString.Close);
                }
            }
            else if (device.Type == DeviceType.AirSwitch)
            {
                if (!device.HadReadDeviceStatu)
                {
                    return Language.StringByID(R.MyInternationalizationString.uOffLine);
                }
                // Same rule as the on/off output: exactly 1 is open and every other value is
                // closed.
                if ((device as AirSwitch).OnOffStatus == 1)
                {
                    return Language.StringByID(R.MyInternationalizationString.uOpen1);
                }
                else
                {
                    return Language.StringByID(R.MyInternationalizationString.Close);
                }
            }
            else if (device.Type == DeviceType.DimmableLight)
            {
                if (!device.HadReadDeviceStatu)
                {
                    return Language.StringByID(R.MyInternationalizationString.uOffLine);
                }
                // Here the test is reversed: only 0 is closed and any nonzero value counts as on.
                // The on text is the brightness percentage from CalculateLightLevelPersent, so a
                // result of 50 is shown as "50%".
                if ((device as DimmableLight).OnOffStatus == 0)
                {
                    return Language.StringByID(R.MyInternationalizationString.Close);
                }
                else
                {
                    return RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent((device as DimmableLight).Level).ToString() + "%";
                }
            }
            else if (device.Type == DeviceType.ColorTemperatureLight)
            {
                if (!device.HadReadDeviceStatu)
                {
                    return Language.StringByID(R.MyInternationalizationString.uOffLine);
                }
                // Same as the dimmable light: 0 shows closed, anything else shows the level
                // converted to a percentage with "%" appended.
                if ((device as ColorTemperatureLight).OnOffStatus == 0)
                {
                    return Language.StringByID(R.MyInternationalizationString.Close);
                }
                else
                {
                    return RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent((device as ColorTemperatureLight).Level).ToString() + "%";
                }
            }
            else if (device.Type == DeviceType.WindowCoveringDevice)
            {
                if (!device.HadReadDeviceStatu)
                {
                    return Language.StringByID(R.MyInternationalizationString.uOffLine);
                }
                // The lift percentage is shown as it is, with no conversion. A value of 0 gives
                // the closed text, and 40 gives "40%".
                if ((device as Rollershade).WcdCurrentPositionLiftPercentage == 0)
                {
                    return Language.StringByID(R.MyInternationalizationString.Close);
                }
                else
                {
                    return $"{(device as Rollershade).WcdCurrentPositionLiftPercentage}%";
                }
            }
            else if (device.Type == DeviceType.FreshAir)
            {
                if (!device.HadReadDeviceStatu)
                {
                    return Language.StringByID(R.MyInternationalizationString.uOffLine);
                }
                // Starts empty so that a fan speed outside 1 to 3 ends with an empty status string
                // rather than null.
                string result = string.Empty;
                var fa = device as FreshAir;
                // A fan status of 0 means off and returns at once. Any other value uses the speed
                // mapping below: 1 is low, 2 is middle, 3 is high.
                if (fa.currentFanStatus == 0)
                {
                    return Language.StringByID(R.MyInternationalizationString.Close);
                }
                else
                {
                    if (fa.currentFanSpeed == 1)
                    {
                        result = Language.StringByID(R.MyInternationalizationString.Fan_Low);
                    }
                    else if (fa.currentFanSpeed == 2)
                    {
                        result = Language.StringByID(R.MyInternationalizationString.Fan_Middle);
                    }
                    else if (fa.currentFanSpeed == 3)
                    {
                        result = Language.StringByID(R.MyInternationalizationString.Fan_Height);
                    }
                }
                // Guards against the resource lookup returning null, so this branch always returns
                // a string.
                return result ?? "";
            }
            else if (device.Type == DeviceType.PMSensor)
            {
                // Unlike the other branches, this one has no offline check and always builds four
                // parts: air quality, PM value, temperature and humidity.
                string state = "";
                string tem = string.Empty;
                string hum = string.Empty;
                string pm = string.Empty;
                var pms = device as PMSensor;
                // The PM bands are 0–35 excellent, (35,75] good, (75,115] light, (115,150]
                // moderate, (150,250] heavy and above 250 serious. Only a negative reading reaches
                // the "--" case. For example, 80 gives the light pollution text followed by
                // ",80μg/m³,".
                if (pms.currentPmData <= 35 && pms.currentPmData >= 0)
                {
                    state = Language.StringByID(R.MyInternationalizationString.ExcellentAirQuality);
                }
                else if (pms.currentPmData <= 75 && pms.currentPmData > 35)
                {
                    state = Language.StringByID(R.MyInternationalizationString.GoodAirQuality);
                }
                else if (pms.currentPmData <= 115 && pms.currentPmData > 75)
                {
                    state = Language.StringByID(R.MyInternationalizationString.LightPollution);
                }
                else if (pms.currentPmData <= 150 && pms.currentPmData > 115)
                {
                    state = Language.StringByID(R.MyInternationalizationString.Moderatelyolluted);
                }
                else if (pms.currentPmData <= 250 && pms.currentPmData > 150)
                {
                    state = Language.StringByID(R.MyInternationalizationString.HeavyPollution);
                }
                else if (pms.currentPmData > 250)
                {
                    state = Language.StringByID(R.MyInternationalizationString.SeriousPollution);
                }
                else
                {
                    state = "--";
                }

                hum = string.Format("{0}%", pms.currentHumidity);
                tem = string.Format("{0}℃", pms.currentTemperature);
                pm = string.Format("{0}μg/m³", pms.currentPmData);
                return state + "," + pm +"," + tem + "," + hum;
            }
            else if (device.Type == DeviceType.Airer)
            {
                // HadConnect becomes true when any one of the four on/off flags equals 1. For
                // example, with only DryOnOffStatus at 1 the airer shows open.
                bool HadConnect = false;
                var dev = device as Airer;
                if (dev.OnOffStatus == 1
                    || dev.DryOnOffStatus == 1
                    || dev.WindOnOffStatus == 1
                    || dev.DisinfectOnOffStatus == 1)
                {
                    HadConnect = true;
                }
                // The offline check runs after the flags are read, but it still takes priority: an
                // airer with no status read shows offline whatever its flags hold.
                if (!device.HadReadDeviceStatu)
                {
                    return Language.StringByID(R.MyInternationalizationString.uOffLine);
                }
                if (HadConnect)
                {
                    return Language.StringByID(R.MyInternationalizationString.uOpen1);
                }
                else
                {
                    return Language.StringByID(R.MyInternationalizationString.Close);
                }
            }
            else if (device.Type == DeviceType.Thermostat)
            {
                if (!device.HadReadDeviceStatu)
                {
                    return Language.StringByID(R.MyInternationalizationString.uOffLine);
                }

                string fanST = string.Empty;
                string type = string.Empty;
                string setT = string.Empty;

                // The system mode picks both the mode label and which setpoint is shown. Mode 1
                // uses the auto setpoint, 3 the cooling setpoint, 4 the heating setpoint, 7 shows
                // no setpoint, and 8 uses the cooling setpoint.
                var ac = device as AC;
                // A mode of 0 returns the closed text before the fan mode is looked at.
                if (ac.currentSystemMode == 0)
                {
                    return Language.StringByID(R.MyInternationalizationString.Close);
                }
                else if (ac.currentSystemMode == 1)
                {
                    type = Language.StringByID(R.MyInternationalizationString.Mode_Auto);
                    // The setpoint text has a space before "℃", unlike the temperatures in the
                    // sensor branches.
                    setT = string.Format("{0} ℃", ac.currentAutoSetpoint);
                }
                else if (ac.currentSystemMode == 3)
                {
                    type = Language.StringByID(R.MyInternationalizationString.Mode_Cool);
                    setT = string.Format("{0} ℃", ac.currentCoolingSetpoint);
                }
                else if (ac.currentSystemMode == 4)
                {
                    type = Language.StringByID(R.MyInternationalizationString.Mode_Heat);
                    setT = string.Format("{0} ℃", ac.currentHeatingSetpoint);
                }
                else if (ac.currentSystemMode == 7)
                {
                    type = Language.StringByID(R.MyInternationalizationString.Mode_FanOnly);
                }
                else if (ac.currentSystemMode == 8)
                {
                    type = Language.StringByID(R.MyInternationalizationString.Mode_Dry);
                    setT = string.Format("{0} ℃", ac.currentCoolingSetpoint);
                }

                // Fan mode 1 is low and 2 is middle. Every other value, 0 included, is shown as
                // high.
                if (ac.currentFanMode == 1)
                {
                    fanST = Language.StringByID(R.MyInternationalizationString.Fan_Low);
                }
                else if (ac.currentFanMode == 2)
                {
                    fanST = Language.StringByID(R.MyInternationalizationString.Fan_Middle);
                }
                else
                {
                    fanST = Language.StringByID(R.MyInternationalizationString.Fan_Height);
                }

                // Fan-only mode, and any mode value not listed above, leaves the setpoint empty,
                // so only two parts are returned. An unlisted mode also leaves the label empty,
                // which gives a result such as ",<fan text>".
                if (string.IsNullOrEmpty(setT))
                {
                    return type + "," + fanST;
                }
                return type + "," + fanST + "," + setT;
            }
            else if (device.Type == DeviceType.IASZone)
            {
                // This branch has no offline check and returns the status from the latest Alarm1
                // value alone.
                var iasdevice = device as IASZone;
                LocalDevice obj = LocalDevice.Current;
                List<CommonDevice> list = new List<CommonDevice>();
                list.Add(device);
                // The concrete sensor kind is resolved from a one-item list holding this device.
                // This branch uses GetNotRenvetoMyDeviceEnumInfo, while the temperature branch
                // uses GetMyDeviceEnumInfo.
                var enumInfo = obj.GetNotRenvetoMyDeviceEnumInfo(list);
                // Infrared, PIR, motion and spherical motion sensors report person present or
                // absent. Water sensors report water or normal, door/window sensors report open or
                // closed, carbon monoxide sensors report leakage or normal, and fire sensors
                // report smoke or safe. Keyfobs, emergency buttons and any other kind report alarm
                // or normal.
                if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_Infrared)
                {
                    // When iASInfo is null, the ?. yields null and null == 1 is false, so the
                    // non-alarm text is shown for a device with no zone info.
                    if (iasdevice.iASInfo?.Alarm1 == 1)
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_HavePerson);
                    }
                    else
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_NoPerson);
                    }
                }
                else if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_Water)
                {
                    if (iasdevice.iASInfo?.Alarm1 == 1)
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_HaveWater);
                    }
                    else
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_Normal);
                    }
                }
                else if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_DoorWindow)
                {
                    if (iasdevice.iASInfo?.Alarm1 == 1)
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_Open);
                    }
                    else
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_Close);
                    }
                }
                else if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_CarbonMonoxide)
                {
                    if (iasdevice.iASInfo?.Alarm1 == 1)
                    {
                        return Language.StringByID(R.MyInternationalizationString.uGasLeakage);
                    }
                    else
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_Normal);
                    }
                }
                else if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_Fire)
                {
                    if (iasdevice.iASInfo?.Alarm1 == 1)
                    {
                        return Language.StringByID(R.MyInternationalizationString.uSmogAlarm);
                    }
                    else
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_Safe);
                    }
                }
                else if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_Pir)
                {
                    if (iasdevice.iASInfo?.Alarm1 == 1)
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_HavePerson);
                    }
                    else
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_NoPerson);
                    }
                }
                else if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_Keyfob)
                {
                    if (iasdevice.iASInfo?.Alarm1 == 1)
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_Alarm);
                    }
                    else
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_Normal);
                    }
                }
                else if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_Motion)
                {
                    if (iasdevice.iASInfo?.Alarm1 == 1)
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_HavePerson);
                    }
                    else
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_NoPerson);
                    }
                }
                else if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_EmergencyButton)
                {
                    if (iasdevice.iASInfo?.Alarm1 == 1)
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_Alarm);
                    }
                    else
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_Normal);
                    }
                }
                else if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_SphericalMotion)
                {
                    if (iasdevice.iASInfo?.Alarm1 == 1)
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_HavePerson);
                    }
                    else
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_NoPerson);
                    }
                }
                else
                {
                    // This is the fallback for every sensor kind not listed above, so a new kind
                    // still gets an alarm or normal text.
                    if (iasdevice.iASInfo?.Alarm1 == 1)
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_Alarm);
                    }
                    else
                    {
                        return Language.StringByID(R.MyInternationalizationString.IASZone_Statu_Normal);
                    }
                }
            }
            else if (device.Type == DeviceType.TemperatureSensor)
            {
                // Like the IAS zone branch, this one has no offline check. The concrete kind
                // decides between a combined air-quality reading and a single temperature or
                // humidity value.
                var tempdevice = device as TemperatureSensor;
                LocalDevice obj = LocalDevice.Current;
                List<CommonDevice> list = new List<CommonDevice>();
                list.Add(device);
                // This sensor kind is resolved with GetMyDeviceEnumInfo, which differs from the
                // method used in the IAS zone branch.
                var enumInfo = obj.GetMyDeviceEnumInfo(list);
                if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                {
                    string state = "";
                    string tem = string.Empty;
                    string hum = string.Empty;
                    string pm = string.Empty;
                    // The level comes from the device's own AirQuality calculation. Levels 1, 2
                    // and 3 map to excellent, good and polluted; any other level leaves the label
                    // empty, so the result starts with a comma.
                    int pms = tempdevice.AirQuality(tempdevice);
                    if (pms == 1)
                    {
                        state = Language.StringByID(R.MyInternationalizationString.ExcellentAirQuality);
                    }
                    else if (pms == 2)
                    {
                        state = Language.StringByID(R.MyInternationalizationString.GoodAirQuality);
                    }
                    else if (pms == 3)
                    {
                        state = Language.StringByID(R.MyInternationalizationString.Pollution);
                    }
                    else
                    {
                        state = "";
                    }

                    hum = string.Format("{0}%", tempdevice.currentHumidity);
                    tem = string.Format("{0}℃", tempdevice.currentTemperature);
                    pm = string.Format("{0}μg/m³", tempdevice.currentPmData);
                    // Same part order as the PM sensor branch: state, PM, temperature, humidity.
                    return state + "," + pm + "," + tem + "," + hum;
                }
                else
                {
                    // SensorDiv selects the single value this sensor shows: 1 is temperature, 2 is
                    // humidity, and any other value returns null.
                    if (tempdevice.SensorDiv == 1)
                    {
                        // A zero temperature is shown as "0.0℃" whatever scale the stored decimal
                        // carries. A nonzero value uses the decimal's own formatting, so 23.5
                        // becomes "23.5℃".
                        if (tempdevice.currentTemperature == 0M)
                        {
                            return "0.0℃";
                        }
                        else
                        {
                            return $"{tempdevice.currentTemperature}℃";
                        }
                    }
                    else if (tempdevice.SensorDiv == 2)
                    {
                        // A humidity of exactly zero is shown as the placeholder "--%" rather than
                        // "0%".
                        if (tempdevice.currentHumidity == 0M)
                        {
                            return "--%";
                        }
                        else
                        {
                            return $"{tempdevice.currentHumidity}%";
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            // Device types with no branch fall through to here, so callers must be ready for a
            // null status.
            return null;
        }
    }
}
