namespace Shared.Phone
{
    /// <summary>
    /// 设计尺寸换算成屏幕的实际尺寸(写法:159.GetRealHeight())
    /// </summary>
    public static class RealSizeExtension
    {
        /// <summary>
        /// 设计宽度换算成实际宽度(同Application.GetRealWidth)
        /// </summary>
        /// <param name="i_size">设计宽度</param>
        /// <returns></returns>
        public static int GetRealWidth(this int i_size)
        {
            return Application.GetRealWidth(i_size);
        }

        /// <summary>
        /// 设计高度换算成实际高度(同Application.GetRealHeight)
        /// </summary>
        /// <param name="i_size">设计高度</param>
        /// <returns></returns>
        public static int GetRealHeight(this int i_size)
        {
            return Application.GetRealHeight(i_size);
        }
    }
}
