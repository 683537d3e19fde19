/*
 * Drives gateway backup and restore over the gateway's message channel. Each step follows one
 * pattern: add a lambda to realGateway.Actions that parses the JSON reply for one response topic
 * into a local variable, send a command with Cluster_ID 0 and a Command code, poll with
 * Thread.Sleep until that variable changes or a counter runs out, then remove the lambda. Backup
 * creates a backup record through RenvetoBackupLogic and then asks the gateway to upload its data.
 * Restore asks for the file list, has the gateway download and apply it, reboots the gateway, and
 * waits until it answers again. The calls block the calling thread while the shared
 * ProgressFormBar shows progress, and messages are shown on the main thread.
 */
using System;
using System.Threading;
using Newtonsoft.Json.Linq;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter
{
    public class RenvetoGatewayBackupLogic
    {
        #region Instance

        /// <summary>
        /// The shared instance, created on the first read of Current.
        /// </summary>
        private static RenvetoGatewayBackupLogic m_Current;

        public static RenvetoGatewayBackupLogic Current
        {
            get
            {
                if (m_Current == null)
                    m_Current = new RenvetoGatewayBackupLogic();

                return m_Current;
            }
        }

        #endregion

        #region Backup

        //备份
        public void DoBackupGateway(ZbGateway realGateway, string backupName)
        {
            // The progress bar opened here is closed on every return path of this method.
            ProgressFormBar.Current.Start();

            #region 创建备份集
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uCreatBackupFile));
            Thread.Sleep(1000);

            // Registers the backup under the given name with type 2 and this gateway's id. A null
            // id means the record could not be made, so nothing is sent to the gateway.
            string newClassId =  RenvetoBackupLogic.Current.CreatNewBackupNameToDB(backupName, 2, realGateway.GwId);
            if (newClassId == null)
            {
                ProgressFormBar.Current.Close();
                return;
            }
            #endregion


            #region 开始备份
            bool result = StartUpLoadData(realGateway, newClassId);
            if(!result)
            {
                // Removes the record created above, so a failed upload does not leave an empty
                // backup entry.
                RenvetoBackupLogic.Current.DeleteDbBackupData(newClassId);
                ProgressFormBar.Current.Close();
                return;
            }
            #endregion

            //完成
            ProgressFormBar.Current.Close();
        }

        //保存配置
        private bool SaveNVFile(ZbGateway realGateway)
        {
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uGatewayNVFileSaving));
            ProgressFormBar.Current.SetValue(0);
            Thread.Sleep(1000);
            // -1 means no reply has arrived yet. The reply's Flag replaces it, and 0 means
            // success.
            int result = -1;

            Action<string, string> action = new Action<string, string>((topic, message) =>
            {
                // The topic's first segment is taken from the topic itself, so
                // "X/ZbGwOperation/SaveNVFile_Respon" matches whatever X is.
                string head = topic.Split('/')[0];
                if (topic == head + "/ZbGwOperation/SaveNVFile_Respon")
                {
                    JObject jsonData = JObject.Parse(message);
                    result = Convert.ToInt32(jsonData["Data"]["Flag"].ToString());
                }
            });

            // The handler is added before Send, so a reply that arrives immediately is not missed.
            realGateway.Actions += action;


            JObject jsonSaveNv = new JObject();
            jsonSaveNv.Add("Cluster_ID", 0);
            jsonSaveNv.Add("Command", 0x01F4);//500


            JObject jsonParam = new JObject();
            jsonParam.Add("ImageName", "NVImage.bin");
            jsonParam.Add("ImagePath", "/etc/renvetoDat/");

            jsonSaveNv.Add("Data", jsonParam);
            
            realGateway.Send("ZbGwOperation/SaveNVFile",jsonSaveNv.ToString(),false);
            
            int index = 0;
            // Waits up to 60 one-second polls, and the bar shows index out of 60.
            while (result == -1 && index < 60)
            {
                Thread.Sleep(1000);
                index++;
                ProgressFormBar.Current.SetValue(index, 60);
            }

            realGateway.Actions -= action;

            // Still -1 means a timeout, so the timeout text is added. Any other non-zero flag gets
            // the plain failure message.
            if (result != 0)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uSaveGatewayNVFileFail);
                if(result == -1)
                {
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg);
                }
                ShowErrorMsg(msg);
                return false;
            }

            return true;
        }

        //打开串口
        private bool OpenZbMsComSend(ZbGateway realGateway)
        {
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uZbMsComSendOpening));
            ProgressFormBar.Current.SetValue(0);
            Thread.Sleep(1000);
            // -1 until the OpenZbMsComSend reply carries a Status, and 0 means the port opened.
            int result = -1;

            Action<string, string> action = new Action<string, string>((topic, message) =>
            {
                string head = topic.Split('/')[0];
                if (topic == head + "/OpenZbMsComSend_Respon")
                {
                    JObject jsonData = JObject.Parse(message);
                    result = Convert.ToInt32(jsonData["Data"]["Status"].ToString());
                }
            });

            realGateway.Actions += action;


            JObject json = new JObject();
            json.Add("Cluster_ID", 0);
            json.Add("Command", (int)CommandType.OpenZbMsComSend);//6119
            
            realGateway.Send("OpenZbMsComSend", json.ToString(), false);

            int index = 0;
            // Up to 30 one-second polls. The bar stays at 0 during this wait.
            while (result == -1 && index < 30)
            {
                Thread.Sleep(1000);
                index++;
            }

            realGateway.Actions -= action;

            if (result != 0)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uOpenZbMsComSendFail);
                if (result == -1)
                {
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg);
                }
                ShowErrorMsg(msg);
                return false;
            }

            return true;
        }
        
        //开始上传数据
        private bool StartUpLoadData(ZbGateway realGateway, string backupClassId)
        {
            //进度显示
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uStartBackupgatewayData));
            ProgressFormBar.Current.SetValue(0);
            Thread.Sleep(1000);

            // The handler clears threadAction on a final status. success is set only by status 2.
            bool threadAction = true;
            bool success = false;
                        
            // Counted in 100 ms ticks: 60 ticks is 6 s to get the first reply. Once a
            // BackupGwDataFile_Respon arrives, the limit becomes 300 ticks (30 s). Every reply
            // resets TimeOut, so the limit measures silence between messages, not total time.
            int waitime = 60;//超时次数上限(每次100毫秒)

            int TimeOut = 0;
            
            Action<string, string> action = new Action<string, string>((topic, message) =>
            {
                string head = topic.Split('/')[0];
                if (topic == head + "/BackupGwDataFile_Respon")
                {
                    JObject jsonData = JObject.Parse(message);
                    int status = Convert.ToInt32(jsonData["Data"]["Status"].ToString());

                    // Status 1 is failure and 2 is success. Any other status keeps waiting with
                    // the longer limit.
                    if (status == 1)
                    {
                        threadAction = false;
                        ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uBackupgatewayDataFail));
                        return;
                    }
                    else if (status == 2)
                    {
                        threadAction = false;
                        success = true;

                        string tip = Language.StringByID(R.MyInternationalizationString.uUploadDataSuccess);
                        ShowTipMsg(tip);
                    }

                    TimeOut = 0;
                    waitime = 300;

                }

                else if (topic == head + "/BackupGwDataFileProgress_Respon")//进度
                {
                    TimeOut = 0;
                    JObject jsonData = JObject.Parse(message);
                    int status = Convert.ToInt32(jsonData["Data"]["Status"].ToString());
                    // A non-zero progress status ends the wait as a failure. Otherwise
                    // BackupPercent moves the bar, for example 40 shows 40 of 100.
                    if (status != 0)
                    {
                        threadAction = false;
                        ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uBackupgatewayDataFail));
                        return;
                    }

                    int percent = Convert.ToInt32(jsonData["Data"]["BackupPercent"].ToString());
                    ProgressFormBar.Current.SetValue(percent, 100);
                }
            });

            realGateway.Actions += action;

            #region 发送命令

            //上传地址
            string url = string.Empty;
            // Normal mode uses the public host and Admin mode uses the dealer base URL, with the
            // same path appended in both cases.
            HttpConnectMode connectMode = UserCenterLogic.GetHttpConnectMode(true);
            if (connectMode == HttpConnectMode.Normal)
            {
                url = CommonPage.RequestHttpsHost + "/App/UploadHomeAppGatewaySubFiles";
            }
            else if (connectMode == HttpConnectMode.Admin)
            {
                //使用经销商登录
                url = Config.Instance.AdminRequestBaseUrl + "/App/UploadHomeAppGatewaySubFiles";
            }
            

            JObject json = new JObject();
            json.Add("Cluster_ID", 0);
            json.Add("Command", (int)CommandType.BackupGwDataFile);//6200

            JObject jsonParam = new JObject();

            jsonParam.Add("url", url);
            
            jsonParam.Add("RequestVersion", Shared.Common.CommonPage.RequestVersion);//版本
            jsonParam.Add("LoginAccessToken", UserCenterLogic.GetConnectMainToken());//登录密码
            jsonParam.Add("BackupClassId", backupClassId);
            jsonParam.Add("ManualBackupType", 2);//1表示本地备份上传,2表示数据收集上传
            jsonParam.Add("IsOtherAccountCtrl", connectMode == HttpConnectMode.Admin ? 1 : 0);//经销商登录

            json.Add("Data", jsonParam);
            realGateway.Send("BackupGwDataFile", json.ToString(), false);
            #endregion
            
            // Ends when the handler clears threadAction or after waitime ticks with no message.
            while (threadAction && TimeOut < waitime)
            {
                Thread.Sleep(100);
                TimeOut++;
            }

            realGateway.Actions -= action;

            
            // The timeout is checked first. A failure reported by status leaves TimeOut under the
            // limit, so it returns success as false after the handler has already shown its
            // message.
            if (TimeOut >= waitime)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uResponseTimeoutsAndBackupgatewayDataFail);
                ShowErrorMsg(msg);
                return false;
            }

            Thread.Sleep(1000);
            return success;
        }
        
        #endregion

        #region Recover

        public bool RecoverGateway(ZbGateway realGateway, string backupId, int isAutoBack, bool closeBar = true)
        {
            //恢复过程中 连接模式下是可以保证网络通畅(临时Actions也是可以的)
            //集线器模式无法捕获到局域网的网关回复(很多情况临时的Actions都是不可行的)
            ProgressFormBar.Current.Start();

            #region 获取文件列表
            // The steps run in order: list, download and apply, then reboot. The first two close
            // the bar and return false on failure, whatever closeBar is.
            bool okRes = GetGatewayFileList(realGateway, backupId, isAutoBack);
            if(!okRes)
            {
                ProgressFormBar.Current.Close();
                return false;
            }
            #endregion

            #region 下载并运行
            okRes = DownloadGatewayFile(realGateway, backupId, isAutoBack);
            if(!okRes)
            {
                ProgressFormBar.Current.Close();
                return false;
            }
            #endregion

            #region 网关重启
            okRes = GatewayReboot(realGateway);
            #endregion

            // Scenes are refreshed and this gateway's devices reloaded only after the gateway came
            // back from the reboot.
            if(okRes)
            {
                #region 刷新场景与设备列表
                //场景刷新
                RenvetoSceneLogic.Current.RefreshSceneUIList(false);
                //设备重载
                LocalDevice.Current.SetDeviceToMemmoryByGateway(realGateway.GwId, false);

                #endregion
            }

            // With closeBar false, the bar stays open after the reboot step, success or failure,
            // for the caller to use and close.
            if (closeBar)
            { 
                ProgressFormBar.Current.Close();
            }
            return okRes;
        }

        //获取文件列表
        private bool GetGatewayFileList(ZbGateway realGateway, string backupClassId,int isAutoBack)
        {
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uBackupFileListGetting));
            Thread.Sleep(1000);
            // -1 until the reply's Status arrives. The handler shows an error as soon as that
            // Status is non-zero.
            int result = -1;

            Action<string, string> action = new Action<string, string>((topic, message) =>
            {
                string head = topic.Split('/')[0];
                if (topic == head + "/GetDataFileList_Respon")
                {
                    JObject jsonData = JObject.Parse(message);
                    result = Convert.ToInt32(jsonData["Data"]["Status"].ToString());

                    if (result != 0)
                    {
                        ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uGetBackupFileListFail));
                    }
                }
            });

            realGateway.Actions += action;

            #region 发送命令

            //请求地址
            string url = string.Empty;
            HttpConnectMode connectMode = UserCenterLogic.GetHttpConnectMode(true);
            if (connectMode == HttpConnectMode.Normal)
            {
                url = CommonPage.RequestHttpsHost + "/App/GetHomeDataBackupUploadListPagger";
            }
            else if(connectMode == HttpConnectMode.Admin)
            {
                //使用经销商登录
                url = Config.Instance.AdminRequestBaseUrl + "/App/GetHomeDataBackupUploadListPagger";
            }

            JObject json = new JObject();
            json.Add("Cluster_ID", 0);
            json.Add("Command", (int)CommandType.GetDataFileList);//6202

            JObject jsonParam = new JObject();

            jsonParam.Add("url", url);
            
            jsonParam.Add("RequestVersion", Shared.Common.CommonPage.RequestVersion);//版本
            jsonParam.Add("LoginAccessToken", UserCenterLogic.GetConnectMainToken());//登录密码

            jsonParam.Add("IsGatewayAutoBackup", isAutoBack);
            jsonParam.Add("BackupClassId", backupClassId);
            jsonParam.Add("GatewayUniqueId", realGateway.GwId);//网关ID
            jsonParam.Add("IsOtherAccountCtrl", connectMode == HttpConnectMode.Admin ? 1 : 0);//经销商登录

            json.Add("Data", jsonParam);
            realGateway.Send("GetDataFileList", json.ToString(), false);

            #endregion


            //等待结果
            int index = 0;
            // Up to 30 one-second polls for the list reply.
            while (result == -1 && index < 30)
            {
                Thread.Sleep(1000);
                index++;
            }

            realGateway.Actions -= action;

            // A timeout (-1) uses the timeout text, and any other non-zero Status uses the plain
            // failure text.
            if (result != 0)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGetBackupFileListFail);
                if(result == -1)
                {
                    msg = Language.StringByID(R.MyInternationalizationString.uResponseTimeoutsAndGetBackupFileListFail);
                }
                ShowErrorMsg(msg);
                return false;
            }

            return true;
        }

        //下载文件并执行
        private bool DownloadGatewayFile(ZbGateway realGateway, string backupClassId, int isAutoBack)
        {
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uBackupFileDownloading));
            ProgressFormBar.Current.ResetProgressBar();
            Thread.Sleep(1000);

            bool threadAction = true;
            bool success = false;
            // Reset by each in-progress message, so the 30 s limit below applies to silence
            // between progress reports rather than to the whole download.
            int timeOut = 0;
            
            Action<string, string> action = new Action<string, string>((topic, message) =>
            {
                string head = topic.Split('/')[0];
                
                if (topic == head + "/RestoreDataFileProgress_Respon")
                {
                    JObject jsonData = JObject.Parse(message);
                    int status = Convert.ToInt32(jsonData["Data"]["Status"].ToString());
                       
                    //0表示没完成,1表示会保存数据失败
                    if (status == 1 || status == 3)//失败
                    {
                        ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uDownloadBackupFileFail));
                        threadAction = false;
                    }
                    else if (status == 2)
                    {
                        success = true;
                        threadAction = false;
                    }
                    else if (status == 0)//正在进行中,更新时间
                    {
                        timeOut = 0;
                        int progress = Convert.ToInt32(jsonData["Data"]["RestoreDataPercent"].ToString());
                        // Shows one less than the reported percent, so a report of 100 puts the
                        // bar at 99 of 100.
                        ProgressFormBar.Current.SetValue(progress - 1, 100);
                        
                    }
                    
                }
            });

            realGateway.Actions += action;

            #region 发送命令
            //请求地址
            string url = string.Empty;
            HttpConnectMode connectMode = UserCenterLogic.GetHttpConnectMode(true);
            if (connectMode == HttpConnectMode.Normal)
            {
                url = CommonPage.RequestHttpsHost + "/App/DownloadSomeDataBackup";
            }
            else if (connectMode == HttpConnectMode.Admin)
            {
                //使用经销商登录
                url = Config.Instance.AdminRequestBaseUrl + "/App/DownloadSomeDataBackup";
            }

            JObject json = new JObject();
            json.Add("Cluster_ID", 0);
            json.Add("Command", (int)CommandType.DownloadSomeDataFile);//6203

            JObject jsonParam = new JObject();

            jsonParam.Add("url", url);
           
            jsonParam.Add("RequestVersion", Shared.Common.CommonPage.RequestVersion);//版本
            jsonParam.Add("LoginAccessToken", UserCenterLogic.GetConnectMainToken());//登录密码

            jsonParam.Add("IsGatewayAutoBackup", isAutoBack);
            jsonParam.Add("BackupClassId", backupClassId);
            jsonParam.Add("GatewayUniqueId", realGateway.GwId);//网关ID
            jsonParam.Add("IsOtherAccountCtrl", connectMode == HttpConnectMode.Admin ? 1 : 0);//经销商登录


            json.Add("Data", jsonParam);
            realGateway.Send("GetDataFileList", json.ToString(), false);
            #endregion


            // One-second ticks, ending on a final status or after 30 ticks with no progress
            // message.
            while (threadAction && timeOut < 30)
            {
                Thread.Sleep(1000);
                timeOut++;
            }

            realGateway.Actions -= action;

            // The timeout is checked before success. A failure status returns success as false
            // with its message already shown.
            if (timeOut >= 30)//30秒超时
            {
                string failMsg = Language.StringByID(R.MyInternationalizationString.uResponseTimeoutsAndDownloadBackupFileFail);
                ShowErrorMsg(failMsg);
                return false;
            }
            return success;
        }

        //恢复后,做相应的网关处理
        private bool RestoreGatewayNV(ZbGateway realGateway)
        {
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uGatewayNVRestoring));
            ProgressFormBar.Current.SetValue(0);
            Thread.Sleep(1000);
            // The same wait shape as SaveNVFile, with command 501 and the RestoreNV topic. 0 in
            // Flag means success.
            int result = -1;

            Action<string, string> action = new Action<string, string>((topic, message) =>
            {
                string head = topic.Split('/')[0];
                if (topic == head + "/ZbGwOperation/RestoreNV_Respon")
                {
                    JObject jsonData = JObject.Parse(message);
                    result = Convert.ToInt32(jsonData["Data"]["Flag"].ToString());
                }
            });

            realGateway.Actions += action;


            JObject jsonRestore = new JObject();
            jsonRestore.Add("Cluster_ID", 0);
            jsonRestore.Add("Command", 0x01F5);//501


            JObject jsonParam = new JObject();
            jsonParam.Add("ImageName", "NVImage.bin");
            jsonParam.Add("ImagePath", "/etc/renvetoDat/");

            jsonRestore.Add("Data", jsonParam);
            
            realGateway.Send("ZbGwOperation/RestoreNV",jsonRestore.ToString(),false);

            int index = 0;
            // Up to 60 one-second polls, and the bar shows index out of 60.
            while (result == -1 && index < 60)
            {
                Thread.Sleep(1000);
                index++;
                ProgressFormBar.Current.SetValue(index, 60);
            }

            realGateway.Actions -= action;

            // A timeout (-1) gets its own text, and other flags get the plain failure text.
            if (result != 0)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uRestoreGatewayNVFail);
                if(result == -1)
                {
                    msg = Language.StringByID(R.MyInternationalizationString.uResponseTimeoutsAndRestoreGatewayNVFail);
                }

                ShowErrorMsg(msg);
                return false;
            }

            return true;
        }

        //请求重启
        private bool GatewayReboot(ZbGateway realGateway)
        {
            ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uGatewayRerooting));
            ProgressFormBar.Current.ResetProgressBar();
            Thread.Sleep(1000);
            // The reply's Result field replaces -1, and 0 means the gateway accepted the reboot.
            int result = -1;

            Action<string, string> action = new Action<string, string>((topic, message) =>
            {
                string head = topic.Split('/')[0];
                if (topic == head + "/GwReboot_Respon")
                {
                    JObject jsonData = JObject.Parse(message);
                    result = Convert.ToInt32(jsonData["Data"]["Result"].ToString());
                }
            });

            realGateway.Actions += action;


            JObject json = new JObject();
            json.Add("Cluster_ID", 0);
            json.Add("Command", (int)CommandType.REBOOT);

            realGateway.Send("GwReboot", json.ToString(), false);

            int index = 0;
            // Waits up to 30 seconds for the reboot reply.
            while (result == -1 && index < 30)
            {
                Thread.Sleep(1000);
                index++;
            }

            realGateway.Actions -= action;

            if (result != 0)
            {
                string msg = Language.StringByID(R.MyInternationalizationString.uGatewayRerootFail);
                if (result == -1)
                {
                    msg = UserCenterLogic.CombineGatewayTimeOutMsg(msg);
                }
                ShowErrorMsg(msg);
                return false;
            }
            
            // After an accepted reboot, waits up to 180 one-second ticks. From tick 65, every
            // fifth tick (65, 70, ..., 175) asks for the gateway info without showing errors, and
            // any non-null answer ends the loop early.
            index = 0;
            while (index < 180)
            {
                if (index >= 65 && index % 5 == 0)//65秒后查询一次网关 5秒一次
                {
                    ZbGatewayData.GetGwData data = RenvetoGatewayLogic.Current.GetGatewayInfo(realGateway, false, ShowErrorMode.NO);
                    if (data != null)
                    {
                        break;
                    }
                }
               
                Thread.Sleep(1000);
                index++;
                ProgressFormBar.Current.SetValue(index, 180);
            }

            // An index under 180 means the gateway answered, so the bar is filled and true is
            // returned. Reaching 180 is a timeout.
            if (index < 180)
            {
                ProgressFormBar.Current.SetValue(1, 1);
                Thread.Sleep(1000);
                return true;
            }

            string failMsg = Language.StringByID(R.MyInternationalizationString.uResponseTimeoutsAndGatewayRerootFail);
            ShowErrorMsg(failMsg);
            return false;
        }

        #endregion

        #region Tools

        /// <summary>
        /// Creates and shows the control on the main thread, so it can be called from the blocking
        /// wait loops and from the gateway message handlers.
        /// </summary>
        private void ShowErrorMsg(string msg)
        {
            Shared.Application.RunOnMainThread(() =>
            {
                var showMsg = new ShowMsgControl(ShowMsgType.Error, msg);
                showMsg.Show();
            });
        }

        /// <summary>
        /// The same as ShowErrorMsg, but shows a tip-style message.
        /// </summary>
        private void ShowTipMsg(string msg)
        {
            Shared.Application.RunOnMainThread(() =>
            {
                var showMsg = new ShowMsgControl(ShowMsgType.Tip, msg);
                showMsg.Show();
            });
        }

        #endregion

    }
}
