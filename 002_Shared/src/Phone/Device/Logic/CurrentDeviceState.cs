/*
 * Builds and handles the page where a user picks what state of one ZigBee device a logic rule
 * should watch (a condition) or set (an action). CurrentDeviceView lays out option rows that
 * depend on the device type, binds click handlers that fill a condition dictionary or an action
 * dictionary, and on the finish button passes the result to LogicIfon and opens the page named by
 * the route part of str. ModeState and SpeedState turn the thermostat picker labels into task
 * codes. AirSonser, AirProperty and AddDic form a separate chain for air quality sensors: they
 * replace the page content with their own selection views and record the condition without using
 * the finish button.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using static Shared.Common.Logic;
using Shared.Phone.UserView;
using ZigBee.Device;
using Shared.Phone.UserCenter;
using MyInternationalizationString = Shared.R.MyInternationalizationString;

namespace Shared.Phone.Device.Logic {
    /// <summary>
    /// Holds only static methods. Each call keeps its state in local variables that the click
    /// handlers capture, so two open pages never share selection data.
    /// </summary>
    public class CurrentDeviceState {

        /// <summary>
        /// flMain is the overlay that hosts the page and is removed on close. edit is true when an
        /// existing entry is being changed. str must hold at least one '_' ("condition_logic" gives
        /// "condition" as kind and "logic" as route), because _if[1] is read for routing. In edit
        /// mode, intValue indexes CurrentLogic.Conditions or CurrentLogic.Actions, depending on
        /// that kind.
        /// </summary>
        public static void CurrentDeviceView(FrameLayout flMain, CommonDevice common, bool edit ,string str,int intValue) {
            //跳转到相应设备页面
            HomePage.Instance.ScrollEnabled = false;
            // The completeView supplies the title, cancel and finish buttons. Its Show(n) is
            // called again with a per-device argument to get the container that each case fills
            // with rows.
            CompleteView completeView = new CompleteView();
            flMain.AddChidren(completeView.Show(1));
            completeView.Btntitle.Text =LocalDevice.Current.GetDeviceEpointName(common);

            // Tapping the overlay outside the content closes the page without saving. HomePage
            // scrolling is turned back on here only in edit mode.
            flMain.MouseUpEventHandler += (sender, e) => {
                if (edit) {
                    HomePage.Instance.ScrollEnabled = true;
                }
                flMain.RemoveFromParent();
            };

            // Cancel behaves like tapping outside: nothing is recorded and the overlay is removed.
            completeView.Btncancel.MouseUpEventHandler += (sender, e) => {
                if (edit) {
                    HomePage.Instance.ScrollEnabled = true;
                }
                flMain.RemoveFromParent();
            };

            // Three reusable rows, stacked at fixed offsets of 160, 320 and 480 scaled pixels.
            // Each device case decides which of them it adds, relabels them and may move them
            // below a slider or picker.
            mFunView openView = new mFunView();
            openView.frameLayout.Y = Application.GetRealHeight(160);
            openView.titleBtn.TextID = MyInternationalizationString.open;
            mFunView closeView = new mFunView();
            closeView.frameLayout.Y = Application.GetRealHeight(320);
            closeView.titleBtn.TextID = MyInternationalizationString.close;
            mFunView takebackView = new mFunView();
            takebackView.frameLayout.Y = Application.GetRealHeight(480);
            takebackView.titleBtn.TextID = MyInternationalizationString.onoff;
            // The last row a case shows gets the background colour on its divider line, which
            // hides it. Cases that reorder the rows repaint the divider of their own final row.
            takebackView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;

            // A divider strip and a slider that cover each other. Both are only added for the
            // dimmable light and the window covering, where they sit right under the open row.
            RowLayout rowLayout = new RowLayout {
                Width = Application.GetRealWidth(915),
                Height = Application.GetRealHeight(160),
                X = Application.GetRealWidth(80),
                LineColor = ZigbeeColor.Current.LogicRowLayoutLineColor
            };

            // The slider starts out not clickable. It becomes clickable only when the open option
            // is chosen, or when a stored brightness or position is restored.
            DiyImageSeekBar horizontalSeekBarVol = new DiyImageSeekBar() {
                X = Application.GetRealWidth(80),
                Width = Application.GetRealWidth(915),
                Height = Application.GetRealHeight(160),
                IsProgressTextShow = true,
                IsClickable = false,
                ProgressBarColor = ZigbeeColor.Current.LogicProgressColorSelected,
                ThumbImagePath = "ZigeeLogic/progressbtn2.png",
                ThumbImageHeight = Application.GetRealHeight(56),
                ProgressTextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                ProgressTextSize = 12,
                SeekBarViewHeight = Application.GetRealHeight(6),
                SeekBarPadding = 30,
            };

            // A template for a condition on this endpoint: Type "1" and IsValid "1", plus its
            // address and endpoint. Device cases add cluster, attribute and range keys, and click
            // handlers add the selected value. It is sent to LogicIfon only when the kind is
            // "condition".
            Dictionary<string, string> deviceConditionsInfo = new Dictionary<string, string>();
            deviceConditionsInfo.dictionary("Type", "1");
            deviceConditionsInfo.dictionary("IsValid", "1");
            deviceConditionsInfo.dictionary("MacAddr", common.DeviceAddr);
            deviceConditionsInfo.dictionary("Epoint", common.DeviceEpoint.ToString());
            // Stays null unless edit mode finds a stored condition for this very device and
            // endpoint. Later code reads it to preselect the stored choice.
            Dictionary<string, string> deviceConditionsInfo1 = null;

            // The action template for this endpoint. TaskList holds a reference to taskListInfo
            // itself, not a copy, so task dictionaries that the device cases add, and any later
            // Clear, show up in actionsInfo.
            Dictionary<string, object> actionsInfo = new Dictionary<string, object>();
            List<Dictionary<string, string>> taskListInfo = new List<Dictionary<string, string>>();
            actionsInfo.Add("LinkType", 0);
            actionsInfo.Add("DeviceAddr", common.DeviceAddr);
            actionsInfo.Add("Epoint", common.DeviceEpoint);
            actionsInfo.Add("Time", 0);
            actionsInfo.Add("TaskList", taskListInfo);
            // Stays null unless edit mode finds a stored action with LinkType 0 for this device.
            // When set, it is the stored task list used to restore the selection.
            List<Dictionary<string, string>> taskListInfo1 = null;
            string[] _if = str.Split('_');
            int num = 0;
            // A stored entry is reused only if its type and device address and endpoint all match.
            // For any other entry the page opens with nothing preselected, although the edit flag
            // still controls the close and finish behaviour.
            if (edit) {
                if (_if[0] == "condition") {
                    Dictionary<string, string> item = CurrentLogic.Conditions[intValue];
                    if (item["Type"] == "1" && common.DeviceAddr == item["MacAddr"] &&
                        common.DeviceEpoint.ToString() == item["Epoint"]) {
                        deviceConditionsInfo1 = item;
                    }
                }
                else {
                    // Values in a stored action are objects, so each one is compared through
                    // ToString. The Epoint stored as a number still matches the endpoint's string
                    // form.
                    Dictionary<string, object> item = CurrentLogic.Actions[intValue];
                    if (item["LinkType"].ToString() == "0" && item["DeviceAddr"].ToString() == common.DeviceAddr &&
                        item["Epoint"].ToString() == common.DeviceEpoint.ToString()) {
                        taskListInfo1 =
                            item["TaskList"] as List<Dictionary<string, string>>;
                    }
                }
            }

            // Empty means nothing was chosen. Click handlers set it to a non-empty marker, and the
            // finish button records the entry only when it is non-empty. Handlers that open
            // another page set it back to empty.
            string SelectedDeviceStatus = "";
            switch (common.Type) {
                case DeviceType.OnOffOutput:
                    // Condition form for an on/off output: cluster "6", attribute "0", Range "1".
                    // The open row writes AttriButeData1 "1" and the close row writes "0".
                    if (_if[0] == "condition") {
                        num = 2;
                        deviceConditionsInfo.dictionary("Cluster_ID", "6");
                        deviceConditionsInfo.dictionary("AttriButeId", "0");
                        deviceConditionsInfo.dictionary("Range", "1");
                        deviceConditionsInfo.dictionary("AttriButeData2", "0");

                        // In condition mode only open and close are shown, so the close row's
                        // divider is hidden as the last line.
                        completeView.Show(num).AddChidren(openView.Show());
                        completeView.Show(num).AddChidren(closeView.Show());
                        closeView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;

                        openView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                            openView.selectedIconBtn.Visible = true;
                            closeView.selectedIconBtn.Visible = false;
                            openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                            closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                            SelectedDeviceStatus = "OnOffOutput";
                            deviceConditionsInfo.dictionary("AttriButeData1", "1");
                        };

                        closeView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                            openView.selectedIconBtn.Visible = false;
                            closeView.selectedIconBtn.Visible = true;
                            openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                            closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                            SelectedDeviceStatus = "OnOffOutput";
                            deviceConditionsInfo.dictionary("AttriButeData1", "0");
                        };

                        // Restores a stored on/off condition. An AttriButeData1 of "1" highlights
                        // open; any other value highlights close.
                        if (edit && deviceConditionsInfo1 != null && deviceConditionsInfo1["AttriButeId"] == "0") {
                            if (deviceConditionsInfo1["AttriButeData1"] == "1") {
                                openView.selectedIconBtn.Visible = true;
                                closeView.selectedIconBtn.Visible = false;
                                openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                                closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                            }
                            else {
                                openView.selectedIconBtn.Visible = false;
                                closeView.selectedIconBtn.Visible = true;
                                openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                                closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                            }
                        }
                    }
                    else {
                        // Action form for an on/off output: a single task with TaskType "1". Data1
                        // is "1" for open, "0" for close and "2" for the third (onoff) row, and
                        // defaults to "0" if no row is clicked.
                        num = 3;
                        Dictionary<string, string> switchdictionary = new Dictionary<string, string>();
                        switchdictionary.dictionary("TaskType", "1");
                        switchdictionary.dictionary("Data1", "0");
                        switchdictionary.dictionary("Data2", "0");
                        // The task dictionary is already in the action's TaskList, so the click
                        // handlers only need to change its Data1.
                        taskListInfo.Add(switchdictionary);

                        completeView.Show(num).AddChidren(openView.Show());
                        completeView.Show(num).AddChidren(closeView.Show());
                        completeView.Show(num).AddChidren(takebackView.Show());
                        takebackView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                        openView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                            SelectedDeviceStatus = "yes";
                            openView.selectedIconBtn.Visible = true;
                            closeView.selectedIconBtn.Visible = false;
                            takebackView.selectedIconBtn.Visible = false;
                            switchdictionary.dictionary("Data1", "1");
                        };
                        closeView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                            SelectedDeviceStatus = "yes";
                            openView.selectedIconBtn.Visible = false;
                            closeView.selectedIconBtn.Visible = true;
                            takebackView.selectedIconBtn.Visible = false;
                            switchdictionary.dictionary("Data1", "0");
                        };
                        takebackView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                            SelectedDeviceStatus = "yes";
                            openView.selectedIconBtn.Visible = false;
                            closeView.selectedIconBtn.Visible = false;
                            takebackView.selectedIconBtn.Visible = true;
                            switchdictionary.dictionary("Data1", "2");
                        };
                        // Restores only TaskType "1" entries. It copies their Data1 into the new
                        // task and marks the matching row. An unknown Data1 leaves all three rows
                        // unmarked.
                        if (edit && taskListInfo1 != null) {
                            foreach (var item in taskListInfo1) {
                                if (item["TaskType"] == "1") {
                                    string data1 = item["Data1"];
                                    switchdictionary.dictionary("Data1", data1);
                                    openView.selectedIconBtn.Visible = false;
                                    closeView.selectedIconBtn.Visible = false;
                                    takebackView.selectedIconBtn.Visible = false;
                                    switch (data1) {
                                        case "1":
                                            openView.selectedIconBtn.Visible = true;
                                            break;
                                        case "0":
                                            closeView.selectedIconBtn.Visible = true;
                                            break;
                                        case "2":
                                            takebackView.selectedIconBtn.Visible = true;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Only IAS zone devices with DeviceID 1026 get rows. For any other DeviceID, no
                // rows are added and nothing can be selected.
                case DeviceType.IASZone:
                    var iASZonedevice = common as IASZone;
                    // Shared condition form for the zone: cluster "1280", attribute "1281",
                    // AttriButeData2 "0". The open row sets Range "5" and the close row sets Range
                    // "8", both with AttriButeData1 "3".
                    if (iASZonedevice.DeviceID == 1026) {
                        deviceConditionsInfo.dictionary("Cluster_ID", "1280");
                        deviceConditionsInfo.dictionary("AttriButeId", "1281");
                        deviceConditionsInfo.dictionary("AttriButeData2", "0");

                        // The lambdas below capture this variable, not its current value. When
                        // restoring, the stored IgnoreTime is assigned further down, and
                        // IgnoreTime.Show still receives it on a later click.
                        int timeValue = 0;

                        openView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                            SelectedDeviceStatus = "IASZone";
                            openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                            closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                            openView.selectedIconBtn.Visible = true;
                            closeView.selectedIconBtn.Visible = false;
                            // For IasDeviceType 13 the close row's icon is a "next" arrow, not a
                            // check mark, so it is kept visible even when open is chosen.
                            if (iASZonedevice.IasDeviceType == 13) {
                                closeView.selectedIconBtn.Visible = true;
                            }
                            deviceConditionsInfo.dictionary("Range", "5");
                            deviceConditionsInfo.dictionary("AttriButeData1", "3");
                        };

                        closeView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                            SelectedDeviceStatus = "IASZone";
                            openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                            closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                            openView.selectedIconBtn.Visible = false;
                            closeView.selectedIconBtn.Visible = true;
                            deviceConditionsInfo.dictionary("Range", "8");
                            deviceConditionsInfo.dictionary("AttriButeData1", "3");

                            // For these two zone types the close row leads to a timing page. It
                            // clears SelectedDeviceStatus so the finish button of this page does
                            // not record the Range "8" condition, then opens IgnoreTime with the
                            // row title, edit flag, current timeValue and route.
                            if (iASZonedevice.IasDeviceType == 13 || iASZonedevice.IasDeviceType == 541) {
                                SelectedDeviceStatus = "";
                                closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                                var ignoreTime = new IgnoreTime();
                                HomePage.Instance.AddChidren(ignoreTime);
                                HomePage.Instance.PageIndex++;
                                ignoreTime.Show(common, closeView.titleBtn.Text, edit, timeValue, _if[1]);
                            }

                        };
                        // The zone type chooses the row labels and how many rows appear. Types 40,
                        // 43, 44, 277 and any unlisted type show a single open row with its
                        // divider hidden.
                        switch (iASZonedevice.IasDeviceType) {
                            case 13:
                                //控制多合一传感器
                                if (common.ModelIdentifier == "MSPIRB-ZB.10") {
                                    int num1 = 3;
                                    if (edit) {
                                        num1 = 2;
                                    }
                                    var content = completeView.Show(num1);
                                    openView.titleBtn.TextID = MyInternationalizationString.someone;
                                    closeView.titleBtn.TextID = MyInternationalizationString.unattendedtime1;
                                    closeView.selectedIconBtn.UnSelectedImagePath = "ZigeeLogic/next.png";
                                    closeView.selectedIconBtn.Visible = true;
                                    content.AddChidren(openView.Show());
                                    content.AddChidren(closeView.Show());
                                    takebackView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                                    takebackView.selectedIconBtn.Visible = true;
                                    takebackView.titleBtn.TextID = MyInternationalizationString.ambientLight;
                                    takebackView.selectedIconBtn.UnSelectedImagePath = "ZigeeLogic/next.png";
                                    // A stored condition whose Cluster_ID is "1024" belongs to the
                                    // ambient light row. Editing it removes this overlay and goes
                                    // straight to the Illumination page with the stored
                                    // AttriButeData1 as its value. The rows built below are then
                                    // no longer on screen.
                                    if (edit) {
                                        if (deviceConditionsInfo1["Cluster_ID"] == "1024") {
                                            flMain.RemoveFromParent();
                                            var illumination = new Illumination();
                                            HomePage.Instance.AddChidren(illumination);
                                            HomePage.Instance.PageIndex++;
                                            illumination.Show(common, takebackView.titleBtn.Text,
                                                int.Parse(deviceConditionsInfo1["AttriButeData1"]), true);
                                        }
                                        else {
                                            closeView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                                        }
                                    }
                                    else {
                                        content.AddChidren(takebackView.Show());
                                    }

                                    // The ambient light row always starts a new illumination
                                    // condition with value 0 on its own page. This page records
                                    // nothing for it.
                                    takebackView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                                        SelectedDeviceStatus = "";
                                        openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                                        openView.selectedIconBtn.Visible = false;
                                        var illumination = new Illumination();
                                        HomePage.Instance.AddChidren(illumination);
                                        HomePage.Instance.PageIndex++;
                                        illumination.Show(common, takebackView.titleBtn.Text, 0, false);
                                    };
                                }
                                else {
                                    openView.titleBtn.TextID = MyInternationalizationString.someone;
                                    closeView.titleBtn.TextID = MyInternationalizationString.unattendedtime1;
                                    closeView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                                    closeView.selectedIconBtn.UnSelectedImagePath = "ZigeeLogic/next.png";
                                    closeView.selectedIconBtn.Visible = true;
                                    completeView.Show(2).AddChidren(openView.Show());
                                    completeView.Show(2).AddChidren(closeView.Show());
                                }
                                break;
                            // Types 21 and 22 show open and close plus a timeout row. The timeout
                            // row opens IgnoreTime the same way the close row does for types 13
                            // and 541.
                            case 21:
                            case 22:
                                var content1 = completeView.Show(3);
                                openView.titleBtn.TextID = MyInternationalizationString.logicopen;
                                closeView.titleBtn.TextID = MyInternationalizationString.logicclose;
                                content1.AddChidren(openView.Show());
                                content1.AddChidren(closeView.Show());
                                takebackView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                                takebackView.selectedIconBtn.Visible = true;
                                takebackView.titleBtn.TextID = MyInternationalizationString.closetimeout;
                                takebackView.selectedIconBtn.UnSelectedImagePath = "ZigeeLogic/next.png";
                                content1.AddChidren(takebackView.Show());
                                takebackView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                                    SelectedDeviceStatus = "";
                                    openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                                    closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                                    openView.selectedIconBtn.Visible = false;
                                    closeView.selectedIconBtn.Visible = false;
                                    var ignoreTime = new IgnoreTime();
                                    HomePage.Instance.AddChidren(ignoreTime);
                                    HomePage.Instance.PageIndex++;
                                    ignoreTime.Show(common, takebackView.titleBtn.Text, edit, timeValue, _if[1]);
                                };
                                break;
                            case 40:
                                openView.titleBtn.TextID = MyInternationalizationString.smokescreen;
                                openView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                                completeView.Show(1).AddChidren(openView.Show());
                                break;
                            case 42:
                                openView.titleBtn.TextID = MyInternationalizationString.waterleakage;
                                closeView.titleBtn.TextID = MyInternationalizationString.noleakage;
                                closeView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                                completeView.Show(2).AddChidren(openView.Show());
                                completeView.Show(2).AddChidren(closeView.Show());
                                break;

                            case 43:
                                openView.titleBtn.TextID = MyInternationalizationString.gas;
                                openView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                                completeView.Show(1).AddChidren(openView.Show());
                                break;

                            case 44:
                                openView.titleBtn.TextID = MyInternationalizationString.emergencybutton;
                                openView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                                completeView.Show(1).AddChidren(openView.Show());
                                break;

                            case 277:
                                openView.titleBtn.TextID = MyInternationalizationString.callthepolice;
                                openView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                                completeView.Show(1).AddChidren(openView.Show());
                                break;

                            default:
                                openView.titleBtn.TextID = MyInternationalizationString.callthepolice;
                                openView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                                completeView.Show(1).AddChidren(openView.Show());
                                break;
                        }
                        // Only a stored zone condition (attribute "1281") is restored. A non-zero
                        // IgnoreTime only preloads timeValue for the timing page. Otherwise Range
                        // "5" marks open and any other Range marks close.
                        if (edit && deviceConditionsInfo1 != null && deviceConditionsInfo1["AttriButeId"] == "1281") {
                            if (deviceConditionsInfo1.ContainsKey("IgnoreTime") &&
                                deviceConditionsInfo1["IgnoreTime"] != "0") {
                                timeValue = int.Parse(deviceConditionsInfo1["IgnoreTime"]);
                            }
                            else {
                                if (deviceConditionsInfo1["Range"] == "5") {
                                    openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                                    closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                                    openView.selectedIconBtn.Visible = true;
                                    closeView.selectedIconBtn.Visible = false;
                                }
                                else {
                                    openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                                    closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                                    openView.selectedIconBtn.Visible = false;
                                    closeView.selectedIconBtn.Visible = true;
                                }
                            }
                        }
                    }
                    break;
                // Condition for a switch key press: cluster "1282", attribute "1283", with Range
                // and both data fields "0". It is complete from the start, so one tap on the only
                // row is enough to make it recordable.
                case DeviceType.OnOffSwitch:
                    num = 1;
                    deviceConditionsInfo.dictionary("Cluster_ID", "1282");
                    deviceConditionsInfo.dictionary("AttriButeId", "1283");
                    deviceConditionsInfo.dictionary("Range", "0");
                    deviceConditionsInfo.dictionary("AttriButeData1", "0");
                    deviceConditionsInfo.dictionary("AttriButeData2", "0");

                    // The single row shows the endpoint name in place of a fixed label.
                    completeView.Show(num).AddChidren(openView.Show());
                    openView.titleBtn.Text = LocalDevice.Current.GetDeviceEpointName(common);
                    openView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;


                    openView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                        SelectedDeviceStatus = "OnOffSwitch";
                        openView.selectedIconBtn.Visible = true;
                        openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                    };

                    // In edit mode, any matching stored condition marks the row selected. No
                    // stored field is checked beyond the device match.
                    if (edit && deviceConditionsInfo1 != null) {
                        openView.selectedIconBtn.Visible = true;
                        openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                    }

                    break;
                // Door locks are handled entirely on MemberList. The overlay is removed at once
                // and nothing on this page is used for them.
                case DeviceType.DoorLock:
                    //门锁

                    flMain.RemoveFromParent();
                    var memberList1 = new MemberList();
                    HomePage.Instance.AddChidren(memberList1);
                    HomePage.Instance.PageIndex++;
                    // Sets a static flag on MemberList before Show, so the member page opens in
                    // its non-edit mode whatever the edit flag here is.
                    MemberList.edit = false;
                    memberList1.Show(common);

                    break;

                case DeviceType.TemperatureSensor:
                    //空气指示器
                    var enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice> { common });
                    if (enumInfo.ConcreteType == DeviceConcreteType.AirQualitySensor) {
                        // Air quality sensors hand over the overlay to AirSonser. It clears the
                        // overlay and records conditions itself through AddDic, so this page's
                        // finish button is not used for them.
                        AirSonser(flMain,SelectedDeviceStatus,edit,common,deviceConditionsInfo1);
                    }
                    else {
                        string strValue = "";
                        string relation = "";
                        string strText = "";
                        // When editing, the stored relation (Range) and threshold (AttriButeData1)
                        // are passed to the editor so it can show them.
                        if (edit && deviceConditionsInfo1 != null) {
                            strValue = deviceConditionsInfo1["AttriButeData1"];
                            relation = deviceConditionsInfo1["Range"];
                        }
                        var sensorDevice = (TemperatureSensor) common;
                        // SensorDiv 1 is treated as temperature, with a "℃" unit and cluster
                        // "1026". Any other value is treated as humidity, with a "%" unit and
                        // cluster "1029".
                        if (sensorDevice.SensorDiv == 1) {
                            strText = "℃";
                            deviceConditionsInfo.dictionary("Cluster_ID", "1026");
                        }
                        else {
                            strText = "%";
                            deviceConditionsInfo.dictionary("Cluster_ID", "1029");
                        }

                        deviceConditionsInfo.dictionary("AttriButeId", "0");
                        deviceConditionsInfo.dictionary("AttriButeData2", "0");

                        var temShow = completeView.Show(4);
                        PublicInterface temNew = new PublicInterface();
                        // The editor calls back with the chosen relation and value as strings.
                        // Both are stored unchanged in Range and AttriButeData1, and the status
                        // marker makes the condition recordable.
                        temNew.TemperatureShow(completeView.fraView, strText, relation, strValue, (relationValueStr, tempValueStr) => {
                            SelectedDeviceStatus = "TemperatureSensor";
                            deviceConditionsInfo.dictionary("AttriButeData1", tempValueStr);
                            deviceConditionsInfo.dictionary("Range", relationValueStr);

                        });
                    }

                    break;
                // A dimmable light action uses one task. TaskType "3" with Data1 as a 0..254 level
                // comes from the open row or the slider. TaskType "1" with Data1 "0" or "2" comes
                // from the close and third rows. Until a row is clicked, the task holds only Data2
                // "0".
                case DeviceType.DimmableLight:
                    num = 4;
                    Dictionary<string, string> dimmablelightdictionary = new Dictionary<string, string>();
                    dimmablelightdictionary.dictionary("Data2", "0");
                    taskListInfo.Add(dimmablelightdictionary);

                    // Layout order: open row, slider over the divider strip, close row, then the
                    // third row. Each is positioned from the bottom of the one above.
                    completeView.Show(num).AddChidren(openView.Show());
                    openView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                    rowLayout.Y = openView.frameLayout.Bottom;
                    horizontalSeekBarVol.Y = openView.frameLayout.Bottom;
                    completeView.Show(num).AddChidren(rowLayout);
                    completeView.Show(num).AddChidren(horizontalSeekBarVol);
                    closeView.frameLayout.Y = rowLayout.Bottom;
                    completeView.Show(num).AddChidren(closeView.Show());
                    takebackView.frameLayout.Y = closeView.frameLayout.Bottom;
                    completeView.Show(num).AddChidren(takebackView.Show());
                    takebackView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;

                    // Keeps the last slider percentage, so choosing open again after close puts
                    // back the earlier brightness, 100 at first.
                    int Progressvalue = 100;
                    horizontalSeekBarVol.OnProgressChangedEvent += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        Progressvalue = horizontalSeekBarVol.Progress;
                        dimmablelightdictionary.dictionary("TaskType", "3");
                        // Turns the 0..100 slider percentage into a 0..254 level with integer
                        // division, for example 50 gives 254*50/100 = 127.
                        int value = 254 * horizontalSeekBarVol.Progress / 100;
                        dimmablelightdictionary.dictionary("Data1", value.ToString());
                    };

                    horizontalSeekBarVol.OnStopTrackingTouchEvent += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        Progressvalue = horizontalSeekBarVol.Progress;
                        dimmablelightdictionary.dictionary("TaskType", "3");
                        int value = 254 * horizontalSeekBarVol.Progress / 100;
                        dimmablelightdictionary.dictionary("Data1", value.ToString());
                    };

                    // Choosing open enables the slider and writes the remembered level at once, so
                    // a plain tap on open already gives a full TaskType "3" task.
                    openView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        horizontalSeekBarVol.IsClickable = true;
                        horizontalSeekBarVol.ProgressBarColor = ZigbeeColor.Current.LogicProgressColorSelected;
                        openView.selectedIconBtn.Visible = true;
                        closeView.selectedIconBtn.Visible = false;
                        takebackView.selectedIconBtn.Visible = false;
                        horizontalSeekBarVol.Progress = Progressvalue;
                        dimmablelightdictionary.dictionary("TaskType", "3");
                        int value = 254 * horizontalSeekBarVol.Progress / 100;
                        dimmablelightdictionary.dictionary("Data1", value.ToString());
                    };

                    closeView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        horizontalSeekBarVol.IsClickable = false;
                        horizontalSeekBarVol.ProgressBarColor = ZigbeeColor.Current.LogicProgressColor;
                        openView.selectedIconBtn.Visible = false;
                        closeView.selectedIconBtn.Visible = true;
                        takebackView.selectedIconBtn.Visible = false;
                        dimmablelightdictionary.dictionary("TaskType", "1");
                        dimmablelightdictionary.dictionary("Data1", "0");
                    };

                    takebackView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        horizontalSeekBarVol.IsClickable = false;
                        horizontalSeekBarVol.ProgressBarColor = ZigbeeColor.Current.LogicProgressColor;
                        openView.selectedIconBtn.Visible = false;
                        closeView.selectedIconBtn.Visible = false;
                        takebackView.selectedIconBtn.Visible = true;
                        dimmablelightdictionary.dictionary("TaskType", "1");
                        dimmablelightdictionary.dictionary("Data1", "2");
                    };

                    // Only the first stored task is read, because of the break at the end of the
                    // loop. It is copied into the new task and the rows and slider are reset
                    // before the matching one is marked.
                    if (edit && taskListInfo1 != null) {
                        foreach (Dictionary<string, string> item in taskListInfo1) {
                            string TaskType = item["TaskType"];
                            string Data1 = item["Data1"];
                            dimmablelightdictionary.dictionary("TaskType", TaskType);
                            dimmablelightdictionary.dictionary("Data1", Data1);
                                openView.selectedIconBtn.Visible = false;
                                closeView.selectedIconBtn.Visible = false;
                                takebackView.selectedIconBtn.Visible = false;
                            horizontalSeekBarVol.IsClickable = false;
                            horizontalSeekBarVol.ProgressBarColor = ZigbeeColor.Current.LogicProgressColor;
                            if (TaskType == "1") {
                                if (Data1 == "0") {
                                    closeView.selectedIconBtn.Visible = true;
                                }
                                else if (Data1 == "2") {
                                    takebackView.selectedIconBtn.Visible = true;
                                }
                            }
                            else if (TaskType == "3") {
                                openView.selectedIconBtn.Visible = true;
                                horizontalSeekBarVol.IsClickable = true;
                                horizontalSeekBarVol.ProgressBarColor = ZigbeeColor.Current.LogicProgressColorSelected;
                                // Turns the level back into a percentage with integer division:
                                // 127 gives 12700/254 = 50. The round trip can drop a point, for
                                // example 33 → 83 → 32.
                                horizontalSeekBarVol.Progress = int.Parse(Data1) * 100/ 254 ;
                                Progressvalue = horizontalSeekBarVol.Progress;
                            }
                            break;
                        }
                    }
                    break;
                // A window covering action uses one task with TaskType "6". Data1 "5" with Data2
                // as a 0..100 position comes from the open row or slider. Data1 "1" with Data2 "0"
                // comes from the close row. The third row is not shown here.
                case DeviceType.WindowCoveringDevice:
                    num = 3;
                    Dictionary<string, string> windowCoveringdictionary = new Dictionary<string, string>();
                    windowCoveringdictionary.dictionary("TaskType", "6");
                    taskListInfo.Add(windowCoveringdictionary);

                    completeView.Show(num).AddChidren(openView.Show());
                    openView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                    rowLayout.Y = openView.frameLayout.Bottom;
                    horizontalSeekBarVol.Y = openView.frameLayout.Bottom;
                    completeView.Show(num).AddChidren(rowLayout);
                    completeView.Show(num).AddChidren(horizontalSeekBarVol);
                    closeView.frameLayout.Y = rowLayout.Bottom;
                    completeView.Show(num).AddChidren(closeView.Show());
                    closeView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                    // Keeps the last position, so re-selecting open restores it. It starts at 100.
                    int Progressvalue1 = 100;
                    horizontalSeekBarVol.OnProgressChangedEvent += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        Progressvalue1 = horizontalSeekBarVol.Progress;
                        windowCoveringdictionary.dictionary("Data1", "5");
                        windowCoveringdictionary.dictionary("Data2", horizontalSeekBarVol.Progress.ToString());
                    };

                    horizontalSeekBarVol.OnStopTrackingTouchEvent += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        Progressvalue1 = horizontalSeekBarVol.Progress;
                        windowCoveringdictionary.dictionary("Data1", "5");
                        windowCoveringdictionary.dictionary("Data2", horizontalSeekBarVol.Progress.ToString());
                    };

                    openView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        horizontalSeekBarVol.IsClickable = true;
                        horizontalSeekBarVol.ProgressBarColor = ZigbeeColor.Current.LogicProgressColorSelected;
                        openView.selectedIconBtn.Visible = true;
                        closeView.selectedIconBtn.Visible = false;
                        horizontalSeekBarVol.Progress = Progressvalue1;
                        windowCoveringdictionary.dictionary("Data1", "5");
                        windowCoveringdictionary.dictionary("Data2", horizontalSeekBarVol.Progress.ToString());
                    };

                    closeView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        horizontalSeekBarVol.IsClickable = false;
                        horizontalSeekBarVol.ProgressBarColor = ZigbeeColor.Current.LogicProgressColor;
                        openView.selectedIconBtn.Visible = false;
                        closeView.selectedIconBtn.Visible = true;

                        windowCoveringdictionary.dictionary("Data2", "0");
                        windowCoveringdictionary.dictionary("Data1", "1");
                    };

                    // Restores a stored TaskType "6" task. Data1 "5" brings back the position from
                    // Data2 into both the task and the slider. Data1 "1" marks close and locks the
                    // slider.
                    if (edit && taskListInfo1 != null) {
                        foreach (Dictionary<string, string> item in taskListInfo1) {
                            string TaskType = item["TaskType"];

                            if (TaskType == "6") {
                                string Data1 = item["Data1"];
                                if (Data1 == "5") {//位置
                                    windowCoveringdictionary.dictionary("Data1", "5");
                                    windowCoveringdictionary.dictionary("Data2", item["Data2"]);
                                    horizontalSeekBarVol.IsClickable = true;
                                    horizontalSeekBarVol.ProgressBarColor =
                                        ZigbeeColor.Current.LogicProgressColorSelected;
                                    openView.selectedIconBtn.Visible = true;
                                    closeView.selectedIconBtn.Visible = false;
                                    horizontalSeekBarVol.Progress = int.Parse(item["Data2"]);
                                    Progressvalue1 = horizontalSeekBarVol.Progress;
                                }
                                else if (Data1 == "1") {
                                    windowCoveringdictionary.dictionary("Data1", "1");
                                    openView.selectedIconBtn.Visible = false;
                                    closeView.selectedIconBtn.Visible = true;
                                    horizontalSeekBarVol.IsClickable = false;
                                    horizontalSeekBarVol.ProgressBarColor = ZigbeeColor.Current.LogicProgressColor;
                                }
                            }
                        }
                    }
                    break;
                // The air switch uses the same three-row on/off task as the on/off output action:
                // TaskType "1" with Data1 "1", "0" or "2".
                case DeviceType.AirSwitch:
                    num = 3;
                    Dictionary<string, string> airdictionary = new Dictionary<string, string>();
                    airdictionary.dictionary("TaskType", "1");
                    airdictionary.dictionary("Data1", "0");
                    airdictionary.dictionary("Data2", "0");
                    taskListInfo.Add(airdictionary);

                    completeView.Show(num).AddChidren(openView.Show());
                    completeView.Show(num).AddChidren(closeView.Show());
                    completeView.Show(num).AddChidren(takebackView.Show());
                    takebackView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                    openView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        openView.selectedIconBtn.Visible = true;
                        closeView.selectedIconBtn.Visible = false;
                        takebackView.selectedIconBtn.Visible = false;
                        airdictionary.dictionary("Data1", "1");
                    };
                    closeView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        openView.selectedIconBtn.Visible = false;
                        closeView.selectedIconBtn.Visible = true;
                        takebackView.selectedIconBtn.Visible = false;
                        airdictionary.dictionary("Data1", "0");
                    };
                    takebackView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                        SelectedDeviceStatus = "yes";
                        openView.selectedIconBtn.Visible = false;
                        closeView.selectedIconBtn.Visible = false;
                        takebackView.selectedIconBtn.Visible = true;
                        airdictionary.dictionary("Data1", "2");
                    };
                    // Restores the first TaskType "1" task found and stops there.
                    if (edit && taskListInfo1 != null) {
                        foreach (Dictionary<string, string> item in taskListInfo1) {
                            string TaskType = item["TaskType"];
                            if (TaskType == "1") {
                                string Data1 = item["Data1"];
                                airdictionary.dictionary("Data1", Data1);
                                openView.selectedIconBtn.Visible = false;
                                closeView.selectedIconBtn.Visible = false;
                                takebackView.selectedIconBtn.Visible = false;
                                if (Data1 == "1") {
                                    openView.selectedIconBtn.Visible = true;
                                }
                                else if (Data1 == "0") {
                                    closeView.selectedIconBtn.Visible = true;
                                }
                                else if (Data1 == "2") {
                                    takebackView.selectedIconBtn.Visible = true;
                                }
                                break;
                            }
                        }
                    }
                    break;
                // A thermostat action uses three TaskType "5" tasks. Data1 "3" holds the mode,
                // Data1 "6" holds the fan speed, and the temperature task gets a mode-dependent
                // Data1 from ModeState with Data2 set to the degrees times 100.
                case DeviceType.Thermostat:
                    num = 6;
                    Dictionary<string, string> temperaturedictionary = new Dictionary<string, string>();
                    Dictionary<string, string> modedictionary = new Dictionary<string, string>();
                    Dictionary<string, string> speeddictionary = new Dictionary<string, string>();
                    temperaturedictionary.dictionary("TaskType", "5");
                    modedictionary.dictionary("TaskType", "5");
                    modedictionary.dictionary("Data1", "3");
                    speeddictionary.dictionary("TaskType", "5");
                    speeddictionary.dictionary("Data1", "6");

                    taskListInfo.Add(temperaturedictionary);
                    taskListInfo.Add(modedictionary);
                    taskListInfo.Add(speeddictionary);

                    completeView.Show(num).AddChidren(openView.Show());
                    // fra holds the three-column picker and a divider. pausePickerViewfra is a
                    // half-transparent layer of the same size laid over it, used to grey out and
                    // cover the picker while open is not chosen. Its height is set to 0 to uncover
                    // the picker.
                    var fra = new FrameLayout() {
                        Y = openView.frameLayout.Bottom,
                        Height = Application.GetRealHeight(640)
                    };
                    completeView.Show(num).AddChidren(fra);
                    var pausePickerViewfra = new FrameLayout() {
                        Y = openView.frameLayout.Bottom,
                        Height = Application.GetRealHeight(640),
                        BackgroundColor=0x60FFFFFF
                    };
                    completeView.Show(num).AddChidren(pausePickerViewfra);
                    var mUIPickerView = new UIPickerView() { Height = Application.GetRealHeight(635) };
                    fra.AddChidren(mUIPickerView);
                    var line = new Button() {
                        Y = Application.GetRealHeight(635),
                        Width = Application.GetRealWidth(920),
                        Height = Application.GetRealHeight(5),
                        X = Application.GetRealWidth(80),
                        BackgroundColor = ZigbeeColor.Current.LogicRowLayoutLineColor
                    };
                    fra.AddChidren(line);

                    List<string> mList1 = new List<string>();
                    List<string> mList2 = new List<string> { Language.StringByID(MyInternationalizationString.logiccool), Language.StringByID(MyInternationalizationString.logicheat), Language.StringByID(MyInternationalizationString.logicauto), Language.StringByID(MyInternationalizationString.logicdry), Language.StringByID(MyInternationalizationString.logicfanonly) };
                    List<string> mList3 = new List<string> { Language.StringByID(MyInternationalizationString.logiclow), Language.StringByID(MyInternationalizationString.logicmedium), Language.StringByID(MyInternationalizationString.logichigh) };

                    // Temperature options run from "16 ℃" to "32 ℃", 17 entries, so index i stands
                    // for 16 + i degrees.
                    for (int i = 16; i < 33; i++) {
                        mList1.Add(i + " ℃");
                    }

                    mUIPickerView.setNPicker(mList1, mList2, mList3);

                    closeView.frameLayout.Y = fra.Bottom;
                    completeView.Show(num).AddChidren(closeView.Show());
                    closeView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;
                    // Default picker position: index 10 is 26 ℃, mode index 2 is the auto label
                    // and speed index 1 is the medium label.
                    int indextemperature = 10;
                    int indexmode = 2;
                    int indexspeed = 1;
                    // The indexes are always remembered. The tasks are only rewritten while open
                    // is chosen, so scrolling the covered picker changes nothing that gets saved.
                    mUIPickerView.OnSelectChangeEvent += (s1, s2, s3) => {
                         indextemperature = s1;
                         indexmode = s2;
                         indexspeed = s3;
                        if (openView.selectedIconBtn.Visible) {
                            SelectedDeviceStatus = "yes";
                            // Each label is cut at its first space: "26 ℃" gives "26", which
                            // parses to 2600. Mode and speed labels are passed on as their first
                            // word.
                            var string1 = mList1[s1].Split(' ')[0];
                            var string2 = mList2[s2].Split(' ')[0];
                            var string3 = mList3[s3].Split(' ')[0];

                            ModeState(string2, temperaturedictionary, modedictionary);
                            int value1 = int.Parse(string1) * 100;
                            temperaturedictionary.dictionary("Data2", value1.ToString());
                            SpeedState(string3, speeddictionary);
                        }
                    };

                    mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnCancelColor, 0);
                    mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnCancelColor, 1);
                    mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnCancelColor, 2);

                    // A stored list with exactly one task is treated as the off state that the
                    // close row saves. Otherwise open is marked, the picker is uncovered, and each
                    // stored task updates the matching index and task.
                    if (edit && taskListInfo1 != null) {
                        foreach (var item in taskListInfo1) {
                            if (taskListInfo1.Count == 1) {
                                mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnCancelColor, 0);
                                mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnCancelColor, 1);
                                mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnCancelColor, 2);
                                openView.selectedIconBtn.Visible = false;
                                closeView.selectedIconBtn.Visible = true;
                                pausePickerViewfra.Height = Application.GetRealHeight(600);
                                break;
                            }
                            else {
                                openView.selectedIconBtn.Visible = true;
                                closeView.selectedIconBtn.Visible = false;
                                pausePickerViewfra.Height = Application.GetRealHeight(0);
                                mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnSelectedColor, 0);
                                mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnSelectedColor, 1);
                                mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnSelectedColor, 2);

                                string TaskType = item["TaskType"];
                                if (TaskType == "5") {
                                    string Data1 = item["Data1"];
                                    // Mode codes map back to labels as ModeState writes them (3
                                    // cool, 4 heat, 1 auto, 8 dry, 7 fan only). The label's
                                    // position in mList2 becomes the picker index.
                                    if (Data1 == "3") {
                                        modedictionary.dictionary("Data2", item["Data2"]);
                                        string modestring = "";
                                        switch (item["Data2"]) {
                                            case "3":
                                                modestring = Language.StringByID(MyInternationalizationString.logiccool);
                                                break;
                                            case "4":
                                                modestring = Language.StringByID(MyInternationalizationString.logicheat);
                                                break;
                                            case "1":
                                                modestring = Language.StringByID(MyInternationalizationString.logicauto);
                                                break;
                                            case "8":
                                                modestring = Language.StringByID(MyInternationalizationString.logicdry);
                                                break;
                                            case "7":
                                                modestring = Language.StringByID(MyInternationalizationString.logicfanonly);
                                                break;
                                            default:
                                                break;
                                        }
                                        indexmode = mList2.IndexOf(modestring);

                                    }
                                    else if (Data1 == "6") {
                                        speeddictionary.dictionary("Data2", item["Data2"]);
                                        string speedstring = "";
                                        switch (item["Data2"]) {
                                            case "1":
                                                speedstring = Language.StringByID(MyInternationalizationString.logiclow);
                                                break;
                                            case "2":
                                                speedstring = Language.StringByID(MyInternationalizationString.logicmedium);
                                                break;
                                            case "3":
                                                speedstring = Language.StringByID(MyInternationalizationString.logichigh);
                                                break;
                                            default:
                                                break;
                                        }
                                        indexspeed = mList3.IndexOf(speedstring);
                                    }
                                    else if (Data1 == "4" || Data1 == "5" || Data1 == "7") {
                                        // The stored temperature is in hundredths, so "2600" gives
                                        // 26, which is found as "26 ℃" at index 10.
                                        int value = (int.Parse(item["Data2"])) / 100;
                                        indextemperature = mList1.IndexOf(value.ToString() + " ℃");
                                        temperaturedictionary.dictionary("Data1", item["Data1"]);
                                        temperaturedictionary.dictionary("Data2", item["Data2"]);
                                    }
                                }
                            }
                        }
                    }
                    // Applies the defaults or the restored indexes once all stored tasks have been
                    // read.
                    mUIPickerView.setCurrentItems(indextemperature, indexmode, indexspeed);

                    // Choosing open rebuilds the task list from scratch with the three thermostat
                    // tasks and fills them from the current picker indexes. This undoes the
                    // single-task list that close leaves behind.
                    openView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                        mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnSelectedColor, 0);
                        mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnSelectedColor, 1);
                        mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnSelectedColor, 2);
                        mUIPickerView.setCurrentItems(indextemperature, indexmode, indexspeed);
                        pausePickerViewfra.Height = Application.GetRealHeight(0);
                        SelectedDeviceStatus = "yes";
                        openView.selectedIconBtn.Visible = true;
                        closeView.selectedIconBtn.Visible = false;
                        taskListInfo.Clear();
                        temperaturedictionary.dictionary("TaskType", "5");
                        modedictionary.dictionary("TaskType", "5");
                        modedictionary.dictionary("Data1", "3");
                        speeddictionary.dictionary("TaskType", "5");
                        speeddictionary.dictionary("Data1", "6");

                        taskListInfo.Add(temperaturedictionary);
                        taskListInfo.Add(modedictionary);
                        taskListInfo.Add(speeddictionary);

                        var string1 = mList1[indextemperature].Split(' ')[0];
                        var string2 = mList2[indexmode].Split(' ')[0];
                        var string3 = mList3[indexspeed].Split(' ')[0];

                        ModeState(string2, temperaturedictionary, modedictionary);
                        int value1 = int.Parse(string1) * 100;
                        temperaturedictionary.dictionary("Data2", value1.ToString());
                        SpeedState(string3, speeddictionary);
                    };

                    // Choosing close leaves only the mode task with Data2 "0" in the list. That
                    // single-entry shape is what edit mode later reads as the off state.
                    closeView.clickviewBtn.MouseUpEventHandler += (sender, e) => {
                        mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnCancelColor, 0);
                        mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnCancelColor, 1);
                        mUIPickerView.setTextColorCenter(ZigbeeColor.Current.LogicBtnCancelColor, 2);
                        mUIPickerView.setCurrentItems(indextemperature, indexmode, indexspeed);
                        taskListInfo.Clear();
                        modedictionary.dictionary("TaskType", "5");
                        modedictionary.dictionary("Data1", "3");
                        modedictionary.dictionary("Data2", "0");
                        taskListInfo.Add(modedictionary);
                        pausePickerViewfra.Height = Application.GetRealHeight(600);
                        SelectedDeviceStatus = "yes";
                        openView.selectedIconBtn.Visible = false;
                        closeView.selectedIconBtn.Visible = true;
                    };

                    break;
                // Colour temperature lights are edited on the Nightlight page. In edit mode it
                // gets the stored action at intValue so it can restore its values.
                case DeviceType.ColorTemperatureLight:
                    flMain.RemoveFromParent();
                    var nightlight = new Nightlight();
                    HomePage.Instance.AddChidren(nightlight);
                    HomePage.Instance.PageIndex++;
                    if (edit) {
                        nightlight.Show(common, edit, _if[1], CurrentLogic.Actions[intValue]);
                    }
                    else {
                        nightlight.Show(common, edit, _if[1], null);

                    }
                    break;
            }

            // Records the entry only if something was chosen. With no choice, adding shows a
            // prompt and keeps the page open, while editing just closes and leaves the stored
            // entry unchanged.
            completeView.Btncomplete.MouseUpEventHandler += (sender, e) => {
                HomePage.Instance.ScrollEnabled = true;
                if (SelectedDeviceStatus != "") {
                    // The kind part of str decides whether the condition dictionary or the action
                    // dictionary is sent.
                    if (_if[0] == "condition") {
                        LogicIfon.AddDeviceconditions(common, deviceConditionsInfo);
                    }
                    else if (SelectedDeviceStatus == "DoorLock") {
                        LogicIfon.AddDoorLockActions(common, actionsInfo);
                    }
                    else {
                        LogicIfon.AddDeviceActions(common, actionsInfo);
                    }
                }
                else {
                    if (!edit) {
                        var message = new ShowMsgControl(ShowMsgType.Normal,Language.StringByID(MyInternationalizationString.selectdevicestatuscondition),Language.StringByID(MyInternationalizationString.confrim));
                        message.Show();
                        return;
                    }
                }
                flMain.RemoveFromParent();

                // After closing, the route part of str picks which page opens next. Routes not
                // listed here open nothing.
                switch (_if[1]) {
                    case "logic":
                        var logicCommunalPage = new LogicCommunalPage();
                        HomePage.Instance.AddChidren(logicCommunalPage);
                        HomePage.Instance.PageIndex++;
                        logicCommunalPage.Show(() => {
                        });
                        break;
                    case "mould":
                        var mouldTemplate = new TemplatePage();
                        HomePage.Instance.AddChidren(mouldTemplate);
                        HomePage.Instance.PageIndex++;
                        mouldTemplate.Show();
                        break;
                    case "lockaction":
                        var lockLogicCommunalPage = new DoorLockLogic.LockLogicCommunalPage();
                        HomePage.Instance.AddChidren(lockLogicCommunalPage);
                        HomePage.Instance.PageIndex++;
                        lockLogicCommunalPage.Show(()=> { });
                        break;

                }
            };


        }


        /// <summary>
        /// Maps a mode label to the mode task's Data2 and the temperature task's Data1: cool gives
        /// 3 and 5, heat 4 and 4, auto 1 and 7, dry 8 and 5, fan only 7 and 20. A label that
        /// matches none leaves both dictionaries unchanged.
        /// </summary>
        public static void ModeState(string modestring,Dictionary<string ,string > temperaturedictionary,Dictionary<string ,string > modedictionary ) {
            if (modestring == Language.StringByID(MyInternationalizationString.logiccool)) {
                modedictionary.dictionary("Data2", "3");
                temperaturedictionary.dictionary("Data1", "5");
            }
            else if (modestring == Language.StringByID(MyInternationalizationString.logicheat)) {
                modedictionary.dictionary("Data2", "4");
                temperaturedictionary.dictionary("Data1", "4");
            }
            else if (modestring == Language.StringByID(MyInternationalizationString.logicauto)) {
                modedictionary.dictionary("Data2", "1");
                temperaturedictionary.dictionary("Data1", "7");
            }
            else if (modestring == Language.StringByID(MyInternationalizationString.logicdry)) {
                modedictionary.dictionary("Data2", "8");
                temperaturedictionary.dictionary("Data1", "5");
            }
            else if (modestring == Language.StringByID(MyInternationalizationString.logicfanonly)) {
                temperaturedictionary.dictionary("Data1", "20");
                modedictionary.dictionary("Data2", "7");
            }
        }
     
        /// <summary>
        /// Maps the low, medium and high labels to speed Data2 "1", "2" and "3". Any other label
        /// leaves the dictionary unchanged.
        /// </summary>
        public static void SpeedState(string speedstring,Dictionary <string,string>speeddictionary) {
            if (speedstring == Language.StringByID(MyInternationalizationString.logiclow)) {
                speeddictionary.dictionary("Data2","1");
            } else if (speedstring == Language.StringByID(MyInternationalizationString.logicmedium)) {
                speeddictionary.dictionary("Data2", "2");
            } else if (speedstring == Language.StringByID(MyInternationalizationString.logichigh)) {
                speeddictionary.dictionary("Data2", "3");
            }
        }



        /// <summary>
        /// Entry point of the air quality sensor flow. SelectedDeviceStatus is a string passed by
        /// value, so it is set again and handed forward down the chain rather than returned to the
        /// caller.
        /// </summary>
        private static void AirSonser(FrameLayout flMain,string SelectedDeviceStatus,bool edit, CommonDevice common,Dictionary<string, string> dic=null) {
            // Clears everything inside the overlay, including the page built by CurrentDeviceView,
            // so the selection views take over the whole overlay.
            flMain.RemoveAll();
            // When editing a stored condition, AirProperty works out the property from the stored
            // cluster. Otherwise the user first picks a property from a list.
            if (edit && dic!=null) {
                AirProperty(flMain,dic,common,"",edit,SelectedDeviceStatus);
            }
            else {
                var publicInterface = new PublicInterface();
                var valuelist = publicInterface.GetViewList("空气质量传感器");
                // The chosen tag text picks the property editor in AirProperty. The second
                // callback closes the overlay when the list is left.
                publicInterface.SingleSelectionShow(flMain, valuelist, 5418, "",tagText => {
                    flMain.RemoveAll();
                    SelectedDeviceStatus = "TemperatureSensor";
                    AirProperty(flMain,dic,common,tagText,edit,SelectedDeviceStatus);
                },
                () => {
                    flMain.RemoveFromParent();
                });

            }

        }

        /// <summary>
        ///空气质量传感器属性 功能
        /// <param name="flMain">父控件 </param>
        /// <param name="dic">选择的条件</param>
        /// <param name="common">设备</param>
        /// <param name="tagText">属性名字</param>
        /// <param name="edit">是否编辑</param>
        /// <param name="SelectedDeviceStatus">选中的设备状态</param>
        /// </summary>
        private static void AirProperty(FrameLayout flMain, Dictionary<string, string> dic, CommonDevice common, string tagText,bool edit , string SelectedDeviceStatus) {
            var publicInterface = new PublicInterface();
            string strText = "";
            string strValue = "";
            // Range is taken for every stored condition, but only the temperature and humidity
            // editors use it, as the stored relation.
            if (edit && dic != null) {
                strValue = dic["Range"];
                var id = dic["Cluster_ID"];
                switch (id) {
                    case "1066":
                        // Cluster "1066" with attribute "57344" is the air quality level, where
                        // values "1", "2" and "3" map to the three level labels. Cluster "1066"
                        // with any other attribute is read as PM2.5.
                        if (dic["AttriButeId"] == "57344") {
                            tagText = Language.StringByID(MyInternationalizationString.kongqizhiliang);
                            var strstr = dic["AttriButeData1"];
                            switch (strstr) {
                                case "1":
                                    strText = Language.StringByID(MyInternationalizationString.you);
                                break;
                                case "2":
                                    strText = Language.StringByID(MyInternationalizationString.liang);
                                    break;
                                case "3":
                                    strText = Language.StringByID(MyInternationalizationString.cha);
                                    break;

                            }
                        }
                        else {
                            tagText = Language.StringByID(MyInternationalizationString.pm25);
                            // Stored PM2.5 values fall into bands: the values this code writes,
                            // 18, 54, 105 and 130, land in the first to fourth bands. A value
                            // between bands, such as 32, leaves strText empty.
                            int itemnum = int.Parse(dic["AttriButeData1"]);
                            if (0 < itemnum && itemnum < 30) {
                                strText = Language.StringByID(MyInternationalizationString.pmyou);
                            }
                            else if (36 < itemnum && itemnum < 75) {
                                strText = Language.StringByID(MyInternationalizationString.pmliang);
                            }
                            else if (76 < itemnum && itemnum < 115) {
                                strText = Language.StringByID(MyInternationalizationString.pmqingdu);
                            }
                            else if (115 < itemnum) {
                                strText = Language.StringByID(MyInternationalizationString.pmzhongdu);
                            }
                        }
                        break;
                    case "1037":
                        tagText = Language.StringByID(MyInternationalizationString.co2);
                        // CO2 bands match the values written below: 500, 1500, 2500 and 5500 fall
                        // into the first to fourth bands. Boundary values such as 1000 leave
                        // strText empty.
                        int num = int.Parse(dic["AttriButeData1"]);
                        if (0 < num && num < 1000) {
                            strText = Language.StringByID(MyInternationalizationString.co2qingxin);
                        }
                        else if (1000 < num && num < 2000) {
                            strText = Language.StringByID(MyInternationalizationString.co2huizhuo);
                        }
                        else if (2000 < num && num < 5000) {
                            strText = Language.StringByID(MyInternationalizationString.co2queyang);
                        }
                        else if (5000 < num ) {
                            strText = Language.StringByID(MyInternationalizationString.co2yanzhongqueyang);
                        }
                        break;
                    // Temperature and humidity keep their raw threshold as the display value.
                    case "1026":
                        tagText = Language.StringByID(MyInternationalizationString.sensortemperature);
                        strText = dic["AttriButeData1"];
                        break;
                    case "1029":
                        tagText = Language.StringByID(MyInternationalizationString.sensorhumidity);
                        strText = dic["AttriButeData1"];

                        break;
                }
            }
            // A new condition for this endpoint. The chosen editor adds the cluster, attribute,
            // value and relation before it is recorded.
            Dictionary<string, string> airqualitysensorDic = new Dictionary<string, string>();
            airqualitysensorDic.dictionary("Type", "1");
            airqualitysensorDic.dictionary("IsValid", "1");
            airqualitysensorDic.dictionary("MacAddr", common.DeviceAddr);
            airqualitysensorDic.dictionary("Epoint", common.DeviceEpoint.ToString());
            // tagText is compared with the localized labels, so it has to be the label text
            // exactly as Language.StringByID returns it.
            if (tagText == Language.StringByID(MyInternationalizationString.kongqizhiliang)) {
                var valuelist = publicInterface.GetViewList("空气质量");
                // The selected level label is turned into "1", "2" or "3" and stored with Range
                // "1". A label that matches none stores an empty AttriButeData1.
                publicInterface.SingleSelectionShow(flMain, valuelist, 5418, strText,strText1 => {
                    SelectedDeviceStatus = "TemperatureSensor";
                    string num = "";
                    if (strText1 == Language.StringByID(MyInternationalizationString.you)) {
                        num = "1";
                    }
                    else if (strText1 == Language.StringByID(MyInternationalizationString.liang)) {
                        num = "2";
                    }
                    else if (strText1 == Language.StringByID(MyInternationalizationString.cha)) {
                        num = "3";
                    }
                    airqualitysensorDic.dictionary("Cluster_ID", "1066");
                    airqualitysensorDic.dictionary("AttriButeId", "57344");
                    airqualitysensorDic.dictionary("AttriButeData1", num);
                    airqualitysensorDic.dictionary("AttriButeData2", "0");
                    airqualitysensorDic.dictionary("Range", "1");
                    AddDic(flMain,SelectedDeviceStatus,edit,common,airqualitysensorDic);
                },
                () => {
                    // Going back while editing closes the overlay. While adding, it returns to the
                    // property list with no stored condition.
                    if (edit) {
                        flMain.RemoveFromParent();
                    }
                    else {
                        AirSonser(flMain,SelectedDeviceStatus,edit,common);
                    }
                    
                });
            }
            else if (tagText == Language.StringByID(MyInternationalizationString.pm25)) {
                var valuelist = publicInterface.GetViewList("pm2.5");
                // Each PM2.5 option is stored as a fixed value inside its band (18, 54, 105 or
                // 130), so editing it later finds the same option again.
                publicInterface.SingleSelectionShow(flMain, valuelist, 5419, strText,strText1 => {
                    SelectedDeviceStatus = "TemperatureSensor";
                    string num = "";
                    if (strText1 == Language.StringByID(MyInternationalizationString.pmyou)) {
                        num = "18";
                    }
                    else if (strText1 == Language.StringByID(MyInternationalizationString.pmliang)) {
                        num = "54";
                    }
                    else if (strText1 == Language.StringByID(MyInternationalizationString.pmqingdu)) {
                        num = "105";
                    }
                    else if (strText1 == Language.StringByID(MyInternationalizationString.pmzhongdu)) {
                        num = "130";
                    }
                    airqualitysensorDic.dictionary("Cluster_ID", "1066");
                    airqualitysensorDic.dictionary("AttriButeId", "0");
                    airqualitysensorDic.dictionary("AttriButeData1", num);
                    airqualitysensorDic.dictionary("AttriButeData2", "0");
                    airqualitysensorDic.dictionary("Range", "1");
                    AddDic(flMain, SelectedDeviceStatus, edit, common, airqualitysensorDic);
                },
                () => {
                    if (edit) {
                        flMain.RemoveFromParent();
                    }
                    else {
                        AirSonser(flMain, SelectedDeviceStatus, edit, common);
                    }
                });
            }
            else if (tagText == Language.StringByID(MyInternationalizationString.co2)) {
                var valuelist = publicInterface.GetViewList("co2");
                // Each CO2 option is stored as a fixed value inside its band (500, 1500, 2500 or
                // 5500), so editing it later finds the same option again.
                publicInterface.SingleSelectionShow(flMain, valuelist, 5422, strText, strText1 => {
                    SelectedDeviceStatus = "TemperatureSensor";
                    string num = "";
                    if (strText1 == Language.StringByID(MyInternationalizationString.co2qingxin)) {
                        num = "500";
                    }
                    else if (strText1 == Language.StringByID(MyInternationalizationString.co2huizhuo)) {
                        num = "1500";
                    }
                    else if (strText1 == Language.StringByID(MyInternationalizationString.co2queyang)) {
                        num = "2500";
                    }
                    else if (strText1 == Language.StringByID(MyInternationalizationString.co2yanzhongqueyang)) {
                        num = "5500";
                    }
                    airqualitysensorDic.dictionary("Cluster_ID", "1037");
                    airqualitysensorDic.dictionary("AttriButeId", "0");
                    airqualitysensorDic.dictionary("AttriButeData1", num);
                    airqualitysensorDic.dictionary("AttriButeData2", "0");
                    airqualitysensorDic.dictionary("Range", "1");
                    AddDic(flMain, SelectedDeviceStatus, edit, common, airqualitysensorDic);
                },
                () => {
                    if (edit) {
                        flMain.RemoveFromParent();
                    }
                    else {
                        AirSonser(flMain, SelectedDeviceStatus, edit, common);
                    }
                });
            }
            else if (tagText == Language.StringByID(MyInternationalizationString.sensortemperature)) {
                // Temperature uses the relation and threshold editor with a "℃" unit. It gets the
                // stored relation and value, and stores them back into Range and AttriButeData1
                // under cluster "1026".
                publicInterface.TemperatureShow1(flMain, tagText, "℃", strValue, strText, (relationValueStr, tempValueStr) => {
                    SelectedDeviceStatus = "TemperatureSensor";
                    airqualitysensorDic.dictionary("Cluster_ID", "1026");
                    airqualitysensorDic.dictionary("AttriButeId", "0");
                    airqualitysensorDic.dictionary("AttriButeData1", tempValueStr);
                    airqualitysensorDic.dictionary("AttriButeData2", "0");
                    airqualitysensorDic.dictionary("Range", relationValueStr);
                    AddDic(flMain, SelectedDeviceStatus, edit, common, airqualitysensorDic);
                },
                () => {
                    if (edit) {
                        flMain.RemoveFromParent();
                    }
                    else {
                        AirSonser(flMain, SelectedDeviceStatus, edit, common);
                    }
                });
            }
            else if (tagText == Language.StringByID(MyInternationalizationString.sensorhumidity)) {
                // Humidity uses the same editor with a "%" unit and stores under cluster "1029".
                publicInterface.TemperatureShow1(flMain, tagText, "%", strValue, strText, (relationValueStr, tempValueStr) => {
                    SelectedDeviceStatus = "TemperatureSensor";
                    airqualitysensorDic.dictionary("Cluster_ID", "1029");
                    airqualitysensorDic.dictionary("AttriButeId", "0");
                    airqualitysensorDic.dictionary("AttriButeData1", tempValueStr);
                    airqualitysensorDic.dictionary("AttriButeData2", "0");
                    airqualitysensorDic.dictionary("Range", relationValueStr);
                    AddDic(flMain, SelectedDeviceStatus, edit, common, airqualitysensorDic);
                },
                () => {
                    if (edit) {
                        flMain.RemoveFromParent();
                    }
                    else {
                        AirSonser(flMain, SelectedDeviceStatus, edit, common);
                    }
                });
            }
        }

        /// <summary>
        /// Finishes the air sensor flow the way the finish button finishes the main page, but it
        /// always records a condition and always goes on to LogicCommunalPage.
        /// </summary>
        private static void AddDic(FrameLayout flMain,string SelectedDeviceStatus,bool edit, CommonDevice common,Dictionary<string, string> dic) {
            HomePage.Instance.ScrollEnabled = true;
            // All callers in this file set the status to "TemperatureSensor" just before calling,
            // so the condition is recorded. The prompt branch applies only to an empty status.
            if (SelectedDeviceStatus != "") {
                LogicIfon.AddDeviceconditions(common, dic);
            }
            else {
                if (!edit) {
                    var message = new ShowMsgControl(ShowMsgType.Normal, Language.StringByID(MyInternationalizationString.selectdevicestatuscondition),
                        Language.StringByID(MyInternationalizationString.confrim));
                    message.Show();
                    return;
                }
            }
            // Removes the overlay before opening the logic page, so the air sensor views do not
            // stay under it.
            flMain.RemoveFromParent();
            var logicCommunalPage = new LogicCommunalPage();
            HomePage.Instance.AddChidren(logicCommunalPage);
            HomePage.Instance.PageIndex++;
            logicCommunalPage.Show(() => {
            });
        }

    }
}
