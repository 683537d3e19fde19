/*
 * Builds the delay-action editor: an icon, a two-column minute/second picker and a save button
 * that appends or replaces an entry in CurrentLogic.Actions. Show takes an index into that list
 * and an edit flag. In edit mode it reads the stored DelayTime seconds to preset the picker.
 * Picker changes update closure-local variables that the save handler reads. After a save, a
 * LogicCommunalPage is pushed onto HomePage.
 */
using System;
using System.Collections.Generic;
using Shared;
using Shared.Common;
using Shared.R;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.UserView;
using static Shared.Common.Logic;

namespace Shared.Phone.Device.Logic
{
	///<summary>
    ///延时执行
    ///</summary>
	public class DelayTime : FrameLayout
    {
        public DelayTime()
        {
            this.Tag = "Logic";
     
        }

        /// <summary>
        /// isInt is the position in CurrentLogic.Actions of the entry being edited and is used only
        /// when edit is true. With the default arguments the page creates a new delay action.
        /// </summary>
        public void Show(int isInt = 0 , bool edit = false)
        {
            TopView topview = new TopView();
            this.AddChidren(topview.TopRowView(false));
            topview.toptitleNameBtn.TextID = MyInternationalizationString.adddelay;
            // Going back closes the page without touching CurrentLogic.Actions.
            topview.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                this.RemoveFromParent();
            };

            // 中部  bg
            FrameLayout middenfrlayout = new FrameLayout()
            {
                Y = topview.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 64 - 120),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            this.AddChidren(middenfrlayout);
            // 图标背景
            FrameLayout bgblack = new FrameLayout()
            {
                Width = Application.GetRealWidth(200),
                Height = Application.GetRealWidth(200),
                Y = Application.GetRealHeight(130),
                BackgroundColor  = 0xffffffff,
                Radius = (uint)Application.GetRealWidth(100),
                X = Application.GetRealWidth(440),
            };
            middenfrlayout.AddChidren(bgblack);
            Button markimgbtn = new Button()
            {
                Width = Application.GetRealWidth(176),
                Height = Application.GetRealWidth(176),
                X = Application.GetRealWidth(12),
                Y = Application.GetRealWidth(12),
                BackgroundColor = 0xfffef1ed,
                Radius = (uint)Application.GetMinRealAverage(88)
            };
            bgblack.AddChidren(markimgbtn);
            Button icongimg = new Button()
            {
                X = Application.GetRealWidth(58),
                Y = Application.GetRealWidth(58),
                Width = Application.GetRealWidth(84),
                Height = Application.GetRealWidth(84),
                UnSelectedImagePath = "ZigeeLogic/delay.png"
            };
            bgblack.AddChidren(icongimg);

            // 新建延时
            Button createtime = new Button()
            {
                Width = Application.GetRealWidth(580),
                Height = Application.GetRealHeight(60),
                X = Application.GetRealWidth(250),
                Y = bgblack.Bottom + Application.GetRealHeight(50),
                TextID = MyInternationalizationString.createtimetext,
                TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                TextSize = 15
            };
            middenfrlayout.AddChidren(createtime);

            // 按钮背景
            FrameLayout btnbg = new FrameLayout()
            {
                Y = createtime.Bottom + Application.GetRealHeight(250),
                Height = Application.GetRealHeight(1046),
                BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor,
            };
            middenfrlayout.AddChidren(btnbg);
            // Only the two top corners of the picker background are rounded.
            btnbg.SetCornerWithSameRadius(Application.GetRealHeight(50), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);

