/*
 * Lets the user pick devices on a floor, set a target status for each, and returns those settings
 * through FinishSelectEvent, keyed by device main keys. ShowForm stores the given targets, adds a
 * floor picker and builds the body. A floor change rebuilds the body, a room choice builds
 * function tabs through RefreshFunctionView, and a tab choice lists that group's devices. Tapping
 * a device row opens a status editor chosen by device type. AddSettionDataToMemory stores the
 * editor's result in dicNewListTask, and the row text and the Finish button's visibility follow
 * it. Only devices of the types accepted by CheckDeviceCanShow that are not among the passed-in
 * Type 0 targets are offered.
 */
using Shared.Common;
using System;
using System.Collections.Generic;
using Shared.Phone.MainPage.Controls;
using Shared.Phone.UserCenter;
using Shared.Phone.UserCenter.Safety;
using ZigBee.Device;
using static ZigBee.Device.Safeguard;
using static ZigBee.Device.Scene;

namespace Shared.Phone.Category
{
    public class AdjustTargetAddDeviceForm : EditorCommonForm
    {
        /// <summary>
        /// Describes one function tab: its group label, its normal and selected icon paths, and the
        /// main keys of the devices in that group.
        /// </summary>
        private class DeviceRowInfo
        {
            public string TextId = string.Empty;
            public string IconPath = string.Empty;
            public string IconPathSelected = string.Empty;
            public List<string> listDeviceKeys = new List<string>();
        }
        /// <summary>
        /// Receives the pending task lists, keyed by device main keys, when Finish is pressed.
        /// </summary>
        public Action<Dictionary<string, List<TaskListInfo>>> FinishSelectEvent;
        List<DeviceListData> listAdjustTarget;
        /// <summary>
        /// dicOldListTask holds the task lists of passed-in Type 0 targets and is used only to hide
        /// those devices. dicNewListTask collects the choices made here. Both are created on the
        /// first GetCanShowRoomList call and kept across floor changes.
        /// </summary>
        Dictionary<string, List<TaskListInfo>> dicOldListTask;
        Dictionary<string, List<TaskListInfo>> dicNewListTask;
        BottomClickButton btnFinishControl;
        HorizontalScrolViewLayout deviceFunctionMenuContr;
        VerticalListControl listDeviceView;
        /// <summary>
        /// Stays empty when there are no floors, in which case rooms are looked up with an empty
        /// floor id.
        /// </summary>
        string nowSelectFloorId = string.Empty;
        public void ShowForm(List<DeviceListData> i_listAdjustTarget)
        {
            this.listAdjustTarget = i_listAdjustTarget;
            SetTitleText(Language.StringByID(R.MyInternationalizationString.AddFunction));
            InitTopRightMenuControl();
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            // Runs again on every floor change, so the whole body, including the Finish button, is
            // rebuilt while dicNewListTask keeps the selections already made.
            ClearBodyFrame();
            InitRoomMenuControl();
        }

        private void InitTopRightMenuControl()
        {
            var dicFloor = RenvetoRoomLogic.Current.GetFloorSortList();
            // With no floors, no floor picker is added.
            if (dicFloor.Count == 0)
            {
                return;
            }
            var settingButton = new MostRightIconControl(69, 69);
            settingButton.UnSelectedImagePath = "Item/Drop_Down.png";
            topFrameLayout.AddChidren(settingButton);
            settingButton.InitControl();
            var btnFloor = new NormalViewControl(300, 69, true);
            btnFloor.Gravity = Gravity.CenterVertical;
            btnFloor.X = settingButton.X + settingButton.btnIcon.X - Application.GetRealWidth(300);
            btnFloor.TextAlignment = TextAlignment.CenterRight;
            topFrameLayout.AddChidren(btnFloor);
            // Takes the first key in dictionary enumeration order as the default floor and its
            // label.
            foreach (var floorId in dicFloor.Keys)
            {
                nowSelectFloorId = floorId;
                btnFloor.Text = dicFloor[floorId];
                break;
            }
            settingButton.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                var popMenu = new TopRightFloorMenuControl(dicFloor.Count, 2, nowSelectFloorId, Language.StringByID(R.MyInternationalizationString.SelectFloor));
                foreach (var floorId in dicFloor.Keys)
                {
                    // Each row captures its own floorId; choosing it updates the label and
                    // rebuilds the room and device views for that floor.
                    popMenu.AddRowMenu(floorId, delegate ()
                    {
                        this.nowSelectFloorId = floorId;
                        btnFloor.Text = dicFloor[nowSelectFloorId];
                        this.InitMiddleFrame();
                    }, true);
                }
            };
        }

