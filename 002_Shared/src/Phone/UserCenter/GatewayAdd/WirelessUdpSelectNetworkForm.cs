/*
 * Reads the phone's current WiFi SSID on a worker thread and builds a page showing it read-only,
 * with a password field. If the SSID cannot be read, a tip is shown, the progress bar closes in
 * reload mode and the page is not built. Next requires a non-empty password, starts smart
 * connection with the shown SSID and the password, and replaces this form with
 * WirelessUdpSearchForm. That form stops the smart connection when it closes.
 */
using Shared.Common;
using Android.Graphics.Drawables;
using Android.Graphics;
using Shared.Phone.UserCenter;
using Android.Widget;
using GateWay.Droid;
using Android.Content;
using ZigBee.Common;
using Android.OS;
using System.Security.Cryptography;
using Android.Net;
using Android.Runtime;
using ZigBee.Device;
using Shared.Phone.UserCenter.GatewayManage;
using System.Net.Sockets;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    public class WirelessUdpSelectNetworkForm : EditorCommonForm
    {
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddWirelessGateway));
            // The SSID is read on a worker thread behind a progress bar, and the page is then
            // built on the main thread with the value that was read.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                this.ShowProgressBar("");
                var ssid = RenvetoWifiLogic.Current.SSID;
                // A null SSID stops here: a tip is shown, the progress bar closes in reload mode
                // and the body stays empty.
                if (ssid == null)
                {
                    string Errortip = Language.StringByID(R.MyInternationalizationString.uGetSsidFail);
                    this.ShowMassage(ShowMsgType.Tip, Errortip);
                    this.CloseProgressBar(ShowReLoadMode.YES);
                    return;
                }
                // The progress bar is closed before the body is built, so it does not cover the
                // new controls.
                this.CloseProgressBar(ShowReLoadMode.NO);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    this.InitMiddleFrame(ssid);
                });
            });
        }

        private void InitMiddleFrame(string ssid)
        {
            // Clears the body so the page is not built twice.
            this.bodyFrameLayout.RemoveAll();

            FrameLayout frameConnetion = new FrameLayout();
            frameConnetion.Height = Application.GetRealHeight(409);
            frameConnetion.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(frameConnetion);

            NormalViewControl lblConnetMsg = new NormalViewControl(600, 64, true);
            lblConnetMsg.X = ControlCommonResourse.XXLeft;
            lblConnetMsg.Y = Application.GetRealHeight(30);
            lblConnetMsg.TextSize = 15;
            lblConnetMsg.TextID = R.MyInternationalizationString.uPleaseSelectNetwork;
            frameConnetion.AddChidren(lblConnetMsg);

            // The SSID row is a caption view, not an input, and UseClickStatu is false, so the
            // user cannot change the network here.
            FrameCaptionViewControl rowWifi = new FrameCaptionViewControl("WiFi", ssid, 0);
            rowWifi.UseClickStatu = false;
            rowWifi.Y = Application.GetRealHeight(124);
            frameConnetion.AddChidren(rowWifi);
            rowWifi.InitControl();
            rowWifi.AddBottomLine();

            FrameCaptionInputControl rowPsw = new FrameCaptionInputControl(Language.StringByID(R.MyInternationalizationString.uPassword), string.Empty, 0);
            rowPsw.Y = rowWifi.Bottom + Application.GetRealHeight(9);
            frameConnetion.AddChidren(rowPsw);
            rowPsw.InitControl();

            // The password starts masked, matching the eye icon's unselected image; the toggle
            // below flips both together, so they stay in step.
            rowPsw.txtInput.SecureTextEntry = true;
            rowPsw.txtInput.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputWifiPassword);
            MostRightIconControl btnView = rowPsw.AddMostRightEmptyIcon(81, 81);
            btnView.UnSelectedImagePath = "Item/HidenPWD.png";
            btnView.SelectedImagePath = "Item/UnHidenPWD.png";
            rowPsw.ChangedChidrenBindMode(btnView, ChidrenBindMode.NotBind);
            btnView.ButtonClickEvent += (sender, e) =>
            {
                btnView.IsSelected = !btnView.IsSelected;
                rowPsw.txtInput.SecureTextEntry = !rowPsw.txtInput.SecureTextEntry;
            };

            // Inline error line under the panel; it is empty until the password check fails.
            NormalViewControl btnMsg = new NormalViewControl(rowPsw.txtInput.Width, false);
            btnMsg.X = ControlCommonResourse.XXLeft;
            btnMsg.Y = frameConnetion.Bottom + Application.GetRealHeight(23);
            btnMsg.TextSize = 12;
            btnMsg.Height = Application.GetRealHeight(40);
            btnMsg.TextColor = UserCenterColor.Current.ErrorColor;
            this.bodyFrameLayout.AddChidren(btnMsg);

            // 初始化右上角的帮助按钮
            NormalViewControl btnHelp = AddHelpControl();
            btnHelp.ButtonClickEvent += (sender, e) =>
            {
                AddGatewayHelpForm helpformr = new AddGatewayHelpForm();
                helpformr.AddForm("Udp");
            };

            BottomClickButton btnNextStep = new BottomClickButton(907);
            btnNextStep.TextID = R.MyInternationalizationString.uNextway;
            this.bodyFrameLayout.AddChidren(btnNextStep);

            btnNextStep.MouseUpEventHandler += (sender, e) =>
            {
                // The previous error is cleared first, so a corrected field does not keep showing
                // an old message.
                btnMsg.Text = string.Empty;

                // Only the password is checked, because the SSID always comes from the non-null
                // value read in ShowForm.
                if (rowPsw.Text == string.Empty)
                {
                    btnMsg.Text = Language.StringByID(R.MyInternationalizationString.uPleaseInputWifiPassword);
                    return;
                }

                // Passes the SSID shown in the row and the typed password, with an empty string as
                // the third argument; this form does not check whether the call succeeded.
                RenvetoWifiLogic.Current.StartSmartConnection(rowWifi.Text, rowPsw.Text, string.Empty);
                WirelessUdpSearchForm form = new WirelessUdpSearchForm();
                // Replaces this form with the search form, whose CloseFormBefore stops the smart
                // connection started on the line above.
                this.AddFromAndRemoveNowForm(form);
            };
        }
    }
}
