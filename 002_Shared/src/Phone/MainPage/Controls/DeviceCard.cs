/*
 * Builds the main page's device cards. A shared base lays out the background, name, favourite
 * star, round icon and status text, plus a battery icon for IASZone devices, and the subclasses
 * add a switch and a detail page for each device type. InitControl must run first: it creates the
 * children and ends in RefreshControlInfo, which asks the virtual CheckIsOpenStatu for the on
 * state and passes it to SetCardOpenStatu. A switch press updates the card at once and sends the
 * command. StartCheckResponeResult then waits about four seconds for SetHadGetResponeResultStatu
 * and restores the old state if no reply arrives.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ZigBee.Device;

namespace Shared.Phone.MainPage.Controls
{

	/// <summary>
	/// 设备卡片基类
	/// </summary>
	public class DeviceCardCommon : UserCenter.FrameLayoutStatuControl
	{
		/// <summary>
		/// The device this card shows, set by InitControl; most later methods read it, so none of
		/// them may run before InitControl.
		/// </summary>
		public CommonDevice device;

		/// <summary>
		/// Raised when the card should leave the current list: the device is unstarred while the
		/// favourites room is shown, or it was deleted or moved to another room. RemoveFromParent
		/// clears it.
		/// </summary>
		public Action CardNeedRemoveEvent;

		UserCenter.PicViewControl btnBackGroud;
		UserCenter.NormalViewControl btnDeviceName;

		FrameLayout fraDeviceRound;
		UserCenter.IconViewControl btnDeviceIcon;

		UserCenter.NormalViewControl btnStatu;

		/// <summary>
		/// Created in InitControl but only added to the card when a subclass calls
		/// AddSwitchControl; the door lock and sensor cards never show it.
		/// </summary>
		UserCenter.PicViewControl btnSwitch;

		UserCenter.IconViewControl btnCollect;

		UserCenter.IconViewControl btnBattery;

		/// <summary>
		/// Set to 1 by SetHadGetResponeResultStatu and reset to 0 by StartCheckResponeResult; the
		/// background wait loop polls it.
		/// </summary>
		int ResponeResult;

		/// <summary>
		/// The room whose card list holds this card. Its IsLove flag picks the removal rule in the
		/// star handler and in CardDetailInfoBackEvent.
		/// </summary>
		public Common.Room nowSelectRoom;

		/// <summary>
		/// Stops StartCardLightAppeal from starting a second blinking thread while one is still
		/// running.
		/// </summary>
		bool isAppeal;

		/// <summary>
		/// Starts true and is cleared only by the base CheckIsOpenStatu, so it stays true for
		/// subclasses that override that method. It therefore marks cards whose open state comes
		/// from a read device status rather than from the online state.
		/// </summary>
		bool isHadOpenSwitch = true;

		public DeviceCardCommon() : base(0)
		{
			// The design size is 486 by 348 picture units, scaled to the screen by
			// GetPictrueRealSize; the children below are placed in the same units.
			Width = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(486);
			Height = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(348);
			UseClickStatu = false;
		}

		/// <summary>
		/// Builds every child and then calls RefreshControlInfo; subclasses call this base first,
		/// so AddSwitchControl finds btnSwitch already created.
		/// </summary>
		public virtual void InitControl(CommonDevice i_device, Common.Room i_nowSelectRoom)
		{
			device = i_device;
			nowSelectRoom = i_nowSelectRoom;

			btnBackGroud = new UserCenter.PicViewControl(Width, Height, false);
			btnBackGroud.UnSelectedImagePath = "Item/FunctionCardView.png";
			btnBackGroud.SelectedImagePath = "Item/FunctionCardViewSelected.png";
			btnBackGroud.Gravity = Gravity.CenterVertical;
			// Children added with BindEvent share the card's state, while the star and the switch
			// use NotBind and have their own click handlers.
			AddChidren(btnBackGroud, UserCenter.ChidrenBindMode.BindEvent);

			btnDeviceName = new UserCenter.NormalViewControl(360, 63, true);
			btnDeviceName.X = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(40);
			btnDeviceName.Y = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(17);
			btnDeviceName.TextSize = 16;
			btnDeviceName.TextColor = UserCenter.UserCenterColor.Current.TextGrayColor1;
			btnDeviceName.SelectedTextColor = UserCenter.UserCenterColor.Current.White;
			btnDeviceName.Text = Common.LocalDevice.Current.GetDeviceEpointName(i_device);
			AddChidren(btnDeviceName, UserCenter.ChidrenBindMode.BindEvent);

			btnCollect = new UserCenter.IconViewControl(107, true);
			btnCollect.X = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(350);
			btnCollect.Y = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(12);
			btnCollect.UnSelectedImagePath = "Item/Collection1.png";
			btnCollect.SelectedImagePath = "Item/CollectionSelected1.png";
			AddChidren(btnCollect, UserCenter.ChidrenBindMode.NotBind);
			// Starts in the device's current favourite state; RefreshControlInfo later corrects it
			// if the state has changed.
			btnCollect.IsSelected = UserCenter.RenvetoRoomLogic.Current.IsCollectInRoom(i_device);
			btnCollect.ButtonClickEvent += (sender, e) =>
			{

				// The star flips first, and its new state decides between removing and adding the
				// favourite.
				btnCollect.IsSelected = !btnCollect.IsSelected;
				if (btnCollect.IsSelected == false)
				{
					UserCenter.RenvetoRoomLogic.Current.DeleteLoveDevice(i_device);
					// In the favourites room, an unstarred device no longer belongs on the page,
					// so the card asks its owner to remove it.
					if (this.nowSelectRoom.IsLove == true)
					{
						CardNeedRemoveEvent?.Invoke();
						return;
					}
				}
				else
				{
					UserCenter.RenvetoRoomLogic.Current.AddLoveDevice(i_device);
				}
			};

			fraDeviceRound = new FrameLayout();
			fraDeviceRound.Width = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(124);
			fraDeviceRound.Height = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(124);
			// The radius is half the scaled width, which makes the frame a circle. The cast comes
			// before the division, so an odd size rounds down, for example 125 gives 62.
			fraDeviceRound.Radius = (uint)UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(124) / 2;
			fraDeviceRound.X = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(44);
			fraDeviceRound.Y = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(101);
			fraDeviceRound.BackgroundColor = Common.ZigbeeColor.Current.GXCForFunctionUnSelectedBackgroundColor;
			AddChidren(fraDeviceRound, UserCenter.ChidrenBindMode.BindEvent);

			btnDeviceIcon = new UserCenter.IconViewControl(86, true);
			btnDeviceIcon.Gravity = Gravity.Center;
			// The icon sits inside the round frame, so the frame's bind mode is reapplied after
			// the child is added and the icon follows the card too.
			fraDeviceRound.AddChidren(btnDeviceIcon);
			ChangedChidrenBindMode(fraDeviceRound, UserCenter.ChidrenBindMode.BindEvent);


			btnStatu = new UserCenter.NormalViewControl(UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(400),
				UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(63), false);
			btnStatu.X = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(46);
			btnStatu.Y = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(236);
			btnStatu.TextColor = UserCenter.UserCenterColor.Current.TextColor1;
			btnStatu.SelectedTextColor = Common.ZigbeeColor.Current.GXCTextSelectedColor;
			btnStatu.IsBold = true;
			AddChidren(btnStatu, UserCenter.ChidrenBindMode.BindEvent);


			btnSwitch = new UserCenter.PicViewControl(109, 104, true);
			btnSwitch.X = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(325);
			btnSwitch.Y = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(202);
			btnSwitch.UnSelectedImagePath = "Item/Switch1.png";
			btnSwitch.SelectedImagePath = "Item/SwitchSelected1.png";

			// Only IASZone devices get a battery icon, and it stays hidden until IsBatteryDown is
			// true; RefreshBatteryStatu updates it later.
			if (device.Type == DeviceType.IASZone)
			{
				btnBattery = new UserCenter.IconViewControl(69, true);
				btnBattery.X = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(348);
				btnBattery.Y = UserCenter.RenvetoControlLogic.Current.GetPictrueRealSize(236);
				btnBattery.UnSelectedImagePath = "Item/Battery.png";
				btnBattery.SelectedImagePath = "Item/BatterySelected.png";
				AddChidren(btnBattery, UserCenter.ChidrenBindMode.BindEvent);

				if (device.IsBatteryDown == false)
				{
					btnBattery.Visible = false;
				}
			}


			RefreshControlInfo(i_device);
		}

		/// <summary>
		/// Called by subclasses that support on/off. It returns the shared button so they can
		/// attach their click handler.
		/// </summary>
		public UserCenter.PicViewControl AddSwitchControl()
		{
			AddChidren(btnSwitch, UserCenter.ChidrenBindMode.NotBind);
			return btnSwitch;
		}

		/// <summary>
		/// Syncs the star, icon and name with the device, then works out the open state.
		/// CheckIsOpenStatu must run before isHadOpenSwitch is tested, because the base version
		/// clears that flag.
		/// </summary>
		public void RefreshControlInfo(CommonDevice i_device)
		{
			var collectStatu = UserCenter.RenvetoRoomLogic.Current.IsCollectInRoom(i_device);
			if (btnCollect.IsSelected != collectStatu)
			{
				btnCollect.IsSelected = collectStatu;
			}
			Common.LocalDevice.Current.SetDeviceIconToControl2(btnDeviceIcon, i_device);
			btnDeviceName.Text = Common.LocalDevice.Current.GetDeviceEpointName(i_device);

			var isOpen = CheckIsOpenStatu(i_device);
			// For switchable cards, a device whose status has not been read yet is shown as closed
			// instead of trusting stale fields.
			if (isHadOpenSwitch && !i_device.HadReadDeviceStatu)
			{
				isOpen = false;
			}
			// Sensors never take the highlighted look, even when their online check reports true.
			if ((device.Type == DeviceType.PMSensor)
				|| (device.Type == DeviceType.IASZone)
				|| (device.Type == DeviceType.TemperatureSensor)
				)
			{
				isOpen = false;
			}
			SetCardOpenStatu(isOpen);
		}

		/// <summary>
		/// The status text comes from the device state, not from isOpen; only the switch and the
		/// highlighted look follow the argument.
		/// </summary>
		public void SetCardOpenStatu(bool isOpen)
		{
			var enums = Common.LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice> { device });
			if (enums.ConcreteType == Common.DeviceConcreteType.AirQualitySensor)
			{
				// An air quality sensor is handled as a TemperatureSensor. Its AirQuality result
				// 1, 2 or 3 picks a text, and any other value leaves the status empty.
				TemperatureSensor airQuality = (TemperatureSensor)device;
				var currentAir = airQuality.AirQuality(airQuality);
				string airStr = string.Empty;
				if (currentAir == 1)
				{
					airStr = Language.StringByID(R.MyInternationalizationString.ExcellentAirQuality);
				}
				else if (currentAir == 2)
				{
					airStr = Language.StringByID(R.MyInternationalizationString.GoodAirQuality);
				}
				else if (currentAir == 3)
				{
					airStr = Language.StringByID(R.MyInternationalizationString.Pollution);
				}
				else
				{
					airStr = "";
				}
				btnStatu.Text = airStr;
			}
			else
			{
				btnStatu.Text = UserCenter.RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device);
			}

			// Written only when it differs from the wanted state.
			if ((btnSwitch != null) && (btnSwitch.IsSelected != isOpen))
			{
				btnSwitch.IsSelected = isOpen;
			}

			SwitchCardStatuAppeal(isOpen);
		}
		//处理离线情况下的状态
		public void SetCardOnlineStatu(bool isOnline)
		{
			// Switchable cards take their look from the on/off status, so online changes are
			// ignored; only cards using the base CheckIsOpenStatu show online as open. The flag is
			// true until the first refresh, so calls made before InitControl are dropped too.
			if (isHadOpenSwitch)
			{
				return;
			}
			SetCardOpenStatu(isOnline);
		}

		public void SetDeviceStatuText(string i_Text)
		{
			btnStatu.Text = i_Text;
		}

		/// <summary>
		/// 发送查询设备状态的指令
		/// </summary>
		public virtual void SendStatuComand()
		{

		}

		/// <summary>
		/// 当前控制状态是否为开状态
		/// </summary>
		/// <returns></returns>
		public virtual bool CheckIsOpenStatu(CommonDevice i_device)
		{
			// Clearing the flag tells RefreshControlInfo and SetCardOnlineStatu that this card's
			// look follows the online state.
			isHadOpenSwitch = false;
			return Common.LocalDevice.Current.CheckDeviceIsOnline(i_device, true);
		}

		/// <summary>
		/// 当详情界面后退事件
		/// </summary>
		/// <param name="device"></param>
		public void CardDetailInfoBackEvent(CommonDevice device)
		{
			//如果当前界面是收藏夹
			if (nowSelectRoom.IsLove == true)
			{
				//如果这个设备已经不再收藏夹里面了，
				if (UserCenter.RenvetoRoomLogic.Current.IsCollectInRoom(device) == false)
				{
					// Removal comes before the refresh, so a card that leaves the list is not
					// redrawn.
					CardNeedRemoveEvent?.Invoke();
					return;
				}
			}
			else
			{
				// A null room means the device no longer exists; a different room id means it was
				// moved. Either way the card does not belong to the current list.
				var room = UserCenter.RenvetoRoomLogic.Current.GetRoomByDevice(device);
				//如果设备已经删除,或者当前设备不是在当前房间了,则移除卡片
				if (room == null || room.Id != nowSelectRoom.Id)
				{
					CardNeedRemoveEvent?.Invoke();
					return;
				}
			}

			//重新刷新卡片数据
			RefreshControlInfo(device);
		}

		/// <summary>
		/// 第一次开始检查是否收到返回的检查结果
		/// </summary>
		public void StartCheckResponeResult(bool oldOpenStatu)
		{
			// Virtual homes update the device fields directly in the click handlers, so no reply
			// is awaited.
			if (Common.Config.Instance.Home.IsVirtually)
			{
				return;
			}
			ResponeResult = 0;
			// The switch stays disabled until the wait ends, so a second press cannot start an
			// overlapping wait.
			if (btnSwitch != null) btnSwitch.CanClick = false;
			UserCenter.RenvetoThreadLogic.Current.RunThread(() =>
			{
				// 40 checks 100 ms apart give about 4 seconds. When 20 checks remain, about 2
				// seconds in, HadReadDeviceStatu is cleared so that CheckCanSendStatuComand lets
				// the status query through.
				var checkNumbers = 40;
				while (checkNumbers > 0)
				{
					System.Threading.Thread.Sleep(100);
					// Checked before the count goes down, so a reply that arrives during the last
					// sleep still counts.
					if (ResponeResult == 1)
					{
						break;
					}
					checkNumbers--;

					if (checkNumbers == 20)
					{
						device.HadReadDeviceStatu = false;
						SendStatuComand();
					}
				}
				// Only a loop that ran out, not one that broke on a reply, reaches zero. The tip
				// and rollback are skipped if the card was removed meanwhile.
				if ((checkNumbers <= 0) && (Parent != null))
				{
					UserCenter.RenvetoThreadLogic.Current.RunMain(() =>
					{
						UserCenter.ShowMsgControl msgControl = new UserCenter.ShowMsgControl(UserCenter.ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.FAIL),
							null, null, -1);
						msgControl.Show();
						// oldOpenStatu is the state before the press, so the card shows what the
						// device is still assumed to be.
						SetCardOpenStatu(oldOpenStatu);
					}, UserCenter.ShowErrorMode.YES);
				}

				if (btnSwitch != null) btnSwitch.CanClick = true;
			}, UserCenter.ShowErrorMode.YES);
		}

		/// <summary>
		/// 当有返回结果时调用
		/// </summary>
		public void SetHadGetResponeResultStatu()
		{
			// Ends the wait in StartCheckResponeResult at its next 100 ms check.
			ResponeResult = 1;
		}

		public bool ReceiveResponeResultStatu()
		{
			return ResponeResult == 1;
		}

		/// <summary>
		/// 刷新设备电池显示
		/// </summary>
		public void RefreshBatteryStatu()
		{
			if (btnBattery == null) return;
			if (device.IsBatteryDown)
			{
				if (btnBattery.Visible == false)
				{
					btnBattery.Visible = true;
				}
			}
			else
			{
				if (btnBattery.Visible == true)
				{
					btnBattery.Visible = false;
				}
			}
		}

		/// <summary>
		/// 检查是否应该查询设备状态了
		/// </summary>
		/// <returns></returns>
		public bool CheckCanSendStatuComand()
		{
			// A status query is due when the state was never read, or when LastDateTime is at
			// least 10 minutes old. For example, 9.5 minutes gives false and 10 gives true.
			if (device.HadReadDeviceStatu == false) return true;
			if ((DateTime.Now - device.LastDateTime).TotalMinutes >= 10) return true;
			return false;
		}

		/// <summary>
		/// 开始卡片诱导点击
		/// </summary>
		public void StartCardLightAppeal()
		{
			// The status text is refreshed even while a blink is already running; only the
			// blinking is guarded.
			btnStatu.Text = UserCenter.RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device);
			if (isAppeal) return;
			isAppeal = true;
			UserCenter.RenvetoThreadLogic.Current.RunThread(() =>
			{
				// The counter runs from 12 down to 0 inclusive, so the look toggles up to 13
				// times, 400 ms apart, and stops early if the card is removed.
				var checkNumbers = 12;
				var isOpen = false;
				while ((Parent != null) && (checkNumbers >= 0))
				{
					UserCenter.RenvetoThreadLogic.Current.RunMain(() =>
					{
						// isOpen is flipped inside the main-thread callback, so the thread's later
						// read sees the value of the last toggle that ran.
						isOpen = !isOpen;
						SwitchCardStatuAppeal(isOpen);
					}, UserCenter.ShowErrorMode.YES);

					System.Threading.Thread.Sleep(400);

					checkNumbers--;
				}

				// The blink always ends on the highlighted look, whatever the device's real state.
				if ((Parent != null) && (isOpen == false))
				{
					UserCenter.RenvetoThreadLogic.Current.RunMain(() =>
					{
						SwitchCardStatuAppeal(true);
					}, UserCenter.ShowErrorMode.NO);
				}

				isAppeal = false;
			}, UserCenter.ShowErrorMode.NO);
		}

		/// <summary>
		/// 卡片UI风格切换，有设备打开，换成卡片绚丽色风格
		/// </summary>
		/// <param name="isOpen"></param>
		public void SwitchCardStatuAppeal(bool isOpen)
		{
			// The background's selection is the reference, so the other children are only changed
			// when the background changes. They stay in step only as long as they are set through
			// this method.
			if (btnBackGroud.IsSelected == isOpen) return;

			btnBackGroud.IsSelected = isOpen;
			btnDeviceName.IsSelected = isOpen;
			btnDeviceName.IsBold = isOpen;
			if (isOpen)
			{
				fraDeviceRound.BackgroundColor = Common.ZigbeeColor.Current.GXCForFunctionBackgroundColor;
			}
			else
			{
				fraDeviceRound.BackgroundColor = Common.ZigbeeColor.Current.GXCForFunctionUnSelectedBackgroundColor;
			}
			btnDeviceIcon.IsSelected = isOpen;
			btnStatu.IsSelected = isOpen;
			// A hidden battery icon keeps its old selection; it is synced the next time the look
			// changes while it is visible.
			if ((btnBattery != null) && (btnBattery.Visible == true))
			{
				btnBattery.IsSelected = isOpen;
			}
		}

		public override void RemoveFromParent()
		{
			// Dropping the handlers means a removed card cannot ask its old list to remove it
			// again.
			CardNeedRemoveEvent = null;
			base.RemoveFromParent();
		}
	}


	//=============================================以下是各个设备类型的操作逻辑=====================================================

	/// <summary>
	/// 空调卡片控制
	/// </summary>
	public class DeviceAcCardControl : DeviceCardCommon
	{
		public override void InitControl(CommonDevice i_device, Common.Room i_nowSelectRoom)
		{
			base.InitControl(i_device, i_nowSelectRoom);
			// The card's own click opens the detail page, and the switch press only switches the
			// device.
			AddDetailInfoEvent(i_device);

			var btnSwitch = AddSwitchControl();
			btnSwitch.ButtonClickEvent += (sender, e) =>
			{
				if (Common.Config.Instance.Home.IsVirtually)
				{
					((AC)i_device).currentSystemMode = btnSwitch.IsSelected ? 0 : 3;
					RefreshControlInfo(device);
					return;
				}

				// The card is updated optimistically before the command. The wait receives the
				// previous state so it can roll back if the device does not answer.
				var status = !btnSwitch.IsSelected;
				SetCardOpenStatu(status);
				StartCheckResponeResult(!status);
				if (status)
				{
					SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.uOpen1));
					(i_device as AC).Open(ZigBee.Device.AC.AcMode.Cool);
				}
				else
				{
					SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.Close));

					(i_device as AC).Close();
				}
			};
		}

		/// <summary>
		/// 详情事件
		/// </summary>
		/// <param name="i_device"></param>
		void AddDetailInfoEvent(CommonDevice i_device)
		{
			ButtonClickEvent += (sender, e) =>
			{
				Shared.Common.CommonPage.Instance.IsDrawerLockMode = true;
				var detailCard = new ControlForm.DeviceAcDetailCardForm();
				detailCard.RowOrCardControl = this;
				detailCard.AddForm(i_device, nowSelectRoom, 965, 1457);
				// Closing the detail page re-checks whether the card still belongs to this room's
				// list and refreshes it.
				detailCard.FormCloseEvent += CardDetailInfoBackEvent;
			};
		}

		/// <summary>
		/// 当前控制状态是否为开状态
		/// </summary>
		/// <returns></returns>
		public override bool CheckIsOpenStatu(CommonDevice i_device)
		{
			// Any mode other than 0 counts as on.
			return (i_device as AC).currentSystemMode != 0;
		}

		/// <summary>
		/// 发送查询设备状态的指令
		/// </summary>
		public override void SendStatuComand()
		{
			if (Common.Config.Instance.Home.IsVirtually) return;
			// The 10-minute throttle in CheckCanSendStatuComand avoids querying a device whose
			// state is recent.
			if (CheckCanSendStatuComand() == true)
			{
				UserCenter.RenvetoDeviceAttributeLogic.Current.SendACStatuComand(device);
			}
		}
	}

	/// <summary>
	/// 空气开关卡片控制
	/// </summary>
	public class DeviceAirSwitchCardControl : DeviceCardCommon
	{
		public override void InitControl(CommonDevice i_device, Common.Room i_nowSelectRoom)
		{
			base.InitControl(i_device, i_nowSelectRoom);
			AddDetailInfoEvent(i_device);


			var btnSwitch = AddSwitchControl();
			btnSwitch.ButtonClickEvent += (sender, e) =>
			{
				if (Common.Config.Instance.Home.IsVirtually)
				{
					((LightBase)i_device).OnOffStatus = btnSwitch.IsSelected ? 0 : 1;
					RefreshControlInfo(device);
					return;
				}
				
				var status = !btnSwitch.IsSelected;
				SetCardOpenStatu(status);
				StartCheckResponeResult(!status);
				if (status)
				{
					SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.uOpen1));
					i_device.SwitchControl(1);
				}
				else
				{
					SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.Close));

					i_device.SwitchControl(0);
				}
			};
		}


		/// <summary>
		/// 详情事件
		/// </summary>
		/// <param name="i_device"></param>
		void AddDetailInfoEvent(CommonDevice i_device)
		{
			ButtonClickEvent += (sender, e) =>
			{
				Shared.Common.CommonPage.Instance.IsDrawerLockMode = true;
				var h = 0;
				// A开关 and A插座 open a 1290-high detail page; every other function type gets 1316.
				if (i_device.DfunctionType == DeviceFunctionType.A开关)
				{
					h = 1290;
				}
				else if (i_device.DfunctionType == DeviceFunctionType.A插座)
				{
					h = 1290;
				}
				else
				{
					h = 1316;
				}
				var detailCard = new ControlForm.DeviceRelayDetailCardForm();
				detailCard.RowOrCardControl = this;
				detailCard.AddForm(i_device, nowSelectRoom, 965, h);
				detailCard.FormCloseEvent += CardDetailInfoBackEvent;
			};
		}

		/// <summary>
		/// 当前控制状态是否为开状态
		/// </summary>
		/// <returns></returns>
		public override bool CheckIsOpenStatu(CommonDevice i_device)
		{
			return (i_device as LightBase).OnOffStatus == 1;
		}
		
		/// <summary>
		/// 发送查询设备状态的指令
		/// </summary>
		public override void SendStatuComand()
		{
			if (Common.Config.Instance.Home.IsVirtually) return;
			if (CheckCanSendStatuComand() == true)
			{
				UserCenter.RenvetoDeviceAttributeLogic.Current.SendLightStatuComand(device);
			}
		}
	}

	/// <summary>
	/// 彩灯卡片控制
	/// </summary>
	public class DeviceColorLightCardControl : DeviceCardCommon
	{
		public override void InitControl(CommonDevice i_device, Common.Room i_nowSelectRoom)
		{
			base.InitControl(i_device, i_nowSelectRoom);

			AddDetailInfoEvent(i_device);
			var btnSwitch = AddSwitchControl();
			btnSwitch.ButtonClickEvent += (sender, e) =>
			{
				// Level is read by reflection as a field, so the device type must have a public
				// field named Level; the value is read before any change.
				var oldLevel = Convert.ToInt32(i_device.GetType().InvokeMember("Level", BindingFlags.GetField, null, i_device, null));
				if (Common.Config.Instance.Home.IsVirtually)
				{
					((LightBase)i_device).OnOffStatus = btnSwitch.IsSelected ? 0 : 1;
					// Turning on a light whose level is 0 sets the level to 100, so the light does
					// not show as on at zero brightness.
					if ((((LightBase)i_device).OnOffStatus == 1) && (oldLevel == 0))
					{
						//如果设置了开，当前亮度又是0，就显示100%
						i_device.GetType().InvokeMember("Level", BindingFlags.SetField, null, i_device, new object[] { 100 });
					}

					RefreshControlInfo(device);
					return;
				}

				var status = !btnSwitch.IsSelected;
				SetCardOpenStatu(status);
				StartCheckResponeResult(!status);
				if (status)
				{
					SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.uOpen1));
					if (oldLevel == 0)
					{
						// At level 0 the light is turned on by setting level 255 through SetLevel,
						// instead of sending a plain on command.
						i_device.GetType().InvokeMember("SetLevel", BindingFlags.InvokeMethod, null, i_device, new object[] { 255 });
					}
					else
					{
						i_device.SwitchControl(1);
						//发送查询指令
						UserCenter.RenvetoThreadLogic.Current.RunThread(() =>
						{
							System.Threading.Thread.Sleep(300);
							UserCenter.RenvetoDeviceAttributeLogic.Current.SendLevelStatuComand(i_device);
						}, UserCenter.ShowErrorMode.YES);
					}
				}
				else
				{
					SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.Close));

					i_device.SwitchControl(0);
				}
			};
		}

		/// <summary>
		/// 详情事件
		/// </summary>
		/// <param name="i_device"></param>
		void AddDetailInfoEvent(CommonDevice i_device)
		{
			ButtonClickEvent += (sender, e) =>
			{
				Shared.Common.CommonPage.Instance.IsDrawerLockMode = true;
				var detailCard = new ControlForm.DeviceColorLightDetailCardForm();
				detailCard.RowOrCardControl = this;
				detailCard.AddForm(i_device, nowSelectRoom, 965, 1316);
				detailCard.FormCloseEvent += CardDetailInfoBackEvent;
			};
		}


		/// <summary>
		/// 当前控制状态是否为开状态
		/// </summary>
		/// <returns></returns>
		public override bool CheckIsOpenStatu(CommonDevice i_device)
		{
			return (i_device as LightBase).OnOffStatus == 1;
		}

		/// <summary>
		/// 发送查询设备状态的指令
		/// </summary>
		public override void SendStatuComand()
		{
			if (Common.Config.Instance.Home.IsVirtually) return;
			if (CheckCanSendStatuComand() == true)
			{
				UserCenter.RenvetoDeviceAttributeLogic.Current.SendDimmableLightStatuComand(device);
			}
		}
	}

	/// <summary>
	/// 窗帘卡片控制
	/// </summary>
	public class DeviceCurtainCardControl : DeviceCardCommon
	{
		public override void InitControl(CommonDevice i_device, Common.Room i_nowSelectRoom)
		{
			base.InitControl(i_device, i_nowSelectRoom);

			AddDetailInfoEvent(i_device);
			var btnSwitch = AddSwitchControl();
			btnSwitch.ButtonClickEvent += (sender, e) =>
			{
				if (Common.Config.Instance.Home.IsVirtually)
				{
					((Rollershade)i_device).WcdCurrentPositionLiftPercentage = btnSwitch.IsSelected ? 0 : 100;
					RefreshControlInfo(device);
					return;
				}
				
				var status = !btnSwitch.IsSelected;
				SetCardOpenStatu(status);
				StartCheckResponeResult(!status);
				if (status)
				{
					SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.uOpen1));

					(i_device as Rollershade).CurtainUpDownStopControl(0);
				}
				else
				{
					SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.Close));

					(i_device as Rollershade).CurtainUpDownStopControl(1);
				}
			};
		}

		/// <summary>
		/// 详情事件
		/// </summary>
		/// <param name="i_device"></param>
		void AddDetailInfoEvent(CommonDevice i_device)
		{
			ButtonClickEvent += (sender, e) =>
			{
				Shared.Common.CommonPage.Instance.IsDrawerLockMode = true;
				var detailCard = new ControlForm.DeviceCurtainDetailCardForm();
				detailCard.RowOrCardControl = this;
				detailCard.AddForm(i_device, nowSelectRoom, 965, 1316);
				detailCard.FormCloseEvent += CardDetailInfoBackEvent;
			};
		}


		/// <summary>
		/// 当前控制状态是否为开状态
		/// </summary>
		/// <returns></returns>
		public override bool CheckIsOpenStatu(CommonDevice i_device)
		{
			// Any lift percentage above 0 counts as open, so a curtain that is partly open shows
			// as on.
			return (i_device as Rollershade).WcdCurrentPositionLiftPercentage > 0;
		}
		
		/// <summary>
		/// 发送查询设备状态的指令
		/// </summary>
		public override void SendStatuComand()
		{
			if (Common.Config.Instance.Home.IsVirtually) return;
			if (CheckCanSendStatuComand() == true)
			{
				UserCenter.RenvetoDeviceAttributeLogic.Current.SendCurtainStatuComand(device);
			}
			// While WcdType is -1 it is read on every call, regardless of the 10-minute throttle
			// applied above.
			if ((device as Rollershade).WcdType == -1)
			{
				(device as Rollershade).ReadWcdType();
			}
		}
	}

	/// <summary>
	/// 门锁卡片控制
	/// </summary>
	public class DeviceDoorLockCardControl : DeviceCardCommon
	{
		public override void InitControl(CommonDevice i_device, Common.Room i_nowSelectRoom)
		{
			base.InitControl(i_device, i_nowSelectRoom);

			// In a virtual home the card gets no click handler, so it cannot open the door lock
			// page.
			if (Common.Config.Instance.Home.IsVirtually == true) return;
			AddDetailInfoEvent(i_device);
		}

		/// <summary>
		/// 详情事件
		/// </summary>
		/// <param name="i_device"></param>
		void AddDetailInfoEvent(CommonDevice i_device)
		{
			ButtonClickEvent += (sender, e) =>
			{
				Shared.Common.CommonPage.Instance.IsDrawerLockMode = true;
				// The door lock opens as a full page on the home page, with PageIndex moved
				// forward, instead of as a detail card form; CardDetailInfoBackEvent is not
				// attached.
				var sceneForm = new UserCenter.DoorLock.UserDoorLockPage(nowSelectRoom, i_device);
				sceneForm.IsDrawerLockMode = true;
				UserView.HomePage.Instance.AddChidren(sceneForm);
				UserView.HomePage.Instance.PageIndex++;
				sceneForm.Show();
			};
		}
	}

	/// <summary>
	/// 继电器卡片控制
	/// </summary>
	public class DeviceRelayCardControl : DeviceCardCommon
	{
		public override void InitControl(CommonDevice i_device, Common.Room i_nowSelectRoom)
		{
			base.InitControl(i_device, i_nowSelectRoom);
			AddDetailInfoEvent(i_device);


			var btnSwitch = AddSwitchControl();
			btnSwitch.ButtonClickEvent += (sender, e) =>
			{
				if (Common.Config.Instance.Home.IsVirtually)
				{
					((LightBase)i_device).OnOffStatus = btnSwitch.IsSelected ? 0 : 1;
					RefreshControlInfo(device);
					return;
				}

				var status = !btnSwitch.IsSelected;
				SetCardOpenStatu(status);
				StartCheckResponeResult(!status);
				if (status)
				{
					SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.uOpen1));
					i_device.SwitchControl(1);
				}
				else
				{
					SetDeviceStatuText(Language.StringByID(R.MyInternationalizationString.Close));

					i_device.SwitchControl(0);
				}
			};
		}


		/// <summary>
		/// 详情事件
		/// </summary>
		/// <param name="i_device"></param>
		void AddDetailInfoEvent(CommonDevice i_device)
		{
			ButtonClickEvent += (sender, e) =>
			{
				Shared.Common.CommonPage.Instance.IsDrawerLockMode = true;
				var h = 0;
				// The detail height depends on the function type, as in the air switch card: 1290
				// for A开关 and A插座, otherwise 1316.
				if (i_device.DfunctionType == DeviceFunctionType.A开关)
				{
					h = 1290;
				}
				else if (i_device.DfunctionType == DeviceFunctionType.A插座)
				{
					h = 1290;
				}
				else
				{
					h = 1316;
				}
				var detailCard = new ControlForm.DeviceRelayDetailCardForm();
				detailCard.RowOrCardControl = this;
				detailCard.AddForm(i_device, nowSelectRoom, 965, h);
				detailCard.FormCloseEvent += CardDetailInfoBackEvent;
			};
		}

		/// <summary>
		/// 当前控制状态是否为开状态
		/// </summary>
		/// <returns></returns>
		public override bool CheckIsOpenStatu(CommonDevice i_device)
		{
			// Only OnOffStatus 1 counts as on.
			return (i_device as LightBase).OnOffStatus == 1;
		}

		/// <summary>
		/// 发送查询设备状态的指令
		/// </summary>
		public override void SendStatuComand()
		{
			if (Common.Config.Instance.Home.IsVirtually) return;
			if (CheckCanSendStatuComand() == true)
			{
				// Relays use the light status query, with the same throttle as the other cards.
				UserCenter.RenvetoDeviceAttributeLogic.Current.SendLightStatuComand(device);
			}
		}
	}


	/// <summary>
	/// 传感器卡片控制
	/// </summary>
	public class DeviceSensorCardControl : DeviceCardCommon
	{
	}
}
