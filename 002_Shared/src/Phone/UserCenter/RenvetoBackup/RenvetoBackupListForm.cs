/*
 * Lists cloud backups and lets the user restore, rename, delete and create them.
 * SetBackupInfoToForm fetches two lists through RenvetoBackupLogic.GetBackupListNameFromDB
 * (arguments 1 and 0) and rebuilds the list view through RunMain. The first list supplies one
 * special row with an upload action; the second list supplies renameable, deletable rows. Each
 * change (upload, rename, delete) ends by calling SetBackupInfoToForm again through RunThread, so
 * the list is always rebuilt from a fresh fetch.
 */
using System;
using Shared.R;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserView;

namespace Shared.Phone.UserCenter.RenvetoBackup
{
    public class RenvetoBackupListForm : EditorCommonForm
    {
        /// <summary>
        /// Created in InitMiddleFrame and filled again on every SetBackupInfoToForm run.
        /// </summary>
        VerticalListControl listView;

        public void ShowForm()
        {
            SetTitleText(Language.StringByID(MyInternationalizationString.UploadBackupDataToServer));
            MostRightIconControl addBackup = new MostRightIconControl(69, 69);
            addBackup.UnSelectedImagePath = "Item/Add.png";
            topFrameLayout.AddChidren(addBackup);
            addBackup.InitControl();
            addBackup.ButtonClickEvent += (sender, e) =>
            {
                ShowAddBackupForm();
            };
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            ClearBodyFrame();

            listView = new VerticalListControl(29);
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(listView);

            // The form is built first and the data is fetched afterwards through RunThread; rows
            // appear once the fetch finishes.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                SetBackupInfoToForm();
            });
        }

        /// <summary>
        /// If either fetch returns null, the progress bar closes in reload mode and the current
        /// rows stay as they were. An empty list is not a failure: an empty first list produces a
        /// placeholder row instead of a real one.
        /// </summary>
        private void SetBackupInfoToForm()
        {
            ShowProgressBar("");
            List<BackupListNameInfo> autoData = RenvetoBackupLogic.Current.GetBackupListNameFromDB(1);
            if (autoData == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return;
            }
            List<BackupListNameInfo> pageData = RenvetoBackupLogic.Current.GetBackupListNameFromDB(0);
            if (pageData == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return;
            }
            CloseProgressBar();
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                // The rebuild is skipped when the form has already been detached from its parent
                // before the data arrived.
                if (this.Parent == null)
                {
                    return;
                }
                listView.RemoveAll();
                // The list is cleared and its height reset before rows are added, then
                // AdjustRealHeight is applied once after the last row.
                listView.RecoverHeight();
                if (autoData.Count == 0)
                {
                    // The special row draws a separator line only when more rows will follow it.
                    AddNotAutoBackupRow(pageData.Count > 0);
                }
                else
                {
                    AddRowlayout(autoData[0], pageData.Count > 0, true);
                }
                // Rows are ordered by sorting the CreatedOnUtc strings and walking them from last
                // to first. For example, keys "A", "C", "B" sort to A, B, C and are shown C, B, A;
                // the last row shown (i == 0, here A) gets no bottom line. If two entries share a
                // CreatedOnUtc, the dictionary keeps the later one, and it appears twice while the
                // other is dropped.
                Dictionary<string, BackupListNameInfo> firstSort = new Dictionary<string, BackupListNameInfo>();
                List<string> secondSort = new List<string>();
                for (int i = 0; i < pageData.Count; i++)
                {
                    secondSort.Add(pageData[i].CreatedOnUtc);
                    firstSort[pageData[i].CreatedOnUtc] = pageData[i];
                }
                secondSort.Sort();
                for (int i = secondSort.Count - 1; i >= 0; i--)
                {
                    AddRowlayout(firstSort[secondSort[i]], i != 0, false);
                }
                listView.AdjustRealHeight(Application.GetRealHeight(23), true);
            });
        }

        /// <summary>
        /// autoBack selects the special row: it has no click highlight, shows the localized
        /// auto-backup title instead of BackupName, and offers an upload action. Other rows open
        /// the rename dialog on tap and offer delete. Every row gets a Recover button that restores
        /// from fileInfo.Id after confirmation.
        /// </summary>
        private void AddRowlayout(BackupListNameInfo fileInfo, bool addLine, bool autoBack)
        {
            var clickControl = new RowLayoutControl(listView.rowSpace / 2);
            listView.AddChidren(clickControl);
            if (autoBack)
            {
                clickControl.frameTable.UseClickStatu = false;
            }
            var icon = clickControl.frameTable.AddLeftIcon(81, null);
            icon.UnSelectedImagePath = "Item/DownLoad.png";
            var text2 = clickControl.frameTable.AddTopView("", 700, true);
            if (autoBack)
            {
                text2.Text = Language.StringByID(MyInternationalizationString.AutoBackup);
            }
            else
            {
                text2.Text = fileInfo.BackupName;
            }
            var text1 = clickControl.frameTable.AddBottomView("", 600, true);
            // CreatedOnUtc strings shorter than 19 characters skip the local-time conversion, and
            // the bottom text stays empty.
            if (fileInfo.CreatedOnUtc.Length >= 19)
            {
                text1.Text = UserCenterLogic.ConvertUtcTimeToLocalTime(fileInfo.CreatedOnUtc).ToString("yyyy.MM.dd HH:mm:ss");
            }
            if (addLine)
            {
                clickControl.frameTable.AddBottomLine();
            }
            var btnRestore = new NormalViewControl(Application.GetRealWidth(200), clickControl.frameTable.Height, false);
            btnRestore.X = clickControl.frameTable.Width - Application.GetRealWidth(327);
            btnRestore.TextID = MyInternationalizationString.Recover;
            btnRestore.TextAlignment = TextAlignment.CenterRight;
            btnRestore.TextSize = 12;
            btnRestore.TextColor = UserCenterColor.Current.TextOrangeColor;
            clickControl.frameTable.AddChidren(btnRestore, ChidrenBindMode.NotBind);
            btnRestore.ButtonClickEvent += (sender, e) =>
            {
                string text = Language.StringByID(MyInternationalizationString.ConfrimResetAppPrompt);
                ShowMassage(ShowMsgType.Confirm, text,
                    () =>
                    {
                        LoadBackupInfo(fileInfo.Id);
                    });
            };
            if (autoBack)
            {
                NormalViewControl valueControl = clickControl.AddEditorControl(true);
                valueControl.TextID = MyInternationalizationString.UploadBackup;
                valueControl.ButtonClickEvent += (sender, e) =>
                {
                    ShowMassage(ShowMsgType.Confirm, Language.StringByID(MyInternationalizationString.OoobackupCoverPrompt),
                        () =>
                        {
                            UpLoadAutoBackupInfo();
                        });
                };
            }
            else
            {
                clickControl.frameTable.ButtonClickEvent += (sender, e) =>
                {
                    ShowEditorBackupForm(fileInfo);
                };
                NormalViewControl valueControl = clickControl.AddDeleteControl();
                valueControl.ButtonClickEvent += (sender, e) =>
                {
                    string text = Language.StringByID(MyInternationalizationString.ConfrimDeleteCurrentPageBackupPrompt);
                    ShowMassage(ShowMsgType.Confirm, text,
                        () =>
                        {
                            DeleteBackInfo(fileInfo.Id);
                        });
                };
            }

        }

        /// <summary>
        /// Placeholder shown when the first list is empty: one caption instead of top and bottom
        /// texts, with the same confirmed upload action as the special row.
        /// </summary>
        private void AddNotAutoBackupRow(bool addLine)
        {
            var clickControl = new RowLayoutControl(listView.rowSpace / 2);
            listView.AddChidren(clickControl);
            clickControl.frameTable.UseClickStatu = false;
            var icon = clickControl.frameTable.AddLeftIcon(81, null);
            icon.UnSelectedImagePath = "Item/DownLoad.png";
            var text2 = clickControl.frameTable.AddLeftCaption(Language.StringByID(MyInternationalizationString.AutoBackup), 700, true);
            text2.TextSize = 15;
            if (addLine)
            {
                clickControl.frameTable.AddBottomLine();
            }
            NormalViewControl valueControl = clickControl.AddEditorControl(true);
            valueControl.TextID = MyInternationalizationString.UploadBackup;
            valueControl.ButtonClickEvent += (sender, e) =>
            {
                ShowMassage(ShowMsgType.Confirm, Language.StringByID(MyInternationalizationString.OoobackupCoverPrompt),
                    () =>
                    {
                        UpLoadAutoBackupInfo();
                    });
            };
        }

        /// <summary>
        /// A failed load shows an error and leaves the app as it was. On success, RunMain closes
        /// every open form and refreshes UserPage, and the success message is shown after that has
        /// been queued.
        /// </summary>
        private void LoadBackupInfo(string BackupClassId)
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                bool resultStatu = RenvetoBackupLogic.Current.LoadAppBackupInfo(BackupClassId);
                if (!resultStatu)
                {
                    string msg = Language.StringByID(MyInternationalizationString.LoadBackupFail);
                    ShowMassage(ShowMsgType.Error, msg);
                    return;
                }
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    UserCenterLogic.CloseAllOpenForm();
                    Shared.Phone.UserView.UserPage.Instance.ReFreshControl();
                });
                string text = Language.StringByID(MyInternationalizationString.restoreSuccess);
                ShowMassage(ShowMsgType.Normal, text);
            });
        }

        /// <summary>
        /// Creation happens in three steps: bind the gateway, create the name record to get its id,
        /// then upload the file under that id. If the upload fails, the new name record is deleted
        /// silently, so no entry without a file is left in the list.
        /// </summary>
        private void UpLoadBackInfo(string backName)
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                bool result = RenvetoGatewayLogic.Current.ResetComandToBindBackupGateway();
                if (!result)
                {
                    ShowMassage(ShowMsgType.Tip, "绑定网关失败,请重新上传");
                    return;
                }
                string backupId = RenvetoBackupLogic.Current.CreatNewBackupNameToDB(backName, 0);
                if (backupId == null)
                {
                    string text = Language.StringByID(MyInternationalizationString.TipSaveBackupDataFail);
                    ShowMassage(ShowMsgType.Error, text);
                    return;
                }
                bool resultStatu = RenvetoBackupLogic.Current.UpLoadBackupFileToDB(backupId, 0);
                if (!resultStatu)
                {
                    string msg = Language.StringByID(MyInternationalizationString.TipUploadBackupDataFailed);
                    ShowMassage(ShowMsgType.Error, msg);
                    DeleteBackInfo(backupId,ShowErrorMode.NO);
                    return;
                }
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    SetBackupInfoToForm();
                });
            });
        }

        /// <summary>
        /// Binds the gateway before uploading. As in the auto-backup prompt form, only -1 from
        /// DoUpLoadAutoBackupDataByHand counts as failure.
        /// </summary>
        private void UpLoadAutoBackupInfo()
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                bool result = RenvetoGatewayLogic.Current.ResetComandToBindBackupGateway();
                if (!result)
                {
                    ShowMassage(ShowMsgType.Tip, "绑定网关失败,请重新上传");
                    return;
                }
                int autoResult = RenvetoAutoBackupLogic.DoUpLoadAutoBackupDataByHand();
                if (autoResult == -1)
                {
                    string text = Language.StringByID(MyInternationalizationString.TipUploadBackupDataFailed);
                    ShowMassage(ShowMsgType.Error, text);
                    return;
                }
                string text2 = Language.StringByID(MyInternationalizationString.uSynchronizeDataToServiceSuccessMsg);
                ShowMassage(ShowMsgType.Normal, text2);
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    SetBackupInfoToForm();
                });
            });
        }

        /// <summary>
        /// Sends the new name with the current login token to App/UpdateHomeAppGatewayName. On
        /// failure the error is shown, the progress bar is closed and the list is not refreshed.
        /// </summary>
        private void EditorBackInfo(string BackupClassId, string backName)
        {
            ShowProgressBar("");
            EditorBackUpNamePra await = new EditorBackUpNamePra();
            await.BackupClassId = BackupClassId;
            await.BackupName = backName;
            await.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            bool resultStatu = UserCenterLogic.GetResultStatuByRequestHttps("App/UpdateHomeAppGatewayName", true, await);
            if (!resultStatu)
            {
                string text = Language.StringByID(MyInternationalizationString.CoverBackupNameFile);
                ShowMassage(ShowMsgType.Error, text);
                CloseProgressBar();
                return;
            }
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                SetBackupInfoToForm();
            });
        }

        /// <summary>
        /// Public so other code can remove a backup; ShowErrorMode.NO suppresses the failure
        /// message, as used by UpLoadBackInfo. The delete itself runs on the calling thread; only
        /// the refresh goes through RunThread.
        /// </summary>
        public void DeleteBackInfo(string BackupClassId,ShowErrorMode showMode=ShowErrorMode.YES)
        {
            bool resultStatu = RenvetoBackupLogic.Current.DeleteDbBackupData(BackupClassId);
            if (!resultStatu)
            {
                if (showMode == ShowErrorMode.YES)
                {
                    string text = Language.StringByID(MyInternationalizationString.DeleteBackupDataFail);
                    ShowMassage(ShowMsgType.Error, text);
                }
                return;
            }
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                SetBackupInfoToForm();
            });
        }

        private void ShowEditorBackupForm(BackupListNameInfo fileInfo)
        {
            var dialogForm = new DialogInputControl(36);
            dialogForm.SetTitleText(Language.StringByID(MyInternationalizationString.EditorBackupPageName));
            dialogForm.SetTipText(Language.StringByID(MyInternationalizationString.InputBackupPageNamePrompt));
            dialogForm.Text = fileInfo.BackupName;
            // An invalid name returns before CloseDialog, so the dialog stays open for correction.
            // An unchanged name closes it without sending any request.
            dialogForm.ComfirmClickEvent += (string textValue) =>
            {
                if (!CheckBackupName(textValue))
                {
                    return;
                }
                dialogForm.CloseDialog();
                if (textValue != fileInfo.BackupName)
                {
                    RenvetoThreadLogic.Current.RunThread(() =>
                    {
                        EditorBackInfo(fileInfo.Id, textValue);
                    });
                }
            };
        }

        private void ShowAddBackupForm()
        {
            var dialogForm = new DialogInputControl(36);
            dialogForm.SetTitleText(Language.StringByID(MyInternationalizationString.AddPageBackup));
            dialogForm.SetTipText(Language.StringByID(MyInternationalizationString.InputBackupPageNamePrompt));
            dialogForm.ComfirmClickEvent += (string textValue) =>
            {
                if (!CheckBackupName(textValue))
                {
                    return;
                }
                dialogForm.CloseDialog();
                UpLoadBackInfo(textValue);
            };
        }

        /// <summary>
        /// Rejects an empty name and any name containing "##". Whitespace-only names pass. The "##"
        /// is inserted into the message only when the localized text has a {0} slot.
        /// </summary>
        private bool CheckBackupName(string backName)
        {
            if (backName == string.Empty)
            {
                string tempText = Language.StringByID(MyInternationalizationString.InputBackupPageNamePrompt);
                ShowMassage (ShowMsgType.Error, tempText);
                return false;
            }
            if (backName.Contains("##"))
            {
                string tempText = Language.StringByID(MyInternationalizationString.UnsupportCharacterInputPrompt);
                if (tempText.Contains("{0}"))
                {
                    tempText = string.Format(tempText, "##");
                }
                ShowMassage(ShowMsgType.Error, tempText);
                return false;
            }
            return true;
        }
    }
}
