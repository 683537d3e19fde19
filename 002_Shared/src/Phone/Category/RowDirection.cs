namespace Shared.Phone.Category
{
    /// <summary>
    /// 行的排列方向：列表控件的行间隔、行控件的子控件Y坐标偏移量（设计值）
    /// </summary>
    public static class RowDirection
    {
        /// <summary>
        /// 竖直排列（行与行之间无间隔，子控件不偏移）
        /// </summary>
        public const int Vertical = 0;
    }
}
