/*
 * Shows the screen that appears after a device joins: it collects every device object that shares
 * the MAC, or a single OTA placeholder when none is found, and lets the user rename it and pick a
 * room. ShowForm first builds the UI with InitMiddleFrame, which calls InitFrameTable to create
 * listview before any row is added. It then names unnamed endpoints, syncs a door lock's clock and
 * removes the devices from room and favourite data. The name field, the two exit buttons and
 * CloseFormBefore share saveDefultName to decide whether the default MAC name still has to be
 * written when the form closes.
 */
using Android.Content;
using System;
using System.Collections.Generic;
using Android.OS;

namespace Shared.Phone.UserCenter.Device
{
    /// <summary>
    /// 添加设备成功的窗口
    /// </summary>
    public class DeviceAddSuccessForm : EditorCommonForm
    {
        /// <summary>
        /// Holds the default MAC name until a rename succeeds or the user leaves through Finish or
        /// the more-settings link. If it is still set, CloseFormBefore writes it silently.
        /// </summary>
        string saveDefultName = string.Empty;

        /// <summary>
        /// Every device object for the MAC. Name, address, door-lock checks and the device list
        /// refresh use only element 0.
        /// </summary>
        List<ZigBee.Device.CommonDevice> listNewDevice;
        public void ShowForm(string deviceMac)
        {
            //获取设备
            listNewDevice = Shared.Common.LocalDevice.Current.GetDevicesByMac(deviceMac, true);

            // Once the OTA device is added the list has one entry, so later listNewDevice[0]
            // accesses have an element.
            if (listNewDevice.Count == 0)
            {
                //OTA设备
                listNewDevice.Add(Shared.Common.LocalDevice.Current.GetOTADevice(deviceMac, 200));
            }

            //刷新一次房间
            Phone.UserView.UserPage.Instance.RefreshAllForm = true;

            //设置标题
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));

            //中间
            InitMiddleFrame();

            //设置名字
            SetAllEpointName();

            //校准时间
            SetDoorTime();

            //清除设备在房间中的数据
            ClearDeviceFromRoom();

