/*
 * Shows a door lock as a row without a status function. In a real home, tapping the row pushes the
 * user door lock page onto the home page stack.
 */
using ZigBee.Device;
using Shared.Common;
using Shared.Phone.UserCenter;
using Android.Graphics;
using Android.Views;
using Shared.Phone.UserView;

namespace Shared.Phone.Category.Controls
{
    public class DeviceDoorLockRowControl : DeviceRowCommon
    {
        #region Constructors

        public DeviceDoorLockRowControl()
        {
            // The constructor clears the base flag hadStatuFunction before InitControl runs.
            this.hadStatuFunction = false;
        }

        #endregion

        #region Events & Methods

        /// <summary>
        /// 初始化Control
        /// </summary>
        /// <param name="i_device"></param>
        /// <param name="i_nowSelectRoom"></param>
        public override void InitControl(CommonDevice i_device, Room i_nowSelectRoom)
        {
            base.InitControl(i_device, i_nowSelectRoom);
            // In a virtual home no tap handler is attached, so tapping the row does nothing.
            if (Config.Instance.Home.IsVirtually == false)
            {
                AddDetailInfoEvent(i_device);
            }
        }

        /// <summary>
        /// 添加细节信息被点击的事件
        /// </summary>
        /// <param name="i_device"></param>
        private void AddDetailInfoEvent(CommonDevice i_device)
        {
            this.frameTable.ButtonClickEvent += delegate
            {
                // A tap creates a new page for this room and device and adds it to HomePage.
                // PageIndex is advanced by one before the page is shown.
                UserCenter.DoorLock.UserDoorLockPage backControl = new UserCenter.DoorLock.UserDoorLockPage(base.nowSelectRoom, i_device);
                HomePage.Instance.AddChidren(backControl);
                HomePage.Instance.PageIndex += 1;
                backControl.Show();
            };
        }

        #endregion   
    }
}
