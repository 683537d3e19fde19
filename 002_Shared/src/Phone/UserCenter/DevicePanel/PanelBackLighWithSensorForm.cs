/*
 * Builds a settings screen for a panel device's backlight. It loads four groups of settings
 * through RenvetoDevicePanelLogic, shows editable controls for them, and writes them all back when
 * Save is pressed. ShowForm starts InitMiddleFrame, which awaits GetDeviceDefultData and stops if
 * any group failed to load; otherwise it builds the list on the main thread. Every control handler
 * writes straight into the shared fields linghtLevelInfo, proximitySensorsInfo, energyModeInfo and
 * keyColorData, so those objects hold the form's state. SavePanelData sends them in a fixed order
 * and closes the form only when each write succeeds.
 */
namespace Shared.Phone.UserCenter.DevicePanel
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ZigBee.Device;

    public class PanelBackLighWithSensorForm : EditorCommonForm
    {
        /// <summary>
        /// Scrolling list that holds every section; it is created inside InitMiddleFrame, so the
        /// Add* builders and FinishInitControl must run after it exists.
        /// </summary>
        private VerticalScrolViewLayout listview;
        /// <summary>
        /// Device passed to ShowForm; every load and save call in this form targets it.
        /// </summary>
        private Panel panelDevice;
        /// <summary>
        /// Both slider levels: panelBacklightLevel is edited in the "before click" section and
        /// panelDirectionsLevel in the "after click" section. The object stays null until
        /// GetDeviceDefultData succeeds.
        /// </summary>
        private Panel.PanelSwitchLevelInfo linghtLevelInfo;
        /// <summary>
        /// Holds only the proximity sensor on/off flag edited by the nested switch row; it is saved
        /// through SetProximitySensorStatus.
        /// </summary>
        private Panel.PanelProximitySensorInfo proximitySensorsInfo;
        /// <summary>
        /// Energy conservation settings: enable drives the row's expansion and the list's
        /// scrolling, level is the brightness slider, and time is the sleep time in seconds (15, 60
        /// or 300).
        /// </summary>
        private Panel.PanelSaveEnergyModeInfo energyModeInfo;
        /// <summary>
        /// Key colours held as hex strings per channel: the Close* set belongs to the "before
        /// click" section and the Open* set to the "after click" section.
        /// </summary>
        private Panel.KeyColorData keyColorData;

        /// <summary>
        /// Callback run after a new sleep time is picked. It receives the list index, maps it to
        /// seconds, and rebuilds the sleep time row. AddSleepTimeRow resets it each time, so only
        /// the latest handler remains.
        /// </summary>
        public Action<int> timeAction;

        // 当前组件选项 
        private int nowSelectNo;

        // 设置睡眠时间
        public NormalViewControl btnSleepTime;

        /// <summary>
        /// Proxies btnSleepTime.Text, so btnSleepTime must already be created by AddSleepTimeRow
        /// before this is read or set, or a NullReferenceException follows.
        /// </summary>
        public string sleepTimeText
        {
            get
            {
                return this.btnSleepTime.Text;
            }

            set
            {
                this.btnSleepTime.Text = value;
            }
        }

        /// <summary>
        /// Entry point. The form's own scrolling is turned off because the inner list decides
        /// whether to scroll (see FinishInitControl). Loading and layout are handed to RunThread
        /// with ShowErrorMode.YES, so ShowForm returns before any data arrives.
        /// </summary>
        public void ShowForm(Panel i_panel)
        {
            this.ScrollEnabled = false;
            this.panelDevice = i_panel;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uBackLight));
            RenvetoThreadLogic.Current.RunThread(() => this.InitMiddleFrame(), ShowErrorMode.YES);
        }

        /// <summary>
        /// Loads the device data first and only then builds the UI. ClearBodyFrame runs before
        /// RunMain, and all control creation happens inside the RunMain callback. The order of the
        /// three Add* calls sets the order of the sections in the list.
        /// </summary>
        private async void InitMiddleFrame()
        {
            // On a failed load, GetDeviceDefultData has already closed the progress bar with the
            // reload option, so nothing is built here.
            if (await this.GetDeviceDefultData() == false)
            {
                return;
            }

            this.ClearBodyFrame();
            RenvetoThreadLogic.Current.RunMain(
                () =>
                {
                    // The list height is fixed at 1797 real-height units; whether it scrolls is
                    // switched later by FinishInitControl.
                    this.listview = new VerticalScrolViewLayout();
                    this.listview.Height = Application.GetRealHeight(1797);
                    this.bodyFrameLayout.AddChidren(this.listview);

                    // 添加节能模式行
                    this.AddEnergyConservationRow();

                    // 创建点击前进度条
                    this.AddBeforeClickProgress();

                    // 点击后前进度条
                    this.AddAfterClickProgress();

                    // 完成初始化
                    this.FinishInitControl(this.listview, this.energyModeInfo.enable);
                    // The Save button sits in bodyFrameLayout rather than inside the list, so it
                    // stays in place when the list scrolls.
                    BottomClickButton btnSelectAll = new BottomClickButton();
                    btnSelectAll.TextID = R.MyInternationalizationString.uSave;
                    this.bodyFrameLayout.AddChidren(btnSelectAll);
                    btnSelectAll.ButtonClickEvent += (sender, e) =>
                    {
                        this.SavePanelData();
                    };
                }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 添加节能模式行
        /// </summary>
        private void AddEnergyConservationRow()
        {
            FrameRowControl frameBack = new FrameRowControl();
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.UseClickStatu = false;
            frameBack.Height = Application.GetRealHeight(170);
            this.listview.AddChidren(frameBack);

            frameBack.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uEnergyConservationMode), 400, true);
            MostRightIconControl btnSwitch = frameBack.AddMostRightSwitchIcon();
            // Toggles the switch, stores the new state, then resizes the row so that the
            // brightness, proximity and sleep controls placed from Y 164 downward fall inside it
            // only while enabled. FinishInitControl is called again so the spacer and list
            // scrolling follow the same flag.
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                btnSwitch.IsSelected = !btnSwitch.IsSelected;
                this.energyModeInfo.enable = btnSwitch.IsSelected;

                int addHeight = Application.GetRealHeight(614);
                if (btnSwitch.IsSelected)
                {
                    frameBack.Height += addHeight;
                }
                else
                {
                    frameBack.Height -= addHeight;
                }

                this.FinishInitControl(this.listview, this.energyModeInfo.enable);
            };

            // The initial switch state comes from the loaded settings. No click event is raised
            // here, so the height change for the enabled case is applied separately further down.
            if (this.energyModeInfo.enable)
            {
                btnSwitch.IsSelected = true;
            }

            // 亮度
            NormalViewControl lblText = new NormalViewControl(200, 49);
            lblText.X = ControlCommonResourse.XXLeft;
            lblText.Y = Application.GetRealHeight(164);
            lblText.TextSize = 12;
            lblText.TextColor = UserCenterColor.Current.TextGrayColor1;
            lblText.TextID = R.MyInternationalizationString.uNowLuminance;
            frameBack.AddChidren(lblText);

            // 亮度值
            NormalViewControl btnProgress1 = new NormalViewControl(200, 49);
            btnProgress1.X = Application.GetRealWidth(222);
            btnProgress1.Y = Application.GetRealHeight(164);
            btnProgress1.TextSize = 12;
            btnProgress1.TextColor = UserCenterColor.Current.TextGrayColor1;
            // Shows the loaded energy mode level as a percentage, for example 40 becomes "40%".
            btnProgress1.Text = this.energyModeInfo.level.ToString() + "%";
            frameBack.AddChidren(btnProgress1);

            // 亮度进度条
            SeekBarControl seekBar1 = new SeekBarControl(962);
            seekBar1.Y = Application.GetRealHeight(253);
            seekBar1.ProgressBarColor = 0xFF3E99F4;
            frameBack.AddChidren(seekBar1);
            // Each slider move updates the label and writes the value into energyModeInfo.level,
            // which SavePanelData sends. The handler is attached before Progress is assigned, so
            // an event raised by that assignment would only write the loaded value back.
            seekBar1.ProgressChangedEvent += (div, value) =>
            {
                btnProgress1.Text = value.ToString() + "%";
                this.energyModeInfo.level = value;
            };
            seekBar1.Progress = this.energyModeInfo.level;

            // 亮度最小值
            NormalViewControl lblProgress1Min = new NormalViewControl(200, 49);
            lblProgress1Min.X = ControlCommonResourse.XXLeft;
            lblProgress1Min.Y = Application.GetRealHeight(325);
            lblProgress1Min.TextSize = 12;
            lblProgress1Min.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblProgress1Min.Text = "0%";
            frameBack.AddChidren(lblProgress1Min);

            // 亮度最大值
            NormalViewControl lblProgress1Max = new NormalViewControl(200, 49);
            // Placed relative to the list width so that, with right alignment, the "100%" label
            // lines up at the right end of the slider.
            lblProgress1Max.X = this.listview.Width - Application.GetRealWidth(249);
            lblProgress1Max.Y = Application.GetRealHeight(325);
            lblProgress1Max.TextAlignment = TextAlignment.CenterRight;
            lblProgress1Max.TextSize = 12;
            lblProgress1Max.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblProgress1Max.Text = "100%";
            frameBack.AddChidren(lblProgress1Max);

            // Expands the row for the initial enabled state, by the same 614 units used by the
            // switch handler, so later toggles shrink and grow it consistently.
            if (this.energyModeInfo.enable)
            {
                int addHeight = Application.GetRealHeight(614);
                frameBack.Height += addHeight;
            }

            // Added after the brightness controls, at Y 443 inside this frame.
            this.AddProximitySensorsRow(frameBack);

            // A 1-pixel divider at Y 611, just above the sleep time row at 614.
            NormalViewControl lblLine = new NormalViewControl(965, 5);
            lblLine.Height = 1;
            lblLine.X = Application.GetRealWidth(52);
            lblLine.Y = Application.GetRealHeight(611);
            lblLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            frameBack.AddChidren(lblLine);

            // 添加睡眠模式
            this.AddSleepTimeRow(frameBack);
        }

        /// <summary>
        /// 添加接近感应行
        /// </summary>
        private void AddProximitySensorsRow(FrameRowControl frameRowControl)
        {
            FrameRowControl frameBack = new FrameRowControl();
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.UseClickStatu = false;
            frameBack.Y = Application.GetRealHeight(443);
            frameBack.Height = Application.GetRealHeight(170);
            frameRowControl.AddChidren(frameBack);

            frameBack.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.ProximitySensors), 400, true);
            MostRightIconControl btnSwitch = frameBack.AddMostRightSwitchIcon();
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                btnSwitch.IsSelected = !btnSwitch.IsSelected;
                this.proximitySensorsInfo.enable = btnSwitch.IsSelected;
            };

            // Reflects the loaded state without raising the click handler.
            if (this.proximitySensorsInfo.enable)
            {
                btnSwitch.IsSelected = true;
            }
        }

        /// <summary>
        /// Builds the sleep time row at Y 614 inside the energy row and wires its tap to the
        /// picker. Each call adds a new row frame at the same position rather than replacing the
        /// old one, and timeAction calls this method again after every selection so the displayed
        /// text is rebuilt.
        /// </summary>
        private void AddSleepTimeRow(FrameRowControl frameRowControl)
        {
            FrameRowControl frameBack = new FrameRowControl();
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.UseClickStatu = false;
            frameBack.Y = Application.GetRealHeight(614);
            frameBack.Height = Application.GetRealHeight(170);
            frameRowControl.AddChidren(frameBack);

            frameBack.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.SleepTime), 400, true);
            frameBack.AddRightArrow(); // 添加右箭头

            // Maps the stored seconds to a label and to the picker index: 15 → "15s"/0, 60 →
            // "1min"/1, 300 → "5min"/2. Any other value leaves the text unset and nowSelectNo at
            // its previous value, which is 0 on first build.
            btnSleepTime = new NormalViewControl(700, true);
            switch (this.energyModeInfo.time)
            {
                case 15:
                    btnSleepTime.Text = "15s";
                    this.nowSelectNo = 0;
                    break;
                case 60:
                    btnSleepTime.Text = "1min";
                    this.nowSelectNo = 1;
                    break;
                case 300:
                    btnSleepTime.Text = "5min";
                    this.nowSelectNo = 2;
                    break;
                default:
                    break;
            }

            // The row receives the current text as a string value, so later changes to
            // btnSleepTime.Text do not change this label. This is why the row is rebuilt after a
            // selection; btnSleepTime itself is not added to any layout here.
            frameBack.AddMostRightView(this.sleepTimeText, 700, true);

            // Cleared before subscribing so repeated calls to this method do not stack handlers.
            this.timeAction = null;
            // The lambda parameter shadows the nowSelectNo field. The index maps back to seconds
            // in the same order as the picker list, so index 2 stores 300. An index of -1 matches
            // no case, which leaves time unchanged, but the row is still rebuilt.
            this.timeAction += (nowSelectNo) =>
            {
                switch (nowSelectNo)
                {
                    case 0:
                        this.energyModeInfo.time = 15;
                        break;
                    case 1:
                        this.energyModeInfo.time = 60;
                        break;
                    case 2:
                        this.energyModeInfo.time = 300;
                        break;
                }

                this.AddSleepTimeRow(frameRowControl);
            };

            frameBack.ButtonClickEvent += (sender, e) =>
            {
                this.ShowSelectDeviceSleepTimeListForm();
            };
        }

        /// <summary>
        /// Opens the bottom picker with the three fixed sleep options, preselecting nowSelectNo.
        /// The list order must match the index-to-seconds switch in timeAction and the
        /// seconds-to-index switch in AddSleepTimeRow.
        /// </summary>
        public void ShowSelectDeviceSleepTimeListForm()
        {
            List<string> listText = new List<string>
            {
                "15s",
                "1min",
                "5min",
            };

            string titleText = Language.StringByID(R.MyInternationalizationString.SleepTime);
            BottomItemSelectForm bottomSelectForm = new BottomItemSelectForm();
            bottomSelectForm.CancelCallEvent = false;
            bottomSelectForm.AddForm(titleText, listText, null, this.nowSelectNo);
            bottomSelectForm.FinishSelectEvent += (selectNo) =>
            {
                // Choosing the already selected item does nothing, so the row is not rebuilt.
                if (selectNo == this.nowSelectNo)
                {
                    return;
                }

                // -1 becomes empty text; any other index takes its label from the list. The field
                // is updated before timeAction runs, so the rebuilt row preselects the new index.
                this.sleepTimeText = selectNo == -1 ? string.Empty : listText[selectNo];
                this.nowSelectNo = selectNo;
                this.timeAction?.Invoke(this.nowSelectNo);
            };
        }

        /// <summary>
        /// Builds the "before click" section: a brightness slider bound to panelBacklightLevel and
        /// a colour picker bound to the Close* channels of keyColorData. The slider's bar is tinted
        /// with the chosen colour so the two stay visibly linked.
        /// </summary>
        private void AddBeforeClickProgress()
        {
            NormalViewControl lblText = new NormalViewControl(600, 107);
            lblText.X = ControlCommonResourse.XXLeft;
            lblText.TextSize = 12;
            lblText.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblText.TextID = R.MyInternationalizationString.uBeforeClick;
            this.listview.AddChidren(lblText);

            FrameLayout frameBack = new FrameLayout();
            frameBack.Y = Application.GetRealHeight(107);
            frameBack.Height = Application.GetRealHeight(395);
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            this.listview.AddChidren(frameBack);

            // 背光灯 亮度
            NormalViewControl lblProgressName1 = new NormalViewControl(200, 49);
            lblProgressName1.X = ControlCommonResourse.XXLeft;
            lblProgressName1.Y = Application.GetRealHeight(52);
            lblProgressName1.TextSize = 12;
            lblProgressName1.TextColor = UserCenterColor.Current.TextGrayColor1;
            lblProgressName1.TextID = R.MyInternationalizationString.uNowLuminance; // 亮度
            frameBack.AddChidren(lblProgressName1);

            // 背光灯 亮度值
            NormalViewControl btnProgress1 = new NormalViewControl(200, 49);
            btnProgress1.X = Application.GetRealWidth(222);
            btnProgress1.Y = Application.GetRealHeight(52);
            btnProgress1.TextSize = 12;
            btnProgress1.TextColor = UserCenterColor.Current.TextGrayColor1;
            // Shows the loaded backlight level as a percentage label next to the caption.
            btnProgress1.Text = this.linghtLevelInfo.panelBacklightLevel.ToString() + "%";
            frameBack.AddChidren(btnProgress1);

            // 背光灯 亮度 进度条
            SeekBarControl seekBar1 = new SeekBarControl(962);
            seekBar1.Y = Application.GetRealHeight(147);
            frameBack.AddChidren(seekBar1);
            // Writes slider moves into panelBacklightLevel, which SavePanelData passes as the
            // third argument of SetDeviceLightSettion.
            seekBar1.ProgressChangedEvent += (div, value) =>
            {
                btnProgress1.Text = value.ToString() + "%";
                this.linghtLevelInfo.panelBacklightLevel = value;
            };

            seekBar1.Progress = this.linghtLevelInfo.panelBacklightLevel;
            // 背光灯 亮度 最小值
            NormalViewControl lblProgress1Min = new NormalViewControl(200, 49);
            lblProgress1Min.X = ControlCommonResourse.XXLeft;
            lblProgress1Min.Y = Application.GetRealHeight(216);
            lblProgress1Min.TextSize = 12;
            lblProgress1Min.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblProgress1Min.Text = "0%";
            frameBack.AddChidren(lblProgress1Min);

            // 背光灯 亮度 最大值
            NormalViewControl lblProgress1Max = new NormalViewControl(200, 49);
            lblProgress1Max.X = this.listview.Width - Application.GetRealWidth(249);
            lblProgress1Max.Y = Application.GetRealHeight(216);
            lblProgress1Max.TextAlignment = TextAlignment.CenterRight;
            lblProgress1Max.TextSize = 12;
            lblProgress1Max.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblProgress1Max.Text = "100%";
            frameBack.AddChidren(lblProgress1Max);

            FrameLayoutStatuControl frameKeyColor = new FrameLayoutStatuControl();
            frameKeyColor.UseClickStatu = false;
            // The colour area is 262 units wide and pinned to the right edge of the section,
            // inside the left margin.
            frameKeyColor.Width = Application.GetRealHeight(262);
            frameKeyColor.Height = this.GetPictrueRealSize(79);
            frameKeyColor.Y = Application.GetRealHeight(26);
            frameKeyColor.X = this.listview.Width - ControlCommonResourse.XXLeft - Application.GetRealHeight(262);
            frameBack.AddChidren(frameKeyColor);

            NormalViewControl lblColorName = new NormalViewControl(Application.GetRealHeight(110), this.GetPictrueRealSize(49), false);
            lblColorName.Gravity = Gravity.CenterVertical;
            lblColorName.TextAlignment = TextAlignment.CenterRight;
            lblColorName.TextSize = 12;
            lblColorName.Y = Application.GetRealHeight(5);
            lblColorName.TextColor = UserCenterColor.Current.TextGrayColor1;
            lblColorName.TextID = R.MyInternationalizationString.uColor;
            frameKeyColor.AddChidren(lblColorName);

            // Channels are stored as base-16 strings: "ff" parses to 255 and "0" to 0. A string
            // that is not valid hex makes Convert.ToInt32 throw here, while the section is being
            // built.
            int R1 = Convert.ToInt32(this.keyColorData.CloseColorR, 16);
            int G1 = Convert.ToInt32(this.keyColorData.CloseColorG, 16);
            int B1 = Convert.ToInt32(this.keyColorData.CloseColorB, 16);
            // The (byte) casts keep only the low 8 bits of each channel before it is packed into
            // an opaque colour.
            uint mcloseRGB = this.GetColorByRGB((byte)R1, (byte)G1, (byte)B1);

            FrameLayoutStatuControl btnColorBack = new FrameLayoutStatuControl();
            btnColorBack.UseClickStatu = false;
            btnColorBack.Height = this.GetPictrueRealSize(79);
            btnColorBack.Width = this.GetPictrueRealSize(79);
            // A round swatch with a thin border, 79 units across, placed 18 units to the right of
            // the "colour" label.
            btnColorBack.X = lblColorName.Right + Application.GetRealHeight(18);
            btnColorBack.Radius = (uint)this.GetPictrueRealSize(79) / 2;
            btnColorBack.BorderWidth = 1;
            btnColorBack.BorderColor = 0xFFCCCCCC;
            frameKeyColor.AddChidren(btnColorBack, ChidrenBindMode.NotBind);

            // The inner disc is inset by 7 on each side. For example, a back of 79 gives 79 − 7 −
            // 7 = 65, and a radius of half that size makes it a circle.
            int colorSize = btnColorBack.Height - this.GetPictrueRealSize(7) - this.GetPictrueRealSize(7);
            NormalViewControl btnColor = new NormalViewControl(colorSize, colorSize, false);
            btnColor.Gravity = Gravity.Center;
            btnColor.Radius = (uint)colorSize / 2;
            btnColor.BackgroundColor = mcloseRGB;
            btnColorBack.AddChidren(btnColor, ChidrenBindMode.NotBind);

            frameKeyColor.ChangedChidrenBindMode(btnColorBack, ChidrenBindMode.BindEvent);

            // The slider bar starts in the stored key colour.
            seekBar1.ProgressBarColor = mcloseRGB;
            NormalViewControl btnColorRightNext = new NormalViewControl(this.GetPictrueRealSize(58), this.GetPictrueRealSize(58), false);
            btnColorRightNext.UnSelectedImagePath = "Item/RightNext.png";
            btnColorRightNext.Y = Application.GetRealHeight(5);
            btnColorRightNext.X = frameKeyColor.Width - this.GetPictrueRealSize(58);
            frameKeyColor.AddChidren(btnColorRightNext);

            // Nudges the arrow 8 units further down so that it sits below its initial Y of 5.
            btnColorRightNext.Y = btnColorRightNext.Y + this.GetPictrueRealSize(8);
            // Tapping the colour area opens the picker at the current values. R1, G1 and B1 are
            // captured locals updated on each selection, so reopening the picker starts from the
            // last choice rather than the loaded one.
            frameKeyColor.ButtonClickEvent += (sender, e) =>
            {
                PanelColorSelectForm colorSelectForm = new PanelColorSelectForm();
                colorSelectForm.AddForm(R1, G1, B1);
                colorSelectForm.FinishSelectColorEvent += (Rcolor, Gcolor, Bcolor) =>
                {
                    R1 = Rcolor;
                    G1 = Gcolor;
                    B1 = Bcolor;

                    // Writes each channel back as lowercase hex without padding, for example 255 →
                    // "ff" and 5 → "5"; this is the form that SetPanelEpointColorInfo receives on
                    // save.
                    this.keyColorData.CloseColorR = Convert.ToString(Rcolor, 16);
                    this.keyColorData.CloseColorG = Convert.ToString(Gcolor, 16);
                    this.keyColorData.CloseColorB = Convert.ToString(Bcolor, 16);

                    // Refreshes the swatch and the slider bar to the new colour together.
                    btnColor.BackgroundColor = this.GetColorByRGB((byte)Rcolor, (byte)Gcolor, (byte)Bcolor);
                    seekBar1.ProgressBarColor = btnColor.BackgroundColor;
                };
            };
        }

        /// <summary>
        /// Builds the "after click" section with the same layout as AddBeforeClickProgress, but
        /// bound to panelDirectionsLevel and the Open* colour channels.
        /// </summary>
        private void AddAfterClickProgress()
        {
            NormalViewControl lblText = new NormalViewControl(600, 107);
            lblText.X = ControlCommonResourse.XXLeft;
            lblText.TextSize = 12;
            lblText.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblText.TextID = R.MyInternationalizationString.uAfterClick;
            this.listview.AddChidren(lblText);

            FrameLayout frameBack = new FrameLayout();
            frameBack.Y = Application.GetRealHeight(608);
            frameBack.Height = Application.GetRealHeight(395);
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            this.listview.AddChidren(frameBack);

            // 背光灯 亮度
            NormalViewControl lblProgressName1 = new NormalViewControl(200, 49);
            lblProgressName1.X = ControlCommonResourse.XXLeft;
            lblProgressName1.Y = Application.GetRealHeight(52);
            lblProgressName1.TextSize = 12;
            lblProgressName1.TextColor = UserCenterColor.Current.TextGrayColor1;
            lblProgressName1.TextID = R.MyInternationalizationString.uNowLuminance; // 亮度
            frameBack.AddChidren(lblProgressName1);

            // 背光灯 亮度值
            NormalViewControl btnProgress1 = new NormalViewControl(200, 49);
            btnProgress1.X = Application.GetRealWidth(222);
            btnProgress1.Y = Application.GetRealHeight(52);
            btnProgress1.TextSize = 12;
            btnProgress1.TextColor = UserCenterColor.Current.TextGrayColor1;
            // Shows the loaded panelDirectionsLevel as a percentage label.
            btnProgress1.Text = this.linghtLevelInfo.panelDirectionsLevel.ToString() + "%";
            frameBack.AddChidren(btnProgress1);

            // 背光灯 亮度 进度条
            SeekBarControl seekBar1 = new SeekBarControl(962);
            seekBar1.Y = Application.GetRealHeight(147);
            frameBack.AddChidren(seekBar1);
            // Writes slider moves into panelDirectionsLevel, which SavePanelData passes as the
            // second argument of SetDeviceLightSettion.
            seekBar1.ProgressChangedEvent += (div, value) =>
            {
                btnProgress1.Text = value.ToString() + "%";
                this.linghtLevelInfo.panelDirectionsLevel = value;
            };

            seekBar1.Progress = this.linghtLevelInfo.panelDirectionsLevel;
            // 背光灯 亮度 最小值
            NormalViewControl lblProgress1Min = new NormalViewControl(200, 49);
            lblProgress1Min.X = ControlCommonResourse.XXLeft;
            lblProgress1Min.Y = Application.GetRealHeight(216);
            lblProgress1Min.TextSize = 12;
            lblProgress1Min.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblProgress1Min.Text = "0%";
            frameBack.AddChidren(lblProgress1Min);

            // 背光灯 亮度 最大值
            NormalViewControl lblProgress1Max = new NormalViewControl(200, 49);
            lblProgress1Max.X = this.listview.Width - Application.GetRealWidth(249);
            lblProgress1Max.Y = Application.GetRealHeight(216);
            lblProgress1Max.TextAlignment = TextAlignment.CenterRight;
            lblProgress1Max.TextSize = 12;
            lblProgress1Max.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblProgress1Max.Text = "100%";
            frameBack.AddChidren(lblProgress1Max);

            FrameLayoutStatuControl frameKeyColor = new FrameLayoutStatuControl();
            frameKeyColor.UseClickStatu = false;
            frameKeyColor.Width = Application.GetRealHeight(262);
            frameKeyColor.Height = this.GetPictrueRealSize(79);
            frameKeyColor.Y = Application.GetRealHeight(26);
            frameKeyColor.X = this.listview.Width - ControlCommonResourse.XXLeft - Application.GetRealHeight(262);
            frameBack.AddChidren(frameKeyColor);

            NormalViewControl lblColorName = new NormalViewControl(Application.GetRealHeight(110), this.GetPictrueRealSize(49), false);
            lblColorName.Gravity = Gravity.CenterVertical;
            lblColorName.TextAlignment = TextAlignment.CenterRight;
            lblColorName.TextSize = 12;
            lblColorName.Y = Application.GetRealHeight(5);
            lblColorName.TextColor = UserCenterColor.Current.TextGrayColor1;
            lblColorName.TextID = R.MyInternationalizationString.uColor;
            frameKeyColor.AddChidren(lblColorName);

            // Reads the Open* channels from hex strings. The local keeps the name mcloseRGB even
            // though it holds the open colour.
            int R1 = Convert.ToInt32(this.keyColorData.OpenColorR, 16);
            int G1 = Convert.ToInt32(this.keyColorData.OpenColorG, 16);
            int B1 = Convert.ToInt32(this.keyColorData.OpenColorB, 16);
            uint mcloseRGB = this.GetColorByRGB((byte)R1, (byte)G1, (byte)B1);

            FrameLayoutStatuControl btnColorBack = new FrameLayoutStatuControl();
            btnColorBack.UseClickStatu = false;
            btnColorBack.Height = this.GetPictrueRealSize(79);
            btnColorBack.Width = this.GetPictrueRealSize(79);
            btnColorBack.X = lblColorName.Right + Application.GetRealHeight(18);
            btnColorBack.Radius = (uint) this.GetPictrueRealSize(79) / 2;
            btnColorBack.BorderWidth = 1;
            btnColorBack.BorderColor = 0xFFCCCCCC;
            frameKeyColor.AddChidren(btnColorBack, ChidrenBindMode.NotBind);

            int colorSize = btnColorBack.Height - this.GetPictrueRealSize(7) - this.GetPictrueRealSize(7);
            NormalViewControl btnColor = new NormalViewControl(colorSize, colorSize, false);
            btnColor.Gravity = Gravity.Center;
            btnColor.Radius = (uint)colorSize / 2;
            btnColor.BackgroundColor = mcloseRGB;
            btnColorBack.AddChidren(btnColor, ChidrenBindMode.NotBind);

            frameKeyColor.ChangedChidrenBindMode(btnColorBack, ChidrenBindMode.BindEvent);

            seekBar1.ProgressBarColor = mcloseRGB;
            NormalViewControl btnColorRightNext = new NormalViewControl(this.GetPictrueRealSize(58), this.GetPictrueRealSize(58), false);
            btnColorRightNext.UnSelectedImagePath = "Item/RightNext.png";
            btnColorRightNext.Y = Application.GetRealHeight(5);
            btnColorRightNext.X = frameKeyColor.Width - this.GetPictrueRealSize(58);
            frameKeyColor.AddChidren(btnColorRightNext);

            btnColorRightNext.Y = btnColorRightNext.Y + this.GetPictrueRealSize(8);
            frameKeyColor.ButtonClickEvent += (sender, e) =>
            {
                PanelColorSelectForm colorSelectForm = new PanelColorSelectForm();
                colorSelectForm.AddForm(R1, G1, B1);
                // Updates the captured channels and the Open* strings, then recolours the swatch
                // and the slider bar, mirroring the before-click handler.
                colorSelectForm.FinishSelectColorEvent += (Rcolor, Gcolor, Bcolor) =>
                {
                    R1 = Rcolor;
                    G1 = Gcolor;
                    B1 = Bcolor;

                    this.keyColorData.OpenColorR = Convert.ToString(Rcolor, 16);
                    this.keyColorData.OpenColorG = Convert.ToString(Gcolor, 16);
                    this.keyColorData.OpenColorB = Convert.ToString(Bcolor, 16);

                    btnColor.BackgroundColor = this.GetColorByRGB((byte)Rcolor, (byte)Gcolor, (byte)Bcolor);
                    seekBar1.ProgressBarColor = btnColor.BackgroundColor;
                };
            };
        }

        /// <summary>
        /// Loads the four setting groups in sequence behind a progress bar: light levels, proximity
        /// sensor, energy mode and key colours. Only the proximity sensor request is awaited. The
        /// first null result closes the progress bar with the reload option and returns false, so
        /// later groups are not requested and no UI is built.
        /// </summary>
        private async Task<bool> GetDeviceDefultData()
        {
            this.ShowProgressBar(string.Empty);
            this.linghtLevelInfo =
                RenvetoDevicePanelLogic.Current.GetDeviceLightSettion(this.panelDevice);
            if (this.linghtLevelInfo == null)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            this.proximitySensorsInfo = await RenvetoDevicePanelLogic.Current.GetDeviceProximitySensorsSettion(this.panelDevice);
            if (this.proximitySensorsInfo == null)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            this.energyModeInfo =
                RenvetoDevicePanelLogic.Current.GetDeviceEnergyConservationMode(this.panelDevice);
            if (this.energyModeInfo == null)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            this.keyColorData =
                RenvetoDevicePanelLogic.Current.GetPanelEpointColorInfo(this.panelDevice);
            if (this.keyColorData == null)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            // All four groups are present, so later code can dereference these fields without null
            // checks.
            this.CloseProgressBar(ShowReLoadMode.NO);
            return true;
        }

        /// <summary>
        /// Sends the edited settings in a fixed order: light levels, energy mode, proximity sensor,
        /// then key colours. The first failure stops the sequence with the progress bar closed and
        /// no reload offer, and the form stays open. Earlier writes that already succeeded are not
        /// undone, and the form closes only when all four succeed.
        /// </summary>
        private async void SavePanelData()
        {
            this.ShowProgressBar(string.Empty);
            // Arguments are passed as directions level first and backlight level second, the
            // reverse of the order the sections appear on screen.
            bool success = RenvetoDevicePanelLogic.Current.SetDeviceLightSettion(this.panelDevice, this.linghtLevelInfo.panelDirectionsLevel, this.linghtLevelInfo.panelBacklightLevel);
            if (success == false)
            {
                this.CloseProgressBar(ShowReLoadMode.NO);
                return;
            }

            // Sends the enable flag, the sleep time in seconds and the brightness level exactly as
            // edited in the energy row.
            success = RenvetoDevicePanelLogic.Current.SetDeviceEnergyConservationMode(this.panelDevice, this.energyModeInfo.enable, this.energyModeInfo.time, this.energyModeInfo.level);
           
            if (success == false)
            {
                this.CloseProgressBar(ShowReLoadMode.NO);
                return;
            }

            success = await RenvetoDevicePanelLogic.Current.SetProximitySensorStatus(this.panelDevice, this.proximitySensorsInfo.enable);

            if (success == false)
            {
                this.CloseProgressBar(ShowReLoadMode.NO);
                return;
            }

            // The progress bar is closed before the result check because this is the last write;
            // the form closes only on success.
            success = RenvetoDevicePanelLogic.Current.SetPanelEpointColorInfo(this.panelDevice, this.keyColorData);
            this.CloseProgressBar(ShowReLoadMode.NO);
            if (success == false)
            {
                return;
            }

            this.CloseForm();
        }

        /// <summary>
        /// 完成初始化
        /// </summary>
        public void FinishInitControl(VerticalScrolViewLayout listview, bool enable = false)
        {
            // 添加底层容器
            FrameLayout frameBack = new FrameLayout();
            listview.AddChidren(frameBack);
            // The same tag string is used for removal below, so the two must stay identical.
            frameBack.Tag = "移除容器";
            if (enable)
            {
                listview.ScrollEnabled = true;
                frameBack.Height = Application.GetRealHeight(464);
            }
            else
            {
                listview.RemoveViewByTag("移除容器");
                listview.ScrollEnabled = false;
            }
        }

        /// <summary>
        /// Packs the channels into an opaque ARGB value by adding each shifted channel to an alpha
        /// of 0xFF. For example, R=0x12, G=0x34, B=0x56 gives 0xFF000000 + 0x120000 + 0x3400 + 0x56
        /// = 0xFF123456.
        /// </summary>
        private uint GetColorByRGB(byte R, byte G, byte B)
        {
            return (uint)(0xff000000 + R * 256 * 256 + G * 256 + B);
        }
    }
}
