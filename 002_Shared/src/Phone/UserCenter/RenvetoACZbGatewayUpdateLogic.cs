/*
 * Runs one air conditioner's firmware update over its ZigBee gateway as an entry in the queue held
 * in FirmwareUpdateResourse.dicUpdateList. StartUpdateReady toggles the entry into and out of that
 * queue. DoStartUpdate then drives a chain of async void steps, DoCheckVersion, DoSetUpdateDevice
 * and DoSendFinishComand, where each step starts the next. The image is fetched from the server or
 * read locally, then sent in blocks whose offset and length come from passthrough reports caught
 * by handlers on zbGateway.ReportAction. Status goes out through UpdateStatuChangedEvent and
 * progress through ProgressEvent, and every finish or failure calls
 * RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware.
 */
using System;
using GateWay.Droid;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Text;
using Shared.Common;

namespace Shared.Phone.UserCenter
{
    public class RenvetoACZbGatewayUpdateLogic : RenvetoDeviceUpdateCommonLogic
    {
        /// <summary>
        /// Receives a code and a text: 0 while working, -1 for errors via ShowErrorMsg, 1 on
        /// success, and 3 with empty text after leaving the waiting queue.
        /// </summary>
        public Action<int, string> UpdateStatuChangedEvent;
        /// <summary>
        /// Receives value divided by maxValue from SetProgressValue, for example 0.5 halfway
        /// through the image.
        /// </summary>
        public Action<decimal> ProgressEvent;
        public FirmwareVersionInfo deviceFirmware;
        ZigBee.Device.ZbGateway zbGateway;
        /// <summary>
        /// Looked up by the device's address; its DeviceAddr is the key for this object in
        /// dicUpdateList.
        /// </summary>
        ZigBee.Device.OTADevice otaDevice;
        ZigBee.Device.CommonDevice deviceAc;
        /// <summary>
        /// Status saved by StartUpdateReady before switching to Wait; it keeps the enum's zero
        /// value until a non-zero status is saved.
        /// </summary>
        UpdateStatuMode oldUpdateStatu;

        byte[] deviceFirmwareByte;//本地文件内容
        /// <summary>
        /// otaDevice and zbGateway are both derived from i_deviceAc, and StartUpdateReady
        /// dereferences otaDevice, so the lookup must find a device.
        /// </summary>
        public RenvetoACZbGatewayUpdateLogic(ZigBee.Device.CommonDevice i_deviceAc, FirmwareVersionInfo i_deviceFirmware)
        {
            ClassDiv = 2;
            deviceAc = i_deviceAc;
            otaDevice = LocalDevice.Current.GetOTADevice(i_deviceAc.DeviceAddr);
            deviceFirmware = i_deviceFirmware;
            zbGateway = i_deviceAc.Gateway;
        }

