/*
 * Serializable common device that only sets Type to Repeater.
 */
using System;

namespace ZigBee.Device
{
    [Serializable]
    public class Repeater : CommonDevice
    {
        public Repeater()
        {
            Type = DeviceType.Repeater;
        }
    }
}
