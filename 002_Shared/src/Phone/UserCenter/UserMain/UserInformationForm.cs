/*
 * Shows and edits the signed-in user's profile: a round avatar at the top, a list of rows for
 * name, QR code, email, phone, third-party account, password and second authentication, and a
 * logout button at the bottom. ShowForm copies the current user name into OldUserName before
 * building anything. SaveUserName compares against that copy to decide whether to send an update
 * request, and refreshes it after a successful save. A new avatar comes from the camera or album
 * through a bottom menu; the returned file is moved over the stored icon file and uploaded, and is
 * only displayed after the upload succeeds. FormActionAgainEvent rebuilds the middle list inside
 * the same container, so rows re-read the current UserCenterResourse.UserInfo values.
 */
using System;

using Shared.Common;
using Shared.IO;
using Shared.Phone;


namespace Shared.Phone.UserCenter.UserMain
{
    public class UserInformationForm : EditorCommonForm
    {
        /// <summary>
        /// Container for the middle list, kept as a field so a rebuild clears and refills it
        /// instead of adding a second container to bodyFrameLayout.
        /// </summary>
        NormalFrameLayout frameMiddleBack;

        public void ShowForm()
        {
            // The copy must be taken before the name row exists, because TextChangedEvent
            // overwrites UserName on every keystroke; SaveUserName needs OldUserName both to
            // detect a change and to restore an emptied name.
            UserCenterResourse.UserInfo.OldUserName = UserCenterResourse.UserInfo.UserName;
            ClearBodyFrame();
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uPersonalInfo));
            InitTopBodyFrame();
            InitMiddleBodyFrame();

