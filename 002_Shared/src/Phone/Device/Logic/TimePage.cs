/*
 * Lets the user pick a start and end time of day, checks them, and stores the range as a
 * time-range condition on the current logic. Show lays out a top bar, a middle area with type,
 * start and end rows, and a save bar below it. The start and end rows each open an overlay with a
 * TimeView and a complete button. Each row's titleBtn.Tag holds its time as minutes since
 * midnight, or "0" when unset, and the other row's picker compares against that value. Chosen
 * values collect in timeBucketConditionsInfo, which save adds to or swaps into
 * CurrentLogic.Conditions before pushing LogicCommunalPage. Set IsEditor and str1 before calling
 * Show, or editing will not prefill.
 */
using Android.Content;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using Shared.R;
using System;
using System.Collections.Generic;

namespace Shared.Phone.Device.Logic
{
    public class TimePage : FrameLayout
    {
        /// <summary>
        /// When true and str1 is set, Show prefills both rows from str1. In that case save replaces
        /// the matching existing condition instead of appending a new one.
        /// </summary>
        public bool IsEditor = false;
        /// <summary>
        /// Expected as "H:M-H:M", for example "8:5-17:30". Show splits it on '-' and ':'. Save
        /// compares it with a string rebuilt from StartHour, StartMin, StopHour and StopMin, so it
        /// must match that unpadded concatenation exactly.
        /// </summary>
        public string str1 = null;
        /// <summary>
        /// Condition being built, keyed StartHour, StartMin, StopHour, StopMin, Type and IsValid.
        /// This same dictionary object is what save places into Conditions.
        /// </summary>
        private Dictionary<string, string> timeBucketConditionsInfo = new Dictionary<string, string>();
        public TimePage()
        {
            this.Tag = "Logic";
        }
        public void Show()
        {
            var topView = new TopView();
            this.AddChidren(topView.TopRowView(false));
            topView.toptitleNameBtn.TextID = MyInternationalizationString.selection;
            // The back button only removes this page. Nothing is written to the logic.
            topView.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                this.RemoveFromParent();
            };
            var fl = new FrameLayout()
            {
                Y = topView.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184 - 260),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor,
            };
            this.AddChidren(fl);
            var saveView = new SaveView();
            // Places the save bar directly under the middle area.
            saveView.frameLayout.Y = fl.Bottom;
            this.AddChidren(saveView.Show());
            //添加类型
            var time = new TypeView();
            fl.AddChidren(time.Show());
            time.textBtn.TextID = MyInternationalizationString.type;
            time.titleBtn.Width = Application.GetRealWidth(700);
            time.titleBtn.TextID = MyInternationalizationString.timeframe;
            time.backBtn.Visible = false;
            //添加开始时间
            var startView = new TypeView();
            startView.frameLayout.Y = time.frameLayout.Bottom;
            fl.AddChidren(startView.Show());
            startView.textBtn.TextID = MyInternationalizationString.starttime;
            // "0" marks no start time chosen, and the end picker skips its checks against start
            // while this holds. A chosen time of 0:00 also yields 0, so it reads as unset in those
            // checks.
            startView.titleBtn.Tag = "0";
            //添加结束时间
            var endView = new TypeView();
            endView.frameLayout.Y = startView.frameLayout.Bottom;
            endView.frameLayout.Height = Application.GetRealHeight(180);
            fl.AddChidren(endView.Show());
            endView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
            endView.textBtn.TextID = MyInternationalizationString.endtime;
            endView.titleBtn.Tag = "0";
            // Edit mode prefills the rows, the dictionary and the minute tags from str1.
            if (IsEditor && str1 != null)
            {
                string[] strs = str1.Split('-');
                string[] start = strs[0].Split(':');
                string[] end = strs[1].Split(':');
                string startmin = "";
                string endmin = "";
                // Pads minutes to two digits for display only, so "8:5" shows as "8:05". The
                // dictionary below still receives the raw "5".
                if (start[1].Length < 2) { startmin = "0" + start[1]; }
                else { startmin = start[1]; }
                if (end[1].Length < 2) { endmin = "0" + end[1]; }
                else { endmin = end[1]; }

                startView.titleBtn.Text = start[0] + ":" + startmin;
                endView.titleBtn.Text = end[0] + ":" + endmin;
                // Each key is removed before it is added again, because Dictionary.Add throws when
                // the key already exists.
                if (timeBucketConditionsInfo.ContainsKey("StartHour")) { timeBucketConditionsInfo.Remove("StartHour"); }
                if (timeBucketConditionsInfo.ContainsKey("StartMin")) { timeBucketConditionsInfo.Remove("StartMin"); }
                if (timeBucketConditionsInfo.ContainsKey("StopHour")) { timeBucketConditionsInfo.Remove("StopHour"); }
                if (timeBucketConditionsInfo.ContainsKey("StopMin")) { timeBucketConditionsInfo.Remove("StopMin"); }

                timeBucketConditionsInfo.Add("StartHour", start[0]);
                timeBucketConditionsInfo.Add("StartMin", start[1]);
                timeBucketConditionsInfo.Add("StopHour", end[0]);
                timeBucketConditionsInfo.Add("StopMin", end[1]);
                // Converts to minutes since midnight, so 8:05 becomes 8*60+5 = 485. int.Parse
                // throws if a part is not numeric.
                startView.titleBtn.Tag = int.Parse(start[0]) * 60 + int.Parse(start[1]);
                endView.titleBtn.Tag = int.Parse(end[0]) * 60 + int.Parse(end[1]);
            }


