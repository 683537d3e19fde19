/*
 * Shows the success screen after a door lock has enrolled a new unlock method, and on "complete"
 * records that enrolment in the cloud for the chosen member. Show builds the header and back
 * handling, then MidFrameLayoutContent places the icon and a headline for the entry type and calls
 * BottomFrameLayoutContent. That method adds the remark field, the member row and the complete
 * button. The lock-side user ID is read from the lock's
 * doorLockProgrammingEventNotificationCommand, both for the remark placeholders and for the
 * upload. After the upload succeeds and the cloud confirms it, the page closes, pages stacked on
 * HomePage are removed down to the UnLockMethod list, and that list is refreshed.
 */
using Shared.Common;
using Shared.Phone.UserView;
using Shared.R;
using System;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DoorLock
{
    public class EntryStatusPage : DoorLockCommonLayout
    {
        /// <summary>
        /// Lock that reported the enrolment. Its doorLockProgrammingEventNotificationCommand
        /// supplies the user ID and the event source, and its address and endpoint form the cloud
        /// lock ID.
        /// </summary>
        ZigBee.Device.DoorLock doorLock;
        /// <summary>
        /// Entry type that picks the texts: "password", "fingerprint", "faceID" and
        /// "calmFingerprint" have their own branches, and any other value, empty included, is
        /// treated as a proximity card.
        /// </summary>
        string currentType = string.Empty;
        /// <summary>
        /// Member the new unlock method is bound to. Its SubAccountDistributedMark is sent as the
        /// cloud account and later compared with the cloud record's ConnectedAccount.
        /// </summary>
        MemberInfoRes curAccountObj;
        FrameLayout bottomFrameLayout;

        public EntryStatusPage(ZigBee.Device.DoorLock doorLock, MemberInfoRes accountObj, string entryType)
        {
            this.doorLock = doorLock;
            this.curAccountObj = accountObj;
            this.currentType = entryType;
            this.BackgroundColor = ZigbeeColor.Current.GXCTopViewBackgroundColor;
        }

        /// <summary>
        /// Set-up order matters: TopFrameLayout comes before the back handlers that use btnBack and
        /// btnBackFrameLayout, and MidFrameLayout comes before MidFrameLayoutContent, which adds
        /// its views to midFrameLayout.
        /// </summary>
        public void Show()
        {
            TopFrameLayout(this, Language.StringByID(MyInternationalizationString.AddNewUnlockMethod));

            // One handler serves both the back arrow and its surrounding frame, so a tap on either
            // removes only this page.
            EventHandler<MouseEventArgs> backClick = (sender, e) =>
            {
                this.RemoveFromParent();
            };

            btnBack.MouseUpEventHandler += backClick;
            btnBackFrameLayout.MouseUpEventHandler += backClick;
            MidFrameLayout(this);
            MidFrameLayoutContent();
        }

        public void MidFrameLayoutContent()
        {
            Button EntryIcon = new Button()
            {
                X = Application.GetRealWidth(297),
                Y = Application.GetRealHeight(268),
                Height = Application.GetMinRealAverage(363),
                Width = Application.GetMinRealAverage(452),
                UnSelectedImagePath = "DoorLock/EntrySuccessIcon.png"
            };
            midFrameLayout.AddChidren(EntryIcon);

            Button EntryText = new Button()
            {
                X = Application.GetRealWidth(372),
                Y = Application.GetRealHeight(634),
                Height = Application.GetRealHeight(81),
                TextColor = ZigbeeColor.Current.XMBlack,
                Gravity = Gravity.CenterHorizontal,
                TextSize = 20,
                IsBold = true
            };
            midFrameLayout.AddChidren(EntryText);

            #region 内容
            // The same type string is checked again in BottomFrameLayoutContent, so adding a new
            // entry type needs a branch in both places.
            if (currentType == "password")
            {
                EntryText.Text = Language.StringByID(MyInternationalizationString.EntryPasswordSuccess);
            }
            else if (currentType == "fingerprint")
            {
                EntryText.Text = Language.StringByID(MyInternationalizationString.EntryFingerprintSuccess);
            }
            else if (currentType == "faceID")
            {
                EntryText.Text = Language.StringByID(MyInternationalizationString.EntryFaceIDSuccess);
            }
            else if (currentType == "calmFingerprint") {
                EntryText.Text = Language.StringByID(MyInternationalizationString.EntryCalmFingerprintSuccess);
            }
            else
            {
                // Fallback branch: any unknown type gets the proximity (card) success text.
                EntryText.Text = Language.StringByID(MyInternationalizationString.EntryProximitySuccess);
            }

            // The bottom panel is built last, at real Y 999, below the icon and headline.
            BottomFrameLayoutContent();
            #endregion
        }

        /// <summary>
        /// Lays out three stacked rows inside a white panel: the remark row, a divider at 208, the
        /// member row, and a second divider at 347. The complete button follows at 472, and its
        /// handler reads the remark field when pressed.
        /// </summary>
        public void BottomFrameLayoutContent()
        {
            //内容底部FrameLayout
            bottomFrameLayout = new FrameLayout()
            {
                Height = Application.GetRealHeight(737),
                Y = Application.GetRealHeight(999),
                BackgroundColor = ZigbeeColor.Current.XMWhite
            };
            midFrameLayout.AddChidren(bottomFrameLayout);

            //密码说明FrameLayout
            FrameLayout btnPasswordRemarkFra = new FrameLayout()
            {
                Width = Application.GetRealWidth(965),
                Height = Application.GetRealHeight(127),
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(81)
            };
            bottomFrameLayout.AddChidren(btnPasswordRemarkFra);

            //密码说明按钮
            Button btnPasswordRemarkBtn = new Button()
            {
                Width = Application.GetRealWidth(222),
                Height = Application.GetRealHeight(58),
                Y = Application.GetRealHeight(35),
                TextColor = ZigbeeColor.Current.XMBlack,
                TextAlignment = TextAlignment.Left,
                TextSize = 14
            };
            btnPasswordRemarkFra.AddChidren(btnPasswordRemarkBtn);

            // Editable remark. Whatever the user types becomes UserIdRemarks on upload; if it is
            // left empty, the placeholder set below is sent instead.
            var btnPasswordRemarkContent = new EditText()
            {
                Width = Application.GetRealWidth(743),
                Height = Application.GetRealHeight(58),
                X = Application.GetRealWidth(223),
                Y = Application.GetRealHeight(35),
                TextAlignment = TextAlignment.Left,
                TextSize = 14,
                PlaceholderTextColor = ZigbeeColor.Current.XMGray3,
                TextColor = ZigbeeColor.Current.XMBlack

            };
            btnPasswordRemarkFra.AddChidren(btnPasswordRemarkContent);

            var btnMatchPersonLine = new FrameLayout()
            {
                Width = Application.GetRealWidth(965),
                Height = 1,
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(208),
                BackgroundColor = ZigbeeColor.Current.XMRowLine
            };
            bottomFrameLayout.AddChidren(btnMatchPersonLine);

            //匹配人FrameLayout
            FrameLayout btnMatchPersonFra = new FrameLayout()
            {
                Width = Application.GetRealWidth(965),
                Height = Application.GetRealHeight(127),
                X = Application.GetRealWidth(58),
                Y = btnMatchPersonLine.Bottom + Application.GetRealHeight(2)
            };
            bottomFrameLayout.AddChidren(btnMatchPersonFra);

            //匹配人按钮
            Button btnMatchPersonBtn = new Button()
            {
                Width = Application.GetRealWidth(222),
                Height = Application.GetRealHeight(58),
                Y = Application.GetRealHeight(35),
                Text = Language.StringByID(MyInternationalizationString.MatchPerson) + ":",
                TextColor = ZigbeeColor.Current.XMBlack,
                TextAlignment = TextAlignment.Left,
                TextSize = 14
            };
            btnMatchPersonFra.AddChidren(btnMatchPersonBtn);

            //匹配人按钮
            Button btnMatchPersonContent = new Button()
            {
                Width = Application.GetRealWidth(743),
                Height = Application.GetRealHeight(58),
                X = Application.GetRealWidth(223),
                Y = Application.GetRealHeight(35),
                TextColor = ZigbeeColor.Current.XMGray3,
                TextAlignment = TextAlignment.Left,
                TextSize = 14,

            };
            btnMatchPersonFra.AddChidren(btnMatchPersonContent);

            FrameLayout endRowLine = new FrameLayout()
            {
                Width = Application.GetRealWidth(965),
                Height = 1,
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(347),
                BackgroundColor = ZigbeeColor.Current.XMRowLine
            };
            bottomFrameLayout.AddChidren(endRowLine);

            Button completeBtn = new Button()
            {
                X = Application.GetRealWidth(86),
                Y = Application.GetRealHeight(472),
                Height = Application.GetRealHeight(127),
                Width = Application.GetRealWidth(907),
                Text = Language.StringByID(MyInternationalizationString.DoorLockComplete),
                TextColor = ZigbeeColor.Current.XMWhite,
                Gravity = Gravity.CenterHorizontal,
                BackgroundColor = ZigbeeColor.Current.XMBlack,
                Radius = (uint)Application.GetRealHeight(63),
                TextSize = 16,
                IsBold = true
            };
            bottomFrameLayout.AddChidren(completeBtn);

            // The label and the content together always cover 965, the row width. Default case:
            // label 222 plus content 743 at X 223. faceID: 297 plus 668 at X 298. calmFingerprint:
            // 247 plus 718 at X 248. The longer labels take width from the content.
            if (currentType == "password")
            {
                btnPasswordRemarkBtn.Text = Language.StringByID(MyInternationalizationString.PasswordRemark);
                // Placeholder is the method name, then "ID", then the lock user ID; for example,
                // user ID 5 gives the password label followed by "ID5".
                btnPasswordRemarkContent.PlaceholderText = Language.StringByID(MyInternationalizationString.Password) + "ID" + doorLock.doorLockProgrammingEventNotificationCommand.UserID;

            }
            else if (currentType == "fingerprint")
            {
                btnPasswordRemarkBtn.Text = Language.StringByID(MyInternationalizationString.FingerprintRemark);
                btnPasswordRemarkContent.PlaceholderText = Language.StringByID(MyInternationalizationString.Fingerprint) + "ID" + doorLock.doorLockProgrammingEventNotificationCommand.UserID;
            }
            else if (currentType == "faceID")
            {
                btnPasswordRemarkBtn.Width = Application.GetRealWidth(297);
                btnPasswordRemarkContent.Width = Application.GetRealWidth(668);
                btnPasswordRemarkContent.X = Application.GetRealWidth(298);
                btnPasswordRemarkBtn.Text = Language.StringByID(MyInternationalizationString.FaceIDRemark);
                btnPasswordRemarkContent.PlaceholderText = Language.StringByID(MyInternationalizationString.FaceIDMark) + "ID" + doorLock.doorLockProgrammingEventNotificationCommand.UserID;
            }
            else if (currentType == "calmFingerprint") {
                btnPasswordRemarkBtn.Width = Application.GetRealWidth(247);
                btnPasswordRemarkContent.Width = Application.GetRealWidth(718);
                btnPasswordRemarkContent.X = Application.GetRealWidth(248);
                btnPasswordRemarkBtn.Text = Language.StringByID(MyInternationalizationString.CalmFingerprintRemark);
                btnPasswordRemarkContent.PlaceholderText = Language.StringByID(MyInternationalizationString.CalmFingerprintMark) + "ID" + doorLock.doorLockProgrammingEventNotificationCommand.UserID;
            }
            else
            {
                btnPasswordRemarkBtn.Text = Language.StringByID(MyInternationalizationString.ProximityRemark);
                btnPasswordRemarkContent.PlaceholderText = Language.StringByID(MyInternationalizationString.IcCard) + "ID" + doorLock.doorLockProgrammingEventNotificationCommand.UserID;
            }

            // Shows the member's UserName when it is non-empty, otherwise the Account.
            if (!string.IsNullOrEmpty(curAccountObj.UserName))
            {
                btnMatchPersonContent.Text = curAccountObj.UserName;
            }
            else
            {
                btnMatchPersonContent.Text = curAccountObj.Account;
            }

            #region 完成按钮
            //完成按钮            
            completeBtn.MouseDownEventHandler += async (sender, e) =>
            {
                // The button is disabled first so repeated taps cannot start a second upload while
                // this one is running.
                completeBtn.Enable = false;
                if (doorLock.doorLockProgrammingEventNotificationCommand == null) return;

                ZigBee.Device.DoorLock.AddDoorLockData addDoorLockData = new ZigBee.Device.DoorLock.AddDoorLockData();

                // When the current user's AuthorityNo is anything other than 1, the request
                // carries the main account's connection token and is marked as made on another
                // account's behalf.
                if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                {
                    addDoorLockData.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                    addDoorLockData.IsOtherAccountCtrl = true;
                }
                #region 账户的分布式标识
                addDoorLockData.CloudAccountId = curAccountObj.SubAccountDistributedMark;
                if (doorLock.DeviceAddr != null)
                {
                    // Cloud lock ID is the device address, then "_", then the endpoint; for
                    // example, address "A1" with endpoint 200 gives "A1_200". It is left unset
                    // when DeviceAddr is null.
                    addDoorLockData.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint.ToString();
                }
                #endregion

                // Unlock mode and local user ID both come from the same programming event that the
                // placeholders used, so the cloud record matches the ID shown on screen.
                addDoorLockData.OpenLockMode = doorLock.doorLockProgrammingEventNotificationCommand.ProgramEventSoure;
                addDoorLockData.DoorLockLocalUserId = doorLock.doorLockProgrammingEventNotificationCommand.UserID.ToString();

                #region 门锁的时间格式
                addDoorLockData.EntryTime = DateTime.Now;
                #endregion

                // Falls back to the placeholder, such as the label plus "ID5", so a non-empty
                // remark is always sent.
                if (!string.IsNullOrEmpty(btnPasswordRemarkContent.Text))
                {
                    addDoorLockData.UserIdRemarks = btnPasswordRemarkContent.Text;
                }
                else
                {
                    addDoorLockData.UserIdRemarks = btnPasswordRemarkContent.PlaceholderText;
                }
                try
                {

                    // The loading indicator is started on the main thread because this handler
                    // continues after awaits; the finally block hides it on every path out of the
                    // try.
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Start("Loading...");


                    });
                    // Outcomes: a null response or a thrown exception shows the timeout tip, and a
                    // StateCode other than "Success" shows the add-failed tip. Each of these
                    // re-enables the button.
                    var responsePack = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/AddDoorLock", addDoorLockData);
                        if (responsePack != null)
                        {
                            if (responsePack.StateCode == "Success")
                            {
                                // After a successful add, the cloud list is read back only when
                                // the lock's local user list already holds this user ID. The page
                                // closes only when the cloud entry for the ID names this member as
                                // ConnectedAccount.
                                if (doorLock.localDoorLockUserList.ContainsKey(doorLock.doorLockProgrammingEventNotificationCommand.UserID))
                                {
                                    //获取门锁用户，确定是否有对应的设备权限信息
                                    var doorLockUserList = await DoorLockCommonInfo.GetCloudLocalDoorLocklist(doorLock, curAccountObj.SubAccountDistributedMark);

                                    if (doorLockUserList != null)

                                    {
                                        if (doorLockUserList.ContainsKey(doorLock.doorLockProgrammingEventNotificationCommand.UserID))
                                        {
                                            var addedUser = doorLockUserList[doorLock.doorLockProgrammingEventNotificationCommand.UserID];
                                            // The null-conditional means a missing entry value
                                            // compares as null and takes the timeout-tip branch
                                            // rather than throwing.
                                            if (addedUser?.ConnectedAccount == curAccountObj.SubAccountDistributedMark)
                                            {
                                                completeBtn.Enable = true;

                                                // This page is removed first, and then the HomePage
                                                // stack is walked from the top child down. Walking
                                                // downward keeps the lower indices valid while
                                                // children above are removed.
                                                this.RemoveFromParent();
                                                //数据处理完成后再刷新

                                                #region 
                                                for (int i = HomePage.Instance.ChildrenCount - 1; i >= 0; i--)
                                                {
                                                    var child = HomePage.Instance.GetChildren(i);
                                                    if (child is UnLockMethod)
                                                    {
                                                        // Clears the lock's current display method before
                                                        // RefreshList(-1), and break stops the walk so the
                                                        // UnLockMethod page and everything below it stay in
                                                        // place.
                                                        doorLock.currentUserDisplayMethod = "";
                                                        ((UnLockMethod)child).RefreshList(-1);

                                                        break;
                                                    }
                                                    else
                                                    {
                                                        child.RemoveFromParent();
                                                    }
                                                }
                                                #endregion

                                            }
                                            else
                                            {
                                                completeBtn.Enable = true;
                                                // The tip is anchored to the remark field and closes
                                                // after CloseTime 1. The same form is used for every
                                                // failure message on this page.
                                                new Tip()
                                                {
                                                    MaxWidth = 150,
                                                    Text = Language.StringByID(MyInternationalizationString.CloudServerResponseOvertime),
                                                    Direction = AMPopTipDirection.Down,
                                                    CloseTime = 1
                                                }.Show(btnPasswordRemarkContent);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        completeBtn.Enable = true;
                                        new Tip()
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(MyInternationalizationString.CloudServerResponseOvertime),
                                            Direction = AMPopTipDirection.Down,
                                            CloseTime = 1
                                        }.Show(btnPasswordRemarkContent);
                                    }
                                }
                            }
                            else
                            {
                                completeBtn.Enable = true;
                                new Tip()
                                {
                                    MaxWidth = 150,
                                    Text =  Language.StringByID(MyInternationalizationString.AddFailed),
                                    Direction = AMPopTipDirection.Down,
                                    CloseTime = 1
                                }.Show(btnPasswordRemarkContent);
                            }
                        }
                        else
                        {
                            completeBtn.Enable = true;
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text =  Language.StringByID(MyInternationalizationString.CloudServerResponseOvertime),
                                Direction = AMPopTipDirection.Down,
                                CloseTime = 1
                            }.Show(btnPasswordRemarkContent);
                        }
                    
                }
                catch (Exception err)
                {
                    // Any exception from the upload or the read-back ends here with the timeout
                    // tip and the button re-enabled, and the finally block still hides the loading
                    // indicator.
                    completeBtn.Enable = true;
                    new Tip()
                    {
                        MaxWidth = 150,
                        Text = Language.StringByID(MyInternationalizationString.CloudServerResponseOvertime),
                        Direction = AMPopTipDirection.Down,
                        CloseTime = 1
                    }.Show(btnPasswordRemarkContent);
                }
                finally
                {
                    CommonPage.Loading.Hide();
                }
            };
            #endregion
        }
    }
}
