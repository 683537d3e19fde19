/*
 * Shows a temperature or humidity sensor as a row with no switch. Tapping the row opens a 965 by
 * 1316 detail card. Polling reads the sensor directly except in a virtual home.
 */
using Shared.Common;
using ZigBee.Device;
using Shared.Phone.UserCenter;
using Android.Runtime;

namespace Shared.Phone.Category.Controls
{
    public class DeviceTemperatureRowControl : DeviceRowCommon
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
                // Each tap makes a new card linked back to this row. Closing the card runs
                // CardDetailInfoBackEvent.
                MainPage.ControlForm.DeviceTemperatureHumidityDetailCardForm form = new MainPage.ControlForm.DeviceTemperatureHumidityDetailCardForm();
                form.RowOrCardControl = this;
                form.AddForm(i_device, base.nowSelectRoom, 965, 1316);
                form.FormCloseEvent += CardDetailInfoBackEvent;
            };
        }
        #endregion

        #region control property

        /// <summary>
        /// 发送设备状态请求
        /// </summary>
        public override void SendStatuComand()
        {
            // In a real home, and only when CheckCanSendStatuComand allows it, the device is
            // converted to TemperatureSensor with as and asked to read temperature or humidity.
            if (Config.Instance.Home.IsVirtually) { return; }
            if (CheckCanSendStatuComand())
            {
                (device as ZigBee.Device.TemperatureSensor).ReadTemperatureOrHumidity();
            }
        }

        #endregion
    }
}
