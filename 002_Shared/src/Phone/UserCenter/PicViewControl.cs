/*
 * Defines a button-based picture view whose constructor sets its size through InitPictrueSize,
 * scaled when real is true.
 */
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class PicViewControl : ButtonBase
    {
        #region 自定义方法
        /// <summary>
        /// 构造函数
        /// </summary>
        public PicViewControl(int i_Width, int i_Height, bool real = true)
            : base()
        {
            this.InitPictrueSize(i_Width, i_Height, real);
        }
        #endregion
    }
}
