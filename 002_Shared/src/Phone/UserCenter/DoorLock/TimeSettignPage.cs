/*
 * Shows a page that either reads and corrects a ZigBee door lock's clock or edits the start and
 * end of a validity period held in DoorLockCommonInfo. The timeType string passed to the
 * constructor picks the mode. Show sets the title and back actions, then MidFrameLayoutContent
 * lays out a date row and a time row; tapping either row opens ClickHandle's wheel pickers in a
 * bottom panel. Picker selections land in the shared cur* fields. In validity modes the panel's
 * own Complete button checks ordering with CheckValidTime and writes DoorLockCommonInfo, while in
 * clock mode btnFinish sends the chosen moment through DoorLockTimeFinishHandle. Lock time arrives
 * asynchronously: ReadDoorlockTime polls from a background thread, and DeviceInfoChange, reached
 * through the gateway's StatusList registration that RemoveFromParent undoes, updates the labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using Android.Graphics;

using ZigBee.Device;
using System.Runtime.InteropServices;
using Shared.Common;
using System.Threading.Tasks;
using ZigBee.Common;

namespace Shared.Phone.UserCenter.DoorLock
{
	/// <summary>
	/// Implements IStatus so the gateway can hand device reports to DeviceInfoChange while this
	/// page sits in ZbGateway.StatusList.
	/// </summary>
	public class TimeSettignPage : DoorLockCommonLayout, IStatus
	{
		private ZigBee.Device.DoorLock doorLock;

		/// <summary>
		/// Last clock value reported by the lock. It stays default(DateTime), whose Year is 1,
		/// until DeviceInfoChange receives a report, and MidFrameLayoutContent tests that Year to
		/// learn whether a reading has arrived.
		/// </summary>
		private DateTime CurentDoorLockTime;

		/// <summary>
		/// Value labels of the date and time rows. They are created in MidFrameLayoutContent and
		/// rewritten by DeviceInfoChange.
		/// </summary>
		private Button textDisplayDate;
		private Button textDisplayTime;

		/// <summary>
		/// Pending selection shared by the picker handlers in ClickHandle and read by
		/// DoorLockTimeFinishHandle; each field is 0 until a picker sets it.
		/// </summary>
		private int curYear;
		private int curMonth;
		private int curDay;
		private int curHour;
		private int curMin;
		private int curSec;

		/// <summary>
		/// 设置时间回调
		/// </summary>
		public Action timeSetAction;

		/// <summary>
		/// Mode string: "DoorLockTime" for the lock clock, "ValidTime" or "InValidTime" for the
		/// period bounds. Any other value gets the clock title in Show, but the non-clock layout
		/// wherever the code compares against "DoorLockTime".
		/// </summary>
		private string setTimeType = "";

		/// <summary>
		/// Deadline for the outstanding time read. DateTime.MaxValue means no read is pending, so
		/// the timeout check in ReadDoorlockTime cannot fire.
		/// </summary>
		private DateTime waitGetDoorLockTime = DateTime.MaxValue;

		public TimeSettignPage(ZigBee.Device.DoorLock doorLock,string timeType)
		{
			this.doorLock = doorLock;
			setTimeType = timeType;

			this.BackgroundColor = ZigbeeColor.Current.GXCTopViewBackgroundColor;

			DoorLockCommonInfo.GetDoorLockZoneTime();

			// Registers the page for DeviceInfoChange callbacks; the entry is removed only in the
			// RemoveFromParent override.
			ZbGateway.StatusList.Add(this);
		}

		public void Show()
		{
			// Title follows the mode, and any unrecognised mode falls through to the clock title.
			if (setTimeType == "ValidTime")
			{
				TopFrameLayout(this, Language.StringByID(R.MyInternationalizationString.ValidTime));
			}
			else if (setTimeType == "InValidTime")
			{
				TopFrameLayout(this, Language.StringByID(R.MyInternationalizationString.InValidTime));
			}
			else
			{
				TopFrameLayout(this, Language.StringByID(R.MyInternationalizationString.DoorLockTime));

			}

			// The back arrow and its surrounding frame both close the page, which through the
			// override below also unregisters it from StatusList.
			EventHandler<MouseEventArgs> theBackAction = (sender, e) =>
			{
				this.RemoveFromParent();
			};

			btnBack.MouseUpEventHandler += theBackAction;

			btnBackFrameLayout.MouseUpEventHandler += theBackAction;

			// The base layout call comes first because MidFrameLayoutContent adds its rows to
			// midFrameLayout.
			MidFrameLayout(this);

			MidFrameLayoutContent();

		}

		public void MidFrameLayoutContent()
		{
			// Clock mode starts polling the lock's time at once. The loading indicator shown there
			// is hidden by a reply, by a timeout tip, or at the end of this method if a reading
			// already exists.
			if (setTimeType == "DoorLockTime")
			{
				ReadDoorlockTime();
			}
			FrameLayout zoneFrameLayout = new FrameLayout()
			{
				BackgroundColor = ZigbeeColor.Current.XMWhite,
			};
			midFrameLayout.AddChidren(zoneFrameLayout);

			if (setTimeType == "DoorLockTime")
			{
				// The extra 1 leaves room for the separator that AddDoorLocksTimeRow draws at a
				// scaled Y of 150. Other modes collapse this block to zero height, so the date row
				// starts at the top.
				zoneFrameLayout.Height = Application.GetRealHeight(150) + 1;
				AddDoorLocksTimeRow(zoneFrameLayout);
			}
			else
			{
				zoneFrameLayout.Height = Application.GetRealHeight(0);
			}

			FrameLayout dateTimeSetFrameLayout = new FrameLayout()
			{
				Y = zoneFrameLayout.Bottom,
			};
			midFrameLayout.AddChidren(dateTimeSetFrameLayout);

			// Snapshot of the zone time taken when the rows are built. Every picker opened from
			// these rows starts from it, and the year choices are counted from its year.
			DateTime dtNow = DoorLockCommonInfo.DoorlockZoneTime;

			// Builds two rows with the same structure: index 0 is the date row and index 1 the
			// time row. The branches below position them and fill their labels.
			for (int i = 0; i < 2; i++)
			{
				FrameLayout rowFrameLayout = new FrameLayout()
				{
					Height = Application.GetRealHeight(150),
					BackgroundColor = ZigbeeColor.Current.XMWhite,
				};
				dateTimeSetFrameLayout.AddChidren(rowFrameLayout);

				Button btnTypeText = new Button()
				{
					Width = Application.GetRealWidth(560),
					Height = Application.GetRealHeight(58),
					X = Application.GetRealWidth(58),
					TextColor = ZigbeeColor.Current.XMBlack,
					TextAlignment = TextAlignment.CenterLeft,
					TextSize = 12
				};
				rowFrameLayout.AddChidren(btnTypeText);

				FrameLayout dateTextFrameLayout = new FrameLayout()
				{
					Width = Application.GetRealWidth(333),
					Height = Application.GetRealHeight(58),
					X = Application.GetRealWidth(620),
				};
				rowFrameLayout.AddChidren(dateTextFrameLayout);

				FrameLayout rightNextFrameLayout = new FrameLayout()
				{
					Width = Application.GetRealWidth(116),
					Height = Application.GetRealHeight(58),
					X = Application.GetRealWidth(956),
				};
				rowFrameLayout.AddChidren(rightNextFrameLayout);

				Button btnRightNext = new Button()
				{
					Width = Application.GetRealWidth(58),
					Height = Application.GetRealHeight(58),
					UnSelectedImagePath = "Item/RightNext.png",
					SelectedImagePath = "Item/Down.png",
				};
				rightNextFrameLayout.AddChidren(btnRightNext);

				FrameLayout singleLine = new FrameLayout()
				{
					Width = Application.GetRealWidth(965),
					Height = 1,
					X = Application.GetRealWidth(58),
					BackgroundColor = ZigbeeColor.Current.XMRowLine,
				};
				dateTimeSetFrameLayout.AddChidren(singleLine);

				if (i == 0)

				{
					// Label, value box and arrow share one Y so they line up vertically inside the
					// 150-high row.
					btnTypeText.Y = dateTextFrameLayout.Y = rightNextFrameLayout.Y = Application.GetRealHeight(50);
					singleLine.Y = Application.GetRealHeight(150);

					textDisplayDate = new Button()
					{
						TextColor = ZigbeeColor.Current.XMGray3,
						TextAlignment = TextAlignment.CenterRight,
						TextSize = 12,
						Text = "_" + Language.StringByID(R.MyInternationalizationString.Year) +
						 "_" + Language.StringByID(R.MyInternationalizationString.Month) + "_" +
						 Language.StringByID(R.MyInternationalizationString.Day)

					};
					dateTextFrameLayout.AddChidren(textDisplayDate);

					if (setTimeType != "DoorLockTime")
					{
						btnTypeText.Text = Language.StringByID(R.MyInternationalizationString.Date);

						if (setTimeType == "ValidTime")
						{
							// Validity modes show only the stored month and day. For example,
							// month 3 and day 7 read as "3", the month word, "7", the day word; no
							// year is shown.
							textDisplayDate.Text = DoorLockCommonInfo.ValidDateMonth.ToString() + Language.StringByID(R.MyInternationalizationString.Month) +
                                DoorLockCommonInfo.ValidDateDay.ToString() + Language.StringByID(R.MyInternationalizationString.Day);
						}
						else if (setTimeType == "InValidTime")
						{
							textDisplayDate.Text = DoorLockCommonInfo.InValidDateMonth.ToString() + Language.StringByID(R.MyInternationalizationString.Month) +
                                 DoorLockCommonInfo.InValidDateDay.ToString() + Language.StringByID(R.MyInternationalizationString.Day);
						}
					}
					else
					{
						btnTypeText.Text = Language.StringByID(R.MyInternationalizationString.CurrentDate);
					}
				}
				else if (i == 1)
				{
					// Offset by 1 so the second row starts below the first row's 1-pixel
					// separator.
					rowFrameLayout.Y = 1 + Application.GetRealHeight(150);

					btnTypeText.Y = dateTextFrameLayout.Y = rightNextFrameLayout.Y = Application.GetRealHeight(50);
					singleLine.Y = Application.GetRealHeight(294);

					textDisplayTime = new Button()
					{
						TextColor = ZigbeeColor.Current.XMGray3,
						TextAlignment = TextAlignment.CenterRight,
						TextSize = 12,
						Text = "00:00",
					};
					dateTextFrameLayout.AddChidren(textDisplayTime);

					if (setTimeType != "DoorLockTime")
					{
						btnTypeText.Text = Language.StringByID(R.MyInternationalizationString.Time);

						if (setTimeType == "ValidTime")
						{
							// Minutes below 10 get a leading zero while hours do not, so hour 9
							// and minute 5 read 9:05.
							if (DoorLockCommonInfo.ValidDateMinute < 10)
							{
								textDisplayTime.Text = DoorLockCommonInfo.ValidDateHour.ToString() + ":0" + DoorLockCommonInfo.ValidDateMinute.ToString();
							}
							else
							{
								textDisplayTime.Text = DoorLockCommonInfo.ValidDateHour.ToString() + ":" + DoorLockCommonInfo.ValidDateMinute.ToString();
							}
						}
						else if (setTimeType == "InValidTime")
						{
							if (DoorLockCommonInfo.InValidDateMinute < 10)
							{
								textDisplayTime.Text = DoorLockCommonInfo.InValidDateHour.ToString() + ":0" + DoorLockCommonInfo.InValidDateMinute.ToString();
							}
							else
							{
								textDisplayTime.Text = DoorLockCommonInfo.InValidDateHour.ToString() + ":" + DoorLockCommonInfo.InValidDateMinute.ToString();
							}
						}
					}
					else
					{
						btnTypeText.Text = Language.StringByID(R.MyInternationalizationString.CurrentTime);
					}
					// The last row needs no bottom separator.
					singleLine.Visible = false;
				}

				// A C# for loop shares one i across all iterations, so the handler captures this
				// per-iteration copy. Capturing i would make every row see its final value 2,
				// which matches neither branch in ClickHandle.
				int curIndex = i;
				EventHandler<MouseEventArgs> theClickHandle = (sender, e) =>
				{
					ClickHandle(curIndex, dtNow);
				};

				// Each element of the row, including its value label, gets the same handler, so a
				// tap anywhere on the row opens the picker.
				rowFrameLayout.MouseDownEventHandler += theClickHandle;
				btnTypeText.MouseDownEventHandler += theClickHandle;
				dateTextFrameLayout.MouseDownEventHandler += theClickHandle;
				rightNextFrameLayout.MouseDownEventHandler += theClickHandle;
				btnRightNext.MouseDownEventHandler += theClickHandle;

				if (curIndex == 0)
				{
					textDisplayDate.MouseDownEventHandler += theClickHandle;
				}
				else
				{
					textDisplayTime.MouseDownEventHandler += theClickHandle;
				}

			}

			// Cancel and a tap on the dimmed overlay both close the picker without touching the
			// cur* fields or DoorLockCommonInfo.
			btnCancel.MouseUpEventHandler += (sender1, e1) =>
			  {
				  shadowRadiusFrameLayout.RemoveFromParent();
			  };

			// The shared Finish button acts only in clock mode; validity modes use the Complete
			// button that ClickHandle adds to the picker panel.
			btnFinish.MouseUpEventHandler += (sender1, e1) =>
			 {
				 if (setTimeType == "DoorLockTime")
				 {
					 DoorLockTimeFinishHandle();

				 }
			 };

			shadowRadiusFrameLayout.MouseUpEventHandler += (sender1, e1) =>
			  {
				  shadowRadiusFrameLayout.RemoveFromParent();

			  };

			if (setTimeType == "DoorLockTime")
			{
				// A Year other than 1 means DeviceInfoChange has already stored a reading, so the
				// pending deadline is cleared and the loading indicator is hidden.
				if (CurentDoorLockTime.Year != 1)
				{
					waitGetDoorLockTime = DateTime.MaxValue;
					Shared.Common.CommonPage.Loading.Hide();
				}
			}

		}

		/// <summary>
		/// Adds the clock-mode row that names the time zone derived from the home longitude.
		/// Tapping the zone text pushes the zone time to the lock.
		/// </summary>
		private void AddDoorLocksTimeRow(FrameLayout zoneFrameLayout)
		{
			FrameLayout rowFrameLayout = new FrameLayout()
			{
				Height = Application.GetRealHeight(150),
				BackgroundColor = ZigbeeColor.Current.XMWhite,
			};
			zoneFrameLayout.AddChidren(rowFrameLayout);

			Button btnTypeText = new Button()
			{
				Width = Application.GetRealWidth(560),
				Height = Application.GetRealHeight(58),
				X = Application.GetRealWidth(58),
				TextColor = ZigbeeColor.Current.XMBlack,
				TextAlignment = TextAlignment.CenterLeft,
				TextSize = 12,
				Y = Application.GetRealHeight(46),
				Text = Language.StringByID(R.MyInternationalizationString.CurZone),
			};
			rowFrameLayout.AddChidren(btnTypeText);

			Button textDisplayZone = new Button()
			{
				Width = Application.GetRealWidth(333),
				Height = Application.GetRealHeight(58),
				X = Application.GetRealWidth(689),
				Y = Application.GetRealHeight(46),
				TextAlignment = TextAlignment.CenterRight,
				TextColor = ZigbeeColor.Current.XMGray4,
				TextSize = 14,
			};
			rowFrameLayout.AddChidren(textDisplayZone);

			textDisplayZone.Text = zoneData();
			textDisplayZone.MouseDownEventHandler += (sender, e) =>
			{
				// Rebuilding the DateTime from its parts drops sub-second precision. The result is
				// then turned into a Unix timestamp string and parsed to int for the lock. The
				// task is started without waiting, and this handler shows no result.
				DateTime dtNow = DoorLockCommonInfo.GetDoorLockZoneTime();
				DateTime SynDateTime = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, dtNow.Hour, dtNow.Minute, dtNow.Second);

				string unixTimeStamp = DoorLockCommonInfo.GetUnixTimeStamp(SynDateTime);
				doorLock.RectifyDoorLockTimeAsync(int.Parse(unixTimeStamp));

			};

			FrameLayout spaceLine = new FrameLayout()
			{
				Width = Application.GetRealWidth(965),
				Height = 1,
				X = Application.GetRealWidth(58),
				Y = Application.GetRealHeight(150),
				BackgroundColor = ZigbeeColor.Current.XMRowLine,
			};
			zoneFrameLayout.AddChidren(spaceLine);

		}

		/// <summary>
		/// Maps the zone string to display text. For example, "+8" gives zone 8 and CurZoneText8,
		/// "-5" gives WestZoneText5, and "+0" gives CurZoneText0.
		/// </summary>
		private string zoneData()
		{
			string str = "";
			int zone = 0;
			string timeZone = DoorLockCommonInfo.CaculateTimeZone(Config.Instance.Home.Longitude);
			// int.Parse accepts the leading sign, so "+0" yields 0 and zone stays 0. Otherwise
			// Substring(1) strips the sign, so "+8" yields zone 8.
			if (int.Parse(timeZone) != 0)
			{
				zone = int.Parse(timeZone.Substring(1));
			}

			// Zones 1 to 12 on either side map to list index zone - 1.
			if (timeZone.Contains('+'))
			{
				if (zone == 0)
				{
					str = Language.StringByID(R.MyInternationalizationString.CurZoneText0);
				}
				else
				{
					str = EastZoneList(zone - 1);
				}
			}
			else if (timeZone.Contains('-'))
			{
				str = WestZoneList(zone - 1);
			}
			else
			{
				str = Language.StringByID(R.MyInternationalizationString.CurZoneText0);
			}

			return str;
		}

		/// <summary>
		/// 东区列表
		/// </summary>
		/// <param name="x"></param>
		/// <returns></returns>
		private string EastZoneList(int x)
		{
			// Index 0 holds CurZoneText1, so index x is the text for zone x + 1. Any x outside 0
			// to 11 makes list[x] throw ArgumentOutOfRangeException.
			string[] str = {
			Language.StringByID(R.MyInternationalizationString.CurZoneText1),
			Language.StringByID(R.MyInternationalizationString.CurZoneText2),
			Language.StringByID(R.MyInternationalizationString.CurZoneText3),
			Language.StringByID(R.MyInternationalizationString.CurZoneText4),
			Language.StringByID(R.MyInternationalizationString.CurZoneText5),
			Language.StringByID(R.MyInternationalizationString.CurZoneText6),
			Language.StringByID(R.MyInternationalizationString.CurZoneText7),
			Language.StringByID(R.MyInternationalizationString.CurZoneText8),
			Language.StringByID(R.MyInternationalizationString.CurZoneText9),
			Language.StringByID(R.MyInternationalizationString.CurZoneText10),
			Language.StringByID(R.MyInternationalizationString.CurZoneText11),
			Language.StringByID(R.MyInternationalizationString.CurZoneText12),
            };

			List<string> list = new List<string>(str);

			return list[x];
		}

		/// <summary>
		/// 西区时区列表
		/// </summary>
		/// <param name="x"></param>
		/// <returns></returns>
		private string WestZoneList(int x)
		{
			// Same layout as EastZoneList: index x is WestZoneText(x + 1), valid only for x from 0
			// to 11.
			string[] str = {
			Language.StringByID(R.MyInternationalizationString.WestZoneText1),
			Language.StringByID(R.MyInternationalizationString.WestZoneText2),
			Language.StringByID(R.MyInternationalizationString.WestZoneText3),
			Language.StringByID(R.MyInternationalizationString.WestZoneText4),
			Language.StringByID(R.MyInternationalizationString.WestZoneText5),
			Language.StringByID(R.MyInternationalizationString.WestZoneText6),
			Language.StringByID(R.MyInternationalizationString.WestZoneText7),
			Language.StringByID(R.MyInternationalizationString.WestZoneText8),
			Language.StringByID(R.MyInternationalizationString.WestZoneText9),
			Language.StringByID(R.MyInternationalizationString.WestZoneText10),
			Language.StringByID(R.MyInternationalizationString.WestZoneText11),
			Language.StringByID(R.MyInternationalizationString.WestZoneText12)
            };

			List<string> list = new List<string>(str);
			return list[x];
		}

		/// <summary>
		/// Rounds longitude to the nearest 15-degree zone and returns it with an explicit sign. For
		/// example, 121.5 gives 8 remainder 1.5, so "+8". For -100 the quotient truncates to -6 and
		/// the remainder's absolute value is 10, which moves the zone to "-7".
		/// </summary>
		public static string CaculateTimeZone(double currentLon)
		{
			int timeZone;
			// The int cast truncates toward zero, so -80 / 15 = -5.33 becomes -5.
			int temp = (int)(currentLon / 15);
			double zonetmp = Math.Abs(currentLon % 15);
			// Remainders up to 7.5 degrees keep the truncated zone; larger ones move one zone away
			// from zero. For example, 112.6 has remainder 7.6 and becomes +8.
			if (zonetmp <= 7.5)
			{
				timeZone = temp;
			}
			else
			{
				timeZone = temp + (currentLon > 0 ? 1 : -1);
			}

			// A sign is always prefixed, and zero comes out as "+0".
			if (timeZone < 0)
			{
				return "-" + Math.Abs(timeZone);
			}
			else
			{
				return "+" + Math.Abs(timeZone);
			}

		}

		public static int GetLocalTime(int unix)
		{

			string timeZone = CaculateTimeZone(Shared.Common.Config.Instance.Home.Longitude);

			// Adds 8 * 3600 = 28800 seconds to the input, so 1000 returns 29800.
			int LocalTime = unix + 8 * 3600;

			return LocalTime;
		}

		/// <summary>
		/// 查询门禁时间
		/// </summary>
		private void ReadDoorlockTime()
		{
			// Shown before polling starts. It is hidden by a reply in DeviceInfoChange, by the
			// timeout branch below, or by MidFrameLayoutContent when a reading already exists.
			Shared.Common.CommonPage.Loading.Start("");

			// Polls the lock every 5 seconds for as long as the page has a parent. A reply never
			// stops the loop; it only resets the deadline.
			Thread readDoorLockTimeTask = new Thread(() =>
			{

				while (Parent != null)
				{
					// The deadline set on the previous pass is about 5 seconds old after the
					// sleep. It is exceeded unless DeviceInfoChange reset it to MaxValue in the
					// meantime. The first pass starts at MaxValue and so never times out.
					if (DateTime.Now > waitGetDoorLockTime)
					{
						Application.RunOnMainThread(() =>
						{
							new Tip()
							{
								MaxWidth = 150,
								Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime),
								Direction = AMPopTipDirection.None,
								CloseTime = 2,
							}.Show(Shared.Common.CommonPage.Instance);

							Shared.Common.CommonPage.Loading.Hide();

						});
					}

					// Arms a new 5-second deadline before sending the next read, so each request
					// gets its own timeout window.
					waitGetDoorLockTime = DateTime.Now.AddSeconds(5);
					doorLock.ReadAttri(Cluster_ID.DoorLock, AttriButeId.Switch);

					Thread.Sleep(5 * 1000);
				}
			})
			{
				// A background thread does not keep the process alive on its own.
				IsBackground = true
			};

			readDoorLockTimeTask.Start();

		}

		private void DoorLockTimeFinishHandle()
		{

			// Runs the gateway round trip off the UI thread; every UI change is marshalled back
			// through RunOnMainThread.
			Task.Run(async () =>
		   {
			   try
			   {
				   // If no picker has set the cur* fields they are still 0, and this constructor
				   // throws ArgumentOutOfRangeException. The empty catch absorbs it and finally
				   // still hides the loading indicator.
				   DateTime dtCurrent = new DateTime(curYear, curMonth, curDay, curHour, curMin, curSec);

				   string unixTimeStamp = DoorLockCommonInfo.GetUnixTimeStamp(dtCurrent);

				   Application.RunOnMainThread(() =>
				   {
					   Shared.Common.CommonPage.Loading.Start("");
				   });

				   var rectifyResult = await doorLock.RectifyDoorLockTimeAsync(int.Parse(unixTimeStamp));
				   // A null result or missing response data is shown as a gateway timeout.
				   if (rectifyResult != null && rectifyResult.setWritableValueResponData != null)
				   {
					   Application.RunOnMainThread(() =>
					   {
						   // Status 0 counts as success. The attribute is read again so
						   // DeviceInfoChange refreshes the labels, then the picker overlay
						   // closes.
						   if (rectifyResult.setWritableValueResponData.Status == 0)
						   {
							   doorLock.ReadAttri(Cluster_ID.DoorLock, AttriButeId.Switch);
							   Thread.Sleep(1000);
							   shadowRadiusFrameLayout.RemoveFromParent();
						   }
						   else
						   {
							   new Tip()
							   {
								   MaxWidth = 150,
								   Text = Language.StringByID(R.MyInternationalizationString.RectifyFailed),
								   Direction = AMPopTipDirection.Left,
								   CloseTime = 1,
							   }.Show(btnFinish);
						   }
					   });
				   }
				   else
				   {
					   Application.RunOnMainThread(() =>
					   {
						   new Tip()
						   {
							   MaxWidth = 150,
							   Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime),
							   Direction = AMPopTipDirection.Left,
							   CloseTime = 1,
						   }.Show(btnFinish);
					   });
				   }
			   }
			   catch
			   {
			   }
			   finally
			   {
				   Application.RunOnMainThread(() =>
				  {
					  Shared.Common.CommonPage.Loading.Hide();
				  });
			   }

		   });
		}

		/// <summary>
		/// Opens the picker for row curIndex (0 is date, 1 is time) inside the shadow overlay.
		/// dtNow is the snapshot taken in MidFrameLayoutContent.
		/// </summary>
		private void ClickHandle(int curIndex, DateTime dtNow)
		{
			// The overlay is added again and the bottom panel is cleared and rebuilt, so every
			// click starts from an empty panel.
			midFrameLayout.AddChidren(shadowRadiusFrameLayout);
			bottomRadiusFrameLayout.RemoveAll();
			BottomRadiusFrameLayout(this);

			UIPickerView mUIPickerView = new UIPickerView()
			{
				X = Application.GetRealWidth(0),
				Height = Application.GetRealHeight(440),
			};
			bottomRadiusFrameLayout.AddChidren(mUIPickerView);

			if (curIndex == 0)
			{
				if (setTimeType != "DoorLockTime")
				{
					btnBottomTitle.TextID = R.MyInternationalizationString.Date;
				}
				else
				{
					btnBottomTitle.TextID = R.MyInternationalizationString.CurrentDate;
				}

				mUIPickerView.Y = Application.GetRealWidth(245);

				List<string> yearList = new List<string>();
				List<string> monthList = new List<string>();
				List<string> dayList = new List<string>();

				int oldMonth = dtNow.Month;

				int maxYear = dtNow.Year + 1;
				// Ten years, dtNow.Year - 9 through dtNow.Year, with an exclusive upper bound, so
				// index 9 is the snapshot's year.
				for (int i = dtNow.Year - 9; i < dtNow.Year + 1; i++)
				{
					yearList.Add(i.ToString());
				}

				for (int i = 1; i < 13; i++)
				{
					if (Language.CurrentLanguage == "Chinese")
					{
						monthList.Add(i.ToString() + "月");
					}
					else
					{
						monthList.Add(i.ToString());

					}
				}

				// The day list initially matches the snapshot's month, for example 30 entries for
				// month 4.
				int days = DateTime.DaysInMonth(dtNow.Year, dtNow.Month);

				for (int i = 1; i < days + 1; i++)
				{
					if (Language.CurrentLanguage == "Chinese")
					{
						dayList.Add(i.ToString() + "日");
					}
					else
					{
						dayList.Add(i.ToString());
					}
				}

				// Validity modes use two columns, month and day; the year is always the snapshot's
				// year.
				if (setTimeType != "DoorLockTime")
				{
					mUIPickerView.setNPicker(monthList, dayList, null);
					mUIPickerView.setCurrentItems(dtNow.Month - 1, dtNow.Day - 1, 0);
					curMonth = dtNow.Month;
					curDay = dtNow.Day;

					Button btnFinishTime = new Button()
					{
						X = Application.GetRealWidth(919),
						Y = Application.GetRealHeight(40),
						Height = Application.GetRealHeight(58),
						Width = Application.GetRealWidth(101),
						Text = Language.StringByID(R.MyInternationalizationString.Complete),
						TextColor = ZigbeeColor.Current.XMOrange,
						TextSize = 14,

					};
					bottomRadiusFrameLayout.AddChidren(btnFinishTime);

					btnFinishTime.MouseUpEventHandler += (sender1, e1) =>
					   {
						   if (setTimeType == "ValidTime")
						   {
							   // Both strings are eight digits, so string order matches date
							   // order. A result of 1 means today is later than the chosen date,
							   // and the choice is rejected; today itself is accepted.
							   string nowDate = DateTime.Now.ToString("yyyyMMdd");
							   string dtSet = dtNow.Year.ToString() + curMonth.ToString().PadLeft(2, '0') + curDay.ToString().PadLeft(2, '0');

							   if (nowDate.CompareTo(dtSet) == 1)
							   {
								   string msg = Language.StringByID(R.MyInternationalizationString.ValidTimeNoLessThanCurrentTime);
								   ShowMassage(ShowMsgType.Error, msg);
								   return;
							   }

							   // The new start date is combined with the stored start time of day
							   // and compared against the stored end.
							   bool isValid = CheckValidTime(dtNow.Year, curMonth, curDay, DoorLockCommonInfo.ValidDateHour, DoorLockCommonInfo.ValidDateMinute, DoorLockCommonInfo.ValidDateSecond,
								   DoorLockCommonInfo.InValidDateYear, DoorLockCommonInfo.InValidDateMonth, DoorLockCommonInfo.InValidDateDay,
								   DoorLockCommonInfo.InValidDateHour, DoorLockCommonInfo.InValidDateMinute, DoorLockCommonInfo.InValidDateSecond);

							   if (!isValid)
							   {
								   string msg = Language.StringByID(R.MyInternationalizationString.ValidTimeNoMoreThanInValidTime);
								   ShowMassage(ShowMsgType.Error, msg);
								   return;
							   }

							   // Stored values change only after both checks pass.
							   DoorLockCommonInfo.ValidDateYear = dtNow.Year;
							   DoorLockCommonInfo.ValidDateMonth = curMonth;
							   DoorLockCommonInfo.ValidDateDay = curDay;
						   }
						   else
						   {
							   // Every non-ValidTime mode here edits the end date, checked against
							   // the stored start.
							   bool isValid = CheckValidTime(DoorLockCommonInfo.ValidDateYear, DoorLockCommonInfo.ValidDateMonth, DoorLockCommonInfo.ValidDateDay,
								   DoorLockCommonInfo.ValidDateHour, DoorLockCommonInfo.ValidDateMinute, DoorLockCommonInfo.ValidDateSecond, dtNow.Year, curMonth, curDay,
								   DoorLockCommonInfo.InValidDateHour, DoorLockCommonInfo.InValidDateMinute, DoorLockCommonInfo.InValidDateSecond);

							   if (!isValid)
							   {
								   string msg = Language.StringByID(R.MyInternationalizationString.InvalidTimeNoLessThanValidTime);
								   ShowMassage(ShowMsgType.Error, msg);
								   return;
							   }

							   DoorLockCommonInfo.InValidDateYear = dtNow.Year;
							   DoorLockCommonInfo.InValidDateMonth = curMonth;
							   DoorLockCommonInfo.InValidDateDay = curDay;
						   }

						   // The callback runs before the overlay closes and the content is
						   // rebuilt with the new stored values.
						   if (timeSetAction != null)
						   {
							   timeSetAction();
						   }

						   shadowRadiusFrameLayout.RemoveFromParent();
						   MidFrameLayoutContent();
					   };
				}
				else
				{
					// Clock mode uses three columns, with the year at index 9. The time of day
					// comes from the lock's last report, so changing only the date keeps it; with
					// no report yet it is 0:00:00.
					mUIPickerView.setNPicker(yearList, monthList, dayList);
					mUIPickerView.setCurrentItems(9, dtNow.Month - 1, dtNow.Day - 1);
					curYear = dtNow.Year;
					curMonth = dtNow.Month;
					curDay = dtNow.Day;

					curHour = CurentDoorLockTime.Hour;
					curMin = CurentDoorLockTime.Minute;
					curSec = CurentDoorLockTime.Second;
				}

				// Rebuilds the day column when the month changes and clamps the chosen day. For
				// example, day 31 followed by a switch to month 4 gives 30 days and curDay 30.
				Action dAction = () =>
				 {
					 if (curMonth != oldMonth)
					 {
						 oldMonth = curMonth;

						 days = DateTime.DaysInMonth(curYear, curMonth);
						 curDay = Math.Min(curDay, days);
						 dayList.Clear();
						 for (int i = 1; i < days + 1; i++)
						 {
							 if (Language.CurrentLanguage == "Chinese")
							 {
								 dayList.Add(i.ToString() + "日");
							 }
							 else
							 {
								 dayList.Add(i.ToString());

							 }
						 }

						 if (setTimeType != "DoorLockTime")
						 {
							 mUIPickerView.setNPicker(monthList, dayList, null);
							 mUIPickerView.setCurrentItems(curMonth - 1, curDay - 1, 0);
						 }
						 else
						 {
							 mUIPickerView.setNPicker(yearList, monthList, dayList);
							 mUIPickerView.setCurrentItems(9, curMonth - 1, curDay - 1);
						 }
					 }
				 };

				// Picker indices are zero-based. In validity modes the first column is the month
				// and the second the day; in clock mode they are year, month, day.
				mUIPickerView.OnSelectChangeEvent += (y, m, d) =>
				{
					if (setTimeType != "DoorLockTime")
					{
						curYear = dtNow.Year;

						curMonth = y + 1;
						curDay = m + 1;
					}
					else
					{
						// Equivalent to dtNow.Year - 9 + y for indices 0 to 8; index 9 or any
						// other value gives dtNow.Year.
						switch (y)
						{
							case 0:
								curYear = dtNow.Year - 9;
								break;
							case 1:
								curYear = dtNow.Year - 8;
								break;
							case 2:
								curYear = dtNow.Year - 7;
								break;
							case 3:
								curYear = dtNow.Year - 6;
								break;
							case 4:
								curYear = dtNow.Year - 5;
								break;
							case 5:
								curYear = dtNow.Year - 4;
								break;
							case 6:
								curYear = dtNow.Year - 3;
								break;
							case 7:
								curYear = dtNow.Year - 2;
								break;
							case 8:
								curYear = dtNow.Year - 1;
								break;
							default:
								curYear = dtNow.Year;
								break;
						}

						curMonth = m + 1;
						curDay = d + 1;

					}

					dAction();

				};

			}
			else if (curIndex == 1)
			{
				if (setTimeType != "DoorLockTime")
				{
					btnBottomTitle.TextID = R.MyInternationalizationString.Time;
				}
				else
				{
					btnBottomTitle.TextID = R.MyInternationalizationString.CurrentTime;
				}

				mUIPickerView.Y = Application.GetRealWidth(245);

				// Zero-padded lists, 00 to 23 and 00 to 59, so an item's index equals its numeric
				// value.
				List<string> hourList = new List<string>();
				List<string> minuteList = new List<string>();

				for (int i = 0; i < 24; i++)
				{
					if (i < 10)
					{
						hourList.Add("0" + i.ToString());
					}
					else
					{
						hourList.Add(i.ToString());
					}

				}
				for (int i = 0; i < 60; i++)
				{
					if (i < 10)
					{
						minuteList.Add("0" + i.ToString());
					}
					else
					{
						minuteList.Add(i.ToString());
					}
				}

				mUIPickerView.setNPicker(hourList, minuteList, null);
				mUIPickerView.setCurrentItems(dtNow.Hour, dtNow.Minute, 0);

				// In clock mode the date comes from the lock's last report, so changing only the
				// time keeps the lock's date.
				curYear = CurentDoorLockTime.Year;
				curMonth = CurentDoorLockTime.Month;
				curDay = CurentDoorLockTime.Day;

				curHour = dtNow.Hour;
				curMin = dtNow.Minute;
				curSec = dtNow.Second;

				// The picker has no seconds column, so seconds stay at the snapshot's value.
				mUIPickerView.OnSelectChangeEvent += (h, m, s) =>
			   {
				   curHour = h;
				   curMin = m;
				   curSec = dtNow.Second;
			   };

				if (setTimeType != "DoorLockTime")
				{
					Button btnFinishTime = new Button()
					{
						X = Application.GetRealWidth(919),
						Y = Application.GetRealHeight(40),
						Height = Application.GetRealHeight(58),
						Width = Application.GetRealWidth(101),
						Text = Language.StringByID(R.MyInternationalizationString.Complete),
						TextColor = ZigbeeColor.Current.XMOrange,
						TextSize = 14,

					};
					bottomRadiusFrameLayout.AddChidren(btnFinishTime);

					btnFinishTime.MouseUpEventHandler += (sender1, e1) =>
					{
						// Checks the stored start date with the new start time against the stored
						// end before saving.
						if (setTimeType == "ValidTime")
						{
							bool isValid = CheckValidTime(DoorLockCommonInfo.ValidDateYear, DoorLockCommonInfo.ValidDateMonth, DoorLockCommonInfo.ValidDateDay,
								curHour, curMin, curSec, DoorLockCommonInfo.InValidDateYear, DoorLockCommonInfo.InValidDateMonth, DoorLockCommonInfo.InValidDateDay,
								DoorLockCommonInfo.InValidDateHour, DoorLockCommonInfo.InValidDateMinute, DoorLockCommonInfo.InValidDateSecond);

							if (!isValid)
							{
								string msg = Language.StringByID(R.MyInternationalizationString.ValidTimeNoMoreThanInValidTime);
								ShowMassage(ShowMsgType.Error, msg);
								return;
							}

							DoorLockCommonInfo.ValidDateHour = curHour;
							DoorLockCommonInfo.ValidDateMinute = curMin;
							DoorLockCommonInfo.ValidDateSecond = curSec;

						}
						else
						{
							// Checks the stored start against the stored end date with the new end
							// time.
							bool isValid = CheckValidTime(DoorLockCommonInfo.ValidDateYear, DoorLockCommonInfo.ValidDateMonth, DoorLockCommonInfo.ValidDateDay,
								DoorLockCommonInfo.ValidDateHour, DoorLockCommonInfo.ValidDateMinute, DoorLockCommonInfo.ValidDateSecond, DoorLockCommonInfo.InValidDateYear,
								DoorLockCommonInfo.InValidDateMonth, DoorLockCommonInfo.InValidDateDay, curHour, curMin, curSec);

							if (!isValid)
							{
								string msg = Language.StringByID(R.MyInternationalizationString.InvalidTimeNoLessThanValidTime);
								ShowMassage(ShowMsgType.Error, msg);
								return;
							}

							DoorLockCommonInfo.InValidDateHour = curHour;
							DoorLockCommonInfo.InValidDateMinute = curMin;
							DoorLockCommonInfo.InValidDateSecond = curSec;
						}

						if (timeSetAction != null)
						{
							timeSetAction();
						}
						shadowRadiusFrameLayout.RemoveFromParent();
						MidFrameLayoutContent();
					};
				}
			}
		}

		/// <summary>
		/// 检查是否应该在有效，无效时间内
		/// </summary>
		private bool CheckValidTime(int validYear, int validMoth, int validDay, int validHour, int validMinute, int validSecond,
		   int inValidYear, int inValidMoth, int inValidDay, int inValidHour, int inValidMinute, int inValidSecond)
		{
			// Builds zero-padded year-month-day-hour-minute-second strings. With four-digit years
			// both are 14 characters, so string order follows time order; for example, month 3,
			// day 7, hour 9 appears as 030709 after the year.
			string validDatetime = validYear.ToString() + validMoth.ToString().PadLeft(2, '0') + validDay.ToString().PadLeft(2, '0')
				+ validHour.ToString().PadLeft(2, '0') + validMinute.ToString().PadLeft(2, '0') + validSecond.ToString().PadLeft(2, '0');

				string inValidDatetime = inValidYear.ToString() + inValidMoth.ToString().PadLeft(2, '0') + inValidDay.ToString().PadLeft(2, '0')
				+ inValidHour.ToString().PadLeft(2, '0') + inValidMinute.ToString().PadLeft(2, '0') + inValidSecond.ToString().PadLeft(2, '0');

			int count = validDatetime.CompareTo(inValidDatetime);

			// Only a start that sorts after the end returns false, so equal start and end are
			// allowed.
			if (validDatetime.CompareTo(inValidDatetime) == 1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public void DeviceInfoChange(CommonDevice tempDevice, string typeTag)
		{
			// Only status reports for this page's lock, with the same endpoint and address, are
			// handled.
			if (typeTag == "DeviceStatusReport" && tempDevice != null)
			{
				if (tempDevice != null && tempDevice.DeviceEpoint == this.doorLock.DeviceEpoint && tempDevice.DeviceAddr == this.doorLock.DeviceAddr
					&& tempDevice.DeviceStatusReport != null && tempDevice.DeviceStatusReport.AttriBute != null)
				{
					var attriBute = tempDevice.DeviceStatusReport.AttriBute[0];

					// In the ZigBee Cluster Library, cluster 0x000A is Time and attribute 0x0000
					// is its Time value. Only the first attribute of the report is examined.
					if (tempDevice.DeviceStatusReport.CluterID == 0x0a
						&& attriBute.AttributeId == 0x00)
					{
						// Storing the reading also lets MidFrameLayoutContent and the pickers
						// treat the lock time as known.
						CurentDoorLockTime = DoorLockCommonInfo.GetLocalTime(attriBute.AttriButeData);

						Application.RunOnMainThread(() =>
						{
							// Clearing the deadline stops the polling thread from showing a
							// timeout for the request that was just answered.
							waitGetDoorLockTime = DateTime.MaxValue;
							textDisplayDate.Text = CurentDoorLockTime.Year.ToString() + Language.StringByID(R.MyInternationalizationString.Year) + CurentDoorLockTime.Month.ToString() +
							 Language.StringByID(R.MyInternationalizationString.Month) + CurentDoorLockTime.Day.ToString() + Language.StringByID(R.MyInternationalizationString.Day);

							if (CurentDoorLockTime.Minute < 10)
							{
								textDisplayTime.Text = CurentDoorLockTime.Hour.ToString() + ":0" + CurentDoorLockTime.Minute.ToString();
							}
							else
							{
								textDisplayTime.Text = CurentDoorLockTime.Hour.ToString() + ":" + CurentDoorLockTime.Minute.ToString();
							}

							Shared.Common.CommonPage.Loading.Hide();
						});
					}

				}

			}
		}

		public override void RemoveFromParent()
		{
			// Unregisters before removal so the gateway stops calling DeviceInfoChange on a
			// detached page. ReadDoorlockTime's loop also runs only while Parent is non-null.
			ZbGateway.StatusList.Remove(this);
			base.RemoveFromParent();
		}

	}
}
