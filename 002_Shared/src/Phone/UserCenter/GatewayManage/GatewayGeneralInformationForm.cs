/*
 * Builds a read-only page of information rows for one gateway. The name, model, serial number, ID
 * and IP rows are filled at once from the gateway object and RenvetoGatewayLogic. The coordinator
 * channel, PAN ID and manufacturer rows are added only when the home is neither a template nor
 * virtual. In that case GetGatewayData runs on a worker thread to query the coordinator MAC,
 * channel and PAN ID, then writes them into the blank labels on the main thread. The MAC row is
 * created in every case, but only GetGatewayData sets its text.
 */
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayManage
{
    public class GatewayGeneralInformationForm: Shared.Phone.UserCenter.EditorCommonForm
    {
        /// <summary>
        /// Sets the title first, then builds the body for the given gateway.
        /// </summary>
        public void ShowForm(ZbGateway i_gateway)
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uGeneralInformation));
            this.InitMiddleFrame(i_gateway);
        }

        void InitMiddleFrame(ZbGateway i_gateway)
        {
            // Clears the body so that building it again does not stack a second list on top of the
            // first.
            this.ClearBodyFrame();
            VerticalListControl listView = new VerticalListControl(23);
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(listView);

            // Each row gets half of the list's row spacing as its own spacing. The same pattern is
            // repeated for every row below.
            FrameRowControl rowLayout = new FrameRowControl(listView.rowSpace / 2);
            // These rows only display values, so the click highlight is turned off.
            rowLayout.UseClickStatu = false;
            listView.AddChidren(rowLayout);
            rowLayout.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uDeviceName), 300, true);
            rowLayout.AddMostRightView(RenvetoGatewayLogic.Current.GetGatewayName(i_gateway), 600, true);
            rowLayout.AddBottomLine();

            FrameRowControl rowLayout2 = new FrameRowControl(listView.rowSpace / 2);
            rowLayout2.UseClickStatu = false;
            listView.AddChidren(rowLayout2);
            rowLayout2.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uModelIdentifier), 300, true);
            // The label starts empty; SetGatewayImageText then fills it from the gateway.
            NormalViewControl btnType = rowLayout2.AddMostRightView("",700,true);
            RenvetoGatewayLogic.Current.SetGatewayImageText(btnType, i_gateway);
            rowLayout2.AddBottomLine();

            FrameRowControl rowLayout5 = new FrameRowControl(listView.rowSpace / 2);
            rowLayout5.UseClickStatu = false;
            listView.AddChidren(rowLayout5);
            rowLayout5.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uSerialNumber), 300, true);
            // When the serial number is null or empty, a fixed string is shown in its place.
            rowLayout5.AddMostRightView(!string.IsNullOrEmpty(i_gateway.GwSerialNum) ? i_gateway.GwSerialNum : "000000000000", 600, true);
            rowLayout5.AddBottomLine();

            FrameRowControl rowLayout6 = new FrameRowControl(listView.rowSpace / 2);
            rowLayout6.UseClickStatu = false;
            listView.AddChidren(rowLayout6);
            rowLayout6.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uGatewayID), 300, true);
            rowLayout6.AddMostRightView(i_gateway.GwId, 600, true);
            rowLayout6.AddBottomLine();

            FrameRowControl rowLayout3 = new FrameRowControl(listView.rowSpace / 2);
            rowLayout3.UseClickStatu = false;
            listView.AddChidren(rowLayout3);
            rowLayout3.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uGatewayIP), 300, true);
            rowLayout3.AddMostRightView(i_gateway.GwIP, 600, true);
            rowLayout3.AddBottomLine();

            FrameRowControl rowLayout7 = new FrameRowControl(listView.rowSpace / 2);
            rowLayout7.UseClickStatu = false;
            listView.AddChidren(rowLayout7);
            rowLayout7.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uCoordinatorMac), 300, true);
            // Kept as a local so GetGatewayData can fill it later. It has no text until then.
            NormalViewControl btnMac = rowLayout7.AddMostRightView("",600,true);
            rowLayout7.AddBottomLine();

            // Template and virtual homes skip the coordinator rows and the network query, so no
            // progress bar is shown for them.
            if (Shared.Common.Config.Instance.Home.IsShowTemplate == false && Shared.Common.Config.Instance.Home.IsVirtually == false)
            {
                FrameRowControl rowLayout8 = new FrameRowControl(listView.rowSpace / 2);
                rowLayout8.UseClickStatu = false;
                listView.AddChidren(rowLayout8);
                rowLayout8.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uCoordinatorChannel), 300, true);
                NormalViewControl btnChannel = rowLayout8.AddMostRightView("", 600, true);
                rowLayout8.AddBottomLine();

                FrameRowControl rowLayout9 = new FrameRowControl(listView.rowSpace / 2);
                rowLayout9.UseClickStatu = false;
                listView.AddChidren(rowLayout9);
                rowLayout9.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uCoordinatorPanid), 300, true);
                NormalViewControl btnPanId = rowLayout9.AddMostRightView("", 600, true);
                rowLayout9.AddBottomLine();

                FrameRowControl rowLayout11 = new FrameRowControl(listView.rowSpace / 2);
                rowLayout11.UseClickStatu = false;
                listView.AddChidren(rowLayout11);
                rowLayout11.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uManufacturerName), 300, true);
                // As the last row, it gets no bottom line.
                rowLayout11.AddMostRightView("Example Devices", 600, true);

                // The query runs off the UI thread. The three blank labels are passed in so the
                // worker can update them once results arrive.
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    this.GetGatewayData(i_gateway, btnMac, btnChannel, btnPanId);
                },
                ShowErrorMode.YES);
            }

            // Resizes the list to fit the rows it actually holds, which differs between the
            // conditional and plain layouts.
            listView.AdjustRealHeight(Application.GetRealHeight(23), true);
        }

        /// <summary>
        /// Runs on a worker thread. The three queries run in order, and the first one that fails
        /// stops the rest. For example, if the MAC comes back but the channel is -1, the PAN ID is
        /// never requested and no label changes.
        /// </summary>
        void GetGatewayData(ZbGateway gateway, NormalViewControl btnMac, NormalViewControl btnChannel, NormalViewControl btnPanid)
        {
            ShowProgressBar();
            string strMac = RenvetoGatewayLogic.Current.GetGatewayCoordinatorMac(gateway);
            // Null means the MAC query failed. The progress bar closes in reload mode and every
            // label stays blank.
            if (strMac == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return;
            }
            // -1 is the failure value for both the channel and the PAN ID queries.
            int intChannel = RenvetoGatewayLogic.Current.GetGatewayChannelId(gateway);
            if (intChannel == -1)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return;
            }
            int intPanId = RenvetoGatewayLogic.Current.GetGatewayPanId(gateway);
            if (intPanId == -1)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return;
            }
            // The progress bar closes in normal mode only after all three values have arrived.
            CloseProgressBar(ShowReLoadMode.NO);
            // Label text is set on the main thread because this method runs on a worker thread.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                btnMac.Text = strMac;
                btnChannel.Text = intChannel.ToString();
                btnPanid.Text = intPanId.ToString();
            }, ShowErrorMode.YES);
        }
    }
}
