/*
 * A device whose constructor only sets its type to the OTA device kind.
 */
using System;

namespace ZigBee.Device
{
    [Serializable]
    public class OTADevice : CommonDevice
    {
        public OTADevice()
        {           
            Type = DeviceType.OtaDevice;

        }
    }

}
