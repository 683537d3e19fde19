/*
 * Resets the account password from two masked inputs. Each input has an eye icon that toggles
 * masking. The bottom button runs CheckPassword, which validates the inputs in a fixed order and
 * resizes the rows to make room for the error. Only when it passes does ResetPassword post the new
 * password. On success the user is told and re-logged with the configured account once the message
 * is dismissed.
 */
using System;

using Shared.Common;

using Language = Shared.Language;
using Config = Shared.Common.Config;

namespace Shared.Phone.UserCenter.Password {
    public class ResetAccountPasswordForm : EditorCommonForm {
        private class ResetPswPra {
            /// <summary>
            /// Account and AreaCode are read from the cached user info when ResetPassword builds
            /// the body; the two password fields are filled there.
            /// </summary>
            public string Account = UserCenterResourse.UserInfo.Account;
            public int AreaCode = Convert.ToInt32(UserCenterResourse.UserInfo.AreaCode);
            public string Password = string.Empty;
            public string AgainPassword = string.Empty;
        }

        public void ShowForm() {
            SetTitleText(Shared.Language.StringByID(R.MyAccount.StringResetAccountPasswordMode));
            InitMiddleFrame();
        }

        void InitMiddleFrame() {
            ClearBodyFrame();

            FrameLayout frameRow1 = new FrameLayout();
            // The base height holds one input row plus its top offset; CheckPassword grows it by
            // 133 units to reveal btnErrorRow1.
            frameRow1.Height = Application.GetRealHeight(23) + ControlCommonResourse.ListViewRowHeight;
            frameRow1.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(frameRow1);

            FrameRowControl btnNewPsw = new FrameRowControl(Application.GetRealHeight(5) / 2);
            btnNewPsw.UseClickStatu = false;
            btnNewPsw.Y = Application.GetRealHeight(23);
            frameRow1.AddChidren(btnNewPsw);
            TextInputControl txtNewPsw = btnNewPsw.AddLeftInput(string.Empty, 800, true);
            txtNewPsw.SecureTextEntry = true;
            txtNewPsw.PlaceholderText = Language.StringByID(R.UserCenter.StringNewPassword);
            btnNewPsw.AddBottomLine();

            // Clicking the icon flips both its selected image and the input's masking, so the two
            // stay in step.
            MostRightIconControl btnNewPswIcon = btnNewPsw.AddMostRightEmptyIcon(58, 58);
            btnNewPswIcon.UnSelectedImagePath = "Item/HidenPWD.png";
            btnNewPswIcon.SelectedImagePath = "Item/UnHidenPWD.png";

            btnNewPswIcon.ButtonClickEvent += delegate {
                btnNewPswIcon.IsSelected = !btnNewPswIcon.IsSelected;
                txtNewPsw.SecureTextEntry = !txtNewPsw.SecureTextEntry;
            };

            // Placed below the input row, outside frameRow1's base height, so its text shows only
            // when CheckPassword enlarges the row.
            NormalViewControl btnErrorRow1 = new NormalViewControl(800, 58, true);
            btnErrorRow1.X = ControlCommonResourse.XXLeft;
            btnErrorRow1.Y = btnNewPsw.Bottom + Application.GetRealHeight(29);
            btnErrorRow1.TextColor = 0xFFF75858;
            frameRow1.AddChidren(btnErrorRow1);

            // Follows frameRow1's bottom, so it must be repositioned whenever frameRow1 changes
            // height.
            FrameLayout frameRow2 = new FrameLayout();
            frameRow2.Y = frameRow1.Bottom;
            frameRow2.Height = Application.GetRealHeight(150) + ControlCommonResourse.ListViewRowHeight;
            bodyFrameLayout.AddChidren(frameRow2);

            FrameLayout frameRow3 = new FrameLayout();
            frameRow3.Height = Application.GetRealHeight(161);
            frameRow3.BackgroundColor = UserCenterColor.Current.White;
            frameRow2.AddChidren(frameRow3);

            FrameRowControl btnConfirmPsw = new FrameRowControl(Application.GetRealHeight(5) / 2);
            btnConfirmPsw.UseClickStatu = false;
            btnConfirmPsw.Y = Application.GetRealHeight(10);
            frameRow3.AddChidren(btnConfirmPsw);
            TextInputControl txtConfirmPsw = btnConfirmPsw.AddLeftInput(string.Empty, 800, true);
            txtConfirmPsw.SecureTextEntry = true;
            txtConfirmPsw.PlaceholderText = Language.StringByID(R.UserCenter.StringConfirmNewPassword);

            MostRightIconControl btnConfirmPswIcon = btnConfirmPsw.AddMostRightEmptyIcon(58, 58);
            btnConfirmPswIcon.UnSelectedImagePath = "Item/HidenPWD.png";
            btnConfirmPswIcon.SelectedImagePath = "Item/UnHidenPWD.png";

            btnConfirmPswIcon.ButtonClickEvent += delegate {
                btnConfirmPswIcon.IsSelected = !btnConfirmPswIcon.IsSelected;
                txtConfirmPsw.SecureTextEntry = !txtConfirmPsw.SecureTextEntry;
            };

            // Error label for the confirm row; it sits in the extra space that frameRow2 reserves
            // below frameRow3, so it needs no resizing.
            NormalViewControl btnErrorRow2 = new NormalViewControl(800, 58, true);
            btnErrorRow2.X = ControlCommonResourse.XXLeft;
            btnErrorRow2.Y = frameRow3.Bottom + Application.GetRealHeight(29);
            btnErrorRow2.TextColor = 0xFFF75858;
            frameRow2.AddChidren(btnErrorRow2);

            BottomClickButton btnNext = new BottomClickButton(688);
            btnNext.TextID = R.MyAccount.StringResetAccountPasswordMode;
            btnNext.Y = Application.GetRealHeight(706);
            bodyFrameLayout.AddChidren(btnNext);

            // Passes the raw text without trimming, so spaces count toward length and matching.
            btnNext.ButtonClickEvent += delegate {
                bool isSucceed = CheckPassword(frameRow1, frameRow2, btnErrorRow1, btnErrorRow2, txtNewPsw.Text, txtConfirmPsw.Text);
                if (!isSucceed)
                    return;
                else {
                    ResetPassword(txtNewPsw.Text, txtConfirmPsw.Text);
                }
            };
        }

