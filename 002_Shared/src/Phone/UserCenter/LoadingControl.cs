/*
 * A square spinner that is created lazily on StartAction and hidden when the control is removed
 * from its parent.
 */
namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 界面中间的加载动画(转圈)，StartAction之后开始转，移除时停止
    /// </summary>
    public class LoadingControl : FrameLayout
    {
        /// <summary>
        /// 转圈
        /// </summary>
        private Loading loading;

        public LoadingControl()
        {
            Width = Application.GetRealWidth(200);
            // The height is scaled by width too, which keeps the control square on any screen
            // ratio.
            Height = Application.GetRealWidth(200);
        }

        /// <summary>
        /// 开始转圈
        /// </summary>
        public void StartAction()
        {
            // Created only once, so repeated StartAction calls restart the same spinner.
            if (loading == null)
            {
                loading = new Loading();
                loading.Width = Width;
                loading.Height = Height;
                AddChidren(loading);
            }
            loading.Start(string.Empty);
        }

        /// <summary>
        /// 在UI x线程中使用，从父元素移除
        /// </summary>
        public override void RemoveFromParent()
        {
            // Uses the null-conditional operator because the spinner exists only after
            // StartAction.
            loading?.Hide();
            base.RemoveFromParent();
        }
    }
}
