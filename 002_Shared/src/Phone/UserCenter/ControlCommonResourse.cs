/*
 * Shared static state for the user-center screens: a list of message-management controls with two
 * message flags, layout sizes, a guard flag against opening two forms at once, and a door-lock
 * status callback. Most sizes are scaled once, when the class is first initialized, through
 * Application.GetRealHeight or GetRealWidth, so they reflect the screen at that moment.
 */
using System.Collections.Generic;
using Shared.Phone.UserView;

namespace Shared.Phone.UserCenter
{
    public class ControlCommonResourse
    {
        #region 消息管理相关
        public static List<MessageManagementControl> listMessageManaContr = new List<MessageManagementControl>();
        public static bool HadNewMessage = false; /*是否有新消息*/
        public static bool ReadMessageAgain = true; /*重新阅读消息*/
        #endregion 消息管理相关

        #region 常用尺寸
        public static int TopMenuFrameHeight = Application.GetRealHeight(74);/*可变化的比例 = 标准背景图片比例*/
        public static int TopFrameHeight = Application.GetRealHeight(110);/*可变化的比例 = 标准背景图片比例*/
        /// <summary>
        /// Recomputed on every read from HomePage.Instance.Height, which must exist by then: the
        /// page height minus the two scaled top heights, so this is the one size that follows later
        /// changes to the page.
        /// </summary>
        public static int BodyFrameHeight => Shared.Phone.UserView.HomePage.Instance.Height - TopMenuFrameHeight - TopFrameHeight;/*主体框架高度*/
        public static int BottomFrameHeight = Application.GetRealHeight(141);/*底部框架高度*/
        public static int XXLeft = Application.GetRealWidth(58);
        public static int ListViewRowHeight = Application.GetRealHeight(127);/*列表单项高度*/
        public static int NormalControlHeight = Application.GetRealHeight(70);/*正常控件高度*/
        public static int StatuChangedWaitTime = 200;/*数据发生变化，更新界面时需要等待显示的时间*/

        public static int BottomButtonAndListViewSpace = Application.GetRealHeight(10);  /*界面上的列表控件距离下面按钮的高度*/

        public static int BottomLineHeight = 1;/*底部分隔线的高度*/

        #endregion 常用尺寸


        /// <summary>
        /// 用于记录界面上所有的表单/窗体是否是正在添加表单状态
        /// 添加表单、窗体之前先判断是否其他界面正在添加，防止同一时刻重复加载两个界面
        /// </summary>
        public static bool IsFormAdding = false;

        /// <summary>
        /// 用于判断锁控制是否正在弹控制锁界面
        /// </summary>
        public static System.Action<bool> UpdateDoorLockStatusAction = null;

        public static int TwoTextSpace = Application.GetRealWidth(20);/*两个文字的水平间距*/
    }
}
