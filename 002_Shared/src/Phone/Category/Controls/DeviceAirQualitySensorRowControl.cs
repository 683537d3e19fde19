/*
 * Shows an air quality sensor as a row with no switch. Tapping the row opens its detail card, and
 * closing the card lets the base class drop or refresh the row.
 */
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.MainPage;
using ZigBee.Device;
using Shared.Phone.Device.CommonForm;
using Shared.Phone.MainPage.ControlForm;
using Android.Views;

namespace Shared.Phone.Category.Controls
{
    public class DeviceAirQualitySensorRowControl : DeviceRowCommon
    {
        public override void InitControl(CommonDevice i_device, Room i_nowSelectRoom)
        {
            base.InitControl(i_device, i_nowSelectRoom);
            AddDetailInfoEvent(i_device);
        }

        private void AddDetailInfoEvent(CommonDevice i_device)
        {
            this.frameTable.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                var detailCardForm = new DeviceAirQualitySensorDetailCardForm();
                detailCardForm.RowOrCardControl = this;
                detailCardForm.AddForm(i_device, this.nowSelectRoom, 965, 1575);
                detailCardForm.FormCloseEvent += CardDetailInfoBackEvent;
            };
        }

        public override void SendStatuComand()
        {
            // Asks for fresh readings only when the device was never read or its last update is
            // ten or more minutes old; an update five minutes ago sends nothing.
            if (CheckCanSendStatuComand())
            {
                RenvetoDeviceAttributeLogic.Current.SendAirQualitySensorComand(this.device);
            }
        }
    }
}