            UIPickerView p = new UIPickerView
            {
                Y = Application.GetRealHeight(50),
                Height = Application.GetRealHeight(600),
            };
            btnbg.AddChidren(p);
            // Two columns of 60 labels each, minutes and seconds, "00 …" through "59 …". The
            // change handler parses the number back from the text before the first space, so every
            // label must keep that "number space unit" form.
            List<string> mList1 = new List<string>();
            List<string> mList2 = new List<string>();
            for(int i = 0 ; i < 60 ; i ++)
            {
                // Pads 0–9 with a leading zero, e.g. 7 becomes "07" plus a space and the localized
                // unit. int.Parse still reads "07" as 7.
                if(i < 10)
                {
                    string str = "0" + i.ToString();
                    mList1.Add(str + " " + Language.StringByID(MyInternationalizationString.minute));
                    mList2.Add(str + " " + Language.StringByID(MyInternationalizationString.second));
                }
                else
                {
                    mList1.Add(i.ToString() + " " + Language.StringByID(MyInternationalizationString.minute));
                    mList2.Add(i.ToString() + " " + Language.StringByID(MyInternationalizationString.second));
                }
            }
            p.setNPicker(mList1, mList2, null);
            // Preselects 0 minutes and 5 seconds, matching the starting timevalue of 5 seconds.
            p.setCurrentItems(0, 5 , 0);
            int timevalue = 5;
            int s = 0;
            if(edit == true)
            {
                // In edit mode the stored delay is read as whole seconds from the dictionary at
                // index isInt.
                timevalue = int.Parse(CurrentLogic.Actions[isInt]["DelayTime"].ToString());
                if(timevalue > 3600)
                {
                    p.setCurrentItems(60, timevalue - 3600, 0);
                    
                }
                else
                {
                    // Splits the seconds into picker positions: 150 gives m = 2 and m1 = 30, i.e.
                    // "02" minutes and "30" seconds.
                    int m = timevalue / 60;
                    int m1 = timevalue % 60;
                    p.setCurrentItems(m, m1, 0);
                }
                s = timevalue;
            }
            // selectde stays "" until the picker fires a change. This lets save tell an untouched
            // picker from a chosen value.
            string selectde = "";
            p.OnSelectChangeEvent += (s1, s2, s3) =>
            {
                // s1 and s2 are the selected indexes. For example, indexes 2 and 30 parse to 2 and
                // 30, giving timevalue = 2 * 60 + 30 = 150 seconds.
                int sml1 = int.Parse(mList1[s1].Split(' ')[0]);
                int sml2 = int.Parse(mList2[s2].Split(' ')[0]);
                timevalue = sml1 * 60 + sml2;
                selectde = "yes";
            };
 
             Button savabtn = new Button()
            {
                Y = btnbg.Height - Application.GetRealHeight(260),
                X = Application.GetRealWidth(85),
                Height = Application.GetRealHeight(130),
                Width = Application.GetRealWidth(910),
                Radius = (uint)Application.GetRealHeight(60),
                BackgroundColor = ZigbeeColor.Current.LogicBtnSaveBackgroundColor,
                TextID = MyInternationalizationString.Save,
                TextColor = ZigbeeColor.Current.LogicBtnSaveTextColor,
                TextSize = 16
            };
            btnbg.AddChidren(savabtn);
            savabtn.MouseUpEventHandler += (sender, e) =>
            {
                // A zero delay (00 minutes, 00 seconds) makes save do nothing: no entry is written
                // and no page is opened.
                if(timevalue == 0)
                {
                    return;
                }
                // If the picker is untouched and the value is not the default 5, a new action
                // shows a prompt and stops. In edit mode nothing is written, the stored entry
                // stays as it is, and navigation below still happens. Otherwise (picker changed,
                // or the default 5 seconds) an entry is built.
                if(selectde == "" && timevalue != 5)
                {
                    if(edit == false)
                    {
                        Alert m = new Alert(Language.StringByID(MyInternationalizationString.Prompt) , Language.StringByID(MyInternationalizationString.delaytip), Language.StringByID(MyInternationalizationString.confrim));
                        m.Show();
                        return;
                    }
                }
                else
                {
                    Dictionary<string, object> m = new Dictionary<string, object>();
                    // A delay action is a dictionary with LinkType 7 and DelayTime in seconds.
                    m.Add("LinkType", 7);
                    m.Add("DelayTime", timevalue);
                    if(edit == true)
                    {
                        // RemoveAt followed by Insert at the same index replaces the edited entry
                        // in place, keeping the order of the actions after it.
                        CurrentLogic.Actions.RemoveAt(isInt);
                        CurrentLogic.Actions.Insert(isInt, m);
                    }
                    else
                    {
                        CurrentLogic.Actions.Add(m);
                    }
                }
                
                 // Every save that gets past the checks above pushes a new LogicCommunalPage with
                 // an empty callback. This page is not removed here.
                 LogicCommunalPage logicmanual = new LogicCommunalPage();
                 HomePage.Instance.AddChidren(logicmanual);
                 HomePage.Instance.PageIndex++;
                 logicmanual.Show(() =>
                 {
                 });
            };
        }
    }
}
