/*
 * Shows and manages a door lock's normally-open mode and the list of automation logics tied to
 * that lock. Show builds the page once: a mode header drawn by ModeView, then a list area that
 * Read fills from the static Logic.SoneLogicList cache and RefreshView draws as rows. ModeView
 * redraws the header whenever the mode changes, whether from a button here or from
 * DoorLockCommonInfo callbacks, and then resizes the list area to the height the header leaves.
 * logicId, timeValue and timeLong carry the lock's open-mode logic between Show, ModeView and the
 * timed-open handler.
 */
namespace Shared.Phone.Device.Logic
{
	using Shared;
	using Shared.Common;
	using Shared.Phone;
	using Shared.Phone.Device.Logic.LogicView;
	using Shared.Phone.UserCenter;
	using Shared.Phone.UserCenter.DoorLock;
	using Shared.Phone.UserView;
	using Shared.R;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;

	public class SoneLogicList : FrameLayout
	{
		/// <summary>
		/// Points to the page most recently constructed; the back button sets it to null again.
		/// </summary>
		public static SoneLogicList soneLogicList;

		/// <summary>
		/// Called when the page closes, with the lock's normally-open state at that moment.
		/// </summary>
		public Action<bool> action;

		/// <summary>
		/// Kept in a field so the delegate added to DoorLockCommonInfo.UpdateCurrentDoorlockAction
		/// is this exact instance; it reacts only when the key equals the current lock's
		/// DeviceAddr.
		/// </summary>
		public Action<string, bool> updateCurrentDoorlockActionTemp;

		private FrameLayout fLayout;

		private FrameLayout listLogicFl;

		private VerticalRefreshLayout verticalRefresh;

		/// <summary>
		/// Id of the lock's open-mode logic; 0 means none is known, and ModeView then neither
		/// deletes a logic on close nor shows an end time.
		/// </summary>
		public int logicId;

		/// <summary>
		/// Open-mode duration in whole hours, either read from the logic's delay (in seconds) or
		/// typed in by the user.
		/// </summary>
		public int timeValue;

		/// <summary>
		/// Trigger time of the open-mode logic as a Unix timestamp in seconds; ModeView uses it
		/// once and then sets it back to 0.
		/// </summary>
		public int timeLong;

		/// <summary>
		/// Row whose swipe menu was opened last; starts as a placeholder tagged "0", which no real
		/// row gets because row tags start at 1.
		/// </summary>
		private RowLayout selectedRow;

		/// <summary>
		/// Counter that hands out row tags in RefreshView; it keeps growing across refreshes, so
		/// tags stay distinct.
		/// </summary>
		private int a;

		public SoneLogicList()
		{
			this.fLayout = new FrameLayout();
			this.listLogicFl = new FrameLayout();
			this.verticalRefresh = new VerticalRefreshLayout();
			RowLayout rowLayout = new RowLayout();
			rowLayout.Tag = "0";
			this.selectedRow = rowLayout;
			this.a = 1;
			base.Tag = "SoneLogic";
			SoneLogicList.soneLogicList = this;
		}

