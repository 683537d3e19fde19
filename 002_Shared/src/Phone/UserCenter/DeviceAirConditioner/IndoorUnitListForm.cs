/*
 * Shows one card per indoor unit found for a device MAC, with temperature, an on/off switch and a
 * filter warning, and keeps the cards current from gateway attribute reports. ShowForm collects
 * the devices and puts each endpoint into listReceivePoint. InitMiddleFrame builds the cards,
 * registers the report handler and only then starts polling. The poller resends a status command
 * to each endpoint still in listReceivePoint, and the handler removes an endpoint once any report
 * for it arrives. Polling therefore stops when all units have answered or the form loses its
 * parent. Tapping a card opens IndoorUnitSettionForm, and FormActionAgainEvent refreshes that
 * card's name and room.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;
namespace Shared.Phone.UserCenter.DeviceAirConditioner
{
	public class IndoorUnitListForm : EditorCommonForm
	{
		/// <summary>
		/// Controls of one card that the report handler and FormActionAgainEvent update after the
		/// card is built.
		/// </summary>
		private class RowControlInfo
		{
			public NormalViewControl btnDeviceName;
			public NormalViewControl btnRoom;
			public FrameLayout btnIconBack;
			public IconViewControl btnIcon;
			public NormalViewControl btnValue;
			public IconViewControl btnWarningIcon;
			public NormalViewControl btnWarningMsg;
			public IconViewControl btnSwitch;
		}

		private List<CommonDevice> listDevice;

		/// <summary>
		/// Card controls keyed by device main keys; the report handler only acts on devices present
		/// here.
		/// </summary>
		private Dictionary<string, RowControlInfo> dicControl = new Dictionary<string, RowControlInfo>();
		/// <summary>
		/// Endpoints not yet heard from, shared by the polling thread and the report handler.
		/// </summary>
		private HashSet<int> listReceivePoint = new HashSet<int>();
		/// <summary>
		/// Main keys of the device whose settings form was opened last; otherwise null.
		/// </summary>
		private string actionDeviceKeys;

		public void ShowForm(string i_diviceMac)
		{
			this.listDevice = LocalDevice.Current.GetDevicesByMac(i_diviceMac, true);
			foreach (var device in listDevice)
			{
				listReceivePoint.Add(device.DeviceEpoint);
			}
			this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uIndoorUnitSettion));
			InitMiddleFrame();
		}

		private void InitMiddleFrame()
		{
			this.ClearBodyFrame();

			VerticalFrameControl listView = new VerticalFrameControl(14)
			{
				Height = bodyFrameLayout.Height,
			};

			this.bodyFrameLayout.AddChidren(listView);

			FrameLayout btnSpaceHeight = new FrameLayout()
			{
				Height = Application.GetRealHeight(69)
			};
			listView.AddChidren(btnSpaceHeight);

			RenvetoThreadLogic.Current.RunMainInThread(() =>
			{
				for (int i = 0; i < listDevice.Count; i++)
				{
					AddAcControlRow(listView, (AC)listDevice[i]);
				}

				FrameLayout lastItem = new FrameLayout()
				{
					Height = Application.GetRealHeight(29)
				};

				listView.AddChidren(lastItem);
				// The handler is registered before polling starts, so replies to the first
				// commands are handled.
				StartReceiveDataEvent();
				SetReadAttributeComand();
			});
		}

		private void AddAcControlRow(VerticalFrameControl listView, AC device)
		{
			RowControlInfo c = new RowControlInfo();
			FrameLayoutStatuControl rowLayout = new FrameLayoutStatuControl(0)
			{
				UseClickStatu = false,
				Width = Application.GetRealWidth(994),
				Height = Application.GetRealHeight(337),
				BackgroundImagePath = "Item/IndoorUnitGround.png",
				Gravity = Gravity.CenterHorizontal,
			};
			listView.AddChidren(rowLayout);

			FrameLayout btnIconBack = new FrameLayout()
			{
				X = Application.GetRealWidth(46),
				Y = Application.GetRealHeight(43),
				Height = GetPictrueRealSize(112),
				Width = GetPictrueRealSize(112),
				Radius = (uint)GetPictrueRealSize(112) / 2,
				BackgroundColor = 0xFFF5F6FA,
			};
			rowLayout.AddChidren(btnIconBack, ChidrenBindMode.NotBind);
			c.btnIconBack = btnIconBack;

			IconViewControl btnIcon = new IconViewControl(78);
			btnIcon.Gravity = Gravity.CenterVertical;
			LocalDevice.Current.SetDeviceIconToControl(btnIcon, device);
			btnIconBack.AddChidren(btnIcon);
			rowLayout.ChangedChidrenBindMode(btnIconBack, ChidrenBindMode.BindEvent);
			c.btnIcon = btnIcon;

			NormalViewControl btnDeviceName = new NormalViewControl(700, 60)
			{
				Text = LocalDevice.Current.GetDeviceEpointName(device),
				X = Application.GetRealWidth(193),
				Y = Application.GetRealHeight(45),
			};
			rowLayout.AddChidren(btnDeviceName, ChidrenBindMode.BindEvent);
			c.btnDeviceName = btnDeviceName;

			NormalViewControl btnRoom = new NormalViewControl(400, 50)
			{
				X = btnDeviceName.X,
				Y = btnDeviceName.Bottom + Application.GetRealHeight(12),
				TextSize = 12,
				TextColor = UserCenterColor.Current.TextGrayColor1,
				Text = RenvetoRoomLogic.Current.GetRoomNameByDevice(device),
			};
			rowLayout.AddChidren(btnRoom, ChidrenBindMode.BindEvent);
			c.btnRoom = btnRoom;

			NormalViewControl btnValue = new NormalViewControl(300, 60)
			{
				Y = Application.GetRealHeight(58),
				X = rowLayout.Width - Application.GetRealWidth(358),
				TextAlignment = TextAlignment.TopRight,
			};
			rowLayout.AddChidren(btnValue, ChidrenBindMode.BindEvent);
			c.btnValue = btnValue;
			// The temperature is shown as the value followed by ".0℃"; 26 shows "26.0℃".
			if (device.currentLocalTemperature == 0)
			{
				btnValue.Text = "0.0℃";
			}
			else
			{
				btnValue.Text = device.currentLocalTemperature.ToString() + ".0℃";
			}

			IconViewControl btnWarningIcon = new IconViewControl(69)
			{
				X = btnIconBack.X,
				Y = btnRoom.Bottom + Application.GetRealHeight(43),
				UnSelectedImagePath = "Item/WarningIcon1.png",
			};
			rowLayout.AddChidren(btnWarningIcon, ChidrenBindMode.NotBind);
			btnWarningIcon.Visible = false;
			c.btnWarningIcon = btnWarningIcon;

			NormalViewControl btnWarningMsg = new NormalViewControl(500, 50)
			{
				X = btnWarningIcon.Right + Application.GetRealWidth(12),
				Y = btnRoom.Bottom + Application.GetRealHeight(55),
				TextSize = 12,
				TextColor = UserCenterColor.Current.TextGrayColor1,
			};
			rowLayout.AddChidren(btnWarningMsg, ChidrenBindMode.NotBind);
			c.btnWarningMsg = btnWarningMsg;

			IconViewControl btnSwitch = new IconViewControl(69)
			{
				X = rowLayout.Width - Application.GetRealWidth(115),
				Y = btnRoom.Bottom + Application.GetRealHeight(43),
				UnSelectedImagePath = "Item/Switch.png",
				SelectedImagePath = "Item/SwitchSelected.png",
			};
			rowLayout.AddChidren(btnSwitch, ChidrenBindMode.NotBind);
			c.btnSwitch = btnSwitch;
			// The switch flips only after the open or close command succeeds; a failed command
			// leaves the card unchanged. In a virtual home no command is sent, and
			// currentSystemMode is set to 3 when switched on or 0 when switched off.
			btnSwitch.ButtonClickEvent += async (Button sender, MouseEventArgs e) =>
			{
				if (btnSwitch.IsSelected == false)
				{
					if (!Config.Instance.Home.IsVirtually)
					{
						bool succeed = await RenvetoDeviceAirConditionerLogic.Current.OpenAirConditioner(device);
						if (!succeed)
						{
							return;
						}
					}
					btnIcon.IsSelected = true;
					btnIconBack.BackgroundColor = 0xFFFEF1ED;

				}
				else
				{
					if (!Config.Instance.Home.IsVirtually)
					{
						bool succeed = await RenvetoDeviceAirConditionerLogic.Current.CloseAirConditioner(device);
						if (!succeed)
						{
							return;
						}
					}
					btnIcon.IsSelected = false;
					btnIconBack.BackgroundColor = 0xFFF5F6FA;
				}

				btnSwitch.IsSelected = !btnSwitch.IsSelected;
				if (Config.Instance.Home.IsVirtually)
				{
					device.currentSystemMode = btnSwitch.IsSelected ? 3 : 0;
				}
			};
			if (Config.Instance.Home.IsShowTemplate)
			{
				btnSwitch.CanClick = false;
			}

			// The key is stored before the settings form opens, so FormActionAgainEvent knows
			// which card to refresh.
			rowLayout.ButtonClickEvent += (sender, e) =>
			{
				this.actionDeviceKeys = LocalDevice.Current.GetDeviceMainKeys(device);
				IndoorUnitSettionForm tempForm = new IndoorUnitSettionForm();
				tempForm.AddForm(device);
			};

			// A later device with the same main keys replaces the earlier entry.
			dicControl[LocalDevice.Current.GetDeviceMainKeys(device)] = c;
		}

		/// <summary>
		/// Polls only for a real home; template and virtual homes skip it. Each cycle sends a
		/// status command to every pending endpoint with 200 ms between commands, then waits 3
		/// seconds, so two pending units take about 3.4 seconds per cycle. The Parent checks end
		/// the loop once the form is removed.
		/// </summary>
		private void SetReadAttributeComand()
		{
			if (Config.Instance.Home.IsShowTemplate || Config.Instance.Home.IsVirtually)
			{
				return;
			}

			RenvetoThreadLogic.Current.RunThread(() =>
			{
				while (listReceivePoint.Count > 0 && this.Parent != null)
				{
					for (int i = 0; i < listDevice.Count; i++)
					{
						if (this.Parent == null)
						{
							return;
						}

						if (listReceivePoint.Contains(listDevice[i].DeviceEpoint))
						{
							RenvetoDeviceAttributeLogic.Current.SendThermostatStatuComand(listDevice[i]);
							System.Threading.Thread.Sleep(200);
						}
					}

					System.Threading.Thread.Sleep(3000);
				}
			});
		}

		private void StartReceiveDataEvent()
		{
			RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("IndoorUnitListFormEvent", ReceiveComandDiv.A设备属性上报, (CommonDevice device) =>
			{
				string mainkeys = LocalDevice.Current.GetDeviceMainKeys(device);
				if (!dicControl.ContainsKey(mainkeys) || device.DeviceStatusReport.CluterID != 513)
				{
					return;
				}

				var localDevice = LocalDevice.Current.GetDevice(mainkeys);
				if (localDevice == null)
				{
					return;
				}

				// Any report from this endpoint ends its polling, whatever attributes the report
				// carries.
				listReceivePoint.Remove(device.DeviceEpoint);
				RowControlInfo rowInfo = dicControl[mainkeys];

				for (int i = 0; i < device.DeviceStatusReport.AttriBute.Count; i++)
				{
					var attObj = device.DeviceStatusReport.AttriBute[i];
					// Attribute 0 triggers a refresh of the temperature text from the stored
					// device object, not from the report data.
					if (attObj.AttributeId == 0)
					{
						RenvetoThreadLogic.Current.RunMain(() =>
						{
							if (((AC)localDevice).currentLocalTemperature == 0)
							{
								rowInfo.btnValue.Text = "0.0℃";
							}
							else
							{
								rowInfo.btnValue.Text = ((AC)localDevice).currentLocalTemperature.ToString() + ".0℃";
							}
						});
					}
					else if (attObj.AttributeId == 28)
					{
						// Only a non-zero value changes the card, to the on look; zero leaves the
						// card as it is.
						if (attObj.AttriButeData != 0)
						{
							RenvetoThreadLogic.Current.RunMain(() =>
							{
								rowInfo.btnSwitch.IsSelected = true;
								rowInfo.btnIcon.IsSelected = true;
								rowInfo.btnIconBack.BackgroundColor = 0xFFFEF1ED;
							});
						}
					}
					else if (attObj.AttributeId == 4097)
					{
						// Only the value 42 shows the warning icon and the clean-filter message;
						// other values do not hide a warning already shown.
						if (attObj.AttriButeData == 42)
						{
							RenvetoThreadLogic.Current.RunMain(() =>
							{
								rowInfo.btnWarningIcon.Visible = true;
								rowInfo.btnWarningMsg.TextID = R.MyInternationalizationString.uPleaseClreanACfilter;
							});
						}
					}
				}
			});
		}


		/// <summary>
		/// Unregisters the handler that StartReceiveDataEvent added under the same name.
		/// </summary>
		public override void CloseFormBefore()
		{
			RenvetoGatewayReceiveLogic.Current.RemoveEvent("IndoorUnitListFormEvent");
			base.CloseFormBefore();
		}

		/// <summary>
		/// Refreshes the name and room of the card whose settings form was opened, if that device
		/// still exists. It then clears the key and returns 1.
		/// </summary>
		public override int FormActionAgainEvent()
		{
			if (actionDeviceKeys != null && dicControl.ContainsKey(actionDeviceKeys))
			{
				ZigBee.Device.CommonDevice device = LocalDevice.Current.GetDevice(actionDeviceKeys);
				if (device != null)
				{
					var devInfo = dicControl[actionDeviceKeys];
					devInfo.btnDeviceName.Text = LocalDevice.Current.GetDeviceEpointName(device);
					devInfo.btnRoom.Text = RenvetoRoomLogic.Current.GetRoomNameByDevice(device);
				}
			}

			actionDeviceKeys = null;
			return 1;
		}
	}
}
