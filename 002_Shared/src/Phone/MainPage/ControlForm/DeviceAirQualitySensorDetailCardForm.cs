/*
 * Shows an air-quality sensor as three tiles (humidity, temperature and PM2.5), a light toggle, a
 * light-settings link and a history link. InitMiddleFrameAfter casts the device to
 * TemperatureSensor, sends a status query, builds the controls and then fills them from the
 * sensor's cached values. UpdateStatus finds the value and unit labels by their position in
 * listControl and listFrameLayout, so the order in which DeviceDataUI adds them must match the
 * indexes UpdateStatus reads. Reports arrive through CheckResponeResultStatu: an on/off report
 * refreshes the light controls, and a reading report redraws the tiles on the main thread. A light
 * tap sends a switch command, and the controls change only after a successful response.
 */
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.UserCenter.DeviceBind;
using Shared.Phone.UserView;
using ZigBee.Device;

namespace Shared.Phone.MainPage.ControlForm
{
	public class DeviceAirQualitySensorDetailCardForm : DeviceDetailCardCommonForm
	{
		/// <summary>
		/// Holds the same object as device, cast once in InitMiddleFrameAfter. It stays null until
		/// then, and UpdateStatus, QuailityType and the settings page all read it.
		/// </summary>
		private TemperatureSensor aqSensor = null;
		private NormalViewControl btnStatu;
		/// <summary>
		/// Its selected state is the light state shown to the user. The tap handler sends the
		/// inverse of that state and does not flip the button itself.
		/// </summary>
		private Button btnLight;
		/// <summary>
		/// Clickable only while the light is on. RefreshSwitchStatu and the initial state check
		/// keep its colour, underline colour and Enable flag in step.
		/// </summary>
		private NormalViewControl btnSetLight;
		private NormalViewControl btnSetLightLine;
        private NormalViewControl btnHistoryText;
        /// <summary>
        /// Index map filled by DeviceDataUI: 0 humidity value, 1 temperature value, 2 PM value, 3
        /// PM unit, 4 humidity unit, 5 temperature unit. It is also passed to
        /// StartCheckResponeResult.
        /// </summary>
        private List<ButtonBase> listControl = new List<ButtonBase>();
        /// <summary>
        /// Index map of the centred row containers: 0 humidity, 1 temperature, 2 PM. UpdateStatus
        /// resizes each one to hold its value and unit labels.
        /// </summary>
        private List<FrameLayout> listFrameLayout = new List<FrameLayout>();
        NormalViewControl btnDeviceName;

        string CurrentText = string.Empty;

