/*
 * Common device that forwards on/off commands to the inherited SwitchControl and reads the switch
 * attribute on the Switch cluster.
 */
using System;

namespace ZigBee.Device
{
    [Serializable]
    public class Transverter : CommonDevice
    {
        public int OnOffStatus;//状态
		
        public Transverter()
        {
            Type = DeviceType.Transverter;
        }

        /// <summary>
        /// The command integer is passed to SwitchControl unchanged.
        /// </summary>
        public void LightOpenOFFControl(int command)
        {
            SwitchControl(command);
        }

        public void ReadOnOffStatus()
        {
            ReadAttri(Cluster_ID.Switch, AttriButeId.Switch);
        }
    }
}
