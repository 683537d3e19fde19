/*
 * Drives a multi-step gesture-password flow. When a gesture password is already stored, the user
 * must first redraw it, then draw a new one and draw it again; with none stored, the flow starts
 * at drawing a new one. formMode is the state between steps, and firstPssword holds the first
 * drawing until the confirming one arrives. Each step change calls InitMiddleFrame, which rebuilds
 * the body with a fresh gesture input whose finish event feeds DoAdjustPssword.
 * SaveSecondaryPassword stores the new value in the account options and closes the form only after
 * the server accepts it.
 */
using System;
using Shared.Common;

 
namespace Shared.Phone.UserCenter.Password
{
    public class EditorGesturePasswordForm:EditorCommonForm
    {
        /// <summary>
        /// Each value selects the prompt shown by InitMiddleFrame and the branch taken in
        /// DoAdjustPssword.
        /// </summary>
        enum FormMode
        {
            A新建密码 = 1,
            A确认新建密码 = 2,
            A验证前回密码 = 3,
            A修改密码 = 4,
            A确认修改密码 = 5
        }
        /// <summary>
        /// Starts at A新建密码. ShowForm moves it to A验证前回密码 when a gesture password is already stored,
        /// and SetNewPasswordFormMode moves it back.
        /// </summary>
        private FormMode formMode = FormMode.A新建密码;
        /// <summary>
        /// First drawing of a new password, compared by string equality with the repeat drawing in
        /// the confirm steps.
        /// </summary>
        private string firstPssword = string.Empty;
        /// <summary>
        /// Must be called to build the form; the starting step is chosen from the stored
        /// GestureAuthentication before the body is drawn.
        /// </summary>
        public void ShowForm()
        {
            ScrollEnabled = false;
            SetTitleText(Language.StringByID((int)R.StringKey.修改手势密码));
            if (!string.IsNullOrEmpty(UserCenterResourse.AccountOption.GestureAuthentication))
            {
                formMode = FormMode.A验证前回密码;
            }
            InitMiddleFrame();
        }
        void InitMiddleFrame()
        {
            // Removes the previous step's controls, so the new step's input replaces the old one
            // instead of being stacked on it.
            ClearBodyFrame();
            string msg = string.Empty;
            if (formMode == FormMode.A新建密码)
            {
                msg = Language.StringByID((int)R.StringKey.绘制图案密码);
            }
            else if (formMode == FormMode.A验证前回密码)
            {
                msg = Language.StringByID((int)R.StringKey.验证图案密码);                
            }
            else  if (formMode == FormMode.A确认新建密码 || formMode == FormMode.A确认修改密码)
            {
                msg = Language.StringByID((int)R.StringKey.请再次输入);
            }
            else if (formMode == FormMode.A修改密码)
            {
                msg = Language.StringByID((int)R.StringKey.设置洞洞六手势密码);
            }
            // A new input control is created for every step, so the finish handler below is
            // attached once per control.
            PswGestureInputControl pswControl = new PswGestureInputControl(msg);
            pswControl.Y = Application.GetRealHeight(173);
            pswControl.Gravity = Gravity.CenterHorizontal;
            bodyFrameLayout.AddChidren(pswControl);
            pswControl.InitControl();
            pswControl.FinishInputEvent +=
                (password, pswleng)
                    =>
                    {
                        DoAdjustPssword(password, pswleng, pswControl);
                    };
            //追加一个忘记密码按控件
            if (formMode == FormMode.A验证前回密码)
            {
                // The forgot-password link and its underline are shown only while the old password
                // is being verified.
                NormalViewControl notSetBtn = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(49), false);
                notSetBtn.Y = Application.GetRealHeight(1492);
                notSetBtn.TextSize = 12;
                notSetBtn.TextColor = UserCenterColor.Current.TextOrangeColor;
                notSetBtn.TextID = (int)R.StringKey.忘记二级密码;
                notSetBtn.TextAlignment = TextAlignment.Center;
                bodyFrameLayout.AddChidren(notSetBtn);

                //增加一条横线
                notSetBtn.ButtonClickEvent += (sender, e) =>
                {
                    ForgotSecondaryPasswordForm forgotForm = new ForgotSecondaryPasswordForm();
                    forgotForm.AddForm();
                };
                // The underline is as wide as the link's text, centred like the text, and placed 8
                // scaled units above the link's bottom edge so it sits under the characters.
                int textWidth = notSetBtn.GetRealWidthByText();
                NormalViewControl leftLine = new NormalViewControl(
                    textWidth
                   , ControlCommonResourse.BottomLineHeight, false);
                leftLine.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
                leftLine.Gravity = Gravity.CenterHorizontal;
                leftLine.Y = notSetBtn.Bottom - Application.GetRealHeight(8);
                bodyFrameLayout.AddChidren(leftLine);
            }
        }
        /// <summary>
        /// Advances the flow for one finished drawing. Any rejection shows an error on the current
        /// control and returns without changing formMode, so the user redraws in the same step.
        /// </summary>
        void DoAdjustPssword(string i_Psw, int pswLength, PswGestureInputControl pswControl) { 
            if (formMode == FormMode.A新建密码)
            {
                // pswLength counts the points in the drawing and 4 or fewer is rejected: 4 points
                // fail and 5 pass. The message's {0} is filled with 4.
                if (pswLength <= 4)
                {
                    string msg = Language.StringByID((int)R.StringKey.必须不小于个点);
                    msg = msg.Replace("{0}","4");
                    pswControl.SetErrorMsg(msg);
                    return;
                }
                firstPssword = i_Psw;
                formMode = FormMode.A确认新建密码;
                InitMiddleFrame();
            }
            else if (formMode == FormMode.A确认新建密码)
            {
                // A mismatch keeps the step at confirmation with firstPssword unchanged, so the
                // user only repeats the second drawing.
                if (firstPssword != i_Psw)
                {
                    pswControl.SetErrorMsg(Language.StringByID(R.MyInternationalizationString.uGestureNotEqual));
                    return;
                }
                SaveSecondaryPassword(pswControl, i_Psw);
            }
            else if (formMode == FormMode.A验证前回密码)
            {
                // Each wrong drawing uses up one try from PasswordGestureInputCount. When the
                // count reaches zero or below, the user is shown a tip and sent through
                // ReLoginAgain instead of getting another try.
                if (UserCenterResourse.AccountOption.GestureAuthentication != i_Psw)
                {
                    UserCenterResourse.AccountOption.PasswordGestureInputCount--;
                    if (UserCenterResourse.AccountOption.PasswordGestureInputCount <= 0)
                    {
                        string tip = Language.StringByID((int)R.StringKey.二级密码尝试过多);
                        ShowMassage(ShowMsgType.Tip, tip);
                        UserCenterLogic.ReLoginAgain(Config.Instance.Account, true);
                        return;
                    }
                    else
                    {
                        pswControl.SetErrorMsg(Language.StringByID((int)R.StringKey.密码错误重新输入));
                        return;
                    }
                }
                //验证通过
                UserCenterResourse.AccountOption.ResetPasswordCount();
                // A correct drawing has already restored the try count; the next step asks for the
                // new drawing.
                formMode = FormMode.A修改密码;
                InitMiddleFrame();
            }
            else if (formMode == FormMode.A修改密码)
            {
                // A new drawing equal to the stored one is rejected, and this check runs before
                // the length check.
                if (i_Psw == UserCenterResourse.AccountOption.GestureAuthentication)
                {
                    pswControl.SetErrorMsg(Language.StringByID((int)R.StringKey.与原密码不能相同));
                    return;
                }
                if (pswLength <= 4)
                {
                    string msg = Language.StringByID((int)R.StringKey.必须不小于个点);
                    msg = msg.Replace("{0}", "4");
                    pswControl.SetErrorMsg(msg);
                    return;
                }
                firstPssword = i_Psw;
                formMode = FormMode.A确认修改密码;
                InitMiddleFrame();
            }
            else if (formMode == FormMode.A确认修改密码)
            {
                if (firstPssword != i_Psw)
                {
                    pswControl.SetErrorMsg(Language.StringByID(R.MyInternationalizationString.uGestureNotEqual));
                    return;
                }
                SaveSecondaryPassword(pswControl, i_Psw);
            }
        }
        /// <summary>
        /// Lets a caller restart the flow at drawing a new password, rebuilding the body for that
        /// step.
        /// </summary>
        public void SetNewPasswordFormMode()
        {
            formMode = FormMode.A新建密码;
            InitMiddleFrame();
        }

