/*
 * A light-based device whose constructor marks it as an on/off switch.
 */
using System;

namespace ZigBee.Device
{
    [Serializable]
    public class HDLbutton : LightBase
    {
        public HDLbutton()
        {
            Type = DeviceType.OnOffSwitch;

        }
    }

}
