/*
 * Collects one coerce phone contact, either typed in or picked from the phone book, and saves it
 * through SetCoercePhoneNumber. Both paths run the same CheckPhoneNumber validation, which writes
 * any problem into btnErrorMsg, and then the same save. The area code is fixed at 86: the typed
 * path takes it from the "+86" label without the plus sign, and the phone book path passes it
 * directly. After a successful save the form closes and AddPhoneEvent fires once to notify the
 * caller.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZigBee.Device;
using Shared.Common;
using static ZigBee.Device.Safeguard;

namespace Shared.Phone.UserCenter.Safety
{
    public class CoercePswAddContactForm : EditorCommonForm
    {
        /// <summary>
        /// Raised only after a successful save and then cleared. The back button also clears it, so
        /// leaving without saving raises nothing.
        /// </summary>
        public System.Action AddPhoneEvent;
        private NormalViewControl btnErrorMsg;
        /// <summary>
        /// Contacts already saved; used only to reject a number that is already present.
        /// </summary>
        private List<PushTargetInfo> listPhoneData;
        public void ShowForm(List<PushTargetInfo> listData)
        {
            this.listPhoneData = listData;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddContactPersion));

            MostRightIconControl btnAdd = new MostRightIconControl(69, 69);
            btnAdd.UnSelectedImagePath = "Item/PhoneBook.png";
            this.topFrameLayout.AddChidren(btnAdd);
            btnAdd.InitControl();
            btnAdd.ButtonClickEvent += (sender, e) =>
            {
                // A new callback is assigned on each tap and replaces any earlier one. The picked
                // contact's name serves as the note, and an empty name ends the callback silently,
                // without an error message.
                Contacts.ContactAction = (phoneName, phoneNum) =>
                {
                    if (string.IsNullOrEmpty(phoneName))
                    {
                        return;
                    }

                    if (!this.CheckPhoneNumber("86", phoneNum, phoneName))
                    {
                        return;
                    }

                    this.SaveCoercePhoneNumber("86", phoneNum, phoneName);
                };
                Contacts.Open();
            };


            // Builds btnErrorMsg, which CheckPhoneNumber writes to on both paths.
            this.InitMiddleFrame();
            this.BackButtonClickEvent = (sender) =>
            {
                this.AddPhoneEvent = null;
                this.CloseForm();
            };

        }

        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();

            FrameLayout frameInputPhone = new FrameLayout();
            frameInputPhone.Height = Application.GetRealHeight(328);
            frameInputPhone.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(frameInputPhone);


            NormalViewControl btnArea = new NormalViewControl(127, 60, true);
            btnArea.X = ControlCommonResourse.XXLeft;
            btnArea.Y = Application.GetRealHeight(57);
            btnArea.Text = "+86";
            btnArea.TextAlignment = TextAlignment.Center;
            btnArea.TextColor = UserCenterColor.Current.TextGrayColor1;
            frameInputPhone.AddChidren(btnArea);

            TextInputControl txtPhone = new TextInputControl(Application.GetRealWidth(634), btnArea.Height, false);
            txtPhone.X = btnArea.Right + Application.GetRealWidth(35);
            txtPhone.Y = btnArea.Y;
            txtPhone.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPleaseInputPhoneNumber); ;
            frameInputPhone.AddChidren(txtPhone);


            MostRightIconControl btnPhoneDel = new MostRightIconControl(69, 69);
            btnPhoneDel.Gravity = Gravity.Right;
            btnPhoneDel.Y = Application.GetRealHeight(23);
            btnPhoneDel.UnSelectedImagePath = "Item/CancelIcon.png";
            frameInputPhone.AddChidren(btnPhoneDel);
            btnPhoneDel.InitControl();
            btnPhoneDel.ButtonClickEvent += (sender, e) =>
            {
                txtPhone.Text = string.Empty;
            };



            NormalViewControl btnLinePhone = new NormalViewControl(Application.GetRealWidth(965), ControlCommonResourse.BottomLineHeight, false);
            btnLinePhone.BackgroundColor = UserCenterColor.Current.ButtomLine;
            btnLinePhone.Y = Application.GetRealHeight(150);
            btnLinePhone.Gravity = Gravity.CenterHorizontal;
            frameInputPhone.AddChidren(btnLinePhone);
            txtPhone.btnLine = btnLinePhone;



            TextInputControl txtNote = new TextInputControl(Application.GetRealWidth(740), txtPhone.Height, false);
            txtNote.X = ControlCommonResourse.XXLeft;
            txtNote.Y = btnLinePhone.Bottom + Application.GetRealHeight(60);
            txtNote.PlaceholderText = Language.StringByID(R.MyInternationalizationString.uPlesaeInputNoteInformation);
            frameInputPhone.AddChidren(txtNote);


            MostRightIconControl btnNoteDel = new MostRightIconControl(69, 69);
            btnNoteDel.Gravity = Gravity.Right;
            btnNoteDel.Y = btnLinePhone.Bottom + Application.GetRealHeight(29);
            btnNoteDel.UnSelectedImagePath = "Item/CancelIcon.png";
            frameInputPhone.AddChidren(btnNoteDel);
            btnNoteDel.InitControl();
            btnNoteDel.ButtonClickEvent += (sender, e) =>
            {
                txtNote.Text = string.Empty;
            };






            // Shared error line below the inputs; it is blanked again once validation passes.
            btnErrorMsg = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnErrorMsg.X = ControlCommonResourse.XXLeft;
            btnErrorMsg.Y = frameInputPhone.Bottom + Application.GetRealHeight(29);
            btnErrorMsg.TextColor = 0xFFF75858;
            btnErrorMsg.TextSize = 12;
            this.bodyFrameLayout.AddChidren(btnErrorMsg);







            BottomClickButton btnNext = new BottomClickButton(907);
            btnNext.TextID = R.MyInternationalizationString.uFinish;
            this.bodyFrameLayout.AddChidren(btnNext);

            btnNext.ButtonClickEvent += (sender, e) =>
            {
                // Substring(1) drops the leading plus, so "+86" becomes "86". The inputs are
                // trimmed, so whitespace-only text counts as empty.
                if (!this.CheckPhoneNumber(btnArea.Text.Substring(1), txtPhone.Text.Trim(), txtNote.Text.Trim()))
                {
                    return;
                }

                this.SaveCoercePhoneNumber(btnArea.Text.Substring(1), txtPhone.Text.Trim(), txtNote.Text.Trim());
            };
        }

        /// <summary>
        /// Sends a single number and its note as one-element lists, with the number formatted as
        /// area code, hyphen, number, as in "86-12345". On failure the form stays open; on success
        /// it closes before raising AddPhoneEvent.
        /// </summary>
        private async void SaveCoercePhoneNumber(string areaCode, string phoneNum, string strNote)
        {
            List<string> listPhoneNum = new List<string>();
            listPhoneNum.Add(areaCode + "-" + phoneNum);
            List<string> listNote = new List<string>();
            listNote.Add(strNote);
            
            if (!await RenvetoSafeguardLogic.Current.SetCoercePhoneNumber(listPhoneNum, listNote, true))
            {
                return;
            }

            this.CloseForm();
            this.AddPhoneEvent?.Invoke();
            this.AddPhoneEvent = null;
        }


        /// <summary>
        /// Checks in order and stops at the first failure: empty number, empty note, number format
        /// for the area code, then duplicates. Each failure puts its message in btnErrorMsg and
        /// returns false.
        /// </summary>
        private bool CheckPhoneNumber(string areaCode, string phone, string strNote)
        {
            if (phone == string.Empty)
            {
                btnErrorMsg.Text = Language.StringByID(R.MyInternationalizationString.uPleaseInputPhoneNumber);
                return false;
            }

            if (strNote == string.Empty)
            {
                btnErrorMsg.Text = Language.StringByID(R.MyInternationalizationString.uPlesaeInputNoteInformation);
                return false;
            }


            if (!RenvetoCheckLogic.Current.CheckPhoneNumber(phone, areaCode))
            {
                btnErrorMsg.Text = Language.StringByID(R.MyInternationalizationString.uThisIsNotPhoneNumberType);
                return false;
            }


            // Duplicates are matched on the same area-hyphen-number string that
            // SaveCoercePhoneNumber builds, so area 86 with number 12345 matches a stored
            // PushNumber of "86-12345".
            foreach (var v in this.listPhoneData)
            {
                if (v.PushNumber == areaCode + "-" + phone)
                {
                    //电话号码已存在
                    btnErrorMsg.Text = Language.StringByID(R.MyInternationalizationString.uThePhoneNumIsRepeat);
                    return false;
                }
            }


            btnErrorMsg.Text = string.Empty;

            return true;
        }
    }
}