		/// <summary>
		/// Builds the whole page; async only because the lock's current open-mode logic is fetched
		/// before the header is drawn.
		/// </summary>
		public async void Show()
		{
			HomePage.Instance.ScrollEnabled = false;
			TopView topView = new TopView();
			base.AddChidren(topView.TopRowView(false));
			topView.toptitleNameBtn.TextID = MyInternationalizationString.openmode;
			// Back button: restores home-page scrolling, drops the static reference, removes the
			// page and reports the current mode to action.
			topView.clickBtn.MouseDownEventHandler += (object sender, MouseEventArgs e) => {
				HomePage.Instance.ScrollEnabled = true;
				SoneLogicList.soneLogicList = null;
				base.RemoveFromParent();
				if (this.action != null)
				{
					this.action(Send.CurrentDoorLock.IsDoorLockNormallyMode);
				}
			};
			FrameLayout frameLayout = new FrameLayout()
			{
				Y = topView.topRowLayout.Bottom,
				Height = Application.GetRealHeight(Method.H - 184),
				BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
			};
			base.AddChidren(frameLayout);
			if (Send.CurrentDoorLock.IsDoorLockNormallyMode)
			{
				// Only read when the lock is already in normally-open mode, so the header can show
				// when that mode ends.
				Logic logic = await SkipView.GetLogicIfon(Send.CurrentDoorLock);
				if (logic != null)
				{
					try
					{
						this.logicId = logic.LogicId;
						// The delay is stored in seconds and turned into whole hours, e.g. 7200 /
						// 60 / 60 = 2; a malformed or missing condition is ignored and the fields
						// keep their previous values.
						this.timeValue = int.Parse(logic.Conditions[0]["DoorLockOpenDelayTime"]) / 60 / 60;
						this.timeLong = int.Parse(logic.Conditions[0]["TriggerTime"]);
					}
					catch
					{
					}
				}
			}
			this.fLayout = new FrameLayout()
			{
				Width = Application.GetRealWidth(1080),
				Height = Application.GetRealHeight(645),
				BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
			};
			frameLayout.AddChidren(this.fLayout);
			this.listLogicFl = new FrameLayout()
			{
				Y = this.fLayout.Bottom,
				X = Application.GetRealWidth(58),
				Height = frameLayout.Height - this.fLayout.Height,
				Width = Application.GetRealWidth(1022),
				BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor
			};
			frameLayout.AddChidren(this.listLogicFl);
			this.listLogicFl.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft);
			// Must run after fLayout and listLogicFl exist, because ModeView resizes listLogicFl
			// to fit under the header.
			this.ModeView();
			FrameLayout frameLayout2 = new FrameLayout()
			{
				Height = Application.GetRealHeight(187),
				Width = Application.GetRealWidth(1022)
			};
			this.listLogicFl.AddChidren(frameLayout2);
			Button button3 = new Button()
			{
				Y = Application.GetRealHeight(46),
				X = Application.GetRealWidth(58),
				Width = Application.GetRealWidth(600),
				Height = Application.GetRealHeight(95),
				TextSize = 24f,
				TextColor = ZigbeeColor.Current.LogicTextBlackColor,
				TextAlignment = TextAlignment.CenterVertical
			}
;
			button3.TextID = MyInternationalizationString.openAutomationSone;
			frameLayout2.AddChidren(button3);
			Button button4 = new Button()
			{
				Width = Application.GetRealWidth(69),
				Height = Application.GetRealWidth(69),
				X = Application.GetRealWidth(890),
				Y = Application.GetRealHeight(60),
				UnSelectedImagePath = "ZigeeLogic/add.png"
			};
			frameLayout2.AddChidren(button4);
			// Transparent button spanning X 800 to 1022, so it covers the smaller add icon at 890
			// and gives it a wider tap area.
			Button button5 = new Button()
			{
				Width = Application.GetRealWidth(222),
				Height = Application.GetRealHeight(69),
				X = Application.GetRealWidth(800),
				Y = Application.GetRealHeight(60)
			};
			frameLayout2.AddChidren(button5);
			// Starts a new type-2 logic for this lock, with a condition starting at the current
			// hour and minute, one action aimed at the lock's address, and one account entry with
			// its address and endpoint, then opens it in the OneLogic editor on the next page.
			button5.MouseUpEventHandler += (object sender, MouseEventArgs e) => {
				string shortHour = DateTime.Now.ToString("HH");
				string shortMinute = DateTime.Now.ToString("mm");
				Dictionary<string, string> strs = new Dictionary<string, string>();
				strs.Add("Type", "0");
				strs.Add("IsValid", "1");
				strs.Add("DateType", "0");
				strs.Add("RemindTime", "0");
				strs.Add("EnDelay", "0");
				strs.Add("DelayTime", "0");
				strs.Add("DoorLockOpenDelayTime", "0");
				strs.Add("StartHour", shortHour);
				strs.Add("StartMin", shortMinute);
				Dictionary<string, object> objs = new Dictionary<string, object>();
				objs.Add("LinkType", 8);
				objs.Add("DeviceAddr", Send.CurrentDoorLock.DeviceAddr);
				objs.Add("Epoint", "200");
				objs.Add("PassData", "055704010113");
				Dictionary<string, string> strs1 = new Dictionary<string, string>();
				strs1.Add("Type", "8");
				strs1.Add("Option4", Send.CurrentDoorLock.DeviceAddr);
				strs1.Add("Option2", Send.CurrentDoorLock.DeviceEpoint.ToString());
				Logic.CurrentLogic = new Logic();
				Logic.CurrentLogic.IsEnable = 1;
				Logic.CurrentLogic.LogicType = 2;
				Logic.CurrentLogic.LogicName = Language.StringByID(MyInternationalizationString.openmode);
				Logic.CurrentLogic.Conditions.Add(strs);
				Logic.CurrentLogic.Actions.Add(objs);
				Logic.CurrentLogic.Accounts.Add(strs1);
				OneLogic oneLogic = new OneLogic();
				HomePage.Instance.AddChidren(oneLogic);
				HomePage instance = HomePage.Instance;
				int pageIndex = instance.PageIndex;
				instance.PageIndex = pageIndex + 1;
				oneLogic.Show(false);
			};
			// Replaces the instance created in the constructor; from here on ModeView repositions
			// this new list.
			this.verticalRefresh = new VerticalRefreshLayout()
			{
				Y = frameLayout2.Bottom,
				X = Application.GetRealWidth(46),
				Height = this.listLogicFl.Height - frameLayout2.Height,
				Width = this.listLogicFl.Width - Application.GetRealWidth(46)
			};
			this.listLogicFl.AddChidren(this.verticalRefresh);
			// Pull-to-refresh clears the shared cache first, since Read only fetches from the
			// gateway when the cache is empty.
			this.verticalRefresh.BeginHeaderRefreshingAction += () => {
				Logic.SoneLogicList.Clear();
				this.Read(false);
				this.verticalRefresh.EndHeaderRefreshing();
			};
			this.Read(true);
			// Lets other code switch the mode shown here; the change is applied and redrawn on the
			// main thread.
			DoorLockCommonInfo.LogicAction = (bool _bool) => {
				try
				{
					Application.RunOnMainThread(() => {
						Send.CurrentDoorLock.IsDoorLockNormallyMode = _bool;
						this.ModeView();
					});
				}
				catch
				{
				}
			};
			this.updateCurrentDoorlockActionTemp = (string DoorlockKey, bool _bool) => {
				string str = Send.CurrentDoorLock.DeviceAddr;
				if (DoorlockKey == str)
				{
					try
					{
						Application.RunOnMainThread(() => {
							Send.CurrentDoorLock.IsDoorLockNormallyMode = _bool;
							this.ModeView();
						});
					}
					catch
					{
					}
				}
			};
			DoorLockCommonInfo.UpdateCurrentDoorlockAction += this.updateCurrentDoorlockActionTemp;
		}

