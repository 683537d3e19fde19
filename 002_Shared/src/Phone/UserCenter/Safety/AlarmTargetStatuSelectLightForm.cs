/*
 * Shows a bottom pop-up for a light target, where the user picks on or off and, when on, a
 * brightness percentage, and returns the choice as TaskListInfo entries. Unlike the curtain and
 * switch pop-ups, dicTaskinfo is keyed by TaskType. Key 1 holds the on/off entry, with Data1 1 for
 * on and 0 for off, and key 3 holds a brightness level in Data1. ShowForm seeds the dictionary,
 * and InitMiddleFrame builds the controls and replays the stored state through the row handlers.
 * Confirm converts the slider percentage back to a level, reports the list and its text through
 * FinishSelectEvent, and closes.
 */
namespace Shared.Phone.UserCenter.Safety
{
    using System;
    using System.Collections.Generic;
    using Shared.Common;
    using ZigBee.Device;
    using static ZigBee.Device.Safeguard;

    /// <summary>
    /// 推荐联动可选目标
    /// </summary>
    public class AlarmTargetStatuSelectLightForm : DialogCommonForm
    {
        /// <summary>
        /// Receives the display text and the task list on confirm. CloseFormBefore sets it to null.
        /// </summary>
        public Action<string, List<TaskListInfo>> FinishSelectEvent;

        /// <summary>
        /// 默认列表状态
        /// </summary>
        Dictionary<int, TaskListInfo> dicTaskinfo = new Dictionary<int, TaskListInfo>();

        /// <summary>
        /// Call this to open the pop-up. The dictionary is filled first because InitMiddleFrame
        /// reads it for the initial slider value and row selection. A null list starts with nothing
        /// selected.
        /// </summary>
        public void ShowForm(CommonDevice device, List<TaskListInfo> i_listTaskInfo)
        {
            if (i_listTaskInfo != null)
            {
                foreach (TaskListInfo info in i_listTaskInfo)
                {
                    // Keeps only task types 1 and 3, keyed by type, so a later entry of the same
                    // type overwrites an earlier one.
                    if (info.TaskType == 1 || info.TaskType == 3)
                    {
                        this.dicTaskinfo[info.TaskType] = info;
                    }
                }
            }

            this.InitMiddleFrame(device);
        }

