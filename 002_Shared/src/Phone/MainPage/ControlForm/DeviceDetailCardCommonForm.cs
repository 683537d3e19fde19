/*
 * Builds a device detail card: a white rounded card holding the device name, a status line, a dark
 * top band with the room name and a favourite toggle, plus a top-bar "more" button that opens
 * either a function-settings form for airers or a detail info form for other devices. ShowForm
 * must be called first; it stores the room and card size, builds the card through InitMiddleFrame,
 * then registers a gateway attribute-report handler keyed by the device's main keys. Derived forms
 * add controls in InitMiddleFrameAfter and decide in CheckResponeResultStatu whether a report
 * answers a sent command. A match sets ResponeResult to 1, which StartCheckResponeResult polls on
 * a worker thread. CloseFormBefore removes the handler and raises FormCloseEvent.
 */
using Shared.Phone.UserCenter;
using System;
using System.Collections.Generic;

namespace Shared.Phone.MainPage.ControlForm
{
    public class DeviceDetailCardCommonForm : EditorCommonForm
    {
        /// <summary>
        /// Prefix that SetStatuText puts before every status text; it stays empty until ShowForm
        /// fills it.
        /// </summary>
        private string CurrentText = string.Empty;
        /// <summary>  
        /// 界面关闭的事件  
        /// </summary>  
        public Action<ZigBee.Device.CommonDevice> FormCloseEvent;

        /// <summary>
        /// Set by InitMiddleFrame, not directly by ShowForm; the "more" handler, the report handler
        /// and the wait loop all read it.
        /// </summary>
        public ZigBee.Device.CommonDevice device;

        public Shared.Common.Room nowSelectRoom;

        /// <summary>
        /// Function type at the time the card was built; FormActionAgainEvent compares it with the
        /// device's current type to decide whether to rebuild the whole card.
        /// </summary>
        ZigBee.Device.DeviceFunctionType nowDeviceFuncType = ZigBee.Device.DeviceFunctionType.A未定义;

        /// <summary>
        /// When set, the wait loop calls its parameterless SendStatuComand method by reflection, so
        /// the assigned control must have a method with that name.
        /// </summary>
        public ViewGroup RowOrCardControl;

        NormalViewControl btnStatu;
        NormalViewControl btnDeviceName;
        NormalViewControl btnRoomName;

        /// <summary>
        /// Card size in design units; it is converted through GetRealWidth/GetRealHeight each time
        /// the card is built.
        /// </summary>
        int backFrameWidth;
        int backFrameHeight;

        /// <summary>  
        /// 响应的结果  
        /// </summary>  
        public int ResponeResult;

        /// <summary>  
        /// 创建一个设备控制窗口  
        /// </summary>  
        public void ShowForm(ZigBee.Device.CommonDevice i_device, Shared.Common.Room i_nowSelectRoom, int i_backWidth, int i_backHeight)
        {
            // The two trailing spaces separate the prefix from the status text added after it.
            CurrentText = Language.StringByID(R.MyInternationalizationString.Current) + "  ";

            nowSelectRoom = i_nowSelectRoom;
            backFrameWidth = i_backWidth;
            backFrameHeight = i_backHeight;


            MostRightIconControl btnMore = new MostRightIconControl(69, 69);
            btnMore.UnSelectedImagePath = "Item/More.png";
            this.topFrameLayout.AddChidren(btnMore);
            btnMore.InitControl();
            // The handler reads the device field at click time, so it sees the device set by
            // InitMiddleFrame.
            btnMore.ButtonClickEvent += (sender, e) =>
            {
                List<ZigBee.Device.CommonDevice> listDevice = new List<ZigBee.Device.CommonDevice>();
                listDevice.Add(device);

                // The device is wrapped in a one-item list because GetMyDeviceEnumInfo takes a
                // list.
                DeviceEnumInfo enumInfo = Common.LocalDevice.Current.GetMyDeviceEnumInfo(listDevice);

                if (enumInfo.ConcreteType == Shared.Common.DeviceConcreteType.Airer)
                {
                    UserCenter.Device.DeviceFunctionSettionForm functionForm = new UserCenter.Device.DeviceFunctionSettionForm();
                    functionForm.AddForm(device, true);
                }
                else
                {
                    MainPage.DeviceDetailInfoForm deviceForm = new DeviceDetailInfoForm();
                    deviceForm.AddForm(device, nowSelectRoom);
                }

            };

            // Must run before AddDeviceReportEvent, which builds its key from the device field
            // that InitMiddleFrame assigns.
            InitMiddleFrame(i_device);
            AddDeviceReportEvent();
        }

