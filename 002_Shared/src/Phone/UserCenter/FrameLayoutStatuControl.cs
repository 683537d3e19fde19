/*
 * Panel that forwards taps on itself and on bound children to one ButtonClickEvent, and shows a
 * timed highlight on press. The constructor replaces the panel's own mouse-up handlers with
 * ChildrenUpEvent and adds ChildrenDownEvent. AddChidren then binds each child according to
 * ChidrenBindMode. For button children, binding goes through ButtonClickEvent and
 * MouseDownEventHandler; for images and groups it goes through the raw mouse handlers. A press
 * calls SetClickSelectStatu, waits on a worker thread, and restores on the main thread.
 * SelectStatuEvent can take over the colour change.
 */
using System;

namespace Shared.Phone.UserCenter
{
    public class FrameLayoutStatuControl : FrameLayoutBase
    {
        #region 属性

        /// <summary>
        /// 点击按键后设置选中状态回调
        /// </summary>
        public Action<bool> SelectStatuEvent;

        /// <summary>
        /// 传入的整数值会被'应用全局参数'计算转换为相应对象的整数值
        /// </summary>
        public int RadiusEx
        {
            // Write-only. The value is scaled with GetRealHeight before being stored as Radius.
            set { Radius = (uint)Application.GetRealHeight(value); }
        }

        /// <summary>
        /// 是否使用点击状态呈现功能，默认true
        /// </summary>
        public bool UseClickStatu = true;

        #endregion

        #region 变量
        /// <summary>
        /// 原始背景颜色
        /// </summary>
        private uint oldBackColor;
        /// <summary>
        /// 是否选中状态
        /// </summary>
        private bool IsSelectStatu = false;
        #endregion

        /// <summary>
        /// 面板的子元素Y坐标整体像下偏移量
        /// </summary>
        public int chidrenYaxis = 0;

        #region 主功能块

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="i_ChidrenYaxis">面板的子元素Y坐标整体像下偏移量</param>
        public FrameLayoutStatuControl(int i_ChidrenYaxis = 0)
        {
            chidrenYaxis = i_ChidrenYaxis;
            // Clearing the delegate drops any mouse-up handler already attached to the panel, so
            // only ChildrenUpEvent reacts to releases on it.
            MouseUpEventHandler = null;
            MouseUpEventHandler += ChildrenUpEvent;
            MouseDownEventHandler += ChildrenDownEvent;
        }

        /// <summary>
        /// 更改已存在控件的类型(如果是按键或者带按键的面板,需要清理已有的事件)
        /// </summary>
        /// <param name="view">已添加的控件</param>
        /// <param name="chidrenBindMode">子控件绑定模式</param>
        public void ChangedChidrenBindMode(View view, ChidrenBindMode chidrenBindMode)
        {
            // Existing bindings are removed first, then BindChidrenEvent applies the new mode, so
            // NotBind simply unbinds. For a group, only direct ButtonBase children are unbound,
            // and the scan stops at the first null child.
            if (view is ButtonBase)
            {
                ButtonBase control = view as ButtonBase;
                control.ButtonClickEvent -= ChildrenUpEvent;
                control.MouseDownEventHandler -= ChildrenDownEvent;
                BindChidrenEvent(view, chidrenBindMode);
            }
            else if (view is ImageView)
            {
                view.MouseUpEventHandler -= ChildrenUpEvent;
                view.MouseDownEventHandler -= ChildrenDownEvent;
                BindChidrenEvent(view, chidrenBindMode);
            }
            else if (view is ViewGroup)
            {
                ViewGroup viewGroup = view as ViewGroup;
                for (int i = 0; i < viewGroup.ChildrenCount; i++)
                {
                    var control = viewGroup.GetChildren(i);
                    if (control == null)
                        break;
                    else if (control is ButtonBase)
                    {
                        ButtonBase button = control as ButtonBase;
                        button.ButtonClickEvent -= ChildrenUpEvent;
                        button.MouseDownEventHandler -= ChildrenDownEvent;
                    }
                }
                viewGroup.MouseUpEventHandler -= ChildrenUpEvent;
                viewGroup.MouseDownEventHandler -= ChildrenDownEvent;
                BindChidrenEvent(view, chidrenBindMode);
            }
        }

        /// <summary>
        /// 绑定子控件响应
        /// </summary>
        private void BindChidrenEvent(View view, ChidrenBindMode chidrenBindMode)
        {
            // Every branch removes a handler before adding it, so binding the same view twice
            // leaves one subscription, not two. ButtonBase is tested before ImageView and
            // ViewGroup, so a button child is bound through ButtonClickEvent.
            if (chidrenBindMode == ChidrenBindMode.NotBind)
                return;
            else if (view is ButtonBase)
            {
                ButtonBase control = view as ButtonBase;
                control.ButtonClickEvent -= ChildrenUpEvent;
                control.MouseDownEventHandler -= ChildrenDownEvent;
                // Hooking a child button's ButtonClickEvent means the panel's handler only runs
                // when that button's own CanClick and IsFormAdding checks pass. The sender it
                // receives is the child button.
                control.ButtonClickEvent += ChildrenUpEvent;
                control.MouseDownEventHandler += ChildrenDownEvent;
            }
            else if (view is ImageView)
            {
                view.MouseUpEventHandler -= ChildrenUpEvent;
                view.MouseDownEventHandler -= ChildrenDownEvent;
                view.MouseUpEventHandler += ChildrenUpEvent;
                view.MouseDownEventHandler += ChildrenDownEvent;
            }
            else if (view is ViewGroup)
            {
                // Only direct children that are buttons are bound. Deeper descendants and other
                // child types get nothing, apart from the group's own mouse handlers added below.
                ViewGroup viewGroup = view as ViewGroup;
                for (int i = 0; i < viewGroup.ChildrenCount; i++)
                {
                    var control = viewGroup.GetChildren(i);
                    if (control == null)
                        break;
                    else if (control is ButtonBase)
                    {
                        ButtonBase button = control as ButtonBase;
                        button.ButtonClickEvent -= ChildrenUpEvent;
                        button.MouseDownEventHandler -= ChildrenDownEvent;
                        button.ButtonClickEvent += ChildrenUpEvent;
                        button.MouseDownEventHandler += ChildrenDownEvent;
                    }
                }
                viewGroup.MouseUpEventHandler -= ChildrenUpEvent;
                viewGroup.MouseDownEventHandler -= ChildrenDownEvent;
                viewGroup.MouseUpEventHandler += ChildrenUpEvent;
                viewGroup.MouseDownEventHandler += ChildrenDownEvent;
            }
        }

