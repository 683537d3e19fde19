/*
 * Builds the scene picker used as a logic action. Rooms of the current floor appear in a
 * horizontal strip, the scenes of the selected room are listed below, and a save bar at the bottom
 * commits the chosen scene. Selection state lives in fields shared by the handlers: tempScene and
 * clickTag record whether a scene is picked, roombjButton and roomTextButton hold the highlighted
 * room, clickbutton holds the visible check mark, and actionsInfo collects DeviceAddr and
 * LinkType. Show runs first and calls AllRoomView, which calls SceneView; the floor picker reruns
 * AllRoomView for another floor. Saving hands tempScene and actionsInfo to
 * LogicIfon.AddSceneactions and opens the next page, chosen by the scene type string.
 */
using System.Collections.Generic;
using System;
using Shared.Phone.Device.Logic.LogicView;
using Shared.Common;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using Shared.R;
using Shared.Phone.Device.Logic.DoorLockLogic;
namespace Shared.Phone.Device.Logic
{
    public class AddScenePage : FrameLayout
    {
        /// <summary>
        /// Stays null until a scene row is tapped, and is reset to null whenever another room is
        /// tapped; save will not proceed while it is null.
        /// </summary>
        public SceneUI tempScene;//场景临时数据
        /// <summary>
        /// The room strip sits 184 units from the top; Show adds it and then places middle directly
        /// below its Bottom.
        /// </summary>
        public HorizontalScrolViewLayout roomhorizontalScrol = new HorizontalScrolViewLayout()
        {
            Width = Application.GetRealWidth(1022),
            Height = Application.GetRealHeight(204),
            Y = Application.GetRealHeight(184),
            X = Application.GetRealWidth(58)
        };
        /// <summary>
        /// The scene list's height is Method.H less the strip's 204-unit height, its 184-unit top
        /// offset and another 260 units, leaving room for the save bar placed at its Bottom.
        /// </summary>
        public VerticalScrolViewLayout middle = new VerticalScrolViewLayout()
        {
            Width = Application.GetRealWidth(1080),
            Height = Application.GetRealHeight(Method.H - 260 - 204 - 184),
            BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
        };

