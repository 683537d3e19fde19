/*
 * Shows a guide page for enrolling a new unlock method on a door lock: a password, fingerprint,
 * card, face or calm fingerprint, chosen by the entry type string. The page then waits for the
 * lock to confirm the enrolment. Show builds the title bar and back buttons, then
 * MidFrameLayoutContent lays out the picture, tip labels and a disabled Next button, and
 * subscribes a handler to the gateway's GwResDataAction. When a programming event arrives whose
 * source matches the chosen type, the handler records the user on the lock and enables Next. Both
 * the back and Next paths go through RemoveFromParent, which detaches the handler.
 */
using System;
using Shared.Common;
using Shared.Phone.UserView;
using ZigBee.Device;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using static Shared.Phone.UserCenter.DoorLock.DoorLockCommonInfo;

namespace Shared.Phone.UserCenter.DoorLock
{
	public class AddUnLockMethodTip:DoorLockCommonLayout
	{
		ZigBee.Device.DoorLock doorLock;
		/// <summary>
		/// Account passed unchanged to EntryStatusPage when Next is pressed.
		/// </summary>
		MemberInfoRes curAccountObj;
		/// <summary>
		/// Only these five values give a title, layout texts and an event source code. Any other
		/// value leaves the title empty and makes the handler ignore programming events.
		/// </summary>
		string currentType = string.Empty;//密码=password  指纹=fingerprint  门卡=proximity  人脸=faceID  安心指纹=calmFingerprint
		/// <summary>
		/// Kept in a field so RemoveFromParent can remove the same delegate instance that
		/// MidFrameLayoutContent added to the gateway.
		/// </summary>
		Action<string, string> action;

		public AddUnLockMethodTip(ZigBee.Device.DoorLock doorLock,MemberInfoRes accountObj, string entryType)
		{
			this.doorLock = doorLock;
			this.curAccountObj = accountObj;
			this.currentType = entryType;
			BackgroundColor = ZigbeeColor.Current.GXCTopViewBackgroundColor;
		}

		/// <summary>
		/// Call once after construction. MidFrameLayoutContent adds to midFrameLayout, so
		/// MidFrameLayout must run before it, as done here.
		/// </summary>
		public void Show()
		{
			string title = "";
			if (currentType == "password")
			{
				title = Language.StringByID(R.MyInternationalizationString.AddPassword);
			}
			else if (currentType == "fingerprint")
			{
				title = Language.StringByID(R.MyInternationalizationString.AddFingerprint);
			}
			else if (currentType == "proximity")
			{
				title = Language.StringByID(R.MyInternationalizationString.AddIcCard);
			}
			else if (currentType == "faceID")
			{
				title = Language.StringByID(R.MyInternationalizationString.AddDoorLockFaceID);
			}
			else if (currentType == "calmFingerprint")
			{
				title = Language.StringByID(R.MyInternationalizationString.AddDoorLockCalmFingerprint);
			}

			TopFrameLayout(this, title);

			// The back button and its surrounding frame share one handler. It goes through the
			// overridden RemoveFromParent, so leaving by either one also unsubscribes from the
			// gateway.
			EventHandler<MouseEventArgs> backClick = (Object sender, MouseEventArgs e) =>
			{
				RemoveFromParent();
			};

			btnBack.MouseUpEventHandler += backClick;//返回
			btnBackFrameLayout.MouseUpEventHandler += backClick;

			MidFrameLayout(this);
			MidFrameLayoutContent();
		}

		/// <summary>
		/// If Gateway is null, nothing was subscribed and only the base removal runs. If action was
		/// never assigned, removing a null delegate from the event leaves it unchanged.
		/// </summary>
		public override void RemoveFromParent()
		{
			if (doorLock.Gateway != null)
			{
				doorLock.Gateway.GwResDataAction -= action;
			}
			base.RemoveFromParent();
		}

