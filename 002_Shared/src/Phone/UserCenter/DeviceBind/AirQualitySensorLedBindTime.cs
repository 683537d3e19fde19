/*
 * A settings page that lists the time ranges an air quality sensor's LED follows, and lets the
 * user add, edit and delete them. Show builds the title bar and list area first, then starts
 * InitListInfo in the background. InitListInfo reads the sensor's five LED time slots into the
 * sensor's AirQualitySensorLedTimeList dictionary, keyed by serial number. RefreshList then
 * rebuilds the rows from that dictionary on the main thread. The add and edit pages get a
 * refreshAction callback, and deleting sends the entry back with enable set to 0, so every path
 * redraws from the same shared dictionary.
 */
namespace Shared.Phone.UserCenter.DeviceBind
{
    using System;
    using System.Threading.Tasks;
    using Shared.Common;
    using Shared.Phone.UserView;
    using ZigBee.Device;

    public class AirQualitySensorLedBindTime : BindCommonLayout
    {
        /// <summary>
        /// The sensor whose AirQualitySensorLedTimeList this page reads and changes; the same
        /// object is handed to each AirQualitySensorLogic page, so their edits show up here.
        /// </summary>
        TemperatureSensor? sensor;
        VerticalFrameRefreshControl? midVerticalRefreshLayout;
        FrameLayout? blankFrameLayout;
        /// <summary>
        /// Set by RefreshList; when true the blank placeholder takes the full height and the list
        /// is collapsed to 0.
        /// </summary>
        bool isEmpty = true;

        public AirQualitySensorLedBindTime(TemperatureSensor sensor)
        {
            this.sensor = sensor;
        }

