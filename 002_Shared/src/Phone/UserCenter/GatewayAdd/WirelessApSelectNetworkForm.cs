/*
 * Collects a home WiFi name and password and sends them to the gateway over its access-point
 * connection. InitMiddleFrame builds a white input panel, an inline error label and instruction
 * lines. The Next handler checks that both fields are non-empty, writing the first missing one
 * into the error label. It then sends both values through
 * RenvetoWifiLogic.Current.SendApHomeWifiPassword: on success it closes this form and opens
 * WirelessApDirection3Form, and on failure it shows an error dialog and stays open.
 * ShowWifiListView builds a tappable overlay list that fills the WiFi field, and CloseFormBefore
 * closes the AP TCP connection before the base close runs.
 */
using Shared.Common;
using Shared.Phone.UserCenter;
using System;
using Android.Graphics.Drawables;
using Android.Graphics;
using ZigBee.Device;
using Shared.Phone.UserCenter.GatewayManage;
using Android.Widget;
using Android.Content;
using Android.Runtime;
using ZigBee.Common;
using System.Net.Sockets;
using Android.OS;
using GateWay.Droid;
using Android.Views;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    // 直接去连接
    public class WirelessApSelectNetworkForm : EditorCommonForm
    {
        /// <summary>
        /// Entry point: sets the title first, then builds the body, so the page is ready in one
        /// call.
        /// </summary>
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddWirelessGateway));

            this.InitMiddleFrame();
        }

        // 添加
        private void InitMiddleFrame()
        {
            // Clears the body so that calling InitMiddleFrame again replaces the controls instead
            // of stacking a second set.
            this.bodyFrameLayout.RemoveAll();

            // White panel 409 units tall holding the prompt, the WiFi row and the password row;
            // its Bottom is the anchor for the error label and the instruction block placed below
            // it.
            FrameLayout frameConnetion = new FrameLayout();
            frameConnetion.Height = Application.GetRealHeight(409);
            frameConnetion.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(frameConnetion);

            NormalViewControl lblConnetMsg = new NormalViewControl(600, 64, true);
            lblConnetMsg.X = ControlCommonResourse.XXLeft;
            lblConnetMsg.Y = Application.GetRealHeight(30);
            lblConnetMsg.TextSize = 15;
            lblConnetMsg.TextID = R.MyInternationalizationString.uPleaseInputWifiAndPassword;
            frameConnetion.AddChidren(lblConnetMsg);

            FrameCaptionInputControl rowWifi = new FrameCaptionInputControl("WiFi", "", 0);
            rowWifi.Y = Application.GetRealHeight(124);
            frameConnetion.AddChidren(rowWifi);
            rowWifi.InitControl();
            rowWifi.AddBottomLine();
            rowWifi.txtInput.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputHomeWifiAccount);
            rowWifi.RightOffset = 0 - Application.GetRealWidth(18);
            MostRightIconControl imgWifiDown = rowWifi.AddMostRightEmptyIcon(58, 58);
            imgWifiDown.UnSelectedImagePath = "Item/Down.png";
            rowWifi.ChangedChidrenBindMode(imgWifiDown, ChidrenBindMode.NotBind);
            imgWifiDown.ButtonClickEvent += (sender, e) =>
            {
            };


            // Placed 9 units under the WiFi row so the two rows sit as one group inside the panel.
            FrameCaptionInputControl rowPsw = new FrameCaptionInputControl(Language.StringByID(R.MyInternationalizationString.uPassword), string.Empty, 0);
            rowPsw.Y = rowWifi.Bottom + Application.GetRealHeight(9);
            frameConnetion.AddChidren(rowPsw);
            rowPsw.InitControl();

            // The password starts masked, matching the eye icon's unselected image, so the toggle
            // below keeps the icon and the masking in step.
            rowPsw.txtInput.SecureTextEntry = true;
            rowPsw.txtInput.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputWifiPassword);
            MostRightIconControl btnView = rowPsw.AddMostRightEmptyIcon(81, 81);
            btnView.UnSelectedImagePath = "Item/HidenPWD.png";
            btnView.SelectedImagePath = "Item/UnHidenPWD.png";
            rowPsw.ChangedChidrenBindMode(btnView, ChidrenBindMode.NotBind);
            // Flips the icon selection and the masking together; because both start in the hidden
            // state, a selected icon always means the password is visible.
            btnView.ButtonClickEvent += (sender, e) =>
            {
                btnView.IsSelected = !btnView.IsSelected;
                rowPsw.txtInput.SecureTextEntry = !rowPsw.txtInput.SecureTextEntry;
            };

            // Inline error line, as wide as the password input and 23 units below the panel; it
            // stays empty until a Next check fails.
            NormalViewControl btnMsg = new NormalViewControl(rowPsw.txtInput.Width, false);
            btnMsg.X = ControlCommonResourse.XXLeft;
            btnMsg.Y = frameConnetion.Bottom + Application.GetRealHeight(23);
            btnMsg.TextSize = 12;
            btnMsg.Height = Application.GetRealHeight(40);
            btnMsg.TextColor = UserCenterColor.Current.ErrorColor;
            this.bodyFrameLayout.AddChidren(btnMsg);


            NormalViewControl lblAddMsg = new NormalViewControl(500, 60, true);
            lblAddMsg.TextID = R.MyInternationalizationString.uSendLanAccountAndPassword;
            lblAddMsg.X = ControlCommonResourse.XXLeft;
            lblAddMsg.Y = frameConnetion.Bottom + Application.GetRealHeight(369);
            lblAddMsg.IsBold = true;
            this.bodyFrameLayout.AddChidren(lblAddMsg);


            // Splits the localized instruction on the "{0}" marker into separate lines;
            // RemoveEmptyEntries drops empty pieces, so "A{0}{0}B" gives two lines, "A" and "B",
            // and text without a marker gives one line.
            string[] strAdddGatewayMsgs = Language.StringByID(R.MyInternationalizationString.uAddWirelessApGatewayMsg2).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            // CurrentBottom starts 23 units under the bold heading and moves to each new line's
            // Bottom, so the lines stack with no gaps.
            int CurrentBottom = lblAddMsg.Bottom + Application.GetRealHeight(23);
            foreach (string msg in strAdddGatewayMsgs)
            {
                NormalViewControl btnAddTip = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                btnAddTip.Text = msg;
                btnAddTip.Y = CurrentBottom;
                btnAddTip.X = lblAddMsg.X;
                btnAddTip.TextColor = UserCenterColor.Current.TextGrayColor1;
                btnAddTip.TextSize = 12;
                this.bodyFrameLayout.AddChidren(btnAddTip);
                CurrentBottom = btnAddTip.Bottom;
            }

            // 初始化右上角的帮助按钮
            NormalViewControl btnHelp = AddHelpControl();
            // The help page is opened with the "Ap" key, while the UDP forms pass "Udp".
            btnHelp.ButtonClickEvent += (sender, e) =>
            {
                AddGatewayHelpForm helpformr = new AddGatewayHelpForm();
                helpformr.AddForm("Ap");
            };

            BottomClickButton btnNextStep = new BottomClickButton(907);
            btnNextStep.TextID = R.MyInternationalizationString.uNextway;
            this.bodyFrameLayout.AddChidren(btnNextStep);
            btnNextStep.MouseUpEventHandler += (sender, e) =>
            {
                // The previous error is cleared first, so a corrected field does not keep showing
                // an old message.
                btnMsg.Text = string.Empty;
                
                // Fields are checked in order, WiFi name first and then password, and only the
                // first missing one is reported; the test is against string.Empty, so a value made
                // only of spaces passes.
                if (rowWifi.Text == string.Empty)
                {
                    btnMsg.Text = Language.StringByID(R.MyInternationalizationString.uPleaseInputHomeWifiAccount);
                    return;
                }

                if (rowPsw.Text == string.Empty)
                {
                    btnMsg.Text = Language.StringByID(R.MyInternationalizationString.uPleaseInputWifiPassword);
                    return;
                }

                // A false result shows an error dialog and returns, leaving the form and its typed
                // values in place for another try.
                bool isSend = RenvetoWifiLogic.Current.SendApHomeWifiPassword(rowWifi.Text, rowPsw.Text);
                if (!isSend)
                {
                    ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uSendPasswordFail));
                    return;
                }

                // This form is closed before the next step is added, so WirelessApDirection3Form
                // is not stacked over it.
                this.CloseForm();
                WirelessApDirection3Form form = new WirelessApDirection3Form();
                form.AddForm();
            };
        }

        /// <summary>
        /// Builds a dimmed overlay over the whole body with a white rounded box just under the WiFi
        /// row; tapping a row copies its text into the WiFi field, and tapping the dimmed area
        /// closes the list.
        /// </summary>
        private void ShowWifiListView(FrameCaptionInputControl rowWifi)
        {
            // 添加透明层
            NormalFrameLayout frameTran = new NormalFrameLayout();
            frameTran.Height = this.bodyFrameLayout.Height;
            frameTran.BackgroundColor = UserCenterColor.Current.DialogBackColor;
            this.bodyFrameLayout.AddChidren(frameTran);

            // 透明层点击事件
            frameTran.ButtonClickEvent += (sender, e) =>
            {
                // Removing the overlay also removes the box and list, because they are its
                // children.
                frameTran.RemoveFromParent();
            };


            // 添加中间的选择框(白色背景)
            FrameLayout frameWifi = new NormalFrameLayout();
            frameWifi.Y = rowWifi.Bottom;
            frameWifi.Gravity = Gravity.CenterHorizontal;
            frameWifi.Width = frameTran.Width - ControlCommonResourse.XXLeft * 2;
            frameWifi.Height = GetPictrueRealSize(1200);
            frameWifi.Radius = (uint)Application.GetRealWidth(17);
            frameWifi.BackgroundColor = UserCenterColor.Current.White;
            frameTran.AddChidren(frameWifi);

            // 添加一部分显示的rowcontrol
            VerticalListControl verticalList = new VerticalListControl();
            verticalList.Height = frameWifi.Height;
            frameWifi.AddChidren(verticalList);
            // Ten rows are built, each labelled with the fixed text and its index from 1 to 10.
            for (int i = 1; i <= 10; i++)
            {
                FrameRowControl rowWifi2 = new FrameRowControl();
                verticalList.AddChidren(rowWifi2);

                // The text takes the row height minus the bottom line height, and the line sits at
                // the text's Bottom, so the two exactly fill the row.
                NormalViewControl btnWifi = new NormalViewControl(rowWifi2.Width, rowWifi2.Height - ControlCommonResourse.BottomLineHeight, false);
                btnWifi.X = ControlCommonResourse.XXLeft;
                btnWifi.Text = "Application Software" + i;
                // Text and line are added with BindEvent so that taps on them count as taps on the
                // row and reach its ButtonClickEvent.
                rowWifi2.AddChidren(btnWifi, ChidrenBindMode.BindEvent);

                NormalViewControl btnWifiBottomLine = new NormalViewControl(rowWifi2.Width, ControlCommonResourse.BottomLineHeight, false);
                btnWifiBottomLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
                btnWifiBottomLine.Y = btnWifi.Bottom;
                rowWifi2.AddChidren(btnWifiBottomLine, ChidrenBindMode.BindEvent);

                rowWifi2.ButtonClickEvent += (sender, e) =>
                {
                    // Copies the chosen name into the WiFi field and closes the overlay in one
                    // tap.
                    rowWifi.Text = btnWifi.Text;
                    frameTran.RemoveFromParent();
                };
            }
        }

        /// <summary>
        /// Closes the AP TCP connection before the base close logic runs, so leaving this form does
        /// not leave that connection open.
        /// </summary>
        public override void CloseFormBefore()
        {
            RenvetoWifiLogic.Current.CloseApTcpConnection();
            base.CloseFormBefore();
        }
    }
}
