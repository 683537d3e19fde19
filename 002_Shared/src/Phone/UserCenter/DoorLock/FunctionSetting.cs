/*
 * Builds the door-lock function settings page: a header with the lock's icon and name, then a
 * white panel with rounded top corners that holds a vertical list of rows for the remark, area,
 * device label and role-dependent menu rows, plus a save button. Show must be called after
 * construction; it builds the top bar, then MidFrameLayoutContent, which calls BottomFrameLayout,
 * which calls FunctionDetail to fill the list. Every row works on listNewDevice, which only ever
 * holds the lock passed to the constructor, so listNewDevice[0] is that lock. Renames go through
 * DeviceReName, which reports the new name through devicNameAction and then either closes the page
 * or shows a tip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Common;
using Shared.Phone.UserView;
using Shared.R;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DoorLock
{
    public class FunctionSetting : DoorLockCommonLayout
    {
		#region 字段
		/// <summary>
		/// Constructor argument cast with as, so it is null when the passed device is not a ZigBee
		/// DoorLock; the remote-unlock and time rows recast listNewDevice[0] themselves.
		/// </summary>
		public ZigBee.Device.DoorLock doorLock;
		Room currentRoom;
		CommonDevice deviceUI;
		CommonDevice nowSelectDevice;
		FrameCaptionInputControl btnDeviceName;
		CommonDevice deviceObj;
		/// <summary>
		/// 操作开锁密码的事件
		/// </summary>
		Action action;
		/// <summary>
		/// 操作不需要开锁密码的事件
		/// </summary>
		Action actionNone;
		#endregion
		#region 变量
		Dictionary<int, string> dicDeviceSaveName = new Dictionary<int, string>();
		/// <summary>
		/// Devices the page acts on; the constructor adds the single lock, and renaming, area
		/// changes and the device label all take this list.
		/// </summary>
		List<CommonDevice> listNewDevice = new List<CommonDevice>();
		string modifyDeviceName = "";
		bool IsModifyName = true;
		/// <summary>
		/// 修改设备名成功后回调
		/// </summary>
		public Action<string> devicNameAction;
		#endregion

		#region 视图
		VerticalListControl listview;
		FrameLayout bottomFrameLayout;
		#endregion

		#region 构造函数 - public FunctionSetting(Room room, CommonDevice doorLock)
		/// <summary>
		/// Keeps the device both as the cast lock and as the raw CommonDevice, and seeds
		/// listNewDevice with it.
		/// </summary>
		public FunctionSetting(Room room, CommonDevice doorLock)
        {
			this.doorLock = doorLock as ZigBee.Device.DoorLock;
			this.currentRoom = room;
			this.deviceUI = doorLock;

			listNewDevice.Add(doorLock);

			BackgroundColor = ZigbeeColor.Current.GXCTopViewBackgroundColor;
		}
		#endregion
		#region 公开方法 - public void Show()
		/// <summary>
		/// 绘制
		/// </summary>
		public void Show()
        {
			TopFrameLayout(this, Language.StringByID(MyInternationalizationString.DoorLockFunctionSetting));

			// One handler is shared by the back button and its surrounding frame, so tapping
			// either removes the page.
			EventHandler<MouseEventArgs> btnBackEvent = delegate(object sender, MouseEventArgs e)
			{
				this.RemoveFromParent();
			};
			btnBack.MouseUpEventHandler += btnBackEvent;

			btnBackFrameLayout.MouseUpEventHandler += btnBackEvent;

			MidFrameLayout(this);

			MidFrameLayoutContent();
		}
		#endregion
		#region 公开方法 - public void MidFrameLayoutContent()
		public void MidFrameLayoutContent()
        {

			DeviceInfoIconControl devicesUI = new DeviceInfoIconControl();
			devicesUI.Y = Application.GetRealHeight(92);
			devicesUI.Gravity = Gravity.CenterHorizontal;

			midFrameLayout.AddChidren(devicesUI);
			devicesUI.InitControl(doorLock);
			// Shows the lock's name from GetDeviceMacName, the same source the remark row compares
			// against when deciding whether to rename.
			Button lblRoomName = new Button
			{
				Y = Application.GetRealHeight(288),
				Height = Application.GetRealHeight(60),
				
				Gravity = Gravity.CenterHorizontal,
				TextColor = ZigbeeColor.Current.XMBlack,
				TextSize = 15,
				Text = LocalDevice.Current.GetDeviceMacName(doorLock)
			};
			midFrameLayout.AddChidren(lblRoomName);

			BottomFrameLayout();
		}
		#endregion
		#region 公开方法 - public void BottomFrameLayout()
		public void BottomFrameLayout()
        {

			// The panel starts at 418 design units, below the name label that ends at 288 + 60 =
			// 348, and only its top two corners are rounded.
			bottomFrameLayout = new FrameLayout()
			{
				Height = Application.GetRealHeight(1319),
				Y = Application.GetRealHeight(418),
				BackgroundColor = ZigbeeColor.Current.XMWhite
			};
			midFrameLayout.AddChidren(bottomFrameLayout);
			bottomFrameLayout.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);

			Button lblDeviceSetText = new Button
			{
				Height = Application.GetRealHeight(60),
				X = Application.GetRealWidth(58),
				Y = Application.GetRealHeight(81),
				Text = Language.StringByID(MyInternationalizationString.InformationEdit),
				TextColor = ZigbeeColor.Current.XMBlack,
				TextAlignment = TextAlignment.CenterVertical,
				TextSize = 15
			};
			bottomFrameLayout.AddChidren(lblDeviceSetText);

			// The list starts at 170 inside the panel, just below the caption that ends at 81 + 60
			// = 141.
			listview = new VerticalListControl();
			listview.Height = Application.GetRealHeight(1178);
			listview.Y = Application.GetRealHeight(170);
			bottomFrameLayout.AddChidren(listview);

			FunctionDetail(doorLock);

		}
		#endregion
		#region 方法 - 功能设置_详情 private void FunctionDetail(ZigBee.Device.DoorLock doorLock)
		/// <summary>
		/// Clears the list first, so calling it again rebuilds the rows instead of appending. Rows
		/// go in order: remark, area, device label, menu rows, then the spacer from
		/// FinishInitControl; the save button goes on the panel, not in the list, so it stays
		/// fixed.
		/// </summary>
		private void FunctionDetail(ZigBee.Device.DoorLock doorLock)
        {

			listview.RemoveAll();

			#region 设备备注
			var deviceLableText = Language.StringByID(MyInternationalizationString.DeviceRemarkXm);
			var DoorLockLableText = LocalDevice.Current.GetDeviceMacName(doorLock);

			var btnNote = new FrameCaptionInputControl(deviceLableText, DoorLockLableText, listview.rowSpace / 2);
			btnNote.txtInput.MaxByte = 48;
			listview.AddChidren(btnNote);
			btnNote.InitControl();
			btnNote.AddBottomLine();
			//备注输入框事件
			btnNote.txtInput.FinishInputEvent += delegate ()
			{
				// When input finishes, an empty remark reverts to the current name, and a
				// different name is renamed without closing the page; unlike the save button, this
				// text is not trimmed before comparing.
				var MacName = LocalDevice.Current.GetDeviceMacName(doorLock);
				if (btnNote.Text == string.Empty)
				{
					btnNote.Text = MacName;
				}

				if (MacName != btnNote.Text)
				{
					DeviceReName(btnNote.Text, false);
				}

			};


			#endregion

			#region 所在区域
			BelongAreaControl belongAreaUI = new BelongAreaControl(listview.rowSpace / 2);
			listview.AddChidren(belongAreaUI);
			belongAreaUI.InitControl(Language.StringByID(MyInternationalizationString.uBelongArea), listNewDevice);
			belongAreaUI.AddBottomLine();

			// Holds the main keys of devices that had no room when an area was first picked here;
			// it lives for as long as this page's handler does.
			List<string> listCheck = new List<string>();

			// Empty key: clears listCheck and passes the empty key to ChangedRoom for each device.
			// Otherwise a device with no room is recorded and moved, and a device already in a
			// room is moved only if it was recorded earlier. Example: a lock with no room, pick A,
			// it is recorded and moved; pick B, it is in listCheck and moves to B. A lock already
			// in room C when the page opened is not moved by ChangedRoom. SaveRealDeviceRoomId
			// runs in every case.
			belongAreaUI.SelectRoomEvent += delegate (string roomKeys)
			{
				if (roomKeys == string.Empty)
				{
					listCheck = new List<string>();
				}
				foreach (var tempDevice in listNewDevice)
				{
					if (roomKeys == string.Empty)
					{
						RenvetoRoomLogic.Current.ChangedRoom(tempDevice, roomKeys, true);
					}
					else
					{
						var tempRoom = RenvetoRoomLogic.Current.GetRoomByDevice(tempDevice);
						var deviceKyes = LocalDevice.Current.GetDeviceMainKeys(tempDevice);
						if (tempRoom == null)
						{
							listCheck.Add(deviceKyes);
							RenvetoRoomLogic.Current.ChangedRoom(tempDevice, roomKeys, true);
						}
						else if (listCheck.Contains(deviceKyes)) //判断是否将区域安排过
						{
							RenvetoRoomLogic.Current.ChangedRoom(tempDevice, roomKeys, true);
						}
					}
				}

				RenvetoRoomLogic.Current.SaveRealDeviceRoomId(listNewDevice, roomKeys, true);

			};

			#endregion

			#region 选择协议
			deviceLableText = Language.StringByID(MyInternationalizationString.BelongDevice);
			// Shows a text for the device type built from listNewDevice; UseClickStatu false makes
			// this row display-only.
			DoorLockLableText = LocalDevice.Current.GetDeviceObjectText(listNewDevice, true);
			var btnProtocol = new FrameCaptionViewControl(deviceLableText, DoorLockLableText, listview.rowSpace / 2);
			btnProtocol.UseClickStatu = false;
			listview.AddChidren(btnProtocol);
			btnProtocol.InitControl();
			btnProtocol.AddBottomLine();
			#endregion
			
			AddAllMenuRow();

			FinishInitControl(bottomFrameLayout, listview);
			#region 取消删除设备
			// Save: the remark is trimmed and a blank one restores the current name. A changed
			// name is renamed and the page closes only if the rename succeeds. An unchanged name
			// closes the page directly.
			BottomClickButton cancelDeviceButton = new BottomClickButton(907);
			cancelDeviceButton.Y = Application.GetRealHeight(1054);
			cancelDeviceButton.TextID = MyInternationalizationString.uSave;
			bottomFrameLayout.AddChidren(cancelDeviceButton);
			cancelDeviceButton.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
			{
				var MacName = LocalDevice.Current.GetDeviceMacName(listNewDevice[0]);
				if (btnNote.Text.Trim() == string.Empty)
				{
					btnNote.Text = MacName;
				}

				if (MacName != btnNote.Text.Trim())
				{
					DeviceReName(btnNote.Text.Trim(), true);
				}
				else
				{
					CloseForm();
					return;
				}


			};
			#endregion
		}
		#endregion
		#region 方法 - AddAllMenuRow
		/// <summary>
		/// AuthorityNo 1 gets the temporary password, remote unlock and lock time rows; any other
		/// value gets only remote unlock.
		/// </summary>
		private void AddAllMenuRow()
		{
			if (UserCenterResourse.UserInfo.AuthorityNo == 1)
			{
				//临时密码
				AddTempPasswordRow();
				//远程开锁
				AddRemoteUnLocksRow();
				//门锁时间
				AddDoorLocksTimeRow();

			}
			else
			{
				//远程开锁
				AddRemoteUnLocksRow();
			}
		}
		#endregion

		#region 临时密码
		private void AddTempPasswordRow()
		{
			var deviceLableText = Language.StringByID(MyInternationalizationString.TemporaryPassword);
			FrameRowControl tempPassword = new FrameRowControl(listview.rowSpace / 2);
			listview.AddChidren(tempPassword);
			tempPassword.AddLeftCaption(deviceLableText, 600);
			tempPassword.AddRightArrow();
			tempPassword.AddBottomLine();
			// The tap does not open the page directly; it hands two delegates to
			// CheckSecondarySecurity, which decides whether to open the TemporaryPassword page
			// (action) or call SecurityRequest (actionNone). Both fields are replaced on every
			// tap.
			tempPassword.ButtonClickEvent += async delegate(object sender, MouseEventArgs e)
			{
				action = async delegate
				{
					TemporaryPassword page = new TemporaryPassword(doorLock);
					HomePage.Instance.AddChidren(page);
					HomePage.Instance.PageIndex++;
					page.Show();
				};

				actionNone = async delegate
				{
					SecurityRequest(doorLock);
				};
				RenvetoCheckLogic.Current.CheckSecondarySecurity(action, actionNone);
			};
		}
		#endregion

		#region 远程开锁
		private void AddRemoteUnLocksRow()
		{
			var deviceLableText = Language.StringByID(MyInternationalizationString.uRemoteUnLocks);
			var remoteUnLockRow = new FrameRowControl(listview.rowSpace / 2);
			
			remoteUnLockRow.UseClickStatu= false;
			listview.AddChidren(remoteUnLockRow);

			remoteUnLockRow.AddLeftCaption(deviceLableText, 600);
			var btnswitch = remoteUnLockRow.AddMostRightSwitchIcon();
			remoteUnLockRow.AddBottomLine();


			// This local shadows the doorLock field and hard-casts listNewDevice[0].
			var doorLock = (ZigBee.Device.DoorLock)listNewDevice[0];

			// The switch starts on when the lock has a non-empty RemoteUnlockPassword.
			if (!string.IsNullOrEmpty(doorLock.RemoteUnlockPassword)) {
				btnswitch.IsSelected = true;
			}

			// For AuthorityNo 1, an on switch is turned off and RemoteUnlockPassword is cleared,
			// while an off switch opens RemotePasswordDialog with the lock and the switch icon.
			// Other users get the same toggle only when the operate-access check returns false and
			// the unlock-access check returns true; otherwise they see a frozen-account or
			// no-access tip.
			btnswitch.ButtonClickEvent += async delegate (object sender, MouseEventArgs e) 
			{
				if (UserCenterResourse.UserInfo.AuthorityNo == 1)
				{
					if (btnswitch.IsSelected) {
						btnswitch.IsSelected = false;
						doorLock.RemoteUnlockPassword = string.Empty;
						return;
					}
					DoorLockCommonLayout layout = new DoorLockCommonLayout();
					layout.RemotePasswordDialog(listNewDevice[0] as ZigBee.Device.DoorLock, btnswitch.btnIcon);

				}
				else
				{
					// A true result here leads to the frozen-account tip, so the toggle only goes
					// on when it returns false.
					if (!await DoorLockCommonInfo.GetDoorLockOperateAccess(doorLock, Config.Instance.Guid))
                    {
						if (await DoorLockCommonInfo.GetDoorLockUnlockAccess(doorLock, Config.Instance.Guid)) {
							if (btnswitch.IsSelected) {
								btnswitch.IsSelected = false;
								doorLock.RemoteUnlockPassword = string.Empty;
								return;
							}
						
							DoorLockCommonLayout layout = new DoorLockCommonLayout();
							layout.RemotePasswordDialog(listNewDevice[0] as ZigBee.Device.DoorLock, btnswitch.btnIcon);

						}
						else {
							ShowMassage(ShowMsgType.Tip, Language.StringByID(MyInternationalizationString.NoAccess));
						}
					}
					else {
						ShowMassage(ShowMsgType.Tip, Language.StringByID(MyInternationalizationString.AccountIsFreezed));
					}

				}
			};
			
		}
		#endregion

		#region 门锁时间
		private void AddDoorLocksTimeRow()
		{
			var deviceLableText = Language.StringByID(MyInternationalizationString.uDoorLocksTime);
			var doorLockRow = new FrameRowControl(listview.rowSpace / 2);
			listview.AddChidren(doorLockRow);

			doorLockRow.AddLeftCaption(deviceLableText, 600);
			doorLockRow.AddRightArrow();
			doorLockRow.AddBottomLine();

			var doorLock = listNewDevice[0] as ZigBee.Device.DoorLock;
			// AuthorityNo 1 always opens TimeSettignPage with the "DoorLockTime" tag; other users
			// open it only when GetDoorLockOperateAccess returns false, and otherwise get the
			// frozen-account tip.
			doorLockRow.ButtonClickEvent += async delegate (object sender, MouseEventArgs e)
			{
				if (UserCenterResourse.UserInfo.AuthorityNo == 1)
				{
					TimeSettignPage page = new TimeSettignPage(doorLock, "DoorLockTime");
					HomePage.Instance.AddChidren(page);
					HomePage.Instance.PageIndex++;
					page.Show();
				}
				else {
					if (!await DoorLockCommonInfo.GetDoorLockOperateAccess(doorLock, Config.Instance.Guid))
					{
						TimeSettignPage page = new TimeSettignPage(doorLock, "DoorLockTime");
						HomePage.Instance.AddChidren(page);
						HomePage.Instance.PageIndex++;
						page.Show();
					}
					else {
						ShowMassage(ShowMsgType.Tip, Language.StringByID(MyInternationalizationString.AccountIsFreezed));
					}
				}
			};

		}
		#endregion

		#region 修改设备名称

		/// <summary>
		/// Shows a progress bar while ReMacName renames every device in listNewDevice to the
		/// trimmed name. A false result returns with no message and leaves the page open. On
		/// success devicNameAction gets the trimmed name, then the page either closes or shows the
		/// success tip.
		/// </summary>
		void DeviceReName(String i_deviceName, bool closeForm)
		{
			ShowProgressBar("");
			var MacName = i_deviceName.Trim();
			var result = LocalDevice.Current.ReMacName(listNewDevice, MacName);
			CloseProgressBar();

			if (!result) return;
			devicNameAction?.Invoke(MacName);
			if (closeForm)
			{
				CloseForm();
				return;
			}

			var deviceAlterNameSuccess = Language.StringByID(MyInternationalizationString.uDeviceReNoteSuccess);

			ShowMassage(ShowMsgType.Tip, deviceAlterNameSuccess);
		}
		#endregion
		#region 方法 - 铺满白底BodyView private void FinishInitControl(FrameLayout bodyFrameLayout, VerticalListControl listview)
		/// <summary>
		/// 纵向列表加载完成后初始化ui 铺满白底层
		/// </summary>
		/// <param name="bodyFrameLayout">布局白底layout</param>
		/// <param name="listview">纵向列表ui</param>
		private void FinishInitControl(FrameLayout bodyFrameLayout, VerticalListControl listview)
		{
			// Estimates the content height as the first row's height times the row count. In
			// design units the panel is 1319 and the save button sits at 1054, so 1319 - 1054 =
			// 265 of the list lies under it. When 265 plus the content height exceeds the 1178
			// list height, a spacer of 265 + 115 = 380 is appended so the last rows can scroll
			// clear of the button.
			if (listview.ChildrenCount > 0)
			{
				var height = listview.GetChildren(0).Height * listview.ChildrenCount;
				if (bodyFrameLayout.Height - Application.GetRealHeight(1054) + height > listview.Height)
				{
					FrameLayout frameTemp = new FrameLayout();
					frameTemp.Height = bodyFrameLayout.Height - Application.GetRealHeight(1054) + Application.GetRealHeight(115);
					listview.AddChidren(frameTemp);
				}
			}
		}
		#endregion


		public override void RemoveFromParent()
        {

            base.RemoveFromParent();
		}
	}
}
