/*
 * Builds a settings screen for one wall panel device, covering night-light mode, proximity sensor,
 * sleep time, screen brightness level and backlight colour. ShowForm creates a Panel target, then
 * InitMiddleFrame waits for GetDeviceDefultData to fill four settings objects before building any
 * controls. Each control's event handlers write straight into those shared objects, so the screen
 * keeps no separate copy of the values. The save button then sends the objects to the device in a
 * fixed order through SavePanelData and closes the form only if every step succeeds.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Webkit;
using Android.Views.InputMethods;
using Android.Animation;

using Shared.Phone;
using Shared.Common;
using ZigBee.Device;
using System.Threading.Tasks;

namespace Shared.Phone.UserCenter.DevicePanel
{
    /// <summary>
    /// 设备亮度调节
    /// </summary>
    public class PanelBrightnessAdjustForm : EditorCommonForm
    {

        #region 私有对象

        /// <summary>
        /// 窗口列表
        /// </summary>
        private VerticalScrolViewLayout listview;

        /// <summary>
        /// Device address that every read and write in this form goes to; ShowForm builds it from
        /// deviceObj.
        /// </summary>
        private ZigBee.Device.Panel panelDevice;
        /// <summary>
        /// 设备对象
        /// </summary>
        private CommonDevice deviceObj;

        /// <summary>
        /// 亮度调节对象
        /// </summary>
        private Panel.PanelSwitchLevelInfo linghtLevelInfo;

        /// <summary>
        /// 接近传感器对象
        /// </summary>
        private Panel.PanelProximitySensorInfo proximitySensorsInfo;

        /// <summary>
        /// 节能模式对象
        /// </summary>
        private Panel.PanelSaveEnergyModeInfo energyModeInfo;

        /// <summary>
        /// 色彩控制对象
        /// </summary>
        private ZigBee.Device.Panel.KeyColorData keyColorData;

        /// <summary>
        /// 回调睡眠时间事件
        /// </summary>
        public Action<int> timeAction;

        /// <summary>
        /// 当前选择的LIST编号
        /// </summary>
        private int nowSelectNo;
        #endregion

        #region 公有属性

        /// <summary>
        /// Created by AddSleepTimeRow, so sleepTimeText can only be read or set after that method
        /// has run.
        /// </summary>
        public NormalViewControl btnSleepTime;

        /// <summary>
        /// 夜光睡眠时间
        /// </summary>
        public string sleepTimeText
        {
            // Both accessors work on btnSleepTime's Text. The row on screen shows a copy of that
            // text taken when the row was built.
            get { return btnSleepTime.Text; }
            set { btnSleepTime.Text = value; }
        }

        #endregion

        #region 初始化 - 功能区

        /// <summary>
        /// 显示窗口
        /// </summary>
        /// <param name="device"></param>
        public void ShowForm(CommonDevice device)
        {
            // Turns off the base form's own scrolling, because the body holds its own
            // VerticalScrolViewLayout.
            base.ScrollEnabled = false;
            deviceObj = device;
            // Builds a new Panel from the chosen device's address and gateway with a fixed
            // endpoint of 200. Every get and set call in this form uses this object, not
            // deviceObj.
            panelDevice = new Panel();
            panelDevice.DeviceAddr = deviceObj.DeviceAddr;
            panelDevice.DeviceEpoint = 200;
            panelDevice.CurrentGateWayId = deviceObj.CurrentGateWayId;

            base.SetTitleText(Language.StringByID(R.MyInternationalizationString.uLightRegulation));//15427 - 亮度调节
            // Starts loading without awaiting it, so ShowForm returns before any data has arrived
            // or any row has been built.
            InitMiddleFrame();
        }

        /// <summary>
        /// 初始化界面中间区域
        /// </summary>
        private async void InitMiddleFrame()
        {
            // All four settings objects must be loaded before any row is built, because every Add
            // method reads them directly.
            bool blGetSceceStatu = await GetDeviceDefultData();//初始化面板转态
            if(blGetSceceStatu == false)
            {
                // On failure GetDeviceDefultData has already closed the progress bar in reload
                // mode, so nothing else is drawn here.
                return;
            }
            ClearBodyFrame();

            //调节列表模块
            listview = new VerticalScrolViewLayout();
            listview.Height = Application.GetRealHeight(1797);
            bodyFrameLayout.AddChidren(listview);

            // Rows are added to the list in this order: night-light, then brightness, then colour
            // (only when allowed), then the spacer. The save button goes into bodyFrameLayout, not
            // into the list, so it stays outside the scrolling area.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                AddEnergyConservationRow();//夜光模式
                AddScreenBrightnesLevelControl();//屏幕亮度调节

                var localMy = Shared.Common.LocalDevice.Current;    //取出设备 
                List<ZigBee.Device.CommonDevice> deviceList = new List<CommonDevice>();
                deviceList.Add(deviceObj);
                // Sorts the single device into a concrete type, which decides below whether the
                // colour row is shown.
                var myInfo = localMy.GetMyDeviceEnumInfo(deviceList);
                //区别在墙的四键开关
                if (myInfo.ConcreteType != DeviceConcreteType.ButtonPanel_SimpleEnvironment)
                {
                    // The colour row is left out only for ButtonPanel_SimpleEnvironment, so
                    // keyColorData is then saved unchanged from what was read.
                    AddColorControl();//空调面板(0x81)暂定需求 2、环境系列四路开关灯光调节的色彩，不进行控制，也不显示。
                }
                // Adds the trailing spacer and sets list scrolling to match the loaded night-light
                // state. The switch handler calls this again whenever it is toggled.
                FinishInitControl(listview, energyModeInfo.enable);
                //底部保存按钮
                BottomClickButton btnSave = new BottomClickButton(907);
                btnSave.TextID = R.MyInternationalizationString.uSave;//15657 保存
                bodyFrameLayout.AddChidren(btnSave);
                btnSave.ButtonClickEvent += (sender, e) =>
                {
                    // Saves using whatever values the handlers have written into the four settings
                    // objects so far.
                    SavePanelData();
                };
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 初始化屏幕亮度调节模块
        /// </summary>
        private void AddScreenBrightnesLevelControl()
        {

            //屏幕亮度
            NormalViewControl LightLevelCaption = new NormalViewControl(600, 58, true);
            LightLevelCaption.X = ControlCommonResourse.XXLeft;
            listview.AddChidren(LightLevelCaption);

            FrameLayout frameBackCon = new FrameLayout();
            frameBackCon.Height = Application.GetRealHeight(429);
            frameBackCon.Y = Application.GetRealHeight(58);
            frameBackCon.BackgroundColor = UserCenterColor.Current.White;
            listview.AddChidren(frameBackCon);

            NormalViewControl btnPanelBrightness = new NormalViewControl(400, 60, true);
            btnPanelBrightness.X = ControlCommonResourse.XXLeft;
            btnPanelBrightness.Y = Application.GetRealHeight(54);
            btnPanelBrightness.TextID = R.MyInternationalizationString.uScreenBrightnesLevel;//16070 面板亮度
            frameBackCon.AddChidren(btnPanelBrightness);

            string strRank = Language.StringByID(R.MyInternationalizationString.uRank);//16071级

            NormalViewControl btnLevel = new NormalViewControl(167, 60, true);
            btnLevel.X = Application.GetRealWidth(855);
            btnLevel.Y = Application.GetRealHeight(54);
            btnLevel.TextAlignment = TextAlignment.Right;
            btnLevel.TextColor = UserCenterColor.Current.TextGrayColor1;
            frameBackCon.AddChidren(btnLevel);


            NormalViewControl btnProgress = new NormalViewControl(200, 50, true);
            btnProgress.X = ControlCommonResourse.XXLeft;
            btnProgress.Y = Application.GetRealHeight(157);
            btnProgress.TextSize = 12;
            btnProgress.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnProgress.TextID = R.MyInternationalizationString.uNowLuminance;
            frameBackCon.AddChidren(btnProgress);

            NormalViewControl btnProgress1 = new NormalViewControl(200, 50, true);
            btnProgress1.X = Application.GetRealWidth(222);
            btnProgress1.Y = Application.GetRealHeight(157);
            btnProgress1.TextSize = 12;
            btnProgress1.TextColor = UserCenterColor.Current.TextGrayColor1;
            frameBackCon.AddChidren(btnProgress1);


            // The slider runs from 0 to 5, but 0 is treated as level 1 throughout, so only five
            // levels are ever shown or sent.
            SeekBarControl seekBar1 = new SeekBarControl(962);
            seekBar1.SeekBarPadding = 25;
            seekBar1.MaxValue = 5;
            seekBar1.ProgressBarColor = 0xFF3E99F4;
            seekBar1.Y = Application.GetRealHeight(253);
            frameBackCon.AddChidren(seekBar1);
            // Maps the slider step to a device value in steps of 20. For example, step 3 sets
            // panelDirectionsLevel to 60 and shows "3" plus the rank suffix. Step 0 gives the same
            // result as step 1.
            seekBar1.ProgressChangedEvent += (div, value) =>
            {

                if (value == 0)
                {
                    btnProgress1.Text = (value + 1).ToString();
                }
                else
                {
                    btnProgress1.Text = (value).ToString();
                }
                switch (value)
                {
                    case 0:
                        linghtLevelInfo.panelDirectionsLevel = Convert.ToInt32(20 );
                        btnLevel.Text = "1" + strRank;
                        break;
                    case 1:
                        linghtLevelInfo.panelDirectionsLevel = Convert.ToInt32(20 );
                        btnLevel.Text = "1" + strRank;
                        break;
                    case 2:
                        linghtLevelInfo.panelDirectionsLevel = Convert.ToInt32(40 );
                        btnLevel.Text = "2" + strRank;
                        break;
                    case 3:
                        linghtLevelInfo.panelDirectionsLevel = Convert.ToInt32(60 );
                        btnLevel.Text = "3" + strRank;
                        break;
                    case 4:
                        linghtLevelInfo.panelDirectionsLevel = Convert.ToInt32(80 );
                        btnLevel.Text = "4" + strRank;
                        break;
                    case 5:
                        linghtLevelInfo.panelDirectionsLevel = Convert.ToInt32(100 );
                        btnLevel.Text = "5" + strRank;
                        break;
                }
                // Locks list scrolling while the thumb is being dragged. The first stop-tracking
                // handler unlocks it again.
                listview.ScrollEnabled = false;
            };
            seekBar1.OnStopTrackingTouchEvent += (sender, e) =>
            {
                listview.ScrollEnabled = true;
            };

            // When the drag ends at 0, the thumb snaps back to 1, so the slider never rests below
            // the lowest shown level.
            seekBar1.OnStopTrackingTouchEvent += (div, value) =>
            {
                if (value == 0)
                {
                    seekBar1.Progress = 1;
                }
                else
                {
                    seekBar1.Progress = value;
                }

            };
            // Turns the stored 0–100 value into a step by rounding up to the next multiple of 20.
            // For example, 45 falls in (40,60] and becomes step 3, and 0 through 20 become step 1.
            // Values outside 0–100 fall to the last branch and also show step 1.
            if (linghtLevelInfo.panelDirectionsLevel <= 20 && linghtLevelInfo.panelDirectionsLevel >= 0)
            {
                btnLevel.Text = "1" + strRank;
                btnProgress1.Text = "1";
                seekBar1.Progress = 1;
            }
            else if (linghtLevelInfo.panelDirectionsLevel <= 40 && linghtLevelInfo.panelDirectionsLevel > 20)
            {
                btnLevel.Text = "2" + strRank;
                btnProgress1.Text = "2";
                seekBar1.Progress = 2;
            }
            else if (linghtLevelInfo.panelDirectionsLevel <= 60 && linghtLevelInfo.panelDirectionsLevel > 40)
            {
                btnLevel.Text = "3" + strRank;
                btnProgress1.Text = "3";
                seekBar1.Progress = 3;
            }
            else if (linghtLevelInfo.panelDirectionsLevel <= 80 && linghtLevelInfo.panelDirectionsLevel > 60)
            {
                btnLevel.Text = "4" + strRank;
                btnProgress1.Text = "4";
                seekBar1.Progress = 4;
            }
            else if (linghtLevelInfo.panelDirectionsLevel <= 100 && linghtLevelInfo.panelDirectionsLevel > 80)
            {
                btnLevel.Text = "5" + strRank;
                btnProgress1.Text = "5";
                seekBar1.Progress = 5;
            }
            else
            {
                btnLevel.Text = "1" + strRank;
                btnProgress1.Text = "1";
                seekBar1.Progress = 1;
            }

            NormalViewControl lblGrey = new NormalViewControl(200, 50, true);
            lblGrey.X = ControlCommonResourse.XXLeft;
            lblGrey.Y = Application.GetRealHeight(322);
            lblGrey.TextSize = 12;
            lblGrey.TextColor =UserCenterColor.Current.TextGrayColor3;
            lblGrey.Text = "1";
            frameBackCon.AddChidren(lblGrey);

            NormalViewControl lblGreyRight = new NormalViewControl(100, 50, true);
            // Right-aligns the "5" label against the frame's right margin, matching the "1" label
            // on the left.
            lblGreyRight.X = frameBackCon.Width - ControlCommonResourse.XXLeft - Shared.Application.GetRealWidth(100);
            lblGreyRight.Y = Application.GetRealHeight(322);
            lblGreyRight.TextAlignment = TextAlignment.Right;
            lblGreyRight.TextSize = 12;
            lblGreyRight.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblGreyRight.Text = "5";
            frameBackCon.AddChidren(lblGreyRight);

        }

        /// <summary>
        /// 初始化色彩控制模块
        /// </summary>
        private void AddColorControl()
        {
            //Color模块 
            NormalViewControl ColorCaption = new NormalViewControl(600, 58, true);
            ColorCaption.X = ControlCommonResourse.XXLeft;
            listview.AddChidren(ColorCaption);


            FrameLayout frameBackCon = new FrameLayout();
            frameBackCon.Y = Application.GetRealHeight(490);
            frameBackCon.Height = Application.GetRealHeight(170);
            frameBackCon.BackgroundColor = UserCenterColor.Current.White;
            listview.AddChidren(frameBackCon);

            NormalViewControl btnSleepColorShow = new NormalViewControl(400, 60, true);
            btnSleepColorShow.X = ControlCommonResourse.XXLeft;
            btnSleepColorShow.Y = Application.GetRealHeight(54);
            btnSleepColorShow.Gravity = Gravity.CenterVertical;
            btnSleepColorShow.TextID = R.MyInternationalizationString.BackgroundLightColor;
            frameBackCon.AddChidren(btnSleepColorShow);

            FrameLayoutStatuControl btnSelectColor = new FrameLayoutStatuControl(0);
            btnSelectColor.UseClickStatu = false;
            btnSelectColor.Width = Application.GetRealHeight(262);
            btnSelectColor.Height = GetPictrueRealSize(79);
            btnSelectColor.Y = Application.GetRealHeight(26);
            // Places the picker button against the right margin of the list, using the same 262 as
            // its own width.
            btnSelectColor.X = listview.Width - ControlCommonResourse.XXLeft - Shared.Application.GetRealHeight(262);
            frameBackCon.AddChidren(btnSelectColor);

            NormalViewControl toActiveTextShow = new NormalViewControl(Application.GetRealHeight(110), GetPictrueRealSize(49), false);
            toActiveTextShow.Gravity = Gravity.CenterVertical;
            toActiveTextShow.TextAlignment = TextAlignment.Right;
            toActiveTextShow.TextSize = 12;
            toActiveTextShow.Y = Application.GetRealHeight(5);
            toActiveTextShow.TextColor = UserCenterColor.Current.TextGrayColor1;
            toActiveTextShow.TextID = R.MyInternationalizationString.uColor;
            btnSelectColor.AddChidren(toActiveTextShow, ChidrenBindMode.BindEvent);

            //选择区域
            int R1 = System.Convert.ToInt32(keyColorData.OpenColorR, 16);
            int G1 = Convert.ToInt32(keyColorData.OpenColorG, 16);
            int B1 = Convert.ToInt32(keyColorData.OpenColorB,16);
           
            uint color = GetColorByRGB((byte)R1, (byte)G1, (byte)B1);

            FrameLayoutStatuControl btnColorShow = new FrameLayoutStatuControl(0);
            btnColorShow.UseClickStatu = false;
            btnColorShow.Height = GetPictrueRealSize(79);
            btnColorShow.Width = GetPictrueRealSize(79);
            btnColorShow.X = toActiveTextShow.Right + Application.GetRealHeight(18);
            btnColorShow.Radius = (uint)GetPictrueRealSize(79) / 2;
            btnColorShow.BorderWidth = 1;
            btnColorShow.BorderColor = 0xFFCCCCCC;
            btnSelectColor.AddChidren(btnColorShow, ChidrenBindMode.NotBind);

            // Insets the inner swatch by 7 picture units on each side. A 79-unit ring therefore
            // holds a 65-unit circle, and half the width is used as the radius to make it round.
            int width = btnColorShow.Height - GetPictrueRealSize(7) - GetPictrueRealSize(7);

            NormalViewControl btnColor = new NormalViewControl(width, width, false);
            btnColor.Gravity = Gravity.CenterHorizontal;
            btnColor.Radius = (uint)width / 2;

            btnColor.BackgroundColor = color;

            btnColorShow.AddChidren(btnColor, ChidrenBindMode.NotBind);

            // Gives btnColorShow the BindEvent mode only after its inner swatch has been added
            // with NotBind, matching the mode used for the caption and arrow.
            btnSelectColor.ChangedChidrenBindMode(btnColorShow, ChidrenBindMode.BindEvent);

            NormalViewControl btnRight2 = new NormalViewControl(GetPictrueRealSize(58), GetPictrueRealSize(58), false);
            btnRight2.UnSelectedImagePath = "Item/RightNext.png";
            btnRight2.Y = Application.GetRealHeight(5);
            btnRight2.X = btnSelectColor.Width - GetPictrueRealSize(58);
            btnSelectColor.AddChidren(btnRight2, ChidrenBindMode.BindEvent);
            btnRight2.Y = btnRight2.Y + GetPictrueRealSize(8);

            // Each click opens a new picker seeded with R1, G1 and B1. Because the finish handler
            // updates these captured locals, a later click starts from the last chosen colour.
            btnSelectColor.ButtonClickEvent += (sender, e) =>
            {
                PanelColorSelectForm colorSelectForm = new PanelColorSelectForm();
                colorSelectForm.AddForm(R1, G1, B1);
                colorSelectForm.FinishSelectColorEvent += (Rcolor, Gcolor, Bcolor) =>
                {
                    R1 = Rcolor;
                    G1 = Gcolor;
                    B1 = Bcolor;
                    // Writes the choice back as lowercase hex without padding. For example, 10
                    // becomes "a", which the base-16 parse above still reads as 10.
                    keyColorData.OpenColorR = Convert.ToString(Rcolor, 16);
                    keyColorData.OpenColorG = Convert.ToString(Gcolor, 16);
                    keyColorData.OpenColorB = Convert.ToString(Bcolor, 16);
                    // Updates only the on-screen swatch. The device gets the colour through
                    // SetPanelColorInfo when Save is pressed.
                    btnColor.BackgroundColor = GetColorByRGB((byte)Rcolor, (byte)Gcolor, (byte)Bcolor);
                };
            };

        }

        /// <summary>
        /// 初始化节能控制模块
        /// </summary>
        private void AddEnergyConservationRow()
        {
            // Outer night-light row, 170 tall when collapsed. The threshold, proximity, divider
            // and sleep-time parts are placed at Y offsets past 170, inside the 614 that is added
            // when the mode is on.
            FrameRowControl frameBack = new FrameRowControl(0);
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.UseClickStatu = false;
            frameBack.Height = Application.GetRealHeight(170);
            listview.AddChidren(frameBack);
            frameBack.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uEnergyConservationMode), 400, true);//15431夜光模式

            var btnSwitch = frameBack.AddMostRightSwitchIcon();
            // Toggling the switch changes the shared enable flag, grows or shrinks the row by 614,
            // and resets the spacer and scrolling. Adding and removing the same amount keeps
            // repeated toggles balanced.
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                btnSwitch.IsSelected = !btnSwitch.IsSelected;
                this.energyModeInfo.enable = btnSwitch.IsSelected;
                int changeHeight = Application.GetRealHeight(614);
                if (btnSwitch.IsSelected)
                {
                    frameBack.Height = frameBack.Height + changeHeight;

                }
                else
                {
                    frameBack.Height = frameBack.Height - changeHeight;
                }

                FinishInitControl(listview, this.energyModeInfo.enable);

            };
            // Sets the switch to match the loaded state without running the click handler, so the
            // height has to be matched separately below.
            if (energyModeInfo.enable)
            {
                btnSwitch.IsSelected = true;
            }

            //阈值模块 
            NormalViewControl btnThreshold = new NormalViewControl(200, 49, true);
            btnThreshold.X = ControlCommonResourse.XXLeft;
            btnThreshold.Y = Application.GetRealHeight(164);
            btnThreshold.TextSize = 12;
            btnThreshold.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnThreshold.TextID = R.MyInternationalizationString.uNowLuminance;//15675阈值
            frameBack.AddChidren(btnThreshold, ChidrenBindMode.BindEvent);

            NormalViewControl btnProgress1 = new NormalViewControl(200, 49, true);
            btnProgress1.X = Application.GetRealWidth(222);
            btnProgress1.Y = Application.GetRealHeight(164);
            btnProgress1.TextSize = 12;
            btnProgress1.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnProgress1.Text = energyModeInfo.level.ToString() + "%";
            frameBack.AddChidren(btnProgress1, ChidrenBindMode.BindEvent);


            SeekBarControl seekBar1 = new SeekBarControl(962);
            seekBar1.Y = Application.GetRealHeight(253);
            seekBar1.ProgressBarColor = 0xFF3E99F4;
            seekBar1.SeekBarPadding = 25;
            frameBack.AddChidren(seekBar1, ChidrenBindMode.BindEvent);
            // Shows and stores the raw slider value as the threshold percent. For example, 35
            // shows "35%" and sets energyModeInfo.level to 35.
            seekBar1.ProgressChangedEvent += (div, value) =>
            {
                btnProgress1.Text = value.ToString() + "%";
                energyModeInfo.level = value;
                listview.ScrollEnabled = false;
            };
            seekBar1.OnStopTrackingTouchEvent += (sender, e) =>
            {
                listview.ScrollEnabled = true;
            };
            // Sets the starting position from the loaded level after the handler is attached, so
            // the label is likely refreshed from it too.
            seekBar1.Progress = energyModeInfo.level;


            NormalViewControl lblGrey = new NormalViewControl(200, 49, true);
            lblGrey.X = ControlCommonResourse.XXLeft;
            lblGrey.Y = Application.GetRealHeight(325);
            lblGrey.TextSize = 12;
            lblGrey.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblGrey.Text = "0%";
            frameBack.AddChidren(lblGrey, ChidrenBindMode.BindEvent);

            NormalViewControl lblGreyRight = new NormalViewControl(200, 49, true);
            // Places the "100%" label 249 width units in from the list's right edge; its text is
            // right-aligned.
            lblGreyRight.X = listview.Width - Application.GetRealWidth(249);
            lblGreyRight.Y = Application.GetRealHeight(325);
            lblGreyRight.TextAlignment = TextAlignment.Right;
            lblGreyRight.TextSize = 12;
            lblGreyRight.TextColor = UserCenterColor.Current.TextGrayColor3;
            lblGreyRight.Text = "100%";
            frameBack.AddChidren(lblGreyRight, ChidrenBindMode.BindEvent);


            // When the mode is already on after loading, this grows the row by the same 614 that
            // the switch handler adds. For example, 170 + 614 = 784, which equals the bottom of
            // the sleep-time row (614 + 170).
            if (energyModeInfo.enable == true)
            {

                int changeHeight = Application.GetRealHeight(614);

                frameBack.Height = frameBack.Height + changeHeight;
            }

            // Nests the proximity row at Y 443 inside the night-light row, so it is visible only
            // when the row is expanded.
            AddProximitySensorsRow(frameBack);//家用加载接近传感器

            NormalViewControl btnRowBottomLine = new NormalViewControl(965, 5, true);
            btnRowBottomLine.Height = 1;
            btnRowBottomLine.X = Application.GetRealWidth(52);
            // Divider at Y 611, just above the sleep-time row that starts at 614.
            btnRowBottomLine.Y = Application.GetRealHeight(611);
            btnRowBottomLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            frameBack.AddChidren(btnRowBottomLine, ChidrenBindMode.BindEvent);

            // The sleep-time row is nested inside the night-light row as well, below the divider.
            AddSleepTimeRow(frameBack);
        }

        /// <summary>
        /// 显示接近传感器行（夜光模式打开才显示）
        /// </summary>
        /// <param name="frameRowControl"></param>
        private void AddProximitySensorsRow(FrameRowControl frameRowControl)
        {
            // Nested row whose switch writes only to proximitySensorsInfo.enable. SavePanelData
            // sends that flag to the device later.
            FrameRowControl frameBack = new FrameRowControl(0);
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.UseClickStatu = false;
            frameBack.Y = Application.GetRealHeight(443);
            frameBack.Height = Application.GetRealHeight(170);
            frameRowControl.AddChidren(frameBack, ChidrenBindMode.BindEvent);
            frameBack.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.ProximitySensors), 400, true);//231接近传感器

            var btnSwitch = frameBack.AddMostRightSwitchIcon();
            btnSwitch.ButtonClickEvent += (sender, e) =>
            {
                btnSwitch.IsSelected = !btnSwitch.IsSelected;
                this.proximitySensorsInfo.enable = btnSwitch.IsSelected;
            };
            // Sets the switch from the loaded state without firing the click handler, so the
            // stored flag stays as it was read.
            if (proximitySensorsInfo.enable == true)
            {
                btnSwitch.IsSelected = true;
            }
        }

        /// <summary>
        /// 显示睡眠时间行（夜光模式的－阈值的下面）
        /// </summary>
        /// <param name="frameRowControl"></param>
        private void AddSleepTimeRow(FrameRowControl frameRowControl)
        {
            // Builds the sleep-time row at Y 614 inside the given parent. timeAction calls this
            // method again to draw a fresh row with updated text.
            FrameRowControl frameBack = new FrameRowControl(0);
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.UseClickStatu = false;
            frameBack.Y = Application.GetRealHeight(614);
            frameBack.Height = Application.GetRealHeight(170);
            frameRowControl.AddChidren(frameBack, ChidrenBindMode.BindEvent);
            frameBack.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.SleepTime), 400, true);//334睡眠时间

            frameBack.AddRightArrow();
            btnSleepTime = new NormalViewControl(700, true);
            // Turns the stored seconds into a display text and a list index: 15 gives "15s" and 0,
            // 60 gives "1min" and 1, 300 gives "5min" and 2. Any other value leaves both the text
            // and nowSelectNo as they were.
            switch (energyModeInfo.time)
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
            // Passes the text as a string, so the row shows the value from this moment. That is
            // why a changed selection rebuilds the row instead of just setting sleepTimeText.
            frameBack.AddMostRightView(this.sleepTimeText, 700, true);
            // Clearing the delegate first leaves exactly one handler attached, the one bound to
            // the row built most recently.
            timeAction = null;
            // The lambda's nowSelectNo is its own parameter and hides the field of the same name.
            // Index 0, 1 or 2 becomes 15, 60 or 300 seconds, and any other index leaves
            // energyModeInfo.time unchanged.
            timeAction += (nowSelectNo) =>
            {
                switch (nowSelectNo)
                {
                    case 0:
                        energyModeInfo.time = 15;
                        break;
                    case 1:
                        energyModeInfo.time = 60;
                        break;
                    case 2:
                        energyModeInfo.time = 300;
                        break;
                    default:
                        break;
                }
                AddSleepTimeRow(frameRowControl);
            };
            frameBack.ButtonClickEvent += (sender, e) =>
            {
                ShowSelectDeviceSleepTimeListForm();//睡眠时间设定集合
            };
        }

        /// <summary>
        /// 显示设备睡眠时间列表【复用组态模块】
        /// </summary>
        public void ShowSelectDeviceSleepTimeListForm()
        {
            // The order of these three texts must match the index mapping in AddSleepTimeRow and
            // timeAction.
            List<string> listText = new List<string>();
            listText.Add("15s");
            listText.Add("1min");
            listText.Add("5min");
            string rightText = Language.StringByID(R.MyInternationalizationString.SleepTime);
            BottomItemSelectForm selectForm = new BottomItemSelectForm();
            selectForm.CancelCallEvent = false;
            // Opens the list with the current index pre-selected.
            selectForm.AddForm(rightText, listText, null, nowSelectNo);
            selectForm.FinishSelectEvent += (selectNo) =>
            {
                // Choosing the item that is already selected does nothing, so the row is not
                // rebuilt.
                if (selectNo == this.nowSelectNo)
                {
                    return;
                }
                // An index of -1 clears the text. Any other index picks the matching text before
                // timeAction turns the index into seconds and rebuilds the row.
                sleepTimeText = selectNo == -1 ? string.Empty : listText[selectNo];
                nowSelectNo = selectNo;
                timeAction?.Invoke(nowSelectNo);
            };
        }
        #endregion

        #region 功能区 - 数据交互

        /// <summary>
        /// 获取界面相关数据
        /// </summary>
        /// <returns></returns>
        private async Task<bool> GetDeviceDefultData()
        {
            // Reads the four settings in a fixed order. The first null stops the sequence, closes
            // the progress bar in reload mode and returns false, so later settings are not
            // requested.
            ShowProgressBar(string.Empty);

            linghtLevelInfo = RenvetoDevicePanelLogic.Current.GetDeviceLightSettion(panelDevice);
            if (linghtLevelInfo == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }
            // This is the only read that is awaited; the other three return their results
            // directly.
            proximitySensorsInfo = await RenvetoDevicePanelLogic.Current.GetDeviceProximitySensorsSettion(panelDevice);
            if (proximitySensorsInfo == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            energyModeInfo = RenvetoDevicePanelLogic.Current.GetDeviceEnergyConservationMode(panelDevice);
            if (energyModeInfo == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            keyColorData = RenvetoDevicePanelLogic.Current.GetPanelColorInfo(panelDevice);
            if (keyColorData == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            // Reached only when all four objects are non-null, which the Add methods need before
            // they can build their rows.
            CloseProgressBar(ShowReLoadMode.NO);
            return true;
        }

        /// <summary>
        /// 保存面板数据
        /// </summary>
        private async void SavePanelData()
        {
            // Writes night-light, then proximity, then brightness, then colour. It stops at the
            // first failure and leaves the form open, so earlier successful writes stay on the
            // device.
            ShowProgressBar(string.Empty);
            //夜光模式数据保存
            var resultEnergy = RenvetoDevicePanelLogic.Current.SetDeviceEnergyConservationMode(panelDevice, energyModeInfo.enable, energyModeInfo.time, energyModeInfo.level);
            if (resultEnergy == false)
            {
                CloseProgressBar(ShowReLoadMode.NO);
                return;
            }
            //接近传感器数据保存
            var resultProximitySensors = await RenvetoDevicePanelLogic.Current.SetProximitySensorStatus(panelDevice, proximitySensorsInfo.enable);
            if (resultProximitySensors == false)
            {
                CloseProgressBar(ShowReLoadMode.NO);
                return;
            }
            //亮度模块数据保存
            var resultLight = RenvetoDevicePanelLogic.Current.SetDeviceLightSettion(panelDevice, linghtLevelInfo.panelDirectionsLevel, linghtLevelInfo.panelBacklightLevel);
            if (resultLight == false)
            {
                CloseProgressBar(ShowReLoadMode.NO);
                return;
            }
            //色彩控制模块保存
            var resultColor = RenvetoDevicePanelLogic.Current.SetPanelColorInfo(panelDevice, keyColorData);

            // The progress bar closes before the colour result is checked, so both outcomes end
            // with it hidden.
            CloseProgressBar(ShowReLoadMode.NO);
            if (resultColor == false)
            {
                return;
            }

            // Reached only when all four writes report success.
            CloseForm();
        }

        /// <summary>
        /// 完成界面加载
        /// </summary>
        /// <param name="listview"></param>
        /// <param name="enable"></param>
        public void FinishInitControl(VerticalScrolViewLayout listview, bool enable = false)
        {
            // Each call appends a new spacer tagged "移除容器" at the end of the list.
            FrameLayout removeFrame = new FrameLayout();
            listview.AddChidren(removeFrame);
            removeFrame.Tag = "移除容器";

            if (enable == true)
            {
                listview.ScrollEnabled = true;
                // When night-light is on, the spacer's height gives the expanded list extra room
                // to scroll.
                removeFrame.Height = Application.GetRealHeight(464);
            }
            else
            {
                // When night-light is off, the list is asked to remove the tagged views, including
                // the spacer just added, and scrolling is turned off.
                listview.RemoveViewByTag("移除容器");
                listview.ScrollEnabled = false;
            }
        }
        #endregion


        #region 功能区 - 2020.8.12新增

        /// <summary>
        /// RGB转颜色
        /// </summary>
        /// <param name="R"></param>
        /// <param name="G"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        private uint GetColorByRGB(byte R, byte G, byte B)
        {
            // Packs the colour as opaque ARGB. For example, R 255, G 128, B 0 gives 0xFF000000 +
            // 255×65536 + 128×256 + 0 = 0xFFFF8000.
            return (uint)(0xff000000 + R * 256 * 256 + G * 256 + B);
        }

        #endregion

    }
}
