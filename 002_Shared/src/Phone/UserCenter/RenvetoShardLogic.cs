/*
 * Keeps shared home content in step between the server and local storage, using one download
 * directory as a staging area. For an account whose AuthorityNo is 3, SynchronizeDbSharedContent
 * downloads new or newer shared files into the staging directory and copies them into the home
 * directory. SynchronizeDeleteSharedContent then removes local files the server no longer shares
 * and saves the per-file update times. On the member-management side,
 * GetMemberShardContentListAndSetToLocation rebuilds the staging directory and the room, floor and
 * mark maps of a MemberShardInfoData; it has to run before DoUploadSharedContent or
 * DoDeleteSharedContent, which edit those maps, the staged files and the server records. The
 * singleton's dicShardDeviceFile map links device keys to staged file names, and
 * ClearShardDirectory empties it together with the directory.
 */
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using ZigBee.Device;
using static ZigBee.Device.Scene;

namespace Shared.Phone.UserCenter
{

    /// <summary>
    /// Apart from the static instance, the only state is dicShardDeviceFile, so every caller that
    /// goes through Current reads and writes the same device-key map.
    /// </summary>
    public class RenvetoShardLogic
    {
        /// <summary>
        /// Backing field for Current; stays null until the first read of Current.
        /// </summary>
        private static RenvetoShardLogic m_Current;

        /// <summary>
        /// The getter builds the instance on first use. The setter can replace it; setting null
        /// makes the next read create a fresh instance with an empty device-key map.
        /// </summary>
        public static RenvetoShardLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoShardLogic();
                }

