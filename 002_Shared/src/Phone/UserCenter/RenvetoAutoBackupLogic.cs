/*
 * Tracks local changes for automatic cloud backup. Edited files are copied into an auto-backup
 * directory, and deletions are recorded as empty marker files in a separate delete directory.
 * AddOrEditorFile and DeleteFile keep a file name in at most one of the two.
 * DoUpLoadAutoBackupDataByHand uploads home files one request each, then sends the deletion list,
 * clearing each directory only after its step succeeds. SynchronizeDbAutoBackupData downloads the
 * latest cloud backup once, guarded by a check file. The prompt logic decides whether to show the
 * backup form from pending changes and a JSON setting saved on disk.
 */
using Newtonsoft.Json;
using Shared.Common;
using Shared.Phone.TemplateData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Shared.Phone.UserCenter
{
    public class RenvetoAutoBackupLogic
    {
        /// <summary>
        /// Returns 0 when neither directory has pending entries, without showing the progress bar.
        /// Returns -1 if the upload or the remote delete fails, and 1 when both succeed. Once
        /// started, the progress bar is closed on every return path.
        /// </summary>
        public static int DoUpLoadAutoBackupDataByHand()
        {
            var listFileEditor = GetAutoBackupEditorFile();
            var listFileDelete = GetAutoBackupDeleteFile();
            if (listFileEditor.Count == 0 && listFileDelete.Count == 0)
            {
                return 0;
            }
            ProgressFormBar.Current.Start();
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uBackupFileUploading));
            // Uploads run before deletes, so a failed upload returns -1 without sending the
            // deletion list and leaves the delete markers for a later attempt.
            var result = UpLoadBackupFileToDB(listFileEditor);
            if (!result)
            {
                ProgressFormBar.Current.Close();
                return -1;
            }
            result = DoDeleteFileFromDB(listFileDelete);
            if (!result)
            {
                ProgressFormBar.Current.Close();
                return -1;
            }
            ProgressFormBar.Current.Close();
            return 1;
        }
        /// <summary>
        /// listFile holds names from the auto-backup directory; it decides which images are sent
        /// and which pending copies are removed afterwards.
        /// </summary>
        private static bool UpLoadBackupFileToDB(List<string> listFile)
        {
            var directory=Config.Instance.FullPath;
            var templateName=TemplateCommonLogic.Current.GetNewTemplateFileName(new DateTime(2000, 12, 31, 12, 59, 57));
            // A template snapshot is written and moved into the home directory so the directory
            // scan below picks it up and uploads it with the other files; a failed move is only
            // logged.
            var templatePath = TemplateCommonLogic.Current.SaveTemplateDataToFile(templateName, "HomeTemplate");
            var newTemplatePath = Path.Combine(directory, templateName);
            try
            {
                File.Move(templatePath, newTemplatePath);
            }catch(Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex, "移动模板失败");
            }

            var listHomeFile = RenvetoFileLogic.Current.GetRootPathListFile();
            var listHomeFileFilter = new List<string>();
            foreach(var item in listHomeFile)
            {
                if (RenvetoBackupLogic.Current.IsNotUpLoadFile(item))
                    continue;
                // Non-image files in the home directory are uploaded whether or not they changed;
                // .png files go only if listed in the auto-backup directory.
                if(item.EndsWith(".png") && !listFile.Contains(item))
                {
                    //图片只上传自动备份中的数据
                    continue;
                }
                listHomeFileFilter.Add(item);
            }
            var totalCount=listHomeFileFilter.Count;
            for (var i=0;i< listHomeFileFilter.Count; i++)
            {
                var file = listHomeFileFilter[i];
                FileInfoData fileData = new FileInfoData();
                fileData.BackupFileName = file;
                // A file whose content reads as null is skipped without aborting the upload; its
                // progress step is not reported, but the next file sets the value by index anyway.
                fileData.BackupFileContent = RenvetoFileLogic.Current.ReadFileByteContent(Path.Combine(directory, file));
                if (fileData.BackupFileContent == null)
                    continue;
                UpLoadDataPra pra = new UpLoadDataPra();
                pra.HomeId = Config.Instance.Home.Id;
                // Each request carries exactly one file, so 10 filtered files mean 10 HTTPS calls,
                // with progress going from 1/10 to 10/10.
                pra.UploadSubFileLists = new List<FileInfoData>() { fileData };
                pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                var result= UserCenterLogic.GetResultStatuByRequestHttps("App/HomeAppAutoDataBackup", true, pra, null, true);
                // The first failing request stops the loop; files already sent stay uploaded and
                // the auto-backup directory is not cleared.
                if (!result)
                {
                    RenvetoFileLogic.Current.DeleteFile(newTemplatePath);
                    return result;
                }
                ProgressFormBar.Current.SetValue(i + 1, totalCount);
            }
            // The moved template is removed after the uploads, whether they succeed or fail.
            RenvetoFileLogic.Current.DeleteFile(newTemplatePath);

            //上传成功清空自动上传目录，如果整体失败则不进行清空
            var path = DirNameResourse.AutoBackupDirectory;
            // Only names captured at the start are removed, so a file added to the directory
            // during the upload stays pending.
            foreach (var file in listFile)
            {
                var upFile = Path.Combine(path, file);
                RenvetoFileLogic.Current.DeleteFile(upFile);
            }

            return true;
        }
        private static bool DoDeleteFileFromDB(List<string> listData)
        {
            if (listData.Count == 0)
                return true;
            // The target backup class is the first entry of this list, the same query
            // SynchronizeDbAutoBackupData uses to find the backup to download.
            var listInfo = RenvetoBackupLogic.Current.GetBackupListNameFromDB(1, null, false);
            // With no cloud backup the method reports success but leaves the delete markers in
            // place.
            if (listInfo == null || listInfo.Count == 0)
                return true;
            var id = listInfo[0].Id;

            DeleteFilePra pra = new DeleteFilePra();
            pra.BackupClassId = id;
            pra.HomeId = Config.Instance.Home.Id;
            pra.DeleteFileNameLists = listData;
            pra.LoginAccessToken = UserCenterLogic.GetConnectMainToken();

            var result = UserCenterLogic.GetResultStatuByRequestHttps("App/DeleteAppBackupFile", true, pra, null, true);
            if (!result)
                return result;

            // Markers are removed only after the server accepted the whole list in a single
            // request.
            var path = DirNameResourse.AutoBackupdeleteDirectory;
            foreach (var file in listData)
            {
                var delePath = Path.Combine(path, file);
                RenvetoFileLogic.Current.DeleteFile(delePath);
            }
            return true;
        }
        public static List<string> GetAutoBackupEditorFile()
        {
            var path = DirNameResourse.AutoBackupDirectory;
            return RenvetoFileLogic.Current.GetFileFromDirectory(path,true);
        }
        public static List<string> GetAutoBackupDeleteFile()
        {
            var path = DirNameResourse.AutoBackupdeleteDirectory;
            return RenvetoFileLogic.Current.GetFileFromDirectory(path,true);
        }
        /// <summary>
        /// Only the bare file name is kept, so a full path under the home directory works too. Any
        /// delete marker is removed first, so a file deleted and then recreated is uploaded rather
        /// than deleted remotely.
        /// </summary>
        public static void AddOrEditorFile(string fileName)
        {
            fileName=Path.GetFileName(fileName);
            var path = DirNameResourse.AutoBackupDirectory;
            if(!Directory.Exists(path))
            {
                RenvetoFileLogic.Current.CreatAllUserCenterDirectory();
            }
            var path2 = DirNameResourse.AutoBackupdeleteDirectory;
            var newpath2 = Path.Combine(path2, fileName);
            RenvetoFileLogic.Current.DeleteFile(newpath2);

            var fullPath = Config.Instance.FullPath;
            var oldPath = Path.Combine(fullPath, fileName);
            var newPath = Path.Combine(path, fileName);
            // This copy acts as the pending marker; UpLoadBackupFileToDB reads the content from
            // the home directory, not from this copy.
            RenvetoFileLogic.Current.CopyFile(oldPath, newPath);
        }
        /// <summary>
        /// Records a deletion as an empty file with the same name in the delete directory and drops
        /// any pending edit copy, so the name is sent to DeleteAppBackupFile instead of being
        /// uploaded.
        /// </summary>
        public static void DeleteFile(string fileName)
        {
            fileName=Path.GetFileName(fileName);
            var path = DirNameResourse.AutoBackupdeleteDirectory;
            var newPath = Path.Combine(path, fileName);
            // File.Create overwrites an existing marker, so deleting the same name twice still
            // leaves one marker.
            var filestream = File.Create(newPath);
            filestream.Close();
            path = DirNameResourse.AutoBackupDirectory;
            newPath = Path.Combine(path, fileName);
            RenvetoFileLogic.Current.DeleteFile(newPath);
        }
        /// <returns>1代表下载成功，0代表无需下载，-1代表下载失败，2代表云端没有自动备份数据</returns>
        public static int SynchronizeDbAutoBackupData()
        {
            // Users with AuthorityNo 3 get the shared-content sync instead, return 1 and never
            // touch the check file.
            if(UserCenterResourse.UserInfo.AuthorityNo==3)
            {
                RenvetoShardLogic.Current.SynchronizeDbSharedContent();
                return 1;
            }
            // An existing check file means a download already happened or the cloud had nothing;
            // the method returns 0 without contacting the server.
            var path = DirNameResourse.AutoDownLoadBackupCheckFile;
            if (File.Exists(path))
                return 0;

            var listInfo = RenvetoBackupLogic.Current.GetBackupListNameFromDB(1, null, false);
            // A null list means the request failed; no check file is created, so the next call
            // retries.
            if (listInfo == null)
                return -1;

            if (listInfo.Count == 0)
            {
                // Creating the check file here stops later calls from asking the server again
                // while it exists.
                var file = File.Create(path);
                file.Close();
                return 2;
            }

            //有备份数据且未下载备份
            var id = listInfo[0].Id;
            ProgressFormBar.Current.Start();
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uAccountDataIsSynchronizing));
            var fileName = RenvetoBackupLogic.Current.GetBackFileFromDBAndSetToLocation(id,false);
            if (fileName == null)
            {
                File.Delete(path);
                ProgressFormBar.Current.Close();
                return -1;
            }
            // Local home files are cleared only after the download succeeded, and are then
            // replaced by the downloaded files.
            RenvetoFileLogic.Current.DeleteAllLocationFile(false);
            RenvetoFileLogic.Current.MoveDirectoryFileToHomeDirectory(fileName, true);

            var fileD = File.Create(path);
            fileD.Close();
            // These run after the move, so the home object and the template-based recovery work on
            // the downloaded files.
            UserCenterLogic.RefreshHomeObject();
            TemplateCommonLogic.Current.RecoverDataByTemplateBinFile();
            TemplateCommonLogic.Current.CreatDeviceAndGatewayFileFromMemoryByForce();
            ProgressFormBar.Current.Close();
            return 1;
        }

        /// <summary>
        /// Deleting and recreating both directories discards every pending edit and deletion
        /// without uploading anything.
        /// </summary>
        public static void DeleteAllAutoBackupFile()
        {
            var path = DirNameResourse.AutoBackupDirectory;
            RenvetoFileLogic.Current.DeleteDirectory(path);
            RenvetoFileLogic.Current.CreateDirectory(path, true);
            path = DirNameResourse.AutoBackupdeleteDirectory;
            RenvetoFileLogic.Current.DeleteDirectory(path);
            RenvetoFileLogic.Current.CreateDirectory(path, true);
        }

        /// <summary>
        /// An existing setting is loaded first, so a call with day -1 changes only NotPrompted and
        /// keeps the saved interval and start date. Passing a day resets OldDay to today.
        /// </summary>
        public static void SaveBackupNotPrompted(bool notPrompted,int day=-1)
        {
            var path = DirNameResourse.AutoBackupNotPromptedFile;
            BackupNotPrompted pro = null;
            if (File.Exists(path))
            {
                var content = RenvetoFileLogic.Current.ReadFileByteContent(path);
                pro=JsonConvert.DeserializeObject<BackupNotPrompted>(Encoding.UTF8.GetString(content));
            }
            if (pro == null)
                pro = new BackupNotPrompted();
            pro.NotPrompted = notPrompted;
            if(day!=-1)
            {
                pro.OldDay = DateTime.Now.ToString("yyyy-MM-dd");
                pro.Day = day;
            }
            
            RenvetoFileLogic.Current.SaveFileContent(path, pro);
        }

        /// <summary>
        /// Serialized as JSON to AutoBackupNotPromptedFile. Day 0 means no waiting interval, and
        /// OldDay is the yyyy-MM-dd date the interval started.
        /// </summary>
        class BackupNotPrompted
        {
            public bool NotPrompted=false;
            public int Day = 0;
            public string OldDay=string.Empty;
        }

        /// <summary>
        /// The form is shown on the main thread only when the user is not AuthorityNo 3, changes
        /// are pending and the saved prompt setting allows it.
        /// </summary>
        public static void ShowAutoBackupPromptedForm()
        {
            if(UserCenterResourse.UserInfo.AuthorityNo==3)
            {
                return;
            }

            if(!CheckAutoBackupFileIsChanged())
            {
                return;
            }

            if (CheckCanShowAutoBackupForm())
            {
                RenvetoThreadLogic.Current.RunMain(()=>
                {
                    RenvetoBackup.RenvetoAutoBackupForm form = new RenvetoBackup.RenvetoAutoBackupForm();
                    form.AddForm();
                },ShowErrorMode.YES);
            
            }
        }

        /// <summary>
        /// Any deletion counts as a change. An edit counts only if some file neither starts with
        /// "House_" nor is "Room_Favorite.json", so edits limited to those files do not trigger the
        /// prompt.
        /// </summary>
        private static bool CheckAutoBackupFileIsChanged()
        {
            var listFile = RenvetoFileLogic.Current.GetFileFromDirectory(DirNameResourse.AutoBackupDirectory, true);
            var listFileDelete = GetAutoBackupDeleteFile();
            if (listFile.Count == 0 && listFileDelete.Count == 0)
            {
                return false;
            }
            if(listFileDelete.Count>0)
            {
                return true;
            }
            foreach(var file in listFile)
            {
                if (!file.StartsWith("House_") && file != "Room_Favorite.json")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Without a settings file the prompt is allowed.
        /// </summary>
        private static bool CheckCanShowAutoBackupForm()
        {
            var path = DirNameResourse.AutoBackupNotPromptedFile;
            if (!File.Exists(path))
            {
                return true;
            }
            BackupNotPrompted pro = null;
            var content = RenvetoFileLogic.Current.ReadFileByteContent(path);
            pro = JsonConvert.DeserializeObject<BackupNotPrompted>(Encoding.UTF8.GetString(content));
            if (pro.NotPrompted)
            {
                return false;
            }
            if (pro.Day == 0)
                return true;
            // Counts whole days since OldDay. If the interval was saved 2 days and some hours ago,
            // Days is 2 and Day 3 still suppresses the form; a day later Days reaches 3 and it
            // returns true.
            var oldDay=Convert.ToDateTime(pro.OldDay);
            var day=(DateTime.Now - oldDay).Days;
            if (day >= pro.Day)
                return true;
            return false;

        }
    }
}
