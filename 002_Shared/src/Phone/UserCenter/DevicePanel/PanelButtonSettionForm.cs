/*
 * Shows the key settings screen for a multi-key switch panel. The key icons are drawn on a panel
 * picture, and picking a key rebuilds the editing rows (name, area, binding, backlight, vibration)
 * for that key's device. InitMiddleFrame creates the list before InitDeviceEpointIcon preselects a
 * key, and that selection sets nowSelectDevice, which InitTopRightMenu and every row builder read.
 * A name is renamed as soon as its input finishes, and is also held in dicDeviceSaveName by
 * endpoint so Save can rename any that still differ; area, backlight and vibration changes go to
 * the device right away. The vibration parameters are read once on a worker thread and shared by
 * every later rebuild of that row.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;
using Shared.Phone.UserView;
using Shared.Phone.UserCenter.DeviceBind;

namespace Shared.Phone.UserCenter.DevicePanel
{
    /// <summary>
    /// 开关面板：按键设置界面
    /// </summary>
    public class PanelButtonSettionForm : EditorCommonForm
    {
        #region   ———— 变量 ————

        /// <summary>编辑列表</summary>
        private FrameListControl listview;
        /// <summary>当前选中按键的设备，用来设置名称背光</summary>
        private CommonDevice nowSelectDevice;
        /// <summary>当前选中按键控件</summary>
        private NormalViewControl nowSelectControl;
        /// <summary>设备名称文本框</summary>
        private FrameCaptionInputControl btnDeviceName;
        /// <summary>各按键暂存的名称（键:端点）</summary>
        private Dictionary<int, string> dicDeviceSaveName = new Dictionary<int, string>();
        /// <summary>
        /// The device passed to ShowForm. InitDeviceEpointIcon swaps it for the lowest-endpoint key
        /// when its own endpoint is not one of the panel's switch keys, and its DeviceAddr is the
        /// address used for every key lookup.
        /// </summary>
        private CommonDevice deviceObj;
        /// <summary>
        /// Vibration parameters of the panel; null until the background read in
        /// AddVibrationFeedbackRow returns a value, and updated in place when the switch is
        /// written.
        /// </summary>
        private RenvetoDevicePanelLogic.PanelVibrationInfo vibrationInfo;
        /// <summary>
        /// Set before the read starts, so rebuilding the rows for another key, even while the read
        /// is still running, does not start a second read.
        /// </summary>
        private bool hadReadVibrationInfo = false;
        /// <summary>
        /// Kept so InitMenuRow can call FinishInitControl after each rebuild of the rows in
        /// listview.
        /// </summary>
        private InformationEditorControl tableContr;
        /// <summary>Sets the state of the vibration switch from the latest row build</summary>
        private Action<bool> setVibrationSwitch;

        #endregion

        #region   ———— 初始化 ————
        /// <summary>
        /// 初始化窗体
        /// </summary>    
        public void ShowForm(CommonDevice i_device)
        {
            // Order matters below: InitMiddleFrame selects a key and so sets nowSelectDevice,
            // which InitTopRightMenu reads.
            deviceObj = i_device;
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uPanelSettion));

            //初始化中部控件
            InitMiddleFrame();
            //初始化顶部右边菜单
            InitTopRightMenu();
        }
        /// <summary>
        /// 初始化编辑列表
        /// </summary>
        private void InitMiddleFrame()
        {
            ClearBodyFrame();
            VerticalFrameControl listBackControl = new VerticalFrameControl(0);
            listBackControl.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(listBackControl);
            // The list must exist before InitDeviceEpointIcon runs, because preselecting a key
            // calls InitMenuRow, which fills listview and finishes it through tableContr.
            tableContr = new InformationEditorControl();
            listview = tableContr.InitControl(listBackControl.frameTable, Language.StringByID(R.MyInternationalizationString.uDeviceEditor), 1028, true);

            //① 按键图标
            InitDeviceEpointIcon(listBackControl);

            //保存按钮
            BottomClickButton btnSave = new BottomClickButton(907);
            btnSave.TextID = R.MyInternationalizationString.uSave;
            bodyFrameLayout.AddChidren(btnSave);
            // Save first stores the text of the key still being edited, since only switching keys
            // stashes text. It then renames each stashed endpoint whose name differs from the
            // stored one. Endpoints with no device or an empty entry are skipped. The first failed
            // rename closes the progress bar and returns, leaving the form open and the entries
            // not yet reached unrenamed.
            btnSave.ButtonClickEvent += (sender, e) =>
            {
                //1.保存当前更改
                dicDeviceSaveName[nowSelectDevice.DeviceEpoint] = btnDeviceName.Text.Trim();
                //2.隐藏当前窗口，显示进度条
                ShowProgressBar(string.Empty);

                foreach (int keys in dicDeviceSaveName.Keys)
                {
                    var tempDevice = LocalDevice.Current.GetDevice(deviceObj.DeviceAddr, keys);
                    if (tempDevice == null || dicDeviceSaveName[keys] == string.Empty)
                    {
                        continue;
                    }
                    var nowName = dicDeviceSaveName[keys];
                    var srcName = LocalDevice.Current.GetDeviceEpointName(tempDevice);
                    if (srcName != nowName)//前后名称不相等
                    {
                        bool ok = LocalDevice.Current.ReName(tempDevice, nowName);
                        if (ok == false)
                        {
                            CloseProgressBar(ShowReLoadMode.NO);
                            return;
                        }
                    }
                }
                //3.关闭进度条，关闭当前窗口
                CloseProgressBar(ShowReLoadMode.NO);
                CloseForm();
                return;
            };
            // In template mode the Save button is disabled, like the other editing controls on
            // this form.
            if (Config.Instance.Home.IsShowTemplate)
            {
                btnSave.CanClick = false;
            }

        }
        /// <summary>
        /// 初始化菜单行
        /// </summary> 
        private void InitMenuRow()
        {
            //1.移除之前所有子控件
            listview.RemoveAll();
            //2.名称编辑
            string tempDeviceName = LocalDevice.Current.GetDeviceEpointName(nowSelectDevice);
            // A name stashed when this key was left earlier takes precedence over the stored name,
            // so switching back and forth keeps unsaved edits.
            if (dicDeviceSaveName.ContainsKey(nowSelectDevice.DeviceEpoint))
            {
                tempDeviceName = dicDeviceSaveName[nowSelectDevice.DeviceEpoint];
            }
            string strDeviceName = Language.StringByID(R.MyInternationalizationString.uPanelButtonNote);
            btnDeviceName = new FrameCaptionInputControl(strDeviceName, tempDeviceName, listview.rowSpace / 2);
            // Input is capped at 8 * 6 = 48 bytes.
            btnDeviceName.txtInput.MaxByte = 8 * 6;
            listview.AddChidren(btnDeviceName);
            btnDeviceName.InitControl();
            btnDeviceName.AddBottomLine();
            if (!Config.Instance.Home.IsShowTemplate)
            {
                // Finishing input renames the device at once, independent of the Save button. An
                // empty entry is put back to the stored name, so it then matches srcName and no
                // rename is sent. A failed rename returns with no tip.
                btnDeviceName.txtInput.FinishInputEvent += () =>
                {
                    string srcName = LocalDevice.Current.GetDeviceEpointName(nowSelectDevice);
                    if (btnDeviceName.Text.Trim() == string.Empty)
                    {
                        btnDeviceName.Text = srcName;
                    }
                    if (srcName != btnDeviceName.Text.Trim())
                    {
                        bool ok = LocalDevice.Current.ReName(nowSelectDevice, btnDeviceName.Text.Trim());
                        if (ok == false)
                        {
                            return;
                        }
                        string str = Language.StringByID(R.MyInternationalizationString.uPanelButtonReNoteSuccess);
                        ShowMassage(ShowMsgType.Tip, str);
                    }
                };
            }
            //3.选择区域
            BelongAreaControl control = new BelongAreaControl(listview.rowSpace / 2);
            listview.AddChidren(control);
            control.InitControl(Language.StringByID(R.MyInternationalizationString.uBelongArea), nowSelectDevice);
            control.AddBottomLine();
            // Choosing an area moves the selected key's device to that room immediately.
            control.SelectRoomEvent += (roomKeys) =>
            {
                RenvetoRoomLogic.Current.ChangedRoom(nowSelectDevice, roomKeys);
            };
            //4.绑定关系行
            AddBindRow();
            //5.按键背光亮度
            AddBackLightRow();
            //6.震动反馈
            AddVibrationFeedbackRow();
            //7.完成列表编辑，调整控件圆角属性，设置间距
            tableContr.FinishInitControl(true, false);
        }
        /// <summary>
        /// 初始化右上角菜单
        /// </summary>
        private void InitTopRightMenu()
        {
            // The More icon is only added when the selected device supports fixed positioning and
            // the home is not a template. nowSelectDevice is already set here by the key
            // preselection in InitMiddleFrame.
            if (!Shared.Common.LocalDevice.Current.DeviceIsCanFixedPosition(nowSelectDevice))
            {
                return;
            }
            if (Config.Instance.Home.IsShowTemplate)
            {
                return;
            }
            MostRightIconControl button = new MostRightIconControl(69, 69);
            button.UnSelectedImagePath = "Item/More.png";
            topFrameLayout.AddChidren(button);
            button.InitControl();
            button.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                ShowTopRightMenu();
            };
        }
        /// <summary>
        /// 显示菜单
        /// </summary>
        private void ShowTopRightMenu()
        {
            #region ①设置参数
            // Builds a menu control sized for one row; that row is added only when the selected
            // device supports fixed positioning, and its action sends the fixed-position command
            // for the selected key's device with false as the second argument.
            int menuCount = 1;
            string str = string.Empty;
            bool isFixed = Shared.Common.LocalDevice.Current.DeviceIsCanFixedPosition(nowSelectDevice);
            var control = new TopRightMenuControl(menuCount, 1, null);
            if (isFixed)
            {
                str = Language.StringByID(R.MyInternationalizationString.uFixedPosition);
                control.AddRowMenu(str, "Item/FixedPosition.png", "Item/FixedPositionSelected.png", () =>
                {
                    Shared.Common.LocalDevice.Current.SetFixedPositionCommand(nowSelectDevice, false);
                });
            }
            #endregion
        }
        /// <summary>
        /// Adds the binding row only for OnOffSwitch devices. A click casts the device to Panel
        /// with as, adds a BindTargetsPage for it to HomePage.Instance, and advances PageIndex by
        /// one before showing it.
        /// </summary>
        private void AddBindRow()
        {
            if (nowSelectDevice.Type == DeviceType.OnOffSwitch)//按键
            {
                string strBindRelation = Language.StringByID(R.MyInternationalizationString.uBindTargets);
                FrameRowControl btnBindRelation = new FrameRowControl(listview.rowSpace / 2);
                listview.AddChidren(btnBindRelation);
                btnBindRelation.AddLeftCaption(strBindRelation);
                btnBindRelation.AddBottomLine();
                btnBindRelation.AddRightArrow();
                btnBindRelation.ButtonClickEvent += (object sender, MouseEventArgs e) =>
                {
                    var panel = nowSelectDevice as Panel;
                    BindTargetsPage targetPage = new BindTargetsPage(panel);//绑定目标页面
                    HomePage.Instance.AddChidren(targetPage);
                    HomePage.Instance.PageIndex++;
                    targetPage.Show();
                };
            }
        }
        /// <summary>
        /// Adds the backlight row only for devices that IsRenvetoDevice accepts; a click opens
        /// PanelBackLightSettionForm for the selected key.
        /// </summary>
        private void AddBackLightRow()
        {
            if (Shared.Common.LocalDevice.Current.IsRenvetoDevice(nowSelectDevice))
            {
                string str = Language.StringByID(R.MyInternationalizationString.uBackLight);
                FrameRowControl btnSettion = new FrameRowControl(listview.rowSpace / 2);
                listview.AddChidren(btnSettion);
                btnSettion.AddLeftCaption(str);
                btnSettion.AddBottomLine();
                btnSettion.AddRightArrow();
                btnSettion.ButtonClickEvent += (sender, e) =>
                {
                    PanelBackLightSettionForm cmd = new PanelBackLightSettionForm();
                    // Only shown for devices IsRenvetoDevice accepts, and the cast to Panel
                    // relies on that.
                    cmd.AddForm((Panel)nowSelectDevice);
                };
            }
        }
        private void AddVibrationFeedbackRow()
        {
            // The row appears only when the panel as a whole, judged from the devices found at the
            // selected key's address, is one of the five listed concrete types.
            List<CommonDevice> listDevice = Shared.Common.LocalDevice.Current.GetDevicesByMac(nowSelectDevice.DeviceAddr, false);
            DeviceEnumInfo info = LocalDevice.Current.GetMyDeviceEnumInfo(listDevice);

            if (info.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleTwo ||
                info.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleThree ||
                info.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleFour ||
                info.ConcreteType == DeviceConcreteType.ButtonPanel_FourButtonScene ||
                info.ConcreteType == DeviceConcreteType.ButtonPanel_TwoButtonCurtain)
            {
                string str = Language.StringByID(R.MyInternationalizationString.uVibrationFeedback);
                FrameRowControl backControl = new FrameRowControl(listview.rowSpace / 2);
                backControl.UseClickStatu = false;
                listview.AddChidren(backControl);
                backControl.AddLeftCaption(str);
                backControl.AddBottomLine();
                var btnSwitch = backControl.AddMostRightSwitchIcon();
                // The rows are rebuilt on every key selection, so this setter is replaced each
                // time and refers to the switch currently in the list; the read that finishes
                // later goes through it instead of a switch that may already have been removed.
                setVibrationSwitch = (value) => { btnSwitch.IsSelected = value; };
                // On rebuilds after a successful read, the switch starts from the cached value.
                if (vibrationInfo != null)
                {
                    btnSwitch.IsSelected = vibrationInfo.A震动使能;
                }
                btnSwitch.ButtonClickEvent += (sender, e) =>
                {
                    // Without parameters there is nothing to write, so the click only flips the
                    // icon locally.
                    if (vibrationInfo == null)
                    {
                        btnSwitch.IsSelected = !btnSwitch.IsSelected;
                        return;
                    }
                    // Clicks are blocked until the write finishes. The target state is the
                    // opposite of what is shown; for example, a switch shown as on gives statu
                    // false.
                    btnSwitch.CanClick = false;
                    bool statu = !btnSwitch.IsSelected;
                    RenvetoThreadLogic.Current.RunThread(() =>
                    {
                        // The cached value is set before writing because SetPanelVibrationData is
                        // given the whole vibrationInfo object.
                        vibrationInfo.A震动使能 = statu;
                        bool ok = RenvetoDevicePanelLogic.Current.SetPanelVibrationData(nowSelectDevice, vibrationInfo);//写入震动
                        if (ok)
                        {
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                btnSwitch.IsSelected = statu;
                            });
                        }
                        else
                        {
                            // On failure the cached value is inverted back to !statu, which
                            // matches the switch that still shows the state from before the click.
                            vibrationInfo.A震动使能 = !vibrationInfo.A震动使能;
                        }
                        // The switch is re-enabled on the main thread whether or not the write
                        // succeeded.
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            btnSwitch.CanClick = true;
                        });
                    });
                };
                if (Config.Instance.Home.IsShowTemplate)
                {
                    btnSwitch.CanClick = false;
                }
                // Only the first build of this row reads from the device. Later rebuilds for other
                // keys reuse vibrationInfo, although the read was made with the key selected at
                // that time.
                if (hadReadVibrationInfo)
                {
                    return;
                }
                hadReadVibrationInfo = true;
                // The read runs off the UI thread. A null result leaves vibrationInfo null and the
                // switch unchanged, and no retry is made because the flag is already set.
                RenvetoThreadLogic.Current.RunThread(() =>//读取参数
                {
                    vibrationInfo = RenvetoDevicePanelLogic.Current.GetPanelVibrationData(nowSelectDevice);
                    if (vibrationInfo != null)
                    {
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            setVibrationSwitch?.Invoke(vibrationInfo.A震动使能);
                        });
                    }
                });
            }
        }

        #endregion

        #region   ———— 按键图标 ————
        private void InitDeviceEpointIcon(VerticalFrameControl listBackControl)
        {
            #region ①设置选中设备
            bool hadMyDevice = false;
            // Collects the OnOffSwitch endpoints at deviceObj's address and notes whether
            // deviceObj's endpoint is among them.
            var deviceList = Shared.Common.LocalDevice.Current.GetDevicesByMac(deviceObj.DeviceAddr, true);
            var showDeviceList = new List<CommonDevice>();
            foreach (var item in deviceList)
            {
                if (item.Type != DeviceType.OnOffSwitch)
                {
                    continue;
                }
                showDeviceList.Add(item);
                if (item.DeviceEpoint == deviceObj.DeviceEpoint)
                {
                    hadMyDevice = true;
                }
            }
            // Sorting by endpoint makes the icon positions follow endpoint order; for example,
            // endpoints 3, 1, 2 are placed as 1, 2, 3.
            showDeviceList.Sort((obj1, obj2) =>
            {
                if (obj1.DeviceEpoint <= obj2.DeviceEpoint)
                {
                    return -1;
                }
                return 1;
            });
            // When deviceObj is not a switch key, the lowest-endpoint key is preselected instead.
            // At least one switch endpoint is needed here.
            if (hadMyDevice == false)
            {
                deviceObj = showDeviceList[0];
            }
            #endregion

            #region ②设置背景图片
            // The panel picture is a 426 by 426 square placed 150 units from the top. Key cells of
            // size 110 placed at 63 and 245 end at 173 and 355, inside that square.
            var frameBack = new FrameLayout();
            frameBack.Y = Application.GetRealHeight(150);
            frameBack.Gravity = Gravity.CenterHorizontal;
            frameBack.Width = GetPictrueRealSize(426);
            frameBack.Height = GetPictrueRealSize(426);
            listBackControl.frameTable.AddChidren(frameBack);

            var picPanel = new PicViewControl(frameBack.Width, frameBack.Height, false);
            picPanel.UnSelectedImagePath = "DeviceItem/PanelTable.png";
            frameBack.AddChidren(picPanel);
            #endregion

            // Four or three keys get their own layouts; any other count uses the two-key layout,
            // which reads listDevice[0] and listDevice[1].
            if (showDeviceList.Count == 4)//4键位
            {
                InitFourButtonPanelIcon(frameBack, showDeviceList);
            }
            else if (showDeviceList.Count == 3)//3键位
            {
                InitThreeButtonPanelIcon(frameBack, showDeviceList);
            }
            else//2键位
            {
                InitTwoButtonPanelIcon(frameBack, showDeviceList);
            }
        }

        /// <summary>
        /// Draws a 52-unit square outlined icon centred in a key cell and names it "btn" plus the
        /// endpoint. DeviceEpointSelectEvent later parses that name back into the endpoint.
        /// </summary>
        private void InitDeviceIcon(FrameLayoutStatuControl frame, CommonDevice device)
        {
            frame.UseClickStatu = false;
            var btnIcon = new NormalViewControl(GetPictrueRealSize(52), GetPictrueRealSize(52), false);
            btnIcon.Name = ("btn" + device.DeviceEpoint);
            btnIcon.Gravity = Gravity.Center;
            btnIcon.RadiusEx = 16;
            btnIcon.BorderWidth = 2;
            btnIcon.BorderColor = 0xff979797;
            // A click on the cell selects this icon's key.
            frame.AddChidren(btnIcon, ChidrenBindMode.BindEvent);
            frame.ButtonClickEvent += (sender, e) =>
            {
                DeviceEpointSelectEvent(btnIcon, null);
            };
            // The key matching deviceObj is selected while the icons are built, which sets
            // nowSelectDevice and builds the menu rows for it.
            if (device.DeviceEpoint == deviceObj.DeviceEpoint)
            {
                DeviceEpointSelectEvent(btnIcon, null);
            }
        }
        /// <summary>
        /// 初始化两键位图标
        /// </summary>
        private void InitTwoButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
        {
            // Two keys are stacked in the centre column, with the top cell at 63 and the bottom
            // cell at 245.
            var layout1 = new FrameLayoutStatuControl(0);
            layout1.Height = GetPictrueRealSize(110);
            layout1.Width = GetPictrueRealSize(110);
            layout1.Y = GetPictrueRealSize(63);
            layout1.Gravity = Gravity.CenterHorizontal;
            frameBack.AddChidren(layout1);
            InitDeviceIcon(layout1, listDevice[0]);

            var layout2 = new FrameLayoutStatuControl(0);
            layout2.Height = GetPictrueRealSize(110);
            layout2.Width = GetPictrueRealSize(110);
            layout2.Y = GetPictrueRealSize(245);
            layout2.Gravity = Gravity.CenterHorizontal;
            frameBack.AddChidren(layout2);
            InitDeviceIcon(layout2, listDevice[1]);
        }
        /// <summary>
        /// 初始化3键位图标
        /// </summary>
        private void InitThreeButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
        {
            // Three keys: one centred on top, and two side by side below at X 63 and 245.
            var layout1 = new FrameLayoutStatuControl(0);
            layout1.Height = GetPictrueRealSize(110);
            layout1.Width = GetPictrueRealSize(110);
            layout1.Y = GetPictrueRealSize(63);
            layout1.Gravity = Gravity.CenterHorizontal;
            frameBack.AddChidren(layout1);
            InitDeviceIcon(layout1, listDevice[0]);
            //==============================
            var layout2 = new FrameLayoutStatuControl(0);
            layout2.Height = GetPictrueRealSize(110);
            layout2.Width = GetPictrueRealSize(110);
            layout2.X = GetPictrueRealSize(63);
            layout2.Y = GetPictrueRealSize(245);
            frameBack.AddChidren(layout2);
            InitDeviceIcon(layout2, listDevice[1]);
            //==============================
            var layout3 = new FrameLayoutStatuControl(0);
            layout3.Height = GetPictrueRealSize(110);
            layout3.Width = GetPictrueRealSize(110);
            layout3.X = GetPictrueRealSize(245);
            layout3.Y = GetPictrueRealSize(245);
            frameBack.AddChidren(layout3);
            InitDeviceIcon(layout3, listDevice[2]);
        }
        /// <summary>
        /// 初始化4键位图标
        /// </summary>
        private void InitFourButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
        {
            // Four keys form a two by two grid, filled left to right and then top to bottom in
            // endpoint order.
            var layout1 = new FrameLayoutStatuControl(0);
            layout1.Height = GetPictrueRealSize(110);
            layout1.Width = GetPictrueRealSize(110);
            layout1.X = GetPictrueRealSize(63);
            layout1.Y = GetPictrueRealSize(63);
            frameBack.AddChidren(layout1);
            InitDeviceIcon(layout1, listDevice[0]);
            //==============================
            var layout2 = new FrameLayoutStatuControl(0);
            layout2.Height = GetPictrueRealSize(110);
            layout2.Width = GetPictrueRealSize(110);
            layout2.X = GetPictrueRealSize(245);
            layout2.Y = GetPictrueRealSize(63);
            frameBack.AddChidren(layout2);
            InitDeviceIcon(layout2, listDevice[1]);
            //==============================
            var layout3 = new FrameLayoutStatuControl(0);
            layout3.Height = GetPictrueRealSize(110);
            layout3.Width = GetPictrueRealSize(110);
            layout3.X = GetPictrueRealSize(63);
            layout3.Y = GetPictrueRealSize(245);
            frameBack.AddChidren(layout3);
            InitDeviceIcon(layout3, listDevice[2]);
            //==============================
            var layout4 = new FrameLayoutStatuControl(0);
            layout4.Height = GetPictrueRealSize(110);
            layout4.Width = GetPictrueRealSize(110);
            layout4.X = GetPictrueRealSize(245);
            layout4.Y = GetPictrueRealSize(245);
            frameBack.AddChidren(layout4);
            InitDeviceIcon(layout4, listDevice[3]);
        }

        /// <summary>
        /// Reselecting the current icon does nothing. Otherwise the previous icon gets its grey
        /// border back, and the text box name is stashed under the previous device's endpoint
        /// before the rows are rebuilt for the new key.
        /// </summary>
        private void DeviceEpointSelectEvent(object sender, MouseEventArgs e)
        {
            var btnView = (NormalViewControl)sender;
            // On the first call no key is selected and btnDeviceName does not exist yet, so
            // nothing is stashed.
            if (nowSelectControl != null)
            {
                if (nowSelectControl.Name == btnView.Name)
                {
                    return;
                }
                nowSelectControl.BorderColor = 0xff979797;
                dicDeviceSaveName[nowSelectDevice.DeviceEpoint] = btnDeviceName.Text.Trim();
            }
            btnView.BorderColor = 0xfffb744a;//选中的颜色
            nowSelectControl = btnView;
            // The endpoint comes back from the control name, for example "btn2" becomes 2, and the
            // device is looked up with that endpoint and the panel address.
            string keyNo = btnView.Name.Replace("btn", string.Empty);
            nowSelectDevice = LocalDevice.Current.GetDevice(deviceObj.DeviceAddr, Convert.ToInt32(keyNo));
            //重新初始化菜单行
            InitMenuRow();
        }
        #endregion
    }
}
