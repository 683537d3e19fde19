/*
 * Supplies the bottom-sheet parts that the time pickers share: a shadow layer, a panel with
 * rounded top corners, cancel, title and finish buttons, and a separator line. The controls are
 * instance fields, so they are created once per row and reused on every opening. A subclass fills
 * the panel with BottomRadiusFrameLayout, adds its own content, shows the shadow layer on a page
 * and wires the buttons.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Shared.Phone.UserCenter;
using Android.Graphics;
using Android.Graphics.Drawables;
using Shared.Common;
using Shared;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class AirerTimeBaseLayout : FrameRowControl
    {
        /// <summary>
        /// Full-page layer that holds the panel; adding it to a page shows the sheet and removing
        /// it hides it.
        /// </summary>
        public FrameLayout shadowRadiusFrameLayout = new FrameLayout() { BackgroundColor = 0x0F000000 };
        /// <summary>
        /// The panel's Y of 1207 and height of 714 are design units scaled by GetRealHeight, so its
        /// place follows the screen size.
        /// </summary>
        public FrameLayout bottomRadiusFrameLayout = new FrameLayout()
        {
            Height = Application.GetRealHeight(714),
            Y = Application.GetRealHeight(1207),
            BackgroundColor = ZigbeeColor.Current.XMWhite
        };
        public Button btnCancel = new Button()
        {
            X = Application.GetRealWidth(81),
            Y = Application.GetRealHeight(40),
            Height = Application.GetRealHeight(58),
            Width = Application.GetRealWidth(101),            
            Text = Language.StringByID(R.MyInternationalizationString.Cancel),
            TextColor = ZigbeeColor.Current.XMGray3,
            TextSize = 14
        };
        public Button btnBottomTitle = new Button()
        {
            X = Application.GetRealWidth(396),
            Y = Application.GetRealHeight(35),
            Height = Application.GetRealHeight(63),
            Width = Application.GetRealWidth(284),
            TextColor = ZigbeeColor.Current.XMBlack,
            TextSize = 16
        };
        /// <summary>
        /// Finish and Cancel have no handlers here; the subclass assigns them each time it opens
        /// the sheet.
        /// </summary>
        public Button btnFinish = new Button()
        {
            X = Application.GetRealWidth(919),
            Y = Application.GetRealHeight(40),
            Height = Application.GetRealHeight(58),
            Width = Application.GetRealWidth(101),
            Text = Language.StringByID(R.MyInternationalizationString.Complete),
            TextColor = ZigbeeColor.Current.XMOrange,
            TextSize = 14
        };
        public Button line = new Button()
        {
            Y = Application.GetRealHeight(138),
            Height = 1,
            BackgroundColor = ZigbeeColor.Current.XMRowLine
        };
        public AirerTimeBaseLayout(int i_ChidrenYaxis = 0) : base(i_ChidrenYaxis)
        { 
        }
        /// <summary>
        /// Nests the panel in the shadow layer, rounds its top-left and top-right corners with a
        /// 58-unit radius and adds the header controls. Callers clear the panel first, as the
        /// picker control does, because the same control objects are added again on each opening.
        /// </summary>
        public void BottomRadiusFrameLayout(FrameLayout frameLayout)
        {
            shadowRadiusFrameLayout.AddChidren(bottomRadiusFrameLayout);
            bottomRadiusFrameLayout.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            bottomRadiusFrameLayout.AddChidren(btnCancel);
            bottomRadiusFrameLayout.AddChidren(btnBottomTitle);
            bottomRadiusFrameLayout.AddChidren(btnFinish);
            bottomRadiusFrameLayout.AddChidren(line);
        }
    }
}
