/*
 * Base button for the user-center screens, built on the platform Button. It turns raw mouse up,
 * down and move events into the ButtonClickEvent, ButtonDownClickEvent and ButtonHappenMoveEvent
 * callbacks. The press position is recorded on down so that move events can be measured against
 * it. Callbacks are gated by CanClick, and any exception they throw is shown as an unknown-error
 * message and logged. Derived controls override SetClickStatu and SetNotClickStatu to draw their
 * pressed and normal looks, and the size helpers convert design sizes into real screen sizes.
 */
using System;
using System.Drawing;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// Subclasses such as ClickButtonCommon and IconControlCommon attach their press handling
    /// through ButtonDownClickEvent. FrameLayoutStatuControl adds its own handlers to
    /// ButtonClickEvent and MouseDownEventHandler when it binds a child button.
    /// </summary>
    public class ButtonBase : Button
    {
        #region 属性

        /// <summary>
        /// 是否可点击，修改后自动设置按键的显示状态
        /// </summary>
        public bool CanClick
        {
            // Assigning the current value does nothing. Setting true applies SetNotClickStatu and
            // setting false applies SetClickStatu, so a subclass's look follows the flag without
            // any extra call.
            set
            {
                if (m_CanClick == value)
                    return;
                m_CanClick = value;
                if (m_CanClick)
                    SetNotClickStatu();
                else
                    SetClickStatu();
            }
            get { return m_CanClick; }
        }
        /// <summary>
        /// 旧属性
        /// </summary>
        public int RadiusEx
        {
            // Write-only. The value is scaled with GetRealHeight before it becomes Radius, so
            // callers pass design units, not pixels.
            set { Radius = (uint)Application.GetRealHeight(value); }
        }
        /// <summary>
        /// Hides the base Text so readers never get null: a null base text reads as an empty
        /// string, and assigning null stores an empty string.
        /// </summary>
        public new string Text
        {
            get
            {
                if (base.Text != null)
                    return base.Text;
                return string.Empty;
            }
            set
            {
                base.Text = value == null ? string.Empty : value;
            }
        }
        #endregion

        #region 变量
        /// <summary>
        /// 是否可进行点击操作
        /// </summary>
        private bool m_CanClick = true;
        /// <summary>
        /// 此控件的主键(为了传递功能，一般没啥用处)
        /// </summary>
        public string MainKey = string.Empty;
        /// <summary>
        /// 相应处理事件
        /// </summary>
        public Action<Button, MouseEventArgs> ButtonClickEvent;
        /// <summary>
        /// 按下时的事件
        /// </summary>
        public Action<Button, MouseEventArgs> ButtonDownClickEvent;
        /// <summary>
        /// Raised from the move handler once the pointer has travelled at least 30 units on one
        /// axis from the press point.
        /// </summary>
        public Action ButtonHappenMoveEvent;
        /// <summary>
        /// Form ID cached by WriteLog on the first logged click. Null means it has not been looked
        /// up yet.
        /// </summary>
        public string formName;
        /// <summary>
        /// Label used in click logs: the button text, or UnSelectedImagePath when the text is
        /// empty. It is resolved together with formName.
        /// </summary>
        string controlName;
        /// <summary>
        /// Press position recorded on every mouse down, including presses that are then rejected,
        /// because the move handler measures from it.
        /// </summary>
        Point downPoint;
        #endregion

        #region 主功能块
        /// <summary>
        /// 初始化按键
        /// </summary>
        public ButtonBase()
        {
            // Defaults for a plain text button: size 14, the primary text colour, left-centred
            // text. Subclasses adjust these in their own constructors.
            TextSize = 14;
            TextColor = UserCenterColor.Current.TextColor1;
            TextAlignment = TextAlignment.CenterLeft;
            MouseUpEventHandler += ButtonBase_MouseUpEventHandler;
            MouseDownEventHandler += ButtonBase_MouseDownEventHandler;
            MouseMoveEventHandler += ButtonBase_MouseMoveEventHandler;
        }

        /// <summary>
        /// 设置按键的长宽
        /// </summary>
        /// <param name="i_Width"></param>
        /// <param name="i_Height"></param>
        /// <param name="real">是否为手机或真实屏幕尺寸,注意:设置为真会对参数进行相应转换设置</param>
        public void InitSize(int i_Width, int i_Height, bool real = true)
        {
            // With real true, both values are treated as design units and scaled; otherwise they
            // are used as pixels.
            if (real)
            {
                i_Width = Application.GetRealWidth(i_Width);
                i_Height = Application.GetRealHeight(i_Height);
            }
            Height = i_Height;
            Width = i_Width;
        }

        /// <summary>
        /// 设置按键的长款
        /// </summary>
        /// <param name="i_Width"></param>
        /// <param name="real">是否为手机或真实屏幕尺寸,注意:设置为真会对参数进行相应转换设置</param>
        public void InitSize(int i_Width, bool real = false)
        {
            // Unlike the two-size overload, real defaults to false here. The height always comes
            // from ControlCommonResourse.NormalControlHeight, whatever width is passed.
            if (real)
            {
                i_Width = Application.GetRealWidth(i_Width);
            }
            Height = ControlCommonResourse.NormalControlHeight;
            Width = i_Width;
        }

        /// <summary>
        /// 初始化图片的大小,一般为固定大小
        /// </summary>
        /// <param name="size">图片大小尺寸</param>
        public void InitIconSize(int i_Width, int i_Height, bool real = true)
        {
            // Uses the picture scale from GetPictrueRealSize, not the width and height screen
            // scales, so icons keep their proportions.
            if (real)
            {
                i_Width = GetPictrueRealSize(i_Width);
                i_Height = GetPictrueRealSize(i_Height);
            }
            Height = i_Height;
            Width = i_Width;
        }

        /// <summary>
        /// 初始化非固定大小的图片大小
        /// </summary>
        /// <param name="i_Width">宽度</param>
        /// <param name="i_Height">高度</param>
        /// <param name="real">是否进行真实的缩放</param>
        public void InitPictrueSize(int i_Width, int i_Height, bool real = true)
        {
            // Scales through the same RenvetoControlLogic picture scale that GetPictrueRealSize
            // uses.
            if (real)
            {
                i_Width = RenvetoControlLogic.Current.GetPictrueRealSize(i_Width);
                i_Height = RenvetoControlLogic.Current.GetPictrueRealSize(i_Height);
            }
            Height = i_Height;
            Width = i_Width;
        }

        #region 按键事件响应

        /// <summary>
        /// 按键抬起事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonBase_MouseUpEventHandler(object sender, MouseEventArgs e)
        {
            // If no click callback exists at the first release, this handler removes itself. After
            // that, a ButtonClickEvent assigned later is never invoked by this button, so the
            // callback must be set before the first tap.
            if (ButtonClickEvent == null)
            {
                MouseUpEventHandler -= ButtonBase_MouseUpEventHandler;
                return;
            }
            // A release is ignored while the button is disabled or while
            // ControlCommonResourse.IsFormAdding is true.
            if (CanClick && !ControlCommonResourse.IsFormAdding)
            {
                WriteLog(0);
                try
                {
                    // The callback receives this button as sender. An exception from it does not
                    // escape: the user sees an unknown-error message and the exception goes to the
                    // log.
                    ButtonClickEvent(this, e);
                }
                catch (Exception ex)
                {
                    ShowMsgControl msg = new ShowMsgControl(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uUnKnownError));
                    msg.Show();
                    RenvetoLogLogic.Current.WriteLog(ex);
                }
            }
        }

        /// <summary>
        /// 按键按下事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonBase_MouseDownEventHandler(object sender, MouseEventArgs e)
        {
            // Recorded before the CanClick check so that move tracking works even when the down
            // callback is skipped.
            downPoint.X = (int)e.X;
            downPoint.Y = (int)e.Y;
            if (!CanClick || ButtonDownClickEvent == null)
                return;
            try
            {
                ButtonDownClickEvent(this, e);
            }
            catch (Exception ex)
            {
                ShowMsgControl msg = new ShowMsgControl(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uUnKnownError));
                msg.Show();
                RenvetoLogLogic.Current.WriteLog(ex);
            }
        }

        /// <summary>
        /// 响应按键按下之后移动行为
        /// </summary>
        private void ButtonBase_MouseMoveEventHandler(object sender, MouseEventArgs e)
        {
            // Like the up handler, this detaches itself permanently when no move callback is set
            // at the first move event.
            if (ButtonHappenMoveEvent == null)
            {
                MouseMoveEventHandler -= ButtonBase_MouseMoveEventHandler;
                return;
            }
            // Each axis is tested on its own, not as a distance. Example: pressing at (100, 200)
            // and moving to (125, 232) gives dx 25, which is below 30, and dy 32, which reaches
            // 30, so the callback fires. It fires again on every further move event past the
            // threshold.
            int moveDistance = (int)e.X - downPoint.X;
            if (moveDistance >= 30 || moveDistance <= -30)
            {
                ButtonHappenMoveEvent();
                return;
            }
            moveDistance = (int)e.Y - downPoint.Y;
            if (moveDistance >= 30 || moveDistance <= -30)
            {
                ButtonHappenMoveEvent();
                return;
            }
        }
        #endregion

        /// <summary>
        /// 按键一般会有选中样式
        /// </summary>
        public virtual void SetClickStatu()
        {
        }

        /// <summary>
        /// 按键的非选中样式
        /// </summary>
        public virtual void SetNotClickStatu()
        {
        }

        /// <summary>
        /// 在UI x线程中使用，从父元素移除
        /// </summary>
        public override void RemoveFromParent()
        {
            // Both callbacks are cleared first so the removed control stops holding its handlers.
            // The base removal only runs while a parent exists.
            ButtonClickEvent = null;
            ButtonDownClickEvent = null;
            if (Parent != null)
                base.RemoveFromParent();
        }
        #endregion

        #region 辅助方法
        /// <summary>
        /// 根据按键标题文字适配界面的长度,只适用于文字按键
        /// </summary>
        /// <returns></returns>
        public int GetRealWidthByText()
        {
            // An empty caption yields a fixed width of GetRealWidth(25). Otherwise the width is
            // the measured text width plus GetRealWidth(12) of padding.
            if (String.IsNullOrEmpty(Text))
                return Application.GetRealWidth(25);
            return GetTextWidth() + Application.GetRealWidth(12);
        }

        /// <summary>
        /// 根据原始图片大小设置相应的大小
        /// </summary>
        public int GetPictrueRealSize(int i_size)
        {
            return RenvetoControlLogic.Current.GetPictrueRealSize(i_size);
        }

        /// <summary>
        /// div 0 writes a click message and any other value writes a long-press message. The only
        /// call shown passes 0.
        /// </summary>
        private void WriteLog(int div)
        {
            // The form and control names are resolved once, on the first log. The parent chain is
            // walked up to the nearest CommonFormBase, and formName stays empty if none is found.
            // Later changes to Text are not reflected in the log label.
            if (formName == null)
            {
                formName = string.Empty;
                View form = Parent;

                while (form != null)
                {
                    if (form is CommonFormBase)
                    {
                        formName = (form as CommonFormBase).FormID;
                        break;
                    }
                    form = form.Parent;
                }
                if (!String.IsNullOrEmpty(Text))
                    controlName = Text;
                else
                    controlName = UnSelectedImagePath;
            }
            if (div == 0)
                RenvetoLogLogic.Current.WriteLog(RenvetoLogCore.EnumLogLevel.PrintParameter, formName + "的" + "[" + controlName + "]" + "按键被点击");
            else
                RenvetoLogLogic.Current.WriteLog(RenvetoLogCore.EnumLogLevel.PrintParameter, formName + "的" + "[" + controlName + "]" + "按键被长按");
        }
        #endregion
    }
}
