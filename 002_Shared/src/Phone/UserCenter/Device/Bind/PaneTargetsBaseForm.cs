/*
 * Builds a page where a user picks the single device a panel endpoint should be linked to for one
 * bind kind, then writes that choice to the gateway. Show draws the title and the fixed layout.
 * InitData then loads floors, rooms and candidate devices on a worker thread and asks the gateway
 * for the panel's current bindings. Back on the main thread it draws the floor bar and calls
 * RefreshRoomList, which in turn calls RefreshDeviceList for the chosen room. oldTargetList holds
 * the devices the panel is bound to now, targetList the current pick, and targetListTemp a copy of
 * the pick that lets the no-target toggle be undone. SaveTarget removes the old bindings before
 * adding the new one, and reports the bound name through the per-kind callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Shared.Common;
using Shared.Phone.UserCenter.DeviceBind;
using ZigBee.Device;
using static ZigBee.Device.BindObj;
using Shared.R;
using System.Threading.Tasks;

namespace Shared.Phone.UserCenter.Device.Bind
{
	/// <summary>
	/// Pane targets base form. 
	/// 内容：面板选择的关联空调、新风、温度、湿度、pm25列表
	/// </summary>
	public class PaneTargetsBaseForm : BindCommonLayout
	{
		//面板设备
		private ZigBee.Device.Panel curControlDev;
		//要绑定的设备
		private ZigBee.Device.CommonDevice curBindDevice;
		//中下部数据容器
		VerticalRefreshLayout midVerticalScrolViewLayout;
		//选择房间横向滚动
		HorizontalScrolViewLayout btnHorizontalScrolViewLayout;
		//房间
		Room tempRoom;
		//当前绑定的类型
		BindInfo.BindType curDeviceBindType;

		Button btnFinifh;//完成布局
		Button btnFloorText;
		Button btnTipPic;
		Button btnTipText;
		//已经绑定的列表（从设备绑定快关里获取，目的是通过这个设备里的集合，进行进一步获取该设备的曾其他特性）
		List<CommonDevice> targetList = new List<CommonDevice>();
		//暂存选择的列表
		List<CommonDevice> targetListTemp = new List<CommonDevice>();
		//原始添加的列表
		List<CommonDevice> oldTargetList = new List<CommonDevice>();
		//支持设备类型的房间列表
		List<Room> supportRoomList = new List<Room>();
		//绑定的房间ID集合
		List<string> panelBindListKey;

		/// <summary>
		/// Floor id to floor display name, filled by InitData from GetFloorSortList; the
		/// floor-change handler looks names up by floor id, so an id missing here makes the
		/// dictionary indexer throw there.
		/// </summary>
		Dictionary<string,string> dicFloorList = new Dictionary<string, string>();
		/// <summary>
		/// Each callback receives the display name of the saved target, or an empty string when the
		/// panel is left without one; TargesBindName picks among them by curDeviceBindType and
		/// skips any that are unset.
		/// </summary>
		public Action<string> actionFreshAirTarget;
		public Action<string> actionTemperatureTarget;
		public Action<string> actionHumidityTarget;
		public Action<string> actionPMTarget;
		public Action<string> actionCo2Target;
		public Action<string> actionAcTarget;
		public Action<string> actionFhTarget;
		/// <summary>
		/// Every device across supportRoomList that can serve as a target for this bind kind;
		/// InitData matches the gateway's existing bindings against it by address plus endpoint.
		/// </summary>
		List<CommonDevice> currentPanelSupportBindDeviceList = new List<CommonDevice>();//当前面版支持的绑定列表
		/// <summary>
		/// Candidate devices listed under the pseudo room with id UndistributedId; RefreshRoomList
		/// adds that room only when this list is non-empty, and InitData also matches existing
		/// bindings against it.
		/// </summary>
		List<CommonDevice> undistruibuteDevList = new List<CommonDevice>();//不属于房间的设备列表

		/// <summary>
		/// Devices shown for the room currently open; RefreshDeviceList replaces it on every call
		/// and passes the previous contents back into BindInfo.GetCurRoomSupportDeviceList.
		/// </summary>
		List<CommonDevice> currentRoomSupportBindDeviceList = new List<CommonDevice>();
		/// <summary>
		/// True only while a pull-to-refresh reload runs; InitData then skips rebuilding the floor
		/// bar and resets the flag to false at the end of its main-thread step.
		/// </summary>
		private bool canFresh;//防止界面获取设备列表的时候点击重新加载按钮导致重复获取设备列表情况，此值用来判断是初次进入界面还是从点击重新加载按钮进来
		/// <summary>
		/// Initializes a new instance of the <see cref="PaneTargetsBaseForm"/> class.
		/// </summary>
		public PaneTargetsBaseForm(CommonDevice device, CommonDevice bindDev, Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType deviceBindType)
			: base()
		{
			// Builds a separate Panel carrying only the address, endpoint, gateway id and type of
			// the given device, so the room and floor selection this page writes into
			// currentSelectRoomId and currentSelectFloorId, and the bindList it fills, stay on
			// this object. bindDev may be null; BindDevInfo then leaves the preselected room
			// alone.
			curControlDev = new ZigBee.Device.Panel();
			curControlDev.DeviceAddr = device.DeviceAddr;
			curControlDev.DeviceEpoint = device.DeviceEpoint;
			curControlDev.CurrentGateWayId = device.CurrentGateWayId;
			curControlDev.Type = device.Type;
			curBindDevice = bindDev;
			curDeviceBindType = deviceBindType;
		}


		/// <summary>
		/// Show this instance.
		/// </summary>
		public void Show()
		{
			// Order matters: TitleUI sets up the middle frame that MidFrameLayoutContent fills,
			// and the loading indicator started here is hidden only at the end of InitData's
			// main-thread step.
			TitleUI();
			MidFrameLayoutContent();
			CommonPage.Loading.Start();
			InitData();
		}
		/// <summary>
		/// 顶部界面
		/// </summary>
		void TitleUI()
		{
			// Titles exist for six bind kinds; any other kind, such as CO2, keeps an empty title.
			string title = "";
			switch (curDeviceBindType)
			{
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.FreshAir:
					title = Language.StringByID(MyInternationalizationString.uNewWindTarget);
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Temperature:
					title = Language.StringByID(MyInternationalizationString.TemperatureSource);
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Humidity:
					title = Language.StringByID(MyInternationalizationString.HumiditySource);
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.PM:
					title = Language.StringByID(MyInternationalizationString.PM25Source);
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.AC:
					title = Language.StringByID(MyInternationalizationString.AcTargets);
					break;
                case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Fh:
                    title = Language.StringByID(MyInternationalizationString.uFloorHeatingTarget);
                    break;
            }
			TopFrameLayout(this, title);
            // The back button and its surrounding frame both close the page through
            // RemoveFromParent, which also drops the result callbacks.
            EventHandler<MouseEventArgs> handler = delegate {
                RemoveFromParent();
            };
            btnTitle.Width = Application.GetRealWidth(619);//留出关闭空间
            btnBack.MouseUpEventHandler += handler;
			btnBackFrameLayout.MouseUpEventHandler += handler;

			MidFrameLayout(this);//我的界面
		}

		/// <summary>
		/// Mids the layout content.
		/// </summary>
		void MidFrameLayoutContent()
		{
			// A fixed-height top strip holds the horizontal room selector; the device list is
			// placed right below it by using topFrameLayout.Bottom as its Y.
			FrameLayout topFrameLayout = new FrameLayout() { Height = Application.GetRealHeight(205), };
			midFrameLayout.AddChidren(topFrameLayout);
			//创建房间横向列表
			btnHorizontalScrolViewLayout = new HorizontalScrolViewLayout()
			{
				X = Application.GetRealWidth(58),
			};
			topFrameLayout.AddChidren(btnHorizontalScrolViewLayout);

			//左右滑动的设备列表
			midVerticalScrolViewLayout = new VerticalRefreshLayout()
			{
				Y = topFrameLayout.Bottom,
				Height = Application.GetRealHeight(1145),
			};
			midFrameLayout.AddChidren(midVerticalScrolViewLayout);
			// Pull-to-refresh reloads everything. canFresh is set first so that InitData keeps the
			// existing floor bar instead of drawing a second one.
			midVerticalScrolViewLayout.BeginHeaderRefreshingAction += delegate
			{
				canFresh = true;
				midVerticalScrolViewLayout.BeginHeaderRefreshing();
				InitData();
			};

			FrameLayout bottomFrameLayout = new FrameLayout()
			{
				Width = LayoutParams.MatchParent,
				Height = Application.GetRealHeight(295),
				Y = Application.GetRealHeight(1388)
			};

			midFrameLayout.AddChidren(bottomFrameLayout);

			FrameLayout topOfbottomFrameLayout = new FrameLayout()
			{
				Height = Application.GetMinReal(74),
			};
			bottomFrameLayout.AddChidren(topOfbottomFrameLayout);

			FrameLayout tipFrameLayout = new FrameLayout()
			{
				Width = Application.GetMinReal(60),
				Height = Application.GetMinReal(74),
			};
			topOfbottomFrameLayout.AddChidren(tipFrameLayout);

			btnTipPic = new Button()
			{
				Width = Application.GetMinReal(40),
				Height = Application.GetMinReal(40),
				Y = Application.GetRealHeight(19),
				UnSelectedImagePath = "BindPic/EmptyTargets.png",
				SelectedImagePath = "BindPic/EmptyTargetsSelected.png",
			};

			tipFrameLayout.AddChidren(btnTipPic);

			btnTipText = new Button()
			{
				Height = Application.GetRealHeight(74),
				X = Application.GetMinReal(58),
				Width = Application.GetMinReal(634),
				TextID = MyInternationalizationString.BindEmptyTargets,
				TextColor = ZigbeeColor.Current.XMGray3,
				TextSize = 12,
				TextAlignment = TextAlignment.Left,
			};
			topOfbottomFrameLayout.AddChidren(btnTipText);

			// The tip row is sized to the icon frame width plus a 12 unit gap plus the measured
			// text width, so CenterHorizontal centres icon and text together whatever the length
			// of the translated text.
			topOfbottomFrameLayout.Width = tipFrameLayout.Width + Application.GetMinReal(12) + btnTipText.GetTextWidth();
			topOfbottomFrameLayout.Gravity = Gravity.CenterHorizontal;

			// Toggle for saving with no target. Turning it on empties targetList but leaves
			// targetListTemp alone, so turning it off again refills targetList from the copy.
			// Either way the current room's list is redrawn to show or hide the check mark. The
			// toggle is ignored while Save is disabled.
			EventHandler<MouseEventArgs> handler = delegate
			{
				if (!btnFinifh.Enable) return;
				if (btnTipPic.IsSelected)
				{
					btnTipPic.IsSelected = false;
					// Appends without clearing; targetList is empty here because the toggle-on
					// branch cleared it, and a row tap made while the toggle is on switches the
					// toggle off itself.
					foreach (CommonDevice cd in targetListTemp)
					{
						targetList.Add(cd);//不绑定设备时，用快存里的数据重新赋值
					}
					btnTipText.TextColor = ZigbeeColor.Current.XMGray3;
				}
				else
				{
					btnTipPic.IsSelected = true;
					targetList.Clear();
					btnTipText.TextColor = ZigbeeColor.Current.XMTopTitleText; ;
				}
				RefreshDeviceList(tempRoom);
			};
			tipFrameLayout.MouseDownEventHandler += handler;
			btnTipPic.MouseDownEventHandler += handler;

			btnFinifh = new Button()
			{
				Width = Application.GetRealWidth(907),
				Height = Application.GetRealHeight(127),
				Y = Application.GetRealHeight(84),
				Gravity = Gravity.CenterHorizontal,
				Radius = (uint)Application.GetRealHeight(127) / 2,
				TextID = MyInternationalizationString.Save,
				BackgroundColor = ZigbeeColor.Current.XMBlack,
				TextColor = ZigbeeColor.Current.XMWhite,
				IsBold = true,
				TextSize = 16,
			};
			bottomFrameLayout.AddChidren(btnFinifh);
			// Save runs SaveTarget, which disables the button at once so that a second tap cannot
			// start another gateway request.
			btnFinifh.MouseUpEventHandler += delegate
			{
				SaveTarget();
			};
		}

		/// <summary>
		/// Refreshs the room list.
		/// </summary>
		void RefreshRoomList()
		{
			// curRoom ends up as the room whose devices are shown first: the one matching
			// curControlDev.currentSelectRoomId, otherwise the last room in the row.
			Room curRoom = null;
			// Runs on first load and after every floor change, so the row is emptied before it is
			// rebuilt.
			btnHorizontalScrolViewLayout.RemoveAll();
			Button curentOldRoom = null;
			FrameLayout curentOldRoomFrameLayout = null;
			// j advances with i and equals the number of shown rooms once the loop ends; the
			// selection code after the loop relies on that.
			int j = 0;//当前房间index，默认为第一间房
			Room curRoomNight = null;
			Room undistributedId = new Room();
			undistributedId.Name = Language.StringByID(MyInternationalizationString.Undistributed);
			undistributedId.Id = "UndistributedId";
			// This local list shadows the field. The field keeps every room from BindInfo, while
			// this copy keeps only the rooms BindInfo reports as holding a device of the current
			// bind kind for this panel, plus the pseudo room. If the field is empty the list
			// starts empty, and only the pseudo room can appear.
			List<Room> supportRoomList = new List<Room>();
			if(this.supportRoomList.Count != 0)
                supportRoomList = BindInfo.GetSupportRoomList(curControlDev, this.supportRoomList, curDeviceBindType);//过滤此面板该房间下有支持绑定此类型的设备才会显示房间
            // The pseudo room always goes last, so when no room is remembered it is the entry
            // highlighted by default.
            if (undistruibuteDevList.Count != 0)
                supportRoomList.Add(undistributedId);

            for (int i = 0; i < supportRoomList.Count; i++)
            {
                Room room = supportRoomList[i];
                bool showRoomSelectFlag = false;
                // Exact id match with the remembered room, which InitData sets to the bound
                // device's room, to UndistributedId, or to null.
                if (curControlDev.currentSelectRoomId == room.Id)
                {
                    curRoomNight = room;
                    showRoomSelectFlag = true;

                }
                var btnRoomFrameLayout = new FrameLayout()
                {
                    Height = Application.GetMinReal(159),
                    Width = Application.GetMinReal(275),
                    Y = Application.GetRealHeight(23),
                    X = Application.GetRealWidth(5),
                    BackgroundImagePath = "Item/RoomIconBackground.png",
                    BorderWidth = 1,
                };
                btnHorizontalScrolViewLayout.AddChidren(btnRoomFrameLayout);

                var btnRoom = new Button()
                {
                    Height = Application.GetRealHeight(66),
                    Width = Application.GetRealWidth(187),
                    Y = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(14),
                    Text = room.Name,
                    TextSize = 12,
                    TextColor = ZigbeeColor.Current.XMGray3,
                    Gravity = Gravity.CenterVertical,
                };
                btnRoomFrameLayout.AddChidren(btnRoom);
                btnRoom.IsSelected = false;
                if (showRoomSelectFlag)
                {
                    btnRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                    btnRoom.TextColor = ZigbeeColor.Current.XMWhite;
                    curentOldRoom = btnRoom;
                    curentOldRoomFrameLayout = btnRoomFrameLayout;
                }
                // With no remembered room, the last entry is highlighted here; the code after the
                // loop then selects the same entry as curRoom because curRoomNight stays null.
                if (string.IsNullOrEmpty(curControlDev.currentSelectRoomId) && j == supportRoomList.Count - 1)
                {
                    btnRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                    btnRoom.TextColor = ZigbeeColor.Current.XMWhite;
                    curentOldRoom = btnRoom;
                    curentOldRoomFrameLayout = btnRoomFrameLayout;
                }
                //让最后一个选项可以滑动到最前面，不然滑动控件会默认充满父布局
                if (j == supportRoomList.Count - 1)
                {
                    // j > 2 at the last index means four or more rooms. A 50 unit wide empty frame
                    // is then appended after the last room so that it can scroll fully into view.
                    // Because the spacer comes after it, the last room is still child j - 1 below.
                    if (j > 2)
                    {
                        var btnRoomFrameLayout1 = new FrameLayout()
                        {
                            Height = Application.GetMinReal(159),
                            Width = Application.GetMinReal(50),
                            Y = Application.GetRealHeight(23),
                            X = Application.GetRealWidth(5),
                            BorderWidth = 1,//解决被系统控件强制压缩问题
                        };
                        btnHorizontalScrolViewLayout.AddChidren(btnRoomFrameLayout1);
                    }
                }

				// Room tap. btnRoom.IsSelected is never set true, so the text colour swap runs on
				// every tap. BorderWidth 0 marks the frame highlighted by a tap. Tapping that
				// frame again leaves the backgrounds as they are, while tapping another frame
				// restores the old one's border and background. The tapped room becomes tempRoom,
				// which the no-target toggle redraws. Save is re-enabled before RefreshDeviceList,
				// which may disable it again for an empty room.
				EventHandler<MouseEventArgs> handler = delegate
				{
					if (!btnRoom.IsSelected)
					{
						if (curentOldRoom != null)
						{
							curentOldRoom.TextColor = ZigbeeColor.Current.XMGray3;
						}
						curentOldRoom = btnRoom;
						curentOldRoom.TextColor = ZigbeeColor.Current.XMWhite;
					}
					if (btnRoomFrameLayout.BorderWidth == 1)
					{
						if (curentOldRoomFrameLayout != null)
						{
							curentOldRoomFrameLayout.BorderWidth = 1;
							curentOldRoomFrameLayout.BorderColor = ZigbeeColor.Current.XMOrange;
							curentOldRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackground.png";
						}
						curentOldRoomFrameLayout = btnRoomFrameLayout;
						curentOldRoomFrameLayout.BorderWidth = 0;
						curentOldRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
					}
					curRoom = room;

					btnFinifh.Enable = true;
					btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;

					tempRoom = curRoom;
					RefreshDeviceList(curRoom);
				};

				btnRoom.MouseUpEventHandler += handler;
				btnRoomFrameLayout.MouseUpEventHandler += handler;

				j++;
			}

			BindInfo.FinishDisplay(supportRoomList, btnFinifh);

			// Three outcomes. With no rooms, curRoom is a fresh Room without an id, which
			// RefreshDeviceList treats as an ordinary room. With no remembered match, the last
			// entry (child j - 1) is selected and highlighted. Otherwise the matched room is used.
			// Example: rooms Kitchen, Hall and the pseudo room with a remembered id matching none
			// of them give j = 3 and select child 2, the pseudo room.
			if (supportRoomList.Count == 0)
			{
				curRoom = new Room();
			}
			else if (curRoomNight == null)
			{
				curRoom = supportRoomList[j - 1];

				View view = btnHorizontalScrolViewLayout.GetChildren(j - 1);
				var btnRoomFrameLayout = (FrameLayout)view;
				Button btnRoom = (Button)btnRoomFrameLayout.GetChildren(0);
				btnRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
				btnRoom.TextColor = ZigbeeColor.Current.XMWhite;
				curentOldRoom = btnRoom;
				curentOldRoomFrameLayout = btnRoomFrameLayout;
			}
			else
			{
				curRoom = curRoomNight;
			}
			tempRoom = curRoom;
			RefreshDeviceList(curRoom);
		}

		/// <summary>
		/// Refreshs the device list.
		/// </summary>
		void RefreshDeviceList(Room curRoom)
		{
			// Rebuilds the rows for one room from scratch. oldDevice tracks the row whose check
			// mark is showing, so that a tap can hide it and keep a single mark visible.
			midVerticalScrolViewLayout.RemoveAll();
			Button oldDevice = null;
			int j = 0;
			// The pseudo room is recognised by its id alone and draws from undistruibuteDevList;
			// every other room is filtered through BindInfo by room and bind kind.
			if (curRoom.Id == "UndistributedId")
			{
				currentRoomSupportBindDeviceList = BindInfo.GetUndistributeDeviceList(undistruibuteDevList, curDeviceBindType);
			}
			else
            {
				currentRoomSupportBindDeviceList = BindInfo.GetCurRoomSupportDeviceList(currentRoomSupportBindDeviceList, curRoom, curDeviceBindType);
			}
			// An empty room leaves the list blank and disables Save, even if a target was picked
			// in another room; tapping another room re-enables Save first.
			if (currentRoomSupportBindDeviceList.Count == 0)
			{
				btnFinifh.Enable = false;
				btnFinifh.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
				return;
			}
			foreach (CommonDevice device in currentRoomSupportBindDeviceList)
			{
				var devFrameLayout = new FrameLayout()
				{
					Height = Application.GetRealHeight(150),
					BackgroundColor = ZigbeeColor.Current.XMWhite,
				};
				midVerticalScrolViewLayout.AddChidren(devFrameLayout);

				var btnDevIcom = new Button()
				{
					X = Application.GetMinRealAverage(58),
					Y = Application.GetMinRealAverage(46),
					Width = Application.GetMinRealAverage(81),
					Height = Application.GetMinRealAverage(81),
					UnSelectedImagePath = device.IconPath,
				};
				devFrameLayout.AddChidren(btnDevIcom);

				var btnDevName = new Button()
				{
					Width = Application.GetRealWidth(790),
					X = btnDevIcom.Right + Application.GetRealWidth(20),
					TextAlignment = TextAlignment.Left,
					TextSize = 15,
					Text = LocalDevice.Current.GetDeviceEpointName(device),
				};
				devFrameLayout.AddChidren(btnDevName);

				var btnChoose = new Button()
				{
					Width = Application.GetMinReal(60),
					Height = Application.GetMinReal(60),
					X = Application.GetRealWidth(942),
					Y = Application.GetRealHeight(35),
					SelectedImagePath = "DoorLock/SelectedIcon.png",
					Visible = false,
				};
				devFrameLayout.AddChidren(btnChoose);

				var btnDividingLine = new Button()
				{
					Y = devFrameLayout.Height - 1,
					X = btnDevIcom.Right + Application.GetRealWidth(20),
					Width = Application.GetRealWidth(849),
					Height = 1,
					BackgroundColor = ZigbeeColor.Current.XMRowLine
				};
				devFrameLayout.AddChidren(btnDividingLine);

				// The last row gets no divider below it.
				if (j == currentRoomSupportBindDeviceList.Count - 1)
				{
					btnDividingLine.Visible = false;
				}
				// Offline devices stay selectable; they are only shown with grey text.
				if (LocalDevice.Current.CheckDeviceIsOnline(device, true))
				{
					btnDevName.TextColor = ZigbeeColor.Current.TextBlack;
				}
				else
				{
					btnDevName.TextColor = ZigbeeColor.Current.XMGray3;
				}

				DeviceEnumInfo enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice>() { device });
				// The bind kind replaces the device's own icon. For temperature and humidity, a PM
				// sensor or a device whose concrete type is AirQualitySensor gets a suffix naming
				// the sensor part, and SaveTarget builds the binding name the same way.
				switch (curDeviceBindType)
				{
					case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.FreshAir:
						btnDevIcom.UnSelectedImagePath = "Device/FreshAirEpoint.png";
						break;
					case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Temperature:
						btnDevIcom.UnSelectedImagePath = "Device/SensorTemperature.png";
						if (device.Type == DeviceType.PMSensor)
						{
							btnDevName.Text = LocalDevice.Current.GetDeviceEpointName(device) + "-" + Language.StringByID(MyInternationalizationString.TemperatureSensor);
						}
						if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
						{
							btnDevName.Text = LocalDevice.Current.GetDeviceEpointName(device) + "-" + Language.StringByID(MyInternationalizationString.TemperatureSensor);
						}
						break;
					case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Humidity:
						btnDevIcom.UnSelectedImagePath = "Device/SensorHumidity.png";
						if (device.Type == DeviceType.PMSensor)
						{
							btnDevName.Text = LocalDevice.Current.GetDeviceEpointName(device) + "-" + Language.StringByID(MyInternationalizationString.HumiditySensor);
						}
						if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
						{
							btnDevName.Text = LocalDevice.Current.GetDeviceEpointName(device) + "-" + Language.StringByID(MyInternationalizationString.HumiditySensor);
						}
						break;
					case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.PM:
						btnDevIcom.UnSelectedImagePath = "Device/AirQualitySensorEpoint.png";
						break;
					case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.CO2:
						btnDevIcom.UnSelectedImagePath = "Device/AirQualitySensorEpoint.png";
						break;
					case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.AC:
						btnDevIcom.UnSelectedImagePath = "Device/AirConditionerEpoint.png";
						break;
				}

				// Rows are matched to targetList by the address concatenated with the endpoint,
				// e.g. address "A1" with endpoint 1 gives "A11"; InitData uses the same key to
				// match gateway bindings.
				string mainKey = device.DeviceAddr + device.DeviceEpoint.ToString();
				if (targetList.Count != 0)
				{
					foreach (CommonDevice cd in targetList)
					{
						if ((cd.DeviceAddr + cd.DeviceEpoint.ToString()) == mainKey)
						{
							btnChoose.IsSelected = true;
							btnChoose.Visible = true;
							oldDevice = btnChoose;
						}
					}
				}
				// A row tap makes this device the only target. Tapping the row that is already
				// checked does nothing, so a pick can be replaced here but not cleared. Clearing
				// goes through the no-target toggle, which this tap switches off after restoring
				// targetList from targetListTemp.
				EventHandler<MouseEventArgs> handler = delegate
				{
					if (btnChoose.IsSelected)
					{
						return;
					}
					if (btnTipPic.IsSelected)
					{
						btnTipPic.IsSelected = false;
						foreach (CommonDevice cd in targetListTemp)
						{
							targetList.Add(cd);//不绑定设备时，用快存里的数据重新赋值
						}
						btnTipText.TextColor = ZigbeeColor.Current.XMGray3;
					}
					btnChoose.IsSelected = true;
					if (!btnChoose.IsSelected)
					{
						if (oldDevice != null)
						{
							oldDevice.IsSelected = false;
							oldDevice.Visible = false;
						}
						oldDevice = btnChoose;
						oldDevice.IsSelected = false;
						oldDevice.Visible = false;
						targetList.Clear();//点击已绑定的设备支持取消绑定
					}
					else
					{
						// Hides the previous row's check mark, shows this one and makes this
						// device the sole entry of targetList.
						if (oldDevice != null)
						{
							oldDevice.IsSelected = false;
							oldDevice.Visible = false;
						}
						oldDevice = btnChoose;
						oldDevice.IsSelected = true;
						oldDevice.Visible = true;
						targetList.Clear();
						targetList.Add(device);//将选择或移除的设备重新添加到列表里面去
					}
					//重新赋值列表
					targetListTemp.Clear();
					foreach (CommonDevice cd in targetList)
					{
						targetListTemp.Add(cd);//控制面板上键的暂存列表，用以设备绑定快关操作处理保存时可用
					}
					btnFinifh.Enable = true;
					btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
				};
				devFrameLayout.MouseUpEventHandler += handler;
				btnDevIcom.MouseUpEventHandler += handler;
				btnDevName.MouseUpEventHandler += handler;
				btnChoose.MouseUpEventHandler += handler;

				j++;
			}
			// Save is enabled when a target is picked, or when the toggle has hidden a pick that
			// targetListTemp still holds. It stays disabled only when neither list has an entry.
			if (targetList.Count == 0)
			{
				if (targetListTemp.Count == 0)
				{
					btnFinifh.Enable = false;
					btnFinifh.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
				}
				else
				{
					btnFinifh.Enable = true;
					btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
				}
			}
			else
			{
				btnFinifh.Enable = true;
				btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
			}
		}

		/// <summary>
		/// Inits the data.获取支持的房间列表及房间下面板支持的列表
		/// </summary>
		void InitData(bool canUpdateBindName = false)
		{
            // Gateway and repository calls run off the UI thread, and UI work is posted with
            // Application.RunOnMainThread. canUpdateBindName is true only on reloads started from
            // a failure view; on those, the result callbacks are given the currently bound name
            // again.
            Task.Run(async () =>
            {
                try
                {
                    // Presets the remembered room and floor from the device passed to the
                    // constructor; the steps below may overwrite them from the panel's actual
                    // binding.
                    BindDevInfo(curBindDevice);//获取当前手机选择的被绑定设备所在楼层房间ID

                    dicFloorList = RenvetoRoomLogic.Current.GetFloorSortList();//将楼层显示为有序layout
                    supportRoomList = BindInfo.GetSupportRoomList();//获取支持的房间列表
                    // Both lists are passed in and reassigned with the results; they are used
                    // below to recognise which bound devices count as targets.
                    currentPanelSupportBindDeviceList = BindInfo.GetAllRoomSupportDeviceList(currentPanelSupportBindDeviceList, supportRoomList, curDeviceBindType);
                    undistruibuteDevList = BindInfo.GetUndistributeDeviceList(undistruibuteDevList, curDeviceBindType);

                    // The panel's current bindings, as reported by the gateway; bindList is
                    // replaced only when a full answer arrives.
                    var result = RenvetoDeviceBindLogic.Current.GetDeviceBindAsync(curControlDev);//获取当前切换面板的绑定状态

                    if (result != null && result.getAllBindResponseData != null)
                    {
                        curControlDev.bindList.Clear();
                        foreach (var bindListResponseObj in result.getAllBindResponseData.BindList)
                        {
                            curControlDev.bindList.Add(bindListResponseObj);
                        }
                    }
                    else
                    {
						// No answer: on the main thread, the middle area is replaced by a reload
						// view with a 5007 timeout tip, and reloading rebuilds the middle content
						// and calls InitData(true). The worker does not return here, and the
						// finally step still runs afterwards.
						Application.RunOnMainThread(() =>
						{
							canFresh = false;//true防止界面获取设备列表的时候点击重新加载按钮导致重复获取设备列表情况
							midVerticalScrolViewLayout.EndHeaderRefreshing();
							CommonPage.Loading.Hide();

							new Tip()
							{
								MaxWidth = 150,
								Text = Language.StringByID(MyInternationalizationString.GwResponseOvertime) + "(5007)",
								Direction = AMPopTipDirection.Down,
								CloseTime = 1,
							}.Show(CommonPage.Instance);
							midFrameLayout.RemoveAll();
							ShowReLoadView();
							ReLoadAction += delegate
							{
								midFrameLayout.RemoveAll();
								CommonPage.Loading.Start();
								MidFrameLayoutContent();
								InitData(true);
							};
						});
                    }
                    // oldTargetList is rebuilt on every load. BindTypeTargetsList appends to it
                    // for each qualifying binding and resets targetList to its first entry.
                    oldTargetList.Clear();
                    if (curControlDev.bindList.Count != 0)
                    {
                        foreach (var bindObj in curControlDev.bindList)
                        {
                            // 用设备地址+端口规则区分，如果面板中触控键对应的键已经已经绑定了设备，则在下面的房间层里获取列表后
                            //将当前可响应的设备放到面板类中的特定设备列表变量中，并获取相应所在房间ID，怕用户先选取了楼层或
                            //房间，这样会将用户之前选择的楼层和房间ID变更。因为用户如果原先绑定的设备不在绑定的楼层和房间里
                            //去选择新的楼层和房间，然后再关闭再打开也会是为定位到用户之前绑定设备所在的楼层和房间。获取列表
                            //后再重新赋值面板类中的特定属性值
                            string mainKey = bindObj.BindMacAddr + bindObj.BindEpoint.ToString();
                            if (LocalDevice.Current.listAllDevice.Count != 0)
                            {

                                // A binding counts only if its device is among this panel's room
                                // candidates or among the unassigned ones. The instance held by
                                // LocalDevice is then passed to BindTypeTargetsList.
                                var selectedItem = currentPanelSupportBindDeviceList.Find(obj => obj != null && (obj.DeviceAddr + obj.DeviceEpoint.ToString()) == mainKey);


                                if (selectedItem != null)
                                {
                                    var selectedDev = LocalDevice.Current.GetDevice(selectedItem.DeviceAddr, selectedItem.DeviceEpoint);
                                    if (selectedDev != null)
                                    {
                                        BindTypeTargetsList(selectedDev, bindObj);
                                    }
                                }
                            }

                            if (undistruibuteDevList.Count != 0)
                            {
                                var selectedItem = undistruibuteDevList.Find(obj => obj != null && (obj.DeviceAddr + obj.DeviceEpoint.ToString()) == mainKey);

                                if (selectedItem != null)
                                {
                                    var selectedDev = LocalDevice.Current.GetDevice(selectedItem.DeviceAddr, selectedItem.DeviceEpoint);
                                    if (selectedDev != null)
                                    {
                                        BindTypeTargetsList(selectedDev, bindObj);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are swallowed; whatever was loaded is still drawn by the finally
                    // step.
                    string error = e.Message;
                }
                finally
                {
                    Application.RunOnMainThread(() =>
                    {
                        // The floor bar is built on the first load only; btnFloorText is filled by
                        // reference, and the handlers below use it.
                        if (!canFresh)
                        {
                            BindDownFrameLayout(midFrameLayout, curControlDev, dicFloorList, ref btnFloorText);
                        }

                        //多个页面用了监听楼层变化操作
                        ChooseFloorAction += delegate (string floorId, Button btnMethodText)
                        {
                            btnFloorText.Text = string.Empty;
                            btnFloorText.Text = dicFloorList[floorId];

                            supportRoomList = BindInfo.GetSupportRoomList();
                            undistruibuteDevList = BindInfo.GetUndistributeDeviceList(undistruibuteDevList, curDeviceBindType);
                            RefreshRoomList();
                        };
                        //如果有选择楼层，则使用原有控制面板选择楼层，否则使用首页当前有效楼层
                        if (BindInfo.GetCurrentSelectFloorIdName() != null)
                        {
                            Application.RunOnMainThread(() =>
                            {
                                btnFloorText.Text = BindInfo.GetCurrentSelectFloorIdName();
                            });
                        }
                        // Nothing bound: the floor falls back to BindInfo's current floor and the
                        // room id is cleared, so RefreshRoomList highlights the last room. On a
                        // reload, the callbacks are told that the name is empty.
                        if (targetList.Count == 0)
                        {
                            curControlDev.currentSelectFloorId = BindInfo.GetCurrentSelectFloorId();
                            curControlDev.currentSelectRoomId = null;
                            btnFinifh.Enable = false;
                            btnFinifh.BackgroundColor = Shared.Common.ZigbeeColor.Current.XMUnSelect;
                            if (canUpdateBindName)
                                TargesBindName();//绑定名称为""
                        }
                        else
                        {
                            // With a target, the remembered room and floor follow the bound
                            // device, so the page opens on the room that holds it. A device found
                            // without a room maps to the pseudo room and the current floor. This
                            // replaces what BindDevInfo set whenever the device is found in
                            // listAllDevice.
                            foreach (CommonDevice dev in targetList)
                            {
                                var list = LocalDevice.Current.listAllDevice;
                                //用户在进指定页面设置之前，之前是否绑定设备且是否绑定成功
                                CommonDevice selectedItem = list.Find(obj => obj.DeviceAddr == dev.DeviceAddr && obj.DeviceEpoint == dev.DeviceEpoint);

                                if (selectedItem != null)
                                {
                                    Room room = RenvetoRoomLogic.Current.GetRoomByDevice(selectedItem);
                                    if (room != null)
                                    {
                                        curControlDev.currentSelectRoomId = room.Id;
                                        curControlDev.currentSelectFloorId = room.FloorId;
                                    }
                                    else
                                    {
                                        curControlDev.currentSelectRoomId = "UndistributedId";
                                        curControlDev.currentSelectFloorId = BindInfo.GetCurrentSelectFloorId();
                                    }
                                }

                                // Reload only: the display name is rebuilt with the same suffixes
                                // SaveTarget uses and passed to the callback. Here only
                                // TemperatureSensor devices are tested for the AirQualitySensor
                                // concrete type.
                                if (canUpdateBindName)
                                {
                                    string bindName = LocalDevice.Current.GetDeviceEpointName(dev);
                                    switch (curDeviceBindType)
                                    {
                                        case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Temperature:
                                            if (dev.Type == DeviceType.PMSensor)
                                            {
                                                bindName = bindName + "-" + Language.StringByID(MyInternationalizationString.TemperatureSensor);
                                            }

                                            if (dev.Type == DeviceType.TemperatureSensor)
                                            {
                                                DeviceEnumInfo enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice>() { dev });
                                                if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                                {
                                                    bindName = bindName + "-" + Language.StringByID(MyInternationalizationString.TemperatureSensor);
                                                }
                                            }
                                            break;
                                        case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Humidity:
                                            if (dev.Type == DeviceType.PMSensor)
                                            {
                                                bindName = bindName + "-" + Language.StringByID(MyInternationalizationString.HumiditySensor);
                                            }

                                            if (dev.Type == DeviceType.TemperatureSensor)
                                            {
                                                DeviceEnumInfo enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice>() { dev });
                                                if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                                {
                                                    bindName = bindName + "-" + Language.StringByID(MyInternationalizationString.HumiditySensor);
                                                }
                                            }
                                            break;
                                    }
                                    TargesBindName(bindName);
                                }
                            }


                            // The floor label follows the target's floor when BindInfo can resolve
                            // a name for it.
                            if (!string.IsNullOrEmpty(curControlDev.currentSelectFloorId) && BindInfo.GetBindTargetsFloorIdName(curControlDev.currentSelectFloorId) != null)
                            {
                                btnFloorText.Text = BindInfo.GetBindTargetsFloorIdName(curControlDev.currentSelectFloorId);
                            }
                            btnFinifh.Enable = true;
                            btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
                        }
                        // RefreshRoomList runs last because it reads the currentSelectRoomId and
                        // targetList set above. The flag reset and hiding the loader end both a
                        // first load and a pull-to-refresh.
                        RefreshRoomList();
                        canFresh = false;
                        midVerticalScrolViewLayout.EndHeaderRefreshing();
                        CommonPage.Loading.Hide();
                    });
                }
            });
        }

		/// <summary>
		/// Saves the target.
		/// </summary>
		void SaveTarget()
		{
			// Disabled first so that repeated taps cannot queue several gateway requests; the
			// failure paths below enable it again.
			btnFinifh.Enable = false;

			// Three cases: no target picked (unbind only), a pick that BindInfo.checkExistDevice
			// reports as already bound (tip only), or a new pick (unbind the old targets, then
			// bind the new one).
			if (targetList.Count == 0)//判断是否有选择目标设备
			{
				Task.Run(() =>
				{
					Application.RunOnMainThread(() =>
					{
						CommonPage.Loading.Start();
					});

					try
					{
						//during to现在只能替换，其先根据面板原来有没有绑定目标设备，若先绑定目标设备，再不选择目标设备确
						//定则需要先解绑定面板原先绑定的设备列表
						if (btnTipPic.IsSelected)
						{
							if (oldTargetList.Count != 0)
							{
								// i counts old targets whose removal is fully confirmed, and k
								// counts accepted entries within one request. When i reaches the
								// number of old targets, the empty name is reported and the page
								// closes. Example: one AC target sends two entries (513 and 514);
								// two results of 0 or 1 make k = 2 and i = 1, and the page closes.
								int i = 0;
								foreach (CommonDevice cd in oldTargetList)
								{
									DelDeviceBindData delData = DelBindDevice(cd);
									int k = 0;

									var result = new DelDeviceBindResponseAllData();
									result = RenvetoDeviceBindLogic.Current.DelDeviceBindAsync(delData);
									// No reply at all: failure tip 5003_1 and a reload view that
									// reruns InitData(true); the task stops there.
									if (result == null)
									{
										Application.RunOnMainThread(() =>
										{
											new Tip()
											{
												MaxWidth = 150,
												Text = Language.StringByID(MyInternationalizationString.BindFailed) + "(5003_1)",
												Direction = AMPopTipDirection.Down,
												CloseTime = 1,
											}.Show(CommonPage.Instance);
											CommonPage.Loading.Hide();
											ShowReLoadView();
											ReLoadAction += delegate
											{
												midFrameLayout.RemoveAll();
												CommonPage.Loading.Start();
												MidFrameLayoutContent();
												InitData(true);
												return;
											};
										});
										return;
									}
									// The gateway answers either with a per-entry list
									// (delDeviceBindResponseData) or with one overall result
									// (removeBindResultResponseData). For an entry, a result of 0
									// or 1 counts as removed; for the overall form, only 0 does.
									if (result.removeBindResultResponseData == null)
									{
										if (result.delDeviceBindResponseData != null)
										{
											foreach (var removeBindListResponseObj in result.delDeviceBindResponseData.RemoveBindList)
											{
												if (removeBindListResponseObj.Result == 0 || removeBindListResponseObj.Result == 1)
												{
													k++;
													if (k == delData.RemoveBindList.Count)
													{
														i++;
													}
													if (i == oldTargetList.Count)
													{
														TargesBindName();
														Application.RunOnMainThread(() =>
														{
															CommonPage.Loading.Hide();
															btnFinifh.Enable = true;
															btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
															RemoveFromParent();
														});
													}
												}
												else
												{
													Application.RunOnMainThread(() =>
													{
														new Tip()
														{
															MaxWidth = 150,
															Text = Language.StringByID(MyInternationalizationString.BindFailed) + "(5003_3)",
															Direction = AMPopTipDirection.Down,
															CloseTime = 1,
														}.Show(CommonPage.Instance);
														btnFinifh.Enable = true;
														btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
														CommonPage.Loading.Hide();
													});
													return;
												}
											}
										}
									}
									else if (result.removeBindResultResponseData.Result == 0)
									{
										i++;
										if (i == oldTargetList.Count)
										{
											TargesBindName();
											Application.RunOnMainThread(() =>
											{
												CommonPage.Loading.Hide();
												btnFinifh.Enable = true;
												btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
												RemoveFromParent();
											});
										}
									}
									else
									{
										Application.RunOnMainThread(() =>
										{
											new Tip()
											{
												MaxWidth = 150,
												Text = Language.StringByID(MyInternationalizationString.BindFailed) + "(5003_2)",
												Direction = AMPopTipDirection.Down,
												CloseTime = 1,
											}.Show(CommonPage.Instance);
											btnFinifh.Enable = true;
											btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
											CommonPage.Loading.Hide();
										});
										return;
									}
								}
							}
							else
							{
								// Nothing was bound before, so no gateway call is needed; the
								// callbacks get an empty name and the page closes.
								TargesBindName();
								Application.RunOnMainThread(() =>
								{
									CommonPage.Loading.Hide();
									btnFinifh.Enable = true;
									btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
									RemoveFromParent();
								});
							}
						}
					}
					catch (Exception ex)
					{
						// On an exception, the loader is hidden and Save is re-enabled; no tip is
						// shown.
						string error = ex.Message;
						Application.RunOnMainThread(() =>
						{
							CommonPage.Loading.Hide();
						});
						btnFinifh.Enable = true;
						btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
					}
				});
			}
			else if (BindInfo.checkExistDevice(targetList, oldTargetList))
			{
				// The pick matches an existing binding according to BindInfo.checkExistDevice, so
				// only a tip is shown and nothing is sent.
				Application.RunOnMainThread(() =>
				{
					new Tip()
					{
						Direction = AMPopTipDirection.Down,
						CloseTime = 2,
						Text = Language.StringByID(MyInternationalizationString.BindExist),
					}.Show(CommonPage.Instance);
					btnFinifh.Enable = true;
					btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
				});
			}
			else
			{
				Task.Run(() =>
				{
					Application.RunOnMainThread(() =>
					{
						CommonPage.Loading.Start();
					});
					try
					{
						// Replace flow: every old binding must be removed before the new one is
						// added. j counts old targets fully removed, and i counts accepted entries
						// in one request. Any rejected entry stops with 5003_6 or 5003_5. If the
						// counts still differ at the end, for example when a reply carries neither
						// form, 5003_7 is shown and nothing is added.
						if (oldTargetList.Count != 0)
						{
							int j = 0;
							foreach (CommonDevice cd in oldTargetList)
							{

								int i = 0;
								DelDeviceBindData delData = DelBindDevice(cd);

								var result = new DelDeviceBindResponseAllData();
								result = RenvetoDeviceBindLogic.Current.DelDeviceBindAsync(delData);
								if (result == null)
								{
									Application.RunOnMainThread(() =>
									{
										new Tip()
										{
											MaxWidth = 150,
											Text = Language.StringByID(MyInternationalizationString.BindFailed) + "(5003_4)",
											Direction = AMPopTipDirection.Down,
											CloseTime = 1,
										}.Show(CommonPage.Instance);
										CommonPage.Loading.Hide();
										ShowReLoadView();
										ReLoadAction += delegate
										{
											midFrameLayout.RemoveAll();
											CommonPage.Loading.Start();
											MidFrameLayoutContent();
											InitData(true);
											return;
										};
									});
									return;
								}
								if (result.removeBindResultResponseData == null)
								{
									if (result.delDeviceBindResponseData != null)
									{
										foreach (var removeBindListResponseObj in result.delDeviceBindResponseData.RemoveBindList)
										{
											if (removeBindListResponseObj.Result != 0 && removeBindListResponseObj.Result != 1)
											{
												Application.RunOnMainThread(() =>
												{
													new Tip()
													{
														MaxWidth = 150,
														Text = Language.StringByID(MyInternationalizationString.BindFailed) + "(5003_6)",
														Direction = AMPopTipDirection.Down,
														CloseTime = 1,
													}.Show(CommonPage.Instance);
													btnFinifh.Enable = true;
													btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
													CommonPage.Loading.Hide();
												});
												return;
											}
											else
											{
												i++;
												if (i == delData.RemoveBindList.Count)
												{
													j++;
												}
											}
										}
									}
								}
								else
								{
									if (result.removeBindResultResponseData.Result != 0)
									{
										Application.RunOnMainThread(() =>
										{
											new Tip()
											{
												MaxWidth = 150,
												Text = Language.StringByID(MyInternationalizationString.BindFailed) + "(5003_5)",
												Direction = AMPopTipDirection.Down,
												CloseTime = 1,
											}.Show(CommonPage.Instance);
											btnFinifh.Enable = true;
											btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
											CommonPage.Loading.Hide();
										});
										return;
									}
									else
									{
										j++;
									}
								}
							}
							if (j != oldTargetList.Count)
							{
								Application.RunOnMainThread(() =>
								{
									new Tip()
									{
										MaxWidth = 150,
										Text = Language.StringByID(MyInternationalizationString.BindFailed) + "(5003_7)",
										Direction = AMPopTipDirection.Down,
										CloseTime = 1,
									}.Show(CommonPage.Instance);
									btnFinifh.Enable = true;
									btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
									CommonPage.Loading.Hide();
								});
								return;
							}
						}

						string name = "";
						// One add request carries every entry for this panel endpoint; row taps
						// keep targetList to a single device.
						AddBindData addData = new AddBindData();
						addData.DeviceAddr = curControlDev.DeviceAddr;
						addData.Epoint = curControlDev.DeviceEpoint;
						foreach (var cd in this.targetList)
						{
							AddBindListObj bindList = new AddBindListObj();

							// Cluster per bind kind. DelBindDevice uses the same values for
							// removal, and in hex they are the values BindTypeTargetsList checks:
							// 1026 = 0x402, 1029 = 0x405, 1066 = 0x42A, 513 = 0x0201, 1037 =
							// 0x40D.
							switch (curDeviceBindType)
							{
								case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.FreshAir:
									bindList.BindCluster = 514;
									break;
								case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Temperature:
									bindList.BindCluster = 1026;
									break;
								case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Humidity:
									bindList.BindCluster = 1029;
									break;
								case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.PM:
									bindList.BindCluster = 1066;
									break;
								case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.AC:
									bindList.BindCluster = 513;
									break;
								case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.CO2:
									bindList.BindCluster = 1037;
									break;
							}
							bindList.BindType = 0;

							bindList.BindMacAddr = cd.DeviceAddr;
							bindList.BindEpoint = cd.DeviceEpoint;//重新赋值通道

							// BindName is overwritten for each target, so with one target it is
							// that device's endpoint name, with a suffix for PM sensors and
							// AirQualitySensor devices under temperature and humidity.
							addData.BindName = LocalDevice.Current.GetDeviceEpointName(cd);
							DeviceEnumInfo enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice>() { cd });
							switch (curDeviceBindType)
							{
								case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Temperature:
									if (cd.Type == DeviceType.PMSensor)
									{

										addData.BindName = LocalDevice.Current.GetDeviceEpointName(cd) + "-" + Language.StringByID(MyInternationalizationString.TemperatureSensor);
									}

									if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
									{
										addData.BindName = LocalDevice.Current.GetDeviceEpointName(cd) + "-" + Language.StringByID(MyInternationalizationString.TemperatureSensor);
									}

									break;
								case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Humidity:
									if (cd.Type == DeviceType.PMSensor)
									{
										addData.BindName = LocalDevice.Current.GetDeviceEpointName(cd) + "-" + Language.StringByID(MyInternationalizationString.HumiditySensor);
									}

									if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
									{
										addData.BindName = LocalDevice.Current.GetDeviceEpointName(cd) + "-" + Language.StringByID(MyInternationalizationString.HumiditySensor);
									}
									break;
							}


							// AC targets get a second entry with cluster 514, added ahead of the
							// 513 entry, which matches the pair DelBindDevice removes; every other
							// kind sends one entry per device.
							AddBindListObj bindPMList = new AddBindListObj();
							bindPMList.BindType = 0;
							bindPMList.BindMacAddr = cd.DeviceAddr;
							bindPMList.BindEpoint = cd.DeviceEpoint;
							switch (curDeviceBindType)
							{
								case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.AC:
									bindPMList.BindCluster = 514;
									addData.BindList.Add(bindPMList);
									break;
							}
							addData.BindList.Add(bindList);
						}
						AddedDeviceBindResponseAllData addResult = new AddedDeviceBindResponseAllData();
						addResult = RenvetoDeviceBindLogic.Current.AddDeviceBindAsync(addData);
						// No reply: 5001 timeout tip and a reload view that reruns InitData(true);
						// Save is not re-enabled on this path.
						if (addResult == null || addResult.addedDeviceBindResponseData == null)
						{
							Application.RunOnMainThread(() =>
							{
								CommonPage.Loading.Hide();
								new Tip()
								{
									MaxWidth = 150,
									Text = Language.StringByID(MyInternationalizationString.GwResponseOvertime) + "(5001)",
									Direction = AMPopTipDirection.Down,
									CloseTime = 1,
								}.Show(CommonPage.Instance);
								ShowReLoadView();
								ReLoadAction += delegate
								{
									midFrameLayout.RemoveAll();
									CommonPage.Loading.Start();
									MidFrameLayoutContent();
									InitData(true);
									return;
								};
							});
							return;
						}
						// Result 0 is success: the pick lists are cleared, the callbacks get the
						// new name and the page closes. Result 1 is a reported bind failure and
						// any other value an unknown error; both leave the page open.
						if (addResult.addedDeviceBindResponseData.Result == 0)
						{
							targetList.Clear();
							targetListTemp.Clear();
							TargesBindName(addData.BindName);
							Application.RunOnMainThread(() =>
							{
								CommonPage.Loading.Hide();
								btnFinifh.Enable = true;
								btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
								RemoveFromParent();
							});
						}
						else if (addResult.addedDeviceBindResponseData.Result == 1)
						{
							Application.RunOnMainThread(() =>
							{
								btnFinifh.Enable = true;
								btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
								CommonPage.Loading.Hide();
								new Tip()
								{
									MaxWidth = 150,
									Text = Language.StringByID(MyInternationalizationString.BindFailed) + "(5001_1)",
									Direction = AMPopTipDirection.Down,
									CloseTime = 1,
								}.Show(CommonPage.Instance);
							});

						}
						else
						{
							Application.RunOnMainThread(() =>
							{
								CommonPage.Loading.Hide();
								new Tip()
								{
									MaxWidth = 150,
									Text = Language.StringByID(MyInternationalizationString.BindUnknownError) + "(5001_2)",
									Direction = AMPopTipDirection.Down,
									CloseTime = 1,
								}.Show(CommonPage.Instance);
							});

							btnFinifh.Enable = true;
							btnFinifh.BackgroundColor = ZigbeeColor.Current.XMBlack;
						}
					}
					catch (Exception ex)
					{
						Application.RunOnMainThread(() =>
						{
							CommonPage.Loading.Hide();
						});
						btnFinifh.Enable = true;
						string error = ex.Message;
					}
				});
			}
		}

		/// <summary>
		/// 没有目标设备时绑定信息回调
		/// </summary>
		private void EmptyTargesMess1()
		{
			// Sends an empty name to the callback for the current bind kind, the same as
			// TargesBindName with no argument. CO2, floor heating and any other kind fall through
			// without a call.
			switch (curDeviceBindType)
			{
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.FreshAir:
					if (actionFreshAirTarget != null)
						actionFreshAirTarget("");
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Temperature:
					if (actionTemperatureTarget != null)
						actionTemperatureTarget("");
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Humidity:
					if (actionHumidityTarget != null)
						actionHumidityTarget("");
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.PM:
					if (actionPMTarget != null)
						actionPMTarget("");
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.AC:
					if (actionAcTarget != null)
						actionAcTarget("");
					break;
			}
		}

		/// <summary>
		/// Targeses the bind name.
		/// </summary>
		/// <param name="name">Name.</param>
		private void TargesBindName(string name = "")
		{
			// Dispatches the name to the single callback for curDeviceBindType, skipping it when
			// unset. Only the fresh air, temperature, humidity, PM and AC kinds have a case, so
			// the Co2 and floor heating callbacks are not called from here.
			switch (curDeviceBindType)
			{
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.FreshAir:
					if (actionFreshAirTarget != null)
						actionFreshAirTarget(name);
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Temperature:
					if (actionTemperatureTarget != null)
						actionTemperatureTarget(name);
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Humidity:
					if (actionHumidityTarget != null)
						actionHumidityTarget(name);
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.PM:
					if (actionPMTarget != null)
						actionPMTarget(name);
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.AC:
					if (actionAcTarget != null)
						actionAcTarget(name);
					break;
			}
		}

		/// <summary>
		/// 满足不同具体类型绑定目标设备的条件
		/// 面板绑定快关后只能配置它绑定的设备类型、具体从属设备类型、集群，新风和空调的新的安装方式面板绑定的
		/// 就是新风或空调主设备
		/// 1、温湿度面板绑定的关联设备：温湿度感应器(cluster为1026)、pm感应器
		/// 2、pm面板绑定的关联设备：pm感应器(cluster1066)
		/// 3、新风面板绑定的关联设备：当设备类型device.Type == ZigbeeParameter.DeviceType.FreshAir && enumInfo.ConcreteType != DeviceConcreteType.ButtonPanel_FangyueFreshAir
		/// 4、空调面板绑定的关联设备：空调(cluster为513)
		/// </summary>
		/// <param name="device"></param>
		/// <param name="bindDev"></param>
		private void BindTypeTargetsList(CommonDevice device, BindListResponseObj bindDev)
		{

			// Called once for each matching gateway binding. A device counts as an existing target
			// only when its type, its concrete type and the binding's cluster fit this bind kind.
			// The cluster check separates kinds on the same device: an AirQualitySensor bound with
			// 0x402 counts for temperature, while one bound with 0x42A counts for PM.
			DeviceEnumInfo enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice>() { device });
			switch (curDeviceBindType)
			{
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.FreshAir:
					if (enumInfo.ConcreteType != DeviceConcreteType.ButtonPanel_FangyueFreshAir && device.Type == DeviceType.FreshAir)
					{
						oldTargetList.Add(device);
					}
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Temperature:
					if (device.Type == DeviceType.TemperatureSensor)
					{

						TemperatureSensor sensorDevice = device as TemperatureSensor;
						// Plain temperature sensors qualify on SensorDiv 1 alone; an
						// AirQualitySensor also needs the binding cluster 0x402 (1026).
						if (sensorDevice.SensorDiv == 1)
						{
							if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
							{
								if (bindDev.BindCluster == 0x402)
								{
									oldTargetList.Add(device);
								}
							}
							else
							{
								oldTargetList.Add(device);
							}
						}
					}
					if (device.Type == DeviceType.PMSensor && bindDev.BindCluster == 0x402)
					{
						oldTargetList.Add(device);
					}
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Humidity:
					if (device.Type == DeviceType.TemperatureSensor)
					{
						TemperatureSensor sensorDevice = device as TemperatureSensor;
						// For humidity, SensorDiv 2 is enough for any TemperatureSensor, and an
						// AirQualitySensor also qualifies when the binding cluster is 0x405
						// (1029).
						if (sensorDevice.SensorDiv == 2)
						{
							oldTargetList.Add(device);
						}
						if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor && bindDev.BindCluster == 0x405)
						{
							oldTargetList.Add(device);
						}
					}
					if (device.Type == DeviceType.FreshAirHumiditySensor)
					{
						oldTargetList.Add(device);//文桐湿度传感器也支持绑定
					}
					if (device.Type == DeviceType.PMSensor && bindDev.BindCluster == 0x405)
					{
						oldTargetList.Add(device);
					}
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.PM:
					if (device.Type == DeviceType.PMSensor)
					{
						if (bindDev.BindCluster == 0x42A)
						{
							oldTargetList.Add(device);
						}
					}
					else if (device.Type == DeviceType.TemperatureSensor && enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor && bindDev.BindCluster == 0x42A)
					{
						oldTargetList.Add(device);
					}
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.AC:
					//判断是否是空调
					if (device.Type == DeviceType.Thermostat && bindDev.BindCluster == 0x0201)
					{
						oldTargetList.Add(device);
					}
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.CO2:
					//判断是否是co2
					if (device.Type == DeviceType.TemperatureSensor && enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor && bindDev.BindCluster == 0x40D)
					{
						oldTargetList.Add(device);
					}
					break;
			}
			//这里的重新赋值是为了【目标绑定红点显示屏蔽，也顺便可以初始化之前面板已经绑定的设备数据 】
			targetList.Clear();
			if (oldTargetList.Count != 0)//把面板之前绑定的设备绑定到面板绑定设备列表里
				targetList.Add(oldTargetList[0]);
			targetListTemp.Clear();
			foreach (CommonDevice cd in targetList)
			{
				targetListTemp.Add(cd);//控制面板上键的暂存列表，用以设备绑定快关操作处理保存时可用
			}
		}

		/// <summary>
		/// 绑定设备带入控制面板的楼层信息，楼层及房间ID
		/// </summary>
		/// <param name="bindDev"></param>
		private void BindDevInfo(CommonDevice bindDev)
		{
			// With no preselected device, room and floor stay as they are. A device missing from
			// listAllDevice, or one without a room, also leaves them unchanged.
			if (bindDev == null)
			{
				return;
			}

			var list = LocalDevice.Current.listAllDevice;
			CommonDevice selectedItem = list.Find(obj => obj.DeviceAddr == bindDev.DeviceAddr && obj.DeviceEpoint == bindDev.DeviceEpoint);
			if (selectedItem != null)
			{
				var room = RenvetoRoomLogic.Current.GetRoomByDevice(selectedItem);
				if (room != null)
				{
					curControlDev.currentSelectRoomId = room.Id;
					curControlDev.currentSelectFloorId = room.FloorId;
				}
			}
		}

		/// <summary>
		/// Dels the bind device.
		/// </summary>
		/// <returns>The bind device.</returns>
		/// <param name="bd">Bd.</param>
		private DelDeviceBindData DelBindDevice(CommonDevice bd)
		{
			// Builds one removal request for a single old target on this panel endpoint, using the
			// same cluster per kind as the add request. SaveTarget compares accepted results
			// against the entry count of this request.
			DelDeviceBindData delData = new DelDeviceBindData();
			delData.DeviceAddr = curControlDev.DeviceAddr;
			delData.Epoint = curControlDev.DeviceEpoint;

			RemoveBindListObj bindList = new RemoveBindListObj();
			bindList.BindType = 0;
			switch (curDeviceBindType)
			{
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.FreshAir:
					bindList.BindCluster = 514;
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Temperature:
					bindList.BindCluster = 1026;
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.Humidity:
					bindList.BindCluster = 1029;
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.PM:
					bindList.BindCluster = 1066;
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.AC:
					bindList.BindCluster = 513;
					break;
				case Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.CO2:
					bindList.BindCluster = 1037;
					break;
			}
			bindList.BindMacAddr = bd.DeviceAddr;
			bindList.BindEpoint = bd.DeviceEpoint;//重新赋值通道
			delData.RemoveBindList.Add(bindList);

			// AC also removes a second binding on cluster 514 for the same device, so an AC
			// request has two entries and needs two accepted results.
			if (curDeviceBindType == Shared.Phone.UserCenter.DeviceBind.BindInfo.BindType.AC)
			{
				RemoveBindListObj bindPMList = new RemoveBindListObj();
				bindPMList.BindCluster = 514;
				bindPMList.BindType = 0;
				bindPMList.BindMacAddr = bd.DeviceAddr;
				bindPMList.BindEpoint = bd.DeviceEpoint;
				delData.RemoveBindList.Add(bindPMList);
			}
			return delData;
		}

		/// <summary>
		/// Removes from parent.
		/// </summary>
		public override void RemoveFromParent()
		{
			// Clears four result callbacks and FloorAction before the page is detached; because
			// TargesBindName skips unset callbacks, those four get no result once the page has
			// closed.
			actionFreshAirTarget = null;
			actionTemperatureTarget = null;
			actionHumidityTarget = null;
			actionPMTarget = null;
			FloorAction = null;
			base.RemoveFromParent();
		}
	}

}
