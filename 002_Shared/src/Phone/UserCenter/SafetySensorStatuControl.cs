/*
 * A white rounded card for one security sensor. The top line shows the device's room on the left
 * and a status caption on the right, and a divider separates it from a line with the device name
 * and its online state. InitControl builds these views, and SetOnlineStatu later switches the
 * online text and colour. SetSensoReportInfo replaces the online text with a red alert message and
 * a tip icon, creating those two views on the first message and only updating the text afterwards.
 */
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 安防传感器状态控制
    /// </summary>
    public class SafetySensorStatuControl : FrameLayout
    { 
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public SafetySensorStatuControl()
        {
            this.Height = Application.GetRealHeight(256);
            this.Width = Application.GetRealWidth(968);
            this.Gravity = Gravity.CenterHorizontal; 
            this.BackgroundColor = UserCenterColor.Current.White;
            this.Radius = (uint)Application.GetRealHeight(17);
        }
        #region 界面展示方法
        NormalViewControl btnOnline;//在线状态

        #region 报警状态
        IconViewControl btnMsgIcon;
        NormalViewControl btnMsg;
        #endregion
        //初始化
        public void InitControl(ZigBee.Device.CommonDevice device)
        {
            //设备的位置
            NormalViewControl textboxLoction = new NormalViewControl(400, 49, true);
            textboxLoction.Y = Application.GetRealHeight(40);
            textboxLoction.X = Application.GetRealWidth(46);
            textboxLoction.TextSize = 12;
            textboxLoction.TextColor = UserCenterColor.Current.TextGrayColor3;
            textboxLoction.Text = RenvetoRoomLogic.Current.GetRoomNameByDevice(device);
            this.AddChidren(textboxLoction);

            //在线状态标识
            NormalViewControl labelIsOnline = new NormalViewControl(200, 49, true);
            labelIsOnline.Y = textboxLoction.Y;
            // Right-aligned views end 46 from the right edge: X = width - (200 + 46), so a
            // 200-wide view finishes 46 short of the edge.
            labelIsOnline.X = this.Width - Application.GetRealWidth(200+46);
            labelIsOnline.TextSize = 12;
            labelIsOnline.TextAlignment = TextAlignment.CenterRight;
            labelIsOnline.TextColor = UserCenterColor.Current.TextGrayColor1;
            labelIsOnline.TextID = R.MyInternationalizationString.uStatu;
            this.AddChidren(labelIsOnline);

            //分割线
            NormalViewControl splitLine = new NormalViewControl(Application.GetRealWidth(876), ControlCommonResourse.BottomLineHeight, false);
            splitLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            splitLine.X = Application.GetRealWidth(46);
            splitLine.Y = Application.GetRealHeight(104);
            this.AddChidren(splitLine);

            //设备名
            NormalViewControl textboxName = new NormalViewControl(400, 58, true);
            textboxName.X = Application.GetRealWidth(46);
            textboxName.Y = Application.GetRealHeight(141);
            textboxName.Text = LocalDevice.Current.GetDeviceEpointName(device);
            this.AddChidren(textboxName);

            //设备状态
            btnOnline = new NormalViewControl(200, 58, true);
            btnOnline.X = this.Width - Application.GetRealWidth(200+46);
            btnOnline.Y = textboxName.Y;
            btnOnline.TextAlignment = TextAlignment.CenterRight;
            // The first online state is set before the view is added, using the device check from
            // LocalDevice.
            SetOnlineStatu(LocalDevice.Current.CheckDeviceIsOnline(device, true));
            this.AddChidren(btnOnline);
        }

        /// <summary>
        /// This needs InitControl to have run, because btnOnline is created there.
        /// </summary>
        public void SetOnlineStatu(bool online)
        {
            if (online)
            {
                btnOnline.TextID = R.MyInternationalizationString.uOnline;
                btnOnline.TextColor = UserCenterColor.Current.TextColor1;
            }
            else
            {
                btnOnline.TextID = R.MyInternationalizationString.uOffLine;
                btnOnline.TextColor = UserCenterColor.Current.TextGrayColor1;
            }
        }

        /// <summary>
        /// 设置传感器状态信息
        /// </summary>
        /// <param name="reportInfo"></param>
        public void SetSensoReportInfo(IASZoneReportInfo reportInfo)
        {
            if (reportInfo == null)
                return;
            // Priority is the demolition message, then the battery message, then the alarm
            // message. For example, with both an alarm and a battery message present, the battery
            // text is shown.
            string msg = reportInfo.AlarmMsg;
            if (reportInfo.DemolishmenMsg != null)
                msg = reportInfo.DemolishmenMsg;
            else if (reportInfo.BatteryMsg != null)
                msg = reportInfo.BatteryMsg;
            // A null or empty message leaves the card unchanged and the online text visible.
            if (msg == null || msg == string.Empty)
                return;
            // Nothing in this control shows the online text again once an alert has hidden it.
            btnOnline.Visible = false;
            // The alert views are created only on the first message. Later calls just replace the
            // text.
            if (btnMsg == null)
            {
                btnMsgIcon = new IconViewControl(58,true);
                btnMsgIcon.X = Application.GetRealWidth(864);
                btnMsgIcon.Y = Application.GetRealHeight(141);
                btnMsgIcon.UnSelectedImagePath = "Item/Tips.png";
                this.AddChidren(btnMsgIcon);
                btnMsg = new NormalViewControl(400, 58, true);
                btnMsg.TextAlignment = TextAlignment.CenterRight;
                btnMsg.TextColor = 0xFFF34747;
                // In design units with a width of 968, the message spans 453 to 853. That ends 11
                // before the 58-wide tip icon at 864, which reaches 922.
                btnMsg.X = this.Width - Application.GetRealWidth(400 + 115);
                btnMsg.Y = Application.GetRealHeight(141);
                this.AddChidren(btnMsg); 
            }
            btnMsg.Text = msg;
        }
        #endregion
    }
}
