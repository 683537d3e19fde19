/*
 * A LightBase device that marks itself as an OnOffOutput when constructed.
 */
using System;
using Newtonsoft.Json;

namespace ZigBee.Device
{
    [Serializable]
    public class ToggleLight : LightBase
    {
        public ToggleLight() : base()
        {
            Type = DeviceType.OnOffOutput;
        }
    }
}
