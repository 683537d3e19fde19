/*
 * Device row in a list, showing an icon, a name and a room for every device object that shares one
 * MAC address. InitControl builds the views in the row's frameTable and must run before the
 * refresh, online and flashing methods, because they all use the views it creates. When no device
 * is found for the MAC, the OTA device object stands in, so the first list entry always supplies
 * the name, room and online state. Sensor pushes are shown by a background thread that toggles a
 * highlight on the main thread.
 */
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 设备图标展示界面
    /// </summary>
    public class DeviceObjectControl : RowLayoutControl
    {
        #region 属性

        /// <summary>
        /// Changing the value recolours the device name: grey when offline, the primary text colour
        /// when online. Because the default is true, setting true before InitControl does nothing,
        /// while setting false needs btnDeviceName to exist already.
        /// </summary>
        public bool IsOnline
        {
            set
            {
                if (m_isOnline != value)
                {
                    m_isOnline = value;
                    SetOnlineStatu(m_isOnline);
                }
            }
            get { return m_isOnline; }
        }

        #endregion

        #region 变量
        /// <summary>
        /// 是否已经进行过一次刷新
        /// </summary>
        bool hadRefresh = false;
        /// <summary>
        /// 是否正在闪烁图标
        /// </summary>
        bool sensorPushing = false;
        /// <summary>
        /// 是否在线
        /// </summary>
        private bool m_isOnline = true;
        /// <summary>
        /// 设备的Mac地址
        /// </summary>
        public string deviceMac = string.Empty;

        /// <summary>
        /// Icon created by frameTable.AddLeftIcon in InitControl. RefreshControlInfo and the
        /// flashing code reuse it.
        /// </summary>
        public IconViewControl btnIcon;
        /// <summary>
        /// 设备名称
        /// </summary>
        NormalViewControl btnDeviceName;
        /// <summary>
        /// 设备房间
        /// </summary>
        NormalViewControl btnDeviceRoom;
        #endregion

        #region 主功能块
        /// <summary>
        /// Only the MAC and the child Y offset are stored here. No views exist until InitControl is
        /// called.
        /// </summary>
        public DeviceObjectControl(string i_deviceMac, int i_ChidrenYaxis = 0) : base(i_ChidrenYaxis)
        {
            deviceMac = i_deviceMac;
        }

        public void InitControl()
        {
            var deviceObjeList = LocalDevice.Current.GetDevicesByMac(deviceMac);
            // Guarantees at least one element, because index 0 is read unconditionally below.
            if (deviceObjeList.Count == 0)
                deviceObjeList.Add(LocalDevice.Current.GetOTADevice(deviceMac));

            btnIcon = frameTable.AddLeftIcon(81);
            LocalDevice.Current.SetDeviceObjectIconToControl(btnIcon, deviceObjeList);
            string deviceName = LocalDevice.Current.GetDeviceMacName(deviceObjeList[0]);
            btnDeviceName = frameTable.AddTopView(deviceName, 800, true);
            // BindEvent routes taps on the name to the row's own handlers, whereas the room view
            // is added without that binding.
            frameTable.AddChidren(btnDeviceName, ChidrenBindMode.BindEvent);
            string deviceRoom = RenvetoRoomLogic.Current.GeteRealDeviceRoomName(deviceObjeList[0]);
            btnDeviceRoom = frameTable.AddBottomView(deviceRoom, 800, true);
            frameTable.AddBottomLine();
            // Runs last because the setter recolours btnDeviceName, which must already exist.
            IsOnline = LocalDevice.Current.CheckDeviceIsOnline(deviceObjeList[0]);
        }
        #endregion

        #region 更新信息

        /// <summary>
        /// 设置控件是否在线
        /// </summary>
        /// <param name="i_isOnline">是否在线</param>
        private void SetOnlineStatu(bool i_isOnline)
        {
            if (!i_isOnline)
                btnDeviceName.TextColor = UserCenterColor.Current.TextGrayColor1;
            else
                btnDeviceName.TextColor = UserCenterColor.Current.TextColor1;
        }

        /// <summary>
        /// 刷新控件的信息
        /// </summary>
        /// <param name="compel">是否强制刷新</param>
        public void RefreshControlInfo(bool compel = false)
        {
            // Only the first call does work unless compel is true. InitControl does not set
            // hadRefresh, so the first refresh after building still runs.
            if (hadRefresh && !compel)
                return;
            hadRefresh = true;
            var deviceObjeList = LocalDevice.Current.GetDevicesByMac(deviceMac);
            if (deviceObjeList.Count == 0)
                deviceObjeList.Add(LocalDevice.Current.GetOTADevice(deviceMac));
            LocalDevice.Current.SetDeviceObjectIconToControl(btnIcon, deviceObjeList);

            btnDeviceName.Text = LocalDevice.Current.GetDeviceMacName(deviceObjeList[0]);
            btnDeviceRoom.Text = RenvetoRoomLogic.Current.GeteRealDeviceRoomName(deviceObjeList[0]);
        }
        #endregion

        #region 感应器专有
        /// <summary>
        /// 开始感应器推送的闪烁呈现
        /// </summary>
        public void StartSensorPushAppeal()
        {
            if (sensorPushing)
                return;
            sensorPushing = true;

            // Runs 13 passes, pushTimes 12 down to 0, each toggling the highlight on the main
            // thread and then sleeping 400 ms, which is about 5.2 seconds in total. The loop stops
            // early once the row has no parent.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                //进行交替闪烁
                int pushTimes = 12;
                bool isOpen = false;
                for (; Parent != null && pushTimes >= 0; pushTimes--)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        isOpen = !isOpen;
                        SwitchRowStatuAppeal(isOpen);
                    }, ShowErrorMode.NO);
                    System.Threading.Thread.Sleep(400);
                }
                //界面被View销毁的时候将可能保持在打开的状态
                if (Parent != null)
                {
                    // Thirteen toggles starting from off end in the highlighted state, so a final
                    // main-thread call turns it off. This is skipped when the row was detached,
                    // and sensorPushing is cleared either way so the next push can flash again.
                    if (isOpen)
                    {
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            SwitchRowStatuAppeal(false);
                        }, ShowErrorMode.NO);
                    }
                }
                sensorPushing = false;
            }, ShowErrorMode.NO);
        }

        /// <summary>
        /// The highlighted state selects the icon and turns the name and room orange. The normal
        /// state restores the primary colour for the name and grey for the room.
        /// </summary>
        private void SwitchRowStatuAppeal(bool isOpen)
        {
            if (isOpen)
            {
                btnIcon.IsSelected = true;
                btnDeviceName.TextColor = UserCenterColor.Current.TextOrangeColor;
                btnDeviceRoom.TextColor = UserCenterColor.Current.TextOrangeColor;
            }
            else
            {
                btnIcon.IsSelected = false;
                btnDeviceName.TextColor = UserCenterColor.Current.TextColor1;
                btnDeviceRoom.TextColor = UserCenterColor.Current.TextGrayColor1;
            }
        }
        #endregion
    }
}
