/*
 * Shows the firmware upgrade screen for one device, keyed by its MAC. The screen reads the
 * device's OTA record and asks for the newest firmware for its hardware, image type and installed
 * version. If that firmware is newer, the screen shows the current and new versions, a list of
 * update notes and an upgrade button. Otherwise it shows the current version with an empty new
 * version. deviceMac and deviceFirmware hold the shared state, and ShowForm has to run first. A
 * version picked from the history form replaces deviceFirmware, and the upgrade then runs with
 * that version.
 */
using System.Collections.Generic;
using Android.Content;
using Newtonsoft.Json;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.Device
{
	public class DeviceFirmwareUpdateForm : EditorCommonForm
	{
		string deviceMac;
		FirmwareVersionInfo deviceFirmware;

		public void ShowForm(string i_deviceMac)
		{
			// Once the form is bound to one MAC, a call with a different MAC is ignored. The first
			// call, with deviceMac still null, or a repeat with the same MAC goes through.
			if (deviceMac != null && deviceMac != i_deviceMac)
			{
				return;
			}
			deviceMac = i_deviceMac;
			SetTitleText(Language.StringByID(R.MyInternationalizationString.uFirmwareUpdate));
			InitMiddleFrame();
			InitTopRightMenu();
		}

		void InitMiddleFrame()
		{
			var subDevice = LocalDevice.Current.GetOTADevice(deviceMac, 200);
			deviceFirmware = RenvetoFirmwareUpdateLogic.GetFirmwareMostVersionInfo(FirmwareLevelType.A设备, subDevice.HwVersion.ToString(), subDevice.ImgTypeId.ToString(), subDevice.ImgVersion);
			//测试用数据
			if (Config.Instance.Home.IsVirtually || Config.Instance.Home.IsShowTemplate)
			{
				// Virtual and template homes always fall through to the no-new-version layout.
				deviceFirmware = null;
			}


			// Only a strictly higher version counts as an upgrade. For example, server version 5
			// against installed version 5 shows no new version.
			if (deviceFirmware != null && deviceFirmware.FirmwareVersion > subDevice.ImgVersion)
			{
				InitControlByNewVersion();
				return;
			}
			InitControlByNotNewVersion();
		}

		void InitTopRightMenu()
		{
			//关于隐藏项
			if (UserCenterResourse.HideOption.DeviceHistory != 1)
			{
				return;
			}
			//添加功能按钮
			var topRightIcon = new MostRightIconControl(69, 69);
			topRightIcon.UnSelectedImagePath = "Item/More.png";
			topFrameLayout.AddChidren(topRightIcon);
			topRightIcon.InitControl();
			topRightIcon.ButtonClickEvent += (sender, e) =>
			{
				ShowTopRightMenu();
			};
		}

		void ShowTopRightMenu()
		{
			var scanMenu = new TopRightMenuControl(1, 2, null);
			string settingsName = Language.StringByID(R.MyInternationalizationString.uHistoryVersion);
			scanMenu.AddRowMenu(settingsName, "", "", delegate
			{
				var form = new UserCenter.Device.DeviceHistoryFirmwareVersionForm();
				form.AddForm(deviceMac);
				form.SelectFirmwareInfoEvent += (info) =>
				{
					// The picked entry becomes the firmware that is both displayed and handed to
					// DoDeviceUpdate, even when it is older than the installed one.
					deviceFirmware = info;
					InitControlByNewVersion();
				};
			}, true);
		}

		void InitControlByNewVersion()
		{
			// Clearing first lets this method run again, after a history pick or a finished
			// update, without stacking controls.
			ClearBodyFrame();
			var OTADevice = LocalDevice.Current.GetOTADevice(deviceMac, 200);
			//升级按钮
			var bottomButton = new BottomClickButton(907);
			bottomButton.TextID = R.MyInternationalizationString.uLevelUp;
			bodyFrameLayout.AddChidren(bottomButton);
			bottomButton.ButtonClickEvent += delegate
			{
				// The update runs off the UI thread. OTADevice is the record captured when this
				// layout was built.
				RenvetoThreadLogic.Current.RunThread(delegate
				{
					DoDeviceUpdate(OTADevice);
				}, ShowErrorMode.YES);
			};


			var middleFrame = new FrameLayout();
			middleFrame.Height = Application.GetRealHeight(286);
			middleFrame.BackgroundColor = UserCenterColor.Current.White;
			bodyFrameLayout.AddChidren(middleFrame);




			var row1 = new FrameRowControl(0);
			row1.UseClickStatu = false;
			row1.Y = Application.GetRealHeight(20);
			middleFrame.AddChidren(row1);
			row1.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uNowFirmwareVersion), 500, true);
			row1.AddMostRightView(LocalDevice.Current.AppendVersion(OTADevice.ImgVersion), 500, true);
			row1.AddBottomLine();




			var row2 = new FrameRowControl(0);
			row2.UseClickStatu = false;
			row2.Y = row1.Bottom + Application.GetRealHeight(12);
			middleFrame.AddChidren(row2);

			row2.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uNewFirmwareVersion), 500, true);
			row2.AddMostRightView(LocalDevice.Current.AppendVersion(deviceFirmware.FirmwareVersion), 500, true);
			row2.AddBottomLine();




			// This is the room left between the bottom of the second row and the upgrade button,
			// less the standard gap. It caps the height of the update notes block.
			int Maxheight = bottomButton.Y - ControlCommonResourse.BottomButtonAndListViewSpace - row2.Bottom;
			AddUpdateContent(deviceFirmware, Maxheight, row2.Bottom);


		}

		void InitControlByNotNewVersion()
		{
			ClearBodyFrame();
			var OTADevice = LocalDevice.Current.GetOTADevice(deviceMac, 200);
		
			var middleFrame = new FrameLayout();
			middleFrame.Height = Application.GetRealHeight(308);
			middleFrame.BackgroundColor = UserCenterColor.Current.White;
			bodyFrameLayout.AddChidren(middleFrame);




			var row1 = new FrameRowControl(0);
			row1.UseClickStatu = false;
			row1.Y = Application.GetRealHeight(20);
			middleFrame.AddChidren(row1);
			row1.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uNowFirmwareVersion), 500, true);
			row1.AddMostRightView(LocalDevice.Current.AppendVersion(OTADevice.ImgVersion), 500, true);
			row1.AddBottomLine();




			var row2 = new FrameRowControl(0);
			row2.UseClickStatu = false;
			row2.Y = row1.Bottom + Application.GetRealHeight(12);
			middleFrame.AddChidren(row2);

			row2.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uNewFirmwareVersion), 500, true);
			row2.AddMostRightView(Language.StringByID(R.MyInternationalizationString.uNothing), 500, true);
		}

		void AddUpdateContent(FirmwareVersionInfo versionInfo, int Maxheight, int YY)
		{



			FrameListControl listView = null;
			VerticalListControl vListView = null;

			// Height is 52 scaled units per note line plus 149 for the heading and padding. For
			// example, 3 notes give GetRealHeight(52)*3 + GetRealHeight(149).
			int listheight = Application.GetRealHeight(52) * versionInfo.UpdateContent.Count;

			listheight += Application.GetRealHeight(149);
			int topSpace = 0;
			// If that is too tall, a VerticalListControl capped at Maxheight is used. Otherwise a
			// FrameListControl of the exact height is used. Only one of the two is ever non-null,
			// so each null-checked pair below adds a row to exactly one list.
			if (listheight > Maxheight)
			{
				listheight = Maxheight;

				vListView = new VerticalListControl(12);
				vListView.Height = listheight;
				vListView.Y = YY;
				vListView.BackgroundColor = UserCenterColor.Current.White;
				bodyFrameLayout.AddChidren(vListView);
				// Half of the list's row spacing is passed as the offset to every row built below.
				topSpace = vListView.rowSpace / 2;
			}
			else
			{
				listView = new FrameListControl(12);
				listView.Height = listheight;
				listView.Y = YY;
				listView.BackgroundColor = UserCenterColor.Current.White;
				bodyFrameLayout.AddChidren(listView);
				topSpace = listView.rowSpace / 2;
			}


			var row1space = new FrameLayout();
			row1space.Height = Application.GetRealHeight(17);
			if (vListView != null)
			{
				vListView.AddChidren(row1space);
			}
			if (listView != null)
			{
				listView.AddChidren(row1space);
			}


			var row1 = new FrameRowControl(topSpace);
			row1.UseClickStatu = false;

			row1.Height = Application.GetRealHeight(49);
			if (vListView != null)
			{
				vListView.AddChidren(row1);
			}
			if (listView != null)
			{
				listView.AddChidren(row1);
			}
			var tips = row1.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uEditorContent), 500, true);
			tips.TextSize = 12;

			var row1space2 = new FrameLayout();
			row1space2.Height = Application.GetRealHeight(8);
			if (vListView != null)
			{
				vListView.AddChidren(row1space2);
			}
			if (listView != null)
			{
				listView.AddChidren(row1space2);
			}

			// Each update note becomes one 40-unit row in smaller grey text.
			foreach (string item in versionInfo.UpdateContent)
			{
				var tmpRow = new FrameRowControl(topSpace);
				tmpRow.UseClickStatu = false;
				tmpRow.Height = Application.GetRealHeight(40);
				if (vListView != null)
				{
					vListView.AddChidren(tmpRow);
				}
				if (listView != null)
				{
					listView.AddChidren(tmpRow);
				}
				var textView = tmpRow.AddLeftCaption(item, 965, true);
				textView.TextSize = 10;
				textView.TextColor = UserCenterColor.Current.TextGrayColor3;
			}


			var lastRowSpace = new FrameLayout();
			lastRowSpace.Height = Application.GetRealHeight(63);
			if (vListView != null)
			{
				vListView.AddChidren(lastRowSpace);
			}
			if (listView != null)
			{
				listView.AddChidren(lastRowSpace);
			}


		}


		void DoDeviceUpdate(OTADevice OTADevice)
		{
			// The progress bar is started before any handlers are wired, so early status messages
			// have a bar to write to.
			ProgressFormBar.Current.Start();

			var updateLogic = new RenvetoDeviceUpdateLogic(OTADevice, this.deviceFirmware);

			updateLogic.UpdateStatuChangedEvent += (div, msg) =>
			{
				// Status callbacks are moved onto the main thread because every branch changes UI.
				RenvetoThreadLogic.Current.RunMain(delegate
				{
					// -1 shows the message and closes the bar. 0 puts the message on the bar. 1
					// closes the bar, shows the message and rebuilds the screen so it reads the
					// new installed version. 2 only closes the bar. Any other value does nothing.
					if (div == -1)
					{
						ShowMassage(ShowMsgType.Tip, msg);
						ProgressFormBar.Current.Close();
					}
					else if (div == 0)
					{
						ProgressFormBar.Current.SetMsg(msg);
					}
					else if (div == 1)
					{
						ProgressFormBar.Current.Close();
						ShowMassage(ShowMsgType.Tip, msg);
						RenvetoThreadLogic.Current.RunMain(delegate
						{
							InitMiddleFrame();
						}, ShowErrorMode.YES);

					}
					else if (div == 2)
					{
						ProgressFormBar.Current.Close();
					}
				}, ShowErrorMode.YES);
			};

			updateLogic.ProgressEvent += delegate (decimal value)
			{
				// Progress values are passed against a maximum of 100. Unlike status changes, they
				// are not moved onto the main thread here.
				ProgressFormBar.Current.SetValue(value, 100);
			};




			updateLogic.StartUpdateReady();
			// 错误信息
			ProgressFormBar.Current.MsgClickEvent += delegate
			{
				// Clicking the progress bar's message starts the ready step again on the same
				// update object.
				updateLogic.StartUpdateReady();
			};
			ProgressFormBar.Current.CloseEvent += delegate
			{
				// On close, the device's entry in dicUpdateList is disposed and removed only if
				// its update has finished. An unfinished update stays registered.
				if (FirmwareUpdateResourse.dicUpdateList.ContainsKey(deviceMac) && FirmwareUpdateResourse.dicUpdateList[deviceMac].IsFinishUpdate)
				{
					FirmwareUpdateResourse.dicUpdateList[deviceMac].Dispose();
					FirmwareUpdateResourse.dicUpdateList.Remove(deviceMac);
				}
			};
		}
	}
}
