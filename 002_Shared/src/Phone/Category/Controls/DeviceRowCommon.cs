/*
 * Base list row for one device. It holds an icon disc, a name, an optional status line and a
 * bottom line, plus a battery icon for alarm-zone devices and edit/delete actions outside shared
 * rooms. Subclasses call InitControl, may add the switch through AddSwitchControl, and override
 * CheckIsOpenStatu and SendStatuComand. After a command, StartCheckResponeResult polls a flag that
 * outside code sets through SetHadGetResponeResultStatu. It re-requests status halfway through and
 * reverts the switch on timeout. Whenever the row removes itself, RowNeedRemoveEvent fires first
 * and RemoveFromParent then clears it.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.MainPage;
using ZigBee.Device;
using Shared.Phone.Device.CommonForm;
using Shared.Phone.MainPage.ControlForm;
using Android.Views;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.Category.Controls
{
    public class DeviceRowCommon : RowLayoutControl
    {
        /// <summary>
        /// Read during InitControl, so it must be set before that call. When false, the status line
        /// is left out and the name is centred vertically.
        /// </summary>
        public bool hadStatuFunction = true;
        /// <summary>
        /// Stays true for subclasses that override CheckIsOpenStatu. The base version sets it to
        /// false, which marks a row whose look follows the device's online state.
        /// </summary>
        private bool isHadOpenSwitch = true;

        /// <summary>
        /// Raised just before the row removes itself, so the owner can update its own list.
        /// </summary>
        public Action RowNeedRemoveEvent;
        public ZigBee.Device.CommonDevice device;
        private FrameLayout frameIconBackGroud;
        private IconViewControl btnDeviceIcon;
        private NormalViewControl btnDeviceName;
        private NormalViewControl btnStatu;
        private MostRightIconControl btnSwitch;
        private IconViewControl btnBattery;
        /// <summary>
        /// Holds 0 while waiting for a reply and 1 once a reply has been reported; the polling
        /// thread reads it.
        /// </summary>
        private int ResponeResult = 0;
        public Room nowSelectRoom;

        public DeviceRowCommon() : base(RowDirection.Vertical)
        {
            this.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft);
            this.Width = Application.GetRealWidth(1022);
        }

        public virtual void InitControl(ZigBee.Device.CommonDevice i_device, Room i_nowSelectRoom)
        {
            // Stored first, because later steps and the event handlers read these fields rather
            // than the parameters.
            this.device = i_device;
            this.nowSelectRoom = i_nowSelectRoom;
            this.frameIconBackGroud = new FrameLayout();
            this.frameIconBackGroud.Height = GetPictrueRealSize(112);
            this.frameIconBackGroud.Width = GetPictrueRealSize(112);
            this.frameIconBackGroud.Gravity = Gravity.CenterVertical;
            this.frameIconBackGroud.X = Application.GetRealWidth(46);
            this.frameIconBackGroud.Radius = (uint)GetPictrueRealSize(56);
            this.frameIconBackGroud.BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;
            this.frameTable.AddChidren(frameIconBackGroud, ChidrenBindMode.NotBind);
            if (this.chidrenYaxis != 0)
            {
                this.frameIconBackGroud.Y += this.chidrenYaxis;
            }
            this.btnDeviceIcon = new IconViewControl(78);
            this.btnDeviceIcon.Gravity = Gravity.Center;
            LocalDevice.Current.SetDeviceIconToControl(btnDeviceIcon, i_device);
            this.frameIconBackGroud.AddChidren(btnDeviceIcon);

            this.frameTable.ChangedChidrenBindMode(frameIconBackGroud, ChidrenBindMode.BindEvent);

            this.btnDeviceName = new NormalViewControl(600, 60);
            // Window coverings and airers get a name 240 units narrower, 360 instead of 600.
            if (device.Type == DeviceType.WindowCoveringDevice || device.Type == DeviceType.Airer) 
            {
                this.btnDeviceName.Width = Application.GetRealWidth(600 - 240);
            }
            this.btnDeviceName.X = Application.GetRealWidth(181);
            this.btnDeviceName.Y = Application.GetRealHeight(16) + this.chidrenYaxis * 2;
            this.btnDeviceName.Text = LocalDevice.Current.GetDeviceEpointName(i_device);
            this.btnDeviceName.SelectedTextColor = ZigbeeColor.Current.GXCTextSelectedColor;
            this.frameTable.AddChidren(btnDeviceName, ChidrenBindMode.BindEvent);

            if (hadStatuFunction)
            {
                this.btnStatu = new NormalViewControl(600, 50);
                this.btnStatu.X = Application.GetRealWidth(181);
                this.btnStatu.Y = Application.GetRealHeight(70) + this.chidrenYaxis * 2;
                this.btnStatu.TextSize = 10;
                this.btnStatu.TextColor = UserCenterColor.Current.TextGrayColor1;
                this.frameTable.AddChidren(btnStatu, ChidrenBindMode.BindEvent);
            }
            else
            {
                this.btnDeviceName.Gravity = Gravity.CenterVertical;
                this.btnDeviceName.Y += this.chidrenYaxis;
            }
            var lineControl = new NormalViewControl(Application.GetRealWidth(841), ControlCommonResourse.BottomLineHeight, false);
            lineControl.X = Application.GetRealWidth(181);
            // Placed on the row's bottom edge, using the row height as it stands at this point.
            lineControl.Y = this.Height - ControlCommonResourse.BottomLineHeight;
            lineControl.BackgroundColor = UserCenterColor.Current.ButtomLine;
            this.frameTable.AddChidren(lineControl, ChidrenBindMode.NotBind);

            // Built for every row but added to the frame only when a subclass calls
            // AddSwitchControl. Until then, SetRowOpenStatu still updates its selection.
            this.btnSwitch = new MostRightIconControl(69, 69);
            this.btnSwitch.UnSelectedImagePath = "Item/Switch.png";
            this.btnSwitch.SelectedImagePath = "Item/SwitchSelected.png";

            // Only alarm-zone devices get a battery icon. It is hidden while the battery is not
            // low, and RefreshBatteryStatu keeps it in step later.
            if (device.Type == DeviceType.IASZone)
            {
                this.btnBattery = new IconViewControl(69);
                this.btnBattery.X = this.Width - Application.GetRealWidth(98);
                this.btnBattery.UnSelectedImagePath = "Item/Battery.png";
                this.btnBattery.Gravity = Gravity.CenterVertical;
                this.frameTable.AddChidren(btnBattery, ChidrenBindMode.BindEvent);
                if (this.chidrenYaxis != 0)
                {
                    this.btnBattery.Y += this.chidrenYaxis;
                }
                if (this.device.IsBatteryDown == false)
                {
                    this.btnBattery.Visible = false;
                }
            }

            // Edit and delete actions are offered only when the room is not shared.
            if (this.nowSelectRoom.IsSharedRoom == false)
            {
                NormalViewControl editorControl = AddEditorControl(true);
                editorControl.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
                {
                    var detialInfo = new DeviceDetailInfoForm();
                    detialInfo.AddForm(i_device, this.nowSelectRoom);
                    // After editing, the row removes itself if it no longer belongs here. In an
                    // IsLove room that happens when the device is no longer collected; in other
                    // rooms, when the device's room is missing or differs from this one. Otherwise
                    // the row redraws.
                    detialInfo.FormCloseEvent += delegate ()
                    {
                        if (nowSelectRoom.IsLove == true && RenvetoRoomLogic.Current.IsCollectInRoom(device) == false)
                        {
                            this.RowNeedRemoveEvent?.Invoke();
                            this.RemoveFromParent();
                        }
                        else
                        {
                            var room = RenvetoRoomLogic.Current.GetRoomByDevice(device);
                            if (nowSelectRoom.IsLove == false && (room == null || this.nowSelectRoom.Id != room.Id))
                            {
                                this.RowNeedRemoveEvent?.Invoke();
                                this.RemoveFromParent();
                            }
                            else
                            {
                                this.RefreshControlInfo(i_device);
                            }
                        }
                    };
                };

                NormalViewControl deleteControl = AddDeleteControl();
                deleteControl.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
                {
                    var showMsgControl = new ShowMsgControl(ShowMsgType.Confirm, Language.StringByID(StringId.DetleteDeviceTip));
                    showMsgControl.Show();
                    // Confirming always removes the device from the IsLove collection. Outside an
                    // IsLove room the device is also deleted from its room. Then the row goes and
                    // the room data is sent to the gateway.
                    showMsgControl.ConfirmClickEvent += delegate ()
                    {
                        RenvetoRoomLogic.Current.DeleteLoveDevice(i_device);
                        if (this.nowSelectRoom.IsLove == false)
                        {
                            RenvetoRoomLogic.Current.DeleteDevice(i_device);
                        }
                        // The event fires before RemoveFromParent because that override clears it.
                        this.RowNeedRemoveEvent?.Invoke();
                        this.RemoveFromParent();
                        RenvetoRoomLogic.Current.SetRoomInfoToGateway();
                    };
                };
            }
            // The first redraw happens only after every child exists, since RefreshControlInfo
            // touches the icon, the name, the status line and the switch.
            this.RefreshControlInfo(i_device);
        }

        public MostRightIconControl AddSwitchControl()
        {
            // Meant to be called once, because each call shifts the switch again by XXLeft and
            // chidrenYaxis.
            this.frameTable.AddChidren(btnSwitch, ChidrenBindMode.NotBind);
            this.btnSwitch.InitControl();
            this.btnSwitch.X -= ControlCommonResourse.XXLeft;
            this.btnSwitch.Y += chidrenYaxis;
            return btnSwitch;
        }

        public virtual void RefreshControlInfo(ZigBee.Device.CommonDevice i_device)
        {
            LocalDevice.Current.SetDeviceIconToControl(btnDeviceIcon, i_device);
            this.btnDeviceName.Text = LocalDevice.Current.GetDeviceEpointName(i_device);
                // CheckIsOpenStatu runs before isHadOpenSwitch is read because the base version
                // clears that flag as a side effect.
                bool isOpen = CheckIsOpenStatu(i_device);
            if (this.isHadOpenSwitch)
            {
                // Rows with their own open state show as closed until the device's status has been
                // read.
                if (i_device.HadReadDeviceStatu == false)
                {
                    isOpen = false;
                }
            }
            // PM, alarm-zone and temperature sensors always use the closed look.
            if (device.Type == DeviceType.PMSensor || device.Type == DeviceType.IASZone || device.Type == DeviceType.TemperatureSensor)
            {
                isOpen = false;
            }
            SetRowOpenStatu(isOpen);
        }

        public void SetRowOpenStatu(bool isOpen)
        {
            if (this.btnStatu != null)
            {
                // The status text is always re-read from the device, whatever isOpen says.
                this.btnStatu.Text = RenvetoDeviceOtherLogic.Current.GetDeviceStatu(this.device);
            }
            if (this.btnSwitch != null)
            {
                if (this.btnSwitch.IsSelected != isOpen)
                {
                    this.btnSwitch.IsSelected = isOpen;
                }
            }
            this.SwitchRowStatuAppeal(isOpen);
        }

        public virtual void SendStatuComand()
        {
        }

        public virtual bool CheckIsOpenStatu(CommonDevice i_device)
        {
            // Marks the row as online-driven: it looks open while the device is online, and
            // SetRowOnlineStatu starts updating it.
            this.isHadOpenSwitch = false;
            return Shared.Common.LocalDevice.Current.CheckDeviceIsOnline(i_device, true);
        }

        /// <summary>
        /// Used as the close handler of the detail cards. It applies the same keep-or-remove rule
        /// as the edit form, then redraws the row if it stays.
        /// </summary>
        public void CardDetailInfoBackEvent(ZigBee.Device.CommonDevice device)
        {
            if (nowSelectRoom.IsLove == true)
            {
                if (RenvetoRoomLogic.Current.IsCollectInRoom(device) == false)
                {
                    this.RowNeedRemoveEvent?.Invoke();
                    this.RemoveFromParent();
                    return;
                }
            }
            else
            {
                var room = RenvetoRoomLogic.Current.GetRoomByDevice(device);
                if (room == null || this.nowSelectRoom.Id != room.Id)
                {
                    this.RowNeedRemoveEvent?.Invoke();
                    this.RemoveFromParent();
                    return;
                }
            }
            RefreshControlInfo(device);
        }

        public void StartCheckResponeResult(bool oldOpenStatu)
        {
            // Reset before the thread starts, so a reply to an earlier command cannot end this
            // wait.
            ResponeResult = 0;
            RenvetoThreadLogic.Current.RunThread(delegate ()
            {
                // Forty steps of 100 ms give about four seconds. At step 20, about two seconds in,
                // the read flag is cleared so that SendStatuComand's time check passes and a fresh
                // status request goes out.
                int num = 40;
                while (num > 0)
                {
                    System.Threading.Thread.Sleep(100);
                    if (ResponeResult == 1) { break; }
                    num--;
                    if (num == 20)
                    {
                        device.HadReadDeviceStatu = false;
                        SendStatuComand();
                    }
                }
                // num reaches 0 only when no reply arrived; a break leaves it at 1 or more. The
                // tip and the revert run on the UI thread, and only while the row still has a
                // parent.
                if (num <= 0)
                {
                    if (this.Parent != null)
                    {
                        RenvetoThreadLogic.Current.RunMain(delegate
                        {
                            var showMsgControl = new ShowMsgControl(ShowMsgType.Tip, Language.StringByID(StringId.RequestTimeOut));
                            showMsgControl.Show();
                            SetRowOpenStatu(oldOpenStatu);
                        }, ShowErrorMode.YES);
                    }
                }
            }, ShowErrorMode.YES);
        }

        public void SetHadGetResponeResultStatu()
        {
            this.ResponeResult = 1;
        }

        public bool ReceiveResponeResultStatu()
        {
            return ResponeResult == 1;
        }

        public void RefreshBatteryStatu()
        {
            if (btnBattery == null)
            {
                return;
            }
            if (this.device.IsBatteryDown)
            {
                if (this.btnBattery.Visible == false)
                {
                    this.btnBattery.Visible = true;
                }
            }
            else
            {
                if (this.btnBattery.Visible == true)
                {
                    this.btnBattery.Visible = false;
                }
            }
        }

        /// <summary>
        /// True when the status was never read or the last update is 10 or more minutes old. An
        /// update 9 minutes ago returns false, so no request is sent.
        /// </summary>
        public bool CheckCanSendStatuComand()
        {
            if (device.HadReadDeviceStatu == false)
            {
                return true;
            }
            var diffTime = DateTime.Now - device.LastDateTime;
            if (diffTime.TotalMinutes >= 10)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Prevents a second flash from starting while one is running; it is cleared when the
        /// thread ends.
        /// </summary>
        private bool isAppeal = false;
        public void StartRowLightAppeal()
        {
            if (btnStatu != null)
            {
                btnStatu.Text = RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device);
            }
            if (isAppeal)
            {
                return;
            }
            isAppeal = true;
            RenvetoThreadLogic.Current.RunThread(delegate ()
            {
                // num counts from 12 down to 0, giving 13 toggles 400 ms apart, about 5.2 seconds.
                // The loop stops early if the row loses its parent.
                int num = 12;
                bool isOpen = false;
                while (this.Parent != null && num >= 0)
                {
                    RenvetoThreadLogic.Current.RunMain(delegate
                    {
                        isOpen = !isOpen;
                        SwitchRowStatuAppeal(isOpen);
                    }, ShowErrorMode.YES);
                    System.Threading.Thread.Sleep(400);
                    num--;
                }
                // If the flag ends false, the row is put back to its open look so the flash does
                // not leave it dimmed.
                if (this.Parent != null && isOpen == false)
                {
                    RenvetoThreadLogic.Current.RunMain(delegate
                    {
                        SwitchRowStatuAppeal(true);
                    }, ShowErrorMode.NO);
                }
                isAppeal = false;
            }, ShowErrorMode.NO);
        }

        public void SwitchRowStatuAppeal(bool isOpen)
        {
            // Returns early when the name already matches, so repeated calls with the same state
            // change nothing.
            if (this.btnDeviceName.IsSelected == isOpen)
            {
                return;
            }
            this.btnDeviceName.IsSelected = isOpen;
            this.btnDeviceName.IsBold = isOpen;
            if (isOpen)
            {
                this.frameIconBackGroud.BackgroundColor = ZigbeeColor.Current.GXCSelectedBackgroundColor;
            }
            else
            {
                this.frameIconBackGroud.BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;
            }
            this.btnDeviceIcon.IsSelected = isOpen;
        }

        public override void RemoveFromParent()
        {
            // Clearing the event first means no later call can notify the owner once the row is
            // gone.
            this.RowNeedRemoveEvent = null;
            base.RemoveFromParent();
        }

        public void SetRowOnlineStatu(bool isOnline)
        {
            // Only rows that use the base CheckIsOpenStatu follow online changes; rows with their
            // own open state ignore them.
            if (isHadOpenSwitch) { return; }
            SetRowOpenStatu(isOnline);
        }

        public void SetDeviceStatuText(string i_Text)
        {
            if (btnStatu != null)
            {
                btnStatu.Text = i_Text;
            }
        }
    }
}
