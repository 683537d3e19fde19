/*
 * Runs a timed transfer of the current home to another account. ShowForm stores the target and
 * mode, sets a mode-specific title and builds the page: home name and icon on the left, target
 * avatar and name on the right, a row of dots between them, a cancel button and a countdown label.
 * Two background loops run while the form has a parent. One moves a highlight dot every 500 ms.
 * The other counts down from 15 and, if the form is still open at the end, calls
 * DoTransferResidence. That method posts the transfer and shows a result form. On success it then
 * switches to another local home or logs in again.
 */
using Shared.Common;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Shared.Phone.UserCenter.Transfer
{
    /// <summary>
    /// 转移住所
    /// </summary>
    public class TransferingResidenceForm : EditorCommonForm
    {
        /// <summary>
        /// A value of 1 selects the handover-to-user wording for the title and the countdown. Any
        /// other value selects the commissioning-personnel wording.
        /// </summary>
        int TransferDiv;
        AccountInfoResult memberResult;

        public void ShowForm(AccountInfoResult i_memberResult, int i_TransferDiv)
        {
            this.ScrollEnabled = false;
            this.TransferDiv = i_TransferDiv;
            this.memberResult = i_memberResult;
            if (i_TransferDiv == 1)
            {
                // The localized title has a {0} slot. It is removed rather than filled, so no name
                // appears in the title.
                SetTitleText(Language.StringByID(R.MyInternationalizationString.HandoverToUser).Replace("{0}", String.Empty));
            }
            else
            {
                SetTitleText(Language.StringByID(R.MyInternationalizationString.AuthorizedToCommissioningPersonnel).Replace("{0}", String.Empty));
            }

            InitMiddleFrame();
        }

        //初始化中间布局
        void InitMiddleFrame()
        {
            this.ClearBodyFrame();
            PicViewControl icon = new PicViewControl(268, 268, true);
            icon.Y = Application.GetRealHeight(366);
            icon.X = Application.GetRealWidth(139);
            icon.UnSelectedImagePath = "Item/TransferOfResidenceIcon.png";
            this.bodyFrameLayout.AddChidren(icon);

            // Each name label is half the body width minus 100 wide, and the left one starts at X
            // 50. The right label starts 100 after the left one ends, so it ends 50 before the
            // body's right edge and the two columns are symmetric.
            NormalViewControl msgCreater = new NormalViewControl((bodyFrameLayout.Width / 2) - Application.GetRealWidth(100), Application.GetRealHeight(110));
            msgCreater.X = Application.GetRealWidth(50);
            msgCreater.Y = icon.Bottom + Application.GetRealHeight(23);
            msgCreater.IsBold = true;
            msgCreater.IsMoreLines = true;
            msgCreater.TextAlignment = TextAlignment.Center;
            msgCreater.TextSize = 16;
            msgCreater.Text = Config.Instance.Home.Name;
            this.bodyFrameLayout.AddChidren(msgCreater);

            ImageView backgImageView = new ImageView();
            backgImageView.Height = GetPictrueRealSize(268);
            backgImageView.Width = GetPictrueRealSize(268);
            backgImageView.Radius = (uint)GetPictrueRealSize(268) / 2;
            if (memberResult.HeadImage != null)
            {
                backgImageView.ImageBytes = memberResult.HeadImage;
            }
            else
            {
                backgImageView.ImagePath = "Center/Admin.png";
            }
            backgImageView.Y = icon.Y;
            // Mirrors the left icon: its right edge sits 139 from the body's right edge, just as
            // the left icon sits 139 from the left edge.
            backgImageView.X = bodyFrameLayout.Width - Application.GetRealWidth(139) - GetPictrueRealSize(268);
            this.bodyFrameLayout.AddChidren(backgImageView);

            NormalViewControl msgNextOwnerName = new NormalViewControl(msgCreater.Width, msgCreater.Height);
            msgNextOwnerName.X = msgCreater.Right + Application.GetRealWidth(100);
            msgNextOwnerName.Y = msgCreater.Y;
            msgNextOwnerName.IsBold = true;
            msgNextOwnerName.IsMoreLines = true;
            msgNextOwnerName.TextAlignment = TextAlignment.Center;
            msgNextOwnerName.TextSize = 16;
            msgNextOwnerName.Text = string.IsNullOrEmpty(memberResult.UserName) ? memberResult.Account : memberResult.UserName;
            this.bodyFrameLayout.AddChidren(msgNextOwnerName);

            //7个小圆球控件
            StartConcetionAnimeteThread(icon.Right + Application.GetRealWidth(49));

            //取消按钮
            BottomClickButton btnCancel = new BottomClickButton(907);
            btnCancel.TextID = R.MyInternationalizationString.uTermination;
            this.bodyFrameLayout.AddChidren(btnCancel);
            // Cancelling only closes the form. Both background loops stop on their own once the
            // form has no parent, and that also keeps the transfer from starting.
            btnCancel.ButtonClickEvent += (sender, e) =>
            {
                CloseForm();
            };
            //倒计时提示
            InitMsgControl(btnCancel);
        }

        //启动7个小球的动画
        void StartConcetionAnimeteThread(int XX)
        {
            //转移中画面（7个圆球控件）
            int XX_interval = XX;
            // Lays out seven grey dots from left to right, starting at XX. Each dot is placed 14
            // after the previous dot's right edge.
            for (int i = 0; i < 7; i++)
            {
                NormalViewControl btn = new NormalViewControl(14, 8, true);
                btn.Radius = (uint)Application.GetRealHeight(8) / 2;
                btn.BackgroundColor = 0xFFD5D5D5;
                btn.Y = Application.GetRealHeight(498);
                btn.X = XX_interval;
                this.bodyFrameLayout.AddChidren(btn);
                XX_interval = btn.Right + Application.GetRealWidth(14);
            }

            //写动画判断
            int imd = GetPictrueRealSize(24);
            // These are the stop positions for the moving dot: XX + i * GetRealWidth(28) for i
            // from 0 to 6. That gives one stop per grey dot whenever a dot plus its gap spans 28
            // converted units.
            List<int> listPoint = new List<int>();
            int len = Application.GetRealWidth(28);
            for (int i = 0; i < 7; i++)
            {
                listPoint.Add(XX + i * len);
            }
            // The larger coloured dot starts at the first stop. It is added after the grey dots,
            // so it is drawn over them.
            PicViewControl btnRound = new PicViewControl(imd, imd);
            btnRound.Radius = (uint)imd / 2;
            btnRound.BackgroundColor = UserCenterColor.Current.ConcetionRoundColor;
            btnRound.X = listPoint[0];
            btnRound.Y = Application.GetRealHeight(490);
            this.bodyFrameLayout.AddChidren(btnRound);

            //写动画线程
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // The index starts at 1 because stop 0 is already set. The dot visits stops 1 to 6
                // and then wraps: after moving to stop 6 the index becomes 7, equals Count and
                // resets to 0.
                int index = 1;
                // Loops until the form is removed from its parent. Each step waits 500 ms and then
                // moves the dot on the main thread.
                while (this.Parent != null)
                {
                    Thread.Sleep(500);

                    RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            if (btnRound != null)
                            {
                                btnRound.X = listPoint[index++];
                                if (index == listPoint.Count)
                                {
                                    index = 0;
                                }
                            }
                        }
                    );
                }
            });
        }
        /// <summary>
        /// Runs on a background thread, because it is called from the countdown loop and from the
        /// retry path. So the sleep and the HTTPS call block only that thread, and anything
        /// touching the UI is handed to the main thread through RunMain.
        /// </summary>
        void DoTransferResidence()
        {
            //提示
            ShowProgressBar("");
            // Keeps the progress bar up for 1.5 s before the request is sent.
            Thread.Sleep(1500);
            // The request carries the current token and home Id. ToAccount is the account
            // confirmed on the previous page.
            var request = new
            {
                RequestVersion = CommonPage.RequestVersion,
                RequestSource = 0,
                LoginAccessToken = Config.Instance.Token,
                HomeId = Config.Instance.Home.Id,
                ToAccount = memberResult.Account
            };
            string resultCode = UserCenterLogic.GetResultCodeByRequestHttps("App/SellHome", false, request, new List<string>(new string[] { "NotCheck" }), true);
            // Only a result code equal to "success", ignoring case, counts as success. Every other
            // code takes the failure path.
            bool isSuccess = resultCode.ToLower() == "success";
            CloseProgressBar(ShowReLoadMode.NO);

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                TransferResidenceResultForm resultFrm = new TransferResidenceResultForm();
                resultFrm.AddForm(memberResult, isSuccess);
                // The result form shows success or failure. The follow-up below runs when the user
                // finishes that form.
                resultFrm.FinishEvent += new Action(() =>
                {
                    // On failure the whole transfer, including the 1.5 s wait, runs again on a
                    // background thread. This repeats each time the result form is finished after
                    // a failure.
                    if (!isSuccess)//失败
                    {
                        RenvetoThreadLogic.Current.RunThread(() =>
                        {
                            DoTransferResidence();
                        });

                    }
                    else
                    {
                        List<House> listLocalHouse = RenvetoResidenceLogic.Current.GetAllLocalResidenceListByDirectory();
                        // With a single local home there is nothing to switch to, so the user is
                        // logged in again instead.
                        if (listLocalHouse.Count == 1)
                        {
                            UserCenterLogic.ReLoginAgain(Config.Instance.Account, true);
                            return;
                        }
                        //直接关闭，防止其他线程有获取房子的情况   
                        RenvetoThreadLogic.Current.RunThread(() =>
                        {
                            ShowProgressBar("");
                            string houseid = string.Empty;
                            // Picks the first local home whose Id differs from the current one.
                            // For example, with the current home A and a second home B, houseid
                            // ends as B. If every entry carried the current Id, the last one would
                            // be kept.
                            foreach (House info in listLocalHouse)
                            {
                                houseid = info.Id;
                                if (houseid != Config.Instance.Home.Id)
                                {
                                    break;
                                }
                            }
                            // The old Id is read before switching, so the cached data of the
                            // transferred home is deleted by its own Id afterwards.
                            string oldHomeId = Config.Instance.Home.Id;
                            //进行调用切换住所
                            bool isAllSuccess = RenvetoResidenceLogic.Current.SwitchResidence(houseid);
                            RenvetoResidenceLogic.Current.DeleteHouseMemmory(oldHomeId);

                            // Forms are closed back to the residence list only when the switch
                            // fully succeeds. The progress bar is closed either way.
                            if (isAllSuccess)
                            {
                                RenvetoThreadLogic.Current.RunMain(() =>
                                {
                                    UserCenterLogic.CloseAllOpenForm("ResidenceListMainForm", true);
                                });
                            }
                            CloseProgressBar(ShowReLoadMode.NO);
                        });
                    }
                });
            });
        }

        void InitMsgControl(BottomClickButton btnCancel)
        {
            // The label text is chosen by mode, and the loop below appends the remaining seconds
            // to it.
            string msg = TransferDiv == 1 ? Language.StringByID(R.MyInternationalizationString.uHandoverToUserPleaseWaitting) : Language.StringByID(R.MyInternationalizationString.uAuthorizingToDebuggingPersonnelPleaseWaitting);
            NormalViewControl btnMsg = new NormalViewControl(bodyFrameLayout.Width, Application.GetRealHeight(60));
            btnMsg.Y = Application.GetRealHeight(916);
            btnMsg.TextAlignment = TextAlignment.Center;
            btnMsg.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMsg.Text = msg;
            this.bodyFrameLayout.AddChidren(btnMsg);
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // Counts down from 15 to 0 with a 1 s sleep per tick, which is 16 ticks. The
                // transfer therefore starts roughly 16 s after the page opens. At 0 the seconds
                // are dropped from the label.
                int timeOut = 15;
                // Stops early when the form loses its parent, for example after cancel.
                while (timeOut >= 0 && this.Parent != null)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        btnMsg.Text = msg + timeOut + "s";
                        if (timeOut == 0)
                        {
                            btnMsg.Text = msg;
                        }
                    }, ShowErrorMode.NO);

                    Thread.Sleep(1000);
                    timeOut--;
                }
                // Closing the form, also in the last second, takes it off its parent, so the
                // transfer does not start.
                if (timeOut <= 0 && this.Parent != null)
                {
                    // After a full countdown timeOut is -1, which passes the <= 0 test.
                    DoTransferResidence();
                }
            });
        }

    }
}
