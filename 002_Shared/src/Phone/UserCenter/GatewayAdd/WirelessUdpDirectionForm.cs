/*
 * Shows the instruction page for adding a wireless gateway over UDP: a gateway picture, centred
 * tip lines, an underlined link that opens the phone's WiFi settings, a help button and a Next
 * button. It keeps no state of its own. Next replaces this form with WirelessUdpSelectNetworkForm,
 * which reads the phone's current SSID, so the user is expected to join the right network through
 * the link first.
 */
using System;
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
using Android.Views;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    public class WirelessUdpDirectionForm : EditorCommonForm
    {
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddWirelessGateway));

            this.InitMiddleFrame();
        }

        /// <summary>
        /// Lays the controls out top to bottom, each placed from the Bottom of the one above it.
        /// </summary>
        private void InitMiddleFrame()
        {
            // Clears any earlier content so that rebuilding the page does not duplicate the
            // controls.
            this.ClearBodyFrame();
            FrameLayout btnGwImage = new FrameLayout();
            btnGwImage.Width = GetPictrueRealSize(852);
            btnGwImage.Height = GetPictrueRealSize(478);
            btnGwImage.Y = Application.GetRealHeight(251);
            btnGwImage.Gravity = Gravity.CenterHorizontal;
            btnGwImage.BackgroundImagePath = "Gateway/WirelessGatewaySearching.png";
            this.bodyFrameLayout.AddChidren(btnGwImage);
            

            // Splits the localized tip on "{0}" into one centred line per piece; empty pieces are
            // dropped, so "A{0}{0}B" gives two lines.
            string[] strAdddGatewayMsgs = Language.StringByID(R.MyInternationalizationString.uAddUdpWirelessGatewayMsg2).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            int CurrentBottom = btnGwImage.Bottom + Application.GetRealHeight(128);
            for (var i = 0; i < strAdddGatewayMsgs.Length; i++)
            {
                NormalViewControl btnAddTip = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                btnAddTip.Y = CurrentBottom;
                btnAddTip.Text = strAdddGatewayMsgs[i];
                btnAddTip.TextAlignment = TextAlignment.Center;
                btnAddTip.TextColor = UserCenterColor.Current.TextGrayColor3;
                this.bodyFrameLayout.AddChidren(btnAddTip);
                CurrentBottom = btnAddTip.Bottom;
            }

            // 底部跳转到WIFI按钮
            NormalViewControl btnWifiSeting = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(50), false);
            // The link sits 12 units below the last tip line, so its position follows however many
            // tip lines were produced.
            btnWifiSeting.Y = CurrentBottom + Application.GetRealHeight(12);
            btnWifiSeting.TextSize = 12;
            btnWifiSeting.TextAlignment = TextAlignment.Center;
            btnWifiSeting.TextColor = 0xFF0075FF;
            btnWifiSeting.Text = Language.StringByID(R.MyInternationalizationString.uGotoSettion);
            btnWifiSeting.ButtonClickEvent += (sender, e) =>
            {
                // Opens the system WiFi settings so the user can switch networks before going on.
                RenvetoWifiLogic.Current.OpenAppWifiSettion();
            };
            this.bodyFrameLayout.AddChidren(btnWifiSeting);

            // The underline width is measured from the rendered link text, so it spans only the
            // text and not the full-width label.
            int TextWidth = btnWifiSeting.GetRealWidthByText();
            NormalViewControl btnWifiSetingBottomLine = new NormalViewControl(TextWidth, ControlCommonResourse.BottomLineHeight, false);
            btnWifiSetingBottomLine.BackgroundColor = 0xFF0075FF;
            btnWifiSetingBottomLine.Gravity = Gravity.CenterHorizontal;
            // Raised 8 units into the bottom of the label so the line sits just under the text; it
            // uses the same colour as the link text.
            btnWifiSetingBottomLine.Y = btnWifiSeting.Bottom - Application.GetRealHeight(8);
            this.bodyFrameLayout.AddChidren(btnWifiSetingBottomLine);

            // 初始化右上角的帮助按钮
            NormalViewControl btnHelp = AddHelpControl();
            btnHelp.ButtonClickEvent += (sender, e) =>
            {
                AddGatewayHelpForm helpformr = new AddGatewayHelpForm();
                // Uses the "Udp" help key, the same one WirelessUdpSelectNetworkForm uses.
                helpformr.AddForm("Udp");
            };

            BottomClickButton btnNextStep = new BottomClickButton(907);
            btnNextStep.TextID = R.MyInternationalizationString.uNextway;
            this.bodyFrameLayout.AddChidren(btnNextStep);
            btnNextStep.ButtonClickEvent += (sender, e) => 
            {
                // Replaces this form with the network selection step, so going back from there
                // does not return to this page.
                WirelessUdpSelectNetworkForm form = new WirelessUdpSelectNetworkForm();
                this.AddFromAndRemoveNowForm(form);
                
            };
        }

    }
}