        /// <summary>
        /// Reads slots 0 to 4 in order on a worker thread. An entry with enable 1 is inserted or
        /// overwritten by serialNum; any other enable value removes that serialNum. A null reply
        /// marks the read as lost, and every later slot is skipped rather than read.
        /// </summary>
        void InitListInfo()
        {
            Task.Run(async () =>
            {
                try
                {
                    bool isLost = false;
                    // Five reads, matching the limit of five entries that the add button enforces.
                    for (int i = 0; i < 5; i++)
                    {
                        TemperatureSensor.LedTimeData? info;
                        if (!isLost)
                        {
                            info = await sensor!.ReadAirQualitySensorLedTime(i);
                            if (info is not null)
                            {
                                if (info.enable == 1)
                                {
                                    if (sensor!.AirQualitySensorLedTimeList.ContainsKey(info.serialNum))
                                    {
                                        sensor!.AirQualitySensorLedTimeList[info.serialNum] = info;
                                    }
                                    else
                                    {
                                        sensor!.AirQualitySensorLedTimeList.Add(info.serialNum, info);
                                    }
                                }
                                else
                                {
                                    if (sensor!.AirQualitySensorLedTimeList.ContainsKey(info.serialNum))
                                    {
                                        sensor!.AirQualitySensorLedTimeList.Remove(info.serialNum);
                                    }
                                }
                            }
                            else
                            {
                                isLost = true;
                            }
                        }
                    }

                    // Shows one notice for the whole pass however many slots were skipped, and
                    // entries read before the failure stay in the dictionary.
                    if (isLost)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            Tip tip = new() { MaxWidth = 150, Text = Language.StringByID(Shared.R.MyInternationalizationString.GetLedTimeLost), Direction = AMPopTipDirection.Bottom, CloseTime = 2 }; tip.Show(CommonPage.Instance);
                        });
                    }
                }
                catch { }
                finally
                {
                    // Runs after both a normal pass and an exception: it redraws from whatever the
                    // dictionary now holds, ends a pull-to-refresh if one is active, and hides the
                    // loading indicator that Show or the header refresh started.
                    Application.RunOnMainThread(() =>
                    {
                        RefreshList();
                        midVerticalRefreshLayout!.EndHeaderRefreshing();
                        CommonPage.Loading.Hide();
                    });
                }
            });
        }

        /// <summary>
        /// The order matters: InitListInfo's finally block uses midVerticalRefreshLayout and
        /// blankFrameLayout through RefreshList, so both layouts must exist before the read starts.
        /// </summary>
        public void Show()
        {
            TopFrameLayout();
            MiddleFrameLayout();
            CommonPage.Loading.Start("");
            InitListInfo();
        }

        void TopFrameLayout()
        {
            TopFrameLayout(this, Language.StringByID(Shared.R.MyInternationalizationString.SetAirQualitySensorLight));
            // The back arrow and the frame around it share one handler, so tapping either closes
            // the page.
            var goBack = new System.EventHandler<MouseEventArgs>((object sender, MouseEventArgs e) =>
            {
                RemoveFromParent();
            });
            btnBack!.MouseUpEventHandler += goBack;
            btnBackFrameLayout!.MouseUpEventHandler += goBack;
            //+号表示新增
            FrameLayout btnAddFrameLayout = new() { X = Application.GetRealWidth(714), Width = Application.GetRealWidth(192) };
            titleFrameLayout!.AddChidren(btnAddFrameLayout);
            Button btnAdd = new() { X = Application.GetRealWidth(62), Height = Application.GetMinReal(72), Width = Application.GetMinReal(72), UnSelectedImagePath = "BindPic/BindAdd.png" };
            btnAddFrameLayout.AddChidren(btnAdd);
            // Add handler, attached to both the plus icon and its larger frame. It refuses at 5
            // entries, which is the number of slots InitListInfo reads; otherwise it opens
            // AirQualitySensorLogic with null instead of an existing entry.
            var btnAddEvt = new System.EventHandler<MouseEventArgs>((object sender, MouseEventArgs e) =>
            {
                if (sensor!.AirQualitySensorLedTimeList.Count == 5)
                {
                    Tip tip = new() { MaxWidth = 150, Text = Language.StringByID(Shared.R.MyInternationalizationString.LedBindFull), Direction = AMPopTipDirection.Bottom, CloseTime = 2 }; tip.Show(CommonPage.Instance);
                    return;
                }
                AirQualitySensorLogic air = new(sensor!, null);
                HomePage.Instance.AddChidren(air);
                HomePage.Instance.PageIndex++;
                air.Show();
                // Set after Show; the callback redraws this list from the dictionary, and no
                // sensor read happens.
                air.refreshAction = () =>
                {
                    RefreshList();
                };
            });
            btnAdd!.MouseDownEventHandler += btnAddEvt;
            btnAddFrameLayout.MouseDownEventHandler += btnAddEvt;
        }

        void MiddleFrameLayout()
        {
            MidFrameLayout(this);
            VerticalFrameLayout();
            BlankFrameLayout();
        }

        void VerticalFrameLayout()
        {
            midVerticalRefreshLayout = new(29) { Height = midFrameLayout!.Height + 1 };
            midFrameLayout!.AddChidren(midVerticalRefreshLayout);
            // Pull-to-refresh runs the full five-slot read again; its finally block ends the
            // header refresh.
            midVerticalRefreshLayout.BeginHeaderRefreshingAction += () =>
            {
                midVerticalRefreshLayout.BeginHeaderRefreshing();
                InitListInfo();
            };
        }

        /// <summary>
        /// The placeholder shown when there are no entries. RefreshList switches between it and the
        /// list by setting heights, and neither control is ever removed.
        /// </summary>
        void BlankFrameLayout()
        {
            blankFrameLayout = new() { Height = midFrameLayout!.Height };
            midFrameLayout.AddChidren(blankFrameLayout);

            Button emptyIcon = new()
            {
                X = Application.GetRealWidth(213),
                Y = Application.GetRealHeight(418),
                Height = Application.GetRealHeight(556),
                Width = Application.GetRealWidth(654),
                UnSelectedImagePath = "BindPic/BindEmptyPic.png"
            };
            blankFrameLayout.AddChidren(emptyIcon);
            Button emptyText = new()
            {
                Y = Application.GetRealHeight(1020),
                Text = Language.StringByID(Shared.R.MyInternationalizationString.NoControlTargets),
                TextColor = ZigbeeColor.Current.XMGray3,
                Gravity = Gravity.CenterHorizontal,
                TextSize = 12f,
                Height = Application.GetRealHeight(49)
            };
            blankFrameLayout.AddChidren(emptyText);
        }

        /// <summary>
        /// Rebuilds every row from the dictionary. With no entries it collapses the list to height
        /// 0, gives the placeholder the full height and returns; otherwise it does the opposite and
        /// clears the old rows first, so repeated calls do not add duplicate rows.
        /// </summary>
        async void RefreshList()
        {
            if (sensor!.AirQualitySensorLedTimeList.Count == 0)
            {
                isEmpty = true;
            }
            else
            {
                isEmpty = false;
            }
            if (isEmpty)
            {
                midVerticalRefreshLayout!.Height = 0;
                blankFrameLayout!.Height = midFrameLayout!.Height;
                return;
            }
            blankFrameLayout!.Height = 0;
            midVerticalRefreshLayout!.Height = midFrameLayout!.Height;

            midVerticalRefreshLayout.RemoveAll();
            int index = 0;
            foreach (int key in sensor.AirQualitySensorLedTimeList.Keys)
            {
                var ledTimeData = sensor.AirQualitySensorLedTimeList[key];
                RowLayoutControl c = new(midVerticalRefreshLayout.rowSpace / 2)
                {
                    BackgroundColor = ZigbeeColor.Current.XMWhite
                };
                midVerticalRefreshLayout.AddChidren2(c);
                c.frameTable!.UseClickStatu = false;
                IconViewControl IconView;

                IconView = c.frameTable.AddLeftIcon(81, null)!;
                IconView.Y = Application.GetRealHeight(49);
                IconView.UnSelectedImagePath = "AirQualitySensor/LED84.png";

                string remark = ledTimeData.remark;
                string startMin = ledTimeData.startMin.ToString();
                string endMin = ledTimeData.endMin.ToString();
                // Only minutes are zero-padded. Hours are not, so startHour 8, startMin 5, endHour
                // 22, endMin 30 gives "8:05-22:30".
                if (ledTimeData.startMin < 10)
                {
                    startMin = "0" + ledTimeData.startMin.ToString();
                }
                if (ledTimeData.endMin < 10)
                {
                    endMin = "0" + ledTimeData.endMin.ToString();
                }
                string time = ledTimeData.startHour.ToString() + ":" + startMin + "-" + ledTimeData.endHour.ToString() + ":" + endMin;
                string text4 = Language.StringByID(Shared.R.MyInternationalizationString.LedClose);
                // The last row's divider gets the row background colour, so it does not show below
                // the final entry.
                if (index == sensor.AirQualitySensorLedTimeList.Count - 1)
                {
                    c.LineColor = ZigbeeColor.Current.XMWhite;
                }
                c.frameTable.AddTopView(remark!, 570, true);
                c.frameTable.AddBottomView(time, 410, true);
                c.frameTable.AddMostRightView(text4, 280, true);
                c.frameTable.AddBottomLine();
                NormalViewControl? btnEdit;
                NormalViewControl? btnDel;

                btnEdit = c.AddEditorControl(true);
                btnEdit!.ButtonClickEvent += (sender, e) =>
                {
                    // Captures this row's entry, so the editor gets the same object that is stored
                    // in the dictionary.
                    AirQualitySensorLogic air = new(sensor, ledTimeData);
                    HomePage.Instance.AddChidren(air);
                    HomePage.Instance.PageIndex++;
                    air.Show();
                    air.refreshAction = () =>
                    {
                        RefreshList();
                    };
                };

                btnDel = c.AddDeleteControl();
                // Delete handler. Disabling is done by sending the entry with enable 0, the same
                // flag InitListInfo treats as "not present". The entry is removed locally only
                // when the reply has status 0. A null reply or a reply with no responseData is
                // shown as a gateway timeout, and any other status as a failed removal.
                btnDel.ButtonClickEvent += async (sender, e) =>
                {
                    try
                    {
                        Application.RunOnMainThread(() =>
                        {
                            CommonPage.Loading.Start("");
                        });
                        // This changes the object stored in the dictionary before the request is
                        // sent.
                        ledTimeData.enable = 0;
                        var response = await sensor.SetAirQualitySensorLedTime(ledTimeData);
                        if (response is not null && response.responseData is not null)
                        {
                            if (response.responseData.status == 0)
                            {
                                Application.RunOnMainThread(() =>
                                {
                                    sensor.AirQualitySensorLedTimeList.Remove(ledTimeData.serialNum);
                                    RefreshList();
                                });
                            }
                            else
                            {
                                Application.RunOnMainThread(() =>
                                {
                                    Tip tip = new() { MaxWidth = 150, Text = Language.StringByID(Shared.R.MyInternationalizationString.RemoveFailed), Direction = AMPopTipDirection.Bottom, CloseTime = 2 }; tip.Show(btnDel);
                                });
                            }
                        }
                        else
                        {
                            Application.RunOnMainThread(() =>
                            {
                                Tip tip = new() { MaxWidth = 150, Text = Language.StringByID(Shared.R.MyInternationalizationString.GwResponseOvertime), Direction = AMPopTipDirection.Bottom, CloseTime = 2 }; tip.Show(btnDel);
                            });
                        }
                    }
                    catch { }
                    finally
                    {
                        // Hides the loading indicator in every outcome, including an exception
                        // swallowed by the catch above.
                        Application.RunOnMainThread(() =>
                        {
                            CommonPage.Loading.Hide();
                        });
                    }
                };
                index++;
            }
            // Called after all rows are added so the scrollable height fits the rebuilt content.
            midVerticalRefreshLayout.AdjustTableHeight(Application.GetRealHeight(23));
        }

        public override void RemoveFromParent()
        {
            base.RemoveFromParent();
        }
    }
}
