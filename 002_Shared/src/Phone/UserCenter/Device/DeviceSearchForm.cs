/*
 * Puts the selected gateway into device-joining mode, listens to the gateway's reply messages, and
 * moves a six-step progress bar forward as each pairing stage is reported. ShowForm resolves the
 * gateway and builds the view, then InitMiddleFrame subscribes AdjustGatewayResultData, starts the
 * join-request loop and starts an animation thread that also renews join mode.
 * CheckIsDeviceComming classifies each reply: stage replies reset the countdown watched by
 * StartTopicTimeOutThread, and incoming-device replies become device objects.
 * StartShowDeviceAddSuccessFormThread collects those objects after a quiet period and opens the
 * success form. The background threads share the flag and counter fields, and closing the form
 * unsubscribes and sends 0 to AddNewDeviceToGateway.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.Device
{
    public class DeviceSearchForm : EditorCommonForm
    {
        /// <summary>
        /// Device objects built from incoming-device replies, in arrival order; read by the
        /// collecting thread once the quiet period ends.
        /// </summary>
        private List<CommonDevice> listNewDevice = new List<CommonDevice>();
        private bool isDeviceThreadStart;
        /// <summary>
        /// Quiet-period counter in 100 ms ticks; the loop runs while it is at least 0, so 20 gives
        /// 21 ticks, about 2.1 s after the last device arrives.
        /// </summary>
        private int waitDeviceTimeOut = 20;
        /// <summary>
        /// Seconds left before pairing is treated as stalled; every stage reply resets it to
        /// topMaxTime, and StartTopicTimeOutThread counts it down.
        /// </summary>
        private int topTimeOut = 120;
        private int topMaxTime = 120;
        /// <summary>
        /// Ensures only one timeout-watching thread is started, however many stage replies arrive.
        /// </summary>
        private bool isTopicTimeOutThreadStart;
        /// <summary>
        /// Name of a form to close together with this one when the success form opens; empty means
        /// none.
        /// </summary>
        private string targetFormId = string.Empty;
        private ZbGateway realGateway;
        private string gatewayId = string.Empty;
        private ProgressRowBar btnProgressBar;
        /// <summary>
        /// Set once the gateway reports a positive remaining join time; it ends the join-request
        /// loop and lets the animation thread count toward a renewal.
        /// </summary>
        private bool gatewayCanAddDevice;

        /// <summary>
        /// 显示该窗体.
        /// </summary>
        public void ShowForm(string i_formId)
        {
            targetFormId = i_formId;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddDevice));
            gatewayId = GatewayResourse.NowSelectGatewayId;
            // realGateway can stay null here, and InitMiddleFrame then shows only the animation
            // and subscribes to nothing.
            RenvetoGatewayLogic.Current.GetRealGateway(ref realGateway, gatewayId);
            InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();
            var framePic = new FrameLayout();
            framePic.Width = GetPictrueRealSize(878);
            framePic.Height = GetPictrueRealSize(478);
            framePic.Y = Application.GetRealHeight(251);
            framePic.Gravity = Gravity.CenterHorizontal;
            framePic.BackgroundImagePath = "Instruct/DeviceSearch.png";
            this.bodyFrameLayout.AddChidren(framePic);

            var txtSearch = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(58), false);
            txtSearch.TextAlignment = TextAlignment.Center;
            txtSearch.TextID = R.MyInternationalizationString.uDeviceSearching;
            txtSearch.Y = Application.GetRealHeight(1037);
            txtSearch.TextColor = UserCenterColor.Current.TextGrayColor3;
            this.bodyFrameLayout.AddChidren(txtSearch);

            btnProgressBar = new ProgressRowBar(559, 29);
            this.btnProgressBar.ProgressBarGoback = false;
            this.btnProgressBar.Gravity = Gravity.CenterHorizontal;
            this.btnProgressBar.Y = Application.GetRealHeight(861);
            this.bodyFrameLayout.AddChidren(btnProgressBar);
            // CheckIsDeviceComming later sets this bar to steps 1 through 6 of 6.
            this.btnProgressBar.StartMode1(true);

            if (realGateway != null)
            {
                // false skips sending 0 first and goes straight to the repeated join requests.
                StartDeviceCanAddToGateway(false);
                realGateway.GwResDataAction += AdjustGatewayResultData;
            }
            StartConcetionAnimeteThread(framePic);
        }

        private void AdjustGatewayResultData(string topic, string resultData)
        {
            // Code 0 means ignore, 2 means a pairing stage was reported, and 1 means a usable
            // incoming-device reply.
            var isCommingNum = CheckIsDeviceComming(topic, resultData);
            if (isCommingNum == -1)
            {
                realGateway.GwResDataAction -= AdjustGatewayResultData;
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    CloseForm();
                }, ShowErrorMode.YES);
                return;
            }
            else if (isCommingNum == 0)
            {
                return;
            }
            else if (isCommingNum == 2)
            {
                // The first stage reply starts the stalled-pairing watcher; later ones only reset
                // its counter.
                StartTopicTimeOutThread();
                return;
            }
            // Reached only with code 1, so the payload is a DeviceInComingRespon whose DriveCode
            // is 0.
            var jsonParser = JObject.Parse(resultData);
            var resultInfo = JsonConvert.DeserializeObject<CommonDevice.DeviceInfoData>(jsonParser["Data"].ToString());
            if (resultInfo.DriveCode != 0)
            {
                return;
            }
            // Built from the top-level Device_ID and Epoint fields; a null result drops the reply.
            var device = LocalDevice.Current.NewDeviceObjectByDeviceId((DeviceType)jsonParser.Value<int>("Device_ID"), jsonParser.Value<int>("Epoint"));
            if (device == null)
            {
                return;
            }
            device.DeviceInfo = resultInfo;
            LocalDevice.Current.SetNewDeviceMainKeys(device, jsonParser);
            device.CurrentGateWayId = realGateway.GwId;
            LocalDevice.Current.SetDeviceInfoToMain(device, device);
            device.IsOnline = 1;
            // Passed by reference, so whatever object the call leaves in the variable is what goes
            // into listNewDevice.
            LocalDevice.Current.AddDeviceToMemory(ref device);

            // Each new endpoint restarts the quiet period, so collection waits until replies stop
            // for about 2 s.
            waitDeviceTimeOut = 20;
            listNewDevice.Add(device);
            StartShowDeviceAddSuccessFormThread();
        }

        /// <summary>
        /// 开启秀出设备添加成功窗体
        /// </summary>
        private void StartShowDeviceAddSuccessFormThread()
        {
            if (isDeviceThreadStart)
            {
                return;
            }
            isDeviceThreadStart = true;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                while (waitDeviceTimeOut >= 0)
                {
                    Thread.Sleep(100);
                    waitDeviceTimeOut--;
                }
                // Unsubscribes before reading the list, then pauses 200 ms, so no new devices are
                // appended while the list is walked.
                realGateway.GwResDataAction -= AdjustGatewayResultData;
                Thread.Sleep(200);
                var listDevice = new List<CommonDevice>();
                for (var i = 0; i < listNewDevice.Count; i++)
                {
                    var device = listNewDevice[i];
                    // Keeps only entries sharing the first device's address; if a second device
                    // also joined, its endpoints are left out. The list cannot be empty here,
                    // because this thread starts only after an Add.
                    if (device.DeviceAddr != listNewDevice[0].DeviceAddr)
                    {
                        continue;
                    }
                    listDevice.Add(device);
                    // OTADevice entries stay in the result but skip the save, function-type and
                    // fixed-attribute steps.
                    if (device is OTADevice)
                    {
                        continue;
                    }
                    // Each kept endpoint has its icon cleared, is saved, gets its function type
                    // refreshed and its fixed attributes applied, with 200 ms pauses between these
                    // calls.
                    device.IconPath = string.Empty;
                    device.ReSave();
                    LocalDevice.Current.RefreshDeviceFunctionType(device, device, true);
                    Thread.Sleep(200);
                    if (RenvetoDeviceFixedAttributeLogic.Current.SetAllFixedAttributeToDevice(device))
                    {
                        Thread.Sleep(200);
                    }
                }
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    ShowDeviceAddSuccessForm(listDevice);
                }, ShowErrorMode.YES);
            }, ShowErrorMode.YES);
        }

        private void ShowDeviceAddSuccessForm(List<CommonDevice> listMacDevice)
        {
            // A null Parent means the form was already closed, for example by the timeout thread,
            // so no success form is shown.
            if (Parent == null)
            {
                return;
            }
            CloseForm();
            if (targetFormId != string.Empty)
            {
                CloseFormByFormName(targetFormId);
            }
            var addSuccessForm = new DeviceAddSuccessForm();
            // The success form is keyed by the shared address; listMacDevice always holds
            // listNewDevice[0], so index 0 exists.
            addSuccessForm.AddForm(listMacDevice[0].DeviceAddr);
        }

        private void StartConcetionAnimeteThread(FrameLayout framePic)
        {
            // Nine dot positions from scaled 300 in steps of dot width plus a 10 gap (23 + 10 = 33
            // scaled units), so the last one sits at 300 + 8 × 33 = 564.
            var width = GetPictrueRealSize(23);
            var listPoint = new List<int>();
            for (var i = 0; i < 9; i++)
            {
                listPoint.Add(GetPictrueRealSize(300) + i * (width + GetPictrueRealSize(10)));
            }
            var btnRound = new PicViewControl(width, width, false);
            btnRound.Radius = (uint)width / 2;
            btnRound.BackgroundColor = UserCenterColor.Current.ConcetionRoundColor;
            btnRound.X = listPoint[0];
            btnRound.Y = GetPictrueRealSize(225);
            framePic.AddChidren(btnRound);
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                var index = 1;
                var waitCount = 0;
                // Ticks every 500 ms until the form is detached. After join mode opens, 360 ticks
                // (about 180 s, the same figure as the 180 join request) trigger a renewal.
                while (Parent != null)
                {
                    Thread.Sleep(500);
                    if (gatewayCanAddDevice)
                    {
                        waitCount++;
                        if (waitCount >= 360)
                        {
                            // The flag is cleared before restarting, so the new loop keeps
                            // requesting until the gateway reports an open join window again.
                            gatewayCanAddDevice = false;
                            StartDeviceCanAddToGateway(true);
                            waitCount = 0;
                        }
                    }
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        // The dot starts at position 0, so index begins at 1 and wraps after
                        // position 8.
                        if (btnRound != null)
                        {
                            btnRound.X = listPoint[index];
                            index++;
                            if (index == listPoint.Count)
                            {
                                index = 0;
                            }
                        }
                    }, ShowErrorMode.YES);
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Topics are compared with gatewayId as a prefix, so replies naming another gateway fall
        /// through to 0.
        /// </summary>
        private int CheckIsDeviceComming(string topic, string resultData)
        {
            if (topic == gatewayId + "/Device/SearchNewDevice")
            {
                var jObject = JObject.Parse(resultData);
                var result = JsonConvert.DeserializeObject<SearchNewDeviceResult>(jObject["Data"].ToString());
                if (result.time > 0)
                {
                    // A positive remaining time means the gateway has opened joining; 0 or absent
                    // leaves the request loop running.
                    gatewayCanAddDevice = true;
                }
                return 0;
            }
            if (topic == gatewayId + "/Device/DeviceAnnounce_Respon")
            {
                topTimeOut = topMaxTime;
                var jObject = JObject.Parse(resultData);
                var resultInfo = JsonConvert.DeserializeObject<DeviceAnnounceInfo>(jObject["Data"].ToString());
                // IsNew values 6 or 7 are ignored and do not start the watcher; any other value,
                // including the default -1, counts as stage 1.
                if (resultInfo.IsNew == 6 || resultInfo.IsNew == 7)
                {
                    return 0;
                }
                btnProgressBar.SetValue(1, 6);
                return 2;
            }
            if (topic == gatewayId + "/Device/DeviceGetActiveEP_Respon")
            {
                topTimeOut = topMaxTime;
                var jObject = JObject.Parse(resultData);
                var resultInfo = JsonConvert.DeserializeObject<DeviceResultInfo>(jObject["Data"].ToString());
                // A failed stage is logged and still returns 2, which resets the countdown but
                // leaves the bar where it was.
                if (resultInfo.Result != 0)
                {
                    RenvetoLogLogic.Current.WriteLog(-1, resultData);
                    return 2;
                }
                btnProgressBar.SetValue(2, 6);
                return 2;
            }
            if (topic == gatewayId + "/Device/DeviceGetActiveEPSimpleDesc_Respon")
            {
                topTimeOut = topMaxTime;
                var jObject = JObject.Parse(resultData);
                var resultInfo = JsonConvert.DeserializeObject<DeviceResultInfo>(jObject["Data"].ToString());
                if (resultInfo.Result != 0)
                {
                    RenvetoLogLogic.Current.WriteLog(-1, resultData);
                    return 2;
                }
                btnProgressBar.SetValue(3, 6);
                return 2;
            }
            if (topic == gatewayId + "/Device/DeviceGetDefaultBind_Respon")
            {
                topTimeOut = topMaxTime;
                var jObject = JObject.Parse(resultData);
                var resultInfo = JsonConvert.DeserializeObject<DeviceResultInfo>(jObject["Data"].ToString());
                if (resultInfo.Result != 0)
                {
                    RenvetoLogLogic.Current.WriteLog(-1, resultData);
                    return 2;
                }
                btnProgressBar.SetValue(4, 6);
                return 2;
            }
            if (topic == gatewayId + "/Device/DeviceAutoBindZBCoord_Respon")
            {
                topTimeOut = topMaxTime;
                var jObject = JObject.Parse(resultData);
                var resultInfo = JsonConvert.DeserializeObject<DeviceResultInfo>(jObject["Data"].ToString());
                if (resultInfo.Result != 0)
                {
                    RenvetoLogLogic.Current.WriteLog(-1, resultData);
                    return 2;
                }
                btnProgressBar.SetValue(5, 6);
                return 2;
            }
            if (topic == gatewayId + "/DeviceInComingRespon")
            {
                topTimeOut = topMaxTime;
                var jObject = JObject.Parse(resultData);
                var resultInfo = JsonConvert.DeserializeObject<CommonDevice.DeviceInfoData>(jObject["Data"].ToString());
                // A nonzero DriveCode makes the final reply count as ignorable rather than as a
                // device.
                if (resultInfo.DriveCode != 0)
                {
                    return 0;
                }
                btnProgressBar.SetValue(6, 6);
                return 1;
            }
            return 0;
        }

        private void StartTopicTimeOutThread()
        {
            if (isTopicTimeOutThreadStart)
            {
                return;
            }
            isTopicTimeOutThreadStart = true;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // Exits quietly when the form closes. Otherwise, after about 121 s with no stage
                // reply, it shows a timeout tip and closes the form.
                while (Parent != null && topTimeOut >= 0)
                {
                    Thread.Sleep(1000);
                    topTimeOut--;
                }
                if (topTimeOut < 0)
                {
                    ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.uResponseTimeoutsAndReAccessNetwork), null, null, -1);
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        CloseForm();
                    }, ShowErrorMode.YES);
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 开始设备连接状态
        /// </summary>
        private void StartDeviceCanAddToGateway(bool close)
        {
            // With close set, it sends 0 and waits 2 s first. It then resends a 180 join request
            // every 6 s until a SearchNewDevice reply sets gatewayCanAddDevice or the form closes.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                if (close)
                {
                    realGateway.AddNewDeviceToGateway(0);
                    Thread.Sleep(2000);
                }
                while (!gatewayCanAddDevice && Parent != null)
                {
                    realGateway.AddNewDeviceToGateway(180);
                    Thread.Sleep(6000);
                }
            }, ShowErrorMode.YES);
        }

        public override void CloseFormBefore()
        {
            // A null realGateway means nothing was subscribed and no join mode was requested.
            if (realGateway != null)
            {
                realGateway.GwResDataAction -= AdjustGatewayResultData;
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    // After a 1.2 s delay it sends 0 to the gateway, the same value
                    // StartDeviceCanAddToGateway sends before a renewal.
                    Thread.Sleep(1200);
                    realGateway.AddNewDeviceToGateway(0);
                }, ShowErrorMode.YES);
            }
            base.CloseFormBefore();
        }

        /// <summary>
        /// Result defaults to -1, so a reply missing the field counts as a failed stage.
        /// </summary>
        private class DeviceResultInfo
        {
            public int Result { get; set; } = -1;
        }

        private class DeviceAnnounceInfo
        {
            /// <summary>
            /// IsNew defaults to -1, which is neither 6 nor 7, so a reply missing the field counts
            /// as stage 1.
            /// </summary>
            public int IsNew { get; set; } = -1;
        }

        private class SearchNewDeviceResult
        {
            /// <summary>
            /// Defaults to 0, so a reply without a time leaves gatewayCanAddDevice unset.
            /// </summary>
            public int time { get; set; }
        }
    }
}
