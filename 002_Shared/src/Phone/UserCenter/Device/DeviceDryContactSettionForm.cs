/*
 * Builds a settings page for the dry-contact endpoints of one device. ShowForm takes the device
 * type from every endpoint that shares the device's MAC, then draws the endpoint buttons in rows
 * of four and a list of setting rows for the selected endpoint. Clicking a button stores the name
 * typed for the previous endpoint in dicDeviceSaveName and rebuilds the rows for the new one. The
 * save button renames each stored endpoint whose name changed. Which rows appear depends on the
 * concrete device type and the endpoint. Template mode leaves most editing controls disabled or
 * unwired.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.Device
{
    /// <summary>
    /// 设备设置页面
    /// </summary>
    public class DeviceDryContactSettionForm : EditorCommonForm
    {
        /// <summary>
        /// 列表控件
        /// </summary>
        private FrameListControl listview = null;
        /// <summary>
        /// 当前选中的终端按钮控件
        /// </summary>
        private NormalViewControl nowSelectControl = null;
        /// <summary>
        /// 当前选中的设备对象
        /// </summary>
        private CommonDevice nowSelectDevice = null;
        /// <summary>
        /// 目前名字输入框控件
        /// </summary>
        private FrameCaptionInputControl frameDeviceName;
        /// <summary>
        /// 传入进来的设备对象
        /// </summary>
        private CommonDevice deviceObj;
        /// <summary>
        /// 设备类型说明对象
        /// </summary>
        private DeviceEnumInfo deviceEnumInfo;
        /// <summary>
        /// 存放终端名称的字典(key = EpointNo, value = 名称)
        /// </summary>
        private Dictionary<int, string> dicDeviceSaveName = new Dictionary<int, string>();
        /// <summary>
        /// 布局控件，用于坐标判断
        /// </summary>
        private InformationEditorControl tableContr = null;

        /// <summary>
        /// 显示窗体
        /// </summary>
        /// <param name="i_device"></param>
        public void ShowForm(CommonDevice i_device)
        {
            // deviceObj can be replaced later by GetAllDeviceGroup when its endpoint is not an
            // OnOffSwitch endpoint, so it must not be cached elsewhere before InitMiddleFrame
            // runs.
            this.deviceObj = i_device;
            // The type info is taken from all endpoints on the same MAC because concrete types
            // such as Relay_ThreeLoad describe the whole device rather than one endpoint.
            List<CommonDevice> deviceAllList = LocalDevice.Current.GetDevicesByMac(this.deviceObj.DeviceAddr);
            this.deviceEnumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(deviceAllList);

            SetTitleText(Language.StringByID(R.MyInternationalizationString.uDryContactSettion));
            InitMiddleFrame();
            // Must come after InitMiddleFrame, because nowSelectDevice is only assigned when
            // InitDeviceEpointIcon triggers the first endpoint selection.
            InitTopRightMenu();
        }

        /// <summary>
        /// 初始化中间控件
        /// </summary>
        private void InitMiddleFrame()
        {
            ClearBodyFrame();

            VerticalFrameControl listBackControl = new VerticalFrameControl(0);
            listBackControl.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(listBackControl);

            tableContr = new InformationEditorControl();
            // listview must exist before InitDeviceEpointIcon runs, because the automatic first
            // selection calls InitMenuRow, which fills listview.
            listview = tableContr.InitControl(listBackControl.frameTable, Language.StringByID(R.MyInternationalizationString.uDeviceEditor), 1175);

            InitDeviceEpointIcon(listBackControl);
            BottomClickButton btnCancel = new BottomClickButton(907);
            btnCancel.TextID = R.MyInternationalizationString.uSave;//确认
            this.bodyFrameLayout.AddChidren(btnCancel);
            btnCancel.ButtonClickEvent += delegate
            {
                // The name in the visible input is stored only when the user switches endpoints,
                // so it is written here first; otherwise the current endpoint's edit would be
                // lost.
                dicDeviceSaveName[this.nowSelectDevice.DeviceEpoint] = this.frameDeviceName.Text.Trim();
                ShowProgressBar(string.Empty);

                // An empty stored name means "keep the current name" and is skipped. So is an
                // endpoint that LocalDevice can no longer find for this MAC.
                foreach (int epoint in dicDeviceSaveName.Keys)
                {
                    CommonDevice device = LocalDevice.Current.GetDevice(deviceObj.DeviceAddr, epoint);
                    if (device == null) continue;
                    if (dicDeviceSaveName[epoint] == string.Empty) continue;

                    string newName = dicDeviceSaveName[epoint];
                    string nowDeviceName = LocalDevice.Current.GetDeviceEpointName(device);
                    if (nowDeviceName != newName)
                    {
                        // On the first failed rename the loop stops and the form stays open.
                        // Renames already sent for earlier endpoints are not undone.
                        bool flag = LocalDevice.Current.ReName(device, newName, ShowErrorMode.YES);
                        if (!flag)
                        {
                            CloseProgressBar(ShowReLoadMode.NO);
                            return;
                        }
                    }
                }

                CloseProgressBar(ShowReLoadMode.NO);
                CloseForm();
            };
            // In template mode the save button is shown but cannot be clicked.
            if (Config.Instance.Home.IsShowTemplate)
            {
                btnCancel.CanClick = false;
            }


        }

        /// <summary>
        /// (一)列表行，初始化行
        /// </summary>
        private void InitMenuRow()
        {
            // Every row is rebuilt from scratch each time the selected endpoint changes or the
            // dry-contact function is changed.
            listview.RemoveAll();
            string captions = Language.StringByID(R.MyInternationalizationString.uDryContactNote);//设备名称：
            // A name already stored for this endpoint wins over the device's current name, so
            // unsaved edits survive switching back and forth.
            string strVal = LocalDevice.Current.GetDeviceEpointName(this.nowSelectDevice);
            //当前名字是否已经存在列表了
            if (dicDeviceSaveName.ContainsKey(this.nowSelectDevice.DeviceEpoint))
            {
                strVal = dicDeviceSaveName[this.nowSelectDevice.DeviceEpoint];
            }
            // A new input control is created on each rebuild, so frameDeviceName always refers to
            // the input for nowSelectDevice.
            frameDeviceName = new FrameCaptionInputControl(captions, strVal, listview.rowSpace / 2);
            // Limits the typed name to 48 bytes.
            frameDeviceName.txtInput.MaxByte = 48;
            listview.AddChidren(frameDeviceName);
            frameDeviceName.InitControl();
            frameDeviceName.AddBottomLine();
            if (!Config.Instance.Home.IsShowTemplate)
            {
                // Finishing input renames the endpoint at once, separately from the save button.
                // An empty entry is put back to the current name and so causes no rename.
                frameDeviceName.txtInput.FinishInputEvent += delegate
                {
                    string currDeviceName = LocalDevice.Current.GetDeviceEpointName(this.nowSelectDevice);
                    if (frameDeviceName.Text.Trim() == string.Empty)
                    {
                        frameDeviceName.Text = currDeviceName;
                    }
                    if (currDeviceName != frameDeviceName.Text.Trim())
                    {
                        bool flag = LocalDevice.Current.ReName(nowSelectDevice, frameDeviceName.Text.Trim(), ShowErrorMode.YES);
                        if (!flag)
                        {
                            return;
                        }
                        string massage = Language.StringByID(R.MyInternationalizationString.uDryContactReNoteSuccess);
                        ShowMassage(ShowMsgType.Tip, massage);
                    }
                };
            }
            BelongAreaControl tarHourControl = new BelongAreaControl(listview.rowSpace / 2);
            listview.AddChidren(tarHourControl);
            tarHourControl.InitControl(Language.StringByID(R.MyInternationalizationString.uBelongArea), this.nowSelectDevice);
            tarHourControl.AddBottomLine();
            // Changing the room is applied at once through RenvetoRoomLogic and is not held until
            // save.
            tarHourControl.SelectRoomEvent += delegate (string roomKeys)
            {
                RenvetoRoomLogic.Current.ChangedRoom(this.nowSelectDevice, roomKeys);
            };

            // This stays null unless one of the three type/endpoint pairs below matches. Null
            // makes the function row read-only and always shows the binding row.
            List<CommonDevice.AttributeDataObj> listRelayInfo7 = null;
            bool isRenvetoDevice = LocalDevice.Current.IsRenvetoDevice(this.nowSelectDevice);
            if (isRenvetoDevice)
            {
                //经典四面板，第三路的终端为继电器，多了一个按键指令，需要配置
                if (deviceEnumInfo.ConcreteType == DeviceConcreteType.Relay_ThreeLoad && this.nowSelectDevice.DeviceEpoint == 10 ||
                    //七路双面板终端 继电器二路可配置干接是脉冲还是继电器
                    deviceEnumInfo.ConcreteType == DeviceConcreteType.DimmableLight_OneLoad && this.nowSelectDevice.DeviceEpoint == 7 || deviceEnumInfo.ConcreteType == DeviceConcreteType.Relay_SevenLoadInOutPutDryContact && this.nowSelectDevice.DeviceEpoint == 7)
                {
                    // The configuration is read from the device behind a progress bar. If null
                    // comes back, the method returns and adds neither the function, binding and
                    // backlight rows nor FinishInitControl.
                    ShowProgressBar(string.Empty);
                    listRelayInfo7 = RenvetoDevicePanelLogic.Current.GetDryContactConfigureInfo(this.nowSelectDevice);
                    if (listRelayInfo7 == null)
                    {
                        CloseProgressBar(ShowReLoadMode.YES);
                        return;
                    }
                    CloseProgressBar(ShowReLoadMode.NO);
                }

                AddDryContactFunctionRow(listRelayInfo7);
            }

            //添加绑定的行
            AddBindRow(listRelayInfo7);
            //添加背光模式设置
            AddBackLightRow();

            tableContr.FinishInitControl(true, false);
        }


        /// <summary>
        /// 初始化右上角菜单
        /// </summary>
        private void InitTopRightMenu()
        {
            //判断是否能设置
            bool isOk = LocalDevice.Current.DeviceIsCanFixedPosition(nowSelectDevice);
            // The menu icon appears only when fixing the position is allowed and the home is not
            // in template mode.
            if (!isOk || Config.Instance.Home.IsShowTemplate) return;
            MostRightIconControl btn = new MostRightIconControl(69, 69);
            btn.UnSelectedImagePath = "Item/More.png";
            this.topFrameLayout.AddChidren(btn);
            btn.InitControl();
            btn.ButtonClickEvent += (sender, e) =>
            {
                ShowTopRightMenu();
            };
        }


        /// <summary>
        /// 显示顶部菜单
        /// </summary>
        private void ShowTopRightMenu()
        {
            // The menu has at most one entry, the fixed-position command, and is created whether
            // or not that entry is added.
            int itemCount = 1;
            string titleText = string.Empty;

            //判断是否能设置
            bool isOk = LocalDevice.Current.DeviceIsCanFixedPosition(nowSelectDevice);

            TopRightMenuControl popMenu = new TopRightMenuControl(itemCount, 1, null);

            //判断是否要添加 设置固定位置 文本
            if (isOk)
            {
                titleText = Language.StringByID(R.MyInternationalizationString.uFixedPosition);
                // Choosing the entry sends the fixed-position command for the currently selected
                // endpoint, passing false.
                popMenu.AddRowMenu(titleText, "Item/FixedPosition.png", "Item/FixedPositionSelected.png", () =>
                  {
                      LocalDevice.Current.SetFixedPositionCommand(nowSelectDevice, false);
                  }, true);
            }
        }

        /// <summary>
        /// 添加干接点功能
        /// </summary>
        private void AddDryContactFunctionRow(List<CommonDevice.AttributeDataObj> listRelayInfo7)
        {
            string captions = Language.StringByID(R.MyInternationalizationString.uDryContactFunction);
            // The row starts out as the common dry-contact mode and changes to sensor input only
            // when the read configuration says so.
            string defaultText = Language.StringByID(R.MyInternationalizationString.uCommonDryContact);
            FrameCaptionViewControl control = new FrameCaptionViewControl(captions, defaultText, listview.rowSpace / 2);
            control.UseClickStatu = false;
            listview.AddChidren(control);
            control.InitControl();
            control.AddBottomLine();
            // Only when the configuration was read does the row get an arrow and a click handler;
            // otherwise it is display-only.
            if (listRelayInfo7 != null)
            {
                control.AddRightArrow();

                //获取干接点模式
                int nowSelectNo = 1;
                foreach (CommonDevice.AttributeDataObj dataObj in listRelayInfo7)
                {
                    // Attribute 0x1985 set to 0xFFFF marks sensor-input mode. AddBindRow applies
                    // the same test.
                    if (dataObj.AttributeId == 0x1985 && dataObj.AttriButeData == 0xFFFF)
                    {
                        nowSelectNo = 0;
                        control.Text = Language.StringByID(R.MyInternationalizationString.uSensorInput);
                        break;
                    }
                }
                control.ButtonClickEvent += (sender, e) =>
                {
                    List<string> listItem = new List<string>();
                    listItem.Add(Language.StringByID(R.MyInternationalizationString.uSensorInput));
                    listItem.Add(Language.StringByID(R.MyInternationalizationString.uCommonDryContact));

                    string captionText = Language.StringByID(R.MyInternationalizationString.uSelectDryContactFunction);

                    BottomItemSelectForm selectForm = new BottomItemSelectForm();
                    selectForm.AddForm(captionText, listItem, null, nowSelectNo);
                    selectForm.FinishSelectEvent += (selectNo) =>
                    {
                        // Picking the mode that is already active sends nothing.
                        if (selectNo == nowSelectNo) return;
                        RenvetoDevicePanelLogic sysLogic = RenvetoDevicePanelLogic.Current;

                        // 0xffff selects sensor input, matching the check above; any other choice
                        // sends 0x66.
                        int functionValue = 0x66;

                        if (selectNo == 0)
                        {
                            functionValue = 0xffff;
                        }

                        // The selected endpoint is treated as a Panel here. On success the rows
                        // are rebuilt, which reads the configuration again so the text and binding
                        // row follow the new mode.
                        bool rel = sysLogic.EditorDryContactThirdFunction((Panel)this.nowSelectDevice, functionValue);
                        if (rel)
                        {
                            InitMenuRow();
                        }

                    };
                };

                // In template mode the row still shows the mode but does not respond to clicks.
                if (Config.Instance.Home.IsShowTemplate)
                {
                    control.CanClick = false;
                }
            }
        }



        /// <summary>
        /// 添加绑定行
        /// </summary>
        private void AddBindRow(List<CommonDevice.AttributeDataObj> listRelayInfo7)
        {
            //只有面板才有绑定关系
            if (this.nowSelectDevice.Type == DeviceType.OnOffSwitch)
            {
                //七路面板
                if (listRelayInfo7 != null)
                {
                    // In sensor-input mode the endpoint gets no binding row, so the method returns
                    // before adding it.
                    foreach (CommonDevice.AttributeDataObj dataObj in listRelayInfo7)
                    {
                        if (dataObj.AttributeId == 0x1985 && dataObj.AttriButeData == 0xFFFF)
                        {
                            return;
                        }
                    }
                }
                string captions = Language.StringByID(R.MyInternationalizationString.uBindTargets);//绑定关系
                FrameRowControl control = new FrameRowControl(listview.rowSpace / 2);
                listview.AddChidren(control);
                control.AddLeftCaption(captions, 600, true);
                control.AddBottomLine();
                control.AddRightArrow();
                control.ButtonClickEvent += (sender, e) =>
                {
                    // The binding page is pushed onto the home page and PageIndex is advanced
                    // before it is shown.
                    Panel myPanel = this.nowSelectDevice as Panel;

                    DeviceBind.BindTargetsPage setForm = new DeviceBind.BindTargetsPage(myPanel);

                    Shared.Phone.UserView.HomePage.Instance.AddChidren(setForm);
                    Shared.Phone.UserView.HomePage.Instance.PageIndex++;
                    setForm.Show();
                };
            }
        }

        /// <summary>
        /// 添加背光模式设置
        /// </summary>
        private void AddBackLightRow()
        {
            // Type info is worked out again from the MAC here. It gives the same device as
            // deviceEnumInfo, since deviceObj keeps the same DeviceAddr.
            List<CommonDevice> listDevice = LocalDevice.Current.GetDevicesByMac(this.deviceObj.DeviceAddr);
            DeviceEnumInfo deviceTypeInfo = LocalDevice.Current.GetMyDeviceEnumInfo(listDevice);

            // Only these four concrete types get a backlight row.
            if (deviceTypeInfo.ConcreteType == DeviceConcreteType.Relay_ThreeLoad || deviceTypeInfo.ConcreteType == DeviceConcreteType.DimmableLight_OneLoad || deviceTypeInfo.ConcreteType == DeviceConcreteType.Relay_NationalThreeLoadTenA || deviceTypeInfo.ConcreteType == DeviceConcreteType.Relay_SevenLoadInOutPutDryContact)
            {
                string content = Language.StringByID(R.MyInternationalizationString.uBackLight);
                FrameRowControl control = new FrameRowControl(listview.rowSpace / 2);
                listview.AddChidren(control);
                control.AddLeftCaption(content, 600, true);
                control.AddBottomLine();
                control.AddRightArrow();
                control.ButtonClickEvent += (sender, e) =>
                {
                    // The national ten-amp and seven-load types use the national backlight form;
                    // Relay_ThreeLoad and DimmableLight_OneLoad use the three-load form. Both
                    // forms are given the MAC.
                    if (deviceTypeInfo.ConcreteType == DeviceConcreteType.Relay_NationalThreeLoadTenA || deviceTypeInfo.ConcreteType == DeviceConcreteType.Relay_SevenLoadInOutPutDryContact)
                    {
                        DeviceRelay.RelayNationalBackLightSettionForm setForm = new Shared.Phone.UserCenter.DeviceRelay.RelayNationalBackLightSettionForm();
                        setForm.AddForm(this.deviceObj.DeviceAddr);
                    }
                    else
                    {
                        DeviceRelay.RelayThreeLoadBackLightSettionForm setForm = new Shared.Phone.UserCenter.DeviceRelay.RelayThreeLoadBackLightSettionForm();
                        setForm.AddForm(this.deviceObj.DeviceAddr);
                    }
                };
            }
        }

        /// <summary>
        /// 初始化设备图标终端显示控件(创建按钮)
        /// </summary>
        /// <param name="listBackControl"></param>
        private void InitDeviceEpointIcon(VerticalFrameControl listBackControl)
        {
            // Each inner list becomes one row of up to four endpoint buttons.
            List<List<CommonDevice>> listDeviceList = GetAllDeviceGroup();

            //添加背景
            FrameLayout listIcon = new FrameLayout();
            // This fixed 423-high rounded frame is the visible area of the button grid.
            listIcon.Y = Application.GetRealHeight(81);
            listIcon.Gravity = Gravity.CenterHorizontal;
            listIcon.Width = Application.GetRealWidth(887);
            listIcon.Height = Application.GetRealHeight(423);
            listIcon.Radius = Convert.ToUInt32(Application.GetRealHeight(6));
            listBackControl.frameTable.AddChidren(listIcon);

            FrameLayout frameAllIcon = new FrameLayout();
            frameAllIcon.Height = listIcon.Height;
            // With more than two rows, the inner frame goes into a scroll view so the extra rows
            // can be reached; otherwise it sits straight inside listIcon.
            if (listDeviceList.Count > 2)
            {
                VerticalScrolViewLayout srollView = new VerticalScrolViewLayout();
                srollView.Height = listIcon.Height;
                listBackControl.frameTable.AddChidren(srollView);
                srollView.AddChidren(frameAllIcon);
            }
            else
            {
                listIcon.AddChidren(frameAllIcon);
            }


            // The counter is shared by all rows, so button labels run on from row to row, for
            // example Dry1 to Dry6 for six endpoints.
            int index = 0;
            for (int i = 0; i < listDeviceList.Count; i++)
            {
                FrameLayout deviceFrame = new FrameLayout();
                deviceFrame.Width = this.GetPictrueRealSize(887);
                deviceFrame.Height = this.GetPictrueRealSize(124);
                frameAllIcon.AddChidren(deviceFrame);
                InitDeviceIconFrame(deviceFrame, listDeviceList[i], ref index);

                // A single row is centred vertically. Otherwise ChildrenCount already includes
                // this row, so row 1 sits at 58 and row 2 at 58 + (124 + 60) = 242.
                if (listDeviceList.Count == 1)
                {
                    deviceFrame.Gravity = Gravity.CenterVertical;
                }
                else
                {
                    deviceFrame.Y = this.GetPictrueRealSize(58) + (frameAllIcon.ChildrenCount - 1) * (deviceFrame.Height + this.GetPictrueRealSize(60));
                }
            }

            if (listDeviceList.Count > 2)
            {
                // The content height is 116 (a 58 margin above and below) plus the 124 row height
                // plus 184 per extra row. For 3 rows that is 116 + 124 + 2 × 184 = 608, which is
                // more than 423, so the inner frame grows and the scroll view can scroll. It is
                // never made smaller than the visible 423.
                int height = this.GetPictrueRealSize(116) + this.GetPictrueRealSize(124) + (frameAllIcon.ChildrenCount - 1) * this.GetPictrueRealSize(184);
                if (height > frameAllIcon.Height)
                {
                    frameAllIcon.Height = height;
                }
            }
        }

        /// <summary>
        /// 初始化一行终端图标按钮
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="listDevice"></param>
        /// <param name="index"></param>
        private void InitDeviceIconFrame(FrameLayout frame, List<CommonDevice> listDevice, ref int index)
        {
            NormalViewControl selectedBtn = null;
            // 84 is the horizontal gap between buttons.
            int xOffset = GetPictrueRealSize(84);
            // Left margin that centres the buttons, which are square with side frame.Height. With
            // four buttons in design units: (887 − 4×124 − 3×84) / 2 = 139 / 2 = 69 by integer
            // division.
            int btnW = (frame.Width - frame.Height * listDevice.Count - (listDevice.Count - 1) * xOffset) / 2;
            for (int i = 0; i < listDevice.Count; i++)
            {
                index++;
                NormalViewControl deviceIconImg = new NormalViewControl(frame.Height, frame.Height, false);
                // The endpoint number is kept in the control name and parsed back in
                // DeviceEpointSelectEvent.
                deviceIconImg.Name = "btn" + listDevice[i].DeviceEpoint.ToString();
                deviceIconImg.X = btnW + i * (frame.Height + xOffset);
                // A radius of half the height makes each button a circle.
                deviceIconImg.Radius = Convert.ToUInt32(frame.Height) / 2;
                deviceIconImg.BorderWidth = 2;
                deviceIconImg.BorderColor = 0xFF979797;
                deviceIconImg.TextAlignment = TextAlignment.Center;
                deviceIconImg.TextColor = UserCenterColor.Current.TextGrayColor3;
                deviceIconImg.TextSize = 13;
                deviceIconImg.Text = "Dry" + index.ToString();
                frame.AddChidren(deviceIconImg);
                deviceIconImg.ButtonClickEvent += DeviceEpointSelectEvent;
                // Remembers the button for deviceObj's endpoint. GetAllDeviceGroup ensures that
                // endpoint is in the grid, so one row makes the initial selection.
                if (listDevice[i].DeviceEpoint == this.deviceObj.DeviceEpoint)
                {
                    selectedBtn = deviceIconImg;
                }
            }

            //不同于其它样式，先主动调一次点击事件
            if (selectedBtn != null)
            {
                // The selection is raised by hand so the setting rows are built for the initial
                // endpoint without a user click.
                this.DeviceEpointSelectEvent(selectedBtn, null);
            }
        }

        /// <summary>
        /// Collects this MAC's OnOffSwitch endpoints in ascending endpoint order and splits them
        /// into groups of four from the end, so only the first row can be short. For six endpoints
        /// 1..6 the result is [[1,2],[3,4,5,6]].
        /// </summary>
        private List<List<CommonDevice>> GetAllDeviceGroup()
        {
            bool isHave = false;
            //本设备是否包含在集合中
            List<CommonDevice> deviceAllList = LocalDevice.Current.GetDevicesByMac(this.deviceObj.DeviceAddr);
            List<CommonDevice> dryOldList = new List<CommonDevice>();
            foreach (CommonDevice independObj in deviceAllList)
            {
                if (independObj.Type == DeviceType.OnOffSwitch)
                {
                    dryOldList.Add(independObj);
                    if (independObj.DeviceEpoint == this.deviceObj.DeviceEpoint)
                    {
                        isHave = true;
                    }
                }
            }
            //排序
            dryOldList.Sort((obj1, obj2) =>
            {
                // The comparer never returns 0, so equal endpoints are treated as "less than".
                if (obj1.DeviceEpoint <= obj2.DeviceEpoint)
                    return -1;
                else
                    return 1;
            });
            //没有的话，使用第一个对象
            if (!isHave)
            {
                // If the given endpoint is not a switch endpoint, the lowest-numbered switch
                // endpoint becomes deviceObj and is preselected.
                this.deviceObj = dryOldList[0];
            }


            List<List<CommonDevice>> dryCollect = new List<List<CommonDevice>>();
            List<CommonDevice> dryChildrenCollect = new List<CommonDevice>();
            // Walking backwards while inserting at index 0 keeps each group, and the group order,
            // ascending.
            for (int i = dryOldList.Count - 1; i >= 0; i--)
            {
                dryChildrenCollect.Insert(0, dryOldList[i]);
                if (dryChildrenCollect.Count == 4)
                {
                    dryCollect.Insert(0, dryChildrenCollect);
                    dryChildrenCollect = new List<CommonDevice>();
                }
            }
            // The remainder, fewer than four endpoints, becomes the first row.
            if (dryChildrenCollect.Count > 0)
            {
                dryCollect.Insert(0, dryChildrenCollect);
            }
            return dryCollect;
        }


        /// <summary>
        /// 终端图标点击事件
        /// </summary>
        private void DeviceEpointSelectEvent(object sender, MouseEventArgs e)
        {
            NormalViewControl btn = sender as NormalViewControl;
            if (this.nowSelectControl != null)
            {
                // Clicking the already selected button changes nothing and does not rebuild the
                // rows.
                if (this.nowSelectControl.Name == btn.Name)
                {
                    return;
                }
                // Puts back the unselected look set in InitDeviceIconFrame, then stores the name
                // typed for the outgoing endpoint before its input is replaced.
                this.nowSelectControl.BorderColor = 0xFF979797;
                this.nowSelectControl.TextSize = 13;
                this.nowSelectControl.TextColor = UserCenterColor.Current.TextGrayColor3;
                // This branch is skipped on the first, automatic selection, when frameDeviceName
                // does not yet exist.
                dicDeviceSaveName[this.nowSelectDevice.DeviceEpoint] = this.frameDeviceName.Text.Trim();
            }
            // Highlights the clicked button with the selected border colour, a larger text size
            // and the main text colour.
            btn.BorderColor = 0xFFFB744A;
            btn.TextSize = 14;
            btn.TextColor = UserCenterColor.Current.TextColor1;
            this.nowSelectControl = btn;
            // The endpoint number is taken from the button name ("btn" followed by the endpoint)
            // to look up the endpoint under deviceObj's MAC.
            this.nowSelectDevice = LocalDevice.Current.GetDevice(this.deviceObj.DeviceAddr, Convert.ToInt32(btn.Name.Replace("btn", string.Empty)));
            InitMenuRow();
        }
    }
}
