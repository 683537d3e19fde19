/*
 * Lets the user set an air conditioner's target state for an alarm task: either off, or on with a
 * temperature, a mode and a fan speed. ShowForm keeps the incoming tasks of type 5, keyed by
 * Data1, and then InitMiddleFrame builds a bottom sheet. That sheet has an Open row, a three-wheel
 * picker and a Close row. The hidden or shown check icon on each row is the only selection state,
 * and the confirm handler reads it. The saved tasks preload the wheels and select a row. The
 * Finish button then rebuilds a type 5 task list, turns it into text through
 * RenvetoSafeguardLogic, hands both to FinishSelectEvent and closes the sheet.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Shared.Common;
using ZigBee.Device;
using static ZigBee.Device.Safeguard;

namespace Shared.Phone.UserCenter.Safety
{
    public class AlarmTargetStatuSelectAcForm : DialogCommonForm
    {
        /// <summary>
        /// Receives the summary text and the new task list when Finish is tapped. The handler
        /// invokes it directly, so the caller must assign it before the sheet can be confirmed.
        /// CloseFormBefore sets it back to null.
        /// </summary>
        public Action<string,List<TaskListInfo>> FinishSelectEvent;
        /// <summary>
        /// Saved type 5 tasks keyed by Data1, read only while the sheet is built to preload the
        /// selection. A later task with the same Data1 replaces an earlier one.
        /// </summary>
        Dictionary<int,TaskListInfo> dicTaskinfo=new Dictionary<int, TaskListInfo>();
        /// <summary>
        /// The dictionary must be filled before InitMiddleFrame, because the preload loop there
        /// reads it. A null list leaves it empty, so the sheet opens with neither row selected.
        /// </summary>
        public void ShowForm(CommonDevice device, List<TaskListInfo> i_listTaskInfo)
        {
            if (i_listTaskInfo != null)
            {
                foreach (var item in i_listTaskInfo)
                {
                    // Tasks of any other type are skipped here and do not appear in the list
                    // returned on Finish.
                    if (item.TaskType == 5)
                    {
                        dicTaskinfo[item.Data1] = item;
                    }
                }
            }
            InitMiddleFrame(device);
        }
       
        private void InitMiddleFrame(CommonDevice device)
        {
            FrameLayout frameTitle = new FrameLayout();
            frameTitle.BackgroundColor = UserCenterColor.Current.White;
            frameTitle.Height = Application.GetRealHeight(1092);
            // Only the top two corners are rounded, and BottomCenter gravity anchors the panel to
            // the bottom of the screen like a sheet.
            frameTitle.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            frameTitle.Gravity = Gravity.BottomCenter;
            bodyFrameLayout.AddChidren(frameTitle);
            NormalViewControl caption = new NormalViewControl(frameTitle.Width, Application.GetRealHeight(65));
            caption.Y = Application.GetRealHeight(34);
            caption.Text = LocalDevice.Current.GetDeviceEpointName(device);
            caption.TextColor = UserCenterColor.Current.TextColor4;
            caption.TextSize = 16;
            caption.TextAlignment = TextAlignment.Center;
            frameTitle.AddChidren(caption);
            NormalViewControl btnCancelClick = new NormalViewControl(200,60,true);
            btnCancelClick.X = Application.GetRealWidth(81);
            btnCancelClick.Y = Application.GetRealHeight(39);
            btnCancelClick.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnCancelClick.TextID = R.MyInternationalizationString.uCancel;
            frameTitle.AddChidren(btnCancelClick);
            btnCancelClick.ButtonClickEvent+=(sender,e)=>
            {
                CloseForm();
            };
            NormalViewControl btnSureClick = new NormalViewControl(200, 60, true);
            btnSureClick.X = Application.GetRealWidth(800);
            btnSureClick.Y = Application.GetRealHeight(39);
            btnSureClick.TextAlignment = TextAlignment.CenterRight;
            btnSureClick.TextColor = 0xFFFB744A;
            btnSureClick.TextID = R.MyInternationalizationString.uFinish;
            frameTitle.AddChidren(btnSureClick);
            NormalViewControl line = new NormalViewControl(frameTitle.Width, ControlCommonResourse.BottomLineHeight);
            line.Y = Application.GetRealHeight(138);
            line.BackgroundColor = UserCenterColor.Current.ButtomLine;
            frameTitle.AddChidren(line);
            FrameRowControl btnOpen = new FrameRowControl();
            btnOpen.Y = line.Bottom + Application.GetRealHeight(69);
            btnOpen.LeftOffset = Application.GetRealWidth(81) - ControlCommonResourse.XXLeft;
            btnOpen.RightOffset = ControlCommonResourse.XXLeft - Application.GetRealWidth(81);
            frameTitle.AddChidren(btnOpen);
            var openCaption = btnOpen.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uSimpleOpen),400,true);
            openCaption.TextColor = UserCenterColor.Current.TextGrayColor3;
            // The check icon starts hidden. Its Visible flag is what marks Open as chosen, both in
            // the toggle handlers and on Finish.
            var openCaptionUnSelect = btnOpen.AddMostRightEmptyIcon(58, 58);
            openCaptionUnSelect.UnSelectedImagePath = "Item/ItemSelected.png";
            openCaptionUnSelect.Visible = false;
            var openBottomLine = btnOpen.AddBottomLine();
            UIPickerView pickerView = new UIPickerView();
            pickerView.Y = btnOpen.Bottom;
            pickerView.Height = Application.GetRealHeight(564);
            frameTitle.AddChidren(pickerView);
            // A half-transparent white layer with the same bounds as the picker, which washes out
            // the wheels while Open is not active. The Close handler reads its Visible flag to
            // tell whether the picker was active.
            FrameLayout framePickerShaw = new FrameLayout();
            framePickerShaw.Y = pickerView.Y;
            framePickerShaw.Height = pickerView.Height;
            framePickerShaw.BackgroundColor = 0x60FFFFFF;
            frameTitle.AddChidren(framePickerShaw);

            // listTemperature and list1 are parallel, with 17 entries from 16 to 32 ℃, so wheel
            // index 10 means 26 ℃.
            List<int> listTemperature = new List<int>();
            List<string> list1 = new List<string>();
            for (int i = 16; i <= 32; i++)
            {
                listTemperature.Add(i);
                list1.Add(string.Format("{0} ℃", i));
            }
            // The codes written to Data2 for the mode labels below, matched by position: Auto 1,
            // Cool 3, Heat 4, FanOnly 7, Dry 8.
            List<int> listMode = new List<int>() { 1, 3, 4, 7, 8 };
            List<string> list2 = new List<string> {Language.StringByID(R.MyInternationalizationString.Mode_Auto),
                                                   Language.StringByID(R.MyInternationalizationString.Mode_Cool),
                                                   Language.StringByID(R.MyInternationalizationString.Mode_Heat),
                                                   Language.StringByID(R.MyInternationalizationString.Mode_FanOnly),
                                                   Language.StringByID(R.MyInternationalizationString.Mode_Dry) };
            // Fan codes 1, 2 and 3 match the Low, Middle and High labels by position.
            List<int> listFan = new List<int>() { 1, 2, 3 };
            List<string> list3 = new List<string> {Language.StringByID(R.MyInternationalizationString.Fan_Low),
                                                   Language.StringByID(R.MyInternationalizationString.Fan_Middle),
                                                   Language.StringByID(R.MyInternationalizationString.Fan_Height)
           };
            // Column 0 is temperature, 1 is mode and 2 is fan. setTextColorCenter and
            // setCurrentItems use these same column numbers.
            pickerView.setNPicker(list1, list2, list3);
            pickerView.setTextColorCenter(UserCenterColor.Current.TextGrayColor1, 0);//设置选中项的颜色
            pickerView.setTextColorCenter(UserCenterColor.Current.TextGrayColor1, 1);
            pickerView.setTextColorCenter(UserCenterColor.Current.TextGrayColor1, 2);
            // These start at index 0 (16 ℃, Auto, Low) and are captured by the handlers below. So
            // the preload loop further down, and every wheel change, alter what Open, Close and
            // Finish use.
            int selectTemperatureIndex = 0;
            int selectModelIndex = 0;
            int selectFanIndex = 0;
            pickerView.OnSelectChangeEvent = (value1,value2,value3)=>
            {
                selectTemperatureIndex = value1;
                selectModelIndex = value2;
                selectFanIndex = value3;
            };
            NormalViewControl closeBottomLine = new NormalViewControl(openBottomLine.Width, ControlCommonResourse.BottomLineHeight);
            closeBottomLine.X = openBottomLine.X;
            closeBottomLine.Y = pickerView.Bottom;
            closeBottomLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            frameTitle.AddChidren(closeBottomLine);
            FrameRowControl btnClose = new FrameRowControl();
            btnClose.Y = closeBottomLine.Bottom + Application.GetRealHeight(12);
            btnClose.LeftOffset = Application.GetRealWidth(81) - ControlCommonResourse.XXLeft;
            btnClose.RightOffset = ControlCommonResourse.XXLeft - Application.GetRealWidth(81);
            frameTitle.AddChidren(btnClose);
            var closeCaption = btnClose.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uSimpleClose), 400,true);
            closeCaption.TextColor = UserCenterColor.Current.TextGrayColor3;
            var closeCaptionUnSelect = btnClose.AddMostRightEmptyIcon(58, 58);
            closeCaptionUnSelect.UnSelectedImagePath = "Item/ItemSelected.png";
            closeCaptionUnSelect.Visible = false;
            // Open toggles. A second tap deselects it, grays the wheels and shows the overlay
            // again, which can leave neither row chosen. A first tap highlights the wheels, hides
            // the overlay, chooses Open and clears Close. setCurrentItems re-applies the
            // remembered indices after each color change.
            btnOpen.ButtonClickEvent+=(sender,e)=>
            {
                if (openCaptionUnSelect.Visible)//已经选中返回
                {
                    //所有滑轮颜色置灰
                    pickerView.setTextColorCenter(UserCenterColor.Current.TextGrayColor1, 0);//设置选中项的颜色
                    pickerView.setTextColorCenter(UserCenterColor.Current.TextGrayColor1, 1);
                    pickerView.setTextColorCenter(UserCenterColor.Current.TextGrayColor1, 2);
                    pickerView.setCurrentItems(selectTemperatureIndex, selectModelIndex, selectFanIndex);
                    framePickerShaw.Visible = true;
                    openCaptionUnSelect.Visible = false;
                    openCaption.TextColor = UserCenterColor.Current.TextGrayColor3;
                    return;
                }
                pickerView.setTextColorCenter(UserCenterColor.Current.TextColor1, 0);//设置选中项的颜色
                pickerView.setTextColorCenter(UserCenterColor.Current.TextColor1, 1);
                pickerView.setTextColorCenter(UserCenterColor.Current.TextColor1, 2);
                pickerView.setCurrentItems(selectTemperatureIndex, selectModelIndex, selectFanIndex);
                framePickerShaw.Visible = false;
                openCaptionUnSelect.Visible = true;
                closeCaptionUnSelect.Visible = false;
                openCaption.TextColor = UserCenterColor.Current.TextColor1;
                closeCaption.TextColor = UserCenterColor.Current.TextGrayColor3;
            };
            // If the picker was active, this first grays it and covers it. It then toggles Close:
            // a second tap deselects it, and a first tap chooses it and clears Open.
            btnClose.ButtonClickEvent+=(sender,e)=>
            {
                if (!framePickerShaw.Visible)
                {
                    //所有滑轮颜色置灰
                    pickerView.setTextColorCenter(UserCenterColor.Current.TextGrayColor1, 0);//设置选中项的颜色
                    pickerView.setTextColorCenter(UserCenterColor.Current.TextGrayColor1, 1);
                    pickerView.setTextColorCenter(UserCenterColor.Current.TextGrayColor1, 2);
                    pickerView.setCurrentItems(selectTemperatureIndex, selectModelIndex, selectFanIndex);
                    framePickerShaw.Visible = true;
                }
                if (closeCaptionUnSelect.Visible) //已经选中返回 
                {
                    closeCaptionUnSelect.Visible = false;
                    closeCaption.TextColor = UserCenterColor.Current.TextGrayColor3;
                    return;
                }
                closeCaptionUnSelect.Visible = true;
                openCaptionUnSelect.Visible = false;

                closeCaption.TextColor = UserCenterColor.Current.TextColor1;
                openCaption.TextColor = UserCenterColor.Current.TextGrayColor3;
            };
            // -1 means no relevant task was found, 0 means a mode task with Data2 0 (off), and 1
            // means some on-state value was loaded. It decides which row the preload selects.
            int hasData = -1;
            // The preload mirrors the confirm handler: Data1 3 is mode (Data2 0 means off), 6 is
            // fan, and 4, 5 or 7 is a temperature in hundredths.
            foreach (var data1 in dicTaskinfo.Keys)
            {
                var taskInfo = dicTaskinfo[data1];
                if (data1 == 3)
                {
                    if (taskInfo.Data2 == 0)
                    {
                        hasData = 0;
                    }
                    else
                    {
                        selectModelIndex = listMode.IndexOf(taskInfo.Data2);
                        hasData = 1;
                    }
                }
                else if (data1 == 6)
                {
                    selectFanIndex = listFan.IndexOf(taskInfo.Data2);
                    hasData = 1;
                }
                if (data1 == 4 || data1 == 5 || data1 == 7)
                {
                    // The stored value is in hundredths and the division is integer division. 2600
                    // gives 26, which is index 10, and 2650 also gives 26.
                    selectTemperatureIndex = listTemperature.IndexOf(taskInfo.Data2 / 100);
                    hasData = 1;
                }
            }
            //目标状态
            if (hasData == 1)
            {
                // The wheels are positioned first. The Open handler is then invoked directly with
                // null arguments, and because the Open icon is still hidden, that run selects
                // Open.
                pickerView.setCurrentItems(selectTemperatureIndex, selectModelIndex, selectFanIndex);
                btnOpen.ButtonClickEvent?.Invoke(null,null);
            }
            else if (hasData == 0)//关闭
            {
                // Runs the Close handler as if tapped. The overlay is still shown, so it only
                // marks Close as chosen.
                btnClose.ButtonClickEvent?.Invoke(null, null);
            }
            //确定
            btnSureClick.ButtonClickEvent+=(sender,e)=>
            {
                // If neither row is chosen, an empty list is still passed to FinishSelectEvent.
                List<TaskListInfo> list = new List<TaskListInfo>();
                if (closeCaptionUnSelect.Visible)
                {
                    TaskListInfo info = new TaskListInfo();
                    info.TaskType = 5;
                    info.Data1 = 3;
                    info.Data2 = 0;
                    list.Add(info);
                }
                else if (openCaptionUnSelect.Visible)
                {
                    // On adds a fan task (Data1 6), a mode task (Data1 3) and then a temperature
                    // task whose Data1 depends on the mode. For example, 26 ℃, Cool and Middle
                    // give [6:2, 3:3, 5:2600].
                    TaskListInfo info = new TaskListInfo();
                    info.TaskType = 5;
                    info.Data1 = 6;
                    info.Data2 = listFan[selectFanIndex];
                    list.Add(info);
                    info = new TaskListInfo();
                    info.TaskType = 5;
                    info.Data1 = 3;
                    info.Data2 = listMode[selectModelIndex];
                    list.Add(info);
                    info = new TaskListInfo();
                    info.TaskType = 5;
                    // The temperature is stored in hundredths, so index 10 gives 26 × 100 = 2600.
                    info.Data2 = listTemperature[selectTemperatureIndex] * 100;

                    // Auto stores the temperature under Data1 7, Heat under 4, and Cool or Dry
                    // under 5. FanOnly (7) matches none of these branches, so its list has no
                    // temperature task.
                    if (listMode[selectModelIndex] == 1)
                    {
                        info.Data1 = 7;
                        list.Add(info);
                    }
                    else if (listMode[selectModelIndex] == 4)
                    {
                        info.Data1 = 4;
                        list.Add(info);
                    }
                    else if (listMode[selectModelIndex] == 3
                       || listMode[selectModelIndex] == 8)
                    {
                        info.Data1 = 5;
                        list.Add(info);
                    }
                }
                // The text is built from the same list that is passed on, so the caller gets a
                // label that matches the tasks.
                string alarmText = RenvetoSafeguardLogic.Current.GetAdjustTargetStatuText(list);
                FinishSelectEvent.Invoke(alarmText,list);
                CloseForm();
            };
        }
        /// <summary>
        /// Drops the caller's handler on every close path, so a Cancel tap or any later close
        /// cannot call it.
        /// </summary>
        public override void CloseFormBefore()
        {
            this.FinishSelectEvent = null;
            base.CloseFormBefore();
        }
    }
}
