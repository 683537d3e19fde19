/*
 * Shows a detail card for an on/off device and sends switch commands from it. InitMiddleFrameAfter
 * picks a layout by DfunctionType: two ON/OFF buttons for A开关, a plug picture with a switch icon
 * for A插座, and a lamp picture with a switch icon otherwise. Each layout adds two controls to
 * listControl, and RefreshSwitchStatu reads them by index. Taps call SetSwitchCommand, which
 * either updates a virtual home locally or sends the command and refreshes the view once
 * StartCheckResponeResult reports success. Attribute reports also refresh the view from
 * OnOffStatus.
 */
using System.Collections.Generic;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.MainPage.ControlForm
{
	public class DeviceRelayDetailCardForm:DeviceDetailCardCommonForm
	{
		/// <summary>
		/// Holds two controls per layout: the OFF and ON buttons for a switch, or the picture and
		/// the switch icon for a plug or light. RefreshSwitchStatu depends on that order.
		/// </summary>
		private List<ButtonBase> listControl=new List<ButtonBase>();
		public override void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
		{
			listControl=new List<ButtonBase>();

			if(device.DfunctionType==DeviceFunctionType.A开关){
				InitSwitchControl(frameWhiteBack);
			}else if(device.DfunctionType==DeviceFunctionType.A插座){
				InitPlugControl(frameWhiteBack);
			}else{
				InitLightControl(frameWhiteBack);
			}

			SetStatuText(RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
		}
		/// <summary>
		/// Both the picture and the icon toggle the device. Each tap requests the opposite of that
		/// control's current IsSelected state.
		/// </summary>
		void InitLightControl(FrameLayout frameWhiteBack){
			PicViewControl picLight =new PicViewControl(377,435,true);
			picLight.Y=Application.GetRealHeight(389);
			picLight.UnSelectedImagePath="Light/DeskLamp.png";
			picLight.SelectedImagePath="Light/DeskLampSelected.png";
			picLight.Gravity=Gravity.CenterHorizontal;
			frameWhiteBack.AddChidren(picLight);
			listControl.Add(picLight);

			IconViewControl btnSwitch=new IconViewControl(81,true);
			btnSwitch.UnSelectedImagePath="Item/Switch.png";
			btnSwitch.SelectedImagePath="Item/SwitchSelected.png";
			btnSwitch.Y=picLight.Bottom+Application.GetRealHeight(173);
			btnSwitch.Gravity=Gravity.CenterHorizontal;
			frameWhiteBack.AddChidren(btnSwitch);
			listControl.Add(btnSwitch);

			// The starting state comes from OnOffStatus. Any value other than 1 leaves both
			// controls unselected.
			if(((LightBase)device).OnOffStatus==1){
				picLight.IsSelected=true;
				btnSwitch.IsSelected=true;
			}

			picLight.ButtonClickEvent+=(sender,e)=>{
				SetSwitchCommand(!picLight.IsSelected);
			};
			btnSwitch.ButtonClickEvent+=(sender,e)=>{
				SetSwitchCommand(!btnSwitch.IsSelected);
			};

		}

		/// <summary>
		/// Places the OFF and ON buttons at fixed picture coordinates inside a square frame.
		/// Exactly one of them starts selected.
		/// </summary>
		void InitSwitchControl(FrameLayout frameWhiteBack){
			FrameLayout picFrame=new FrameLayout();
			picFrame.Height=GetPictrueRealSize(579);
			picFrame.Width=GetPictrueRealSize(579);
			picFrame.Y=Application.GetRealHeight(340);
			picFrame.BackgroundImagePath="Light/OnOff.png";
			picFrame.Gravity=Gravity.CenterHorizontal;
			frameWhiteBack.AddChidren(picFrame);

			IconViewControl btnClose=new IconViewControl(81,true);
			btnClose.UnSelectedImagePath="Light/OFF.png";
			btnClose.SelectedImagePath="Light/OFFSelected.png";
			btnClose.X=GetPictrueRealSize(101);
			btnClose.Y=GetPictrueRealSize(248);
			picFrame.AddChidren(btnClose);
			listControl.Add(btnClose);

			IconViewControl btnOpen=new IconViewControl(81,true);
			btnOpen.UnSelectedImagePath="Light/ON.png";
			btnOpen.SelectedImagePath="Light/ONSelected.png";
			btnOpen.X=GetPictrueRealSize(397);
			btnOpen.Y=btnClose.Y;
			picFrame.AddChidren(btnOpen);
			listControl.Add(btnOpen);
			if(((LightBase)device).OnOffStatus==1){
				btnOpen.IsSelected=true;
			}else{
				btnClose.IsSelected=true;
			}

			btnClose.ButtonClickEvent+=(sender, e) =>
			{
				// Tapping the button that already shows the current state sends nothing.
				if(btnClose.IsSelected){
					return;
				}
				SetSwitchCommand(false);
			};
			btnOpen.ButtonClickEvent+=(sender, e)=>{
				if(btnOpen.IsSelected){
					return;
				}
				SetSwitchCommand(true);
			};
		}

		void InitPlugControl(FrameLayout frameWhiteBack){
			PicViewControl picPlug =new PicViewControl(567,567,true);
			picPlug.Y=Application.GetRealHeight(334);
			picPlug.UnSelectedImagePath="Light/Plug.png";
			picPlug.SelectedImagePath="Light/PlugSelected.png";
			picPlug.Gravity=Gravity.CenterHorizontal;
			frameWhiteBack.AddChidren(picPlug);
			listControl.Add(picPlug);

			IconViewControl btnSwitch=new IconViewControl(81,true);
			btnSwitch.UnSelectedImagePath="Item/Switch.png";
			btnSwitch.SelectedImagePath="Item/SwitchSelected.png";
			btnSwitch.Y=picPlug.Bottom+Application.GetRealHeight(89);
			btnSwitch.Gravity=Gravity.CenterHorizontal;
			frameWhiteBack.AddChidren(btnSwitch);
			listControl.Add(btnSwitch);
			if(((LightBase)device).OnOffStatus==1){
				picPlug.IsSelected=true;
				btnSwitch.IsSelected=true;
			}
			picPlug.ButtonClickEvent+=(sender,e)=>{
				SetSwitchCommand(!picPlug.IsSelected);
			};
			btnSwitch.ButtonClickEvent+=(sender,e)=>{
				SetSwitchCommand(!btnSwitch.IsSelected);
			};
		}

		/// <summary>
		/// For a switch, the ON button at index 1 takes isOpen and the OFF button at index 0 takes
		/// its opposite. For a plug or light, both controls take isOpen. The status text is then
		/// read again from the device.
		/// </summary>
		void RefreshSwitchStatu(bool isOpen)
		{
			if (device.DfunctionType == DeviceFunctionType.A开关)
			{
				listControl[1].IsSelected = isOpen;
				listControl[0].IsSelected = !isOpen;
			}
			else
			{
				listControl[0].IsSelected = isOpen;
				listControl[1].IsSelected = isOpen;
			}
			SetStatuText(RenvetoDeviceOtherLogic.Current.GetDeviceStatu(device));
		}

		public override bool CheckResponeResultStatu(ReceiveComandDiv comandDiv,CommonDevice report)
		{
			if(comandDiv==ReceiveComandDiv.A设备属性上报 )
			{
				// Any attribute report refreshes the view from the cached OnOffStatus, without
				// checking which attribute changed.
				RenvetoThreadLogic.Current.RunMain(()=>{
					RefreshSwitchStatu(((LightBase)device).OnOffStatus == 1);
				},ShowErrorMode.YES);
				return true;
			}
			return false;
		}

		/// <summary>
		/// In a virtual home, the state is set locally and the view refreshed without sending
		/// anything. Otherwise the response check is registered before SwitchControl is sent. On
		/// success, the view is rebuilt from the device's OnOffStatus rather than from isOpen.
		/// </summary>
		void SetSwitchCommand(bool isOpen)
		{
			if (Common.Config.Instance.Home.IsVirtually)
			{
				((LightBase)device).OnOffStatus = isOpen ? 1 : 0;
				RefreshSwitchStatu(((LightBase)device).OnOffStatus==1);
				return;
			}

			StartCheckResponeResult(listControl,(result)=>{
				if(result){
					RenvetoThreadLogic.Current.RunMain(()=>{
						bool isOpen1 = ((LightBase)device).OnOffStatus == 1;
						RefreshSwitchStatu(isOpen1);
					},ShowErrorMode.YES);
				}
			});
			if (isOpen)
			{
				device.SwitchControl(1);
			}
			else
			{
				device.SwitchControl(0);
			}
		}

	}
}
