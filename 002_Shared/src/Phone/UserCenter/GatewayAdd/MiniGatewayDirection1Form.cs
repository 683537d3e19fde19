/*
 * Shows the first step of adding a mini gateway: a picture, a bold heading and the lines of a
 * localized instruction, plus a help button and a Next button. The instruction is split on the
 * literal "{0}" marker, and RemoveEmptyEntries drops empty pieces. Each remaining piece becomes
 * its own 60-unit row directly under the previous one. Help opens AddGatewayHelpForm with "Mini",
 * and Next closes this form before opening MiniGatewayDirection2Form.
 */
namespace Shared.Phone.UserCenter.GatewayAdd
{
    public class MiniGatewayDirection1Form : EditorCommonForm
    {
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddMiniGateway));
            this.InitMiddleFrame();
        }
        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            FrameLayout imageFrame = new FrameLayout();
            imageFrame.Width = GetPictrueRealSize(395);
            imageFrame.Height = GetPictrueRealSize(223);
            imageFrame.Gravity = Gravity.CenterHorizontal;
            imageFrame.Y = Application.GetRealHeight(325);
            imageFrame.BackgroundImagePath = "Gateway/MiniGatewayDirection.png";
            bodyFrameLayout.AddChidren(imageFrame);

            NormalViewControl normalTitleControl = new NormalViewControl(300, 60);
            normalTitleControl.TextID = R.MyInternationalizationString.uGatewayPowerDistributionNetwork;
            normalTitleControl.X = Application.GetRealWidth(75);
            // The heading sits 233 units below the picture's bottom, and the first text row starts
            // 23 units below the heading.
            normalTitleControl.Y = imageFrame.Bottom + Application.GetRealHeight(233);
            normalTitleControl.IsBold = true;
            normalTitleControl.TextSize = 14;
            bodyFrameLayout.AddChidren(normalTitleControl);

            string[] arrayText = Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayMsg1).Split(new string[] { "{0}" }, System.StringSplitOptions.RemoveEmptyEntries);
            int Y = normalTitleControl.Bottom + Application.GetRealHeight(23);

            foreach (string str in arrayText)
            {
                NormalViewControl normalText = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                normalText.Text = str;
                normalText.Y = Y;
                normalText.X = normalTitleControl.X;
                normalText.TextColor = UserCenterColor.Current.TextGrayColor1;
                normalText.TextSize = 12;
                bodyFrameLayout.AddChidren(normalText);
                // Rows have no gap between them; Y simply moves to each row's bottom.
                Y = normalText.Bottom;
            }

            //帮助controll
            var btnHelp = AddHelpControl();
            btnHelp.ButtonClickEvent += (sender, e) =>
            {
                AddGatewayHelpForm form = new AddGatewayHelpForm();
                form.AddForm("Mini");

            };

            //下一步按钮
            BottomClickButton btnNextStep = new BottomClickButton(907);
            btnNextStep.TextID = R.MyInternationalizationString.uNextway;
            bodyFrameLayout.AddChidren(btnNextStep);
            btnNextStep.ButtonClickEvent += (sender, e) =>
            {
                // This step is closed before the second step opens, so it is not left open behind
                // it.
                CloseForm();
                MiniGatewayDirection2Form form = new MiniGatewayDirection2Form();
                form.AddForm();

                
            };


        }
    }
}