            InitLogoutFrameLayout();
        }

        private void InitTopBodyFrame()
        {
            FrameLayout topBackFrame = new FrameLayout();
            topBackFrame.Height = Application.GetRealHeight(340);
            topBackFrame.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(topBackFrame);

            ImageView btnUserIcon = new ImageView();
            btnUserIcon.Height = GetPictrueRealSize(251);
            btnUserIcon.Width = GetPictrueRealSize(251);
            // A radius of half the side turns the square image view into a circle.
            btnUserIcon.Radius = (uint)GetPictrueRealSize(251) / 2;
            btnUserIcon.Y = Application.GetRealHeight(46);
            btnUserIcon.Gravity = Gravity.CenterHorizontal;

            // Shows the locally stored icon file; a successful upload later replaces the displayed
            // bytes from the same path.
            btnUserIcon.ImageBytes = FileUtils.ReadFile(UserCenterResourse.UserInfo.UserIconFile);
            topBackFrame.AddChidren(btnUserIcon);

            btnUserIcon.MouseUpEventHandler += (sender, e) =>
            {
                ShowUserIconMenu(btnUserIcon);
            };
        }

        private void InitMiddleBodyFrame()
        {
            // The first call creates the container; later calls remove its children and rebuild
            // every row, which picks up any email or phone bound since the last build.
            if (frameMiddleBack == null)
            {
                frameMiddleBack = new NormalFrameLayout();
                frameMiddleBack.Y = Application.GetRealHeight(363);
                // The height subtracts the logout row height and a 12-unit gap, leaving space for
                // the logout frame placed below.
                frameMiddleBack.Height = Application.GetRealHeight(1008) - ControlCommonResourse.ListViewRowHeight - Application.GetRealHeight(12);
                frameMiddleBack.BackgroundColor = UserCenterColor.Current.White;
                bodyFrameLayout.AddChidren(frameMiddleBack);
            }
            else
            {
                frameMiddleBack.RemoveAll();
            }

            FrameListControl frameList = new FrameListControl(12);
            frameList.Y = Application.GetRealHeight(11);
            frameList.Height = Application.GetRealHeight(997);
            frameMiddleBack.AddChidren(frameList);

            FrameRowControl row_Name = new FrameRowControl(frameList.rowSpace / 2);
            row_Name.UseClickStatu = false;
            frameList.AddChidren(row_Name);
            NormalViewControl imgLine3 = row_Name.AddBottomLine();
            row_Name.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uName), 350, true);
            TextInputControl txtName = new TextInputControl(700, true);
            // The limit is counted in bytes rather than characters, so a name of multi-byte
            // characters holds fewer characters.
            txtName.MaxByte = 36;

            txtName.UseFocusColor = true;
            // Right-aligns the 700-wide box: body width minus the box width minus the left margin.
            txtName.X = bodyFrameLayout.Width - Application.GetRealWidth(700) - ControlCommonResourse.XXLeft;
            txtName.Gravity = Gravity.CenterVertical;
            txtName.TextAlignment = TextAlignment.Right;
            txtName.Text = UserCenterResourse.UserInfo.UserName;
            row_Name.AddChidren(txtName, ChidrenBindMode.NotBind);
            // The row was built with half the row spacing, so the box is moved down by the same
            // amount to stay vertically aligned with the caption.
            txtName.Y += frameList.rowSpace / 2;
            // Finishing input saves and shows a tip, while losing focus saves silently. When both
            // fire, the second call stops at the unchanged-name check because the first success
            // already updated OldUserName.
            txtName.FinishInputEvent += () =>
            {
                SaveUserName(txtName, true);
            };
            txtName.TextChangedEvent += (value) =>
            {
                // UserName can hold an unsaved value here until SaveUserName runs; if it ends up
                // empty, SaveUserName puts the old name back.
                UserCenterResourse.UserInfo.UserName = value; 
            };
            txtName.FoucsChanged += (sender, focusEvent) =>
            {
                if (!focusEvent.Focus)
                {
                    SaveUserName(txtName, false);
                }
            };

            txtName.btnLine = imgLine3;

            FrameRowControl row_QRCode = new FrameRowControl(frameList.rowSpace/2);
            frameList.AddChidren(row_QRCode);
            row_QRCode.AddBottomLine();
            row_QRCode.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uQRCode), 350, true);
            MostRightIconControl btnQRCode = row_QRCode.AddMostRightEmptyIcon(92, 92);
            btnQRCode.UnSelectedImagePath = "Item/QRCode.png";
            row_QRCode.ButtonClickEvent += (sender, e) =>
            {
                QRCodeForm nForm = new QRCodeForm();
                nForm.AddForm();
            };

            FrameRowControl row_Email = new FrameRowControl(frameList.rowSpace/2);
            frameList.AddChidren(row_Email);
            row_Email.AddBottomLine();
            row_Email.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uEmail), 350, true);
            row_Email.AddRightArrow();
            NormalViewControl txtEmail = row_Email.AddMostRightView(UserCenterResourse.UserInfo.Email, 500, true);
            // With no email bound, the row shows a localized not-set prompt instead of a blank.
            if (string.IsNullOrEmpty(UserCenterResourse.UserInfo.Email))
            {
                txtEmail.TextID = R.MyInternationalizationString.uNotSettionAndPleaseBind;
            }
            row_Email.ButtonClickEvent += (sender, e) =>
            {
                // The email is checked at click time, not build time. With no email the flow binds
                // a new one; otherwise it starts with the existing email.
                if (string.IsNullOrEmpty(UserCenterResourse.UserInfo.Email))
                {
                    Password.CheckNewEmailForm nForm = new Password.CheckNewEmailForm();
                    nForm.AddForm();
                }
                else
                {
                    Password.CheckOldEmailForm nForm = new Password.CheckOldEmailForm();
                    nForm.AddForm();
                }
            };

            FrameRowControl row_Phone = new FrameRowControl(frameList.rowSpace/2);
            frameList.AddChidren(row_Phone);
            row_Phone.AddBottomLine();
            row_Phone.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uPhone), 350, true);
            row_Phone.AddRightArrow();
            NormalViewControl txtPhone = row_Phone.AddMostRightView(UserCenterResourse.UserInfo.Phone, 500, true);
            if (string.IsNullOrEmpty(UserCenterResourse.UserInfo.Phone))
            {
                txtPhone.TextID = R.MyInternationalizationString.uNotSettionAndPleaseBind;
            }
            else
            {
                string tmpPhone = UserCenterResourse.UserInfo.Phone;
                // Masks the middle digits. An 11-digit number like 12345678901 becomes 123 + 4
                // stars + 8901 = 123****8901. For 5 to 10 digits, the first 3 and last 2 are kept,
                // so 1234567 becomes 123**67. Numbers shorter than 5 are shown unmasked.
                if (tmpPhone.Length >= 11)
                {
                    tmpPhone = tmpPhone.Substring(0, 3) + "".PadLeft(tmpPhone.Length - 7, '*') + tmpPhone.Substring(tmpPhone.Length - 4, 4); 
                }
                else if (tmpPhone.Length >= 5)
                {
                    tmpPhone = tmpPhone.Substring(0, 3) + "".PadLeft(tmpPhone.Length - 5, '*') + tmpPhone.Substring(tmpPhone.Length - 2, 2); 
                }
                // Prefixes the masked number with a plus sign, the area code and a space.
                txtPhone.Text = "+" + UserCenterResourse.UserInfo.AreaCode + " " + tmpPhone;
            }
            row_Phone.ButtonClickEvent += (sender, e) =>
            {
                // As with email, the choice between binding a new phone and starting from the
                // existing one is made from the current value at click time.
                if (string.IsNullOrEmpty(UserCenterResourse.UserInfo.Phone))
                {
                    Password.CheckNewPhoneForm nForm = new Password.CheckNewPhoneForm();
                    nForm.AddForm();
                }
                else
                {
                    Password.CheckOldPhoneForm nForm = new Password.CheckOldPhoneForm();
                    nForm.AddForm();
                }
            };

            FrameRowControl row_ThirdPartyAccount = new FrameRowControl(frameList.rowSpace / 2);
            frameList.AddChidren(row_ThirdPartyAccount);
            row_ThirdPartyAccount.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uAuthenticatedOtherPartyAccount), 400,true);
            row_ThirdPartyAccount.AddBottomLine();
            row_ThirdPartyAccount.AddRightArrow();
            // The right-side text is a fixed localized string, not read from the user's account
            // data.
            var txtThirdPartyAccount = row_ThirdPartyAccount.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uWebChat), 500, true);
            row_ThirdPartyAccount.ButtonClickEvent += (sender, e) =>
            {
                OtherParty.OtherPartyAccountMenuForm nForm = new OtherParty.OtherPartyAccountMenuForm();
                nForm.AddForm();
            };
           

            FrameRowControl row_Password = new FrameRowControl(frameList.rowSpace/2);
            frameList.AddChidren(row_Password);
            row_Password.AddBottomLine();
            row_Password.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uSystemPassword), 350, true);
            row_Password.AddRightArrow();
            NormalViewControl txtPassword = row_Password.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uGotoEditor), 350, true);
            row_Password.ButtonClickEvent += (sender, e) =>
            {
                Password.EditorAccountPasswordForm nForm = new Password.EditorAccountPasswordForm();
                nForm.AddForm();
            };

            FrameRowControl row_SecondAuthentication = new FrameRowControl(frameList.rowSpace/2);
            frameList.AddChidren(row_SecondAuthentication);
            row_SecondAuthentication.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uSecondAuthentication), 350, true);
            row_SecondAuthentication.AddRightArrow();
            NormalViewControl txtSecondAuthentication = row_SecondAuthentication.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uPasswordGestureFingerPrint), 400, true);
            row_SecondAuthentication.ButtonClickEvent += (sender, e) =>
            {
                SecondAuthenticationForm nForm = new SecondAuthenticationForm();
                nForm.AddForm();
            };
        }

        private void InitLogoutFrameLayout()
        {
            FrameLayout logoutFrameLayout = new FrameLayout();
            logoutFrameLayout.Height = ControlCommonResourse.ListViewRowHeight;
            // Places the logout row near the bottom of the body: 1394 minus its own height minus a
            // 12-unit gap.
            logoutFrameLayout.Y = Application.GetRealHeight(1394) - ControlCommonResourse.ListViewRowHeight - Application.GetRealHeight(12);
            logoutFrameLayout.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(logoutFrameLayout);

            NormalClickButton btnLogout = new NormalClickButton(logoutFrameLayout.Width, logoutFrameLayout.Height);
            btnLogout.clickStatuColor = 0xFFFBFBFB;
            btnLogout.TextID = R.MyInternationalizationString.uLogoutAccount;
            btnLogout.TextColor = 0xFF666666;
            btnLogout.BackgroundColor = UserCenterColor.Current.White;
            logoutFrameLayout.AddChidren(btnLogout);
            btnLogout.ButtonClickEvent += (sender, e) =>
            {
                string msg;
                msg = Language.StringByID(R.MyInternationalizationString.uLogoutAccountMsg);
                // The account is only logged out if the user confirms; ReLoginAgain receives the
                // account currently stored in Config.
                ShowMassage(ShowMsgType.Confirm, msg, () =>
                {
                    UserCenterLogic.ReLoginAgain(Config.Instance.Account);
                });
            };
        }

        /// <summary>
        /// Returns early with no request when the name is empty, after putting the old name back
        /// into both the box and UserInfo, or when it equals OldUserName. On a failed request
        /// OldUserName stays unchanged, so the next finish or focus loss retries the same name.
        /// showMsg is true only from FinishInputEvent.
        /// </summary>
        private void SaveUserName(TextInputControl txtName, bool showMsg)
        {
            if (UserCenterResourse.UserInfo.UserName == string.Empty)
            {
                txtName.Text = UserCenterResourse.UserInfo.OldUserName;
                UserCenterResourse.UserInfo.UserName = UserCenterResourse.UserInfo.OldUserName;
                return;
            }
            if (UserCenterResourse.UserInfo.OldUserName == UserCenterResourse.UserInfo.UserName)
            {
                return;
            }

            SaveUserNamePra request = new SaveUserNamePra();
            request.UserName = UserCenterResourse.UserInfo.UserName;
            // The result is only a success flag; on failure nothing else in the form changes.
            bool sucess = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/UpdateUserName", false, request);
            if (!sucess)
            {
                return;
            }

            if (showMsg)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uUserNameSaveSuccess);
                ShowMassage(ShowMsgType.Tip, msg);
            }
            // Updating the copy only after success makes it the baseline for the next comparison
            // and the value restored if the box is later emptied.
            UserCenterResourse.UserInfo.OldUserName = UserCenterResourse.UserInfo.UserName;
        }

        /// <summary>
        /// Builds a two-entry bottom menu. Both entries end the same way: a callback with an empty
        /// path or a failed move does nothing; otherwise the picture, now at UserIconFile, is
        /// uploaded.
        /// </summary>
        private void ShowUserIconMenu(ImageView btnUser)
        {
            BottomMenuSelectForm dForm = new BottomMenuSelectForm();
            dForm.AddForm(2);
            dForm.AddMenu(Language.StringByID(R.MyInternationalizationString.uTakePictrue), () =>
            {
                CropImage.TakePicture((imagePath) =>
                {
                    if (string.IsNullOrEmpty(imagePath) || !MoveUserIconFile(imagePath))
                    {
                        return;
                    }

                    // Uploads from UserIconFile rather than imagePath, because MoveUserIconFile
                    // has already moved the picture there.
                    UpLoadUserIconFile(btnUser, UserCenterResourse.UserInfo.UserIconFile);
                }, "RenvetoPicture", 1, 1, 200);
            });
            dForm.AddMenu(Language.StringByID(R.MyInternationalizationString.uGetPictrueFromAlbum), () =>
            {
                CropImage.SelectPicture((imagePath) =>
                {
                    if (string.IsNullOrEmpty(imagePath) || !MoveUserIconFile(imagePath))
                    {
                        return;
                    }
                    UpLoadUserIconFile(btnUser, UserCenterResourse.UserInfo.UserIconFile);                    
                }, "RenvetoPicture", 1, 1, 200);
            });
        }
        /// <summary>
        /// Reads the file bytes for the request and reads them again for display only on success.
        /// On failure the local file has already been replaced, but the button keeps showing its
        /// previous image. UserIconFileChanged is set only on success.
        /// </summary>
        private void UpLoadUserIconFile(ImageView btnUser, string imagePath)
        {
            DataPra<byte[]> request = new DataPra<byte[]>(FileUtils.ReadFile(imagePath));
            bool sucess = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/UpdateHeadImage", false, request);
            if (sucess)
            {
                UserCenterResourse.UserInfo.UserIconFileChanged = true;
                btnUser.ImageBytes = FileUtils.ReadFile(imagePath);
            }            
        }
        /// <summary>
        /// An existing icon is deleted first, because File.Move without an overwrite option throws
        /// when the destination exists. Any exception from the delete or move shows a generic
        /// error, writes the exception to the log and returns false, which stops the upload.
        /// </summary>
        private bool MoveUserIconFile(string imagePath)
        {
            try
            {
                if (System.IO.File.Exists(UserCenterResourse.UserInfo.UserIconFile))
                {
                    System.IO.File.Delete(UserCenterResourse.UserInfo.UserIconFile);
                }
                System.IO.File.Move(imagePath, UserCenterResourse.UserInfo.UserIconFile);
                return true;
            }
            catch (Exception ex)
            {
                ShowMsgControl msgControl = new ShowMsgControl(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uUnKnownError));
                msgControl.Show();
                RenvetoLogLogic.Current.WriteLog(ex, "");
            }
            return false;
        }

        /// <summary>
        /// Rebuilds only the middle list; the avatar, title and logout button stay as first built.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            InitMiddleBodyFrame();
            return 1;
        }
    }
}
