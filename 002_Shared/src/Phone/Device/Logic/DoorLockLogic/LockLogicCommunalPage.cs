/*
 * Builds a full-screen page for editing the door-lock linkage held in CurrentLogic. The page has a
 * name box, a list of conditions and a list of actions, each list ending in an add row, and a save
 * bar at the bottom. Show draws each row from CurrentLogic.Conditions and CurrentLogic.Actions,
 * turns each action's stored task codes into a readable state string, and wires edit, delete and
 * add buttons. Those buttons either change CurrentLogic in place or hand control to AddCondition,
 * Method.View or CurrentDeviceState. The condition buttons and the add-action buttons first copy
 * the trimmed text of logicTextBox into CurrentLogic.LogicName, so a typed name is kept in the
 * shared CurrentLogic. Show must run before AddCondition, because AddCondition reads the text box
 * that Show creates.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Shared;
using Shared.Common;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using Shared.R;
using ZigBee.Device;
using static Shared.Common.Logic;

namespace Shared.Phone.Device.Logic.DoorLockLogic
{
    /// <summary>
    /// A FrameLayout page with no state of its own beyond the name box. Everything it shows and
    /// edits lives in CurrentLogic, and edits made through its buttons are written straight into
    /// that object.
    /// </summary>
    public class LockLogicCommunalPage : FrameLayout
    {
        /// <summary>
        /// Created in Show and read again by AddCondition and by the save and add-action handlers.
        /// Until Show has run it is null, so calling AddCondition first throws a
        /// NullReferenceException on the Text read.
        /// </summary>
        EditText logicTextBox;

        /// <summary>
        /// Views tagged "Logic" are removed from the home page before this page sets its own Tag.
        /// Because of that order, the RemoveViewByTag call cannot match the new page itself.
        /// </summary>
        public LockLogicCommunalPage()
        {
            HomePage.Instance.RemoveViewByTag("Logic");
            this.Tag = "Logic";
        }

        /// <summary>
        /// Builds the whole page in one pass. The action parameter is run when the top bar's button
        /// is pressed, just before the page takes itself out of its parent. Rows reflect
        /// CurrentLogic at the moment Show runs; later changes show up only through the per-row
        /// handlers below.
        /// </summary>
        public async void Show(Action action)
        {
            HomePage.Instance.ScrollEnabled = false;

            var topview = new TopView();
            this.AddChidren(topview.TopRowView());
            // A LogicId of 0 is taken as a linkage that does not exist yet, and the page gets the
            // add title. Any other id gets the edit title.
            if (CurrentLogic.LogicId != 0)
            {
                topview.toptitleNameBtn.Text = Language.StringByID(MyInternationalizationString.editlinkageevent);
            }
            else
            {
                topview.toptitleNameBtn.Text = Language.StringByID(MyInternationalizationString.addlinkageevent);
            }

            // The caller's callback runs while the page is still attached, and only then is the
            // page removed. Code in the callback can therefore still reach this page's views.
            topview.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                action();
                this.RemoveFromParent();
            };

            //编辑视图
            var scrollViewLayout = new VerticalScrolViewLayout
            {
                Y = topview.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184 - 180),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            // The scroll area starts at the bottom of the top bar. The 180 taken off its height
            // matches the height given to the save bar below, so the save bar fits under it.
            this.AddChidren(scrollViewLayout);

            //保存视图
            var saveview = new SaveView();
            // The save bar is placed directly under the scroll area. If either height changes, the
            // two must stay in step, or the bar will overlap the scroll area or leave a gap below
            // it.
            saveview.frameLayout.Y = scrollViewLayout.Bottom;
            saveview.frameLayout.Height = Application.GetRealHeight(180);
            this.AddChidren(saveview.Show());

            #region 联动名字   -atb

            // The name row is a 130-high strip holding a label and the editable name box side by
            // side.
            var framelayout = new FrameLayout
            {
                Height = Application.GetRealHeight(130),
                BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor,
            };
            scrollViewLayout.AddChidren(framelayout);

            var attributeNameBtn = new Button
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
            framelayout.AddChidren(attributeNameBtn);

            // The box starts at the label's right edge and is filled from CurrentLogic.LogicName.
            // Its text is not stored anywhere until one of the buttons below reads it.
            logicTextBox = new EditText()
            {
                Y = Application.GetRealHeight(35),
                Width = Application.GetRealWidth(722),
                Height = Application.GetRealHeight(60),
                X = attributeNameBtn.Right,
                TextAlignment = TextAlignment.CenterVertical,
                TextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize = 14,
                Text = CurrentLogic.LogicName,
            };
            framelayout.AddChidren(logicTextBox);

            // An empty 30-high frame that only adds space between the name row and the condition
            // list.
            var flBlanka = new FrameLayout
            {
                Height = Application.GetRealHeight(30),
            };
            scrollViewLayout.AddChidren(flBlanka);

            #endregion

            #region 新条件布局  -dg

            // Header row of the condition section. Its own click target also opens a new
            // condition, the same as the add row drawn at the end of the list.
            var conditionaddview = new Addview();
            conditionaddview.iconBtn.Visible = true;
            conditionaddview.titleBtn.TextID = MyInternationalizationString.ifcondition;
            scrollViewLayout.AddChidren(conditionaddview.AddDeviceView());

            conditionaddview.clickBtn.MouseUpEventHandler = (sender, e) =>
            {
                // -1 tells AddCondition that no existing condition is being edited; the edit
                // buttons below pass a real index instead.
                AddCondition(-1); //添加条件
            };

            // A separate list is used so that the empty dictionary appended next does not end up
            // in CurrentLogic.Conditions. The dictionaries themselves are the same objects as in
            // CurrentLogic, which the edit and delete handlers rely on.
            var csq = new List<Dictionary<string, string>>();
            csq.Clear();
            csq.AddRange(CurrentLogic.Conditions);
            // The empty dictionary only marks the last pass of the loop, which draws the add row
            // instead of a condition. With no conditions the loop runs once and shows only that
            // add row.
            csq.Add(new Dictionary<string, string>());
            for (int i = 0; i < csq.Count; i++)
            {
                if (i == csq.Count - 1)
                {
                    // Drawn once, after every real condition. Pressing it opens AddCondition for a
                    // new entry, the same as the section header.
                    var iciview = new AddDeviceView();
                    iciview.titleBtn.TextID = MyInternationalizationString.selectunlockingmode;
                    scrollViewLayout.AddChidren(iciview.AddFl());
                    iciview.clickBtn.MouseUpEventHandler += (sender, e) =>
                     {
                         AddCondition(-1);
                     };
                }
                else
                {
                    // One row per stored condition, with edit and delete buttons attached on its
                    // right.
                    var csqview = new Logic.SelectedDeviceView();
                    csqview.Show(scrollViewLayout);
                    csqview.stateRow.AddRightView(csqview.edit);
                    csqview.stateRow.AddRightView(csqview.del);
                    // Every condition needs a numeric "Type" entry; int.Parse throws if the key is
                    // missing or the text is not a whole number. Only type 1 gets a name, room and
                    // state filled in; other types keep a row with blank text but working edit and
                    // delete buttons.
                    int childId = int.Parse(csq[i]["Type"]);
                    Dictionary<string, string> conditions = csq[i];
                    if (childId == 1)
                    {
                        // Type 1 conditions name their device by "MacAddr" and "Epoint". The
                        // returned device is used without a null check for its name, room and
                        // Type.
                        var device = Method.GetCommonDevice(conditions["MacAddr"], conditions["Epoint"]);
                        
                        csqview.deviceNameBtn.Visible = true;
                        csqview.deviceNameBtn.Text = LocalDevice.Current.GetDeviceEpointName(device);

                        csqview.regionNameBtn.Visible = true;
                        Method.RoomNmae(csqview.regionNameBtn,device);

                        // Only door locks get an icon and a state text here; a type 1 condition on
                        // any other device type shows just its device and room names.
                        switch (device.Type)
                        {
                            case DeviceType.DoorLock:
                                csqview.iconBtn.UnSelectedImagePath = "ZigeeLogic/doorlock.png";
                                for (int a = 0; a < CurrentLogic.Accounts.Count; a++)
                                {
                                    // The state text is the AccountName of the first account whose
                                    // Type is "1" and whose UserId equals the condition's
                                    // AttriButeData2. For example, with AttriButeData2 "5", the
                                    // first type 1 account with UserId "5" is shown. If no account
                                    // matches, the state text is left unset.
                                    if (CurrentLogic.Accounts[a]["Type"] == "1" && CurrentLogic.Accounts[a]["UserId"] == conditions["AttriButeData2"])
                                    {
                                        csqview.selecetddevicestateBtn.Text = CurrentLogic.Accounts[a]["AccountName"];
                                        break;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }

                    csqview.edit.MouseUpEventHandler += (sender, e) =>
                    {
                        // The index is looked up in CurrentLogic when the button is pressed,
                        // so it still matches this row's condition after other rows are deleted.
                        var d = CurrentLogic.Conditions.IndexOf(conditions);
                        // If this condition has already been removed from CurrentLogic, IndexOf
                        // returns -1, the same value the add buttons pass.
                        AddCondition(d);//编辑条件
                    };

                    // Deletion only happens after the user confirms in the dialog. Pressing
                    // cancel, or closing the dialog, leaves both CurrentLogic and the row as they
                    // are.
                    csqview.del.MouseUpEventHandler += (sender, e) =>
                    {
                        var s = new ShowMsgControl(ShowMsgType.Confirm, Language.StringByID(MyInternationalizationString.doyouwanttodelete), Language.StringByID(MyInternationalizationString.confrim), null);
                        s.Show();
                        s.ConfirmClickEvent += () =>
                        {
                            // Remove matches by reference, so exactly this row's dictionary is
                            // dropped even if another condition holds equal values. The other rows
                            // keep working because their edit handlers look up their index again
                            // at press time.
                            CurrentLogic.Conditions.Remove(conditions);
                            csqview.selecetdFrameLayout.RemoveFromParent();
                        };
                    };
                }
            }

            #endregion

            #region 联动执行   -zx

            // Header row of the action section. It goes to the same place as the add row at the
            // end of the list.
            var executeAddView = new Addview();
            executeAddView.iconBtn.Visible = true;
            executeAddView.titleBtn.TextID = MyInternationalizationString.execute;
            scrollViewLayout.AddChidren(executeAddView.AddDeviceView());

            executeAddView.clickBtn.MouseUpEventHandler += (sender, e) =>
            {
                // The typed name is copied into CurrentLogic before Method.View is called, so it
                // is kept in CurrentLogic after control moves there.
                CurrentLogic.LogicName = logicTextBox.Text.Trim();
                Method.View(IfString.Action_LockAction, IfString.Action_LockScene);
            };

            // Like the condition list, this is a separate list over the same action dictionaries,
            // with an empty entry appended so that the last pass draws the add-action row.
            var zxArrayList = new List<Dictionary<string, object>>();
            zxArrayList.Clear();
            zxArrayList.AddRange(CurrentLogic.Actions);
            zxArrayList.Add(new Dictionary<string, object>());
            for (int i = 0; i < zxArrayList.Count; i++)
            {
                if (i == zxArrayList.Count - 1)
                {
                    var eqaddview = new AddDeviceView();
                    eqaddview.titleBtn.TextID = MyInternationalizationString.addaction;

                    // The add-action row always comes after the last real action, because its
                    // empty dictionary is the final entry in the list.
                    scrollViewLayout.AddChidren(eqaddview.AddFl());

                    eqaddview.clickBtn.MouseUpEventHandler += (sender, e) =>
                     {
                         CurrentLogic.LogicName = logicTextBox.Text.Trim();
                         Method.View(IfString.Action_LockAction, IfString.Action_LockScene);
                     };

                }
                else
                {
                    // One row per stored action. The row view is added to the scroll area before
                    // its name, icon and state are known; those are filled in after the switch
                    // below.
                    var eqdeviceview = new Logic.SelectedDeviceView();
                    eqdeviceview.Show(scrollViewLayout);
                    // "LinkType" picks the rendering: 0 and 8 are device actions, 2 is a scene,
                    // and any other value leaves name, icon and state empty. The value must parse
                    // as an int, or int.Parse throws.
                    var LinkType1 = int.Parse(zxArrayList[i]["LinkType"].ToString());
                    Dictionary<string, object> actions = zxArrayList[i];
                    // These three strings are reset for each action row. In the night light
                    // branch, which appends to deviceState, this means text never carries over
                    // from an earlier row.
                    string deviceName = "", deviceIcon = "", deviceState = "";
                    switch (LinkType1)
                    {
                        case 0:
                            
                            // Device actions name their device by "DeviceAddr" and "Epoint", which
                            // are different keys from the "MacAddr" used by conditions.
                            CommonDevice device = Method.GetCommonDevice(actions["DeviceAddr"].ToString(), actions["Epoint"].ToString());
                            deviceName = LocalDevice.Current.GetDeviceEpointName(device);
                            eqdeviceview.regionNameBtn.Visible = true;
                            Method.RoomNmae(eqdeviceview.regionNameBtn, device);
                            // The device type picks the icon and how TaskList is read. A device
                            // type not listed here shows its name and room with no icon and no
                            // state.
                            switch (device.Type)
                            {
                                case DeviceType.OnOffOutput:
                                    deviceIcon = "ZigeeLogic/light.png";
                                    var ss = actions["TaskList"] as List<Dictionary<string, string>>;
                                    // If TaskList is missing as a list of string dictionaries,
                                    // continue moves on to the next action. That skips everything
                                    // after the switch for this row, so it keeps no name, icon,
                                    // state or edit and delete handlers.
                                    if (ss == null) continue;

                                    // deviceState is overwritten for each matching task, so with
                                    // several TaskType "1" entries the last one decides the text.
                                    // For example, Data1 "0" gives the close text, "1" gives open,
                                    // and "2" gives the onoff text.
                                    foreach (var taskList in ss)
                                    {
                                        var TaskType = taskList["TaskType"].ToString();
                                        switch (TaskType)
                                        {
                                            case "1":
                                                var taskValue = taskList["Data1"].ToString();
                                                switch (taskValue)
                                                {
                                                    case "0":
                                                        deviceState = Language.StringByID(MyInternationalizationString.close);
                                                        break;
                                                    case "1":
                                                        deviceState = Language.StringByID(MyInternationalizationString.open);
                                                        break;
                                                    case "2":
                                                        deviceState = Language.StringByID(MyInternationalizationString.onoff);
                                                        break;
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    break;
                                case DeviceType.DimmableLight:
                                    deviceIcon = "ZigeeLogic/dimmableLight.png";
                                    var dimmableLightss = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (dimmableLightss == null) continue;

                                    foreach (var taskList in dimmableLightss)
                                    {
                                        var TaskType = taskList["TaskType"].ToString();
                                        switch (TaskType)
                                        {
                                            case "3":
                                                var taskValue1 = int.Parse(taskList["Data1"]);
                                                // Data1 is a level out of 254 turned into a whole
                                                // percentage with integer division. For example, 254
                                                // gives 100%, 127 gives 50%, and 1 gives 0%.
                                                var taskValue = taskValue1 * 100 / 254;
                                                deviceState = taskValue + "%";
                                                break;
                                            // For an on/off task only Data1 "0" and "2" change the
                                            // text. Any other value leaves whatever an earlier
                                            // task in the list set.
                                            case "1":
                                                var taskValue2 = taskList["Data1"].ToString();
                                                switch (taskValue2)
                                                {
                                                    case "0":
                                                        deviceState = Language.StringByID(MyInternationalizationString.close);
                                                        break;
                                                    case "2":
                                                        deviceState = Language.StringByID(MyInternationalizationString.onoff);
                                                        break;
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    break;

                                case DeviceType.WindowCoveringDevice:
                                    deviceIcon = "ZigeeLogic/curtain.png";
                                    var dr = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (dr == null) continue;

                                    foreach (var taskList in dr)
                                    {
                                        // Only TaskType "6" tasks are read. Data1 "0" shows open,
                                        // "1" shows close, and "5" shows Data2 followed by "%";
                                        // any other Data1 leaves the text unchanged.
                                        if (taskList["TaskType"] == "6")
                                        {
                                            if (taskList["Data1"] == "0")
                                            {
                                                deviceState = Language.StringByID(MyInternationalizationString.open);
                                            }
                                            else if (taskList["Data1"] == "1")
                                            {
                                                deviceState = Language.StringByID(MyInternationalizationString.close);
                                            }
                                            else if (taskList["Data1"] == "5")
                                            {
                                                deviceState = taskList["Data2"] + "%";
                                            }
                                        }
                                    }

                                    break;

                                case DeviceType.AirSwitch:
                                    deviceIcon = "ZigeeLogic/airswitch.png";
                                    // The air switch uses the same on/off mapping as the
                                    // OnOffOutput branch: Data1 "0" gives close, "1" gives open,
                                    // "2" gives onoff, and the last matching task wins.
                                    var s = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (s == null) continue;

                                    foreach (var taskList in s)
                                    {
                                        var TaskType = taskList["TaskType"].ToString();
                                        switch (TaskType)
                                        {
                                            case "1":
                                                var taskValue = taskList["Data1"].ToString();
                                                switch (taskValue)
                                                {
                                                    case "0":
                                                        deviceState = Language.StringByID(MyInternationalizationString.close);
                                                        break;
                                                    case "1":
                                                        deviceState = Language.StringByID(MyInternationalizationString.open);
                                                        break;
                                                    case "2":
                                                        deviceState = Language.StringByID(MyInternationalizationString.onoff);
                                                        break;
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }



                                    break;

                                case DeviceType.Thermostat:
                                    deviceIcon = "ZigeeLogic/ac.png";
                                    var newThreadTaskList = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (newThreadTaskList == null) continue;

                                    var zPattern = "";
                                    var zTemperature = "";
                                    var zFanSpeed = "";
                                    var zIsClose = false;
                                    // A TaskList with exactly one task, or no tasks at all, leaves
                                    // zIsClose false, so the state shows the close text. With two
                                    // or more tasks every entry is read and the three parts are
                                    // joined.
                                    foreach (var taskList in newThreadTaskList)
                                    {
                                        // The count check sits inside the loop, so with a single
                                        // task it fires on the first pass and breaks before that
                                        // task is read.
                                        if (newThreadTaskList.Count == 1)
                                        {
                                            zIsClose = false;
                                            break;
                                        }

                                        zIsClose = true;
                                        var TaskType = taskList["TaskType"].ToString();
                                        switch (TaskType)
                                        {
                                            case "5":
                                                // Only TaskType "5" tasks are read, and Data1 picks
                                                // the field: "3" is the mode, "6" the fan speed, and
                                                // "4", "5", "7" or "20" the temperature. A later
                                                // task for the same field overwrites an earlier one.
                                                switch (taskList["Data1"])
                                                {
                                                    case "3":
                                                        var zOptionValue = taskList["Data2"];
                                                        switch (zOptionValue)
                                                        {
                                                            case "3": //cool
                                                                zPattern = Language.StringByID(MyInternationalizationString.logiccool);
                                                                break;
                                                            case "4":   //heat
                                                                zPattern = Language.StringByID(MyInternationalizationString.logicheat);
                                                                break;
                                                            case "1":   //automatic
                                                                zPattern = Language.StringByID(MyInternationalizationString.logicauto);
                                                                break;
                                                            case "8":   //dry
                                                                zPattern = Language.StringByID(MyInternationalizationString.logicdry);
                                                                break;
                                                            case "7":   //fan only
                                                                zPattern = Language.StringByID(MyInternationalizationString.logicfanonly);
                                                                break;
                                                        }
                                                        break;
                                                    case "6":
                                                        var fanSeed = taskList["Data2"];
                                                        switch (fanSeed)
                                                        {
                                                            case "1"://low
                                                                zFanSpeed = Language.StringByID(MyInternationalizationString.logiclow);
                                                                break;
                                                            case "2"://medium
                                                                zFanSpeed = Language.StringByID(MyInternationalizationString.logicmedium);
                                                                break;
                                                            case "3"://high
                                                                zFanSpeed = Language.StringByID(MyInternationalizationString.logichigh);
                                                                break;
                                                        }
                                                        break;
                                                    case "4":
                                                    case "5":
                                                    case "7":
                                                        // Data2 holds the temperature times 100, and integer
                                                        // division drops the fraction. For example, "2650"
                                                        // becomes 26.
                                                        var zDesiredCoolingTemperature = int.Parse(taskList["Data2"]) / 100;
                                                        zTemperature = zDesiredCoolingTemperature.ToString();
                                                        break;
                                                    case "20":
                                                        // Data1 "20" sets the temperature part to a fixed
                                                        // literal text instead of a number.
                                                        zTemperature = "无";
                                                        break;
                                                }
                                                break;
                                        }
                                    }
                                    if (zIsClose)
                                    {
                                        // For example, mode Data2 "3", a Data1 "4" task with
                                        // "2600", and fan Data2 "2" give the cool text, then
                                        // "26℃", then the medium text, joined by ";". A part whose
                                        // task is absent stays empty but keeps its separator.
                                        deviceState = zPattern + ";" + zTemperature + "℃;" + zFanSpeed;
                                    }
                                    else
                                    {
                                        deviceState = Language.StringByID(MyInternationalizationString.close);
                                    }
                                    break;

                                case DeviceType.DoorLock:
                                    deviceIcon = "ZigeeLogic/doorlock.png";
                                    // The state is chosen by comparing PassData with one fixed
                                    // literal. An exact match shows the logicopen text; anything
                                    // else shows logicclose. The "PassData" key must be present,
                                    // or the lookup throws.
                                    if (actions["PassData"].ToString() == "055704010112")
                                    {
                                        deviceState = Language.StringByID(MyInternationalizationString.logicopen);
                                        
                                    }
                                    else
                                    {
                                        deviceState = Language.StringByID(MyInternationalizationString.logicclose);
                                    }
                                    break;
                                case DeviceType.ColorTemperatureLight:
                                    deviceIcon = "ZigeeLogic/nightLight.png";
                                    var ColorTemperatureLights = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (ColorTemperatureLights == null) continue;

                                    // The task list is scanned four times, so the parts always
                                    // appear in the same order whatever order the tasks are stored
                                    // in: switch state, brightness, buzzer, then colour
                                    // temperature. Each part except the last ends in ";".
                                    foreach (var ColorTemperatureLight in ColorTemperatureLights)
                                    {
                                        var TaskType = ColorTemperatureLight["TaskType"];
                                        if (TaskType == "1")
                                        {
                                            if (ColorTemperatureLight["Data1"] == "0")
                                            {
                                                deviceState = deviceState + Language.StringByID(MyInternationalizationString.close) + ";";
                                            }
                                            else
                                            {
                                                deviceState = deviceState + Language.StringByID(MyInternationalizationString.open) + ";";
                                            }
                                        }
                                    }
                                    foreach (var ColorTemperatureLight in ColorTemperatureLights)
                                    {
                                        var TaskType = ColorTemperatureLight["TaskType"];
                                        if (TaskType == "3")
                                        {
                                            var taskValue1 = int.Parse(ColorTemperatureLight["Data1"]);
                                            var taskValue = taskValue1 * 100 / 254;
                                            // Brightness uses the same integer scale as the
                                            // dimmable light; for example, Data1 "127" adds the
                                            // brightness text followed by "50%;".
                                            deviceState = deviceState + Language.StringByID(MyInternationalizationString.brightness) + taskValue + "%;";
                                        }
                                    }
                                    foreach (var ColorTemperatureLight in ColorTemperatureLights)
                                    {
                                        var TaskType = ColorTemperatureLight["TaskType"];
                                        if (TaskType == "7")
                                        {
                                            if (ColorTemperatureLight["Data1"] == "0")
                                            {
                                                deviceState = deviceState + Language.StringByID(MyInternationalizationString.buzzer) + Language.StringByID(MyInternationalizationString.close) + ";";
                                            }
                                            else
                                            {
                                                deviceState = deviceState + Language.StringByID(MyInternationalizationString.buzzer) + Language.StringByID(MyInternationalizationString.open) + ";";
                                            }
                                        }
                                    }

                                    foreach (var ColorTemperatureLight in ColorTemperatureLights)
                                    {
                                        var TaskType = ColorTemperatureLight["TaskType"];
                                        if (TaskType == "8")
                                        {
                                            var taskValue1 = int.Parse(ColorTemperatureLight["Data1"]);

                                            // Data1 is multiplied by 100, then 1000000 is divided
                                            // by the result with integer division. For example,
                                            // Data1 "2" gives 1000000 / 200 = 5000, shown as
                                            // "5000K".
                                            var taskValue = 1000000 / (taskValue1 * 100);
                                            deviceState = deviceState + Language.StringByID(MyInternationalizationString.colorTemperature) + taskValue + "K";
                                        }
                                    }
                                    // Removes the ";" left after the last part when no colour
                                    // temperature task follows. For example, on plus brightness
                                    // 127 gives the open text, ";", the brightness text and "50%",
                                    // with no trailing ";".
                                    deviceState = deviceState.TrimEnd(';');
                                    break;

                                default:
                                    break;
                            }
                            break;
                        // Scene actions store the scene id in "DeviceAddr". They keep their delete
                        // button, but the edit button is hidden here and is not attached after the
                        // switch.
                        case 2:
                            eqdeviceview.edit.Visible = false;//场景没有编辑
                                
                            // Convert.ToInt32 throws if DeviceAddr is not a whole number.
                            var sceneUI = RenvetoSceneLogic.Current.GetSceneUIBySceneId(Convert.ToInt32(actions["DeviceAddr"].ToString()));
                            if (sceneUI == null)
                            {
                                // An empty SceneUI stands in for a scene id that is not found, so
                                // the Name and Id reads below do not throw. The row then shows
                                // that object's name, and the room name returned for its Id.
                                sceneUI = new SceneUI();
                            }

                            deviceIcon = "ZigeeLogic/scene.png";
                            deviceName = sceneUI.Name;

                            eqdeviceview.regionNameBtn.Visible = true;
                            eqdeviceview.regionNameBtn.Text = RenvetoRoomLogic.Current.GetRoomNameBySceneId(sceneUI.Id);
                            break;
                        // This branch renders type 8 actions with the same mapping, device type by
                        // device type, as type 0. Any change to one branch's text or icons has to
                        // be repeated in the other.
                        case 8:
                            CommonDevice device1 = Method.GetCommonDevice(actions["DeviceAddr"].ToString(), actions["Epoint"].ToString());
                            deviceName = LocalDevice.Current.GetDeviceEpointName(device1);
                            eqdeviceview.regionNameBtn.Visible = true;
                            Method.RoomNmae(eqdeviceview.regionNameBtn, device1);
                            switch (device1.Type)
                            {
                                case DeviceType.OnOffOutput:
                                    deviceIcon = "ZigeeLogic/light.png";
                                    var ss = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (ss == null) continue;

                                    foreach (var taskList in ss)
                                    {
                                        var TaskType = taskList["TaskType"].ToString();
                                        switch (TaskType)
                                        {
                                            case "1":
                                                var taskValue = taskList["Data1"].ToString();
                                                switch (taskValue)
                                                {
                                                    case "0":
                                                        deviceState = Language.StringByID(MyInternationalizationString.close);
                                                        break;
                                                    case "1":
                                                        deviceState = Language.StringByID(MyInternationalizationString.open);
                                                        break;
                                                    case "2":
                                                        deviceState = Language.StringByID(MyInternationalizationString.onoff);
                                                        break;
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    break;
                                case DeviceType.DimmableLight:
                                    deviceIcon = "ZigeeLogic/dimmableLight.png";
                                    var dimmableLightss = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (dimmableLightss == null) continue;

                                    foreach (var taskList in dimmableLightss)
                                    {
                                        var TaskType = taskList["TaskType"].ToString();
                                        switch (TaskType)
                                        {
                                            case "3":
                                                var taskValue1 = int.Parse(taskList["Data1"]);
                                                var taskValue = taskValue1 * 100 / 254;
                                                deviceState = taskValue + "%";
                                                break;
                                            case "1":
                                                var taskValue2 = taskList["Data1"].ToString();
                                                switch (taskValue2)
                                                {
                                                    case "0":
                                                        deviceState = Language.StringByID(MyInternationalizationString.close);
                                                        break;
                                                    case "2":
                                                        deviceState = Language.StringByID(MyInternationalizationString.onoff);
                                                        break;
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    break;

                                case DeviceType.WindowCoveringDevice:
                                    deviceIcon = "ZigeeLogic/curtain.png";
                                    var dr = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (dr == null) continue;

                                    foreach (var taskList in dr)
                                    {
                                        if (taskList["TaskType"] == "6")
                                        {
                                            if (taskList["Data1"] == "0")
                                            {
                                                deviceState = Language.StringByID(MyInternationalizationString.open);
                                            }
                                            else if (taskList["Data1"] == "1")
                                            {
                                                deviceState = Language.StringByID(MyInternationalizationString.close);
                                            }
                                            else if (taskList["Data1"] == "5")
                                            {
                                                deviceState = taskList["Data2"] + "%";
                                            }
                                        }
                                    }

                                    break;

                                case DeviceType.AirSwitch:
                                    deviceIcon = "ZigeeLogic/airswitch.png";
                                    var s = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (s == null) continue;

                                    foreach (var taskList in s)
                                    {
                                        var TaskType = taskList["TaskType"].ToString();
                                        switch (TaskType)
                                        {
                                            case "1":
                                                var taskValue = taskList["Data1"].ToString();
                                                switch (taskValue)
                                                {
                                                    case "0":
                                                        deviceState = Language.StringByID(MyInternationalizationString.close);
                                                        break;
                                                    case "1":
                                                        deviceState = Language.StringByID(MyInternationalizationString.open);
                                                        break;
                                                    case "2":
                                                        deviceState = Language.StringByID(MyInternationalizationString.onoff);
                                                        break;
                                                }
                                                break;
                                            default:
                                                break;
                                        }
                                    }



                                    break;

                                case DeviceType.Thermostat:
                                    deviceIcon = "ZigeeLogic/ac.png";
                                    var newThreadTaskList = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (newThreadTaskList == null) continue;

                                    var zPattern = "";
                                    var zTemperature = "";
                                    var zFanSpeed = "";
                                    var zIsClose = false;
                                    foreach (var taskList in newThreadTaskList)
                                    {
                                        if (newThreadTaskList.Count == 1)
                                        {
                                            zIsClose = false;
                                            break;
                                        }

                                        zIsClose = true;
                                        var TaskType = taskList["TaskType"].ToString();
                                        switch (TaskType)
                                        {
                                            case "5":
                                                switch (taskList["Data1"])
                                                {
                                                    case "3":
                                                        var zOptionValue = taskList["Data2"];
                                                        switch (zOptionValue)
                                                        {
                                                            case "3": //cool
                                                                zPattern = Language.StringByID(MyInternationalizationString.logiccool);
                                                                break;
                                                            case "4":   //heat
                                                                zPattern = Language.StringByID(MyInternationalizationString.logicheat);
                                                                break;
                                                            case "1":   //automatic
                                                                zPattern = Language.StringByID(MyInternationalizationString.logicauto);
                                                                break;
                                                            case "8":   //dry
                                                                zPattern = Language.StringByID(MyInternationalizationString.logicdry);
                                                                break;
                                                            case "7":   //fan only
                                                                zPattern = Language.StringByID(MyInternationalizationString.logicfanonly);
                                                                break;
                                                        }
                                                        break;
                                                    case "6":
                                                        var fanSeed = taskList["Data2"];
                                                        switch (fanSeed)
                                                        {
                                                            case "1"://low
                                                                zFanSpeed = Language.StringByID(MyInternationalizationString.logiclow);
                                                                break;
                                                            case "2"://medium
                                                                zFanSpeed = Language.StringByID(MyInternationalizationString.logicmedium);
                                                                break;
                                                            case "3"://high
                                                                zFanSpeed = Language.StringByID(MyInternationalizationString.logichigh);
                                                                break;
                                                        }
                                                        break;
                                                    case "4":
                                                    case "5":
                                                    case "7":
                                                        var zDesiredCoolingTemperature = int.Parse(taskList["Data2"]) / 100;
                                                        zTemperature = zDesiredCoolingTemperature.ToString();
                                                        break;
                                                    case "20":
                                                        zTemperature = "无";
                                                        break;
                                                }
                                                break;
                                        }
                                    }
                                    if (zIsClose)
                                    {
                                        // Same joining as in the type 0 thermostat branch: mode,
                                        // temperature with "℃", and fan speed, separated by ";".
                                        deviceState =zPattern + ";" + zTemperature + "℃;" + zFanSpeed;
                                    }
                                    else
                                    {
                                        deviceState = Language.StringByID(MyInternationalizationString.close);
                                    }
                                    break;

                                case DeviceType.DoorLock:
                                    deviceIcon = "ZigeeLogic/doorlock.png";
                                    if (actions["PassData"].ToString() == "055704010112")
                                    {
                                        deviceState = Language.StringByID(MyInternationalizationString.logicopen); 
                                    }
                                    else
                                    {
                                        deviceState = Language.StringByID(MyInternationalizationString.logicclose); 
                                    }
                                    break;
                                case DeviceType.ColorTemperatureLight:
                                    deviceIcon = "ZigeeLogic/nightLight.png";
                                    var ColorTemperatureLights = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (ColorTemperatureLights == null) continue;

                                    foreach (var ColorTemperatureLight in ColorTemperatureLights)
                                    {
                                        var TaskType = ColorTemperatureLight["TaskType"];
                                        if (TaskType == "1")
                                        {
                                            if (ColorTemperatureLight["Data1"] == "0")
                                            {
                                                deviceState = deviceState + Language.StringByID(MyInternationalizationString.close)+  ";";
                                            }
                                            else
                                            {
                                                deviceState = deviceState + Language.StringByID(MyInternationalizationString.open) +  ";";
                                            }
                                        }
                                    }
                                    foreach (var ColorTemperatureLight in ColorTemperatureLights)
                                    {
                                        var TaskType = ColorTemperatureLight["TaskType"];
                                        if (TaskType == "3")
                                        {
                                            var taskValue1 = int.Parse(ColorTemperatureLight["Data1"]);
                                            var taskValue = taskValue1*100/254;
                                            deviceState = deviceState + Language.StringByID(MyInternationalizationString.brightness) + taskValue + "%;";
                                        }
                                    }
                                    foreach (var ColorTemperatureLight in ColorTemperatureLights)
                                    {
                                        var TaskType = ColorTemperatureLight["TaskType"];
                                        if (TaskType == "7")
                                        {
                                            if (ColorTemperatureLight["Data1"] == "0")
                                            {
                                                deviceState = deviceState + Language.StringByID(MyInternationalizationString.buzzer)+ Language.StringByID(MyInternationalizationString.close) + ";";
                                            }
                                            else
                                            {
                                                deviceState = deviceState + Language.StringByID(MyInternationalizationString.buzzer)+ Language.StringByID(MyInternationalizationString.open) + ";";
                                            }
                                        }
                                    }

                                    foreach (var ColorTemperatureLight in ColorTemperatureLights)
                                    {
                                        var TaskType = ColorTemperatureLight["TaskType"];
                                        if (TaskType == "8")
                                        {
                                            var taskValue1 = int.Parse(ColorTemperatureLight["Data1"]);

                                            // Same conversion as in type 0: Data1 times 100, then
                                            // 1000000 divided by that with integer division, so
                                            // "2" shows as "5000K".
                                            var taskValue = 1000000/(taskValue1*100);
                                            deviceState = deviceState + Language.StringByID(MyInternationalizationString.colorTemperature) + taskValue + "K";
                                        }
                                    }
                                    deviceState = deviceState.TrimEnd(';');
                                    break;

                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }

                    // Scene actions get no edit button at all, in line with the edit button being
                    // hidden in the scene branch above.
                    if (LinkType1 != (int)eActionTaskType.Scene)
                    {
                        eqdeviceview.stateRow.AddRightView(eqdeviceview.edit);
                    }
                    eqdeviceview.stateRow.AddRightView(eqdeviceview.del);
                    // The name, icon and state gathered by the switch are applied only here. A row
                    // left by continue, or with an unknown LinkType, keeps blank values.
                    eqdeviceview.deviceNameBtn.Visible = true;
                    eqdeviceview.deviceNameBtn.Text = deviceName;
                    eqdeviceview.iconBtn.UnSelectedImagePath = deviceIcon;
                    eqdeviceview.selecetddevicestateBtn.Text = deviceState;
                    // Only LinkType 0 and 8 get an edit handler. Other non-scene types show an
                    // edit button that has no handler attached here.
                    switch (LinkType1)
                    {
                        case 0:
                        case 8:
                            // Only device actions get an edit handler. Each press looks the device
                            // up again by address and endpoint, then opens its state editor over a
                            // fresh backdrop added to this page. The action's index in CurrentLogic
                            // is passed along so the editor writes back to the same entry.
                            eqdeviceview.edit.MouseUpEventHandler += (sender, e) =>
                            {
                                var devices = Method.GetCommonDevice(actions["DeviceAddr"].ToString(), actions["Epoint"].ToString());
                                var bj = new FrameLayout
                                {
                                    BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor
                                };
                                this.AddChidren(bj);
                                CurrentDeviceState.CurrentDeviceView(bj, devices, true, IfString.Action_LockAction, CurrentLogic.Actions.IndexOf(actions));
                            };
                            break;
                    }
                    // Like condition deletion: after the user confirms, the dictionary is removed
                    // from CurrentLogic.Actions by reference and only this row's frame is removed.
                    // The other rows' edit handlers find their index again when pressed.
                    eqdeviceview.del.MouseUpEventHandler += (sender, e) =>
                    {
                        var s = new ShowMsgControl(ShowMsgType.Confirm, Language.StringByID(MyInternationalizationString.doyouwanttodelete), Language.StringByID(MyInternationalizationString.confrim), null);
                        s.Show();
                        s.ConfirmClickEvent += () =>
                        {
                            CurrentLogic.Actions.Remove(actions);
                            eqdeviceview.selecetdFrameLayout.RemoveFromParent();
                        };
                    };
                }


            }


            #endregion

            #region 联动编辑

            // Called once, after every name, condition and action row has been added to the scroll
            // area.
            Method.Push(scrollViewLayout);

            // The name is read from the box at the moment save is pressed and passed to SaveLogic
            // separately from CurrentLogic. It is not copied into CurrentLogic.LogicName here.
            saveview.clickviewBtn.MouseUpEventHandler += (sender, e) =>
             {
                 var logicname = logicTextBox.Text.Trim();
                 Method.SaveLogic(IfString._LockLogic, logicname, IfString.Tag, CurrentLogic);
             };



            #endregion

        }

        /// <summary>
        ///添加条件
        /// </summary>
        public void AddCondition(int value)
        {
            // Copies the typed name into CurrentLogic before the condition page opens, so the name
            // is kept in CurrentLogic when control returns to a page built from it.
            CurrentLogic.LogicName = logicTextBox.Text.Trim();
            // Inside this method, new AddCondition() refers to the page type of that name, not to
            // this method, because C# looks up a name after new only among types.
            var ad = new AddCondition();
            // -1 comes from the add buttons; any other value is an index into
            // CurrentLogic.Conditions taken from an edit button. The index is set before Show is
            // called, so it is already in place when Show runs.
            ad.conditionsIndex = value;
            HomePage.Instance.AddChidren(ad);
            // The new page is added to the home page and PageIndex is raised by one before the
            // page's Show is called.
            HomePage.Instance.PageIndex++;
            ad.Show();

        }
    }
}
