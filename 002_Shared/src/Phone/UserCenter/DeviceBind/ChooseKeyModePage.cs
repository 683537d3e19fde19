/*
 * Lets the user choose how one panel key acts on its bind targets, then writes that choice to the
 * device. Show builds the page. KeyModeList picks a ZigBee cluster and a mode-code source from the
 * bind type given to the constructor, and the matching Add…Mode method draws one selectable row
 * per code. Tapping a row writes the mode into currentModeID and the key's panelMode at once. The
 * confirm button then runs on a worker thread: it clears the key's old binds, writes the mode to
 * the key, adds one bind per target and passes the key's new bind list to action.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Common;
using ZigBee.Device;
using static ZigBee.Device.BindObj;
namespace Shared.Phone.UserCenter.DeviceBind
{

    /// <summary>
    /// Page built on BindCommonLayout, whose TopFrameLayout, MidFrameLayout, btnBack,
    /// btnBackFrameLayout and midFrameLayout members it uses. The fields below carry the selection
    /// from the mode rows to the confirm handler.
    /// </summary>
    public class ChooseKeyModePage : BindCommonLayout
    {
        /// <summary>
        /// The panel key being configured. Its panelMode, bindList and privateFuncThirdLevelList
        /// are read and written in place, so the caller that passed the key in sees every change,
        /// even if the page is closed without confirming.
        /// </summary>
        Panel currentKey = null;

        /// <summary>
        /// Holds the mode rows. KeyModeList empties it before the rows for the current bind type
        /// are added.
        /// </summary>
        VerticalScrolViewLayout midVerticalScrolViewLayout;
        HorizontalScrolViewLayout btnHorizontalScrolViewLayout;
        /// <summary>
        /// Called on the main thread after a bind succeeds, with the key's updated bind list and
        /// before the page is removed. It may be left null, and then nothing is reported.
        /// </summary>
        public Action<List<BindListResponseObj>> action;
        /// <summary>
        /// Mode that the confirm handler sends to the key. It starts as the key's panelMode; a row
        /// tap, or the first-row preselection for a key in Default mode, overwrites it.
        /// </summary>
        int currentModeID;

        /// <summary>
        /// Devices the key is bound to. The constructor stores the caller's list object, not a
        /// copy, so the Clear after a successful bind also empties the caller's list.
        /// </summary>
        List<CommonDevice> targetList = new List<CommonDevice>();

        List<CommonDevice> oldTargetList = new List<CommonDevice>();
        /// <summary>
        /// Only stores state. Nothing is drawn or fetched until Show is called.
        /// </summary>
        public ChooseKeyModePage(Panel key, string deviceBindType, List<CommonDevice> targetSelectList)
        {
            this.currentKey = key;
            // Copied so the confirm handler has a mode even if the user never taps a row.
            currentModeID = key.panelMode;
            curDeviceBindType = deviceBindType;
            targetList = targetSelectList;
        }
        /// <summary>
        /// Cluster id written into every bind entry the confirm handler builds. It defaults to
        /// 0x0006 (ZigBee On/Off), and KeyModeList changes it to 0x0008 (Level Control) or 0x0102
        /// (Window Covering).
        /// </summary>
        int currentClusterID = 0x0006;
        /// <summary>
        /// Chooses the branch in KeyModeList. Only "AddSwitch", "AddDimmer" and "AddCurtain" load
        /// rows; any other value leaves the page with no mode rows and the cluster at 0x0006.
        /// </summary>
        string curDeviceBindType = "";
        /// <summary>
        /// Mode codes that the rows are drawn from. Each Get…Mode method clears it and returns a
        /// new list, which KeyModeList then assigns here.
        /// </summary>
        List<int> typeDetailModeList = new List<int>();
        /// <summary>
        /// Order matters here: MidFrameLayout creates midFrameLayout, and MidFrameLayoutContent
        /// adds the list and button into it, so the two calls cannot be swapped.
        /// </summary>
        public void Show()
        {
            TopFrameLayout(this, Language.StringByID(R.MyInternationalizationString.ChooseKeyMode));
            // The back button and its surrounding frame both close the page without writing to the
            // device. Any panelMode change a row tap already made stays on the key.
            EventHandler<MouseEventArgs> eHandler = (sender, e) =>
            {
                this.RemoveFromParent();
            };
            btnBack.MouseUpEventHandler += eHandler;
            btnBackFrameLayout.MouseUpEventHandler += eHandler;
            MidFrameLayout(this);
            MidFrameLayoutContent();
        }

        /// <summary>
        /// Adds the scroll list and the confirm strip, starts loading the mode rows, then wires the
        /// confirm handler that applies the selection.
        /// </summary>
        void MidFrameLayoutContent()
        {
            midVerticalScrolViewLayout = new VerticalScrolViewLayout();
            midFrameLayout.AddChidren(midVerticalScrolViewLayout);

            // Strip placed low on the page at a fixed design-unit Y, below the mode list, to hold
            // the confirm button.
            FrameLayout btnFrameLayout = new FrameLayout()
            {
                Width = LayoutParams.MatchParent,
                Height = Application.GetRealHeight(265),
                Y = Application.GetRealHeight(1472),
            };
            midFrameLayout.AddChidren(btnFrameLayout);
            // A corner radius of half of 120 design units gives rounded ends on the 127-unit-high
            // button.
            Button btnFinifh = new Button()
            {
                Width = Application.GetRealWidth(907),
                Height = Application.GetRealHeight(127),
                Gravity = Gravity.CenterHorizontal,
                Radius = (uint)Application.GetRealHeight(120) / 2,
                TextID = R.MyInternationalizationString.ConfimBind,
                BackgroundColor = Common.ZigbeeColor.Current.XMBlack,
                TextColor = Common.ZigbeeColor.Current.XMWhite,
                TextSize = 16,
                IsBold = true,
            };
            btnFrameLayout.AddChidren(btnFinifh);
            // KeyModeList is async void. It runs until its first await and then returns, so the
            // confirm handler below is attached while the mode codes are still being fetched.
            KeyModeList();
            btnFinifh.MouseUpEventHandler += (sender, e) =>
            {
                oldTargetList.Clear();

                // The button is disabled and greyed before the worker starts, so a second tap
                // cannot start a parallel clear-and-bind run. Every exit path below, including the
                // catch, enables it again.
                btnFinifh.Enable = false;
                btnFinifh.BackgroundColor = Common.ZigbeeColor.Current.XMUnSelect;
                // The device calls in this block return their replies directly, so the whole
                // sequence runs on a worker thread, and every UI change is posted back through
                // RunOnMainThread.
                Task.Run(() =>
                {
                    try
                    {
                        Application.RunOnMainThread(() =>
                        {
                            // The loading indicator shows until one of the exit paths hides it.
                            CommonPage.Loading.Start("");
                        });
                        CommonDevice.SetWritableValueResponAllData result = null;
                        // Old binds are cleared first only when the key already has a bind list. A
                        // key whose bindList is null goes straight to writing the mode.
                        if (currentKey.bindList != null)
                        {
                            // The reply is checked for null at two levels before its Result is
                            // read.
                            ClearBindInfoResponseAllData clearResult = RenvetoDeviceBindLogic.Current.ClearBindInfoAsync(currentKey);
                            if (clearResult != null && clearResult.clearBindInfoResponseData != null)
                            {
                                // A non-zero Result means the clear was refused. The run stops
                                // here, and the key's local bindList keeps its old entries.
                                if (clearResult.clearBindInfoResponseData.Result != 0)
                                {
                                    Application.RunOnMainThread(() =>
                                    {
                                        btnFinifh.Enable = true;
                                        btnFinifh.BackgroundColor = Common.ZigbeeColor.Current.XMBlack;
                                        CommonPage.Loading.Hide();
                                        new Tip()
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(R.MyInternationalizationString.BindFailed),
                                            Direction = AMPopTipDirection.Bottom,
                                            CloseTime = 1
                                        }.Show(btnFinifh);
                                    });
                                    // This return leaves only the worker lambda. The page stays
                                    // open so the user can tap confirm again.
                                    return;
                                }
                                else
                                {
                                    // The local list is emptied only after the device accepts the
                                    // clear, so it matches what the device holds.
                                    currentKey.bindList.Clear();
                                }
                            }
                            else
                            {
                                // A missing reply or missing reply data is shown as a gateway
                                // timeout. A fixed code suffix on the tip tells this spot apart
                                // from the other timeout tips in this handler.
                                Application.RunOnMainThread(() =>
                                {
                                    btnFinifh.Enable = true;
                                    btnFinifh.BackgroundColor = Common.ZigbeeColor.Current.XMBlack;
                                    CommonPage.Loading.Hide();
                                    new Tip()
                                    {
                                        MaxWidth = 150,
                                        Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(5006)",
                                        Direction = AMPopTipDirection.Bottom,
                                        CloseTime = 1
                                    }.Show(btnFinifh);
                                });
                                return;
                            }
                        }
                        result = null;
                        // Each case passes its own KeyMode to the key, with the same third
                        // argument of 6. A currentModeID that matches no case leaves result null,
                        // and the run ends in the timeout tip at the bottom.
                        switch (currentModeID)
                        {
                            case (int)Panel.KeyMode.OnOff_On:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                     Panel.KeyMode.OnOff_On, 6);
                                break;
                            case (int)Panel.KeyMode.OnOff_oFF:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                     Panel.KeyMode.OnOff_oFF, 6);
                                break;
                            case (int)Panel.KeyMode.OnOff_OnOff:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                     Panel.KeyMode.OnOff_OnOff, 6);
                                break;
                            case (int)Panel.KeyMode.Level_Step_Up:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                      Panel.KeyMode.Level_Step_Up, 6);
                                break;
                            case (int)Panel.KeyMode.Level_Step_Down:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                      Panel.KeyMode.Level_Step_Down, 6);
                                break;
                            case (int)Panel.KeyMode.Level_Up:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                      Panel.KeyMode.Level_Up, 6);
                                break;
                            case (int)Panel.KeyMode.Level_Down:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                      Panel.KeyMode.Level_Down, 6);
                                break;
                            case (int)Panel.KeyMode.Level_Up_Down:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                      Panel.KeyMode.Level_Up_Down, 6);
                                break;
                            case (int)Panel.KeyMode.Wcd_Up:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                      Panel.KeyMode.Wcd_Up, 6);
                                break;
                            case (int)Panel.KeyMode.Wcd_Down:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                      Panel.KeyMode.Wcd_Down, 6);
                                break;
                            case (int)Panel.KeyMode.Wcd_Stop:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                      Panel.KeyMode.Wcd_Stop, 6);
                                break;
                            case (int)Panel.KeyMode.Wcd_Up_Stop:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                      Panel.KeyMode.Wcd_Up_Stop, 6);
                                break;
                            case (int)Panel.KeyMode.Wcd_Down_Stop:
                                result = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey,
                                                                      Panel.KeyMode.Wcd_Down_Stop, 6);
                                break;
                        }
                        // A null reply or null reply data goes to the timeout tip at the outer
                        // else.
                        if (result != null && result.setWritableValueResponData != null)
                        {
                            // Status 0 means the key accepted the mode. Binds are added only after
                            // that; any other Status leads to the ChangeBindMode tip.
                            if (result.setWritableValueResponData.Status == 0)
                            {
                                // The bind request names the key itself as the source, by its
                                // address and endpoint.
                                AddBindData data = new AddBindData();
                                data.DeviceAddr = currentKey.DeviceAddr;
                                data.Epoint = currentKey.DeviceEpoint;

                                // One entry is added per target, on the cluster KeyModeList chose;
                                // targets with a null DeviceAddr are skipped. For example, two
                                // dimmable lights give two 0x0008 entries here.
                                foreach (CommonDevice d in targetList)
                                {
                                    if (d.DeviceAddr != null)
                                    {
                                        AddBindListObj bindListObj = new AddBindListObj();
                                        bindListObj.BindType = 0;

                                        bindListObj.BindCluster = currentClusterID;
                                        bindListObj.BindMacAddr = d.DeviceAddr;
                                        bindListObj.BindEpoint = d.DeviceEpoint;
                                        data.BindList.Add(bindListObj);
                                    }
                                }
                                // For Level Control, each target also gets an On/Off entry, as the
                                // inline note says. The two dimmable lights above therefore end
                                // with four entries: two on 0x0008 and two on 0x0006.
                                if (currentClusterID == 0x0008)
                                {
                                    foreach (CommonDevice item in targetList)
                                    {
                                        if (item.DeviceAddr != null)
                                        {
                                            AddBindListObj bindListObj = new AddBindListObj();
                                            bindListObj.BindType = 0;
                                            bindListObj.BindCluster = 0x0006; //0x0006  由于两个绑定，因此需要再加一个
                                            bindListObj.BindMacAddr = item.DeviceAddr;
                                            bindListObj.BindEpoint = item.DeviceEpoint;
                                            data.BindList.Add(bindListObj);
                                        }
                                    }

                                }

                                // The instance created here is replaced right away by the result
                                // of the call.
                                AddedDeviceBindResponseAllData BindResult = new AddedDeviceBindResponseAllData();
                                BindResult = RenvetoDeviceBindLogic.Current.AddDeviceBindAsync(data);
                                if (BindResult != null && BindResult.addedDeviceBindResponseData != null)
                                {
                                    // A Result of 0 is success, 1 is shown as bind failed, and any
                                    // other value is shown as an unknown error.
                                    if (BindResult.addedDeviceBindResponseData.Result == 0)
                                    {
                                        // For a dimmer, only the 0x0008 entries from the reply are
                                        // added to the key's list, so the companion 0x0006 entries
                                        // are not kept locally. For other types, the whole reply
                                        // list replaces the key's list.
                                        if (currentClusterID == 0x0008)
                                        {
                                            if (currentKey.bindList == null)
                                            {
                                                currentKey.bindList = new List<BindListResponseObj>();
                                            }
                                            foreach (var item in BindResult.addedDeviceBindResponseData.BindList)
                                            {
                                                if (item.BindCluster == 0x0008)
                                                {
                                                    // bindList is non-null here; a key that had none
                                                    // before the clear step gets a new empty list above.
                                                    currentKey.bindList.Add(item);
                                                }
                                            }
                                        }
                                        else
                                            currentKey.bindList = BindResult.addedDeviceBindResponseData.BindList;
                                        // Runs on the main thread in this order: report the list
                                        // to action, clear the targets, remove the page, restore
                                        // the button, hide loading.
                                        Application.RunOnMainThread(() =>
                                        {
                                            if (action != null)
                                            {
                                                action(currentKey.bindList);
                                            }
                                            // This also empties the list the caller passed to the
                                            // constructor, because it is the same object.
                                            targetList.Clear();
                                            this.RemoveFromParent();
                                            btnFinifh.Enable = true;
                                            btnFinifh.BackgroundColor = Common.ZigbeeColor.Current.XMBlack;
                                            CommonPage.Loading.Hide();
                                        });

                                    }
                                    else if (BindResult.addedDeviceBindResponseData.Result == 1)
                                    {
                                        // A rejected bind leaves the key with its new mode already
                                        // written and, when the clear step ran, with no local
                                        // binds.
                                        Application.RunOnMainThread(() =>
                                        {
                                            btnFinifh.Enable = true;
                                            btnFinifh.BackgroundColor = Common.ZigbeeColor.Current.XMBlack;
                                            CommonPage.Loading.Hide();
                                            new Tip()
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.BindFailed),
                                                Direction = AMPopTipDirection.Bottom,
                                                CloseTime = 1
                                            }.Show(btnFinifh);
                                        });
                                    }
                                    else
                                    {
                                        // Any Result other than 0 or 1 is shown as an unknown bind
                                        // error, with the button restored so the user can retry.
                                        Application.RunOnMainThread(() =>
                                        {   
                                            btnFinifh.Enable = true;
                                            btnFinifh.BackgroundColor = Common.ZigbeeColor.Current.XMBlack;
                                            CommonPage.Loading.Hide();
                                            new Tip()
                                            {
                                                MaxWidth = 150,
                                                Text = Language.StringByID(R.MyInternationalizationString.BindUnknownError),
                                                Direction = AMPopTipDirection.Bottom,
                                                CloseTime = 1
                                            }.Show(btnFinifh);
                                        });
                                    }
                                }
                                else
                                {
                                    // No reply to the bind request is shown as a timeout, with its
                                    // own code suffix.
                                    Application.RunOnMainThread(() =>
                                    {
                                        btnFinifh.Enable = true;
                                        btnFinifh.BackgroundColor = Common.ZigbeeColor.Current.XMBlack;
                                        CommonPage.Loading.Hide();
                                        new Tip()
                                        {
                                            MaxWidth = 150,
                                            Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(5001)",
                                            Direction = AMPopTipDirection.Bottom,
                                            CloseTime = 1
                                        }.Show(btnFinifh);
                                    });
                                }
                            }
                            else
                            {
                                // A non-zero Status from the mode write means the key rejected the
                                // mode. The tip stays two seconds, and no binds are added.
                                Application.RunOnMainThread(() =>
                                {
                                    btnFinifh.Enable = true;
                                    btnFinifh.BackgroundColor = Common.ZigbeeColor.Current.XMBlack;
                                    CommonPage.Loading.Hide();
                                    new Tip()
                                    {
                                        MaxWidth = 150,
                                        Text = Language.StringByID(R.MyInternationalizationString.ChangeBindMode),
                                        Direction = AMPopTipDirection.Bottom,
                                        CloseTime = 2
                                    }.Show(btnFinifh);
                                });

                            }
                        }
                        else
                        {
                            // Reached when the mode write gave no reply or no data, including when
                            // currentModeID matched no case in the switch.
                            Application.RunOnMainThread(() =>
                            {
                                btnFinifh.Enable = true;
                                btnFinifh.BackgroundColor = Common.ZigbeeColor.Current.XMBlack;
                                CommonPage.Loading.Hide();
                                new Tip()
                                {
                                    MaxWidth = 150,
                                    Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(120_ 6533)",
                                    Direction = AMPopTipDirection.Bottom,
                                    CloseTime = 2
                                }.Show(btnFinifh);
                            });
                        }
                    }
                    catch
                    {
                        // Any exception only restores the button and hides loading. No tip is
                        // shown, and steps the device already carried out are not undone.
                        Application.RunOnMainThread(() =>
                        {
                            btnFinifh.Enable = true;
                            btnFinifh.BackgroundColor = Common.ZigbeeColor.Current.XMBlack;
                            CommonPage.Loading.Hide();
                        });
                    }

                });
            };
        }

        /// <summary>
        /// Chooses the cluster and the mode source from curDeviceBindType, awaits the mode codes,
        /// then draws the rows. The three branches differ only in cluster id, fetch method, tip
        /// suffix and row builder.
        /// </summary>
        async void KeyModeList()
        {
            // Removes any rows from an earlier call, so rows for a bind type are never drawn
            // twice.
            midVerticalScrolViewLayout.RemoveAll();

            
            switch (curDeviceBindType)
            {
                case "AddSwitch":
                    // The cluster is set before the await, so a confirm tap during the fetch
                    // already uses the right cluster.
                    currentClusterID = 0x0006;
                    // The method returns to its caller at this await and resumes when the codes
                    // arrive.
                    typeDetailModeList = await GetAddSwitchMode();
                    if (typeDetailModeList == null)
                    {
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(0003_switch)",
                            Direction = AMPopTipDirection.Up,
                            CloseTime = 1
                        }.Show(CommonPage.Instance);
                        break;
                    }
                    // typeDetailModeList is non-null at this point, so AddSwitchMode skips its own
                    // fetch and draws rows right away.
                    AddSwitchMode();
                    break;
                case "AddDimmer":
                    // Level Control cluster. The confirm handler adds an extra On/Off entry per
                    // target for it.
                    currentClusterID = 0x0008;
                    typeDetailModeList = await GetAddDimmerMode();
                    if (typeDetailModeList == null)
                    {
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(0003_dimmer)",
                            Direction = AMPopTipDirection.Up,
                            CloseTime = 1
                        }.Show(CommonPage.Instance);
                        break;
                    }
                     AddDimmerMode();
                    break;
                case "AddCurtain":
                    // Window Covering cluster. It gets no companion entries in the confirm
                    // handler.
                    currentClusterID = 0x0102;
                    typeDetailModeList = await GetAddCurtainMode();
                    if (typeDetailModeList == null)
                    {
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(0003_curtain)",
                            Direction = AMPopTipDirection.Up,
                            CloseTime = 1
                        }.Show(CommonPage.Instance);
                        break;
                    }
                    AddCurtainMode();
                    break;
            }
        }
        /// <summary>
        /// Returns the switch mode codes for the key. They come from a fixed list in a virtual
        /// home, from the key's cached codes when all three switch codes are cached, or otherwise
        /// from a device query.
        /// </summary>
        async Task<List<int>> GetAddSwitchMode()
        {
            return await Task.Run(async () =>
            {
                // A virtual home skips the device and the loading indicator, and returns the three
                // OnOff modes in row order.
                if(Config.Instance.Home.IsVirtually)
                {
                    typeDetailModeList.Clear();
                    List<int> switchMode = new List<int>();
                    switchMode.Add((int)Panel.KeyMode.OnOff_On);
                    switchMode.Add((int)Panel.KeyMode.OnOff_oFF);
                    switchMode.Add((int)Panel.KeyMode.OnOff_OnOff);
                    return switchMode;
                }
                
                // Loading is shown only on the device path, and the finally below hides it.
                Application.RunOnMainThread(() =>
                {
                    CommonPage.Loading.Start();
                });
                // Clears the shared field from the worker thread; the caller assigns the returned
                // list to it afterwards.
                typeDetailModeList.Clear();
                List<int> threeModeArray = new List<int>();
                try
                {
                    // The cache counts as complete only when it holds all of 100, 101 and 102. For
                    // example, a cache of [100, 102] lacks 101, so the device is asked again.
                    if (currentKey.privateFuncThirdLevelList.Count == 0 || !currentKey.privateFuncThirdLevelList.Contains(100) || !currentKey.privateFuncThirdLevelList.Contains(101) || !currentKey.privateFuncThirdLevelList.Contains(102))
                    {
                        // Queried with 0x0100 and 100. Whatever comes back is both returned and
                        // appended to the cache without a check for entries already there; the
                        // Contains checks above are not affected by repeats.
                        threeModeArray = await currentKey.GetPanelDeviceFunctionLevel3(0x0100, 100);
                        foreach (var item in threeModeArray)
                        {
                            currentKey.privateFuncThirdLevelList.Add(item);
                        }
                    }
                    else
                    {
                        // When the cache is complete, the list is rebuilt from it in the fixed
                        // order 100, 101, 102. The rows, and their position-based preselection,
                        // follow this order.
                        if (currentKey.privateFuncThirdLevelList.Contains(100))
                        {
                            threeModeArray.Add(100);
                        }
                        if (currentKey.privateFuncThirdLevelList.Contains(101))
                        {
                            threeModeArray.Add(101);
                        }
                        if (currentKey.privateFuncThirdLevelList.Contains(102))
                        {
                            threeModeArray.Add(102);
                        }
                       
                    }
                }
                catch (Exception ex)
                {
                    // The exception is swallowed. The method then returns whatever threeModeArray
                    // holds, which is an empty list if the query itself threw.
                    var message = ex.Message;
                }
                finally
                {
                    // A finally block runs on every non-virtual path, so the loading started above
                    // is hidden even after an exception.
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Hide();
                    });
                }

                return threeModeArray;
            });
        }

        /// <summary>
        /// Same flow as GetAddSwitchMode for dimmer codes: the virtual list holds five Level modes,
        /// the cache must hold 200, 201, 203, 204 and 205, and the device is queried with 200.
        /// </summary>
        async Task<List<int>> GetAddDimmerMode()
        {
            return await Task.Run(async () =>
            {
                if (Config.Instance.Home.IsVirtually)
                {
                    typeDetailModeList.Clear();
                    List<int> dimmerMode = new List<int>();
                    dimmerMode.Add((int)Panel.KeyMode.Level_Step_Up);
                    dimmerMode.Add((int)Panel.KeyMode.Level_Step_Down);
                    dimmerMode.Add((int)Panel.KeyMode.Level_Up);
                    dimmerMode.Add((int)Panel.KeyMode.Level_Down);
                    dimmerMode.Add((int)Panel.KeyMode.Level_Up_Down);
                    return dimmerMode;
                }


                Application.RunOnMainThread(() =>
                {
                    CommonPage.Loading.Start();
                });
                typeDetailModeList.Clear();
                List<int> threeModeArray = new List<int>();
                try
                {
                    // Missing any one of the five codes sends a device query. The check does not
                    // look at 202.
                    if (currentKey.privateFuncThirdLevelList.Count == 0 || !currentKey.privateFuncThirdLevelList.Contains(200) || !currentKey.privateFuncThirdLevelList.Contains(203) || !currentKey.privateFuncThirdLevelList.Contains(204) || !currentKey.privateFuncThirdLevelList.Contains(205) || !currentKey.privateFuncThirdLevelList.Contains(201))
                    {
                        // Results are appended to the key's cache, so a later page for the same
                        // key can skip the query.
                        threeModeArray = await currentKey.GetPanelDeviceFunctionLevel3(0x0100, 200);
                        foreach (var item in threeModeArray)
                        {
                            currentKey.privateFuncThirdLevelList.Add(item);
                        }
                    }
                    else
                    {
                        // When the cache is complete, the codes are rebuilt in the order 200, 201,
                        // 203, 204, 205, which sets the row order and therefore which row each
                        // preselection index hits.
                        if (currentKey.privateFuncThirdLevelList.Contains(200))
                        {
                            threeModeArray.Add(200);
                        }
                        if (currentKey.privateFuncThirdLevelList.Contains(201))
                        {
                            threeModeArray.Add(201);
                        }
                        if (currentKey.privateFuncThirdLevelList.Contains(203))
                        {
                            threeModeArray.Add(203);
                        }
                        if (currentKey.privateFuncThirdLevelList.Contains(204))
                        {
                            threeModeArray.Add(204);
                        }
                        if (currentKey.privateFuncThirdLevelList.Contains(205))
                        {
                            threeModeArray.Add(205);
                        }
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

                return threeModeArray;
            });
        }
        /// <summary>
        /// Same flow for curtain codes 300 to 304, queried with 300. Here loading is started on the
        /// calling thread before the worker starts, so the virtual branch has to hide it itself.
        /// </summary>
        Task<List<int>> GetAddCurtainMode()
        {
            Application.RunOnMainThread(() =>
            {
                CommonPage.Loading.Start();
            });
            return Task.Run(async () =>
            {
                typeDetailModeList.Clear();
                if (Config.Instance.Home.IsVirtually)
                {
                    // Hidden here because this branch returns before reaching the try/finally that
                    // hides loading on the device path.
                    Application.RunOnMainThread(() =>
                    {
                        CommonPage.Loading.Hide();
                    });
                    typeDetailModeList.Clear();
                    // The five Wcd modes, in the order AddCurtainMode's preselection expects.
                    List<int> threeModeArray = new List<int>();
                    threeModeArray.Add((int)Panel.KeyMode.Wcd_Up);
                    threeModeArray.Add((int)Panel.KeyMode.Wcd_Down);
                    threeModeArray.Add((int)Panel.KeyMode.Wcd_Stop);
                    threeModeArray.Add((int)Panel.KeyMode.Wcd_Up_Stop);
                    threeModeArray.Add((int)Panel.KeyMode.Wcd_Down_Stop);
                    return threeModeArray;
                }
                List<int> threeModeArray1 = new List<int>();
                try
                {
                    // The cache counts as complete only when all five codes 300 to 304 are
                    // present.
                    if (currentKey.privateFuncThirdLevelList.Count == 0 || !currentKey.privateFuncThirdLevelList.Contains(300) || !currentKey.privateFuncThirdLevelList.Contains(301) || !currentKey.privateFuncThirdLevelList.Contains(302) || !currentKey.privateFuncThirdLevelList.Contains(303) || !currentKey.privateFuncThirdLevelList.Contains(304))
                    {
                        // Results are added to the cache without removing duplicates, the same as
                        // in the switch and dimmer versions.
                        threeModeArray1 = await currentKey.GetPanelDeviceFunctionLevel3(0x0100, 300);
                        foreach (var item in threeModeArray1)
                        {
                            currentKey.privateFuncThirdLevelList.Add(item);
                        }
                    }
                    else
                    {
                        // When the cache is complete, the codes are rebuilt in the order 300, 301,
                        // 302, 303, 304.
                        if (currentKey.privateFuncThirdLevelList.Contains(300))
                        {
                            threeModeArray1.Add(300);
                        }
                        if (currentKey.privateFuncThirdLevelList.Contains(301))
                        {
                            threeModeArray1.Add(301);
                        }
                        if (currentKey.privateFuncThirdLevelList.Contains(302))
                        {
                            threeModeArray1.Add(302);
                        }
                        if (currentKey.privateFuncThirdLevelList.Contains(303))
                        {
                            threeModeArray1.Add(303);
                        }
                       
                        if (currentKey.privateFuncThirdLevelList.Contains(304))
                        {
                            threeModeArray1.Add(304);
                        }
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

                return threeModeArray1;
            });
        }

        /// <summary>
        /// Draws one row per code in typeDetailModeList, marks the row for the key's current mode,
        /// and lets a tap move the mark and the mode. It fetches the codes itself only if the list
        /// is null.
        /// </summary>
        async void AddSwitchMode()
        {
            if (typeDetailModeList == null)
            {
                typeDetailModeList = await GetAddSwitchMode();
                if (typeDetailModeList == null)
                {
                    Application.RunOnMainThread(() =>
                    {
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(0003_switch)",
                            Direction = AMPopTipDirection.Up,
                            CloseTime = 1
                        }.Show(CommonPage.Instance);
                    });
                    return;
                }
            }
            // oldMode is a single local captured by every row's handler, so each tap sees
            // whichever row was marked last.
            Button oldMode = null;
            // Row index, used for the last-row separator and for the position-based preselection.
            int count = 0;
            foreach (int item in typeDetailModeList)
            {
                // Each row is 150 design units high, with a white background, and stacks in the
                // vertical scroll list.
                FrameLayout frameLayout = new FrameLayout()
                {
                    Height = Application.GetRealHeight(150),
                    BackgroundColor = ZigbeeColor.Current.XMWhite,
                };
                midVerticalScrolViewLayout.AddChidren(frameLayout);

                Button btnModeText = new Button()
                {
                    Width = Application.GetRealWidth(821),
                    Height = Application.GetRealHeight(60),
                    X = Application.GetRealWidth(58),
                    Y = Application.GetRealHeight(58),
                    TextColor = Common.ZigbeeColor.Current.TextBlack,
                    TextAlignment = TextAlignment.Left,
                    TextSize = 14
                };
                frameLayout.AddChidren(btnModeText);

                // Checkmark that stays hidden until its row is selected. Every place in this
                // method sets Visible and IsSelected together.
                Button btnChoose = new Button()
                {
                    Width = Application.GetMinReal(60),
                    Height = Application.GetMinReal(60),
                    X = Application.GetRealWidth(942),
                    Y = Application.GetRealHeight(35),
                    SelectedImagePath = @"DoorLock/SelectedIcon.png",
                    Visible = false
                };
                frameLayout.AddChidren(btnChoose);

                // One-pixel separator along the row's bottom edge.
                Button line = new Button()
                {
                    Y = frameLayout.Height - 1,
                    X = Application.GetRealWidth(58),
                    Width = Application.GetRealWidth(965),
                    Height = 1,
                    BackgroundColor = Common.ZigbeeColor.Current.XMRowLine,
                };
                frameLayout.AddChidren(line);

                // Maps each code to a label. A code outside the three OnOff modes leaves the label
                // empty; tapping that row moves the mark without changing the mode, because the
                // handler matches by label.
                switch (item)
                {
                    case (int)Panel.KeyMode.OnOff_On:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.OnOffOn);
                        break;
                    case (int)Panel.KeyMode.OnOff_oFF:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.OnOffoFF);
                        break;
                    case (int)Panel.KeyMode.OnOff_OnOff:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.OnOffOnOff);
                        break;
                }
                // The last row gets no separator.
                if (count == typeDetailModeList.Count - 1)
                {
                    line.Visible = false;
                }
                // Preselection goes by position, not by code. For example, with panelMode
                // OnOff_oFF the second row (count 1) is marked, whatever code it shows.
                if (currentKey.panelMode == (int)Panel.KeyMode.OnOff_On && count == 0)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.OnOff_oFF && count == 1)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.OnOff_OnOff && count == 2)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.Default && count == 0)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                    // A key still in Default mode gets its first row marked, and its panelMode is
                    // set to OnOff_On right away, before any tap or confirm.
                    currentModeID = (int)Panel.KeyMode.OnOff_On;
                    currentKey.panelMode = currentModeID;
                }
                // Does nothing if the row is already marked. Otherwise it unmarks oldMode, marks
                // this row, and maps the row's label text back to a KeyMode.
                EventHandler<MouseEventArgs> ModeTextClick = async (object sender, MouseEventArgs e) =>
                {
                    if (!btnChoose.IsSelected )
                    {
                        if (oldMode != null)
                        {
                            oldMode.IsSelected = false;
                            oldMode.Visible = false;
                        }
                        oldMode = btnChoose;
                        oldMode.IsSelected = true;
                        oldMode.Visible = true;
                        // Comparing against newly looked-up strings works because the label was
                        // set from the same lookups in the switch above.
                        if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.OnOffOn))
                        {
                            currentModeID = (int)Panel.KeyMode.OnOff_On;
                            // panelMode is written on tap, not on confirm, so backing out of the
                            // page keeps the new mode on the key object.
                            currentKey.panelMode = currentModeID;
                        }
                        else if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.OnOffoFF))
                        {
                            currentModeID = (int)Panel.KeyMode.OnOff_oFF;
                            currentKey.panelMode = currentModeID;
                        }
                        else if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.OnOffOnOff))
                        {
                            currentModeID = (int)Panel.KeyMode.OnOff_OnOff;
                            currentKey.panelMode = currentModeID;
                        }
                    }
                };
                // The same handler is attached to the frame, label and checkmark, so a tap
                // anywhere in the row selects it.
                frameLayout.MouseUpEventHandler += ModeTextClick;
                btnModeText.MouseUpEventHandler += ModeTextClick;
                btnChoose.MouseUpEventHandler += ModeTextClick;
                count++;
            }
        }

        /// <summary>
        /// Dimmer version of AddSwitchMode, with five Level modes and a filtered code list.
        /// </summary>
        async void AddDimmerMode()
        {
            if (typeDetailModeList == null)
            {
                typeDetailModeList = await GetAddDimmerMode();
                if (typeDetailModeList == null)
                {
                    Application.RunOnMainThread(() =>
                    {
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(0003_dimmer)",
                            Direction = AMPopTipDirection.Up,
                            CloseTime = 1
                        }.Show(CommonPage.Instance);
                    });
                    return;
                }
                   
            }
            Button oldMode = null;
            int count = 0;
            // Codes equal to 0x0202 are dropped before the rows are built. All row counting below
            // uses this filtered list.
            List<int> templist = new List<int>();
            foreach (int i in typeDetailModeList)
            {
                if (i != 0x0202)
                {
                    templist.Add(i);
                }
            }
            foreach (int item in templist)
            {
                FrameLayout frameLayout = new FrameLayout()
                {
                    Height = Application.GetRealHeight(150),
                    BackgroundColor = ZigbeeColor.Current.XMWhite,
                };
                midVerticalScrolViewLayout.AddChidren(frameLayout);

                Button btnModeText = new Button()
                {
                    Width = Application.GetRealWidth(821),
                    Height = Application.GetRealHeight(60),
                    X = Application.GetRealWidth(58),
                    Y = Application.GetRealHeight(58),
                    TextColor = Common.ZigbeeColor.Current.TextBlack,
                    TextAlignment = TextAlignment.Left,
                    TextSize = 14
                };
                frameLayout.AddChidren(btnModeText);

                Button btnChoose = new Button()
                {
                    Width = Application.GetMinReal(60),
                    Height = Application.GetMinReal(60),
                    X = Application.GetRealWidth(942),
                    Y = Application.GetRealHeight(35),
                    SelectedImagePath = @"DoorLock/SelectedIcon.png",
                    Visible = false
                };
                frameLayout.AddChidren(btnChoose);

                Button line = new Button()
                {
                    Y = frameLayout.Height - 1,
                    X = Application.GetRealWidth(58),
                    Width = Application.GetRealWidth(965),
                    Height = 1,
                    BackgroundColor = Common.ZigbeeColor.Current.XMRowLine,
                };
                frameLayout.AddChidren(line);
                switch (item)
                {
                    case (int)Panel.KeyMode.Level_Step_Up:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.DimmerMode1);
                        break;
                    case (int)Panel.KeyMode.Level_Step_Down:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.DimmerMode2);
                        break;
                    case (int)Panel.KeyMode.Level_Up:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.DimmerMode3);
                        break;
                    case (int)Panel.KeyMode.Level_Down:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.DimmerMode4);
                        break;
                    case (int)Panel.KeyMode.Level_Up_Down:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.DimmerMode5);
                        break;
                }
                // The separator check uses templist.Count to match the loop over the filtered
                // list.
                if (count == templist.Count - 1)
                {
                    line.Visible = false;
                }
                // Position-based preselection over the filtered list, from Level_Step_Up at row 0
                // to Level_Up_Down at row 4.
                if (currentKey.panelMode == (int)Panel.KeyMode.Level_Step_Up && count == 0)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.Level_Step_Down && count == 1)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.Level_Up && count == 2)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.Level_Down && count == 3)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.Level_Up_Down && count == 4)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.Default && count == 0)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                    // A key in Default mode gets the first row marked and is set to Level_Step_Up
                    // immediately.
                    currentModeID = (int)Panel.KeyMode.Level_Step_Up;
                    currentKey.panelMode = currentModeID;

                }
                // Same tap logic as the switch rows: labels DimmerMode1 to DimmerMode5 map back to
                // the five Level modes.
                EventHandler<MouseEventArgs> ModeTextClick = (object sender, MouseEventArgs e) =>
                {
                    if (!btnChoose.IsSelected)
                    {
                        if (oldMode != null)
                        {
                            oldMode.IsSelected = false;
                            oldMode.Visible = false;
                        }
                        oldMode = btnChoose;
                        oldMode.IsSelected = true;
                        oldMode.Visible = true;
                        if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.DimmerMode1))
                        {
                            currentModeID = (int)Panel.KeyMode.Level_Step_Up;
                            currentKey.panelMode = currentModeID;
                        }
                        else if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.DimmerMode2))
                        {
                            currentModeID = (int)Panel.KeyMode.Level_Step_Down;
                            currentKey.panelMode = currentModeID;
                        }
                        else if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.DimmerMode3))
                        {
                            currentModeID = (int)Panel.KeyMode.Level_Up;
                            currentKey.panelMode = currentModeID;
                        }
                        else if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.DimmerMode4))
                        {
                            currentModeID = (int)Panel.KeyMode.Level_Down;
                            currentKey.panelMode = currentModeID;
                        }
                        else if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.DimmerMode5))
                        {
                            currentModeID = (int)Panel.KeyMode.Level_Up_Down;
                            currentKey.panelMode = currentModeID;
                        }
                    }
                };
                // The same handler is attached to all three row views, so a tap anywhere in the
                // row selects it.
                frameLayout.MouseUpEventHandler += ModeTextClick;
                btnModeText.MouseUpEventHandler += ModeTextClick;
                btnChoose.MouseUpEventHandler += ModeTextClick;
                count++;
            }
        }
        /// <summary>
        /// Curtain version with five Wcd modes. No codes are filtered, so row counting uses
        /// typeDetailModeList directly.
        /// </summary>
        async void AddCurtainMode()
        {
            if (typeDetailModeList == null)
            {
                typeDetailModeList = await GetAddCurtainMode();
                if (typeDetailModeList == null)
                {
                    Application.RunOnMainThread(() =>
                    {
                        new Tip()
                        {
                            MaxWidth = 150,
                            Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(0003_curtain)",
                            Direction = AMPopTipDirection.Up,
                            CloseTime = 1
                        }.Show(CommonPage.Instance);
                    });
                    return;
                }
            }
            Button oldMode = null;
            int count = 0;
            foreach (int item in typeDetailModeList)
            {
                FrameLayout frameLayout = new FrameLayout()
                {
                    Height = Application.GetRealHeight(150),
                    BackgroundColor = ZigbeeColor.Current.XMWhite,
                };
                midVerticalScrolViewLayout.AddChidren(frameLayout);

                Button btnModeText = new Button()
                {
                    Width = Application.GetRealWidth(821),
                    Height = Application.GetRealHeight(60),
                    X = Application.GetRealWidth(58),
                    Y = Application.GetRealHeight(58),
                    TextColor = Common.ZigbeeColor.Current.TextBlack,
                    TextAlignment = TextAlignment.Left,
                    TextSize = 14
                };
                frameLayout.AddChidren(btnModeText);

                Button btnChoose = new Button()
                {
                    Width = Application.GetMinReal(60),
                    Height = Application.GetMinReal(60),
                    X = Application.GetRealWidth(942),
                    Y = Application.GetRealHeight(35),
                    SelectedImagePath = @"DoorLock/SelectedIcon.png",
                    Visible = false
                };
                frameLayout.AddChidren(btnChoose);

                Button line = new Button()
                {
                    Y = frameLayout.Height - 1,
                    X = Application.GetRealWidth(58),
                    Width = Application.GetRealWidth(965),
                    Height = 1,
                    BackgroundColor = Common.ZigbeeColor.Current.XMRowLine,
                };
                frameLayout.AddChidren(line);
                switch (item)
                {
                    case (int)Panel.KeyMode.Wcd_Up:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.WcdUp);
                    break;
                    case (int)Panel.KeyMode.Wcd_Down:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.WcdDown);
                   break;
                    case (int)Panel.KeyMode.Wcd_Stop:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.WcdStop);
                    break;
                    case (int)Panel.KeyMode.Wcd_Up_Stop:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.WcdUpStop);
                    break;
                    case (int)Panel.KeyMode.Wcd_Down_Stop:
                        btnModeText.Text = Language.StringByID(R.MyInternationalizationString.WcdDownStop);
                        break;
                }
                // The last row gets no separator, counted over the unfiltered list that this loop
                // runs over.
                if (count == typeDetailModeList.Count - 1)
                {
                    line.Visible = false;
                }
                // Preselection by position, from Wcd_Up at row 0 to Wcd_Down_Stop at row 4.
                if (currentKey.panelMode == (int)Panel.KeyMode.Wcd_Up && count == 0)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.Wcd_Down && count == 1)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.Wcd_Stop && count == 2)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.Wcd_Up_Stop && count == 3)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.Wcd_Down_Stop && count == 4)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                }
                else if (currentKey.panelMode == (int)Panel.KeyMode.Default && count == 0)
                {
                    btnChoose.IsSelected = true;
                    btnChoose.Visible = true;
                    oldMode = btnChoose;
                    // A key in Default mode gets the first row marked and is set to Wcd_Up
                    // immediately.
                    currentModeID = (int)Panel.KeyMode.Wcd_Up;
                    currentKey.panelMode = currentModeID;
                }
                // Same tap logic: labels WcdUp to WcdDownStop map back to the five Wcd modes, and
                // both currentModeID and panelMode are updated.
                EventHandler<MouseEventArgs> ModeTextClick = (object sender, MouseEventArgs e) =>
                {
                    if (!btnChoose.IsSelected)
                    {
                        if (oldMode != null)
                        {
                            oldMode.IsSelected = false;
                            oldMode.Visible = false;
                        }
                        oldMode = btnChoose;
                        oldMode.IsSelected = true;
                        oldMode.Visible = true;
                        if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.WcdUp))
                        {
                            currentModeID = (int)Panel.KeyMode.Wcd_Up;
                            currentKey.panelMode = currentModeID;
                        }
                        else if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.WcdDown))
                        {
                            currentModeID = (int)Panel.KeyMode.Wcd_Down;
                            currentKey.panelMode = currentModeID;
                        }
                        else if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.WcdStop))
                        {
                            currentModeID = (int)Panel.KeyMode.Wcd_Stop;
                            currentKey.panelMode = currentModeID;
                        }
                        else if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.WcdUpStop))
                        {
                            currentModeID = (int)Panel.KeyMode.Wcd_Up_Stop;
                            currentKey.panelMode = currentModeID;
                        }
                        else if (btnModeText.Text == Language.StringByID(R.MyInternationalizationString.WcdDownStop))
                        {
                            currentModeID = (int)Panel.KeyMode.Wcd_Down_Stop;
                            currentKey.panelMode = currentModeID;
                        }
                    }
                };
                // Wired to the frame, label and checkmark so a tap anywhere in the row selects it.
                frameLayout.MouseUpEventHandler += ModeTextClick;
                btnModeText.MouseUpEventHandler += ModeTextClick;
                btnChoose.MouseUpEventHandler += ModeTextClick;
                count++;
            }
        }
    }
}
