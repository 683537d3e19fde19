/*
 * Shows the page for picking the hour and minute of a time-point condition and reports the choice
 * back through a callback. Show builds the title bar, a fixed type row, a time row, a TimeView
 * picker and a save bar. Saving rewrites the first Type "0" entry in CurrentLogic.Conditions with
 * the picked time and passes an "H:MM" string to the callback. Back passes an empty string
 * instead. In both paths the page removes itself before calling the callback.
 */
using System;
using System.Collections.Generic;
using Shared.Phone.Device.Logic.LogicView;
using Shared.R;
using Shared.Common;
using static Shared.Common.Logic;

namespace Shared.Phone.Device.Logic
{
    public class OneTimePoint : FrameLayout
    {
        /// <summary>
        /// Tags itself "Logic" but, unlike OneLogic, does not remove other views with that tag.
        /// </summary>
        public OneTimePoint()
        {
            Tag = "Logic";

        }
        /// <summary>
        /// The action receives "" on back and the formatted time on save. Callers treat the empty
        /// string as "no change".
        /// </summary>
        public void Show(Action<string> action)
        {

            TopView topView = new TopView();
            AddChidren(topView.TopRowView(false));
            topView.toptitleNameBtn.TextID = MyInternationalizationString.addtime;
            topView.clickBtn.MouseDownEventHandler += (sender, e) =>
              {
                  this.RemoveFromParent();
                  action("");
              };

            FrameLayout MiddleView = new FrameLayout
            {
                Y = topView.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184 - 260),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            AddChidren(MiddleView);
            TypeView typeview = new TypeView();
            MiddleView.AddChidren(typeview.Show());
            typeview.textBtn.TextID = MyInternationalizationString.type;
            typeview.titleBtn.Width = Application.GetRealWidth(700);
            typeview.titleBtn.TextID = MyInternationalizationString.immediateexecution;
            typeview.backBtn.Visible = false;
            TypeView time = new TypeView();
            time.frameLayout.Y = typeview.frameLayout.Bottom;
            MiddleView.AddChidren(time.Show());
            time.textBtn.TextID = MyInternationalizationString.moment;
            time.backBtn.UnSelectedImagePath = "ZigeeLogic/dropdown.png";
            FrameLayout timediv = new FrameLayout
            {
                Y = time.frameLayout.Bottom,
                Height = Application.GetRealHeight(600)
            };
            MiddleView.AddChidren(timediv);
            TimeView timeview = new TimeView
            {
                Height = Application.GetRealHeight(550),
                BackgroundColor = 0x40FFFFFF,
                Width = Application.GetRealWidth(1080)
            };
            timediv.AddChidren(timeview);
            SaveView saveView = new SaveView();
            saveView.frameLayout.Y = MiddleView.Bottom;
            AddChidren(saveView.Show());
            saveView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
              {
                  string hour = timeview.Hour.ToString();
                  string minute = timeview.Minute.ToString();
                  // Values are stored as unpadded strings, for example StartMin "5". OneLogic pads
                  // the minute only when it displays it.
                  Dictionary<string, string> Condition = new Dictionary<string, string>
                  {
                      { "Type", "0" },
                      { "IsValid", "1" },
                      { "DateType", "0" },
                      { "RemindTime", "0" },
                      { "EnDelay", "0" },
                      { "DelayTime", "0" },
                      { "DoorLockOpenDelayTime", "0" },
                      { "StartHour", hour },
                      { "StartMin", minute }
                  };
                  // The replacement is done in place at the same index to keep the order of
                  // conditions. The loop stops after the first Type "0" entry. If there is none,
                  // the list is left unchanged, but the callback still receives the time text.
                  for (var i = 0; i < CurrentLogic.Conditions.Count; i++)
                  {
                      if (CurrentLogic.Conditions[i]["Type"] == "0")
                      {
                          CurrentLogic.Conditions.RemoveAt(i);
                          CurrentLogic.Conditions.Insert(i, Condition);
                          break;
                      }
                  }
                  string minuteString = "";
                  // Same padding rule as OneLogic: hour 9 and minute 5 produce "9:05".
                  if (minute.Length < 2)
                      minuteString = "0" + minute;
                  else
                      minuteString = minute;
                  string timeString = hour + ":" + minuteString;
                  this.RemoveFromParent();
                  action(timeString);

              };
        }

    }
}
