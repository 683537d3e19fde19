/*
 * Shows a detail card for an Airer device with a picture, up/stop/down buttons, four on/off
 * buttons (dry, wind, disinfect, light), their labels and three countdown texts. Button clicks go
 * through SetCurtainCommand or SetSwitchCommand to the device. In virtual home mode the switch
 * state is changed locally; otherwise a base-class response check and CheckResponeResultStatu
 * repaint the buttons from the device's status fields. The shared Airer object holds the remaining
 * seconds for each timed run. TimerHandler starts one background countdown thread per run that
 * decrements those seconds and pushes formatted text to the UI thread through the actionDry,
 * actionWind and actionDisinfect delegates, each of which calls TimerHandler again.
 */
namespace Shared.Phone.MainPage.ControlForm
{
    using Shared.Common;
    using Shared.Phone.UserCenter;
    using System;
    using System.Threading;
    using ZigBee.Device; 

    public class DeviceAirerDetailCardForm : DeviceDetailCardCommonForm
    {

        /// <summary>
        /// Typed view of the base class's device, set at the start of InitMiddleFrameAfter and read
        /// by TimeShow, SetSwitchCommand and TimerHandler; it is null when the device is not an
        /// Airer.
        /// </summary>
        private Airer airer; 


        /// <summary>
        /// 打开按钮
        /// </summary>
        private IconBigViewControl btnOpen;
        /// <summary>
        /// 停止按钮
        /// </summary>
        private IconBigViewControl btnStop;
        /// <summary>
        /// 关闭按钮
        /// </summary>
        private IconBigViewControl btnClose;

        /// <summary>
        /// 灯按钮
        /// </summary>
        private IconViewControl btnLight;
        /// <summary>
        /// 消毒按钮
        /// </summary>
        private IconViewControl btnDisinfect;
        /// <summary>
        /// 风干按钮
        /// </summary>
        private IconViewControl btnWind;
        /// <summary>
        /// 干燥按钮
        /// </summary>
        private IconViewControl btnDry;




        #region 舒适模式
        /// <summary>
        /// 滑动块控件
        /// </summary>
        private CurtainSeekBar SeekBarOpenCurtain;
        /// <summary>
        /// 是否滑动中
        /// </summary>
        private bool isProgressing;
        #endregion

        /// <summary>
        /// 初始化标记为
        /// </summary>
        private bool hadInitControl;

        /// <summary>
        /// 干燥定时显示文字控件
        /// </summary>
        private Button btnDryTimeText;
        /// <summary>
        /// 风干定时显示文字控件
        /// </summary>
        private Button btnWindTimeText;
        /// <summary>
        /// 消毒定时显示文字控件
        /// </summary>
        private Button btnDisinfectTimeText;

        /// <summary>
        /// Per-run flags for the dry countdown, set on the calling thread before its worker starts
        /// and cleared by the worker when its loop ends; TimerHandler skips a run while its flag is
        /// true, so at most one thread per run is started from this card.
        /// </summary>
        private volatile bool dryCounting;
        /// <summary>
        /// Same role as dryCounting, for the wind countdown thread.
        /// </summary>
        private volatile bool windCounting;
        /// <summary>
        /// Same role as dryCounting, for the disinfect countdown thread.
        /// </summary>
        private volatile bool disinfectCounting;

        #region 倒计时更新
        /// <summary>
        /// 更新干燥定时文本，参数为时间 
        /// </summary>
        public Action<string> actionDry;

        /// <summary>
        /// 更新风干定时文本
        /// </summary>
        public Action<string> actionWind;

        /// <summary>
        /// 更新消毒定时文本
        /// </summary>
        public Action<string> actionDisinfect;


        #endregion


