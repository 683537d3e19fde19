/*
 * Shows a dialog that checks the user's numeric password against AccountOption.PswAuthentication.
 * Bottom buttons switch to gesture or fingerprint checking instead. The layout matches
 * PswGestureSecirityForm with the button sides swapped: gesture is on the left and fingerprint on
 * the right. Mistakes decrement PasswordInputCount, which is separate from the gesture counter,
 * and a count at or below zero shows a tip and calls ReLoginAgain for the current account. Each
 * success path runs SuccessAction once and then nulls the captured parameter, so no other handler
 * in this dialog repeats it.
 */
using System;
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    public class PswSecondarySecurityForm : DialogCommonForm
    {
        /// <summary>
        /// i_PasswordText labels the number control, i_GestureText the left switch and i_TouchText
        /// the right switch; SuccessAction is kept only in the closures built below.
        /// </summary>
        public void ShowForm(string i_TouchText, string i_PasswordText, string i_GestureText, Action SuccessAction)
        {
            InitMiddleFrame(i_TouchText, i_PasswordText, i_GestureText, SuccessAction);
        }
        void InitMiddleFrame(string i_TouchText, string i_PasswordText, string i_GestureText, Action SuccessAction)
        {
            // This card is taller and placed higher than the gesture dialog's, and its design
            // sizes are scaled through GetRealWidth and GetRealHeight.
            FrameLayout middleFrame = new FrameLayout();
            middleFrame.Y = Application.GetRealHeight(101);
            middleFrame.Gravity = Gravity.CenterHorizontal;
            middleFrame.Width = Application.GetRealWidth(965);
            middleFrame.Height = Application.GetRealHeight(1711);
            middleFrame.BackgroundColor = UserCenterColor.Current.White;
            middleFrame.Radius = (uint)Application.GetRealHeight(17);
            bodyFrameLayout.AddChidren(middleFrame);

            PswNumberInputControl pswControl = new PswNumberInputControl(i_PasswordText, 4);
            pswControl.Gravity = Gravity.CenterHorizontal;
            pswControl.Y = Application.GetRealHeight(81);
            middleFrame.AddChidren(pswControl);
            pswControl.InitControl();
            // Called after InitControl, once the control's Height has been set.
            pswControl.ChangedDeleteButtonPoint(-1, pswControl.Height, false);

            IconViewControl closeBtn = pswControl.AddCloseButton();
            closeBtn.ButtonClickEvent += (sender, e) =>
            {
                CloseForm();
            };

            // psw is the completed entry, compared with the stored password by exact string
            // equality.
            pswControl.FinishInputEvent += (psw) => {

                if (UserCenterResourse.AccountOption.PswAuthentication != psw)
                {
                    // With PasswordInputCount at 1, one wrong entry brings it to 0, so the tip and
                    // ReLoginAgain replace the inline error.
                    UserCenterResourse.AccountOption.PasswordInputCount--;
                    if (UserCenterResourse.AccountOption.PasswordInputCount <= 0)
                    {
                        string msg = Language.StringByID(R.MyInternationalizationString.uCheckAdministratorFailAndReload);
                        ShowMassage(ShowMsgType.Tip, msg);
                        UserCenterLogic.ReLoginAgain(Config.Instance.Account);
                        // Returning here leaves the dialog open and skips SetErrorMsg.
                        return;
                    }
                    pswControl.SetErrorMsg(Language.StringByID(R.MyInternationalizationString.uOldPsswordIsError));
                }
                else
                {
                    // On a match, ResetPasswordCount is called, the dialog closes and then the
                    // action runs.
                    UserCenterResourse.AccountOption.ResetPasswordCount();
                    CloseForm();
                    SuccessAction?.Invoke();
                    // Nulling the captured parameter also affects the fingerprint handler below,
                    // which shares the same variable.
                    SuccessAction = null;
                }

            };

            BottomLeftClickButton leftButton = new BottomLeftClickButton(middleFrame.Width / 2, Application.GetRealHeight(127),17);
            middleFrame.AddChidren(leftButton);
            leftButton.InitControl(i_GestureText);
            // The gesture switch is disabled when no gesture is stored.
            if (string.IsNullOrEmpty(UserCenterResourse.AccountOption.GestureAuthentication))
                leftButton.CanClick = false;
            leftButton.ButtonClickEvent += (sender, e) =>
            {
                // Passes a new gesture dialog to AddFromAndRemoveNowForm along with the same texts
                // and SuccessAction.
                var secirityformForm4 = new PswGestureSecirityForm();
                AddFromAndRemoveNowForm(secirityformForm4, i_TouchText, i_PasswordText, i_GestureText, SuccessAction);
            };

            BottomRightClickButton rightButton = new BottomRightClickButton(middleFrame.Width - leftButton.Width, leftButton.Height,17);
            middleFrame.AddChidren(rightButton);
            rightButton.InitControl(i_TouchText);
            // The fingerprint switch is disabled unless the account has enabled fingerprint
            // checking.
            if (UserCenterResourse.AccountOption.FingerprintAuthentication == false)
                rightButton.CanClick = false;

            rightButton.ButtonClickEvent += (sender, e) => {

                TouchIDUtils.TouchIDSupperType type = TouchIDUtils.getTouchIDSupperType();
                // A device whose support type is not Supper returns here, leaving this dialog
                // open.
                if (type != TouchIDUtils.TouchIDSupperType.Supper)
                    return;
                CloseForm();
                // Success and BesidePsw each set the whole event to null before acting, detaching
                // every subscriber. BesidePsw then prefers the numeric dialog, then the gesture
                // dialog, and otherwise shows a tip.
                TouchIDUtils.Instance.OnRENVETOTouchIDStateBackEvent += delegate (object sender2, TouchIDUtils.TouchIDState e2) {
                    if (e2 == TouchIDUtils.TouchIDState.Success)
                    {
                        TouchIDUtils.Instance.OnRENVETOTouchIDStateBackEvent = null;
                        SuccessAction?.Invoke();
                        SuccessAction = null;
                    }
                    else if (e2 == TouchIDUtils.TouchIDState.BesidePsw)
                    {
                        TouchIDUtils.Instance.OnRENVETOTouchIDStateBackEvent = null;
                        if (!string.IsNullOrEmpty(UserCenterResourse.AccountOption.PswAuthentication))
                        {
                            var secirityformForm4 = new PswSecondarySecurityForm();
                            AddFromAndRemoveNowForm(secirityformForm4, i_TouchText, i_PasswordText, i_GestureText, SuccessAction);
                        }
                        else if (!string.IsNullOrEmpty(UserCenterResourse.AccountOption.GestureAuthentication))
                        {
                            var secirityformForm4 = new PswGestureSecirityForm();
                            AddFromAndRemoveNowForm(secirityformForm4, i_TouchText, i_PasswordText, i_GestureText, SuccessAction);
                        }
                        else
                        {
                            ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uPasswordAuthenticationNotSettion));
                        }
                    }
                };
                TouchIDUtils.Instance.showTouchIDWithDescribe();
            };

        }
        /// <summary>
        /// Clears the singleton TouchID event on close, so no handler attached by this dialog
        /// outlives it.
        /// </summary>
        public override void CloseFormBefore()
        {
            TouchIDUtils.Instance.OnRENVETOTouchIDStateBackEvent = null;
            base.CloseFormBefore();
        }
    }
}
