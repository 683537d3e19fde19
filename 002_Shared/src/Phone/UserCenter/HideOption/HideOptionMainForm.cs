/*
 * Builds a hidden diagnostics screen as a scrollable, pull-to-refresh list with four sections:
 * general account and home information, connection debugging, cache viewing, and other switches.
 * ShowForm creates the list once and then calls InitMiddleFrame, which clears the list and
 * rebuilds every row, so a pull-down refresh shows current values. Several rows write flags held
 * on UserCenterResourse.HideOption, and their effect lasts after this screen closes;
 * CloseFormBefore turns the logging and gateway-check flags back off when the form closes. The
 * gateway check row raises a flag, waits five seconds on a worker thread while posting a countdown
 * to the main thread, and then reports what was collected.
 */
using System.Collections.Generic;
using Android.Content;
using Shared.Net;
using Newtonsoft.Json;
using ZigBee.Device;
using Android.Net;
using Android.Provider;
using Android.Graphics;
using Android.Media;
using Android.Database;
using System.Threading;
using ZigBee.Common;
using Shared.Common;

namespace Shared.Phone.UserCenter.HideOption
{
    public class HideOptionMainForm : EditorCommonForm
    {
        /// <summary>
        /// The list that every row is added to. InitMiddleFrame and the row helpers use it
        /// directly, so ShowForm must create it before any of them run.
        /// </summary>
        VerticalListRefreshControl listView = null;

        public void ShowForm()
        {
            this.SetTitleText("隐匿主界面");

            this.listView = new VerticalListRefreshControl(23);
            this.listView.BackgroundColor = UserCenterColor.Current.White;
            // The list fills the whole body height, so longer content scrolls inside the body.
            this.listView.Height = this.bodyFrameLayout.Height;
            this.bodyFrameLayout.AddChidren(this.listView);

            // A pull-down refresh rebuilds all rows from current state, then calls
            // EndHeaderRefreshing to close the refresh.
            this.listView.BeginHeaderRefreshingAction += () =>
            {
                this.InitMiddleFrame();
                this.listView.EndHeaderRefreshing();
            };

            this.InitMiddleFrame();

            if (UserCenterResourse.HideOption.StartDebugApp == 1)
            {
                this.BackButtonClickEvent += (sender) =>
                {

                };
            }
        }

