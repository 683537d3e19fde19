/*
 * Shows the second mini-gateway step, which asks the user to join the gateway's hotspot and then
 * opens a connection to it. The Next button is built first so that the settings link inside the
 * instruction text can capture it and reveal it. It starts hidden whenever RenvetoWifiLogic
 * reports that the phone is not on the mini gateway hotspot. Clicking Next checks the hotspot
 * again and then calls StartApTcpConnection. A non-null result is shown as a tip, while null
 * closes this form and opens MiniGatewaySelectNetworkForm.
 */
namespace Shared.Phone.UserCenter.GatewayAdd
{
    public class MiniGatewayDirection2Form : EditorCommonForm
    {

        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddMiniGateway));
            this.InitMiddleFrame();
            
        }

        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            BottomClickButton btnNextStep = new BottomClickButton(907);
            btnNextStep.TextID = R.MyInternationalizationString.uNextway;
            bodyFrameLayout.AddChidren(btnNextStep);
            btnNextStep.ButtonClickEvent += (sender, e) =>
            {
                
                // The settings link shows Next without checking the network, so this check is what
                // stops the flow while the phone is off the hotspot.
                if (!RenvetoWifiLogic.Current.IsMiniGatewayHotspot)
                {
                    ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uPleaseSelectGatewayXXNet), null);
                    return;
                }
                //开启网关链接
                string f_message = RenvetoWifiLogic.Current.StartApTcpConnection();
                // A non-null string is a message to show; the form stays open so Next can be tried
                // again.
                if (f_message != null)
                {
                    ShowMassage(ShowMsgType.Tip, f_message, null);
                    return;

                }
                else
                {
                    this.CloseForm();
                    MiniGatewaySelectNetworkForm form = new MiniGatewaySelectNetworkForm();
                    form.AddForm();
                }

                
            };

            // Visibility is set only here at build time; afterwards only the settings link turns
            // it on.
            if (!RenvetoWifiLogic.Current.IsMiniGatewayHotspot)
            {
                btnNextStep.Visible = false;
            }


            FrameLayout imageFrame = new FrameLayout();
            imageFrame.Width = GetPictrueRealSize(848);
            imageFrame.Height = GetPictrueRealSize(475);
            imageFrame.Gravity = Gravity.CenterHorizontal;
            imageFrame.Y = Application.GetRealHeight(199);
            imageFrame.BackgroundImagePath = "Gateway/WirelessGatewaySearching.png";
            bodyFrameLayout.AddChidren(imageFrame);

            NormalViewControl normalTitleControl = new NormalViewControl(400, 60);
            normalTitleControl.TextID = R.MyInternationalizationString.uMobileConnectionGatewayHotspot;
            normalTitleControl.X = Application.GetRealWidth(75);
            normalTitleControl.Y = imageFrame.Bottom + Application.GetRealHeight(107);
            normalTitleControl.IsBold = true;
            normalTitleControl.TextSize = 14;
            bodyFrameLayout.AddChidren(normalTitleControl);

            // Pieces split on "{0}" go one per row, except the piece at index 2, which holds an
            // inline link; a text with fewer than three pieces never reaches the link branch.
            string[] arrayText = Language.StringByID(R.MyInternationalizationString.uAddApWirelessGatewayMsg2).Split(new string[] { "{0}" }, System.StringSplitOptions.RemoveEmptyEntries);
            int Y = normalTitleControl.Bottom + Application.GetRealHeight(23);
            for (int i = 0; i < arrayText.Length; i++)
            {
                if (i != 2)
                {
                    NormalViewControl normalText = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    normalText.Text = arrayText[i];
                    normalText.Y = Y;
                    normalText.X = normalTitleControl.X;
                    normalText.TextColor = UserCenterColor.Current.TextGrayColor1;
                    normalText.TextSize = 12;
                    bodyFrameLayout.AddChidren(normalText);
                    Y = normalText.Bottom;
                }
                else
                {
                    // The third piece is split again on "{1}", and both the text before and the
                    // text after the marker are indexed, so that piece needs text on each side of
                    // it. The three controls share one row: each is narrowed to its measured text
                    // width, and the next starts at its Right.
                    string[] arrayText1 = arrayText[i].Split(new string[] { "{1}" }, System.StringSplitOptions.RemoveEmptyEntries);
                    NormalViewControl normalText = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    normalText.Text = arrayText1[0];
                    normalText.Y = Y;
                    normalText.X = normalTitleControl.X;
                    normalText.TextColor = UserCenterColor.Current.TextGrayColor1;
                    normalText.TextSize = 12;
                    normalText.Width = normalText.GetRealWidthByText();
                    bodyFrameLayout.AddChidren(normalText);

                    NormalViewControl normalText1 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    normalText1.X = normalText.Right;
                    normalText1.Y = normalText.Y;
                    normalText1.TextSize = 12;
                    normalText1.TextAlignment = TextAlignment.Center;
                    // The link text and its underline share this colour; the underline is as wide
                    // as the link and is raised 8 units above the link's bottom.
                    normalText1.TextColor = 0xFF0075FF;
                    normalText1.Text = Language.StringByID(R.MyInternationalizationString.uGotoSettion);
                    normalText1.Width = normalText1.GetRealWidthByText();
                    bodyFrameLayout.AddChidren(normalText1);
                    normalText1.ButtonClickEvent += (sender, e) =>
                    {
                        // Next appears as soon as the settings open; whether the phone really
                        // joined the hotspot is checked only when Next is clicked.
                        RenvetoWifiLogic.Current.OpenAppWifiSettion();
                        btnNextStep.Visible = true;
                    };
                    NormalViewControl BottomLine = new NormalViewControl(normalText1.Width, ControlCommonResourse.BottomLineHeight, false);
                    BottomLine.BackgroundColor = 0xFF0075FF;
                    BottomLine.X = normalText1.X;
                    BottomLine.Y = normalText1.Bottom - Application.GetRealHeight(8);
                    bodyFrameLayout.AddChidren(BottomLine);

                    NormalViewControl normalText2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    normalText2.Text = arrayText1[1];
                    normalText2.Y = normalText.Y;
                    normalText2.X = normalText1.Right;
                    normalText2.TextColor = UserCenterColor.Current.TextGrayColor1;
                    normalText2.TextSize = 12;
                    normalText2.Width = normalText2.GetRealWidthByText();
                    bodyFrameLayout.AddChidren(normalText2);

                    // Y moves once for the shared row, using the first piece's bottom; all three
                    // controls are 60 units tall.
                    Y = normalText.Bottom;
                }
            }
            //帮助按钮
            var btnHelpIcon = AddHelpControl();
            // Help opens the mini-gateway text of AddGatewayHelpForm.
            btnHelpIcon.ButtonClickEvent += (sender, e) =>
            {
                AddGatewayHelpForm form = new AddGatewayHelpForm();
                form.AddForm("Mini");
                
            };
            
        }

    }
}