        /// <summary>
        /// Works as a toggle. A call while waiting withdraws the entry from dicUpdateList and
        /// resets it to None. Otherwise the entry is stored under the device address, replacing any
        /// entry with that key, and DoUpdateNextFirmware is called.
        /// </summary>
        public void StartUpdateReady()
        {
            if (UpdateStatu == UpdateStatuMode.Wait)
            {
                if (FirmwareUpdateResourse.dicUpdateList.ContainsKey(otaDevice.DeviceAddr))
                    FirmwareUpdateResourse.dicUpdateList.Remove(otaDevice.DeviceAddr);
                UpdateStatu = UpdateStatuMode.None;
                UpdateStatuChangedEvent?.Invoke(3, "");
            }
            else
            {
                // Keeps the last non-zero status, such as DeviceDownLoadFail, so
                // DoAdjustByStatuMode can see how the previous attempt ended.
                if (UpdateStatu != 0)
                    oldUpdateStatu = UpdateStatu;
                UpdateStatu = UpdateStatuMode.Wait;
                FirmwareUpdateResourse.dicUpdateList[otaDevice.DeviceAddr] = this;
                UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.MyInternationalizationString.uWaitting));
                RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
            }
        }

        /// <summary>
        /// Clears IsFinishUpdate and marks the entry Action before any async work starts.
        /// </summary>
        public override void DoStartUpdate()
        {
            IsFinishUpdate = false;
            UpdateStatu = UpdateStatuMode.Action;
            DoAdjustByStatuMode();       
        }

        void DoAdjustByStatuMode()
        {
            // Each branch, including the zero value of a first attempt, calls DoCheckVersion, so
            // every attempt starts again from getting the image.
            if(oldUpdateStatu == 0)
                 DoCheckVersion();
            else if(oldUpdateStatu == UpdateStatuMode.DeviceDownLoadFail)
                 DoCheckVersion();
            else if(oldUpdateStatu == UpdateStatuMode.DeviceUpdateFail)
                 DoCheckVersion();
            else
                 DoCheckVersion();
        }

        /// <summary>
        /// Gets the image bytes, reads the unit's version, sends the upgrade notification and waits
        /// for the first offset and length report. Any failure reports an error, flags the entry
        /// finished and stops. Because the method is async void, its exceptions do not reach
        /// DoStartUpdate.
        /// </summary>
        async void DoCheckVersion()
        {
            UpdateStatu = UpdateStatuMode.DeviceUpdateReady;
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.MyInternationalizationString.uCheckDeviceVersion));//正在检查空调固件版本
            SetProgressValue(0, 100);
            await System.Threading.Tasks.Task.Delay(1000);
            // An ImagType of "-100" reads a local file by name; any other value posts the JSON
            // request and takes the response bytes as the image.
            if (deviceFirmware.ImagType != "-100")
            {
                var data = new {
                    requestVersion = CommonPage.RequestVersion,
                    distributedMark = deviceFirmware.DistributedMark
                };
                string strData = JsonConvert.SerializeObject(data);
                deviceFirmwareByte = CommonPage.Instance.RequestHttpsZigbeeBytesResultAsync("FirmwareMana/DownloadPlatformUploadFirmware", Encoding.UTF8.GetBytes(strData), "POST",5);
            }
            else
                deviceFirmwareByte = RenvetoFileLogic.Current.ReadFileByteContent(deviceFirmware.Name);
            // A null result from either source stops here with DeviceDownLoadFail; no gateway
            // handler is attached yet, so there is nothing to detach.
            if (deviceFirmwareByte == null)
            {
                ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uDeviceFirmwareDownLoadFail));
                ShowReDownLoadMode();
                UpdateStatu = UpdateStatuMode.DeviceDownLoadFail;
                return;
            }
            string offset = string.Empty;
            int dataLength = -1;
            // Runs for every gateway report but uses only DeviceRequestAcUpdateData whose key
            // matches. The key is characters 4–5 followed by 2–3 of PassData. For a match,
            // characters 10–17 are kept as offset text and 18–19 are parsed as hex for the length,
            // so "40" gives 64. A matching string shorter than 20 characters throws inside the try
            // and is ignored.
            Action<string, object> receiveAction = (comand, pushData) => {
                if (comand != "DeviceRequestAcUpdateData")
                    return;
                string receiveString = ((ZigBee.Device.CommonDevice.ClientDataPassthroughResponseData)pushData).PassData;
                if (receiveString.Length < 6)
                    return;
                try
                {
                    string key = (receiveString[4]).ToString() + (receiveString[5]).ToString() + (receiveString[2]).ToString() + (receiveString[3]).ToString();
                    if (key == "025c")
                    {
                        offset = receiveString.Substring(10, 8);
                        dataLength = Convert.ToInt32(receiveString.Substring(18, 2), 16);
                    }
                }
                catch { }
            };
            // Attached before the version read and the notification, so a report arriving while
            // they are awaited is still caught. Each failure below detaches it and calls
            // SendFinishAsync with 1.
            zbGateway.ReportAction += receiveAction;
            RenvetoDeviceAirConditionerLogic.ReadACFirewareVersionResponAllData responseAllData = await RenvetoDeviceAirConditionerLogic.Current.ReadACFirewareVersionAsync(deviceAc);
            // A null result, missing response data or a non-zero Status all count as a failed
            // version read.
            if (responseAllData == null || responseAllData.readACFirewareVersionResponData == null || responseAllData.readACFirewareVersionResponData.Status != 0)
            {
                ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uGetAirConditionerModelVersionFail));//回复超时，请重试
                ShowReSetupMsg();
                UpdateStatu = UpdateStatuMode.DeviceUpdateFail;
                zbGateway.ReportAction -= receiveAction;
                RenvetoDeviceAirConditionerLogic.Current.SendFinishAsync(deviceAc, 1);
                return;
            }
            // Sends the version the unit reported and the image size in bytes; status 1 and other
            // non-zero statuses produce different messages.
            RenvetoDeviceAirConditionerLogic.ResponseAllData notificationAllData = await RenvetoDeviceAirConditionerLogic.Current.UpggradeACNotificationAsync(deviceAc, responseAllData.readACFirewareVersionResponData.FirewareVersion, deviceFirmwareByte.Length);
            if (notificationAllData.responseData == null)
            {
                ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uSendUpdateComandFail));//多联机通知升级超时，请重试
                ShowReSetupMsg();
                UpdateStatu = UpdateStatuMode.DeviceUpdateFail;
                zbGateway.ReportAction -= receiveAction;
                RenvetoDeviceAirConditionerLogic.Current.SendFinishAsync(deviceAc, 1);
                return;
            }
            else if (notificationAllData.responseData.status == 1)
            {
                ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uVersionIsEqualAndUpdateFail));//当前版本再高不支持该版本升级
                ShowReSetupMsg();
                UpdateStatu = UpdateStatuMode.DeviceUpdateFail;
                zbGateway.ReportAction -= receiveAction;
                RenvetoDeviceAirConditionerLogic.Current.SendFinishAsync(deviceAc, 1);
                return;
            }
            else if (notificationAllData.responseData.status != 0)
            {
                ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uCheckVersionFail));//多联机发生错误，无法升级
                ShowReSetupMsg();
                UpdateStatu = UpdateStatuMode.DeviceUpdateFail;
                zbGateway.ReportAction -= receiveAction;
                RenvetoDeviceAirConditionerLogic.Current.SendFinishAsync(deviceAc, 1);
                return;
            }
            // Polls once a second until the handler sets dataLength and fails after 30 polls,
            // about 30 seconds. Progress shows the wait, so 15 polls gives 15/30 = 0.5.
            int timeOut = 0;
            while (dataLength == -1)
            {
                timeOut++;
                if (timeOut >= 30)
                {
                    ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uResponseTimeoutsAndCheckDeviceVersionFail));//获取开始升级命令失败，请重新升级
                    ShowReSetupMsg();
                    UpdateStatu = UpdateStatuMode.DeviceUpdateFail;
                    zbGateway.ReportAction -= receiveAction;
                    RenvetoDeviceAirConditionerLogic.Current.SendFinishAsync(deviceAc, 1);
                    return;
                }
                await System.Threading.Tasks.Task.Delay(1000);
                SetProgressValue(timeOut, 30);
            }
            // The first offset and length go to DoSetUpdateDevice, which attaches its own handler.
            zbGateway.ReportAction -= receiveAction;
            DoSetUpdateDevice(offset, dataLength);
        }

        /// <summary>
        /// Sends the image in blocks. A "025c" report sets a new offset and length and re-arms
        /// sending, while a "025e" report ends the loop as complete. hadReceive starts true, so the
        /// first block goes out at once using the values from DoCheckVersion.
        /// </summary>
        async void DoSetUpdateDevice(string i_offset,int i_dataLength)
        {
            UpdateStatu = UpdateStatuMode.DeviceUpdateReady;
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.MyInternationalizationString.uDeviceUpdating));
            SetProgressValue(0, 100);
            await System.Threading.Tasks.Task.Delay(1000);
            int startIndex = 0;
            int allDataLength = deviceFirmwareByte.Length;
            int timeOut = 0;
            bool receiveSuccess = false;
            bool hadReceive = true;
            Action<string, object> receiveAction = (comand, pushData) => {
                if (comand != "DeviceRequestAcUpdateData")
                    return;
                string receiveString = ((ZigBee.Device.CommonDevice.ClientDataPassthroughResponseData)pushData).PassData;
                if (receiveString.Length < 6)
                    return;
                try
                {
                    string key = (receiveString[4]).ToString() + (receiveString[5]).ToString() + (receiveString[2]).ToString() + (receiveString[3]).ToString();
                    if (key == "025c")
                    {
                        // The handler writes the captured parameters so the send loop picks up the
                        // new request, and it resets timeOut so the limit counts only time without
                        // reports.
                        i_offset = receiveString.Substring(10, 8);
                        i_dataLength = Convert.ToInt32(receiveString.Substring(18, 2), 16);
                        hadReceive = true;
                        timeOut = 0;
                        SetProgressValue(startIndex, allDataLength);
                    }
                    else if (key == "025e")
                    {
                        // Progress jumps to 1, and the loop breaks on its next pass.
                        SetProgressValue(allDataLength, allDataLength);
                        receiveSuccess = true;
                        timeOut = 0;
                    }

                }
                catch { }
            };
            zbGateway.ReportAction += receiveAction;
            // Ends on completion or when a block runs past the end of the image. If a block ends
            // exactly on the last byte, startIndex stays on that byte and the loop waits for the
            // completion report.
            while (startIndex < allDataLength)
            {
                if (receiveSuccess)
                    break;
                // With no new request it waits in 50 ms steps, and 1500 steps, about 75 seconds,
                // end the update as failed.
                if (!hadReceive)
                {
                    timeOut++;
                    if (timeOut >= 1500)
                    {
                        ShowErrorMsg(Language.StringByID(R.MyInternationalizationString.uResponseTimeoutsAndUpdateFail));//多联机无应答，请重新升级后操作
                        ShowReSetupMsg();
                        UpdateStatu = UpdateStatuMode.DeviceUpdateFail;
                        zbGateway.ReportAction -= receiveAction;
                        RenvetoDeviceAirConditionerLogic.Current.SendFinishAsync(deviceAc, 1);
                        return;
                    }
                    await System.Threading.Tasks.Task.Delay(50);
                }
                else
                {
                    // Cleared before sending so the next block waits for a fresh request.
                    hadReceive = false;
                    string offset = string.Empty;
                    // Reverses the four two-character pairs of the offset text, so "80000000"
                    // becomes "00000080", which parses as 128.
                    for (int index = 6; index >= 0; index -= 2)
                        offset += i_offset.Substring(index, 2);
                    int offsetValue;
                    // The parsed offset is treated as the end of the block, so offset 128 with
                    // length 64 sends bytes 64 to 127. An unparsable offset, or one smaller than
                    // the length, skips sending and waits for the next request.
                    if (!int.TryParse(offset, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out offsetValue) || offsetValue < i_dataLength)
                        continue;
                    startIndex = offsetValue - i_dataLength;
                    List<byte> byteDatas = new List<byte>();
                    // Copies up to i_dataLength bytes. For a 100-byte image with start 64 and
                    // length 64, only 36 bytes remain, and startIndex reaches 100, which ends the
                    // outer loop.
                    while (startIndex < allDataLength)
                    {
                        byteDatas.Add(deviceFirmwareByte[startIndex]);
                        if (byteDatas.Count == i_dataLength)
                            break;
                        startIndex++;
                    }
                    // The offset goes back in its received text form, not the reversed value, and
                    // UpgradeAsync is not awaited, so the loop returns straight to waiting.
                    RenvetoDeviceAirConditionerLogic.SendUpgradeData data = new RenvetoDeviceAirConditionerLogic.SendUpgradeData() { dataLength = i_dataLength, offset = i_offset };
                    data.databytes = byteDatas.ToArray();
                    RenvetoDeviceAirConditionerLogic.Current.UpgradeAsync(deviceAc, data);
                }
            }
            // Detached whether the loop ended by a completion report or by reaching the end of the
            // image.
            zbGateway.ReportAction -= receiveAction;
            DoSendFinishComand();
        }

        /// <summary>
        /// Sends the finish command with 0 and, after a fixed two-second pause with no reply check,
        /// reports success.
        /// </summary>
        async void DoSendFinishComand()
        {
            UpdateStatuChangedEvent?.Invoke(0, Language.StringByID(R.MyInternationalizationString.uSendingFinishUpdateComand));
            RenvetoDeviceAirConditionerLogic.Current.SendFinishAsync(deviceAc, 0);
            await System.Threading.Tasks.Task.Delay(2000);
            ShowFinishMsg();
        }

        /// <summary>
        /// Uses decimal division, so a maxValue of 0 would throw DivideByZeroException.
        /// </summary>
        void SetProgressValue(decimal value,decimal maxValue)
        {
            ProgressEvent?.Invoke(value / maxValue);
        }
        void ShowErrorMsg(string value)
        {
            UpdateStatuChangedEvent?.Invoke(-1, value);
        }
        /// <summary>
        /// Marks the update finished and calls DoUpdateNextFirmware before sending code 1 to
        /// listeners.
        /// </summary>
        void ShowFinishMsg()
        {
            IsFinishUpdate = true;
            UpdateStatu = UpdateStatuMode.UpdateFinish;
            RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
            UpdateStatuChangedEvent?.Invoke(1, Language.StringByID(R.MyInternationalizationString.uDeviceUpdateSuccess));
        }
        /// <summary>
        /// Used after a failed step: marks this entry done and moves the queue on; ShowErrorMsg has
        /// already sent the error text.
        /// </summary>
        void ShowReSetupMsg()
        {
            IsFinishUpdate = true;
            RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
        }
        /// <summary>
        /// Handles the queue the same way as ShowReSetupMsg, but is used after a failed download.
        /// </summary>
        void ShowReDownLoadMode()
        {
            IsFinishUpdate = true;
            RenvetoFirmwareUpdateLogic.DoUpdateNextFirmware();
        }

        /// <summary>
        /// Drops both listener callbacks, leaving the status fields and the dicUpdateList entry
        /// unchanged.
        /// </summary>
        public override void Dispose()
        {
            ProgressEvent = null;
            UpdateStatuChangedEvent = null;
        }
    }
}
