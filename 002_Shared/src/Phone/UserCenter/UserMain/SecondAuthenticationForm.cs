/*
 * Builds the second-authentication settings screen from two white cards and a gray hint label
 * between them: optional fingerprint, password and gesture rows on top, and remote door unlock
 * plus two informational rows below. Toggles go through
 * RenvetoCheckLogic.Current.CheckSecondarySecurity before a Do* method flips a flag in
 * UserCenterResourse.AccountOption, saves it and calls InitMiddleFrame. InitMiddleFrame clears and
 * rebuilds the whole body, so the switches always redraw from the saved values. Remote unlock can
 * only be switched on while some second factor is available, and switching fingerprint off can
 * switch it off too. Two hidden gestures, a long press on the title and quick taps on the hint
 * label, set or reload hidden options.
 */
using System;
using Shared.Phone;
namespace Shared.Phone.UserCenter.UserMain
{
	/// <summary>
	/// Settings form whose state lives in UserCenterResourse.AccountOption and
	/// UserCenterResourse.HideOption; the controls are recreated on every rebuild, so nothing but
	/// the tap counter is kept between rebuilds.
	/// </summary>
	public class SecondAuthenticationForm : EditorCommonForm
	{
		/// <summary>
		/// Taps counted on the hint label by HideOptionClick; it keeps counting across rebuilds
		/// because it is a field and not part of the controls.
		/// </summary>
		private int clickCount = 0;
		/// <summary>
		/// Time of the first tap in the current counting run, used to tell whether ten taps came
		/// within three seconds.
		/// </summary>
		private DateTime clickTime;

		/// <summary>
		/// Hides the base ShowForm with new, so it runs only when called through this type; it sets
		/// the title, adds the hidden long-press handler and then builds the body.
		/// </summary>
		public new void ShowForm()
		{
			SetTitleText(Language.StringByID (R.MyInternationalizationString.uSecondAuthentication));
			Button txtTitle = (Button)topFrameLayout.GetTagByKey("txtTitle");
			// A long press on the title opens the hidden key dialog; an ordinary press does
			// nothing here.
			txtTitle.MouseLongEventHandler += delegate(object sender, MouseEventArgs e)
			{
			    ShowKeyNumberComandDialog();
			}; 
			InitMiddleFrame();
		}

