/*
 * Shows an air conditioner as a list row with an on/off switch, and opens a detail card when the
 * row is tapped. A switch tap updates the row at once, starts the shared response timer, and then
 * sends open in cooling mode or close. The row counts as open whenever the system mode is not
 * zero.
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
    public class DeviceAcRowControl : DeviceRowCommon
    {
        public override void InitControl(CommonDevice i_device, Room i_nowSelectRoom)
        {
            base.InitControl(i_device, i_nowSelectRoom);
            AddDetailInfoEvent(i_device);
            var btnSwitch = AddSwitchControl();
            btnSwitch.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                // The switch still shows the old state at this point, so the negation is the
                // requested state. The old state goes to the timer so that a timeout can restore
                // it.
                bool isOpen = !btnSwitch.IsSelected;
                SetRowOpenStatu(isOpen);
                StartCheckResponeResult(!isOpen);
                if (isOpen)
                {
                    SetDeviceStatuText(Language.StringByID(StringId.Opening));
                    (i_device as AC).Open(AC.AcMode.Cool);
                }
                else
                {
                    SetDeviceStatuText(Language.StringByID(StringId.Closing));
                    (i_device as AC).Close();
                }
            };
        }

        private void AddDetailInfoEvent(CommonDevice i_device)
        {
            this.frameTable.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                var detailCardForm = new DeviceAcDetailCardForm();
                detailCardForm.RowOrCardControl = this;
                detailCardForm.AddForm(i_device, this.nowSelectRoom, 965, 1457);
                detailCardForm.FormCloseEvent += CardDetailInfoBackEvent;
            };
        }

        public override bool CheckIsOpenStatu(CommonDevice i_device)
        {
            // Mode 0 is read as off, and any other mode shows the row as open.
            return (i_device as AC).currentSystemMode != 0;
        }

        public override void SendStatuComand()
        {
            if (CheckCanSendStatuComand())
            {
                RenvetoDeviceAttributeLogic.Current.SendACStatuComand(this.device);
            }
        }
    }
}
