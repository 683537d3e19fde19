/*
 * Builds the repeat-cycle chooser for the logic being edited. A title bar, five option rows (once,
 * every day, weekly, monthly, every year) and a save row sit inside a middle panel. "Once" and
 * "every day" are chosen on this page, and the visibility of each row's check icon is the only
 * record of that choice. Weekly, monthly and yearly each open their own page on HomePage. Show
 * reads CurrentLogic.TimeAttribute.Repeat to preset the marks. Saving writes Repeat back, removes
 * the page and then invokes the callback given to the constructor.
 */
using System;
using Shared.Common;
using Shared;
using Shared.R;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.UserView;
using Shared.Phone.UserCenter;
using static Shared.Common.Logic;

namespace Shared.Phone.Device.Logic
{
    ///<summary>
    ///循环
    ///</summary>
    public class Cycle : FrameLayout
    {
        /// <summary>
        /// Callback run after a successful save, once this page has removed itself. It is invoked
        /// without a null check, so the constructor needs a non-null delegate.
        /// </summary>
        Action action;
        public Cycle(Action action)
        {
            this.action = action;
        }

        public void Show()
        {
            this.Tag = "Logic";
            TopView topview = new TopView();
            this.AddChidren(topview.TopRowView(false));
            topview.toptitleNameBtn.TextID = MyInternationalizationString.cycle;
            // The back button closes the page on mouse down without invoking the callback, so
            // Repeat is left as it was.
            topview.clickBtn.MouseDownEventHandler += (sender, e) =>
			{
                this.RemoveFromParent();
			};

            // 中间背景
            FrameLayout middenfrlayout = new FrameLayout()
            {
                Y = topview.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 64 - 120) ,
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            this.AddChidren(middenfrlayout);

            // 保存
            SaveView saveview = new SaveView();
            // Places the save row 260 design units above the bottom of the middle panel,
            // independent of how many option rows are stacked above it.
            saveview.frameLayout.Y = middenfrlayout.Height - Application.GetRealHeight(260);
            middenfrlayout.AddChidren(saveview.Show());

            // 只执行一次
            FunView onceView = new FunView();
            onceView.iconBtn.UnSelectedImagePath = "ZigeeLogic/point.png";
            onceView.funnameBtn.TextID = MyInternationalizationString.executeonce;
            onceView.funnextBtn.Width = Application.GetRealWidth(60);
            onceView.funnextBtn.Height = Application.GetRealWidth(60);
            onceView.funnextBtn.UnSelectedImagePath = "ZigeeLogic/selected.png";
            // The check icon starts hidden. Its Visible flag doubles as the selected state that
            // the save handler reads, and the Repeat check further down sets the initial marks.
            onceView.funnextBtn.Visible = false;
            middenfrlayout.AddChidren(onceView.FunFrameView());

            // 每天
            FunView dayView = new FunView();
            // Each row is placed at the previous row's Bottom, so the rows stack with no gaps;
            // resizing or moving one row shifts every row after it.
            dayView.funFrameLayout.Y = onceView.funFrameLayout.Bottom; 
            dayView.iconBtn.UnSelectedImagePath = "ZigeeLogic/point.png";
            dayView.funnameBtn.TextID = MyInternationalizationString.everyday;
            dayView.funnextBtn.Width = Application.GetRealWidth(60);
            dayView.funnextBtn.Height = Application.GetRealWidth(60);
            dayView.funnextBtn.UnSelectedImagePath = "ZigeeLogic/selected.png";
            dayView.funnextBtn.Visible = false;
            middenfrlayout.AddChidren(dayView.FunFrameView());

            // 每周
            FunView weekView = new FunView();
            weekView.funFrameLayout.Y = dayView.funFrameLayout.Bottom;
            weekView.iconBtn.UnSelectedImagePath = "ZigeeLogic/point.png";
            weekView.funnameBtn.TextID = MyInternationalizationString.weekly;
            // The weekly row gets no check icon setup, because its choice is made on a separate
            // page.
            middenfrlayout.AddChidren(weekView.FunFrameView());

            // 每月
            FunView monView = new FunView();
            monView.funFrameLayout.Y = weekView.funFrameLayout.Bottom;
            // The monthly row is 180 units tall and its divider takes the blank background colour,
            // unlike the rows around it.
            monView.funFrameLayout.Height = Application.GetRealHeight(180);
            monView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor;
            monView.iconBtn.UnSelectedImagePath = "ZigeeLogic/point.png";
            monView.funnameBtn.TextID = MyInternationalizationString.monthly;
            middenfrlayout.AddChidren(monView.FunFrameView());

            // 每年
            FunView everyyearview = new FunView();
            everyyearview.funFrameLayout.Y = monView.funFrameLayout.Bottom;
            everyyearview.iconBtn.UnSelectedImagePath = "ZigeeLogic/point.png";
            everyyearview.funnameBtn.TextID = MyInternationalizationString.everyyear;
            middenfrlayout.AddChidren(everyyearview.FunFrameView());
            // Opening the yearly page leaves the once/day marks as they are, unlike the weekly and
            // monthly handlers.
            everyyearview.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                EveryyearPage everyyearpage = new EveryyearPage();
                HomePage.Instance.AddChidren(everyyearpage);
                HomePage.Instance.PageIndex++;
                everyyearpage.Show();
            };

