/*
 * Builds one 160-unit-high row with an icon, a name label, a next arrow, a bottom divider line and
 * a row-sized button, and returns the frame. Callers set the icon, text and click handlers on the
 * public fields.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Shared.Common;
using Shared.R;

namespace Shared.Phone.Device.Logic
{
	public class FunView
	{
		public FrameLayout funFrameLayout = new FrameLayout { Height = Application.GetRealHeight(160), BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBlankBackgroundColor };
		public Button iconBtn = new Button { Width= Application.GetRealWidth(81), Height= Application.GetRealWidth(81), X = Application.GetRealWidth(58), Y= Application.GetRealHeight(55) };
		public Button funnameBtn = new Button { TextAlignment = TextAlignment.Left, TextColor = Shared.Common.ZigbeeColor.Current.LogicTextBlackColor, TextSize = 15, Y= Application.GetRealHeight(30)  , X=Application.GetRealWidth(176) , Height= Application.GetRealHeight(130), Width= Application.GetRealWidth(400)};
		public Button funnextBtn = new Button
		{ Width = Application.GetRealWidth(58), Height = Application.GetRealWidth(58), UnSelectedImagePath = "ZigeeLogic/next.png", X= Application.GetRealWidth(965) , Y= Application.GetRealHeight(66) };
		public Button lineBtn = new Button { Width = Application.GetRealWidth(850), Height = 1, X = Application.GetRealWidth(176), BackgroundColor= Shared.Common.ZigbeeColor.Current.LogicRowLayoutLineColor };
		public Button clickviewBtn = new Button { Height = Application.GetRealHeight(160) };
		/// <summary>
		/// Attaches the children in order and returns the same frame each time it is called.
		/// Nothing checks whether they were already attached.
		/// </summary>
		public FrameLayout FunFrameView()
        {
			funFrameLayout.AddChidren(iconBtn);
			funFrameLayout.AddChidren(funnameBtn);
			funFrameLayout.AddChidren(funnextBtn);
			// The line's Y is set from the frame height at call time, so the 1-unit divider lies
			// along the frame's bottom edge.
			lineBtn.Y = funFrameLayout.Height - 1;
			funFrameLayout.AddChidren(lineBtn);
			// clickviewBtn is given the same 160 height as the row and is added after the visible
			// parts.
			funFrameLayout.AddChidren(clickviewBtn);
			return funFrameLayout;
		}
	}
}
