/*
 * Shows an editing page for a multi-button panel, with one selectable button for each OnOffSwitch
 * endpoint that shares the given device's MAC address. ShowForm builds the panel picture first.
 * Building each button selects the endpoint that matches deviceObj, and that selection builds the
 * settings rows below the picture. Switching buttons stores the typed name for the button being
 * left in dicDeviceSaveName and rebuilds the rows. The Save button then renames every endpoint
 * whose cached name differs from its stored name. nowSelectDevice, nowSelectControl and
 * btnDeviceName are shared by the selection handler, the rows and the save handler.
 */
using System;
using System.Collections.Generic;
using ZigBee.Device;
using Shared.Common;
using Shared;

using Shared.Phone.UserView;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DevicePanel
{
    public class PanelFangyueButtonSettionForm : EditorCommonForm
    {
        #region 字段
        /// <summary>
        /// Row container returned by tableContr.InitControl; InitMenuRow empties and refills it
        /// each time a different button is selected.
        /// </summary>
        FrameListControl listview;

        /// <summary>
        /// 当前选择设备
        /// </summary>
        CommonDevice nowSelectDevice;

        /// <summary>
        /// 当前选中的设备窗口
        /// </summary>
        NormalViewControl nowSelectControl;

        /// <summary>
        /// 设备名称输入框
        /// </summary>
        FrameCaptionInputControl btnDeviceName;

        /// <summary>
        /// 设备对象
        /// </summary>
        CommonDevice deviceObj;

        /// <summary>
        /// 信息编辑控件
        /// </summary>
        InformationEditorControl tableContr;

        /// <summary>
        /// 缓存所有按键名称
        /// </summary>
        Dictionary<int, string> dicDeviceSaveName = new Dictionary<int, string>();
        #endregion



        /// <summary>
        /// 按钮界面
        /// </summary>
        /// <param name="i_device"></param>
        public void ShowForm(CommonDevice i_device)
        {
            // This may be replaced in InitDeviceEpointIcon by the lowest OnOffSwitch endpoint when
            // its own endpoint is not an OnOffSwitch of the same MAC.
            deviceObj = i_device;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uPanelSettion));
            this.InitMiddleFrame();
            // Must run after InitMiddleFrame, because nowSelectDevice is only set while the panel
            // buttons are built and the initial button is selected.
            this.InitTopRightMenu();
        }

        #region 界面相关
        /// <summary>
        /// 初始化中间界面
        /// </summary>
        private void InitMiddleFrame()
        {
            ClearBodyFrame();

            #region 中间滚动界面
            VerticalFrameControl bodyBackControl = new VerticalFrameControl();
            bodyBackControl.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(bodyBackControl);
            tableContr = new InformationEditorControl();
            // The panel picture is added to the same frameTable by InitDeviceEpointIcon; the rows
            // themselves appear once the first button selection calls InitMenuRow.
            listview = tableContr.InitControl(bodyBackControl.frameTable, Language.StringByID(R.MyInternationalizationString.uDeviceEditor), 1028, true);

            ////设备Epoint面板
            this.InitDeviceEpointIcon(bodyBackControl);
            #endregion

            BottomClickButton btn = new BottomClickButton(907);
            btn.TextID = R.MyInternationalizationString.uSave;
            this.bodyFrameLayout.AddChidren(btn);
            btn.ButtonClickEvent += (sender, e) =>
            {
                // The name currently in the input box has not gone through DeviceEpointSelectEvent
                // yet, so it is cached here before the loop reads the dictionary.
                this.dicDeviceSaveName[this.nowSelectDevice.DeviceEpoint] = this.btnDeviceName.Text.Trim();
                this.ShowProgressBar("");
                foreach (int deviceEpoint in this.dicDeviceSaveName.Keys)
                {
                    // Endpoints are looked up again by address and endpoint number; a key with no
                    // matching device is skipped.
                    CommonDevice tmpDevice = LocalDevice.Current.GetDevice(this.deviceObj.DeviceAddr, deviceEpoint);
                    if (tmpDevice != null)
                    {
                        // A blank cached name means nothing to save for that button, so it keeps
                        // its current name.
                        if (this.dicDeviceSaveName[deviceEpoint] == string.Empty) { continue; }
                        string newName = this.dicDeviceSaveName[deviceEpoint];
                        string oldName = LocalDevice.Current.GetDeviceEpointName(tmpDevice);
                        // Only names that actually changed are sent, so untouched buttons cause no
                        // rename call.
                        if (oldName != newName)
                        {
                            bool result = LocalDevice.Current.ReName(tmpDevice, newName, ShowErrorMode.YES);
                            if (!result)
                            {
                                // The first failed rename stops the loop and leaves the form open;
                                // renames that already succeeded are kept.
                                this.CloseProgressBar(ShowReLoadMode.NO);
                                return;
                            }
                        }
                    }
                }
                this.CloseProgressBar(ShowReLoadMode.NO);
                // The form closes only after every changed name was renamed without failure.
                this.CloseForm();
            };
        }

        /// <summary>
        /// 初始化菜单界面
        /// </summary>
        void InitMenuRow()
        {
            // Rows are rebuilt from scratch for the newly selected endpoint, so controls from the
            // previous selection, including the old btnDeviceName, are dropped.
            listview.RemoveAll();

            #region 设备名称
            string deviceName = LocalDevice.Current.GetDeviceEpointName(this.nowSelectDevice);
            // A name typed earlier for this button but not yet saved takes priority over the
            // stored name. For example, typing "Hall" on BUTTON1 and switching away and back shows
            // "Hall" again.
            if (this.dicDeviceSaveName.ContainsKey(this.nowSelectDevice.DeviceEpoint))
            {
                deviceName = this.dicDeviceSaveName[this.nowSelectDevice.DeviceEpoint];
            }
            string text_device_name = Language.StringByID(R.MyInternationalizationString.uPanelButtonNote);
            this.btnDeviceName = new FrameCaptionInputControl(text_device_name, deviceName, listview.rowSpace / 2);
            // The input is limited to 48 bytes rather than 48 characters.
            this.btnDeviceName.txtInput.MaxByte = 48;
            listview.AddChidren(btnDeviceName);
            this.btnDeviceName.InitControl();
            this.btnDeviceName.AddBottomLine();
            this.btnDeviceName.txtInput.FinishInputEvent += () =>
            {
                string oldName = LocalDevice.Current.GetDeviceEpointName(this.nowSelectDevice);
                // An emptied box falls back to the stored name, so finishing input can never
                // rename a button to a blank name.
                if (this.btnDeviceName.Text.Trim() == string.Empty)
                {
                    this.btnDeviceName.Text = oldName;
                }
                if (oldName != this.btnDeviceName.Text.Trim())
                {
                    // Unlike the Save button, finishing input renames the selected endpoint at
                    // once and shows a success tip. The error display on failure is left to ReName
                    // with ShowErrorMode.YES.
                    bool result = LocalDevice.Current.ReName(this.nowSelectDevice, this.btnDeviceName.Text.Trim(), ShowErrorMode.YES);
                    if (!result) { return; }
                    string msg = Language.StringByID(R.MyInternationalizationString.uPanelButtonReNoteSuccess);
                    this.ShowMassage(ShowMsgType.Tip, msg, null, null);
                }
            };
            #endregion

            #region 房间名称
            BelongAreaControl belongRoomBtn = new BelongAreaControl(listview.rowSpace / 2);
            listview.AddChidren(belongRoomBtn);
            belongRoomBtn.InitControl(Language.StringByID(R.MyInternationalizationString.uBelongArea), this.nowSelectDevice);
            belongRoomBtn.AddBottomLine();
            // A room change is applied to the selected endpoint immediately, not deferred to the
            // Save button.
            belongRoomBtn.SelectRoomEvent += (roomKeys) =>
            {
                RenvetoRoomLogic.Current.ChangedRoom(this.nowSelectDevice, roomKeys, true);
            };
            #endregion

            // Both rows decide for themselves whether they apply to the selected endpoint, so a
            // panel may show neither, one or both.
            AddBindRow();
            AddBackLightRow();
            tableContr.FinishInitControl(true, false);
        }

        /// <summary>
        /// 右上角菜单
        /// </summary>
        private void InitTopRightMenu()
        {
            // The menu icon is added only when the initially selected endpoint supports
            // fixed-position; selecting other buttons later does not re-check this.
            if (!LocalDevice.Current.DeviceIsCanFixedPosition(this.nowSelectDevice)) { return; }
            MostRightIconControl popMenu = new MostRightIconControl(69, 69);
            popMenu.UnSelectedImagePath = "Item/More.png";
            topFrameLayout.AddChidren(popMenu);
            popMenu.InitControl();
            popMenu.ButtonClickEvent += (sender, e) =>
            {
                ShowTopRightMenu();
            };
        }

        /// <summary>
        /// 右上角菜单
        /// </summary>
        private void ShowTopRightMenu()
        {
            TopRightMenuControl topRightMenu = new TopRightMenuControl(1, 1, null);
            #region 出厂设置
            string fixedPositionStr = Language.StringByID(R.MyInternationalizationString.uFixedPosition);
            topRightMenu.AddRowMenu(fixedPositionStr, "Item/FixedPosition.png", "Item/FixedPositionSelected.png", () =>
            {
                // The command is sent for whichever endpoint is selected when the menu row is
                // tapped.
                LocalDevice.Current.SetFixedPositionCommand(this.nowSelectDevice, false);
            }
            , true);
            #endregion
        }
        #region 添加场景菜单项
        /// <summary>
        /// 绑定绑定的接线项
        /// </summary>
        void AddBindRow()
        {
            // The bind row appears only for OnOffSwitch endpoints; the click handler casts the
            // endpoint to Panel.
            if (nowSelectDevice.Type == DeviceType.OnOffSwitch)
            {
                string text_bind = Language.StringByID(R.MyInternationalizationString.uBindTargets);
                FrameRowControl sceneNameBtn = new FrameRowControl(listview.rowSpace/2);
                listview.AddChidren(sceneNameBtn);
                sceneNameBtn.AddLeftCaption(text_bind, 600, true);
                sceneNameBtn.AddBottomLine();
                sceneNameBtn.AddRightArrow();
                sceneNameBtn.ButtonClickEvent += (sender, e) =>
                {
                    Panel panel = this.nowSelectDevice as Panel;
                    DeviceBind.BindTargetsPage bindTargetsPage = new DeviceBind.BindTargetsPage(panel);
                    HomePage.Instance.AddChidren(bindTargetsPage);
                    // The bind page is pushed onto HomePage and the page index is advanced so it
                    // becomes the visible page.
                    HomePage.Instance.PageIndex++;
                    bindTargetsPage.Show();
                };
            }
        }

        /// <summary>
        /// 按键设置页面
        /// </summary>
        void AddBackLightRow()
        {
            ///必须是指定厂商的设备
            bool isCanAdd = LocalDevice.Current.IsRenvetoDevice(this.nowSelectDevice);
            // The backlight row is only offered when IsRenvetoDevice accepts the selected
            // endpoint.
            if (isCanAdd)
            {
                string text_backlight = Language.StringByID(R.MyInternationalizationString.uBackLight);
                FrameRowControl sceneNameBtn = new FrameRowControl(listview.rowSpace / 2);
                listview.AddChidren(sceneNameBtn);
                sceneNameBtn.AddLeftCaption(text_backlight, 600, true);
                sceneNameBtn.AddBottomLine();
                sceneNameBtn.AddRightArrow();
                sceneNameBtn.ButtonClickEvent += (sender, e) =>
                {
                    List<CommonDevice> listDevice = new List<CommonDevice>();
                    listDevice.Add((Panel)this.nowSelectDevice);
                    DeviceEnumInfo info = LocalDevice.Current.GetMyDeviceEnumInfo(listDevice);
                    // The concrete type is resolved from a one-item list holding the selected
                    // endpoint. ButtonPanel_FangyueTwo, Four and Eight open the sensor variant of
                    // the backlight form, and any other type opens the plain backlight form.
                    if (info.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueTwo
                        || info.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFour
                        || info.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEight
                        )
                    {
                        PanelBackLighWithSensorForm panelBackControl = new PanelBackLighWithSensorForm();
                        panelBackControl.AddForm((Panel)this.nowSelectDevice);
                    }
                    else
                    {
                        PanelBackLightSettionForm panelBacklightControl = new PanelBackLightSettionForm();
                        panelBacklightControl.AddForm((Panel)this.nowSelectDevice);
                    }
                    
                };
            }
        }
        #endregion

        #region 设备Epoint面板
        private void InitDeviceEpointIcon(VerticalFrameControl listBackControl)
        {
            bool isFind=false;
            // Collects all devices on the same MAC; only OnOffSwitch endpoints become buttons, and
            // isFind records whether the requested endpoint is one of them.
            List<CommonDevice> listMacDevice = LocalDevice.Current.GetDevicesByMac(this.deviceObj.DeviceAddr,true);
            List<CommonDevice> listEpoint = new List<CommonDevice>();
            foreach (CommonDevice device in listMacDevice)
            {
                if (device.Type == DeviceType.OnOffSwitch)
                {
                    listEpoint.Add(device);
                    if (device.DeviceEpoint == this.deviceObj.DeviceEpoint)
                    {
                        isFind =true;
                    }
                }
            }

            #region 获取按钮列表
            // Sorting by endpoint number places the buttons in order, so index 0 is the lowest
            // endpoint and the layout methods map list positions to fixed spots.
            listEpoint.Sort((obj1,obj2)=>
            {
                return obj1.DeviceEpoint <= obj2.DeviceEpoint ? -1 : 1;
            });
            if (!isFind) { this.deviceObj = listEpoint[0]; }
            #endregion

            #region 设备面板背景图数据
            // The background is a square of 426 picture units, and all button positions below are
            // measured in the same units inside it.
            int bgSzie = GetPictrueRealSize(426);
            FrameLayout layIconBack = new FrameLayout();
            layIconBack.Y = Application.GetRealHeight(150);
            layIconBack.Gravity = Gravity.CenterHorizontal;
            layIconBack.Width = bgSzie;
            layIconBack.Height = bgSzie;
            listBackControl.frameTable.AddChidren(layIconBack);
            PicViewControl panelPicIcon = new PicViewControl(layIconBack.Width, layIconBack.Height, false);
            layIconBack.AddChidren(panelPicIcon);
            #endregion

            // The layout is chosen only by the endpoint count: 8 and 4 have their own layouts, and
            // every other count uses the two-button layout, which reads the first two endpoints.
            if (listEpoint.Count == 8)
            {
                panelPicIcon.UnSelectedImagePath = "DeviceItem/PanelFangyueEightButtonTable.png";
                this.InitEightButtonPanelIcon(layIconBack, listEpoint);
            }
            else if (listEpoint.Count == 4)
            {
                panelPicIcon.UnSelectedImagePath = "DeviceItem/PanelFangyueFourButtonTable.png";
                this.InitFourButtonPanelIcon(layIconBack, listEpoint);
            }
            else
            {
                panelPicIcon.UnSelectedImagePath = "DeviceItem/PanelFangyueTwoButtonTable.png";
                this.InitTwoButtonPanelIcon(layIconBack, listEpoint);
            }
        }

        /// <summary>
        /// 初始化按钮
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="device"></param>
        /// <returns></returns>
        private NormalViewControl InitDeviceButtonControl(FrameLayout frame, CommonDevice device)
        {
            // The label "BUTTON" plus the endpoint number is what DeviceEpointSelectEvent later
            // parses back into the endpoint, so this format and that parsing must stay in step.
            NormalViewControl btnIcon = new NormalViewControl(GetPictrueRealSize(52),GetPictrueRealSize(52),false);
            btnIcon.Text = "BUTTON" + device.DeviceEpoint.ToString();
            btnIcon.TextAlignment = TextAlignment.Center;
            btnIcon.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnIcon.IsBold = true;
            // Inside a FrameLayoutStatuControl the label is bound to its parent's events and the
            // click is handled on the parent, so the whole half of the tile responds; otherwise
            // the label itself takes the click.
            if (frame is FrameLayoutStatuControl)
            {
                ((FrameLayoutStatuControl)frame).AddChidren(btnIcon, ChidrenBindMode.BindEvent);
                ((FrameLayoutStatuControl)frame).ButtonClickEvent += (sender, e) =>
                {
                    this.DeviceEpointSelectEvent(btnIcon, null);
                };
            }
            else
            {
                frame.AddChidren(btnIcon);
                btnIcon.ButtonClickEvent += (sender, e) =>
                {
                    this.DeviceEpointSelectEvent(btnIcon, null);
                };
            }
            // Selecting the button for deviceObj while building it fills nowSelectDevice and the
            // rows before ShowForm reaches InitTopRightMenu.
            if (device.DeviceEpoint == this.deviceObj.DeviceEpoint)
            {
                this.DeviceEpointSelectEvent(btnIcon, null);
            }
            return btnIcon;
        }

        /// <summary>
        /// 初始两按键面板
        /// </summary>
        /// <param name="frameBack"></param>
        /// <param name="listDevice"></param>
        private void InitTwoButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
        {
            // Two full-width keys are stacked: the second starts at the first's Bottom, so both
            // span 39 to 39+175+175 = 389 units down the picture.
            NormalViewControl btn1 = this.InitDeviceButtonControl(frameBack, listDevice[0]);
            btn1.Height = GetPictrueRealSize(175);
            btn1.Width = GetPictrueRealSize(361);
            btn1.Y = GetPictrueRealSize(39);
            btn1.Gravity = Gravity.CenterHorizontal;
            NormalViewControl btn2 = this.InitDeviceButtonControl(frameBack, listDevice[1]);
            btn2.Height = GetPictrueRealSize(175);
            btn2.Width = GetPictrueRealSize(361);
            btn2.Y = btn1.Bottom;
            btn2.Gravity = Gravity.CenterHorizontal;
        }

        /// <summary>
        /// 初始四按键面板
        /// </summary>
        /// <param name="frameBack"></param>
        /// <param name="listDevice"></param>
        private void InitFourButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
        {
            // Keys form a 2x2 grid of 183 by 175 units starting at (34,30); the columns touch and
            // the rows are 4 units apart. Positions 0,1 are the top row and 2,3 the bottom row.
            NormalViewControl btn1 = this.InitDeviceButtonControl(frameBack, listDevice[0]);
            btn1.TextSize = 10;
            btn1.Height = GetPictrueRealSize(175);
            btn1.Width = GetPictrueRealSize(183);
            btn1.X = GetPictrueRealSize(34);
            btn1.Y = GetPictrueRealSize(30);
            NormalViewControl btn2 = this.InitDeviceButtonControl(frameBack, listDevice[1]);
            btn2.TextSize = 10;
            btn2.Height = GetPictrueRealSize(175);
            btn2.Width = GetPictrueRealSize(183);
            btn2.X = btn1.Right ;
            btn2.Y = btn1.Y;
            NormalViewControl btn3 = this.InitDeviceButtonControl(frameBack, listDevice[2]);
            btn3.TextSize = 10;
            btn3.Height = GetPictrueRealSize(175);
            btn3.Width = GetPictrueRealSize(183);
            btn3.X = btn1.X;
            // The bottom row starts at 30+175+4 = 209 units.
            btn3.Y = btn1.Bottom + GetPictrueRealSize(4);
            NormalViewControl btn4 = this.InitDeviceButtonControl(frameBack, listDevice[3]);
            btn4.TextSize = 10;
            btn4.Height = GetPictrueRealSize(175);
            btn4.Width = GetPictrueRealSize(183);
            btn4.X = btn2.X;
            btn4.Y = btn3.Y;
        }

        /// <summary>
        /// 初始化八按键面板
        /// </summary>
        /// <param name="frameBack"></param>
        /// <param name="listDevice"></param>
        private void InitEightButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
        {
            // The picture is split into four 183-unit quadrants using the same origin and 4-unit
            // row gap as the four-key layout. Endpoints 0-1 go top-left, 2-3 top-right, 4-5
            // bottom-left and 6-7 bottom-right.
            FrameLayout layBack = new FrameLayout();
            layBack.X = GetPictrueRealSize(34);
            layBack.Y = GetPictrueRealSize(30);
            layBack.Height = GetPictrueRealSize(183);
            layBack.Width = GetPictrueRealSize(183);
            frameBack.AddChidren(layBack);
            // This calls the three-argument overload, which splits the quadrant into an upper and
            // a lower key.
            this.InitEightButtonPanelIcon(layBack, listDevice[0],listDevice[1]);

            FrameLayout layBack2 = new FrameLayout();
            layBack2.X = layBack.Right;
            layBack2.Y = layBack.Y;
            layBack2.Height = layBack.Height;
            layBack2.Width = layBack.Width;
            frameBack.AddChidren(layBack2);
            this.InitEightButtonPanelIcon(layBack2, listDevice[2], listDevice[3]);

            FrameLayout layBack3 = new FrameLayout();
            layBack3.X = layBack.X;
            layBack3.Y = layBack.Bottom + GetPictrueRealSize(4);
            layBack3.Height = layBack.Height;
            layBack3.Width = layBack.Width;
            frameBack.AddChidren(layBack3);
            this.InitEightButtonPanelIcon(layBack3,  listDevice[4], listDevice[5]);

            FrameLayout layBack4 = new FrameLayout();
            layBack4.X = layBack.Right;
            layBack4.Y = layBack.Bottom + GetPictrueRealSize(4);
            layBack4.Height = layBack.Height;
            layBack4.Width = layBack.Width;
            frameBack.AddChidren(layBack4); 
            this.InitEightButtonPanelIcon(layBack4, listDevice[6], listDevice[7]);
        }

        /// <summary>
        /// 初始化八按键面板
        /// </summary>
        /// <param name="frameBack"></param>
        /// <param name="device1"></param>
        /// <param name="device2"></param>
        private void InitEightButtonPanelIcon(FrameLayout frameBack, CommonDevice device1, CommonDevice device2)
        {
            // Each half is a 92-unit-high click area holding the label; UseClickStatu is off so
            // the area shows no pressed state of its own.
            FrameLayoutStatuControl btnLayIcon = new FrameLayoutStatuControl(0);
            btnLayIcon.UseClickStatu = false;
            btnLayIcon.Height = GetPictrueRealSize(92);
            btnLayIcon.Width = GetPictrueRealSize(183);
            frameBack.AddChidren(btnLayIcon);
            NormalViewControl btn1 = this.InitDeviceButtonControl(btnLayIcon, device1);
            btn1.TextSize = 8;
            btn1.Height = GetPictrueRealSize(35);
            btn1.Width = GetPictrueRealSize(183);
            btn1.Y = GetPictrueRealSize(37);

            FrameLayoutStatuControl btnLayIcon2 = new FrameLayoutStatuControl(0);
            btnLayIcon2.UseClickStatu = false;
            btnLayIcon2.Height = btnLayIcon.Height;
            btnLayIcon2.Width = btnLayIcon.Width;
            // The lower half starts at the upper half's Bottom, so the two halves cover 184 units
            // of the 183-unit quadrant.
            btnLayIcon2.Y = btnLayIcon.Bottom;
            frameBack.AddChidren(btnLayIcon2);
            NormalViewControl btn2 = this.InitDeviceButtonControl(btnLayIcon2, device2);
            btn2.TextSize = 8;
            btn2.Height = btn1.Height;
            btn2.Width = btn1.Width;
            // The labels are offset differently within their halves (37 above, 20 below), which
            // pulls the two texts toward the quadrant's middle.
            btn2.Y = GetPictrueRealSize(20);
        }

        /// <summary>
        /// Epoint设备选择事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceEpointSelectEvent(object sender, MouseEventArgs e)
        {
            // The sender is always the label control, whichever control received the click,
            // because both click paths pass btnIcon.
            NormalViewControl btnIcon = (NormalViewControl)sender;
            if (this.nowSelectControl != null)
            {
                // Re-tapping the selected button does nothing, which avoids rebuilding the rows
                // and losing the text being edited. On the first call nowSelectControl is null, so
                // no name is cached.
                if (this.nowSelectControl.Text == btnIcon.Text) { return; }
                this.nowSelectControl.TextColor =UserCenterColor.Current.TextGrayColor1;
                // The name typed for the button being left is cached so Save can still rename it
                // after the rows are rebuilt.
                this.dicDeviceSaveName[this.nowSelectDevice.DeviceEpoint] = this.btnDeviceName.Text.Trim();
            }
            // The selected label gets the highlight colour; the previous one was reset to the gray
            // text colour above.
            btnIcon.TextColor = 0xFFFB744A;
            this.nowSelectControl = btnIcon;
            // The endpoint number comes back out of the label. For example, "BUTTON3" becomes "3"
            // and then 3, which is looked up on deviceObj's address.
            this.nowSelectDevice = LocalDevice.Current.GetDevice(this.deviceObj.DeviceAddr, Convert.ToInt32(btnIcon.Text.Replace("BUTTON", string.Empty)));
            // Rebuilding the rows creates a new btnDeviceName filled with the cached or stored
            // name of the new endpoint.
            this.InitMenuRow();
        }
        #endregion 
        #endregion
    }
}
