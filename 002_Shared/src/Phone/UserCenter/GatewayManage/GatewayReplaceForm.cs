/*
 * Lets the user choose which other local gateway the current gateway will replace. InitMiddleFrame
 * adds a disabled confirm button, a hint and the list. It then fills the list with every local
 * gateway that has a different id but the same image type as the current one. Tapping a row marks
 * it in btnSelectIcon and enables the button. DoReplaceGateway checks that the current gateway
 * resolves to a real gateway, asks for confirmation, and opens the backup selection form for the
 * chosen gateway.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayManage
{
    public class GatewayReplaceForm : EditorCommonForm
    {

        ZigBee.Device.ZbGateway nowZbGateway = null;

        VerticalListControl listView = null;
        BottomClickButton btnConfirm = null;
        public void ShowForm(ZigBee.Device.ZbGateway i_zbGateway)
        {
            this.nowZbGateway = i_zbGateway;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uReplaceGateway));
            this.InitMiddleFrame();
        }


        void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            btnConfirm = new BottomClickButton(907);
            btnConfirm.TextID = R.MyInternationalizationString.uConfirm1;
            btnConfirm.oldBackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
            bodyFrameLayout.AddChidren(btnConfirm);
            // Disabled until a row is tapped, so DoReplaceGateway normally has a selection to work
            // with.
            btnConfirm.CanClick = false;

            btnConfirm.ButtonClickEvent += (sender, e) =>
            {
                this.DoReplaceGateway();
            };

            var txtAdvice = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(50), false);

            // The hint sits 85 scaled units above the button and the list ends 23 units above the
            // hint, so this layout depends on the button being placed first.
            txtAdvice.Y = btnConfirm.Yaxis - Application.GetRealHeight(85);
            txtAdvice.TextSize = 12f;
            txtAdvice.TextColor = UserCenterColor.Current.TextGrayColor1;
            txtAdvice.TextAlignment = TextAlignment.Center;

            txtAdvice.TextID = R.MyInternationalizationString.uPleaseSelectGatewayToBeReplaced;

            bodyFrameLayout.AddChidren(txtAdvice);


            listView = new VerticalListControl(29);
            listView.Height = txtAdvice.Y - Application.GetRealHeight(23);
            listView.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(listView);


            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                this.SetMiddleFrameInfo();
            });

        }


        void SetMiddleFrameInfo()
        {
            var allZbgateway = RenvetoGatewayLogic.Current.GetAllLocalGateway();

            List<ZigBee.Device.ZbGateway> localWays = new List<ZbGateway>();
            // Candidates exclude the current gateway itself and any gateway of another image type.
            // For example, with A (current, type 1), B (type 1) and C (type 2), only B is listed.
            for (int i = 0; i < allZbgateway.Count; i++)
            {
                if (allZbgateway[i].GwId != nowZbGateway.GwId &&
                     allZbgateway[i].LinuxImageType == nowZbGateway.LinuxImageType)
                {
                    localWays.Add(allZbgateway[i]);
                }
            }




            // Every row except the last gets a divider.
            for (int i = 0; i < localWays.Count; i++)
            {
                this.AddRowLayout(localWays[i], i != localWays.Count - 1);
            }

            this.listView.AdjustRealHeight(Application.GetRealHeight(23), true);
        }

        /// <summary>
        /// Icon of the chosen row. Its MainKey holds the chosen gateway's id, which
        /// DoReplaceGateway reads.
        /// </summary>
        MostRightIconControl btnSelectIcon = null;
        void AddRowLayout(ZigBee.Device.ZbGateway localWay, bool addLine)
        {
            var btnFrame = new FrameRowControl(this.listView.rowSpace / 2);

            this.listView.AddChidren(btnFrame);

            var btnLeft = btnFrame.AddLeftIcon(81, null);

            RenvetoGatewayLogic.Current.SetGatewayIcon(btnLeft, localWay);


            string gatewayName = RenvetoGatewayLogic.Current.GetGatewayName(localWay);
            // A gateway without a name is listed under the undistinguished-device text.
            if (gatewayName == string.Empty)
            {
                gatewayName = Language.StringByID(R.MyInternationalizationString.uUnDistinguishTheGatewayDevice);
            }
            var btnEditor = btnFrame.AddTopView(gatewayName, 700, true);


            var nowRoom = RenvetoRoomLogic.Current.GetRoomByGateway(localWay.GwId);
            var roomName = RenvetoRoomLogic.Current.GetRoomName(nowRoom);
            var btnTime = btnFrame.AddBottomView(roomName, 700, true);

            var btnSelect = btnFrame.AddMostRightEmptyIcon(58, 58);
            btnSelect.MainKey = localWay.GwId;

            // The icon always uses the selected image; selection is shown by making it visible,
            // and it stays hidden until its row is tapped.
            btnSelect.Visible = false;
            btnSelect.UnSelectedImagePath = "Item/ItemSelected.png";

            if (addLine)
            {
                btnFrame.AddBottomLine();
            }

            // Hides the previous row's icon, shows this one and enables confirm. There is no
            // deselect, so once enabled the button stays enabled.
            btnFrame.ButtonClickEvent += (sender, e) =>
            {
                if (btnSelectIcon != null)
                {
                    btnSelectIcon.Visible = false;
                }

                btnSelect.Visible = true;
                this.btnSelectIcon = btnSelect;
                this.btnSelectIcon.MainKey = localWay.GwId;

                this.btnConfirm.CanClick = true;

            };


        }


        void DoReplaceGateway()
        {
            if (this.btnSelectIcon == null)
            {
                return;
            }


            ZigBee.Device.ZbGateway realGateway = null;
            // The current gateway must resolve to a real gateway. If it does not, a lost-gateway
            // tip is shown and nothing else happens.
            if (!RenvetoGatewayLogic.Current.GetRealGateway(ref realGateway, this.nowZbGateway.GwId))
            {
                RenvetoMessageLogic.Current.ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg));
                return;
            }
            var oldGateway = RenvetoGatewayLogic.Current.GetLocalGateway(btnSelectIcon.MainKey);

            var msg = Language.StringByID(R.MyInternationalizationString.uReplaceGatewayConfirmMsg);
            msg = msg.Replace("{0}", RenvetoGatewayLogic.Current.GetGatewayName(oldGateway));
            this.ShowMassage(ShowMsgType.Confirm, msg, () =>
            {
                var nextForm = new GatewayReplaceBackUpListForm();
                // The next form receives the real current gateway and the chosen gateway's id,
                // whose backups it lists.
                nextForm.AddForm(realGateway, this.btnSelectIcon.MainKey);
            });


        }
    }
}
