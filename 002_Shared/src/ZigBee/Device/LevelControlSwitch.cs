/*
 * Light-base device whose constructor only sets Type to LevelControlSwitch; its behaviour is
 * inherited.
 */
using System;

namespace ZigBee.Device
{
    /// <summary>
    /// 能级范围
    /// </summary>
    public class LevelControlSwitch : LightBase
    {
        public LevelControlSwitch()
        {
            Type = DeviceType.LevelControlSwitch;
        }
    }
}
