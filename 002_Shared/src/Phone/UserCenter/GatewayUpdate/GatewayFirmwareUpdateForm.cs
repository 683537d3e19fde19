/*
 * Shows the firmware modules a gateway runs now and, when the server reports newer ones, a second
 * card listing them with an upgrade button. listVersionInfo holds Linux at index 0, the
 * coordinator at 1 and the virtual drive at 2, as the labels in InitNewVersionControl and the
 * remapping in ShowTopRightMenu show; a null entry means that module has no newer version.
 * InitMiddleFrame loads the data on a worker thread. InitNowVersionControl then builds the top
 * card and returns its bottom edge, which InitNewVersionControl uses to place the second card. A
 * pick in the history menu replaces the three entries and rebuilds both cards, and DoGatewayUpdate
 * runs the upgrade and reloads the form on success.
 */
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using ZigBee.Device;
using Shared;


namespace Shared.Phone.UserCenter.GatewayUpdate
{
    public class GatewayFirmwareUpdateForm : EditorCommonForm
    {
        /// <summary>
        /// Holds the gateway passed to ShowForm. It is used for the server lookups and supplies the
        /// GwId given to the detail forms.
        /// </summary>
        ZbGateway zbGateway = null;
        /// <summary>
        /// Holds the newer versions from the server, indexed as 0 Linux, 1 coordinator and 2
        /// virtual drive; it stays null until InitMiddleFrame has loaded it.
        /// </summary>
        List<FirmwareVersionInfo> listVersionInfo = null;
        /// <summary>
        /// Holds the virtual drive codes read from the gateway. When it is null, the
        /// current-version card has no virtual drive row.
        /// </summary>
        List<ZbGatewayData.DriveCodeObj> listVode = null;
        public void ShowForm(ZbGateway i_zbGateway)
        {
            zbGateway = i_zbGateway;
            SetTitleText(Language.StringByID(R.@string.ID_15088_硬件升级));
            InitTopRightMenu();
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            ClearBodyFrame();
            // The server and gateway calls run off the UI thread, and the controls are built
            // inside RunMain only after both lists are loaded.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                ShowProgressBar();
                //绑挂服务器版本
                listVersionInfo = RenvetoGatewayLogic.Current.GetGatewayAllNewVersion(zbGateway, ShowErrorMode.YES);
                // A null result means the version lookup failed, so the progress bar closes with
                // the reload option and no cards are drawn.
                if (listVersionInfo == null)
                {
                    CloseProgressBar(ShowReLoadMode.YES);
                }
                else
                {
                    listVode = RenvetoGatewayLogic.Current.GetListVDDriveCode(zbGateway);
                    CloseProgressBar();
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        int yy = InitNowVersionControl();
                        // The second card is drawn only if at least one module has a newer
                        // version. Otherwise InitNowVersionControl has already added a
                        // latest-version row.
                        if (listVersionInfo[0] != null || listVersionInfo[1] != null || listVersionInfo[2] != null)
                        {
                            InitNewVersionControl(yy);
                        }
                    }, ShowErrorMode.YES);
                }
            }, ShowErrorMode.YES);
        }

        private int InitNowVersionControl()
        {
            // RemoveAll clears both cards, so this method can be called again after a history
            // selection without leaving the old cards on screen.
            bodyFrameLayout.RemoveAll();
            FrameLayout realLayout = new FrameLayout();
            realLayout.BackgroundColor = UserCenterColor.Current.White;
            realLayout.Height = Application.GetMinReal(800);
            bodyFrameLayout.AddChidren(realLayout);

            var textView = new NormalViewControl(700, 65);
            textView.X = ControlCommonResourse.XXLeft;
            textView.Y = Application.GetRealHeight(30);
            textView.TextID = R.@string.ID_15689_当前版本;
            textView.TextSize = 15;
            realLayout.AddChidren(textView);

            VerticalListControl verticalListView = new VerticalListControl(12);
            verticalListView.Y = Application.GetRealHeight(109);
            verticalListView.Height = Application.GetRealHeight(800);
            realLayout.AddChidren(verticalListView);
            var lineOne = new FrameRowControl(verticalListView.rowSpace / 2);
            verticalListView.AddChidren(lineOne);
            // Tapping the Linux row opens the Linux detail form for this gateway's GwId.
            lineOne.AddLeftCaption("Linux", 300);
            lineOne.AddRightArrow();
            lineOne.ButtonClickEvent += (sender, e) =>
            {
                GatewayLinuxInfoForm showform = new GatewayLinuxInfoForm();
                showform.AddForm(zbGateway.GwId);
            };

            var lineTwo = new FrameRowControl(verticalListView.rowSpace / 2);
            verticalListView.AddChidren(lineTwo);
            lineTwo.AddLeftCaption(Language.StringByID(R.@string.ID_15514_A协调器), 500);
            lineTwo.AddRightArrow();
            lineTwo.ButtonClickEvent += (sender, e) =>
            {
                GatewayCoordinatorInfoForm showform = new GatewayCoordinatorInfoForm();
                showform.AddForm(zbGateway.GwId);
            };

            // The virtual drive row exists only when drive codes were read, and its detail form
            // receives the whole code list.
            if (listVode != null)
            {
                var lineThree = new FrameRowControl(verticalListView.rowSpace / 2);
                verticalListView.AddChidren(lineThree);
                lineThree.AddLeftCaption(Language.StringByID(R.@string.ID_15515_虚拟驱动), 500);
                lineThree.AddRightArrow();
                lineThree.ButtonClickEvent += (sender, e) =>
                {
                    GatewayVirtualDriveInfoForm showform = new GatewayVirtualDriveInfoForm();
                    showform.AddForm(listVode);
                };
            }

            // When all three entries are null nothing is newer, so a non-clickable row reports the
            // latest version in place of the second card.
            if (listVersionInfo[0] == null && listVersionInfo[1] == null && listVersionInfo[2] == null)
            {
                var lineFour = new FrameRowControl(0);
                lineFour.UseClickStatu = false;
                verticalListView.AddChidren(lineFour);
                lineFour.AddLeftCaption(Language.StringByID(R.@string.ID_15690_最新版本), 500);
                lineFour.AddMostRightView(Language.StringByID(R.@string.ID_15318_已升级到最新版本), 500);
            }

            // Every row except the last gets a bottom line. For example, Linux, coordinator,
            // virtual drive and latest-version rows make 4 rows and 3 lines.
            for (int i = 0; i < verticalListView.ChildrenCount - 1; i++)
            {
                ((FrameRowControl)verticalListView.GetChildren(i)).AddBottomLine();
            }
            verticalListView.AdjustRealHeight(Application.GetRealHeight(23), true);
            // After AdjustRealHeight the card height becomes the list's bottom, so the returned
            // Bottom is the card's actual lower edge rather than the initial 800.
            realLayout.Height = verticalListView.Bottom;
            return realLayout.Bottom;
        }

        private void InitNewVersionControl(int YY)
        {
            FrameLayout realLayout = new FrameLayout();
            // The card is placed 35 units below the current-version card so the two do not
            // overlap. The list inside starts 55 + 54 units down to clear the title.
            realLayout.Y = YY + Application.GetRealHeight(35);
            realLayout.BackgroundColor = UserCenterColor.Current.White;
            realLayout.Height = Application.GetMinReal(832);
            bodyFrameLayout.AddChidren(realLayout);

            var textView = new NormalViewControl(700, 65);
            textView.X = ControlCommonResourse.XXLeft;
            textView.Y = Application.GetRealHeight(30);
            textView.TextID = R.@string.ID_15690_最新版本;
            textView.TextSize = 15;
            realLayout.AddChidren(textView);

            VerticalListControl verticalListView = new VerticalListControl(12);
            verticalListView.Y = Application.GetRealHeight(55 + 54);
            verticalListView.Height = realLayout.Height - Application.GetRealHeight(55 + 54);
            realLayout.AddChidren(verticalListView);

            // Each module gets a row only when it has a newer version, with that version formatted
            // by AppendVersion on the right.
            if (listVersionInfo[0] != null)
            {
                var lineOne = new FrameRowControl(verticalListView.rowSpace / 2);
                lineOne.UseClickStatu = false;
                verticalListView.AddChidren(lineOne);
                lineOne.AddLeftCaption("Linux", 300);
                lineOne.AddMostRightView(Shared.Common.LocalDevice.Current.AppendVersion(listVersionInfo[0].FirmwareVersion), 300);
                lineOne.AddBottomLine();
            }
            if (listVersionInfo[1] != null)
            {
                var lineTwo = new FrameRowControl(verticalListView.rowSpace / 2);
                lineTwo.UseClickStatu = false;
                verticalListView.AddChidren(lineTwo);
                lineTwo.AddLeftCaption(Language.StringByID(R.@string.ID_15514_A协调器), 500);
                lineTwo.AddMostRightView(Shared.Common.LocalDevice.Current.AppendVersion(listVersionInfo[1].FirmwareVersion), 300);
                lineTwo.AddBottomLine();
            }
            if (listVersionInfo[2] != null)
            {
                var lineThree = new FrameRowControl(verticalListView.rowSpace / 2);
                lineThree.UseClickStatu = false;
                verticalListView.AddChidren(lineThree);
                lineThree.AddLeftCaption(Language.StringByID(R.@string.ID_15515_虚拟驱动), 500);
                lineThree.AddMostRightView(Shared.Common.LocalDevice.Current.AppendVersion(listVersionInfo[2].FirmwareVersion), 300);
                lineThree.AddBottomLine();
            }
            // The update notes come after the version rows in the same list.
            AddUpdateContent(verticalListView);

            // The upgrade button is added to bodyFrameLayout rather than to the card.
            BottomClickButton button = new BottomClickButton(907);
            button.TextID = R.@string.ID_15278_立即升级;
            bodyFrameLayout.AddChidren(button);
            button.ButtonClickEvent += (sender, e) =>
            {
                ZbGateway realway = null;
                // GetRealGateway fills realway by ref. On false an error message is shown and the
                // upgrade does not start.
                bool bl = RenvetoGatewayLogic.Current.GetRealGateway(ref realway, zbGateway);
                if (!bl)
                {
                    string tip = Language.StringByID(R.@string.ID_15494_请先连接网关);
                    ShowMassage(ShowMsgType.Error, tip);
                    return;
                }
                // The upgrade runs on a worker thread, and DoGatewayUpdate routes its status
                // changes back to the UI through RunMain.
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    DoGatewayUpdate(realway);
                }, ShowErrorMode.YES);

            };
        }

        private void InitTopRightMenu()
        {
            // The history menu icon appears only when HideOption.DeviceHistory equals 1; for any
            // other value the top bar gets no menu.
            if (UserCenterResourse.HideOption.DeviceHistory != 1) return;
            var menuIconView = new MostRightIconControl(69, 69);
            menuIconView.UnSelectedImagePath = "Item/More.png";
            topFrameLayout.AddChidren(menuIconView);
            menuIconView.InitControl();
            menuIconView.ButtonClickEvent += (sender, e) =>
            {
                ShowTopRightMenu();
            };
        }

        private void ShowTopRightMenu()
        {
            var menuIconView = new TopRightMenuControl(1, 2);
            string txt = Language.StringByID(R.@string.ID_15407_历史版本);
            menuIconView.AddRowMenu(txt, "", "", () =>
            {
                GatewayHistoryFirmwareVersionForm showform = new GatewayHistoryFirmwareVersionForm();
                // The history form takes the entries in reverse order: virtual drive first, Linux
                // last.
                showform.AddForm(zbGateway, listVersionInfo[2], listVersionInfo[1], listVersionInfo[0], listVode);
                // The callback returns them in that same reverse order, so info1 goes back to
                // index 2 and info3 to index 0. Both cards are then rebuilt, with
                // InitNowVersionControl clearing the body first.
                showform.SelectFirmwareInfoEvent += (info1, info2, info3, listCode) =>
                {
                    listVersionInfo[2] = info1;
                    listVersionInfo[1] = info2;
                    listVersionInfo[0] = info3;
                    listVode = listCode;
                    int yy = InitNowVersionControl();
                    if (listVersionInfo[0] != null || listVersionInfo[1] != null || listVersionInfo[2] != null)
                    {
                        InitNewVersionControl(yy);
                    }
                };
            }, true);
        }

        /// <summary>
        /// Adds a header row, then one small grey row per update note of each non-null entry in
        /// index order (Linux, coordinator, virtual drive), then a 58-unit empty spacer. For
        /// example, two Linux notes and one coordinator note give five rows in total.
        /// </summary>
        private void AddUpdateContent(VerticalListControl listContent)
        {
            FrameLayout lineOne = new FrameLayout();
            lineOne.Height = Application.GetRealHeight(87);
            listContent.AddChidren(lineOne);
            var lblupdate = new NormalViewControl(500, 87);
            lblupdate.X = ControlCommonResourse.XXLeft;
            lblupdate.Y = Application.GetRealHeight(28);
            lblupdate.TextID = R.@string.ID_15691_功能更新;
            lblupdate.TextSize = 12;
            lineOne.AddChidren(lblupdate);

            foreach (var info in listVersionInfo)
            {
                if (info == null) continue;
                foreach (var content in info.UpdateContent)
                {
                    var contentframe = new FrameRowControl(0);
                    contentframe.UseClickStatu = false;
                    contentframe.Height = Application.GetRealHeight(40);
                    listContent.AddChidren(contentframe);
                    var docontentlabView = contentframe.AddLeftCaption(content, 965);
                    docontentlabView.TextSize = 10;
                    docontentlabView.TextColor = UserCenterColor.Current.TextGrayColor3;
                }
            }
            FrameLayout nullDocFrameLayout = new FrameLayout();
            nullDocFrameLayout.Height = Application.GetRealHeight(58);
            listContent.AddChidren(nullDocFrameLayout);
        }

        private void DoGatewayUpdate(ZbGateway realway)
        {
            // The progress bar opens before the update object is created and is closed again on
            // status -1 or 1.
            ProgressFormBar.Current.Start();
            // The update logic takes the entries in virtual drive, coordinator, Linux order, which
            // is index 2, 1, 0.
            RenvetoGatewayUpdateLogic updateLogic = new RenvetoGatewayUpdateLogic(realway, listVersionInfo[2], listVersionInfo[1], listVersionInfo[0]);
            // Status -1 shows the message and closes the bar. Status 0 replaces the bar text.
            // Status 1 closes the bar, shows the message and reruns InitMiddleFrame so the cards
            // reload from the server. Any other value does nothing.
            updateLogic.UpdateStatuChangedEvent += (div, msg) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    if (div == -1)
                    {
                        ShowMassage(ShowMsgType.Tip, msg);
                        ProgressFormBar.Current.Close();
                    }
                    else if (div == 0)
                    {
                        ProgressFormBar.Current.SetMsg(msg);
                    }
                    else if (div == 1)
                    {
                        ProgressFormBar.Current.Close();
                        ShowMassage(ShowMsgType.Tip, msg);
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            this.InitMiddleFrame();
                        }, ShowErrorMode.YES);
                    }
                }, ShowErrorMode.YES);
            };
            updateLogic.ProgressEvent += (value) =>
            {
                ProgressFormBar.Current.SetValue(value);
            };
            updateLogic.StartUpdateReady();
            // When the bar closes, this gateway's entry in dicUpdateList is disposed and removed
            // only if its update is finished; an unfinished entry stays.
            ProgressFormBar.Current.CloseEvent += () =>
            {
                string gwId = realway.GwId;
                if (FirmwareUpdateResourse.dicUpdateList.ContainsKey(gwId) && FirmwareUpdateResourse.dicUpdateList[gwId].IsFinishUpdate)
                {
                    FirmwareUpdateResourse.dicUpdateList[gwId].Dispose();
                    FirmwareUpdateResourse.dicUpdateList.Remove(gwId);
                }
            };
        }
    }
}
