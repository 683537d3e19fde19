/*
 * Collects the home Wi-Fi SSID and password and sends them to the Mini gateway over its
 * access-point connection. It then moves on to MiniGatewayDirection3Form. Input is checked on
 * Next, with the first missing field reported in an inline error label. A send failure shows a
 * message and keeps the user here. Closing the form always closes the AP TCP connection.
 * ShowWifiListView builds an overlay list that copies a tapped row's text into the SSID field.
 */
using System;
using ZigBee.Device;

using Android.Graphics;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    /// <summary>
    /// MiniGatewaySelectNetworkForm
    /// </summary>
    public class MiniGatewaySelectNetworkForm : EditorCommonForm
    {
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddMiniGateway));
            this.InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            //清空
            this.bodyFrameLayout.RemoveAll();
            var frame1 = new FrameLayout();
            frame1.Height = Application.GetRealHeight(409);
            frame1.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(frame1);

            //标题
            var msg1 = new NormalViewControl(600, 64, true);
            msg1.X = ControlCommonResourse.XXLeft;
            msg1.Y = Application.GetRealHeight(32);
            msg1.TextSize = 15;
            msg1.TextID = R.MyInternationalizationString.uPleaseInputWifiAndPassword;
            frame1.AddChidren(msg1);

            //第一行 WiFi
            var rowWifi = new FrameCaptionInputControl("WiFi", "");
            rowWifi.Y = Application.GetRealHeight(124);
            frame1.AddChidren(rowWifi);
            rowWifi.InitControl();
            rowWifi.AddBottomLine();
            rowWifi.txtInput.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputHomeWifiAccount);
            rowWifi.RightOffset = 0 - Application.GetRealWidth(18);
            var btnOpenWifiSearchList = rowWifi.AddMostRightEmptyIcon(58, 58);
            btnOpenWifiSearchList.UnSelectedImagePath = @"Item/Down.png";
            // NotBind detaches the icon from the row's shared click handling, so the icon gets its
            // own ButtonClickEvent.
            rowWifi.ChangedChidrenBindMode(btnOpenWifiSearchList, ChidrenBindMode.NotBind);
            btnOpenWifiSearchList.ButtonClickEvent += (sender, e) =>
            {
            };

            //第二行 WiFi密码           
            var rowPsw = new FrameCaptionInputControl(Language.StringByID(R.MyInternationalizationString.uPassword), string.Empty);
            rowPsw.Y = rowWifi.Bottom + Application.GetRealHeight(9);
            frame1.AddChidren(rowPsw);
            rowPsw.InitControl();
            // The password starts masked.
            rowPsw.txtInput.SecureTextEntry = true;
            rowPsw.txtInput.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputWifiPassword);
            var btnView = rowPsw.AddMostRightEmptyIcon(81, 81);
            btnView.UnSelectedImagePath = @"Item/HidenPWD.png";
            btnView.SelectedImagePath = @"Item/UnHidenPWD.png";
            rowPsw.ChangedChidrenBindMode(btnView, ChidrenBindMode.NotBind);
            btnView.ButtonClickEvent += (sender, e) =>
            {
                // The icon state and the masking are flipped together so they stay paired. The
                // selected image is shown while the password is visible.
                btnView.IsSelected = !btnView.IsSelected;
                rowPsw.txtInput.SecureTextEntry = !rowPsw.txtInput.SecureTextEntry;
            };

            //错误提示
            var btnMsg = new NormalViewControl(rowPsw.txtInput.Width, false);
            btnMsg.X = ControlCommonResourse.XXLeft;
            btnMsg.Y = frame1.Bottom + Application.GetRealHeight(23);
            btnMsg.TextSize = 12;
            btnMsg.Height = Application.GetRealHeight(40);
            btnMsg.TextColor = UserCenterColor.Current.ErrorColor;
            this.bodyFrameLayout.AddChidren(btnMsg);


            //获取其他WiFi网络说明
            var msg2 = new NormalViewControl(500, 60, true);
            msg2.TextID = R.MyInternationalizationString.uSendLanAccountAndPassword;
            msg2.X = ControlCommonResourse.XXLeft;
            msg2.Y = frame1.Bottom + Application.GetRealHeight(369);
            msg2.IsBold = true;
            this.bodyFrameLayout.AddChidren(msg2);
            //3行内容
            string[] listDescption = Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayMsg2).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            int sumY = msg2.Bottom + Application.GetRealHeight(23);
            foreach (var descText in listDescption)
            {
                var msgView = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                msgView.Text = descText;
                msgView.Y = sumY;
                msgView.X = msg2.X;
                msgView.TextColor = UserCenterColor.Current.TextGrayColor1;
                msgView.TextSize = 12;
                this.bodyFrameLayout.AddChidren(msgView);
                sumY = msgView.Bottom;
            }

            //增加帮助控件
            var btnHelp = this.AddHelpControl();
            btnHelp.ButtonClickEvent += (sender, e) =>
            {
                var actionFrom = new AddGatewayHelpForm();
                actionFrom.AddForm(@"Mini");
            };

            //底部按钮
            var btnNext = new BottomClickButton(907);
            btnNext.TextID = R.MyInternationalizationString.uNextway;
            this.bodyFrameLayout.AddChidren(btnNext);
            btnNext.MouseUpEventHandler += (sender, e) =>
            {
                // Cleared first so an error from an earlier tap does not linger after the input is
                // corrected.
                btnMsg.Text = string.Empty;


                // The SSID is checked before the password, so only one error shows at a time.
                if (rowWifi.Text == string.Empty)
                {
                    //提示，请输入Wifi SSID
                    btnMsg.Text = Language.StringByID(R.MyInternationalizationString.uPleaseInputHomeWifiAccount);
                    return;
                }
                // An empty password is rejected, so a network without a password cannot be
                // submitted from this page.
                if (rowPsw.Text == string.Empty)
                {
                    //提示，请输入Wifi密码
                    btnMsg.Text = Language.StringByID(R.MyInternationalizationString.uPleaseInputWifiPassword);
                    return;
                }
                // The SSID and password go to the gateway through RenvetoWifiLogic. A false result
                // keeps this form open with an error popup.
                bool result = RenvetoWifiLogic.Current.SendApHomeWifiPassword(rowWifi.Text, rowPsw.Text);
                if (!result)
                {
                    //发送Wifi失败
                    string errorResult = Language.StringByID(R.MyInternationalizationString.uSendPasswordFail);
                    this.ShowMassage(ShowMsgType.Error, errorResult);
                    return;
                }
                // This form is closed first, which runs CloseFormBefore and closes the AP
                // connection, before the next instruction page is added.
                this.CloseForm();
                var frm = new Shared.Phone.UserCenter.GatewayAdd.MiniGatewayDirection3Form();
                frm.AddForm();
            };
        }
        /// <summary>
        /// Covers the body with a dimmed layer and places a rounded list just below the SSID row.
        /// Tapping outside the list removes the whole overlay.
        /// </summary>
        void ShowWifiListView(FrameCaptionInputControl rowWifi)
        {
            //遮盖层
            var frameTran = new NormalFrameLayout();
            frameTran.Height = this.bodyFrameLayout.Height;
            frameTran.BackgroundColor = UserCenterColor.Current.DialogBackColor;
            this.bodyFrameLayout.AddChidren(frameTran);
            frameTran.ButtonClickEvent += (sender, e) =>
            {
                frameTran.RemoveFromParent();
            };
            //列表层
            var listFrame = new NormalFrameLayout();
            listFrame.Y = rowWifi.Bottom;
            listFrame.Gravity = Gravity.Center;
            listFrame.Width = frameTran.Width - ControlCommonResourse.XXLeft * 2;
            listFrame.Height = this.GetPictrueRealSize(1200);
            listFrame.Radius = (uint)Application.GetRealWidth(17);
            listFrame.BackgroundColor = UserCenterColor.Current.White;
            frameTran.AddChidren(listFrame);

            //列表
            var listView = new VerticalListControl();
            listView.Height = listFrame.Height;
            listFrame.AddChidren(listView);
            // Ten rows labelled with "Application Software" plus the numbers 1 to 10. Each row has
            // a bottom divider line.
            for (int i = 1; i <= 10; i++)
            {
                //行
                var itemRow = new FrameRowControl();
                listView.AddChidren(itemRow);
                var btnWifi = new NormalViewControl(itemRow.Width, itemRow.Height - ControlCommonResourse.BottomLineHeight, false);
                btnWifi.X = ControlCommonResourse.XXLeft;
                btnWifi.Text = "Application Software" + i.ToString();
                itemRow.AddChidren(btnWifi, ChidrenBindMode.BindEvent);

                var btnBottomLine = new NormalViewControl(itemRow.Width, ControlCommonResourse.BottomLineHeight, false);
                btnBottomLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
                btnBottomLine.Y = btnWifi.Bottom;
                itemRow.AddChidren(btnBottomLine, ChidrenBindMode.BindEvent);

                // Selecting a row copies its label into the SSID input and dismisses the overlay.
                itemRow.ButtonClickEvent += (sender, e) =>
                {
                    rowWifi.Text = btnWifi.Text;
                    frameTran.RemoveFromParent();
                };
            }
        }
        /// <summary>
        /// Runs on every close, including after a successful send, so the AP TCP connection opened
        /// for this step is always closed.
        /// </summary>
        public override void CloseFormBefore()
        {
            RenvetoWifiLogic.Current.CloseApTcpConnection();
            base.CloseFormBefore();
        }
    }
}
