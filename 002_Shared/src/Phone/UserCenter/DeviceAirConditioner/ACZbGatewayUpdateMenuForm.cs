/*
 * Shows the firmware update menu for an air conditioner gateway. The communication chip row opens
 * DeviceFirmwareUpdateForm for the device address. The air conditioning module row opens
 * ACZbGatewayModuleUpdateForm for the device. A new-version badge on the chip row is visible when
 * ShowForm gets hadNewVersion as true.
 */
using Shared.Common;
using Shared.Phone.UserCenter.Device;
using ZigBee.Device;
namespace Shared.Phone.UserCenter.DeviceAirConditioner
{
	public class ACZbGatewayUpdateMenuForm : EditorCommonForm
	{
		private CommonDevice deviceAc;

		/// <summary>
		/// hadNewVersion only sets the badge's initial visibility.
		/// </summary>
		public void ShowForm(CommonDevice i_deviceAc,bool hadNewVersion)
		{
			this.deviceAc = i_deviceAc;
			this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uFirmwareUpdate));
			InitMiddleFrame(hadNewVersion);
		}

		private void InitMiddleFrame(bool hadNewVersion)
		{
			this.ClearBodyFrame();
			FrameLayout spaceLayout=new FrameLayout();
			spaceLayout.Height=Application.GetRealHeight(8);
			spaceLayout.BackgroundColor=UserCenterColor.Current.White;
			bodyFrameLayout.AddChidren(spaceLayout);

			VerticalListControl listView = new VerticalListControl(12)
			{
				Y = spaceLayout.Bottom,
				Height = bodyFrameLayout.Height,
				BackgroundColor = UserCenterColor.Current.White,
			};

			this.bodyFrameLayout.AddChidren(listView);

			PicViewControl btnNewVersion=new PicViewControl(78,55,true);

			FrameRowControl btnRow = new FrameRowControl(listView.rowSpace / 2);
			listView.AddChidren(btnRow);
			btnRow.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uCommunicationChip), 600);
			btnRow.AddRightArrow();
			btnRow.AddBottomLine();
			// The badge is hidden before the chip update form opens. Nothing here shows it again,
			// so it stays hidden when the user comes back to this menu.
			btnRow.ButtonClickEvent += (sender, e) =>
			{
				btnNewVersion.Visible=false;
				DeviceFirmwareUpdateForm updateForm = new DeviceFirmwareUpdateForm();
				updateForm.AddForm(deviceAc.DeviceAddr);
			};
			btnNewVersion.UnSelectedImagePath="Item/NewVersion.png";
			btnNewVersion.Visible=hadNewVersion;
			btnNewVersion.X=Application.GetRealWidth(242);
			btnNewVersion.Y=Application.GetRealHeight(23);
			btnRow.AddChidren(btnNewVersion,ChidrenBindMode.BindEvent);

			FrameRowControl btnModuleRow = new FrameRowControl(listView.rowSpace / 2);
			listView.AddChidren(btnModuleRow);
			btnModuleRow.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uAirConditioningModule), 600);
			btnModuleRow.AddRightArrow();
			btnModuleRow.ButtonClickEvent += (sender, e) =>
			{
				ACZbGatewayModuleUpdateForm updateForm = new ACZbGatewayModuleUpdateForm();
				updateForm.AddForm(deviceAc);
			};

			listView.AdjustRealHeight(Application.GetRealHeight(23), true);
		}

	}
}
