namespace Shared.Phone.Device.CommonForm
{
    /// <summary>
    /// 弹出菜单的方向（选择楼层的背景图片：Floor/SelectFloor_Left_n.png 或 Floor/SelectFloor_Right_n.png）
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// 左
        /// </summary>
        Left = 0,
        /// <summary>
        /// 右
        /// </summary>
        Right = 1
    }
}
