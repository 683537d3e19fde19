/*
 * Shows a colour-temperature light as a card with an on/off switch and a detail form. The switch
 * reads the light's brightness by reflection, through a field named "Level", so a light whose
 * level is zero comes on at a usable brightness. In a virtual home the switch only changes the
 * local state and redraws the card. In a real home it updates the card at once, starts the
 * response check, and then sends the command. Tapping the card opens one of two detail forms,
 * depending on whether the light is a mini light.
 */
using System;
using Shared.Common;
using Shared.Phone.MainPage.ControlForm;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.MainPage.Controls {
    public class DeviceColorTemperatureCardControl : DeviceCardCommon {
        public override void InitControl (CommonDevice i_device, Room i_nowSelectRoom) {
            base.InitControl (i_device, i_nowSelectRoom);
            AddDetailInfoEvent (i_device);
            var btnSwitch = AddSwitchControl ();
            btnSwitch.ButtonClickEvent += (e1, e2) => {
                // Reflection reads the field, so the runtime type of i_device must have a public
                // field "Level"; a property with that name would not be found.
                var lightLev = Convert.ToInt32 (i_device.GetType ().InvokeMember ("Level", System.Reflection.BindingFlags.GetField, null, i_device, null));
                if (Config.Instance.Home.IsVirtually) {
                    (i_device as LightBase).OnOffStatus = (btnSwitch.IsSelected == true ? 0 : 1);
                    // Example: the switch was off and the stored level is 0, so OnOffStatus
                    // becomes 1 and Level is set to 100. Without this, a virtual light would show
                    // as on with no brightness.
                    if ((i_device as LightBase).OnOffStatus == 1 && lightLev == 0) {
                        i_device.GetType ().InvokeMember ("Level", System.Reflection.BindingFlags.SetField, null, i_device, new object [] { 100 });
                    }
                    RefreshControlInfo (device);
                } else {
                    // The new state is the inverse of the switch's current selection. The card is
                    // updated before any reply arrives, and the response check gets the state from
                    // before the click.
                    bool isOn = !btnSwitch.IsSelected;
                    SetCardOpenStatu (isOn);
                    StartCheckResponeResult (!isOn);
                    if (isOn == true) {
                        SetDeviceStatuText (Language.StringByID (R.MyInternationalizationString.uOpen1));
                        if (lightLev == 0) {
                            // Turning on a light whose level is 0 sends SetLevel(255) in place of
                            // an on command, so it comes on at full level.
                            i_device.GetType ().InvokeMember ("SetLevel", System.Reflection.BindingFlags.InvokeMethod, null, i_device, new object [] { 255 });
                        } else {
                            i_device.SwitchControl (1);
                            // The level query waits 300 ms on a background thread, which gives the
                            // on command time to land before the level is read back.
                            RenvetoThreadLogic.Current.RunThread (() => {
                                System.Threading.Thread.Sleep (300);
                                RenvetoDeviceAttributeLogic.Current.SendLevelStatuComand (i_device);
                            }, ShowErrorMode.YES);
                        }
                    } else {
                        SetDeviceStatuText (Language.StringByID (R.MyInternationalizationString.Close));
                        i_device.SwitchControl (0);
                    }
                }

            };
        }

        private void AddDetailInfoEvent (CommonDevice i_device) {
            this.ButtonClickEvent += (sender, e) => {
                CommonPage.Instance.IsDrawerLockMode = true;
                // Both branches open a form of the same size, 965 by 1466. Only the form type
                // differs.
                if (!LocalDevice.Current.IsMiniLight(this.device)) {
                    DeviceColorTemperatureLightDetailCardForm form = new DeviceColorTemperatureLightDetailCardForm ();
                    form.RowOrCardControl = this;
                    form.AddForm (i_device, nowSelectRoom, 965, 1466);
                    form.FormCloseEvent += CardDetailInfoBackEvent;
                } else {
                    DeviceMiniLightDetailCardForm form = new DeviceMiniLightDetailCardForm ();
                    form.RowOrCardControl = this;
                    form.AddForm (i_device, nowSelectRoom, 965, 1466);
                    form.FormCloseEvent += CardDetailInfoBackEvent;
                }
            };
        }

        public override bool CheckIsOpenStatu (CommonDevice i_device) {
            // The card counts as open only when OnOffStatus is exactly 1.
            return (i_device as LightBase).OnOffStatus == 1;
        }

        public override void SendStatuComand () {
            if (Config.Instance.Home.IsVirtually) {
                return;
            }
            if (CheckCanSendStatuComand ()) {
                RenvetoDeviceAttributeLogic.Current.SendColorTemperatureLightStatuComand (device);
            }
        }
    }
}
