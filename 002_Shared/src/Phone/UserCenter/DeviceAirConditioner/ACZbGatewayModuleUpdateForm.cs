/*
 * Lists the firmware images available for an air conditioner's gateway module and upgrades the one
 * the user picks. ShowForm stores the device and its OTA record, whose hardware version and image
 * type id select the candidate images in GetAirConditioningModuleData. Each candidate becomes a
 * single-select row, and the row's position matches the image's index in the candidate list, which
 * GetSelectFirmware relies on. The upgrade button hands the selected image to DoDeviceUpdate on a
 * worker thread, and update events then drive the shared progress bar and close the form on
 * success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Shared.Common;
using ZigBee.Device;
namespace Shared.Phone.UserCenter.DeviceAirConditioner
{
	public class ACZbGatewayModuleUpdateForm : EditorCommonForm
	{
		/// <summary>
		/// GetAirConditioningModuleData reads HwVersion and ImgTypeId from this record, so ShowForm
		/// sets it before InitMiddleFrame runs.
		/// </summary>
		private OTADevice otaDevice;
		private CommonDevice deviceAc;
		/// <summary>
		/// Holds the selected row, or null, so that a new selection can clear the old one and at
		/// most one row stays selected.
		/// </summary>
		private NormalSelectControl oldSelectContr;

		public void ShowForm(CommonDevice i_deviceAc)
		{
			this.deviceAc = i_deviceAc;
			this.otaDevice=LocalDevice.Current.GetOTADevice(i_deviceAc.DeviceAddr,200);
			this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAirConditioningModule));
			InitMiddleFrame();
		}

		private void InitMiddleFrame()
		{
			this.ClearBodyFrame();
			FrameLayout spaceLayout=new FrameLayout();
			spaceLayout.Height=Application.GetRealHeight(3);
			spaceLayout.BackgroundColor=UserCenterColor.Current.White;
			bodyFrameLayout.AddChidren(spaceLayout);

			VerticalListControl listView = new VerticalListControl(29)
			{
				Y = spaceLayout.Bottom,
				Height = bodyFrameLayout.Height-spaceLayout.Height,
				BackgroundColor = UserCenterColor.Current.White,
			};

			this.bodyFrameLayout.AddChidren(listView);

			InitAirConditioningModuleList(listView);
		}

		private void InitAirConditioningModuleList(VerticalListControl listView)
		{
			List<FirmwareVersionInfo> listUpdate = GetAirConditioningModuleData();
			// With no candidate images, only the empty-state picture is shown; no rows or upgrade
			// button are created.
			if (listUpdate.Count == 0)
			{
				ShowNotDataImage(bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uNotHadAirConditioningUpdateModule), "Item/NoFunction.png", 683, 392);
				return;
			}


			RenvetoThreadLogic.Current.RunMainInThread(() =>
			{
				for (int i = 0; i < listUpdate.Count; i++)
				{
					// The index string becomes the row key, and only the last row has no bottom
					// line; with three images, rows 0 and 1 get a line and row 2 does not.
					AddModuleRow(listView, listUpdate[i], i.ToString(), i != listUpdate.Count - 1);
				}

				listView.AdjustRealHeightByBottomButton(Application.GetRealHeight(23), 0);

				BottomClickButton btnSubmit = new BottomClickButton(907)
				{
					TextID = R.MyInternationalizationString.uLevelUp,
				};

				this.bodyFrameLayout.AddChidren(btnSubmit);
				btnSubmit.ButtonClickEvent += (sender, e) =>
				{
					FirmwareVersionInfo selectInfo = this.GetSelectFirmware(listView, listUpdate);
					if (selectInfo == null)
					{
						return;
					}

					// The upgrade runs off the UI thread, and DoDeviceUpdate marshals its status
					// events back through RunMain.
					RenvetoThreadLogic.Current.RunThread(() =>
					{
						DoDeviceUpdate(selectInfo);
					});
				};
			});
		}

		private void AddModuleRow(VerticalListControl listView,FirmwareVersionInfo info, string mainkeys, bool addLine)
		{
			string txtName = GetAirConditioningModuleName(info);
			NormalSelectControl row = new NormalSelectControl(txtName, listView.rowSpace / 2);
			row.MainKeys = mainkeys;

			listView.AddChidren(row);
			row.InitControl("Device/AirConditionerEpoint.png");
			if(addLine)
			{
				row.AddBottomLine();
			}

			// Clicking the selected row deselects it. Clicking any other row selects that row and
			// deselects the one recorded in oldSelectContr.
			row.ButtonClickEvent += (sender, e) =>
			{
				if (row.IsSelected)
				{
					row.IsSelected = false;
					oldSelectContr = null;
				}
				else
				{
					row.IsSelected = true;
					if(oldSelectContr!=null)
					{
						oldSelectContr.IsSelected=false;
					}
					oldSelectContr=row;
				}
			};
		}

		/// <summary>
		/// Tests the image name for each brand substring in this order and uses the label of the
		/// first match; a name that matches none gets the generic module label.
		/// </summary>
		private string GetAirConditioningModuleName(FirmwareVersionInfo info)
		{
			string txtName=string.Empty;
			if(info.Name.Contains("IRACC_DAK"))
			{
				txtName=Language.StringByID(R.MyInternationalizationString.uDakAirConditioningModule);
			}
			else if(info.Name.Contains("IRACC_HIC"))
			{
				txtName=Language.StringByID(R.MyInternationalizationString.uHicAirConditioningModule);
			}
			else if(info.Name.Contains("IRACC_HITACHI"))
			{
				txtName=Language.StringByID(R.MyInternationalizationString.uHitachiAirConditioningModule);
			}
			else if(info.Name.Contains("IRACC_SAEC"))
			{
				txtName=Language.StringByID(R.MyInternationalizationString.uSaecAirConditioningModule);
			}
			else if(info.Name.Contains("IRACC_TOSHIBA"))
			{
				txtName=Language.StringByID(R.MyInternationalizationString.uToshibaAirConditioningModule);
			}
            else if (info.Name.Contains("IRACC_GREE"))
			{
                txtName = Language.StringByID(R.MyInternationalizationString.uGreeAirConditioningModule);
			}
            else if (info.Name.Contains("IRACC_MIDEA"))
			{
                txtName = Language.StringByID(R.MyInternationalizationString.uMideaAirConditioningModule);
			}			
			else
			{
				txtName=Language.StringByID(R.MyInternationalizationString.uAirConditioningUpdateModule);
			}

			return txtName;
		}

		private List<FirmwareVersionInfo> GetAirConditioningModuleData()
		{
			List<FirmwareVersionInfo> result = new List<FirmwareVersionInfo>();

			List<FirmwareVersionInfo> listSource = RenvetoFirmwareUpdateLogic.GetFirmwareVersionListInfo(FirmwareLevelType.A设备, otaDevice.HwVersion.ToString(),otaDevice.ImgTypeId.ToString());
			foreach (var info in listSource)
			{
				if(info.Name.EndsWith(".bin"))
				{
					result.Add(info);
				}
			}

			// Local files are scanned only in template mode 2 and only when the list above gave
			// nothing. A file qualifies when it ends in ".bin" and starts with "AC_", the hardware
			// version, an underscore and the image type id; hardware version 3 with image type 5
			// gives the prefix "AC_3_5".
			if (Config.Instance.Home.TemplateMode == 2 && result.Count == 0)
			{
				List<string> listFile = RenvetoFileLogic.Current.GetFileFromDirectory(DirNameResourse.FirmwareUpdateDirectory, true);
				string start = otaDevice.HwVersion.ToString() + "_" + otaDevice.ImgTypeId;
				foreach (var fileName in listFile)
				{
					if (fileName.StartsWith("AC_" + start) && fileName.EndsWith(".bin"))
					{
						var firObj = new FirmwareVersionInfo();
						firObj.Name = Path.Combine(DirNameResourse.FirmwareUpdateDirectory, fileName);
						firObj.ImagType = "-100";
						result.Add(firObj);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Row i maps to listInfo[i] because rows are added in list order and nothing else goes
		/// into listView. Returns the first selected row's image, or null when no row is selected.
		/// </summary>
		private FirmwareVersionInfo GetSelectFirmware(VerticalListControl listView, List<FirmwareVersionInfo> listInfo)
		{
			int childrenCount = listView.ChildrenCount;
			for (int i = 0; i < childrenCount; i++)
			{
				NormalSelectControl ctrInput = listView.GetChildren(i) as NormalSelectControl;
				if (ctrInput != null && ctrInput.IsSelected)
				{
					return listInfo[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Status codes are handled on the main thread. -1 shows the message and closes the
		/// progress bar, 0 updates the bar text, and 1 closes the bar, shows the message and then
		/// closes the form.
		/// </summary>
		private void DoDeviceUpdate(FirmwareVersionInfo updateInfo)
		{
			ProgressFormBar.Current.Start();
			var gatewayUpdate = new RenvetoACZbGatewayUpdateLogic(deviceAc, updateInfo);
			gatewayUpdate.UpdateStatuChangedEvent += (div, msg) =>
			{
				RenvetoThreadLogic.Current.RunMain(() =>
				{
					if (div == -1)
					{
						ShowMassage(ShowMsgType.Tip, msg);
						ProgressFormBar.Current.Close();
					}
					else if (div == 0)
					{
						ProgressFormBar.Current.SetMsg(msg);
					}
					else if (div == 1)
					{
						ProgressFormBar.Current.Close();
						ShowMassage(ShowMsgType.Tip, msg);
						RenvetoThreadLogic.Current.RunMain(() =>
						{
							CloseForm();
						});
					}
				});
			};

			gatewayUpdate.ProgressEvent += (value) =>
			{
				ProgressFormBar.Current.SetValue(value);
			};


			// Both handlers are attached before the update starts, so its first events are
			// received.
			gatewayUpdate.StartUpdateReady();

			// When the progress bar closes, this device's entry in
			// FirmwareUpdateResourse.dicUpdateList is disposed and removed only if it is finished;
			// an unfinished entry is left in place.
			ProgressFormBar.Current.CloseEvent += () =>
			{
				if (FirmwareUpdateResourse.dicUpdateList.ContainsKey(deviceAc.DeviceAddr))
				{
					if (FirmwareUpdateResourse.dicUpdateList[deviceAc.DeviceAddr].IsFinishUpdate)
					{
						FirmwareUpdateResourse.dicUpdateList[deviceAc.DeviceAddr].Dispose();
						FirmwareUpdateResourse.dicUpdateList.Remove(deviceAc.DeviceAddr);
					}
				}
			};
		}
	}
}
