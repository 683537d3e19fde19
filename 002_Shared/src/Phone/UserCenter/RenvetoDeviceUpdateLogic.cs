/*
 * Runs one device's firmware upgrade through its gateway as phases recorded in UpdateStatu:
 * waiting, downloading the file to the gateway, setting the image, starting the device update and
 * following its percentage, then polling until the device reports again. Each phase attaches a
 * handler to zbGateway.ReportAction and detaches it when the phase ends. A timeout thread watches
 * UpdateStatu and a counter that each progress report refills. Success, failure and stop all call
 * RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware. UpdateStatuChangedEvent carries 0 with a phase
 * message, -1 with an error, 1 on completion, 2 after a stop and 3 after a cancelled wait;
 * ProgressEvent carries percentages.
 */
using Shared.Common;
using System;
using System.Threading;
using System.Threading.Tasks;
using ZigBee.Device;
using static ZigBee.Device.CommonDevice;

namespace Shared.Phone.UserCenter
{
    public class RenvetoDeviceUpdateLogic : RenvetoDeviceUpdateCommonLogic
    {
        public Action<int, string> UpdateStatuChangedEvent;
        public Action<decimal> ProgressEvent;
        public FirmwareVersionInfo deviceFirmware;
        private ZigBee.Device.ZbGateway zbGateway;
        private OTADevice otaDevice;
        /// <summary>
        /// Seconds left before the download or update phase counts as timed out; progress reports
        /// set them back to 30 and 60.
        /// </summary>
        private int downLoadTimeOutCount = 30;
        private int UpdateTimeOutCount = 60;
        /// <summary>
        /// The status from before the current attempt, kept so that a retry resumes from the right
        /// phase; it stays None on a first attempt.
        /// </summary>
        private UpdateStatuMode oldUpdateStatu = UpdateStatuMode.None;
        public RenvetoDeviceUpdateLogic(OTADevice i_otaDevice, FirmwareVersionInfo i_deviceFirmware)
        {
            ClassDiv = 2;
            otaDevice = i_otaDevice;
            deviceFirmware = i_deviceFirmware;
            zbGateway = i_otaDevice.Gateway;
        }
        /// <summary>
        /// Works as a toggle. While the image is being set or the device is updating, it asks to
        /// stop; while waiting, it removes the device's entry; otherwise it registers this device
        /// and calls DoUpdateNextFirmware.
        /// </summary>
        public void StartUpdateReady()
        {
            if (UpdateStatu == UpdateStatuMode.DeviceUpdateReady
                || UpdateStatu == UpdateStatuMode.DeviceUpdating)
            {
                StopUpdate();
                return;
            }
            if (UpdateStatu == UpdateStatuMode.Wait)
            {
                //取消升级
                if (FirmwareUpdateResourse.dicUpdateList.ContainsKey(otaDevice.DeviceAddr))
                {
                    FirmwareUpdateResourse.dicUpdateList.Remove(otaDevice.DeviceAddr);
                }
                UpdateStatu = UpdateStatuMode.None;
                UpdateStatuChangedEvent?.Invoke(3, "");
                return;
            }
            // A failure status from the last attempt is remembered here; for example, after
            // DeviceUpdateFail the next run skips the download.
            if (UpdateStatu != UpdateStatuMode.None)
            {
                oldUpdateStatu = UpdateStatu;
            }
            UpdateStatu = UpdateStatuMode.Wait;
            // Registered under the device address, replacing any earlier entry for the same
            // device, before DoUpdateNextFirmware is called.
            FirmwareUpdateResourse.dicUpdateList[otaDevice.DeviceAddr] = this;
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.@string.ID_15307));
            RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
        }
        /// <summary>
        /// Marks the upgrade as in progress, then picks the starting phase from oldUpdateStatu.
        /// </summary>
        public override void DoStartUpdate()
        {
            IsFinishUpdate = false;
            UpdateStatu = UpdateStatuMode.Action;
            DoAdjustByStatuMode();
        }
        /// <summary>
        /// Only a remembered DeviceUpdateFail goes straight to setting the image. None,
        /// DeviceDownLoadFail and any other status, such as GatewayDownLoadFail from a timeout,
        /// start with a fresh download.
        /// </summary>
        private void DoAdjustByStatuMode()
        {
            //从开始升级开始 或者 下载失败
            if (oldUpdateStatu == UpdateStatuMode.None || oldUpdateStatu == UpdateStatuMode.DeviceDownLoadFail)
            {
                DownLoadDeviceFile();
                return;
            }
            //升级失败
            if (oldUpdateStatu == UpdateStatuMode.DeviceUpdateFail)
            {
                DoSetUpdateDeviceFile();
                return;
            }
            DownLoadDeviceFile();
        }

        private async void DownLoadDeviceFile()
        {
            UpdateStatu = UpdateStatuMode.DeviceDownLoad;
            //开始下载
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.@string.ID_15290));
            SetProgressValue(0);
            // The timeout thread starts after UpdateStatu becomes DeviceDownLoad, because it exits
            // as soon as the status name no longer ends in "DownLoad".
            StartDownLoadTimeOutThread();
            // Subscribed before the request is sent, so progress reports that arrive while the
            // response is awaited reach the handler.
            zbGateway.ReportAction += DownLoadDeviceFileProgress;
            await Task.Delay(1000);
            var downloadFileResponData = await otaDevice.DownloadFileAsync(zbGateway, deviceFirmware.DistributedMark, deviceFirmware.Name);
            // Only a failed request is handled here; on success, completion arrives through
            // DownLoadDeviceFileProgress instead.
            if (!string.IsNullOrEmpty(downloadFileResponData.errorMessageBase))
            {
                ShowErrorMsg(Language.StringByID(R.@string.ID_15292));
                ShowReDownLoadMode();
                zbGateway.ReportAction -= DownLoadDeviceFileProgress;
                UpdateStatu = UpdateStatuMode.DeviceDownLoadFail;
            }
        }
        private void DownLoadDeviceFileProgress(string CommadDiv, object objValue)
        {
            // Reports for other commands, or from another gateway, are ignored; only a matching
            // report refills the download timeout.
            if (CommadDiv != "DownloadFileProgress" || objValue == null)
            {
                return;
            }
            var curZbGateway = (ZbGateway)objValue;
            if (curZbGateway.GwId != zbGateway.GwId)
            {
                return;
            }
            DownLoadTimeOutRefresh();
            var downLoadData = curZbGateway.downloadFileProgressResponData;
            // Status 2 is handled as a failed download and 0 as a finished one; any other status
            // is taken as a progress percentage.
            if (downLoadData.Status == 2)
            {
                ShowErrorMsg(Language.StringByID(R.@string.ID_15292));
                ShowReDownLoadMode();
                zbGateway.ReportAction -= DownLoadDeviceFileProgress;
                UpdateStatu = UpdateStatuMode.DeviceDownLoadFail;
                return;
            }
            if (downLoadData.Status == 0)
            {
                zbGateway.ReportAction -= DownLoadDeviceFileProgress;
                // The handler unsubscribes before moving on, so later download reports cannot
                // start the set-image step again.
                DoSetUpdateDeviceFile();
                return;
            }
            SetProgressValue(downLoadData.DownloadPercent);
        }
        private async void DoSetUpdateDeviceFile()
        {
            // Also the entry point when retrying after an update failure; the update timeout
            // thread counts DeviceUpdateReady as an active phase.
            UpdateStatu = UpdateStatuMode.DeviceUpdateReady;
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.@string.ID_15293));
            SetProgressValue(0);
            await Task.Delay(1000);
            var setImageResult = await otaDevice.UpgradeDeviceAsync(zbGateway, deviceFirmware.Name);
            // Result 1 is handled as a problem with the file, so the status becomes
            // DeviceDownLoadFail and the next retry downloads again.
            if (setImageResult.otaSetImageData != null && setImageResult.otaSetImageData.Result == 1)
            {
                ShowErrorMsg(Language.StringByID(R.@string.ID_15296));
                ShowReDownLoadMode();
                UpdateStatu = UpdateStatuMode.DeviceDownLoadFail;
            }
            else if (setImageResult.otaSetImageData != null && setImageResult.otaSetImageData.Result == 2)
            {
                // With result 2, if this device appears in the returned list, the logic rejoins
                // progress tracking. The handler is removed first so that the subscription in
                // SynchronizeDeviceProgress is not doubled.
                zbGateway.ReportAction -= UpdateDeviceProgress;
                var curMacAddr = otaDevice.DeviceAddr;
                var ss = setImageResult.otaSetImageData.DeviceList;
                foreach (var j in ss)
                {
                    var temp = j.MacAddr;
                    if (temp == curMacAddr)
                    {
                        //从进度开始开始
                        SynchronizeDeviceProgress();
                        return;
                    }
                }
                ShowErrorMsg(Language.StringByID(R.@string.ID_15297));
                ShowReSetupMsg();
                UpdateStatu = UpdateStatuMode.DeviceUpdateFail;
            }
            else if (!string.IsNullOrEmpty(setImageResult.errorMessageBase))//第一次设置结果，网关会有超时，ErrorMessage不为空
            {
                ShowErrorMsg(Language.StringByID(R.@string.ID_15294));
                ShowReSetupMsg();
                UpdateStatu = UpdateStatuMode.DeviceUpdateFail;
            }
            else
            {
                //监听升级进度
                DoUpdateDevice();
            }
        }
        private async void DoUpdateDevice()
        {
            // The request names a single device, this one.
            var startDeviceUpdateRequestData = new StartUpdateData();
            var startOTADeviceList = new OTADeviceList();
            startOTADeviceList.MacAddr = otaDevice.DeviceAddr;
            startDeviceUpdateRequestData.DeviceList.Add(startOTADeviceList);
            // Subscribed before the start request is awaited, for the same reason as in the
            // download phase.
            zbGateway.ReportAction += UpdateDeviceProgress;
            var startResult = await otaDevice.StartDeviceUpdateAsync(zbGateway, startDeviceUpdateRequestData);
            //这里直接 UpdateStatu = UpdateStatuMode.DeviceUpdating; 导致如果开始升级后，网关无法响应，那么下次升级会直接绕过下载进度条
            UpdateStatu = UpdateStatuMode.DeviceUpdating;
            //开始升级超时监听
            StartUpdateTimeOutThread();
            // A missing response counts as a failure, like result 1; the gateway is told to abort
            // the update after the handler is removed.
            if (startResult.startUpdateDeviceData == null || startResult.startUpdateDeviceData.Result == 1)
            {
                ShowErrorMsg(Language.StringByID(R.@string.ID_15294));
                ShowReSetupMsg();
                zbGateway.ReportAction -= UpdateDeviceProgress;
                UpdateStatu = UpdateStatuMode.DeviceUpdateFail;
                await otaDevice.KillUpdateAsync(zbGateway);
            }
        }
        private void UpdateDeviceProgress(string CommadDiv, object objValue)
        {
            if (CommadDiv != "DeviceUpgradePercent" || objValue == null)
            {
                return;
            }
            var curZbGateway = (ZbGateway)objValue;
            if (curZbGateway.GwId != zbGateway.GwId)
            {
                return;
            }
            // Every matching report refills the 60-second counter, including one with status 0
            // that updates no progress.
            UpdateTimeOutRefresh();
            var statusCode = curZbGateway.oTAScheduleResponData;
            // A null status passes this check and is then ignored below.
            if (!CheckStatusCode(statusCode))
            {
                zbGateway.ReportAction -= UpdateDeviceProgress;
                // The abort is handed to RenvetoThreadLogic.RunThread rather than awaited here,
                // because this handler is not async.
                RenvetoThreadLogic.Current.RunThread(async () =>
                {
                    await otaDevice.KillUpdateAsync(zbGateway);
                }, ShowErrorMode.YES);
                UpdateStatu = UpdateStatuMode.DeviceUpdateFail;
                return;
            }
            if (statusCode == null)
            {
                return;
            }
            // Status 2 ends the transfer; the handler detaches and ShowFinishMsg waits for the new
            // version to be confirmed.
            if (statusCode.Status == 2)
            {
                zbGateway.ReportAction -= UpdateDeviceProgress;
                ShowFinishMsg();
                return;
            }
            if (statusCode.Status == 0)
            {
                //算作超时
                return;
            }
            SetProgressValue(statusCode.Percent);
        }
        /// <summary>
        /// Returns false for each of four listed status values, after showing a message for that
        /// status and calling ShowReSetupMsg. Null and every other value return true.
        /// </summary>
        private bool CheckStatusCode(OTAScheduleResponData statusData)
        {
            if (statusData == null)
            {
                return true;
            }
            if (statusData.Status == 3)
            {
                ShowErrorMsg(Language.StringByID(R.@string.ID_15384));
                ShowReSetupMsg();
                return false;
            }
            if (statusData.Status == 0x96)
            {
                ShowErrorMsg(Language.StringByID(R.@string.ID_15298));
                ShowReSetupMsg();
                return false;
            }
            if (statusData.Status == 0x99)
            {
                ShowErrorMsg(Language.StringByID(R.@string.ID_15299));
                ShowReSetupMsg();
                return false;
            }
            if (statusData.Status == 0x95)
            {
                ShowErrorMsg(Language.StringByID(R.@string.ID_15300));
                ShowReSetupMsg();
                return false;
            }
            return true;
        }
        private void SetProgressValue(decimal value)
        {
            // Values above 100 are dropped; 100 itself passes.
            if (value > 100)
            {
                return;
            }
            ProgressEvent?.Invoke(value);
        }
        private void ShowErrorMsg(string value)
        {
            UpdateStatuChangedEvent?.Invoke(-1, value);
        }

        /// <summary>
        /// Used when the gateway reports this device as already updating. It restores the status
        /// and the registry entry so that this instance receives the remaining progress.
        /// </summary>
        private void SynchronizeDeviceProgress()
        {
            UpdateStatu = UpdateStatuMode.DeviceUpdating;
            IsFinishUpdate = false;
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.@string.ID_15293));
            SetProgressValue(0);
            FirmwareUpdateResourse.dicUpdateList[otaDevice.DeviceAddr] = this;
            zbGateway.ReportAction += UpdateDeviceProgress;
        }
        /// <summary>
        /// Asks for confirmation first. The status is checked again inside the handler because the
        /// phase may have ended while the dialog was open.
        /// </summary>
        private void StopUpdate()
        {
            //终止升级
            var strMsg = Language.StringByID(R.@string.ID_15383);
            var stopUpdateConfirm = new ShowMsgControl(ShowMsgType.Confirm, strMsg);
            stopUpdateConfirm.ConfirmClickEvent += async () =>
            {
                if (UpdateStatu != UpdateStatuMode.DeviceUpdateReady
                    && UpdateStatu != UpdateStatuMode.DeviceUpdating)
                {
                    return;
                }
                zbGateway.ReportAction -= UpdateDeviceProgress;
                await otaDevice.KillUpdateAsync(zbGateway);
                IsFinishUpdate = true;
                // Clearing oldUpdateStatu means a later start downloads from scratch.
                oldUpdateStatu = UpdateStatuMode.None;
                UpdateStatu = UpdateStatuMode.None;
                RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
                UpdateStatuChangedEvent?.Invoke(2, "");
            };
            stopUpdateConfirm.Show();
        }
        /// <summary>
        /// On a RenvetoThreadLogic thread, waits for the device to report back after the upgrade.
        /// After 3 s a listener is registered and a version query is sent; after 1.5 s more, up to
        /// 12 further queries go out 2 s apart while IsFinishUpdate stays false, about 28.5 s in
        /// all. Completion is reported after the loop whether or not a matching report arrived.
        /// </summary>
        private void ShowFinishMsg()
        {
            UpdateStatu = UpdateStatuMode.UpdateSuccess;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                Thread.Sleep(3000);
                // The device's main key, from address and endpoint, is computed once, so reports
                // from other devices or endpoints do not end the wait.
                var checkKey = LocalDevice.Current.GetDeviceMainKeys(otaDevice.DeviceAddr, otaDevice.DeviceEpoint);
                RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("RenvetoDeviceUpdate" + otaDevice.DeviceAddr,
                    ReceiveComandDiv.A设备属性上报,
                    (report) =>
                    {
                        // Only attribute reports for this one cluster ID are checked.
                        if (report.DeviceStatusReport.CluterID == 0x000000019)
                        {
                            var curKey = LocalDevice.Current.GetDeviceMainKeys(report.DeviceAddr, report.DeviceEpoint);
                            if (checkKey == curKey)
                            {
                                IsFinishUpdate = true;
                            }
                        }
                    });
                RenvetoDeviceImageInfoLogic.Current.SetFirmwareVersionComand(otaDevice);
                Thread.Sleep(1500);
                //隔2S 查询一遍服0
                for (var i = 12; !IsFinishUpdate && i > 0; i--)
                {
                    RenvetoDeviceImageInfoLogic.Current.SetFirmwareVersionComand(otaDevice);
                    Thread.Sleep(2000);
                }
                RenvetoGatewayReceiveLogic.Current.RemoveEvent("RenvetoDeviceUpdate");
                ProgressEvent?.Invoke(100);
                IsFinishUpdate = true;
                UpdateStatu = UpdateStatuMode.UpdateFinish;
                RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
                UpdateStatuChangedEvent?.Invoke(1, Language.StringByID(R.@string.ID_15295));
            }, ShowErrorMode.YES);
        }
        /// <summary>
        /// Sets IsFinishUpdate before calling DoUpdateNextFirmware; ShowReDownLoadMode below has
        /// the same body.
        /// </summary>
        private void ShowReSetupMsg()
        {
            IsFinishUpdate = true;
            RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
        }
        private void ShowReDownLoadMode()
        {
            IsFinishUpdate = true;
            RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
        }
        /// <summary>
        /// Polls once a second. The counter runs from 30 down to -1, so about 31 s with no progress
        /// report ends the download. The loop returns early once UpdateStatu's name stops ending in
        /// "DownLoad", for example on DeviceDownLoadFail or DeviceUpdateReady.
        /// </summary>
        private void StartDownLoadTimeOutThread()
        {
            downLoadTimeOutCount = 30;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                //做30S超时判断
                do
                {
                    var strStatu = UpdateStatu.ToString();
                    if (!strStatu.EndsWith("DownLoad"))
                    {
                        return;
                    }
                    System.Threading.Thread.Sleep(1000);
                    downLoadTimeOutCount--;
                } while (downLoadTimeOutCount >= 0);
                //超时判断
                zbGateway.ReportAction -= DownLoadDeviceFileProgress;
                // The failure status is set on the main thread. GatewayDownLoadFail then makes the
                // next start download again, through the fall-through in DoAdjustByStatuMode.
                Application.RunOnMainThread(() =>
                {
                    UpdateStatu = UpdateStatuMode.GatewayDownLoadFail;
                    ShowReDownLoadMode();
                    var str = Language.StringByID(R.@string.ID_15384);
                    ShowErrorMsg(str);
                });
            }, ShowErrorMode.YES);
        }
        private void DownLoadTimeOutRefresh()
        {
            downLoadTimeOutCount = 30;
        }
        /// <summary>
        /// Same pattern with a count of 60, about 61 s without a report. Leaving both
        /// DeviceUpdateReady and DeviceUpdating stops the watch, and expiry also records
        /// GatewayDownLoadFail.
        /// </summary>
        private void StartUpdateTimeOutThread()
        {
            UpdateTimeOutCount = 60;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                //做60S超时判断
                do
                {
                    var strStatu = UpdateStatu.ToString();
                    //目前判定为，超时后直接终结
                    if (UpdateStatu != UpdateStatuMode.DeviceUpdateReady
                    && UpdateStatu != UpdateStatuMode.DeviceUpdating)
                    {
                        return;
                    }
                    System.Threading.Thread.Sleep(1000);
                    UpdateTimeOutCount--;
                } while (UpdateTimeOutCount >= 0);
                //超时判断
                zbGateway.ReportAction -= UpdateDeviceProgress;
                Application.RunOnMainThread(() =>
                {
                    UpdateStatu = UpdateStatuMode.GatewayDownLoadFail;
                    ShowReDownLoadMode();
                    var str = Language.StringByID(R.@string.ID_15384);
                    ShowErrorMsg(str);
                });
            }, ShowErrorMode.YES);
        }
        private void UpdateTimeOutRefresh()
        {
            UpdateTimeOutCount = 60;
        }
        /// <summary>
        /// Only drops the two UI callbacks; every invoke uses ?., so later reports are simply not
        /// heard.
        /// </summary>
        public override void Dispose()
        {
            ProgressEvent = null;
            UpdateStatuChangedEvent = null;
        }
    }
}
