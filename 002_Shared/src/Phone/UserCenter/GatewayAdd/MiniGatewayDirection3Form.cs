/*
 * Walks the user through connecting the Mini gateway to the home router and then hands off to
 * MiniGatewaySearchForm. ShowForm sets the title and builds the page, which shows a picture, a
 * bold heading and instruction rows taken from one localized string. The fourth row carries a
 * tappable "go to settings" link that opens the phone's Wi-Fi settings. The Next button stays
 * hidden until that link has been tapped. Next then refuses to go on while the phone is still on
 * the Mini gateway hotspot.
 */
using Android.Graphics;
using System;
using ZigBee.Device;
using Shared;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    /// <summary>
    /// MiniGatewayDirection3Form
    /// </summary>
    public class MiniGatewayDirection3Form : EditorCommonForm
    {
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddMiniGateway));
            this.InitMiddleFrame();
        }
        void InitMiddleFrame()
        {
            //清空
            this.ClearBodyFrame();
            //底部按钮
            var btnNext = new BottomClickButton(907);
            btnNext.TextID = R.MyInternationalizationString.uNextway;
            this.bodyFrameLayout.AddChidren(btnNext);
            // The handler only runs once the settings link has made the button visible. It either
            // stops with an error or swaps this form for the search form.
            btnNext.ButtonClickEvent += (sender, e) =>
            {
                // IsMiniGatewayHotspot being true means the phone has not yet left the gateway's
                // hotspot, so searching would not find it on the home network. The user stays on
                // this page with an error message.
                if (RenvetoWifiLogic.Current.IsMiniGatewayHotspot)
                {
                    //提示，请连接Mini网关热点
                    this.ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uPleaseLinkHomeWifi));
                    return;
                }
                // This form is closed before the search form is added, so only the search form
                // remains for this step.
                this.CloseForm();
                var frm = new MiniGatewaySearchForm();
                frm.AddForm();
            };
            // Hidden at first so the user must open Wi-Fi settings through the link below, whose
            // handler sets Visible back to true.
            btnNext.Visible = false;
            //图片
            var btnImage = new FrameLayout();
            btnImage.Width = this.GetPictrueRealSize(857);
            btnImage.Height = this.GetPictrueRealSize(239);
            btnImage.Gravity = Gravity.Center;
            btnImage.Y = Application.GetRealHeight(366);
            btnImage.BackgroundImagePath = @"Gateway/MiniGatewaySearching.png";
            this.bodyFrameLayout.AddChidren(btnImage);
            //标题
            var msg1 = new NormalViewControl(400, 60, true);
            msg1.TextID = R.MyInternationalizationString.uGatewayConnectionRouter;
            msg1.X = Application.GetRealWidth(75);
            msg1.Y = btnImage.Bottom + Application.GetRealHeight(107);
            msg1.IsBold = true;
            msg1.TextSize = 14;
            this.bodyFrameLayout.AddChidren(msg1);
            //5行内容
            string[] listDescption = Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayMsg3).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            int sumY = msg1.Bottom + Application.GetRealHeight(23);
            for (int i = 0; i < listDescption.Length; i++)
            {
                // The row at index 3 is built differently so the settings link can sit inline.
                // Every other row is one full-width grey label stacked under the previous one by
                // sumY.
                if (i != 3)
                {
                    var msgView = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    msgView.Text = listDescption[i];
                    msgView.Y = sumY;
                    msgView.X = msg1.X;
                    msgView.TextColor = UserCenterColor.Current.TextGrayColor1;
                    msgView.TextSize = 12;
                    this.bodyFrameLayout.AddChidren(msgView);
                    sumY = msgView.Bottom;
                }
                else
                {
                    // This row is expected to contain "{1}" with text on both sides. lstt[0] goes
                    // before the link and lstt[1] goes after it.
                    var lstt = listDescption[i].Split(new string[] { "{1}" }, StringSplitOptions.RemoveEmptyEntries);
                    var msgView = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    msgView.Text = lstt[0];
                    msgView.Y = sumY;
                    msgView.X = msg1.X;
                    msgView.TextColor = UserCenterColor.Current.TextGrayColor1;
                    msgView.TextSize = 12;
                    // The width is shrunk to the text so the link's X (msgView.Right) starts right
                    // where the words end.
                    msgView.Width = msgView.GetRealWidthByText();
                    this.bodyFrameLayout.AddChidren(msgView);
                    var btnWIFI = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    btnWIFI.X = msgView.Right;
                    btnWIFI.Y = msgView.Y;
                    btnWIFI.TextSize = 12;
                    btnWIFI.TextAlignment = TextAlignment.Center;
                    btnWIFI.TextColor = 0xFF0075FF;
                    btnWIFI.Text = Language.StringByID(R.MyInternationalizationString.uGotoSettion);
                    btnWIFI.Width = btnWIFI.GetRealWidthByText();
                    this.bodyFrameLayout.AddChidren(btnWIFI);
                    //详细操作
                    btnWIFI.ButtonClickEvent += (sender, e) =>
                    {
                        RenvetoWifiLogic.Current.OpenAppWifiSettion();
                        // Tapping the link reveals the Next button as well as opening the phone's
                        // Wi-Fi settings.
                        btnNext.Visible = true;
                    };
                    var btnWifilBottomLine = new NormalViewControl(btnWIFI.Width, ControlCommonResourse.BottomLineHeight, false);
                    btnWifilBottomLine.BackgroundColor = 0xFF0075FF;
                    btnWifilBottomLine.X = btnWIFI.X;
                    // The underline matches the link's width and is raised 8 scaled units above
                    // the link's bottom so it sits just under the text.
                    btnWifilBottomLine.Y = btnWIFI.Bottom - Application.GetRealHeight(8);
                    this.bodyFrameLayout.AddChidren(btnWifilBottomLine);

                    var msgView2 = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                    msgView2.Text = lstt[1];
                    msgView2.Y = msgView.Y;
                    msgView2.X = btnWIFI.Right;
                    msgView2.TextColor = UserCenterColor.Current.TextGrayColor1;
                    msgView2.TextSize = 12;
                    msgView2.Width = msgView2.GetRealWidthByText();
                    this.bodyFrameLayout.AddChidren(msgView2);
                    // Only msgView.Bottom advances sumY, since the link and the trailing text
                    // share that same line.
                    sumY = msgView.Bottom;
                }
            }
            //增加帮助控件
            var btnHelp = this.AddHelpControl();
            // The help form is opened with "Mini", the same key the other Mini gateway pages pass.
            btnHelp.ButtonClickEvent += (sender, e) =>
            {
                var actionFrom = new AddGatewayHelpForm();
                actionFrom.AddForm(@"Mini");
            };
        }
    }
}