		public override void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
		{
			// Scrolling is enabled here. The stacked tiles and links extend down to about Y 1325
			// in design units.
			this.ScrollEnabled = true;

			// Throws InvalidCastException if the bound device is not a TemperatureSensor.
			aqSensor = (TemperatureSensor)device;
			//发送查询命令
			aqSensor.SendSwitchStatuComand();

			// Starts an empty list so the six Adds in DeviceDataUI land exactly at indexes 0 to 5.
			listControl = new List<ButtonBase>();

			InitAirQualitySensorControl(frameWhiteBack);
            // Must run after InitAirQualitySensorControl, because it indexes listControl and
            // listFrameLayout. It shows whatever values the sensor object holds until a report
            // calls it again.
            UpdateStatus();
		}
		/// <summary>
		/// 初始化空气质量传感器控件
		/// </summary>
		/// <param name="frameWhiteBack"></param>
		private void InitAirQualitySensorControl(FrameLayout frameWhiteBack)
        {
            //湿度、温度、PM2.5
            DeviceDataUI(frameWhiteBack);

            //灯光图片按键
            btnLight = new Button()
            {
                Width = Application.GetMinRealAverage(144),
                Height = Application.GetMinRealAverage(144),
                Y = Application.GetRealHeight(1026),
                Gravity = Gravity.CenterHorizontal,
                UnSelectedImagePath = "AirQualitySensor/light.png",
                SelectedImagePath = "AirQualitySensor/lightOn.png"
            };
            // Sizes use GetMinRealAverage so the round icon stays square on any screen ratio.
            frameWhiteBack.AddChidren(btnLight);



			//设置按钮界面
			btnSetLight = new NormalViewControl(269, 49, true);
			// Starts grey and disabled, which is the light-off look. The check below switches it
			// to orange only when OnOffStatus is 1.
			btnSetLight.Y = Application.GetRealHeight(1235);
			btnSetLight.TextID = R.MyInternationalizationString.SetAirQualitySensorLight;//设置
			btnSetLight.TextSize = 12f;
			btnSetLight.TextColor = ZigbeeColor.Current.XMGray3;
			btnSetLight.Enable = false;
			btnSetLight.TextAlignment = TextAlignment.Center;
			btnSetLight.Gravity = Gravity.CenterHorizontal;
			frameWhiteBack.AddChidren(btnSetLight);



			//设置按钮界面下划线
			btnSetLightLine = new NormalViewControl(175, true);
			btnSetLightLine.Y = Application.GetRealHeight(1275);
			btnSetLightLine.Height = 2;
			btnSetLightLine.BackgroundColor = ZigbeeColor.Current.XMGray3;
			btnSetLightLine.Gravity = Gravity.CenterHorizontal;
			frameWhiteBack.AddChidren(btnSetLightLine);



            //历史
            btnHistoryText = new NormalViewControl(303, 49, true);
            // Placed 50 design units below the settings underline, so moving that underline moves
            // the history link with it.
            btnHistoryText.Y = btnSetLightLine.Y + Application.GetRealHeight(50);
            btnHistoryText.TextID = R.MyInternationalizationString.CheckAirQualitySensorHistory;// 历史趋势
            btnHistoryText.TextSize = 12f;
            btnHistoryText.TextColor = ZigbeeColor.Current.XMOrange;
            btnHistoryText.TextAlignment = TextAlignment.Center;
            btnHistoryText.Gravity = Gravity.CenterHorizontal;
            frameWhiteBack.AddChidren(btnHistoryText);


            //历史趋势横线
            NormalViewControl btnHistoryLine = new NormalViewControl(209, true);
            btnHistoryLine.Height = 2;
            // Sits 41 units under the history text to act as its underline.
            btnHistoryLine.Y = btnHistoryText.Y + Application.GetRealHeight(41);
            btnHistoryLine.BackgroundColor = ZigbeeColor.Current.XMOrange;
            btnHistoryLine.Gravity = Gravity.CenterHorizontal;
            frameWhiteBack.AddChidren(btnHistoryLine);



            //当前开关状态
            if (((TemperatureSensor)device).OnOffStatus == 1)
            {
                // Same styling as RefreshSwitchStatu(true). No else branch is needed because the
                // controls were created with the off look.
                btnLight.IsSelected = true;
                btnSetLight.TextColor = ZigbeeColor.Current.XMOrange;
                btnSetLightLine.BackgroundColor = ZigbeeColor.Current.XMOrange;
                btnSetLight.Enable = true;
            }




            //灯光开关
            btnLight.MouseUpEventHandler += (sender, e) =>
            {
                // Example: the light shows off, so IsSelected is false and SetSwitchCommand(true)
                // sends SwitchControl(1). The icon turns on only if the device then reports
                // OnOffStatus 1.
                SetSwitchCommand(!btnLight.IsSelected);
            };







			//设置按键状态界面
			btnSetLight.MouseUpEventHandler += (sender, e) =>
			{
				// Adds the page to HomePage and increments PageIndex before calling Show, which
				// brings the LED settings page for this sensor forward.
				AirQualitySensorLedBindTime volSwitchSet = new AirQualitySensorLedBindTime(aqSensor);
				HomePage.Instance.AddChidren(volSwitchSet);
				HomePage.Instance.PageIndex++;

				volSwitchSet.Show();
			};

            //历史趋势
            btnHistoryText.MouseUpEventHandler += (sender, e) =>
            {
                // Opens the history form for the same device. AddForm receives the device as a
                // CommonDevice-typed field.
                DeviceTemperatureHistoryForm frm = new DeviceTemperatureHistoryForm();
                frm.AddForm(device);
            };
		}





