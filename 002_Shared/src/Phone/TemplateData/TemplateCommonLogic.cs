/*
 * Keeps a home's template in memory and moves it between disk, the cloud and the live home. A
 * template file is CRLF-separated lines of marker-delimited JSON blocks: base info, home info,
 * device settings, devices, gateways, scenes, floors, rooms, real rooms and selections.
 * SaveTemplateDataToFile writes these blocks in a fixed order. LoadLocalTemplateMemoryData and
 * RecoverDataByTemplateBinFile read the working copy through ReadTemplateFileMethord, whose
 * callback adds lines to the shared strTempContentData buffer until an end marker sends the JSON
 * into modelData or the home. The selection methods then pair local devices and gateways with
 * template ones and save those pairs as JSON files.
 */
using Newtonsoft.Json;
using Shared.Common;
using Shared.Phone.UserCenter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ZigBee.Device;

namespace Shared.Phone.TemplateData
{
    /// <summary>
    /// 模板数据逻辑，用于管理切换
    /// </summary>
    public class TemplateCommonLogic
    {
        /// <summary>
        /// 单例变量
        /// </summary>
        static TemplateCommonLogic m_Current;

        /// <summary>
        /// Template File Name
        /// </summary>
        private const string TemplateFileName = "ModelData_Release.bin";

        /// <summary>
        /// 模板内存数据
        /// </summary>
        public TemplateMemoryData modelData = new TemplateMemoryData();

        /// <summary>
        /// 读取模板文件时的临时内容
        /// </summary>
        private string strTempContentData = string.Empty;

        /// <summary>
        /// 获取一个实例对象
        /// </summary>
        public static TemplateCommonLogic Current
        {
            // Creates the single instance lazily on first read. Every caller then shares the same
            // modelData and strTempContentData through it, so a load or recover run replaces state
            // that other screens read.
            get { if (m_Current == null) m_Current = new TemplateCommonLogic(); return m_Current; }
        }

        /// <summary>
        /// 加载模板数据
        /// </summary>
        public void LoadLocalTemplateMemoryData()
        {
            // Starts from empty memory so that entries from a previously loaded template cannot
            // mix with this one. Everything below refills the dictionaries from the per-device
            // files, the working copy and the selection files.
            modelData = new TemplateMemoryData();
            //获取模板存放目录
            string dirPath = DirNameResourse.LocalTemplateDirectory;
            // The working copy is restored only when the home config names a selected template. If
            // ModelData_Release.bin already exists it is kept as it is, so this method never
            // overwrites an existing working copy.
            if (Config.Instance.Home.SelectTemplate != string.Empty)
            {
                // fullNew is the fixed working-copy path. ReadTemplateFileMethord reads the same
                // path, so the copy has to land here for the parse below to find anything.
                string fullNew = System.IO.Path.Combine(dirPath, TemplateFileName);
                // CopyTemplateFileToLocalDirectory looks up the selected name in the all-residence
                // template directory. If that source file is missing, nothing is copied and the
                // main file check further down finds no working copy.
                if (!System.IO.File.Exists(fullNew))  //复制文件
                {
                    //拷贝文件到本地
                    CopyTemplateFileToLocalDirectory(Config.Instance.Home.SelectTemplate);
                }
            }
            //获取文件列表
            List<string> listDir = RenvetoFileLogic.Current.GetFileFromDirectory(dirPath, true);
            // Only records whether the working copy appeared in the listing; its value is tested
            // against empty and never used as a path.
            string fileName = string.Empty;
            //加载数据
            foreach (string itemStr in listDir)
            {
                // Entries are compared as bare file names and later joined to dirPath. The listing
                // therefore has to come back without directory parts for both the main file match
                // and the Device_ reads to work.
                if (itemStr == TemplateFileName)  //主文件
                {
                    fileName = itemStr;
                }
                else
                {
                    // Per-device files hold the user's current device settings.
                    // SaveDeviceMemmoryData writes them as "Device_" plus the device main key.
                    // They are read before the main template file so that their records fill
                    // dicDeviceTemplateData.
                    if (itemStr.StartsWith("Device_"))  //设备保存
                    {
                        string fileContrnt = Shared.Phone.UserCenter.RenvetoFileLogic.Current.ReadFileTextContent(System.IO.Path.Combine(dirPath, itemStr));
                        // A null read (unreadable or vanished file) is skipped; the other files
                        // are still processed.
                        if (fileContrnt != null)
                        {
                            string strData = string.Empty;
                            ModelDeviceSaveEnum saveDiv = ModelDeviceSaveEnum.A未定义;
                            // File layout: a "===>N" header line carrying the save kind as an
                            // integer, then the JSON line(s) of that record. For
                            // "===>3\r\n{a}\r\n===>5\r\n{b}\r\n" the loop yields {a} as kind 3 and
                            // {b} as kind 5.
                            string[] lineStr = fileContrnt.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string item in lineStr)
                            {
                                // A header line closes the previous record. Its accumulated JSON
                                // is deserialized with the previous kind before saveDiv switches
                                // to the new one.
                                if (item.StartsWith("===>"))
                                {
                                    if (strData != string.Empty)
                                    {
                                        // The key is rebuilt from the MAC and endpoint stored
                                        // inside the record, not from the file name, so the record
                                        // is filed under the device it names.
                                        TemplateDeviceDataCommon deviceData = DeserializeDeviceDataByDiv(saveDiv, strData);
                                        string key = LocalDevice.Current.GetDeviceMainKeys(deviceData.DeviceMac, deviceData.DeviceEpoint);
                                        // Passing true adds the object to the editable
                                        // dicDeviceTemplateData and the raw JSON to
                                        // dicDeviceFileContent. Both are lists per key, so several
                                        // kinds for one device accumulate side by side.
                                        SetTemplateDeviceDataToMemmory(deviceData, strData, key, true);
                                    }
                                    strData = string.Empty;
                                    // Substring(4) drops the four-character "===>" prefix:
                                    // "===>12" gives 12, which is cast to the save kind. A header
                                    // without a number makes Convert.ToInt32 throw out of this
                                    // load.
                                    saveDiv = (ModelDeviceSaveEnum)Convert.ToInt32(item.Substring(4));
                                }
                                else
                                {
                                    // JSON lines are joined without a separator.
                                    // SaveDeviceMemmoryData writes each record on one line, so
                                    // this rebuilds that line unchanged.
                                    strData += item;
                                }
                            }
                            // The last record has no following header to close it, so it is
                            // flushed here after the loop.
                            if (strData != string.Empty)
                            {
                                TemplateDeviceDataCommon deviceData = DeserializeDeviceDataByDiv(saveDiv, strData);
                                string key = LocalDevice.Current.GetDeviceMainKeys(deviceData.DeviceMac, deviceData.DeviceEpoint);
                                SetTemplateDeviceDataToMemmory(deviceData, strData, key, true);
                            }
                        }
                    }
                }
            }
            // The main template is parsed only when the working copy was found in the listing.
            if (fileName != string.Empty)
            {
                //判断是否已有房间布局
                bool hadRoom = RenvetoRoomLogic.Current.GetAllListRooms().Count > 1;
                // hadRoom is true when more than one room already exists; the load handler uses it
                // to decide whether template scenes, floors and rooms are written into the home.
                // Lines that the load handler does not consume go to the common handler with
                // addToTemplate false. Device-setting blocks from the main file therefore land
                // only in dicDeviceFileContent, and the Device_ records read above stay the
                // editable values.
                ReadTemplateFileMethord((strData, saveDiv, deviceType) =>
                {

                    bool isCmmonResult = AdjustTemplateBinFileContentOnLoadMemory(strData, hadRoom);
                    if (!isCmmonResult)
                    {
                        AdjustTemplateBinFileCommonContent(strData, saveDiv, deviceType, false);
                    }
                });
                
            }
            // Drops any partial block left when the file ends without a closing end marker, so the
            // next parse starts with an empty buffer.
            strTempContentData = string.Empty;
            // The selection maps come only from the two separate selection files below. The load
            // handler ignores the selection blocks inside the template, so the pairs the user
            // chose on this phone win over those stored in the template.
            modelData.dicDeviceTemplateSelect = new Dictionary<string, string>();  //清理
            modelData.dicGatewayTemplateSelect = new Dictionary<string, string>();


            //读取文件内容
            string readSelect = RenvetoFileLogic.Current.ReadFileTextContent(DirNameResourse.DeviceTemplateSelectFile);
            if (readSelect != null)  //读取选择
            {
                // The file holds the JSON dictionary that AddDeviceTemplateSelect and
                // RemoveDeviceTemplateSelect write, mapping local MAC to template MAC.
                modelData.dicDeviceTemplateSelect = JsonConvert.DeserializeObject<Dictionary<string, string>>(readSelect);                  
            }

            // Same pattern for gateways: local gateway id to template gateway id, as written by
            // AddGatewayTemplateSelect.
            readSelect = RenvetoFileLogic.Current.ReadFileTextContent(DirNameResourse.GatewayTemplateSelectFile);
            if (readSelect != null)  //读取选择
            {               
                modelData.dicGatewayTemplateSelect = JsonConvert.DeserializeObject<Dictionary<string, string>>(readSelect);
            }

        }

