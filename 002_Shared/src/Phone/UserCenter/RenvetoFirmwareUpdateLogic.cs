/*
 * Central firmware logic. It pages through the cloud firmware list for a given level, hardware
 * version and image type, and caches the parsed versions in
 * FirmwareUpdateResourse.dicFirmwareInfo, keyed level, then hardware version, then image type.
 * Lookups either pick the newest version above a current one or list all versions newest first.
 * The App and gateway checks use these lookups to set update flags, and the template download uses
 * them to fetch the exact versions a template names. The cache is guarded by locking the
 * dictionary itself, while the update queue in dicUpdateList uses objUpdateLock so only one update
 * is started at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Shared.Common;
using ZigBee.Device;
using static Shared.Common.SendDataToServer;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 固件升级的公共逻辑：从云端读取固件版本列表(缓存在FirmwareUpdateResourse.dicFirmwareInfo)，
    /// App与网关的新版本检测，模板固件的下载，以及升级队列(FirmwareUpdateResourse.dicUpdateList)的调度
    /// </summary>
    public class RenvetoFirmwareUpdateLogic
    {
        #region 变量
        /// <summary>
        /// 云端的固件列表与下载的接口
        /// </summary>
        private const string FirmwareListRequest = "FirmwareMana/DetectionPlatformUploadFirmware";
        /// <summary>
        /// Download endpoint; it is posted with a version's DistributedMark to get the firmware
        /// bytes.
        /// </summary>
        private const string FirmwareDownLoadRequest = "FirmwareMana/DownloadPlatformUploadFirmware";
        /// <summary>
        /// App在云端的名字
        /// </summary>
        private const string AppFirmwareName = "ZigbeeApp";
        /// <summary>
        /// 有新版本的App时，提示用户打开的下载页面
        /// </summary>
        public static string AppDownLoadUrl { get; set; } = "https://portal.example/AppDownloadAndriod.html";
        /// <summary>
        /// 升级队列的锁
        /// </summary>
        private static object objUpdateLock = new object();
        #endregion

        #region 固件版本列表
        /// <summary>
        /// 从云端读取某种固件的所有版本并缓存到内存
        /// </summary>
        /// <param name="levelType">固件的大类</param>
        /// <param name="hardwareVersion">硬件版本</param>
        /// <param name="imgType">镜像类型</param>
        /// <returns>1:从云端读取并缓存了 0:内存中已经存在 -1:读取失败</returns>
        public static int AddFirmwareVersionInfo(FirmwareLevelType levelType, string hardwareVersion, string imgType)
        {
            // A cache hit returns 0 without sending any request.
            lock (FirmwareUpdateResourse.dicFirmwareInfo)
            {
                if (GetImgTypeInfo(levelType, hardwareVersion, imgType) != null)
                {
                    return 0;
                }
            }

            // The lock is not held during the paged requests below; the collected list is stored
            // in one locked step at the end.
            var listInfo = new List<FirmwareVersionInfo>();
            var pra = new GetFirmwareVersionPra();
            pra.FirmwareManaFirstType = GetFirmwareManaFirstType(levelType);
            pra.FirmwareManaSecondType = GetFirmwareManaSecondType(levelType);
            pra.HardwareVersion = hardwareVersion;
            pra.DeviceType = imgType;
            // Requests pages of 50 entries, and the page number is increased until the server
            // reports no next page.
            pra.PageSetting.PageSize = 50;
            while (true)
            {
                // A null response on any page discards the pages read so far and returns -1,
                // leaving the cache unchanged.
                string result = UserCenterLogic.GetResponseDataByRequestHttps(FirmwareListRequest, false, pra, new List<string> { "NotCheck" }, false);
                if (result == null)
                {
                    return -1;
                }
                var versionResult = JsonConvert.DeserializeObject<FirmwareVersionResult>(result);
                if (versionResult == null)
                {
                    return -1;
                }
                if (versionResult.PageData != null)
                {
                    foreach (var allInfo in versionResult.PageData)
                    {
                        // Entries whose version is not an integer are dropped.
                        var info = ConvertFirmwareVersionInfo(allInfo);
                        if (info != null)
                        {
                            listInfo.Add(info);
                        }
                    }
                }
                if (!versionResult.HasNextPage)
                {
                    break;
                }
                pra.PageSetting.Page++;
            }

            // Creates the level and hardware entries when they are missing, then sets the image
            // type entry, replacing any list already stored for it.
            lock (FirmwareUpdateResourse.dicFirmwareInfo)
            {
                if (!FirmwareUpdateResourse.dicFirmwareInfo.ContainsKey(levelType))
                {
                    FirmwareUpdateResourse.dicFirmwareInfo[levelType] = new Dictionary<string, FirmwareHardInfo>();
                }
                var dicHard = FirmwareUpdateResourse.dicFirmwareInfo[levelType];
                if (!dicHard.ContainsKey(hardwareVersion))
                {
                    dicHard[hardwareVersion] = new FirmwareHardInfo();
                }
                var imgTypeInfo = new FirmwareImgTypeInfo();
                imgTypeInfo.listVeison = listInfo;
                dicHard[hardwareVersion].dicImgType[imgType] = imgTypeInfo;
            }
            // Also returns 1 when the server listed no usable versions; the empty list is then
            // cached, and later calls for the same key return 0.
            return 1;
        }

        /// <summary>
        /// 获取比当前版本新的最新固件，没有则返回null
        /// </summary>
        /// <param name="levelType">固件的大类</param>
        /// <param name="hardwareVersion">硬件版本</param>
        /// <param name="imgType">镜像类型</param>
        /// <param name="nowVersion">当前的固件版本</param>
        public static FirmwareVersionInfo GetFirmwareMostVersionInfo(FirmwareLevelType levelType, string hardwareVersion, string imgType, int nowVersion)
        {
            // Only reads the cache, so AddFirmwareVersionInfo must already have run for this key;
            // otherwise the result is null.
            FirmwareVersionInfo mostInfo = null;
            lock (FirmwareUpdateResourse.dicFirmwareInfo)
            {
                var imgTypeInfo = GetImgTypeInfo(levelType, hardwareVersion, imgType);
                if (imgTypeInfo == null)
                {
                    return null;
                }
                foreach (var info in imgTypeInfo.listVeison)
                {
                    // Keeps the highest version strictly above nowVersion. For example, nowVersion
                    // 3 with versions 2, 5, 4 yields 5, and if no version is higher the result is
                    // null.
                    if (info.FirmwareVersion > nowVersion && (mostInfo == null || info.FirmwareVersion > mostInfo.FirmwareVersion))
                    {
                        mostInfo = info;
                    }
                }
            }
            return mostInfo;
        }

        /// <summary>
        /// 获取某种固件的所有版本(内存中没有时先从云端读取)，按版本从新到旧排列
        /// </summary>
        /// <param name="levelType">固件的大类</param>
        /// <param name="hardwareVersion">硬件版本</param>
        /// <param name="imgType">镜像类型</param>
        public static List<FirmwareVersionInfo> GetFirmwareVersionListInfo(FirmwareLevelType levelType, string hardwareVersion, string imgType)
        {
            // The return value is ignored; after a failed fetch the list below is simply empty.
            AddFirmwareVersionInfo(levelType, hardwareVersion, imgType);
            var listInfo = new List<FirmwareVersionInfo>();
            lock (FirmwareUpdateResourse.dicFirmwareInfo)
            {
                var imgTypeInfo = GetImgTypeInfo(levelType, hardwareVersion, imgType);
                if (imgTypeInfo != null)
                {
                    // Copied into a new list, so the sort below does not reorder the cached list.
                    listInfo.AddRange(imgTypeInfo.listVeison);
                }
            }
            // Sorts in descending version order, so 2, 5, 4 becomes 5, 4, 2.
            listInfo.Sort((a, b) => b.FirmwareVersion.CompareTo(a.FirmwareVersion));
            return listInfo;
        }

        /// <summary>
        /// 内存中的镜像类型固件信息，没有则返回null
        /// </summary>
        private static FirmwareImgTypeInfo GetImgTypeInfo(FirmwareLevelType levelType, string hardwareVersion, string imgType)
        {
            // All three callers hold the lock on dicFirmwareInfo when they call this; it takes no
            // lock itself.
            if (!FirmwareUpdateResourse.dicFirmwareInfo.ContainsKey(levelType)
                || !FirmwareUpdateResourse.dicFirmwareInfo[levelType].ContainsKey(hardwareVersion)
                || !FirmwareUpdateResourse.dicFirmwareInfo[levelType][hardwareVersion].dicImgType.ContainsKey(imgType))
            {
                return null;
            }
            return FirmwareUpdateResourse.dicFirmwareInfo[levelType][hardwareVersion].dicImgType[imgType];
        }

        /// <summary>
        /// 云端的固件信息转换为固件版本信息，版本号不是数字的返回null
        /// </summary>
        private static FirmwareVersionInfo ConvertFirmwareVersionInfo(FirmwareAllInfo allInfo)
        {
            int version;
            // The cloud sends the version as text, and only integer text is kept so versions can
            // be compared as numbers.
            if (!int.TryParse(allInfo.FirmwareVersion, out version))
            {
                return null;
            }
            var info = new FirmwareVersionInfo();
            info.Name = allInfo.Name;
            // ShowName is the file name without its extension.
            info.ShowName = Path.GetFileNameWithoutExtension(allInfo.Name);
            info.FirmwareVersion = version;
            info.DistributedMark = allInfo.DistributedMark;
            info.HardwareVersion = allInfo.HardwareVersion;
            info.ImagType = allInfo.DeviceType;
            info.CreatedOnUtc = allInfo.CreatedOnUtc;
            if (!string.IsNullOrEmpty(allInfo.Remarks))
            {
                // Remarks are split on CRLF or LF with empty lines removed, and each remaining
                // line becomes one UpdateContent entry.
                info.UpdateContent.AddRange(allInfo.Remarks.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries));
            }
            return info;
        }

        /// <summary>
        /// 固件的一级分类：1:网关(Linux,协调器,虚拟驱动) 2:设备
        /// </summary>
        private static int GetFirmwareManaFirstType(FirmwareLevelType levelType)
        {
            // Device firmware maps to 2, and every other level (Linux, coordinator, virtual
            // driver) maps to 1.
            return levelType == FirmwareLevelType.A设备 ? 2 : 1;
        }

        /// <summary>
        /// 固件的二级分类：网关的 0:Linux 1:协调器 2:虚拟驱动，设备没有二级分类
        /// </summary>
        private static int? GetFirmwareManaSecondType(FirmwareLevelType levelType)
        {
            if (levelType == FirmwareLevelType.Linux)
            {
                return 0;
            }
            if (levelType == FirmwareLevelType.A协调器)
            {
                return 1;
            }
            if (levelType == FirmwareLevelType.A虚拟驱动)
            {
                return 2;
            }
            // Null for devices and for any level not matched above.
            return null;
        }
        #endregion

        #region App与网关的新版本
        /// <summary>
        /// 读取App的最新版本，有新版本时设置FirmwareUpdateResourse.AppNeedUpdateUrl(主页提示用户更新)
        /// </summary>
        public static void ReadAppLestVersion()
        {
            var pra = new GetAndroidApkInfoOBJ();
            pra.Name = AppFirmwareName;
            // Sends the App's current version as RequestVersion.
            pra.RequestVersion = CommonPage.CodeIDString;
            string result = UserCenterLogic.GetResponseDataByRequestHttps(FirmwareListRequest, false, pra, new List<string> { "NotCheck" }, false);
            if (result == null)
            {
                return;
            }
            var versionResult = JsonConvert.DeserializeObject<FirmwareVersionResult>(result);
            // A missing response or missing page data leaves AppNeedUpdateUrl untouched.
            if (versionResult == null || versionResult.PageData == null)
            {
                return;
            }
            foreach (var allInfo in versionResult.PageData)
            {
                // Compares version strings with string.CompareTo; the first entry that sorts after
                // the current version sets the URL and ends the loop.
                if (allInfo.FirmwareVersion.CompareTo(CommonPage.CodeIDString) > 0)
                {
                    FirmwareUpdateResourse.AppNeedUpdateUrl = AppDownLoadUrl;
                    return;
                }
            }
        }

        /// <summary>
        /// 检测本地的网关有没有新的固件(Linux,协调器)，有新固件的网关ID加入到FirmwareUpdateResourse.ListGatewayNeedUpdate
        /// </summary>
        public static void ReadGatewayLestVersion()
        {
            var listGwId = new List<string>();
            // For each local gateway, the Linux and coordinator version lists are fetched or taken
            // from the cache before looking for a newer version.
            foreach (var gateway in RenvetoGatewayLogic.Current.GetAllLocalGateway())
            {
                AddFirmwareVersionInfo(FirmwareLevelType.Linux, gateway.LinuxHardVersion.ToString(), gateway.LinuxImageType.ToString());
                AddFirmwareVersionInfo(FirmwareLevelType.A协调器, gateway.CoordinatorHardVersion.ToString(), gateway.CoordinatorImageId.ToString());
                var linuxInfo = GetFirmwareMostVersionInfo(FirmwareLevelType.Linux, gateway.LinuxHardVersion.ToString(), gateway.LinuxImageType.ToString(), gateway.LinuxFirmwareVersion);
                var coordinatorInfo = GetFirmwareMostVersionInfo(FirmwareLevelType.A协调器, gateway.CoordinatorHardVersion.ToString(), gateway.CoordinatorImageId.ToString(), gateway.CoordinatorFirmwareVersion);
                // A gateway is listed when either of its parts has a newer version, and the list
                // built here replaces the previous one rather than adding to it.
                if (linuxInfo != null || coordinatorInfo != null)
                {
                    listGwId.Add(gateway.GwId);
                }
            }
            FirmwareUpdateResourse.ListGatewayNeedUpdate = listGwId;
        }

        /// <summary>
        /// 能否显示App公告：每个App版本只显示一次(已显示过的版本记录在公告文件中)
        /// </summary>
        public static bool CheckCanShowNotice()
        {
            // The flag is set before the file is read, so the file is checked at most once per run
            // and every later call returns false.
            if (FirmwareUpdateResourse.ReadedNotice)
            {
                return false;
            }
            FirmwareUpdateResourse.ReadedNotice = true;
            string readedVersion = RenvetoFileLogic.Current.ReadFileTextContent(DirNameResourse.AppNoticeFile);
            // If the file already holds this version, the notice was shown before. Otherwise the
            // version is written and true is returned, so the next run finds it in the file.
            if (readedVersion == CommonPage.CodeIDString)
            {
                return false;
            }
            RenvetoFileLogic.Current.SaveTextToFile(DirNameResourse.AppNoticeFile, CommonPage.CodeIDString);
            return true;
        }
        #endregion

        #region 模板的固件
        /// <summary>
        /// 模板中设备的固件文件(全路径)
        /// </summary>
        public static string GetDeviceFirmwareFile(OTADevice device)
        {
            // The file name joins a prefix, hardware version, image type and firmware version with
            // underscores, for example Device_1_2_3; the template download uses these paths to
            // skip files already present.
            return Path.Combine(DirNameResourse.FirmwareUpdateDirectory, "Device_" + device.HwVersion + "_" + device.ImgTypeId + "_" + device.ImgVersion);
        }

        /// <summary>
        /// 模板中网关Linux的固件文件(全路径)
        /// </summary>
        public static string GetGatewayLinuxFirmwareFile(ZbGateway gateway)
        {
            return Path.Combine(DirNameResourse.FirmwareUpdateDirectory, "Linux_" + gateway.LinuxHardVersion + "_" + gateway.LinuxImageType + "_" + gateway.LinuxFirmwareVersion);
        }

        /// <summary>
        /// 模板中网关协调器的固件文件(全路径)
        /// </summary>
        public static string GetGatewayCoordinatorFirmwareFile(ZbGateway gateway)
        {
            return Path.Combine(DirNameResourse.FirmwareUpdateDirectory, "Coordinator_" + gateway.CoordinatorHardVersion + "_" + gateway.CoordinatorImageId + "_" + gateway.CoordinatorFirmwareVersion);
        }

        /// <summary>
        /// 模板中网关虚拟驱动的固件文件(全路径)
        /// </summary>
        public static string GetGatewayDriveCodeFirmwareFile(ZbGatewayData.DriveCodeObj driveCode)
        {
            return Path.Combine(DirNameResourse.FirmwareUpdateDirectory, "Drive_" + driveCode.DriveHwVersion + "_" + driveCode.DriveImageType + "_" + driveCode.DriveFwVersion);
        }

        /// <summary>
        /// 模板中设备的固件文件是否已经存在
        /// </summary>
        public static bool IsEsixtDeviceFirmwareFile(OTADevice device)
        {
            return File.Exists(GetDeviceFirmwareFile(device));
        }

        /// <summary>
        /// 下载模板中设备与网关的固件(模板中的版本)到本地，已存在或云端没有的跳过
        /// </summary>
        /// <param name="fullFileName">模板文件(全路径)</param>
        /// <param name="msg">进度条的信息</param>
        /// <returns>1:成功 -1:有固件下载失败</returns>
        public static int DownLoadTemplateDeviceFirmware(string fullFileName, string msg)
        {
            var listDevice = new List<OTADevice>();
            var listGateway = new List<ZbGateway>();
            // Fills both lists from the template file through the ref parameters.
            TemplateData.TemplateCommonLogic.Current.GetDeviceObjectFromTemplate(fullFileName, ref listDevice, ref listGateway);

            //固件的大类,硬件版本,镜像类型,版本,保存的文件
            var listFirmware = new List<Tuple<FirmwareLevelType, string, string, int, string>>();
            foreach (var device in listDevice)
            {
                // Each tuple holds level, hardware version, image type, wanted version and target
                // path. Each device adds one tuple, and each gateway adds two plus one per virtual
                // driver.
                listFirmware.Add(Tuple.Create(FirmwareLevelType.A设备, device.HwVersion.ToString(), device.ImgTypeId.ToString(), device.ImgVersion, GetDeviceFirmwareFile(device)));
            }
            foreach (var gateway in listGateway)
            {
                listFirmware.Add(Tuple.Create(FirmwareLevelType.Linux, gateway.LinuxHardVersion.ToString(), gateway.LinuxImageType.ToString(), gateway.LinuxFirmwareVersion, GetGatewayLinuxFirmwareFile(gateway)));
                listFirmware.Add(Tuple.Create(FirmwareLevelType.A协调器, gateway.CoordinatorHardVersion.ToString(), gateway.CoordinatorImageId.ToString(), gateway.CoordinatorFirmwareVersion, GetGatewayCoordinatorFirmwareFile(gateway)));
                // A gateway without a driver list adds only its Linux and coordinator entries.
                if (gateway.DriveCodeList == null)
                {
                    continue;
                }
                foreach (var driveCode in gateway.DriveCodeList)
                {
                    listFirmware.Add(Tuple.Create(FirmwareLevelType.A虚拟驱动, driveCode.DriveHwVersion.ToString(), driveCode.DriveImageType.ToString(), driveCode.DriveFwVersion, GetGatewayDriveCodeFirmwareFile(driveCode)));
                }
            }

            // The folder is created before any file is saved into it.
            RenvetoFileLogic.Current.CreateDirectory(DirNameResourse.FirmwareUpdateDirectory);
            ProgressFormBar.Current.SetMsg(msg);
            for (int i = 0; i < listFirmware.Count; i++)
            {
                var firmware = listFirmware[i];
                // Progress is set before each item is handled, so it counts the items already
                // done; for example, it shows 2 of 5 while the third is processed.
                ProgressFormBar.Current.SetValue(i, listFirmware.Count);
                if (File.Exists(firmware.Item5))
                {
                    continue;
                }
                // Ends the whole download with -1 when a version list cannot be read; files saved
                // earlier stay on disk.
                if (AddFirmwareVersionInfo(firmware.Item1, firmware.Item2, firmware.Item3) == -1)
                {
                    return -1;
                }
                //云端的这个版本的固件
                FirmwareVersionInfo info = null;
                foreach (var versionInfo in GetFirmwareVersionListInfo(firmware.Item1, firmware.Item2, firmware.Item3))
                {
                    if (versionInfo.FirmwareVersion == firmware.Item4)
                    {
                        info = versionInfo;
                        break;
                    }
                }
                // A version the cloud does not list is skipped and not counted as a failure.
                if (info == null)
                {
                    continue;
                }
                var data = new DownLoadAndroidApk();
                data.RequestVersion = CommonPage.RequestVersion;
                data.DistributedMark = info.DistributedMark;
                byte[] byteData = CommonPage.Instance.RequestHttpsZigbeeBytesResultAsync(FirmwareDownLoadRequest, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data)), "POST", 5);
                // The response body is the firmware itself; a null result, or one whose UTF-8 text
                // contains "DownloadFail", ends the download with -1.
                if (byteData == null || Encoding.UTF8.GetString(byteData).Contains("DownloadFail"))
                {
                    return -1;
                }
                RenvetoFileLogic.Current.SaveByteToFile(firmware.Item5, byteData);
            }
            // Sets the bar to full once every entry has been saved or skipped.
            ProgressFormBar.Current.SetValue(listFirmware.Count, listFirmware.Count);
            return 1;
        }
        #endregion

        #region 升级队列
        /// <summary>
        /// 开始升级队列中的下一个：有正在升级的则等它结束(结束时会再次调用此方法)，否则开始第一个等待中的
        /// </summary>
        public static void DoUpdateNextFirmware()
        {
            RenvetoDeviceUpdateCommonLogic nextUpdate = null;
            lock (objUpdateLock)
            {
                // Any entry whose IsFinishUpdate is false counts as running, and the method
                // returns at once.
                foreach (var updateLogic in FirmwareUpdateResourse.dicUpdateList.Values)
                {
                    if (!updateLogic.IsFinishUpdate)
                    {
                        return;
                    }
                }
                // Takes the first entry in Wait state in the dictionary's enumeration order.
                foreach (var updateLogic in FirmwareUpdateResourse.dicUpdateList.Values)
                {
                    if (updateLogic.UpdateStatu == UpdateStatuMode.Wait)
                    {
                        nextUpdate = updateLogic;
                        //在锁中标记为升级中，防止同时开始两个
                        nextUpdate.IsFinishUpdate = false;
                        break;
                    }
                }
            }
            // DoStartUpdate is called outside the lock; when no entry was waiting, nothing is
            // started.
            nextUpdate?.DoStartUpdate();
        }
        #endregion
    }
}