            startView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                // A translucent overlay covering the page. Tapping it dismisses the picker without
                // applying anything.
                var flMain = new FrameLayout()
                {
                    BackgroundColor = ZigbeeColor.Current.LogicTranslucentColor,
                };
                this.AddChidren(flMain);
                flMain.MouseUpEventHandler += (sender1, e1) =>
                {
                    flMain.RemoveFromParent();
                };
                // The picker sits at the bottom of the overlay. The complete button below shares
                // its top edge at the right side.
                var timeview = new TimeView()
                {
                    Y = Application.GetRealHeight(1320),
                    Height = Application.GetRealHeight(600),
                    BackgroundColor = ZigbeeColor.Current.LogicTimeViewColor,
                    Width = Application.GetRealWidth(1080),

                };
                flMain.AddChidren(timeview);

                var buttons = new Button()
                {
                    Y = Application.GetRealHeight(1320),
                    Width = Application.GetRealWidth(200),
                    Height = Application.GetRealHeight(150),
                    Text = Language.StringByID(MyInternationalizationString.complete),
                    TextColor = ZigbeeColor.Current.LogicTimeViewSaveButton,
                    X = Application.GetRealWidth(880),
                };
                flMain.AddChidren(buttons);
                buttons.MouseUpEventHandler += (sender2, e2) =>
                {
                    // The overlay is removed before validation, so after a rejection the user has
                    // to reopen the picker.
                    flMain.RemoveFromParent();
                    // Minutes since midnight for the picked start, so 9:30 gives 570.
                    int over = timeview.Hour * 60 + timeview.Minute;
                    // Compares as strings against the end tag. A start equal to a set end, such as
                    // 570 and "570", is rejected with the nottime message.
                    if (endView.titleBtn.Tag.ToString() != "0" && over.ToString() == endView.titleBtn.Tag.ToString())
                    {
                        var showmsg = new Shared.Phone.UserCenter.ShowMsgControl(
                      ShowMsgType.Normal,
                      Language.StringByID(MyInternationalizationString.nottime),
                      Language.StringByID(MyInternationalizationString.confrim),
                      null, -1);
                        showmsg.Show();
                        return;
                    }
                    else if (endView.titleBtn.Tag.ToString() != "0" && over > int.Parse(endView.titleBtn.Tag.ToString()))
                    {
                        var showmsg = new Shared.Phone.UserCenter.ShowMsgControl(
                       ShowMsgType.Normal,
                       Language.StringByID(MyInternationalizationString.timesetting),
                       Language.StringByID(MyInternationalizationString.confrim),
                       null, -1);
                        showmsg.Show();
                        return;
                    }
                    else
                    {
                        if (timeBucketConditionsInfo.ContainsKey("StartHour"))
                        { timeBucketConditionsInfo.Remove("StartHour"); }
                        if (timeBucketConditionsInfo.ContainsKey("StartMin"))
                        { timeBucketConditionsInfo.Remove("StartMin"); }
                        // Stores an int in Tag. The end picker later reads it through ToString and
                        // int.Parse.
                        startView.titleBtn.Tag = timeview.Hour * 60 + timeview.Minute;
                        timeBucketConditionsInfo.Add("StartHour", timeview.Hour.ToString());
                        timeBucketConditionsInfo.Add("StartMin", timeview.Minute.ToString());
                        // Hours are shown unpadded and minutes padded, so 7:5 shows as "7:05".
                        startView.titleBtn.Text = timeview.Hour.ToString() + ":" + (timeview.Minute.ToString().Length < 2 ? "0" + timeview.Minute.ToString() : timeview.Minute.ToString());
                    }

                };
            };
            endView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                var flMain = new FrameLayout()
                {
                    BackgroundColor = ZigbeeColor.Current.LogicTranslucentColor,
                };
                this.AddChidren(flMain);
                flMain.MouseUpEventHandler += (sender1, e1) =>
                {
                    flMain.RemoveFromParent();
                };
                var timeview = new TimeView()
                {
                    Y = Application.GetRealHeight(1320),
                    Height = Application.GetRealHeight(600),
                    BackgroundColor = ZigbeeColor.Current.LogicTimeViewColor,
                    Width = Application.GetRealWidth(1080),

                };
                flMain.AddChidren(timeview);

                var buttons = new Button()
                {
                    Y = Application.GetRealHeight(1320),
                    Width = Application.GetRealWidth(200),
                    Height = Application.GetRealHeight(150),
                    Text = Language.StringByID(MyInternationalizationString.complete),
                    TextColor = ZigbeeColor.Current.LogicTimeViewSaveButton,
                    X = Application.GetRealWidth(880),
                };
                flMain.AddChidren(buttons);
                buttons.MouseUpEventHandler += (sender2, e2) =>
                {
                    flMain.RemoveFromParent();
                    // Minutes since midnight for the picked end, checked against the start row's
                    // tag.
                    int over = timeview.Hour * 60 + timeview.Minute;
                    // Mirrors the start check. An end equal to a set start is rejected.
                    if (startView.titleBtn.Tag.ToString() != "0" && over.ToString() == startView.titleBtn.Tag.ToString())
                    {
                        var showmsg = new Shared.Phone.UserCenter.ShowMsgControl(
                    ShowMsgType.Normal,
                    Language.StringByID(MyInternationalizationString.nottime),
                    Language.StringByID(MyInternationalizationString.confrim),
                    null, -1);
                        showmsg.Show();
                        return;
                    }
                    else if (startView.titleBtn.Tag.ToString() != "0" && over < int.Parse(startView.titleBtn.Tag.ToString()))
                    {
                        var showmsg = new Shared.Phone.UserCenter.ShowMsgControl(
                    ShowMsgType.Normal,
                    Language.StringByID(MyInternationalizationString.timesetting),
                    Language.StringByID(MyInternationalizationString.confrim),
                    null, -1);
                        showmsg.Show();
                        return;
                    }
                    else
                    {
                        if (timeBucketConditionsInfo.ContainsKey("StopHour"))
                        { timeBucketConditionsInfo.Remove("StopHour"); }
                        if (timeBucketConditionsInfo.ContainsKey("StopMin"))
                        { timeBucketConditionsInfo.Remove("StopMin"); }
                        // Recording the end as minutes lets a later start pick compare against it.
                        endView.titleBtn.Tag = timeview.Hour * 60 + timeview.Minute;
                        timeBucketConditionsInfo.Add("StopHour", timeview.Hour.ToString());
                        timeBucketConditionsInfo.Add("StopMin", timeview.Minute.ToString());
                        // Same display format as the start row: unpadded hour, two-digit minute.
                        endView.titleBtn.Text = timeview.Hour.ToString() + ":" + (timeview.Minute.ToString().Length < 2 ? "0" + timeview.Minute.ToString() : timeview.Minute.ToString());
                    }

                };
            };
            saveView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {

                // Type "5" and IsValid "1" are rewritten on every save. Edit mode searches the
                // existing conditions for Type "5".
                if (timeBucketConditionsInfo.ContainsKey("Type"))
                { timeBucketConditionsInfo.Remove("Type"); }
                if (timeBucketConditionsInfo.ContainsKey("IsValid"))
                { timeBucketConditionsInfo.Remove("IsValid"); }
                timeBucketConditionsInfo.Add("Type", "5");
                timeBucketConditionsInfo.Add("IsValid", "1");

                // An empty text means that row was never set, either by prefill or by its picker.
                // The user is asked to complete both with the completeNext message.
                if (string.IsNullOrEmpty(startView.titleBtn.Text) || string.IsNullOrEmpty(endView.titleBtn.Text))
                {

                    var showmsg = new Shared.Phone.UserCenter.ShowMsgControl(
                   ShowMsgType.Normal,
                   Language.StringByID(MyInternationalizationString.completeNext),
                   Language.StringByID(MyInternationalizationString.confrim),
                   null, -1);
                    showmsg.Show();
                    return;
                }
                else if (startView.titleBtn.Text == endView.titleBtn.Text)
                {
                    var showmsg = new Shared.Phone.UserCenter.ShowMsgControl(
                   ShowMsgType.Normal,
                   Language.StringByID(MyInternationalizationString.sametime),
                   Language.StringByID(MyInternationalizationString.confrim),
                   null, -1);
                    showmsg.Show();
                    return;
                }
                else
                {
                    if (IsEditor)
                    {
                        // The loop does not stop at the first hit. Every Type "5" condition whose
                        // rebuilt string equals str1 is replaced.
                        for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Conditions.Count; i++)
                        {
                            if (Shared.Common.Logic.CurrentLogic.Conditions[i]["Type"] == "5")
                            {
                                Dictionary<string, string> DicElement = Shared.Common.Logic.CurrentLogic.Conditions[i];
                                // Rebuilds the same "H:M-H:M" form that str1 is expected to hold,
                                // using the stored unpadded values.
                                string str = DicElement["StartHour"] + ":" + DicElement["StartMin"] + "-" + DicElement["StopHour"] + ":" + DicElement["StopMin"];
                                if (str1 == str)
                                {

                                    // Removing at i and inserting at i keeps the condition at its
                                    // original position in the list.
                                    Shared.Common.Logic.CurrentLogic.Conditions.RemoveAt(i);
                                    Shared.Common.Logic.CurrentLogic.Conditions.Insert(i, timeBucketConditionsInfo);

                                }
                            }
                        }

                    }
                    else
                    {
                        // A new range is appended after any existing conditions.
                        Shared.Common.Logic.CurrentLogic.Conditions.Add(timeBucketConditionsInfo);
                    }
                    // Pushes LogicCommunalPage onto HomePage and advances PageIndex. The callback
                    // passed to Show does nothing.
                    var signPage = new LogicCommunalPage();
                    HomePage.Instance.AddChidren(signPage);
                    HomePage.Instance.PageIndex++;
                    signPage.Show(() =>
                    {
                    });
                }

            };
        }
    }
}