        /// <summary>
        /// 添加子元素view
        /// </summary>
        /// <param name="view">需要添加的子元素</param>
        /// <param name="chidrenBindMode">子控件绑定模式</param>
        public void AddChidren(View view, ChidrenBindMode chidrenBindMode = ChidrenBindMode.BindEvent)
        {
            // Set the panel's background before adding children, because the colour to restore is
            // taken here.
            oldBackColor = BackgroundColor;
            // Calling the base directly avoids re-entering the override below.
            base.AddChidren(view);
            BindChidrenEvent(view, chidrenBindMode);
        }
        /// <summary>
        /// 绑定父元素的事件
        /// </summary>
        /// <param name="view">需要添加的子元素</param>
        public override void AddChidren(View view)
        {
            // Plain adds use NotBind, so only the two-argument overload with its BindEvent default
            // wires a child to the panel.
            AddChidren(view, ChidrenBindMode.NotBind);
        }

        #endregion

        #region 事件逻辑块
        /// <summary>
        /// 子元素被按下
        /// </summary>
        private void ChildrenDownEvent(object sender, MouseEventArgs e)
        {
            // The highlight is gated by the panel's CanClick and UseClickStatu, not by the
            // child's, because child buttons deliver this handler straight from
            // MouseDownEventHandler.
            if (!UseClickStatu || !CanClick)
                return;
            StartSelectStatuAppeal(ControlCommonResourse.StatuChangedWaitTime);
        }

        /// <summary>
        /// 子元素被按起
        /// </summary>
        private void ChildrenUpEvent(object sender, MouseEventArgs e)
        {
            if (!CanClick)
                return;
            // Logging happens only when the panel itself was tapped. Child buttons have already
            // logged through ButtonBase.WriteLog.
            if (sender is FrameLayoutStatuControl)
                WriteLog();
            try
            {
                // The original sender is passed on, so a handler can tell which child was tapped.
                // Exceptions are shown as an unknown-error message and logged, not rethrown.
                ButtonClickEvent?.Invoke(sender, e);
            }
            catch (Exception ex)
            {
                ShowMsgControl msg = new ShowMsgControl(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uUnKnownError));
                msg.Show();
                RenvetoLogLogic.Current.WriteLog(ex);
            }
        }

        /// <summary>
        /// 设置为非选中状态
        /// </summary>
        public void SetClickNotSelectStatu()
        {
            // If the callback is cleared in the meantime, for example by RemoveFromParent, the
            // pending restore falls back to setting oldBackColor directly.
            IsSelectStatu = false;
            if (SelectStatuEvent != null)
                SelectStatuEvent(false);
            else
                BackgroundColor = oldBackColor;
        }

        /// <summary>
        /// 设置为选中状态
        /// </summary>
        public void SetClickSelectStatu()
        {
            IsSelectStatu = true;
            if (SelectStatuEvent != null)
                SelectStatuEvent(true);
            else
                BackgroundColor = UserCenterColor.Current.RowSelectBackColor;
        }

        /// <summary>
        /// 开始进行选中状态呈现
        /// </summary>
        /// <param name="waiTime">恢复原本状态所等待的时间，单位：毫秒</param>
        public void StartSelectStatuAppeal(int waiTime)
        {
            // Presses during an active highlight are ignored. The restore always runs after
            // waiTime milliseconds, even if CanClick changes during the wait.
            if (IsSelectStatu)
                return;
            IsSelectStatu = true;
            SetClickSelectStatu();
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                System.Threading.Thread.Sleep(waiTime);
                RenvetoThreadLogic.Current.RunMain(SetClickNotSelectStatu);
            });
        }
        #endregion

        #region UI主线程方法

        /// <summary>
        /// 移除控件拥有的点击事件，防止从内存中释放导致应用闪退
        /// </summary>
        public void RemoveBaseClickEvent()
        {
            // Only the panel's own handlers are detached. Bindings made on children stay in place.
            MouseUpEventHandler -= ChildrenUpEvent;
            MouseDownEventHandler -= ChildrenDownEvent;
        }

        /// <summary>
        /// 在UI x线程中使用，从父元素移除
        /// </summary>
        public override void RemoveFromParent()
        {
            SelectStatuEvent = null;
            base.RemoveFromParent();
        }
        #endregion

        #region 辅助方法
        private void WriteLog()
        {
            // The form ID is looked up once by walking parents to the nearest CommonFormBase, and
            // then reused for every later log.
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
            }
            RenvetoLogLogic.Current.WriteLog(RenvetoLogCore.EnumLogLevel.PrintParameter, formName + ".FrameLayoutControl 被点击");
        }
        #endregion
    }
}
