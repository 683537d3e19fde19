/*
 * Builds the settings page for an air-conditioner indoor unit: name, type, area, a
 * temperature-mode entry and a left-right swing switch, plus a fixed-position menu when the device
 * supports it. Before the page is drawn, a background thread reads the device's swing-support
 * value. For a virtual home it comes from template data; otherwise a report listener is
 * registered, a read command is sent, and the result is polled for about three seconds. The value
 * is split into a prefix of bits and a last bit holding the swing state, and the switch later
 * writes back the prefix plus the toggled bit. Template homes can view the page but cannot rename,
 * toggle swing or save.
 */
using System;
using System.Collections.Generic;
using ZigBee.Device;
using Shared.Common;
using StringId = Shared.R.MyInternationalizationString;


//室内机管理页面
namespace Shared.Phone.UserCenter.DeviceAirConditioner
{
	public class IndoorUnitSettionForm : EditorCommonForm
	{
		/// <summary>
		/// Row list created by InformationEditorControl; every setting row is added to it.
		/// </summary>
		private FrameListControl listview;
		private AC deviceAc;
		/// <summary>
		/// Last bit of the swing-support value, where 1 shows the switch on; it is toggled locally
		/// after a successful write.
		/// </summary>
		private int swingMode;
		/// <summary>
		/// All bits but the last, as a binary string; it stays null until a read succeeds, and the
		/// polling loop uses that as its done signal.
		/// </summary>
		private string fixValue;

		public void ShowForm(AC i_deviceAc)
		{
			deviceAc = i_deviceAc;
			SetTitleText(Language.StringByID(StringId.uIndoorUnitSettion));


			//右上角菜单选项
			InitTopRightMenu();

			// The read runs off the UI thread behind a progress bar; on failure the bar offers a
			// reload and the page body is not built.
			RenvetoThreadLogic.Current.RunThread(() =>
			{
				ShowProgressBar("");

				bool success = ReadAirConditionerSwingModeSupport();
				if (!success)
				{
					CloseProgressBar(ShowReLoadMode.YES);
					return;
				}

				CloseProgressBar(ShowReLoadMode.NO);

				RenvetoThreadLogic.Current.RunMain(() =>
				{
					InitMiddleFrame();

				}, ShowErrorMode.YES);

			}, ShowErrorMode.YES);
		}

		//（关键命令）读取扫风
		private bool ReadAirConditionerSwingModeSupport()
		{
			if (Config.Instance.Home.IsVirtually)
			{
				int acSwingModeSupport = Phone.TemplateData.TemplateDeviceDataLogic.Current.GetAcSwingModeSupport(deviceAc);
				// Example: 243 becomes "0000000011110011"; the first 15 characters go to fixValue
				// and the last "1" becomes swingMode 1.
				string strSwingModeSupport = Convert.ToString(acSwingModeSupport, 2).PadLeft(16, '0'); //11110011
				fixValue = strSwingModeSupport.Substring(0, strSwingModeSupport.Length - 1); //1111001
				swingMode = Convert.ToInt32(strSwingModeSupport.Substring(fixValue.Length)); //1


				return true;
			}


			// The listener is registered before the read command so a fast reply is not missed. It
			// keeps only reports from this device's main keys and the one cluster.
			var deviceMainKeys = LocalDevice.Current.GetDeviceMainKeys(deviceAc);
			RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("ReadAirConditionerModeSupport", ReceiveComandDiv.A设备属性上报, (report) =>
			{
				string repMainKeys = LocalDevice.Current.GetDeviceMainKeys(report);
				if (repMainKeys != deviceMainKeys || report.DeviceStatusReport.CluterID != 0x0202) return; // 只接受这一个设备 而且是这一个簇

				for (int j = 0; j < report.DeviceStatusReport.AttriBute.Count; j++)
				{
					ZigBee.Device.CommonDevice.AttributeDataObj aot = report.DeviceStatusReport.AttriBute[j];

					switch (aot.AttributeId)
					{
						case 0x1001: //查询温控器是否支持扫风
							// The listener is removed on the first matching attribute, so later
							// reports do not overwrite the stored bits.
							RenvetoGatewayReceiveLogic.Current.RemoveEvent("ReadAirConditionerModeSupport");

							string strSwingModeSupport = Convert.ToString(aot.AttriButeData, 2).PadLeft(16, '0'); //11110011

							fixValue = strSwingModeSupport.Substring(0, strSwingModeSupport.Length - 1); //1111001

							swingMode = Convert.ToInt32(strSwingModeSupport.Substring(fixValue.Length)); //1
							break;
					}
				}
			});


			deviceAc.ReadUseSwingFunctionStatu();

			// Up to 31 checks 100 ms apart, about 3.1 seconds in all, stopping as soon as the
			// listener has set fixValue.
			for (int i = 0; i <= 30; i++)
			{
				if (fixValue != null)
					break;

				System.Threading.Thread.Sleep(100);
			}

			// On timeout a tip is shown with the gateway time-out text appended, and ShowForm
			// closes the bar in reload mode.
			if (fixValue == null)
			{
				string tip = Language.StringByID(StringId.uGetAirConditionerSwingFunctionFail);
				tip = UserCenterLogic.CombineGatewayTimeOutMsg(tip);
				ShowMassage(ShowMsgType.Tip, tip);
				return false;
			}

			return true;
		}