        /// <summary>
        /// 在这里加入内层事件
        /// </summary>
        /// <param name="frameWhiteBack"></param>
        public override void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
        {
            // Must run first, because TimeShow and TimerHandler read the remaining times through
            // this field.
            this.airer = this.device as Airer;
            this.ScrollEnabled = false;

            // The status line is computed from the device's current state and is recomputed by
            // RefreshSwitchStatu after every switch change.
            this.SetStatuText(RenvetoDeviceOtherLogic.Current.GetDeviceStatu(this.device));


            //上方晾衣架图片
            Button button = new Button()
            {
                Width = Application.GetMinReal(432),
                Height = Application.GetMinReal(302),
                Y = Application.GetRealHeight(228),
                UnSelectedImagePath = "Airer/DetailAirerPic.png",
                Gravity = Gravity.CenterHorizontal
            };
            frameWhiteBack.AddChidren(button);

            //打开按钮
            this.btnOpen = new IconBigViewControl(81, 81);
            this.btnOpen.btnIcon.UseClickStatu = true;
            frameWhiteBack.AddChidren(this.btnOpen);
            // The image paths of this button are assigned after InitControl, while the stop button
            // assigns them before; position is set afterwards in both cases.
            this.btnOpen.InitControl();

            this.btnOpen.UnSelectedImagePath = "Airer/UpOffline.png";
            this.btnOpen.SelectedImagePath = "Airer/Up.png";
            // The design X of 132 is converted to real width and reduced by the control's XOffset;
            // stop and close follow the same pattern at 444 and 752 and take this button's Y.
            this.btnOpen.X = Application.GetRealWidth(132) - this.btnOpen.XOffset;
            this.btnOpen.Y = Application.GetRealHeight(671);

            //暂停按钮
            this.btnStop = new IconBigViewControl(81, 81);
            this.btnStop.btnIcon.UseClickStatu = true;
            this.btnStop.UnSelectedImagePath = "Airer/StopOffline.png";
            this.btnStop.SelectedImagePath = "Airer/Stop.png";
            frameWhiteBack.AddChidren(this.btnStop);
            this.btnStop.InitControl();
            this.btnStop.X = Application.GetRealWidth(444) - this.btnStop.XOffset;
            this.btnStop.Y = this.btnOpen.Y;

            //关闭按钮
            this.btnClose = new IconBigViewControl(81, 81);
            this.btnClose.btnIcon.UseClickStatu = true;
            frameWhiteBack.AddChidren(this.btnClose);
            this.btnClose.InitControl();

            this.btnClose.UnSelectedImagePath = "Airer/DownOffline.png";
            this.btnClose.SelectedImagePath = "Airer/Down.png";
            this.btnClose.X = Application.GetRealWidth(752) - this.btnClose.XOffset;
            this.btnClose.Y = this.btnOpen.Y;


            //干燥按钮
            this.btnDry = new IconViewControl(81, true);
            this.btnDry.UnSelectedImagePath = "Airer/DryOffline.png";
            this.btnDry.SelectedImagePath = "Airer/Dry.png";
            this.btnDry.X = Application.GetRealWidth(98);
            this.btnDry.Y = Application.GetRealHeight(913);
            // Only a status value of exactly 1 shows the button as selected; any other value shows
            // it unselected. The wind, disinfect and light buttons follow the same rule with their
            // own status fields.
            this.btnDry.IsSelected = (((Airer)device).DryOnOffStatus == 1) ? true : false;
            frameWhiteBack.AddChidren(this.btnDry);

            //风干按钮
            this.btnWind = new IconViewControl(81, true);
            frameWhiteBack.AddChidren(this.btnWind);
            this.btnWind.UnSelectedImagePath = "Airer/WindOffline.png";
            this.btnWind.SelectedImagePath = "Airer/Wind.png";
            this.btnWind.X = Application.GetRealWidth(328);
            this.btnWind.IsSelected = (((Airer)device).WindOnOffStatus == 1) ? true : false;
            this.btnWind.Y = this.btnDry.Y;

            //消毒按钮
            this.btnDisinfect = new IconViewControl(81, true);
            frameWhiteBack.AddChidren(this.btnDisinfect);
            this.btnDisinfect.UnSelectedImagePath = "Airer/DisinfectOffline.png";
            this.btnDisinfect.SelectedImagePath = "Airer/DisinfectSelected.png";
            this.btnDisinfect.IsSelected = (((Airer)device).DisinfectOnOffStatus == 1) ? true : false;
            this.btnDisinfect.X = Application.GetRealWidth(556);
            this.btnDisinfect.Y = this.btnDry.Y;

            //灯的按钮
            this.btnLight = new IconViewControl(81, true);
            frameWhiteBack.AddChidren(this.btnLight);
            this.btnLight.UnSelectedImagePath = "Airer/LightOffline.png";
            this.btnLight.SelectedImagePath = "Airer/LightSelected.png";
            this.btnLight.IsSelected = (((Airer)device).OnOffStatus == 1) ? true : false;
            this.btnLight.X = Application.GetRealWidth(786);
            this.btnLight.Y = this.btnDry.Y;

            // The order of these labels must match the switch below: indexes 0 to 2 label the up,
            // stop and down row, and 3 to 6 label dry, wind, disinfect and light.
            string[] strList =
            {
                Language.StringByID(R.MyInternationalizationString.AirerUp),
                Language.StringByID(R.MyInternationalizationString.AirerStop),
                Language.StringByID(R.MyInternationalizationString.AirerDown),
                Language.StringByID(R.MyInternationalizationString.AirerDry),
                Language.StringByID(R.MyInternationalizationString.AirerWind),
                Language.StringByID(R.MyInternationalizationString.AirerDisinfect),
                Language.StringByID(R.MyInternationalizationString.AirerLight)
            };

            for (int i = 0; i < strList.Length; i++)
            {

                Button buttonText = new Button()
                {
                    Width = Application.GetRealWidth(89),
                    Height = Application.GetRealHeight(46),
                    TextColor = ZigbeeColor.Current.XMGray2,
                    TextSize = 12,
                    Text = strList[i]
                };
                frameWhiteBack.AddChidren(buttonText);

                // Index 0 to 2 place labels at design Y 780 under the top row, and 3 to 6 at Y
                // 1022 under the second row, each X a few units left of its icon's X.
                switch (i)
                {
                    case 0:
                        buttonText.X = Application.GetRealWidth(128);
                        buttonText.Y = Application.GetRealHeight(780);
                        break;
                    case 1:
                        buttonText.X = Application.GetRealWidth(439);
                        buttonText.Y = Application.GetRealHeight(780);
                        break;
                    case 2:
                        buttonText.X = Application.GetRealWidth(747);
                        buttonText.Y = Application.GetRealHeight(780);
                        break;
                    case 3:
                        buttonText.X = Application.GetRealWidth(94);
                        buttonText.Y = Application.GetRealHeight(1022);
                        buttonText.BackgroundColor = 0xFF00FF;
                        break;
                    case 4:
                        buttonText.X = Application.GetRealWidth(324);
                        buttonText.Y = Application.GetRealHeight(1022);
                        buttonText.BackgroundColor = 0xFF00FF;
                        break;
                    case 5:
                        buttonText.X = Application.GetRealWidth(552);
                        buttonText.Y = Application.GetRealHeight(1022);
                        break;
                    case 6:
                        buttonText.X = Application.GetRealWidth(782);
                        buttonText.BackgroundColor = 0xFF00FF;
                        buttonText.Y = Application.GetRealHeight(1022);

                        break;
                }
            }

            // TimeShow also starts the countdowns for any run already on with time left, so the
            // texts exist before a countdown tick writes to them.
            this.TimeShow(frameWhiteBack);

            // Handlers are attached only after every button has been created, since each handler
            // reads the selection state of its own button.
            this.ClickEventHander();
        }

