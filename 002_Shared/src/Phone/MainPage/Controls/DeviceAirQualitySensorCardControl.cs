/*
 * Shows an air-quality sensor as a card whose tap opens a detail form. Its status query goes out
 * only for a real, non-virtual home and only when the base check allows it.
 */
using Shared.Common;
using Shared.Phone.MainPage.ControlForm;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.MainPage.Controls {
    public class DeviceAirQualitySensorCardControl : DeviceCardCommon {
        public override void InitControl (CommonDevice i_device, Room i_nowSelectRoom) {
            base.InitControl (i_device, i_nowSelectRoom);
            AddDetailInfoEvent (i_device);
        }
        private void AddDetailInfoEvent (CommonDevice i_device) {
            this.ButtonClickEvent += (sender, e) => {
                CommonPage.Instance.IsDrawerLockMode = true;
                DeviceAirQualitySensorDetailCardForm form = new DeviceAirQualitySensorDetailCardForm ();
                form.RowOrCardControl = this;
                // The form is sized 965 by 1575. Its close event goes back to the card, so the
                // card can react once the detail view closes.
                form.AddForm (i_device, nowSelectRoom, 965, 1575);
                form.FormCloseEvent += CardDetailInfoBackEvent;
            };
        }

        public override void SendStatuComand () {
            if (Config.Instance.Home.IsVirtually) {
                return;
            }
            if (CheckCanSendStatuComand ()) {
                RenvetoDeviceAttributeLogic.Current.SendAirQualitySensorComand (device);
            }
        }
    }
}
