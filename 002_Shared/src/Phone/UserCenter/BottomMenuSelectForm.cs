/*
 * Shows a bottom sheet with a cancel row at the very bottom and a white, top-rounded menu frame
 * stacked above it. ShowForm must run first, because it creates frameMenu and sizes it for the
 * number of menus it is given. Each AddMenu call then places one row at the next slot, using
 * menuCount as the row index. Tapping a row closes the form unless told not to, and then runs that
 * row's action. The cancel row only closes the form.
 */
using System;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 底部弹出的菜单选择：AddForm(菜单个数)之后用AddMenu逐个添加菜单，点击菜单时(默认先关闭界面)执行它的事件
    /// </summary>
    public class BottomMenuSelectForm : DialogCommonForm
    {
        /// <summary>
        /// 菜单的桌布
        /// </summary>
        private FrameLayout frameMenu = null;
        /// <summary>
        /// 已添加的菜单个数
        /// </summary>
        private int menuCount = 0;
        /// <summary>
        /// 菜单的行高
        /// </summary>
        private int rowHeight = ControlCommonResourse.ListViewRowHeight;

        /// <summary>
        /// 显示界面
        /// </summary>
        /// <param name="i_menuCount">菜单个数</param>
        public void ShowForm(int i_menuCount)
        {
            // The cancel row uses bottom gravity so it sits at the bottom edge of the body.
            var btnCancel = new NormalViewControl(bodyFrameLayout.Width, rowHeight, false);
            btnCancel.Gravity = Gravity.BottomCenter;
            btnCancel.BackgroundColor = UserCenterColor.Current.White;
            btnCancel.TextAlignment = TextAlignment.Center;
            btnCancel.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnCancel.TextID = R.MyInternationalizationString.uCancel;
            bodyFrameLayout.AddChidren(btnCancel);
            btnCancel.ButtonClickEvent += (sender, e) =>
            {
                // Closes the form without running any menu action.
                CloseForm();
            };

            frameMenu = new FrameLayout();
            frameMenu.Width = bodyFrameLayout.Width;
            // The frame's height is fixed here from i_menuCount, so the caller must pass the
            // number of AddMenu calls it will make.
            frameMenu.Height = rowHeight * i_menuCount;
            // The frame's top is the cancel row's Y minus a 23-unit gap minus the frame's own
            // height. Its bottom edge therefore sits that gap above the cancel row.
            frameMenu.Y = btnCancel.Y - Application.GetRealHeight(23) - frameMenu.Height;
            frameMenu.BackgroundColor = UserCenterColor.Current.White;
            // Only the two top corners are rounded.
            frameMenu.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            bodyFrameLayout.AddChidren(frameMenu);
        }

        /// <summary>
        /// 添加菜单
        /// </summary>
        /// <param name="i_text">菜单文本</param>
        /// <param name="clickAction">点击菜单时的事件</param>
        /// <param name="closeOnClick">点击菜单时是否先关闭界面</param>
        public void AddMenu(string i_text, Action clickAction, bool closeOnClick = true)
        {
            // A separator is drawn before every row except the first. It sits at that row's top
            // edge.
            if (menuCount > 0)
            {
                var btnLine = new NormalViewControl(frameMenu.Width, ControlCommonResourse.BottomLineHeight, false);
                btnLine.Y = rowHeight * menuCount;
                btnLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
                frameMenu.AddChidren(btnLine);
            }

            var btnMenu = new NormalViewControl(frameMenu.Width, rowHeight, false);
            // Example: the third menu has menuCount 2, so its row starts at 2 × rowHeight.
            btnMenu.Y = rowHeight * menuCount;
            btnMenu.TextAlignment = TextAlignment.Center;
            btnMenu.Text = i_text;
            frameMenu.AddChidren(btnMenu);
            btnMenu.ButtonClickEvent += (sender, e) =>
            {
                if (closeOnClick)
                {
                    // The form closes before the action runs, so an action that opens another form
                    // opens it after this one is gone.
                    CloseForm();
                }
                clickAction?.Invoke();
            };
            // Incremented last, so the next call uses the following slot.
            menuCount++;
        }
    }
}
