/*
 * Builds a device's function-settings page. At the top is a row of channel buttons, one per
 * endpoint that shares the device's MAC address. Below them is an editable list with the selected
 * endpoint's name, area and control type, plus function times for airers. ShowForm stores the
 * device and then calls InitMiddleFrame, which groups the endpoints, draws the buttons and selects
 * the one matching the device; that selection sets nowSelectDevice and builds the list rows
 * through InitMenuRow. InitTopRightMenu runs afterwards and reads that selection. Name edits are
 * kept per endpoint while the user switches buttons, and the save button renames every changed
 * endpoint before closing.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
namespace Shared.Phone.UserCenter.Device
{
    public class DeviceFunctionSettionForm : EditorCommonForm
    {
        /// <summary>
        /// List that holds the rows for the selected endpoint; InitMenuRow empties and refills it
        /// on every button selection.
        /// </summary>
        FrameListControl listview;

        /// <summary>
        /// Endpoint whose rows are currently shown. It is set only by DeviceEpointSelectEvent, so
        /// it is null until a channel button has been selected.
        /// </summary>
        ZigBee.Device.CommonDevice nowSelectDevice;

        /// <summary>
        /// Channel button currently drawn highlighted; the next selection uses it to restore that
        /// button's plain styling.
        /// </summary>
        NormalViewControl nowSelectControl;

        /// <summary>
        /// Name input of the current endpoint. It is recreated by each InitMenuRow, so it always
        /// belongs to nowSelectDevice.
        /// </summary>
        FrameCaptionInputControl frameDeviceName;

        /// <summary>
        /// Device the page was opened for. GetAllDeviceGroup replaces it with the lowest endpoint
        /// when its own endpoint is filtered out of the group.
        /// </summary>
        ZigBee.Device.CommonDevice deviceObj;

        /// <summary>
        /// Unsaved names keyed by endpoint number. Switching buttons stores the typed text here, so
        /// edits survive a rebuild of the rows and can all be applied by the save button.
        /// </summary>
        Dictionary<int, string> dicDeviceSaveName = new Dictionary<int, string>();

        /// <summary>
        /// When true, GetAllDeviceGroup keeps only endpoints whose type equals that of deviceObj.
        /// </summary>
        bool onlyType;


        InformationEditorControl tableContr;

        /// <summary>
        /// The order matters: InitMiddleFrame selects an endpoint and so sets nowSelectDevice,
        /// which InitTopRightMenu then checks for the fixed-position option.
        /// </summary>
        public void ShowForm(ZigBee.Device.CommonDevice i_device, bool i_onlyType)
        {
            this.deviceObj = i_device;

            this.onlyType = i_onlyType;

            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uFunctionSettingUp));


            this.InitMiddleFrame();

            this.InitTopRightMenu();

        }

        /// <summary>
        /// 初始化中间Frame
        /// </summary>
        void InitMiddleFrame()
        {
            // Clearing first lets this method be run again to rebuild the whole page, as
            // SetAirerFunTimeDevice does after a failed write.
            this.ClearBodyFrame();

            var back = new VerticalFrameControl(0);
            back.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(back);

            this.tableContr = new InformationEditorControl();

            // The list height passed to InitControl depends on the device type, because some types
            // show a larger product picture above the list. Fresh-air units and PM sensors use
            // 1028, airers 1342 and air quality sensors 1368.
            if (deviceObj.Type == ZigBee.Device.DeviceType.FreshAir
                || deviceObj.Type == ZigBee.Device.DeviceType.PMSensor)
            {
                this.listview = tableContr.InitControl(back.frameTable, Language.StringByID(R.MyInternationalizationString.uDeviceEditor), 1028, true);
            }
            else if (deviceObj.Type == ZigBee.Device.DeviceType.Airer)
            {
                // The airer is pinned to endpoint 1 before the buttons are built, so the
                // endpoint-1 button is the one selected.
                this.deviceObj.DeviceEpoint = 1;
                this.listview = tableContr.InitControl(back.frameTable, Language.StringByID(R.MyInternationalizationString.uDeviceEditor), 1342, true);
            }
            else if (deviceObj.Type == ZigBee.Device.DeviceType.TemperatureSensor)
            {
                var myInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<ZigBee.Device.CommonDevice>() { deviceObj });
                if (myInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                {
                    this.listview = tableContr.InitControl(back.frameTable, Language.StringByID(R.MyInternationalizationString.uDeviceEditor), 1368, true);

                }
            }

            // On the first build, any type not matched above, including temperature sensors that
            // are not air quality sensors, gets the 1128 height.
            if (this.listview == null)
            {
                this.listview = tableContr.InitControl(back.frameTable, Language.StringByID(R.MyInternationalizationString.uDeviceEditor), 1128, true);
            }

            // Drawing the channel buttons also selects one, which builds the list rows; this needs
            // listview to exist already.
            this.InitDeviceEpointIcon(back);

            BottomClickButton saveBottom = new BottomClickButton(907);

            saveBottom.TextID = R.MyInternationalizationString.uSave;

            this.bodyFrameLayout.AddChidren(saveBottom);

            saveBottom.ButtonClickEvent += (sender, e) =>
             {
                 // Text in the input box has not been stored in the dictionary yet, so it is
                 // captured here before the loop.
                 this.dicDeviceSaveName[this.nowSelectDevice.DeviceEpoint] = this.frameDeviceName.Text.Trim();

                 foreach (var item in this.dicDeviceSaveName.Keys)
                 {
                     var device = LocalDevice.Current.GetDevice(this.deviceObj.DeviceAddr, item);
                     // Endpoints that can no longer be found, and entries left empty, are skipped
                     // rather than renamed.
                     if (device == null || this.dicDeviceSaveName[item] == string.Empty)
                     {
                         continue;
                     }

                     var newName = this.dicDeviceSaveName[item];
                     var oldName = LocalDevice.Current.GetDeviceEpointName(device);
                     // Only names that differ from the stored endpoint name are sent.
                     if (oldName != newName)
                     {
                         var rv = LocalDevice.Current.ReName(device, newName, ShowErrorMode.YES);
                         if (!rv)
                         {
                             // A failed rename leaves the form open. Endpoints renamed earlier in
                             // this loop stay renamed.
                             return;
                         }
                     }
                 }

                 this.CloseForm();


             };

            if (Config.Instance.Home.IsShowTemplate)
            {
                // Template mode keeps the page read-only by disabling save; InitMenuRow also skips
                // the inline rename there.
                saveBottom.CanClick = false;
            }


        }

        /// <summary>
        /// 初始化菜单行
        /// </summary>
        void InitMenuRow()
        {
            listview.RemoveAll();

            var titleName = Language.StringByID(R.MyInternationalizationString.uDeviceEpointNote);
            // A pending name in the dictionary wins over the stored one, so switching back to an
            // endpoint shows what the user typed.
            var devName = LocalDevice.Current.GetDeviceEpointName(nowSelectDevice);

            if (this.dicDeviceSaveName.ContainsKey(this.nowSelectDevice.DeviceEpoint))
            {
                devName = dicDeviceSaveName[this.nowSelectDevice.DeviceEpoint];
            }

            this.frameDeviceName = new FrameCaptionInputControl(titleName, devName, listview.rowSpace / 2);
            this.frameDeviceName.txtInput.MaxByte = 48;

            listview.AddChidren(this.frameDeviceName);
            this.frameDeviceName.InitControl();
            this.frameDeviceName.AddBottomLine();

            if (!Config.Instance.Home.IsShowTemplate)
            {
                // Finishing input renames the endpoint at once, separately from the save button.
                // An empty entry is put back to the stored name, so it never becomes a rename.
                this.frameDeviceName.txtInput.FinishInputEvent += () =>
                {
                    var oldName = LocalDevice.Current.GetDeviceEpointName(nowSelectDevice);
                    if (this.frameDeviceName.Text.Trim() == string.Empty)
                    {
                        this.frameDeviceName.Text = oldName;
                    }

                    if (oldName != this.frameDeviceName.Text.Trim())
                    {
                        var rv = LocalDevice.Current.ReName(nowSelectDevice, this.frameDeviceName.Text.Trim(), ShowErrorMode.YES);
                        if (!rv)
                        {
                            return;
                        }
                        var deviceNameIsExitString = Language.StringByID(R.MyInternationalizationString.uDeviceEpointReNoteSuccess);
                        // The success tip is shown only when ReName returned true.
                        ShowMassage(ShowMsgType.Tip, deviceNameIsExitString);
                    }
                };
            }

            //选择区域
            var floorControl = new BelongAreaControl(listview.rowSpace / 2);

            listview.AddChidren(floorControl);
            floorControl.InitControl(Language.StringByID(R.MyInternationalizationString.uBelongArea), this.nowSelectDevice);
            floorControl.AddBottomLine();

            // Picking rooms moves the selected endpoint, not deviceObj, to those rooms.
            floorControl.SelectRoomEvent += (roomKeys) =>
            {
                RenvetoRoomLogic.Current.ChangedRoom(this.nowSelectDevice, roomKeys, true);
            };

            if (deviceObj.Type == ZigBee.Device.DeviceType.TemperatureSensor)
            {
                var myInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<ZigBee.Device.CommonDevice>() { deviceObj });
                if (myInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                {
                    // Only air quality sensors get the read-only device type row.
                    this.AddDeviceTypeRow();
                }
            }

            this.AddFunctionTypeRow();

            // The three airer time rows are built from deviceObj cast to Airer, so they reflect
            // the device the page was opened for.
            if (deviceObj.Type == ZigBee.Device.DeviceType.Airer)
            {
                var airer = this.deviceObj as ZigBee.Device.Airer;
                this.AddAirerDryTimeRow(airer);//干衣功能时间
                this.AddAirerWindTimeRow(airer);//护理功能时间
                this.AddAirerDisinfectTimeRow(airer);//消毒功能时间

            }

            // Called after all rows are added so the table can finish its layout.
            this.tableContr.FinishInitControl(true, false);
        }

        /// <summary>
        /// 初始化顶部右方菜单
        /// </summary>
        void InitTopRightMenu()
        {
            //不可以置顶
            if (!LocalDevice.Current.DeviceIsCanFixedPosition(this.nowSelectDevice) || Config.Instance.Home.IsShowTemplate)
            {
                // Without fixed-position support, or in template mode, the top bar gets no menu
                // icon at all.
                return;
            }

            var rightMenu = new MostRightIconControl(69, 69);
            rightMenu.UnSelectedImagePath = "Item/More.png";

            this.topFrameLayout.AddChidren(rightMenu);
            rightMenu.InitControl();

            rightMenu.ButtonClickEvent += (sender, e) =>
            {
                this.ShowTopRightMenu();
            };
        }

        /// <summary>
        /// 显示顶部右方菜单
        /// </summary>
        void ShowTopRightMenu()
        {
            string menuNameString = string.Empty;

            //菜单右边距
            var marginRight = 1;

            //是否可置顶
            var isCanFixed = LocalDevice.Current.DeviceIsCanFixedPosition(this.nowSelectDevice);

            //顶部右方菜单
            var topRightMenu = new TopRightMenuControl(marginRight, 1);

            //置顶
            if (isCanFixed)
            {
                menuNameString = Language.StringByID(R.MyInternationalizationString.uFixedPosition);

                // The single menu row calls SetFixedPositionCommand on the selected endpoint with
                // false.
                topRightMenu.AddRowMenu(menuNameString, "Item/FixedPosition.png", "Item/FixedPositionSelected.png", () =>
                {
                    //取消置顶
                    LocalDevice.Current.SetFixedPositionCommand(this.nowSelectDevice, false);

                }, true);

            }
        }

        /// <summary>
        /// 添加设备控制类型切换
        /// </summary>
        void AddFunctionTypeRow()
        {
            var rowControl = new DeviceFunctionTypeRowControl(this.nowSelectDevice, this.listview.rowSpace / 2);

            // DeviceFunctionTypeRowControl decides from the endpoint whether a control-type switch
            // applies; when it does not, nothing is added to the list.
            if (!rowControl.CanShowRow)
            {
                //设备不支持控制类型切换,直接过
                return;
            }
            listview.AddChidren(rowControl);
            rowControl.InitControl();
            rowControl.AddBottomLine();
        }

        /// <summary>
        /// add 设配类型
        /// </summary>
        void AddDeviceTypeRow()
        {
            var titleName = Language.StringByID(R.MyInternationalizationString.uDeviceType);

            var device = new List<ZigBee.Device.CommonDevice>() { deviceObj };
            var typeName = LocalDevice.Current.GetDeviceObjectText(device, true);

            var rowControl = new FrameCaptionViewControl(titleName, typeName, this.listview.rowSpace / 2);
            // The row only displays the type text and does not react to taps.
            rowControl.UseClickStatu = false;

            listview.AddChidren(rowControl);
            rowControl.InitControl();
            rowControl.AddBottomLine();
        }

        void AddAirerDryTimeRow(ZigBee.Device.Airer airer)
        {
            var timerowconstrol = new AiererTimeControl(this.listview.rowSpace / 2);
            listview.AddChidren(timerowconstrol);

            // When DryTime is 0, the row shows a default of 3 hours.
            string dryTimeString = Language.StringByID(R.MyInternationalizationString.AirerDefault) + 3.ToString() + Language.StringByID(R.MyInternationalizationString.AirerHour);

            if (airer.DryTime != 0)
            {
                // DryTime is in minutes and is shown in hours rounded to two decimals. For
                // example, 100 gives 1.666… and is shown as 1.67.
                double dryTime = airer.DryTime / 60d;
                dryTimeString = Math.Round(dryTime, 2).ToString() + Language.StringByID(R.MyInternationalizationString.AirerHour);
            }

            // The final argument tells the time control which function this row edits: 1 for
            // drying, 2 for wind care, 3 for disinfection.
            timerowconstrol.InitControl(airer, this.bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.AirerDryTime), dryTimeString, 1);
            timerowconstrol.AddBottomLine();
            timerowconstrol.SelectTimeEvent += (v1, v2) =>
           {
           };
        }

        void AddAirerWindTimeRow(ZigBee.Device.Airer airer)
        {

            var timerowconstrol = new AiererTimeControl(this.listview.rowSpace / 2);
            listview.AddChidren(timerowconstrol);

            // When WindTime is 0, the row shows the same 3-hour default text.
            string windTimeString = Language.StringByID(R.MyInternationalizationString.AirerDefault) + 3.ToString() + Language.StringByID(R.MyInternationalizationString.AirerHour);

            if (airer.WindTime != 0)
            {
                // Wind time is also converted from minutes to hours but rounded to one decimal, so
                // 100 minutes shows as 1.7.
                double windTime = airer.WindTime / 60d;
                windTimeString = Math.Round(windTime, 1).ToString() + Language.StringByID(R.MyInternationalizationString.AirerHour);
            }


            timerowconstrol.InitControl(airer, this.bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.AirerWindTime), windTimeString, 2);
            timerowconstrol.AddBottomLine();
            timerowconstrol.SelectTimeEvent += (v1, v2) =>
            {
            };
        }

        void AddAirerDisinfectTimeRow(ZigBee.Device.Airer airer)
        {
            var timerowconstrol = new AiererTimeControl(this.listview.rowSpace / 2);
            listview.AddChidren(timerowconstrol);

            // Disinfection time is shown in minutes, with a default of 30 when it is 0.
            string disinfecttimeString = Language.StringByID(R.MyInternationalizationString.AirerDefault) + 30.ToString() + Language.StringByID(R.MyInternationalizationString.AirerMin);

            if (airer.DisinfectTime != 0)
            {
                disinfecttimeString = airer.DisinfectTime.ToString() + Language.StringByID(R.MyInternationalizationString.AirerMin);
            }


            timerowconstrol.InitControl(airer, this.bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.AirerDisinfectTime), disinfecttimeString, 3);
            timerowconstrol.AddBottomLine();
            timerowconstrol.SelectTimeEvent += (v1, v2) =>
            {
            };
        }

        public void ReadAirerFunTimeDevice()
        {
        }

        void SetAirerFunTimeDevice(ZigBee.Device.Airer airer)
        {
            // Runs off the UI thread behind a progress bar, writing one preset per call and
            // awaiting each reply before sending the next.
            RenvetoThreadLogic.Current.RunThread(async () =>
            {
                this.ShowProgressBar(string.Empty);

                List<ZigBee.Device.CommonDevice> device = new List<ZigBee.Device.CommonDevice>();


                // Walks every integer preset value from WindTime through DisinfectTime inclusive.
                // A value that matches none of the three cases is sent with a time of 0.
                for (int i = (int)ZigBee.AirerPresetValue.WindTime; i < (int)ZigBee.AirerPresetValue.DisinfectTime + 1; i++)
                {

                    int timeInt = 0;
                    // deviceObj is added to the list once per loop pass, and the list is passed to
                    // SetAirerTimeDevice.
                    device.Add(deviceObj);
                    switch (i)
                    {
                        case (int)ZigBee.AirerPresetValue.WindTime:
                            timeInt = airer.WindTime;
                            break;
                        case (int)ZigBee.AirerPresetValue.DryTime:
                            timeInt = airer.DryTime;
                            break;
                        case (int)ZigBee.AirerPresetValue.DisinfectTime:
                            timeInt = airer.DisinfectTime;
                            break;
                    }
                    var re = await LocalDevice.Current.SetAirerTimeDevice(device, airer, timeInt, i);
                    if (!re)
                    {
                        // After any failed write, all three times are cleared to 0, so the rebuilt
                        // rows fall back to their default texts.
                        airer.WindRemainTime = airer.WindTime = 0;
                        airer.DryRemainTime = airer.DryTime = 0;
                        airer.DisinfectTime = 0;

                        RenvetoThreadLogic.Current.RunMainInThread(() =>
                        {
                            // Controls may only be rebuilt on the main thread, so the page refresh
                            // is posted there.
                            this.InitMiddleFrame();
                        });
                        this.CloseProgressBar();
                        return;
                    }
                }
                this.CloseProgressBar();
                // The form closes only after every preset has been written successfully.
                this.CloseForm();
            }, ShowErrorMode.YES);
        }

        void InitDeviceEpointIcon(VerticalFrameControl listBackControl)
        {
            // Each group becomes one row of at most four buttons.
            var deviceList = this.GetAllDeviceGroup();

            FrameLayout mainControl = new FrameLayout();
            // The icon area sits 147 units down, 887 wide and 423 high, with rounded corners.
            mainControl.Y = Application.GetRealHeight(147);
            mainControl.Gravity = Gravity.CenterHorizontal;
            mainControl.Width = this.GetPictrueRealSize(887);
            mainControl.Height = Application.GetRealHeight(423);
            mainControl.Radius = (uint)Application.GetRealHeight(6);
            listBackControl.frameTable.AddChidren(mainControl);

            FrameLayout frame = new FrameLayout();
            frame.Height = mainControl.Height;

            // Three or more rows do not fit in 423 units, so the frame is placed in a scroll view
            // and stretched after the loop.
            if (deviceList.Count > 2)
            {
                VerticalScrolViewLayout scroolFrame = new VerticalScrolViewLayout();
                scroolFrame.Height = mainControl.Height;
                mainControl.AddChidren(scroolFrame);
                scroolFrame.AddChidren(frame);
            }
            else
            {
                mainControl.AddChidren(frame);
            }

            // Counts buttons across all rows so the labels run CH1, CH2, … through the whole list,
            // not per row.
            int index = 0;
            for (int i = 0; i < deviceList.Count; i++)
            {
                FrameLayout drow = new FrameLayout();
                drow.Width = mainControl.Width;
                drow.Height = this.GetPictrueRealSize(124);

                frame.AddChidren(drow);

                this.InitDeviceIconFrame(drow, deviceList[i], ref index);

                // With a single row, the buttons are centred vertically. For the device types
                // below, the row is then removed and a product picture or info icon is shown
                // instead; the selection made while building the row still stands.
                if (deviceList.Count == 1)
                {
                    drow.Gravity = Gravity.CenterVertical;

                    if (deviceObj.Type == ZigBee.Device.DeviceType.FreshAir)
                    {
                        drow.RemoveFromParent();
                        mainControl.Y = Application.GetRealHeight(0);
                        mainControl.Height = Application.GetRealHeight(709);
                        frame.BackgroundImagePath = "FreshAir/FreshAirRealDevicePic.png";
                        frame.Width = GetPictrueRealSize(878);
                        frame.Height = GetPictrueRealSize(354);
                        frame.Y = Application.GetRealHeight(153);
                        frame.Gravity = Gravity.Center;
                    }
                    if (deviceObj.Type == ZigBee.Device.DeviceType.PMSensor)
                    {
                        drow.RemoveFromParent();
                        mainControl.Y = Application.GetRealHeight(0);
                        mainControl.Height = Application.GetRealHeight(708);
                        frame.BackgroundImagePath = "RealDevice/SensorPMTwoPointFive.png";
                        frame.Width = GetPictrueRealSize(418);
                        frame.Height = GetPictrueRealSize(403);
                        frame.Y = Application.GetRealHeight(153);
                        frame.Gravity = Gravity.Center;
                    }
                    if (deviceObj.Type == ZigBee.Device.DeviceType.Airer)
                    {
                        drow.RemoveFromParent();
                        mainControl.Y = Application.GetRealHeight(0);
                        mainControl.Height = Application.GetRealHeight(299);
                        frame.BackgroundImagePath = "Airer/Airer216.png";
                        frame.Width = GetPictrueRealSize(207);
                        frame.Height = GetPictrueRealSize(207);
                        frame.Y = Application.GetRealHeight(92);
                        frame.Gravity = Gravity.CenterHorizontal;
                    }
                    // Only air quality sensors among temperature sensors get the info icon, which
                    // is added to the outer table rather than to the frame.
                    if (deviceObj.Type == ZigBee.Device.DeviceType.TemperatureSensor)
                    {
                        var myInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<ZigBee.Device.CommonDevice>() { deviceObj });
                        if (myInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                        {
                            drow.RemoveFromParent();
                            mainControl.Y = Application.GetRealHeight(0);
                            mainControl.Height = Application.GetRealHeight(299);
                            
                            DeviceInfoIconControl infoControl = new DeviceInfoIconControl();
                            infoControl.Y = Application.GetRealHeight(104);
                            infoControl.Gravity = Gravity.CenterHorizontal;
                            listBackControl.frameTable.AddChidren(infoControl);
                            infoControl.InitControl(deviceObj);
                        }
                    }
                }
                else
                {
                    // ChildrenCount already includes the row just added, so the first row sits 58
                    // units down and each later row 184 units (124 row + 60 gap) lower. For
                    // example, the second row sits at 242.
                    drow.Y = GetPictrueRealSize(58) + (frame.ChildrenCount - 1) * (drow.Height + GetPictrueRealSize(60));
                }
            }

            // Needed height is 58 above and below plus 124 per row plus 60 per gap. Three rows
            // need 116 + 372 + 120 = 608, which exceeds 423, so the frame grows and the scroll
            // view can scroll.
            if (deviceObj.Type != ZigBee.Device.DeviceType.Airer && deviceList.Count > 2)
            {
                int height = GetPictrueRealSize(58 * 2);
                height += frame.ChildrenCount * GetPictrueRealSize(124);
                height += (frame.ChildrenCount - 1) * GetPictrueRealSize(60);

                if (height > frame.Height)
                {
                    frame.Height = height;
                }
            }
        }

        void InitDeviceIconFrame(FrameLayout frame, List<ZigBee.Device.CommonDevice> listDevice, ref int index)
        {
            NormalViewControl select = null;

            // Buttons are circles as tall as the row, 84 units apart, and the row is centred
            // horizontally.
            int xSpace = GetPictrueRealSize(84);

            // For four buttons in an 887-wide row of height 124, startX = (887 − 496 − 252) / 2 =
            // 69 in design units.
            int startX = (frame.Width - frame.Height * listDevice.Count - (listDevice.Count - 1) * xSpace) / 2;

            for (int i = 0; i < listDevice.Count; i++)
            {
                index++;

                NormalViewControl control = new NormalViewControl(frame.Height, frame.Height, false);
                // The endpoint number is kept in the control name, and DeviceEpointSelectEvent
                // parses it back out of that name.
                control.Name = "btn" + listDevice[i].DeviceEpoint;
                control.X = startX + i * (frame.Height + xSpace);
                control.Radius = (uint)frame.Height / 2u;
                control.BorderWidth = 2;
                control.BorderColor = 0xFF979797;
                control.TextAlignment = TextAlignment.Center;
                control.TextColor = UserCenterColor.Current.TextGrayColor3;
                control.TextSize = 13;
                // Labels use the running index, not the endpoint number, so gaps in endpoint
                // numbers still give consecutive labels.
                control.Text = "CH" + (index).ToString();

                frame.AddChidren(control);
                control.ButtonClickEvent += DeviceEpointSelectEvent;

                // Only the button whose endpoint matches deviceObj is selected. GetAllDeviceGroup
                // guarantees that endpoint is in the list.
                if (listDevice[i].DeviceEpoint == this.deviceObj.DeviceEpoint)
                {
                    select = control;
                }
            }

            if (select != null)
            {
                // Calling the click handler directly highlights the button and builds the list
                // rows without a tap.
                this.DeviceEpointSelectEvent(select, null);
            }
        }

        List<List<ZigBee.Device.CommonDevice>> GetAllDeviceGroup()
        {
            bool isIn = false;

            // Collects every endpoint sharing the device's MAC address.
            List<ZigBee.Device.CommonDevice> deviceList = LocalDevice.Current.GetDevicesByMac(this.deviceObj.DeviceAddr, true);

            List<ZigBee.Device.CommonDevice> newDeviceList = new List<ZigBee.Device.CommonDevice>();
            foreach (var device in deviceList)
            {
                if (device.Type == ZigBee.Device.DeviceType.OtaDevice)
                {
                    continue;
                }

                if (onlyType && device.Type != this.deviceObj.Type)
                {
                    continue;
                }


                //不要第一路的温湿度传感器
                DeviceEnumInfo enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(deviceList);
                if (enumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleMultifunction
                    && device.Type == ZigBee.Device.DeviceType.TemperatureSensor
                    && device.DeviceEpoint == 1)
                {
                    continue;
                }

                newDeviceList.Add(device);

                // Records whether deviceObj's own endpoint survived the filters.
                if (device.DeviceEpoint == this.deviceObj.DeviceEpoint)
                {
                    isIn = true;
                }
            }


            // Sorts by endpoint number ascending, so buttons appear in endpoint order.
            newDeviceList.Sort((obj1, obj2) => obj1.DeviceEpoint <= obj2.DeviceEpoint ? -1 : 1);

            if (!isIn)
            {
                // If the opened endpoint was filtered out, the lowest remaining endpoint becomes
                // deviceObj, so one button still matches it.
                this.deviceObj = newDeviceList[0];
            }




            List<List<ZigBee.Device.CommonDevice>> returnList = new List<List<ZigBee.Device.CommonDevice>>();

            List<ZigBee.Device.CommonDevice> deviceGroup = new List<ZigBee.Device.CommonDevice>();
            // Groups of four are filled from the end of the list, so any short group comes first.
            // For example, six endpoints 1–6 give [1,2] then [3,4,5,6].
            for (int i = newDeviceList.Count - 1; i >= 0; i--)
            {
                deviceGroup.Insert(0, newDeviceList[i]);

                if (deviceGroup.Count == 4)
                {
                    returnList.Insert(0, deviceGroup);

                    deviceGroup = new List<ZigBee.Device.CommonDevice>();
                }
            }

            if (deviceGroup.Count > 0)
            {
                // The remaining short group is placed at the front.
                returnList.Insert(0, deviceGroup);
            }


            return returnList;
        }

        void DeviceEpointSelectEvent(object sender, MouseEventArgs e)
        {
            var control = (NormalViewControl)sender;

            if (this.nowSelectControl != null)
            {
                // For any type other than an airer, tapping the button that is already selected
                // does nothing; an airer rebuilds its rows.
                if (this.deviceObj.Type != ZigBee.Device.DeviceType.Airer && this.nowSelectControl.Name == control.Name)
                {
                    return;
                }

                this.nowSelectControl.BorderColor = 0xFF979797;
                this.nowSelectControl.TextSize = 13;
                this.nowSelectControl.TextColor = UserCenterColor.Current.TextGrayColor3;
                // Before switching, the previous endpoint's typed name is kept so it is not lost
                // when InitMenuRow recreates the input. On the very first selection there is no
                // previous control, so frameDeviceName, still null, is not read.
                this.dicDeviceSaveName[this.nowSelectDevice.DeviceEpoint] = this.frameDeviceName.Text.Trim();
            }

            control.BorderColor = 0xFFFB744A;
            control.TextSize = 14;
            control.TextColor = UserCenterColor.Current.TextColor1;

            this.nowSelectControl = control;

            // Looks up the endpoint from the number stored in the button name, for example "btn3"
            // gives endpoint 3.
            this.nowSelectDevice = LocalDevice.Current.GetDevice(deviceObj.DeviceAddr, Convert.ToInt32((control.Name).Replace("btn", string.Empty)));

            // The rows are rebuilt for the newly selected endpoint.
            this.InitMenuRow();
        }
    }
}
