/*
 * Builds a 160-unit-high option row with a left-aligned title, a tick icon that starts hidden, a
 * divider along the bottom and a button the height of the row. Callers change the title colour and
 * the tick's visibility to show which option is selected.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Shared.Common;
using Shared.R;

namespace Shared.Phone.Device.Logic
{
	public class mFunView
	{
		public FrameLayout frameLayout = new FrameLayout { Height = Application.GetRealHeight(160) };
		public Button titleBtn = new Button { X= Application.GetRealWidth(80), Y= Application.GetRealHeight(30), Height= Application.GetRealHeight(130), Width= Application.GetRealWidth(600), TextAlignment=TextAlignment.Left, TextColor= Shared.Common.ZigbeeColor.Current.LogicBtnNotSelectedColor, TextSize = 14 };
		/// <summary>
		/// Hidden at first, so a new row shows as not selected, matching titleBtn's not-selected
		/// text colour.
		/// </summary>
		public Button selectedIconBtn = new Button { Y= Application.GetRealHeight(65), X= Application.GetRealWidth(940), Width= Application.GetRealWidth(60), Height= Application.GetRealWidth(60), UnSelectedImagePath="ZigeeLogic/selected.png" , Visible=false  };
		public Button lineBtn = new Button { Width= Application.GetRealWidth(920), Height=1 , X= Application.GetRealWidth(80), BackgroundColor= Shared.Common.ZigbeeColor.Current.LogicRowLayoutLineColor };
		public Button clickviewBtn = new Button { Height = Application.GetRealHeight(160) };
		/// <summary>
		/// Adds the children in order and returns the same frame each call. The divider's Y comes
		/// from the frame height at that point, which puts it on the bottom edge.
		/// </summary>
		public FrameLayout Show()
		{

			frameLayout.AddChidren(titleBtn);
			frameLayout.AddChidren(selectedIconBtn);
			lineBtn.Y = frameLayout.Height - 1;
			frameLayout.AddChidren(lineBtn);
			frameLayout.AddChidren(clickviewBtn);
			return frameLayout;
		}
	}
}