        /// <summary>
        /// Builds each tile the same way: a background frame, a title label, and a centred
        /// FrameLayout holding a value label with its unit label placed at the value's Right edge.
        /// UpdateStatus later rewrites the value texts and widths.
        /// </summary>
        private void DeviceDataUI(FrameLayout frameWhiteBack)
        {
            //湿度背景
            FrameLayout flHumidity = new FrameLayout();
            flHumidity.X = Application.GetRealWidth(121);
            flHumidity.Y = Application.GetRealHeight(213);
            // Width and height use GetMinRealAverage while X and Y use the axis-specific scaling,
            // so tiles keep their shape while their positions follow the screen.
            flHumidity.Width = Application.GetMinRealAverage(311);
            flHumidity.Height = Application.GetMinRealAverage(351);
            flHumidity.BackgroundImagePath = "PM2.5Sensor/HumidityPic.png";
            frameWhiteBack.AddChidren(flHumidity);

            //湿度
            NormalViewControl btnHumidity = new NormalViewControl(338, 49, true);
            btnHumidity.Y = Application.GetRealHeight(45);
            btnHumidity.TextID = R.MyInternationalizationString.Humidity;
            btnHumidity.TextSize = 12f;
            btnHumidity.TextColor = ZigbeeColor.Current.XMWhite;
            btnHumidity.TextAlignment = TextAlignment.Center;
            flHumidity.AddChidren(btnHumidity);

            //湿度数值与单位
            FrameLayout flHuimidityText = new FrameLayout();
            flHuimidityText.Gravity = Gravity.CenterHorizontal;
            flHuimidityText.Y = Application.GetRealHeight(113);
            flHuimidityText.Height = Application.GetRealHeight(160);
            flHumidity.AddChidren(flHuimidityText);
            NormalViewControl btnHumidityText = new NormalViewControl(193, 160);
            btnHumidityText.Text = "20";
            btnHumidityText.TextSize = 30f;
            btnHumidityText.TextColor = ZigbeeColor.Current.XMWhite;
            btnHumidityText.TextAlignment = TextAlignment.BottomRight;
            flHuimidityText.AddChidren(btnHumidityText);
            NormalViewControl btnHumidityUnit = new NormalViewControl(50, 140);
            // This X is valid only for the construction width. UpdateStatus moves the unit again
            // once the value label is resized to its text.
            btnHumidityUnit.X = btnHumidityText.Right;
            btnHumidityUnit.Text = "%";
            btnHumidityUnit.TextSize = 14f;
            btnHumidityUnit.TextColor = ZigbeeColor.Current.XMWhite;
            btnHumidityUnit.TextAlignment = TextAlignment.BottomLeft;
            flHuimidityText.AddChidren(btnHumidityUnit);



            //温度背景
            FrameLayout flTemperature = new FrameLayout();
            flTemperature.X = Application.GetRealWidth(518);
            // Shares the humidity tile's Y so the two tiles form the first row. The PM tile below
            // is alone in the second row.
            flTemperature.Y = flHumidity.Y;
            flTemperature.Width = Application.GetMinRealAverage(321);
            flTemperature.Height = Application.GetMinRealAverage(351);
            flTemperature.BackgroundImagePath = "PM2.5Sensor/TemperaturePic.png";
            frameWhiteBack.AddChidren(flTemperature);

            //温度
            NormalViewControl btnTemperature = new NormalViewControl(338, 49, true);
            btnTemperature.Y = Application.GetRealHeight(45);
            btnTemperature.TextID = R.MyInternationalizationString.Temperature;
            btnTemperature.TextSize = 12f;
            btnTemperature.TextColor = ZigbeeColor.Current.XMWhite;
            btnTemperature.TextAlignment = TextAlignment.Center;
            flTemperature.AddChidren(btnTemperature);

            //温度数值与单位
            FrameLayout flTemperatureText = new FrameLayout();
            flTemperatureText.Gravity = Gravity.CenterHorizontal;
            flTemperatureText.Y = Application.GetRealHeight(113);
            flTemperatureText.Height = Application.GetRealHeight(160);
            flTemperature.AddChidren(flTemperatureText);
            NormalViewControl btnTemperatureText = new NormalViewControl(193, 160);
            btnTemperatureText.Text = "20";
            btnTemperatureText.TextSize = 30f;
            btnTemperatureText.TextColor = ZigbeeColor.Current.XMWhite;
            btnTemperatureText.TextAlignment = TextAlignment.BottomRight;
            flTemperatureText.AddChidren(btnTemperatureText);
            NormalViewControl btnTemperatureUnit = new NormalViewControl(50, 140);
            btnTemperatureUnit.X = btnTemperatureText.Right;
            btnTemperatureUnit.Text = "℃";
            btnTemperatureUnit.TextSize = 14f;
            btnTemperatureUnit.TextColor = ZigbeeColor.Current.XMWhite;
            btnTemperatureUnit.TextAlignment = TextAlignment.BottomLeft;
            flTemperatureText.AddChidren(btnTemperatureUnit);


            //空气质量背景
            FrameLayout flPM = new FrameLayout();
            flPM.X = Application.GetRealWidth(120);
            flPM.Y = Application.GetRealHeight(634);
            flPM.Width = Application.GetMinRealAverage(311);
            flPM.Height = Application.GetMinRealAverage(351);
            flPM.BackgroundImagePath = "PM2.5Sensor/PmPic.png";
            frameWhiteBack.AddChidren(flPM);

            //空气质量
            NormalViewControl btnPM = new NormalViewControl(338, 49, true);
            btnPM.Y = Application.GetRealHeight(45);
            btnPM.Text = "PM2.5";
            btnPM.TextSize = 12f;
            btnPM.TextColor = ZigbeeColor.Current.XMWhite;
            btnPM.TextAlignment = TextAlignment.Center;
            flPM.AddChidren(btnPM);

            //空气质量
            FrameLayout flPMText = new FrameLayout();
            flPMText.Y = Application.GetRealHeight(113);
            flPMText.Gravity = Gravity.CenterHorizontal;
            flPMText.Height = Application.GetRealHeight(160);
            flPM.AddChidren(flPMText);
            NormalViewControl btnPMText = new NormalViewControl(162, 160);
            btnPMText.Text = "155";
            btnPMText.TextSize = 30f;
            btnPMText.TextColor = ZigbeeColor.Current.XMWhite;
            btnPMText.TextAlignment = TextAlignment.BottomRight;
            flPMText.AddChidren(btnPMText);
            NormalViewControl btnPMUnit = new NormalViewControl(144, 148);
            btnPMUnit.X = btnPMText.Right;
            // The PM unit is wider than the others, and UpdateStatus is the only place that
            // resizes it to its text.
            btnPMUnit.Text = "μg/m³";
            btnPMUnit.TextSize = 14f;
            btnPMUnit.TextColor = ZigbeeColor.Current.XMWhite;
            btnPMUnit.TextAlignment = TextAlignment.BottomLeft;
            flPMText.AddChidren(btnPMUnit);


            // The insertion order defines the index map that UpdateStatus relies on. Reordering
            // these lines would put values and units in the wrong labels.
            listControl.Add(btnHumidityText);
            listControl.Add(btnTemperatureText);
            listControl.Add(btnPMText);
            listControl.Add(btnPMUnit);
            listControl.Add(btnHumidityUnit);
            listControl.Add(btnTemperatureUnit);


            // Order must stay humidity, temperature, PM to match the listFrameLayout indexes in
            // UpdateStatus.
            listFrameLayout.Add(flHuimidityText);
            listFrameLayout.Add(flTemperatureText);
            listFrameLayout.Add(flPMText);
        }


