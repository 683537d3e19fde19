/*
 * Shows a settings screen for a roller-shade curtain where the user can set the motor direction,
 * drag the open and close limit positions, and run a motor recalibration. ShowForm starts
 * InitMiddleFrame on a worker thread. InitCurtainDefultData asks the gateway for direction, length
 * and both limits, then blocks for a few seconds until four attribute reports arrive. The UI rows
 * are then built on the main thread. Each limit slider has a polling loop that drives the curtain
 * to the previewed percentage. A position report from ReceiveLimitData flags that slider so its
 * Save button can write both limits, in millimetres, back to the device.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Common;
using ZigBee.Device;


namespace Shared.Phone.UserCenter.DeviceCurtain
    {
    /// <summary>
    /// The form holds one device and one CurtainData snapshot; the receive flags and sendDiv are
    /// shared between the slider polling threads, the gateway report handler and the Save buttons.
    /// </summary>
    public class AutoOpenDirectionAndLimitSettionForm: EditorCommonForm
        {
        private Rollershade curtainDevice;
        private CurtainData curtainData;
        /// <summary>
        /// Set to true only by the ReceiveLimitData handler after the device reports a position
        /// while sendDiv is 1, and cleared again after a successful save; the open-limit Save
        /// button does nothing while it is false, except in a virtual home.
        /// </summary>
        private bool receiveOpenlimit = false;
        private bool receiveCloseLimit=false;
        /// <summary>
        /// Records which slider sent the last move command: 0 after a reload, 1 for the open-limit
        /// slider, 2 for the close-limit slider; ReceiveLimitData uses it to decide which receive
        /// flag to set.
        /// </summary>
        private int sendDiv;
        private bool backupCurtainData = false;
        /// <summary>
        /// Raw device values plus the percentages shown on the sliders; every value starts at -1
        /// until a report or template data fills it in.
        /// </summary>
        private class CurtainData
            {
            public bool Direction;                  // 窗帘方向 
            public int OpenLimitValue = -1;           // 全开值 
            /// <summary>
            /// Percent of CurtainLength derived from OpenLimitValue when the slider is built, then
            /// changed by slider moves; the polling loop and SaveOpenLimit read it.
            /// </summary>
            public int OpenLimitPersent = -1;           // 全开百分比
            public int CloseLimitValue = -1;         // 全关值  
            public int CloseLimitPersent = -1;         // 全关百分比
            public int CurtainLength = -1;						// 窗帘总长度  (单位：mm)
            }

        private VerticalListControl listView;
        private SeekBarControl openSeekBar;
        private SeekBarControl closeSeekBar;

        /// <summary>
        /// Loading runs on a worker thread because InitCurtainDefultData sleeps while it waits for
        /// gateway replies; scrolling is turned off before anything is built.
        /// </summary>
        public void ShowForm(Rollershade i_CurtainDevice)
            {
            this.ScrollEnabled = false;

            this.curtainDevice = i_CurtainDevice;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uDirectionAndLimit));
            RenvetoThreadLogic.Current.RunThread(()=>
                {
                InitMiddleFrame();
                }, ShowErrorMode.YES);
            }

        /// <summary>
        /// Can run more than once: after recalibration it is called again to reload data and
        /// rebuild the whole body frame from scratch.
        /// </summary>
        private void InitMiddleFrame()
            {
            var flag = InitCurtainDefultData();
            if (flag == false)
                {
                // If loading fails, the reload view replaces the body and no rows are built.
                ShowReLoadView();
                return;
                }

            // Controls are created on the main thread, because this method is reached from worker
            // threads.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                this.bodyFrameLayout.BackgroundColor = UserCenterColor.Current.White;
                this.ClearBodyFrame();

                this.listView = new VerticalListControl(29)
                    {
                    Y = Application.GetRealHeight(-6),
                    Height = this.bodyFrameLayout.Height
                    };
                this.bodyFrameLayout.AddChidren(this.listView);
                // A length of zero or less would make the percentage divisions in the limit rows
                // meaningless, so only the recalibration row is offered as a way to recover.
                if (this.curtainData.CurtainLength <= 0)
                    {
                    this.ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uCurtainDataIsErrorPleaseResetCurtain));
                    try
                        {
                        this.AddElectricalMachineryRow();
                        }
                    catch (Exception ex)
                        {
                        RenvetoLogLogic.Current.WriteLog(ex, "开合帘补救异常1");
                        }
                    return;
                    }

                // Row order matters: AddLimitRow must run before ReceiveLimitData so the sliders
                // and their polling loops exist before position reports are handled.
                try
                    {
                    
                    this.AddDirectionRow();
                    this.AddLimitRow();
                    this.AddElectricalMachineryRow();
                    this.ReceiveLimitData();
                    }
                catch (Exception ex)
                    {
                    string nowActionInfo = $"当前激活的界面[{UserCenterResourse.NowActionFormID}]";
                    RenvetoLogLogic.Current.WriteLog(ex, nowActionInfo);
                    this.ShowMassage(ShowMsgType.Error, Language.StringByID(R.MyInternationalizationString.uCurtainDataIsErrorPleaseResetCurtain));
                    try
                        {
                        // On any build error, the partly built list is cleared and only the
                        // recalibration row is left.
                        this.listView.RemoveAll();
                        this.AddElectricalMachineryRow();
                        }
                    catch (Exception es)
                        {
                        RenvetoLogLogic.Current.WriteLog(es, "开合帘补救异常2");
                        }
                    }
            }, ShowErrorMode.YES);
        }

        #region 方向选择

        private void AddDirectionRow()
            {
            // Tapping this row opens a two-item picker; index 0 maps to Direction false and index
            // 1 to Direction true.
            FrameRowControl btnFrame = new FrameRowControl(this.listView.rowSpace / 2);
            this.listView.AddChidren(btnFrame);
            btnFrame.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uDirection), 600);
            btnFrame.AddRightArrow();
            NormalViewControl btnStatu = btnFrame.AddMostRightView("", 300, true);
            // Picks one of two text IDs based on the current Direction flag.
            btnStatu.TextID = this.curtainData.Direction ? 15808 : 15807;
            btnFrame.AddBottomLine();
            // Captured by the click handler and updated after each successful change, so the
            // picker reopens on the current choice.
            int nowSelectNo = this.curtainData.Direction ? 1 : 0;
            btnFrame.ButtonClickEvent += (sender, e) =>
                {
                var listText = new List<string>();
                listText.Add(Language.StringByID(R.MyInternationalizationString.uForwardDirection));
                listText.Add(Language.StringByID(R.MyInternationalizationString.uReverseDirection));
                BottomItemSelectForm itemForm = new BottomItemSelectForm();
                itemForm.AddForm(Language.StringByID(R.MyInternationalizationString.uDirectionSelect), listText, null, nowSelectNo);
                itemForm.FinishSelectEvent += index =>
                    {
                    // The device is asked first; the label, the captured index and curtainData
                    // change only if SetCurtainDirection reports success.
                    bool flag = RenvetoDeviceCurtainLogic.Current.SetCurtainDirection(this.curtainDevice, index != 0);
                    if (flag == false) return;

                    nowSelectNo = index;
                    btnStatu.Text = listText[index];
                    this.curtainData.Direction = index != 0;
                    };
                };

            // In template display mode, the row is shown but cannot be tapped.
            if (Config.Instance.Home.IsShowTemplate)
                {
                btnFrame.CanClick = false;
                }
            }

        #endregion

        #region 上下限设置

        /// <summary>
        /// Builds a header row with an arrow that collapses or expands frameBack, which holds both
        /// limit sections.
        /// </summary>
        private void AddLimitRow()
            {
            // 956 is the design height that fits both limit sections; the close section starts at
            // design Y 536 inside it.
            FrameLayout frameBack = new FrameLayout() { Height = Application.GetRealHeight(956) };

            FrameRowControl btnFrame = new FrameRowControl(this.listView.rowSpace / 2) { UseClickStatu = false };
            this.listView.AddChidren(btnFrame);
            btnFrame.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uLimit), 600);

            MostRightIconControl btnRinght = btnFrame.AddMostRightEmptyIcon(58, 58);
            btnFrame.ChangedChidrenBindMode(btnRinght, ChidrenBindMode.NotBind);
            btnRinght.UseClickStatu = false;
            btnRinght.UnSelectedImagePath = "Item/RightNext.png";
            btnRinght.SelectedImagePath = "Item/Down.png";
            // The panel starts expanded, so the arrow starts in its selected image state.
            btnRinght.IsSelected = true;
            btnRinght.ButtonClickEvent += (sender, e) =>
                {
                btnRinght.IsSelected = !btnRinght.IsSelected;
                // Collapse is done by setting the height to 0; any height above 10 counts as
                // expanded, so the next tap collapses it.
                frameBack.Height = frameBack.Height > 10 ? 0 : Application.GetRealHeight(956);
                };

            btnFrame.AddBottomLine();

            this.listView.AddChidren(frameBack);

            // Open must be built before close: the close handler reads openSeekBar. The open
            // handler reads closeSeekBar only when it fires, after both exist.
            this.AddOpenLimitProgress(frameBack);
            this.AddCloseLimitProgress(frameBack);
            }

        private void AddOpenLimitProgress(FrameLayout frameBack)
            {
            NormalViewControl btnTip = new NormalViewControl(200, 50)
                {
                X = ControlCommonResourse.XXLeft,
                Y = Application.GetRealHeight(78),
                TextSize = 12,
                TextColor = UserCenterColor.Current.TextGrayColor1,
                TextID = R.MyInternationalizationString.uOpenLimit,
                };
            frameBack.AddChidren(btnTip);

            // Integer percent of the raw open value over the curtain length, truncated; for
            // example 1234 of 3000 gives 41.133, so 41.
            int percent = (int)(this.curtainData.OpenLimitValue / (this.curtainData.CurtainLength * 1.0) * 100);
            this.curtainData.OpenLimitPersent = percent;
            NormalViewControl btnProgress1 = new NormalViewControl(200, 50)
                {
                X = Application.GetRealWidth(200),
                Y = btnTip.Y,
                TextSize = 12,
                TextColor = UserCenterColor.Current.TextGrayColor1,
                Text = percent + "%"
                };
            frameBack.AddChidren(btnProgress1);


            this.openSeekBar = new SeekBarControl(965) { Y = btnTip.Bottom + Application.GetRealHeight(46) };
            this.openSeekBar.ProgressBarColor = 0xFF288BFD;
            this.openSeekBar.Progress = percent;
            frameBack.AddChidren(this.openSeekBar);



            NormalViewControl startEn = new NormalViewControl(200, 50)
                {
                X = ControlCommonResourse.XXLeft,
                Y = btnTip.Bottom + Application.GetRealHeight(115),
                TextSize = 12,
                TextColor = UserCenterColor.Current.TextGrayColor3,
                Text = "0%"
                };
            frameBack.AddChidren(startEn);

            NormalViewControl endEn = new NormalViewControl(200, 50)
                {
                X = frameBack.Width - Application.GetRealWidth(250),
                Y = startEn.Y,
                TextAlignment = TextAlignment.CenterRight,
                TextSize = 12,
                TextColor = UserCenterColor.Current.TextGrayColor3,
                Text = "100%"
                };
            frameBack.AddChidren(endEn);


            NormalViewControl btnLine = new NormalViewControl(frameBack.Width - ControlCommonResourse.XXLeft * 2,
                ControlCommonResourse.BottomLineHeight, false)
                {
                X = ControlCommonResourse.XXLeft,
                Y = endEn.Bottom + Application.GetRealHeight(156),
                BackgroundColor = UserCenterColor.Current.ButtomLine
                };
            frameBack.AddChidren(btnLine);

            // This button shows minus-sign images and lowers the open slider by 5 per tap.
            IconViewControl btnPlus = new IconViewControl(104)
                {
                UseClickStatu = true,
                X = Application.GetRealWidth(847),
                Y = Application.GetRealHeight(46),
                UnSelectedImagePath = "Item/MinusSign2.png",
                SelectedImagePath = "Item/MinusSign2Selected.png"
                };
            frameBack.AddChidren(btnPlus);
            btnPlus.ButtonClickEvent += (sender, e) =>
                {
                if (this.openSeekBar.Progress <= 0) return;
                this.openSeekBar.Progress -= 5;
                // The change event is raised by hand so a tap goes through the same limit check
                // and label update as a drag.
                this.openSeekBar.ProgressChangedEvent.Invoke(1, this.openSeekBar.Progress);
                };

            IconViewControl btnMinus = new IconViewControl(104)
                {
                UseClickStatu = true,
                X = btnPlus.Right,
                Y = btnPlus.Y,
                UnSelectedImagePath = "Item/PlusSign2.png",
                SelectedImagePath = "Item/PlusSign2Selected.png"
                };
            frameBack.AddChidren(btnMinus);
            // Raises the open slider by 5 per tap and stops at 100.
            btnMinus.ButtonClickEvent += (sender, e) =>
                {
                if (this.openSeekBar.Progress >= 100) return;
                this.openSeekBar.Progress += 5;
                this.openSeekBar.ProgressChangedEvent.Invoke(1, this.openSeekBar.Progress);
                };



            NormalViewControl btnSave = new NormalViewControl(150, 60)
                {
                X = Application.GetRealWidth(906),
                Y = startEn.Bottom + Application.GetRealHeight(68),
                TextAlignment = TextAlignment.Center,
                TextID = R.MyInternationalizationString.uSave,
                TextColor = UserCenterColor.Current.TextOrangeColor
                };
            frameBack.AddChidren(btnSave);
            btnSave.ButtonClickEvent += (sender, e) =>
                {
                // Save is allowed only after the device has reported a position following a move
                // from this slider, or in a virtual home where no device replies arrive.
                if(this.receiveOpenlimit||Config.Instance.Home.IsVirtually)
                    this.SaveOpenLimit();
                };

            // The last percentage sent to the device; the polling loop below compares against it
            // to decide whether a new move command is needed.
            int oldProValue = this.curtainData.OpenLimitPersent;
            this.openSeekBar.ProgressChangedEvent += (div, value) =>
                {
                    // Keeps open at or below close: a value past the close slider snaps back to it
                    // and returns, so the label and OpenLimitPersent keep their last accepted
                    // value.
                    if (value > this.closeSeekBar.Progress)
                        {
                        this.openSeekBar.Progress = this.closeSeekBar.Progress;
                        return;
                        }
                    btnProgress1.Text = value + "%";
                    this.curtainData.OpenLimitPersent = value;
                };

            if (Config.Instance.Home.IsShowTemplate)
                {
                this.openSeekBar.Enable = false;
                btnPlus.CanClick = false;
                btnMinus.CanClick = false;
                btnSave.CanClick = false;
                }

            // A virtual home has no device to move, so no polling loop is started.
            if (Config.Instance.Home.IsVirtually) return;

            // Polls every 500 ms instead of sending on every drag event, so fast dragging produces
            // one move command per change seen. The loop ends once the slider is detached from its
            // parent.
            RenvetoThreadLogic.Current.RunThread(async () =>
                {
                    while (this.openSeekBar.Parent != null)
                        {
                        int newProValue = this.curtainData.OpenLimitPersent;
                        if (oldProValue == newProValue)
                            {
                            await Task.Delay(500);
                            continue;
                            }
                        else
                            {
                            oldProValue = newProValue;
                            // Marks the open slider as the sender so the next position report from
                            // the device sets receiveOpenlimit.
                            this.sendDiv = 1;
                            // Moves the real curtain to the previewed percentage so the user can
                            // see the limit before saving.
                            this.curtainDevice.WcdGoToLiftPercentpage(newProValue);
                            }
                        }
                }, ShowErrorMode.YES);
            }

        // 保存当前全开位置 
        private void SaveOpenLimit()
            {
            var msg = Language.StringByID(R.MyInternationalizationString.uCommitCurtainOpenLimitMsg);
            this.ShowMassage(ShowMsgType.Confirm, msg, () =>
                {
                    // Turns both percentages back into millimetres of CurtainLength; for example
                    // 41% of 3000 gives 1230 and 90% gives 2700. Both limits are always sent
                    // together, so saving one side rewrites the other with its current slider
                    // value.
                    decimal upLimit = this.curtainData.OpenLimitPersent / 100.000000m * this.curtainData.CurtainLength;
                    decimal downLimit = this.curtainData.CloseLimitPersent / 100.00000m * this.curtainData.CurtainLength;

                    // A negative percentage falls back to the full range: 0 for the open side and
                    // the whole length for the close side.
                    if (upLimit < 0.00m) upLimit = 0;
                    if (downLimit < 0.00m) downLimit = this.curtainData.CurtainLength;

                    bool flag = RenvetoDeviceCurtainLogic.Current.SetAutoOpenCurtainLimitPoint(this.curtainDevice, (int)upLimit,
                                    (int)downLimit, this.curtainData.CurtainLength);
                    if (flag)
                        {
                        // After a successful save, another device position report is needed before
                        // this Save button works again.
                        this.receiveOpenlimit = false;
                        }
                });
            }



        // 生成第二行
        private void AddCloseLimitProgress(FrameLayout frameBack)
            {
            // Same layout as the open section, moved down to design Y 536 in frameBack, with its
            // own slider, step buttons, Save button and polling loop.
            NormalViewControl btnTip = new NormalViewControl(200, 50)
                {
                X = ControlCommonResourse.XXLeft,
                Y = Application.GetRealHeight(536),
                TextSize = 12,
                TextColor = UserCenterColor.Current.TextGrayColor1,
                TextID = R.MyInternationalizationString.uCloseLimit,
                };
            frameBack.AddChidren(btnTip);

            // Truncated percent of CurtainLength, as in the open section; for example 2700 of 3000
            // gives 90.
            int percent = (int)(this.curtainData.CloseLimitValue / (this.curtainData.CurtainLength * 1.0) * 100);
            this.curtainData.CloseLimitPersent = percent;
            NormalViewControl btnProgress1 = new NormalViewControl(200, 50)
                {
                X = Application.GetRealWidth(200),
                Y = btnTip.Y,
                TextSize = 12,
                TextColor = UserCenterColor.Current.TextGrayColor1,
                Text = percent + "%"
                };
            frameBack.AddChidren(btnProgress1);


            this.closeSeekBar = new SeekBarControl(965) { Y = btnTip.Bottom + Application.GetRealHeight(46) };
            this.closeSeekBar.ProgressBarColor = 0xFF288BFD;
            this.closeSeekBar.Progress = percent;
            frameBack.AddChidren(this.closeSeekBar);



            NormalViewControl startEn = new NormalViewControl(200, 50)
                {
                X = ControlCommonResourse.XXLeft,
                Y = btnTip.Bottom + Application.GetRealHeight(115),
                TextSize = 12,
                TextColor = UserCenterColor.Current.TextGrayColor3,
                Text = "0%"
                };
            frameBack.AddChidren(startEn);

            NormalViewControl endEn = new NormalViewControl(200, 50)
                {
                X = frameBack.Width - Application.GetRealWidth(250),
                Y = startEn.Y,
                TextAlignment = TextAlignment.CenterRight,
                TextSize = 12,
                TextColor = UserCenterColor.Current.TextGrayColor3,
                Text = "100%"
                };
            frameBack.AddChidren(endEn);


            NormalViewControl btnLine = new NormalViewControl(frameBack.Width - ControlCommonResourse.XXLeft * 2,
                ControlCommonResourse.BottomLineHeight, false)
                {
                X = ControlCommonResourse.XXLeft,
                Y = endEn.Bottom + Application.GetRealHeight(156),
                BackgroundColor = UserCenterColor.Current.ButtomLine
                };
            frameBack.AddChidren(btnLine);

            IconViewControl btnPlus = new IconViewControl(104)
                {
                UseClickStatu = true,
                X = Application.GetRealWidth(847),
                Y = Application.GetRealHeight(504),
                UnSelectedImagePath = "Item/MinusSign2.png",
                SelectedImagePath = "Item/MinusSign2Selected.png"
                };
            frameBack.AddChidren(btnPlus);
            btnPlus.ButtonClickEvent += (sender, e) =>
                {
                // Lowers the close slider by 5 per tap, stopping once it reaches 0.
                if (this.closeSeekBar.Progress <= 0) return;
                this.closeSeekBar.Progress -= 5;
                this.closeSeekBar.ProgressChangedEvent.Invoke(1, this.closeSeekBar.Progress);
                };

            IconViewControl btnMinus = new IconViewControl(104)
                {
                UseClickStatu = true,
                X = btnPlus.Right,
                Y = btnPlus.Y,
                UnSelectedImagePath = "Item/PlusSign2.png",
                SelectedImagePath = "Item/PlusSign2Selected.png"
                };
            frameBack.AddChidren(btnMinus);
            btnMinus.ButtonClickEvent += (sender, e) =>
                {
                if (this.closeSeekBar.Progress >= 100) return;
                this.closeSeekBar.Progress += 5;
                this.closeSeekBar.ProgressChangedEvent.Invoke(1, this.closeSeekBar.Progress);
                };

            NormalViewControl btnSave = new NormalViewControl(150, 60)
                {
                X = Application.GetRealWidth(906),
                Y = startEn.Bottom + Application.GetRealHeight(68),
                TextAlignment = TextAlignment.Center,
                TextID = R.MyInternationalizationString.uSave,
                TextColor = UserCenterColor.Current.TextOrangeColor
                };
            frameBack.AddChidren(btnSave);
            btnSave.ButtonClickEvent += (sender, e) =>
                {
                // Same rule as the open Save button, but gated on receiveCloseLimit.
                if (this.receiveCloseLimit || Config.Instance.Home.IsVirtually)
                    this.SaveCloseLimit();
                };

            int oldProValue = this.curtainData.CloseLimitPersent;
            this.closeSeekBar.ProgressChangedEvent += (div, value) =>
                {
                    // Keeps close at or above open: a value below the stored open percentage snaps
                    // the slider back to the open slider's position and is not recorded.
                    if (value < this.curtainData.OpenLimitPersent)
                        {
                        this.closeSeekBar.Progress = this.openSeekBar.Progress;
                        return;
                        }
                    btnProgress1.Text = value + "%";
                    this.curtainData.CloseLimitPersent = value;
                };

            if (Config.Instance.Home.IsShowTemplate)
                {
                this.closeSeekBar.Enable = false;
                btnPlus.CanClick = false;
                btnMinus.CanClick = false;
                btnSave.CanClick = false;
                }

            if (Config.Instance.Home.IsVirtually) return;

            RenvetoThreadLogic.Current.RunThread(async () =>
                {
                    while (this.closeSeekBar.Parent != null)
                        {
                        int newProValue = this.curtainData.CloseLimitPersent;
                        if (oldProValue == newProValue)
                            {
                            await Task.Delay(500);
                            continue;
                            }
                        else
                            {
                            oldProValue = newProValue;
                            // Marks the close slider as the sender so the next position report
                            // sets receiveCloseLimit.
                            this.sendDiv = 2;
                            this.curtainDevice.WcdGoToLiftPercentpage(newProValue);
                            }
                        }
                }, ShowErrorMode.YES);
            }

        // 保存当前全关位置 
        private void SaveCloseLimit()
            {
            var msg = Language.StringByID(R.MyInternationalizationString.uCommitCurtainCloseLimitMsg);
            this.ShowMassage(ShowMsgType.Confirm, msg, () =>
            {
                // Uses the same conversion and fallbacks as SaveOpenLimit; on success, only the
                // close-side receive flag is cleared.
                decimal upLimit = this.curtainData.OpenLimitPersent / 100.000000m * this.curtainData.CurtainLength;
                decimal downLimit = this.curtainData.CloseLimitPersent / 100.00000m * this.curtainData.CurtainLength;

                if (upLimit < 0.00m) upLimit = 0;
                if (downLimit < 0.00m) downLimit = this.curtainData.CurtainLength;

                bool flag = RenvetoDeviceCurtainLogic.Current.SetAutoOpenCurtainLimitPoint(this.curtainDevice, (int)upLimit,
                                (int)downLimit, this.curtainData.CurtainLength);
                if (flag)
                    {
                    this.receiveCloseLimit = false;
                    }
            });
            }
        #endregion

        #region 机芯校准
        /// <summary>
        /// Added in every successful build path, including both error fallbacks, because
        /// recalibration is the recovery action for bad curtain data.
        /// </summary>
        private void AddElectricalMachineryRow()
            {
            FrameRowControl btnFrame = new FrameRowControl(this.listView.rowSpace / 2);
            this.listView.AddChidren(btnFrame);

            btnFrame.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uResetElectricalMachinery), 600);
            btnFrame.AddBottomLine();
            btnFrame.ButtonClickEvent += (sender, e) =>
                {
                    // A virtual home has no motor to reset, so the tap does nothing.
                    if (Config.Instance.Home.IsVirtually) return;
                    var msg = Language.StringByID(R.MyInternationalizationString.uResetElectricalMachineryMsg);
                    // The placeholder in the localized message is replaced with a line break.
                    msg = msg.Replace("{0}", "\r\n");
                    this.ShowMassage(ShowMsgType.Confirm, msg, () =>
                    {
                        ProgressFormBar.Current.Start();
                        ProgressFormBar.Current.SetMsg(Language.StringByID(R.MyInternationalizationString.uElectricalMachineryResetting));
                        RenvetoThreadLogic.Current.RunThread(async () =>
                        {
                            // The progress bar only closes early if RestoreCurtain reports
                            // failure. Otherwise the wait below runs in full.
                            bool flag = await RenvetoDeviceCurtainLogic.Current.RestoreCurtain(this.curtainDevice);
                            if (flag == false)
                            {
                                ProgressFormBar.Current.Close();
                                return;
                            }
                            // Progress runs for a fixed time estimated from the length: one-second
                            // ticks, (length/10 + 1) * 3 of them, at least 12. For example, 3000
                            // mm gives 903 ticks. A length of 0 or -1 gives 3, which is raised to
                            // 12. The loop runs max + 1 times.
                            int maxProgressValue = (this.curtainData.CurtainLength / 10 + 1) * 3;
                            if (maxProgressValue < 12) maxProgressValue = 12;
                            for (int i = 0; i <= maxProgressValue; i++)
                            {
                                ProgressFormBar.Current.SetValue(i, maxProgressValue);
                                System.Threading.Thread.Sleep(1000);
                            }
                            ProgressFormBar.Current.Close();
                            this.backupCurtainData = true; //记录备份标志
                            // Reloads data from the device and rebuilds the screen, so the new
                            // length and limits are shown after recalibration.
                            this.InitMiddleFrame();
                        }, ShowErrorMode.YES);
                    });
                };
            }
        #endregion

        // 初始化窗帘配置
        private bool InitCurtainDefultData()
            {
            // Resets the snapshot and all flags on each load, so a reload after recalibration
            // starts with no pending save permission.
            this.curtainData = new CurtainData();
            this.receiveOpenlimit = false;
            this.receiveCloseLimit = false;
            this.sendDiv = 0;

            // A virtual home reads template values and skips the gateway round trip entirely.
            if (Config.Instance.Home.IsVirtually)
                {
                var result = Phone.TemplateData.TemplateDeviceDataLogic.Current.GetCurtainLimitPoint(this.curtainDevice);
                this.curtainData.Direction = result.Direction;
                this.curtainData.CurtainLength = result.curtainLength;
                this.curtainData.OpenLimitValue = result.upLimit;
                this.curtainData.CloseLimitValue = result.downLimit;
                return true;
                }

            this.ShowProgressBar("");
            int receiptDataCount = 0;

            string mainkeys = LocalDevice.Current.GetDeviceMainKeys(this.curtainDevice);

            // The handler is registered before the query is sent so no reply is missed. It accepts
            // only reports whose device keys match this curtain and whose cluster ID is 0x0102.
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("CurtainDeviceAttribute",
             ReceiveComandDiv.A设备属性上报, device =>
            {
                string newKeys = LocalDevice.Current.GetDeviceMainKeys(device);
                if (mainkeys != newKeys) return;
                if (device.DeviceStatusReport.CluterID != 0x0102) return;
                foreach (var attri in device.DeviceStatusReport.AttriBute)
                {
                    if (attri.AttributeId == 0x0017)
                    {
                        // Only bit 0 of this attribute is read to set Direction.
                        if ((attri.AttriButeData & 0x0001) > 0)
                            this.curtainData.Direction = true;
                        else
                            this.curtainData.Direction = false;
                        // Each matching attribute in a report adds 1 to the counter. The wait
                        // below ends when the counter equals exactly 4.
                        receiptDataCount++;
                    }
                    else if (attri.AttributeId == 0x0001)
                    {
                        this.curtainData.CurtainLength = attri.AttriButeData;
                        receiptDataCount++;
                    }
                    else if (attri.AttributeId == 0x0010)
                    {
                        this.curtainData.OpenLimitValue = attri.AttriButeData;
                        receiptDataCount++;
                    }
                    else if (attri.AttributeId == 0x0011)
                    {
                        this.curtainData.CloseLimitValue = attri.AttriButeData;
                        receiptDataCount++;
                    }
                }
            });
            RenvetoDeviceCurtainLogic.Current.SetGetCurtainLimitSettionComand(this.curtainDevice);
            // Despite the name, waitSec counts 100 ms ticks. The loop runs at most 31 times, about
            // 3.1 seconds, before giving up.
            int waitSec = 30;
            while (receiptDataCount != 4 && waitSec >= 0)
                {
                System.Threading.Thread.Sleep(100);
                waitSec--;
                }

            this.CloseProgressBar();
            // A counter that has run down to 0 or below is treated as a timeout. In that case the
            // attribute handler stays registered until CloseFormBefore removes it.
            if (waitSec <= 0)
                {
                var msg2 = Language.StringByID(R.MyInternationalizationString.uGetCurtainDirectionAndLimitSettionFail);
                msg2 = UserCenterLogic.CombineGatewayTimeOutMsg(msg2, null, "回复超时");
                this.ShowMassage(ShowMsgType.Tip, msg2);
                return false;
                }
            // On success, the one-shot handler is removed right away so later reports no longer
            // overwrite curtainData.
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("CurtainDeviceAttribute");
            return true;
            }

        private void ReceiveLimitData()
            {
            // In template display mode, nothing can be saved, so no position listener is needed.
            if (Config.Instance.Home.IsShowTemplate) return;
            // Any earlier registration is removed first, because this runs again each time the
            // screen is rebuilt.
            if (RenvetoGatewayReceiveLogic.Current.IsEsixt("ReceiveLimitData"))
                {
                RenvetoGatewayReceiveLogic.Current.RemoveEvent("ReceiveLimitData");
                }
            string mainkeys = LocalDevice.Current.GetDeviceMainKeys(this.curtainDevice);
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("ReceiveLimitData",
                ReceiveComandDiv.A设备属性上报, device =>
                {
                    string newKeys = LocalDevice.Current.GetDeviceMainKeys(device);
                    if (mainkeys != newKeys) return;
                    if (device.DeviceStatusReport.CluterID != 0x0102) return;
                    foreach (var attri in device.DeviceStatusReport.AttriBute)
                    {
                        // When this attribute arrives, sendDiv decides which slider's Save button
                        // is enabled. With sendDiv 0, before any slider move, the report is
                        // ignored.
                        if (attri.AttributeId == 0x0008)
                        {
                            if (this.sendDiv == 1)
                                this.receiveOpenlimit = true;
                            else if(this.sendDiv==2)
                                this.receiveCloseLimit = true;
                        }
                    }
                });
            }

        /// <summary>
        /// Removes both gateway handlers so they stop writing into this form after it closes; the
        /// polling loops end on their own once the sliders leave the view tree.
        /// </summary>
        public override void CloseFormBefore()
            {
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("CurtainDeviceAttribute");
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("ReceiveLimitData");
            base.CloseFormBefore();
            }
        }
    }
