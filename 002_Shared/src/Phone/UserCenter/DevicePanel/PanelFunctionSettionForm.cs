/*
 * Builds a settings screen for a multi-button wall panel, where each button is one endpoint of the
 * same device address. It draws the panel with one selectable icon per qualifying endpoint.
 * Selecting an icon rebuilds the rows for that endpoint: name, area and, where allowed, function
 * type. Names typed for an endpoint are kept in a per-endpoint dictionary when the user switches
 * away, so the Save button can write all pending renames at once and then close the form. The
 * shared fields nowSelectDevice and nowSelectControl are set by the initial selection that happens
 * while the icons are built, and later steps rely on them.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Shared;
using Shared.Common;
using ZigBee.Device;
using Button = Shared.Button;
using View = Shared.View;

namespace Shared.Phone.UserCenter.DevicePanel
{
	/// <summary>
	/// 面板功能设置
	/// </summary>
	public class PanelFunctionSettionForm : EditorCommonForm
	{
		/// <summary>
		/// Pending names keyed by endpoint number, filled when the user switches icons and when
		/// Save is pressed; an empty string means "leave this endpoint's name unchanged".
		/// </summary>
		private Dictionary<int, string> dicDeviceSaveName = new Dictionary<int, string>();
		FrameListControl listview = null;
		/// <summary>
		/// Endpoint whose rows are shown now; assigned only in DeviceEpointSelectEvent.
		/// </summary>
		ZigBee.Device.CommonDevice nowSelectDevice = null;
		NormalViewControl nowSelectControl;
		FrameCaptionInputControl btnDeviceName = null;
		/// <summary>
		/// Endpoint the form was opened for; replaced by the lowest qualifying endpoint if it is
		/// not a panel button.
		/// </summary>
		ZigBee.Device.CommonDevice deviceObj;
		InformationEditorControl tableContr;
		/// <summary>
		/// InitMiddleFrame must run before InitTopRightMenu, because building the icons selects an
		/// endpoint and sets nowSelectDevice, which the top-right menu checks.
		/// </summary>
		public void ShowForm(ZigBee.Device.CommonDevice i_device)
		{
			deviceObj = i_device;
			SetTitleText(Language.StringByID(R.MyInternationalizationString.uFunctionSettingUp));
			InitMiddleFrame();
			InitTopRightMenu();
		}

		private void InitMiddleFrame()
		{
			ClearBodyFrame();
			VerticalFrameControl listBackControl = new VerticalFrameControl(0);
			listBackControl.Height = bodyFrameLayout.Height;
			bodyFrameLayout.AddChidren(listBackControl);

			tableContr = new InformationEditorControl();
			listview = tableContr.InitControl(listBackControl.frameTable, Language.StringByID(R.MyInternationalizationString.uDeviceEditor), 1028, true);

			// Building the icons auto-selects the icon matching deviceObj, which calls InitMenuRow
			// and creates btnDeviceName.
			InitDeviceEpointIcon(listBackControl);

			BottomClickButton deleteBtn = new BottomClickButton(907);
			deleteBtn.TextID = R.MyInternationalizationString.uSave;
			bodyFrameLayout.AddChidren(deleteBtn);
			deleteBtn.ButtonClickEvent += (sender, e) =>
			{
				// The name being edited has not been stashed yet, so it is saved under the current
				// endpoint before the loop.
				dicDeviceSaveName[nowSelectDevice.DeviceEpoint] = btnDeviceName.Text.Trim();
				foreach (int epoint in dicDeviceSaveName.Keys)
				{
					CommonDevice device = LocalDevice.Current.GetDevice(deviceObj.DeviceAddr, epoint);
					// Endpoints whose device can no longer be found, or whose pending name is
					// blank, are skipped.
					if (device == null || dicDeviceSaveName[epoint] == String.Empty)
					{
						continue;
					}
					String newName = dicDeviceSaveName[epoint];
					String oldName = LocalDevice.Current.GetDeviceEpointName(device);
					if (oldName != newName)
					{
						// Renames run in endpoint-key order; the first failure returns without
						// closing, so later endpoints are not renamed and the form stays open.
						bool ret = LocalDevice.Current.ReName(device, newName, ShowErrorMode.YES);
						if (!ret)
						{
							return;
						}
					}
				}
				CloseForm();
			};
			// In template mode the form is view-only, so saving is disabled.
			if (Config.Instance.Home.IsShowTemplate)
			{
				deleteBtn.CanClick = false;
			}
		}

		private void InitMenuRow()
		{
			listview.RemoveAll();

			String deviceNameText = Language.StringByID(R.MyInternationalizationString.uDeviceEpointNote);
			String value = LocalDevice.Current.GetDeviceEpointName(nowSelectDevice);
			// A name typed earlier for this endpoint but not saved takes priority over the stored
			// name.
			if (dicDeviceSaveName.ContainsKey(nowSelectDevice.DeviceEpoint))
			{
				value = dicDeviceSaveName[nowSelectDevice.DeviceEpoint];
			}
			btnDeviceName = new FrameCaptionInputControl(deviceNameText, value, listview.rowSpace / 2);
			// Input is limited to 48 bytes, not characters.
			btnDeviceName.txtInput.MaxByte = 48;
			listview.AddChidren(btnDeviceName);
			btnDeviceName.InitControl();
			btnDeviceName.AddBottomLine();

			if (!Config.Instance.Home.IsShowTemplate)
			{
				btnDeviceName.txtInput.FinishInputEvent += () =>
					{
						String curDeviceName = LocalDevice.Current.GetDeviceEpointName(nowSelectDevice);
						// Clearing the field restores the current name rather than renaming to
						// blank.
						if (btnDeviceName.Text.Trim() == String.Empty)
						{
							btnDeviceName.Text = curDeviceName;
						}
						if (curDeviceName != btnDeviceName.Text.Trim())
						{
							// Outside template mode, finishing input renames at once; Save later
							// skips this endpoint because the old and new names match.
							bool ret = LocalDevice.Current.ReName(nowSelectDevice, btnDeviceName.Text.Trim(), ShowErrorMode.YES);
							if (!ret)
							{
								return;
							}
							String tip = Language.StringByID(R.MyInternationalizationString.uDeviceEpointReNoteSuccess);
							ShowMassage(ShowMsgType.Tip, tip, null, null, -1);
						}
					};
			}

			BelongAreaControl belongAreaMenu = new BelongAreaControl(listview.rowSpace / 2);
			listview.AddChidren(belongAreaMenu);
			belongAreaMenu.InitControl(Language.StringByID(R.MyInternationalizationString.uBelongArea), nowSelectDevice);
			belongAreaMenu.AddBottomLine();
			belongAreaMenu.SelectRoomEvent += (roomKeys) =>
			{
				// Moves the selected endpoint to the rooms picked by the user.
				RenvetoRoomLogic.Current.ChangedRoom(nowSelectDevice, roomKeys, true);
			};
			AddFunctionTypeRow();


			// Called after all rows are added.
			tableContr.FinishInitControl(true, false);
		}
		void InitTopRightMenu()
		{
			// The menu icon is added only when the selected endpoint supports fixed positioning
			// and the home is not in template mode.
			if (!LocalDevice.Current.DeviceIsCanFixedPosition(nowSelectDevice))
			{
				return;
			}
			if (Config.Instance.Home.IsShowTemplate)
			{
				return;
			}

			MostRightIconControl menuBtn = new MostRightIconControl(69, 69);
			menuBtn.UnSelectedImagePath = "Item/More.png";
			topFrameLayout.AddChidren(menuBtn);
			menuBtn.InitControl();
			menuBtn.ButtonClickEvent += (sender, e) =>
				{
					ShowTopRightMenu();
				};
		}
		void ShowTopRightMenu()
		{
			int menuCount = 1;
			String curFixedPositionMenuText = String.Empty;
			// Rechecked when the menu opens, so the single row appears only while the endpoint
			// still supports it.
			bool canSetFixedPosition = LocalDevice.Current.DeviceIsCanFixedPosition(nowSelectDevice);

			TopRightMenuControl topRightMenu = new TopRightMenuControl(menuCount, 1, null);
			if (canSetFixedPosition)
			{
				curFixedPositionMenuText = Language.StringByID(R.MyInternationalizationString.uFixedPosition);
				topRightMenu.AddRowMenu(curFixedPositionMenuText, "Item/FixedPosition.png", "Item/FixedPositionSelected.png",
					() =>
					{
						// Sends the fixed-position command for the currently selected endpoint.
						LocalDevice.Current.SetFixedPositionCommand(nowSelectDevice, false);
					}, true);
			}
		}

		void AddFunctionTypeRow()
		{
			DeviceFunctionTypeRowControl belongAreaMenu = new DeviceFunctionTypeRowControl(nowSelectDevice, listview.rowSpace / 2);
			// The function-type row is added only when the control reports it can be shown.
			if (belongAreaMenu.CanShowRow)
			{
				listview.AddChidren(belongAreaMenu);
				belongAreaMenu.InitControl();
				belongAreaMenu.AddBottomLine();
			}
		}

		#region 选择按键

		void InitDeviceEpointIcon(VerticalFrameControl listBackControl)
		{
			bool isContainDeviceEpoint = false;
			// Collects every device sharing the panel's address; only switch and light types count
			// as buttons.
			List<CommonDevice> listDeviceAll = LocalDevice.Current.GetDevicesByMac(deviceObj.DeviceAddr, true);
			List<CommonDevice> listDevice = new List<CommonDevice>();
			foreach (CommonDevice device in listDeviceAll)
			{
				if (device.Type == DeviceType.OnOffOutput || device.Type == DeviceType.DimmableLight || device.Type == DeviceType.ColorDimmableLight)
				{
					listDevice.Add(device);
					if (device.DeviceEpoint == deviceObj.DeviceEpoint)
					{
						isContainDeviceEpoint = true;
					}
				}
			}
			// Ascending by endpoint, so index 0 is the lowest: endpoints 3, 1, 2 become 1, 2, 3,
			// and endpoint 1 gets the first slot.
			listDevice.Sort((obj1, obj2) => { return obj1.DeviceEpoint <= obj2.DeviceEpoint ? -1 : 1; });
			// Falls back to the lowest button endpoint when the opening endpoint is not a button
			// type; this needs at least one qualifying endpoint.
			if (!isContainDeviceEpoint)
			{
				deviceObj = listDevice[0];
			}
			FrameLayout frameBack = new FrameLayout();
			frameBack.Y = Application.GetRealHeight(150);
			frameBack.Gravity = Gravity.Center;
			frameBack.Width = GetPictrueRealSize(426);
			frameBack.Height = GetPictrueRealSize(426);
			listBackControl.frameTable.AddChidren(frameBack);
			PicViewControl bodyPic = new PicViewControl(frameBack.Width, frameBack.Height, false);
			bodyPic.UnSelectedImagePath = "DeviceItem/PanelTable.png";
			frameBack.AddChidren(bodyPic);
			// A count of 4 or 3 picks that layout; any other count uses the two-button layout,
			// which reads indexes 0 and 1.
			if (listDevice.Count == 4)
			{
				InitFourButtonPanelIcon(frameBack, listDevice);
			}
			else if (listDevice.Count == 3)
			{
				InitThreeButtonPanelIcon(frameBack, listDevice);
			}
			else
			{
				InitTwoButtonPanelIcon(frameBack, listDevice);
			}
		}

		/// <summary>
		/// 添加设备按键
		/// </summary>
		void InitDeviceIcon(FrameLayoutStatuControl frame, CommonDevice device)
		{
			frame.UseClickStatu = false;
			NormalViewControl btnIcon = new NormalViewControl(GetPictrueRealSize(52), GetPictrueRealSize(52), false);
			// The endpoint is encoded in the name, for example endpoint 2 gives "btn2".
			// DeviceEpointSelectEvent parses it back and compares names to spot a repeat click.
			btnIcon.Name = "btn" + device.DeviceEpoint;
			btnIcon.Gravity = Gravity.CenterVertical;
			btnIcon.RadiusEx = 16;
			btnIcon.BorderWidth = 2;
			btnIcon.BorderColor = 0xFF979797;
			frame.AddChidren(btnIcon, ChidrenBindMode.BindEvent);
			frame.ButtonClickEvent += (sender, e) =>
			  {
				  DeviceEpointSelectEvent(btnIcon, null);
			  };
			// Preselects the icon for deviceObj's endpoint. This is how the first selection and
			// row build happen.
			if (device.DeviceEpoint == deviceObj.DeviceEpoint)
			{
				DeviceEpointSelectEvent(btnIcon, null);
			}
		}

		/// <summary>
		/// Two slots stacked at the horizontal centre of the 426 square: tops at 63 and 245, each
		/// 110 high.
		/// </summary>
		void InitTwoButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
		{
			FrameLayoutStatuControl frame1 = new FrameLayoutStatuControl(0);
			frame1.Height = GetPictrueRealSize(110);
			frame1.Width = GetPictrueRealSize(110);
			frame1.Y = GetPictrueRealSize(63);
			frame1.Gravity = Gravity.Center;
			frameBack.AddChidren(frame1);
			InitDeviceIcon(frame1, listDevice[0]);

			FrameLayoutStatuControl frame2 = new FrameLayoutStatuControl(0);
			frame2.Height = GetPictrueRealSize(110);
			frame2.Width = GetPictrueRealSize(110);
			frame2.Y = GetPictrueRealSize(245);
			frame2.Gravity = Gravity.Center;
			frameBack.AddChidren(frame2);
			InitDeviceIcon(frame2, listDevice[1]);
		}

		/// <summary>
		/// One slot centred on top, two below at X 63 and 245, all at the same 63/245 offsets.
		/// </summary>
		void InitThreeButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
		{
			FrameLayoutStatuControl frame1 = new FrameLayoutStatuControl(0);
			frame1.Height = GetPictrueRealSize(110);
			frame1.Width = GetPictrueRealSize(110);
			frame1.Y = GetPictrueRealSize(63);
			frame1.Gravity = Gravity.Center;
			frameBack.AddChidren(frame1);
			InitDeviceIcon(frame1, listDevice[0]);

			FrameLayoutStatuControl frame2 = new FrameLayoutStatuControl(0);
			frame2.Height = GetPictrueRealSize(110);
			frame2.Width = GetPictrueRealSize(110);
			frame2.X = GetPictrueRealSize(63);
			frame2.Y = GetPictrueRealSize(245);
			frameBack.AddChidren(frame2);
			InitDeviceIcon(frame2, listDevice[1]);

			FrameLayoutStatuControl frame3 = new FrameLayoutStatuControl(0);
			frame3.Height = GetPictrueRealSize(110);
			frame3.Width = GetPictrueRealSize(110);
			frame3.X = GetPictrueRealSize(245);
			frame3.Y = GetPictrueRealSize(245);
			frameBack.AddChidren(frame3);
			InitDeviceIcon(frame3, listDevice[2]);
		}

		/// <summary>
		/// A 2×2 grid at X and Y offsets 63 and 245, filled row by row in endpoint order.
		/// </summary>
		void InitFourButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
		{
			FrameLayoutStatuControl frame1 = new FrameLayoutStatuControl(0);
			frame1.Height = GetPictrueRealSize(110);
			frame1.Width = GetPictrueRealSize(110);
			frame1.X = GetPictrueRealSize(63);
			frame1.Y = GetPictrueRealSize(63);
			frameBack.AddChidren(frame1);
			InitDeviceIcon(frame1, listDevice[0]);

			FrameLayoutStatuControl frame2 = new FrameLayoutStatuControl(0);
			frame2.Height = GetPictrueRealSize(110);
			frame2.Width = GetPictrueRealSize(110);
			frame2.X = GetPictrueRealSize(245);
			frame2.Y = GetPictrueRealSize(63);
			frameBack.AddChidren(frame2);
			InitDeviceIcon(frame2, listDevice[1]);

			FrameLayoutStatuControl frame3 = new FrameLayoutStatuControl(0);
			frame3.Height = GetPictrueRealSize(110);
			frame3.Width = GetPictrueRealSize(110);
			frame3.X = GetPictrueRealSize(63);
			frame3.Y = GetPictrueRealSize(245);
			frameBack.AddChidren(frame3);
			InitDeviceIcon(frame3, listDevice[2]);

			FrameLayoutStatuControl frame4 = new FrameLayoutStatuControl(0);
			frame4.Height = GetPictrueRealSize(110);
			frame4.Width = GetPictrueRealSize(110);
			frame4.X = GetPictrueRealSize(245);
			frame4.Y = GetPictrueRealSize(245);
			frameBack.AddChidren(frame4);
			InitDeviceIcon(frame4, listDevice[3]);
		}

		void DeviceEpointSelectEvent(object sender, MouseEventArgs e)
		{
			NormalViewControl control = (NormalViewControl)sender;
			if (nowSelectControl != null)
			{
				// Clicking the icon that is already selected does nothing, so the rows and the
				// typed text are not rebuilt.
				if (nowSelectControl.Name == control.Name)
				{
					return;
				}
				nowSelectControl.BorderColor = 0xFF979797;
				nowSelectControl.TextSize = 13f;
				nowSelectControl.TextColor = UserCenterColor.Current.TextGrayColor3;
				// Stashes the text typed for the endpoint being left before InitMenuRow replaces
				// btnDeviceName.
				dicDeviceSaveName[nowSelectDevice.DeviceEpoint] = btnDeviceName.Text.Trim();
			}
			control.BorderColor = 0xFFFB744A;
			control.TextSize = 14f;
			control.TextColor = UserCenterColor.Current.TextColor1;
			nowSelectControl = control;
			// Recovers the endpoint from the icon name, for example "btn3" gives 3, and looks up
			// that endpoint's device.
			nowSelectDevice = LocalDevice.Current.GetDevice(deviceObj.DeviceAddr, Convert.ToInt32(control.Name.Replace("btn", String.Empty)));
			// Rebuilds all rows for the newly selected endpoint.
			InitMenuRow();
		}
		#endregion

	}
}
