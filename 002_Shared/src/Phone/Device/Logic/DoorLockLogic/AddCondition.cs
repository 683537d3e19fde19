/*
 * Lists the members of the current door lock, lets the user pick one unlock method of a member,
 * and stores that choice in Logic.CurrentLogic as a trigger condition plus a matching account.
 * Show builds the title bar and a pull-to-refresh list, then calls Read. Read fetches members
 * through Send.AllMembers only when Send.LockList has no entries for this lock, then draws them
 * with UserAllView on the main thread. Tapping a member opens the SelectedUserID overlay. Its
 * complete button either adds a new condition or replaces the one at conditionsIndex, then opens
 * LockLogicCommunalPage.
 */
using System;
using System.Collections.Generic;
using Shared.Common;

namespace Shared.Phone.Device.Logic.DoorLockLogic
{
	using Logic = Shared.Common.Logic;

	public class AddCondition : FrameLayout
	{
		VerticalRefreshLayout middle;
		/// <summary>
		/// Starts as a detached Button, so the first "hide the previous selection" step always has
		/// something to hide.
		/// </summary>
		Button selectedIcon = new Button();
		/// <summary>
		/// -1 means a new condition is being added; any other value is the index in
		/// Logic.CurrentLogic.Conditions of the condition being edited.
		/// </summary>
		public int conditionsIndex = -1;
		public AddCondition()
		{
			Tag = "Logic";
		}

		public void Show()
		{
			var topView = new TopView();
			AddChidren(topView.TopRowView());

			topView.toptitleNameBtn.TextID = R.MyInternationalizationString.userlist;
			topView.clickBtn.MouseDownEventHandler += (sender, e) =>
			{
				RemoveFromParent();
			};

			middle = new VerticalRefreshLayout
			{
				Y = topView.topRowLayout.Bottom,
				Height = Application.GetRealHeight(Method.H - 184),
				BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
			};
			AddChidren(middle);

			middle.BeginHeaderRefreshingAction += () =>
			{
				// Key that ties cached members to one lock, e.g. address "ABC" with endpoint 1
				// gives "ABC_1".
				var macport = Send.CurrentDoorLock.DeviceAddr + "_" + Send.CurrentDoorLock.DeviceEpoint.ToString();
				for (int i = 0; i < Send.LockList.Count; i++)
				{
					if (Send.LockList[i].DoorLockMacPort == macport)
					{
						Send.LockList.Remove(Send.LockList[i]);
						// Remove shifts the later items down one place, so the index steps back;
						// otherwise the entry right after a removed one would be skipped.
						i--;
					}
				}
				// This lock now has no cached entries, so Read fetches it again from the lock.
				Read();
				middle.EndHeaderRefreshing();
			};
			Read();
		}

		public void Read()
		{
			CommonPage.Loading.Start();
			// Set when the cache already holds members for this lock, in which case no request is
			// sent.
			var d = false;
			var macport = Send.CurrentDoorLock.DeviceAddr + "_" + Send.CurrentDoorLock.DeviceEpoint.ToString();
			for (int i = 0; i < Send.LockList.Count; i++)
			{
				if (Send.LockList[i].DoorLockMacPort == macport)
				{
					d = true;
					break;
				}
			}
			// The list is cleared before the background task, and UserAllView rebuilds it once
			// loading ends.
			middle.RemoveAll();
			System.Threading.Tasks.Task.Run(async () =>
			{
				// Any exception from the fetch is caught. The finally block still hides the
				// loading indicator and draws whatever Send.LockList holds.
				try
				{
					if (!d)
					{
						var getMembers = await Send.AllMembers(macport);
						Send.LockList.AddRange(getMembers);
					}
				}
				catch
				{
				}
				finally
				{
					// View changes are marshalled to the main thread because this code runs inside
					// Task.Run.
					Application.RunOnMainThread(() =>
					{
						CommonPage.Loading.Hide();
						UserAllView(macport);
					});
				}
			});
		}
		public void UserAllView(string macport)
		{

			for (int i = 0; i < Send.LockList.Count; i++)
			{
				var user = Send.LockList[i];
				if (user.DoorLockMacPort != macport) continue;
				var funView = new FunView();
				funView.iconBtn.Visible = false;
				funView.funnameBtn.X = Application.GetRealWidth(81);
				funView.funnameBtn.Text = user.UserName;
				funView.funnextBtn.X = Application.GetRealWidth(941);
				funView.lineBtn.X = Application.GetRealWidth(81);
				funView.lineBtn.Width = Application.GetRealWidth(941);
				// The taller frame and blank line colour apply only when this member is the last
				// entry of the whole Send.LockList, not just the last member of this lock.
				if (Send.LockList.Count - 1 == i)
				{
					funView.funFrameLayout.Height = Application.GetRealHeight(180);
					funView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
				}
				middle.AddChidren(funView.FunFrameView());
				// user is declared inside the loop, so each row's handler opens its own member.
				funView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
				{

					SelectedUserID(user);

				};
			}
		}