        void InitMiddleFrame(ZigBee.Device.CommonDevice i_device)
        {
            device = i_device;
            nowDeviceFuncType = device.DfunctionType;
            // Clearing first lets FormActionAgainEvent call this method again to replace the old
            // card instead of stacking a second one.
            base.ClearBodyFrame();

            FrameLayout frameWhiteBack = new FrameLayout();
            frameWhiteBack.Y = Application.GetRealHeight(115);
            frameWhiteBack.Width = Application.GetRealWidth(backFrameWidth);
            frameWhiteBack.Height = Application.GetRealHeight(backFrameHeight);
            frameWhiteBack.BackgroundColor = UserCenterColor.Current.White;
            frameWhiteBack.Radius = (uint)Application.GetRealHeight(17);
            frameWhiteBack.Gravity = Gravity.CenterHorizontal;
            this.bodyFrameLayout.AddChidren(frameWhiteBack);

            if (device.Type == ZigBee.Device.DeviceType.TemperatureSensor)
            {
                List<ZigBee.Device.CommonDevice> listDevice = new List<ZigBee.Device.CommonDevice>();
                listDevice.Add(device);

                Shared.Phone.UserCenter.DeviceEnumInfo enumInfo = Common.LocalDevice.Current.GetMyDeviceEnumInfo(listDevice);

                // An air quality sensor reports the temperature sensor type, so its card starts
                // higher, at 98 design units instead of 115.
                if (enumInfo.ConcreteType == Shared.Common.DeviceConcreteType.AirQualitySensor)
                {
                    frameWhiteBack.Y = Application.GetRealHeight(98);
                }
            }

            btnDeviceName = new NormalViewControl(100, 60, true);
            btnDeviceName.Y = Application.GetRealHeight(46);
            btnDeviceName.TextSize = 15;
            btnDeviceName.IsBold = true;
            btnDeviceName.Text = Common.LocalDevice.Current.GetDeviceEpointName(i_device);
            // The width is fitted to the text so that centring places the name in the middle of
            // the card.
            btnDeviceName.Width = btnDeviceName.GetRealWidthByText();
            btnDeviceName.TextAlignment = TextAlignment.Center;
            btnDeviceName.Gravity = Gravity.CenterHorizontal;
            frameWhiteBack.AddChidren(btnDeviceName);

            // 设备状态  
            btnStatu = new NormalViewControl(700, 42, true);
            // The status line sits 12 design units below the bottom of the name.
            btnStatu.Y = btnDeviceName.Bottom + Application.GetRealHeight(12);
            btnStatu.TextSize = 10;
            btnStatu.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnStatu.TextAlignment = TextAlignment.Center;
            btnStatu.Gravity = Gravity.CenterHorizontal;
            frameWhiteBack.AddChidren(btnStatu);


            // Dark band, 138 design units high, across the top of the card with the same corner
            // radius.
            FrameLayout frameColorFlor = new FrameLayout();
            frameColorFlor.Height = Application.GetRealHeight(138);
            frameColorFlor.Width = frameWhiteBack.Width;
            frameColorFlor.BackgroundColor = 0xFF232323;
            frameColorFlor.Radius = (uint)Application.GetRealHeight(17);
            frameColorFlor.Gravity = Gravity.Top;
            frameWhiteBack.AddChidren(frameColorFlor);


            FrameLayout frameColorFlor2 = new FrameLayout();
            frameColorFlor2.Height = Application.GetRealHeight(30);
            frameColorFlor2.Width = frameWhiteBack.Width;
            frameColorFlor2.BackgroundColor = frameColorFlor.BackgroundColor;
            frameColorFlor.AddChidren(frameColorFlor2);

            IconViewControl btnRoom = new IconViewControl(81, true);
            btnRoom.X = ControlCommonResourse.XXLeft;
            btnRoom.UnSelectedImagePath = "Item/Room.png";
            btnRoom.Gravity = Gravity.CenterVertical;
            frameColorFlor.AddChidren(btnRoom);

            btnRoomName = new NormalViewControl(600, 52, true);
            btnRoomName.X = btnRoom.Right + Application.GetRealWidth(12);
            btnRoomName.TextSize = 12;
            btnRoomName.TextColor = UserCenterColor.Current.White;
            btnRoomName.Gravity = Gravity.CenterVertical;

            // With no room, a localized "not assigned to a room" text is shown instead of a name.
            if (nowSelectRoom != null)
            {
                btnRoomName.Text = nowSelectRoom.Name;
            }
            else
            {
                btnRoomName.TextID = R.MyInternationalizationString.uDeviceNotAssignedRoom;
            }

            frameColorFlor.AddChidren(btnRoomName);


            IconBigViewControl btnCollect = new IconBigViewControl(69, 69);
            btnCollect.UnSelectedImagePath = "Item/Collection.png";
            btnCollect.SelectedImagePath = "Item/CollectionSelected.png";
            // The initial star state comes from whether the device is already in the favourites.
            btnCollect.IsSelected = RenvetoRoomLogic.Current.IsCollectInRoom(i_device);
            frameWhiteBack.AddChidren(btnCollect);
            // InitControl is called before X and Y are set because the position uses the control's
            // XOffset and YOffset.
            btnCollect.InitControl();
            btnCollect.X = Application.GetRealWidth(850) - btnCollect.XOffset;
            btnCollect.Y = Application.GetRealHeight(35) - btnCollect.YOffset;
            btnCollect.ButtonClickEvent += (sender, e) =>
            {
                // The state is flipped first, so the new state decides whether the device is added
                // to or removed from the favourites.
                btnCollect.IsSelected = !btnCollect.IsSelected;

                if (!btnCollect.IsSelected)
                {
                    RenvetoRoomLogic.Current.DeleteLoveDevice(i_device);
                }
                else
                {
                    RenvetoRoomLogic.Current.AddLoveDevice(i_device);
                }
            };

            InitMiddleFrameAfter(frameWhiteBack);
        }

