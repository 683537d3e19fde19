/*
 * Lists the firmware versions available for a device, apart from the one it runs, and lets the
 * user pick one. ShowForm loads the devices for the MAC. InitMiddleFrame then reads the first
 * device's OTA record and fetches the firmware list for its hardware and image type. Tapping a row
 * hands that entry to SelectFirmwareInfoEvent and closes the form.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.Device
{
	public class DeviceHistoryFirmwareVersionForm : EditorCommonForm
	{
		List<CommonDevice> listUpdateDevice;
		VerticalListControl listView;
		public Action<FirmwareVersionInfo> SelectFirmwareInfoEvent;

		public void ShowForm(string deviceMac)
		{
			listUpdateDevice = LocalDevice.Current.GetDevicesByMac(deviceMac, true);
			SetTitleText(Language.StringByID(R.MyInternationalizationString.uHistoryVersion));
			InitMiddleFrame();
		}

		void InitMiddleFrame()
		{
			ClearBodyFrame();
			listView = new VerticalListControl(12);
			listView.Height = bodyFrameLayout.Height;
			listView.BackgroundColor = UserCenterColor.Current.White;
			bodyFrameLayout.AddChidren(listView);

			var deviceInfo = LocalDevice.Current.GetOTADevice(listUpdateDevice[0].DeviceAddr, 200);

			//旧设备之前的1.0固件没有升级信息
			if (deviceInfo == null || deviceInfo.ImgVersion == -1)
			{
				return;
			}

			var listData = RenvetoFirmwareUpdateLogic.GetFirmwareVersionListInfo(FirmwareLevelType.A设备, deviceInfo.HwVersion.ToString(), deviceInfo.ImgTypeId.ToString());
			string unSelectPic = string.Empty;
			string selectPic = string.Empty;
			LocalDevice.Current.GetDeviceObjectIcon(listUpdateDevice, ref unSelectPic, ref selectPic);
			RenvetoThreadLogic.Current.RunThread(delegate
			{
				string ImagType = deviceInfo.ImgTypeId.ToString();
				RenvetoThreadLogic.Current.RunMain(delegate
				{
					foreach (var item in listData)
					{
						// An entry is left out only when both its image type and its version match
						// the device.
						if (item.ImagType != ImagType || deviceInfo.ImgVersion != item.FirmwareVersion)
						{
							AddRowlayout(item, unSelectPic, selectPic);
						}
					}
				}, ShowErrorMode.YES);
			}, ShowErrorMode.YES);
		}
		void AddRowlayout(FirmwareVersionInfo info, string unSelPath, string selPath)
		{
			var row = new FrameRowControl(listView.rowSpace / 2);
			listView.AddChidren(row);
			var icon = row.AddLeftIcon(81, null);
			icon.UnSelectedImagePath = unSelPath;

			row.AddTopView(info.ShowName, 800, true);
			row.AddRightArrow();

			var listHistoryName = LocalDevice.Current.AppendVersion(info.FirmwareVersion);
			// The subtitle is the version text, a fixed run of spaces, then the creation time
			// converted from UTC to local.
			listHistoryName = listHistoryName + "        " + UserCenterLogic.ConvertUtcTimeToLocalTime(info.CreatedOnUtc).ToString("yyyy/MM/dd HH:mm:ss");
			row.AddBottomView(listHistoryName, 800, true);
			row.AddBottomLine();


			row.ButtonClickEvent += (sender, e) =>
			{
				var deviceMac = LocalDevice.Current.GetDeviceMainKeys(listUpdateDevice[0]);
				// If an update is already registered for this device, the form closes without
				// reporting the selection.
				if (FirmwareUpdateResourse.dicUpdateList.ContainsKey(deviceMac))
				{
					CloseForm();
					return;
				}
				if (SelectFirmwareInfoEvent != null)
				{
					SelectFirmwareInfoEvent(info);
				}
				// The handler is cleared after use, so a selection is reported at most once.
				SelectFirmwareInfoEvent = null;
				CloseForm();
			};
		}
	}
}
