/*
 * Builds a round avatar for one device MAC, one device endpoint or one gateway: a white circle
 * holding a smaller tinted circle and a centred icon. Each InitControl overload records its input
 * in deviceMac, deviceEpoint or zbGateway and adds both layers. RefreshControl later reads those
 * fields to redraw only btnIcon. It picks the endpoint path when deviceEpoint was set, the MAC
 * path when only deviceMac was set, and the gateway path otherwise. InitControl has to run before
 * RefreshControl, because btnIcon is created there.
 */
using Shared.Common;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 单个设备的头像
    /// </summary>
    public class DeviceInfoIconControl : FrameLayoutStatuControl
    {
        #region 构造函数
        public DeviceInfoIconControl()
            : base(0)
        {
            this.Height = GetPictrueRealSize(207);
            this.Width = GetPictrueRealSize(207);//总的大小
            this.BackgroundColor = UserCenterColor.Current.White;
            // A radius of half the 207 side turns the square frame into a circle.
            this.Radius = (uint)GetPictrueRealSize(207) / 2;
            //不需要点击状态
            this.UseClickStatu = false;
        }
        #endregion

        #region 用到的控件
        /// <summary>
        /// 设备Mac地址
        /// </summary>
        private string deviceMac;
        /// <summary>
        /// 网关对象
        /// </summary>
        private ZbGateway zbGateway;
        /// <summary>
        /// 背景图
        /// </summary>
        NormalViewControl btnIcon;
        #endregion

        #region 控件方法
        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitControl(CommonDevice i_device)
        {
            deviceMac = i_device.DeviceAddr;
            // The inner circle is inset by 12 on each side, so in design units it is 207 - 12 - 12
            // = 183.
            int iconSize = GetPictrueRealSize(207) - GetPictrueRealSize(12) - GetPictrueRealSize(12);
            var btnSelect = new NormalViewControl(iconSize, iconSize, false);
            btnSelect.BackgroundColor = 0xFFFEF1ED;
            btnSelect.Radius = (uint)(iconSize / 2);
            btnSelect.Gravity = Gravity.Center;
            this.AddChidren(btnSelect, ChidrenBindMode.BindEvent);

            // All device objects sharing this MAC are passed to the icon setter together. When
            // none are found, an OTA device object for the MAC is added so the setter still
            // receives one element.
            var devices = LocalDevice.Current.GetDevicesByMac(deviceMac,true);
            if(devices.Count == 0)
                devices.Add(LocalDevice.Current.GetOTADevice(deviceMac, 200));
            btnIcon = new NormalViewControl(GetPictrueRealSize(121), GetPictrueRealSize(121), false);
            btnIcon.Gravity = Gravity.Center;
            LocalDevice.Current.SetDeviceObjectIconToControl(btnIcon, devices);
            this.AddChidren(btnIcon, ChidrenBindMode.BindEvent);
        }

        /// <summary>
        /// -1 means no endpoint was given. RefreshControl tests this field first to choose the
        /// endpoint path.
        /// </summary>
        private int deviceEpoint = -1;

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="deviceMacAddr">设备Mac地址</param>
        /// <param name="epoint">设备端点</param>
        public void InitControl(string deviceMacAddr, int epoint)
        {
            deviceMac = deviceMacAddr;
            deviceEpoint = epoint;
            int iconSize = GetPictrueRealSize(207) - GetPictrueRealSize(12) - GetPictrueRealSize(12);
            var btnSelect = new NormalViewControl(iconSize, iconSize, false);
            btnSelect.BackgroundColor = 0xFFFEF1ED;
            btnSelect.Radius = (uint)(iconSize / 2);
            btnSelect.Gravity = Gravity.Center;
            this.AddChidren(btnSelect, ChidrenBindMode.BindEvent);

            btnIcon = new NormalViewControl(GetPictrueRealSize(121), GetPictrueRealSize(121), false);
            btnIcon.Gravity = Gravity.Center;
            CommonDevice Device = LocalDevice.Current.GetDevice(deviceMacAddr, epoint);
            LocalDevice.Current.SetDeviceIconToControl(btnIcon, Device);

            this.AddChidren(btnIcon, ChidrenBindMode.BindEvent);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="i_gateway"></param>
        public void InitControl(ZbGateway i_gateway)
        {
            zbGateway = i_gateway;
            int iconSize = GetPictrueRealSize(207) - GetPictrueRealSize(12) - GetPictrueRealSize(12);
            var btnSelect = new NormalViewControl(iconSize,iconSize,false);
            btnSelect.BackgroundColor = 0xFFFEF1ED;
            btnSelect.Radius = (uint)(iconSize / 2);
            btnSelect.Gravity = Gravity.Center;
            this.AddChidren(btnSelect,ChidrenBindMode.BindEvent);
            btnIcon = new NormalViewControl(GetPictrueRealSize(121), GetPictrueRealSize(121), false);
            btnIcon.Gravity = Gravity.Center;
            RenvetoGatewayLogic.Current.SetGatewayIcon(btnIcon,i_gateway);
            this.AddChidren(btnIcon, ChidrenBindMode.BindEvent);
        }

        /// <summary>
        /// 刷新控件
        /// </summary>
        public void RefreshControl()
        {
            // The order matters. The endpoint overload sets both deviceMac and deviceEpoint, so
            // without this check first that case would fall into the MAC branch.
            if (deviceEpoint != -1)
            {
                CommonDevice Device = LocalDevice.Current.GetDevice(deviceMac, deviceEpoint);
                LocalDevice.Current.SetDeviceIconToControl(btnIcon, Device);
            }
            else if (deviceMac != null)
            {
                // This repeats the MAC lookup and OTA fallback from InitControl so a refresh
                // yields the same icon choice.
                var devices = LocalDevice.Current.GetDevicesByMac(deviceMac, true);
                if (devices.Count == 0)
                    devices.Add(LocalDevice.Current.GetOTADevice(deviceMac, 200));
                LocalDevice.Current.SetDeviceObjectIconToControl(btnIcon, devices);
            }
            else
            {
                // This is reached when neither deviceEpoint nor deviceMac was set, which is the
                // case after the gateway overload.
                RenvetoGatewayLogic.Current.SetGatewayIcon(btnIcon, zbGateway);
            }
        }
        #endregion


    }
}
