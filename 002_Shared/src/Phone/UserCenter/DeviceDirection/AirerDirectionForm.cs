/*
 * Draws the airer instruction screen: a centered picture with one label placed on it, two
 * right-aligned two-line notes, and a centered three-line message at the bottom. Each multi-line
 * text comes from one localized string cut at its "{0}" markers, one line per piece.
 */
using System;
using Shared;
namespace Shared.Phone.UserCenter.DeviceDirection
{
	/// <summary>
	/// 晾霸说明
	/// </summary>
	public class AirerDirectionForm:DirectionCommonForm
	{

		public void ShowForm()
		{
			SetTitleText(Language.StringByID(Shared.R.MyInternationalizationString.uAddDevice));
			InitMiddleFrame();
		}


		private void InitMiddleFrame()
		{


			// The frame is sized from the picture's design size through GetPictrueRealSize, so
			// labels placed in picture coordinates stay aligned with the image on any screen.
			FrameLayout aa = new FrameLayout();
			aa.Width = GetPictrueRealSize(861);
			aa.Height = GetPictrueRealSize(959);
			aa.Gravity=Gravity.CenterHorizontal;
			aa.Y = Application.GetRealHeight (130);
			bodyFrameLayout.AddChidren(aa);


			PicViewControl picViewLight = new PicViewControl(aa.Width, aa.Height, false);
			picViewLight.UnSelectedImagePath = "Instruct/Airer.png";
			aa.AddChidren(picViewLight);
			

			// Added to the picture frame, so its X and Y at 112 and 334 count from the picture's
			// corner, not the screen's.
			NormalViewControl aa_1 = new NormalViewControl(GetPictrueRealSize(365), GetPictrueRealSize(45), false);
			aa_1.Y =GetPictrueRealSize(334);
			aa_1.X=GetPictrueRealSize(112);
			aa_1.TextAlignment=TextAlignment.Center;
			aa_1.TextColor = UserCenterColor.Current.TextGrayColor3;
			aa_1.TextSize = 10f;
			aa_1.TextID = Shared.R.MyInternationalizationString.uSignalIcon349;
			aa.AddChidren(aa_1);
			

			// Splitting drops empty pieces, so "A{0}B" gives ["A","B"] and "{0}B" gives ["B"]. The
			// first piece is read without a length check, so the string must contain some text.
			string[] aa_2_strList=Language.StringByID(Shared.R.MyInternationalizationString.uSignalIcon377).Split(new string[]{"{0}"}, StringSplitOptions.RemoveEmptyEntries);

			NormalViewControl aa_2= new NormalViewControl(GetPictrueRealSize(577), Application.GetRealHeight(40), false);
			// Added to the body rather than the frame, so its Y uses screen height units. Right
			// alignment within a fixed width makes the text end at the same X on both lines.
			aa_2.Y = Application.GetRealHeight(700);
			aa_2.Text=aa_2_strList[0];
			aa_2.TextColor = UserCenterColor.Current.TextGrayColor3;
			aa_2.TextAlignment= TextAlignment.CenterRight;
			aa_2.TextSize = 10f;
			bodyFrameLayout.AddChidren(aa_2);
			
			NormalViewControl aa_3 = new NormalViewControl(GetPictrueRealSize(577), Application.GetRealHeight(40), false);
			aa_3.Y =aa_2.Bottom;
			aa_3.TextSize = 10f;
			// The second line stays blank when the string had no "{0}" marker.
			if (aa_2_strList.Length>1) {
				aa_3.Text=aa_2_strList[1];
			}
			aa_3.TextColor = UserCenterColor.Current.TextGrayColor3;
			aa_3.TextAlignment=TextAlignment.CenterRight;
			bodyFrameLayout.AddChidren(aa_3);



			// This pair sits at 583, above the pair at 700, and it is wider, at 657 against 577.
			string[] bb_strList=Language.StringByID(Shared.R.MyInternationalizationString.uSignalIcon378).Split(new string[]{"{0}"}, StringSplitOptions.RemoveEmptyEntries);
			
			NormalViewControl bb_2 = new NormalViewControl(GetPictrueRealSize(657), Application.GetRealHeight(40), false);
			bb_2.Y = Application.GetRealHeight(583);
			bb_2.Text=bb_strList[0];
			bb_2.TextColor = UserCenterColor.Current.TextGrayColor3;
			bb_2.TextAlignment= TextAlignment.CenterRight;
			bb_2.TextSize = 10f;
			bodyFrameLayout.AddChidren(bb_2);
			
			NormalViewControl bb_3 = new NormalViewControl(GetPictrueRealSize(657), Application.GetRealHeight(40), false);
			bb_3.Y =bb_2.Bottom;
			bb_3.TextSize = 10f;
			if (bb_strList.Length>1) {
				bb_3.Text=bb_strList[1];
			}
			bb_3.TextColor = UserCenterColor.Current.TextGrayColor3;
			bb_3.TextAlignment=TextAlignment.CenterRight;
			bodyFrameLayout.AddChidren(bb_3);
			


			// Up to three pieces are shown; any pieces after the third are not displayed.
			string []cc=Language.StringByID(Shared.R.MyInternationalizationString.uSignalIcon379).Split(new string[]{"{0}"}, StringSplitOptions.RemoveEmptyEntries);
			
			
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
			
			// The third line is filled only when the split gave at least three pieces.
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
