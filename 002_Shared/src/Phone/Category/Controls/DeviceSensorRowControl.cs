/*
 * Sensor row whose behaviour comes entirely from DeviceRowCommon.
 */
namespace Shared.Phone.Category.Controls
{
    public class DeviceSensorRowControl : DeviceRowCommon
    {
    }
}
