/*
 * Builds and runs the phone app's home page. It has a top bar with floor, message and home-name
 * controls, a room carousel, and a body that shows either the scene cards or the device cards of
 * the room in front. ShowForm clears and rebuilds everything, then hooks gateway report events and
 * starts background work. Scrolling the carousel or switching tabs leads to RefreshBodyView, which
 * rebuilds the body on a worker thread and creates each card on the main thread. Cards are kept in
 * two dictionaries so report handlers, delete callbacks and a sensor recovery loop can find them
 * by key, and CloseFormBefore unhooks the report events that ShowForm registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Shared.Common;
using Shared.Phone.Category;
using Shared.Phone.Device;
using Shared.Phone.Device.CommonForm;
using Shared.Phone.MainPage.Controls;
using Shared.Phone.UserCenter;
using Shared.Phone.UserCenter.GatewayAdd;
using Shared.Phone.UserCenter.GatewayUpdate;
using Shared.Phone.UserView;
using ZigBee.Device;

namespace Shared.Phone.MainPage
{
	/// <summary>
	/// 家界面
	/// </summary>
	public class HomeMainPageForm : EditorCommonForm
	{
        /// <summary>
        /// Set by ShowForm and cleared in CloseFormBefore, so it is null while the page is closed.
        /// </summary>
        public static HomeMainPageForm Instance;

        /// <summary>
        /// Scrolling container that holds the whole page. It is created once and reused; every
        /// ShowForm empties its frameTable and restores its height.
        /// </summary>
        VerticalFrameControl listBodyContr;
        /// <summary>
        /// Room carousel. It stays null until InitRoomHorizontalPagesControl runs, so
        /// SetRoomPageViewSelect returns early if only the no-gateway tip has been shown.
        /// </summary>
        HorizontalPages roomPageView;
        /// <summary>
        /// Floor name label. It is left null when the home has no floors, which
        /// SetRoomPageViewSelect checks before updating the text.
        /// </summary>
        NormalViewControl btnFloorName;
        /// <summary>
        /// True from the start of a carousel scroll to its end. The card-building loops stop when
        /// they see it, so cards for the room being left are not added.
        /// </summary>
        bool isRoomChanging = false;
        /// <summary>
        /// Guards StartRecoverSenorStatuThread so that repeated ShowForm calls, after a floor or
        /// residence change, do not start a second recovery loop. It is reset when the loop ends.
        /// </summary>
        bool isRecoverThreadRunning = false;
        
        public void ShowForm()
        {
            // ShowForm is also called by the floor picker and by ChangeResidence on the same
            // instance. That is why the container is reused here and the recovery loop is guarded
            // by a flag.
            FormID = "HomeMainPageForm";
            Instance = this;
            var left = LeftListRoomViewFrom.Instance;
            // The first run creates the container at full form height. Later runs only clear it,
            // so everything added below starts from an empty table.
            if (listBodyContr == null)
            {
                listBodyContr = new VerticalFrameControl(0);
                listBodyContr.Height = Height;
                listBodyContr.BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;
                AddChidren(listBodyContr);
            }
            else
            {
                listBodyContr.frameTable.RemoveAll();
                listBodyContr.RecoverTableHeight();
            }
            InitTopFrameLayoutControl();
            InitMidFrameLayoutControl();
            // The report handlers look cards up in dicDeviceCardControl, which each body rebuild
            // replaces, so they only reach cards of the room in front.
            AddNormalDeviceReportEvent();
            AddSensorDeviceReportEvent();
            StartRecoverSenorStatuThread();
            // Started last. It runs on its own worker thread and may wait for the backup form
            // before showing anything.
            ShowAppNotice();
        }
        
        #region 顶部控件区域
        /// <summary>
        /// The bar sits at scaled Y 60 with height 127. The home-name label is added to frameTable
        /// rather than to the bar, at Y 161, just below it.
        /// </summary>
        void InitTopFrameLayoutControl()
        {
            topFrameLayout = new NormalFrameLayout();
            topFrameLayout.Y = Application.GetRealHeight(60);
            topFrameLayout.Height = Application.GetRealHeight(127);
            topFrameLayout.BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;
            listBodyContr.frameTable.AddChidren(topFrameLayout);
            //楼层图
            var btnFloor = new IconViewControl(69, true);
            btnFloor.X = ControlCommonResourse.XXLeft;
            btnFloor.Gravity = Gravity.CenterVertical;
            btnFloor.UnSelectedImagePath = "Item/Floor.png";
            topFrameLayout.AddChidren(btnFloor);

            // Reset first so that a rebuilt page without floors does not keep the label from the
            // previous run.
            btnFloorName = null;
            // The floor icon and name react to taps only when the home has at least one floor.
            // Otherwise the icon is shown without a handler.
            if (Config.Instance.Home.FloorDics.Count > 0)
            {
                btnFloor.ButtonClickEvent += (sender, e) =>
                {
                   ShowSelectFloorForm(btnFloorName);
                };
                //楼层名字
                btnFloorName = new NormalViewControl(500, 100, true);
                btnFloorName.X = btnFloor.Right;
                btnFloorName.Gravity = Gravity.CenterVertical;
                btnFloorName.TextColor = ZigbeeColor.Current.GXCTextColor;
                btnFloorName.Text = Config.Instance.Home.GetCurrentFloorName;
                btnFloorName.IsBold = true;
                // The width follows the text plus 20 scaled units of padding, so a longer floor
                // name widens the tappable area.
                btnFloorName.Width = btnFloorName.GetRealWidthByText() + Application.GetRealWidth(20);
                topFrameLayout.AddChidren(btnFloorName);

                //点击事件
                btnFloorName.ButtonClickEvent += (sender, e) =>
                {
                    ShowSelectFloorForm(btnFloorName);
                };
            }

            //视频
            Device.VideoIntercom.VideoMachine.AccountSupportVideo(topFrameLayout);

            // The safety shortcut appears only when the residence option enables it. It sits at
            // scaled X 860, left of the message control at 953.
            if (UserCenterResourse.ResidenceOption.SafetyShortcut)
            {
                //新类型家居安防
                var btnSafetyShortCut = new Controls.SafetyShortcutControl();
                btnSafetyShortCut.X = Application.GetRealWidth(860);
                btnSafetyShortCut.Gravity = Gravity.CenterVertical;
                topFrameLayout.AddChidren(btnSafetyShortCut);
            }

            //消息中心
            var btnMessage = new MessageManagementControl();
            btnMessage.X = Application.GetRealWidth(953);
            btnMessage.Gravity = Gravity.CenterVertical;
            btnMessage.UnSelectedImagePath = "Item/Message.png";
            btnMessage.SelectedImagePath = "Item/MessageSelected.png";
            topFrameLayout.AddChidren(btnMessage);

            var label = new NormalViewControl(700, 95, true);
            label.X = ControlCommonResourse.XXLeft;
            label.Y = Application.GetRealHeight(161);
            label.TextSize = 24;
            label.TextColor = ZigbeeColor.Current.GXCTextDeepBlackColor;
            label.IsBold = true;
            label.Text = Config.Instance.Home.Name;
            // The label width is the text width plus 100 scaled units, so the long-press area
            // extends past the name.
            label.Width = label.GetRealWidthByText() + Application.GetRealWidth(100);
            listBodyContr.frameTable.AddChidren(label);
            label.MouseLongEventHandler += (object sender, MouseEventArgs e) =>
            {
                // With no saved homes, a long press shows a reminder instead of the house picker.
                if (Config.Instance.HomeFilePathList.Count == 0)
                {
                    ShowMassage(ShowMsgType.Remind, Language.StringByID(R.MyInternationalizationString.CurrentlyTheUserIshHouseIsEmptyPleaseBuildANewHouseFirst));
                    return;
                }
                var selectHomeForm = new SelectHouseForm();
                selectHomeForm.Init();
                // Set after Init. The chosen house id is resolved to a House and passed to
                // ChangeResidence, which rebuilds this page if the switch succeeds.
                selectHomeForm.HouseAction = (string houseId) =>
                {
                    ChangeResidence(RenvetoResidenceLogic.Current.GetHouseByHouseId(houseId));
                };
            };
        }
        #endregion

        #region 中间控件区域
        void InitMidFrameLayoutControl()
        {
            // Users with AuthorityNo 3 always get the tabs and carousel. Others get them only in a
            // virtual home or once a local gateway exists; otherwise the add-gateway tip fills the
            // middle area and no body is built.
            if (UserCenterResourse.UserInfo.AuthorityNo == 3)
            {
                InitSceneFunctionSwitchControl();
                InitRoomHorizontalPagesControl();
            }
            else
            {
                if (!Config.Instance.Home.IsVirtually && !CheckHadBindGateway())
                {
                    ShowNoGatewayTip();
                    return;
                }
                InitSceneFunctionSwitchControl();
                InitRoomHorizontalPagesControl();
            }
        }
        /// <summary>
        /// 控制的开关
        /// </summary>
        void InitSceneFunctionSwitchControl()
        {
            //控制的开关 背景图
            FrameLayout sceneFunctionSwitchBackGround = new FrameLayout();
            // Tab bar at scaled Y 861. bodyFrameLayout is placed directly under it and takes the
            // rest of frameTable's height, so the body starts below the carousel and the tabs.
            sceneFunctionSwitchBackGround.Y = Application.GetRealHeight(861);
            sceneFunctionSwitchBackGround.Width = Application.GetRealWidth(832);
            sceneFunctionSwitchBackGround.Height = Application.GetRealHeight(167);
            sceneFunctionSwitchBackGround.Gravity = Gravity.CenterHorizontal;
            sceneFunctionSwitchBackGround.BackgroundImagePath = "Item/SceneFunctionBG.png";
            listBodyContr.frameTable.AddChidren(sceneFunctionSwitchBackGround);

            //场景
            var btnScene = new NormalViewControl(350, 100, true);
            btnScene.X = Application.GetRealWidth(30);
            btnScene.Y = Application.GetRealHeight(12);
            btnScene.TextColor = ZigbeeColor.Current.GXCTextGrayColor3;
            btnScene.SelectedTextColor = ZigbeeColor.Current.GXCTextWhiteColor;            
            btnScene.TextID = R.MyInternationalizationString.Scence;
            btnScene.TextSize = 15;            
            btnScene.TextAlignment = TextAlignment.Center;
            sceneFunctionSwitchBackGround.AddChidren(btnScene);

            //功能
            var btnFunction = new NormalViewControl(360, 100, true);
            btnFunction.X = Application.GetRealWidth(430);
            btnFunction.Y = Application.GetRealHeight(12);
            btnFunction.TextColor = ZigbeeColor.Current.GXCTextGrayColor3;
            btnFunction.SelectedTextColor = ZigbeeColor.Current.GXCTextWhiteColor;
            btnFunction.TextSize = 15;
            btnFunction.TextID = R.MyInternationalizationString.Function;            
            btnFunction.TextAlignment = TextAlignment.Center;
            sceneFunctionSwitchBackGround.AddChidren(btnFunction);

            // HomeMainPageSwitchIndex 1 marks Scene and 2 marks Function, and the selected tab is
            // drawn larger and bold. Any other value leaves both tabs plain, while RefreshBodyView
            // then shows scenes.
            if (UserCenterResourse.ResidenceOption.HomeMainPageSwitchIndex == 1)
            {
                btnScene.IsSelected = true;
                btnScene.TextSize = 17;
                btnScene.IsBold = true;
            }
            else if (UserCenterResourse.ResidenceOption.HomeMainPageSwitchIndex == 2)
            {
                btnFunction.IsSelected = true;
                btnFunction.TextSize = 17;
                btnFunction.IsBold = true;
            }

            bodyFrameLayout = new NormalFrameLayout();
            bodyFrameLayout.Y = sceneFunctionSwitchBackGround.Bottom;
            bodyFrameLayout.Height = listBodyContr.frameTable.Height - sceneFunctionSwitchBackGround.Bottom;
            bodyFrameLayout.BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;
            listBodyContr.frameTable.AddChidren(bodyFrameLayout);

            //功能切换点击事件
            btnFunction.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                // Tapping the tab that is already selected does nothing, so the body is not
                // rebuilt.
                if (btnFunction.IsSelected)
                {
                    return;
                }
                // The choice is stored in the residence option, which the selection check above
                // reads, so the next ShowForm opens on the same tab.
                UserCenterResourse.ResidenceOption.HomeMainPageSwitchIndex = 2;
                btnScene.IsSelected = false;
                btnScene.TextSize = 15;
                btnScene.IsBold = false;
                btnFunction.IsSelected = true;
                btnFunction.TextSize = 17;
                btnFunction.IsBold = true;
                RefreshBodyView();
            };

            //场景切换点击事件
            btnScene.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                if (btnScene.IsSelected)
                {
                    return;
                }
                // Mirror of the Function handler: it stores 1, swaps the styles and rebuilds the
                // body with scenes.
                UserCenterResourse.ResidenceOption.HomeMainPageSwitchIndex = 1;
                btnScene.IsSelected = true;
                btnScene.TextSize = 17;
                btnScene.IsBold = true;
                btnFunction.IsSelected = false;
                btnFunction.TextSize = 15;
                btnFunction.IsBold = false;
                RefreshBodyView();
            };
        }        
        /// <summary>
        /// Shown instead of the carousel and tabs when no gateway is bound. The pieces are centered
        /// and stacked from scaled Y 302, each offset from the bottom of the one above.
        /// </summary>
        void ShowNoGatewayTip()
        {
            var btnNoBindGW = new PicViewControl(717, 478, true);
            btnNoBindGW.Y = Application.GetRealHeight(302);
            btnNoBindGW.Gravity = Gravity.CenterHorizontal;
            btnNoBindGW.UnSelectedImagePath = "Item/NoBindGW.png";
            listBodyContr.frameTable.AddChidren(btnNoBindGW);

            var labelTip = new NormalViewControl(GetPictrueRealSize(717), GetPictrueRealSize(58), false);
            labelTip.Y = btnNoBindGW.Bottom + Application.GetRealHeight(35);
            labelTip.Gravity = Gravity.CenterHorizontal;
            labelTip.TextID = R.MyInternationalizationString.NewAccountNeedBingGW;
            labelTip.TextColor = ZigbeeColor.Current.GXCTextGrayColor;
            labelTip.TextAlignment = TextAlignment.Center;
            listBodyContr.frameTable.AddChidren(labelTip);

            //背景图
            var sceneFunctionSwitchBackGround = new PicViewControl(971, 366, true);
            sceneFunctionSwitchBackGround.Y = labelTip.Bottom + Application.GetRealHeight(176);
            sceneFunctionSwitchBackGround.UnSelectedImagePath = "Item/VirtualFrame.png";
            sceneFunctionSwitchBackGround.Gravity = Gravity.CenterHorizontal;
            listBodyContr.frameTable.AddChidren(sceneFunctionSwitchBackGround);

            var btnAddGW = new IconViewControl(89, true);
            btnAddGW.Y = labelTip.Bottom + Application.GetRealHeight(271);
            btnAddGW.UnSelectedImagePath = "Item/Add_GW.png";
            btnAddGW.Gravity = Gravity.CenterHorizontal;
            listBodyContr.frameTable.AddChidren(btnAddGW);
            // Both the add icon and its caption open the gateway-adding menu as a new form.
            btnAddGW.ButtonClickEvent += (sender, e) =>
            {
                var newGateWayMenuSelect = new NewGateWayMenuSelectForm();
                newGateWayMenuSelect.AddForm();
            };

            var btnNoBindGWTip = new PicViewControl(717, 58, true);            
            btnNoBindGWTip.Y = btnAddGW.Bottom + Application.GetRealHeight(23);
            btnNoBindGWTip.Gravity = Gravity.CenterHorizontal;
            btnNoBindGWTip.TextID = R.MyInternationalizationString.AddSmartGW;
            btnNoBindGWTip.TextColor = ZigbeeColor.Current.GXCTextBlackColor;
            btnNoBindGWTip.TextAlignment = TextAlignment.Center;
            listBodyContr.frameTable.AddChidren(btnNoBindGWTip);
            btnNoBindGWTip.ButtonClickEvent += (sender, e) =>
            {
                var newGateWayMenuSelect = new NewGateWayMenuSelectForm();
                newGateWayMenuSelect.AddForm();
            };
        }
        /// <summary>
        /// Builds the room carousel at scaled Y 302 for the rooms of the current floor and marks
        /// the main-page room. Its scroll handlers hide names and shadows while moving; on stop
        /// they select the new room and rebuild the body.
        /// </summary>
        void InitRoomHorizontalPagesControl()
        {
            //选择房间的背景
            var frameBack = new FrameLayout();            
            frameBack.Y = Application.GetRealHeight(302);
            frameBack.Width = Width;
            frameBack.Height = Application.GetRealHeight(478);
            listBodyContr.frameTable.AddChidren(frameBack);

            var leftPageView = new ImageView();            
            leftPageView.ImagePath = "RoomIcon/19.jpg";
            leftPageView.Radius = (uint)Application.GetRealHeight(17);
            leftPageView.Width = Application.GetRealWidth(717);
            leftPageView.Height = Application.GetRealHeight(478);
            var rightPageView = new ImageView();
            rightPageView.ImagePath = "RoomIcon/19.jpg";
            rightPageView.Radius = (uint)Application.GetRealHeight(17);
            rightPageView.Width = leftPageView.Width;
            rightPageView.Height = leftPageView.Height;

            roomPageView = new HorizontalPages();
            roomPageView.Width = frameBack.Width;
            roomPageView.Height = frameBack.Height;
            frameBack.AddChidren(roomPageView);
            roomPageView.TCBJ = Application.GetRealWidth(124);
            roomPageView.JMBJ = Application.GetRealWidth(58);
            //底部的阴影
            var btnRoomBottomShadow = new NormalViewControl(717, 81, true);
            btnRoomBottomShadow.Y = frameBack.Bottom;
            btnRoomBottomShadow.Gravity = Gravity.CenterHorizontal;
            btnRoomBottomShadow.UnSelectedImagePath = "Room/RoomCardShadow.png";
            listBodyContr.frameTable.AddChidren(btnRoomBottomShadow);

            // Placeholder views on both sides of the pager, both using the same image. They are
            // handed to the pager before the room pages are added.
            roomPageView.SetLeftAndRightImageView(leftPageView, rightPageView);
            var listRoom = RenvetoRoomLogic.Current.GetRoomsByFloorIdAppendLoveRoom(Config.Instance.Home.CurrentFloorId);
            // If no main-page room has been chosen yet, the first room of the current floor's list
            // from GetRoomsByFloorIdAppendLoveRoom is used.
            if (RenvetoRoomLogic.Current.NowMainPageRoom == null)
            {
                RenvetoRoomLogic.Current.NowMainPageRoom = listRoom[0];
            }
            int curIndex = 0;
            // One RoomView is created per room in list order, so page index i matches listRoom[i].
            // Only the current room shows its name, and curIndex records its position; it stays 0
            // if the room is not found.
            for (int i = 0; i < listRoom.Count; i++)
            {
                Device.CommonForm.RoomView roomView = new Device.CommonForm.RoomView(0, 0);
                roomPageView.AddChidren(roomView);
                roomView.Init(listRoom[i]);
                if (listRoom[i].Id == RenvetoRoomLogic.Current.NowMainPageRoom.Id)
                {
                    roomView.HideName(false);
                    curIndex = i;
                }
                else
                {
                    roomView.HideName(true);
                }
            }
            
            var btnRoomLeftShadow = new FrameLayout();
            btnRoomLeftShadow.Width = Application.GetRealWidth(124);
            btnRoomLeftShadow.Height = roomPageView.Height - roomPageView.JMBJ * 2;
            btnRoomLeftShadow.Gravity = Gravity.CenterVertical;
            btnRoomLeftShadow.BackgroundColor = 0x1c000000;
            btnRoomLeftShadow.SetCornerWithSameRadius(Application.GetRealHeight(12), RENVETOUtils.RectCornerTopRight | RENVETOUtils.RectCornerBottomRight);

            var btnRoomRightShadow = new FrameLayout();
            btnRoomRightShadow.Width = btnRoomLeftShadow.Width;
            btnRoomRightShadow.Height = btnRoomLeftShadow.Height;
            btnRoomRightShadow.X = Application.GetRealWidth(956);
            btnRoomRightShadow.Gravity = Gravity.CenterVertical;
            btnRoomRightShadow.BackgroundColor = btnRoomLeftShadow.BackgroundColor;
            btnRoomRightShadow.SetCornerWithSameRadius(Application.GetRealHeight(12), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerBottomLeft);

            // Scroll start sets isRoomChanging so that running card builders stop. It also hides
            // the current page's name and the shadows until the scroll ends.
            roomPageView.StartScrollAction += () =>
            {
                isRoomChanging = true;
                RoomView mainView = roomPageView.GetChildren(roomPageView.PageIndex) as RoomView;
                mainView.HideName(true);
                btnRoomLeftShadow.Visible = false;
                btnRoomRightShadow.Visible = false;
                btnRoomBottomShadow.Visible = false;
            };

            // Scroll end shows the name only on the page now in front and hides both neighbours,
            // then restores the shadows. It makes listRoom[curIndex] the main-page room, clears
            // the flag and rebuilds the body. For example, stopping on page 2 hides the names on
            // pages 1 and 3 and loads listRoom[2].
            roomPageView.EndScrollAction += new Action(() =>
            {
                curIndex = roomPageView.PageIndex;
                if (roomPageView.GetChildren(curIndex - 1) != null)
                {
                    RoomView roomView = roomPageView.GetChildren(curIndex - 1) as RoomView;
                    roomView.HideName(true);
                }
                if (roomPageView.GetChildren(curIndex) != null)
                {
                    RoomView roomView = roomPageView.GetChildren(curIndex) as RoomView;
                    roomView.HideName(false);
                }
                if (roomPageView.GetChildren(curIndex + 1) != null)
                {
                    RoomView roomView = roomPageView.GetChildren(curIndex + 1) as RoomView;
                    roomView.HideName(true);
                }
                btnRoomLeftShadow.Visible = true;
                btnRoomRightShadow.Visible = true;
                btnRoomBottomShadow.Visible = true;
                RenvetoRoomLogic.Current.NowMainPageRoom = listRoom[curIndex];
                isRoomChanging = false;
                RefreshBodyView();
            });
            // The pager opens on the current room. At index 0 the end-of-scroll handler is called
            // directly, which sets the main-page room and builds the body; for other indices
            // nothing here calls it.
            roomPageView.PageIndex = curIndex;
            if (curIndex == 0)
            {
                roomPageView.EndScrollAction.Invoke();
            }

        }        
        //设备列表控件
        Dictionary<string, DeviceCardCommon> dicDeviceCardControl = new Dictionary<string, DeviceCardCommon>();
        //场景列表控件
        Dictionary<int, SceneCardControl> dicSceneCardControl = new Dictionary<int, SceneCardControl>();
        /// <summary>
        /// Moves the carousel to the given room by its position in the current floor list,
        /// comparing ids. The page index is set only when it differs, and a room that is not on
        /// this floor leaves the pager unchanged. The floor label, when it exists, is refreshed in
        /// either case.
        /// </summary>
        public void SetRoomPageViewSelect(Room room)
        {
            if (roomPageView == null)
            {
                return;
            }
            var listRoom = RenvetoRoomLogic.Current.GetRoomsByFloorIdAppendLoveRoom(Config.Instance.Home.CurrentFloorId);
            for (int i = 0; i < listRoom.Count; i++)
            {
                if (room.Id == listRoom[i].Id)
                {
                    if (roomPageView.PageIndex != i)
                    {
                        roomPageView.PageIndex = i;
                    }
                    break;
                }
            }

            if (btnFloorName != null)
            {
                btnFloorName.Text = Config.Instance.Home.GetCurrentFloorName;
            }
        }

        #region 功能页
        /// <summary>
        /// Rebuilds the body for the Function tab. It resets the height to 750 scaled units and
        /// both card dictionaries, then collects the main-page room's devices that
        /// CanShowInHomeHomeMainPage accepts. If none remain it shows a placeholder; otherwise the
        /// cards are built on a worker thread.
        /// </summary>
        void ShowFunction()
        {
            bodyFrameLayout.RemoveAll();
            bodyFrameLayout.Height = Application.GetRealHeight(750);
            //设备列表
            //定位到最下方            
            listBodyContr.RecoverTableHeight();

            // New dictionaries drop the old cards, so report handlers and delete callbacks from
            // the previous body no longer find them.
            dicSceneCardControl = new Dictionary<int, SceneCardControl>();
            dicDeviceCardControl = new Dictionary<string, DeviceCardCommon>();

            List<CommonDevice> listDevice = new List<CommonDevice>();
            foreach (var deviceId in RenvetoRoomLogic.Current.NowMainPageRoom.ListDevice)
            {
                var dev = LocalDevice.Current.GetDevice(deviceId);
                if (LocalDevice.Current.CanShowInHomeHomeMainPage(dev))
                {
                    listDevice.Add(dev);
                }
            }
            if (listDevice.Count == 0)
            {
                ShowNotDataImage(bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.NoFunction_Tip), "Item/NoFunction.png", 683, 392);
                return;
            }
            // A fresh container per build lets the builder and the status poll tell that the body
            // was replaced: both stop once its Parent becomes null.
            var listDeviceBackContr = new FrameLayout();
            listDeviceBackContr.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(listDeviceBackContr);
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                InitDeviceListCardControl(listDeviceBackContr, listDevice);
            }, ShowErrorMode.YES);
        }
        /// <summary>
        /// Runs on a worker thread and creates each card on the main thread through RunMain, in two
        /// columns. Example with XX starting at 44 and YY at 0 (scaled): card 1 goes to (44, 0) and
        /// XX becomes its Right plus 20. Card 2 goes to that X at Y 0, after which XX returns to 44
        /// and YY becomes card 2's Bottom plus 15, so card 3 starts the next row.
        /// </summary>
        void InitDeviceListCardControl(FrameLayout listDeviceBackContr, List<CommonDevice> listDevice)
        {
            int XX = GetPictrueRealSize(44);
            int YY = 0;
            //设备能否显示出来，每个卡片响应之后，都要显示出来
            int contrCount = 0;
            List<DeviceCardCommon> listContr = new List<DeviceCardCommon>();
            foreach (var device in listDevice)
            {

                // Stops adding cards once the carousel starts moving or a rebuild has detached the
                // container.
                if (isRoomChanging || listDeviceBackContr.Parent == null)
                {
                    return;
                }
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    DeviceCardCommon contr = null;
                    // The card class is chosen by device type. TemperatureSensor devices are split
                    // further by concrete type, and any type not listed gets the plain
                    // DeviceCardCommon.
                    if (device.Type == ZigBee.Device.DeviceType.WindowCoveringDevice)
                    {
                        contr = new DeviceCurtainCardControl();
                    }
                    else if (device.Type == DeviceType.OnOffOutput)
                    {
                        contr = new DeviceRelayCardControl();
                    }
                    else if (device.Type == DeviceType.AirSwitch)
                    {
                        contr = new DeviceAirSwitchCardControl();
                    }
                    else if (device.Type == DeviceType.Thermostat)
                    {
                        contr = new DeviceAcCardControl();
                    }
                    else if (device.Type == DeviceType.FreshAir)
                    {
                        contr = new DeviceFreshAirCardControl();
                    }
                    else if (device.Type == DeviceType.PMSensor)
                    {
                        contr = new DevicePmSensorCardControl();
                    }
                    else if (device.Type == DeviceType.Airer)
                    {
                        contr = new DeviceAirerCardControl();
                    }
                    else if (device.Type == DeviceType.DimmableLight)
                    {
                        contr = new DeviceColorLightCardControl();
                    }
                    else if (device.Type == DeviceType.IASZone)
                    {
                        contr = new DeviceSensorCardControl();
                    }
                    else if (device.Type == DeviceType.TemperatureSensor)
                    {
                        var devEnInfo = LocalDevice.Current.GetMyDeviceEnumInfo(new List<CommonDevice> { device });
                        if (devEnInfo.ConcreteType == DeviceConcreteType.AirQualitySensor)
                        {
                            contr = new DeviceAirQualitySensorCardControl();
                        }
                        else
                        {
                            contr = new DeviceTemperatureCardControl();
                        }

                    }
                    else if (device.Type == DeviceType.DoorLock)
                    {
                        contr = new DeviceDoorLockCardControl();
                    }
                    else if (device.Type == DeviceType.ColorTemperatureLight)
                    {
                        contr = new DeviceColorTemperatureCardControl();
                    }
                    if (contr == null)
                    {
                        contr = new DeviceCardCommon();
                    }
                    contr.X = XX;
                    contr.Y = YY;
                    listDeviceBackContr.AddChidren(contr);
                    contr.InitControl(device, RenvetoRoomLogic.Current.NowMainPageRoom);
                    // When a card asks to be removed, the remaining cards are shifted to close the
                    // gap. The lookup uses the same main key the card is stored under.
                    contr.CardNeedRemoveEvent += () =>
                    {
                        ResetDeviceCardControlLocation(LocalDevice.Current.GetDeviceMainKeys(device));
                    };
                    contrCount++;
                    XX = contrCount % 2 == 0 ? GetPictrueRealSize(44) : contr.Right + GetPictrueRealSize(20);
                    if (contrCount % 2 == 0)
                    {
                        YY = contr.Bottom + GetPictrueRealSize(15);
                    }
                    // Keyed by the device main key, the same key the report handlers compute.
                    dicDeviceCardControl[LocalDevice.Current.GetDeviceMainKeys(device)] = contr;
                    listContr.Add(contr);
                    // The last card triggers the final steps. With more than four cards, the body,
                    // container and frameTable heights grow to the last child's Bottom so the page
                    // can scroll; then a status poll starts.
                    if (contrCount == listDevice.Count)
                    {
                        //需要设置滑动范围
                        if (contrCount > 4)
                        {
                            bodyFrameLayout.Height = listDeviceBackContr.GetChildren(listDeviceBackContr.ChildrenCount - 1).Bottom;
                            listDeviceBackContr.Height = bodyFrameLayout.Height;
                            listBodyContr.frameTable.Height = bodyFrameLayout.Bottom;
                        }
                        // In each pass of the status poll, every card that has not received a
                        // response sends a status command, 300 ms apart. The poll stops when no
                        // card needed a send, after two passes, or when the container is detached,
                        // and passes are 5 s apart. For example, with 3 silent cards a pass takes
                        // about 0.9 s; the loop then waits 5 s and retries only the cards still
                        // silent.
                        RenvetoThreadLogic.Current.RunThread(() =>
                        {
                            int repeatCount = 0;
                            while (listDeviceBackContr.Parent != null)
                            {
                                bool hadSend = false;
                                for (int i = 0; i < listContr.Count; i++)
                                {
                                    if (listDeviceBackContr.Parent == null)
                                    {
                                        return;
                                    }
                                    if (!listContr[i].ReceiveResponeResultStatu())
                                    {
                                        listContr[i].SendStatuComand();
                                        hadSend = true;
                                        Thread.Sleep(300);
                                    }
                                }
                                if (!hadSend)
                                {
                                    break;
                                }
                                repeatCount++;
                                if (repeatCount == 2)
                                {
                                    break;
                                }
                                Thread.Sleep(5000);
                            }
                        }, ShowErrorMode.NO);
                    }
                }, ShowErrorMode.YES);
                // Once more than six cards are counted, the worker pauses 50 ms per device between
                // main-thread card creations.
                if (contrCount > 6)
                {
                    //太卡了  走不动了
                    Thread.Sleep(50);
                }
            }
        }
        /// <summary>
        /// 重新布局
        /// </summary>
        void ResetDeviceCardControlLocation(string deleteKey)
        {
            // Unknown keys are ignored. This also covers callbacks from cards of a body that has
            // since been rebuilt.
            if (!dicDeviceCardControl.ContainsKey(deleteKey))
            {
                return;
            }
            DeviceCardCommon delContr = dicDeviceCardControl[deleteKey];
            int contrCount = 0;
            bool deleteAfter = false;
            var YY = 0;
            // Walks the cards in dictionary order and numbers the survivors from 1: odd numbers go
            // to the left column, even numbers to the right, and each odd number above 2 starts
            // row count/2. Only cards after the deleted one move. Example with A to E and B
            // deleted: A stays; C becomes 2nd and moves to the right of row 0; D becomes 3rd, left
            // of row 1 at Y of height plus 15; E becomes 4th, right of row 1.
            foreach (string key in dicDeviceCardControl.Keys)
            {
                if (deleteKey == key)
                {
                    deleteAfter = true;
                    continue;
                }
                contrCount++;
                int XX = 0;
                if (contrCount % 2 == 1)
                {
                    XX = GetPictrueRealSize(44);
                }
                else
                {
                    XX = GetPictrueRealSize(44) + dicDeviceCardControl[key].Width + GetPictrueRealSize(20);
                }
                if (contrCount > 2 && contrCount % 2 == 1)
                {
                    int yyCount = contrCount / 2;
                    YY = yyCount * (dicDeviceCardControl[key].Height + GetPictrueRealSize(15));
                }
                if (deleteAfter)
                {
                    dicDeviceCardControl[key].X = XX;
                    dicDeviceCardControl[key].Y = YY;
                }
            }
            // The container is read from the deleted card's Parent before the card is removed from
            // it.
            FrameLayout listDeviceBackContr = delContr.Parent as FrameLayout;
            delContr.RemoveFromParent();
            dicDeviceCardControl.Remove(deleteKey);
            //需要设置滑动范围
            if (listDeviceBackContr.ChildrenCount >= 4)
            {
                bodyFrameLayout.Height = listDeviceBackContr.GetChildren(listDeviceBackContr.ChildrenCount - 1).Bottom;
                listDeviceBackContr.Height = bodyFrameLayout.Height;
                listBodyContr.frameTable.Height = bodyFrameLayout.Bottom;
            }
        }
        #endregion

        #region 场景页
        /// <summary>
        /// Scene counterpart of ShowFunction. It resets the height and dictionaries the same way
        /// and takes scenes from the main-page room's scene ids, skipping unknown ids. It shows a
        /// placeholder when none remain and otherwise builds the cards on a worker thread.
        /// </summary>
        void ShowScene()
        {
            bodyFrameLayout.RemoveAll();
            bodyFrameLayout.Height = Application.GetRealHeight(750);
            //设备列表
            //定位到最下方
            listBodyContr.RecoverTableHeight();
            dicSceneCardControl = new Dictionary<int, SceneCardControl>();
            dicDeviceCardControl = new Dictionary<string, DeviceCardCommon>();
            List<SceneUI> listScene = new List<SceneUI>();
            foreach (var sceneId in RenvetoRoomLogic.Current.NowMainPageRoom.ListSceneId)
            {
                var scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(sceneId);
                if (scene == null)
                {
                    continue;
                }
                listScene.Add(scene);
            }
            if (listScene.Count == 0)
            {
                ShowNotDataImage(bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.NoScene_Tip), "Item/NoFunction.png", 683, 392);
                return;
            }
            var listSceneBackContr = new FrameLayout();
            listSceneBackContr.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(listSceneBackContr);
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                InitSceneListCardControl(listSceneBackContr, listScene);
            }, ShowErrorMode.YES);
        }
        /// <summary>
        /// Uses the same two-column layout and stop conditions as InitDeviceListCardControl, with a
        /// SceneCardControl for every scene. The last card sets the scroll height when there are
        /// more than four cards, then starts SetSceneDelayTime.
        /// </summary>
        void InitSceneListCardControl(FrameLayout listSceneBackContr, List<SceneUI> listScene)
        {
            int XX = GetPictrueRealSize(44);
            int YY = 0;
            int contrCount = 0;
            foreach (var sceneUi in listScene)
            {                
                if (isRoomChanging || listSceneBackContr.Parent == null)
                {
                    return;
                }
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    var contr = new SceneCardControl();
                    contr.X = XX;
                    contr.Y = YY;
                    listSceneBackContr.AddChidren(contr);
                    contr.InitControl(sceneUi);
                    // Delete requests rearrange the remaining scene cards, which are keyed by
                    // scene id.
                    contr.CardNeedRemoveEvent += new Action(() =>
                    {
                        ResetSceneCardControlLocation(sceneUi.Id);
                    });
                    contrCount++;
                    XX = contrCount % 2 == 0 ? GetPictrueRealSize(44) : contr.Right + GetPictrueRealSize(20);
                    if (contrCount % 2 == 0)
                    {
                        YY = contr.Bottom + GetPictrueRealSize(15);
                    }
                    dicSceneCardControl[sceneUi.Id] = contr;
                    if (contrCount == listScene.Count)
                    {
                        //需要设置滑动范围
                        if (contrCount > 4)
                        {
                            bodyFrameLayout.Height = listSceneBackContr.GetChildren(listSceneBackContr.ChildrenCount - 1).Bottom;
                            listSceneBackContr.Height = bodyFrameLayout.Height;
                            listBodyContr.frameTable.Height = bodyFrameLayout.Bottom;
                        }
                        RenvetoThreadLogic.Current.RunThread(new Action(() => { SetSceneDelayTime(listSceneBackContr); }), ShowErrorMode.YES);
                    }
                }, ShowErrorMode.YES);
                if (contrCount > 6)
                {
                    //太卡了  走不动了
                    Thread.Sleep(50);
                }
            }
        }
        /// <summary>
        /// Fetches the remaining delay times of delayed scenes 1.5 s after the cards are built and
        /// pushes them into the matching cards on the main thread. The Parent check runs both
        /// before and after the request because the body may be cleared while waiting. Scenes
        /// without a card in dicSceneCardControl are skipped.
        /// </summary>
        async void SetSceneDelayTime(FrameLayout listSceneBackContr)
        {
            await Task.Delay(1500);
            if (listSceneBackContr.Parent == null)
            {
                return;
            }
            var catSceneRes = await Scene.CatDelaySceneAsync();
            // A null result or missing response data ends the update without touching any card.
            if (catSceneRes == null || catSceneRes.catDelaySceneResponseData == null)
            {
                return;
            }
            if (listSceneBackContr.Parent == null)
            {
                return;
            }
            foreach (var data in catSceneRes.catDelaySceneResponseData.DelayScenesList)
            {
                var sceneUi = RenvetoSceneLogic.Current.GetSceneUIBySceneId(data.ScenesId);
                if (sceneUi != null && dicSceneCardControl.ContainsKey(data.ScenesId))
                {
                    sceneUi.RemainTime = data.RemainTime;
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        dicSceneCardControl[data.ScenesId].RefreshControlInfo(sceneUi);
                    }, ShowErrorMode.YES);
                }
            }
        }
        
        /// <summary>
        /// 场景卡片删除时，重新布局
        /// </summary>
        void ResetSceneCardControlLocation(int deleteId)
        {
            // Same gap-closing layout as ResetDeviceCardControlLocation, with cards keyed by scene
            // id. For example, deleting the first of three scenes moves the second to the left of
            // row 0 and the third to the right of row 0.
            if (!dicSceneCardControl.ContainsKey(deleteId))
            {
                return;
            }
            SceneCardControl delContr = dicSceneCardControl[deleteId];
            int contrCount = 0;
            bool deleteAfter = false;
            var YY = 0;
            foreach (int key in dicSceneCardControl.Keys)
            {
                if (deleteId == key)
                {
                    deleteAfter = true;
                    continue;
                }
                contrCount++;
                int XX = 0;
                if (contrCount % 2 == 1)
                {
                    XX = GetPictrueRealSize(44);
                }
                else
                {
                    XX = GetPictrueRealSize(44) + dicSceneCardControl[key].Width + GetPictrueRealSize(20);
                }
                if (contrCount > 2 && contrCount % 2 == 1)
                {
                    int yyCount = contrCount / 2;
                    YY = yyCount * (dicSceneCardControl[key].Height + GetPictrueRealSize(15));
                }
                if (deleteAfter)
                {
                    dicSceneCardControl[key].X = XX;
                    dicSceneCardControl[key].Y = YY;
                }
            }
            FrameLayout listSceneBackContr = delContr.Parent as FrameLayout;
            delContr.RemoveFromParent();
            dicSceneCardControl.Remove(deleteId);
            //需要设置滑动范围
            if (listSceneBackContr.ChildrenCount >= 4)
            {
                bodyFrameLayout.Height = listSceneBackContr.GetChildren(listSceneBackContr.ChildrenCount - 1).Bottom;
                listSceneBackContr.Height = bodyFrameLayout.Height;
                listBodyContr.frameTable.Height = bodyFrameLayout.Bottom;
            }
        }
        #endregion

        /// <summary>
        /// 刷新下面的body
        /// </summary>
        public void RefreshBodyView()
        {
            // Clears the body at once, then rebuilds it through RunMainInThread: index 2 shows
            // devices and any other value shows scenes. Clearing first removes the old list
            // container, whose Parent the running builders and polls check in order to stop.
            bodyFrameLayout.RemoveAll();
            RenvetoThreadLogic.Current.RunMainInThread(new Action(() =>
            {
                if (UserCenterResourse.ResidenceOption.HomeMainPageSwitchIndex == 2)
                {
                    ShowFunction();
                }
                else
                {
                    ShowScene();
                }
            }), ShowErrorMode.YES);
        }

        void ChangeResidence(House home)
        {
            // Switches the residence on a worker thread behind a progress bar. Back on the main
            // thread, the page is rebuilt with ShowForm only if the switch succeeded, and the
            // progress bar is closed in both cases.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                ShowProgressBar("");
                //改变家
                var res = RenvetoResidenceLogic.Current.SwitchResidence(home.Id);
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    if (res)
                    {
                        ShowForm();
                    }
                    CloseProgressBar(ShowReLoadMode.NO);
                }, ShowErrorMode.YES);
            }, ShowErrorMode.YES);
        }
        #endregion        

        #region 泛型上报处理
        void AddNormalDeviceReportEvent()
        {
            // Handlers are registered under fixed names, and CloseFormBefore removes them by the
            // same names. Each handler switches to the main thread and acts only on cards present
            // in dicDeviceCardControl, so reports for devices of other rooms are ignored.
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("UserHomeViewDeviceStatus", ReceiveComandDiv.A设备属性上报, (CommonDevice report) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {                    
                    var key = LocalDevice.Current.GetDeviceMainKeys(report);
                    // When any device with the report's MAC is an airer, the report is redirected
                    // to the card stored under the MAC followed by "_1". For example, a report
                    // with DeviceAddr ABC uses the key ABC_1.
                    var findDevices = LocalDevice.Current.GetDevicesByMac(report.DeviceAddr, true);
                    if(findDevices.Count > 0)
                    {
                        var devEnuminfo = LocalDevice.Current.GetMyDeviceEnumInfo(findDevices);
                        if(devEnuminfo.ConcreteType == DeviceConcreteType.Airer)
                        {
                            key = report.DeviceAddr + "_" + 1.ToString();
                        }
                    }
                    if (dicDeviceCardControl.ContainsKey(key))
                    {                        
                        var dev = LocalDevice.Current.GetDevice(key);
                        // Marks the card as answered. The status poll checks
                        // ReceiveResponeResultStatu on each card before resending.
                        dicDeviceCardControl[key].SetHadGetResponeResultStatu();
                        // IAS zone cards are not refreshed from attribute reports; only reports on
                        // cluster 1 lead to a battery refresh.
                        if (dev.Type != DeviceType.IASZone)
                        {
                            dicDeviceCardControl[key].RefreshControlInfo(dev);
                        }
                        else
                        {
                            if (report.DeviceStatusReport.CluterID == 1)
                            {
                                dicDeviceCardControl[key].RefreshBatteryStatu();
                            }
                        }
                    }
                }, ShowErrorMode.NO);
            });
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("UserHomeViewDeviceOnline", ReceiveComandDiv.A设备在线上报, (CommonDevice report) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    var key = LocalDevice.Current.GetDeviceMainKeys(report);
                    if (dicDeviceCardControl.ContainsKey(key))
                    {
                        // The online state is rechecked from the report and applied to the card.
                        var isOnline = LocalDevice.Current.CheckDeviceIsOnline(report,true);
                        dicDeviceCardControl[key].SetCardOnlineStatu(isOnline);
                    }
                }, ShowErrorMode.NO);
            });
        }


        void AddSensorDeviceReportEvent()
        {
            // Sensor reports make the matching card start its light appeal. The recovery loop in
            // StartRecoverSenorStatuThread switches the appeal off when the zone's iASInfo is
            // null.
            RenvetoGatewayReceiveLogic.Current.AddAttributeEvent("UserHomeViewSensor", ReceiveComandDiv.A传感器上报, (CommonDevice report) =>
            {
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    var key = LocalDevice.Current.GetDeviceMainKeys(report);
                    if (dicDeviceCardControl.ContainsKey(key))
                    {
                        dicDeviceCardControl[key].StartCardLightAppeal();
                    }
                }, ShowErrorMode.NO);
            });
        }

        /// <summary>
        /// Background loop that runs while this form has a parent. Every 8 s it visits the device
        /// cards; for each attached IAS zone card whose iASInfo is null, it resets the status text
        /// and turns the appeal off on the main thread.
        /// </summary>
        void StartRecoverSenorStatuThread()
        {
            //恢复传感器状态
            if (isRecoverThreadRunning)
            {
                return;
            }
            isRecoverThreadRunning = true;
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                while (base.Parent != null)
                {
                    try
                    {
                        // The dictionary reference is read once per pass, so a new dictionary
                        // built by ShowFunction or ShowScene is picked up on the next pass. Any
                        // exception during a pass leads to a 3 s pause and another pass.
                        var dicSaveDev = dicDeviceCardControl;
                        foreach (var contr in dicSaveDev.Values)
                        {
                            if (contr.device.Type == DeviceType.IASZone)
                            {
                                if (contr.Parent == null)
                                {
                                    continue;
                                }
                                var iasZone = contr.device as IASZone;
                                if (iasZone.iASInfo == null)
                                {
                                    //恢复
                                    RenvetoThreadLogic.Current.RunMain(() =>
                                    {
                                        var statuText = RenvetoDeviceOtherLogic.Current.GetDeviceStatu(contr.device);
                                        contr.SetDeviceStatuText(statuText);
                                        contr.SwitchCardStatuAppeal(false);
                                    }, ShowErrorMode.NO);
                                }
                            }
                        }
                        Thread.Sleep(8000);
                    }
                    catch
                    {
                        Thread.Sleep(3000);
                    }
                }
                // Cleared when the form is detached, so a later ShowForm can start the loop again.
                isRecoverThreadRunning = false;
            }, ShowErrorMode.YES);
        }

        #endregion

        void ShowSelectFloorForm(NormalViewControl btnFloor)
        {
            // Opens the floor picker inside this form. Choosing a floor updates the label, stores
            // the floor as current, resets the main-page room to GetLoveRoom and sets UserPage's
            // RefreshCategoryForm flag. It then rebuilds the page with ShowForm, whose carousel
            // opens on that room.
            var selectFloor = new SelectFloorForm();
            selectFloor.CurFloorId = Config.Instance.Home.CurrentFloorId;
            AddChidren(selectFloor);
            selectFloor.Init(35, 153, Device.CommonForm.Direction.Left);
            selectFloor.FloorAction = (floorId) =>
            {
                btnFloor.Text = RenvetoResidenceLogic.Current.GetFloorNameById(floorId);
                Config.Instance.Home.CurrentFloorId = floorId;
                RenvetoRoomLogic.Current.NowMainPageRoom = RenvetoRoomLogic.Current.GetLoveRoom();
                UserPage.Instance.RefreshCategoryForm = true;
                ShowForm();
            };
        }

        #region 父类方法
        /// <summary>
        /// 当前form要关闭之前执行
        /// </summary>
        public override void CloseFormBefore()
        {
            //清理缓存  并释放
            Instance = null;            
            // Removes the three handlers added by AddNormalDeviceReportEvent and
            // AddSensorDeviceReportEvent, using the names they were registered under.
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("UserHomeViewDeviceOnline");
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("UserHomeViewDeviceStatus");            
            RenvetoGatewayReceiveLogic.Current.RemoveEvent("UserHomeViewSensor");
            base.CloseFormBefore();
        }

        bool CheckHadBindGateway()
        {
            // True when at least one local gateway is known, false for an empty list.
            var listGateway = RenvetoGatewayLogic.Current.GetAllLocalGateway();
            if (listGateway.Count == 0)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region 固件升级提示

        void ShowAppNotice()
        {
            // Runs on a worker thread so the waits below do not block the main thread. When a
            // notice can be shown it goes first, and the update prompt follows 1 s after the
            // notice finishes; otherwise the update prompt is shown directly.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                if (RenvetoFirmwareUpdateLogic.CheckCanShowNotice())
                {
                    // The notice waits until RenvetoAutoBackupForm has closed, polling once a
                    // second on this worker thread.
                    while (IsFormOpen("RenvetoAutoBackupForm"))
                    {
                        Thread.Sleep(1000);
                    }
                    // The notice form is created on the main thread and added to UserPage rather
                    // than to this form.
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        AppNoticeForm form = new AppNoticeForm();
                        UserPage.Instance.AddChidren(form);
                        form.Show();
                        form.FinishEvent += () =>
                        {
                            // The follow-up prompt runs on a new worker thread because
                            // ShowUpdateAppDialog blocks while it waits for the backup form.
                            RenvetoThreadLogic.Current.RunThread(() =>
                            {
                                Thread.Sleep(1000);
                                ShowUpdateAppDialog();
                            }, ShowErrorMode.NO);
                        };
                    }, ShowErrorMode.NO);
                }
                else
                {
                    ShowUpdateAppDialog();
                }
            }, ShowErrorMode.NO);
        }

        /// <summary>
        /// Shows at most one prompt per call, and an app update URL takes priority over gateway
        /// updates. Each source is read and emptied before waiting for the backup form, so a second
        /// call does not repeat the prompt.
        /// </summary>
        void ShowUpdateAppDialog()
        {
            //提示用户进行更新             
            //一次性的  要么取数值并赋空值，使用一次后，清除
            if (!string.IsNullOrEmpty(FirmwareUpdateResourse.AppNeedUpdateUrl))
            {
                var url = FirmwareUpdateResourse.AppNeedUpdateUrl;               
                FirmwareUpdateResourse.AppNeedUpdateUrl = string.Empty;
                // The prompt waits while RenvetoAutoBackupForm is open, so the two do not
                // overlap. This blocks the calling thread, so it must not run on the main thread.
                while (IsFormOpen("RenvetoAutoBackupForm"))
                {
                    Thread.Sleep(1000);
                }
                // The "{0}" placeholder in the message is replaced by a line break. Confirming
                // opens the URL saved before the field was cleared.
                ShowMassage(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.uAppUpdateMsg1).Replace("{0}","\r\n"), () =>
                {
                    RENVETOUtils.OpenUrl(url);
                }, Language.StringByID(R.MyInternationalizationString.uLevelUp));
            }
            else if (FirmwareUpdateResourse.ListGatewayNeedUpdate.Count > 0)
            {
                List<string> listGW = new List<string>();
                listGW.AddRange(FirmwareUpdateResourse.ListGatewayNeedUpdate);
                //取值并赋空值 一次性的  
                FirmwareUpdateResourse.ListGatewayNeedUpdate = new List<string>();
                while (IsFormOpen("RenvetoAutoBackupForm"))
                {
                    Thread.Sleep(1000);
                }
                // Only the first gateway in the list that still exists gets a prompt. The loop
                // breaks after it, and the shared list was already cleared.
                foreach (var gwId in listGW)
                {
                    if (RenvetoGatewayLogic.Current.IsGatewayExist(gwId))
                    {
                        ShowMassage(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.uGatewayUpdateMsg1).Replace("{0}","\r\n"), () =>
                        {
                            var form = new GatewayFirmwareUpdateForm();                            
                            form.AddForm(RenvetoGatewayLogic.Current.GetLocalGateway(gwId));
                        });
                        break;
                    }
                }
            }
        }
        #endregion		    

        public override int FormActionAgainEvent()
        {
            // Runs when the form becomes active again: it unlocks the drawer of CommonPage and
            // returns 1.
            CommonPage.Instance.IsDrawerLockMode = false;
            return 1;
        }
    }
}