        /// <summary>
        /// 调整内存加载模板文件数据
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="hadRoom"></param>
        /// <returns></returns>
        private bool AdjustTemplateBinFileContentOnLoadMemory(string strData, bool hadRoom)
        {
            // Consumes only the end markers that the load path treats differently from recovery.
            // It returns true when it handled the line, so the caller skips the common handler.
            // Content lines and every other marker return false and are buffered or routed there.
            if (strData == "#SceneTemplate END#")  //情景
            {
                // Template scenes are written into the home only when it has no room layout yet;
                // an existing home keeps its own scenes.
                if (!hadRoom)  //保存
                {
                    SceneUI scene = JsonConvert.DeserializeObject<SceneUI>(this.strTempContentData);                    
                    scene.Save(true);
                }
                // Each handled block resets the buffer so the next block's JSON does not append to
                // this one.
                this.strTempContentData = string.Empty;
                return true;
            }
            else if (strData == "#FloorInfo END#")  //楼层
            {
                if (!hadRoom)  //保存楼层
                {
                    // Replaces the whole floor dictionary with the template's, then saves the home
                    // config.
                    Config.Instance.Home.FloorDics = JsonConvert.DeserializeObject<Dictionary<string, string>>(this.strTempContentData);
                    Config.Instance.Home.Save(false);
                }
                this.strTempContentData = string.Empty;
                return true;
            }
            else if (strData == "#RoomInfo END#")  //房间
            {
                // The room's device list is recorded in dicDeviceTemplateRoom whether or not the
                // room is saved. AddDeviceTemplateSelect later looks entries up by a key from
                // GetDeviceMainKeys to move a selected local device into the template room.
                Room room = JsonConvert.DeserializeObject<Room>(this.strTempContentData);
                foreach (string mac in room.ListDevice)
                {
                    // When two rooms list the same entry, the room read later overwrites the
                    // earlier one.
                    modelData.dicDeviceTemplateRoom[mac] = room.Id;
                }
                if (!hadRoom)  //保存
                {
                    // The list is cleared only after the mapping above has been taken. The saved
                    // room therefore starts without the template's devices, which join it one by
                    // one as they are selected.
                    room.ListDevice.Clear();
                    room.Save(true);
                }
                this.strTempContentData = string.Empty;
                return true;
            }
            else if (strData == "#DeviceSelectTemplate END#")  //设备选择
            {
                // Selection blocks are consumed and discarded here; LoadLocalTemplateMemoryData
                // reads the selections from their own files instead.
                this.strTempContentData = string.Empty;
                return true;
            }
            else if (strData == "#GatewaySelectTemplate END#")  //网关选择
            {
                this.strTempContentData = string.Empty;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 修复用户数据通过模板文件
        /// </summary>
        public void RecoverDataByTemplateBinFile()
        {
            // Recovery also starts from empty memory. The template's selections, device settings
            // and devices are rebuilt from the file alone.
            modelData = new TemplateMemoryData();
            //恢复数据
            ReadTemplateFileMethord((strData, saveDiv, deviceType) =>
            {
                // The recover handler saves scenes, floors and rooms unconditionally and restores
                // the selection maps. Other lines go to the common handler with addToTemplate
                // true, so the main file's device settings become editable records here.
                bool isCmmonResult = AdjustTemplateBinFileContentOnRecover(strData);
                if (!isCmmonResult)
                {
                    AdjustTemplateBinFileCommonContent(strData, saveDiv, deviceType, true);
                }
            });
            // Clears any block left unfinished at end of file.
            this.strTempContentData = string.Empty;
            // The selection files are deleted, but the maps just restored from the template stay
            // in modelData. A later LoadLocalTemplateMemoryData without new selections will find
            // no files and start with empty maps.
            RenvetoFileLogic.Current.DeleteFile(DirNameResourse.DeviceTemplateSelectFile);
            RenvetoFileLogic.Current.DeleteFile(DirNameResourse.GatewayTemplateSelectFile);
            // Runs after the parse so that the rooms saved from the template are present when
            // rooms are initialised.
            RenvetoRoomLogic.Current.InitAllRoom();
            //删除本地templateDir文件夹中的文件
            if (Config.Instance.Home.TemplateMode != 2)  //非无模板模式
            {
                // Unless TemplateMode is 2, the working copy is removed. A later
                // LoadLocalTemplateMemoryData recopies it only if the home still names a selected
                // template.
                string fullNew = System.IO.Path.Combine(DirNameResourse.LocalTemplateDirectory, TemplateFileName);
                RenvetoFileLogic.Current.DeleteFile(fullNew);
            }
            // Stores the real-room map taken from the #DeviceTemplateRealRoom block. If the file
            // had no such block, the TemplateMemoryData default is saved.
            RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.DeviceRoomIdFile, modelData.dicDeviceTemplateRealRoom);  //保存真实设备房间信息
        }

        /// <summary>
        /// 调整恢复数据模板数据
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        private bool AdjustTemplateBinFileContentOnRecover(string strData)
        {
            // Handles the same markers as the load version, but every scene, floor and room is
            // saved regardless of the existing layout, and the selection blocks fill the in-memory
            // maps.
            if (strData == "#SceneTemplate END#")  //情景
            {
                SceneUI scene = JsonConvert.DeserializeObject<SceneUI>(this.strTempContentData);
                scene.Save(true);
                this.strTempContentData = string.Empty;
                return true;
            }
            else if (strData == "#FloorInfo END#")  //楼层
            {
                Config.Instance.Home.FloorDics = JsonConvert.DeserializeObject<Dictionary<string, string>>(this.strTempContentData);
                Config.Instance.Home.Save(false);
                this.strTempContentData = string.Empty;
                return true;
            }
            else if (strData == "#RoomInfo END#")  //房间
            {
                Room room = JsonConvert.DeserializeObject<Room>(this.strTempContentData);
                // Unlike the load path, the room is saved with its template device list intact,
                // then the list is still mapped into dicDeviceTemplateRoom.
                room.Save(true);
                foreach (string mac in room.ListDevice)
                {
                    modelData.dicDeviceTemplateRoom[mac] = room.Id;
                }
                this.strTempContentData = string.Empty;
                return true;
            }
            else if (strData == "#DeviceSelectTemplate END#")  //设备选择
            {
                // The whole device selection map is replaced with the one stored in the template
                // file.
                modelData.dicDeviceTemplateSelect = JsonConvert.DeserializeObject<Dictionary<string, string>>(this.strTempContentData);
                this.strTempContentData = string.Empty;
                return true;
            }
            else if (strData == "#GatewaySelectTemplate END#")  //网关选择
            {
                modelData.dicGatewayTemplateSelect = JsonConvert.DeserializeObject<Dictionary<string, string>>(this.strTempContentData);
                this.strTempContentData = string.Empty;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 调整模板文件通用内容
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="saveDiv"></param>
        /// <param name="deviceType"></param>
        private void AdjustTemplateBinFileCommonContent(string strData, ModelDeviceSaveEnum saveDiv, string deviceType, bool addToTemplate)
        {
            // Every line that the path-specific handler leaves unhandled ends here. An end marker
            // deserializes the buffered JSON and routes it; any other line is appended to the
            // buffer. A block such as "#START#", "{json}", "#GatewayInfo END#" therefore becomes
            // one gateway entry.
            if (strData == "#TemplateData END#")  //模板基础信息
            {
                LocalModelBaseInfo temp = JsonConvert.DeserializeObject<LocalModelBaseInfo>(this.strTempContentData);
                // Only the template name is kept from the base info block; the counts and edit
                // time are read elsewhere by GetLocalAllModelList.
                modelData.TemplateName = temp.ModelName;
                this.strTempContentData = string.Empty;
            }
            else if (strData == "#DeviceTemplate END#")  //设备模板
            {
                // saveDiv is the kind taken from the most recent "#DeviceTemplate START#" header
                // by ReadTemplateFileMethord. The header has to come before its JSON for the right
                // subclass to be chosen.
                TemplateDeviceDataCommon deviceData = DeserializeDeviceDataByDiv(saveDiv, this.strTempContentData);
                string key = LocalDevice.Current.GetDeviceMainKeys(deviceData.DeviceMac, deviceData.DeviceEpoint);
                // addToTemplate decides whether this record also becomes editable; the raw JSON is
                // stored in dicDeviceFileContent in both paths.
                SetTemplateDeviceDataToMemmory(deviceData, this.strTempContentData, key, addToTemplate);
                this.strTempContentData = string.Empty;
            }
            else if (strData == "#DeviceInfo END#")  //设备基础信息
            {             
                CommonDevice device;
                // deviceType comes from the "#DeviceInfo START#" header.
                // CreatWriteCommonDeviceData writes it as an integer, while a DeviceType name is
                // also accepted through Enum.Parse; an unknown name throws, and the caller logs it
                // and drops the block.
                if (RenvetoCheckLogic.Current.CheckIsNumber(deviceType))
                {
                    device = CommonDevice.CommonDeviceByByteString(Convert.ToInt32(deviceType), this.strTempContentData);
                }
                else
                {
                    DeviceType dType = (DeviceType)Enum.Parse(typeof(DeviceType), deviceType);
                    device = CommonDevice.CommonDeviceByByteString((int)dType, this.strTempContentData);
                }
                if (device != null)
                {
                    // Devices are grouped by DeviceAddr, so one MAC collects several entries.
                    // These are one per endpoint plus the OTA entry that
                    // CreatWriteCommonDeviceData writes once per MAC.
                    if (!modelData.dicDeviceInfo.ContainsKey(device.DeviceAddr))
                        modelData.dicDeviceInfo[device.DeviceAddr] = new List<CommonDevice>();
                    modelData.dicDeviceInfo[device.DeviceAddr].Add(device);
                }
                this.strTempContentData = string.Empty;
            }
            else if (strData == "#GatewayInfo END#")  //网关设备
            {
                ZbGateway gateway = JsonConvert.DeserializeObject<ZbGateway>(this.strTempContentData);
                // Gateways are keyed by GwId; a repeated id keeps the last block read.
                modelData.dicGatewayInfo[gateway.GwId] = gateway;
                this.strTempContentData = string.Empty;
            }
            else if (strData == "#DeviceTemplateRealRoom END#") //真实设备信息
            {
                // Replaces the whole real-room map, which pairs device MACs and gateway ids with
                // room ids.
                modelData.dicDeviceTemplateRealRoom = JsonConvert.DeserializeObject<Dictionary<string, string>>(this.strTempContentData);
                this.strTempContentData = string.Empty;
            }
            else if (strData == "#TemplateHomeInfo END#") //基础数据文件终结
            {
                // The home info block is not needed in memory, so its buffered content is
                // discarded; GetLocalAllModelList reads it straight from files instead.
                this.strTempContentData = string.Empty;
            }
            else
            {
                // ReadTemplateFileMethord filters out start markers, so only JSON lines and end
                // markers that nothing above knows reach this branch.
                this.strTempContentData += strData;
            }
        }

        /// <summary>
        /// 读取模板文件方法
        /// </summary>
        /// <param name="AdjustAction">Action<Str,saveDIV,deviceType></param>
        private void ReadTemplateFileMethord(Action<string, ModelDeviceSaveEnum, string> AdjustAction)
        {
            // Always reads the working copy in the local template directory, never a file from the
            // all-residence directory.
            string fileName = DirNameResourse.LocalTemplateDirectory;
            fileName = System.IO.Path.Combine(fileName, TemplateFileName);
            string fileContrnt = Shared.Phone.UserCenter.RenvetoFileLogic.Current.ReadFileTextContent(fileName);
            // When the working copy cannot be read, the callback is never invoked and memory stays
            // as the caller left it.
            if (fileContrnt == null)
            {
                AdjustAction = null;
                return;
            }
            // saveDiv and deviceType keep their values across blocks until the next matching
            // header changes them, and they are passed with every line.
            ModelDeviceSaveEnum saveDiv = ModelDeviceSaveEnum.A未定义;
            string deviceType = string.Empty;
            // The blank separator lines written after each end marker are dropped by
            // RemoveEmptyEntries, so the callback sees only markers and JSON lines.
            string[] lineStr = fileContrnt.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in lineStr)
            {
                // The plain start marker carries no data. Buffer resets rely on end markers, so a
                // block without one would run into the next block's content.
                if (item == "#START#")
                {
                    continue;
                }
                else if (item.StartsWith("#DeviceTemplate START#"))
                {
                    // Substring(22) removes the 22-character "#DeviceTemplate START#" marker:
                    // "#DeviceTemplate START#7" gives kind 7.
                    saveDiv = (ModelDeviceSaveEnum)Convert.ToInt32(item.Substring(22));
                }
                else if (item.StartsWith("#DeviceInfo START#"))
                {
                    // Substring(18) removes the 18-character "#DeviceInfo START#" marker and keeps
                    // the rest as text, for example "#DeviceInfo START#2" gives "2".
                    deviceType = item.Substring(18);
                }
                else
                {
                    try
                    {
                        // A failing block is logged with its buffered content and the buffer is
                        // cleared. Reading then continues with the next line, so one damaged block
                        // does not stop the rest of the file from loading.
                        AdjustAction(item, saveDiv, deviceType);
                    }
                    catch (Exception ex)  //有异常 防止文件出问题，跳出正常流程
                    {
                        Shared.Phone.UserCenter.RenvetoLogLogic.Current.WriteLog(ex, "模板bin文件出问题\r\n" + this.strTempContentData);
                        this.strTempContentData = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// 反序列化设备公共模板数据
        /// </summary>
        /// <param name="saveDiv"></param>
        /// <param name="fileData"></param>
        /// <returns></returns>
        private TemplateDeviceDataCommon DeserializeDeviceDataByDiv(ModelDeviceSaveEnum saveDiv, string fileData)
        {
            // Maps each save kind to the concrete settings class that Newtonsoft builds. Kinds not
            // listed, including A未定义, return null, which SetTemplateDeviceDataToMemmory ignores. A
            // new save kind needs a branch here, or its stored records are skipped.
            TemplateDeviceDataCommon result = null;
            if (saveDiv == ModelDeviceSaveEnum.APir配置)
            {
                result = JsonConvert.DeserializeObject<ModelPirSensorSettion>(fileData);
            }
            else if (saveDiv == ModelDeviceSaveEnum.A空调摆风功能)
            {
                result = JsonConvert.DeserializeObject<ModelAcSwingModeSupport>(fileData);
            }
            else if (saveDiv == ModelDeviceSaveEnum.A空调自定义模式)
            {
                result = JsonConvert.DeserializeObject<ModelAcModeSupport>(fileData);
            }
            else if (saveDiv == ModelDeviceSaveEnum.A窗帘手拉控制)
            {
                result = JsonConvert.DeserializeObject<ModelCurtainHandPullControl>(fileData);
            }
            else if (saveDiv == ModelDeviceSaveEnum.A窗帘方向及限位)
            {
                result = JsonConvert.DeserializeObject<ModelCurtainDirectionAndLimite>(fileData);
            }
            else if (saveDiv == ModelDeviceSaveEnum.A端点名称)
            {
                result = JsonConvert.DeserializeObject<ModelDeviceEpointNameInfo>(fileData);
            }
            else if (saveDiv == ModelDeviceSaveEnum.A设备名称)
            {
                result = JsonConvert.DeserializeObject<ModelDeviceMacNameInfo>(fileData);
            }
            else if (saveDiv == ModelDeviceSaveEnum.A设备绑定列表)
            {
                result = JsonConvert.DeserializeObject<ModelDeviceBindData>(fileData);
            }
            else if (saveDiv == ModelDeviceSaveEnum.A面板亮度调节)
            {
                result = JsonConvert.DeserializeObject<ModelPanelBrightnessAdjustInfo>(fileData);
            }
            else if (saveDiv == ModelDeviceSaveEnum.A面板节能模式)
            {
                result = JsonConvert.DeserializeObject<ModelPanelEnergyModeInfo>(fileData);
            }
            else if (saveDiv == ModelDeviceSaveEnum.A面板指示灯)
            {
                result = JsonConvert.DeserializeObject<ModelPanelIndicatorLightInfo>(fileData);
            }
            else if (saveDiv == ModelDeviceSaveEnum.A面板震动功能)
            {
                result = JsonConvert.DeserializeObject<ModelPanelVibrationInfo>(fileData);
            }
            return result;
        }

        /// <summary>
        /// 设置模板设备数据到内存
        /// </summary>
        /// <param name="modelData"></param>
        /// <param name="fileData"></param>
        /// <param name="mainKey"></param>
        /// <param name="addToTemplate"></param>
        private void SetTemplateDeviceDataToMemmory(TemplateDeviceDataCommon modelData, string fileData, string mainKey, bool addToTemplate)
        {
            // The parameter modelData is the settings record and hides the field of the same name;
            // the field is reached as this.modelData. A null record, which comes from an unmapped
            // kind, stores nothing.
            if (modelData == null) return;
            // The two flags are independent. addToTemplate adds the object to the editable list
            // for mainKey. A non-null fileData keeps the raw JSON, which AddDeviceTemplateSelect
            // passes as null when it copies records to a local device.
            if (addToTemplate)
            {
                if (!this.modelData.dicDeviceTemplateData.ContainsKey(mainKey))
                    this.modelData.dicDeviceTemplateData[mainKey] = new List<TemplateDeviceDataCommon>();
                this.modelData.dicDeviceTemplateData[mainKey].Add(modelData);
            }
            if (fileData != null)
            {
                if (!this.modelData.dicDeviceFileContent.ContainsKey(mainKey))
                    this.modelData.dicDeviceFileContent[mainKey] = new List<TemplateDeviceContent>();
                TemplateDeviceContent content = new TemplateDeviceContent();  //未来也许会支持3个地方保存
                // The raw entry keeps its kind and MAC, so name and candidate lookups can filter
                // without deserializing every record.
                content.saveDiv = modelData.DataSaveDiv;
                content.FileContent = fileData;
                content.DeviceMac = modelData.DeviceMac;
                this.modelData.dicDeviceFileContent[mainKey].Add(content);
            }
        }

        /// <summary>
        /// 保存当前模板设备数据到bin文件
        /// </summary>
        /// <param name="backupName">备份名称</param>
        public void SaveTemplateDataToLocation(string backupName)
        {
            // Starts from a new timestamped file name. If a local backup with the same name
            // already exists, its file is reused instead.
            List<LocalModelBaseInfo> listAllModel = GetLocalAllModelList();
            string fileName = GetNewTemplateFileName();
            foreach (LocalModelBaseInfo item in listAllModel)
            {
                if (item.ModelName == backupName)
                {
                    fileName = item.FileName;
                    // With a name clash nothing is written until the user confirms; the callback
                    // then overwrites that backup's file. The return keeps the save below from
                    // running as well.
                    ShowMassage(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.BackUpDataIsEsixtAndPickUp), () =>
                    {
                        SaveTemplateDataToLocation2(fileName, backupName);//本地保存模板数据
                    });
                    return;
                }
            }
            SaveTemplateDataToLocation2(fileName, backupName);//本地保存模板数据
        }

        /// <summary>
        /// 保存当前模板设备数据到bin文件（上一级是SaveTemplateDataToLocation）
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="backupName"></param>
        private void SaveTemplateDataToLocation2(string fileName, string backupName)
        {
            // The save runs on a worker through RunThread. The progress bar is opened, a 1500 ms
            // pause is made, and then the file is written.
            Shared.Phone.UserCenter.RenvetoThreadLogic.Current.RunThread(() =>
            {
                Shared.Phone.UserCenter.ProgressFormBar.Current.Start();
                Shared.Phone.UserCenter.ProgressFormBar.Current.SetMsg("正在保存模板数据");
                Thread.Sleep(1500);
                string fullFileName = this.SaveTemplateDataToFile(fileName, backupName);//本地保存模板数据

                // Firmware for the template devices is gathered against the file just written. A
                // return of -1 is reported as a failure, while the template file itself stays
                // saved.
                int ret = Shared.Phone.UserCenter.RenvetoFirmwareUpdateLogic.DownLoadTemplateDeviceFirmware(fullFileName, "正在保存升级固件数据");
                if (ret == -1)
                {
                    ShowMassage(ShowMsgType.Tip, "保存升级固件数据失败");
                }
                else
                {
                    ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.SaveLocalBackDataSuccess));//模板数据保存数据
                }
                // The progress bar is closed on both outcomes.
                Shared.Phone.UserCenter.ProgressFormBar.Current.Close();
            }, Shared.Phone.UserCenter.ShowErrorMode.YES);
        }

        /// <summary>
        /// 在创建前检查模板数据
        /// </summary>
        private void CheckTempLateDataBeforCreat()
        {
            // Before saving, fills in name records for devices. hadCheck first collects the MACs
            // that already have a device-name record, so a name the user stored for a MAC is not
            // replaced by the current local name.
            HashSet<string> hadCheck = new HashSet<string>();
            foreach (List<TemplateDeviceDataCommon> deviceList in modelData.dicDeviceTemplateData.Values)
            {
                // Only the first record's MAC is checked. Each list belongs to one MAC and
                // endpoint key, so several lists can share one MAC.
                if (deviceList.Count > 0 && hadCheck.Contains(deviceList[0].DeviceMac))  //是否已检测过
                {
                    continue;
                }
                foreach (TemplateDeviceDataCommon item in deviceList)
                {
                    if (item.DataSaveDiv == ModelDeviceSaveEnum.A设备名称)  //保存了设备mac地址的一些修改
                    {
                        hadCheck.Add(item.DeviceMac);
                    }
                }
            }
            List<CommonDevice> listDevice = LocalDevice.Current.listAllDevice;
            // Each local device gets its MAC name handed over once per MAC, and only when no name
            // record exists. Its endpoint name is handed over for every device, so endpoint names
            // always reflect the current local names.
            foreach (CommonDevice item in listDevice)
            {
                if (!hadCheck.Contains(item.DeviceAddr))  //设备名称
                {
                    hadCheck.Add(item.DeviceAddr);
                    TemplateDeviceDataLogic.Current.ReDeviceMacName(item, LocalDevice.Current.GetDeviceMacName(item));
                }
                //端点名称更改保存
                TemplateDeviceDataLogic.Current.ReDeviceEpointName(item, LocalDevice.Current.GetDeviceEpointName(item));
            }
        }

        /// <summary>
        /// 获取本地所有模板数据
        /// </summary>
        /// <returns></returns>
        public List<LocalModelBaseInfo> GetLocalAllModelList()
        {
            //按时间排序，加载到内存
            Dictionary<string, List<LocalModelBaseInfo>> dicSortModel = new Dictionary<string, List<LocalModelBaseInfo>>();
            // Backups are grouped by EditorTime and returned newest first. The "yyyy.MM.dd HH:mm"
            // text is zero-padded, so ordering the strings gives time order. Backups sharing a
            // minute keep the order the directory listing gave.
            List<string> sortList = new List<string>();

            string dirPath = DirNameResourse.AllResidenceTemplateDirectory;
            // Only files whose names start with "ModelData_" in the all-residence directory are
            // considered; the fixed working copy lives in a different directory.
            string[] files = System.IO.Directory.GetFiles(dirPath, "ModelData_*");
            foreach (string item in files)
            {
                string fileContrnt = RenvetoFileLogic.Current.ReadFileTextContent(item);
                if (fileContrnt != null)
                {
                    // The base info is the text between a "#START#" and the first "#TemplateData
                    // END#". Files without that marker return empty and are left out of the list.
                    string readInfo = GetDataFromFileContent(fileContrnt, "#START#", "#TemplateData END#");
                    if (readInfo != string.Empty)
                    {
                        LocalModelBaseInfo info = JsonConvert.DeserializeObject<LocalModelBaseInfo>(readInfo);
                        // The stored FileName is relative: the directory path and one separator
                        // character are cut off, which is the +1.
                        info.FileName = item.Substring(dirPath.Length + 1);
                        if (!dicSortModel.ContainsKey(info.EditorTime))
                        {
                            dicSortModel[info.EditorTime] = new List<LocalModelBaseInfo>();
                            sortList.Add(info.EditorTime);
                        }
                        dicSortModel[info.EditorTime].Add(info);
                        // GetDataFromFileContent restarts at every "#START#". For a file beginning
                        // with the base info and then the home info, it therefore returns only the
                        // home info JSON.
                        string readHome = GetDataFromFileContent(fileContrnt, "#START#", "#TemplateHomeInfo END#");
                        if (readHome != string.Empty)
                        {
                            TemplateHomeInfo homeInfo = JsonConvert.DeserializeObject<TemplateHomeInfo>(readHome);
                            // info was already added to its group by reference, so filling in the
                            // home fields here still shows up in the returned list.
                            info.ListUintContent.AddRange(homeInfo.ListUintContent);
                            info.ListUintName.AddRange(homeInfo.ListUintName);
                            info.ResidenceAddressName = homeInfo.ResidenceAddressName;
                        }
                    }
                }
            }
            sortList.Sort();
            List<LocalModelBaseInfo> result = new List<LocalModelBaseInfo>();
            // Walking the ascending keys backwards gives newest first.
            for (int i = sortList.Count - 1; i >= 0; i--)
            {
                result.AddRange(dicSortModel[sortList[i]]);
            }
            return result;
        }

        /// <summary>
        /// 获取云端所有模板数据
        /// </summary>
        /// <returns></returns>
        public List<CloundModelBaseInfo> GetCloundAllModelList()
        {
            // Asks the cloud for the template list with the login token. A null response gives an
            // empty list instead of an error.
            var sendData = new { RequestVersion = Shared.Common.CommonPage.RequestVersion, LanguageType = 5, LoginAccessToken = Config.Instance.Token };
            string responseData = Shared.Phone.UserCenter.UserCenterLogic.GetResponseDataByRequestHttps("ProjectTemplate/GetProTemplateList", false, sendData);
            if (responseData == null)
            {
                return new List<CloundModelBaseInfo>();
            }
            Dictionary<string, List<CloundModelBaseInfo>> dicSortModel = new Dictionary<string, List<CloundModelBaseInfo>>();
            List<string> sortList = new List<string>();

            List<CloundModelBaseInfo> list = JsonConvert.DeserializeObject<List<CloundModelBaseInfo>>(responseData);
            foreach (CloundModelBaseInfo item in list)
            {
                // CreatedOnUtc is overwritten with local time text in the same "yyyy.MM.dd HH:mm"
                // form used for local backups. It then serves as the grouping and sort key, newest
                // first.
                item.CreatedOnUtc = Shared.Phone.UserCenter.UserCenterLogic.ConvertUtcTimeToLocalTime(item.CreatedOnUtc).ToString("yyyy.MM.dd HH:mm");
                if (!dicSortModel.ContainsKey(item.CreatedOnUtc))
                {
                    dicSortModel[item.CreatedOnUtc] = new List<CloundModelBaseInfo>();
                    sortList.Add(item.CreatedOnUtc);
                }
                dicSortModel[item.CreatedOnUtc].Add(item);
            }

            sortList.Sort();
            List<CloundModelBaseInfo> result = new List<CloundModelBaseInfo>();
            for (int i = sortList.Count - 1; i >= 0; i--)
            {
                result.AddRange(dicSortModel[sortList[i]]);
            }
            return result;
        }

        /// <summary>
        /// 获得新的模板文件名称
        /// </summary>
        /// <returns></returns>
        public string GetNewTemplateFileName()
        {
            // The name has second resolution, so two names made within the same second are equal.
            return "ModelData_Local_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".bin";
        }
        /// <summary>
        /// 获得新的模板文件名称
        /// </summary>
        /// <returns></returns>
        public string GetNewTemplateFileName(DateTime dateTime)
        {
            return "ModelData_Local_" + dateTime.ToString("yyyyMMdd_HHmmss") + ".bin";
        }

        /// <summary>
        /// 上传模板文件
        /// </summary>
        /// <param name="i_localTemplate"></param>
        /// <param name="i_saveName"></param>
        public void UpLoadTemplateData(LocalModelBaseInfo i_localTemplate, string i_saveName)
        {
            // Runs on a worker. A cloud template with the same name stops the upload with a
            // message before any file is read.
            Shared.Phone.UserCenter.RenvetoThreadLogic.Current.RunThread(() =>
            {
                Shared.Phone.UserCenter.ProgressBar.Show("");
                List<CloundModelBaseInfo> listAllModel = GetCloundAllModelList();
                foreach (CloundModelBaseInfo item in listAllModel)
                {
                    if (item.TemplateName == i_saveName)
                    {
                        ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.TheTemplateNameIsEsixt));
                        Shared.Phone.UserCenter.ProgressBar.Close(false);
                        return;
                    }
                }
                string filePath = Path.Combine(DirNameResourse.AllResidenceTemplateDirectory, i_localTemplate.FileName);
                string fileConntent = Shared.Phone.UserCenter.RenvetoFileLogic.Current.ReadFileTextContent(filePath);
                string[] listContent = fileConntent.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                string jsonFilePath = listContent[1];
                LocalModelBaseInfo storeBaseInfo = JsonConvert.DeserializeObject<LocalModelBaseInfo>(jsonFilePath);
                storeBaseInfo.ModelName = i_saveName;
                // The uploaded copy gets the chosen name and the current time; the local file on
                // disk is not rewritten.
                storeBaseInfo.EditorTime = System.DateTime.Now.ToString("yyyy.MM.dd HH:mm");
                string newJsonFilePath = JsonConvert.SerializeObject(storeBaseInfo);
                // A text replacement swaps the old header JSON for the new one everywhere it
                // occurs in the file content.
                fileConntent = fileConntent.Replace(jsonFilePath, newJsonFilePath);

                var sendData = new { RequestVersion = Shared.Common.CommonPage.RequestVersion, LanguageType = 5, LoginAccessToken = Config.Instance.Token, TemplateName = i_saveName, ProTemplateDetails = new List<TemplateDetailsInfo>() };
                TemplateDetailsInfo temp = new TemplateDetailsInfo();
                temp.DetailName = "ModelData_Cloud_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".bin";
                // The file travels as UTF-8 bytes under a cloud-side name built like the local
                // one; the local file name is not sent.
                temp.DetailContent = Encoding.UTF8.GetBytes(fileConntent);
                sendData.ProTemplateDetails.Add(temp);
                fileConntent = null;
                // The returned status alone decides which message is shown; the progress bar is
                // closed in both cases.
                bool isSuccess = Shared.Phone.UserCenter.UserCenterLogic.GetResultStatuByRequestHttps("ProjectTemplate/AddProTemplate", false, sendData);
                if (isSuccess)
                {
                    ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.UploadTemplateSuccess));
                }
                else
                {
                    ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.UploadTemplateFail));
                }
                Shared.Phone.UserCenter.ProgressBar.Close(false);
            }, Shared.Phone.UserCenter.ShowErrorMode.YES);
        }

        /// <summary>
        /// 把模板下载下来
        /// </summary>
        /// <param name="i_templateId"></param>
        /// <returns></returns>
        public void DownLoadTemplate(string i_templateId, Action<string> i_SuccessAction = null)
        {
            // Runs on a worker. Every failure closes the progress bar and calls i_SuccessAction
            // with null. Success passes the full path of the saved file.
            Shared.Phone.UserCenter.RenvetoThreadLogic.Current.RunThread(() =>
            {
                Shared.Phone.UserCenter.ProgressFormBar.Current.Start();
                Shared.Phone.UserCenter.ProgressFormBar.Current.SetMsg("正在下载模板数据");
                System.Threading.Thread.Sleep(1500);
                var sendData = new { RequestVersion = Shared.Common.CommonPage.RequestVersion, LanguageType = 5, LoginAccessToken = Config.Instance.Token, TemplateId = i_templateId };
                string repsonseData = Phone.UserCenter.UserCenterLogic.GetResponseDataByRequestHttps("ProjectTemplate/GetProTemplateDetailList", false, sendData);
                if (repsonseData == null)
                {
                    ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.DownloadTemplateFail));
                    Shared.Phone.UserCenter.ProgressFormBar.Current.Close();
                    if (i_SuccessAction != null)
                    {
                        i_SuccessAction(null);
                    }
                    return;
                }
                List<DownloadTemplateData> templateList = JsonConvert.DeserializeObject<List<DownloadTemplateData>>(repsonseData);
                // An empty detail list counts as a failed download.
                if (templateList.Count == 0)
                {
                    ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.DownloadTemplateFail));
                    Shared.Phone.UserCenter.ProgressFormBar.Current.Close();
                    if (i_SuccessAction != null)
                    {
                        i_SuccessAction(null);
                    }
                    return;
                }
                // Only the first detail is used. Its header gives ModelName, which is checked
                // against local backups below.
                string readInfo = GetDataFromFileContent(Encoding.UTF8.GetString(templateList[0].DetailContent), "#START#", "#TemplateData END#");
                LocalModelBaseInfo info = JsonConvert.DeserializeObject<LocalModelBaseInfo>(readInfo);
                List<LocalModelBaseInfo> listAllModel = GetLocalAllModelList();
                // Path.GetFileName drops any directory part of the server-given name. Empty, "."
                // or ".." are replaced with a new local name, so the name below is a plain file
                // name.
                string fileName = Path.GetFileName(templateList[0].DetailName ?? string.Empty);
                if (string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
                {
                    fileName = GetNewTemplateFileName();
                }
                // A local backup with the same template name takes precedence, and its file is
                // overwritten with the download.
                foreach (LocalModelBaseInfo item in listAllModel)
                {
                    if (item.ModelName == info.ModelName)
                    {
                        fileName = item.FileName;
                        break;
                    }
                }
                string fullFileName = Path.Combine(DirNameResourse.AllResidenceTemplateDirectory, fileName);
                Shared.Phone.UserCenter.RenvetoFileLogic.Current.SaveByteToFile(fullFileName, templateList[0].DetailContent);

                // Firmware is fetched for the saved file. On -1 the downloaded template stays on
                // disk, but the callback still receives null.
                int ret = Shared.Phone.UserCenter.RenvetoFirmwareUpdateLogic.DownLoadTemplateDeviceFirmware(fullFileName, "正在获取升级固件数据");
                if (ret == -1)
                {
                    ShowMassage(ShowMsgType.Tip, "获取升级固件数据失败");
                    Shared.Phone.UserCenter.ProgressFormBar.Current.Close();
                    if (i_SuccessAction != null)
                    {
                        i_SuccessAction(null);
                    }
                    return;
                }
                Shared.Phone.UserCenter.ProgressFormBar.Current.Close();
                if (i_SuccessAction != null)
                {
                    i_SuccessAction(fullFileName);
                }
            }, Shared.Phone.UserCenter.ShowErrorMode.YES);
        }

        /// <summary>
        /// 从数据库中删除模板
        /// </summary>
        /// <param name="i_templateId"></param>
        /// <returns></returns>
        public bool DeleteTemplateFromDb(string i_templateId)
        {
            // Returns the cloud's result status for deleting the template by id.
            var sendData = new { RequestVersion = Shared.Common.CommonPage.RequestVersion, LanguageType = 5, LoginAccessToken = Config.Instance.Token, TemplateId = i_templateId };
            bool result = Phone.UserCenter.UserCenterLogic.GetResultStatuByRequestHttps("ProjectTemplate/DeleteProTemplate", false, sendData);
            return result;
        }

        /// <summary>
        /// 删除本地模板
        /// </summary>
        /// <param name="i_baseInfo"></param>
        public void DeleteLocalTemplate(LocalModelBaseInfo i_baseInfo)
        {
            // FileName is relative to the all-residence directory, as set by GetLocalAllModelList.
            string filePath = Path.Combine(DirNameResourse.AllResidenceTemplateDirectory, i_baseInfo.FileName);
            Shared.Phone.UserCenter.RenvetoFileLogic.Current.DeleteFile(filePath);
        }

        /// <summary>
        /// 将当前模板数据保存到文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="backUpName"></param>
        public string SaveTemplateDataToFile(string fileName, string backUpName)
        {
            // Blocks are appended in a fixed order. The base info has to come first, because
            // GetLocalAllModelList and UpLoadTemplateData read it from the start of the file. The
            // full path of the written file is returned.
            string writeText = string.Empty;  //存储数据文件内容

            // Runs first so that the device-setting blocks written below already include the
            // current device and endpoint names.
            CheckTempLateDataBeforCreat();//保存前修改内存数据
            CreatWriteTemplateBaseData(ref writeText, backUpName);  //数据插入用户信息
            CreatWriteTemplateHomeData(ref writeText);
            CreatWriteDeviceTemplateData(ref writeText); //依次写入插入模板数据
            CreatWriteCommonDeviceData(ref writeText);  //普通设备数据
            CreatWriteGatewayData(ref writeText);
            CreatWriteSceneData(ref writeText);
            CrearWriteRoomTemplateData(ref writeText); //写入楼层和房间数据
            CrearWriteDeviceSelectTemplateData(ref writeText);//写入设备和网关选择模板数据
            string dirPath = DirNameResourse.AllResidenceTemplateDirectory;
            dirPath = System.IO.Path.Combine(dirPath, fileName);
            RenvetoFileLogic.Current.SaveTextToFile(dirPath, writeText);
            return dirPath;
        }

        /// <summary>
        /// 写入模板基础数据
        /// </summary>
        /// <param name="writeText"></param>
        private void CreatWriteTemplateBaseData(ref string writeText, string backUpName)
        {
            LocalModelBaseInfo modelInfo = new LocalModelBaseInfo();
            // Minute resolution; GetLocalAllModelList sorts backups on this text.
            modelInfo.EditorTime = System.DateTime.Now.ToString("yyyy.MM.dd HH:mm");
            modelInfo.ModelName = backUpName;
            modelInfo.FloorCount = Shared.Common.Config.Instance.Home.FloorDics.Count;
            // Counts MAC-and-endpoint keys that have settings records, not physical devices or
            // endpoints from the device list.
            modelInfo.DeviceCount = modelData.dicDeviceTemplateData.Count;//灯光总数与电机数量不统一            
            int functionCount = 0;
            // For each non-empty settings list, adds the number of local devices that share the
            // MAC of its first record.
            foreach (List<TemplateDeviceDataCommon> item in modelData.dicDeviceTemplateData.Values) //统计功能数量
            {
                if (item.Count > 0)
                {
                    List<CommonDevice> listDevice = Shared.Common.LocalDevice.Current.GetDevicesByMac(item[0].DeviceMac, false); //灯电机可能一样
                    functionCount += listDevice.Count;
                }
            }

            modelInfo.FunctionCount = functionCount;
            // Each block is "#START#", one JSON line, its end marker and a blank line.
            // SerializeObject emits a single line, so the CRLF-based readers get each JSON on one
            // line.
            writeText += "#START#\r\n";//开始标志
            string modelInfoStr = JsonConvert.SerializeObject(modelInfo);
            writeText += modelInfoStr + "\r\n";  //模板数据
            writeText += "#TemplateData END#\r\n\r\n";

        }

        /// <summary>
        /// 写入模板住宅数据
        /// </summary>
        /// <param name="writeText"></param>
        private void CreatWriteTemplateHomeData(ref string writeText)
        {
            TemplateHomeInfo homeInfo = new TemplateHomeInfo();
            homeInfo.ResidenceAddressName = Config.Instance.Home.ResidenceAddressName;
            homeInfo.ListUintName.AddRange(Config.Instance.Home.ListUintName);
            homeInfo.ListUintContent.AddRange(Config.Instance.Home.ListUintContent);
            writeText += "#START#\r\n";//开始标志
            string modelInfoStr = JsonConvert.SerializeObject(homeInfo);
            writeText += modelInfoStr + "\r\n";  //基础模板数据
            writeText += "#TemplateHomeInfo END#\r\n\r\n";

        }

        /// <summary>
        /// 写入设备模板数据
        /// </summary>
        /// <param name="writeText"></param>
        private void CreatWriteDeviceTemplateData(ref string writeText)
        {
            foreach (List<TemplateDeviceDataCommon> itemListData in modelData.dicDeviceTemplateData.Values)
            {
                foreach (TemplateDeviceDataCommon item in itemListData)  //依次写入插入模板数据
                {
                    // Device-setting blocks have their own start marker, followed by the kind as
                    // an integer. ReadTemplateFileMethord turns it back into the kind with
                    // Substring(22). Only editable records are written, not the raw content.
                    writeText += "#DeviceTemplate START#" + ((int)item.DataSaveDiv).ToString() + "\r\n";//开始标志
                    string strPir = JsonConvert.SerializeObject(item);
                    writeText += strPir + "\r\n";
                    writeText += "#DeviceTemplate END#\r\n\r\n";
                }
            }
        }

        /// <summary>
        /// 写入普通设备数据
        /// </summary>
        /// <param name="writeText"></param>
        private void CreatWriteCommonDeviceData(ref string writeText)
        {
            List<CommonDevice> listAll = Shared.Common.LocalDevice.Current.listAllDevice;
            HashSet<string> hadSave = new HashSet<string>();
            foreach (CommonDevice item in listAll)
            {
                // Every local device is written with its type number after the marker, which
                // becomes deviceType for CommonDeviceByByteString when read back.
                writeText += "#DeviceInfo START#" + ((int)item.Type).ToString() + "\r\n";//开始标志
                string deviceInfoStr = JsonConvert.SerializeObject(item);
                writeText += deviceInfoStr + "\r\n";  //设备数据
                writeText += "#DeviceInfo END#\r\n\r\n";
                // The OTA entry of a MAC is added only once, after that MAC's first device, so
                // several endpoints do not repeat it.
                if (!hadSave.Contains(item.DeviceAddr))
                {
                    hadSave.Add(item.DeviceAddr);
                    var otaOne = Shared.Common.LocalDevice.Current.GetOTADevice(item.DeviceAddr, 200);
                    if (otaOne != null)
                    {
                        writeText += "#DeviceInfo START#" + ((int)otaOne.Type).ToString() + "\r\n";//开始标志
                        string deviceOtaInfoStr = JsonConvert.SerializeObject(otaOne);
                        writeText += deviceOtaInfoStr + "\r\n";  //设备数据
                        writeText += "#DeviceInfo END#\r\n\r\n";
                    }
                }
            }

        }

        /// <summary>
        /// 写入网关数据
        /// </summary>
        /// <param name="writeText"></param>
        private void CreatWriteGatewayData(ref string writeText)
        {
            List<ZbGateway> listAll = Shared.Phone.UserCenter.RenvetoGatewayLogic.Current.GetAllLocalGateway();
            foreach (ZbGateway item in listAll)
            {
                // Gateways use the plain start marker, and their end marker tells readers what the
                // block holds.
                writeText += "#START#\r\n";//开始标志  不设置模板开始
                string deviceInfoStr = JsonConvert.SerializeObject(item);
                writeText += deviceInfoStr + "\r\n";  //设备数据
                writeText += "#GatewayInfo END#\r\n\r\n";  //不设置模板结束
            }
        }

        /// <summary>
        /// 写入模板场景 
        /// </summary>
        /// <param name="writeText"></param>
        private void CreatWriteSceneData(ref string writeText)
        {
            List<SceneUI> listAllScene = Shared.Phone.UserCenter.RenvetoSceneLogic.Current.GetAllLocalScene();
            foreach (SceneUI item in listAllScene)
            {
                // Scene blocks likewise carry their kind only in the end marker.
                writeText += "#START#\r\n";//开始标志  不设置模板开始
                string str = JsonConvert.SerializeObject(item);
                writeText += str + "\r\n";
                writeText += "#SceneTemplate END#\r\n\r\n";  //不设置模板结束
            }
        }

        /// <summary>
        /// Writes floors, then one block per room, then a real-room map that combines
        /// gateway-to-room and device-to-room entries. Device entries are copied after gateway
        /// entries, so on a key clash the device's room wins.
        /// </summary>
        private void CrearWriteRoomTemplateData(ref string writeText)
        {
            //写入楼层数据 
            writeText += "#START#\r\n";  //开始标志
            string str = JsonConvert.SerializeObject(Shared.Common.Config.Instance.Home.FloorDics);
            writeText += str + "\r\n";
            writeText += "#FloorInfo END#\r\n\r\n";//结束

            //写入房间数据                       
            List<Room> allRoom = Shared.Phone.UserCenter.RenvetoRoomLogic.Current.GetAllListRooms();
            foreach (Room item in allRoom)
            {
                writeText += "#START#\r\n";  //开始标志
                string strSecne = JsonConvert.SerializeObject(item);
                writeText += strSecne + "\r\n";
                writeText += "#RoomInfo END#\r\n\r\n";
            }
            //多写入一块网关和设备对应关系
            Dictionary<string, string> dicTemp = new Dictionary<string, string>();
            List<ZbGateway> listGateway = Phone.UserCenter.RenvetoGatewayLogic.Current.GetAllLocalGateway();
            foreach (ZbGateway item in listGateway)
            {
                // Gateways are keyed by GwId; AddGatewayTemplateSelect later looks a template
                // gateway's room up by this key.
                dicTemp[item.GwId] = item.RoomId;
            }
            Dictionary<string, string> dicDevice = Shared.Phone.UserCenter.RenvetoRoomLogic.Current.GetAllRealDeviceRoomData();
            foreach (string item in dicDevice.Keys)
            {
                dicTemp[item] = dicDevice[item];
            }
            writeText += "#START#\r\n";  //开始标志
            string strTemp = JsonConvert.SerializeObject(dicTemp);
            writeText += strTemp + "\r\n";
            writeText += "#DeviceTemplateRealRoom END#\r\n\r\n";
        }

        /// <summary>
        /// 写入设备选择模板
        /// </summary>
        /// <param name="writeText"></param>
        private void CrearWriteDeviceSelectTemplateData(ref string writeText)
        {
            //写入设备选择模板数据
            writeText += "#START#\r\n";
            // Selection maps are written into the template file as well, although only
            // RecoverDataByTemplateBinFile reads them back; loading takes selections from the
            // separate files.
            string strSeleceDevice = JsonConvert.SerializeObject(modelData.dicDeviceTemplateSelect);
            writeText += strSeleceDevice + "\r\n";
            writeText += "#DeviceSelectTemplate END#\r\n\r\n";

            //写入网关选择模板数据
            writeText += "#START#\r\n";
            string strSelecteGateway = JsonConvert.SerializeObject(modelData.dicGatewayTemplateSelect);
            writeText += strSelecteGateway + "\r\n";
            writeText += "#GatewaySelectTemplate END#\r\n\r\n";
        }

        /// <summary>
        /// 全部强制保存设备和网关到文件中
        /// </summary>
        public void CreatDeviceAndGatewayFileFromMemoryByForce()
        {
            // IsShowTemplate is switched off while every template device and gateway is resaved,
            // then set back to the value it had before.
            var temp = Shared.Common.Config.Instance.Home.IsShowTemplate;
            Shared.Common.Config.Instance.Home.IsShowTemplate = false;  //强制保存
            // Writes every device held in dicDeviceInfo, grouped per MAC, including OTA entries.
            foreach (List<CommonDevice> deviceList in modelData.dicDeviceInfo.Values)
            {
                foreach (var item in deviceList)
                {
                    item.ReSave();
                }
            }
            foreach (ZbGateway item in modelData.dicGatewayInfo.Values)
            {
                item.ReSave();
            }
            Shared.Common.Config.Instance.Home.IsShowTemplate = temp;
        }

        /// <summary>
        /// 添加模板设备选择
        /// </summary>
        /// <param name="sourceMac"></param>
        /// <param name="targetMac"></param>
        public void AddDeviceTemplateSelect(string sourceMac, string targetMac)
        {
            //保存设备数据并添加模板数据
            List<CommonDevice> listDevice = Shared.Common.LocalDevice.Current.GetDevicesByMac(sourceMac, false);
            // The OTA entry of the local device is included, so its template records and saved
            // file are handled as well.
            var ota = Shared.Common.LocalDevice.Current.GetOTADevice(sourceMac, 200);
            if (ota != null)
            {
                listDevice.Add(ota);
            }
            foreach (var item in listDevice)
            {
                // oldKey addresses the local device's records; newKey addresses the template
                // device's records for the same endpoint.
                string oldKey = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(item);
                string newKey = Shared.Common.LocalDevice.Current.GetDeviceMainKeys(targetMac, item.DeviceEpoint);
                //处理房间信息
                if (modelData.dicDeviceTemplateRoom.ContainsKey(newKey) && !(item is OTADevice)) //设备才移动
                {
                    // Only non-OTA devices are moved into the template room, and the move is not
                    // saved into the template file.
                    RenvetoRoomLogic.Current.ChangedRoom(item, modelData.dicDeviceTemplateRoom[newKey], false);  //不保存给模板文件
                }
                // When the template device has raw settings, the local device's previous records
                // and Device_ file are dropped. Each template record is then copied in under the
                // local device's key.
                if (modelData.dicDeviceFileContent.ContainsKey(newKey))   //处理模板文件内容
                {
                    if (modelData.dicDeviceTemplateData.ContainsKey(oldKey))  //删除原先模板文件
                    {
                        RenvetoFileLogic.Current.DeleteFile(Path.Combine(DirNameResourse.LocalTemplateDirectory, item.FilePath));
                        modelData.dicDeviceTemplateData.Remove(oldKey);
                    }
                    foreach (var temItem in modelData.dicDeviceFileContent[newKey])   //修改设备模板数据
                    {
                        // Each record is rebuilt from the raw JSON, so the local copy does not
                        // share an object with the template's own data.
                        var tempDevice = DeserializeDeviceDataByDiv(temItem.saveDiv, temItem.FileContent);
                        tempDevice.DeviceMac = sourceMac;
                        // Passing null as file content adds the copy only to the editable list;
                        // dicDeviceFileContent keeps holding just the template's original records.
                        SetTemplateDeviceDataToMemmory(tempDevice, null, oldKey, true);
                        if (tempDevice.DataSaveDiv == ModelDeviceSaveEnum.A端点名称)
                        {
                            // The name records are applied to the device straight away as well as
                            // stored.
                            Shared.Common.LocalDevice.Current.SetEpointName(item, ((ModelDeviceEpointNameInfo)tempDevice).deviceEpointName);
                        }
                        else if (tempDevice.DataSaveDiv == ModelDeviceSaveEnum.A设备名称)
                        {
                            Shared.Common.LocalDevice.Current.SetMacName(item, ((ModelDeviceMacNameInfo)tempDevice).deviceMacName);
                        }
                    }
                }
                // Saves the device's records to its Device_ file, which
                // LoadLocalTemplateMemoryData reads on the next start. It does nothing when the
                // key has no records.
                SaveDeviceMemmoryData(item.DeviceAddr, item.DeviceEpoint);
            }
            //处理设备在网关下的真实位置
            if (modelData.dicDeviceTemplateRealRoom.ContainsKey(targetMac))
            {
                // The local device gets the real room that the template recorded for the template
                // MAC; this is not saved into the template file.
                RenvetoRoomLogic.Current.SaveRealDeviceRoomId(listDevice, modelData.dicDeviceTemplateRealRoom[targetMac], false);
            }
            // A previous selection for sourceMac is replaced, and the whole map is rewritten to
            // the selection file.
            modelData.dicDeviceTemplateSelect[sourceMac] = targetMac;//设置选择

            string fileCount = JsonConvert.SerializeObject(modelData.dicDeviceTemplateSelect);//再保存选择
            RenvetoFileLogic.Current.SaveTextToFile(DirNameResourse.DeviceTemplateSelectFile, fileCount);
        }

        /// <summary>
        /// 情景调整移动目标
        /// </summary>
        /// <param name="device"></param>
        /// <param name="targetMac"></param>
        private void RecoverAndChangedSceneAdjustTarget(CommonDevice device, string targetMac)
        {
            // Only devices with a selection are handled. For each scene target of Type 0, an entry
            // with the device's own address and endpoint gets the selected template MAC, and one
            // with targetMac and the same endpoint gets the device's address.
            if (!modelData.dicDeviceTemplateSelect.ContainsKey(device.DeviceAddr))
            {
                return; //未设置选择
            }
            List<SceneUI> listScene = Shared.Phone.UserCenter.RenvetoSceneLogic.Current.GetAllLocalScene();
            string realMac = modelData.dicDeviceTemplateSelect[device.DeviceAddr];//选择的mac 地址
            foreach (var item in listScene)
            {
                bool hadRemark = false;
                // Entries are tested in order. An entry matching the device's address takes the
                // first branch and is never checked against targetMac.
                for (int i = 0; i < item.AdjustTargetList.Count; i++)
                {
                    if (item.AdjustTargetList[i].Type == 0)
                    {
                        if (item.AdjustTargetList[i].DeviceAddr == device.DeviceAddr && item.AdjustTargetList[i].Epoint == device.DeviceEpoint)  //假地址替换成真地址
                        {
                            item.AdjustTargetList[i].DeviceAddr = realMac;
                            hadRemark = true;
                        }
                        else if (targetMac != null && item.AdjustTargetList[i].DeviceAddr == targetMac && item.AdjustTargetList[i].Epoint == device.DeviceEpoint)
                        {
                            item.AdjustTargetList[i].DeviceAddr = device.DeviceAddr;
                            hadRemark = true;
                        }
                    }
                }
                // A scene is saved only when at least one of its targets changed.
                if (hadRemark)
                {
                    item.Save(true);
                }
            }
        }

        /// <summary>
        /// 获得设备模板Mac选择
        /// </summary>
        /// <param name="sourceMac"></param>
        /// <returns></returns>
        public string GetDeviceTemplateSelectMac(string sourceMac)
        {
            // Returns null when the MAC has no selection.
            if (modelData.dicDeviceTemplateSelect.ContainsKey(sourceMac))
            {
                return modelData.dicDeviceTemplateSelect[sourceMac];
            }
            return null;
        }

        /// <summary>
        /// 获得设备模板名称选择
        /// </summary>
        /// <param name="sourceMac"></param>
        /// <returns></returns>
        public string GetDeviceTemplateSelectName(string sourceMac)
        {
            // Finds the name from the raw device-name record of the selected template MAC. The
            // first match wins, and null is returned when there is no selection or no such record.
            if (modelData.dicDeviceTemplateSelect.ContainsKey(sourceMac))
            {
                string selectMac = modelData.dicDeviceTemplateSelect[sourceMac];
                foreach (List<TemplateDeviceContent> itemListContent in modelData.dicDeviceFileContent.Values)
                {
                    foreach (TemplateDeviceContent item in itemListContent)
                    {
                        if (item.DeviceMac == selectMac && item.saveDiv == ModelDeviceSaveEnum.A设备名称)
                        {
                            ModelDeviceMacNameInfo nameInfo = JsonConvert.DeserializeObject<ModelDeviceMacNameInfo>(item.FileContent);
                            return nameInfo.deviceMacName;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 移除模板设备选择
        /// </summary>
        /// <param name="sourceMac"></param>
        public void RemoveDeviceTemplateSelect(string sourceMac)
        {
            // Removing a MAC that has no selection leaves the map unchanged, but the file is still
            // rewritten.
            modelData.dicDeviceTemplateSelect.Remove(sourceMac);//设置选择           
            string fileCount = JsonConvert.SerializeObject(modelData.dicDeviceTemplateSelect);//再保存选择
            RenvetoFileLogic.Current.SaveTextToFile(DirNameResourse.DeviceTemplateSelectFile, fileCount);
        }

        /// <summary>
        /// 添加模板网关选择
        /// </summary>
        /// <param name="sourceGwid"></param>
        /// <param name="targetGwid"></param>
        public void AddGatewayTemplateSelect(string sourceGwid, string targetGwid)
        {
            // The gateway selection is saved before the room change, so it persists even if no
            // room is recorded for the template gateway.
            modelData.dicGatewayTemplateSelect[sourceGwid] = targetGwid;//设置选择                        
            string fileCount = JsonConvert.SerializeObject(modelData.dicGatewayTemplateSelect);//再保存选择
            RenvetoFileLogic.Current.SaveTextToFile(DirNameResourse.GatewayTemplateSelectFile, fileCount);
            // The gateway is moved to the template gateway's room only when the real-room map has
            // that GwId; the move is not saved into the template file.
            if (modelData.dicDeviceTemplateRealRoom.ContainsKey(targetGwid))                  //处理房间信息
            {
                RenvetoRoomLogic.Current.ChangedGatewayRoom(sourceGwid, modelData.dicDeviceTemplateRealRoom[targetGwid]);  //不保存给模板文件
            }
        }

        /// <summary>
        /// 移除模板网关选择
        /// </summary>
        /// <param name="sourceGwid"></param>
        public void RemoveGatewayTemplateSelect(string sourceGwid)
        {
            modelData.dicGatewayTemplateSelect.Remove(sourceGwid);//设置选择            
            string fileCount = JsonConvert.SerializeObject(modelData.dicGatewayTemplateSelect);//再保存选择
            RenvetoFileLogic.Current.SaveTextToFile(DirNameResourse.GatewayTemplateSelectFile, fileCount);
        }

        /// <summary>
        /// 获取Gateway选择的模板名称
        /// </summary>
        /// <param name="sourceGwid"></param>
        /// <returns></returns>
        public string GetGatewayTemplateSelectName(string sourceGwid)
        {
            // Returns null when there is no selection or when the selected template gateway was
            // not loaded into dicGatewayInfo.
            if (modelData.dicGatewayTemplateSelect.ContainsKey(sourceGwid))
            {
                string selectGwid = modelData.dicGatewayTemplateSelect[sourceGwid];
                if (modelData.dicGatewayInfo.ContainsKey(selectGwid))
                {
                    string gwName = Phone.UserCenter.RenvetoGatewayLogic.Current.GetGatewayName(modelData.dicGatewayInfo[selectGwid]);
                    return gwName;
                }
            }
            return null;
        }

        /// <summary>
        /// 获取Gateway选择的模板网关ID
        /// </summary>
        /// <param name="sourceGwid"></param>
        /// <returns></returns>
        public string GetGatewayTemplateSelectId(string sourceGwid)
        {
            if (modelData.dicGatewayTemplateSelect.ContainsKey(sourceGwid))
            {
                return modelData.dicGatewayTemplateSelect[sourceGwid];
            }
            return null;
        }

        /// <summary>
        /// 获取网关可以选择的模板名称
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetAllGatewayTemplateName()
        {
            // Returns every template gateway by GwId with its display name, without filtering out
            // gateways already chosen.
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (var item in modelData.dicGatewayInfo.Keys)
            {
                var tem = Phone.UserCenter.RenvetoGatewayLogic.Current.GetGatewayName(modelData.dicGatewayInfo[item]);
                result[item] = tem;
            }
            return result;
        }

        /// <summary>
        /// 获取所有可以选择的模板网关
        /// </summary>
        /// <param name="zbGateway"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetGatewayCanSelectTemplateName(ZbGateway zbGateway)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            foreach (ZbGateway item in modelData.dicGatewayInfo.Values)
            {
                // Only template gateways with the same LinuxImageType as the given gateway are
                // offered; existing selections do not exclude any.
                if (zbGateway.LinuxImageType == item.LinuxImageType)
                {
                    var tem = Phone.UserCenter.RenvetoGatewayLogic.Current.GetGatewayName(item);
                    result[item.GwId] = tem;
                }
            }
            return result;
        }

        /// <summary>
        /// 清理所有设备网关选择
        /// </summary>
        public void ClearAllSelectDeviceAndGateway()
        {
            // Memory and the selection files are both cleared, so a later load also starts with no
            // selections.
            modelData.dicDeviceTemplateSelect = new Dictionary<string, string>();
            modelData.dicGatewayTemplateSelect = new Dictionary<string, string>();
            Shared.Phone.UserCenter.RenvetoFileLogic.Current.DeleteFile(Shared.Phone.UserCenter.DirNameResourse.DeviceTemplateSelectFile);
            Shared.Phone.UserCenter.RenvetoFileLogic.Current.DeleteFile(Shared.Phone.UserCenter.DirNameResourse.GatewayTemplateSelectFile);
        }

        /// <summary>
        /// 获取可以选择的设备模板
        /// </summary>
        /// <param name="localDevice"></param>
        /// <returns></returns>
        public List<TemplateCanSelectContent> GetCanSelectDeviceTemplate(CommonDevice localDevice)
        {
            List<TemplateCanSelectContent> result = new List<TemplateCanSelectContent>();
            // A device can pick a template device only after its gateway has been paired with a
            // template gateway; otherwise the list is empty.
            if (!modelData.dicGatewayTemplateSelect.ContainsKey(localDevice.CurrentGateWayId))
            {
                return result;  //未设置选择
            }
            HashSet<string> hadSelect = new HashSet<string>();  //当前所有选择
            // Template MACs already chosen by other local devices are excluded, while this
            // device's own current choice stays available.
            foreach (string itemMac in modelData.dicDeviceTemplateSelect.Keys)
            {
                if (itemMac != localDevice.DeviceAddr)  //排除自身已有的
                {
                    hadSelect.Add(modelData.dicDeviceTemplateSelect[itemMac]);
                }
            }
            HashSet<string> hadAdd = new HashSet<string>();  //已添加的设备
            // The model identifier of the local device, or empty when none of its entries has one.
            string localDeviceIdentifier = GetDeviceModelId(localDevice.DeviceAddr);
            string gatewayMac = modelData.dicGatewayTemplateSelect[localDevice.CurrentGateWayId];  //选择的网关
            foreach (List<TemplateDeviceContent> itemListContent in modelData.dicDeviceFileContent.Values)
            {
                foreach (TemplateDeviceContent item in itemListContent)
                {
                    // Only device-name records are candidates, which supply both the MAC and the
                    // display name.
                    if (item.saveDiv == ModelDeviceSaveEnum.A设备名称)//从这个数据中读取设备名称
                    {
                        // Each break leaves the inner loop, so the remaining records of that key's
                        // list are not examined once one device-name record fails a check.
                        if (hadSelect.Contains(item.DeviceMac)) break; //已选择的设备
                        if (hadAdd.Contains(item.DeviceMac)) break;  //已添加
                        // The template device must be in dicDeviceInfo and, judged by its first
                        // entry, belong to the template gateway chosen for this device's gateway.
                        if (!modelData.dicDeviceInfo.ContainsKey(item.DeviceMac) || modelData.dicDeviceInfo[item.DeviceMac][0].CurrentGateWayId != gatewayMac)    //不属于这个网关的设备
                            break;
                        // Its model identifier, again from its first entry, must equal the local
                        // device's. Example: local id "X" and template id "Y" give no candidate.
                        if (modelData.dicDeviceInfo[item.DeviceMac][0].ModelIdentifier != localDeviceIdentifier) //不是同一个类型
                        {
                            break;
                        }
                        // hadAdd keeps a MAC from being offered twice when several endpoint keys
                        // hold a device-name record for it.
                        hadAdd.Add(item.DeviceMac);
                        ModelDeviceMacNameInfo nameInfo = JsonConvert.DeserializeObject<ModelDeviceMacNameInfo>(item.FileContent);
                        TemplateCanSelectContent content = new TemplateCanSelectContent();
                        content.DeviceMac = item.DeviceMac;
                        content.DeviceName = nameInfo.deviceMacName;
                        Room room = null;
                        // The room name comes from the template's real-room map; a MAC without an
                        // entry passes a null room to GetRoomName.
                        if (modelData.dicDeviceTemplateRealRoom.ContainsKey(item.DeviceMac))
                        {
                            room = RenvetoRoomLogic.Current.GetRoomById(modelData.dicDeviceTemplateRealRoom[item.DeviceMac]);
                        }
                        content.RoomName = RenvetoRoomLogic.Current.GetRoomName(room);
                        result.Add(content);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 删除设备
        /// </summary>
        /// <param name="device"></param>
        public void DeleteDevice(CommonDevice device)
        {
            // Deletes the device's file in the local template directory at device.FilePath and its
            // settings records under its main key.
            string fileContent = DirNameResourse.LocalTemplateDirectory;
            fileContent = Path.Combine(fileContent, device.FilePath);
            Shared.Phone.UserCenter.RenvetoFileLogic.Current.DeleteFile(fileContent);
            modelData.dicDeviceTemplateData.Remove(Shared.Common.LocalDevice.Current.GetDeviceMainKeys(device));
            // The selection file is rewritten only when the device actually had a selection.
            if (modelData.dicDeviceTemplateSelect.ContainsKey(device.DeviceAddr))
            {
                modelData.dicDeviceTemplateSelect.Remove(device.DeviceAddr);
                RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.DeviceTemplateSelectFile, modelData.dicDeviceTemplateSelect);
            }
        }

        /// <summary>
        /// 保存设备到Memmory数据
        /// </summary>
        /// <param name="deviceMac"></param>
        /// <param name="deviceEpoint"></param>
        public void SaveDeviceMemmoryData(string deviceMac, int deviceEpoint)
        {
            // Writes a device's records to "Device_" plus its key, in the "===>kind" format that
            // LoadLocalTemplateMemoryData reads. A key with no entry writes nothing, and an empty
            // list deletes the file.
            string key = LocalDevice.Current.GetDeviceMainKeys(deviceMac, deviceEpoint);
            if (!modelData.dicDeviceTemplateData.ContainsKey(key)) return;
            string fileName = DirNameResourse.LocalTemplateDirectory;
            fileName = System.IO.Path.Combine(fileName, ("Device_" + key));
            var listData = modelData.dicDeviceTemplateData[key];
            if (listData.Count == 0)
            {
                RenvetoFileLogic.Current.DeleteFile(fileName);
                return;
            }
            string strData = string.Empty;
            foreach (var item in listData)
            {
                // Example: a record of kind 4 becomes "===>4\r\n" followed by its single-line JSON
                // and "\r\n".
                strData += "===>" + ((int)item.DataSaveDiv).ToString() + "\r\n";
                string str = JsonConvert.SerializeObject(item);
                strData += str + "\r\n";
            }
            RenvetoFileLogic.Current.SaveTextToFile(fileName, strData);
        }

        /// <summary>
        /// 获取需要更新的设备列表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, Dictionary<string, string>> GetNeedToUpdateDevice() //返回网关，设备，固件文件
        {
            // Maps gateway id to a map of local MAC to firmware file path. A selected pair is
            // listed only when the template device is loaded, the local device has an OTA entry,
            // their versions differ and the template's firmware file exists.
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
            foreach (string item in modelData.dicDeviceTemplateSelect.Keys)
            {
                string templateMac = modelData.dicDeviceTemplateSelect[item];
                if (modelData.dicDeviceInfo.ContainsKey(templateMac))
                {
                    OTADevice otaB = Shared.Common.LocalDevice.Current.GetOTADevice(item, 200);
                    if (otaB != null)
                    {
                        //检查目标的ota是否和模板一致
                        foreach (CommonDevice innerItem in modelData.dicDeviceInfo[templateMac])
                        {
                            // Only the first OTA entry in the template's list is used; every path
                            // through it ends with break.
                            if (innerItem is OTADevice)
                            {
                                OTADevice otaSoure = (OTADevice)innerItem;
                                // An equal ImgVersion means no update for this device.
                                if (otaB.ImgVersion == innerItem.ImgVersion)  //识别码一样，不需要升级 可以直接跳转
                                {
                                    break;
                                }
                                // No update is listed when the firmware file for the template's
                                // version is not present.
                                if (!Shared.Phone.UserCenter.RenvetoFirmwareUpdateLogic.IsEsixtDeviceFirmwareFile(otaSoure)) //没有固件也不需要升级
                                {
                                    break;
                                }
                                if (!result.ContainsKey(otaB.CurrentGateWayId))
                                {
                                    result[otaB.CurrentGateWayId] = new Dictionary<string, string>();
                                }
                                var temDic = result[otaB.CurrentGateWayId];
                                // Devices are grouped under the gateway the local device is
                                // currently on.
                                temDic[item] = Shared.Phone.UserCenter.RenvetoFirmwareUpdateLogic.GetDeviceFirmwareFile(otaSoure);  //全称
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取需要更新的网关列表
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<Shared.Phone.UserCenter.GatewayNeedUpdateInfo>> GetNeedToUpdateGateway()
        {
            // Maps local gateway id to its update list. Slot 0 is for Linux firmware (Div 1), slot
            // 1 for coordinator firmware (Div 2), and drive-code entries (Div 3) are appended. A
            // slot stays null when that part needs nothing, so readers must check each slot.
            Dictionary<string, List<Shared.Phone.UserCenter.GatewayNeedUpdateInfo>> result = new Dictionary<string, List<Shared.Phone.UserCenter.GatewayNeedUpdateInfo>>();
            foreach (string item in modelData.dicGatewayTemplateSelect.Keys)
            {
                string templateGwid = modelData.dicGatewayTemplateSelect[item];
                if (modelData.dicGatewayInfo.ContainsKey(templateGwid))
                {
                    ZbGateway tempG = Phone.UserCenter.RenvetoGatewayLogic.Current.GetLocalGateway(item);
                    if (tempG != null)
                    {
                        ZbGateway sourceG = modelData.dicGatewayInfo[templateGwid];
                        List<Shared.Phone.UserCenter.GatewayNeedUpdateInfo> listUpdateInfo = new List<Shared.Phone.UserCenter.GatewayNeedUpdateInfo>() { null, null };
                        bool hadFile = false;
                        // A differing version needs an update only when the template's firmware
                        // file exists.
                        if (sourceG.LinuxFirmwareVersion != tempG.LinuxFirmwareVersion)  //不一样 看全称
                        {
                            string sourceFileName = Shared.Phone.UserCenter.RenvetoFirmwareUpdateLogic.GetGatewayLinuxFirmwareFile(sourceG);
                            if (File.Exists(sourceFileName))
                            {
                                Shared.Phone.UserCenter.GatewayNeedUpdateInfo updateObj = new Shared.Phone.UserCenter.GatewayNeedUpdateInfo();
                                updateObj.Div = 1;
                                updateObj.FullFileName = sourceFileName;
                                listUpdateInfo[0] = updateObj;
                                hadFile = true;
                            }
                        }
                        if (sourceG.CoordinatorFirmwareVersion != tempG.CoordinatorFirmwareVersion)  //不一样 看全称
                        {
                            string sourceFileName = Shared.Phone.UserCenter.RenvetoFirmwareUpdateLogic.GetGatewayCoordinatorFirmwareFile(sourceG);
                            if (File.Exists(sourceFileName))
                            {
                                Shared.Phone.UserCenter.GatewayNeedUpdateInfo updateObj = new Shared.Phone.UserCenter.GatewayNeedUpdateInfo();
                                updateObj.Div = 2;
                                updateObj.FullFileName = sourceFileName;
                                listUpdateInfo[1] = updateObj;
                                hadFile = true;
                            }
                        }
                        // Drive modules are matched by DriveCode between the local and template
                        // gateway; a differing DriveFwVersion with an existing file adds an entry.
                        if (Phone.UserCenter.RenvetoGatewayLogic.Current.CheckGatewayHadDriveCode(tempG)) //检查驱动模块
                        {
                            foreach (ZbGatewayData.DriveCodeObj itmeSoureD in tempG.DriveCodeList)
                            {
                                foreach (ZbGatewayData.DriveCodeObj itmeD in sourceG.DriveCodeList)
                                {
                                    if (itmeSoureD.DriveCode == itmeD.DriveCode)
                                    {
                                        if (itmeSoureD.DriveFwVersion != itmeD.DriveFwVersion)  //需要更新
                                        {
                                            string sourceFileName = Shared.Phone.UserCenter.RenvetoFirmwareUpdateLogic.GetGatewayDriveCodeFirmwareFile(itmeD);
                                            if (File.Exists(sourceFileName))
                                            {
                                                Shared.Phone.UserCenter.GatewayNeedUpdateInfo updateObj = new Shared.Phone.UserCenter.GatewayNeedUpdateInfo();
                                                updateObj.Div = 3;
                                                updateObj.DriveCode = itmeD.DriveCode;
                                                updateObj.FullFileName = sourceFileName;
                                                listUpdateInfo.Add(updateObj);
                                                hadFile = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // A gateway is listed only when at least one firmware file was found, so
                        // all-null lists are never returned.
                        if (hadFile)
                        {
                            result[item] = listUpdateInfo;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 获取设备从模板
        /// </summary>
        /// <param name="fullFileName"></param>
        public void GetDeviceObjectFromTemplate(string fullFileName, ref List<OTADevice> listDevice, ref List<ZbGateway> listGateway)
        {
            // Reads any template file and appends its OTA device blocks and gateway blocks to the
            // caller's lists, which must be non-null. An unreadable file leaves them unchanged.
            string fileContrnt = Shared.Phone.UserCenter.RenvetoFileLogic.Current.ReadFileTextContent(fullFileName);
            if (fileContrnt == null)
            {
                return;
            }
            string deviceType = string.Empty;
            string strData = string.Empty;
            string[] lineStr = fileContrnt.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string item in lineStr)
            {
                // Unlike ReadTemplateFileMethord, this reader resets the buffer at each start
                // marker. Content of block kinds it ignores, such as scenes or rooms, is dropped
                // there instead of reaching the next block.
                if (item == "#START#")
                {
                    strData = string.Empty;
                    continue;
                }
                else if (item.StartsWith("#DeviceInfo START#"))
                {
                    deviceType = item.Substring(18);
                    strData = string.Empty;
                }
                else
                {
                    try
                    {
                        if (item == "#DeviceInfo END#")  //设备基础信息
                        {
                            // Only OTA-type device blocks are collected; a numeric type is
                            // turned into its DeviceType name before matching.
                            string typeName = RenvetoCheckLogic.Current.CheckIsNumber(deviceType) ? ((DeviceType)Convert.ToInt32(deviceType)).ToString() : deviceType;
                            if (typeName == "OtaDevice" || typeName == "OtaPanelDevice")  //面板也算OTA的方式
                            {
                                // Both OTA type names are read as OTADevice; a null result is
                                // skipped.
                                OTADevice device = JsonConvert.DeserializeObject<OTADevice>(strData);
                                if (device != null)
                                {
                                    listDevice.Add(device);
                                }
                            }
                            strData = string.Empty;
                        }
                        else if (item == "#GatewayInfo END#")  //网关设备
                        {
                            ZbGateway t = JsonConvert.DeserializeObject<ZbGateway>(strData);
                            if (t != null)
                            {
                                listGateway.Add(t);
                            }
                            strData = string.Empty;
                            // Reading goes on after each gateway block, so every gateway is
                            // returned.
                            continue;
                        }
                        else
                        {
                            strData += item;
                        }
                    }
                    catch (Exception ex)  //有异常 防止文件出问题，跳出正常流程
                    {
                        // A damaged block is logged with its buffered text and skipped; reading
                        // continues with the next line.
                        Shared.Phone.UserCenter.RenvetoLogLogic.Current.WriteLog(ex, "模板bin文件出问题\r\n" + strData);
                        strData = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// 拷贝全称文件到本地目录
        /// </summary>
        /// <param name="templateFileName"></param>
        public void CopyTemplateFileToLocalDirectory(string templateFileName)
        {
            // templateFileName is relative to the all-residence template directory, as stored in
            // LocalModelBaseInfo.FileName.
            string fullTemplateName = Path.Combine(DirNameResourse.AllResidenceTemplateDirectory, templateFileName);
            CopyTemplateFileToLocalDirectory2(fullTemplateName);
        }

        /// <summary>
        /// 拷贝文件到本地（上一级是CopyTemplateFileToLocalDirectory）
        /// </summary>
        /// <param name="fullTemplateName"></param>
        public void CopyTemplateFileToLocalDirectory2(string fullTemplateName)
        {
            // A missing source file leaves the current working copy untouched.
            if (!File.Exists(fullTemplateName)) return;
            //获取模板存放目录
            string dirPath = DirNameResourse.LocalTemplateDirectory;
            string fullNew = System.IO.Path.Combine(dirPath, TemplateFileName);
            try
            {
                // Overwrites any existing working copy. A failed copy is only logged, so a caller
                // may go on reading a stale or missing working copy.
                File.Copy(fullTemplateName, fullNew, true);
            }
            catch (Exception ex)
            {
                Shared.Phone.UserCenter.RenvetoLogLogic.Current.WriteLog(ex, "复制模板bin文件失败");
            }
        }

        /// <summary>
        /// 删除所有本地模板
        /// </summary>
        public void DeleteAllLocalFile()
        {
            // Each listed entry is passed to DeleteFile as returned, unlike the bare names that
            // LoadLocalTemplateMemoryData joins to the directory path.
            List<string> fileArray = RenvetoFileLogic.Current.GetFileFromDirectory(DirNameResourse.LocalTemplateDirectory, false);
            foreach (string item in fileArray)
            {
                RenvetoFileLogic.Current.DeleteFile(item);
            }
        }

        /// <summary>
        /// 设备数量
        /// </summary>
        /// <returns></returns>
        public int GetTemplateDeviceCount()
        {
            // dicDeviceInfo is keyed by MAC, so this counts template devices, not endpoints.
            return modelData.dicDeviceInfo.Count;
        }

        /// <summary>
        /// 设备数量和选择数量一致
        /// </summary>
        /// <returns></returns>
        public bool CheckTemplateDeviceCountAndSelectCountIsEqual()
        {
            // Compares only the counts; it does not check that each selection points at a loaded
            // template device.
            return modelData.dicDeviceInfo.Count == modelData.dicDeviceTemplateSelect.Count;
        }

        /// <summary>
        /// 获取设备数据内容
        /// </summary>
        /// <param name="fileContrnt"></param>
        /// <param name="startFlage"></param>
        /// <param name="endFlage"></param>
        /// <returns></returns>
        string GetDataFromFileContent(string fileContrnt, string startFlage, string endFlage)
        {
            // Returns the lines between the last startFlage seen and the first endFlage, joined
            // without separators. Other markers in between are kept as text. When endFlage never
            // appears, an empty string is returned even if a start was found.
            string[] lineStr = fileContrnt.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            string strData = string.Empty;
            bool hadStart = false;
            bool hadFinish = false;
            foreach (string item in lineStr)
            {
                if (item == startFlage)
                {
                    // Restarting on every start marker is what lets GetLocalAllModelList reach the
                    // second block: the text gathered for the first block is thrown away at the
                    // next "#START#".
                    hadStart = true;
                    strData = string.Empty;
                }
                else if (item == endFlage)
                {
                    hadFinish = true;
                    break;
                }
                else
                {
                    if (hadStart)
                    {
                        strData += item;
                    }
                }
            }
            if (!hadFinish)
            {
                return string.Empty;
            }
            return strData;
        }

        /// <summary>
        /// 返回设备ID
        /// </summary>
        /// <param name="deviceMac"></param>
        /// <returns></returns>
        string GetDeviceModelId(string deviceMac)
        {
            // Returns the first non-empty ModelIdentifier among the devices of that MAC, or empty
            // when none has one.
            List<CommonDevice> listDevice = Shared.Common.LocalDevice.Current.GetDevicesByMac(deviceMac, true);
            foreach (CommonDevice item in listDevice)
            {
                if (item.ModelIdentifier != string.Empty)
                {
                    return item.ModelIdentifier;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取设备模板对象
        /// </summary>
        /// <param name="deviceMac"></param>
        /// <param name="deviceEpoint"></param>
        /// <param name="saveEnum"></param>
        /// <param name="newClass"></param>
        /// <returns></returns>
        public TemplateDeviceDataCommon GetDeviceModelDataClass(string deviceMac, int deviceEpoint, ModelDeviceSaveEnum saveEnum, TemplateDeviceDataCommon newClass)
        {
            // Returns the record of the given kind for the device, or registers newClass as that
            // record. When a match exists, newClass is ignored.
            string key = LocalDevice.Current.GetDeviceMainKeys(deviceMac, deviceEpoint);
            if (!modelData.dicDeviceTemplateData.ContainsKey(key))
            {
                modelData.dicDeviceTemplateData[key] = new List<TemplateDeviceDataCommon>();
            }
            foreach (TemplateDeviceDataCommon item in modelData.dicDeviceTemplateData[key])
            {
                if (item.DataSaveDiv == saveEnum)
                {
                    return item;
                }
            }
            // The new record is stamped with its kind, endpoint and MAC, and each of its three
            // lists gets one empty entry. It is only in memory until SaveDeviceMemmoryData writes
            // the device's file.
            newClass.DataSaveDiv = saveEnum;
            newClass.DeviceEpoint = deviceEpoint;
            newClass.DeviceMac = deviceMac;
            newClass.ListReceiveResult.Add(string.Empty);
            newClass.ListReceiveTopic.Add(string.Empty);
            newClass.ListSendTopic.Add(string.Empty);
            modelData.dicDeviceTemplateData[key].Add(newClass);
            return newClass;
        }

        /// <summary>
        /// 显示信息
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="msg"></param>
        /// <param name="action"></param>
        /// <param name="buttonText"></param>
        void ShowMassage(ShowMsgType msgType, string msg, Action action = null, string buttonText = null)
        {
            // Every message goes through the shared message logic with -1 as its final argument.
            RenvetoMessageLogic.Current.ShowMassage(msgType, msg, action, buttonText, -1);
        }

        /// <summary>
        /// 上传的模板明细
        /// </summary>
        private class TemplateDetailsInfo
        {
            /// <summary>
            /// 模板文件内容
            /// </summary>
            public byte[] DetailContent;
            /// <summary>
            /// 模板文件名称
            /// </summary>
            public string DetailName = string.Empty;
        }

        /// <summary>
        /// 下载的模板数据
        /// </summary>
        private class DownloadTemplateData
        {
            /// <summary>
            /// 模板文件内容
            /// </summary>
            public byte[] DetailContent;
            /// <summary>
            /// 模板文件名称
            /// </summary>
            public string DetailName = string.Empty;
        }
    }
}
