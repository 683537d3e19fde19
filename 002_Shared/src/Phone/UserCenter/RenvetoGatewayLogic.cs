/*
 * Keeps the app's record of the ZigBee gateways that belong to the current home and carries out
 * the cloud and gateway exchanges that change that record. Gateway records are loaded from root
 * files whose names begin with the gateway prefix into one dictionary keyed by gateway ID. The
 * add, rebind, rename, delete and cloud-sync paths update that dictionary, the record files and
 * the cloud binding list together. Live connection objects are looked up in ZbGateway.GateWayList,
 * and GetRealGateway and SendJobjectData add an entry flagged IsVirtual whenever an ID is missing
 * there, so a send always has an object to go through. Most gateway requests are JSON with a
 * Cluster_ID and a Command; the calling thread then sleeps in short steps until a response handler
 * fills a local value or a fixed number of polls runs out, so these calls block. A background loop
 * compares online times, or the cloud's MQTT status, and pushes the result to the registered
 * forms.
 */
using Shared.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using ZigBee.Device;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZigBee.Common;
using Shared.Phone.UserView;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 网关控制类
    /// </summary>
    public class RenvetoGatewayLogic
    {
        /// <summary>
        /// Single shared instance, created on the first read of Current and reused afterwards, so
        /// every caller works on the same gateway dictionary, connect mode and update flag.
        /// </summary>
        private static RenvetoGatewayLogic m_Current;
        /// <summary>
        /// 获取当前实例
        /// </summary>
        public static RenvetoGatewayLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoGatewayLogic();
                }
                return m_Current;
            }
        }
        /// <summary>
        /// Only root files whose names start with this prefix are treated as gateway records by
        /// GetAllGatewayFile, and ReFreshByLocal and ClearAllRealGatewayConection load gateways
        /// from exactly those files.
        /// </summary>
        private string gwFirstName = "Gateway_";
        /// <summary>
        /// Local gateway records keyed by GwId, the set the app treats as belonging to the current
        /// home. Entries come from record files or from a successful add or rebind, and each
        /// carries the FilePath used when it is deleted. ReFreshByLocal,
        /// RefreshAppOldSelectGatewayId and GetAllLocalGateway lock on it; the other members read
        /// and write it without a lock.
        /// </summary>
        private Dictionary<string, ZbGateway> dicGateway = new Dictionary<string, ZbGateway>();
        /// <summary>
        /// 刷新网关列表数据
        /// </summary>
        public void ReFreshByLocal()
        {
            // The rebuild happens under the dictionary lock so GetAllLocalGateway and
            // RefreshAppOldSelectGatewayId never see a half-built set. Clearing first means a
            // gateway whose file was removed, or whose file fails to parse (GetGatewayFromFile
            // gives null), drops out of memory. If two files carry the same GwId, the one read
            // later wins.
            lock (dicGateway)
            {
                dicGateway.Clear();
                //刷新网关
                List<string> listFilePath = GetAllGatewayFile();
                foreach (string filePath in listFilePath)
                {
                    ZbGateway wayItem = GetGatewayFromFile(filePath);
                    if (wayItem == null)
                    {
                        continue;
                    }
                    dicGateway[wayItem.GwId] = wayItem;
                }
            }
        }
        /// <summary>
        /// 刷新APP以前选中的网关
        /// </summary>
        public void RefreshAppOldSelectGatewayId()
        {
            // Starts from empty so that a missing selection file never leaves an earlier ID in
            // place.
            GatewayResourse.AppOldSelectGatewayId = string.Empty;
            byte[] data = RenvetoFileLogic.Current.ReadFileByteContent(DirNameResourse.AppOldSelectGatewayFile);
            if (data != null)
            {
                string GatewayId = Encoding.UTF8.GetString(data);
                // The file holds the ID as a JSON string, so it is deserialized rather than used
                // raw: the stored text "abc" with its quotes becomes abc.
                GatewayResourse.AppOldSelectGatewayId = JsonConvert.DeserializeObject<string>(GatewayId);
            }
            // If the stored ID is null, empty or not among the loaded gateways, the first key the
            // dictionary enumerates becomes the selection; with no gateways loaded it stays empty.
            // ReFreshByLocal therefore has to run before this, or every stored ID is rejected.
            if (!IsGatewayExist(GatewayResourse.AppOldSelectGatewayId))
            {
                GatewayResourse.AppOldSelectGatewayId = string.Empty;
                lock (dicGateway)
                {
                    foreach (string gwId in dicGateway.Keys)
                    {
                        GatewayResourse.AppOldSelectGatewayId = gwId;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// 和数据库的数据进行比较同步删除
        /// </summary>
        public void SynchronizeDbGateway()
        {
            // A null result means the cloud list could not be fetched in time, or the user has
            // AuthorityNo 3; in that case nothing is deleted, so running without a network never
            // wipes the local gateways.
            Dictionary<string, GatewayResult> DbGateway = Current.GetGateWayListFromDataBase();
            if (DbGateway == null)
            {
                return;
            }
            List<string> backGatewayList = new List<string>();
            // IDs in the backup file were added locally while the cloud bind failed (see
            // BackupGatewayIdOnNotNetwork). They are kept even though the cloud does not list them
            // yet.
            byte[] data = RenvetoFileLogic.Current.ReadFileByteContent(DirNameResourse.BackupGatewayIdFile);
            if (data != null)
            {
                backGatewayList = JsonConvert.DeserializeObject<List<string>>(Encoding.UTF8.GetString(data));
            }
            //筛选出网关
            List<string> localGatewayId = new List<string>();
            // Candidates are collected first and deleted in the second loop, because
            // DeleteGatewayFile removes entries from dicGateway and a dictionary's key collection
            // cannot change while it is being enumerated.
            foreach (string item in dicGateway.Keys)
            {
                if (!DbGateway.ContainsKey(item) && !backGatewayList.Contains(item))
                {
                    //这个网关在数据库不存在的同时，也不在暂存列表里面
                    localGatewayId.Add(item);
                }
            }

            foreach (string item in localGatewayId)
            {
                // Every device of the gateway is removed from memory, together with its OTA entry,
                // before the gateway file itself is deleted.
                List<CommonDevice> listDel = LocalDevice.Current.GetDeviceByGatewayID(item);
                foreach (CommonDevice device in listDel)
                {
                    LocalDevice.Current.DeleteMemmoryDevice(device, true);
                    LocalDevice.Current.DeleteMemmoryOtaDevice(device.DeviceAddr, 200);
                }
                DeleteGatewayFile(item);
            }
            // Scenes are wiped only when this pass removed at least one gateway and none remain
            // afterwards; if there were no local gateways to begin with, scenes are left alone.
            if (localGatewayId.Count > 0 && GetAllLocalGateway().Count == 0)
            {
                RenvetoSceneLogic.Current.DeleteAllLocalScene();
            }
        }
        /// <summary>
        /// Reads one gateway record from the home folder. When the top-level GwId is empty, the
        /// nested "getGwInfo" object of the same JSON is parsed and copied in through
        /// SetGatewayDataToLocalMemmory, which also calls ReSave on the record. An empty HomeId is
        /// filled with the current home's ID. Any read or parse failure is logged and yields null,
        /// which every caller skips.
        /// </summary>
        private ZbGateway GetGatewayFromFile(string file)
        {
            try
            {
                byte[] data = Global.ReadFileByHomeId(file);
                String content = Encoding.UTF8.GetString(data);
                ZbGateway GateWayTemp = JsonConvert.DeserializeObject<ZbGateway>(content);
                if (GateWayTemp.GwId == string.Empty)
                {
                    JObject jObject = JObject.Parse(content);
                    string getGwInfo = jObject["getGwInfo".ToString()].ToString();
                    ZbGatewayData.GetGwData gwData = JsonConvert.DeserializeObject<ZbGatewayData.GetGwData>(getGwInfo);
                    SetGatewayDataToLocalMemmory(GateWayTemp, gwData);
                }
                if (GateWayTemp.HomeId == string.Empty)
                {
                    GateWayTemp.HomeId = Config.Instance.Home.Id;
                }
                return GateWayTemp;
            }
            catch (Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex);
                return null;
            }
        }
        /// <summary>
        /// 把一个新网关添加到本地内存中
        /// </summary>
        /// <param name="zbGateway">网关实体类</param>
        /// <param name="mode">是否显示错误提示框</param>
        public bool AddNewGateway(ZbGateway zbGateway, ShowErrorMode mode, WriteLogMode logMode = WriteLogMode.NO)
        {
            // The home's location is sent first with messages suppressed; a failure returns false
            // at once, before the gateway is touched in the cloud or in memory. When the home has
            // no coordinates (both exactly zero), SetGatewaySite returns true without contacting
            // the gateway.
            bool err = SetGatewaySite(zbGateway, Config.Instance.Home.Longitude, Config.Instance.Home.Latitude, ShowErrorMode.NO);
            if (!err)
            {
                if (logMode == WriteLogMode.YES)
                {
                    RenvetoLogLogic.Current.WriteLog(-1, zbGateway.GwIP + " 设置经纬度失败");
                }
                return err;
            }
            //设置中立ID给网关
            int PingOK = DoAddGatewayToMemory(zbGateway, mode, logMode);
            if (PingOK == 0)
            {
                if (mode == ShowErrorMode.YES)
                {
                    string tipMsg = Language.StringByID(R.MyInternationalizationString.uTheGatewayInOtherResidenceMsg);
                    if (tipMsg.Contains("{0}"))
                    {
                        // The localized text may hold a {0} slot; it is filled with CRLF so the
                        // message splits over two lines. Text without the slot is shown unchanged.
                        tipMsg = string.Format(tipMsg, "\r\n");
                    }
                    ShowTipMsg(tipMsg);
                }
                if (logMode == WriteLogMode.YES)
                {
                    RenvetoLogLogic.Current.WriteLog(-1, zbGateway.GwIP + " 网关绑定在了当前账号下的不同住宅里面,云端不给绑定");
                }
                return false;
            }
            else if (PingOK == -1)
            {
                return false;
            }
            // Flags every form for a rebuild so the new gateway shows up.
            UserPage.Instance.RefreshAllForm = true;
            //只有一个模版可选的情况下直接选中
            if (Config.Instance.Home.TemplateMode == 2)
            {
                // In template mode 2, when exactly one template fits this gateway it is selected
                // for it at once; with zero or several candidates nothing is selected here.
                Dictionary<string, string> DicTemplare = TemplateData.TemplateCommonLogic.Current.GetGatewayCanSelectTemplateName(zbGateway);
                if (DicTemplare.Count == 1)
                {
                    foreach (string str in DicTemplare.Keys)
                    {
                        TemplateData.TemplateCommonLogic.Current.AddGatewayTemplateSelect(zbGateway.GwId, str);
                        break;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 添加一个虚拟网关
        /// </summary>
        public void AddVirtualGateway(string gatewayId)
        {
            // Creates a record flagged IsVirtual for the current home, saves it with ReSave and
            // stores it in the dictionary, replacing any record with the same ID. Unlike
            // GetRealGateway, this writes to dicGateway, not to ZbGateway.GateWayList.
            ZbGateway zbGateway = new ZbGateway();
            zbGateway.IsVirtual = true;
            zbGateway.GwId = gatewayId;
            zbGateway.HomeId = Config.Instance.HomeId;
            zbGateway.ReSave();
            dicGateway[gatewayId] = zbGateway;
        }
        /// <summary>
        /// Binds a reachable gateway to the current home and records it. Order: fetch its info over
        /// the local connection, write the current HomeId into it if it reports another one, bind
        /// it in the cloud, then save and merge. BindGatewaysExists stops with 0. A -1 from the
        /// cloud only queues the ID in the backup file and the add continues, so a gateway can be
        /// added offline and bound later by ResetComandToBindBackupGateway. A null gateway gives
        /// -1.
        /// </summary>
        private int DoAddGatewayToMemory(ZbGateway zbGateway, ShowErrorMode mode, WriteLogMode logMode = WriteLogMode.NO)
        {
            if (zbGateway == null)
            {
                if (mode == ShowErrorMode.YES)
                {
                    string tipMsg = Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg);
                    ShowTipMsg(tipMsg);
                }
                return -1;
            }

            //获取网关信息
            ZbGatewayData.GetGwData gatewayInfo = GetGatewayInfo(zbGateway, true, mode);
            if (gatewayInfo == null)
            {
                if (mode == ShowErrorMode.YES)
                {
                    string tip = Language.StringByID(R.MyInternationalizationString.uGetGatewayInfoFail);
                    ShowTipMsg(tip);
                }
                if (logMode == WriteLogMode.YES)
                {
                    RenvetoLogLogic.Current.WriteLog(-1, zbGateway.GwIP + " 获取网关信息失败");
                }
                return -1;
            }
            //如果网关绑定了其它住宅
            if (gatewayInfo.HomeId != Config.Instance.HomeId)
            {
                // A gateway whose HomeId differs from the current home is rewritten before the
                // cloud bind; if the gateway refuses or does not answer, nothing is stored locally
                // and -1 is returned.
                bool binIsSuccess = SetHomeIdToGateway(zbGateway.GwId, Config.Instance.HomeId, mode);
                if (!binIsSuccess)
                {
                    if (mode == ShowErrorMode.YES)
                    {
                        string tipMsg = Language.StringByID(R.MyInternationalizationString.uSetHomeIdToGatewayFail);
                        ShowTipMsg(tipMsg);
                    }
                    if (logMode == WriteLogMode.YES)
                    {
                        RenvetoLogLogic.Current.WriteLog(-1, zbGateway.GwIP + " 向网关设置住宅ID失败");
                    }
                    return -1;
                }
                // Keeps the caller's object in step with what was just written to the gateway, so
                // the ReSave below stores the current home.
                zbGateway.HomeId = Config.Instance.HomeId;
            }
            // Cloud result: 0 (already bound) returns 0 here with nothing stored locally; -1
            // (request error or any unexpected code) queues the ID and continues; 1 continues.
            int ret = SetGatewayIdToDataBase(zbGateway);
            if (ret == 0)
            {
                return ret;
            }
            else if (ret == -1)
            {
                BackupGatewayIdOnNotNetwork(zbGateway);
            }
            //添加网关
            string gwId = zbGateway.GwId;
            // A new gateway is saved and then read back through GetGatewayFromFile, so its
            // dictionary entry is built the same way ReFreshByLocal builds one. An existing entry
            // is reused.
            bool existGateway = IsGatewayExist(zbGateway);
            if (!existGateway)
            {
                zbGateway.ReSave();
                ZbGateway wayItem = GetGatewayFromFile(zbGateway.FilePath);
                dicGateway[gwId] = wayItem;
            }
            // Marking it as just seen lets CheckGatewayOnlineByFlage report it online straight
            // away.
            dicGateway[gwId].OnlineTime = DateTime.Now;
            // The dictionary copy receives the fresh info and is saved again; the caller's object
            // is updated in memory only (saveFile false).
            SetGatewayDataToLocalMemmory(dicGateway[gwId], gatewayInfo);
            SetGatewayDataToLocalMemmory(zbGateway, gatewayInfo, false);
            if (existGateway == false)
            {
                // Only a newly added record file is registered with the automatic backup list.
                RenvetoAutoBackupLogic.AddOrEditorFile(dicGateway[gwId].FilePath);
            }
            return 1;
        }
        /// <summary>
        /// 向网关设置住宅ID
        /// </summary>
        /// <param name="i_gwId"></param>
        /// <param name="HomeId"></param>
        /// <returns></returns>
        public bool SetHomeIdToGateway(string i_gwId, string HomeId, ShowErrorMode mode)
        {
            // The account sent with the home: AuthorityNo 1 sends the user's own Guid, other users
            // send the home's MainUserDistributedMark. An empty HomeId, as DeleteGateway passes to
            // unbind, leaves the account empty too.
            string homeControlAccount = string.Empty;
            if (HomeId != string.Empty)
            {
                if (UserCenterResourse.UserInfo.AuthorityNo == 1)
                {
                    homeControlAccount = Config.Instance.Guid;
                }
                else
                {
                    homeControlAccount = Config.Instance.Home.MainUserDistributedMark;
                }
            }
            // Cluster 0, command 82, sent on topic GwSetHomeId over the local connection with a 5
            // second wait for GwSetHomeId_Respon.
            JObject jobject = new JObject()
                    {
                           { "Cluster_ID", 0 },
                           { "Command", 82 },
                        };
            JObject data = new JObject()
                    {
                           { "HomeId", HomeId },
                           { "AccountId", homeControlAccount },
                        };
            jobject.Add("Data", data);
            ReceiptGatewayResult reResult = SendJobjectDataToGateway(i_gwId, "GwSetHomeId", jobject.ToString(), "GwSetHomeId_Respon", 5, true);
            // ErrorMsgDiv -1 shows the lost-gateway tip when mode allows; 0, which
            // SendJobjectDataToGateway sets when no reply arrives in time, fails without a
            // message. Every other value counts as success.
            if (reResult.ErrorMsgDiv == -1)
            {
                if (mode == ShowErrorMode.YES)
                {
                    string strErr = Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg);
                    ShowTipMsg(strErr);
                }
                return false;
            }
            else if (reResult.ErrorMsgDiv == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 添加网关到数据库
        /// </summary>
        /// <param name="zbGateway"></param>
        /// <returns></returns>
        private int SetGatewayIdToDataBase(ZbGateway zbGateway)
        {
            // Posts one ID to App/BindGatewayToHome and maps the result code: Success gives 1,
            // BindGatewaysExists gives 0, Error and any other code give -1. "NotCheck" is passed
            // in the list of codes handed to the request helper.
            BindGatewayPra PostValue = new BindGatewayPra();
            PostValue.BindGateways.Add(zbGateway.GwId);
            PostValue.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            string apiName = "App/BindGatewayToHome";
            bool isLowLetter = true;
            string code = UserCenterLogic.GetResultCodeByRequestHttps(apiName, isLowLetter, PostValue, new List<string> { "NotCheck" });
            if (code == "Error")
            {
                return -1;
            }
            else if (code == "BindGatewaysExists")
            {
                return 0;
            }
            else if (code != "Success")
            {
                return -1;
            }
            return 1;
        }
        /// <summary>
        /// 判断网关是否绑定住宅了
        /// </summary>
        /// <param name="zbGateway"></param>
        /// <returns></returns>
        public bool HomeIdIsEmpty(ZbGateway zbGateway)
        {
            return HomeIdIsEmpty(zbGateway.HomeId);
        }
        /// <summary>
        /// 判断网关是否绑定住宅了
        /// </summary>
        /// <param name="HomeId"></param>
        /// <returns></returns>
        public bool HomeIdIsEmpty(string HomeId)
        {
            // A HomeId counts as unbound when it is null, empty, or its first character is NUL
            // (char code 0): "\0abc" is unbound, "abc" is bound.
            if (string.IsNullOrEmpty(HomeId) || HomeId[0] == 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 重新绑定网关
        /// </summary>
        /// <param name="zbGateway"></param>
        /// <returns></returns>
        public int ReBindNewGateway(ZbGateway zbGateway, NormalViewControl btnMsg = null)
        {
            // Rebinds a gateway that has no home: location, then HomeId, then the cloud bind, then
            // a wait for the gateway to answer again before its info is merged as in
            // DoAddGatewayToMemory. Returns -1 on failure with the message already shown, 0 when
            // the cloud answers BindGatewaysExists, and 1 on success. It blocks for at least eight
            // seconds, so callers have to run it off the UI thread.
            if (zbGateway == null)
            {
                string tip = Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg);
                ShowTipMsg(tip);
                return -1;
            }
            // Unlike AddNewGateway, failures here show their messages (ShowErrorMode.YES).
            bool err = SetGatewaySite(zbGateway, Config.Instance.Home.Longitude, Config.Instance.Home.Latitude, ShowErrorMode.YES);
            if (!err)
            {
                return -1;
            }
            bool binIsSuccess = SetHomeIdToGateway(zbGateway.GwId, Config.Instance.HomeId, ShowErrorMode.YES);
            if (!binIsSuccess)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uSetHomeIdToGatewayFail);
                ShowTipMsg(msg);
                return -1;
            }
            //再把网关ID设置到数据库
            int ret = SetGatewayIdToDataBase(zbGateway);
            // 0 stops with nothing stored locally; -1 queues the ID for a later bind and the
            // rebind continues.
            if (ret == 0)
            {
                return ret;
            }
            else if (ret == -1)
            {
                Current.BackupGatewayIdOnNotNetwork(zbGateway);
            }
            //重启网关
            if (btnMsg == null)
            {
                // Without a label the wait text goes to the shared ProgressBar; otherwise it is
                // set on the given control through the main thread.
                ProgressBar.SetValue(Language.StringByID(R.MyInternationalizationString.uGatewayDataIsChangingPleaseWhait));
            }
            else
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    btnMsg.TextID = R.MyInternationalizationString.uGatewayDataIsChangingPleaseWhait;
                }, ShowErrorMode.YES);
            }
            //重启网关以后，重新获取网关数据
            Thread.Sleep(8 * 1000);
            // After an eight-second pause the info request is tried with count running 5 down to
            // 0, so up to six attempts, each failure followed by a four-second pause. Each attempt
            // itself waits up to five seconds for a reply, so the worst case is about 8 + 6 × (5 +
            // 4) = 62 seconds before the failure message.
            ZbGatewayData.GetGwData gatewayInfo = null;
            int count = 5;
            while (count >= 0)
            {
                gatewayInfo = GetGatewayInfo(zbGateway, true, ShowErrorMode.NO);
                if (gatewayInfo != null)
                {
                    break;
                }
                count--;
                Thread.Sleep(4 * 1000);
            }
            if (gatewayInfo == null)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGetGatewayInfoFail);
                ShowTipMsg(msg);
                return -1;
            }
            // Same merge as in DoAddGatewayToMemory: a new gateway is saved and read back, the
            // dictionary copy gets the fresh info and OnlineTime, and only a new file is
            // registered for automatic backup.
            string gwId = zbGateway.GwId;
            bool existGateway = Current.IsGatewayExist(zbGateway);
            if (!existGateway)
            {
                zbGateway.ReSave();
                ZbGateway wayItem = GetGatewayFromFile(zbGateway.FilePath);
                dicGateway[gwId] = wayItem;
            }
            dicGateway[gwId].OnlineTime = DateTime.Now;
            SetGatewayDataToLocalMemmory(dicGateway[gwId], gatewayInfo);
            SetGatewayDataToLocalMemmory(zbGateway, gatewayInfo, false);
            if (existGateway == false)
            {
                RenvetoAutoBackupLogic.AddOrEditorFile(dicGateway[gwId].FilePath);
            }
            // Flags all forms for a rebuild and, in template mode 2, selects the only fitting
            // template, exactly as AddNewGateway does.
            UserPage.Instance.RefreshAllForm = true;
            //只有一个模版可选的情况下直接选中
            if (Config.Instance.Home.TemplateMode == 2)
            {
                Dictionary<string, string> DicTemplare = TemplateData.TemplateCommonLogic.Current.GetGatewayCanSelectTemplateName(zbGateway);
                if (DicTemplare.Count == 1)
                {
                    foreach (string str in DicTemplare.Keys)
                    {
                        TemplateData.TemplateCommonLogic.Current.AddGatewayTemplateSelect(zbGateway.GwId, str);
                        break;
                    }
                }
            }
            return 1;
        }
        /// <summary>
        /// 修改网关名字
        /// </summary>
        /// <param name="gatewayName">网关名字</param>
        /// <returns></returns>
        public bool ReName(ZbGateway zbGateway, string gatewayName)
        {
            // The name is cut to at most 32 UTF-8 bytes. The buffer is 32 bytes whatever the
            // input, so a shorter name decodes with trailing NUL characters: "Hall" (4 bytes)
            // becomes "Hall" followed by 28 '\0'. That padded string is what is sent and stored.
            byte[] destination = new byte[32];
            byte[] sourceArray = Encoding.UTF8.GetBytes(gatewayName);
            Array.Copy(sourceArray, 0, destination, 0, 32 > sourceArray.Length ? sourceArray.Length : 32);
            gatewayName = Encoding.UTF8.GetString(destination);
            JObject jobject = new JObject()
                    {
                           { "Cluster_ID", 0 },
                           { "Command", 91 },
                        };
            JObject data = new JObject()
                    {
                           { "GwName", gatewayName },
                        };
            jobject.Add("Data", data);
            // Cluster 0, command 91, topic GwReName, with the default five-second wait and Send
            // rather than SendLocation.
            ReceiptGatewayResult reResult = SendJobjectDataToGateway(zbGateway.GwId, "GwReName", jobject.ToString(), "GwReName_Respon");
            // An error reply from the gateway is shown as its translated text; a timeout shows the
            // rename-failed message with the timeout note appended. In both cases nothing local
            // changes.
            if (reResult.ErrorMsg != null)
            {
                ShowTipMsg(reResult.ErrorMsg);
                return false;
            }
            if (reResult.ErrorMsgDiv == 0)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGatewayReNameFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg);
                ShowTipMsg(msg);
                return false;
            }
            string gwId = zbGateway.GwId;
            // Precondition: the gateway must already be in dicGateway, because the indexer throws
            // for an unknown ID.
            dicGateway[gwId].GwName = gatewayName;
            dicGateway[gwId].ReSave();
            RenvetoAutoBackupLogic.AddOrEditorFile(zbGateway.FilePath);
            return true;
        }
        /// <summary>
        /// 执行切换网关动作
        /// </summary>
        /// <returns></returns>
        public bool DoSwitchGateway(string gatewayId)
        {
            // The selection is saved only after the gateway's data has loaded, so on failure the
            // previous selection stays in place.
            bool ret = GetOnlineGatewayInfo(gatewayId);
            if (ret == false)
            {
                return false;
            }
            SaveGatewayIdToLocation(gatewayId);
            UserPage.Instance.RefreshAllForm = true;
            return true;
        }
        /// <summary>
        /// 获取在线网关的相关信息，如果获取到了的话
        /// </summary>
        /// <returns></returns>
        private bool GetOnlineGatewayInfo(string gatewayId)
        {
            // The progress bar shown here is closed on every exit path below. GetRealGateway
            // returns true for any ID, so realWay is never null afterwards; an ID absent from
            // GateWayList gives a new entry flagged IsVirtual.
            ProgressBar.Show("");
            ZbGateway realWay = null;
            bool ret = true;
            // A gateway reporting no home is rebound first. 0 and -1 end the switch; success
            // already fetched fresh info, so ret becomes false to skip the second fetch.
            if (GetRealGateway(ref realWay, gatewayId) && Current.HomeIdIsEmpty(realWay.HomeId))
            {
                int PingOK = ReBindNewGateway(realWay);
                if (PingOK == 0)
                {
                    ShowTipMsg(Language.StringByID(R.MyInternationalizationString.uUnKnowErrorAndResetAgain));
                    ProgressBar.Close(false);
                    return false;
                }
                else if (PingOK == -1)
                {
                    ProgressBar.Close(false);
                    return false;
                }
                ret = false;
            }
            if (ret)
            {
                // Otherwise the info is fetched through Send, with messages shown, which both
                // checks that the gateway answers and refreshes its records; no reply ends the
                // switch.
                ZbGatewayData.GetGwData gatewayInfo = GetGatewayInfo(realWay, false);
                if (gatewayInfo == null)
                {
                    ProgressBar.Close(false);
                    return false;
                }
            }
            // Only for a main gateway (IsMainGateway gives 1) is the scene list UI refreshed.
            if (IsMainGateway(realWay) == 1)
            {
                RenvetoSceneLogic.Current.RefreshSceneUIList(false);
            }
            // Loads this gateway's devices into memory; -1 from that call fails the whole switch.
            int ReFreshTag = LocalDevice.Current.SetDeviceToMemmoryByGateway(realWay.GwId, false);
            ProgressBar.Close(false);
            if (ReFreshTag == -1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 把选中网关的ID记录下来
        /// </summary>
        public void SaveGatewayIdToLocation(string gatewayId)
        {
            // Updates the in-memory selection and writes it to the file that
            // RefreshAppOldSelectGatewayId reads back.
            GatewayResourse.AppOldSelectGatewayId = gatewayId;
            RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.AppOldSelectGatewayFile, GatewayResourse.AppOldSelectGatewayId);
        }
        /// <summary>
        /// 删除网关
        /// </summary>
        /// <param name="zbGatewayID">同步网关ID</param>
        /// <returns></returns>
        public bool DeleteGateway(string zbGatewayID)
        {
            // Order: clear the HomeId on the gateway while its connection is still open (result
            // ignored), release it in the cloud, delete the local record and its devices, drop it
            // from GateWayList, then force-close its connection. The method returns true whatever
            // the gateway or cloud answered.
            ZbGateway realWay = null;
            GetRealGateway(ref realWay, zbGatewayID);
            if (realWay != null)
            {
                SetHomeIdToGateway(realWay.GwId, string.Empty, ShowErrorMode.NO);
            }
            DeleteDataBaseGateway(zbGatewayID);
            DeleteGatewayFile(zbGatewayID);
            ZbGateway.GateWayList.RemoveAll(obj => obj.GwId == zbGatewayID);
            if (realWay != null)
            {
                realWay.CloseLocalConnectionOnForce();
            }
            return true;
        }

        /// <summary>
        /// 删除网关的文件。
        /// </summary>
        /// <param name="zbGatewayID"></param>
        public void DeleteGatewayFile(string zbGatewayID)
        {
            // Only gateways in dicGateway are handled; any other ID returns without touching
            // files, devices or scenes.
            if (!dicGateway.ContainsKey(zbGatewayID))
            {
                return;
            }
            // The path is read before Remove, because the entry is gone afterwards and the path is
            // still needed for the file and the backup list.
            string filePath = dicGateway[zbGatewayID].FilePath;
            if (Global.IsExistsByHomeId(filePath))
            {
                Global.DeleteFilebyHomeId(filePath);
            }
            dicGateway.Remove(zbGatewayID);
            RenvetoAutoBackupLogic.DeleteFile(filePath);
            ////删除网关所属设备
            List<CommonDevice> listDel = LocalDevice.Current.GetDeviceByGatewayID(zbGatewayID);
            foreach (CommonDevice device in listDel)
            {
                LocalDevice.Current.DeleteMemmoryDevice(device, true);
                LocalDevice.Current.DeleteMemmoryOtaDevice(device.DeviceAddr, 200);
            }
            // IsMainGateway searches ZbGateway.GateWayList, not dicGateway; DeleteGateway calls
            // this before removing the gateway from that list, so the main flag can still be
            // found. For a main gateway, every scene file named by any room is deleted, e.g. scene
            // 5 gives Scene_5.json.
            if (IsMainGateway(zbGatewayID) == 1)
            {
                List<Room> listRoom = RenvetoRoomLogic.Current.GetAllListRooms();
                foreach (Room roomItem in listRoom)
                {
                    foreach (int sceneID in roomItem.ListSceneId)
                    {
                        if (Global.IsExistsByHomeId(string.Format("Scene_{0}.json", sceneID)))
                        {
                            Global.DeleteFilebyHomeId(string.Format("Scene_{0}.json", sceneID));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 刷新网关在线状态，局域网中没有在线网关时通过云端判断
        /// </summary>
        public void RefreshGatewayOnlineStatu(List<ZbGateway> listGateway)
        {
            // Each passed gateway is swapped for its GateWayList entry, which GetRealGateway
            // creates if missing, so the online times checked below are those of the connection
            // objects.
            List<ZbGateway> listItem = new List<ZbGateway>();
            for (int i = 0; i < listGateway.Count; i++)
            {
                ZbGateway pram = null;
                if (GetRealGateway(ref pram, listGateway[i]))
                {
                    listItem.Add(pram);
                }
                else
                {
                    listItem.Add(listGateway[i]);
                }
            }
            // The cloud is asked only when none of these gateways was heard from on the LAN
            // recently.
            if (CheckHadGatewayInWifi(listItem) == false)
            {
                RefreshGatewayOnlineOnRemode(listItem);
            }
        }
        /// <summary>
        /// 检测是否有网关在局域网中
        /// </summary>
        /// <param name="listGateway"></param>
        private bool CheckHadGatewayInWifi(List<ZbGateway> listGateway)
        {
            foreach (ZbGateway item in listGateway)
            {
                // A gateway counts as recently heard when its OnlineTime is within twice
                // Application.SendTime seconds: with SendTime 10, anything heard in the last 20
                // seconds.
                if ((DateTime.Now - item.OnlineTime).TotalSeconds <= ZigBee.Common.Application.SendTime * 2)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 网关远程时检测网关在线
        /// </summary>
        private void RefreshGatewayOnlineOnRemode(List<ZbGateway> listGateway)
        {
            // A null cloud list changes nothing. Gateways the cloud marks MQTT online get
            // OnlineTime set to now, so later flag checks see them online; others keep their old
            // time.
            Dictionary<string, GatewayResult> DbGateway = RenvetoGatewayLogic.Current.GetGateWayListFromDataBase();
            if (DbGateway == null)
            {
                return;
            }
            foreach (ZbGateway item in listGateway)
            {
                if (item == null) continue;
                string gwId = item.GwId;
                if (DbGateway.ContainsKey(gwId) && DbGateway[gwId].MqttOnlineStatus)
                {
                    item.OnlineTime = DateTime.Now;
                }
            }
        }
        /// <summary>
        /// 检测网关是否在线，这边只是从网关参数中判断是否通讯超时
        /// </summary>
        /// <param name="zbGateway"></param>
        /// <returns></returns>
        public bool CheckGatewayOnlineByMemory(ZbGateway zbGateway)
        {
            // The dictionary copy is preferred because RefreshGatewayOnlineTime and the status
            // pushes update OnlineTime there; the passed object is used only for gateways the
            // dictionary does not hold.
            if (zbGateway == null)
            {
                return false;
            }
            string gwId = zbGateway.GwId;
            if (dicGateway.ContainsKey(gwId))
            {
                return CheckGatewayOnlineByFlage(dicGateway[gwId]);
            }
            return CheckGatewayOnlineByFlage(zbGateway);
        }
        /// <summary>
        /// 刷新网关在线时间。
        /// </summary>
        /// <param name="i_gatewayId"></param>
        public void RefreshGatewayOnlineTime(string i_gatewayId)
        {
            try
            {
                // Exceptions are swallowed so a failure while stamping the time never reaches the
                // caller.
                if (dicGateway.ContainsKey(i_gatewayId))
                {
                    dicGateway[i_gatewayId].OnlineTime = DateTime.Now;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// 检测网关在线状态, 通过flag检测 (远程40S，本地15S)
        /// </summary>
        /// <param name="zbGateway"></param>
        private bool CheckGatewayOnlineByFlage(ZbGateway zbGateway)
        {
            // The window depends on the current connect mode: 40 seconds for Remote, 15 seconds
            // for WIFI and any other value, including the enum default before
            // CheckGatewayByConnectChanged is called. A gateway last heard 20 seconds ago is
            // online remotely but offline on WIFI.
            if (nowGwConnectMode == GatewayConnectMode.Remote)
            {
                return (DateTime.Now - zbGateway.OnlineTime).TotalSeconds <= 40;
            }
            return (DateTime.Now - zbGateway.OnlineTime).TotalSeconds <= 15;
        }

        /// <summary>
        /// 获取查询列表
        /// </summary>
        /// <returns></returns>
        public List<ZbGateway> GetAllGatewayFromGateway()
        {
            // Works on a copy of GateWayList and returns the live connection objects that belong
            // to the current home and also have a record in dicGateway.
            List<ZbGateway> listItem = new List<ZbGateway>();
            listItem.AddRange(ZbGateway.GateWayList);
            List<ZbGateway> listGateway = new List<ZbGateway>();
            //过滤一下网关
            foreach (ZbGateway item in listItem)
            {
                // Gateways whose HomeId differs from the current home are skipped even when their
                // ID is in the dictionary.
                if (Config.Instance.HomeId != item.HomeId) continue;
                string gatewayId = item.GwId;
                if (dicGateway.ContainsKey(gatewayId))
                {
                    listGateway.Add(item);
                }
            }
            return listGateway;
        }

        /// <summary>
        /// 获取本地所有网关
        /// </summary>
        /// <returns></returns>
        public List<ZbGateway> GetAllLocalGateway()
        {
            // Copies the values under the lock, so callers can iterate the result while the
            // dictionary changes.
            List<ZbGateway> listGateway = new List<ZbGateway>();
            lock (dicGateway)
            {
                foreach (ZbGateway item in dicGateway.Values)
                {
                    listGateway.Add(item);
                }
            }
            return listGateway;
        }

        /// <summary>
        /// 获取本地网关
        /// </summary>
        public ZbGateway GetLocalGateway(string gatewayId)
        {
            // Returns the stored record for the ID, or null when the dictionary has none.
            if (dicGateway.ContainsKey(gatewayId))
            {
                return dicGateway[gatewayId];
            }
            return null;
        }
        /// <summary>
        /// 获取所有网关的文件以gw开头的文件
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllGatewayFile()
        {
            List<string> listFilePath = new List<string>();
            // The prefix test is a plain StartsWith, so it is case-sensitive and names such as
            // "gateway_x" are not picked up.
            List<string> file = RenvetoFileLogic.Current.GetRootPathListFile();
            foreach (string pth in file)
            {
                if (pth.StartsWith(gwFirstName))
                {
                    listFilePath.Add(pth);
                }
            }
            return listFilePath;
        }
        /// <summary>
        /// 获取一个实体网关，如果有虚拟网关返回的是虚拟网关
        /// </summary>
        /// <returns></returns>
        public bool GetRealGateway(ref ZbGateway zbGateway, ZbGateway tagartWay)
        {
            // A null target returns false without touching GateWayList or the ref argument.
            if (tagartWay == null)
            {
                return false;
            }
            return GetRealGateway(ref zbGateway, tagartWay.GwId);
        }
        /// <summary>
        /// 获取一个实体网关，如果有虚拟网关返回的是虚拟网关
        /// </summary>
        /// <returns></returns>
        public bool GetRealGateway(ref ZbGateway zbGateway, string gwId)
        {

            // Succeeds for every ID: an existing GateWayList entry is returned as is, otherwise a
            // new entry flagged IsVirtual with the current HomeId is appended, so later lookups
            // and sends find it.
            ZbGateway zbGwTemp = ZbGateway.GateWayList.Find(obj => obj.GwId == gwId);
            if (zbGwTemp == null)
            {
                zbGwTemp = new ZbGateway();
                zbGwTemp.IsVirtual = true;
                zbGwTemp.GwId = gwId;
                zbGwTemp.HomeId = Config.Instance.HomeId;
                ZbGateway.GateWayList.Add(zbGwTemp);
            }
            zbGateway = zbGwTemp;
            return true;
        }
        /// <summary>
        /// 往网关录入信道ID
        /// </summary>
        public int GetGatewayChannelId(ZbGateway zbGateway)
        {
            // Cluster 64512, command 8 on topic ZbGw/GetChannel. The handler is attached before
            // sending so a fast reply is not lost, and the thread polls every 100 ms, at most 30
            // times (about three seconds). It returns -1 after showing a timeout message.
            ZbGateway realWay = null;
            if (!GetRealGateway(ref realWay, zbGateway))
            {
                ShowTipMsg(Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg));
                return -1;
            }
            int i_channelId = -1;
            Action<string, string> MessageAction = (topic, message) =>
            {
                // The gateway prefix is taken from the incoming topic, so
                // "ab12/ZbGw/GetChannel_Respon" gives "ab12" and matches; other topics are
                // ignored.
                string gwTopic = topic.Split('/')[0];
                //返回连接状态
                if (topic == gwTopic + "/ZbGw/GetChannel_Respon")
                {
                    JObject jobject = JObject.Parse(message);
                    i_channelId = Convert.ToInt32(jobject["Data"]["Channel"].ToString());
                }
            };
            // The handler is detached once waiting ends, so a reply that arrives later no longer
            // writes to this call's variable.
            realWay.Actions += MessageAction; ;
            JObject sendJobject = new JObject()
            {
                { "Cluster_ID", 64512 },
                { "Command", 8 },
            };
            realWay.Send("ZbGw/GetChannel", sendJobject.ToString(), false);
            int loopCount = 0;
            while (i_channelId == -1)
            {
                System.Threading.Thread.Sleep(100);
                loopCount++;
                if (loopCount >= 3 * 10)
                {
                    break;
                }
            }
            realWay.Actions -= MessageAction;
            if (i_channelId == -1)
            {
                string strErr = Language.StringByID(R.MyInternationalizationString.uGetGatewayChannelIdFail);
                strErr = UserCenterLogic.CombineGatewayTimeOutMsg(strErr);
                ShowTipMsg(strErr);
            }
            return i_channelId;
        }
        /// <summary>
        /// 往网关录入MAC地址
        /// </summary>
        public string GetGatewayCoordinatorMac(ZbGateway zbGateway)
        {
            // Same request pattern as GetGatewayChannelId, with command 13 and the MacAddr field
            // of GetMac_Respon; returns null after a timeout message when no reply arrives within
            // about three seconds.
            ZbGateway realWay = null;
            if (!GetRealGateway(ref realWay, zbGateway))
            {
                ShowTipMsg(Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg));
                return null;
            }
            string macAdd = null;
            Action<string, string> MessageAction = (topic, message) =>
            {
                string gwTopic = topic.Split('/')[0];
                //返回连接状态
                if (topic == gwTopic + "/ZbGw/GetMac_Respon")
                {
                    JObject jobject = JObject.Parse(message);
                    macAdd = jobject["Data"]["MacAddr"].ToString();
                }
            };
            realWay.Actions += MessageAction; ;
            JObject sendJobject = new JObject()
            {
                { "Cluster_ID", 64512 },
                { "Command", 13 },
            };
            realWay.Send("ZbGw/GetMac", sendJobject.ToString(), false);
            int loopCount = 0;
            while (macAdd == null)
            {
                System.Threading.Thread.Sleep(100);
                loopCount++;
                if (loopCount >= 3 * 10)
                {
                    break;
                }
            }
            realWay.Actions -= MessageAction;
            if (macAdd == null)
            {
                string strErr = Language.StringByID(R.MyInternationalizationString.uGetGatewayCoordinatorMacFail);
                strErr = UserCenterLogic.CombineGatewayTimeOutMsg(strErr);
                ShowTipMsg(strErr);
            }
            return macAdd;
        }
        /// <summary>
        /// 往网关录入PanID
        /// </summary>
        public int GetGatewayPanId(ZbGateway zbGateway)
        {
            // Same request pattern with command 12, reading PANID from GetPanId_Respon; -1 means
            // no reply within about three seconds.
            ZbGateway realWay = null;
            if (!GetRealGateway(ref realWay, zbGateway))
            {
                ShowTipMsg(Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg));
                return -1;
            }
            int panId = -1;
            Action<string, string> MessageAction = (topic, message) =>
            {
                string gwTopic = topic.Split('/')[0];
                //返回连接状态
                if (topic == gwTopic + "/ZbGw/GetPanId_Respon")
                {
                    JObject jobject = JObject.Parse(message);
                    panId = Convert.ToInt32(jobject["Data"]["PANID"].ToString());
                }
            };
            realWay.Actions += MessageAction; ;
            JObject sendJobject = new JObject()
            {
                { "Cluster_ID", 64512 },
                { "Command", 12 },
            };
            realWay.Send("ZbGw/GetPanId", sendJobject.ToString(), false);
            int loopCount = 0;
            while (panId == -1)
            {
                System.Threading.Thread.Sleep(100);
                loopCount++;
                if (loopCount >= 3 * 10)
                {
                    break;
                }
            }
            realWay.Actions -= MessageAction;
            if (panId == -1)
            {
                string strErr = Language.StringByID(R.MyInternationalizationString.uGetGatewayPanIDFail);
                strErr = UserCenterLogic.CombineGatewayTimeOutMsg(strErr);
                ShowTipMsg(strErr);
            }
            return panId;
        }
        /// <summary>
        /// 录入网关自动备份状态
        /// </summary>
        public int GetGatewayAutoBackupStatu(ZbGateway zbGateway)
        {
            // Cluster 0, command 6205 with AutoBackup 1 asks for the current state; the reply's
            // AutoBackupStatus is returned. The wait is up to 60 polls of 100 ms (six seconds),
            // and -1 means no reply.
            ZbGateway realWay = null;
            if (!GetRealGateway(ref realWay, zbGateway))
            {
                ShowTipMsg(Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg));
                return -1;
            }
            int statu = -1;
            Action<string, string> MessageAction = (topic, message) =>
            {
                string gwTopic = topic.Split('/')[0];
                //返回连接状态
                if (topic == gwTopic + "/GatewayAutoBackup_Respon")
                {
                    JObject jobject = JObject.Parse(message);
                    statu = Convert.ToInt32(jobject["Data"]["AutoBackupStatus"].ToString());
                }
            };
            realWay.Actions += MessageAction; ;
            JObject sendJobject = new JObject()
            {
                { "Cluster_ID", 0 },
                { "Command", 6205 },
            };
            JObject dataody = new JObject()
            {
                { "AutoBackup", 1 },
            };
            sendJobject.Add("Data", dataody);
            realWay.Send("GatewayAutoBackup", sendJobject.ToString(), false);
            int loopCount = 0;
            while (statu == -1)
            {
                System.Threading.Thread.Sleep(100);
                loopCount++;
                if (loopCount >= 3 * 20)
                {
                    break;
                }
            }
            realWay.Actions -= MessageAction;
            if (statu == -1)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGetGatewayAutoBackupStatuFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg);
                ShowTipMsg(msg);
            }
            return statu;
        }
        /// <summary>
        /// 设置网关自动备份状态
        /// </summary>
        /// <param name="statu"></param>
        public bool SetGatewayAutoBackupStatu(ZbGateway zbGateway, bool statu)
        {
            // Uses the same command as GetGatewayAutoBackupStatu but with AutoBackup 2 for true
            // and 3 for false. Any reply value counts as success; only a timeout returns false.
            ZbGateway realWay = null;
            if (!GetRealGateway(ref realWay, zbGateway))
            {
                ShowTipMsg(Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg));
                return false;
            }
            int result = -1;
            Action<string, string> MessageAction = (topic, message) =>
            {
                string gwTopic = topic.Split('/')[0];
                //返回连接状态
                if (topic == gwTopic + "/GatewayAutoBackup_Respon")
                {
                    JObject jobject = JObject.Parse(message);
                    result = Convert.ToInt32(jobject["Data"]["AutoBackupStatus"].ToString());
                }
            };
            realWay.Actions += MessageAction; ;
            JObject sendJobject = new JObject()
            {
                { "Cluster_ID", 0 },
                { "Command", 6205 },
            };
            JObject dataody = new JObject()
            {
                {"AutoBackup",statu?2:3},
            };
            sendJobject.Add("Data", dataody);
            realWay.Send("GatewayAutoBackup", sendJobject.ToString(), false);
            int loopCount = 0;
            while (result == -1)
            {
                System.Threading.Thread.Sleep(100);
                loopCount++;
                if (loopCount >= 3 * 20)
                {
                    break;
                }
            }
            realWay.Actions -= MessageAction;
            if (result == -1)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uSetGatewayAutoBackupStatuFail);
                msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg);
                ShowTipMsg(msg);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取网关名字
        /// </summary>
        /// <param name="zbGateway"></param>
        /// <returns></returns>
        public string GetGatewayName(ZbGateway zbGateway)
        {
            // Name priority: a gateway not in the dictionary returns the passed object's GwName as
            // is; otherwise the stored GwName; if that is empty, the remark name of the model
            // found by LinuxImageType; otherwise an empty string.
            if (zbGateway == null)
            {
                return string.Empty;
            }
            string gatewayId = zbGateway.GwId;
            if (!dicGateway.ContainsKey(gatewayId))     //如果网关在内存不存在
            {
                return zbGateway.GwName;
            }
            ZbGateway gw = dicGateway[gatewayId];
            //先获取网关简洁名字
            string simpleGwName = GetGatewaySimpleName(gw);
            // A stored non-empty name wins over any model name.
            if (!string.IsNullOrEmpty(simpleGwName))
            {
                return simpleGwName;
            }
            // The model lookup is keyed by LinuxImageType as text, e.g. 11 becomes "11".
            DeviceNameContent content = LocalDevice.Current.GetDeviceModelIdNameInfo(gw.LinuxImageType.ToString());
            if (content != null)
            {
                return content.A备注名字;
            }
            return string.Empty;
        }
        /// <summary>
        /// 获取网关的简洁名字
        /// </summary>
        /// <param name="zbGateway"></param>
        /// <returns></returns>
        private string GetGatewaySimpleName(ZbGateway zbGateway)
        {
            if (zbGateway == null)
            {
                return string.Empty;
            }
            return zbGateway.GwName;
        }
        /// <summary>
        /// 设置网关的图标
        /// </summary>
        /// <param name="zbGateway"></param>
        /// <returns></returns>
        public void SetGatewayImageText(Button button, ZbGateway zbGateway)
        {
            // The default text (uUnDistinguishTheGatewayDevice) is set first, so the button keeps
            // it whenever no model name is found.
            button.TextID = R.MyInternationalizationString.uUnDistinguishTheGatewayDevice;
            string gatewayId = zbGateway.GwId;
            if (!dicGateway.ContainsKey(gatewayId))
            {
                // For a gateway not in the dictionary, LinuxImageType -1 is treated as not yet
                // fetched: the info is requested on a background thread, only the passed object is
                // updated (not saved), and the label is set on the main thread once a reply
                // arrives.
                if (zbGateway.LinuxImageType != -1)
                {
                    DeviceNameContent content = LocalDevice.Current.GetDeviceModelIdNameInfo(zbGateway.LinuxImageType.ToString());
                    if (content != null)
                    {
                        button.Text = content.A官方名字;
                    }
                }
                else
                {
                    RenvetoThreadLogic.Current.RunThread(() =>
                    {
                        ZbGatewayData.GetGwData result = GetGatewayInfo(zbGateway, false, ShowErrorMode.NO);
                        if (result != null)
                        {
                            SetGatewayDataToLocalMemmory(zbGateway, result, false);
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                DeviceNameContent content = LocalDevice.Current.GetDeviceModelIdNameInfo(zbGateway.LinuxImageType.ToString());
                                if (content != null)
                                {
                                    button.Text = content.A官方名字;
                                }
                            }, ShowErrorMode.YES);
                        }
                    }, ShowErrorMode.YES);
                }
                return;
            }
            // A stored gateway uses its own LinuxImageType directly with no request.
            DeviceNameContent content1 = LocalDevice.Current.GetDeviceModelIdNameInfo(zbGateway.LinuxImageType.ToString());
            if (content1 != null)
            {
                button.Text = content1.A官方名字;
            }
        }
        /// <summary>
        /// 获取网关信息
        /// </summary>
        /// <returns></returns>
        public ZbGatewayData.GetGwData GetGatewayInfo(ZbGateway zbGateway, bool useLocalConnect, ShowErrorMode mode = ShowErrorMode.YES)
        {
            // Cluster 0, command 95 on topic GetZbGwInfo with a five-second wait. Success needs
            // ErrorMsgDiv 1; SendJobjectDataToGateway changes that value only to 0, on timeout.
            // Failure shows an error-style message when mode allows and returns null.
            JObject jobject = new JObject()
            {
                       { "Cluster_ID", 0 },
                       { "Command", 95 },
            };
            ReceiptGatewayResult reResult = SendJobjectDataToGateway(zbGateway.GwId, "GetZbGwInfo", jobject.ToString(), "GetZbGwInfo_Respon", 5, useLocalConnect);
            if (reResult.ErrorMsgDiv != 1)
            {
                if (mode == ShowErrorMode.YES)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uGetGatewayInfoFail);
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg);
                    ShowErrorMsg(msg);
                }
                return null;
            }
            // The reply's Data object is parsed into the gateway info.
            ZbGatewayData.GetGwData gwData = JsonConvert.DeserializeObject<ZbGatewayData.GetGwData>(reResult.ReceiptData);
            string gwId = zbGateway.GwId;
            // The dictionary copy receives the info and is saved; the caller's object is updated
            // in memory only, so both report the same values afterwards.
            if (dicGateway.ContainsKey(gwId))
            {
                ZbGateway localGw = dicGateway[gwId];
                SetGatewayDataToLocalMemmory(localGw, gwData);
            }
            SetGatewayDataToLocalMemmory(zbGateway, gwData, false);
            return gwData;
        }
        /// <summary>
        /// 把网关的基础信息设置到内存中
        /// </summary>
        /// <param name="localWay">本地网关</param>
        /// <param name="data">获取来的网关</param>
        /// <param name="saveFile">是否保存文件</param>
        private void SetGatewayDataToLocalMemmory(ZbGateway localWay, ZbGatewayData.GetGwData data, bool saveFile = true)
        {
            // Either argument null leaves everything unchanged.
            if (localWay == null || data == null)
            {
                return;
            }
            // All fields come from the reply, including GwId, so the record takes the ID the
            // gateway reports.
            localWay.GwId = data.GwId;                                    ///网关ID
            localWay.GwName = data.GwName;                                ///网关名称
            localWay.GwSerialNum = data.GWSN;                             ///序列号
            // IsDominant 1 marks a main gateway; any other value clears the flag.
            localWay.IsMainGateWay = (data.IsDominant == 1 ? 1 : 0) != 0; ///是否是主网关
            localWay.GwIP = data.GwIP;                                    ///网关Ip
            localWay.GwMac = data.GwMac;                                  ///网关Mac
            localWay.LinuxImageType = data.LinuxImageType;                ///linux镜像ID
            localWay.LinuxHardVersion = data.LinuxHWVersion;              ///Linux硬件版本
            localWay.LinuxFirmwareVersion = data.LinuxFWVersion;          ///Linux固件版本
            localWay.CoordinatorHardVersion = data.ZbHWVersion;           ///zb硬件版本
            localWay.CoordinatorFirmwareVersion = data.ZbFWVersion;       ///zb固件版本
            localWay.CoordinatorImageId = data.ZbImageType;               ///zb镜像ID
            localWay.DriveCodeList = data.DriveCodeList;                  ///驱动列表
            localWay.GwVersionDate = data.AppVersion;                     //网关版本号
            // Any successful info fetch also counts as proof the gateway is online.
            localWay.OnlineTime = DateTime.Now;
            if (saveFile)
            {
                localWay.ReSave();
            }
        }
        /// <summary>
        /// 清除掉所有网关的连接状态
        /// </summary>
        public void ClearAllRealGatewayConection(bool roadGateway)
        {
            // Force-closes the local connection of every object in GateWayList.
            for (int i = 0; i < ZbGateway.GateWayList.Count; i++)
            {
                ZbGateway.GateWayList[i].CloseLocalConnectionOnForce();
            }
            // With roadGateway true, gateways read from the record files are appended to
            // GateWayList unless an entry with the same GwId is already there; records that fail
            // to load are skipped.
            if (roadGateway)
            {
                List<string> listFilePath = GetAllGatewayFile();
                foreach (string filePath in listFilePath)
                {
                    ZbGateway gateway = GetGatewayFromFile(filePath);
                    if (gateway != null)
                    {
                        ZbGateway oldItem = ZbGateway.GateWayList.Find(obj => (obj != null && obj.GwId == gateway.GwId));
                        if (oldItem == null)
                        {
                            ZbGateway.GateWayList.Add(gateway);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 获取网关所有可用的新版本
        /// </summary>
        /// <returns></returns>
        public List<FirmwareVersionInfo> GetGatewayAllNewVersion(ZbGateway zbGateway, ShowErrorMode mode = ShowErrorMode.YES)
        {
            //判断是否是虚拟过来的家庭
            if (Config.Instance.Home.IsVirtually || Config.Instance.Home.IsShowTemplate)
            {
                // A virtual or template home sends no request and returns three null slots, the
                // same count as a normal result without drive entries.
                List<FirmwareVersionInfo> listTemp = new List<FirmwareVersionInfo>();
                listTemp.Add(null);
                listTemp.Add(null);
                listTemp.Add(null);
                return listTemp;
            }
            // Fetches fresh info through Send, which also updates the dictionary copy; the
            // versions below are then read from that copy. A gateway not in the dictionary gives
            // null.
            ZbGatewayData.GetGwData gatewayInfo = GetGatewayInfo(zbGateway, false, mode);
            if (gatewayInfo == null)
            {
                return null;
            }
            ZbGateway gatewayDevice = GetLocalGateway(zbGateway.GwId);
            if (gatewayDevice == null)
            {
                return null;
            }
            // The Linux firmware info is registered first; when that call returns 1, the
            // coordinator and any drive firmware info are registered as well.
            int needAddAllVd = RenvetoFirmwareUpdateLogic.AddFirmwareVersionInfo(FirmwareLevelType.Linux, gatewayDevice.LinuxHardVersion.ToString(), gatewayDevice.LinuxImageType.ToString());
            if (needAddAllVd == 1)
            {
                RenvetoFirmwareUpdateLogic.AddFirmwareVersionInfo(FirmwareLevelType.A协调器, gatewayDevice.CoordinatorHardVersion.ToString(), gatewayDevice.CoordinatorImageId.ToString());
            }
            // Positions are fixed: slot 0 holds the Linux entry, slot 1 the coordinator entry,
            // each possibly null when GetFirmwareMostVersionInfo finds nothing for the current
            // version.
            FirmwareVersionInfo LinuxFirmWare = RenvetoFirmwareUpdateLogic.GetFirmwareMostVersionInfo(FirmwareLevelType.Linux, gatewayDevice.LinuxHardVersion.ToString(), gatewayDevice.LinuxImageType.ToString(),
                gatewayDevice.LinuxFirmwareVersion);
            FirmwareVersionInfo CoordinatorFirmWare = RenvetoFirmwareUpdateLogic.GetFirmwareMostVersionInfo(FirmwareLevelType.A协调器, gatewayDevice.CoordinatorHardVersion.ToString(), gatewayDevice.CoordinatorImageId.ToString(),
                gatewayDevice.CoordinatorFirmwareVersion);
            List<FirmwareVersionInfo> listFirmWare = new List<FirmwareVersionInfo>();
            listFirmWare.Add(LinuxFirmWare);
            listFirmWare.Add(CoordinatorFirmWare);
            //检测是否有虚拟驱动.如果没有虚拟驱动的话，不启动VD
            if (CheckGatewayHadDriveCode(gatewayDevice))
            {
                //加载所有虚拟驱动
                foreach (ZbGatewayData.DriveCodeObj DriveObj in gatewayDevice.DriveCodeList)
                {
                    // For each drive code of the gateway, its firmware info is registered when the
                    // Linux step asked for it, and a found entry is tagged with its DriveCode
                    // before being appended.
                    if (needAddAllVd == 1)
                    {
                        RenvetoFirmwareUpdateLogic.AddFirmwareVersionInfo(FirmwareLevelType.A虚拟驱动, DriveObj.DriveHwVersion.ToString(), DriveObj.DriveImageType.ToString());
                    }
                    FirmwareVersionInfo infoTemp = RenvetoFirmwareUpdateLogic.GetFirmwareMostVersionInfo(FirmwareLevelType.A虚拟驱动, DriveObj.DriveHwVersion.ToString(), DriveObj.DriveImageType.ToString(), DriveObj.DriveFwVersion);
                    if (infoTemp != null)
                    {
                        infoTemp.VirtualCode = DriveObj.DriveCode;
                        listFirmWare.Add(infoTemp);
                    }
                }
            }
            // When no drive entry was appended, a null third slot is added so callers can index
            // slot 2.
            if (listFirmWare.Count == 2)
            {
                listFirmWare.Add(null);
            }
            return listFirmWare;
        }
        /// <summary>
        /// 获取网关的虚拟驱动代码列表
        /// </summary>
        /// <returns></returns>
        public List<ZbGatewayData.DriveCodeObj> GetListVDDriveCode(ZbGateway zbGateway)
        {
            //判断是否是虚拟进来的家庭
            if (Config.Instance.Home.IsVirtually || Config.Instance.Home.IsShowTemplate)
            {
                // In a virtual or template home no request is sent, and the passed object's
                // DriveCodeList is returned whether or not the dictionary holds the gateway.
                ZbGateway gatewayDevice = GetLocalGateway(zbGateway.GwId);
                if (gatewayDevice == null)
                {
                    return zbGateway.DriveCodeList;
                }
                return zbGateway.DriveCodeList;
            }
            // Cluster 0, command 505 on VirtualDrive/CatDriveCode with a five-second wait.
            JObject sendJobject = new JObject()
            {
                { "Cluster_ID", 0 },
                { "Command", 505 },
            };
            ReceiptGatewayResult reResult = SendJobjectDataToGateway(zbGateway.GwId, "VirtualDrive/CatDriveCode", sendJobject.ToString(), "VirtualDrive/CatDriveCode_Respon", 5);
            // An error reply is shown but does not stop the method; only a timeout (ErrorMsgDiv 0)
            // returns null.
            if (reResult.ErrorMsg != null)
            {
                ShowTipMsg(reResult.ErrorMsg);
            }
            if (reResult.ErrorMsgDiv == 0)
            {
                return null;
            }
            ZbGatewayData.VDriveDriveCodeResponData vDirveData = JsonConvert.DeserializeObject<ZbGatewayData.VDriveDriveCodeResponData>(reResult.ReceiptData);
            return vDirveData.DriveCodeList;
        }
        /// <summary>
        /// 判断是否是主控制器
        /// </summary>
        /// <param name="zbGateway"></param>
        /// <returns></returns>
        public int IsMainGateway(ZbGateway zbGateway)
        {
            return IsMainGateway(zbGateway.GwId);
        }
        /// <summary>
        /// 判断是否是主控制器
        /// </summary>
        /// <param name="waiID">网关ID</param>
        /// <returns></returns>
        public int IsMainGateway(string waiID)
        {
            // Returns 0 when the ID is not in GateWayList or the entry is virtual, 1 for a main
            // gateway, 2 for any other real gateway; callers compare with 1.
            ZbGateway gateway = ZbGateway.GateWayList.Find(obj => obj.GwId == waiID);
            if (gateway == null || gateway.IsVirtual)
            {
                return 0;
            }
            if (gateway.IsMainGateWay == false)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// 设置网关图片
        /// </summary>
        /// <param name="button"></param>
        public void SetRealGatewayPictrue(Button button, ZbGateway zbGateway)
        {
            // The image path is built from LinuxImageType, e.g. 11 gives
            // "Gateway/RealGateway11.png".
            ZbGateway wayItem = GetLocalGateway(zbGateway.GwId);
            if (wayItem == null)
            {
                // For a gateway not in the dictionary with LinuxImageType -1, the info is fetched
                // over the local connection on a background thread and the path is set on the main
                // thread from the reply.
                if (zbGateway.LinuxImageType != -1)
                {
                    button.UnSelectedImagePath = "Gateway/RealGateway" + zbGateway.LinuxImageType + ".png";
                }
                else
                {
                    RenvetoThreadLogic.Current.RunThread(() =>
                    {
                        ZbGatewayData.GetGwData result = GetGatewayInfo(zbGateway, true, ShowErrorMode.NO);
                        if (result != null)
                        {
                            SetGatewayDataToLocalMemmory(zbGateway, result, false);
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                button.UnSelectedImagePath = "Gateway/RealGateway" + result.LinuxImageType + ".png";
                            }, ShowErrorMode.YES);
                        }
                    }, ShowErrorMode.YES);
                }
                return;
            }
            button.UnSelectedImagePath = "Gateway/RealGateway" + wayItem.LinuxImageType + ".png";
        }
        /// <summary>
        /// 设置网关图标
        /// </summary>
        /// <param name="button"></param>
        public void SetGatewayIcon(Button button, ZbGateway zbGateway)
        {
            // Same lookup order as SetRealGatewayPictrue, but the icon path goes through
            // SetgatewayIcon so a missing image falls back to the generic icon.
            ZbGateway wayItem = GetLocalGateway(zbGateway.GwId);
            if (wayItem == null)
            {
                if (zbGateway.LinuxImageType != -1)
                {
                    SetgatewayIcon(button, "Gateway/GatewayIcon" + zbGateway.LinuxImageType + ".png");
                }
                else
                {
                    RenvetoThreadLogic.Current.RunThread(() =>
                    {
                        ZbGatewayData.GetGwData result = GetGatewayInfo(zbGateway, true, ShowErrorMode.NO);
                        if (result != null)
                        {
                            SetGatewayDataToLocalMemmory(zbGateway, result, false);
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                SetgatewayIcon(button, "Gateway/GatewayIcon" + result.LinuxImageType + ".png");
                            }, ShowErrorMode.YES);
                        }
                    }, ShowErrorMode.YES);
                }
                return;
            }
            SetgatewayIcon(button, "Gateway/GatewayIcon" + wayItem.LinuxImageType + ".png");
        }

        public void SetgatewayIcon(Button button, string i_IconName)
        {
            // When GetImageFilePath finds nothing for the name, the generic icon is used:
            // "Gateway/GatewayIcon99.png" with no file becomes "Gateway/GatewayIcon.png".
            if (string.IsNullOrEmpty(IO.FileUtils.GetImageFilePath(i_IconName)))
            {
                i_IconName = "Gateway/GatewayIcon.png";
            }
            button.UnSelectedImagePath = i_IconName;
        }
        /// <summary>
        /// 判断网关是否存在；
        /// </summary>
        /// <param name="zbGateway"></param>
        /// <returns></returns>
        public bool IsGatewayExist(ZbGateway zbGateway)
        {
            return IsGatewayExist(zbGateway.GwId);
        }
        /// <summary>
        /// 判断网关是否存在；
        /// </summary>
        /// <param name="gatewayId"></param>
        /// <returns></returns>
        public bool IsGatewayExist(string gatewayId)
        {
            // A null ID returns false; membership is checked only in dicGateway, not in
            // GateWayList.
            if (gatewayId == null) return false;
            return dicGateway.ContainsKey(gatewayId);
        }
        /// <summary>
        /// 控制网关闪光
        /// </summary>
        public void SetFixedPositionCommand(ZbGateway zbGateway)
        {
            ZbGateway realWay = null;
            if (!GetRealGateway(ref realWay, zbGateway))
            {
                return;
            }
            // Cluster 0, command 85, sent on topic "GwLinuxLocate_Respon" without waiting for any
            // reply.
            JObject sendJobject = new JObject()
            {
                { "Cluster_ID", 0 },
                { "Command", 85 },
            };
            // Gateways with a local record go through Send; others go through SendLocation with
            // the JSON as UTF-8 bytes.
            if (IsGatewayExist(zbGateway))
            {
                realWay.Send("GwLinuxLocate_Respon", sendJobject.ToString(), false);
            }
            else
            {
                realWay.SendLocation("GwLinuxLocate_Respon", Encoding.UTF8.GetBytes(sendJobject.ToString()), false);
            }
        }
        /// <summary>
        /// 获取数据库中创建的网关列表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, GatewayResult> GetGateWayListFromDataBase()
        {
            Dictionary<string, GatewayResult> dicDbGateway = null;
            // AuthorityNo 3 gets null without a request, which every caller treats the same as a
            // failed fetch.
            if (UserCenterResourse.UserInfo.AuthorityNo == 3)
            {
                return dicDbGateway;
            }
            bool canBreak = false;
            // The request runs on a background thread while this thread polls canBreak every 200
            // ms, at most 25 times (about five seconds); when that runs out, null is returned.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                List<string> notShowErrorList = new List<string>() { "NotCheck" };
                GetGatewayPra PostValue = new GetGatewayPra();
                PostValue.ReqDto.PageSetting.Page = 1;
                PostValue.ReqDto.PageSetting.PageSize = 999;
                PostValue.ReqDto.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                // One page of up to 999 gateways is requested; an empty response ends the wait
                // with null.
                string value = UserCenterLogic.GetResponseDataByRequestHttps("App/GetSingleHomeGatewayPagger", true, PostValue, notShowErrorList);
                if (String.IsNullOrEmpty(value))
                {
                    canBreak = true;
                    return;
                }
                // Entries are keyed by GatewayUniqueId; a duplicate ID keeps the later entry.
                GetGatewayResult result = JsonConvert.DeserializeObject<GetGatewayResult>(value);
                Dictionary<string, GatewayResult> dicTemp = new Dictionary<string, GatewayResult>();
                foreach (GatewayResult gwTemp in result.PageData)
                {
                    dicTemp[gwTemp.GatewayUniqueId] = gwTemp;
                }
                // The result is published only after it is fully built, so the caller sees either
                // null or a complete dictionary.
                dicDbGateway = dicTemp;
                canBreak = true;
            }, ShowErrorMode.YES);
            int loop = 0;
            while (!canBreak)
            {
                Thread.Sleep(200);
                loop++;
                if (loop == 25)
                {
                    break;
                }
            }
            return dicDbGateway;
        }
        /// <summary>
        /// 设置网关位置信息
        /// </summary>
        /// <param name="gateway"></param>
        /// <returns></returns>
        public bool SetGatewaySite(ZbGateway gateway, double Longitude, double Latitude, ShowErrorMode mode)
        {
            // GetRealGateway succeeds for any non-null gateway, so the lost-gateway branch is
            // taken only for a null argument.
            ZbGateway realWay = null;
            if (!GetRealGateway(ref realWay, gateway))
            {
                if (mode == ShowErrorMode.YES)
                {
                    string strErr = Language.StringByID(R.MyInternationalizationString.uErrorGatewayLostMsg);
                    ShowTipMsg(strErr);
                }
                return false;
            }
            //经纬度都为0，说明才从高德地图获取
            if ((decimal)Longitude == 0.0m && (decimal)Latitude == 0.0m)
            {
                // Both coordinates exactly zero are treated as no location set: the method returns
                // true without sending anything.
                return true;
            }
            // The handler stores the Result field of Logic/SetSite_Respon; -1 stays while no reply
            // has arrived.
            int result = -1;
            Action<string, string> MessageAction = (topic, message) =>
            {
                string gwTopic = topic.Split('/')[0];
                if (topic == gwTopic + "/Logic/SetSite_Respon")
                {
                    JObject jobject = JObject.Parse(message);
                    result = Convert.ToInt32(jobject["Data"]["Result"].ToString());
                }
            };
            realWay.Actions += MessageAction; ;
            // Each coordinate is rounded to two decimals and its decimal point removed to form an
            // integer: 113.26 gives "113.26" and then 11326, and 23.13 gives 2313.
            Longitude = Math.Round(Longitude, 2);
            Latitude = Math.Round(Latitude, 2);
            int lo = Convert.ToInt32(Longitude.ToString().Replace(".", string.Empty));
            int la = Convert.ToInt32(Latitude.ToString().Replace(".", string.Empty));
            JObject sendJobject = new JObject()
            {
                { "Cluster_ID", 0 },
                { "Command", 2013 },
            };
            JObject dataody = new JObject()
            {
                {  "Longitude", lo},
                {  "Latitude",  la},
            };
            sendJobject.Add("Data", dataody);
            // Gateways with a local record go through Send; others, such as one being added, go
            // through SendLocation.
            if (IsGatewayExist(gateway))
            {
                realWay.Send("Logic/SetSite", sendJobject.ToString(), false);
            }
            else
            {
                realWay.SendLocation("Logic/SetSite", Encoding.UTF8.GetBytes(sendJobject.ToString()), false);
            }

            // Polls every 100 ms, at most 30 times (about three seconds).
            int loopCount = 0;
            while (result == -1)
            {
                System.Threading.Thread.Sleep(100);
                loopCount++;
                if (loopCount >= 3 * 10)
                {
                    break;
                }
            }
            realWay.Actions -= MessageAction;
            // Only a Result of 0 counts as success; a timeout (-1) also gets the timeout note
            // added to its message.
            if (result != 0)
            {
                if (mode == ShowErrorMode.YES)
                {
                    string strErr = Language.StringByID(R.MyInternationalizationString.uSetGatewaySiteFail);
                    if (result == -1)
                    {
                        strErr = UserCenterLogic.CombineGatewayTimeOutMsg(strErr);
                    }
                    ShowTipMsg(strErr);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// 删除网关数据
        /// </summary>
        /// <param name="strWayId"></param>
        /// <returns></returns>
        public bool DeleteDataBaseGateway(string strWayId)
        {
            // Releases the ID from the home through App/ReleaseGatewayToHome; the listed codes are
            // passed to the request helper together with the request, and its boolean is returned.
            DeleteGatewayPra PostVaue = new DeleteGatewayPra();
            PostVaue.BindGateways.Add(strWayId);
            PostVaue.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            List<string> notShowErrorList = new List<string>() { "NoExist", "NoBind", "NoRecord", "NotCheck" };
            bool ret = UserCenterLogic.GetResultStatuByRequestHttps("App/ReleaseGatewayToHome", true, PostVaue, notShowErrorList);
            if (!ret)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 记录网关备份网关id
        /// </summary>
        /// <param name="zbGateway"></param>
        public void BackupGatewayIdOnNotNetwork(ZbGateway zbGateway)
        {
            // A missing file starts an empty list; the ID is appended and the file rewritten only
            // when the list does not already contain it.
            List<string> backGatewayList = new List<string>();
            byte[] data = RenvetoFileLogic.Current.ReadFileByteContent(DirNameResourse.BackupGatewayIdFile);
            if (data != null)
            {
                backGatewayList = JsonConvert.DeserializeObject<List<string>>(Encoding.UTF8.GetString(data));
            }
            // Duplicate adds leave the file unchanged.
            if (!backGatewayList.Contains(zbGateway.GwId))
            {
                backGatewayList.Add(zbGateway.GwId);
                RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.BackupGatewayIdFile, backGatewayList);
            }
        }
        /// <summary>
        /// Retries the cloud bind for each queued ID that still has a local record; "Error" stops
        /// the loop, leaving the IDs not yet visited in the file. Each visited ID is taken off the
        /// list whatever code came back. An empty list deletes the file and returns true, otherwise
        /// the remainder is saved and false returned; with no file it returns true at once.
        /// </summary>
        public bool ResetComandToBindBackupGateway()
        {
            byte[] data = RenvetoFileLogic.Current.ReadFileByteContent(DirNameResourse.BackupGatewayIdFile);
            if (data == null)
            {
                return true;
            }
            List<string> backGatewayList = JsonConvert.DeserializeObject<List<string>>(Encoding.UTF8.GetString(data));
            List<string> localList = new List<string>();
            // The loop walks a copy because backGatewayList is changed inside it.
            localList.AddRange(backGatewayList);
            BindGatewayPra PostValue = new BindGatewayPra();
            PostValue.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            foreach (string gatewayUniqueID in localList)
            {
                if (IsGatewayExist(gatewayUniqueID))
                {
                    PostValue.BindGateways.Clear();
                    PostValue.BindGateways.Add(gatewayUniqueID);
                    string apiName = "App/BindGatewayToHome";
                    bool isLowLetter = true;
                    string code = UserCenterLogic.GetResultCodeByRequestHttps(apiName, isLowLetter, PostValue, new List<string> { "NotCheck" });
                    // A bind is retried only for IDs still in dicGateway; IDs without a local
                    // record are skipped.
                    if (code == "Success")
                    {
                        backGatewayList.Remove(gatewayUniqueID);
                    }
                    if (code == "Error")
                    {
                        break;
                    }
                }
                backGatewayList.Remove(gatewayUniqueID);
            }
            if (backGatewayList.Count == 0)
            {
                string filepath = DirNameResourse.BackupGatewayIdFile;
                if (System.IO.File.Exists(filepath))
                {
                    System.IO.File.Delete(filepath);
                }
                return true;
            }
            RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.BackupGatewayIdFile, backGatewayList);
            return false;
        }
        /// <summary>
        /// 往网关发送数据并等待回复，topic会自动组合成网关topic样式的
        /// </summary>
        /// <param name="sendTopic">发送topic</param>
        /// <param name="sendData">发送的数据</param>
        /// <param name="receiptTopic">接收topic</param>
        /// <returns></returns>
        public ReceiptGatewayResult SendJobjectDataToGateway(string gatewayId, string sendTopic, string sendData, string receiptTopic, int waitTime = 5, bool useLocalConnect = false)
        {
            // Registers a receive handler for the gateway, sends, and polls every 50 ms up to 20 ×
            // waitTime times, i.e. waitTime seconds (the default 5 gives 100 polls). An
            // Error_Respon fills ErrorMsg through CheckCommonErrorCode but does not end the wait;
            // only the expected topic does. On timeout ErrorMsgDiv becomes 0. The handler is
            // removed before returning.
            ReceiptGatewayResult reResult = new ReceiptGatewayResult();
            string errorTopic = gatewayId + "/Error_Respon";
            string checkTopic = gatewayId + "/" + receiptTopic;
            // Both topics are prefixed with the gateway ID, e.g. "ab12/GetZbGwInfo_Respon" and
            // "ab12/Error_Respon".
            RenvetoGatewayReceiveLogic.Current.AddGatewayReceiveEvent(gatewayId, (topic, message) =>
            {
                JObject jobject = JObject.Parse(message);
                if (topic == errorTopic)
                {
                    CommonDevice.ErrorResponData errordata = JsonConvert.DeserializeObject<CommonDevice.ErrorResponData>(jobject["Data"].ToString());
                    reResult.ErrorMsg = RenvetoCheckLogic.Current.CheckCommonErrorCode(errordata.Error);
                }
                if (topic == checkTopic)
                {
                    reResult.ReceiptData = jobject["Data"].ToString();
                }
            });
            SendJobjectData(gatewayId, sendTopic, sendData, useLocalConnect);
            int loopCount = 0;
            // waitTime is in seconds and is converted into a count of 50 ms polls: 5 becomes 100.
            waitTime = 20 * waitTime;
            while (reResult.ReceiptData == null && loopCount < waitTime)
            {
                System.Threading.Thread.Sleep(50);
                loopCount++;
            }
            RenvetoGatewayReceiveLogic.Current.RemoveGatewayReceiveEvent();
            if (reResult.ReceiptData == null)
            {
                reResult.ErrorMsgDiv = 0;
            }
            return reResult;
        }
        /// <summary>
        /// 往网关发送数据{"Cluster_ID":0,"Command":221,"Data": {}}
        /// </summary>
        /// <param name="i_gatewayId"></param>
        /// <param name="topic"></param>
        /// <param name="sendData"></param>
        /// <param name="useLocalConnect"></param>
        public void SendJobjectData(string i_gatewayId, string topic, string sendData, bool useLocalConnect = false)
        {
            // Looks up the connection object by ID; a missing one is created flagged IsVirtual for
            // the current home and added to GateWayList, so later sends reuse it.
            ZbGateway gateway = null;
            for (int i = 0; i < ZbGateway.GateWayList.Count; i++)
            {
                if (ZbGateway.GateWayList[i].GwId == i_gatewayId)
                {
                    gateway = ZbGateway.GateWayList[i];
                    break;
                }
            }
            if (gateway == null)
            {
                gateway = new ZbGateway();
                gateway.IsVirtual = true;
                gateway.GwId = i_gatewayId;
                gateway.HomeId = Config.Instance.HomeId;
                ZbGateway.GateWayList.Add(gateway);
            }
            // useLocalConnect chooses SendLocation; otherwise Send is used. The payload goes out
            // as UTF-8 bytes either way.
            if (!useLocalConnect)
            {
                gateway.Send(topic, Encoding.UTF8.GetBytes(sendData), false);
            }
            else
            {
                gateway.SendLocation(topic, Encoding.UTF8.GetBytes(sendData), false);
            }
        }
        /// <summary>
        /// 执行替换网关
        /// </summary>
        public void DoReplaceGateway(ZbGateway i_realGateway, string i_targetGwId, BackupListNameInfo i_info
            , Action<int> finishEvent)
        {
            // The whole replacement runs on a background thread. The chosen backup is restored
            // onto the real gateway first; a failure reports -1 through finishEvent and leaves the
            // target untouched.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                ProgressFormBar.Current.Start();
                ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uGettingConfigurationData));
                System.Threading.Thread.Sleep(1000);
                bool ret = RenvetoGatewayBackupLogic.Current.RecoverGateway(i_realGateway, i_info.Id, i_info.IsAutoBack, false);
                if (!ret)
                {
                    finishEvent?.Invoke(-1);
                    return;
                }
                ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uChangingLocalConfiguration));
                ProgressFormBar.Current.ResetProgressBar();
                Thread.Sleep(1500);
                // Then cluster 0, command 160 with DelAllInfo 1 is sent to the target on topic
                // "Formate" over the local connection, with no reply awaited.
                string jsonData = "{\"Cluster_ID\":0,\"Command\":160,\"Data\": {\"DelAllInfo\": 1}}";
                SendJobjectData(i_targetGwId, "Formate", jsonData, true);
                // The target's local record and its devices are removed before finishEvent reports
                // 1.
                DeleteGatewayFile(i_targetGwId);
                ProgressFormBar.Current.SetValue(1m);
                Thread.Sleep(500);
                ProgressFormBar.Current.Close();
                finishEvent?.Invoke(1);
            }, ShowErrorMode.YES);
        }
        /// <summary>
        /// 获取替换前的备份信息
        /// </summary>
        /// <param name="i_gwId"></param>
        /// <returns></returns>
        private BackupListNameInfo GetBackupInfoBeforeReplace(string i_gwId, ref int statu)
        {
            // statu is -1 when a backup list could not be fetched, 0 when none exists, and 1 when
            // one was found. The type 3 list is tried first and its first entry gets IsAutoBack 1;
            // only an empty type 3 list falls back to type 2. The first entry of the list used is
            // returned.
            List<BackupListNameInfo> listBackup = RenvetoBackupLogic.Current.GetBackupListNameFromDB(3, i_gwId, false);
            if (listBackup == null)
            {
                statu = -1;
                return null;
            }
            if (listBackup.Count == 0)
            {
                listBackup = RenvetoBackupLogic.Current.GetBackupListNameFromDB(2, i_gwId, false);
                if (listBackup == null)
                {
                    statu = -1;
                    return null;
                }
            }
            else
            {
                listBackup[0].IsAutoBack = 1;
            }
            if (listBackup.Count == 0)
            {
                statu = 0;
                return null;
            }
            statu = 1;
            return listBackup[0];
        }
        /// <summary>
        /// 设置当前网关的连接模式
        /// </summary>
        public void CheckGatewayByConnectChanged(GatewayConnectMode connectMode)
        {
            // Read by CheckGatewayOnlineByFlage and by the check loop; until this is called it
            // holds the enum default.
            nowGwConnectMode = connectMode;
        }
        /// <summary>
        /// Current connect mode, written only through CheckGatewayByConnectChanged.
        /// </summary>
        private GatewayConnectMode nowGwConnectMode;

        /// <summary>
        /// While true, the check loop keeps running but neither counts nor checks; set through
        /// SetHadGatewayUpdateFlage.
        /// </summary>
        private bool hadGatewayUpdate = false;
        /// <summary>
        /// 启动一个线程去检测本地以及远程网关在线状态
        /// </summary>
        public void StartCheckGatewayOnlineThread(EditorCommonForm frameLayout)
        {
            // Runs until the form has no Parent or the home ID becomes empty. Each second the
            // counter advances, and a check runs every 20 seconds in Remote mode and every 8
            // seconds on WIFI.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                int loopSecond = 0;
                while (frameLayout.Parent != null && Config.Instance.HomeId != string.Empty)
                {
                    Thread.Sleep(1000);
                    if (!hadGatewayUpdate)
                    {
                        loopSecond++;
                        // In any mode other than Remote and WIFI the snapshot is taken every
                        // second but neither check runs.
                        if (nowGwConnectMode == GatewayConnectMode.Remote)
                        {
                            if (loopSecond < 20)
                            {
                                continue;
                            }
                        }
                        else if (nowGwConnectMode == GatewayConnectMode.WIFI)
                        {
                            if (loopSecond < 8)
                            {
                                continue;
                            }
                        }
                        loopSecond = 0;
                        Dictionary<string, bool> dicOld = GetOldGatewayOnlineStatu();
                        // No gateways (or a failed snapshot) skips the check, and the counter is
                        // already reset.
                        if (dicOld == null) continue;
                        if (nowGwConnectMode == GatewayConnectMode.Remote)
                        {
                            CheckGatewayStatuByRemote(dicOld);
                        }
                        else if (nowGwConnectMode == GatewayConnectMode.WIFI)
                        {
                            CheckGatewayStatuByWIFI(dicOld);
                        }
                    }

                }
            }, ShowErrorMode.NO);
        }
        /// <summary>
        /// 检测本地网关状态
        /// </summary>
        private void CheckGatewayStatuByWIFI(Dictionary<string, bool> dicOldOnline)
        {
            // hadGwOnline is true when any gateway from the snapshot is online now. Each local
            // gateway is then pushed: snapshot gateways with their current flag, gateways added
            // after the snapshot as offline.
            List<ZbGateway> listAllGw = GetAllLocalGateway();
            //表示只恢复了在线状态的数据
            bool hadGwOnline = false;
            foreach (ZbGateway item in listAllGw)
            {
                if (dicOldOnline.ContainsKey(item.GwId) && CheckGatewayOnlineByFlage(item))
                {
                    hadGwOnline = true;
                    break;
                }
            }
            foreach (ZbGateway item in listAllGw)
            {
                string gwId = item.GwId;
                if (dicOldOnline.ContainsKey(gwId))
                {
                    bool currentOnline = CheckGatewayOnlineByFlage(item);
                    PushGatewayOnlineStatuToForm(gwId, currentOnline, hadGwOnline);
                }
                else
                {
                    PushGatewayOnlineStatuToForm(gwId, false, hadGwOnline);
                }

            }
        }
        /// <summary>
        /// 远程状态下的网关检测
        /// </summary>
        /// <param name="dicOldOnline"></param>
        private void CheckGatewayStatuByRemote(Dictionary<string, bool> dicOldOnline)
        {
            // A failed cloud fetch is treated as an empty list, so every snapshot gateway is
            // pushed as offline.
            Dictionary<string, GatewayResult> DbGateway = GetGateWayListFromDataBase();
            if (DbGateway == null)
            {
                DbGateway = new Dictionary<string, GatewayResult>();
            }
            //表示只恢复了在线状态的数据
            bool hadGwOnline = false;
            // hadGwOnline is true when the cloud marks any snapshot gateway MQTT online.
            foreach (string item in dicOldOnline.Keys)
            {
                if (DbGateway.ContainsKey(item) && DbGateway[item].MqttOnlineStatus)
                {
                    hadGwOnline = true;
                    break;
                }
            }
            foreach (string item in dicOldOnline.Keys)
            {
                if (DbGateway.ContainsKey(item))
                {
                    PushGatewayOnlineStatuToForm(item, DbGateway[item].MqttOnlineStatus, hadGwOnline);
                }
                else
                {
                    PushGatewayOnlineStatuToForm(item, false, hadGwOnline);
                }
            }
        }
        /// <summary>
        /// 获取之前的在线网关
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, bool> GetOldGatewayOnlineStatu()
        {
            // Returns null when there are no gateways or when enumeration throws, for instance
            // because the dictionary changed during the loop.
            if (dicGateway.Count == 0) return null;
            try
            {
                Dictionary<string, bool> dic = new Dictionary<string, bool>();
                foreach (ZbGateway item in dicGateway.Values)
                {
                    // Only the keys of this snapshot are used by the checks; the flags let a
                    // caller compare old and new states.
                    dic[item.GwId] = CheckGatewayOnlineByFlage(item);
                }
                return dic;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// 推送网关状态
        /// </summary>
        /// <param name="gwId"></param>
        /// <param name="online"></param>
        /// <param name="hadGwOnline"></param>
        private void PushGatewayOnlineStatuToForm(string gwId, bool online, bool hadGwOnline)
        {
            // For each registered form ID still present in DicActionForm, the gateway's local
            // record is passed to GatewayOnlinePush; IDs without a local record are skipped.
            // Exceptions are swallowed so one form cannot stop the check loop.
            try
            {
                for (int i = 0; i < UserCenterResourse.listActionFormId.Count; i++)
                {
                    string formId = UserCenterResourse.listActionFormId[i];
                    if (UserCenterResourse.DicActionForm.ContainsKey(formId))
                    {
                        ZbGateway item = GetLocalGateway(gwId);
                        if (item != null)
                        {
                            // An online push also refreshes OnlineTime, so flag-based checks agree
                            // with what the form was told.
                            if (online)
                            {
                                item.OnlineTime = DateTime.Now;
                            }
                            UserCenterResourse.DicActionForm[formId]?.GatewayOnlinePush(item, online, hadGwOnline);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Lets other code pause and resume the online-check loop.
        /// </summary>
        public void SetHadGatewayUpdateFlage(bool update)
        {
            hadGatewayUpdate = update;
        }
        /// <summary>
        /// 判断是否微型 435
        /// </summary>
        /// <param name="i_zbGateway"></param>
        /// <returns></returns>
        public bool IsMiniGateway(ZbGateway i_zbGateway)
        {
            // A null gateway gives false; otherwise only LinuxImageType 11 or 13 gives true.
            if (i_zbGateway == null)
            {
                return false;
            }
            if (i_zbGateway.LinuxImageType == 11 || i_zbGateway.LinuxImageType == 13)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 判断网关是否携带虚拟驱动代码
        /// </summary>
        public bool CheckGatewayHadDriveCode(ZbGateway i_zbGateway)
        {
            return false;
        }
        /// <summary>
        /// Shows an error-style message, moved onto the main thread so it can be called from worker
        /// threads.
        /// </summary>
        private void ShowErrorMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl showMsg = new ShowMsgControl(ShowMsgType.Error, msg);
                showMsg.Show();
            });
        }
        /// <summary>
        /// Same as ShowErrorMsg but with the tip style; most failures in this class are reported
        /// this way.
        /// </summary>
        private void ShowTipMsg(string msg)
        {
            Application.RunOnMainThread(() =>
            {
                ShowMsgControl showMsg = new ShowMsgControl(ShowMsgType.Tip, msg);
                showMsg.Show();
            });
        }
    }
}
