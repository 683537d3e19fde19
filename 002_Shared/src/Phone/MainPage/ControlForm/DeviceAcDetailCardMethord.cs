/*
 * Maps air-conditioner modes, fan speeds and swing positions to localized labels and image paths,
 * and reads or adjusts the setpoint for the current mode. Each mapping has an enum form and an
 * integer-id form. The enum forms either translate the enum to the id and call the id form, or
 * cast the enum to int, so image file names are written only in the id methods. The temperature
 * methods and IsOpen read AC.currentSystemMode to choose the field they use.
 */
using ZigBee.Device;
using static ZigBee.Device.AC;

namespace Shared.Phone.MainPage.ControlForm
{
    public class DeviceAcDetailCardMethord
    {
        /// <summary>
        /// Lower bound of the temperature range; with Temperature_High the range is 16 to 32, and
        /// Temperature_Default (26) lies inside it.
        /// </summary>
        public const int Temperature_Low = 16;
        public const int Temperature_High = 32;
        public const int Temperature_Default = 26;

        /// <summary>
        /// Any enum value other than Auto, Cool, Heat, Dry or FanOnly falls through to the Auto
        /// label, so the result is never empty.
        /// </summary>
        public static string GetModeNameByMode(AcMode acMode)
        {
            if (acMode == AcMode.Auto)
            {
                return Language.StringByID(R.MyInternationalizationString.Mode_Auto);
            }
            else if (acMode == AcMode.Cool)
            {
                return Language.StringByID(R.MyInternationalizationString.Mode_Cool);
            }
            else if (acMode == AcMode.Heat)
            {
                return Language.StringByID(R.MyInternationalizationString.Mode_Heat);
            }
            else if (acMode == AcMode.Dry)
            {
                return Language.StringByID(R.MyInternationalizationString.Mode_Dry);
            }
            else if (acMode == AcMode.FanOnly)
            {
                return Language.StringByID(R.MyInternationalizationString.Mode_FanOnly);
            }
            return Language.StringByID(R.MyInternationalizationString.Mode_Auto);
        }

        /// <summary>
        /// Same labels as GetModeNameByMode but keyed by id: 0x01 Auto, 0x03 Cool, 0x04 Heat, 0x08
        /// Dry, 0x07 FanOnly. Any other id, including 0, returns the Auto label.
        /// </summary>
        public static string GetModeNameByModeId(int acMode)
        {
            if (acMode == 0x01)
            {
                return Language.StringByID(R.MyInternationalizationString.Mode_Auto);
            }
            else if (acMode == 0x03)
            {
                return Language.StringByID(R.MyInternationalizationString.Mode_Cool);
            }
            else if (acMode == 0x04)
            {
                return Language.StringByID(R.MyInternationalizationString.Mode_Heat);
            }
            else if (acMode == 0x08)
            {
                return Language.StringByID(R.MyInternationalizationString.Mode_Dry);
            }
            else if (acMode == 0x07)
            {
                return Language.StringByID(R.MyInternationalizationString.Mode_FanOnly);
            }
            return Language.StringByID(R.MyInternationalizationString.Mode_Auto);
        }

        /// <summary>
        /// Only Low and Medium are matched; every other FanMode value gets the high label.
        /// </summary>
        public static string GetFanModeNameByFanMode(FanMode fanMode)
        {
            if (fanMode == FanMode.Low)
            {
                return Language.StringByID(R.MyInternationalizationString.Fan_Low);
            }
            else if (fanMode == FanMode.Medium)
            {
                return Language.StringByID(R.MyInternationalizationString.Fan_Middle);
            }
            else
            {
                return Language.StringByID(R.MyInternationalizationString.Fan_Height);
            }
        }

        /// <summary>
        /// Uses the same ids as GetModeNameByModeId; an unknown id gets the Auto image, so a
        /// picture is always returned.
        /// </summary>
        public static string GetModeSelectedImagePathByModeId(int acMode)
        {
            if (acMode == 0x01)
            {
                return "AC/Mode_AutoSelected.png";
            }
            else if (acMode == 0x03)
            {
                return "AC/Mode_CoolSelected.png";
            }
            else if (acMode == 0x04)
            {
                return "AC/Mode_HeatSelected.png";
            }
            else if (acMode == 0x07)
            {
                return "AC/Mode_FanSelected.png";
            }
            else if (acMode == 0x08)
            {
                return "AC/Mode_DrySelected.png";
            }
            else
            {
                return "AC/Mode_AutoSelected.png";
            }
        }