            //关闭房间未分配的窗口
            MainPage.LeftListRoomViewFrom.Instance?.CloseUnallocatedRoomForm();
        }

        /// <summary>
        /// Created in InitFrameTable, which InitMiddleFrame must call before adding rows.
        /// </summary>
        VerticalListControl listview;
        /// <summary>
        /// Kept as a field so both exit buttons can fire its FinishInputEvent before closing.
        /// </summary>
        FrameCaptionInputControl btnNote;
        void InitMiddleFrame()
        {
            //初始化中间
            ClearBodyFrame();

            //初始化表格内容
            InitFrameTable();

            //设备图片
            FrameLayout IPic = new FrameLayout();
            IPic.Width = Shared.Application.GetRealWidth(855);
            IPic.Height = Shared.Application.GetRealHeight(570);
            IPic.Gravity = Gravity.CenterHorizontal;
            IPic.Y = Shared.Application.GetRealHeight(58);
            bodyFrameLayout.AddChidren(IPic);

            string deviceIconPath = Shared.Common.LocalDevice.Current.GetRealDeviceIcon(listNewDevice);
            string path = Shared.IO.FileUtils.GetImageFilePath(deviceIconPath);
            // The bitmap is decoded only to read its pixel size for PicViewControl. The control
            // shows the image from UnSelectedImagePath.
            var bitmap = Android.Graphics.BitmapFactory.DecodeFile(path);
            PicViewControl picControle = new PicViewControl(bitmap.Width,bitmap.Height,true);
            //控件会自动回收图
            bitmap.Dispose();
            bitmap = null;

            picControle.Gravity = Gravity.Center;
            picControle.UnSelectedImagePath = deviceIconPath;
            IPic.AddChidren(picControle);

            //输入名字
            string deviceMac = Shared.Common.LocalDevice.Current.GetDeviceMacName(listNewDevice[0]);
            saveDefultName = deviceMac;

            string Caption = Shared.Language.StringByID(R.MyInternationalizationString.uDeviceNote);
            string Text = Shared.Common.LocalDevice.Current.GetDeviceMacName(listNewDevice[0]);
            btnNote = new FrameCaptionInputControl(Caption, Text, listview.rowSpace / 2);
            // Limits the name by byte length, not character count.
            btnNote.txtInput.MaxByte = 48;
            listview.AddChidren(btnNote);
            btnNote.InitControl();

            btnNote.AddBottomLine();

            //设置输入完成之后的事件
            btnNote.txtInput.FinishInputEvent += () =>
            {
                // Clearing the field restores the default name on screen without calling
                // DeviceReName, so saveDefultName is left unchanged.
                if (btnNote.Text.Trim() == string.Empty)
                {
                    //使用默认
                    btnNote.Text = Shared.Common.LocalDevice.Current.GetDeviceMacName(listNewDevice[0]);
                    return;
                }
                DeviceReName(btnNote.Text.Trim());
            };

            //设备类型
            Caption = Language.StringByID(R.MyInternationalizationString.uDeviceType);//"设备类型"
            Text = Shared.Common.LocalDevice.Current.GetDeviceObjectText(listNewDevice, true);
            
            var contDevice = new FrameCaptionViewControl(Caption, Text, listview.rowSpace / 2);
            contDevice.UseClickStatu = false;
            listview.AddChidren(contDevice);
            
            //初始化控件内容
            contDevice.InitControl();
            contDevice.AddBottomLine();

            //创建房间分配控件
            var contRoom = new BelongAreaControl(listview.rowSpace / 2);
            listview.AddChidren(contRoom);

            //初始化房间
            contRoom.InitControl(Language.StringByID(R.MyInternationalizationString.uInstallationLocation), listNewDevice);
            contRoom.AddBottomLine();

            //操作保存
            List<string> listCheck = new List<string>();
            // listCheck records keys of devices that had no room when this form first placed them.
            // Example: A and B have no room; picking R1 adds both keys and moves them; picking R2
            // then moves both again because their keys are listed. A device that already had a
            // room before its first selection is never moved. An empty choice resets listCheck and
            // removes every device from its room.
            contRoom.SelectRoomEvent += (roomKeys) =>
            {
                if (roomKeys == string.Empty)
                {
                    listCheck = new List<string>();
                }
                //修改设备的房间，分区
                foreach (var d in listNewDevice)
                {
                    // OTA placeholders are not room members and are skipped.
                    if (d is ZigBee.Device.OTADevice)
                        continue;

                    if (roomKeys == string.Empty)
                    {
                        RenvetoRoomLogic.Current.ChangedRoom(d, string.Empty, true);
                    }
                    else
                    {
                        //查看是否有房间，有的话，就跳过
                        var oldRoom = RenvetoRoomLogic.Current.GetRoomByDevice(d);
                        var key = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(d);
                        if (oldRoom == null)
                        {
                            listCheck.Add(key);
                            RenvetoRoomLogic.Current.ChangedRoom(d, roomKeys, true);
                        }
                        else
                        {
                            if (listCheck.Contains(key))
                            {
                                RenvetoRoomLogic.Current.ChangedRoom(d, roomKeys, true);
                            }
                        }
                    }
                }
                //修改rf/irda的房间
                RenvetoRoomLogic.Current.SaveRealDeviceRoomId(listNewDevice, roomKeys, true);
            };

            //智能家居名单
            NormalViewControl btnMyDevice = new NormalViewControl(bodyFrameLayout.Width, Shared.Application.GetRealHeight(49), false);
            btnMyDevice.Y = Shared.Application.GetRealHeight(1388);
            btnMyDevice.TextSize = 12;
            btnMyDevice.TextAlignment = TextAlignment.Center;
            btnMyDevice.TextColor = UserCenterColor.Current.TextOrangeColor;
            btnMyDevice.Text = Shared.Language.StringByID(R.MyInternationalizationString.uMoreSettion);//"设备列表"
            // saveDefultName is cleared before firing FinishInputEvent, so the typed name is
            // committed and CloseFormBefore does not then overwrite it with the default.
            btnMyDevice.ButtonClickEvent += (btn, e) =>
            {
                saveDefultName = string.Empty;
                btnNote.txtInput.FinishInputEvent();
                CloseForm();
                //查看智能家居名单、等。。。
                DeviceMacInfoEditorForm form = new DeviceMacInfoEditorForm();
                form.AddForm(listNewDevice[0].DeviceAddr);
            };
            bodyFrameLayout.AddChidren(btnMyDevice);

            //添加一个线条
            int w = btnMyDevice.GetRealWidthByText();
            // The underline is as wide as the link text and sits 8 units above the text's bottom
            // edge.
            NormalViewControl bottomLine = new NormalViewControl(w
                , ControlCommonResourse.BottomLineHeight, false);
            bottomLine.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
            bottomLine.Gravity = Gravity.CenterHorizontal;
            bottomLine.Y = btnMyDevice.Bottom - Shared.Application.GetRealHeight(8);
            bodyFrameLayout.AddChidren(bottomLine);
        }
        void InitFrameTable()
        {
            // Half the header height, used as the corner radius of the header.
            var height = Shared.Application.GetRealHeight(116) / 2;

            NormalViewControl frameTop = new NormalViewControl(bodyFrameLayout.Width, height * 2, false);
            frameTop.Y = Shared.Application.GetRealHeight(708);
            frameTop.BackgroundColor = UserCenterColor.Current.White;
            frameTop.Radius = (uint)height;
            bodyFrameLayout.AddChidren(frameTop);

            //下面表单
            FrameLayout frameLayout = new FrameLayout();
            // The white table starts at the header's vertical midpoint and hides its lower rounded
            // corners. Example: at a scale where GetRealHeight returns its input, height is 58,
            // the header spans Y 708 to 824, and the table starts at 766.
            frameLayout.Y = frameTop.Bottom - frameTop.Height / 2;
            frameLayout.Height = Shared.Application.GetRealHeight(570 + 630);
            frameLayout.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(frameLayout);

            //中间的标题
            NormalViewControl labTopTile = new NormalViewControl(800, 60, true);
            labTopTile.X = ControlCommonResourse.XXLeft;
            labTopTile.TextSize = 15;
            labTopTile.TextColor = UserCenterColor.Current.TextColor2;
            labTopTile.TextID = R.MyInternationalizationString.uDeviceEditor;

            frameLayout.AddChidren(labTopTile);

            listview = new VerticalListControl(12);
            listview.Y = labTopTile.Bottom + Shared.Application.GetRealHeight(17);
            listview.Height = Shared.Application.GetRealHeight(522);
            frameLayout.AddChidren(listview);

            //星标按钮
            BottomClickButton btnStar = new BottomClickButton(907);
            btnStar.Y = Shared.Application.GetRealHeight(40 + 16 + 680);
            btnStar.TextID = R.MyInternationalizationString.uFinish;
            frameLayout.AddChidren(btnStar);


            // Same exit sequence as the more-settings link, without opening another form.
            btnStar.MouseUpEventHandler += (sender, e) =>
            {
                saveDefultName = string.Empty;
                btnNote.txtInput.FinishInputEvent();
                CloseForm();
            };
        }
        #region 设备改名
        /// <summary>
        /// 改名
        /// </summary>
        /// <param name="i_deviceName"></param>
        void DeviceReName(string i_deviceName, ShowErrorMode mode = ShowErrorMode.YES)
        {
            // The name is trimmed again because CloseFormBefore passes saveDefultName in directly.
            string nameNew = i_deviceName.Trim();

            //修改设备名字
            bool success = Shared.Common.LocalDevice.Current.ReMacName(listNewDevice, nameNew, mode);
            // On failure saveDefultName keeps its value, so closing the form writes the default
            // MAC name instead.
            if (success == false)
                return;

            saveDefultName = string.Empty;
        }
        #endregion


        #region 设置Epoint的名字
        /// <summary>
        /// Gives every non-OTA device without an endpoint name the name from GetDeviceEpointName,
        /// with error display turned off.
        /// </summary>
        void SetAllEpointName()
        {
            foreach (var d in listNewDevice)
            {
                if (d is ZigBee.Device.OTADevice)
                    continue;

                //如果有名字，就跳过
                if (Shared.Common.LocalDevice.Current.GetSimpleEpointName(d) != string.Empty)
                    continue;

                //取到name
                string name = Shared.Common.LocalDevice.Current.GetDeviceEpointName(d);
                Shared.Common.LocalDevice.Current.ReName(d, name, ShowErrorMode.NO);
            }
        }
        #endregion
        //设置门锁的时间
        async void SetDoorTime()
        {
            // Only the first device is checked for the door lock type.
            if (listNewDevice[0].Type == ZigBee.Device.DeviceType.DoorLock)
            {
                ZigBee.Device.DoorLock dl = listNewDevice[0] as ZigBee.Device.DoorLock;
                var zone = Shared.Phone.UserCenter.DoorLock.DoorLockCommonInfo.GetDoorLockZoneTime();
                // Rebuilding from its components drops the sub-second part and gives an
                // unspecified DateTimeKind before the Unix timestamp is computed.
                DateTime dt = new DateTime(zone.Year, zone.Month, zone.Day, zone.Hour, zone.Minute, zone.Second);
                var time = Shared.Phone.UserCenter.DoorLock.DoorLockCommonInfo.GetUnixTimeStamp(dt);
                 // GetUnixTimeStamp returns a string, which is parsed into the int the lock
                 // command takes.
                 await dl.RectifyDoorLockTimeAsync(int.Parse(time));
            }

        }
        /// <summary>
        /// 清除这个设备在房间里面的数据
        /// </summary>
        void ClearDeviceFromRoom()
        {
            // Runs in ShowForm after the room control has been built, and removes each device
            // object from room and favourite data.
            foreach (var d in this.listNewDevice)
            {
                //从房间中删除该设备
                RenvetoRoomLogic.Current.DeleteDevice(d, true);
                //从喜好中删除该设备
                RenvetoRoomLogic.Current.DeleteLoveDevice(d);
            }
            //删除zigbee的中继作用
            RenvetoRoomLogic.Current.DeleteRealDeviceFromRoom(listNewDevice[0]);
        }
        /// <summary>
        /// 正常关闭form
        /// </summary>
        public override void CloseFormBefore()
        {
            //判断当前的名字状态，来进行改名
            if (this.saveDefultName != string.Empty)
            {
                // Runs only when neither exit button cleared the field and no rename succeeded.
                // With ShowErrorMode.NO, closing shows no error.
                DeviceReName(saveDefultName, ShowErrorMode.NO);
            }

            //刷新列表
            LoadFormMethodByName("DeviceListMainForm", "AddDeviceToFormTable", listNewDevice[0].DeviceAddr);
            base.CloseFormBefore();
        }
    }
}
