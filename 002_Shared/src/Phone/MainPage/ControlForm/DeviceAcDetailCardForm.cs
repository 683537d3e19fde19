/*
 * Builds the detail card for an air-conditioner device. It has a 16–32 temperature dial with minus
 * and plus buttons, a mode label, a hidden filter-cleaning notice, and a row of swing, mode, power
 * and fan-speed buttons that open popup menus. Each choice is sent as a command on the AC object.
 * In a virtual home it is instead written into the AC fields and replayed as a fake attribute
 * report through CheckResponeResultStatu, which turns reports into UI updates on the main thread.
 * Temperature clicks only set nowProgressValue; a background loop from InitAcControlEvent sends it
 * and waits for the setpoint report. listControl keeps the bottom buttons in a fixed order that
 * popups and report handlers index by position.
 */
namespace Shared.Phone.MainPage.ControlForm
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using Shared.Common;
    using Shared.Phone.UserCenter;

    using ZigBee.Device;

    /// <summary>
    /// 空调详情控制界面
    /// </summary>
    public class DeviceAcDetailCardForm : DeviceDetailCardCommonForm
    {
        /// <summary>
        /// 温度控制圆形进度条控件
        /// </summary>
        private ArcScaleSeekBar arcScaleSeekBar;

        /// <summary>
        /// 当前模式名称
        /// </summary>
        private NormalViewControl btnNowModeView;

        /// <summary>
        /// 左边的按钮
        /// </summary>
        private IconViewControl btnReduce;

        /// <summary>
        /// 右边的按钮
        /// </summary>
        private IconViewControl btnAdd;

        /// <summary>
        /// 是否设置了预设的温度，如果已经设置了预设的温度，设备不会在主动汇报预设温度
        /// 所以要根据这个判断是否要在发送预设温度命令，如果没设置，就不用管，因为等于前面预设的温度
        /// 如果设置了，要根据检查命令结果来判断是否要发送这个预设温度
        /// </summary>
        private bool notSetProgress = false;

        /// <summary>
        /// 空调清洁太
        /// </summary>
        private FrameLayout frameClrean;

        /// <summary>
        /// 空调控制模块
        /// </summary>
        private AC deviceAc;

        /// <summary>
        /// 根据当前设备，配置当前界面，如果内容超出应用框架需要自己实现滚动
        /// frameWhiteBack.AddChidren（相对于当前页面坐标）;
        /// 这样添加后，处理手势等功能不用管，框架已经做好
        /// </summary>
        public override void InitMiddleFrameAfter(FrameLayout frameWhiteBack)
        {
            ScrollEnabled = false;
            // The base-class device is cast once here and every handler below reads and writes
            // state through deviceAc, so this must run before InitAcControl builds the controls.
            deviceAc = (AC)device;
            listControl = new List<ButtonBase>();
            // The room temperature is shown only when the device status has been read and the unit
            // is on; an unread device shows the Close string even if it is actually running.
            if (device.HadReadDeviceStatu && DeviceAcDetailCardMethord.IsOpen(deviceAc))
            {
                SetStatuText(deviceAc.currentLocalTemperature + "℃");
            }
            else
            {
                SetStatuText(Language.StringByID(R.MyInternationalizationString.Close));
            }
            // The filter-cleaning notice is created hidden; only a 0x1001 attribute in a 0x201
            // report makes it visible, following deviceAc.CleanStatu.
            frameClrean = new FrameLayout();
            frameClrean.Width = Application.GetRealWidth(600);
            frameClrean.Height = GetPictrueRealSize(69);
            frameClrean.X = ControlCommonResourse.XXLeft;
            frameClrean.Y = Application.GetRealHeight(35);
            frameWhiteBack.AddChidren(frameClrean);
            frameClrean.Visible = false;
            IconViewControl iconClrean = new IconViewControl(69, true);
            iconClrean.UnSelectedImagePath = "AC/AC_TIP.png";
            frameClrean.AddChidren(iconClrean);
            NormalViewControl txtPrompt = new NormalViewControl(Application.GetRealWidth(400), frameClrean.Height, false);
            txtPrompt.TextID = R.MyInternationalizationString.uPleaseClreanACfilter;
            txtPrompt.X = frameClrean.Right + Application.GetRealWidth(12);
            frameClrean.AddChidren(txtPrompt);

            // Moves the inherited device name and status labels to fixed heights so they sit above
            // the dial built next.
            ResetDeviceNameAndStatuPoint(Application.GetRealHeight(184), Application.GetRealHeight(256));
            InitAcControl(frameWhiteBack);
        }

        /// <summary>
        /// Bottom buttons in a fixed order: index 0 swing, 1 mode, 2 power, 3 fan speed. Popups are
        /// positioned from these entries and report handlers select or reskin them by index, so the
        /// order of the Add calls in InitAcControl must stay as it is. InitMiddleFrameAfter
        /// replaces this list with a new empty one before the buttons are built.
        /// </summary>
        private List<ButtonBase> listControl = new List<ButtonBase>();

        /// <summary>
        /// 创建底部控件
        /// </summary>
        private void InitAcControl(FrameLayout frameWhiteBack)
        {
            // isOpen is read once here and only sets the initial clickable, selected and colour
            // states; the swing, mode and fan-speed click handlers check IsOpen again on deviceAc
            // at click time.
            bool isOpen = DeviceAcDetailCardMethord.IsOpen(deviceAc);

            // 添加懒得算相对坐标，又要计算按钮坐标，嵌套一层
            FrameLayout frameBottom = new FrameLayout();
            frameBottom.Y = Application.GetRealHeight(412);
            frameBottom.Width = GetPictrueRealSize(671);
            frameBottom.Height = GetPictrueRealSize(671);
            frameBottom.Gravity = Gravity.CenterHorizontal;
            frameWhiteBack.AddChidren(frameBottom);

            // The current mode's set temperature is clamped to the dial's range, so a stored 35
            // shows as 32 and a stored 10 as 16. The dial's value then becomes the starting point
            // of the send loop in InitAcControlEvent.
            this.nowProgressValue = DeviceAcDetailCardMethord.GetCurrentModeTemperature(deviceAc);
            if (nowProgressValue < 16)
            {
                nowProgressValue = 16;
            }

            if (nowProgressValue > 32)
            {
                nowProgressValue = 32;
            }

            this.arcScaleSeekBar = new ArcScaleSeekBar();
            this.arcScaleSeekBar.Width = frameBottom.Width;
            this.arcScaleSeekBar.Height = frameBottom.Height;
            this.arcScaleSeekBar.MinValue = 16;
            this.arcScaleSeekBar.MaxValue = 32;
            this.arcScaleSeekBar.Progress = nowProgressValue;
            // When the unit is off the dial cannot be dragged and is painted in the unselected
            // grey instead of the start/end gradient.
            this.arcScaleSeekBar.IsClickable = isOpen;
            this.arcScaleSeekBar.ProgressBarUnitSring = string.Empty;
            frameBottom.AddChidren(arcScaleSeekBar);

            // 控制同步关闭和打开状态
            if (isOpen)
            {
                this.arcScaleSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCArcScaleSeekBarStartColor, ZigbeeColor.Current.GXCArcScaleSeekBarEndColor);
            }
            else
            {
                this.arcScaleSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor, ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor);
            }

            // 当前模式
            btnNowModeView = new NormalViewControl(200, 55, true);
            btnNowModeView.Y = GetPictrueRealSize(184);
            btnNowModeView.Gravity = Gravity.CenterHorizontal;
            // The label reflects the mode at build time; later changes come from attribute 28
            // reports in CheckResponeResultStatu.
            btnNowModeView.Text = DeviceAcDetailCardMethord.GetModeNameByModeId(deviceAc.currentSystemMode);
            btnNowModeView.TextSize = 12;
            btnNowModeView.TextAlignment = TextAlignment.Center;
            frameBottom.AddChidren(btnNowModeView);

            // 左边的加减按钮
            btnReduce = new IconViewControl(81, true);
            btnReduce.CanClick = isOpen;
            btnReduce.UnSelectedImagePath = "AC/Reduce.png";
            btnReduce.X = GetPictrueRealSize(132);
            btnReduce.Y = GetPictrueRealSize(268);
            frameBottom.AddChidren(btnReduce);

            // The minus button only lowers the dial by one and records the value in
            // nowProgressValue; nothing is sent here. At 16 a click does nothing. The loop in
            // InitAcControlEvent notices the new value and sends it.
            btnReduce.ButtonClickEvent += (sender, e) =>
            {
                if (this.arcScaleSeekBar.Progress > 16)
                {
                    this.nowProgressValue = this.arcScaleSeekBar.Progress - 1;
                    this.arcScaleSeekBar.Progress = this.nowProgressValue;
                }
            };

            btnAdd = new IconViewControl(81, true);
            btnAdd.CanClick = isOpen;
            btnAdd.UnSelectedImagePath = "AC/Add.png";
            btnAdd.X = frameBottom.Width - GetPictrueRealSize(213);
            btnAdd.Y = btnReduce.Y;
            frameBottom.AddChidren(btnAdd);

            // Mirror of the minus button with an upper bound: from 31 a click gives 32, and at 32
            // it does nothing.
            btnAdd.ButtonClickEvent += (sender, e) =>
            {
                if (this.arcScaleSeekBar.Progress < 32)
                {
                    this.nowProgressValue = this.arcScaleSeekBar.Progress + 1;
                    this.arcScaleSeekBar.Progress = this.nowProgressValue;
                }
            };

            NormalViewControl lblCc = new NormalViewControl(100, 66, true);
            lblCc.Y = GetPictrueRealSize(366);
            lblCc.Gravity = Gravity.CenterHorizontal;
            lblCc.TextAlignment = TextAlignment.Center;
            lblCc.Text = "℃";
            lblCc.TextSize = 18;
            frameBottom.AddChidren(lblCc);
            // Mode 7 greys the dial and disables dragging and both plus and minus regardless of
            // isOpen, overriding what was set above.
            if (deviceAc.currentSystemMode == 7)
            {
                // 清洁模式的话变灰，同时+-也变灰
                this.arcScaleSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor, ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor);
                this.arcScaleSeekBar.IsClickable = false;
                btnReduce.CanClick = false;
                btnAdd.CanClick = false;
            }

            // 底部按钮
            int buttonMidX = Application.GetRealWidth(156);
            int frameHeight = frameBottom.Bottom + Application.GetRealHeight(69);
            int leftButtonX = Application.GetRealWidth(207);
            // The swing button is always created and always put into listControl at index 0. This
            // holds even when the device has no swing function and the button never reaches the
            // screen, so indexes 1 to 3 are the same in both layouts.
            IconViewControl btnSwing = new IconViewControl(81, true);
            if (deviceAc.UseSwingFunction == true)
            {
                // 左边的滑动按钮
                buttonMidX = Application.GetRealWidth(109);
                leftButtonX = Application.GetRealWidth(156);
                btnSwing.X = leftButtonX;
                btnSwing.Y = frameHeight;
                btnSwing.UnSelectedImagePath = DeviceAcDetailCardMethord.GetFanSwingModeUnSelectedImagePathByFanSwingModeId(deviceAc.currentFanSwingMode);
                btnSwing.SelectedImagePath = DeviceAcDetailCardMethord.GetFanSwingModeSelectedImagePathByFanSwingModeId(deviceAc.currentFanSwingMode);
                btnSwing.IsSelected = isOpen;
                frameWhiteBack.AddChidren(btnSwing);
                // A click opens the swing menu only if the unit is on at that moment; when it is
                // off nothing happens.
                btnSwing.ButtonClickEvent += (sender, e) =>
                {
                    if (DeviceAcDetailCardMethord.IsOpen(deviceAc))
                    {
                        this.SelectFanSwing(frameWhiteBack);
                    }
                };

                // 左边第二个按钮 + 左边第一个按钮的宽度，中间相隔
                leftButtonX = btnSwing.Right + buttonMidX;
            }

            listControl.Add(btnSwing);

            // 模式选择
            IconViewControl btnModel = new IconViewControl(81, true);
            btnModel.X = leftButtonX;
            btnModel.Y = frameHeight;
            btnModel.UnSelectedImagePath = DeviceAcDetailCardMethord.GetModeUnSelectedImagePathByModeId(deviceAc.currentSystemMode);
            btnModel.SelectedImagePath = DeviceAcDetailCardMethord.GetModeSelectedImagePathByModeId(deviceAc.currentSystemMode);
            btnModel.IsSelected = isOpen;
            frameWhiteBack.AddChidren(btnModel);

            // 中间到右边的宽+两个按钮的间距
            leftButtonX = btnModel.Right + buttonMidX;
            listControl.Add(btnModel);
            // Same on-only guard as the swing button; the mode popup is rebuilt from the
            // supported-mode flags on every click.
            btnModel.ButtonClickEvent += (sender, e) =>
            {
                if (DeviceAcDetailCardMethord.IsOpen(deviceAc))
                {
                    this.SelectAcModel(frameWhiteBack);
                }
            };

            // 开关按钮
            IconViewControl btnSwitch = new IconViewControl(81, true);
            btnSwitch.X = leftButtonX;
            btnSwitch.Y = frameHeight;
            btnSwitch.UnSelectedImagePath = "AC/OpenOrClose.png";
            btnSwitch.SelectedImagePath = "AC/OpenOrCloseSelected.png";
            btnSwitch.IsSelected = isOpen;
            frameWhiteBack.AddChidren(btnSwitch);

            // 中间到右边的宽+两个按钮的间距
            leftButtonX = btnSwitch.Right + buttonMidX;
            listControl.Add(btnSwitch);

            // The power button asks for the opposite of its own selected state. The selected state
            // itself changes only after the device confirms, in SetSwitchComand's callback or
            // through a mode report.
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                SetSwitchComand(!btnSwitch.IsSelected);
            };

            // 风速控制
            IconViewControl btnWindSpeed = new IconViewControl(81, true);
            btnWindSpeed.X = leftButtonX;
            btnWindSpeed.Y = frameHeight;
            btnWindSpeed.UnSelectedImagePath = DeviceAcDetailCardMethord.GetFanModeUnSelectedImagePathByFanModeId(deviceAc.currentFanMode);
            btnWindSpeed.SelectedImagePath = DeviceAcDetailCardMethord.GetFanModeSelectedImagePathByFanModeId(deviceAc.currentFanMode);
            btnWindSpeed.IsSelected = isOpen;
            frameWhiteBack.AddChidren(btnWindSpeed);
            listControl.Add(btnWindSpeed);
            // Same on-only guard; the fan-speed popup always offers low, medium and high.
            btnWindSpeed.ButtonClickEvent += (sender, e) =>
            {
                if (DeviceAcDetailCardMethord.IsOpen(deviceAc))
                {
                    this.SelectAcWindSpeed(frameWhiteBack);
                }
            };
            // Must run after the dial exists, because the loop reads arcScaleSeekBar.Progress as
            // its starting value.
            this.InitAcControlEvent();
        }

        /// <summary>
        /// 当前温度值
        /// </summary>
        private int nowProgressValue = -1;

        /// <summary>
        /// 标识能否设置，如果还没有接收到返回的状态，是不能发送温度散组命令的，
        /// 否则可能会死循环，一直发送占用网络.
        /// </summary>
        private bool canSetProgress = true;

        /// <summary>
        /// 处理滑动温度进度条以后，发送命令的循环
        /// </summary>
        private void InitAcControlEvent()
        {
            // oldProgressValue holds the last value sent, or the initial one. A send happens
            // whenever nowProgressValue differs from it.
            int oldProgressValue = this.arcScaleSeekBar.Progress;
            // Dragging updates nowProgressValue only when the finger is lifted, so one drag
            // produces a single pending value rather than one per step.
            this.arcScaleSeekBar.OnStopTrackingTouchEvent += (send2, value) =>
            {
                this.nowProgressValue = value;
            };
            // The loop runs on a worker thread while the form is attached, that is while Parent is
            // not null. Example: the dial shows 24 and the user taps plus, so nowProgressValue
            // becomes 25. The loop sees 25 differs from 24, clears canSetProgress, records 25 as
            // sent, sends it and sleeps one second.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                int waitDevicePonseCountLimi = 0;
                while (this.Parent != null)
                {
                    // While a reply is awaited the loop sleeps in one-second steps. After three
                    // such waits the fourth pass falls through with canSetProgress still false, so
                    // a newer value is sent even if the device never reported back.
                    if (this.canSetProgress == false)
                    {
                        waitDevicePonseCountLimi++;
                        if (waitDevicePonseCountLimi <= 3)
                        {
                            // 不能设置状态休眠1秒
                            Thread.Sleep(1000);
                            continue;
                        }
                    }

                    // The counter restarts at zero whenever the loop gets past the wait, so every
                    // send allows another three one-second waits.
                    waitDevicePonseCountLimi = 0;
                    if (this.nowProgressValue != oldProgressValue)
                    {
                        this.canSetProgress = false;
                        oldProgressValue = this.nowProgressValue;
                        this.SetProgressValueToDevice(oldProgressValue);
                        Thread.Sleep(1000);
                    }
                }

                // When the form is detached, a value changed after the last send is pushed once
                // more, so a tap just before closing is still sent.
                if (this.nowProgressValue != oldProgressValue)
                {
                    SetProgressValueToDevice(this.nowProgressValue);
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 设置温度到设备
        /// </summary>
        /// <param name="value">要设置的温度值</param>
        private void SetProgressValueToDevice(int value)
        {
            // notSetProgress marks that a value of our own is in flight. The next matching
            // setpoint report then leaves the dial alone instead of moving it to the reported
            // value, and clears the flag.
            this.notSetProgress = true;
            // The target setpoint depends on the current mode: modes 3 and 8 write the cooling
            // setpoint, 4 the heating setpoint and 1 the auto setpoint. In any other mode nothing
            // is sent, and canSetProgress stays false until the loop's wait runs out.
            if (deviceAc.currentSystemMode == 3 || deviceAc.currentSystemMode == 8)
            {
                // A virtual home gets no report back, so the value is stored directly and
                // canSetProgress is reset at once to let the next change through.
                if (Config.Instance.Home.IsVirtually == true)
                {
                    this.canSetProgress = true;
                    deviceAc.currentCoolingSetpoint = value;
                    return;
                }

                // Values go to the device in hundredths of a degree, as ZigBee temperature
                // attributes use, so 24 is sent as 2400.
                deviceAc.SetCoolingTemperatureAsync(value * 100);
                return;
            }

            if (deviceAc.currentSystemMode == 4)
            {
                if (Config.Instance.Home.IsVirtually == true)
                {
                    this.canSetProgress = true;
                    deviceAc.currentHeatingSetpoint = value;
                    return;
                }

                deviceAc.SetHeatingTemperatureAsync(value * 100);
                return;
            }

            if (deviceAc.currentSystemMode == 1)
            {
                if (Config.Instance.Home.IsVirtually == true)
                {
                    this.canSetProgress = true;
                    deviceAc.currentAutoSetpoint = value;
                    return;
                }

                deviceAc.SetAutoTemperatureAsync(value * 100);
                return;
            }
        }

        /// <summary>
        /// Builds a popup above the swing button with six swing choices; tapping a row closes it
        /// and applies that choice.
        /// </summary>
        private void SelectFanSwing(FrameLayout frameWhiteBack)
        {
            // 选择风向框
            DialogCommonForm dialogFanSwingSelect = new DialogCommonForm();
            dialogFanSwingSelect.AutoLoadShowFormMethord = false;
            dialogFanSwingSelect.AddForm();

            // 设置弹出位置，以扫风按钮中央为水平中央，在按钮上方弹出
            FrameLayout frameFanSwing = new FrameLayout();
            // Centres the 449-wide popup on the swing button by taking the button's X minus half
            // the width difference. Vertically it sits above the button by its height plus a
            // 34-unit gap, offset by topFrameLayout and frameWhiteBack so it lines up with the
            // button in the dialog.
            frameFanSwing.X = frameWhiteBack.X + listControl[0].X - (Application.GetRealWidth(449) - listControl[0].Width) / 2;
            frameFanSwing.Y = topFrameLayout.Bottom + frameWhiteBack.Y + listControl[0].Y - Application.GetRealHeight(1090 + 34);
            frameFanSwing.Height = Application.GetRealHeight(1089);
            frameFanSwing.Width = Application.GetRealWidth(449);
            frameFanSwing.BackgroundImagePath = "AC/SwingBackground.png";
            dialogFanSwingSelect.bodyFrameLayout.AddChidren(frameFanSwing);

            FrameLayout frameTitle = new FrameLayout();
            frameTitle.Width = frameFanSwing.Width;
            frameTitle.Height = Application.GetRealHeight(150);
            frameFanSwing.AddChidren(frameTitle);

            NormalViewControl txtTitle = new NormalViewControl(frameFanSwing.Width - Application.GetRealWidth(81), Application.GetRealHeight(60), false);
            txtTitle.X = Application.GetRealWidth(81);
            txtTitle.Y = Application.GetRealHeight(57);
            txtTitle.IsBold = true;
            txtTitle.TextID = R.MyInternationalizationString.SelectSwing;
            frameTitle.AddChidren(txtTitle);

            // Each row is stacked under the frame's last child, so the call order here is the
            // display order, starting below the title frame.
            this.InitFanSwingSelectRow(frameFanSwing, AC.FanSwingMode.First, R.MyInternationalizationString.Swing_First, "AC/Swing_1.png", "AC/Swing_1Selected.png");
            this.InitFanSwingSelectRow(frameFanSwing, AC.FanSwingMode.Second, R.MyInternationalizationString.Swing_Second, "AC/Swing_2.png", "AC/Swing_2Selected.png");
            this.InitFanSwingSelectRow(frameFanSwing, AC.FanSwingMode.Thrid, R.MyInternationalizationString.Swing_Thrid, "AC/Swing_3.png", "AC/Swing_3Selected.png");
            this.InitFanSwingSelectRow(frameFanSwing, AC.FanSwingMode.Fourth, R.MyInternationalizationString.Swing_Fourth, "AC/Swing_4.png", "AC/Swing_4Selected.png");
            this.InitFanSwingSelectRow(frameFanSwing, AC.FanSwingMode.Fifth, R.MyInternationalizationString.Swing_Fifth, "AC/Swing_5.png", "AC/Swing_5Selected.png");
            this.InitFanSwingSelectRow(frameFanSwing, AC.FanSwingMode.Auto, R.MyInternationalizationString.Swing_Auto, "AC/Swing_Auto.png", "AC/Swing_AutoSelected.png");
        }

        /// <summary>
        /// 初始化风向选择行
        /// </summary>
        /// <param name="frameBack">要添加的父窗体</param>
        /// <param name="i_div">风向.</param>
        /// <param name="textId">文本id.</param>
        /// <param name="unSelectPath">不能选中的图片路径</param>
        /// <param name="selectPath">选中的图片路径</param>
        private void InitFanSwingSelectRow(FrameLayout frameBack, AC.FanSwingMode i_div, int textId, string unSelectPath, string selectPath)
        {
            // 模式选择框控件
            FrameRowControl frameRowFanSwingDiv = new FrameRowControl();
            // The row goes directly below the frame's last child: below the title for the first
            // row, then below each previous row.
            frameRowFanSwingDiv.Y = frameBack.GetChildren(frameBack.ChildrenCount - 1).Bottom;
            frameRowFanSwingDiv.LeftOffset = Application.GetRealWidth(81) - ControlCommonResourse.XXLeft;
            frameRowFanSwingDiv.Height = Application.GetRealHeight(150);
            frameBack.AddChidren(frameRowFanSwingDiv);

            // 图标
            IconViewControl btnDivSelected = frameRowFanSwingDiv.AddLeftIcon(81);
            btnDivSelected.UnSelectedImagePath = unSelectPath;
            btnDivSelected.SelectedImagePath = selectPath;

            // 左边模式名称
            NormalViewControl lblCaption = frameRowFanSwingDiv.AddLeftCaption(Language.StringByID(textId), 288);
            lblCaption.TextColor = ZigbeeColor.Current.GXCTextGrayColor;
            lblCaption.SelectedTextColor = ZigbeeColor.Current.GXCACSelectedTextColor2;
            lblCaption.X = Application.GetRealWidth(173);

            // 底部分割线
            if (i_div != AC.FanSwingMode.Auto)
            {
                NormalViewControl lblBottomLine = frameRowFanSwingDiv.AddBottomLine();
                lblBottomLine.X = Application.GetRealWidth(81);
            }

            // 默认值
            if (deviceAc.currentFanSwingMode == (int)i_div)
            {
                btnDivSelected.IsSelected = true;
                lblCaption.IsSelected = true;
                lblCaption.IsBold = true;
            }

            // frameBack sits in the dialog's body layout, so its grandparent is the dialog; the
            // dialog is closed before the command is sent.
            frameRowFanSwingDiv.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                ((DialogCommonForm)(frameBack.Parent).Parent).CloseForm();
                SetFanSwingComand(i_div);
            };
        }

        /// <summary>
        /// 设置和虚拟单元风向命令
        /// </summary>
        /// <param name="fanSwingMode">新的扫风.</param>
        private void SetFanSwingComand(AC.FanSwingMode fanSwingMode)
        {
            // In a virtual home the swing mode is written directly. A fake 0x202 report with
            // attribute 0x1000 is then fed into CheckResponeResultStatu, so the swing icon
            // refreshes by the same path as a real report. This branch runs even when the mode is
            // unchanged.
            if (Config.Instance.Home.IsVirtually == true)
            {
                this.deviceAc.currentFanSwingMode = (int)fanSwingMode;
                CommonDevice ponse = new CommonDevice();
                ponse.DeviceStatusReport = new CommonDevice.DeviceStatusReportData();
                ponse.DeviceStatusReport.CluterID = 0x202;
                ponse.DeviceStatusReport.AttriBute = new List<CommonDevice.AttributeDataObj>();
                ponse.DeviceStatusReport.AttriBute.Add(new CommonDevice.AttributeDataObj() { AttributeId = 0x1000 });
                this.CheckResponeResultStatu(ReceiveComandDiv.A设备属性上报, ponse);
                return;
            }

            // For a real device, picking the swing mode it already has sends nothing.
            AC.FanSwingMode oldFanSwingMode = (AC.FanSwingMode)deviceAc.currentFanSwingMode;
            if (oldFanSwingMode == fanSwingMode)
            {
                return;
            }

            // The result callback is registered through StartCheckResponeResult before the command
            // goes out. On success it reskins the swing button from the chosen enum value on the
            // main thread.
            this.StartCheckResponeResult(listControl, (bool result) =>
            {
                if (result == true)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        listControl[0].SelectedImagePath = DeviceAcDetailCardMethord.GetFanSwingModeSelectedImagePathByFanSwingMode(fanSwingMode);
                        listControl[0].UnSelectedImagePath = DeviceAcDetailCardMethord.GetFanSwingModeUnSelectedImagePathByFanSwingMode(fanSwingMode);
                    }, ShowErrorMode.YES);
                }
            });
            this.deviceAc.SetFanSwingAsyncMode(fanSwingMode);
        }

        /// <summary>
        /// 选择模式
        /// </summary>
        /// <param name="frameWhiteBack">底部界面.</param>
        private void SelectAcModel(FrameLayout frameWhiteBack)
        {
            // With zero supported modes a tip is shown and no dialog opens.
            int menuCount = this.GetSupportModelMenuCount();
            if (menuCount == 0)
            {
                ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.AC_Model_None));
                return;
            }

            // The popup is 183 design units for the title area plus 150 per row. With three
            // supported modes it is 183 + 3 * 150 = 633 tall and its top sits 633 + 35 = 668 units
            // above the mode button.
            int bgHeight = 183 + menuCount * 150;

            // 选择模式框
            DialogCommonForm dialogProgressSelect = new DialogCommonForm();
            dialogProgressSelect.AutoLoadShowFormMethord = false;
            dialogProgressSelect.AddForm();

            // 设置弹出位置，以模式按钮中央为水平中央，在按钮上方弹出
            FrameLayout frameMode = new FrameLayout();
            frameMode.X = frameWhiteBack.X + listControl[1].X - (Application.GetRealWidth(449) - listControl[1].Width) / 2;
            frameMode.Y = topFrameLayout.Bottom + frameWhiteBack.Y + listControl[1].Y - Application.GetRealHeight(bgHeight + 35);
            frameMode.Height = Application.GetRealHeight(bgHeight);
            frameMode.Width = Application.GetRealWidth(449);
            frameMode.BackgroundImagePath = "AC/SelectedModeBG.png";
            dialogProgressSelect.bodyFrameLayout.AddChidren(frameMode);

            FrameLayout frameTitle = new FrameLayout();
            frameTitle.Width = frameMode.Width;
            frameTitle.Height = Application.GetRealHeight(150);
            frameMode.AddChidren(frameTitle);

            NormalViewControl txtTitle = new NormalViewControl(frameMode.Width - Application.GetRealWidth(81), Application.GetRealHeight(60), false);
            txtTitle.X = Application.GetRealWidth(81);
            txtTitle.Y = Application.GetRealHeight(57);
            txtTitle.IsBold = true;
            txtTitle.TextID = R.MyInternationalizationString.SelectMode;
            frameTitle.AddChidren(txtTitle);

            // Rows are added in the order auto, cool, heat, dry, fan only, each only if its
            // listSupportMode flag (index 4, 0, 1, 3, 2 respectively) equals 1. addLine compares
            // frameMode's child count with menuCount: before the k-th row there are k children,
            // the title plus k-1 rows. So only the last row gets no divider; with three modes the
            // counts 1, 2, 3 give dividers on the first two.
            if (deviceAc.listSupportMode[4] == 1)
            {
                this.InitAcModelSelectRow(frameMode, AC.AcMode.Auto, R.MyInternationalizationString.Mode_Auto, "AC/Mode_Auto.png", "AC/Mode_AutoSelected.png", ZigbeeColor.Current.GXCTextBlackColor, frameMode.ChildrenCount != menuCount);
            }

            if (deviceAc.listSupportMode[0] == 1)
            {
                this.InitAcModelSelectRow(frameMode, AC.AcMode.Cool, R.MyInternationalizationString.Mode_Cool, "AC/Mode_Cool.png", "AC/Mode_CoolSelected.png", ZigbeeColor.Current.GXCACSelectedTextColor_Cool, frameMode.ChildrenCount != menuCount);
            }

            if (deviceAc.listSupportMode[1] == 1)
            {
                this.InitAcModelSelectRow(frameMode, AC.AcMode.Heat, R.MyInternationalizationString.Mode_Heat, "AC/Mode_Heat.png", "AC/Mode_HeatSelected.png", ZigbeeColor.Current.GXCACSelectedTextColor_Heat, frameMode.ChildrenCount != menuCount);
            }

            if (deviceAc.listSupportMode[3] == 1)
            {
                this.InitAcModelSelectRow(frameMode, AC.AcMode.Dry, R.MyInternationalizationString.Mode_Dry, "AC/Mode_Dry.png", "AC/Mode_DrySelected.png", ZigbeeColor.Current.GXCACSelectedTextColor_Dry, frameMode.ChildrenCount != menuCount);
            }

            if (deviceAc.listSupportMode[2] == 1)
            {
                this.InitAcModelSelectRow(frameMode, AC.AcMode.FanOnly, R.MyInternationalizationString.Mode_FanOnly, "AC/Mode_Fan.png", "AC/Mode_FanSelected.png", ZigbeeColor.Current.GXCACSelectedTextColor_Fan, frameMode.ChildrenCount != menuCount);
            }
        }

        /// <summary>
        /// 初始化空调模式选择列表行
        /// </summary>
        /// <param name="frameBack">要添加的父窗体</param>
        /// <param name="i_div">空调模式.</param>
        /// <param name="textId">文本id.</param>
        /// <param name="unSelectPath">未选中的图片路径.</param>
        /// <param name="selectPath">选中的图片路径.</param>
        /// <param name="selectColor">选中的颜色</param>
        /// <param name="addLine">是否添加底部分割线</param>
        private void InitAcModelSelectRow(FrameLayout frameBack, AC.AcMode i_div, int textId, string unSelectPath, string selectPath, uint selectColor, bool addLine)
        {
            // 模式选择框控件
            FrameRowControl frameRowWindDiv = new FrameRowControl();
            // Stacked under the previous child exactly like the swing rows, so the first row
            // starts below the 150-unit title frame.
            frameRowWindDiv.Y = frameBack.GetChildren(frameBack.ChildrenCount - 1).Bottom;
            frameRowWindDiv.LeftOffset = Application.GetRealWidth(81) - ControlCommonResourse.XXLeft;
            frameRowWindDiv.Height = Application.GetRealHeight(150);
            frameBack.AddChidren(frameRowWindDiv);

            // 图标
            IconViewControl btnWindSelected = frameRowWindDiv.AddLeftIcon(81);
            btnWindSelected.UnSelectedImagePath = unSelectPath;
            btnWindSelected.SelectedImagePath = selectPath;

            // 左边模式名称
            NormalViewControl lblCaption = frameRowWindDiv.AddLeftCaption(Language.StringByID(textId), 288);
            lblCaption.TextColor = ZigbeeColor.Current.GXCTextGrayColor;
            // Each mode has its own selected caption colour, chosen by the caller.
            lblCaption.SelectedTextColor = selectColor;
            lblCaption.X = Application.GetRealWidth(173);

            // 底部分割线
            if (addLine == true)
            {
                NormalViewControl lblBottomLine = frameRowWindDiv.AddBottomLine();
                lblBottomLine.X = Application.GetRealWidth(81);
            }

            // 默认值
            if (deviceAc.currentSystemMode == (int)i_div)
            {
                btnWindSelected.IsSelected = true;
                lblCaption.IsSelected = true;
                lblCaption.IsBold = true;
            }

            // Closes the dialog, then applies the chosen mode.
            frameRowWindDiv.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                ((DialogCommonForm)(frameBack.Parent).Parent).CloseForm();
                SetAcModelComand(i_div);
            };
        }

        /// <summary>
        /// 更改设备模式，支持虚拟单元设备更新状态
        /// </summary>
        /// <param name="mode">空调模式.</param>
        private void SetAcModelComand(AC.AcMode mode)
        {
            // Picking the mode the device already has sends nothing, in both virtual and real
            // homes.
            AC.AcMode oldModel = (AC.AcMode)deviceAc.currentSystemMode;

            if (oldModel == mode)
            {
                return;
            }

            // Virtual home: writes the mode and replays a 0x201 attribute 28 report, which
            // refreshes the mode label, icon, dial and status as a real mode report would. Only
            // plus and minus are toggled here: disabled when entering fan-only, re-enabled when
            // leaving it.
            if (Config.Instance.Home.IsVirtually == true)
            {
                deviceAc.currentSystemMode = (int)mode;
                CommonDevice ponse = new CommonDevice();
                ponse.DeviceStatusReport = new CommonDevice.DeviceStatusReportData();
                ponse.DeviceStatusReport.CluterID = 0x201;
                ponse.DeviceStatusReport.AttriBute = new List<CommonDevice.AttributeDataObj>();
                ponse.DeviceStatusReport.AttriBute.Add(new CommonDevice.AttributeDataObj() { AttributeId = 28 });
                this.CheckResponeResultStatu(ReceiveComandDiv.A设备属性上报, ponse);
                if (mode == AC.AcMode.FanOnly)
                {
                    btnAdd.CanClick = false;
                    btnReduce.CanClick = false;
                }
                else if (oldModel == AC.AcMode.FanOnly)
                {
                    btnAdd.CanClick = true;
                    btnReduce.CanClick = true;
                }

                return;
            }

            // Real device: on success the callback updates the mode icon. Entering fan-only greys
            // and locks the dial and both buttons, and leaving fan-only restores them; switching
            // between other modes leaves the dial as it is.
            StartCheckResponeResult(listControl, (bool result) =>
            {
                if (result == true)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        listControl[1].SelectedImagePath = DeviceAcDetailCardMethord.GetModeSelectedImagePathByMode(mode);
                        listControl[1].UnSelectedImagePath = DeviceAcDetailCardMethord.GetModeUnSelectedImagePathByMode(mode);

                        if (mode == AC.AcMode.FanOnly)
                        {
                            this.arcScaleSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor, ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor);
                            this.arcScaleSeekBar.IsClickable = false;
                            this.btnAdd.CanClick = false;
                            this.btnReduce.CanClick = false;
                        }
                        else if (oldModel == AC.AcMode.FanOnly)
                        {
                            this.arcScaleSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCArcScaleSeekBarStartColor, ZigbeeColor.Current.GXCArcScaleSeekBarEndColor);
                            this.arcScaleSeekBar.IsClickable = true;
                            this.btnAdd.CanClick = true;
                            this.btnReduce.CanClick = true;
                        }
                    }, ShowErrorMode.YES);
                }
            });
            deviceAc.SetSystemModeAsync(mode);
        }

        /// <summary>
        /// Counts listSupportMode entries equal to 1. Each such entry becomes one popup row, so
        /// this count sets the popup height and tells which row is last.
        /// </summary>
        private int GetSupportModelMenuCount()
        {
            int getSupportModelMenuCount = 0;
            foreach (int mode in deviceAc.listSupportMode)
            {
                if (mode == 1)
                {
                    getSupportModelMenuCount++;
                }
            }

            return getSupportModelMenuCount;
        }

        /// <summary>
        /// 设备开关操作
        /// </summary>
        /// <param name="isOpen">开关参数</param>
        private void SetSwitchComand(bool isOpen)
        {
            // Virtual home: turning on writes mode 3 and turning off writes mode 0. A 0x201
            // attribute 28 report is then replayed so the four buttons, dial colour and status
            // text follow. Plus and minus are set here directly because the report path does not
            // change them.
            if (Config.Instance.Home.IsVirtually == true)
            {
                deviceAc.currentSystemMode = isOpen == true ? 3 : 0;
                CommonDevice ponse = new CommonDevice();
                ponse.DeviceStatusReport = new CommonDevice.DeviceStatusReportData();
                ponse.DeviceStatusReport.CluterID = 0x201;
                ponse.DeviceStatusReport.AttriBute = new List<CommonDevice.AttributeDataObj>();
                ponse.DeviceStatusReport.AttriBute.Add(new CommonDevice.AttributeDataObj() { AttributeId = 28 });
                this.CheckResponeResultStatu(ReceiveComandDiv.A设备属性上报, ponse);

                // 更新加减和拖动条
                btnAdd.CanClick = isOpen;
                btnReduce.CanClick = isOpen;
                return;
            }

            // Real device: once confirmed, all four bottom buttons take the new on/off selection,
            // and the dial and plus/minus are enabled or greyed to match.
            this.StartCheckResponeResult(listControl, (bool result) =>
            {
                if (result == true)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        listControl[0].IsSelected = isOpen;
                        listControl[1].IsSelected = isOpen;
                        listControl[2].IsSelected = isOpen;
                        listControl[3].IsSelected = isOpen;

                        // 同步进度条和加减按钮状态
                        if (isOpen)
                        {
                            this.arcScaleSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCArcScaleSeekBarStartColor, ZigbeeColor.Current.GXCArcScaleSeekBarEndColor);
                            this.arcScaleSeekBar.IsClickable = true;
                            this.btnAdd.CanClick = true;
                            this.btnReduce.CanClick = true;
                        }
                        else
                        {
                            this.arcScaleSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor, ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor);
                            this.arcScaleSeekBar.IsClickable = false;
                            this.btnAdd.CanClick = false;
                            this.btnReduce.CanClick = false;
                        }
                    }, ShowErrorMode.YES);
                }
            });

            // Turning on always asks for cool mode; turning off calls Close.
            if (isOpen == true)
            {
                deviceAc.Open(AC.AcMode.Cool);
                return;
            }

            deviceAc.Close();
        }

        /// <summary>
        /// 选择风速
        /// </summary>
        /// <param name="frameWhiteBack">底部界面</param>
        private void SelectAcWindSpeed(FrameLayout frameWhiteBack)
        {
            // 选择风速框
            DialogCommonForm dialogWindSelect = new DialogCommonForm();
            dialogWindSelect.AutoLoadShowFormMethord = false;
            dialogWindSelect.AddForm();

            // 设置弹出位置，以风速按钮中央为水平中央，在按钮上方弹出
            FrameLayout frameMode = new FrameLayout();
            // Centred on the fan-speed button like the other popups. It is 527 + 98 = 625 units
            // tall and its top sits 527 + 133 = 660 units above the button, leaving a 35-unit gap.
            frameMode.X = frameWhiteBack.X + listControl[3].X - (Application.GetRealWidth(449) - listControl[3].Width) / 2;
            frameMode.Y = topFrameLayout.Bottom + frameWhiteBack.Y + listControl[3].Y - Application.GetRealHeight(527 + 133);
            frameMode.Height = Application.GetRealHeight(527 + 98);
            frameMode.Width = Application.GetRealWidth(449);
            frameMode.BackgroundImagePath = "AC/SelectedFanModeBG.png";
            dialogWindSelect.bodyFrameLayout.AddChidren(frameMode);

            FrameLayout frameTitle = new FrameLayout();
            frameTitle.Width = frameMode.Width;
            frameTitle.Height = Application.GetRealHeight(150);
            frameMode.AddChidren(frameTitle);

            NormalViewControl txtTitle = new NormalViewControl(frameMode.Width - Application.GetRealWidth(81), Application.GetRealHeight(60), false);
            txtTitle.X = Application.GetRealWidth(81);
            txtTitle.Y = Application.GetRealHeight(57);
            txtTitle.IsBold = true;
            txtTitle.TextID = R.MyInternationalizationString.SelectFanMode;
            frameTitle.AddChidren(txtTitle);

            // Low, medium and high in display order; high is the last row and so the only one
            // without a divider.
            this.InitAcWindSpeedSelectRow(frameMode, AC.FanMode.Low, R.MyInternationalizationString.Fan_Low, "AC/Fan_Low.png", "AC/Fan_LowSelected.png");
            this.InitAcWindSpeedSelectRow(frameMode, AC.FanMode.Medium, R.MyInternationalizationString.Fan_Middle, "AC/Fan_Middle.png", "AC/Fan_MiddleSelected.png");
            this.InitAcWindSpeedSelectRow(frameMode, AC.FanMode.High, R.MyInternationalizationString.Fan_Height, "AC/Fan_Height.png", "AC/Fan_HeightSelected.png");
        }

        /// <summary>
        /// 初始化风速选择行
        /// </summary>
        /// <param name="frameBack">要添加的父窗体</param>
        /// <param name="i_div">风速.</param>
        /// <param name="textId">文本id.</param>
        /// <param name="unSelectPath">不能选中的图片路径</param>
        /// <param name="selectPath">选中的图片路径</param>
        private void InitAcWindSpeedSelectRow(FrameLayout frameBack, AC.FanMode i_div, int textId, string unSelectPath, string selectPath)
        {
            // 风速选择框控件
            FrameRowControl frameRowWindDiv = new FrameRowControl();
            frameRowWindDiv.Y = frameBack.GetChildren(frameBack.ChildrenCount - 1).Bottom;
            frameRowWindDiv.LeftOffset = Application.GetRealWidth(81) - ControlCommonResourse.XXLeft;
            frameRowWindDiv.Height = Application.GetRealHeight(150);
            frameBack.AddChidren(frameRowWindDiv);

            // 图标
            IconViewControl btnWindSelected = frameRowWindDiv.AddLeftIcon(81);
            btnWindSelected.UnSelectedImagePath = unSelectPath;
            btnWindSelected.SelectedImagePath = selectPath;

            // 左边风速名称
            NormalViewControl lblCaption = frameRowWindDiv.AddLeftCaption(Language.StringByID(textId), 288);
            lblCaption.TextColor = ZigbeeColor.Current.GXCTextGrayColor;
            lblCaption.SelectedTextColor = ZigbeeColor.Current.GXCACSelectedTextColor_FanModel;
            lblCaption.X = Application.GetRealWidth(173);

            // 底部分割线
            if (i_div != AC.FanMode.High)
            {
                NormalViewControl lblBottomLine = frameRowWindDiv.AddBottomLine();
                lblBottomLine.X = Application.GetRealWidth(81);
            }

            // 默认值
            if (deviceAc.currentFanMode == (int)i_div)
            {
                btnWindSelected.IsSelected = true;
                lblCaption.IsSelected = true;
                lblCaption.IsBold = true;
            }

            frameRowWindDiv.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                ((DialogCommonForm)(frameBack.Parent).Parent).CloseForm();
                // Virtual home: writes the fan mode and replays a 0x202 attribute 0 report, which
                // selects and reskins the fan button, with no check for an unchanged speed. A real
                // device goes through SetAcWindSpeedComand, which skips an unchanged speed.
                if (Config.Instance.Home.IsVirtually == true)
                {
                    this.deviceAc.currentFanMode = (int)i_div;
                    CommonDevice ponse = new CommonDevice();
                    ponse.DeviceStatusReport = new CommonDevice.DeviceStatusReportData();
                    ponse.DeviceStatusReport.CluterID = 0x202;
                    ponse.DeviceStatusReport.AttriBute = new List<CommonDevice.AttributeDataObj>();
                    ponse.DeviceStatusReport.AttriBute.Add(new CommonDevice.AttributeDataObj() { AttributeId = 0 });
                    this.CheckResponeResultStatu(ReceiveComandDiv.A设备属性上报, ponse);
                    return;
                }

                SetAcWindSpeedComand(i_div);
            };
        }

        /// <summary>
        /// 设置系统风速
        /// </summary>
        /// <param name="mode">风速模式.</param>
        private void SetAcWindSpeedComand(AC.FanMode mode)
        {
            AC.FanMode oldWindSpeed = (AC.FanMode)deviceAc.currentFanMode;

            if (oldWindSpeed == mode)
            {
                return;
            }

            // On success the fan button is reskinned; the selected image is looked up from the
            // enum value and the unselected image from its integer form.
            this.StartCheckResponeResult(listControl, (bool result) =>
            {
                if (result == true)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        listControl[3].SelectedImagePath = DeviceAcDetailCardMethord.GetFanModeSelectedImagePathByFanMode(mode);
                        listControl[3].UnSelectedImagePath = DeviceAcDetailCardMethord.GetFanModeUnSelectedImagePathByFanModeId((int)mode);
                    }, ShowErrorMode.YES);
                }
            });
            deviceAc.SetFanModeAsync(mode);
        }

        /// <summary>
        ///  检查从设备返回来的结果有没有需要处理的内容，一般用于刷新界面，如果返回true
        ///  回调类引用计数器里待检查的结果会减一
        /// </summary>
        /// <param name="comandDiv">收到的远程命令类型.</param>
        /// <param name="report">回复的命令具体值</param>
        /// <returns>如果这个信息是当前处理类的，返回true,不再进行后续的处理，否则继续传递.</returns>
        public override bool CheckResponeResultStatu(ReceiveComandDiv comandDiv, CommonDevice report)
        {
            // Only attribute reports are handled; any other kind returns false so the caller
            // passes it on. Attributes in a 0x201 report are processed in list order, and
            // attribute 28 returns true at once, so attributes after it in the same report are
            // skipped. In a 0x202 report, attribute 0 or 0x1000 does the same.
            if (comandDiv == ReceiveComandDiv.A设备属性上报)
            {
                if (report.DeviceStatusReport.CluterID == 0x201)
                {
                    List<CommonDevice.AttributeDataObj> allAttributeList = report.DeviceStatusReport.AttriBute;
                    foreach (CommonDevice.AttributeDataObj attributeDataObj in allAttributeList)
                    {
                        // Attribute 0 refreshes the status text with the room temperature but does
                        // not claim the report.
                        if (attributeDataObj.AttributeId == 0)
                        {
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                SetStatuText(deviceAc.currentLocalTemperature + "℃");
                            }, ShowErrorMode.YES);
                        }
                        else if (attributeDataObj.AttributeId == 17)
                        {
                            // Attribute 17 is handled only in modes 3 or 8, the modes that write
                            // the cooling setpoint. If no own value is in flight the dial follows
                            // the device. Either way the send loop is unblocked and the in-flight
                            // flag cleared; in other modes canSetProgress stays false.
                            if (deviceAc.currentSystemMode == 3 || deviceAc.currentSystemMode == 8)
                            {
                                if (this.notSetProgress == false)
                                {
                                    RenvetoThreadLogic.Current.RunMain(() =>
                                    {
                                        this.arcScaleSeekBar.Progress = deviceAc.currentCoolingSetpoint;
                                    }, ShowErrorMode.YES);
                                }

                                canSetProgress = true;
                                this.notSetProgress = false;
                            }
                        }
                        else if (attributeDataObj.AttributeId == 18)
                        {
                            // Same handling for attribute 18 in mode 4, using the heating
                            // setpoint.
                            if (deviceAc.currentSystemMode == 4)
                            {
                                if (this.notSetProgress == false)
                                {
                                    RenvetoThreadLogic.Current.RunMain(() =>
                                    {
                                        this.arcScaleSeekBar.Progress = deviceAc.currentHeatingSetpoint;
                                    }, ShowErrorMode.YES);
                                }

                                canSetProgress = true;
                                this.notSetProgress = false;
                            }
                        }
                        else if (attributeDataObj.AttributeId == 0x1000)
                        {
                            // Same handling for attribute 0x1000 in mode 1, using the auto
                            // setpoint.
                            if (deviceAc.currentSystemMode == 1)
                            {
                                if (this.notSetProgress == false)
                                {
                                    RenvetoThreadLogic.Current.RunMain(() =>
                                    {
                                        this.arcScaleSeekBar.Progress = deviceAc.currentAutoSetpoint;
                                    }, ShowErrorMode.YES);
                                }

                                canSetProgress = true;
                                this.notSetProgress = false;
                            }
                        }
                        else if (attributeDataObj.AttributeId == 28)
                        {
                            // Mode report, run on the main thread. Mode 0 deselects all four
                            // buttons if the mode button is still selected, greys the dial, shows
                            // the Close text and returns before the rest. Modes 1, 3, 4, 7 and 8
                            // select the buttons if needed and restore the gradient. Any other
                            // mode changes neither selection nor colour but still gets the updates
                            // below.
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                if (deviceAc.currentSystemMode == 0)
                                {
                                    // 为关，要设置为不选中
                                    if (listControl[1].IsSelected == true)
                                    {
                                        listControl[0].IsSelected = false;
                                        listControl[1].IsSelected = false;
                                        listControl[2].IsSelected = false;
                                        listControl[3].IsSelected = false;
                                    }

                                    this.arcScaleSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor, ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor);
                                    SetStatuText(Language.StringByID(R.MyInternationalizationString.Close));
                                    return;
                                }
                                else if (deviceAc.currentSystemMode == 1 || deviceAc.currentSystemMode == 3 || deviceAc.currentSystemMode == 4 || deviceAc.currentSystemMode == 7 || deviceAc.currentSystemMode == 8)
                                {
                                    // 为非关，几种制冷制热模式，要设置为选中
                                    if (listControl[1].IsSelected == false)
                                    {
                                        listControl[0].IsSelected = true;
                                        listControl[1].IsSelected = true;
                                        listControl[2].IsSelected = true;
                                        listControl[3].IsSelected = true;
                                    }

                                    this.arcScaleSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCArcScaleSeekBarStartColor, ZigbeeColor.Current.GXCArcScaleSeekBarEndColor);
                                }

                                // For every mode except 0, the label, the dial value for the new
                                // mode, dial clickability, room temperature and mode icon are
                                // refreshed. Mode 7 then greys and locks the dial again after the
                                // gradient set above.
                                btnNowModeView.Text = DeviceAcDetailCardMethord.GetModeNameByModeId(deviceAc.currentSystemMode);
                                this.arcScaleSeekBar.Progress = DeviceAcDetailCardMethord.GetCurrentModeTemperature(deviceAc);
                                this.arcScaleSeekBar.IsClickable = DeviceAcDetailCardMethord.IsOpen(deviceAc);
                                SetStatuText(deviceAc.currentLocalTemperature + "℃");
                                listControl[1].SelectedImagePath = DeviceAcDetailCardMethord.GetModeSelectedImagePathByModeId(deviceAc.currentSystemMode);
                                listControl[1].UnSelectedImagePath = DeviceAcDetailCardMethord.GetModeUnSelectedImagePathByModeId(deviceAc.currentSystemMode);
                                if (deviceAc.currentSystemMode == 7)
                                {
                                    this.arcScaleSeekBar.SetProgressBarColors(ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor, ZigbeeColor.Current.GXCWaveSeekBarUnSelectedColor);
                                    this.arcScaleSeekBar.IsClickable = false;
                                }
                            }, ShowErrorMode.YES);

                            // 这个要处理
                            return true;
                        }
                        else if (attributeDataObj.AttributeId == 0x1001)
                        {
                            // Attribute 0x1001 shows or hides the filter-cleaning notice from
                            // CleanStatu without claiming the report.
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                frameClrean.Visible = deviceAc.CleanStatu;
                            }, ShowErrorMode.YES);
                        }
                    }
                }
                else if (report.DeviceStatusReport.CluterID == 0x202)
                {
                    List<CommonDevice.AttributeDataObj> allAttributeList = report.DeviceStatusReport.AttriBute;
                    foreach (CommonDevice.AttributeDataObj attributeDataObj in allAttributeList)
                    {
                        // Fan-speed report: selects the fan button if it is not already selected
                        // and reskins it from the current fan mode, then claims the report.
                        if (attributeDataObj.AttributeId == 0)
                        {
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                if (listControl[3].IsSelected == false)
                                {
                                    listControl[3].IsSelected = true;
                                }

                                listControl[3].SelectedImagePath = DeviceAcDetailCardMethord.GetFanModeSelectedImagePathByFanModeId(deviceAc.currentFanMode);
                                listControl[3].UnSelectedImagePath = DeviceAcDetailCardMethord.GetFanModeUnSelectedImagePathByFanModeId(deviceAc.currentFanMode);
                            }, ShowErrorMode.YES);

                            return true;
                        }
                        else if (attributeDataObj.AttributeId == 0x1000)
                        {
                            // Swing report: selects the swing button if needed and reskins it from
                            // the current swing mode, whatever the power state, then claims the
                            // report.
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                // 用扫风来控制是否选中
                                if (listControl[0].IsSelected == false)
                                {
                                    listControl[0].IsSelected = true;
                                }

                                listControl[0].SelectedImagePath = DeviceAcDetailCardMethord.GetFanSwingModeSelectedImagePathByFanSwingModeId(deviceAc.currentFanSwingMode);
                                listControl[0].UnSelectedImagePath = DeviceAcDetailCardMethord.GetFanSwingModeUnSelectedImagePathByFanSwingModeId(deviceAc.currentFanSwingMode);
                            }, ShowErrorMode.YES);

                            return true;
                        }
                    }
                }
            }

            // Other report kinds, other clusters, and reports with no claimed attribute end here
            // as not handled.
            return false;
        }
    }
}