        /// <summary>
        /// Empty hook that runs last with the finished card, so derived forms can add their own
        /// controls to it.
        /// </summary>
        public virtual void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
        {

        }

        /// <summary>  
        /// 等待响应结果  
        /// </summary>  
        public void StartCheckResponeResult(List<ButtonBase> listControl, Action<bool> lastAction = null)
        {
            // Reset so that a success left over from an earlier wait cannot end this one at once.
            ResponeResult = 0;

            foreach (var item in listControl)
            {
                // The controls are disabled until the wait ends, so no further commands are sent
                // while a response is pending.
                item.CanClick = false;
            }

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // 40 ticks of 100 ms give a wait of about 4 seconds.
                int tempI = 40;

                while (tempI > 0)
                {
                    System.Threading.Thread.Sleep(100);

                    if (ResponeResult == 1)
                    {
                        break;
                    }

                    tempI--;

                    // Halfway through (20 ticks, about 2 seconds), the device status is marked
                    // unread and the row or card control is asked to send its status command
                    // again.
                    if (tempI == 20)
                    {
                        device.HadReadDeviceStatu = false;

                        if (RowOrCardControl != null)
                        {
                            RowOrCardControl.GetType().InvokeMember("SendStatuComand",
                            System.Reflection.BindingFlags.InvokeMethod, null, RowOrCardControl, null);
                        }
                    }

                }

                // tempI reaches 0 only on timeout; a success breaks out before the decrement,
                // which leaves tempI at 1 or more.
                if (tempI <= 0)
                {
                    // The failure tip is shown on the main thread, and only while the form is
                    // still attached.
                    if (this.Parent != null)
                    {
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            ShowMsgControl msgControl = new ShowMsgControl(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.FAIL), null, null, -1);
                            msgControl.Show();

                        }, ShowErrorMode.YES);
                    }
                }

                // The controls are enabled again after both success and timeout, still on the
                // worker thread.
                foreach (var item in listControl)
                {
                    item.CanClick = true;
                }

                if (lastAction != null)
                {
                    // Called on the worker thread with true only when a matching report set
                    // ResponeResult to 1.
                    lastAction(ResponeResult == 1);
                    lastAction = null;
                }

            }, ShowErrorMode.YES);
        }

        /// <summary>  
        /// 检查响应的结果  
        /// </summary>  
        public virtual bool CheckResponeResultStatu(ReceiveComandDiv comandDiv, ZigBee.Device.CommonDevice report)
        {
            // The base class never reports a match, so a wait ends in timeout unless a derived
            // form overrides this.
            return false;
        }

        void AddDeviceReportEvent()
        {
            // CloseFormBefore rebuilds the same key from the device to remove this handler, so
            // both must use the same device.
            string thisMainKeys = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(device);
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("DeviceDetailCardAttribute" + thisMainKeys, ReceiveComandDiv.A设备属性上报,
                    new Action<ZigBee.Device.CommonDevice>((report) =>
             {
                 string reportMainKeys = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(report);

                 // An airer is matched by device address alone; any other device must match on all
                 // of its main keys.
                 if (device.Type == ZigBee.Device.DeviceType.Airer && device.DeviceAddr == report.DeviceAddr)
                 {
                     if (CheckResponeResultStatu(ReceiveComandDiv.A设备属性上报, report))
                     {
                         ResponeResult = 1;
                     }

                     return;
                 }
                 else if (thisMainKeys != reportMainKeys)
                 {
                     return;
                 }

                 if (CheckResponeResultStatu(ReceiveComandDiv.A设备属性上报, report))
                 {
                     ResponeResult = 1;
                 }

             }));
        }


        #region 界面方法

        /// <summary>
        /// When the form is shown again, it refreshes the room if there is none or the current one
        /// is flagged IsLove, then either rebuilds the card after a function-type change or updates
        /// only the name and room texts.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            if (nowSelectRoom == null || nowSelectRoom.IsLove == false)
            {
                nowSelectRoom = RenvetoRoomLogic.Current.GetRoomByDevice(device);
            }

            if (nowDeviceFuncType != device.DfunctionType)
            {
                InitMiddleFrame(device);
            }
            else
            {
                // Only the texts change here, so the width is fitted again and the name is centred
                // again.
                btnDeviceName.Text = Common.LocalDevice.Current.GetDeviceEpointName(device);
                btnDeviceName.Width = btnDeviceName.GetRealWidthByText();
                btnDeviceName.Gravity = Gravity.CenterHorizontal;

                if (nowSelectRoom == null)
                {
                    btnRoomName.TextID = R.MyInternationalizationString.uDeviceNotAssignedRoom;
                }
                else
                {
                    btnRoomName.Text = nowSelectRoom.Name;
                }

            }

            return 1;
        }

        public override void CloseFormBefore()
        {
            // Same key as in AddDeviceReportEvent, so that the registered handler is the one
            // removed.
            string thisMainKeys = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(device);
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("DeviceDetailCardAttribute" + thisMainKeys);
            if (FormCloseEvent != null)
            {
                FormCloseEvent(device);
            }
            // Cleared after it is raised, so the close callback runs at most once.
            this.FormCloseEvent = null;
            base.CloseFormBefore();
        }

        #endregion


        #region 文本设置方法

        public void SetStatuText(string text)
        {
            // Adds the localized prefix built in ShowForm.
            btnStatu.Text = CurrentText + text;
        }

        public void SetPmTwoPointFiveStatuText(string text)
        {
            // Sets the text as given, without the prefix.
            btnStatu.Text = text;
        }

        public void ResetDeviceNameAndStatuPoint(int i_NameY, int i_StatuY)
        {
            // The values are used directly as positions and are not converted through
            // GetRealHeight.
            btnDeviceName.Y = i_NameY;
            btnStatu.Y = i_StatuY;
        }

        #endregion

    }
}
