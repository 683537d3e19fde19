/*
 * Edits one room's name, floor, background picture and the temperature and humidity sensors linked
 * to it. The picture tile, floor picker and device pickers write into a working copy of the room,
 * and the name is read from its input only when saving. Saving validates the copy, replaces the
 * stored picture file if the picture changed, copies the fields onto the original room, saves it
 * and refreshes the room list. Sensor readings come from a gateway report listener or, after a
 * delay, from a direct read on a worker thread. Shared rooms and template homes get the screen
 * without edit handlers or a save button.
 */
using System;
using int32_t = System.Int32;

// ReSharper disable once CheckNamespace
namespace Shared.Phone.UserCenter.Residence
{
    // 编辑配房信息
    public class EditorRoomInforForm : EditorCommonForm
    {
        /// <summary>
        /// Invoked once after a successful save with the room's new name; cleared in
        /// CloseFormBefore so no handler outlives the form.
        /// </summary>
        public Action<string> FinishEditorEvent; // 当结束编辑过后，触发的委托事件
        /// <summary>
        /// Scrolling list returned by InformationEditorControl.InitControl; every menu row is added
        /// to it, and its rowSpace sets the row spacing.
        /// </summary>
        private FrameListControl listview; // 结构目录的视图

        /// <summary>
        /// Room being edited; its fields change only inside the save handler, so closing without
        /// saving leaves it untouched.
        /// </summary>
        private Shared.Common.Room editorRoom; // 开始编辑制定的房间
        /// <summary>
        /// Working object returned by CloneRoomClass; pickers and the picture menu write here, and
        /// the save handler copies its floor, name, sensor keys and picture fields back onto
        /// editorRoom.
        /// </summary>
        private Shared.Common.Room cloneRoom; // 编辑之中的配房，用于暂时保存界面数据
        /// <summary>
        /// Set by any completed picture choice; tells the save handler to delete the old picture
        /// file and write the new one.
        /// </summary>
        private bool changedRoomPic; // 修改了配房图片

        #region 初始化数据

