/*
 * Lets the user choose which of five operating modes an air conditioner offers, then writes the
 * choice back to the device. ReadAirConditionerModeSupport gets the mode-support mask, either from
 * template data or from a report requested by ReadModeSupport. It splits the mask's binary string
 * into fixValue (the leading bits) and reportValue (the last five bits). InitMiddleFrame waits for
 * reportValue and builds one tickable row per mode bit; the rows edit reportValue, and Save sends
 * fixValue plus reportValue as one number.
 */
using System;
using Shared.Common;
using Shared.Phone.TemplateData;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DeviceAirConditioner
{
	public class AirConditionerModeForm : EditorCommonForm
	{
		private AC deviceAc;
		/// <summary>
		/// Five '0' or '1' characters, one per mode: index 0 cool, 1 heat, 2 fan only, 3 dry, 4
		/// auto, matching the div passed to each row. It stays null until the mask is read.
		/// </summary>
		private string reportValue;
		private string oldReportValue;
		private string fixValue;

		public void ShowForm(AC i_deviceAc)
		{
			this.deviceAc = i_deviceAc;
			this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAirConditionerMode));
			ReadAirConditionerModeSupport();
			InitMiddleFrame();
		}

		private void InitMiddleFrame()
		{
			ClearBodyFrame();

			VerticalListControl listView = new VerticalListControl(29)
			{
				Y = Application.GetRealHeight(-6),
				BackgroundColor = UserCenterColor.Current.White,
				Height = bodyFrameLayout.Height + Application.GetRealHeight(6),
			};

			this.bodyFrameLayout.AddChidren(listView);

			RenvetoThreadLogic.Current.RunThread(() =>
			{
				this.ShowProgressBar("");

				// Polls up to 31 times at 100 ms, about 3.1 seconds, for the report handler to set
				// reportValue.
				for (int n = 0; reportValue == null && n <= 30; n++)
				{
					System.Threading.Thread.Sleep(100);
				}

				if (reportValue == null)
				{
					string txtMsg = Language.StringByID(R.MyInternationalizationString.uGetAcModeFail);
					txtMsg = UserCenterLogic.CombineGatewayTimeOutMsg(txtMsg, null, "回复超时");
					ShowMassage(ShowMsgType.Tip, txtMsg);
					CloseProgressBar(ShowReLoadMode.YES);
					return;
				}
				else
				{
					CloseProgressBar();
					RenvetoThreadLogic.Current.RunMain(() =>
					{
						AddAirConditionerModeRow(listView, "AC/Mode_Cool2.png", Language.StringByID(R.MyInternationalizationString.uMode_Cool), 0);
						AddAirConditionerModeRow(listView, "AC/Mode_Heat2.png", Language.StringByID(R.MyInternationalizationString.uMode_Heat), 1);
						AddAirConditionerModeRow(listView, "AC/Mode_AutoSelected.png", Language.StringByID(R.MyInternationalizationString.uMode_Auto), 4);
						AddAirConditionerModeRow(listView, "AC/Mode_Fan2.png", Language.StringByID(R.MyInternationalizationString.uMode_FanOnly), 2);
						AddAirConditionerModeRow(listView, "AC/Mode_Dry2.png", Language.StringByID(R.MyInternationalizationString.uMode_Dry), 3);

						listView.AdjustRealHeight(Application.GetRealHeight(23), true);

						BottomClickButton btnSubmit = new BottomClickButton(907)
						{
							TextID = R.MyInternationalizationString.uSave,
						};

						this.bodyFrameLayout.AddChidren(btnSubmit);
						btnSubmit.ButtonClickEvent += (sender, e) =>
						{
							if (oldReportValue == reportValue)
							{
								CloseForm();
								return;
							}

							// Rebuilds the full mask from the kept leading bits. A read mask of 31
							// gives fixValue "00000000000" and reportValue "11111"; unticking heat
							// (index 1) gives "10111", so 23 is sent.
							int sendValue = Convert.ToInt32(fixValue + reportValue, 2);
							bool succeed = RenvetoDeviceAirConditionerLogic.Current.SetAcModeSupport(deviceAc, sendValue);
							// If sending fails, the form stays open and listSupportMode is
							// unchanged.
							if (succeed)
							{
								for (int i = 0; i < reportValue.Length; i++)
								{
									deviceAc.listSupportMode[i] = Convert.ToInt32(reportValue[i].ToString());
								}

								deviceAc.ReSave();
								CloseForm();
							}
						};

						if (Config.Instance.Home.IsShowTemplate)
						{
							btnSubmit.CanClick = false;
						}
					});
				}
			});
		}

		private void AddAirConditionerModeRow(VerticalListControl listView, string imagePath, string textValue, int div)
		{
			FrameRowControl btnRow = new FrameRowControl(listView.rowSpace / 2);
			listView.AddChidren(btnRow);

			IconViewControl btnRowIcon = btnRow.AddLeftIcon(81);
			btnRowIcon.UnSelectedImagePath = imagePath;

			NormalViewControl btnRowValue = btnRow.AddLeftCaption(textValue, 400);
			btnRowValue.TextSize = 15;

			// Dry (div 3) is the last row added, so it gets no bottom line.
			if (div != 3)
			{
				btnRow.AddBottomLine();
			}

			MostRightIconControl btnSelect = btnRow.AddMostRightEmptyIcon(58, 58);
			if (reportValue[div] == '0')
			{
				btnSelect.Visible = false;
			}
			btnSelect.UnSelectedImagePath = "Item/ItemSelected.png";
			// Each click flips the tick and writes '1' or '0' at position div of reportValue.
			btnRow.ButtonClickEvent += (sender, e) =>
			{
				btnSelect.Visible = !btnSelect.Visible;
				if (btnSelect.Visible)
				{
					reportValue = reportValue.Substring(0, div) + "1" + reportValue.Substring(div + 1);
				}
				else
				{
					reportValue = reportValue.Substring(0, div) + "0" + reportValue.Substring(div + 1);
				}
			};

			if (Config.Instance.Home.IsShowTemplate)
			{
				btnRow.CanClick = false;
			}
		}

		private void ReadAirConditionerModeSupport()
		{
			if (Config.Instance.Home.IsVirtually || Config.Instance.Home.IsShowTemplate)
			{
				int outputMask = TemplateDeviceDataLogic.Current.GetAcModeSupport(deviceAc);
				// PadLeft makes the string at least 16 characters long, and the last five are
				// taken as the mode bits whatever the length.
				string outputTempString = Convert.ToString(outputMask, 2).PadLeft(16, '0');
				fixValue = outputTempString.Substring(0, outputTempString.Length - 5);
				reportValue = outputTempString.Substring(fixValue.Length);
				oldReportValue = reportValue;
				return;
			}

			string mainkeys = LocalDevice.Current.GetDeviceMainKeys(deviceAc);

			// Registered before ReadModeSupport is sent so the reply is not missed; reports for
			// other devices or clusters are ignored.
			RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("ReadAirConditionerModeSupport", ReceiveComandDiv.A设备属性上报, (CommonDevice report) =>
			{
				string reportMainkeys = LocalDevice.Current.GetDeviceMainKeys(report);
				if (reportMainkeys != mainkeys || report.DeviceStatusReport.CluterID != 513)
				{
					return;
				}

				for (int i = 0; i < report.DeviceStatusReport.AttriBute.Count; i++)
				{
					var attObj = report.DeviceStatusReport.AttriBute[i];
					if (attObj.AttributeId == 4099)
					{
						// Once attribute 4099 arrives, the handler unregisters itself, so the
						// values come from that one report.
						RenvetoGatewayReceiveLogic.Current.RemoveEvent("ReadAirConditionerModeSupport");

						string outputTempString = Convert.ToString(attObj.AttriButeData, 2).PadLeft(16, '0');
						fixValue = outputTempString.Substring(0, outputTempString.Length - 5);
						reportValue = outputTempString.Substring(fixValue.Length);
						oldReportValue = reportValue;
					}
				}
			});

			deviceAc.ReadModeSupport();
		}

		/// <summary>
		/// Removes the report handler, which is still registered if the form closes before a reply
		/// arrives.
		/// </summary>
		public override void CloseFormBefore()
		{
			RenvetoGatewayReceiveLogic.Current.RemoveEvent("ReadAirConditionerModeSupport");
			base.CloseFormBefore();
		}

	}
}
