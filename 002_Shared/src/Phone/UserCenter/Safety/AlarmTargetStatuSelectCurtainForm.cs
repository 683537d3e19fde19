/*
 * Shows a bottom pop-up for a curtain target, where the user picks open or close and, when
 * opening, a percentage, and returns the choice as TaskListInfo entries of task type 6. ShowForm
 * fills dicTaskinfo from the passed list, keyed by Data1. InitMiddleFrame then builds the controls
 * and replays the stored choice through the same row click handlers a tap would run. The
 * dictionary is the shared state: key 0 means open, key 1 means close, and key 5 carries the
 * percentage in Data2. On confirm the entries become a list and a display text, both go to
 * FinishSelectEvent, and the form closes.
 */
namespace Shared.Phone.UserCenter.Safety
{
    using System;
    using System.Collections.Generic;
    using Shared.Common;
    using ZigBee.Device;
    using static ZigBee.Device.Safeguard;

    /// <summary>
    /// 推荐联动可选目标设备场景
    /// </summary>
    public class AlarmTargetStatuSelectCurtainForm : DialogCommonForm
    {
        /// <summary>
        /// Receives the display text and the chosen task list on confirm. CloseFormBefore sets it
        /// to null, so it can only fire while the form is still open.
        /// </summary>
        public Action<string, List<TaskListInfo>> FinishSelectEvent;

        /// <summary>
        /// 默认列表状态
        /// </summary>
        Dictionary<int, TaskListInfo> dicTaskinfo = new Dictionary<int, TaskListInfo>();

        /// <summary>
        /// This has to be the entry point. The dictionary must be filled before InitMiddleFrame
        /// runs, because every control reads its starting state from it. A null list simply leaves
        /// both rows unselected and the percentage label empty.
        /// </summary>
        public void ShowForm(CommonDevice device, List<TaskListInfo> i_listTaskInfo)
        {
            if (i_listTaskInfo != null)
            {
                foreach (TaskListInfo info in i_listTaskInfo)
                {
                    // Only task type 6 entries are kept. Keying by Data1 means a later entry with
                    // the same Data1 replaces an earlier one: two entries with Data1 5 leave only
                    // the last percentage.
                    if (info.TaskType == 6)
                    {
                        this.dicTaskinfo[info.Data1] = info;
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
            // This is half of the 116-unit header height. It is used as the header's corner radius
            // and as the offset where the white backing frame starts.
            int popHeight = Application.GetRealHeight(116) / 2;
            FrameLayout maskFrame = new FrameLayout();
            maskFrame.Y = Application.GetRealHeight(1169);
            maskFrame.Height = Application.GetRealHeight(900);
            maskFrame.BackgroundColor = UserCenterColor.Current.Transparent;
            this.bodyFrameLayout.AddChidren(maskFrame);

            // This frame starts halfway down the rounded header and is added before it, so it sits
            // behind it. The header's lower corners therefore have white behind them, and only the
            // top corners look rounded.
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
            // The title shows the endpoint name of the device passed to ShowForm.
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
            // Cancel closes without invoking FinishSelectEvent, so no result is reported to the
            // caller.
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

            // The starting percentage text comes from the stored key 5 entry's Data2. Without that
            // entry the label stays empty until the slider moves.
            if (this.dicTaskinfo.ContainsKey(5))
            {
                btnPersent.Text = this.dicTaskinfo[5].Data2.ToString() + "%";
            }

            SeekBarControl seekBar = new SeekBarControl(919);
            seekBar.Y = Application.GetRealHeight(268);
            seekBar.ProgressBarColor = 0xFFFDB500;
            // The slider starts disabled and is enabled only by the open row's handler, because a
            // percentage applies only to opening.
            seekBar.Enable = false;
            if (this.dicTaskinfo.ContainsKey(5))
            {
                seekBar.Progress = this.dicTaskinfo[5].Data2;
            }

            rowFrame.AddChidren(seekBar);
            // Keeps the percentage label in step with the slider while the user drags it.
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

            // Toggles the open choice. Selecting it deselects close, removes key 1, writes a fresh
            // key 0 entry and enables the slider. A slider at 0 is raised to 100 with a matching
            // label, so selecting open never leaves 0%. Deselecting disables the slider and
            // removes key 0.
            rowOpen.ButtonClickEvent += (sender, e) =>
            {
                if (btnOpenSelect.Visible)
                {
                    btnOpenSelect.Visible = false;
                    btnOpen.TextColor = UserCenterColor.Current.TextGrayColor3;
                    seekBar.Enable = false;
                    this.dicTaskinfo.Remove(0);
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

                    this.dicTaskinfo.Remove(1);
                    this.dicTaskinfo[0] = new TaskListInfo();
                    this.dicTaskinfo[0].TaskType = 6;
                    this.dicTaskinfo[0].Data1 = 0;
                }
            };

            // Toggles the close choice. Selecting it deselects open, disables the slider, removes
            // key 0 and writes key 1. The slider value is left untouched, but confirm ignores it
            // because open is no longer selected. Deselecting removes key 1.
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
                    this.dicTaskinfo.Remove(0);

                    this.dicTaskinfo[1] = new TaskListInfo();
                    this.dicTaskinfo[1].TaskType = 6;
                    this.dicTaskinfo[1].Data1 = 1;
                }
            };

            // Replays the stored choice through the handlers, with open checked first. If both key
            // 0 and key 1 came in, the open handler removes key 1, so the close check then fails
            // and open wins.
            if (this.dicTaskinfo.ContainsKey(0))
            {
                rowOpen.ButtonClickEvent?.Invoke(null, null);
            }

            if (this.dicTaskinfo.ContainsKey(1))
            {
                rowClose.ButtonClickEvent?.Invoke(null, null);
            }

            // 设置窗帘
            btnConfirm.ButtonClickEvent += (sender, e) =>
            {
                // Key 5 is written only when open is selected and the slider is above 0; otherwise
                // any old key 5 is dropped. Example: open at 40 yields key 0 plus key 5 with Data2
                // 40. Close yields key 1 alone.
                if (!btnOpenSelect.Visible || seekBar.Progress == 0)
                {
                    this.dicTaskinfo.Remove(5);
                }
                else
                {
                    this.dicTaskinfo[5] = new TaskListInfo();
                    this.dicTaskinfo[5].TaskType = 6;
                    this.dicTaskinfo[5].Data1 = 5;
                    this.dicTaskinfo[5].Data2 = seekBar.Progress;
                }

                // Flattens the dictionary values into the list that is handed back to the caller.
                List<TaskListInfo> tempListInfo = new List<TaskListInfo>();
                foreach (TaskListInfo info in this.dicTaskinfo.Values)
                {
                    tempListInfo.Add(info);
                }

                // The display text is derived from the same list that is returned, so the two
                // always describe the same choice.
                string strTargetText = RenvetoSafeguardLogic.Current.GetAdjustTargetStatuText(tempListInfo);
                // This must run before CloseForm, because CloseForm leads to CloseFormBefore,
                // which sets FinishSelectEvent to null.
                this.FinishSelectEvent?.Invoke(strTargetText, tempListInfo);
                this.CloseForm();
            };
        }

        /// <summary>
        /// Drops the callback so that no result can be reported after the form has closed, then
        /// runs the base cleanup.
        /// </summary>
        public override void CloseFormBefore()
        {
            this.FinishSelectEvent = null;
            base.CloseFormBefore();
        }
    }
}
