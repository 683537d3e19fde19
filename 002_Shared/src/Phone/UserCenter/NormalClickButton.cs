/*
 * Clickable button whose constructor only passes its size and unit flag to InitSize.
 */
namespace Shared.Phone.UserCenter
{
    public class NormalClickButton:ClickButtonCommon
    {
        public NormalClickButton(int i_Width, int i_Height, bool real = false)
        {
            InitSize(i_Width, i_Height, real);
        }
    }
}