        /// <summary>
        /// 初始化弹出页
        /// </summary>
        private void InitMiddleFrame(CommonDevice device)
        {
            // This is half the header height, reused as the rounded header's corner radius and as
            // the offset of the white frame behind it.
            int popHeight = Application.GetRealHeight(116) / 2;
            FrameLayout maskFrame = new FrameLayout();
            maskFrame.Y = Application.GetRealHeight(1169);
            maskFrame.Height = Application.GetRealHeight(900);
            maskFrame.BackgroundColor = UserCenterColor.Current.Transparent;
            this.bodyFrameLayout.AddChidren(maskFrame);

            // This frame sits behind the rounded header from its midpoint down, so only the
            // header's top corners appear rounded.
            FrameLayout whiteFrame = new FrameLayout();
            whiteFrame.Y = popHeight;
            whiteFrame.BackgroundColor = UserCenterColor.Current.White;
            whiteFrame.Height = Application.GetRealHeight(300);
            maskFrame.AddChidren(whiteFrame);

            FrameLayout arcFrame = new FrameLayout();
            arcFrame.Width = this.bodyFrameLayout.Width;
            arcFrame.Height = popHeight * 2;
            arcFrame.BackgroundColor = UserCenterColor.Current.White;
            arcFrame.Radius = (uint)popHeight;
            maskFrame.AddChidren(arcFrame);

            NormalViewControl topTitle = new NormalViewControl(maskFrame.Width, Application.GetRealHeight(70), false);
            topTitle.Y = Application.GetRealHeight(28);
            topTitle.Text = LocalDevice.Current.GetDeviceEpointName(device);
            topTitle.TextColor = UserCenterColor.Current.TextColor4;
            topTitle.TextSize = 16;
            topTitle.TextAlignment = TextAlignment.Center;
            arcFrame.AddChidren(topTitle);

            NormalViewControl btnCancel = new NormalViewControl(200, 60, true);
            btnCancel.X = Application.GetRealWidth(81);
            btnCancel.Y = Application.GetRealHeight(38);
            btnCancel.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnCancel.TextID = R.MyInternationalizationString.uCancel;
            arcFrame.AddChidren(btnCancel);
            // Cancel closes without invoking FinishSelectEvent.
            btnCancel.ButtonClickEvent += (sender, e) =>
            {
                this.CloseForm();
            };

            NormalViewControl btnConfirm = new NormalViewControl(200, 60, true);
            btnConfirm.X = Application.GetRealWidth(800);
            btnConfirm.Y = Application.GetRealHeight(38);
            btnConfirm.TextAlignment = TextAlignment.CenterRight;
            btnConfirm.TextColor = 0xFFFB744A;
            btnConfirm.TextID = R.MyInternationalizationString.uFinish;
            arcFrame.AddChidren(btnConfirm);

            NormalViewControl btnLine = new NormalViewControl(maskFrame.Width, ControlCommonResourse.BottomLineHeight, false);
            btnLine.Y = Application.GetRealHeight(138);
            btnLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            maskFrame.AddChidren(btnLine);

            FrameLayout rowFrame = new FrameLayout();
            rowFrame.Y = btnLine.Bottom;
            rowFrame.Height = Application.GetRealHeight(700);
            rowFrame.BackgroundColor = UserCenterColor.Current.White;
            maskFrame.AddChidren(rowFrame);

            NormalViewControl btnPersent = new NormalViewControl(150, 50, true);
            btnPersent.Y = Application.GetRealHeight(196);
            btnPersent.Gravity = Gravity.CenterHorizontal;
            btnPersent.TextAlignment = TextAlignment.Center;
            btnPersent.TextColor = UserCenterColor.Current.TextGrayColor2;
            btnPersent.TextSize = 12;
            rowFrame.AddChidren(btnPersent);

            // The stored level is turned into a percentage by CalculateLightLevelPersent, for both
            // the label and the slider, so the user works in percent while the entry keeps the
            // device level.
            if (this.dicTaskinfo.ContainsKey(3))
            {
                btnPersent.Text = RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent(this.dicTaskinfo[3].Data1).ToString() + "%";
            }

            SeekBarControl seekBar = new SeekBarControl(919);
            seekBar.Y = Application.GetRealHeight(268);
            seekBar.ProgressBarColor = 0xFFFDB500;
            seekBar.Enable = false;
            // The slider runs in percent up to 100. Conversion back to a level happens only on
            // confirm.
            seekBar.MaxValue = 100;
            if (this.dicTaskinfo.ContainsKey(3))
            {
                seekBar.Progress = RenvetoDeviceCommonLogic.Current.CalculateLightLevelPersent(this.dicTaskinfo[3].Data1);
            }
            rowFrame.AddChidren(seekBar);
            // Keeps the percentage label in step with the slider.
            seekBar.ProgressChangedEvent += (div, value) =>
            {
                btnPersent.Text = value.ToString() + "%";
            };

            NormalViewControl splitLineOne = new NormalViewControl(Application.GetRealWidth(919), ControlCommonResourse.BottomLineHeight, false);
            splitLineOne.Y = Application.GetRealHeight(417);
            splitLineOne.Gravity = Gravity.CenterHorizontal;
            splitLineOne.BackgroundColor = UserCenterColor.Current.ButtomLine;
            rowFrame.AddChidren(splitLineOne);

            FrameRowControl rowOpen = new FrameRowControl(0);
            rowOpen.Y = Application.GetRealHeight(69);
            rowOpen.LeftOffset = Application.GetRealWidth(81) - ControlCommonResourse.XXLeft;
            rowOpen.RightOffset = ControlCommonResourse.XXLeft - Application.GetRealWidth(81);
            rowFrame.AddChidren(rowOpen);
            NormalViewControl btnOpen = rowOpen.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uSimpleOpen), 400, true);
            btnOpen.TextColor = UserCenterColor.Current.TextGrayColor3;
            MostRightIconControl btnOpenSelect = rowOpen.AddMostRightEmptyIcon(58, 58);
            btnOpenSelect.UnSelectedImagePath = "Item/ItemSelected.png";
            btnOpenSelect.Visible = false;

