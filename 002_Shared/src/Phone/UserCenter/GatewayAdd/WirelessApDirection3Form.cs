/*
 * Shows the quick-setup instruction page for a wireless AP gateway. The layout works like the
 * other AP direction page: the text is split on "{0}" into rows, and one row carries a tappable
 * link. The rule for Next is the reverse of that page. Next is hidden from the start and appears
 * only after the settings link is tapped. A tap on Next is then refused while the phone is still
 * on the gateway hotspot. Otherwise the page hands over to WirelessApSearchForm, which looks for
 * the gateway on the home network.
 */
using System;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    /// <summary>
    ///  无线AP模块网关操作说明窗口 -- 快速配网
    /// </summary>
    public class WirelessApDirection3Form : EditorCommonForm
    {
        /// <summary>
        /// 显示快速配网操作说明
        /// </summary>
        public void ShowForm()
        {
            // The title is set before the body is built. Both run on every ShowForm call.
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddWirelessGateway));
            InitMiddleFrame();
        }


        /// <summary>
        /// 初始化操作
        /// </summary>
        private void InitMiddleFrame()
        {
            // The body is cleared so the page is rebuilt from an empty layout.
            ClearBodyFrame();

            BottomClickButton btnNext = new BottomClickButton(907);
            btnNext.TextID = R.MyInternationalizationString.uNextway;
            
            bodyFrameLayout.AddChidren(btnNext);
            btnNext.ButtonClickEvent += (sender, e) =>
            {
                // Here being on the gateway hotspot is the error case. The phone must be back on
                // the home Wi-Fi before searching.
                if (RenvetoWifiLogic.Current.IsGatewayHotspot)
                {
                    ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uPleaseLinkHomeWifi));
                    return;
                }

                // Unlike the hotspot page, no TCP connection is opened here. The search form finds
                // the gateway on its own.
                WirelessApSearchForm form = new WirelessApSearchForm();
                AddFromAndRemoveNowForm(form);
            };
            // Next is always hidden at first, whatever network the phone is on. Only the settings
            // link below makes it visible.
            btnNext.Visible = false;



            //配置网关图片
            FrameLayout btnInfoImage = new FrameLayout();
            // Sizes are design units scaled by GetPictrueRealSize. The heading below is placed
            // from this image's Bottom.
            btnInfoImage.Width = GetPictrueRealSize(860);
            btnInfoImage.Height = GetPictrueRealSize(239);
            btnInfoImage.Gravity = Gravity.CenterHorizontal;
            btnInfoImage.Y = Application.GetRealHeight(173);
            btnInfoImage.BackgroundImagePath = "Gateway/WirelessApGatewaySearching.png";
            bodyFrameLayout.AddChidren(btnInfoImage);

            //第三步： 确认热点连接成功，点击“下一步”
            NormalViewControl btnGenText = new NormalViewControl(400, 60, true);
            btnGenText.TextID = R.MyInternationalizationString.uGatewayConnectionRouter;
            btnGenText.X = Application.GetRealWidth(75);
            // The heading sits 210 design units below the image. Every text row after it is
            // chained from its Bottom.
            btnGenText.Y = btnInfoImage.Bottom + Application.GetRealHeight(210);
            btnGenText.IsBold = true;
            btnGenText.TextSize = 14;

            bodyFrameLayout.AddChidren(btnGenText);


            // With RemoveEmptyEntries, consecutive or edge "{0}" markers produce no empty rows.
            // That also means the index checked below counts only non-empty pieces.
            string[] strArraryMsg = Language.StringByID(R.MyInternationalizationString.uAddWirelessApGatewayMsg3).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            // top3 is the running Y position of the next row and advances to each row's Bottom.
            int top3 = btnGenText.Bottom + Application.GetRealHeight(23);
            for (int i = 0; i < strArraryMsg.Length; i++)
            {
                // The sixth non-empty piece (index 5) holds the sentence with the settings link.
                // All the others become plain grey rows.
                if (i != 5)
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
                    // "{1}" marks the link position: strs[0] is the text before the link and
                    // strs[1] the text after it.
                    string[] strs = strArraryMsg[i].Split(new string[] { "{1}" }, StringSplitOptions.RemoveEmptyEntries);

                    // This row's pieces use a height of 52 design units rather than the 60 of the
                    // plain rows. All three share lb2.Y.
                    NormalViewControl lb2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(52), false);
                    lb2.Text = strs[0];
                    lb2.Y = top3;
                    lb2.X = btnGenText.X;
                    lb2.TextColor = UserCenterColor.Current.TextGrayColor1;
                    lb2.TextSize = 12;
                    // Width is trimmed to the text so that the link can start at lb2.Right on the
                    // same line.
                    lb2.Width = lb2.GetRealWidthByText();
                    bodyFrameLayout.AddChidren(lb2);


                    NormalViewControl btnWifiSetting = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(52), false);
                    btnWifiSetting.X = lb2.Right;
                    btnWifiSetting.Y = lb2.Y;
                    btnWifiSetting.TextSize = 12;
                    btnWifiSetting.TextAlignment = TextAlignment.Center;
                    btnWifiSetting.TextColor = 0xFF0075FF;
                    btnWifiSetting.Text = Language.StringByID(R.MyInternationalizationString.uGotoSettion);
                    // The link's width follows its text, so the underline below can copy it.
                    btnWifiSetting.Width = btnWifiSetting.GetRealWidthByText();
                    bodyFrameLayout.AddChidren(btnWifiSetting);

                    btnWifiSetting.ButtonClickEvent += (sender, e) =>
                    {
                        // This opens the phone's Wi-Fi settings and reveals Next. The home-Wi-Fi
                        // check still runs when Next is tapped.
                        RenvetoWifiLogic.Current.OpenAppWifiSettion();
                        btnNext.Visible = true;
                    };

                    NormalViewControl lineWifiSetting = new NormalViewControl(btnWifiSetting.Width, ControlCommonResourse.BottomLineHeight, false);
                    lineWifiSetting.BackgroundColor = 0xFF0075FF;
                    lineWifiSetting.X = btnWifiSetting.X;
                    // The underline is drawn 8 design units above the link's bottom so it sits
                    // just under the text.
                    lineWifiSetting.Y = btnWifiSetting.Bottom - Application.GetRealHeight(8);
                    bodyFrameLayout.AddChidren(lineWifiSetting);


                    NormalViewControl lb3 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(52), false);
                    lb3.Text = strs[1];
                    lb3.Y = lb2.Y;
                    lb3.X = btnWifiSetting.Right;
                    lb3.TextColor = UserCenterColor.Current.TextGrayColor1;
                    lb3.TextSize = 12;
                    lb3.Width = lb3.GetRealWidthByText();

                    bodyFrameLayout.AddChidren(lb3);

                    // The cursor moves past a single row because all three pieces share one Y.
                    top3 = lb2.Bottom;
                }

            }


            NormalViewControl lbHelp = AddHelpControl();
            // Help opens AddGatewayHelpForm with the "Ap" topic.
            lbHelp.ButtonClickEvent += (sender, e) =>
            {
                AddGatewayHelpForm form = new AddGatewayHelpForm();
                form.AddForm("Ap");
            };
        }
    }
}
