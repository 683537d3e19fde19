/*
 * Builds a page for one time condition of a logic and a page for choosing the weekdays that logic
 * repeats on. TimePoint.Show fills the private timeifon dictionary from a condition's values.
 * SelectedTimeTypeView then draws a type row, a time row and either a time wheel (DateType 0) or
 * an advance/delay row (any other DateType). TimeTypeView and the picker callback rewrite timeifon
 * and call SelectedTimeTypeView again to redraw. On save, timeifon is added to
 * Logic.CurrentLogic.Conditions, or, when IsEditor is set, it replaces the conditions matching the
 * values captured in Show. WeekPage reads and writes TimeAttribute.WeekDay as a bit mask running
 * from Monday (1) to Sunday (64).
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Common;
using Shared.Phone.UserView;
using Shared.Phone.UserCenter;
using Shared.R;

namespace Shared.Phone.Device.Logic
{
    using Logic = Shared.Common.Logic;

    /// <summary>
    /// Full-screen layer that edits one time condition. The instance's timeifon dictionary is the
    /// condition being built, and that dictionary is what gets stored on save.
    /// </summary>
    public class TimePoint : FrameLayout
    {
        /// <summary>
        /// The condition being edited, with fixed keys Type, IsValid, RemindTime, EnDelay,
        /// DelayTime, DoorLockOpenDelayTime and DateType. It also holds StartHour and StartMin when
        /// DateType is 0, or AdjustTime otherwise. Every update removes a key before adding it
        /// again, because Dictionary.Add throws on an existing key.
        /// </summary>
        Dictionary<string, string> timeifon = new Dictionary<string, string>();

        /// <summary>
        /// Set by the caller before save. True replaces matching stored conditions; false appends
        /// timeifon as a new one. The save handler clears it after replacing.
        /// </summary>
        public bool IsEditor = false;

        /// <summary>
        /// One wheel per page, reused across redraws so the chosen hour and minute survive them.
        /// The save handler reads Hour and Minute from it for a custom time.
        /// </summary>
        TimeView timeview = new TimeView
        {
            Height = Application.GetRealHeight(550),
            BackgroundColor = 0x40FFFFFF,
            Width = Application.GetRealWidth(1080),
        };

        public TimePoint()
        {
            this.Tag = "Logic";
        }

        /// <summary>
        /// Values from the dictionary given to Show, kept unchanged so that in edit mode the save
        /// handler can find the stored condition this page started from. StartHour and StartMin are
        /// set only for DateType 0, and AdjustTime only otherwise.
        /// </summary>
        public string StartMin;
        public string StartHour;
        public string AdjustTime;
        public string DateType;

        /// <summary>
        /// Expects DateType as an integer string, plus StartHour and StartMin when it is 0, or
        /// AdjustTime when it is not. A missing key throws KeyNotFoundException. Call it once per
        /// instance, since the Add calls below throw if timeifon already holds these keys.
        /// </summary>
        public void Show(Dictionary<string, string> dictionary)
        {
            int Value = int.Parse(dictionary["DateType"]);

            // Type "0" is the value the save handler matches stored conditions on, so this page
            // only ever replaces conditions of that type.
            timeifon.Add("Type", "0");
            timeifon.Add("IsValid", "1");
            timeifon.Add("RemindTime", "0");
            timeifon.Add("EnDelay", "0");
            timeifon.Add("DelayTime", "0");
            timeifon.Add("DoorLockOpenDelayTime", "0");
            timeifon.Add("DateType", Value.ToString());
            DateType = dictionary["DateType"];
            if (Value == 0)
            {
                timeifon.Add("StartHour", dictionary["StartHour"]);
                timeifon.Add("StartMin", dictionary["StartMin"]);
                StartHour = dictionary["StartHour"];
                StartMin = dictionary["StartMin"];
                // The wheel starts at the stored time, which save reads back.
                timeview.Hour = int.Parse(StartHour);
                timeview.Minute = int.Parse(StartMin);
            }
            else
            {
                timeifon.Add("AdjustTime", dictionary["AdjustTime"]);
                AdjustTime = dictionary["AdjustTime"];
            }

            TopView topview = new TopView();
            AddChidren(topview.TopRowView());

            topview.toptitleNameBtn.TextID = MyInternationalizationString.addtime;
            // The back button removes this layer without touching Conditions, so any changes held
            // in timeifon are dropped with it.
            topview.clickBtn.MouseDownEventHandler += delegate
            {
                this.RemoveFromParent();
            };

            // Fills the space between the top row and the save row; the save row is placed at
            // middle.Bottom.
            FrameLayout middle = new FrameLayout
            {
                Y = topview.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184-260),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor,
            };
            AddChidren(middle);

            SelectedTimeTypeView(middle, Value);
        }

        /// <summary>
        /// Redraws the middle area from timeifon for a DateType (0 custom, 1 sunrise, 2 sunset, 3
        /// noon) and adds a save row below it. It is called again after every change of type or
        /// offset, so the rows show the current contents of timeifon.
        /// </summary>
        void SelectedTimeTypeView(FrameLayout middle, int TypeValue)
        {
            // Clearing first keeps repeated redraws from stacking old rows inside middle.
            middle.RemoveAll();
            TypeView typeview = new TypeView();
            middle.AddChidren(typeview.Show());
            typeview.textBtn.TextID = MyInternationalizationString.type;
            typeview.titleBtn.Width = Application.GetRealWidth(700);
            typeview.titleBtn.TextID = MyInternationalizationString.immediateexecution;
            typeview.backBtn.Visible = false;

            TypeView typeTimeView = new TypeView();
            typeTimeView.frameLayout.Y = typeview.frameLayout.Bottom;

            middle.AddChidren(typeTimeView.Show());

            typeTimeView.textBtn.TextID = MyInternationalizationString.moment;
            // Tapping the time row opens the type overlay. The overlay gets the same middle so
            // that its choices can redraw this area.
            typeTimeView.clickviewBtn.MouseUpEventHandler += delegate
            {
                TimeTypeView(middle, TypeValue);
            };
            string TimeValue = "";
            // Builds the offset row text from AdjustTime: a positive value reads as delayed N
            // minutes, a negative one as advance with the sign dropped, and zero as nothing. For
            // example, "-10" gives the advance word + "10" + the minute word. Cases 1 to 3 differ
            // only in the type title.
            switch (TypeValue)
            {
                case 0:
                    typeTimeView.titleBtn.Text = Language.StringByID(MyInternationalizationString.logiccustom);
                    TimeValue = timeifon["StartHour"] + ":" + timeifon["StartMin"];
                    break;
                case 1:
                    typeTimeView.titleBtn.Text = Language.StringByID(MyInternationalizationString.sunrise);
                    if (int.Parse(timeifon["AdjustTime"]) > 0)
                    {
                        TimeValue = Language.StringByID(MyInternationalizationString.delayed) + timeifon["AdjustTime"] + Language.StringByID(MyInternationalizationString.logicminute);
                    }
                    else if (int.Parse(timeifon["AdjustTime"]) < 0)
                    {
                        TimeValue = Language.StringByID(MyInternationalizationString.advance) + System.Math.Abs(int.Parse(timeifon["AdjustTime"])).ToString() + Language.StringByID(MyInternationalizationString.logicminute);
                    }
                    else
                    {
                        TimeValue = Language.StringByID(MyInternationalizationString.nothing);

                    }
                    break;
                case 2:
                    typeTimeView.titleBtn.Text = Language.StringByID(MyInternationalizationString.sunset);
                    if (int.Parse(timeifon["AdjustTime"]) > 0)
                    {
                        TimeValue = Language.StringByID(MyInternationalizationString.delayed) + timeifon["AdjustTime"] + Language.StringByID(MyInternationalizationString.logicminute);
                    }
                    else if (int.Parse(timeifon["AdjustTime"]) < 0)
                    {
                        TimeValue = Language.StringByID(MyInternationalizationString.advance) + System.Math.Abs(int.Parse(timeifon["AdjustTime"])).ToString() + Language.StringByID(MyInternationalizationString.logicminute);
                    }
                    else
                    {
                        TimeValue = Language.StringByID(MyInternationalizationString.nothing);
                    }
                    break;
                case 3:
                    typeTimeView.titleBtn.Text = Language.StringByID(MyInternationalizationString.noon);
                    if (int.Parse(timeifon["AdjustTime"]) > 0)
                    {
                        TimeValue = Language.StringByID(MyInternationalizationString.delayed) + timeifon["AdjustTime"] + Language.StringByID(MyInternationalizationString.logicminute);
                    }
                    else if (int.Parse(timeifon["AdjustTime"]) < 0)
                    {
                        TimeValue = Language.StringByID(MyInternationalizationString.advance) + System.Math.Abs(int.Parse(timeifon["AdjustTime"])).ToString() + Language.StringByID(MyInternationalizationString.logicminute);
                    }
                    else
                    {
                        TimeValue = Language.StringByID(MyInternationalizationString.nothing);
                    }
                    break;
                default:
                    break;
            }

            // A custom time shows the shared wheel. Any other type gets an offset row, and tapping
            // that row opens a two-column picker.
            if (TypeValue == 0)
            {
                typeTimeView.backBtn.UnSelectedImagePath = "ZigeeLogic/dropdown.png";

                var timeframeLayout = new FrameLayout
                {
                    Y = typeTimeView.frameLayout.Bottom,
                    Height = Application.GetRealHeight(600),

                };
                middle.AddChidren(timeframeLayout);
                timeframeLayout.AddChidren(timeview);
            }
            else
            {
                TypeView typeAdvanceView = new TypeView();
                typeAdvanceView.frameLayout.Y = typeTimeView.frameLayout.Bottom;
                typeAdvanceView.frameLayout.Height = Application.GetRealHeight(180);
                middle.AddChidren(typeAdvanceView.Show());
                typeAdvanceView.textBtn.TextID = MyInternationalizationString.Advancedelay;
                typeAdvanceView.titleBtn.Text = TimeValue;
                // The chained assignment also sets this page's own background colour, not only the
                // row line.
                typeAdvanceView.lineBtn.BackgroundColor = this.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                typeAdvanceView.clickviewBtn.MouseUpEventHandler += delegate
                {
                    // First column in order: advance, nothing, delayed. The callback below relies
                    // on index 0 meaning a negative offset and index 2 a positive one.
                    var list = new List<string>();
                    list.Add(Language.StringByID(MyInternationalizationString.advance));
                    list.Add(Language.StringByID(MyInternationalizationString.nothing));
                    list.Add(Language.StringByID(MyInternationalizationString.delayed));
                    var listValues = new List<string>();

                    // Minute labels from 1 to 60, with single digits padded to two, as in "05 "
                    // plus the minute word. Index k holds k + 1 minutes.
                    for (int i = 1; i < 61; i++)
                    {
                        if (i < 10)
                        {
                            string j = "0" + i.ToString();
                            listValues.Add(j + " " + Language.StringByID(MyInternationalizationString.minute));
                        }
                        else
                        {
                            listValues.Add(i + " " + Language.StringByID(MyInternationalizationString.minute));
                        }
                    }

                    // Second-column list for each first-column entry: advance and delayed share
                    // the minute list, while nothing gets a single placeholder.
                    var list1 = new List<List<string>>();
                    list1.Add(listValues);
                    list1.Add(new List<string> { "0" });
                    list1.Add(listValues);
                    // j1 and timevalue come from the current AdjustTime and are passed to the
                    // picker as j1 and timevalue - 1, indexes into list and listValues. For -15
                    // they are 0 and 15, so index 14 points at "15". At zero, timevalue is 1, so
                    // the index is 0 rather than -1.
                    int j1 = 0;

                    int timevalue = 0;
                    if (int.Parse(timeifon["AdjustTime"]) > 0)
                    {
                        j1 = 2;
                        timevalue = System.Math.Abs(int.Parse(timeifon["AdjustTime"]));
                    }
                    else if (int.Parse(timeifon["AdjustTime"]) < 0)
                    {
                        j1 = 0;
                        timevalue = System.Math.Abs(int.Parse(timeifon["AdjustTime"]));
                    }
                    else
                    {
                        j1 = 1;
                        timevalue = 1;
                    }

                    PickerView.ShowSecondary(list, list1,
                    new Action<int, int>(
                        (selectIndex1, selectIndex2) =>
                        {
                            // Turns the picked pair back into minutes by parsing the label text
                            // before the space, so "15 ..." gives 15. The value is negated for
                            // advance, and nothing gives 0.
                            switch (selectIndex1)
                            {
                                case 0:
                                case 2:
                                    timevalue = int.Parse(listValues[selectIndex2].Split(' ')[0]);
                                    if (selectIndex1 == 0)
                                    {
                                        timevalue *= -1;
                                    }
                                    break;
                                case 1:
                                    timevalue = 0;
                                    break;
                                default:
                                    break;
                            }
                            // An offset-type condition carries only AdjustTime, so StartHour and
                            // StartMin are dropped. AdjustTime is removed before Add so the key is
                            // not added twice.
                            if (timeifon.ContainsKey("StartHour"))
                            {
                                timeifon.Remove("StartHour");
                            }
                            if (timeifon.ContainsKey("StartMin"))
                            {
                                timeifon.Remove("StartMin");
                            }
                            if (timeifon.ContainsKey("AdjustTime"))
                            {
                                timeifon.Remove("AdjustTime");
                            }
                            timeifon.Add("AdjustTime", timevalue.ToString());
                            HomePage.Instance.ScrollEnabled = false;
                            // Redraws so the offset row shows the newly picked text.
                            SelectedTimeTypeView(middle, TypeValue);
                        }
                    ), j1, timevalue - 1, Language.StringByID(MyInternationalizationString.Advancedelay), "确认", "取消");

                };
            }
            // The save row is added to the page, not to middle, so middle.RemoveAll does not clear
            // it.
            var save = new SaveView();
            save.frameLayout.Y = middle.Bottom;

            AddChidren(save.Show());
            save.clickviewBtn.MouseUpEventHandler += delegate
            {
                // For a custom time the wheel decides the value: its current Hour and Minute
                // replace StartHour and StartMin, and any AdjustTime is removed. Values are stored
                // without padding, so 8 and 5 become "8" and "5".
                if (TypeValue == 0)
                {
                    if (timeifon.ContainsKey("AdjustTime"))
                    {
                        timeifon.Remove("AdjustTime");
                    }
                    if (timeifon.ContainsKey("StartHour"))
                    {
                        timeifon.Remove("StartHour");
                    }
                    if (timeifon.ContainsKey("StartMin"))
                    {
                        timeifon.Remove("StartMin");
                    }
                    timeifon.Add("StartHour", timeview.Hour.ToString());
                    timeifon.Add("StartMin", timeview.Minute.ToString());

                }
                // Edit mode looks for stored conditions of Type "0" that equal the values captured
                // in Show: by StartHour and StartMin for DateType 0, otherwise by DateType and
                // AdjustTime. Each match is replaced at the same index, so list order is kept. If
                // none matches, nothing is added.
                if (IsEditor)
                {
                    for (int i = 0; i < Logic.CurrentLogic.Conditions.Count; i++)
                    {
                        if (Logic.CurrentLogic.Conditions[i]["Type"] == "0")
                        {
                            if (Logic.CurrentLogic.Conditions[i]["DateType"] == "0")
                            {
                                if (Logic.CurrentLogic.Conditions[i]["StartHour"] == StartHour && Logic.CurrentLogic.Conditions[i]["StartMin"] == StartMin)
                                {
                                    Logic.CurrentLogic.Conditions.RemoveAt(i);
                                    Logic.CurrentLogic.Conditions.Insert(i, timeifon);
                                }
                            }
                            else
                            {
                                if (Logic.CurrentLogic.Conditions[i]["DateType"] == DateType && Logic.CurrentLogic.Conditions[i]["AdjustTime"] == AdjustTime)
                                {
                                    Logic.CurrentLogic.Conditions.RemoveAt(i);
                                    Logic.CurrentLogic.Conditions.Insert(i, timeifon);
                                }
                            }
                        }
                    }
                    IsEditor = false;
                }
                else
                {
                    // Otherwise timeifon itself is appended, so the list holds this same
                    // dictionary object.
                    Logic.CurrentLogic.Conditions.Add(timeifon);
                }

                // After storing, a new LogicCommunalPage is added to HomePage and PageIndex is
                // advanced.
                var logicCommunalPage = new LogicCommunalPage();
                HomePage.Instance.AddChidren(logicCommunalPage);
                HomePage.Instance.PageIndex++; logicCommunalPage.Show(() =>
                {
                });

            };

        }

        /// <summary>
        /// Opens a translucent overlay listing sunrise, sunset, noon and custom. Sunrise, sunset
        /// and noon only mark a choice in value (1, 2, 3) until the complete button applies it.
        /// Custom applies at once with DateType 0 and closes the overlay.
        /// </summary>
        void TimeTypeView(FrameLayout middle, int TypeValue)
        {
            // Page scrolling is off while the overlay is up, and every path that closes the
            // overlay turns it back on.
            HomePage.Instance.ScrollEnabled = false;
            var flMain = new FrameLayout
            {
                BackgroundColor = ZigbeeColor.Current.LogicTranslucentColor,
            };
            AddChidren(flMain);

            var complete = new CompleteView();
            flMain.AddChidren(complete.Show(4));
            complete.Btntitle.TextID = MyInternationalizationString.type;

            // Shared close handler: tapping the backdrop or cancel closes the overlay without
            // changing timeifon.
            EventHandler<MouseEventArgs> t = delegate
            {
                HomePage.Instance.ScrollEnabled = true;
                flMain.RemoveFromParent();
            };
            flMain.MouseUpEventHandler += t;

            complete.Btncancel.MouseUpEventHandler += t;

            var sunriseView = new mFunView();
            sunriseView.frameLayout.Y = Application.GetRealHeight(160);
            complete.Show(4).AddChidren(sunriseView.Show());
            sunriseView.titleBtn.TextID = MyInternationalizationString.sunrise;

            var sunsetView = new mFunView();
            sunsetView.frameLayout.Y = sunriseView.frameLayout.Bottom;
            complete.Show(4).AddChidren(sunsetView.Show());
            sunsetView.titleBtn.TextID = MyInternationalizationString.sunset;

            var noonView = new mFunView();
            noonView.frameLayout.Y = sunsetView.frameLayout.Bottom;
            complete.Show(4).AddChidren(noonView.Show());
            noonView.titleBtn.TextID = MyInternationalizationString.noon;

            var customView = new mFunView();
            customView.frameLayout.Y = noonView.frameLayout.Bottom;
            complete.Show(4).AddChidren(customView.Show());
            customView.titleBtn.TextID = MyInternationalizationString.logiccustom;
            customView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;

            // -1 means nothing has been picked yet. Custom does not set it, because custom applies
            // its own change directly.
            int value = -1;

            // Each option handler highlights its own row and clears the other three, so at most
            // one row looks selected.
            sunriseView.clickviewBtn.MouseUpEventHandler += delegate
            {
                sunriseView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                sunsetView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                noonView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                customView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;

                sunriseView.selectedIconBtn.Visible = true;
                sunsetView.selectedIconBtn.Visible = false;
                noonView.selectedIconBtn.Visible = false;
                customView.selectedIconBtn.Visible = false;
                value = 1;
            };
            sunsetView.clickviewBtn.MouseUpEventHandler += delegate
            {
                sunriseView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                sunsetView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                noonView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                customView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;

                sunriseView.selectedIconBtn.Visible = false;
                sunsetView.selectedIconBtn.Visible = true;
                noonView.selectedIconBtn.Visible = false;
                customView.selectedIconBtn.Visible = false;
                value = 2;
            };
            noonView.clickviewBtn.MouseUpEventHandler += delegate
            {
                sunriseView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                sunsetView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                noonView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                customView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;

                sunriseView.selectedIconBtn.Visible = false;
                sunsetView.selectedIconBtn.Visible = false;
                noonView.selectedIconBtn.Visible = true;
                customView.selectedIconBtn.Visible = false;
                value = 3;

            };

            // Resets timeifon to a custom time of 12:00 by removing and re-adding every time key,
            // DateType included. The wheel's Hour and Minute are not set here, and the save
            // handler takes the stored time from the wheel.
            customView.clickviewBtn.MouseUpEventHandler += delegate
            {
                sunriseView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                sunsetView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                noonView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                customView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;

                sunriseView.selectedIconBtn.Visible = false;
                sunsetView.selectedIconBtn.Visible = false;
                noonView.selectedIconBtn.Visible = false;
                customView.selectedIconBtn.Visible = true;

                HomePage.Instance.ScrollEnabled = true;
                flMain.RemoveFromParent();
                if (timeifon.ContainsKey("StartHour"))
                {
                    timeifon.Remove("StartHour");
                }
                if (timeifon.ContainsKey("StartMin"))
                {
                    timeifon.Remove("StartMin");
                }
                if (timeifon.ContainsKey("AdjustTime"))
                {
                    timeifon.Remove("AdjustTime");
                }
                if (timeifon.ContainsKey("DateType"))
                {
                    timeifon.Remove("DateType");
                }
                timeifon.Add("DateType", "0");
                timeifon.Add("StartHour", "12");
                timeifon.Add("StartMin", "0");
                SelectedTimeTypeView(middle, 0);
            };

            complete.Btncomplete.MouseUpEventHandler += delegate
            {
                // Complete with no option tapped does nothing and leaves the overlay open.
                if (value == -1)
                {
                    return;
                }
                HomePage.Instance.ScrollEnabled = true;
                flMain.RemoveFromParent();

                // Switching to an offset type drops StartHour and StartMin and starts AdjustTime
                // at 0, which the redraw shows as nothing.
                if (timeifon.ContainsKey("StartHour"))
                {
                    timeifon.Remove("StartHour");
                }
                if (timeifon.ContainsKey("StartMin"))
                {
                    timeifon.Remove("StartMin");
                }
                if (timeifon.ContainsKey("AdjustTime"))
                {
                    timeifon.Remove("AdjustTime");
                }
                if (timeifon.ContainsKey("DateType"))
                {
                    timeifon.Remove("DateType");
                }
                timeifon.Add("DateType", value.ToString());
                timeifon.Add("AdjustTime", "0");
                SelectedTimeTypeView(middle, value);
            };
        }
    }

    /// <summary>
    /// Full-screen layer for choosing the weekdays the current logic repeats on. It reads and
    /// writes Logic.CurrentLogic.TimeAttribute.
    /// </summary>
    public class WeekPage : FrameLayout
    {
        public WeekPage()
        {
            this.Tag = "Logic";
        }

        /// <summary>
        /// titlename is shown in the top row. The selection is kept as localized day names in
        /// weeklist and becomes the WeekDay bit mask only on save.
        /// </summary>
        public void Show(string titlename)
        {
            TopView topview = new TopView();
            AddChidren(topview.TopRowView());

            topview.toptitleNameBtn.Text = titlename;
            topview.clickBtn.MouseDownEventHandler += delegate
            {
                this.RemoveFromParent();
            };

            VerticalScrolViewLayout middle = new VerticalScrolViewLayout
            {
                Y = topview.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184-260),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor,
            };
            AddChidren(middle);

            var saveView = new SaveView();
            saveView.frameLayout.Y = middle.Bottom;

            AddChidren(saveView.Show());

            List<string> weeklist = new List<string>();

            // Days are preselected only when Repeat is 5, the value the save handler writes.
            if (Logic.CurrentLogic.TimeAttribute.Repeat == 5)
            {
                string weekvalue = "";
                // WeekDay is written in binary, left-padded to 8 digits and reversed, so position
                // i holds bit i. For example, 5 gives "101", then "00000101", then "10100000",
                // which preselects Monday and Wednesday. Position 7 has no day and is ignored.
                string _m = Convert.ToString(Logic.CurrentLogic.TimeAttribute.WeekDay, 2);
                string _m1 = _m.Insert(0, new string('0', 8 - _m.Length));
                for (int i = 7; i >= 0; i--)
                {
                    weekvalue += _m1.Substring(i, 1);
                }
                for (int i = 0; i < weekvalue.Length; i++)
                {
                    string stringvalue = weekvalue.Substring(i, 1);

                    if (stringvalue == "1")
                    {
                        if (i + 1 == 1)
                        {
                            weeklist.Add(Language.StringByID(MyInternationalizationString.mon));
                        }
                        else if (i + 1 == 2)
                        {
                            weeklist.Add(Language.StringByID(MyInternationalizationString.tue));
                        }
                        else if (i + 1 == 3)
                        {
                            weeklist.Add(Language.StringByID(MyInternationalizationString.wed));
                        }
                        else if (i + 1 == 4)
                        {
                            weeklist.Add(Language.StringByID(MyInternationalizationString.thu));
                        }
                        else if (i + 1 == 5)
                        {
                            weeklist.Add(Language.StringByID(MyInternationalizationString.frl));
                        }
                        else if (i + 1 == 6)
                        {
                            weeklist.Add(Language.StringByID(MyInternationalizationString.sat));
                        }
                        else if (i + 1 == 7)
                        {
                            weeklist.Add(Language.StringByID(MyInternationalizationString.sun));
                        }

                    }
                          

                }
                    
            }
                


            // Rows are built in this order, Monday to Sunday. Sunday's row comes last and gets a
            // taller frame and a blank-coloured line.
            var list = new List<string> { @Language.StringByID(MyInternationalizationString.mon), @Language.StringByID(MyInternationalizationString.tue), @Language.StringByID(MyInternationalizationString.wed), @Language.StringByID(MyInternationalizationString.thu), @Language.StringByID(MyInternationalizationString.frl), @Language.StringByID(MyInternationalizationString.sat), @Language.StringByID(MyInternationalizationString.sun) };
            
            foreach (var item in list)
            {
                FunView monView = new FunView();
                monView.iconBtn.UnSelectedImagePath = "ZigeeLogic/point.png";
                monView.funnameBtn.Text = item;
                monView.funnextBtn.Width = Application.GetRealWidth(60);
                monView.funnextBtn.Height = Application.GetRealWidth(60);
                monView.funnextBtn.UnSelectedImagePath = "ZigeeLogic/selected.png";
                monView.funnextBtn.Visible = false;
                middle.AddChidren(monView.FunFrameView());
                if (@Language.StringByID(MyInternationalizationString.sun) == item)
                {
                    monView.funFrameLayout.Height = Application.GetRealHeight(180);
                    monView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
                }
                // A day starts ticked when its localized name is in weeklist, so matching relies
                // on Language.StringByID returning the same text for an id throughout.
                var selected = weeklist.Find(o => o == item);
                if (selected != null)
                {
                    monView.funnextBtn.Visible = true;
                }
                // Tapping toggles the tick and keeps weeklist in step with it. The Find check
                // stops a name from being added twice.
                monView.clickviewBtn.MouseUpEventHandler += delegate
                {
                    monView.funnextBtn.Visible = !monView.funnextBtn.Visible;
                    if (monView.funnextBtn.Visible)
                    {
                        var find = weeklist.Find(o => o == item);
                        if (find == null)
                        {
                            weeklist.Add(item);
                        }
                    }
                    else
                    {
                        weeklist.RemoveAll(o => o == item);
                    }
                };
            }

            // Adds one bit per ticked day: Monday 1, Tuesday 2, and so on up to Sunday 64, the
            // same layout read above. Monday plus Wednesday gives 5.
            saveView.clickviewBtn.MouseUpEventHandler += delegate
            {
                int i = 0;
                foreach (var item in weeklist)
                {
                    if (@Language.StringByID(MyInternationalizationString.mon) == item)
                    {
                        i += 1;
                    }
                    else if (@Language.StringByID(MyInternationalizationString.tue) == item)
                    {
                        i += 2;

                    }
                    else if (@Language.StringByID(MyInternationalizationString.wed) == item)
                    {
                        i += 4;
                    }
                    else if (@Language.StringByID(MyInternationalizationString.thu) == item)
                    {
                        i += 8;
                    }
                    else if (@Language.StringByID(MyInternationalizationString.frl) == item)
                    {
                        i += 16;
                    }
                    else if (@Language.StringByID(MyInternationalizationString.sat) == item)
                    {
                        i += 32;
                    }
                    else if (@Language.StringByID(MyInternationalizationString.sun) == item)
                    {
                        i += 64;
                    }
                }
                // An empty selection shows a message and returns without changing Repeat or
                // WeekDay.
                if (i == 0)
                {
                    ShowMsgControl show = new ShowMsgControl(ShowMsgType.Normal, Language.StringByID(MyInternationalizationString.selectweek), Language.StringByID(MyInternationalizationString.confrim));
                    show.Show();
                    return;
                }
                // Repeat 5 is the value the preselection above checks for, so reopening this page
                // shows the saved days.
                Logic.CurrentLogic.TimeAttribute.Repeat = 5;

                Logic.CurrentLogic.TimeAttribute.WeekDay = i;


                // As after saving a time condition, a new LogicCommunalPage is then added to
                // HomePage.
                var logicCommunalPage = new LogicCommunalPage();
                HomePage.Instance.AddChidren(logicCommunalPage);
                HomePage.Instance.PageIndex++; logicCommunalPage.Show(() =>
                {
                });
            };

        }
    }
}
