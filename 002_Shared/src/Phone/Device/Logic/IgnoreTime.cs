/*
 * Shows the ignore-time choices for a device condition: 2, 5, 10, 20 or 30 minutes, or a custom
 * minutes-and-seconds value from a picker. It marks the choice matching the current value and
 * holds the chosen number of seconds for TimeMethod. TimeMethod builds a condition dictionary for
 * the device and passes it to LogicIfon.AddDeviceconditions when the value changed. It then opens
 * the logic page or the template page, depending on the _if argument.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Opengl;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Phone.Device;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.UserView;
using ZigBee.Device;

namespace Shared.Phone.Device.Logic
{
    public class IgnoreTime : FrameLayout
    {
        /// <summary>
        /// Holds the check mark currently shown. It starts as a detached Button so the first hide
        /// has a target, and each selection hides it before pointing it at the new row.
        /// </summary>
        Button selectedIcon = new Button();
        public IgnoreTime()
        {
            Tag = "Logic";
        }

        /// <summary>
        /// 忽略时间
        /// </summary>
        /// <param name="common"></param>
        /// <param name="name"></param>
        public void Show(CommonDevice common, string name, bool edit, int timevalue, string _if)
        {
            // timevalue is the current ignore time in seconds and is compared against choices
            // times 60; edit and _if are only passed through to TimeMethod.
            TopView topViw = new TopView();
            AddChidren(topViw.TopRowView(false));
            //调整标题
            topViw.toptitleNameBtn.Text = name;
            //退出按钮
            topViw.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                this.RemoveFromParent();
            };

            //滚动界面
            VerticalScrolViewLayout vLayout = new VerticalScrolViewLayout() { Y = topViw.topRowLayout.Bottom, Height = Application.GetRealHeight(Method.H - 184 - 260), BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor };
            AddChidren(vLayout);

            //保存按钮
            Shared.Phone.Device.Logic.LogicView.SaveView sv = new Shared.Phone.Device.Logic.LogicView.SaveView();
            // The save bar sits directly under the scroll view.
            sv.frameLayout.Y = vLayout.Bottom;
            AddChidren(sv.Show());

            //选择字段
            int selectetimedvalue = 0;
            // selectetimedvalue above is captured by every row handler and by the save handler, so
            // the last tap decides what Save sends; it stays 0 until a row is tapped.
            List<string> alarmRingList = new List<string>
            {
                "2",
                "5",
                "10",
                "20",
                "30",
                Language.StringByID(Shared.R.MyInternationalizationString.logiccustom)
            };
            foreach (string item in alarmRingList)
            {
                FunView monView = new FunView();
                monView.iconBtn.UnSelectedImagePath = "ZigeeLogic/point.png";
                monView.funnameBtn.Text = item+ Language.StringByID(Shared.R.MyInternationalizationString.Minute);
                monView.funnameBtn.Tag = item;
                monView.funnextBtn.Width = Application.GetRealWidth(60);
                monView.funnextBtn.Height = Application.GetRealWidth(60);
                monView.funnextBtn.UnSelectedImagePath = "ZigeeLogic/selected.png";
                monView.funnextBtn.Visible = false;
                vLayout.AddChidren(monView.FunFrameView());
                // Entries shorter than three characters are the numeric presets, and only they are
                // parsed and compared, so "10" matches a timevalue of 600. Longer entries get the
                // taller row and blank separator instead.
                if (item.Length < 3)
                {
                    if (timevalue == (int.Parse(item) * 60))
                    {
                        selectedIcon.Visible = false;
                        selectedIcon = monView.funnextBtn;
                        monView.funnextBtn.Visible = true;
                    }
                }
                else
                {
                    monView.funFrameLayout.Height = Application.GetRealHeight(180);
                    monView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
                }
                monView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
                {
                    selectedIcon.Visible = false;
                    selectedIcon = monView.funnextBtn;
                    monView.funnextBtn.Visible = true;
                    // The custom row is recognised by its Tag being equal to the localized custom
                    // label.
                    if(Language.StringByID(Shared.R.MyInternationalizationString.logiccustom).Equals(monView.funnameBtn.Tag.ToString()))
                    {
                        //秒
                        List<string> secondList = new List<string>();
                        List<string> minuteList = new List<string>();
                        // Both lists hold 60 labels, 00 to 59, each a two-digit number, a space
                        // and a unit; the number is parsed back from before the space.
                        for (int i = 0; i < 60; i++)
                        {
                            if (i < 10)
                            {
                                string j = "0" + i.ToString();
                                secondList.Add(j+" "+ Language.StringByID(Shared.R.MyInternationalizationString.second));
                                minuteList.Add(j + " " + Language.StringByID(Shared.R.MyInternationalizationString.minute));
                            }
                            else
                            {
                                secondList.Add(i.ToString() + " " + Language.StringByID(Shared.R.MyInternationalizationString.second));
                                minuteList.Add(i.ToString() + " " + Language.StringByID(Shared.R.MyInternationalizationString.minute));
                            }
                        }
                        int min = 0;
                            int sec = 0;
                        // Starting positions for the picker: 125 seconds opens at 2 minutes and 5
                        // seconds.
                        if (timevalue > 3600)
                        {
                            min = 60;
                            sec = timevalue - 3600;
                        }
                        else
                        {
                            min = (timevalue / 60);
                            sec = timevalue%60;
                        }
                        PickerView.ShowNormal(minuteList , secondList , null, ( Index1, Index2, Index3) =>
                        {
                            // Example: picking 01 minute and 30 seconds gives 90. The custom path
                            // calls TimeMethod right away instead of waiting for Save.
                            selectetimedvalue = (int.Parse(minuteList[Index1].Split(' ')[0]) * 60) + int.Parse(secondList[Index2].Split(' ')[0]);
                            TimeMethod(common, selectetimedvalue, timevalue, edit, _if);
                        }, min,sec, 0, Language.StringByID(Shared.R.MyInternationalizationString.logiccustom), "确认", "取消");
                    }
                    else
                    selectetimedvalue = int.Parse(monView.funnameBtn.Tag.ToString()) * 60;

                };
            }
            sv.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                // Sends whatever the last row tap left in selectetimedvalue, 0 if no row was
                // tapped.
                TimeMethod(common, selectetimedvalue, timevalue, edit, _if);

            };
        }
        /// <summary>
        /// Adds the condition only when a nonzero choice differs from timevalue. An unchanged
        /// choice, or zero while editing, skips the add but still navigates, and zero when not
        /// editing shows a tip and returns without navigating.
        /// </summary>
        public void TimeMethod(CommonDevice common, int selectetimedvalue, int timevalue, bool edit, string _if)
        {
            // A new dictionary on each call, with fixed type and attribute fields plus the device
            // address and endpoint.
            Dictionary<string, string> data = new Dictionary<string, string>();
            data.Add("Type", "1");
            data.Add("IsValid", "1");
            data.Add("MacAddr", common.DeviceAddr);
            data.Add("Epoint", common.DeviceEpoint.ToString());
            data.Add("Cluster_ID", "1280");
            data.Add("AttriButeId", "1281");
            data.Add("AttriButeData1", "1");
            data.Add("AttriButeData2", "0");
            data.Add("Range", "5");
            if (selectetimedvalue != 0)
            {
                if (timevalue != selectetimedvalue)
                {
                    if (data.ContainsKey("IgnoreTime"))
                    {
                        data.Remove("IgnoreTime");
                    }
                    // IgnoreTime is in seconds: the 5-minute preset sends 300.
                    data.Add("IgnoreTime", selectetimedvalue.ToString());
                    LogicIfon.AddDeviceconditions(common, data);
                }
            }
            else if(edit == false)
            {
                new Shared.Phone.UserCenter.ShowMsgControl(Shared.Phone.UserCenter.ShowMsgType.Normal, Language.StringByID(Shared.R.MyInternationalizationString.delaytip), Language.StringByID(Shared.R.MyInternationalizationString.confrim), null, -1).Show();
                return;
            }
            // _if picks the page to open afterwards: "logic" or "mould"; null or any other value
            // opens nothing.
            if (_if != null)
            {
                if (_if == "logic")
                {
                    LogicCommunalPage lp = new LogicCommunalPage();
                    // Each branch adds its new page to HomePage and increments PageIndex before
                    // calling the page's Show.
                    HomePage.Instance.AddChidren(lp);
                    HomePage.Instance.PageIndex += 1;
                    lp.Show(() => {; });

                }
                else if (_if == "mould")
                {
                    TemplatePage tp = new TemplatePage();
                    HomePage.Instance.AddChidren(tp);
                    HomePage.Instance.PageIndex += 1;
                    tp.Show();
                }
            }

        }
    }
}
