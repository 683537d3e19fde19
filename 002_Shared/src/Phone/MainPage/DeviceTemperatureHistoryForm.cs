/*
 * Shows a line chart of one sensor device's temperature, humidity or PM2.5 history over the last
 * day, week or month. ShowForm stores the device and builds two controls: a row of type buttons,
 * holding only the types the device supports, and a day/week/month menu. Either selection calls
 * RefreshEchartControl, which swaps in a fresh chart view and builds the chart on a worker thread.
 * Each Init*ChartControl method downloads raw readings once per type and range, keeps them in
 * dicHistoryData, averages them into time buckets with its Marge* partner, fills an ECharts option
 * template and renders it on the main thread. The selected type in nowSelectObjType drives value
 * conversion, rounding, unit, colours and tooltip text.
 */
using Android.Text;
using Android.Widget;
using Shared.Common;
using Shared.Phone.UserCenter;
using System;
using System.Collections.Generic;
using Android.Views;
using ZigBee.Device;
using Android.Graphics;
using Android.Webkit;
using static Android.Provider.UserDictionary;
using Newtonsoft.Json;
using Android.Net;
using static Android.Resource;
using Android.Bluetooth;
using Android.Graphics.Drawables;
using static Android.Print.PrintAttributes;
using Microsoft.AppCenter.Crashes;

namespace Shared.Phone.MainPage
{
    public class DeviceTemperatureHistoryForm : EditorCommonForm
    {
        /// <summary>
        /// Selected reading type, which stays -1 until a type is chosen. After that it is 1 for
        /// temperature, 2 for humidity and 3 for PM2.5. The conversion, rounding, unit, colour and
        /// tooltip helpers all branch on it, so it must be set before a chart is built.
        /// </summary>
        private int nowSelectObjType = -1;
        /// <summary>
        /// Key taken from the date menu: "1" day, "2" week, "3" month. RefreshEchartControl
        /// dispatches on it and ReadDataFromClound maps it to the request's timeType.
        /// </summary>
        private string nowSelectTimeType = "1";//默认按一天展示数据
        /// <summary>
        /// For example, humidity by week is stored under "2_2". Only non-null downloads are stored,
        /// so a failed request is tried again on the next refresh. A stored list is reused for the
        /// life of the form and re-bucketed against the current time on every render.
        /// </summary>
        Dictionary<string, List<HistoryData>> dicHistoryData = new Dictionary<string, List<HistoryData>>();//用于缓存一次请求的数据：objtype_timetype_list
        /// <summary>
        /// Host for the chart; RefreshEchartControl empties it and adds a new chart view each time.
        /// </summary>
        private HorizontalScrolViewLayout horizontalScrolView;
        /// <summary>
        /// Set by ShowForm; read by the capability checks and for the address, endpoint and gateway
        /// of the history request.
        /// </summary>
        private CommonDevice device = null;

        public void ShowForm(ZigBee.Device.CommonDevice i_device)
        {
            // The device must be stored before InitMiddleFrame, because the type buttons and every
            // later request read it.
            device = i_device;
            // The page itself does not scroll; the chart host is sized to fill the rest of the
            // body instead.
            ScrollEnabled = false;
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uHistoryLog));
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            ClearBodyFrame();

            // The chart host starts 243 units down, below the type row (Y 35, height 60) and the
            // date menu (Y 98), and takes the remaining body height.
            horizontalScrolView = new HorizontalScrolViewLayout();
            horizontalScrolView.Y = Application.GetRealHeight(243);
            horizontalScrolView.Height = bodyFrameLayout.Height - Application.GetRealHeight(243);
            bodyFrameLayout.AddChidren(horizontalScrolView);