		public void SelectedUserID(Send.MembershipIfon user)
		{
			// One row per unlock method. The value sizes the overlay panel.
			var count = user.UserIdMode.Count;

			var flMain = new FrameLayout
			{
				BackgroundColor = ZigbeeColor.Current.LogicTranslucentColor
			};
			AddChidren(flMain);
			var completeView = new CompleteView();
			flMain.AddChidren(completeView.Show(count));
			completeView.Btntitle.Text = user.UserName;
			EventHandler<MouseEventArgs> close = (sender, e) =>
			{
				// Closing the overlay turns home page scrolling back on, whether the user taps the
				// backdrop or cancel.
				Phone.UserView.HomePage.Instance.ScrollEnabled = true;
				flMain.RemoveFromParent();
			};
			flMain.MouseUpEventHandler += close;
			completeView.Btncancel.MouseUpEventHandler += close;

			VerticalScrolViewLayout scrollview = null;
			// With more than nine methods, the panel is sized for six rows and the rows go into a
			// scroll view, e.g. 12 methods give a 160 × 6 = 960 unit high viewport.
			if (count > 9)
			{
				count = 6;
				scrollview = new VerticalScrolViewLayout
				{
					Y = Application.GetRealHeight(160),
					Height = Application.GetRealHeight(160 * count),
				};
				completeView.Show(count).AddChidren(scrollview);

				scrollview.RemoveAll();
			}
			// These hold the pending choice. Row taps fill them and the complete button reads
			// them.
			var userId = "";
			var openMode = "";
			var accountName = "";
			var SelectedDeviceStatuscondition = "";

			for (int i = 0; i < user.UserIdMode.Count; i++)
			{
				var userifon = user.UserIdMode[i];

				var lockView = new mFunView();

				// This tests the real method count, because count may already have been cut to 6.
				if (user.UserIdMode.Count > 9)
				{
					scrollview.AddChidren(lockView.Show());
				}
				else
				{
					// Rows are stacked 160 units apart below a 160 unit header: i = 0 at 160, i =
					// 2 at 480.
					lockView.frameLayout.Y = Application.GetRealHeight(160 + (160 * i));
					completeView.Show(count).AddChidren(lockView.Show());
				}
				lockView.titleBtn.Text = userifon.ModeName;
				if (user.UserIdMode.Count - 1 == i)
				{
					lockView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
				}

				lockView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
				{
					// A non-empty value marks that a row was tapped in this overlay. The complete
					// button checks it.
					SelectedDeviceStatuscondition = "DoorLock";
					selectedIcon.Visible = false;
					selectedIcon = lockView.selectedIconBtn;
					lockView.selectedIconBtn.Visible = true;
					userId = userifon.UserId;
					openMode = userifon.OpenMode.ToString();
					accountName = completeView.Btntitle.Text + lockView.titleBtn.Text;

				};

				// A method without a name is labelled with its user id plus the localized name for
				// open mode 0, 3 or 15. Any other mode shows the id alone.
				if (string.IsNullOrEmpty(lockView.titleBtn.Text))
				{
					var mode = "";
					switch (userifon.OpenMode)
					{
						case 0:
							mode = Language.StringByID(R.MyInternationalizationString.lockpassword);
							break;
						case 3:
							mode = Language.StringByID(R.MyInternationalizationString.ic);
							break;
						case 15:
							mode = Language.StringByID(R.MyInternationalizationString.fingerprint);
							break;
					}
					lockView.titleBtn.Text = userifon.UserId + mode;
				}
				// When editing, the row whose open mode and user id match the stored condition is
				// pre-marked. This only marks the icon and does not fill userId or openMode.
				if (conditionsIndex != -1)
				{

					if (conditionsIndex != -1)
					{
						var conditions = Logic.CurrentLogic.Conditions[conditionsIndex];
						if (conditions["AttriButeId"] == userifon.OpenMode.ToString() && conditions["AttriButeData2"] == userifon.UserId)
						{
							selectedIcon.Visible = false;
							selectedIcon = lockView.selectedIconBtn;
							lockView.selectedIconBtn.Visible = true;
						}
					}
				}
			}
			completeView.Btncomplete.MouseUpEventHandler += (sender, e) =>
			{
				var condition = new Dictionary<string, string>{
					{ "Type", "1" },
					{ "IsValid", "1" },//是否有效
					{ "MacAddr", Send.CurrentDoorLock.DeviceAddr},//mac
					{ "Epoint", Send.CurrentDoorLock.DeviceEpoint.ToString()},//epoint
					{ "Cluster_ID", "64529" },
					{ "AttriButeId",openMode },//属性名 3ic15指纹0密码
					{ "AttriButeData2", userId},//用户编号
					{ "AttriButeData1","2"},
					{ "Range", "0"}
				};

				var account = new Dictionary<string, string>{
					{ "Type", "1" },
					{ "Account", Shared.Common.Config.Instance.Guid },
					{ "AccountName", accountName },//显示名称 成员名字+开锁方式
					{ "Option4", Send.CurrentDoorLock.DeviceAddr},//mac
					{ "Option2", Send.CurrentDoorLock.DeviceEpoint.ToString()},//epoint
					{ "UserId", userId}//用户编号
									};

				// Only a tapped row writes anything to the logic.
				if (SelectedDeviceStatuscondition != "")
				{
					if (conditionsIndex == -1)
					{
						// A new condition is skipped if the same lock already has one with this
						// open mode and user id. The account is checked separately, by lock and
						// user id, so each is added only when missing.
						var isCondition = false;
						var isAccount = false;
						for (int i = 0; i < Logic.CurrentLogic.Conditions.Count; i++)
						{
							if (Logic.CurrentLogic.Conditions[i]["Type"] == "1" &&
								Logic.CurrentLogic.Conditions[i]["MacAddr"] == Send.CurrentDoorLock.DeviceAddr &&
								Logic.CurrentLogic.Conditions[i]["Epoint"] == Send.CurrentDoorLock.DeviceEpoint.ToString() &&
								Logic.CurrentLogic.Conditions[i]["AttriButeId"] == condition["AttriButeId"] &&
								Logic.CurrentLogic.Conditions[i]["AttriButeData2"] == condition["AttriButeData2"]
							)
							{
								isCondition = true;
								break;
							}
						}
						for (int i = 0; i < Logic.CurrentLogic.Accounts.Count; i++)
						{
							if (Logic.CurrentLogic.Accounts[i]["Type"] == "1" &&
								Logic.CurrentLogic.Accounts[i]["Option4"] == Send.CurrentDoorLock.DeviceAddr &&
								Logic.CurrentLogic.Accounts[i]["Option2"] == Send.CurrentDoorLock.DeviceEpoint.ToString() &&
								Logic.CurrentLogic.Accounts[i]["UserId"] == userId)
							{
								isAccount = true;
								break;
							}
						}

						if (!isCondition)
							Logic.CurrentLogic.Conditions.Add(condition);

						if (!isAccount)
							Logic.CurrentLogic.Accounts.Add(account);
					}
					else
					{
						// The old user id is read before the condition is replaced, because it is
						// needed to find the account to swap.
						var userid = Logic.CurrentLogic.Conditions[conditionsIndex]["AttriButeData2"];
						Logic.CurrentLogic.Conditions.RemoveAt(conditionsIndex);
						Logic.CurrentLogic.Conditions.Insert(conditionsIndex, condition);
						// The first type "1" account with the old user id is replaced in place,
						// which keeps the list order. If none matches, no account is added.
						for (int i = 0; i < Logic.CurrentLogic.Accounts.Count; i++)
						{
							if (Logic.CurrentLogic.Accounts[i]["Type"] == "1" &&
								Logic.CurrentLogic.Accounts[i]["UserId"] == userid)
							{
								Logic.CurrentLogic.Accounts.RemoveAt(i);
								Logic.CurrentLogic.Accounts.Insert(i, account);
								break;
							}
						}
					}
				}
				else
				{
					// With no row tapped, adding shows a tip and stops. Editing keeps the existing
					// condition and moves on.
					if (conditionsIndex == -1)
					{
						var showMsgControl = new Phone.UserCenter.ShowMsgControl(Phone.UserCenter.ShowMsgType.Normal, Language.StringByID(R.MyInternationalizationString.usertip), Language.StringByID(R.MyInternationalizationString.confrim), null, -1);
						showMsgControl.Show();
						return;
					}
				}
				// The next page is pushed onto the home page, and PageIndex is raised to match.
				var lockLogicCommunalPage = new LockLogicCommunalPage();
				Phone.UserView.HomePage.Instance.AddChidren(lockLogicCommunalPage);
				Phone.UserView.HomePage.Instance.PageIndex++;
				lockLogicCommunalPage.Show(() =>
				{

				});
			};
		}
	}
}
