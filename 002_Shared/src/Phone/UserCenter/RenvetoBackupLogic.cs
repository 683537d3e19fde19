/*
 * Keeps home backups in the cloud: it lists backups, downloads one to a temp folder and restores
 * it over local data, and uploads local files into a backup. Downloads fetch the file-name list
 * for a backup id, then each file, and write only names that resolve inside the temp folder.
 * Uploads split files into two groups: ordinary files go one at a time as byte arrays, and
 * .png/.bin files go as multipart forms. A backup record named "##Option##" serves log uploads,
 * single-file uploads and the hidden-option flags. While files move, the back key and sign-out
 * flags stay off and are turned back on at every exit, and the progress bar is updated per file.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Shared.Common;
using Shared.Common.ResponseEntity;
using Shared.Phone.TemplateData;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 备份使用的云端网关账户事务逻辑控件
    /// </summary>
    public class RenvetoBackupLogic
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public RenvetoBackupLogic()
        {
        }

        #endregion

        #region 单例

        /// <summary>
        /// Lazily created shared instance that backs Current; it is built on first read and never
        /// replaced.
        /// </summary>
        private static RenvetoBackupLogic m_Current;

        /// <summary>
        /// 类静态化使用
        /// </summary>
        public static RenvetoBackupLogic Current
        {
            get
            {
                if (m_Current == null)
                {
                    m_Current = new RenvetoBackupLogic();
                }

                return m_Current;
            }
        }

        #endregion
 
        #region 备份名获取

        /// <summary>
        /// 从数据库拿全部备份名字
        /// </summary>
        /// <param name="ZigbeeBackupType">备份网关类型 0:全部备份 1:相同唯一ID的网关</param>
        /// <param name="ZigbeeUniqueId">根据备份网关类型ZigbeeBackupType为1的情况下使用 唯一ID</param>
        /// <param name="getOptionBackup">是否也获取功能备份</param>
        /// <returns>获取的名字列表</returns>
        public List<BackupListNameInfo> GetBackupListNameFromDB(int ZigbeeBackupType = 0, string ZigbeeUniqueId = null,
            bool getOptionBackup = false)
        {
            // Page 1 with a page size of 99999 asks the server for the whole list in one page, so
            // no further paging is done.
            var pra = new GetBackupListPra();
            pra.BackupType = ZigbeeBackupType;
            pra.GatewayUniqueId = ZigbeeUniqueId;
            pra.PageSetting.Page = 1;
            pra.PageSetting.PageSize = 99999;
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            // An empty or null response is taken as failure, and the method returns null rather
            // than an empty list, so callers can tell a failed request from no backups.
            string res = UserCenterLogic.GetResponseDataByRequestHttps("App/GetHomeDataBackupPagger", true, pra);
            if (string.IsNullOrEmpty(res))
                return null;
            GetBackupListResult jParmResult = JsonConvert.DeserializeObject<GetBackupListResult>(res);
            var jRes = new List<BackupListNameInfo>();
            foreach (BackupListNameInfo nameInfo in jParmResult.PageData)
            {
                // The unique id is checked here again whatever ZigbeeBackupType was sent, so a
                // non-null ZigbeeUniqueId keeps only entries for that gateway.
                if (ZigbeeUniqueId != null && (nameInfo.GatewayUniqueId != ZigbeeUniqueId))
                {
                    continue;
                }

                // "##Option##" marks the record used for logs and option files; it is hidden from
                // normal listings unless getOptionBackup is true.
                if (!getOptionBackup && (nameInfo.BackupName == "##Option##"))
                {
                    continue;
                }

                jRes.Add(nameInfo);
            }

            return jRes;
        }

        #endregion

        #region 备份下载

        /// <summary>
        /// 获取指定ID的所有文件并保存到本地
        /// </summary>
        /// <param name="BackupClassId">输入ID</param>
        /// <param name="IsGatewayAutoBackup">输入为否是网关自动备份</param>
        /// <param name="ZigbeeUniqueId">根据备份网关类型ZigbeeBackupType为1的情况下使用 唯一ID</param>
        /// <returns>本地是否保存成功</returns>
        public string GetBackFileFromDBAndSetToLocation(string BackupClassId, bool IsGatewayAutoBackup = false,
            string ZigbeeUniqueId = null)
        {
            // Back navigation and sign-out are blocked while files download; each return below
            // turns both back on. The progress bar is started by the caller, and on success it is
            // left open for the caller to close.
            CommonPage.BackKeyCanClick = false;
            UserCenterResourse.AccountOption.AppCanSignout = false;
            var backPath = DirNameResourse.DownLoadBackupTempDirectory;

            // The temp download directory is prepared before any request, and its path is what a
            // successful call returns.
            RenvetoFileLogic.Current.CreateDirectory(backPath, true);
            List<string> nameInfo = GetBackFileIDFromDB(BackupClassId, IsGatewayAutoBackup, ZigbeeUniqueId);
            // A failed name-list request ends the download before any file is fetched.
            if (nameInfo == null)
            {
                ProgressFormBar.Current.Close();
                CommonPage.BackKeyCanClick = true;
                UserCenterResourse.AccountOption.AppCanSignout = true;
                return null;
            }

            var parm = new LoadBackInfoPra();
            parm.BackupClassId = BackupClassId;
            parm.IsGatewayAutoBackup = IsGatewayAutoBackup;
            parm.GatewayUniqueId = ZigbeeUniqueId;
            parm.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            // count is the progress total, so each file, written or skipped, moves the bar one
            // step, e.g. 4 names give 1/4 to 4/4.
            int count = nameInfo.Count;
            for (int i = 0; i < nameInfo.Count; i++)
            {
                var fileName = nameInfo[i];
                // The login state is checked before each file, so signing out stops the download
                // between files and returns null.
                if (RenvetoCheckLogic.Current.IsAccountLoginOut())
                {
                    ProgressFormBar.Current.Close();
                    CommonPage.BackKeyCanClick = true;
                    UserCenterResourse.AccountOption.AppCanSignout = true;
                    return null;
                }

                string localFile = Path.Combine(backPath, fileName);
                // Server-supplied names are joined to the temp folder and written only if the full
                // path stays inside it, e.g. "../x" under "/tmp/dl" resolves to "/tmp/x" and is
                // skipped, though the progress still advances.
                if (!IsPathInsideDirectory(backPath, localFile))
                {
                    ProgressFormBar.Current.SetValue(i + 1, count);
                    continue;
                }

                parm.BackupFileName = fileName;
                byte[] fileCont =
                    UserCenterLogic.GetByteResponseDataByRequestHttps("App/DownloadSomeDataBackup", true, parm);
                // Any single failed file download aborts the whole restore with null; files
                // already written stay in the temp folder.
                if (fileCont == null)
                {
                    ProgressFormBar.Current.Close();
                    CommonPage.BackKeyCanClick = true;
                    UserCenterResourse.AccountOption.AppCanSignout = true;
                    return null;
                }

                RenvetoFileLogic.Current.SaveByteToFile(localFile, fileCont);
                ProgressFormBar.Current.SetValue(i + 1, count);
            }

            CommonPage.BackKeyCanClick = true;
            UserCenterResourse.AccountOption.AppCanSignout = true;
            return backPath;
        }

        /// <summary>
        /// 获取指定ID的所有文件
        /// </summary>
        /// <param name="BackupClassId">输入ID</param>
        /// <param name="IsGatewayAutoBackup">输入为否是网关自动备份</param>
        /// <param name="ZigbeeUniqueId">根据备份网关类型ZigbeeBackupType为1的情况下使用 唯一ID</param>
        /// <returns>文件ID列表</returns>
        private List<string> GetBackFileIDFromDB(string BackupClassId, bool IsGatewayAutoBackup, string ZigbeeUniqueId)
        {
            // Page size 999999 on page 1 fetches every file entry of the backup in one request.
            var parm = new LoadBackInfoPra();
            parm.BackupClassId = BackupClassId;
            parm.PageSetting.PageSize = 999999;
            parm.PageSetting.Page = 1;
            parm.IsGatewayAutoBackup = IsGatewayAutoBackup;
            parm.GatewayUniqueId = ZigbeeUniqueId;
            parm.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            string res = UserCenterLogic.GetResponseDataByRequestHttps("App/GetHomeDataBackupUploadListPagger", true,
                parm);
            // Returns null on an empty response and otherwise only the BackupFileName of each
            // entry, in server order; GetBackFileFromDBAndSetToLocation and LoadHideOption use
            // these names.
            if (string.IsNullOrEmpty(res))
                return null;
            LoadBackInfoResult jParmResult = JsonConvert.DeserializeObject<LoadBackInfoResult>(res);

            var jRes = new List<string>();
            foreach (LoadBackupFileNameInfo t in jParmResult.PageData)
            {
                jRes.Add(t.BackupFileName);
            }

            return jRes;
        }

        #endregion

        #region 备份上传

        /// <summary>
        /// 新建一个备份ID 上传文件专用
        /// </summary>
        /// <param name="backupName">备份文字</param>
        /// <param name="ManualBackupType">备份的类型</param>
        /// <param name="ZigbeeUniqueId">指定UID的网关</param>
        /// <returns>输出备份ID 失败为空</returns>
        public string CreatNewBackupNameToDB(string backupName, int ManualBackupType = 0, string ZigbeeUniqueId = null)
        {
            // Creates a server-side backup record and returns its BackupClassId, which
            // UpLoadBackupFileToDB then needs to attach files; null means the request gave an
            // empty response.
            var pra = new AddBackUpNamePra();
            pra.BackupName = backupName;
            pra.ManualBackupType = ManualBackupType;
            pra.GatewayUniqueId = ZigbeeUniqueId;
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            string res = UserCenterLogic.GetResponseDataByRequestHttps("App/AddHomeAppGatewayName", true, pra);
            if (string.IsNullOrEmpty(res))
                return null;
            AddBackupNameResult jParmResult = JsonConvert.DeserializeObject<AddBackupNameResult>(res);
            return jParmResult.BackupClassId;
        }

        /// <summary>
        /// 上传备份文件
        /// </summary>
        /// <param name="BackupClassId">备份的UID</param>
        /// <param name="ManualBackupType">备份的类型</param>
        /// <param name="upPath">指定上传的路径 空为备份</param>
        /// <param name="showBar">是否显示加载条</param>
        /// <returns>是否上传成功</returns>
        public bool UpLoadBackupFileToDB(string BackupClassId, int ManualBackupType = 0, string upPath = "", bool showBar = true)
        {
            // An empty upPath means a full home backup built from the app's root files; any other
            // value uploads every file found in that directory, with no name filter.
            List<string> upFile;
            string upDir = string.Empty;
            string tempFile = string.Empty;
            if (upPath == string.Empty)
            {
                // For a full backup, the home template is first written to a file and moved into
                // the root folder under a new name, so it is picked up with the other root files;
                // tempFile records it so every exit path deletes it.
                string time = TemplateCommonLogic.Current.GetNewTemplateFileName();
                string tmpFileName = TemplateCommonLogic.Current.SaveTemplateDataToFile(time, "HomeTemplate");
                tempFile = Path.Combine(Config.Instance.FullPath, time);
                try
                {
                    File.Move(tmpFileName, tempFile);
                }
                catch (Exception ex)
                {
                    // A failed move is only logged, and the upload carries on without the
                    // template.
                    RenvetoLogLogic.Current.WriteLog(ex, "移动模板失败");
                }

                upFile = RenvetoFileLogic.Current.GetRootPathListFile();
                upDir = Config.Instance.FullPath;
            }
            else
            {
                upFile = RenvetoFileLogic.Current.GetFileFromDirectory(upPath, true);
                upDir = upPath;
            }

            // An empty file list counts as success and returns before any progress bar or flag
            // change.
            if (upFile.Count == 0)
            {
                return true;
            }

            var upNormalFileList = new List<string>();
            var upPictureFileList = new List<string>();

            foreach (string t1 in upFile)
            {
                //不是备份 默认就是上传
                if ((upPath != string.Empty) || !IsNotUpLoadFile(t1))
                {
                    // Names ending in .png or .bin go through the multipart upload path, and all
                    // others are sent as byte arrays through DoUpLoadInfoToDB.
                    if (t1.EndsWith(".png") || t1.EndsWith(".bin"))
                    {
                        upPictureFileList.Add(t1);
                    }
                    else
                    {
                        upNormalFileList.Add(t1);
                    }
                }
            }
            // Both groups share one progress total: with 3 ordinary and 2 picture files the bar
            // runs 1/5 to 3/5, then 4/5 to 5/5.
            var sumCount = upPictureFileList.Count + upNormalFileList.Count;
            if (showBar)
            {
                ProgressFormBar.Current.Start();
                ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uBackupFileUploading));
            }

            CommonPage.BackKeyCanClick = false;
            UserCenterResourse.AccountOption.AppCanSignout = false;
            for (var i = 0; i < upNormalFileList.Count; i++)
            {
                string onefile = upNormalFileList[i];
                // A sign-out check runs before each file; on sign-out or any failed upload, the
                // bar closes, the flags are restored, the template file is removed and false is
                // returned, and files already sent stay on the server.
                if (RenvetoCheckLogic.Current.IsAccountLoginOut())
                {
                    ProgressFormBar.Current.Close();
                    CommonPage.BackKeyCanClick = true;
                    UserCenterResourse.AccountOption.AppCanSignout = true;
                    if (tempFile != string.Empty)
                    {
                        RenvetoFileLogic.Current.DeleteFile(tempFile);
                    }
                    return false;
                }
                
                var fileItem = new FileInfoData();
                fileItem.BackupFileName = onefile;
                string fullName = Path.Combine(upDir, onefile);
                fileItem.BackupFileContent = RenvetoFileLogic.Current.ReadFileByteContent(fullName);

                // Each ordinary file goes in its own request, a list holding one FileInfoData with
                // its name and bytes.
                var fileList = new List<FileInfoData>();
                fileList.Add(fileItem);
                bool ok = DoUpLoadInfoToDB(BackupClassId, fileList, ManualBackupType);
                if (!ok)
                {
                    ProgressFormBar.Current.Close();
                    CommonPage.BackKeyCanClick = true;
                    UserCenterResourse.AccountOption.AppCanSignout = true;
                    if (tempFile != string.Empty)
                    {
                        RenvetoFileLogic.Current.DeleteFile(tempFile);
                    }
                    return false;
                }
                
                ProgressFormBar.Current.SetValue(i + 1, sumCount);
            }

            for (var i = 0; i < upPictureFileList.Count; i++)
            {
                var onefile = upPictureFileList[i];
                if (RenvetoCheckLogic.Current.IsAccountLoginOut())
                {
                    ProgressFormBar.Current.Close();
                    CommonPage.BackKeyCanClick = true;
                    UserCenterResourse.AccountOption.AppCanSignout = true;
                    if (tempFile != string.Empty)
                    {
                        RenvetoFileLogic.Current.DeleteFile(tempFile);
                    }
                    return false;
                }
                
                var fileList = new List<string>();
                fileList.Add(onefile);
                // Each picture or .bin file is passed alone, so a failure stops the upload at that
                // file.
                bool ok = UpLoadBigBackupFileToDB(upDir, fileList, BackupClassId, ManualBackupType);

                if (!ok)
                {
                    ProgressFormBar.Current.Close();
                    CommonPage.BackKeyCanClick = true;
                    UserCenterResourse.AccountOption.AppCanSignout = true;
                    if (tempFile != string.Empty)
                    {
                        RenvetoFileLogic.Current.DeleteFile(tempFile);
                    }
                    return false;
                }

                // Picture progress is offset by the ordinary file count so the bar keeps rising
                // across both loops.
                ProgressFormBar.Current.SetValue(i + 1 + upNormalFileList.Count, sumCount);
            }

            if (tempFile != string.Empty)
            {
                RenvetoFileLogic.Current.DeleteFile(tempFile);
            }

            ProgressFormBar.Current.Close();
            CommonPage.BackKeyCanClick = true;
            UserCenterResourse.AccountOption.AppCanSignout = true;
            return true;
        }

        /// <summary>
        /// 具体对数据库进行操作
        /// </summary>
        /// <param name="BackupClassId">备份的UID</param>
        /// <param name="listData">文件数据</param>
        /// <param name="ManualBackupType">备份的类型</param>
        /// <returns>是否成功</returns>
        private bool DoUpLoadInfoToDB(string BackupClassId, List<FileInfoData> listData, int ManualBackupType = 0)
        {
            // Sends the file list with the backup id, type and token, and returns the request's
            // status result.
            var pra = new UpLoadDataPra();
            pra.ManualBackupType = ManualBackupType;
            pra.BackupClassId = BackupClassId;
            pra.UploadSubFileLists = listData;
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            bool res = UserCenterLogic.GetResultStatuByRequestHttps("App/UploadHomeAppGatewaySubFiles", true, pra);
            return res;
        }

        /// <summary>
        /// 大文件数据上传的函数
        /// </summary>
        /// <param name="fullDir">文件的目录</param>
        /// <param name="listPicFile">文件名</param>
        /// <param name="BackupClassId">备份ID</param>
        /// <param name="ManualBackupType">备份的类型</param>
        /// <returns>是否成功</returns>
        private bool UpLoadBigBackupFileToDB(string fullDir, List<string> listPicFile, string BackupClassId,
            int ManualBackupType = 0)
        {
            // For each file, the form fields carry the request version, token, home id, backup id,
            // backup type and shared-home flag; the file's contents are added as a Base64 field
            // and are also sent raw in the multipart file part.
            foreach (var fileName in listPicFile)
            {
                string fullfileName = Path.Combine(fullDir, fileName);
                var nvc = new NameValueCollection();
                nvc.Add("RequestVersion", CommonPage.RequestVersion);
                nvc.Add("LoginAccessToken", UserCenterLogic.GetConnectMainToken());
                nvc.Add("HomeId", Config.Instance.Home.Id);
                nvc.Add("BackupClassId", BackupClassId);
                nvc.Add("ManualBackupType", ManualBackupType + "");
                nvc.Add("IsOtherAccountCtrl", Config.Instance.Home.IsOthreShare + "");
                string cont;
                try
                {
                    // A read or encoding error for a file ends the method with false and no
                    // request sent for that file.
                    cont = GetBase64Text(fullfileName);
                }
                catch
                {
                    return false;
                }
                // Index 0 is used because each request carries exactly one file.
                nvc.Add("UploadSubFileLists[0].BackupFileName", fileName);
                nvc.Add("UploadSubFileLists[0].BackupFileContent", cont);

                // The first failed upload returns false and later files in the list are not tried.
                bool ok = UpLoadBigBackupFileToDB("App/UploadHomeAppGatewaySubFiles", fullfileName, nvc);
                if (!ok)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 上传要给文件 大文件
        /// </summary>
        /// <param name="RequestName">请求名</param>
        /// <param name="fullFileName">文件全路径</param>
        /// <param name="nvc">表单参数</param>
        /// <returns>是否成功</returns>
        private bool UpLoadBigBackupFileToDB(string RequestName, string fullFileName, NameValueCollection nvc)
        {
            string fileKeyName = "file";
            string contentType = "application/octet-stream";
            string requestAddress = string.Empty;
            // A shared home sends its upload to AdminRequestBaseUrl, and any other home sends it
            // to CommonPage.RequestHttpsHost.
            if (Config.Instance.Home.IsOthreShare)
            {
                requestAddress = Config.Instance.AdminRequestBaseUrl + "/" + RequestName;
            }
            else
            {
                requestAddress = CommonPage.RequestHttpsHost + "/" + RequestName;
            }

            // The boundary comes from the current tick count in hex, so it changes from call to
            // call; each part is opened with CRLF, "--" and this boundary.
            string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");
            byte[] boundarybytes = Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");

            var httpWebRequest2 = (HttpWebRequest) WebRequest.Create(requestAddress);
            httpWebRequest2.ContentType = "multipart/form-data; boundary=" + boundary;
            httpWebRequest2.Method = "POST";
            httpWebRequest2.KeepAlive = true;
            httpWebRequest2.Credentials = CredentialCache.DefaultCredentials;

            Stream memStream = null;
            FileStream fileStream = null;
            try
            {
            // The form is written straight into the request stream in this order: one part per
            // form field, then the file part with its header, then the closing boundary with the
            // trailing "--".
            memStream = httpWebRequest2.GetRequestStream();


            const string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";

            foreach (string key in nvc.Keys)
            {
                memStream.Write(boundarybytes, 0, boundarybytes.Length);
                string formitem = string.Format(formdataTemplate, key, nvc[key]);
                byte[] formitembytes = Encoding.UTF8.GetBytes(formitem);
                memStream.Write(formitembytes, 0, formitembytes.Length);
            }

            memStream.Write(boundarybytes, 0, boundarybytes.Length);

            const string headerTemplate =
                "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";
            // The filename in the file part header is the full local path given by the caller, not
            // just the file name.
            string header = string.Format(headerTemplate, fileKeyName, fullFileName, contentType);
            byte[] headerbytes = Encoding.UTF8.GetBytes(header);
            memStream.Write(headerbytes, 0, headerbytes.Length);

            fileStream = new FileStream(fullFileName, FileMode.Open, FileAccess.Read);
            var buffer = new byte[1024 * 4];
            int bytesRead;
            // The file is copied in 4 KB chunks until Read returns 0.
            while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                memStream.Write(buffer, 0, bytesRead);
            }

            fileStream.Close();


            byte[] boundarybytes2 = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
            memStream.Write(boundarybytes2, 0, boundarybytes2.Length);
            memStream.Close();
            }
            catch
            {
                return false;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }

                if (memStream != null)
                {
                    memStream.Close();
                }
            }
            WebResponse response = null;
            try
            {
                // The response body is parsed as a ResponsePack, and
                // UserCenterLogic.CheckNotEorrorMsg decides success; any network or parse
                // exception gives false.
                response = httpWebRequest2.GetResponse();
                Stream myResponseStream = response.GetResponseStream();
                var myStreamReader = new StreamReader(myResponseStream);
                string retString = myStreamReader.ReadToEnd();
                ResponsePack jRes = JsonConvert.DeserializeObject<ResponsePack>(retString);
                bool ok = UserCenterLogic.CheckNotEorrorMsg(jRes, requestAddress);
                return ok;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                    response = null;
                }

                httpWebRequest2 = null;
            }
        }

        #endregion

        #region Log 上传

        /// <summary>
        /// 日志备份功能
        /// </summary>
        /// <returns>上传是否成功</returns>
        public bool UpLoadLogBackup()
        {
            // With no log files there is nothing to send, and the method returns true without
            // touching the server.
            string LogPath = DirNameResourse.LogDirectory;
            if (RenvetoFileLogic.Current.GetFileFromDirectory(LogPath, true).Count == 0)
            {
                return true;
            }

            ProgressFormBar.Current.Start();
            ProgressFormBar.Current.SetMsg("正在上传Log文件");

            // The "##Option##" record is looked up in the full list, including option backups, and
            // created if it is missing; its id receives the logs.
            List<BackupListNameInfo> nameInfo = Current.GetBackupListNameFromDB(getOptionBackup: true);
            if (nameInfo == null)
            {
                ProgressFormBar.Current.Close();
                return false;
            }

            string backpid = string.Empty;
            for (int i = 0; i < nameInfo.Count; i++)
            {
                if (nameInfo[i].BackupName == "##Option##")
                {
                    backpid = nameInfo[i].Id;
                    break;
                }
            }

            if (backpid == string.Empty)
            {
                backpid = Current.CreatNewBackupNameToDB("##Option##");
                if (backpid == null)
                {
                    ProgressFormBar.Current.Close();
                    return false;
                }
            }

            // Logs are uploaded from the log directory with no name filter, and showBar is false
            // so the bar started here stays in use.
            bool ok = UpLoadBackupFileToDB(backpid, showBar: false, upPath: LogPath);
            if (ok)
            {
                try
                {
                    List<string> allLogFile = RenvetoFileLogic.Current.GetFileFromDirectory(LogPath, true);
                    // After a successful upload, once there are more than ten log files, names are
                    // sorted and the first ones deleted until nine remain, e.g. 12 files lose 3;
                    // errors here are ignored.
                    if (allLogFile.Count > 10)
                    {
                        allLogFile.Sort();
                        while (allLogFile.Count >= 10)
                        {
                            File.Delete(allLogFile[0]);
                            allLogFile.RemoveAt(0);
                        }
                    }
                }
                catch
                {
                }
            }


            ProgressFormBar.Current.Close();
            if (ok)
            {
                // The success tip is shown through RunMain, the same way the other tips in this
                // class are shown.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    ShowMsgControl ctrl = new ShowMsgControl(ShowMsgType.Tip, "Log上传成功", null, null);
                    ctrl.Show();
                });
            }

            return ok;
        }

        #endregion

        #region 功能备份

        /// <summary>
        /// 上传数据到功能备份
        /// </summary>
        /// <param name="fileName">备份的文件名</param>
        /// <param name="byteData">上传的字节数组</param>
        /// <returns>是否成功</returns>
        public bool UpLoadByteDataToOptionBackup(string fileName, byte[] byteData)
        {
            ProgressFormBar.Current.Start();
            ProgressFormBar.Current.SetMsg("正在上传文件");

            // The same find-or-create lookup for the "##Option##" record as in UpLoadLogBackup,
            // except each failure also shows a tip.
            List<BackupListNameInfo> nameInfo = Current.GetBackupListNameFromDB(getOptionBackup: true);
            if (nameInfo == null)
            {
                ProgressFormBar.Current.Close();
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    ShowMsgControl ctrl = new ShowMsgControl(ShowMsgType.Tip, "获取功能备份失败", null, null);
                    ctrl.Show();
                });
                return false;
            }

            string backpid = string.Empty;
            for (int i = 0; i < nameInfo.Count; i++)
            {
                if (nameInfo[i].BackupName == "##Option##")
                {
                    backpid = nameInfo[i].Id;
                    break;
                }
            }

            if (backpid == string.Empty)
            {
                backpid = CreatNewBackupNameToDB("##Option##");
                if (backpid == null)
                {
                    ProgressFormBar.Current.Close();
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        ShowMsgControl ctrl = new ShowMsgControl(ShowMsgType.Tip, "创建功能备份失败", null, null);
                        ctrl.Show();
                    });
                    return false;
                }
            }

            // The given bytes are sent as one file named fileName in a single request, with no
            // local file involved.
            FileInfoData fileItem = new FileInfoData();
            fileItem.BackupFileName = fileName;
            fileItem.BackupFileContent = byteData;
            var fileList = new List<FileInfoData>();
            fileList.Add(fileItem);
            bool ok = DoUpLoadInfoToDB(backpid, fileList);

            ProgressFormBar.Current.Close();
            if (!ok)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    ShowMsgControl ctrl = new ShowMsgControl(ShowMsgType.Tip, "文件上传失败", null, null);
                    ctrl.Show();
                });
                return false;
            }

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                ShowMsgControl ctrl = new ShowMsgControl(ShowMsgType.Tip, "文件上传成功", null, null);
                ctrl.Show();
            });
            return true;
        }

        /// <summary>
        /// 加载隐藏功能
        /// </summary>
        /// <returns>是否成功</returns>
        public bool LoadHideOption()
        {
            // HideOption is reset first, so every return below, success or failure, leaves only
            // the flags found on this call set.
            UserCenterResourse.HideOption = new HideOptionInfo();
            // Only users whose AuthorityNo is 1 or 2 have flags loaded; all others return true
            // with defaults.
            if ((UserCenterResourse.UserInfo.AuthorityNo != 1) && (UserCenterResourse.UserInfo.AuthorityNo != 2))
            {
                return true;
            }

            // IgnoreError is set for the lookups below and set back to false before each later
            // return.
            IMessageCommon.Current.IgnoreError = true;
            List<BackupListNameInfo> nameInfo = GetBackupListNameFromDB(getOptionBackup: true);
            if (nameInfo == null)
            {
                IMessageCommon.Current.IgnoreError = false;
                return false;
            }

            string backpid = string.Empty;
            for (int i = 0; i < nameInfo.Count; i++)
            {
                if (nameInfo[i].BackupName == "##Option##")
                {
                    backpid = nameInfo[i].Id;
                    break;
                }
            }

            // With no "##Option##" record there is nothing to find, which counts as success.
            if (backpid == string.Empty)
            {
                IMessageCommon.Current.IgnoreError = false;
                return true;
            }

            List<string> fileList = GetBackFileIDFromDB(backpid, false, null);
            if (fileList == null)
            {
                IMessageCommon.Current.IgnoreError = false;
                return false;
            }

            if (fileList.Count == 0)
            {
                IMessageCommon.Current.IgnoreError = false;
                return true;
            }

            //判读是否含有指定的文件
            string fineName = UserCenterLogic.EncryptPassword("HIDE_OPTION_KEY_PLACEHOLDER",
                "ShowOptionMenuFile" + UserCenterResourse.UserInfo.Account);
            if (fileList.Contains(fineName))
            {
                UserCenterResourse.HideOption.CenterHideMenu = 1;
            }

            fineName = UserCenterLogic.EncryptPassword("HIDE_OPTION_KEY_PLACEHOLDER",
                "DetailedLogFile" + UserCenterResourse.UserInfo.Account);
            if (fileList.Contains(fineName))
            {
                UserCenterResourse.HideOption.DetailedLog = 1;
            }

            fineName = UserCenterLogic.EncryptPassword("HIDE_OPTION_KEY_PLACEHOLDER",
                "DeviceHistoryFile" + UserCenterResourse.UserInfo.Account);
            if (fileList.Contains(fineName))
            {
                UserCenterResourse.HideOption.DeviceHistory = 1;
            }

            fineName = UserCenterLogic.EncryptPassword("HIDE_OPTION_KEY_PLACEHOLDER",
                "StartDebugAppFile" + UserCenterResourse.UserInfo.Account);
            if (fileList.Contains(fineName))
            {
                UserCenterResourse.HideOption.StartDebugApp = 1;
            }

            fineName = UserCenterLogic.EncryptPassword("HIDE_OPTION_KEY_PLACEHOLDER",
                "CheckDeviceTypeFile" + UserCenterResourse.UserInfo.Account);
            if (fileList.Contains(fineName))
            {
                UserCenterResourse.HideOption.CheckDeviceType = 1;
            }

            IMessageCommon.Current.IgnoreError = false;
            return true;
        }

        /// <summary>
        /// 加载指定BackupClassId的内容本地化
        /// </summary>
        /// <param name="BackupClassId">指定BackupClassId</param>
        /// <returns>是否成功</returns>
        public bool LoadAppBackupInfo(string BackupClassId)
        {
            // Restore order: download to the temp folder, note the current gateways, delete local
            // rooms, scenes, files, templates and auto-backup files, move the downloaded files
            // into the home directory, then reload memory.
            ProgressFormBar.Current.Start();
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uBackupFileListGetting));
            string backFile = GetBackFileFromDBAndSetToLocation(BackupClassId);
            // A failed download ends the restore before any local data is deleted.
            if (backFile == null)
            {
                ProgressFormBar.Current.Close();
                return false;
            }

            // The gateway list is read before deletion, so its live details can be written back
            // after the backup replaces the files.
            List<ZbGateway> Zblist = RenvetoGatewayLogic.Current.GetAllLocalGateway();

            RenvetoRoomLogic.Current.DeleteAllRoom();
            RenvetoSceneLogic.Current.DeleteAllLocalScene();
            RenvetoFileLogic.Current.DeleteAllLocationFile(false);
            TemplateCommonLogic.Current.DeleteAllLocalFile();
            RenvetoFileLogic.Current.MoveDirectoryFileToHomeDirectory(backFile, true);
            RenvetoAutoBackupLogic.DeleteAllAutoBackupFile();

            UserCenterLogic.RefreshAllMemory();
            
            // Only gateways present both before and after the restore are updated; each gets its
            // name, IP, firmware and hardware details and drive codes from the pre-restore copy,
            // and is saved again.
            foreach (ZbGateway item in Zblist)
            {
                ZbGateway gInfo = RenvetoGatewayLogic.Current.GetLocalGateway(item.GwId);
                if (gInfo != null)
                {
                    gInfo.GwName = item.GwName;
                    gInfo.GwIP = item.GwIP;
                    gInfo.LinuxHardVersion = item.LinuxHardVersion;
                    gInfo.LinuxImageType = item.LinuxImageType;
                    gInfo.LinuxFirmwareVersion = item.LinuxFirmwareVersion;
                    gInfo.CoordinatorFirmwareVersion = item.CoordinatorFirmwareVersion;
                    gInfo.CoordinatorHardVersion = item.CoordinatorHardVersion;
                    gInfo.CoordinatorImageId = item.CoordinatorImageId;
                    gInfo.DriveCodeList.Clear();
                    gInfo.DriveCodeList.AddRange(item.DriveCodeList);
                    gInfo.ReSave();
                }
            }

            ProgressFormBar.Current.Close();
            return true;
        }

        /// <summary>
        /// 删除指定UID的备份缓存
        /// </summary>
        /// <param name="BackupClassId">UID</param>
        /// <returns>是否成功</returns>
        public bool DeleteDbBackupData(string BackupClassId)
        {
            // Only the backup id and token are sent, and the server's status result is returned.
            var parm = new LoadBackInfoPra();
            parm.BackupClassId = BackupClassId;
            parm.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
            bool res = UserCenterLogic.GetResultStatuByRequestHttps("App/DelHomeAppGatewayName", true, parm);
            return res;
        }

        #endregion

        #region 备份专用

        /// <summary>
        /// 判断是否带有这些关键字用于不上传
        /// </summary>
        /// <param name="file">文件名</param>
        /// <returns>是否不上传</returns>
        public bool IsNotUpLoadFile(string file)
        {
            // Matches by name prefix only, so "Room_1" is excluded from a full backup while
            // "MyRoom_1" is uploaded.
            if (file.StartsWith("Device_") ||
                file.StartsWith("Gateway_") ||
                file.StartsWith("Room_") ||
                file.StartsWith("Scene_")
            )
            {
                return true;
            }

            return false;
        }

        #endregion

        #region 备份专用内部处理

        /// <summary>
        /// 判断路径是否位于指定目录之内
        /// </summary>
        /// <param name="directory">目录</param>
        /// <param name="fullPath">路径</param>
        /// <returns>是否位于目录之内</returns>
        private static bool IsPathInsideDirectory(string directory, string fullPath)
        {
            // The base directory is made absolute (an empty one becomes the current directory) and
            // given exactly one trailing separator, so "/a/b" does not match "/a/bc/x" in the
            // ordinal prefix check.
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(directory) ? "." : directory)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(fullPath).StartsWith(baseDir, StringComparison.Ordinal);
        }

        /// <summary>
        /// 获取BASE64
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>返回BASE64</returns>
        private string GetBase64Text(string fileName)
        {
            // When fileName is already rooted, Path.Combine returns it unchanged, so the full path
            // from UpLoadBigBackupFileToDB is read as is; only relative names resolve under the
            // root folder.
            string filePath = Config.Instance.FullPath;
            string filenameN = Path.Combine(filePath, fileName);
            FileStream fs = File.OpenRead(filenameN);

            // The whole file is read into one array sized to its length before it is encoded.
            var bytes = new Byte[fs.Length];
            fs.Read(bytes, 0, bytes.Length);
            fs.Close();
            string base64 = Convert.ToBase64String(bytes);
            return base64;
        }

        #endregion
    }
}
