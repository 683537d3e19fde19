/*
 * Shows the Linux module details of one gateway as four read-only rows: image ID, firmware
 * version, hardware date and hardware model. ShowForm looks the gateway up by ID, then
 * InitMiddleFrame adds a thin white strip and a list and fills it by calling the row methods in
 * order.
 */
using Android.Widget;
using Android.Views;
using ZigBee.Device;
namespace Shared.Phone.UserCenter.GatewayUpdate
{
    public class GatewayLinuxInfoForm : EditorCommonForm
    {
        VerticalListControl listView = null;
        ZbGateway zbGateway = null;
        public void ShowForm(string gateid)
        {
            // The gateway comes from the local gateway lookup by this ID, and every row reads its
            // values from it.
            zbGateway=RenvetoGatewayLogic.Current.GetLocalGateway(gateid);
            SetTitleText("Linux");
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            ClearBodyFrame();

            FrameLayout topWhite = new FrameLayout();
            topWhite.Height = Application.GetRealHeight(3);
            topWhite.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(topWhite);

            listView = new VerticalListControl(23);
            // The list starts directly below the 3-unit white strip.
            listView.Y = topWhite.Bottom;
            listView.Height = bodyFrameLayout.Height;
            listView.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(listView);
            AddImageIdRow();
            AddFirmwareVersionRow();
            AddHardwareDateRow();
            AddHardwareVersionRow();
            // Heights are adjusted once all four rows are in place.
            listView.AdjustRealHeight(Application.GetRealHeight(23), true);
        }

        private void AddImageIdRow()
        {
            var lineOne = new FrameRowControl(listView.rowSpace / 2);
            lineOne.UseClickStatu = false;
            listView.AddChidren(lineOne);
            lineOne.AddLeftCaption(Language.StringByID(R.@string.ID_15528_镜像ID), 300);
            lineOne.AddMostRightView(zbGateway.LinuxImageType.ToString(), 400);
            lineOne.AddBottomLine();
        }

        private void AddFirmwareVersionRow()
        {
            var lineThree = new FrameRowControl(listView.rowSpace / 2);
            lineThree.UseClickStatu = false;
            listView.AddChidren(lineThree);
            lineThree.AddLeftCaption(Language.StringByID(R.@string.ID_15377_固件版本), 300);
            // The firmware version is formatted by AppendVersion, while the other rows show plain
            // ToString values.
            lineThree.AddMostRightView(Shared.Common.LocalDevice.Current.AppendVersion(zbGateway.LinuxFirmwareVersion), 400);
            lineThree.AddBottomLine();
        }
        private void AddHardwareDateRow()
        {
            var lineFour = new FrameRowControl(listView.rowSpace / 2);
            lineFour.UseClickStatu = false;
            listView.AddChidren(lineFour);
            lineFour.AddLeftCaption(Language.StringByID(R.@string.ID_15548_硬件日期), 300);
            lineFour.AddMostRightView(zbGateway.GwVersionDate.ToString(), 400);
            lineFour.AddBottomLine();
            
        }
        private void AddHardwareVersionRow()
        {
            var lineTwo = new FrameRowControl(listView.rowSpace / 2);
            lineTwo.UseClickStatu = false;
            listView.AddChidren(lineTwo);
            lineTwo.AddLeftCaption(Language.StringByID(R.@string.ID_15521_硬件型号), 300);
            // This last row gets no bottom line, unlike the three rows above it.
            lineTwo.AddMostRightView(zbGateway.LinuxHardVersion.ToString(), 400);
        }
    }
}
