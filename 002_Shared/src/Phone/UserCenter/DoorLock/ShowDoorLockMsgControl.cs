/*
 * Shows a modal door-lock dialog over the top-most page, with a body and bottom buttons chosen by
 * DoorLockMsgType. Callers construct it with a type, a message and optional OK text, assign the
 * public callbacks they need, then call Show. InitMsgControl adds a dimmed backdrop and a white
 * panel, then picks one body builder and one bottom-button builder by type. Each button first
 * removes the backdrop, then runs its callback once and clears it. For InValid, the user types an
 * hour count that a text-change handler clamps and CheckInvalidTime validates before
 * InvalidTimeAction receives the text.
 */
using System;
using Shared;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;

namespace Shared.Phone.UserCenter.DoorLock
{
    public class ShowDoorLockMsgControl
    {
        /// <summary>
        /// Chooses the dialog layout: Confirm and NomallyOpenMode give cancel/OK, DoorLockLogic
        /// gives logic/OK, InValid gives an hour input with a single OK, and
        /// CancelNomallyOpenModeWithLogic gives a taller two-line body with cancel/OK.
        /// </summary>
        public enum DoorLockMsgType
        {
            Confirm = 1,
            InValid = 2,
            DoorLockLogic = 3,
            NomallyOpenMode = 4,
            CancelNomallyOpenModeWithLogic = 5
        }

        /// <summary>
        /// Fixed by the constructor; every later branch in layout and click handling reads it.
        /// </summary>
        DoorLockMsgType msgType = DoorLockMsgType.Confirm;
        /// <summary>
        /// Shown as the body; for InValid it must hold "{0}" with text on both sides, because
        /// InitInValidTimeDialog splits it around the input box.
        /// </summary>
        string msgText = string.Empty;

        /// <summary>
        /// Label for the right-hand button in every button layout.
        /// </summary>
        string buttonOkText;

        /// <summary>
        /// The full-screen backdrop that holds the panel; the click handlers close the dialog by
        /// removing it from its parent.
        /// </summary>
        public FrameLayout MsgControlFrameLayout;

        /// <summary>
        /// Only created by InitInValidTimeDialog, so it stays null for every type except InValid.
        /// </summary>
        EditText editInvalidTime;

        /// <summary>
        /// Each Action is invoked at most once, because the handler sets it to null right after the
        /// call.
        /// </summary>
        public Action CancelClickEvent;
        public Action LogicClickEvent;
        public Action InvalidClickEvent;
        public Action ConfirmClickEvent;
        public Action MsgControlClickEvent;

        /// <summary>
        /// Receives the trimmed hour text, including any leading zeros, after it passes
        /// CheckInvalidTime.
        /// </summary>
        public Action<string> InvalidTimeAction;

        /// <summary>
        /// A null buttonText falls back to the localized OK string; any other value, even an empty
        /// one, is used as is.
        /// </summary>
        public ShowDoorLockMsgControl(DoorLockMsgType i_msgType, string i_msg, string buttonText = null)
        {
            buttonOkText = buttonText == null ? Language.StringByID(R.MyInternationalizationString.OkMsg) : buttonText; 
            msgType = i_msgType;
            msgText = i_msg;
        }

        /// <summary>
        /// Any exception while building the dialog is logged rather than thrown, so a failed build
        /// leaves whatever views were already added on screen.
        /// </summary>
        public void Show()
        {
            try
            {
                InitMsgControl();
            }
            catch (Exception error)
            {
                RenvetoLogLogic.Current.WriteLog(error);
            }
        }


