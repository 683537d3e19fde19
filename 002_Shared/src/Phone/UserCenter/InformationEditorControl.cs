/*
 * Builds a white panel with rounded top corners at the bottom of a given frame, holding a title
 * and a FrameListControl for rows. InitControl runs first and returns the list for the caller to
 * fill. FinishInitControl then may add a spacer for the bottom button and resizes the list and
 * panel to fit the rows. The panel never ends up below its initial height, and an enclosing
 * VerticalFrameControl, if found, is asked to adjust its height afterwards.
 */
namespace Shared.Phone.UserCenter
{
    public class InformationEditorControl
    {
        FrameLayout detailBackFrame;

        FrameListControl listview;

        int minHeight = -1;

        /// <summary>
        /// When real is true, Height is taken as design units and scaled; otherwise it is used as
        /// pixels.
        /// </summary>
        public FrameListControl InitControl(FrameLayout bodyFrameLayout, string title, int Height, bool real = true)
        {
            if (real)
            {
                Height = Application.GetRealHeight(Height);
            }

            //详情
            detailBackFrame = new FrameLayout();
            detailBackFrame.Height = Height;
            detailBackFrame.BackgroundColor = UserCenterColor.Current.White;
            detailBackFrame.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            detailBackFrame.Gravity = Gravity.BottomCenter;
            bodyFrameLayout.AddChidren(detailBackFrame);
            // The initial height is kept as the lower bound for the resize in FinishInitControl.
            minHeight = detailBackFrame.Height;
            //信息
            Shared.Phone.UserCenter.NormalViewControl tabTitle = new Shared.Phone.UserCenter.NormalViewControl(800, 60, true);
            tabTitle.X = ControlCommonResourse.XXLeft;
            tabTitle.Y = Application.GetRealHeight(81);
            tabTitle.TextSize = 15;
            tabTitle.TextColor = UserCenterColor.Current.TextColor2;
            tabTitle.Text = title;
            detailBackFrame.AddChidren(tabTitle);
            listview = new FrameListControl(12);
            listview.Y = tabTitle.Bottom + Application.GetRealHeight(17);
            // The list fills the rest of the panel below the title and its 17-unit gap.
            listview.Height = Height - tabTitle.Bottom - Application.GetRealHeight(17);
            detailBackFrame.AddChidren(listview);
            return listview;
        }

        public void FinishInitControl(bool HadBottomButton = true, bool mandatoryAdjustment = false)
        {
            if (HadBottomButton)
            {
                // The button is created only to read its Yaxis; it is never added to a view.
                BottomClickButton button = new BottomClickButton(907);
                // rowSpace is set to 0 just for adding the spacer and then restored, so the normal
                // spacing is not applied to the spacer.
                int oldRowLayoutSpace = listview.rowSpace;
                listview.rowSpace = 0;
                FrameLayout temp = new FrameLayout();
                // The spacer's height is the distance from the button's top to the bottom of the
                // body frame, plus 23 units, so the last real row ends above the button.
                temp.Height = ControlCommonResourse.BodyFrameHeight - button.Yaxis + Application.GetRealHeight(23);
                listview.AddChidren(temp);
                listview.rowSpace = oldRowLayoutSpace;
            }

            int listViewRealRect = GetLocationMostLastViewBottom();

            // Unless mandatoryAdjustment is set, nothing changes while the content plus 23 units
            // fits. Example: with list height 800 and rows ending at 600, 623 < 800 and the method
            // returns. With rows ending at 900, the list becomes 923.
            if (mandatoryAdjustment == false && listViewRealRect + Application.GetRealHeight(23) < listview.Height)
            {
                return;
            }

            listview.Height = listViewRealRect + Application.GetRealHeight(23);
            int resultHeight = listview.Bottom;
            // The panel keeps at least its initial height even if the list became shorter, which
            // can only happen with mandatoryAdjustment.
            if (minHeight > resultHeight)
            {
                resultHeight = minHeight;
            }
            detailBackFrame.Height = resultHeight;
            VerticalFrameControl frameBody = GetVerticalFrameControl(listview);
            if (frameBody != null)
            {
                frameBody.AdjustTableHeight();
            }
        }

        private VerticalFrameControl GetVerticalFrameControl(FrameListControl listview)
        {
            ViewGroup vg = listview.Parent;
            while (vg != null)
            {
                if (vg is VerticalFrameControl)
                {
                    return vg as VerticalFrameControl;
                }

                vg = vg.Parent;
            }

            return null;
        }

        /// <summary>
        /// Returns -1 for an empty list, so a forced adjustment then sets the list height to 23
        /// scaled units minus 1.
        /// </summary>
        private int GetLocationMostLastViewBottom()
        {
            int maxHeight = -1;

            for (int i = 0; i < listview.ChildrenCount; i++)
            {
                var child = listview.GetChildren(i);
                if (child.Bottom > maxHeight)
                {
                    maxHeight = child.Bottom;
                }
            }

            return maxHeight;
        }
    }
}