            // Type buttons are built first so nowSelectObjType already holds its default when the
            // date menu starts. In the other order, a refresh would see -1 and leave the chart
            // empty.
            InitTypeSelectControl();
            InitDateMenuControl();
        }

        private void InitTypeSelectControl()
        {
            LocalDevice myLocalDevice = LocalDevice.Current;
            List<CommonDevice> listDeviceDeclare = new List<CommonDevice>();
            listDeviceDeclare.Add(device);
            // The enum info supplies the device's concrete type, which the three capability checks
            // below compare against.
            DeviceEnumInfo deviceEnumInfo = myLocalDevice.GetMyDeviceEnumInfo(listDeviceDeclare);
            // startLocation moves past each created button plus an 80-unit gap, so only supported
            // types appear, packed from left to right.
            int startLocation = ControlCommonResourse.XXLeft;
            int space = Application.GetRealWidth(80);
            // One variable shared by all three click handlers through their closures. Whichever
            // handler runs therefore clears the marker of the type selected last, not that of a
            // fixed button.
            NormalViewControl nowBtnSelect = null;

            FrameLayoutStatuControl frameTemperatrue = null;
            FrameLayoutStatuControl frameHumidity = null;
            FrameLayoutStatuControl framePm = null;

            if(CheckDeviceHadTemperatrue(deviceEnumInfo))
            {
                frameTemperatrue = CreatTypeSelectControl(Language.StringByID(R.MyInternationalizationString.uTemperature));
                frameTemperatrue.X = startLocation;
                startLocation = frameTemperatrue.Right + space;

                frameTemperatrue.ButtonClickEvent += (sender, e) =>
                {
                    // Clicking the type that is already selected does nothing, which avoids
                    // rebuilding the same chart.
                    if (nowSelectObjType == 1)
                    {
                        return;
                    }

                    nowSelectObjType = 1;
                    SetSelectControlStatu(nowBtnSelect, false);
                    // Child 0 of the frame is the square status marker, the first child added in
                    // CreatTypeSelectControl.
                    nowBtnSelect = frameTemperatrue.GetChildren(0) as NormalViewControl;
                    SetSelectControlStatu(nowBtnSelect, true, 1);
                    // The new type gives a new cache key with the current range, so this refresh
                    // may start a download.
                    RefreshEchartControl();
                };
            }

            if (CheckDeviceHadHumidity(deviceEnumInfo))
            {
                frameHumidity = CreatTypeSelectControl(Language.StringByID(R.MyInternationalizationString.uHumidity));
                frameHumidity.X = startLocation;
                startLocation = frameHumidity.Right + space;

                frameHumidity.ButtonClickEvent += (sender, e) =>
                {
                    if (nowSelectObjType == 2)
                    {
                        return;
                    }

                    nowSelectObjType = 2;
                    SetSelectControlStatu(nowBtnSelect, false);
                    nowBtnSelect = frameHumidity.GetChildren(0) as NormalViewControl;
                    // Passing 2 picks the humidity fill colour, matching the humidity line colour
                    // in GetEchartLineColor.
                    SetSelectControlStatu(nowBtnSelect, true, 2);
                    RefreshEchartControl();
                };
            }

            if (CheckDeviceHadPM25(deviceEnumInfo))
            {
                // The PM2.5 label is a fixed text and is not looked up in the language table.
                framePm = CreatTypeSelectControl("PM2.5");
                framePm.X = startLocation;
                startLocation = framePm.Right + space;

                framePm.ButtonClickEvent += (sender, e) =>
                {
                    if (nowSelectObjType == 3)
                    {
                        return;
                    }

                    nowSelectObjType = 3;
                    SetSelectControlStatu(nowBtnSelect, false);
                    nowBtnSelect = framePm.GetChildren(0) as NormalViewControl;
                    SetSelectControlStatu(nowBtnSelect, true, 3);
                    RefreshEchartControl();
                };
            }

            // 初始化默认选中一种
            if (frameTemperatrue != null)
            {
                // Temperature is preferred, then humidity, then PM2.5. This step only sets the
                // type and colours the marker; charts are built only through RefreshEchartControl.
                // If the device supports none of the types, nowSelectObjType stays -1 and
                // RefreshEchartControl leaves its chart empty.
                nowSelectObjType = 1;
                nowBtnSelect = frameTemperatrue.GetChildren(0) as NormalViewControl;
                SetSelectControlStatu(nowBtnSelect, true, 1);
            }
            else if (frameHumidity != null)
            {
                nowSelectObjType = 2;
                nowBtnSelect = frameHumidity.GetChildren(0) as NormalViewControl;
                SetSelectControlStatu(nowBtnSelect, true, 2);
            }
            else if (framePm != null)
            {
                nowSelectObjType = 3;
                nowBtnSelect = framePm.GetChildren(0) as NormalViewControl;
                SetSelectControlStatu(nowBtnSelect, true, 3);
            }
        }

        private FrameLayoutStatuControl CreatTypeSelectControl(string i_text)
        {
            // The row is 60 units high at Y 35; its final width is set once the text has been
            // measured.
            FrameLayoutStatuControl frameMain = new FrameLayoutStatuControl(0);
            frameMain.Y = Application.GetRealHeight(35);
            frameMain.Height = Application.GetRealHeight(60);
            frameMain.Width = Application.GetRealWidth(100);
            frameMain.UseClickStatu = false;
            bodyFrameLayout.AddChidren(frameMain);

            // This 40 by 40 rounded square is the selection marker. It must stay the first child,
            // because the click handlers fetch it with GetChildren(0).
            NormalViewControl statuView = new NormalViewControl(Application.GetRealWidth(40),
            Application.GetRealWidth(40), false);
            statuView.BackgroundColor = UserCenterColor.Current.White;
            statuView.Radius = (uint)Application.GetRealWidth(12);
            statuView.BorderWidth = 1;
            statuView.BorderColor = UserCenterColor.Current.TextGrayColor2;
            statuView.Gravity = Gravity.CenterVertical;
            frameMain.AddChidren(statuView, ChidrenBindMode.BindEvent);

            NormalViewControl textView = new NormalViewControl(Application.GetRealWidth(90), frameMain.Height, false);
            textView.Text = i_text;
            textView.TextColor = UserCenterColor.Current.TextGrayColor3;
            // The text starts 35 units right of the marker and is then shrunk to its measured
            // width.
            textView.X = statuView.Right + Application.GetRealWidth(35);
            textView.Width = textView.GetRealWidthByText();
            frameMain.AddChidren(textView, ChidrenBindMode.BindEvent);

            // The frame ends exactly at the text, so the caller's spacing based on Right matches
            // the visible content.
            frameMain.Width = textView.Right;
            return frameMain;
        }

        private void SetSelectControlStatu(NormalViewControl btnSelect, bool isSelect, int div = 0)
        {
            // Null arrives on the first deselect in a click handler when nothing had been selected
            // yet.
            if (btnSelect == null)
            {
                return;
            }

            if (isSelect)
            {
                btnSelect.BorderWidth = 0;
                btnSelect.BorderColor = UserCenterColor.Current.Transparent;
                // Selected fill colours equal the line colours GetEchartLineColor returns for the
                // same type. The default div of 0 falls through to the yellow of its fallback
                // branch, so keep both methods in step when a type is added.
                if (div == 1)
                {
                    btnSelect.BackgroundColor = 0xfffc744bU;//252, 116, 75
                }
                else if (div == 2)
                {
                    btnSelect.BackgroundColor = 0xff65749fU;//101,116,159
                }
                else if (div == 3)
                {
                    btnSelect.BackgroundColor = 0xff35b87fU;//53,184,127
                }
                else
                {
                    btnSelect.BackgroundColor = 0xfffbc909U;//251,201,9
                }
            }
            else
            {
                // Deselecting restores the grey one-unit border on white that
                // CreatTypeSelectControl first gave the marker.
                btnSelect.BorderWidth = 1;
                btnSelect.BorderColor = UserCenterColor.Current.TextGrayColor2;
                btnSelect.BackgroundColor = UserCenterColor.Current.White;
            }
        }

        private void InitDateMenuControl()
        {
            // Keys become nowSelectTimeType. Each label is "1" followed by the localized day, week
            // or month word.
            Dictionary<string, string> listData = new Dictionary<string, string>();
            listData["1"] = "1" + Language.StringByID(R.MyInternationalizationString.uDate1);
            listData["2"] = "1" + Language.StringByID(R.MyInternationalizationString.uWeek1);
            listData["3"] = "1" + Language.StringByID(R.MyInternationalizationString.uOneMonth1);

            TextGroupMenuControl ttControl = new TextGroupMenuControl(listData);
            ttControl.Y = Application.GetRealHeight(98);
            bodyFrameLayout.AddChidren(ttControl);

            // The handler stores the key and refreshes, leaving the selected type unchanged.
            ttControl.SelectEvent += (selectKey, selectText) =>
            {
                nowSelectTimeType = selectKey;
                RefreshEchartControl();
            };

            // The handler is attached before InitControl runs, so any selection raised while the
            // control initializes already reaches it.
            ttControl.InitControl();
        }

        /// <summary>
        /// Builds the one-day chart. It has 24 hourly slots, starting at the current hour and going
        /// backwards. It runs on the worker thread started by RefreshEchartControl,
        /// and only the final render is marshalled to the main thread.
        /// </summary>
        private void InitDateChartControl(MyEchartsViewOn myEchartsView)
        {
            // The cache key joins type and range, for example "1_1" for temperature by day.
            string selectDataKey = nowSelectObjType.ToString() + "_" + nowSelectTimeType;
            if (dicHistoryData.ContainsKey(selectDataKey) == false)
            {
                // The progress bar is only shown for a download. It is closed on failure just
                // below, or after rendering inside RunMain.
                ShowProgressBar("");
                List<HistoryData> listData = ReadDataFromClound();

                if (listData == null)
                {
                    CloseProgressBar();
                    // On a failed request the chart stays empty and nothing is cached.
                    return;
                }
                dicHistoryData[selectDataKey] = listData;
            }

            Dictionary<string, HistoryData> dicAvgData = MargeHistoryDataInDayType(dicHistoryData[selectDataKey]);

            DateTime nowUtcTime = DateTime.Now;
            // Starting one above the current hour makes the first decrement land on the current
            // hour. At 14:xx the slots run from 14:00 down to 0:00 today, then from 23:00 down to
            // 15:00 yesterday, 24 in all, newest first.
            int hour = nowUtcTime.Hour + 1;

            List<string> listDay = new List<string>();
            List<string> listHourTimeSample = new List<string>();
            // Steps back one hour per slot and wraps from 0 to 23. On the wrap, the date moves to
            // the previous day, so listDay keeps the correct calendar day for the tooltip. For
            // example, at 01:xx the first slots are 1:00, 0:00 and then 23:00 of yesterday.
            for (int i = 1; i <= 24; i++)
            {
                hour--;
                if (hour < 0)
                {
                    hour = 23;
                    nowUtcTime = nowUtcTime.AddDays(-1);
                }

                // Labels are quoted for the JavaScript array and have no leading zero, e.g.
                // '3:00'. This matches the "H:00" format used for the bucket keys.
                listHourTimeSample.Add("'" + hour.ToString() + ":00'");
                listDay.Add(nowUtcTime.ToString("yyyy-MM-dd"));
            }

            string echartTimeSampleHourData = "[" + string.Join(",", listHourTimeSample) + "]";

            string tipTextSample = GetEchartTipTextSample();
            string echartHourValueTipData = string.Empty;
            for (int i = 0; i < listHourTimeSample.Count; i++)
            {
                string timeSample = listHourTimeSample[i];
                // Rebuilds the bucket key from the day, a dash and the quoted label, so any change
                // to the quoting must be made in MargeHistoryDataInDayType too.
                string dayHourKey = listDay[i] + "-" + timeSample;

                if (dicAvgData.ContainsKey(dayHourKey))
                {
                    decimal value = dicAvgData[dayHourKey].deValue;
                    // Quotes are stripped only for the tooltip text; the key lookup above needed
                    // them.
                    timeSample = timeSample.Replace("'", string.Empty);
                    string tipText = tipTextSample.Replace("{0}", listDay[i])
                        .Replace("{1}", timeSample).Replace("{2}", value.ToString());

                    // Fills the air-quality line only when PM2.5 is selected; the other templates
                    // have no {3} and pass through unchanged.
                    AdjustPM25TipText(ref tipText, value);

                    // Each entry is a JavaScript object literal with unquoted keys. The template's
                    // tooltip formatter shows the mark of the hovered point.
                    echartHourValueTipData += "{value:" + value.ToString() + ",mark:" + tipText + "},\r\n";
                }
                else
                {
                    // A missing hour becomes a null point with an empty tooltip, and the series'
                    // connectNulls setting draws the line across the gap.
                    echartHourValueTipData += "{value:null,mark:''},\r\n";
                }
            }
            echartHourValueTipData = "[" + echartHourValueTipData + "]";

            // Placeholders: {0} tooltip pointer colour, {1} x-axis labels, {2} y-axis unit, {3}
            // series points, {4} line colour.
            string commonJson = GetChartControlCommonOption();
            commonJson = commonJson.Replace("{0}", GetEchartLineColor());
            commonJson = commonJson.Replace("{1}", echartTimeSampleHourData);
            commonJson = commonJson.Replace("{2}", GetEchartUint());
            commonJson = commonJson.Replace("{3}", echartHourValueTipData);
            commonJson = commonJson.Replace("{4}", GetEchartLineColor());

            // The chart view and progress bar are UI objects, so they are touched only inside
            // RunMain.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                myEchartsView.ShowWithOption(commonJson);
                CloseProgressBar();
            });
        }

        /// <summary>
        /// Filled from the cloud response by matching field names: the first six fields come from
        /// the JSON, and Day, Hour and deValue are set by the Marge methods.
        /// </summary>
        class HistoryData
        {
            public string GatewayId = string.Empty;
            public string DeviceAddr = string.Empty;
            public int Epoint;
            public string DataType = string.Empty;
            public string Value = string.Empty;
            public string EnterUtcTime = string.Empty;

            public string Day = string.Empty;//format:2020-12-17
            public string Hour = string.Empty;//format:3:00
            /// <summary>
            /// Converted numeric reading used for averaging; on an averaged bucket it holds the
            /// rounded mean.
            /// </summary>
            public decimal deValue;
        }

        /// <summary>
        /// Groups readings from today and yesterday, in local time, into hour buckets and averages
        /// each bucket. The returned keys are the day, a dash and the hour wrapped in single quotes,
        /// such as "2020-12-17-'3:00'", so that they match the day and x-axis label strings built in
        /// InitDateChartControl exactly. The key holds both the day and the hour.
        /// </summary>
        private Dictionary<string, HistoryData> MargeHistoryDataInDayType(List<HistoryData> i_listData)
        {
            // Two days are enough, because the 24 hourly slots never reach further back than
            // yesterday.
            string nowDay = DateTime.Now.ToString("yyyy-MM-dd");
            string yesterdayDay = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");

            Dictionary<string, List<HistoryData>> dicData = new Dictionary<string, List<HistoryData>>();
            foreach (var data in i_listData)
            {
                if (data.Value == null)
                {
                    continue;
                }

                DateTime nowLocalTime = UserCenterLogic.ConvertUtcTimeToLocalTime(data.EnterUtcTime);

                data.Day = nowLocalTime.ToString("yyyy-MM-dd");
                if (data.Day != nowDay && data.Day != yesterdayDay)
                {
                    continue;
                }

                // The value is recomputed from the Value string every time, so re-bucketing a
                // cached list gives the same numbers.
                ConvertHistoryDataValue(data);//裁掉了数据中的小数 推送的数据，需要转一道
                     
                // "H:00" drops the minutes, so a reading at 3:47 falls into the 3:00 bucket.
                data.Hour = nowLocalTime.ToString("H:00");

                string dayHourMark = data.Day + "-" + data.Hour;
                if (dicData.ContainsKey(dayHourMark) == false)
                {
                    dicData[dayHourMark] = new List<HistoryData>();
                }
                dicData[dayHourMark].Add(data);
            }

            Dictionary<string, HistoryData> dicAvgData = new Dictionary<string, HistoryData>();
            foreach (var listData in dicData.Values)
            {
                // A group list is only created when a reading is added, so listData[0] exists and
                // the count passed to CalculateAvgResult is never zero.
                HistoryData avgData = new HistoryData();
                avgData.Day = listData[0].Day;
                avgData.Hour = listData[0].Hour;

                decimal sumValue = 0;
                for (int i = 0; i < listData.Count; i++)
                {
                    sumValue += listData[i].deValue;
                }

                avgData.deValue = CalculateAvgResult(sumValue, listData.Count);
                // The hour is quoted here because the chart labels carry quotes; the grouping key
                // above has none.
                dicAvgData[avgData.Day + "-'" + avgData.Hour + "'"] = avgData;
            }

            return dicAvgData;
        }

        private void InitWeekChartControl(MyEchartsViewOn myEchartsView)
        {
            string selectDataKey = nowSelectObjType.ToString() + "_" + nowSelectTimeType;
            if (dicHistoryData.ContainsKey(selectDataKey) == false)
            {
                ShowProgressBar("");
                List<HistoryData> listData = ReadDataFromClound();

                if (listData == null)
                {
                    CloseProgressBar();
                    return;
                }
                dicHistoryData[selectDataKey] = listData;
            }

            // Week buckets use keys such as "day-0:00" and "day-12:00", with no quotes.
            Dictionary<string, HistoryData> dicAvgData = MargeHistoryDataInWeekType(dicHistoryData[selectDataKey]);

            DateTime nowLocalTime = DateTime.Now;
            List<string> listDayHourSample = new List<string>();
            // The date moves back before its first use, so the window starts at yesterday and
            // today's readings are not shown. Two slots per day give 14 points, newest first.
            for (int i = 1; i <= 7; i++)
            {
                nowLocalTime = nowLocalTime.AddDays(-1);
                string dayStr = nowLocalTime.ToString("yyyy-MM-dd");
                listDayHourSample.Add(dayStr + "-0:00");
                listDayHourSample.Add(dayStr + "-12:00");
            }

            // Fourteen labels for fourteen points: each day number sits under that day's morning
            // slot and the afternoon slot is blank. Label '1' is yesterday.
            string echartXAxisDataSample = "['1','','2','','3','','4','','5','','6','','7','']";
            string tipTextSample = GetEchartTipTextSample();
            string echartHourValueTipData = string.Empty;
            for (int i = 0; i < listDayHourSample.Count; i++)
            {
                if (dicAvgData.ContainsKey(listDayHourSample[i]))
                {
                    HistoryData data = dicAvgData[listDayHourSample[i]];
                    string oneMark = string.Empty;

                    // The tooltip names the half-day range instead of the bucket's start hour.
                    if (data.Hour == "0:00")
                    {
                        oneMark = tipTextSample.Replace("{0}", data.Day)
                                .Replace("{1}", "0:00~11:59").Replace("{2}", data.deValue.ToString());
                    }
                    else
                    {
                        oneMark = tipTextSample.Replace("{0}", data.Day)
                                .Replace("{1}", "12:00~23:59").Replace("{2}", data.deValue.ToString());
                    }

                    AdjustPM25TipText(ref oneMark, data.deValue);
                        
                    // Same entry shape as in the day chart, so the shared tooltip formatter reads
                    // mark the same way.
                    echartHourValueTipData += "{value:" + data.deValue.ToString() + ",mark:" + oneMark + "},\r\n";
                }
                else
                {
                    echartHourValueTipData += "{value:null,mark:''},\r\n";
                }
            }
            echartHourValueTipData = "[" + echartHourValueTipData + "]";

            string commonJson = GetChartControlCommonOption();
            commonJson = commonJson.Replace("{0}", GetEchartLineColor());
            commonJson = commonJson.Replace("{1}", echartXAxisDataSample);
            commonJson = commonJson.Replace("{2}", GetEchartUint());
            commonJson = commonJson.Replace("{3}", echartHourValueTipData);
            commonJson = commonJson.Replace("{4}", GetEchartLineColor());

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                myEchartsView.ShowWithOption(commonJson);
                CloseProgressBar();
            });
        }

        private Dictionary<string, HistoryData> MargeHistoryDataInWeekType(List<HistoryData> i_listData)
        {
            // Builds the same seven days, starting yesterday, as the slots in
            // InitWeekChartControl; readings on any other day are dropped.
            DateTime nowLocalTime = DateTime.Now;
            HashSet<string> listTimeFormat = new HashSet<string>();
            for (int i = 1; i <= 7; i++)
            {
                nowLocalTime = nowLocalTime.AddDays(-1);
                string dayStr = nowLocalTime.ToString("yyyy-MM-dd");
                listTimeFormat.Add(dayStr);
            }

            Dictionary<string, List<HistoryData>> dicData = new Dictionary<string, List<HistoryData>>();
            foreach (var data in i_listData)
            {
                if (data.Value == null)
                {
                    continue;
                }

                DateTime nowLocanTime = UserCenterLogic.ConvertUtcTimeToLocalTime(data.EnterUtcTime);

                data.Day = nowLocanTime.ToString("yyyy-MM-dd");
                if (listTimeFormat.Contains(data.Day) == false)
                {
                    continue;
                }

                ConvertHistoryDataValue(data);//裁掉了数据中的小数 推送的数据，需要转一道

                // Hours 0 to 11 go to the "0:00" bucket and 12 to 23 to "12:00"; for example,
                // 13:05 lands in "12:00".
                int hour = Convert.ToInt32(nowLocanTime.ToString("HH"));
                if (0 <= hour && hour <= 11)
                {
                    data.Hour = "0:00";
                }
                else
                {
                    data.Hour = "12:00";
                }

                string mark = data.Day + "-" + data.Hour;
                if (dicData.ContainsKey(mark) == false)
                {
                    dicData[mark] = new List<HistoryData>();
                }
                dicData[mark].Add(data);
            }

            Dictionary<string, HistoryData> dicAvgData = new Dictionary<string, HistoryData>();
            foreach (var listData in dicData.Values)
            {
                HistoryData avgData = new HistoryData();
                avgData.Day = listData[0].Day;
                avgData.Hour = listData[0].Hour;

                decimal sumValue = 0;
                for (int i = 0; i < listData.Count; i++)
                {
                    sumValue += listData[i].deValue;
                }

                avgData.deValue = CalculateAvgResult(sumValue, listData.Count);
                // These keys match listDayHourSample in InitWeekChartControl exactly.
                dicAvgData[avgData.Day + "-" + avgData.Hour] = avgData;
            }

            return dicAvgData;
        }

        private void InitMonthChartControl(MyEchartsViewOn myEchartsView)
        {
            string selectDataKey = nowSelectObjType.ToString() + "_" + nowSelectTimeType;
            if (dicHistoryData.ContainsKey(selectDataKey) == false)
            {
                ShowProgressBar("");
                List<HistoryData> listData = ReadDataFromClound();

                if (listData == null)
                {
                    CloseProgressBar();
                    return;
                }
                dicHistoryData[selectDataKey] = listData;
            }

            Dictionary<string, HistoryData> dicAvgData = MargeHistoryDataInMonthType(dicHistoryData[selectDataKey]);

            DateTime nowLocalTime = DateTime.Now;
            List<string> listDayFormat = new List<string>();
            List<string> listDaySample = new List<string>();
            // Thirty days back from yesterday, keyed by bare "yyyy-MM-dd" strings. Label '1' is
            // yesterday and '30' is thirty days ago.
            for (int i = 1; i <= 30; i++)
            {
                nowLocalTime = nowLocalTime.AddDays(-1);
                string dayStr = nowLocalTime.ToString("yyyy-MM-dd");
                listDayFormat.Add(dayStr);
                listDaySample.Add("'" + i.ToString() + "'");
            }

            string echartXAxisDataSample = "[" + string.Join(",", listDaySample) + "]";
            string tipTextSample = GetEchartTipTextSample();
            string echartHourValueTipData = string.Empty;
            for (int i = 0; i < listDayFormat.Count; i++)
            {
                if (dicAvgData.ContainsKey(listDayFormat[i]))
                {
                    HistoryData data = dicAvgData[listDayFormat[i]];
                    // {1} is blanked because a month point covers a whole day, so the tooltip
                    // shows only the date and value.
                    string oneMark = tipTextSample.Replace("{0}", data.Day)
                                .Replace("{1}", string.Empty).Replace("{2}", data.deValue.ToString());
                    AdjustPM25TipText(ref oneMark, data.deValue);

                    echartHourValueTipData += "{value:" + data.deValue.ToString() + ",mark:" + oneMark + "},\r\n";
                }
                else
                {
                    echartHourValueTipData += "{value:null,mark:''},\r\n";
                }
            }
            echartHourValueTipData = "[" + echartHourValueTipData + "]";

            string commonJson = GetChartControlCommonOption();
            commonJson = commonJson.Replace("{0}", GetEchartLineColor());
            commonJson = commonJson.Replace("{1}", echartXAxisDataSample);
            commonJson = commonJson.Replace("{2}", GetEchartUint());
            commonJson = commonJson.Replace("{3}", echartHourValueTipData);
            commonJson = commonJson.Replace("{4}", GetEchartLineColor());

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                myEchartsView.ShowWithOption(commonJson);
                CloseProgressBar();
            });
        }

        private Dictionary<string, HistoryData> MargeHistoryDataInMonthType(List<HistoryData> i_listData)
        {
            // Same 30-day window as InitMonthChartControl, with one bucket per local day.
            DateTime nowLocalTime = DateTime.Now;
            HashSet<string> listDayStr = new HashSet<string>();
            for (int i = 1; i <= 30; i++)
            {
                nowLocalTime = nowLocalTime.AddDays(-1);
                string dayStr = nowLocalTime.ToString("yyyy-MM-dd");
                listDayStr.Add(dayStr);
            }

            Dictionary<string, List<HistoryData>> dicData = new Dictionary<string, List<HistoryData>>();
            foreach (var data in i_listData)
            {
                if (data.Value == null)
                {
                    continue;
                }

                DateTime nowLocalDataTime = UserCenterLogic.ConvertUtcTimeToLocalTime(data.EnterUtcTime);

                data.Day = nowLocalDataTime.ToString("yyyy-MM-dd");
                if (listDayStr.Contains(data.Day) == false)
                {
                    continue;
                }

                ConvertHistoryDataValue(data);//裁掉了数据中的小数 推送的数据，需要转一道

                if (dicData.ContainsKey(data.Day) == false)
                {
                    dicData[data.Day] = new List<HistoryData>();
                }
                dicData[data.Day].Add(data);
            }

            Dictionary<string, HistoryData> dicAvgData = new Dictionary<string, HistoryData>();
            foreach (var listData in dicData.Values)
            {
                HistoryData avgData = new HistoryData();
                avgData.Day = listData[0].Day;

                decimal sumValue = 0;
                for (int i = 0; i < listData.Count; i++)
                {
                    sumValue += listData[i].deValue;
                }

                avgData.deValue = CalculateAvgResult(sumValue, listData.Count);
                // A month bucket has no Hour, so the key is the day alone.
                dicAvgData[avgData.Day] = avgData;
            }

            return dicAvgData;
        }

        private void RefreshEchartControl()
        {
            // The old chart is removed first, so a blank chart shows while the new one is built.
            horizontalScrolView.RemoveAll();
            MyEchartsViewOn myEchartsView = new MyEchartsViewOn();
            myEchartsView.Height = horizontalScrolView.Height;
            myEchartsView.Width = horizontalScrolView.Width;
            horizontalScrolView.AddChidren(myEchartsView);

            // Without a selected type there is nothing to request, so the empty chart stays.
            if (nowSelectObjType == -1)
            {
                return;
            }

            // Download and option building run off the main thread; each Init method sends its
            // final render back to the main thread itself.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // A range key other than "1", "2" or "3" builds no chart.
                if (nowSelectTimeType == "1")
                {
                    InitDateChartControl(myEchartsView);
                }
                else if (nowSelectTimeType == "2")
                {
                    InitWeekChartControl(myEchartsView);
                }
                else if (nowSelectTimeType == "3")
                {
                    InitMonthChartControl(myEchartsView);
                }
            });
        }

        private string GetChartControlCommonOption()
        {
            // Returns an ECharts option written as a JavaScript object literal, since it holds a
            // formatter function. Tokens {0} to {4} are filled by plain string Replace. ECharts'
            // own {value} in the y-axis formatter stays intact, because only the exact tokens are
            // replaced. The dataZoom shows 0 to 50 percent at first, which is the newest half of
            // the points, until the user pans.
            return @"{
    color: ['#73A0FA', '#73DEB3', '#FFB761'],
    tooltip: {
        trigger: 'axis',
        backgroundColor:'#777779',
        axisPointer: {
            type: 'line',
            lineStyle: {
                type: 'dashed',
                color:{0}
            }
        },
        formatter:function(pra){
            return pra[0].data.mark;
        }
    },
    dataZoom: 
    {
        type: 'inside',
        show: true,
        start: 0,
        end: 50
    },
    grid: {
        left: '10',
        right: '0',
        bottom: '25',
        top: '45',
        containLabel: true
    },
    xAxis: {
        type: 'category',
        boundaryGap:true,
        axisLabel:{
          color: '#666666',
            textStyle: {
                fontSize: 12
            },
        },
        data: {1},
        splitLine: {
            show: false
        },
        axisTick: {
            show: false
        },
        axisLine: {
            show: false
        },
    },
    yAxis: {
        type: 'value',
        axisLabel: {
            color: '#666666',
            formatter:'{value}{2}',
            textStyle: {
                fontSize: 12
            },
        },
        splitLine: {
            show: true,
            lineStyle: {
                color: '#CCCCCC',
                width:1,
                type:'dashed'
            }
        },
        axisTick: {
            show: false
        },
        axisLine: {
            show: false
        },
    },
    series: [{
            type: 'line',
            smooth: true,
            symbol:'emptyCircle',
            symbolSize:6,
            connectNulls:true,
            color:{4},
            data: {3}
        }
    ]
}";
        }

        private List<HistoryData> ReadDataFromClound()
        {
            string macMark = string.Empty;
            // Without base info for the device's gateway there is no mac mark to send. Returning
            // null makes the caller close the progress bar without caching.
            if (ZbGateway.GateWayBaseInfomations.ContainsKey(device.CurrentGateWayId) == false)
            {
                return null;
            }
            macMark = ZbGateway.GateWayBaseInfomations[device.CurrentGateWayId].MacMark;

            int deviceType = 0;
            // Each type is sent as a fixed numeric deviceType; a type not listed here leaves 0.
            if (nowSelectObjType == 1)//温度
            {
                deviceType = 1026;
            }   
            else if (nowSelectObjType == 2)//湿度
            {
                deviceType = 1029;
            }
            else if (nowSelectObjType == 3)//pm2.5
            {
                deviceType = 1066;
            }   
            else if (nowSelectObjType == 4)//co2
            {
                deviceType = 1037;
            }   

            int timeType = -1;
            // Maps the menu key to the request's range code: day 0, week 1, month 2.
            if (nowSelectTimeType == "1")//day
            {
                timeType = 0; 
            }
            else if (nowSelectTimeType == "2")//week
            {
                timeType = 1;
            }
            else if (nowSelectTimeType == "3")//month
            {
                timeType = 2;
            }

            // timeZoneNumber is the standard offset in hours, for example 8 for UTC+8.
            // BaseUtcOffset does not include daylight saving.
            var jsonParam = new
            {
                version = CommonPage.RequestVersion,
                type = 0,
                token = Config.Instance.Token,
                homeId = Config.Instance.Home.Id,
                gatewayId = macMark,
                deviceAddr = device.DeviceAddr,
                epoint = device.DeviceEpoint,
                deviceType = deviceType,
                timeType = timeType,//查询粒度0—一天；1—周；2-月
                timeZoneNumber = TimeZoneInfo.Local.BaseUtcOffset.TotalHours
            };

            // A null response ends as a failed load for the caller; otherwise the text is parsed
            // as a list of readings.
            string result = UserCenterLogic.GetResponseDataByRequestHttps("AirQuality/GetZigbeeAirQualiryHistory", false, jsonParam, new List<string>() { "NotCheck" }, false);
            if (result == null)
            {
                return null;
            }

            return Newtonsoft.Json.JsonConvert.DeserializeObject<List<HistoryData>>(result);
        }

        private string GetEchartLineColor()
        {
            // Colours are returned already quoted so they can be inserted straight into the option
            // template.
            if (nowSelectObjType == 1)//温度
            {
                return "'#FC744B'";//252,116,75
            }
            else if (nowSelectObjType == 2)//湿度
            {
                return "'#65749F'";//101,116,159
            }
            else if (nowSelectObjType == 3)//pm2.5
            {
                return "'#35B87F'";//53,184,127
            }
            else//Co2
            {
                return "'#FBC909'";
            }
        }

        private string GetEchartUint()
        {
            // The unit is appended to y-axis labels by the template and to tooltip values by
            // GetEchartTipTextSample.
            if (nowSelectObjType == 1)//温度
            {
                return "℃";
            }
            else if (nowSelectObjType == 2)//湿度
            {
                return "%";
            }
            else if (nowSelectObjType == 3)//pm2.5
            {
                return "ug/m³";
            }
            else//Co2
            {
                return "ppm";
            }
        }

        private string GetEchartTipTextSample()
        {
            // Templates are wrapped in single quotes so they become JavaScript string literals:
            // {0} day, {1} time, {2} value. For example, a temperature point gives '<day>
            // 3:00<br/><name>:21.5℃'.
            if (nowSelectObjType == 1)//温度
            {
                string tipName = Language.StringByID(R.MyInternationalizationString.uTemperature);
                return "'{0} {1}<br/>" + tipName + ":{2}" + GetEchartUint() + "'";
            }
            else if (nowSelectObjType == 2)//湿度
            {
                string tipName = Language.StringByID(R.MyInternationalizationString.uHumidity);
                return "'{0} {1}<br/>" + tipName + ":{2}" + GetEchartUint() + "'";
            }
            else if (nowSelectObjType == 3)//pm2.5
            {
                string tipName = "PM2.5";
                // PM2.5 adds a third line holding {3}, which AdjustPM25TipText must replace or the
                // raw token would show.
                return "'{0} {1}<br/>" + tipName + ":{2}" + GetEchartUint() +
                    "<br/>{3}'";
            }
            else if (nowSelectObjType == 4)//co2
            {
                string tipName = "CO²";
                return "'{0} {1}<br/>" + tipName + ":{2}" + GetEchartUint() + "'";
            }
            else
            {
                // With no type selected the tooltip template is an empty JavaScript string.
                return "''";
            }
        }

        private void AdjustPM25TipText(ref string strMark, decimal i_value)
        {
            if (nowSelectObjType != 3)
            {
                return;
            }

            // Upper bounds are inclusive: 35 is excellent, 35.5 is good, 75 is good and 76 is
            // light pollution. Anything above 115, and any negative value, falls to heavy
            // pollution.
            if (0 <= i_value && i_value <= 35)
            {
                strMark = strMark.Replace("{3}", Language.StringByID(R.MyInternationalizationString.ExcellentAirQuality));
            }
            else if (35 < i_value && i_value <= 75)
            {
                strMark = strMark.Replace("{3}", Language.StringByID(R.MyInternationalizationString.GoodAirQuality));
            }
            else if (75 < i_value && i_value <= 115)
            {
                strMark = strMark.Replace("{3}", Language.StringByID(R.MyInternationalizationString.LightPollution));
            }
            else
            {
                strMark = strMark.Replace("{3}", Language.StringByID(R.MyInternationalizationString.HeavyPollution));
            }
        }

        private bool CheckDeviceHadTemperatrue(DeviceEnumInfo enumInfo)
        {
            // PM2.5 and air-quality sensor types pass all three checks, so they show temperature,
            // humidity and PM2.5 buttons.
            if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_PMTwoPointFive
                   || enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
            {
                return true;
            }

            // Otherwise only a TemperatureSensor with SensorDiv 1 counts here; the humidity check
            // uses SensorDiv 2.
            TemperatureSensor ts = device as TemperatureSensor;
            if (ts != null && ts.SensorDiv == 1)
            {
                return true;
            }

            return false;
        }

        private bool CheckDeviceHadHumidity(DeviceEnumInfo enumInfo)
        {
            if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_PMTwoPointFive
                  || enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
            {
                return true;
            }

            TemperatureSensor ts = device as TemperatureSensor;
            if (ts != null && ts.SensorDiv == 2)
            {
                return true;
            }

            return false;
        }

        private bool CheckDeviceHadPM25(DeviceEnumInfo enumInfo)
        {
            // Only the PM2.5 and air-quality sensor types get a PM2.5 button.
            if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_PMTwoPointFive
               || enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
            {
                return true;
            }
            return false;
        }

        private void ConvertHistoryDataValue(HistoryData data)
        {
            // The reading is parsed as a decimal and cast to int, which drops the fraction toward
            // zero; for example, "2345.6" becomes 2345.
            int value = (int)Convert.ToDecimal(data.Value);
            if (nowSelectObjType == 1)//温度
            {
                // Temperature scaling is done entirely by AdjustTemperatrueValue.
                data.deValue = LocalDevice.Current.AdjustTemperatrueValue(value);
            }
            else if (nowSelectObjType == 2)//湿度
            {
                // Humidity drops the last digit and puts a point before the new last digit: 5234
                // becomes "523" and then 52.3. A single-digit value leaves an empty string, which
                // yields 0.
                string strValue = value.ToString();
                strValue = strValue.Substring(0, strValue.Length - 1);
                data.deValue = strValue == string.Empty ? 0 : Convert.ToDecimal(strValue.Insert(strValue.Length - 1, "."));
            }
            else//pm
            {
                // PM2.5 keeps the integer unchanged.
                data.deValue = Convert.ToDecimal(value);
            }
        }

        private decimal CalculateAvgResult(decimal i_valueCount, int i_count)
        {
            // Math.Round on decimal rounds halves to even. A PM2.5 mean of 22.5 therefore becomes
            // 22, and a humidity mean of 20.15 becomes 20.2.
            if (nowSelectObjType == 1 || nowSelectObjType == 2)//温度 和 湿度 保留一位小数，pm 2.5/co2 整数
            {
                return Math.Round(i_valueCount / i_count, 1);
            }
            else
            {
                return Math.Round(i_valueCount / i_count, 0);
            }
        }
    }
}