            FrameRowControl rowClose = new FrameRowControl(0);
            rowClose.Y = splitLineOne.Bottom + Application.GetRealHeight(12);
            rowClose.LeftOffset = Application.GetRealWidth(81) - ControlCommonResourse.XXLeft;
            rowClose.RightOffset = ControlCommonResourse.XXLeft - Application.GetRealWidth(81);
            rowFrame.AddChidren(rowClose);
            NormalViewControl btnClose = rowClose.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uSimpleClose), 400, true);
            btnClose.TextColor = UserCenterColor.Current.TextGrayColor3;
            MostRightIconControl btnCloseSelect = rowClose.AddMostRightEmptyIcon(58, 58);
            btnCloseSelect.UnSelectedImagePath = "Item/ItemSelected.png";
            btnCloseSelect.Visible = false;

            // Toggles on. Selecting it writes key 1 with Data1 1, enables the slider, and raises a
            // 0 slider to 100 with a matching label. Deselecting removes key 1 and disables the
            // slider.
            rowOpen.ButtonClickEvent += (sender, e) =>
            {
                if (btnOpenSelect.Visible)
                {
                    btnOpenSelect.Visible = false;
                    btnOpen.TextColor = UserCenterColor.Current.TextGrayColor3;
                    seekBar.Enable = false;
                    this.dicTaskinfo.Remove(1);
                }
                else
                {
                    btnOpenSelect.Visible = true;
                    btnCloseSelect.Visible = false;
                    btnOpen.TextColor = UserCenterColor.Current.TextColor1;
                    seekBar.Enable = true;
                    if (seekBar.Progress == 0)
                    {
                        seekBar.Progress = 100;
                        btnPersent.Text = "100%";
                    }

                    btnClose.TextColor = UserCenterColor.Current.TextGrayColor3;

                    this.dicTaskinfo[1] = new TaskListInfo();
                    this.dicTaskinfo[1].TaskType = 1;
                    this.dicTaskinfo[1].Data1 = 1;
                }
            };

            // Toggles off. Selecting it overwrites key 1 with Data1 0. Because on and off share
            // key 1, choosing one replaces the other. Deselecting removes key 1.
            rowClose.ButtonClickEvent += (sender, e) =>
            {
                if (btnCloseSelect.Visible)
                {
                    btnCloseSelect.Visible = false;
                    btnClose.TextColor = UserCenterColor.Current.TextGrayColor3;

                    this.dicTaskinfo.Remove(1);
                }
                else
                {
                    btnCloseSelect.Visible = true;
                    btnOpenSelect.Visible = false;
                    btnClose.TextColor = UserCenterColor.Current.TextColor1;
                    btnOpen.TextColor = UserCenterColor.Current.TextGrayColor3;
                    seekBar.Enable = false;

                    this.dicTaskinfo[1] = new TaskListInfo();
                    this.dicTaskinfo[1].TaskType = 1;
                    this.dicTaskinfo[1].Data1 = 0;
                }
            };

            // Because on and off share key 1, the stored Data1 picks which row is replayed. Once
            // the open handler rewrites key 1 with Data1 1, the following off check cannot also
            // match.
            if (this.dicTaskinfo.ContainsKey(1) && this.dicTaskinfo[1].Data1 == 1)
            {
                rowOpen.ButtonClickEvent?.Invoke(null, null);
            }

            if (this.dicTaskinfo.ContainsKey(1) && this.dicTaskinfo[1].Data1 == 0)
            {
                rowClose.ButtonClickEvent?.Invoke(null, null);
            }

            // 设置调光
            btnConfirm.ButtonClickEvent += (sender, e) =>
            {
                // Brightness is saved only when on is selected and the slider is above 0. The
                // percentage is turned back into a device level with CalculateLightLevel. Example:
                // on at 60% gives key 1 with Data1 1, plus key 3 holding the level for 60. Off
                // gives key 1 with Data1 0 and removes any key 3.
                if (!btnOpenSelect.Visible || seekBar.Progress == 0)
                {
                    this.dicTaskinfo.Remove(3);
                }
                else
                {
                    this.dicTaskinfo[3] = new TaskListInfo();
                    this.dicTaskinfo[3].TaskType = 3;
                    this.dicTaskinfo[3].Data1 = RenvetoDeviceCommonLogic.Current.CalculateLightLevel(seekBar.Progress);
                }

                // Flattens the dictionary values into the list handed back to the caller.
                List<TaskListInfo> tempListInfo = new List<TaskListInfo>();
                foreach (TaskListInfo info in this.dicTaskinfo.Values)
                {
                    tempListInfo.Add(info);
                }

                // The list already holds every entry, so the dictionary is not used for the rest
                // of this handler.
                this.dicTaskinfo = null;

                string strTargetText = RenvetoSafeguardLogic.Current.GetAdjustTargetStatuText(tempListInfo);
                // This must run before CloseForm, since closing sets FinishSelectEvent to null.
                this.FinishSelectEvent?.Invoke(strTargetText, tempListInfo);
                this.CloseForm();
            };
        }

        /// <summary>
        /// Drops the callback so that no result can be reported after closing, then runs the base
        /// cleanup.
        /// </summary>
        public override void CloseFormBefore()
        {
            this.FinishSelectEvent = null;
            base.CloseFormBefore();
        }
    }
}
