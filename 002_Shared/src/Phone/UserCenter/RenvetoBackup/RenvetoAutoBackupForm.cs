/*
 * Shows a full-screen prompt with an image, a title, a description and two buttons. The upload
 * button runs RenvetoAutoBackupLogic.DoUpLoadAutoBackupDataByHand through
 * RenvetoThreadLogic.RunThread. It reports the outcome and closes the form only when that call did
 * not return -1. The other button calls SaveBackupNotPrompted(false, 1) and closes the form at
 * once.
 */
using Shared.R;

namespace Shared.Phone.UserCenter.RenvetoBackup
{
    public class RenvetoAutoBackupForm : EditorCommonForm
    {
        public void ShowForm()
        {
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            ClearBodyFrame();
            // The body is moved to the top and made as tall as the top menu, top frame and body
            // together, so the prompt covers the whole screen rather than sitting under a title
            // bar.
            bodyFrameLayout.Y = 0;
            bodyFrameLayout.Height = ControlCommonResourse.TopMenuFrameHeight+ControlCommonResourse.TopFrameHeight+ControlCommonResourse.BodyFrameHeight; 

            PicViewControl outImage=new PicViewControl(991,438,true);
            outImage.UnSelectedImagePath="Item/AutoBackup.png";
            outImage.Y=Application.GetRealHeight(374);
            bodyFrameLayout.AddChidren(outImage);

            NormalViewControl autoBackup=new NormalViewControl(400,85,true);
            autoBackup.Y=Application.GetRealHeight(876);
            autoBackup.Gravity=Gravity.CenterHorizontal;
            autoBackup.TextID = MyInternationalizationString.AutoBackup;
            autoBackup.TextSize=20;
            autoBackup.TextAlignment=TextAlignment.Center;
            bodyFrameLayout.AddChidren(autoBackup);

            NormalViewControl colorText=new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            colorText.Y=autoBackup.Bottom+Application.GetRealHeight(23);
            colorText.TextID=MyInternationalizationString.AutoBackupContent2;
            colorText.TextAlignment = TextAlignment.Center;
            colorText.TextColor = UserCenterColor.Current.TextGrayColor1;
            bodyFrameLayout.AddChidren(colorText);

            FrameLayoutStatuControl btnUpLoad = new FrameLayoutStatuControl(0);
            btnUpLoad.UseClickStatu = false;
            btnUpLoad.Y = Application.GetRealHeight(1201);
            btnUpLoad.Gravity = Gravity.CenterHorizontal;
            btnUpLoad.Width = Application.GetRealWidth(746);
            btnUpLoad.Height = Application.GetRealHeight(184);
            btnUpLoad.BackgroundImagePath = "Item/BottomButtonGround.png";
            bodyFrameLayout.AddChidren(btnUpLoad);

            NormalViewControl textView =new NormalViewControl(400,65,true);
            textView.IsBold = true;
            textView.TextColor=UserCenterColor.Current.White;
            textView.TextSize=16;
            textView.Y=Application.GetRealHeight(49);
            textView.Gravity=Gravity.CenterHorizontal;
            textView.TextAlignment = TextAlignment.Center;
            // The label joins two localized strings as "first(second)", with the second inside
            // parentheses.
            textView.Text=Language.StringByID(MyInternationalizationString.uImmediatelyBackup)+"("+Language.StringByID(MyInternationalizationString.AfterSucceed)+")";
            btnUpLoad.AddChidren(textView, ChidrenBindMode.BindEvent);
            // The upload runs inside RunThread rather than directly in the click handler;
            // UpLoadBackupInfo then hands only the form close back to RunMain.
            btnUpLoad.ButtonClickEvent += (sender, e) =>
            {
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    UpLoadBackupInfo();
                });
            };

            NormalViewControl btnClose=new NormalViewControl(688, 127, true);
            btnClose.Y=btnUpLoad.Bottom+Application.GetRealHeight(52);
            btnClose.Gravity=Gravity.CenterHorizontal;
            btnClose.Radius=(uint)(Application.GetRealHeight(127)/2);
            btnClose.BorderWidth=1;
            btnClose.BorderColor=UserCenterColor.Current.TextOrangeColor;
            btnClose.TextAlignment=TextAlignment.Center;
            btnClose.TextSize=16;
            btnClose.TextColor=UserCenterColor.Current.TextGrayColor3;
            btnClose.TextID=MyInternationalizationString.DoNotShowPrompt;
            bodyFrameLayout.AddChidren(btnClose);
            btnClose.ButtonClickEvent += (sender, e) =>
            {
                // The form closes right after the call, with no check on its outcome.
                RenvetoAutoBackupLogic.SaveBackupNotPrompted(false,1);
                this.CloseForm();
            };
        }

        /// <summary>
        /// -1 is the only result treated as failure: an error is shown and the form stays open for
        /// another try. Any other value shows the success tip, then closes the form through
        /// RunMain.
        /// </summary>
        private void UpLoadBackupInfo()
        {
            int result=RenvetoAutoBackupLogic.DoUpLoadAutoBackupDataByHand();
            if(result==-1)
            {
                string text=Language.StringByID(MyInternationalizationString.TipUploadBackupDataFailed);
                ShowMassage(ShowMsgType.Error,text);
                return;
            }
            string text2=Language.StringByID(MyInternationalizationString.AoobackupUploadSuc);
            ShowMassage(ShowMsgType.Tip,text2);
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                this.CloseForm();
            });
        }
    }
}
