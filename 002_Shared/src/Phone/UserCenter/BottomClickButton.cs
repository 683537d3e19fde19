/*
 * A wide rounded button at a fixed height near the bottom of the screen. Its base click goes
 * through an optional form check before the public ButtonClickEvent runs.
 */
using System;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 屏幕下方绿色的按钮
    /// </summary>
    public class BottomClickButton : ClickButtonCommon
    {
        #region 事件及成员
        public Action<Button, MouseEventArgs> ButtonClickEvent;
        /// <summary>
        /// When true, a click goes through only if the form registered under formName returns true
        /// from CheckForm.
        /// </summary>
        public bool CheckForm = false;
        public int Yaxis = 0;
        #endregion

        #region 构造函数及析构函数
        public BottomClickButton(int i_width = 907)
        {
            // Yaxis is kept as a field so other layouts can read the button's top position;
            // InformationEditorControl uses it to reserve space.
            Yaxis = Application.GetRealHeight(1472);
            this.Width = Application.GetRealWidth(i_width);
            this.Height = Application.GetRealHeight(127);
            this.Y = Yaxis;
            this.Gravity = Gravity.CenterHorizontal;
            // Half of the scaled 128 height, which gives the button fully rounded ends.
            this.Radius = (uint)Application.GetRealHeight(128) / 2;
            this.TextSize = 16;
            this.IsBold = true;
            base.ButtonClickEvent += (sender, e) =>
                {
                    // If no form is registered under formName, the check is skipped and the click
                    // goes through.
                    if (CheckForm && UserCenterResourse.DicActionForm.ContainsKey(formName))
                    {
                        bool result = UserCenterResourse.DicActionForm[formName].CheckForm();
                        if (!result)
                            return;
                    }
                    if (ButtonClickEvent != null)
                        ButtonClickEvent(sender, e);
                };
        }
        #endregion
    }
}