        private void InitRoomMenuControl()
        {
            var listRoom = GetCanShowRoomList();
            // No room on this floor has a device left to add, so only an empty-state image is
            // shown.
            if (listRoom.Count == 0)
            {
                ShowNotDataImage(bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uNotHadAddTarget), "Item/NoFunction.png", 683, 392);
                return;
            }
            // Created before the room menu so the room handler can capture it; it is sized and
            // attached after the menu so it can sit below it.
            var functionBodyView = new FrameLayout();
            var roomMenuContr = new RoomDeviceGroupMenuControl(listRoom);
            this.bodyFrameLayout.AddChidren(roomMenuContr);
            roomMenuContr.SelectRoomEvent += delegate (Room selectRoom)
            {
                // Clears the previous room's tabs and device rows before the new room's views are
                // built on the main thread.
                if (this.deviceFunctionMenuContr != null && this.deviceFunctionMenuContr.Parent != null)
                {
                    this.deviceFunctionMenuContr.RemoveAll();
                }
                this.listDeviceView?.RemoveAll();
                RenvetoThreadLogic.Current.RunMainInThread(delegate ()
                {
                    RefreshFunctionView(selectRoom, functionBodyView);
                }, ShowErrorMode.YES);

            };
            functionBodyView.Y = roomMenuContr.Bottom;
            functionBodyView.Height = this.bodyFrameLayout.Height - roomMenuContr.Bottom;
            this.bodyFrameLayout.AddChidren(functionBodyView);

