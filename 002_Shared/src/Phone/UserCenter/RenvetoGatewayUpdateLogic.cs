/*
 * Drives a firmware update of one ZigBee gateway through up to three parts (virtual driver,
 * coordinator and gateway), downloading every present file first and then installing them in the
 * same order. Each stage is an async call on the gateway plus a handler attached to its
 * ReportAction callback. On completion the handler detaches itself and starts the next stage, and
 * a null firmware skips its stage. Two background watchdog threads share countdown fields with the
 * handlers, which reset them on each progress report. StartUpdateReady queues the object in
 * FirmwareUpdateResourse.dicUpdateList, and DoStartUpdate then runs the stages, resuming after an
 * earlier failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Shared.Phone.UserCenter
{
  public  class RenvetoGatewayUpdateLogic :RenvetoDeviceUpdateCommonLogic
    {
        /// <summary>
        /// Codes as raised in this class: 0 carries a progress message, -1 a failure, 1 success,
        /// and 3 means a waiting request was withdrawn. It is also raised from worker threads and
        /// gateway callbacks.
        /// </summary>
        public Action<int, string> UpdateStatuChangedEvent = null;
        public Action<decimal> ProgressEvent = null;
        public FirmwareVersionInfo virtualFirmware = null;
        public FirmwareVersionInfo coordinatorFirmware = null;
        public FirmwareVersionInfo gatewayFirmware = null;
        /// <summary>
        /// Status from before the current attempt, kept by StartUpdateReady so DoAdjustByStatuMode
        /// can choose where to resume; None starts a full run.
        /// </summary>
        UpdateStatuMode oldUpdateStatu = UpdateStatuMode.None;
        ZigBee.Device.ZbGateway upDatezbGateway = null;

        /// <summary>
        /// Seconds left before a download counts as stalled. Each download progress report resets
        /// it to 30, and the download watchdog thread reads and decrements it.
        /// </summary>
        int downLoadTimeOutCount = 30;
        /// <summary>
        /// Seconds allowed without an install progress report before the update watchdog fails the
        /// run; reset by the install handlers and by the version-poll thread.
        /// </summary>
        int updateTimeOutCount = 60;

        /// <summary>
        /// Any of the three firmware arguments may be null, which skips both the download and the
        /// install stage for that part.
        /// </summary>
        public RenvetoGatewayUpdateLogic(ZigBee.Device.ZbGateway zbGateway, FirmwareVersionInfo i_virtualFirmware, FirmwareVersionInfo i_coordinatorFirmware, FirmwareVersionInfo i_gatewayFirmware)
        {
            ClassDiv = 1;
            upDatezbGateway = zbGateway;
            virtualFirmware = i_virtualFirmware;
            coordinatorFirmware = i_coordinatorFirmware;
            gatewayFirmware = i_gatewayFirmware;
        }
     
        /// <summary>
        /// Acts as a toggle. Example: from VirtualUpdateFail, a call stores that in oldUpdateStatu,
        /// sets Wait and queues the object; a second call while still Wait removes the gateway id
        /// entry, sets None and raises code 3.
        /// </summary>
        public void StartUpdateReady()
        {
            if (this.UpdateStatu == UpdateStatuMode.Wait)
            {
                string gwId = upDatezbGateway.GwId;
                if (FirmwareUpdateResourse.dicUpdateList.ContainsKey(gwId))
                {
                    FirmwareUpdateResourse.dicUpdateList.Remove(gwId);
                }
                this.UpdateStatu = UpdateStatuMode.None;
                UpdateStatuChangedEvent?.Invoke(3, "");
                return;
            }
            // A None status does not overwrite oldUpdateStatu, so a failure remembered before a
            // withdrawal still chooses the resume point on the next attempt.
            if (this.UpdateStatu != UpdateStatuMode.None)
            {
                oldUpdateStatu = this.UpdateStatu;
            }
            this.UpdateStatu = UpdateStatuMode.Wait;
            string tid = upDatezbGateway.GwId;
            // The registry is keyed by gateway id, so queuing the same gateway again replaces its
            // entry instead of adding a second one.
            FirmwareUpdateResourse.dicUpdateList[tid] = this;
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.MyInternationalizationString.uWaitting));
            // Hands control to the shared firmware queue; nothing in this class calls
            // DoStartUpdate itself.
            RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
        }
        /// <summary>
        /// Marks the run active and sets the gateway-wide flag before choosing the starting stage;
        /// the finish and failure helpers clear that flag again.
        /// </summary>
        public override void DoStartUpdate()
        {
            IsFinishUpdate = false;
            this.UpdateStatu = UpdateStatuMode.Action;
            RenvetoGatewayLogic.Current.SetHadGatewayUpdateFlage(true);
            DoAdjustByStatuMode();
        }

        /// <summary>
        /// A download failure at any stage restarts from the virtual download, since the download
        /// chain runs virtual, then coordinator, then gateway. An install failure restarts from the
        /// virtual install and skips downloading again. Any other remembered status, such as
        /// UpdateSuccess, gives a full run.
        /// </summary>
        void DoAdjustByStatuMode()
        {
            if (oldUpdateStatu == UpdateStatuMode.None)
            {
                DownLoadVirtualFile();
                return;
            }
            if (oldUpdateStatu == UpdateStatuMode.VirtualDownLoadFail)
            {
                DownLoadVirtualFile();

            }
            else if (oldUpdateStatu == UpdateStatuMode.VirtualUpdateFail)
            {
                DoUpdateVirtual();
            }
            else if (oldUpdateStatu == UpdateStatuMode.CoordinatorDownLoadFail)
            {
                DownLoadVirtualFile();
            }
            else if (oldUpdateStatu == UpdateStatuMode.CoordinatorUpdateFail)
            {
                DoUpdateVirtual();
            }
            else if (oldUpdateStatu == UpdateStatuMode.GatewayDownLoadFail)
            {
                DownLoadVirtualFile();
            }
            else if (oldUpdateStatu == UpdateStatuMode.GatewayUpdateFail)
            {
                DoUpdateVirtual();
            }
            else
            {
                DownLoadVirtualFile();
            }
        }

        /// <summary>
        /// The download watchdog starts before the null check, so it also covers the coordinator
        /// and gateway downloads that follow in the chain. It ends as soon as the status name stops
        /// ending in "DownLoad".
        /// </summary>
        private async void DownLoadVirtualFile()
        {
            StartDownLoadTimeOutThread();
            if (virtualFirmware == null)
            {
                DownLoadCoordinatorFile();
                return;
            }
            UpdateStatu = UpdateStatuMode.VirtualDownLoad;
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.MyInternationalizationString.uVirtualFirmwareDownLoading));
            // Success is decided by the progress handler, so a result without an error message
            // leaves the chain waiting on reports.
            upDatezbGateway.ReportAction += DownLoadVirtualFileProgress;
            var result = await upDatezbGateway.DownloadFileAsync(virtualFirmware.DistributedMark, virtualFirmware.Name);
            if (string.IsNullOrEmpty(result.errorMessageBase)==false)
            {
                // An error response with Error 2 ends the method with no failure message, status
                // change or unsubscribe.
                if (result.errorResponData != null && result.errorResponData.Error == 2)
                {
                    return;
                }
                this.ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uVirtualFirmwareDownLoadFail));
                ShowReDownLoadMode();
                upDatezbGateway.ReportAction -= DownLoadVirtualFileProgress;
                UpdateStatu = UpdateStatuMode.VirtualDownLoadFail;
            }
        }
        /// <summary>
        /// ReportAction carries reports from other commands and gateways, so only
        /// DownloadFileProgress reports for this gateway are handled. Status 2 fails the stage and
        /// Status 0 completes it and starts the coordinator download. Any other value only keeps
        /// the watchdog alive.
        /// </summary>
        void DownLoadVirtualFileProgress(string CommadDiv, object objValue)
        {
            if (CommadDiv != "DownloadFileProgress" || objValue == null)
            {
                return;
            }
            ZigBee.Device.ZbGateway objItem = (ZigBee.Device.ZbGateway)objValue;
            if (objItem.GwId != upDatezbGateway.GwId)
            {
                return;
            }
            DownLoadTimeOutRefresh();
            ZigBee.Device.CommonDevice.DownloadFileProgressResponData tReceivenotifyFile = objItem.downloadFileProgressResponData;
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.MyInternationalizationString.uVirtualFirmwareDownLoading));
            if (tReceivenotifyFile.Status == 2)
            {
                ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uVirtualFirmwareDownLoadFail));
                ShowReDownLoadMode();
                upDatezbGateway.ReportAction -= DownLoadVirtualFileProgress;
                this.UpdateStatu = UpdateStatuMode.VirtualDownLoadFail;
                return;
            }

            if (tReceivenotifyFile.Status == 0)
            {
                upDatezbGateway.ReportAction -= DownLoadVirtualFileProgress;
                DownLoadCoordinatorFile();
            }
        }

        /// <summary>
        /// Entry to the install chain, reached after the last download or directly on resume.
        /// Refreshing the download counter keeps a download watchdog that is still looping from
        /// expiring in the moment before it sees the new status.
        /// </summary>
        private async void DoUpdateVirtual()
        {
            DownLoadTimeOutRefresh();
            // Started once here, this watchdog covers the virtual, coordinator and gateway
            // installs and the version polling, and its loop ends when IsFinishUpdate becomes
            // true.
            StartUpdateVirtualThread();
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.MyInternationalizationString.uLevelUping));
            if (virtualFirmware == null)
            {
                DoUpdateCoordinator();
                return;
            }
            UpdateStatu = UpdateStatuMode.VirtualUpdateReady;
            upDatezbGateway.ReportAction += UpdateVirtualProgress;
            var result = await upDatezbGateway.VirtualDriveUpgradeAsync(virtualFirmware.Name, virtualFirmware.VirtualCode);

            if (string.IsNullOrEmpty(result.errorMessageBase) == false)
            {
                if (result.errorResponData != null && result.errorResponData.Error == 2)
                {
                    return;
                }
                // If the progress handler has already moved the status above VirtualUpdateReady, a
                // late error from the call is ignored, so a stage that is running or done is not
                // marked failed.
                if (UpdateStatu > UpdateStatuMode.VirtualUpdateReady)
                {
                    return ;
                }
                UpdateStatuChangedEvent?.Invoke(-1, Language.StringByID(R.MyInternationalizationString.uVirtualUpdatingFail));
                ShowReSetupMsg();
                upDatezbGateway.ReportAction -= UpdateVirtualProgress;
                UpdateStatu = UpdateStatuMode.VirtualUpdateFail;
            }
        }
        /// <summary>
        /// Flag 0 means finished and moves on to the coordinator install, Flag 2 marks the install
        /// as running, and any other value fails it.
        /// </summary>
        void UpdateVirtualProgress(string CommadDiv, object objValue)
        {
            if (CommadDiv != "VirtualDriveUpgrade" || objValue == null)
            {
                return;
            }
            ZigBee.Device.ZbGateway objItem = (ZigBee.Device.ZbGateway)objValue;
            if (objItem.GwId != upDatezbGateway.GwId)
            {
                return;
            }
            UpdateTimeOutRefresh();
            ZigBee.Device.ZbGatewayData.VirtualDriveUpgradeResponData tReceivenotify = objItem.virtualDriveUpgradeResponData;
            if (tReceivenotify.Flag != 0 && tReceivenotify.Flag != 2)
            {
                UpdateStatuChangedEvent?.Invoke(-1, Language.StringByID(R.MyInternationalizationString.uVirtualUpdatingFail));
                ShowReSetupMsg();
                upDatezbGateway.ReportAction -= UpdateVirtualProgress;
                UpdateStatu = UpdateStatuMode.VirtualUpdateFail;
                return;
            }
            if (tReceivenotify.Flag == 0)
            {
                upDatezbGateway.ReportAction -= UpdateVirtualProgress;
                DoUpdateCoordinator();
                return;
            }
            UpdateStatu = UpdateStatuMode.VirtualUpdating;

        }

        /// <summary>
        /// The counter is refreshed before the one-second pause, so the pause does not eat into the
        /// 30-second allowance.
        /// </summary>
        private async void DownLoadCoordinatorFile()
        {
            if (coordinatorFirmware == null)
            {
                DownLoadGatewayFile();
                return;
            }
            DownLoadTimeOutRefresh();
            UpdateStatu = UpdateStatuMode.CoordinatorDownLoad;
            await Task.Delay(1000);
            // Invoked with a null check, like the other status calls.
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.MyInternationalizationString.uCoordinatorFirmwareDownLoading));
            // Progress restarts at zero for this file; the virtual download reports no percentage.
            SetProgressValue(0, 100);
            upDatezbGateway.ReportAction += DownLoadCoordinatorFileProgress;
            var result = await upDatezbGateway.DownloadFileAsync(coordinatorFirmware.DistributedMark, coordinatorFirmware.Name);
            if (string.IsNullOrEmpty(result.errorMessageBase) == false)
            {
                if (result.errorResponData != null && result.errorResponData.Error == 2)
                {
                    return;
                }
                ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uCoordinatorFirmwareDownLoadFail));
                ShowReDownLoadMode();
                upDatezbGateway.ReportAction -= DownLoadCoordinatorFileProgress;
                UpdateStatu = UpdateStatuMode.CoordinatorDownLoadFail;

            }
        }
        /// <summary>
        /// Uses the same filtering and Status rules as the virtual download handler, but also
        /// forwards DownloadPercent as a fraction (45 becomes 0.45). Status 0 continues to the
        /// gateway download.
        /// </summary>
        void DownLoadCoordinatorFileProgress(string CommadDiv, object objValue)
        {
            if (CommadDiv != "DownloadFileProgress" || objValue == null)
            {
                return;
            }
            ZigBee.Device.ZbGateway objItem = (ZigBee.Device.ZbGateway)objValue;
            if (objItem.GwId != upDatezbGateway.GwId)
            {
                return;
            }
            DownLoadTimeOutRefresh();
            ZigBee.Device.CommonDevice.DownloadFileProgressResponData tReceivenotifyFile = objItem.downloadFileProgressResponData;
            SetProgressValue(tReceivenotifyFile.DownloadPercent,100);
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.MyInternationalizationString.uCoordinatorFirmwareDownLoading));
            if (tReceivenotifyFile.Status == 2)
            {
                ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uCoordinatorFirmwareDownLoadFail));
                ShowReDownLoadMode();
                upDatezbGateway.ReportAction -= DownLoadCoordinatorFileProgress;
                this.UpdateStatu = UpdateStatuMode.CoordinatorDownLoadFail;
                return;
            }

            if (tReceivenotifyFile.Status == 0)
            {
                upDatezbGateway.ReportAction -= DownLoadCoordinatorFileProgress;
                DownLoadGatewayFile();
            }
        }

        /// <summary>
        /// Coordinator install through UpgradeNVAsync. Its reports arrive as
        /// CordinatorUpgradePercent and follow the virtual install's Flag rules, with Flag 0
        /// continuing to the gateway install.
        /// </summary>
        private async void DoUpdateCoordinator()
        {
            if (coordinatorFirmware == null)
            {
                DoUpdateGateway();
                return;
            }
            UpdateStatu = UpdateStatuMode.CoordinatorUpdateReady;
            upDatezbGateway.ReportAction += UpdateCoordinatorProgress;
            var result = await upDatezbGateway.UpgradeNVAsync(coordinatorFirmware.Name);
            if (string.IsNullOrEmpty(result.errorMessageBase) == false)
            {
                if (result.errorResponData != null && result.errorResponData.Error == 2)
                {
                    return;
                }
                // The same guard as the virtual install against a late error after progress has
                // moved the status on.
                if (UpdateStatu > UpdateStatuMode.CoordinatorUpdateReady)
                {
                    return ;
                }
                UpdateStatuChangedEvent?.Invoke(-1, Language.StringByID(R.MyInternationalizationString.uCoordinatorUpdatingFail));
                ShowReSetupMsg();
                upDatezbGateway.ReportAction -= UpdateCoordinatorProgress;
                UpdateStatu = UpdateStatuMode.CoordinatorUpdateFail;
            }
        }
        void UpdateCoordinatorProgress(string CommadDiv, object objValue)
        {
            if (CommadDiv != "CordinatorUpgradePercent" || objValue == null)
            {
                return;
            }
            ZigBee.Device.ZbGateway objItem = (ZigBee.Device.ZbGateway)objValue;
            if (objItem.GwId != upDatezbGateway.GwId)
            {
                return;
            }
            UpdateTimeOutRefresh();
            ZigBee.Device.ZbGatewayData.ZbGwOperationUpgradeData tReceivenotify = objItem.zbGwOperationUpgradeData;
            if (tReceivenotify.Flag != 0 && tReceivenotify.Flag != 2)
            {
                UpdateStatuChangedEvent?.Invoke(-1, Language.StringByID(R.MyInternationalizationString.uCoordinatorUpdatingFail));
                ShowReSetupMsg();
                upDatezbGateway.ReportAction -= UpdateCoordinatorProgress;
                UpdateStatu = UpdateStatuMode.CoordinatorUpdateFail;
                return;
            }
            if (tReceivenotify.Flag == 0)
            {
                upDatezbGateway.ReportAction -= UpdateCoordinatorProgress;
                DoUpdateGateway();
                return;
            }
            UpdateStatu = UpdateStatuMode.CoordinatorUpdating;

        }

        /// <summary>
        /// Last link of the download chain. With no gateway file, or once its download reports
        /// Status 0, control passes to the install chain through DoUpdateVirtual.
        /// </summary>
        private async void DownLoadGatewayFile()
        {
            if (gatewayFirmware == null)
            {
                DoUpdateVirtual();
                return;
            }
            UpdateStatu = UpdateStatuMode.GatewayDownLoad;
            DownLoadTimeOutRefresh();
            await Task.Delay(1000);
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.MyInternationalizationString.uGatewayFirmwareDownLoading));
            SetProgressValue(0, 100);
            upDatezbGateway.ReportAction += DownLoadGatewayFileProgress;
            var result = await upDatezbGateway.DownloadFileAsync(gatewayFirmware.DistributedMark, gatewayFirmware.Name);
            if (string.IsNullOrEmpty(result.errorMessageBase) == false)
            {
                if (result.errorResponData != null && result.errorResponData.Error == 2)
                {
                    return;
                }
                UpdateStatuChangedEvent?.Invoke(-1, Language.StringByID(R.MyInternationalizationString.uGatewayFirmwareDownLoadFail));
                ShowReDownLoadMode();
                upDatezbGateway.ReportAction -= DownLoadGatewayFileProgress;
                UpdateStatu = UpdateStatuMode.GatewayDownLoadFail;
                return;
            }
        }
        /// <summary>
        /// Unlike the other download handlers, this one sends only the percentage and no status
        /// message per report.
        /// </summary>
        void DownLoadGatewayFileProgress(string CommadDiv, object objValue)
        {
            if (CommadDiv != "DownloadFileProgress" || objValue == null)
            {
                return;
            }
            ZigBee.Device.ZbGateway objItem = (ZigBee.Device.ZbGateway)objValue;
            if (objItem.GwId != upDatezbGateway.GwId)
            {
                return;
            }
            DownLoadTimeOutRefresh();
            ZigBee.Device.CommonDevice.DownloadFileProgressResponData tReceivenotifyFile = objItem.downloadFileProgressResponData;
            SetProgressValue(tReceivenotifyFile.DownloadPercent, 100);
            if (tReceivenotifyFile.Status == 2)
            {
                ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uGatewayFirmwareDownLoadFail));
                ShowReDownLoadMode();
                upDatezbGateway.ReportAction -= DownLoadGatewayFileProgress;
                this.UpdateStatu = UpdateStatuMode.GatewayDownLoadFail;
                return;
            }

            if (tReceivenotifyFile.Status == 0)
            {
                upDatezbGateway.ReportAction -= DownLoadGatewayFileProgress;
                DoUpdateVirtual();
            }
        }

        /// <summary>
        /// Final install stage; with no gateway file the run finishes at once. No ReportAction
        /// handler is attached, and completion is found by StartGetGatewayVersionThread polling the
        /// gateway.
        /// </summary>
        private async void DoUpdateGateway()
        {
            if (gatewayFirmware == null)
            {
                ShowFinishMsg();
                return;
            }
            UpdateStatu = UpdateStatuMode.GatewayUpdateReady;
            var result = await upDatezbGateway.LinuxUpgradeAsync(gatewayFirmware.Name);
            if (string.IsNullOrEmpty(result.errorMessageBase) == false)
            {
                // A reply timeout here is treated as expected, since the hub may stop answering
                // while it installs; the call starts version polling without marking failure.
                if (result.errorMessageBase.Contains("回复超时"))
                {
                    UpdateStatu = UpdateStatuMode.GatewayUpdating;
                    StartGetGatewayVersionThread();
                    return;
                }
                if (result.errorResponData != null && result.errorResponData.Error == 2)
                {
                    return ;
                }
                ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uGatewayUpdatingFail));
                ShowReSetupMsg();
                UpdateStatu = UpdateStatuMode.GatewayUpdateFail;
                return;
            }
            UpdateStatu = UpdateStatuMode.GatewayUpdating;
            StartGetGatewayVersionThread();
        }

        /// <summary>
        /// The body runs through RenvetoThreadLogic.RunThread. Setting IsFinishUpdate first ends
        /// the update watchdog loop. The queue advances before the success event fires, and the two
        /// pauses put 2 s before the flag reset and 1.5 s more before the final message.
        /// </summary>
        void ShowFinishMsg()
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                IsFinishUpdate = true;
                Thread.Sleep(1000*2);
                RenvetoGatewayLogic.Current.SetHadGatewayUpdateFlage(false);
                this.UpdateStatu = UpdateStatuMode.UpdateSuccess;
                RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
                SetProgressValue(100, 100);
                Thread.Sleep(1500);
                UpdateStatuChangedEvent?.Invoke(1, Language.StringByID(R.MyInternationalizationString.uGatewayUpdateSuccess));
                return;
            }, ShowErrorMode.YES);
        }
        /// <summary>
        /// Shared cleanup after an install failure: it ends the watchdog loops, clears the
        /// gateway-wide flag and lets the queue move on. The caller sets the failure status itself.
        /// </summary>
        void ShowReSetupMsg()
        {
            IsFinishUpdate = true;
            RenvetoGatewayLogic.Current.SetHadGatewayUpdateFlage(false);
            RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
        }

        /// <summary>
        /// Same steps as ShowReSetupMsg, used after download failures.
        /// </summary>
        void ShowReDownLoadMode()
        {
            IsFinishUpdate = true;
            RenvetoGatewayLogic.Current.SetHadGatewayUpdateFlage(false);
            RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
        }

        /// <summary>
        /// Converts to a 0–1 fraction, and a value above the maximum is dropped rather than
        /// clamped. Example: 30 of 140 gives about 0.214. A zero maxValue would make the decimal
        /// division throw.
        /// </summary>
        void SetProgressValue(decimal value, decimal maxValue)
        {
            if (value > maxValue)
            {
                return;
            }
            decimal fvalue = value / maxValue;
            ProgressEvent?.Invoke(fvalue);
        }

        void ShowErrorMsg(string value)
        {
            UpdateStatuChangedEvent?.Invoke(-1, value);
        }

        #region 超时处理
        /// <summary>
        /// Counts down once per second from 30 and gives up once the counter falls below zero,
        /// about 31 seconds without a report. On expiry it detaches all three download handlers and
        /// records GatewayDownLoadFail whatever stage stalled; DoAdjustByStatuMode treats all
        /// download failures alike.
        /// </summary>
        void StartDownLoadTimeOutThread()
        {
            downLoadTimeOutCount = 30;

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                do
                {
                    string tUpdatestatuMode = this.UpdateStatu.ToString();
                    // The check goes by the status name, so any status outside the download
                    // stages, including a failure set by a handler, stops this thread quietly.
                    if (tUpdatestatuMode.EndsWith("DownLoad") == false)
                    {
                        return;
                    }
                    Thread.Sleep(1000);
                    downLoadTimeOutCount--;
                } while (downLoadTimeOutCount >= 0);

                upDatezbGateway.ReportAction -= DownLoadVirtualFileProgress;
                upDatezbGateway.ReportAction -= DownLoadCoordinatorFileProgress;
                upDatezbGateway.ReportAction -= DownLoadGatewayFileProgress;

                string content = Language.StringByID(R.MyInternationalizationString.uResponseTimeoutsAndUpdateFail);
                this.UpdateStatu = UpdateStatuMode.GatewayDownLoadFail;
                ShowReDownLoadMode();
                ShowErrorMsg(content);
                return;
            }, ShowErrorMode.YES);
        }
        void DownLoadTimeOutRefresh()
        {
            downLoadTimeOutCount = 30;
        }

        /// <summary>
        /// Combines a remaining-time countdown based on GetUpdateTimeCount with a 60-second
        /// no-progress timeout. Example with virtual and coordinator files: timeCount is 140, and
        /// after 10 seconds it reports the message with "130s" and progress 10/140.
        /// </summary>
        void StartUpdateVirtualThread()
        {
            int timeCount = GetUpdateTimeCount();

            string msg = Language.StringByID(R.MyInternationalizationString.uGatewaiUpdatingAndRemainingTimeMsg);

            int nowTimeCount = 0;
            updateTimeOutCount = 60;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                do
                {
                    if (IsFinishUpdate == true)
                    {
                        return;
                    }
                    Thread.Sleep(1000);
                    nowTimeCount++;
                    updateTimeOutCount--;
                    if (updateTimeOutCount == 0)
                    {
                        // On timeout both install handlers are detached and GatewayUpdateFail is
                        // recorded whichever stage stalled; DoAdjustByStatuMode restarts any
                        // install failure from the virtual install.
                        upDatezbGateway.ReportAction -= UpdateVirtualProgress;
                        upDatezbGateway.ReportAction -= UpdateCoordinatorProgress;
                        UpdateStatuChangedEvent?.Invoke(-1, Language.StringByID(R.MyInternationalizationString.uResponseTimeoutsAndUpdateFail));
                        UpdateStatu = UpdateStatuMode.GatewayUpdateFail;
                        ShowReSetupMsg();
                        return;
                    }
                    // Once the estimate runs out, the thread only stops updating the countdown
                    // and keeps watching the timeout; it does not report success.
                    int tTimeCount = timeCount - nowTimeCount;
                    // With no firmware at all timeCount is 0, so this branch is taken from the
                    // first tick and SetProgressValue never divides by zero.
                    if (tTimeCount <= -1)
                    {
                        continue;
                    }
                    else
                    {
                        UpdateStatuChangedEvent?.Invoke(0, msg +tTimeCount+"s");
                        SetProgressValue(nowTimeCount, timeCount);
                    }

                } while (IsFinishUpdate == false);
                return;
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Estimated install seconds: 20 for the virtual driver, 120 for the coordinator and 50 +
        /// 250 for the gateway, which is 440 with all three present. It feeds the countdown and
        /// progress, not the 60-second timeout.
        /// </summary>
        int GetUpdateTimeCount()
        {
            int retint = 0;
            if (virtualFirmware != null)
            {
                retint += 20;
            }
            if (coordinatorFirmware != null)
            {
                retint += 120;
            }
            if (gatewayFirmware != null)
            {
                retint += 50;
                retint += 250;
            }
            return retint;
        }

        void UpdateTimeOutRefresh()
        {
            updateTimeOutCount = 60;
        }

        /// <summary>
        /// Gives the gateway a fixed two-minute wait (12 × 10 s), then polls GetGatewayInfo every 5
        /// s until it answers. Each pass refreshes the update timeout, so the 60-second watchdog
        /// does not fire while the gateway is silent.
        /// </summary>
        void StartGetGatewayVersionThread()
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // The wait breaks early if IsFinishUpdate is already set.
                for (int i = 0, iCount = 12; i < iCount; i++)
                {
                    if (this.IsFinishUpdate == true)
                    {
                        break;
                    }
                    UpdateTimeOutRefresh();
                    Thread.Sleep(1000 * 10);
                }
                while (this.IsFinishUpdate == false)
                {
                    var getGwData = RenvetoGatewayLogic.Current.GetGatewayInfo(upDatezbGateway, false, ShowErrorMode.NO);
                    if (getGwData != null)
                    {
                        break;
                    }
                    UpdateTimeOutRefresh();
                    Thread.Sleep(1000 * 5);
                }
                ShowFinishMsg();
            }, ShowErrorMode.YES);
        }
        #endregion

        /// <summary>
        /// Clears only the UI callbacks. Worker threads may still run, and their null-conditional
        /// invokes then reach no listener; ReportAction subscriptions are left as they are.
        /// </summary>
        public override void Dispose()
        {
            this.ProgressEvent = null;
            this.UpdateStatuChangedEvent = null;
        }

    }
}
