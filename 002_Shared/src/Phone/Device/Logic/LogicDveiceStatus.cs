/*
 * Turns the conditions and actions of the logic held in Common.Logic.CurrentLogic into rows of a
 * vertical scrolling list, one SelectedDeviceView per list index except the final one. Each row
 * gets an icon, a title and a state description. Conditions and Actions build these by decoding
 * the string-coded type fields of each dictionary into localized text, and at the final index they
 * add an entry that starts adding another condition or action. The edit handlers open the matching
 * editor page or device-state overlay and pass the entry's position in CurrentLogic, and the
 * delete handlers remove the entry from CurrentLogic after a confirm dialog. ConditionView asks
 * whether all or any conditions must hold and writes that choice to CurrentLogic.Relationship.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using ZigBee.Device;
using Math = System.Math;
using Method = Shared.Phone.Device.Logic.Method;

namespace Shared.Phone.Device.Logic
{
    /// <summary>
    /// Holds no fields of its own; everything it reads or changes lives in
    /// Common.Logic.CurrentLogic or in the layouts passed to its methods.
    /// </summary>
    public class LogicDveiceStatus
    {
        /// <summary>
        /// Fills middle with condition rows and attaches their handlers; frameLayout hosts the
        /// overlays that editing opens, and logicName is copied into CurrentLogic before the add
        /// flow starts. The "Type" value of each dictionary selects the rendering: 0 for a clock
        /// time or sun event, 5 for a time range, 1 for a device, 6 for a security mode and 7 for a
        /// location.
        /// </summary>
        public void Conditions(FrameLayout frameLayout, VerticalScrolViewLayout middle, List<Dictionary<string, string>> ListConditions, string logicName)
        {
            // The final index draws the add entry in place of a row, so the element stored at that
            // index is never rendered. A one-element list yields only the add entry, and an empty
            // list yields nothing at all.
            for (int i = 0; i < ListConditions.Count; i++)
            {
                if (i == ListConditions.Count - 1)
                {
                    // The add entry is placed after every drawn row, because it is created on the
                    // last pass of the loop.
                    LogicView.AddDeviceView addCondition = new LogicView.AddDeviceView();
                    addCondition.titleBtn.TextID = R.MyInternationalizationString.addconditions;
                    middle.AddChidren(addCondition.AddFl());
                    // This handler runs when the entry is tapped, so it reads the state of
                    // CurrentLogic at tap time rather than when the list was drawn.
                    addCondition.clickBtn.MouseUpEventHandler += (sender, e) =>
                    {
                        // Saves the name currently on screen before leaving, so the next page
                        // works with that name.
                        Common.Logic.CurrentLogic.LogicName = logicName;
                        // When CurrentLogic holds exactly one condition, the user is first asked
                        // how conditions combine; ConditionView with edit false then opens
                        // AddLogicPage once a choice is made. With any other count, AddLogicPage
                        // opens at once.
                        if (Common.Logic.CurrentLogic.Conditions.Count == 1)
                        {
                            ConditionView(false,frameLayout, null);
                        }
                        else
                        {
                            // Each page is pushed in three steps: it is added to HomePage,
                            // PageIndex is advanced, and then Show is called. Every page this file
                            // opens follows the same steps.
                            AddLogicPage logicPage = new AddLogicPage();
                            HomePage.Instance.AddChidren(logicPage);
                            HomePage.Instance.PageIndex++;
                            logicPage.Show();
                        }
                    };
                }
                else
                {
                    // A fresh row view is attached to middle for each condition, and the edit and
                    // delete buttons are added to its state row before any text is set.
                    SelectedDeviceView selecteddevice = new SelectedDeviceView();
                    selecteddevice.Show(middle);
                    selecteddevice.stateRow.AddRightView(selecteddevice.edit);
                    selecteddevice.stateRow.AddRightView(selecteddevice.del);
                    // "Type" is stored as text and parsed here, so a missing key or a non-numeric
                    // value throws. An unlisted number leaves the icon, title and description
                    // empty but still wires up the edit and delete buttons.
                    int Type = int.Parse(ListConditions[i]["Type"]);
                    Dictionary<string, string> conditions = ListConditions[i];
                    // The switch below fills these three strings and the row receives them
                    // afterwards; any branch that does not set one leaves it empty.
                    string deviceName = "";
                    string iconPath = "";
                    string desc = "";
                    switch (Type)
                    {
                        case 0:
                            // "DateType" picks the kind of time condition: 0 is a fixed clock
                            // time, 1 sunrise, 2 sunset and 3 noon.
                            int dataType = int.Parse(conditions["DateType"]);
                            switch (dataType)
                            {
                                case 0:
                                    deviceName = Language.StringByID(R.MyInternationalizationString.immediateexecution);
                                    iconPath = "ZigeeLogic/timepoint.png";
                                    string min1 = "";
                                    // Pads a one-character minute with a leading zero, so "5"
                                    // becomes "05" and "30" stays as it is. The hour is not
                                    // padded, so hour "7" with minute "5" shows as "7:05".
                                    min1 = conditions["StartMin"].Length < 2 ? ("0" + conditions["StartMin"]) : conditions["StartMin"];
                                    desc = conditions["StartHour"] + ":" + min1;
                                    break;
                                case 1:
                                    deviceName = Language.StringByID(R.MyInternationalizationString.sunrise);
                                    iconPath = "ZigeeLogic/sunrise.png";
                                    // AdjustTime is a signed offset shown in minutes. A value of
                                    // 10 shows the delayed word followed by "10" and the minute
                                    // word, -15 shows the advance word followed by "15", and 0
                                    // leaves desc empty so only the title appears.
                                    if (int.Parse(conditions["AdjustTime"]) > 0)
                                    {
                                        desc = Language.StringByID(R.MyInternationalizationString.delayed) + conditions["AdjustTime"] + Language.StringByID(R.MyInternationalizationString.logicminute);
                                    }
                                    else if (int.Parse(conditions["AdjustTime"]) < 0)
                                    {
                                        // Math.Abs drops the minus sign, because the advance word
                                        // already gives the direction.
                                        desc = Language.StringByID(R.MyInternationalizationString.advance) + Math.Abs(int.Parse(conditions["AdjustTime"])) + Language.StringByID(R.MyInternationalizationString.logicminute);
                                    }
                                    break;
                                case 2:
                                    deviceName = Language.StringByID(R.MyInternationalizationString.sunset);
                                    iconPath = "ZigeeLogic/sunset.png";
                                    // Uses the same offset wording as the sunrise case.
                                    if (int.Parse(conditions["AdjustTime"]) > 0)
                                    {
                                        desc = Language.StringByID(R.MyInternationalizationString.delayed) + conditions["AdjustTime"] + Language.StringByID(R.MyInternationalizationString.logicminute);
                                    }
                                    else if (int.Parse(conditions["AdjustTime"]) < 0)
                                    {
                                        desc = Language.StringByID(R.MyInternationalizationString.advance) + Math.Abs(int.Parse(conditions["AdjustTime"])) + Language.StringByID(R.MyInternationalizationString.logicminute);
                                    }
                                    break;
                                case 3:
                                    deviceName = Language.StringByID(R.MyInternationalizationString.noon);
                                    iconPath = "ZigeeLogic/noon.png";
                                    // Uses the same offset wording as the sunrise case.
                                    if (int.Parse(conditions["AdjustTime"]) > 0)
                                    {
                                        desc = Language.StringByID(R.MyInternationalizationString.delayed) + conditions["AdjustTime"] + Language.StringByID(R.MyInternationalizationString.logicminute);
                                    }
                                    else if (int.Parse(conditions["AdjustTime"]) < 0)
                                    {
                                        desc = Language.StringByID(R.MyInternationalizationString.advance) + Math.Abs(int.Parse(conditions["AdjustTime"])) + Language.StringByID(R.MyInternationalizationString.logicminute);
                                    }
                                    break;
                            }
                            break;
                        case 5:
                            // A time range pads both minute fields in the same way as a time
                            // point. For example, start "8"/"0" and stop "17"/"30" give the title
                            // "8:00-17:30", and the description is the time-frame word.
                            iconPath = "ZigeeLogic/timeparagraph.png";
                            string min2 = "";
                            string min3 = "";
                            min2 = conditions["StartMin"].Length < 2 ? ("0" + conditions["StartMin"]) : conditions["StartMin"];
                            min3 = conditions["StopMin"].Length < 2 ? ("0" + conditions["StopMin"]) : conditions["StopMin"];
                            deviceName = conditions["StartHour"] + ":" + min2 + "-" + conditions["StopHour"] + ":" + min3;
                            desc = Language.StringByID(R.MyInternationalizationString.timeframe);
                            break;
                        case 1:
                            // A device condition looks the device up by "MacAddr" and "Epoint".
                            // The title is the endpoint name, and regionNameBtn is made visible
                            // and filled with the room name by Method.RoomNmae. The device's Type
                            // then chooses the icon and description.
                            var commonDevice = Method.GetCommonDevice(conditions["MacAddr"], conditions["Epoint"]);
                            deviceName = LocalDevice.Current.GetDeviceEpointName(commonDevice);
                            selecteddevice.regionNameBtn.Visible = true;
                            Method.RoomNmae(selecteddevice.regionNameBtn, commonDevice);
                            switch (commonDevice.Type)
                            {
                                case DeviceType.OnOffOutput:
                                    iconPath = "ZigeeLogic/light.png";
                                    // Only attribute "0" produces text. An "AttriButeData1" of "1"
                                    // shows the open word, and any other value shows the close
                                    // word.
                                    if (conditions["AttriButeId"] == "0")
                                    {
                                        if (conditions["AttriButeData1"] == "1")
                                        {
                                            desc = Language.StringByID(R.MyInternationalizationString.open);
                                        }
                                        else
                                        {
                                            desc = Language.StringByID(R.MyInternationalizationString.close);
                                        }
                                    }
                                    break;
                                case DeviceType.IASZone:
                                    // The icon file name is built from the zone's IasDeviceType;
                                    // for example, type 13 gives "ZigeeLogic/sensor13.png". Most
                                    // branches below compare "Range" with cond1 ("5") to choose
                                    // the triggered wording.
                                    var iasZone = commonDevice as IASZone;
                                    string cond1 = "5";
                                    string cond = conditions["Range"];
                                    iconPath = $"ZigeeLogic/sensor{iasZone.IasDeviceType}.png";
                                    switch (iasZone.IasDeviceType)
                                    {
                                        case 13:
                                            // For this zone type, a "Cluster_ID" of "1024"
                                            // describes a light-level threshold taken from
                                            // AttriButeData1. Failing that, a nonzero "IgnoreTime"
                                            // is shown as a duration, and a missing or "0"
                                            // IgnoreTime gives the someone-present wording.
                                            if (conditions["Cluster_ID"] == "1024")
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.ambientLight) + "<" + conditions["AttriButeData1"] + "lux" + Language.StringByID(R.MyInternationalizationString.hour1);
                                            }
                                            else if (conditions.ContainsKey("IgnoreTime") && conditions["IgnoreTime"] != "0")
                                            {
                                                // IgnoreTime is in seconds and is split into minutes
                                                // and seconds. 150 gives 2 and 30, and both parts
                                                // are shown. 120 shows minutes only, using the
                                                // logicminute word rather than the minute word. 45
                                                // shows seconds only.
                                                int min = (int.Parse(conditions["IgnoreTime"]) / 60);
                                                int sec = (int.Parse(conditions["IgnoreTime"]) % 60);
                                                if (min != 0 && sec != 0)
                                                {
                                                    desc = min + Language.StringByID(R.MyInternationalizationString.minute) + sec + Language.StringByID(R.MyInternationalizationString.second) + Language.StringByID(R.MyInternationalizationString.unattendedtime1);
                                                }
                                                else
                                                {
                                                    if (min == 0 && sec != 0)
                                                    {
                                                        desc = sec + Language.StringByID(R.MyInternationalizationString.second) + Language.StringByID(R.MyInternationalizationString.unattendedtime1);
                                                    }
                                                    if (min != 0 && sec == 0)
                                                    {
                                                        desc = min + Language.StringByID(R.MyInternationalizationString.logicminute) + Language.StringByID(R.MyInternationalizationString.unattendedtime1);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.someone);
                                            }
                                            break;

                                        case 21:
                                        case 22:
                                            // These two zone types share one rule. A nonzero
                                            // IgnoreTime is shown as a duration followed by the
                                            // close-time word. Otherwise a Range of "5" shows the
                                            // open word and anything else shows the close word.
                                            if (conditions.ContainsKey("IgnoreTime") && conditions["IgnoreTime"] != "0")
                                            {
                                                int min = (int.Parse(conditions["IgnoreTime"]) / 60);
                                                int sec = (int.Parse(conditions["IgnoreTime"]) % 60);
                                                if (min != 0 && sec != 0)
                                                {
                                                    desc = min + Language.StringByID(R.MyInternationalizationString.minute) + sec + Language.StringByID(R.MyInternationalizationString.second) + Language.StringByID(R.MyInternationalizationString.closetime);
                                                }
                                                else
                                                {
                                                    if (min == 0 && sec != 0)
                                                    {
                                                        desc = sec + Language.StringByID(R.MyInternationalizationString.second) + Language.StringByID(R.MyInternationalizationString.closetime);
                                                    }
                                                    if (min != 0 && sec == 0)
                                                    {
                                                        desc = min + Language.StringByID(R.MyInternationalizationString.logicminute) + Language.StringByID(R.MyInternationalizationString.closetime);
                                                    }
                                                }
                                            }
                                            else if (cond == cond1)
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.logicopen);

                                            }
                                            else
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.logicclose);
                                            }
                                            break;
                                        case 40:
                                            // This type, type 43, type 277 and every unlisted type
                                            // produce text only when Range is "5"; any other Range
                                            // leaves desc empty.
                                            if (cond == cond1)
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.smokescreen);

                                            }
                                            break;
                                        case 42:
                                            // This type is the only one in the group with wording
                                            // for both outcomes: Range "5" shows leakage, and
                                            // anything else shows no leakage.
                                            if (cond == cond1)
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.waterleakage);

                                            }
                                            else
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.noleakage);

                                            }
                                            break;
                                        case 43:
                                            if (cond == cond1)
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.gas);

                                            }
                                            break;
                                        case 277:
                                            if (cond == cond1)
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.callthepolice);

                                            }
                                            break;

                                        default:
                                            if (cond == cond1)
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.callthepolice);

                                            }
                                            break;

                                    }
                                    break;
                                case DeviceType.OnOffSwitch:
                                    iconPath = "ZigeeLogic/panel.png";
                                    // The description is the switch word followed by the raw
                                    // "Epoint" text; for example, endpoint "2" appends "2".
                                    desc = Language.StringByID(R.MyInternationalizationString.OnOffSwitch) + conditions["Epoint"];
                                    break;
                                case DeviceType.DoorLock:
                                    iconPath = "ZigeeLogic/doorlock.png";
                                    // Searches CurrentLogic.Accounts for the first account whose
                                    // "Type" is "1" and whose "UserId" equals "AttriButeData2",
                                    // and shows its "AccountName". The break stops at the first
                                    // match, and if nothing matches desc stays empty.
                                    for (int j = 0; j < Common.Logic.CurrentLogic.Accounts.Count; j++)
                                    {
                                        if (Common.Logic.CurrentLogic.Accounts[j]["Type"] == "1" && Common.Logic.CurrentLogic.Accounts[j]["UserId"] == conditions["AttriButeData2"])
                                        {
                                            desc = Common.Logic.CurrentLogic.Accounts[j]["AccountName"];
                                            break;
                                        }
                                    }
                                    break;
                                case DeviceType.TemperatureSensor:
                                    {
                                        // GetMyDeviceEnumInfo classifies the device from a
                                        // one-element list. Air-quality sensors get
                                        // cluster-specific wording, and every other device of this
                                        // type is shown as a temperature or humidity threshold.
                                        var deice = LocalDevice.Current;
                                        var list = new List<CommonDevice>();
                                        list.Add(commonDevice);
                                        var deviceInfo = deice.GetMyDeviceEnumInfo(list);
                                        if (deviceInfo == null) continue;

                                        if (deviceInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                                        {
                                            iconPath = "ZigeeLogic/airquality.png";
                                            string ope = "";
                                            string range = conditions["Range"];
                                            // Range codes map to comparison signs: "0" is >, "1"
                                            // is =, "2" is <, "6" is ≥ and "7" is ≤. Any other
                                            // code leaves the sign empty, so the value appears
                                            // without one. Only clusters "1026" and "1029" use the
                                            // sign.
                                            switch (range)
                                            {
                                                case "0":
                                                    ope = ">";
                                                    break;
                                                case "1":
                                                    ope = "=";
                                                    break;
                                                case "2":
                                                    ope = "<";
                                                    break;
                                                case "6":
                                                    ope = "≥";
                                                    break;
                                                case "7":
                                                    ope = "≤";
                                                    break;
                                            }
                                            string clusterId = conditions["Cluster_ID"];
                                            switch (clusterId)
                                            {
                                                case "1066":
                                                    // For cluster "1066" with attribute "57344", data
                                                    // "1" and "2" pick the two quality words and any
                                                    // other data picks the unknown word; the result is
                                                    // then prefixed with the availability word. The
                                                    // break inside each branch ends the cluster switch,
                                                    // since C# does not let one case fall into the next.
                                                    if (conditions["AttriButeId"] == "57344")
                                                    {
                                                        if (conditions["AttriButeData1"] == "1")
                                                        {
                                                            desc = Language.StringByID(R.MyInternationalizationString.I_QUALITY_RIGHT);
                                                        }
                                                        else if (conditions["AttriButeData1"] == "2")
                                                        {
                                                            desc = Language.StringByID(R.MyInternationalizationString.I_QUALITY_WRONG);
                                                        }
                                                        else
                                                        {
                                                            desc = Language.StringByID(R.MyInternationalizationString.I_QUALITY_UNKNOWN);
                                                        }

                                                        desc = Language.StringByID(R.MyInternationalizationString.availability) + desc;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // Every other attribute of cluster "1066" sorts the
                                                        // numeric AttriButeData1 into a band. For example,
                                                        // 20 is excellent, 50 good, 100 slight and 150 the
                                                        // last band, and the result is prefixed with the
                                                        // air-quality word. A value that matches no band
                                                        // leaves only the prefix.
                                                        int iQuality = int.Parse(conditions["AttriButeData1"]);
                                                        if (0 < iQuality && iQuality < 30)
                                                        {
                                                            desc = Language.StringByID(R.MyInternationalizationString.I_QUALITY_EXCELLENT);
                                                        }
                                                        else if (36 < iQuality && iQuality < 75)
                                                        {
                                                            desc = Language.StringByID(R.MyInternationalizationString.I_QUALITY_GOOD);
                                                        }
                                                        else if (76 < iQuality && iQuality < 115)
                                                        {
                                                            desc = Language.StringByID(R.MyInternationalizationString.I_QUALITY_SLIGHT);
                                                        }
                                                        else if (iQuality > 115)
                                                        {
                                                            desc = Language.StringByID(R.MyInternationalizationString.I_QUALITY_KINDAGOOD);
                                                        }

                                                        desc = Language.StringByID(R.MyInternationalizationString.airquality) + desc;
                                                        break;
                                                    }
                                                case "1037":
                                                    // CO2 readings are sorted into bands and prefixed
                                                    // with the CO2 word: 800 gives excellent, 1500 good,
                                                    // 3000 less good and 6000 bad.
                                                    int co2Value = int.Parse(conditions["AttriButeData1"]);
                                                    if (0 < co2Value && co2Value < 1000)
                                                    {
                                                        desc = Language.StringByID(R.MyInternationalizationString.C02_QUALITY_EXCELLENT);
                                                    }
                                                    else if (1000 < co2Value && co2Value < 2000)
                                                    {
                                                        desc = Language.StringByID(R.MyInternationalizationString.C02_QUALITY_GOOD);
                                                    }
                                                    else if (2000 < co2Value && co2Value < 5000)
                                                    {
                                                        desc = Language.StringByID(R.MyInternationalizationString.C02_QUALITY_LESS_GOOD);
                                                    }
                                                    else if (co2Value > 5000)
                                                    {
                                                        desc = Language.StringByID(R.MyInternationalizationString.C02_QUALITY_BAD);
                                                    }

                                                    desc = Language.StringByID(R.MyInternationalizationString.co2Value) + desc;
                                                    break;
                                                case "1026":
                                                    // The temperature is stored in hundredths of a
                                                    // degree, and integer division drops the fraction.
                                                    // For example, "2550" with Range "0" gives ">25℃".
                                                    int themp = int.Parse(conditions["AttriButeData1"]) / 100;
                                                    string tempStr = themp.ToString();
                                                    desc = ope + tempStr + "℃";
                                                    break;
                                                case "1029":
                                                    // Humidity uses the same hundredths scaling with a
                                                    // percent sign; for example, "6080" with Range "2"
                                                    // gives "<60%".
                                                    int hum = int.Parse(conditions["AttriButeData1"]) / 100;
                                                    string humStr = hum.ToString();
                                                    desc = ope + humStr + "%";
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            // SensorDiv is set to 1 for cluster "1026" and to 2
                                            // for any other cluster before the text is built;
                                            // nothing later in this method reads it.
                                            var TemperatureSensor = commonDevice as TemperatureSensor;
                                            if (conditions["Cluster_ID"] == "1026")
                                            {
                                                TemperatureSensor.SensorDiv = 1;
                                            }
                                            else
                                            {
                                                TemperatureSensor.SensorDiv = 2;
                                            }
                                            string ope = "";
                                            string range = conditions["Range"];
                                            switch (range)
                                            {
                                                case "0":
                                                    ope = ">";
                                                    break;
                                                case "1":
                                                    ope = "=";
                                                    break;
                                                case "2":
                                                    ope = "<";
                                                    break;
                                                case "6":
                                                    ope = "≥";
                                                    break;
                                                case "7":
                                                    ope = "≤";
                                                    break;
                                            }
                                            // Integer division truncates toward zero, so "2599"
                                            // becomes 25 and "-550" becomes -5.
                                            int sensorValue = int.Parse(conditions["AttriButeData1"]) / 100;
                                            string valueStr = sensorValue.ToString();
                                            // Cluster "1026" gets the temperature icon and ℃.
                                            // Every other cluster, not only "1029", gets the
                                            // humidity icon and %.
                                            if (conditions["Cluster_ID"] == "1026")
                                            {
                                                iconPath = "ZigeeLogic/temperature.png";
                                                desc = ope + valueStr + "℃";
                                            }
                                            else
                                            {
                                                iconPath = "ZigeeLogic/humidity.png";
                                                desc = ope + valueStr + "%";
                                            }
                                        }
                                        break;
                                    }
                            }
                            break;
                        case 6:
                            // "EnOrWithdrawMode" "0" means arming: ModeId "1" gives the at-home
                            // wording and any other ModeId gives the away wording. "1" gives
                            // withdrawal, and "2" gives urgent withdrawal. These branches set only
                            // the icon and title, so the description stays empty.
                            switch (conditions["EnOrWithdrawMode"])
                            {
                                case "0":
                                    if (conditions["ModeId"] == "1")
                                    {
                                        iconPath = "ZigeeLogic/athome.png";
                                        deviceName = Language.StringByID(R.MyInternationalizationString.logicathomegarrison);
                                    }
                                    else
                                    {
                                        iconPath = "ZigeeLogic/leavehome.png";
                                        deviceName = Language.StringByID(R.MyInternationalizationString.logicremovehomegarrison);
                                    }
                                    break;
                                case "1":
                                    iconPath = "ZigeeLogic/withdrawal.png";
                                    deviceName = Language.StringByID(R.MyInternationalizationString.withdrawal);
                                    break;
                                case "2":
                                    iconPath = "ZigeeLogic/withdrawal.png";
                                    deviceName = Language.StringByID(R.MyInternationalizationString.urgentwithdrawal);
                                    break;
                            }
                            break;
                        case 7:
                            // The description comes from the location accounts (Type "7") in
                            // CurrentLogic.Accounts. AtHome "1" gives the at-home word, then the
                            // account's Radius, then the distance unit; any other value uses the
                            // leave-home word. If there are several such accounts the last one
                            // wins, and with none desc stays empty.
                            iconPath = "ZigeeLogic/position.png";
                            deviceName = Language.StringByID(R.MyInternationalizationString.geographicalposition);
                            foreach (var account in Common.Logic.CurrentLogic.Accounts)
                            {
                                if (account["Type"] == "7")
                                {
                                    if (conditions["AtHome"] == "1")
                                    {
                                        desc = Language.StringByID(R.MyInternationalizationString.athome) + account["Radius"] + Language.StringByID(R.MyInternationalizationString.mi);
                                    }
                                    else
                                    {
                                        desc = Language.StringByID(R.MyInternationalizationString.leavehome) + account["Radius"] + Language.StringByID(R.MyInternationalizationString.mi);
                                    }
                                }
                            }

                            break;
                    }
                    // Device conditions fill deviceNameBtn, which sits alongside the room label
                    // made visible earlier. Every other type fills ordinaryBtn. The icon and
                    // description are written the same way in both branches.
                    if (Type != 1)
                    {
                        selecteddevice.ordinaryBtn.Visible = true;
                        selecteddevice.iconBtn.UnSelectedImagePath = iconPath;
                        selecteddevice.ordinaryBtn.Text = deviceName;
                        selecteddevice.selecetddevicestateBtn.Text = desc;
                    }
                    else
                    {
                        selecteddevice.deviceNameBtn.Visible = true;
                        selecteddevice.iconBtn.UnSelectedImagePath = iconPath;
                        selecteddevice.deviceNameBtn.Text = deviceName;
                        selecteddevice.selecetddevicestateBtn.Text = desc;
                    }
                    // The Tag holds the condition dictionary itself. When edit is tapped, IndexOf
                    // compares by reference and finds the entry's current position in
                    // CurrentLogic.Conditions; if the entry has been removed meanwhile, the index
                    // becomes -1.
                    selecteddevice.edit.Tag = conditions;
                    selecteddevice.edit.MouseUpEventHandler += (sender, e) =>
                    {
                        // The cast yields null only if Tag was replaced by something other than a
                        // dictionary; the index then stays at 0.
                        Dictionary<string, string> tag = selecteddevice.edit.Tag as Dictionary<string, string>;
                        int index = 0;
                        if (tag != null)
                        {
                            index = Common.Logic.CurrentLogic.Conditions.IndexOf(tag);
                        }
                        switch (Type)
                        {
                            case 0:
                                // The time-point editor receives the condition dictionary itself
                                // and is put into editor mode before Show.
                                TimePoint timepoint = new TimePoint();
                                HomePage.Instance.AddChidren(timepoint);
                                HomePage.Instance.PageIndex++;
                                timepoint.IsEditor = true;
                                timepoint.Show(tag);
                                break;
                            case 5:
                                TimePage timepage = new TimePage();
                                HomePage.Instance.AddChidren(timepage);
                                HomePage.Instance.PageIndex++;
                                // The time-range editor receives the raw, unpadded fields, so
                                // start "8"/"0" and stop "17"/"30" arrive as "8:0-17:30".
                                timepage.str1 = conditions["StartHour"] + ":" + conditions["StartMin"] + "-" + conditions["StopHour"] + ":" + conditions["StopMin"];
                                timepage.IsEditor = true;
                                timepage.Show();
                                break;
                            case 1:
                                // The device is looked up again at tap time. Door locks open
                                // MemberList with its static edit flag set before Show and the
                                // condition dictionary passed in. Every other device opens a state
                                // overlay on frameLayout, tagged "condition_logic" and given the
                                // index.
                                var commonDevice = Method.GetCommonDevice(conditions["MacAddr"], conditions["Epoint"]);
                                if (commonDevice.Type != DeviceType.DoorLock)
                                {
                                    FrameLayout state = new FrameLayout()
                                    {
                                        BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor
                                    };
                                    frameLayout.AddChidren(state);
                                    CurrentDeviceState.CurrentDeviceView(state, commonDevice, true, "condition_logic", index);
                                }
                                else
                                {
                                    MemberList memberlist = new MemberList();
                                    HomePage.Instance.AddChidren(memberlist);
                                    HomePage.Instance.PageIndex++;
                                    MemberList.edit = true;
                                    memberlist.Show(commonDevice, tag);
                                }
                                break;
                            case 6:
                                // Security and location conditions reopen the AddLogicPage pickers
                                // on frameLayout in edit mode; these pickers are not given the
                                // index.
                                AddLogicPage.SecurityView(frameLayout, true);
                                break;
                            case 7:
                                AddLogicPage.LocationView(frameLayout, true);
                                break;
                        }
                    };
                    selecteddevice.del.MouseUpEventHandler += (sender, e) =>
                    {
                        // Deleting always asks first. Only the confirm callback removes the
                        // dictionary, the first reference-equal occurrence in
                        // CurrentLogic.Conditions, and detaches the row; cancelling leaves both
                        // unchanged.
                        ShowMsgControl confrim = new ShowMsgControl(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.doyouwanttodelete), Language.StringByID(R.MyInternationalizationString.confrim), null, -1);
                        confrim.Show();
                        confrim.ConfirmClickEvent += () =>
                        {
                            // Removing the model entry and its row together keeps the screen and
                            // CurrentLogic in step without redrawing the other rows.
                            Common.Logic.CurrentLogic.Conditions.Remove(conditions);
                            selecteddevice.selecetdFrameLayout.RemoveFromParent();
                        };
                    };
                }
            }
        }

        /// <summary>
        /// Mirrors Conditions for actions. "LinkType" selects the rendering: 0 and 8 for a device,
        /// 2 for a scene, 6 for a security setting and 7 for a delay. The values are objects, so
        /// fields are read through ToString(), and "TaskList" must be a
        /// List&lt;Dictionary&lt;string, string&gt;&gt;.
        /// </summary>
        public void Actions(FrameLayout frameLayout, VerticalScrolViewLayout middle, List<Dictionary<string, object>> ListActions, string logicName)
        {
            for (int i = 0; i < ListActions.Count; i++)
            {
                // As in Conditions, the final index produces the add-function entry instead of a
                // row.
                if (i == ListActions.Count - 1)
                {
                    LogicView.AddDeviceView addAction = new LogicView.AddDeviceView();
                    addAction.titleBtn.TextID = R.MyInternationalizationString.addfunction;
                    middle.AddChidren(addAction.AddFl());
                    addAction.clickBtn.MouseUpEventHandler += (sender, e) =>
                    {
                        Common.Logic.CurrentLogic.LogicName = logicName;
                        // Saves the on-screen name, then opens the action chooser through
                        // Method.View with the two IfString keys.
                        Method.View(LogicView.IfString.Action_Logic, LogicView.IfString.Action_LogicScene);
                    };
                }
                else
                {
                    SelectedDeviceView actiondevice = new SelectedDeviceView();
                    actiondevice.Show(middle);
                    // An unlisted LinkType leaves the icon, title and description empty, but the
                    // row still gets its edit and delete buttons.
                    int linkType = int.Parse(ListActions[i]["LinkType"].ToString());
                    Dictionary<string, object> actions = ListActions[i];
                    string deviceName = "";
                    string iconPath = "";
                    string desc = "";

                    switch (linkType)
                    {
                        case 0:
                        case 8:
                            // Device actions look the device up by "DeviceAddr" and "Epoint". The
                            // title is the endpoint name, and the room name appears in
                            // regionNameBtn. Most device types then read their "TaskList" through
                            // an `as` cast.
                            var device = Method.GetCommonDevice(actions["DeviceAddr"].ToString(), actions["Epoint"].ToString());
                            deviceName = LocalDevice.Current.GetDeviceEpointName(device);
                            actiondevice.regionNameBtn.Visible = true;
                            Method.RoomNmae(actiondevice.regionNameBtn, device);
                            switch (device.Type)
                            {
                                case DeviceType.OnOffOutput:
                                    iconPath = "ZigeeLogic/light.png";
                                    var task0 = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (task0 == null) continue;
                                    // Only tasks with TaskType "1" produce text: Data1 "0" is
                                    // close, "1" open and "2" the toggle word. Each matching task
                                    // overwrites desc, so the last one wins.
                                    foreach (var task in task0)
                                    {
                                        if ((task["TaskType"]) == "1")
                                        {
                                            if ((task["Data1"]) == "0")
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.close);
                                            }
                                            else if ((task["Data1"]) == "1")
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.open);
                                            }
                                            else if ((task["Data1"]) == "2")
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.onoff);
                                            }
                                        }
                                    }
                                    break;
                                case DeviceType.DimmableLight:
                                    iconPath = "ZigeeLogic/dimmableLight.png";
                                    var task1 = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (task1 == null) continue;
                                    foreach (var task in task1)
                                    {
                                        if ((task["TaskType"]) == "3")
                                        {
                                            // Brightness from 1 to 254 is scaled to a percentage.
                                            // Multiplying before dividing keeps integer precision,
                                            // so 127 gives 50%, 254 gives 100% and 1 gives 0%.
                                            int brigness = int.Parse(task["Data1"]);//1-254
                                            int BNum = brigness * 100 / 254;
                                            desc = BNum.ToString() + "%";
                                        }
                                        else if ((task["TaskType"]) == "1")
                                        {
                                            // For a dimmable light, TaskType "1" with Data1 "0"
                                            // shows close and "2" shows toggle. Data1 "1" matches
                                            // neither branch, so desc keeps any brightness text
                                            // set by an earlier task.
                                            if ((task["Data1"]) == "0")
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.close);
                                            }
                                            else if ((task["Data1"]) == "2")
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.onoff);
                                            }
                                        }
                                    }
                                    break;
                                case DeviceType.WindowCoveringDevice:
                                    iconPath = "ZigeeLogic/curtain.png";
                                    var task2 = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (task2 == null) continue;
                                    foreach (var task in task2)
                                    {
                                        // For curtains, TaskType "6" with Data1 "0" shows open and
                                        // "1" shows close. Data1 "5" shows Data2 as a position
                                        // percentage; for example, "40" gives "40%".
                                        if (task["TaskType"] == "6")
                                        {
                                            if (task["Data1"] == "0")
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.open);
                                            }
                                            else if (task["Data1"] == "1")
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.close);
                                            }
                                            else if (task["Data1"] == "5")
                                            {
                                                desc = task["Data2"] + "%";
                                            }
                                        }
                                    }
                                    break;
                                case DeviceType.AirSwitch:
                                    iconPath = "ZigeeLogic/airswitch.png";
                                    var task3 = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (task3 == null) continue;
                                    foreach (var task in task3)
                                    {
                                        // The air switch uses the same TaskType "1" wording as the
                                        // on/off output.
                                        if ((task["TaskType"]) == "1")
                                        {
                                            if ((task["Data1"]) == "0")
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.close);
                                            }
                                            else if ((task["Data1"]) == "1")
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.open);
                                            }
                                            else if ((task["Data1"]) == "2")
                                            {
                                                desc = Language.StringByID(R.MyInternationalizationString.onoff);
                                            }
                                        }
                                    }
                                    break;
                                case DeviceType.Thermostat:
                                    iconPath = "ZigeeLogic/ac.png";
                                    var task4 = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (task4 == null) continue;
                                    string mode = "";
                                    string tempStr = "";
                                    string fanStr = "";
                                    bool tempflag = false;
                                    foreach (var task in task4)
                                    {
                                        // A task list with exactly one entry leaves tempflag false
                                        // on the first pass, so the action is shown as close. With
                                        // two or more tasks, each TaskType "5" task fills one
                                        // part: Data1 "3" sets the mode, "6" the fan speed, "4",
                                        // "5" or "7" the temperature, and "20" a fixed literal in
                                        // place of the temperature.
                                        if (task4.Count == 1)
                                        {
                                            tempflag = false;
                                            break;
                                        }

                                        tempflag = true;
                                        if ((task["TaskType"]) == "5")
                                        {
                                            if (task["Data1"] == "3")
                                            {
                                                switch (task["Data2"])
                                                {
                                                    case "3":
                                                        mode = Language.StringByID(R.MyInternationalizationString.logiccool);
                                                        break;
                                                    case "4":
                                                        mode = Language.StringByID(R.MyInternationalizationString.logicheat);
                                                        break;
                                                    case "1":
                                                        mode = Language.StringByID(R.MyInternationalizationString.logicauto);
                                                        break;
                                                    case "8":
                                                        mode = Language.StringByID(R.MyInternationalizationString.logicdry);
                                                        break;
                                                    case "7":
                                                        mode = Language.StringByID(R.MyInternationalizationString.logicfanonly);
                                                        break;
                                                }
                                            }
                                            if (task["Data1"] == "6")
                                            {
                                                switch (task["Data2"])
                                                {
                                                    case "1":
                                                        fanStr = Language.StringByID(R.MyInternationalizationString.logiclow);
                                                        break;
                                                    case "2":
                                                        fanStr = Language.StringByID(R.MyInternationalizationString.logicmedium);
                                                        break;
                                                    case "3":
                                                        fanStr = Language.StringByID(R.MyInternationalizationString.logichigh);
                                                        break;
                                                }
                                            }

                                            if (task["Data1"] == "4" || task["Data1"] == "5" || task["Data1"] == "7")
                                            {
                                                // The setpoint is stored in hundredths of a degree;
                                                // for example, "2600" becomes "26".
                                                int tempValue = int.Parse(task["Data2"]) / 100;
                                                tempStr = tempValue.ToString();
                                            }
                                            else if (task["Data1"] == "20")
                                            {
                                                tempStr = "无";
                                            }
                                        }
                                    }
                                    if (tempflag)
                                    {
                                        // Joins the three parts with fixed separators. For
                                        // example, cool, "2600" and low give the cool word, then
                                        // ";26℃;", then the low word. A part that no task supplied
                                        // stays empty, but its separators remain.
                                        desc = mode + ";" + tempStr + "℃;" + fanStr;
                                    }
                                    else
                                    {
                                        desc = Language.StringByID(R.MyInternationalizationString.close);
                                    }
                                    break;
                                case DeviceType.DoorLock:
                                    iconPath = "ZigeeLogic/doorlock.png";
                                    // PassData is compared with one fixed literal: a match shows
                                    // the open word, and any other value shows the close word.
                                    if (actions["PassData"].ToString() == "055704010112")
                                    {
                                        desc = Language.StringByID(R.MyInternationalizationString.logicopen);
                                    }
                                    else
                                    {
                                        desc = Language.StringByID(R.MyInternationalizationString.logicclose);
                                    }
                                    break;
                                case DeviceType.ColorTemperatureLight:
                                    iconPath = "ZigeeLogic/nightLight.png";
                                    var task5 = actions["TaskList"] as List<Dictionary<string, string>>;
                                    if (task5 == null) continue;
                                    // Four separate passes over the tasks fix the order of the
                                    // text: on/off, then brightness, then buzzer, then colour
                                    // temperature, whatever order the tasks are in. Each piece
                                    // ends with ';'.
                                    foreach (var task in task5)
                                    {
                                        switch (task["TaskType"])
                                        {
                                            case "1":
                                                if (task["Data1"] == "0")
                                                {
                                                    desc = desc + Language.StringByID(R.MyInternationalizationString.close) + ";";
                                                }
                                                else
                                                {
                                                    desc = desc + Language.StringByID(R.MyInternationalizationString.open) + ";";
                                                }
                                                break;
                                        }
                                    }
                                    foreach (var task in task5)
                                    {
                                        switch (task["TaskType"])
                                        {
                                            case "3":
                                                int brigness = int.Parse(task["Data1"]);//1-254
                                                // Uses the same scaling as the dimmable light: 127
                                                // gives 50% after the brightness word.
                                                int BNum = brigness * 100 / 254;
                                                desc = desc + Language.StringByID(R.MyInternationalizationString.brightness) + BNum.ToString() + "%;";
                                                break;
                                        }
                                    }
                                    foreach (var task in task5)
                                    {
                                        switch (task["TaskType"])
                                        {
                                            case "7":
                                                if (task["Data1"] == "0")
                                                {
                                                    desc = desc + Language.StringByID(R.MyInternationalizationString.buzzer) + Language.StringByID(R.MyInternationalizationString.close) + ";";
                                                }
                                                else
                                                {
                                                    desc = desc + Language.StringByID(R.MyInternationalizationString.buzzer) + Language.StringByID(R.MyInternationalizationString.open) + ";";
                                                }
                                                break;
                                        }
                                    }
                                    foreach (var task in task5)
                                    {
                                        switch (task["TaskType"])
                                        {
                                            case "8":
                                                int t = int.Parse(task["Data1"]);
                                                // Data1 is turned into a Kelvin value in hundreds:
                                                // 1000000 / (t * 100) is truncated, then "00K" is
                                                // appended. For example, t = 370 gives 27 and
                                                // "2700K".
                                                int tempNum = 1000000 / (t * 100);
                                                desc = desc + Language.StringByID(R.MyInternationalizationString.colorTemperature) + tempNum.ToString() + "00K";
                                                break;
                                        }
                                    }
                                    // Removes every trailing ';', so the description never ends
                                    // with a separator.
                                    desc = desc.TrimEnd(';');
                                    break;
                            }
                            break;
                        case 2:
                            // For scenes, "DeviceAddr" holds the scene id, converted to int. An
                            // unknown id is replaced by a new SceneUI, so the title and room
                            // lookup use that default object instead of failing on null.
                            SceneUI sceneUi = RenvetoSceneLogic.Current.GetSceneUIBySceneId(Convert.ToInt32(actions["DeviceAddr"].ToString()));
                            if (sceneUi == null)
                            {
                                sceneUi = new SceneUI();
                            }
                            Room room = new Room();
                            iconPath = "ZigeeLogic/scene.png";
                            deviceName = sceneUi.Name;
                            actiondevice.regionNameBtn.Visible = true;
                            // The room label is resolved from the scene id by RenvetoRoomLogic
                            // rather than through Method.RoomNmae, which device rows use.
                            actiondevice.regionNameBtn.Text = RenvetoRoomLogic.Current.GetRoomNameBySceneId(sceneUi.Id);

                            break;
                        case 6:
                            // SecuritySetting "0" is a withdrawal, and a Password equal to the
                            // fixed literal selects the urgent wording. "1" is arming:
                            // SecurityModeId "1" gives at-home, "2" gives away, and other ids
                            // leave the icon and text empty. These branches set only the
                            // description, not the title.
                            if (actions["SecuritySetting"].ToString() == "0")
                            {
                                if (actions["Password"].ToString() == "888888")
                                {
                                    iconPath = "ZigeeLogic/withdrawal.png";
                                    desc = Language.StringByID(R.MyInternationalizationString.urgentwithdrawal);
                                }
                                else
                                {
                                    iconPath = "ZigeeLogic/withdrawal.png";
                                    desc = Language.StringByID(R.MyInternationalizationString.withdrawal);
                                }
                            }
                            else if (actions["SecuritySetting"].ToString() == "1")
                            {
                                if (actions["SecurityModeId"].ToString() == "1")
                                {
                                    iconPath = "ZigeeLogic/athome.png";
                                    desc = Language.StringByID(R.MyInternationalizationString.logicathomegarrison);
                                }
                                else if (actions["SecurityModeId"].ToString() == "2")
                                {
                                    iconPath = "ZigeeLogic/leavehome.png";
                                    desc = Language.StringByID(R.MyInternationalizationString.logicremovehomegarrison);
                                }
                            }
                            break;
                        case 7:
                            // DelayTime is in seconds. 150 shows "2", the minute word, "30" and
                            // the second word; 120 shows "2" and the minute word; 45 shows "45"
                            // and the second word; 0 shows "0" and the second word.
                            int time = int.Parse(actions["DelayTime"].ToString());
                            int mins = time / 60;
                            int sec = time % 60;
                            iconPath = "ZigeeLogic/delay.png";
                            if (mins != 0)
                            {
                                if (sec == 0)
                                {
                                    desc = mins + Language.StringByID(R.MyInternationalizationString.minute);
                                }
                                else
                                {
                                    desc = mins + Language.StringByID(R.MyInternationalizationString.minute) + sec + Language.StringByID(R.MyInternationalizationString.second);
                                }
                            }
                            else
                            {
                                desc = sec + Language.StringByID(R.MyInternationalizationString.second);
                            }
                            break;
                    }
                    // Scene actions get only a delete button, and every other kind gets edit
                    // followed by delete. The order of the AddRightView calls decides how the
                    // buttons are laid out.
                    if (linkType != 2)
                    {
                        actiondevice.stateRow.AddRightView(actiondevice.edit);
                    }
                    actiondevice.stateRow.AddRightView(actiondevice.del);
                    // Security and delay actions fill ordinaryBtn; devices, scenes and unlisted
                    // kinds fill deviceNameBtn next to the room label.
                    if (linkType == 6 || linkType == 7)
                    {
                        actiondevice.ordinaryBtn.Visible = true;
                        actiondevice.iconBtn.UnSelectedImagePath = iconPath;
                        actiondevice.ordinaryBtn.Text = deviceName;
                        actiondevice.selecetddevicestateBtn.Text = desc;
                    }
                    else
                    {
                        actiondevice.deviceNameBtn.Visible = true;
                        actiondevice.iconBtn.UnSelectedImagePath = iconPath;
                        actiondevice.deviceNameBtn.Text = deviceName;
                        actiondevice.selecetddevicestateBtn.Text = desc;
                    }

                    // As with conditions, the Tag holds the action dictionary itself, so IndexOf
                    // finds its current position in CurrentLogic.Actions by reference at tap time.
                    actiondevice.edit.Tag = actions;
                    actiondevice.edit.MouseUpEventHandler += (sender, e) =>
                    {
                        Dictionary<string, object> tag = actiondevice.edit.Tag as Dictionary<string, object>;
                        int index = 0;
                        if (tag != null)
                        {
                            index = Common.Logic.CurrentLogic.Actions.IndexOf(tag);
                        }
                        // LinkType 2 has no case here, which matches the missing edit button for
                        // scenes.
                        switch (linkType)
                        {
                            case 0:
                            case 8:
                            {
                                // The device is looked up again at tap time, and its state overlay
                                // is opened on frameLayout, tagged "action_logic" and given the
                                // index.
                                var deviceAction = Method.GetCommonDevice(actions["DeviceAddr"].ToString(),
                                    actions["Epoint"].ToString());
                                FrameLayout state = new FrameLayout()
                                {
                                    BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor
                                };
                                frameLayout.AddChidren(state);
                                CurrentDeviceState.CurrentDeviceView(state, deviceAction, true, "action_logic", index);
                                break;
                            }
                            case 6:
                                // The security page opens in device-editor mode and is not given
                                // the index.
                                SecurityMode securitymode = new SecurityMode();
                                HomePage.Instance.AddChidren(securitymode);
                                HomePage.Instance.PageIndex++;
                                securitymode.IsDeviceEditor = true;
                                securitymode.Show();
                                break;
                            case 7:
                                DelayTime delay = new DelayTime();
                                HomePage.Instance.AddChidren(delay);
                                HomePage.Instance.PageIndex++;
                                // The delay page receives the index and an editing flag, so it can
                                // edit this entry in CurrentLogic.Actions.
                                delay.Show(index, true);
                                break;
                        }
                    };
                    actiondevice.del.MouseUpEventHandler += (sender, e) =>
                    {
                        ShowMsgControl confrim = new ShowMsgControl(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.doyouwanttodelete), Language.StringByID(R.MyInternationalizationString.confrim), null, -1);
                        confrim.Show();
                        confrim.ConfirmClickEvent += () =>
                        {
                            // Removes the first reference-equal occurrence from
                            // CurrentLogic.Actions, and only after the user confirms.
                            Common.Logic.CurrentLogic.Actions.Remove(actions);

                            actiondevice.selecetdFrameLayout.RemoveFromParent();
                        };
                    };


                }
            }
        }

        /// <summary>
        /// Shows a single-choice list of the options GetViewList returns for the given literal key.
        /// With edit true, the label for the current Relationship is preselected; with edit false,
        /// str1 stays empty and nothing is preselected. button is optional and, when given, shows
        /// the chosen wording.
        /// </summary>
        public void ConditionView(bool edit, FrameLayout frameLayout, Button button)
        {
            string str1 = "";
            if (edit)
            {
                // Relationship 0 maps to the all-conditions label and 1 to the any-condition
                // label; any other value leaves nothing preselected.
                switch (Common.Logic.CurrentLogic.Relationship)
                {
                    case 0:
                        str1 = Language.StringByID(R.MyInternationalizationString.Allconditions);
                        break;
                    case 1:
                        str1 = Language.StringByID(R.MyInternationalizationString.anycondition);
                        break;
                }
            }
            var publicInterface = new PublicInterface();
            var list = publicInterface.GetViewList("组合条件");
            publicInterface.SingleSelectionShow(frameLayout, list, R.MyInternationalizationString.condition, str1, str =>
            {
                // The add flow in Conditions passes no button, so this label update is skipped
                // there.
                if (button != null)
                {
                    button.Text = Language.StringByID(R.MyInternationalizationString.followingconditions) + str;
                }
                // The chosen text is mapped back to a code by comparing it with the same localized
                // labels: all gives 0 and any gives 1. Text that matches neither leaves
                // Relationship unchanged.
                if (str == Language.StringByID(R.MyInternationalizationString.Allconditions))
                {
                    Common.Logic.CurrentLogic.Relationship = 0;
                }
                else if (str == Language.StringByID(R.MyInternationalizationString.anycondition))
                {
                    Common.Logic.CurrentLogic.Relationship = 1;
                }
                if (edit)
                {
                    // When editing, the updated logic is sent through Send.LogicControlSwitch only
                    // if LogicId is nonzero. A logic whose id is still 0 is changed only in
                    // CurrentLogic.
                    if (Common.Logic.CurrentLogic.LogicId != 0)
                    {
                        Send.LogicControlSwitch(Common.Logic.CurrentLogic);
                    }
                }
                else
                {
                    // Outside edit mode, making a choice continues the add flow by pushing
                    // AddLogicPage.
                    var page = new AddLogicPage();
                    HomePage.Instance.AddChidren(page);
                    HomePage.Instance.PageIndex++;
                    page.Show();
                }
            });
        }
    }
}
