/*
 * Defines an icon control whose size is set from one number for both width and height, and which
 * remembers that size.
 */
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class IconViewControl:IconControlCommon
    {
        public int IconSize;
        public IconViewControl(int size = 110, bool real = true)
            : base()
        {
            this.InitIconSize(size, size, real);
            // IconSize keeps the raw value, or the GetPictrueRealSize-scaled value when real is
            // true.
            this.IconSize = size;

            if (real)
            {
                this.IconSize = this.GetPictrueRealSize(size);
            }
        }
    }
}
