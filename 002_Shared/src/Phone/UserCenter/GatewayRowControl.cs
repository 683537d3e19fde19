/*
 * Shows one gateway as a list row with an icon, a name that carries a main or sub gateway suffix,
 * and its IP address. Only the gateway id is kept. The zbGateway property resolves it from the
 * local list first and from the real gateways second. InitControl draws the row and then fetches
 * gateway info on a worker thread. When that fetch returns data, RefreshControl runs on the main
 * thread to update the online colour and the name.
 */
using Shared.Common;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 集中器信息
    /// </summary>
    public class GatewayRowControl : RowLayoutControl
    {
        #region 控件相关
        public NormalViewControl btnName;//名字
        public IconViewControl btnIcon;//图标

        public NormalViewControl btnIp;//IP
        #endregion

        #region 数据相关
        string zbGatewayId = string.Empty;
        public ZbGateway zbGateway 
        { 
            get 
            { 
                // The locally stored gateway is preferred. GetRealGateway is consulted only when
                // it is missing, and the result can still be null.
                var gw = RenvetoGatewayLogic.Current.GetLocalGateway(zbGatewayId);
                if (gw != null)
                    return gw;
                RenvetoGatewayLogic.Current.GetRealGateway(ref gw, zbGatewayId);
                return gw;
            } 
        }

        /// <summary>
        /// The field starts as false, so the IsOnline = true in InitControl is a real change and
        /// colours the name normally.
        /// </summary>
        bool m_IsOnline = false;
        public bool IsOnline
        {
            get { return m_IsOnline; }
            set 
            {
                if (m_IsOnline != value)
                {
                    m_IsOnline = value;
                    SetOnlineStatu(m_IsOnline);
                }
            }
        }
        #endregion

        #region 控件方法
        public GatewayRowControl(ZbGateway i_zbGateway, int i_ChidrenYaxis = 0)
            : base(i_ChidrenYaxis)
        {
            zbGatewayId = i_zbGateway.GwId;
        }

        public void InitControl(int iconSize)
        {
            ZbGateway zbway = this.zbGateway;
            btnIcon = frameTable.AddLeftIcon(iconSize, null);
            if (zbway != null)
                RenvetoGatewayLogic.Current.SetGatewayIcon(btnIcon, zbway);
           // An empty name, including the case of a missing gateway, is replaced by the text for
           // an unidentified gateway and gets no suffix.
           string name = zbway != null? RenvetoGatewayLogic.Current.GetGatewayName(zbway):string.Empty;
            if (name == string.Empty)
            {
                name = Language.StringByID(R.MyInternationalizationString.uUnDistinguishTheGatewayDevice);
            }
            else
            {
                // A result of 1 appends the main-gateway label and 2 appends the sub-gateway
                // label. Any other value leaves the name bare.
                int iflog = RenvetoGatewayLogic.Current.IsMainGateway(zbGatewayId);
                if (iflog == 1)
                { 
                    name = name + "(" + Language.StringByID(R.MyInternationalizationString.uMainGateway) + ")";
                }
                else if (iflog == 2)
                {
                    name = name + "("+ Language.StringByID(R.MyInternationalizationString.uChidrenGateway) + ")";
                }
            }

            btnName = frameTable.AddTopView(name, 700, true);

            btnIp = frameTable.AddBottomView(zbway!=null?zbway.GwIP:string.Empty, 600, true);
            // This comes after btnName exists, because SetOnlineStatu writes its text colour.
            IsOnline = true;
            if (zbway != null)
            {
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    // The call runs off the UI thread. A null result means nothing is refreshed.
                    var data = RenvetoGatewayLogic.Current.GetGatewayInfo(zbway, false, ShowErrorMode.NO);
                    if (data != null)
                    {
                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            // UI changes are sent back to the main thread through RunMain.
                            RefreshControl(zbway);
                        }, ShowErrorMode.YES);
                    }
                }, ShowErrorMode.YES);
            }
        }
        #endregion

        #region 数据相关方法
        public void RefreshControl(ZbGateway zbway)
        {
            // A non-null gateway replaces the stored id, so the zbGateway property below resolves
            // this gateway.
            if (zbway != null)
                zbGatewayId = zbway.GwId;
            var online = RenvetoGatewayLogic.Current.CheckGatewayOnlineByMemory(zbway);
            IsOnline = online;
            // Unlike InitControl, this path has no fallback text for an empty name.
            var name = RenvetoGatewayLogic.Current.GetGatewayName(zbGateway);
            int iflog = RenvetoGatewayLogic.Current.IsMainGateway(zbGatewayId);
            if (iflog == 1)
            {
                name = name + "(" + Language.StringByID(R.MyInternationalizationString.uMainGateway) + ")";
            }
            else if (iflog == 2)
            {
                name = name + "(" + Language.StringByID(R.MyInternationalizationString.uChidrenGateway) + ")";
            }
            btnName.Text = name;
        }

        void SetOnlineStatu(bool online)
        {
            m_IsOnline = online;
            if (!online)
            {
                btnName.TextColor = UserCenterColor.Current.TextGrayColor2;
            }
            else
            {
                btnName.TextColor = UserCenterColor.Current.TextColor1;
            }
        }
        #endregion
        #region 改变控件布局
        /// <summary>
        ///改变本身的高度
        /// </summary>
        public void ChangedHight(int i_height)
        {
            // The inner table and the row itself are resized together so their heights stay equal.
            if (this.frameTable != null)
                this.frameTable.Height = Application.GetRealHeight(i_height);
            this.Height = Application.GetRealHeight(i_height);
        }

        #endregion
    }
}
