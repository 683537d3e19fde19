/*
 * Shows and edits a relay panel's two light levels and its energy-saving mode for the device found
 * by MAC. ShowForm loads the device list and type info, then InitMiddleFrame reads the current
 * settings from the device before it builds any controls; if either read fails, no body is built.
 * The sliders, the switch and the sleep-time picker write straight into the shared linghtLevelInfo
 * and energyModeInfo objects and set valueChanged. Save sends the light levels first and the
 * energy mode second, and closes the form only when both succeed. When
 * Config.Instance.Home.IsShowTemplate is true, the controls are built but editing is disabled.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.R;
using ZigBee.Device;
using static ZigBee.Device.Panel;

namespace Shared.Phone.UserCenter.DeviceRelay
{
    public class RelayNationalBackLightSettionForm : EditorCommonForm
    {
        /// <summary>
        /// Filled by GetDeviceDefultData, changed in place by both sliders, and sent back as-is on
        /// save. For Relay_NationalThreeLoadTenA no second slider exists, so panelBacklightLevel
        /// goes back unchanged from the read.
        /// </summary>
        private PanelSwitchLevelInfo linghtLevelInfo;
        /// <summary>
        /// Read after linghtLevelInfo; enable, level and time are edited by the switch, the slider
        /// and the sleep-time picker, and all three are sent together on save.
        /// </summary>
        private PanelSaveEnergyModeInfo energyModeInfo;

        /// <summary>
        /// Devices sharing the MAC; only element 0 is read from and written to, so the list must
        /// not be empty.
        /// </summary>
        private List<CommonDevice> listDevice;
        private DeviceEnumInfo deviceEnumInfo;

        /// <summary>
        /// Set by any edit; when it is still false, Save closes the form without any device call.
        /// </summary>
        private bool valueChanged;
        public void ShowForm(string i_deviceMac)
        {
            ScrollEnabled = false;
            listDevice = LocalDevice.Current.GetDevicesByMac(i_deviceMac, true);
            // The concrete type chosen here decides between the one-slider and two-slider layouts.
            deviceEnumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(listDevice);
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uBackLight));
            InitMiddleFrame();
        }

     

        private void InitMiddleFrame()
        {
            // Blocks on the device reads; on failure the progress bar was closed with
            // ShowReLoadMode.YES and the body is left unbuilt.
            var result = GetDeviceDefultData();
            if (false == result)
            {
                return;
            }

            ClearBodyFrame();

            // Its Y, like frameLinght's Y, is shifted by AddEnergyConservationRow while the energy
            // panel is expanded, so both stay below it.
            var btnClickStatu = new NormalViewControl(600, 49, true);
            btnClickStatu.X = ControlCommonResourse.XXLeft;
            btnClickStatu.Y = Application.GetRealHeight(207);
            btnClickStatu.TextSize = 12;
            btnClickStatu.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnClickStatu.TextID = R.MyInternationalizationString.uClickStatu;
            bodyFrameLayout.AddChidren(btnClickStatu);

            var frameLinght = new FrameLayout();
            // 334 fits only the first slider; the second slider's controls reach down to 651, so
            // the frame grows to 748 when it is added.
            frameLinght.Height = Application.GetRealHeight(334);
            frameLinght.Y = Application.GetRealHeight(279);
            frameLinght.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(frameLinght);

            this.AddSixDryContactProgress(frameLinght);
            if (deviceEnumInfo.ConcreteType != DeviceConcreteType.Relay_NationalThreeLoadTenA)
            {
                frameLinght.Height = Application.GetRealHeight(748);
                this.AddSevenDryContactProgress(frameLinght);
            }

            // Runs after both frames exist because it moves btnClickStatu and frameLinght by the
            // expanded height.
            this.AddEnergyConservationRow(btnClickStatu, frameLinght);

            var btnBottomButton = new BottomClickButton(907);
            btnBottomButton.TextID = R.MyInternationalizationString.uSave;
            bodyFrameLayout.AddChidren(btnBottomButton);
            // result is captured from InitMiddleFrame and reused for both device writes.
            btnBottomButton.ButtonClickEvent += (sender, e) =>
            {
                if (false == this.valueChanged)
                {
                    this.CloseForm();
                    return;
                }

                this.ShowProgressBar();
                // The light levels are written first; if this fails, the energy mode is not sent
                // and the form stays open with the edits kept.
                result = RenvetoDevicePanelLogic.Current.SetDeviceLightSettion(this.listDevice[0], this.linghtLevelInfo.panelDirectionsLevel, this.linghtLevelInfo.panelBacklightLevel);
                if (false == result)
                {
                    this.CloseProgressBar(ShowReLoadMode.NO);
                    return;
                }

                // The progress bar is closed before the result is checked, so it goes away on
                // success and on failure.
                result = RenvetoDevicePanelLogic.Current.SetDeviceEnergyConservationMode(this.listDevice[0], this.energyModeInfo.enable, this.energyModeInfo.time, this.energyModeInfo.level);
                this.CloseProgressBar(ShowReLoadMode.NO);
                if (false == result)
                {
                    return;
                }

                this.CloseForm();
            };
        }

        /// <summary>
        /// Builds the energy-saving row with a switch, a level slider and a sleep-time row. Turning
        /// it on grows the row and moves the controls below it down.
        /// </summary>
        private void AddEnergyConservationRow(NormalViewControl btnClickStatu, FrameLayout frameLinght)
        {
            var frameBack = new FrameRowControl(0);
            frameBack.BackgroundColor = UserCenterColor.Current.White;
            frameBack.UseClickStatu = false;
            frameBack.Height = Application.GetRealHeight(170);
            bodyFrameLayout.AddChidren(frameBack);
            var btnProgressView1 = new NormalViewControl(200, 49, true);
            var btnProgress1 = new NormalViewControl(200, 49, true);

            frameBack.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uEnergyConservationMode), 400, true);
            var btnSwitch = frameBack.AddMostRightSwitchIcon();
            btnSwitch.ButtonClickEvent += (object sender, MouseEventArgs e) =>
            {
                btnSwitch.IsSelected = !btnSwitch.IsSelected;
                this.energyModeInfo.enable = btnSwitch.IsSelected;

                // Extra height of the expanded panel: the slider area plus one list row for the
                // sleep-time row. Toggling on adds it to frameBack and moves the label and light
                // frame down by it; toggling off takes away the same amount, so the layout returns
                // to where it was.
                var addHeight = Application.GetRealHeight(282) + ControlCommonResourse.ListViewRowHeight;
                if (true == btnSwitch.IsSelected)
                {
                    frameBack.Height += addHeight;

                    btnClickStatu.Y += addHeight;
                    frameLinght.Y += addHeight;

                    btnProgressView1.Visible = true;
                    btnProgress1.Visible = true;
                }
                else
                {
                    frameBack.Height -= addHeight;

                    btnClickStatu.Y -= addHeight;
                    frameLinght.Y -= addHeight;

                    btnProgressView1.Visible = false;
                    btnProgress1.Visible = false;
                }

                this.valueChanged = true;
            };

            // Only sets the switch state; the matching growth for a mode that is already on is
            // applied by the block further down, after the children exist.
            if (energyModeInfo.enable)
            {
                btnSwitch.IsSelected = true;
            }

            btnProgressView1.X = ControlCommonResourse.XXLeft;
            btnProgressView1.Y = Application.GetRealHeight(161);
            btnProgressView1.TextSize = 12;
            btnProgressView1.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnProgressView1.TextID = R.MyInternationalizationString.uNowLuminance;

            // BindEvent ties these children to the row's event handling, unlike the sleep-time
            // row, which is added with NotBind.
            frameBack.AddChidren(btnProgressView1, ChidrenBindMode.BindEvent);
            btnProgressView1.Visible = false;

            btnProgress1.X = Application.GetRealWidth(222);
            btnProgress1.Y = Application.GetRealHeight(158);
            btnProgress1.TextSize = 12;
            btnProgress1.TextColor = UserCenterColor.Current.TextGrayColor1;
            // Starts from the level read from the device so the label matches the slider before
            // any drag.
            btnProgress1.Text = this.energyModeInfo.level.ToString() + "%";
            frameBack.AddChidren(btnProgress1, ChidrenBindMode.BindEvent);
            btnProgress1.Visible = false;

            var seekBarControl1 = new SeekBarControl(962);
            seekBarControl1.Y = Application.GetRealHeight(253);
            seekBarControl1.ProgressBarColor = 0xFF3E99F4;
            frameBack.AddChidren(seekBarControl1, ChidrenBindMode.BindEvent);

            // Each drag writes the new level straight into energyModeInfo.level, which is sent on
            // save.
            seekBarControl1.ProgressChangedEvent += (int div, int value) =>
            {
                btnProgress1.Text = value.ToString() + "%";
                this.energyModeInfo.level = value;
                this.valueChanged = true;
            };
            seekBarControl1.Progress = this.energyModeInfo.level;

            var progressViewEnd2 = new NormalViewControl(200, 49, true);
            progressViewEnd2.X = ControlCommonResourse.XXLeft;
            progressViewEnd2.Y = Application.GetRealHeight(325);
            progressViewEnd2.TextSize = 12;
            progressViewEnd2.TextColor = UserCenterColor.Current.TextGrayColor3;
            progressViewEnd2.Text = "0%";
            frameBack.AddChidren(progressViewEnd2, ChidrenBindMode.BindEvent);

            var progressViewEnd3 = new NormalViewControl(200, 49, true);
            // Right-aligned end label, placed by frameLinght's width because frameBack spans the
            // same width.
            progressViewEnd3.X = frameLinght.Width - Application.GetRealWidth(249);
            progressViewEnd3.Y = Application.GetRealHeight(325);
            progressViewEnd3.TextAlignment = TextAlignment.Right;
            progressViewEnd3.TextSize = 12;
            progressViewEnd3.TextColor = UserCenterColor.Current.TextGrayColor3;
            progressViewEnd3.Text = "100%";
            frameBack.AddChidren(progressViewEnd3, ChidrenBindMode.BindEvent);

            // Same growth as a switch-on tap, applied once for a mode the device reports as on.
            // For example, with enable true, frameBack goes from 170 to 170 + 282 +
            // ListViewRowHeight real pixels, and the two controls below move down by that amount.
            if (energyModeInfo.enable)
            {
                var addHeight = Application.GetRealHeight(282) + ControlCommonResourse.ListViewRowHeight;
                frameBack.Height += addHeight;

                btnClickStatu.Y += addHeight;
                frameLinght.Y += addHeight;

                btnProgressView1.Visible = true;
                btnProgress1.Visible = true;
            }

            // In template mode the slider and switch are locked; the sleep-time row skips its
            // click handler for the same reason.
            if (true == Config.Instance.Home.IsShowTemplate)
            {
                seekBarControl1.Enable = false;
                btnSwitch.CanClick = false;
            }

            // The sleep-time row sits under the 0% label, so its position follows that label's
            // bottom.
            this.AddSleepTimeRow(frameBack, progressViewEnd2.Bottom);
        }

        /// <summary>
        /// Adds the sleep-time row inside the energy panel and maps energyModeInfo.time to one of
        /// three choices for display and selection.
        /// </summary>
        private void AddSleepTimeRow(FrameRowControl frameBack, int i_bottom)
        {
            var frameBack2 = new FrameRowControl(0);
            // Placed 23 real pixels below i_bottom, inside frameBack.
            frameBack2.Y = i_bottom + Application.GetRealHeight(23);
            frameBack.AddChidren(frameBack2, ChidrenBindMode.NotBind);

            frameBack2.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.SleepTime), 500, true);
            frameBack2.AddRightArrow();
            var btnStatu = frameBack2.AddMostRightView(string.Empty, 400, true);

            frameBack2.AddBottomLine();
            // -1 marks a time that is not 15, 60 or 300 seconds; then the right-hand text stays
            // empty and the picker opens with nothing preselected.
            int selectIndex = -1;
            if (this.energyModeInfo.time == 15)
            {
                selectIndex = 0;
                btnStatu.Text = "15" + Language.StringByID(R.MyInternationalizationString.uSecond) + Language.StringByID(R.MyInternationalizationString.Later);
            }
            else if (this.energyModeInfo.time == 60)
            {
                selectIndex = 1;
                btnStatu.Text = "1min" + Language.StringByID(R.MyInternationalizationString.Later);
            }
            else if (this.energyModeInfo.time == 300)
            {
                selectIndex = 2;
                btnStatu.Text = "5min" + Language.StringByID(R.MyInternationalizationString.Later);
            }


            if (false == Config.Instance.Home.IsShowTemplate)
            {
                // selectIndex is captured by both lambdas, so reopening the picker preselects the
                // last choice made in this form.
                frameBack2.ButtonClickEvent += (sender, e) =>
                {
                    var listText = new List<string>();
                    listText.Add("15s" + Language.StringByID(R.MyInternationalizationString.Later));
                    listText.Add("1min" + Language.StringByID(R.MyInternationalizationString.Later));
                    listText.Add("5min" + Language.StringByID(R.MyInternationalizationString.Later));

                    var selectForm = new BottomItemSelectForm();
                    // Passed to AddForm by position: title, item texts, null, then the preselected
                    // index.
                    var paramList = new List<object>();
                    paramList.Add(Language.StringByID(R.MyInternationalizationString.uAutomaticTimingOff));
                    paramList.Add(listText);
                    paramList.Add(null);
                    paramList.Add(selectIndex);

                    selectForm.AddForm(paramList.ToArray());
                    selectForm.FinishSelectEvent += (int index) =>
                    {
                        selectIndex = index;
                        btnStatu.Text = listText[index];
                        this.valueChanged = true;
                        // Index to seconds: 0 gives 15, 1 gives 60, any other gives 300. For
                        // example, choosing "5min" (index 2) stores 300.
                        if (selectIndex == 0)
                        {
                            this.energyModeInfo.time = 15;
                        }
                        else
                        {
                            this.energyModeInfo.time = (selectIndex == 1) ? 60 : 300;
                        }
                    };
                };
            }
        }

        /// <summary>
        /// Builds the first slider, bound to panelDirectionsLevel and labelled "Dry1-4" for
        /// Relay_NationalThreeLoadTenA or "Dry1-6" otherwise.
        /// </summary>
        private void AddSixDryContactProgress(FrameLayout frameLinght)
        {
            var btnProgressView1 = new NormalViewControl(200, 49, true);
            btnProgressView1.X = ControlCommonResourse.XXLeft;
            btnProgressView1.Y = Application.GetRealHeight(29);
            btnProgressView1.TextSize = 12;
            btnProgressView1.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnProgressView1.Text = "Dry1-6";
            frameLinght.AddChidren(btnProgressView1);

            var btnProgress1 = new NormalViewControl(200, 49, true);
            btnProgress1.X = Application.GetRealWidth(204);
            btnProgress1.Y = Application.GetRealHeight(29);
            btnProgress1.TextSize = 12;
            btnProgress1.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnProgress1.Text = this.linghtLevelInfo.panelDirectionsLevel.ToString() + "%";
            frameLinght.AddChidren(btnProgress1);
            if (this.deviceEnumInfo.ConcreteType == DeviceConcreteType.Relay_NationalThreeLoadTenA)
            {
                btnProgressView1.Text = "Dry1-4";
            }

            var seekBarControl1 = new SeekBarControl(962);
            seekBarControl1.Y = Application.GetRealHeight(124);
            seekBarControl1.ProgressBarColor = 0xFFFDB500;
            frameLinght.AddChidren(seekBarControl1);

            // Updates the percent label and the shared level together, and marks the form as
            // changed.
            seekBarControl1.ProgressChangedEvent += (int div, int value) =>
            {
                btnProgress1.Text = value.ToString() + "%";
                this.linghtLevelInfo.panelDirectionsLevel = value;
                this.valueChanged = true;
            };
            seekBarControl1.Progress = this.linghtLevelInfo.panelDirectionsLevel;

            var progressViewEnd2 = new NormalViewControl(200, 49, true);
            progressViewEnd2.X = ControlCommonResourse.XXLeft;
            progressViewEnd2.Y = Application.GetRealHeight(193);
            progressViewEnd2.TextSize = 12;
            progressViewEnd2.TextColor = UserCenterColor.Current.TextGrayColor3;
            progressViewEnd2.Text = "0%";
            frameLinght.AddChidren(progressViewEnd2);

            var progressViewEnd3 = new NormalViewControl(200, 49, true);
            progressViewEnd3.X = frameLinght.Width - Application.GetRealWidth(249);
            progressViewEnd3.Y = Application.GetRealHeight(193);
            progressViewEnd3.TextAlignment = TextAlignment.Right;
            progressViewEnd3.TextSize = 12;
            progressViewEnd3.TextColor = UserCenterColor.Current.TextGrayColor3;
            progressViewEnd3.Text = "100%";
            frameLinght.AddChidren(progressViewEnd3);

            // The separator is drawn only when the second slider follows below it.
            if (this.deviceEnumInfo.ConcreteType != DeviceConcreteType.Relay_NationalThreeLoadTenA)
            {
                var line1013 = new NormalViewControl(Application.GetRealWidth(965), ControlCommonResourse.BottomLineHeight, false);
                line1013.Y = Application.GetRealHeight(311);
                line1013.Gravity = Gravity.Top;
                line1013.BackgroundColor = UserCenterColor.Current.ButtomLine;
                frameLinght.AddChidren(line1013);
            }

            if (true == Config.Instance.Home.IsShowTemplate)
            {
                seekBarControl1.Enable = false;
            }
        }

        /// <summary>
        /// Builds the second slider, labelled "Dry7" and bound to panelBacklightLevel; added only
        /// for types other than Relay_NationalThreeLoadTenA.
        /// </summary>
        private void AddSevenDryContactProgress(FrameLayout frameLinght)
        {
            var btnProgressView2 = new NormalViewControl(200, 49, true);
            btnProgressView2.X = ControlCommonResourse.XXLeft;
            btnProgressView2.Y = Application.GetRealHeight(369);
            btnProgressView2.TextSize = 12;
            btnProgressView2.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnProgressView2.Text = "Dry7";
            frameLinght.AddChidren(btnProgressView2);

            var btnProgress2 = new NormalViewControl(200, 49, true);
            btnProgress2.X = Application.GetRealWidth(161);
            btnProgress2.Y = Application.GetRealHeight(369);
            btnProgress2.TextSize = 12;
            btnProgress2.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnProgress2.Text = this.linghtLevelInfo.panelBacklightLevel.ToString() + "%";
            frameLinght.AddChidren(btnProgress2);

            var seekBarControl2 = new SeekBarControl(962);
            seekBarControl2.Y = Application.GetRealHeight(464);
            seekBarControl2.ProgressBarColor = 0xFFFDB500;
            frameLinght.AddChidren(seekBarControl2);

            seekBarControl2.ProgressChangedEvent += (int div, int value) =>
            {
                btnProgress2.Text = value.ToString() + "%";
                this.linghtLevelInfo.panelBacklightLevel = value;
                this.valueChanged = true;
            };
            seekBarControl2.Progress = this.linghtLevelInfo.panelBacklightLevel;

            var progressViewEnd5 = new NormalViewControl(200, 49, true);
            progressViewEnd5.X = ControlCommonResourse.XXLeft;
            progressViewEnd5.Y = Application.GetRealHeight(533);
            progressViewEnd5.TextSize = 12;
            progressViewEnd5.TextColor = UserCenterColor.Current.TextGrayColor3;
            progressViewEnd5.Text = "0%";
            frameLinght.AddChidren(progressViewEnd5);

            var progressViewEnd4 = new NormalViewControl(200, 49, true);
            progressViewEnd4.X = frameLinght.Width - Application.GetRealWidth(249);
            progressViewEnd4.Y = Application.GetRealHeight(533);
            progressViewEnd4.TextAlignment = TextAlignment.Right;
            progressViewEnd4.TextSize = 12;
            progressViewEnd4.TextColor = UserCenterColor.Current.TextGrayColor3;
            progressViewEnd4.Text = "100%";
            frameLinght.AddChidren(progressViewEnd4);

            var line1015 = new NormalViewControl(Application.GetRealWidth(965), ControlCommonResourse.BottomLineHeight, false);
            line1015.Gravity = Gravity.Top;
            line1015.Y = Application.GetRealHeight(651);
            line1015.BackgroundColor = UserCenterColor.Current.ButtomLine;
            frameLinght.AddChidren(line1015);

            if (true == Config.Instance.Home.IsShowTemplate)
            {
                seekBarControl2.Enable = false;
            }
        }

        /// <summary>
        /// Reads both settings from listDevice[0] in order. It returns false and offers a reload as
        /// soon as either read gives null, so the energy mode is never read after a failed light
        /// read.
        /// </summary>
        private bool GetDeviceDefultData()
        {
            this.ShowProgressBar();
            this.linghtLevelInfo = RenvetoDevicePanelLogic.Current.GetDeviceLightSettion(this.listDevice[0]);
            if (null == this.linghtLevelInfo)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            this.energyModeInfo = RenvetoDevicePanelLogic.Current.GetDeviceEnergyConservationMode(this.listDevice[0]);
            if (null == this.energyModeInfo)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            this.CloseProgressBar(ShowReLoadMode.NO);
            return true;
        }
    }
}
