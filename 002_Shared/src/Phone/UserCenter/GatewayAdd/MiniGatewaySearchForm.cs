/*
 * Searches for a Mini gateway on the local network and routes to a result list or a failure page.
 * Two background threads share this form's fields. The animation thread moves a dot, counts down
 * 240 seconds and, when it exits, decides the outcome. The polling thread checks
 * ZbGateway.GateWayList every two seconds, records new gateways in listZbGateway and
 * dicZbGatewayDiv, and raises newGatewayGetting when a gateway needs binding. That flag stops both
 * loops, and the animation thread then opens GatewaySearchListForm. isGatewaySearching is cleared
 * by the animation thread to end the polling loop. "Search again" on the failure page rebuilds the
 * default page and restarts both threads.
 */
using System;
using ZigBee.Device;
using System.Collections.Generic;
using System.Threading;
using Shared;
using Shared.Common;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    /// <summary>
    /// MiniGatewaySearchForm
    /// </summary>
    public class MiniGatewaySearchForm : EditorCommonForm
    {
        /// <summary>
        /// Set by CheckZbGatewayAndSetRow when a gateway needing binding (first-time or bound to
        /// another home) is found. Both thread loops break on it.
        /// </summary>
        private bool newGatewayGetting = false;
        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddMiniGateway));
            this.InitDefultMiddleFrame();
        }
        /// <summary>
        /// Clears the body, then builds the instructions, the searching animation and the polling
        /// thread. It is called from ShowForm and again from "search again" on the failure page.
        /// </summary>
        void InitDefultMiddleFrame()
        {
            this.ClearBodyFrame();
            //标题
            var msg1 = new NormalViewControl(400, 60, true);
            msg1.TextID = R.MyInternationalizationString.uMobileConnectionGateway;
            msg1.X = Application.GetRealWidth(75);
            msg1.Y = Application.GetRealHeight(939);
            msg1.IsBold = true;
            msg1.TextSize = 14;
            this.bodyFrameLayout.AddChidren(msg1);
            //4行内容
            string[] listDescption = Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayMsg4).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            int sumY = msg1.Bottom + Application.GetRealHeight(23);
            foreach (var descText in listDescption)
            {
                var msgView = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                msgView.Text = descText;
                msgView.Y = sumY;
                msgView.X = msg1.X;
                msgView.TextColor = UserCenterColor.Current.TextGrayColor1;
                msgView.TextSize = 12;
                this.bodyFrameLayout.AddChidren(msgView);
                sumY = msgView.Bottom;
            }
            //下面信号动画
            this.InitConcetionAnimete();
            // Started after InitConcetionAnimete, whose thread later clears isGatewaySearching.
            // This method resets that flag to true before its loop starts.
            this.StartCheckGatewayThread();
            //增加帮助控件
            var btnHelp = this.AddHelpControl();
            btnHelp.ButtonClickEvent += (sender, e) =>
            {
                var actionFrom = new AddGatewayHelpForm();
                actionFrom.AddForm(@"Mini");
            };
        }
        /// <summary>
        /// Failure page, shown only when the countdown ran out and no gateway was collected.
        /// ClearBodyFrame detaches the searching image, which also keeps the finished animation
        /// loop from being re-entered.
        /// </summary>
        void InitFailMiddleFrame()
        {
            this.ClearBodyFrame();
            //图片
            var btnGwImage = new FrameLayout();
            btnGwImage.Width = this.GetPictrueRealSize(848);
            btnGwImage.Height = this.GetPictrueRealSize(475);
            btnGwImage.Y = Application.GetRealHeight(199);
            btnGwImage.Gravity = Gravity.Center;
            btnGwImage.BackgroundImagePath = @"Gateway/WirelessGatewaySearching.png";
            this.bodyFrameLayout.AddChidren(btnGwImage);

            //图片
            var fmIcon = new PicViewControl(66, 66, true);
            fmIcon.UnSelectedImagePath = @"Item/FailIcon.png";
            fmIcon.Gravity = Gravity.Center;
            fmIcon.Y = this.GetPictrueRealSize(200);
            btnGwImage.AddChidren(fmIcon);
            //标题
            var msgControl = new NormalViewControl(300, 60, true);
            msgControl.TextAlignment = TextAlignment.Center;
            msgControl.Y = fmIcon.Bottom + Application.GetRealHeight(58);
            msgControl.Gravity = Gravity.Center;
            msgControl.TextColor = UserCenterColor.Current.TextGrayColor3;
            msgControl.TextID = R.MyInternationalizationString.uSearchFail;
            btnGwImage.AddChidren(msgControl);

            //标题
            var msg1 = new NormalViewControl(930, 60, true);
            msg1.X = Application.GetRealWidth(75);
            msg1.Y = btnGwImage.Bottom + Application.GetRealHeight(112);
            msg1.TextID = R.MyInternationalizationString.uSearchGatewayFailMsg1;
            this.bodyFrameLayout.AddChidren(msg1);

            //4行内容
            var msg2 = new NormalViewControl(930, 100, true);
            msg2.X = Application.GetRealWidth(75);
            msg2.Y = msg1.Bottom + Application.GetRealHeight(35);
            // In this failure text, "{0}" becomes a line break within one multi-line label. This
            // differs from the search text, where "{0}" starts a new label.
            msg2.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg2).Replace("{0}", "\r\n");
            msg2.TextSize = 12;
            msg2.TextColor = UserCenterColor.Current.TextGrayColor1;
            msg2.IsMoreLines = true;
            this.bodyFrameLayout.AddChidren(msg2);

            //4行内容
            var msg3 = new NormalViewControl(930, 100, true);
            msg3.X = Application.GetRealWidth(75);
            msg3.Y = msg2.Bottom + Application.GetRealHeight(12);
            msg3.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg3).Replace("{0}", "\r\n");
            msg3.TextSize = 12;
            msg3.TextColor = UserCenterColor.Current.TextGrayColor1;
            msg3.IsMoreLines = true;
            this.bodyFrameLayout.AddChidren(msg3);

            //1行内容
            var msg4 = new NormalViewControl(930, 50, true);
            msg4.X = Application.GetRealWidth(75);
            msg4.Y = msg3.Bottom + Application.GetRealHeight(12);
            msg4.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg4);
            msg4.TextSize = 12;
            msg4.TextColor = UserCenterColor.Current.TextGrayColor1;
            this.bodyFrameLayout.AddChidren(msg4);

            //1行内容
            var msg5 = new NormalViewControl(930, 50, true);
            msg5.X = Application.GetRealWidth(75);
            msg5.Y = msg4.Bottom + Application.GetRealHeight(12);
            msg5.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg5);
            msg5.TextSize = 12;
            msg5.TextColor = UserCenterColor.Current.TextGrayColor1;
            this.bodyFrameLayout.AddChidren(msg5);
            //重新搜索            
            var btnSearthAgain = new FrameLayoutStatuControl(0);
            btnSearthAgain.UseClickStatu = false;
            btnSearthAgain.Y = Application.GetRealHeight(1259);
            btnSearthAgain.Gravity = Gravity.Center;
            btnSearthAgain.Width = Application.GetRealWidth(746);
            btnSearthAgain.Height = Application.GetRealHeight(184);
            btnSearthAgain.BackgroundImagePath = @"Item/BottomButtonGround.png";
            this.bodyFrameLayout.AddChidren(btnSearthAgain);
            var textSearthAgain = new NormalViewControl(300, 65, true);
            textSearthAgain.IsBold = true;
            textSearthAgain.TextColor = UserCenterColor.Current.White;
            textSearthAgain.TextSize = 16;
            textSearthAgain.Y = Application.GetRealHeight(49);
            textSearthAgain.Gravity = Gravity.Center;
            textSearthAgain.TextAlignment = TextAlignment.Center;
            textSearthAgain.TextID = R.MyInternationalizationString.uReDoAgain;
            btnSearthAgain.AddChidren(textSearthAgain, ChidrenBindMode.BindEvent);
            // A retry is valid here because failure is only reached with listZbGateway empty, and
            // newGatewayGetting is only set after an Add to that list. So neither carries over
            // into the new search.
            btnSearthAgain.ButtonClickEvent += (sender, e) =>
            {
                this.InitDefultMiddleFrame();
            };
            var btnReStract = new BottomClickButton(688);
            btnReStract.Y = Application.GetRealHeight(1495);
            btnReStract.TextID = R.MyInternationalizationString.uGobackGatewayManage;
            // If no GatewayListForm is registered in DicActionForm, the button text changes to
            // point to the home page instead of gateway management. The click action is the same
            // either way.
            if (!UserCenterResourse.DicActionForm.ContainsKey("GatewayListForm"))
            {
                btnReStract.TextID = R.MyInternationalizationString.uGobackToHomePage;
            }
            this.bodyFrameLayout.AddChidren(btnReStract);
            btnReStract.ButtonClickEvent += (sender, e) =>
            {
                // Closes this form and the NewGateWayMenuSelectForm that began the add flow.
                this.CloseForm();
                this.CloseFormByFormName("NewGateWayMenuSelectForm");
            };
        }
        /// <summary>
        /// Builds the searching picture and a dot that steps across it. It then runs the background
        /// loop that drives both the animation and the countdown, and that chooses the next page
        /// when the loop ends.
        /// </summary>
        void InitConcetionAnimete()
        {
            //图片
            var btnGwImage = new FrameLayout();
            btnGwImage.Width = this.GetPictrueRealSize(848);
            btnGwImage.Height = this.GetPictrueRealSize(475);
            btnGwImage.Y = Application.GetRealHeight(199);
            btnGwImage.Gravity = Gravity.Center;
            btnGwImage.BackgroundImagePath = @"Gateway/WirelessGatewaySearching.png";
            this.bodyFrameLayout.AddChidren(btnGwImage);
            //标题
            var btnMsg = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnMsg.TextID = R.MyInternationalizationString.uGatewaySearching;
            btnMsg.Y = btnGwImage.Bottom + Application.GetRealHeight(150);
            btnMsg.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMsg.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(btnMsg);
            //点筛选
            int moveRange = GetPictrueRealSize(280);
            int roundSize = GetPictrueRealSize(22);
            int Jiange = GetPictrueRealSize(12);
            List<int> listPoint = new List<int>();
            // Nine evenly spaced X positions, one dot plus gap apart. For example, with scaled
            // sizes 280, 22 and 12 they are 280, 314, 348 and so on up to 552.
            for (int i = 0; i < 9; i++)
            {
                listPoint.Add(moveRange + (roundSize + Jiange) * i);
            }
            var btnRound = new PicViewControl(roundSize, roundSize, false);
            btnRound.Radius = (uint)roundSize / 2;
            btnRound.BackgroundColor = UserCenterColor.Current.ConcetionRoundColor;
            btnRound.Y = GetPictrueRealSize(225);
            // The dot starts at position 0, so the loop's index starts at 1 and wraps back to 0
            // after the ninth position.
            btnRound.X = listPoint[0];
            btnGwImage.AddChidren(btnRound);

            string strMsg = btnMsg.Text;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // Existing gateway connections are cleared and the global searching flag is set
                // before polling begins. CloseFormBefore clears that flag again.
                RenvetoGatewayLogic.Current.ClearAllRealGatewayConection(true);
                ZigBee.Common.Application.IsSearchingGateway = true;
                int index = 1;
                int dianIndex = 0;
                int timeOut = 240;
                // The loop ends as soon as the searching image is detached from the page, for
                // example by ClearBodyFrame or by closing the form.
                while (btnGwImage.Parent != null)
                {
                    dianIndex++;
                    // Fires once, on the 10th tick (about 5 seconds in), to repeat the connection
                    // reset and searching flag. dianIndex keeps growing, so it never matches
                    // again.
                    if (dianIndex == 10)
                    {
                        RenvetoGatewayLogic.Current.ClearAllRealGatewayConection(true);
                        ZigBee.Common.Application.IsSearchingGateway = true;
                    }
                    // Ticks are 500 ms apart and the countdown drops on every second tick. The 240
                    // start value therefore counts down about 240 seconds, which matches the "s"
                    // suffix on the label.
                    if (dianIndex % 2 == 0)
                    {
                        timeOut--;
                    }
                    if (newGatewayGetting || timeOut <= 0)
                    {
                        break;
                    }
                    // The dot and label are changed on the main thread because this loop runs on a
                    // background thread. index lives only inside this callback.
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        btnRound.X = listPoint[index];
                        index++;
                        if (index == listPoint.Count)
                        {
                            index = 0;
                        }
                        btnMsg.Text = strMsg + timeOut.ToString() + "s";
                    }, ShowErrorMode.NO);
                    Thread.Sleep(500);
                }
                // Clearing isGatewaySearching ends the polling thread's loop. Failure is chosen
                // only if time ran out and nothing was collected. If the loop ended because the
                // page was detached before the timeout, with nothing found, neither branch opens a
                // page.
                isGatewaySearching = false;
                //搜索完成判断相关逻辑
                if (timeOut <= 0 && listZbGateway.Count == 0)
                {
                    //网关搜索超时失败
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        // Runs on the main thread because it rebuilds the UI.
                        this.InitFailMiddleFrame();
                    });
                    return;
                }
                // Any collected gateway leads to the list form, even one that is already bound and
                // never set newGatewayGetting.
                if (newGatewayGetting || listZbGateway.Count > 0)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        // Skips navigation if this form has already been removed. The list form
                        // receives both the gateways and their bind codes.
                        if (this.Parent != null)
                        {
                            var gatewayForm = new Shared.Phone.UserCenter.GatewayManage.GatewaySearchListForm();
                            this.AddFromAndRemoveNowForm(gatewayForm, listZbGateway, dicZbGatewayDiv);
                        }
                    });
                    return;
                }
            });
        }
        /// <summary>
        /// listZbGateway holds the gateways accepted by the polling thread. dicZbGatewayDiv maps a
        /// gateway ID to 0 (first bind), 1 (already bound here) or 2 (bound to another home).
        /// </summary>
        List<ZbGateway> listZbGateway = new List<ZbGateway>();
        Dictionary<string, int> dicZbGatewayDiv = new Dictionary<string, int>();
        /// <summary>
        /// Cleared by the animation thread when it finishes, which ends the polling loop.
        /// </summary>
        bool isGatewaySearching = true;
        /// <summary>
        /// Polls for gateways on a background thread until the form is removed, the animation
        /// thread clears isGatewaySearching, or a gateway needing binding is found.
        /// </summary>
        void StartCheckGatewayThread()
        {
            isGatewaySearching = true;
            // A fresh dictionary lets a new search re-evaluate gateways that an earlier search had
            // already recorded.
            dicZbGatewayDiv = new Dictionary<string, int>();
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                int index = 0;
                while (this.Parent != null && isGatewaySearching)
                {
                    //休眠500毫秒,提升APP体验
                    Thread.Sleep(500);
                    index++;
                    // The check runs on every fourth 500 ms sleep, so a scan happens about every 2
                    // seconds. The sleep in between keeps the loop responsive to the stop
                    // conditions.
                    if (index >= 4)
                    {
                        index = 0;
                        this.CheckZbGatewayAndSetRow();
                        if (newGatewayGetting)
                        {
                            break;
                        }
                    }
                }
            });
        }
        /// <summary>
        /// Scans ZbGateway.GateWayList, classifies each unseen gateway against the current home,
        /// stores it, and sets newGatewayGetting when it needs binding. The loop reads Count each
        /// pass, so gateways added to the list while it runs are also visited.
        /// </summary>
        bool CheckZbGatewayAndSetRow()
        {
            for (int i = 0; i < ZbGateway.GateWayList.Count; i++)
            {
                var gw = ZbGateway.GateWayList[i];
                string gatewayID = gw.GwId;
                // Gateways already classified in this search are skipped. Ones that fail to
                // connect or to be added are not recorded, so they are retried on the next poll.
                if (dicZbGatewayDiv.ContainsKey(gatewayID))
                {
                    continue;
                }
                // A gateway found but not reachable over the local connection is only logged.
                if (!gw.localIsConnected)
                {
                    string msg = $"搜索到了网关,但是本地链接不上  ID:{gw.GwId} IP:{gw.GwIP} 名称:{gw.GwName}";
                    RenvetoLogLogic.Current.WriteLog(-1, msg);
                    continue;
                }
                var mode = GatewayBindMode.BindAgain;
                // An empty home ID means First. A different home ID means BindAgain. The same home
                // but no local record means First. Otherwise the gateway is Binded.
                if (RenvetoGatewayLogic.Current.HomeIdIsEmpty(gw))
                {
                    mode = GatewayBindMode.First;
                }
                else if (gw.HomeId != Config.Instance.HomeId)
                {
                    mode = GatewayBindMode.BindAgain;
                }
                else if (!RenvetoGatewayLogic.Current.IsGatewayExist(gw))
                {
                    mode = GatewayBindMode.First;
                }
                else
                {
                    mode = GatewayBindMode.Binded;
                }

                //如果是新的网关，那就增加到数据库
                if (mode == GatewayBindMode.First || mode == GatewayBindMode.Binded)
                {
                    // First and Binded gateways are written through AddNewGateway. On failure the
                    // gateway is neither listed nor recorded, so it is tried again in two seconds.
                    var good = RenvetoGatewayLogic.Current.AddNewGateway(gw, ShowErrorMode.NO, WriteLogMode.YES);
                    if (!good)
                    {
                        continue;
                    }
                }
                listZbGateway.Add(gw);
                if (mode == GatewayBindMode.First)
                {
                   // A first-time gateway gets code 0 and ends the search.
                   dicZbGatewayDiv[gatewayID] = 0;
                    newGatewayGetting = true;
                    //停止搜索
                }
                else if (mode == GatewayBindMode.Binded)
                {
                    // An already-bound gateway gets code 1 and is listed, but searching continues.
                    dicZbGatewayDiv[gatewayID] = 1;
                }
                else
                {
                    // A gateway bound to another home gets code 2 and ends the search. It was not
                    // passed to AddNewGateway.
                    dicZbGatewayDiv[gatewayID] = 2;
                    newGatewayGetting = true;
                    //停止搜索
                }

                if (mode == GatewayBindMode.First || mode == GatewayBindMode.Binded)
                {
                    // Loads this gateway's devices into memory. When it is the main gateway, the
                    // scene list is refreshed as well.
                    LocalDevice.Current.SetDeviceToMemmoryByGateway(gw.GwId, true);
                    if (gw.IsMainGateWay)
                    {
                        RenvetoSceneLogic.Current.RefreshSceneUIList(true);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Clears the global searching flag that the animation thread set, so it does not stay on
        /// after the form closes.
        /// </summary>
        public override void CloseFormBefore()
        {
            ZigBee.Common.Application.IsSearchingGateway = false;
            base.CloseFormBefore();
        }
    }
}
