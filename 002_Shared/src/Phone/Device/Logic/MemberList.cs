/*
 * Lists the members stored on one door lock and lets the user pick one of a member's unlock modes
 * as a logic condition. Show builds the page and calls Read. Read fills the shared Send.LockList
 * cache for this lock's "address_endpoint" key only when no entry for that key is cached, then
 * draws the rows through UserList on the main thread. Tapping a row opens User, an overlay of that
 * member's unlock modes; confirming writes a condition and an account entry into
 * Shared.Common.Logic.CurrentLogic and opens LogicCommunalPage. Pull-to-refresh drops this lock's
 * cached entries so that Read fetches them again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Newtonsoft.Json.Linq;
using Shared.Common;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using Shared.R;
using ZigBee.Device;


namespace Shared.Phone.Device.Logic
{
    public class MemberList : FrameLayout
    {
        /// <summary>
        /// Static, so the value is shared by every MemberList. When it is true, Show should receive
        /// the condition being edited, because the confirm handler in User reads that dictionary's
        /// AttriButeId and AttriButeData2 keys.
        /// </summary>
        public static bool edit;
        VerticalRefreshLayout middle;
        CommonDevice common;
        /// <summary>
        /// Tracks the one visible selection tick across all rows of the overlay. It starts as an
        /// unattached Button, so the first tap can hide it without a null check.
        /// </summary>
        Button selectedIcon = new Button();
        /// <summary>
        /// The existing condition being edited, or null when adding. User reads its AttriButeData2
        /// to pre-tick a row and, in edit mode, its AttriButeId and AttriButeData2 to find the
        /// entry to replace.
        /// </summary>
        Dictionary<string, string> editdeviceConditionsInfo;
        public MemberList()
        {
            Tag = "Logic";
        }

        /// <summary>
        /// Must run before Read or User, since both use common. HomePage scrolling is turned off
        /// here; only the overlay close handler in User turns it back on.
        /// </summary>
        public void Show(CommonDevice commondevice,Dictionary<string, string> editdeviceConditions = null)
        {
            common = commondevice;
            editdeviceConditionsInfo = editdeviceConditions;
            HomePage.Instance.ScrollEnabled = false;
            BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor;

            TopView top = new TopView();
            AddChidren(top.TopRowView(false));
            top.toptitleNameBtn.TextID = MyInternationalizationString.userlist;
            top.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                RemoveFromParent();
            };

            middle = new VerticalRefreshLayout
            {
                Y = top.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor,
            };
            AddChidren(middle);
            middle.BeginHeaderRefreshingAction += () =>
            {

                // Pull-to-refresh removes every cached member of this lock. i is stepped back
                // after each removal because the next entry shifts into index i. With the key
                // gone, Read finds no cache hit and fetches again.
                string macport = common.DeviceAddr+"_"+common.DeviceEpoint.ToString();
                for (int i = 0; i < Send.LockList.Count; i++)
                {
                    if (Send.LockList[i].DoorLockMacPort == macport)
                    {
                        Send.LockList.Remove(Send.LockList[i]);
                        i--;
                    }
                }
                Read();
                // The refresh indicator ends right after Read starts its background task. The
                // loading overlay started in Read stays up until the rows are drawn.
                middle.EndHeaderRefreshing();
            };
            Read();
        }
        public void Read()
        {
            // d becomes true when any cached entry already belongs to this lock, and that skips
            // the fetch below.
            bool d = false;
            string macport = common.DeviceAddr + "_" + common.DeviceEpoint.ToString();
            for (int i = 0; i < Send.LockList.Count; i++)
            {
                if (Send.LockList[i].DoorLockMacPort == macport)
                {
                    d = true;
                    break;
                }

            }

            // Runs on a pool thread and fetches members only on a cache miss, appending them to
            // the shared list. If the fetch throws, the error is dropped and the rows are drawn
            // from whatever the cache holds, possibly nothing.
            async Task Databack() {
                if (!d)
                {
                    try
                    {
                        var user = await Send.AllMembers(macport);
                        Send.LockList.AddRange(user);
                    }
                    catch { }
                }
                // UI work goes back to the main thread, and the rows are built from the cache
                // rather than from the fetch result directly.
                Application.RunOnMainThread(() => {
                    CommonPage.Loading.Hide();
                    UserList(macport);
                });
            }

            CommonPage.Loading.Start();
            // Old rows are cleared before the fetch so that a refresh does not duplicate them.
            middle.RemoveAll();
            Task.Run(Databack);
        }
        /// <summary>
        /// 加载门锁成员列表
        /// </summary>
        public void UserList(string macport)
        {
            
            // Scans the whole shared cache and draws only entries whose key matches this lock, so
            // members of other locks are skipped.
            for (int i = 0; i < Send.LockList.Count; i++)
            {
                Send.MembershipIfon user = Send.LockList[i];
                if (user.DoorLockMacPort != macport)
                    continue;
                FunView funView = new FunView();
                funView.iconBtn.Visible = false;
                funView.funnameBtn.X = Application.GetRealWidth(81);
                funView.funnameBtn.Text = user.UserName;
                funView.funnextBtn.X = Application.GetRealWidth(941);
                funView.lineBtn.X = Application.GetRealWidth(81);
                funView.lineBtn.Width = Application.GetRealWidth(941);
                // Only the entry at the last index of the whole cache gets the taller frame and
                // the blank-coloured divider.
                if ((Send.LockList.Count - 1) == i)
                {
                    funView.funFrameLayout.Height = Application.GetRealHeight(180);
                    funView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
                    
                }
                middle.AddChidren(funView.FunFrameView());
                // user is declared inside the loop, so each handler opens the member of its own
                // row.
                funView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
                {
                    User(user);
                };

            }
        }

        /// <summary>
        /// 门锁成员详情页面
        /// </summary>
        /// <param name="user"></param>
        public void User(Send.MembershipIfon user)
        {
            // These locals hold the tapped unlock mode and are read later by the confirm handler.
            // They stay empty until a row is tapped.
            string userId = "";
            string openMode = "";
            string accountName = "";
            // count sets how many rows CompleteView sizes its panel for; it is cut to 6 when the
            // list scrolls.
            int count = user.UserIdMode.Count;
            string SelectedDeviceStatuscondition = "";
            FrameLayout flMain = new FrameLayout
            {
                BackgroundColor = ZigbeeColor.Current.LogicTranslucentColor
            };
            AddChidren(flMain);
            CompleteView completeView = new CompleteView();
            flMain.AddChidren(completeView.Show(count));
            completeView.Btntitle.Text = user.UserName;
            // Tapping the dimmed backdrop or cancel closes the overlay and gives HomePage its
            // scrolling back.
            EventHandler<MouseEventArgs> eventHandler = (sender, e) =>
            {
                HomePage.Instance.ScrollEnabled = true;
                flMain.RemoveFromParent();
            };
            flMain.MouseUpEventHandler += eventHandler;
            completeView.Btncancel.MouseUpEventHandler += eventHandler;

            VerticalScrolViewLayout verticalLayout = null;
            //超过9行添加滚动载入的父布局
            if (user.UserIdMode.Count > 9)
            {
                //每行高为160，超过9行数据需要加载高为 ：控件总高 = 160*6  160为每行的高
                count = 6;
                // Example: 12 modes give a scroll area at Y 160, under the title row, 960 units
                // high, and all 12 rows go inside it.
                verticalLayout = new VerticalScrolViewLayout
                {
                    Y = Application.GetRealHeight(160),
                    Height = Application.GetRealHeight(160 * count)
                };
                completeView.Show(count).AddChidren(verticalLayout);
                verticalLayout.RemoveAll();
            }
            for (int i = 0; i < user.UserIdMode.Count; i++)
            {
                Send.UnlockingMode userifon = user.UserIdMode[i];


                mFunView lockView = new mFunView();
                //超过9行添加滚动载入的父布局，不然从Show继续加载
                if (user.UserIdMode.Count > 9)
                {
                    verticalLayout.AddChidren(lockView.Show());
                }
                else
                {
                    // Without scrolling, each row sits 160 below the previous one, starting under
                    // the title: i = 2 gives Y 480.
                    lockView.frameLayout.Y = Application.GetRealHeight(160 + 160 * i);
                    completeView.Show(count).AddChidren(lockView.Show());
                }

                //开始
                lockView.titleBtn.Text = userifon.ModeName;
                if (user.UserIdMode.Count - 1 == i)
                {
                    lockView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                }
                // Single choice: the previous tick is hidden and this row's tick is shown. The
                // mode's user id, its open mode and a name made of the member name plus the row
                // title are kept for confirm.
                lockView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
                {
                    SelectedDeviceStatuscondition = "DoorLock";
                    selectedIcon.Visible = false;
                    selectedIcon = lockView.selectedIconBtn;
                    lockView.selectedIconBtn.Visible = true;
                    userId = userifon.UserId;
                    openMode = userifon.OpenMode.ToString();
                    accountName = completeView.Btntitle.Text + lockView.titleBtn.Text;
                };
                // When the mode has no name, the title becomes the user id followed by the
                // localized label for open mode 0, 3 or 15; any other mode gets the id alone.
                if (string.IsNullOrEmpty(lockView.titleBtn.Text))
                {
                    string a = "";
                    switch (userifon.OpenMode)
                    {
                        case 0:
                            a = Language.StringByID(MyInternationalizationString.lockpassword);
                            break;
                        case 3:
                            a = Language.StringByID(MyInternationalizationString.ic);
                            break;
                        case 15:
                            a = Language.StringByID(MyInternationalizationString.fingerprint);
                            break;
                    }
                    lockView.titleBtn.Text = userifon.UserId+a;
                }
                // In edit mode, the row whose user id matches the edited condition is pre-ticked.
                // This only moves the tick and does not fill userId, openMode or
                // SelectedDeviceStatuscondition, so those still need a tap.
                if (edit && editdeviceConditionsInfo != null && editdeviceConditionsInfo["AttriButeData2"] == userifon.UserId.ToString())
                {
                    selectedIcon.Visible = false;
                    selectedIcon = lockView.selectedIconBtn;
                    lockView.selectedIconBtn.Visible = true;
                }
                //结束
            }

            // Builds a condition dictionary and an account dictionary from the tapped mode,
            // storing every value as a string so it compares with the string keys of existing
            // conditions.
            completeView.Btncomplete.MouseUpEventHandler += (sender, e) =>
            {
                string AttriButeData2 = "";
                string AttriButeId = "";
                Dictionary<string, string> AttriButeInfo = new Dictionary<string, string>();
                Dictionary<string, string> Accountinfo = new Dictionary<string, string>();
                AttriButeInfo.Add("Type", 1.ToString());
                AttriButeInfo.Add("IsValid", 1.ToString());
                AttriButeInfo.Add("MacAddr", common.DeviceAddr);
                AttriButeInfo.Add("Epoint", common.DeviceEpoint.ToString());
                AttriButeInfo.Add("Cluster_ID", 64529.ToString());
                AttriButeInfo.Add("AttriButeData1", 2.ToString());
                AttriButeInfo.Add("Range", 0.ToString());
                AttriButeInfo.Add("AttriButeId", openMode);
                AttriButeInfo.Add("AttriButeData2", userId);
                Accountinfo.Add("Account", Config.Instance.Guid);
                Accountinfo.Add("AccountName", accountName);
                Accountinfo.Add("Type", 1.ToString());
                Accountinfo.Add("UserId", userId);
                // When editing, the lookup key is the original condition, so the old entry is
                // overwritten even if a different mode was chosen. When adding, the key is the new
                // mode itself.
                if (edit)
                {
                    AttriButeId = editdeviceConditionsInfo["AttriButeId"];
                    AttriButeData2 = editdeviceConditionsInfo["AttriButeData2"];
                }
                else
                {
                    AttriButeId = AttriButeInfo["AttriButeId"];
                    AttriButeData2 = AttriButeInfo["AttriButeData2"];
                }
             
                if (SelectedDeviceStatuscondition != "")
                {
                    // A matching condition is replaced at the same index, so the condition order
                    // stays as it was; with no match, the new one is appended.
                    bool AttriButeIsFlag = false;
                    for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Conditions.Count; i++)
                    {
                        if (Shared.Common.Logic.CurrentLogic.Conditions[i]["Type"] == 1.ToString() && Shared.Common.Logic.CurrentLogic.Conditions[i]["MacAddr"] == common.DeviceAddr && Shared.Common.Logic.CurrentLogic.Conditions[i]["Epoint"] == common.DeviceEpoint.ToString() && Shared.Common.Logic.CurrentLogic.Conditions[i]["AttriButeId"] == AttriButeId && Shared.Common.Logic.CurrentLogic.Conditions[i]["AttriButeData2"] == AttriButeData2)
                        {
                            Shared.Common.Logic.CurrentLogic.Conditions.RemoveAt(i);
                            Shared.Common.Logic.CurrentLogic.Conditions.Insert(i, AttriButeInfo);
                            AttriButeIsFlag = true;
                            break;
                        }
                    }


                    bool Accountflag = false;
                    // Accounts are matched by type and by the same user id key, then replaced in
                    // place or appended in the same way.
                    for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Accounts.Count; i++)
                    {
                        if (Shared.Common.Logic.CurrentLogic.Accounts[i]["Type"] == 1.ToString() && Shared.Common.Logic.CurrentLogic.Accounts[i]["UserId"] == AttriButeData2)
                        {
                            Shared.Common.Logic.CurrentLogic.Accounts.RemoveAt(i);
                            Shared.Common.Logic.CurrentLogic.Accounts.Insert(i, Accountinfo);
                            Accountflag = true;
                            break;
                        }
                    }
                    if (!AttriButeIsFlag)
                    {
                        Shared.Common.Logic.CurrentLogic.Conditions.Add(AttriButeInfo);
                    }
                    if (!Accountflag)
                    {
                        Shared.Common.Logic.CurrentLogic.Accounts.Add(Accountinfo);
                    }
                }
                else
                {
                    // With no row tapped, adding shows a prompt and keeps the overlay open.
                    // Editing falls through and leaves CurrentLogic unchanged.
                    if (!edit)
                    {
                        ShowMsgControl showMsgControl = new ShowMsgControl(ShowMsgType.Normal, Language.StringByID(MyInternationalizationString.selectdevicestatuscondition), Language.StringByID(MyInternationalizationString.confrim), null, -1);
                        showMsgControl.Show();
                        return;
                    }
                }
                // The overlay closes and LogicCommunalPage is pushed onto HomePage, while this
                // MemberList stays in its parent.
                flMain.RemoveFromParent();
                LogicCommunalPage logicCommunalPage = new LogicCommunalPage();
                HomePage.Instance.AddChidren(logicCommunalPage);
                HomePage.Instance.PageIndex++;
                logicCommunalPage.Show(() => { });
            };
        }
    }
}
