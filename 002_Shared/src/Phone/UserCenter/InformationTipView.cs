/*
 * Small red circle drawn next to a target control, with its size, colour and position fixed once
 * in the constructor from the target's current geometry. The view is not added to any parent here.
 */
namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 信息提示小红点界面
    /// </summary>
    public class InformationTipView : ButtonBase
    {
        #region 主功能块

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name = "TargetView" >要添加提示图标的目标对象</param>
        public InformationTipView(ButtonBase TargetView, int size = 30)
        {
            InitIconSize(size, size);
            BackgroundColor = UserCenterColor.Current.Red;
            // The scaled picture size is halved, so the radius is half the side and the square
            // becomes a circle. The cast comes before the integer division.
            Radius = (uint)GetPictrueRealSize(size) / 2;
            // The left edge sits GetRealWidth(10) to the right of the target's horizontal centre,
            // level with the target's top. It does not follow the target if it moves later.
            X = TargetView.X + (TargetView.Width / 2) + Application.GetRealWidth(10);
            Y = TargetView.Y;
        }
        #endregion
    }
}
