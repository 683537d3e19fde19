/*
 * Draws the three-key panel instruction screen: a centered picture with a backlight label and an
 * unformatted long-press label placed in picture coordinates, and a two-line message split at
 * "{0}". It matches the two-key screen except for the picture and the message key.
 */
using System;
using Shared;
namespace Shared.Phone.UserCenter.DeviceDirection
{
	/// <summary>
	///三键墙壁灯
	/// </summary>
	public class PanelThreeButtonDirectionForm:DirectionCommonForm
	{

		public void ShowForm()
		{
			SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
			InitMiddleFrame();
		}


		private void InitMiddleFrame()
		{


			// Frame sized from the picture's design size; the overlay labels added to it are
			// positioned in the same units.
			FrameLayout aa = new FrameLayout();
			aa.Width = GetPictrueRealSize(835);
			aa.Height = GetPictrueRealSize(711);
			aa.Gravity=Gravity.CenterHorizontal;
			aa.Y = Application.GetRealHeight (144);
			bodyFrameLayout.AddChidren(aa);


			PicViewControl picViewLight = new PicViewControl(aa.Width, aa.Height, false);
			picViewLight.UnSelectedImagePath = "Instruct/PanelThreeButton.png";
			aa.AddChidren(picViewLight);
			
			
			
			
			NormalViewControl aa_1 = new NormalViewControl(GetPictrueRealSize(360), GetPictrueRealSize(45), false);
			aa_1.X =GetPictrueRealSize(442);
			aa_1.Y=GetPictrueRealSize(257);
			aa_1.TextAlignment=TextAlignment.Center;
			aa_1.TextColor = UserCenterColor.Current.TextGrayColor3;
			aa_1.TextSize = 10f;
			aa_1.TextID = R.MyInternationalizationString.uPanelBackLightLighting;
			aa.AddChidren(aa_1);
			
			
			
		
			
			
			
			 // Shown as it is, without the "5" substitution that the relay and dimmer screens
			 // apply to their press-time text.
			 string aa_2Content=Language.StringByID(R.MyInternationalizationString.uLongPressThisButton);
			

			NormalViewControl aa_3 = new NormalViewControl(GetPictrueRealSize(400), GetPictrueRealSize(45), false);
			aa_3.X =GetPictrueRealSize(441);
			aa_3.Y=GetPictrueRealSize(526);
			aa_3.TextColor = UserCenterColor.Current.TextGrayColor3;
			aa_3.TextSize = 10f;
			aa_3.Text=aa_2Content;
			aa.AddChidren(aa_3);
			
			// The first piece is read unchecked, so the string needs text; the second line is used
			// only when a "{0}" marker splits it into two or more pieces.
			string []cc=Language.StringByID(R.MyInternationalizationString.uAddThreeButtonPanelMsg).Split(new string[]{"{0}"}, StringSplitOptions.RemoveEmptyEntries);
			
			
			
			NormalViewControl dd_2 = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
			dd_2.Y =Application.GetRealHeight(1037);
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

		}
	}
}
