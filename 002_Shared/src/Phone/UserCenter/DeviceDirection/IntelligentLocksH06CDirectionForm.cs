/*
 * Draws the smart lock instruction screen: a picture centered horizontally directly in the body,
 * with no overlay labels, and below it a message of up to three centered lines taken from one
 * localized string split at "{0}".
 */
using System;
using Shared;
namespace Shared.Phone.UserCenter.DeviceDirection
{
	/// <summary>
	///智能门锁H06C
	/// </summary>
	public class IntelligentLocksH06cDirectionForm:DirectionCommonForm
	{

		public void ShowForm()
		{
			SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
			InitMiddleFrame();
		}


		private void InitMiddleFrame()
		{


			



			// Raw design size with true and no wrapping frame, because nothing is placed on top of
			// the picture.
			PicViewControl picViewLight = new PicViewControl(524, 619, true);
			picViewLight.UnSelectedImagePath = "Instruct/IntelligentLocksH06C.png";
			picViewLight.Gravity=Gravity.CenterHorizontal;
			picViewLight.Y = Application.GetRealHeight (207);
			bodyFrameLayout.AddChidren(picViewLight);

			// Empty pieces are dropped, so the number of lines shown equals the number of
			// non-empty pieces, up to three; the first must exist.
			string []cc=Language.StringByID(R.MyInternationalizationString.uAddIntelligentLockMsg).Split(new string[]{"{0}"}, StringSplitOptions.RemoveEmptyEntries);
			
			NormalViewControl dd_2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
			dd_2.Y =Application.GetRealHeight(1008);
			dd_2.Text=cc[0];
			dd_2.TextColor = UserCenterColor.Current.TextGrayColor3;
			dd_2.TextAlignment=TextAlignment.Center;
			bodyFrameLayout.AddChidren(dd_2);
			
			NormalViewControl dd_3 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
			dd_3.Y =dd_2.Bottom;
			if(cc.Length>1)
			{
				dd_3.Text=cc[1];
			}
			dd_3.TextColor = UserCenterColor.Current.TextGrayColor3;
			dd_3.TextAlignment=TextAlignment.Center;
			bodyFrameLayout.AddChidren(dd_3);
			// The third line starts at the second line's Bottom and is filled only when there are
			// three or more pieces.
			NormalViewControl dd_4 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
			dd_4.Y =dd_3.Bottom;
			if(cc.Length>2)
			{
				dd_4.Text=cc[2];
			}
			dd_4.TextColor = UserCenterColor.Current.TextGrayColor3;
			dd_4.TextAlignment=TextAlignment.Center;
			bodyFrameLayout.AddChidren(dd_4);
		}
	}
}
