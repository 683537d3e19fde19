/*
 * A message icon that shows its selected image while ControlCommonResourse.HadNewMessage is set,
 * and opens the message center when tapped. Every instance registers itself in the shared
 * listMessageManaContr, so a tap on any one of them clears the flag and deselects all of them.
 * RemoveFromParent takes the instance off that list again.
 */
using Shared.Phone.UserCenter.UserMain;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 消息图标：有新消息时显示选中的图片(红点)，点击打开消息中心
    /// </summary>
    public class MessageManagementControl : IconViewControl
    {
        #region 主功能块
        /// <summary>
        /// 消息图标，创建后登记到ControlCommonResourse.listMessageManaContr，接收到新消息时被设置为选中状态
        /// </summary>
        public MessageManagementControl() : base(69)
        {
            UnSelectedImagePath = "Item/Message.png";
            SelectedImagePath = "Item/MessageSelected.png";
            // Starts in the current state, so an icon created after a message arrived already
            // shows the mark.
            IsSelected = ControlCommonResourse.HadNewMessage;
            ControlCommonResourse.listMessageManaContr.Add(this);

            ButtonClickEvent += (sender, e) =>
            {
                //打开消息中心之后，新消息已被查看
                ControlCommonResourse.HadNewMessage = false;
                // Clears every registered icon, not just this one, so no other screen keeps
                // showing the mark.
                for (int i = 0; i < ControlCommonResourse.listMessageManaContr.Count; i++)
                {
                    ControlCommonResourse.listMessageManaContr[i].IsSelected = false;
                }
                var form = new MessageManagementForm();
                form.AddForm();
            };
        }

        /// <summary>
        /// 按是否有新消息刷新图标状态
        /// </summary>
        public void RefreshStatu()
        {
            IsSelected = ControlCommonResourse.HadNewMessage;
        }
        #endregion

        #region UI主线程方法
        /// <summary>
        /// 在UI x线程中使用，从父元素移除
        /// </summary>
        public override void RemoveFromParent()
        {
            // Unregistered before the base removal, so a later tap on another icon does not update
            // a detached control.
            ControlCommonResourse.listMessageManaContr.Remove(this);
            base.RemoveFromParent();
        }
        #endregion
    }
}
