/*
 * Shows one stored password with its note for password number pswNo, and lets the user edit the
 * note or go on to change the password. The parameters i_password and i_passwordTip are captured
 * by the handlers and act as the form's current values; a successful note save or password change
 * updates them. Note saves go through EditorPassworTip, which also retitles the form. Leaving with
 * an unsaved note tries one more save before closing.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZigBee.Device;
using Shared.Common;

namespace Shared.Phone.UserCenter.Safety
{
    public class PasswordUserEditorForm : EditorCommonForm
    {
        private int pswNo;
        /// <summary>
        /// The title starts as the note text and follows it after each successful save.
        /// </summary>
        public void ShowForm(int i_pswNo, string i_password, string i_passwordTip)
        {
            this.pswNo = i_pswNo;
            this.ScrollEnabled = false;
            this.SetTitleText(i_passwordTip);
            this.InitMiddleFrame(i_password, i_passwordTip);
        }

        private void InitMiddleFrame(string i_password, string i_passwordTip)
        {

            this.ClearBodyFrame();

            VerticalFrameControl verFrameMain = new VerticalFrameControl();
            verFrameMain.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(verFrameMain);



            FrameLayout frameTop = new FrameLayout();
            frameTop.Y = Application.GetRealHeight(179);
            frameTop.Height = Application.GetRealHeight(395);
            frameTop.Width = Application.GetRealWidth(717);
            frameTop.Gravity = Gravity.CenterHorizontal;
            frameTop.BackgroundImagePath = "Safeguard/SafeguardPasswordGround.png";
            verFrameMain.frameTable.AddChidren(frameTop);

            NormalViewControl labCaption = new NormalViewControl(frameTop.Width, Application.GetRealHeight(50), false);
            labCaption.Y = Application.GetRealHeight(81);
            labCaption.TextSize = 12;
            labCaption.TextAlignment = TextAlignment.Center;
            labCaption.TextColor = UserCenterColor.Current.TextGrayColor3;
            labCaption.TextID = R.MyInternationalizationString.uNowUsePassword;
            frameTop.AddChidren(labCaption);

            NormalViewControl btnPassword = new NormalViewControl(frameTop.Width, Application.GetRealHeight(90), false);
            btnPassword.TextAlignment = TextAlignment.Center;
            btnPassword.Y = Application.GetRealHeight(150);
            btnPassword.TextSize = 24;
            btnPassword.TextColor = 0xFFFC744B;
            btnPassword.Text = i_password;
            frameTop.AddChidren(btnPassword);




            InformationEditorControl control = new InformationEditorControl();
            FrameListControl listControl = control.InitControl(verFrameMain.frameTable, Language.StringByID(R.MyInternationalizationString.uInfoEditor), 1025, true);
            string captionText = Language.StringByID(R.MyInternationalizationString.uNoteInformation);
            FrameCaptionInputControl rowNote = new FrameCaptionInputControl(captionText, i_passwordTip, listControl.rowSpace / 2);
            rowNote.txtInput.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPlesaeInputNoteInformation);
            rowNote.txtInput.MaxByte = 90;
            listControl.AddChidren(rowNote);
            rowNote.InitControl();
            rowNote.AddBottomLine();
            // Finishing input on an empty note restores the last saved note. A changed note is
            // saved with a success message. i_passwordTip is updated only when the save succeeds,
            // so after a failure the back handler still sees an unsaved difference.
            rowNote.txtInput.FinishInputEvent += async () =>
            {
                if (rowNote.Text == string.Empty)
                {
                    rowNote.Text = i_passwordTip;
                    return;
                }
                if (i_passwordTip != rowNote.Text)
                {
                    if (await EditorPassworTip(i_password, rowNote.Text, true))
                    {
                        i_passwordTip = rowNote.Text;
                    }
                }
            };

            FrameRowControl rowChangePassword = new FrameRowControl(listControl.rowSpace / 2);
            listControl.AddChidren(rowChangePassword);
            rowChangePassword.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uChangedPassword), 300, true);
            rowChangePassword.AddRightArrow();
            rowChangePassword.AddBottomLine();
            rowChangePassword.ButtonClickEvent += (sender, e) =>
                {
                    PasswordAddNewForm passwordNewForm = new PasswordAddNewForm();
                    // Passes the number and the note as currently typed, which may not have been
                    // saved yet.
                    object[] parms = new object[] {
                        this.pswNo,
                        rowNote.Text
                    };
                    passwordNewForm.AddForm(parms);
                    passwordNewForm.PasswordChangedEvent += (newPassword) =>
                        {
                            btnPassword.Text = newPassword;
                            // Keeps the captured password current, since later note saves send it
                            // along with the note.
                            i_password = newPassword;
                        };
                };

            control.FinishInitControl(true);
            control = null;


            // Back clicks are blocked while a save is awaited. An empty or unchanged note closes
            // the form at once. Otherwise the note is saved without a message, and the form closes
            // only on success; a failure re-enables the button for another try.
            BackButtonClickEvent = async (sender) =>
                {
                    sender.CanClick = false;
                    if (rowNote.Text == string.Empty || i_passwordTip == rowNote.Text)
                    {
                        this.CloseForm();
                    }
                    else
                    {
                        if (await EditorPassworTip(i_password, rowNote.Text, false))
                        {
                            sender.CanClick = true;
                            this.CloseForm();
                        }
                        else
                        {
                            sender.CanClick = true;
                        }
                    }
                    
                };
 
        }


        /// <summary>
        /// Returns whether AddPassWordTips succeeded. On success it optionally shows a tip message
        /// and sets the title to the new note; on failure it changes nothing.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> EditorPassworTip(string i_password, string i_passwordTip, bool ShowMsg)
        {
            if (await RenvetoSafeguardLogic.Current.AddPassWordTips(this.pswNo, i_password, i_passwordTip))
            {
                if (ShowMsg)
                {
                    string strInfo = Language.StringByID(R.MyInternationalizationString.uEditorNoteInformationSuccess);
                    ShowMassage(ShowMsgType.Tip, strInfo, null, null, -1);
                }


                this.SetTitleText(i_passwordTip);

                return true;
            }

            return false;
        }
    }
}