        /// <summary>
        /// Mirrors GetModeSelectedImagePathByModeId, using the file names without the "Selected"
        /// suffix. It has the same Auto fallback.
        /// </summary>
        public static string GetModeUnSelectedImagePathByModeId(int acMode)
        {
            if (acMode == 0x01)
            {
                return "AC/Mode_Auto.png";
            }
            else if (acMode == 0x03)
            {
                return "AC/Mode_Cool.png";
            }
            else if (acMode == 0x04)
            {
                return "AC/Mode_Heat.png";
            }
            else if (acMode == 0x07)
            {
                return "AC/Mode_Fan.png";
            }
            else if (acMode == 0x08)
            {
                return "AC/Mode_Dry.png";
            }
            else
            {
                return "AC/Mode_Auto.png";
            }
        }

        /// <summary>
        /// Turns the enum into the id (Auto 1, Cool 3, Heat 4, FanOnly 7, Dry 8) and delegates, so
        /// changing a file name only touches the id method.
        /// </summary>
        public static string GetModeSelectedImagePathByMode(AcMode acMode)
        {
            if (acMode == AcMode.Auto)
            {
                return GetModeSelectedImagePathByModeId(1);
            }
            else if (acMode == AcMode.Cool)
            {
                return GetModeSelectedImagePathByModeId(3);
            }
            else if (acMode == AcMode.Heat)
            {
                return GetModeSelectedImagePathByModeId(4);
            }
            else if (acMode == AcMode.FanOnly)
            {
                return GetModeSelectedImagePathByModeId(7);
            }
            else if (acMode == AcMode.Dry)
            {
                return GetModeSelectedImagePathByModeId(8);
            }
            return GetModeSelectedImagePathByModeId(1);
        }

        /// <summary>
        /// Same enum-to-id translation as GetModeSelectedImagePathByMode, for the unselected
        /// images.
        /// </summary>
        public static string GetModeUnSelectedImagePathByMode(AcMode acMode)
        {
            if (acMode == AcMode.Auto)
            {
                return GetModeUnSelectedImagePathByModeId(1);
            }
            else if (acMode == AcMode.Cool)
            {
                return GetModeUnSelectedImagePathByModeId(3);
            }
            else if (acMode == AcMode.Heat)
            {
                return GetModeUnSelectedImagePathByModeId(4);
            }
            else if (acMode == AcMode.FanOnly)
            {
                return GetModeUnSelectedImagePathByModeId(7);
            }
            else if (acMode == AcMode.Dry)
            {
                return GetModeUnSelectedImagePathByModeId(8);
            }
            return GetModeUnSelectedImagePathByModeId(1);
        }

        /// <summary>
        /// Swing ids 0 to 4 map to Swing_1 to Swing_5. For example, id 2 gives
        /// "AC/Swing_3Selected.png". Any other value gets the Auto swing image.
        /// </summary>
        public static string GetFanSwingModeSelectedImagePathByFanSwingModeId(int swingMode)
        {
            if (swingMode == 0x00)
            {
                return "AC/Swing_1Selected.png";
            }
            else if (swingMode == 0x01)
            {
                return "AC/Swing_2Selected.png";
            }
            else if (swingMode == 0x02)
            {
                return "AC/Swing_3Selected.png";
            }
            else if (swingMode == 0x03)
            {
                return "AC/Swing_4Selected.png";
            }
            else if (swingMode == 0x04)
            {
                return "AC/Swing_5Selected.png";
            }
            else
            {
                return "AC/Swing_AutoSelected.png";
            }
        }

        public static string GetFanSwingModeUnSelectedImagePathByFanSwingModeId(int swingMode)
        {
            if (swingMode == 0x00)
            {
                return "AC/Swing_1.png";
            }
            else if (swingMode == 0x01)
            {
                return "AC/Swing_2.png";
            }
            else if (swingMode == 0x02)
            {
                return "AC/Swing_3.png";
            }
            else if (swingMode == 0x03)
            {
                return "AC/Swing_4.png";
            }
            else if (swingMode == 0x04)
            {
                return "AC/Swing_5.png";
            }
            else
            {
                return "AC/Swing_Auto.png";
            }
        }