        /// <summary>
        /// Attaches to the last child of HomePage, the top-most page, and returns without showing
        /// anything if that child is missing or cannot hold children.
        /// </summary>
        void InitMsgControl()
        {
            View frameMain = HomePage.Instance.GetChildren(HomePage.Instance.ChildrenCount - 1);
            if (frameMain == null || frameMain is ViewGroup == false)
                return;

            MsgControlFrameLayout = new FrameLayout();
            MsgControlFrameLayout.BackgroundColor = UserCenterColor.Current.DialogBackColor;
            ((ViewGroup)frameMain).AddChidren(MsgControlFrameLayout);
            // A tap on the backdrop dismisses every type except InValid, so the hour input can
            // only be left through its OK button.
            MsgControlFrameLayout.MouseDownEventHandler += (sender, e) =>
            {
                if (msgType == DoorLockMsgType.InValid)
                    return;

                MsgControlFrameLayout.RemoveFromParent();

                MsgControlClickEvent?.Invoke();
                MsgControlClickEvent = null;   
            };

            FrameLayout frameBack = new FrameLayout();
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.Gravity = Shared.Gravity.CenterHorizontal;
            frameBack.Radius = (uint)Application.GetRealHeight(17);
            // Both sizes share the same bottom edge: 648 + 536 and 706 + 478 are both 1184 design
            // units, so the taller panel grows upward.
            if (msgType == DoorLockMsgType.CancelNomallyOpenModeWithLogic)
            {
                frameBack.Height = Application.GetRealHeight(536);
                frameBack.Width = Application.GetRealWidth(850);
                frameBack.Y = Application.GetRealHeight(648);
            }
            else
            {
                frameBack.Height = Application.GetRealHeight(478);
                frameBack.Width = Application.GetRealWidth(792);
                frameBack.Y = Application.GetRealHeight(706);
            }
            
            MsgControlFrameLayout.AddChidren(frameBack);

            NormalViewControl labelTitle
                = new NormalViewControl(frameBack.Width, Application.GetRealHeight(65), false);

            labelTitle.Y = Application.GetRealHeight(68);
            labelTitle.TextColor = 0xFF333443;
            labelTitle.TextAlignment = Shared.TextAlignment.Center;
            labelTitle.TextSize = 16;
            frameBack.AddChidren(labelTitle);

            // Every type except InValid gets the generic tip title; InValid gets the invalid-time
            // setting title.
            if (msgType == DoorLockMsgType.Confirm || msgType == DoorLockMsgType.DoorLockLogic || msgType == DoorLockMsgType.NomallyOpenMode || msgType == DoorLockMsgType.CancelNomallyOpenModeWithLogic)
            {
                labelTitle.TextID = R.MyInternationalizationString.NormalTip;
            }
            else if (msgType == DoorLockMsgType.InValid)
            {
                labelTitle.TextID = R.MyInternationalizationString.DoorLockInValidSetting;
            }

            if (msgType == DoorLockMsgType.InValid)
            {
                InitInValidTimeDialog(frameBack);
            }
            else if (msgType == DoorLockMsgType.CancelNomallyOpenModeWithLogic)
            {
                CancelNormallyOpenModeWithLogicDialog(frameBack);
            }
            else
            {
                // The body is 110 design units narrower than the panel and centred, which leaves a
                // margin on each side.
                NormalViewControl controlMsg = new NormalViewControl(frameBack.Width - Application.GetRealWidth(110), Application.GetRealHeight(180), false);
                controlMsg.Y = Application.GetRealHeight(141);
                controlMsg.IsMoreLines = true;
                controlMsg.TextAlignment = Shared.TextAlignment.Center;
                controlMsg.TextColor = UserCenterColor.Current.TextGrayColor1;
                controlMsg.Gravity = Shared.Gravity.CenterHorizontal;
                frameBack.AddChidren(controlMsg);
                controlMsg.Text = msgText;
            }

            //cancel  <-------> ok
            if (msgType == DoorLockMsgType.Confirm || msgType == DoorLockMsgType.NomallyOpenMode || msgType == DoorLockMsgType.CancelNomallyOpenModeWithLogic)
            {
                InitBottomConfirmButton(MsgControlFrameLayout, frameBack);
            }
            //invalid time
            else if (msgType == DoorLockMsgType.InValid)
            {
                InitBottomInvalidTimeButton(MsgControlFrameLayout, frameBack);
            }
            //logic <-----> ok
            else if (msgType == DoorLockMsgType.DoorLockLogic)
            {
                InitBottomLogicButton(MsgControlFrameLayout, frameBack);
            }
            
        }