        /// <summary>
        /// These start as detached placeholder buttons, so the first deselect in AllRoomView and
        /// SceneView has something to act on. Afterwards they point at the highlighted room
        /// background, the highlighted room name and the visible check mark.
        /// </summary>
        private Button roombjButton = new Button();
        private Button roomTextButton = new Button();
        private Button clickbutton = new Button();
        /// <summary>
        /// Holds "no" until a scene is tapped, and goes back to "no" on each room tap; save checks
        /// it together with tempScene.
        /// </summary>
        public String clickTag = "no";
        /// <summary>
        /// Holds DeviceAddr (the scene Id) and LinkType (2). The dictionary is reused across
        /// repeated selections and saves, so each key is removed before Add, because Dictionary.Add
        /// throws on an existing key.
        /// </summary>
        Dictionary<string, object> actionsInfo = new Dictionary<string, object>();
        public AddScenePage()
        {
            this.Tag = "Logic";
        }
        public void Show(String sceneType)
        {
            // Paging on HomePage is turned off while this page is open, and only the back button
            // turns it on again.
            HomePage.Instance.ScrollEnabled = false;
            this.BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor;
            TopView topview = new TopView();
            this.AddChidren(topview.TopRowView(true));
            topview.toptitleNameBtn.TextID = MyInternationalizationString.addscene;
            topview.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                HomePage.Instance.ScrollEnabled = true;
                this.RemoveFromParent();
            };
            topview.foolrnameBtn.Text = Config.Instance.Home.GetCurrentFloorName;
            // With fewer than two floors, the floor name and its picker are hidden; with none,
            // CurrentFloorId is set to an empty string before it is used to load rooms below.
            if (Shared.Common.Config.Instance.Home.FloorDics.Count < 2)
            {
                topview.foolrnameBtn.Visible = false;
                topview.dropdownBtn.Visible = false;
                topview.foolrclickBtn.Visible = false;
            }
            if (Shared.Common.Config.Instance.Home.FloorDics.Count == 0)
            {
                Config.Instance.Home.CurrentFloorId = "";
            }
            List<Shared.Common.Room> allRoomList = RenvetoRoomLogic.Current.GetAllListRooms();
            // With no rooms at all, the page stops after the title bar, and no strip, list or save
            // bar is added.
            if (allRoomList.Count == 0)
            {
                return;
            }
            this.AddChidren(roomhorizontalScrol);
            this.middle.Y = roomhorizontalScrol.Bottom;
            this.AddChidren(middle);
            SaveView saveView = new SaveView();
            saveView.frameLayout.Y = middle.Bottom;
            this.AddChidren(saveView.Show());
            saveView.clickviewBtn.MouseUpEventHandler += (sender2, e2) =>
            {
                // Until a scene is picked, save only shows the scene tip message.
                if (clickTag == "no" || tempScene == null)
                {
                    ShowMsgControl showMsg = new ShowMsgControl(ShowMsgType.Normal, Language.StringByID(MyInternationalizationString.scenetip),
                   Language.StringByID(MyInternationalizationString.confrim), null, -1);
                    showMsg.Show();
                    return;
                }
                if (actionsInfo.ContainsKey("LinkType"))
                {
                    actionsInfo.Remove("LinkType");
                }
                actionsInfo.Add("LinkType", 2);
                // LinkType 2 is written on every save, then the scene and the dictionary go to
                // LogicIfon. A sceneType equal to Action_LogicScene continues to
                // LogicCommunalPage; any other value continues to LockLogicCommunalPage.
                LogicIfon.AddSceneactions(tempScene, actionsInfo);
                if (sceneType == LogicView.IfString.Action_LogicScene)
                {
                    LogicCommunalPage addlogic = new LogicCommunalPage();
                    HomePage.Instance.AddChidren(addlogic);
                    HomePage.Instance.PageIndex++;
                    addlogic.Show(() =>
                    {

                    });
                }
                else
                {
                    LockLogicCommunalPage addlogic = new LockLogicCommunalPage();
                    HomePage.Instance.AddChidren(addlogic);
                    HomePage.Instance.PageIndex++;
                    addlogic.Show(() =>
                    {

                    });
                }
            };
            topview.foolrclickBtn.MouseUpEventHandler += (sender,e) =>
            {
                // Tapping the floor name opens a full-page overlay. A tap anywhere on it removes
                // it, and choosing a floor also removes it after the reload.
                FrameLayout flMain = new FrameLayout()
                {
                    BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicViewBackgroundColor
                };
                this.AddChidren(flMain);
                flMain.MouseUpEventHandler += (sender2, e2) =>
                {
                    flMain.RemoveFromParent();
                };
                FrameLayout frameLayout = new FrameLayout()
                {
                    Width = Application.GetRealWidth(450),
                    Height = Application.GetRealWidth(780),
                    X = Application.GetRealWidth(577),
                    Y = Application.GetRealHeight(184),
                    BackgroundImagePath = "Item/SelectFloor_Right.png"
                };
                flMain.AddChidren(frameLayout);
                Button foolrTextBtn = new Button()
                {
                    Width = Application.GetRealWidth(450),
                    Height = Application.GetRealHeight(150),
                    TextAlignment = TextAlignment.CenterVertical,
                    TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                    X = Application.GetRealWidth(80),
                    TextID = MyInternationalizationString.selecfoolr,
                    TextSize = 14
                };
                frameLayout.AddChidren(foolrTextBtn);
                VerticalScrolViewLayout frameVertical = new VerticalScrolViewLayout()
                {
                    Width = Application.GetRealWidth(450),
                    Height = frameLayout.Height - foolrTextBtn.Height,
                    X = Application.GetRealWidth(80),
                    Y = foolrTextBtn.Bottom
                };
                frameLayout.AddChidren(frameVertical);
                foreach (var floor in Shared.Common.Config.Instance.Home.FloorDics)
                {
                    RowLayout frameRow = new RowLayout()
                    {
                        Height = Application.GetRealHeight(150),
                        LineColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
                    };
                    frameVertical.AddChidren(frameRow);
                    Button floorBtn = new Button()
                    {
                        Width = Application.GetRealWidth(81),
                        Height = Application.GetRealWidth(81),
                        UnSelectedImagePath = "Floor/Floor.png",
                        Gravity = Gravity.CenterVertical
                    };
                    frameRow.AddChidren(floorBtn);
                    Button btnfoolrname = new Button()
                    {
                        Width = Application.GetRealWidth(250),
                        Height = Application.GetRealHeight(150),
                        Text = floor.Value,
                        TextAlignment = TextAlignment.CenterVertical,
                        TextColor = ZigbeeColor.Current.LogicBtnCancelColor,
                        Tag = floor.Key,
                        X = floorBtn.Right + Application.GetRealWidth(12),
                        TextSize = 14
                    };
                    frameRow.AddChidren(btnfoolrname);
                    // The current floor is found by comparing names, so floors that share a name
                    // would all be shown as selected.
                    if (topview.foolrnameBtn.Text == floor.Value)
                    {
                        floorBtn.UnSelectedImagePath = "Floor/FloorSelected.png";
                        btnfoolrname.TextColor = ZigbeeColor.Current.LogicTextBlackColor;
                    }
                    // Choosing a floor clears the strip and the list, shows the new name and
                    // reloads rooms for the floor key kept in the button's Tag; CurrentFloorId
                    // itself is left unchanged.
                    EventHandler<MouseEventArgs> fl = (sender13, e13) =>
                    {
                        roomhorizontalScrol.RemoveAll();
                        topview.foolrnameBtn.Text = btnfoolrname.Text;
                        middle.RemoveAll();
                        flMain.RemoveFromParent();
                        List<Shared.Common.Room> allList2 = Method.GetRoomList(sceneType, btnfoolrname.Tag.ToString());   //加载场景的房间数据--
                        AllRoomView(allList2);
                    };
                    frameRow.MouseUpEventHandler += fl;
                    btnfoolrname.MouseUpEventHandler += fl;

                }
            };
            List<Shared.Common.Room> allList = Method.GetRoomList(sceneType,Config.Instance.Home.CurrentFloorId);   //加载场景的房间数据
            // If the current floor has no rooms for this scene type, the strip and list stay
            // empty, and save only shows the tip.
            if (allList.Count == 0)
            {
                return;
            }
            this.AllRoomView(allList);
        }
        /// <summary>
        /// Adds one RoomClickView per room to the strip; the first room is highlighted at once and
        /// its scenes are listed.
        /// </summary>
        void AllRoomView(List<Shared.Common.Room> RoomList)
        {
            for (int i = 0; i < RoomList.Count; i++)
            {
                Shared.Common.Room room = RoomList[i];
                // room and roomClickView are declared inside the loop body, so each click handler
                // captures its own room instead of the last one.
                RoomClickView roomClickView = new RoomClickView();
                roomClickView.Show(roomhorizontalScrol);
                roomClickView.roomnameBtn.Text = room.Name;
                // The first room gets the enlarged 245 by 135 background at (0, 40), with its name
                // at width 125 and X 60. The previous highlight only loses IsSelected here and is
                // not resized.
                if (i == 0)
                {
                    roombjButton.IsSelected = false;
                    roomClickView.roombjBtn.Height = Application.GetRealHeight(135);
                    roomClickView.roombjBtn.Width = Application.GetRealWidth(245);
                    roomClickView.roombjBtn.Y = Application.GetRealHeight(40);
                    roomClickView.roombjBtn.X = Application.GetRealWidth(0);
                    roombjButton = roomClickView.roombjBtn;
                    roomClickView.roombjBtn.IsSelected = true;
                    roomTextButton.IsSelected = false;
                    roomClickView.roomnameBtn.Width = Application.GetRealWidth(125);
                    roomClickView.roomnameBtn.X = Application.GetRealWidth(60);
                    roomTextButton = roomClickView.roomnameBtn;
                    roomClickView.roomnameBtn.IsSelected = true;
                    SceneView(room.ListSceneId);
                }
                // A room tap clears the scene selection and swaps clickbutton for a fresh detached
                // button. It shrinks the old highlight back to 170 by 72 at (26, 60), with its
                // name at X 48, enlarges this room's background and lists its scenes. Tapping the
                // room that is already highlighted shrinks it and then enlarges it again, so it
                // ends up enlarged.
                EventHandler<MouseEventArgs> onroomClickView = (sender, e) =>
                {
                    clickTag = "no";
                    tempScene = null;
                    clickbutton = null;
                    clickbutton = new Button();
                    roombjButton.Height = Application.GetRealHeight(72);
                    roombjButton.Width = Application.GetRealWidth(170);
                    roombjButton.Y = Application.GetRealHeight(60);
                    roombjButton.X = Application.GetRealWidth(26);
                    roombjButton.IsSelected = false;
                    roomClickView.roombjBtn.Height = Application.GetRealHeight(135);
                    roomClickView.roombjBtn.Width = Application.GetRealWidth(245);
                    roomClickView.roombjBtn.Y = Application.GetRealHeight(40);
                    roomClickView.roombjBtn.X = Application.GetRealWidth(0);
                    roombjButton = roomClickView.roombjBtn;
                    roomClickView.roombjBtn.IsSelected = true;
                    roomTextButton.Width = Application.GetRealWidth(125);
                    roomTextButton.X = Application.GetRealWidth(48);
                    roomTextButton.IsSelected = false;
                    roomClickView.roomnameBtn.Width = Application.GetRealWidth(125);
                    roomClickView.roomnameBtn.X = Application.GetRealWidth(60);
                    roomTextButton = roomClickView.roomnameBtn;
                    roomClickView.roomnameBtn.IsSelected = true;
                    SceneView(room.ListSceneId);
                };
                roomClickView.roomnameBtn.MouseUpEventHandler += onroomClickView;
                roomClickView.roombjBtn.MouseUpEventHandler += onroomClickView;
            }
        }