        /// <summary>
        /// 显示定时时间并开始倒计时
        /// </summary>
        private void TimeShow(FrameLayout frameWhiteBack)
        {
            // 定时干燥时间
            this.btnDryTimeText = new Button()
            {
                Width = Application.GetRealWidth(119),
                Height = Application.GetRealHeight(40),
                X = Application.GetRealWidth(81),
                Y = Application.GetRealHeight(1092),
                TextColor = ZigbeeColor.Current.XMOrange,
                TextSize = 10,
                Text = GetTimeString(this.airer.DryRemainTime)
            };
            // GetTimeString returns null when the remaining time is 0, so a run with no time left
            // starts with a null text.
            frameWhiteBack.AddChidren(this.btnDryTimeText);

            //定时风干时间
            this.btnWindTimeText = new Button()
            {
                Width = Application.GetRealWidth(119),
                Height = Application.GetRealHeight(40),
                TextColor = ZigbeeColor.Current.XMOrange,
                TextSize = 10,
                X = Application.GetRealWidth(311),
                Y = this.btnDryTimeText.Y,
                Text = GetTimeString(this.airer.WindRemainTime)
            };
            frameWhiteBack.AddChidren(this.btnWindTimeText);

            //定时消毒
            this.btnDisinfectTimeText = new Button()
            {
                Width = Application.GetRealWidth(119),
                Height = Application.GetRealHeight(40),
                TextColor = ZigbeeColor.Current.XMOrange,
                TextSize = 10,
                Text = GetTimeString(this.airer.DisinfectRemainTime),
                X = Application.GetRealWidth(539),
                Y = this.btnDryTimeText.Y
            };
            frameWhiteBack.AddChidren(this.btnDisinfectTimeText);

            // 初始化事件
            AiererTimeControl airerTime = new AiererTimeControl(0);

            // The event's type code picks the text to update: 1 for dry, 2 for wind, 3 for
            // disinfect; any other code is ignored.
            airerTime.DetailCardActionTimeEvent += (timeCur, typeCur) =>
            {
                // 倒计时时间更新
                switch (typeCur)
                {
                    case 1:
                        this.btnDryTimeText.Text = GetTimeString(timeCur);
                        break;

                    case 2:
                        this.btnWindTimeText.Text = GetTimeString(timeCur);
                        break;

                    case 3:
                        this.btnDisinfectTimeText.Text = GetTimeString(timeCur);
                        break;

                    default: break;

                }


            };

            // Besides setting the text, each of the three delegates calls TimerHandler again; that
            // call does nothing for a run whose countdown is still going, but can start another
            // run that became due, and after a run ends it starts a new countdown if that run is
            // still on with time remaining.
            this.actionDry = (textTime) =>
            {
                this.btnDryTimeText.Text = textTime;
                this.TimerHandler(this.airer);
            };

            this.actionWind = (textTime) =>
            {
                this.btnWindTimeText.Text = textTime;
                this.TimerHandler(this.airer);
            };

            this.actionDisinfect = (textTime) =>
            {
                this.btnDisinfectTimeText.Text = textTime;
                this.TimerHandler(this.airer);
            };

            // 开始倒计时
            this.TimerHandler(this.airer);
        }

