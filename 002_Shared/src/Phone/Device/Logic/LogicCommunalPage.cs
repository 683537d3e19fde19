/*
 * Builds the screen for creating or editing an automation. It has a title bar, a scrolling body
 * and a save bar pinned under the body. The body holds, in order: the name field, the condition
 * section, the action section and the repeat-cycle row. Every part reads and writes the shared
 * Shared.Common.Logic.CurrentLogic object. Each handler that leaves the page first copies the
 * trimmed name text into CurrentLogic.LogicName, so a typed name survives navigation. The save bar
 * hands that name and CurrentLogic to Method.SaveLogic.
 */
using System;
using System.Collections.Generic;

using Android.Graphics;

using Shared.Common;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.UserView;
using Shared.R;

namespace Shared.Phone.Device.Logic
{
    public class LogicCommunalPage : FrameLayout
    {
        /// <summary>
        /// Asks HomePage to drop any view tagged "Logic" before this page takes that tag, so
        /// opening the page again replaces the earlier instance rather than stacking a second one.
        /// </summary>
        public LogicCommunalPage()
        {
            UserView.HomePage.Instance.RemoveViewByTag("Logic");
            Tag = "Logic";
        }


        public async void Show(Action action)
        {
            // Home page scrolling is switched off while this page is built and shown.
            UserView.HomePage.Instance.ScrollEnabled = false;
            TopView TopView = new TopView();
            AddChidren(TopView.TopRowView(false));
            // A LogicId of 0 marks an automation not yet saved, so the title reads "new
            // automation"; any other id gets the "edit automation" title.
            if (Shared.Common.Logic.CurrentLogic.LogicId != 0)
            {
                TopView.toptitleNameBtn.Text = Language.StringByID(MyInternationalizationString.editautomation);
            }
            else
            {
                TopView.toptitleNameBtn.Text = Language.StringByID(MyInternationalizationString.newautomation);
            }

            // The caller's callback runs before the page removes itself, so the caller can refresh
            // while this page is still attached.
            TopView.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                action.Invoke();
                RemoveFromParent();
            };
            // The body height takes 180 from the screen height for the save bar placed at its
            // Bottom, plus another 184, so the save bar ends inside the screen.
            VerticalScrolViewLayout LogicCommunalView = new VerticalScrolViewLayout
            {
                Y = TopView.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184 - 180),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            AddChidren(LogicCommunalView);
            SaveView saveTopView = new SaveView();
            saveTopView.frameLayout.Y = LogicCommunalView.Bottom;
            saveTopView.frameLayout.Height = Application.GetRealHeight(180);
            AddChidren(saveTopView.Show());
            FrameLayout LogicNameBackgroundView = new FrameLayout
            {
                Height = Application.GetRealHeight(130),
                BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor
            };
            LogicCommunalView.AddChidren(LogicNameBackgroundView);
            Button LogicNameToptitleBtn = new Button
            {
                Width = Application.GetRealWidth(300),
                Height = Application.GetRealHeight(60),
                X = Application.GetRealWidth(58),
                TextAlignment = TextAlignment.Center,
                TextID = MyInternationalizationString.automationname,
                TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                Y = Application.GetRealHeight(35),
                TextSize = 15,
            };
            LogicNameBackgroundView.AddChidren(LogicNameToptitleBtn);
            // The text box starts with the stored name and sits just to the right of the label.
            // Its text is read again in each handler below rather than bound to CurrentLogic.
            EditText logicTextBox = new EditText
            {
                Y = Application.GetRealHeight(35),
                Width = Application.GetRealWidth(722),
                Height = Application.GetRealHeight(60),
                X = LogicNameToptitleBtn.Right,
                TextAlignment = TextAlignment.Center,
                TextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize = 14,
                Text = Shared.Common.Logic.CurrentLogic.LogicName
            };
            LogicNameBackgroundView.AddChidren(logicTextBox);
            FrameLayout LineView = new FrameLayout
            {
                Height = Application.GetRealHeight(30)
            };
            LogicCommunalView.AddChidren(LineView);
            Addview ConditionalBtn = new Addview();
            ConditionalBtn.iconBtn.Visible = true;
            ConditionalBtn.titleBtn.TextID = MyInternationalizationString.ifcondition;
            LogicCommunalView.AddChidren(ConditionalBtn.AddDeviceView());
            // With exactly one condition already present, tapping opens
            // LogicDveiceStatus.ConditionView with false. With zero or two or more conditions it
            // pushes AddLogicPage instead, raising HomePage.PageIndex by one.
            ConditionalBtn.clickBtn.MouseUpEventHandler += (sender, e) =>
            {
                Shared.Common.Logic.CurrentLogic.LogicName = logicTextBox.Text.Trim();
                if (Shared.Common.Logic.CurrentLogic.Conditions.Count == 1)
                {
                    LogicDveiceStatus LogicDveiceStatus = new LogicDveiceStatus();
                    LogicDveiceStatus.ConditionView(false, this, null);
                }
                else
                {
                    AddLogicPage addLogicPage = new AddLogicPage();
                    UserView.HomePage.Instance.AddChidren(addLogicPage);
                    UserView.HomePage.Instance.PageIndex += 1;
                    addLogicPage.Show();
                }
            };
            // Works on a copy, so the empty dictionary appended to it never enters
            // CurrentLogic.Conditions. For example, 2 stored conditions give a 3-entry list whose
            // last entry is empty, passed on to LogicDveiceStatus.Conditions.
            var conditions = new List<Dictionary<string, string>>();
            conditions.Clear();
            conditions.AddRange(Shared.Common.Logic.CurrentLogic.Conditions);
            conditions.Add(new Dictionary<string, string>());
            // The all/any relationship row appears only when more than one condition exists.
            // Relationship 0 shows "all conditions" and any other value shows "any condition".
            if (Shared.Common.Logic.CurrentLogic.Conditions.Count > 1)
            {
                FrameLayout weekView = new FrameLayout
                {
                    Height = Application.GetRealHeight(60),
                    BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor
                };
                LogicCommunalView.AddChidren(weekView);

                Button relationship = new Button
                {
                    Width = Application.GetRealWidth(600),
                    Height = Application.GetRealHeight(60),
                    TextAlignment = TextAlignment.Center,
                    X = Application.GetRealWidth(58),
                    TextColor = ZigbeeColor.Current.LogicBtnCompleteColor
                };
                weekView.AddChidren(relationship);
                if (Shared.Common.Logic.CurrentLogic.Relationship == 0)
                {
                    relationship.Text = Language.StringByID(Shared.R.MyInternationalizationString.followingconditions) + Language.StringByID(Shared.R.MyInternationalizationString.Allconditions);
                }
                else
                {
                    relationship.Text = Language.StringByID(Shared.R.MyInternationalizationString.followingconditions) + Language.StringByID(Shared.R.MyInternationalizationString.anycondition);
                }
                // One handler is attached to both the row and its button, so a tap anywhere on the
                // row opens ConditionView in relationship mode with the button passed along.
                EventHandler<MouseEventArgs> vs = (sender, e) =>
                {
                    Shared.Common.Logic.CurrentLogic.LogicName = logicTextBox.Text.Trim();
                    LogicDveiceStatus LogicDveiceStatus = new LogicDveiceStatus();
                    LogicDveiceStatus.ConditionView(true, this, relationship);
                };
                weekView.MouseUpEventHandler += vs;
                relationship.MouseUpEventHandler += vs;
            }
            LogicDveiceStatus LogicDveiceStatusSet = new LogicDveiceStatus();
            // The name passed here is the text box content at build time, not any later edit.
            LogicDveiceStatusSet.Conditions(this, LogicCommunalView, conditions, logicTextBox.Text.Trim());