		public void MidFrameLayoutContent()
		{
			// contentFrame carries the illustration and holds tip1 and tip2. tip3 to tip5 and Next
			// sit directly on midFrameLayout. The positions set here are defaults that the
			// per-type branches below partly override.
			FrameLayout contentFrame = new FrameLayout()
			{
				X = Application.GetRealWidth(104),
				Y = Application.GetRealHeight(112),
				Height = Application.GetRealHeight(873),
				Width = Application.GetRealWidth(876),
			};
			midFrameLayout.AddChidren(contentFrame);

			Button tip1Label = new Button()
			{
				X = Application.GetRealWidth(446),
				Y = Application.GetRealHeight(330),
				Height = Application.GetRealHeight(40),
				Width = Application.GetRealWidth(407),
				TextColor = ZigbeeColor.Current.XMGray2,
				TextSize = 10,
				TextAlignment = TextAlignment.Center,
			};
			contentFrame.AddChidren(tip1Label);

			Button tip2Label = new Button()
			{
				X = Application.GetRealWidth(446),
				Y = tip1Label.Y + Application.GetRealHeight(30),
				Height = Application.GetRealHeight(38),
				Width = Application.GetRealWidth(207),
				TextColor = ZigbeeColor.Current.XMGray2,
				TextSize = 10,
				TextAlignment = TextAlignment.Center,
			};
			contentFrame.AddChidren(tip2Label);

			Button tip3Label = new Button()
			{
				X = Application.GetRealWidth(294),
				Y = Application.GetRealHeight(1089),
				Height = Application.GetRealHeight(50),
				Width = Application.GetRealWidth(488),
				TextColor = ZigbeeColor.Current.XMGray2,
				Gravity = Gravity.Center,
				TextSize = 14,
			};
			midFrameLayout.AddChidren(tip3Label);

			Button tip4Label = new Button()
			{
				X = Application.GetRealWidth(397),
				Y = tip3Label.Y + Application.GetRealHeight(50),
				Width = Application.GetRealWidth(288),
				Height = Application.GetRealHeight(50),
				TextColor = ZigbeeColor.Current.XMGray2,
				Gravity = Gravity.Center,
				TextSize = 14,
			};
			midFrameLayout.AddChidren(tip4Label);

			Button tip5Label = new Button()
			{
				X = Application.GetRealWidth(202),
				Y = Application.GetRealHeight(1388),
				Height = Application.GetRealHeight(49),
				Width = Application.GetRealWidth(685),
				TextColor = ZigbeeColor.Current.XMGray3,
				Gravity = Gravity.Center,
				TextSize = 12,
			};
			midFrameLayout.AddChidren(tip5Label);

			// Next starts disabled and greyed out. Only the gateway handler enables it, after a
			// matching programming event.
			Button nextBtn = new Button()
			{
				X = Application.GetRealWidth(86),
				Y = Application.GetRealHeight(1472),
				Height = Application.GetRealHeight(127),
				Width = Application.GetRealWidth(907),
				Text = Language.StringByID(R.MyInternationalizationString.NextStepXm),
				TextColor = ZigbeeColor.Current.XMWhite,
				Gravity = Gravity.Center,
				Radius = (uint)(Application.GetRealHeight(63)),
				TextSize = 16,
				IsBold = true,
				Enable = false,
				BackgroundColor = ZigbeeColor.Current.XMUnSelect,
			};
			midFrameLayout.AddChidren(nextBtn);


			// Each branch picks the illustration and texts for one entry type and adjusts label
			// geometry to fit that picture. In three branches tip4 repeats tip2's text.
			if (currentType == "password")
			{
				contentFrame.BackgroundImagePath = "DoorLock/AddPasswordTicPic.png";
				tip1Label.Width = Application.GetRealWidth(307);
				tip1Label.X = Application.GetRealWidth(500);
				tip1Label.Y = Application.GetRealHeight(350);
				tip2Label.X = Application.GetRealWidth(543);
				// Placed 10 units below tip1's bottom, so tip1's Y (and its height) must already
				// be final when this line runs.
				tip2Label.Y = tip1Label.Bottom + Application.GetRealHeight(10);
				tip2Label.Width = Application.GetRealWidth(207);
				tip1Label.Text = Language.StringByID(R.MyInternationalizationString.EntryPasswordTip1);
				tip2Label.Text = Language.StringByID(R.MyInternationalizationString.EntryPassword);
				tip3Label.Text = Language.StringByID(R.MyInternationalizationString.EntryPasswordTip2);
				tip4Label.Text = tip2Label.Text;
				tip5Label.Text = Language.StringByID(R.MyInternationalizationString.EntryTip);
			}
			else if (currentType == "fingerprint")
			{
				contentFrame.BackgroundImagePath = "DoorLock/AddFingerprintTipPic.png";
				tip1Label.Text = Language.StringByID(R.MyInternationalizationString.EntryFingerprintTip1);
				tip2Label.Text = Language.StringByID(R.MyInternationalizationString.EntryFingerprint);
				tip3Label.Text = Language.StringByID(R.MyInternationalizationString.EntryFingerprintTip2);
				tip4Label.Text = tip2Label.Text;
				tip1Label.X = Application.GetRealWidth(486);
				tip1Label.Y = Application.GetRealHeight(320);
				tip2Label.X = Application.GetRealWidth(543);
				tip2Label.Width = Application.GetRealWidth(207);
				tip1Label.X = Application.GetRealWidth(450);
				tip5Label.Text = Language.StringByID(R.MyInternationalizationString.EntryTip);
			}
			else if (currentType == "proximity")
			{
				contentFrame.BackgroundImagePath = "DoorLock/AddIcCardTipPic.png";
				tip3Label.Width = Application.GetRealWidth(495);
				tip1Label.X = Application.GetRealWidth(440);
				tip1Label.Y = Application.GetRealHeight(313);
				tip2Label.X = Application.GetRealWidth(538);
				tip2Label.Width = Application.GetRealWidth(207);
				tip1Label.Text = Language.StringByID(R.MyInternationalizationString.EntryProximityTip1);
				tip2Label.Text = Language.StringByID(R.MyInternationalizationString.EntryProximityCard);
				tip3Label.Text = Language.StringByID(R.MyInternationalizationString.EntryProximityTip2);
				tip4Label.Text = tip2Label.Text;
				tip5Label.Text = Language.StringByID(R.MyInternationalizationString.EntryTip);
			}
			else if (currentType == "faceID")
			{
				contentFrame.BackgroundImagePath = "DoorLock/AddFaceIDTipPic.png";
				// The face branch scales most sizes with GetMinRealAverage instead of GetRealWidth
				// and GetRealHeight; only tip4Label.X still uses GetRealWidth.
				contentFrame.X = Application.GetMinRealAverage(158);
				contentFrame.Height = Application.GetMinRealAverage(789);
				contentFrame.Width = Application.GetMinRealAverage(818);
				tip2Label.Width = tip1Label.Width = Application.GetMinRealAverage(307);
				tip3Label.Width = Application.GetMinRealAverage(576);
				tip1Label.X = tip2Label.X = Application.GetMinRealAverage(420);
				tip1Label.Y = Application.GetMinRealAverage(325);
				tip2Label.Y = tip1Label.Y + Application.GetMinRealAverage(30);
				tip3Label.Y = Application.GetMinRealAverage(1089);
				tip4Label.Y = tip3Label.Y + Application.GetMinRealAverage(50);
				tip3Label.X = Application.GetMinRealAverage(233);
				tip4Label.X = Application.GetRealWidth(437);
				tip1Label.Text = Language.StringByID(R.MyInternationalizationString.EntryFaceIDTip1);
				tip2Label.Text = Language.StringByID(R.MyInternationalizationString.EntryFaceIDTip2);
				tip3Label.Text = Language.StringByID(R.MyInternationalizationString.EntryFaceIDTip3);
				tip4Label.Text = Language.StringByID(R.MyInternationalizationString.EntryFaceIDTip4);
				tip5Label.Text = Language.StringByID(R.MyInternationalizationString.EntryTip);
			}
			else if (currentType == "calmFingerprint")
			{
				contentFrame.BackgroundImagePath = "DoorLock/AddFingerprintTipPic.png";
				tip1Label.Text = Language.StringByID(R.MyInternationalizationString.EntryFingerprintTip1);
				tip2Label.Text = Language.StringByID(R.MyInternationalizationString.EntryCalmFingerprint);
				tip3Label.Text = Language.StringByID(R.MyInternationalizationString.EntryFingerprintTip2);
				tip4Label.Text = tip2Label.Text;
				tip1Label.X = Application.GetRealWidth(486);
				tip1Label.Y = Application.GetRealHeight(320);
				tip2Label.X = Application.GetRealWidth(517);
				tip2Label.Width = Application.GetRealWidth(207);
				tip1Label.X = Application.GetRealWidth(450);
				tip5Label.Text = Language.StringByID(R.MyInternationalizationString.EntryTip);
			}
			// Built after the labels exist because it closes over nextBtn. The prefix is the
			// topic's first '/' segment, and full topics are compared against that prefix plus a
			// fixed suffix. For example,
			// "abc/DoorLock/DoorLockProgrammingEventNotificationCommand" gives prefix "abc" and
			// matches the second check.
			action = (string topic, string data) =>
			{
				var divisionTopicTokens = topic.Split('/')[0];
				var obj = JObject.Parse(data);
				if (obj == null)
				{
					return;
				}
				if (topic == divisionTopicTokens + "/DoorLock/DoorLockOperatingEventNotificationCommand")
				{
					// Operating events are only stored on the lock object, whatever the entry
					// type, and never enable Next.
					ZigBee.Device.DoorLock.DoorLockOperatingEventNotificationCommand doorLockOperatingEventNotificationCommand = JsonConvert.DeserializeObject<ZigBee.Device.DoorLock.DoorLockOperatingEventNotificationCommand>(obj["Data"].ToString());
					if (doorLockOperatingEventNotificationCommand != null)
					{
						doorLock.doorLockOperatingEventNotificationCommand = doorLockOperatingEventNotificationCommand;
					}
				}

				if (topic == divisionTopicTokens + "/DoorLock/DoorLockProgrammingEventNotificationCommand")
				{
					ZigBee.Device.DoorLock.DoorLockProgrammingEventNotificationCommand doorLockProgrammingEventNotificationCommand = JsonConvert.DeserializeObject<ZigBee.Device.DoorLock.DoorLockProgrammingEventNotificationCommand>(obj["Data"].ToString());
					if (doorLockProgrammingEventNotificationCommand != null)
					{
						// Maps currentType to the event source code the lock reports for that
						// method. An unrecognised type returns before anything is stored.
						int entryType = -1;
						if (currentType == "password")
						{
							entryType = 0;
						}
						else if (currentType == "proximity")
						{
							entryType = 3;//门卡
						}
						else if (currentType == "calmFingerprint")
						{
							entryType = 13;//长辈指纹
						}
						else if (currentType == "faceID")
						{
							entryType = 14;//人脸
						}
						else if (currentType == "fingerprint")
						{
							entryType = 15;//指纹
						}
						else
						{
							return;
						}
						// Only an event from the chosen method counts. For example, currentType
						// "proximity" gives 3, so an event with ProgramEventSoure 15 is ignored
						// and Next stays disabled.
						if (doorLockProgrammingEventNotificationCommand.ProgramEventSoure == entryType)
						{
							doorLock.doorLockProgrammingEventNotificationCommand = doorLockProgrammingEventNotificationCommand;
							// Local record of the enrolled user, stamped with the time the event
							// was received on the phone.
							LocaDoorLockObj doorLockObj = new LocaDoorLockObj();
							doorLockObj.UserID = doorLockProgrammingEventNotificationCommand.UserID;
							doorLockObj.UnlockType = doorLockProgrammingEventNotificationCommand.ProgramEventSoure;
							doorLockObj.EntryTime = DateTime.Now;
							// The first record for a UserID is kept. A later event for the same ID
							// adds nothing, but Next is still enabled below.
							if (!doorLock.localDoorLockUserList.ContainsKey(doorLockObj.UserID))
							{
								doorLock.localDoorLockUserList.Add(doorLockProgrammingEventNotificationCommand.UserID, doorLockObj);
							}

							// The button change is posted with RunOnMainThread so it runs on the
							// UI thread, whatever thread raised the gateway action.
							Application.RunOnMainThread(() =>
							{
								nextBtn.Enable = true;
								nextBtn.BackgroundColor = ZigbeeColor.Current.XMBlack;
							});
						}
					}
				}
			};

			// Without a gateway, no events arrive and Next can never be enabled.
			if (doorLock.Gateway != null)
			{
				doorLock.Gateway.GwResDataAction += action;
			}

			// Fires on mouse down. It first removes this page, unsubscribing its handler, then
			// pushes EntryStatusPage with the same lock, account and type. PageIndex is
			// incremented before Show.
			nextBtn.MouseDownEventHandler += (object sende, MouseEventArgs e) =>
			{ 
				RemoveFromParent();
				EntryStatusPage entryStatusPage = new EntryStatusPage(doorLock,curAccountObj,currentType);
				HomePage.Instance.AddChidren(entryStatusPage);
				HomePage.Instance.PageIndex++;
				entryStatusPage.Show();
			};
		}
	}
}
