/*
 * Renders one room as a card: a background picture with a dark overlay, a pill with the room name,
 * a pill with temperature and humidity, and a list button that opens the room editor. Init builds
 * everything from the Room passed in and reads its linked sensors' values by reflection. It also
 * asks those sensors for a fresh status. It then subscribes to gateway attribute reports under
 * "RoomView" plus the room id, so the two readings refresh when a matching device reports.
 * RemoveFromParent drops that subscription by the same key.
 */
using System.Reflection;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.UserCenter.Residence;
using ZigBee.Device;

namespace Shared.Phone.Device.CommonForm
{
	public class RoomView : FrameLayoutBase
	{
		/// <summary>
		/// 当前房间
		/// </summary>
		Common.Room room;
		/// <summary>
		/// 名字底板
		/// </summary>
		FrameLayout roomNameBackground;
		/// <summary>
		/// 温湿度底板
		/// </summary>
		FrameLayout roomTemperatureBackground;
		/// <summary>
		/// 设备列表按钮
		/// </summary>
		Button roomListBtn;
		/// <summary>
		/// 温度
		/// </summary>
		Button temperatureText;
		/// <summary>
		/// 湿度
		/// </summary>
		Button humidityText;

		/// <summary>
		/// Sensor devices looked up from the room's stored device ids. Either one is null when no
		/// device matches, and both the initial read and the report handler then skip that reading.
		/// </summary>
		CommonDevice temperDevice;
		CommonDevice humidDevice;

		public RoomView (int x,int y)
		{
			base.X = Application.GetRealWidth(x);
			base.Y = Application.GetRealHeight(y);
			Width = Application.GetRealWidth(717);
			Height = Application.GetRealHeight(478);
		}

