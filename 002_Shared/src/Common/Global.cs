/*
 * Runs file operations against the current home's directory, Config.Instance.FullPath, so each
 * call depends on the Guid and HomeId set at that moment; changing HomeId changes which folder the
 * methods touch. Only the write creates the directory when it is missing; reads, listings, deletes
 * and existence checks work on whatever is already there. CreateHomeDirectory instead builds the
 * folder for a home id passed in by the caller.
 */
using System.Collections.Generic;
using Shared.Phone.UserCenter;

namespace Shared.Common
{
    public class Global
    {
        public static byte[] ReadFileByHomeId(string fileName)
        {
            string file = System.IO.Path.Combine(Config.Instance.FullPath, fileName);

            return Shared.IO.FileUtils.ReadFile(file);
        }

        /// <summary>
        /// Returns bare file names by cutting off the directory plus one separator. For example,
        /// with path /r/g/h, the file /r/g/h/Scene_1.json becomes Scene_1.json. A missing directory
        /// yields an empty list.
        /// </summary>
        public static List<string> FileListByHomeId()
        {
            List<string> list = new List<string>();
            string path = Config.Instance.FullPath;

            if (!System.IO.Directory.Exists(path))
            {
                return new List<string>();
            }

            string[] files = System.IO.Directory.GetFiles(path);
            foreach (string file in files)
            {
                string pureFile = file.Substring(path.Length + 1);
                System.Console.WriteLine(pureFile);
                list.Add(pureFile);
            }
            return list;
        }

        public static void WriteFileByBytesByHomeId(string fileName, byte[] bytes)
        {
            if (!System.IO.Directory.Exists(Config.Instance.FullPath))
            {
                System.IO.Directory.CreateDirectory(Config.Instance.FullPath);
            }

            string file = System.IO.Path.Combine(Config.Instance.FullPath, fileName);

            Shared.IO.FileUtils.WriteFileByBytes(file, bytes);
        }

        public static void DeleteFilebyHomeId(string fileName)
        {
            string file = System.IO.Path.Combine(Config.Instance.FullPath, fileName);

            System.IO.File.Delete(file);
        }

        public static bool IsExistsByHomeId(string fileName)
        {
            string file = System.IO.Path.Combine(Config.Instance.FullPath, fileName);

            return System.IO.File.Exists(file);
        }

        /// <summary>
        /// Does nothing when the two names match or the source file does not exist. Otherwise it
        /// first removes any existing target, since FileInfo.MoveTo fails when the destination
        /// already exists.
        /// </summary>
        public static void ReNameFileByHomeId(string oldFilePath, string newFilePath)
        {
            if (oldFilePath == newFilePath)
            {
                return;
            }

            System.IO.FileInfo fileInfo = new System.IO.FileInfo(System.IO.Path.Combine(Config.Instance.FullPath, oldFilePath));
            if (fileInfo.Exists)
            {
                DeleteFilebyHomeId(newFilePath);
                fileInfo.MoveTo(System.IO.Path.Combine(Config.Instance.FullPath, newFilePath));
            }
        }

        /// <summary>
        /// Uses the given homeId rather than Config.Instance.HomeId, so a home's folder can be
        /// prepared before that home becomes the current one.
        /// </summary>
        public static void CreateHomeDirectory(string homeId)
        {
            string temppath = System.IO.Path.Combine(Shared.IO.FileUtils.RootPath, Config.Instance.Guid, homeId);
            if (!System.IO.Directory.Exists(temppath))
            {
                System.IO.Directory.CreateDirectory(temppath);
            }
        }
    }

}
