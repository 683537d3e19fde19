/*
 * A LightBase device whose constructor only sets Type to DeviceType.ColorDimmerSwitch.
 */
using System;

namespace ZigBee.Device
{
    public class ColorDimmerSwitch : LightBase
    {
        public ColorDimmerSwitch ()
        {
            Type = DeviceType.ColorDimmerSwitch;
        }
    }
}
