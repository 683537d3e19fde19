/*
 * Builds the full-screen page for the automation held in CurrentLogic. When Show gets true the
 * page is read-only, and when it gets false it can be edited. Show lays out a title bar, a scroll
 * view holding the name box, one row per condition, one row per action and the repeat-cycle row,
 * then a save bar below. Condition rows open OneTimePoint, which rewrites CurrentLogic.Conditions.
 * Action rows open the DevcieView overlay, which passes the built action to
 * LogicIfon.AddDoorLockActions. Both update the row's status text through callbacks. The save bar
 * either closes the page in view mode or hands the trimmed name and CurrentLogic to
 * Method.SaveLogic.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.Device.Logic.LogicView;
using ZigBee.Device;
using Shared.Phone.UserView;
using Shared.R;
using static Shared.Common.Logic;
namespace Shared.Phone.Device.Logic
{
    /// <summary>
    /// Page added on top of HomePage. Its tag "Logic" is what the constructor looks for when a
    /// later instance is created.
    /// </summary>
    public class OneLogic : FrameLayout
    {
        /// <summary>
        /// Asks HomePage to drop views already tagged "Logic" before tagging this one, so opening
        /// the page again replaces an earlier copy instead of stacking on it.
        /// </summary>
        public OneLogic()
        {
            HomePage.Instance.RemoveViewByTag("Logic");
            Tag = "Logic";
        }
        /// <summary>
        /// Yes selects view-only mode. In that mode the title reads "look", the name box is
        /// disabled, rows get no edit button, text is drawn in the cancel colour, the cycle row
        /// ignores taps and save just closes the page. With Yes false the page is in edit mode.
        /// </summary>
        public void Show(bool Yes)
        {
            // Home scrolling stays off while this page is open and is switched back on by the
            // back button, or by the save button in view mode.
            HomePage.Instance.ScrollEnabled = false;
            TopView topView = new TopView();
            AddChidren(topView.TopRowView(false));

            if (Yes)
            {
                topView.toptitleNameBtn.Text = Language.StringByID(MyInternationalizationString.look);
            }
            else
            {
                // A LogicId of 0 picks the new-automation title, and any other value picks the
                // edit title.
                if (CurrentLogic.LogicId != 0)
                {
                    topView.toptitleNameBtn.Text = Language.StringByID(MyInternationalizationString.editautomation);
                }
                else
                {
                    topView.toptitleNameBtn.Text = Language.StringByID(MyInternationalizationString.newautomation);
                }
            }
            // Back closes the page without calling SaveLogic. Changes that OneTimePoint already
            // wrote into CurrentLogic.Conditions are not undone here.
            topView.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                HomePage.Instance.ScrollEnabled = true;

                this.RemoveFromParent();
            };

            // The scroll view's height leaves 180 units for the save bar, which is placed at this
            // view's Bottom just below.
            VerticalScrolViewLayout verticalscroView = new VerticalScrolViewLayout
            {
                Y = topView.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184 - 180),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            AddChidren(verticalscroView);
            SaveView saveView = new SaveView();
            saveView.frameLayout.Y = verticalscroView.Bottom;
            saveView.frameLayout.Height = Application.GetRealHeight(180);
            AddChidren(saveView.Show());
            FrameLayout topframeLayout = new FrameLayout
            {
                Height = Application.GetRealHeight(130),
                BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor
            };
            verticalscroView.AddChidren(topframeLayout);
            Button namebtn = new Button
            {
                Width = Application.GetRealWidth(300),
                Height = Application.GetRealHeight(60),
                X = Application.GetRealWidth(58),
                TextAlignment = TextAlignment.CenterVertical,
                TextID = MyInternationalizationString.automationname,
                TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                Y = Application.GetRealHeight(35),
                TextSize = 15
            };
            topframeLayout.AddChidren(namebtn);
            EditText logicTextBox = new EditText
            {
                Y = Application.GetRealHeight(35),
                Width = Application.GetRealWidth(722),
                Height = Application.GetRealHeight(60),
                X = namebtn.Right,
                TextAlignment = TextAlignment.CenterVertical,
                TextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize = 14,
                Text = CurrentLogic.LogicName
            };
            topframeLayout.AddChidren(logicTextBox);
            if (Yes)
            {
                logicTextBox.Enable = false;
            }
            // Spacer of 30 units between the name block and the condition heading.
            FrameLayout frameLayout = new FrameLayout { Height = Application.GetRealHeight(30) };
            verticalscroView.AddChidren(frameLayout);
            Addview addview = new Addview();
            addview.iconBtn.Visible = false;
            addview.titleBtn.TextID = MyInternationalizationString.ifcondition;
            verticalscroView.AddChidren(addview.AddDeviceView());
            // One SelectedDeviceView per stored condition. The edit button is attached only in
            // edit mode, so view mode rows cannot open the time picker.
            for (int i = 0; i < CurrentLogic.Conditions.Count; i++)
            {
                SelectedDeviceView selecteddevice = new SelectedDeviceView();
                selecteddevice.Show(verticalscroView);
                if (!Yes)
                {
                    selecteddevice.stateRow.AddRightView(selecteddevice.edit);
                }
                // int.Parse throws if the Type value is not numeric, and the dictionary indexer
                // throws if the key is missing.
                int Type = int.Parse(CurrentLogic.Conditions[i]["Type"]);
                Dictionary<string, string> info = CurrentLogic.Conditions[i];
                // Only a condition with Type 0 and DateType 0 gets the time-point label, icon and
                // time text. Any other condition keeps the row's default content.
                if (Type == 0)
                {
                    int dateType = int.Parse(info["DateType"]);
                    if (dateType == 0)
                    {
                        selecteddevice.ordinaryBtn.Text = Language.StringByID(MyInternationalizationString.immediateexecution);
                        selecteddevice.iconBtn.UnSelectedImagePath = "ZigeeLogic/timepoint.png";
                        string minute = "";
                        // Only the minute is padded. For example, StartHour "7" with StartMin "5"
                        // shows "7:05", while hour "7" stays "7", not "07".
                        if (info["StartMin"].Length < 2)
                            minute = "0" + info["StartMin"];
                        else
                            minute = info["StartMin"];
                        selecteddevice.selecetddevicestateBtn.Text = info["StartHour"] + ":" + minute;

                    }
                }
                if (Yes)
                {
                    selecteddevice.ordinaryBtn.TextColor = ZigbeeColor.Current.LogicBtnCancelColor;
                    selecteddevice.selecetddevicestateBtn.TextColor = ZigbeeColor.Current.LogicBtnCancelColor;
                }
                // Type and info are locals of the loop body, so each row's handler keeps its own
                // values instead of those of the last iteration.
                selecteddevice.edit.MouseUpEventHandler += (sender, e) =>
                {
                    if (Type == 0)
                    {
                        OneTimePoint logictimepoint = new OneTimePoint();
                        HomePage.Instance.AddChidren(logictimepoint);
                        HomePage.Instance.PageIndex++;
                        // OneTimePoint calls back with an empty string when its back button is
                        // used, and the row text is then left unchanged.
                        logictimepoint.Show((string timeString) =>
                                     {

                                         if (!string.IsNullOrEmpty(timeString))
                                         {
                                             selecteddevice.selecetddevicestateBtn.Text = timeString;
                                         }
                                     }
                                    );
                    }

                };
            }
            Addview actionview = new Addview();
            actionview.iconBtn.Visible = false;
            actionview.titleBtn.TextID = MyInternationalizationString.execute;
            verticalscroView.AddChidren(actionview.AddDeviceView());
            for (int i = 0; i < CurrentLogic.Actions.Count; i++)
            {
                SelectedDeviceView actiondevice = new SelectedDeviceView();
                actiondevice.Show(verticalscroView);
                if (!Yes)
                {
                    actiondevice.stateRow.AddRightView(actiondevice.edit);
                }

                // Actions are stored as object values, so LinkType is converted with ToString
                // before parsing. Only LinkType 8 rows are filled in below.
                int linkType = int.Parse(CurrentLogic.Actions[i]["LinkType"].ToString());
                Dictionary<string, object> actions = CurrentLogic.Actions[i];
                if (linkType == 8)
                {
                    // The device is looked up by DeviceAddr in LogicDviceList. When no device
                    // matches, an empty CommonDevice stands in so the name and room lookups get a
                    // non-null device.
                    CommonDevice instruct = LogicDviceList.Find(obj => obj.DeviceAddr == actions["DeviceAddr"].ToString());
                    if (instruct == null)
                    {
                        instruct = new CommonDevice();
                    }

                    actiondevice.deviceNameBtn.Text = LocalDevice.Current.GetDeviceEpointName(instruct);
                    actiondevice.deviceNameBtn.Visible = true;
                    actiondevice.regionNameBtn.Visible = true; ;
                    Method.RoomNmae(actiondevice.regionNameBtn, instruct);
                    if (Yes)
                    {
                        actiondevice.deviceNameBtn.TextColor = ZigbeeColor.Current.LogicBtnCancelColor;
                        actiondevice.regionNameBtn.TextColor = ZigbeeColor.Current.LogicBtnCancelColor;
                        actiondevice.selecetddevicestateBtn.TextColor = ZigbeeColor.Current.LogicBtnCancelColor;
                    }
                    var type = instruct.Type;
                    // Only door locks get an icon and state text. A PassData equal to the open
                    // string shows the open label, and any other value shows the close label.
                    if (type == DeviceType.DoorLock)
                    {
                        actiondevice.iconBtn.UnSelectedImagePath = "ZigeeLogic/doorlock.png";
                        if (actions["PassData"].ToString() == "055704010112")
                        {
                            actiondevice.selecetddevicestateBtn.Text = Language.StringByID(MyInternationalizationString.logicopen);
                        }
                        else
                        {
                            actiondevice.selecetddevicestateBtn.Text = Language.StringByID(MyInternationalizationString.logicclose);
                        }

                    }
                }
                // The device lookup is repeated when the button is tapped rather than reusing the
                // earlier result.
                actiondevice.edit.MouseUpEventHandler += (sender, e) =>
                {
                    if (linkType == 8)
                    {
                        CommonDevice instruct = LogicDviceList.Find(obj => obj.DeviceAddr == actions["DeviceAddr"].ToString());
                        if (instruct == null)
                        {
                            instruct = new CommonDevice();
                        }

                        DevcieView(instruct, actiondevice.selecetddevicestateBtn);
                    }
                };
            }
            FrameLayout frameLayout1 = new FrameLayout { Height = Application.GetRealHeight(30) };
            verticalscroView.AddChidren(frameLayout1);
            // The cycle row keeps its arrow icon visible, unlike the condition and action
            // headings.
            Addview cycleview = new Addview();
            cycleview.iconBtn.Visible = true;
            cycleview.iconBtn.UnSelectedImagePath = "ZigeeLogic/next.png";
            cycleview.titleBtn.TextID = MyInternationalizationString.setupcycle;
            verticalscroView.AddChidren(cycleview.AddDeviceView());
            Button weekBtn = new Button
            {
                Width = Application.GetRealWidth(595),
                Height = Application.GetRealHeight(60),
                TextAlignment = TextAlignment.CenterRight,
                TextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                TextID = MyInternationalizationString.everyday,
                Y = Application.GetRealHeight(65),
                X = cycleview.titleBtn.Right,
                TextSize = 14
            };
            cycleview.frameLayout.AddChidren(weekBtn);
            // UpdateWeek fills the button text from CurrentLogic. The same call runs again after
            // the Cycle page reports back.
            Method.UpdateWeek(weekBtn, CurrentLogic);
            // One handler serves both the week text and the row's click area. In view mode it
            // returns before opening the Cycle page.
            EventHandler<MouseEventArgs> cycleHandler = (sender, e) =>
         {
             if (Yes)
             {
                 return;
             }
             Cycle cycle = new Cycle(() =>
                   {
                       Method.UpdateWeek(weekBtn, CurrentLogic);
                   }
                  );
             HomePage.Instance.AddChidren(cycle);
             HomePage.Instance.PageIndex++;
             cycle.Show();
         };
            weekBtn.MouseUpEventHandler += cycleHandler;
            cycleview.clickBtn.MouseUpEventHandler += cycleHandler;
            if (Yes)
            {
                weekBtn.TextColor = ZigbeeColor.Current.LogicBtnCancelColor;
                logicTextBox.TextColor = ZigbeeColor.Current.LogicBtnCancelColor;
            }
            Method.Push(verticalscroView);
            saveView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
             {
                 // In view mode the save bar only closes the page and switches home scrolling back on.
                 if (Yes)
                 {
                     HomePage.Instance.ScrollEnabled = true;
                     this.RemoveFromParent();
                 }
                 else
                 {
                     // In edit mode this handler does not close the page or switch home scrolling
                     // back on.
                     string Name = logicTextBox.Text.Trim();
                     Method.SaveLogic(IfString._SoneLogic, Name, IfString.Tag, CurrentLogic);

                 }
             };
        }
        /// <summary>
        /// Opens an overlay inside this page for choosing the open or close state of the given
        /// device. The confirmed choice goes to LogicIfon.AddDoorLockActions, and the chosen label
        /// is written into the given button.
        /// </summary>
        private void DevcieView(CommonDevice common, Button button)
        {
            HomePage.Instance.ScrollEnabled = false;
            FrameLayout flMain = new FrameLayout
            {
                BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor
            };
            this.AddChidren(flMain);
            CompleteView completeView = new CompleteView();
            flMain.AddChidren(completeView.Show(1));
            completeView.Btntitle.TextID = MyInternationalizationString.openmode;
            // Tapping the dimmed background or Cancel removes the overlay without calling
            // AddDoorLockActions or touching the button text.
            EventHandler<MouseEventArgs> hander = (sender, e) =>
        {
            flMain.RemoveFromParent();
        };
            flMain.MouseUpEventHandler += hander;
            completeView.Btncancel.MouseUpEventHandler += hander;
            // Two selectable rows: open at Y 160 inside the panel, and close placed directly under
            // it.
            mFunView openView = new mFunView();
            openView.frameLayout.Y = Application.GetRealHeight(160);
            completeView.Show(2).AddChidren(openView.Show());
            openView.titleBtn.TextID = MyInternationalizationString.logicopen;
            mFunView closeView = new mFunView();
            closeView.frameLayout.Y = Application.GetRealHeight(320);
            closeView.frameLayout.Y = openView.frameLayout.Bottom;
            completeView.Show(2).AddChidren(closeView.Show());
            closeView.titleBtn.TextID = MyInternationalizationString.logicclose;
            closeView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
            // The action being built starts with LinkType 8, the device address and Epoint "200";
            // PassData is added from the preselection and replaced when a choice is made.
            Dictionary<string, object> actionsInfo = new Dictionary<string, object>();
            actionsInfo.Add("LinkType", 8);
            actionsInfo.Add("DeviceAddr", common.DeviceAddr);
            actionsInfo.Add("Epoint", "200");
            // This stays empty for any device that is not a door lock, and Complete then only
            // closes the overlay.
            string SelectedDeviceStatus = "";
            switch (common.Type)
            {
                case DeviceType.DoorLock:
                    openView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
                  {
                      openView.selectedIconBtn.Visible = true;
                      closeView.selectedIconBtn.Visible = false;
                      openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                      closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                      SelectedDeviceStatus = Language.StringByID(MyInternationalizationString.logicopen);
                      // Dictionary.Add throws on a duplicate key, so any earlier PassData is
                      // removed first. A tap therefore replaces the preselected value.
                      if (actionsInfo.ContainsKey("PassData"))
                      {
                          actionsInfo.Remove("PassData");

                      }
                      actionsInfo.Add("PassData", "055704010112");


                  };
                    closeView.clickviewBtn.MouseUpEventHandler += (sender, e) =>
                  {
                      openView.selectedIconBtn.Visible = false;
                      closeView.selectedIconBtn.Visible = true;
                      openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                      closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                      SelectedDeviceStatus = Language.StringByID(MyInternationalizationString.logicclose);
                      if (actionsInfo.ContainsKey("PassData"))
                      {
                          actionsInfo.Remove("PassData");

                      }
                      actionsInfo.Add("PassData", "055704010113");
                  };
                    // The preselection sets SelectedDeviceStatus, the highlight and PassData, so
                    // pressing Complete without tapping a row keeps the shown choice.
                    if (button.Text == Language.StringByID(MyInternationalizationString.logicopen))
                    {
                        SelectedDeviceStatus = Language.StringByID(MyInternationalizationString.logicopen);
                        // Add cannot collide here, because PassData has not been set yet when the
                        // overlay is built. The click handlers only run later.
                        actionsInfo.Add("PassData", "055704010112");
                        openView.selectedIconBtn.Visible = true;
                        closeView.selectedIconBtn.Visible = false;
                        openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                        closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;

                    }
                    else

                    {
                        // Any other button text, including a default label, preselects close.
                        SelectedDeviceStatus = Language.StringByID(MyInternationalizationString.logicclose);
                        actionsInfo.Add("PassData", "055704010113");
                        openView.selectedIconBtn.Visible = false;
                        closeView.selectedIconBtn.Visible = true;
                        openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                        closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                    }
                    break;
                default:

                    break;
            }
            // The choice is committed only when a status was set, which happens only in the door
            // lock case. After that the overlay closes.
            completeView.Btncomplete.MouseUpEventHandler += (sender, e) =>
           {
               if (!string.IsNullOrEmpty(SelectedDeviceStatus))
               {
                   LogicIfon.AddDoorLockActions(common, actionsInfo);
                   button.Text = SelectedDeviceStatus;
               }
               flMain.RemoveFromParent();

           };
        }

    }
}
