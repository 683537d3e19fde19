/*
 * Shows the account's residences as a list of rows and lets the user switch, create, rename and
 * transfer them. Rows are filled by SetResidenceInfo, which loads on a worker thread either from
 * the server (SetResidenceInfoByOnline, rows keyed in dicResidenceData) or from local house files
 * (SetResidenceInfoByOffline, rows kept in listLocalHouse). UI changes are marshalled back with
 * RunMain. Every change clears listView and calls SetResidenceInfo again. Which of the two
 * collections is filled decides how the duplicate-name check and FormActionAgainEvent behave.
 */
namespace Shared.Phone.UserCenter.Residence
{
    using System.Collections.Generic;
    using System.IO;
    using Newtonsoft.Json;
    using Shared.Common;
    using Shared.Common.ResponseEntity;
    using Shared.IO;
    using Shared.Phone.UserCenter.Transfer;
    using Shared.Phone.UserCenter.UserMain;

    /// <summary>
    /// Form whose top bar may carry an add icon and whose body holds one swipeable row per
    /// residence, each with switch, manage, rename and transfer actions.
    /// </summary>
    public class ResidenceListMainForm : EditorCommonForm
    {
        /// <summary>
        /// Scrolling container for the residence rows; it is emptied with RemoveAll before each
        /// reload so rows are never doubled.
        /// </summary>
        private VerticalListControl listView;

        /// <summary>
        /// Server residences keyed by Id, rebuilt on each successful online load; null until the
        /// first one succeeds, and that null is how the name check and FormActionAgainEvent choose
        /// the offline branch.
        /// </summary>
        private Dictionary<string, ResidenceObj> dicResidenceData;

        /// <summary>
        /// Houses read from local directories by the offline load, used for the offline delete and
        /// duplicate-name checks.
        /// </summary>
        private List<House> listLocalHouse;

