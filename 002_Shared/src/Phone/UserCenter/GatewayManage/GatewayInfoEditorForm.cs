/*
 * Builds the settings page for one gateway, with its editable name, model, room, home, night-light
 * settings for a mini gateway, data upload and download, general information and firmware update.
 * It also adds a save button and a top-right menu for fixed position, switching, deleting and
 * replacing. ShowForm stores the gateway in zbGateway, which every row handler and menu action
 * reads. When the home is in template mode, editing handlers are left off or disabled and no menu
 * is created, but the information and firmware rows still open. Renaming after an edit, the
 * version check, switching and deleting run on background threads through RenvetoThreadLogic, and
 * UI changes after them go back through RunMain.
 */
using Shared.Common;
using Shared.Phone;
using Shared.Phone.UserCenter.DeviceLight;
using Shared.Phone.UserCenter.GatewayAdd;
using Shared.Phone.UserCenter.GatewayManage;
using Shared.Phone.UserCenter.GatewayUpdate;
using System;
using System.Collections.Generic;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayManage
{
    public class GatewayInfoEditorForm : EditorCommonForm
    {
        /// <summary>
        /// List container returned by InformationEditorControl.InitControl; every info row is added
        /// to it with half its rowSpace as the row's spacing argument.
        /// </summary>
        private FrameListControl listview;
        /// <summary>
        /// The gateway being edited, set by ShowForm before the menu and body are built, since both
        /// read it.
        /// </summary>
        private ZbGateway zbGateway;

        public void ShowForm(ZbGateway i_zbGateway)
        {
            zbGateway = i_zbGateway;
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uDeviceSettion));
            InitTopRightMenu();
            InitMiddleFrame();
        }

        /// <summary>
        /// 初始中间窗体
        /// </summary>
        private void InitMiddleFrame()
        {
            ClearBodyFrame();

            VerticalFrameControl verticalFrame = new VerticalFrameControl(0);
            verticalFrame.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(verticalFrame);

            InformationEditorControl ieControl = new InformationEditorControl();
            // All info rows below go into this list, and FinishInitControl is called only after
            // the last one is added.
            listview = ieControl.InitControl(verticalFrame.frameTable, Language.StringByID(R.MyInternationalizationString.uInfoEditor), 1368);

            var iconControl = new DeviceInfoIconControl();
            iconControl.Y = Application.GetRealHeight(92);
            iconControl.Gravity = Gravity.CenterHorizontal;
            verticalFrame.frameTable.AddChidren(iconControl);
            iconControl.InitControl(zbGateway);

            //网关名称
            string strTitle = Language.StringByID(R.MyInternationalizationString.uDeviceNote);
            string gatewayName = RenvetoGatewayLogic.Current.GetGatewayName(zbGateway);
            // The name box starts with the gateway's current name and accepts at most 32 bytes.
            FrameCaptionInputControl btnNote = new FrameCaptionInputControl(strTitle, gatewayName, listview.rowSpace / 2);
            btnNote.txtInput.MaxByte = 32;
            listview.AddChidren(btnNote);

            btnNote.InitControl();
            btnNote.AddBottomLine();
            if (!Config.Instance.Home.IsShowTemplate)
            {
                // Saves as soon as input finishes: an emptied box is refilled with the current
                // name, and only a changed name is sent. The name is copied before the thread
                // starts so the background rename uses the text as it stood at that moment, and
                // closeForm is false so this path leaves the page open.
                btnNote.txtInput.FinishInputEvent += () =>
                {
                    string currentName = RenvetoGatewayLogic.Current.GetGatewayName(zbGateway);
                    if (btnNote.Text == string.Empty)
                    {
                        btnNote.Text = currentName;
                    }
                    if (currentName != btnNote.Text)
                    {
                        var newName = btnNote.Text;
                        RenvetoThreadLogic.Current.RunThread(() =>
                        {
                            SetGatewayName(newName, false);
                        });
                    }
                };
            }

            //型号
            strTitle = Language.StringByID(R.MyInternationalizationString.uDeviceType);
            // The model caption comes from the device-name entry looked up with "1"; a null lookup
            // shows an empty caption.
            DeviceNameContent jsq=  LocalDevice.Current.GetDeviceModelIdNameInfo("1");
            FrameCaptionViewControl modelControl = new FrameCaptionViewControl(strTitle, jsq!=null?jsq.A类型名字:string.Empty, listview.rowSpace / 2);
            modelControl.UseClickStatu = false;
            listview.AddChidren(modelControl);
            modelControl.InitControl();
            modelControl.AddBottomLine();

            //房间         
            BelongAreaControl belongAreaControl = new BelongAreaControl(listview.rowSpace / 2);
            listview.AddChidren(belongAreaControl);
            belongAreaControl.InitControl(Language.StringByID(R.MyInternationalizationString.uInstallationLocation), zbGateway);
            belongAreaControl.AddBottomLine();
            belongAreaControl.SelectRoomEvent += (roomKeys) =>
            {
                // A room change is applied at once through RenvetoRoomLogic with the gateway id;
                // in template mode the row cannot be clicked.
                RenvetoRoomLogic.Current.ChangedGatewayRoom(zbGateway.GwId, roomKeys);
            };
            if (Config.Instance.Home.IsShowTemplate)
            {
                belongAreaControl.CanClick = false;
            }

            //家
            strTitle = Language.StringByID(R.MyInternationalizationString.uBelongResidence);
            // The home row only shows the current home's name and has no click state.
            FrameCaptionViewControl homeControl = new FrameCaptionViewControl(strTitle, Config.Instance.Home.Name, listview.rowSpace / 2);
            homeControl.UseClickStatu = false;
            listview.AddChidren(homeControl);
            homeControl.InitControl();
            homeControl.AddBottomLine();
            //小夜灯按钮
            ///-设置小夜灯功能
            ///需要判断是否有连接小夜灯设备，没有的话就跳出
            if (RenvetoGatewayLogic.Current.IsMiniGateway(zbGateway))
            {
                List<CommonDevice> deviceList = LocalDevice.Current.GetDeviceByGatewayID(zbGateway.GwId);
                CommonDevice miniDevice = null;
			    foreach (CommonDevice zbDevice in deviceList)
			    {
				    if (LocalDevice.Current.IsMiniLight(zbDevice))
				    {
					    miniDevice = zbDevice;
					    break;
				    }
			    }
                if (null != miniDevice)
                {
                    RowLayoutControl nightFunctionSettingControl = new RowLayoutControl(listview.rowSpace / 2);
                    listview.AddChidren(nightFunctionSettingControl);
                    nightFunctionSettingControl.frameTable.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uFunctionSettingUp), 700);
                    nightFunctionSettingControl.frameTable.AddRightArrow();
                    nightFunctionSettingControl.frameTable.AddBottomLine();
                    if (!Config.Instance.Home.IsShowTemplate)
                    {
                        nightFunctionSettingControl.frameTable.ButtonClickEvent += (sender, e) =>
                        {
                            var pageForm = new MiniNightLightFunctionSettionForm();
                            pageForm.AddForm(miniDevice);
                        };
                    }
                }
            }
            //界面模板
            RowLayoutControl templateRow = new RowLayoutControl(listview.rowSpace / 2);
            listview.AddChidren(templateRow);
            templateRow.frameTable.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uDataUploadAndDownLoad), 700);
            templateRow.frameTable.AddRightArrow();
            templateRow.frameTable.AddBottomLine();
            // The upload and download row opens its page with the gateway id only outside template
            // mode.
            if (!Config.Instance.Home.IsShowTemplate)
            {
                templateRow.frameTable.ButtonClickEvent += (sender, e) =>
                {
                    var pageForm = new GatewayUploadAndDownLoadForm();
                    pageForm.AddForm(zbGateway.GwId);
                };
            }
            //产品信息
            FrameRowControl infoControl = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(infoControl);
            infoControl.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uGeneralInformation), 600);
            infoControl.AddRightArrow();
            infoControl.AddBottomLine();
            // General information opens even in template mode, since its handler has no template
            // check.
            infoControl.ButtonClickEvent += (sender, e) =>
            {
                var pageForm = new GatewayGeneralInformationForm();
                pageForm.AddForm(zbGateway);
            };

            //固件升级
            FrameRowControl updateControl = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(updateControl);
            updateControl.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uFirmwareUpdate), 600);
            updateControl.AddRightArrow();
            updateControl.AddBottomLine();
            // The new-version badge starts hidden until CheckNewVersion finds an update, and
            // opening the update page hides it again.
            var btnNewVersion = new PicViewControl(78, 55, true);
            btnNewVersion.UnSelectedImagePath = "Item/NewVersion.png";
            btnNewVersion.Visible = false;
            btnNewVersion.X = Application.GetRealWidth(242);
            btnNewVersion.Y = Application.GetRealHeight(23);
            updateControl.AddChidren(btnNewVersion, ChidrenBindMode.BindEvent);
            updateControl.ButtonClickEvent += (sender, e) =>
            {
                btnNewVersion.Visible = false;
                GatewayFirmwareUpdateForm pageForm = new GatewayFirmwareUpdateForm();
                pageForm.AddForm(zbGateway);
            };


            // Called once, after every row is in the list; the control is not used after that.
            ieControl.FinishInitControl(true, false);
            ieControl = null;

            //添加解绑网关按钮
            BottomClickButton btnDelete = new BottomClickButton(907);
            btnDelete.TextID = R.MyInternationalizationString.uSave;
            this.bodyFrameLayout.AddChidren(btnDelete);
            if (Config.Instance.Home.IsShowTemplate)
            {
                btnDelete.CanClick = false;
            }
            // An empty name box is refilled with the current name. A changed name goes to
            // SetGatewayName with closeForm true, so the page closes only if the rename succeeds,
            // and an unchanged name just closes the page. Unlike the input-finish path, this
            // rename runs on the thread that raised the click.
            btnDelete.ButtonClickEvent += (sender, e) =>
            {
                string currentName = RenvetoGatewayLogic.Current.GetGatewayName(zbGateway);
                if (btnNote.Text == string.Empty)
                {
                    btnNote.Text = currentName;
                }
                if (currentName != btnNote.Text)
                {
                    SetGatewayName(btnNote.Text, true);
                    return;
                }
                CloseForm();
            };

            // The version check starts after the page is built and runs in the background; in
            // template mode it is skipped, so the badge stays hidden.
            if (!Config.Instance.Home.IsShowTemplate)
            {
                RenvetoThreadLogic.Current.RunThread(() => {
                    CheckNewVersion(btnNewVersion);
                    }, ShowErrorMode.YES);
            }
        }
        private void InitTopRightMenu()
        {
            // In template mode no menu button is added, so ShowTopRightMenu can only run outside
            // template mode.
            if (Config.Instance.Home.IsShowTemplate)
            {
                return;
            }

            MostRightIconControl btnRightMenu = new MostRightIconControl(69, 69);
            btnRightMenu.UnSelectedImagePath = "Item/More.png";
            topFrameLayout.AddChidren(btnRightMenu);

            btnRightMenu.InitControl();
            btnRightMenu.ButtonClickEvent += (sender, e) =>
            {
                ShowTopRightMenu();
            };
        }
        private void ShowTopRightMenu()
        {
            // When NewGateWayMenuSelectForm is among the open forms, only the fixed-position row
            // is shown; otherwise the menu has fixed position, switch and delete, which is 3 rows.
            bool isShowDeleteGateway = UserCenterResourse.DicActionForm.ContainsKey(nameof(NewGateWayMenuSelectForm));
            int menuNumber = isShowDeleteGateway ? 1 : 3;

            //判断是否存在同类型的其它网关，需要支持替换网关
            bool containReplaceGateay = false;
            List<ZbGateway> gatewayList = RenvetoGatewayLogic.Current.GetAllLocalGateway();
            // A replace candidate is any other local gateway, with a different GwId, that has the
            // same LinuxImageType; the scan stops at the first match.
            foreach (ZbGateway gw in gatewayList)
            {
                if (gw.GwId != zbGateway.GwId && gw.LinuxImageType == zbGateway.LinuxImageType)
                {
                    containReplaceGateay = true;
                    break;
                }
            }
            // Template mode never reaches this code, so this count matches the replace row added
            // below. For example, with the select form closed, another gateway of the same image
            // type and a home that is not virtual, the menu has 3 + 1 = 4 rows.
            if (containReplaceGateay
                && !Config.Instance.Home.IsShowTemplate
                && !Config.Instance.Home.IsVirtually)
            {
                menuNumber += 1;
            }

            TopRightMenuControl rightMenu = new TopRightMenuControl(menuNumber, 1);
            //绑定设备
            string strName = Language.StringByID(R.MyInternationalizationString.uFixedPosition);
            rightMenu.AddRowMenu(strName, "Item/FixedPosition.png", "Item/FixedPositionSelected.png", () =>
            {
                // Sends the fixed-position command to this gateway.
                RenvetoGatewayLogic.Current.SetFixedPositionCommand(zbGateway);
            });
            //切换网关
            if (!isShowDeleteGateway)
            {
                strName = Language.StringByID(R.MyInternationalizationString.uSwitch1);
                // strWayId is captured by both the switch and the delete actions. When it equals
                // the gateway the app has selected, the row reads Refresh and its confirmation
                // uses the refresh wording.
                string strWayId = zbGateway.GwId;
                if (strWayId == GatewayResourse.AppOldSelectGatewayId)
                {
                    strName = Language.StringByID(R.MyInternationalizationString.uRefresh);
                }
                rightMenu.AddRowMenu(strName, "Item/GwSwitchIcon.png", "Item/GwSwitchIconSelected.png", () =>
                {
                    string currentName = RenvetoGatewayLogic.Current.GetGatewayName(zbGateway);
                    string strMass = string.Format(Language.StringByID(R.MyInternationalizationString.uConfirmWantToSwitchTheGateway), "[" + currentName + "]");
                    if (strWayId == GatewayResourse.AppOldSelectGatewayId)
                    {
                        strMass = string.Format(Language.StringByID(R.MyInternationalizationString.uConfirmWantToRefreshTheGateway), "[" + currentName + "]");
                    }
                    ShowMassage(ShowMsgType.Confirm, strMass, new Action(() =>
                    {
                        // After confirmation, switching runs off the main thread, and errors are
                        // shown through ShowErrorMode.YES.
                        RenvetoThreadLogic.Current.RunThread(() => DoSwitchGateway(), ShowErrorMode.YES);
                    }));
                });
                //删除网关
                strName = Language.StringByID(R.MyInternationalizationString.uDelete);
                rightMenu.AddRowMenu(strName, "Item/DeleteIcon2.png", "Item/DeleteIcon2Selected.png", () =>
                {

                    string strMass = Language.StringByID(R.MyInternationalizationString.uUnBindedMsg);
                    // The unbind message may contain a "{0}" marker, which is replaced by a line
                    // break; without the marker the message is shown as it is.
                    if (strMass.Contains("{0}"))
                    {
                        strMass = string.Format(strMass, "\r\n");
                    }
                    ShowMassage(ShowMsgType.Confirm,strMass, new Action(() =>
                        {
                            DeleteGateway(strWayId);
                        }));
                });

            }
            // The replace row is added whenever a replace candidate exists, except in a virtual
            // home.
            if (containReplaceGateay && !Config.Instance.Home.IsVirtually)
            {
                //更换网关
                strName = Language.StringByID(R.MyInternationalizationString.uReplace);
                // The replace row has no unselected icon and opens GatewayReplaceForm for this
                // gateway.
                rightMenu.AddRowMenu(strName, null, "Item/ReplaceIconSelected.png", () =>
                {
                    GatewayReplaceForm replaceForm = new GatewayReplaceForm();
                    replaceForm.AddForm(zbGateway);
                });
            }
        }

        /// <summary>
        /// 判断是否存在指定网关的最新版本信息
        /// </summary>
        private void CheckNewVersion(PicViewControl btnNewVersion)
        {
            // A null result ends the check with no change. Otherwise the list is read at indexes
            // 0, 1 and 2, so it must have at least three entries, and any non-null entry counts as
            // a newer version.
            List<FirmwareVersionInfo> f_firmwareVersionInfo = RenvetoGatewayLogic.Current.GetGatewayAllNewVersion(zbGateway, ShowErrorMode.NO);
            if (f_firmwareVersionInfo == null)
            {
                return;
            }
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                // The badge is changed on the main thread, and only while this form still has a
                // Parent.
                if (this.Parent != null)
                {
                    if (f_firmwareVersionInfo[0] != null
                        || f_firmwareVersionInfo[1] != null
                         || f_firmwareVersionInfo[2] != null)
                    {
                        btnNewVersion.Visible = true;
                    }
                }
            }, ShowErrorMode.NO);

        }
        /// <summary>
        /// 重命名网关
        /// </summary>
        /// <param name="gatewayName"></param>
		/// <param name="closeForm"></param>
        private void SetGatewayName(string gatewayName, bool closeForm)
        {
            // A failed rename returns without closing, so the page and the typed name stay as they
            // are.
            bool f_bool = RenvetoGatewayLogic.Current.ReName(zbGateway, gatewayName);
            if (!f_bool)
            {
                return;
            }
            if (closeForm)
            {
                this.CloseForm();
            }
        }

        /// <summary>
        /// 切换所控网关
        /// </summary>
        private void DoSwitchGateway()
        {
            // If the switch fails, nothing else happens. On success, the main thread closes this
            // page and the search, menu-select and gateway list forms. It then opens the device
            // list main form, or, if one is already open, calls its InitMiddleFrame by name to
            // refresh it.
            bool f_bool = RenvetoGatewayLogic.Current.DoSwitchGateway(zbGateway.GwId);
            if (!f_bool)
            {
                return;
            }
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                CloseForm();
                CloseFormByFormName(nameof(GatewaySearchListForm));
                CloseFormByFormName(nameof(NewGateWayMenuSelectForm));
                CloseFormByFormName(nameof(GatewayListForm));
                if (!UserCenterResourse.DicActionForm.ContainsKey(nameof(Device.DeviceListMainForm)))
                {
                    Device.DeviceListMainForm deviceMainForm = new Device.DeviceListMainForm();
                    deviceMainForm.AddForm();
                }
                else
                {
                    LoadFormMethodByName(nameof(Device.DeviceListMainForm), "InitMiddleFrame");
                }
            });
        }

        /// <summary>
        /// 删除网关
        /// </summary>
        private void DeleteGateway(string strWayId)
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // The progress bar covers only the delete call; if the delete fails, the page
                // stays open.
                ShowProgressBar();
                bool f_bool = RenvetoGatewayLogic.Current.DeleteGateway(strWayId);
                CloseProgressBar();
                if (!f_bool)
                {
                    return;
                }

                // Deleting the gateway the app has selected also clears the saved selected id, so
                // the stored id no longer names the removed gateway.
                if (strWayId == GatewayResourse.AppOldSelectGatewayId)
                {
                    RenvetoGatewayLogic.Current.SaveGatewayIdToLocation(string.Empty);
                }

                // Closing has to happen on the main thread because this code runs in the
                // background thread.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    CloseForm();
                });
            }, ShowErrorMode.YES);
        }
    }
}
