/*
 * Shows a temperature-sensor card that opens a temperature and humidity detail form when tapped.
 * Its status refresh asks the sensor for its readings, unless the home is virtual or the base
 * check refuses.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.MainPage.Controls
{
    public class DeviceTemperatureCardControl : DeviceCardCommon
    {
        public override void InitControl(CommonDevice i_device, Room i_nowSelectRoom)
        {
            // The base class sets up the card first, so the handler below attaches to a fully
            // built control.
            base.InitControl(i_device, i_nowSelectRoom);
            AddDetailInfoEvent(i_device);
        }
        private void AddDetailInfoEvent(CommonDevice i_device)
        {
            ButtonClickEvent += new Action<object, MouseEventArgs>((sender, e) =>
            {
                // Locks the drawer before the detail form opens; CardDetailInfoBackEvent runs when
                // the form closes.
                CommonPage.Instance.IsDrawerLockMode = true;
                ControlForm.DeviceTemperatureHumidityDetailCardForm form = new ControlForm.DeviceTemperatureHumidityDetailCardForm();
                form.RowOrCardControl = this;
                form.AddForm(i_device, nowSelectRoom, 965, 1316);
                form.FormCloseEvent += CardDetailInfoBackEvent;
            });
        }

        public override void SendStatuComand()
        {
            // A virtual home has no real sensor, so no read command is sent.
            if (Config.Instance.Home.IsVirtually)
            {
                return;
            }
            if(CheckCanSendStatuComand())
            (device as TemperatureSensor).ReadTemperatureOrHumidity();
        }
    }
}
