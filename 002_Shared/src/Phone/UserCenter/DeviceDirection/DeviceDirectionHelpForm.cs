/*
 * Shows the device-search help page: a bold heading followed by four gray paragraphs stacked down
 * the body. Each control's Y is the previous control's Bottom plus a gap, so changing one height
 * moves everything below it.
 */
using ZigBee.Device;
using Shared.Common;


namespace Shared.Phone.UserCenter.DeviceDirection
{
	/// <summary>
	/// 设备说明帮助界面
	/// </summary>
	public class DeviceDirectionHelpForm:EditorCommonForm
	{
		public void ShowForm()
		{
			SetTitleText(Language.StringByID(R.MyInternationalizationString.uSearchHelp));
			InitMiddleFrame();
		}



		private void InitMiddleFrame()
		{
			// Clears earlier children, so showing the page again does not duplicate the text.
			ClearBodyFrame();

			InitDeviceHelpControl();

		}


		private void InitDeviceHelpControl()
		{

			// Raw design sizes are passed here with true, while the instruction forms pass sizes
			// already converted by GetRealHeight or GetPictrueRealSize with false.
			NormalViewControl textViewDirection = new NormalViewControl(942, 60, true);
			textViewDirection.IsBold = true;
			textViewDirection.TextID = R.MyInternationalizationString.uAddDeviceHelp1;
			textViewDirection.X = ControlCommonResourse.XXLeft;
			textViewDirection.Y = Application.GetRealHeight(58);
			bodyFrameLayout.AddChidren(textViewDirection);


			NormalViewControl textViewSwitch = new NormalViewControl(942, 50, true);
			textViewSwitch.TextID = R.MyInternationalizationString.uAddDeviceHelp2;
			textViewSwitch.X = ControlCommonResourse.XXLeft;
			// Chained to the heading's Bottom with a 46-unit gap; the next control uses the same
			// gap, and the last two use 35.
			textViewSwitch.Y = textViewDirection.Bottom + Application.GetRealHeight(46);
			textViewSwitch.TextSize = 12;
			textViewSwitch.TextColor = UserCenterColor.Current.TextGrayColor3;
			bodyFrameLayout.AddChidren(textViewSwitch);
			
			NormalViewControl textAdd = new NormalViewControl(942,100, true);
			textAdd.TextID = R.MyInternationalizationString.uAddDeviceHelp3;
			// The paragraphs allow several lines and get taller boxes, 100 and 150, so longer
			// localized text has room.
			textAdd.IsMoreLines = true;
			textAdd.X = ControlCommonResourse.XXLeft;
			textAdd.Y = textViewSwitch.Bottom + Application.GetRealHeight(46);
			textAdd.TextSize = 12f;
			textAdd.TextColor = UserCenterColor.Current.TextGrayColor3;
			bodyFrameLayout.AddChidren(textAdd);

			NormalViewControl textDelete = new NormalViewControl(942, 100, true);
			textDelete.TextID = R.MyInternationalizationString.uAddDeviceHelp4;
			textDelete.IsMoreLines = true;
			textDelete.X = ControlCommonResourse.XXLeft;
			textDelete.Y = textAdd.Bottom + Application.GetRealHeight(35);
			textDelete.TextSize = 12f;
			textDelete.TextColor = UserCenterColor.Current.TextGrayColor3;
			bodyFrameLayout.AddChidren(textDelete);

			NormalViewControl textCompleted = new NormalViewControl(942, 150, true);
			textCompleted.TextID = R.MyInternationalizationString.uAddDeviceHelp5;
			textCompleted.IsMoreLines = true;
			textCompleted.X = ControlCommonResourse.XXLeft;
			textCompleted.Y = textDelete.Bottom + Application.GetRealHeight(35);
			textCompleted.TextSize = 12f;
			textCompleted.TextColor = UserCenterColor.Current.TextGrayColor3;
			bodyFrameLayout.AddChidren(textCompleted);

		}
	}
}
