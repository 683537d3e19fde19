/*
 * Keeps the app's in-memory registry of ZigBee devices, keyed by address plus endpoint, and
 * reconciles it with the per-device JSON files and with the device lists that gateways report.
 * ReFreshByLocal rebuilds the registry from the Device_ files at startup. The gateway readers
 * subscribe to a reply topic, send a request and poll until the replies stop, then merge each
 * reported device into the stored instance, which is saved and pushed to auto-backup. A second map
 * groups endpoint numbers per address, and a third holds OTA entries that stay out of the normal
 * lists. Classification, naming and icon lookups depend on a model table that
 * InitDeviceModelIdEnum loads from an asset, so ReFreshByLocal must run before them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using ZigBee.Device;
using Shared.Phone;
using Shared.Phone.UserCenter;
using Shared.IO;
using UserView = Shared.Phone.UserView;
using TemplateData = Shared.Phone.TemplateData;


namespace Shared.Common
{
    /// <summary>
    /// Every method here that locks uses dicAllDevice as the lock object, and listAllDevice also
    /// reads dicDeviceEpoint under that same lock.
    /// </summary>
    public class LocalDevice
    {
        /// <summary>
        /// Creates the shared instance on the first read when none has been assigned. Assigning
        /// replaces it for every later caller, including the methods in this class that go through
        /// LocalDevice.Current instead of this.
        /// </summary>
        public static LocalDevice Current { get { if (m_Current == null) { m_Current = new LocalDevice(); } return LocalDevice.m_Current; } set { LocalDevice.m_Current = value; } }


        //ID：所有管理的设备列表。由于设备之间是树状包含的，所以这里只包含了底层设备。
        //目前实装的是，按键面板、干接触器、调光器、开关、插座、彩灯、空调、继电器、窗帘、中继器、转换器、温度传感器、温湿度传感器、湿度传感器、PIR传感器、驱鼠器、灯光带、门锁。
        private Dictionary<string, CommonDevice> dicAllDevice = new Dictionary<string, CommonDevice>();
        //OTA 设备列表
        private Dictionary<string, OTADevice> dicOTADevice = new Dictionary<string, OTADevice>();

        /// <summary>
        /// Maps each device address to the set of endpoint numbers stored for it in dicAllDevice.
        /// The add paths insert the endpoint, and DeleteMemmoryDevice removes it but leaves the
        /// address key, so an address can map to an empty set. OTA entries are never added here.
        /// </summary>
        private Dictionary<string, HashSet<int>> dicDeviceEpoint = new Dictionary<string, HashSet<int>>();


        /// <summary>
        /// Builds a new list on every read. Each address in dicDeviceEpoint is passed to
        /// GetDevicesByMac(List), which sorts the addresses and then each address's endpoints, so
        /// the result is ordered by address string and then by endpoint number. Addresses whose
        /// endpoint set is empty contribute nothing.
        /// </summary>
        public  List<CommonDevice> listAllDevice
        {
            get
            {
                lock (dicAllDevice)
                {
                    List<string> listDeviceAddr = new List<string>();
                    foreach (string key in dicDeviceEpoint.Keys)
                    {
                        listDeviceAddr.Add(key);
                    }
                    return GetDevicesByMac(listDeviceAddr);
                }
            }
        }
        /// <summary>
        /// Model table parsed from the DeviceName.ini asset. The key is the text before '=' and the
        /// value holds the six slash-separated fields. It stays null until InitDeviceModelIdEnum
        /// runs, and every classification method indexes it.
        /// </summary>
        private Dictionary<string, DeviceNameContent> dicDeviceModelIdEnum;
        /// <summary>
        /// Redirects some model identifiers to other identifiers that are used as keys of
        /// dicDeviceModelIdEnum; ChangedDeviceModeId applies it before a table lookup.
        /// </summary>
        private Dictionary<string, string> dicDeviceModelIdChanged;

        /// <summary>
        /// Maps a DeviceConcreteType name to another type name whose image files are used instead,
        /// for concrete types that share one picture.
        /// </summary>
        private Dictionary<string, string> dicPictrueShard;
    


        /// <summary>
        /// Rebuilds the device maps from the Device_ files in the home folder. For each file it
        /// parses the JSON, requires a DeviceID property and lets
        /// CommonDevice.CommonDeviceByByteString build the matching subclass. Files that fail to
        /// parse, or that yield a device with no gateway id, are deleted so they are not retried on
        /// the next refresh. Gateway files are pruned after the loop, and room device ids are
        /// refreshed last.
        /// </summary>
        public void ReFreshByLocal()
        {
            // Only dicAllDevice and dicDeviceEpoint are cleared. Entries in dicOTADevice from an
            // earlier run stay and are overwritten by key.
            dicAllDevice.Clear();
            dicDeviceEpoint.Clear();

            // Loads the model table, but only on the first call. Classification during and after
            // loading depends on it.
            InitDeviceModelIdEnum();
            List<string> listAllDeviceFiles = GetAllDeviceFile();
            foreach (string fileName in listAllDeviceFiles)
            {
                CommonDevice device = null;
                try
                {
                    string fileContent = RenvetoFileLogic.Current.ReadFileTextContent(System.IO.Path.Combine(Config.Instance.FullPath, fileName));
                    JObject jobject = JObject.Parse(fileContent);
                    // A file without a DeviceID property is skipped but kept on disk. A file whose
                    // parse throws falls through with device still null and is deleted below.
                    if (jobject.Property("DeviceID") == null)
                    {
                        continue;
                    }
                    int deviceId = Convert.ToInt32(jobject["DeviceID"].ToString());
                    device = CommonDevice.CommonDeviceByByteString(deviceId, fileContent);
                }
                catch (Exception ex)
                {
                    RenvetoLogLogic.Current.WriteLog(ex, "解析文件内容错误");
                }
                // Both a failed parse and a device with a null CurrentGateWayId end here, and the
                // file is removed.
                if (device == null || device.CurrentGateWayId == null)
                {
                    Global.DeleteFilebyHomeId(fileName);
                    continue;
                }

                // A device whose gateway is not known locally is kept only when AuthorityNo is 3.
                // In that case a virtual gateway with that id is registered so the device still
                // has an owner. Otherwise the device file is deleted and the device is dropped.
                if (!RenvetoGatewayLogic.Current.IsGatewayExist(device.CurrentGateWayId))
                {
                    if (UserCenterResourse.UserInfo.AuthorityNo == 3)
                    {
                        RenvetoGatewayLogic.Current.AddVirtualGateway(device.CurrentGateWayId);
                    }
                    else
                    {
                        Global.DeleteFilebyHomeId(fileName);
                        continue;
                    }
                }


                string mainKeys = GetDeviceMainKeys(device);
                // OTA devices go only into dicOTADevice. Airer objects on endpoints 2 to 5 are
                // loaded but stored nowhere. Every other device is registered in both dicAllDevice
                // and dicDeviceEpoint.
                if (device is OTADevice)
                {
                    dicOTADevice[mainKeys] = (OTADevice)device;
                }
                else if (device is Airer && (device.DeviceEpoint == 2 || device.DeviceEpoint == 3 || device.DeviceEpoint == 4 || device.DeviceEpoint == 5))
                {

                }
                else
                {
                    dicAllDevice[mainKeys] = device;
                    if (!dicDeviceEpoint.ContainsKey(device.DeviceAddr))
                    {
                        dicDeviceEpoint[device.DeviceAddr] = new HashSet<int>();
                    }
                    dicDeviceEpoint[device.DeviceAddr].Add(device.DeviceEpoint);

                    // A file name that splits into exactly four underscore-separated parts is
                    // treated as needing a rewrite. The old file and its backup copy are removed
                    // here, and the device is written again further down through ReSave, with
                    // device.FilePath used for the backup.
                    bool resave = fileName.Split(new string[] { "_" }, StringSplitOptions.None).Length == 4;

                    if (resave)
                    {
                        RenvetoAutoBackupLogic.DeleteFile(fileName);
                        Global.DeleteFilebyHomeId(fileName);
                    }


                    //修复 自定义图标 但图标丢失的设备
                    if (string.IsNullOrEmpty(FileUtils.GetImageFilePath(device.IconPath)))
                    {
                        // When the stored icon path resolves to no image file, the icon is cleared
                        // and the device is saved and backed up. resave is then reset so the same
                        // device is not written a second time.
                        device.IconPath = string.Empty;
                        device.ReSave();
                        RenvetoAutoBackupLogic.AddOrEditorFile(device.FilePath);
                        resave = false;
                    }

                    // Reached only for the four-part file names whose icon was still valid. The
                    // rewrite happens here because the old file was deleted above.
                    if (resave)
                    {
                        device.ReSave();
                        RenvetoAutoBackupLogic.AddOrEditorFile(device.FilePath);
                    }
                }

            }
            // Must follow the loop, because it reads the gateway ids of the devices that survived
            // loading.
            DeleteGatewayFileByMemberModel();
            RenvetoRoomLogic.Current.InitRealDeviceRoomId();
        }

        /// <summary>
        /// Does anything only when AuthorityNo is 3. It collects the gateway ids referenced by the
        /// devices in dicAllDevice and deletes the file of each locally stored gateway that none of
        /// them refers to.
        /// </summary>
        private void DeleteGatewayFileByMemberModel()
        {
            if (UserCenterResourse.UserInfo.AuthorityNo != 3)
            {
                return;
            }
            HashSet<string> hashGwId = new HashSet<string>();
            lock (dicAllDevice)
            {
                foreach(CommonDevice device in dicAllDevice.Values)
                {
                    if (!hashGwId.Contains(device.CurrentGateWayId))
                    { 
                        hashGwId.Add(device.CurrentGateWayId);
                    }
                }
            }
            List<ZbGateway> listLoacalGateway = RenvetoGatewayLogic.Current.GetAllLocalGateway();
             foreach (ZbGateway gateway in listLoacalGateway)
            {
                string gwid = gateway.GwId;
                if (!hashGwId.Contains(gwid))
                {
                    RenvetoGatewayLogic.Current.DeleteGatewayFile(gwid);
                }
            }
        }

        /// <summary>
        /// Self-check over every DeviceType value except UnKown and ZbGateway. For each type it
        /// tries both the minimal-JSON constructor and CommonDeviceByByteString with an empty JSON
        /// object. For the first type where either returns null, it shows an error naming the type
        /// and stops checking.
        /// </summary>
        private void CheckOhtherSettion()
        {
            foreach (Object item in Enum.GetValues(typeof(DeviceType)))
            {
                string name = item.ToString();
                int value = (int)item;
                if (name == "UnKown" || name == "ZbGateway")
                {
                    continue;
                }
                CommonDevice testDevice1 = NewDeviceObjectByDeviceId((DeviceType)value, 1);

                string SettionsName = string.Empty;

                if (testDevice1 == null)
                {
                    SettionsName = name + "没有实装(1)";

                }
                testDevice1 = CommonDevice.CommonDeviceByByteString(value, "{}");
                if (testDevice1 == null)
                {
                    SettionsName = SettionsName + "\r\n" + name + "没有实装(2)";
                }
                if (SettionsName != string.Empty)
                {
                    ShowErrorMsg(SettionsName);

                    return;
                }
            }
        }



        /// <summary>
        /// 设置设备信息到内存里。
        /// </summary>
        public int SetDeviceToMemmoryByGateway(string gatewayId,bool useLocalConnect)
        {
            // Returns -1 when the gateway list could not be read at all. Otherwise it returns the
            // status from GetDeviceListFromGateway, which is 1 for a complete list or the
            // per-address fallback's status. Each reported device is merged into memory and saved.
            // Local devices that the gateway did not report are removed only on status 1.
            int statu = 0;
            List<CommonDevice> listDevice = new List<CommonDevice>();
            // The returned list can include devices that were filled in through the per-address
            // fallback after an idle timeout.
            List<CommonDevice> deviceList = GetDeviceListFromGateway(gatewayId, ref statu, useLocalConnect);
            if (deviceList == null)
            {
                return -1;
            }
            listDevice.AddRange(deviceList);

            // Snapshot of what memory holds for this gateway, OTA entries included. Every key
            // still present after the loop below belongs to a device the gateway did not report.
            List<CommonDevice> listDeviceMemmory = GetDeviceByGatewayID(gatewayId);
         
            
            foreach (OTADevice device in dicOTADevice.Values)
            {
                if (device.CurrentGateWayId == gatewayId)
                {
                    listDeviceMemmory.Add(device);
                }
            }

            Dictionary<string, CommonDevice> dicMemmoryDevice = new Dictionary<string, CommonDevice>();
            foreach (CommonDevice device in listDeviceMemmory)
            {
                string mainKeys = GetDeviceMainKeys(device);
                dicMemmoryDevice[mainKeys] = device;
            }

            List<CommonDevice> listDriveDevice = new List<CommonDevice>();
            for (int i = 0; i < listDevice.Count; i++)
            {
                CommonDevice device = listDevice[i];
                if (device == null)
                {
                    continue;
                }
                if (device.DeviceAddr == null)
                {
                    continue;
                }

                // AddDeviceToMemory may swap device for the existing in-memory object. The key,
                // the fixed-attribute step and the default-name check below therefore act on the
                // stored instance.
                AddDeviceToMemory(ref device);
                string mainKeys = GetDeviceMainKeys(device);

                if (dicMemmoryDevice.ContainsKey(mainKeys))
                {
                    dicMemmoryDevice.Remove(mainKeys);
                }

                // When SetAllFixedAttributeToDevice reports true, the loop pauses 200 ms before
                // handling the next reported device.
                if (RenvetoDeviceFixedAttributeLogic.Current.SetAllFixedAttributeToDevice(device))
                {
                    Thread.Sleep(200);
                   
                }
       
                // Devices with a DriveCode above zero and no endpoint name are collected, so they
                // receive a generated default name in the background.
                if (device.DriveCode > 0 && GetSimpleEpointName(device) == string.Empty)
                {
                    listDriveDevice.Add(device);
                }
            }

            SetDriveDeviceDefultName(listDriveDevice);

            // Deleting unreported devices only after a complete list keeps a timed-out or partial
            // reply from wiping devices the gateway never got to send. Example: memory holds A_1
            // and A_2 and the gateway reports only A_1 with status 1. A_2 is deleted, and address
            // A is passed to the room cleanup.
            if (statu != 1)
            {
                return statu;
            }
            List<string> listRoomRefreshDeviceMac = new List<string>();
            foreach (CommonDevice device in dicMemmoryDevice.Values)
            {
                if (device is OTADevice)
                {
                    // OTA entries are removed by address with the default endpoint 200 of
                    // DeleteMemmoryOtaDevice, not with the entry's own endpoint.
                    DeleteMemmoryOtaDevice(device.DeviceAddr);
                }
                else
                {
                    DeleteMemmoryDevice(device);
                }
                if (!listRoomRefreshDeviceMac.Contains(device.DeviceAddr))
                {
                    listRoomRefreshDeviceMac.Add(device.DeviceAddr);
                }
            }
            if (listRoomRefreshDeviceMac.Count > 0)
            {
                RenvetoRoomLogic.Current.DeleteRealDeviceFromRoom(listRoomRefreshDeviceMac);
            }
            return statu;
        }




        #region  设备添加从内存
        /// <summary>
        /// Merges an incoming device into memory by its address_endpoint key. When an entry already
        /// exists, the gateway data is copied into the stored object and the ref argument is
        /// replaced by it, so callers continue with the single instance held in memory. The device
        /// file is saved every time. It is pushed to auto-backup only when no file existed before
        /// the save.
        /// </summary>
        public void AddDeviceToMemory(ref CommonDevice device)
        {


            string mainKeys = GetDeviceMainKeys(device);

            if (device is OTADevice)
            {
                bool exists;

                if (!dicOTADevice.ContainsKey(mainKeys))
                {
                    dicOTADevice[mainKeys] = (OTADevice)device;

                }
                else
                {

                    OTADevice localDevice = dicOTADevice[mainKeys];
                    SetDeviceInfoToMain(localDevice, device);
                    RefreshDeviceFunctionType(localDevice, device, false);
                    device = localDevice;
                }
                // Checked before ReSave, so the backup call can tell a first save apart from an
                // update of an existing file.
                exists = Global.IsExistsByHomeId(device.FilePath);
                device.ReSave();
                if (!exists)
                {
                    RenvetoAutoBackupLogic.AddOrEditorFile(device.FilePath);
                }
                return;
            }
            else if (device is Airer && (device.DeviceEpoint == 2 || device.DeviceEpoint == 3 || device.DeviceEpoint == 4 || device.DeviceEpoint == 5))
            {

                // Airer objects on endpoints 2 to 5 are neither stored nor saved, which matches
                // how ReFreshByLocal skips them.
                return;
            }

            lock (dicAllDevice)
            {
                if (!dicAllDevice.ContainsKey(mainKeys))
                {
                    dicAllDevice[mainKeys] = device;
                }
                else
                {
                    CommonDevice localDevice = dicAllDevice[mainKeys];
                    SetDeviceInfoToMain(localDevice, device);
                    RefreshDeviceFunctionType(localDevice, device, false);
                    device = localDevice;
                }
                // The endpoint is recorded under its address so that GetDevicesByMac,
                // listAllDevice and the count methods can find the device again.
                if (!dicDeviceEpoint.ContainsKey(device.DeviceAddr))
                {
                    dicDeviceEpoint[device.DeviceAddr] = new HashSet<int>();
                }
                if (!dicDeviceEpoint[device.DeviceAddr].Contains(device.DeviceEpoint))
                {
                    dicDeviceEpoint[device.DeviceAddr].Add(device.DeviceEpoint);
                }
            }
            bool fileExists = Global.IsExistsByHomeId(device.FilePath);
            device.ReSave();
            if (!fileExists)
            {
                RenvetoAutoBackupLogic.AddOrEditorFile(device.FilePath);
            }
        }


        /// <summary>
        /// 添加虚拟设备到内存，不需要判断相同，保存等操作。
        /// </summary>
        public void AddVirtualDeviceToMemory(CommonDevice device)
        {
            // Stores a virtual device without merging and without backup. Any existing entry under
            // the same key is overwritten, and only ReSave is called. Unlike AddDeviceToMemory, it
            // does not take the dicAllDevice lock.
            string mainKeys = GetDeviceMainKeys(device);

            if (device is OTADevice)
            {
                dicOTADevice[mainKeys] = (OTADevice)device;
                device.ReSave();
                return;
            }
            else if (device is Airer && (device.DeviceEpoint == 2 || device.DeviceEpoint == 3 || device.DeviceEpoint == 4 || device.DeviceEpoint == 5))
            {

                return;
            }

            dicAllDevice[mainKeys] = device;

            if (!dicDeviceEpoint.ContainsKey(device.DeviceAddr))
            {
                dicDeviceEpoint[device.DeviceAddr] = new HashSet<int>();
            }
            if (!dicDeviceEpoint[device.DeviceAddr].Contains(device.DeviceEpoint))
            {
                dicDeviceEpoint[device.DeviceAddr].Add(device.DeviceEpoint);
            }
             device.ReSave();
        }
        #endregion

        #region 设备修改从内存



        /// <summary>
        /// Sets the endpoint name locally, then saves and backs it up before any gateway call, so a
        /// false return still leaves the new name in memory and on disk. In a virtual home, or when
        /// AuthorityNo is 3, no request is sent and the call succeeds. Otherwise a null reply or a
        /// Result of 1 counts as failure. The error is shown only when mode is ShowErrorMode.YES.
        /// </summary>
        public bool ReName(CommonDevice device, string newName, ShowErrorMode mode = ShowErrorMode.YES)
        {
            SetEpointName(device, newName);
            BackupDeviceAfterReName(device);
            if (Config.Instance.Home.IsVirtually)
            {
                //设备面板和房间面板里刷新。
                UserView.UserPage.Instance.RefreshAllForm = true;
                return true;
            }
            if (UserCenterResourse.UserInfo.AuthorityNo != 3)
            {
 
                CommonDevice.DeviceRenameAllData renameData = RenameDeviceNameAsync(device, newName);
                // Only Result 1 is treated as failure here, whereas ReMacName rejects any nonzero
                // Result.
                if (renameData == null || renameData.deviceRenameData == null || renameData.deviceRenameData.Result == 1)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uDeviceReNameFail);
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, renameData);
                    if (mode == ShowErrorMode.YES)
                    {
                        ShowErrorMsg(msg);
                    }
                    return false;
                }
            }
            UserView.UserPage.Instance.RefreshAllForm = true;
            return true;
        }


        /// <summary>
        /// 修改mac名字 和 缩略名字
        /// </summary>
        /// <param name="listDevice"></param>
        /// <param name="newMacName"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool ReMacName(List<CommonDevice> listDevice, string newMacName, ShowErrorMode mode = ShowErrorMode.YES)
        {
            // An empty list succeeds with no effect. Every listed device gets the new MAC name and
            // is saved and backed up. Only one request then goes to the gateway, built from the
            // first device.
            if (listDevice.Count == 0)
            {
                return true;
            }

            foreach (CommonDevice device in listDevice)
            {
                SetMacName(device, newMacName);
                BackupDeviceAfterReName(device);
            }

            if (Config.Instance.Home.IsVirtually)
            {
                return true;
            }



            CommonDevice itemDevice = listDevice[0];

            if (UserCenterResourse.UserInfo.AuthorityNo != 3)
            {
                //修改 Mac名字
              CommonDevice.RenameDeviceMacNameAllData renameMacData = RenameDeviceMacNameAsync(itemDevice, newMacName);
                if (renameMacData == null || renameMacData.renameDeviceMacNameData == null || renameMacData.renameDeviceMacNameData.Result != 0)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uDeviceReNameFail);
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, renameMacData);
                    if (mode == ShowErrorMode.YES)
                    {
                        ShowErrorMsg(msg);
                    }
                    return false;
                }

                //如果只有一个设备，只修改这一个设备名字
                if (dicDeviceEpoint.ContainsKey(itemDevice.DeviceAddr))
                {
                    if (dicDeviceEpoint[itemDevice.DeviceAddr].Count == 1)
                    {
                        return ReName(itemDevice, newMacName);
                    }

                    //如果只有2个设备，并且是红外传感器，那么IASZone线路要同步修改
                    else if (dicDeviceEpoint[itemDevice.DeviceAddr].Count == 2)
                    {
                        DeviceEnumInfo enumInfo = GetMyDeviceEnumInfo(listDevice);
                        if (enumInfo.ConcreteType == DeviceConcreteType.Sensor_Pir)
                        {
                            foreach (CommonDevice dev in listDevice)
                            {
                                if (dev.Type == DeviceType.IASZone)
                                {
                                    return ReName(dev, newMacName);
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Names the collected devices on a background thread, so the gateway sync does not wait
        /// for them. Mini lights get the fixed mini-night-light text. Other devices get the object
        /// type text followed by the endpoint and the circuit word in parentheses; for example,
        /// type text T on endpoint 2 becomes T(2 plus the circuit word). ReName runs with errors
        /// hidden, and 100 ms separates consecutive renames.
        /// </summary>
        private void SetDriveDeviceDefultName(List<CommonDevice> listDriveDevice)
        {
            if (listDriveDevice.Count == 0)
            {
                return;
            }
            RenvetoThreadLogic.Current.RunThread(() =>
            {

                foreach (CommonDevice device in listDriveDevice)
                {
                    string defultName = string.Empty;
                    if (IsMiniLight(device))
                    {
                        defultName = Language.StringByID(R.MyInternationalizationString.uMiniNightLight);
                    }
                    else
                    {
                        List<CommonDevice> listDevice = new List<CommonDevice>();
                        listDevice.Add(device);
                        defultName = GetDeviceObjectText(listDevice, false);
                        defultName = defultName + "(" + device.DeviceEpoint.ToString() + Language.StringByID(R.MyInternationalizationString.uDeviceCircuit) + ")";
                    }

                    ReName(device, defultName, ShowErrorMode.NO);

                    Thread.Sleep(100);
                }
            });

        }



        /// <summary>
        /// Runs synchronously and blocks until the gateway replies or the send fails. A virtual
        /// home only updates the template data and returns its result. Otherwise it sends MacRename
        /// and waits for MacRename_Respon. It returns null when ErrorMsg is set or ErrorMsgDiv is
        /// 0. On a reply, the template data is also updated and the receipt JSON is wrapped for the
        /// caller.
        /// </summary>
        private CommonDevice.RenameDeviceMacNameAllData RenameDeviceMacNameAsync(CommonDevice device,String macName)
        {
            if (Config.Instance.Home.IsVirtually)
            {
                return TemplateData.TemplateDeviceDataLogic.Current.ReDeviceMacName(device, macName);
            }

            string commandText = GetReDeviceMacNameCommandText(device.DeviceAddr, device.DeviceEpoint, macName);
            ReceiptGatewayResult result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "MacRename", commandText, "MacRename_Respon", 8);
            if (result.ErrorMsg != null || result.ErrorMsgDiv == 0)
            {
                return null;
            }
            //修改 Mac名字后 同时 要改的 有临时模版，修改方案 修改内存中的备注名字
            TemplateData.TemplateDeviceDataLogic.Current.ReDeviceMacName(device, macName);

            CommonDevice.RenameDeviceMacNameData receiptDataObj = JsonConvert.DeserializeObject<CommonDevice.RenameDeviceMacNameData>(result.ReceiptData);
            return new CommonDevice.RenameDeviceMacNameAllData() { renameDeviceMacNameData = receiptDataObj };
        }


        /// <summary>
        /// Same flow as RenameDeviceMacNameAsync, but uses the DeviceRename topic, its response
        /// topic and the endpoint-name command. The template data is changed only after the gateway
        /// has answered.
        /// </summary>
        private CommonDevice.DeviceRenameAllData RenameDeviceNameAsync(CommonDevice device, String deviceName)
        {
            if (Config.Instance.Home.IsVirtually)
            {
                return TemplateData.TemplateDeviceDataLogic.Current.ReDeviceEpointName(device, deviceName);
            }

            string commandText = GetReDeviceEpointNameCommandText(device.DeviceAddr, device.DeviceEpoint,deviceName);
            ReceiptGatewayResult result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "DeviceRename", commandText,  "DeviceRenameRespon", 8);
            if (result.ErrorMsg != null || result.ErrorMsgDiv == 0)
            {
                return null;
            }


            //修改 设备名字后 同时 要改的 有临时模版，修改方案 修改内存中的备注名字
            TemplateData.TemplateDeviceDataLogic.Current.ReDeviceEpointName(device, deviceName);


            CommonDevice.DeviceRenameResponseData receiptDataObj = JsonConvert.DeserializeObject<CommonDevice.DeviceRenameResponseData>(result.ReceiptData);
            return new CommonDevice.DeviceRenameAllData() { deviceRenameData = receiptDataObj };
        }

        // 重写设备名字
        public string GetReDeviceMacNameCommandText(String deviceAddr, int deviceEpoint, string deviceName)
        {
            // The name is encoded as UTF-8 into a zero-filled 64-byte buffer, which cuts longer
            // names at 64 bytes, and then decoded back, so the string sent always covers 64 bytes.
            // Example: Lamp becomes 4 bytes plus 60 zero bytes, which decodes to Lamp followed by
            // 60 NUL characters.
            byte[] dataBytes = new byte[64];
            byte[] newByte = Encoding.UTF8.GetBytes(deviceName);
            Array.Copy(newByte, 0, dataBytes, 0, 64 < newByte.Length ? 64 : newByte.Length);
            deviceName= Encoding.UTF8.GetString(dataBytes);

            JObject jobject = new JObject();
            jobject.Add("DeviceAddr", deviceAddr);
            jobject.Add("Epoint", deviceEpoint);
            jobject.Add("Cluster_ID", 0);
            jobject.Add("Command", 100);
            JObject jobjectData = new JObject();
            jobjectData.Add("MacName", deviceName);
            jobject.Add("Data", jobjectData);
            return jobject.ToString();
        }

        /// <summary>
        /// Builds the same envelope and 64-byte padding as the MAC-name builder above. The only
        /// differences are command 96 and a DeviceName field in Data instead of MacName.
        /// </summary>
        public string GetReDeviceEpointNameCommandText(String deviceAddr, int deviceEpoint, string deviceName)
        {
            byte[] dataBytes = new byte[64];
            byte[] newByte = Encoding.UTF8.GetBytes(deviceName);
            Array.Copy(newByte, 0, dataBytes, 0, 64 < newByte.Length ? 64 : newByte.Length);
            deviceName = Encoding.UTF8.GetString(dataBytes);

            JObject jobject = new JObject();
            jobject.Add("DeviceAddr", deviceAddr);
            jobject.Add("Epoint", deviceEpoint);
            jobject.Add("Cluster_ID", 0);
            jobject.Add("Command", 96);
            JObject jobjectData = new JObject();
            jobjectData.Add("DeviceName", deviceName);
            jobject.Add("Data", jobjectData);
            return jobject.ToString();
        }


        /// <summary>
        /// Writes the passed object back into whichever map already holds its key, checking
        /// dicAllDevice first, then saves and backs it up. A device found in neither map is not
        /// saved at all, so renaming an unregistered device changes only the object.
        /// </summary>
        private void BackupDeviceAfterReName(CommonDevice device)
        {
            lock (dicAllDevice)
            {
                String mainKeys = GetDeviceMainKeys(device);
                if (dicAllDevice.ContainsKey(mainKeys))
                {
                    dicAllDevice[mainKeys] = device;
                    device.ReSave();
                    RenvetoAutoBackupLogic.AddOrEditorFile(device.FilePath);
                    return;
                }
                if (dicOTADevice.ContainsKey(mainKeys))
                {
                    dicOTADevice[mainKeys] = (OTADevice)device;
                    device.ReSave();
                    RenvetoAutoBackupLogic.AddOrEditorFile(device.FilePath);
                    return;
                }
            }
        }




        #endregion

        #region 设备删除

        /// <summary>
        /// Expects a non-empty list, and only the first device's address is put into the remove
        /// request. In a real home, a null reply or a nonzero Result shows an error and returns
        /// false with memory untouched. On success, or directly in a virtual home, the OTA entry,
        /// every listed device and the room references for the address are removed locally.
        /// </summary>
        public async Task<bool> DeleteDevice(List<CommonDevice> listdevice)
        {
            if (!Config.Instance.Home.IsVirtually)
            {

                CommonDevice.RemoveDeviceData removeDevice = new CommonDevice.RemoveDeviceData();
                CommonDevice.RemoveDeviceListInfo removeInfo = new CommonDevice.RemoveDeviceListInfo();
                removeInfo.DeviceAddr =listdevice[0].DeviceAddr;
                removeDevice.DeviceAddrList.Add(removeInfo);

                CommonDevice.RemoveDeviceResponseAllData removeDeviceResponse = await listdevice[0].DeleteDeviceAsync(removeDevice);
                if (removeDeviceResponse == null || removeDeviceResponse.removeDeviceResponseData == null || removeDeviceResponse.removeDeviceResponseData.Result != 0)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uDeviceDeleteFail);
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, removeDeviceResponse);
                    ShowErrorMsg(msg);
                    return false;
                }
            }

            // The OTA entry is looked up with the default endpoint 200.
            DeleteMemmoryOtaDevice(listdevice[0].DeviceAddr);
            foreach (CommonDevice device in listdevice)
            {
                DeleteMemmoryDevice(device);
            }
                 RenvetoRoomLogic.Current.DeleteRealDeviceFromRoom(listdevice[0]);
            return true;
        }

        /// <summary>
        /// 从内存中删除
        /// </summary>
        /// <param name="device"></param>
        public void DeleteMemmoryDevice(CommonDevice device,bool deleteRoom=true)
        {
            //从内存中删除设备
             UserView.UserPage.Instance.RefreshAllForm = true;

     
            // Room references and DeleteLoveDevice references are dropped first unless deleteRoom
            // is false. The endpoint is then removed from its address set, but the address key
            // stays. The device file is deleted whenever it exists, and when AuthorityNo is not 3
            // its backup copy is deleted too.
            if (deleteRoom)
            {
                RenvetoRoomLogic.Current.DeleteDevice(device);
                RenvetoRoomLogic.Current.DeleteLoveDevice(device);
            }
            
            string mainKeys = GetDeviceMainKeys(device);
            lock (dicAllDevice)
            {
                if (dicAllDevice.ContainsKey(mainKeys))
                {
                    dicAllDevice.Remove(mainKeys);
                }
                if (dicDeviceEpoint.ContainsKey(device.DeviceAddr))
                {
                    dicDeviceEpoint[device.DeviceAddr].Remove(device.DeviceEpoint);
                }
            }
            // Template data is cleared for the device whether or not it was found in memory.
            TemplateData.TemplateCommonLogic.Current.DeleteDevice(device);

            //从文件中删除设备
            string fileName = device.FilePath;
            if (Global.IsExistsByHomeId(fileName))
            {
                if(UserCenterResourse.UserInfo.AuthorityNo==3)
                {
                    Global.DeleteFilebyHomeId(fileName);
                    
                }
                else
                {
                    Global.DeleteFilebyHomeId(fileName);
                    RenvetoAutoBackupLogic.DeleteFile(device.FilePath);
                }
            }
        }

        /// <summary>
        /// Removes the OTA entry at address_ePoint, with a default endpoint of 200. Its file is
        /// deleted and, when AuthorityNo is not 3, the backup copy as well. An absent entry means
        /// no effect.
        /// </summary>
        public void DeleteMemmoryOtaDevice(String macAdrr,int ePoint =200)
        {
            string mainKeys = GetDeviceMainKeys(macAdrr, ePoint);

            if (dicOTADevice.ContainsKey(mainKeys))
            {
                string fileName = dicOTADevice[mainKeys].FilePath;
                if (Global.IsExistsByHomeId(fileName))
                {
                    if (UserCenterResourse.UserInfo.AuthorityNo == 3)
                    {
                        Global.DeleteFilebyHomeId(fileName);

                    }
                    else
                    {
                        Global.DeleteFilebyHomeId(fileName);
                        RenvetoAutoBackupLogic.DeleteFile(fileName);
                    }
                }
                dicOTADevice.Remove(mainKeys);
            }
        }

        /// <summary>
        /// Sends SyncMsgToBindSource for the first device's address and endpoint only. A null reply
        /// or a nonzero result shows an error and returns false. A virtual home returns true
        /// without sending.
        /// </summary>
        public async Task<bool> SynchronizationDevice(List<CommonDevice> listdevice)
        {
            if (!Config.Instance.Home.IsVirtually)
            {

                CommonDevice.SynchronizationDeviceResponseAllData synchronizationDevice = await listdevice[0].SyncMsgToBindSource(listdevice[0].DeviceAddr, listdevice[0].DeviceEpoint);
                if (synchronizationDevice == null || synchronizationDevice.result != 0)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.SynchronizationFailed);
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, synchronizationDevice);
                    ShowErrorMsg(msg);
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region 获取 下面的 方式从内存中获取

        /// <summary>
        /// Sends IdentifyControl with the argument 5, and does nothing in a virtual home. When
        /// isRealDevice is true and the device classifies as DimmableLight_OneLoad, endpoint 8 is
        /// addressed instead of the device's own endpoint.
        /// </summary>
        public void SetFixedPositionCommand(CommonDevice device,bool isRealDevice=false)
        {
            if (Config.Instance.Home.IsVirtually)
            {
                return;
            }
            else
            {
                int epoint = device.DeviceEpoint;
                if (isRealDevice)
                {
                    List<CommonDevice> deviceList = new List<CommonDevice>();
                    deviceList.Add(device);
                    DeviceEnumInfo deviceEnumInfo = GetMyDeviceEnumInfo(deviceList);
                    if (deviceEnumInfo.ConcreteType == DeviceConcreteType.DimmableLight_OneLoad)
                    {
                        epoint = 8;
                    }
                }
                device.IdentifyControl(device.DeviceAddr, epoint, 5);
            }
            
        }
      

        /// <summary>
        /// Door locks, airers and PM sensors never qualify. IASZone devices qualify only when
        /// classified as Sensor_Pir or Sensor_SphericalMotion, and temperature-humidity sensors
        /// never qualify. Every other device qualifies when cluster 3 appears in its InClusterList.
        /// </summary>
        public bool DeviceIsCanFixedPosition(CommonDevice device)
        {
            if (device.Type == DeviceType.DoorLock || device.Type == DeviceType.Airer || device.Type == DeviceType.PMSensor)
            {
                return false;
            }
            List<CommonDevice> deviceList = new List<CommonDevice>();
            deviceList.Add(device);
            DeviceEnumInfo deviceEnumInfo = GetMyDeviceEnumInfo(deviceList);
            if (device.Type == DeviceType.IASZone)
            {
                 if (deviceEnumInfo.ConcreteType == DeviceConcreteType.Sensor_Pir)
                {
                    return  true;
                }
                 if (deviceEnumInfo.ConcreteType == DeviceConcreteType.Sensor_SphericalMotion)
                 {
                     return true;
                 }
                 return false;
            }
            if (deviceEnumInfo.ConcreteType == DeviceConcreteType.Sensor_TemperatureHumidity)
            {
                return false;
            }

            foreach (CommonDevice.InClusterObj inCluster in device.InClusterList)
            {

                if (inCluster.InCluster == 3)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Classifies the single device through GetMyDeviceEnumInfo, so its ModelIdentifier entry
        /// decides. Only ButtonPanel_SimpleMultifunction returns true.
        /// </summary>
        public bool DeviceIsCanSynchronization(CommonDevice device)
        {
            LocalDevice localDevice = LocalDevice.Current;
            List<CommonDevice> deviceList = new List<CommonDevice>();
            deviceList.Add(device);
            DeviceEnumInfo deviceEnumInfo = localDevice.GetMyDeviceEnumInfo(deviceList);
        
            if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleMultifunction)
            {
                return true;
            }
            return false;
        }


        
        /// <summary>
        /// Checks the output cluster list for cluster 6. InDeviceIsCanOnOff below makes the same
        /// check on the input cluster list.
        /// </summary>
        public bool OutDeviceIsCanOnOff(CommonDevice device)
        {
            foreach (CommonDevice.OutClusterObj outCluster in device.OutClusterList)
            {
                if (outCluster.OutCluster == 6)
                {
                    return true;
                }
            }
            return false;
        }

        public bool InDeviceIsCanOnOff(CommonDevice device)
        {
            foreach (CommonDevice.InClusterObj InCluster in device.InClusterList)
            {
                if (InCluster.InCluster == 6)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Collects the distinct addresses whose stored devices name gwId as their gateway. It then
        /// returns every endpoint at those addresses through GetDevicesByMac, sorted by address and
        /// then by endpoint.
        /// </summary>
        public List<CommonDevice> GetDeviceByGatewayID(string gwId)
        {
            lock (dicAllDevice)
            {
                List<string> listMac = new List<string>();
                foreach (CommonDevice device in dicAllDevice.Values)
                {
                    if (gwId == device.CurrentGateWayId && !listMac.Contains(device.DeviceAddr))
                    {
                        listMac.Add(device.DeviceAddr);
                    }
                }
                return GetDevicesByMac(listMac);
            }
        }


        /// <summary>
        /// 从内存中获取指定Key的设备
        /// </summary>
        /// <param name="mainKeys"></param>
        /// <returns></returns>
        public CommonDevice GetDevice(string mainKeys)
        {
            // Returns null when the key is absent. Keys have the address_endpoint form produced by
            // GetDeviceMainKeys.
            lock (dicAllDevice)
            {
                if (dicAllDevice.ContainsKey(mainKeys))
                {
                    return dicAllDevice[mainKeys];
                }
            }
            return null;
        }

        /// <summary>
        /// 从内存中获取指定Key的设备
        /// </summary>
        /// <param name="DeviceAddr"></param>
        /// <param name="DeviceEpoint"></param>
        /// <returns></returns>
        public CommonDevice GetDevice(string DeviceAddr, int DeviceEpoint)
        {
            String mainKeys = GetDeviceMainKeys(DeviceAddr, DeviceEpoint);
            return GetDevice(mainKeys);
        }

        /// <summary>
        /// Returns an empty list for an unknown address. Endpoints whose key is missing from
        /// dicAllDevice are skipped. With sort, the list is ordered by ascending endpoint.
        /// </summary>
        public List<CommonDevice> GetDevicesByMac(string DeviceAddr,bool sort=true)
        {
            List<CommonDevice> listDevice = new List<CommonDevice>();
            if (!dicDeviceEpoint.ContainsKey(DeviceAddr))
            {
                return listDevice;
            }
            foreach (int deviceEpoint in dicDeviceEpoint[DeviceAddr])
            {
                CommonDevice device = GetDevice(DeviceAddr, deviceEpoint);
                if (device != null)
                {
                    listDevice.Add(device);
                }
            }

            if(sort)
            { 
            listDevice.Sort((obj1, obj2) =>
            {
                return obj1.DeviceEpoint <= obj2.DeviceEpoint ? -1 : 1;
            });
            }
            return listDevice;
        }

        /// <summary>
        /// 获取左场景设备操作随意互联面板
        /// </summary>
        /// <returns></returns>
        public List<CommonDevice> GetMutilfunctionPanelByMac(List<CommonDevice> listDevice, bool sort = true)
        {
            // Filters a panel's endpoints: TemperatureSensor only on endpoint 64,
            // FreshAirHumiditySensor only on endpoint 65, and every OnOffOutput. All other types
            // are dropped. Example: OnOffOutput on 1 and TemperatureSensor on 64 and 66 yield
            // endpoints 1 and 64.
            List<CommonDevice> listCommonDevice = new List<CommonDevice>();
            foreach (CommonDevice device in listDevice)
            {
                if (device.Type == DeviceType.TemperatureSensor)
                {
                    if (device.DeviceEpoint == 64)
                    {
                        listCommonDevice.Add(device);
                    }
                     
                }
                else if (device.Type == DeviceType.FreshAirHumiditySensor)
                {
                    if (device.DeviceEpoint == 65)
                    {
                        listCommonDevice.Add(device);
                    }
                }
                else if (device.Type == DeviceType.OnOffOutput )
                {
                    listCommonDevice.Add(device);
                }
                
            }

            if (sort)
            {
                listCommonDevice.Sort((obj1, obj2) =>
                {
                    return obj1.DeviceEpoint <= obj2.DeviceEpoint ? -1 : 1;
                });
            }
            return listCommonDevice;
        }

        /// <summary>
        /// Keeps every TemperatureSensor and FreshAirHumiditySensor endpoint whatever its number,
        /// unlike GetMutilfunctionPanelByMac, and drops all other types.
        /// </summary>
        public List<CommonDevice> GetPanelMatchEpointByMac(List<CommonDevice> listDevice, bool sort = true)
        {
            List<CommonDevice> listCommonDevice = new List<CommonDevice>();
            foreach (CommonDevice device in listDevice)
            {
                if (device.Type == DeviceType.TemperatureSensor)
                {
                    listCommonDevice.Add(device);
                }
                else if (device.Type == DeviceType.FreshAirHumiditySensor)
                {
                    listCommonDevice.Add(device);
                }

            }

            if (sort)
            {
                listCommonDevice.Sort((obj1, obj2) =>
                {
                    return obj1.DeviceEpoint <= obj2.DeviceEpoint ? -1 : 1;
                });
            }
            return listCommonDevice;
        }


        /// <summary>
        /// 按Mac地址获得设备列表
        /// </summary>
        /// <param name="listMacAddr"></param>
        /// <returns></returns>
        public List<CommonDevice> GetDevicesByMac(List<String> listMacAddr)
        {
            // Sorts the caller's list in place, then sorts each address's endpoints ascending, so
            // results are grouped by address in string order. Every address passed in is indexed
            // directly in dicDeviceEpoint, so each must already be a key there.
            listMacAddr.Sort();
            List<CommonDevice> listDevice = new List<CommonDevice>();
            foreach (String DeviceAddr in listMacAddr)
            {
                List<int> listEpoint = new List<int>();
                foreach (Int32 deviceEpoint in dicDeviceEpoint[DeviceAddr])
                {
                    listEpoint.Add(deviceEpoint);
                }
                listEpoint.Sort();
                foreach (Int32 deviceEpoint in listEpoint)
                {
                    CommonDevice device = GetDevice(DeviceAddr, deviceEpoint);
                    if (device != null)
                    {
                        listDevice.Add(device);
                    }
                }
            }
            return listDevice;
        }

        /// <summary>
        /// Counts the stored endpoints for an address. A known address whose endpoints were all
        /// deleted returns 0, the same as an unknown one.
        /// </summary>
        public int GetDevicesCountByMac(string DeviceAddr)
        {
            if (!dicDeviceEpoint.ContainsKey(DeviceAddr))
            {
                return 0;
            }
            return dicDeviceEpoint[DeviceAddr].Count;
        }

        /// <summary>
        /// Keeps the root-folder files whose names start with Device_. ReFreshByLocal loads each of
        /// these as one device.
        /// </summary>
        public List<string> GetAllDeviceFile()
        {
            List<String> listAllFile = new List<String>();
            List<String> listAllRootFile = RenvetoFileLogic.Current.GetRootPathListFile();
            foreach (String fileName in listAllRootFile)
            {
                if (fileName.StartsWith("Device_"))
                {
                    listAllFile.Add(fileName);
                }
            }
            return listAllFile;
        }


        /// <summary>
        /// Returns null when no OTA entry exists for the key. ePoint defaults to 200, the same
        /// default the delete path uses.
        /// </summary>
        public OTADevice GetOTADevice(String macAdrr, int ePoint = 200)
        {
            string mainKeys = GetDeviceMainKeys(macAdrr, ePoint);
            if (!dicOTADevice.ContainsKey(mainKeys))
            {
                return null;
            }
            return dicOTADevice[mainKeys];
        }

        /// <summary>
        /// Returns the OTA entries on gwId whose address has no regular endpoint in memory and
        /// whose ModelIdentifier equals one fixed value. The Count check is needed because
        /// deletions leave an address key with an empty set.
        /// </summary>
        public List<OTADevice> GetSpecialOtaDevice(string gwId)
        {
            List<OTADevice> listOtaDevice = new List<OTADevice>();
            foreach (OTADevice device in dicOTADevice.Values)
            {
                if (device.CurrentGateWayId != gwId)
                {
                    continue;
                }
                if (dicDeviceEpoint.ContainsKey(device.DeviceAddr) && dicDeviceEpoint[device.DeviceAddr].Count != 0)
                {
                    continue;
                }
                if (device.ModelIdentifier == "MAC/GW-ZB.10")
                {
                    listOtaDevice.Add(device);
                    continue;
                }
            }
            return listOtaDevice;
        }




        /// <summary>
        /// 读取指定Epoint的设备信息
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public CommonDevice.DeviceInfoData ReadDeviceEpointDeviceInfo(CommonDevice device)
        {
            // Sends command 80 for one endpoint and waits for GetStatusRecord_Respon. It returns
            // null when ErrorMsg is set or ErrorMsgDiv is 0, and otherwise the deserialized
            // receipt.
            JObject jobject = new JObject();
            jobject.Add("DeviceAddr", device.DeviceAddr);
            jobject.Add("Epoint", device.DeviceEpoint);
            jobject.Add("Cluster_ID", 0);
            jobject.Add("Command", 80);
            ReceiptGatewayResult result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "GetStatusRecord", jobject.ToString(), "GetStatusRecord_Respon", 5);
            if (result.ErrorMsg != null || result.ErrorMsgDiv == 0)
            {
                return null;
            }

            CommonDevice.DeviceInfoData deviceInfo = JsonConvert.DeserializeObject<CommonDevice.DeviceInfoData>(result.ReceiptData);
            return deviceInfo;
        }

        /// <summary>
        /// 通过所有MAC 读取设备
        /// </summary>
        /// <param name="gatewayId"></param>
        /// <param name="i_deviceMac"></param>
        /// <returns></returns>
        public List<JObject> ReadDeviceListByMacFromGateway(String gatewayId, String i_deviceMac, bool useLocalConnect, ref int statu)
        {

            // Collects every status record for one address. A handler is subscribed to the
            // gateway's GetStatusRecord_Respon topic, and command 80 is then sent with endpoint
            // 255. The first nonzero TotalNum fixes the expected count, and TotalNum 0 ends the
            // wait with nothing added. statu becomes 1 when the wait ended early, 2 after a
            // timeout with some replies, or -1 after a timeout with none.
            Boolean canBreak = false;
            int TimeOut = 0;
            int deviceCount = -1;
            int receiveCount = 0;
            List<JObject> listDeviceJson = new List<JObject>();

            RenvetoGatewayReceiveLogic.Current.AddGatewayReceiveEvent(gatewayId, delegate(string topic, string message)
            {
                if (topic == gatewayId + "/GetStatusRecord_Respon")
                {
                    lock (listDeviceJson)
                    {
                        // receiveCount counts every reply, including one that carries TotalNum 0.
                        // Resetting TimeOut makes the wait below measure idle time.
                        receiveCount++;
                        TimeOut = 0;
                        JObject jobject = JObject.Parse(message);
                        int num = JsonConvert.DeserializeObject<Int32>(jobject["Data"]["TotalNum"].ToString());
                        if (num == 0)
                        {
                            canBreak = true;
                            return;
                        }
                        if (deviceCount == -1)
                        {
                            deviceCount = num;
                        }

                        listDeviceJson.Add(jobject);
                    }

                    // Completion is tested outside the lock. With TotalNum 3, the third reply sets
                    // canBreak.
                    if (receiveCount == deviceCount && deviceCount != -1)
                    {
                        canBreak = true;
                    }
                }

            });


            // The handler is registered above, before this send, so replies that arrive quickly
            // are not missed.
            JObject sendObject = new JObject();
            sendObject.Add("DeviceAddr", i_deviceMac);
            sendObject.Add("Epoint", 255);
            sendObject.Add("Cluster_ID", 0);
            sendObject.Add("Command", 80);
            RenvetoGatewayLogic.Current.SendJobjectData(gatewayId, "GetStatusRecord", sendObject.ToString(), useLocalConnect);

            // Each tick sleeps 20 ms, and every reply resets the counter. The loop therefore gives
            // up after about 151 ticks, roughly 3 s, without a reply, not 3 s after sending.
            while (!canBreak && TimeOut <= 150)
            {
                Thread.Sleep(20);
                TimeOut++;
            }
            RenvetoGatewayReceiveLogic.Current.RemoveGatewayReceiveEvent();
            // TimeOut above 150 means the idle limit was reached before the expected count
            // arrived. The status then separates a partial result (2) from no result (-1).
            if (TimeOut > 150)
            {
                statu = listDeviceJson.Count == 0 ? -1 : 2;
            }
            else
            {
                statu = 1;
            }
            return listDeviceJson;
        }

        /// <summary>
        /// Turns per-address JSON records into new device objects. It drops records whose Device_ID
        /// has no class or whose Data deserializes to null, as well as repeated address_endpoint
        /// keys. For each new key, the gateway data is copied onto the stored instance when one
        /// exists, and devices whose function type must be reported are added to listFucDevice. The
        /// returned list holds the fresh objects, not the stored ones.
        /// </summary>
        public List<CommonDevice> ConvertJObjectToDevice(List<JObject> listIObjects,String gwId, ref List<CommonDevice> listFucDevice)
        {
            List<CommonDevice> listDevice = new List<CommonDevice>();
            HashSet<String> hashCheckMainKeys = new HashSet<string>();

            foreach (JObject jobject in listIObjects)
            {
                DeviceType deviceType = (DeviceType)jobject.Value<Int32>("Device_ID");
                CommonDevice device = NewDeviceObjectByDeviceId(deviceType, jobject,gwId);
                if (device == null)
                {
                    continue;
                }

                string mainKeys = GetDeviceMainKeys(device);
                if (!hashCheckMainKeys.Contains(mainKeys))
                {
                    listDevice.Add(device);
                    hashCheckMainKeys.Add(mainKeys);
                    CommonDevice localDevice = GetDevice(mainKeys);


                    CommonDevice mainDevice = localDevice == null ? device : localDevice;
                    bool selfMod = false;


                    //在程序改变 类别的时候，要进行处理

                    if (localDevice != null && deviceType != localDevice.Type)
                    {
                        // When the reported type differs, the stored object is rebuilt from its
                        // file as the new type and replaces the map entry, so mainDevice is read
                        // again to pick up the rebuilt object. If the rebuild fails, selfMod stays
                        // false and the old object keeps receiving the data.
                        selfMod = ReNewDeviceOnTypeIsChanged(localDevice, deviceType);

                        mainDevice = GetDevice(mainKeys);

                    }

                    SetDeviceInfoToMain(mainDevice, device);

                    if (RefreshDeviceFunctionType(mainDevice, device,false))
                    {
                        listFucDevice.Add(mainDevice);
                    }

                    // A rebuilt object is saved and backed up here, because
                    // ReNewDeviceOnTypeIsChanged only deleted the old files and replaced the map
                    // entry.
                    if (selfMod)
                    {
                        mainDevice.ReSave();
                        RenvetoAutoBackupLogic.AddOrEditorFile(mainDevice.FilePath);
                        UserView.UserPage.Instance.RefreshAllForm = true;
                    }
                }
            }
            return listDevice;
        }
        #endregion

        #region 设置用途
        /// <summary>
        /// In a virtual home, only the local DfunctionType changes. Otherwise command 110 is sent
        /// with the enum's integer value, and the result is true only when the receipt has a Result
        /// property equal to 0. In that path, the local DfunctionType is left to the caller.
        /// </summary>
        public bool SendDeviceFunctionTypeToGateway(CommonDevice device, DeviceFunctionType functionType)
        {
            if (Config.Instance.Home.IsVirtually)
            {
                device.DfunctionType = functionType;
                return true;
            }
            string commandText = GetDeviceFunctionTypeCommandText(device, functionType);
            ReceiptGatewayResult result = RenvetoDeviceCommonLogic.Current.SendJobjectDataToGateway(device, "Device/SetEPDeviceFunctionType", commandText,  "Device/SetEPDeviceFunctionTypeRespon", 5);
            if (result.ErrorMsg != null || result.ErrorMsgDiv == 0)
            {
                return false;
            }

            JObject receiptJobject = JObject.Parse(result.ReceiptData);
            if (receiptJobject.Property("Result") != null && receiptJobject["Result"].ToString() == "0")
            {
                return true;
            }
            return false;
        }

        public string GetDeviceFunctionTypeCommandText(CommonDevice device, DeviceFunctionType functionType)
        {
            JObject jobject = new JObject();
            jobject.Add("DeviceAddr", device.DeviceAddr);
            jobject.Add("Epoint", device.DeviceEpoint);
            jobject.Add("Cluster_ID", 0);
            jobject.Add("Command", 110);
            JObject jobjectData = new JObject();
            jobjectData.Add("FunctionType", ((int)functionType));
            jobject.Add("Data", jobjectData);
            return jobject.ToString();
        }
        #endregion

        #region 设备绑定分类获取
        /// <summary>
        /// 获取设备名字
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public string GetDeviceEpointName(CommonDevice device)
        {
            // Chooses a display name in this order: the stored endpoint name, the mini-night-light
            // text, the MAC name when the address has at most one endpoint, and finally a
            // generated name built from an index among same-type endpoints.
            string deviceName = this.GetSimpleEpointName(device);
            if (!String.IsNullOrEmpty(deviceName))
            {
                return deviceName;
            }
            if (IsMiniLight(device))
            {
                return Language.StringByID(R.MyInternationalizationString.uMiniNightLight);
            }

            if (this.GetDevicesCountByMac(device.DeviceAddr) <= 1)
            {
                return GetDeviceMacName(device);
            }
            // no is the 1-based position of this endpoint among the same-type endpoints at its
            // address, in endpoint order. Example: OnOffOutput endpoints 1, 2 and 3 with the
            // device on endpoint 2 give no = 2, so the name is the circuit word followed by 2.
            int no = 0;
            List<CommonDevice> listDevice = this.GetDevicesByMac(device.DeviceAddr, true);
            foreach (CommonDevice dev in listDevice)
            {
                if (dev.Type == device.Type)
                {
                    no++;
                    if (dev.DeviceEpoint == device.DeviceEpoint)
                    {
                        break;
                    }
                }

            }

            if (device.Type == DeviceType.OnOffOutput || device.Type == DeviceType.DimmableLight || device.Type == DeviceType.ColorDimmableLight || device.Type == DeviceType.ColorTemperatureLight)
            {
                return Language.StringByID(R.MyInternationalizationString.uDeviceCircuit) + no.ToString();
            }
            else if (device.Type == DeviceType.Thermostat)
            {
                return Language.StringByID(R.MyInternationalizationString.uIndoorUnit) + no.ToString();
            }

            List<CommonDevice> listOneDevice = new List<CommonDevice>();
            listOneDevice.Add(device);
            DeviceEnumInfo deviceEnumInfo = GetMyDeviceEnumInfo(listOneDevice);

            if (device.Type == DeviceType.OnOffSwitch)
            {
                if (deviceEnumInfo.BeloneType == DeviceBeloneType.A按键面板)
                {
                    return Language.StringByID(R.MyInternationalizationString.uPanelButton) + no.ToString();
                }
                // An OnOffSwitch that is not part of a button panel is named from the A419 table
                // entry plus the index.
                DeviceNameContent deviceNameContent = this.GetDeviceModelIdNameInfo("A419");
                if (deviceNameContent == null)
                {
                    return string.Empty;
                }
                return deviceNameContent.A官方名字 + no.ToString();
            }
            if (device.Type == DeviceType.FreshAirHumiditySensor)
            {
                return deviceEnumInfo.DeviceDefultName + Language.StringByID(R.MyInternationalizationString.HumiditySensor);
            }
            else if (device.Type == DeviceType.TemperatureSensor)
            {
                // Temperature endpoints on the four listed panel types, on other button panels and
                // on air-quality devices get the default name plus a suffix. Otherwise SensorDiv 1
                // or 2 selects a plain temperature or humidity label.
                if (deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleEnvironment || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEnvironment || deviceEnumInfo.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleMultifunction)
                {

                    return deviceEnumInfo.DeviceDefultName + Language.StringByID(R.MyInternationalizationString.TemperatureSensor);

                }

                if (deviceEnumInfo.BeloneType == DeviceBeloneType.A按键面板)
                {

                    return deviceEnumInfo.DeviceDefultName + Language.StringByID(R.MyInternationalizationString.uTemperature);
                }
                else if (deviceEnumInfo.BeloneType == DeviceBeloneType.A空气质量)
                {

                    return deviceEnumInfo.DeviceDefultName + Language.StringByID(R.MyInternationalizationString.TemperatureSensor);
                }

                if (((TemperatureSensor)device).SensorDiv == 1)
                {
                    return Language.StringByID(R.MyInternationalizationString.TemperatureSensor);
                }
                else if (((TemperatureSensor)device).SensorDiv == 2)
                {
                    return Language.StringByID(R.MyInternationalizationString.HumiditySensor);
                }
            }

            // All remaining types, and temperature sensors whose SensorDiv is neither 1 nor 2,
            // fall back to the default name with the same-type index appended.
            return deviceEnumInfo.DeviceDefultName + no.ToString();


        }

        /// <summary>
        /// Uses the stored MAC name first, then the mini-night-light text, and then the default
        /// name from classification.
        /// </summary>
        public string GetDeviceMacName(CommonDevice device)
        {
            string deviceMacName = this.GetSimpleMacName(device);
            if (!String.IsNullOrEmpty(deviceMacName))
            {
                return deviceMacName;
            }
            if (IsMiniLight(device))
            {
                return Language.StringByID(R.MyInternationalizationString.uMiniNightLight);
            }

            List<CommonDevice> listOneDevice = new List<CommonDevice>();
            listOneDevice.Add(device);
            DeviceEnumInfo deviceEnumInfo = GetMyDeviceEnumInfo(listOneDevice);

            return deviceEnumInfo.DeviceDefultName;
        }

        /// <summary>
        /// These setters and the getters below only touch the object. Saving is left to callers
        /// such as BackupDeviceAfterReName.
        /// </summary>
        public void SetMacName(CommonDevice device, string macName)
        {
            device.DeviceName = macName;
        }


        public void SetEpointName(CommonDevice device,string epointName)
        {
            device.DeviceEpointName = epointName;
        }


        public string GetSimpleMacName(CommonDevice device)
        {

            return device.DeviceName;
        }

        public string GetSimpleEpointName(CommonDevice device)
        {

            return device.DeviceEpointName;
        }

        #endregion

        #region 设备Icon显示
        /// <summary>
        /// An empty path is ignored. Setting IsCustomizeImage stops RefreshDeviceFunctionType and
        /// ResetIconPathByDeviceFunctionType from overwriting the chosen icon later.
        /// </summary>
        public void ChangedDeviceIcon(CommonDevice device, String unSelPath)
        {
            if (unSelPath == string.Empty)
            {
                return;
            }
            device.IconPath = unSelPath;
            device.IsCustomizeImage = true;
            device.ReSave();
            RenvetoAutoBackupLogic.AddOrEditorFile(device.FilePath);
        }


        /// <summary>
        /// A null device shows the third-party image. Otherwise both paths come from GetDeviceIcon,
        /// and each button property is assigned only when it differs. An empty IconPath leaves both
        /// paths empty, so the button gets empty image paths.
        /// </summary>
        public void SetDeviceIconToControl(Button btnIcon, CommonDevice device)
        {
            if (device == null)
            {
                btnIcon.UnSelectedImagePath = "Device/ThirdPartyDevice.png";
                return;
            }

            string unSelectPath = string.Empty;
            string selectPath = string.Empty;
            GetDeviceIcon(device, ref unSelectPath, ref selectPath);

            if (btnIcon.UnSelectedImagePath != unSelectPath)
            { 
              btnIcon.UnSelectedImagePath = unSelectPath;
            }
            if (btnIcon.SelectedImagePath != selectPath)
            { 
             btnIcon.SelectedImagePath = selectPath;
            }
        }



        /// <summary>
        /// 不要联动规则设备图片 专用
        /// </summary>
        /// <param name="btnIcon"></param>
        /// <param name="device"></param>
        public void SetDeviceIconToControl2(Button btnIcon, CommonDevice device)
        {
            // The selected image is derived by replacing .png with Selected2.png; for example,
            // Device/Light.png becomes Device/LightSelected2.png. OnlineIconPath is not used here.
            if (device == null)
            {
                btnIcon.UnSelectedImagePath = "Device/ThirdPartyDevice.png";
                return;
            }

            string unSelectPath = device.IconPath;
            string selectPath = device.IconPath.Replace(".png", "Selected2.png");


            if (btnIcon.UnSelectedImagePath != unSelectPath)
            {
                btnIcon.UnSelectedImagePath = unSelectPath;
            }
            if (btnIcon.SelectedImagePath != selectPath)
            {
                btnIcon.SelectedImagePath = selectPath;
            }
        }




        public void GetDeviceIcon(CommonDevice device, ref string unSelectPath, ref string selectPath)
        {
            // Leaves both ref values unchanged when IconPath is empty. selectPath is set only when
            // OnlineIconPath is non-empty, so callers initialise both values first.
            if (String.IsNullOrEmpty(device.IconPath))
            {
                return;
            }
            unSelectPath = device.IconPath;
            String onlinePath = device.OnlineIconPath;
            if (!String.IsNullOrEmpty(onlinePath))
            {
                selectPath = onlinePath;
            }
        }

        /// <summary>
        /// Only the unselected image is set for real-device icons.
        /// </summary>
        public void SetRealDeviceIconToControl(Button btnIcon,List<CommonDevice> listdevice)
        {
            String unSelectPath = GetRealDeviceIcon(listdevice);
            btnIcon.UnSelectedImagePath = unSelectPath;
        }

        public string GetRealDeviceIcon(List<CommonDevice> listdevice)
        {
            // Builds RealDevice/ plus the type name without underscores plus .png, after applying
            // dicPictrueShard. If that image is missing, a name with no underscore goes straight
            // to CommonDevice.png. Otherwise the part before the first underscore is tried, then
            // CommonDevice.png. Example: ButtonPanel_SimpleFour maps to ButtonPanel_Four, then
            // tries RealDevice/ButtonPanelFour.png and then RealDevice/ButtonPanel.png.
            DeviceEnumInfo deviceEnumInfo = GetMyDeviceEnumInfo(listdevice);
            String typeName = System.Enum.GetName(typeof(DeviceConcreteType), deviceEnumInfo.ConcreteType);
            if (dicPictrueShard.ContainsKey(typeName))
            {
                typeName = dicPictrueShard[typeName];
            }
            string imageFileName = typeName.Replace("_", string.Empty);

            String unSelectPath = "RealDevice/" + imageFileName + ".png";
            if (string.IsNullOrEmpty(FileUtils.GetImageFilePath(unSelectPath)))
            {
                String[] subTypeNames = typeName.Split(new string[] { "_" }, StringSplitOptions.None);
                if (subTypeNames.Length == 1)
                {
                    return "RealDevice/CommonDevice.png";
                }
                unSelectPath = "RealDevice/" + subTypeNames[0] + ".png";
                if (string.IsNullOrEmpty(FileUtils.GetImageFilePath(unSelectPath)))
                {
                    unSelectPath = "RealDevice/CommonDevice.png";
                }
            }
            return unSelectPath;
        }
        #endregion

        #region 设备分类获取--目前只用图标
        /// <summary>
        /// Sets both images from the classification of the whole list, so a multi-endpoint device
        /// gets a single icon.
        /// </summary>
        public void SetDeviceObjectIconToControl(Button btnIcon, List<CommonDevice> listdevice)
        {
            DeviceEnumInfo deviceEnumInfo = GetMyDeviceEnumInfo(listdevice);
            String unSelectPath = string.Empty;
            String selectPath = string.Empty;
            GetDeviceObjectIcon(deviceEnumInfo.ConcreteType, ref unSelectPath, ref selectPath);
            btnIcon.UnSelectedImagePath = unSelectPath;
            btnIcon.SelectedImagePath = selectPath;
        }

        public void GetDeviceObjectIcon(List<CommonDevice> listdevice, ref string unSelectPath, ref string selectPath)
        {
            DeviceEnumInfo deviceEnumInfo = GetMyDeviceEnumInfo(listdevice);
            GetDeviceObjectIcon(deviceEnumInfo.ConcreteType, ref unSelectPath, ref selectPath);
        }

        public void GetDeviceFunctionTypeMenuIcon(DeviceEnumInfo deviceEnumInfo, ref string unSelectPath, ref string selectPath)
        {
            // Three cases use fixed menu images: the fresh-air relay module, the PM2.5 sensor and
            // any device in the curtain category. Every other type uses the regular object icon.
            if (deviceEnumInfo.ConcreteType == DeviceConcreteType.Relay_FangyueFreshAirModul)
            {
                unSelectPath = "Device/FreshAirEpoint.png";
                selectPath = "Device/FreshAirEpointSelected.png";
            }
            else if (deviceEnumInfo.ConcreteType == DeviceConcreteType.Sensor_PMTwoPointFive)
            {
                unSelectPath = "Device/AirQualitySensorEpoint.png";
                selectPath = "Device/AirQualitySensorEpointSelected.png";
            }
            else if (deviceEnumInfo.BeloneType == DeviceBeloneType.A窗帘)
            {
                unSelectPath = "ZigeeLogic/curtain.png";
                selectPath = "ZigeeLogic/selectedcurtain.png";
            }
            else
            {
                GetDeviceObjectIcon(deviceEnumInfo.ConcreteType, ref unSelectPath, ref selectPath);
            }
        }


        private void GetDeviceObjectIcon(DeviceConcreteType specificType, ref string unSelectPath, ref string selectPath)
        {
            // Follows the same lookup as GetRealDeviceIcon, but under Device/ with a Selected
            // suffix for the selected image, and falls back to the third-party pair. Example: a
            // type named Ab_Cd tries Device/AbCd.png, then Device/Ab.png, then
            // Device/ThirdPartyDevice.png.
            String typeName = System.Enum.GetName(typeof(DeviceConcreteType), specificType);
            if (dicPictrueShard.ContainsKey(typeName))
            {
                typeName = dicPictrueShard[typeName];
            }
            string imageFileName = typeName.Replace("_", string.Empty);

            String unSelectPath2 = "Device/" + imageFileName + ".png";
            String selectPath2 = "Device/" + imageFileName + "Selected.png";
            if (string.IsNullOrEmpty(FileUtils.GetImageFilePath(unSelectPath2)))
            {
                String[] subTypeNames = typeName.Split(new string[] { "_" }, StringSplitOptions.None);
                if (subTypeNames.Length > 1)
                {
                    unSelectPath2 = "Device/" + subTypeNames[0] + ".png";
                    selectPath2 = "Device/" + subTypeNames[0] + "Selected.png";
                }
            }

            if (string.IsNullOrEmpty(FileUtils.GetImageFilePath(unSelectPath2)))
            {
                unSelectPath2 = "Device/ThirdPartyDevice.png";
                selectPath2 = "Device/ThirdPartyDeviceSelected.png";
            }
            unSelectPath = unSelectPath2;
            selectPath = selectPath2;
        }
        #endregion

        #region 设备分类获取
        /// <summary>
        ///获取该对象所含设备模块的DeviceConcreteType最全的那个
        /// </summary>
        /// <param name="listdevice"></param>
        /// <returns></returns>
        public DeviceEnumInfo GetMyDeviceEnumInfo(List<CommonDevice> listdevice)
        {
            // Uses the last device in the list with a non-empty ModelIdentifier, or the first
            // device when none has one, so the list must not be empty. The model table is tried
            // first. Only when it has no entry is the type-based classification used, with
            // IsRenvetoDevice then taken from the chosen device.
            CommonDevice device = listdevice[0];
            foreach (CommonDevice dev in listdevice)
            {
                if (dev.ModelIdentifier != string.Empty)
                {
                    device = dev;
                }
            }
            DeviceEnumInfo deviceEnumInfo = GetRenvetoMyDeviceEnumInfo(device);
            if (deviceEnumInfo != null)
            {
                return deviceEnumInfo;
            }

            deviceEnumInfo = GetNotRenvetoMyDeviceEnumInfo(listdevice);
            deviceEnumInfo.IsRenvetoDevice = IsRenvetoDevice(device);
            return deviceEnumInfo;
        }

        public string GetDeviceObjectText(List<CommonDevice> listDevice,bool ApendFalge=true)
        {
             // The name is the classification's ObjectTypeName, or the unknown-device text when
             // that is empty. With ApendFalge, a DriveCode above zero on the first device appends
             // ✩. Otherwise ★ is appended when any device has a ModelIdentifier and the chosen
             // device fails IsRenvetoDevice.
             CommonDevice device = listDevice[0];
            foreach (CommonDevice inDevice in listDevice)
            {
                if (inDevice.ModelIdentifier != string.Empty)
                {
                    device = inDevice;
                }
            }
            DeviceEnumInfo deviceEnumInfo = GetMyDeviceEnumInfo(listDevice);
            string name=deviceEnumInfo.ObjectTypeName;
            if (name == string.Empty)
            {
                name = Language.StringByID(R.MyInternationalizationString.UnknowDevice);
            }
            if (ApendFalge)
            {
                if (listDevice[0].DriveCode > 0)
                {
                    name = name + "✩";
                }
                else
                {
                    foreach (CommonDevice inDevice in listDevice)
                    {
                        if (inDevice.ModelIdentifier != string.Empty && !IsRenvetoDevice(device))
                        {
                            name = name + "★";
                            break;
                        }
                    }
                }


            }
            return name;
        }


        private DeviceEnumInfo GetRenvetoMyDeviceEnumInfo(CommonDevice device)
        {

            // Returns null when the device has no ModelIdentifier, or when the identifier has no
            // table entry after ChangedDeviceModeId's mapping. Callers then fall back to
            // type-based classification.
            DeviceEnumInfo deviceEnumInfo = new DeviceEnumInfo();
            deviceEnumInfo.IsRenvetoDevice = IsRenvetoDevice(device); 
            if (device.ModelIdentifier == string.Empty)
            {
                return null;
            }
            String modelIdentifier = device.ModelIdentifier;
            ChangedDeviceModeId(ref modelIdentifier);
            if (!dicDeviceModelIdEnum.ContainsKey(modelIdentifier))
            {
                return null;
            }

            DeviceNameContent deviceNameContent = dicDeviceModelIdEnum[modelIdentifier];
            deviceEnumInfo.BeloneType = (DeviceBeloneType)deviceNameContent.BeloneTypeValue;
            deviceEnumInfo.BeloneText = deviceNameContent.A所属名字;
            deviceEnumInfo.ConcreteType = (DeviceConcreteType)deviceNameContent.ConcreteTypeValue;


            //如果是全部种类的话，说明没有读取到device的文件， 当未知设备处理
            if (deviceEnumInfo.ConcreteType.ToString() == deviceNameContent.ConcreteTypeValue.ToString())
            {
                // The table value is cast to the enum and compared as text. A value with no named
                // DeviceConcreteType member prints as its digits on both sides, so it is treated
                // as UnKownDevice. Example: an undefined value 9999 prints as 9999 both ways.
                deviceEnumInfo.ConcreteType = DeviceConcreteType.UnKownDevice;
            }

            deviceEnumInfo.ConcreteText = deviceNameContent.A官方名字;
            deviceEnumInfo.ObjectTypeName = deviceNameContent.A类型名字;
            deviceEnumInfo.DeviceDefultName = deviceNameContent.A备注名字;

            return deviceEnumInfo;

        }

        /// <summary>
        /// 获得设备
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public DeviceEnumInfo GetDeviceBelongEnumInfo(CommonDevice device)
        {
            // Classifies by device type only, then merges categories for grouping. Dimmers and
            // colour lights become the light category using the A418 entry. Sensors, temperature
            // sensors and fresh-air humidity endpoints become the generic sensor category using
            // the A402 entry.
            List<CommonDevice> listCommonDevice = new List<CommonDevice>() ;
            listCommonDevice.Add(device);
            DeviceEnumInfo info=GetNotRenvetoMyDeviceEnumInfo(listCommonDevice); 
            if (info.BeloneType == DeviceBeloneType.A调光器 || info.BeloneType == DeviceBeloneType.A彩灯)
            {
                info.ConcreteType = DeviceConcreteType.Light;
                info.ConcreteText = dicDeviceModelIdEnum["A418"].A官方名字;
                info.BeloneType = DeviceBeloneType.A灯光;
                info.BeloneText = dicDeviceModelIdEnum["A418"].A官方名字;
                info.ObjectTypeName = dicDeviceModelIdEnum["A418"].A类型名字;
            }
            else if (info.BeloneType == DeviceBeloneType.A传感器 || device.Type == DeviceType.TemperatureSensor || device.Type == DeviceType.FreshAirHumiditySensor )
            {
                info.ConcreteType = DeviceConcreteType.Sensor;
                info.ConcreteText = dicDeviceModelIdEnum["A402"].A官方名字;
                info.BeloneType = DeviceBeloneType.A传感器;
                info.BeloneText = dicDeviceModelIdEnum["A402"].A官方名字;
                info.ObjectTypeName = dicDeviceModelIdEnum["A402"].A类型名字;
            }
            return info;
        }

        public DeviceEnumInfo GetNotRenvetoMyDeviceEnumInfo(List<CommonDevice> listdevice)
        {
            // Keeps the first device of each DeviceType, then checks the types in a fixed priority
            // order, and the first type present decides the result. For example, a list holding
            // both OnOffSwitch and OnOffOutput is classed by the OnOffSwitch branch. When no
            // listed type is present, only the two text fields copied at the end are set.
            Dictionary<DeviceType, CommonDevice> dicDeviceType = new Dictionary<DeviceType, CommonDevice>();
            foreach (CommonDevice device in listdevice)
            {
                if (!dicDeviceType.ContainsKey(device.Type))
                {
                    dicDeviceType[device.Type] = device;
                }
            }



            DeviceEnumInfo deviceEnumInfo = new DeviceEnumInfo();
            deviceEnumInfo.IsRenvetoDevice = false;

            if (dicDeviceType.ContainsKey(DeviceType.OnOffSwitch))
            {
                // OnOffSwitch alone in the list is a dry contact, and with more than one device it
                // is a button panel. Both cases take the A401 type name.
                if (listdevice.Count > 1)
                {
                    deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A401"].A官方名字;
                    deviceEnumInfo.BeloneType = DeviceBeloneType.A按键面板;
                    deviceEnumInfo.ConcreteType = DeviceConcreteType.ButtonPanel;
                }
                else
                {
                    deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A419"].A官方名字;
                    deviceEnumInfo.BeloneType = DeviceBeloneType.A干接点;
                    deviceEnumInfo.ConcreteType = DeviceConcreteType.DryContact;
                }
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A401"].A类型名字;
            }
            else if (dicDeviceType.ContainsKey(DeviceType.WindowCoveringDevice))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A400"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A窗帘;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.Curtain;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A400"].A类型名字;
            }
            else if (dicDeviceType.ContainsKey(DeviceType.AirSwitch))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A408"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A开关;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.AirSwitch;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A408"].A类型名字;
                // For AirSwitch, and for OnOffOutput below, the stored function type refines the
                // result to switch, socket or light. Any other function type keeps the base
                // category while ObjectTypeName stays unchanged.
                if (dicDeviceType[DeviceType.AirSwitch].DfunctionType == DeviceFunctionType.A开关)
                {
                    deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A416"].A官方名字;
                    deviceEnumInfo.BeloneType = DeviceBeloneType.A开关;
                    deviceEnumInfo.ConcreteType = DeviceConcreteType.Switch;
                }
                else if (dicDeviceType[DeviceType.AirSwitch].DfunctionType == DeviceFunctionType.A插座)
                {
                    deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A417"].A官方名字;
                    deviceEnumInfo.BeloneType = DeviceBeloneType.A插座;
                    deviceEnumInfo.ConcreteType = DeviceConcreteType.Socket1;
                }
                else if (dicDeviceType[DeviceType.AirSwitch].DfunctionType == DeviceFunctionType.A灯光)
                {
                    deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A418"].A官方名字;
                    deviceEnumInfo.BeloneType = DeviceBeloneType.A灯光;
                    deviceEnumInfo.ConcreteType = DeviceConcreteType.Light;
                }
            }
            else if (dicDeviceType.ContainsKey(DeviceType.OnOffOutput))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A403"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A继电器;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.Relay;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A403"].A类型名字;
                if (dicDeviceType[DeviceType.OnOffOutput].DfunctionType == DeviceFunctionType.A开关)
                {
                    deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A416"].A官方名字;
                    deviceEnumInfo.BeloneType = DeviceBeloneType.A开关;
                    deviceEnumInfo.ConcreteType = DeviceConcreteType.Switch;
                }
                else if (dicDeviceType[DeviceType.OnOffOutput].DfunctionType == DeviceFunctionType.A插座)
                {
                    deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A417"].A官方名字;
                    deviceEnumInfo.BeloneType = DeviceBeloneType.A插座;
                    deviceEnumInfo.ConcreteType = DeviceConcreteType.Socket1;
                }
                else if (dicDeviceType[DeviceType.OnOffOutput].DfunctionType == DeviceFunctionType.A灯光)
                {
                    deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A418"].A官方名字;
                    deviceEnumInfo.BeloneType = DeviceBeloneType.A灯光;
                    deviceEnumInfo.ConcreteType = DeviceConcreteType.Light;
                }
            }
            else if (dicDeviceType.ContainsKey(DeviceType.DimmableLight))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A404"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A调光器;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.DimmableLight;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A404"].A类型名字;
            }
            else if (dicDeviceType.ContainsKey(DeviceType.ColorDimmableLight))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A410"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A彩灯;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.ColorLight;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A410"].A类型名字;
            }
            else if (dicDeviceType.ContainsKey(DeviceType.Thermostat))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A406"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A空调;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.AirConditioner;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A406"].A类型名字;
            }
            else if (dicDeviceType.ContainsKey(DeviceType.Repeater))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A407"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A中继器;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.Repeater;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A407"].A类型名字;
            }
            else if (dicDeviceType.ContainsKey(DeviceType.Transverter))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A409"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A转换器;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.Converter;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A409"].A类型名字;
            }

            else if (dicDeviceType.ContainsKey(DeviceType.DoorLock))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A405"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A智能门锁;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.IntelligentLocks;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A405"].A类型名字;
            }
            else if (dicDeviceType.ContainsKey(DeviceType.IASZone))
            {
                deviceEnumInfo.BeloneType = DeviceBeloneType.A传感器;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.Sensor;
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A402"].A官方名字;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A402"].A类型名字;
                SetSensorDeviceSpecificType(ref deviceEnumInfo, listdevice);
            }
            else if (dicDeviceType.ContainsKey(DeviceType.TemperatureSensor))
            {
                bool hasTemperature = false;
                bool hasHumidity = false;
                bool hasPM = false;
                // Looks at every endpoint at the first device's address, not only the list.
                // SensorDiv 1 counts as temperature, SensorDiv 2 as humidity, and
                // isAirQualitySensor as PM. Example: endpoints with SensorDiv 1 and 2 give the
                // temperature-humidity type, and adding a PM endpoint switches the result to the
                // air-quality sensor.
                List<CommonDevice> listDevice = GetDevicesByMac(listdevice[0].DeviceAddr,false);
                foreach (CommonDevice device in listDevice)
                {
                    if (device is TemperatureSensor ){
                        if (device.isAirQualitySensor(device))
                        {
                            hasPM = true;
                        }
                        if (((TemperatureSensor)device).SensorDiv == 1)
                        {
                            hasTemperature = true;
                        }
                        else if (((TemperatureSensor)device).SensorDiv == 2)
                        {
                            hasHumidity = true;
                        }
                    }
                }
                // With neither temperature nor humidity, the type and text keep their defaults.
                // ObjectTypeName is taken from A411 unless the PM branch overrides it.
                if (hasTemperature && hasHumidity!=false)
                {
                    deviceEnumInfo.BeloneType = DeviceBeloneType.A温湿度传感器;
                    deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A411"].A官方名字;
                    deviceEnumInfo.ConcreteType = DeviceConcreteType.Sensor_TemperatureHumidity;
                }
                else if (hasTemperature && !hasHumidity)
                {
                    deviceEnumInfo.BeloneType = DeviceBeloneType.A温度传感器;
                    deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A412"].A官方名字;
                    deviceEnumInfo.ConcreteType = DeviceConcreteType.Sensor_Temperature;
                }
                else if(!hasTemperature)
                {
                    if (hasHumidity)
                    {
                        deviceEnumInfo.BeloneType = DeviceBeloneType.A湿度传感器;
                        deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A413"].A官方名字;
                        deviceEnumInfo.ConcreteType = DeviceConcreteType.Sensor_Humidity;
                    }
                }
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A411"].A类型名字;

                if (hasPM)
                {
                    deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A422"].A官方名字;
                    deviceEnumInfo.BeloneType = DeviceBeloneType.A空气质量;
                    deviceEnumInfo.ConcreteType = DeviceConcreteType.AirQualitySensor;
                    deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A422"].A类型名字;
                }
            }
            else if (dicDeviceType.ContainsKey(DeviceType.FreshAir))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A414"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A新风;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.Relay_FangyueFreshAirModul;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A414"].A类型名字;
            }
            else if (dicDeviceType.ContainsKey(DeviceType.PMSensor))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A415"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.APM2点5空气质量传感器;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.Sensor_PMTwoPointFive;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A415"].A类型名字;
            }
            else if (dicDeviceType.ContainsKey(DeviceType.ColorTemperatureLight))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A420"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A彩灯;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.ColorLight_Temperature;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A420"].A类型名字;
            }
            else if (dicDeviceType.ContainsKey(DeviceType.Airer))
            {
                deviceEnumInfo.ConcreteText = dicDeviceModelIdEnum["A421"].A官方名字;
                deviceEnumInfo.BeloneType = DeviceBeloneType.A晾衣架;
                deviceEnumInfo.ConcreteType = DeviceConcreteType.Airer;
                deviceEnumInfo.ObjectTypeName = dicDeviceModelIdEnum["A421"].A类型名字;
            }

            // BeloneText and DeviceDefultName mirror ConcreteText, including any refinement made
            // by SetSensorDeviceSpecificType.
            deviceEnumInfo.BeloneText = deviceEnumInfo.ConcreteText;
            deviceEnumInfo.DeviceDefultName = deviceEnumInfo.ConcreteText;
            return deviceEnumInfo;
        }

        private void SetSensorDeviceSpecificType(ref DeviceEnumInfo info, List<CommonDevice> listdevice)
        {
            // Refines only single-device lists, because the cast below needs the one device to be
            // an IASZone. IasDeviceType values that match no branch keep the generic sensor type
            // and text.
            if (listdevice.Count > 1)
            {
                return;
            }
            IASZone device = (IASZone)listdevice[0];
            if (device.IasDeviceType == 0x0D)
            {
                info.ConcreteType = DeviceConcreteType.Sensor_Motion;
                info.ConcreteText = Language.StringByID(R.MyInternationalizationString.uMotionSensor);
            }
            else if (device.IasDeviceType == 0x28)
            {

                info.ConcreteType = DeviceConcreteType.Sensor_Fire;

                info.ConcreteText = Language.StringByID(R.MyInternationalizationString.uSensorFire);
            }
            else if (device.IasDeviceType == 0x2A)
            {
                info.ConcreteType = DeviceConcreteType.Sensor_Water;
                info.ConcreteText = Language.StringByID(R.MyInternationalizationString.uSensorWater);
            }
            else if (device.IasDeviceType == 0x2B)
            {
                info.ConcreteType = DeviceConcreteType.Sensor_CarbonMonoxide;
                info.ConcreteText = Language.StringByID(R.MyInternationalizationString.uSensorCarbonMonoxide);
            }
            else if (device.IasDeviceType == 0x2C)
            {
                info.ConcreteType = DeviceConcreteType.Sensor_EmergencyButton;
                info.ConcreteText = Language.StringByID(R.MyInternationalizationString.uSensorEmergencyButton);
            }
            else if (device.IasDeviceType == 0x115)
            {
                info.ConcreteType = DeviceConcreteType.Sensor_Keyfob;
                info.ConcreteText = Language.StringByID(R.MyInternationalizationString.uKeyfob);
            }
            else if (device.IasDeviceType == 0x15 || device.IasDeviceType == 0x16)
            {
                // Two IasDeviceType values, 0x15 and 0x16, share the door-window type.
                info.ConcreteType = DeviceConcreteType.Sensor_DoorWindow;
                info.ConcreteText = Language.StringByID(R.MyInternationalizationString.uSensorDoorWindow);
            }
        }

        public List<CommonDevice> SortDeviceByBelongType(List<CommonDevice> i_listDevice)
        {

          
            // Buckets devices by the merged category from GetDeviceBelongEnumInfo. Categories
            // missing from the rule set go into the unknown bucket, which is itself in the rule
            // set, so no device is dropped. Output follows the enumeration order of the rule set
            // and keeps the input order inside each bucket.
            HashSet<DeviceBeloneType> belongTypeRule = GetBelongTypeSortRule();

            Dictionary<DeviceBeloneType, List<CommonDevice>> dicDeviceClassify = new Dictionary<DeviceBeloneType, List<CommonDevice>>();
            dicDeviceClassify[DeviceBeloneType.A未知设备] = new List<CommonDevice>();

            foreach (CommonDevice device in i_listDevice)
            {
                DeviceEnumInfo deviceEnumInfo = GetDeviceBelongEnumInfo(device);
                if (!belongTypeRule.Contains(deviceEnumInfo.BeloneType))
                {
                    dicDeviceClassify[DeviceBeloneType.A未知设备].Add(device);
                    continue;
                }

                if (!dicDeviceClassify.ContainsKey(deviceEnumInfo.BeloneType))
                {
                    dicDeviceClassify[deviceEnumInfo.BeloneType] = new List<CommonDevice>();
                }
                dicDeviceClassify[deviceEnumInfo.BeloneType].Add(device);
            }

            List<CommonDevice> listDevice = new List<CommonDevice>();

            foreach (DeviceBeloneType belongType in belongTypeRule)
            {
                if (!dicDeviceClassify.ContainsKey(belongType) || dicDeviceClassify[belongType].Count == 0)
                {
                    continue;
                }
                listDevice.AddRange(dicDeviceClassify[belongType]);
            }
            return listDevice;
        }


        /// <summary>
        /// Categories not added here, such as repeaters, converters, airers and PM2.5 sensors, are
        /// placed in the unknown bucket by SortDeviceByBelongType.
        /// </summary>
        public HashSet<DeviceBeloneType> GetBelongTypeSortRule()
        {
            HashSet<DeviceBeloneType> belongTypeRule = new HashSet<DeviceBeloneType>();

            belongTypeRule.Add(DeviceBeloneType.A灯光);
            belongTypeRule.Add(DeviceBeloneType.A彩灯);
            belongTypeRule.Add(DeviceBeloneType.A开关);
            belongTypeRule.Add(DeviceBeloneType.A插座);
            belongTypeRule.Add(DeviceBeloneType.A调光器);

            belongTypeRule.Add(DeviceBeloneType.A窗帘);
            belongTypeRule.Add(DeviceBeloneType.A新风);
            belongTypeRule.Add(DeviceBeloneType.A空调);
            belongTypeRule.Add(DeviceBeloneType.A继电器);
            belongTypeRule.Add(DeviceBeloneType.A干接点);
            belongTypeRule.Add(DeviceBeloneType.A智能门锁);

            belongTypeRule.Add(DeviceBeloneType.A智能空开);
            belongTypeRule.Add(DeviceBeloneType.A传感器);
            belongTypeRule.Add(DeviceBeloneType.A未知设备);
            return belongTypeRule;
        }
        #endregion

        #region 其他

        /// <summary>
        /// For each device, sets DeviceEpoint to controlEpoint and writes time through
        /// SetWritableValueAsync with 6 as the first argument and a fixed attribute id and data
        /// type. On failure at endpoint 3, 4 or 5, the matching WindTime, DryTime or DisinfectTime
        /// is cleared, DeviceEpoint is set back to 1, an error is shown and false is returned. A
        /// failure at any other endpoint is passed over. After success, each device keeps
        /// controlEpoint.
        /// </summary>
        public async Task<bool> SetAirerTimeDevice(List<CommonDevice> listdevice,Airer airer,int time,int controlEpoint)
        {
            if (!Config.Instance.Home.IsVirtually)
            {
                foreach (CommonDevice dev in listdevice)
                {
                    CommonDevice.SetWritableValueData setWritableValue = new CommonDevice.SetWritableValueData();
                    setWritableValue.Undivided = 0x00;
                    setWritableValue.AttributeId = 0x4001;
                    setWritableValue.AttributeDataType = 0x21;
                    setWritableValue.AttributeData = time;
                    dev.DeviceEpoint = controlEpoint;
                    CommonDevice.SetWritableValueResponAllData setWritableValueRespon = await dev.SetWritableValueAsync(6, setWritableValue);
                    if (setWritableValueRespon == null || setWritableValueRespon.setWritableValueResponData == null || setWritableValueRespon.setWritableValueResponData.Status != 0)
                    {
                       if(dev.DeviceEpoint == 3)
                        {
                            if (airer.WindTime != 0)
                            {
                                airer.WindTime = 0;
                            }
                            string msg = Language.StringByID(R.MyInternationalizationString.AirerWindTimeFailed);
                            msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, setWritableValueRespon);   
                            dev.DeviceEpoint = 1;
                            ShowErrorMsg( msg);
                            return false;
                        }
                        else if(dev.DeviceEpoint == 4)
                        {
                            if (airer.DryTime != 0)
                            {
                                airer.DryTime = 0;
                            }
                            string msg = Language.StringByID(R.MyInternationalizationString.AirerDryTimeFailed);
                            msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, setWritableValueRespon);

                            dev.DeviceEpoint = 1;
                            ShowErrorMsg(msg);
                            return false;
                        }

                       else if (dev.DeviceEpoint == 5)
                        {
                            if (airer.DisinfectTime != 0)
                            {
                                airer.DisinfectTime = 0;
                            }
                            string msg = Language.StringByID(R.MyInternationalizationString.AirerDisinfectTimeFailed);
                            msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, setWritableValueRespon);
                            ShowErrorMsg(msg);
                            dev.DeviceEpoint = 1;
                            return false;
                        }
                    }
                }
            }
            return true;
        }


        
        /// <summary>
        /// IsOnline values 1 and 2 both count as online. With checkAll, the device counts as online
        /// when any endpoint at its address does, so an address with no stored endpoints returns
        /// false.
        /// </summary>
        public bool CheckDeviceIsOnline(CommonDevice i_device,bool checkAll = true)
        {
            if (!checkAll)
            {
                return i_device.IsOnline == 1 || i_device.IsOnline == 2;
            }
            List<CommonDevice> listDevice =  GetDevicesByMac(i_device.DeviceAddr, false);
            foreach( CommonDevice device in listDevice )
            {
                Boolean isOnline = (device.IsOnline == 1 || device.IsOnline == 2);
                if( isOnline )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Hidden: null devices, OnOffSwitch, on-off outputs and air switches without a function
        /// type, temperature endpoints of button panels, fresh-air humidity endpoints, types with
        /// no named DeviceType member, the two listed panel types, and non-OnOffOutput endpoints of
        /// the simple multifunction panel.
        /// </summary>
        public bool CanShowInHomeHomeMainPage(CommonDevice i_device)
        {
            if (i_device == null || i_device.Type == DeviceType.OnOffSwitch)
            {
                return false;
            }
            //开关和灯必须设置了用途
            if (i_device.Type == DeviceType.OnOffOutput || i_device.Type == DeviceType.AirSwitch)
            {
                if (i_device.DfunctionType == DeviceFunctionType.A未定义 || i_device.DfunctionType == DeviceFunctionType.UnKown)
                {
                    return false;
                }
            }
            else if(i_device.Type == DeviceType.TemperatureSensor && ((TemperatureSensor)i_device).SensorDiv == 1)
            { 
                LocalDevice localDevice = LocalDevice.Current;
                List<CommonDevice> deviceList = new List<CommonDevice>();
                deviceList.Add(i_device);
                DeviceEnumInfo deviceEnumInfo = localDevice.GetMyDeviceEnumInfo(deviceList);
                if (deviceEnumInfo.BeloneType == DeviceBeloneType.A按键面板)
                {
                    return false;
                }
            }
            //新风面板，在房间首页 不显示
            else if (i_device.Type == DeviceType.FreshAirHumiditySensor)
            {
                return false;
            }


            // A DeviceType value with no named member prints as its number, so matching text marks
            // a type the enum does not name.
            if (((int)i_device.Type).ToString() == i_device.Type.ToString())
            {
                return false;
            }
            LocalDevice localDevice2 = LocalDevice.Current;
            List<CommonDevice> deviceList2 = new List<CommonDevice>();
            deviceList2.Add(i_device);
            DeviceEnumInfo deviceEnumInfo2 = localDevice2.GetMyDeviceEnumInfo(deviceList2);

            if (deviceEnumInfo2.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir || deviceEnumInfo2.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleEnvironment)
            {
                return false;
            }



            //除了 随意互联面板，其他按键面板不显示面板
           if (deviceEnumInfo2.ConcreteType == DeviceConcreteType.ButtonPanel_SimpleMultifunction && i_device.Type!=  DeviceType.OnOffOutput)
            {
                return false;
            }


            return true;
        }



        /// <summary>
        /// Exact, case-sensitive comparison of ManufacturerName with one fixed string. A null name
        /// returns false.
        /// </summary>
        public bool IsRenvetoDevice(CommonDevice device)
        {
            return device.ManufacturerName == "RENVETO";
        }

        /// <summary>
        /// Any nonzero DriveCode on a colour-temperature light counts here, whereas the
        /// default-name collection in SetDeviceToMemmoryByGateway selects DriveCode above zero.
        /// </summary>
        public bool IsMiniLight(CommonDevice device)
        {
            return device.DriveCode != 0 && device.Type == DeviceType.ColorTemperatureLight;
        }

        /// <summary>
        /// 通过设备对象 获取Key值
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public string GetDeviceMainKeys(CommonDevice device)
        {
            return GetDeviceMainKeys(device.DeviceAddr, device.DeviceEpoint);
        }

        /// <summary>
        /// 通过设备对象 获取Key值
        /// </summary>
        /// <param name="DeviceAddr"></param>
        /// <param name="DeviceEpoint"></param>
        /// <returns></returns>
        public string GetDeviceMainKeys(String DeviceAddr, int DeviceEpoint)
        {
            // The key is the address, an underscore and the endpoint; for example, address ABC and
            // endpoint 1 give ABC_1. dicAllDevice and dicOTADevice are both keyed this way.
            return DeviceAddr + "_" + DeviceEpoint.ToString();
        }


        /// <summary>
        /// Rewrites modeId in place when a mapping exists and reports whether it did. Identifiers
        /// with no mapping stay unchanged.
        /// </summary>
        public bool ChangedDeviceModeId(ref String modeId)
        {
            if (!dicDeviceModelIdChanged.ContainsKey(modeId))
            {
                return false;
            }
            modeId = dicDeviceModelIdChanged[modeId];
            return true;
        }



        /// <summary>
        /// Returns a new empty DeviceNameContent for a missing key instead of null.
        /// </summary>
        public DeviceNameContent GetDeviceModelIdNameInfo(string strKey)
        {
            if (!dicDeviceModelIdEnum.ContainsKey(strKey))
            {
                return new DeviceNameContent();
            }
            return dicDeviceModelIdEnum[strKey];
        }

        /// <summary>
        /// Pads the decimal value to six digits and splits it into pairs. The first pair loses its
        /// leading zero through the integer conversion, and the others keep theirs. Example: 10203
        /// becomes 010203, giving the abbreviation followed by 1.02.03.
        /// </summary>
        public string AppendVersion(int versionValue)
        {
            string littenEndianVersion = Convert.ToString(versionValue).PadLeft(6, '0');
            int a = Convert.ToInt32(littenEndianVersion.Substring(0, 2));
            string b = littenEndianVersion.Substring(2, 2);
            string c = littenEndianVersion.Substring(4, 2);
            string message = Language.StringByID(R.MyInternationalizationString.uVersionAbbreviation);
            return message + a.ToString() + "." + b + "." + c;

        }


        /// <summary>
        /// Both message helpers move the dialog onto the main thread through RunMain, so they can
        /// be called from the background threads used by the gateway reads.
        /// </summary>
        private void ShowErrorMsg(string msg)
        {
            RenvetoThreadLogic.Current.RunMain(() => {
                ShowMsgControl deviceMsgControl = new ShowMsgControl(ShowMsgType.Error, msg);
                deviceMsgControl.Show();
            });
        }

        private void ShowTipMsg(string msg)
        {
            RenvetoThreadLogic.Current.RunMain(() =>
            {

                ShowMsgControl deviceMsgControl = new ShowMsgControl(ShowMsgType.Tip, msg);
                deviceMsgControl.Show();
            });
        }


        /// <summary>
        /// 整数1231   = 真实值 123.1 转换得来， 转换为真实值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Decimal AdjustHumidityValue(int value)
        {
            // Drops the last digit and inserts a decimal point before the new last digit. Example:
            // 1231 becomes 123 and then 12.3, and 250 gives 2.5. Zero, and a single-digit value
            // that leaves nothing, return 0.
            if (value == 0)
            {
                return 0;
            }
            string valueString = value.ToString();
            valueString = valueString.Substring(0, valueString.Length - 1);
            if (valueString != string.Empty)
            {
                return Convert.ToDecimal(valueString.Insert(valueString.Length - 1, "."));
            }
            return 0;
        }

        /// <summary>
        /// 整数1231  或者 -162  = 真实值 123.1 转换得来， 转换为真实值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public Decimal AdjustTemperatrueValue(int value)
        {
            // Values above 32767 are read as signed 16-bit numbers by subtracting 65536, then
            // trimmed the same way as positive values. Example: 65374 becomes -162, then -16, then
            // -1.6, and 2510 becomes 251 and then 25.1. A leftover consisting only of the minus
            // sign returns 0.
            if (value == 0)
            {
                return 0;
            }

            if (value > 32767)
            {
                int noSignValue = value-65536;
                string valueString = noSignValue.ToString();
               valueString = valueString.Substring(0, valueString.Length - 1);
                if (valueString != string.Empty && valueString != "-")
                {
                    return Convert.ToDecimal(valueString.Insert(valueString.Length - 1, "."));
                }
                return 0;
            }
            else
            {
                string valueString = value.ToString();
                valueString = valueString.Substring(0, valueString.Length - 1);
                if (valueString != string.Empty)
                {
                   return Convert.ToDecimal(valueString.Insert(valueString.Length - 1,"."));
                }
                return 0;
            }
        }


        public List<CommonDevice> GetDeviceListFromGateway(string gatewayId, ref int statu, bool useLocalConnect,ShowErrorMode mode=ShowErrorMode.YES)
        {
            // Reads the gateway's full device list. A handler on the DeviceInfoRespon topic builds
            // a device per reply, merges it into the stored instance the way
            // ConvertJObjectToDevice does, and counts replies per address; command 93 is then
            // sent. statu ends as 1 for a complete list, as the per-address fallback's status
            // after a timeout with some devices, or as -1 with a null return when nothing arrived.
            List<CommonDevice> listFucDevice = new List<CommonDevice>();
            Boolean canBreak = false;
            int TimeOut = 0;
            int nowReceiveCount = 0;
            int deviceCount = -1;
            List<CommonDevice> listDevice = new List<CommonDevice>();
            HashSet<String> listCheck = new HashSet<string>();
            // Counts replies per address, so the fallback can skip addresses that were already
            // received in full.
            Dictionary<string, int> dicMacPointCount = new Dictionary<string, int>();

            RenvetoGatewayReceiveLogic.Current.AddGatewayReceiveEvent(gatewayId, delegate(string topic, string message)
            {
                if (topic == gatewayId + "/DeviceInfoRespon")
                {
                    lock (listDevice)
                    {
                        TimeOut = 0;
                        JObject jobject = JObject.Parse(message);
                      
                        // TotalNum 0 ends the wait at once, which returns an empty list with
                        // status 1.
                        int num = Convert.ToInt32(jobject["Data"]["TotalNum"].ToString());
                        if (num == 0)
                        {
                            canBreak = true;
                            return;
                        }

                        if (deviceCount == -1)
                        {
                            deviceCount = num;
                        }
                        nowReceiveCount++;
                        
                            String macAddr = jobject.Value<string>("DeviceAddr");
                            if (!dicMacPointCount.ContainsKey(macAddr))
                            {
                                dicMacPointCount[macAddr] = 0;
                            }
                            dicMacPointCount[macAddr]++ ;

                        DeviceType deviceType = (DeviceType)jobject.Value<Int32>("Device_ID");
                        CommonDevice device = NewDeviceObjectByDeviceId(deviceType, jobject, gatewayId);
                        if (device != null)
                        {

                            string mainKeys = GetDeviceMainKeys(device);
                            if (!listCheck.Contains(mainKeys))
                            {
                                listDevice.Add(device);
                                listCheck.Add(mainKeys);
                                CommonDevice localDevice = GetDevice(mainKeys);

                                CommonDevice mainDevice = localDevice == null ? device : localDevice;
                                bool selfMod = false;

                                  //在程序改变 类别的时候，要进行处理

                                if (localDevice != null && deviceType != localDevice.Type)
                                {
                                    selfMod = ReNewDeviceOnTypeIsChanged(localDevice, deviceType);

                                    mainDevice = GetDevice(mainKeys);
                                }

                                SetDeviceInfoToMain(mainDevice, device);

                                if (RefreshDeviceFunctionType(mainDevice, device,false))
                                {
                                    listFucDevice.Add(mainDevice);
                                }

                                if (selfMod)
                                {
                                    mainDevice.ReSave();
                                    RenvetoAutoBackupLogic.AddOrEditorFile(mainDevice.FilePath);
                                    //更新设备和场景用
                                    UserView.UserPage.Instance.RefreshAllForm = true;
                                }
                            }
                        }
                    }
                    // Compared outside the lock. The first nonzero TotalNum is the expected reply
                    // count, so with TotalNum 5 the fifth reply ends the wait.
                    if (nowReceiveCount >= deviceCount)
                    {
                        canBreak = true;
                    }
                }

            });


            JObject reqObj = new JObject();
            reqObj.Add("Cluster_ID", 0);
            reqObj.Add("Command", 93);
            RenvetoGatewayLogic.Current.SendJobjectData(gatewayId, "GetDeviceInfo", reqObj.ToString(), useLocalConnect);

            // Each tick sleeps 100 ms, and every reply resets the counter, so the wait ends about
            // 3 s after the last reply rather than 3 s after sending.
            while (!canBreak && TimeOut <= 30)
            {
                Thread.Sleep(100);
                TimeOut++;
            }
            RenvetoGatewayReceiveLogic.Current.RemoveGatewayReceiveEvent();
            if (TimeOut > 30)
            {
                // When some devices arrived, missing addresses are read one by one through
                // GetDeviceListFromGatewayByMac. Its status 2 shows a tip that the list may be
                // incomplete.
                if (listDevice.Count > 0)
                {
                    statu = GetDeviceListFromGatewayByMac(gatewayId, ref listDevice,ref listFucDevice, dicMacPointCount, useLocalConnect);
                    if (statu == 2)
                    {
                        String msg = Language.StringByID(R.MyInternationalizationString.uNetworkUnStableAndDeviceInfoIsNotFull);
                        ShowTipMsg(msg);
                    }
                }
                else
                {
                    if (mode == ShowErrorMode.YES)
                    {
                        String msg = Language.StringByID(R.MyInternationalizationString.uGetDeviceListFail);
                        ZbGateway zbGateway = RenvetoGatewayLogic.Current.GetLocalGateway(gatewayId);
                        if (zbGateway != null)
                        {
                            msg = msg + "\r\n[" + RenvetoGatewayLogic.Current.GetGatewayName(zbGateway) + "]";
                        }

                        msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg, null, "回复超时", false);

                        ShowTipMsg(msg);
                    }
                    statu = -1;
                    return null;
                }
            }
            else
            {
                statu = 1;
            }
            // Function types that RefreshDeviceFunctionType changed are pushed on a background
            // thread with 100 ms between requests. The list is returned without waiting for them.
            if (listFucDevice.Count > 0)
            {
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    for (int i = 0; i < listFucDevice.Count; i++)
                    {
                        SendDeviceFunctionTypeToGateway(listFucDevice[i], listFucDevice[i].DfunctionType);
                        //同时发送功能码太多会发生错误
                        Thread.Sleep(100);
                    }
                });
            }
            return listDevice;
        }

    
        /// <summary>
        /// 通过MAC 读取设备
        /// </summary>
        /// <param name="gatewayId"></param>
        /// <param name="listDevice"></param>
        /// <param name="listFucDevice"></param>
        /// <param name="dicNowPointCount"></param>
        /// <param name="useLocalConnect"></param>
        /// <returns></returns>
        public int GetDeviceListFromGatewayByMac(String gatewayId, ref List<CommonDevice> listDevice, ref  List<CommonDevice> listFucDevice, Dictionary<string, int> dicNowPointCount, bool useLocalConnect)
        {
            // Asks the gateway, with command 87, for the address list and each address's endpoint
            // total. Addresses whose received count already equals EPTotalNum are skipped, and the
            // rest are read one at a time, stopping at the first read that is not complete.
            // Converted devices are appended to listDevice. Returns 2 when the address list could
            // not be fetched or any read was incomplete, and 1 otherwise.
            JObject jobject = new JObject();
            jobject.Add("Cluster_ID", 0);
            jobject.Add("Command", 87);
            ReceiptGatewayResult result = RenvetoGatewayLogic.Current.SendJobjectDataToGateway(gatewayId, "GetStatusRecord", jobject.ToString(), "DeviceMACDeviceListRespon", 3, useLocalConnect);
            if (result.ErrorMsgDiv == -1 || result.ErrorMsgDiv == 0)
            {
                return 2;
            }
            ReceiptMacResult receiptMacJobject = JsonConvert.DeserializeObject<ReceiptMacResult>(result.ReceiptData);

            List<JObject> recevieJObject = new List<JObject>();
            int statu = 0;
            foreach (MacResult mac in receiptMacJobject.MACDeviceList)
            {
                // Example: an address with EPTotalNum 3 and 3 replies already counted is skipped,
                // while one with 2 counted is read again in full. ConvertJObjectToDevice then
                // merges the repeated records into the stored objects.
                if (dicNowPointCount.ContainsKey(mac.MacAddr) && dicNowPointCount[mac.MacAddr] == mac.EPTotalNum)
                {
                    continue;
                }
                List<JObject> listIObject = ReadDeviceListByMacFromGateway(gatewayId, mac.MacAddr, useLocalConnect, ref statu);
                foreach (JObject jobject2 in listIObject)
                {
                    recevieJObject.Add(jobject2);
                }

                if (statu != 1)
                {
                    break;
                }
            }

            // Records gathered before a stop are still converted and kept.
            List<CommonDevice> convertDevice= ConvertJObjectToDevice(recevieJObject, gatewayId, ref listFucDevice);

            for (int i = 0; i < convertDevice.Count; i++)
            {
                listDevice.Add(convertDevice[i]);
            }
            if (statu != 1)
            {
                return 2;
            }
            return 1;
        }

        /// <summary>
        /// 当老设备不包含在新系统中的设备类型的时候， 替换掉旧
        /// </summary>
        /// <param name="oldLocalDevice"></param>
        /// <param name="newDeviceType"></param>
        private bool ReNewDeviceOnTypeIsChanged(CommonDevice oldLocalDevice, DeviceType newDeviceType)
        {
            // Rebuilds a stored device as newDeviceType from its saved JSON. It returns false and
            // changes nothing when the read yields null or the new type cannot be built. On
            // success, the old file and backup are deleted, a non-custom icon is cleared so the
            // new type's icon can be assigned, and the rebuilt object replaces the map entry.
            // Saving is left to the caller.
            string filePath = System.IO.Path.Combine(Config.Instance.FullPath, oldLocalDevice.FilePath);
            string fileContent =  RenvetoFileLogic.Current.ReadFileTextContent(filePath);
            if (fileContent == null)
            {
                return false;
            }
            CommonDevice newDevice = CommonDevice.CommonDeviceByByteString((int)newDeviceType, fileContent);
            if (newDevice == null)
            {
                return false;
            }
            RenvetoFileLogic.Current.DeleteFile(filePath);
            RenvetoAutoBackupLogic.DeleteFile(oldLocalDevice.FilePath);
            if (!newDevice.IsCustomizeImage)
            {
                newDevice.IconPath = string.Empty;
            }
            string mainKeys = GetDeviceMainKeys(newDevice);
            lock (dicAllDevice)
            {                
                dicAllDevice[mainKeys] = newDevice;
            }
            return true;
        }
       

        //新文件格式， 将DeviceJson 转换为类型文件
        private CommonDevice NewDeviceObjectByDeviceId(DeviceType deviceType, JObject jobject,String gwid)
        {
            // Creates an empty object of the reported type at the reported endpoint, fills
            // DeviceInfo from the Data node, and sets the id, address, endpoint and gateway.
            // Returns null when the type has no class or Data deserializes to null.
            CommonDevice newDevice = NewDeviceObjectByDeviceId(deviceType, jobject.Value<Int32>("Epoint"));
            if (newDevice == null)
            {
                return null;
            }
            newDevice.DeviceInfo = JsonConvert.DeserializeObject<CommonDevice.DeviceInfoData>(jobject["Data"].ToString());
            if (newDevice.DeviceInfo == null)
            {
                return null;
            }

            SetNewDeviceMainKeys(newDevice, jobject);
            newDevice.CurrentGateWayId = gwid;
            return newDevice;
        }

        

        public void SetDeviceInfoToMain(CommonDevice mainDevice, CommonDevice device)
        {
            // Overwrites the stored object's names, gateway, status, versions, identifiers and
            // cluster lists with what the gateway reported, so local names are replaced by the
            // gateway's copies. An UnKown function type is stored as A未定义, which
            // RefreshDeviceFunctionType then treats as not yet chosen.
            mainDevice.DeviceName       = device.DeviceInfo.MacName;
            mainDevice.DeviceEpointName = device.DeviceInfo.DeviceName;
            mainDevice.CurrentGateWayId  = device.CurrentGateWayId;
            mainDevice.ZigbeeType       = device.DeviceInfo.ZigbeeType;
            mainDevice.IsOnline         = device.DeviceInfo.IsOnline;
            mainDevice.DriveCode        = device.DeviceInfo.DriveCode;
            mainDevice.IasDeviceType    = device.DeviceInfo.DeviceType;
            mainDevice.Profile          = device.DeviceInfo.Profile;
            mainDevice.Type             = device.Type;
            mainDevice.DeviceID         = (int)device.Type;
            mainDevice.ImgVersion       = device.DeviceInfo.ImgVersion;
            mainDevice.HwVersion        = device.DeviceInfo.HwVersion;
            mainDevice.ImgTypeId        = device.DeviceInfo.ImgTypeId;
            mainDevice.ManufacturerName = device.DeviceInfo.ManufacturerName;
            mainDevice.ModelIdentifier  = device.DeviceInfo.ModelIdentifier;
            mainDevice.SerialNumber     = device.DeviceInfo.ProductCode;
            mainDevice.DfunctionType    =(DeviceFunctionType)device.DeviceInfo.FunctionType;
            if(mainDevice.DfunctionType==DeviceFunctionType.UnKown)
            {
                mainDevice.DfunctionType = DeviceFunctionType.A未定义;
            }
            // The lists are cleared and refilled in place rather than replaced.
            mainDevice.InClusterList.Clear();
            mainDevice.InClusterList.AddRange(device.DeviceInfo.InClusterList);
            mainDevice.OutClusterList.Clear();
            mainDevice.OutClusterList.AddRange(device.DeviceInfo.OutClusterList);
            mainDevice.AttributeStatus.Clear();
            mainDevice.AttributeStatus.AddRange(device.DeviceInfo.AttributeStatus);

            // For temperature sensors, the output clusters decide SensorDiv, and the last matching
            // cluster in the list wins. Attribute 0 of the matching cluster then supplies the
            // current reading through AdjustTemperatrueValue or AdjustHumidityValue.
            if (mainDevice.Type == DeviceType.TemperatureSensor)
            {
                //判断是温度还是湿度
                foreach (CommonDevice.OutClusterObj outClusterObj in mainDevice.OutClusterList)
                {
                    if (outClusterObj.OutCluster == 0x405)
                    {
                        ((TemperatureSensor)mainDevice).SensorDiv = 2;
                    }
                    else if (outClusterObj.OutCluster == 0x402)
                    {
                        ((TemperatureSensor)mainDevice).SensorDiv = 1;
                    }
                }

                if (((TemperatureSensor)mainDevice).SensorDiv == 1)
                {
                    foreach (CommonDevice.AttributeStatusObj attrObj in mainDevice.AttributeStatus)
                    {
                        if (attrObj.ClusterId == 0x402 && attrObj.AttributeId == 0)
                        {
                           Decimal temperatrue=  AdjustTemperatrueValue(attrObj.AttributeData);
                           ((TemperatureSensor)mainDevice).currentTemperature = temperatrue;
                        }
                    }
                }
                else if (((TemperatureSensor)mainDevice).SensorDiv == 2)
                {
                    foreach (CommonDevice.AttributeStatusObj attrObj in mainDevice.AttributeStatus)
                    {
                        if (attrObj.ClusterId == 0x405 && attrObj.AttributeId == 0)
                        {
                            Decimal humidity = AdjustHumidityValue(attrObj.AttributeData);
                            ((TemperatureSensor)mainDevice).currentHumidity = humidity;
                        }
                    }
                }
            }
        }


        //旧文件格式创建Device
        public CommonDevice NewDeviceObjectByDeviceId(DeviceType deviceType, int DeviceEpoint)
        {
            // Builds the subclass from a minimal JSON holding only DeviceID and DeviceEpoint; for
            // example, type value 2 and endpoint 1 give {"DeviceID":2,"DeviceEpoint":1}. Both
            // names are blanked, so naming falls back to generated names until gateway data
            // arrives.
            CommonDevice device = CommonDevice.CommonDeviceByByteString((int)deviceType, "{\"DeviceID\":" + ((int)deviceType).ToString() + ",\"DeviceEpoint\":" + DeviceEpoint.ToString() + "}");
            if (device == null)
            {
                return null;
            }
            device.DeviceEpointName = string.Empty;
            device.DeviceName = string.Empty;
            return device;
        }

        public void SetNewDeviceMainKeys(CommonDevice device, JObject jobject)
        {
            // Sets the three fields that make up the device's identity and address_endpoint key
            // from the reply JSON.
            device.DeviceID = jobject.Value<Int32>("Device_ID");
            device.DeviceAddr = jobject.Value<String>("DeviceAddr");
            device.DeviceEpoint = jobject.Value<Int32>("Epoint");
        }

        /// <summary>
        /// Assigns a default function type and, unless the icon is custom, a default icon based on
        /// the device type. Returns true when the gateway-reported FunctionType differs from the
        /// assigned one, and sends the new type at once only when sendFucType is true. Light types
        /// are always set to light. On-off outputs default to light and air switches to switch, but
        /// only while their type is A未定义; an already chosen type is kept and returns false.
        /// </summary>
        public bool RefreshDeviceFunctionType(CommonDevice mainDevice, CommonDevice device,bool sendFucType)
        {
            //灯光
            if (mainDevice.Type == DeviceType.DimmableLight)
            {
                if (!mainDevice.IsCustomizeImage)
                {
                    mainDevice.IconPath = "Device/Light.png";
                }
                mainDevice.DfunctionType = DeviceFunctionType.A灯光;

                if (device.DeviceInfo != null && device.DeviceInfo.FunctionType != (int)DeviceFunctionType.A灯光)
                {
                    if (sendFucType)
                    {
                        SendDeviceFunctionTypeToGateway(mainDevice, DeviceFunctionType.A灯光);
                    }
                    return true;
                }
            }
            //mini灯光
            else if (mainDevice.Type == DeviceType.ColorTemperatureLight)
            {
                if (!mainDevice.IsCustomizeImage)
                { 
                    mainDevice.IconPath = "Device/ColorLightTemperature.png";
                }
                mainDevice.DfunctionType = DeviceFunctionType.A灯光;

                if (device.DeviceInfo != null && device.DeviceInfo.FunctionType != (int)DeviceFunctionType.A灯光)
                {
                    if (sendFucType)
                    { 
                        SendDeviceFunctionTypeToGateway(mainDevice, DeviceFunctionType.A灯光);
                    }
                    return true;
                }
            }
            //插座0x0000，打开开关0xFFFF
            else if (mainDevice.Type == DeviceType.OnOffOutput)
            {
                // The icon follows the current function type before any default is assigned, so an
                // unset type gets the light icon here.
                ResetIconPathByDeviceFunctionType(mainDevice);
                if (mainDevice.DfunctionType == DeviceFunctionType.A未定义)
                {
                    mainDevice.DfunctionType = DeviceFunctionType.A灯光;
                    if (device.DeviceInfo != null && device.DeviceInfo.FunctionType != (int)DeviceFunctionType.A灯光)
                    {
                        if (sendFucType)
                        {
                            SendDeviceFunctionTypeToGateway(mainDevice, DeviceFunctionType.A灯光);
                        }
                        return true;
                    }
                   
                }
            } //插座0x0000，打开开关0xFFFF
            else if (mainDevice.Type == DeviceType.AirSwitch)
            {
                ResetIconPathByDeviceFunctionType(mainDevice);
                if (mainDevice.DfunctionType == DeviceFunctionType.A未定义)
                {
                    mainDevice.DfunctionType = DeviceFunctionType.A开关;
                    if (device.DeviceInfo != null && device.DeviceInfo.FunctionType != (int)DeviceFunctionType.A开关)
                    {
                        if (sendFucType)
                        {
                            SendDeviceFunctionTypeToGateway(mainDevice, DeviceFunctionType.A开关);
                        }
                        return true;
                    }
                }
            }
            //彩灯 开关
            else if (mainDevice.Type == DeviceType.ColorDimmableLight)
            {
                if (!mainDevice.IsCustomizeImage)
                {
                    mainDevice.IconPath = "Device/ColorLight.png";
                }
                mainDevice.DfunctionType = DeviceFunctionType.A灯光;
                if (device.DeviceInfo != null && device.DeviceInfo.FunctionType != (int)DeviceFunctionType.A灯光)
                {
                    if (sendFucType)
                    {
                        SendDeviceFunctionTypeToGateway(mainDevice, DeviceFunctionType.A灯光);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Custom icons are left alone. Switch and socket get their own images, and any other
        /// function type gets the light image.
        /// </summary>
        private void ResetIconPathByDeviceFunctionType(CommonDevice device)
        { 
            if (device.IsCustomizeImage)
            {
                return;
            }
            if (device.DfunctionType == DeviceFunctionType.A开关)
            {
                device.IconPath = "Device/Switch.png";
            } 
            else if (device.DfunctionType == DeviceFunctionType.A插座)
            {
                device.IconPath = "Device/Socket1.png";
            } 
            else
            {
                device.IconPath = "Device/Light.png";
            }
        }




        #endregion

        #region 私有方法


        //初始化 设备对象 到 智能设备对象 的 ENUM 对兑关系
        private void InitDeviceModelIdEnum()
        {
            // Runs once. A non-null table returns immediately, so the alias and picture maps built
            // afterwards are also created only on the first call.
            if (dicDeviceModelIdEnum != null)
            {
                return;
            }
            dicDeviceModelIdEnum = new Dictionary<String, DeviceNameContent>();
            List<string> listContent = GetDeviceNameFileContent();


            // Each usable line has the form key=f0/f1/f2/f3/f4/f5, feeding ConcreteTypeValue,
            // A官方名字, A备注名字, BeloneTypeValue, A所属名字 and A类型名字; extra fields are ignored. Blank
            // lines, lines starting with ';', lines that do not split into exactly two parts at
            // '=', and lines with fewer than six fields are skipped. A later duplicate key
            // overwrites an earlier one.
            foreach (string content in listContent)
            {
                if (content == string.Empty || content.StartsWith(";"))
                {
                    continue;
                }
                string[] keyValues = content.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                if (keyValues.Length != 2)
                {
                    continue;
                }
                string[] values = keyValues[1].Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                if (values.Length < 6)
                {
                    continue;
                }
                DeviceNameContent dnc = new DeviceNameContent();
                dnc.ConcreteTypeValue = Convert.ToInt32(values[0].Trim());
                dnc.A官方名字 = values[1].Trim();
                dnc.A备注名字 = values[2].Trim();
                dnc.BeloneTypeValue = Convert.ToInt32(values[3].Trim());
                dnc.A所属名字 = values[4].Trim();
                dnc.A类型名字 = values[5].Trim();

                dicDeviceModelIdEnum[keyValues[0].Trim()] = dnc;
            }


            // Six model identifiers are redirected to other identifiers, which are then used as
            // keys into the model table.
            dicDeviceModelIdChanged = new Dictionary<string, string>();
            string other1 = "MSG01/M-ZB.10";
            string other2 = "MSDC01/M-ZB.10";
            string other3 = "MSS01/M-ZB.10";
            string other4 = "MSPIR01/M-ZB.10";
            string other5 = "MSW01/M-ZB.10";
            string other6 = "MBU01/M-ZB.10";
            dicDeviceModelIdChanged["MULTI-GASE--EA07"] = other1;
            dicDeviceModelIdChanged["MULTI-MECI--EA01"] = other2;
            dicDeviceModelIdChanged["MULTI-FIRE--EA05"] = other3;
            dicDeviceModelIdChanged["MULTI-MOTI--EA04"] = other4;
            dicDeviceModelIdChanged["MULTI-WATE--EA02"] = other5;
            dicDeviceModelIdChanged["MULTI-BURO--EA06"] = other6;

            //专门为 DeviceType做的，因为面板类型不够细分
            dicPictrueShard = new Dictionary<string, string>();

            // Several concrete types reuse another type's images; for instance,
            // ButtonPanel_SimpleFour draws the pictures of ButtonPanel_Four.
            dicPictrueShard["ButtonPanel_SimpleFour"] = "ButtonPanel_Four";
            dicPictrueShard["ButtonPanel_SimpleThree"] = "ButtonPanel_Three";
            dicPictrueShard["ButtonPanel_SimpleTwo"] = "ButtonPanel_Two";
            dicPictrueShard["IntelligentLocks_Sone"] = "IntelligentLocks_H06C";
            dicPictrueShard["IntelligentLocks_AT1TF"] = "IntelligentLocks_H06C";
            dicPictrueShard["IntelligentLocks_AT1F"] = "IntelligentLocks_H06C";
            dicPictrueShard["IntelligentLocks_AT1T"] = "IntelligentLocks_H06C";
            dicPictrueShard["IntelligentLocks_HAT1B"] = "IntelligentLocks_H06C";
            dicPictrueShard["IntelligentLocks_HAT1T"] = "IntelligentLocks_H06C";

            dicPictrueShard["IntelligentLocks_ATFT"] = "IntelligentLocks_H06C";

            dicPictrueShard["Relay_FangyueFreshAirModul"] = "Relay_ThreeLoad";
            dicPictrueShard["ButtonPanel_FourButtonScene"] = "ButtonPanel_Four";
        }


        #region                                                    文件读取区

        /// <summary>
        /// Reads the DeviceName.ini asset line by line and trims each line. Any exception returns
        /// the lines read so far, possibly none. The reader is closed in finally, and errors from
        /// closing are ignored.
        /// </summary>
        private List<string> GetDeviceNameFileContent()
        {           
            StreamReader sr = null;
            List<string> listContext = new List<string>();
            try
            {
                Stream myStream = Application.Activity.Assets.Open("DeviceName.ini");
                sr = new StreamReader(myStream, Encoding.UTF8);
                string strLine;
                while ((strLine = sr.ReadLine()) != null)
                {
                    listContext.Add(strLine.Trim());
                }
                myStream.Close();
                return listContext;
            }
            catch
            {
                return listContext;
            }
            finally
            {
                try
                {
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
                catch { }
            }
        }
        #endregion 文件读取
        #endregion


        /// <summary>
        /// Backing field for Current. It stays null until the first read, or until a value is
        /// assigned.
        /// </summary>
        private static LocalDevice m_Current;

        /// <summary>
        /// Shape of the address-list reply that GetDeviceListFromGatewayByMac deserializes; that
        /// method reads only MACDeviceList.
        /// </summary>
        private class ReceiptMacResult
        {
            public int MACDeviceTotalNum;
            public List<MacResult> MACDeviceList = new List<MacResult>();
        }

        /// <summary>
        /// One address with the endpoint total the gateway reports for it. The total is compared
        /// against the reply counts gathered in GetDeviceListFromGateway.
        /// </summary>
        private class MacResult
        {
            public int EPTotalNum;
            public string MacAddr = string.Empty;
        }
    }
}
