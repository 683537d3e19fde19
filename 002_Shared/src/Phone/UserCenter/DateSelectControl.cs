/*
 * Shows a date as button text and lets the user pick a new one from a three-column year, month and
 * day picker. The chosen date is kept as an eight-character yyyyMMdd string in m_dateValue. The
 * dateValue setter parses that string and shows it in the format given at construction, and Year,
 * Month and Day read digits back out of it. A tap opens the picker, whose result is clamped to a
 * real month length and stored. DateSelectEvent fires only when the stored string changes.
 */
using System;
using System.Collections.Generic;

namespace Shared.Phone.UserCenter
{
    public class DateSelectControl : ButtonBase
    {
        public Action<string> DateSelectEvent;
        private string dateFomat = string.Empty;
        private string titleText = string.Empty;
        /// <summary>
        /// Holds the date as yyyyMMdd digits; until dateValue is set, Year, Month and Day all read
        /// 0 from this placeholder.
        /// </summary>
        string m_dateValue = "00000000";
        public string dateValue
        {
            // Input must be yyyyMMdd digits. The raw string is stored before it is parsed, so a
            // value that fails to convert or forms no real day throws after m_dateValue has
            // already changed.
            set
            {
                m_dateValue = value;
                var strDateValue = value;
                int year = Convert.ToInt32(strDateValue.Substring(0, 4));
                int month = Convert.ToInt32(strDateValue.Substring(4, 2));
                int day = Convert.ToInt32(strDateValue.Substring(6, 2));
                var newTime = new DateTime(year, month, day);
                Text = newTime.ToString(dateFomat);
            }
            get
            {
                return m_dateValue;
            }
        }
        public int Year
        {
            get
            {
                var strDateValue = m_dateValue;
                return Convert.ToInt32(strDateValue.Substring(0, 4));
            }
        }
        public int Month
        {
            get
            {
                var strDateValue = m_dateValue;
                return Convert.ToInt32(strDateValue.Substring(4, 2));
            }
        }
        public int Day
        {
            get
            {
                var strDateValue = m_dateValue;
                return Convert.ToInt32(strDateValue.Substring(6, 2));
            }
        }
        public DateSelectControl(string i_titleText = "",string i_dateFomat = "yyyy/MM/dd")
        {
            dateFomat = i_dateFomat;
            titleText = i_titleText;
            // Text is filled with today's date only so that GetRealWidthByText can size the button
            // for a date in this format. It is then cleared, so nothing shows until dateValue is
            // set.
            var dtNow = DateTime.Now.ToString(i_dateFomat);
            base.TextSize = 12;
            Text = dtNow;
            InitSize(GetRealWidthByText(), Application.GetRealHeight(50));
            Text = string.Empty;
            ButtonClickEvent += (sender, e) =>
            {
                DoSelectDate();
            };
        }
        private void DoSelectDate()
        {
            var listYear = new List<string>();
            int iDateNowYear = Convert.ToInt32(DateTime.Now.ToString("yyyy"));
            //最近5年
            for (var i = 0; i < 6; i++)
            {
                // Inserting at the front puts the six years in order from oldest to newest, ending
                // at the current year.
                listYear.Insert(0, (iDateNowYear - i).ToString());
            }
            //月
            var listMonth = new List<string>();
            var strMonth = Language.StringByID(R.@string.ID_15497);
            for (var i = 1; i <= 12; i++)
            {
                // Each entry is a two-digit number followed by a localized suffix, so Substring(0,
                // 2) in the picker callback gets the number back; for example "07" plus the suffix
                // gives 7.
                listMonth.Add(i.ToString().PadLeft(2, '0') + strMonth);
            }
            //日
            var listDay = new List<string>();
            var strDay = Language.StringByID(R.@string.ID_15498);
            for (var i = 1; i <= 31; i++)
            {
                // The day column always offers 31 days whatever the month; GetRightDateText clamps
                // the result afterwards.
                listDay.Add(i.ToString().PadLeft(2, '0') + strDay);
            }

            // The picker returns indices into the three lists. The three IndexOf arguments
            // preselect the current year, month and day, and IndexOf gives -1 when a part is not
            // listed, for example a year outside the six-year range or the 00 placeholder.
            PickerView.ShowNormal(listYear, listMonth, listDay, (year, month, day) =>
                {
                    var newValue = GetRightDateText(
                        Convert.ToInt32(listYear[year]),
                        Convert.ToInt32(listMonth[month].Substring(0, 2)),
                        Convert.ToInt32(listDay[day].Substring(0, 2)));
                    // This is compared before the assignment below overwrites dateValue, so
                    // picking the same date again refreshes the text but raises no event.
                    var isChanged = newValue != dateValue;
                    dateValue = newValue;
                    if (isChanged)
                    {
                        DateSelectEvent?.Invoke(newValue);
                    }
                },
                listYear.IndexOf(m_dateValue.Substring(0, 4)),
                listMonth.IndexOf(m_dateValue.Substring(4, 2) + strMonth),
                listDay.IndexOf(m_dateValue.Substring(6, 2) + strDay),
                 titleText,
                Language.StringByID(R.@string.ID_15056), Language.StringByID(R.@string.ID_15016));
        }
        /// <summary>
        /// Clamps the day to the month's length and formats the result as yyyyMMdd. For example,
        /// month 4 with day 31 becomes day 30, and month 2 with day 30 becomes 29 in a leap year
        /// and 28 otherwise. Months not listed keep their day.
        /// </summary>
        private string GetRightDateText(int year, int month, int day)
        {
            switch (month)
            {
                case 4:
                case 6:
                case 9:
                case 11:
                    if (day > 30)
                    {
                        day = 30;
                    }
                    break;
                case 2:
                    // Gregorian rule: the year is divisible by 4 and not by 100, or it is
                    // divisible by 400.
                    if (year % 4 == 0 && year % 100 != 0 || year % 400 == 0) //闰年
                    {
                        if (day > 29)
                        {
                            day = 29;
                        }
                    }
                    else
                    {
                        if (day > 28)
                        {
                            day = 28;
                        }
                    }
                    break;
            }
            return year.ToString() + month.ToString().PadLeft(2, '0') + day.ToString().PadLeft(2, '0');
        }
    }
}
