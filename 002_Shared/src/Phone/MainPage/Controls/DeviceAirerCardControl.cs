/*
 * Home-page card for an airer device. Clicking it opens a detail form, and its open state and
 * status queries are specialized for the Airer type. InitControl runs the base setup first and
 * then attaches the click handler.
 */
using Shared.Common;
using Shared.Phone.MainPage.ControlForm;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.MainPage.Controls
{
    public class DeviceAirerCardControl : DeviceCardCommon
    {
        public override void InitControl(CommonDevice i_device, Common.Room i_nowSelectRoom)
        {
            base.InitControl(i_device, i_nowSelectRoom);
            // Runs after base.InitControl so the handler is added to the fully built card.
            AddDetailInfoEvent(i_device);
        }

        private void AddDetailInfoEvent(CommonDevice i_device)
        {
            ButtonClickEvent += (sender, e) =>
            {
                CommonPage.Instance.IsDrawerLockMode = true;
                // IsDrawerLockMode is set before the form opens. The form's close event goes back
                // to CardDetailInfoBackEvent on this card.
                DeviceAirerDetailCardForm detailForm = new DeviceAirerDetailCardForm();
                detailForm.RowOrCardControl = this;
                // Passes the device, the room and two fixed values to the form as an object array.
                detailForm.AddForm(new object[] { i_device, nowSelectRoom,
                            965, 1316});
                detailForm.FormCloseEvent += CardDetailInfoBackEvent;
            };
        }

        public override bool CheckIsOpenStatu(CommonDevice i_device)
        {
            bool temp = false;
            // Reads the inherited device field rather than the i_device parameter.
            Airer airer = device as Airer;
            // The card counts as open when any one of the four on/off statuses is 1.
            if (airer.OnOffStatus == 1 ||
                airer.DryOnOffStatus == 1 ||
                airer.WindOnOffStatus == 1 ||
                airer.DisinfectOnOffStatus == 1)
            {
                temp = true;
            }
            return temp;
        }

        public override void SendStatuComand()
        {
            // In a virtual home no commands are sent.
            if(Config.Instance.Home.IsVirtually)
            {
                return;
            }

            if (CheckCanSendStatuComand())
            {
                // Sends one query for each of the values 2, 3, 4 and 5, which is four calls per
                // refresh.
                for (int i = 2; i < 6; i++)
                {
                    RenvetoDeviceAttributeLogic.Current.SendAirerComand(device, i);
                }
            }
        }
    }
}
