/*
 * Builds the category page: a top bar with a title and an add button, an optional floor picker,
 * and a tab switch for scenes, functions and, for authority 1 or 2, automation. Under the scene
 * and function tabs a room menu feeds either scene cards or device-type groups with one row per
 * device. Gateway reports reach those rows through dicDeviceRowControl, keyed by device main keys,
 * under three listener names that CloseFormBefore removes. Background loops poll row status, count
 * down delayed scenes and reset sensor rows; each stops once the form or list it checks has no
 * parent. Call ShowForm to build or rebuild the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Common;
using Shared.Phone.UserCenter;
using ZigBee.Device;
using Shared.Phone.MainPage.Controls;
using Android.OS;
using System.Threading;
using Shared.Phone.Category.Controls;
using Shared.Phone.UserView;
using Shared.Phone.Device.CommonForm;
using Shared.Phone.Device.Logic;
using Shared.Phone.MainPage;

namespace Shared.Phone.Category
{
    /// <summary>
    /// 类别主界面,显示设备类型图标和房间图标
    /// </summary>
    public class CategoryMainForm : EditorCommonForm
    {
        /// <summary>
        /// Set by the constructor and cleared in CloseFormBefore, so it is non-null only while a
        /// page built by this class is open.
        /// </summary>
        public static CategoryMainForm instance;

        /// <summary>
        /// One device-type group on the function tab. Text is also the group's key in
        /// GetAllGroupDevice, so it is unique within one build and is what the selection handler
        /// compares. listDeviceKeys is trimmed in place when a device can't be found or a row asks
        /// to be removed.
        /// </summary>
        private class DeviceRowInfo
        {
            public string Text = string.Empty;
            public string IconPath = string.Empty;
            public string IconPathSelected = string.Empty;
            public List<string> listDeviceKeys = new List<string>();
        }

        /// <summary>
        /// Rebuilt by every InitRoomMenuControl call below the room menu; it holds the scene list
        /// or the function view of the selected room and is emptied on each room switch.
        /// </summary>
        public NormalFrameLayout functionSceneBodyView;
        /// <summary>
        /// The area under the tab bar. RefreshBodyView empties it and fills it with the room menu
        /// and body, or with the automation view.
        /// </summary>
        public NormalFrameLayout functionSceneAutoBodyView;
        IconViewControl btnTopRightAdd;

        NormalViewControl btnFloorName;
        IconViewControl btnFloorIcon;
        /// <summary>
        /// Maps a device main key to its row in the current function list. InitListDeviceControls
        /// replaces it with a new instance, so report handlers and the recovery thread only reach
        /// rows of the latest list.
        /// </summary>
        Dictionary<string, DeviceRowCommon> dicDeviceRowControl = new Dictionary<string, DeviceRowCommon>();
        public CategoryMainForm()
            : base()
        {
            this.FormID = "CategoryMainForm";

            this.BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;

            // Points the static reference at the newest page.
            instance = this;

        }

        /// <summary>
        /// RemoveAll first so a repeated call does not stack a second layout. The top bar must
        /// exist before InitMidControls, which places the body at topFrameLayout.Bottom. The
        /// listeners and the recovery thread come last, after the controls they touch.
        /// </summary>
        public void ShowForm()
        {
            RemoveAll();
            this.InitTopControl();

            this.InitMidControls();

            this.AddNormalDeviceReportEvent();
            this.AddSensorDeviceReportEvent();
            this.StartRecoverSenorStatuThread();
        }

        /// <summary>
        /// Builds the title bar and the add button whose action depends on the current tab.
        /// </summary>
        private void InitTopControl()
        {
            //标题
            this.topFrameLayout = new NormalFrameLayout();
            topFrameLayout.Y = Application.GetRealHeight(104);
            topFrameLayout.Height = Application.GetRealHeight(127);
            topFrameLayout.BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;
            AddChidren(topFrameLayout);

            //标题
            var title = new NormalViewControl(400, 95, true);
            title.X = ControlCommonResourse.XXLeft;
            title.Gravity = Gravity.CenterVertical;
            title.TextID = Shared.R.MyInternationalizationString.Category;
            title.TextSize = 24;
            title.TextColor = ZigbeeColor.Current.GXCTextDeepBlackColor;
            title.IsBold = true;
            topFrameLayout.AddChidren(title);

            //新增按钮
            btnTopRightAdd = new IconViewControl(104, true);
            // 1110 - 104 - 53 = 953 design units, so the 104-wide icon ends 53 units before the
            // 1110-unit right edge.
            btnTopRightAdd.X = Application.GetRealWidth(1110 - 104 - 53);
            btnTopRightAdd.Gravity = Gravity.CenterVertical;
            btnTopRightAdd.UnSelectedImagePath = "Item/Add_Category.png";
            topFrameLayout.AddChidren(btnTopRightAdd);

            // Tab 0 opens the new-scene form and tab 2 forwards to SkipView.SkipAddLogic. Tab 1
            // has no branch, and RefreshBodyView hides the button on that tab.
            btnTopRightAdd.ButtonClickEvent += new Action<Button, MouseEventArgs>((sender, e) =>
            {
                if (UserCenterResourse.ResidenceOption.CategoryPageSwitchIndex == 0)
                {
                    //新增情景
                    var scenePreForm = new AddOrEditorSceneForm();
                    // A one-element array holding null is passed as the form argument; the
                    // scene-changed callback rebuilds the body so the result shows up at once.
                    scenePreForm.AddForm(new object[] { null });
                    scenePreForm.SceneChangedEvent += (scene, roomId) =>
                    {
                        RefreshBodyView();
                    };
                }
                else if (UserCenterResourse.ResidenceOption.CategoryPageSwitchIndex == 2)
                {
                    SkipView.SkipAddLogic(0, null, null);
                }

            });
        }

        /// <summary>
        /// Builds the body: a 127-unit strip with the tab switch and floor picker, then
        /// functionSceneAutoBodyView filling the rest of the height.
        /// </summary>
        private void InitMidControls()
        {
            //情景功能主操作区
            bodyFrameLayout = new NormalFrameLayout();
            bodyFrameLayout.Y = topFrameLayout.Bottom;
            // The body takes the full form height left below the title bar.
            bodyFrameLayout.Height = Height - topFrameLayout.Bottom;
            bodyFrameLayout.BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;
            this.AddChidren(bodyFrameLayout);

            FrameLayout sceneAndFunctionFrameLayout = new FrameLayout();
            sceneAndFunctionFrameLayout.Height = Application.GetRealHeight(127);
            bodyFrameLayout.AddChidren(sceneAndFunctionFrameLayout);

            // Reset so that a rebuild with no floors leaves both null; RefreshBodyView then skips
            // the floor visibility toggle.
            btnFloorName = null;
            btnFloorIcon = null;
            // The floor picker is built only when the home has floors.
            if (Config.Instance.Home.FloorDics.Count > 0)
            {
                btnFloorName = new NormalViewControl(200, 69, true);
                // Placed 320 units from the strip's right edge; with a 200-unit width the
                // right-aligned text ends 120 units before that edge.
                btnFloorName.X = sceneAndFunctionFrameLayout.Width - Application.GetRealWidth(320);
                btnFloorName.Y = Application.GetRealHeight(17);
                btnFloorName.TextAlignment = TextAlignment.Right;
                btnFloorName.IsBold = true;
                btnFloorName.Text = Config.Instance.Home.GetCurrentFloorName;
                sceneAndFunctionFrameLayout.AddChidren(btnFloorName);
                btnFloorName.ButtonClickEvent += (sender, e) =>
                {
                    var floorForm = new SelectFloorForm();
                    floorForm.CurFloorId = Config.Instance.Home.CurrentFloorId;
                    AddChidren(floorForm);
                    floorForm.Init(580, 330, Device.CommonForm.Direction.Right);
                    // On a floor choice the label and the current floor are updated first.
                    // NowCategoryRoom is reset to GetLoveRoom so no room from the old floor stays
                    // selected. The main page is flagged to refresh, and then the body is rebuilt.
                    floorForm.FloorAction += (floorId) =>
                    {
                        btnFloorName.Text = RenvetoResidenceLogic.Current.GetFloorNameById(floorId);
                        Config.Instance.Home.CurrentFloorId = floorId;
                        RenvetoRoomLogic.Current.NowCategoryRoom = RenvetoRoomLogic.Current.GetLoveRoom();
                        UserPage.Instance.RefreshMainPageForm = true;

                        RefreshBodyView();
                    };
                };

                btnFloorIcon = new IconViewControl(69, true);
                btnFloorIcon.X = Application.GetRealWidth(950);
                btnFloorIcon.Y = Application.GetRealHeight(17);
                btnFloorIcon.UnSelectedImagePath = "Item/Drop_Down.png";
                sceneAndFunctionFrameLayout.AddChidren(btnFloorIcon);
                // The arrow icon reuses the name label's click handler, so both open the same
                // picker.
                btnFloorIcon.ButtonClickEvent += (sender, e) =>
                {
                    btnFloorName.ButtonClickEvent?.Invoke(sender, e);
                };
            }


            //房间图标菜单
            functionSceneAutoBodyView = new NormalFrameLayout();
            functionSceneAutoBodyView.Y = sceneAndFunctionFrameLayout.Bottom;
            functionSceneAutoBodyView.Height = bodyFrameLayout.Height - sceneAndFunctionFrameLayout.Bottom;
            bodyFrameLayout.AddChidren(functionSceneAutoBodyView);

            SceneFunctionSwitchControl btnOpen = new SceneFunctionSwitchControl();
            btnOpen.Y = Application.GetRealHeight(40);
            btnOpen.Width = Application.GetRealWidth(650);
            btnOpen.Gravity = Gravity.CenterVertical;
            sceneAndFunctionFrameLayout.AddChidren(btnOpen);

            // The list order fixes the index meaning used throughout: 0 scenes, 1 functions, 2
            // automation. Users with other authority numbers get only the first two tabs.
            var resultTextList = new List<string>();
            resultTextList.Add(Language.StringByID(Shared.R.MyInternationalizationString.uScence));
            resultTextList.Add(Language.StringByID(Shared.R.MyInternationalizationString.uFunction));
            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                resultTextList.Add(Language.StringByID(Shared.R.MyInternationalizationString.Automation));
            }
            // Restores the tab last stored in the residence option.
            btnOpen.SetDefultIndex(UserCenterResourse.ResidenceOption.CategoryPageSwitchIndex);
            // The chosen index is stored before RefreshBodyView, which reads it back to decide
            // what to build. For the automation tab, LogicDviceList is refilled from all local
            // devices first.
            btnOpen.SelectTabEvent += (selectIndex) =>
            {
                UserCenterResourse.ResidenceOption.CategoryPageSwitchIndex = selectIndex;

                if (selectIndex == 2)
                {
                    Shared.Common.Logic.LogicDviceList.Clear();
                    if (Shared.Common.Logic.LogicDviceList.Count == 0)
                    {
                        Shared.Common.Logic.LogicDviceList.AddRange(LocalDevice.Current.listAllDevice.ToArray());
                    }
                }

                RefreshBodyView();
            };
            btnOpen.InitControl(resultTextList, 0);

        }

        /// <summary>
        /// Empties the area at once, then builds the content for the stored tab in RunMainInThread.
        /// The automation tab gets SkipView's view and hides the floor controls. Tabs 0 and 1 share
        /// the room menu and differ only in whether the add button shows. An index outside 0–2
        /// builds nothing and leaves the floor controls visible.
        /// </summary>
        public void RefreshBodyView()
        {
            functionSceneAutoBodyView.RemoveAll();
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                bool refreshFloor = true;
                if (UserCenterResourse.ResidenceOption.CategoryPageSwitchIndex == 0)
                {
                    this.InitRoomMenuControl();

                    btnTopRightAdd.Visible = true;

                }
                else if (UserCenterResourse.ResidenceOption.CategoryPageSwitchIndex == 1)
                {
                    this.InitRoomMenuControl();

                    btnTopRightAdd.Visible = false;
                }
                else if (UserCenterResourse.ResidenceOption.CategoryPageSwitchIndex == 2)
                {
                    SkipView.ShowAutotionView(functionSceneAutoBodyView);
                    refreshFloor = false;

                    btnTopRightAdd.Visible = true;
                }

                // btnFloorIcon is created in the same branch as btnFloorName, so one null check
                // covers both.
                if (btnFloorName != null)
                {
                    btnFloorName.Visible = refreshFloor;
                    btnFloorIcon.Visible = refreshFloor;
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Gets the rooms of the current floor, as the GetRoomsByFloorIdAppendLoveRoom call
        /// supplies them. With no selected room, the first entry becomes current, so the list must
        /// hold at least one room or the indexer throws.
        /// </summary>
        private void InitRoomMenuControl()
        {
            var ary = RenvetoRoomLogic.Current.GetRoomsByFloorIdAppendLoveRoom(Config.Instance.Home.CurrentFloorId);
            if (RenvetoRoomLogic.Current.NowCategoryRoom == null)
            {
                RenvetoRoomLogic.Current.NowCategoryRoom = ary[0];
            }

            //房间菜单
            var btnRoomMenu = new RoomDeviceGroupMenuControl(ary);
            btnRoomMenu.Y = Application.GetRealHeight(-55);
            functionSceneAutoBodyView.AddChidren(btnRoomMenu);
            btnRoomMenu.SetDefultIndex(RenvetoRoomLogic.Current.NowCategoryRoom.Id);
            // The chosen room is stored, then the body is emptied and refilled with the scene or
            // function view, depending on the tab. The handler reads functionSceneBodyView when it
            // runs, so it always uses the body created below.
            btnRoomMenu.SelectRoomEvent += (selectRoom) =>
            {
                RenvetoRoomLogic.Current.NowCategoryRoom = selectRoom;
                if (UserCenterResourse.ResidenceOption.CategoryPageSwitchIndex == 0)
                {
                    functionSceneBodyView.RemoveAll();
                    RenvetoThreadLogic.Current.RunMainInThread(() =>
                   {
                       this.RefreshSceneView(selectRoom);

                   }, ShowErrorMode.YES);

                }
                else if (UserCenterResourse.ResidenceOption.CategoryPageSwitchIndex == 1)
                {
                    functionSceneBodyView.RemoveAll();
                    RenvetoThreadLogic.Current.RunMainInThread(() =>
                   {
                       this.RefreshFunctionView(selectRoom);

                   }, ShowErrorMode.YES);
                }
            };

            // Created after the menu so it can start at the menu's bottom and take the remaining
            // height.
            functionSceneBodyView = new NormalFrameLayout();
            functionSceneBodyView.Y = btnRoomMenu.Bottom;
            functionSceneBodyView.Height = functionSceneAutoBodyView.Height - btnRoomMenu.Bottom;
            functionSceneAutoBodyView.AddChidren(functionSceneBodyView);

            // Called only after the handler and functionSceneBodyView exist, since the handler
            // writes into that body.
            btnRoomMenu.InitControl();
        }

        /// <summary>
        /// Groups the room's visible devices by type. With no groups it shows a placeholder and
        /// stops. Otherwise it builds a horizontal strip of type buttons over a vertical device
        /// list, preselects the first group and lists its devices. A click on another type swaps
        /// the list contents.
        /// </summary>
        private void RefreshFunctionView(Room room)
        {
            var dicGroupInfo = this.GetAllGroupDevice(room);
            if (dicGroupInfo.Count == 0)
            {
                // The localized text is cut at each "{0}", with empty pieces dropped, and the
                // pieces go to ShowNotDataImage; for example "A{0}B" becomes ["A", "B"].
                string[] ary = Language.StringByID(Shared.R.MyInternationalizationString.NoFunction).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
                this.ShowNotDataImage(functionSceneBodyView, ary, "Item/NoFunction.png", 683, 392);
                return;
            }

            FrameLayout upTitleFrameLayout = new FrameLayout();
            upTitleFrameLayout.X = ControlCommonResourse.XXLeft;
            upTitleFrameLayout.Height = Application.GetRealHeight(160);
            upTitleFrameLayout.Width = Application.GetRealWidth(1028);
            upTitleFrameLayout.BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor;
            functionSceneBodyView.AddChidren(upTitleFrameLayout);
            upTitleFrameLayout.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerTopLeft);


            FrameLayout underTitleFrameLayout = new FrameLayout();
            underTitleFrameLayout.X = ControlCommonResourse.XXLeft;
            // Overlaps the upper panel by 50 units: Y = 160 - 50 = 110 and height 169, so the pair
            // ends at 279, the same height as the strip of type buttons drawn over them.
            underTitleFrameLayout.Y = upTitleFrameLayout.Bottom - Application.GetRealHeight(50);
            underTitleFrameLayout.Height = Application.GetRealHeight(169);
            underTitleFrameLayout.Width = Application.GetRealWidth(1028);
            underTitleFrameLayout.BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor;
            functionSceneBodyView.AddChidren(underTitleFrameLayout);
            underTitleFrameLayout.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerBottomLeft);


            //横向设备类型
            HorizontalScrolViewLayout horizontalView = new HorizontalScrolViewLayout();
            horizontalView.X = Application.GetRealWidth(58);
            horizontalView.Height = Application.GetRealHeight(279);
            horizontalView.Width = Application.GetRealWidth(1028);
            functionSceneBodyView.AddChidren(horizontalView);



            FrameLayout verticalView = new FrameLayout();
            verticalView.X = ControlCommonResourse.XXLeft;
            verticalView.Y = horizontalView.Bottom + Application.GetRealHeight(35);
            verticalView.BackgroundColor = UserCenterColor.Current.White;
            verticalView.Width = bodyFrameLayout.Width;
            // The white list panel starts 35 units below the strip and takes all the height that
            // remains.
            verticalView.Height = functionSceneBodyView.Height - horizontalView.Bottom - Application.GetRealHeight(35);
            verticalView.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft);
            functionSceneBodyView.AddChidren(verticalView);

            var listDeviceView = new VerticalListControl(35);
            listDeviceView.Y = Application.GetRealHeight(11);
            listDeviceView.Width = Application.GetRealWidth(1022);
            listDeviceView.Height = verticalView.Height - Application.GetRealHeight(11);
            listDeviceView.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft);
            verticalView.AddChidren(listDeviceView);

            // Shared by every button's click handler: they track the highlighted button and its
            // group across clicks.
            DeviceFunctionMenuControl oldSelectContr = null;
            DeviceRowInfo nowSelectDeviceInfo = null;
            //生成新的设备
            foreach (var key in dicGroupInfo.Keys)
            {
                var rowInfo = dicGroupInfo[key];


                //添加
                FrameLayout frameLayout = new FrameLayout();
                frameLayout.Width = Application.GetRealWidth(220);
                horizontalView.AddChidren(frameLayout);

                DeviceFunctionMenuControl deviceObjContr = new DeviceFunctionMenuControl();
                frameLayout.AddChidren(deviceObjContr);
                deviceObjContr.InitControl(key, rowInfo.IconPath, rowInfo.IconPathSelected);
                deviceObjContr.ButtonClickEvent += (sender, e) =>
                {
                    // Clicking the group already selected does nothing. Otherwise the highlight
                    // moves and the list is rebuilt for the new group.
                    if (nowSelectDeviceInfo.Text != rowInfo.Text)
                    {
                        oldSelectContr.SetSelectStatu(false);
                        deviceObjContr.SetSelectStatu(true);

                        oldSelectContr = deviceObjContr;
                        nowSelectDeviceInfo = rowInfo;
                        RenvetoThreadLogic.Current.RunMainInThread(() =>
                        {
                            this.InitListDeviceControls(listDeviceView, rowInfo, room);
                        }, ShowErrorMode.YES);
                    }
                };

                // The first group enumerated is selected, so it starts highlighted.
                if (nowSelectDeviceInfo == null)
                {
                    nowSelectDeviceInfo = rowInfo;
                    oldSelectContr = deviceObjContr;
                    deviceObjContr.SetSelectStatu(true);
                }
            }


            // The first list is built directly; later ones are built through the click handler.
            if (nowSelectDeviceInfo != null)
            {
                this.InitListDeviceControls(listDeviceView, nowSelectDeviceInfo, room);
            }
        }

        /// <summary>
        /// Resolves the group's keys to devices. Keys with no device are dropped from the group,
        /// and devices whose concrete type is ButtonPanel_FangyueFreshAir are skipped. On the main
        /// thread it creates one row per device, chosen by device type, and records each row under
        /// its main key. A background pass then asks rows without a status response to query again.
        /// </summary>
        private void InitListDeviceControls(VerticalListControl listView, DeviceRowInfo rowInfo, Room i_room)
        {
            listView.RemoveAll();
            // A new dictionary, not a cleared one, so rows of the previous list drop out of report
            // handling.
            dicDeviceRowControl = new Dictionary<string, DeviceRowCommon>();
            List<CommonDevice> listDevice = new List<CommonDevice>();
            for (int i = 0; i < rowInfo.listDeviceKeys.Count; i++)
            {
                var device = LocalDevice.Current.GetDevice(rowInfo.listDeviceKeys[i]);
                if (!(LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice>() { device }).ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFreshAir))
                {
                    if (device != null)
                    {
                        listDevice.Add(device);
                    }
                    else
                    {
                        // Removing at i shifts the next key into slot i, so i is stepped back to
                        // avoid skipping it. For keys [a, b, c] with b missing: b is removed at i
                        // = 1, i goes to 0, and the loop's increment makes i = 1, which now holds
                        // c.
                        rowInfo.listDeviceKeys.RemoveAt(i);
                        i--;
                    }
                }
            }

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                List<DeviceRowCommon> listContr = new List<DeviceRowCommon>();
                //生成新的设备
                foreach (var device in listDevice)
                {
                    DeviceRowCommon cardContr = null;
                    // The row class follows device.Type. TemperatureSensor is split once more by
                    // concrete type, so an air quality sensor gets its own row.
                    if (device.Type == DeviceType.WindowCoveringDevice)
                    {
                        cardContr = new DeviceCurtainRowControl();
                    }
                    if (device.Type == DeviceType.Airer)
                    {
                        cardContr = new DeviceAirerRowControl();
                    }
                    else if (device.Type == DeviceType.OnOffOutput)
                    {
                        cardContr = new DeviceRelayRowControl();
                    }
                    else if (device.Type == DeviceType.AirSwitch)
                    {
                        cardContr = new DeviceAirSwitchRowControl();
                    }
                    else if (device.Type == DeviceType.Thermostat)
                    {
                        cardContr = new DeviceAcRowControl();
                    }
                    else if (device.Type == DeviceType.FreshAir)
                    {
                        cardContr = new DeviceFreshAirRowControl();
                    }
                    else if (device.Type == DeviceType.PMSensor)
                    {
                        cardContr = new DevicePmSensorRowControl();
                    }
                    else if (device.Type == DeviceType.TemperatureSensor)
                    {
                        if (LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice>() { device }).ConcreteType == DeviceConcreteType.AirQualitySensor)
                        {
                            cardContr = new DeviceAirQualitySensorRowControl();
                        }
                        else
                        {
                            cardContr = new DeviceTemperatureRowControl();
                        }
                    }
                    else if (device.Type == DeviceType.DimmableLight)
                    {
                        cardContr = new DeviceColorLightRowControl();
                    }
                    else if (device.Type == DeviceType.IASZone)
                    {
                        cardContr = new DeviceSensorRowControl();
                    }
                    else if (device.Type == DeviceType.DoorLock)
                    {
                        cardContr = new DeviceDoorLockRowControl();
                    }
                    else if (device.Type == DeviceType.ColorTemperatureLight)
                    {
                        cardContr = new DeviceColorTemperatureRowControl();
                    }

                    // Types with no dedicated row fall back to the base row, marked as having no
                    // status function.
                    if (cardContr == null)
                    {
                        cardContr = new DeviceRowCommon();
                        cardContr.hadStatuFunction = false;
                    }
                    //添加
                    cardContr.chidrenYaxis = listView.rowSpace / 2;
                    listView.AddChidren(cardContr);
                    //绑定事件和控件的状态

                    cardContr.InitControl(device, RenvetoRoomLogic.Current.NowCategoryRoom);
                    // Keyed with GetDeviceMainKeys, the same call the report handlers use, so
                    // reports can find the row.
                    dicDeviceRowControl[LocalDevice.Current.GetDeviceMainKeys(device)] = cardContr;
                    listContr.Add(cardContr);

                    // When a row asks to go, its key leaves both the group and the dictionary.
                    // Once the group is empty, the whole function view for the room is regrouped
                    // and rebuilt, so the empty type's button disappears too.
                    cardContr.RowNeedRemoveEvent += () =>
                    {
                        string mainKeys = LocalDevice.Current.GetDeviceMainKeys(cardContr.device);

                        rowInfo.listDeviceKeys.Remove(mainKeys);

                        this.dicDeviceRowControl.Remove(mainKeys);

                        if (rowInfo.listDeviceKeys.Count == 0)
                        {
                            this.functionSceneBodyView.RemoveAll();
                            RenvetoThreadLogic.Current.RunMainInThread(() => { this.RefreshFunctionView(i_room); }, ShowErrorMode.YES);
                        }
                    };
                }


                // Runs at most two rounds of status queries. Each round sends a command to every
                // row that has no response yet, with 300 ms between sends, and waits 5 s before
                // the next round. For example, with three silent rows, round one sends 3 commands,
                // turnCount becomes 1, and after 5 s round two sends 3 more. turnCount then
                // reaches 2 and the loop ends. It ends earlier once every row has answered.
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    //等待ZigBee模块发送过来数据
                    int turnCount = 0;
                    while (true)
                    {
                        //这个一定要先判断
                        if (listView.Parent == null)
                        {
                            break;
                        }

                        bool needTurnGet = false;
                        for (int i = 0; i < listContr.Count; i++)
                        {
                            if (listView.Parent == null)
                            {
                                return;
                            }

                            // A row counts as answered once the status report handler has called
                            // SetHadGetResponeResultStatu on it.
                            if (!listContr[i].ReceiveResponeResultStatu())
                            {
                                listContr[i].SendStatuComand();
                                needTurnGet = true;
                                Thread.Sleep(300);
                            }
                        }
                        if (!needTurnGet)
                        {
                            break;
                        }
                        turnCount++;
                        if (turnCount == 2)
                        {
                            break;
                        }

                        Thread.Sleep(5000);
                    }
                }, ShowErrorMode.NO);
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Authority 1 and 2 get a pull-to-refresh list; others get a plain list. Exactly one of
        /// listview1 and listview2 is set, which is why each add goes through "?.". Cards are built
        /// for the room's known scenes, and delay countdowns start on a background thread.
        /// </summary>
        private void RefreshSceneView(Room room)
        {
            VerticalListRefreshControl listview1 = null;
            VerticalListControl listview2 = null;
            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                listview1 = new VerticalListRefreshControl(0);
                this.functionSceneBodyView.AddChidren(listview1);
                listview1.BeginHeaderRefreshingAction += () =>
                {
                    // A virtual home has nothing to fetch, so the refresh indicator is just closed
                    // after 1.5 s.
                    if (Config.Instance.Home.IsVirtually)
                    {
                        RenvetoThreadLogic.Current.RunThread(() =>
                        {
                            Thread.Sleep(1500);
                            RenvetoThreadLogic.Current.RunMain(() => { listview1.EndHeaderRefreshing(); }, ShowErrorMode.YES);
                        }, ShowErrorMode.YES);
                    }
                    else
                    {
                        RenvetoThreadLogic.Current.RunThread(() =>
                        {
                            // The scene list is refreshed off the main thread. If that succeeds
                            // and the list is still attached, the unallocated-room form is closed
                            // and the scene view is rebuilt from scratch.
                            var result = RenvetoSceneLogic.Current.RefreshSceneUIList(false);
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                listview1.EndHeaderRefreshing();
                                if (result && listview1.Parent != null)
                                {
                                    Shared.Phone.MainPage.LeftListRoomViewFrom.Instance?.CloseUnallocatedRoomForm();
                                    this.functionSceneBodyView.RemoveAll();
                                    RenvetoThreadLogic.Current.RunMainInThread(() =>
                                    {
                                        this.RefreshSceneView(room);

                                    }, ShowErrorMode.YES);
                                }
                            }, ShowErrorMode.YES);
                        }, ShowErrorMode.YES);
                    }
                };
            }
            else
            {
                listview2 = new VerticalListControl(0);
                this.functionSceneBodyView.AddChidren(listview2);
            }

            // Scene ids that resolve to no scene are skipped, so the list may be shorter than
            // room.ListSceneId.
            var listScene = new List<SceneUI>();
            foreach (var id in room.ListSceneId)
            {
                var scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(id);
                if (scene != null)
                {
                    listScene.Add(scene);
                }
            }

            if (listScene.Count == 0)
            {
                // The placeholder goes inside the list rather than straight into the body.
                FrameLayout layout = new FrameLayout();
                listview1?.AddChidren(layout);
                listview2?.AddChidren(layout);
                string[] ary = Language.StringByID(Shared.R.MyInternationalizationString.NoScene).Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
                this.ShowNotDataImage(layout, ary, "Item/NoFunction.png", 683, 392);
                return;
            }

            // Keyed by scene Id so gateway delay data can be matched to cards; a repeated Id keeps
            // only the last card.
            var dicSceneContr = new Dictionary<int, SceneCategoryView>();
            //生成新的情景
            foreach (var scene in listScene)
            {
                SceneCategoryView cardContr = new SceneCategoryView();
                listview1?.AddChidren(cardContr);
                listview2?.AddChidren(cardContr);
                cardContr.InitControl(scene, room);
                dicSceneContr[scene.Id] = cardContr;
            }

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                if (listview1 != null)
                {
                    this.StartAllDelayScene(dicSceneContr, listview1);
                }
                else
                {
                    this.StartAllDelayScene(dicSceneContr, listview2);
                }
            }, ShowErrorMode.NO);
        }

        /// <summary>
        /// In a virtual home, countdowns start from each scene's stored RemainTime. Otherwise the
        /// gateway is asked for its delayed scenes, and each one with a card here has its
        /// RemainTime copied onto the scene. Those with time left start a countdown. A null or
        /// empty reply ends the method with no countdowns.
        /// </summary>
        private async void StartAllDelayScene(Dictionary<int, SceneCategoryView> dicSceneContr, ViewGroup listview)
        {

            string hourText = Language.StringByID(Shared.R.MyInternationalizationString.Hour);
            string minuText = Language.StringByID(Shared.R.MyInternationalizationString.Minute);
            string secondText = Language.StringByID(Shared.R.MyInternationalizationString.Second);
            if (Config.Instance.Home.IsVirtually)
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    foreach (var tempSceneContr in dicSceneContr.Values)
                    {
                        //倒计时情景立即响应一次
                        if (tempSceneContr.scene.RemainTime > 0)
                        {
                            this.StartSceneDelayApeal(tempSceneContr, listview, tempSceneContr.scene.RemainTime, hourText, minuText, secondText);
                        }
                    }
                }, ShowErrorMode.NO);

                return;
            }


            //获取比较的数据
            ZigBee.Device.Scene.CatDelaySceneResponseAllData tempAllData = await ZigBee.Device.Scene.CatDelaySceneAsync();

            if (tempAllData == null
                || tempAllData.catDelaySceneResponseData == null
                || tempAllData.catDelaySceneResponseData.DelayScenesList.Count == 0)
            {
                return;
            }


            foreach (var info in tempAllData.catDelaySceneResponseData.DelayScenesList)
            {
                if (dicSceneContr.ContainsKey(info.ScenesId))
                {
                    var tempSceneContr = dicSceneContr[info.ScenesId];
                    // Stored on the scene as well, so code reading the scene sees the gateway
                    // value.
                    tempSceneContr.scene.RemainTime = info.RemainTime;
                    //倒计时情景立即响应一次
                    int remainTime = info.RemainTime;
                    if (remainTime > 0)
                    {
                        this.StartSceneDelayApeal(tempSceneContr, listview, remainTime, hourText, minuText, secondText);
                    }
                }
            }
        }

        /// <summary>
        /// On a background thread it first calls StartDelayTimeThread for the scene, then updates
        /// the card's text once a second. It stops when the count reaches 0 or the form loses its
        /// parent. The final image and loading state are applied only if the list is still
        /// attached.
        /// </summary>
        private void StartSceneDelayApeal(SceneCategoryView sceneContr, ViewGroup listview, int remainTime, string hourText, string minuText, string secondText)
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                RenvetoSceneLogic.Current.StartDelayTimeThread(sceneContr.scene);
                while (remainTime > 0 && this.Parent != null)
                {
                    Thread.Sleep(1000);
                    RenvetoThreadLogic.Current.RunMain(() =>
                   {
                       sceneContr.SetTimeText(this.GetTimeString(remainTime, hourText, minuText, secondText));
                   }, ShowErrorMode.NO);
                    remainTime--;
                }

                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    if (listview.Parent != null)
                    {
                        sceneContr.SetTimeImage();
                        sceneContr.StartLoadingApreal();
                    }
                }, ShowErrorMode.NO);
            }, ShowErrorMode.YES);
        }


        /// <summary>
        /// Registers two handlers under fixed names; CloseFormBefore removes them by the same
        /// names. Both switch to the main thread and act only on keys present in
        /// dicDeviceRowControl.
        /// </summary>
        private void AddNormalDeviceReportEvent()
        {
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("CategoryMainFormDeviceStatus", ReceiveComandDiv.A设备属性上报, (report) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    string mainKeys = LocalDevice.Current.GetDeviceMainKeys(report);
                    //晾衣架类的特殊处理一下
                    var listDevice = LocalDevice.Current.GetDevicesByMac(report.DeviceAddr, true);
                    if (listDevice.Count > 0)
                    {
                        var enumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(listDevice);
                        if (enumInfo.ConcreteType == DeviceConcreteType.Airer)
                        {
                            mainKeys = report.DeviceAddr + "_" + 1;
                        }
                    }

                    if (dicDeviceRowControl.ContainsKey(mainKeys))
                    {
                        var device = LocalDevice.Current.GetDevice(mainKeys);

                        // Marks the row as answered, which stops the status polling loop from
                        // querying it again.
                        dicDeviceRowControl[mainKeys].SetHadGetResponeResultStatu();

                        // Non-IASZone rows refresh from the stored device. IASZone rows refresh
                        // only the battery, and only for cluster 1. Other IASZone reports just
                        // mark the row as answered.
                        if (device.Type != DeviceType.IASZone)
                        {
                            dicDeviceRowControl[mainKeys].RefreshControlInfo(device);
                        }
                        else if (report.DeviceStatusReport.CluterID == 1)
                        {
                            dicDeviceRowControl[mainKeys].RefreshBatteryStatu();
                        }
                    }
                }, ShowErrorMode.NO);
            });

            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("CategoryMainFormDeviceOnline", ReceiveComandDiv.A设备在线上报, (report) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    string mainKeys = LocalDevice.Current.GetDeviceMainKeys(report);
                    if (dicDeviceRowControl.ContainsKey(mainKeys))
                    {
                        // The online flag comes from CheckDeviceIsOnline on the report itself.
                        var online = LocalDevice.Current.CheckDeviceIsOnline(report, true);
                        dicDeviceRowControl[mainKeys].SetRowOnlineStatu(online);
                    }
                }, ShowErrorMode.NO);
            });
        }

        /// <summary>
        /// Registers the sensor handler under the name that CloseFormBefore removes; a sensor
        /// report only triggers the row's highlight.
        /// </summary>
        private void AddSensorDeviceReportEvent()
        {
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("CategoryMainFormSensor", ReceiveComandDiv.A传感器上报, (report) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    string mainKeys = LocalDevice.Current.GetDeviceMainKeys(report);
                    if (dicDeviceRowControl.ContainsKey(mainKeys))
                    {
                        dicDeviceRowControl[mainKeys].StartRowLightAppeal();
                    }
                }, ShowErrorMode.NO);
            });
        }

        /// <summary>
        /// Every 8 s while the form has a parent, IASZone rows that are still attached and have no
        /// iASInfo get their status text recomputed and their status highlight switched off. If the
        /// dictionary changes on the main thread during the foreach, the enumeration throws and the
        /// catch waits 3 s before the next pass.
        /// </summary>
        private void StartRecoverSenorStatuThread()
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                while (base.Parent != null)
                {
                    try
                    {
                        foreach (var contr in this.dicDeviceRowControl.Values)
                        {
                            if (contr.device.Type == DeviceType.IASZone
                            && contr.Parent != null
                            && (contr.device as IASZone).iASInfo == null)
                            {
                                // Each pass of the foreach has its own contr variable, so every
                                // queued lambda updates its own row.
                                RenvetoThreadLogic.Current.RunMain(() =>
                                {
                                    string str = RenvetoDeviceOtherLogic.Current.GetDeviceStatu(contr.device);
                                    contr.SetDeviceStatuText(str);
                                    contr.SwitchRowStatuAppeal(false);
                                }, ShowErrorMode.NO);
                            }
                        }

                        Thread.Sleep(8000);
                    }
                    catch (System.Exception)
                    {
                        Thread.Sleep(3000);
                    }
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// Keeps the room's devices that may show on the home page, sorts them with
        /// SortDeviceByBelongType, and groups them by BeloneText. A group's icons and text are set
        /// once, when its first device is met; every device then adds its main key. Groups are
        /// created in the order their first device appears in the sorted list.
        /// </summary>
        private Dictionary<string, DeviceRowInfo> GetAllGroupDevice(Room room)
        {
            var listDevice = RenvetoRoomLogic.Current.GetRoomListDevice(room);

            //查找出可以显示的
            var listCanShowDevice = new List<CommonDevice>();
            foreach (var device in listDevice)
            {
                if (LocalDevice.Current.CanShowInHomeHomeMainPage(device))
                {
                    listCanShowDevice.Add(device);
                }
            }

            listCanShowDevice = LocalDevice.Current.SortDeviceByBelongType(listCanShowDevice);

            //按类型分组
            var dicGroupInfo = new Dictionary<string, DeviceRowInfo>();
            foreach (var device in listCanShowDevice)
            {
                var enumInfo = LocalDevice.Current.GetDeviceBelongEnumInfo(device);
                if (!dicGroupInfo.ContainsKey(enumInfo.BeloneText))
                {
                    dicGroupInfo[enumInfo.BeloneText] = new DeviceRowInfo();
                    string iconPath = string.Empty;
                    string iconPathSelected = string.Empty;
                    LocalDevice.Current.GetDeviceFunctionTypeMenuIcon(enumInfo, ref iconPath, ref iconPathSelected);
                    dicGroupInfo[enumInfo.BeloneText].IconPath = iconPath;
                    dicGroupInfo[enumInfo.BeloneText].IconPathSelected = iconPathSelected;
                    dicGroupInfo[enumInfo.BeloneText].Text = enumInfo.BeloneText;
                }
                dicGroupInfo[enumInfo.BeloneText].listDeviceKeys.Add(LocalDevice.Current.GetDeviceMainKeys(device));
            }

            return dicGroupInfo;
        }

        /// <summary>
        /// Clears the static reference and removes the three listeners by the names they were added
        /// under. The background loops have no handle here; they stop through their own Parent
        /// checks.
        /// </summary>
        public override void CloseFormBefore()
        {
            instance = null;

            RenvetoGatewayReceiveLogic.Current.RemoveEvent("CategoryMainFormDeviceStatus");
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("CategoryMainFormDeviceOnline");
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("CategoryMainFormSensor");
            base.CloseFormBefore();

        }

        /// <summary>
        /// Splits seconds into hours, minutes and seconds and drops zero parts. For example, 3725
        /// gives hour 1, minutes 125 / 60 = 2, seconds 5, so "1" + hourText + "2" + minuText + "5"
        /// + secondText. 3600 gives only the hour part, and 0 gives an empty string.
        /// </summary>
        private string GetTimeString(int second, string hourText, string minuText, string secondText)
        {
            string text = string.Empty;
            int hour = second / 3600;
            int minu = (second % 3600) / 60;

            int sec = ((second % 3600) % 60);
            if (hour > 0)
            {
                text += hour + hourText;
            }
            if (minu > 0)
            {
                text += minu + minuText;
            }
            if (sec > 0)
            {
                text += sec + secondText;
            }

            return text;

        }
    }
}