		/// <summary>
		/// 初始化房间
		/// </summary>
		/// <param name="r">当前的房间.</param>
		public void Init(Room r)
		{
			// Clears earlier children so Init can run again and rebuild the card, as the editor
			// callback below does.
			RemoveAll ();
			room = r;
			//获取房间的温湿度传感器
			temperDevice = LocalDevice.Current.GetDevice (room.TemperatrueDevice);
			humidDevice = LocalDevice.Current.GetDevice (room.HumidityDevice);
			//房间背景
			var backgroundFt = new FrameLayout{Width = Application.GetRealWidth(717),Height = Application.GetRealHeight(478),Radius = (uint)Application.GetRealHeight(17)};
			backgroundFt.Tag = "R";
			AddChidren (backgroundFt);
			// When BackgroundImageType is 0, BackgroundImage is used as given. Any other value
			// treats it as relative to Config.Instance.FullPath.
			var background = new ImageView{ ImagePath = room.BackgroundImageType == 0?room.BackgroundImage:System.IO.Path.Combine(Config.Instance.FullPath,room.BackgroundImage), Radius = (uint)Application.GetRealHeight(17) };
			background.Tag = "R";
			backgroundFt.AddChidren (background);
			var pictrueZhezhao = new FrameLayout ();
			pictrueZhezhao.Width = backgroundFt.Width;
			pictrueZhezhao.Height = backgroundFt.Height;
			pictrueZhezhao.Radius = (uint)Application.GetRealHeight (17);
			pictrueZhezhao.BackgroundColor = UserCenterColor.Current.PictrueZhezhaoColor;
			backgroundFt.AddChidren (pictrueZhezhao);
			//房间名称
			roomNameBackground = new FrameLayout{ X = Application.GetRealWidth(29), Y = Application.GetRealHeight(282), Width = Application.GetRealWidth(200), Height = Application.GetRealHeight(80), BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor2 };
			backgroundFt.AddChidren (roomNameBackground);
			roomNameBackground.SetCornerWithSameRadius (Application.GetRealHeight(40), RENVETOUtils.RectCornerBottomRight | RENVETOUtils.RectCornerTopRight);
			var roomName = new Button{ X = Application.GetRealWidth(29), Width = Application.GetRealWidth(190), Text = room.Name, TextColor = ZigbeeColor.Current.GXCTextWhiteColor, TextSize = 10, TextAlignment = TextAlignment.Left, IsBold = true };
			roomNameBackground.AddChidren (roomName);

			// The name pill is the text width plus 100 scaled units, capped at 600. At a scale of
			// 1, text 300 wide gives 400, and text 550 gives 650, which is capped to 600. The
			// label is then 40 units narrower than the pill.
			roomNameBackground.Width = roomName.GetTextWidth () + Application.GetRealWidth (100) > Application.GetRealWidth(600) ? Application.GetRealWidth(600) : roomName.GetTextWidth () + Application.GetRealWidth (100);
			roomName.Width = roomNameBackground.Width - Application.GetRealWidth (40);

			//温湿度
			roomTemperatureBackground = new FrameLayout{ X = Application.GetRealWidth(29), Y = Application.GetRealHeight(374), Width = Application.GetRealWidth(400), Height = Application.GetRealHeight(80), BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor2 };
			backgroundFt.AddChidren (roomTemperatureBackground);
			roomTemperatureBackground.SetCornerWithSameRadius (Application.GetRealHeight(40), RENVETOUtils.RectCornerBottomRight | RENVETOUtils.RectCornerTopRight);
			Button temperatureImage = new Button{ X = Application.GetRealWidth(12), Width = GetPictrueRealSize(58), Height = GetPictrueRealSize(58), Gravity = Gravity.CenterVertical, UnSelectedImagePath = "Room/Temperature.png" };
			roomTemperatureBackground.AddChidren (temperatureImage);
			temperatureText = new Button{ X = Application.GetRealWidth(69), Width = Application.GetRealWidth(120), Text = "--℃", TextSize = 14, TextAlignment = TextAlignment.Left };
			if (temperDevice != null) {
				// Reads a field named currentTemperature by reflection and unboxes it as decimal.
				// The device object must have such a field holding a decimal, or this throws. Zero
				// shows as 0.0℃; other values use the decimal's own text, for example 23.5℃.
				decimal temperature = (decimal)temperDevice.GetType ().InvokeMember ("currentTemperature", BindingFlags.GetField, null, temperDevice, null);
				temperatureText.Text = temperature == 0 ? "0.0℃" : temperature + "℃";
			}
			roomTemperatureBackground.AddChidren (temperatureText);
			// Each reading label is widened to its text plus 60 units. The humidity icon and text
			// are placed after the previous control's Right edge, so the pill packs to the actual
			// strings.
			temperatureText.Width = temperatureText.GetTextWidth () + Application.GetRealWidth(60);
			Button humidityImage = new Button{ X = temperatureText.Right, Width = GetPictrueRealSize(58), Height = GetPictrueRealSize(58), Gravity = Gravity.CenterVertical, UnSelectedImagePath = "Room/Humidity.png" };
			roomTemperatureBackground.AddChidren (humidityImage);
			humidityText = new Button{ X = humidityImage.Right, Width = Application.GetRealWidth(120), Text = "--%", TextSize = 14, TextAlignment = TextAlignment.Left };
			if (humidDevice != null) {
				decimal humidity = (decimal)humidDevice.GetType ().InvokeMember ("currentHumidity", BindingFlags.GetField, null, humidDevice, null);
				humidityText.Text = humidity == 0 ? "0.0%" : humidity + "%";
			}
			roomTemperatureBackground.AddChidren (humidityText);
			humidityText.Width = humidityText.GetTextWidth () + Application.GetRealWidth (60);

			// The readings pill is the width of both labels plus 150 units, capped at 600 like the
			// name pill.
			roomTemperatureBackground.Width = humidityText.Width + temperatureText.Width + Application.GetRealWidth (150)  > Application.GetRealWidth(600) ? Application.GetRealWidth(600) : humidityText.Width + temperatureText.Width + Application.GetRealWidth (150);

			//获取温湿度数据
			if(  string.IsNullOrEmpty(room.TemperatrueDevice) == false)
			{
				CommonDevice temperDevice = Shared.Common.LocalDevice.Current.GetDevice (room.TemperatrueDevice);
				RenvetoDeviceAttributeLogic.Current.SendTemperatureStatuComand (temperDevice);
			}
			if(  string.IsNullOrEmpty(room.HumidityDevice) == false)
			{
				CommonDevice humidityDevice = Shared.Common.LocalDevice.Current.GetDevice (room.HumidityDevice);
				RenvetoDeviceAttributeLogic.Current.SendHumidityStatuComand (humidityDevice);
			}
			//设备列表
			roomListBtn = new Button{ X = backgroundFt.Width - Application.GetRealWidth(120), Y = Application.GetRealHeight(20), Width = GetPictrueRealSize(100), Height = GetPictrueRealSize(100), UnSelectedImagePath = "Room/List.png" };
			backgroundFt.AddChidren (roomListBtn);
			// Opening the editor sets IsDrawerLockMode on the main page. When editing finishes,
			// the whole card is rebuilt from the same room object.
			roomListBtn.MouseUpEventHandler += (object send,MouseEventArgs e)=> {
				CommonPage.Instance.IsDrawerLockMode = true;
				var editForm = new EditorRoomInforForm ();
				editForm.AddForm (room);
				editForm.FinishEditorEvent += (newName)=>{
					Init(room);
				};
			};

			// Reports are matched to a sensor by address and endpoint. The value is read back from
			// the stored device object, not from the report, and the label is updated on the main
			// thread.
			RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("RoomView" + room.Id, ReceiveComandDiv.A设备属性上报, (CommonDevice report) => {
				//温度
				if(temperDevice != null && report.DeviceAddr == temperDevice.DeviceAddr && report.DeviceEpoint == temperDevice.DeviceEpoint)
				{
					RenvetoThreadLogic.Current.RunMain(()=>{
						decimal temperature = (decimal)temperDevice.GetType().InvokeMember("currentTemperature", 
							BindingFlags.GetField,
							null,temperDevice,null);
						if(temperature == 0)
						{
							temperatureText.Text = "0.0℃";
						}
						else
						{
							temperatureText.Text = temperature.ToString() + "℃";
						}
					},ShowErrorMode.NO);

				}//湿度
				if(humidDevice != null && report.DeviceAddr == humidDevice.DeviceAddr && report.DeviceEpoint == humidDevice.DeviceEpoint)
				{
					RenvetoThreadLogic.Current.RunMain(()=>{
						decimal humidity = (decimal)humidDevice.GetType().InvokeMember("currentHumidity",
							BindingFlags.GetField,
							null,humidDevice,null);
						if(humidity == 0)
						{
							humidityText.Text = "--%";
						}
						else
						{
							humidityText.Text = humidity.ToString() + "%";
						}
					},ShowErrorMode.NO);

				}
			});
		}

		/// <summary>
		/// Hide the name.
		/// </summary>
		public void HideName(bool statu)
		{
			// Hides or shows the name pill, the readings pill and the list button together, while
			// the background and overlay stay visible. Call only after Init.
			roomNameBackground.Visible = roomTemperatureBackground.Visible = roomListBtn.Visible = !statu;
		}

		public override void RemoveFromParent ()
		{
			// Unregisters the report handler by the key used in Init, so the captured labels are
			// no longer updated after removal.
			RenvetoGatewayReceiveLogic.Current.RemoveEvent ("RoomView"+room.Id);
			base.RemoveFromParent ();
		}
	}


}