        /// <summary>
        /// Rebuilds the list from scene ids. An id with no SceneUI is skipped, so the list can be
        /// shorter than the id list.
        /// </summary>
        void SceneView(List<int> scenelist)
        {
            middle.RemoveAll();
            foreach (int id in scenelist)
            {
                Shared.Common.SceneUI scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(id);
                if (scene != null)
                {
                    FrameLayout layout = new FrameLayout()
                    {
                        Height = Application.GetRealHeight(160),
                        BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor
                    };
                    middle.AddChidren(layout);
                    Button icon = new Button()
                    {
                        Width = Application.GetRealWidth(81),
                        Height = Application.GetRealWidth(81),
                        X = Application.GetRealWidth(58),
                        Y = Application.GetRealHeight(55),
                        UnSelectedImagePath = "ZigeeLogic/scene.png"
                    };
                    layout.AddChidren(icon);
                    RowLayout flRow = new RowLayout()
                    {
                        Y = Application.GetRealHeight(30),
                        Width = Application.GetRealWidth(850),
                        Height = Application.GetRealHeight(130),
                        X = Application.GetRealWidth(186),
                        LineColor = ZigbeeColor.Current.LogicBlankBackgroundColor
                    };
                    layout.AddChidren(flRow);
                    Button sceneName = new Button()
                    {
                        Text = scene.Name,
                        TextAlignment = TextAlignment.CenterVertical,
                        TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                        SelectedTextColor = ZigbeeColor.Current.LogicAddColor,
                        TextSize = 14
                    };
                    flRow.AddChidren(sceneName);
                    Button selectedBtn = new Button()
                    {
                        Width = Application.GetRealWidth(60),
                        Height = Application.GetRealWidth(60),
                        X = Application.GetRealWidth(789),
                        UnSelectedImagePath = "ZigeeLogic/selected.png",
                        Visible = false,
                        Gravity = Gravity.CenterVertical
                    };
                    flRow.AddChidren(selectedBtn);
                    // A one-pixel separator at the bottom of the row, indented to line up with the
                    // name row.
                    Button line = new Button()
                    {
                        Y = layout.Height - 1,
                        Width = Application.GetRealWidth(850),
                        Height = 1,
                        X = Application.GetRealWidth(186),
                        BackgroundColor = ZigbeeColor.Current.LogicRowLayoutLineColor
                    };
                    layout.AddChidren(line);
                    // The same handler is attached to the row and all four of its parts, so a tap
                    // anywhere on the row selects the scene. It hides the previous check mark
                    // before showing this one. Tapping the same scene twice hides and reshows the
                    // same button, so the mark stays visible. DeviceAddr is then replaced with
                    // this scene's Id.
                    EventHandler<MouseEventArgs> onFourClick = (sender, e) =>
                    {
                        tempScene = scene;
                        clickTag = "yes";
                        clickbutton.Visible = false;
                        clickbutton = selectedBtn;
                        selectedBtn.Visible = true;
                        if (actionsInfo.ContainsKey("DeviceAddr"))
                        {
                            actionsInfo.Remove("DeviceAddr");
                        }
                        actionsInfo.Add("DeviceAddr", scene.Id);
                    };
                    layout.MouseUpEventHandler += onFourClick;
                    icon.MouseUpEventHandler += onFourClick;
                    flRow.MouseUpEventHandler += onFourClick;
                    sceneName.MouseUpEventHandler += onFourClick;
                    selectedBtn.MouseUpEventHandler += onFourClick;
                }

            }
        }

    }

}
