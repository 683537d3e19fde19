/*
 * Appends timestamped text entries to log files. WriteOtherText writes to any given path, may
 * delete the file first and may encrypt the entry. WriteLog picks a target file from a numeric
 * code, holds a lock while writing, and ignores every I/O error. The exception overload of
 * WriteLog sends its text to the daily error file. GetLogFile builds those daily file names from
 * the account and the current date, then encrypts them.
 */
using System;
using System.IO;
using System.Text;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 对log/sendAndReceiveData下的文件进行操作
    /// </summary>
    public class RenvetoLogLogic
    {
        /// <summary>
        /// Only WriteLog takes this lock; WriteOtherText writes without it.
        /// </summary>
        private object objLock = new object();
        private static RenvetoLogLogic m_Current;
        public static RenvetoLogLogic Current
        {
            get
            {
                if (m_Current == null)
                    m_Current = new RenvetoLogLogic();
                return m_Current;
            }
        }

        #region 其他目录的写入文件
        public void WriteOtherText(string fullName, string i_text, bool deleteFile, bool encrypt)
        {
            // The writer opens in append mode, so deleting first leaves the file holding only this
            // entry.
            if (deleteFile)
            {
                RenvetoFileLogic.Current.DeleteFile(fullName);
            }
            StreamWriter objStream = null;
            try
            {
                string text = "[" + DateTime.Now.ToString("yyyyMMdd HH:mm:ss") + "] " + i_text;
                // The timestamp is encrypted together with the text, but the newlines added
                // afterwards stay plain, so encrypted entries stay separated.
                if (encrypt)
                {
                    text = UserCenterLogic.EncryptPassword("ENCR_KEY", text);
                }
                text = "\r\n" + text + "\r\n";
                objStream = new StreamWriter(fullName, true, System.Text.Encoding.UTF8);
                objStream.WriteLine(text);
            }
            catch
            {

            }
            finally
            {
                if (objStream != null)
                {
                    objStream.Close();
                }
                objStream = null;
            }
        }
        #endregion
        #region 下面是写log/log文件方法

        /// <summary>
        /// 自己代码错误的log
        /// </summary>
        public void WriteLog(Exception ex, string appendMsg = "")
        {
            // For appendMsg "Save" the entry reads "Save", the exception message and then the
            // stack trace, one per line; code -1 skips the DetailedLog check.
            string msg = appendMsg == "" ? string.Empty : appendMsg + "\r\n";
            msg = msg + ex.Message + "\r\n";
            msg += ex.StackTrace;
            WriteLog(-1, msg);
        }

        /// <summary>
        /// 写log文件
        /// </summary>
        /// <param type="int">
        /// 1:log文件
        /// </param>
        public void WriteLog(int div, string strLog)
        {
            lock (objLock)
            {
                // Code 1 is detail logging and is written only while DetailedLog is not 0.
                if (div == 1 && UserCenterResourse.HideOption.DetailedLog == 0)
                {
                    return;
                }

                StreamWriter objStream = null;
                try
                {
                    string logFile = string.Empty;
                    // Codes 1 and -1 go to per-day files in LogDirectory, while 2 and 3 go to
                    // fixed files; any other code leaves the path empty, so opening the writer
                    // throws, the catch swallows it, and nothing is written.
                    if (div == 1 || div == -1)
                    {
                        string fileName = GetLogFile(div);
                        logFile = System.IO.Path.Combine(DirNameResourse.LogDirectory, fileName);
                    }
                    else if (div == 2)
                    {
                        logFile = DirNameResourse.SendAndReceveDataLog;
                    }
                    else if (div == 3)
                    {
                        logFile = DirNameResourse.SocketReceiveDataLog;
                    }

                    // WriteLine adds one more line break, so each entry ends with a blank line.
                    strLog = "\r\n" + "[" + DateTime.Now.ToString("yyyyMMdd HH:mm:ss") + "] " + strLog + "\r\n";

                    objStream = new StreamWriter(logFile, true, System.Text.Encoding.UTF8);
                    objStream.WriteLine(strLog);

                }
                catch
                {

                }
                finally
                {
                    if (objStream != null)
                    {
                        objStream.Close();
                    }
                    objStream = null;
                }
            }
        }

        /// <summary>
        /// 得到log文件名字
        /// </summary>
        /// <param type="int">
        /// 1:log文件
        /// -1:error文件
        /// </param>
        /// <returns>
        /// </returns>
        private string GetLogFile(int div)
        {
            // For account "abc" and code -1 this is "abc-", then the eight-digit date, then
            // "Error", so each account gets new files every day.
            string fileName = UserCenterResourse.UserInfo.Account + "-" + DateTime.Now.ToString("yyyyMMdd");
            if (div == -1)
            {
                fileName += "Error";
            }
            else if (div == 1)
            {
                fileName += "Log";
            }

            // The encrypted string, with no extension added, is used as the file name.
            fileName = UserCenterLogic.EncryptPassword("ENCR_KEY", fileName);

            return fileName;
        }
        #endregion
    }
}
