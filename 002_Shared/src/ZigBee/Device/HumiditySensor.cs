/*
 * Common device that keeps a humidity value and requests a read on the relative humidity
 * measurement cluster through the inherited ReadAttri.
 */
using System;

namespace ZigBee.Device
{
    [Serializable]
    public class HumiditySensor : CommonDevice
    {
        public decimal currentHumidity = 0;//当前湿度

        public HumiditySensor()
        {
            Type = DeviceType.FreshAirHumiditySensor;
        }

        public void ReadTemperatureOrHumidity()
        {
            ReadAttri(Cluster_ID.RelativeHumidityMeasurement, AttriButeId.Switch);
        }
    }
}