        /// <summary>
        /// Entry point: sets the title, adds the create button only when the current home is not
        /// virtual, then builds the body and starts loading.
        /// </summary>
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.ResidenceManagement));
            // A virtual home gets no add icon, so residences cannot be created from this form
            // while one is active.
            if (!Config.Instance.Home.IsVirtually)
            {
                MostRightIconControl rigntIcon = new MostRightIconControl(69, 69);
                rigntIcon.UnSelectedImagePath = "Item/Add.png";
                this.topFrameLayout.AddChidren(rigntIcon);
                rigntIcon.InitControl();

                rigntIcon.ButtonClickEvent += (sender, e) =>
                {
                    this.ShowAddNameForm();
                };
            }

            this.InitMiddleFrame();
        }

        /// <summary>
        /// Replaces the body content with a fresh list and starts the first load with mode 1.
        /// </summary>
        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            this.listView = new VerticalListControl(29);
            // Starts 6 scaled units taller than the body; a successful load sets it back to
            // exactly the body height before adding rows.
            this.listView.Height = this.bodyFrameLayout.Height + Application.GetRealHeight(6);
            this.listView.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(this.listView);
            this.SetResidenceInfo(1);
        }

        /// <summary>
        /// div selects the load mode: 1 tries the server and falls back to local files on failure,
        /// 2 tries only the server and shows the reload state on failure, 3 reads only local files.
        /// A virtual current home forces the local path whatever div is. All work runs on a worker
        /// thread.
        /// </summary>
        private void SetResidenceInfo(int div)
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // Offline loading shows no progress bar.
                if (div == 3 || Config.Instance.Home.IsVirtually)
                {
                    this.SetResidenceInfoByOffline();
                    return;
                }

                this.ShowProgressBar(string.Empty);
                bool result = this.SetResidenceInfoByOnline();

                if (result)
                {
                    this.CloseProgressBar();
                    return;
                }

                // Mode 2, used after switches, creations and stale-file checks, does not fall back
                // to local data.
                if (div == 2)
                {
                    this.CloseProgressBar(ShowReLoadMode.YES);
                    return;
                }

                // Mode 1 failure: the list is filled from local files instead, and the progress
                // bar closes normally.
                this.SetResidenceInfoByOffline();
                this.CloseProgressBar();
            });
        }

        /// <summary>
        /// Returns false only when the request yields an empty response; the rows themselves are
        /// built later on the main thread, so true means "data received", not "rows shown".
        /// </summary>
        private bool SetResidenceInfoByOnline()
        {
            GetResidenceInfoPra pra = new GetResidenceInfoPra();

            // Requests page 1 with up to 5000 entries via GetResidenceInfoPra, so everything must
            // fit in that single page.
            string rusult = UserCenterLogic.GetResponseDataByRequestHttps("App/GetHomePager", false, pra, new List<string>() { "NotCheck" }, false);

            if (string.IsNullOrEmpty(rusult))
            {
                return false;
            }

            ResidenceRes res = JsonConvert.DeserializeObject<ResidenceRes>(rusult);
            // Rows appear in the order SortHouse returns, not the server's order.
            List<ResidenceObj> listHouse = RenvetoResidenceLogic.Current.SortHouse(res.PageData);
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                // A null Parent means the form has already been removed, so no rows are built.
                if (this.Parent == null)
                {
                    return;
                }

                this.listView.Height = this.bodyFrameLayout.Height;
                this.dicResidenceData = new Dictionary<string, ResidenceObj>();

                // Each entry is stored by Id and drawn as a row; a repeated Id overwrites the
                // dictionary entry but still adds a second row. addLine is false only for the last
                // index, e.g. with 3 homes rows 0 and 1 get a bottom line and row 2 does not.
                for (int i = 0; i < listHouse.Count; i++)
                {
                    var item = listHouse[i];
                    this.dicResidenceData[item.Id] = item;
                    this.AddRowLayoutByOnline(item, !(i == listHouse.Count - 1));
                }

                this.listView.AdjustRealHeight(Application.GetRealHeight(23));
            });

            return true;
        }

        /// <summary>
        /// Builds one server-backed row. The current home gets a two-line caption (name plus a
        /// "current residence" label), other homes a single caption. Tapping switches home or opens
        /// management, and the swipe menu offers transfer and rename.
        /// </summary>
        private void AddRowLayoutByOnline(ResidenceObj info, bool addLine)
        {
            RowLayoutControl rowLayout = new RowLayoutControl(this.listView.rowSpace / 2);
            this.listView.AddChidren(rowLayout);

            var icon = rowLayout.frameTable.AddLeftIcon(81);
            icon.UnSelectedImagePath = "Item/ResidenceIcon.png";
            NormalViewControl btnHome = null;

            // The two labels are positioned by hand at 12 and 72 scaled units below the row's
            // child offset and bound to the row's click event so taps on them count as row taps.
            if (info.Id == Config.Instance.Home.Id)
            {
                btnHome = rowLayout.frameTable.AddLeftCaption(info.Name, 800, 60, true);
                btnHome.TextSize = 15f;
                btnHome.Y = Application.GetRealHeight(12) + rowLayout.chidrenYaxis;
                rowLayout.frameTable.AddChidren(btnHome, ChidrenBindMode.BindEvent);

                NormalViewControl lblHome = rowLayout.frameTable.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uNowResidence), 800, 49, true);
                lblHome.Y = Application.GetRealHeight(72) + rowLayout.chidrenYaxis;
                lblHome.TextSize = 12f;
                lblHome.TextColor = UserCenterColor.Current.TextGrayColor1;
                rowLayout.frameTable.AddChidren(lblHome, ChidrenBindMode.BindEvent);
            }
            else
            {
                btnHome = rowLayout.frameTable.AddLeftCaption(info.Name, 800, true);
                btnHome.TextSize = 15f;
            }

            rowLayout.frameTable.AddRightArrow();

            if (addLine)
            {
                rowLayout.frameTable.AddBottomLine();
            }

            // Tapping another home asks for confirmation and then switches; tapping the current
            // home opens the management form instead.
            rowLayout.frameTable.ButtonClickEvent += (sender, e) =>
            {
                if (info.Id != Config.Instance.Home.Id)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uSwitchResidenceMsg);

                    // The residence name is inserted only if the localized message has a
                    // placeholder; otherwise the text is shown as is.
                    if (msg.Contains("{0}"))
                    {
                        msg = string.Format(msg, info.Name);
                    }

                    this.ShowMassage(ShowMsgType.Confirm, msg, () =>
                    {
                        RenvetoThreadLogic.Current.RunThread(() =>
                        {
                            this.ShowProgressBar(string.Empty);
                            // Makes sure a local directory and house file exist for this residence
                            // before SwitchResidence runs.
                            this.CheckIsExsitResidence(info);
                            bool success = RenvetoResidenceLogic.Current.SwitchResidence(info.Id);
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                if (success)
                                {
                                    this.listView.RemoveAll();
                                    // After a successful switch the list is rebuilt from the
                                    // server (mode 2) so the "current" marker moves to the new
                                    // home.
                                    this.SetResidenceInfo(2);
                                }

                                this.CloseProgressBar();
                            });
                        });
                    });
                }
                else
                {
                    // Deletion is allowed unless this is the account's only non-shared residence.
                    bool canDelete = this.CheckIsCanDeleteResidence(info);
                    var formB = new ResidenceManagementForm();
                    formB.AddForm(canDelete);
                }
            };

            if (info.IsOthreShare)
            {
                //他人分享转让的住宅不能删除
                return;
            }

            // Transfer appears only on the current home, only when it is not shared (the early
            // return above), and only when at least one local gateway exists.
            if (info.Id == Config.Instance.Home.Id && RenvetoGatewayLogic.Current.GetAllLocalGateway().Count > 0)
            {
                NormalViewControl btnDelete = rowLayout.AddDeleteControl();
                btnDelete.TextID = R.MyInternationalizationString.uTransfer;
                btnDelete.ButtonClickEvent += (sender, e) =>
                {
                    rowLayout.HideMenu();

                    // Transfer runs only after the secondary-security check passes; otherwise the
                    // user is offered the form to set up second authentication.
                    RenvetoCheckLogic.Current.CheckSecondarySecurity(() =>
                    {
                        this.DoTransferResidence();
                    }, () =>
                    {
                        // The placeholder in the localized text is replaced with a line break
                        // rather than a value.
                        string msg = Language.StringByID(R.MyInternationalizationString.uGotoCenterAndSetSecondAuthentication).Replace("{0}", "\r\n"); ;
                        this.ShowMassage(ShowMsgType.Confirm, msg, () =>
                        {
                           var form = new SecondAuthenticationForm();
                           form.AddForm();
                        });
                    });
                };
            }

            // Rename is offered on every non-shared row and goes through ShowEditorNameForm with
            // the server object, so the name is changed on the server.
            NormalViewControl btnEditor = rowLayout.AddEditorControl(true);
            btnEditor.TextID = R.MyInternationalizationString.uChanged1;
            btnEditor.ButtonClickEvent += (sender, e) =>
            {
                this.ShowEditorNameForm(info, null, btnHome);
            };
        }

        /// <summary>
        /// Reads houses from local directories on the calling worker thread and adds rows on the
        /// main thread. An empty result adds nothing, which leaves the list blank.
        /// </summary>
        private void SetResidenceInfoByOffline()
        {
            this.listLocalHouse = RenvetoResidenceLogic.Current.GetAllLocalResidenceListByDirectory();

            // The list height keeps its initial value when there are no local houses.
            if (this.listLocalHouse.Count == 0)
            {
                return;
            }

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                this.listView.Height = this.bodyFrameLayout.Height;

                for (int i = 0; i < this.listLocalHouse.Count; i++)
                {
                    var item = this.listLocalHouse[i];
                    this.AddRowLayoutByOffline(item, !(i == this.listLocalHouse.Count - 1));
                }

                this.listView.AdjustRealHeight(Application.GetRealHeight(23));
            });
        }

        /// <summary>
        /// Same layout and tap behaviour as the online row, but for a local House. It has no swipe
        /// menu, and a successful switch reloads with mode 3 so the list stays local.
        /// </summary>
        private void AddRowLayoutByOffline(House i_home, bool addLine)
        {
            RowLayoutControl rowLayout = new RowLayoutControl(this.listView.rowSpace / 2);
            this.listView.AddChidren(rowLayout);

            var icon = rowLayout.frameTable.AddLeftIcon(81);
            icon.UnSelectedImagePath = "Item/ResidenceIcon.png";
            NormalViewControl btnHome = null;

            if (i_home.Id == Config.Instance.Home.Id)
            {
                btnHome = rowLayout.frameTable.AddLeftCaption(i_home.Name, 800, 60, true);
                btnHome.TextSize = 15f;
                btnHome.Y = Application.GetRealHeight(12) + rowLayout.chidrenYaxis;
                rowLayout.frameTable.AddChidren(btnHome, ChidrenBindMode.BindEvent);

                NormalViewControl lblHome = rowLayout.frameTable.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uNowResidence), 800, 49, true);
                lblHome.Y = Application.GetRealHeight(72) + rowLayout.chidrenYaxis;
                lblHome.TextSize = 12f;
                lblHome.TextColor = UserCenterColor.Current.TextGrayColor1;
                rowLayout.frameTable.AddChidren(lblHome, ChidrenBindMode.BindEvent);
            }
            else
            {
                btnHome = rowLayout.frameTable.AddLeftCaption(i_home.Name, 800, true);
                btnHome.TextSize = 15f;
            }

            rowLayout.frameTable.AddRightArrow();

            if (addLine)
            {
                rowLayout.frameTable.AddBottomLine();
            }

            // The same confirm-then-switch flow as the online row, but with no directory creation
            // before SwitchResidence.
            rowLayout.frameTable.ButtonClickEvent += (sender, e) =>
            {
                if (i_home.Id != Config.Instance.Home.Id)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uSwitchResidenceMsg);

                    if (msg.Contains("{0}"))
                    {
                        msg = string.Format(msg, i_home.Name);
                    }

                    this.ShowMassage(ShowMsgType.Confirm, msg, () =>
                    {
                        RenvetoThreadLogic.Current.RunThread(() =>
                        {
                            bool success = RenvetoResidenceLogic.Current.SwitchResidence(i_home.Id);
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                if (success)
                                {
                                    this.listView.RemoveAll();
                                    // Mode 3 reloads from local files only.
                                    this.SetResidenceInfo(3);
                                }

                                this.CloseProgressBar();
                            });
                        });
                    });
                }
                else
                {
                    bool canDelete = this.CheckIsCanDeleteResidence(i_home);
                    var formB = new ResidenceManagementForm();
                    formB.AddForm(canDelete);
                }
            };
        }

        /// <summary>
        /// Shared rename dialog: info is set for server residences, i_house for local ones, and the
        /// unused one is null. An empty name shows an error and keeps the dialog open. An unchanged
        /// name just closes it.
        /// </summary>
        private void ShowEditorNameForm(ResidenceObj info, House i_house, NormalViewControl btnHome)
        {
            string oldName = info != null ? info.Name : i_house.Name;
            var dialogForm = new DialogInputControl(36);
            dialogForm.SetTitleText(Language.StringByID(R.MyInternationalizationString.uChangedName));
            dialogForm.SetTipText(Language.StringByID(R.MyInternationalizationString.uPleaseInputResidenceName));
            dialogForm.Text = oldName;
            dialogForm.ComfirmClickEvent += (textValue) =>
            {
                if (textValue == string.Empty)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uPleaseInputResidenceName);
                    this.ShowMassage(ShowMsgType.Error, msg);
                    return;
                }

                dialogForm.CloseDialog();

                // Server renames go to a worker thread; local renames are checked and saved
                // immediately on the current thread.
                if (oldName != textValue)
                {
                    if (info != null)
                    {
                        RenvetoThreadLogic.Current.RunThread(() =>
                        {
                            this.EditorResidenceName(textValue, info, btnHome);
                        });
                    }
                    else
                    {
                        // The duplicate-name check excludes the house's own Id, so saving a house
                        // under its own name elsewhere would not conflict.
                        bool canEditor = this.CheckIsCanSaveResidence(i_house.Id, textValue, true);
                        if (!canEditor)
                        {
                            return;
                        }

                        RenvetoResidenceLogic.Current.EditorHouseByHouseId(i_house.Id, textValue);
                        btnHome.Text = textValue;
                    }
                }
            };
        }

        /// <summary>
        /// Runs on a worker thread: checks for duplicate names, renames on the server, and only on
        /// success updates the local house record, the row caption and the cached object on the
        /// main thread.
        /// </summary>
        private void EditorResidenceName(string ResidenceName, ResidenceObj info, NormalViewControl btnHome)
        {
            bool canEditor = this.CheckIsCanSaveResidence(info.Id, ResidenceName, true);
            if (!canEditor)
            {
                return;
            }

            this.ShowProgressBar(string.Empty);
            bool result = RenvetoResidenceLogic.Current.EditorResidenceName(info.Id, ResidenceName);
            this.CloseProgressBar();
            // On failure the caption and local data keep the old name.
            if (result)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    RenvetoResidenceLogic.Current.EditorHouseByHouseId(info.Id, ResidenceName);
                    btnHome.Text = ResidenceName;
                    info.Name = ResidenceName;
                });
            }
        }

        /// <summary>
        /// Prompts for a name for a new residence; an empty entry shows an error and keeps the
        /// dialog open, otherwise creation continues on a worker thread.
        /// </summary>
        private void ShowAddNameForm()
        {
            var dialogForm = new DialogInputControl(36);
            dialogForm.SetTitleText(Language.StringByID(R.MyInternationalizationString.uCreatResidence));
            dialogForm.SetTipText(Language.StringByID(R.MyInternationalizationString.uPleaseInputResidenceName));
            dialogForm.ComfirmClickEvent += (textValue) =>
            {
                if (textValue == string.Empty)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uPleaseInputResidenceName);
                    this.ShowMassage(ShowMsgType.Error, msg);
                    return;
                }

                dialogForm.CloseDialog();

                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    this.AddNewResidence(textValue);
                });
            };
        }

        /// <summary>
        /// Creates a residence on the server after the duplicate-name check, records it in memory,
        /// then reloads the list from the server.
        /// </summary>
        private void AddNewResidence(string ResidenceName)
        {
            // An empty id is passed because the new residence has none yet, so no existing
            // residence is excluded from the name comparison.
            bool canAdd = this.CheckIsCanSaveResidence(string.Empty, ResidenceName, false);
            if (!canAdd)
            {
                return;
            }

            this.ShowProgressBar(string.Empty);
            AddResidencePra pra = new AddResidencePra();
            pra.Name = ResidenceName;

            string rusult = UserCenterLogic.GetResponseDataByRequestHttps("App/AddHome", false, pra, null, true);
            if (string.IsNullOrEmpty(rusult))
            {
                this.CloseProgressBar();
                return;
            }

            // The response is read as a list, and the first element's Id becomes the new
            // residence's Id.
            List<NewResidenceInfo> listInfo = JsonConvert.DeserializeObject<List<NewResidenceInfo>>(rusult);
            RenvetoResidenceLogic.Current.AddHouseToMemmory(listInfo[0].Id, ResidenceName, false, 0);

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                this.listView.RemoveAll();
                // The progress bar opened above stays up until this mode-2 reload shows and closes
                // its own.
                this.SetResidenceInfo(2);
            });
        }

        /// <summary>
        /// Starts a residence transfer: rebinds the backup gateway, then checks the server's backup
        /// list. If backups exist it opens the transfer form; if not it asks for a backup name,
        /// creates and uploads a backup, and then opens the form.
        /// </summary>
        private void DoTransferResidence()
        {
            this.ShowProgressBar(string.Empty);
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // Stops with a tip if the backup gateway cannot be bound.
                bool bind = RenvetoGatewayLogic.Current.ResetComandToBindBackupGateway();
                if (!bind)
                {
                    this.ShowMassage(ShowMsgType.Tip, "绑定网关失败,请重新操作");
                    this.CloseProgressBar();
                    return;
                }

                List<BackupListNameInfo> listBack = RenvetoBackupLogic.Current.GetBackupListNameFromDB(0, null, false);
                this.CloseProgressBar();
                // A null list means the backup query failed, and nothing further happens; an empty
                // list means there are no backups yet.
                if (listBack == null)
                {
                    return;
                }

                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    // TransferResidenceMainForm is opened with 1 both here and after a new backup
                    // is created.
                    if (listBack.Count > 0)
                    {
                        var formC = new TransferResidenceMainForm();
                        formC.AddForm(1);
                    }
                    else
                    {
                        this.ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uIsNotHadBackupByCheckPleaseBackup));
                        // The backup-name dialog is prefilled with the current home's name.
                        this.ShowDialogInputForm(Language.StringByID(R.MyInternationalizationString.uAddBackup), Config.Instance.Home.Name, Language.StringByID(R.MyInternationalizationString.uPleaseInpuBackupName), (dialogForm, textValue) =>
                        {
                            dialogForm.CloseDialog();
                            RenvetoThreadLogic.Current.RunThread(() =>
                            {
                                string backupFilePath = RenvetoBackupLogic.Current.CreatNewBackupNameToDB(textValue, 0, null);
                                if (backupFilePath == null)
                                {
                                    string msg = Language.StringByID(R.MyInternationalizationString.uCreatBackupNameFail);
                                    this.ShowMassage(ShowMsgType.Error, msg);
                                    return;
                                }

                                // If the upload fails, the backup record just created is deleted
                                // so no empty backup stays behind.
                                bool result = RenvetoBackupLogic.Current.UpLoadBackupFileToDB(backupFilePath, 0, string.Empty, true);
                                if (!result)
                                {
                                    string msg = Language.StringByID(R.MyInternationalizationString.uFileUpLoadFail);
                                    this.ShowMassage(ShowMsgType.Error, msg);
                                    RenvetoBackupLogic.Current.DeleteDbBackupData(backupFilePath);
                                    return;
                                }

                                RenvetoThreadLogic.Current.RunMain(() =>
                                {
                                    var formC = new TransferResidenceMainForm();
                                    formC.AddForm(1);
                                });
                            });
                        });
                    }
                });
            });
        }

        /// <summary>
        /// Ensures a server residence has a local copy: if the directory at RootPath/Guid/Id is
        /// missing it creates it, writes a House file from the server fields, and registers that
        /// file name.
        /// </summary>
        private void CheckIsExsitResidence(ResidenceObj info)
        {
            string homePath = Path.Combine(FileUtils.RootPath, Config.Instance.Guid, info.Id);
            bool exsit = Directory.Exists(homePath);

            //本地已经保存该住宅信息了
            if (exsit)
            {
                return;
            }

            Global.CreateHomeDirectory(info.Id);

            House house = new House();
            house.Id = info.Id;
            house.Name = info.Name;
            house.IsOthreShare = info.IsOthreShare;
            house.AccountType = info.AccountType;
            house.MainUserDistributedMark = info.MainUserDistributedMark;
            house.Longitude = info.Longitude;
            house.Latitude = info.Latitude;
            house.Save(false);

            string houseFile = house.FileName;

            // The file name is added to HomeFilePathList only once, so repeated calls create no
            // duplicate entries.
            if (!Config.Instance.HomeFilePathList.Contains(houseFile))
            {
                Config.Instance.HomeFilePathList.Add(houseFile);
            }
        }

        /// <summary>
        /// Server version: a shared residence can always be deleted. An owned one cannot if it is
        /// the only non-shared entry in dicResidenceData; for example, with one owned and one
        /// shared residence the owned count is 1, so the result is false.
        /// </summary>
        private bool CheckIsCanDeleteResidence(ResidenceObj info)
        {
            if (!info.IsOthreShare)
            {
                int count = 0;

                foreach (var item in this.dicResidenceData.Values)
                {
                    if (!item.IsOthreShare)
                    {
                        count++;
                    }
                }

                // Exactly one owned residence means the account would be left with none of its
                // own.
                if (count == 1)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Local version: only virtual houses can be deleted, and not the last virtual one in
        /// listLocalHouse. For example, two virtual houses give a count of 2, so true.
        /// </summary>
        private bool CheckIsCanDeleteResidence(House i_house)
        {
            if (!i_house.IsVirtually)
            {
                return false;
            }

            int count = 0;

            foreach (var item in this.listLocalHouse)
            {
                if (item.IsVirtually)
                {
                    count++;
                }
            }

            if (count == 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false and shows an error when another non-shared residence already has
        /// residenceName. Entries whose key equals residenceId are skipped so a residence does not
        /// clash with itself. Shared residences are ignored. It compares against dicResidenceData
        /// when that exists, and otherwise against listLocalHouse.
        /// </summary>
        private bool CheckIsCanSaveResidence(string residenceId, string residenceName, bool isEditor)
        {
            if (this.dicResidenceData != null)
            {
                foreach (string key in this.dicResidenceData.Keys)
                {
                    if (!this.dicResidenceData[key].IsOthreShare && residenceId != key && residenceName == this.dicResidenceData[key].Name)
                    {
                        // isEditor only selects which localized message is shown: one ID for
                        // rename, another for create.
                        int id = isEditor ? 18039 : 18040;

                        string msg = Language.StringByID(id);
                        this.ShowMassage(ShowMsgType.Error, msg);
                        return false;
                    }
                }
            }
            else
            {
                foreach (var item in this.listLocalHouse)
                {
                    if (!item.IsOthreShare && residenceId != item.Id && residenceName == item.Name)
                    {
                        int id = isEditor ? 18039 : 18040;

                        string msg = Language.StringByID(id);
                        this.ShowMassage(ShowMsgType.Error, msg);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Request body for App/GetHomePager. Field initializers read the token when the object is
        /// built, so a new instance carries the current token.
        /// </summary>
        public class GetResidenceInfoPra : IfacePraCommon
        {
            public string RequestVersion = CommonPage.RequestVersion;
            public TokenInfo ReqDto = new TokenInfo();
        }

        public class TokenInfo
        {
            public string LoginAccessToken = Config.Instance.Token;
            /// <summary>
            /// One page of up to 5000 residences; the online load has no paging beyond this.
            /// </summary>
            public PageSettingInfo PageSetting = new PageSettingInfo() { Page = 1, PageSize = 5000 };
        }

        /// <summary>
        /// Request body for App/AddHome, with the token captured at construction and the new
        /// residence name.
        /// </summary>
        public class AddResidencePra : IfacePraCommon
        {
            public string RequestVersion = CommonPage.RequestVersion;
            public string LoginAccessToken = Config.Instance.Token;
            public string Name = string.Empty;
        }

        /// <summary>
        /// Shape of each element of the AddHome response; only Id is read.
        /// </summary>
        public class NewResidenceInfo
        {
            public string Id = string.Empty;
        }

        /// <summary>
        /// Rechecks that the listed residences still have local files and reloads once if any is
        /// missing. The online branch checks names in HomeFilePathList and reloads from the server;
        /// the offline branch checks the files on disk and reloads from them. It returns 1 in every
        /// case.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            if (this.dicResidenceData != null)
            {
                foreach (string key in this.dicResidenceData.Keys)
                {
                    // The expected registered name is built as "House_" + Id + ".json".
                    string houseData = "House_" + key + ".json";
                    if (!Config.Instance.HomeFilePathList.Contains(houseData))
                    {
                        this.listView.RemoveAll();
                        // break stops after the first missing entry because the reload redraws the
                        // whole list.
                        this.SetResidenceInfo(2);
                        break;
                    }
                }
            }
            else
            {
                var homeFile = Path.Combine(FileUtils.RootPath, Config.Instance.Guid);

                foreach (House house in this.listLocalHouse)
                {
                    var houseFile = Path.Combine(homeFile, house.FileName);

                    if (!File.Exists(houseFile))
                    {
                        this.listView.RemoveAll();
                        this.SetResidenceInfo(3);
                        // Returns at the first missing file, since one reload covers all houses.
                        return 1;
                    }
                }
            }

            return 1;
        }
    }
}
