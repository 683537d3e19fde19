/*
 * Lists the locally stored gateways. Each row opens that gateway's info page, and outside template
 * mode it also offers actions to switch or refresh the gateway, fix its position, or delete it.
 * Each row control is registered in dicRowContr under its gateway ID. Later, worker threads find
 * rows there to update their online state and to show the new-firmware tip. closeDeviceManagForm
 * is set when the selected gateway is deleted, or when no gateway is selected on return to this
 * form. CloseFormBefore reads it to close the device list form. The online and version check is
 * throttled to at most one run every 10 seconds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Shared.Common;
using Shared.Phone.UserCenter.Device;
using Shared.Phone.UserCenter.GatewayAdd;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayManage
{
    public class GatewayListForm: EditorCommonForm
    {
        /// <summary>
        /// Replaced with a new list each time InitMiddleFrame rebuilds the body.
        /// </summary>
        VerticalListControl listview = null;
        /// <summary>
        /// Set true by DeleteGateway when it removes the selected gateway, and by
        /// FormActionAgainEvent when no gateway is selected. DoSwitchGateway sets it false after a
        /// successful switch. Read only in CloseFormBefore.
        /// </summary>
        bool closeDeviceManagForm = false;

        /// <summary>
        /// Maps gateway ID to row, so background callbacks can reach the row for a gateway. Cleared
        /// on every rebuild, so callbacks for gateways no longer listed find nothing and are
        /// ignored.
        /// </summary>
        Dictionary<string, GatewayRowControl> dicRowContr = new Dictionary<string, GatewayRowControl>();
        /// <summary>
        /// The add button appears only when the home is not a template.
        /// </summary>
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uGatewayManagement));
            if (Shared.Common.Config.Instance.Home.IsShowTemplate == false)
            {
                MostRightIconControl btnMore = new MostRightIconControl(69, 69);
                btnMore.UnSelectedImagePath = "Item/Add.png";
                this.topFrameLayout.AddChidren(btnMore);
                btnMore.InitControl();
                btnMore.ButtonClickEvent += (sender, e) =>
                {
                    NewGateWayMenuSelectForm gatewayMenu = new NewGateWayMenuSelectForm();
                    gatewayMenu.AddForm();
                };
            }

            this.InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            // The list is moved up 6 units and made 6 units taller, so its bottom edge still lines
            // up with the bottom of the body.
            this.listview = new VerticalListControl(29);
            this.listview.Height = this.bodyFrameLayout.Height + Application.GetRealHeight(6);
            this.listview.Y = Application.GetRealHeight(-6);
            this.listview.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(this.listview);

            // The rows are built through RunMainInThread instead of inline.
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                this.SetMiddleFrameInfo();
            },
            ShowErrorMode.YES);
        }

        void SetMiddleFrameInfo()
        {
            // The map and the list are emptied together, so that stale rows are not left in the
            // map while the list shows new ones.
            this.dicRowContr.Clear();
            this.listview.RemoveAll();

            List<ZbGateway> listGateway = RenvetoGatewayLogic.Current.GetAllLocalGateway();
            // With no gateways, a placeholder image is shown and no online check starts.
            if (listGateway.Count == 0)
            {
                ShowNotDataImage(bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uHadNotBindGatewayMsg), "Item/NoFunction.png", 683, 392);
                return;
            }

            for (int i = 0; i < listGateway.Count; i++)
            {
                // Every row except the last gets a bottom line. With 3 gateways, rows 0 and 1 get
                // lines and row 2 does not.
                AddRowLayout(listGateway[i].GwId, i != listGateway.Count - 1);
            }
            this.listview.AdjustRealHeight(Application.GetRealHeight(23), true);

            // Template homes skip the online and version checks.
            if (Shared.Common.Config.Instance.Home.IsShowTemplate == false)
            {
                StartGatewayOnlieCheckThread(listGateway);
            }
        }

        void AddRowLayout(string strWayId, bool addLine)
        {
            ZbGateway gateway = RenvetoGatewayLogic.Current.GetLocalGateway(strWayId);
            GatewayRowControl gatewayRow = new GatewayRowControl(gateway, listview.rowSpace / 2);
            this.listview.AddChidren(gatewayRow);

            gatewayRow.InitControl(81);
            gatewayRow.frameTable.AddRightArrow();
            if (addLine)
            {
                gatewayRow.frameTable.AddBottomLine();
            }

            // The new-version tip starts hidden. It is stored under the tag "btnNew", which is how
            // CheckGatewayNewVersion finds it later.
            InformationTipView btnNew = new InformationTipView(gatewayRow.btnIcon, 30);
            btnNew.Visible = false;
            gatewayRow.frameTable.AddChidren(btnNew, ChidrenBindMode.BindEvent);
            gatewayRow.AddTag("btnNew", btnNew);

            gatewayRow.frameTable.ButtonClickEvent += (sender, e) =>
            {

                // A HideOption value of 1 sends the click to the product info page. Any other
                // value opens the editor page.
                if (UserCenterResourse.HideOption.GotoGatewayProductInfoForm == 1)
                {
                    GatewayProductInfoForm gatewayForm = new GatewayProductInfoForm();
                    gatewayForm.AddForm(gateway);
                }
                else
                {
                    GatewayInfoEditorForm gatewayForm = new GatewayInfoEditorForm();
                    gatewayForm.AddForm(gateway);
                }
            };

            // In template mode the method stops here. It adds none of the action buttons, does not
            // register the row in dicRowContr, and does not save a selection, so the online
            // callbacks find no rows.
            if (Shared.Common.Config.Instance.Home.IsShowTemplate)
            {
                return;
            }

            // Only non-virtual homes get the switch button.
            if (Shared.Common.Config.Instance.Home.IsVirtually == false)
            {
                NormalViewControl btnSelect = new NormalViewControl(Application.GetRealWidth(184), gatewayRow.Height, false);
                btnSelect.BackgroundColor = 0xfffb744a;
                btnSelect.TextAlignment = TextAlignment.Center;
                btnSelect.TextColor = UserCenterColor.Current.White;
                btnSelect.TextSize = 12.0f;
                btnSelect.TextID = R.MyInternationalizationString.uSwitch1;
                // For the currently selected gateway, the same button reads as refresh, and the
                // confirm message below changes to match.
                if (strWayId == GatewayResourse.AppOldSelectGatewayId)
                {
                    btnSelect.TextID = R.MyInternationalizationString.uRefresh;
                }

                gatewayRow.AddRightView(btnSelect);
                btnSelect.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
                {
                    string strMsg = string.Format(Language.StringByID(R.MyInternationalizationString.uConfirmWantToSwitchTheGateway), "["+gatewayRow.btnName.Text+"]");
                    if (strWayId == GatewayResourse.AppOldSelectGatewayId)
                    {
                        strMsg = string.Format(Language.StringByID(R.MyInternationalizationString.uConfirmWantToRefreshTheGateway), "[" + gatewayRow.btnName.Text + "]");

                    }
                    // The switch runs on a worker thread, and only after the user confirms.
                    this.ShowMassage(ShowMsgType.Confirm, strMsg, () =>
                    {
                        RenvetoThreadLogic.Current.RunThread(() =>
                        {
                            this.DoSwitchGateway(strWayId);
                        }, ShowErrorMode.YES);
                    });
                };
            }

            // The fixed-position action sends its command straight away, with no confirmation
            // step.
            NormalViewControl btnEditpos = gatewayRow.AddEditorControl(false);
            btnEditpos.TextID = R.MyInternationalizationString.uFixedPosition;
            btnEditpos.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                RenvetoGatewayLogic.Current.SetFixedPositionCommand(gateway);
            };

            NormalViewControl readDelete = new NormalViewControl(Application.GetRealWidth(184), gatewayRow.Height, false);
            readDelete.BackgroundColor = 0xfff75858;
            readDelete.TextAlignment = TextAlignment.Center;
            readDelete.TextColor = UserCenterColor.Current.White;
            readDelete.TextSize = 12.0f;
            readDelete.TextID = R.MyInternationalizationString.uDelete;
            gatewayRow.AddLeftView(readDelete);
            readDelete.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                string strMsg = Language.StringByID(R.MyInternationalizationString.uUnBindedMsg);
                // When the message has a {0} placeholder, it is filled with a line break.
                if (strMsg.Contains("{0}"))
                {
                    strMsg = string.Format(strMsg, "\r\n");
                }
                this.ShowMassage(ShowMsgType.Confirm, strMsg, () =>
                {
                    RenvetoThreadLogic.Current.RunThread(() =>
                    {
                        this.DeleteGateway(strWayId);
                    }, ShowErrorMode.YES);
                });
            };
            // Registered only after all the controls are attached. Outside template mode, an ID
            // that appears twice in the list overwrites its earlier entry.
            dicRowContr[strWayId] = gatewayRow;

            // When no selected gateway ID is stored, the ID of the row being added is saved
            // through SaveGatewayIdToLocation.
            if (string.IsNullOrEmpty(GatewayResourse.AppOldSelectGatewayId))
            {
                RenvetoGatewayLogic.Current.SaveGatewayIdToLocation(strWayId);
            }
            // The in-use icon is placed just after the end of the name text, measured by the
            // text's rendered width.
            if (strWayId == GatewayResourse.AppOldSelectGatewayId)
            {
                IconViewControl btnInUse = new IconViewControl(52, true);
                btnInUse.Y = Application.GetMinReal(23) + gatewayRow.frameTable.chidrenYaxis;
                btnInUse.UnSelectedImagePath = "Item/NowAcctionTip.png";
                btnInUse.X = gatewayRow.btnName.X + gatewayRow.btnName.GetRealWidthByText();
                gatewayRow.frameTable.AddChidren(btnInUse, ChidrenBindMode.BindEvent);
            }
        }

        /// <summary>
        /// Runs on a worker thread. If the delete fails, it returns with the progress bar closed
        /// and the list unchanged.
        /// </summary>
        void DeleteGateway(string strWayId)
        {
            this.ShowProgressBar();
            bool result = RenvetoGatewayLogic.Current.DeleteGateway(strWayId);
            this.CloseProgressBar(ShowReLoadMode.NO);
            if (result == false)
            {
                return;
            }

            // Deleting the selected gateway clears the stored selection. It also marks the device
            // list form to be closed when this form closes.
            if (strWayId == GatewayResourse.AppOldSelectGatewayId)
            {
                this.closeDeviceManagForm = true;
                RenvetoGatewayLogic.Current.SaveGatewayIdToLocation(string.Empty);
            }

            // The list is rebuilt on the main thread so the deleted row disappears.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                this.InitMiddleFrame();
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Runs on a worker thread. On failure nothing changes, and the form stays open.
        /// </summary>
        void DoSwitchGateway( string gatewayId)
        {
            bool result = RenvetoGatewayLogic.Current.DoSwitchGateway( gatewayId);
            if (result == false)
            {
                return;
            }

            // After a successful switch, a selected gateway exists again, so the device list form
            // should no longer be closed.
            this.closeDeviceManagForm = false;
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                // The device list form is opened if not present; otherwise the device list is
                // rebuilt for the selected gateway, then this form closes (the list, already on
                // that gateway, is not rebuilt a second time on its return).
                if (UserCenterResourse.DicActionForm.ContainsKey("DeviceListMainForm") == false)
                {
                    DeviceListMainForm deviceForm = new DeviceListMainForm();
                    this.AddFromAndRemoveNowForm(deviceForm);
                }
                else
                {
                    this.LoadFormMethodByName("DeviceListMainForm", "InitMiddleFrame");
                    this.CloseForm();
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// A year of 1900 marks that no online check has run yet.
        /// </summary>
        DateTime oldGetOnlineTime = new DateTime(1900, 1, 1);
        /// <summary>
        /// Checks are throttled by the time of the last accepted call. With calls at t=0, t=6 and
        /// t=12 seconds, the first runs, the second returns at once because 6 &lt; 10, and the
        /// third runs because 12 ≥ 10. The timestamp is updated before the thread starts.
        /// </summary>
        void StartGatewayOnlieCheckThread(List<ZbGateway> listway)
        {
            //添加频率判断
            if (oldGetOnlineTime.Year != 1900)
            {
                double totalSecond = (DateTime.Now - oldGetOnlineTime).TotalSeconds;
                if (totalSecond < 10)
                {
                    return;
                }
            }
            oldGetOnlineTime = DateTime.Now;

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // Waits 300 ms, then refreshes the online status of the whole list in one call.
                // After that, each gateway's state is read from memory.
                Thread.Sleep(300);
                RenvetoGatewayLogic.Current.RefreshGatewayOnlineStatu(listway);
                foreach (ZbGateway gateway in listway)
                {
                    // When Parent is null, the form has been detached, so the loop stops and the
                    // version check is skipped.
                    if (this.Parent == null)
                    {
                        return;
                    }
                    bool havegw = RenvetoGatewayLogic.Current.CheckGatewayOnlineByMemory(gateway);

                    this.GatewayOnlinePush(gateway, havegw, true);
                }

                // The version check runs on the same worker, after all the online states have been
                // pushed.
                this.CheckGatewayNewVersion(listway);
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// May be called from a worker thread, so the row update is moved to the main thread. IDs
        /// not in dicRowContr are ignored. Only the online argument is used.
        /// </summary>
        public override void GatewayOnlinePush(ZbGateway gateWay, bool online, bool hadGwOnline)
        {
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                if (this.Parent == null)
                {
                    return;
                }
                string strKey = gateWay.GwId;
                if (dicRowContr.ContainsKey(strKey) && dicRowContr[strKey] != null)
                {
                    dicRowContr[strKey].IsOnline = online;
                }
            }, ShowErrorMode.NO);
        }

        /// <summary>
        /// Only gateways that are online in memory are checked. If any of entries 0, 1 or 2 of the
        /// returned list is non-null, the row's new-version tip is shown. A null list leaves the
        /// tip hidden.
        /// </summary>
        void CheckGatewayNewVersion(List<ZbGateway> listWays)
        {
            foreach (ZbGateway gateway in listWays)
            {
                if (this.Parent == null)
                {
                    return;
                }
                if (RenvetoGatewayLogic.Current.CheckGatewayOnlineByMemory(gateway))
                {
                    List<FirmwareVersionInfo> listFirmwareVersionInfo = RenvetoGatewayLogic.Current.GetGatewayAllNewVersion(gateway, ShowErrorMode.NO);
                    if (listFirmwareVersionInfo != null)
                    {
                        if (listFirmwareVersionInfo[0] != null || listFirmwareVersionInfo[1] != null || listFirmwareVersionInfo[2] != null)
                        {
                            // The ID is copied to a local so the main-thread callback can look the
                            // row up by it.
                            string gwid = gateway.GwId;
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                if (dicRowContr.ContainsKey(gwid) && dicRowContr[gwid] != null)
                                {
                                    InformationTipView btnNew = (InformationTipView)dicRowContr[gwid].GetTagByKey("btnNew");
                                    if (btnNew != null)
                                    {
                                        btnNew.Visible = true;
                                    }
                                }
                            }, ShowErrorMode.YES);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The stored selected ID is refreshed before the device list form is told to close.
        /// CloseForm is called on that form by name.
        /// </summary>
        public override void CloseFormBefore()
        {
            base.CloseFormBefore();
            if (this.closeDeviceManagForm)
            {
                RenvetoGatewayLogic.Current.RefreshAppOldSelectGatewayId();
                this.LoadFormMethodByName("DeviceListMainForm", "CloseForm");
            }
        }

        /// <summary>
        /// Runs when the user comes back to this form. An empty selection marks the device list
        /// form for closing, and the list is rebuilt to reflect any changes.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            if (GatewayResourse.AppOldSelectGatewayId == string.Empty)
            {
                this.closeDeviceManagForm = true;
            }
            this.InitMiddleFrame();
            return 1;
        }
    }
}
