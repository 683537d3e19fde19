/*
 * Lets the user pick a delay as minutes and seconds on a two-column picker, and reports the total
 * in seconds through FinishSelectEvent. ShowForm sets the title and builds the body.
 * InitMiddleFrame draws a timer icon, a caption, the picker and a finish button. The current
 * choice lives in a local variable that the picker's change handler updates and the finish handler
 * reads. CloseFormBefore drops the callback when the form closes.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserCenter;
namespace Shared.Phone.Category
{

    public class AdjustTargetAddDelayTimeForm : EditorCommonForm
    {
        public Action<int> FinishSelectEvent;
        public void ShowForm(int i_delayTime)
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.AddDelayTime));
            InitMiddleFrame(i_delayTime);
        }

        private void InitMiddleFrame(int i_delayTime)
        {
            // A zero input becomes one second because the picker has no 00:00 entry. Both handlers
            // below capture selectTime, so the finish handler reads the latest picker choice.
            var selectTime = i_delayTime;
            if (selectTime == 0)
            {
                selectTime = 1;
            }
            var alarmFrame = new FrameLayout();
            alarmFrame.Y = (Application.GetRealHeight(118));
            alarmFrame.Height = GetPictrueRealSize(207);
            alarmFrame.Width = GetPictrueRealSize(207);
            alarmFrame.BackgroundColor = UserCenterColor.Current.White;
            alarmFrame.Radius = (uint)GetPictrueRealSize(207) / 2;
            alarmFrame.Gravity = Gravity.CenterHorizontal;
            this.bodyFrameLayout.AddChidren(alarmFrame);
            // The inner disc is the outer circle's width less a 12-unit margin on each side, so it
            // sits centred as a ring inside it.
            var lineWidth = GetPictrueRealSize(207) - GetPictrueRealSize(12) - GetPictrueRealSize(12);

            var normalControl = new NormalViewControl(lineWidth, lineWidth, false);
            normalControl.BackgroundColor = 0xFFFEF1ED;
            normalControl.Radius = (uint)lineWidth / 2;
            normalControl.Gravity = Gravity.Center;
            alarmFrame.AddChidren(normalControl);

            var alarmImageContr = new IconViewControl(124, true);
            alarmImageContr.UnSelectedImagePath = "Item/Timer.png";
            alarmImageContr.Gravity = Gravity.Center;
            alarmFrame.AddChidren(alarmImageContr);

            var lineControl = new NormalViewControl(700, 62, true);
            lineControl.Y = (alarmFrame.Bottom + Application.GetRealHeight(34));
            lineControl.TextSize = (15);
            lineControl.TextID = (13122);
            lineControl.TextAlignment = TextAlignment.Center;
            lineControl.Gravity = Gravity.CenterHorizontal;
            this.bodyFrameLayout.AddChidren(lineControl);

            var middleFrame = new FrameLayout();
            middleFrame.BackgroundColor = UserCenterColor.Current.White;
            middleFrame.Y = (Application.GetRealHeight(611));
            middleFrame.Height = (Application.GetRealHeight(1500));
            middleFrame.Radius = (uint)Application.GetRealHeight(58);
            this.bodyFrameLayout.AddChidren(middleFrame);

            var timePicker = new UIPickerView();
            timePicker.Y = Application.GetRealHeight(127);
            timePicker.Height = Application.GetRealHeight(469 - 10);
            middleFrame.AddChidren(timePicker);
            var m_day = Language.StringByID(R.MyInternationalizationString.uMinute);
            var m_month = Language.StringByID(R.MyInternationalizationString.uSecond);
            List<string> listfirst = new List<string>();
            List<List<string>> listSecond = new List<List<string>>();
            // Builds 60 minute rows (00 to 59), each with its own list of seconds. Row 0 skips 00,
            // so the earliest value is 00:01; row 0 has 59 entries and rows 1 to 59 have 60.
            for (int i = 0; i <= 59; i++)
            {
                listfirst.Add(i.ToString().PadLeft(2, '0') + m_day);
                List<string> listSecondChildren = new List<string>();
                for (int j = 0; j <= 59; j++)
                {
                    if (i == 0 && j == 0)
                    {
                        continue;
                    }
                    listSecondChildren.Add(j.ToString().PadLeft(2, '0') + m_month);
                }
                listSecond.Add(listSecondChildren);
            }
            // A final 60-minute row with a single 00-second entry caps the range at 3600 seconds.
            listfirst.Add("60" + m_day);
            var list = new List<string>();
            list.Add("00" + m_month);
            listSecond.Add(list);
            // Maps seconds back to picker indexes. For example, 125 gives row 2, item 5 ("05"),
            // and 3600 gives row 60, item 0.
            var firstIdex = selectTime / 60;
            var secondIdex = selectTime % 60;
            // Row 0 lacks the 00 entry, so its items are shifted by one: 30 seconds is item 29,
            // and the zero-adjusted 1 second is item 0.
            if (firstIdex == 0)
            {
                secondIdex -= 1;
            }
            timePicker.setPicker(listfirst, listSecond);
            timePicker.setCurrentItems(firstIdex, secondIdex, 0);
            timePicker.OnSelectChangeEvent += delegate (int value1, int value2, int value3)
            {
                // Reads the two-digit prefixes of the chosen labels rather than the indexes, which
                // sidesteps the row-0 offset. For example, row 2 item 5 gives 2*60+5 = 125, and
                // row 0 item 0 gives 1.
                int selectHour = Convert.ToInt32(listfirst[value1].Substring(0, 2));
                int selectMin = Convert.ToInt32(listSecond[value1][value2].Substring(0, 2));
                selectTime = selectHour * 60 + selectMin;
            };

            var btnFinishControl = new BottomClickButton(907);
            btnFinishControl.TextID = (15657);
            this.bodyFrameLayout.AddChidren(btnFinishControl);
            // The callback receives the chosen delay in seconds before the form closes.
            btnFinishControl.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
            {
                if (i_delayTime == selectTime)
                {
                    CloseForm();
                }
                // 回调  
                if (this.FinishSelectEvent != null)
                {
                    this.FinishSelectEvent(selectTime);
                }
                CloseForm();

            };

        }

        /// <summary>
        /// Clears the callback before the base close logic runs, so the form no longer holds the
        /// caller's handler.
        /// </summary>
        public override void CloseFormBefore()
        {
            this.FinishSelectEvent = null;
            base.CloseFormBefore();
        }
    }
}