                return m_Current;
            }
            set { m_Current = value; }
        }

        /// <summary>
        /// 设置用户分享数据到本地目录
        /// </summary>
        /// <param name="listDistributedMark">分享数据的主键集合</param>
        private List<string> SetShardFileToLocation(List<string> listDistributedMark)
        {
            // An empty input returns an empty list, not null. Callers treat null as failure, so an
            // empty list means success with nothing downloaded.
            if (listDistributedMark.Count == 0)
            {
                return new List<string>();
            }

            //初始化进度条的值
            int count = listDistributedMark.Count;

            List<string> listFileName = new List<string>();
            //下载路径
            string SavePath = DirNameResourse.DownLoadShardDirectory;

            // Back key and sign-out are disabled while the loop runs, and every exit from this
            // method must turn them back on. That is why the failure return below restores them
            // before it returns.
            CommonPage.BackKeyCanClick = false;
            UserCenterResourse.AccountOption.AppCanSignout = false;
            for (int i = 0; i < listDistributedMark.Count; i++)
            {
                string DistributedMark = listDistributedMark[i];
                //创建URl,获取信息
                GetOneShardByKeysAndIdPackInfo reqEntity = new GetOneShardByKeysAndIdPackInfo(DistributedMark, Config.Instance.Home.Id, Config.Instance.Home.IsOthreShare);
                // Each mark needs its own request. An empty response aborts the whole batch with
                // null, and files already saved for earlier marks stay in the download directory.
                string json = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeDataShare/GetOneShareData", false, reqEntity);
                if (string.IsNullOrEmpty(json))
                {
                    // Flags are restored before the early null return, or the UI would stay
                    // locked.
                    CommonPage.BackKeyCanClick = true;
                    UserCenterResourse.AccountOption.AppCanSignout = true;
                    return null;
                }
                // The response body carries the file's raw bytes in ShareDataBytes, which are
                // written unchanged.
                GetShardInfoResult response = JsonConvert.DeserializeObject<GetShardInfoResult>(json);

                //老版本的数据需要转换
                if (response.ShareName.StartsWith("Device_"))
                {
                    // Splitting with None keeps empty segments, so only names with exactly four
                    // parts are rewritten, dropping the second part. Example: "Device_x_00AB_1"
                    // becomes "Device_00AB_1"; "Device_00AB_1" has three parts and is left as it
                    // is.
                    string[] arrData = response.ShareName.Split(new[] { "_" }, StringSplitOptions.None);
                    if (arrData.Length == 4)
                    {
                        response.ShareName = arrData[0] + "_" + arrData[2] + "_" + arrData[3];
                    }
                }
                // A ShareName that is rooted or climbs out with ".." makes Path.Combine point
                // outside SavePath. IsPathInDirectory refuses such names, so those entries are
                // neither written nor returned, and the progress bar still advances.
                string saveFilePath = Path.Combine(SavePath, response.ShareName);
                if (IsPathInDirectory(SavePath, saveFilePath))
                {
                    // The name goes into the result list before the bytes are written, so the
                    // caller's later copy step relies on SaveByteToFile having created the file.
                    listFileName.Add(response.ShareName);
                    RenvetoFileLogic.Current.SaveByteToFile(saveFilePath, response.ShareDataBytes);
                }
                //更新进度条
                ProgressFormBar.Current.SetValue(i + 1, count);
            }

            // Success path: restore both UI flags and return the saved names in request order.
            CommonPage.BackKeyCanClick = true;
            UserCenterResourse.AccountOption.AppCanSignout = true;
            return listFileName;
        }

        /// <summary>
        /// 获取分享文件的内容
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        /// 
        public byte[] GetShardFileContent(string fileName)
        {
            // A missing file gives null, which every caller treats as "skip this entry".
            string filePath = Path.Combine(DirNameResourse.DownLoadShardDirectory, fileName);
            if (!File.Exists(filePath))
            {
                return null;
            }
            // The same path as above is rebuilt and read; an existing file with no content still
            // returns whatever ReadFileByteContent yields.
            string DownLoadPath = Path.Combine(DirNameResourse.DownLoadShardDirectory, fileName);
            byte[] DeviceByte = RenvetoFileLogic.Current.ReadFileByteContent(DownLoadPath);
            return DeviceByte;
        }

        /// <summary>
        /// 获取分享目录下的所有文件
        /// </summary>
        /// <returns></returns>
        /// 
        public List<string> GetLocalAllShardFile()
        {
            // Callers treat each returned entry as a bare name inside the download directory,
            // testing prefixes such as "Room_" and passing it back to GetShardFileContent.
            return RenvetoFileLogic.Current.GetFileFromDirectory(DirNameResourse.DownLoadShardDirectory, true);
        }

        /// <summary>
        /// 判断分享目录中有无指定文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool IsFileExists(string fileName)
        {
            // Only existence inside the download directory is checked, not content.
            string filePath = Path.Combine(DirNameResourse.DownLoadShardDirectory, fileName);
            if (!File.Exists(filePath))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 开始上传共享内容之前 调用此方法将共享的文件添加到临时目录中
        /// </summary>
        /// <param name="fileName"></param>
        public void AddShardFile(string fileName)
        {
            // Names that Global.IsExistsByHomeId does not report as present in the current home
            // are skipped without notice, so nothing is staged for them.
            if (!Global.IsExistsByHomeId(fileName))
            {
                return;
            }
            // The source comes from the home's own directory and the target is the download
            // directory under the same name.
            string sourceFilePath = Path.Combine(Config.Instance.FullPath, fileName);
            string destFilePath = Path.Combine(DirNameResourse.DownLoadShardDirectory, fileName);
            // Both resolved paths must lie strictly inside their base directories; otherwise the
            // copy is skipped without reporting.
            if (!IsPathInDirectory(Config.Instance.FullPath, sourceFilePath) || !IsPathInDirectory(DirNameResourse.DownLoadShardDirectory, destFilePath))
            {
                return;
            }
            RenvetoFileLogic.Current.CopyFile(sourceFilePath, destFilePath);
        }

        /// <summary>
        /// 判断文件路径是否位于指定目录下
        /// </summary>
        /// <param name="directory"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private static bool IsPathInDirectory(string directory, string filePath)
        {
            // An empty or null directory is resolved against the current working directory ("."),
            // so the check still has a concrete base.
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory);
            // A trailing separator keeps sibling folders from matching. Without it, base
            // "/data/share" would accept "/data/shared/x" because that string starts with
            // "/data/share".
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(filePath);
            // The comparison is ordinal and case-sensitive, and the length test rejects the base
            // directory itself. Example: base "/data/share/" with "/data/share/Room_1.json" gives
            // true; "/data/share/../x" resolves to "/data/x" and gives false.
            return fullPath.StartsWith(baseDir, StringComparison.Ordinal) && fullPath.Length > baseDir.Length;
        }

        /// <summary>
        /// Sets IsSharedRoom on the passed object itself before saving.
        /// SynchronizeDeleteSharedContent reads that flag later to decide which local Room_ files
        /// it may remove.
        /// </summary>
        public void AddShardFile(Room room)
        {
            room.IsSharedRoom = true;
            string destFilePath = Path.Combine(DirNameResourse.DownLoadShardDirectory, room.FileName);
            RenvetoFileLogic.Current.SaveFileContent(destFilePath, room);
        }

        /// <summary>
        /// Marks the passed scene object as shared before staging it. The flag is what lets the
        /// sync pass delete the local scene once it is no longer shared.
        /// </summary>
        public void AddShardFile(Common.SceneUI scene)
        {
            scene.IsSharedScene = true;
            string destFilePath = Path.Combine(DirNameResourse.DownLoadShardDirectory, scene.FileName);
            RenvetoFileLogic.Current.SaveFileContent(destFilePath, scene);
        }

        /// <summary>
        /// The floor dictionary is always written under this fixed name. The same name is put on
        /// the upload list, and the sync pass reads it back into the home's FloorDics.
        /// </summary>
        public void AddShardFile(Dictionary<string, string> dic)
        {
            string destFilePath = Path.Combine(DirNameResourse.DownLoadShardDirectory, "5f05f7a6f26c51d1b096dc777f6c02f2");
            RenvetoFileLogic.Current.SaveFileContent(destFilePath, dic);
        }

        /// <summary>
        /// 上传完成后删除共享临时文件
        /// </summary>
        /// <param name="fileName"></param>
        public void DeleteShardFile(string fileName)
        {
            // The name is resolved against the download directory only; files in the home
            // directory are untouched.
            fileName = Path.Combine(DirNameResourse.DownLoadShardDirectory, fileName);
            RenvetoFileLogic.Current.DeleteFile(fileName);
        }

        /// <summary>
        /// 清空分享文件
        /// </summary>
        public void ClearShardDirectory()
        {
            // The device-key map is emptied with the directory, so GetShardDeviceFileName returns
            // empty strings until GetMemberShardContentListFromLocal or an upload fills it again.
            dicShardDeviceFile.Clear();
            // Callers rely on this CreateDirectory call to leave them an empty download directory
            // to fill.
            RenvetoFileLogic.Current.CreateDirectory(DirNameResourse.DownLoadShardDirectory, true);
        }

        /// <summary>
        /// 分享权限(附属账户) 从网络获取内容是否更新,如果有更新下载更新的，删除不共享的文件
        /// </summary>
        /// <returns></returns>
        public bool SynchronizeDbSharedContent()
        {
            // Only accounts with AuthorityNo 3 take part. Every other account reports success
            // without touching the network or the files.
            if (UserCenterResourse.UserInfo.AuthorityNo != 3)
            {
                return true;
            }
            //获取店铺所有共享的信息
            GetShardInfoByUserIdAndHomeId reqEntity = new GetShardInfoByUserIdAndHomeId(Config.Instance.Guid, Config.Instance.Home.Id, Config.Instance.Home.IsOthreShare);
            // An empty response is a failure returned before any local change, so neither the
            // files nor the saved update times move.
            string json = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeDataShare/GetShareDataBySubAccount", false, reqEntity);
            if (string.IsNullOrEmpty(json))
            {
                return false;
            }

            //更新共享内容
            List<GetShardInfoResult> listShardInfo = JsonConvert.DeserializeObject<List<GetShardInfoResult>>(json);
            // Collects the server marks of items that need downloading; its emptiness decides
            // whether any download happens at all.
            List<string> listSharedMark = new List<string>();//获取最新或者未下载的共享内容

            // Holds every name the server shares right now. The delete pass keeps any local file
            // whose name is in this set.
            HashSet<string> listShardFile = new HashSet<string>();

            //获取本地的所有共享时间节点
            Dictionary<string, string> dicUpdateTime = GetAllShardFileAgoUpdateTime();

            //逐个检测分享集合
            foreach (GetShardInfoResult shardInfo in listShardInfo)
            {
                // Server and stored times are compared as strings with CompareTo, so their text
                // form must sort in the same order as time for updates to be detected.
                string shardFileTime = shardInfo.TimeSpan;
                string shardContent = shardInfo.ShareName;
                listShardFile.Add(shardContent);

                // An item is downloaded when it is missing locally, has no stored time, or has a
                // server time that sorts after the stored one. Example: stored "0005" and server
                // "0007" compare greater than zero, so it is downloaded; equal strings are not.
                if (!Global.IsExistsByHomeId(shardContent) || !dicUpdateTime.ContainsKey(shardContent) || shardFileTime.CompareTo(dicUpdateTime[shardContent]) > 0)
                {
                    listSharedMark.Add(shardInfo.DistributedMark);
                    // The new time is recorded before the download succeeds, but it is only saved
                    // at the end of SynchronizeDeleteSharedContent. A failed download returns
                    // before that save, so the old times stay on disk.
                    dicUpdateTime[shardContent] = shardFileTime;
                }
            }

            // The progress form is started only when there is something to download; the delete
            // pass starts it again on its own.
            if (listSharedMark.Count > 0)
            {
                ProgressFormBar.Current.Start();
                ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uShardDataIsSynchronizing));

                //清空目录
                ClearShardDirectory();
                // The staging directory was just emptied, so everything in it afterwards comes
                // from this download.
                List<string> listFileName = SetShardFileToLocation(listSharedMark);
                // A null result means a request failed. The progress form is closed here because
                // the delete pass, which would close it, is skipped.
                if (listFileName == null)
                {
                    ProgressFormBar.Current.Close();
                    return false;
                }

                //将共享文件复制到相应文件夹下
                foreach (string fileName in listFileName)
                {
                    // Each staged file is copied under the same name into the home directory.
                    // Names refused by the path check never reach this list.
                    string sourceFilePath = Path.Combine(DirNameResourse.DownLoadShardDirectory, fileName);
                    string destFilePath = Path.Combine(Config.Instance.FullPath, fileName);
                    RenvetoFileLogic.Current.CopyFile(sourceFilePath, destFilePath);
                }

                // The staging directory and the device-key map are emptied again once the copies
                // are made.
                ClearShardDirectory();
            }

            // Passing the server name set and the updated times avoids a second server request.
            // This call's result becomes the overall result, and it is the call that saves the
            // times.
            return SynchronizeDeleteSharedContent(listShardFile, dicUpdateTime);
        }

        /// <summary>
        /// 从服务器获取数据，匹对文件，删除没有共享的数据
        /// </summary>
        /// <param name="listShardFile"></param>
        /// <param name="dicUpdateTime"></param>
        /// <returns></returns>
        public bool SynchronizeDeleteSharedContent(HashSet<string> listShardFile = null, Dictionary<string, string> dicUpdateTime = null)
        {
            // Same gate as the download pass: accounts other than AuthorityNo 3 return success
            // with no changes.
            if (UserCenterResourse.UserInfo.AuthorityNo != 3)
            {
                return true;
            }

            // From here on every return path must close the progress form.
            ProgressFormBar.Current.Start();
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uShardDataIsSynchronizing));

            // When called on its own, the stored times are loaded from disk so the entries removed
            // below can be saved back.
            if (dicUpdateTime == null)
            {
                //获取本地的所有共享时间节点
                dicUpdateTime = GetAllShardFileAgoUpdateTime();
            }

            // When called on its own, the shared name set is fetched from the server. An empty
            // response closes the progress form and fails before any local file is touched.
            if (listShardFile == null)
            {
                listShardFile = new HashSet<string>();
                //获取店铺所有共享的信息
                GetShardInfoByUserIdAndHomeId reqEntity = new GetShardInfoByUserIdAndHomeId(Config.Instance.Guid, Config.Instance.Home.Id, Config.Instance.Home.IsOthreShare);
                string json = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeDataShare/GetShareDataBySubAccount", false, reqEntity);
                if (string.IsNullOrEmpty(json))
                {
                    ProgressFormBar.Current.Close();
                    return false;
                }

                //更新共享内容
                List<GetShardInfoResult> listShardInfo = JsonConvert.DeserializeObject<List<GetShardInfoResult>>(json);
                //逐个检测分享集合
                foreach (GetShardInfoResult shardInfo in listShardInfo)
                {
                    // Only the names matter here; the marks and times of the server list are not
                    // used in this path.
                    listShardFile.Add(shardInfo.ShareName);
                }
            }

            //删除本地不共享的数据
            Config.Instance.Home.FloorDics.Clear();
            // Lists the home's root files by name. Every name is tested against the shared set
            // below.
            List<string> listFileNameInRoot = RenvetoFileLogic.Current.GetRootPathListFile();
            foreach (string fileNameOnlyGuid in listFileNameInRoot)
            {
                // The fixed floor file is loaded into FloorDics and then deleted from home
                // storage. Because FloorDics was cleared first, a home without this file ends up
                // saving an empty floor dictionary.
                if (fileNameOnlyGuid == "5f05f7a6f26c51d1b096dc777f6c02f2")
                {
                    byte[] bContent = Global.ReadFileByHomeId(fileNameOnlyGuid);
                    Dictionary<string, string> dic = JsonConvert.DeserializeObject<Dictionary<string, string>>(Encoding.UTF8.GetString(bContent));
                    Config.Instance.Home.FloorDics = dic;
                    //分享的文件在此处会保存住，新建楼层的分享文件需要及时生成配置
                    Global.DeleteFilebyHomeId(fileNameOnlyGuid);
                }

                // Only names the server no longer shares are considered. Device_ files are always
                // removed, Room_ and Scene_ files only when their shared flag is set, and names
                // with other prefixes are kept.
                if (!listShardFile.Contains(fileNameOnlyGuid))
                {
                    if (fileNameOnlyGuid.StartsWith("Device_"))
                    {
                        Global.DeleteFilebyHomeId(fileNameOnlyGuid);
                        dicUpdateTime.Remove(fileNameOnlyGuid);
                    }
                    else if (fileNameOnlyGuid.StartsWith("Room_"))
                    {
                        // The room file is parsed only to read IsSharedRoom; rooms created
                        // locally, without the flag, survive the pass.
                        byte[] bContent = Global.ReadFileByHomeId(fileNameOnlyGuid);
                        Room room = JsonConvert.DeserializeObject<Room>(Encoding.UTF8.GetString(bContent));
                        if (room.IsSharedRoom)
                        {
                            Global.DeleteFilebyHomeId(fileNameOnlyGuid);
                            dicUpdateTime.Remove(fileNameOnlyGuid);
                        }
                    }
                    else if (fileNameOnlyGuid.StartsWith("Scene_"))
                    {
                        // Scenes get the same test: only files whose IsSharedScene is true are
                        // removed along with their stored time.
                        byte[] bContent = Global.ReadFileByHomeId(fileNameOnlyGuid);
                        Common.SceneUI scene = JsonConvert.DeserializeObject<Common.SceneUI>(Encoding.UTF8.GetString(bContent));
                        if (scene.IsSharedScene)
                        {
                            Global.DeleteFilebyHomeId(fileNameOnlyGuid);
                            dicUpdateTime.Remove(fileNameOnlyGuid);
                        }
                    }
                }
            }
            // Saves the home with the rebuilt FloorDics; the false argument is passed to Home.Save
            // without change.
            Config.Instance.Home.Save(false);
            // The saved times drop only the entries deleted above. Other entries, including ones
            // for names the server no longer lists, are kept.
            SaveAllShardFileAgoUpdateTime(dicUpdateTime);
            ProgressFormBar.Current.Close();

            return true;
        }

        /// <summary>
        /// 获取分享文件更新时间集合
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetAllShardFileAgoUpdateTime()
        {
            Dictionary<string, string> dicTime = new Dictionary<string, string>();
            // With no saved file, an empty dictionary is returned, so every shared item looks new
            // and gets downloaded.
            byte[] bContent = RenvetoFileLogic.Current.ReadFileByteContent(DirNameResourse.ShardFileUpdateTimeFile);
            if (bContent == null)
            {
                return dicTime;
            }
            // The whole saved JSON object replaces the empty dictionary, with name as key and time
            // string as value.
            dicTime = JsonConvert.DeserializeObject<Dictionary<string, string>>(Encoding.UTF8.GetString(bContent));
            return dicTime;
        }

        /// <summary>
        /// 保存共享文件更新时间集合
        /// </summary>
        /// <param name="dicTime"></param>
        private void SaveAllShardFileAgoUpdateTime(Dictionary<string, string> dicTime)
        {
            // Writes the whole dictionary, replacing the earlier saved state instead of merging
            // into it.
            RenvetoFileLogic.Current.SaveFileContent(DirNameResourse.ShardFileUpdateTimeFile, dicTime);
        }

        /// <summary>
        /// Fills memberShardInfo's maps for one member, either from the staging directory alone or,
        /// when Refresh is set, after rebuilding that directory from the server.
        /// </summary>
        public bool GetMemberShardContentListAndSetToLocation(MemberShardInfoData memberShardInfo)
        {
            #region 界面硬刷新时从网络获取数据还原临时文件信息

            // Without Refresh nothing is fetched; the maps are rebuilt from whatever is already
            // staged.
            if (!memberShardInfo.Refresh)
            {
                GetMemberShardContentListFromLocal(memberShardInfo);
                return true;
            }
            // Refresh is cleared before the request, so after a failure the next call reads the
            // local directory unless the caller sets Refresh again.
            memberShardInfo.Refresh = false;

            ProgressFormBar.Current.Start();
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uShardContentGetting));
            // The member's mark selects whose shared list is returned, in contrast to the sync
            // passes, which send the current user's Guid.
            GetShardInfoBySubAccount serverEntity = new GetShardInfoBySubAccount(memberShardInfo.SubAccountDistributedMark, Config.Instance.HomeId, Config.Instance.Home.IsOthreShare);
            string json = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeDataShare/GetShareDataBySubAccount", false, serverEntity);
            // On failure the staging directory has not been cleared yet, so the previous staged
            // content stays usable.
            if (string.IsNullOrEmpty(json))
            {
                ProgressFormBar.Current.Close();
                return false;
            }

            //清空目录
            List<ReceiveShardInfoResult> listShardInfo = JsonConvert.DeserializeObject<List<ReceiveShardInfoResult>>(json);
            // Emptied only after the list has been parsed, right before the directory is rebuilt
            // from the list.
            ClearShardDirectory();
            List<string> listDistributedMark = new List<string>();
            foreach (ReceiveShardInfoResult shardInfo in listShardInfo)
            {
                string fileName = shardInfo.ShareName;
                if (fileName.StartsWith("Device_"))
                {
                    // Here the split drops empty segments before counting, then the same
                    // four-to-three rewrite is applied, so keys in dicAllShardKeys use the
                    // converted name.
                    string[] arrData = fileName.Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrData.Length == 4)
                    {
                        fileName = arrData[0] + "_" + arrData[2] + "_" + arrData[3];
                    }
                }
                // Remembers each name's server mark. DoUploadShardContent edits names that have a
                // mark and adds names that do not.
                memberShardInfo.dicAllShardKeys[fileName] = shardInfo.DistributedMark;

                // Room and scene files are always fetched from the server. Any other name is
                // copied from the home's own storage when it exists there, and downloaded only
                // otherwise.
                if (fileName.StartsWith("Room_") || fileName.StartsWith("Scene_"))
                {
                    listDistributedMark.Add(shardInfo.DistributedMark);
                }
                else if (Global.IsExistsByHomeId(fileName))
                {
                    // Goes through the path-checked copy, so a name that resolves outside either
                    // directory is neither copied nor downloaded.
                    AddShardFile(fileName);
                }
                else
                {
                    listDistributedMark.Add(shardInfo.DistributedMark);
                }
            }

            // An empty mark list yields an empty list, so a member whose files were all found
            // locally still succeeds.
            List<string> listFileName = SetShardFileToLocation(listDistributedMark);
            if (listFileName == null)
            {
                ProgressFormBar.Current.Close();
                return false;
            }

            #endregion 界面硬刷新时从网络获取数据还原临时文件信息

            // Rebuilds the rooms, floors and device-key map from the now complete staging
            // directory.
            GetMemberShardContentListFromLocal(memberShardInfo);
            ProgressFormBar.Current.Close();

            return true;
        }

        /// <summary>
        /// Maps a device's main key to its file name in the staging directory.
        /// GetMemberShardContentListFromLocal and GetUploadListFile fill it; GetShardDeviceFileName
        /// and GetSceneBindListKeys read it; ClearShardDirectory empties it.
        /// </summary>
        private Dictionary<string, string> dicShardDeviceFile = new Dictionary<string, string>();//Key-DeviceKeys;Vaule-DeviceFileName

        /// <summary>
        /// 从本地分享目录获取成员的分享内容
        /// </summary>
        /// <param name="memberShardInfo"></param>
        private void GetMemberShardContentListFromLocal(MemberShardInfoData memberShardInfo)
        {
            //映射对象
            memberShardInfo.dicShardRoom = new Dictionary<string, Room>();
            // Rebuilt from scratch on each call, so stale keys from an earlier member do not carry
            // over.
            dicShardDeviceFile.Clear();

            //有效设备集合
            Dictionary<string, string> dicDevice = new Dictionary<string, string>();
            // Scene id mapped to its file name. Entries still here after the room pass are scenes
            // no room claimed.
            Dictionary<int, string> dicScene = new Dictionary<int, string>();
            //获取保存的数据(包含设备、场景、以及房间)
            List<string> listFileName = GetLocalAllShardFile();
            foreach (string fileName in listFileName)
            {
                // Each file is handled in its own try, so a bad number in a name, a short name or
                // unreadable JSON is logged and only that file is skipped.
                try
                {
                    if (fileName.StartsWith("Room_"))
                    {
                        byte[] bContent = GetShardFileContent(fileName);
                        if (bContent == null)
                        {
                            continue;
                        }
                        string json = Encoding.UTF8.GetString(bContent);
                        Room room = JsonConvert.DeserializeObject<Room>(json);
                        memberShardInfo.dicShardRoom[fileName] = room;
                    }
                    else if (fileName == "5f05f7a6f26c51d1b096dc777f6c02f2")
                    {
                        // The staged floor dictionary replaces memberShardInfo.dicShardFloor as a
                        // whole.
                        byte[] bContent = GetShardFileContent(fileName);
                        if (bContent == null)
                        {
                            continue;
                        }
                        string json = Encoding.UTF8.GetString(bContent);
                        memberShardInfo.dicShardFloor = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
                    }
                    else if (fileName.StartsWith("Device_"))
                    {
                        // With the old four-part name, the key comes from parts 2 and 3 and the
                        // map stores the three-part name. Example: "Device_x_00AB_1" gives key
                        // GetDeviceMainKeys("00AB", 1) and name "Device_00AB_1".
                        string[] arrData = fileName.Split(new[] { "_" }, StringSplitOptions.RemoveEmptyEntries);
                        if (arrData.Length == 4)//老文件需要转换
                        {
                            string sDeviceKeys = LocalDevice.Current.GetDeviceMainKeys(arrData[2], Convert.ToInt32(arrData[3]));
                            dicShardDeviceFile[sDeviceKeys] = arrData[0] + "_" + arrData[2] + "_" + arrData[3];
                            dicDevice[sDeviceKeys] = dicShardDeviceFile[sDeviceKeys];
                        }
                        else
                        {
                            // Current names use parts 1 and 2. A part that is not a number, or a
                            // name with too few parts, throws and is caught below.
                            string sDeviceKeys = LocalDevice.Current.GetDeviceMainKeys(arrData[1], Convert.ToInt32(arrData[2]));
                            dicShardDeviceFile[sDeviceKeys] = fileName;
                            dicDevice[sDeviceKeys] = fileName;
                        }
                    }
                    else if (fileName.StartsWith("Scene_"))
                    {
                        // The scene id is the name with "Scene_" and ".json" removed. Example:
                        // "Scene_12.json" gives 12.
                        dicScene[Convert.ToInt32(fileName.Replace("Scene_", string.Empty).Replace(".json", string.Empty))] = fileName;
                    }
                }
                catch (Exception ex)
                {
                    // The log call gets the exception with an empty message.
                    RenvetoLogLogic.Current.WriteLog(ex, "");
                }
            }
            //根据各个房间去除不存在的设备和场景
            foreach (Room room in memberShardInfo.dicShardRoom.Values)
            {
                // Device keys with no staged file are removed from the room. The others are taken
                // out of dicDevice, so it ends up holding only unassigned devices. The index steps
                // back after RemoveAt because the next element shifts into position i.
                for (int i = 0; i < room.ListDevice.Count; i++)
                {
                    string sDeviceKeys = room.ListDevice[i];
                    if (!dicDevice.ContainsKey(sDeviceKeys))
                    {
                        room.ListDevice.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        //将剩下归属Other中
                        dicDevice.Remove(sDeviceKeys);
                    }
                }
                // Scene ids without a staged file are dropped from the room. For the rest, the
                // scene file is read to find what it targets.
                for (int i = 0; i < room.ListSceneId.Count; i++)
                {
                    int sSceneID = room.ListSceneId[i];
                    if (!dicScene.ContainsKey(sSceneID))//移除不存在的场景
                    {
                        room.ListSceneId.RemoveAt(i);
                        i--;
                        continue;
                    }
                    else
                    {
                        byte[] bContent = GetShardFileContent(dicScene[sSceneID]);
                        // The id leaves dicScene before the null check, so a scene whose file
                        // cannot be read is dropped from this room and does not reappear in the
                        // Other room.
                        dicScene.Remove(sSceneID);//移除存在的场景
                        if (bContent == null)
                        {
                            room.ListSceneId.RemoveAt(i);
                            i--;
                            continue;
                        }
                        string json = Encoding.UTF8.GetString(bContent);
                        Common.SceneUI scene = JsonConvert.DeserializeObject<Common.SceneUI>(json);
                        // Type 0 targets carry a device address and endpoint, and type 1 targets
                        // carry another scene id. Both are taken out of the unassigned sets, so
                        // items reached only through a scene are not listed under Other.
                        foreach (DeviceListData sBindScene in scene.AdjustTargetList)
                        {
                            if (sBindScene.Type == 0)
                            {
                                string keys = LocalDevice.Current.GetDeviceMainKeys(sBindScene.DeviceAddr, sBindScene.Epoint);

                                if (dicShardDeviceFile.ContainsKey(keys))
                                {
                                    dicDevice.Remove(keys);
                                }
                            }
                            if (sBindScene.Type == 1)
                            {
                                dicScene.Remove(sBindScene.ElseScenesId);//移除被其他场景绑定的场景
                            }
                        }
                    }
                }
            }
            //将被删除的设备和场景以及文件保存在Other房间下
            if (dicDevice.Count != 0 || dicScene.Count != 0)
            {
                // Builds the Other room only when something is left unassigned. Its Id and FloorId
                // are both "Other", which DoUploadRoomObject recognizes and never sends.
                Room room = new Room();
                room.Id = "Other";
                room.FloorId = "Other";
                // Registered under the FileName the Room yields once Id is set. Name is assigned
                // afterwards on the same object, so the map entry sees it.
                memberShardInfo.dicShardRoom[room.FileName] = room;
                room.Name = Language.StringByID(R.MyInternationalizationString.uUnallocated);
                foreach (string devic in dicDevice.Keys)
                {
                    room.ListDevice.Add(devic);
                }
                foreach (int sce in dicScene.Keys)
                {
                    room.ListSceneId.Add(sce);
                }
            }
        }

        /// <summary>
        ///  获取分享的设备文件名称(包含没有分享的文件名)
        /// </summary>
        /// <param name="deviceKeys"></param>
        /// <returns></returns>
        public string GetShardDeviceFileName(string deviceKeys)
        {
            // Returns an empty string, not null, for an unknown key; after ClearShardDirectory
            // every key is unknown.
            if (dicShardDeviceFile.ContainsKey(deviceKeys))
            {
                return dicShardDeviceFile[deviceKeys];
            }
            return string.Empty;
        }

        #region 上传与删除指定的设备、场景
        public bool DoUploadSharedContent(MemberShardInfoData memberShardInfo, Room nowRoom, List<CommonDevice> listDevice, List<Common.SceneUI> listScene, int BarMaxValue = -1, HashSet<string> listCheckFile = null)
        {
            // With nothing to upload it returns true at once, without touching the room, TempRoom
            // or the progress bar.
            if (listDevice.Count == 0 && listScene.Count == 0)
            {
                return true;
            }

            //检测子场景
            HashSet<string> listCheck = new HashSet<string>();
            // Children are collected one level deep from each scene's targets. listCheck is shared
            // across all scenes, so a target reached twice is collected once.
            List<CommonDevice> listChirdDevice = new List<CommonDevice>();
            List<Common.SceneUI> listChirdScene = new List<Common.SceneUI>();
            foreach (Common.SceneUI scene in listScene)
            {
                GetSceneDeviceList(scene, listCheck, listChirdScene, listChirdDevice);
            }

            // Saves the room's current background so it can be put back if the upload fails.
            int BackgroundImageType = 0;
            string BackgroundImage = string.Empty;
            if (memberShardInfo.dicShardRoom.ContainsKey(nowRoom.FileName))
            {
                BackgroundImageType = memberShardInfo.dicShardRoom[nowRoom.FileName].BackgroundImageType;
                BackgroundImage = memberShardInfo.dicShardRoom[nowRoom.FileName].BackgroundImage;
            }

            //备份房间数据,上传失败还原
            Dictionary<string, List<string>> dicBackDevice = new Dictionary<string, List<string>>();
            Dictionary<string, List<int>> dicBackScene = new Dictionary<string, List<int>>();
            // Snapshots every known room's device and scene lists; GetUploadListFile edits them in
            // place.
            BackupRoomDevicelistTemporary(memberShardInfo, dicBackDevice, dicBackScene);
            List<string> listDelPic = new List<string>();
            // This step stages the files, extends the room lists, updates dicShardDeviceFile and,
            // for a room not yet shared, sets TempRoom. It also fills listDelPic with old
            // background images to remove.
            List<string> listFile = GetUploadListFile(memberShardInfo, nowRoom, listDevice, listScene, listChirdDevice, listChirdScene, listDelPic);

            //遮掩返回键
            CommonPage.BackKeyCanClick = false;
            // Back key and sign-out stay disabled until both the upload and the image deletion
            // finish.
            UserCenterResourse.AccountOption.AppCanSignout = false;

            // -1 means this call owns the progress bar and sizes it to its own file list. Any
            // other value means the caller shows the bar and sizes it for a larger batch.
            if (BarMaxValue == -1)
            {
                ProgressBar.Show(string.Empty);
                ProgressBar.SetMaxValue(listFile.Count);
            }
            else
            {
                ProgressBar.SetMaxValue(BarMaxValue);
            }

            // listCheckFile, when given, is shared by the caller across calls so that a file
            // already uploaded in the batch is skipped.
            bool sendStatus = DoUploadShardContent(memberShardInfo, listFile, listCheckFile);
            if (sendStatus)
            {
                // Old background images are removed from the server only after every upload
                // succeeded.
                sendStatus = DoDeleteSharedContent(memberShardInfo, listDelPic);
            }

            if (BarMaxValue == -1)
            {
                ProgressBar.Close(false);
            }

            //还原返回键的操作
            CommonPage.BackKeyCanClick = true;
            UserCenterResourse.AccountOption.AppCanSignout = true;
            if (!sendStatus)
            {
                // TempRoom is null only when the room already existed in dicShardRoom, and that
                // object may have had its background overwritten, so the saved values are put
                // back.
                if (memberShardInfo.TempRoom == null)//可能房间已经存在，也保存着相应的数据，注意为null的概念是服务器不存在此房间数据，要删除
                {
                    memberShardInfo.dicShardRoom[nowRoom.FileName].BackgroundImageType = BackgroundImageType;
                    memberShardInfo.dicShardRoom[nowRoom.FileName].BackgroundImage = BackgroundImage;
                }
                //上传失败，还原指定房间的设备和场景数据
                RecoverRoomDevicelistTemporary(memberShardInfo, dicBackDevice, dicBackScene, listFile);
            }
            else//将临时保存的房间数据加入到集合
            {
                // A newly shared room enters dicShardRoom only on success, so a failed upload
                // leaves no entry for it.
                if (memberShardInfo.TempRoom != null)
                {
                    memberShardInfo.dicShardRoom[nowRoom.FileName] = memberShardInfo.TempRoom;
                }
            }
            // TempRoom is cleared on both paths so the next call starts clean.
            memberShardInfo.TempRoom = null;
            return sendStatus;
        }

        /// <summary>
        /// 获取需要上传的文件列表
        /// </summary>
        /// <param name="memberShardInfo"></param>
        /// <param name="nowRoom"></param>
        /// <param name="listDevice"></param>
        /// <param name="listScene"></param>
        /// <param name="listChirdDevice"></param>
        /// <param name="listChirdScene"></param>
        /// <returns></returns>
        private List<string> GetUploadListFile(MemberShardInfoData memberShardInfo, Room nowRoom, List<CommonDevice> listDevice, List<Common.SceneUI> listScene, List<CommonDevice> listChirdDevice, List<Common.SceneUI> listChirdScene, List<string> listDelPic)
        {
            // Collects, in upload order, every name to send. Each entry is also staged in the
            // download directory, where DoUploadShardContent reads it.
            List<string> listFile = new List<string>();

            //生成此房间的对象
            Room UploadRoom = null;
            // A room not yet shared is cloned and the clone is edited and uploaded, so nowRoom
            // itself is not changed. The clone waits in TempRoom until the upload succeeds.
            if (!memberShardInfo.dicShardRoom.ContainsKey(nowRoom.FileName))
            {
                UploadRoom = RenvetoRoomLogic.Current.CloneRoomClass(nowRoom);
                memberShardInfo.TempRoom = UploadRoom;
                //非默认背景图片上传
                if ((UploadRoom.BackgroundImageType != 0) && Global.IsExistsByHomeId(UploadRoom.BackgroundImage))
                {
                    // A non-zero background type whose image exists in the home is uploaded and
                    // staged; type 0 adds nothing.
                    listFile.Add(UploadRoom.BackgroundImage);
                    AddShardFile(UploadRoom.BackgroundImage);
                }
            }
            else
            {
                // An already shared room is edited in place; those list and background changes are
                // what the caller's backup restores on failure.
                UploadRoom = memberShardInfo.dicShardRoom[nowRoom.FileName];
                //房间背景发生变化,默认转为非默认，非默认转为默认【图片文件照片必须有】
                if (UploadRoom.BackgroundImage != nowRoom.BackgroundImage)
                {
                    // The old image is queued for server deletion when it was not the default, and
                    // the new one is uploaded when it is not the default and exists. Example: old
                    // type 1 "a.png" changed to type 0 puts "a.png" in listDelPic and uploads
                    // nothing.
                    if (UploadRoom.BackgroundImageType != 0)
                    {
                        listDelPic.Add(UploadRoom.BackgroundImage);
                    }
                    if ((nowRoom.BackgroundImageType != 0) && Global.IsExistsByHomeId(nowRoom.BackgroundImage))
                    {
                        listFile.Add(nowRoom.BackgroundImage);
                        AddShardFile(nowRoom.BackgroundImage);
                    }
                    UploadRoom.BackgroundImageType = nowRoom.BackgroundImageType;
                    UploadRoom.BackgroundImage = nowRoom.BackgroundImage;
                }
            }

            //保存设备
            foreach (CommonDevice device in listDevice)
            {
                // The device's FilePath serves both as the share name and as the file staged from
                // the home.
                listFile.Add(device.FilePath);
                AddShardFile(device.FilePath);

                string sDeviceKeys = LocalDevice.Current.GetDeviceMainKeys(device);
                // The map is updated here so later scene lookups in this session find the device
                // file without a reload.
                dicShardDeviceFile[sDeviceKeys] = device.FilePath;
                // The key is added to the room only once, even when the same device is uploaded
                // again.
                if (!UploadRoom.ListDevice.Contains(sDeviceKeys))
                {
                    UploadRoom.ListDevice.Add(sDeviceKeys);
                }
            }
            // Devices reached through scenes are uploaded and mapped but not added to the room
            // list; the room lists only what the user picked.
            foreach (CommonDevice device in listChirdDevice)
            {
                listFile.Add(device.FilePath);
                AddShardFile(device.FilePath);
                dicShardDeviceFile[LocalDevice.Current.GetDeviceMainKeys(device)] = device.FilePath;
            }
            //保存场景
            foreach (Common.SceneUI scene in listScene)
            {
                // A scene's icon is uploaded only when its type is not the default and the file
                // exists in the home.
                if ((scene.IconPathType != 0) && Global.IsExistsByHomeId(scene.IconPath))
                {
                    listFile.Add(scene.IconPath);
                    AddShardFile(scene.IconPath);
                }
                listFile.Add(scene.FileName);
                // Staging the scene also sets IsSharedScene on the live scene object passed in.
                AddShardFile(scene);
                if (!UploadRoom.ListSceneId.Contains(scene.Id))
                {
                    // The scene id is added to the room only once.
                    UploadRoom.ListSceneId.Add(scene.Id);
                }
            }
            // Child scenes are uploaded for their targets but, like child devices, not listed in
            // the room.
            foreach (Common.SceneUI scene in listChirdScene)
            {
                listFile.Add(scene.FileName);
                AddShardFile(scene);
            }

            //保存房间
            listFile.Add(UploadRoom.FileName);
            // The room is staged only after all list changes above, so its file holds the final
            // device and scene lists with IsSharedRoom set.
            this.AddShardFile(UploadRoom);
            // An empty FloorId adds no floor entry; any other id is recorded with its current
            // floor name.
            if (UploadRoom.FloorId != string.Empty)
            {
                memberShardInfo.dicShardFloor[UploadRoom.FloorId] = RenvetoResidenceLogic.Current.GetFloorNameById(UploadRoom.FloorId);
            }
            // The floor dictionary is staged again and its fixed name is added to every upload
            // list, so each upload also refreshes the server's floor data.
            AddShardFile(memberShardInfo.dicShardFloor);

            //楼层
            listFile.Add("5f05f7a6f26c51d1b096dc777f6c02f2");
            // Order of the list: background, devices, child devices, scene icons and scenes, child
            // scenes, room, floor file. The progress bar counts one step per entry.
            return listFile;
        }

        /// <summary>
        /// Walks only the direct targets of one scene. listCheck holds device keys and scene-id
        /// strings together, so each target is looked up once across repeated calls.
        /// </summary>
        public void GetSceneDeviceList(Common.SceneUI scene, HashSet<string> listCheck, List<Common.SceneUI> listSceneUI, List<CommonDevice> listDevice)
        {
            foreach (DeviceListData listTarget in scene.AdjustTargetList)
            {
                if (listTarget.Type == 0)
                {
                    string keys = LocalDevice.Current.GetDeviceMainKeys(listTarget.DeviceAddr, listTarget.Epoint);
                    if (!listCheck.Contains(keys))
                    {
                        listCheck.Add(keys);
                        // A key is marked checked before the lookup, so a device that cannot be
                        // found is not searched for again and is left out of the result.
                        CommonDevice device1 = LocalDevice.Current.GetDevice(listTarget.DeviceAddr, listTarget.Epoint);
                        if (device1 != null)
                        {
                            listDevice.Add(device1);
                        }
                    }
                }
                else if (listTarget.Type == 1)
                {
                    string keys = listTarget.ElseScenesId.ToString();
                    if (!listCheck.Contains(keys))
                    {
                        listCheck.Add(keys);
                        // A child scene that cannot be found is left out but stays marked, like a
                        // missing device.
                        Common.SceneUI childScene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(listTarget.ElseScenesId);
                        if (childScene != null)
                        {
                            listSceneUI.Add(childScene);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 将共享的设备上传至服务器
        /// </summary>
        /// <param name="memberShardInfo"></param>
        /// <param name="listFile"></param>
        /// <returns></returns>
        private bool DoUploadShardContent(MemberShardInfoData memberShardInfo, List<string> listFile, HashSet<string> listCheckFile)
        {
            // New and existing marks are collected here and copied into dicAllShardKeys only after
            // every file succeeds, so a failure leaves the map as it was.
            Dictionary<string, string> dicSucessMark = new Dictionary<string, string>();
            for (int index = 0; index < listFile.Count; index++)
            {
                string fileName = listFile[index];
                //必须是需要上传的文件,排除重复的文件
                if (listCheckFile != null)
                {
                    // A file already uploaded earlier in the batch is skipped without advancing
                    // the progress bar.
                    if (listCheckFile.Contains(fileName))//已经上传过
                    {
                        continue;
                    }
                    listCheckFile.Add(fileName);
                }

                // Names ending in ".png" (case-sensitive) go through the multipart upload; every
                // other name is sent as a JSON request with its bytes.
                if (fileName.EndsWith(".png"))//图片大文件
                {
                    string sPicDistributedMark = UpLoadBigBackupFileToDB(memberShardInfo, fileName);
                    if (sPicDistributedMark == null)//上传失败
                    {
                        return false;
                    }
                    dicSucessMark[fileName] = sPicDistributedMark;
                }
                else
                {
                    //其他数据
                    UploadShardContent reqEntity = new UploadShardContent();
                    reqEntity.SubAccountDistributedMark = memberShardInfo.SubAccountDistributedMark;
                    reqEntity.ShareName = fileName;
                    // Content is read from the staging directory, which GetUploadListFile filled
                    // before this runs.
                    reqEntity.ShareDataBytes = GetShardFileContent(fileName);

                    // A name with no known mark is added, and the response text is stored as its
                    // new mark. A name with a mark is edited under that same mark.
                    if (!memberShardInfo.dicAllShardKeys.ContainsKey(fileName))//对JSON新增
                    {
                        string requestJson = UserCenterLogic.GetResponseDataByRequestHttps("ZigbeeDataShare/AddShareData", false, reqEntity);
                        if (string.IsNullOrEmpty(requestJson))
                        {
                            return false;
                        }
                        dicSucessMark[fileName] = requestJson;
                    }
                    else
                    {
                        reqEntity.DistributedMark = memberShardInfo.dicAllShardKeys[fileName];
                        bool sendStatus = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeDataShare/EditShareData", false, reqEntity);
                        if (!sendStatus)
                        {
                            return false;
                        }
                        dicSucessMark[fileName] = reqEntity.DistributedMark;
                    }

                }
                //完成一个进度
                ProgressBar.SetValue(1);
            }

            //加入到程序
            foreach (string fileName in dicSucessMark.Keys)
            {
                // Publishing the marks makes later uploads of these names use Edit instead of Add.
                memberShardInfo.dicAllShardKeys[fileName] = dicSucessMark[fileName];
            }
            return true;
        }

        /// <summary>
        /// 上传大备份文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string UpLoadBigBackupFileToDB(MemberShardInfoData memberShardInfo, string fileName)
        {
            //首先创建备份文件对象
            string distFilePath = Path.Combine(DirNameResourse.DownLoadShardDirectory, fileName);
            // A picture that was never staged fails the upload and, with it, the whole batch.
            if (!File.Exists(distFilePath))
            {
                return null;
            }

            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("ShareName", fileName);
            nvc.Add("HouseDistributedMark", Config.Instance.Home.Id);
            nvc.Add("SubAccountDistributedMark", memberShardInfo.SubAccountDistributedMark);
            // The bytes travel twice: once as a base64 form field, and once as the raw file part
            // written by the multipart helper.
            nvc.Add("ShareDataBytes", Convert.ToBase64String(GetShardFileContent(fileName)));
            //新增
            if (!memberShardInfo.dicAllShardKeys.ContainsKey(fileName))
            {
                // For an add, whatever string the helper returns on success becomes the new mark.
                string ServerStatus = DoUpLoadBigBackupFileToDB("ZigbeeDataShare/AddShareData", distFilePath, nvc);
                return ServerStatus;
            }
            // For an edit, the existing mark is sent and returned on success; the server's reply
            // text is used only to tell success from failure.
            nvc.Add("DistributedMark", memberShardInfo.dicAllShardKeys[fileName]);
            string sTemp = DoUpLoadBigBackupFileToDB("ZigbeeDataShare/EditShareData", distFilePath, nvc);

            if (sTemp == null)
            {
                return null;
            }
            return memberShardInfo.dicAllShardKeys[fileName];
        }

        /// <summary>
        /// 以multipart方式上传文件
        /// </summary>
        /// <param name="RequestName"></param>
        /// <param name="fullFileName"></param>
        /// <param name="nvc"></param>
        private string DoUpLoadBigBackupFileToDB(string RequestName, string fullFileName, NameValueCollection nvc)
        {
            //参数初始化
            string fileName = "file";
            string contentType = "application/octet-stream";
            // The request name is appended to the shared HTTPS host with a slash.
            string RequestUrl = CommonPage.RequestHttpsHost + "/" + RequestName;
            // The boundary comes from the current tick count in hex, so it changes with each
            // request.
            string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
            // Each part opens with CRLF, two dashes, the boundary and CRLF; the closing boundary
            // below adds two dashes after it.
            byte[] beginBoundary = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
            //创建请求对象
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(RequestUrl);
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.Method = "POST";
            request.KeepAlive = true;
            request.Credentials = System.Net.CredentialCache.DefaultCredentials;
            // The token goes into the Authorization header as it is, with no scheme prefix.
            request.Headers.Add(HttpRequestHeader.Authorization, Config.Instance.Token);
            //请求流
            Stream requestStream = request.GetRequestStream();

            //Part1
            string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
            // Each form field is its own part. NameValueCollection's indexer joins multiple values
            // for one key with commas.
            foreach (string key in nvc.Keys)
            {
                requestStream.Write(beginBoundary, 0, beginBoundary.Length);
                string formitem = string.Format(formdataTemplate, key, nvc[key]);
                byte[] formitembytes = Encoding.UTF8.GetBytes(formitem);
                requestStream.Write(formitembytes, 0, formitembytes.Length);
            }

            //Part2
            requestStream.Write(beginBoundary, 0, beginBoundary.Length);
            string headerTemplate = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
            // The file part's filename attribute gets the full local path, not just the file name.
            string header = string.Format(headerTemplate, fileName, fullFileName, contentType);
            byte[] headerbytes = Encoding.UTF8.GetBytes(header);
            requestStream.Write(headerbytes, 0, headerbytes.Length);

            //上传文件到服务器
            FileStream fileStream = new FileStream(fullFileName, FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[4096];
            int bytesRead = 0;
            // The file is copied into the request in 4096-byte chunks until Read returns 0.
            while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                requestStream.Write(buffer, 0, bytesRead);
            }
            fileStream.Close();

            //Part3  
            byte[] endBoundary = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
            // The closing boundary ends with two dashes, which marks the end of the multipart
            // body.
            requestStream.Write(endBoundary, 0, endBoundary.Length);

            // The request stream must be closed before GetResponse, or the body is not complete.
            requestStream.Close();

            WebResponse response = null;
            try
            {
                // Exceptions from building the request above, such as opening the stream or the
                // file, fall outside this try and reach the caller.
                response = request.GetResponse();
                Stream s = response.GetResponseStream();
                StreamReader sr = new StreamReader(s);
                String resultJson = sr.ReadToEnd();
                ResponsePack response1 = JsonConvert.DeserializeObject<ResponsePack>(resultJson);
                // CheckNotEorrorMsg decides from the parsed response whether the call succeeded.
                bool flag = UserCenterLogic.CheckNotEorrorMsg(response1, RequestUrl);
                if (flag)
                {
                    // A successful response without data returns "1", so callers always get a
                    // non-null string on success.
                    return response1.ResponseData == null ? "1" : response1.ResponseData.ToString();
                }
                else
                {
                    // On a server-reported error the message handler gets the request name,
                    // response and fields, and the caller gets null.
                    IMessageCommon.Current.GetMsgByRequestName(RequestName, response1, nvc);
                    return null;
                }
            }
            catch
            {
                // Any exception while reading or parsing the response is treated as failure.
                return null;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
                request = null;
            }
        }

        /// <summary>
        /// 备份房间的设备和场景数据
        /// </summary>
        /// <param name="memberShardInfo"></param>
        /// <param name="dicBackDevice"></param>
        /// <param name="dicBackScene"></param>
        private void BackupRoomDevicelistTemporary(MemberShardInfoData memberShardInfo, Dictionary<string, List<string>> dicBackDevice, Dictionary<string, List<int>> dicBackScene)
        {
            // Copies the lists, not the room objects, keyed by room file name. A room added later,
            // such as TempRoom, has no backup entry.
            foreach (string roomKey in memberShardInfo.dicShardRoom.Keys)
            {
                dicBackDevice[roomKey] = new List<string>();
                dicBackScene[roomKey] = new List<int>();
                dicBackDevice[roomKey].AddRange(memberShardInfo.dicShardRoom[roomKey].ListDevice);
                dicBackScene[roomKey].AddRange(memberShardInfo.dicShardRoom[roomKey].ListSceneId);
            }
        }

        /// <summary>
        /// Puts back the device and scene lists of every backed-up room after a failed upload.
        /// </summary>
        private void RecoverRoomDevicelistTemporary(MemberShardInfoData memberShardInfo, Dictionary<string, List<string>> dicBackDevice, Dictionary<string, List<int>> dicBackScene, List<string> listFile)
        {
            //删掉可能新增的文件
            foreach (string fileName in listFile)
            {
                // Every staged name from this attempt is removed locally, including ones such as
                // the floor file that were already staged before; server data is not touched.
                DeleteShardFile(fileName);
            }

            //将老数据添加到对应文件下
            foreach (string roomKeys in memberShardInfo.dicShardRoom.Keys)
            {
                // Rooms absent from the backup are skipped. Restored rooms are staged again so
                // their files match the restored lists.
                if (dicBackDevice.ContainsKey(roomKeys))
                {
                    memberShardInfo.dicShardRoom[roomKeys].ListDevice.Clear();
                    memberShardInfo.dicShardRoom[roomKeys].ListDevice.AddRange(dicBackDevice[roomKeys]);
                    memberShardInfo.dicShardRoom[roomKeys].ListSceneId.Clear();
                    memberShardInfo.dicShardRoom[roomKeys].ListSceneId.AddRange(dicBackScene[roomKeys]);
                    this.AddShardFile(memberShardInfo.dicShardRoom[roomKeys]);
                }
            }
        }
        #endregion

        #region 上传删除设备、场景以及房间
        /// <summary>
        /// 删除设备、场景、设备集合对应的房间
        /// </summary>
        /// <param name="nowRoom"></param>
        /// <param name="listDevice"></param>
        /// <param name="listSceneUI"></param>
        /// <returns></returns>
        public bool DoDeleteSharedContent(MemberShardInfoData memberShardInfo, Room nowRoom, List<CommonDevice> listDevice, List<Common.SceneUI> listSceneUI)
        {
            // nowRoom must already be in dicShardRoom; otherwise this lookup throws
            // KeyNotFoundException.
            Room delRoom = memberShardInfo.dicShardRoom[nowRoom.FileName];

            //备份房间数据,删除失败还原
            List<string> listBackDevices = new List<string>();
            // Only this room's lists are backed up, since they are the only lists this method
            // changes.
            listBackDevices.AddRange(delRoom.ListDevice);
            List<int> listBackScene = new List<int>();
            listBackScene.AddRange(delRoom.ListSceneId);

            //Mark集合
            List<string> listMark = new List<string>();
            //文件集合
            List<string> listDelFile = new List<string>();

            //获取目录下已经存在的所有文件
            HashSet<string> listCheck = GetAllShardedKeysFromDictionary(memberShardInfo, nowRoom, listDevice, listSceneUI);

            //添加设备
            foreach (CommonDevice device in listDevice)
            {
                // The device always leaves the room's list. Its file is deleted on the server and
                // locally only when no remaining room or scene still refers to its key.
                string fileName = device.FilePath;
                string sDeviceKeys = LocalDevice.Current.GetDeviceMainKeys(device);
                delRoom.ListDevice.Remove(sDeviceKeys);
                if (!listCheck.Contains(sDeviceKeys))
                {
                    // The server mark is queued only when known, but the file name is queued for
                    // local deletion either way.
                    if (memberShardInfo.dicAllShardKeys.ContainsKey(fileName))
                    {
                        listMark.Add(memberShardInfo.dicAllShardKeys[fileName]);
                    }

                    //需要删除的文件
                    listDelFile.Add(device.FilePath);
                }
            }
            //添加场景
            foreach (Common.SceneUI scene in listSceneUI)
            {
                // Scenes follow the same rule; listCheck stores scene ids as strings, so the id is
                // converted before the lookup.
                delRoom.ListSceneId.Remove(scene.Id);
                if (!listCheck.Contains(scene.Id.ToString()))
                {
                    if (memberShardInfo.dicAllShardKeys.ContainsKey(scene.FileName))
                    {
                        listMark.Add(memberShardInfo.dicAllShardKeys[scene.FileName]);
                    }

                    //需要删除的文件
                    listDelFile.Add(scene.FileName);
                    //图片文件
                    if (scene.IconPathType != 0)
                    {
                        // The icon's file name is the last "/" segment of IconPath. Example:
                        // "a/b/icon_1.png" gives "icon_1.png".
                        string sGateWayIconFilePath = scene.IconPath;
                        string[] arrData = sGateWayIconFilePath.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                        string iconFileName = arrData[arrData.Length - 1];
                        //需要删除的文件
                        listDelFile.Add(iconFileName);
                        if (memberShardInfo.dicAllShardKeys.ContainsKey(iconFileName))
                        {
                            listMark.Add(memberShardInfo.dicAllShardKeys[iconFileName]);
                        }
                    }
                    //获取场景中包含的场景或者设备
                    Dictionary<string, string> dicBindKeys = new Dictionary<string, string>();
                    List<Common.SceneUI> listBindScene = new List<Common.SceneUI>();
                    // Gathers the scene's directly bound device files, limited to devices known to
                    // dicShardDeviceFile, and the bound child scenes read from staging.
                    GetSceneBindListKeys(scene, ref dicBindKeys, ref listBindScene);
                    foreach (string key in dicBindKeys.Keys)
                    {
                        // Each bound device file no longer referenced elsewhere is queued; here
                        // the dictionary value is the device's file name.
                        if (!listCheck.Contains(key))//即将要删除的文件不能被引用
                        {
                            string deviceMark = dicBindKeys[key];
                            if (memberShardInfo.dicAllShardKeys.ContainsKey(deviceMark))
                            {
                                listMark.Add(memberShardInfo.dicAllShardKeys[deviceMark]);
                            }

                            //需要删除的文件
                            listDelFile.Add(deviceMark);
                        }
                    }
                    foreach (Common.SceneUI iconScene in listBindScene)
                    {
                        if (iconScene.IconPathType != 0)
                        {
                            string sGateWayIconFilePath = iconScene.IconPath;
                            string[] arrData = sGateWayIconFilePath.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                            string iconFileName = arrData[arrData.Length - 1];
                            //需要删除的文件
                            listDelFile.Add(iconFileName);
                            if (memberShardInfo.dicAllShardKeys.ContainsKey(iconFileName))
                            {
                                listMark.Add(memberShardInfo.dicAllShardKeys[iconFileName]);
                            }
                        }
                    }
                }
            }

            //全部删除
            if (delRoom.ListDevice.Count == 0 && delRoom.ListSceneId.Count == 0)
            {
                // Once the room has no devices and no scenes left, its own file and any
                // non-default background image are queued for deletion as well.
                if (memberShardInfo.dicAllShardKeys.ContainsKey(nowRoom.FileName))
                {
                    listMark.Add(memberShardInfo.dicAllShardKeys[nowRoom.FileName]);
                }

                //需要删除的文件
                listDelFile.Add(nowRoom.FileName);
                if (nowRoom.BackgroundImageType != 0)//图片文件
                {
                    // The background image name is taken from the last "/" segment, the same way
                    // as scene icons.
                    string[] arrData = nowRoom.BackgroundImage.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                    string sImageFileName = arrData[arrData.Length - 1];
                    //需要删除的文件
                    listDelFile.Add(sImageFileName);
                    if (memberShardInfo.dicAllShardKeys.ContainsKey(sImageFileName))
                    {
                        listMark.Add(memberShardInfo.dicAllShardKeys[sImageFileName]);
                    }
                }
            }

            //删除
            bool sendStatus = DoDeleteSharedContent(memberShardInfo, nowRoom, listMark, listDelFile);

            //更新房间
            if (sendStatus && !listDelFile.Contains(delRoom.FileName))
            {
                // When the room survives, its shortened lists are uploaded as an edit.
                sendStatus = DoUploadRoomObject(memberShardInfo, delRoom);
            }
            // When the room itself was deleted, its floor is removed only if no other shared room
            // still uses it.
            if (sendStatus && listDelFile.Contains(delRoom.FileName))//可能楼层没有被其他房间使用
            {
                // Counts the other rooms on the same floor.
                int roomCount = 0;
                foreach (Room nextRoom in memberShardInfo.dicShardRoom.Values)
                {
                    if (nextRoom.FloorId == delRoom.FloorId && nextRoom.Id != delRoom.Id)
                    {
                        ++roomCount;
                    }
                }
                // Example: floor F holds rooms A and B. Deleting A leaves a count of 1, so F
                // stays; deleting B later gives 0, so F is dropped and the floor file is uploaded
                // again.
                if (roomCount == 0)//楼层没有被使用，从服务器删除楼层信息
                {
                    memberShardInfo.dicShardFloor.Remove(delRoom.FloorId);
                    sendStatus = DoUploadFloorObject(memberShardInfo);
                }
            }

            // Only delRoom's two lists are restored here.
            if (!sendStatus)//还原
            {
                delRoom.ListDevice.Clear();
                delRoom.ListDevice.AddRange(listBackDevices);
                delRoom.ListSceneId.Clear();
                delRoom.ListSceneId.AddRange(listBackScene);
            }
            return sendStatus;
        }

        private bool DoDeleteSharedContent(MemberShardInfoData memberShardInfo, Room nowRoom, List<string> listMark, List<string> listDeleteFile)
        {
            // With no marks, nothing is sent and the queued file names are left in place.
            if (listMark.Count == 0)
            {
                return true;
            }
            ProgressBar.Show(string.Empty);
            DeleteShardInfo reqEntity = new DeleteShardInfo();
            // Marks are deduplicated, because the same device or icon can be queued through
            // several scenes.
            HashSet<string> listCheckMark = new HashSet<string>();
            foreach (string deviceMark in listMark)
            {
                if (!listCheckMark.Contains(deviceMark))//去除重复
                {
                    listCheckMark.Add(deviceMark);
                    reqEntity.DistributedMark = deviceMark;
                    // The first failed request stops the loop. Deletions already done on the
                    // server stay done, and no local cleanup runs.
                    bool sendStatus = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeDataShare/DeleteShareData", false, reqEntity);
                    if (!sendStatus)
                    {
                        ProgressBar.Close(false);
                        return false;
                    }
                }
            }
            ProgressBar.Close(false);

            // Local cleanup runs only after every server deletion succeeded.
            for (int i = 0; i < listDeleteFile.Count; i++)//文件需要再删除，可能超过了最大文件上传量级
            {
                string fileName = listDeleteFile[i];
                // The room is removed from the room map when its own file is in the delete
                // list.
                if (fileName == nowRoom.FileName)//删除房间
                {
                    memberShardInfo.dicShardRoom.Remove(fileName);
                }
                // Dropping the mark means a later upload of the same name adds a new record
                // instead of editing a removed one.
                memberShardInfo.dicAllShardKeys.Remove(fileName);
                DeleteShardFile(fileName);
            }

            return true;
        }

        /// <summary>
        /// Used after uploads to remove replaced background images from the server and from
        /// staging.
        /// </summary>
        private bool DoDeleteSharedContent(MemberShardInfoData memberShardInfo, List<string> listDelFile)
        {
            if (listDelFile.Count == 0)
            {
                return true;
            }
            DeleteShardInfo reqEntity = new DeleteShardInfo();
            foreach (string fileName in listDelFile)
            {
                // Names with no known mark are not sent to the server but are still removed
                // locally below.
                if (!memberShardInfo.dicAllShardKeys.ContainsKey(fileName))
                {
                    continue;
                }
                reqEntity.DistributedMark = memberShardInfo.dicAllShardKeys[fileName];
                bool sendStatus = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeDataShare/DeleteShareData", false, reqEntity);
                if (!sendStatus)
                {
                    return false;
                }
            }

            // Every queued name loses its mark and its staged file, whether or not a request was
            // sent for it.
            for (int i = 0; i < listDelFile.Count; i++)//文件需要再删除，可能超过了最大文件上传量级
            {
                string fileName = listDelFile[i];
                memberShardInfo.dicAllShardKeys.Remove(fileName);
                DeleteShardFile(fileName);
            }

            return true;
        }

        private bool DoUploadRoomObject(MemberShardInfoData memberShardInfo, Room upDateRoom)
        {
            // The synthetic Other room never exists on the server, so it is reported as uploaded
            // without a request.
            if (upDateRoom.Id == "Other")
            {
                return true;
            }
            EditorShardContent reqEntity = new EditorShardContent();
            // The room must already have a mark in dicAllShardKeys; a missing one throws
            // KeyNotFoundException.
            reqEntity.DistributedMark = memberShardInfo.dicAllShardKeys[upDateRoom.FileName];
            reqEntity.ShareName = upDateRoom.FileName;
            reqEntity.SubAccountDistributedMark = memberShardInfo.SubAccountDistributedMark;
            // The room is serialized from memory, not read from staging, so the server gets the
            // current lists.
            string jsonContent = JsonConvert.SerializeObject(upDateRoom);
            byte[] fileContent = Encoding.UTF8.GetBytes(jsonContent);
            reqEntity.ShareDataBytes = fileContent;
            bool sendStatus = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeDataShare/EditShareData", false, reqEntity);
            if (!sendStatus)
            {
                return false;
            }
            // The staged room file is rewritten only after the server accepted the edit.
            this.AddShardFile(upDateRoom);
            return true;
        }
        private bool DoUploadFloorObject(MemberShardInfoData memberShardInfo)
        {
            // The floor file always uses this fixed share name and must already have a mark, or
            // the lookup throws.
            string sharedFloorNameAndMark = "5f05f7a6f26c51d1b096dc777f6c02f2";
            EditorShardContent reqEntity = new EditorShardContent();
            reqEntity.DistributedMark = memberShardInfo.dicAllShardKeys[sharedFloorNameAndMark];
            reqEntity.ShareName = sharedFloorNameAndMark;
            reqEntity.SubAccountDistributedMark = memberShardInfo.SubAccountDistributedMark;
            // The whole floor dictionary is sent, including the removal made by the caller.
            string jsonContent = JsonConvert.SerializeObject(memberShardInfo.dicShardFloor);
            byte[] fileContent = Encoding.UTF8.GetBytes(jsonContent);
            reqEntity.ShareDataBytes = fileContent;
            bool sendStatus = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeDataShare/EditShareData", false, reqEntity);
            if (!sendStatus)
            {
                return false;
            }

            // Staging is refreshed only on success, like the room upload.
            this.AddShardFile(memberShardInfo.dicShardFloor);
            return true;
        }

        /// <summary>
        /// Returns every device key and scene id, as strings, that the rooms still reference once
        /// the pending deletions are set aside, together with the direct targets of the remaining
        /// scenes.
        /// </summary>
        private HashSet<string> GetAllShardedKeysFromDictionary(MemberShardInfoData memberShardInfo, Room nowRoom, List<CommonDevice> listDeleteDevice, List<Common.SceneUI> listDeleteScene)
        {
            //需要删除的设备key
            Dictionary<string, string> dicDelDevice = new Dictionary<string, string>();
            foreach (CommonDevice device in listDeleteDevice)
            {
                dicDelDevice[LocalDevice.Current.GetDeviceMainKeys(device)] = device.FilePath;
            }
            //需要删除的场景
            Dictionary<int, string> dicDelScene = new Dictionary<int, string>();
            foreach (Common.SceneUI scene in listDeleteScene)
            {
                dicDelScene[scene.Id] = scene.FileName;
            }

            HashSet<string> listCheck = new HashSet<string>();

            //当前所有文件
            foreach (Room room in memberShardInfo.dicShardRoom.Values)
            {
                foreach (string deviceKeys in room.ListDevice)
                {
                    if (!dicDelDevice.ContainsKey(deviceKeys))
                    {
                        if (!listCheck.Contains(deviceKeys))
                        {
                            listCheck.Add(deviceKeys);
                        }
                    }
                }
                foreach (int sceneId in room.ListSceneId)
                {
                    // Scenes being deleted are skipped only in the room they are removed from; the
                    // same scene in another room still counts as referenced.
                    if (room.FileName == nowRoom.FileName && dicDelScene.ContainsKey(sceneId))//此条即将删除
                    {
                        continue;
                    }

                    // The scene file is found by its id with the "Scene_{id}.json" pattern. A
                    // scene whose file is missing is skipped entirely and adds neither its id nor
                    // its targets.
                    byte[] bContent = GetShardFileContent(string.Format("Scene_{0}.json", sceneId));
                    if (bContent == null)
                    {
                        continue;
                    }
                    string json = Encoding.UTF8.GetString(bContent);
                    Common.SceneUI scene = JsonConvert.DeserializeObject<Common.SceneUI>(json);
                    HashSet<string> listTemp = new HashSet<string>();
                    // Adds the scene's direct device keys and child scene ids; deeper levels are
                    // not followed.
                    GetSceneBindListKeys(scene, ref listTemp);
                    if (!listCheck.Contains(sceneId.ToString()))
                    {
                        listCheck.Add(sceneId.ToString());
                    }
                    foreach (var strKeys in listTemp)
                    {
                        if (!listCheck.Contains(strKeys))
                        {
                            listCheck.Add(strKeys);
                        }
                    }
                }
            }
            return listCheck;
        }

        /// <summary>
        /// Device targets are kept only when dicShardDeviceFile knows them, mapped to their file
        /// names. Scene targets are loaded from staging, and missing files are skipped.
        /// </summary>
        private void GetSceneBindListKeys(Common.SceneUI scene, ref Dictionary<string, string> dicDeviceKeys, ref List<Common.SceneUI> listBindScene)
        {
            foreach (DeviceListData bindScene in scene.AdjustTargetList)
            {
                if (bindScene.Type == 0)
                {
                    string sGetWayDeviceKeys = LocalDevice.Current.GetDeviceMainKeys(bindScene.DeviceAddr, bindScene.Epoint);
                    if (dicShardDeviceFile.ContainsKey(sGetWayDeviceKeys) && !dicDeviceKeys.ContainsKey(sGetWayDeviceKeys))
                    {
                        dicDeviceKeys[sGetWayDeviceKeys] = dicShardDeviceFile[sGetWayDeviceKeys];
                    }
                }
                if (bindScene.Type == 1)
                {
                    byte[] bContent = GetShardFileContent(string.Format("Scene_{0}.json", bindScene.ElseScenesId));
                    if (bContent == null)
                    {
                        continue;
                    }
                    string json = Encoding.UTF8.GetString(bContent);
                    Common.SceneUI childScene = JsonConvert.DeserializeObject<Common.SceneUI>(json);
                    listBindScene.Add(childScene);
                }
            }
        }

        /// <summary>
        /// Collects every direct target as a string, device keys and scene ids alike, without
        /// checking that any file exists.
        /// </summary>
        private void GetSceneBindListKeys(Common.SceneUI scene, ref HashSet<string> listKeys)
        {
            foreach (DeviceListData bindScene in scene.AdjustTargetList)
            {
                if (bindScene.Type == 0)
                {
                    string sGetWayDeviceKeys = LocalDevice.Current.GetDeviceMainKeys(bindScene.DeviceAddr, bindScene.Epoint);
                    if (!listKeys.Contains(sGetWayDeviceKeys))
                    {
                        listKeys.Add(sGetWayDeviceKeys);
                    }
                }
                if (bindScene.Type == 1)
                {
                    if (!listKeys.Contains(bindScene.ElseScenesId.ToString()))
                    {
                        listKeys.Add(bindScene.ElseScenesId.ToString());
                    }
                }
            }
        }
        #endregion

        #region 使用至的类型
        /// <summary>
        /// Request body for adding or editing shared data. HouseDistributedMark is read from Config
        /// when the object is created, so it follows the home that is current at that time.
        /// </summary>
        private class UploadShardContent : IfacePraCommon
        {
            public byte[] ShareDataBytes;
            public string DistributedMark = string.Empty;
            public string ShareName = string.Empty;
            public string HouseDistributedMark = Config.Instance.Home.Id;
            public string SubAccountDistributedMark = string.Empty;
        }

        /// <summary>
        /// Request body for deleting one shared record by its mark within the current home.
        /// </summary>
        private class DeleteShardInfo : IfacePraCommon
        {
            public string DistributedMark;
            public string HouseDistributedMark = Config.Instance.Home.Id;
        }

        /// <summary>
        /// Same fields as the upload body; used when a room or the floor file is edited from memory
        /// instead of from a staged file.
        /// </summary>
        private class EditorShardContent : IfacePraCommon
        {
            public byte[] ShareDataBytes;
            public string DistributedMark = string.Empty;
            public string ShareName = string.Empty;
            public string HouseDistributedMark = Config.Instance.Home.Id;
            public string SubAccountDistributedMark = string.Empty;
        }

        /// <summary>
        /// Only the name and mark are read from the member list response; Json.NET ignores other
        /// response fields by default.
        /// </summary>
        private class ReceiveShardInfoResult
        {
            public string ShareName = string.Empty;
            public string DistributedMark = string.Empty;
        }

        /// <summary>
        /// 获取一个共享内容(ZigbeeDataShare/GetOneShareData)
        /// </summary>
        private class GetOneShardByKeysAndIdPackInfo
        {
            /// <summary>
            /// Mark of the single shared record to fetch.
            /// </summary>
            public string DistributedMark;
            public string HouseDistributedMark;
            public bool IsOtherAccountCtrl;

            public GetOneShardByKeysAndIdPackInfo(string i_DistributedMark, string i_HouseDistributedMark, bool i_IsOtherAccountCtrl)
            {
                DistributedMark = i_DistributedMark;
                HouseDistributedMark = i_HouseDistributedMark;
                IsOtherAccountCtrl = i_IsOtherAccountCtrl;
            }
        }

        /// <summary>
        /// 获取共享给当前用户的内容列表(ZigbeeDataShare/GetShareDataBySubAccount)
        /// </summary>
        private class GetShardInfoByUserIdAndHomeId
        {
            /// <summary>
            /// Filled from the constructor's i_UserId argument; the sync passes send
            /// Config.Instance.Guid here.
            /// </summary>
            public string SubAccountDistributedMark;
            public string HouseDistributedMark;
            public bool IsOtherAccountCtrl;

            public GetShardInfoByUserIdAndHomeId(string i_UserId, string i_HouseDistributedMark, bool i_IsOtherAccountCtrl)
            {
                SubAccountDistributedMark = i_UserId;
                HouseDistributedMark = i_HouseDistributedMark;
                IsOtherAccountCtrl = i_IsOtherAccountCtrl;
            }
        }

        /// <summary>
        /// 获取共享给某个成员的内容列表(ZigbeeDataShare/GetShareDataBySubAccount)
        /// </summary>
        private class GetShardInfoBySubAccount
        {
            /// <summary>
            /// Mark of the member whose shared list is requested.
            /// </summary>
            public string SubAccountDistributedMark;
            public string HouseDistributedMark;
            public bool IsOtherAccountCtrl;

            public GetShardInfoBySubAccount(string i_SubAccountDistributedMark, string i_HouseDistributedMark, bool i_IsOtherAccountCtrl)
            {
                SubAccountDistributedMark = i_SubAccountDistributedMark;
                HouseDistributedMark = i_HouseDistributedMark;
                IsOtherAccountCtrl = i_IsOtherAccountCtrl;
            }
        }
        #endregion
    }
}
