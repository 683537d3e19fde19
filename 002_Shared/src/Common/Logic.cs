/*
 * Plain data holders for an automation logic and its time settings. The static lists and
 * CurrentLogic are shared by every user of Logic, while each instance starts with empty
 * Conditions, Actions and Accounts lists and its own TimeAttributeObj.
 */
using System;
using System.Collections.Generic;
using ZigBee.Device;

namespace Shared.Common
{
    public class Logic
    {
        /// <summary>
        /// Static, so these lists live for the whole process and belong to no single Logic
        /// instance.
        /// </summary>
        public static List<Common.Logic> LogicList = new List<Common.Logic>();
        public static List<Common.Logic> LockLogicList = new List<Logic>();
        public static List<Common.Logic> SoneLogicList = new List<Logic>();
        public static List<CommonDevice> LogicDviceList = new List<CommonDevice>();
        public static Logic CurrentLogic;

        public Int32 Result;

        public int LogicType;
        public int LogicId;
        public int IsEnable;

        public string LogicName;
        public List<Dictionary<string, string>> Conditions = new List<Dictionary<string, string>>();
        public List<Dictionary<string, object>> Actions = new List<Dictionary<string, object>>();
        public List<Dictionary<string, string>> Accounts = new List<Dictionary<string, string>>();
        public TimeAttributeObj TimeAttribute = new TimeAttributeObj();
        public int Relationship;
        public int LogicIsCustomPushText;
        public string LogicCustomPushText = string.Empty;
    }

    [Serializable]
    public class TimeAttributeObj
    {
        public int Calendar;
        public int WeekDay;
        public int SetYear;
        public int MonthDate;
        public List<int> SelectMonDate = new List<int>();
        public int SelectMonth;
        /// <summary>
        /// The only int field here with a preset value; a new TimeAttributeObj starts with Repeat
        /// at 2.
        /// </summary>
        public int Repeat = 2;
    }
}
