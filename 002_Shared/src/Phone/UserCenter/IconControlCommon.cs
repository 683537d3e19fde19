/*
 * Icon button that can briefly show its selected image when pressed. On press it sets IsSelected,
 * then clears it on the main thread after ControlCommonResourse.StatuChangedWaitTime. Feedback
 * needs both UseClickStatu = true and a SelectedImagePath before the first press.
 */
namespace Shared.Phone.UserCenter
{
    public class IconControlCommon : ButtonBase
    {
        /// <summary>
        /// 是否使用点击状态呈现功能，默认false
        /// </summary>
        public bool UseClickStatu = false;

        public IconControlCommon()
        {
            ButtonDownClickEvent += Button_MouseDownEvent;
        }
        /// <summary>
        /// 鼠标活动区域按下时的响应
        /// </summary>
        private void Button_MouseDownEvent(object sender, MouseEventArgs e)
        {
            // If either condition fails at the first press, the handler unsubscribes itself for
            // good. Enabling UseClickStatu or assigning an image afterwards then has no effect.
            if (!UseClickStatu || string.IsNullOrEmpty(SelectedImagePath))
            {
                ButtonDownClickEvent -= Button_MouseDownEvent;
                return;
            }
            // An icon that is already selected is not flashed again, so overlapping presses start
            // only one timer.
            if (!CanClick || IsSelected)
                return;
            SetSelectPictrue();
            SetUnSelectPictrue(true);
        }

        #region UI主线程方法
        /// <summary>
        /// 设置选中状态的图片
        /// </summary>
        public void SetSelectPictrue()
        {
            IsSelected = true;
        }

        /// <summary>
        /// 设置非选中状态的图片
        /// </summary>
        public void SetUnSelectPictrue(bool waitTime)
        {
            // false posts the reset to the main thread without delay. true waits
            // StatuChangedWaitTime on a worker thread first.
            if (!waitTime)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    IsSelected = false;
                });
                return;
            }

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                System.Threading.Thread.Sleep(ControlCommonResourse.StatuChangedWaitTime);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    IsSelected = false;
                });
            });
        }
        #endregion
    }
}
