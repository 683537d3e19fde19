/*
 * Shows a fresh-air unit as a card with an on/off switch and a detail form. In a virtual home the
 * switch sets the fan status locally and redraws. In a real home it updates the card at once,
 * starts the response check, and calls Open or Close on the device. Any non-zero fan status counts
 * as open.
 */
using Shared.Common;
using Shared.Phone.MainPage.ControlForm;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.MainPage.Controls {
    public class DeviceFreshAirCardControl : DeviceCardCommon {
        public override void InitControl (CommonDevice i_device, Room i_nowSelectRoom) {
            base.InitControl (i_device, i_nowSelectRoom);
            AddDetailInfoEvent (i_device);
            var btnSwitch = AddSwitchControl ();
            btnSwitch.ButtonClickEvent += (e1, e2) => {
                // For a virtual home the fan status becomes 0 when the switch was on and 4 when it
                // was off. No command is sent.
                if (Config.Instance.Home.IsVirtually) {
                    (i_device as FreshAir).currentFanStatus = (btnSwitch.IsSelected == true ? 0 : 4);
                    RefreshControlInfo (device);
                } else {
                    // The card is flipped before the device answers, and the response check
                    // receives the state from before the click.
                    bool isOn = !btnSwitch.IsSelected;
                    this.SetCardOpenStatu (isOn);
                    StartCheckResponeResult (!isOn);
                    if (isOn == true) {
                        SetDeviceStatuText (Language.StringByID (R.MyInternationalizationString.uOpen1));
                        (i_device as FreshAir).Open ();
                    } else {
                        SetDeviceStatuText (Language.StringByID (R.MyInternationalizationString.Close));
                        (i_device as FreshAir).Close ();
                    }
                }
            };
        }

        private void AddDetailInfoEvent (CommonDevice i_device) {
            this.ButtonClickEvent += (sender, e) => {
                CommonPage.Instance.IsDrawerLockMode = true;
                DeviceFreshAirDetailCardForm form = new DeviceFreshAirDetailCardForm ();
                form.RowOrCardControl = this;
                form.AddForm (i_device, nowSelectRoom, 965, 1374);
                form.FormCloseEvent += CardDetailInfoBackEvent;
            };
        }

        public override bool CheckIsOpenStatu (CommonDevice i_device) {
            // Any fan status other than 0, such as the 4 set in a virtual home, counts as open.
            return (i_device as FreshAir).currentFanStatus != 0;
        }

        public override void SendStatuComand () {
            if (Config.Instance.Home.IsVirtually) {
                return;
            }
            if (CheckCanSendStatuComand ()) {
                RenvetoDeviceAttributeLogic.Current.SendACStatuComand (device);
            }
        }
    }
}