        /// <summary>
        /// A room must be passed: InitMiddleFrame and AddAllMenuRow read editorRoom members
        /// directly, so the null default would fail there.
        /// </summary>
        public void ShowForm(Shared.Common.Room i_editorRoom = null)
        {
            this.editorRoom = i_editorRoom;
            // The copy is taken before the UI is built, since the rows show cloneRoom's name,
            // floor and sensor keys.
            this.cloneRoom = RenvetoRoomLogic.Current.CloneRoomClass(i_editorRoom);
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uEditorRoom));
            this.InitMiddleFrame();
        }

        /// <summary>
        /// Builds a white rounded card, the room picture with a shadow behind it and a tinted
        /// overlay on top, and below them the information list that AddAllMenuRow fills.
        /// </summary>
        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            var verticalContr = new VerticalFrameControl();
            verticalContr.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(verticalContr);

            var layout = new FrameLayout();
            layout.Height = Application.GetRealHeight(750);
            layout.Y = Application.GetRealHeight(196);
            layout.BackgroundColor = UserCenterColor.Current.White;
            layout.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            verticalContr.frameTable.AddChidren(layout);

            var pictrueView = new PicViewControl(853, 593, true);
            pictrueView.Y = Application.GetRealHeight(58);
            pictrueView.Gravity = Gravity.CenterHorizontal;
            pictrueView.UnSelectedImagePath = "Room/RoomShadow.png";
            verticalContr.frameTable.AddChidren(pictrueView);

            var btnPic = new ImageView();
            btnPic.Y = Application.GetRealHeight(60);
            btnPic.Width = this.GetPictrueRealSize(824);
            btnPic.Height = this.GetPictrueRealSize(549);
            btnPic.Radius = (uint)Application.GetRealHeight(17);
            btnPic.Gravity = Gravity.CenterHorizontal;
            // Type 0 is a preset image referenced by path; types 1 and 2 (photo or album, set in
            // RoomPictrueSelect) are files stored under the home and loaded as bytes.
            if (this.editorRoom.BackgroundImageType == 0)
            {
                btnPic.ImagePath = this.editorRoom.BackgroundImage;
            }
            else
            {
                btnPic.ImageBytes = Shared.Common.Global.ReadFileByHomeId(this.editorRoom.BackgroundImage);
            }

            verticalContr.frameTable.AddChidren(btnPic);

            // Overlay with the same size, position and corner radius as the picture; it takes the
            // tap, so the picture menu opens from here.
            var froundLayout = new FrameLayout();
            froundLayout.Width = btnPic.Width;
            froundLayout.Height = btnPic.Height;
            froundLayout.Y = btnPic.Y;
            froundLayout.Gravity = Gravity.CenterHorizontal;
            froundLayout.BackgroundColor = UserCenterColor.Current.PictrueZhezhaoColor;
            froundLayout.Radius = (uint)Application.GetRealHeight(17);
            verticalContr.frameTable.AddChidren(froundLayout);

            // Shared rooms and template homes get no tap handler, so their picture cannot be
            // changed.
            if (editorRoom.IsSharedRoom == false && Shared.Common.Config.Instance.Home.IsShowTemplate == false)
            {
                froundLayout.MouseUpEventHandler += (sender, e) =>
                {
                    this.RoomPictrueSelect(btnPic);
                };
            }

            var inforContr = new InformationEditorControl();
            // The list height is whatever remains of the body below the picture, so the list fills
            // the rest of the screen.
            this.listview = inforContr.InitControl(verticalContr.frameTable, Language.StringByID(R.MyInternationalizationString.uInfoEditor), this.bodyFrameLayout.Height - pictrueView.Bottom, false);

            this.AddAllMenuRow(inforContr, btnPic);
        }

        private void AddAllMenuRow(InformationEditorControl tableContr, ImageView btnPic)
        {
            // Stays null for a favourite room, whose name is shown read only; the save handler
            // checks for null and keeps the copy's name unchanged in that case.
            FrameCaptionInputControl rowEditorRoomName = null;
            if (this.editorRoom.IsLove == false)
            {
                rowEditorRoomName = new FrameCaptionInputControl(Language.StringByID(R.MyInternationalizationString.uRoomName), this.cloneRoom.Name, this.listview.rowSpace / 2);
                rowEditorRoomName.txtInput.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputRoomName);
                rowEditorRoomName.txtInput.MaxByte = 48; // 只能输入48个字节
                this.listview.AddChidren(rowEditorRoomName);
                rowEditorRoomName.InitControl();
                rowEditorRoomName.AddBottomLine();
            }
            else
            {
                // Favourite rooms show the name as plain text with click feedback turned off,
                // since it cannot be edited.
                var rowEditorRoomName1 = new FrameCaptionViewControl(Language.StringByID(R.MyInternationalizationString.uRoomName), this.cloneRoom.Name, this.listview.rowSpace / 2);
                this.listview.AddChidren(rowEditorRoomName1);
                rowEditorRoomName1.UseClickStatu = false;
                rowEditorRoomName1.InitControl();
                rowEditorRoomName1.AddBottomLine();
            }


            // 编辑楼层
            if (!this.editorRoom.IsLove && !string.IsNullOrEmpty(this.cloneRoom.FloorId))
            {
                // 如果不是虚拟房间，和不是喜爱房间的情况才可以选择楼层
                var rowBoloneToFloor = new FrameCaptionViewControl(Language.StringByID(R.MyInternationalizationString.uBelongeFloor), Shared.Common.Config.Instance.Home.FloorDics[this.cloneRoom.FloorId], this.listview.rowSpace / 2);
                // The floor row appears only for non-favourite rooms that have a floor; its text
                // is the floor's name looked up in FloorDics.
                this.listview.AddChidren(rowBoloneToFloor);
                rowBoloneToFloor.InitControl();
                rowBoloneToFloor.AddBottomLine();
                // The arrow and picker are added only when the room may be edited; otherwise the
                // floor is shown as plain text.
                if (this.editorRoom.IsSharedRoom == false && Shared.Common.Config.Instance.Home.IsShowTemplate == false)
                {
                    rowBoloneToFloor.AddRightArrow();
                    rowBoloneToFloor.ButtonClickEvent += (sender, e) =>
                    {
                        this.ShowSelectFloor(rowBoloneToFloor);
                    };
                }
            }

            // 配置温度湿度
            var rowTemperatrue = new FrameRowControl(this.listview.rowSpace / 2);
            // Shows the "nothing" text until a linked sensor's reading arrives.
            this.listview.AddChidren(rowTemperatrue);
            rowTemperatrue.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uTemperature), 600, true);
            rowTemperatrue.AddRightArrow();
            var txtTemperatrue = rowTemperatrue.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uNothing), 300, true);
            rowTemperatrue.AddBottomLine();
            // The arrow is always drawn, but the picker opens only for a room that is not shared,
            // in a home that is neither virtual nor a template.
            if (this.editorRoom.IsSharedRoom == false && Shared.Common.Config.Instance.Home.IsVirtually == false && Shared.Common.Config.Instance.Home.IsShowTemplate == false)
            {
                rowTemperatrue.ButtonClickEvent += (sender, e) =>
                {
                    this.ShowTemperatrueDevice(txtTemperatrue);
                };
            }

            // Starts an initial reading only if a temperature sensor is already linked; template
            // homes skip it.
            if (!string.IsNullOrEmpty(this.cloneRoom.TemperatrueDevice) && Shared.Common.Config.Instance.Home.IsShowTemplate == false)
            {
                this.GetTemperatrueValue(txtTemperatrue, this.cloneRoom.TemperatrueDevice);
            }

            // Humidity row built the same way as the temperature row, with the same conditions for
            // the picker and the initial reading.
            var rowHumidity = new FrameRowControl(this.listview.rowSpace / 2);
            this.listview.AddChidren(rowHumidity);
            rowHumidity.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uHumidity), 600, true);
            rowHumidity.AddRightArrow();
            var txtHumidity = rowHumidity.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uNothing), 300, true);
            rowHumidity.AddBottomLine();
            if (this.editorRoom.IsSharedRoom == false && Shared.Common.Config.Instance.Home.IsVirtually == false && Shared.Common.Config.Instance.Home.IsShowTemplate == false)
            {
                rowHumidity.ButtonClickEvent += (sender, e) =>
                {
                    this.ShowHumidityDevice(txtHumidity);
                };
            }

            if (!string.IsNullOrEmpty(this.cloneRoom.HumidityDevice) && Shared.Common.Config.Instance.Home.IsShowTemplate == false)
            {
                this.GetHumidityValue(txtHumidity, this.cloneRoom.HumidityDevice);
            }

            // 完成编辑
            tableContr.FinishInitControl(true, false);
            tableContr = null;

            // 共享房间或者是样板房，不能更改配房的数据
            if (this.editorRoom.IsSharedRoom || Shared.Common.Config.Instance.Home.IsShowTemplate)
            {
                // Returning here leaves shared rooms and template homes without a save button, so
                // nothing on the screen can be stored.
                return;
            }


            var saveButton = new BottomClickButton(907);
            saveButton.TextID = R.MyInternationalizationString.uSave;
            this.bodyFrameLayout.AddChidren(saveButton);
            saveButton.ButtonClickEvent += (sender, e) =>
            {
                // The name is the only field read from its control at save time; floor and sensor
                // choices are already in cloneRoom.
                if (rowEditorRoomName != null)
                {
                    this.cloneRoom.Name = rowEditorRoomName.Text;
                }

                // Runs after the name copy so validation sees the typed name; a failed check
                // leaves both rooms and the picture files unchanged.
                if (this.CheckCanSaveRoom() == false)
                {
                    return;
                }

            #region
                    // 保存图片到磁盘
                if (this.changedRoomPic)
                {
                    // 删除现在原有的图片
                    if (this.editorRoom.BackgroundImageType == 1 || this.editorRoom.BackgroundImageType == 2)
                    {
                        // Only types 1 and 2 own a file under the home; a preset (type 0) has
                        // nothing to delete.
                        if (Shared.Common.Global.IsExistsByHomeId(this.editorRoom.BackgroundImage))
                        {
                            Shared.Common.Global.DeleteFilebyHomeId(this.editorRoom.BackgroundImage);
                        }
                        RenvetoAutoBackupLogic.DeleteFile(this.editorRoom.BackgroundImage); // 删除备份文件
                    }

                    // 修改新图片
                    if (this.cloneRoom.BackgroundImageType == 1 || this.cloneRoom.BackgroundImageType == 2)
                    {
                        // The file name carries the save time to the second, and only the bare
                        // name is stored on the room, relative to the home folder.
                        var saveImageFileName = "RoomIcon_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png";
                        var saveImagePath = System.IO.Path.Combine(Shared.Common.Config.Instance.FullPath, saveImageFileName);
                        // Writes the bytes held by the preview control, which RoomPictrueSelect
                        // filled from the photo or album file before deleting that file.
                        Shared.IO.FileUtils.WriteFileByBytes(saveImagePath, btnPic.ImageBytes);
                        this.cloneRoom.BackgroundImage = saveImageFileName;
                        RenvetoAutoBackupLogic.AddOrEditorFile(saveImageFileName); // 添加备份图片
                    }
                }
                #endregion

                // Compared before FloorId is copied; afterwards both would always match and a
                // floor change would go unnoticed.
                var changedFloor = this.editorRoom.FloorId != this.cloneRoom.FloorId;

                // 其他数据保存
                this.editorRoom.FloorId = this.cloneRoom.FloorId;
                this.editorRoom.Name = this.cloneRoom.Name;
                this.editorRoom.HumidityDevice = this.cloneRoom.HumidityDevice;
                this.editorRoom.TemperatrueDevice = this.cloneRoom.TemperatrueDevice;
                this.editorRoom.BackgroundImage = this.cloneRoom.BackgroundImage;
                this.editorRoom.BackgroundImageType = this.cloneRoom.BackgroundImageType;
                // All copied fields are written in one save; FinishEditorEvent then receives the
                // final name.
                this.editorRoom.Save(true);
                this.FinishEditorEvent?.Invoke(this.editorRoom.Name);
                // On the same floor only this room's entry is refreshed; a new floor needs the
                // whole list rebuilt, since the room moves to another group.
                if (!changedFloor)
                {
                    MainPage.LeftListRoomViewFrom.Instance.RefreshRoomInfo(this.editorRoom);
                }
                else
                {
                    MainPage.LeftListRoomViewFrom.Instance.RefreshListRoom();
                }

                UserView.UserPage.Instance.RefreshAllForm = true;
                this.CloseForm();
            };
        }

        /// <summary>
        /// Opens a picker over the floors in sorted order and writes the chosen floor's ID into
        /// cloneRoom and its name into the row.
        /// </summary>
        private void ShowSelectFloor(FrameCaptionViewControl control)
        {
            var listFloor = RenvetoRoomLogic.Current.GetFloorSortList();
            // 顺序读取楼层的ID
            var listKeys = new System.Collections.Generic.List<string>();
            // Keys and names are filled in the same order, so a picker index selects matching
            // entries in both lists.
            var listName = new System.Collections.Generic.List<string>();
            // Preselects the room's current floor; if its ID is not in the list, the picker starts
            // at 0. Example: floors A, B, C with the room on B gives index 1.
            var currentIndex = 0;
            foreach (var key in listFloor.Keys)
            {
                listKeys.Add(key);
                listName.Add(listFloor[key]);
                if (key == this.cloneRoom.FloorId)
                {
                    currentIndex = listKeys.Count - 1;
                }
            }

            PickerView.Show(listName, (value) =>
            {
                //  点击确定过后
                control.txtView.Text = listName[value];
                // Only the copy changes here; the original room gets the floor when saved.
                this.cloneRoom.FloorId = listKeys[value];
            }, currentIndex, Language.StringByID(R.MyInternationalizationString.uBelongeFloor), Language.StringByID(R.MyInternationalizationString.uFinish), Language.StringByID(R.MyInternationalizationString.uCancel));
        }


        /// <summary>
        /// 编辑温度设备
        /// </summary>
        /// <param name="btnTemper"></param>
        private void ShowTemperatrueDevice(NormalViewControl btnTemper)
        {
            // 显示在界面上设备的数据
            var listDevice = new System.Collections.Generic.List<ZigBee.Device.CommonDevice>();
            // Candidates are temperature sensors whose SensorDiv is 1, plus PM sensors.
            foreach (var device in Shared.Common.LocalDevice.Current.listAllDevice)
            {
                if (device is ZigBee.Device.TemperatureSensor && ((ZigBee.Device.TemperatureSensor)device).SensorDiv == 1)
                {
                    listDevice.Add(device);
                }
                else if (device.Type == ZigBee.Device.DeviceType.PMSensor)
                {
                    // pm2.5 设备
                    listDevice.Add(device);
                }
            }

            // Holds the currently linked key, which may be empty, so the selection form can mark
            // it.
            var listSelected = new System.Collections.Generic.List<string> { this.cloneRoom.TemperatrueDevice };
            var selectDeivce = new SelectDeviceForm();
            selectDeivce.AddForm(listDevice, listSelected, true, true);
            selectDeivce.ActionSelectDevice += (list) =>
            {
                // An empty selection unlinks the sensor and resets the text.
                if (list.Count == 0)
                {
                    this.cloneRoom.TemperatrueDevice = string.Empty;
                    btnTemper.Text = Language.StringByID(R.MyInternationalizationString.uNothing);
                    return;
                }

                // Only the first selected device is used; its key is stored and a reading is
                // started at once.
                this.cloneRoom.TemperatrueDevice = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(list[0]);
                this.GetTemperatrueValue(btnTemper, this.cloneRoom.TemperatrueDevice);
            };
        }

        /// <summary>
        /// Fills btnTemper with the sensor's temperature. A gateway report listener races a
        /// fallback thread that rereads the device after 1.5 seconds; receiveData tells the thread
        /// whether the listener already answered.
        /// </summary>
        private void GetTemperatrueValue(NormalViewControl btnTemper, string deviceKey)
        {
            // An unknown key returns early and leaves the row text as it was.
            var device = Shared.Common.LocalDevice.Current.GetDevice(deviceKey);
            if (device == null)
            {
                return;
            }

            btnTemper.Text = Language.StringByID(R.MyInternationalizationString.Getting);

            bool receiveData = false;
            // Removing the event first keeps one listener under this key however many times a
            // sensor is chosen; CloseFormBefore removes it again.
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("TemperatrueDevice");
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("TemperatrueDevice", ReceiveComandDiv.A设备属性上报, (report) =>
            {
                var reportKey = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(report);
                // Ignores reports for a device that is no longer linked (after switching sensors)
                // and reports for other clusters.
                if (this.cloneRoom.TemperatrueDevice != reportKey || btnTemper == null || report.DeviceStatusReport.CluterID != (int)ZigBee.Device.Cluster_ID.TemperatureMeasurement)
                {
                    return;
                }

                receiveData = true;
                var dealDevice = Shared.Common.LocalDevice.Current.GetDevice(reportKey);

                // Controls are changed on the main thread, while reports arrive through the
                // gateway callback.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    // The reading is taken from the device's currentTemperature field by
                    // reflection, so the device type must have a decimal field of that name.
                    var currentTemperatrue = (decimal)device.GetType().InvokeMember("currentTemperature", System.Reflection.BindingFlags.GetField, null, device, null);
                    // A zero value is written as "0.0℃" rather than the decimal's own text such as
                    // "0.00"; for example, 23.5M shows as "23.5℃".
                    if (currentTemperatrue == 0.00M)
                    {
                        btnTemper.Text = "0.0℃";
                        return;
                    }
                    else
                    {
                        btnTemper.Text = currentTemperatrue.ToString() + "℃";
                    }
                }, ShowErrorMode.NO);
            });
            // Asks the device to report; the reply is expected through the listener above.
            device.ReadAttri(ZigBee.Device.Cluster_ID.TemperatureMeasurement, ZigBee.Device.AttriButeId.Switch);

            // 如果网关没有返回数据，就自己读取数据
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // Gives the gateway 1.5 seconds to answer before falling back.
                System.Threading.Thread.Sleep(1500);
                // Refreshes the cached attribute list from a fresh read when one is returned;
                // otherwise the stored attributes are used.
                var readDevice = Shared.Common.LocalDevice.Current.ReadDeviceEpointDeviceInfo(device);
                if (readDevice != null)
                {
                    device.AttributeStatus.Clear();
                    device.AttributeStatus.AddRange(readDevice.AttributeStatus);
                    device.ReSave();
                }

                // Once the listener has shown a value, the fallback keeps only the refreshed
                // attributes and stops.
                if (receiveData)
                {
                    return;
                }

                // Takes the first attribute with this cluster and attribute ID, stores the
                // adjusted value on the device and shows it; later matches are not reached.
                foreach (var attribute in device.AttributeStatus)
                {
                    // 温度读取 
                    if (attribute.ClusterId == 0x0402 && attribute.AttributeId == 0x0000)
                    {
                        // 保存数据到本地
                        var temperatrue = Shared.Common.LocalDevice.Current.AdjustTemperatrueValue(attribute.AttributeData);
                        device.GetType().InvokeMember("currentTemperature", System.Reflection.BindingFlags.SetField, null, device, new object[] { temperatrue });
                        device.ReSave();
                        // 分发数据设备上报的
                        var creportDevice = new ZigBee.Device.CommonDevice
                        {
                            DeviceAddr = device.DeviceAddr,
                            DeviceEpoint = device.DeviceEpoint,
                        };
                        // The pushed report carries only address, endpoint and cluster ID, and
                        // goes out as an attribute report.
                        creportDevice.DeviceStatusReport.CluterID = (int)ZigBee.Device.Cluster_ID.TemperatureMeasurement;
                        RenvetoGatewayReceiveLogic.Current.DeviceReportPush(creportDevice, ReceiveComandDiv.A设备属性上报);

                        // 显示温度
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            // Uses the same zero formatting as the listener.
                            btnTemper.Text = temperatrue == 0.00M ? "0.0℃" : temperatrue.ToString() + "℃";
                        }, ShowErrorMode.YES);

                        break;
                    }
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 编辑湿度设备
        /// </summary>
        /// <param name="btnHumi"></param>
        private void ShowHumidityDevice(NormalViewControl btnHumi)
        {
            // 显示在界面上设备的数据
            var listDevice = new System.Collections.Generic.List<ZigBee.Device.CommonDevice>();
            // Candidates are temperature sensors whose SensorDiv is 2, fresh-air humidity sensors
            // and PM sensors.
            foreach (var device in Shared.Common.LocalDevice.Current.listAllDevice)
            {
                if (device is ZigBee.Device.TemperatureSensor && ((ZigBee.Device.TemperatureSensor)device).SensorDiv == 2)
                {
                    listDevice.Add(device);
                }
                else if (device.Type == ZigBee.Device.DeviceType.FreshAirHumiditySensor)
                {
                    // 湿度设备
                    listDevice.Add(device);
                }
                else if (device.Type == ZigBee.Device.DeviceType.PMSensor)
                {
                    // pm2.5 设备
                    listDevice.Add(device);
                }
            }

            var listSelected = new System.Collections.Generic.List<string> { this.cloneRoom.HumidityDevice };

            var selectDeivce = new SelectDeviceForm();
            selectDeivce.AddForm(listDevice, listSelected, true, true);

            // Same handling as the temperature picker: an empty list unlinks, otherwise the first
            // device is linked and read.
            selectDeivce.ActionSelectDevice += (list) =>
            {
                if (list.Count == 0)
                {
                    this.cloneRoom.HumidityDevice = string.Empty;
                    btnHumi.Text = Language.StringByID(R.MyInternationalizationString.uNothing);
                    return;
                }

                this.cloneRoom.HumidityDevice = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(list[0]);
                this.GetHumidityValue(btnHumi, this.cloneRoom.HumidityDevice);
            };
        }

        /// <summary>
        /// Humidity counterpart of GetTemperatrueValue with its own listener key, cluster and field
        /// name; the same 1.5-second fallback and receiveData flag apply.
        /// </summary>
        private void GetHumidityValue(NormalViewControl btnHumi, string deviceKey)
        {
            var device = Shared.Common.LocalDevice.Current.GetDevice(deviceKey);
            if (device == null)
            {
                return;
            }

            btnHumi.Text = Language.StringByID(R.MyInternationalizationString.Getting);
            bool receiveData = false;
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("HumidityDevice");
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("HumidityDevice", ReceiveComandDiv.A设备属性上报, (report) =>
            {
                var reportKey = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(report);
                if (this.cloneRoom.HumidityDevice != reportKey || btnHumi == null || report.DeviceStatusReport.CluterID != (int)ZigBee.Device.Cluster_ID.RelativeHumidityMeasurement)
                {
                    return;
                }

                receiveData = true;
                var dealDevice = Shared.Common.LocalDevice.Current.GetDevice(reportKey);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    // Here the field is read from the device looked up by the report's key.
                    var currentHumidity = (decimal)dealDevice.GetType().InvokeMember("currentHumidity", System.Reflection.BindingFlags.GetField, null, dealDevice, null);
                    if (currentHumidity == 0.00M)
                    {
                        btnHumi.Text = "0.0%";
                        return;
                    }
                    else
                    {
                        btnHumi.Text = currentHumidity.ToString() + "%";
                    }
                }, ShowErrorMode.NO);
            });
            device.ReadAttri(ZigBee.Device.Cluster_ID.RelativeHumidityMeasurement, ZigBee.Device.AttriButeId.Switch);

            // 如果网关没有返回数据，就自己读取数据
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                System.Threading.Thread.Sleep(1500);
                var readDevice = Shared.Common.LocalDevice.Current.ReadDeviceEpointDeviceInfo(device);
                if (readDevice != null)
                {
                    device.AttributeStatus.Clear();
                    device.AttributeStatus.AddRange(readDevice.AttributeStatus);
                    device.ReSave();
                }

                if (receiveData)
                {
                    return;
                }

                // The first matching attribute is converted, stored as currentHumidity, saved,
                // pushed and shown, as for temperature.
                foreach (var attribute in device.AttributeStatus)
                {
                    // 湿度读取 
                    if (attribute.ClusterId == 0x0405 && attribute.AttributeId == 0x0000)
                    {
                        // 保存数据到本地
                        var humidity = Shared.Common.LocalDevice.Current.AdjustHumidityValue(attribute.AttributeData);
                        device.GetType().InvokeMember("currentHumidity", System.Reflection.BindingFlags.SetField, null, device, new object[] { humidity });
                        device.ReSave();
                        // 分发数据设备上报的
                        var creportDevice = new ZigBee.Device.CommonDevice
                        {
                            DeviceAddr = device.DeviceAddr,
                            DeviceEpoint = device.DeviceEpoint,
                        };
                        creportDevice.DeviceStatusReport.CluterID = (int)ZigBee.Device.Cluster_ID.RelativeHumidityMeasurement;
                        RenvetoGatewayReceiveLogic.Current.DeviceReportPush(creportDevice, ReceiveComandDiv.A设备属性上报);

                        // 显示湿度
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            // Zero shows as "0.0%", other values as the decimal's text plus "%".
                            btnHumi.Text = humidity == 0.00M ? "0.0%" : humidity.ToString() + "%";
                        }, ShowErrorMode.YES);

                        break;
                    }
                }
            }, ShowErrorMode.YES);
        }

        #endregion

        #region 编辑图片

        /// <summary>
        /// 设置背景图片
        /// </summary>
        private void RoomPictrueSelect(ImageView imageContr)
        {
            // Same object as cloneRoom; the three menu handlers change its picture fields only
            // when a picture was actually chosen.
            var tempRoomIfno = this.cloneRoom;
            var bottomForm = new BottomMenuSelectForm();
            // The menu is sized for three entries, matching the three AddMenu calls below.
            bottomForm.AddForm(3);
            bottomForm.AddMenu(Language.StringByID(R.MyInternationalizationString.LocalPicture), () =>
            {
                // 本地预置（本地图片）
                var userPictrueForm = new SelectLocalRoomImageForm();
                userPictrueForm.AddForm();
                userPictrueForm.FinishSelectEvent = (imgPath) =>
                {
                    // An empty path means nothing was chosen; the flag and the room stay as they
                    // were.
                    if (string.IsNullOrEmpty(imgPath))
                    {
                        return;
                    }

                    this.changedRoomPic = true;
                    tempRoomIfno.BackgroundImageType = 0;
                    tempRoomIfno.BackgroundImage = imgPath;
                    // The stored BackgroundImage keeps the path as chosen; only the preview reads
                    // the file through its resolved path.
                    imgPath = Shared.IO.FileUtils.GetImageFilePath(imgPath);
                    imageContr.ImageBytes = Shared.IO.FileUtils.ReadFile(imgPath);
                };
            }, true);

            bottomForm.AddMenu(Language.StringByID(R.MyInternationalizationString.Photograph), () =>
            {
                // 照相选择图片
                CropImage.TakePicture((imagePath) =>
                {
                    if (string.IsNullOrEmpty(imagePath))
                    {
                        return;
                    }

                    this.changedRoomPic = true;
                    // Type 1 marks a photo; BackgroundImage stays unset until the save handler
                    // writes the bytes to a new file.
                    tempRoomIfno.BackgroundImageType = 1;
                    imageContr.ImageBytes = Shared.IO.FileUtils.ReadFile(imagePath);
                    // The temporary photo file is deleted once its bytes are in the preview, so
                    // until saving the picture lives only in the control.
                    System.IO.File.Delete(imagePath);
                }, "RenvetoPic", 2, 1, 200);
            }, true);

            bottomForm.AddMenu(Language.StringByID(R.MyInternationalizationString.MyAblums), () =>
            {
                // 打开相册选择图片
                CropImage.SelectPicture((imagePath) =>
                {
                    if (string.IsNullOrEmpty(imagePath))
                    {
                        return;
                    }

                    this.changedRoomPic = true;
                    // Type 2 marks an album picture, handled like a photo from here on.
                    tempRoomIfno.BackgroundImageType = 2;
                    imageContr.ImageBytes = Shared.IO.FileUtils.ReadFile(imagePath);
                    System.IO.File.Delete(imagePath);
                }, "RenvetoPic", 2, 1, 200);
            }, true);
        }

        #endregion

        #region 界面数据的处理

        public override void CloseFormBefore()
        {
            // Clearing the event and both gateway listeners stops late sensor reports from
            // updating controls of a closed form.
            this.FinishEditorEvent = null;
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("TemperatrueDevice");
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("HumidityDevice");
            base.CloseFormBefore();
        }

        /// <summary>
        /// 检查保存的时候数据的合法性 
        /// </summary>
        /// <returns></returns>
        private bool CheckCanSaveRoom()
        {
            // An empty name stops saving with the "please input room name" message.
            if (this.cloneRoom.Name == string.Empty)
            {
                this.ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uPleaseInputRoomName));
                return false;
            }

            // A room without a floor must have a name unique among all rooms; a room with a floor
            // only within that floor's rooms. The room's own ID is excluded, so keeping the same
            // name passes. Example: a second "Kitchen" on the same floor fails, while on another
            // floor it passes.
            if (string.IsNullOrEmpty(this.cloneRoom.FloorId))
            {
                // 如果是虚拟配房，判断配房名称是否重复
                var repeatRoom = RenvetoRoomLogic.Current.GetAllListRooms().Find((obj) => { return obj.Name == this.cloneRoom.Name && obj.Id != this.cloneRoom.Id; });
                if (repeatRoom != null)
                {
                    this.ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.HadSameRoom));
                    return false;
                }
            }
            else
            {
                // 如果是现实配房，判断配房名称是否重复
                var listFloor = RenvetoRoomLogic.Current.GetFloorSortRoom(this.cloneRoom.FloorId, true);
                var repeatRoom = listFloor.Find((obj) => { return obj.Name == this.cloneRoom.Name && obj.Id != this.cloneRoom.Id; });
                if (repeatRoom != null)
                {
                    this.ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.HadSameRoom));
                    return false;
                }
            }

            return true;
        }
        #endregion
    }
}
