/*
 * Builds and runs the screen for creating a room: a picture that can be replaced, a name input, a
 * floor row, rows for choosing temperature and humidity sensors, and a save button. ShowForm
 * stores the default floor key and builds the UI. InitMiddleFrame creates the shared newRoom
 * object, and the picture, floor and sensor pickers write their choices into it or into floorKeys.
 * On save the name is checked and, for camera or album pictures, the image bytes are written to a
 * file; then the room is added, FinishEditorEvent fires and the form closes. Sensor readings come
 * from a gateway report listener registered under a fixed name, with a polling fallback;
 * CloseFormBefore removes both listeners.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using Shared.Common;
using Shared.IO;
using Shared.Phone.UserView;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.Residence
{
    public class AddNewRoomForm : EditorCommonForm
    {
        /// <summary>
        /// Invoked on save after the room has been added and before CloseForm. CloseFormBefore sets
        /// it to null, so handlers attached by the caller do not outlive the form.
        /// </summary>
        public System.Action FinishEditorEvent;
        /// <summary>
        /// Key of the floor the room belongs to; empty means no floor. It decides whether the floor
        /// row is shown and which room list the duplicate-name check searches, and ShowSelectFloor
        /// can change it after the form is built.
        /// </summary>
        private string floorKeys = String.Empty;
        private FrameListControl listview;
        /// <summary>
        /// The room being created. InitMiddleFrame creates it, the picture and sensor pickers fill
        /// it in, and the save handler completes it and passes it to AddRoom.
        /// </summary>
        private Room newRoom;

        /// <summary>
        /// 添加房间
        /// </summary>
        /// <param name="i_floorKeys">默认楼层</param>
        public void ShowForm(string i_floorKeys)
        {
            // This must be set before InitMiddleFrame, because AddAllMenuRow reads it to decide
            // whether to add the floor row and newRoom.FloorId is copied from it.
            floorKeys = i_floorKeys;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uCreatRoom));
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            // Clearing the body first means calling ShowForm again rebuilds the content rather
            // than stacking a second copy.
            this.ClearBodyFrame();
            VerticalFrameControl middleFrameTable = new VerticalFrameControl(0);
            middleFrameTable.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(middleFrameTable);

            //背景图片
            FrameLayout bottomTableSpace = new FrameLayout();
            bottomTableSpace.Height = Application.GetRealHeight(750);
            bottomTableSpace.Y = Application.GetRealHeight(196);
            bottomTableSpace.BackgroundColor = UserCenterColor.Current.White;
            bottomTableSpace.SetCornerWithSameRadius(Application.GetRealHeight(58),
                RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            middleFrameTable.frameTable.AddChidren(bottomTableSpace);

            // The shadow image is slightly larger than the 824x549 room picture drawn over it, and
            // its Bottom is used later to size the list below.
            PicViewControl roomIcon = new PicViewControl(853, 593);
            roomIcon.Y = Application.GetRealHeight(58);
            roomIcon.Gravity = Gravity.CenterHorizontal;
            roomIcon.UnSelectedImagePath = "Room/RoomShadow.png";
            middleFrameTable.frameTable.AddChidren(roomIcon);

            ImageView btnPic = new ImageView();
            btnPic.Y = Application.GetRealHeight(60);
            btnPic.Width = GetPictrueRealSize(824);
            btnPic.Height = GetPictrueRealSize(549);
            btnPic.Radius = (uint)Application.GetRealHeight(17);
            btnPic.Gravity = Gravity.CenterHorizontal;
            btnPic.ImagePath = "RoomIcon/0.jpg";
            middleFrameTable.frameTable.AddChidren(btnPic);

            // A tinted layer with the same size, position and corner radius as the picture lies
            // over it and takes the tap. Tapping it opens the menu that replaces the picture in
            // btnPic.
            FrameLayout btnModify = new FrameLayout();
            btnModify.Width = btnPic.Width;
            btnModify.Height = btnPic.Height;
            btnModify.Y = btnPic.Y;
            btnModify.Gravity = Gravity.CenterHorizontal;
            btnModify.Radius = (uint)Application.GetRealHeight(17);
            btnModify.BackgroundColor = UserCenterColor.Current.PictrueZhezhaoColor;
            middleFrameTable.frameTable.AddChidren(btnModify);
            btnModify.MouseUpEventHandler += (object sender, MouseEventArgs e) => {
                RoomPictrueSelect(btnPic);
            };

            // The room starts with the default picture path. BackgroundImage changes only if a
            // local picture is chosen; camera and album pictures are turned into a file name on
            // save.
            newRoom = new Room();
            newRoom.FloorId = floorKeys;
            newRoom.BackgroundImage = btnPic.ImagePath;

            //table控件
            InformationEditorControl tableContr = new InformationEditorControl();
            // The list gets the body height minus the bottom of the room picture, so it fills the
            // space under the picture.
            listview = tableContr.InitControl(middleFrameTable.frameTable, Language.StringByID(R.MyInternationalizationString.uInfoEditor),
                this.bodyFrameLayout.Height - roomIcon.Bottom, false);
            AddAllMenuRow(tableContr, btnPic);
        }

        private void AddAllMenuRow(InformationEditorControl tableContr, ImageView btnPic)
        {
            //房间名称
            FrameCaptionInputControl txtRoomName = new FrameCaptionInputControl(Language.StringByID(R.MyInternationalizationString.uRoomName), String.Empty,
                listview.rowSpace / 2);
            txtRoomName.txtInput.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputRoomName);
            // Limits the room name input through MaxByte = 48; empty input is rejected later by
            // CheckCanSaveRoom.
            txtRoomName.txtInput.MaxByte = 48;
            listview.AddChidren(txtRoomName);
            txtRoomName.InitControl();
            txtRoomName.AddBottomLine();

            //楼层
            if (floorKeys != string.Empty)
            {
                // The FloorDics indexer requires floorKeys to be a key of that dictionary; a
                // missing key throws and the row is not built.
                FrameCaptionViewControl btnBelone = new FrameCaptionViewControl(Language.StringByID(R.MyInternationalizationString.uBelongeFloor),
                    Shared.Common.Config.Instance.Home.FloorDics[floorKeys],
                    listview.rowSpace / 2);
                listview.AddChidren(btnBelone);
                btnBelone.InitControl();
                btnBelone.AddRightArrow();
                btnBelone.AddBottomLine();

                btnBelone.ButtonClickEvent += (object sender, MouseEventArgs e) =>
                {
                    ShowSelectFloor(btnBelone);
                };
            }

            //时间温湿度选择
            FrameRowControl rowTempbler = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(rowTempbler);
            rowTempbler.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uTemperature), 600, true);
            rowTempbler.AddRightArrow();
            // The right-hand text view is passed to the picker handler so that the selected
            // sensor's reading can be written into it.
            NormalViewControl btnTemper = rowTempbler.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uNothing), 300, true);
            rowTempbler.AddBottomLine();
            rowTempbler.ButtonClickEvent += (object sender, MouseEventArgs e) => {
                ShowTemperatrueDevice(btnTemper);
            };

            FrameRowControl rowHumbler = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(rowHumbler);
            rowHumbler.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uHumidity), 600, true);
            rowHumbler.AddRightArrow();
            NormalViewControl btnHumi = rowHumbler.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uNothing), 300, true);
            rowHumbler.AddBottomLine();
            rowHumbler.ButtonClickEvent += (sender, e) => {
                ShowHumidityDevice(btnHumi);
            };

            // FinishInitControl is called only after every row has been added to listview.
            tableContr.FinishInitControl();
            tableContr = null;

            //确定按钮
            BottomClickButton btnSave = new BottomClickButton(907);
            btnSave.TextID = R.MyInternationalizationString.uSave;
            this.bodyFrameLayout.AddChidren(btnSave);
            // Everything the user chose lives in newRoom, floorKeys and btnPic until this handler
            // runs; nothing is stored before it.
            btnSave.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                // The name is read from the input at save time, so any edit made before pressing
                // save is included.
                newRoom.Name = txtRoomName.Text;
                if (CheckCanSaveRoom() == false) return;

                // Types 1 (camera) and 2 (album) exist only as bytes in btnPic because their
                // temporary files were deleted. They are written under Config.Instance.FullPath
                // with a name that has second precision, and the room stores only that file name.
                // Type 0 keeps the path set by the local picture picker.
                if (newRoom.BackgroundImageType == 1 || newRoom.BackgroundImageType == 2)
                {
                    string fileName = "RoomIcon_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".png";
                    string abspath = Path.Combine(Config.Instance.FullPath, fileName);
                    FileUtils.WriteFileByBytes(abspath, btnPic.ImageBytes);
                    newRoom.BackgroundImage = fileName;

                    // Registers the new image file with the auto-backup logic so it is backed up
                    // together with the room data.
                    RenvetoAutoBackupLogic.AddOrEditorFile(fileName);
                }
                // The floor is assigned again here because ShowSelectFloor may have changed
                // floorKeys after newRoom was created.
                newRoom.FloorId = floorKeys;
                // The flag is raised before the room is added, so the user page redraws its forms
                // with the new room included.
                UserPage.Instance.RefreshAllForm = true;
                RenvetoRoomLogic.Current.AddRoom(newRoom);
                FinishEditorEvent?.Invoke();
                CloseForm();
            };
        }

        //显示选择楼层
        private void ShowSelectFloor(FrameCaptionViewControl control)
        {
            // The floor dictionary is split into two parallel lists in enumeration order, keys and
            // names. The index of the current floor preselects the picker. For example, with keys
            // A, B, C and floorKeys B, index is 1, and choosing position 2 sets floorKeys to C and
            // the label to C's name. If the current key is not found, index stays 0.
            Dictionary<string, string> floorSort = RenvetoRoomLogic.Current.GetFloorSortList();
            List<string> listKeys = new List<string>();
            List<string> listName = new List<string>();
            int index = 0;
            foreach (string key in floorSort.Keys)
            {
                listKeys.Add(key);
                listName.Add(floorSort[key]);

                if(key == floorKeys)
                {
                    index = listKeys.Count - 1;
                }
            }

            // The callback updates only the label and floorKeys; newRoom.FloorId takes the value
            // at save time.
            PickerView.Show(listName, (value) =>
            {
                control.txtView.Text = listName[value];
                floorKeys = listKeys[value];
            }, index, Language.StringByID(R.MyInternationalizationString.uBelongeFloor), Language.StringByID(R.MyInternationalizationString.uFinish), Language.StringByID(R.MyInternationalizationString.uCancel));
        }

        //显示温度设备
        private void ShowTemperatrueDevice(NormalViewControl btnTemper)
        {
            // Candidate devices are TemperatureSensor instances with SensorDiv 1, plus any device
            // of type PMSensor.
            List<CommonDevice> listTemperatrue = new List<CommonDevice>();
            foreach (CommonDevice device in LocalDevice.Current.listAllDevice)
            {
                if(device is TemperatureSensor && (device as TemperatureSensor).SensorDiv == 1)
                {
                    listTemperatrue.Add(device);
                }
                else if(device.Type == DeviceType.PMSensor)
                {
                    listTemperatrue.Add(device);
                }
            }

            // The current selection is passed so it shows as checked. When no sensor has been
            // chosen, this list holds that empty or null value rather than being empty.
            var listSelect = new List<string>() { newRoom.TemperatrueDevice };
            SelectDeviceForm form = new SelectDeviceForm();
            form.AddForm(listTemperatrue, listSelect, true, true);
            // An empty result clears the choice and the label. Otherwise only the first selected
            // device is used, and its main key is stored and then read.
            form.ActionSelectDevice += (list) =>
            {
                //选择了主键,没有选择执行else
                if (list.Count == 0)
                {
                    newRoom.TemperatrueDevice = String.Empty;
                    btnTemper.Text = Language.StringByID(R.MyInternationalizationString.uNothing);
                }
                else
                {
                    newRoom.TemperatrueDevice = LocalDevice.Current.GetDeviceMainKeys(list[0]);
                    GetTemperatrueValue(btnTemper, newRoom.TemperatrueDevice);
                }
            };
        }

        //获取温度值
        private void GetTemperatrueValue(NormalViewControl btnTemper, string deviceKey)
        {
            //根据主键获取设备
            var device = LocalDevice.Current.GetDevice(deviceKey);
            if (device == null)
            {
                return;
            }
            btnTemper.Text = Language.StringByID(R.MyInternationalizationString.Getting);
            bool receiveData = false;
            // Removing before adding keeps a single listener named "TemperatrueDevice". Choosing
            // another sensor replaces the listener registered for the earlier one.
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("TemperatrueDevice");
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("TemperatrueDevice", ReceiveComandDiv.A设备属性上报, (CommonDevice report) =>
            {
                string keys = LocalDevice.Current.GetDeviceMainKeys(report);
                // Reports from any device other than the one currently chosen are ignored,
                // including a sensor that was chosen earlier and then replaced.
                if (newRoom.TemperatrueDevice != keys)
                {
                    return;
                }
                if (btnTemper != null)
                {
                    //判断相应簇
                    if (report.DeviceStatusReport.CluterID != (ushort)Cluster_ID.TemperatureMeasurement)
                    {
                        return;
                    }
                    receiveData = true;
                    //在主线程刷新
                    RenvetoThreadLogic.Current.RunMain(() => {
                        // The value is not taken from the report. It is read from the
                        // currentTemperature field of the captured device object by reflection on
                        // its runtime type.
                        decimal temperatrue = (decimal)device.GetType().InvokeMember("currentTemperature", System.Reflection.BindingFlags.GetField, null, device, null);
                        // A zero value is written as "0.0℃" so it keeps one decimal place; other
                        // values use the decimal's own ToString.
                        if (temperatrue == 0)
                        {
                            btnTemper.Text = "0.0℃";
                        }
                        else
                        {
                            btnTemper.Text = temperatrue.ToString() + "℃";
                        }
                    }, ShowErrorMode.NO);
                }
            });
            // Asks the device for the attribute; an answer that arrives as a report goes through
            // the listener above.
            device.ReadAttri(Cluster_ID.TemperatureMeasurement, AttriButeId.Switch);
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                Thread.Sleep(1500);
                var dataInfo = LocalDevice.Current.ReadDeviceEpointDeviceInfo(device);
                if (dataInfo != null)
                {
                    device.AttributeStatus.Clear();
                    device.AttributeStatus.AddRange(dataInfo.AttributeStatus);
                    device.ReSave();
                }
                // A live report has already updated the label, so the stored value is not shown
                // over it.
                if (receiveData == true)
                {
                    return;
                }
                foreach (var item in device.AttributeStatus)
                {
                    // Attribute 0 of the temperature measurement cluster holds the measured value
                    // in ZigBee. Only the first match is used, because of the break below.
                    if (item.ClusterId == (ushort)Cluster_ID.TemperatureMeasurement && item.AttributeId == 0)
                    {
                        // AdjustTemperatrueValue turns the raw attribute data into the decimal
                        // that is stored and displayed.
                        decimal temperatrue = LocalDevice.Current.AdjustTemperatrueValue(item.AttributeData);
                        // The value is written into the same field the listener reads, so later
                        // reflection reads return it.
                        device.GetType().InvokeMember("currentTemperature", System.Reflection.BindingFlags.SetField, null, device, new object[] { temperatrue });
                        device.ReSave();

                        // A bare report with the device's address, endpoint and cluster is pushed
                        // through the gateway receive path, so registered attribute listeners are
                        // told of the new value as if the gateway had sent it.
                        CommonDevice report = new CommonDevice() { DeviceAddr = device.DeviceAddr, DeviceEpoint = device.DeviceEpoint };
                        report.DeviceStatusReport.CluterID = (ushort)Cluster_ID.TemperatureMeasurement;
                        RenvetoGatewayReceiveLogic.Current.DeviceReportPush(report, ReceiveComandDiv.A设备属性上报);

                        //在主线程刷新
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            btnTemper.Text = temperatrue == 0 ? "0.0℃" : temperatrue.ToString() + "℃";
                        }, ShowErrorMode.YES);
                        break;
                    }
                }
            }, ShowErrorMode.YES);
        }

        //显示湿度设备
        private void ShowHumidityDevice(NormalViewControl btnHumi)
        {
            // Humidity candidates are TemperatureSensor instances with SensorDiv 2, plus devices
            // of type FreshAirHumiditySensor or PMSensor; the same PM sensor can therefore serve
            // both rows.
            List<CommonDevice> listHumbler = new List<CommonDevice>();
            foreach (CommonDevice device in LocalDevice.Current.listAllDevice)
            {
                if (device is TemperatureSensor && (device as TemperatureSensor).SensorDiv == 2)
                {
                    listHumbler.Add(device);
                }
                else if(device.Type == DeviceType.FreshAirHumiditySensor)
                {
                    listHumbler.Add(device);
                }
                else if(device.Type == DeviceType.PMSensor)
                {
                    listHumbler.Add(device);
                }
            }

            var listSelect = new List<string>() { newRoom.HumidityDevice };
            SelectDeviceForm form = new SelectDeviceForm();
            form.AddForm(listHumbler, listSelect, true, true);
            // Works like the temperature picker: an empty result clears the choice, otherwise the
            // first device's main key is stored and read.
            form.ActionSelectDevice += (list) =>
            {
                //选择了主键,没有选择执行else
                if (list.Count == 0)
                {
                    newRoom.HumidityDevice = String.Empty;
                    btnHumi.Text = Language.StringByID(R.MyInternationalizationString.uNothing);
                }
                else
                {
                    newRoom.HumidityDevice = LocalDevice.Current.GetDeviceMainKeys(list[0]);
                    GetHumidityValue(btnHumi, newRoom.HumidityDevice);
                }
            };
        }

        //获取湿度值
        private void GetHumidityValue(NormalViewControl btnHumi, string deviceKey)
        {
            //根据主键获取设备
            var device = LocalDevice.Current.GetDevice(deviceKey);
            if (device == null)
            {
                return;
            }
            btnHumi.Text = Language.StringByID(R.MyInternationalizationString.Getting);
            bool receiveData = false;
            // The listener is registered under its own name, "HumidityDevice", so replacing it
            // does not affect the temperature listener.
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("HumidityDevice");
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("HumidityDevice", ReceiveComandDiv.A设备属性上报, (CommonDevice report) =>
            {
                string keys = LocalDevice.Current.GetDeviceMainKeys(report);
                if (newRoom.HumidityDevice != keys)
                {
                    return;
                }
                 if (btnHumi != null)
                {
                    //判断相应簇
                    if (report.DeviceStatusReport.CluterID != (ushort)Cluster_ID.RelativeHumidityMeasurement)
                    {
                        return;
                    }
                    // Setting the flag makes the fallback thread skip its own display once it
                    // wakes.
                    receiveData = true;
                    //在主线程刷新
                    RenvetoThreadLogic.Current.RunMain(() => {

                        decimal humidity = (decimal)device.GetType().InvokeMember("currentHumidity", System.Reflection.BindingFlags.GetField, null, device, null);
                        if (humidity == 0)
                        {
                            btnHumi.Text = "0.0%";
                        }
                        else
                        {
                            btnHumi.Text = humidity.ToString() + "%";
                        }
                    }, ShowErrorMode.NO);
                }
            });
            device.ReadAttri(Cluster_ID.RelativeHumidityMeasurement, AttriButeId.Switch);
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                Thread.Sleep(1500);
                var dataInfo = LocalDevice.Current.ReadDeviceEpointDeviceInfo(device);
                if (dataInfo != null)
                {
                    device.AttributeStatus.Clear();
                    device.AttributeStatus.AddRange(dataInfo.AttributeStatus);
                    device.ReSave();
                }
                // A report received within the 1.5 s wait takes priority over the stored
                // attributes.
                if (receiveData == true)
                {
                    return;
                }
                foreach (var item in device.AttributeStatus)
                {
                    if (item.ClusterId == (ushort)Cluster_ID.RelativeHumidityMeasurement && item.AttributeId == 0)
                    {
                        decimal humidity = LocalDevice.Current.AdjustHumidityValue(item.AttributeData);
                        device.GetType().InvokeMember("currentHumidity", System.Reflection.BindingFlags.SetField, null, device, new object[] { humidity });
                        device.ReSave();

                        CommonDevice report = new CommonDevice() { DeviceAddr = device.DeviceAddr, DeviceEpoint = device.DeviceEpoint };
                        report.DeviceStatusReport.CluterID = (ushort)Cluster_ID.RelativeHumidityMeasurement;
                        // Pushed with the humidity cluster ID, so listeners filtering for humidity
                        // accept it.
                        RenvetoGatewayReceiveLogic.Current.DeviceReportPush(report, ReceiveComandDiv.A设备属性上报);
                        //在主线程刷新
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            btnHumi.Text = humidity == 0 ? "0.0%" : humidity.ToString() + "%";
                        }, ShowErrorMode.YES);
                        break;
                    }
                }
            }, ShowErrorMode.YES);
        }

        //房间图标更改
        private void RoomPictrueSelect(ImageView imageContr)
        {
            // A bottom menu with three entries: a built-in picture, a camera photo, or a photo
            // from the album.
            BottomMenuSelectForm bottomForm = new BottomMenuSelectForm();
            bottomForm.AddForm(3);
            bottomForm.AddMenu(Language.StringByID(R.MyInternationalizationString.LocalPicture), () => {
                SelectLocalRoomImageForm pictriueForm = new SelectLocalRoomImageForm();
                pictriueForm.AddForm();
                pictriueForm.FinishSelectEvent = (imgPath) =>
                {
                    if (string.IsNullOrEmpty(imgPath))
                    {
                        return;
                    }
                    // Type 0 stores the chosen picture path itself. The bytes are loaded only to
                    // show a preview, and the save handler keeps this path rather than writing a
                    // file.
                    newRoom.BackgroundImageType = 0;
                    newRoom.BackgroundImage = imgPath;

                    imgPath = FileUtils.GetImageFilePath(imgPath);
                    imageContr.ImageBytes = FileUtils.ReadFile(imgPath);
                };
            }, true);
            bottomForm.AddMenu(Language.StringByID(R.MyInternationalizationString.Photograph), () => {
                CropImage.TakePicture(imagePath =>
                {
                    if (string.IsNullOrEmpty(imagePath))
                    {
                        return;
                    }
                    //设置本地背景
                    newRoom.BackgroundImageType = 1;
                    imageContr.ImageBytes = FileUtils.ReadFile(imagePath);
                    File.Delete(imagePath);
                }, "RenvetoPic" , 2, 1, 200);
            }, true);
            bottomForm.AddMenu(Language.StringByID(R.MyInternationalizationString.MyAblums), () => {
                CropImage.SelectPicture(imagePath =>
                {
                    if (string.IsNullOrEmpty(imagePath))
                    {
                        return;
                    }
                    // Type 2 is handled the same way as type 1 on save: the album image exists
                    // only as bytes in imageContr once the temporary file is deleted.
                    newRoom.BackgroundImageType = 2;
                    imageContr.ImageBytes = FileUtils.ReadFile(imagePath);
                    File.Delete(imagePath);
                }, "RenvetoPic", 2, 1, 200);
            }, true);
        }

        /// <summary>
        /// 窗体被关闭前调用方法
        /// </summary>
		public override void CloseFormBefore()
        {
            // Clears the caller's handler and removes both gateway listeners, so later reports no
            // longer reach this closed form's labels.
            FinishEditorEvent = null;
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("TemperatrueDevice");
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("HumidityDevice");
            base.CloseFormBefore();
        }

        /// <summary>
        /// Rejects an empty name. Otherwise it looks for another room with the same name and a
        /// different Id, searching every room when no floor is set and only the rooms of the chosen
        /// floor otherwise. The same name on a different floor is therefore allowed.
        /// </summary>
        private bool CheckCanSaveRoom()
        {
            //判断不能保存的情况
            if (newRoom.Name == String.Empty)
            {
                ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uPleaseInputRoomName));
                return false;
            }
            //检验是否重名
            if (string.IsNullOrEmpty(floorKeys))
            {
                // With no floor, every room counts, so the name must be unique across all rooms.
                List<Room> listRoom = RenvetoRoomLogic.Current.GetAllListRooms();
                if (listRoom.Find((obj) => { return obj.Name == newRoom.Name && obj.Id != newRoom.Id; }) != null)
                {
                    ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uRoomNameIsExist));
                    return false;
                }
            }
            else
            {
                // Uses floorKeys as it stands at save time, so a floor picked in ShowSelectFloor
                // is the one checked.
                List<Room> listRoom = RenvetoRoomLogic.Current.GetFloorSortRoom(floorKeys, true);
                if (listRoom.Find((obj) => { return obj.Name == newRoom.Name && obj.Id != newRoom.Id; }) != null)
                {
                    ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uRoomNameIsExist));
                    return false;
                }
            }

            return true;
        }
    }
}
