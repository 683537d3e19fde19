/*
 * Shows a bottom pop-up for a switch target, where the user picks on or off with no level, and
 * returns task type 1 entries. dicTaskinfo is keyed by Data1: key 1 means on and key 0 means off.
 * Selecting either row removes the other key. ShowForm seeds the dictionary before InitMiddleFrame
 * builds the controls and replays the stored state. Confirm then reports the entries and their
 * text through FinishSelectEvent and closes.
 */
namespace Shared.Phone.UserCenter.Safety
{
    using System;
    using System.Collections.Generic;
    using Shared.Common;
    using ZigBee.Device;
    using static ZigBee.Device.Safeguard;

    /// <summary>
    /// 推荐联动可设置场景
    /// </summary>
    public class AlarmTargetStatuSelectSwitchForm : DialogCommonForm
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
        /// Call this to open the pop-up. The dictionary is filled before the controls are built,
        /// because the row selection is replayed from it. A null list starts with neither row
        /// selected.
        /// </summary>
        public void ShowForm(CommonDevice device, List<TaskListInfo> i_listTaskInfo)
        {
            if (i_listTaskInfo != null)
            {
                foreach (TaskListInfo info in i_listTaskInfo)
                {
                    // Only task type 1 entries are kept, keyed by Data1, so a later entry with the
                    // same Data1 replaces an earlier one.
                    if (info.TaskType == 1)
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
            // This is half the header height, reused as the rounded header's corner radius and as
            // the offset of the white frame behind it.
            int popHeight = Application.GetRealHeight(116) / 2;
            FrameLayout maskFrame = new FrameLayout();
            maskFrame.Y = Application.GetRealHeight(1391);
            maskFrame.Height = Application.GetRealHeight(600);
            maskFrame.BackgroundColor = UserCenterColor.Current.Transparent;
            this.bodyFrameLayout.AddChidren(maskFrame);

            FrameLayout whiteFrame = new FrameLayout();
            // Starting at the header's midpoint behind it, this white frame leaves only the
            // header's top corners looking rounded.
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
            // rowOpen's own bottom line separates the two rows. rowClose is then placed 12 units
            // below rowOpen's bottom edge.
            rowOpen.AddBottomLine();
            FrameRowControl rowClose = new FrameRowControl(0);
            rowClose.Y = rowOpen.Bottom + Application.GetRealHeight(12);
            rowClose.LeftOffset = Application.GetRealWidth(81) - ControlCommonResourse.XXLeft;
            rowClose.RightOffset = ControlCommonResourse.XXLeft - Application.GetRealWidth(81);
            rowFrame.AddChidren(rowClose);
            NormalViewControl btnClose = rowClose.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uSimpleClose), 400, true);
            btnClose.TextColor = UserCenterColor.Current.TextGrayColor3;
            MostRightIconControl btnCloseSelect = rowClose.AddMostRightEmptyIcon(58, 58);
            btnCloseSelect.UnSelectedImagePath = "Item/ItemSelected.png";
            btnCloseSelect.Visible = false;

            // Toggles on. Selecting it deselects off, removes key 0 and writes a fresh key 1 entry
            // with Data1 1. Deselecting removes key 1.
            rowOpen.ButtonClickEvent += (sender, e) =>
            {
                if (btnOpenSelect.Visible)
                {
                    btnOpenSelect.Visible = false;
                    btnOpen.TextColor = UserCenterColor.Current.TextGrayColor3;
                    this.dicTaskinfo.Remove(1);
                }
                else
                {
                    btnOpenSelect.Visible = true;
                    btnCloseSelect.Visible = false;
                    btnOpen.TextColor = UserCenterColor.Current.TextColor1;
                    btnClose.TextColor = UserCenterColor.Current.TextGrayColor3;

                    this.dicTaskinfo.Remove(0);
                    this.dicTaskinfo[1] = new TaskListInfo();
                    this.dicTaskinfo[1].TaskType = 1;
                    this.dicTaskinfo[1].Data1 = 1;
                }
            };

            // Toggles off. Selecting it deselects on, removes key 1 and writes a fresh key 0 entry
            // with Data1 0. Deselecting removes key 0.
            rowClose.ButtonClickEvent += (sender, e) =>
            {
                if (btnCloseSelect.Visible)
                {
                    btnCloseSelect.Visible = false;
                    btnClose.TextColor = UserCenterColor.Current.TextGrayColor3;

                    this.dicTaskinfo.Remove(0);
                }
                else
                {
                    btnCloseSelect.Visible = true;
                    btnOpenSelect.Visible = false;
                    btnClose.TextColor = UserCenterColor.Current.TextColor1;
                    btnOpen.TextColor = UserCenterColor.Current.TextGrayColor3;
                    this.dicTaskinfo.Remove(1);

                    this.dicTaskinfo[0] = new TaskListInfo();
                    this.dicTaskinfo[0].TaskType = 1;
                    this.dicTaskinfo[0].Data1 = 0;
                }
            };

            // Replays the stored choice with on checked first. If both keys came in, the on
            // handler removes key 0, so the off check fails and on wins.
            if (this.dicTaskinfo.ContainsKey(1))
            {
                rowOpen.ButtonClickEvent?.Invoke(null, null);
            }

            if (this.dicTaskinfo.ContainsKey(0))
            {
                rowClose.ButtonClickEvent?.Invoke(null, null);
            }

            // 设置开关
            btnConfirm.ButtonClickEvent += (sender, e) =>
            {
                // No level entry exists here; the list is built from whatever the dictionary
                // holds. Example: with on selected, the list contains one entry with TaskType 1
                // and Data1 1.
                List<TaskListInfo> tempListInfo = new List<TaskListInfo>();
                foreach (TaskListInfo info in this.dicTaskinfo.Values)
                {
                    tempListInfo.Add(info);
                }

                // The list already holds every entry, so the dictionary is not used for the rest
                // of this handler.
                this.dicTaskinfo = null;

                // The display text is derived from the same list that is returned.
                string strTargetText = RenvetoSafeguardLogic.Current.GetAdjustTargetStatuText(tempListInfo);
                // This must run before CloseForm, since closing sets FinishSelectEvent to null.
                this.FinishSelectEvent.Invoke(strTargetText, tempListInfo);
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
