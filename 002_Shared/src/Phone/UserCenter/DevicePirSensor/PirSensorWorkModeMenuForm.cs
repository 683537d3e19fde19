/*
 * Loads a PIR sensor's work-mode settings from a device, shows them as three editable rows, and
 * writes them back when the user saves. ShowForm fetches the settings on a worker thread and
 * builds the rows on the main thread only if the fetch returned an object. Each row edits the same
 * shared settings object in place and sets a change flag. The save button either just closes the
 * form when nothing was picked, or sends the whole object back to the device on a worker thread.
 * When the home is shown as a template, the rows and the save button are not clickable.
 */
namespace Shared.Phone.UserCenter.DevicePirSensor
{
    using System;
    using System.Collections.Generic;

    using Shared.Common;
    using Shared.Phone;

    using ZigBee.Device;
    using static ZigBee.Device.IASZone;

    public class PirSensorWorkModeMenuForm : EditorCommonForm
    {
        /// <summary>
        /// Target device, set by ShowForm before any read or write of settings.
        /// </summary>
        private IASZone iASZone;
        /// <summary>
        /// Settings object read from the device; all three rows and the dimming form mutate this
        /// one instance, and it is what gets sent on save.
        /// </summary>
        private ConfigureParamates pirConfigure;
        /// <summary>
        /// Set by any completed pick, even one that re-selects the current value, so such a pick
        /// still triggers a save.
        /// </summary>
        private bool isDataChanged;

        public void ShowForm(IASZone i_iASZone)
        {
            this.iASZone = i_iASZone;
            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uWorkMode));

