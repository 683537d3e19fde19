/*
 * Manages one door lock's temporary password on a single page. It loads the stored password and
 * its validity window from the cloud, lets the user generate a new password and choose start and
 * end times, sends it to the lock through the gateway and then records it encrypted on the server,
 * or deletes it from both. The window lives in static DoorLockCommonInfo fields that
 * TimeSettignPage also edits. MidFrameLayoutContent redraws from those fields and
 * doorLock.LocalTempPassword after the load, confirm, clear and time-edit paths. Hour 100 and
 * month 0 mark an empty window.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared;
using Shared.Common;
using Shared.Common.ResponseEntity;
using Shared.Phone.UserView;
using ZigBee.Device;
namespace Shared.Phone.UserCenter.DoorLock
{
    /// <summary>
    /// Built on DoorLockCommonLayout. Show touches btnBack, btnBackFrameLayout and titleFrameLayout
    /// only after calling TopFrameLayout, and midFrameLayout only after calling MidFrameLayout, so
    /// those calls must come first.
    /// </summary>
    public class TemporaryPassword : DoorLockCommonLayout
    {
        /// <summary>
        /// The lock being edited. The load, confirm and clear paths read and write its
        /// LocalTempPassword, tempPasswordObject, Gateway, DeviceAddr and DeviceEpoint.
        /// </summary>
        ZigBee.Device.DoorLock doorLock;
        Button passwordText;
        FrameLayout MidTopFrameLayout;
        /// <summary>
        /// Gateway handler that FinifhEventHandler creates and subscribes to
        /// doorLock.Gateway.GwResDataAction. It stays null until Confirm is pressed, and removing a
        /// null delegate from an event changes nothing.
        /// </summary>
        Action<string, string> action = null;
        /// <summary>
        /// Confirm button. BottomFrameLayoutContent replaces it on each call, and
        /// MidFrameLayoutContent then enables it or greys it out according to
        /// DoorLockCommonInfo.IsModify.
        /// </summary>
        Button btnFinifh;
        DateTime cunVDateTime, cunIVDateTime;
        public List<Button> pawButtonList = new List<Button>();
        /// <summary>
        /// Only stores the lock and sets the background. Nothing is drawn until Show is called.
        /// </summary>
        public TemporaryPassword(ZigBee.Device.DoorLock doorLock) {
            this.doorLock = doorLock;
            this.BackgroundColor = ZigbeeColor.Current.GXCTopViewBackgroundColor;
        }
        /// <summary>
        /// Builds the page in this order: start the cloud read, build the title bar with back and
        /// delete controls, build the summary panel, then fill it. The read runs on a background
        /// task and redraws the panel through the main thread when it finishes, so this first draw
        /// shows whatever shared state already exists.
        /// </summary>
        public void Show()
        {
            ReadTempPasswordData();
            TopFrameLayout(this, Language.StringByID(R.MyInternationalizationString.TemporaryPassword));
            // Both back targets unsubscribe the gateway handler before removing the page, so
            // gateway notifications stop reaching this page's closure.
            btnBack.MouseUpEventHandler += (sender, e) =>
            {
                if (doorLock.Gateway != null) {
                    doorLock.Gateway.GwResDataAction -= action;
                }
                this.RemoveFromParent();
            };
            btnBackFrameLayout.MouseUpEventHandler += (sender, e) =>
            {
                if (doorLock.Gateway != null) {
                    doorLock.Gateway.GwResDataAction -= action;
                }
                this.RemoveFromParent();
            };
            MidFrameLayout(this);
            // Tap area wider than the delete icon inside it. Both the area and the icon open the
            // same clear menu.
            FrameLayout clearSettingFl = new FrameLayout
            {
                X = Application.GetRealWidth(837),
                Height = Application.GetRealHeight(69),
                Width = Application.GetRealWidth(127),
            };
            titleFrameLayout.AddChidren(clearSettingFl);
            Button clear = new Button
            {
                Height = Application.GetRealHeight(69),
                Width = Application.GetRealWidth(69),
                UnSelectedImagePath = "DoorLock/DelIcon.png",
            };
            clearSettingFl.AddChidren(clear);
            // The clear menu opens on mouse-down, not mouse-up like the back controls.
            clearSettingFl.MouseDownEventHandler += (sender, e) =>
            {
                ClearDialog();
            };
            clear.MouseDownEventHandler += (sender, e) =>
            {
                ClearDialog();
            };
            // Card that holds the password and the time summary. It is kept in a field because
            // every redraw empties and refills it.
            MidTopFrameLayout = new FrameLayout
            {
                X = Application.GetMinRealAverage(181),
                Y = Application.GetMinRealAverage(92),
                Width = Application.GetRealWidth(717),
                Height = Application.GetRealHeight(570),
                BackgroundImagePath = "DoorLock/TempPasswordBackground.png"
            };
            midFrameLayout.AddChidren(MidTopFrameLayout);
            MidFrameLayoutContent();
        }
        /// <summary>
        /// Redraws the summary card and the settings sheet from doorLock.LocalTempPassword and
        /// DoorLockCommonInfo, so it can be called again after any change. The password field, eye
        /// toggle and four time labels are locals; the handlers wired at the end of this method
        /// capture them.
        /// </summary>
        public void  MidFrameLayoutContent()
        {
            // Empties the card first so repeated redraws do not stack copies of its controls.
            MidTopFrameLayout.RemoveAll();
            Button btnFrame = new Button
            {
                Height = Application.GetRealHeight(43),
                Width = Application.GetRealWidth(259),
                X = Application.GetRealWidth(227),
                Y = Application.GetRealHeight(418),
                UnSelectedImagePath = "DoorLock/TempPasswordBackground1.png",
        };
            MidTopFrameLayout.AddChidren(btnFrame);
            FrameLayout upFL = new FrameLayout
            {
                
                Height = Application.GetRealHeight(313),
            };
            MidTopFrameLayout.AddChidren(upFL);
            // Tapping this text generates a new password. The IsModify check below hides it and
            // disables it whenever editing is locked.
            Button tipText = new Button {
                Height = Application.GetRealHeight(81),
                Y= Application.GetRealHeight(48),
                TextAlignment= TextAlignment.Center,
                Text = Language.StringByID(R.MyInternationalizationString.ClickGenerate),
                TextColor = ZigbeeColor.Current.XMBlack,
                TextSize = 12,
                Visible = true,
                Enable = true
        };
            upFL.AddChidren(tipText);
            // Read-only display of the password. SecureTextEntry masks the text while the eye
            // toggle is off.
            EditText randomPassword = new EditText {
                Y = Application.GetRealHeight(153),
                Height = Application.GetRealHeight(84),
                TextAlignment = TextAlignment.Center,
                TextSize = 24,
                SecureTextEntry = false,
                Enable = false
            };
            upFL.AddChidren(randomPassword);
            // Eye toggle. Selected means the password is shown in clear; unselected masks it.
            Button temPasswordVisiable = new Button
            {
                Height = Application.GetRealHeight(92),
                Width = Application.GetRealWidth(92),
                X= Application.GetRealWidth(495),
                Y= Application.GetRealHeight(153),
                UnSelectedImagePath = "DoorLock/TemPasswordInvisiable.png",
                SelectedImagePath = "DoorLock/TemPasswordVisiable.png"
            };
            upFL.AddChidren(temPasswordVisiable);

            // Start time label. It shows "--:--" until TimeDisplay fills it below.
            Button validTime = new Button
            {
                Height = Application.GetRealHeight(55),
                Width = Application.GetRealWidth(207),
                Y = Application.GetRealHeight(386),
                TextColor = ZigbeeColor.Current.XMGray2,
                TextAlignment = TextAlignment.CenterHorizontal,
                TextSize = 16,
                Text = "--:--"
            };
            MidTopFrameLayout.AddChidren(validTime);
            Button validTimeDate = new Button
            {
                Height = Application.GetRealHeight(49),
                Width = Application.GetRealWidth(208),
                Y = Application.GetRealHeight(441),
                TextColor = ZigbeeColor.Current.XMGray3,
                TextSize = 12,
                TextAlignment = TextAlignment.CenterHorizontal
            };
            MidTopFrameLayout.AddChidren(validTimeDate);
            // End time label, placed to the right of the start label; its date label follows.
            Button inValidTime = new Button
            {
                Height = Application.GetRealHeight(55),
                Width = Application.GetRealWidth(210),
                X = Application.GetRealWidth(507),
                Y = Application.GetRealHeight(386),
                TextColor = ZigbeeColor.Current.XMGray2,
                TextAlignment = TextAlignment.CenterVertical,
                TextSize = 16,
                Text = "--:--"
            };
            MidTopFrameLayout.AddChidren(inValidTime);
            Button inValidTimeDate = new Button
            {
                Height = Application.GetRealHeight(49),
                Width = Application.GetRealWidth(209),
                X = Application.GetRealWidth(508),
                Y = Application.GetRealHeight(441),
                TextColor = ZigbeeColor.Current.XMGray3,
                TextAlignment = TextAlignment.CenterVertical,
                TextSize = 12
            };
            MidTopFrameLayout.AddChidren(inValidTimeDate);
            // Must run before the IsModify check below, because it creates the btnFinifh that the
            // check styles.
            BottomFrameLayoutContent();
            // isDefaultTime false, so the labels show the stored window without resetting it.
            TimeDisplay(validTime, validTimeDate, inValidTime,inValidTimeDate,false);
            // No password: show dashes, hide the eye toggle, and force IsModify true so that
            // generating a password and pressing Confirm stay possible.
            if (string.IsNullOrEmpty(doorLock.LocalTempPassword)){
                randomPassword.Text = "- - - - - -";
                temPasswordVisiable.Visible = false;
                randomPassword.TextColor = ZigbeeColor.Current.XMGray4;
                DoorLockCommonInfo.IsModify = true;
                tipText.Visible = true;
                tipText.Enable = true;
            }
            else {
                randomPassword.Text = doorLock.LocalTempPassword;
                temPasswordVisiable.Visible = true;
                // The show/hide choice is kept in DoorLockCommonInfo.InTempPasswordVisiable, so it
                // survives redraws and applies again here.
                if (DoorLockCommonInfo.InTempPasswordVisiable)
                {
                    randomPassword.SecureTextEntry = false;
                    temPasswordVisiable.IsSelected = true;
                    randomPassword.TextColor = ZigbeeColor.Current.XMOrange;
                }
                else {
                    randomPassword.SecureTextEntry = true;
                    temPasswordVisiable.IsSelected = false;
                    randomPassword.TextColor = ZigbeeColor.Current.XMGray4;
                }
            }
            // IsModify selects the mode. True enables Confirm and the generate text. False, which
            // is set after a successful save, greys both out until the password is cleared.
            if (DoorLockCommonInfo.IsModify)
            {
                btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                btnFinifh.Enable = true;
                tipText.Visible = true;
                tipText.Enable = true;
            }
            else
            {
                btnFinifh.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                btnFinifh.Enable = false;
                tipText.Visible = false;
                tipText.Enable = false;
            }
            // Flips the selection and sets masking from it. The stored flag is then read back from
            // SecureTextEntry, so it matches what is on screen.
            temPasswordVisiable.MouseUpEventHandler += (Sender, e) =>
            {
                temPasswordVisiable.IsSelected = !(temPasswordVisiable.IsSelected);
                if (!(temPasswordVisiable.IsSelected))
                {
                    randomPassword.TextColor = ZigbeeColor.Current.XMGray4;
                    randomPassword.SecureTextEntry = true;
                }
                else
                {
                    randomPassword.TextColor = ZigbeeColor.Current.XMOrange;
                    randomPassword.SecureTextEntry = false;
                }
                DoorLockCommonInfo.InTempPasswordVisiable = !randomPassword.SecureTextEntry;
            };
            // Generating replaces doorLock.LocalTempPassword at once, although nothing reaches the
            // lock until Confirm is pressed. TimeDisplay(true) resets the window to run from now
            // to the same time one day later. Confirm is enabled and the new password is shown in
            // clear.
            tipText.MouseUpEventHandler += (sender, e) =>
            {
                randomPassword.Text = DoorLockCommonInfo.GetTempPassword();
                doorLock.LocalTempPassword = randomPassword.Text;
                TimeDisplay(validTime, validTimeDate, inValidTime, inValidTimeDate,true);
                btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                btnFinifh.Enable = true;
                DoorLockCommonInfo.IsModify = true;
                randomPassword.SecureTextEntry = false;
                temPasswordVisiable.IsSelected = true;
                DoorLockCommonInfo.InTempPasswordVisiable = true;
                randomPassword.TextColor = ZigbeeColor.Current.XMOrange;
            };

        }
        /// <summary>
        /// Adds the white sheet with rounded top corners to midFrameLayout, not to the card that
        /// MidFrameLayoutContent empties. The sheet holds two time rows, two hint lines and the
        /// Confirm button.
        /// </summary>
        public void BottomFrameLayoutContent()
        {
            FrameLayout bottomFl = new FrameLayout {
                Height = Application.GetRealHeight(1025),
                Y = Application.GetRealHeight(711),
                BackgroundColor = ZigbeeColor.Current.XMWhite
            };
            midFrameLayout.AddChidren(bottomFl);
            bottomFl.SetCornerWithSameRadius(Application.GetRealHeight(58),RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            Button btnTitle = new Button
            {
                Height = Application.GetRealHeight(60),
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(81),
                Text = Language.StringByID(R.MyInternationalizationString.InformationEdit),
                TextColor = ZigbeeColor.Current.XMBlack,
                TextAlignment = TextAlignment.CenterVertical,
                TextSize =15
            };
            bottomFl.AddChidren(btnTitle);
            // Builds two rows from the same template. Index 0 gets the start-time position and
            // label and opens the start editor; index 1 gets the end-time position and label and
            // opens the end editor.
            for (var i = 0; i < 2; i++) {
                Button btnText = new Button {
                    Width = Application.GetRealWidth(453),
                    Height = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(58),
                    Text = Language.StringByID(R.MyInternationalizationString.ValidTime),
                    TextColor = ZigbeeColor.Current.XMBlack,
                    TextAlignment = TextAlignment.CenterVertical,
                    TextSize = 14
                };
                bottomFl.AddChidren(btnText);
                Button btnModifies = new Button
                {
                    Width = Application.GetRealWidth(448),
                    Height = Application.GetRealHeight(58),
                    X =btnText.Right,
                    Text = Language.StringByID(R.MyInternationalizationString.Modify),
                    TextColor = ZigbeeColor.Current.XMGray3,
                    TextAlignment = TextAlignment.CenterHorizontal,
                    TextSize = 14
                };
                bottomFl.AddChidren(btnModifies);
                FrameLayout nextFl = new FrameLayout
                {
                    Width = Application.GetRealWidth(116),
                    Height = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(956),
                    Y = Application.GetRealHeight(204)
                };
                bottomFl.AddChidren(nextFl);
                Button next = new Button{
                    Width = Application.GetRealWidth(58),
                    Height= Application.GetRealHeight(58),
                    UnSelectedImagePath = "Item/RightNext.png",
                    SelectedImagePath = "Item/Down.png"
                };
                nextFl.AddChidren(next);
                FrameLayout fl = new FrameLayout {
                    Width = Application.GetRealWidth(965),
                    Height = 1,
                    X = Application.GetRealWidth(58),
                    BackgroundColor = ZigbeeColor.Current.XMRowLine
                };
                bottomFl.AddChidren(fl);
                if (i == 0)
                {
                    btnText.Y = Application.GetRealHeight(204);
                    btnText.Text = Language.StringByID(R.MyInternationalizationString.ValidTime);
                    // The Modify text and the arrow area take the label's Y so the whole row lines
                    // up. The divider sits just below the row.
                    btnModifies.Y = nextFl.Y = btnText.Y;
                    fl.Y = Application.GetRealHeight(308);
                }
                else if(i == 1)
                {
                    btnText.Y = Application.GetRealHeight(343);
                    btnText.Text = Language.StringByID(R.MyInternationalizationString.InValidTime);
                    btnModifies.Y = nextFl.Y = btnText.Y;
                    fl.Y = Application.GetRealHeight(446);
                }
                // Copies the loop index so each row's handler keeps its own value instead of the
                // shared loop variable.
                int curIndex = i;
                // One tap handler serves the row's label, Modify text, arrow area and arrow. It
                // does nothing while IsModify is false. When no password exists it shows
                // SetTempPasswordTip1 instead of opening the editor.
                EventHandler<MouseEventArgs> action = (sender, e) => {
                    if (DoorLockCommonInfo.IsModify)
                    {
                        if (curIndex == 0)
                        {
                            if (string.IsNullOrEmpty(doorLock.LocalTempPassword))
                            {
                                Application.RunOnMainThread(() =>
                                {
                                    string content = Language.StringByID(R.MyInternationalizationString.SetTempPasswordTip1);
                                    ShowMassage(ShowMsgType.Tip, content);
                                });
                                return;
                            }
                            // Opens the editor on the HomePage stack with the key "ValidTime" and
                            // raises PageIndex. When the editor reports a change through
                            // timeSetAction, the card is redrawn from the updated shared fields.
                            TimeSettignPage timeSettignPage = new TimeSettignPage(doorLock, "ValidTime");
                            Shared.Phone.UserView.HomePage.Instance.AddChidren(timeSettignPage);
                            HomePage.Instance.PageIndex++;
                            timeSettignPage.Show();
                            timeSettignPage.timeSetAction += () =>
                            {
                                MidFrameLayoutContent();
                            };
                        }
                        if (curIndex == 1)
                        {
                            if (string.IsNullOrEmpty(doorLock.LocalTempPassword))
                            {
                                Application.RunOnMainThread(() =>
                                {
                                    string content = Language.StringByID(R.MyInternationalizationString.SetTempPasswordTip1);
                                    ShowMassage(ShowMsgType.Tip, content);
                                });
                                return;
                            }
                            // Same as row 0, but with the key "InValidTime", so the editor changes
                            // the end of the window.
                            TimeSettignPage timeSettignPage = new TimeSettignPage(doorLock, "InValidTime");
                            Shared.Phone.UserView.HomePage.Instance.AddChidren(timeSettignPage);
                            HomePage.Instance.PageIndex++;
                            timeSettignPage.Show();
                            timeSettignPage.timeSetAction += () =>
                            {
                                MidFrameLayoutContent();
                            };
                        }
                    }
                };
                btnText.MouseDownEventHandler += action;
                btnModifies.MouseDownEventHandler += action;
                nextFl.MouseDownEventHandler += action;
                next.MouseDownEventHandler += action;
            }
            Button btnTntro = new Button
            {
                Height = Application.GetRealHeight(49),
                Y = Application.GetRealHeight(628),
                TextID = R.MyInternationalizationString.ModifyTempPasswordTip1,
                TextColor = ZigbeeColor.Current.XMGray3,
                TextSize = 12,
                TextAlignment = TextAlignment.Center
                };
            bottomFl.AddChidren(btnTntro);
            // Second hint line placed directly under the first through btnTntro.Bottom.
            Button btnTntro2 = new Button
            {
                Height = Application.GetRealHeight(49),
                Y = btnTntro.Bottom,
                Radius = (uint)Application.GetRealHeight(120)/2,
                TextID = R.MyInternationalizationString.ModifyTempPasswordTip2,
                TextColor = ZigbeeColor.Current.XMGray3,
                TextSize = 12,
                TextAlignment = TextAlignment.Center,
            };
            bottomFl.AddChidren(btnTntro2);
            // Confirm starts disabled and grey. MidFrameLayoutContent enables it when IsModify is
            // true.
            btnFinifh = new Button
            {
                Width = Application.GetRealWidth(907),
                Height = Application.GetRealHeight(127),
                X = Application.GetRealWidth(86),
                Y = Application.GetRealHeight(760),
                Radius = (uint)Application.GetRealHeight(120)/2,
                TextID = R.MyInternationalizationString.Confrim,
                BackgroundColor = ZigbeeColor.Current.XMUnSelect,
                TextColor = ZigbeeColor.Current.XMWhite,
                TextSize = 16,
                IsBold = true,
                Enable = false
            };
            bottomFl.AddChidren(btnFinifh);
            // The handler awaits nothing. FinifhEventHandler starts its own background task and
            // returns at once.
            btnFinifh.MouseUpEventHandler += async (sender, e) =>
            {
                FinifhEventHandler(btnFinifh);
            };
        }

        /// <summary>
        /// Saves the current password and window in two stages. First it sends them to the lock and
        /// learns the lock's user slot from the programming notification. Then it stores the
        /// encrypted password with that slot on the server. It runs on a background task behind the
        /// loading indicator, and every exit, including return and exception, passes through
        /// finally, which redraws the card and hides the indicator.
        /// </summary>
        void FinifhEventHandler(Button btnFinifh)
        {
            Task.Run(async () => {
                Application.RunOnMainThread(() => { Shared.Common.CommonPage.Loading.Start(""); });
                try
                {
                    // Guard for an empty password. The return still runs finally, so the spinner
                    // is hidden and the card redrawn.
                    if (string.IsNullOrEmpty(doorLock.LocalTempPassword))
                    {
                        Application.RunOnMainThread(() =>
                        {
                            string content = Language.StringByID(R.MyInternationalizationString.SetTempPasswordTip1);
                            ShowMassage(ShowMsgType.Tip, content);
                        });
                        return;
                    }
                    // The seconds of both times come from the current clock, not from the stored
                    // second fields.
                    DateTime curDateTime = DateTime.Now;
                    // The start is moved one minute earlier, and that earlier value is what gets
                    // sent and saved. For the check below, a start of 10:30 becomes 10:29. An end
                    // of 10:30 or 10:29 is then not earlier and is accepted; an end of 10:28 is
                    // rejected with SetTempPasswordTip.
                    DateTime validDateTime = new DateTime(DoorLockCommonInfo.ValidDateYear, DoorLockCommonInfo.ValidDateMonth, DoorLockCommonInfo.ValidDateDay, DoorLockCommonInfo.ValidDateHour, DoorLockCommonInfo.ValidDateMinute, curDateTime.Second).AddMinutes(-1);
                    DateTime inValidDateTime = new DateTime(DoorLockCommonInfo.InValidDateYear, DoorLockCommonInfo.InValidDateMonth, DoorLockCommonInfo.InValidDateDay, DoorLockCommonInfo.InValidDateHour, DoorLockCommonInfo.InValidDateMinute, curDateTime.Second);
                    if (DateTime.Compare(inValidDateTime, validDateTime) < 0)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            string content = Language.StringByID(R.MyInternationalizationString.SetTempPasswordTip);
                            ShowMassage(ShowMsgType.Tip, content);
                        });
                        return;
                    }
                    string utcNow = DoorLockCommonInfo.GetUnixTimeStamp(validDateTime);
                    string utcLine = DoorLockCommonInfo.GetUnixTimeStamp(inValidDateTime);
                    // Gateway handler, replaced on each Confirm. Because DeviceId is cut from the
                    // topic itself, the equality test checks only the part after the first '/'.
                    action = (topic, data) => {
                        string DeviceId = topic.Split('/')[0];
                        JObject jObject = JObject.Parse(data);
                        if (jObject == null) { return; }
                        if (topic == $"{DeviceId}/DoorLock/DoorLockProgrammingEventNotificationCommand")
                        {
                            // The Data payload gives the user slot, the event source and the
                            // lock's local time. The slot is added to localDoorLockUserList only
                            // if it is not already there, so a repeated notification keeps the
                            // first entry.
                            ZigBee.Device.DoorLock.DoorLockProgrammingEventNotificationCommand doorLockDoorLockProgrammingEventNotificationCommand = JsonConvert.DeserializeObject<ZigBee.Device.DoorLock.DoorLockProgrammingEventNotificationCommand>(jObject["Data"].ToString());
                            doorLock.doorLockProgrammingEventNotificationCommand = doorLockDoorLockProgrammingEventNotificationCommand;
                            DoorLockCommonInfo.LocaDoorLockObj locaDoorLockObj = new DoorLockCommonInfo.LocaDoorLockObj();
                            locaDoorLockObj.UserID = doorLockDoorLockProgrammingEventNotificationCommand.UserID;
                            locaDoorLockObj.UnlockType = doorLockDoorLockProgrammingEventNotificationCommand.ProgramEventSoure;
                            DateTime dateTime = DoorLockCommonInfo.GetLocalTime(doorLockDoorLockProgrammingEventNotificationCommand.ZigbeeLocalTime);
                            locaDoorLockObj.EntryTime = dateTime;
                            if (!doorLock.localDoorLockUserList.ContainsKey(locaDoorLockObj.UserID))
                            {
                                doorLock.localDoorLockUserList.Add(doorLockDoorLockProgrammingEventNotificationCommand.UserID, locaDoorLockObj);
                            }
                            // Only user IDs above 245 are kept as the temporary password. Each
                            // such ID yields a TempPasswordObject with the password and the window
                            // just sent, and the code after the send reads that object.
                            if (doorLockDoorLockProgrammingEventNotificationCommand.UserID > 245)
                            {
                                ZigBee.Device.DoorLock.TempPasswordObject tempPasswordObject = new ZigBee.Device.DoorLock.TempPasswordObject();
                                tempPasswordObject.UserId = doorLockDoorLockProgrammingEventNotificationCommand.UserID;
                                tempPasswordObject.TempPassword = doorLock.LocalTempPassword;
                                tempPasswordObject.ValidTime = validDateTime;
                                tempPasswordObject.InValidTime = inValidDateTime;
                                doorLock.tempPasswordObject = tempPasswordObject;
                            }
                        }
                    };
                    // Subscribed before the command is sent, so a notification that arrives while
                    // the send is awaited still reaches the handler.
                    if (doorLock.Gateway != null)
                    {
                        doorLock.Gateway.GwResDataAction += action;
                    }
                    var tempPasswordAllData = await doorLock.TempPasswordAsync(doorLock.LocalTempPassword,validDateTime, inValidDateTime, "190605");
                    // A null reply or null responseData shows the gateway timeout tip. A non-zero
                    // status shows SetFailedXm. Status 0 continues to the server save.
                    if (tempPasswordAllData != null && tempPasswordAllData.responseData !=null)
                    {
                        if (tempPasswordAllData.responseData.status == 0)
                        {
                            // Blocks this background thread for one second before reading
                            // tempPasswordObject, which the gateway handler above sets. If it is
                            // null at that point, SetFailedXm is shown and nothing goes to the
                            // server.
                            System.Threading.Thread.Sleep(1000);
                            if (doorLock.tempPasswordObject != null)
                            {
                                ZigBee.Device.DoorLock.AddDoorLockTempPasswordData recipe = new ZigBee.Device.DoorLock.AddDoorLockTempPasswordData();
                                // Accounts whose AuthorityNo is not 1 send the main account's
                                // token and flag the request as made for another account. The
                                // clear and read requests apply the same rule.
                                if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                                {
                                    recipe.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                    recipe.IsOtherAccountCtrl = true;
                                }
                                string desKey = "DES_KEY_PLACEHOLDER";
                                // The password is stored on the server only in encrypted form.
                                // ReadTempPasswordData decrypts it with the same desKey.
                                string encryptdata = UserCenterLogic.EncryptPassword(desKey, doorLock.tempPasswordObject.TempPassword);
                                recipe.TempPwd = encryptdata;
                                if (doorLock.DeviceAddr != null)
                                {
                                    // The server-side lock id joins the device address and
                                    // endpoint with '_', so address AB12 with endpoint 1 gives
                                    // AB12_1. When the address is null the id stays unset.
                                    recipe.LocalDoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint.ToString();
                                }
                                recipe.ValidBeginTime = doorLock.tempPasswordObject.ValidTime;
                                recipe.ValidEndTime = doorLock.tempPasswordObject.InValidTime;
                                // The lock's slot number becomes the server's password id as a
                                // decimal string. ReadTempPasswordData turns it back into a number
                                // with int.Parse.
                                recipe.TempPwdId = doorLock.tempPasswordObject.UserId.ToString();
                                var tempPasswordResponsePack = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/AddDoorLockPwd", recipe);
                                // A null reply means the cloud did not answer. The lock already
                                // holds the password at this point, but IsModify stays true, so
                                // Confirm can be pressed again.
                                if (tempPasswordResponsePack == null)
                                {
                                    Application.RunOnMainThread(() =>
                                    {
                                        string content = Language.StringByID(R.MyInternationalizationString.CloudServerResponseOvertime);
                                        ShowMassage(ShowMsgType.Tip, content);
                                    });
                                    return;
                                }
                                if (tempPasswordResponsePack.StateCode != "Success")
                                {
                                    Application.RunOnMainThread(() =>
                                    {
                                        string content = Language.StringByID(R.MyInternationalizationString.SetFailedXm1);
                                        ShowMassage(ShowMsgType.Tip, content);
                                    });
                                    return;
                                }
                                // Success. IsModify false locks editing until the password is
                                // cleared, and the saved window is copied into the shared fields
                                // so the redraw in finally shows what was stored.
                                DoorLockCommonInfo.IsModify = false;
                                doorLock.LocalTempPassword = doorLock.tempPasswordObject.TempPassword;
                                TimeDateData(doorLock.tempPasswordObject.ValidTime, doorLock.tempPasswordObject.InValidTime);
                            }
                            else {
                                Application.RunOnMainThread(() =>
                                {
                                    string content = Language.StringByID(R.MyInternationalizationString.SetFailedXm);
                                    ShowMassage(ShowMsgType.Tip, content);
                                });
                            }
                        }
                        else
                        {
                            Application.RunOnMainThread(() =>
                            {
                                string content = Language.StringByID(R.MyInternationalizationString.SetFailedXm);
                                ShowMassage(ShowMsgType.Tip, content);
                            });
                        }
                    }
                    else
                    {
                        Application.RunOnMainThread(() =>
                        {
                            string content = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime);
                            ShowMassage(ShowMsgType.Tip, content);
                        });
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception inside the try ends the work here with no message. Only the
                    // finally redraw and spinner hide follow.
                    string ss = ex.Message;
                }
                finally
                {
                    // Redraw and spinner hide run on the main thread, whichever branch ended the
                    // task.
                    Application.RunOnMainThread(() => {
                        MidFrameLayoutContent();
                        Shared.Common.CommonPage.Loading.Hide();
                    });
                }
            });
        }
        /// <summary>
        /// Opens a small menu near the delete icon. A transparent full-screen layer closes it on a
        /// tap outside. A tap anywhere on the menu closes it and asks for confirmation; only the
        /// confirm button runs ClearEventHandler.
        /// </summary>
        void ClearDialog()
        {
            Dialog dialog = new Dialog();
            dialog.Show();
            FrameLayout fl1 = new FrameLayout
            {
                BackgroundColor = 0x00000000
            };
            dialog.AddChidren(fl1);
            fl1.MouseUpEventHandler += (sender11, e11) =>
            {
                dialog.Close();
            };
            FrameLayout dialogFrameLayout = new FrameLayout
            {
                X = Application.GetRealWidth(596),
                Y = Application.GetRealHeight(164),
                Height = Application.GetRealHeight(173),
                Width = Application.GetRealWidth(449),
                BackgroundImagePath = "DoorLock/DelBackground.png"
            };
            fl1.AddChidren(dialogFrameLayout);
            Button btnDel = new Button
            {
                Height = Application.GetRealHeight(81),
                Width = Application.GetRealWidth(81),
                X = Application.GetRealWidth(81),
                Y = Application.GetRealHeight(55),
                UnSelectedImagePath = "DoorLock/DelIcon.png"
            };
            dialogFrameLayout.AddChidren(btnDel);
            Button btnDelText = new Button
            {
                Height = Application.GetRealHeight(58),
                Width = Application.GetRealWidth(311),
                X = Application.GetRealWidth(173),
                Y = Application.GetRealHeight(69),
                TextAlignment = TextAlignment.CenterVertical,
                Text = Language.StringByID(R.MyInternationalizationString.ClearTempPassword),
                TextColor = ZigbeeColor.Current.XMTopTitleText,
                TextSize = 14,
                IsBold = true
            };
            dialogFrameLayout.AddChidren(btnDelText);
            // The same handler is bound to the menu frame, its icon and its text, so each of them
            // opens the same confirmation.
            EventHandler<MouseEventArgs> acticon = (sender2, e2) =>
            {
                dialog.Close();
                string content = Language.StringByID(R.MyInternationalizationString.SureToDeleteTempPassword);
                ShowMsgControl doorLockShowMsg = new ShowMsgControl(ShowMsgType.Confirm, content, Language.StringByID(R.MyInternationalizationString.DoorlockConfirm));
                doorLockShowMsg.Show();
                doorLockShowMsg.ConfirmClickEvent += () =>{
                    ClearEventHandler(btnDelText);
                };
            };
            dialogFrameLayout.MouseDownEventHandler += acticon;
            btnDel.MouseDownEventHandler += acticon;
            btnDelText.MouseDownEventHandler += acticon;
        }
        /// <summary>
        /// Deletes the password in two steps: remove the user slot from the lock, then delete the
        /// server record. On success it resets to the empty state with IsModify true so a new
        /// password can be generated. When tempPasswordObject is null nothing is sent, but the
        /// spinner still starts and finally still redraws and hides it.
        /// </summary>
        async void ClearEventHandler(Button btnDelText = null)
        {
            if (btnDelText == null)
            {
                btnDelText = new Button();
            }
            Application.RunOnMainThread(() => { Shared.Common.CommonPage.Loading.Start(""); });
            try
            {
                if (doorLock.tempPasswordObject != null) {
                    // The lock is told to delete the slot that was learned when the password was
                    // saved or loaded.
                    string pData = doorLock.SetUserAccessData(doorLock.tempPasswordObject.UserId, ZigBee.Device.DoorLock.AccessType.DelCurrentUser);
                    var accessControlResponseAllData = await doorLock.DefaultControlAsync(pData);
                    if (accessControlResponseAllData != null&& accessControlResponseAllData.defaultControlResponseData != null)
                    {
                        // Lock status 0 or 2 both let the server delete proceed. Any other status
                        // shows ClearFailedXm1 and leaves local state unchanged.
                        if (accessControlResponseAllData.defaultControlResponseData.status == 0 || accessControlResponseAllData.defaultControlResponseData.status == 2)
                        {
                            ZigBee.Device.DoorLock.DelDoorLockTempPasswordData delJson = new ZigBee.Device.DoorLock.DelDoorLockTempPasswordData();
                            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                            {
                                delJson.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                delJson.IsOtherAccountCtrl = true;
                            }
                            if (doorLock.DeviceAddr != null)
                            {
                                delJson.LocalDoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint.ToString();
                            }
                            var tempPasswordResponsePack = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/DelDoorLockPwd", delJson);
                            if (tempPasswordResponsePack != null)
                            {
                                if (tempPasswordResponsePack.StateCode == "Success")
                                {
                                    // Local state is reset only after both the lock and the server
                                    // have accepted the delete.
                                    doorLock.tempPasswordObject = null;
                                    doorLock.LocalTempPassword = "";
                                    // tempPasswordObject was nulled just above, so TimeDateData
                                    // skips the copy, ignores the two DateTime.Now values, and
                                    // only writes the empty markers.
                                    TimeDateData(DateTime.Now,DateTime.Now,true);
                                    DoorLockCommonInfo.InTempPasswordVisiable = false;
                                    DoorLockCommonInfo.IsModify = true;
                                }
                                else
                                {
                                    Application.RunOnMainThread(() =>
                                    {
                                        string content = Language.StringByID(R.MyInternationalizationString.ClearFailedXm1);
                                        ShowMassage(ShowMsgType.Tip, content);
                                    });
                                }
                            }
                            else
                            {
                                Application.RunOnMainThread(() =>
                                {
                                    string content = Language.StringByID(R.MyInternationalizationString.CloudServerResponseOvertime);
                                    ShowMassage(ShowMsgType.Tip, content);
                                });
                            }
                        }
                        else
                        {
                            Application.RunOnMainThread(() =>
                            {
                                string content = Language.StringByID(R.MyInternationalizationString.ClearFailedXm1);
                                ShowMassage(ShowMsgType.Tip, content);
                            });
                        }
                    }
                    else
                    {
                        string content = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime);
                        ShowMassage(ShowMsgType.Tip, content);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                Application.RunOnMainThread(() => {
                    MidFrameLayoutContent();
                    Shared.Common.CommonPage.Loading.Hide();
                });
            }
        }
        /// <summary>
        /// Loads the lock's temporary password from the cloud in the background. Each returned
        /// record is decrypted and made current, so with several records the last one wins. An
        /// empty list resets everything to the empty state with IsModify true. A null reply shows
        /// the cloud timeout tip and leaves the state as it was.
        /// </summary>
        void ReadTempPasswordData()
        {
            Task.Run(async () => {
                Application.RunOnMainThread(() => { Shared.Common.CommonPage.Loading.Start(""); });
                try
                {
                    ZigBee.Device.DoorLock.GetDoorLockTempPasswordData recipe = new ZigBee.Device.DoorLock.GetDoorLockTempPasswordData();
                    if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                    {
                        recipe.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                        recipe.IsOtherAccountCtrl = true;
                    }
                    if (doorLock.DeviceAddr != null)
                    {
                        recipe.LocalDoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint.ToString();
                    }
                    var tempPasswordResponsePack = await ZigBee.Device.DoorLock.GetDoorLockTempPasswordFromServer("DoorLock/GetDoorLockPwdPagger", recipe);
                    if (tempPasswordResponsePack != null)
                    {
                        if (tempPasswordResponsePack.PageData.Count != 0)
                        {
                            foreach (var item in tempPasswordResponsePack.PageData) {
                                ZigBee.Device.DoorLock.TempPasswordObject tempPassword = new ZigBee.Device.DoorLock.TempPasswordObject();
                                // int.Parse throws on a non-numeric id. The empty catch absorbs
                                // that, and finally still redraws.
                                tempPassword.UserId =int.Parse(item.TempPwdId);
                                tempPassword.ValidTime = item.ValidBeginTime ;
                                tempPassword.InValidTime = item.ValidEndTime;
                                string desKey = "DES_KEY_PLACEHOLDER";
                                string decryptData = UserCenterLogic.DecryptPassword(desKey, item.TempPwd);
                                doorLock.LocalTempPassword = tempPassword.TempPassword = decryptData;
                                doorLock.tempPasswordObject = tempPassword;
                                // The copy into the shared window takes effect because
                                // tempPasswordObject was assigned on the previous line.
                                TimeDateData(doorLock.tempPasswordObject.ValidTime, doorLock.tempPasswordObject.InValidTime);
                            }
                        }
                        else
                        {
                            // No stored password: clear the local copy and the window, hide the
                            // text and allow editing.
                            doorLock.tempPasswordObject = null;
                            doorLock.LocalTempPassword = "";
                            TimeDateData(DateTime.Now, DateTime.Now, true);
                            DoorLockCommonInfo.InTempPasswordVisiable = false;
                            DoorLockCommonInfo.IsModify = true;
                        }
                    }
                    else{
                        Application.RunOnMainThread(() =>
                        {
                            string content = Language.StringByID(R.MyInternationalizationString.CloudServerResponseOvertime);
                            ShowMassage(ShowMsgType.Tip, content);
                        });
                    }

                }
                catch
                {
                }
                finally
                {
                    Application.RunOnMainThread(() => {
                        MidFrameLayoutContent();
                        Shared.Common.CommonPage.Loading.Hide();
                    });
                }
            });
        }
        /// <summary>
        /// Writes a window into the DoorLockCommonInfo fields that TimeDisplay and
        /// FinifhEventHandler read. The copy happens only while doorLock.tempPasswordObject is set.
        /// isClearLocalTime is applied afterwards and wins, writing the empty markers. With a null
        /// object and isClearLocalTime false, nothing changes.
        /// </summary>
        void TimeDateData(DateTime validTimeDateTime,DateTime inValidTime, bool isClearLocalTime = false)
        {
            if(doorLock.tempPasswordObject != null) {
                DoorLockCommonInfo.ValidDateHour = validTimeDateTime.Hour;
                DoorLockCommonInfo.ValidDateMinute = validTimeDateTime.Minute;
                DoorLockCommonInfo.ValidDateSecond = validTimeDateTime.Second;
                DoorLockCommonInfo.ValidDateYear = validTimeDateTime.Year;
                DoorLockCommonInfo.ValidDateMonth = validTimeDateTime.Month;
                DoorLockCommonInfo.ValidDateDay = validTimeDateTime.Day;
                DoorLockCommonInfo.InValidDateHour = inValidTime.Hour;
                DoorLockCommonInfo.InValidDateMinute = inValidTime.Minute;
                DoorLockCommonInfo.InValidDateSecond = inValidTime.Second;
                DoorLockCommonInfo.InValidDateYear = inValidTime.Year;
                DoorLockCommonInfo.InValidDateMonth = inValidTime.Month;
                DoorLockCommonInfo.InValidDateDay = inValidTime.Day;
            }
            if (isClearLocalTime) {
                // 100 is no valid hour or minute, so TimeDisplay uses hour == 100 to show "--:--",
                // and month 0 to show the dashed date. Year and day 0 cannot build a DateTime, so
                // these fields must be filled before a save.
                DoorLockCommonInfo.ValidDateHour = 100;
                DoorLockCommonInfo.ValidDateMinute = 100;
                DoorLockCommonInfo.ValidDateSecond = 0;
                DoorLockCommonInfo.ValidDateYear = 0000;
                DoorLockCommonInfo.ValidDateMonth = 0;
                DoorLockCommonInfo.ValidDateDay = 0;
                DoorLockCommonInfo.InValidDateHour = 100;
                DoorLockCommonInfo.InValidDateMinute = 100;
                DoorLockCommonInfo.InValidDateSecond = 0;
                DoorLockCommonInfo.InValidDateYear = 0000;
                DoorLockCommonInfo.InValidDateMonth = 0;
                DoorLockCommonInfo.InValidDateDay = 0;
            }

        }
        /// <summary>
        /// Formats the shared window into the four labels. With isDefaultTime true it first sets
        /// the window to start now and end at the same hour and minute on the next calendar day.
        /// </summary>
        void TimeDisplay(Button validTime, Button validTimeDate, Button inValidTime, Button inValidTimeDate,bool isDefaultTime)
        {
            string validHour = "", validMinute = "";
            if (isDefaultTime)
            {
                DateTime dateTime = DateTime.Now;
                // The end takes the same hour, minute and second as the start; only its date is
                // advanced below.
                DoorLockCommonInfo.ValidDateHour = dateTime.Hour;
                DoorLockCommonInfo.ValidDateMinute = dateTime.Minute;
                DoorLockCommonInfo.ValidDateSecond = dateTime.Second;
                DoorLockCommonInfo.InValidDateHour = dateTime.Hour;
                DoorLockCommonInfo.InValidDateMinute = dateTime.Minute;
                DoorLockCommonInfo.InValidDateSecond = dateTime.Second;
                DoorLockCommonInfo.ValidDateYear = dateTime.Year;
                DoorLockCommonInfo.ValidDateMonth = dateTime.Month;
                DoorLockCommonInfo.ValidDateDay = dateTime.Day;
                // Next-day rollover, decided by comparing today's day with the day that
                // LastDayOfMonth returns. The last day of month 12 moves to month 1, day 1 of the
                // next year. The last day of any other month moves to day 1 of the next month, so
                // day 30 of month 4 gives month 5, day 1. Otherwise only the day is raised, so day
                // 15 gives day 16.
                DateTime datime1 = DoorLockCommonInfo.LastDayOfMonth(dateTime);
                if (DoorLockCommonInfo.ValidDateDay == datime1.Day)
                {
                    if (DoorLockCommonInfo.ValidDateMonth == 12)
                    {
                        DoorLockCommonInfo.InValidDateYear = dateTime.Year + 1;
                        DoorLockCommonInfo.InValidDateMonth = 1;
                        DoorLockCommonInfo.InValidDateDay = 1;
                    }
                    else
                    {
                        DoorLockCommonInfo.InValidDateYear = dateTime.Year;
                        DoorLockCommonInfo.InValidDateMonth = dateTime.Month + 1;
                        DoorLockCommonInfo.InValidDateDay = 1;
                    }
                }
                else {
                    DoorLockCommonInfo.InValidDateYear = dateTime.Year;
                    DoorLockCommonInfo.InValidDateMonth = dateTime.Month;
                    DoorLockCommonInfo.InValidDateDay = dateTime.Day+1;
                }
            }
            // Zero-pads to two digits: hour 9 and minute 5 give "09:05"; hour 14 and minute 30
            // give "14:30". The empty marker 100 formats as "100", but the hour == 100 test below
            // replaces the text with dashes.
            if (DoorLockCommonInfo.ValidDateHour < 10)
            {
                validHour = "0" + DoorLockCommonInfo.ValidDateHour.ToString();
            }
            else
            {
                validHour = DoorLockCommonInfo.ValidDateHour.ToString();
            }
            if (DoorLockCommonInfo.ValidDateMinute < 10)
            {
                validMinute = "0" + DoorLockCommonInfo.ValidDateMinute.ToString();
            }
            else
            {
                validMinute = DoorLockCommonInfo.ValidDateMinute.ToString();
            }
            if (DoorLockCommonInfo.ValidDateHour == 100)
            {
                validTime.Text = "--:--";
            }
            else
            {
                validTime.Text = validHour + ":" + validMinute;
            }
            // validHour and validMinute are reused here to hold the end time's digits.
            if (DoorLockCommonInfo.InValidDateHour < 10)
            {
                validHour = "0" + DoorLockCommonInfo.InValidDateHour.ToString();
            }
            else
            {
                validHour = DoorLockCommonInfo.InValidDateHour.ToString();
            }
            if (DoorLockCommonInfo.InValidDateMinute < 10)
            {
                validMinute = "0" + DoorLockCommonInfo.InValidDateMinute.ToString();
            }
            else
            {
                validMinute = DoorLockCommonInfo.InValidDateMinute.ToString();
            }
            if (DoorLockCommonInfo.InValidDateHour == 100)
            {
                inValidTime.Text = "--:--";
            }
            else
            {
                inValidTime.Text = validHour + ":" + validMinute;
            }
            // Date line: month 3 and day 7 give "3" plus the localized Month text, then "7" plus
            // the Day text. Month 0, the empty marker, gives dashes in place of both numbers.
            if (DoorLockCommonInfo.ValidDateMonth == 0)
            {
                validTimeDate.Text = "-" + Language.StringByID(R.MyInternationalizationString.Month) + "-"+ Language.StringByID(R.MyInternationalizationString.Day);
            }
            else {
                validTimeDate.Text = DoorLockCommonInfo.ValidDateMonth.ToString() + Language.StringByID(R.MyInternationalizationString.Month) + DoorLockCommonInfo.ValidDateDay.ToString() + Language.StringByID(R.MyInternationalizationString.Day);
            }

            if (DoorLockCommonInfo.InValidDateMonth == 0)
            {
                inValidTimeDate.Text = "-" + Language.StringByID(R.MyInternationalizationString.Month) + "-" + Language.StringByID(R.MyInternationalizationString.Day);
            }
            else
            {
                inValidTimeDate.Text = DoorLockCommonInfo.InValidDateMonth.ToString() + Language.StringByID(R.MyInternationalizationString.Month) + DoorLockCommonInfo.InValidDateDay.ToString() + Language.StringByID(R.MyInternationalizationString.Day);
            }
        }
    }
}
