/*
 * Builds a bottom panel with rounded top corners that holds a title row with cancel, title and
 * complete buttons, and sizes it by the row count passed to Show. The four child views are
 * attached only on the first Show, so one instance can be shown again with a different row count
 * and keep its children.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Shared.Common;
using Shared.R;

namespace Shared.Phone.Device.Logic
{
	public class CompleteView
	{
		public FrameLayout fraView = new FrameLayout { Width = Application.GetRealWidth(1080),  Height = Application.GetRealHeight(530), Y = Application.GetRealHeight(Method.H - 530), BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBackgroundColor };
		public RowLayout titleRow = new RowLayout { Height = Application.GetRealHeight(140), LineColor = Shared.Common.ZigbeeColor.Current.LogicRowLayoutLineColor };
		public Button Btncancel = new Button { TextID= MyInternationalizationString.cancel, TextColor= Shared.Common.ZigbeeColor.Current.LogicBtnCancelColor, Height= Application.GetRealHeight(140), Width= Application.GetRealWidth(150), X= Application.GetRealWidth(80), TextAlignment=TextAlignment.Left, TextSize=14 };
		public Button Btntitle = new Button { TextColor= Shared.Common.ZigbeeColor.Current.LogicBtnTypeColor, Height= Application.GetRealHeight(140), Width= Application.GetRealWidth(580), TextAlignment=TextAlignment.Center, X= Application.GetRealWidth(250), TextSize=16 };
		public Button Btncomplete = new Button { TextID= MyInternationalizationString.complete, TextColor= Shared.Common.ZigbeeColor.Current.LogicBtnCompleteColor, Height=Application.GetRealHeight(140), Width=Application.GetRealWidth(150), TextAlignment=TextAlignment.Right, X= Application.GetRealWidth(850), TextSize=14 };
		/// <summary>
		/// Resizes the panel for n rows of 160 units each, plus 211 units for the title area. The
		/// top edge moves up by 160 per row while the bottom stays fixed: with n = 2 the height is
		/// 531 and Y is 1390, and 531 + 1390 = 1921, the same sum as for any n. Each call
		/// overwrites the Height and Y set in the field initializer.
		/// </summary>
		public FrameLayout Show(int n)
        {
			fraView.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
			fraView.Height = Application.GetRealHeight(211 + 160 * n);
			fraView.Y = Application.GetRealHeight(1710 - 160 * n);
			// A parent on titleRow means an earlier call already attached all four children, so
			// they are not added a second time.
			if (titleRow.Parent==null)
            {
				fraView.AddChidren(titleRow);
				fraView.AddChidren(Btncancel);
				fraView.AddChidren(Btntitle);
				fraView.AddChidren(Btncomplete);
			}
			
			return fraView;
		}

	}
}
