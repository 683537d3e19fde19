/*
 * Builds one 130-unit-high device entry inside a vertical scroll list: an icon on the left and,
 * from X 222, a RowLayout with name, region, plain-text and state labels, with a divider
 * underneath. Show adds the frame to the list passed in and then fills it. The name, region and
 * plain labels start hidden, so only the state label shows until a caller makes the others
 * visible.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Shared.Common;
using Shared.R;


namespace Shared.Phone.Device.Logic
{
	public class SelectedDeviceView
	{
		public FrameLayout selecetdFrameLayout = new FrameLayout { Height= Application.GetRealHeight(130), BackgroundColor= Shared.Common.ZigbeeColor.Current.LogicBlankBackgroundColor };
		public Button iconBtn = new Button { Width= Application.GetRealWidth(81), Height=Application.GetRealWidth(81), X= Application.GetRealWidth(104), Y=Application.GetRealHeight(25) };
		/// <summary>
		/// SubViewWidth is set here, and the edit and del buttons below are created with text and
		/// colours but are not added by Show.
		/// </summary>
		public RowLayout stateRow = new RowLayout { Width= Application.GetRealWidth(858), Height= Application.GetRealHeight(130), X=Application.GetRealWidth(222), LineColor= Shared.Common.ZigbeeColor.Current.LogicBlankBackgroundColor, SubViewWidth= Application.GetRealWidth(184)};
		public Button ordinaryBtn = new Button { Width = Application.GetRealWidth(400), TextAlignment = TextAlignment.Left, Gravity = Gravity.CenterVertical, TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor, TextSize = 14 , Visible =false   };
		/// <summary>
		/// deviceNameBtn (Y 18, height 50) and regionNameBtn (Y 76, height 50) stack two text lines
		/// inside the 130-unit row.
		/// </summary>
		public Button deviceNameBtn = new Button {Y= Application.GetRealHeight(18), Height=Application.GetRealHeight(50), Width= Application.GetRealWidth(400), TextAlignment=TextAlignment.Left, TextColor= Shared.Common.ZigbeeColor.Current.LogicTextBlackColor, TextSize=14 , Visible=false   };
		public Button regionNameBtn = new Button  {  Y= Application.GetRealHeight(76), Width= Application.GetRealWidth(400), TextAlignment=TextAlignment.Left ,Height= Application.GetRealHeight(50)  , Text="", TextColor= Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor, Visible =false  };
		/// <summary>
		/// Placed at X 400 with width 400 and right-aligned text, so the state text ends at X 800
		/// inside stateRow, which is 858 wide.
		/// </summary>
		public Button selecetddevicestateBtn = new Button { Width= Application.GetRealWidth(400), Height= Application.GetRealHeight(130), Gravity=Gravity.CenterVertical, TextAlignment=TextAlignment.Right , X= Application.GetRealWidth(400), TextColor= Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor, TextSize=14  };
		public Button lineBtn = new Button {Width= Application.GetRealWidth(800) , Height=1, X= Application.GetRealWidth(222), BackgroundColor= Shared.Common.ZigbeeColor.Current.LogicRowLayoutLineColor };
		public Button edit = new Button { BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicEditBlackColor1, Text = Language.StringByID(MyInternationalizationString.edit), TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnSaveTextColor };
		public Button del = new Button { BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicDelBlackColor1, Text = Language.StringByID(MyInternationalizationString.del) };
		

		/// <summary>
		/// Adds the frame to middle first and then fills the frame and stateRow. Each call adds all
		/// of them again, so one instance is meant for one list entry.
		/// </summary>
		public void Show(VerticalScrolViewLayout middle)
        {
			middle.AddChidren(selecetdFrameLayout);
			selecetdFrameLayout.AddChidren(iconBtn);
			selecetdFrameLayout.AddChidren(stateRow);
			stateRow.AddChidren(deviceNameBtn);
			stateRow.AddChidren(regionNameBtn);
			stateRow.AddChidren(ordinaryBtn);
			stateRow.AddChidren(selecetddevicestateBtn);
			// Set from the frame height at call time, so the divider is the frame's bottom unit,
			// starting at X 222 like stateRow.
			lineBtn.Y = selecetdFrameLayout.Height - 1;
			selecetdFrameLayout.AddChidren(lineBtn);
		}
	}
}
