/*
 * Lists gateways from one of three sources, chosen by i_GatewayDiv. Value 1 uses
 * RenvetoGatewayLogic's local gateways, 2 uses ZbGateway.GateWayList, and any other value uses the
 * values of UserCenterResourse.DicReceiveGatewayTest. Each row shows the gateway's local
 * connection flag and has an editor button that sends a fixed-position command. Tapping the row
 * opens HideOptionGatewayInfoMenuForm for that gateway.
 */
using System.Collections.Generic;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.HideOption
{
    public class HideOptionGatewayListForm : EditorCommonForm
    {
        /// <summary>
        /// Replaced on each InitMiddleFrame so that AddRowLayout adds rows to the current list.
        /// </summary>
        VerticalListControl listview;

        /// <summary>
        /// Any value other than 1 or 2, e.g. 0 or 3, is treated as the broadcast case.
        /// SetMiddleFrameInfo uses the same mapping.
        /// </summary>
        public void ShowForm(int i_GatewayDiv)
        {
            if (i_GatewayDiv == 1)
            {
                SetTitleText("本地网关");
            }
            else if (i_GatewayDiv == 2)
            {
                SetTitleText("缓存中的网关");
            }
            else
            {
                SetTitleText("广播搜到的网关");
            }
            InitMiddleFrame(i_GatewayDiv);
        }

        private void InitMiddleFrame(int i_GatewayDiv)
        {
            ClearBodyFrame();
            listview = new VerticalListControl(29);
            listview.Height = this.bodyFrameLayout.Height;
            listview.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(listview);

            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                SetMiddleFrameInfo(i_GatewayDiv);
            }, ShowErrorMode.YES);
        }

        private void SetMiddleFrameInfo(int i_GatewayDiv)
        {
            List<ZbGateway> zbGateways = null;
            if (i_GatewayDiv == 1)
            {
                zbGateways = RenvetoGatewayLogic.Current.GetAllLocalGateway();
            }
            else if (i_GatewayDiv == 2)
            {
                zbGateways = ZbGateway.GateWayList;
            }
            else
            {
                // The dictionary values are gathered into a list so they can be read by index
                // below.
                zbGateways = new List<ZbGateway>();
                foreach (var ip in UserCenterResourse.DicReceiveGatewayTest.Values)
                {
                    zbGateways.Add(ip);
                }
            }
            for (int i = 0; i < zbGateways.Count; i++)
            {
                // Every row except the last gets a bottom line. With 3 gateways, rows 0 and 1 get
                // one and row 2 does not.
                AddRowLayout(zbGateways[i], i != zbGateways.Count - 1);
            }
            listview.AdjustRealHeight(Application.GetRealHeight(23), true);
        }

        private void AddRowLayout(ZbGateway i_gateway, bool addLine)
        {
            var gatewayRow = new GatewayRowControl(i_gateway,listview.rowSpace/2);
            listview.AddChidren(gatewayRow);
            gatewayRow.InitControl(81);

            if (addLine)
            {
                gatewayRow.frameTable.AddBottomLine();
            }

            // Sits right of the IP label, with the same height and Y, so it reads on the same
            // line.
            var btnConnectStatus=new NormalViewControl(Application.GetRealWidth(700), gatewayRow.btnIp.Height, false);            
            btnConnectStatus.TextSize = 12;
            btnConnectStatus.X=gatewayRow.btnIp.Right;
            btnConnectStatus.Y = gatewayRow.btnIp.Y;
            btnConnectStatus.Text = "本地连接:" + i_gateway.localIsConnected;
            gatewayRow.frameTable.AddChidren(btnConnectStatus, ChidrenBindMode.BindEvent);

            // The button's text is replaced with the fixed-position string. Tapping it sends the
            // command for this row's gateway only.
            var btnEditorIp = gatewayRow.AddEditorControl(false);
            btnEditorIp.TextID = R.MyInternationalizationString.uFixedPosition;
            btnEditorIp.ButtonClickEvent += (sender, e) =>
            {
                RenvetoGatewayLogic.Current.SetFixedPositionCommand(i_gateway);
            };

            // The menu form gets the same gateway object that this row displays.
            gatewayRow.frameTable.ButtonClickEvent += (sender, e) =>
            {
                var listForm = new HideOptionGatewayInfoMenuForm();
                listForm.AddForm(i_gateway);
            };
        }
    }
}
