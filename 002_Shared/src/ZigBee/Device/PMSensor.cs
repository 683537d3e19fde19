/*
 * Common device carrying temperature, humidity and PM2.5 values in public fields that all start at
 * zero.
 */
using System;

namespace ZigBee.Device
{
    public class PMSensor : CommonDevice
    {
        public decimal currentTemperature = 0;//当前温度
        public decimal currentHumidity = 0;//当前湿度
        public int currentPmData = 0;//当前pm2.5 数据


        public PMSensor()
        {
            Type = DeviceType.PMSensor;
        }
    }
}
