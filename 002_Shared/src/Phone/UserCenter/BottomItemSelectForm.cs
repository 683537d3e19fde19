/*
 * Shows a bottom sheet with a title, Cancel and Finish buttons, and a single-choice list of text
 * rows, each optionally with a second line. Up to nine rows go in a fixed FrameListControl sized
 * to fit them; longer lists go in a scrolling VerticalListControl capped at nine rows' height.
 * Rows are keyed by their index and the chosen one is kept in oldSelectContr. Finish reports that
 * index through FinishSelectEvent and then closes the form.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter
{
    public class BottomItemSelectForm : DialogCommonForm
    {
        /// <summary>
        /// Receives the zero-based index of the selected row, or -1 when nothing is selected and
        /// CancelCallEvent is set.
        /// </summary>
        public Action<int> FinishSelectEvent;
        /// <summary>
        /// When true, tapping the selected row deselects it; when false, it stays selected until
        /// another row is tapped.
        /// </summary>
        public bool SelectRowCanCancel = true;
        /// <summary>
        /// Only affects Finish pressed with no selection; the Cancel button closes without calling
        /// the event.
        /// </summary>
        public bool CancelCallEvent;
        private NormalSelectControl oldSelectContr;

        /// <summary>
        /// i_listBottomText may be null, or hold null entries for single-line rows; when given, it
        /// needs at least as many entries as i_listText. i_selectNo is the initially selected
        /// index, and a value outside the list, such as -1, selects nothing.
        /// </summary>
        public void ShowForm(string i_topText, List<string> i_listText, List<string> i_listBottomText, int i_selectNo)
        {
            InitMiddleFrame(i_topText, i_listText, i_listBottomText, i_selectNo);
        }

        private void InitMiddleFrame(string i_topText, List<string> i_listText, List<string> i_listBottomtext, int i_selectNo)
        {
            FrameListControl mainListView = null;
            VerticalListControl mainListView2 = null;

            var mainHeight = ControlCommonResourse.ListViewRowHeight + Application.GetRealHeight(12);
            // The extra 121 units equal the 63-unit top spacer plus the 58-unit bottom spacer.
            // With 12 items the height is nine rows plus 121 and the list scrolls; with 5 items it
            // is five rows plus 121.
            if (i_listText.Count > 9)
            {
                mainHeight = mainHeight * 9 + Application.GetRealHeight(121);
                mainListView2 = new VerticalListControl(12);
                mainListView2.Height = mainHeight;
                mainListView2.Gravity = Gravity.Bottom;
                mainListView2.BackgroundColor = UserCenterColor.Current.White;
                bodyFrameLayout.AddChidren(mainListView2);
            }
            else
            {
                mainHeight = mainHeight * i_listText.Count + Application.GetRealHeight(121);
                mainListView = new FrameListControl(12);
                mainListView.Height = mainHeight;
                mainListView.Gravity = Gravity.Bottom;
                mainListView.BackgroundColor = UserCenterColor.Current.White;
                bodyFrameLayout.AddChidren(mainListView);
            }

            // Exactly one of the two lists exists, and the divider and header are stacked above it
            // using its Y.
            var yy = mainListView != null ? mainListView.Y : mainListView2.Y;

            NormalViewControl lineView = new NormalViewControl(bodyFrameLayout.Width, ControlCommonResourse.BottomLineHeight, false);
            lineView.Y = yy - ControlCommonResourse.BottomLineHeight;
            lineView.BackgroundColor = UserCenterColor.Current.ButtomLine;
            bodyFrameLayout.AddChidren(lineView);

            FrameLayout topLayout = new FrameLayout();
            topLayout.Y = lineView.Y - Application.GetRealHeight(138);
            topLayout.BackgroundColor = UserCenterColor.Current.White;
            topLayout.Height = Application.GetRealHeight(138);
            // Only the header's top corners are rounded, so it joins the divider and the list
            // below it.
            topLayout.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            bodyFrameLayout.AddChidren(topLayout);

            NormalViewControl bottomTip = new NormalViewControl(topLayout.Width, Application.GetRealHeight(65), false);
            bottomTip.Y = Application.GetRealHeight(34);
            bottomTip.Text = i_topText;
            bottomTip.TextColor = UserCenterColor.Current.TextColor4;
            bottomTip.TextSize = 16;
            bottomTip.TextAlignment = TextAlignment.Center;
            topLayout.AddChidren(bottomTip);

            var cancelButton = new NormalViewControl(Application.GetRealWidth(200), topLayout.Height, false);
            cancelButton.X = Application.GetRealWidth(81);
            cancelButton.TextColor = UserCenterColor.Current.TextGrayColor1;
            cancelButton.TextID = R.MyInternationalizationString.uCancel;
            topLayout.AddChidren(cancelButton);

            cancelButton.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
             {
                 CloseForm();
             };

            var enableButton = new NormalViewControl(Application.GetRealWidth(200), topLayout.Height, false);
            // Mirrors the Cancel button, with the same 81-unit margin from the right edge and
            // right-aligned text.
            enableButton.X = topLayout.Width - cancelButton.X - Application.GetRealWidth(200);
            enableButton.TextAlignment = TextAlignment.Right;
            enableButton.TextColor = 0xFFFB744A;
            enableButton.TextID = R.MyInternationalizationString.uFinish;
            topLayout.AddChidren(enableButton);

            enableButton.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
            {
                // A selection wins. Without one, the event fires with -1 only when CancelCallEvent
                // is set, and the form closes in every case.
                if (FinishSelectEvent != null && oldSelectContr != null)
                {
                    // MainKeys holds the row index as text, set when the rows are built.
                    FinishSelectEvent(Convert.ToInt32(oldSelectContr.MainKeys));
                }
                else if (FinishSelectEvent != null && CancelCallEvent)
                {
                    FinishSelectEvent(-1);
                }

                CloseForm();
            };

            FrameLayout topHeadLayout = new FrameLayout();
            topHeadLayout.Height = Application.GetRealHeight(63);
            if (mainListView != null)
            {
                mainListView.AddChidren(topHeadLayout);
            }

            if (mainListView2 != null)
            {
                mainListView2.AddChidren(topHeadLayout);
            }

            var spaceHeight = mainListView != null ? mainListView.rowSpace : mainListView2.rowSpace;
            for (int i = 0; i < i_listText.Count; i++)
            {
                NormalSelectControl btnRow = null;
                // A null list or a null entry picks the single-line constructor.
                if (i_listBottomtext == null || i_listBottomtext[i] == null)
                {
                    btnRow = new NormalSelectControl(i_listText[i], spaceHeight / 2);
                }
                else
                {
                    btnRow = new NormalSelectControl(i_listText[i], i_listBottomtext[i], spaceHeight / 2);
                }

                // The offsets move the row's content from the default XXLeft margin to the 81-unit
                // margin used by the header buttons.
                btnRow.LeftOffset = Application.GetRealWidth(81) - ControlCommonResourse.XXLeft;
                btnRow.RightOffset = ControlCommonResourse.XXLeft - Application.GetRealWidth(81);
                if (mainListView != null)
                {
                    mainListView.AddChidren(btnRow);
                }

                if (mainListView2 != null)
                {
                    mainListView2.AddChidren(btnRow);
                }

                btnRow.InitControl(string.Empty);
                btnRow.MainKeys = i.ToString();
                // Tapping the selected row clears it only when SelectRowCanCancel is set. Tapping
                // another row moves the selection and deselects the previous row.
                btnRow.ButtonClickEvent += delegate
                {
                    if (btnRow.IsSelected)
                    {
                        if (SelectRowCanCancel)
                        {
                            btnRow.IsSelected = false;
                            oldSelectContr = null;
                        }
                    }
                    else
                    {
                        if (oldSelectContr != null)
                        {
                            oldSelectContr.IsSelected = false;
                        }

                        btnRow.IsSelected = true;
                        oldSelectContr = btnRow;
                    }
                };

                // The initial selection is applied without calling FinishSelectEvent.
                if (i == i_selectNo)
                {
                    btnRow.IsSelected = true;
                    oldSelectContr = btnRow;
                }

                // Dividers go between rows, not after the last one.
                if (i != i_listText.Count - 1)
                {
                    btnRow.AddBottomLine();
                }
            }

            // Only the scrolling list gets the 58-unit bottom spacer that the height calculation
            // already counted.
            if (mainListView2 != null)
            {
                FrameLayout move = new FrameLayout();
                move.Height = Application.GetRealHeight(58);
                if (mainListView2 != null)
                {
                    mainListView2.AddChidren(move);
                }
            }
        }
    }
}
