/*
 * Declares a knob controller as a LightBase that only sets its device type.
 */
using System;

namespace ZigBee.Device
{
    /// <summary>
    /// 旋钮（智能控制器）
    /// </summary>
    public class DimmerSwitch : LightBase
    {
        public DimmerSwitch()
        {
            Type = DeviceType.DimmerSwitch;
        }
    }
}