        /// <summary>
        /// Builds a two-line body: the caller's message, then a second localized line in the alarm
        /// colour beneath it.
        /// </summary>
        private void CancelNormallyOpenModeWithLogicDialog(FrameLayout frameBack)
        {
            NormalViewControl controlMsg = new NormalViewControl(frameBack.Width - Application.GetRealWidth(110), Application.GetRealHeight(63), false);
            controlMsg.Y = Application.GetRealHeight(173);
            controlMsg.IsMoreLines = true;
            controlMsg.TextAlignment = Shared.TextAlignment.Center;
            controlMsg.TextColor = UserCenterColor.Current.TextGrayColor1;
            controlMsg.Gravity = Shared.Gravity.CenterHorizontal;
            frameBack.AddChidren(controlMsg);
            controlMsg.Text = msgText;

            // A fixed localized string, not taken from the constructor arguments.
            string open = Language.StringByID(R.MyInternationalizationString.XingTip);

            NormalViewControl controlMsg1 = new NormalViewControl(frameBack.Width - Application.GetRealWidth(110), Application.GetRealHeight(104), false);
            controlMsg1.Y = Application.GetRealHeight(259);
            controlMsg1.IsMoreLines = true;
            controlMsg1.TextAlignment = Shared.TextAlignment.Center;
            controlMsg1.TextColor = ZigbeeColor.Current.XMAlarmText;
            controlMsg1.Gravity = Shared.Gravity.CenterHorizontal;
            frameBack.AddChidren(controlMsg1);
            controlMsg1.Text = open;
        }

        /// <summary>
        /// Lays out one row as label, input box, label; the widths 389 + 132 + 271 add up to the
        /// 792-unit panel width. For example, "Expire after {0} hours" splits into "Expire after "
        /// and " hours".
        /// </summary>
        void InitInValidTimeDialog(FrameLayout frameBack)
        {
            // RemoveEmptyEntries drops empty pieces, so a message that begins or ends with "{0}"
            // yields fewer than two parts and msgText[1] has no entry.
            string[] msgText = this.msgText.Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);

            Button btnInvalidTime1 = new Button();
            btnInvalidTime1.Width = Application.GetRealWidth(389);
            btnInvalidTime1.Height = Application.GetRealHeight(180);
            btnInvalidTime1.Y = Application.GetRealHeight(141);
            btnInvalidTime1.IsMoreLines = false;
            btnInvalidTime1.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnInvalidTime1.TextAlignment = Shared.TextAlignment.CenterRight;
            btnInvalidTime1.Text = msgText[0];
            frameBack.AddChidren(btnInvalidTime1);


            FrameLayout frameEdit = new FrameLayout();
            frameEdit.Width = Application.GetRealWidth(132);
            frameEdit.Height = Application.GetRealHeight(161);
            frameEdit.Y = Application.GetRealHeight(144);
            // Placed right after the first label; the second label is in turn placed at this
            // frame's Right, so the three pieces sit flush.
            frameEdit.X = btnInvalidTime1.Right;
            frameBack.AddChidren(frameEdit);

            editInvalidTime = new EditText();
            editInvalidTime.Height = Application.GetRealHeight(81);
            editInvalidTime.Width = Application.GetRealWidth(132);
            editInvalidTime.Y = Application.GetRealHeight(40);
            editInvalidTime.Gravity = Shared.Gravity.CenterVertical;
            editInvalidTime.Radius = (uint)Application.GetMinRealAverage(17);
            editInvalidTime.BackgroundColor = ZigbeeColor.Current.XMPEditTextBackground;
            editInvalidTime.TextColor = ZigbeeColor.Current.XMBlack;
            editInvalidTime.TextAlignment = Shared.TextAlignment.Center;
            editInvalidTime.TextSize = 14;
            // Starts with the stored normally-open invalid time, so the user edits the current
            // value.
            editInvalidTime.Text = DoorLockCommonInfo.NormallyOpenModeInvalidTime.ToString();
            editInvalidTime.PlaceholderTextColor = ZigbeeColor.Current.XMGray3;
            editInvalidTime.IsNumberKeyboardType = true;
            frameEdit.AddChidren(editInvalidTime);

