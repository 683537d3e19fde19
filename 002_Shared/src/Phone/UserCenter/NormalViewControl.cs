/*
 * Plain ButtonBase sized at construction. The two-size constructor treats sizes as pixels unless
 * real is true; the width-only one uses the standard control height.
 */
namespace Shared.Phone.UserCenter
{
    public class NormalViewControl : ButtonBase
    { 
        public NormalViewControl(int i_Width,int i_Height, bool real = false)
        {
            InitSize(i_Width, i_Height, real);
        }

        public NormalViewControl(int i_Width, bool real)
        {
            InitSize(i_Width, real);
        }
    }
}
