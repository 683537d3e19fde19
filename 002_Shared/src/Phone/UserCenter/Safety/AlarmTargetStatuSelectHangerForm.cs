/*
 * Lets the user choose up to four actions for a device, one per picker column, and turns the
 * choice into a list of task entries. ShowForm keeps only the Invader and Pump entries of an
 * existing task list. It then builds a header strip with cancel and done buttons above two
 * side-by-side, two-column pickers. Four integers, one per picker column, hold the current picks.
 * They start from the kept tasks and change with each picker event. On done they are mapped into a
 * new task list, which goes with a status text to FinishSelectEvent before the form closes.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;
using static ZigBee.Device.Safeguard;

namespace Shared.Phone.UserCenter.Safety
{
    /// <summary>
    /// 接受检测开关
    /// </summary>
    public class AlarmTargetStatuSelectHangerForm : DialogCommonForm
    {
        /// <summary>
        /// Receives the status text and the new task list when done is pressed; CloseFormBefore
        /// clears it, so it fires at most once per shown form.
        /// </summary>
        public Action<string, List<TaskListInfo>> FinishSelectEvent;
        /// <summary>
        /// Existing tasks kept by ShowForm; only SetDefultSelect reads them, to preselect the
        /// pickers.
        /// </summary>
        private List<TaskListInfo> listTaskinfo = new List<TaskListInfo>();

        /// <summary>
        /// 显示窗体
        /// </summary>
        /// <param name="device"></param>
        public void ShowForm(CommonDevice device, List<TaskListInfo> i_listTaskInfo)
        {
            // A null list leaves every picker column at its first item, index 0.
            if (i_listTaskInfo != null)
            {
                foreach (var item in i_listTaskInfo)
                {
                    // Entries of other task types are dropped here, so they are neither
                    // preselected nor part of the list handed back on done.
                    if (item.TaskType == (int)AppTaskType.Invader
                        || item.TaskType == (int)AppTaskType.Pump)
                    {
                        listTaskinfo.Add(item);
                    }
                }
            }

            InitMiddleFrame(device);
        }

        private void InitMiddleFrame(CommonDevice device)
        { 
            FrameLayout lineBackFrame = new FrameLayout();
            // The header strip sits low in the body with rounded top corners; the picker area
            // below it takes the remaining body height.
            lineBackFrame.Y = Application.GetRealHeight(1207);
            lineBackFrame.Height = Application.GetRealHeight(138);
            lineBackFrame.BackgroundColor = UserCenterColor.Current.White;
            lineBackFrame.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            bodyFrameLayout.AddChidren(lineBackFrame);

            FrameLayout framePictuer = new FrameLayout();
            framePictuer.Y = lineBackFrame.Bottom;
            framePictuer.Height = bodyFrameLayout.Height - lineBackFrame.Bottom;
            framePictuer.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(framePictuer);

            // Divider drawn on the body along the header's bottom edge.
            NormalViewControl lineView = new NormalViewControl(bodyFrameLayout.Width, ControlCommonResourse.BottomLineHeight);
            lineView.Y = lineBackFrame.Bottom;
            lineView.BackgroundColor = UserCenterColor.Current.ButtomLine;
            bodyFrameLayout.AddChidren(lineView);

            // Column labels of the first picker; index 0 of every column is the no-action entry,
            // which CreatTaskListInfo turns into no task at all.
            List<string> list1 = new List<string>() { Language.StringByID(R.MyInternationalizationString.uNotAction), Language.StringByID(R.MyInternationalizationString.uTheHighestPoint), Language.StringByID(R.MyInternationalizationString.uTheLowestPoint) };
            List<string> list2 = new List<string>() { Language.StringByID(R.MyInternationalizationString.uNotAction), Language.StringByID(R.MyInternationalizationString.uOpenAirdry), Language.StringByID(R.MyInternationalizationString.uCloseAirdry), Language.StringByID(R.MyInternationalizationString.uOpenDry), Language.StringByID(R.MyInternationalizationString.uCloseDry)};

            UIPickerView pikView1 = new UIPickerView();
            pikView1.Y = Application.GetRealHeight(100);
            pikView1.Width = bodyFrameLayout.Width / 2;
            pikView1.Height = Application.GetRealHeight(280);
            pikView1.TextSize = 14;
            // Two columns and no third; the selection events report the indexes a and b used
            // further down.
            pikView1.setNPicker(list1, list2, null);
            framePictuer.AddChidren(pikView1);

            List<string> list3 = new List<string>() { Language.StringByID(R.MyInternationalizationString.uNotAction), Language.StringByID(R.MyInternationalizationString.uOpenDisinfect), Language.StringByID(R.MyInternationalizationString.uCloseDisinfect) };
            List<string> list4 = new List<string>() { Language.StringByID(R.MyInternationalizationString.uNotAction), Language.StringByID(R.MyInternationalizationString.uOpenLighting), Language.StringByID(R.MyInternationalizationString.uCloseLighting) };

            UIPickerView pikView2 = new UIPickerView();
            pikView2.Y = Application.GetRealHeight(100);
            pikView2.X = pikView1.Right;
            pikView2.TextSize = 14;
            pikView2.Height = Application.GetRealHeight(280);
            pikView2.Width = bodyFrameLayout.Width / 2;
            pikView2.setNPicker(list3, list4, null);
            framePictuer.AddChidren(pikView2);

            //默认值
            List<int> listDefultSelect = new List<int>()
            {
                0,0,0,0
            };
            // Slots 0 and 1 are the first picker's columns, slots 2 and 3 the second picker's; the
            // list is captured by the handlers below and by the done button, so it always holds
            // the latest picks.
            SetDefultSelect(pikView1, pikView2, ref listDefultSelect);

            pikView1.OnSelectChangeEvent = (int a, int b, int c) =>
            {
                listDefultSelect[0] = a;
                listDefultSelect[1] = b;
            };
            pikView2.OnSelectChangeEvent = (int a, int b, int c) =>
            {
                listDefultSelect[2] = a;
                listDefultSelect[3] = b;
            };

            NormalViewControl txtDeviceName = new NormalViewControl(lineBackFrame.Width, Application.GetRealHeight(65));
            txtDeviceName.Y = Application.GetRealHeight(34);
            txtDeviceName.Text = LocalDevice.Current.GetDeviceEpointName(device);
            txtDeviceName.TextColor = UserCenterColor.Current.TextColor4;
            txtDeviceName.TextSize = 16;
            txtDeviceName.TextAlignment = TextAlignment.Center;
            lineBackFrame.AddChidren(txtDeviceName);

            NormalViewControl btnCanel = new NormalViewControl(Application.GetRealWidth(200), lineBackFrame.Height);
            btnCanel.X = Application.GetRealWidth(81);
            btnCanel.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnCanel.TextID = R.MyInternationalizationString.uCancel;
            lineBackFrame.AddChidren(btnCanel);
            btnCanel.ButtonClickEvent += (sender, e) =>
            {
                CloseForm();
            };

            NormalViewControl btnDone = new NormalViewControl(Application.GetRealWidth(200), lineBackFrame.Height);
            // Mirrors the cancel button: its right edge is inset from the strip's right side by
            // the same 81 units that the cancel button is inset from the left.
            btnDone.X = lineBackFrame.Width - btnCanel.X - Application.GetRealWidth(200);
            btnDone.TextAlignment = TextAlignment.CenterRight;
            btnDone.TextColor = 0xFFFB744A;
            btnDone.TextID = R.MyInternationalizationString.uFinish;
            lineBackFrame.AddChidren(btnDone);
            btnDone.ButtonClickEvent += (sender, e) =>
            {
                // The result is built from the four picks at the moment of pressing, and the
                // status text is derived from that same list.
                List<TaskListInfo> listTaskInfo = CreatTaskListInfo(listDefultSelect);
                string textStatu = RenvetoSafeguardLogic.Current.GetAdjustTargetStatuText(listTaskInfo);
                FinishSelectEvent?.Invoke(textStatu, listTaskInfo);
                CloseForm();
            };
        }


        public override void CloseFormBefore()
        {
            // Dropping the callback before the base close means no caller is notified after the
            // form is gone.
            FinishSelectEvent = null;
            base.CloseFormBefore();
        }

        /// <summary>
        /// Maps each nonzero pick to one task, in slot order, giving zero to four entries. Slot 0
        /// gives a Pump task on endpoint 1. Slot 1 gives an Invader task on endpoint 3 (items 1, 2)
        /// or 4 (items 3, 4). Slot 2 gives endpoint 5 and slot 3 endpoint 2, both Invader. Within a
        /// pair the first item gives Data1 1, the second Data1 0. Example: picks [1, 3, 0, 2] give
        /// Pump ep 1 Data1 1, Invader ep 4 Data1 1 and Invader ep 2 Data1 0.
        /// </summary>
        private List<TaskListInfo> CreatTaskListInfo(List<int> i_listSelect)
        { 
            List<TaskListInfo> listSelect = new List<TaskListInfo>();
            if (i_listSelect[0] != 0)
            {
                TaskListInfo info = new TaskListInfo();
                info.Epoint = 1;
                info.TaskType = (int)AppTaskType.Pump;
                info.Data1 = i_listSelect[0] == 1 ? 1 : 0;
                listSelect.Add(info);
            }

            if (i_listSelect[1] != 0)
            {
                TaskListInfo info = new TaskListInfo();
                info.TaskType = (int)AppTaskType.Invader;
                if (i_listSelect[1] == 1)
                {
                    info.Epoint = 3;
                    info.Data1 = 1;
                }
                else if (i_listSelect[1] == 2)
                {
                    info.Epoint = 3;
                    info.Data1 = 0;
                }
                else if (i_listSelect[1] == 3)
                {
                    info.Epoint = 4;
                    info.Data1 = 1;
                }
                else if (i_listSelect[1] == 4)
                {
                    info.Epoint = 4;
                    info.Data1 = 0;
                }
                listSelect.Add(info);
            }

            if (i_listSelect[2] != 0)
            {
                TaskListInfo info = new TaskListInfo();
                info.Epoint = 5;
                info.TaskType = (int)AppTaskType.Invader;
                info.Data1 = i_listSelect[2] == 1 ? 1 : 0;
                listSelect.Add(info);
            }

            if (i_listSelect[3] != 0)
            {
                TaskListInfo info = new TaskListInfo();
                info.Epoint = 2;
                info.TaskType = (int)AppTaskType.Invader;
                info.Data1 = i_listSelect[3] == 1 ? 1 : 0;
                listSelect.Add(info);
            }
           
            return listSelect;
        }

        /// <summary>
        /// Reverses CreatTaskListInfo: each kept task sets the slot of its endpoint, with Data1 1
        /// choosing the first item of the pair and any other value the second. Matching is by
        /// endpoint only, endpoints 3 and 4 share slot 1, and a later task overwrites an earlier
        /// one in the same slot.
        /// </summary>
        private void SetDefultSelect(UIPickerView pikView1, UIPickerView pikView2, ref List<int> listDefult)
        {
            foreach (var item in listTaskinfo)
            {
                if (item.Epoint == 1)
                {
                    listDefult[0] = item.Data1 == 1 ? 1 : 2;
                }
                else if (item.Epoint == 3)
                {
                    listDefult[1] = item.Data1 == 1 ? 1 : 2;
                }
                else if (item.Epoint == 4)
                {
                    listDefult[1] = item.Data1 == 1 ? 3 : 4;
                }
                else if (item.Epoint == 5)
                {
                    listDefult[2] = item.Data1 == 1 ? 1 : 2;
                }
                else if (item.Epoint == 2)
                {
                    listDefult[3] = item.Data1 == 1 ? 1 : 2;
                }
            }
            // The -1 goes to the third column, for which setNPicker was given no list.
            pikView1.setCurrentItems(listDefult[0], listDefult[1], -1);
            pikView2.setCurrentItems(listDefult[2], listDefult[3], -1);
        }



    }
}
