/*
 * Builds a page for picking what a night light does as an action of the logic being edited: its
 * switch, brightness, colour temperature and buzzer. Each row opens an overlay through
 * CurrentDeviceView. Confirming the overlay turns the choice into a task dictionary tagged with a
 * TaskType, stores it in TaskList through DicValue, and writes a readable value back onto the row.
 * Saving passes actionsInfo, which holds a reference to that same TaskList, to
 * LogicIfon.AddDeviceActions and then opens the page named by str_if. In edit mode, Show first
 * copies this endpoint's existing tasks out of Common.Logic.CurrentLogic so that rows and overlays
 * start pre-filled.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using System;
using System.Collections.Generic;
using ZigBee.Device;

namespace Shared.Phone.Device.Logic
{
    /// <summary>
    /// A full-screen page that is layered over the home page. All of its state lives in the three
    /// fields below and is shared by Show, every overlay and the save handler.
    /// </summary>
    public class Nightlight : FrameLayout
    {
        /// <summary>
        /// The action entry handed to LogicIfon.AddDeviceActions on save. Its "TaskList" value is
        /// the TaskList field itself, not a copy, so tasks that DicValue adds after Show returns
        /// are still part of the entry.
        /// </summary>
        Dictionary<string, object> actionsInfo;
        /// <summary>
        /// TaskType of the control the user last tapped or dragged in any overlay: "1" for the
        /// switch, "3" for brightness, "8" for colour temperature and "7" for the buzzer. The
        /// complete button stamps it into the new task.
        /// </summary>
        string selectedDeviceStatus = "";
        /// <summary>
        /// Holds at most one task dictionary per TaskType, because DicValue swaps out an older
        /// entry of the same type. The save button treats an empty list as "nothing chosen".
        /// </summary>
        List<Dictionary<string, string>> TaskList = new List<Dictionary<string, string>>();
        public Nightlight()
        {
            Tag = "Logic";
        }

        /// <summary>
        /// Lays out the page for one device endpoint. With edit set, existing tasks are loaded and
        /// the save check is relaxed. str_if picks the page opened after saving: "logic" or
        /// "lockaction". Any other value saves but navigates nowhere. editdeviceActionInfo is not
        /// read here.
        /// </summary>
        public void Show(CommonDevice common, bool edit, string str_if, Dictionary<string, object> editdeviceActionInfo = null)
        {
            BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor;
            TopView topView = new TopView();
            AddChidren(topView.TopRowView(false));
            topView.toptitleNameBtn.Text = LocalDevice.Current.GetDeviceEpointName(common);
            // The back button only closes this page. Tasks picked so far are not saved.
            topView.clickBtn.MouseDownEventHandler += delegate
            {
                RemoveFromParent();
            };

            // Main area, placed just under the top bar. Its height is the screen height minus 184
            // design units, passed through Application.GetRealHeight.
            FrameLayout flMain = new FrameLayout
            {
                Y = topView.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 184),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            AddChidren(flMain);

            #region 开关
            Shared.Phone.Device.Logic.LogicView.LightView openView = new Shared.Phone.Device.Logic.LogicView.LightView();
            openView.titleBtn.Text = Language.StringByID(R.MyInternationalizationString.nightLightSwitch);
            flMain.AddChidren(openView.Show());
            #endregion

            #region 亮度
            Shared.Phone.Device.Logic.LogicView.LightView brightnessView = new Shared.Phone.Device.Logic.LogicView.LightView();
            brightnessView.frameLayout.Y = openView.frameLayout.Bottom;
            brightnessView.titleBtn.Text = Language.StringByID(R.MyInternationalizationString.brightness);
            flMain.AddChidren(brightnessView.Show());
            #endregion

            #region 色温
            Shared.Phone.Device.Logic.LogicView.LightView colorTemperatureView = new Shared.Phone.Device.Logic.LogicView.LightView();
            colorTemperatureView.frameLayout.Y = brightnessView.frameLayout.Bottom;
            colorTemperatureView.titleBtn.Text = Language.StringByID(R.MyInternationalizationString.colorTemperature);
            flMain.AddChidren(colorTemperatureView.Show());
            #endregion

            #region 蜂鸣器
            Shared.Phone.Device.Logic.LogicView.LightView buzzView = new Shared.Phone.Device.Logic.LogicView.LightView();
            buzzView.frameLayout.Y = colorTemperatureView.frameLayout.Bottom;
            buzzView.titleBtn.Text = Language.StringByID(R.MyInternationalizationString.buzzer);
            flMain.AddChidren(buzzView.Show());
            #endregion

            Shared.Phone.Device.Logic.LogicView.SaveView saveView = new Shared.Phone.Device.Logic.LogicView.SaveView();
            // Keeps the save bar 260 design units above the bottom of the main area, whatever the
            // number of rows.
            saveView.frameLayout.Y = (flMain.Height - Application.GetRealHeight(260));
            flMain.AddChidren(saveView.Show());

            // Every row passes its own seletecdTextBtn to CurrentDeviceView, which is how the
            // overlay writes the chosen value back onto the row that opened it. The key string
            // passed here must match one of the branches in CurrentDeviceView exactly.
            openView.clickviewBtn.MouseUpEventHandler += delegate
            {
                CurrentDeviceView("夜灯开关", common, edit, openView.seletecdTextBtn);
            };

            brightnessView.clickviewBtn.MouseUpEventHandler += delegate
            {
                CurrentDeviceView("亮度", common, edit, brightnessView.seletecdTextBtn);
            };
            colorTemperatureView.clickviewBtn.MouseUpEventHandler += delegate
            {
                CurrentDeviceView("色温", common, edit, colorTemperatureView.seletecdTextBtn);
            };

            buzzView.clickviewBtn.MouseUpEventHandler += delegate
            {
                CurrentDeviceView("蜂鸣器", common, edit, buzzView.seletecdTextBtn);
            };

            // Save handler. When tasks exist, they are registered through actionsInfo. With no
            // tasks, a new action shows a prompt and stops. In edit mode, an empty list still goes
            // on to the next page without calling AddDeviceActions.
            saveView.clickviewBtn.MouseUpEventHandler += delegate
            {
                if (TaskList.Count != 0)
                {
                    LogicIfon.AddDeviceActions(common, actionsInfo);
                }
                else
                {
                    if (!edit)
                    {
                        ShowMsgControl showMsgControl = new ShowMsgControl(ShowMsgType.Normal, Language.StringByID(R.MyInternationalizationString.selectdevicestatuscondition), Language.StringByID(R.MyInternationalizationString.confrim));
                        showMsgControl.Show();
                        return;
                    }
                }
                // Both branches push a fresh page onto HomePage and increment PageIndex. The
                // callbacks passed to Show are empty.
                if (str_if == "logic")
                {
                    LogicCommunalPage logicCommunalPage = new LogicCommunalPage();
                    HomePage.Instance.AddChidren(logicCommunalPage);
                    HomePage.Instance.PageIndex++;
                    logicCommunalPage.Show(() =>
                    {

                    });
                }
                else if (str_if == "lockaction")
                {
                    Shared.Phone.Device.Logic.DoorLockLogic.LockLogicCommunalPage logicComPage = new Shared.Phone.Device.Logic.DoorLockLogic.LockLogicCommunalPage();
                    HomePage.Instance.AddChidren(logicComPage);
                    HomePage.Instance.PageIndex++;
                    logicComPage.Show(() =>
                    {

                    });
                }
            };

            #region 编辑
            // Edit mode: looks in the current logic's actions for a device action (LinkType "0")
            // whose address and endpoint match this device. Values are compared through ToString,
            // so entries stored as numbers and as strings both match.
            if (edit)
            {
                for (int i = 0; i < Shared.Common.Logic.CurrentLogic.Actions.Count; i++)
                {
                    Dictionary<string, object> Diclogic = Shared.Common.Logic.CurrentLogic.Actions[i];
                    if (Diclogic["LinkType"].ToString() == "0" && Diclogic["DeviceAddr"].ToString() == common.DeviceAddr && Diclogic["Epoint"].ToString() == common.DeviceEpoint.ToString())
                    {
                        List<Dictionary<string, string>> TaskingList = (Diclogic["TaskList"] as List<Dictionary<string, string>>);
                        // Copies each stored task into TaskList and sets the matching row label.
                        // The dictionaries are shared, not cloned, and later edits replace them
                        // whole through DicValue instead of changing them.
                        for (int j = 0; j < TaskingList.Count; j++)
                        {
                            TaskList.Add(TaskingList[j]);
                            switch (TaskingList[j]["TaskType"])
                            {
                                // Switch task: a Data1 of "0" shows close, and any other value
                                // shows open.
                                case "1":
                                    if (TaskingList[j]["Data1"] == "0")
                                    {
                                        openView.seletecdTextBtn.TextID = R.MyInternationalizationString.close;
                                    }
                                    else
                                    {
                                        openView.seletecdTextBtn.TextID = R.MyInternationalizationString.open;
                                    }
                                    break;
                                // Brightness is stored on a 0–254 scale and shown as a percent
                                // using integer division. For example, 127 becomes 127*100/254 =
                                // 50, so the label reads "50%".
                                case "3":
                                    int value = Convert.ToInt32(TaskingList[j]["Data1"]);
                                    int text = value * 100 / 254;
                                    brightnessView.seletecdTextBtn.Text = text.ToString() + "%";
                                    break;
                                // The buzzer task uses the same "0" means close rule as the
                                // switch.
                                case "7":
                                    if (TaskingList[j]["Data1"] == "0")
                                    {
                                        buzzView.seletecdTextBtn.TextID = R.MyInternationalizationString.close;
                                    }
                                    else
                                    {
                                        buzzView.seletecdTextBtn.TextID = R.MyInternationalizationString.open;
                                    }
                                    break;
                                // Colour temperature is stored as 1000000 divided by (hundreds of
                                // kelvin × 100). Reversing it with integer division gives the
                                // hundreds again. For example, Data1 222 gives 1000000/22200 = 45,
                                // which is shown as "4500K".
                                case "8":
                                    int data1 = Convert.ToInt32(TaskingList[j]["Data1"]);
                                    int onOffTimingstrVale1 = 1000000 / (data1 * 100);
                                    colorTemperatureView.seletecdTextBtn.Text = onOffTimingstrVale1.ToString() + "00K";
                                    break;
                            }
                        }
                        // Stops at the first matching action, so any later entries for the same
                        // endpoint are ignored.
                        break;
                    }
                }
            }
            #endregion

            // Built only the first time Show runs. It is created after the edit block so that it
            // wraps the TaskList that block has just filled.
            if (actionsInfo == null)
            {
                actionsInfo = new Dictionary<string, object>();
                actionsInfo.Add("LinkType", 0);
                actionsInfo.Add("DeviceAddr", common.DeviceAddr);
                actionsInfo.Add("Epoint", common.DeviceEpoint);
                actionsInfo.Add("Time", 0);
                actionsInfo.Add("TaskList", TaskList);
            }
        }

        /// <summary>
        /// Opens a modal overlay for one setting, chosen by if_str. Each call starts a new
        /// dictionaryLight. Controls write Data1 into it and set selectedDeviceStatus. Complete
        /// adds TaskType and Data2, then hands the dictionary to DicValue and sets button's text.
        /// The overlay does not change actionsInfo directly.
        /// </summary>
        public void CurrentDeviceView(string if_str, CommonDevice common, bool edit, Button button)
        {
            FrameLayout flMain = new FrameLayout { BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor };
            AddChidren(flMain);
            // Scrolling of the home page stays off while the overlay is open. Every way of closing
            // the overlay below turns it back on, and any new exit path must do the same.
            HomePage.Instance.ScrollEnabled = false;

            CompleteView completeView = new CompleteView();
            flMain.AddChidren(completeView.Show(2));
            completeView.Btntitle.Text = LocalDevice.Current.GetDeviceEpointName(common);
            // Tapping the dimmed background or the cancel button closes the overlay and throws
            // away dictionaryLight.
            EventHandler<MouseEventArgs> hideHandler = delegate
            {
                HomePage.Instance.ScrollEnabled = true;
                flMain.RemoveFromParent();
            };
            flMain.MouseUpEventHandler += hideHandler;
            completeView.Btncancel.MouseUpEventHandler += hideHandler;

            // status holds the label text for the row. It only ever comes from the control
            // handlers below.
            string status = "";
            Dictionary<string, string> dictionaryLight = new Dictionary<string, string>();
            dictionaryLight.Clear();

            if (if_str == "夜灯开关")
            {
                #region 夜灯开关
                mFunView openView = new mFunView();
                openView.frameLayout.Y = Application.GetRealHeight(160);

                openView.titleBtn.TextID = (R.MyInternationalizationString.open);
                completeView.Show(2).AddChidren(openView.Show());

                mFunView closeView = new mFunView();
                closeView.frameLayout.Y = (Application.GetRealHeight(320));
                closeView.titleBtn.TextID = (R.MyInternationalizationString.close);
                completeView.Show(2).AddChidren(closeView.Show());
                closeView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;

                // Both choices record TaskType "1" and differ only in Data1: "1" for open, "0" for
                // close. They also switch the check icon and the title colours between the two
                // rows.
                openView.clickviewBtn.MouseUpEventHandler += delegate
                {
                    selectedDeviceStatus = "1";
                    openView.selectedIconBtn.Visible = true;
                    closeView.selectedIconBtn.Visible = false;
                    openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                    closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                    Send.dictionary(dictionaryLight, "Data1", "1");
                    status = Language.StringByID(R.MyInternationalizationString.open);
                };

                closeView.clickviewBtn.MouseUpEventHandler += delegate
                {
                    selectedDeviceStatus = "1";
                    openView.selectedIconBtn.Visible = false;
                    closeView.selectedIconBtn.Visible = true;
                    openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                    closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                    Send.dictionary(dictionaryLight, "Data1", "0");
                    status = Language.StringByID(R.MyInternationalizationString.close);
                };

                // Pre-selection from an existing task sets only the check icon. It does not fill
                // dictionaryLight, so pressing complete without tapping a row is treated as no
                // choice.
                if (TaskList.Count != 0)
                {
                    foreach (var item in TaskList)
                    {
                        if (item["TaskType"] == "1")
                        {
                            if (item["Data1"] == "1")
                            {
                                openView.selectedIconBtn.Visible = true;
                                closeView.selectedIconBtn.Visible = false;
                            }
                            else
                            {
                                openView.selectedIconBtn.Visible = false;
                                closeView.selectedIconBtn.Visible = true;
                            }
                            break;
                        }
                    }
                }
                #endregion
            }
            else if (if_str == "亮度")
            {
                #region 亮度
                DiyImageSeekBar horizontalSeekBarVol = new DiyImageSeekBar
                {
                    Y = Application.GetRealHeight(140),
                    X = Application.GetRealWidth(78),
                    Width = Application.GetRealWidth(918),
                    Height = Application.GetRealHeight(320),
                    IsProgressTextShow = true,
                    IsClickable = true,
                    ProgressBarColor = ZigbeeColor.Current.LogicProgressColorSelected,
                    ThumbImagePath = "ZigeeLogic/progressbtn2.png",
                    ThumbImageHeight = Application.GetRealHeight(89),
                    ProgressTextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                    ProgressTextSize = 12,
                    SeekBarViewHeight = Application.GetRealHeight(6),
                    SeekBarPadding = 30
                };
                completeView.Show(2).AddChidren(horizontalSeekBarVol);

                // Turns the percent on the seek bar into the stored 0–254 value. For example, 50%
                // gives 254*50/100 = 127, and 100% gives 254. The same handler runs both while
                // dragging and on release, so the last position wins.
                EventHandler<int> changeProgress = delegate (object sender, int e)
                {
                    selectedDeviceStatus = "3";
                    int i = 254 * horizontalSeekBarVol.Progress / 100;
                    Send.dictionary(dictionaryLight, "Data1", i.ToString());
                    status = horizontalSeekBarVol.Progress.ToString() + "%";
                };
                horizontalSeekBarVol.OnProgressChangedEvent += changeProgress;
                horizontalSeekBarVol.OnStopTrackingTouchEvent += changeProgress;

                // Runs the stored value back through the same percent formula the row label uses,
                // so the bar opens at the saved level.
                if (TaskList.Count != 0)
                {
                    foreach (var item in TaskList)
                    {
                        if (item["TaskType"] == "3")
                        {
                            int value = Convert.ToInt32(item["Data1"]);
                            int text = value * 100 / 254;
                            horizontalSeekBarVol.Progress = (text);
                            break;
                        }
                    }
                }
                #endregion
            }
            else if (if_str == "色温")
            {
                #region 色温

                Button btn = new Button { Y = Application.GetRealHeight(300), X = Application.GetRealWidth(78), Height = Application.GetRealWidth(12), Width = Application.GetRealWidth(798), UnSelectedImagePath = "ZigeeLogic/seek.png", Gravity = Gravity.CenterVertical };
                completeView.Show(2).AddChidren(btn);
                // The range is 30 to 60 in hundreds of kelvin, so 3000K to 6000K.
                SeekBarControl horizontalSeekBarVol = new SeekBarControl(918) { ProgressBarColor = 0, SeekBarBackgroundColor = 0, SeekBarViewHeight = Application.GetRealHeight(20), SeekBarPadding = Application.GetRealWidth(60), MinValue = 30, MaxValue = 60 };
                horizontalSeekBarVol.ProgressChangeDelayTime = 0;
                completeView.Show(2).AddChidren(horizontalSeekBarVol);
                horizontalSeekBarVol.Y = btn.Y - (horizontalSeekBarVol.Height - btn.Height) / 2;
                horizontalSeekBarVol.ShowCustomTextView(Application.GetRealWidth(200), 12, ZigbeeColor.Current.LogicBtnCancelColor);

                // e is the new progress, shown in kelvin as e*100. The stored value is
                // 1000000/(100*Progress). For example, 30 gives 333, and 60 gives 166.
                EventHandler<int> changeProgress = delegate (object sender, int e)
                {
                    horizontalSeekBarVol.SetCustomText((e * 100).ToString() + "K");
                    selectedDeviceStatus = "8";
                    int i = 1000000 / (100 * horizontalSeekBarVol.Progress);
                    Send.dictionary(dictionaryLight, "Data1", i.ToString());
                    status = horizontalSeekBarVol.Progress.ToString() + "00K";
                };
                horizontalSeekBarVol.OnProgressChangedEvent += changeProgress;
                horizontalSeekBarVol.OnStopTrackingTouchEvent += changeProgress;
                // Reloads the saved value with the inverse formula. 333 gives 1000000/33300 = 30,
                // so the bar returns to the same hundreds after integer truncation.
                if (TaskList.Count != 0)
                {
                    foreach (var item in TaskList)
                    {
                        if (item["TaskType"] == "8")
                        {
                            int data1 = Convert.ToInt32(item["Data1"]);
                            int onOffTimingstrVale1 = 1000000 / (data1 * 100);
                            horizontalSeekBarVol.Progress = (onOffTimingstrVale1);
                            break;
                        }
                    }
                }
                // When no progress is set, the label still shows "3000K", the bottom of the range.
                // Only the text changes here, not the progress or dictionaryLight.
                int progress = horizontalSeekBarVol.Progress;
                if (progress == 0)
                {
                    progress = 30;
                }
                horizontalSeekBarVol.SetCustomText((progress * 100).ToString() + "K");
                #endregion
            }
            else if (if_str == "蜂鸣器")
            {
                #region 蜂鸣器
                // Same open/close layout as the switch overlay, but the tasks it builds carry
                // TaskType "7".
                mFunView openView = new mFunView();
                openView.frameLayout.Y = Application.GetRealHeight(160);

                openView.titleBtn.TextID = (R.MyInternationalizationString.open);
                completeView.Show(2).AddChidren(openView.Show());

                mFunView closeView = new mFunView();
                closeView.frameLayout.Y = Application.GetRealHeight(320);
                closeView.titleBtn.TextID = (R.MyInternationalizationString.close);
                completeView.Show(2).AddChidren(closeView.Show());
                closeView.lineBtn.BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor;

                openView.clickviewBtn.MouseUpEventHandler += delegate
                {
                    selectedDeviceStatus = "7";
                    openView.selectedIconBtn.Visible = true;
                    closeView.selectedIconBtn.Visible = false;
                    openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                    closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                    Send.dictionary(dictionaryLight, "Data1", "1");
                    status = Language.StringByID(R.MyInternationalizationString.open);
                };

                closeView.clickviewBtn.MouseUpEventHandler += delegate
                {
                    selectedDeviceStatus = "7";
                    openView.selectedIconBtn.Visible = false;
                    closeView.selectedIconBtn.Visible = true;
                    openView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnNotSelectedColor;
                    closeView.titleBtn.TextColor = ZigbeeColor.Current.LogicBtnSelectedColor;
                    Send.dictionary(dictionaryLight, "Data1", "0");
                    status = Language.StringByID(R.MyInternationalizationString.close);
                };

                // As with the switch, this only marks the saved choice on screen. An unchanged
                // overlay adds no task.
                if (TaskList.Count != 0)
                {
                    foreach (var item in TaskList)
                    {
                        if (item["TaskType"] == "7")
                        {
                            if (item["Data1"] == "1")
                            {
                                openView.selectedIconBtn.Visible = true;
                                closeView.selectedIconBtn.Visible = false;
                            }
                            else
                            {
                                openView.selectedIconBtn.Visible = false;
                                closeView.selectedIconBtn.Visible = true;
                            }
                            break;
                        }
                    }
                }
                #endregion
            }

            // A non-empty dictionaryLight means a control has written Data1. The dictionary is
            // then completed with the last touched TaskType and a Data2 of "0" before it is
            // stored. With nothing chosen, a new action keeps the overlay open behind a prompt,
            // while edit mode just closes it.
            completeView.Btncomplete.MouseUpEventHandler += delegate
            {
                if (dictionaryLight.Count != 0)
                {
                    Send.dictionary(dictionaryLight, "TaskType", selectedDeviceStatus);
                    Send.dictionary(dictionaryLight, "Data2", "0");
                    HomePage.Instance.ScrollEnabled = true;
                    flMain.RemoveFromParent();
                    DicValue(selectedDeviceStatus, dictionaryLight);
                    button.Text = (status);
                }
                else
                {
                    if (!edit)
                    {
                        ShowMsgControl showMsgControl = new ShowMsgControl(ShowMsgType.Normal, Language.StringByID(R.MyInternationalizationString.selectdevicestatuscondition), Language.StringByID(R.MyInternationalizationString.confrim));
                        showMsgControl.Show();
                    }
                    else
                    {
                        HomePage.Instance.ScrollEnabled = true;
                        flMain.RemoveFromParent();
                    }
                }
            };
        }
        /// <summary>
        /// Makes sure TaskList keeps one task per TaskType. An older task of type str is removed,
        /// and the new dictionary is always added at the end, so a replaced task moves to the back
        /// of the list.
        /// </summary>
        public void DicValue(string str, Dictionary<string, string> dictionay)
        {
            bool isExistence = false;
            foreach (var item in TaskList)
            {
                if (item["TaskType"] == str)
                {
                    // Removing inside the foreach is only possible because the loop breaks
                    // straight afterwards. If the loop kept enumerating the changed List, it would
                    // throw InvalidOperationException.
                    TaskList.Remove(item);
                    TaskList.Add(dictionay);
                    isExistence = true;
                    break;
                }
            }
            if (!isExistence)
            {
                TaskList.Add(dictionay);
            }
        }
    }
}
