/*
 * Shows a spinner and a wait message while a gateway is rebound on a worker thread, then always
 * closes itself. A result of 1 records 1 for the gateway in the shared status dictionary, which
 * GatewaySearchListForm also reads. It then loads that gateway's devices into memory and refreshes
 * the scene list if this is the main gateway. A result of 0 shows a tip message, and any other
 * result just closes the form.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayManage
{
    public class GatewayRebindForm: Shared.Phone.UserCenter.EditorCommonForm
    {
        /// <summary>
        /// i_dicZbGatewayDiv is the caller's own dictionary, so writes here change how the caller's
        /// rows behave on the next click or rebuild.
        /// </summary>
        public void ShowForm(ZbGateway i_gateway, Dictionary<string, int> i_dicZbGatewayDiv)
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddGateway));
            LoadingControl loadingControl = new LoadingControl();
            loadingControl.Y = Application.GetRealHeight(656);
            loadingControl.Gravity = Gravity.CenterHorizontal;
            this.bodyFrameLayout.AddChidren(loadingControl);
            loadingControl.StartAction();
            NormalViewControl btnMsg = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnMsg.Y = Application.GetRealHeight(979);
            btnMsg.TextAlignment = TextAlignment.Center;
            btnMsg.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMsg.TextID = R.MyInternationalizationString.uIsReBindingPleaseWaiting;
            this.bodyFrameLayout.AddChidren(btnMsg);

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // Waits one second, then starts the rebind.
                Thread.Sleep(1000);
                // btnMsg is passed in, so the rebind logic can change the wait text while it
                // works.
                int result = RenvetoGatewayLogic.Current.ReBindNewGateway(i_gateway, btnMsg);
                if (result == 1)
                {
                    // Replacing the value 2 means a later click on this gateway in the search list
                    // opens product info, no longer a rebind.
                    i_dicZbGatewayDiv[i_gateway.GwId] = 1;
                    LocalDevice.Current.SetDeviceToMemmoryByGateway(i_gateway.GwId, true);
                    if (i_gateway.IsMainGateWay)
                    {
                        RenvetoSceneLogic.Current.RefreshSceneUIList(true);
                    }
                }
                else if(result == 0)
                {
                    string strNetError = Language.StringByID(R.MyInternationalizationString.uTheGatewayInOtherResidenceMsg);
                    if (strNetError.Contains("{0}"))
                    {
                        strNetError = string.Format(strNetError, "\r\n");
                    }
                    ShowMassage(ShowMsgType.Tip, strNetError);
                }

                // The form closes on the main thread for every result, including failures.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    this.CloseForm();
                }, ShowErrorMode.YES);
            },
               ShowErrorMode.YES);
        }
    }
}