        /// <summary>
        /// Casts the enum straight to int, so this is correct only while FanSwingMode's underlying
        /// values match the ids 0 to 4 used above.
        /// </summary>
        public static string GetFanSwingModeSelectedImagePathByFanSwingMode(FanSwingMode swingMode)
        {
            return GetFanSwingModeSelectedImagePathByFanSwingModeId((int)swingMode);
        }

        public static string GetFanSwingModeUnSelectedImagePathByFanSwingMode(FanSwingMode swingMode)
        {
            return GetFanSwingModeUnSelectedImagePathByFanSwingModeId((int)swingMode);
        }

        /// <summary>
        /// Fan ids 1, 2 and 3 are low, middle and high. Any other id, including 0, falls back to
        /// the low image.
        /// </summary>
        public static string GetFanModeSelectedImagePathByFanModeId(int fanMode)
        {
            if (fanMode == 0x01)
            {
                return "AC/Fan_LowSelected.png";
            }
            else if (fanMode == 0x02)
            {
                return "AC/Fan_MiddleSelected.png";
            }
            else if (fanMode == 0x03)
            {
                return "AC/Fan_HeightSelected.png";
            }
            else
            {
                return "AC/Fan_LowSelected.png";
            }
        }

        public static string GetFanModeUnSelectedImagePathByFanModeId(int fanMode)
        {
            if (fanMode == 0x01)
            {
                return "AC/Fan_Low.png";
            }
            else if (fanMode == 0x02)
            {
                return "AC/Fan_Middle.png";
            }
            else if (fanMode == 0x03)
            {
                return "AC/Fan_Height.png";
            }
            else
            {
                return "AC/Fan_Low.png";
            }
        }

        /// <summary>
        /// Relies on FanMode's underlying values being 1, 2 and 3 for low, medium and high. Any
        /// other value shows the low image.
        /// </summary>
        public static string GetFanModeSelectedImagePathByFanMode(FanMode fanMode)
        {
            return GetFanModeSelectedImagePathByFanModeId((int)fanMode);
        }

        public static string GetFanModeUnSelectedImagePathByFanMode(FanMode fanMode)
        {
            return GetFanModeUnSelectedImagePathByFanModeId((int)fanMode);
        }

        /// <summary>
        /// 取得当前模式下的温度
        /// </summary>
        public static int GetCurrentModeTemperature(AC ac)
        {
            // Cool (0x03) and dry (0x08) both read the cooling setpoint. Heat reads the heating
            // setpoint and auto reads the auto setpoint. Any other mode, such as 0 or fan-only
            // 0x07, returns currentLocalTemperature.
            if (ac.currentSystemMode == 0x03 || ac.currentSystemMode == 0x08)
            {
                return ac.currentCoolingSetpoint;
            }
            else if (ac.currentSystemMode == 0x04)
            {
                return ac.currentHeatingSetpoint;
            }
            else if (ac.currentSystemMode == 0x01)
            {
                return ac.currentAutoSetpoint;
            }
            else
            {
                return ac.currentLocalTemperature;
            }
        }

        /// <summary>
        /// The value is added to the setpoint as an offset, not assigned. For example, cooling at
        /// 26 with temperature -1 gives 25. Only cool (0x03) and heat (0x04) change anything; in
        /// every other mode both setpoints stay as they are.
        /// </summary>
        public static void SetCurrentModeTemperature(AC ac, int temperature)
        {
            if (ac.currentSystemMode == 0x03)
            {
                ac.currentCoolingSetpoint = ac.currentCoolingSetpoint + temperature;
            }
            else if (ac.currentSystemMode == 0x04)
            {
                ac.currentHeatingSetpoint = ac.currentHeatingSetpoint + temperature;
            }
        }

        public static bool IsOpen(AC ac)
        {
            // System mode 0 is treated as off; any nonzero mode counts as on.
            if (ac.currentSystemMode == 0)
            {
                return false;
            }

            return true;
        }

        public static void ShowACIsCloseTip()
        {
            Application.RunOnMainThread(() =>
            {
                string contentText = Language.StringByID(R.MyInternationalizationString.TheACIsClose);
            });

        }
    }
}