            // Clamps input while typing: "05" is replaced by "5", and "80" shows the over-72
            // notice and is reset to "72".
            editInvalidTime.TextChangeEventHandler += (sender, e) => {
                if (!string.IsNullOrEmpty((sender as EditText).Text))
                {
                    string firstEdit = (sender as EditText).Text.Substring(0, 1);
                    // Only the second character is kept, so a leading zero on a two-digit entry is
                    // dropped.
                    if ((sender as EditText).Text.Length > 1 && firstEdit == "0")
                        editInvalidTime.Text = (sender as EditText).Text.Substring(1, 1);
                    
                    // Parses the sender's current text, so the value tested is the one after any
                    // leading-zero rewrite above.
                    if (int.Parse((sender as EditText).Text) > 72)
                    {
                        string msg76 = Language.StringByID(R.MyInternationalizationString.InvalidTimeMoreThan72);
                        ShowMsgControl showSheckMsg = new ShowMsgControl(ShowMsgType.Normal,
                            msg76,
                            Language.StringByID(R.MyInternationalizationString.confrim), null, -1);

                        showSheckMsg.Show();
                        editInvalidTime.Text = "72";
                    }
                }
            };

            Button btnInvalidTime2 = new Button();
            btnInvalidTime2.Width = Application.GetRealWidth(271);
            btnInvalidTime2.Height = Application.GetRealHeight(180);
            btnInvalidTime2.Y = Application.GetRealHeight(141);
            btnInvalidTime2.X = frameEdit.Right;
            btnInvalidTime2.IsMoreLines = false;
            btnInvalidTime2.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnInvalidTime2.TextAlignment = Shared.TextAlignment.CenterLeft;
            btnInvalidTime2.Text = msgText[1];
            frameBack.AddChidren(btnInvalidTime2);
        }

        /// <summary>
        /// The left button runs LogicClickEvent; the right OK button runs InvalidClickEvent, not
        /// ConfirmClickEvent.
        /// </summary>
        void InitBottomLogicButton(FrameLayout frameMain, FrameLayout frameBack)
        {
            BottomLeftClickButton btnLeft = new BottomLeftClickButton(
                Application.GetRealWidth(396), Application.GetRealHeight(127), 17);
            frameBack.AddChidren(btnLeft);
            btnLeft.InitControl(Language.StringByID(R.MyInternationalizationString.DoorLockLogic));
            btnLeft.ButtonClickEvent += (sender, e) =>
            {
                frameMain.RemoveFromParent();
                LogicClickEvent?.Invoke();
                LogicClickEvent = null;
            };

            // The right button takes whatever panel width the 396-unit left button leaves, so the
            // pair spans the whole panel.
            BottomRightClickButton btnRight = new BottomRightClickButton(
                frameBack.Width - btnLeft.Width, btnLeft.Height, 17);
            frameBack.AddChidren(btnRight);
            btnRight.InitControl(buttonOkText);
            btnRight.ButtonClickEvent += (sender, e) =>
            {
                frameMain.RemoveFromParent();
                InvalidClickEvent?.Invoke();
                InvalidClickEvent = null;
            };
        }
        /// <summary>
        /// A single full-width OK button; it is used only for InValid, the one type that creates
        /// the input box.
        /// </summary>
        void InitBottomInvalidTimeButton(FrameLayout frameMain, FrameLayout frameBack)
        {

            BottomRightClickButton btnRight = new BottomRightClickButton(
                frameBack.Width, Application.GetRealHeight(127), 17);
            frameBack.AddChidren(btnRight);
            btnRight.InitControl(buttonOkText);
            btnRight.ButtonClickEvent += (sender, e) =>
            {
                string invalidTime = string.Empty;
                // Validation runs only when the input box exists; a failed check keeps the dialog
                // open so the user can correct the value.
                if (editInvalidTime != null)
                {
                    invalidTime = editInvalidTime.Text.Trim();
                    // Leading zeros are stripped only for the check: "007" is tested as "7" and
                    // "000" as "", which reports an empty time. The untrimmed text is what gets
                    // passed on.
                    if (CheckInvalidTime(invalidTime.TrimStart('0')) == false)
                    {
                        return;
                    }
                }
                
                // The dialog is removed before the callback runs, so a callback that opens another
                // dialog sees this one already gone.
                frameMain.RemoveFromParent();
                if (msgType == DoorLockMsgType.InValid)
                {
                    // Unlike the other callbacks, InvalidTimeAction is not cleared after it is
                    // called.
                    if (InvalidTimeAction != null)
                    {
                        InvalidTimeAction(invalidTime);
                    }
                }
                else
                {
                    ConfirmClickEvent?.Invoke();
                    ConfirmClickEvent = null;
                }
            };
        }

