/*
 * Lists the accounts that share a door lock, with a header entry for undistributed lock users and
 * pull-to-refresh. The constructor points the Temp fields at the lock's own collections. Show uses
 * those collections directly when they are filled and belong to this home; otherwise it loads them
 * in the background. ReadAccountDoorLockInfoList replaces the account list, adds default
 * per-account flags, fetches lock users when none are held, and saves. It always ends on the main
 * thread by redrawing the rows and stopping the loading and refresh indicators. Tapping a row
 * opens one of two pages, chosen by whether the row is first in the list.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;
using Shared.R;
using Shared.Phone.UserView;

namespace Shared.Phone.UserCenter.DoorLock
{
    public class UserManagement : DoorLockCommonLayout
    {
        private ZigBee.Device.DoorLock doorLock;                    //门锁设备
        private VerticalRefreshLayout midVerticalScrolViewLayout;   //内容布局

        /// <summary>
        /// Starts as a reference to doorLock.localAllAccountList rather than a copy, so changes on
        /// either side are seen by both until one is reassigned.
        /// </summary>
        public List<MemberInfoRes> localAllAccountListTemp = new List<MemberInfoRes>();
        public Dictionary<int, DoorLockCommonInfo.LocaDoorLockObj> localDoorLockUserListTemp = new Dictionary<int, DoorLockCommonInfo.LocaDoorLockObj>();
        public UserManagement(ZigBee.Device.DoorLock doorLock)
        {
            this.doorLock = doorLock;
            // Reference assignment for both collections; checking Temp.Count in Show therefore
            // checks the lock's cached lists.
            localAllAccountListTemp = doorLock.localAllAccountList;
            localDoorLockUserListTemp = doorLock.localDoorLockUserList;
        }

        /// <summary>
        /// 查详细获取账号下的详细信息
        /// </summary>
        private void ReadAccountDoorLockInfoList()
        {
            // Runs on a thread-pool task, which is why every UI call below is wrapped in
            // Application.RunOnMainThread.
            System.Threading.Tasks.Task.Run(async ()=> 
            {
                try
                {
                    var UserList = await DoorLockCommonInfo.LocalAccountList();
                    if (UserList != null)
                    {
                        // Empties the old list, which the Temp field still points to, and then
                        // swaps in the new one; the next line re-points Temp to it.
                        doorLock.localAllAccountList.Clear();
                        doorLock.localAllAccountList = UserList;

                        //这里需要初始赋值
                        localAllAccountListTemp = doorLock.localAllAccountList;

                        /* 本地用来判断是否冻结 */
                        foreach (var item in UserList)
                        {
                            // Each dictionary is keyed by SubAccountDistributedMark. The guard
                            // avoids the exception Dictionary.Add throws on a duplicate key and
                            // keeps flags already set for known accounts; new accounts start as
                            // false.
                            if (!doorLock.IsFreezeAccount.ContainsKey(item.SubAccountDistributedMark))
                                doorLock.IsFreezeAccount.Add(item.SubAccountDistributedMark, false);

                            if (!doorLock.HasRemoteUnlockAccess.ContainsKey(item.SubAccountDistributedMark))
                                doorLock.HasRemoteUnlockAccess.Add(item.SubAccountDistributedMark, false);

                            if (!doorLock.IsFailedToGetDoorLockInfo.ContainsKey(item.SubAccountDistributedMark))
                                doorLock.IsFailedToGetDoorLockInfo.Add(item.SubAccountDistributedMark, false);
                        }

                        // Lock users are fetched only when the cached dictionary is empty, so a
                        // refresh with users already present reloads only the accounts.
                        if (localDoorLockUserListTemp.Count == 0)
                        {
                          var DoorLocks = await DoorLockCommonInfo.GetDoorLockAllAcountUserlist(doorLock);
                            
                            //这里需要初始赋值
                            localDoorLockUserListTemp = doorLock.localDoorLockUserList;
                        }

                        doorLock.ReSave();
                    }
                    else
                    {
                        // A null account list leaves the cached data unchanged and only shows a
                        // timeout tip for one CloseTime unit.
                        Application.RunOnMainThread(() =>
                        {
                            new Tip
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(MyInternationalizationString.CloudServerResponseOvertime),
                                Direction = AMPopTipDirection.Up,
                                CloseTime = 1
                            }.Show(CommonPage.Instance);
                        });
                    }
                }
                catch
                {
                   
                }
                finally
                {
                    // Runs after success, a null result or an exception alike, so the loading
                    // indicator is hidden and the header refresh ends in every case.
                    Application.RunOnMainThread(() =>
                    {
                        /* 显示内容信息 */
                        MidFrameLayoutContent();
                        CommonPage.Loading.Hide();

                        midVerticalScrolViewLayout.EndHeaderRefreshing(); 
                    });
                }
            });
        }

        public void Show()
        {
            /* 顶部导航栏 */
            TopFrameLayout(this, Language.StringByID(MyInternationalizationString.UserManagement));

            /* 左边返回按钮 */
            btnBack.MouseUpEventHandler += delegate {
                this.RemoveFromParent();
            };

            btnBackFrameLayout.MouseUpEventHandler += delegate {
                this.RemoveFromParent();
            };

            /* 中间内容 */
            MidFrameLayout(this);

            // Header entry for undistributed lock users, placed at the right of the title bar.
            var undistributeFrameLayout = new FrameLayout
            {
                X = Application.GetRealWidth(713),
                Height = Application.GetRealHeight(72),
                Width = Application.GetRealWidth(190)
            };
            titleFrameLayout.AddChidren(undistributeFrameLayout);

            var undistributeImage = new Button
            {
                Height = Application.GetRealHeight(69),
                Width = Application.GetRealWidth(69),
                UnSelectedImagePath = "DoorLock/UndistributeIcon.png"
            };
            undistributeFrameLayout.AddChidren(undistributeImage);
            // Widened to 240 after the image is added so the 200-wide text that starts at the
            // image's right edge fits inside it.
            undistributeFrameLayout.Width = Application.GetRealWidth(240);

            var undistributeBtn = new Button
            {
                Height = Application.GetRealHeight(72),
                Width = Application.GetRealWidth(200),
                TextID = MyInternationalizationString.Undistributed,
                TextColor = ZigbeeColor.Current.XMTopTitleText,
                X = undistributeImage.Right,
                IsBold = true,
                TextSize = 13,
                TextAlignment = Shared.TextAlignment.Left,
            };
            undistributeFrameLayout.AddChidren(undistributeBtn);

            // 未分配设备
            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
            {
                undistributeFrameLayout.Width = 0;
                undistributeImage.Width = 0;
                undistributeBtn.Width = 0;
            }

            EventHandler<MouseEventArgs> eventHandler = (sender, e) =>
            {
                // Gets the lock's account list as it is at tap time, including any refresh that
                // has finished since.
                UndistributeDoorlockUserPage xMZigbeeSettingPage = new UndistributeDoorlockUserPage(doorLock, doorLock.localAllAccountList);
                HomePage.Instance.AddChidren(xMZigbeeSettingPage);
                HomePage.Instance.PageIndex++;
                xMZigbeeSettingPage.Show();
            };
            undistributeFrameLayout.MouseDownEventHandler += eventHandler;
            undistributeBtn.MouseDownEventHandler += eventHandler;
            undistributeImage.MouseDownEventHandler += eventHandler;

            #region 内容布局
            /* 内容布局 垂直滚动 */
            midVerticalScrolViewLayout = new VerticalRefreshLayout();
            midFrameLayout.AddChidren(midVerticalScrolViewLayout);

            /* 获取用户的信息 */
            if (localAllAccountListTemp.Count == 0)
            {
                CommonPage.Loading.Start("Loading...");
                ReadAccountDoorLockInfoList();
            }
            else if (localAllAccountListTemp[0].SubAccountDistributedMark != Config.Instance.Guid)
            {
                CommonPage.Loading.Start("Loading...");
                ReadAccountDoorLockInfoList();
            }
            else
            {
                /* 显示内容信息 */
                MidFrameLayoutContent();
            }

            // A pull reloads everything through the same path; the finally block there ends the
            // refresh.
            midVerticalScrolViewLayout.BeginHeaderRefreshingAction += () => {
                midVerticalScrolViewLayout.BeginHeaderRefreshing();

                ReadAccountDoorLockInfoList(); 
            };
            #endregion
        }

        /// <summary>
        /// Redraws one row per account in doorLock.localAllAccountList; RemoveAll first keeps
        /// repeated calls after each refresh from stacking duplicate rows.
        /// </summary>
        private async void MidFrameLayoutContent()
        {
            midVerticalScrolViewLayout.RemoveAll();
            for (int i = 0; i < doorLock.localAllAccountList.Count; i++)
            {
                var currentAccount = doorLock.localAllAccountList[i];

                /* 整行控件布局 */
                var frameRow = new FrameLayout
                {
                    Height = Application.GetRealHeight(150),
                    BackgroundColor = ZigbeeColor.Current.XMWhite
                };
                midVerticalScrolViewLayout.AddChidren(frameRow);

                /* 显示名字 */
                var btnName = new Button
                {
                    X = Application.GetRealWidth(58),
                    Width = Application.GetRealWidth(300),
                    TextAlignment = Shared.TextAlignment.Left,
                    TextColor = ZigbeeColor.Current.XMBlack,
                    Gravity = Gravity.Center,
                    TextSize = 14
                };
                frameRow.AddChidren(btnName);

                /* 设备类型右边箭头 */
                var btnFrameLayout = new FrameLayout
                {
                    Height = Application.GetRealHeight(110),
                    Width = Application.GetRealWidth(110),
                    X = Application.CurrentWidth - Application.GetRealWidth(150),
                    Y = Application.GetRealHeight(25),
                };
                frameRow.AddChidren(btnFrameLayout);

                /* 设备类型右边箭头 */
                var rightImageBtn = new Button
                {
                    Height = Application.GetRealHeight(58),
                    Width = Application.GetRealWidth(58),
                    UnSelectedImagePath = "DoorLock/RightIcon.png",
                    Gravity = Gravity.Right
                };
                btnFrameLayout.AddChidren(rightImageBtn);

                /* 底部添加一根线*/
                var bottomLineBtn = new Button
                {
                    Y = frameRow.Height - 1,
                    X = Application.GetRealWidth(58),
                    Width = Application.GetRealWidth(965),
                    Height = 1,
                    BackgroundColor = ZigbeeColor.Current.XMRowLine
                };
                frameRow.AddChidren(bottomLineBtn);
                // A per-iteration copy, because the for-loop variable i is shared by all
                // iterations and would hold Count in every click handler.
                var currentIndex = i;
                // The last row has no bottom line; for example, with 3 accounts only rows 0 and 1
                // show one.
                if (currentIndex == doorLock.localAllAccountList.Count - 1)
                {
                    bottomLineBtn.Visible = false;
                }

                /* 备注，如果没有备注显示帐号 */
                if (!string.IsNullOrEmpty(currentAccount.UserName))
                {
                    btnName.Text = currentAccount.UserName;
                }
                else
                {
                    btnName.Text = currentAccount.Account;
                }

                /* 点击事件 */
                EventHandler<MouseEventArgs> eventHandler1 = (sender, e) =>
                {
                    // Row order decides the page: the account at index 0 opens
                    // MasterManagementPage and every other account opens MemberFrozenPage, so this
                    // depends on the order LocalAccountList returns.
                    if (currentIndex == 0)
                    {
                        //管理员密码管理
                        MasterManagementPage masterManagementPage = new MasterManagementPage(doorLock, currentAccount);
                        HomePage.Instance.AddChidren(masterManagementPage);
                        HomePage.Instance.PageIndex++;
                        masterManagementPage.Show();
                    }
                    else
                    {
                        MemberFrozenPage memberFrozenPage = new MemberFrozenPage(doorLock, currentAccount);
                        HomePage.Instance.AddChidren(memberFrozenPage);
                        HomePage.Instance.PageIndex++;
                        memberFrozenPage.Show();
                    }
                };
                // The handler is attached to the arrow, the name and the whole row, so a tap
                // anywhere on the row opens the same page.
                rightImageBtn.MouseUpEventHandler += eventHandler1;
                frameRow.MouseUpEventHandler += eventHandler1;
                btnName.MouseUpEventHandler += eventHandler1;
            }
        }
    }
}
