/*
 * Searches the local network for a wireless AP gateway and decides what to show next. The waiting
 * page starts two background threads that share this form's fields. The animation thread moves a
 * dot, counts down from 240 seconds, and ends the search on timeout or when a new gateway is
 * flagged. The check thread scans ZbGateway.GateWayList about every two seconds. It sorts each
 * new, reachable gateway into listZbGateway and dicZbGatewayDiv, and it raises newGatewayGetting
 * for gateways that need binding. When the animation loop ends, it shows either the failure page
 * or GatewaySearchListForm with the collected list and dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ZigBee.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    /// <summary>
    /// 添加网关页面--搜索AP网关页面  AP模式网关添加页面
    /// </summary>
    public class WirelessApSearchForm : EditorCommonForm
    {
        /// <summary>
        /// The title is set and then the waiting page is built, which also starts the search
        /// threads.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddWirelessGateway));
            InitDefultMiddleFrame();
        }

        #region 搜索连接过程界面显示


        /// <summary>
        /// 搜索Ap网关系列界面存储数据 搜索到的网关将传给网关搜索列表界面
        /// </summary>
        List<ZbGateway> listZbGateway = new List<ZbGateway>();

        /// <summary>
        /// 搜索Ap网关系列界面存储数据 与listZbGateway相对应 1 表示已经添加  0表示未添加 2 表示重新添加
        /// </summary>
        Dictionary<string, int> dicZbGatewayDiv = new Dictionary<string, int>();

        /// <summary>
        /// The check thread runs only while this is true. The animation thread sets it to false
        /// when its loop ends, which also stops the check thread.
        /// </summary>
        bool isGatewaySearching = true;

        /// <summary>
        /// This is also called by the failure page's retry button. That rebuilds the waiting page
        /// and starts both threads again.
        /// </summary>
        private void InitDefultMiddleFrame()
        {
            ClearBodyFrame();
            NormalViewControl lbDefultMiddleText = new NormalViewControl(400, 60, true);
            lbDefultMiddleText.TextID = R.MyInternationalizationString.uMobileConnectionGateway;
            lbDefultMiddleText.X = Application.GetRealWidth(75);
            lbDefultMiddleText.Y = Application.GetRealHeight(939);
            lbDefultMiddleText.IsBold = true;
            lbDefultMiddleText.TextSize = 14;
            bodyFrameLayout.AddChidren(lbDefultMiddleText);


            // Each non-empty piece between "{0}" markers becomes one grey row stacked under the
            // heading.
            string[] strArraryMsg = Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayMsg4).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            int top3 = lbDefultMiddleText.Bottom + Application.GetRealHeight(23);
            foreach (string ms in strArraryMsg)
            {
                NormalViewControl lb = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                lb.Text = ms;
                lb.Y = top3;
                lb.X = lbDefultMiddleText.X;
                lb.TextColor = UserCenterColor.Current.TextGrayColor1;
                lb.TextSize = 12;
                bodyFrameLayout.AddChidren(lb);
                top3 = lb.Bottom;
            }

            // The animation thread is started before the check thread. The animation loop alone
            // decides when the search ends and which page follows.
            InitConcetionAnimete();

            // The check thread resets the dictionary and isGatewaySearching at each start, so a
            // retry classifies gateways again.
            StartCheckGatewayThread();

            NormalViewControl lbHelp = AddHelpControl();
            lbHelp.ButtonClickEvent += (sender, e) =>
            {
                AddGatewayHelpForm form = new AddGatewayHelpForm();
                form.AddForm("Ap");
            };
        }

        /// <summary>
        /// 搜索网关失败界面
        /// </summary>
        private void InitFailMiddleFrame()
        {
            // The failure page replaces everything on the waiting page, including the image that
            // keeps the animation loop alive.
            ClearBodyFrame();
            FrameLayout btnGwImageFail = new FrameLayout();
            btnGwImageFail.Width = GetPictrueRealSize(860);
            btnGwImageFail.Height = GetPictrueRealSize(239);
            btnGwImageFail.Y = Application.GetRealWidth(308);
            btnGwImageFail.Gravity = Gravity.CenterHorizontal;
            btnGwImageFail.BackgroundImagePath = "Gateway/WirelessApGatewaySearching.png";

            bodyFrameLayout.AddChidren(btnGwImageFail);

            PicViewControl btnInfoFail = new PicViewControl(66, 66, true);
            btnInfoFail.UnSelectedImagePath = "Item/FailIcon.png";
            btnInfoFail.Gravity = Gravity.CenterHorizontal;
            btnInfoFail.Y = GetPictrueRealSize(110);
            btnGwImageFail.AddChidren(btnInfoFail);

            NormalViewControl msgLabFail = new NormalViewControl(300, 60, true);
            msgLabFail.TextAlignment = TextAlignment.Center;
            msgLabFail.Y = btnGwImageFail.Bottom - Application.GetRealHeight(15);
            msgLabFail.Gravity = Gravity.CenterHorizontal;
            msgLabFail.TextColor = UserCenterColor.Current.TextGrayColor3;
            msgLabFail.TextID = R.MyInternationalizationString.uSearchFail;
            bodyFrameLayout.AddChidren(msgLabFail);

            NormalViewControl line1Fail = new NormalViewControl(930, 60, true);
            line1Fail.X = Application.GetRealWidth(75);
            line1Fail.Y = btnGwImageFail.Bottom + Application.GetRealHeight(112);

            line1Fail.TextID = R.MyInternationalizationString.uSearchGatewayFailMsg1;
            bodyFrameLayout.AddChidren(line1Fail);

            NormalViewControl lb1Fail = new NormalViewControl(930, 100, true);
            lb1Fail.X = Application.GetRealWidth(75);
            lb1Fail.Y = line1Fail.Bottom + Application.GetRealHeight(35);
            // Each "{0}" in the text becomes a line break, and IsMoreLines lets the label wrap
            // over those lines.
            lb1Fail.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg2).Replace("{0}", "\r\n");
            lb1Fail.TextSize = 12;
            lb1Fail.TextColor = UserCenterColor.Current.TextGrayColor1;
            lb1Fail.IsMoreLines = true;
            bodyFrameLayout.AddChidren(lb1Fail);

            NormalViewControl lb2Fail = new NormalViewControl(930, 100, true);
            lb2Fail.X = Application.GetRealWidth(75);
            lb2Fail.Y = lb1Fail.Bottom + Application.GetRealHeight(12);
            lb2Fail.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg3).Replace("{0}", "\r\n");
            lb2Fail.TextSize = 12;
            lb2Fail.TextColor = UserCenterColor.Current.TextGrayColor1;
            lb2Fail.IsMoreLines = true;
            bodyFrameLayout.AddChidren(lb2Fail);


            NormalViewControl lb3Fail = new NormalViewControl(930, 50, true);
            lb3Fail.X = Application.GetRealWidth(75);
            lb3Fail.Y = lb2Fail.Bottom + Application.GetRealHeight(12);
            lb3Fail.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg4);
            lb3Fail.TextSize = 12;
            lb3Fail.TextColor = UserCenterColor.Current.TextGrayColor1;
            bodyFrameLayout.AddChidren(lb3Fail);

            NormalViewControl lb4Fail = new NormalViewControl(930, 50, true);
            lb4Fail.X = Application.GetRealWidth(75);
            lb4Fail.Y = lb3Fail.Bottom + Application.GetRealHeight(12);
            lb4Fail.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg5);
            lb4Fail.TextSize = 12;
            lb4Fail.TextColor = UserCenterColor.Current.TextGrayColor1;
            bodyFrameLayout.AddChidren(lb4Fail);

            FrameLayoutStatuControl btnRestartDefault = new FrameLayoutStatuControl(0);
            btnRestartDefault.UseClickStatu = false;
            btnRestartDefault.Y = Application.GetRealHeight(1259);
            btnRestartDefault.Gravity = Gravity.CenterHorizontal;
            btnRestartDefault.Width = Application.GetRealWidth(746);
            btnRestartDefault.Height = Application.GetRealHeight(184);
            btnRestartDefault.BackgroundImagePath = "Item/BottomButtonGround.png";
            bodyFrameLayout.AddChidren(btnRestartDefault);

            NormalViewControl lbFailRestartMsg = new NormalViewControl(300, 65, true);
            lbFailRestartMsg.IsBold = true;
            lbFailRestartMsg.TextColor = UserCenterColor.Current.White;
            lbFailRestartMsg.TextSize = 16;
            lbFailRestartMsg.Y = Application.GetRealHeight(49);
            lbFailRestartMsg.Gravity = Gravity.CenterHorizontal;

            lbFailRestartMsg.TextAlignment = TextAlignment.Center;
            lbFailRestartMsg.TextID = R.MyInternationalizationString.uReDoAgain;
            // BindEvent passes taps on the label to the frame, so tapping the text also triggers
            // retry.
            btnRestartDefault.AddChidren(lbFailRestartMsg, ChidrenBindMode.BindEvent);
            btnRestartDefault.ButtonClickEvent += (sender, e) =>
            {
                // Retry rebuilds the waiting page, restarting the countdown and the gateway scan.
                InitDefultMiddleFrame();
            };


            BottomClickButton btnResult = new BottomClickButton(688);
            btnResult.Y = Application.GetRealHeight(1495);
            btnResult.TextID = R.MyInternationalizationString.uGobackGatewayManage;
            // If GatewayListForm is not in DicActionForm, the button is relabelled to point back
            // to the home page. The click action is the same either way.
            if (!UserCenterResourse.DicActionForm.ContainsKey("GatewayListForm"))
            {
                btnResult.TextID = R.MyInternationalizationString.uGobackToHomePage;
            }
            bodyFrameLayout.AddChidren(btnResult);
            btnResult.ButtonClickEvent += (sender, e) =>
            {

                // This closes this form and then NewGateWayMenuSelectForm, in that order.
                CloseForm();
                CloseFormByFormName("NewGateWayMenuSelectForm");
            };
        }

        /// <summary>
        /// 搜索Ap网关系列 搜索等待界面
        /// </summary>
        private void InitConcetionAnimete()
        {

            FrameLayout btnGwImage = new FrameLayout();
            btnGwImage.Width = GetPictrueRealSize(860);
            btnGwImage.Height = GetPictrueRealSize(239);
            btnGwImage.Y = Application.GetRealHeight(308);
            btnGwImage.Gravity = Gravity.CenterHorizontal;
            btnGwImage.BackgroundImagePath = "Gateway/WirelessApGatewaySearching.png";
            bodyFrameLayout.AddChidren(btnGwImage);


            NormalViewControl btnMsg = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
            btnMsg.TextID = R.MyInternationalizationString.uGatewaySearching;
            btnMsg.Y = Application.GetRealHeight(821);
            btnMsg.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMsg.TextAlignment = TextAlignment.Center;
            bodyFrameLayout.AddChidren(btnMsg);



            //动画基本元素 
            int top = GetPictrueRealSize(275);
            int viewSize = GetPictrueRealSize(22);
            int margin = GetPictrueRealSize(12);
            
            int count = 9;

            List<int> listPoint = new List<int>();
            for (int i = 0; i < count; i++)
            {
                listPoint.Add(top + (viewSize + margin) * i);
            }

            PicViewControl btnRound = new PicViewControl(viewSize, viewSize, false);
            // A radius of half the side makes the square view a circle.
            btnRound.Radius = (uint)viewSize / 2;
            btnRound.BackgroundColor = UserCenterColor.Current.ConcetionRoundColor;
            btnRound.Y = GetPictrueRealSize(132);
            btnRound.X = listPoint[0];
            btnGwImage.AddChidren(btnRound);

            // The original text is kept so that each tick writes original + seconds + "s" instead
            // of adding onto the last value.
            string strMsg = btnMsg.Text; //需要显示变化秒数 记录原始说明


            RenvetoThreadLogic.Current.RunThread(() =>
            {
                int index = 1;
                int addMsgIndex = 0;

                int timeOut = 240; //最大超时时间 4分钟


                // The loop runs only while the image is attached to a parent. Once the body is
                // cleared or rebuilt and the image is detached, the loop ends on its next pass.
                while (btnGwImage.Parent != null)
                {

                    addMsgIndex++;
                    // On the 10th pass, about five seconds in at 500 ms per pass, existing gateway
                    // connections are cleared and the searching flag is set. The counter only
                    // rises, so this happens once.
                    if (addMsgIndex == 10)
                    {
                        //清理自动连接的网关 然后自动连接网关
                        RenvetoGatewayLogic.Current.ClearAllRealGatewayConection(true);
                        ZigBee.Common.Application.IsSearchingGateway = true;//正在搜索网关
                    }

                    // Two passes make one second, so 240 counts take 480 passes of 500 ms, which
                    // is four minutes.
                    if (addMsgIndex % 2 == 0) //2次循环为一秒
                    {
                        timeOut--; //秒 进度倒计时
                    }


                    // The stop check runs before the UI update, so the final tick is not drawn.
                    if (newGatewayGetting || timeOut <= 0)
                    {
                        break;
                    }

                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        // index starts at 1 because the dot begins at listPoint[0]. After the
                        // ninth stop it wraps back to 0.
                        btnRound.X = listPoint[index];
                        index++;
                        if (index == listPoint.Count)
                        {
                            index = 0;
                        }

                        // For example, with 237 seconds left the text becomes the original message
                        // followed by "237s".
                        btnMsg.Text = strMsg + timeOut.ToString() + "s";
                    }, ShowErrorMode.NO);


                    Thread.Sleep(500);

                }

                // This ends the check thread's loop. The result below is then decided from the
                // state at this point.
                isGatewaySearching = false; //关闭判断

                // The failure page appears only on timeout with nothing collected. A timeout with
                // gateways in the list still goes to the result list.
                if (timeOut <= 0 && listZbGateway.Count == 0) //搜索超时 则显示超时信息
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        InitFailMiddleFrame();
                    }, ShowErrorMode.YES);
                    return;
                }

                // A flagged new gateway, or any collected gateway, leads to the result form.
                if (newGatewayGetting || listZbGateway.Count > 0)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        // The result form opens only if this form is still attached. If the user
                        // has already left, nothing is shown.
                        if (Parent != null)
                        {
                            GatewayManage.GatewaySearchListForm gform = new GatewayManage.GatewaySearchListForm();
                            // The list and the dictionary are passed in matching order, so each
                            // gateway's 0/1/2 state is looked up by its GwId.
                            AddFromAndRemoveNowForm(gform, listZbGateway, dicZbGatewayDiv);
                        }
                    }, ShowErrorMode.YES);
                }
            }, ShowErrorMode.YES);


        }

        /// <summary>
        /// 开启搜索网关线程
        /// </summary>
        private void StartCheckGatewayThread()
        {
            // The dictionary is recreated here, so gateways that were handled before can be
            // classified again on retry.
            isGatewaySearching = true;
            dicZbGatewayDiv = new Dictionary<string, int>();
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                int index = 0;
                // The loop sleeps 500 ms per pass and scans every fourth pass, which is about
                // every two seconds.
                while (Parent != null && isGatewaySearching)
                {
                    Thread.Sleep(500);
                    index++;
                    if (index >= 4)
                    {
                        index = 0;

                        CheckZbGatewayAndSetRow();
                        // The loop stops as soon as a scan flags a gateway that needs binding.
                        // Finding an already bound gateway does not stop it.
                        if (newGatewayGetting) //找到了目标网关
                        {
                            break;
                        }
                    }
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 正在获取新添加的网关 此时其他线程的操作将会停止
        /// </summary>
        bool newGatewayGetting = false;

        /// <summary>
        /// 检查搜到的Zb网关 并且设置其字典的数据
        /// </summary>
        /// <returns>总是返回true</returns>
        private bool CheckZbGatewayAndSetRow()
        {
            // The scan walks the shared gateway list by index on each pass.
            for (int i = 0; i < ZbGateway.GateWayList.Count; i++)
            {
                ZbGateway gw = ZbGateway.GateWayList[i];
                string id = gw.GwId;
                // Gateways already in the dictionary are skipped, so each one is processed once
                // per search.
                if (!dicZbGatewayDiv.ContainsKey(id))
                {
                    // An unreachable gateway is logged but not recorded, so the next scan tries it
                    // again.
                    if (!gw.localIsConnected) //不能连接
                    {
                        string error = "搜索到了网关,但是本地链接不上  ID:" + gw.GwId + " IP:" + gw.GwIP + " 名称:" + gw.GwName;
                        RenvetoLogLogic.Current.WriteLog(-1, error);
                        continue;
                    }
                    // Classification order: an empty home ID gives First; a different home ID
                    // gives BindAgain; the same home but no local record gives First; anything
                    // else gives Binded.
                    var type = GatewayBindMode.BindAgain; //状态未知
                    if (RenvetoGatewayLogic.Current.HomeIdIsEmpty(gw))//住宅ID为空
                    {
                        type = GatewayBindMode.First;
                    }
                    else if (gw.HomeId != Common.Config.Instance.HomeId) //住宅ID不同则网关绑定了其他用户
                    {
                        type = GatewayBindMode.BindAgain;
                    }
                    else if (!RenvetoGatewayLogic.Current.IsGatewayExist(gw))//自身数据库里面没有
                    {
                        type = GatewayBindMode.First;
                    }
                    else
                    {
                        type = GatewayBindMode.Binded;
                    }

                    // Only First and Binded gateways are added to the gateway manager. If that
                    // fails, the gateway is left unrecorded and is retried on the next scan.
                    if (type == GatewayBindMode.First || type == GatewayBindMode.Binded) //没绑定或者绑定 添加到网关管理器
                    {
                        bool success = RenvetoGatewayLogic.Current.AddNewGateway(gw, ShowErrorMode.NO, WriteLogMode.YES);
                        if (!success)
                        {
                            continue;
                        }
                    }


                    // The list and the dictionary are filled together, so every listed gateway has
                    // a state entry.
                    listZbGateway.Add(gw); //加入显示队列

                    // Codes are First → 0 and BindAgain → 2, and both raise newGatewayGetting to
                    // end the search. Binded → 1 only records the gateway.
                    if (type == GatewayBindMode.First)
                    {
                        dicZbGatewayDiv[id] = 0;
                        newGatewayGetting = true;
                    }
                    else if (type == GatewayBindMode.Binded)
                    {
                        dicZbGatewayDiv[id] = 1;
                    }
                    else
                    {
                        dicZbGatewayDiv[id] = 2;
                        newGatewayGetting = true;
                    }

                    if (type == GatewayBindMode.First || type == GatewayBindMode.Binded)
                    {
                        // Devices are loaded into memory for gateways this home owns. The main
                        // gateway also refreshes the scene list.
                        Common.LocalDevice.Current.SetDeviceToMemmoryByGateway(gw.GwId, true);
                        if (gw.IsMainGateWay) //主网关读取情景
                        {
                            RenvetoSceneLogic.Current.RefreshSceneUIList(true);
                        }
                    }
                }
            }
            return true;
        }



        /// <summary>
        /// 关闭窗口前的操作--重载
        /// </summary>
        public override void CloseFormBefore()
        {
            // The IsSearchingGateway flag set by the animation thread is cleared before the form
            // closes.
            ZigBee.Common.Application.IsSearchingGateway = false;
            base.CloseFormBefore();
        }
        #endregion


    }
}
