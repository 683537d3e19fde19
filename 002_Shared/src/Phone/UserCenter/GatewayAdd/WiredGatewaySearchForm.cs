/*
 * Searches for wired gateways while a two-minute countdown animation plays, then opens the list of
 * found gateways or a failure screen with a retry button. InitDefultMiddleFrame starts two
 * background threads. One moves a dot and counts down every 500 ms; the other calls
 * CheckZbGatewayAndSetRow about every 2 s to bind gateways seen on the network. They share
 * isGatewaySearching, newGatewayGetting, listZbGateway and dicZbGatewayDiv. The animation thread
 * ends the search when time runs out or a new gateway is flagged, then hands the list and its bind
 * codes to GatewaySearchListForm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Common;
using Android.Widget;
using Android.Views;
using Android.Graphics;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views.Animations;
using ZigBee.Device;
using ZigBee.Common;
using Newtonsoft.Json.Linq;
using Shared.Phone.UserCenter.GatewayManage;

namespace Shared.Phone.UserCenter.GatewayAdd
{
    public class WiredGatewaySearchForm : EditorCommonForm
    {
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddWiredGateway));

            InitDefultMiddleFrame();
        }

        void InitDefultMiddleFrame()
        {
            // Also the retry target from the failure screen, so it rebuilds the whole body and
            // restarts both threads each time.
            ClearBodyFrame();

            NormalViewControl btn = new NormalViewControl(400, 60, true);
            btn.TextID = R.MyInternationalizationString.uMobileConnectionGateway;
            btn.X = Application.GetRealWidth(75);
            btn.Y = Application.GetRealHeight(939);
            btn.IsBold = true;
            btn.TextSize = 14;
            bodyFrameLayout.AddChidren(btn);

            // The instructions come from the mini gateway message text, split at "{0}" into lines
            // stacked 60 units apart under the heading.
            string[] strSplitArray = Language.StringByID(R.MyInternationalizationString.uAddMiniGatewayMsg4).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
            int topMargin = btn.Bottom + Application.GetRealHeight(23);
            foreach (string item in strSplitArray)
            {
                NormalViewControl tv = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60), false);
                tv.Text = item;
                tv.Y = topMargin;
                tv.X = btn.X;
                tv.TextColor = UserCenterColor.Current.TextGrayColor1;
                tv.TextSize = 12;
                bodyFrameLayout.AddChidren(tv);
                topMargin = tv.Bottom;
            }

            // The animation thread decides the outcome and stops the search, so both threads are
            // started together. The search loop ends only when isGatewaySearching is cleared, the
            // form is detached, or a new gateway is flagged.
            InitConcetionAnimete();
            StartCheckGatewayThread();

            NormalViewControl btnHelp = AddHelpControl();
            btnHelp.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                AddGatewayHelpForm form = new AddGatewayHelpForm();
                form.AddForm("Wired");
            };
        }

        /// <summary>
        /// Failure screen shown when the countdown runs out with no gateway collected. It lists
        /// hints and offers a retry and a way back.
        /// </summary>
        void InitFailMiddleFrame()
        {
            ClearBodyFrame();

            FrameLayout picGwFrame = new FrameLayout();
            picGwFrame.Width = GetPictrueRealSize(861);
            picGwFrame.Height = GetPictrueRealSize(478);
            picGwFrame.Y = Application.GetRealWidth(158);
            picGwFrame.Gravity = Gravity.CenterHorizontal;
            picGwFrame.BackgroundImagePath = "Gateway/WiredGatewaySearching.png";
            bodyFrameLayout.AddChidren(picGwFrame);
            PicViewControl failLogo = new PicViewControl(66, 66, true);
            failLogo.UnSelectedImagePath = "Item/FailIcon.png";
            failLogo.Gravity = Gravity.CenterHorizontal;
            failLogo.Y = GetPictrueRealSize(181);
            picGwFrame.AddChidren(failLogo);
            NormalViewControl normalView = new NormalViewControl(300, 60, true);
            normalView.TextAlignment = TextAlignment.Center;
            normalView.Y = GetPictrueRealSize(305);
            normalView.Gravity = Gravity.CenterHorizontal;
            normalView.TextColor = UserCenterColor.Current.TextGrayColor3;
            normalView.TextID = R.MyInternationalizationString.uSearchFail;
            picGwFrame.AddChidren(normalView);

            NormalViewControl btn = new NormalViewControl(930, 60, true);
            btn.X = Application.GetRealWidth(75);
            btn.Y = picGwFrame.Bottom + Application.GetRealHeight(112);
            btn.TextID = R.MyInternationalizationString.uSearchGatewayFailMsg1;
            bodyFrameLayout.AddChidren(btn);


            NormalViewControl normalContrl1 = new NormalViewControl(930, 100, true);
            normalContrl1.X = Application.GetRealWidth(75);
            normalContrl1.Y = btn.Bottom + Application.GetRealHeight(35);
            // The "{0}" markers become line breaks, so these hints wrap inside their 100-high
            // views.
            normalContrl1.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg2).Replace("{0}", "\r\n");
            normalContrl1.TextSize = 12;
            normalContrl1.TextColor = UserCenterColor.Current.TextGrayColor1;
            normalContrl1.IsMoreLines = true;
            bodyFrameLayout.AddChidren(normalContrl1);

            NormalViewControl normalContrl2 = new NormalViewControl(930, 100, true);
            normalContrl2.X = Application.GetRealWidth(75);
            normalContrl2.Y = normalContrl1.Bottom + Application.GetRealHeight(12);
            normalContrl2.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg3).Replace("{0}", "\r\n");
            normalContrl2.TextSize = 12;
            normalContrl2.TextColor = UserCenterColor.Current.TextGrayColor1;
            normalContrl2.IsMoreLines = true;
            bodyFrameLayout.AddChidren(normalContrl2);

            NormalViewControl normalContrl3 = new NormalViewControl(930, 50, true);
            normalContrl3.X = Application.GetRealWidth(75);
            normalContrl3.Y = normalContrl2.Bottom + Application.GetRealHeight(12);
            normalContrl3.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg4);
            normalContrl3.TextSize = 12;
            normalContrl3.TextColor = UserCenterColor.Current.TextGrayColor1;
            bodyFrameLayout.AddChidren(normalContrl3);

          

            NormalViewControl normalContrl4 = new NormalViewControl(930, 50, true);
            normalContrl4.X = Application.GetRealWidth(75);
            normalContrl4.Y = normalContrl3.Bottom + Application.GetRealHeight(12);
            normalContrl4.Text = Language.StringByID(R.MyInternationalizationString.uSearchGatewayFailMsg5);
            normalContrl4.TextSize = 12;
            normalContrl4.TextColor = UserCenterColor.Current.TextGrayColor1;
            bodyFrameLayout.AddChidren(normalContrl4);

          

            FrameLayoutStatuControl bottomFrameStatu = new FrameLayoutStatuControl(0);
            bottomFrameStatu.UseClickStatu = false;
            bottomFrameStatu.Y = Application.GetRealHeight(1259);
            bottomFrameStatu.Gravity = Gravity.CenterHorizontal;
            bottomFrameStatu.Width = Application.GetRealWidth(746);
            bottomFrameStatu.Height = Application.GetRealHeight(184);
            bottomFrameStatu.BackgroundImagePath = "Item/BottomButtonGround.png";
            bodyFrameLayout.AddChidren(bottomFrameStatu);

            NormalViewControl normalView1 = new NormalViewControl(300, 65, true);
            normalView1.IsBold = true;
            normalView1.TextColor = UserCenterColor.Current.White;
            normalView1.TextSize = 16;
            normalView1.Y = Application.GetRealHeight(49);
            normalView1.Gravity = Gravity.CenterHorizontal;
            normalView1.TextAlignment = TextAlignment.Center;
            normalView1.TextID = R.MyInternationalizationString.uReDoAgain;
            bottomFrameStatu.AddChidren(normalView1,ChidrenBindMode.BindEvent);
            // Retry redraws the searching screen, which restarts the animation and the search.
            // listZbGateway and newGatewayGetting need no reset here. This screen is only reached
            // while the list is empty, and the flag is only set after a gateway is added to the
            // list.
            bottomFrameStatu.ButtonClickEvent += delegate(object sender, MouseEventArgs e) { InitDefultMiddleFrame(); };

            //返回情景
            BottomClickButton bottomButton = new BottomClickButton(688);
            bottomButton.Y = Application.GetRealHeight(1495);
            bottomButton.TextID = R.MyInternationalizationString.uGobackGatewayManage;
            // The button reads as a return to gateway management only when "GatewayListForm" is a
            // key in UserCenterResourse.DicActionForm. Otherwise it reads as a return to the home
            // page.
            if (!UserCenterResourse.DicActionForm.ContainsKey("GatewayListForm"))
            {
                bottomButton.TextID = R.MyInternationalizationString.uGobackToHomePage;
            }
            bodyFrameLayout.AddChidren(bottomButton);
            bottomButton.ButtonClickEvent += delegate(Button sender, MouseEventArgs e) 
            {
                // Closes this form and then the gateway type menu, leaving both steps of the add
                // flow.
                CloseForm();
                CloseFormByFormName(typeof(NewGateWayMenuSelectForm).Name);
            };
        }

        //添加连接动画图
        void InitConcetionAnimete()
        {
            FrameLayout picGwImage = new FrameLayout();
            picGwImage.Width = GetPictrueRealSize(861);
            picGwImage.Height = GetPictrueRealSize(478);
            picGwImage.Y = Application.GetRealHeight(251);
            picGwImage.Gravity = Gravity.CenterHorizontal;
            picGwImage.BackgroundImagePath = "Gateway/WiredGatewaySearching.png";
            bodyFrameLayout.AddChidren(picGwImage);

            NormalViewControl btnMsg = new NormalViewControl(bodyFrameLayout.Width, false);
            btnMsg.TextID = R.MyInternationalizationString.uGatewaySearching;
            btnMsg.Y = picGwImage.Bottom + Application.GetRealHeight(150);
            btnMsg.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMsg.TextAlignment = TextAlignment.Center;
            bodyFrameLayout.AddChidren(btnMsg);

            // Nine dot positions spaced one dot width plus one gap apart, starting at the left
            // margin. In picture units, position 3 is about 288 + (22 + 12) × 3 = 390.
            int leftMargin = GetPictrueRealSize(288);
            int roundWidth = GetPictrueRealSize(22);
            int roundSpace = GetPictrueRealSize(12);

            List<int> listPoint = new List<int>();
            for (int i = 0; i < 9; i++)
            {
                listPoint.Add(leftMargin + (roundWidth + roundSpace) * i);
            }


            PicViewControl btnRound = new PicViewControl(roundWidth, roundWidth, false);
            btnRound.Radius = (uint)roundWidth / 2;
            btnRound.BackgroundColor = UserCenterColor.Current.ConcetionRoundColor;
            btnRound.Y = GetPictrueRealSize(244 - 42);
            btnRound.X = listPoint[0];
            picGwImage.AddChidren(btnRound);
            // The base text is kept once so each tick appends only the current count, such as the
            // base text followed by "87s", instead of piling counts onto each other.
            string strMsg = btnMsg.Text;
            RenvetoThreadLogic.Current.RunThread(delegate
            {
                // The dot already sits on position 0, so the first move goes to position 1. The
                // index wraps back to 0 after position 8.
                int index = 1;
                // 240 ticks of 500 ms make the 120-second limit. timeCount starts at 120 and drops
                // on every even i, which is once per second.
                int i = 240;
                int timeCount = 120;
                // The loop also stops when the animation frame is no longer attached.
                while (picGwImage.Parent != null)
                {
                    System.Threading.Thread.Sleep(500);
                    i--;
                    if (i % 2 == 0){ timeCount--; }
                    // Checked after the decrement, so the loop breaks on the tick where i reaches
                    // 0, before that tick's screen update.
                    if (i <= 0 || newGatewayGetting) { break; }
                    RenvetoThreadLogic.Current.RunMain(delegate
                    {
                        btnRound.X = listPoint[index];
                        index++;
                        if (index == listPoint.Count) { index = 0; }
                        btnMsg.Text = strMsg + timeCount.ToString() + "s";
                    }, ShowErrorMode.NO);
                }

                // Stops the search thread, whose loop runs only while this flag is true.
                isGatewaySearching = false;
                // The failure screen appears only when time ran out with nothing collected. A
                // gateway already bound to this home is listed without setting newGatewayGetting.
                // In that case the animation runs the full two minutes and then opens the list
                // through the second branch. If the loop ended because the frame was detached with
                // nothing collected, neither branch runs.
                if (i <= 0 && listZbGateway.Count == 0)
                {
                    RenvetoThreadLogic.Current.RunMain(delegate
                    {
                        InitFailMiddleFrame();
                    }, ShowErrorMode.YES);
                }
                else if(newGatewayGetting || listZbGateway.Count > 0)
                {
                    RenvetoThreadLogic.Current.RunMain(delegate
                    {
                        // The form may have closed while the thread ran, so the list form opens
                        // only if this form is still attached.
                        if (this.Parent != null)
                        {
                            GatewaySearchListForm form = new GatewaySearchListForm();
                            this.AddFromAndRemoveNowForm(form, listZbGateway, dicZbGatewayDiv);
                        }
                    }, ShowErrorMode.YES);
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// For each gateway id, how many more checks it gets. Set to 5 on first sighting and to 0
        /// once the gateway has been listed.
        /// </summary>
        Dictionary<string, int> dicIdCheckCount = new Dictionary<string, int>();
        /// <summary>
        /// Gateways collected for the list form. The animation thread reads this after its loop
        /// ends.
        /// </summary>
        List<ZbGateway> listZbGateway = new List<ZbGateway>();
        /// <summary>
        /// Bind code per gateway id, passed to the list form. 0 means new to this home, 1 means
        /// already bound to it, and 2 means bound to another home.
        /// </summary>
        Dictionary<string, int> dicZbGatewayDiv = new Dictionary<string, int>();

        bool isGatewaySearching = true;
        void StartCheckGatewayThread()
        {
            isGatewaySearching = true;
            // New dictionaries so a retry checks every gateway again from a full count.
            dicZbGatewayDiv = new Dictionary<string, int>();
            dicIdCheckCount = new Dictionary<string, int>();

            RenvetoThreadLogic.Current.RunThread(delegate
            {                
                RenvetoGatewayLogic.Current.ClearAllRealGatewayConection(true);
                ZigBee.Common.Application.IsSearchingGateway = true;
                int i = 0;
                // Polls every 500 ms and checks on every fourth tick, about every 2 s. It stops
                // when the form is detached, when isGatewaySearching is cleared, or right after a
                // check flags a new gateway.
                while (Parent != null && isGatewaySearching)
                {
                    System.Threading.Thread.Sleep(500);
                    i++;
                    if (i >= 4)
                    {
                        i = 0;
                        CheckZbGatewayAndSetRow();
                        if (newGatewayGetting) { break; }
                    }
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Each gateway with an IP gets at most six checks. The first sighting sets its count to 5
        /// and checks it; each later sighting checks while the count is above 0 and decrements it.
        /// For example, a gateway that never connects locally is checked on six passes and then
        /// ignored. Always returns true.
        /// </summary>
        bool CheckZbGatewayAndSetRow()
        {
            List<string> listId = new List<string>();
            for (int i = 0; i < ZbGateway.GateWayList.Count; i++)
            {
                // Gateways with an empty IP are skipped and use up none of their checks.
                if (ZbGateway.GateWayList[i].GwIP == string.Empty){ continue; }
                string gwId = ZbGateway.GateWayList[i].GwId;
                if (!dicIdCheckCount.ContainsKey(gwId))
                {
                    dicIdCheckCount[gwId] = 5;
                    listId.Add(gwId);
                }
                else
                {
                    if (dicIdCheckCount[gwId] > 0)
                    {
                        dicIdCheckCount[gwId]--;
                        listId.Add(gwId);
                    }
                }
            }

            if (listId.Count == 0) { return true; }
            
            for (int i = 0; i < listId.Count; i++)
            {
                // The gateway is looked up by id in the current GateWayList. If it is no longer
                // there, it is skipped.
                ZbGateway item = ZbGateway.GateWayList.Find((ZbGateway obj) => { return obj.GwId == listId[i]; });
                if (item != null)
                {
                    // A gateway that was seen but is not reachable locally is logged with its id,
                    // IP and name and then skipped. It is tried again on later passes while its
                    // count lasts.
                    if (item.localIsConnected == false)
                    {
                        string log = "搜索到了网关,但是本地链接不上  ID:" + item.GwId + " IP:" + item.GwIP + " 名称:" + item.GwName;
                        RenvetoLogLogic.Current.WriteLog(-1, log);
                        continue;
                    }
                    // No home id gives First, and another home's id gives BindAgain. This home's
                    // id gives First when IsGatewayExist returns false, otherwise Binded.
                    GatewayBindMode gatewayState = GatewayBindMode.BindAgain;
                    if (RenvetoGatewayLogic.Current.HomeIdIsEmpty(item))
                    {
                        gatewayState = GatewayBindMode.First;
                    }
                    else
                    {
                        if (item.HomeId != Shared.Common.Config.Instance.HomeId)
                        {
                            //跨家庭绑定
                            gatewayState = GatewayBindMode.BindAgain;
                        }
                        else
                        {
                            if (!RenvetoGatewayLogic.Current.IsGatewayExist(item))
                            {
                                gatewayState = GatewayBindMode.First;
                            }
                            else
                            {
                                gatewayState = GatewayBindMode.Binded;
                            }
                        }
                    }

                    // First and Binded gateways go through AddNewGateway. When it returns false,
                    // the gateway is not listed and is tried again on later passes while its count
                    // lasts. BindAgain gateways are listed without this call.
                    if (gatewayState == GatewayBindMode.First || gatewayState == GatewayBindMode.Binded)
                    {
                        //新网关   
                        bool error = RenvetoGatewayLogic.Current.AddNewGateway(item, ShowErrorMode.NO, WriteLogMode.YES);
                        if (!error) { continue; }
                    }

                    listZbGateway.Add(item);
                    // A listed gateway's count drops to 0, so it is not checked or listed again
                    // during this search.
                    dicIdCheckCount[listId[i]] = 0;
                    // New and cross-home gateways both set newGatewayGetting, which ends the
                    // search loop and the animation early. A Binded gateway does not.
                    if (gatewayState == GatewayBindMode.First)
                    {
                        dicZbGatewayDiv[listId[i]] = 0;
                        newGatewayGetting = true;
                    }
                    else if (gatewayState == GatewayBindMode.Binded)
                    {
                        dicZbGatewayDiv[listId[i]] = 1;
                    }
                    else
                    {
                        dicZbGatewayDiv[listId[i]] = 2;
                        newGatewayGetting = true;
                    }

                    // For gateways added through AddNewGateway, their devices are loaded into
                    // memory, and a main gateway also refreshes the scene list.
                    if (gatewayState == GatewayBindMode.First || gatewayState == GatewayBindMode.Binded)
                    {
                        Common.LocalDevice.Current.SetDeviceToMemmoryByGateway(item.GwId,true);

                        if (item.IsMainGateWay)
                        {
                            RenvetoSceneLogic.Current.RefreshSceneUIList(true);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Set on the search thread and read by both loops. Once true, this form never sets it back
        /// to false.
        /// </summary>
        bool newGatewayGetting = false;

        /// <summary>
        /// Clears the global searching flag that the search thread set when it started, then lets
        /// the base class close the form.
        /// </summary>
        public override void CloseFormBefore()
        {
            ZigBee.Common.Application.IsSearchingGateway = false;
            base.CloseFormBefore();
        }
    }
}
