/*
 * Light-base device whose constructor only sets Type to AirSwitch.
 */
using System;

namespace ZigBee.Device
{
    /// <summary>
    /// 空气开关
    /// </summary>
    public class AirSwitch:LightBase
    {
        public AirSwitch()
        {
            Type = DeviceType.AirSwitch;
        }
    }
}