            btnFinishControl = new BottomClickButton(907);
            btnFinishControl.TextID = (15056);
            this.bodyFrameLayout.AddChidren(btnFinishControl);
            // The button stays hidden until at least one device has a pending setting.
            // AddSettionDataToMemory toggles it after that.
            if (dicNewListTask == null || dicNewListTask.Count == 0)
            {
                this.btnFinishControl.Visible = false;
            }
            btnFinishControl.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
            {
                this.FinishSelectEvent?.Invoke(this.dicNewListTask);
                CloseForm();

            };
            // Called only after the selection handler, the body view and the Finish button are in
            // place.
            roomMenuContr.InitControl();
        }
        private List<Room> GetCanShowRoomList()
        {
            // Setup runs on the first call only. Targets whose Type is not 0 are skipped, and each
            // remaining target's task list is recorded under its device main keys so that
            // CheckDeviceCanShow can exclude it.
            if (dicNewListTask == null)
            {
                dicNewListTask = new Dictionary<string, List<TaskListInfo>>();
                dicOldListTask = new Dictionary<string, List<TaskListInfo>>();
                foreach (var value in listAdjustTarget)
                {
                    if (value.Type != 0)
                    {
                        continue;
                    }
                    var deviceKeys = LocalDevice.Current.GetDeviceMainKeys(value.DeviceAddr, value.Epoint);
                    dicOldListTask[deviceKeys] = value.TaskList;
                }
            }


            // 是否可以显示该设备
            var listRoom = RenvetoRoomLogic.Current.GetRoomsByFloorIdAppendLoveRoom(this.nowSelectFloorId);
            var listShowRoom = new List<Room>();
            // A room is kept as soon as one of its devices passes CheckDeviceCanShow; the break
            // stops scanning that room, so the room is added once.
            foreach (var roomNew in listRoom)
            {
                foreach (var roomDeviceKeys in roomNew.ListDevice)
                {
                    var deviceNew = LocalDevice.Current.GetDevice(roomDeviceKeys);
                    if (!CheckDeviceCanShow(deviceNew))
                    {
                        continue;
                    }
                    listShowRoom.Add(roomNew);
                    break;
                }
            }
            return listShowRoom;
        }
        private void RefreshFunctionView(Room room, FrameLayout functionBodyView)
        {
            var dicGroupDevice = this.GetAllGroupDevice(room);
            // The tab strip and list frames are built only when the tab control does not exist or
            // has no parent. Otherwise the existing controls are reused after the room handler has
            // emptied them.
            if (this.deviceFunctionMenuContr == null || this.deviceFunctionMenuContr.Parent == null)
            {
                var functionButtonFrame = new FrameLayout();
                functionButtonFrame.X = (ControlCommonResourse.XXLeft);
                functionButtonFrame.Height = (Application.GetRealHeight(160));
                functionButtonFrame.Width = (Application.GetRealWidth(1028));
                functionButtonFrame.BackgroundColor = (ZigbeeColor.Current.GXCBackgroundColor);
                functionBodyView.AddChidren(functionButtonFrame);
                // Two overlapping frames with different corner radii form the tab background; the
                // lower one starts 50 units above the upper one's bottom.
                functionButtonFrame.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerTopLeft);

                var functionButtonFrameBottom = new FrameLayout();
                functionButtonFrameBottom.X = (ControlCommonResourse.XXLeft);
                functionButtonFrameBottom.Y = functionButtonFrame.Bottom - Application.GetRealHeight(50);
                functionButtonFrameBottom.Height = (Application.GetRealHeight(169));
                functionButtonFrameBottom.Width = (Application.GetRealWidth(1028));
                functionButtonFrameBottom.BackgroundColor = (ZigbeeColor.Current.GXCBackgroundColor);
                functionBodyView.AddChidren(functionButtonFrameBottom);
                functionButtonFrameBottom.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerBottomLeft);


                this.deviceFunctionMenuContr = new HorizontalScrolViewLayout();
                this.deviceFunctionMenuContr.X = (ControlCommonResourse.XXLeft);
                this.deviceFunctionMenuContr.Height = (Application.GetRealHeight(279));
                this.deviceFunctionMenuContr.Width = (Application.GetRealWidth(1028));
                functionBodyView.AddChidren(this.deviceFunctionMenuContr);
                var listDeviceFrame = new FrameLayout();
                listDeviceFrame.X = ControlCommonResourse.XXLeft;
                listDeviceFrame.Y = (this.deviceFunctionMenuContr.Bottom + Application.GetRealHeight(35));
                listDeviceFrame.BackgroundColor = UserCenterColor.Current.White;
                listDeviceFrame.Width = (this.bodyFrameLayout.Width);
                listDeviceFrame.Height = (functionBodyView.Height - this.deviceFunctionMenuContr.Bottom - Application.GetRealHeight(35));
                listDeviceFrame.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft);
                functionBodyView.AddChidren(listDeviceFrame);
                this.listDeviceView = new VerticalListControl(35);
                this.listDeviceView.Y = (Application.GetRealHeight(11));
                this.listDeviceView.Width = (Application.GetRealWidth(1022));
                this.listDeviceView.Height = listDeviceFrame.Height - Application.GetRealHeight(11);
                this.listDeviceView.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft);
                listDeviceFrame.AddChidren(this.listDeviceView);
            }

            // Shared by every tab handler created in this call: the selected group and its
            // control, so a click can deselect the previous tab.
            DeviceRowInfo nowSelectDeviceInfo = null;
            DeviceFunctionMenuControl oldSelectContr = null;

            foreach (var textId in dicGroupDevice.Keys)
            {
                var rowInfo = dicGroupDevice[textId];
                var hourCornerFrame = new FrameLayout();
                hourCornerFrame.Width = (Application.GetRealWidth(220));
                this.deviceFunctionMenuContr.AddChidren(hourCornerFrame);
                var deviceObjContr = new DeviceFunctionMenuControl();
                hourCornerFrame.AddChidren(deviceObjContr);
                deviceObjContr.InitControl(textId, rowInfo.IconPath, rowInfo.IconPathSelected);

                deviceObjContr.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
                {
                    // Clicking the tab that is already selected does nothing. Any other tab takes
                    // the selection, and the device list is rebuilt for its group.
                    if (nowSelectDeviceInfo.TextId != rowInfo.TextId)
                    {
                        oldSelectContr.SetSelectStatu(false);
                        deviceObjContr.SetSelectStatu(true);
                        oldSelectContr = deviceObjContr;
                        nowSelectDeviceInfo = rowInfo;
                        RenvetoThreadLogic.Current.RunMainInThread(delegate ()
                        {
                            this.InitListDeviceControls(this.listDeviceView, rowInfo);
                        }, ShowErrorMode.YES);
                    }
                };



                // The first group enumerated becomes the initial selection.
                if (nowSelectDeviceInfo == null)
                {
                    nowSelectDeviceInfo = rowInfo;
                    oldSelectContr = deviceObjContr;
                    deviceObjContr.SetSelectStatu(true);
                }

            }
            // This stays null only when the room has no showable devices, which leaves the list
            // empty.
            if (nowSelectDeviceInfo != null)
            {
                this.InitListDeviceControls(this.listDeviceView, nowSelectDeviceInfo);
            }
        }

        private void InitListDeviceControls(VerticalListControl listView, DeviceRowInfo rowInfo)
        {
            listView.RemoveAll();
            var listDevice = new List<CommonDevice>();
            // Drops keys whose device no longer exists, also from the shared rowInfo. The i--
            // keeps the index on the element that shifted into place: for keys A, B, C with B
            // missing, C is checked next at index 1.
            for (int i = 0; i < rowInfo.listDeviceKeys.Count; i++)
            {
                var device = LocalDevice.Current.GetDevice(rowInfo.listDeviceKeys[i]);
                if (device != null)
                {
                    listDevice.Add(device);
                    continue;
                }
                rowInfo.listDeviceKeys.RemoveAt(i);
                i--;
            }
            // Rows are added on the main thread, then the list height is fitted to leave room for
            // the bottom button.
            RenvetoThreadLogic.Current.RunMain(delegate ()
            {
                foreach (var device in listDevice)
                {
                    this.AddDeviceRow(listView, device);
                }
                listView.AdjustRealHeightByBottomButton(Application.GetRealHeight(23), Application.GetRealHeight(529));
            }, ShowErrorMode.YES);
        }
        private void AddDeviceRow(VerticalListControl listView, CommonDevice device)
        {
            var deviceKeys = LocalDevice.Current.GetDeviceMainKeys(device);
            var row = new FrameRowControl(listView.rowSpace / 2);
            row.RightOffset = ControlCommonResourse.XXLeft - Application.GetRealWidth(109);
            listView.AddChidren(row);

            var hourCornerFrame = new FrameLayout();
            hourCornerFrame.Height = GetPictrueRealSize(112);
            hourCornerFrame.Width = GetPictrueRealSize(112);
            hourCornerFrame.Gravity = Gravity.CenterVertical;
            hourCornerFrame.X = Application.GetRealWidth(46);
            hourCornerFrame.Radius = (uint)GetPictrueRealSize(56);
            hourCornerFrame.BackgroundColor = (ZigbeeColor.Current.GXCGrayBackgroundColor);
            row.AddChidren(hourCornerFrame, ChidrenBindMode.NotBind);
            // The icon frame is offset by the row's child Y base. It starts unbound and is
            // switched to BindEvent only after its icon has been added.
            hourCornerFrame.Y = hourCornerFrame.Y + row.chidrenYaxis;
            var circularIconContr = new IconViewControl(78, true);
            circularIconContr.Gravity = Gravity.Center;
            LocalDevice.Current.SetDeviceIconToControl(circularIconContr, device);
            hourCornerFrame.AddChidren(circularIconContr);
            row.ChangedChidrenBindMode(hourCornerFrame, ChidrenBindMode.BindEvent);

            var lineNameControl = new NormalViewControl(600, 60, true);
            lineNameControl.X = Application.GetRealWidth(181);
            lineNameControl.Gravity = Gravity.CenterVertical;
            lineNameControl.Text = LocalDevice.Current.GetDeviceEpointName(device);
            row.AddChidren(lineNameControl, ChidrenBindMode.BindEvent);
            lineNameControl.Y = (lineNameControl.Y + row.chidrenYaxis);

            var lineControl = new NormalViewControl(Application.GetRealWidth(841), ControlCommonResourse.BottomLineHeight, false);
            lineControl.X = (Application.GetRealWidth(181));
            lineControl.Y = (row.Height - ControlCommonResourse.BottomLineHeight);
            lineControl.BackgroundColor = UserCenterColor.Current.ButtomLine;
            row.AddChidren(lineControl, ChidrenBindMode.NotBind);

            row.AddRightArrow();
            // Status text appears only for devices with a pending setting in dicNewListTask;
            // otherwise it stays empty.
            var btnStatu = row.AddMostRightView("", 400, true);
            if (dicNewListTask.ContainsKey(deviceKeys))
            {
                btnStatu.Text = RenvetoSafeguardLogic.Current.GetAdjustTargetStatuText(dicNewListTask[deviceKeys]);
            }
            row.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                // btnStatu is passed along so the chosen status can be written back into this row.
                ShowDeviceDetailSettion(device, btnStatu);
            };
        }
        private void ShowDeviceDetailSettion(CommonDevice device, NormalViewControl btnStatu)
        {
            var deviceKeys = LocalDevice.Current.GetDeviceMainKeys(device);
            List<TaskListInfo> listTaskInfo = null;
            // Any pending settings are handed to the editor so it opens with them; the value is
            // null when the device has none yet.
            if (dicNewListTask.ContainsKey(deviceKeys))
            {
                listTaskInfo = dicNewListTask[deviceKeys];
            }
            // Dimmable and colour dimmable lights, thermostats and window coverings each get their
            // own editor. Every other showable type (air switch, on/off output, colour temperature
            // light) falls through to the switch editor.
            if (device.Type == DeviceType.DimmableLight || device.Type == DeviceType.ColorDimmableLight)
            {
                var alarmTargetForm = new AlarmTargetStatuSelectLightForm();
                // 目标属性-灯
                alarmTargetForm.AddForm(device, listTaskInfo);
                alarmTargetForm.FinishSelectEvent += delegate (String statuText, List<TaskListInfo> listInfo)
                {
                    // An empty result clears the row's status text and removes the pending entry.
                    if (listInfo.Count == 0)
                    {
                        statuText = string.Empty;
                    }
                    btnStatu.Text = statuText;

                    this.AddSettionDataToMemory(device, listInfo);
                };
                return;
            }
            if (device.Type == DeviceType.Thermostat)
            {
                var alarmTargetForm = new AlarmTargetStatuSelectAcForm();
                // 目标属性-地暖
                alarmTargetForm.AddForm(device, listTaskInfo);
                alarmTargetForm.FinishSelectEvent += delegate (String statuText, List<TaskListInfo> listInfo)
                {
                    if (listInfo.Count == 0)
                    {
                        statuText = string.Empty;
                    }
                    btnStatu.Text = statuText;

                    this.AddSettionDataToMemory(device, listInfo);
                };
                return;
            }
            if (device.Type == DeviceType.WindowCoveringDevice)
            {
                var alarmTargetForm = new AlarmTargetStatuSelectCurtainForm();
                // 目标属性-窗帘
                alarmTargetForm.AddForm(device, listTaskInfo);
                alarmTargetForm.FinishSelectEvent += delegate (String statuText, List<TaskListInfo> listInfo)
                {
                    if (listInfo.Count == 0)
                    {
                        statuText = string.Empty;
                    }
                    btnStatu.Text = statuText;

                    this.AddSettionDataToMemory(device, listInfo);
                };
                return;
            }
            var alarmTargetSelectSwitchForm = new AlarmTargetStatuSelectSwitchForm();
            // 目标属性-开关
            alarmTargetSelectSwitchForm.AddForm(device, listTaskInfo);
            alarmTargetSelectSwitchForm.FinishSelectEvent += delegate (String statuText, List<TaskListInfo> listInfo)
            {
                if (listInfo.Count == 0)
                {
                    statuText = string.Empty;
                }
                btnStatu.Text = statuText;

                this.AddSettionDataToMemory(device, listInfo);
            };
        }
        /// <summary>
        /// Null or empty input removes the device's entry and hides Finish once no entries remain.
        /// Any other list replaces the entry and shows Finish. For example, setting two devices and
        /// then clearing both hides the button again.
        /// </summary>
        private void AddSettionDataToMemory(CommonDevice device, List<TaskListInfo> listInfo)
        {
            var deviceKeys = LocalDevice.Current.GetDeviceMainKeys(device);
            if (listInfo == null || listInfo.Count == 0)
            {
                if (dicNewListTask.ContainsKey(deviceKeys))
                {
                    dicNewListTask.Remove(deviceKeys);
                    if (dicNewListTask.Count == 0)
                    {
                        this.btnFinishControl.Visible = false;

                    }
                }
                return;
            }
            dicNewListTask[deviceKeys] = listInfo;
            if (!this.btnFinishControl.Visible)
            {
                this.btnFinishControl.Visible = true;
            }
        }
        /// <summary>
        /// Filters the room's devices with CheckDeviceCanShow, sorts them by belong type, then
        /// groups their main keys under each type's BeloneText. The first device of a group fills
        /// in its icons and TextId.
        /// </summary>
        private Dictionary<string, DeviceRowInfo> GetAllGroupDevice(Room room)
        {
            var listDevice = RenvetoRoomLogic.Current.GetRoomListDevice(room);
            var listDeviceNew = new List<CommonDevice>();
            foreach (var value in listDevice)
            {
                if (!CheckDeviceCanShow(value))
                {
                    continue;
                }
                listDeviceNew.Add(value);
            }
            // 以上拿到显示的设备，然后进行分组
            listDeviceNew = LocalDevice.Current.SortDeviceByBelongType(listDeviceNew);
            var dicOutPut = new Dictionary<string, DeviceRowInfo>();
            foreach (var value in listDeviceNew)
            {
                var deviceType = LocalDevice.Current.GetDeviceBelongEnumInfo(value);
                if (!dicOutPut.ContainsKey(deviceType.BeloneText))
                {
                    dicOutPut[deviceType.BeloneText] = new DeviceRowInfo();
                    // Icon paths are looked up once per group, from the group's first device.
                    string iconPath = string.Empty, iconPathSelected = string.Empty;
                    LocalDevice.Current.GetDeviceFunctionTypeMenuIcon(deviceType, ref iconPath, ref iconPathSelected);
                    dicOutPut[deviceType.BeloneText].IconPath = iconPath;
                    dicOutPut[deviceType.BeloneText].IconPathSelected = iconPathSelected;
                    dicOutPut[deviceType.BeloneText].TextId = deviceType.BeloneText;
                }
                dicOutPut[deviceType.BeloneText].listDeviceKeys.Add(LocalDevice.Current.GetDeviceMainKeys(value));
            }
            return dicOutPut;
        }
        /// <summary>
        /// Drops the callback before the base close handling runs.
        /// </summary>
        public override void CloseFormBefore()
        {
            this.FinishSelectEvent = null;
            base.CloseFormBefore();
        }
        private bool CheckDeviceCanShow(CommonDevice device)
        {
            // Room keys that resolve to no device are rejected here.
            if (device == null)
            {
                return false;
            }
            var canShow = device.Type == DeviceType.AirSwitch || device.Type == DeviceType.ColorDimmableLight ||
                device.Type == DeviceType.DimmableLight || device.Type == DeviceType.OnOffOutput ||
                device.Type == DeviceType.Thermostat || device.Type == DeviceType.ColorTemperatureLight || device.Type == DeviceType.WindowCoveringDevice;
            if (canShow)
            {
                // 检查是否在当前已经设置了
                var deviceKeys = LocalDevice.Current.GetDeviceMainKeys(device);
                // Devices already among the passed-in Type 0 targets are hidden. This relies on
                // GetCanShowRoomList having created dicOldListTask first.
                return !dicOldListTask.ContainsKey(deviceKeys);
            }
            return false;
        }
    }
}
