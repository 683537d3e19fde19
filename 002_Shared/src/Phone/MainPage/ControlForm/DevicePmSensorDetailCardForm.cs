/*
 * Builds a scrollable detail card with three tiles that show the humidity, temperature and PM2.5
 * readings of a PMSensor. Each tile is a background frame holding a caption, a large number and a
 * unit label. InitMiddleFrameAfter builds the tiles and stores the number and unit labels in
 * listControl and the inner number-plus-unit frames in listFrameLayout, in a fixed order, then
 * calls UpdateStatus to fill them. When an attribute report for attribute 0 arrives on cluster
 * 1026, 1029 or 1066, CheckResponeResultStatu schedules UpdateStatus on the main thread.
 * UpdateStatus addresses controls by index, so the order of the Add calls in InitPmControl must
 * stay in step with it.
 */
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.MainPage.ControlForm
{
	public class DevicePmSensorDetailCardForm:DeviceDetailCardCommonForm
	{
		/// <summary>
		/// Filled by InitPmControl in a fixed order that UpdateStatus reads by index: 0 is the
		/// humidity number, 1 the temperature number, 2 the PM2.5 number, 3 the PM2.5 unit, 4 the
		/// humidity unit and 5 the temperature unit.
		/// </summary>
		List<ButtonBase> listControl=new List<ButtonBase>();
		/// <summary>
		/// Inner frames that each wrap a number and its unit, in the order humidity, temperature,
		/// PM2.5. UpdateStatus resizes each one to the combined width of its two labels.
		/// </summary>
		List<FrameLayout> listFrameLayout=new List<FrameLayout>();
		private string CurrentText=string.Empty;
		/// <summary>
		/// The card's device cast once to PMSensor. UpdateStatus and QuailityType read its current
		/// readings from here.
		/// </summary>
		private PMSensor pMSensor;
		private NormalViewControl btnStatu;
		private NormalViewControl btnDeviceName;
		public override void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
		{
			ScrollEnabled=true;
			// The cast assumes the card was opened for a PMSensor. UpdateStatus must run after
			// InitPmControl, because it indexes into the lists that method fills.
			pMSensor=(PMSensor)device;
			// Reset so that indices 0 to 5 refer to the controls created by the InitPmControl call
			// that follows.
			listControl=new List<ButtonBase>();
			InitPmControl(frameWhiteBack);
			UpdateStatus();
		}

		/// <summary>
		/// Creates three tiles. Humidity and temperature sit side by side at the same Y, and PM2.5
		/// sits below the humidity tile at the same X. In each tile the caption is at the top, and
		/// a horizontally centred inner frame holds a right-aligned number with a left-aligned unit
		/// placed at the number's Right edge. The initial number texts are overwritten by
		/// UpdateStatus as soon as this method returns.
		/// </summary>
		void InitPmControl(FrameLayout frameWhiteBack){

			FrameLayout frameDummyHumidity=new FrameLayout();
			frameDummyHumidity.X=Application.GetMinRealAverage(138);
			frameDummyHumidity.Y=Application.GetRealHeight(242);
			frameDummyHumidity.Width=Application.GetMinRealAverage(311);
			frameDummyHumidity.Height=Application.GetMinRealAverage(351);
			frameDummyHumidity.BackgroundImagePath="PM2.5Sensor/HumidityPic.png";
			frameWhiteBack.AddChidren(frameDummyHumidity);

			NormalViewControl btnHumidity=new NormalViewControl(311, 49,true);
			btnHumidity.Y=Application.GetRealHeight(45);
			btnHumidity.TextID=R.MyInternationalizationString.Humidity;// 湿度
			btnHumidity.TextSize=12;
			btnHumidity.TextColor=ZigbeeColor.Current.XMWhite ;
			btnHumidity.TextAlignment=TextAlignment.CenterHorizontal;
			frameDummyHumidity.AddChidren(btnHumidity);

			FrameLayout frameHumidity=new FrameLayout();
			frameHumidity.Gravity=Gravity.CenterHorizontal;
			frameHumidity.Y=Application.GetRealHeight(113);
			frameHumidity.Height=Application.GetRealHeight(160);
			frameDummyHumidity.AddChidren(frameHumidity);

			NormalViewControl humidityNum=new NormalViewControl(193,160,true);
			humidityNum.Text="20";
			humidityNum.TextSize=30;
			humidityNum.TextColor=ZigbeeColor.Current.XMWhite ;
			humidityNum.TextAlignment=TextAlignment.CenterRight;
			frameHumidity.AddChidren(humidityNum);

			NormalViewControl humidityUnit=new NormalViewControl(50,140,true);
			// Placed at the number's current right edge. UpdateStatus repeats this after shrinking
			// the number to its text width, because the unit does not follow the number on its
			// own.
			humidityUnit.X =humidityNum.Right;
			humidityUnit.Text="%";
			humidityUnit.TextSize=14;
			humidityUnit.TextColor=ZigbeeColor.Current.XMWhite ;
			humidityUnit.TextAlignment=TextAlignment.CenterLeft;
			frameHumidity.AddChidren(humidityUnit);

			FrameLayout frameDummyTemperaure=new FrameLayout();
			frameDummyTemperaure.X=Application.GetMinRealAverage(518);
			frameDummyTemperaure.Y=Application.GetRealHeight(242);
			frameDummyTemperaure.Width=Application.GetMinRealAverage(311);
			frameDummyTemperaure.Height=Application.GetMinRealAverage(351);
			frameDummyTemperaure.BackgroundImagePath="PM2.5Sensor/TemperaturePic.png";
			frameWhiteBack.AddChidren(frameDummyTemperaure);

			NormalViewControl btnTemperature=new NormalViewControl(311, 49,true);
			btnTemperature.Y=Application.GetRealHeight(45);
			btnTemperature.TextID=R.MyInternationalizationString.Temperature;// 温度
			btnTemperature.TextSize=12;
			btnTemperature.TextColor=ZigbeeColor.Current.XMWhite ;
			btnTemperature.TextAlignment=TextAlignment.CenterHorizontal;
			frameDummyTemperaure.AddChidren(btnTemperature);

			FrameLayout frameTemperaure=new FrameLayout();
			frameTemperaure.Gravity=Gravity.CenterHorizontal;
			frameTemperaure.Y=Application.GetRealHeight(113);
			frameTemperaure.Height=Application.GetRealHeight(160);
			frameDummyTemperaure.AddChidren(frameTemperaure);

			NormalViewControl temperaureNum=new NormalViewControl(193,160,true);
			temperaureNum.Text="20";
			temperaureNum.TextSize=30;
			temperaureNum.TextColor=ZigbeeColor.Current.XMWhite ;
			temperaureNum.TextAlignment=TextAlignment.CenterRight;
			frameTemperaure.AddChidren(temperaureNum);

			NormalViewControl temperaureUnit=new NormalViewControl(50,140,true);
			temperaureUnit.X =temperaureNum.Right;
			temperaureUnit.Text="℃";
			temperaureUnit.TextSize=14;
			temperaureUnit.TextColor=ZigbeeColor.Current.XMWhite ;
			temperaureUnit.TextAlignment=TextAlignment.CenterLeft;
			frameTemperaure.AddChidren(temperaureUnit);

			FrameLayout frameDummyPM25=new FrameLayout();
			frameDummyPM25.X=Application.GetMinRealAverage(138);
			frameDummyPM25.Y=Application.GetRealHeight(662);
			frameDummyPM25.Width=Application.GetMinRealAverage(311);
			frameDummyPM25.Height=Application.GetMinRealAverage(351);
			frameDummyPM25.BackgroundImagePath="PM2.5Sensor/PmPic.png";
			frameWhiteBack.AddChidren(frameDummyPM25);

			NormalViewControl btnPM25=new NormalViewControl(311, 49,true);
			btnPM25.Y=Application.GetRealHeight(45);
			btnPM25.Text="PM2.5";// PM2.5
			btnPM25.TextSize=12;
			btnPM25.TextColor=ZigbeeColor.Current.XMWhite ;
			btnPM25.TextAlignment=TextAlignment.CenterHorizontal;
			frameDummyPM25.AddChidren(btnPM25);

			FrameLayout framePM25=new FrameLayout();
			framePM25.Y=Application.GetRealHeight(113);
			framePM25.Gravity=Gravity.CenterHorizontal;
			framePM25.Height=Application.GetRealHeight(160);
			frameDummyPM25.AddChidren(framePM25);

			// The PM2.5 number is narrower and its unit wider than in the other tiles.
			// UpdateStatus also sizes this unit to its text, which it does not do for the % and ℃
			// units.
			NormalViewControl PM25Num=new NormalViewControl(162,160,true);
			PM25Num.Text="155";
			PM25Num.TextSize=30;
			PM25Num.TextColor=ZigbeeColor.Current.XMWhite ;
			PM25Num.TextAlignment=TextAlignment.CenterRight;
			framePM25.AddChidren(PM25Num);

			NormalViewControl PM25Unit=new NormalViewControl(144,148,true);
			PM25Unit.X=PM25Num.Right;
			PM25Unit.Text="μg/m³";
			PM25Unit.TextSize=14;
			PM25Unit.TextColor=ZigbeeColor.Current.XMWhite ;
			PM25Unit.TextAlignment=TextAlignment.CenterLeft;
			framePM25.AddChidren(PM25Unit);


			// This Add order defines the indices used by UpdateStatus. Reordering these lines
			// changes which value and which unit each index refers to.
			listControl.Add(humidityNum);
			listControl.Add(temperaureNum);
			listControl.Add(PM25Num);
			listControl.Add(PM25Unit);
			listControl.Add(humidityUnit);
			listControl.Add(temperaureUnit);

			listFrameLayout.Add(frameHumidity);
			listFrameLayout.Add(frameTemperaure);
			listFrameLayout.Add(framePM25);
		}

		/// <summary>
		/// For an A设备属性上报 report on cluster 1026, 1029 or 1066 whose attribute list contains
		/// attribute 0, queues UpdateStatus on the main thread and returns true at the first match.
		/// Any other command, cluster or attribute list returns false and changes nothing.
		/// UpdateStatus reads all three readings from pMSensor, so a matching report on any one
		/// cluster refreshes every tile.
		/// </summary>
		public override bool CheckResponeResultStatu(ReceiveComandDiv comandDiv,CommonDevice report)
		{
			if(comandDiv==ReceiveComandDiv.A设备属性上报 )
			{
				if (report.DeviceStatusReport.CluterID == 1026)
				{
					List<CommonDevice.AttributeDataObj> listReport = report.DeviceStatusReport.AttriBute;

					foreach (var item in listReport)
					{
						if (item.AttributeId == 0)
						{
							// Text and layout changes are posted to the main thread through
							// RunMain rather than made on the calling thread.
							RenvetoThreadLogic.Current.RunMain(() =>
							{
								UpdateStatus();
							}, ShowErrorMode.YES);
							// Returning inside the loop stops at the first attribute 0, so a
							// report that lists it twice schedules only one refresh.
							return true;
						}
					}
				}

				if (report.DeviceStatusReport.CluterID == 1029)
				{
					List<CommonDevice.AttributeDataObj> listReport = report.DeviceStatusReport.AttriBute;

					foreach(var item in listReport){
						if(item.AttributeId==0){
							RenvetoThreadLogic.Current.RunMain(()=>{
								UpdateStatus();
							},ShowErrorMode.YES);
							return true;
						}
					}
				}

				if (report.DeviceStatusReport.CluterID == 1066)
				{
					List<CommonDevice.AttributeDataObj> listReport = report.DeviceStatusReport.AttriBute;

					foreach (var item in listReport)
					{
						if (item.AttributeId == 0)
						{
							RenvetoThreadLogic.Current.RunMain(() =>
							{
								UpdateStatus();
							}, ShowErrorMode.YES);
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Writes the three readings as strings, then builds the status text from the AirQuality
		/// label followed by the band from QuailityType. Next it lays out each tile: the number is
		/// shrunk to its text width, the unit is moved to the number's Right, and the inner frame
		/// is set to number width plus unit width. For example, a humidity of 5 gives a narrower
		/// number than 55, so the % sign moves left and the frame narrows, which keeps the pair
		/// centred.
		/// </summary>
		private void UpdateStatus()
		{
			
			listControl[0].Text=pMSensor.currentHumidity.ToString();
			listControl[1].Text= pMSensor.currentTemperature.ToString();
			listControl[2].Text= pMSensor.currentPmData.ToString();

			string showText=Language.StringByID(R.MyInternationalizationString.AirQuality)+QuailityType();
			SetStatuText(showText);

			//根据文字的长度设置控件的位置
			listControl[0].Width=listControl[0].GetRealWidthByText();
			// Must come after the width change above, because Right depends on the new width.
			listControl[4].X=listControl[0].Right;

			listControl[1].Width=listControl[1].GetRealWidthByText();
			listControl[5].X=listControl[1].Right;

			listControl[2].Width=listControl[2].GetRealWidthByText();
			listControl[3].X=listControl[2].Right;
			// Only the PM2.5 unit is resized to its text. The % and ℃ units keep the widths they
			// were created with.
			listControl[3].Width=listControl[3].GetRealWidthByText();
				
			listFrameLayout[0].Width=listControl[0].Width+listControl[4].Width;
			listFrameLayout[1].Width=listControl[1].Width+listControl[5].Width;
			listFrameLayout[2].Width=listControl[2].Width+listControl[3].Width;

			// Re-applied after the width changes so that the centring uses each frame's new width.
			listFrameLayout[0].Gravity=Gravity.CenterHorizontal;
			listFrameLayout[1].Gravity=Gravity.CenterHorizontal;
			listFrameLayout[2].Gravity=Gravity.CenterHorizontal;

		}

		/// <summary>
		/// Maps currentPmData to a localized air-quality band: 0 to 35 is excellent, above 35 to 75
		/// good, above 75 to 115 light, above 115 to 150 moderate, above 150 to 250 heavy, and
		/// above 250 serious. Upper bounds are inclusive, so 35 is excellent while 36 is good. A
		/// negative reading falls through to the empty string, which leaves only the AirQuality
		/// label in the status text.
		/// </summary>
		private string QuailityType()
		{
			string showText = string.Empty;
			if (pMSensor.currentPmData <= 35 && pMSensor.currentPmData >= 0)
			{
				showText = Language.StringByID(R.MyInternationalizationString.ExcellentAirQuality);
			}
			else if (pMSensor.currentPmData <= 75 && pMSensor.currentPmData > 35)
			{
				showText = Language.StringByID(R.MyInternationalizationString.GoodAirQuality);
			}
			else if (pMSensor.currentPmData <= 115 && pMSensor.currentPmData > 75)
			{
				showText = Language.StringByID(R.MyInternationalizationString.LightPollution);
			}
			else if (pMSensor.currentPmData <= 150 && pMSensor.currentPmData > 115)
			{
				showText = Language.StringByID(R.MyInternationalizationString.Moderatelyolluted);
			}
			else if (pMSensor.currentPmData <= 250 && pMSensor.currentPmData > 150)
			{
				showText = Language.StringByID(R.MyInternationalizationString.HeavyPollution);
			}
			else if (pMSensor.currentPmData > 250)
			{
				showText = Language.StringByID(R.MyInternationalizationString.SeriousPollution);
			}
			else
			{
				showText = "";
			}
			return showText;
		}
	}

}
