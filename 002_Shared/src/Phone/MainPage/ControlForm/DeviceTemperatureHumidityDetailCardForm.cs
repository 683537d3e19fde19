/*
 * Shows a single reading from a TemperatureSensor. SensorDiv 2 builds a humidity tile, SensorDiv 1
 * builds a temperature tile, and any other value builds no tile. Below it, a link opens
 * DeviceTemperatureHistoryForm for the device. Both tile builders store their value and unit
 * labels in btnValue and btnUnit, which CheckResponeResultStatu later rewrites on the main thread
 * for attribute reports. RefreshValueAndUintLocation centres the value-plus-unit pair within
 * picContrWidth, so picContrWidth must be set before either builder runs.
 */
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.MainPage.ControlForm
{
	public class DeviceTemperatureHumidityDetailCardForm:DeviceDetailCardCommonForm
	{
		private NormalViewControl btnValue;
		private NormalViewControl btnUnit;
		/// <summary>
		/// Tile width, set at the start of InitMiddleFrameAfter. RefreshValueAndUintLocation
		/// centres the value and unit within this width.
		/// </summary>
		private int picContrWidth;

		public override void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
		{
			
			// Must be set before the tile builders run, because they use it both for the tile
			// width and for centring.
			picContrWidth = GetPictrueRealSize(380);
			ScrollEnabled=false;
			if(((TemperatureSensor)device).SensorDiv==2){
				InitHumidityControl(frameWhiteBack);
			}else if(((TemperatureSensor)device).SensorDiv==1){
				InitTemperatureControl(frameWhiteBack);
			}

			//累积的
			NormalViewControl btnHistory=new NormalViewControl(207,50,true);
			btnHistory.Y = Application.GetRealHeight(1094);
			btnHistory.TextSize=12;
			btnHistory.TextAlignment=TextAlignment.CenterHorizontal;
			btnHistory.TextColor=UserCenterColor.Current.TextOrangeColor;
			btnHistory.Text=Language.StringByID(R.MyInternationalizationString.CheckAirQualitySensorHistory);
			// Shrunk to its text width so that the underline below can take the same width.
			btnHistory.Width=btnHistory.GetRealWidthByText();
			btnHistory.Gravity=Gravity.CenterHorizontal;
			frameWhiteBack.AddChidren(btnHistory);
			//下划线
			NormalViewControl lineView=new NormalViewControl(btnHistory.Width,ControlCommonResourse.BottomLineHeight,false);
			lineView.BackgroundColor=UserCenterColor.Current.TextOrangeColor;
			lineView.Gravity=Gravity.CenterHorizontal;
			// Raised 8 units above the label's bottom so the line sits just under the text.
			lineView.Y = btnHistory.Bottom-Application.GetRealHeight(8);
			frameWhiteBack.AddChidren(lineView);
			//累积方法
			btnHistory.ButtonClickEvent+=(sender,e)=>{
				DeviceTemperatureHistoryForm historyForm = new DeviceTemperatureHistoryForm();
				historyForm.AddForm(device);
			};
		}

		void InitHumidityControl(FrameLayout frameWhiteBack)
		{
			FrameLayout humBackground=new FrameLayout();
			humBackground.Y=Application.GetRealHeight(351);
			humBackground.Width=picContrWidth;
			humBackground.Height=GetPictrueRealSize(426);
			humBackground.BackgroundImagePath="PM2.5Sensor/HumidityPic.png";
			humBackground.Gravity=Gravity.CenterHorizontal;
			frameWhiteBack.AddChidren(humBackground);

			NormalViewControl btnName=new NormalViewControl(humBackground.Width,Application.GetRealHeight(60),false);
			btnName.Y=Application.GetRealHeight(58);
			btnName.TextID=R.MyInternationalizationString.Humidity;
			btnName.TextColor =UserCenterColor.Current.White;
			btnName.TextAlignment=TextAlignment.CenterHorizontal;
			humBackground.AddChidren(btnName);

			// Sized to its text width here, but its X and the unit's X are recalculated by
			// RefreshValueAndUintLocation at the end of this method.
			btnValue=new NormalViewControl(193,120,true);
			btnValue.Y=Application.GetRealHeight(214);
			btnValue.Text=((TemperatureSensor)device).currentHumidity.ToString();
			btnValue.TextSize=38;
			btnValue.TextColor=UserCenterColor.Current.White;
			btnValue.IsBold=true;
			btnValue.TextAlignment=TextAlignment.Center;
			btnValue.Width=btnValue.GetRealWidthByText();
			humBackground.AddChidren(btnValue);

			btnUnit=new NormalViewControl(60,100,true);
			btnUnit.X=btnValue.Right;
			btnUnit.Y=btnValue.Y;
			btnUnit.Text="%";
			btnUnit.TextSize=17;
			btnUnit.TextColor=UserCenterColor.Current.White;
			btnUnit.TextAlignment=TextAlignment.CenterLeft;
			btnUnit.IsBold=true;
			humBackground.AddChidren(btnUnit);
			RefreshValueAndUintLocation();
		}

		void InitTemperatureControl(FrameLayout frameWhiteBack)
		{
			FrameLayout tempBackground=new FrameLayout();
			tempBackground.Y=Application.GetRealHeight(351);
			tempBackground.Width=picContrWidth;
			tempBackground.Height=GetPictrueRealSize(426);
			tempBackground.BackgroundImagePath="PM2.5Sensor/TemperaturePic.png";
			tempBackground.Gravity=Gravity.CenterHorizontal;
			frameWhiteBack.AddChidren(tempBackground);

			NormalViewControl btnName=new NormalViewControl(tempBackground.Width,Application.GetRealHeight(60),false);
			btnName.Y=Application.GetRealHeight(58);
			btnName.TextID=R.MyInternationalizationString.Temperature;
			btnName.TextColor =UserCenterColor.Current.White;
			btnName.TextAlignment=TextAlignment.CenterHorizontal;
			tempBackground.AddChidren(btnName);

			btnValue=new NormalViewControl(193,120,true);
			btnValue.Y=Application.GetRealHeight(214);
			btnValue.Text=((TemperatureSensor)device).currentTemperature.ToString();
			btnValue.TextSize=38;
			btnValue.TextColor=UserCenterColor.Current.White;
			btnValue.IsBold=true;
			btnValue.TextAlignment=TextAlignment.Center;
			btnValue.Width=btnValue.GetRealWidthByText();
			tempBackground.AddChidren(btnValue);

			btnUnit=new NormalViewControl(60,100,true);
			btnUnit.X=btnValue.Right;
			btnUnit.Y=btnValue.Y;
			btnUnit.Text="℃";
			btnUnit.TextSize=17;
			btnUnit.TextColor=UserCenterColor.Current.White;
			btnUnit.TextAlignment=TextAlignment.CenterLeft;
			btnUnit.IsBold=true;
			tempBackground.AddChidren(btnUnit);
			RefreshValueAndUintLocation();
		}

		/// <summary>
		/// For an attribute report, re-reads the cached reading that matches the tile type and
		/// re-centres the labels, then returns true. Any other command returns false.
		/// </summary>
		public override bool CheckResponeResultStatu(ReceiveComandDiv comandDiv,CommonDevice report)
		{
			if(comandDiv==ReceiveComandDiv.A设备属性上报 )
			{
				RenvetoThreadLogic.Current.RunMain(()=>{
					if(((TemperatureSensor)device).SensorDiv==2){
						btnValue.Text=((TemperatureSensor)device).currentHumidity.ToString();
					}else if(((TemperatureSensor)device).SensorDiv==1){
						btnValue.Text=((TemperatureSensor)device).currentTemperature.ToString();
					}
					RefreshValueAndUintLocation();
				},ShowErrorMode.YES);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Measures the value text again, then sets the left margin to half the space left over
		/// after the value and the unit. For example, with a tile 380 wide, a value 120 wide and a
		/// unit 60 wide, the margin is (380-180)/2 = 90. The value then spans 90 to 210 and the
		/// unit starts at 210. Integer division drops an odd remainder. The unit width is never
		/// re-measured.
		/// </summary>
		void RefreshValueAndUintLocation(){
			btnValue.Width=btnValue.GetRealWidthByText();
			int leftMargin=(picContrWidth - (btnUnit.Width + btnValue.Width))/2;
			btnValue.X=leftMargin;
			btnUnit.X=btnValue.Right;
		}
	}
}