		/// <summary>
		/// Rebuilds every row and rewires every handler from the current AccountOption values; each
		/// switch handler ends by calling this again, which replaces the tapped controls with new
		/// ones.
		/// </summary>
		private void InitMiddleFrame()
		{
			// Clearing first keeps repeated rebuilds from stacking a second copy of the cards on
			// the old ones.
			ClearBodyFrame();

			FrameListControl frameFingerprint = new FrameListControl(12);
			// The height is sized for three rows; when the fingerprint row is left out it is
			// reduced by one row below.
			frameFingerprint.Height = Application.GetRealHeight(446);
			frameFingerprint.BackgroundColor = UserCenterColor.Current.White;
			bodyFrameLayout.AddChidren(frameFingerprint);

			// Stays null when the device reports no Touch ID support, so the fingerprint handler
			// further down is attached only when the row exists.
			MostRightIconControl btnFingerSwicth = null;
			TouchIDUtils.TouchIDSupperType openType = TouchIDUtils.getTouchIDSupperType();
			if(openType == TouchIDUtils.TouchIDSupperType.TouchIDType) {
                FrameRowControl frameRowFinger = new FrameRowControl(frameFingerprint.rowSpace / 2);
                frameRowFinger.UseClickStatu = false;
                frameFingerprint.AddChidren(frameRowFinger);

                // Caption and subtitle are placed by hand with NotBind at fixed offsets inside the
                // row, so the row shows two lines of text instead of one centred caption.
                NormalViewControl viewLeftCaptionFp1 = frameRowFinger.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uFingerprintAuthentication), 400, 58, true);
                viewLeftCaptionFp1.Y = Application.GetRealHeight(12) + frameRowFinger.chidrenYaxis;
				frameRowFinger.AddChidren(viewLeftCaptionFp1, ChidrenBindMode.NotBind);
                NormalViewControl viewLeftCaptionFp2 = frameRowFinger.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uOnlyEffectToThisPhone), 400, 40, true);
                viewLeftCaptionFp2.Y = Application.GetRealHeight(72) + frameRowFinger.chidrenYaxis;
                viewLeftCaptionFp2.TextSize = 12;
                viewLeftCaptionFp2.TextColor = UserCenterColor.Current.TextGrayColor1;
                frameRowFinger.AddChidren(viewLeftCaptionFp2, ChidrenBindMode.NotBind);
                btnFingerSwicth = frameRowFinger.AddMostRightSwitchIcon();
                btnFingerSwicth.IsSelected = UserCenterResourse.AccountOption.FingerprintAuthentication;
                frameRowFinger.AddBottomLine();
            }            

			FrameRowControl frameRowPassword = new FrameRowControl(frameFingerprint.rowSpace / 2);
			frameFingerprint.AddChidren(frameRowPassword);
            // Without the fingerprint row the card holds only two rows, so one row height is taken
            // off, e.g. 446 minus the password row height.
            if (openType != TouchIDUtils.TouchIDSupperType.TouchIDType){
                frameFingerprint.Height -= frameRowPassword.Height;
            }
            frameRowPassword.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uPasswordAuthentication), 400, true);
			frameRowPassword.AddRightArrow();
			// Shows the set-up text until a password is stored, then the edit text; the gesture
			// row below follows the same rule.
			NormalViewControl txtPswSet = frameRowPassword.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uGotoSettion), 400, true);
			if (!string.IsNullOrEmpty(UserCenterResourse.AccountOption.PswAuthentication))
			{
				txtPswSet.TextID = R.MyInternationalizationString.uGotoEditor;
			}
			frameRowPassword.AddBottomLine();

			FrameRowControl frameRowGesture = new FrameRowControl(frameFingerprint.rowSpace / 2);
			frameFingerprint.AddChidren(frameRowGesture);
			frameRowGesture.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uGestureAuthentication), 400, true);
			frameRowGesture.AddRightArrow();
			NormalViewControl txtGestureSet = frameRowGesture.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uGotoSettion), 400, true);
			if (!string.IsNullOrEmpty(UserCenterResourse.AccountOption.GestureAuthentication))
			{
				txtGestureSet.TextID = R.MyInternationalizationString.uGotoEditor;
			}

			NormalViewControl btnTitle = new NormalViewControl(800, 50, true);
			btnTitle.X = ControlCommonResourse.XXLeft;
			btnTitle.Y = frameFingerprint.Bottom + Application.GetRealHeight(34);
			btnTitle.TextSize = 12;
			btnTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
			btnTitle.TextID = R.MyInternationalizationString.uSecondarySecurityWillBeUsedForTheFollowingOperations;
			bodyFrameLayout.AddChidren(btnTitle);

			// Taps on this label feed the hidden ten-tap counter in HideOptionClick.
			btnTitle.ButtonClickEvent += delegate(Button sender, MouseEventArgs e)
			{
			    HideOptionClick(btnTitle);
			};

			FrameListControl frameWarning = new FrameListControl(12);
			frameWarning.Y = btnTitle.Bottom + Application.GetRealHeight(23);
			frameWarning.Height = Application.GetRealHeight(449);
			frameWarning.BackgroundColor = UserCenterColor.Current.White;
			bodyFrameLayout.AddChidren(frameWarning);

			// Informational row with click feedback off and no handler; it only shows text.
			FrameRowControl frameRowWarning = new FrameRowControl(frameWarning.rowSpace / 2);
			frameRowWarning.UseClickStatu = false;
			frameWarning.AddChidren(frameRowWarning);
			frameRowWarning.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uAdministratorAuthorization), 400, true);
			NormalViewControl txtWarning = frameRowWarning.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uAuthorizedMembersBecomeAdministrators), 400, true);
			txtWarning.TextSize = 12;
			txtWarning.TextColor = UserCenterColor.Current.TextGrayColor2;
			frameRowWarning.AddBottomLine();

            FrameRowControl frameRowLockDoor = new FrameRowControl(frameFingerprint.rowSpace / 2);
            frameRowLockDoor.UseClickStatu = false;
			frameWarning.AddChidren(frameRowLockDoor);

            NormalViewControl viewLeftCaptionLD1 = frameRowLockDoor.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uRemoteUnLocks), 400, 58, true);
            viewLeftCaptionLD1.Y = Application.GetRealHeight(12) + frameRowLockDoor.chidrenYaxis;
			frameRowLockDoor.AddChidren(viewLeftCaptionLD1, ChidrenBindMode.NotBind);
            NormalViewControl viewLeftCaptionLD2 = frameRowLockDoor.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uUnLockDoorByApp), 400, 40, true);
            viewLeftCaptionLD2.Y = Application.GetRealHeight(72) + frameRowLockDoor.chidrenYaxis;
            viewLeftCaptionLD2.TextSize = 12;
            viewLeftCaptionLD2.TextColor = UserCenterColor.Current.TextGrayColor1;
            frameRowLockDoor.AddChidren(viewLeftCaptionLD2, ChidrenBindMode.NotBind);
            MostRightIconControl btnLockSwicth = frameRowLockDoor.AddMostRightSwitchIcon();
            frameRowLockDoor.AddBottomLine();
            // The switch shows the stored remote-unlock flag; its handler below decides whether it
            // may change.
            btnLockSwicth.IsSelected = UserCenterResourse.AccountOption.DoorUnLockByRemote;

			// Second informational row, again with click feedback off and no handler.
			FrameRowControl frameRowRemotePW = new FrameRowControl(frameWarning.rowSpace / 2);
			frameRowRemotePW.UseClickStatu = false;
			frameWarning.AddChidren(frameRowRemotePW);
			frameRowRemotePW.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uSafetySettion),400, true);
			NormalViewControl txtRemotePW = frameRowRemotePW.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uGarrisonConfiguration),400, true);
			txtRemotePW.TextSize = 12;
			txtRemotePW.TextColor = UserCenterColor.Current.TextGrayColor2;

			if(btnFingerSwicth != null) {
                // IsSelected still holds the old state when this runs, so false means the user is
                // switching fingerprint on.
                btnFingerSwicth.ButtonClickEvent += delegate (object sender, MouseEventArgs e) {
                    if (!btnFingerSwicth.IsSelected){
                        TouchIDUtils.TouchIDSupperType type = TouchIDUtils.getTouchIDSupperType();
                        // Support is checked again at tap time, and an unsupported device gets a
                        // message with no confirm step.
                        if(type == TouchIDUtils.TouchIDSupperType.NotSupportType) {
                            string str = Language.StringByID(R.MyInternationalizationString.uUseFingerprintAuthenticationFailMsg);
                            // The localized text carries a {0} placeholder that is swapped for a
                            // line break before display.
                            str = str.Replace("{0}", "\r\n");
                            ShowMassage(ShowMsgType.Normal, str);
                            return;
                        }
                        string str2 = Language.StringByID(R.MyInternationalizationString.uUseFingerprintAuthenticationMsg);
                        str2 = str2.Replace("{0}", "\r\n");
                        // Switching on asks for confirmation first; switching off goes straight to
                        // the security check. Both callbacks of the check run the same action, so
                        // either outcome reaches DoFingerprintAuthentication.
                        ShowMassage(ShowMsgType.Confirm, str2, delegate () {
                                RenvetoCheckLogic.Current.CheckSecondarySecurity(delegate () {
                                DoFingerprintAuthentication(btnFingerSwicth, btnLockSwicth);
                            }, delegate () {
                                DoFingerprintAuthentication(btnFingerSwicth, btnLockSwicth);
                            });
                        });
                    }else{
                        RenvetoCheckLogic.Current.CheckSecondarySecurity(delegate () {
                            DoFingerprintAuthentication(btnFingerSwicth, btnLockSwicth);
                        }, delegate () {
                            DoFingerprintAuthentication(btnFingerSwicth, btnLockSwicth);
                        });
                    }
                };
            }
			// When no password is stored the editor opens only after the security check; when one
			// exists it opens directly. The gesture row below does the same.
			frameRowPassword.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
			{
				if (string.IsNullOrEmpty(UserCenterResourse.AccountOption.PswAuthentication))
				{
                    RenvetoCheckLogic.Current.CheckSecondarySecurity(delegate () {
                        Password.EditorSecondaryPasswordForm form = new Password.EditorSecondaryPasswordForm();
                        form.AddForm();
                    }, delegate () {
                        Password.EditorSecondaryPasswordForm form = new Password.EditorSecondaryPasswordForm();
                        form.AddForm();
                    });
				}
				else
				{
					Password.EditorSecondaryPasswordForm form = new Password.EditorSecondaryPasswordForm();
					form.AddForm();
				}
			};
			frameRowGesture.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
			{
				if (string.IsNullOrEmpty(UserCenterResourse.AccountOption.GestureAuthentication))
				{
                    RenvetoCheckLogic.Current.CheckSecondarySecurity(delegate () {
                        Password.EditorGesturePasswordForm form = new Password.EditorGesturePasswordForm();
                        form.AddForm();
                    }, delegate () {
                        Password.EditorGesturePasswordForm form = new Password.EditorGesturePasswordForm();
                        form.AddForm();
                    });
				}
				else
				{
					Password.EditorGesturePasswordForm form = new Password.EditorGesturePasswordForm();
					form.AddForm();
				}
			};
			// Every tap on the remote-unlock switch, on or off, passes the security check first.
			btnLockSwicth.ButtonClickEvent += delegate (object sender, MouseEventArgs e) {
                RenvetoCheckLogic.Current.CheckSecondarySecurity(delegate () {
                    DoRemoteUnLocks(btnLockSwicth);
                }, delegate () {
                    DoRemoteUnLocks(btnLockSwicth);
                });
            };
		}

		/// <summary>
		/// Takes the switches as drawn before the tap, stores the opposite fingerprint value, saves
		/// and rebuilds; it never sets IsSelected itself.
		/// </summary>
		private void DoFingerprintAuthentication(MostRightIconControl btnFingerSwicth, MostRightIconControl btnLockSwicth)
		{
			//开启
			if(!btnFingerSwicth.IsSelected) {
                TouchIDUtils.TouchIDSupperType type = TouchIDUtils.getTouchIDSupperType();
                // Support is checked again here because the confirm dialog and security check run
                // between the tap and this call.
                if (type == TouchIDUtils.TouchIDSupperType.NotSupportType)
                {
                    string str = Language.StringByID(R.MyInternationalizationString.uUseFingerprintAuthenticationFailMsg);
                    // string.Format runs only when the placeholder is present, so a translation
                    // without {0} is shown unchanged.
                    if (str.Contains("{0}"))
                    {
                        str = string.Format(str, "\r\n");
                    }
                    ShowMassage(ShowMsgType.Normal, str);
                    return;
                }
                UserCenterResourse.AccountOption.FingerprintAuthentication = !btnFingerSwicth.IsSelected;
                UserCenterResourse.AccountOption.Save();
                InitMiddleFrame();
            }else{
                // With fingerprint about to go off and no gesture or password stored, no second
                // factor would be left, so remote unlock is cleared too and the single Save below
                // stores both flags.
                if (string.IsNullOrEmpty(UserCenterResourse.AccountOption.GestureAuthentication)
                    && string.IsNullOrEmpty(UserCenterResourse.AccountOption.PswAuthentication))
                {
                    if (btnLockSwicth.IsSelected)
                    {
                        //清除锁定
                        UserCenterResourse.AccountOption.DoorUnLockByRemote = false;
                    }
                }
                UserCenterResourse.AccountOption.FingerprintAuthentication = !btnFingerSwicth.IsSelected;
                UserCenterResourse.AccountOption.Save();
                InitMiddleFrame();
            }
		}

		/// <summary>
		/// Switching on, when IsSelected is false, needs a gesture or password, or else fingerprint
		/// both supported and enabled; switching off is never blocked.
		/// </summary>
		private void DoRemoteUnLocks(MostRightIconControl btnLockSwicth)
		{
            if (!btnLockSwicth.IsSelected){
                if (string.IsNullOrEmpty(UserCenterResourse.AccountOption.GestureAuthentication)
                    && string.IsNullOrEmpty(UserCenterResourse.AccountOption.PswAuthentication))
                {
                    TouchIDUtils.TouchIDSupperType type = TouchIDUtils.getTouchIDSupperType();
                    // Example: no gesture, no password and fingerprint stored as off gives the
                    // failure message, and nothing is saved.
                    if(type == TouchIDUtils.TouchIDSupperType.NotSupportType || !UserCenterResourse.AccountOption.FingerprintAuthentication) {
                        string str = Language.StringByID(R.MyInternationalizationString.uUseUnLockByRemoteFailMsg);
                        if(str.Contains("{0}")) {
                            str = string.Format(str, "\r\n");
                        }
                        ShowMassage(ShowMsgType.Normal, str);
                        return;
                    }
                }
            }
            UserCenterResourse.AccountOption.DoorUnLockByRemote = !btnLockSwicth.IsSelected;
			UserCenterResourse.AccountOption.Save();
			InitMiddleFrame();
		}

		/// <summary>
		/// Runs when the user comes back to this form, for example from the password or gesture
		/// editor, so the set-up or edit labels pick up what was just stored.
		/// </summary>
		public override int FormActionAgainEvent()
		{
			InitMiddleFrame();
			return 1;
		}

        /// <summary>
        /// Needs ten taps within three seconds of the first one. Example: the tenth tap 2.5 s after
        /// the first starts the reload; a tenth tap at 3.5 s resets the count to zero, and the next
        /// tap starts a new run.
        /// </summary>
        private void HideOptionClick(NormalViewControl btnTitle)
        {
            if(clickCount == 0) {
                clickTime = DateTime.Now;
            }
            clickCount++;
            if(clickCount >= 10) {
                if((DateTime.Now - clickTime).TotalSeconds > 3) {
                    clickCount = 0;
                    return;
                }
                // Disabling the label stops more taps from starting another reload while this one
                // runs; a rebuild creates a new label.
                btnTitle.CanClick = false;
                // The reload runs on a worker thread behind a progress bar, and a tip then reports
                // success or failure from the bool that LoadHideOption returns.
                RenvetoThreadLogic.Current.RunThread(delegate ()
                {
                    ShowProgressBar("");
                    bool retB = RenvetoBackupLogic.Current.LoadHideOption();
                    CloseProgressBar(ShowReLoadMode.NO);
                    if(retB) {
                        ShowMassage(ShowMsgType.Tip, "刷新隐匿配置成功");
                    } else {
                        ShowMassage(ShowMsgType.Tip, "刷新隐匿配置失败");
                    }
                }, ShowErrorMode.YES);

            }
        }

        /// <summary>
        /// Reads one line of text and compares it with a time-based key and several fixed keys,
        /// each match setting one HideOption flag to 1; no flag is cleared here.
        /// </summary>
        private void ShowKeyNumberComandDialog()
        {
            DialogInputControl dialogForm = new DialogInputControl(36);
            dialogForm.SetTitleText("请输入key：");
            dialogForm.ComfirmClickEvent += delegate (string textValue)
            {
                // The dialog is closed before any checks, so it goes away whether or not the input
                // matches.
                dialogForm.CloseDialog();
                // Three candidates are built for the current minute, the minute before and the
                // minute after, each as the prefix plus HHmm plus 7 added to the last minute
                // digit. Example: at 14:37, HHmm is 1437, the digit is 7 and the suffix is 14.
                if (textValue.StartsWith("2887")) {
                    DateTime now = DateTime.Now;
                    string str = now.ToString("HHmm");
                    int tempA = Convert.ToInt32(str.Substring(3, 1));
                    string tempB = "2887" + str + (7 + tempA);
                    // Going back one minute and then forward two leaves now one minute ahead of
                    // the starting time, giving the third candidate.
                    now = now.AddMinutes(-1);
                    string str1 = now.ToString("HHmm");
                    int tempA1 = Convert.ToInt32(str1.Substring(3, 1));
                    string tempB1 = "2887" + str1 + (7 + tempA1);
                    now = now.AddMinutes(2);
                    string str2 = now.ToString("HHmm");
                    int tempA2 = Convert.ToInt32(str2.Substring(3, 1));
                    string tempB2 = "2887" + str2 + (7 + tempA2);

                    // Matching any of the three candidates is accepted, so a key built up to a
                    // minute away from the phone clock still works.
                    if (textValue == tempB || textValue == tempB1 || textValue == tempB2)
                    {
                        UserCenterResourse.HideOption.CenterHideMenu = 1;
                    }
                }

                // The fixed-key checks are separate ifs, so each is tested whatever happened
                // above, but one input can match at most one of them.
                if(textValue == "84651666")
                {
                    UserCenterResourse.HideOption.DeviceHistory = 1;
                }

                if (textValue == "12349")
                {
                    UserCenterResourse.HideOption.GotoRealDeviceForm = 1;
                }

                if (textValue == "12348")
                {
                    UserCenterResourse.HideOption.GotoGatewayProductInfoForm = 1;
                }

                if (textValue == "abcdef1")
                {
                    UserCenterResourse.HideOption.DoorLockNomallyOpenTimeMode = 1;
                }

                // The same Ok tip appears whether or not any key matched.
                ShowMassage(ShowMsgType.Tip, "Ok!");
            };
	     }
	}
}