        void InitMiddleFrame()
        {
            // Each call appends a full set of rows, so the old rows are removed first; without
            // this, every refresh would duplicate every section.
            this.listView.RemoveAll();

            // Section header: a blank, non-clickable normal row with a centered bold label laid
            // over it. The same pattern starts each of the four sections.
            FrameRowControl grp1 = this.AddNormalRowControl(string.Empty, 400, string.Empty, 400);
            NormalViewControl lab1 = new NormalViewControl(600, 100, true);
            lab1.Text = "一般信息部分";
            lab1.Gravity = Gravity.Center;
            lab1.TextSize = 16f;
            lab1.IsBold = true;
            lab1.TextAlignment = TextAlignment.Center;
            grp1.AddChidren(lab1);

            // These values are read once, when the rows are built, and change on screen only after
            // a pull-down refresh.
            this.AddNormalRowControl("当前身份", 400, UserCenterResourse.UserInfo.AuthorityText, 400);
            this.AddNormalRowControl("住宅分享", 400, Shared.Common.Config.Instance.Home.IsOthreShare ? "是" : "否", 400);
            this.AddNormalRowControl("账号类型", 400, Shared.Common.Config.Instance.Home.AccountType + string.Empty, 400);
            // Both gateway flags are shown as 是/否 (yes/no), while the WIFI row below shows the
            // literal text true or false.
            this.AddNormalRowControl("远程连接", 400, ZbGateway.IsRemote ? "是" : "否", 400);
            this.AddNormalRowControl("拥有远程权限", 400, ZbGateway.AllowRemoteCtrl ? "是" : "否", 400);
            this.AddNormalRowControl("WIFI变量", 400, Application.IsWifi ? "true" : "false", 400);

            grp1 = this.AddNormalRowControl(string.Empty, 400, string.Empty, 400);
            lab1 = new NormalViewControl(600, 100, true);
            lab1.Text = "链接调试部分";
            lab1.Gravity = Gravity.Center;
            lab1.TextSize = 16f;
            lab1.IsBold = true;
            lab1.TextAlignment = TextAlignment.Center;
            grp1.AddChidren(lab1);

            // This row uses 600-wide columns because the address text is longer than the other
            // values. A new NetWiFi is created on every rebuild.
            this.AddNormalRowControl("手机获取的IP", 600, new NetWiFi().BroadcastIpAddress + string.Empty, 600);

            // This row only reports whether the gateway discovery UDP client object exists.
            if (ZigBee.Common.Application.FindGateWaySocket.udpClient == null)
            {
                this.AddNormalRowControl("Socket链接", 400, "未初始化", 400);
            }
            else
            {
                this.AddNormalRowControl("Socket链接", 400, "已初始化", 400);
            }

            // The count is taken once, and both the row's clickability and its label use this
            // snapshot. For example, with 0 gateways the row reads "0个" and has no arrow or click
            // handler.
            int nowFindGatewayCount = ZbGateway.GateWayList.Count;
            FrameRowControl row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.UseClickStatu = false;
            row1.AddLeftCaption("广播到的网关", 400, true);
            if (nowFindGatewayCount > 0)
            {
                // The row becomes clickable only when at least one gateway is listed, and it opens
                // the gateway list form with mode 2.
                row1.UseClickStatu = true;
                row1.AddRightArrow();
                row1.ButtonClickEvent += (sender, e) =>
                {
                    HideOptionGatewayListForm contr = new HideOptionGatewayListForm();
                    contr.AddForm(2);
                };
            }
            row1.AddMostRightView(nowFindGatewayCount.ToString() + "个", 400);
            row1.AddBottomLine();

            //检查是否广播得到设备
            this.AddCheckReceviceGatewayRow();

            row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.AddLeftCaption("收集发送和接收的数据", 600, true);
            row1.AddBottomLine();
            // The switch starts off on every rebuild, whatever the current flag is, so turning it
            // on always goes through the confirmation.
            var btnSwitchLog = row1.AddMostRightSwitchIcon();
            btnSwitchLog.ButtonClickEvent += (sender, e) =>
            {
                if (btnSwitchLog.IsSelected == false)
                {
                    // The switch is turned on only inside the confirm callback. The old log file
                    // is deleted before the flag is set to 1, so recording starts from an empty
                    // file.
                    this.ShowMassage(ShowMsgType.Confirm, "是否打开记录发送及接收数据的记录?", () =>
                    {
                        btnSwitchLog.IsSelected = true;
                        RenvetoFileLogic.Current.DeleteFile(DirNameResourse.SendAndReceveDataLog);
                        UserCenterResourse.HideOption.WriteSendAndReceveDataToFile = 1;
                    });
                }
                else
                {
                    // Turning the switch off lowers the flag first and then shows whatever the log
                    // file holds. If reading the file gives null, no content form opens.
                    UserCenterResourse.HideOption.WriteSendAndReceveDataToFile = 0;
                    btnSwitchLog.IsSelected = false;
                    string str = RenvetoFileLogic.Current.ReadFileTextContent(DirNameResourse.SendAndReceveDataLog);
                    if (str != null)
                    {
                        HideOptionFileContentForm contr = new HideOptionFileContentForm();
                        contr.AddForm(string.Empty);
                        contr.SetTextContent(str);
                    }
                }
            };

            row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.AddLeftCaption("SocketReceive", 600, true);
            row1.AddBottomLine();
            // Works the same way as the send/receive switch above, but uses the socket-receive log
            // file and its own flag.
            var btnSocketReceiveLog = row1.AddMostRightSwitchIcon();
            btnSocketReceiveLog.ButtonClickEvent += (sender, e) =>
            {
                if (btnSocketReceiveLog.IsSelected == false)
                {
                    this.ShowMassage(ShowMsgType.Confirm, "是否打开记录SocketReceive的记录?", () =>
                    {
                        btnSocketReceiveLog.IsSelected = true;
                        RenvetoFileLogic.Current.DeleteFile(DirNameResourse.SocketReceiveDataLog);
                        UserCenterResourse.HideOption.WriteSocketReceiveDataToFile = 1;
                    });
                }
                else
                {
                    UserCenterResourse.HideOption.WriteSocketReceiveDataToFile = 0;
                    btnSocketReceiveLog.IsSelected = false;
                    string str = RenvetoFileLogic.Current.ReadFileTextContent(DirNameResourse.SocketReceiveDataLog);
                    if (str != null)
                    {
                        HideOptionFileContentForm contr = new HideOptionFileContentForm();
                        contr.AddForm(string.Empty);
                        contr.SetTextContent(str);
                    }
                }
            };

            row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.AddLeftCaption("重新初始化Socket", 600, true);
            row1.AddRightArrow();
            row1.AddBottomLine();
            row1.ButtonClickEvent += (sender, e) =>
            {
                this.ShowMassage(ShowMsgType.Confirm, "是否重新初始化Socket对象?", () =>
                {
                    // Stop runs before Start, so the existing discovery socket is shut down before
                    // a new one is started. The tip appears only after Start returns.
                    ZigBee.Common.Application.FindGateWaySocket.Stop();
                    ZigBee.Common.Application.FindGateWaySocket.Start();
                    this.ShowMassage(ShowMsgType.Tip, "初始化完成");
                });
            };

            grp1 = this.AddNormalRowControl(string.Empty, 400, string.Empty, 400);
            lab1 = new NormalViewControl(600, 100, true);
            lab1.Text = "查看缓存部分";
            lab1.Gravity = Gravity.Center;
            lab1.TextSize = 16f;
            lab1.IsBold = true;
            lab1.TextAlignment = TextAlignment.Center;
            grp1.AddChidren(lab1);

            row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.AddLeftCaption("查看缓存文件", 500, true);
            row1.AddRightArrow();
            row1.AddBottomLine();
            row1.ButtonClickEvent += (sender, e) =>
            {
                HideOptionDirectoryListForm contr = new HideOptionDirectoryListForm();
                contr.AddForm();
            };

            row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.AddLeftCaption("设备缓存变量", 500, true);
            row1.AddRightArrow();
            row1.AddBottomLine();
            row1.ButtonClickEvent += (sender, e) =>
            {
                HideOptionMemoryListDeviceForm contr = new HideOptionMemoryListDeviceForm();
                contr.AddForm();
            };

            grp1 = this.AddNormalRowControl(string.Empty, 400, string.Empty, 400);
            lab1 = new NormalViewControl(600, 100, true);
            lab1.Text = "其他部分";
            lab1.Gravity = Gravity.Center;
            lab1.TextSize = 16f;
            lab1.IsBold = true;
            lab1.TextAlignment = TextAlignment.Center;
            grp1.AddChidren(lab1);

            // The member list and backup list rows are added only when the debug flag is 1.
            if (UserCenterResourse.HideOption.StartDebugApp == 1)
            {
                row1 = new FrameRowControl(listView.rowSpace / 2);
                this.listView.AddChidren(row1);
                row1.AddLeftCaption("成员列表", 500, true);
                row1.AddRightArrow();
                row1.AddBottomLine();
                row1.ButtonClickEvent += (sender, e) =>
                {
                    Shared.Phone.UserCenter.Member.MemberListForm contr = new Shared.Phone.UserCenter.Member.MemberListForm();
                    contr.AddForm();
                };

                row1 = new FrameRowControl(listView.rowSpace / 2);
                this.listView.AddChidren(row1);
                row1.AddLeftCaption("备份列表", 500, true);
                row1.AddRightArrow();
                row1.AddBottomLine();
                row1.ButtonClickEvent += (sender, e) =>
                {
                    Shared.Phone.UserCenter.RenvetoBackup.RenvetoBackupListForm contr = new Shared.Phone.UserCenter.RenvetoBackup.RenvetoBackupListForm();
                    contr.AddForm();
                };
            }


            row1 = new FrameRowControl(listView.rowSpace / 2);
            row1.UseClickStatu = false;
            this.listView.AddChidren(row1);
            row1.AddLeftCaption("记录定位", 500, true);
            row1.AddBottomLine();
            // This switch also starts off on every rebuild.
            var btnGbsSwitch = row1.AddMostRightSwitchIcon();
            btnGbsSwitch.ButtonClickEvent += (sender, e) =>
            {
                // Turning the switch off needs no check. Turning it on asks for input and enables
                // recording only when the value matches the fixed code; any other value just
                // closes the dialog and leaves the switch off.
                if (btnGbsSwitch.IsSelected == true)
                {
                    btnGbsSwitch.IsSelected = false;
                    UserCenterResourse.HideOption.WriteGpsPoint = 0;
                }
                else
                {
                    this.ShowDialogInputForm("????", string.Empty, "请输入识别码", (contr, value) =>
                    {
                        if (value == "542397")
                        {
                            UserCenterResourse.HideOption.WriteGpsPoint = 1;
                            btnGbsSwitch.IsSelected = true;
                        }
                        contr.CloseDialog();
                    });
                }
            };

            row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.AddLeftCaption("使用旧的设备获取方式", 600, true);
            row1.AddBottomLine();
            var btnSwitchDeviceMethord = row1.AddMostRightSwitchIcon();
            // Unlike the other switches, this one shows the stored flag: a value of 1 displays as
            // selected, and anything else as off.
            btnSwitchDeviceMethord.IsSelected = UserCenterResourse.HideOption.UseOldSearchDeviceMethord == 1 ? true : false;
            btnSwitchDeviceMethord.ButtonClickEvent += (sender, e) =>
            {
                // The switch flips its display and writes 1 or 0 to the flag immediately, with no
                // confirmation.
                btnSwitchDeviceMethord.IsSelected = !btnSwitchDeviceMethord.IsSelected;
                UserCenterResourse.HideOption.UseOldSearchDeviceMethord = btnSwitchDeviceMethord.IsSelected ? 1 : 0;
            };

            row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.AddLeftCaption("重置导入标识", 500, true);
            row1.AddRightArrow();
            row1.AddBottomLine();
            row1.ButtonClickEvent += (sender, e) =>
            {
                this.ShowMassage(ShowMsgType.Confirm, "是否重置这个住宅的导入标识?\r\n重置之后可以再次导入网关", () =>
                {
                    // Clears the import marker on the current home and saves the home, so a
                    // gateway can be imported into this home again.
                    Shared.Common.Config.Instance.Home.SendTemplateSuccess = false;
                    Shared.Common.Config.Instance.Home.Save(true);
                    this.ShowMassage(ShowMsgType.Tip, "重置完成");
                });
            };

            row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.AddLeftCaption("上传Log", 500, true);
            row1.AddRightArrow();
            row1.ButtonClickEvent += (sender, e) =>
            {
                this.ShowMassage(ShowMsgType.Confirm, "是否上传Log文件", () =>
                {
                    // The upload runs on a worker thread so the confirm dialog's callback returns
                    // at once.
                    RenvetoThreadLogic.Current.RunThread(() =>
                    {
                        RenvetoBackupLogic.Current.UpLoadLogBackup();
                    }, ShowErrorMode.YES);
                });
            };

            // The list height is set after all rows have been added, so this call must stay last.
            this.listView.AdjustRealHeight(Application.GetRealHeight(23), true);
        }

