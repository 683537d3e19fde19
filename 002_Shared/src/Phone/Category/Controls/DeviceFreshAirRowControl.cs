/*
 * Shows a fresh-air unit as a row with an on/off switch, and opens a 965 by 1374 detail card when
 * the row is tapped. The switch calls the device's Open or Close methods. The row counts as on
 * whenever currentFanStatus is non-zero. Unlike the light rows, neither the switch nor status
 * polling checks for a virtual home.
 */
using System;

using Shared.Common;
using ZigBee.Device;
using Shared.Phone.UserCenter;

namespace Shared.Phone.Category.Controls
{
    public class DeviceFreshAirRowControl : DeviceRowCommon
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
            MostRightIconControl btnSwitch = AddSwitchControl();
            btnSwitch.ButtonClickEvent += delegate
            {
                // willOpen inverts the current selection, and the row is marked at once.
                // StartCheckResponeResult receives true when closing.
                Boolean willOpen = (btnSwitch.IsSelected == false);

                this.SetRowOpenStatu(willOpen);
                this.StartCheckResponeResult(willOpen == false);

                if (willOpen)
                {
                    // The device is converted with as, so it must be a FreshAir for Open or Close
                    // to be reached.
                    SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.uOpen1)); //"开启状态"
                    (i_device as ZigBee.Device.FreshAir).Open();
                }
                else
                {
                    SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.Close)); //"关闭状态"
                    (i_device as ZigBee.Device.FreshAir).Close();
                }
            };
        }

        /// <summary>
        /// 添加细节信息被点击的事件
        /// </summary>
        /// <param name="i_device"></param>
        private void AddDetailInfoEvent(CommonDevice i_device)
        {
            this.frameTable.ButtonClickEvent += delegate
            {
                // Each tap builds a new card linked back to this row. Closing it runs
                // CardDetailInfoBackEvent.
                MainPage.ControlForm.DeviceFreshAirDetailCardForm form = new MainPage.ControlForm.DeviceFreshAirDetailCardForm();
                form.RowOrCardControl = this;
                form.AddForm(i_device, base.nowSelectRoom, 965, 1374);
                form.FormCloseEvent += CardDetailInfoBackEvent;
            };
        }

        /// <summary>
        /// 检查设备开关状态
        /// </summary>
        /// <returns></returns>
        public override Boolean CheckIsOpenStatu(CommonDevice i_device)
        {
            // Any non-zero fan status, not just 1, counts as on.
            return ((ZigBee.Device.FreshAir)i_device).currentFanStatus != 0;
        }

        /// <summary>
        /// 发送设备状态请求
        /// </summary>
        public override void SendStatuComand()
        {
            // Status is requested even in a virtual home, whenever CheckCanSendStatuComand allows
            // it.
            if (CheckCanSendStatuComand())
            {
                Shared.Phone.UserCenter.RenvetoDeviceAttributeLogic.Current.SendFreshAirStatuComand(device);
            }
        }
        #endregion
    }
}
