/*
 * Shows the current coercion password (number 5) and lets the user edit its note, change the
 * password and manage the contact phone numbers tied to it. The note row and the back button both
 * save a changed note through EditorPassworTip. The change-password row opens CoercePswAddNewForm,
 * whose PasswordChangedEvent writes the new value back here. Contacts are fetched on a worker
 * thread, drawn on the main thread and rebuilt after a contact is added. Deleting one calls the
 * safeguard logic, then shifts the rows below it up and drops its entry from listPhoneData.
 */
using System;
using System.Collections.Generic;
using ZigBee.Device;
using static ZigBee.Device.Safeguard;
using Shared.Common;
using System.Threading.Tasks;

namespace Shared.Phone.UserCenter.Safety
{
    /// <summary>
    /// 胁迫密码配置
    /// </summary>
    public class CoercePswEditorForm : EditorCommonForm
    {
        /// <summary>
        /// Password slot used when saving the note; matches CoercePswAddNewForm.
        /// </summary>
        private int pswNo = 5;
        private FrameListControl listPhoneView;
        private InformationEditorControl tableContr;
        private NormalViewControl btnPassword;
        /// <summary>
        /// Current password, kept in step with btnPassword and sent with every note save.
        /// </summary>
        private string password = string.Empty;
        /// <summary>
        /// Contacts shown in listPhoneView; passed to the add-contact form and trimmed on delete.
        /// </summary>
        private List<PushTargetInfo> listPhoneData;
        /// <summary>
        /// Last note known to be saved; compared with the note row to decide whether a save is
        /// needed.
        /// </summary>
        private string passwordTip = string.Empty;

        /// <summary>
        /// 显示窗体
        /// </summary>
        /// <param name="i_password"></param>
        public void ShowForm(string i_password, string i_passwordTip)
        {
            password = i_password;
            passwordTip = i_passwordTip;
            ScrollEnabled = false;

            SetTitleText(Language.StringByID(R.MyInternationalizationString.uCoercePassword));
            InitMiddleFrame(i_password);
        }

        private void InitMiddleFrame(string i_password)
        {
            ClearBodyFrame();

            VerticalFrameControl listBackControl = new VerticalFrameControl(0);
            listBackControl.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(listBackControl);

            FrameLayout frameBackPsw = new FrameLayout();
            frameBackPsw.Y = Application.GetRealHeight(179);
            frameBackPsw.Height = Application.GetRealHeight(395);
            frameBackPsw.Width = Application.GetRealWidth(717);
            frameBackPsw.Gravity = Gravity.CenterHorizontal;
            frameBackPsw.BackgroundImagePath = "Safeguard/SafeguardPasswordGround.png";
            listBackControl.frameTable.AddChidren(frameBackPsw);

            NormalViewControl txtPswBackTitle = new NormalViewControl(frameBackPsw.Width, Application.GetRealHeight(50));
            txtPswBackTitle.Y = Application.GetRealHeight(81);
            txtPswBackTitle.TextSize = 12;
            txtPswBackTitle.TextAlignment = TextAlignment.Center;
            txtPswBackTitle.TextColor = UserCenterColor.Current.TextGrayColor3;
            txtPswBackTitle.TextID = R.MyInternationalizationString.uNowUsePassword;
            frameBackPsw.AddChidren(txtPswBackTitle);

            btnPassword = new NormalViewControl(frameBackPsw.Width, Application.GetRealHeight(90));
            btnPassword.TextAlignment = TextAlignment.Center;
            btnPassword.Y = Application.GetRealHeight(150);
            btnPassword.TextSize = 24;
            btnPassword.TextColor = 0xFFFC744B;
            btnPassword.Text = i_password;
            btnPassword.IsBold = true;
            frameBackPsw.AddChidren(btnPassword);

            InitListViewControl(listBackControl);
        }

        private void InitListViewControl(VerticalFrameControl listBackControl)
        {
            tableContr = new InformationEditorControl();
            var listTableView = tableContr.InitControl(listBackControl.frameTable, Language.StringByID(R.MyInternationalizationString.uInfoEditor), 1025, true);

            string title1 = Language.StringByID(R.MyInternationalizationString.uNoteInformation);
            // Starts with the saved note; input is limited to 90 bytes.
            FrameCaptionInputControl rowNote = new FrameCaptionInputControl(title1, passwordTip, listTableView.rowSpace / 2);
            rowNote.txtInput.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPlesaeInputNoteInformation);
            rowNote.txtInput.MaxByte = 90;
            listTableView.AddChidren(rowNote);
            rowNote.InitControl();
            rowNote.AddBottomLine();
            rowNote.txtInput.FinishInputEvent += new Action( async () =>
            {
                // An emptied note is put back to the saved one rather than saved, so the note
                // cannot be cleared from here; an unchanged note is not sent.
                if (rowNote.Text == string.Empty)
                {
                    rowNote.Text = passwordTip;
                }
                else if (passwordTip != rowNote.Text)
                {
                    // Saves with a success message; on failure passwordTip keeps its old value, so
                    // the back button will try the save again.
                    await EditorPassworTip(password, rowNote.Text, true);
                }
            });


