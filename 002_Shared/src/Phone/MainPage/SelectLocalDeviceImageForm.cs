/*
 * Shows a grid of 28 icons, four per row, of which at most one is selected at a time. Tapping an
 * icon toggles it and deselects the previously tapped icon if it differs. Confirming passes the
 * selected icon's unselected-image path to FinishSelectEvent and then closes the form in every
 * case. CloseFormBefore drops the callback.
 */
using System;
using Android.Widget;
using Shared.Common;
using ZigBee.Device;
using Android.Graphics;
using ZXing;
using ZXing.Common;
using Shared.Phone.UserCenter;


namespace Shared.Phone.MainPage
{
	/// <summary>
	/// ロカールデバイスイメーのリスト
	/// </summary>
	public class SelectLocalDeviceImageForm : EditorCommonForm
    {
		#region パブリック変数
		/// <summary>
		/// 選択完了後、イベント
		/// ＜param name="path">選択したパス
		/// </summary>
		public Action<string> FinishSelectEvent;
		#endregion

		public void ShowForm()
		{			
			InitMiddleFrame ();
			SetTitleText (Language.StringByID (R.MyInternationalizationString.SelectIcon));						
		}

		void InitMiddleFrame()
		{
			ClearBodyFrame ();

			VerticalListControl listview = new VerticalListControl (0);
			listview.Height = bodyFrameLayout.Height;
			bodyFrameLayout.AddChidren (listview);

			int rowSpace = GetPictrueRealSize (46);
			// Four buttons and three gaps share the width inside both side margins; for example,
			// width 1080, margin 58 and gap 46 give (1080-116-138)/4 = 206 after integer division.
			int btnWidth = (listview.Width - ControlCommonResourse.XXLeft * 2 - rowSpace * 3) / 4;
			// The icon is inset by 43 scaled units on each side of its round button.
			int btnIconWidth = btnWidth - GetPictrueRealSize (43) - GetPictrueRealSize (43);

			FrameLayout rowFrame = null;
			for (int k = 0; k < 28; k++) 
			{
				// A new row frame starts at k = 0, 4, 8 and so on, so the 28 icons fill seven
				// rows.
				if (k % 4 == 0) {
					rowFrame = new FrameLayout ();
					rowFrame.Height = btnWidth +  Application.GetRealHeight(58);
					listview.AddChidren (rowFrame);
				}

				var btn = new FrameLayoutStatuControl (0);
				btn.UseClickStatu = false;
				btn.Height = btnWidth;
				btn.Width = btnWidth;
				btn.Radius = ((uint)btnWidth) / 2;
				btn.BackgroundColor = UserCenterColor.Current.White;
				// The column is k % 4; for example, k = 6 is column 2, at XXLeft + 2 * (btnWidth +
				// rowSpace).
				btn.X = ControlCommonResourse.XXLeft + k % 4 * (btnWidth + rowSpace);
				btn.Y =  Application.GetRealHeight(58);
				rowFrame.AddChidren (btn);

				PicViewControl btnIcon = new PicViewControl(btnIconWidth,btnIconWidth,false);
				// File names run from 1 to 28, using k+1.
				btnIcon.UnSelectedImagePath = string.Format ("FunctionIcon/{0}Icon.png", k+1);
				btnIcon.SelectedImagePath = string.Format ("FunctionIcon/{0}IconSelected.png",k+1);
				btnIcon.Gravity = Gravity.Center;
				btn.AddChidren (btnIcon,ChidrenBindMode.BindEvent);

				btn.ButtonClickEvent += delegate(object sender, MouseEventArgs e) {
					btnIcon.IsSelected = !btnIcon.IsSelected;
					if(selectContr != null)
					{
						// Paths are compared so that tapping the same icon again only toggles it,
						// rather than forcing it off after the toggle.
						if(selectContr.UnSelectedImagePath != btnIcon.UnSelectedImagePath)
						{
							selectContr.IsSelected = false;
						}
					}

					selectContr = btnIcon;														
				};
			}


			BottomClickButton btnSure = new BottomClickButton (907);
			btnSure.TextID = R.MyInternationalizationString.uConfirm1;
			bodyFrameLayout.AddChidren (btnSure);
			btnSure.ButtonClickEvent += delegate (Button sender, MouseEventArgs e) {

				// With no icon tapped, or with the last tapped icon toggled off, confirming closes
				// without calling the callback.
				if(selectContr != null)
				{
					if(selectContr.IsSelected)
					{
						if(FinishSelectEvent != null)
						{
							FinishSelectEvent(selectContr.UnSelectedImagePath);
						}						
					}
				}

				CloseForm ();				
			};
			listview.AdjustRealHeightByBottomButton (Application.GetRealHeight (23));
		}

		/// <summary>
		/// Holds the last tapped icon, which may currently be deselected.
		/// </summary>
		PicViewControl selectContr = null;


		public override void CloseFormBefore ()
		{
			// Cleared so the callback cannot fire after the form closes.
			FinishSelectEvent = null;
			base.CloseFormBefore ();
		}
	}
}
