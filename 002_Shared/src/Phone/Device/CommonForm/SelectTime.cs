/*
 * Shows a bottom-sheet popup of fixed delay choices and reports the pick through TimeAction.
 * TempTime must be set before Init, because AddTime compares each row with it while the rows are
 * built; TimeAction must be set before the user confirms. Each row's tap handler moves the single
 * selection by swapping TempTimeBtn and TempSelectBtn and storing the row's value in TempTime.
 * Complete sends TempTime, the not-open line sends 0, and Cancel or a tap on the dimmed background
 * closes without calling TimeAction.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.Device.CommonForm
{
    /// <summary>
    /// Popup for choosing a scene delay time
    /// </summary>
    public class SelectTime : FrameLayoutBase
    {
        /// <summary>
        /// Receives the chosen delay: the selected value from Complete, or 0 from the not-open
        /// line.
        /// </summary>
        public Action<int> TimeAction;

        /// <summary>
        /// Label and tick of the currently selected row, kept so the next selection can clear them.
        /// </summary>
        private Button TempSelectBtn;
        private Button TempTimeBtn;

        /// <summary>
        /// Selected delay: read by AddTime for the first tick and overwritten by each row tap. If
        /// it matches no choice (e.g. 0 or 45), no row is ticked and Complete returns it unchanged.
        /// </summary>
        public int TempTime;

        public void Init()
        {
            var dialogLayout = new FrameLayout
            {
                BackgroundColor = ZigbeeColor.Current.GXCDailogBackGroundColor
            };
            AddChidren(dialogLayout);
            // Tapping the dimmed full-screen layer closes the popup without calling TimeAction.
            dialogLayout.MouseUpEventHandler += (sender, e) =>
            {
                RemoveFromParent();
            };

            var selectTimeLayout = new FrameLayout
            {
                Y = Application.GetRealHeight(596),
                Height = Application.GetRealHeight(1325),
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor
            };
            selectTimeLayout.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            dialogLayout.AddChidren(selectTimeLayout);

            var titleLayout = new FrameLayout
            {
                Height = Application.GetRealHeight(138)
            };
            selectTimeLayout.AddChidren(titleLayout);

            var cancelBtn = new Button
            {
                X = Application.GetRealWidth(80),
                Width = Application.GetRealWidth(300),
                TextAlignment = TextAlignment.CenterLeft,
                TextColor = ZigbeeColor.Current.GXCTextGrayColor,
                TextID = R.MyInternationalizationString.Cancel,
                TextSize = 14f
            };
            titleLayout.AddChidren(cancelBtn);

            var titleBtn = new Button
            {
                Width = Application.GetRealWidth(300),
                Gravity = Gravity.CenterHorizontal,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor2,
                TextID = R.MyInternationalizationString.Delay,
                TextSize = 16f
            };
            titleLayout.AddChidren(titleBtn);

            var confirmBtn = new Button
            {
                X = Application.GetRealWidth(700),
                Width = Application.GetRealWidth(300),
                TextAlignment = TextAlignment.CenterRight,
                TextColor = ZigbeeColor.Current.GXCTextSelectedColor2,
                TextID = R.MyInternationalizationString.Complete,
                TextSize = 14f
            };
            titleLayout.AddChidren(confirmBtn);

            var line = new FrameLayout
            {
                Y = titleLayout.Height - 1,
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor2
            };
            titleLayout.AddChidren(line);

            // Seven rows of 139 design units need 973, which fits the 981-high list, so scrolling
            // is turned off.
            var timeListView = new VerticalScrolViewLayout
            {
                Y = Application.GetRealHeight(207),
                Height = Application.GetRealHeight(981),
                ScrollEnabled = false,
                VerticalScrollBarEnabled = false
            };
            selectTimeLayout.AddChidren(timeListView);

            // Placeholder buttons that are never added to the layout; they let the first tap clear
            // a previous selection without a null check.
            TempSelectBtn = new Button();
            TempTimeBtn = new Button();

            var notOpenBtn = new Button
            {
                X = Application.GetRealWidth(80),
                Y = Application.GetRealHeight(1200),
                Width = Application.GetRealWidth(800),
                Height = Application.GetRealHeight(80),
                TextColor = ZigbeeColor.Current.GXCTextGrayColor4,
                TextID = R.MyInternationalizationString.NotOpen,
                TextAlignment = TextAlignment.CenterLeft,
                TextSize = 14f
            };
            selectTimeLayout.AddChidren(notOpenBtn);

            cancelBtn.MouseUpEventHandler += Close;
            confirmBtn.MouseUpEventHandler += Confrim_MouseEvent;
            notOpenBtn.MouseUpEventHandler += NotOpen_MouseEvent;

            // Fixed choices from 15 up to 3600, in the same units as SceneDelayTime, which the row
            // countdown reduces by one each second.
            var timeList = new List<int>();
            timeList.Add(15);
            timeList.Add(30);
            timeList.Add(60);
            timeList.Add(300);
            timeList.Add(900);
            timeList.Add(1800);
            timeList.Add(3600);
            foreach (var time in timeList)
            {
                AddTime(timeListView, time);
            }
        }

        /// <summary>
        /// Adds one row for timess: a label, a hidden tick and a separator line.
        /// </summary>
        private void AddTime(VerticalScrolViewLayout verticalScrolView, int timess)
        {
            var rowLayout = new FrameLayout
            {
                Height = Application.GetRealHeight(139),
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor
            };
            verticalScrolView.AddChidren(rowLayout);

            var contentLayout = new FrameLayout
            {
                Y = Application.GetRealHeight(12),
                Height = Application.GetRealHeight(127),
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor
            };
            rowLayout.AddChidren(contentLayout);

            var timeBtn = new Button
            {
                X = Application.GetRealWidth(80),
                Width = Application.GetRealWidth(500),
                TextAlignment = TextAlignment.CenterLeft,
                TextColor = ZigbeeColor.Current.GXCTextGrayColor4,
                SelectedTextColor = ZigbeeColor.Current.GXCTextBlackColor,
                IsSelected = false,
                TextSize = 14f
            };
            contentLayout.AddChidren(timeBtn);

            var selectBtn = new Button
            {
                X = Application.GetRealWidth(942),
                Width = GetPictrueRealSize(60),
                Height = GetPictrueRealSize(60),
                Gravity = Gravity.CenterVertical,
                UnSelectedImagePath = "Item/ItemSelected.png",
                Visible = false
            };
            contentLayout.AddChidren(selectBtn);

            var line = new FrameLayout
            {
                Y = rowLayout.Height - 1,
                Width = Application.GetRealWidth(919),
                Height = 1,
                Gravity = Gravity.CenterHorizontal,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor2
            };
            rowLayout.AddChidren(line);

            // Moves the single selection: clears the old label and tick, marks this row and stores
            // its value. It is attached to both the label and the row area, so tapping either one
            // selects the row.
            EventHandler<MouseEventArgs> selectEvent = (sender, e) =>
            {
                TempTimeBtn.IsSelected = false;
                TempSelectBtn.Visible = false;
                timeBtn.IsSelected = true;
                selectBtn.Visible = true;
                TempTimeBtn = timeBtn;
                TempSelectBtn = selectBtn;
                TempTime = timess;
            };
            timeBtn.MouseUpEventHandler += selectEvent;
            contentLayout.MouseUpEventHandler += selectEvent;

            timeBtn.Text = CommonFormResouce.GetTimeString(timess);
            // Preselects the row whose value equals TempTime, e.g. TempTime 300 ticks the 300 row.
            if (timess == TempTime)
            {
                timeBtn.IsSelected = true;
                selectBtn.Visible = true;
                TempTimeBtn = timeBtn;
                TempSelectBtn = selectBtn;
            }
        }

        private void Close(object sender, MouseEventArgs mouseEventArgs)
        {
            RemoveFromParent();
        }

        /// <summary>
        /// Reports TempTime even if nothing was tapped, so confirming right away returns the
        /// preselected delay.
        /// </summary>
        private void Confrim_MouseEvent(object sender, MouseEventArgs mouseEventArgs)
        {
            TimeAction(TempTime);
            RemoveFromParent();
        }

        private void NotOpen_MouseEvent(object sender, MouseEventArgs mouseEventArgs)
        {
            // Reports 0, which the SceneCategoryView caller treats as no change.
            TimeAction(0);
            RemoveFromParent();
        }
    }
}
