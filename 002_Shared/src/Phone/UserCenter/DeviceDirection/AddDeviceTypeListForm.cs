/*
 * Builds a scrolling menu of device types in which each row, when tapped, opens that device's
 * instruction screen by its full class name. ShowForm draws the rows first and then looks up the
 * selected gateway into zbGateway. The click handlers read that field only later, once a tap
 * happens. Each tap disables its row and runs CheckGateway on a worker thread. It then goes back
 * to the main thread to re-enable the row and either show the returned message or open the target
 * screen. The third-party row follows the same path but opens the device search screen instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZigBee.Device;
using Shared.Common;

namespace Shared.Phone.UserCenter.DeviceDirection
{


	/// <summary>
	///模块列表
	/// </summary>
	public class AddDeviceTypeListForm:EditorCommonForm
	{
		/// <summary>
		/// Holds every menu row; it must exist before AddMenuRow is called, because each row is
		/// added to it and sized from its rowSpace.
		/// </summary>
		VerticalListControl listView;

		/// <summary>
		/// Gateway chosen by GatewayResourse.AppOldSelectGatewayId; CheckGateway reads it from a
		/// worker thread each time a row is tapped.
		/// </summary>
		ZbGateway zbGateway;
		/// <summary>
		/// Entry point: sets the title, builds the list, then resolves the gateway used by the tap
		/// checks.
		/// </summary>
		public void ShowForm()
		{
			SetTitleText(Language.StringByID(R.MyInternationalizationString.uDeviceType));
			InitMiddleFrame();

			// Assigned after the rows are built; this works because the handlers that use it run
			// only on a tap, after ShowForm has returned.
			zbGateway = RenvetoGatewayLogic.Current.GetLocalGateway(GatewayResourse.AppOldSelectGatewayId);
		}
		private void InitMiddleFrame()
		{
			// Removes any earlier children, so building the body again does not stack a second
			// list.
			ClearBodyFrame();
			// White strip 3 units tall above the list; the list starts at its Bottom, and its
			// height subtracts the same 3 so the two together fill the body.
			FrameLayout aa = new FrameLayout ();
			aa.Height = Application.GetRealHeight (3);
			aa.BackgroundColor = UserCenterColor.Current.White;
			bodyFrameLayout.AddChidren (aa);

			listView = new VerticalListControl (29);
			listView.Y = aa.Bottom;
			listView.BackgroundColor = UserCenterColor.Current.White;
			listView.Height = bodyFrameLayout.Height - Application.GetRealHeight (3);
			bodyFrameLayout.AddChidren (listView);

			
			// Each call adds one row from a caption, an icon path and a class-name suffix, so rows
			// appear in call order. The suffix must exactly match a class in this namespace,
			// because AddMenuRow prefixes the namespace to it.
			string objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName1);
			string unSelectPic= "Device/ButtonPanelTwo.png";
			AddMenuRow (objectText,unSelectPic,"PanelTwoButtonDirectionForm");


			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName2);
			unSelectPic= "Device/ButtonPanelThree.png";
			AddMenuRow (objectText,unSelectPic,"PanelThreeButtonDirectionForm");

			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName3);
			unSelectPic= "Device/ButtonPanelFour.png";
			AddMenuRow (objectText,unSelectPic,"PanelFourButtonDirectionForm");
			

	
			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName4);
			unSelectPic= "Device/ButtonPanelFangyueTwo.png";
			AddMenuRow (objectText,unSelectPic,"PanelFangyueTwoButtonDirectionForm");

		
			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName5);
			unSelectPic= "Device/ButtonPanelFangyueFour.png";
			AddMenuRow (objectText,unSelectPic,"PanelFangyueFourButtonDirectionForm");
		

	
			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName6);
			unSelectPic= "Device/ButtonPanelFangyueEight.png";
			AddMenuRow (objectText,unSelectPic,"PanelFangyueEightButtonDirectionForm");

			
			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName7);
			// The same icon is also used by the three-load relay row further down.
			unSelectPic= "Device/RelayThreeLoad.png";
			AddMenuRow (objectText,unSelectPic,"PanelFangyueFreshAirModulDirectionForm");

	
			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName8);
			unSelectPic= "Device/ButtonPanelFangyueFreshAir.png";
			AddMenuRow (objectText,unSelectPic,"PanelFangyueFreshAirDirectionForm");
			

			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName28);
			unSelectPic= "Device/ButtonPanelSimpleMultifunction.png";
			AddMenuRow (objectText,unSelectPic,"PanelSimpleMultifunctionDirectionForm");
			

			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName29);
			unSelectPic= "Device/ButtonPanelSimpleEnvironment.png";
			AddMenuRow (objectText,unSelectPic,"PanelSimpleEnvironmentDirectionForm");

			
			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName9);
			unSelectPic= "Device/ButtonPanelFangyueEnvironment.png";
			AddMenuRow (objectText,unSelectPic,"PanelFangyueEnvironmentDirectionForm");

			
			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName10);
			unSelectPic= "Device/ButtonPanelCurtain.png";
			AddMenuRow (objectText,unSelectPic,"PanelCurtainDirectionForm");
			

			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName11);
			unSelectPic= "Device/RelayThreeLoad.png";
			AddMenuRow (objectText,unSelectPic,"RelayThreeLoadDirectionForm");


			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName12);
			unSelectPic= "Device/DimmableLightOneLoad.png";
			AddMenuRow (objectText,unSelectPic,"DimmableLightOneLoadDirectionForm");

	
			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName13);
			unSelectPic= "Device/CurtainAutoOpen.png";
			AddMenuRow (objectText,unSelectPic,"CurtainAutoOpenDirectionForm");

		
			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName14);
			unSelectPic= "Device/CurtainSiphonate.png";
			AddMenuRow (objectText,unSelectPic,"CurtainSiphonateDirectionForm");



			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName15);
			unSelectPic= "Device/AirConditionerZbGateway.png";
			AddMenuRow (objectText,unSelectPic,"AirConditionerZbGatewayDirectionForm");


			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName16);
			unSelectPic= "Device/IntelligentLocksH06C.png";
			AddMenuRow (objectText,unSelectPic,"IntelligentLocksH06cDirectionForm");

			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName31);
			unSelectPic= "Device/Airer.png";
			AddMenuRow (objectText,unSelectPic,"AirerDirectionForm");


			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName32);
			unSelectPic= "Device/AirQualitySensor.png";
			AddMenuRow (objectText,unSelectPic,"AirQualitySensorDirectionForm");

			
			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName17);
			unSelectPic= "Device/SensorPir.png";
			AddMenuRow (objectText,unSelectPic,"SensorPirDirectionForm");



			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName18);
			unSelectPic= "Device/SensorInfrared.png";
			AddMenuRow (objectText,unSelectPic,"SensorInfraredDirectionForm");



			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName19);
			unSelectPic= "Device/SensorCarbonMonoxide.png";
			AddMenuRow (objectText,unSelectPic,"SensorCarbonMonoxideDirectionForm");

			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName26);
			// Reuses the carbon monoxide icon for the ceiling gas sensor row.
			unSelectPic= "Device/SensorCarbonMonoxide.png";
			AddMenuRow (objectText,unSelectPic,"SensorCeilingGasDirectionForm");


			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName20);
			unSelectPic= "Device/SensorFire.png";
			AddMenuRow (objectText,unSelectPic,"SensorFireDirectionForm");


			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName21);
			unSelectPic= "Device/SensorWater.png";
			AddMenuRow (objectText,unSelectPic,"SensorWaterDirectionForm");



			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName22);
			unSelectPic= "Device/SensorDoorWindow.png";
			AddMenuRow (objectText,unSelectPic,"SensorDoorWindowDirectionForm");


			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName23);
			unSelectPic= "Device/SensorTemperatureHumidity.png";
			// This suffix has no "Direction" in it; it is used as written to build the class name.
			AddMenuRow (objectText,unSelectPic,"SensorTemperatureHumidityForm");


			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName30);
			unSelectPic= "Device/SensorSphericalMotion.png";
			AddMenuRow (objectText,unSelectPic,"SensorSphericalMotionDirectionForm");

			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName27);
			unSelectPic= "Device/SensorPMTwoPointFive.png";
			AddMenuRow (objectText,unSelectPic,"SensorPMTwoPointFiveForm");


			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName24);
			unSelectPic= "Device/RepeaterZigbee.png";
			AddMenuRow (objectText,unSelectPic,"RepeaterZigbeeDirectionForm");


			objectText=Language.StringByID(R.MyInternationalizationString.uDeviceDirectionName25);
			unSelectPic= "Device/AirSwitchCloudContr.png";
			AddMenuRow (objectText,unSelectPic,"AirSwitchCloudContrDirectionForm");



			


			// Passes an empty form name and addLine false, so AddMenuRow attaches no handler and
			// draws no bottom line; the handler is attached below instead.
			objectText=Language.StringByID(R.MyInternationalizationString.uThirdPartyDevice);
			unSelectPic= "Device/ThirdPartyDevice.png";
			FrameRowControl rowThrid=AddMenuRow (objectText,unSelectPic,string.Empty,false);
			rowThrid.ButtonClickEvent += (sender, e) => {
				// Disabled while the check runs, so repeated taps cannot start several checks or
				// open several screens.
				rowThrid.CanClick=false;
				RenvetoThreadLogic.Current.RunThread(()=>
				                                 {
				                                 	// The check can query the gateway, so it runs off
				                                 	// the main thread; null means the user may go on.
				                                 	string errorMsg=CheckGateway();
				                                 	
				                                 	RenvetoThreadLogic.Current.RunMain(()=>
				                                 	                               {
				                                 	                               	// Re-enabled on the main thread whether the check
				                                 	                               	// passed or failed.
				                                 	                               	rowThrid.CanClick=true;
				                                 	                               	
				                                 	                               	if(errorMsg!=null)
				                                 	                               	{
				                                 	                               		ShowMassage(ShowMsgType.Tip, errorMsg);
				                                 	                               		return;
				                                 	                               	}
				                                 	                               	
				                                 	                               	
				                                 	                               	Shared.Phone.UserCenter.Device.DeviceSearchForm form=new Shared.Phone.UserCenter.Device.DeviceSearchForm();
				                                 	                               	// Opens the device search screen rather than an
				                                 	                               	// instruction form.
				                                 	                               	form.AddForm(string.Empty);
				                                 	                               });
				} );
			};


			// Called once, after the last row has been added.
			listView.AdjustRealHeight (Application.GetRealHeight (23), true);
		}


		/// <summary>
		/// Returns a localized tip when the selected gateway is a mini gateway that already holds
		/// 16 or more distinct device addresses, and null otherwise. Any other gateway returns null
		/// without a query. It runs on a worker thread and shows a progress bar while it works.
		/// </summary>
		string CheckGateway()
		{
			if(RenvetoGatewayLogic.Current.IsMiniGateway(zbGateway))
			{
				// The progress bar is closed before the count is compared, so it closes on both
				// outcomes.
				ShowProgressBar();
				int resultCount=0;
				// Asks the gateway for its device list; whenever resultCount is not 1, the locally
				// stored devices for the same gateway id are used instead.
				List<CommonDevice> list=LocalDevice.Current.GetDeviceListFromGateway(zbGateway.GwId,ref resultCount, true, ShowErrorMode.NO);
				if (resultCount != 1) {
					list = LocalDevice.Current.GetDeviceByGatewayID (zbGateway.GwId);
				}

				// Entries that share a DeviceAddr are counted once; for example, entries with
				// addresses A, A and B give a count of 2.
				HashSet<string> hashSet=new HashSet<string>();
				foreach(CommonDevice device in list)
				{
					if(!hashSet.Contains(device.DeviceAddr))
					{
						hashSet.Add(device.DeviceAddr);
					}
				}
				CloseProgressBar(ShowReLoadMode.NO);

				// The limit is inclusive: 15 distinct addresses pass, and 16 or more return the
				// tip.
				if(hashSet.Count>=16)
				{
					return Language.StringByID(R.MyInternationalizationString.uMiniGatewayMaxDeviceCountMsg);
				}
			}

			return null;
		}
		/// <summary>
		/// Adds a row with an icon, a 15-point caption, a right arrow and, unless addLine is false,
		/// a bottom line. It attaches a tap handler only when formName is non-empty. The row is
		/// returned so that callers can attach their own handler.
		/// </summary>
		FrameRowControl AddMenuRow(string objectText,string unSelectPic,string formName,bool addLine=true)
		{
			
			var rowLayout=new FrameRowControl(listView.rowSpace / 2);
			listView.AddChidren (rowLayout);

			IconViewControl icon=rowLayout.AddLeftIcon (81);
			icon.UnSelectedImagePath = unSelectPic;
			NormalViewControl text= rowLayout.AddLeftCaption(objectText,700,true);
			text.TextSize = 15;
			rowLayout.AddRightArrow ();
			if (addLine) {
				rowLayout.AddBottomLine ();
			}
			
			// An empty form name leaves the row without a handler; the third-party row relies on
			// this.
			if (formName != string.Empty) {
				rowLayout.ButtonClickEvent += (sender, e) => {
					// Blocks further taps until the worker-thread check has finished and the main
					// thread re-enables the row.
					rowLayout.CanClick=false;
					RenvetoThreadLogic.Current.RunThread(()=>{
						string errorMsg=CheckGateway();
						RenvetoThreadLogic.Current.RunMain(()=>
						                               {
						                               	rowLayout.CanClick=true;
						                               	if(errorMsg!=null)
						                               	{
						                               		ShowMassage(ShowMsgType.Tip, errorMsg);
						                               		return;
						                               	}
						                               	
						                               	
						                               	// For example, "AirerDirectionForm" becomes
						                               	// "Shared.Phone.UserCenter.DeviceDirection.AirerDirectionForm";
						                               	// a suffix with no matching class opens nothing that
						                               	// this file can show.
						                               	LoadFormByFullName("Shared.Phone.UserCenter.DeviceDirection."+formName);
						                               });
					});
				};
			}
			return rowLayout;
		}


	}
}
