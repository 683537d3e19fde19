/*
 * Builds a yearly repeat screen with a header, a start-date row and an end-date row. On first
 * display it fills the two date labels from Shared.Common.Logic.CurrentLogic.TimeAttribute when
 * its Repeat value is 4. The stored form is SelectMonDate, a list indexed by month minus one whose
 * ints carry one bit per day (bit 0 for day 1), plus SelectMonth, a bitmask of the months in use.
 * Show decodes that form into "MM/DD" label text and "MMDD" tags, and Time encodes the two tags
 * back into both fields. The tags are the only link between the two directions, so Time needs them
 * to hold the four-digit strings Show writes.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;

using Android.Widget;
using Shared;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;

namespace Shared.Phone.Device.Logic
{
    /// <summary>
    /// Keeps no selection state in fields; everything it reads or writes lives in the shared
    /// current logic's TimeAttribute.
    /// </summary>
    public class EveryyearPage : FrameLayout
    {

        /// <summary>
        /// Lays out the controls with absolute positions scaled by Application.GetRealWidth and
        /// GetRealHeight, wires the date-row handlers, then runs the first-entry initialization.
        /// Each call adds another full set of children, so it is meant to run once per instance.
        /// </summary>
        public void Show() 
        {
            BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicTopViewBackgroundColor;
            
            #region 界面
            FrameLayout showLayout = new FrameLayout()
            {
                Height = Application.GetRealHeight(140),
                Y = Application.GetRealHeight(80)
            };
            AddChidren(showLayout);
            Button showLayout1 = new Button() { TextID = Shared.R.MyInternationalizationString.cycle, TextSize = 16, TextColor = ZigbeeColor.Current.LogicTextBlackColor, IsBold = true };
            showLayout.AddChidren(showLayout1);
            Button leftLogo = new Button()
            {
                Width = Application.GetRealWidth(110),
                Height = Application.GetRealWidth(110),
                X = Application.GetRealWidth(20),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                UnSelectedImagePath = "ZigeeLogic/Back.png"
            };
            showLayout.AddChidren(leftLogo);
            // Closing only detaches the page; nothing is written back to the current logic here.
            leftLogo.MouseDownEventHandler += (sender, e) =>
            {
                this.RemoveFromParent();
            };
            //顶部行切换
            #region 
                RowLayout time = new RowLayout() { Height = Application.GetRealHeight(180), Y = Application.GetRealHeight(220) };
                AddChidren(time);
                //重复
                Button button = new Button() { X = Application.GetRealWidth(40), TextID = Shared.R.MyInternationalizationString.repeat, TextSize = 17, TextAlignment = Shared.TextAlignment.TopLeft, TextColor = ZigbeeColor.Current.LogicTextBlackColor };
                time.AddChidren(button);
                // The scroll area takes the rest of the design height: Method.H minus the 220
                // offset and the 180 height of the repeat row above it.
                VerticalScrolViewLayout vLayout = new VerticalScrolViewLayout();
                vLayout.Y = time.Bottom;
                vLayout.Height = Application.GetRealHeight(Method.H - 220 - 180);
                vLayout.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                AddChidren(vLayout);
                
                #region 开始时间
                RowLayout startTitle = new RowLayout() { Height = Application.GetRealHeight(180) };
                vLayout.AddChidren(startTitle);
                //开始时间
                Button startButton = new Button() { X = Application.GetRealWidth(40), TextAlignment = Shared.TextAlignment.TopLeft, Gravity = Gravity.Left | Gravity.CenterVertical, Width = Application.GetRealWidth(400), TextID = Shared.R.MyInternationalizationString.startdate, TextColor = ZigbeeColor.Current.LogicTextBlackColor };
                startTitle.AddChidren(startButton);
                // Tag starts as the int 0 and becomes a "MMDD" string only when the initialization
                // below finds stored days; Time parses it as that string.
                Button startdate = new Button() { Width = Application.GetRealWidth(400), Height = Application.GetRealHeight(180), X = Application.GetRealWidth(440), Gravity = Gravity.Left | Gravity.CenterVertical, Tag = 0, TextAlignment = Shared.TextAlignment.TopLeft, TextColor = ZigbeeColor.Current.LogicTextBlackColor };
                startTitle.AddChidren(startdate);
                Button startnext = new Button() { Width = Application.GetRealWidth(110), Height = Application.GetRealWidth(110), UnSelectedImagePath = "ZigeeLogic/next.png", X = Application.GetRealWidth(940), Gravity = Gravity.Left | Gravity.CenterVertical };
                startTitle.AddChidren(startnext);
                #endregion
                #region 结束时间
                RowLayout endTitle = new RowLayout() { Height = Application.GetRealHeight(180) };
                vLayout.AddChidren(endTitle);
                //结束时间
                Button endButton = new Button() { X = Application.GetRealWidth(40), TextAlignment = Shared.TextAlignment.TopLeft, Gravity = Gravity.Left | Gravity.CenterVertical, TextID = Shared.R.MyInternationalizationString.enddate, Width = Application.GetRealWidth(400), TextColor = ZigbeeColor.Current.LogicTextBlackColor};
                endTitle.AddChidren(endButton);
                // Same layout as the start value; its Tag likewise starts at 0.
                Button enddate = new Button() { Width = Application.GetRealWidth(400), Height = Application.GetRealHeight(180), X = Application.GetRealWidth(440), Gravity = Gravity.Left | Gravity.CenterVertical, Tag = 0, TextAlignment = Shared.TextAlignment.TopLeft, TextColor = ZigbeeColor.Current.LogicTextBlackColor }; enddate.TextColor = ZigbeeColor.Current.LogicTextBlackColor;
                endTitle.AddChidren(enddate);
                Button endnext = new Button() { Width = Application.GetRealWidth(110), Height = Application.GetRealWidth(110), UnSelectedImagePath = "ZigeeLogic/next.png", X = Application.GetRealWidth(940), Gravity = Gravity.Left | Gravity.CenterVertical };
                endTitle.AddChidren(endnext);
                #endregion
                //开始时间选择
                EventHandler<MouseEventArgs> StartTime = (sender, e) =>
                {
                    //得到日期
                    List<System.Collections.Generic.KeyValuePair<string, string[]>> dic = new List<System.Collections.Generic.KeyValuePair<string, string[]>>();
                    //遍历月
                    for (int j = 1; j <= 12; j = j + 1)
                    {
                        // Day counts come from the current year, so February yields 29 entries in
                        // a leap year and 28 otherwise; each month becomes one pair of an "N
                        // month" label and its "N day" labels, giving 12 pairs.
                        int DevDay = DateTime.DaysInMonth(DateTime.Now.Year, j);
                        List<string> devday = new List<string>();
                        for (int i = 1; i <= DevDay; i = i + 1)
                        {
                            devday.Add(i + " " + Language.StringByID(Shared.R.MyInternationalizationString.day));
                        }
                        dic.Add(new System.Collections.Generic.KeyValuePair<string, string[]>(j + " " + Language.StringByID(Shared.R.MyInternationalizationString.month), devday.ToArray()));
                    }
                };
                //结束时间选择
                EventHandler<MouseEventArgs> EndTime = (sender, e) =>
                {
                    //得到日期
                    List<System.Collections.Generic.KeyValuePair<string, string[]>> dic = new List<System.Collections.Generic.KeyValuePair<string, string[]>>();
                    //遍历月
                    for (int j = 1; j <= 12; j = j + 1)
                    {
                        // Built the same way as the start list, independently of it.
                        int DevDay = DateTime.DaysInMonth(DateTime.Now.Year, j);
                        List<string> devday = new List<string>();
                        for (int i = 1; i <= DevDay; i = i + 1)
                        {
                            devday.Add(i + " " + Language.StringByID(Shared.R.MyInternationalizationString.day));
                        }
                        dic.Add(new System.Collections.Generic.KeyValuePair<string, string[]>(j + " " + Language.StringByID(Shared.R.MyInternationalizationString.month), devday.ToArray()));
                    }
                };
                // Every control of the start row shares one handler, so tapping the row, its
                // label, its value or its arrow reaches the same code.
                startTitle.MouseUpEventHandler += StartTime;
                startdate.MouseUpEventHandler += StartTime;
                startButton.MouseUpEventHandler+= StartTime;
                startnext.MouseUpEventHandler += StartTime;
                
                // The end row is wired the same way to its own handler.
                endTitle.MouseUpEventHandler += EndTime;
                endButton.MouseUpEventHandler+= EndTime;
                enddate.MouseUpEventHandler += EndTime;
                endnext.MouseUpEventHandler += EndTime;
            #endregion
            #endregion

           #region 首次进入时初始化
            // Repeat value 4 marks a yearly schedule, the same value Time writes. Any other value
            // leaves both labels empty with their Tag at 0.
            if (Shared.Common.Logic.CurrentLogic.TimeAttribute.Repeat == 4)
            {
                Dictionary<int, int> yearDateDic = new Dictionary<int, int>();
                if (Shared.Common.Logic.CurrentLogic.TimeAttribute.SelectMonDate.Count != 0)
                {
                    // Index i holds month i+1; months whose value is 0 have no selected day and
                    // are left out, so the dictionary keys are the selected months in ascending
                    // order.
                    for (int i = 0; i < Shared.Common.Logic.CurrentLogic.TimeAttribute.SelectMonDate.Count; i++)
                    {
                        int value = Shared.Common.Logic.CurrentLogic.TimeAttribute.SelectMonDate[i];
                        //int decimal转2进制   得到每个月的字符串 
                        if (value != 0)
                        {
                            yearDateDic.Add(i + 1, value);
                        }
                    }
                }
                //开始界面显示
                if (yearDateDic.Count != 0 && yearDateDic.Count == 1)
                {
                    string monthDateString1 = "";
                    string month = "";
                    int startDay = 0;
                    int endDay = 0;
                    foreach (var d in yearDateDic)
                    {
                        var m = d.Key;
                        int value = d.Value;
                        string monthDateString = Convert.ToString(value, 2);
                        // Left-pads the binary form to 32 digits so that, after the reversal
                        // below, position j is bit j, meaning day j+1.
                        string dd = monthDateString.Insert(0, new string('0', 32 - monthDateString.Length));
                        //将2进制字符串倒序
                        for (int j = 31; j >= 0; j--)
                        {
                            // Example: value 28 is binary 11100; reversed and padded it has 1s at
                            // positions 2, 3 and 4, meaning days 3 to 5.
                            monthDateString1 += dd.Substring(j, 1);
                        }
                        //获取开始时间
                        for (int j = 0; j < monthDateString1.Length; j++)
                        {
                            string d1 = monthDateString1.Substring(j, 1);
                            if (d1 == "1")
                            {
                                // The lowest set bit is the start day: 3 for value 28.
                                startDay = j + 1;
                                break;
                            }
                        }
                        //获取结束时间
                        for (int j = 0; j < monthDateString1.Length; j++)
                        {
                            string d1 = monthDateString1.Substring(j, 1);
                            if (d1 == "1")
                            {
                                // No break here, so the last set bit wins and becomes the end day:
                                // 5 for value 28.
                                endDay = j + 1;
                            }
                        }
                        // Months below 10 get a leading zero so the tag is always two month digits
                        // followed by two day digits, the layout Time slices with Substring(0, 2)
                        // and Substring(2, 2).
                        if (m.ToString().Length < 2)
                        {
                            month = "0" + m.ToString();
                        }
                        else
                        {
                            month = m.ToString();
                        }
                        // Example: month 3 with value 28 shows 03/03 and 03/05 and stores the tags
                        // 0303 and 0305.
                        startdate.Text = month + "/" + (startDay.ToString().Length < 2 ? "0" + startDay.ToString() : startDay.ToString());
                        enddate.Text = month + "/" + (endDay.ToString().Length < 2 ? "0" + endDay.ToString() : endDay.ToString());
                        startdate.Tag = month + (startDay.ToString().Length < 2 ? "0" + startDay.ToString() : startDay.ToString());
                        enddate.Tag = month + (endDay.ToString().Length < 2 ? "0" + endDay.ToString() : endDay.ToString());
                    }
                }
                else
                {
                    // With several months, start comes from the lowest bit of the first entry and
                    // end from the highest bit of the last entry. Months in between are not read.
                    // This relies on enumeration following insertion order, which is ascending
                    // month. A range crossing the new year holds January and December with a gap
                    // between: it starts after the gap and ends before it.
                    bool newYear = yearDateDic.ContainsKey(1) && yearDateDic.ContainsKey(12) && yearDateDic.Count < 12;
                    // count is the position in ascending month order, used when the range does not
                    // cross the new year: keys 3, 4, 5 take the start from March at count 0 and
                    // the end from May at count 2.
                    int count = 0;
                    foreach (var d in yearDateDic)
                    {
                        // The strings are reset on every pass because this loop visits several
                        // months.
                        string monthDateString1 = "";
                        string month = ""; string enddd = "";
                        int endDay = 0;
                        int endDay1 = 0;
                        var m = d.Key;
                        int value = d.Value;
                        string monthDateString = Convert.ToString(value, 2);
                        string dd = monthDateString.Insert(0, new string('0', 32 - monthDateString.Length));
                        //将2进制字符串倒序
                        for (int j = 31; j >= 0; j--)
                        {
                            monthDateString1 += dd.Substring(j, 1);
                        }
                        if (m.ToString().Length < 2)
                        {
                            enddd = "0" + m.ToString();
                        }
                        else
                        {
                            enddd = m.ToString();
                        }
                        // Only the first month of the range sets the start label.
                        if (newYear ? m != 1 && !yearDateDic.ContainsKey(m - 1) : count == 0)
                        {
                            //获取开始时间
                            for (int j = 0; j < monthDateString1.Length; j++)
                            {
                                string d1 = monthDateString1.Substring(j, 1);
                                if (d1 == "1")
                                {
                                    // endDay here holds the start day: the lowest set bit of the
                                    // month that opens the range.
                                    endDay = j + 1;
                                    break;
                                }
                            }
                            // Example across the new year: keys 1, 2, 11, 12 make newYear true; 11
                            // is the only key other than 1 whose previous month is missing, so
                            // November sets the start, and 2 is the only key other than 12 whose
                            // next month is missing, so February sets the end.
                            startdate.Text = enddd + "/" + (endDay.ToString().Length < 2 ? "0" + endDay.ToString() : endDay.ToString());
                            startdate.Tag = enddd + (endDay.ToString().Length < 2 ? "0" + endDay.ToString() : endDay.ToString());
                        }
                        // Only the last month of the range sets the end label.
                        if (newYear ? m != 12 && !yearDateDic.ContainsKey(m + 1) : count == yearDateDic.Count - 1)
                        {
                            //获取结束时间
                            for (int j = 0; j < monthDateString1.Length; j++)
                            {
                                string d1 = monthDateString1.Substring(j, 1);
                                if (d1 == "1")
                                {
                                    // endDay1 keeps the highest set bit of the month that closes
                                    // the range.
                                    endDay1 = j + 1;
                                }
                            }
                            enddate.Text = enddd + "/" + (endDay1.ToString().Length < 2 ? "0" + endDay1.ToString() : endDay1.ToString());
                            enddate.Tag = enddd + (endDay1.ToString().Length < 2 ? "0" + endDay1.ToString() : endDay1.ToString());
                        }
                        // Advanced on every pass so the last entry is recognised by count == Count
                        // - 1.
                        count++;
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// Encodes the two "MMDD" tags into SelectMonDate and SelectMonth and sets Repeat to 4, the
        /// value Show checks on entry. Both tags must hold the four-digit strings Show writes.
        /// </summary>
        private void Time(Button btnStartdate, Button btndateEnddate)
        {
            DateTime date = DateTime.Now;
            Shared.Common.Logic.CurrentLogic.TimeAttribute.Repeat = 4;
            int startday = int.Parse(btnStartdate.Tag.ToString());
            int enday = int.Parse(btndateEnddate.Tag.ToString());
            // Example: tag "0305" gives month 3 from characters 0 and 1 and day 5 from characters
            // 2 and 3.
            int startmonth = int.Parse(btnStartdate.Tag.ToString().Substring(0, 2));
            int enmonth = int.Parse(btndateEnddate.Tag.ToString().Substring(0, 2));
            int startdayy = int.Parse(btnStartdate.Tag.ToString().Substring(2, 2));
            int endayy = int.Parse(btndateEnddate.Tag.ToString().Substring(2, 2));
            // One int per month at index month minus one; months outside the range stay 0, which
            // Show reads as not selected.
            int[] datec = new int[12];
            int monthi = 0;
            int monthii = 0;
            // Same month: only the days from the start day to the end day of that one month are
            // set.
            if (startmonth == enmonth)
            {
                for (int k = 1; k < 13; k++)
                {
                    if (startmonth == enmonth && k == startmonth)
                    {
                        // monthi is the month's bit in SelectMonth, 1 shifted left by month minus
                        // 1: month 3 gives 4.
                        switch (k)
                        {
                            case 1: monthi = 1; break;
                            case 2: monthi = 2; break;
                            case 3: monthi = 4; break;
                            case 4: monthi = 8; break;
                            case 5: monthi = 16; break;
                            case 6: monthi = 32; break;
                            case 7: monthi = 64; break;
                            case 8: monthi = 128; break;
                            case 9: monthi = 256; break;
                            case 10: monthi = 512; break;
                            case 11: monthi = 1024; break;
                            case 12: monthi = 2048; break;
                        }
                        //获取月份天数
                        string datestring = "";
                        // Digits are written from day 32 down to day 1, so the last digit is bit 0
                        // and day j lands on bit j-1. Example: days 3 to 5 end the string with
                        // 11100, which Convert.ToInt32 in base 2 reads as 28, the value Show
                        // decodes back to 03/03 to 03/05.
                        for (int j = 32; j > 0; j--)
                        {
                            if (j >= startdayy && j <= endayy)
                            {
                                datestring += "1";
                            }
                            else
                            {
                                datestring += "0";
                            }
                        }
                        int times = Convert.ToInt32(datestring, 2);
                        // A single month, so the mask is just that month's bit.
                        monthii = monthi;
                        datec[k - 1] = times;
                    }
                }
            }
            else
            {
                for (int k = 1; k < 13; k++)
                {
                    // Covers the months from start to end inclusive. If the start month is after
                    // the end month, the range crosses the new year: the start month to December
                    // and January to the end month.
                    if (startmonth < enmonth ? k >= startmonth && k <= enmonth : k >= startmonth || k <= enmonth)
                    {
                        switch (k)
                        {
                            case 1: monthi = 1; break;
                            case 2: monthi = 2; break;
                            case 3: monthi = 4; break;
                            case 4: monthi = 8; break;
                            case 5: monthi = 16; break;
                            case 6: monthi = 32; break;
                            case 7: monthi = 64; break;
                            case 8: monthi = 128; break;
                            case 9: monthi = 256; break;
                            case 10: monthi = 512; break;
                            case 11: monthi = 1024; break;
                            case 12: monthi = 2048; break;
                        }
                        //获取月份天数
                        string datestring = "";
                        // Day counts use the current year, so a range through February covers day
                        // 29 only in a leap year.
                        int days = DateTime.DaysInMonth(date.Year, k);
                        if (k == startmonth)
                        {
                            // Start month: from the start day to the month's last day. Example:
                            // tag 0320 sets March days 20 to 31.
                            for (int j = 32; j > 0; j--)
                            {
                                if (j >= startdayy && j <= days)
                                {
                                    datestring += "1";
                                }
                                else
                                {
                                    datestring += "0";
                                }
                            }
                        }
                        else if (k == enmonth)
                        {
                            // End month: day 1 to the end day; j >= 0 holds for every j this loop
                            // visits.
                            for (int j = 32; j > 0; j--)
                            {
                                if (j >= 0 && j <= endayy)
                                {
                                    datestring += "1";
                                }
                                else
                                {
                                    datestring += "0";
                                }
                            }
                        }
                        else
                        {
                            // Months strictly between start and end are filled completely.
                            for (int j = 32; j > 0; j--)
                            {
                                if (j >= 0 && j <= days)
                                {
                                    datestring += "1";
                                }
                                else
                                {
                                    datestring += "0";
                                }
                            }
                        }
                        int times = Convert.ToInt32(datestring, 2);
                        datec[k - 1] = times;
                        // Summing distinct month bits builds the mask: March to May gives 4 + 8 +
                        // 16 = 28, and November to February gives 1 + 2 + 1024 + 2048 = 3075.
                        monthii = monthii + monthi;
                    }
                }
            }
            // Both fields are replaced, not merged, so days from any earlier selection are
            // dropped.
            Shared.Common.Logic.CurrentLogic.TimeAttribute.SelectMonth = monthii;
            Shared.Common.Logic.CurrentLogic.TimeAttribute.SelectMonDate = new List<int>(datec);
        }
    }
}
