/*
 * Shows a dialog that checks the user by a drawn gesture against the stored
 * AccountOption.GestureAuthentication. Two bottom buttons switch to fingerprint or numeric
 * password checking instead. ShowForm only builds the card, and all behaviour lives in the
 * handlers that InitMiddleFrame attaches. Wrong gestures count down the shared
 * PasswordGestureInputCount, and reaching zero calls ReLoginAgain. Each success path in this
 * dialog runs SuccessAction and then nulls the captured parameter, so the action runs at most once
 * from here.
 */
using System;
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 安全验证界面
    /// </summary>
    public class PswGestureSecirityForm: DialogCommonForm
    {
        /// <summary>
        /// i_GestureText labels the gesture control, i_TouchText the left button and i_PasswordText
        /// the right button; SuccessAction runs after a verified gesture or fingerprint.
        /// </summary>
        public void ShowForm(string i_TouchText,string i_PasswordText, string i_GestureText, Action SuccessAction)
        {
            InitMiddleFrame(i_TouchText, i_PasswordText, i_GestureText,SuccessAction);
        }
        void InitMiddleFrame(string i_TouchText,string i_PasswordText, string i_GestureText, Action SuccessAction)
        {
            // White rounded card added to bodyFrameLayout, with design sizes converted by
            // GetRealWidth and GetRealHeight; both bottom buttons take their widths from it.
            FrameLayout middleFrame = new FrameLayout();
            middleFrame.Y = Application.GetRealHeight(239);
            middleFrame.Gravity = Gravity.CenterHorizontal;
            middleFrame.Width = Application.GetRealWidth(965);
            middleFrame.Height = Application.GetRealHeight(1486);
            middleFrame.BackgroundColor = UserCenterColor.Current.White;
            middleFrame.Radius = (uint)Application.GetRealHeight(17);
            bodyFrameLayout.AddChidren(middleFrame);

            PswGestureInputControl gestureControl = new PswGestureInputControl(i_GestureText);
            gestureControl.Y = Application.GetRealHeight(69);
            middleFrame.AddChidren(gestureControl);
            gestureControl.InitControl();

            // The close button is taken from the gesture control after InitControl has built it,
            // and closing here never runs SuccessAction.
            IconViewControl closeBtn = gestureControl.AddCloseButton();
            closeBtn.ButtonClickEvent += (sender, e) =>
            {
                CloseForm();
            };
            // Password is the drawn gesture as a string, compared with the stored gesture by exact
            // equality; pswLeng is not used.
            gestureControl.FinishInputEvent += (Password,pswLeng) => {

                if (UserCenterResourse.AccountOption.GestureAuthentication != Password)
                {
                    // The counter lives in shared account state, not in this dialog: with 2 left,
                    // the first miss leaves 1 and shows the error text, and the second reaches 0
                    // and ends the session.
                    UserCenterResourse.AccountOption.PasswordGestureInputCount --;
                    if(UserCenterResourse.AccountOption.PasswordGestureInputCount <= 0 )
                    {
                        string msg = Language.StringByID(R.MyInternationalizationString.uCheckAdministratorFailAndReload);
                        ShowMassage(ShowMsgType.Tip, msg);
                        // The return leaves the dialog open and skips the inline error message.
                        UserCenterLogic.ReLoginAgain(Config.Instance.Account);
                        return;
                    }
                    gestureControl.SetErrorMsg(Language.StringByID(R.MyInternationalizationString.uOldPsswordIsError));
                }
                else
                {
                    // On a match, ResetPasswordCount is called, the dialog closes and only then
                    // does SuccessAction run.
                    UserCenterResourse.AccountOption.ResetPasswordCount();
                    CloseForm();
                    SuccessAction?.Invoke();
                    // SuccessAction is the method parameter captured by every handler here, so
                    // nulling it also stops the fingerprint handler from running it again.
                    SuccessAction = null;
                }

            };

            // The left button takes half the card width and the right button takes the remainder,
            // so an odd width such as 965 splits as 482 and 483.
            BottomLeftClickButton leftButton = new BottomLeftClickButton(middleFrame.Width / 2, Application.GetRealHeight(127),17);
            middleFrame.AddChidren(leftButton);
            leftButton.InitControl(i_TouchText);
            // Fingerprint switching is disabled through CanClick when the account has not enabled
            // it.
            if (UserCenterResourse.AccountOption.FingerprintAuthentication == false)
               leftButton.CanClick = false;

            leftButton.ButtonClickEvent += (sender, e) => {

                // On a device whose support type is anything but Supper, the tap is ignored and
                // the gesture dialog stays open.
                TouchIDUtils.TouchIDSupperType type = TouchIDUtils.getTouchIDSupperType();
                if (type != TouchIDUtils.TouchIDSupperType.Supper)
                    return;
                CloseForm();
                // Reacts only to Success and BesidePsw, and on either it sets the whole event to
                // null, dropping every subscriber. Any other state leaves the handler attached.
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
                        // BesidePsw falls back to the numeric password dialog when one is stored,
                        // then to a new gesture dialog, and otherwise only shows a tip. The same
                        // texts and SuccessAction go to AddFromAndRemoveNowForm with the new
                        // dialog.
                        if (!string.IsNullOrEmpty(UserCenterResourse.AccountOption.PswAuthentication))
                        {
                            var secirityformForm4 = new PswSecondarySecurityForm();
                            AddFromAndRemoveNowForm(secirityformForm4, i_TouchText, i_PasswordText, i_GestureText,SuccessAction);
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

            BottomRightClickButton rightButton = new BottomRightClickButton(middleFrame.Width - leftButton.Width, leftButton.Height,17);
            middleFrame.AddChidren(rightButton);
            rightButton.InitControl(i_PasswordText);
            // Numeric password switching is disabled when no numeric password is stored.
            if (string.IsNullOrEmpty(UserCenterResourse.AccountOption.PswAuthentication))
                rightButton.CanClick = false;
            rightButton.ButtonClickEvent += (sender, e) =>
            {
                var secirityformForm4 = new PswSecondarySecurityForm();
                AddFromAndRemoveNowForm(secirityformForm4, i_TouchText, i_PasswordText, i_GestureText, SuccessAction);
            };

        }
        /// <summary>
        /// Nulls the singleton TouchID event when closing, so a handler attached earlier cannot
        /// fire after the dialog is gone.
        /// </summary>
        public override void CloseFormBefore()
        {
            TouchIDUtils.Instance.OnRENVETOTouchIDStateBackEvent = null;
            base.CloseFormBefore();
        }
    }
}
