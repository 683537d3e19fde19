/*
 * Builds the backup page for one gateway. It has an auto-backup switch, an upload row that asks
 * for a backup name, and a download row that opens the backup list. ShowForm resolves realGateway
 * once, and every action uses it. The upload and download rows show an error and stop when it is
 * null. The switch's initial state is loaded on a worker thread after the page is built. A click
 * flips the switch only when the gateway accepts the new setting.
 */
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayManage
{
    public class GatewayUploadAndDownLoadForm : Shared.Phone.UserCenter.EditorCommonForm
    {
        /// <summary>
        /// Holds the ID passed to ShowForm. It is used only to resolve realGateway.
        /// </summary>
        string gatewayId = string.Empty;
        /// <summary>
        /// Filled through a ref argument in ShowForm. It stays null if no gateway is found for the
        /// ID.
        /// </summary>
        ZbGateway realGateway = null;

        public void ShowForm(string i_gatewayId)
        {
            this.gatewayId = i_gatewayId;
            // The lookup must finish before InitMiddleFrame, because the row handlers and
            // GetGatewayData all read realGateway.
            RenvetoGatewayLogic.Current.GetRealGateway( ref realGateway, gatewayId);
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uDataUploadAndDownLoad));
            this.InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            FrameLayout topBlock = new FrameLayout();
            topBlock.Height = Application.GetRealHeight(11);
            topBlock.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(topBlock);

            VerticalListControl listView = new VerticalListControl(12);
            listView.Y = topBlock.Bottom;
            listView.Height = this.bodyFrameLayout.Height - topBlock.Height;
            listView.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(listView);

            FrameRowControl rowLayout = new FrameRowControl(listView.rowSpace / 2);
            // Only the switch in this row responds to clicks, so the row highlight is turned off.
            rowLayout.UseClickStatu = false;
            listView.AddChidren(rowLayout);
            rowLayout.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uAutoBackup), 700, true);
            rowLayout.AddBottomLine();
            MostRightIconControl btnSwicth = rowLayout.AddMostRightSwitchIcon();
            btnSwicth.ButtonClickEvent += (sender, e) =>
            {
                // Asks the gateway for the opposite of the switch's current state, and flips the
                // switch only if that call returns true. When the switch is off, a successful call
                // turns it on; a failed call leaves it off.
                if (RenvetoGatewayLogic.Current.SetGatewayAutoBackupStatu(realGateway, !btnSwicth.IsSelected))
                {
                    btnSwicth.IsSelected = !btnSwicth.IsSelected;
                }
            };

            FrameRowControl rowLayout2 = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(rowLayout2);
            rowLayout2.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uUploadDataToDb), 700, true);
            rowLayout2.AddRightArrow();
            rowLayout2.AddBottomLine();
            rowLayout2.ButtonClickEvent += (sender, e) =>
            {
                // Without a resolved gateway, the dialog is never opened.
                if (realGateway == null)
                {
                    string strMsg = Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg);
                    this.ShowMassage(ShowMsgType.Error,strMsg);
                    return;
                }
                DialogInputControl dialogForm = new DialogInputControl(36);
                dialogForm.SetTitleText(Language.StringByID(R.MyInternationalizationString.uUploadData));
                dialogForm.SetTipText(Language.StringByID(R.MyInternationalizationString.uPleaseInpuBackupName));
                // The dialog closes first. The backup then runs on a worker thread with the
                // entered name passed through unchanged.
                dialogForm.ComfirmClickEvent += (textValue) =>
                {
                    dialogForm.CloseDialog();
                    RenvetoThreadLogic.Current.RunThread(() =>
                    {
                        RenvetoGatewayBackupLogic.Current.DoBackupGateway(realGateway, textValue);
                    },ShowErrorMode.YES);
                };
            };

            FrameRowControl rowLayout3 = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(rowLayout3);
            rowLayout3.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uDwonloadDataFromDb), 700, true);
            rowLayout3.AddRightArrow();
            rowLayout3.ButtonClickEvent += (sender, e) =>
            {
                if (realGateway == null)
                {
                    string strMsg = Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg);
                    this.ShowMassage(ShowMsgType.Error,strMsg);
                    return;
                }
                // The list form gets the resolved gateway, not its ID.
                GatewayBackUpListForm backUpListForm = new GatewayBackUpListForm();
                backUpListForm.AddForm(realGateway);
            };

            listView.AdjustRealHeight(Application.GetRealHeight(23), true);

            // The switch state is queried after the layout is finished, so the page appears before
            // the result arrives.
            RenvetoThreadLogic.Current.RunThread(() => 
            {
                this.GetGatewayData(btnSwicth);
            }, 
            ShowErrorMode.YES);
        }

        /// <summary>
        /// Runs on a worker thread.
        /// </summary>
        void GetGatewayData(MostRightIconControl btnSwitch)
        {
            this.ShowProgressBar();
            int result = RenvetoGatewayLogic.Current.GetGatewayAutoBackupStatu(this.realGateway);
            // -1 means the query failed. The progress bar closes in reload mode and the switch
            // stays off.
            if(result == -1)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return;
            }
            // Only 1 turns the switch on, and it does so on the main thread. Any other value
            // except -1 leaves it off.
            if(result == 1)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    btnSwitch.IsSelected = true;
                }, ShowErrorMode.YES);
            }
            // The progress bar closes in normal mode, which may happen before the main-thread
            // switch update has run.
            this.CloseProgressBar(ShowReLoadMode.NO);
        }
    }
}
