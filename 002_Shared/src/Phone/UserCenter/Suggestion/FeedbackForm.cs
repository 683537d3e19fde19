/*
 * Feedback form with a 500-character text box, three mutually exclusive feedback types, an
 * optional contact field and a submit button. Typing updates a remaining-characters counter and
 * enables or disables submit. Submissions per day are limited by a counter kept in a local file as
 * one digit followed by a yyyyMMdd stamp. The file is read when the form is built and rewritten
 * after each successful upload. A successful upload shows a prompt on the main thread and closes
 * the form two seconds later.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views.Animations;
using System.Threading;
using Shared.Common;
using Shared.Phone.Device;

namespace Shared.Phone.UserCenter.Suggestion
{
    /// <summary>
    /// 用户意见反馈界面
    /// </summary>
    public class FeedbackForm : EditorCommonForm
    {
        /// <summary>
        /// 创建意见反馈界面
        /// </summary>
        public void ShowForm()
        {
            // The title is set before InitMiddleFrame, which clears and fills the body.
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.Suggestions));
            InitMiddleFrame();
        }

        /// <summary>
        /// 反馈类型 0:Bug 1:优化 2:需求
        /// </summary>
        private int typeMode;
        /// <summary>
        /// 建议次数
        /// </summary>
        private int suggestionCount = 3;

        /// <summary>
        /// 初始化中间页面
        /// </summary>
        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();
            // Created before the text box so the text-change handler can enable and disable it. It
            // is added to the body only near the end.
            BottomClickButton btnSubmit = new BottomClickButton(907);

            //投诉建议内容
            FrameLayout contentBg = new FrameLayout();
            contentBg.Height = Application.GetRealHeight(576);
            contentBg.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(contentBg);
            //字数
            NormalViewControl btnFild = new NormalViewControl(150, 60, true);
            btnFild.X = (contentBg.Width - ControlCommonResourse.XXLeft - Application.GetRealWidth(150));
            btnFild.Y = (Application.GetRealHeight(503));
            btnFild.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnFild.TextSize = 12f;
            // Starts at the full limit. The text handler rewrites it as 500 minus the current
            // length.
            btnFild.Text = "500";
            btnFild.TextAlignment = TextAlignment.CenterRight;
            contentBg.AddChidren(btnFild);

            EditTextView txtInput = new EditTextView();
            txtInput.Width = (bodyFrameLayout.Width - ControlCommonResourse.XXLeft * 2);
            txtInput.Height = (Application.GetRealHeight(470));
            txtInput.Y = (Application.GetRealHeight(32));
            txtInput.TextAlignment = TextAlignment.TopLeft;
            txtInput.Gravity = Gravity.CenterHorizontal;
            txtInput.TextColor = UserCenterColor.Current.TextColor1;
            txtInput.PlaceholderTextColor = UserCenterColor.Current.TextGrayColor1;
            txtInput.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uYouSuggestionMsg);
            contentBg.AddChidren(txtInput);
            txtInput.InitIosPlaceholderUILabelWithHeight(Application.GetRealHeight(60));
            // If no submissions remain, the handler returns early, so submit stays disabled.
            // Longer input is cut to its first 500 characters and the caret is moved to the end.
            // Empty text disables submit, and any text enables it. For example, 120 characters
            // shows "380".
            Action<View, string> EventDeleg = (sender, txtValue) =>
            {
                if (suggestionCount <= 0) return;

                var nowStr = txtValue;
                if (nowStr.Length > 500)
                {
                    nowStr = nowStr.Substring(0, 500);
                    txtInput.Text = nowStr;
                    txtInput.SetSelectionEnd();
                }
                int nowCount = nowStr.Length;

                if (nowCount == 0)
                {
                    if (btnSubmit.CanClick) btnSubmit.CanClick = false;
                }
                else
                {
                    if (!btnSubmit.CanClick)
                    {
                        btnFild.TextColor = UserCenterColor.Current.TextGrayColor1;
                        btnSubmit.CanClick = true;
                    }
                }
                btnFild.Text = (500 - nowCount).ToString();
            };
            txtInput.TextChangeEventHandler += EventDeleg;

            //反馈类型
            FrameLayout contentType = new FrameLayout();
            contentType.Height = (Application.GetRealHeight(150));
            contentType.Y = (contentBg.Bottom + Application.GetRealHeight(23));
            contentType.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(contentType);

            // Declared up front so each type's click handler can reach all three icons. All three
            // are assigned before the form can receive a click.
            IconViewControl btnBugIcon = null;
            IconViewControl btnOptimizationIcon = null;
            IconViewControl btnDemandIcon = null;

            NormalViewControl txtCaption = new NormalViewControl(220, 60, true);
            txtCaption.X = ControlCommonResourse.XXLeft;
            txtCaption.Gravity = Gravity.CenterVertical;
            txtCaption.TextID = (15917);
            contentType.AddChidren(txtCaption);

            // Each type is an option group: its icon and label bind to the frame's click, and
            // selecting one clears the other two. Tapping the already-selected option changes
            // nothing.
            FrameLayoutStatuControl fBugSel = new FrameLayoutStatuControl(0);
            fBugSel.UseClickStatu = false;
            fBugSel.Width = Application.GetRealWidth(200);
            fBugSel.X = Application.GetRealWidth(314);
            contentType.AddChidren(fBugSel);
            btnBugIcon = new IconViewControl(58, true);
            btnBugIcon.UnSelectedImagePath = "Item/ItemUnSelected.png";
            btnBugIcon.SelectedImagePath = "Item/ItemSelected.png";
            btnBugIcon.Gravity = Gravity.CenterVertical;
            fBugSel.AddChidren(btnBugIcon, ChidrenBindMode.BindEvent);
            // Bug starts selected, which agrees with typeMode's default of 0.
            btnBugIcon.IsSelected = (true);

            NormalViewControl txtBug = new NormalViewControl(140, 60, true);
            txtBug.X = btnBugIcon.Right + Application.GetRealWidth(12);
            txtBug.TextColor = UserCenterColor.Current.TextGrayColor3;
            txtBug.Gravity = Gravity.CenterVertical;
            txtBug.Text = "Bug";
            fBugSel.AddChidren(txtBug, ChidrenBindMode.BindEvent);

            fBugSel.ButtonClickEvent += (sender, e) =>
            {
                if (!btnBugIcon.IsSelected)
                {
                    btnBugIcon.IsSelected = true;
                    btnOptimizationIcon.IsSelected = false;
                    btnDemandIcon.IsSelected = false;
                    typeMode = 0;
                }
            };

            FrameLayoutStatuControl fOptimizationImage = new FrameLayoutStatuControl(0);
            fOptimizationImage.UseClickStatu = false;
            fOptimizationImage.Width = Application.GetRealWidth(200);
            fOptimizationImage.X = Application.GetRealWidth(524);
            contentType.AddChidren(fOptimizationImage);
            btnOptimizationIcon = new IconViewControl(58, true);
            btnOptimizationIcon.UnSelectedImagePath = "Item/ItemUnSelected.png";
            btnOptimizationIcon.SelectedImagePath = "Item/ItemSelected.png";
            btnOptimizationIcon.Gravity = Gravity.CenterVertical;
            fOptimizationImage.AddChidren(btnOptimizationIcon, ChidrenBindMode.BindEvent);

            NormalViewControl txtOptimization = new NormalViewControl(140, 60, true);
            txtOptimization.X = btnOptimizationIcon.Right + Application.GetRealWidth(12);
            txtOptimization.TextColor = UserCenterColor.Current.TextGrayColor3;
            txtOptimization.Gravity = Gravity.CenterVertical;
            txtOptimization.TextID = (15918);
            fOptimizationImage.AddChidren(txtOptimization, ChidrenBindMode.BindEvent);

            fOptimizationImage.ButtonClickEvent += (sender, e) =>
            {
                if (!btnOptimizationIcon.IsSelected)
                {
                    btnOptimizationIcon.IsSelected = true;
                    btnBugIcon.IsSelected = false;
                    btnDemandIcon.IsSelected = false;
                    typeMode = 1;
                }
            };
            //需求
            FrameLayoutStatuControl fDemandImage = new FrameLayoutStatuControl(0);
            fDemandImage.UseClickStatu = false;
            fDemandImage.Width = Application.GetRealWidth(200);
            fDemandImage.X = Application.GetRealWidth(734);
            contentType.AddChidren(fDemandImage);
            btnDemandIcon = new IconViewControl(58, true);
            btnDemandIcon.UnSelectedImagePath = "Item/ItemUnSelected.png";
            btnDemandIcon.SelectedImagePath = "Item/ItemSelected.png";
            btnDemandIcon.Gravity = Gravity.CenterVertical;
            fDemandImage.AddChidren(btnDemandIcon, ChidrenBindMode.BindEvent);

            NormalViewControl txtDemand = new NormalViewControl(140, 60, true);
            txtDemand.X = btnDemandIcon.Right + Application.GetRealWidth(12);
            txtDemand.TextColor = UserCenterColor.Current.TextGrayColor3;
            txtDemand.Gravity = Gravity.CenterVertical;
            txtDemand.TextID = R.MyInternationalizationString.uNewDemand;
            fDemandImage.AddChidren(txtDemand, ChidrenBindMode.BindEvent);

            fDemandImage.ButtonClickEvent += (sender, e) =>
            {
                if (!btnDemandIcon.IsSelected)
                {
                    btnDemandIcon.IsSelected = true;
                    btnBugIcon.IsSelected = false;
                    btnOptimizationIcon.IsSelected = false;
                    typeMode = 2;
                }
            };

            //邮箱
            FrameLayout contentEmail = new FrameLayout();
            contentEmail.Height = Application.GetRealHeight(150);
            contentEmail.BackgroundColor = UserCenterColor.Current.White;
            contentEmail.Y = (contentType.Bottom + Application.GetRealHeight(23));
            bodyFrameLayout.AddChidren(contentEmail);

            NormalViewControl txtTitleEmail = new NormalViewControl(220, 60, true);
            txtTitleEmail.X = ControlCommonResourse.XXLeft;
            txtTitleEmail.Gravity = Gravity.CenterVertical;
            txtTitleEmail.TextID = R.MyInternationalizationString.uContactInformation;
            contentEmail.AddChidren(txtTitleEmail);

            TextInputControl txtEmail = new TextInputControl(720, 60, true);
            txtEmail.X = (Application.GetRealWidth(314));
            txtEmail.Gravity = Gravity.CenterVertical;
            txtEmail.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputYourContactInformation);
            contentEmail.AddChidren(txtEmail);

            //添加底部底部按钮
            btnSubmit.oldBackgroundColor = UserCenterColor.Current.ClickButtonDefultColor;
            btnSubmit.TextID = R.MyInternationalizationString.uSubmit;
            bodyFrameLayout.AddChidren(btnSubmit);
            // Submit starts disabled and is enabled by the text handler once text is entered.
            btnSubmit.CanClick = false;
            btnSubmit.ButtonClickEvent += (sender, e) =>
            {
                // In a virtual home, tapping submit does nothing and no request is sent.
                if (Config.Instance.Home.IsVirtually) return;

                this.UploadSuggestion(txtInput.Text, txtEmail.Text);
            };

            //读取反馈记录
            var record = RenvetoFileLogic.Current.ReadFileTextContent(DirNameResourse.SuggestionFile);
            if (record != null)
            {
                var nowDate = DateTime.Now.ToString("yyyyMMdd");
                // The saved text is one count digit followed by an eight-digit yyyyMMdd stamp. For
                // example, a count of 2 is saved as "2" plus the stamp, so Substring(1) gives the
                // stamp and Substring(0, 1) gives 2. A stamp other than today's resets the count
                // to 3.
                if (nowDate != record.Substring(1))
                {
                    suggestionCount = 3;
                }
                else
                {
                    suggestionCount = Convert.ToInt32(record.Substring(0, 1));
                    // At 1 or fewer remaining, the button shows the over-limit text. It still
                    // stays clickable once text is typed, as long as the count is above 0.
                    if (suggestionCount <= 1)
                    {
                        btnSubmit.TextID = R.MyInternationalizationString.uSubmitCountIsOverMsg;
                    }
                }
            }
        }

        /// <summary>
        /// 上传意见反馈
        /// </summary>
        private void UploadSuggestion(string strContent,string email)
        {
            // The request runs on a worker thread. Nothing is changed locally unless the server
            // reports success.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                //保存反馈的次数和使用日期
                var param = new
                {
                    ApiVersion = (CommonPage.RequestVersion),
                    Token = (Config.Instance.Token),
                    Content = (strContent),
                    ContentType = (typeMode),
                    Email = email
                };

                // Sends the version, token, content, chosen type and contact text to the feedback
                // endpoint.
                var isSuccess = UserCenterLogic.GetResultStatuByRequestHttps("App/AddOpinionFeedback", false, param);
                if (isSuccess)
                {
                    // Decrements only on success and saves the count with today's stamp. Starting
                    // from 3, this stays a single digit, which the Substring(0, 1) parse relies
                    // on.
                    suggestionCount--;
                    RenvetoFileLogic.Current.SaveTextToFile(DirNameResourse.SuggestionFile, suggestionCount.ToString() + DateTime.Now.ToString("yyyyMMdd"));
                    // The prompt builds controls, so it is marshalled back to the main thread.
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        ShowSuccessMsg();
                    }, ShowErrorMode.YES);
                }

            }, ShowErrorMode.YES);
           
        }

        /// <summary>
        /// 显示提交成功的系信息
        /// </summary>
        private void ShowSuccessMsg()
        {
            //系统提示框
            FrameLayout frameBottom = new FrameLayout();
            frameBottom.BackgroundColor = 0x80000000;
            // The prompt is added to the form itself rather than to bodyFrameLayout, so it sits
            // over the form content.
            this.AddChidren(frameBottom);

            FrameLayout framePopUp = new FrameLayout();
            framePopUp.BackgroundColor = UserCenterColor.Current.White;
            framePopUp.Width = Application.GetRealWidth(622);
            framePopUp.Height = (Application.GetRealHeight(317));
            framePopUp.Radius = (uint)(Application.GetRealHeight(17));
            framePopUp.Gravity = Gravity.CenterHorizontal;
            framePopUp.Y = (Application.GetRealHeight(792));
            frameBottom.AddChidren(framePopUp);

            NormalViewControl mutLabTitle = new NormalViewControl(492, 65, true);
            mutLabTitle.Y = (Application.GetRealHeight(68));
            mutLabTitle.Gravity = Gravity.CenterHorizontal;
            mutLabTitle.TextID = R.MyInternationalizationString.NormalTip;
            mutLabTitle.TextAlignment = TextAlignment.Center;
            mutLabTitle.TextColor = 0xFF333443;
            framePopUp.AddChidren(mutLabTitle);

            //提示内容
            NormalViewControl mutLab = new NormalViewControl(framePopUp.Width, Application.GetRealHeight(60), false);
            mutLab.Y = (Application.GetRealHeight(166));
            mutLab.TextAlignment = TextAlignment.Center;
            mutLab.TextColor = UserCenterColor.Current.TextGrayColor1;
            mutLab.TextID = R.MyInternationalizationString.uSubmitSuccessMsg;
            framePopUp.AddChidren(mutLab);

            //延时关闭反馈页面
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                Thread.Sleep(2000);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    this.CloseForm();
                }, ShowErrorMode.YES);
            },ShowErrorMode.YES);
        }
    }
}