        /// <summary>
        /// Up, stop and down send commands 0, 2 and 1; the four toggles send the opposite of their
        /// current selection with type 4 for dry, 3 for wind, 5 for disinfect and 2 for light.
        /// </summary>
        private void ClickEventHander()
        {
            this.btnOpen.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                // Up and down are sent even in virtual mode; only stop returns early there.
                this.SetCurtainCommand(0);
            };

            this.btnStop.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                //虚拟模式不处理

                if (Config.Instance.Home.IsVirtually)
                {
                    return;
                }
                this.SetCurtainCommand(2);
            };

            this.btnClose.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                this.SetCurtainCommand(1);
            };

            this.btnDry.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                // The request is the inverse of the shown state, so a button already selected asks
                // to switch off.
                this.SetSwitchCommand(!this.btnDry.IsSelected, 4);
            };

            this.btnWind.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                this.SetSwitchCommand(!this.btnWind.IsSelected, 3);
            };

            this.btnDisinfect.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                this.SetSwitchCommand(!this.btnDisinfect.IsSelected, 5);
            };

            this.btnLight.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                this.SetSwitchCommand(!this.btnLight.IsSelected, 2);
            };
        }

        /// <summary>
        /// The type values 2 to 5 are the same numbers CheckResponeResultStatu reads from
        /// report.DeviceEpoint, so a report for endpoint 3 refreshes the button that type 3
        /// controls.
        /// </summary>
        private void SetSwitchCommand(bool isOpen, int type)
        {
            //虚拟模式直接更新状态
            if (Config.Instance.Home.IsVirtually)
            {
                // In virtual mode the status fields are written here and the buttons repainted at
                // once; switching on a timed run also resets its remaining seconds to its full
                // duration, for example DryRemainTime becomes DryTime.
                switch (type)
                {
                    case 2://灯的开关
                        (this.device as Airer).OnOffStatus = isOpen ? 1 : 0;
                        this.RefreshSwitchStatu(((Airer)this.device).OnOffStatus == 1, 2);
                        break;
                    case 3://风干
                        (this.device as Airer).WindOnOffStatus = isOpen ? 1 : 0; ;
                        if (isOpen)
                        {
                            this.airer.WindRemainTime = this.airer.WindTime;
                        }
                        this.RefreshSwitchStatu(((Airer)this.device).WindOnOffStatus == 1, 3);
                        break;
                    case 4://干燥
                        (this.device as Airer).DryOnOffStatus = isOpen ? 1 : 0; ;
                        if (isOpen)
                        {
                            this.airer.DryRemainTime = this.airer.DryTime;
                        }
                        this.RefreshSwitchStatu(((Airer)this.device).DryOnOffStatus == 1, 4);
                        break;
                    case 5://消毒
                        (this.device as Airer).DisinfectOnOffStatus = isOpen ? 1 : 0; ;
                        if (isOpen)
                        {
                            this.airer.DisinfectRemainTime = this.airer.DisinfectTime;
                        }
                        this.RefreshSwitchStatu(((Airer)this.device).DisinfectOnOffStatus == 1, 5);
                        break;

                }
                // Virtual mode ends here, so no command reaches the device.
                return;
            }

            // The four toggle buttons are passed to the base class's StartCheckResponeResult
            // together with a callback, and this happens before the command below is sent.
            var buttons = new System.Collections.Generic.List<ButtonBase>();
            buttons.Add(this.btnDry);
            buttons.Add(this.btnWind);
            buttons.Add(this.btnDisinfect);
            buttons.Add(this.btnLight);

            // On a true result the button named by type is repainted on the main thread from the
            // device's status field, that is from the device's state and not from isOpen.
            this.StartCheckResponeResult(buttons, (result) =>
            {
                if (result)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        switch (type)
                        {
                            case 2://灯的开关
                                var statu1 = ((Airer)this.device).OnOffStatus == 1;
                                this.RefreshSwitchStatu(statu1, type);
                                break;
                            case 3://风干
                                 
                                var statu2 = ((Airer)this.device).WindOnOffStatus == 1;
                                this.RefreshSwitchStatu(statu2, type);
                                break;
                            case 4://干燥

                                var statu3 = ((Airer)this.device).DryOnOffStatus == 1;
                                this.RefreshSwitchStatu(statu3, type);
                                break;
                            case 5://消毒
                                var statu4 = ((Airer)this.device).DisinfectOnOffStatus == 1;
                                this.RefreshSwitchStatu(statu4, type);
                                break;
                        }
                    }, ShowErrorMode.YES);
                }
            });

            // The switch command carries 1 for on or 0 for off, with type as the second argument.
            if (isOpen)
            {
                this.airer.SwitchControl(1, type);
            }
            else
            {
                this.airer.SwitchControl(0, type);
            }


        }


        private void SetCurtainCommand(int comand)
        {
            // The up, down and stop commands go out with DeviceEpoint set to 1, while the switches
            // use type values 2 to 5.
            this.device.DeviceEpoint = 1;
            ((Airer)this.device).AirerUpDownStopControl(comand);
        }

        /// <summary>
        /// 刷新开关状态
        /// </summary>
        /// <param name="isOpen"></param>
        /// <param name="type"></param>
        private void RefreshSwitchStatu(bool isOpen, int type)
        {

            // An unknown type leaves every button unchanged, but the status text is still
            // recomputed.
            switch (type)
            {
                case 2://灯的开关
                    this.btnLight.IsSelected = isOpen;
                    break;
                case 3://风干
                    this.btnWind.IsSelected = isOpen;
                    break;
                case 4://干燥
                    this.btnDry.IsSelected = isOpen;
                    break;
                case 5://消毒
                    this.btnDisinfect.IsSelected = isOpen;
                    break;
            }
            this.SetStatuText(RenvetoDeviceOtherLogic.Current.GetDeviceStatu(this.device));
        }


        /// <summary>
        /// For an attribute report the button for the reporting endpoint (2 to 5) is repainted from
        /// the device's status field on the main thread and true is returned; any other command
        /// kind returns false and changes nothing here.
        /// </summary>
        public override bool CheckResponeResultStatu(ReceiveComandDiv comandDiv, CommonDevice report)
        {

            if (comandDiv == ReceiveComandDiv.A设备属性上报)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    switch (report.DeviceEpoint)
                    {
                        case 2://灯的开关
                            this.RefreshSwitchStatu(((Airer)this.device).OnOffStatus == 1, 2);
                            break;
                        case 3://风干
                            this.RefreshSwitchStatu(((Airer)this.device).WindOnOffStatus == 1, 3);
                            break;
                        case 4://干燥
                            this.RefreshSwitchStatu(((Airer)this.device).DryOnOffStatus == 1, 4);
                            break;
                        case 5://消毒
                            this.RefreshSwitchStatu(((Airer)this.device).DisinfectOnOffStatus == 1, 5);
                            break;
                    }
                }, ShowErrorMode.YES);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 检查定时器状态 
        /// 开启
        /// </summary>
        public async void TimerHandler(Airer airer)
        {
            // Each of the three runs gets its own background thread, and only when its switch is
            // on and time remains. Every call to TimerHandler re-checks all three, and a run whose
            // countdown thread is already going is skipped.
            if ((airer.DryOnOffStatus == 1) && (airer.DryRemainTime != 0) && !this.dryCounting)// 干燥
            {
                // The flag is set before the thread starts, so a second call made while this
                // thread is starting finds it true and skips the dry run.
                this.dryCounting = true;
                // Background thread, so it does not keep the process alive.
                new Thread(() =>
                {
                    // Each pass waits one second, posts the current remaining time as text, then
                    // subtracts one; the loop stops at 0 or when the card is no longer attached
                    // (Parent is null). With DryRemainTime 3 the texts posted are for 3, 2 and 1
                    // seconds, and the value ends at 0.
                    while ((airer.DryRemainTime > 0) && (this.Parent != null))// 倒计时
                    {
                        Thread.Sleep(1000); // 延时1秒

                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            this.actionDry?.Invoke(GetTimeString(airer.DryRemainTime));// 实时更改时间文本
                        }, ShowErrorMode.NO);
                       
                        // The decrement changes the shared Airer object, so the value persists
                        // beyond this card and the next TimeShow starts from it.
                        airer.DryRemainTime--;
                    }
                    // Cleared before the final main-thread call, so the TimerHandler run by
                    // actionDry(null) may start a new dry countdown when the run is still on with
                    // time remaining.
                    this.dryCounting = false;
                    
                   
                        // When the card is still attached, actionDry(null) clears the dry text and
                        // calls TimerHandler once more; when it is detached nothing is done.
                        RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        if (this.Parent == null)
                        {// 当前读写中的子线程完成之后，判断是否正在UI销毁这个线程，如果是则不处理，跳过
                            
                        }
                        else
                        {
                            this.actionDry?.Invoke(null);
                        }
                        
                    }, ShowErrorMode.NO);
                    

                }) { IsBackground = true }.Start();
            }

            // Same countdown as the dry branch, using the wind status, WindRemainTime,
            // windCounting and actionWind.
            if ((airer.WindOnOffStatus == 1) && (airer.WindRemainTime != 0) && !this.windCounting)// 风干
            {
                this.windCounting = true;
                new Thread(() =>
                {
                    while ((airer.WindRemainTime > 0) && (this.Parent != null))// 倒计时
                    {
                        Thread.Sleep(1000); // 延时1秒 

                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            this.actionWind?.Invoke(GetTimeString(airer.WindRemainTime));// 实时更改时间文本
                        }, ShowErrorMode.NO);

                        airer.WindRemainTime--;
                    }
                    // Cleared before the final call so that actionWind(null) can start a new wind
                    // countdown.
                    this.windCounting = false;

                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        if (this.Parent == null)
                        {// 当前读写中的子线程完成之后，判断是否正在UI销毁这个线程，如果是则不处理，跳过

                        }
                        else
                        {
                            this.actionWind?.Invoke(null);
                        }

                    }, ShowErrorMode.NO);
                }) { IsBackground = true }.Start();

            }

            // Same countdown as the dry branch, using the disinfect status, DisinfectRemainTime,
            // disinfectCounting and actionDisinfect.
            if ((airer.DisinfectOnOffStatus == 1) && (airer.DisinfectRemainTime != 0) && !this.disinfectCounting)// 杀菌
            {
                this.disinfectCounting = true;

                new Thread(() =>
                {
                    while ((airer.DisinfectRemainTime > 0) && (this.Parent != null))// 倒计时
                    {
                        Thread.Sleep(1000); // 延时1秒 

                        RenvetoThreadLogic.Current.RunMain(() =>
                        {
                            this.actionDisinfect?.Invoke(GetTimeString(airer.DisinfectRemainTime));// 实时更改时间文本
                        }, ShowErrorMode.NO);

                        airer.DisinfectRemainTime--;
                    }
                    // Cleared before the final call so that actionDisinfect(null) can start a new
                    // disinfect countdown.
                    this.disinfectCounting = false;

                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        if (this.Parent == null)
                        {// 当前读写中的子线程完成之后，判断是否正在UI销毁这个线程，如果是则不处理，跳过

                        }
                        else
                        {
                            this.actionDisinfect?.Invoke(null);
                        }

                    }, ShowErrorMode.NO);
                }) { IsBackground = true }.Start();

            }
        }

        /// <summary>
        /// 时间格式化，将秒换算成 时，分 秒
        /// </summary>
        /// <param name="second"></param>
        /// <returns></returns>
        public static string GetTimeString(int second)
        {
            // Zero returns null and not an empty string; callers put the result straight into a
            // button's Text, which clears the timer text.
            if (second == 0)
            {
                return null;
            }
            string str = string.Empty;// 时间文本
            // Splits the seconds into hours, minutes within the hour and seconds within the
            // minute; for 3725 this gives 1, 2 and 5.
            int h = second / 3600;
            int minut = (second % 3600) / 60;
            int s = second % 60;

            string hStr = string.Empty;
            string minutStr = string.Empty;
            string sStr = string.Empty;

            // With hours the result is always HH:MM:SS, so 3725 gives "01:02:05"; hours are padded
            // to two digits only below 10, so 360000 gives "100:00:00".
            if (h > 0)
            {
                if (h < 10)
                {
                    hStr = "0" + h.ToString();
                }
                else
                {
                    hStr = h.ToString();
                }
                str = str + hStr + ":";

                // When h is above 0 the input is positive, so minut and s are never negative here
                // and both parts are always added.
                if (minut >= 0)
                {
                    if (minut < 10)
                    {
                        minutStr = "0" + minut.ToString();
                    }
                    else
                    {
                        minutStr = minut.ToString();
                    }
                    str = str + minutStr + ":";
                }

                if (s >= 0)
                {
                    if (s < 10)
                    {
                        sStr = "0" + s.ToString();
                    }
                    else
                    {
                        sStr = s.ToString();
                    }
                    str = str + sStr;
                }

                return str;
            }

            // Under an hour the result keeps a "00:" hour field, so 125 seconds gives "00:02:05".
            if (minut > 0)
            {
                str = "00:";

                if (minut < 10)
                {
                    minutStr = "0" + minut.ToString();
                }
                else
                {
                    minutStr = minut.ToString();
                }
                str = str + minutStr + ":";

                if (s >= 0)
                {
                    if (s < 10)
                    {
                        sStr = "0" + s.ToString();
                    }
                    else
                    {
                        sStr = s.ToString();
                    }
                    str = str + sStr;
                }

                return str;
            }

            // Under a minute both leading fields are zeros, so 45 gives "00:00:45" and 7 gives
            // "00:00:07".
            if (s > 0)
            {
                str = "00:00:";

                if (s < 10)
                {
                    sStr = "0" + s.ToString();
                }
                else
                {
                    sStr = s.ToString();
                }
                str = str + sStr;

                return str;
            }
            // Reached only for negative input: in C# the remainder keeps the sign of the dividend,
            // so no part is above zero and an empty string is returned.
            return "";
        }
    }
}