        /// <summary>
        /// cancel <------> ok
        /// </summary>
        void InitBottomConfirmButton(FrameLayout frameMain, FrameLayout frameBack)
        {
            BottomLeftClickButton btnLeft = new BottomLeftClickButton(
                Application.GetRealWidth(396), Application.GetRealHeight(127), 17);

            frameBack.AddChidren(btnLeft);

            string cancelText = Language.StringByID(R.MyInternationalizationString.uCancel);
            // For both normally-open types the left button is labelled with the keep-normally-open
            // text instead of Cancel.
            if (msgType == DoorLockMsgType.NomallyOpenMode|| msgType == DoorLockMsgType.CancelNomallyOpenModeWithLogic)
            {
                cancelText = Language.StringByID(R.MyInternationalizationString.KeepNomallyMode);
            }
            btnLeft.InitControl(cancelText);
            btnLeft.ButtonClickEvent += (sender, e) =>
            {
                frameMain.RemoveFromParent();
                CancelClickEvent?.Invoke();
                CancelClickEvent = null;
            };

            BottomRightClickButton btnRight = new BottomRightClickButton(
                frameBack.Width - btnLeft.Width, btnLeft.Height, 17);
            frameBack.AddChidren(btnRight);
            btnRight.InitControl(buttonOkText);
            btnRight.ButtonClickEvent += (sender, e) =>
            {
                // editInvalidTime is null for every type routed here, so the check is skipped and
                // ConfirmClickEvent runs.
                string invalidTime = string.Empty;
                if (editInvalidTime != null)
                {
                    invalidTime = editInvalidTime.Text.Trim();
                    if (CheckInvalidTime(invalidTime.TrimStart('0')) == false)
                    {
                        return;
                    }
                }
                frameMain.RemoveFromParent();
                if (msgType == DoorLockMsgType.InValid)
                {
                    if (InvalidTimeAction != null)
                    {
                        InvalidTimeAction(invalidTime);
                    }
                }
                else
                {
                    ConfirmClickEvent?.Invoke();
                    ConfirmClickEvent = null;
                }
            };
        }



        /// <summary>
        /// Accepts only 1 to 72 and shows an error message for empty, too-long or out-of-range
        /// input; it returns false with no message when a character is not numeric.
        /// </summary>
        private bool CheckInvalidTime(string tetxValue)
        {
            int intTime;
            string errormsg;
            ShowMsgControl showMsg;
            if (tetxValue == string.Empty)
            {
                errormsg = Language.StringByID(R.MyInternationalizationString.InvalidTimeIsEmpty);
                showMsg = new ShowMsgControl(ShowMsgType.Error, errormsg, null, null, -1);
                showMsg.Show();
                return false;
            }
            
            // Any non-numeric character ends the check at once, so later steps only see digit
            // strings.
            foreach (var item in tetxValue)
            {
                if (char.IsNumber(item) == false)
                {
                    return false;
                }
            }


            // Three or more digits are rejected as over 72 before conversion, which also keeps
            // Convert.ToInt32 working on at most two digits.
            if (tetxValue.Length >= 3)
            {
                errormsg = Language.StringByID(R.MyInternationalizationString.InvalidTimeMoreThan72);
                showMsg = new ShowMsgControl(ShowMsgType.Error, errormsg, null, null, -1);
                showMsg.Show();
                return false;
            }
            intTime = Convert.ToInt32(tetxValue);
            // Once the caller has stripped leading zeros, "0" arrives as an empty string, so this
            // branch only applies to callers that pass untrimmed text.
            if (intTime <= 0)
            {
                errormsg = Language.StringByID(R.MyInternationalizationString.InvalidTimeLessThan1);
                showMsg = new ShowMsgControl(ShowMsgType.Error, errormsg, null, null, -1);
                showMsg.Show();
                return false;
            }

            // Two-digit values from 73 to 99 are rejected here with the same over-72 message.
            if (intTime > 72)
            {
                errormsg = Language.StringByID(R.MyInternationalizationString.InvalidTimeMoreThan72);
                showMsg = new ShowMsgControl(ShowMsgType.Error, errormsg, null, null, -1);
                showMsg.Show();
                return false;
            }
            return true;
        }
    }
}
