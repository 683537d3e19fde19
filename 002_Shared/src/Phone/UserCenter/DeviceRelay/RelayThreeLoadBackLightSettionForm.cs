/*
 * Reads and edits the backlight settings of the device found by a MAC address: two brightness
 * levels, plus an energy saving mode with an on/off switch and a level. ShowForm collects the
 * devices. InitMiddleFrame first calls GetDeviceDefultData to read both sets of settings from the
 * first device, and builds the page only if both reads succeed. The sliders and the switch write
 * straight into linghtLevelInfo and energyModeInfo and set valueChanged. Save sends both sets back
 * to the same device only when something changed, and closes the form only if the writes succeed.
 */
using System.Collections.Generic;
using ZigBee.Device;
using static ZigBee.Device.Panel;
using Shared.Common;

namespace Shared.Phone.UserCenter.DeviceRelay
{
    public class RelayThreeLoadBackLightSettionForm : EditorCommonForm
    {
        /// <summary>
        /// Holds panelDirectionsLevel and panelBacklightLevel. GetDeviceDefultData fills it and the
        /// two brightness sliders change it.
        /// </summary>
        PanelSwitchLevelInfo linghtLevelInfo;
        /// <summary>
        /// Holds enable, time and level of the energy saving mode. The switch and the energy slider
        /// change enable and level, while time is sent back as it was read.
        /// </summary>
        PanelSaveEnergyModeInfo energyModeInfo;
        /// <summary>
        /// Devices for the MAC. Only the first is read and written, so the list must not be empty.
        /// </summary>
        List<CommonDevice> listDevice;
        /// <summary>
        /// Set by any slider or by the switch. A Save while it is false just closes the form
        /// without writing.
        /// </summary>
        bool valueChanged = false;
        public void ShowForm(string i_deviceMac)
        {
            ScrollEnabled = false;
            listDevice = LocalDevice.Current.GetDevicesByMac(i_deviceMac, true);
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uBackLight)); // 背光设置
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            // If either read fails, the page is not built; by then the progress bar has been
            // closed with ShowReLoadMode.YES.
            bool IsOk = GetDeviceDefultData();
            if (!IsOk)
            {
                return;
            }
            ClearBodyFrame();

            NormalViewControl btnClickStatu = new NormalViewControl(600, 49, true);
            btnClickStatu.X = ControlCommonResourse.XXLeft;
            btnClickStatu.Y = Application.GetRealHeight(207);
            btnClickStatu.TextSize = 12;
            btnClickStatu.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnClickStatu.TextID = R.MyInternationalizationString.uClickStatu;
            bodyFrameLayout.AddChidren(btnClickStatu);

            FrameLayout frameLinght = new FrameLayout();
            frameLinght.Height = Application.GetRealHeight(818);
            frameLinght.Y = Application.GetRealHeight(279);
            frameLinght.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(frameLinght);

            AddSixDryContactProgress(frameLinght);
            AddSevenDryContactProgress(frameLinght);

            // Built after the brightness frame but given the caption and that frame, so it can
            // move them down while the energy mode is on.
            AddEnergyConservationRow(btnClickStatu, frameLinght);

