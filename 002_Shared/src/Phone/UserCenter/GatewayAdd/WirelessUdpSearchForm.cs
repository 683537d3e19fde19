/*
 * Waits for a wireless gateway to appear after smart connection has been started, then moves on to
 * a result list or a failure page. Two background threads share this form's fields. The animation
 * thread moves a dot and counts down from 240 on every second 500 ms tick, and it decides the
 * outcome. The poll thread calls CheckZbGatewayAndSetRow every fourth 500 ms wake. That method
 * classifies each reachable gateway in ZbGateway.GateWayList, stores it in the local database
 * where needed, and records it in listZbGateway and dicZbGatewayDiv. Finding a new or re-bindable
 * gateway sets newGatewayGetting, which ends both threads. When the animation thread stops, it
 * clears isGatewaySearching to stop polling and opens either GatewaySearchListForm or the failure
 * page.
 */
using System;
using Shared.Common;
using Android.Graphics.Drawables;
using Android.Graphics;
using Shared.Phone.UserCenter;
using Android.Widget;
using GateWay.Droid;
using Android.Content;
using System.Threading;
using ZigBee.Common;
using Android.OS;
using System.Security.Cryptography;
using Android.Net;
using Android.Runtime;
using ZigBee.Device;
using Shared.Phone.UserCenter.GatewayManage;
using System.Collections.Generic;
using System.Net.Sockets;
using Android.Views;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    public class WirelessUdpSearchForm : EditorCommonForm
    {
        /// <summary>
        /// Gateways accepted during the search, passed to GatewaySearchListForm. The failure page,
        /// from which a retry starts, is shown only while this list is empty.
        /// </summary>
        List<ZbGateway> listZbGateway = new List<ZbGateway>();
        /// <summary>
        /// Maps a gateway id to its kind: 0 for a first binding, 1 for already bound to this home,
        /// 2 for bound to another home. It also acts as the set of handled ids, so each gateway is
        /// added once per search; StartCheckGatewayThread replaces it at the start of each search.
        /// </summary>
        Dictionary<string, int> dicZbGatewayDiv = new Dictionary<string, int>();

        public void ShowForm()
        {
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddWirelessGateway));
            this.InitDefultMiddleFrame();
        }

        // 初始化下方搜索框
        private void InitDefultMiddleFrame()
        {
            this.ClearBodyFrame();
            string[] strAdddGatewayMsgs = Language.StringByID(R.MyInternationalizationString.uAddUdpWirelessGatewayMsg1).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            // The tip lines start at height 1037, under the searching image and status text placed
            // by InitConcetionAnimete.
            int CurrentBottom = Application.GetRealHeight(1037);
            foreach (string gatewayTip in strAdddGatewayMsgs)
            {
                NormalViewControl lblGateWayTips = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                lblGateWayTips.Text = gatewayTip;
                lblGateWayTips.Y = CurrentBottom;
                lblGateWayTips.TextAlignment = TextAlignment.Center;
                lblGateWayTips.TextColor = UserCenterColor.Current.TextGrayColor1;
                this.bodyFrameLayout.AddChidren(lblGateWayTips);
                CurrentBottom = lblGateWayTips.Bottom;
            }
            // Both threads start here, so the retry button can restart a whole search by calling
            // this method alone.
            InitConcetionAnimete();

            StartCheckGatewayThread();
        }

        // 初始化搜索失败界面
        private void InitFailMiddleFrame()
        {
            // Clears the searching page; the animation thread has already left its loop, because
            // this is called only after the loop ends.
            this.ClearBodyFrame();

            FrameLayout btnGwImage = new FrameLayout();
            btnGwImage.Width = GetPictrueRealSize(852);
            btnGwImage.Height = GetPictrueRealSize(478);
            btnGwImage.Y = Application.GetRealWidth(158);
            btnGwImage.Gravity = Gravity.CenterHorizontal;
            btnGwImage.BackgroundImagePath = "Gateway/WirelessGatewaySearching.png";
            this.bodyFrameLayout.AddChidren(btnGwImage);

            // 添加失败图片
            PicViewControl btnAddFail = new PicViewControl(66, 66, true);
            btnAddFail.UnSelectedImagePath = "Item/FailIcon.png";
            btnAddFail.Gravity = Gravity.CenterHorizontal;
            btnAddFail.Y = GetPictrueRealSize(200);
            btnGwImage.AddChidren(btnAddFail);

            NormalViewControl lblAddFail = new NormalViewControl(300, 60, true);
            lblAddFail.TextAlignment = TextAlignment.Center;
            lblAddFail.Y = GetPictrueRealSize(305);
            lblAddFail.Gravity = Gravity.CenterHorizontal;
            lblAddFail.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblAddFail.TextID = R.MyInternationalizationString.uSearchFail;
            btnGwImage.AddChidren(lblAddFail);

            NormalViewControl lblAddFailMsg = new NormalViewControl(930, 60, true);
            lblAddFailMsg.X = Application.GetRealWidth(75);
            lblAddFailMsg.Y = btnGwImage.Bottom + Application.GetRealHeight(112);
            lblAddFailMsg.TextID = R.MyInternationalizationString.uSearchGatewayFailMsg1;
            this.bodyFrameLayout.AddChidren(lblAddFailMsg);

            NormalViewControl lblAddFailMsg1 = new NormalViewControl(930, 100, true);
            lblAddFailMsg1.X = Application.GetRealWidth(75);
            lblAddFailMsg1.Y = lblAddFailMsg.Bottom + Application.GetRealHeight(35);
            // The "{0}" marker becomes a line break here, and IsMoreLines lets the label show both
            // lines.
            lblAddFailMsg1.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg2).Replace("{0}","\r\n");
            lblAddFailMsg1.TextSize = 12;
            lblAddFailMsg1.TextColor = UserCenterColor.Current.TextGrayColor1;
            lblAddFailMsg1.IsMoreLines = true;
            this.bodyFrameLayout.AddChidren(lblAddFailMsg1);

            NormalViewControl lblAddFailMsg2 = new NormalViewControl(930, 100, true);
            lblAddFailMsg2.X = Application.GetRealWidth(75);
            lblAddFailMsg2.Y = lblAddFailMsg1.Bottom + Application.GetRealHeight(12);
            lblAddFailMsg2.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg3).Replace("{0}", "\r\n");
            lblAddFailMsg2.TextSize = 12;
            lblAddFailMsg2.TextColor = UserCenterColor.Current.TextGrayColor1;
            lblAddFailMsg2.IsMoreLines = true;
            this.bodyFrameLayout.AddChidren(lblAddFailMsg2);


            NormalViewControl lblAddFailMsg3 = new NormalViewControl(930, 50, true);
            lblAddFailMsg3.X = Application.GetRealWidth(75);
            lblAddFailMsg3.Y = lblAddFailMsg2.Bottom + Application.GetRealHeight(12);
            lblAddFailMsg3.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg4);
            lblAddFailMsg3.TextSize = 12;
            lblAddFailMsg3.TextColor = UserCenterColor.Current.TextGrayColor1;
            this.bodyFrameLayout.AddChidren(lblAddFailMsg3);

            NormalViewControl lblAddFailMsg4 = new NormalViewControl(930, 50, true);
            lblAddFailMsg4.X = Application.GetRealWidth(75);
            lblAddFailMsg4.Y = lblAddFailMsg3.Bottom + Application.GetRealHeight(12);
            lblAddFailMsg4.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg5);
            lblAddFailMsg4.TextSize = 12;
            lblAddFailMsg4.TextColor = UserCenterColor.Current.TextGrayColor1;
            this.bodyFrameLayout.AddChidren(lblAddFailMsg4);

            FrameLayoutStatuControl btnTryAagain = new FrameLayoutStatuControl();
            btnTryAagain.UseClickStatu = false;
            btnTryAagain.Y = Application.GetRealHeight(1259);
            btnTryAagain.Gravity = Gravity.CenterHorizontal;
            btnTryAagain.Width = Application.GetRealWidth(746);
            btnTryAagain.Height = Application.GetRealHeight(184);
            btnTryAagain.BackgroundImagePath = "Item/BottomButtonGround.png";
            this.bodyFrameLayout.AddChidren(btnTryAagain);

            NormalViewControl lblTryAagain = new NormalViewControl(300, 65, true);
            lblTryAagain.IsBold = true;
            lblTryAagain.TextColor = UserCenterColor.Current.White;
            lblTryAagain.TextSize = 16;
            lblTryAagain.Y = Application.GetRealHeight(49);
            lblTryAagain.Gravity = Gravity.CenterHorizontal;
            lblTryAagain.TextAlignment = TextAlignment.Center;
            lblTryAagain.TextID = R.MyInternationalizationString.uReDoAgain;
            btnTryAagain.AddChidren(lblTryAagain, ChidrenBindMode.BindEvent);
            btnTryAagain.ButtonClickEvent += (sender, e) =>
            {
                // Rebuilds the searching page, which restarts the countdown at 240 and starts a
                // fresh poll thread with an empty id dictionary.
                this.InitDefultMiddleFrame();
            };

            BottomClickButton btnCancel = new BottomClickButton(688);
            btnCancel.Y = Application.GetRealHeight(1495);
            btnCancel.TextID = R.MyInternationalizationString.uGobackGatewayManage;
            // The button says "back to gateway management" when GatewayListForm is open in
            // DicActionForm, and "back to home page" otherwise.
            if (!UserCenterResourse.DicActionForm.ContainsKey("GatewayListForm"))
            {
                btnCancel.TextID = R.MyInternationalizationString.uGobackToHomePage;
            }

            this.bodyFrameLayout.AddChidren(btnCancel);
            btnCancel.ButtonClickEvent += (sender, e) =>
            {
                // Closes this form and also the menu form it came through, so the user lands on
                // whatever lies beneath them.
                this.CloseForm();
                this.CloseFormByFormName(typeof(NewGateWayMenuSelectForm).Name);
            };
        }

        private void InitConcetionAnimete()
        {
            FrameLayout btnGwImage = new FrameLayout();
            btnGwImage.Width = GetPictrueRealSize(852);
            btnGwImage.Height = GetPictrueRealSize(478);
            btnGwImage.Y = Application.GetRealHeight(193);
            btnGwImage.Gravity = Gravity.CenterHorizontal;
            btnGwImage.BackgroundImagePath = "Gateway/WirelessGatewaySearching.png";
            this.bodyFrameLayout.AddChidren(btnGwImage);

            NormalViewControl btnMsg = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnMsg.TextID = R.MyInternationalizationString.uGatewaySearching;
            btnMsg.Y = Application.GetRealHeight(821);
            btnMsg.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMsg.TextAlignment = TextAlignment.Center;
            this.bodyFrameLayout.AddChidren(btnMsg);

            // 分成9份,四个间距,在左边
            int xxleft = GetPictrueRealSize(280);

            int roundW = GetPictrueRealSize(22);
            int roundJ = GetPictrueRealSize(12);

            List<int> listPoint = new List<int>();
            for (int i = 0; i < 9; i++)
            {
                listPoint.Add(xxleft + (roundW + roundJ) * i);
            }

            PicViewControl btnRound = new PicViewControl(roundW, roundW, false);
            btnRound.Radius = (uint)roundW / 2;
            btnRound.BackgroundColor = UserCenterColor.Current.ConcetionRoundColor;
            btnRound.Y = GetPictrueRealSize(225);
            btnRound.X = listPoint[0];
            btnGwImage.AddChidren(btnRound);

            // The original status text is captured once, so each tick appends the seconds to it
            // instead of to the previous tick's text.
            string strMsg = btnMsg.Text;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                int index = 1;
                int checkGatewayConnect = 0;
                int timeOut = 240;
                // The loop runs only while the searching image is still attached; clearing the
                // body detaches it and ends the thread.
                while (btnGwImage.Parent != null)
                {
                    checkGatewayConnect += 1;
                    // Only on the 10th tick, about 5 seconds in, are all real gateway connections
                    // cleared and IsSearchingGateway set; CloseFormBefore resets that flag.
                    if(checkGatewayConnect == 10)
                    {
                        RenvetoGatewayLogic.Current.ClearAllRealGatewayConection(true);
                        //尽量让重连快,检测网关是否连接中
                        ZigBee.Common.Application.IsSearchingGateway = true;
                    }


                    // One tick is 500 ms, and timeOut drops on every second tick, so it falls by
                    // one about every second; after 20 ticks it reads 230.
                    if (checkGatewayConnect % 2 == 0)
                    {
                        timeOut--;
                    }
                    // The check comes before the UI update, so the last countdown value shown is 1
                    // when the search times out.
                    if (newGatewayGetting || timeOut <= 0)
                        break;

                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        // The dot starts at position 0 and moves to index 1 on the first tick; the
                        // index wraps from 9 back to 0, so the dot cycles through all nine
                        // positions.
                        btnRound.X = listPoint[index];
                        index++;
                        if (index == listPoint.Count)
                        {
                            index = 0;
                        }

                        btnMsg.Text = strMsg + timeOut + "s";
                    }, ShowErrorMode.NO);
                    Thread.Sleep(500);
                }

                // Clearing this flag makes the poll thread exit when it next wakes, at most about
                // 500 ms later.
                this.isGatewaySearching = false;
                // The failure page appears only if the countdown ran out with nothing accepted; a
                // timeout with only already-bound gateways (kind 1, which does not set
                // newGatewayGetting) still goes to the list.
                if (timeOut <= 0 && listZbGateway.Count == 0)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        InitFailMiddleFrame();
                    });
                    return;
                }
                if (newGatewayGetting || listZbGateway.Count > 0)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        // The list form opens only if this form is still shown, so a form closed
                        // during the search does not open it.
                        if (this.Parent != null)
                        {
                            GatewaySearchListForm form = new GatewaySearchListForm();
                            this.AddFromAndRemoveNowForm(form, listZbGateway, dicZbGatewayDiv);
                        }
                    });
                }
            });
        }        

        /// <summary>
        /// Shared with the animation thread: set here while searching, cleared by the animation
        /// thread to stop polling.
        /// </summary>
        bool isGatewaySearching = true;
        /// <summary>
        /// 因搜索到的网关属于新网关
        /// </summary>
        bool newGatewayGetting = false;
        /// <summary>
        /// Polls every fourth 500 ms wake, about every 2 seconds, and stops when this form loses
        /// its parent, when isGatewaySearching is cleared, or when a new gateway is found.
        /// </summary>
        void StartCheckGatewayThread()
        {
            this.isGatewaySearching = true;
            dicZbGatewayDiv = new Dictionary<string, int>();
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                int roundIndex = 0;
                while (this.Parent != null)
                {
                    if(!this.isGatewaySearching)
                    {
                        break;
                    }
                    Thread.Sleep(500);
                    roundIndex++;
                    if (roundIndex >= 4)
                    {
                        roundIndex = 0;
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
        /// 发送查询网关发手机获取回复网关
        /// </summary>
        bool CheckZbGatewayAndSetRow()
        {
            // Reads Count on every pass, so gateways added to the list while the loop runs are
            // also visited.
            for (int i = 0; i < ZbGateway.GateWayList.Count; i++)
            {
                ZbGateway gateWay = ZbGateway.GateWayList[i];
                string gatewayId = gateWay.GwId;

                //网关已显示时
                if (dicZbGatewayDiv.ContainsKey(gatewayId))
                    continue;

                // 添加工作
                if (!gateWay.localIsConnected)
                {
                    string log2 = "搜索到了网关,但是本地链接不上  ID:" + gateWay.GwId + " IP:" + gateWay.GwIP + " 名称:" + gateWay.GwName;
                    RenvetoLogLogic.Current.WriteLog(-1, log2);
                    continue;
                }

                // Classification: an empty HomeId gives First; a different HomeId gives BindAgain;
                // the same home but no local record gives First; otherwise Binded.
                GatewayBindMode gatewayBindStatu = GatewayBindMode.BindAgain;
                if (RenvetoGatewayLogic.Current.HomeIdIsEmpty(gateWay))
                {
                    gatewayBindStatu = GatewayBindMode.First;
                }
                else if (gateWay.HomeId != Config.Instance.HomeId)
                {
                    gatewayBindStatu = GatewayBindMode.BindAgain;
                }
                else if (!RenvetoGatewayLogic.Current.IsGatewayExist(gateWay))
                {
                    gatewayBindStatu = GatewayBindMode.First;
                }
                else
                {
                    gatewayBindStatu = GatewayBindMode.Binded;
                }

                // First and Binded gateways are written to the local database; if that fails, the
                // gateway is skipped without being recorded, so it is tried again on the next
                // poll.
                if (gatewayBindStatu == GatewayBindMode.First || gatewayBindStatu == GatewayBindMode.Binded)
                {
                    // 将网关加入本地数据库
                    bool isAdd = RenvetoGatewayLogic.Current.AddNewGateway(gateWay, ShowErrorMode.NO, WriteLogMode.YES);
                    if (!isAdd)
                        continue;
                }

                // 添加到搜索到的网关
                listZbGateway.Add(gateWay);

                // First and BindAgain set newGatewayGetting, which ends both threads; Binded alone
                // lets the search run on until the timeout.
                if (gatewayBindStatu == GatewayBindMode.First)
                {
                    dicZbGatewayDiv[gatewayId] = 0;
                    newGatewayGetting = true;
                }
                else if (gatewayBindStatu == GatewayBindMode.Binded)
                {
                    dicZbGatewayDiv[gatewayId] = 1;
                }
                else
                {
                    dicZbGatewayDiv[gatewayId] = 2;
                    newGatewayGetting = true;
                }

                // For stored gateways, their local devices are loaded into memory, and a main
                // gateway also refreshes the scene list.
                if (gatewayBindStatu == GatewayBindMode.First || gatewayBindStatu == GatewayBindMode.Binded)
                {
                    // 添加本地的设备到内存
                    LocalDevice.Current.SetDeviceToMemmoryByGateway(gateWay.GwId, true);
                    if (gateWay.IsMainGateWay)
                    {
                        //网关刷新场景
                        RenvetoSceneLogic.Current.RefreshSceneUIList(true);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Resets IsSearchingGateway, which the animation thread set on its 10th tick, and stops
        /// the smart connection started by WirelessUdpSelectNetworkForm before the base close runs.
        /// </summary>
        public override void CloseFormBefore()
        {
            ZigBee.Common.Application.IsSearchingGateway = false;
            RenvetoWifiLogic.Current.StopSmartConnection();
            base.CloseFormBefore();
        }
    }
}
