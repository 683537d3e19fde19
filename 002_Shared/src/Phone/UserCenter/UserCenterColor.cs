/*
 * Holds the app's palette as one shared uColor instance of uint fields and lets any field be
 * replaced by name at run time. Current creates the instance on first access. EditorColor sets a
 * field on that same instance through reflection, so later reads of Current see the new value.
 */
using System;
using System.Reflection;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 对颜色数据封装，方便用原生的优化器优化APP
    /// </summary>
    public class UserCenterColor
    {
        #region Singleton模式，获得当前类实例
        private static uColor m_Current;
        /// <summary>
        /// Returns a uColor, not a UserCenterColor; the palette is read through this property,
        /// while EditorColor needs a UserCenterColor instance.
        /// </summary>
        public static uColor Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new uColor();
                }
                return m_Current;
            }
        }
        #endregion

        /// <summary>
        /// 用于修改样式的统一颜色
        /// </summary>
        /// <param name="fildName">xml中的颜色标签名</param>
        /// <param name="colorValue">颜色的值</param>
        public void EditorColor(string fildName, uint colorValue)
        {
            // Creates the shared instance itself if Current has not been read yet, so an edit made
            // first is kept when Current is read later.
            if (m_Current == null)
            {
                m_Current = new uColor();
            }
            Type type = m_Current.GetType();
            // fildName must exactly match a public instance field of uColor, case included, as in
            // EditorColor("TextColor1", 0xFF000000); an unknown name makes InvokeMember throw a
            // MissingFieldException. Every field is uint, so the boxed colorValue fits any of
            // them.
            type.InvokeMember(fildName, BindingFlags.SetField, null, m_Current, new object[] { colorValue });
        }
    }

    /// <summary>
    /// 颜色
    /// </summary>
    public class uColor
    {
        /*透明色*/
        public uint Transparent;

        /*介于界面之间的背景色*/
        public uint TopFrameLayout = 0xFFF9F9F9;

        /*软件界面的统一背景色*/
        public uint BodyFrameLayout = 0xFFF5F6FA;

        /*普通按钮统一背景色*/
        public uint ClickButtonDefultColor = 0xFF232323;

        /*按钮按下去后的样式色*/
        public uint ButtonClickStatuColor = 0xFF656565;

        /*白色*/
        public uint White = 0xFFFFFFFF;

        /*黑色，行列表中的字体都用它*/
        public uint TextColor1 = 0xFF333333;

        /*黑色，用在控件里面*/
        public uint TextColor2 = 0xFF000000;

        /*白色，用于按钮显示文字*/
        public uint TextColor3 = 0xFFFFFFFF;

        /*黑色，用于列表显示*/
        public uint TextColor4 = 0xFF232323;

        /*底部分隔线的颜色*/
        public uint ButtomLine = 0x66CCCCCC;

        /*弱提醒的字体，基本上所有界面都要用到*/
        public uint TextTipColor = 0xFFCCCCCC;

        /*可连接的主机圈的颜色*/
        public uint ConcetionRoundColor = 0xFFFC744B;

        /*黑色，用于登陆界面，列表显示界面*/
        public uint BlackBackGround = 0xFF232323;

        /*文本框未选择时框的颜色*/
        public uint TextFrameColor = 0xFFCCCCCC;

        /*文本框选择时框的颜色*/
        public uint TextFrameSelectColor = 0xFFFC744B;

        /*顶部框架的标题文字颜色*/
        public uint TopLayoutTitleText = 0xFF030303;

        /*灰1*/
        public uint TextGrayColor1 = 0xFF999999;

        /*灰2*/
        public uint TextGrayColor2 = 0xFFCCCCCC;

        /*灰3*/
        public uint TextGrayColor3 = 0xFF666666;

        /*弹出框后面的背景层的颜色*/
        public uint DialogBackColor = 0x80000000;

        /*橙色，输入框选择的颜色*/
        public uint TextOrangeColor = 0xFFFC744B;

        /*列表项，选中时的背景色*/
        public uint RowSelectBackColor = 0xFFFBFBFB;

        /*错误提示背景色*/
        public uint ErrorColor = 0xFFF75858;

        /*证照界面的阴影布局颜色*/
        public uint PictrueZhezhaoColor = 0x12000000;

        /*灰*/
        public uint Gray = 0xFF6B6B6B;

        /*红*/
        public uint Red = 0xFFF62F48;

    }


}
