/*
 * Shows the instruction page for adding a wireless gateway through its own hotspot. ShowForm sets
 * the title and then builds the body. The instruction text is split into rows, and one row gets a
 * tappable link that opens the phone's Wi-Fi settings and reveals the Next button. When Next is
 * tapped, the code checks that the phone is on the gateway hotspot and opens a TCP connection to
 * the gateway. Only after both succeed does it hand over to WirelessApSelectNetworkForm.
 */
using System;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    /// <summary>
    ///  无线AP模块网关操作说明窗口
    /// </summary>
    public class WirelessApDirection2Form : EditorCommonForm
    {
        /// <summary>
        /// 显示界面--流程控制使用
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddWirelessGateway));
            InitMiddleFrame();
        }


        private void InitMiddleFrame()
        {
            // The body frame is cleared first so the page is always built on an empty layout.
            ClearBodyFrame();

            BottomClickButton btnNext = new BottomClickButton(907);
            btnNext.TextID = R.MyInternationalizationString.uNextway;
           
            bodyFrameLayout.AddChidren(btnNext);
            btnNext.ButtonClickEvent += (sender, e) =>
            {
                // This is read again at click time, not only when the page is built, because the
                // phone may have joined the hotspot after a trip to Wi-Fi settings.
                if (!RenvetoWifiLogic.Current.IsGatewayHotspot)
                {
                    ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uPleaseSelectGatewayXXNet));
                    return;
                }

                //先建立Tcp连接
                string error = RenvetoWifiLogic.Current.StartApTcpConnection();
                // StartApTcpConnection returns null on success. Any other value is an error
                // message; it is shown and the page stays open.
                if (error != null)
                {
                    ShowMassage(ShowMsgType.Error, error);
                    return;
                }
                WirelessApSelectNetworkForm form = new WirelessApSelectNetworkForm();
                // Navigation happens only after the hotspot check and the TCP connection have both
                // succeeded.
                AddFromAndRemoveNowForm(form);
            };
            // A hidden Next button is shown again only by the settings link's click handler
            // further down.
            if (!RenvetoWifiLogic.Current.IsGatewayHotspot) //不是网关网络 则隐藏下一步按键
            {
                btnNext.Visible = false;
            }


            FrameLayout btnInfoImage = new FrameLayout();
            // Sizes are design units converted by GetPictrueRealSize. The text below is placed
            // relative to this image's Bottom, so it must be sized first.
            btnInfoImage.Width = GetPictrueRealSize(848);
            btnInfoImage.Height = GetPictrueRealSize(475);
            btnInfoImage.Gravity = Gravity.CenterHorizontal;
            btnInfoImage.Y = Application.GetRealHeight(199);
            btnInfoImage.BackgroundImagePath = "Gateway/WirelessGatewaySearching.png";
            bodyFrameLayout.AddChidren(btnInfoImage);


            //确认热点连接成功，点击“下一步”
            NormalViewControl btnGenText = new NormalViewControl(400, 60, true);
            btnGenText.TextID = R.MyInternationalizationString.uMobileConnectionGatewayHotspot;
            btnGenText.X = Application.GetRealWidth(75);
            btnGenText.Y = btnInfoImage.Bottom + Application.GetRealHeight(107);
            btnGenText.IsBold = true;
            btnGenText.TextSize = 14;
            bodyFrameLayout.AddChidren(btnGenText);


            // The text is split on the literal "{0}", and empty pieces are dropped. For example,
            // "A{0}B{0}{0}C" gives ["A","B","C"]. So index 2 below means the third non-empty
            // piece, not the third marker.
            string[] strArraryMsg = Language.StringByID(R.MyInternationalizationString.uAddApWirelessGatewayMsg2).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            // top3 is a running Y cursor. Each row sets it to its own Bottom so that rows stack
            // downward.
            int top3 = btnGenText.Bottom + Application.GetRealHeight(23);
            for (int i = 0; i < strArraryMsg.Length; i++)
            {
                // The third piece holds the sentence with the embedded settings link. Every other
                // piece is a plain grey row.
                if (i != 2)
                {
                    NormalViewControl lb = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    lb.Text = strArraryMsg[i];
                    lb.Y = top3;
                    lb.X = btnGenText.X;
                    lb.TextColor = UserCenterColor.Current.TextGrayColor1;
                    lb.TextSize = 12;
                    bodyFrameLayout.AddChidren(lb);
                    top3 = lb.Bottom;
                }
                else
                {
                    // A second split on "{1}" marks where the link goes. For example, "Open {1}
                    // and join" gives ["Open ", " and join"]: strs[0] goes before the link and
                    // strs[1] after it.
                    string[] strs = strArraryMsg[i].Split(new string[] { "{1}" }, StringSplitOptions.RemoveEmptyEntries);

                    NormalViewControl lb2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    lb2.Text = strs[0];
                    lb2.Y = top3;
                    lb2.X = btnGenText.X;
                    lb2.TextColor = UserCenterColor.Current.TextGrayColor1;
                    lb2.TextSize = 12;
                    // The label is shrunk to its text width so the link can start at its Right
                    // edge on the same row.
                    lb2.Width = lb2.GetRealWidthByText();
                    bodyFrameLayout.AddChidren(lb2);


                    NormalViewControl btnWifiSetting = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    btnWifiSetting.X = lb2.Right;
                    btnWifiSetting.Y = lb2.Y;
                    btnWifiSetting.TextSize = 12;
                    btnWifiSetting.TextAlignment = TextAlignment.Center;
                    btnWifiSetting.TextColor = 0xFF0075FF;
                    btnWifiSetting.Text = Language.StringByID(R.MyInternationalizationString.uGotoSettion);
                    btnWifiSetting.Width = btnWifiSetting.GetRealWidthByText();
                    bodyFrameLayout.AddChidren(btnWifiSetting);

                    btnWifiSetting.ButtonClickEvent += (sender, e) =>
                    {
                        // This opens the phone's Wi-Fi settings and makes Next visible. The
                        // hotspot check still runs when Next is tapped.
                        RenvetoWifiLogic.Current.OpenAppWifiSettion();
                        btnNext.Visible = true;
                    };

                    // The underline is as wide as the link text. Its colour value matches the
                    // link's text colour.
                    NormalViewControl lineWifiSetting = new NormalViewControl(btnWifiSetting.Width, ControlCommonResourse.BottomLineHeight, false);
                    lineWifiSetting.BackgroundColor = 0xFF0075FF;
                    lineWifiSetting.X = btnWifiSetting.X;
                    // The line is drawn 8 design units above the link's bottom so that it sits
                    // just under the text.
                    lineWifiSetting.Y = btnWifiSetting.Bottom - Application.GetRealHeight(8);
                    bodyFrameLayout.AddChidren(lineWifiSetting);

                    NormalViewControl lb3 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    lb3.Text = strs[1];
                    lb3.Y = lb2.Y;
                    lb3.X = btnWifiSetting.Right;
                    lb3.TextColor = UserCenterColor.Current.TextGrayColor1;
                    lb3.TextSize = 12;
                    lb3.Width = lb3.GetRealWidthByText();

                    bodyFrameLayout.AddChidren(lb3);

                    // All three pieces share lb2.Y, so the cursor moves past just one row.
                    top3 = lb2.Bottom;
                }

            }



            NormalViewControl lbHelp = AddHelpControl();
            // Help opens AddGatewayHelpForm with the "Ap" topic, as on the other AP pages.
            lbHelp.ButtonClickEvent += (sender, e) =>
            {
                AddGatewayHelpForm form = new AddGatewayHelpForm();
                form.AddForm("Ap");
            };
        }



    }
}
