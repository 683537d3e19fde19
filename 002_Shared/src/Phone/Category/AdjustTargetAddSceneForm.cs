/*
 * Lets the user choose scenes to add to a set of adjustment targets, working through a floor, a
 * room and then a scene list. ShowForm records the targets, builds the floor dropdown and then
 * builds the body. The body is rebuilt whenever another floor is picked. Scene ids already present
 * among targets of Type 1 are hidden, and so are rooms that have no scene left to show. Checked
 * ids build up in listNewScene across floor and room changes, and the Finish button hands that
 * list to FinishSelectEvent.
 */
using System;
using System.Collections.Generic;
using static ZigBee.Device.Scene;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.Category
{
    public class AdjustTargetAddSceneForm : EditorCommonForm
    {
        /// <summary>
        /// Receives the listNewScene field itself, not a copy, when Finish is pressed.
        /// </summary>
        public Action<List<int>> FinishSelectEvent;

        List<DeviceListData> listAdjustTarget;

        /// <summary>
        /// Holds the ElseScenesId of every target whose Type is 1; CheckSceneCanShow hides these
        /// scenes.
        /// </summary>
        List<int> listOldSceneId;

        /// <summary>
        /// Stays null until GetCanShowRoomList first runs, so that null check doubles as a
        /// first-time flag and the selections survive body rebuilds.
        /// </summary>
        List<int> listNewScene;

        BottomClickButton btnFinishControl;

        VerticalListControl listSceneView;

        /// <summary>
        /// Remains empty if there are no floors, and the empty id is then passed to the room lookup
        /// unchanged.
        /// </summary>
        string nowSelectFloorId = string.Empty;

        public void ShowForm(List<DeviceListData> i_listAdjustTarget)
        {
            this.listAdjustTarget = i_listAdjustTarget;

            SetTitleText(Language.StringByID(R.MyInternationalizationString.AddScence));

            InitTopRightMenuControl();

            InitMiddleFrame();
        }

        /// <summary>
        /// Builds the floor dropdown only when at least one floor exists. Choosing a floor stores
        /// its id, updates the label and rebuilds the whole body.
        /// </summary>
        void InitTopRightMenuControl()
        {
            var dicFloor = RenvetoRoomLogic.Current.GetFloorSortList();
            if (dicFloor.Count == 0)
            {
                return;
            }

            MostRightIconControl btnAdd = new MostRightIconControl(69, 69);
            btnAdd.UnSelectedImagePath = "Item/Drop_Down.png";
            this.topFrameLayout.AddChidren(btnAdd);
            btnAdd.InitControl();

            // 添加文本
            NormalViewControl btnFloor = new NormalViewControl(300, 69, true);
            btnFloor.Gravity = Gravity.CenterVertical;
            // Places the label 300 scaled units to the left of the icon's position, so its
            // right-aligned text ends where the icon begins.
            btnFloor.X = btnAdd.X + btnAdd.btnIcon.X - Application.GetRealWidth(300);
            btnFloor.TextAlignment = TextAlignment.CenterRight;
            this.topFrameLayout.AddChidren(btnFloor);
            // Takes the first key in the dictionary's enumeration order as the initial floor and
            // stops there.
            foreach (var item in dicFloor.Keys)
            {
                nowSelectFloorId = item;
                btnFloor.Text = dicFloor[item];
                break;
            }

            // 楼层筛选点击事件
            btnAdd.ButtonClickEvent += delegate
            {
                TopRightFloorMenuControl menu = new TopRightFloorMenuControl(dicFloor.Count, 2, nowSelectFloorId, Language.StringByID(R.MyInternationalizationString.SelectFloor));
                foreach (var floorId in dicFloor.Keys)
                {
                    menu.AddRowMenu(floorId, delegate
                    {
                        // 点击筛选
                        nowSelectFloorId = floorId;
                        btnFloor.Text = dicFloor[this.nowSelectFloorId];
                        InitMiddleFrame();
                    }, true);
                }
            };
        }

        /// <summary>
        /// Clears and rebuilds the body for the current floor: the room menu, the scene list and
        /// the Finish button. If no room qualifies, it shows the empty-data image instead.
        /// </summary>
        void InitMiddleFrame()
        {
            ClearBodyFrame();

            List<Room> listRoom = GetCanShowRoomList();
            if (listRoom.Count == 0)
            {
                ShowNotDataImage(this.bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uNotHadAddScene), "Item/NoFunction.png", 683, 392);
                return;
            }

            //////////////////////// 房间 ////////////////////////
            RoomDeviceGroupMenuControl roomMenu = new RoomDeviceGroupMenuControl(listRoom);
            this.bodyFrameLayout.AddChidren(roomMenu);

            roomMenu.SelectRoomEvent +=
                delegate (Room selectRoom)
                {
                    // Clears the old room's rows before the new room's rows are added on the main
                    // thread.
                    this.listSceneView?.RemoveAll();

                    RenvetoThreadLogic.Current.RunMainInThread(delegate
                    {
                        //刷新房间
                        RefreshFunctionView(selectRoom);
                    });
                };

            //////////////////////// 功能列表 ////////////////////////
            this.listSceneView = new VerticalListControl(35);
            this.listSceneView.BackgroundColor = UserCenterColor.Current.White;
            this.listSceneView.Y = roomMenu.Bottom;
            this.listSceneView.Height = this.bodyFrameLayout.Height - roomMenu.Bottom;
            this.bodyFrameLayout.AddChidren(this.listSceneView);

            ////////////////////// 保存按钮 //////////////////////
            btnFinishControl = new BottomClickButton(907);
            btnFinishControl.TextID = R.MyInternationalizationString.uFinish;
            this.bodyFrameLayout.AddChidren(btnFinishControl);

            // A rebuild after a floor change keeps earlier selections, so the button starts
            // visible only if something is already checked.
            if (this.listNewScene == null || this.listNewScene.Count == 0)
            {
                btnFinishControl.Visible = false;
            }

            btnFinishControl.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
            {
                // The callback is raised before CloseForm; CloseFormBefore sets FinishSelectEvent
                // to null.
                FinishSelectEvent?.Invoke(this.listNewScene);
                // 关闭界面
                this.CloseForm();
            };

            // The select handler uses listSceneView and btnFinishControl, and both exist by the
            // time this runs.
            roomMenu.InitControl();

        }

        /// <summary>
        /// Adds one row per showable scene in the room. A check mark is visible when the scene id
        /// is already in listNewScene.
        /// </summary>
        void RefreshFunctionView(Room room)
        {
            List<SceneUI> listScene = GetListSceneFromRoom(room);
            for (int i = 0; i < listScene.Count; i++)
            {
                SceneUI scene = listScene[i];

                // 添加场景行
                FrameRowControl row = new FrameRowControl(listSceneView.rowSpace/2);
                this.listSceneView.AddChidren(row);

                // 添加图标
                IconViewControl icon = row.AddLeftIcon(81);
                icon.UnSelectedImagePath = "Scene/SceneIcon.png";

                // 场景名称
                NormalViewControl labScenName = row.AddLeftCaption(scene.Name, 700, true);
                labScenName.TextSize = 15;

                var btnSelect = row.AddMostRightEmptyIcon(58, 58);
                btnSelect.Visible = false;
                btnSelect.UnSelectedImagePath = "Item/ItemSelected.png";

                // Every row except the last gets a divider; with three scenes, only rows 0 and 1
                // get one.
                if (i != listScene.Count - 1)
                {
                    // 添加分割线
                    row.AddBottomLine();
                }

                if (this.listNewScene.Contains(scene.Id))
                {
                    btnSelect.Visible = true;
                }

                // 场景点击事件
                row.ButtonClickEvent +=
                    delegate (object sender, MouseEventArgs e)
                    {
                        // Toggling keeps the Finish button in step with the list. Checking scene 5
                        // on an empty list gives [5] and shows the button, and unchecking it
                        // empties the list and hides the button again.
                        btnSelect.Visible = !btnSelect.Visible;
                        if (btnSelect.Visible)
                        {
                            this.listNewScene.Add(scene.Id);
                            if (btnFinishControl.Visible == false)
                            {
                                btnFinishControl.Visible = true;
                            }
                        }
                        else
                        {
                            this.listNewScene.Remove(scene.Id);
                            if (this.listNewScene.Count == 0)
                            {
                                btnFinishControl.Visible = false;
                            }
                        }
                    };


            }
            this.listSceneView.AdjustRealHeightByBottomButton(Application.GetRealHeight(23));
        }


        /// <summary>
        /// Filters the room's scenes through CheckSceneCanShow, keeping their original order.
        /// </summary>
        List<SceneUI> GetListSceneFromRoom(Room room)
        {
            List<SceneUI> listAllScene = RenvetoSceneLogic.Current.GetRoomSceneList(room);
            List<SceneUI> listCanShow = new List<SceneUI>();
            foreach (var item in listAllScene)
            {
                if (CheckSceneCanShow(item))
                {
                    listCanShow.Add(item);
                }
            }
            return listCanShow;
        }

        /// <summary>
        /// On the first call it fills listOldSceneId from the targets and creates an empty
        /// listNewScene. It returns the floor's rooms that hold at least one showable scene.
        /// </summary>
        List<Room> GetCanShowRoomList()
        {
            if (this.listNewScene == null)
            {
                this.listOldSceneId = new List<int>();
                this.listNewScene = new List<int>();

                foreach (var item in this.listAdjustTarget)
                {
                    // 场景
                    if (item.Type == 1)
                    {
                        this.listOldSceneId.Add(item.ElseScenesId);
                    }
                }
            }

            List<Room> listAllRoom = RenvetoRoomLogic.Current.GetRoomsByFloorIdAppendLoveRoom(this.nowSelectFloorId);
            List<Room> listCanAdd = new List<Room>();

            foreach (var room in listAllRoom)
            {
                foreach (var sceneId in room.ListSceneId)
                {
                    SceneUI scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(sceneId);
                    // A room is added once, on its first qualifying scene; the break stops it from
                    // being added again.
                    if (CheckSceneCanShow(scene))
                    {
                        listCanAdd.Add(room);
                        break;
                    }
                }
            }

            return listCanAdd;
        }

        public override void CloseFormBefore()
        {
            this.FinishSelectEvent = null;

            base.CloseFormBefore();
        }

        /// <summary>
        /// Rejects a null scene, which covers ids that the lookup did not resolve, and any scene
        /// whose id is already among the targets.
        /// </summary>
        bool CheckSceneCanShow(SceneUI i_scene)
        {
            if (i_scene == null)
            {
                return false;
            }

            if (this.listOldSceneId.Contains(i_scene.Id))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// A plain holder for a text id, normal and selected icon paths, and a list of device key
        /// strings; it starts with zero, empty strings and an empty list.
        /// </summary>
        class DeviceRowInfo
        {
            public int TextId = 0;
            public string IconPath = string.Empty;
            public string IconPathSelected = string.Empty;

            public List<string> listDeviceKeys = new List<string>();
        }

    }
}
