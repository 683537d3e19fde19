/*
 * Builds a month-day picker of 31 toggle buttons laid out in a 5 by 7 grid, plus a save button.
 * Selected days are kept as strings in a local list. The list is preset from
 * CurrentLogic.TimeAttribute.MonthDate when Repeat is 3, where bit n set means day n + 1 is
 * selected. Saving rebuilds the bitmask from the list, stores it with Repeat = 3 and pushes a
 * LogicCommunalPage onto HomePage.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.Device.Logic.LogicView;
using System.Collections.Generic;
using Shared;
using Shared.R;
using Shared.Phone.UserView;
using static Shared.Common.Logic;

namespace Shared.Phone.Device.Logic
{
    ///<summary>
    ///每月
    ///</summary>
    public class EverymonthPage : FrameLayout
    {
        public EverymonthPage()
        {
            this.Tag = "Logic";
           
        }

        public void Show(string titlename)
        {
            
            TopView topview = new TopView();
            this.AddChidren(topview.TopRowView(false));
            topview.toptitleNameBtn.Text = titlename;
            topview.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                this.RemoveFromParent();
            };
            // 中间背景
            FrameLayout middenfrlayout = new FrameLayout()
            {
                Y = topview.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 64 - 120),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            this.AddChidren(middenfrlayout);

            // 标记
            FrameLayout fram7 = new FrameLayout()
            {
                Y = Application.GetRealHeight(80),
                X = Application.GetRealWidth(50),
                Width = Application.GetRealWidth(980),
                Height = Application.GetRealHeight(950),
                BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor
            };
            middenfrlayout.AddChidren(fram7);

            Button saveBtn = new Button()
            {
                Y = middenfrlayout.Height - Application.GetRealHeight(260),
                X = Application.GetRealWidth(85),
                Height = Application.GetRealHeight(130),
                Width = Application.GetRealWidth(910),
                Radius = (uint)Application.GetRealHeight(60),
                BackgroundColor = ZigbeeColor.Current.LogicBtnSaveBackgroundColor,
                TextID = MyInternationalizationString.Save,
                TextColor = ZigbeeColor.Current.LogicBtnSaveTextColor,
                TextSize = 16
            };
            middenfrlayout.AddChidren(saveBtn);
            // Days are stored as strings "1" to "31" without leading zeros. Both the preset
            // decoder and the button handlers use that form, while the button labels are
            // zero-padded separately.
            List<string> monselectedlist = new List<string>();
            monselectedlist.Clear();
            // Decoding runs only when the repeat mode is monthly and the mask is non-zero;
            // otherwise the grid starts with nothing selected.
            if (CurrentLogic.TimeAttribute.Repeat == 3 && CurrentLogic.TimeAttribute.MonthDate != 0)
            {
                string a = "";
                // Decoding example: MonthDate = 5 gives "101". Padded to 32 characters and then
                // reversed, a[i] becomes bit i, so a[0] and a[2] are "1" and days "1" and "3" are
                // preselected.
                string sa = Convert.ToString(CurrentLogic.TimeAttribute.MonthDate, 2);
                string updatecellstr = sa.Insert(0, new string('0', 32 - sa.Length));
                for (int i = 31; i >= 0; i--)
                {
                    a += updatecellstr.Substring(i, 1);
                }
                for (int i = 0; i < a.Length; i++)
                {
                    string sa1 = a.Substring(i, 1);
                    if (sa1 == "1")
                    {
                        monselectedlist.Add((i + 1).ToString());
                    }
                } 
            }

            // a1 is the running day number across all rows. Five rows of seven slots yield 31
            // buttons and leave the last four slots of the fifth row empty.
            int a1 = 1;
            for (int i = 0; i < 5; i++)
            {
                RowLayout rowfram = new RowLayout()
                {
                    Height = Application.GetRealHeight(180),
                    Y = Application.GetRealHeight(180 * i),
                    LineColor = ZigbeeColor.Current.LogicBackgroundColor
                };
                fram7.AddChidren(rowfram);
                for (int a2 = 1; a2 < 8; a2++)
                {
                    
                    if (a1 <= 31)
                    {
                        // The column position is 35 * a2 + 100 * (a2 - 1) design units, e.g.
                        // column 1 at 35 and column 2 at 170: a 135-unit stride for 100-wide
                        // buttons.
                        Button monBtn = new Button()
                        {
                            Text = a1.ToString().Length == 1 ? "0" + a1.ToString() : a1.ToString(),
                             
                            Y = Application.GetRealHeight(40),
                            Height = Application.GetRealWidth(100),
                            Width = Application.GetRealWidth(100),
                            X = Application.GetRealWidth(35 * a2) + Application.GetRealWidth(100 * (a2 - 1)),
                            TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                            SelectedTextColor = ZigbeeColor.Current.LogicBlankBackgroundColor,
                            Radius = (uint)Application.GetRealWidth(50),
                            BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor,
                            SelectedBackgroundColor = ZigbeeColor.Current.LogicAddColor
                        };
                        // Tag stores the day as an int, and the handler casts it back. a1 keeps
                        // changing after this iteration, so the handler reads the day from Tag
                        // instead.
                        monBtn.Tag = a1;
                        rowfram.AddChidren(monBtn);
                        if (monselectedlist.Contains(a1.ToString()))
                        {
                            monBtn.IsSelected = true;
                        }
                        a1 += 1;
                        // Toggles the button and keeps the list in step with it. The Find before
                        // Add or Remove keeps each day in the list at most once.
                        monBtn.MouseDownEventHandler += (sender, e) =>
                        {
                            monBtn.IsSelected = !monBtn.IsSelected;
                            var a = monselectedlist.Find(c => c == ((int)monBtn.Tag).ToString());
                            if (monBtn.IsSelected)
                            {
                                if (a == null)
                                {
                                    monselectedlist.Add(((int)monBtn.Tag).ToString());
                                    
                                }
                            }
                            else
                            {
                                if (a != null)
                                {
                                    monselectedlist.Remove(((int)monBtn.Tag).ToString());
                                }
                            }

                        };
                    }
                }
            }
            saveBtn.MouseUpEventHandler += (sedder, e) =>
            {
                // With no day selected, a message is shown and nothing is saved.
                if (monselectedlist.Count == 0)
                {
                    ShowMsgControl confrim = new ShowMsgControl(ShowMsgType.Normal, Language.StringByID(MyInternationalizationString.selectweek), Language.StringByID(MyInternationalizationString.confrim), null);
                    confrim.Show();
                    return;
                }
                
                string all = "";
                // Encoding runs from day 32 down to day 1, so the last character is day 1. Days 1
                // and 3 end in "00101", which is 5, the same mask the decoder reads. No day 32
                // exists, so the first character is always "0" and the value stays non-negative.
                for (int i = 32; i > 0; i--)
                {
                    string h = monselectedlist.Find(a => a == i.ToString());
                    if (h != null)
                    {
                        all += "1";
                    }
                    else
                    {
                        all += "0";
                    }

                }
                int Value = Convert.ToInt32(all, 2);
                // Writes the monthly mode and the mask, then opens a LogicCommunalPage without
                // removing this page.
                CurrentLogic.TimeAttribute.Repeat = 3;
                CurrentLogic.TimeAttribute.MonthDate = Value;

               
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
