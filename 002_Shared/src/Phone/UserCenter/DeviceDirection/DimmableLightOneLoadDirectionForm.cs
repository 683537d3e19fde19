/*
 * Draws the single-live-wire dimmable light instruction screen. Three labels are placed in picture
 * coordinates on the image. The press-time text has its "{0}" filled with "5", and a two-line
 * message below is split at "{0}". The layout and string keys match the three-load relay screen;
 * only the picture differs.
 */
using System;
using System.Linq;
using Shared;
namespace Shared.Phone.UserCenter.DeviceDirection
{


	/// <summary>
	///渐变灯单火线
	/// </summary>
	public class DimmableLightOneLoadDirectionForm:DirectionCommonForm
	{

		public void ShowForm()
		{
			SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
			InitMiddleFrame();
		}


		private void InitMiddleFrame()
		{


			// Frame sized from the picture's design size so that the overlay coordinates below
			// match the image.
			FrameLayout aa = new FrameLayout();
			aa.Width = GetPictrueRealSize( 873);
			aa.Height = GetPictrueRealSize (665);
			aa.Gravity=Gravity.CenterHorizontal;
			aa.Y = Application.GetRealHeight (144);
			bodyFrameLayout.AddChidren(aa);


			PicViewControl picViewLight = new PicViewControl(aa.Width, aa.Height, false);
			picViewLight.UnSelectedImagePath = "Instruct/DimmableLightOneLoad.png";
			aa.AddChidren(picViewLight);
			



			// X 442 and Y 368 are picture coordinates, because the label is a child of the frame.
			NormalViewControl aa_1 = new NormalViewControl(GetPictrueRealSize(360), GetPictrueRealSize(45), false);
			aa_1.X =GetPictrueRealSize(442);
			aa_1.Y=GetPictrueRealSize(368);
			aa_1.TextAlignment=TextAlignment.Center;
			aa_1.TextColor = UserCenterColor.Current.TextGrayColor3;
			aa_1.TextSize = 10f;
			aa_1.TextID = R.MyInternationalizationString.uGreanPilotLampLinght;
			aa.AddChidren(aa_1);
			



			NormalViewControl aa_2 = new NormalViewControl(GetPictrueRealSize(250), GetPictrueRealSize(45), false);
			aa_2.X =GetPictrueRealSize(340);
			aa_2.Y=GetPictrueRealSize(514);
			aa_2.TextColor = UserCenterColor.Current.TextGrayColor3;
			aa_2.TextSize = 10f;
			aa_2.TextID = R.MyInternationalizationString.uPilotLamp;
			aa.AddChidren(aa_2);
			


			string bb_1_content=Language.StringByID(R.MyInternationalizationString.uLongClickPanelSomeSecond);

			// The placeholder is filled only if it is present; text such as "Hold {0}s" becomes
			// "Hold 5s", and text without "{0}" is shown unchanged.
			if(bb_1_content.Contains("{0}"))
			{
				bb_1_content=string.Format(bb_1_content,"5");
			}

			NormalViewControl aa_3 = new NormalViewControl(GetPictrueRealSize(400), GetPictrueRealSize(45), false);
			aa_3.X =GetPictrueRealSize(518);
			aa_3.Y=GetPictrueRealSize(545);
			aa_3.TextColor = UserCenterColor.Current.TextGrayColor3;
			aa_3.TextSize = 10f;
			aa_3.Text=bb_1_content;
			aa.AddChidren(aa_3);

			// Uses the same message key as the three-load relay screen. The first piece is read
			// unchecked, so the string must contain text; with no marker, the second line stays
			// blank.
			string []cc=Language.StringByID(R.MyInternationalizationString.uAddThreeLoadRelayMsg).Split(new string[]{"{0}"}, StringSplitOptions.RemoveEmptyEntries);

			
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
