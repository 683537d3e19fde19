/*
 * Shows a PM sensor as a read-only row. There is no switch, and tapping the row opens a 965 by
 * 1374 detail card. Status polling sends a PM sensor request without checking for a virtual home.
 */
using Shared.Common;
using ZigBee.Device;
using Shared.Phone.UserCenter;
using Android.Runtime;
using Shared.Phone.MainPage.ControlForm;

namespace Shared.Phone.Category.Controls
{
    public class DevicePmSensorRowControl : DeviceRowCommon
    {
        #region Events & Methods

        /// <summary>
        /// 初始化Control
        /// </summary>
        /// <param name="i_device"></param>
        /// <param name="i_nowSelectRoom"></param>
        public override void InitControl(CommonDevice i_device, Room i_nowSelectRoom)
        {
            base.InitControl(i_device, i_nowSelectRoom);
            AddDetailInfoEvent(i_device);
        }

        /// <summary>
        /// 添加细节信息被点击的事件
        /// </summary>
        /// <param name="i_device"></param>
        private void AddDetailInfoEvent(CommonDevice i_device)
        {
            this.frameTable.ButtonClickEvent += delegate
            {
                // Each tap creates a new card linked back to this row. The card's close event goes
                // to CardDetailInfoBackEvent.
                DevicePmSensorDetailCardForm form = new DevicePmSensorDetailCardForm();
                form.RowOrCardControl = this;
                form.AddForm(i_device, base.nowSelectRoom, 965, 1374);
                form.FormCloseEvent += CardDetailInfoBackEvent;
            };
        }

        /// <summary>
        /// 发送设备状态请求
        /// </summary>
        public override void SendStatuComand()
        {
            // CheckIsOpenStatu is not overridden here, so only the polling request is specific to
            // this row.
            if (CheckCanSendStatuComand())
            {
                Shared.Phone.UserCenter.RenvetoDeviceAttributeLogic.Current.SendPmSensorComand(device);
            }
        }
        #endregion
    }
}
