/*
 * Device class whose constructor marks each new instance as IASZone.
 */
using System;

namespace ZigBee.Device
{
    /// <summary>
    /// 红外双鉴
    /// </summary>
    public class PIRSensor : BindObj
    {
        public PIRSensor()
        {
            Type = DeviceType.IASZone;
        }
    }
}
