/*
 * A singleton helper for the app's local file storage. Objects are serialized to JSON, text is
 * encoded as UTF-8, and the bytes are written to a file; reads go the reverse way, so a missing or
 * unreadable file comes back as null. Directory helpers create, clear, list, copy and move folder
 * contents. Moving into the root at Config.Instance.FullPath hands files whose names start with
 * "ModelData_" to the template logic instead of moving them. Many failures are swallowed or only
 * logged through RenvetoLogLogic, so callers see them as null, false or an unchanged disk rather
 * than as exceptions.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Text;
using System.IO.Compression;

namespace Shared.Phone.UserCenter
{
    public class RenvetoFileLogic
    {
        /// <summary>
        /// The single shared instance, created on the first read of Current and reused after that.
        /// </summary>
        private static RenvetoFileLogic m_Current;

        public static RenvetoFileLogic Current
        {
            get
            {
                if (m_Current == null)
                    m_Current = new RenvetoFileLogic();

                return m_Current;
            }
        }

        //创建所有需要的文件夹
        public void CreatAllUserCenterDirectory()
        {
            CreateDirectory(DirNameResourse.LocalMemoryDirectory);
            CreateDirectory(DirNameResourse.AutoBackupDirectory);
            CreateDirectory(DirNameResourse.AutoBackupdeleteDirectory);
            CreateDirectory(DirNameResourse.DownLoadBackupTempDirectory);
            CreateDirectory(DirNameResourse.SafeguardAlarmDirectory);
            CreateDirectory(DirNameResourse.DownLoadShardDirectory);
            CreateDirectory(DirNameResourse.LogDirectory);
            CreateDirectory(DirNameResourse.LocalTemplateDirectory);
            CreateDirectory(DirNameResourse.AllResidenceTemplateDirectory);
            // When the account has no picture path set, this step is skipped, so no folder is
            // requested for it.
            if (UserCenterResourse.AccountOption.UserPictruePath != string.Empty)
            {
                CreateDirectory(UserCenterResourse.AccountOption.UserPictruePath);//只到当前头像的文件夹,没有的话就创建
            }
        }

        //保存对象文件内容
        public void SaveFileContent(string fullName, object obj)
        {
            // The chain runs object to JSON string to UTF-8 bytes to SaveByteToFile, so a write
            // failure at the end is silent here as well.
            string jsonStr = JsonConvert.SerializeObject(obj);
            SaveTextToFile(fullName, jsonStr);
        }

        //保存文本内容到文件
        public void SaveTextToFile(string fullName, string textValue)
        {
            byte[] data = Encoding.UTF8.GetBytes(textValue);
            SaveByteToFile(fullName, data);
        }

        //保存字节流到文件
        public void SaveByteToFile(string fullName, byte[] byteData)
        {
            // Null data writes nothing and leaves any existing file as it was. An empty array
            // still creates or truncates the file, because FileMode.Create is used below.
            if (byteData == null)
            {
                return;
            }

            FileStream stream = null;
            try
            {
                // FileMode.Create replaces an existing file's content. Exceptions such as a
                // missing parent folder are caught and dropped, so the caller cannot tell that the
                // write did not happen.
                stream = new FileStream(fullName, FileMode.Create, FileAccess.Write);
                stream.Write(byteData, 0, byteData.Length);
                stream.Flush();
            }
            catch
            {

            }
            finally
            {
                // Runs after both success and failure, so the handle is released even when Write
                // threw.
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        //读取文件文本内容
        public string ReadFileTextContent(string fullName)
        {
            byte[] data = ReadFileByteContent(fullName);
            // A missing or unreadable file gives null, not an empty string, so callers must check
            // for null.
            if (data == null)
            {
                return null;
            }

            return Encoding.UTF8.GetString(data);
        }

        //读取文件的二进制数组
        public byte[] ReadFileByteContent(string fullName)
        {
            // A missing file returns null before any stream is opened.
            if (!File.Exists(fullName))
            {
                return null;
            }

            FileStream stream = null;
            try
            {
                stream = new FileStream(fullName, FileMode.Open, FileAccess.Read);
                // The buffer is sized to the whole file length and filled by one Read call.
                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, bytes.Length);
                return bytes;
            }
            catch
            {

            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            // Reached only when opening or reading threw inside the try.
            return null;
        }

        /// <summary>
        /// Creates the folder if it is missing and logs any failure. If the folder exists and clear
        /// is true, the files directly inside it are deleted, but subfolders are not. DeleteFile
        /// swallows its errors, so some files can remain.
        /// </summary>
        public void CreateDirectory(string fullDirectory, bool clear = false)
        {
            if (!Directory.Exists(fullDirectory))
            {
                try
                {
                    Directory.CreateDirectory(fullDirectory);
                }
                catch (Exception ex)
                {
                    RenvetoLogLogic.Current.WriteLog(ex, "创建文件夹失败:" + fullDirectory);
                }
            }
            else
            {
                if (clear)
                {
                    string[] allFile = Directory.GetFiles(fullDirectory);
                    foreach (string item in allFile)
                    {
                        DeleteFile(item);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes recursively with all contents. A missing folder does nothing, and errors are
        /// logged rather than thrown.
        /// </summary>
        public void DeleteDirectory(string fullDirectory)
        {
            if (Directory.Exists(fullDirectory))
            {
                try
                {
                    Directory.Delete(fullDirectory, true);
                }
                catch (Exception ex)
                {
                    RenvetoLogLogic.Current.WriteLog(ex, "删除文件夹失败:" + fullDirectory);
                }
            }
        }

        /// <summary>
        /// Lists only top-level files. With onlyFileName, the first directory.Length + 1 characters
        /// are cut off, so directory "/a/b" and file "/a/b/x.json" give "x.json"; the +1 removes
        /// the separator after a directory passed without a trailing one. A missing folder gives an
        /// empty list, and a failure part way through gives the names gathered so far.
        /// </summary>
        public List<string> GetFileFromDirectory(string directory, bool onlyFileName = true)
        {
            if (!Directory.Exists(directory))
            {
                return new List<string>();
            }
            
            List<string> templateList = new List<string>();
            try
            {
                string[] allFile = Directory.GetFiles(directory);
                foreach (var file in allFile)
                {
                    string tempName = file;
                    if(onlyFileName)
                    {
                        tempName = tempName.Substring(directory.Length + 1);
                    }

                    templateList.Add(tempName);
                }
            }
            catch(Exception ex)
            {
                RenvetoLogLogic.Current.WriteLog(ex, "");
            }

            return templateList;
        }

        //得到根目录下的文件
        public List<string> GetRootPathListFile()
        {
            // Returns bare file names of the top level of the install root, not full paths.
            return GetFileFromDirectory(Shared.Common.Config.Instance.FullPath);
        }

        //把文件夹的文件移到根目录
        public  void  MoveDirectoryFileToHomeDirectory(string fulldirectory, bool deleteDirectory = false)
        {
            // A missing source folder makes the whole call a no-op, and deleteDirectory is not
            // applied either.
            if (!Directory.Exists(fulldirectory))
            {
                return;
            }

            string[] allFile = Directory.GetFiles(fulldirectory);


            List<string> allName = new List<string>();
            foreach (var engine in allFile)
            {
                // The same prefix trimming as GetFileFromDirectory, giving names relative to the
                // source folder.
                string fileName = engine.Substring(fulldirectory.Length + 1);
                allName.Add(fileName);
            }

            //处理
            string targetDir = Shared.Common.Config.Instance.FullPath;

            foreach (var engine in allName)
            {
                // Template data files are restored through the template logic from their source
                // path and are not moved into the root. They stay in the source folder unless that
                // folder is deleted below.
                if (engine.StartsWith("ModelData_"))
                {
                    //还原当前
                    Shared.Phone.TemplateData.TemplateCommonLogic.Current.CopyTemplateFileToLocalDirectory2(Path.Combine(fulldirectory, engine));
                }
                else
                {
                    string fromPath = Path.Combine(fulldirectory, engine);
                    string toPath = Path.Combine(targetDir, engine);
                    // Every other file goes to the root under the same name, through
                    // MoveFileToDirectory's copy-then-move handling.
                    MoveFileToDirectory(fromPath, toPath);
                }
            }

            // Removes the source folder recursively, including any ModelData_ files that were only
            // copied out.
            if (deleteDirectory)
            {
                DeleteDirectory(fulldirectory);
            }
        }

        /// <summary>
        /// Creates the target if needed, then copies only top-level files, overwriting same-named
        /// files there.
        /// </summary>
        public void CopyDirectoryFileToDirectory(string fullDirectory, string targetDirectory)
        {
            if (!Directory.Exists(targetDirectory))
            {
                CreateDirectory(targetDirectory);
            }

            List<string> sourceList = GetFileFromDirectory(fullDirectory);
            foreach (var engine in sourceList)
            {
                string sourceFile = Path.Combine(fullDirectory, engine);
                string targetFile = Path.Combine(targetDirectory, engine);
                CopyFile(sourceFile, targetFile);
            }
        }

        #region 文件拷贝、移动、删除

        //删除文件
        public bool DeleteFile(string fullName)
        {
            // True means the file is no longer there, including when it never existed. False is
            // returned only when File.Delete threw.
            if (File.Exists(fullName))
            {
                try
                {
                    File.Delete(fullName);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        //移动文件
        public void MoveFileToDirectory(string oldFile, string newFile)
        {
            if (File.Exists(oldFile))
            {
                // An existing target is first overwritten by a copy of the source, so the target
                // holds the new content even if the move that follows fails and is only logged.
                if (File.Exists(newFile))//目标文件存在先拷贝
                {
                    CopyFile(oldFile, newFile);
                }

                try
                {
                    File.Move(oldFile, newFile);
                }
                catch (Exception ex)
                {
                    RenvetoLogLogic.Current.WriteLog(ex, "移动失败,原文件:" + oldFile + "\r\n目标文件:" + newFile);
                }
            }
        }

        //拷贝文件
        public void CopyFile(string oldFile, string newFile)
        {
            if (File.Exists(oldFile))
            {
                try
                {
                    // Overwrite is enabled, so an existing target is replaced. A missing source is
                    // skipped without logging.
                    File.Copy(oldFile, newFile, true);
                }
                catch (Exception ex)
                {
                    RenvetoLogLogic.Current.WriteLog(ex, "复制失败,原文件:" + oldFile + "\r\n目标文件:" + newFile);
                }
            }
        }

        #endregion


        //清理无效文件,all=true表示全部清除
        //false表示只清除网关配置搜索的文件(用在校验不成功的时候还原,以免模板没有导入成功)
        public void DeleteAllLocationFile(bool all = true)
        {
            // A missing install root returns without doing anything.
            string install = Shared.Common.Config.Instance.FullPath;
            if (!Directory.Exists(install))
            {
                return;
            }
            
            List<string> localRootDirectoryList = GetFileFromDirectory(install);
            foreach (var engine in localRootDirectoryList)
            {
                // With all true, every top-level file is deleted. With all false, IsNotDeleteFile
                // keeps some files: "House_1.json" is kept, while a name like "Room_1.json" is
                // deleted.
                if (all || !IsNotDeleteFile(engine))
                {
                    DeleteFile(Path.Combine(install, engine));
                }
            }

            if (all)
            {
                // This recursive delete is not wrapped in try, so its exceptions reach the caller.
                Directory.Delete(install, true);
            }
        }

        //对于配置做的清理不删除的文件
        private bool IsNotDeleteFile(string fileName)
        {
            // An exact, case-sensitive match on the bare name. Any name with the "House_" prefix
            // is also kept.
            if (fileName == "Config.json")
            {
                return true;
            }
            if (fileName.StartsWith("House_"))
            {
                return true;
            }
            return false;
        }
    }
}
