/*
 * Shows a door-lock member's settings page and lets the user freeze or unfreeze that member and
 * grant or withdraw temporary remote-unlock permission. The page draws three rows from two
 * per-account flags cached on the door lock, IsFreezeAccount and HasRemoteUnlockAccess, keyed by
 * the member's SubAccountDistributedMark. Pull-to-refresh re-reads both flags from
 * DoorLockCommonInfo before redrawing. Freezing first sends the lock's local user ids to the lock
 * in batches of nine and then updates each matching cloud record; the remote-unlock switch updates
 * the cloud records only. Each operation runs on a worker thread, writes and re-saves the cached
 * flag only when every cloud update succeeded, and then redraws the rows on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Common;
using Shared.Phone.UserView;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DoorLock
{
    /// <summary>
    /// The page object owns its views; call Show once after construction to build the layout, after
    /// which MidRefresh can be called repeatedly to redraw the rows.
    /// </summary>
    public class MemberFrozenPage : DoorLockCommonLayout
    {
        /// <summary>
        /// The device whose per-account dictionaries are read by MidRefresh and written after each
        /// operation; calls to DoorLockCommonInfo and to the lock itself also go through it.
        /// </summary>
        ZigBee.Device.DoorLock doorLock;
        /// <summary>
        /// The member being edited; its SubAccountDistributedMark is the key for every flag lookup
        /// and cloud query on this page, and its UserName or Account supplies the page title.
        /// </summary>
        MemberInfoRes curAccountObj;
        /// <summary>
        /// Created in Show before the first MidRefresh; MidRefresh and the refresh callbacks
        /// dereference it, so neither may run before Show.
        /// </summary>
        VerticalRefreshLayout bodyView;

        /// <summary>
        /// Only stores its arguments and sets the background colour; no views exist until Show
        /// runs.
        /// </summary>
        public MemberFrozenPage(ZigBee.Device.DoorLock doorLock, MemberInfoRes accountObj)
        {
            this.doorLock = doorLock;
            this.curAccountObj = accountObj;
            this.BackgroundColor = ZigbeeColor.Current.GXCTopViewBackgroundColor;
        }

        /// <summary>
        /// Runs on a thread-pool task so the awaited queries do not block the UI thread, then hands
        /// the redraw back to the main thread.
        /// </summary>
        private void ReadDoorLockUserInfo()
        {
            Task.Run(async () =>
            {
                try
                {
                    var cloudUserList = await DoorLockCommonInfo.GetDoorLockAllAcountUserlist(doorLock);

                    var isOperateModel = await DoorLockCommonInfo.GetDoorLockOperateAccess(doorLock, curAccountObj.SubAccountDistributedMark);
                    var isUnlockModel = await DoorLockCommonInfo.GetDoorLockUnlockAccess(doorLock, curAccountObj.SubAccountDistributedMark);
                    // The operate-access query result becomes the cached frozen flag, which
                    // MidRefresh reads to set the row 1 switch and to decide whether row 2 is
                    // shown.
                    var isFreeze = await DoorLockCommonInfo.GetDoorLockOperateAccess(doorLock, curAccountObj?.SubAccountDistributedMark);
                    if (isFreeze)
                        doorLock.IsFreezeAccount[curAccountObj.SubAccountDistributedMark] = true;
                    else
                        doorLock.IsFreezeAccount[curAccountObj.SubAccountDistributedMark] = false;
                    // The unlock-access query result becomes the cached temporary remote-unlock
                    // flag that the row 2 switch shows.
                    var hasRemoteUnlockAccess = await DoorLockCommonInfo.GetDoorLockUnlockAccess(doorLock, curAccountObj.SubAccountDistributedMark);
                    if (hasRemoteUnlockAccess)
                        doorLock.HasRemoteUnlockAccess[curAccountObj.SubAccountDistributedMark] = true;
                    else
                        doorLock.HasRemoteUnlockAccess[curAccountObj.SubAccountDistributedMark] = false;
                }
                catch
                {
                }
                finally
                {
                    // Runs even if a query threw, because the exception is swallowed above; the
                    // pull indicator started by BeginHeaderRefreshing is stopped here, and the
                    // redraw shows whatever the flags now hold.
                    Application.RunOnMainThread(() =>
                    {
                        MidRefresh();
                        bodyView.EndHeaderRefreshing();
                    });
                }
            });
        }

        /// <summary>
        /// Builds the title bar, the back handlers and the scrollable body, fills it once from the
        /// cached flags, and wires pull-to-refresh to a fresh server read.
        /// </summary>
        public void Show()
        {
            var curName = "";
            // The title falls back to Account only when UserName is null; an empty UserName is
            // still used as the title.
            if (curAccountObj.UserName != null)
            {
                curName = curAccountObj.UserName;
            }
            else
            {
                curName = curAccountObj.Account;
            }
            TopFrameLayout(this, curName);

            // The same handler is attached to both the back button and its surrounding frame, so a
            // tap on either area removes the page.
            EventHandler<MouseEventArgs> emptyView = (sender, e) =>
            {
                RemoveFromParent();
            };
            btnBack.MouseUpEventHandler += emptyView;
            btnBackFrameLayout.MouseUpEventHandler += emptyView;

            // MidFrameLayout has to run before the next lines, because they add bodyView to
            // midFrameLayout.
            MidFrameLayout(this);

            this.bodyView = new VerticalRefreshLayout();
            this.midFrameLayout.AddChidren(this.bodyView);

            // This first fill uses only the flags already cached on doorLock; no server read
            // happens until the user pulls to refresh.
            this.MidRefresh();

            // Each pull starts the header animation and launches ReadDoorLockUserInfo, whose
            // finally block ends the animation and redraws.
            bodyView.BeginHeaderRefreshingAction += () =>
            {
                bodyView.BeginHeaderRefreshing();
                ReadDoorLockUserInfo();
            };
        }

        /// <summary>
        /// Clears bodyView and rebuilds three rows: unlock method, frozen switch, and
        /// temporary-unlock switch. The switch states are read from the cached dictionaries each
        /// time, which is why every operation calls this method after it has updated a flag.
        /// </summary>
        public async void MidRefresh()
        {
            // Clearing first lets repeated calls after refresh, freeze or access changes replace
            // the rows rather than append another three.
            this.bodyView.RemoveAll();
            // Every row starts with the same arrow layout; the index checks below turn rows 1 and
            // 2 into switches and fill in their labels.
            for (var i = 0; i < 3; i++)
            {
                FrameLayout flMidRow = new FrameLayout
                {
                    Height = (Application.GetRealHeight(150)),
                    BackgroundColor = ZigbeeColor.Current.XMWhite,
                };
                this.bodyView.AddChidren(flMidRow);

                Button leftButton = new Button()
                {
                    X = (Application.GetRealWidth(58)),
                    Width = (Application.GetRealWidth(300)),
                    TextAlignment = TextAlignment.Left,
                    TextColor = ZigbeeColor.Current.XMTopTitleText,
                    Gravity = Gravity.Left | Gravity.CenterVertical,
                    TextSize = 14f,
                };
                flMidRow.AddChidren(leftButton);

                FrameLayout flRight = new FrameLayout
                {
                    Width = (Application.GetRealWidth(204)),
                    X = (Application.GetRealWidth(861)),
                    Y = (Application.GetRealHeight(25)),
                };
                flMidRow.AddChidren(flRight);

                Button btnRight = new Button
                {
                    Height = (Application.GetMinRealAverage(60)),
                    Width = (Application.GetMinRealAverage(60)),
                    X = (Application.GetRealWidth(72)),
                    Y = (Application.GetRealHeight(32)),
                    UnSelectedImagePath = "DoorLock/RightIcon.png",
                };
                flRight.AddChidren(btnRight);

                // A one-pixel separator placed at the row's bottom edge, because Y is the row
                // height minus one.
                Button btnRowLine = new Button()
                {
                    Y = flMidRow.Height - 1,
                    X = (Application.GetRealWidth(58)),
                    Width = (Application.GetRealWidth(962)),
                    Height = 1,
                    BackgroundColor = ZigbeeColor.Current.XMRowLine,
                };
                flMidRow.AddChidren(btnRowLine);

                // Row 0 keeps the default arrow icon and opens the unlock-method page when tapped.
                if (i == 0)
                {
                    leftButton.Text = Language.StringByID(R.MyInternationalizationString.LockMethod);
                }
                else if (i == 1)
                {
                    // Row 1 swaps the arrow for a wider switch image pair; IsSelected picks
                    // SwitchOn or Switch.
                    leftButton.Text = Language.StringByID(R.MyInternationalizationString.FrozenUser);
                    btnRight.X = (Application.GetRealWidth(50));
                    btnRight.Y = (Application.GetRealHeight(32));
                    btnRight.Height = (Application.GetMinRealAverage(63));
                    btnRight.Width = (Application.GetMinRealAverage(104));
                    btnRight.UnSelectedImagePath = "DoorLock/Switch.png";
                    btnRight.SelectedImagePath = "DoorLock/SwitchOn.png";
                    
                    // The switch shows the cached frozen flag, so it changes only after FreezeUser
                    // has written the flag and redrawn.
                    var isFreeze = doorLock.IsFreezeAccount[curAccountObj.SubAccountDistributedMark];
                    if (isFreeze)
                        btnRight.IsSelected = true;
                    else
                        btnRight.IsSelected = false;
                }
                else if (i == 2)
                {
                    // Row 2 depends on the frozen flag: an unfrozen member gets the
                    // temporary-unlock switch, and a frozen member gets an empty spacer row.
                    var isFreeze = doorLock.IsFreezeAccount[curAccountObj.SubAccountDistributedMark];
                    if (isFreeze == false)
                    {
                        leftButton.Text = Language.StringByID(R.MyInternationalizationString.TempUnlockPermission);
                        btnRight.X = (Application.GetRealWidth(50));
                        btnRight.Y = (Application.GetRealHeight(32));
                        btnRight.Height = (Application.GetMinRealAverage(63));
                        btnRight.Width = (Application.GetMinRealAverage(104));
                        btnRight.UnSelectedImagePath = "DoorLock/Switch.png";
                        btnRight.SelectedImagePath = "DoorLock/SwitchOn.png";
                        // Row 2 is the last row, so its separator is hidden.
                        btnRowLine.Visible = false;
                        
                        // The switch shows the cached remote-unlock flag, which
                        // HasRemoteUnlockAccessMethod writes after a fully successful update.
                        var hasAccess = doorLock.HasRemoteUnlockAccess[curAccountObj.SubAccountDistributedMark];
                        if (hasAccess)
                            btnRight.IsSelected = true;
                        else
                            btnRight.IsSelected = false;
                    }
                    else
                    {
                        // Zero widths hide the label, switch and separator while keeping the row
                        // height, and the background colour is changed to the mid-frame colour so
                        // the row reads as empty space.
                        leftButton.Width = 0;
                        btnRight.Width = 0;
                        btnRowLine.Width = 0;
                        flMidRow.BackgroundColor = ZigbeeColor.Current.XMMidFrameLayout;
                    }
                }

                // A per-iteration copy is needed because C# shares one variable across every
                // iteration of a for loop; a handler that captured i would see 3 once the loop
                // ended and would match none of the branches.
                var currentIndex = i;
                // Each row's handler also captures that row's own btnRight, so its IsSelected
                // value is read at tap time, not when the row was built.
                EventHandler<MouseEventArgs> ChildViewClicked = (sender, e) =>
                {
                    if (currentIndex == 0)
                    {
                        // The unlock-method page is pushed onto HomePage and PageIndex is
                        // incremented before it is shown.
                        UnLockMethod unlockView = new UnLockMethod(doorLock, curAccountObj);
                        HomePage.Instance.AddChidren(unlockView);
                        HomePage.Instance.PageIndex++;
                        unlockView.Show();
                    }
                    else if(currentIndex == 1)
                    {
                        // The switch shows the current state, so an unselected switch means the
                        // tap asks to freeze and a selected one asks to unfreeze.
                        if (!btnRight.IsSelected)
                        {
                            FreezeUser(true);
                        }
                        else
                        {
                            FreezeUser(false);
                        }
                    }
                    else if(currentIndex == 2)
                    {
                        // The same inversion applies: an unselected switch requests granting
                        // temporary remote unlock, and a selected one requests withdrawing it.
                        if (!btnRight.IsSelected)
                        {
                            HasRemoteUnlockAccessMethod(true);
                        }
                        else
                        {
                            HasRemoteUnlockAccessMethod(false);
                        }
                    }
                };

                // Row 0 reacts to taps anywhere in the row, while rows 1 and 2 react only to the
                // right-hand switch area.
                if (i == 0)
                {
                    flRight.MouseUpEventHandler += ChildViewClicked;
                    btnRight.MouseUpEventHandler += ChildViewClicked;
                    flMidRow.MouseUpEventHandler += ChildViewClicked;
                    leftButton.MouseUpEventHandler += ChildViewClicked;
                }
                else if(i == 1 || i == 2)
                {
                    flRight.MouseUpEventHandler += ChildViewClicked;
                    btnRight.MouseUpEventHandler += ChildViewClicked;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation and then, on a worker thread, applies the freeze or unfreeze first
        /// to the lock and then to each cloud record for this member. The cached IsFreezeAccount
        /// flag is saved only when the count of successful cloud updates equals the number of
        /// records, and the page is redrawn either way.
        /// </summary>
        private void FreezeUser(bool isFreeze)
        {
            Dialog dialog = new Dialog();
            String msg = "";
            if (isFreeze)
            {
                msg = Language.StringByID(R.MyInternationalizationString.SureToFreezeAccount);
            }
            else
            {
                msg = Language.StringByID(R.MyInternationalizationString.SureToUnFreeze);
            }
            var m1 = Language.StringByID(R.MyInternationalizationString.GoPersonalCenter);
            // Nothing is sent until the user confirms; cancelling leaves the flags and the switch
            // as they were.
            ShowMsgControl showMsgDialog = new ShowMsgControl(ShowMsgType.Confirm, msg, Language.StringByID(R.MyInternationalizationString.DoorlockConfirm));
            showMsgDialog.Show();

            showMsgDialog.ConfirmClickEvent += () =>
            {
                Task.Run(async () =>
                {
                    // successNum counts cloud writes that returned Success; cloudIdArray starts at
                    // -1 so that the final equality check in finally can only pass after the code
                    // below has set it to a real count.
                    var successNum = 0;
                    var cloudIdArray = -1;
                    try
                    {
                        // The loading overlay is started on the main thread because this code runs
                        // on a pool thread; finally hides it.
                        Application.RunOnMainThread(() =>
                        {
                            CommonPage.Loading.Start("");
                        });
                        // If this list is null, reading Count throws; the exception is swallowed,
                        // cloudIdArray stays -1, and no flag is saved.
                        var cloudUserList = await DoorLockCommonInfo.GetAccountDoorLockUserList(doorLock, curAccountObj.SubAccountDistributedMark);
                        if (cloudUserList.Count != 0)
                        {
                            // cloudIdArray records every cloud record, including records skipped
                            // below for having no local user id, and finally compares it with
                            // successNum.
                            cloudIdArray = cloudUserList.Count;
                            var cloudIdListForNine = new List<List<Int32>>();
                            var userIds = new List<Int32>();
                            // Local user ids are grouped into batches of at most nine for the lock
                            // commands; for example, 20 usable ids give batches of 9, 9 and 2.
                            foreach (var item in cloudUserList)
                            {
                                // Records whose DoorLockLocalUserId is null or empty are left out
                                // of the lock commands but are still updated in the cloud loop
                                // further down.
                                if(item.DoorLockLocalUserId == null || String.IsNullOrEmpty(item.DoorLockLocalUserId))
                                {
                                    continue;
                                }
                                // A full batch is flushed before the next id is added, so no batch
                                // ever holds more than nine ids.
                                if (userIds.Count == 9)
                                {
                                    cloudIdListForNine.Add(userIds);
                                    userIds = new List<Int32>();
                                }
                                // A non-numeric id makes Int32.Parse throw; the catch swallows it
                                // and finally redraws without saving the flag.
                                userIds.Add(Int32.Parse(item.DoorLockLocalUserId));
                            }
                            // The last batch is always appended, so it is empty when no record had
                            // a local id.
                            cloudIdListForNine.Add(userIds);

                            // DisEnableMoreUsers is sent for a freeze and EnableMoreUsers for an
                            // unfreeze, and both use the same batch layout.
                            ZigBee.Device.DoorLock.AccessType accessType;
                            if (isFreeze)
                            {
                                accessType = ZigBee.Device.DoorLock.AccessType.DisEnableMoreUsers;
                            }
                            else
                            {
                                accessType = ZigBee.Device.DoorLock.AccessType.EnableMoreUsers;
                            }

                            // The number of accepted batches needed. A single empty batch lowers
                            // it to 0, so with no local ids the lock step is skipped and the cloud
                            // step still runs.
                            var responseNum = cloudIdListForNine.Count;
                            if (cloudIdListForNine.Count == 1)
                            {
                                foreach (List<Int32> users in cloudIdListForNine)
                                {
                                    if (users.Count == 0)
                                    {
                                        responseNum = 0;
                                        break;
                                    }
                                }
                            }
                            var responseSuccessNum = 0;
                            var successToGwNum = 0;
                            // Batches are sent one at a time and each is awaited before the next,
                            // so the lock handles one command at once.
                            for (var i =0; i < cloudIdListForNine.Count; i++)
                            {
                                var userCloudArrat = cloudIdListForNine[i];
                                // An empty batch can occur only as the single appended list, so
                                // this break skips sending a command with no ids.
                                if (userCloudArrat.Count == 0)
                                {
                                    break;
                                }
                                var cmdString = doorLock.FreezeAccountData(userCloudArrat, accessType);
                                var responseData = await doorLock.DefaultControlAsync(cmdString);
                                if (responseData != null && responseData.defaultControlResponseData != null)
                                {
                                    // Only status 32 or 33 adds to responseSuccessNum; any other
                                    // status lets the loop continue but leaves the count below
                                    // responseNum, so the cloud step is skipped.
                                    if (responseData.defaultControlResponseData.status == 32)
                                    {
                                        responseSuccessNum++;
                                    }
                                    else if (responseData.defaultControlResponseData.status == 33)
                                    {
                                        responseSuccessNum++;
                                    }

                                    // Pauses the pool thread for one second after each answered
                                    // batch before the next command is built.
                                    System.Threading.Thread.Sleep(1000);
                                }
                                else
                                {
                                    // A null response ends the whole operation at this point.
                                    Application.RunOnMainThread(() =>
                                    {
                                        new Tip
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime),
                                            Direction = AMPopTipDirection.Top,
                                            CloseTime = 2,
                                        }.Show(CommonPage.Instance);
                                    });
                                    // Returning inside try still runs finally: cloudIdArray is
                                    // positive and successNum is 0, so the flag is not saved, but
                                    // the rows are redrawn and the overlay is hidden.
                                    return;
                                }
                                successToGwNum++;
                            }

                            // The cloud records are updated only when every sent batch was
                            // accepted, which keeps the cloud from marking users frozen that the
                            // lock did not freeze.
                            if (responseSuccessNum == responseNum)
                            {
                                // One UpdateDoorLock call is made per record, and each reply with
                                // StateCode Success raises successNum toward cloudIdArray.
                                foreach (var item in cloudUserList)
                                {
                                    if (isFreeze)
                                    {
                                        var deviceMsg = new ZigBee.Device.DoorLock.RefreshDoorLockData();
                                        // When AuthorityNo is not 1, the request carries the main
                                        // connection token and IsOtherAccountCtrl, and the same
                                        // rule is applied to every cloud request on this page.
                                        if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                                        {
                                            deviceMsg.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                            deviceMsg.IsOtherAccountCtrl = true;
                                        }
                                        if (doorLock.DeviceAddr != null)
                                        {
                                            // The lock id is the device address and endpoint
                                            // joined by an underscore, for example address A1 and
                                            // endpoint 1 give A1_1, and it is left unset when
                                            // DeviceAddr is null.
                                            deviceMsg.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                                        }
                                        deviceMsg.OpenLockMode = item.OpenLockMode;
                                        deviceMsg.DoorLockLocalUserId = item.DoorLockLocalUserId;
                                        deviceMsg.PrimaryId = item.Id;
                                        deviceMsg.IsFreezeUser = true;
                                        // The cached remote-unlock flag is sent along so that
                                        // updating the frozen state writes the current
                                        // temporary-unlock value back unchanged.
                                        deviceMsg.IsTempUnlockAuthority = doorLock.HasRemoteUnlockAccess[curAccountObj.SubAccountDistributedMark];
                                        var res = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/UpdateDoorLock", deviceMsg);
                                        if (res != null)
                                        {
                                            if (res.StateCode == "Success")
                                            {
                                                successNum++;
                                            }
                                            else
                                            {
                                                // A rejected record shows a tip and is not counted,
                                                // so the flag is not saved when finally checks the
                                                // counts.
                                                Application.RunOnMainThread(() =>
                                                {
                                                    new Tip
                                                    {
                                                        MaxWidth = 150,
                                                        Text = Language.StringByID(R.MyInternationalizationString.FreezeFailed),
                                                        Direction = AMPopTipDirection.Top,
                                                        CloseTime = 1,
                                                    }.Show(CommonPage.Instance);
                                                });
                                            }
                                        }
                                        else
                                        {
                                            Application.RunOnMainThread(() =>
                                            {
                                                new Tip
                                                {
                                                    MaxWidth = 150,
                                                    Text = Language.StringByID(R.MyInternationalizationString.CloudServerResponseOvertime),
                                                    Direction = AMPopTipDirection.Top,
                                                    CloseTime = 2,
                                                }.Show(CommonPage.Instance);
                                            });
                                        }
                                    }
                                    else
                                    {
                                        // Same request as the freeze branch except IsFreezeUser is
                                        // false; an unfreeze also passes the current remote-unlock
                                        // flag through.
                                        var deviceMsg = new ZigBee.Device.DoorLock.RefreshDoorLockData();
                                        if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                                        {
                                            deviceMsg.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                            deviceMsg.IsOtherAccountCtrl = true;
                                        }
                                        if (doorLock.DeviceAddr != null)
                                        {
                                            deviceMsg.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                                        }
                                        deviceMsg.OpenLockMode = item.OpenLockMode;
                                        deviceMsg.DoorLockLocalUserId = item.DoorLockLocalUserId;
                                        deviceMsg.PrimaryId = item.Id;
                                        deviceMsg.IsFreezeUser = false;
                                        deviceMsg.IsTempUnlockAuthority = doorLock.HasRemoteUnlockAccess[curAccountObj.SubAccountDistributedMark];
                                        var res = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/UpdateDoorLock", deviceMsg);
                                        if (res != null)
                                        {
                                            if (res.StateCode == "Success")
                                            {
                                                successNum++;
                                            }
                                            else
                                            {
                                                Application.RunOnMainThread(() =>
                                                {
                                                    new Tip
                                                    {
                                                        MaxWidth = 150,
                                                        Text = Language.StringByID(R.MyInternationalizationString.UnFreezeFailed),
                                                        Direction = AMPopTipDirection.Top,
                                                        CloseTime = 1,
                                                    }.Show(CommonPage.Instance);
                                                });
                                            }
                                        }
                                        else
                                        {
                                            Application.RunOnMainThread(() =>
                                            {
                                                new Tip
                                                {
                                                    MaxWidth = 150,
                                                    Text = Language.StringByID(R.MyInternationalizationString.CloudServerResponseOvertime),
                                                    Direction = AMPopTipDirection.Top,
                                                    CloseTime = 2,
                                                }.Show(CommonPage.Instance);
                                            });
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // At least one batch was answered with an unaccepted status; no
                                // cloud record is touched, and successNum stays 0 against a
                                // positive cloudIdArray.
                                Application.RunOnMainThread(() =>
                                {
                                    if (isFreeze)
                                    {
                                        new Tip
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(R.MyInternationalizationString.FreezeFailed) + ".",
                                            Direction = AMPopTipDirection.Top,
                                            CloseTime = 2,
                                        }.Show(CommonPage.Instance);
                                    }
                                    else
                                    {
                                        new Tip
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(R.MyInternationalizationString.UnFreezeFailed) + ".",
                                            Direction = AMPopTipDirection.Top,
                                            CloseTime = 2,
                                        }.Show(CommonPage.Instance);
                                    }
                                });
                            }
                        }
                        else
                        {
                            // The member has no cloud record for this lock yet, so one is created
                            // with the requested frozen state and the current remote-unlock flag;
                            // no command is sent to the lock in this case.
                            var cloudMsg = new ZigBee.Device.DoorLock.AddDoorLockData();
                            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                            {
                                cloudMsg.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                cloudMsg.IsOtherAccountCtrl = true;
                            }
                            cloudMsg.CloudAccountId = this.curAccountObj.SubAccountDistributedMark;
                            if (doorLock.DeviceAddr != null)
                            {
                                cloudMsg.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                            }
                            // EntryTime is set from the device's local clock at the moment of the
                            // request.
                            cloudMsg.EntryTime = DateTime.Now;
                            if (isFreeze)
                            {
                                cloudMsg.IsFreezeUser = true;
                            }
                            else
                            {
                                cloudMsg.IsFreezeUser = false;
                            }
                            cloudMsg.IsTempUnlockAuthority = doorLock.HasRemoteUnlockAccess[curAccountObj.SubAccountDistributedMark];
                            var res = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/AddDoorLock", cloudMsg);

                            if (res != null)
                            {
                                if (res.StateCode == "Success")
                                {
                                    // Setting cloudIdArray to 0 makes it equal the untouched
                                    // successNum, so finally saves the flag only when this add
                                    // succeeded.
                                    cloudIdArray = 0;
                                }
                                else
                                {
                                    Application.RunOnMainThread(() =>
                                    {
                                        if (isFreeze)
                                        {
                                            new Tip
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.FreezeFailed),
                                                Direction = AMPopTipDirection.Top,
                                                CloseTime = 1,
                                            }.Show(CommonPage.Instance);
                                        }
                                        else
                                        {
                                            new Tip
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.UnFreezeFailed),
                                                Direction = AMPopTipDirection.Top,
                                                CloseTime = 1,
                                            }.Show(CommonPage.Instance);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                Application.RunOnMainThread(() =>
                                {
                                    new Tip
                                    {
                                        MaxWidth = 150,
                                        Text = Language.StringByID(R.MyInternationalizationString.CloudServerResponseOvertime),
                                        Direction = AMPopTipDirection.Top,
                                        CloseTime = 1,
                                    }.Show(CommonPage.Instance);
                                });
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Examples: with 3 records and 3 Success replies the flag is saved, with 2
                        // it is not, and with -1 left over from an early failure it never matches.
                        if (cloudIdArray == successNum)
                        {
                            if (isFreeze)
                            {
                                doorLock.IsFreezeAccount[curAccountObj.SubAccountDistributedMark] = true;
                            }
                            else
                            {
                                doorLock.IsFreezeAccount[curAccountObj.SubAccountDistributedMark] = false;
                            }
                            // ReSave runs only on a full match, so a partial failure leaves the
                            // stored flag and the switch in their previous state.
                            doorLock.ReSave();
                        }
                        // The redraw and hiding the overlay run on the main thread whether the
                        // operation succeeded, failed, returned early or threw.
                        Application.RunOnMainThread(() =>
                        {
                            MidRefresh();
                            CommonPage.Loading.Hide();
                        });
                    }
                });
            };
        }

        /// <summary>
        /// Asks for confirmation and then updates only the cloud records to grant or withdraw
        /// temporary remote unlock; no lock command is sent. The cached HasRemoteUnlockAccess flag
        /// is saved only when the number of successful updates equals the number of records, and
        /// the page is redrawn either way.
        /// </summary>
        private void HasRemoteUnlockAccessMethod(Boolean hasAccess)
        {
            // The grant wording is the default and is replaced only when the request withdraws the
            // permission.
            String msg = Language.StringByID(R.MyInternationalizationString.SureGiveAccessToSubaccount);
            if (!hasAccess)
            {
                msg = Language.StringByID(R.MyInternationalizationString.SureCancelAccessToSubaccount);
            }
            ShowMsgControl showMsgDialog = new ShowMsgControl(ShowMsgType.Confirm, msg, Language.StringByID(R.MyInternationalizationString.DoorlockConfirm));
            showMsgDialog.Show();

            showMsgDialog.ConfirmClickEvent += () =>
            {
                Task.Run(async () =>
                {
                    var successNum = 0;
                    // userCount starts at -1 so the equality check in finally cannot pass until a
                    // real record count or a successful add has set it.
                    var userCount = -1;
                    try
                    {
                        Application.RunOnMainThread(() =>
                        {
                            CommonPage.Loading.Start("Loading...");
                        });
                        // This list is checked for a record whose CloudAccountId is this member's
                        // mark, to decide between updating existing records and adding a new one.
                        var cloudUserList = await DoorLockCommonInfo.GetAccountDoorLockUserList(doorLock, curAccountObj.SubAccountDistributedMark);

                        var userNameList = new List<String>();
                        // A null list is treated like an empty one: userNameList stays empty, Find
                        // returns null, and the add branch runs.
                        if(cloudUserList != null)
                        {
                            foreach(ZigBee.Device.DoorLock.CloudDoorLockObj item in cloudUserList)
                            {
                                userNameList.Add(item.CloudAccountId);
                            }
                        }
                        // List.Find returns null when no element matches, and the
                        // add-versus-update decision below depends on that.
                        String keyString = userNameList.Find((String value) => 
                        {
                            return value == curAccountObj.SubAccountDistributedMark;
                        });

                        if (keyString != null)
                        {
                            // The list is fetched a second time, and this second result is the one
                            // iterated and counted.
                            var cloudIdListForNine = await DoorLockCommonInfo.GetAccountDoorLockUserList(doorLock, curAccountObj.SubAccountDistributedMark);
                            foreach (ZigBee.Device.DoorLock.CloudDoorLockObj item in cloudIdListForNine)
                            {
                                // userCount is assigned inside the loop, so an empty second fetch
                                // leaves it at -1 and nothing is saved.
                                userCount = cloudIdListForNine.Count;
                                if (hasAccess)
                                {
                                    var deviceMsg = new ZigBee.Device.DoorLock.RefreshDoorLockData();
                                    if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                                    {
                                        deviceMsg.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                        deviceMsg.IsOtherAccountCtrl = true;
                                    }
                                    if (doorLock.DeviceAddr != null)
                                    {
                                        deviceMsg.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                                    }
                                    deviceMsg.PrimaryId = item.Id;
                                    // Every update also sends IsFreezeUser false, which matches
                                    // the row 2 switch being laid out only while the member is not
                                    // frozen.
                                    deviceMsg.IsFreezeUser = false;
                                    // Granting sets the temporary-unlock field on every record for
                                    // this member, and each Success reply raises successNum toward
                                    // userCount.
                                    deviceMsg.IsTempUnlockAuthority = true;
                                    var res = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/UpdateDoorLock", deviceMsg);
                                    if (res != null)
                                    {
                                        if (res.StateCode == "Success")
                                        {
                                            successNum++;
                                        }
                                        else
                                        {
                                            Application.RunOnMainThread(() =>
                                            {
                                                new Tip
                                                {
                                                    MaxWidth = 150,
                                                    Text = Language.StringByID(R.MyInternationalizationString.GiveAccessToSubaccountFailed),
                                                    Direction = AMPopTipDirection.Top,
                                                    CloseTime = 1,
                                                }.Show(CommonPage.Instance);
                                            });
                                        }
                                    }
                                    else
                                    {
                                        Application.RunOnMainThread(() =>
                                        {
                                            new Tip
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.CloudServerResponseOvertime),
                                                Direction = AMPopTipDirection.Top,
                                                CloseTime = 1,
                                            }.Show(CommonPage.Instance);
                                        });
                                    }
                                }
                                else
                                {
                                    var deviceMsg = new ZigBee.Device.DoorLock.RefreshDoorLockData();
                                    if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                                    {
                                        deviceMsg.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                        deviceMsg.IsOtherAccountCtrl = true;
                                    }
                                    if (doorLock.DeviceAddr != null)
                                    {
                                        deviceMsg.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                                    }
                                    deviceMsg.PrimaryId = item.Id;
                                    deviceMsg.IsFreezeUser = false;
                                    // Withdrawing sends the same request with the temporary-unlock
                                    // field cleared.
                                    deviceMsg.IsTempUnlockAuthority = false;
                                    var res = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/UpdateDoorLock", deviceMsg);
                                    if (res != null)
                                    {
                                        if (res.StateCode == "Success")
                                        {
                                            successNum++;
                                        }
                                        else
                                        {
                                            Application.RunOnMainThread(() =>
                                            {
                                                new Tip
                                                {
                                                    MaxWidth = 150,
                                                    Text = Language.StringByID(R.MyInternationalizationString.CancelAccessToSubaccountFailed),
                                                    Direction = AMPopTipDirection.Top,
                                                    CloseTime = 1,
                                                }.Show(CommonPage.Instance);
                                            });
                                        }
                                    }
                                    else
                                    {
                                        Application.RunOnMainThread(() =>
                                        {
                                            new Tip
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.CloudServerResponseOvertime),
                                                Direction = AMPopTipDirection.Top,
                                                CloseTime = 1,
                                            }.Show(CommonPage.Instance);
                                        });
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No record for this member exists yet, so one is created that carries
                            // the requested permission and an unfrozen state.
                            var cloudMsg = new ZigBee.Device.DoorLock.AddDoorLockData();
                            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                            {
                                cloudMsg.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                                cloudMsg.IsOtherAccountCtrl = true;
                            }
                            cloudMsg.CloudAccountId = this.curAccountObj.SubAccountDistributedMark;
                            if (doorLock.DeviceAddr != null)
                            {
                                cloudMsg.DoorLockId = doorLock.DeviceAddr + "_" + doorLock.DeviceEpoint;
                            }
                            cloudMsg.EntryTime = DateTime.Now;
                            cloudMsg.IsFreezeUser = false;
                            if (hasAccess)
                            {
                                cloudMsg.IsTempUnlockAuthority = true;
                            }
                            else
                            {
                                cloudMsg.IsTempUnlockAuthority = false;
                            }
                            var res = await ZigBee.Device.DoorLock.SendDoorLockToServer("DoorLock/AddDoorLock", cloudMsg);
                            if (res != null)
                            {
                                if (res.StateCode == "Success")
                                {
                                    // A successful add sets userCount to 0 to match the untouched
                                    // successNum, so the flag is saved in finally.
                                    userCount = 0;
                                }
                                else
                                {
                                    Application.RunOnMainThread(() =>
                                    {
                                        if (hasAccess)
                                        {
                                            new Tip
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.GiveAccessToSubaccountFailed),
                                                Direction = AMPopTipDirection.Top,
                                                CloseTime = 1,
                                            }.Show(CommonPage.Instance);
                                        }
                                        else
                                        {
                                            new Tip
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.CancelAccessToSubaccountFailed),
                                                Direction = AMPopTipDirection.Top,
                                                CloseTime = 1,
                                            }.Show(CommonPage.Instance);
                                        }
                                    });
                                }
                            }
                            else
                            {
                                Application.RunOnMainThread(() =>
                                {
                                    new Tip
                                    {
                                        MaxWidth = 150,
                                        Text = Language.StringByID(R.MyInternationalizationString.CloudServerResponseOvertime),
                                        Direction = AMPopTipDirection.Top,
                                        CloseTime = 1,
                                    }.Show(CommonPage.Instance);
                                });
                            }
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Same all-or-nothing rule as FreezeUser: for example, 4 records with 4
                        // Success replies save the new flag, while 3 leave the old value in place.
                        if (userCount == successNum)
                        {
                            if (hasAccess)
                            {
                                doorLock.HasRemoteUnlockAccess[curAccountObj.SubAccountDistributedMark] = true;
                            }
                            else
                            {
                                doorLock.HasRemoteUnlockAccess[curAccountObj.SubAccountDistributedMark] = false;
                            }
                            doorLock.ReSave();
                        }
                        // The redraw re-reads the cached flag, so the switch moves only when the
                        // flag was saved above.
                        Application.RunOnMainThread(() =>
                        {
                            MidRefresh();
                            CommonPage.Loading.Hide();
                        });
                    }
                });
            };
        }
    }
}