		/// <summary>
		/// Redraws the mode header from Send.CurrentDoorLock.IsDoorLockNormallyMode: open mode gets
		/// a close button and, when a logic id is known, an end-time line; closed mode gets a row
		/// for setting a timed open. The list area below is then moved and resized to fit.
		/// </summary>
		public void ModeView()
		{
			this.fLayout.RemoveAll();
			Button button = new Button()
			{
				X = Application.GetRealWidth(395),
				Y = Application.GetRealHeight(92),
				Width = Application.GetRealWidth(294),
				Height = Application.GetRealWidth(294)
			};
			this.fLayout.AddChidren(button);
			if (Send.CurrentDoorLock.IsDoorLockNormallyMode)
			{
				// The header is 780 tall in open mode and 645 otherwise; the list takes what is
				// left of Method.H - 184.
				this.fLayout.Height = Application.GetRealHeight(780);
				button.UnSelectedImagePath = "ZigeeLogic/openMode.png";
				FrameLayout frameLayout = new FrameLayout()
				{
					Y = Application.GetRealHeight(455),
					Height = Application.GetRealHeight(326),
					Width = Application.GetRealWidth(1080)
				};
				this.fLayout.AddChidren(frameLayout);
				Button button1 = new Button()
				{
					X = Application.GetRealWidth(86),
					Height = Application.GetRealHeight(127),
					Width = Application.GetRealWidth(907),
					Radius = (uint)Application.GetRealHeight(58),
					BackgroundColor = ZigbeeColor.Current.LogicBtnSaveBackgroundColor,
					TextID = MyInternationalizationString.closeUp,
					TextColor = ZigbeeColor.Current.LogicBtnSaveTextColor,
					TextSize = 16f
				};
				frameLayout.AddChidren(button1);
				// Closing: only when the lock confirms leaving normally-open mode is the stored
				// logic deleted and the header redrawn; otherwise a failure tip is shown. The
				// loading indicator is hidden in every case.
				button1.MouseUpEventHandler+=(async (object sender, MouseEventArgs e) => {
					CommonPage.Loading.Start();
					try
					{
						if (await DoorLockCommonInfo.DelNormallyOpenMode(Send.CurrentDoorLock, null))
						{
							if (this.logicId != 0)
							{
								Send.DelLogic(this.logicId);
							}
							Send.CurrentDoorLock.IsDoorLockNormallyMode = false;
							this.ModeView();
						}
						else
						{
							LogicView.TipView.ShowFlashTip(Language.StringByID(MyInternationalizationString.closeFailed), 1);
						}
					}
					catch
					{
					}
					finally
					{
						Application.RunOnMainThread(() => CommonPage.Loading.Hide());
					}
				});
				if (this.logicId != 0)
				{
					Button button2 = new Button()
					{
						Y = Application.GetRealHeight(196),
						X = Application.GetRealWidth(80),
						Width = Application.GetRealWidth(919),
						Height = Application.GetRealHeight(60),
						TextSize = 15f,
						TextColor = ZigbeeColor.Current.LogicTextBlackColor
					};
					frameLayout.AddChidren(button2);
					string str = Language.StringByID(MyInternationalizationString.timeSensitive);
					string str1 = Language.StringByID(MyInternationalizationString.yearSone);
					string str2 = Language.StringByID(MyInternationalizationString.monthSone);
					string str3 = Language.StringByID(MyInternationalizationString.numberSone);
					string str4 = Language.StringByID(MyInternationalizationString.hour1);
					string str5 = Language.StringByID(MyInternationalizationString.executeSone);
					string str6 = "";
					string str7 = "";
					int num = 0;
					int num1 = 0;
					int num2 = 0;
					// The first draw after Show uses the stored trigger time; clearing timeLong
					// makes later redraws compute now + timeValue hours instead, e.g. 2 hours at
					// 10:15 gives 12:15.
					if (this.timeLong != 0)
					{
						DateTime localTime = this.GetLocalTime(this.timeLong);
						str6 = localTime.Year.ToString();
						str7 = localTime.Month.ToString();
						num = int.Parse(localTime.ToString("dd"));
						num1 = int.Parse(localTime.ToString("HH"));
						num2 = localTime.Minute;
						this.timeLong = 0;
					}
					else
					{
						DateTime endTime = DateTime.Now.AddHours(this.timeValue);
						str6 = endTime.Year.ToString();
						str7 = endTime.Month.ToString();
						num = endTime.Day;
						num1 = endTime.Hour;
						num2 = endTime.Minute;
					}
					// Joins the labels and numbers as prefix, year, year label, month, month
					// label, day, day label, hour, hour label, minute, suffix; the numbers have no
					// leading zeros, so minute 5 shows as "5".
					button2.Text = string.Concat(new string[] { str, str6, str1, str7, str2, num.ToString(), str3, num1.ToString(), str4, num2.ToString(), str5 });
				}
			}
			else
			{
				this.fLayout.Height = Application.GetRealHeight(645);
				button.UnSelectedImagePath = "ZigeeLogic/noMode.png";
				FrameLayout frameLayout1 = new FrameLayout()
				{
					Y = Application.GetRealHeight(478),
					X = Application.GetRealWidth(58),
					Height = Application.GetRealHeight(138),
					Width = Application.GetRealWidth(1022),
					BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor
				};
				this.fLayout.AddChidren(frameLayout1);
				frameLayout1.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerBottomLeft);
				Button button3 = new Button()
				{
					Y = Application.GetRealHeight(40),
					X = Application.GetRealWidth(58),
					Width = Application.GetRealWidth(600),
					Height = Application.GetRealHeight(60),
					TextSize = 15f,
					TextColor = ZigbeeColor.Current.LogicTextBlackColor,
					TextAlignment = TextAlignment.CenterVertical
				}
;
				button3.TextID = MyInternationalizationString.timeSetSone;
				frameLayout1.AddChidren(button3);
				Button button4 = new Button()
				{
					Width = Application.GetRealWidth(104),
					Height = Application.GetRealWidth(104),
					X = Application.GetRealWidth(861),
					Y = Application.GetRealHeight(17),
					UnSelectedImagePath = "ZigeeLogic/nextIconSone.png"
				};
				frameLayout1.AddChidren(button4);
				Button button5 = new Button()
				{
					Width = Application.GetRealWidth(295),
					Height = Application.GetRealHeight(138),
					X = Application.GetRealWidth(700)
				};
				frameLayout1.AddChidren(button5);
				// Timed open: a confirm tip, then an input tip whose text is parsed as the number
				// of hours.
				button5.MouseUpEventHandler += (object sender, MouseEventArgs e) => LogicView.TipView.ShowConfrimTip(() => LogicView.TipView.ShowInputTip(true, async (string str) => {
					CommonPage.Loading.Start();
					bool pendingLogic = false;
					try
					{
						// Order matters: the lock is switched to normally-open first; only then
						// are the lock's old logics removed and a new one created for the given
						// hours.
						if (!(await DoorLockCommonInfo.SetNormallyOpenModeFuncAsync(Send.CurrentDoorLock)))
						{
							LogicView.TipView.ShowFlashTip(Language.StringByID(MyInternationalizationString.openFailed), 1);
						}
						else
						{
							pendingLogic = true;
							SkipView.DelAllLogic(Send.CurrentDoorLock);
							int num = await SkipView.LockAddModifyLogic(int.Parse(str), Send.CurrentDoorLock);
							pendingLogic = false;
							// LockAddModifyLogic returns the new logic id, where 0 means it
							// failed; in that case the open mode is turned off again so lock and
							// logic stay consistent.
							if (num == 0)
							{
								DoorLockCommonInfo.DelNormallyOpenMode(Send.CurrentDoorLock, null);
								LogicView.TipView.ShowFlashTip(Language.StringByID(MyInternationalizationString.addFailed), 1);
							}
							else
							{
								this.logicId = num;
								this.timeValue = int.Parse(str);
								Send.CurrentDoorLock.IsDoorLockNormallyMode = true;
								this.ModeView();
								// On success the header is redrawn and a history entry with code
								// 9001 is written for the lock.
								RenvetoDeviceDoorLockLogic.Current.AddDoorHistoryLog(Send.CurrentDoorLock, 9001, string.Empty);
							}
						}
					}
					catch
					{
						// pendingLogic is true only while the logic is being replaced, so an
						// exception in that window also undoes the open mode; exceptions outside
						// it only end the loading state.
						if (pendingLogic)
						{
							DoorLockCommonInfo.DelNormallyOpenMode(Send.CurrentDoorLock, null);
							LogicView.TipView.ShowFlashTip(Language.StringByID(MyInternationalizationString.addFailed), 1);
						}
					}
					finally
					{
						Application.RunOnMainThread(() => CommonPage.Loading.Hide());
					}
				}));
			}
			// Runs after both branches because the header height has just changed; the list's top
			// inset of 187 matches the height of the title row that Show puts in it.
			this.listLogicFl.Y = this.fLayout.Bottom;
			this.listLogicFl.X = Application.GetRealWidth(58);
			this.listLogicFl.Height = Application.GetRealHeight(Method.H - 184) - this.fLayout.Height;
			this.listLogicFl.Width = Application.GetRealWidth(1022);
			this.listLogicFl.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
			this.verticalRefresh.Y = Application.GetRealHeight(187);
			this.verticalRefresh.X = Application.GetRealWidth(46);
			this.verticalRefresh.Height = this.listLogicFl.Height - Application.GetRealHeight(187);
			this.verticalRefresh.Width = this.listLogicFl.Width - Application.GetRealWidth(46);
		}

		/// <summary>
		/// Fills the shared cache only when it is empty, keeping logics of type 2 that
		/// SkipView.ExistLogic links to the current lock; errors are swallowed. The view is always
		/// redrawn on the main thread afterwards, even if the fetch failed.
		/// </summary>
		private async void Read(bool yes)
		{
			CommonPage.Loading.Start();
			try
			{
				try
				{
					if (Logic.SoneLogicList.Count == 0)
					{
						List<int> logicId = await Send.GetLogicId(2);
						if (logicId.Count != 0)
						{
							// Reads as many logics as there are ids for type 2.
							List<Logic> logics = await Send.ReadList(logicId.Count, 2);
							for (int i = 0; i < logics.Count; i++)
							{
								Logic item = logics[i];
								if (item.LogicType != 2 || !SkipView.ExistLogic(item, Send.CurrentDoorLock))
								{
									continue;
								}
								Logic.SoneLogicList.Add(item);
							}
						}
					}
				}
				catch (Exception exception)
				{
					string message = exception.Message;
				}
			}
			finally
			{
				Application.RunOnMainThread(() => {
					CommonPage.Loading.Hide();
					this.RefreshView();
				});
			}
		}

		/// <summary>
		/// Rebuilds every row from the cache, skipping logics that do not belong to the current
		/// lock; each row has a name, a status icon, an enable switch, and swipe-out edit and
		/// delete buttons.
		/// </summary>
		public void RefreshView()
		{
			this.verticalRefresh.RemoveAll();
			foreach (Logic logic in Logic.SoneLogicList)
			{
				if (!SkipView.ExistLogic(logic, Send.CurrentDoorLock))
				{
					continue;
				}
				FrameLayout frameLayout = new FrameLayout()
				{
					Height = Application.GetRealHeight(184)
				};
				this.verticalRefresh.AddChidren(frameLayout);
				RowLayout rowLayout = new RowLayout()
				{
					LineColor = ZigbeeColor.Current.LogicBackgroundColor,
					BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor,
					SubViewWidth = Application.GetRealWidth(184)
				};
				rowLayout.Tag = this.a.ToString();
				frameLayout.AddChidren(rowLayout);
				// Opening one row's swipe menu closes the menu of the row opened before, unless it
				// is the same row.
				rowLayout.OpenMenuAction += () => {
					if (this.selectedRow.Tag.ToString() != rowLayout.Tag.ToString())
					{
						this.selectedRow.HideMenu();
					}
					this.selectedRow = rowLayout;
				};
				int num = this.a;
				this.a = num + 1;
				Button button = new Button()
				{
					Height = Application.GetRealHeight(58),
					Width = Application.GetRealWidth(350),
					Text = logic.LogicName,
					X = Application.GetRealWidth(12),
					Y = Application.GetRealHeight(3),
					TextAlignment = TextAlignment.CenterVertical,
					TextColor = ZigbeeColor.Current.LogicTextBlackColor,
					TextSize = 14f
				};
				rowLayout.AddChidren(button);
				FrameLayout frameLayout1 = new FrameLayout()
				{
					Width = Application.GetRealWidth(82),
					Height = Application.GetRealWidth(82),
					X = Application.GetRealWidth(17),
					Y = Application.GetRealHeight(84),
					Radius = (uint)Application.GetMinRealAverage(41),
					BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
				};
				rowLayout.AddChidren(frameLayout1);
				Button button1 = new Button()
				{
					Width = Application.GetRealWidth(58),
					Height = Application.GetRealWidth(58),
					Gravity = Gravity.Center
				};
				frameLayout1.AddChidren(button1);
				Button button2 = new Button()
				{
					Width = Application.GetRealWidth(104),
					Height = Application.GetRealWidth(63),
					UnSelectedImagePath = "ZigeeLogic/logicclose.png",
					SelectedImagePath = "ZigeeLogic/logicopen.png",
					X = Application.GetRealWidth(815),
					Y = Application.GetRealHeight(92)
				};
				rowLayout.AddChidren(button2);
				// IsEnable 1 shows the switch on, 0 shows it off; any other value leaves the
				// switch and icon at their defaults.
				if (logic.IsEnable == 1)
				{
					button2.IsSelected = true;
					button1.UnSelectedImagePath = "ZigeeLogic/function1.png";
					frameLayout1.BackgroundColor = ZigbeeColor.Current.LogicFunction1Color;
				}
				else if (logic.IsEnable == 0)
				{
					button2.IsSelected = false;
					button1.UnSelectedImagePath = "ZigeeLogic/nofunction.png";
					frameLayout1.BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor;
				}
				Button button3 = new Button()
				{
					BackgroundColor = ZigbeeColor.Current.LogicEditBlackColor1,
					Text = Language.StringByID(MyInternationalizationString.edit),
					TextColor = ZigbeeColor.Current.LogicBtnSaveTextColor
				};
				rowLayout.AddRightView(button3);
				Button button4 = new Button()
				{
					BackgroundColor = ZigbeeColor.Current.LogicDelBlackColor1,
					Text = Language.StringByID(MyInternationalizationString.del),
					TextColor = ZigbeeColor.Current.LogicBtnSaveTextColor
				};
				rowLayout.AddRightView(button4);
				Button button5 = new Button()
				{
					Y = frameLayout.Height - 1,
					Height = 1,
					Width = Application.GetRealWidth(976),
					BackgroundColor = ZigbeeColor.Current.LogicRowLayoutLineColor
				};
				frameLayout.AddChidren(button5);
				// Flips the switch, updates the icon and colour to match, and sends the new enable
				// state for that logic.
				button2.MouseUpEventHandler += (object sender1, MouseEventArgs e1) => {
					button2.IsSelected = !button2.IsSelected;
					if (button2.IsSelected)
					{
						logic.IsEnable = 1;
						button1.UnSelectedImagePath = "ZigeeLogic/function1.png";
						frameLayout1.BackgroundColor = ZigbeeColor.Current.LogicFunction1Color;
					}
					else
					{
						logic.IsEnable = 0;
						button1.UnSelectedImagePath = "ZigeeLogic/nofunction.png";
						frameLayout1.BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor;
					}
					Send.LogicControlSwitch(logic);
				};
				// Edit hands this very logic object to the OneLogic editor as Logic.CurrentLogic.
				button3.MouseUpEventHandler += (object sender, MouseEventArgs e) => {
					Logic.CurrentLogic = logic;
					OneLogic oneLogic = new OneLogic();
					HomePage.Instance.AddChidren(oneLogic);
					HomePage instance = HomePage.Instance;
					int pageIndex = instance.PageIndex;
					instance.PageIndex = pageIndex + 1;
					oneLogic.Show(false);
				};
				button4.MouseUpEventHandler += (object sender, MouseEventArgs e) => {
					ShowMsgControl showMsgControl = new ShowMsgControl(ShowMsgType.Confirm, Language.StringByID(MyInternationalizationString.doyouwanttodelete), Language.StringByID(MyInternationalizationString.confrim), null, -1);
					showMsgControl.Show();
					// After confirmation the logic is removed from the cache and its row from the
					// list, and a delete is sent for its id.
					showMsgControl.ConfirmClickEvent += () => {
						Logic.SoneLogicList.Remove(logic);
						frameLayout.RemoveFromParent();
						Send.DelLogic(logic.LogicId);
					};
				};
			}
		}
		/// <summary>
		/// Turns a Unix timestamp in seconds into local time: appending seven zeros multiplies by
		/// 10,000,000, giving 100-ns ticks, e.g. 86400 becomes 864000000000 ticks, one day, which
		/// is added to the Unix epoch converted to the current time zone.
		/// </summary>
		public global::System.DateTime GetLocalTime(int unixTimeStamp)
		{
			DateTime dateTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
			long num = long.Parse(string.Concat(unixTimeStamp.ToString(), "0000000"));
			TimeSpan timeSpan = new TimeSpan(num);
			DateTime renvetoDateTime = dateTime.Add(timeSpan);
			return renvetoDateTime;
		}
	}
}
