/*
 * Serializable curtain-base device; its constructor only sets Type to WindowCoveringController.
 */
using System;

namespace ZigBee.Device
{
    [Serializable]
    public class WindowCoveringController : CurtainBase
    {
        public WindowCoveringController()
        {
            Type = DeviceType.WindowCoveringController;
        }
    }
}
