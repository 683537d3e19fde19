/*
 * Shows a read-only page of coordinator details for one gateway. ShowForm looks the gateway up by
 * its id, sets the title and then builds the body. InitMiddleFrame adds a white spacer and a
 * vertical list, then calls four row helpers, each appending one display-only row whose value is
 * read from the zbGateway field. The lookup must happen before InitMiddleFrame runs, because every
 * row helper dereferences that field.
 */
namespace Shared.Phone.UserCenter.GatewayUpdate
{
    public class GatewayCoordinatorInfoForm : EditorCommonForm
    {
        /// <summary>
        /// Held as a field so each row helper can append to it and read its rowSpace.
        /// </summary>
        VerticalListControl listView;
        /// <summary>
        /// Set only by ShowForm and read by all four row helpers.
        /// </summary>
        ZigBee.Device.ZbGateway zbGateway;
        public void ShowForm(string gateid)
        {
            // Must run before InitMiddleFrame, since the rows are filled from this object.
            this.zbGateway = RenvetoGatewayLogic.Current.GetLocalGateway(gateid);
           
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uCoordinator));
           
            this.InitMiddleFrame();
        }
        void InitMiddleFrame()
        {
            this.ClearBodyFrame();
            FrameLayout space = new FrameLayout();
            space.Height = Application.GetRealHeight(3);
            space.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(space);

            this.listView = new VerticalListControl(23);
            // The list starts at the spacer's bottom edge, so it sits 3 real-height units below
            // the top of the body.
            listView.Y = space.Bottom;
            listView.Height = bodyFrameLayout.Height;
            listView.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(listView);

            this.AddImageIdRow();
            this.AddFirmwareVersionRow();
            this.AddHardwareDateRow();
            this.AddHardwareVersionRow();

            // Called only after all four rows are added, with the same 23 that was passed to the
            // list's constructor.
            this.listView.AdjustRealHeight(Application.GetRealHeight(23));
          

        }

        private void AddImageIdRow()
        {
            // Each row is built with half of the list's rowSpace; the other three helpers use the
            // same value.
            FrameRowControl row = new FrameRowControl(listView.rowSpace / 2);
            // Click status is turned off because these rows only display values.
            row.UseClickStatu = false;
            this.listView.AddChidren(row);
            row.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uImageId), 300, true);
            // The caption is given width 300 and the value width 400, the same as in the other
            // rows.
            row.AddMostRightView(zbGateway.CoordinatorImageId.ToString(),400,true);
            row.AddBottomLine();
        }
        //固件版本
        private void AddFirmwareVersionRow()
        {
            FrameRowControl row = new FrameRowControl(listView.rowSpace / 2);
            row.UseClickStatu = false;
            this.listView.AddChidren(row);
            row.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uFirmwareVersion), 300, true);
            // The firmware version is passed through AppendVersion, while the other three values
            // are shown with a plain ToString.
            row.AddMostRightView(Shared.Common.LocalDevice.Current.AppendVersion(zbGateway.CoordinatorFirmwareVersion), 400, true);
            row.AddBottomLine();
        }
        //硬件年月日
        private void AddHardwareDateRow()
        {
            FrameRowControl row = new FrameRowControl(listView.rowSpace / 2);
            row.UseClickStatu = false;
            this.listView.AddChidren(row);
            row.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uHardwareDate), 300, true);
            // The date comes from GwVersionDate rather than from one of the Coordinator-prefixed
            // properties used by the other rows.
            row.AddMostRightView(zbGateway.GwVersionDate.ToString(),400,true);
            row.AddBottomLine();
        }
        //硬件版本
        private void AddHardwareVersionRow()
        {
            FrameRowControl row = new FrameRowControl(listView.rowSpace / 2);
            row.UseClickStatu = false;
            this.listView.AddChidren(row);
            row.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uHardwareVersion), 300, true);
            row.AddMostRightView(zbGateway.CoordinatorHardVersion.ToString(), 400, true);
        }
    }
}