		/// <summary>
		/// Registers the response check on listControl first, then sends the command. On success it
		/// re-reads OnOffStatus on the main thread and shows what the device reports, not the
		/// requested isOpen. On failure nothing is refreshed, so the icon keeps its old state.
		/// </summary>
		private void SetSwitchCommand(bool isOpen) {
			StartCheckResponeResult(listControl, (result) =>
            {
                if (result)
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        bool nowIsOpen = ((TemperatureSensor)device).OnOffStatus == 1;
                        RefreshSwitchStatu(nowIsOpen);
                    });
            });

            if (isOpen)
            {
                // 1 switches the sensor's light on and 0 switches it off.
                aqSensor.SwitchControl(1);

            }
            else
            {
                aqSensor.SwitchControl(0);

            }
		}




        /// <summary>
        /// 刷新开关状态
        /// </summary>
        /// <param name="isOpen"></param>
        private void RefreshSwitchStatu(bool isOpen)
        {
           // Drives all three light-related controls from one flag so they cannot disagree.
           btnLight.IsSelected = isOpen;

			if (isOpen)
			{
				btnSetLight.TextColor = ZigbeeColor.Current.XMOrange;
				btnSetLightLine.BackgroundColor = ZigbeeColor.Current.XMOrange;
				btnSetLight.Enable = true;
			}
			else
			{
				btnSetLight.TextColor = ZigbeeColor.Current.XMGray3;
				btnSetLightLine.BackgroundColor = ZigbeeColor.Current.XMGray3;
				btnSetLight.Enable = false;
			}
        }



		/// <summary>
		/// 检查响应结果
		/// </summary>
		public override bool CheckResponeResultStatu(ReceiveComandDiv comandDiv, CommonDevice report)
		{
			//上报
			if (comandDiv == ReceiveComandDiv.A设备属性上报)
			{
				// Any on/off cluster report refreshes the light controls from OnOffStatus without
				// checking its attributes, and returns true.
				if (report.DeviceStatusReport.CluterID == 0x0006)
				{
					RenvetoThreadLogic.Current.RunMain(() =>
					{
						bool nowIsOpen = ((TemperatureSensor)device).OnOffStatus == 1;
                        RefreshSwitchStatu(nowIsOpen);
						
					});
					return true;

				}

				// The 0x0402, 0x040D, 0x0405 and 0x042A reports each trigger a full UpdateStatus
				// when attribute 0x0000 is present. Any other attribute in those clusters falls
				// through.
				if (report.DeviceStatusReport.CluterID == 0x0402)
				{
					var attributes = report.DeviceStatusReport.AttriBute;
					foreach (var item in attributes)
					{
						// The first attribute with id 0x0000 schedules the refresh and ends the
						// method. Remaining attributes in the report are not examined.
						if (item.AttributeId == 0x0000)
						{
						
							RenvetoThreadLogic.Current.RunMain(() =>
							{
								UpdateStatus();
		
							});
							return true;
						}
					}   
				}
                if (report.DeviceStatusReport.CluterID == 0x040D)
                {
                    var attributes = report.DeviceStatusReport.AttriBute;
                    foreach (var item in attributes)
                    {
                        if (item.AttributeId == 0x0000)
                        {

                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                UpdateStatus();

                            });
                            return true;
                        }
                    }
                }
                if (report.DeviceStatusReport.CluterID == 0x0405)
                {
                    var attributes = report.DeviceStatusReport.AttriBute;
                    foreach (var item in attributes)
                    {
                        if (item.AttributeId == 0x0000)
                        {

                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                UpdateStatus();

                            });
                            return true;
                        }
                    }
                }

                if (report.DeviceStatusReport.CluterID == 0x042A)
                {
                    var attributes = report.DeviceStatusReport.AttriBute;
                    foreach (var item in attributes)
                    {
                        if (item.AttributeId == 0x0000)
                        {

                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                UpdateStatus();

                            });
                            return true;
                        }
                    }
                }
			}

			// Reached for non-report commands, other clusters, and listed clusters whose report
			// lacks attribute 0x0000.
			return false;
		}






		/// <summary>
		/// Writes the three values, then sets each value label's width to its text. Each unit label
		/// is moved to the value's Right, and the row container is set to value plus unit width.
		/// Example: humidity going from 5 to 65 widens label 0, pushes unit 4 right, and widens
		/// container 0. Callers run it on the main thread.
		/// </summary>
		private void UpdateStatus()
		{
			//更新状态
            listControl[0].Text = aqSensor.currentHumidity.ToString();
            listControl[1].Text = aqSensor.currentTemperature.ToString();
            listControl[2].Text = aqSensor.currentPmData.ToString();
            // When QuailityType returns an empty string, the status line shows only the
            // air-quality label.
            string text = Language.StringByID(R.MyInternationalizationString.AirQuality) + QuailityType();
            SetStatuText(text);
            listControl[0].Width = listControl[0].GetRealWidthByText();
            listControl[4].X = listControl[0].Right;
            listControl[1].Width = listControl[1].GetRealWidthByText();
            listControl[5].X = listControl[1].Right;
            listControl[2].Width = listControl[2].GetRealWidthByText();
            listControl[3].X = listControl[2].Right;
            // Only the PM unit is measured. The humidity and temperature units keep their
            // construction width of 50 when the container widths are summed.
            listControl[3].Width = listControl[3].GetRealWidthByText();



            listFrameLayout[0].Width = listControl[0].Width + listControl[4].Width;
            listFrameLayout[1].Width = listControl[1].Width + listControl[5].Width;
            listFrameLayout[2].Width = listControl[2].Width + listControl[3].Width;

            // Gravity is assigned again after the widths change, because the earlier assignment
            // was made with the containers' construction widths.
            listFrameLayout[0].Gravity = Gravity.CenterHorizontal;
            listFrameLayout[1].Gravity = Gravity.CenterHorizontal;
            listFrameLayout[2].Gravity = Gravity.CenterHorizontal;
		}
		/// <summary>
		/// Maps the code from AirQuality to text: 1 excellent, 2 good, 3 polluted. Any other code
		/// gives an empty string.
		/// </summary>
		private string QuailityType()
		{
			int num = aqSensor.AirQuality(aqSensor);
			string text = string.Empty;
			if (num == 1)
			{
				text =  Language.StringByID(R.MyInternationalizationString.ExcellentAirQuality);
			}
			else if (num == 2)
			{
				text =  Language.StringByID(R.MyInternationalizationString.GoodAirQuality);
			}
			else if (num == 3)
			{
				text =  Language.StringByID(R.MyInternationalizationString.Pollution);
			}
			else
			{
				text = "";
			}

			return text;
		}

	}
}
