/*
 * Builds the phone page for creating or editing an automation from a template: a header, a picture
 * banner, a name box, the list of trigger conditions, the list of actions, a repeat-cycle row and
 * a save bar. All of it is read from and written back into the shared Common.Logic.CurrentLogic
 * object. Show must be called after construction to build the layout. Condition and action rows
 * are built from snapshots of CurrentLogic, while their edit and delete buttons act on the live
 * lists. Adding a condition or action opens a RoomAndDeviceView on HomePage tagged
 * "condition_mould" or "action_mould", and ConditionView shows an overlay for choosing whether all
 * or any conditions must hold. The typed name is copied into CurrentLogic before leaving the page,
 * and save passes it to Method.SaveLogic.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Javax.Xml.Transform;
using MQTTnet;
using Shared;
using Shared.Common;
using Shared.Phone;
using Shared.Phone.Device;
using Shared.Phone.Device.Logic;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using ZigBee.Device;
using HomePage = Shared.Phone.UserView.HomePage;
using System.Timers;

namespace Shared.Phone.Device.Logic
{
    /// <summary>
    /// Full-page automation editor placed on HomePage. Its layout exists only after Show has run,
    /// and every handler it installs reads or changes Common.Logic.CurrentLogic rather than holding
    /// its own copy.
    /// </summary>
    public class TemplatePage : FrameLayout
    {
        /// <summary>
        /// Name input created in Show. ConditionView, the execute header handler and the save
        /// handler all read it, so Show must run before any of them can fire.
        /// </summary>
        EditText logicTextBox;
        /// <summary>
        /// Static suffix spliced into the banner path "ZigeeLogic/logicbj" + s + ".png" when Show
        /// runs. When it is null, C# concatenation treats it as empty and the path becomes
        /// "ZigeeLogic/logicbj.png".
        /// </summary>
        public static string s;
        public TemplatePage()
        {
            // Asks HomePage to drop views carrying the tag "Logic" before this page takes that
            // tag. A page rebuilt from ConditionView therefore targets the one already open.
            HomePage.Instance.RemoveViewByTag("Logic");
            Tag = "Logic";
        }
        public void Show()
        {
            // HomePage scrolling stays off while this page is open; the close handler in
            // ConditionView is where it is switched back on.
            HomePage.Instance.ScrollEnabled = false;

            TopView topView = new TopView();
            AddChidren(topView.TopRowView(false));
            // A LogicId of 0 marks a logic not yet saved, so the title reads new automation; any
            // other id gives the edit title. ConditionView uses the same test to decide whether to
            // send the change at once.
            if (Common.Logic.CurrentLogic.LogicId != 0)
            {
                topView.toptitleNameBtn.Text = Language.StringByID(R.MyInternationalizationString.editautomation);
            }
            else
            {
                topView.toptitleNameBtn.Text = Language.StringByID(R.MyInternationalizationString.newautomation);
            }

            // The back button removes only this page. Changes already written into CurrentLogic
            // stay there.
            topView.clickBtn.MouseDownEventHandler += delegate
            {

                RemoveFromParent();

            };

            // Height is Method.H less 184 and 180 units. The 180 matches the save bar height set
            // at the end of Show, so the bar placed at scrollView.Bottom fits underneath.
            VerticalScrolViewLayout scrollView = new VerticalScrolViewLayout
            {

                Y = topView.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184 - 180),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };

            this.AddChidren(scrollView);

            //第一栏
            FrameLayout firstFrameLayout = new FrameLayout
            {

                Height = Application.GetRealHeight(466),
                BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor
            };
            scrollView.AddChidren(firstFrameLayout);

            // Banner picture whose image depends on the static suffix s at the moment Show runs.
            Button firstButton = new Button
            {
                Width = Application.GetRealWidth(936),
                Height = Application.GetRealWidth(436),
                X = Application.GetRealWidth(72),
                Y = Application.GetRealHeight(30),
                UnSelectedImagePath = "ZigeeLogic/logicbj" + TemplatePage.s + ".png"
            };
            firstFrameLayout.AddChidren(firstButton);

            //第二栏
            FrameLayout secondFrameLayout = new FrameLayout
            {

                Height = Application.GetRealHeight(130),
                BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor
            };
            scrollView.AddChidren(secondFrameLayout);

            Button secondButton = new Button

            {
                Width = Application.GetRealWidth(300),
                Height = Application.GetRealHeight(60),
                X = Application.GetRealWidth(58),
                TextAlignment = TextAlignment.CenterVertical,
                TextID = R.MyInternationalizationString.automationname,
                TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                Y = Application.GetRealHeight(35),
                TextSize = 15f
            };
            secondFrameLayout.AddChidren(secondButton);

            // Prefilled from CurrentLogic.LogicName. Typing does not update the logic; the text is
            // copied only when a handler leaves the page or saves.
            logicTextBox = new EditText

            {
                Y = Application.GetRealHeight(35),
                Width = Application.GetRealWidth(722),
                Height = Application.GetRealHeight(60),
                X = secondButton.Right,
                TextAlignment = TextAlignment.CenterVertical,
                TextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize = 14f,
                Text = Common.Logic.CurrentLogic.LogicName
            };
            secondFrameLayout.AddChidren(logicTextBox);
            //第三栏
            FrameLayout thirdFrameLayout = new FrameLayout
            {

                Height = Application.GetRealHeight(30),

            };
            scrollView.AddChidren(thirdFrameLayout);

            // "If condition" header. Tapping it follows the same route as the add-sensor row built
            // at the end of the condition loop.
            LogicView.Addview fiveaddview = new LogicView.Addview();
            fiveaddview.iconBtn.Visible = true;
            fiveaddview.titleBtn.TextID = R.MyInternationalizationString.ifcondition;


            scrollView.AddChidren(fiveaddview.AddDeviceView());

            fiveaddview.clickBtn.MouseUpEventHandler += delegate
             {
                 // The count decides the route. With 0 conditions the sensor picker opens
                 // directly. With exactly 1, the all/any overlay opens in add mode first, and its
                 // complete button then opens the picker. With 2 or more, the picker opens
                 // directly, because the relationship row below already offers the choice.
                 if (Common.Logic.CurrentLogic.Conditions.Count == 1)
                 {

                     ConditionView(false);

                 }
                 else
                 {

                     RoomAndDeviceView roomAndDeviceView = new RoomAndDeviceView();
                     HomePage.Instance.AddChidren(roomAndDeviceView);
                     HomePage.Instance.PageIndex += 1;
                     roomAndDeviceView.IfType = "condition_mould";
                     roomAndDeviceView.Show(Language.StringByID(R.MyInternationalizationString.addsensor));

                 }

             };


            //条件
            List<Dictionary<string, string>> Conditions = new List<Dictionary<string, string>>();
            Conditions.Clear();
            Conditions.AddRange(Common.Logic.CurrentLogic.Conditions);
            Conditions.Add(new Dictionary<string, string>());
            // The relationship row is built only when more than one condition exists. A
            // Relationship of 0 is shown as all conditions and any other value as any condition.
            if (Common.Logic.CurrentLogic.Conditions.Count > 1)
            {
                FrameLayout writefr = new FrameLayout
                {

                    Height = Application.GetRealHeight(60),
                    BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor
                };
                scrollView.AddChidren(writefr);
                Button writeBtn = new Button
                {

                    Width = Application.GetRealWidth(600),
                    Height = Application.GetRealHeight(60),
                    TextAlignment = TextAlignment.CenterVertical,
                    X = Application.GetRealWidth(58),
                    TextColor = ZigbeeColor.Current.LogicBtnCompleteColor
                };
                writefr.AddChidren(writeBtn);
                if (Common.Logic.CurrentLogic.Relationship == 0)
                {
                    writeBtn.Text = Language.StringByID(R.MyInternationalizationString.followingconditions) + Language.StringByID(R.MyInternationalizationString.Allconditions);

                }
                else
                {
                    writeBtn.Text = Language.StringByID(R.MyInternationalizationString.followingconditions) + Language.StringByID(R.MyInternationalizationString.anycondition);
                }

                // One handler is shared by the row and its button, so tapping either opens the
                // overlay in edit mode with the current choice preselected.
                EventHandler<MouseEventArgs> handler = delegate
                {

                    ConditionView(true);

                };
                writefr.MouseUpEventHandler += handler;
                writeBtn.MouseUpEventHandler += handler;
            }
            for (int i = 0; i < Conditions.Count; i++)
            {

                // Last index is the empty sentinel, which becomes the add-sensor row instead of a
                // condition row.
                if (i == Conditions.Count - 1)
                {
                    LogicView.AddDeviceView secondnfiveaddview = new LogicView.AddDeviceView();
                    secondnfiveaddview.titleBtn.TextID = R.MyInternationalizationString.addsensor;
                    scrollView.AddChidren(secondnfiveaddview.AddFl());
                    secondnfiveaddview.clickBtn.MouseUpEventHandler += delegate
                    {


                        if (Common.Logic.CurrentLogic.Conditions.Count == 1)
                        {

                            ConditionView(false);

                        }
                        else
                        {

                            RoomAndDeviceView roomAndDeviceView = new RoomAndDeviceView();
                            HomePage.Instance.AddChidren(roomAndDeviceView);
                            HomePage.Instance.PageIndex += 1;
                            roomAndDeviceView.IfType = "condition_mould";
                            roomAndDeviceView.Show(Language.StringByID(R.MyInternationalizationString.addsensor));

                        }
                    };


                }
                else
                {
                    // Each stored condition becomes a SelectedDeviceView appended to the scroll
                    // view, with edit and delete buttons on its state row.
                    SelectedDeviceView selecteddevice = new SelectedDeviceView();
                    selecteddevice.Show(scrollView);
                    selecteddevice.stateRow.AddRightView(selecteddevice.edit);
                    selecteddevice.stateRow.AddRightView(selecteddevice.del);




                    // Type is stored as a string. int.Parse throws if it is not numeric, and the
                    // indexer throws if the key is absent. Only type 1, a device condition, gets
                    // device details below; other types keep the bare row.
                    int type = int.Parse(Conditions[i]["Type"]);
                    var Condition = Conditions[i];
                    if (type == 1)
                    {
                        // The device is found by the condition's MacAddr and Epoint strings. Its
                        // name, room and a fixed sensor icon fill the row.
                        CommonDevice commonDevice = Method.GetCommonDevice(Condition["MacAddr"], Condition["Epoint"]);
                        selecteddevice.deviceNameBtn.Visible = true;
                        selecteddevice.deviceNameBtn.Text = LocalDevice.Current.GetDeviceEpointName(commonDevice);
                        selecteddevice.regionNameBtn.Visible = true;
                        Method.RoomNmae(selecteddevice.regionNameBtn, commonDevice);
                        selecteddevice.iconBtn.UnSelectedImagePath = "ZigeeLogic/sensor13.png";

                        // Only IASZone devices whose IasDeviceType is 13 get state text here;
                        // every other device leaves the state button untouched.
                        switch (commonDevice.Type)
                        {
                            case DeviceType.IASZone:

                                IASZone iASZone = commonDevice as IASZone;
                                string time = Condition["AttriButeData1"];
                                switch (iASZone.IasDeviceType)
                                {
                                    case 13:

                                        if (Condition.ContainsKey("IgnoreTime"))
                                        {

                                            // IgnoreTime is in seconds and is split into minutes
                                            // and remainder. For example, 150 gives 2 and 30, so
                                            // both parts are shown; 60 gives 1 and 0, so only
                                            // minutes are shown; 45 gives 0 and 45, so only
                                            // seconds are shown; 0 matches no branch and sets no
                                            // text.
                                            int min = int.Parse(Condition["IgnoreTime"]) / 60;
                                            int second = int.Parse(Condition["IgnoreTime"]) % 60;
                                            if (min != 0 && second != 0)
                                            {
                                                selecteddevice.selecetddevicestateBtn.Text = min.ToString() + Language.StringByID(R.MyInternationalizationString.minute) + second.ToString() + Language.StringByID(R.MyInternationalizationString.second) + Language.StringByID(R.MyInternationalizationString.unattendedtime1);
                                            }
                                            else if (min == 0 && second != 0)
                                            {
                                                selecteddevice.selecetddevicestateBtn.Text = second.ToString() + Language.StringByID(R.MyInternationalizationString.second) + Language.StringByID(R.MyInternationalizationString.unattendedtime1);

                                            }
                                            else if (min != 0 && second == 0)
                                            {
                                                selecteddevice.selecetddevicestateBtn.Text = min.ToString() + Language.StringByID(R.MyInternationalizationString.minute) + Language.StringByID(R.MyInternationalizationString.unattendedtime1);
                                            }

                                        }
                                        else
                                        {
                                            // Without IgnoreTime the condition is shown with the
                                            // "someone" text.
                                            selecteddevice.selecetddevicestateBtn.TextID = R.MyInternationalizationString.someone;

                                        }
                                        break;

                                }
                                break;

                        }

                    }

                    // The tag starts as the loop index. When tapped it is replaced by the
                    // condition's current index in CurrentLogic.Conditions, because deletions made
                    // on this page shift positions without rebuilding the rows.
                    selecteddevice.edit.Tag = i.ToString();
                    selecteddevice.edit.MouseUpEventHandler += delegate
                    {

                        // The device is looked up again at tap time from the captured condition
                        // dictionary.
                        CommonDevice commonDevice = Method.GetCommonDevice(Condition["MacAddr"], Condition["Epoint"]);
                        FrameLayout flDeviceview = new FrameLayout
                        {
                            BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor
                        };
                        AddChidren(flDeviceview);
                        // IndexOf on a list of Dictionary uses reference equality, so it finds the
                        // exact dictionary captured for this row. The result is passed on as the
                        // position for CurrentDeviceView to edit under "condition_mould".
                        selecteddevice.edit.Tag = Common.Logic.CurrentLogic.Conditions.IndexOf(Condition).ToString();
                        CurrentDeviceState.CurrentDeviceView(flDeviceview, commonDevice, true, "condition_mould", int.Parse(selecteddevice.edit.Tag.ToString()));


                    };

                    // Delete asks for confirmation first. On confirm, it removes the captured
                    // dictionary from the live list by reference and removes only this row from
                    // the view, leaving the other rows and their captured dictionaries as they
                    // are.
                    selecteddevice.del.MouseUpEventHandler += delegate
                    {

                        ShowMsgControl showMsgControl = new ShowMsgControl(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.doyouwanttodelete), Language.StringByID(R.MyInternationalizationString.confrim));
                        showMsgControl.Show();
                        showMsgControl.ConfirmClickEvent += delegate
                        {
                            Common.Logic.CurrentLogic.Conditions.Remove(Condition);
                            selecteddevice.selecetdFrameLayout.RemoveFromParent();

                        };


                    };
                }


            }
            //执行
            LogicView.Addview executeaddview = new LogicView.Addview();
            // Execute header. Its handler copies the typed name into CurrentLogic before opening
            // the action picker, so the name is kept while the picker is shown.
            executeaddview.iconBtn.Visible = true;
            executeaddview.titleBtn.TextID = R.MyInternationalizationString.execute;


            scrollView.AddChidren(executeaddview.AddDeviceView());
            executeaddview.clickBtn.MouseUpEventHandler = delegate
            {
                Common.Logic.CurrentLogic.LogicName = logicTextBox.Text.Trim();
                RoomAndDeviceView roomAndDeviceView = new RoomAndDeviceView();
                HomePage.Instance.AddChidren(roomAndDeviceView);
                HomePage.Instance.PageIndex += 1;
                roomAndDeviceView.IfType = "action_mould";
                roomAndDeviceView.Show(Language.StringByID(R.MyInternationalizationString.addlighting));

            };


            //执行条件
            List<Dictionary<string, object>> Action = new List<Dictionary<string, object>>();
            // Same snapshot-plus-sentinel pattern as for conditions, built from
            // CurrentLogic.Actions. The final empty dictionary becomes the add-lighting row.
            Action.Clear();
            Action.AddRange(Common.Logic.CurrentLogic.Actions);
            Action.Add(new Dictionary<string, object>());
            for (int i = 0; i < Action.Count; i++)
            {

                // Sentinel slot becomes the add-lighting row, which opens the device picker tagged
                // "action_mould".
                if (i == Action.Count - 1)
                {
                    LogicView.AddDeviceView addDeviceView = new LogicView.AddDeviceView();
                    addDeviceView.titleBtn.TextID = R.MyInternationalizationString.addlighting;
                    scrollView.AddChidren(addDeviceView.AddFl());
                    addDeviceView.clickBtn.MouseUpEventHandler += delegate
                    {

                        RoomAndDeviceView roomAndDeviceView = new RoomAndDeviceView();
                        HomePage.Instance.AddChidren(roomAndDeviceView);
                        HomePage.Instance.PageIndex += 1;
                        roomAndDeviceView.IfType = "action_mould";
                        roomAndDeviceView.Show(Language.StringByID(R.MyInternationalizationString.addlighting));

                    };


                }
                else
                {
                    SelectedDeviceView selecteddevice = new SelectedDeviceView();
                    selecteddevice.Show(scrollView);
                    selecteddevice.stateRow.AddRightView(selecteddevice.edit);
                    selecteddevice.stateRow.AddRightView(selecteddevice.del);


                    // Action values are objects, so LinkType is turned into a string before
                    // parsing. A LinkType of 0 marks a device action, which is the only kind given
                    // device details.
                    int type = int.Parse(Action[i]["LinkType"].ToString());
                    var action = Action[i];
                    if (type == 0)
                    {
                        // Device lookup uses the action's DeviceAddr and Epoint, converted to
                        // strings.
                        CommonDevice commonDevice = Method.GetCommonDevice(action["DeviceAddr"].ToString(), action["Epoint"].ToString());

                        selecteddevice.deviceNameBtn.Visible = true;
                        selecteddevice.deviceNameBtn.Text = LocalDevice.Current.GetDeviceEpointName(commonDevice);
                        selecteddevice.regionNameBtn.Visible = true;
                        Method.RoomNmae(selecteddevice.regionNameBtn, commonDevice);
                        switch (commonDevice.Type)
                        {
                            // Only OnOffOutput devices get the light icon and state text.
                            case DeviceType.OnOffOutput:

                                selecteddevice.iconBtn.UnSelectedImagePath = "ZigeeLogic/light.png";
                                // The as cast yields null when TaskList is not a List of string
                                // dictionaries. In that case continue jumps to the next action, so
                                // this row gets no edit or delete handlers.
                                var tasklist = action["TaskList"] as List<Dictionary<string, string>>;
                                if (tasklist == null)
                                    continue;
                                foreach (var Task in tasklist)
                                {
                                    // Only TaskType "1" is read. Its Data1 of "0", "1" or "2" maps
                                    // to close, open or on/off. Each matching task overwrites the
                                    // text, so tasks [1/0, 1/1] show open.
                                    if ((Task["TaskType"]).ToString() == "1")
                                    {
                                        if ((Task["Data1"]).ToString() == "0")
                                            selecteddevice.selecetddevicestateBtn.Text = Language.StringByID(R.MyInternationalizationString.close);
                                        else if ((Task["Data1"]).ToString() == "1")
                                            selecteddevice.selecetddevicestateBtn.Text = Language.StringByID(R.MyInternationalizationString.open);
                                        else if ((Task["Data1"]).ToString() == "2")
                                            selecteddevice.selecetddevicestateBtn.Text = Language.StringByID(R.MyInternationalizationString.onoff);
                                    }
                                }
                                break;
                        }
                    }
                    // This tag holds an int, while the condition rows hold a string. The tap
                    // handler turns either form into text and parses it back into an index.
                    selecteddevice.edit.Tag = i;
                    selecteddevice.edit.MouseUpEventHandler += delegate
                    {
                        FrameLayout flDeviceview = new FrameLayout
                        {
                            BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor
                        };
                        AddChidren(flDeviceview);
                        CommonDevice commonDevice = Method.GetCommonDevice(action["DeviceAddr"].ToString(), action["Epoint"].ToString());
                        // The current position is found by reference in the live Actions list, as
                        // for conditions, and passed to CurrentDeviceView under "action_mould".
                        selecteddevice.edit.Tag = Common.Logic.CurrentLogic.Actions.IndexOf(action);
                        CurrentDeviceState.CurrentDeviceView(flDeviceview, commonDevice, true, "action_mould", int.Parse(selecteddevice.edit.Tag.ToString()));


                    };

                    // Confirmed delete removes the captured action dictionary from
                    // CurrentLogic.Actions and takes its row off the screen without rebuilding the
                    // page.
                    selecteddevice.del.MouseUpEventHandler += delegate
                    {

                        ShowMsgControl showMsgControl = new ShowMsgControl(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.doyouwanttodelete), Language.StringByID(R.MyInternationalizationString.confrim));
                        showMsgControl.Show();
                        showMsgControl.ConfirmClickEvent += delegate
                        {
                            Common.Logic.CurrentLogic.Actions.Remove(action);
                            selecteddevice.selecetdFrameLayout.RemoveFromParent();


                        };


                    };

                }

            }




            //循环
            FrameLayout sixthframelayout = new FrameLayout
            {

                Height = Application.GetRealHeight(30),

            };
            // Spacer between the action rows and the cycle row.
            scrollView.AddChidren(sixthframelayout);

            // Cycle row. Its header and the week label below both open the Cycle page.
            LogicView.Addview sevenaddview = new LogicView.Addview();
            sevenaddview.iconBtn.Visible = true;
            sevenaddview.iconBtn.UnSelectedImagePath = "ZigeeLogic/next.png";
            sevenaddview.titleBtn.TextID = R.MyInternationalizationString.setupcycle;




            scrollView.AddChidren(sevenaddview.AddDeviceView());
            Button weekBtn = new Button
            {
                Width = Application.GetRealWidth(595),
                Height = Application.GetRealHeight(60),
                TextAlignment = TextAlignment.CenterVertical | TextAlignment.Right,
                TextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                TextID = R.MyInternationalizationString.everyday,
                Y = Application.GetRealHeight(65),
                X = sevenaddview.titleBtn.Right,
                TextSize = 14f

            };
            sevenaddview.frameLayout.AddChidren(weekBtn);
            // Method.UpdateWeek gets weekBtn and CurrentLogic here and again in the Cycle
            // callback, so the label follows changes made on the Cycle page. The everyday text ID
            // is only the starting value.
            Method.UpdateWeek(weekBtn, Common.Logic.CurrentLogic);

            // Cycle is constructed with a callback that refreshes the week label. The same handler
            // is attached to the label and to the row.
            EventHandler<MouseEventArgs> cycleHanler = delegate
            {
                Cycle btn = new Cycle(delegate
                {


                    Method.UpdateWeek(weekBtn, Common.Logic.CurrentLogic);

                });


                HomePage.Instance.AddChidren(btn);
                HomePage.Instance.PageIndex += 1;
                btn.Show();
            };
            weekBtn.MouseUpEventHandler += cycleHanler;
            sevenaddview.clickBtn.MouseUpEventHandler += cycleHanler;
            Method.Push(scrollView);
            LogicView.SaveView sixsaveview = new LogicView.SaveView();
            // The save bar is placed directly under the scroll view, so this line must come after
            // the scroll view's height is set.
            sixsaveview.frameLayout.Y = scrollView.Bottom;
            sixsaveview.frameLayout.Height = Application.GetRealHeight(180);
            AddChidren(sixsaveview.Show());
            sixsaveview.clickviewBtn.MouseUpEventHandler += delegate
           {
               // Save reads the name straight from the text box rather than from
               // CurrentLogic.LogicName. It then passes it with IfString._Logic, IfString.Tag and
               // the current logic to Method.SaveLogic.
               string Logicname = logicTextBox.Text.Trim();
               Method.SaveLogic(IfString._Logic, Logicname, IfString.Tag, Common.Logic.CurrentLogic);
           };



        }


        /// <summary>
        /// Overlay for choosing whether all conditions or any condition must hold, drawn on a
        /// translucent full-page layer. With edit true, the stored Relationship is preselected and
        /// completing rebuilds this page. With edit false, nothing is preselected and completing
        /// opens the sensor picker.
        /// </summary>
        void ConditionView(bool edit)
        {

            // Copies the typed name into CurrentLogic first, so a rebuilt TemplatePage fills its
            // name box with it.
            Common.Logic.CurrentLogic.LogicName = logicTextBox.Text.Trim();
            FrameLayout flMain = new FrameLayout
            {
                BackgroundColor = ZigbeeColor.Current.LogicTranslucentColor
            };
            AddChidren(flMain);

            CompleteView completeView = new CompleteView();
            flMain.AddChidren(completeView.Show(2));
            completeView.Btntitle.TextID = R.MyInternationalizationString.condition;

            // Tapping the translucent background or cancel closes the overlay without touching
            // Relationship and turns HomePage scrolling back on.
            EventHandler<MouseEventArgs> handler = delegate
            {
                HomePage.Instance.ScrollEnabled = true;
                flMain.RemoveFromParent();
            };
            flMain.MouseUpEventHandler += handler;
            completeView.Btncancel.MouseUpEventHandler += handler;



            mFunView allFunView = new mFunView();
            // The all option sits at 160 units and the any option directly below it, so their
            // positions follow each other.
            allFunView.frameLayout.Y = Application.GetRealHeight(160);
            completeView.Show(2).AddChidren(allFunView.Show());
            allFunView.titleBtn.TextID = R.MyInternationalizationString.Allconditions;

            mFunView ormFunview = new mFunView();
            ormFunview.frameLayout.Y = allFunView.frameLayout.Bottom;


            completeView.Show(2).AddChidren(ormFunview.Show());

            ormFunview.titleBtn.TextID = R.MyInternationalizationString.anycondition;

            ormFunview.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;

            // The two options are mutually exclusive. The visibility of each selectedIconBtn is
            // the selection state that the complete handler reads.
            allFunView.clickviewBtn.MouseUpEventHandler += delegate
            {
                allFunView.selectedIconBtn.Visible = true;
                ormFunview.selectedIconBtn.Visible = false;
                allFunView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                ormFunview.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
            };

            ormFunview.clickviewBtn.MouseUpEventHandler += delegate
            {
                allFunView.selectedIconBtn.Visible = false;
                ormFunview.selectedIconBtn.Visible = true;
                allFunView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                ormFunview.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
            };

            // Preselects from the stored Relationship only in edit mode: 0 selects all, and any
            // other value selects any.
            if (edit)
            {

                if (Common.Logic.CurrentLogic.Relationship == 0)
                {
                    allFunView.selectedIconBtn.Visible = true;
                    ormFunview.selectedIconBtn.Visible = false;
                    allFunView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                    ormFunview.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                }
                else
                {
                    allFunView.selectedIconBtn.Visible = false;
                    ormFunview.selectedIconBtn.Visible = true;
                    allFunView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                    ormFunview.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;

                }


            }
            completeView.Btncomplete.MouseUpEventHandler += delegate
            {
                // When nothing has been chosen, which is possible only in add mode, complete does
                // nothing and the overlay stays open.
                if (!allFunView.selectedIconBtn.Visible && !ormFunview.selectedIconBtn.Visible)
                    return;

                flMain.RemoveFromParent();

                // All maps to Relationship 0 and any maps to 1. The two options cannot both be
                // visible, so only one assignment takes effect.
                if (allFunView.selectedIconBtn.Visible)
                {
                    Common.Logic.CurrentLogic.Relationship = 0;

                }
                if (ormFunview.selectedIconBtn.Visible)
                {
                    Common.Logic.CurrentLogic.Relationship = 1;

                }
                if (edit)
                {

                    // Only a logic that already has an id is sent immediately with
                    // Send.LogicControlSwitch. A new logic keeps the choice in memory until it is
                    // saved.
                    if (Common.Logic.CurrentLogic.LogicId != 0)
                    {
                        Send.LogicControlSwitch(Common.Logic.CurrentLogic);
                    }
                    // A fresh page is built so the relationship row shows the new choice. Its
                    // constructor's RemoveViewByTag call targets the page already tagged "Logic".
                    TemplatePage autopage = new TemplatePage();
                    HomePage.Instance.AddChidren(autopage);
                    HomePage.Instance.PageIndex += 1;
                    autopage.Show();


                }
                else
                {
                    // In add mode the chosen relationship leads straight into the sensor picker
                    // for the next condition.
                    RoomAndDeviceView roomAndDeviceView = new RoomAndDeviceView();
                    HomePage.Instance.AddChidren(roomAndDeviceView);
                    HomePage.Instance.PageIndex += 1;
                    roomAndDeviceView.IfType = "condition_mould";
                    roomAndDeviceView.Show(Language.StringByID(R.MyInternationalizationString.addsensor));

                }
            };

        }






    }
}
