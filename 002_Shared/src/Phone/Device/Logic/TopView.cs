/*
 * Builds the 184-unit-high top bar with a bold title, a back arrow and a button over the arrow.
 * The floor name, drop-down icon and floor button are added only when requested. The floor label
 * text is taken from the current home when the TopView is constructed, not when TopRowView runs.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Shared.Common;
using Shared.R;

namespace Shared.Phone.Device.Logic
{
	public class TopView
	{
		
		public RowLayout topRowLayout = new RowLayout { BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicTopBackgroundColor , Height = Application.GetRealHeight(184), LineColor = Shared.Common.ZigbeeColor.Current.LogicRowLayoutTopLineColor };
		public Button toptitleNameBtn = new Button { TextSize = 17 , TextColor= Shared.Common.ZigbeeColor.Current.LogicTextBlackColor ,TextAlignment = TextAlignment.Left, X = Application.GetRealWidth(176), Width = Application.GetRealWidth(600),
													Height = Application.GetRealHeight(69), Y = Application.GetRealHeight(92), IsBold=true  };

		public Button backBtn = new Button
		{ 
			Width = Application.GetRealWidth(30), Height = Application.GetRealWidth(51), X = Application.GetRealWidth(81), Y = Application.GetRealHeight(98) , UnSelectedImagePath= "ZigeeLogic/back.png" 
		};
		/// <summary>
		/// No X is set, and with width 132 this button reaches past the back icon, which sits at X
		/// 81 with width 30.
		/// </summary>
		public Button clickBtn = new Button { Width=Application.GetRealWidth(132), Height=Application.GetRealHeight(98), Y= Application.GetRealHeight(58) };
		/// <summary>
		/// Field initialisers run at construction, so this text is the floor name current when the
		/// TopView was created. Callers must update Text if the floor changes later.
		/// </summary>
		public Button foolrnameBtn = new Button { TextColor = Shared.Common.ZigbeeColor.Current.LogicTextBlackColor, TextAlignment = TextAlignment.Right,  X = Application.GetRealWidth(560), Width = Application.GetRealWidth(400),
													 Height = Application.GetRealHeight(69), Y = Application.GetRealHeight(92) , Text = Config.Instance.Home.GetCurrentFloorName };
		public Button dropdownBtn = new Button { TextColor = Shared.Common.ZigbeeColor.Current.LogicTextBlackColor ,TextAlignment = TextAlignment.Right,  Width = Application.GetRealWidth(72), Height = Application.GetRealWidth(72), Y = Application.GetRealHeight(92), X = Application.GetRealWidth(960) , UnSelectedImagePath= "ZigeeLogic/drop-down.png" };
		/// <summary>
		/// Spans X 560 to 1080, which covers both the floor label (560 to 960) and the drop-down
		/// icon (960 to 1032).
		/// </summary>
		public Button foolrclickBtn = new Button { Width = Application.GetRealWidth(520), Height = Application.GetRealHeight(72), Y = Application.GetRealHeight(92), X = Application.GetRealWidth(560)  };
		/// <summary>
		/// Always adds the title, back icon and its button. When yes is true it also adds the three
		/// floor controls. It returns the same RowLayout each call.
		/// </summary>
		public RowLayout TopRowView(bool yes = false)
		{

			topRowLayout.AddChidren(toptitleNameBtn);
			topRowLayout.AddChidren(backBtn);
			topRowLayout.AddChidren(clickBtn);
			if (yes)
            {
				topRowLayout.AddChidren(foolrnameBtn);
				topRowLayout.AddChidren(dropdownBtn);
				topRowLayout.AddChidren(foolrclickBtn);
			}
			return topRowLayout;
		}
	}
}
