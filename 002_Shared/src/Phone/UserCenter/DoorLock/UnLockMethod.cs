/*
 * Shows the unlock credentials that a door lock holds for one member account, and lets the user
 * add, rename and delete them. Show builds the title bar and the middle area, then either reloads
 * the lock's user list in the background or draws the cached list at once. RefreshList rebuilds
 * the whole middle area from doorLock.localDoorLockUserList, keeping only entries whose
 * ConnectedAccount equals the account's SubAccountDistributedMark, optionally narrowed to one
 * unlock type. Deleting a row asks the gateway first and the cloud service second, and keeps
 * isSecondDel and secondDelUserId across rows so that a cloud timeout can be retried. Renaming
 * goes only to the cloud service and then replaces the local entry. Show turns HomePage scrolling
 * off and RemoveFromParent turns it back on.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Text;
using ZigBee.Device;
using Newtonsoft.Json;
using Org.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using Shared.R;
using ZigBee.Common;
using Newtonsoft.Json.Linq;
using Android.Bluetooth;
using Shared.Phone.UserView;

namespace Shared.Phone.UserCenter.DoorLock
{
    public class UnLockMethod : DoorLockCommonLayout, IStatus
    {
        /// <summary>
        /// Lock whose users are listed; its localDoorLockUserList, failure flags and display-method
        /// text are read and changed by this page.
        /// </summary>
        private ZigBee.Device.DoorLock doorLock;
        /// <summary>
        /// Pull-to-refresh list that holds the credential rows. MidFrameLayoutContent creates a new
        /// one each time it runs, so it must run before BlankPicUI and before rows are added.
        /// </summary>
        private VerticalListRefreshControl bodyView;
        private Button currentMethod;
        /// <summary>
        /// Member account being viewed. Its SubAccountDistributedMark selects which lock users are
        /// shown and indexes the lock's per-account flags.
        /// </summary>
        private MemberInfoRes curAccountObj;
        /// <summary>
        /// Placeholder picture and its two captions (btnPicTip, btnPicTip1), shown only when this
        /// account has no lock users at all.
        /// </summary>
        private Button entryStatusPic;
        private Button btnPicTip;
        private Button btnPicTip1;
        /// <summary>
        /// Shared by every row on this page. It is set when the cloud service gave no answer after
        /// the gateway accepted a delete. The next delete of that same credential then retries the
        /// cloud delete even if the gateway no longer reports success.
        /// </summary>
        bool isSecondDel=false;
        /// <summary>
        /// UserID of the credential whose cloud delete timed out; read only together with
        /// isSecondDel, and -1 until the first timeout.
        /// </summary>
        private int secondDelUserId = -1;
        /// <summary>
        /// Container for the placeholder widgets; RefreshList sets its height to zero when there
        /// are rows, so it takes up no space in the list.
        /// </summary>
        private FrameLayout blankFrameLayout;
        
        public void DeviceInfoChange(ZigBee.Device.CommonDevice tempDevice, string typeTag)
        {
            if(typeTag == "DoorLockProgrammingEventNotificationCommand")
            {
                if (tempDevice != null && tempDevice != null && tempDevice.DeviceEpoint == this.doorLock.DeviceEpoint && tempDevice.DeviceAddr == this.doorLock.DeviceAddr)
                {
                    var dDoorLock = tempDevice as ZigBee.Device.DoorLock;
                    var doorLockProgrammingEventNotificationCommand = dDoorLock.doorLockProgrammingEventNotificationCommand;
                }
            }
        }

        /// <summary>
        /// Only stores the lock and account and sets the background. No child views exist until
        /// Show runs, so callers add the page to its parent and then call Show.
        /// </summary>
        public UnLockMethod(ZigBee.Device.DoorLock doorLock,MemberInfoRes accountObj)
        {
            this.doorLock = doorLock;
            this.curAccountObj = accountObj;
            this.BackgroundColor = ZigbeeColor.Current.GXCTopViewBackgroundColor;
        }
        /// <summary>
        /// Reloads every lock user from the lock on a thread-pool task and then redraws the list on
        /// the main thread. The finally block runs after success, after the failure tip and after a
        /// swallowed exception alike, so the loading spinner and the pull-down header are always
        /// closed.
        /// </summary>
        private void ReadDoorLockUserInfo()
        {
            Task.Run(async () =>
            {
                try
                {
                    // This call fills the lock's own user data; RefreshList later reads
                    // doorLock.localDoorLockUserList, not this local variable.
                    var localDoorLockUserList = await DoorLockCommonInfo.GetDoorLockAllAcountUserlist(doorLock);
                    // The failure flag is kept per account mark, so a read that failed for another
                    // account does not show the timeout tip here.
                    if (doorLock.IsFailedToGetDoorLockInfo[curAccountObj.SubAccountDistributedMark])
                    {
                        // Tip is a view, so it has to be created on the main thread and not on the
                        // worker task.
                        Application.RunOnMainThread(() =>
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(MyInternationalizationString.GwResponseOvertime),
                                Direction = AMPopTipDirection.Down,
                                CloseTime = 1
                            }.Show(CommonPage.Instance);

                        });

                    }
                }
                catch
                {
                    //错误信息处理
                }
                finally
                {
                    Application.RunOnMainThread(() =>
                    {
                        // The handler is added before TypeRefresh runs, so any raise of
                        // UndateUnlockMethodAction during that call already reaches RefreshList
                        // with the chosen unlock type.
                        UndateUnlockMethodAction += (obj) =>
                        {
                            RefreshList(obj);
                        };
                        TypeRefresh(doorLock);
                        Shared.Common.CommonPage.Loading.Hide();
                        bodyView.EndHeaderRefreshing();
                    });
                }
            });
        }
        

        /// <summary>
        /// Builds the page and fills the list. Setting currentUserDisplayMethod to an empty string
        /// makes the header fall through to the All Methods label, and the matching RefreshList()
        /// call with its default of -1 shows every type.
        /// </summary>
        public void Show()
        {
            // Turned back on in RemoveFromParent; while this page is open the home pager cannot be
            // swiped.
            HomePage.Instance.ScrollEnabled = false;
            doorLock.currentUserDisplayMethod = "";
            TopFrameLayout(this, Language.StringByID(R.MyInternationalizationString.LockMethod));
            this.btnTitleLine.Visible = false;
            // Back arrow and its surrounding frame share one handler, so a tap on either closes
            // the page through the override below.
            EventHandler<MouseEventArgs> onMouseUpHandle = delegate
            {
                this.RemoveFromParent();
            };
            btnBack.MouseUpEventHandler += onMouseUpHandle;
            btnBackFrameLayout.MouseUpEventHandler += onMouseUpHandle;
            MidFrameLayout(this);
            FrameLayout rightViewFrameLayout = new FrameLayout();
            rightViewFrameLayout.X = Application.GetRealWidth(837);
            rightViewFrameLayout.Height = Application.GetRealHeight(72);
            rightViewFrameLayout.Width = Application.GetRealWidth(72);
            titleFrameLayout.AddChidren(rightViewFrameLayout);
            var addUnLockBtn = new Button()
            {
                Height = Application.GetRealHeight(69),
                Width = Application.GetRealWidth(69),
                UnSelectedImagePath = "DoorLock/AddIcon.png"
            };
            rightViewFrameLayout.AddChidren(addUnLockBtn);

            // Only AuthorityNo 1 gets a usable add button. For AuthorityNo 2 the frame keeps its
            // 72 width but the button has zero width; for AuthorityNo 3 the frame itself is zeroed
            // further down.
            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
            {
                addUnLockBtn.Width = 0;
            }
            addUnLockBtn.MouseDownEventHandler += delegate
            {
                // A frozen account cannot add credentials; the tip is shown and the add page is
                // not opened.
                if (doorLock.IsFreezeAccount[curAccountObj.SubAccountDistributedMark])
                {
                    new Tip()
                    {
                        MaxWidth = 150,
                        Text = Language.StringByID(MyInternationalizationString.AccountIsFreezed),
                        Direction = AMPopTipDirection.Down,
                        CloseTime = 1
                    }.Show(CommonPage.Instance);
                    return;
                }
                // The add page is added to HomePage and PageIndex is moved forward before Show,
                // the same order this page expects from its own caller.
                AddUnLockMethod addEntryMethod = new AddUnLockMethod(doorLock,curAccountObj);
                HomePage.Instance.AddChidren(addEntryMethod);
                HomePage.Instance.PageIndex += 1;
                addEntryMethod.Show();
            };
            if (UserCenterResourse.UserInfo.AuthorityNo == 3)
            {
                rightViewFrameLayout.Width = 0;
            }
            else
            {
                rightViewFrameLayout.Width = Application.GetRealWidth(72);
            }
            // Builds the header, bodyView and placeholder first, because both branches below use
            // bodyView.
            MidFrameLayoutContent();
            // If the last read for this account failed, the list is read again from the lock
            // behind a spinner; otherwise the cached list is drawn straight away.
            if (doorLock.IsFailedToGetDoorLockInfo[curAccountObj.SubAccountDistributedMark])
            {
                Shared.Common.CommonPage.Loading.Start("Loading...");
                ReadDoorLockUserInfo();
            }
            else
            {
                RefreshList();
            }
        }

        /// <summary>
        /// Rebuilds the filter header, the divider line and a fresh bodyView with its placeholder
        /// inside midFrameLayout. RefreshList calls it after clearing midFrameLayout, so every
        /// redraw replaces these objects and fields such as bodyView and entryStatusPic then point
        /// to the new ones.
        /// </summary>
        private void MidFrameLayoutContent()
        {
            var typeFrameLayout = new FrameLayout()
            { 
                Height = Application.GetRealHeight(115),
                BackgroundColor = ZigbeeColor.Current.XMTopFrameLayout
            };
            midFrameLayout.AddChidren(typeFrameLayout);
            var typeText = new Button()
            {
                Height = Application.GetRealHeight(49),
                Width = Application.GetRealWidth(241),
                Y = Application.GetRealHeight(35),
                X = Application.GetRealWidth(712),
                TextAlignment = TextAlignment.CenterRight,
                TextColor = ZigbeeColor.Current.XMBlack,
                TextSize = 12,
                IsBold=true
            };
            typeFrameLayout.AddChidren(typeText);

            //全部用户的模式
            if(doorLock.currentUserDisplayMethod  == Language.StringByID(MyInternationalizationString.AllMethod))
            {
                typeText.Text = Language. StringByID(MyInternationalizationString.AllMethod);
            }
            else if(doorLock.currentUserDisplayMethod  == Language.StringByID(MyInternationalizationString.PasswordUnlock))
            {
                typeText.Text = Language. StringByID(MyInternationalizationString.PasswordUnlock);
            }
            else if(doorLock.currentUserDisplayMethod  == Language.StringByID(MyInternationalizationString.FingerprintUnlock))
            {
                typeText.Text = Language. StringByID(MyInternationalizationString.FingerprintUnlock);
            }
            else if(doorLock.currentUserDisplayMethod  == Language.StringByID(MyInternationalizationString.ProximithCardUnlock))
            {
                typeText.Text = Language. StringByID(MyInternationalizationString.ProximithCardUnlock);
            }
            else if(doorLock.currentUserDisplayMethod  == Language.StringByID(MyInternationalizationString.FaceIDUnlock))
            {
                typeText.Text = Language. StringByID(MyInternationalizationString.FaceIDUnlock);
            }
            else if(doorLock.currentUserDisplayMethod  == Language.StringByID(MyInternationalizationString.CalmFingerprintUnlock))
            {
                typeText.Text = Language. StringByID(MyInternationalizationString.CalmFingerprintUnlock);
            }
            else
            {
                typeText.Text = Language.StringByID(MyInternationalizationString.AllMethod);
            }

            var sideslipButton = new Button()
            {
                X = Application.GetRealWidth(953),
                Y = Application.GetRealHeight(20),
                Height = Application.GetRealHeight(69),
                Width = Application.GetRealWidth(69),
                UnSelectedImagePath = "DoorLock/UnLockSideslipIcon.png",
                SelectedImagePath = "DoorLock/UnLockSideslipIcon.png"
            };
            typeFrameLayout.AddChidren(sideslipButton);
            // Tapping the header text or the side icon opens the side menu for choosing an unlock
            // type and subscribes RefreshList, so the chosen type can narrow the list.
            EventHandler<MouseEventArgs> jumpToRequireVerificationOrInputPasswordHandle = delegate
            {

                SideslipFramelayout(doorLock);
                UndateUnlockMethodAction += (obj)=>{
                    RefreshList(obj);
                };
            };
            sideslipButton.MouseUpEventHandler += jumpToRequireVerificationOrInputPasswordHandle;
            typeText.MouseUpEventHandler += jumpToRequireVerificationOrInputPasswordHandle;

            var view = new Button()
            {
                Y = typeFrameLayout.Bottom,
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.XMTitleLine
            };
            midFrameLayout.AddChidren(view);
            //底部内容
            bodyView = new VerticalListRefreshControl(29)
            {
                Y = view.Bottom,
                Height = Application.GetRealHeight(1621)
            };
            midFrameLayout.AddChidren(bodyView);

            // Pulling the list down starts the header animation and reads the lock again;
            // ReadDoorLockUserInfo ends the animation in its finally block.
            bodyView.BeginHeaderRefreshingAction += () =>
            {
                bodyView.BeginHeaderRefreshing();
                ReadDoorLockUserInfo();
            };
            BlankPicUI();
        }
        /// <summary>
        /// Creates the empty-list picture and its two captions inside blankFrameLayout as the first
        /// child of bodyView. RefreshList shows or collapses them depending on whether this account
        /// has any users.
        /// </summary>
        private void BlankPicUI()
        {
            blankFrameLayout = new FrameLayout();
            bodyView.AddChidren(blankFrameLayout);
            entryStatusPic = new Button()
            {
                X = Application.GetRealWidth(164),
                Y = Application.GetRealHeight(377),
                Height = Application.GetRealHeight(435),
                Width = Application.GetRealHeight(757),
                Visible =  false,
                UnSelectedImagePath = "DoorLock/UnLockBlankPic.png",
                Gravity = Gravity.Center,
            };
            blankFrameLayout.AddChidren(entryStatusPic);
            btnPicTip = new Button()
            {
                X = Application.GetRealWidth(397),
                Text = Language.StringByID(MyInternationalizationString.NoPasswordInformation),
                TextColor = ZigbeeColor.Current.XMGray3,
                Gravity = Gravity.Center,
                Visible =  false,
                Y = Application.GetRealHeight(844),
                TextSize = 12
            };
            blankFrameLayout.AddChidren(btnPicTip);
            btnPicTip1 = new Button()
            {
                X = Application.GetRealWidth(397),
                Y = Application.GetRealHeight(893),
                Text = Language.StringByID(MyInternationalizationString.NoPasswordInformation1),
                TextColor = ZigbeeColor.Current.XMGray3,
                Gravity = Gravity.Center,
                Visible =  true,
                TextSize = 12
            };
            blankFrameLayout.AddChidren(btnPicTip1);
            // The second caption gets zero width for any AuthorityNo other than 1, matching the
            // hidden add button.
            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
            {
                btnPicTip1.Width = 0;
            }
        }
        /// <summary>
        /// Redraws the list for the current account. unlockMethod -1 (the default) shows every
        /// credential; 0, 3, 13, 14 or 15 shows only entries with that UnlockType; any other value
        /// is handled like -1. Each row gets an editable name, a delete action and a rename action.
        /// </summary>
        public void RefreshList(int unlockMethod=-1)
        {
            bodyView.RemoveAll();
            midFrameLayout.RemoveAll();
            MidFrameLayoutContent();
            // Entries are keyed by UserID. Two entries for this account with the same UserID would
            // make Add throw, which ends the redraw.
            Dictionary<int, DoorLockCommonInfo.LocaDoorLockObj> keysList = new Dictionary<int, DoorLockCommonInfo.LocaDoorLockObj>();
            foreach (var key in doorLock.localDoorLockUserList.Keys)
            {
                var value = doorLock.localDoorLockUserList[key];
                // Entries with no ConnectedAccount and entries tied to other accounts are skipped.
                if (!string.IsNullOrEmpty(value.ConnectedAccount)
                    && value.ConnectedAccount == curAccountObj.SubAccountDistributedMark)
                {
                    keysList.Add(value.UserID, value);
                }
            }
            // The blank check counts every user of this account before any type filter is applied.
            if (keysList.Count == 0)
            {
                entryStatusPic.Visible = true;
                btnPicTip.Visible = true;
                btnPicTip1.Visible = true;
                blankFrameLayout.Visible = true;
                entryStatusPic.Height = Application.GetRealHeight(435);
                entryStatusPic.Width = Application.GetRealHeight(757);
                btnPicTip.Height = Application.GetRealHeight(49);
                btnPicTip1.Height = Application.GetRealHeight(49);
                blankFrameLayout.Height = bodyView.Height;
            }
            else
            {
                entryStatusPic.Visible = false;
                btnPicTip.Visible = false;
                btnPicTip1.Visible = false;
                blankFrameLayout.Visible = false;
                // When rows exist the placeholder widgets are shrunk to zero size as well as
                // hidden, so they take up no height at the top of the list.
                entryStatusPic.Height = Application.GetRealHeight(0);
                entryStatusPic.Width = Application.GetRealHeight(0);
                btnPicTip.Height = Application.GetRealHeight(0);
                btnPicTip1.Height = Application.GetRealHeight(0);
                blankFrameLayout.Height = Application.GetRealHeight(0);
            }
            // Counts only the rows that are really added; rows skipped by the filter do not
            // advance it.
            int i =0;
            foreach (int curUserId in keysList.Keys)
            {
                DoorLockCommonInfo.LocaDoorLockObj curDoorLockUser = keysList[curUserId];
                // Example: with unlockMethod 13 and users of type 0 and 13, the type-0 user hits
                // continue and only the type-13 row is drawn; with -1 both reach default and both
                // are drawn.
                switch (unlockMethod)
                {
                    case 0:
                        if (curDoorLockUser.UnlockType != unlockMethod)
                        {
                            continue;
                        }
                        break;

                    case 3:
                        if (curDoorLockUser.UnlockType != unlockMethod)
                        {
                            continue;
                        }
                        break;
                    case 13:
                        if (curDoorLockUser.UnlockType != unlockMethod)
                        {
                            continue;
                        }
                        break;
                    case 14:
                        if (curDoorLockUser.UnlockType != unlockMethod)
                        {
                            continue;
                        }
                        break;
                    case 15:
                        if (curDoorLockUser.UnlockType != unlockMethod)
                        {
                            continue;
                        }
                        break;
                    default:
                        break;
                }

                RowLayoutControl dataRow = new RowLayoutControl(bodyView.rowSpace/2);

                dataRow.BackgroundColor = ZigbeeColor.Current.XMWhite;
                bodyView.AddChidren(dataRow);
                dataRow.frameTable.UseClickStatu = false;
                var doorLockPic = dataRow.frameTable.AddLeftIcon(81, null);

                doorLockPic.UnSelectedImagePath = "DoorLock/DoorLockUserPic.png";

                // The row caption is the member's UserName, or the Account when the name is empty.
                // It is the same on every row because all rows belong to one member.
                string userAccountStr = "";

                if (string.IsNullOrEmpty(curAccountObj.UserName))
                {
                    userAccountStr = curAccountObj.Account;
                }
                else
                {
                    userAccountStr = curAccountObj.UserName;
                }
                NormalViewControl bottomView = dataRow.frameTable.AddBottomView(userAccountStr, 800, true);

                // The credential's own name is editable in place; pressing enter in this box runs
                // changeIDName below.
                var btnDoorlockUser = new EditText()  {
                    Width = Application.GetRealWidth(800),
                    Height = Application.GetRealHeight(60),
                    X = bottomView.X,
                    Y = dataRow.chidrenYaxis + Application.GetRealHeight(12),
                    TextSize = 14,
                    PlaceholderTextColor = ZigbeeColor.Current.XMGray3,
                    TextColor = ZigbeeColor.Current.XMBlack,
                    TextAlignment = TextAlignment.CenterLeft,
                };
                dataRow.frameTable.AddChidren(btnDoorlockUser, ChidrenBindMode.NotBind);
                dataRow.frameTable.AddBottomLine();
                NormalViewControl deleteView = dataRow.AddDeleteControl();
                // Deleting asks for confirmation, then removes the user from the lock through the
                // gateway and, after that, removes its record from the cloud service.
                deleteView.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
                {
                    string str = Language.StringByID(MyInternationalizationString.SureToDelUnlockMethod);
                    ShowMsgControl showMsg = new ShowMsgControl(ShowMsgType.Confirm, str, Language.StringByID(MyInternationalizationString.DoorlockConfirm), null, -1);

                    showMsg.Show();
                    showMsg.ConfirmClickEvent += new Action(async () =>
                    {
                        try
                        {
                            CommonPage.Loading.Start("");

                            // The command that drops this UserID from the lock is built here and
                            // sent through DefaultControlAsync; a null reply or null response data
                            // counts as a gateway timeout.
                            var setAccessDataJson = doorLock.SetUserAccessData(curDoorLockUser.UserID, ZigBee.Device.DoorLock.AccessType.DelCurrentUser);
                            ZigBee.Device.DoorLock.DefaultControlResponseAllData DefaultControlResponseAllDataObj = await doorLock.DefaultControlAsync(setAccessDataJson);
                            if (DefaultControlResponseAllDataObj != null && DefaultControlResponseAllDataObj.defaultControlResponseData!=null)
                            {
                                // Gateway status 0 or 2 both let the cloud delete go ahead.
                                if (DefaultControlResponseAllDataObj.defaultControlResponseData.status == 0 || DefaultControlResponseAllDataObj.defaultControlResponseData.status == 2)
                                {
                                    ZigBee.Device.DoorLock.DeleteDoorLockData delDoorLockData = new ZigBee.Device.DoorLock.DeleteDoorLockData();

                                    // Accounts other than AuthorityNo 1 send the main account's
                                    // token and mark the request as made for another account.
                                    if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                                    {
                                        delDoorLockData.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                        delDoorLockData.IsOtherAccountCtrl = true;
                                    }

                                    if (doorLock.DeviceAddr != null)
                                    {
                                        // The cloud key of the lock is its address and endpoint
                                        // joined by an underscore, for example address AB12 with
                                        // endpoint 1 gives AB12_1. It is left unset when the
                                        // address is null.
                                        delDoorLockData.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint.ToString();
                                    }
                                    delDoorLockData.DoorLockLocalUserId = curDoorLockUser.UserID.ToString();
                                    delDoorLockData.PrimaryId = curDoorLockUser.PrimaryId;
                                    delDoorLockData.DelDoorLockDelType = 2;
                                    ResponsePack responsePack = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/DelDoorLock", delDoorLockData);

                                    if (responsePack!=null)
                                    {
                                        if(responsePack.StateCode == "Success")
                                        {
                                            // A successful cloud delete clears the retry flag for
                                            // every row, because the flag is shared by the page.
                                            isSecondDel = false;
                                            if (doorLock.localDoorLockUserList.ContainsKey(curDoorLockUser.UserID))
                                            {
                                                // The account link for this credential's
                                                // ConnectedAccount and the user itself are removed,
                                                // and the lock is saved with ReSave before the list
                                                // is redrawn.
                                                doorLock.localDoorLockAccountList.Remove(curDoorLockUser.ConnectedAccount);

                                                DoorLockCommonInfo.LocaDoorLockObj newkeydataMode = new DoorLockCommonInfo.LocaDoorLockObj();
                                                newkeydataMode.UserID = curDoorLockUser.UserID;
                                                doorLock.localDoorLockUserList.Remove(curUserId);
                                                doorLock.ReSave();
                                                UndateUnlockMethodAction += (obj) =>
                                                {
                                                    RefreshList(obj);
                                                };
                                                TypeRefresh(doorLock);
                                            }
                                        }
                                        else
                                        {
                                            new Tip()
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(MyInternationalizationString.RemoveFailed),
                                                Direction = AMPopTipDirection.Left,
                                                CloseTime = 1,
                                            }.Show(btnDoorlockUser);
                                        }
                                    }
                                    else
                                    {
                                        // The gateway has already deleted the user but the cloud
                                        // service gave no answer, so this UserID is remembered.
                                        // The next delete of this row can then reach the cloud
                                        // even if the gateway no longer reports success.
                                        isSecondDel = true;
                                        secondDelUserId = curDoorLockUser.UserID;
                                        new Tip()
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(MyInternationalizationString.CloudServerResponseOvertime),
                                            Direction = AMPopTipDirection.Left,
                                            CloseTime = 1,
                                        }.Show(btnDoorlockUser);
                                    }
                                }
                                //状态错误或者设备没执行，再删除一遍
                                else if(isSecondDel && secondDelUserId == curDoorLockUser.UserID)
                                {
                                    ZigBee.Device.DoorLock.DeleteDoorLockData delDoorLockData = new ZigBee.Device.DoorLock.DeleteDoorLockData();

                                    if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                                    {
                                        delDoorLockData.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                        delDoorLockData.IsOtherAccountCtrl = true;
                                    }

                                    if (doorLock.DeviceAddr != null)
                                    {
                                        delDoorLockData.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint.ToString();
                                    }
                                    delDoorLockData.DoorLockLocalUserId = curDoorLockUser.UserID.ToString();
                                    delDoorLockData.PrimaryId = curDoorLockUser.PrimaryId;
                                    delDoorLockData.DelDoorLockDelType = 2;
                                    ResponsePack responsePack = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/DelDoorLock", delDoorLockData);

                                    if (responsePack != null)
                                    {
                                        if (responsePack.StateCode == "Success")
                                        {
                                            isSecondDel = false;
                                            if (doorLock.localDoorLockUserList.ContainsKey(curDoorLockUser.UserID))
                                            {
                                                // Removes the entry by UserID before the list is
                                                // redrawn.
                                                doorLock.localDoorLockUserList.Remove(curDoorLockUser.UserID);
                                                DoorLockCommonInfo.LocaDoorLockObj newkeydataMode = new DoorLockCommonInfo.LocaDoorLockObj();
                                                newkeydataMode.UserID = curDoorLockUser.UserID;
                                                doorLock.localDoorLockUserList.Remove(curUserId);
                                                UndateUnlockMethodAction += (obj) =>
                                                {
                                                    RefreshList(obj);
                                                };
                                                TypeRefresh(doorLock);
                                            }
                                        }
                                        else
                                        {
                                            new Tip()
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(MyInternationalizationString.RemoveFailed),
                                                Direction = AMPopTipDirection.Left,
                                                CloseTime = 1,
                                            }.Show(btnDoorlockUser);
                                        }
                                    }
                                    else
                                    {
                                        // secondDelUserId already holds this UserID, so only the
                                        // flag is set again and the retry stays open.
                                        isSecondDel = true;
                                        new Tip()
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(MyInternationalizationString.CloudServerResponseOvertime),
                                            Direction = AMPopTipDirection.Left,
                                            CloseTime = 1,
                                        }.Show(btnDoorlockUser);
                                    }
                                }
                                else
                                {
                                    // When the gateway refuses and no retry is pending, UserID
                                    // values under 10 get the tip that they can only be deleted on
                                    // the device itself, and all others get the generic failure
                                    // tip.
                                    if(curDoorLockUser.UserID < 10)
                                    {
                                        new Tip()
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(MyInternationalizationString.OnlyBeDeletedOnTheDevice),
                                            Direction = AMPopTipDirection.Left,
                                            CloseTime = 1,
                                        }.Show(btnDoorlockUser);
                                    }
                                    else
                                    {
                                        new Tip()
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(MyInternationalizationString.RemoveFailed),
                                            Direction = AMPopTipDirection.Left,
                                            CloseTime = 1,
                                        }.Show(btnDoorlockUser);
                                    }
                                }
                            }
                            else
                            {
                                // No gateway reply: the tip is attached to the page root and stays
                                // for two seconds instead of one.
                                new Tip()
                                {
                                    MaxWidth = 150,
                                    Text = Language.StringByID(MyInternationalizationString.GwResponseOvertime),
                                    Direction = AMPopTipDirection.Left,
                                    CloseTime = 2
                                }.Show(CommonPage.Instance);
                            }

                        }
                        catch
                        {
                            //错误信息处理
                        }
                        finally
                        {
                            // Runs after every path, including a swallowed exception, so the
                            // spinner started on confirm always closes.
                            Shared.Common.CommonPage.Loading.Hide();
                        }
                    });
                };

                // Compared with i, the number of rows added so far. The row whose i equals the
                // count of this account's users minus one gets its line drawn in the row colour.
                int max = keysList.Keys.Count - 1;
                if(i == max)
                {
                    dataRow.LineColor = ZigbeeColor.Current.XMWhite;
                }

                // When the credential has no name, its label is the type word followed by ID and
                // the UserID, for example a type-0 user 12 with no name reads as the Password
                // label plus ID12. Types outside these five leave the box empty.
                switch (curDoorLockUser.UnlockType)
                {
                    case 0:
                        {
                            if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                            {
                                btnDoorlockUser.Text = curDoorLockUser.UserName;
                            }
                            else
                            {
                                btnDoorlockUser.Text = Language.StringByID(MyInternationalizationString.Password) + "ID" + curDoorLockUser.UserID.ToString();
                            }
                            break;
                        }
                    case 3:
                        {
                            if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                            {
                                btnDoorlockUser.Text = curDoorLockUser.UserName;
                            }
                            else
                            {
                                btnDoorlockUser.Text = Language.StringByID(MyInternationalizationString.IcCard) + "ID" + curDoorLockUser.UserID.ToString();
                            }
                            break;
                        }
                    case 13:
                        {
                            if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                            {
                                btnDoorlockUser.Text = curDoorLockUser.UserName;
                            }
                            else
                            {
                                btnDoorlockUser.Text = Language.StringByID(MyInternationalizationString.CalmFingerprintMark) + "ID" + curDoorLockUser.UserID.ToString();
                            }
                            break;
                        }
                    case 14:
                        {
                            if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                            {
                                btnDoorlockUser.Text = curDoorLockUser.UserName;
                            }
                            else
                            {
                                btnDoorlockUser.Text = Language.StringByID(MyInternationalizationString.FaceIDMark) + "ID" + curDoorLockUser.UserID.ToString();
                            }
                            break;
                        }
                    case 15:
                        {
                            if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                            {
                                btnDoorlockUser.Text = curDoorLockUser.UserName;
                            }
                            else
                            {
                                btnDoorlockUser.Text = Language.StringByID(MyInternationalizationString.Fingerprint) + "ID" + curDoorLockUser.UserID.ToString();
                            }
                            break;
                        }
                    default:
                        break;
                }

                // Sends the text in the box to the cloud service as the credential's remark.
                // Nothing is sent to the lock for a rename.
                Action<View> changeIDName = async obj => {
                    ZigBee.Device.DoorLock.RefreshDoorLockData refreshDoorLockData = new ZigBee.Device.DoorLock.RefreshDoorLockData();

                    if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                    {
                        refreshDoorLockData.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                        refreshDoorLockData.IsOtherAccountCtrl = true;
                    }

                    if(doorLock.DeviceAddr != null)
                    {
                        refreshDoorLockData.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint.ToString();
                    }
                    refreshDoorLockData.OpenLockMode = curDoorLockUser.UnlockType;
                    
                    refreshDoorLockData.DoorLockLocalUserId = curDoorLockUser.UserID.ToString();
                    refreshDoorLockData.PrimaryId = curDoorLockUser.PrimaryId;
                    // The remark is taken from the box at the moment enter is pressed, so an empty
                    // box sends an empty remark.
                    refreshDoorLockData.UserIdRemarks = btnDoorlockUser.Text;

                    ResponsePack responsePack = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/UpdateDoorLock", refreshDoorLockData);
                    
                    if(responsePack != null)
                    {
                        if(responsePack.StateCode == "Success")
                        {
                            // On success the old entry is replaced by a new object that copies
                            // UserID, UnlockType, PrimaryId and EntryTime, takes the new name and
                            // is tied to this member's mark, so the entry keeps passing the
                            // account filter.
                            if (doorLock.localDoorLockUserList.ContainsKey(curDoorLockUser.UserID))
                            {
                                doorLock.localDoorLockUserList.Remove(curDoorLockUser.UserID);
                                DoorLockCommonInfo.LocaDoorLockObj modifyLocaDoorLockObj = new DoorLockCommonInfo.LocaDoorLockObj();
                                modifyLocaDoorLockObj.UserID = curDoorLockUser.UserID;
                                modifyLocaDoorLockObj.UnlockType = curDoorLockUser.UnlockType;
                                modifyLocaDoorLockObj.PrimaryId = curDoorLockUser.PrimaryId;
                                modifyLocaDoorLockObj.EntryTime = curDoorLockUser.EntryTime;
                                modifyLocaDoorLockObj.UserName = refreshDoorLockData.UserIdRemarks;
                                modifyLocaDoorLockObj.ConnectedAccount = curAccountObj.SubAccountDistributedMark;
                                doorLock.localDoorLockUserList.Add(curDoorLockUser.UserID, modifyLocaDoorLockObj);
                                // Subscribed before TypeRefresh, as in the other paths, so the
                                // redraw after a rename keeps going through RefreshList.
                                UndateUnlockMethodAction += (obj1) =>
                                {
                                    RefreshList(obj1);
                                };
                                TypeRefresh(doorLock);
                            }
                        }
                        else
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(MyInternationalizationString.ModigfyFailed),
                                Direction = AMPopTipDirection.Left,
                                CloseTime = 1,
                            }.Show(btnDoorlockUser);
                        }
                    }
                    else
                    {
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(MyInternationalizationString.CloudServerResponseOvertime),
                            Direction = AMPopTipDirection.Left,
                            CloseTime = 1,
                        }.Show(btnDoorlockUser);
                    }
                };
                btnDoorlockUser.EditorEnterAction += changeIDName;

                ++i;
            }
        }

        /// <summary>
        /// Undoes what Show set up: HomePage scrolling is turned back on and the page is taken off
        /// the gateway status list before the base removal.
        /// </summary>
        public override void RemoveFromParent()
        {
            HomePage.Instance.ScrollEnabled = true;
            ZbGateway.StatusList.Remove(this);
            base.RemoveFromParent();
        }
    }
}
