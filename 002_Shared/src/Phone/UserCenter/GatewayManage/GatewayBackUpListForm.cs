/*
 * Lists a gateway's saved backups and lets the user pick one to download and restore onto that
 * gateway, or rename or delete one. ShowForm stores the gateway and builds the list area.
 * SetBackupInfoToForm then loads both backup lists on a worker thread and rebuilds the rows and
 * the bottom button on the main thread. AddRowlayout wires each row's selection into the shared
 * fields nowSelectBackId and nowbtnSelect, which the download button reads. Rename and delete each
 * call the backend on a worker thread and then reload the whole list through SetBackupInfoToForm.
 */
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayManage
{
    public class GatewayBackUpListForm : EditorCommonForm
    {
        VerticalListControl listView = null;

        ZigBee.Device.ZbGateway realGateway = null;

        /// <summary>
        /// Icon of the currently selected row. It is kept so that selecting another row can clear
        /// it, which gives single selection.
        /// </summary>
        MostRightIconControl nowbtnSelect = null;

        /// <summary>
        /// Held as a field so each reload can remove the previous download button before adding a
        /// new one; otherwise buttons would stack on the body frame.
        /// </summary>
        BottomClickButton btnDownload = null;

        /// <summary>
        /// Id of the selected backup, or empty when nothing is selected. The download button does
        /// nothing while it is empty.
        /// </summary>
        string nowSelectBackId = string.Empty;
        /// <summary>
        /// Must be called before anything else, since every later load reads realGateway's GwId.
        /// </summary>
        public void ShowForm(ZigBee.Device.ZbGateway i_zbGateway)
        {

            this.realGateway = i_zbGateway;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uDwonloadData));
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

            // Loading runs off the main thread because SetBackupInfoToForm performs blocking
            // backend queries and moves its UI work back to the main thread itself.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                this.SetBackupInfoToForm();
            });
        }


        /// <summary>
        /// Runs on a worker thread. Both lists must load: a null from either query closes the
        /// progress bar with reload offered and leaves the list untouched. The selection is reset
        /// first because the rows are about to be rebuilt.
        /// </summary>
        void SetBackupInfoToForm()
        {
            nowSelectBackId = string.Empty;
            nowbtnSelect = null;

            this.ShowProgressBar();
            // The list from this query is shown as the auto-backup row, and only its first entry
            // is used.
            var pageAuto = RenvetoBackupLogic.Current.GetBackupListNameFromDB(3, this.realGateway.GwId);
            if (pageAuto == null)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return;
            }

            var pageData = RenvetoBackupLogic.Current.GetBackupListNameFromDB(2, this.realGateway.GwId);
            if (pageData == null)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return;
            }
            this.CloseProgressBar(ShowReLoadMode.NO);

            // Row controls are created on the main thread, after the progress bar has been closed.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                this.listView.RemoveAll();

                this.listView.RecoverHeight();

                // autoID remembers the auto backup's id, so the download handler can tell whether
                // the selected id is the auto backup.
                string autoID = string.Empty;
                if (pageAuto.Count > 0)
                {
                    autoID = pageAuto[0].Id;
                    // The auto row gets a divider only when manual rows follow it.
                    this.AddRowlayout(pageAuto[0], pageData.Count > 0, true);
                }

                for (int i = 0; i < pageData.Count; i++)
                {
                    // Every manual row except the last gets a divider. With 3 rows, for example,
                    // indices 0 and 1 get a line and index 2 does not.
                    this.AddRowlayout(pageData[i], i != pageData.Count - 1, false);
                }

                // Null-conditional, because no button exists on the first load or after a load
                // that found no backups.
                this.btnDownload?.RemoveFromParent();
                // With no backups at all, no download button is shown.
                if (pageData.Count > 0 || pageAuto.Count > 0)
                {
                    this.btnDownload = new BottomClickButton(907);
                    btnDownload.TextID = R.MyInternationalizationString.uDownLoad;

                    this.bodyFrameLayout.AddChidren(this.btnDownload);
                    btnDownload.ButtonClickEvent += (sender, e) =>
                      {
                          if (nowSelectBackId == string.Empty)
                          {
                              return;
                          }
                          var msg = Language.StringByID(R.MyInternationalizationString.uDownLoadAndRecoverMsg);
                          this.ShowMassage(ShowMsgType.Confirm, msg, () =>
                          {
                              RenvetoThreadLogic.Current.RunThread(() =>
                              {
                                  // The third argument is 1 when the selected id equals the auto
                                  // backup's id and 0 otherwise. nowSelectBackId is read when the
                                  // worker runs, which is after the user confirms.
                                  var result = RenvetoGatewayBackupLogic.Current.RecoverGateway(realGateway, nowSelectBackId, (autoID == nowSelectBackId) ? 1 : 0, true);
                                  // On failure nothing more happens here. On success a tip is
                                  // shown and the form closes on the main thread.
                                  if (result)
                                  {
                                      msg = Language.StringByID(R.MyInternationalizationString.uRestoreGatewayDataSuccess);
                                      this.ShowMassage(ShowMsgType.Tip, msg);

                                      RenvetoThreadLogic.Current.RunMain(() =>
                                      {
                                          this.CloseForm();
                                      });
                                  }
                              });
                          }, null);
                      };

                    listView.AdjustRealHeightByBottomButton(Application.GetRealHeight(23), 0);
                }
            });
        }

        /// <summary>
        /// Builds one backup row. addLine adds a divider under it. isAuto replaces the shown name
        /// with the auto-backup text and omits the edit and delete controls, so the auto backup can
        /// only be selected.
        /// </summary>
        void AddRowlayout(BackupListNameInfo fileInfo, bool addLine, bool isAuto)
        {
            var btnBg = new RowLayoutControl(this.listView.rowSpace / 2);
            this.listView.AddChidren(btnBg);

            var txtEditor = btnBg.frameTable.AddTopView(fileInfo.BackupName, 700, true);

            if (isAuto)
            {
                txtEditor.TextID = R.MyInternationalizationString.uAutoBackup;
            }


            var txtTime = btnBg.frameTable.AddBottomView("", 600, true);

            // The time is shown only when the creation string has at least 19 characters; shorter
            // strings leave the bottom text empty instead of being converted.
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

            // Tapping a row toggles its icon. Selecting clears the previously selected icon and
            // records this row's id. Deselecting clears both shared fields, so at most one row is
            // selected at a time.
            btnBg.frameTable.ButtonClickEvent += (sender, e) =>
            {
                btnSelect.IsSelected = !btnSelect.IsSelected;

                if (btnSelect.IsSelected)
                {
                    nowSelectBackId = fileInfo.Id;
                    if (nowbtnSelect != null)
                    {
                        nowbtnSelect.IsSelected = false;
                    }
                    nowbtnSelect = btnSelect;
                    return;
                }
                nowSelectBackId = string.Empty;
                nowbtnSelect = null;
            };

            if (!isAuto)
            {
                var btnEditor = btnBg.AddEditorControl(true);
                btnEditor.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
                  {
                      this.ShowEditorBackupForm(fileInfo);
                  };

                var btnDelete = btnBg.AddDeleteControl();
                btnDelete.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
                  {
                      var msg = Language.StringByID(R.MyInternationalizationString.uDoDeleteBackupMsg);
                      this.ShowMassage(ShowMsgType.Confirm, msg, () =>
                       {
                           this.DeleteBackInfo(fileInfo.Id);
                       });
                  };

            }
        }

        /// <summary>
        /// Runs on a worker thread. Sends the new name together with the current login token. On
        /// failure it returns without reloading; otherwise it reloads the list on another worker
        /// thread.
        /// </summary>
        void EditorBackInfo(string BackupClassId, string backName)
        {
            var pra = new EditorBackUpNamePra();
            pra.BackupClassId = BackupClassId;
            pra.BackupName = backName;
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            var resultStatu = UserCenterLogic.GetResultStatuByRequestHttps("App/UpdateHomeAppGatewayName", true,
                pra, null,true);

            if (!resultStatu)
            {
                return;
            }

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                this.SetBackupInfoToForm();
            });

        }

        /// <summary>
        /// Deletes through the backup logic. On success it clears the selection if the deleted
        /// backup was the selected one, so the download button cannot act on a removed id, and then
        /// reloads.
        /// </summary>
        void DeleteBackInfo(string BackupClassId)
        {
            var resultStatu = RenvetoBackupLogic.Current.DeleteDbBackupData(BackupClassId);
            if (!resultStatu)
            {
                return;
            }

            if (nowSelectBackId == BackupClassId)
            {
                nowSelectBackId = string.Empty;
                nowbtnSelect = null;
            }

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                this.SetBackupInfoToForm();
            });

        }


        /// <summary>
        /// Opens a rename dialog prefilled with the current name. Confirming unchanged text only
        /// closes the dialog; any other text is sent by EditorBackInfo on a worker thread.
        /// </summary>
        void ShowEditorBackupForm(BackupListNameInfo fileInfo)
        {
            var dialogForm = new DialogInputControl(36);
            dialogForm.SetTitleText(Language.StringByID(R.MyInternationalizationString.uEditorBackup));
            dialogForm.SetTipText(Language.StringByID(R.MyInternationalizationString.uPleaseInpuBackupName));

            dialogForm.Text = fileInfo.BackupName;

            dialogForm.ComfirmClickEvent += (txtvalue) =>
              {
                  dialogForm.CloseDialog();
                  if (txtvalue != fileInfo.BackupName)
                  {
                      RenvetoThreadLogic.Current.RunThread(() =>
                      {
                          EditorBackInfo(fileInfo.Id, txtvalue);
                      });
                  }
              };

        }


    }
}