            // 点击事件
            onceView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                // The two marks are exclusive: tapping one row hides the other row's icon, so at
                // most one of them is visible after any tap.
                onceView.funnextBtn.Visible = true;
                dayView.funnextBtn.Visible = false;
            };
            dayView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                onceView.funnextBtn.Visible = false;
                dayView.funnextBtn.Visible = true;
            };

            // Opening the weekly page clears both marks, so a later save on this page prompts for
            // a choice. The row's displayed text becomes the weekly page's title.
            weekView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                onceView.funnextBtn.Visible = false;
                dayView.funnextBtn.Visible = false;
                WeekPage weekPage = new WeekPage();
                HomePage.Instance.AddChidren(weekPage);
                HomePage.Instance.PageIndex++;
                weekPage.Show(weekView.funnameBtn.Text);
            };

            // EverymonthPage uses the row text as its title and writes Repeat = 3 itself when its
            // own save runs.
            monView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                onceView.funnextBtn.Visible = false;
                dayView.funnextBtn.Visible = false;
                EverymonthPage everyMonthpage = new EverymonthPage();
                HomePage.Instance.AddChidren(everyMonthpage);
                HomePage.Instance.PageIndex++;
                everyMonthpage.Show(monView.funnameBtn.Text);
            };
            // Repeat 0 presets "once" and 2 presets "every day". Any other value, such as 3 from
            // the monthly page, leaves both marks hidden, so the user must pick one before a save
            // here succeeds.
            if(CurrentLogic.TimeAttribute.Repeat == 0)
            {
                onceView.funnextBtn.Visible = true;
                dayView.funnextBtn.Visible = false;
            }
            else if(CurrentLogic.TimeAttribute.Repeat == 2)
            {
                onceView.funnextBtn.Visible = false;
                dayView.funnextBtn.Visible = true;
            }
            else
            {
                onceView.funnextBtn.Visible = false;
                 dayView.funnextBtn.Visible = false;

            }
            // 保存
            saveview.clickviewBtn.MouseUpEventHandler += (sedder, e) =>
            {
                // With neither mark visible, the save stops after showing a message, leaving
                // Repeat unchanged and the page open.
                if(!onceView.funnextBtn.Visible && ! dayView.funnextBtn.Visible)
                {
                    ShowMsgControl confrim = new ShowMsgControl(ShowMsgType.Normal, Language.StringByID(MyInternationalizationString.selectweek), Language.StringByID(MyInternationalizationString.confrim), null);
                    confrim.Show();
                    return;
                }
                // Only one mark can be visible at a time, so at most one of these two writes runs.
                if(onceView.funnextBtn.Visible)
                {
                    CurrentLogic.TimeAttribute.Repeat = 0;
                }
                if(dayView.funnextBtn.Visible)
                {
                    CurrentLogic.TimeAttribute.Repeat = 2;
                }
                // The page is removed before the callback runs, so the callback sees this page
                // already detached.
                this.RemoveFromParent();
                action();
            };

		}
    }
}
