/*
 * Filled, centred, white-text button that flashes a pressed colour when touched. On press it saves
 * the current background, switches to clickStatuColor, then waits
 * ControlCommonResourse.StatuChangedWaitTime on a worker thread. It then restores the saved colour
 * on the main thread. The isSelcetStatu flag keeps overlapping presses from starting a second
 * flash. The same SetClickStatu and SetNotClickStatu pair is driven by ButtonBase.CanClick.
 */
namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// Press feedback relies on ButtonDownClickEvent. ButtonBase.RemoveFromParent nulls that
    /// delegate, so the flash also stops once the button is removed.
    /// </summary>
    public class ClickButtonCommon : ButtonBase
    {
        #region 变量

        /// <summary>
        /// 旧背景颜色
        /// </summary>
        public uint oldBackgroundColor;
        /// <summary>
        /// 是否为选中状态
        /// </summary>
        private bool isSelcetStatu = false;

        /// <summary>
        /// 点击的设置所呈现的颜色
        /// </summary>
        public uint clickStatuColor = UserCenterColor.Current.ButtonClickStatuColor;

        /// <summary>
        /// 是否使用点击状态呈现功能，默认true
        /// </summary>
        public bool UseClickStatu = true;
        #endregion

        #region 主功能块

        /// <summary>
        /// 初始化
        /// </summary>
        public ClickButtonCommon()
        {
            TextColor = UserCenterColor.Current.White;
            BackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
            TextAlignment = TextAlignment.Center;
            // Combined with any other down callback. ButtonBase only raises it while CanClick is
            // true.
            ButtonDownClickEvent += Button_MouseDownEvent;
        }
        #endregion

        #region 事件响应
        /// <summary>
        /// 鼠标活动区域按下时的响应
        /// </summary>
        private void Button_MouseDownEvent(object sender, MouseEventArgs e)
        {
            // With feedback turned off, the handler unsubscribes itself at the first press, so
            // setting UseClickStatu back to true afterwards has no effect.
            if (!UseClickStatu)
            {
                ButtonDownClickEvent -= Button_MouseDownEvent;
                return;
            }
            if (!CanClick || isSelcetStatu)
                return;
            // A stored value of 0 means nothing has been captured yet, so the first press records
            // the button's own colour as the one to restore.
            if (oldBackgroundColor == 0)
                oldBackgroundColor = BackgroundColor;
            SetClickStatu();

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                System.Threading.Thread.Sleep(ControlCommonResourse.StatuChangedWaitTime);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    // The restore is skipped if the button was disabled during the wait, which
                    // leaves the pressed colour that CanClick = false applies. It is also skipped
                    // if the state was already cleared.
                    if (!CanClick || !isSelcetStatu)
                        return;
                    SetNotClickStatu();
                });
            });
        }
        #endregion

        #region UI主线程方法

        /// <summary>
        /// 设置选中状态
        /// </summary>
        public override void SetClickStatu()
        {
            // Any background that is not 0 captured earlier is kept, so repeated selection never
            // overwrites the colour to restore with clickStatuColor.
            isSelcetStatu = true;
            if (oldBackgroundColor == 0)
                oldBackgroundColor = BackgroundColor;
            BackgroundColor = clickStatuColor;
        }

        /// <summary>
        /// 设置非选中状态
        /// </summary>
        public override void SetNotClickStatu()
        {
            isSelcetStatu = false;
            BackgroundColor = oldBackgroundColor;
        }
        #endregion
    }
}