		private FrameCaptionInputControl btnNote;
		private MostRightIconControl btnSwingSwitch;

		private void InitMiddleFrame()
		{
			// Clears the body before building, so calling this again does not stack controls.
			ClearBodyFrame();

			VerticalFrameControl frameLayout = new VerticalFrameControl();
			frameLayout.Height = bodyFrameLayout.Height;
			bodyFrameLayout.AddChidren(frameLayout);

			//滚动列表
			InformationEditorControl touControl = new InformationEditorControl();
			listview = touControl.InitControl(frameLayout.frameTable, Language.StringByID(StringId.uInfoEditor), 1368);



			//添加设备标题
			DeviceInfoIconControl deviceInofCell = new DeviceInfoIconControl();
			deviceInofCell.Y = GetRealHeight(92);
			deviceInofCell.Gravity = Gravity.CenterHorizontal;
			frameLayout.frameTable.AddChidren(deviceInofCell);
			deviceInofCell.InitControl(deviceAc);



			//名称
			string Oneleftstring_Cell = Language.StringByID(StringId.uDeviceNote);
			string Onerightstiring_Cell = LocalDevice.Current.GetDeviceEpointName(deviceAc);

			btnNote = new FrameCaptionInputControl(Oneleftstring_Cell, Onerightstiring_Cell, listview.rowSpace / 2);
			// Caps the name at 48 bytes.
			btnNote.txtInput.MaxByte = 48;
			listview.AddChidren(btnNote);
			btnNote.InitControl();
			btnNote.AddBottomLine();
			btnNote.txtInput.FinishInputEvent += () =>
			{
				string deviceEpointName = LocalDevice.Current.GetDeviceEpointName(deviceAc);
				// Blank input falls back to the current name, so no empty name is saved.
				if (btnNote.Text.Trim() == string.Empty)
				{
					btnNote.Text = deviceEpointName;
				}
				if (deviceEpointName != btnNote.Text)
				{
					// In template homes the typed text stays, but nothing is renamed.
					if (Config.Instance.Home.IsShowTemplate)
						return;

					//重命名
					bool reslut = LocalDevice.Current.ReName(deviceAc, btnNote.Text, ShowErrorMode.YES);
					if (!reslut)
						return;

					string strSucess = Language.StringByID(StringId.修改成功);
					ShowMassage(ShowMsgType.Tip, strSucess);
				}
			};



			//室内机类型
			string oneleftstring_Cell = Language.StringByID(StringId.uDeviceType);
			string onerightstiring_Cell = LocalDevice.Current.GetDeviceObjectText(new List<CommonDevice>() { deviceAc }, true);

			FrameCaptionViewControl DeviceType = new FrameCaptionViewControl(oneleftstring_Cell, onerightstiring_Cell, listview.rowSpace / 2);
			DeviceType.UseClickStatu = false;
			listview.AddChidren(DeviceType);
			DeviceType.InitControl();
			DeviceType.AddBottomLine();



			//选择区域，点击进入选择区域列表
			BelongAreaControl selectRoomControl = new BelongAreaControl(listview.rowSpace / 2);
			listview.AddChidren(selectRoomControl);
			selectRoomControl.InitControl(Language.StringByID(StringId.uBelongArea), deviceAc);
			selectRoomControl.AddBottomLine();
			selectRoomControl.SelectRoomEvent += (roomKeys) =>
			{
				//修改区域
				RenvetoRoomLogic.Current.ChangedRoom(deviceAc, roomKeys);
			};



			//固定温度调节方式
			FrameRowControl rowTemperMode = new FrameRowControl(listview.rowSpace / 2);
			listview.AddChidren(rowTemperMode);
			rowTemperMode.AddLeftCaption(Language.StringByID(StringId.uAirConditionerMode), 600);
			rowTemperMode.AddRightArrow();
			rowTemperMode.AddBottomLine();
			rowTemperMode.ButtonClickEvent += delegate
			{
				//选择温度调节方式
				AirConditionerModeForm settingForm = new AirConditionerModeForm();
				settingForm.AddForm(deviceAc);
			};



			//左右摆风
			FrameRowControl rowScanMode = new FrameRowControl(listview.rowSpace / 2);
			rowScanMode.UseClickStatu = false;
			listview.AddChidren(rowScanMode);
			rowScanMode.AddLeftCaption(Language.StringByID(StringId.uAirConditionerSwing), 400);

			rowScanMode.AddBottomLine();
			btnSwingSwitch = rowScanMode.AddMostRightSwitchIcon();
			// Any swingMode other than 1 leaves the switch off.
			if (swingMode == 1)
			{
				btnSwingSwitch.IsSelected = true;
			}
			btnSwingSwitch.ButtonClickEvent += delegate
			{
				// Blocks repeated taps until the write returns.
				btnSwingSwitch.CanClick = false;
				string fixNum = btnSwingSwitch.IsSelected ? "0" : "1";
				// Example: with fixValue "000000001111001" and the switch on, fixNum "0" gives
				// "0000000011110010" = 242; with the switch off, "1" gives 243.
				var sendData = Convert.ToInt32(fixValue + fixNum, 2);

				RenvetoThreadLogic.Current.RunThread(() =>
				{
					var ret = RenvetoDeviceAirConditionerLogic.Current.SetUseAcSwingFunctionStatu(deviceAc, sendData);
					// The switch, swingMode and the device's stored flag change only after the
					// device accepts the write; a failed write leaves them as they were.
					if (ret)
					{
						RenvetoThreadLogic.Current.RunMain(() =>
						{
							btnSwingSwitch.IsSelected = !btnSwingSwitch.IsSelected;
							swingMode = swingMode == 1 ? 0 : 1;
							deviceAc.UseSwingFunction = btnSwingSwitch.IsSelected;
							deviceAc.ReSave();
						}, ShowErrorMode.YES);
					}

					// Re-enabled whether or not the write succeeded.
					btnSwingSwitch.CanClick = true;

				}, ShowErrorMode.YES);
			};

			touControl.FinishInitControl(true, false);
			touControl = null;



			//点击确定
			BottomClickButton continueBtn = new BottomClickButton(907);
			continueBtn.TextID = StringId.uSave;
			bodyFrameLayout.AddChidren(continueBtn);
			// Save compares the typed name again and renames if it differs, covering text not yet
			// handled by FinishInputEvent; a failed rename keeps the form open.
			continueBtn.ButtonClickEvent += delegate
			{
				string deviceEpointName = LocalDevice.Current.GetDeviceEpointName(deviceAc);
				if (deviceEpointName != btnNote.Text)
				{
					//重命名
					bool reslut = LocalDevice.Current.ReName(deviceAc, btnNote.Text, ShowErrorMode.YES);
					if (!reslut)
						return;
				}

				CloseForm();
			};

			// Template homes see the page but can neither save nor toggle swing.
			if (Config.Instance.Home.IsShowTemplate)
			{
				continueBtn.CanClick = false;
				btnSwingSwitch.CanClick = false;
			}
		}



		/// <summary>
		/// The More button is added only for devices that support fixed position.
		/// </summary>
		private void InitTopRightMenu()
		{
			bool isCanFixedPosition = LocalDevice.Current.DeviceIsCanFixedPosition(deviceAc);
			if (!isCanFixedPosition)
			{
				return;
			}

			MostRightIconControl btn = new MostRightIconControl(69, 69);
			btn.UnSelectedImagePath = "Item/More.png";
			topFrameLayout.AddChidren(btn);
			btn.InitControl();
			btn.ButtonClickEvent += delegate ( object sender, MouseEventArgs e )
			{
				ShowTopRightMenu();
			};
		}



		private void ShowTopRightMenu()
		{
			//右上角菜单
			TopRightMenuControl menu = new TopRightMenuControl(1, 1);

			//固定位置
			string fenceString = Language.StringByID(StringId.uFixedPosition);
			// The single menu row sends the fixed-position command for this unit.
			menu.AddRowMenu(fenceString, "Item/FixedPosition.png", "Item/FixedPositionSelected.png", () =>
			{
				//固定位置
				LocalDevice.Current.SetFixedPositionCommand(deviceAc, false);
			}, true);
		}
	}
}
