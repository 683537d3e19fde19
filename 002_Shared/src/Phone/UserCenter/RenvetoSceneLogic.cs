/*
 * Keeps an in-memory cache of scenes keyed by scene id, fills it from the scene files stored for
 * the home, and keeps it in step with the main ZigBee gateway. A sync asks the gateway for its
 * full scene list through a subscribed reply callback. It then updates or creates local scenes
 * from that list and deletes local ones the gateway no longer reports. Creating or editing a scene
 * first gets an id from the gateway or clears the old members, then sends one add-member command
 * per target and keeps only the targets the gateway accepted. Virtual homes skip the gateway and
 * change local data only. Room and love-room membership is kept on Room objects as lists of scene
 * ids, and the lookup methods join those lists with the cache, so they return nothing until one of
 * the refresh methods has filled it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using ZigBee.Device;
using static ZigBee.Device.Safeguard;
using static ZigBee.Device.Scene;

namespace Shared.Phone.UserCenter
{
    public class RenvetoSceneLogic
    {
        /// <summary>
        /// Cache of every scene this class knows about, keyed by SceneUI.Id. A later scene with the
        /// same id replaces the earlier entry. Every lookup here reads only this dictionary.
        /// </summary>
        Dictionary<int, SceneUI> dicScenes = new Dictionary<int, SceneUI>();

        /// <summary>
        /// Shared instance, created on the first read of Current and reused after that, so all
        /// callers see the same scene cache.
        /// </summary>
        static RenvetoSceneLogic m_Current;
        public static RenvetoSceneLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoSceneLogic();
                }
                return m_Current;
            }
        }

        /// <summary>
        /// Rebuilds the cache from disk only. It empties dicScenes and then loads every file whose
        /// name starts with Scene_ as a SceneUI.
        /// </summary>
        public void ReFreshByLocal()
        {
            // Clearing first means that scenes whose files have vanished drop out of the cache.
            dicScenes.Clear();

            List<string> listFile = GetAllSceneFile();
            foreach (var file in listFile)
            {
                try
                {
                    var jsonStr = Encoding.UTF8.GetString(Global.ReadFileByHomeId(file));
                    var scene = JsonConvert.DeserializeObject<SceneUI>(jsonStr);
                    // A file that deserializes to null is skipped but left on disk.
                    if (scene == null)
                    {
                        continue;
                    }

                    dicScenes[scene.Id] = scene;
                }
                catch (Exception e)
                {
                    // A file that cannot be read or parsed is logged and then deleted, so the same
                    // file does not fail again on every later load. A failure of the delete itself
                    // is ignored.
                    RenvetoLogLogic.Current.WriteLog(e);
                    try
                    {
                        Global.DeleteFilebyHomeId(file);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Syncs the cache with the gateway's scene list and returns false only when that list
        /// could not be fetched in full. RefreshScene creates or updates each reported scene, and
        /// local scenes missing from the gateway list are deleted.
        /// </summary>
        public bool RefreshSceneUIList(bool useLocalConnect)
        {
            #region 模板模式下，发送模板失败，直接本地刷新
            // In template mode 2 with an unsent template, nothing is asked of the gateway and the
            // cache is left as it is, yet the call still reports success.
            if (Config.Instance.Home.TemplateMode == 2 && !Config.Instance.Home.SendTemplateSuccess)
            {
                return true;
            }
            #endregion

            var listGateway = RefreshSceneListFromGateway(useLocalConnect);
            // Null means a timeout or an incomplete reply. Returning before the removal pass keeps
            // a partial list from deleting local scenes.
            if (listGateway == null)
            {
                return false;
            }

            // Ids reported by the gateway; any cached id not in this set is deleted below.
            // Example: a cache of {1,2,3} and a gateway list of {1,3} remove scene 2.
            HashSet<int> hashGateway = new HashSet<int>();
            foreach (var gw in listGateway)
            {
                if (gw == null)
                {
                    continue;
                }

                hashGateway.Add(gw.ScenesId);
                RefreshScene(gw);
            }

            // Removals are collected first because DeleteLocalScene removes entries from
            // dicScenes, and changing a Dictionary while enumerating its Keys throws
            // InvalidOperationException.
            List<SceneUI> listRemove = new List<SceneUI>();
            foreach (var key in dicScenes.Keys)
            {
                if (!hashGateway.Contains(key))
                {
                    listRemove.Add(dicScenes[key]);
                }
            }
            foreach (var remove in listRemove)
            {
                DeleteLocalScene(remove);
            }

            return true;
        }

        /// <summary>
        /// Applies one gateway record to the cache. An existing scene keeps its icon and other
        /// local fields and only takes the gateway's name and member list. An unknown id becomes a
        /// new scene with the default icon, which is saved, cached and registered with the auto
        /// backup.
        /// </summary>
        void RefreshScene(GetSceneAllInfo sceneInfo)
        {
            SceneUI sceneUI;
            if (dicScenes.ContainsKey(sceneInfo.ScenesId))
            {
                sceneUI = dicScenes[sceneInfo.ScenesId];
                sceneUI.Name = sceneInfo.ScenesName;
                // Clear followed by AddRange replaces the members rather than merging them, so
                // members removed on the gateway also disappear locally.
                sceneUI.AdjustTargetList.Clear();
                sceneUI.AdjustTargetList.AddRange(sceneInfo.DeviceList);
                sceneUI.Save();
            }
            else
            {
                sceneUI = new SceneUI();
                sceneUI.Name = sceneInfo.ScenesName;
                sceneUI.IconPath = "SceneIcon/0.png";
                sceneUI.Id = sceneInfo.ScenesId;
                sceneUI.AdjustTargetList.AddRange(sceneInfo.DeviceList);
                sceneUI.Save();
                dicScenes[sceneUI.Id] = sceneUI;

                RenvetoAutoBackupLogic.AddOrEditorFile(sceneUI.FileName);
            }
        }

        /// <summary>
        /// Requests all scenes from the main gateway and blocks the calling thread until the last
        /// reply packet arrives or about 6 seconds pass (120 polls of 50 ms). Returns the collected
        /// records, or null after showing a tip when there is no gateway, no reply or an incomplete
        /// reply.
        /// </summary>
        List<GetSceneAllInfo> RefreshSceneListFromGateway(bool useLocalConnect)
        {
            ZbGateway gateway = ZbGateway.MainGateWay;
            if (gateway == null)
            {
                ShowTipMsg(Language.StringByID(R.MyInternationalizationString.uGetGatewayTagartFail));
                return null;
            }

            // TimeOut, receiptAll and canReceve are written by the reply callback and read by the
            // polling loop below.
            int TimeOut = 0;
            bool receiptAll = false;
            bool canReceve = false;

            List<GetSceneAllInfo> listScene = new List<GetSceneAllInfo>();
            // Runs for every message the gateway raises while subscribed. It acts only on topics
            // of the form "<first topic segment>/Scene/GetAllInfo_Respon" and ignores all others.
            Action<string, string> receive = (topic, message) =>
            {
                var strs = topic.Split('/')[0];
                JObject jObject = JObject.Parse(message);
                if (topic == strs + "/Scene/GetAllInfo_Respon")
                {
                    var receiptData = JsonConvert.DeserializeObject<GetSceneAllInfo>(jObject["Data"].ToString());
                    // A packet with ScenesSum 0 adds no record but still counts as a reply. If its
                    // ScenesNum is also 0, the check below ends the wait and an empty list comes
                    // back, which makes RefreshSceneUIList delete every cached scene.
                    if (receiptData.ScenesSum != 0)
                    {
                        listScene.Add(receiptData);
                    }

                    canReceve = true;

                    // The gateway numbers its packets, and the one whose ScenesNum equals
                    // ScenesSum is treated as the last. Example: 3 scenes arrive as ScenesNum 1, 2
                    // and 3 with ScenesSum 3, and packet 3 ends the wait.
                    if (receiptData.ScenesNum == receiptData.ScenesSum)
                    {
                        receiptAll = true;
                        TimeOut = 0;
                    }
                }
            };

            gateway.Actions += receive;

            JObject sendObject = new JObject
            {
                {"Cluster_ID", 0},
                {"Command", 807},
            };

            // useLocalConnect picks SendLocation instead of Send, with the same topic and payload.
            if (!useLocalConnect)
            {
                gateway.Send("Scene/GetAllInfo", Encoding.UTF8.GetBytes(sendObject.ToString()));
            }
            else
            {
                gateway.SendLocation("Scene/GetAllInfo", Encoding.UTF8.GetBytes(sendObject.ToString()));
            }

            int countTime = 120;
            while (!receiptAll && TimeOut < countTime)
            {
                Thread.Sleep(50);
                TimeOut++;
            }

            // The handler is detached after the wait in every case, so later replies no longer
            // touch listScene.
            gateway.Actions -= receive;
            receive = null;

            // No packet at all means a timeout, while some packets without the last one mean an
            // incomplete list. Each case shows its own tip and returns null.
            if (!canReceve)
            {
                ShowTipMsg(Language.StringByID(R.MyInternationalizationString.uGetSceneListFailAndTimeOut));
                return null;
            }

            if (!receiptAll)
            {                
                ShowTipMsg(Language.StringByID(R.MyInternationalizationString.uNetworkUnStableAndSceneInfoIsNotFull));
                return null;
            }

            return listScene;
        }

        /// <summary>
        /// Creates a scene with the given name and targets and returns it cached and saved, or
        /// returns null on failure. The id comes from the gateway's GetNewId reply, or from the
        /// clock in a virtual home. The targets are then added through AddTargetToScene, and only
        /// the accepted ones are stored.
        /// </summary>
        public SceneUI AddNewSceneToGateway(string sceneName, List<DeviceListData> listAdjustTarget)
        {
            int sceneId = -1;

            if (!Config.Instance.Home.IsVirtually)
            {
                //向网关拿ID，网关绑定名字，离线的场景信息
                ZbGateway gateway = ZbGateway.MainGateWay;
                if (gateway == null)
                {
                    return null;
                }

                string command = GetAddNewSceneCommand(sceneName);
                var rect = RenvetoGatewayLogic.Current.SendJobjectDataToGateway(gateway.GwId, "Scene/GetNewId", command, "Scene/GetNewId_Respon", 5);
                // A set ErrorMsg means the request itself failed, and its text is shown as it is.
                // ErrorMsgDiv 0 is treated as a failed or timed-out reply, and
                // CombineGatewayTimeOutMsg adds the gateway detail to the message.
                if (rect.ErrorMsg != null)
                {
                    ShowTipMsg(rect.ErrorMsg);
                    return null;
                }

                if (rect.ErrorMsgDiv == 0)
                {
                    string errorMsg = Language.StringByID(R.MyInternationalizationString.AddSceneFail);
                    errorMsg = UserCenterLogic.CombineGatewayTimeOutMsg(errorMsg, rect);
                    ShowTipMsg(errorMsg);
                    return null;
                }

                var getIdDatas = JsonConvert.DeserializeObject<GetSceneIdData>(rect.ReceiptData);
                sceneId = getIdDatas.NewScenesId;
            }
            else
            {
                // The virtual id is the current time as HHmmss read as a number. For example,
                // 14:05:09 gives 140509 and 09:05:03 gives 90503.
                sceneId = Convert.ToInt32(DateTime.Now.ToString("HHmmss"));
            }

            //给场景加成员
            var targetList = AddTargetToScene(sceneId, listAdjustTarget);
            // Null means no target was accepted. The id from the gateway is then dropped and no
            // scene is cached.
            if (targetList == null)
            {
                return null;
            }

            //本地增加记录
            SceneUI scene = new SceneUI();
            scene.Name = sceneName;
            scene.Id = sceneId;
            scene.AdjustTargetList.AddRange(targetList);
            scene.Save();
            dicScenes[scene.Id] = scene;

            return scene;
        }

        /// <summary>
        /// Builds the JSON for the new-id request. The name is cut to at most 32 UTF-8 bytes and
        /// copied into a 32-byte buffer, and then the whole buffer is decoded, so a shorter name is
        /// padded with NUL characters up to 32 bytes.
        /// </summary>
        public string GetAddNewSceneCommand(string sceneName)
        {
            byte[] bs = new byte[32];
            var datas = Encoding.UTF8.GetBytes(sceneName);
            // Example: a 40-byte name keeps its first 32 bytes, while a 4-byte name fills bytes 0
            // to 3 and leaves 28 zero bytes.
            System.Array.Copy(datas, 0, bs, 0, 32 < datas.Length ? 32 : datas.Length);
            sceneName = Encoding.UTF8.GetString(bs);

            JObject jsonDatas = new JObject
            {
                {"Cluster_ID", 0},
                {"Command", 800},
            };
            JObject jsonData = new JObject
            {
                {"ScenesName", sceneName},
            };

            jsonDatas.Add("Data", jsonData);

            return jsonDatas.ToString();
        }

        /// <summary>
        /// Sends one add-member command per target. Returns the targets whose reply had Result 1,
        /// or null when none succeeded. In a virtual home it returns the input list unchanged.
        /// </summary>
        List<DeviceListData> AddTargetToScene(int sceneId, List<DeviceListData> listAdjustTarget)
        {
            //虚拟模式下直接返回
            if (Config.Instance.Home.IsVirtually)
            {
                return listAdjustTarget;
            }

            List<DeviceListData> successList = new List<DeviceListData>();
            ZbGateway gateway = ZbGateway.MainGateWay;
            if (gateway == null)
            {
                // Without a main gateway, an empty list comes back instead of null, so callers go
                // on as if the scene had no members and no tip is shown.
                return successList;
            }

            // No MAC map is passed, so no target is skipped and cmds[i] lines up with
            // listAdjustTarget[i]. The success list below relies on that index match.
            List<string> cmds = GetAddTargetToSceneCommand(sceneId, listAdjustTarget);

            for (int i = 0; i < cmds.Count; i++)
            {
                var rect = RenvetoGatewayLogic.Current.SendJobjectDataToGateway(gateway.GwId, "Scene/AddMember", cmds[i], "Scene/AddMember_Respon", 5);
                // A failed send, a timed-out reply or a Result other than 1 just leaves that
                // target out.
                if (rect.ErrorMsg == null && rect.ErrorMsgDiv != 0)
                {
                    var getAllData = JsonConvert.DeserializeObject<AddSceneMemberResponseData>(rect.ReceiptData);
                    if (getAllData.Result == 1)
                    {
                        successList.Add(listAdjustTarget[i]);
                    }
                }
            }

            // An empty input list also lands here, because nothing was sent and so nothing
            // succeeded.
            if (successList.Count == 0)
            {
                string errorMsg = Language.StringByID(R.MyInternationalizationString.uAddAdjustTargetFail);
                ShowTipMsg(errorMsg);
                return null;
            }

            // A partial success shows a tip but still returns the accepted targets.
            if (successList.Count != listAdjustTarget.Count)
            {
                string errorMsg = Language.StringByID(R.MyInternationalizationString.uSomeAdjustTargetAddFail);
                ShowTipMsg(errorMsg);
            }

            return successList;
        }

        /// <summary>
        /// Builds one add-member JSON string per target, in list order. Type 0 targets are device
        /// endpoints with their task list, and type 1 targets point at another scene by
        /// ElseScenesId. Any other type is a delay step that carries its own DelayTime, while types
        /// 0 and 1 always send DelayTime 0. When sceneName is given, it is added to every command.
        /// </summary>
        public List<string> GetAddTargetToSceneCommand(int sceneId, List<DeviceListData> listAdjustTarget, Dictionary<string, string> dicChangedMac = null,string sceneName = null)
        {
            List<string> listCommands = new List<string>();

            // MemberNumber counts only the commands actually emitted, starting at 1. Example:
            // [device, delay, scene] gives 1, 2, 3. If the MAC map skips the device, the delay
            // gets 1 and the scene gets 2.
            int memberNumber = 1;
            for (int i = 0; i < listAdjustTarget.Count; i++)
            {
                JObject sendObject = new JObject
                {
                    {"Cluster_ID", 0},
                    {"Command", 820},
                };

                var data = listAdjustTarget[i];

                #region 组装设备的json

                if (data.Type == 0)
                {
                    var mac = data.DeviceAddr;
                    // With a MAC map, device targets whose address has no entry are dropped and
                    // the rest use the mapped address, so the result can be shorter than the
                    // input.
                    if (dicChangedMac != null)
                    {
                        if (!dicChangedMac.ContainsKey(mac))
                        {
                            continue;
                        }

                        mac = dicChangedMac[mac];
                    }

                    JArray jtask = new JArray();
                    foreach (TaskListInfo task in data.TaskList)
                    {
                        JObject msgParams = new JObject
                        {
                            {"TaskType", task.TaskType},
                            {"Data1",task.Data1},
                            {"Data2",task.Data2},

                        };
                        jtask.Add(msgParams);
                    }

                    JObject jdata = new JObject
                    {
                        {"ScenesId", sceneId},
                        {"Type", 0},
                        {"DeviceAddr", mac},
                        {"Epoint", data.Epoint},
                        {"TaskList", jtask},
                        {"DelayTime", 0},
                        {"MemberNumber", memberNumber}
                    };

                    if (sceneName != null)
                    {
                        jdata.Add(new JProperty("ScenesName", sceneName));
                    }

                    sendObject.Add("Data", jdata);
                }
                #endregion

                #region 场景的json
                else if (data.Type == 1)
                {
                    JObject jSceneData = new JObject()
                    {
                        {"ScenesId", sceneId},
                        {"Type", 1},
                        {"ElseScenesId", data.ElseScenesId},
                        { "DelayTime", 0 },
                        {"MemberNumber", memberNumber}
                    };

                    if (sceneName != null)
                    {
                        jSceneData.Add(new JProperty("ScenesName", sceneName));
                    }
                    sendObject.Add("Data", jSceneData);
                }
                #endregion

                else
                {
                    JObject jSceneData = new JObject()
                    {
                        {"Type", 2},
                        { "ScenesId", sceneId },
                        {"DelayTime", data.DelayTime},
                        {"MemberNumber", memberNumber}
                    };

                    if (sceneName != null)
                    {
                        jSceneData.Add(new JProperty("ScenesName", sceneName));
                    }

                    sendObject.Add("Data", jSceneData);
                }

                listCommands.Add(sendObject.ToString());

                memberNumber++;
            }

            return listCommands;
        }

        /// <summary>
        /// Adds the scene id to the room's list and saves the room. Does nothing if the id is
        /// already there.
        /// </summary>
        public void AddSceneToRoom(Room i_room, SceneUI scene)
        {
            if (!i_room.ListSceneId.Contains(scene.Id))
            {
                i_room.ListSceneId.Add(scene.Id);
                i_room.Save();
            }
        }

        /// <summary>
        /// Works like AddSceneToRoom on the love room, and also flags the user page for a full
        /// refresh when something changed.
        /// </summary>
        public void AddLoveScene(SceneUI scene)
        {
            Room room = RenvetoRoomLogic.Current.GetLoveRoom();
            if (!room.ListSceneId.Contains(scene.Id))
            {
                room.ListSceneId.Add(scene.Id);
                room.Save();
                Shared.Phone.UserView.UserPage.Instance.RefreshAllForm = true;
            }
        }

        /// <summary>
        /// 添加虚拟场景
        /// </summary>
        /// <param name="sceneName"></param>
        /// <param name="listAdjustTarget"></param>
        public SceneUI AddVirtualScene(int sceneId, string sceneName, List<DeviceListData> listAdjustTarget)
        {
            // -1 asks for a time-based id (HHmmss as a number). Any other value is used as given,
            // and an existing cache entry with that id is replaced.
            if (sceneId == -1)
            {
                sceneId = Convert.ToInt32(DateTime.Now.ToString("HHmmss"));
            }

            SceneUI scene = new SceneUI();
            scene.Name = sceneName;
            scene.IconPath = "SceneIcon/0.png";
            scene.Id = sceneId;
            // A null target list leaves the scene with no members instead of failing.
            if (listAdjustTarget != null)
            {
                scene.AdjustTargetList.AddRange(listAdjustTarget);
            }

            scene.Save();
            dicScenes[scene.Id] = scene;
            return scene;
        }

        /// <summary>
        /// Replaces a scene's members on the gateway. It removes every currently stored member in
        /// one request, using their stored MemberNumber values, and then adds the new targets
        /// through AddTargetToScene. Returns false with a tip if either step fails. A virtual home
        /// only replaces and saves the local list.
        /// </summary>
        public async Task<bool> EditorSceneFromGateway(SceneUI sceneUI, List<DeviceListData> listAdjustTarget)
        {
            #region 虚拟模式下直接返回
            if (Config.Instance.Home.IsVirtually)
            {
                sceneUI.AdjustTargetList.Clear();
                sceneUI.AdjustTargetList.AddRange(listAdjustTarget);
                sceneUI.Save();
                return true;
            }
            #endregion

            //先清空编辑场景的成员
            SceneRemoveMemberData removeDatas = new SceneRemoveMemberData();
            List<RemoveSceneDeviceListInfo> deviceList = new List<RemoveSceneDeviceListInfo>();

            // Each stored member becomes a removal entry that carries only the fields matching its
            // type, the same type split used when members are added.
            for (int i = 0; i < sceneUI.AdjustTargetList.Count; i++)
            {
                var data = sceneUI.AdjustTargetList[i];
                var obj = new RemoveSceneDeviceListInfo();
                if (data.Type == 0)
                {
                    obj.Type = 0;
                    obj.DeviceAddr = data.DeviceAddr;
                    obj.Epoint = data.Epoint;
                    obj.MemberNumber = data.MemberNumber;
                }
                else if (data.Type == 1)
                {
                    obj.Type = 1;
                    obj.ElseScenesId = data.ElseScenesId;
                    obj.MemberNumber = data.MemberNumber;
                }
                else
                {
                    obj.Type = 2;
                    obj.DelayTime = data.DelayTime;
                    obj.MemberNumber = data.MemberNumber;
                }

                deviceList.Add(obj);
            }

            removeDatas.DeviceList = deviceList;
            removeDatas.ScenesId = sceneUI.Id;
            var removeDatasRespon = await Scene.RemoveSceneMemberAsync(removeDatas);
            // A null response or missing data is reported as a timeout, and a Result other than 0
            // as a rejected removal.
            if (removeDatasRespon == null || removeDatasRespon.removeSceneMemberResponseData == null)
            {
                string erroMsg = Language.StringByID(R.MyInternationalizationString.uInitAdjustTargetFail);
                erroMsg = UserCenterLogic.CombineGatewayTimeOutMsg(erroMsg, removeDatasRespon);
                ShowTipMsg(erroMsg);
                return false;
            }

            if (removeDatasRespon.removeSceneMemberResponseData.Result != 0)
            {
                string erroMsg = Language.StringByID(R.MyInternationalizationString.uInitAdjustTargetFail);
                ShowTipMsg(erroMsg);
                return false;
            }

            //给场景加成员
            sceneUI.AdjustTargetList.Clear();
            // The local list was cleared just before this call. If no new target is accepted, the
            // method returns false here before Save, and the in-memory list stays empty.
            var targetList = AddTargetToScene(sceneUI.Id, listAdjustTarget);
            if (targetList == null)
            {
                return false;
            }

            sceneUI.AdjustTargetList.AddRange(targetList);
            sceneUI.Save();
            return true;
        }

        /// <summary>
        /// Renames the scene on the gateway only; scene.Name is not changed here. Common error
        /// codes are checked first and shown as an error message. After that, a missing response
        /// counts as a timeout, Result 2 as an unknown scene, and any Result other than 1 as a
        /// failure. A virtual home returns true at once.
        /// </summary>
        public async Task<bool> EditorSceneNameFromGateway(SceneUI scene, string newName)
        {
            #region 虚拟模式
            if (Config.Instance.Home.IsVirtually)
            {
                return true;
            }
            #endregion

            var receiptAll = await Scene.RenameSceneAsync(scene.Id, newName);
            string errorCode = RenvetoCheckLogic.Current.CheckCommonErrorCode(receiptAll);
            if (errorCode != null)
            {
                ShowErrorMsg(errorCode);
                return false;
            }

            if (receiptAll == null || receiptAll.sceneRenameResponseData == null)
            {
                string erroMsg = Language.StringByID(R.MyInternationalizationString.uEditorSceneNameFail);
                erroMsg = UserCenterLogic.CombineGatewayTimeOutMsg(erroMsg, receiptAll);
                ShowTipMsg(erroMsg);
                return false;
            }

            if (receiptAll.sceneRenameResponseData.Result == 2)
            {
                string erroMsg = Language.StringByID(R.MyInternationalizationString.uTargetSceneIsNotExsit);
                ShowTipMsg(erroMsg);
                return false;
            }
            else if (receiptAll.sceneRenameResponseData.Result != 1)
            {
                string erroMsg = Language.StringByID(R.MyInternationalizationString.uEditorSceneNameFail);
                ShowTipMsg(erroMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes every local trace of a scene: its cache entry, its room's list entry, the love
        /// room's list entry, and its saved file with the backup record. For icon types 1 and 2 it
        /// also deletes the icon file. It then flags the user page for a full refresh and never
        /// contacts the gateway.
        /// </summary>
        public void DeleteLocalScene(SceneUI sceneUI)
        {
            dicScenes.Remove(sceneUI.Id);

            // Only the room returned by GetRoomBySceneId is cleaned here; the love room is handled
            // separately below.
            var room = RenvetoRoomLogic.Current.GetRoomBySceneId(sceneUI.Id);
            if (room != null)
            {
                room.ListSceneId.Remove(sceneUI.Id);
                room.Save();
            }

            var loveRoom = RenvetoRoomLogic.Current.GetLoveRoom();
            if (loveRoom.ListSceneId.Contains(sceneUI.Id))
            {
                loveRoom.ListSceneId.Remove(sceneUI.Id);
                loveRoom.Save();
            }

            if (Global.IsExistsByHomeId(sceneUI.FileName))
            {
                Global.DeleteFilebyHomeId(sceneUI.FileName);
                RenvetoAutoBackupLogic.DeleteFile(sceneUI.FileName);
            }

            // Only icon types 1 and 2 have their file deleted; other types are left alone.
            if (sceneUI.IconPathType == 1 || sceneUI.IconPathType == 2)
            {
                if (Global.IsExistsByHomeId(sceneUI.IconPath))
                {
                    Global.DeleteFilebyHomeId(sceneUI.IconPath);
                    RenvetoAutoBackupLogic.DeleteFile(sceneUI.IconPath);
                }
            }

            Shared.Phone.UserView.UserPage.Instance.RefreshAllForm = true;
        }

        /// <summary>
        /// Values are copied to a list first because DeleteLocalScene removes entries from
        /// dicScenes, which would break enumeration of its Values.
        /// </summary>
        public void DeleteAllLocalScene()
        {
            List<SceneUI> listAll = new List<SceneUI>();
            foreach (var scene in dicScenes.Values)
            {
                listAll.Add(scene);
            }

            foreach (var scene in listAll)
            {
                DeleteLocalScene(scene);
            }
        }

        /// <summary>
        /// Removes the id from the room's list and saves only when the id was present.
        /// </summary>
        public void DeleteSceneFromRoom(Room i_room, SceneUI scene)
        {
            if (i_room.ListSceneId.Contains(scene.Id))
            {
                i_room.ListSceneId.Remove(scene.Id);
                i_room.Save();
            }
        }

        /// <summary>
        /// Love-room counterpart of DeleteSceneFromRoom, which also requests a full page refresh
        /// when something was removed.
        /// </summary>
        public void DeleteLoveScene(SceneUI scene)
        {
            Room room = RenvetoRoomLogic.Current.GetLoveRoom();
            if (room.ListSceneId.Contains(scene.Id))
            {
                room.ListSceneId.Remove(scene.Id);
                room.Save();
                Shared.Phone.UserView.UserPage.Instance.RefreshAllForm = true;
            }
        }

        /// <summary>
        /// Lists scenes in ordinary rooms first, in room order, then the unallocated ones. Both
        /// helpers skip love rooms, so a scene listed only in the love room counts as unallocated.
        /// A scene listed in two ordinary rooms appears twice.
        /// </summary>
        public List<SceneUI> GetAllLocalScene()
        {
            var list = GetAllRoomSceneList();
            var scenes = GetUnalloctedScenes();
            list.AddRange(scenes);

            return list;
        }

        /// <summary>
        /// Returns null for an id that is not in the cache.
        /// </summary>
        public SceneUI GetSceneUIBySceneId(int sceneId)
        {
            if (dicScenes.ContainsKey(sceneId))
            {
                return dicScenes[sceneId];
            }

            return null;
        }

        /// <summary>
        /// 获取同层下的场景对象
        /// </summary>
        /// <param name="floorId"></param>
        /// <returns></returns>
        public List<SceneUI> GetSameFloorScenes(string floorId)
        {
            // Ids in the rooms that are not in the cache are skipped.
            List<SceneUI> scenes = new List<SceneUI>();

            var rooms = RenvetoRoomLogic.Current.GetRoomsByFloorId(floorId);
            foreach (var i_room in rooms)
            {
                foreach (var sceneId in i_room.ListSceneId)
                {
                    if (dicScenes.ContainsKey(sceneId))
                    {
                        scenes.Add(dicScenes[sceneId]);
                    }
                }
            }

            return scenes;
        }

        /// <summary>
        /// Returns "floor,room" for the room that holds the scene. Returns just the room name when
        /// the floor has no name, or null when no room holds it. Example: floor "F1" and room
        /// "Hall" give "F1,Hall".
        /// </summary>
        public string GetZoneById(int sceneId)
        {
            Room room = RenvetoRoomLogic.Current.GetRoomBySceneId(sceneId);
            if (room == null)
            {
                return null;
            }

            string floorName = RenvetoResidenceLogic.Current.GetFloorNameById(room.FloorId);
            if (string.IsNullOrEmpty(floorName))
            {
                return room.Name;
            }

            return floorName + "," + room.Name;
        }

        #region 区域管理界面用到的方法
        /// <summary>
        /// 获取所有未分配区域的场景
        /// </summary>
        /// <returns></returns>
        public List<SceneUI> GetUnalloctedScenes()
        {
            // Returns the cached scenes whose id appears in no ordinary room; ids in love rooms
            // are ignored.
            List<SceneUI> _lsUnallocatedScene = new List<SceneUI>();

            HashSet<int> sceneIds = new HashSet<int>();
            var _lsrooms = RenvetoRoomLogic.Current.GetAllListRooms();
            foreach (var room in _lsrooms)
            {
                if (room.IsLove)
                {
                    continue;
                }

                foreach (int sceneId in room.ListSceneId)
                {
                    if (!sceneIds.Contains(sceneId))
                    {
                        sceneIds.Add(sceneId);
                    }
                }
            }

            foreach (var scene in dicScenes.Values)
            {
                if (!sceneIds.Contains(scene.Id))
                {
                    _lsUnallocatedScene.Add(scene);
                }
            }

            return _lsUnallocatedScene;
        }
        #endregion

        /// <summary>
        /// Joins each non-love room's id list with the cache, in room order, and skips ids missing
        /// from the cache.
        /// </summary>
        public List<SceneUI> GetAllRoomSceneList()
        {
            List<SceneUI> list = new List<SceneUI>();

            var _lsRoom = RenvetoRoomLogic.Current.GetAllListRooms();
            foreach (var i_room in _lsRoom)
            {
                if (i_room.IsLove)
                {
                    continue;
                }

                foreach (var sceneId in i_room.ListSceneId)
                {
                    if (dicScenes.ContainsKey(sceneId))
                    {
                        list.Add(dicScenes[sceneId]);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Does the same join for a single room, including a love room if that is the room passed.
        /// </summary>
        public List<SceneUI> GetRoomSceneList(Room i_room)
        {
            List<SceneUI> list = new List<SceneUI>();

            foreach (var sceneId in i_room.ListSceneId)
            {
                if (dicScenes.ContainsKey(sceneId))
                {
                    list.Add(dicScenes[sceneId]);
                }
            }

            return list;
        }

        /// <summary>
        /// Triggers a scene on the gateway and returns whether the gateway reported success. A
        /// scene with RemainTime above 0 is still counting down, so a tip is shown and nothing is
        /// sent. A virtual home returns true without sending anything.
        /// </summary>
        public async Task<bool> ControlScene(SceneUI scene)
        {
            if (scene.RemainTime > 0)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    ShowMsgControl cpControl = new ShowMsgControl(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.TheSceneIsDelaying), null, null, -1);
                    cpControl.Show();
                }, ShowErrorMode.YES);

                return false;
            }

            #region 虚拟模式直接返回true
            if (Config.Instance.Home.IsVirtually)
            {
                return true;
            }
            #endregion

            // The scene's SceneDelayTime is sent along with the request.
            var receiptAll = await Scene.ControlSceneAsync(scene.Id, scene.SceneDelayTime);

            // A null response is reported as a timeout. Tips here go through
            // RenvetoThreadLogic.RunMain instead of ShowTipMsg.
            if (receiptAll == null || receiptAll.sceneOpenData == null)
            {
                string erroMsg = Language.StringByID(R.MyInternationalizationString.ControlSceneFail);
                erroMsg = UserCenterLogic.CombineGatewayTimeOutMsg(erroMsg, receiptAll);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    ShowMsgControl cpControl = new ShowMsgControl(ShowMsgType.Tip, erroMsg, null, null, -1);
                    cpControl.Show();
                }, ShowErrorMode.YES);

                return false;
            }

            // Only Result 0 counts as failure; every other value is success.
            if (receiptAll.sceneOpenData.Result == 0)
            {
                string erroMsg = Language.StringByID(R.MyInternationalizationString.ControlSceneFail);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    ShowMsgControl cpControl = new ShowMsgControl(ShowMsgType.Tip, erroMsg, null, null, -1);
                    cpControl.Show();
                }, ShowErrorMode.YES);

                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取调节目标对象
        /// </summary>
        public List<DeviceListData> GetAdjustTargetList(SceneUI i_scene)
        {

            #region 虚拟模式下，返回本地列表
            // Virtual homes, and template mode 2 with an unsent template, both return a copy of
            // the local list without contacting the gateway. Because it is a copy, callers can
            // change it without touching the scene.
            if (Config.Instance.Home.IsVirtually)
            {
                List<DeviceListData> list = new List<DeviceListData>();
                list.AddRange(i_scene.AdjustTargetList);
                return list;
            }
            #endregion

            #region 模板模式下，发送模板失败，不发送获取消息，返回本地列表
            if (Config.Instance.Home.TemplateMode == 2 && !Config.Instance.Home.SendTemplateSuccess)
            {
                List<DeviceListData> list = new List<DeviceListData>();
                list.AddRange(i_scene.AdjustTargetList);
                return list;
            }
            #endregion

            ZbGateway gateway = ZbGateway.MainGateWay;
            if (gateway == null)
            {
                return null;
            }

            JObject jsonDatas = new JObject
            {
                {"Cluster_ID", 0},
                {"Command", 806},
            };

            JObject data = new JObject
            {
                {"ScenesId", i_scene.Id},
            };

            jsonDatas.Add("Data", data);

            // Otherwise the list is read from the gateway, and the scene's stored list is replaced
            // by it and saved. A new list with the same items is returned. The result is null when
            // there is no gateway, or after a tip when the request fails.
            var rect = RenvetoGatewayLogic.Current.SendJobjectDataToGateway(gateway.GwId, "Scene/GetDeviceList", jsonDatas.ToString(), "Scene/GetDeviceList_Respon", 5);
            if (rect.ErrorMsg != null)
            {
                ShowTipMsg(rect.ErrorMsg);
                return null;
            }

            if (rect.ErrorMsgDiv == 0)
            {
                string erroMsg = Language.StringByID(R.MyInternationalizationString.uGetAdjustTargetFail);
                erroMsg = UserCenterLogic.CombineGatewayTimeOutMsg(erroMsg, rect);
                ShowTipMsg(erroMsg);
                return null;
            }

            var getSceneDeviceList = JsonConvert.DeserializeObject<GetSceneDeviceListInfo>(rect.ReceiptData);
            i_scene.AdjustTargetList = getSceneDeviceList.DeviceList;
            i_scene.Save(false);

            List<DeviceListData> listRect = new List<DeviceListData>();
            listRect.AddRange(getSceneDeviceList.DeviceList);

            return listRect;
        }

        /// <summary>
        /// Counts RemainTime down by one per second on a worker thread until it reaches 0.
        /// RemainThreadAction is set before the thread starts, so a second call during the
        /// countdown returns without starting another. Example: RemainTime 5 reaches 0 after about
        /// 5 seconds, and then ControlScene accepts the scene again.
        /// </summary>
        public void StartDelayTimeThread(SceneUI i_scene)
        {
            if (i_scene.RemainThreadAction)
            {
                return;
            }

            i_scene.RemainThreadAction = true;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                while (i_scene.RemainTime > 0)
                {
                    Thread.Sleep(1000);
                    i_scene.RemainTime--;
                }

                i_scene.RemainThreadAction = false;
            },ShowErrorMode.YES);

        }

        /// <summary>
        /// Moves the scene to another room. Does nothing when the scene is already in that room;
        /// otherwise removes it from its current room, if any, and adds it to the new one.
        /// </summary>
        public void ChangedSceneRoom(SceneUI scene, string newRoomId)
        {
            Room oldRoom = RenvetoRoomLogic.Current.GetRoomBySceneId(scene.Id);
            if (oldRoom != null)
            {
                if (oldRoom.Id == newRoomId)
                {
                    return;
                }
                DeleteSceneFromRoom(oldRoom, scene);
            }
            Room newRoom = RenvetoRoomLogic.Current.GetRoomById(newRoomId);
            AddSceneToRoom(newRoom, scene);
        }

        /// <summary>
        /// Returns the names of root files that start with Scene_, which is the set ReFreshByLocal
        /// loads.
        /// </summary>
        public List<string> GetAllSceneFile()
        {
            List<string> listRect = new List<string>();
            List<string> listAll = RenvetoFileLogic.Current.GetRootPathListFile();
            foreach (var all in listAll)
            {
                if (all.StartsWith("Scene_"))
                {
                    listRect.Add(all);
                }
            }

            return listRect;
        }

        /// <summary>
        /// Error and tip boxes are created on the main thread through Application.RunOnMainThread,
        /// so the methods here can call these helpers from whatever thread they run on.
        /// </summary>
        void ShowErrorMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl cpControl = new ShowMsgControl(ShowMsgType.Error, msg, null, null, -1);
                cpControl.Show();
            });
        }

        void ShowTipMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl cpControl = new ShowMsgControl(ShowMsgType.Tip, msg, null, null, -1);
                cpControl.Show();
            });
        }
    }
}