            Addview actionBtn = new Addview();
            actionBtn.iconBtn.Visible = true;
            actionBtn.titleBtn.TextID = MyInternationalizationString.execute;
            LogicCommunalView.AddChidren(actionBtn.AddDeviceView());
            // Saves the typed name, then navigates with the two IfString action constants.
            actionBtn.clickBtn.MouseUpEventHandler += (sender, e) =>
            {
                Shared.Common.Logic.CurrentLogic.LogicName = logicTextBox.Text.Trim();
                Method.View(IfString.Action_Logic, IfString.Action_LogicScene);
            };
            // Same copy-and-pad pattern as the conditions: the stored Actions list is not changed
            // by the trailing empty dictionary.
            var actions = new List<Dictionary<string, object>>();
            actions.Clear();
            actions.AddRange(Shared.Common.Logic.CurrentLogic.Actions);
            actions.Add(new Dictionary<string, object>());

            LogicDveiceStatus LogicDveiceStatusAction = new LogicDveiceStatus();
            LogicDveiceStatusAction.Actions(this, LogicCommunalView, actions, logicTextBox.Text.Trim());

            FrameLayout LineView1 = new FrameLayout
            {
                Height = Application.GetRealHeight(30)
            };
            LogicCommunalView.AddChidren(LineView1);
            Addview Cycle = new Addview();
            Cycle.iconBtn.Visible = true;
            Cycle.iconBtn.UnSelectedImagePath = "ZigeeLogic/next.png";
            Cycle.titleBtn.TextID = MyInternationalizationString.setupcycle;
            LogicCommunalView.AddChidren(Cycle.AddDeviceView());
            // Shows a text summary of the repeat days, defaulting to the "every day" text until
            // Method.UpdateWeek rewrites it from CurrentLogic.
            Button weekBtn = new Button
            {
                Width = Application.GetRealWidth(595),
                Height = Application.GetRealHeight(60),
                TextAlignment = TextAlignment.Right,
                TextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                TextID = MyInternationalizationString.everyday,
                Y = Application.GetRealHeight(65),
                X = Cycle.titleBtn.Right,
                TextSize = 14
            };
            Cycle.frameLayout.AddChidren(weekBtn);
            Method.UpdateWeek(weekBtn, Shared.Common.Logic.CurrentLogic);
            // Opens the Cycle page with a callback that rewrites weekBtn from CurrentLogic, so the
            // summary here is refreshed whenever Cycle invokes it. The same handler serves both
            // the row and the summary button.
            EventHandler<MouseEventArgs> vc = (sender, e) =>
            {
                Action DataView = () =>
                {
                    Method.UpdateWeek(weekBtn, Shared.Common.Logic.CurrentLogic);
                };

                Cycle cycle = new Cycle(DataView);
                UserView.HomePage.Instance.AddChidren(cycle);
                UserView.HomePage.Instance.PageIndex += 1;
                cycle.Show();
            };
            weekBtn.MouseUpEventHandler += vc;

            Cycle.clickBtn.MouseUpEventHandler += vc;

            Method.Push(LogicCommunalView);

            // Reads the text box at tap time, so the name saved is the one currently shown, even
            // if it was never copied into LogicName.
            saveTopView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
            {
                string LogicName = logicTextBox.Text.Trim();
                Method.SaveLogic(IfString._Logic, LogicName, IfString.Tag, Shared.Common.Logic.CurrentLogic);
            };
        }
    }
}