            RenvetoThreadLogic.Current.RunThread(
                () =>
                {
                    // On failure the progress bar is closed in reload mode and the body is never
                    // built.
                    var ret = this.GetDeviceAllDefultData();
                    if (!ret)
                    {
                        return;
                    }

                    // Controls must be created on the main thread, so the UI build is marshalled
                    // back after the blocking fetch.
                    RenvetoThreadLogic.Current.RunMain(
                        () =>
                        {
                            this.InitMiddleFrame();
                        },
                        ShowErrorMode.YES);
                },
                ShowErrorMode.YES);
        }

        private void InitMiddleFrame()
        {
            FrameLayout firestLayout = new FrameLayout();
            firestLayout.Height = Application.GetRealHeight(11);
            firestLayout.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(firestLayout);

            VerticalListControl dataVerListControl = new VerticalListControl(12);
            dataVerListControl.Height = Application.GetRealHeight(700);
            dataVerListControl.Y = firestLayout.Bottom;
            dataVerListControl.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(dataVerListControl);

            this.AddControlModeRow(dataVerListControl);
            this.AddTriggerModeRow(dataVerListControl);
            this.AddReportTimeSpaceRow(dataVerListControl);

            dataVerListControl.AdjustRealHeight(Application.GetRealHeight(23), true);

            //下边绿色长按钮
            BottomClickButton button = new BottomClickButton(907);
            button.TextID = R.MyInternationalizationString.uSave;
            this.bodyFrameLayout.AddChidren(button);
            button.ButtonClickEvent += (sender, e) =>
            {
                // With no picks made, the form closes without contacting the device.
                if (!this.isDataChanged)
                {
                    this.CloseForm();
                    return;
                }

                RenvetoThreadLogic.Current.RunThread(
                    () =>
                    {
                        this.SavePirSensorData();
                    },
                    ShowErrorMode.YES);
            };

            //如果是模板，保存按钮不可点击
            if (Config.Instance.Home.IsShowTemplate)
            {
                button.CanClick = false;
            }
        }

        private void AddControlModeRow(VerticalListControl listView)
        {
            List<string> listSelect = new List<string>();
            listSelect.Add(Language.StringByID(R.MyInternationalizationString.uFullAutoMode));
            listSelect.Add(Language.StringByID(R.MyInternationalizationString.uHafeAutoMode));

            FrameRowControl rowView = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(rowView);
            var btnCaption1 = rowView.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uControlMode), 400, true);
            btnCaption1.TextSize = 15;
            rowView.AddRightArrow();
            // The mapping is inverted: mode 0 shows the second entry and any nonzero mode shows
            // the first.
            var btnStatu = rowView.AddMostRightView(pirConfigure.mode == 0 ? listSelect[1] : listSelect[0], 400, true);
            rowView.AddBottomLine();

            rowView.ButtonClickEvent += (sender, e) =>
            {
                var selectForm = new BottomItemSelectForm();
                // The preselected index uses the same inversion, so mode 0 preselects index 1.
                selectForm.AddForm(btnCaption1.Text, listSelect, null, pirConfigure.mode == 0 ? 1 : 0);
                selectForm.FinishSelectEvent += (value) =>
                {
                    this.isDataChanged = true;

                    btnStatu.Text = listSelect[value];
                    // Picking index 0 stores mode 1 and index 1 stores mode 0.
                    this.pirConfigure.mode = value == 0 ? 1 : 0;
                };
            };

            //如果是模板，不可点击
            if (Config.Instance.Home.IsShowTemplate)
            {
                rowView.CanClick = false;
            }
        }

        private void AddTriggerModeRow(VerticalListControl listView)
        {
            List<string> listSelect = new List<string>();
            listSelect.Add(Language.StringByID(R.MyInternationalizationString.uDimmingMode));
            listSelect.Add(Language.StringByID(R.MyInternationalizationString.uSwitchMode));

            FrameRowControl rowView = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(rowView);
            var btnCaption2 = rowView.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uTriggerMode), 400, true);
            btnCaption2.TextSize = 15;
            rowView.AddRightArrow();
            var btnStatu2 = rowView.AddMostRightView(pirConfigure.type == 0 ? listSelect[0] : listSelect[1], 400, true);
            rowView.AddBottomLine();

            rowView.ButtonClickEvent += (sender, e) =>
            {
                var selectForm = new BottomItemSelectForm();
                // Unlike the control mode, type maps directly to the list index.
                selectForm.AddForm(btnCaption2.Text, listSelect, null, pirConfigure.type);
                selectForm.FinishSelectEvent += (value) =>
                {
                    this.isDataChanged = true;

                    btnStatu2.Text = listSelect[value];
                    pirConfigure.type = value;
                    if (value == 0)
                    {
                        // Choosing the first entry (index 0) opens the dimming form with the same
                        // settings object, so its edits land in what this form saves.
                        PirSensorDimmingModeForm form = new PirSensorDimmingModeForm();
                        form.AddForm(new object[] { this.pirConfigure });
                    }
                };
            };

            //如果是模板，不可点击
            if (Config.Instance.Home.IsShowTemplate)
            {
                rowView.CanClick = false;
            }
        }

        private void AddReportTimeSpaceRow(VerticalListControl listView)
        {
            List<string> listTime = new List<string>();

            var miao = Language.StringByID(R.MyInternationalizationString.uSecond);
            // Builds 59 choices from 10 to 300 seconds in steps of 5.
            for (int i = 10; i <= 300; i += 5)
            {
                listTime.Add(i + miao);
            }

            // Integer division rounds down to a multiple of 5, for example 23 becomes 20 and 4
            // becomes 0.
            this.pirConfigure.iasReportPeriod = 5 * (this.pirConfigure.iasReportPeriod / 5);
            // A rounded value outside 10 to 300, such as 0 or 305, is not in the list and gives
            // -1.
            var index = listTime.IndexOf(this.pirConfigure.iasReportPeriod + miao);

            FrameRowControl rowView = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(rowView);
            var btnCaption3 = rowView.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uReportTimeSpace), 400, true);
            btnCaption3.TextSize = 15;
            rowView.AddRightArrow();
            // The label shows the rounded value even when it is not one of the choices.
            var btnStatu3 = rowView.AddMostRightView(this.pirConfigure.iasReportPeriod + miao, 400, true);

            rowView.ButtonClickEvent += (sender, e) =>
            {
                // The picker starts at index 0 (10 seconds) when the stored value was not found,
                // and at the index found when the row was built otherwise.
                PickerView.Show(listTime, (value) =>
                {
                    this.isDataChanged = true;

                    btnStatu3.Text = listTime[value];
                    // The number is recovered by stripping the unit suffix, so "45" plus the unit
                    // parses back to 45.
                    this.pirConfigure.iasReportPeriod = Convert.ToInt32(listTime[value].Replace(miao, string.Empty));
                }, index == -1 ? 0 : index, btnCaption3.Text, Language.StringByID(R.MyInternationalizationString.uFinish), Language.StringByID(R.MyInternationalizationString.uCancel));
            };

            //如果是模板，不可点击
            if (Config.Instance.Home.IsShowTemplate)
            {
                rowView.CanClick = false;
            }
        }

        /// <summary>
        /// Runs on the worker thread and blocks until the device answers; returns false when no
        /// settings object came back.
        /// </summary>
        private bool GetDeviceAllDefultData()
        {
            this.ShowProgressBar("");

            this.pirConfigure = RenvetoDevicePirSensorLogic.Current.GetPirSensorLightSettion(this.iASZone);
            if (this.pirConfigure == null)
            {
                this.CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }

            this.CloseProgressBar(ShowReLoadMode.NO);

            return true;
        }

        /// <summary>
        /// Runs on the worker thread and sends the whole settings object in one call.
        /// </summary>
        private void SavePirSensorData()
        {
            this.ShowProgressBar("");

            var ret = RenvetoDevicePirSensorLogic.Current.SetPirSensorSettion(this.iASZone, this.pirConfigure);

            this.CloseProgressBar(ShowReLoadMode.NO);

            // On failure the form stays open with the edited values and the change flag still set,
            // so pressing save again retries.
            if (ret)
            {
                // Closing touches the UI, so it is posted to the main thread.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    this.CloseForm();
                }, ShowErrorMode.YES);
            }
        }
    }
}
