/*
 * Lets the user pick one backup of a target gateway and apply it while replacing that gateway with
 * a real one. ShowForm stores both gateways and builds the list. SetBackupInfoToForm loads the
 * target's backup lists on a worker thread and builds the rows and a replace button on the main
 * thread. Row taps keep the chosen backup in nowSelectInfo, and its icon, labelled with the row's
 * text, in nowbtnSelect. The button confirms using that label, and DoReplaceGateway hands the
 * selection to the gateway logic; on success a timed message closes this form and
 * GatewayReplaceListForm.
 */
using System;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayManage
{
    public class GatewayReplaceBackUpListForm : EditorCommonForm
    {
        VerticalListControl listView = null;

        ZigBee.Device.ZbGateway realGateway = null;
        /// <summary>
        /// Id of the gateway being replaced. Backups are listed from this id, not from realGateway.
        /// </summary>
        string targetGwId = string.Empty;
        /// <summary>
        /// The selected backup, or null when none is selected. The replace button ignores taps
        /// while it is null.
        /// </summary>
        BackupListNameInfo nowSelectInfo = null;

        MostRightIconControl nowbtnSelect = null;
        public void ShowForm(ZigBee.Device.ZbGateway i_realGateway, string i_targetGwId)
        {

            this.realGateway = i_realGateway;
            this.targetGwId = i_targetGwId;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uSelectUseBackup));
            this.InitMiddleFrame();
        }


        void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            var topZeroLayout = new FrameLayout();
            topZeroLayout.Height = Application.GetRealHeight(11);
            topZeroLayout.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(topZeroLayout);


            this.listView = new VerticalListControl(12);
            this.listView.Y = topZeroLayout.Bottom;
            this.listView.Height = this.bodyFrameLayout.Height - topZeroLayout.Height;
            this.listView.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(this.listView);

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                this.SetBackupInfoToForm();
            });
        }


        /// <summary>
        /// Runs on a worker thread. A null from either query offers a reload and stops. If both
        /// lists are empty, an error is shown and no rows or button are built.
        /// </summary>
        void SetBackupInfoToForm()
        {
            this.ShowProgressBar();
            var pageAuto = RenvetoBackupLogic.Current.GetBackupListNameFromDB(3, this.targetGwId);
            if (pageAuto == null)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return;
            }

            var pageData = RenvetoBackupLogic.Current.GetBackupListNameFromDB(2, this.targetGwId);
            if (pageData == null)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return;
            }
            this.CloseProgressBar(ShowReLoadMode.NO);

            if (pageAuto.Count == 0 && pageData.Count == 0)
            {
                RenvetoMessageLogic.Current.ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uTaegetGatewayNotHadBackupAndDoNotReplace));
                return;
            }

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                this.listView.RemoveAll();

                this.listView.RecoverHeight();

                if (pageAuto.Count > 0)
                {
                    // The auto-backup entry is flagged with IsAutoBack = 1 before display, so the
                    // object later passed to the replace logic carries that flag.
                    pageAuto[0].IsAutoBack = 1;
                    this.AddRowlayout(pageAuto[0], pageData.Count > 0, true);
                }

                // As with the auto row, every manual row except the last gets a divider.
                for (int i = 0; i < pageData.Count; i++)
                {
                    this.AddRowlayout(pageData[i], i != pageData.Count - 1, false);
                }

                // Always true here, because the case where both lists are empty returned earlier.
                if (pageData.Count > 0 || pageAuto.Count > 0)
                {
                    var btnBottom = new BottomClickButton(907);
                    btnBottom.TextID = R.MyInternationalizationString.uReplace;

                    this.bodyFrameLayout.AddChidren(btnBottom);

                    btnBottom.ButtonClickEvent += (sender, e) =>
                      {
                          if (nowSelectInfo == null)
                          {
                              return;
                          }

                          var msg = Language.StringByID(R.MyInternationalizationString.uSelectUseBackupConfirmMsg);
                          // The {0} placeholder is filled with the selected row's displayed name,
                          // which was stored in MainKey at selection time. For the auto row this
                          // is the auto-backup text.
                          msg = msg.Replace("{0}", nowbtnSelect.MainKey);

                          this.ShowMassage(ShowMsgType.Confirm, msg, () =>
                          {
                              this.DoReplaceGateway();
                          }, null, 3);
                      };

                    listView.AdjustRealHeightByBottomButton(Application.GetRealHeight(23), 0);
                }
            });
        }

        /// <summary>
        /// Builds one selectable row. There are no edit or delete controls here, so isAuto only
        /// changes the displayed name.
        /// </summary>
        void AddRowlayout(BackupListNameInfo fileInfo, bool addLine, bool isAuto)
        {
            var btnBg = new RowLayoutControl(this.listView.rowSpace / 2);
            this.listView.AddChidren(btnBg);

            var txtText = btnBg.frameTable.AddTopView(fileInfo.BackupName, 700, true);

            if (isAuto)
            {
                txtText.TextID = R.MyInternationalizationString.uAutoBackup;
            }


            var txtTime = btnBg.frameTable.AddBottomView("", 600, true);

            // The time is shown only for creation strings of at least 19 characters; shorter ones
            // leave the text empty.
            if (fileInfo.CreatedOnUtc.Length >= 19)
            {
                txtTime.Text = UserCenterLogic.ConvertUtcTimeToLocalTime(fileInfo.CreatedOnUtc).ToString("yyyy.MM.dd HH:mm:ss");

            }

            if (addLine)
            {
                btnBg.frameTable.AddBottomLine();
            }


            var btnSelect = btnBg.frameTable.AddMostRightEmptyIcon(58, 58);
            btnSelect.UnSelectedImagePath = "Item/ItemUnSelected.png";
            btnSelect.SelectedImagePath = "Item/ItemSelected.png";

            // Toggles the row with single selection. Selecting clears the previous icon and stores
            // the backup and its displayed text. Deselecting clears both fields.
            btnBg.frameTable.ButtonClickEvent += (sender, e) =>
            {
                btnSelect.IsSelected = !btnSelect.IsSelected;

                if (btnSelect.IsSelected)
                {
                    nowSelectInfo = fileInfo;
                    if (nowbtnSelect != null)
                    {
                        nowbtnSelect.IsSelected = false;
                    }
                    nowbtnSelect = btnSelect;
                    nowbtnSelect.MainKey = txtText.Text;
                    return;
                }
                nowSelectInfo = null;
                nowbtnSelect = null;
            };
        }

        /// <summary>
        /// The callback receives a status, and only 1 is handled. On that status, a stored
        /// previously selected gateway id that equals the replaced gateway is cleared, and the
        /// success message is shown on the main thread.
        /// </summary>
        void DoReplaceGateway()
        {
            RenvetoGatewayLogic.Current.DoReplaceGateway(realGateway, targetGwId, nowSelectInfo, (div) =>
            {
                if (div == 1)
                {
                    if (GatewayResourse.AppOldSelectGatewayId == targetGwId)
                    {
                        GatewayResourse.AppOldSelectGatewayId = string.Empty;
                    }

                    RenvetoThreadLogic.Current.RunMain(() =>
                     {
                         this.ShowSuccessMsg();
                     });
                }
            });
        }

        /// <summary>
        /// Overlays a backdrop with a white card holding a title and the success text over this
        /// form. The card then closes itself together with GatewayReplaceListForm after a delay.
        /// </summary>
        void ShowSuccessMsg()
        {
            var txtBg = new FrameLayout();
            txtBg.BackgroundColor = 0x80000000;
            this.AddChidren(txtBg);

            var btnFrame = new FrameLayout();
            btnFrame.BackgroundColor = UserCenterColor.Current.White;
            btnFrame.Width = Application.GetRealWidth(622);
            btnFrame.Height = Application.GetRealHeight(317);
            btnFrame.Radius = (uint)Application.GetRealHeight(17);
            btnFrame.Gravity = Gravity.CenterHorizontal;
            btnFrame.Y = Application.GetRealHeight(792);
            txtBg.AddChidren(btnFrame);

            var btnTitle = new NormalViewControl(492, 65, true);
            btnTitle.Y = Application.GetRealHeight(68);
            btnTitle.Gravity = Gravity.CenterHorizontal;
            btnTitle.TextID = R.MyInternationalizationString.NormalTip;
            btnTitle.TextAlignment = TextAlignment.Center;
            btnTitle.TextColor = 0xFF333443;
            btnFrame.AddChidren(btnTitle);

            var btnMsg = new NormalViewControl(btnFrame.Width, Application.GetRealHeight(60), false);
            btnMsg.Y = Application.GetRealHeight(166);
            btnMsg.TextAlignment = TextAlignment.Center;
            btnMsg.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnMsg.TextID = R.MyInternationalizationString.uReplacegatewaySuccess;
            btnFrame.AddChidren(btnMsg);

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // The sleep runs on a worker thread, so the message stays visible for about two
                // seconds without blocking the UI.
                System.Threading.Thread.Sleep(2000);
                RenvetoThreadLogic.Current.RunMain(() =>
                 {
                     this.CloseForm();
                     this.CloseFormByFormName("GatewayReplaceListForm");
                 });
            });
        }
    }
}