        /// <summary>
        /// Posts both entries, as the body carries the confirmation as well. A failed request
        /// returns without any message from this form.
        /// </summary>
        void ResetPassword(string newPsw, string newPsw2) {
            ResetPswPra para = new ResetPswPra();
            para.Password = newPsw;
            para.AgainPassword = newPsw2;
            bool isSucceed = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/ResetPassword", false, para);
            if (!isSucceed) {
                return;
            }

            string strPasswordHadChange = Shared.Language.StringByID(R.MyAccount.StringPasswordHadChange);
            ShowMassage(ShowMsgType.Normal, strPasswordHadChange, () => {
                // Re-login uses the stored account with the new password now in force.
                UserCenterLogic.ReLoginAgain(Config.Instance.Account,true);
            }, Language.StringByID(R.MyInternationalizationString.OkMsg),-1);
        }

        /// <summary>
        /// Returns true only when both entries are non-empty, equal and 6 to 13 characters long,
        /// checked in that order. Each failure sets one error label and returns at once.
        /// </summary>
        bool CheckPassword(FrameLayout frameRow1, FrameLayout frameRow2, NormalViewControl btnError1, NormalViewControl btnError2, string newPsw, string newPsw2) {
            // Collapses frameRow1 back to its base height and clears the second error, so only the
            // current failure is shown after each press.
            frameRow1.Height = Application.GetRealHeight(23) + ControlCommonResourse.ListViewRowHeight;
            frameRow2.Y = frameRow1.Bottom;

            btnError2.Text = string.Empty;

            // An empty new password enlarges frameRow1 by 133 units to show the error and moves
            // frameRow2 down with it.
            if (newPsw == string.Empty) {
                btnError1.TextID = R.UserCenter.StringNewPassword;
                frameRow1.Height += Application.GetRealHeight(133);
                frameRow2.Y = frameRow1.Bottom;
                return false;
            }

            if (newPsw2 == string.Empty) {
                btnError2.TextID = R.UserCenter.StringConfirmNewPassword;
                return false;
            }

            // Equality is checked before length, so two equal 5-character entries get past here
            // and are rejected by the length rule.
            if (newPsw != newPsw2) {
                btnError2.TextID = R.UserCenter.StringPasswordNotSame;
                return false;
            }

            // Example: "12345" has length 5 and fails, "123456" passes, and a 14-character entry
            // fails.
            if (newPsw.Length < 6 || newPsw.Length > 13) {
                string strtip = Shared.Language.StringByID(R.MyAccount.StringSecondaryPasswordLength);
                // The message is formatted only if it has a "{0}" placeholder, which is then
                // filled with "6-13".
                if (strtip.Contains("{0}")) {
                    strtip = string.Format(strtip, "6-13");
                }
                btnError1.Text = strtip;
                frameRow1.Height += Application.GetRealHeight(133);
                frameRow2.Y = frameRow1.Bottom;
                return false;
            }

            return true;
        }
    }
}
