/*
 * Thermostat device that keeps the last known fan mode, local temperature, cooling and heating
 * setpoints, and system mode. It asks the gateway for these values through the inherited
 * ReadAttri. Each read method sends attribute requests on the fan control or thermostat cluster;
 * this class does not handle the replies.
 */
using Newtonsoft.Json.Linq;

namespace ZigBee.Device
{
    public class ThermostatObj : CommonDevice
    {
        public int CurentFanControlMode = 999;
        public int LocalThermostat = 25;          
        public int CurentCoolingSetpoint = 25;    
        public int CurentHeatingSetpoint = 25;    
        public int CurentSystemMode = 3;          

        public ThermostatObj() : base()
        {

        }

        public void ReadThermostatCurrentMode()
        {
            ReadAttri(Cluster_ID.FanControl, AttriButeId.Switch);
        }

        /// <summary>
        /// Sends in one call the four reads that ReadThermostatLocalTemperature,
        /// ReadThermostatSystemMode, ReadThermostatCoolingSetpoint and
        /// ReadThermostatHeatingSetpoint send one at a time.
        /// </summary>
        public void ReadThermostatAttribute()
        {
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.Switch);
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.SystemMode);
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.InstalledClosedLimitLift);
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.InstalledOpenLimitTilt);
        }

        public void ReadThermostatLocalTemperature()
        {
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.Switch);
        }

        public void ReadThermostatCoolingSetpoint()
        {
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.InstalledClosedLimitLift);
        }

        public void ReadThermostatHeatingSetpoint()
        {
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.InstalledOpenLimitTilt);
        }

        public void ReadThermostatSystemMode()
        {
            ReadAttri(Cluster_ID.Thermostat, AttriButeId.SystemMode);
        }
    }
}
