/*
 * Serializable light-base device whose only behaviour is setting Type to ColorDimmableLight when
 * constructed.
 */
using System;

namespace ZigBee.Device
{
    /// <summary>
    /// 可调光色灯
    /// </summary>
    [Serializable]
    public class ColorDimmableLight : LightBase
    {
        public ColorDimmableLight()
        {
            Type = DeviceType.ColorDimmableLight;
        }
    }
}