            //修改密码
            FrameRowControl rowPassword = new FrameRowControl(listTableView.rowSpace / 2);
            listTableView.AddChidren(rowPassword);
            rowPassword.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uChangedPassword), 300);
            rowPassword.AddRightArrow();
            rowPassword.AddBottomLine();
            rowPassword.ButtonClickEvent += (sender, e) =>
            {
                CoercePswAddNewForm pswNewForm = new CoercePswAddNewForm();
                // Passes the note as typed, even if not yet saved. The handler below runs when the
                // new-password form finds an editor already open, and updates both the shown and
                // the stored password.
                pswNewForm.AddForm(rowNote.Text);
                pswNewForm.PasswordChangedEvent += new Action<string>((string newPassword) =>
                {
                    btnPassword.Text = newPassword;
                    password = newPassword;
                });
            };

            InitPhoneControl(listTableView);

            BackButtonClickEvent = new Action<BackViewControl>(async (BackViewControl sender) =>
            {
                // Clicks stay disabled while a save may be running, so the back handler cannot run
                // twice; they come back only after the save returns, and on failure the form stays
                // open.
                sender.CanClick = false;
                if (rowNote.Text == string.Empty || passwordTip == rowNote.Text)
                {
                    CloseForm();
                }
                else
                {
                    // Saved without a message since the form is about to close.
                    bool editRes = await EditorPassworTip(password, rowNote.Text, false);
                    sender.CanClick = true;
                    if (editRes)
                    {
                        CloseForm();
                    }
                }
            });
        }

        private void InitPhoneControl(FrameListControl listTableView)
        {
            // The list control is created once and shifted up by one row space; later calls, made
            // after a contact is added, clear and refill it.
            if (this.listPhoneView == null)
            {
                this.listPhoneView = new FrameListControl(12);
                this.listPhoneView.rowSpace = listTableView.rowSpace;
                this.listPhoneView.Height = Application.GetRealHeight(200);
                listTableView.AddChidren(this.listPhoneView);
                this.listPhoneView.Y -= listTableView.rowSpace;
            }
            else
            {
                this.listPhoneView.RemoveAll();
            }

            RenvetoThreadLogic.Current.RunThread(async () =>
            {
                ShowProgressBar("");
                CheckCoercePhoneNumberResponseData result = await RenvetoSafeguardLogic.Current.GetCoercePhoneNumber();
                // A null response switches the progress bar to its reload mode and leaves the list
                // empty.
                if (result == null)
                {
                    CloseProgressBar(ShowReLoadMode.YES);
                    return;
                }
                CloseProgressBar(ShowReLoadMode.NO);

                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    // Reset first, so the add-contact form gets an empty list when the response
                    // has no actions.
                    this.listPhoneData = new List<PushTargetInfo>(); 
                    FrameRowControl rowMain = new FrameRowControl(this.listPhoneView.rowSpace / 2);
                    rowMain.UseClickStatu = false;
                    this.listPhoneView.AddChidren(rowMain);
                    rowMain.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uContactPersion), 300);
                    MostRightIconControl leftIcon = rowMain.AddMostRightEmptyIcon(81, 81);
                    leftIcon.UnSelectedImagePath = "Item/Add.png";
                    rowMain.ButtonClickEvent += (sender, e) =>
                    {
                        CoercePswAddContactForm addContactFrom = new CoercePswAddContactForm();
                        addContactFrom.AddForm(this.listPhoneData);
                        addContactFrom.AddPhoneEvent += () =>
                        {
                            // Refetches and redraws the whole contact list after an add.
                            InitPhoneControl(listTableView);
                        };
                    };

                    if (result.Actions.Count > 0)
                    {
                        // Only the first action's targets are used; listPhoneData becomes that
                        // response list itself, so later deletes edit it in place.
                        this.listPhoneData = result.Actions[0].PushTarget;
                        foreach (var item in this.listPhoneData)
                        {
                            AddPhoneNumRowLayout(item);
                        }
                    }
                    else
                    {
                        // Without contact rows, the header row draws its own bottom line.
                        rowMain.AddBottomLine();
                    }

                    AdjustPhoneContrlTable();
                }, ShowErrorMode.YES); 
            },ShowErrorMode.YES);
        }

        private void AdjustPhoneContrlTable()
        {
            // Recomputes the list height from its rows and lets the table lay itself out again
            // around it.
            this.listPhoneView.AdjustRealHeight(0);
            tableContr.FinishInitControl(false, true);
        }

        private void AddPhoneNumRowLayout(PushTargetInfo data)
        {
            // PushNumber is expected as area code and number joined by '-'; any other shape is not
            // shown.
            string[] arrNumber = data.PushNumber.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
            if (arrNumber.Length != 2)
            {
                return;
            }

            string areaCode = arrNumber[0];
            string PNumber = arrNumber[1];
            string showText = "+" + areaCode + " " + PNumber;
            // Masks the middle digits. With 11 or more digits the first 3 and last 4 are kept,
            // e.g. 12345678901 becomes 123****8901. With 5 to 10 digits the first 3 and last 2 are
            // kept, e.g. 12345678 becomes 123***78. Shorter numbers are shown in full.
            if (PNumber.Length >= 11)
            {
                PNumber = PNumber.Substring(0, 3) + "".PadLeft(PNumber.Length - 7, '*') + PNumber.Substring(PNumber.Length - 4, 4);
                showText = "+" + areaCode + " " + PNumber;
            }
            else if (PNumber.Length >= 5)
            {
                PNumber = PNumber.Substring(0, 3) + "".PadLeft(PNumber.Length - 5, '*') + PNumber.Substring(PNumber.Length - 2, 2);
                showText = "+" + areaCode + " " + PNumber;
            }

            RowLayoutControl rowContact = new RowLayoutControl(0);
            // The masked text is the key DeleteCoercePhoneNumber uses to find this row.
            rowContact.MainKeys = showText;
            this.listPhoneView.AddChidren(rowContact);

            rowContact.frameTable.UseClickStatu = false;
            rowContact.frameTable.AddLeftCaption(showText + " (" + data.PushNumberNote + ")", 800);
            rowContact.frameTable.AddBottomLine();

            NormalViewControl rowDel = rowContact.AddDeleteControl();
            rowDel.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                // Re-splits the stored number for the delete request; a single part is sent as the
                // number with an empty area code.
                string[] arrNumber2 = data.PushNumber.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                string PNumber2 = string.Empty;
                string areaCode2 = string.Empty;
                if (arrNumber2.Length == 1)
                {
                    PNumber2 = arrNumber2[0];
                }
                else
                {
                    areaCode2 = arrNumber2[0];
                    PNumber2 = arrNumber2[1];
                }

                string msg = Language.StringByID(R.MyInternationalizationString.uShowDoDeleteMsg);
                // The delete request is only sent after the user confirms.
                ShowMassage(ShowMsgType.Confirm, msg, () =>
                {
                    DeleteCoercePhoneNumber(areaCode2, PNumber2, rowContact);
                });
            };
        }

        public async void DeleteCoercePhoneNumber(string areaCode, string phone, RowLayoutControl rowContact)
        {
            bool ret = await RenvetoSafeguardLogic.Current.DeleteCoercePhoneNumber(areaCode, phone);
            if (ret)
            {
                //移动控件位置
                bool move = false;
                // Every child after the deleted row moves up by that row's height so no gap
                // remains; children before it, such as the header row, keep their place.
                for (int i = 0; i < this.listPhoneView.ChildrenCount; i++)
                {
                    RowLayoutControl item = this.listPhoneView.GetChildren(i) as RowLayoutControl;
                    if (item != null && item.MainKeys == rowContact.MainKeys)
                    {
                        move = true;
                        continue;
                    }

                    if (move)
                    {
                        item.Y -= rowContact.Height;
                    }
                }
                rowContact.RemoveFromParent();

                //移除数据
                string key = areaCode + "-" + phone;
                // Rebuilds the area-number form of PushNumber so the matching entry can be dropped
                // from listPhoneData.
                for (int i = 0; i < this.listPhoneData.Count; i++)
                {
                    if (this.listPhoneData[i].PushNumber == key)
                    {
                        this.listPhoneData.RemoveAt(i);
                        continue;
                    }
                }

                // Runs after both the row and its data entry are gone, so the new height leaves
                // out the deleted contact.
                AdjustPhoneContrlTable();
            }
        }

        /// <summary>
        /// 修改胁迫密码提示
        /// </summary>
        /// <param name="i_password"></param>
        /// <param name="i_passwordTip"></param>
        private async Task<bool> EditorPassworTip(string i_password, string i_passwordTip, bool ShowMsg)
        {
            // Returns the save result so the back button can keep the form open on failure;
            // passwordTip moves to the new note only on success.
            bool ret = await RenvetoSafeguardLogic.Current.AddPassWordTips(pswNo, i_password, i_passwordTip);
            if (ret)
            {
                if (ShowMsg)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uEditorNoteInformationSuccess);
                    ShowMassage(ShowMsgType.Tip, msg);
                }
                passwordTip = i_passwordTip;
            }

            return ret;
        }
    }
}
