/*
 * Shows an on/off relay device as a row with a switch and a detail card whose height depends on
 * the function type. In a virtual home the switch only flips the stored on/off value and redraws.
 * Otherwise it follows the usual switch-row path: update the look, start the response timer, then
 * send 1 to open or 0 to close.
 */
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.MainPage;
using ZigBee.Device;
using Shared.Phone.Device.CommonForm;
using Shared.Phone.MainPage.ControlForm;
using Android.Views;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.Category.Controls
{
    public class DeviceAirSwitchRowControl : DeviceRowCommon
    {
        public override void InitControl(CommonDevice i_device, Room i_nowSelectRoom)
        {
            base.InitControl(i_device, i_nowSelectRoom);
            AddDetailInfoEvent(i_device);
            var btnSwitch = AddSwitchControl();
            btnSwitch.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                // Virtual homes skip the gateway. A selected switch becomes 0 and an unselected
                // one becomes 1, and then the row redraws from that value.
                if (Config.Instance.Home.IsVirtually)
                {
                    (i_device as LightBase).OnOffStatus = btnSwitch.IsSelected? 0 : 1;
                    RefreshControlInfo(device);
                    return;
                }
                bool isOpen = !btnSwitch.IsSelected;
                SetRowOpenStatu(isOpen);
                // Passing the pre-click state lets a timeout put the switch back where it was.
                StartCheckResponeResult(!isOpen);
                if (isOpen)
                {
                    SetDeviceStatuText(Language.StringByID(StringId.Opening));
                    i_device.SwitchControl(1);
                }
                else
                {
                    SetDeviceStatuText(Language.StringByID(StringId.Closing));
                    i_device.SwitchControl(0);
                }
            };
        }
        private void AddDetailInfoEvent(CommonDevice i_device)
        {
            this.frameTable.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                // Switch and socket types use a card 1290 high, and every other type gets 1316.
                int frameHeight = 0;
                if (i_device.DfunctionType == DeviceFunctionType.A开关)
                {
                    frameHeight = 1290;
                }
                else if(i_device.DfunctionType == DeviceFunctionType.A插座)
                {
                    frameHeight = 1290;
                }
                else
                {
                    frameHeight = 1316;
                }
                var detailCardForm = new DeviceRelayDetailCardForm();
                detailCardForm.RowOrCardControl = this;
                detailCardForm.AddForm(i_device, this.nowSelectRoom, 965, frameHeight);
                detailCardForm.FormCloseEvent += CardDetailInfoBackEvent;
            };
        }

        public override bool CheckIsOpenStatu(CommonDevice i_device)
        {
            // Only an OnOffStatus of 1 counts as open; 0 or any other value shows as closed.
            return (i_device as LightBase).OnOffStatus == 1;
        }

        public override void SendStatuComand()
        {
            // A virtual home never asks the gateway for status.
            if (Config.Instance.Home.IsVirtually) { return; }
            if (CheckCanSendStatuComand())
            {
                RenvetoDeviceAttributeLogic.Current.SendLightStatuComand(this.device);
            }
        }
    }
}
