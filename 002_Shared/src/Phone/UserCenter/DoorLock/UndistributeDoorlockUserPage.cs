/*
 * Shows the door lock's unlock credentials that have no linked account, and lets the user filter
 * them by unlock type, delete them, or assign them to a member account. Show builds the page and
 * then does one of two things: it draws rows from doorLock.localDoorLockUserList at once, or, when
 * that cache is empty, it first runs ReadDoorLockUserInfo on a background task. Each redraw goes
 * through RefreshList, which rebuilds the middle area with MidFrameLayoutContent and creates a new
 * bodyView. The filter side panel and later refreshes reach RefreshList by subscribing it to
 * UndateUnlockMethodAction. A delete sends a request to the lock first and then to the cloud, and
 * isSecondDel and secondDelUserId carry a pending cloud retry from one tap to the next.
 * MatchUsersFrameLayout opens a bottom sheet of member accounts and posts the chosen pairing to
 * the cloud.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DoorLock
{
    /// <summary>
    /// Page built on DoorLockCommonLayout. It uses the base members TopFrameLayout, MidFrameLayout,
    /// midFrameLayout, SideslipFramelayout, TypeRefresh and UndateUnlockMethodAction to lay out the
    /// page and to redraw after changes.
    /// </summary>
    public class UndistributeDoorlockUserPage : DoorLockCommonLayout
    {
        /// <summary>
        /// Lock whose localDoorLockUserList, localDoorLockAccountList, IsFreezeAccount and address
        /// this page reads and changes. It is set once in the constructor.
        /// </summary>
        readonly ZigBee.Device.DoorLock doorLock;
        string currentType = string.Empty;

        /// <summary>
        /// Rounded top strip of the account picker sheet. It is stored as a field so the cancel and
        /// overlay handlers can clear it, and it is replaced each time MatchUsersFrameLayout opens.
        /// </summary>
        FrameLayout bottomFrameLayout;
        /// <summary>
        /// Filtered dictionary last built by RefreshList. ReadDoorLockUserInfo compares its count
        /// with a fresh read, so it can tell when a list that had entries suddenly comes back
        /// empty.
        /// </summary>
        Dictionary<int, DoorLockCommonInfo.LocaDoorLockObj> oldLocalDoorLockUserList = new Dictionary<int, DoorLockCommonInfo.LocaDoorLockObj>();
        /// <summary>
        /// Member accounts offered as assignment targets. Each picker row comes from one entry, and
        /// that entry's SubAccountDistributedMark is sent as the cloud account id.
        /// </summary>
        readonly List<MemberInfoRes> localAccountList;
        /// <summary>
        /// Pull-to-refresh container for the credential rows. MidFrameLayoutContent makes a new one
        /// on every call, so the field always points at the instance that is currently on screen.
        /// </summary>
        VerticalListRefreshControl bodyView;

        public UndistributeDoorlockUserPage(ZigBee.Device.DoorLock doorLock, List<MemberInfoRes> localAccountList)
        {
            this.doorLock = doorLock;
            this.localAccountList = localAccountList;
            BackgroundColor = Common.ZigbeeColor.Current.GXCTopViewBackgroundColor;
        }

        /// <summary>
        /// Reads every user of the lock in the background, then redraws on the main thread. The
        /// redraw is in the finally block, so the page still updates and the spinners stop even
        /// when the read throws.
        /// </summary>
        private void ReadDoorLockUserInfo()
        {        
            Task.Run(async () =>
            {
                try
                {
                    #region 本地结果
                    // Only the count of this result is used here. The rows themselves are built
                    // later from doorLock.localDoorLockUserList.
                    Dictionary<int, DoorLockCommonInfo.LocaDoorLockObj> dicLocalResults = await DoorLockCommonInfo.GetDoorLockAllAcountUserlist(doorLock);
                    // Example: the page last showed 3 unassigned entries and this read returns 0.
                    // That drop is reported with the gateway timeout tip instead of leaving a
                    // blank list with no explanation.
                    if (oldLocalDoorLockUserList.Count != 0 && dicLocalResults.Count == 0)
                    {
                        // This code runs inside Task.Run, so the tip must be posted to the main
                        // thread.
                        Application.RunOnMainThread(() =>
                        {
                            new Tip
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime),
                                Direction = AMPopTipDirection.Bottom,
                                CloseTime = 1,
                            }.Show(Common.CommonPage.Instance);
                        });
                    }

                    #endregion
                }
                catch
                {
                }
                finally
                {
                    // Runs after both success and a swallowed exception. It ends the loading
                    // overlay started in Show and the header spinner started by a pull-down.
                    Application.RunOnMainThread(() =>
                    {
                        // RefreshList is subscribed just before TypeRefresh is called, so that
                        // raising the action with an unlock type redraws the rows filtered to that
                        // type.
                        UndateUnlockMethodAction += (obj) =>
                        {
                            RefreshList(obj);
                        };
                        TypeRefresh(doorLock);
                        Common.CommonPage.Loading.Hide();
                        // bodyView is never null here, because Show and the pull-down handler both
                        // run MidFrameLayoutContent before this method.
                        bodyView.EndHeaderRefreshing();
                    });
                }
            });
        }

        /// <summary>
        /// Set when the lock accepted a delete but the cloud call got no response. The next delete
        /// attempt of that same credential then retries the cloud deletion even if the lock reports
        /// a non-success status.
        /// </summary>
        bool isSecondDel;
        int secondDelUserId = -1;
        /// <summary>
        /// Builds the title bar and the middle area, then either loads users from the lock or draws
        /// the cached list. MidFrameLayout must run before MidFrameLayoutContent, which adds
        /// children to midFrameLayout.
        /// </summary>
        public void Show()
        {
            // Resets the display method so the filter label starts at the all-methods text through
            // the last else branch of MidFrameLayoutContent.
            doorLock.currentUserDisplayMethod = "";
            TopFrameLayout(this, Language.StringByID(R.MyInternationalizationString.UndistributedUnlockMethod));
            btnTitleLine.Visible = false;
            // One handler serves both the back button and its larger surrounding frame, so a tap
            // on either one closes the page.
            EventHandler<MouseEventArgs> eventHandler = (sender, e) =>
            {
                this.RemoveFromParent();
            };
            btnBack.MouseUpEventHandler += eventHandler;
            btnBackFrameLayout.MouseUpEventHandler += eventHandler;
            MidFrameLayout(this);
            MidFrameLayoutContent();
            // When the cache is empty, the page shows a loading overlay and reads from the lock,
            // and ReadDoorLockUserInfo's finally hides the overlay. Otherwise the cached users are
            // drawn at once with no filter (unlockMethod -1).
            if (doorLock.localDoorLockUserList.Count == 0)
            {
                Common.CommonPage.Loading.Start("Loading...");
                ReadDoorLockUserInfo();
            }
            else
            {
                RefreshList();
            }
        }
        /// <summary>
        /// Builds the filter header, a divider and a new bodyView inside midFrameLayout. Show calls
        /// it once, and RefreshList calls it again after emptying midFrameLayout, so the header is
        /// rebuilt on each redraw.
        /// </summary>
        public void MidFrameLayoutContent()
        {
            FrameLayout topData = new FrameLayout
            {
                Height = Application.GetRealHeight(115),
                BackgroundColor = Common.ZigbeeColor.Current.XMTopFrameLayout,
            };
            midFrameLayout.AddChidren(topData);
            Button lbMethod = new Button
            {
                Height = Application.GetRealHeight(49),
                Width = Application.GetRealWidth(241),
                Y = Application.GetRealHeight(35),
                X = Application.GetRealWidth(712),
                TextAlignment = TextAlignment.Right,
                TextColor = Common.ZigbeeColor.Current.XMBlack,
                TextSize = 12,
                IsBold = true,
            };
            topData.AddChidren(lbMethod);
            // The label takes whichever localized method name equals currentUserDisplayMethod.
            // Example: when it equals the PasswordUnlock text, the label shows that text; any
            // value that matches none of them, the reset value included, shows AllMethod.
            if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.AllMethod))
            {
                lbMethod.Text = Language.StringByID(R.MyInternationalizationString.AllMethod);
            }
            else if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.PasswordUnlock))
            {
                lbMethod.Text = Language.StringByID(R.MyInternationalizationString.PasswordUnlock);
            }
            else if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.FingerprintUnlock))
            {
                lbMethod.Text = Language.StringByID(R.MyInternationalizationString.FingerprintUnlock);
            }
            else if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.ProximithCardUnlock))
            {
                lbMethod.Text = Language.StringByID(R.MyInternationalizationString.ProximithCardUnlock);
            }
            else if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.FaceIDUnlock))
            {
                lbMethod.Text = Language.StringByID(R.MyInternationalizationString.FaceIDUnlock);
            }
            else if (doorLock.currentUserDisplayMethod == Language.StringByID(R.MyInternationalizationString.CalmFingerprintUnlock))
            {
                lbMethod.Text = Language.StringByID(R.MyInternationalizationString.CalmFingerprintUnlock);
            }
            else
            {
                lbMethod.Text = Language.StringByID(R.MyInternationalizationString.AllMethod);
            }


            Button btnSideslip = new Button
            {
                X = Application.GetRealWidth(953),
                Y = Application.GetRealHeight(20),
                Height = Application.GetRealHeight(69),
                Width = Application.GetRealWidth(69),
                UnSelectedImagePath = "DoorLock/UnLockSideslipIcon.png",
                SelectedImagePath = "DoorLock/UnLockSideslipIcon.png",
            };

            topData.AddChidren(btnSideslip);

            // A tap on the label or the icon opens the side panel and subscribes RefreshList
            // again, so choosing a method there redraws the list filtered to that unlock type.
            EventHandler<MouseEventArgs> eventHandler = (sender, e) =>
            {
                /* 添加侧滑页 */
                SideslipFramelayout(doorLock);
                UndateUnlockMethodAction += (obj) =>
                {
                    RefreshList(obj);
                };
            };
            btnSideslip.MouseUpEventHandler += eventHandler;
            lbMethod.MouseUpEventHandler += eventHandler;

            Button lbSplit = new Button
            {
                Y = topData.Bottom,
                Height = 1,
                BackgroundColor = Common.ZigbeeColor.Current.XMTitleLine,
            };

            midFrameLayout.AddChidren(lbSplit);


            // A new list is made on each call. The previous one is dropped when RefreshList
            // empties midFrameLayout.
            bodyView = new VerticalListRefreshControl()
            {
                Y = lbSplit.Bottom,
                Height = Application.GetRealHeight(1621),

            };
            midFrameLayout.AddChidren(bodyView);

            // A pull-down starts the header spinner and reloads from the lock. The finally block
            // in ReadDoorLockUserInfo ends the spinner.
            bodyView.BeginHeaderRefreshingAction += () =>
            {
                bodyView.BeginHeaderRefreshing();
                ReadDoorLockUserInfo();
            };
        }

        /// <summary>
        /// Redraws the header and one row per unassigned credential of the lock. unlockMethod -1
        /// (the default) shows every type, and 0, 3, 13, 14 or 15 restricts the rows to that
        /// UnlockType.
        /// </summary>
        private void RefreshList(int unlockMethod = -1)
        {
            // Clearing and rebuilding the middle area also refreshes the filter label from
            // currentUserDisplayMethod and replaces bodyView.
            midFrameLayout.RemoveAll();
            MidFrameLayoutContent();
            bodyView.RemoveAll();
            Dictionary<int, DoorLockCommonInfo.LocaDoorLockObj> localDoorLockUserList = new Dictionary<int, DoorLockCommonInfo.LocaDoorLockObj>();
            foreach (var tempKey in doorLock.localDoorLockUserList.Keys)
            {
                /* 未分配授权的开锁方式均是此页面显示 */
                DoorLockCommonInfo.LocaDoorLockObj doorLockUser = doorLock.localDoorLockUserList[tempKey];
                // Keeps only entries with an empty ConnectedAccount and a UserID of 245 or less.
                // Example: UserID 12 with no account is shown; UserID 12 linked to an account, or
                // UserID 250 with none, is left out.
                if (string.IsNullOrEmpty(doorLockUser.ConnectedAccount) && doorLockUser.UserID <= 245)
                {
                    localDoorLockUserList.Add(tempKey, doorLockUser);
                }
            }
            // Counts the rows actually drawn. It is used to hide the divider under the last row.
            var i = 0;
            foreach (var curUserId in localDoorLockUserList.Keys)
            {
                // This assignment sits inside the loop, so when the filtered dictionary is empty
                // the previous value stays in place.
                oldLocalDoorLockUserList = localDoorLockUserList;
                var curDoorLockUser = localDoorLockUserList[curUserId];

                /* 筛选指定开锁方式的用户 */
                switch (unlockMethod)
                {
                    // Each listed type skips entries of any other UnlockType; every other value,
                    // -1 included, falls to default and keeps the entry. Example: unlockMethod 3
                    // skips an entry whose UnlockType is 0.
                    case 0:
                        if (curDoorLockUser.UnlockType != unlockMethod)
                            continue;
                        break;
                    case 3:
                        if (curDoorLockUser.UnlockType != unlockMethod)
                            continue;
                        break;
                    case 13:
                        if (curDoorLockUser.UnlockType != unlockMethod)
                            continue;
                        break;
                    case 14:
                        if (curDoorLockUser.UnlockType != unlockMethod)
                            continue;
                        break;
                    case 15:
                        if (curDoorLockUser.UnlockType != unlockMethod)
                            continue;
                        break;
                    default:
                        break;
                }

                // Each row gets a left icon, a caption, a delete control and a bottom divider.
                // Every control is added to bodyView.
                RowLayoutControl rowLayout = new RowLayoutControl(bodyView.rowSpace / 2)
                {
                    BackgroundColor = Common.ZigbeeColor.Current.XMWhite,
                };
                bodyView.AddChidren(rowLayout);
                rowLayout.frameTable.UseClickStatu = false;

                IconViewControl dologo = rowLayout.frameTable.AddLeftIcon(81);
                dologo.UnSelectedImagePath = "DoorLock/DistributeUnlockIcon.png";
                // The caption is the stored UserName when there is one. Otherwise it is a
                // type-specific resource text followed by "ID" and the user id; for example,
                // UnlockType 15 with no name and UserID 12 gives the Fingerprint text then "ID12".
                // Any other type leaves the caption empty.
                string caption = "";
                switch (curDoorLockUser.UnlockType)
                {
                    case 0:
                        if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                        {
                            caption = curDoorLockUser.UserName;
                        }
                        else
                        {
                            caption = Language.StringByID(R.MyInternationalizationString.Password) + "ID" + curDoorLockUser.UserID;
                        }
                        break;
                    case 3:
                        if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                        {
                            caption = curDoorLockUser.UserName;
                        }
                        else
                        {
                            caption = Language.StringByID(R.MyInternationalizationString.IcCard) + "ID" + curDoorLockUser.UserID;
                        }
                        break;
                    case 13:
                        if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                        {
                            caption = curDoorLockUser.UserName;
                        }
                        else
                        {
                            caption = Language.StringByID(R.MyInternationalizationString.CalmFingerprintMark) + "ID" + curDoorLockUser.UserID;
                        }
                        break;
                    case 14:
                        if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                        {
                            caption = curDoorLockUser.UserName;
                        }
                        else
                        {
                            caption = Language.StringByID(R.MyInternationalizationString.FaceIDMark) + "ID" + curDoorLockUser.UserID;
                        }
                        break;
                    case 15:
                        if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                        {
                            caption = curDoorLockUser.UserName;
                        }
                        else
                        {
                            caption = Language.StringByID(R.MyInternationalizationString.Fingerprint) + "ID" + curDoorLockUser.UserID;
                        }
                        break;
                    default:
                        break;

                }

                // Returned so tips about this row can be anchored to the caption, and so a tap on
                // it opens the assignment sheet.
                var btnText = rowLayout.frameTable.AddLeftCaption(caption, 600);

                // The delete control asks for confirmation first. Confirming deletes the user on
                // the lock, then the cloud record, and removes the local entry only after the
                // cloud accepts.
                var dataRight = rowLayout.AddDeleteControl();
                dataRight.ButtonClickEvent += (sender, e) =>
                {
                    /*删除本地的同时删除服务器上的对应开锁方式的Userid*/
                    var qdmsg = Language.StringByID(R.MyInternationalizationString.SureToDelUnlockMethod);
                    // Confirmation dialog; the deletion runs only from its ConfirmClickEvent.
                    ShowMsgControl showMsg = new ShowMsgControl(ShowMsgType.Confirm, qdmsg, Language.StringByID(R.MyInternationalizationString.DoorlockConfirm), null, -1);
                    showMsg.Show();
                    // Runs asynchronously on confirmation. Each outcome ends in a tip or a redraw,
                    // and the finally block hides the loading overlay on every path.
                    showMsg.ConfirmClickEvent += async () =>
                    {
                        try
                        {
                            Common.CommonPage.Loading.Start("");
                            // Builds a DelCurrentUser access request for this user id and sends it
                            // to the lock. A null result, or one without response data, drops to
                            // the gateway timeout tip at the end.
                            var access = doorLock.SetUserAccessData(curDoorLockUser.UserID, ZigBee.Device.DoorLock.AccessType.DelCurrentUser);
                            var result = await doorLock.DefaultControlAsync(access);
                            if (result != null && result.defaultControlResponseData != null)
                            {
                                // Both Success and Verifying count as the lock accepting the
                                // delete. Any other status goes to the retry or failure branch.
                                if (result.defaultControlResponseData.status == (int)ZigBee.Device.DoorLock.DoorLockControllStatus.Success || result.defaultControlResponseData.status == (int)ZigBee.Device.DoorLock.DoorLockControllStatus.Verifying)
                                {
                                    ZigBee.Device.DoorLock.DeleteDoorLockData deleteDoorLockData = new ZigBee.Device.DoorLock.DeleteDoorLockData();
                                    // Accounts other than the main one act on the main account's
                                    // data. They send its connection token and set
                                    // IsOtherAccountCtrl.
                                    if (UserCenterResourse.UserInfo.AuthorityNo != (int)UserCenterBase.NumberRoot.Main)
                                    {
                                        deleteDoorLockData.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                        deleteDoorLockData.IsOtherAccountCtrl = true;
                                    }
                                    // Lock ids take the form address, underscore, endpoint; for
                                    // example, address "A1" with endpoint 1 gives "A1_1". Without
                                    // an address the id is left unset.
                                    if (doorLock.DeviceAddr != null)
                                    {
                                        deleteDoorLockData.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                                    }
                                    deleteDoorLockData.DoorLockLocalUserId = curDoorLockUser.UserID.ToString();
                                    deleteDoorLockData.PrimaryId = curDoorLockUser.PrimaryId;
                                    deleteDoorLockData.DelDoorLockDelType = 2;
                                    // A null response is handled as a cloud timeout, and a
                                    // non-null response is judged by its StateCode.
                                    var responseData = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/DelDoorLock", deleteDoorLockData);
                                    if (responseData != null)
                                    {
                                        // Only "Success" clears the pending retry. The local entry
                                        // is removed only while it is still cached.
                                        if (responseData.StateCode == "Success")
                                        {
                                            isSecondDel = false;
                                            if (doorLock.localDoorLockUserList.ContainsKey(curDoorLockUser.UserID))
                                            {
                                                doorLock.localDoorLockAccountList.Remove(curDoorLockUser.ConnectedAccount);
                                                DoorLockCommonInfo.LocaDoorLockObj localDoorLockObj = new DoorLockCommonInfo.LocaDoorLockObj();
                                                localDoorLockObj.UserID = curDoorLockUser.UserID;
                                                doorLock.localDoorLockUserList.Remove(curUserId);
                                                // Called after both removals so it sees the updated
                                                // lists. The action and TypeRefresh then redraw the
                                                // rows.
                                                doorLock.ReSave();
                                                UndateUnlockMethodAction += (obj) =>
                                                {
                                                    RefreshList(obj);
                                                };
                                                TypeRefresh(doorLock);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // The cloud refused the delete after the lock accepted
                                            // it. The RemoveFailed tip is shown at the row
                                            // caption, and the retry flag is left as it was.
                                            new Tip
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.RemoveFailed),
                                                Direction = AMPopTipDirection.Top,
                                                CloseTime = 1,
                                            }.Show(btnText);
                                            return;

                                        }
                                    }
                                    else
                                    {
                                        // The lock accepted but the cloud never answered. Example:
                                        // first tap on UserID 12 gets Success from the lock and
                                        // null from the cloud, so isSecondDel is true and
                                        // secondDelUserId is 12; on the next tap on UserID 12 a
                                        // failure status from the lock leads into the retry branch
                                        // below.
                                        isSecondDel = true;
                                        secondDelUserId = curDoorLockUser.UserID;
                                        new Tip
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(R.MyInternationalizationString.CloudServerResponseOvertime),
                                            Direction = AMPopTipDirection.Top,
                                            CloseTime = 1,
                                        }.Show(btnText);
                                        return;

                                    }
                                }
                                else
                                {
                                    /*第二次删除*/
                                    if (isSecondDel && secondDelUserId == curDoorLockUser.UserID)
                                    {
                                        // This request is the same one the first path builds. The
                                        // branch is reached only when the lock refuses and a cloud
                                        // retry is pending for this same user id.
                                        ZigBee.Device.DoorLock.DeleteDoorLockData deleteDoorLockData = new ZigBee.Device.DoorLock.DeleteDoorLockData();
                                        if (UserCenterResourse.UserInfo.AuthorityNo != (int)UserCenterBase.NumberRoot.Main)
                                        {
                                            deleteDoorLockData.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                            deleteDoorLockData.IsOtherAccountCtrl = true;
                                        }
                                        if (doorLock.DeviceAddr != null)
                                        {
                                            deleteDoorLockData.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                                        }
                                        deleteDoorLockData.DoorLockLocalUserId = curDoorLockUser.UserID.ToString();
                                        deleteDoorLockData.PrimaryId = curDoorLockUser.PrimaryId;
                                        deleteDoorLockData.DelDoorLockDelType = 2;
                                        var responseData = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/DelDoorLock", deleteDoorLockData);
                                        if (responseData != null)
                                        {
                                            if (responseData.StateCode == "Success")
                                            {
                                                isSecondDel = false;
                                                if (doorLock.localDoorLockUserList.ContainsKey(curDoorLockUser.UserID))
                                                {
                                                    // When the cloud accepts on retry, the flag is
                                                    // cleared, the entry is removed from the cache and
                                                    // the list is redrawn through the action and
                                                    // TypeRefresh.
                                                    doorLock.localDoorLockUserList.Remove(curDoorLockUser.UserID);
                                                    DoorLockCommonInfo.LocaDoorLockObj obj = new DoorLockCommonInfo.LocaDoorLockObj();
                                                    obj.UserID = curDoorLockUser.UserID;
                                                    doorLock.localDoorLockUserList.Remove(curUserId);
                                                    UndateUnlockMethodAction += (obj2) =>
                                                    {
                                                        RefreshList(obj2);
                                                    };
                                                    TypeRefresh(doorLock);
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                new Tip
                                                {
                                                    MaxWidth = 150,
                                                    Text = Language.StringByID(R.MyInternationalizationString.RemoveFailed),
                                                    Direction = AMPopTipDirection.Top,
                                                    CloseTime = 1,
                                                }.Show(btnText);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            // The cloud again gave no response, so the retry stays
                                            // pending and secondDelUserId keeps its earlier value.
                                            isSecondDel = true;
                                            new Tip
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.CloudServerResponseOvertime),
                                                Direction = AMPopTipDirection.Top,
                                                CloseTime = 1,
                                            }.Show(btnText);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // The lock refused with no retry pending. Example: UserID
                                        // 5 gets the OnlyBeDeletedOnTheDevice tip, and UserID 20
                                        // gets RemoveFailed.
                                        if (curDoorLockUser.UserID < 10)
                                        {
                                            /* 未保存到云端用户，请到设备上删除... */
                                            new Tip
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.OnlyBeDeletedOnTheDevice),
                                                Direction = AMPopTipDirection.Top,
                                                CloseTime = 1,
                                            }.Show(btnText);
                                            return;
                                        }
                                        else
                                        {
                                            new Tip
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.RemoveFailed),
                                                Direction = AMPopTipDirection.Top,
                                                CloseTime = 1,
                                            }.Show(btnText);
                                            return;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                /* 请求超时 ，请稍候再试...*/
                                new Tip
                                {
                                    // Shown on the whole page rather than the row, with a longer
                                    // CloseTime than the other tips.
                                    MaxWidth = 150,
                                    Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime),
                                    Direction = AMPopTipDirection.Top,
                                    CloseTime = 2,
                                }.Show(Common.CommonPage.Instance);
                            }
                        }
                        catch
                        {
                        }
                        finally
                        {
                            // Runs after every early return and after a swallowed exception, so
                            // the overlay started at confirmation is always hidden.
                            Common.CommonPage.Loading.Hide();
                        }
                    };
                };
                // Divider along the bottom edge of the row, inset from the left.
                Button splitLine = new Button
                {
                    Y = rowLayout.Height - 1,
                    X = Application.GetRealWidth(176),
                    Width = Application.GetRealWidth(847),
                    Height = 1,
                    BackgroundColor = Common.ZigbeeColor.Current.XMRowLine,
                };
                rowLayout.AddChidren(splitLine);
                // Example: with three unfiltered rows, i is 2 on the third row, so that row's
                // divider is hidden.
                if (i == localDoorLockUserList.Keys.Count - 1)
                {
                    splitLine.Visible = false;
                }
                // A tap on the row or its caption opens the account picker for this credential.
                EventHandler<MouseEventArgs> eventHandler = delegate
                {
                    /* 分配授权 */
                    MatchUsersFrameLayout(curDoorLockUser);
                };

                rowLayout.MouseUpEventHandler += eventHandler;
                btnText.MouseUpEventHandler += eventHandler;
                // Entries skipped by the type filter leave the loop before this line, so i counts
                // only rows that were drawn.
                i++;
            }
        }
        /// <summary>
        /// Opens a bottom sheet over the page that lists localAccountList and lets one account be
        /// chosen. Complete posts the pairing of the credential and the account to
        /// DoorLock/AddDoorLock, then redraws the page.
        /// </summary>
        private void MatchUsersFrameLayout(DoorLockCommonInfo.LocaDoorLockObj curDoorLockUser)
        {
            // Full-page overlay that holds the sheet. A tap anywhere on it closes the sheet
            // without sending anything.
            FrameLayout flMain = new FrameLayout
            {
                BackgroundColor = 0x0F000000,
            };
            AddChidren(flMain);
            flMain.MouseUpEventHandler += (object sender11, MouseEventArgs e11) =>
            {
                flMain.RemoveFromParent();
                bottomFrameLayout.RemoveAll();
            };

            // The rounded strip spans 1253 to 1353 and a square white block starts at 1311 below
            // it. pageContent spans 1253 to 1921 over both, so the sheet's controls sit on those
            // two backgrounds (all values in GetRealHeight units).
            bottomFrameLayout = new FrameLayout
            {
                Height = Application.GetRealHeight(100),
                Y = Application.GetRealHeight(1253),
                Radius = (uint)Application.GetRealHeight(50),
                BackgroundColor = Common.ZigbeeColor.Current.XMWhite,
            };
            flMain.AddChidren(bottomFrameLayout);


            FrameLayout bottomFrameLayoutOne = new FrameLayout
            {
                Height = Application.GetRealHeight(608),
                Y = Application.GetRealHeight(1311),
                BackgroundColor = Common.ZigbeeColor.Current.XMWhite,
            };
            flMain.AddChidren(bottomFrameLayoutOne);

            FrameLayout pageContent = new FrameLayout
            {
                Height = Application.GetRealHeight(668),
                Y = Application.GetRealHeight(1253),
            };
            flMain.AddChidren(pageContent);

            FrameLayout titleContent = new FrameLayout
            {
                Height = Application.GetRealHeight(138),
            };
            pageContent.AddChidren(titleContent);

            Button btnCancle = new Button
            {
                X = Application.GetRealWidth(81),
                Y = Application.GetRealHeight(40),
                Height = Application.GetRealHeight(58),
                Width = Application.GetRealWidth(101),
                Text = Language.StringByID(R.MyInternationalizationString.Cancel),
                TextColor = Common.ZigbeeColor.Current.XMGray3,
                TextSize = 14,
            };
            titleContent.AddChidren(btnCancle);

            Button lbTitle = new Button
            {
                X = Application.GetRealWidth(159),
                Y = Application.GetRealHeight(35),
                Height = Application.GetRealHeight(63),
                Width = Application.GetRealWidth(762),
                Text = Language.StringByID(R.MyInternationalizationString.MatchUser),
                TextColor = Common.ZigbeeColor.Current.XMBlack,
                TextSize = 16,
                TextAlignment = TextAlignment.Center,
            };
            titleContent.AddChidren(lbTitle);


            Button btnFinish = new Button
            {
                X = Application.GetRealWidth(921),
                Y = Application.GetRealHeight(40),
                Height = Application.GetRealHeight(58),
                Width = Application.GetRealWidth(182),
                Text = Language.StringByID(R.MyInternationalizationString.Complete),
                TextColor = Common.ZigbeeColor.Current.XMOrange,
                TextSize = 14,
                TextAlignment = TextAlignment.Left,
            };
            titleContent.AddChidren(btnFinish);



            FrameLayout titleSplitLine = new FrameLayout
            {
                Height = 1,
                Y = Application.GetRealHeight(138),
                BackgroundColor = Common.ZigbeeColor.Current.XMRowLine,
            };
            pageContent.AddChidren(titleSplitLine);

            VerticalScrolViewLayout verticalScroll = new VerticalScrolViewLayout
            {
                Y = Application.GetRealHeight(207),
                Height = Application.GetRealHeight(599),
            };
            pageContent.AddChidren(verticalScroll);

            // Selection state shared through closures by every row handler: the last tick, the
            // last name button, and the chosen account's SubAccountDistributedMark. An empty
            // curAccountId means nothing is chosen.
            Button oldbuttonChoose = null;
            Button oldUserName = null;
            var curAccountId = String.Empty;
            for (int j = 0; j < localAccountList.Count; j++)
            {
                var currentAccount = localAccountList[j];

                FrameLayout itemMatch = new FrameLayout
                {
                    Height = Application.GetRealHeight(127),
                };
                verticalScroll.AddChidren(itemMatch);

                Button btnUserName = new Button
                {
                    Width = Application.GetRealWidth(743),
                    Height = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(81),
                    Y = Application.GetRealHeight(37),
                    TextSize = 14,
                    TextAlignment = TextAlignment.Left,
                    TextColor = Common.ZigbeeColor.Current.XMGray3,
                };
                itemMatch.AddChidren(btnUserName);
                Button btnChoose = new Button
                {
                    Width = Application.GetMinRealAverage(60),
                    Height = Application.GetMinRealAverage(60),
                    X = Application.GetRealWidth(942),
                    Y = Application.GetRealHeight(35),
                    SelectedImagePath = "DoorLock/SelectedIcon.png",
                    Visible = false,
                };
                itemMatch.AddChidren(btnChoose);
                FrameLayout flut = new FrameLayout
                {
                    Y = itemMatch.Height - 1,
                    X = Application.GetRealWidth(58),
                    Width = Application.GetRealWidth(965),
                    Height = 1,
                    BackgroundColor = Common.ZigbeeColor.Current.XMRowLine,
                };
                itemMatch.AddChidren(flut);
                // The last account row has no divider.
                if (j == localAccountList.Count - 1)
                {
                    flut.Visible = false;
                }
                /* 设置账户名称 */
                if (!string.IsNullOrEmpty(currentAccount.UserName))
                {
                    btnUserName.Text = currentAccount.UserName;
                }
                else
                {
                    btnUserName.Text = currentAccount.Account;
                }
                // One handler is attached to the row, the name and the tick, so a tap on any of
                // them selects the account.
                EventHandler<MouseEventArgs> accountEventHandler = (object sender1, MouseEventArgs e1) =>
                {
                    // Frozen accounts, looked up by SubAccountDistributedMark, cannot be chosen.
                    // The tip shows the account's name followed by the AccountIsFreezed text.
                    if (doorLock.IsFreezeAccount[currentAccount.SubAccountDistributedMark])
                    {
                        Application.RunOnMainThread(() =>
                        {
                            new Tip
                            {
                                MaxWidth = 150,
                                Text = btnUserName.Text + Language.StringByID(R.MyInternationalizationString.AccountIsFreezed),
                                Direction = AMPopTipDirection.Bottom,
                                CloseTime = 1,
                            }.Show(Common.CommonPage.Instance);
                        });
                        return;
                    }
                    // A tap on the row that is already selected does nothing. Example: tap A, then
                    // B; A's tick is hidden, its name turns grey, B is ticked and shown black, and
                    // curAccountId becomes B's mark.
                    if (btnChoose.IsSelected == false)
                    {
                        if (oldbuttonChoose != null)
                        {
                            oldbuttonChoose.IsSelected = false;
                            oldbuttonChoose.Visible = false;
                        }
                        if (oldUserName != null)
                        {
                            oldbuttonChoose.IsSelected = false;
                            oldUserName.TextColor = Common.ZigbeeColor.Current.XMGray3;
                        }

                        oldbuttonChoose = btnChoose;
                        oldUserName = btnUserName;
                        oldbuttonChoose.IsSelected = true;
                        oldbuttonChoose.Visible = true;
                        oldUserName.TextColor = Common.ZigbeeColor.Current.XMBlack;
                        curAccountId = currentAccount.SubAccountDistributedMark;
                    }
                };
                itemMatch.MouseUpEventHandler += accountEventHandler;
                btnUserName.MouseUpEventHandler += accountEventHandler;
                btnChoose.MouseUpEventHandler += accountEventHandler;
            }
            // Closes the sheet without sending anything.
            btnCancle.MouseUpEventHandler += (object sender2, MouseEventArgs e2) =>
            {
                flMain.RemoveFromParent();
                bottomFrameLayout.RemoveAll();
            };

            // The request is sent on a background task, and every UI change inside it is posted to
            // the main thread.
            btnFinish.MouseUpEventHandler += (object sender, MouseEventArgs e) =>
            {
                _ = Task.Run(async () =>
                  {
                      try
                      {
                          Application.RunOnMainThread(() =>
                          {
                              Common.CommonPage.Loading.Start("");
                          });
                          // When no account is chosen, the sheet closes and no request is sent.
                          if (curAccountId == "")
                          {
                              Application.RunOnMainThread(() =>
                             {
                                 flMain.RemoveFromParent();
                                 bottomFrameLayout.RemoveAll();
                                 Common.CommonPage.Loading.Hide();
                             });
                          }
                          else
                          {
                              ZigBee.Device.DoorLock.AddDoorLockData addDoorLockData = new ZigBee.Device.DoorLock.AddDoorLockData();
                              // As with delete, accounts other than the main one send the main
                              // account's token and set IsOtherAccountCtrl.
                              if (UserCenterResourse.UserInfo.AuthorityNo != (int)UserCenterBase.NumberRoot.Main)
                              {
                                  addDoorLockData.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                  addDoorLockData.IsOtherAccountCtrl = true;
                              }
                              // The pairing sent is: the chosen account, the lock id, the
                              // credential's UnlockType as OpenLockMode, and its user id as a
                              // string.
                              addDoorLockData.CloudAccountId = curAccountId;
                              if (doorLock.DeviceAddr != null)
                              {
                                  addDoorLockData.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                              }
                              addDoorLockData.OpenLockMode = curDoorLockUser.UnlockType;
                              addDoorLockData.DoorLockLocalUserId = curDoorLockUser.UserID.ToString();
                              // UserIdRemarks follows the same rule as the row caption in
                              // RefreshList. It is the stored name, or the type's resource text
                              // plus "ID" and the user id; other types leave it unset.
                              switch (curDoorLockUser.UnlockType)
                              {
                                  case 0:
                                      if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                                      {
                                          addDoorLockData.UserIdRemarks = curDoorLockUser.UserName;
                                      }
                                      else
                                      {
                                          addDoorLockData.UserIdRemarks = Language.StringByID(R.MyInternationalizationString.Password) + "ID" + curDoorLockUser.UserID;
                                      }
                                      break;
                                  case 3:
                                      if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                                      {
                                          addDoorLockData.UserIdRemarks = curDoorLockUser.UserName;
                                      }
                                      else
                                      {
                                          addDoorLockData.UserIdRemarks= Language.StringByID(R.MyInternationalizationString.IcCard) + "ID" + curDoorLockUser.UserID;
                                      }
                                      break;
                                  case 13:
                                      if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                                      {
                                          addDoorLockData.UserIdRemarks = curDoorLockUser.UserName;
                                      }
                                      else
                                      {
                                          addDoorLockData.UserIdRemarks = Language.StringByID(R.MyInternationalizationString.CalmFingerprintMark) + "ID" + curDoorLockUser.UserID;
                                      }
                                      break;
                                  case 14:
                                      if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                                      {
                                          addDoorLockData.UserIdRemarks = curDoorLockUser.UserName;
                                      }
                                      else
                                      {
                                          addDoorLockData.UserIdRemarks = Language.StringByID(R.MyInternationalizationString.FaceIDMark) + "ID" + curDoorLockUser.UserID;
                                      }
                                      break;
                                  case 15:
                                      if (!string.IsNullOrEmpty(curDoorLockUser.UserName))
                                      {
                                          addDoorLockData.UserIdRemarks = curDoorLockUser.UserName;
                                      }
                                      else
                                      {
                                          addDoorLockData.UserIdRemarks = Language.StringByID(R.MyInternationalizationString.Fingerprint) + "ID" + curDoorLockUser.UserID;
                                      }
                                      break;
                                  default:
                                      break;
                              }
                              addDoorLockData.EntryTime = curDoorLockUser.EntryTime;
                              // A null response is handled as a timeout, and a non-null one is
                              // judged by its StateCode.
                              var responseData = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/AddDoorLock", addDoorLockData);
                              if (responseData != null)
                              {
                                  if (responseData.StateCode == "Success")
                                  {
                                      // Awaited before the success tip, so the redraw and the
                                      // sheet closing happen only after this cloud read finishes.
                                      var localUser = await DoorLockCommonInfo.GetCloudLocalDoorLocklist(doorLock, curAccountId);

                                      Application.RunOnMainThread(() =>
                                      {
                                          new Tip
                                          {
                                              MaxWidth = 150,
                                              Text = Language.StringByID(R.MyInternationalizationString.DistributeSuccess),
                                              Direction = AMPopTipDirection.Bottom,
                                              CloseTime = 1,
                                          }.Show(Common.CommonPage.Instance);
                                          // After a successful pairing the list is redrawn through
                                          // the action and TypeRefresh, then the overlay and the
                                          // sheet are closed.
                                          UndateUnlockMethodAction += (obj) =>
                                          {
                                              RefreshList(obj);
                                          };
                                          TypeRefresh(doorLock);
                                          Common.CommonPage.Loading.Hide();
                                          flMain.RemoveFromParent();
                                          bottomFrameLayout.RemoveAll();
                                      });
                                  }
                                  else
                                  {
                                      // The server answered but did not return Success. The sheet
                                      // stays open with its selection, so Complete can be tapped
                                      // again.
                                      Application.RunOnMainThread(() =>
                                      {
                                          Common.CommonPage.Loading.Hide();
                                          new Tip
                                          {
                                              MaxWidth = 150,
                                              Text = Language.StringByID(R.MyInternationalizationString.BindFailed),
                                              Direction = AMPopTipDirection.Down,
                                              CloseTime = 1,
                                          }.Show(Common.CommonPage.Instance);
                                      });
                                  }
                              }
                              else
                              {
                                  /* 请求超时 */
                                  Application.RunOnMainThread(() =>
                                  {
                                      // No response from the server. The BindFailed tip is
                                      // anchored at the Complete button, and the sheet stays open.
                                      Common.CommonPage.Loading.Hide();
                                      new Tip
                                      {
                                          MaxWidth = 150,
                                          Text = Language.StringByID(R.MyInternationalizationString.BindFailed),
                                          Direction = AMPopTipDirection.Bottom,
                                          CloseTime = 1,
                                      }.Show(btnFinish);
                                  });
                              }
                          }
                      }
                      catch
                      {
                          // Any exception in the request ends with the loading overlay hidden and
                          // a BindFailed tip, and the sheet stays open.
                          Application.RunOnMainThread(() =>
                          {
                              Common.CommonPage.Loading.Hide();
                              new Tip
                              {
                                  MaxWidth = 150,
                                  Text = Language.StringByID(R.MyInternationalizationString.BindFailed),
                                  Direction = AMPopTipDirection.Bottom,
                                  CloseTime = 1,
                              }.Show(Common.CommonPage.Instance);
                          });
                      }
                  });
            };
        }
    }
}
