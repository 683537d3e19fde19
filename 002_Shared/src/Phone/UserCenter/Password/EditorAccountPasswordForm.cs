/*
 * Lets the user change the login password with three masked input rows, an error line, a
 * forgot-password link and a save button. Save reads the three inputs and runs CheckPassword,
 * which writes the first failing rule into the error line. Only when every rule passes does it
 * start UpdatePassword on a worker thread. UpdatePassword posts the old and new passwords; on
 * success it shows a message on the main thread whose OK action logs the user in again. btnError
 * is created in InitMiddleFrame and written by CheckPassword, so the layout must exist before any
 * check runs.
 */
using System;
using Shared.Common;

namespace Shared.Phone.UserCenter.Password
{
    /// <summary>
    /// 修改登录密码:输入原密码与两次新密码,成功后重新登录
    /// </summary>
    public class EditorAccountPasswordForm : EditorCommonForm
    {
        /// <summary>
        /// Request body for the update call, holding the current password and the new one.
        /// </summary>
        private class UpdatePswPra
        {
            public string OldPassword = string.Empty;
            public string Password = string.Empty;
        }

        /// <summary>
        /// 错误提示
        /// </summary>
        private NormalViewControl btnError;

        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uChangedPassword));
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            ClearBodyFrame();

            FrameLayout frameBack = new FrameLayout();
            // The background's height is a 23-unit top gap plus three list rows, one for each
            // password field.
            frameBack.Height = Application.GetRealHeight(23) + ControlCommonResourse.ListViewRowHeight * 3;
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(frameBack);

            //原密码
            TextInputControl txtOldPsw = AddPasswordRow(frameBack, Application.GetRealHeight(23), R.MyInternationalizationString.uOldPassword, true);
            //新密码
            TextInputControl txtNewPsw = AddPasswordRow(frameBack, Application.GetRealHeight(23) + ControlCommonResourse.ListViewRowHeight, R.MyInternationalizationString.InputNewPassword, true);
            //确认新密码
            TextInputControl txtConfirmPsw = AddPasswordRow(frameBack, Application.GetRealHeight(23) + ControlCommonResourse.ListViewRowHeight * 2, R.MyInternationalizationString.RepeatInputPassword, false);

            // Sits 29 units under the rows and stays empty until CheckPassword puts a message in
            // it.
            btnError = new NormalViewControl(900, 58, true);
            btnError.X = ControlCommonResourse.XXLeft;
            btnError.Y = frameBack.Bottom + Application.GetRealHeight(29);
            btnError.TextColor = 0xFFF75858;
            bodyFrameLayout.AddChidren(btnError);

            //忘记密码
            NormalViewControl btnForgot = new NormalViewControl(400, 58, true);
            // Right-aligns the 400-wide link by subtracting its width and the left margin from the
            // body width.
            btnForgot.X = bodyFrameLayout.Width - Application.GetRealWidth(400) - ControlCommonResourse.XXLeft;
            btnForgot.Y = btnError.Bottom + Application.GetRealHeight(12);
            btnForgot.TextSize = 12;
            btnForgot.TextColor = UserCenterColor.Current.TextOrangeColor;
            btnForgot.TextAlignment = TextAlignment.Right;
            btnForgot.TextID = R.MyInternationalizationString.ForgotPassword;
            bodyFrameLayout.AddChidren(btnForgot);
            // Opens the reset form on top, while this form stays open underneath.
            btnForgot.ButtonClickEvent += (sender, e) =>
            {
                var forgotForm = new ForgotAccountPasswordForm();
                forgotForm.AddForm();
            };

            BottomClickButton btnSave = new BottomClickButton(688);
            btnSave.TextID = R.MyInternationalizationString.DoEditor;
            btnSave.Y = Application.GetRealHeight(706);
            bodyFrameLayout.AddChidren(btnSave);
            btnSave.ButtonClickEvent += (sender, e) =>
            {
                // The values are read on the UI thread and captured, so the worker thread never
                // touches the input controls.
                string oldPsw = txtOldPsw.Text;
                string newPsw = txtNewPsw.Text;
                // The request is sent only when every rule passes; the first failure is shown.
                if (CheckPassword(oldPsw, newPsw, txtConfirmPsw.Text) == false)
                {
                    return;
                }
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    UpdatePassword(oldPsw, newPsw);
                }, ShowErrorMode.YES);
            };
        }

        /// <summary>
        /// 添加一行密码输入(右侧是显示/隐藏密码的图标)
        /// </summary>
        private TextInputControl AddPasswordRow(FrameLayout frameBack, int yy, int placeholderId, bool addLine)
        {
            FrameRowControl rowPsw = new FrameRowControl(Application.GetRealHeight(5) / 2);
            rowPsw.UseClickStatu = false;
            rowPsw.Y = yy;
            frameBack.AddChidren(rowPsw);
            TextInputControl txtPsw = rowPsw.AddLeftInput(string.Empty, 800, true);
            // Starts masked; the icon on the right of the row toggles the masking.
            txtPsw.SecureTextEntry = true;
            txtPsw.PlaceholderText = Language.StringByID(placeholderId);
            // The last row passes false, so no divider is drawn under the confirm field.
            if (addLine)
            {
                rowPsw.AddBottomLine();
            }

            MostRightIconControl btnPswIcon = rowPsw.AddMostRightEmptyIcon(58, 58);
            btnPswIcon.UnSelectedImagePath = "Item/HidenPWD.png";
            btnPswIcon.SelectedImagePath = "Item/UnHidenPWD.png";
            btnPswIcon.ButtonClickEvent += delegate
            {
                // The icon's selection and the field's masking are flipped together, so the two
                // stay in step.
                btnPswIcon.IsSelected = !btnPswIcon.IsSelected;
                txtPsw.SecureTextEntry = !txtPsw.SecureTextEntry;
            };
            return txtPsw;
        }

        /// <summary>
        /// Checks the inputs in a fixed order and stops at the first failure: old password empty,
        /// new password empty, confirmation empty, mismatch, length, then new equal to old.
        /// </summary>
        private bool CheckPassword(string oldPsw, string newPsw, string newPsw2)
        {
            // Clears any earlier message first, so the line is left blank when every check passes.
            btnError.Text = string.Empty;
            if (oldPsw == string.Empty)
            {
                btnError.TextID = R.MyInternationalizationString.PleaseInputOldPsw;
                return false;
            }
            if (newPsw == string.Empty)
            {
                btnError.TextID = R.MyInternationalizationString.InputNewPassword;
                return false;
            }
            if (newPsw2 == string.Empty)
            {
                btnError.TextID = R.MyInternationalizationString.PleaseInputConfirmPsw;
                return false;
            }
            if (newPsw != newPsw2)
            {
                btnError.TextID = R.MyInternationalizationString.SecondPswNotEqual1;
                return false;
            }
            // The same 6 to 13 characters as the reset form.
            if (newPsw.Length < 6 || newPsw.Length > 13)
            {
                // The localized message may contain a {0} slot, which is filled with "6-13"; a
                // message without the slot is shown unchanged.
                string strtip = Language.StringByID(R.MyAccount.StringSecondaryPasswordLength);
                if (strtip.Contains("{0}"))
                {
                    strtip = string.Format(strtip, "6-13");
                }
                // Text is set directly here because the message is built from a template, not
                // taken as a plain text ID.
                btnError.Text = strtip;
                return false;
            }
            // Checked last, so equal old and new passwords are reported only when all earlier
            // rules hold. For example, old and new both "abc123" with a matching confirmation
            // reach this branch.
            if (newPsw == oldPsw)
            {
                btnError.TextID = R.MyInternationalizationString.uNewPswAndOldPswIsEqual;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 修改密码(在子线程中执行),成功后重新登录
        /// </summary>
        private void UpdatePassword(string oldPsw, string newPsw)
        {
            // Runs on a worker thread, and the progress bar is closed before either return path.
            ShowProgressBar();
            UpdatePswPra para = new UpdatePswPra();
            para.OldPassword = oldPsw;
            para.Password = newPsw;
            bool isSucceed = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/UpdatePassword", false, para);
            CloseProgressBar(ShowReLoadMode.NO);
            // On failure this form stays open with the entered values still in it.
            if (!isSucceed)
            {
                return;
            }

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                string strPasswordHadChange = Language.StringByID(R.MyAccount.StringPasswordHadChange);
                // The message's callback runs when the user confirms, and it triggers the re-login
                // with the stored account.
                ShowMassage(ShowMsgType.Normal, strPasswordHadChange, () =>
                {
                    // The session ends with the password change, so the user logs in again.
                    UserCenterLogic.ReLoginAgain(Config.Instance.Account, true);
                }, Language.StringByID(R.MyInternationalizationString.OkMsg), -1);
            }, ShowErrorMode.YES);
        }
    }
}
