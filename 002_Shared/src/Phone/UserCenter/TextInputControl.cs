/*
 * Text input that only forwards its width, optional height and real flag to
 * TextInputBase.InitSize.
 */
using Shared.Phone.UserView;
using Shared;
using ZigBee.Device;


namespace Shared.Phone.UserCenter
{
    public class TextInputControl : TextInputBase
    {
        public TextInputControl(int i_Width, int i_Height, bool real = false)
        {
            this.InitSize(i_Width, i_Height, real);
        }

        public TextInputControl(int i_Width,bool real = false)
        {
            this.InitSize(i_Width, real);
        }
    }
}
