/*
 * Upserts entries in the lists of the shared Shared.Common.Logic.CurrentLogic: its Conditions,
 * Actions and Accounts. Each method scans its list in order for the first entry matching its own
 * key fields. It replaces that entry at the same index with RemoveAt followed by Insert, so list
 * order is kept, and then returns. If no entry matches, the new entry is appended at the end. The
 * logic and scene arguments supply only ids to compare against; the list changed is always
 * CurrentLogic's. Every existing entry must hold each key the comparisons read, since the
 * Dictionary indexer throws KeyNotFoundException on a missing key.
 */
using System.Collections.Generic;

using Android.Content;

using Shared.Common;
using Shared.Phone.UserCenter;

using ZigBee.Device;

namespace Shared.Phone.Device.Logic
{
    public class LogicIfon
    {

        public static void AddDeviceconditions(CommonDevice common, Dictionary<string, string> objecttype)
        {
            // Only Type "1" entries with the same MacAddr and Epoint can be replaced. The device
            // type then decides whether the match counts or the scan goes on. For example, with
            // [A(Type 1, Mac X, Epoint 1), B(Type 2)] and a new entry C for X/1 of an ordinary
            // type, the list becomes [C, B]; with no match it becomes [A, B, C].
            for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Conditions.Count; i++)
            {
                if (Shared.Common.Logic.CurrentLogic.Conditions[i]["Type"] == "1" && Shared.Common.Logic.CurrentLogic.Conditions[i]["MacAddr"] == common.DeviceAddr
                    && Shared.Common.Logic.CurrentLogic.Conditions[i]["Epoint"] == common.DeviceEpoint.ToString())
                {
                    //判断空气盒设备类型
                    if (common.Type == DeviceType.TemperatureSensor)
                    {
                        DeviceEnumInfo info = LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice>() { common });
                        if (info.ConcreteType == DeviceConcreteType.AirQualitySensor) //空气质量
                        {
                            string Cluster_ID = Shared.Common.Logic.CurrentLogic.Conditions[i]["Cluster_ID"];
                            string AttriButeId = Shared.Common.Logic.CurrentLogic.Conditions[i]["AttriButeId"];
                            string Cluster_ID1 = objecttype["Cluster_ID"];
                            string AttriButeId1 = objecttype["AttriButeId"];
                            // For the air-quality variant, one device can hold several conditions.
                            // Only an entry with both the same Cluster_ID and the same AttriButeId
                            // is replaced. Otherwise the loop continues, and a different attribute
                            // ends up appended as its own condition.
                            bool isSame = false;
                            if (Cluster_ID == Cluster_ID1 && AttriButeId == AttriButeId1)
                            {
                                isSame = true;
                            }


                            if (isSame)
                            {
                                Shared.Common.Logic.CurrentLogic.Conditions.RemoveAt(i);
                                Shared.Common.Logic.CurrentLogic.Conditions.Insert(i, objecttype);
                                return;
                            }

                        }
                        else
                        {
                            //判断 温度传感器--室内温度计 -室内湿度计的C/F温度切换 |会导致修改同一个设备的集群ID
                            TemperatureSensor device_TemperatureSensor = (TemperatureSensor)common;
                            string sensorDiv = "";
                            if (device_TemperatureSensor.SensorDiv == 1)
                            {
                                //温度传感器温度单位是C
                                sensorDiv = "1026";
                            }
                            else
                            {
                                //温度传感器温度单位是F
                                sensorDiv = "1029";
                            }

                            // The existing entry's Cluster_ID is compared with the string picked
                            // by SensorDiv (1 or any other value), not with the new entry's
                            // Cluster_ID. A stored entry whose cluster differs from that string is
                            // left in place, and the loop continues.
                            if (Shared.Common.Logic.CurrentLogic.Conditions[i]["Cluster_ID"] == sensorDiv)
                            {
                                Shared.Common.Logic.CurrentLogic.Conditions.RemoveAt(i);
                                Shared.Common.Logic.CurrentLogic.Conditions.Insert(i, objecttype);
                                return;
                            }
                        }
                    }
                    else if (common.Type == DeviceType.IASZone)
                    {
                        IASZone device_IASZone = (IASZone)common;
                        // For this model identifier the same endpoint can carry conditions with
                        // different Cluster_IDs, so only an entry with an equal Cluster_ID is
                        // replaced. Every other IASZone device replaces its first matching entry
                        // outright.
                        if (device_IASZone.ModelIdentifier == "MSPIRB-ZB.10")
                        {
                            //(人体移动/震动)传感器/联动传感器--->人体移动探测,区分警告事件
                            if (Shared.Common.Logic.CurrentLogic.Conditions[i]["Cluster_ID"] == objecttype["Cluster_ID"])
                            {
                                Shared.Common.Logic.CurrentLogic.Conditions.RemoveAt(i);
                                Shared.Common.Logic.CurrentLogic.Conditions.Insert(i, objecttype);
                                return;
                            }
                        }
                        else
                        {
                            Shared.Common.Logic.CurrentLogic.Conditions.RemoveAt(i);
                            Shared.Common.Logic.CurrentLogic.Conditions.Insert(i, objecttype);
                            return;
                        }
                    }
                    else
                    {
                        Shared.Common.Logic.CurrentLogic.Conditions.RemoveAt(i);
                        Shared.Common.Logic.CurrentLogic.Conditions.Insert(i, objecttype);
                        return;
                    }

                }
            }