            BottomClickButton btnSave = new BottomClickButton();
            btnSave.TextID = R.MyInternationalizationString.uSave;
            bodyFrameLayout.AddChidren(btnSave);
            btnSave.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                if (valueChanged)
                {
                    ShowProgressBar();
                    // The two writes run in order. If the brightness write fails, the energy write
                    // is skipped and the form stays open.
                    bool isOk = RenvetoDevicePanelLogic.Current.SetDeviceLightSettion(listDevice[0], linghtLevelInfo.panelDirectionsLevel, linghtLevelInfo.panelBacklightLevel);
                    if (!isOk)
                    {
                        CloseProgressBar(ShowReLoadMode.NO);
                        return;
                    }
                    // A failed energy write also keeps the form open, although the brightness
                    // write has already been sent.
                    isOk=RenvetoDevicePanelLogic.Current.SetDeviceEnergyConservationMode(listDevice[0], energyModeInfo.enable, energyModeInfo.time, energyModeInfo.level);
                    CloseProgressBar(ShowReLoadMode.NO);
                    if (!isOk)
                    {
                        return;
                    }
                }
                CloseForm();
            };
        }

        /// <summary>
        /// Builds the energy saving row: a switch and, when it is on, a current-level label and a
        /// slider from 0 to 100%. Turning it on adds 259 to the row height and moves the caption
        /// and the brightness frame down by the same amount, and turning it off reverses both.
        /// </summary>
        void AddEnergyConservationRow(NormalViewControl btnClickStatu,FrameLayout frameLinght)
        {
            FrameRowControl frameBack = new FrameRowControl();
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.UseClickStatu = false;
            frameBack.Height = Application.GetRealHeight(170);
            bodyFrameLayout.AddChidren(frameBack);

            // Both labels are created before the switch handler so that the handler can show and
            // hide them; their layout is set further down.
            NormalViewControl btnProgressView = new NormalViewControl(200, 49, true);

            NormalViewControl btnProgress = new NormalViewControl(200, 49, true);

            frameBack.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uEnergyConservationMode), 400, true);

            MostRightIconControl btnSwitch = frameBack.AddMostRightSwitchIcon();
            btnSwitch.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                btnSwitch.IsSelected = !btnSwitch.IsSelected;
                energyModeInfo.enable = btnSwitch.IsSelected;
                // Example: the collapsed height of 170 plus 259 gives 429. That covers the slider
                // at 253 and the 0%/100% labels, which run from 325 to 374.
                int viewHeight = Application.GetRealHeight(259);
                if (btnSwitch.IsSelected)
                {
                    frameBack.Height += viewHeight;
                    btnClickStatu.Y += viewHeight;
                    frameLinght.Y += viewHeight;
                    btnProgressView.Visible = true;
                    btnProgress.Visible = true;
                }
                else
                {
                    frameBack.Height -= viewHeight;
                    btnClickStatu.Y -= viewHeight;
                    frameLinght.Y -= viewHeight;
                    btnProgressView.Visible = false;
                    btnProgress.Visible = false;
                }
                valueChanged = true;
            };
            // The initial state is applied by assigning IsSelected and by the expansion below, not
            // by calling the click handler, so valueChanged is not set here.
            if (energyModeInfo.enable)
            {
                btnSwitch.IsSelected = true;
            }

            btnProgressView.X = ControlCommonResourse.XXLeft;
            btnProgressView.Y = Application.GetRealHeight(161);
            btnProgressView.TextSize = 12;
            btnProgressView.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnProgressView.TextID = R.MyInternationalizationString.uNowLuminance;
            frameBack.AddChidren(btnProgressView, ChidrenBindMode.BindEvent);
            btnProgressView.Visible = false;

            btnProgress.X = Application.GetRealWidth(222);
            btnProgress.Y = Application.GetRealHeight(158);
            btnProgress.TextSize = 12;
            btnProgress.TextColor = UserCenterColor.Current.TextGrayColor1;
            // Shows the level read from the device; e.g. 40 gives "40%".
            btnProgress.Text = energyModeInfo.level.ToString() + "%";
            frameBack.AddChidren(btnProgress, ChidrenBindMode.BindEvent);
            btnProgress.Visible = false;

            SeekBarControl seekBasr = new SeekBarControl(962);
            seekBasr.Y = Application.GetRealHeight(253);
            seekBasr.ProgressBarColor = 0xFF3E99F4;
            frameBack.AddChidren(seekBasr, ChidrenBindMode.BindEvent);
            // Moving the slider updates the level label and the stored level, and marks the form
            // changed.
            seekBasr.ProgressChangedEvent += (int div, int value) =>
            {
                btnProgress.Text = value.ToString() + "%";
                energyModeInfo.level = value;
                valueChanged = true;
            };
            seekBasr.Progress = energyModeInfo.level;

            NormalViewControl btnMin = new NormalViewControl(200, 49, true);
            btnMin.X = ControlCommonResourse.XXLeft;
            btnMin.Y = Application.GetRealHeight(325);
            btnMin.TextSize = 12;
            btnMin.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMin.Text = "0%";
            frameBack.AddChidren(btnMin, ChidrenBindMode.BindEvent);

            NormalViewControl btnMax = new NormalViewControl(200, 49, true);
            btnMax.X = frameLinght.Width - Application.GetRealWidth(249);
            btnMax.Y = Application.GetRealHeight(325);
            btnMax.TextAlignment = TextAlignment.CenterRight;
            btnMax.TextSize = 12;
            btnMax.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMax.Text = "100%";
            frameBack.AddChidren(btnMax, ChidrenBindMode.BindEvent);

            // An enabled mode read from the device gets the same 259 expansion that the switch
            // applies, done once at build time.
            if (energyModeInfo.enable)
            {
                int viewHeight = Application.GetRealHeight(259);
                frameBack.Height += viewHeight;
                btnClickStatu.Y += viewHeight;
                frameLinght.Y += viewHeight;
                btnProgressView.Visible = true;
                btnProgress.Visible = true;
            }

            // Template mode locks both the slider and the switch.
            if (Config.Instance.Home.IsShowTemplate)
            {
                seekBasr.Enable = false;
                btnSwitch.CanClick = false;
            }
        }

        /// <summary>
        /// Builds the Dry1-6 section at the top of the brightness frame, bound to
        /// panelDirectionsLevel. The caption and current percent sit at 29, the slider at 124, the
        /// 0%/100% labels at 193 and the divider at 311.
        /// </summary>
        void AddSixDryContactProgress(FrameLayout frameLinght)
        {
            NormalViewControl btnCaption = new NormalViewControl(200, 49, true);
            btnCaption.X = ControlCommonResourse.XXLeft;
            btnCaption.Y = Application.GetRealHeight(29);
            btnCaption.TextSize = 12;
            btnCaption.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnCaption.Text = "Dry1-6";
            frameLinght.AddChidren(btnCaption);

            NormalViewControl btnProgress = new NormalViewControl(200, 49, true);
            btnProgress.X = Application.GetRealWidth(204);
            btnProgress.Y = Application.GetRealHeight(29);
            btnProgress.TextSize = 12;
            btnProgress.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnProgress.Text = linghtLevelInfo.panelDirectionsLevel.ToString() + "%";
            frameLinght.AddChidren(btnProgress);

            SeekBarControl seekBasr = new SeekBarControl(962);
            seekBasr.Y = Application.GetRealHeight(124);
            seekBasr.ProgressBarColor = 0xFFFDB500;
            frameLinght.AddChidren(seekBasr);
            // Each move updates the percent label and panelDirectionsLevel, and marks the form
            // changed for Save.
            seekBasr.ProgressChangedEvent += (int div, int value) =>
            {
                btnProgress.Text = value.ToString() + "%";
                linghtLevelInfo.panelDirectionsLevel = value;
                valueChanged = true;
            };
            seekBasr.Progress = linghtLevelInfo.panelDirectionsLevel;

            NormalViewControl btnMin = new NormalViewControl(200, 49, true);
            btnMin.X = ControlCommonResourse.XXLeft;
            btnMin.Y = Application.GetRealHeight(193);
            btnMin.TextSize = 12;
            btnMin.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMin.Text = "0%";
            frameLinght.AddChidren(btnMin);

            NormalViewControl btnMax = new NormalViewControl(200, 49, true);
            btnMax.X = frameLinght.Width - Application.GetRealWidth(249);
            btnMax.Y = Application.GetRealHeight(193);
            btnMax.TextAlignment = TextAlignment.CenterRight;
            btnMax.TextSize = 12;
            btnMax.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMax.Text = "100%";
            frameLinght.AddChidren(btnMax);

            NormalViewControl viewLine = new NormalViewControl(Application.GetRealWidth(965), ControlCommonResourse.BottomLineHeight, false);
            viewLine.Y = Application.GetRealHeight(311);
            viewLine.Gravity = Gravity.CenterHorizontal;
            viewLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            frameLinght.AddChidren(viewLine);

            if (Config.Instance.Home.IsShowTemplate)
            {
                seekBasr.Enable = false;
            }
        }


        /// <summary>
        /// Same layout as the Dry1-6 section moved down by 340 and bound to panelBacklightLevel.
        /// The caption is at 29+340 = 369, the slider at 124+340 = 464, the labels at 193+340 = 533
        /// and the divider at 311+340 = 651.
        /// </summary>
        void AddSevenDryContactProgress(FrameLayout frameLinght)
        {
            NormalViewControl btnCaption = new NormalViewControl(200, 49, true);
            btnCaption.X = ControlCommonResourse.XXLeft;
            btnCaption.Y = Application.GetRealHeight(369);
            btnCaption.TextSize = 12;
            btnCaption.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnCaption.Text = "Dry7";
            frameLinght.AddChidren(btnCaption);

            NormalViewControl btnProgress = new NormalViewControl(200, 49, true);
            btnProgress.X = Application.GetRealWidth(161);
            btnProgress.Y = Application.GetRealHeight(369);
            btnProgress.TextSize = 12;
            btnProgress.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnProgress.Text = linghtLevelInfo.panelBacklightLevel.ToString() + "%";
            frameLinght.AddChidren(btnProgress);

            SeekBarControl seekBasr = new SeekBarControl(962);
            seekBasr.Y = Application.GetRealHeight(464);
            seekBasr.ProgressBarColor = 0xFFFDB500;
            frameLinght.AddChidren(seekBasr);
            // Each move updates the percent label and panelBacklightLevel, and marks the form
            // changed for Save.
            seekBasr.ProgressChangedEvent += (int div, int value) =>
            {
                btnProgress.Text = value.ToString() + "%";
                linghtLevelInfo.panelBacklightLevel = value;
                valueChanged = true;
            };
            seekBasr.Progress = linghtLevelInfo.panelBacklightLevel;

            NormalViewControl btnMin = new NormalViewControl(200, 49, true);
            btnMin.X = ControlCommonResourse.XXLeft;
            btnMin.Y = Application.GetRealHeight(533);
            btnMin.TextSize = 12;
            btnMin.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMin.Text = "0%";
            frameLinght.AddChidren(btnMin);

            NormalViewControl btnMax = new NormalViewControl(200, 49, true);
            btnMax.X = frameLinght.Width - Application.GetRealWidth(249);
            btnMax.Y = Application.GetRealHeight(533);
            btnMax.TextAlignment = TextAlignment.CenterRight;
            btnMax.TextSize = 12;
            btnMax.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnMax.Text = "100%";
            frameLinght.AddChidren(btnMax);

            NormalViewControl viewLine = new NormalViewControl(Application.GetRealWidth(965), ControlCommonResourse.BottomLineHeight, false);
            viewLine.Gravity = Gravity.CenterHorizontal;
            viewLine.Y = Application.GetRealHeight(651);
            viewLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            frameLinght.AddChidren(viewLine);

            if (Config.Instance.Home.IsShowTemplate)
            {
                seekBasr.Enable = false;
            }
        }

        /// <summary>
        /// Reads the light levels and then the energy mode from the first device while a progress
        /// bar shows. A null from either read closes the bar in reload mode and returns false. The
        /// energy read is not made when the light read fails. When both reads return values, the
        /// bar closes normally and the method returns true.
        /// </summary>
        bool GetDeviceDefultData()
        {
            ShowProgressBar();
            linghtLevelInfo = RenvetoDevicePanelLogic.Current.GetDeviceLightSettion(listDevice[0]);
            if (linghtLevelInfo == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }
            energyModeInfo = RenvetoDevicePanelLogic.Current.GetDeviceEnergyConservationMode(listDevice[0]);
            if (energyModeInfo == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }
            CloseProgressBar(ShowReLoadMode.NO);
            return true;
        }
    }
}