        /// <summary>
        /// Runs the request on a worker thread and returns at once. The request carries the new
        /// gesture as ExpandPassword and the stored numeric password as ExpandPassword1, so both
        /// values are sent together.
        /// </summary>
        void SaveSecondaryPassword(PswGestureInputControl contr, string psw)
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                ShowProgressBar("");
                var para = new
                {
                    Version = CommonPage.RequestVersion,
                    Token = Config.Instance.Token,
                    ExpandPassword = psw,
                    ExpandPassword1 = UserCenterResourse.AccountOption.PswAuthentication
                };
                bool statu = UserCenterLogic.GetResultStatuByRequestHttps(
                    "ZigbeeUsers/UpdatEexpandPwd", false, para);
                // The progress bar is closed before switching back to the main thread; the UI
                // changes below happen only inside RunMain.
                CloseProgressBar(ShowReLoadMode.NO);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    // On failure nothing is stored, the form stays open and the control gets an
                    // empty error message. On success the value is stored locally and saved before
                    // the form closes.
                    if (!statu)
                    {
                        contr.SetErrorMsg(string.Empty);
                    }
                    else
                    {
                        UserCenterResourse.AccountOption.GestureAuthentication = psw;
                        UserCenterResourse.AccountOption.Save();
                        CloseForm();
                    }
                });
            });
        }
    }
}
