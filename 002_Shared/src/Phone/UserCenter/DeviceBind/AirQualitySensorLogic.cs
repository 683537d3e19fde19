/*
 * Shows a page for creating or editing one timed LED window on an air-quality sensor and saves it
 * to the device. The constructor copies the stored entry into a working TimeData. The two time
 * rows open a picker that writes hours and minutes into that copy, or restores the old values on
 * cancel. Save checks the copy and takes the first free slot from 0 to 4 for a new entry. It then
 * sends a fresh LedTimeData to the sensor and, on status 0, stores it in the sensor's local
 * dictionary and calls refreshAction.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.R;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DeviceBind
{
    public class AirQualitySensorLogic : BindCommonLayout
    {
        /// <summary>
        /// Device that receives the LED window; its AirQualitySensorLedTimeList is both read for
        /// free slots and updated after a successful save.
        /// </summary>
        TemperatureSensor sensor;
        /// <summary>
        /// Entry as it was when the page opened; serialNum -1 means a new entry, and its hours and
        /// minutes seed the row labels and the picker's starting position.
        /// </summary>
        TemperatureSensor.LedTimeData curLedTimeData;
        /// <summary>
        /// Working copy that the picker, name field and Save handler change; curLedTimeData is only
        /// read after construction.
        /// </summary>
        TimeData setLedTimeData = new TimeData();
        int curNum = -1;
        EditText nameLed;
        /// <summary>
        /// Called on the main thread after a successful save, just before this page removes itself.
        /// </summary>
        public Action refreshAction;
        public AirQualitySensorLogic(TemperatureSensor sensor, TemperatureSensor.LedTimeData ledTimeData = null)
        {
            this.sensor = sensor;
            // A null argument becomes a default LedTimeData, so later reads of curLedTimeData
            // never need a null check.
            if (ledTimeData == null)
            {
                curLedTimeData = new TemperatureSensor.LedTimeData();
            }
            else
            {
                curLedTimeData = ledTimeData;
            }
            // Copy each field rather than keep a reference, so that picker edits and a cancelled
            // picker never touch the caller's object or the sensor's stored entry.
            setLedTimeData.enable = curLedTimeData.enable;
            setLedTimeData.endHour = curLedTimeData.endHour;
            setLedTimeData.endMin = curLedTimeData.endMin;
            setLedTimeData.remark = curLedTimeData.remark;
            setLedTimeData.serialNum = curLedTimeData.serialNum;
            setLedTimeData.startHour = curLedTimeData.startHour;
            setLedTimeData.startMin = curLedTimeData.startMin;
            curNum = curNum;
        }

        public void Show()
        {
            // Title and back buttons are built first, then the content area, which depends on
            // midFrameLayout set up by MidFrameLayout.
            TopFrameLayout();
            MiddleFrameLayout();
        }

        void TopFrameLayout()
        {
            string topTitle = "";
            // A stored serial number marks an existing entry, so the title reads as editing;
            // serialNum -1 gives the new-item title.
            if (curLedTimeData.serialNum != -1)
                topTitle = Language.StringByID(MyInternationalizationString.editautomation);
            else
                topTitle = Language.StringByID(MyInternationalizationString.newautomation);
            TopFrameLayout(this, topTitle);

            // Both the back button and its larger surrounding frame close the page without saving,
            // so edits in setLedTimeData are dropped.
            btnBack.MouseUpEventHandler += (sender, e) => { this.RemoveFromParent(); };
            btnBackFrameLayout.MouseUpEventHandler += (sender, e) => { this.RemoveFromParent(); };
        }


        void MiddleFrameLayout()
        {
            MidFrameLayout(this);
            FrameLayout topFrameLayout = new FrameLayout()
            {
                Height = Application.GetRealHeight(130),
                BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor,
            };
            midFrameLayout.AddChidren(topFrameLayout);
            Button nameLogicText = new Button()
            {
                Width = Application.GetRealWidth(270),
                Height = Application.GetRealHeight(60),
                X = Application.GetRealWidth(58),
                TextAlignment = TextAlignment.CenterLeft,
                Text = Language.StringByID(MyInternationalizationString.automationname) + ":",
                TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                Y = Application.GetRealHeight(35),
                TextSize = 15,
            };
            topFrameLayout.AddChidren(nameLogicText);
            nameLed = new EditText()
            {
                Y = Application.GetRealHeight(35),
                Width = Application.GetRealWidth(722),
                Height = Application.GetRealHeight(60),
                X = nameLogicText.Right - Application.GetRealWidth(7),
                TextAlignment = TextAlignment.CenterLeft,
                TextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                TextSize = 14,
                PlaceholderText = Language.StringByID(MyInternationalizationString.LEDSet),
                PlaceholderTextColor = ZigbeeColor.Current.LogicBtnCancelColor,
            };
            topFrameLayout.AddChidren(nameLed);


            // An empty stored remark shows the LEDSet text, which is also the placeholder, so
            // saving unchanged stores that same text as the remark.
            if (string.IsNullOrEmpty(curLedTimeData.remark))
            {
                nameLed.Text = Language.StringByID(MyInternationalizationString.LEDSet);
            }
            else
            {
                nameLed.Text = curLedTimeData.remark;
            }





            // The area sits 20 units below the 130-unit top band, and its 432 + 850 height covers
            // both time rows, the execute section and the status row.
            FrameLayout middleFrameLayout = new FrameLayout()
            {
                Height = Application.GetRealHeight(432 + 850),
                Y = Application.GetRealHeight(20 + 130),
                BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor,
            };
            midFrameLayout.AddChidren(middleFrameLayout);
            Button ifLogicText = new Button()
            {
                Width = Application.GetRealWidth(965),
                Height = Application.GetRealHeight(127),
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(20),
                TextAlignment = TextAlignment.CenterLeft,
                TextID = MyInternationalizationString.ifcondition,
                TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                TextSize = 15,
            };
            middleFrameLayout.AddChidren(ifLogicText);
            Button ifLine = new Button()
            {
                Width = Application.GetRealWidth(965),
                Height = 1,
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(20 + 127),
                BackgroundColor = ZigbeeColor.Current.XMRowLine,
            };
            middleFrameLayout.AddChidren(ifLine);
            Button ifLetfImage = new Button()
            {
                Width = Application.GetMinRealAverage(69),
                Height = Application.GetMinRealAverage(69),
                X = Application.GetRealWidth(89),
                Y = Application.GetRealHeight(20 + 127 + 37),
                UnSelectedImagePath = "AirQualitySensor/LEDLogic1.png",
            };
            middleFrameLayout.AddChidren(ifLetfImage);

            // Y is the sum of the heights and gaps above it: 20 + 127 + 37 + 69 + 42 + 127 + 114 =
            // 536, which places it below the end-time row that ends at 331 + 127 = 458.
            Button exeLogicText = new Button()
            {
                Width = Application.GetRealWidth(965),
                Height = Application.GetRealHeight(127),
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(20 + 127 + 37 + 69 + 42 + 127 + 114),
                TextAlignment = TextAlignment.CenterLeft,
                TextID = MyInternationalizationString.execute,
                TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                TextSize = 15,
            };
            middleFrameLayout.AddChidren(exeLogicText);
            Button exeLine = new Button()
            {
                Width = Application.GetRealWidth(965),
                Height = 1,
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(20 + 127 + 37 + 69 + 42 + 127 + 114 + 127),
                BackgroundColor = ZigbeeColor.Current.XMRowLine,
                TextSize = 15,
            };
            middleFrameLayout.AddChidren(exeLine);
            Button exeLefImage = new Button()
            {
                Width = Application.GetMinRealAverage(69),
                Height = Application.GetMinRealAverage(69),
                X = Application.GetRealWidth(89),
                Y = Application.GetRealHeight(20 + 127 + 37 + 69 + 42 + 127 + 114 + 127 + 54),
                UnSelectedImagePath = "AirQualitySensor/LED72.png",
            };
            middleFrameLayout.AddChidren(exeLefImage);


            // The row is placed 29 units below the execute heading, so moving that heading also
            // moves this row.
            FrameLayout bottomFrameLayout = new FrameLayout()
            {
                Width = Application.GetRealWidth(867),
                Height = Application.GetRealHeight(127),
                X = Application.GetRealWidth(156),
                Y = exeLogicText.Bottom + Application.GetRealHeight(29),
            };
            middleFrameLayout.AddChidren(bottomFrameLayout);
            Button bottomText = new Button()
            {
                Width = Application.GetRealWidth(304),
                Height = Application.GetRealHeight(58),
                X = Application.GetRealWidth(23),
                Y = Application.GetRealHeight(32),
                TextAlignment = TextAlignment.CenterLeft,
                TextID = MyInternationalizationString.DeviceLED,
                TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                TextSize = 15,
            };
            bottomFrameLayout.AddChidren(bottomText);

            // Fixed Close text with no click handler here; it only displays a state and changes
            // nothing.
            Button bottomTextRight = new Button()
            {
                Width = Application.GetRealWidth(181),
                Height = Application.GetRealHeight(58),
                X = Application.GetRealWidth(629),
                Y = Application.GetRealHeight(32),
                TextAlignment = TextAlignment.CenterRight,
                TextID = MyInternationalizationString.Close,
                TextColor = ZigbeeColor.Current.XMGray3,
                TextSize = 15,
            };
            bottomFrameLayout.AddChidren(bottomTextRight);

            // Adds the start and end rows at Y 176 and 331 inside the same area, between the
            // condition heading and the execute heading.
            timeFrameLayoutUI(middleFrameLayout);


            Button saveBtn = new Button()
            {
                Width = Application.GetRealWidth(907),
                Height = Application.GetRealHeight(127),
                X = Application.GetRealWidth(26 + 60),
                Y = Application.GetRealHeight(1476),
                Gravity = Gravity.Center,
                Radius = (uint)Application.GetRealHeight(120) / 2,
                TextID = MyInternationalizationString.Save,
                BackgroundColor = ZigbeeColor.Current.XMBlack,
                TextColor = ZigbeeColor.Current.XMWhite,
                TextSize = 16,
                IsBold = true,
            };
            midFrameLayout.AddChidren(saveBtn);
            // Checks run in order: start set, end set, start not later than end, then name length.
            // Each failure shows a tip and returns before the sensor is called.
            saveBtn.MouseDownEventHandler += async (sender, e) =>
            {
                // Any exception ends the handler without a message, and the finally block still
                // hides the loading indicator.
                try
                {
                    // startHour stays -1 until the picker changes or Finish sets it, so a new
                    // entry cannot be saved until a start time is chosen.
                    if (setLedTimeData.startHour == -1)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(MyInternationalizationString.StartTimeEmpty),
                                Direction = AMPopTipDirection.Right,
                                CloseTime = 2,
                            }.Show(CommonPage.Instance);
                        });
                        return;
                    }
                    if (setLedTimeData.endHour == -1)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(MyInternationalizationString.EndTimeEmpty),
                                Direction = AMPopTipDirection.Right,
                                CloseTime = 2,
                            }.Show(CommonPage.Instance);
                        });
                        return;
                    }

                    // With start 18:00 and end 07:00, "1800" compares above "0700", so saving is
                    // refused with LedBindTip1.
                    if (!CheckValidTime(setLedTimeData.startHour, setLedTimeData.startMin, setLedTimeData.endHour, setLedTimeData.endMin))
                    {
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(MyInternationalizationString.LedBindTip1),
                            Direction = AMPopTipDirection.Right,
                            CloseTime = 2,
                        }.Show(CommonPage.Instance);
                        return;
                    }

                    Application.RunOnMainThread(() =>
                    {
                        // The indicator starts only after the time checks, but the finally block
                        // hides it on every exit, including these earlier returns.
                        CommonPage.Loading.Start("");
                    });
                    // An emptied name field falls back to the placeholder text, so the sent remark
                    // is empty only when both are empty.
                    if (string.IsNullOrEmpty(nameLed.Text))
                    {
                        setLedTimeData.remark = nameLed.PlaceholderText;
                    }
                    else
                    {
                        setLedTimeData.remark = nameLed.Text;
                    }
                    if (!string.IsNullOrEmpty(setLedTimeData.remark))
                    {
                        byte[] remarkData = System.Text.Encoding.UTF8.GetBytes(setLedTimeData.remark);
                        // The limit counts UTF-8 bytes, not characters. For example, twelve
                        // characters that each take three bytes reach exactly 36 and pass, and one
                        // more fails.
                        if (remarkData.Length > 36)
                        {
                            Application.RunOnMainThread(() =>
                            {
                                new Tip()
                                {
                                    MaxWidth = 150,
                                    Text = Language.StringByID(MyInternationalizationString.LedNameTooLong),
                                    Direction = AMPopTipDirection.Right,
                                    CloseTime = 2,
                                }.Show(CommonPage.Instance);
                            });
                            return;
                        }
                    }

                    // Every save sends the entry as enabled, whatever the stored enable value was.
                    setLedTimeData.enable = 1;
                    // An existing entry keeps its slot, so the device overwrites it instead of
                    // adding a duplicate.
                    if (curLedTimeData.serialNum != -1)
                    {
                        setLedTimeData.serialNum = curLedTimeData.serialNum;
                    }
                    else
                    {
                        // Takes the lowest free key from 0 to 4. With keys 0, 1 and 3 in use, slot
                        // 2 is chosen. If all five are taken, serialNum keeps the -1 copied in the
                        // constructor.
                        for (int i1 = 0; i1 < 5; i1++)
                        {
                            if (!sensor.AirQualitySensorLedTimeList.ContainsKey(i1))
                            {
                                setLedTimeData.serialNum = i1;
                                break;
                            }
                        }
                    }
                    // A new object is sent and later stored, so setLedTimeData stays a separate
                    // working copy and the dictionary never shares it.
                    TemperatureSensor.LedTimeData ledTimeDataTemp = new TemperatureSensor.LedTimeData();
                    ledTimeDataTemp.enable = setLedTimeData.enable;
                    ledTimeDataTemp.endHour = setLedTimeData.endHour;
                    ledTimeDataTemp.endMin = setLedTimeData.endMin;
                    ledTimeDataTemp.remark = setLedTimeData.remark;
                    ledTimeDataTemp.serialNum = setLedTimeData.serialNum;
                    ledTimeDataTemp.startHour = setLedTimeData.startHour;
                    ledTimeDataTemp.startMin = setLedTimeData.startMin;
                    var resultData = await sensor.SetAirQualitySensorLedTime(ledTimeDataTemp);
                    // A null result or null responseData is reported as a gateway timeout, while a
                    // response with a nonzero status is reported as a failed add.
                    if (resultData != null && resultData.responseData != null)
                    {
                        if (resultData.responseData.status == 0)
                        {
                            // The local dictionary is updated only after the device reports status
                            // 0, so it matches what the sensor accepted.
                            if (sensor.AirQualitySensorLedTimeList.ContainsKey(setLedTimeData.serialNum))
                            {
                                sensor.AirQualitySensorLedTimeList[setLedTimeData.serialNum] = ledTimeDataTemp;
                            }
                            else
                            {
                                sensor.AirQualitySensorLedTimeList.Add(setLedTimeData.serialNum, ledTimeDataTemp);
                            }
                            // The refresh callback runs before removal, so the caller's list is
                            // rebuilt while this page still exists.
                            Application.RunOnMainThread(() =>
                            {
                                if (refreshAction != null)
                                    refreshAction();
                                this.RemoveFromParent();
                            });
                        }
                        else
                        {
                            Application.RunOnMainThread(() =>
                            {
                                new Tip()
                                {
                                    MaxWidth = 150,
                                    Text = Language.StringByID(MyInternationalizationString.AddFailed),
                                    Direction = AMPopTipDirection.Right,
                                    CloseTime = 2,
                                }.Show(CommonPage.Instance);
                            });
                        }
                    }
                    else
                    {
                        Application.RunOnMainThread(() =>
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(MyInternationalizationString.GwResponseOvertime),
                                Direction = AMPopTipDirection.Right,
                                CloseTime = 2,
                            }.Show(CommonPage.Instance);
                        });
                    }

                }
                catch
                {
                }
                finally
                {
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Hide();
                    });

                }


            };
        }

        void timeFrameLayoutUI(FrameLayout contentFrameLayout)
        {

            // Builds two rows with the same layout: index 0 is the start row and index 1 is the
            // end row, moved lower and relabelled inside the loop.
            for (int i = 0; i < 2; i++)
            {
                // The loop variable is copied so that each click lambda below keeps its own row
                // index rather than the loop's final value.
                int curIndex = i;
                FrameLayout timeFrameLayout = new FrameLayout()
                {
                    Width = Application.GetRealWidth(867),
                    Height = Application.GetRealHeight(127),
                    X = Application.GetRealWidth(156),
                    Y = Application.GetRealHeight(176),
                };
                contentFrameLayout.AddChidren(timeFrameLayout);
                Button timeLeftText = new Button()
                {
                    Width = Application.GetRealWidth(304),
                    Height = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(23),
                    Y = Application.GetRealHeight(32),
                    TextAlignment = TextAlignment.CenterLeft,
                    TextID = MyInternationalizationString.starttime,
                    TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                    TextSize = 15,
                };
                timeFrameLayout.AddChidren(timeLeftText);
                Button timeRightText = new Button()
                {
                    Width = Application.GetRealWidth(381),
                    Height = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(429),
                    Y = Application.GetRealHeight(32),
                    Tag = curIndex,
                    TextAlignment = TextAlignment.CenterRight,
                    TextID = MyInternationalizationString.LEDSetTime,
                    TextColor = ZigbeeColor.Current.XMGray3,
                    TextSize = 14,
                };
                timeFrameLayout.AddChidren(timeRightText);
                Button timeLine = new Button()
                {
                    Y = timeFrameLayout.Height - 1,
                    Width = Application.GetRealWidth(867),
                    Height = 1,
                    BackgroundColor = ZigbeeColor.Current.XMRowLine,
                };
                timeFrameLayout.AddChidren(timeLine);
                if (i == 1)
                {
                    timeFrameLayout.Y = Application.GetRealHeight(331);
                    timeLeftText.TextID = MyInternationalizationString.endtime;
                    // An unset hour of -1 leaves the LEDSetTime prompt. Otherwise the hour is
                    // shown unpadded and the minute padded, so 7 and 5 show as "7:05".
                    if (curLedTimeData.endHour != -1)
                    {
                        string nowMin = curLedTimeData.endMin.ToString();
                        if (curLedTimeData.endMin < 10)
                        {
                            nowMin = "0" + curLedTimeData.endMin.ToString();
                        }
                        timeRightText.Text = curLedTimeData.endHour.ToString() + ":" + nowMin;
                    }
                }
                else
                {
                    if (curLedTimeData.startHour != -1)
                    {
                        string nowMin = curLedTimeData.startMin.ToString();
                        if (curLedTimeData.startMin < 10)
                        {
                            nowMin = "0" + curLedTimeData.startMin.ToString();
                        }
                        timeRightText.Text = curLedTimeData.startHour.ToString() + ":" + nowMin;
                    }
                }
                // The same handler goes on the row frame and both labels, so a tap anywhere on the
                // row opens the picker for that row.
                EventHandler<MouseEventArgs> fun = (sender, e) =>
                {
                    ClickHandle(curIndex, timeRightText);
                };
                timeLeftText.MouseDownEventHandler += fun;
                timeFrameLayout.MouseDownEventHandler += fun;
                timeRightText.MouseDownEventHandler += fun;

            }
        }
        /// <summary>
        /// Set when the picker opens and read by the Finish handler to choose which time to format
        /// and check.
        /// </summary>
        int curOperateIndex;
        void ClickHandle(int curIndex, Button timeRightText)
        {
            // Shows the shaded overlay and a 679-unit bottom sheet. RemoveAll clears any earlier
            // picker before BottomRadiusFrameLayout rebuilds the title and buttons used below.
            midFrameLayout.AddChidren(shadowRadiusFrameLayout);
            bottomRadiusFrameLayout.Height = Application.GetRealHeight(679);
            bottomRadiusFrameLayout.Y = Application.GetRealHeight(1695 - 638);
            bottomRadiusFrameLayout.RemoveAll();
            BottomRadiusFrameLayout(this);
            curOperateIndex = curIndex;
            UIPickerView viewTimePicker = new UIPickerView()
            {
                X = Application.GetRealWidth(0),
                Height = Application.GetRealHeight(440),
            };
            bottomRadiusFrameLayout.AddChidren(viewTimePicker);
            if (curIndex == 0)
            {
                btnBottomTitle.TextID = MyInternationalizationString.starttime;
            }
            else
            {
                btnBottomTitle.TextID = MyInternationalizationString.endtime;
            }
            viewTimePicker.Y = Application.GetRealWidth(245);
            // The picker has three columns: morning or afternoon at index 0 or 1, hours "1" to
            // "12" at index 0 to 11, and minutes "0" to "59", where the index equals the minute.
            List<string> curTimeList = new List<string>();
            List<string> curHourList = new List<string>();
            List<string> curMinList = new List<string>();
            curTimeList.Add(Language.StringByID(MyInternationalizationString.Morning));
            curTimeList.Add(Language.StringByID(MyInternationalizationString.Afternoon));
            for (int i = 1; i < 13; i++)
            {
                curHourList.Add(i.ToString());
            }
            for (int i = 0; i < 60; i++)
            {
                curMinList.Add(i.ToString());
            }
            int curTimeType = 0;
            int curHour = 0;
            int curMin = 0;
            // The start position comes from the stored curLedTimeData, not from any value already
            // chosen in setLedTimeData.
            if (curIndex == 0)
            {
                // 24-hour to picker mapping. Hours 13 to 23 and hour 0 count as afternoon. For
                // example, 15 gives afternoon with hour index 15 - 13 = 2, which is "3". Hour 0
                // gives afternoon with index 11, which is "12". Hour 12 stays morning with index
                // 11.
                if (curLedTimeData.startHour > 12)
                {
                    curTimeType = 1;
                }
                else if (curLedTimeData.startHour == 0)
                {
                    curTimeType = 1;
                }
                if (curLedTimeData.startHour != 0)
                {
                    curHour = curLedTimeData.startHour - 1;
                    if (curTimeType == 1)
                    {
                        curHour = curLedTimeData.startHour - 13;
                    }
                }
                else
                {
                    curHour = 11;
                }
                curMin = curLedTimeData.startMin;
            }
            else
            {
                if (curLedTimeData.endHour > 12)
                {
                    curTimeType = 1;
                }
                else if (curLedTimeData.endHour == 0)
                {
                    curTimeType = 1;
                }
                // Same mapping for the end hour: 20 gives afternoon with index 7 ("8"), 9 gives
                // morning with index 8 ("9"), and 0 gives afternoon "12".
                if (curLedTimeData.endHour != 0)
                {
                    curHour = curLedTimeData.endHour - 1;
                    if (curTimeType == 1)
                    {
                        curHour = curLedTimeData.endHour - 13;
                    }
                }
                else
                {
                    curHour = 11;
                }
                curMin = curLedTimeData.endMin;
            }
            viewTimePicker.setNPicker(curTimeList, curHourList, curMinList);
            viewTimePicker.setCurrentItems(curTimeType, curHour, curMin);
            // Saved before any scroll so that Cancel can restore both times, because
            // OnSelectChangeEvent writes into setLedTimeData straight away.
            int oldStartHour = setLedTimeData.startHour, oldStartMin = setLedTimeData.startMin;
            int oldEndHour = setLedTimeData.endHour, oldEndMin = setLedTimeData.endMin;

            // Picker to 24-hour mapping, the inverse of the one above: morning "3" gives 3,
            // afternoon "3" gives 15, morning "12" gives 12, and afternoon "12" gives 24, which
            // Finish turns into 0.
            viewTimePicker.OnSelectChangeEvent += (y, m, d) =>
            {
                int curH = (m + 1);
                if (y > 0)
                {
                    curH = curH + 12;
                }
                if (curIndex == 0)
                {
                    setLedTimeData.startHour = curH;
                    setLedTimeData.startMin = d;
                }
                else
                {
                    setLedTimeData.endHour = curH;
                    setLedTimeData.endMin = d;
                }
            };
            // Cancel restores all four values, not only the edited side, and closes the sheet
            // without changing the row label.
            btnCancel.MouseUpEventHandler += (sender1, e1) =>
            {
                setLedTimeData.startHour = oldStartHour;
                setLedTimeData.startMin = oldStartMin;
                setLedTimeData.endHour = oldEndHour;
                setLedTimeData.endMin = oldEndMin;
                shadowRadiusFrameLayout.RemoveFromParent();
            };
            // Finish fixes up the edited time, updates the row label, and then closes the sheet
            // only if the start is not later than the end.
            btnFinish.MouseUpEventHandler += (sender1, e1) =>
            {
                if (curOperateIndex == 0)
                {
                    // Still -1 means the picker was never scrolled, so hour 1 is used with the
                    // current minute. Hour 24 comes from afternoon "12" and is stored as 0.
                    if (setLedTimeData.startHour == -1)
                        setLedTimeData.startHour = 1;
                    if (setLedTimeData.startHour == 24)
                        setLedTimeData.startHour = 0;
                    string nowMin = setLedTimeData.startMin.ToString();
                    if (setLedTimeData.startMin < 10)
                    {
                        nowMin = "0" + setLedTimeData.startMin.ToString();
                    }
                    // The label is written only when its Tag matches the current operation index.
                    if (int.Parse(timeRightText.Tag.ToString()) == curOperateIndex)
                    {
                        timeRightText.Text = setLedTimeData.startHour.ToString() + ":" + nowMin;
                    }
                }
                else
                {
                    if (setLedTimeData.endHour == -1)
                        setLedTimeData.endHour = 1;
                    if (setLedTimeData.endHour == 24)
                        setLedTimeData.endHour = 0;
                    string nowMin = setLedTimeData.endMin.ToString();
                    if (setLedTimeData.endMin < 10)
                    {
                        nowMin = "0" + setLedTimeData.endMin.ToString();
                    }
                    if (int.Parse(timeRightText.Tag.ToString()) == curOperateIndex)
                    {
                        timeRightText.Text = setLedTimeData.endHour.ToString() + ":" + nowMin;
                    }
                }
                // The range is checked only once an end time exists. On failure the sheet stays
                // open for another choice, with LedBindTip1 after a start edit and LedBindTip2
                // after an end edit.
                if (setLedTimeData.endHour != -1)
                {
                    if (curOperateIndex == 0)
                    {
                        if (!CheckValidTime(setLedTimeData.startHour, setLedTimeData.startMin, setLedTimeData.endHour, setLedTimeData.endMin))
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(MyInternationalizationString.LedBindTip1),
                                Direction = AMPopTipDirection.Right,
                                CloseTime = 2,
                            }.Show(CommonPage.Instance);
                            return;
                        }
                        shadowRadiusFrameLayout.RemoveFromParent();
                    }
                    else
                    {
                        if (!CheckValidTime(setLedTimeData.startHour, setLedTimeData.startMin, setLedTimeData.endHour, setLedTimeData.endMin))
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(MyInternationalizationString.LedBindTip2),
                                Direction = AMPopTipDirection.Right,
                                CloseTime = 2,
                            }.Show(CommonPage.Instance);
                            return;
                        }
                        shadowRadiusFrameLayout.RemoveFromParent();
                    }
                }
                else
                {
                    shadowRadiusFrameLayout.RemoveFromParent();
                }
            };
            // Tapping the shaded area closes the sheet without restoring the old values, so any
            // scrolled time stays in setLedTimeData.
            shadowRadiusFrameLayout.MouseUpEventHandler += (sender1, e1) =>
            {
                shadowRadiusFrameLayout.RemoveFromParent();
            };
        }
        /// <summary>
        /// Builds zero-padded HHMM strings and compares them as text. For example, 9:05 becomes
        /// "0905" and 17:30 becomes "1730", which is valid. Equal times pass, and false is returned
        /// only when CompareTo gives 1.
        /// </summary>
        bool CheckValidTime(int st, int sm, int et, int em)
        {


            string starttime = "";

            // Padding to two digits keeps the text order the same as the time order. Without it,
            // "905" would compare above "1730".
            starttime = st.ToString().PadLeft(2, '0') + sm.ToString().PadLeft(2, '0');
            string endtime = "";
            endtime = et.ToString().PadLeft(2, '0') + em.ToString().PadLeft(2, '0');
            if (starttime.CompareTo(endtime) == 1)
            {
                return false;
            }
            return true;
        }



        /// <summary>
        /// Working form of an LED window: -1 in serialNum, startHour or endHour means not yet
        /// chosen, while minutes default to 0.
        /// </summary>
        public class TimeData
        {
            public int serialNum = -1;
            public int enable;
            public int startHour = -1, startMin;
            public int endHour = -1, endMin;
            public string remark;
            public TimeData() { }
        }

    }
}
