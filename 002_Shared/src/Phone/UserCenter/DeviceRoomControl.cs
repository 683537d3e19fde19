/*
 * Shows one device as a list row: its icon on the left, the endpoint name on top and the room name
 * below. The row keeps only a main key, built from the device or from its MAC and endpoint. The
 * device property resolves that key again on every read, so a device no longer found shows red
 * fallback texts. InitControl creates the views, and RefreshControlInfo and the IsOnline setter
 * then write into them, so both need InitControl to have run.
 */
using Shared.Common;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 设备及其所在房间的行控件
    /// </summary>
    public class DeviceRoomControl : RowLayoutControl
    {
        #region 控件相关
        public IconViewControl btnIcon;//单设备ICON

        public NormalViewControl btnDevie;//设备名称

        public NormalViewControl btnRoom;//设备所在房间名称
        #endregion

        #region 数据相关
        /// <summary>
        /// This key is the only link to the device. No device object is held by the row.
        /// </summary>
        string mainKey = string.Empty;//设备唯一标示

        public CommonDevice device
        {
            get
            {
                // The device is looked up again on each read, so the result can become null after
                // the device is removed.
                return LocalDevice.Current.GetDevice(mainKey);
            }
        }

        /// <summary>
        /// The field starts as true, so assigning true before any change leaves the name colour
        /// untouched.
        /// </summary>
        bool m_isOnline = true;
        public bool IsOnline
        {
            get { return m_isOnline; }
            set 
            {
                // Only a real change recolours the name, and SetOnlineStatu needs btnDevie to
                // exist by then.
                if (m_isOnline != value)
                {
                    m_isOnline = value;
                    SetOnlineStatu(m_isOnline);
                }
            }
        }
        #endregion

        #region 构造函数
        public DeviceRoomControl(CommonDevice i_device,int i_ChidrenYaxis = 0)
            :base(i_ChidrenYaxis)
        {
            mainKey = LocalDevice.Current.GetDeviceMainKeys(i_device);
        }

        public DeviceRoomControl(string deviceMac, int deviceEpoint, int i_ChidrenYaxis = 0)
            :base(i_ChidrenYaxis)
        {
            mainKey = LocalDevice.Current.GetDeviceMainKeys(deviceMac, deviceEpoint);
        }
        #endregion

        #region 控件方法
        public void InitControl()
        {
            //获取设备类型对象
            CommonDevice device = this.device;
            btnIcon = frameTable.AddLeftIcon(81, null);
            LocalDevice.Current.SetDeviceIconToControl(btnIcon, device);
            btnDevie = frameTable.AddLeftCaption(string.Empty, 600, 60,true);
            btnDevie.TextSize = 15;
            // The name sits 12 below the row top plus chidrenYaxis. The room caption at 60 + 12
            // sits directly under this 60-high caption.
            btnDevie.Y = Application.GetRealHeight(12) + chidrenYaxis;
            frameTable.AddChidren(btnDevie, ChidrenBindMode.BindEvent);
            if (device != null)
            {
                btnDevie.Text = LocalDevice.Current.GetDeviceEpointName(device);
            }
            else
            { 
                btnDevie.Text = Language.StringByID(R.MyInternationalizationString.uUnDistinguishTheDevice);//"设备已删除";
                btnDevie.TextColor = 0xFFF62F48;
            }
            btnRoom = frameTable.AddLeftCaption(string.Empty, 600, 50,true);
            btnRoom.Y = Application.GetRealHeight(60 + 12) + chidrenYaxis;
            btnRoom.TextSize = 12;
            btnRoom.TextColor = UserCenterColor.Current.TextGrayColor1;
            frameTable.AddChidren(btnRoom,ChidrenBindMode.BindEvent); 
            if (device != null)
            {
                btnRoom.Text = RenvetoRoomLogic.Current.GetRoomNameByDevice(device);
            }
            else
            {
                btnRoom.Text = Language.StringByID(R.MyInternationalizationString.uDeviceNotAssignedRoom);//"未知房间";
                btnRoom.TextColor = 0xFFF62F48;
            }
        }

        /// <summary>
        /// 刷新ICON,应对改变外观情况
        /// </summary>
        public void RefreshControlInfo()
        {
            //获取设备类型对象
            CommonDevice device = this.device;
            // A missing device keeps whatever InitControl showed, including the red fallback
            // texts.
            if (device == null)
                return;
            btnDevie.Text = LocalDevice.Current.GetDeviceEpointName(device);
            btnRoom.Text = RenvetoRoomLogic.Current.GetRoomNameByDevice(device);

            string icon = string.Empty; string selectedIcon = string.Empty;
            // Only the unselected image is applied. selectedIcon is filled but not used.
            LocalDevice.Current.GetDeviceIcon(device, ref icon, ref selectedIcon);

            btnIcon.UnSelectedImagePath = icon;
        }
        #endregion

        #region 数据相关方法
        void SetOnlineStatu(bool i_isOnline)
        {
            if (i_isOnline)
            {
                btnDevie.TextColor = UserCenterColor.Current.TextColor1;
            }
            else
            {
                btnDevie.TextColor = UserCenterColor.Current.TextGrayColor1;
            }
        }
        #endregion
    }
}