            Shared.Common.Logic.CurrentLogic.Conditions.Add(objecttype);
        }

        public static void AddLogicconditions(Shared.Common.Logic logic, Dictionary<string, string> objecttype)
        {
            for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Conditions.Count; i++)
            {
                // Type "2" entries are keyed by Condition_LogicId, so each referenced automation
                // id appears at most once through this method.
                if (Shared.Common.Logic.CurrentLogic.Conditions[i]["Type"] == "2" && Shared.Common.Logic.CurrentLogic.Conditions[i]["Condition_LogicId"] == logic.LogicId.ToString())
                {
                    Shared.Common.Logic.CurrentLogic.Conditions.RemoveAt(i);
                    Shared.Common.Logic.CurrentLogic.Conditions.Insert(i, objecttype);
                    return;
                }

            }
            Shared.Common.Logic.CurrentLogic.Conditions.Add(objecttype);
        }

        public static void AddSecurityconditions(Dictionary<string, string> objecttype)
        {
            for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Conditions.Count; i++)
            {
                // Any Type "6" entry matches, so adding through here keeps a single such
                // condition.
                if (Shared.Common.Logic.CurrentLogic.Conditions[i]["Type"] == "6")
                {
                    Shared.Common.Logic.CurrentLogic.Conditions.RemoveAt(i);
                    Shared.Common.Logic.CurrentLogic.Conditions.Insert(i, objecttype);
                    return;
                }
            }
            Shared.Common.Logic.CurrentLogic.Conditions.Add(objecttype);
        }

        public static void AddLocationconditions(Dictionary<string, string> objecttype)
        {
            for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Conditions.Count; i++)
            {
                // Matches on the new entry's own Type value, so each Type added here keeps one
                // entry.
                if (Shared.Common.Logic.CurrentLogic.Conditions[i]["Type"] == objecttype["Type"])
                {
                    Shared.Common.Logic.CurrentLogic.Conditions.RemoveAt(i);
                    Shared.Common.Logic.CurrentLogic.Conditions.Insert(i, objecttype);
                    return;
                }
            }
            Shared.Common.Logic.CurrentLogic.Conditions.Add(objecttype);
        }



        public static void AddDeviceActions(CommonDevice common, Dictionary<string, object> actionsInfo)
        {
            for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Actions.Count; i++)
            {
                // Action values are objects, so ToString() is used to compare them as strings. A
                // device action is keyed by LinkType "0" plus DeviceAddr and Epoint.
                if (Shared.Common.Logic.CurrentLogic.Actions[i]["LinkType"].ToString() == "0" && Shared.Common.Logic.CurrentLogic.Actions[i]["DeviceAddr"].ToString() == common.DeviceAddr
                    && Shared.Common.Logic.CurrentLogic.Actions[i]["Epoint"].ToString() == common.DeviceEpoint.ToString())
                {
                    Shared.Common.Logic.CurrentLogic.Actions.RemoveAt(i);
                    Shared.Common.Logic.CurrentLogic.Actions.Insert(i, actionsInfo);
                    return;
                }
            }
            Shared.Common.Logic.CurrentLogic.Actions.Add(actionsInfo);
        }

        //给动作添加可门锁
        public static void AddDoorLockActions(CommonDevice common, Dictionary<string, object> actionsInfo)
        {
            for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Actions.Count; i++)
            {
                // Matches LinkType "8" with the same DeviceAddr but a fixed Epoint of "200",
                // whatever common.DeviceEpoint is.
                if (Shared.Common.Logic.CurrentLogic.Actions[i]["LinkType"].ToString() == "8" && Shared.Common.Logic.CurrentLogic.Actions[i]["DeviceAddr"].ToString() == common.DeviceAddr
                    && Shared.Common.Logic.CurrentLogic.Actions[i]["Epoint"].ToString() == "200")
                {
                    Shared.Common.Logic.CurrentLogic.Actions.RemoveAt(i);
                    Shared.Common.Logic.CurrentLogic.Actions.Insert(i, actionsInfo);
                    return;
                }
            }
            Shared.Common.Logic.CurrentLogic.Actions.Add(actionsInfo);
        }

        public static void AddSceneactions(SceneUI Scene, Dictionary<string, object> actionsInfo)
        {
            for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Actions.Count; i++)
            {
                // Scene actions store the scene Id in the DeviceAddr field, compared as a string.
                if (Shared.Common.Logic.CurrentLogic.Actions[i]["LinkType"].ToString() == "2" && Shared.Common.Logic.CurrentLogic.Actions[i]["DeviceAddr"].ToString() == Scene.Id.ToString())
                {
                    Shared.Common.Logic.CurrentLogic.Actions.RemoveAt(i);
                    Shared.Common.Logic.CurrentLogic.Actions.Insert(i, actionsInfo);
                    return;
                }
            }
            Shared.Common.Logic.CurrentLogic.Actions.Add(actionsInfo);
        }

        public static void AddSecurityactions(Dictionary<string, object> actionsInfo)
        {
            for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Actions.Count; i++)
            {
                // Any LinkType "6" action matches, so only one such action is kept through this
                // method.
                if (Shared.Common.Logic.CurrentLogic.Actions[i]["LinkType"].ToString() == "6")
                {
                    Shared.Common.Logic.CurrentLogic.Actions.RemoveAt(i);
                    Shared.Common.Logic.CurrentLogic.Actions.Insert(i, actionsInfo);
                    return;
                }
            }
            Shared.Common.Logic.CurrentLogic.Actions.Add(actionsInfo);
        }

        public static void AddLogicactions(Shared.Common.Logic logic, Dictionary<string, object> actionsInfo)
        {
            for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Actions.Count; i++)
            {
                // LinkType "4" actions store the target automation's LogicId in DeviceAddr.
                if (Shared.Common.Logic.CurrentLogic.Actions[i]["LinkType"].ToString() == "4" && Shared.Common.Logic.CurrentLogic.Actions[i]["DeviceAddr"].ToString() == logic.LogicId.ToString())
                {
                    Shared.Common.Logic.CurrentLogic.Actions.RemoveAt(i);
                    Shared.Common.Logic.CurrentLogic.Actions.Insert(i, actionsInfo);
                    return;
                }
            }
            Shared.Common.Logic.CurrentLogic.Actions.Add(actionsInfo);
        }

        public static void Addaccounts(Dictionary<string, string> accountsInfo)
        {
            for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Accounts.Count; i++)
            {
                // Accounts are keyed by Type alone, so each Type value has at most one entry added
                // through here.
                if (Shared.Common.Logic.CurrentLogic.Accounts[i]["Type"] == accountsInfo["Type"])
                {
                    Shared.Common.Logic.CurrentLogic.Accounts.RemoveAt(i);
                    Shared.Common.Logic.CurrentLogic.Accounts.Insert(i, accountsInfo);
                    return;
                }
            }
            Shared.Common.Logic.CurrentLogic.Accounts.Add(accountsInfo);
        }
    }
}
