/*
 * A device that adds nothing to CommonDevice beyond setting Type to DeviceType.Buzzer.
 */
using System;

namespace ZigBee.Device
{
    public class Buzzer : CommonDevice
    {
        public Buzzer()
        {
            Type = DeviceType.Buzzer;
        }
    }
}