        /// <summary>
        /// Adds a non-clickable row with a caption on the left, a value on the right and a bottom
        /// line. It returns the row so that section headers can place their label on it.
        /// </summary>
        private FrameRowControl AddNormalRowControl(string caption, int width1, string viewText, int width2)
        {
            FrameRowControl row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.AddLeftCaption(caption, width1, true);
            row1.AddMostRightView(viewText, width2, true);
            row1.AddBottomLine();
            row1.UseClickStatu = false;
            return row1;
        }

        /// <summary>
        /// Same as AddNormalRowControl, except the caption sits above the value instead of beside
        /// it.
        /// </summary>
        private FrameRowControl AddTopButtomRowControl(string caption, int width1, string viewText, int width2)
        {

            FrameRowControl row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.AddTopView(caption, width1, true);
            row1.AddBottomView(viewText, width2, true);
            row1.AddBottomLine();
            row1.UseClickStatu = false;
            return row1;
        }

        /// <summary>
        /// Adds the row that tests whether gateway broadcasts can be received. Its right-hand text
        /// doubles as the countdown display.
        /// </summary>
        void AddCheckReceviceGatewayRow()
        {
            FrameRowControl row1 = new FrameRowControl(listView.rowSpace / 2);
            this.listView.AddChidren(row1);
            row1.AddLeftCaption("检测能否广播得到网关", 700, true);
            row1.AddRightArrow();
            row1.AddBottomLine();

            var btnCount = row1.AddMostRightView("", 400, true);
            row1.ButtonClickEvent += (sender, e) =>
            {
                // waiteCount is a local captured by the closures below. The loop counts it from 5
                // down to 1, sleeping one second per step, so the check lasts about five seconds.
                int waiteCount = 5;
                this.ShowMassage(ShowMsgType.Confirm, "该操作将等待" + waiteCount + "秒,是否继续？", () =>
                {
                    // A new empty dictionary is set before the flag is raised, so the count read
                    // after the wait starts from zero for this check.
                    UserCenterResourse.DicReceiveGatewayTest = new Dictionary<string, ZbGateway>();
                    UserCenterResourse.HideOption.CheckCanReceiveGateway = 1;

                    RenvetoThreadLogic.Current.RunThread(() =>
                    {
                        while (waiteCount > 0)//等待5秒
                        {
                            // The label update is posted to the main thread because this loop runs
                            // on a worker thread. The posted lambda reads waiteCount at the moment
                            // it runs.
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                btnCount.Text = "请等待" + waiteCount + "秒";
                            }, ShowErrorMode.YES);
                            Thread.Sleep(1000);
                            waiteCount--;
                        }

                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            btnCount.Text = string.Empty;
                        }, ShowErrorMode.YES);

                        // The flag is lowered before the dictionary count is read.
                        UserCenterResourse.HideOption.CheckCanReceiveGateway = 0;

                        if (UserCenterResourse.DicReceiveGatewayTest.Count == 0)
                        {
                            this.ShowMassage(ShowMsgType.Normal, "抱歉,没有广播到任何网关");
                        }
                        else
                        {
                            // The gateway list form is created on the main thread, with mode 3,
                            // unlike the mode 2 used by the found-gateways row.
                            RenvetoThreadLogic.Current.RunMain(() =>
                             {
                                 HideOptionGatewayListForm contr = new HideOptionGatewayListForm();
                                 contr.AddForm(3);
                             }, ShowErrorMode.YES);
                        }
                    }, ShowErrorMode.YES);
                });
            };
        }

        /// <summary>
        /// On close, the test dictionary is dropped and the gateway check and both data-logging
        /// flags are reset to 0. The GPS flag and the old-search-method flag keep their values.
        /// </summary>
        public override void CloseFormBefore()
        {
            UserCenterResourse.DicReceiveGatewayTest = null;
            UserCenterResourse.HideOption.CheckCanReceiveGateway = 0;
            UserCenterResourse.HideOption.WriteSendAndReceveDataToFile = 0;
            UserCenterResourse.HideOption.WriteSocketReceiveDataToFile = 0;
            base.CloseFormBefore();
        }
    }
}
