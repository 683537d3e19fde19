/*
 * Lists the scenes and devices that are not yet in any room, lets the user tick them on two tabs,
 * and moves the ticked items into a room the user picks. ShowForm builds the frame, the select-all
 * button and a two-tab switch. Each tab builds its panel the first time it is shown. Every tick or
 * select-all updates dicSelectScene or dicSelectDevice and then calls CheckControlsStatu, which
 * keeps the add bar and the select-all label in step. Saving assigns the items, clears both
 * selections and rebuilds the lists. On close, FormCloseEvent is raised and then dropped, and the
 * home page is refreshed if dataHadChanged was set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Shared.Common;
using Shared.Phone.MainPage.Controls;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;
using ZigBee.Device;

namespace Shared.Phone.MainPage
{
    /// <summary>
    /// 添加到房间
    /// </summary>
    public class UnallocatedRoomForm : EditorCommonForm
    {
        /// <summary>
        /// 界面close，如果开始没有选线，又没有选择，数据有变化，
        /// </summary>
        public Action FormCloseEvent;

        /// <summary>
        /// 添加到底部背景
        /// </summary>
        FrameLayoutStatuControl frameAddBackGroud;
        /// <summary>
        /// 设备表格
        /// </summary>
        NormalFrameLayout DeviceBodyTableControl;
        /// <summary>
        /// 场景表，UI样式修改了，所以 不继承了
        /// </summary>
        VerticalFrameControl listSceneView;
        /// <summary>
        /// 设备表格
        /// </summary>
        VerticalListControl listDeviceView;
        /// <summary>
        /// 场景表格
        /// </summary>
        NormalFrameLayout SceneBodyTableControl;
        /// <summary>
        ///选中的场景
        /// </summary>
        Dictionary<int, SceneUI> dicSelectScene = new Dictionary<int, SceneUI>();
        /// <summary>
        /// 选中的设备
        /// </summary>
        Dictionary<string, CommonDevice> dicSelectDevice = new Dictionary<string, CommonDevice>();
        /// <summary>
        /// 全选按钮
        /// </summary>
        NormalViewControl btnAllSelect;
        /// <summary>
        /// 是否可以全选
        /// </summary>
        bool canSelectAll = true;
        /// <summary>
        /// 设备菜单
        /// </summary>
        DeviceRowInfo nowSelectDeviceInfo;
        /// <summary>
        /// 设备
        /// </summary>
        Dictionary<string, DeviceRowInfo> dicGroupDevice;

        /// <summary>
        /// 数据有变化
        /// </summary>
        bool dataHadChanged = false;

        /// <summary>
        /// 场景和设备的过滤
        /// </summary>
        public void ShowForm()
        {
            // The top and body layouts must exist first, because the select-all button is added to
            // topFrameLayout and the middle frame sizes its panels from bodyFrameLayout.
            InitTopFrameLayout();
            InitBodyFrameLayout();
            SetTitleText(Language.StringByID(R.MyInternationalizationString.Unallocated));
            InitAllSelectControl();
            InitMiddleFrame();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        void InitMiddleFrame()
        {
            // The scene panel and the device panel take the same place under the tab switch, and
            // only one of them is visible at a time.
            var sceneFunctionContr = new SceneFunctionSwitchControl();
            sceneFunctionContr.Y = Application.GetRealHeight(40);
            this.bodyFrameLayout.AddChidren(sceneFunctionContr);
            SceneBodyTableControl = new NormalFrameLayout();
            SceneBodyTableControl.Y = sceneFunctionContr.Bottom;
            SceneBodyTableControl.Height = this.bodyFrameLayout.Height - sceneFunctionContr.Bottom;
            this.bodyFrameLayout.AddChidren(SceneBodyTableControl);
            DeviceBodyTableControl = new NormalFrameLayout();
            DeviceBodyTableControl.Y = sceneFunctionContr.Bottom;
            DeviceBodyTableControl.Height = this.bodyFrameLayout.Height - sceneFunctionContr.Bottom;
            this.bodyFrameLayout.AddChidren(DeviceBodyTableControl);
            // Index 0 is the scene tab and passes null, so CheckControlsStatu judges select-all by
            // scenes. Any other index is the device tab and passes the current category.
            sceneFunctionContr.SelectTabEvent += (index) =>
            {
                if (index == 0)
                {
                    InitSceneCaseControl();
                    this.CheckControlsStatu(null);
                }
                else
                {
                    InitDeviceCaseControl();
                    this.CheckControlsStatu(nowSelectDeviceInfo);
                }
            };
            List<string> titles = new List<string>();
            titles.Add(Language.StringByID(R.MyInternationalizationString.uScence));
            titles.Add(Language.StringByID(R.MyInternationalizationString.uFunction));
            sceneFunctionContr.InitControl(titles, 0);
        }

        /// <summary>
        /// 处理场景的
        /// </summary>
        void InitSceneCaseControl()
        {
            DeviceBodyTableControl.Visible = false;
            SceneBodyTableControl.Visible = true;
            // Name works as a built-once flag, so returning to this tab only toggles visibility
            // and keeps the rows and ticks. After a save, SaveSelectDeviceAndScene rebuilds by
            // calling DoInitSceneCaseControl directly.
            if (SceneBodyTableControl.Name == "Scene") return;
            SceneBodyTableControl.Name = "Scene";
            DoInitSceneCaseControl();
        }

        /// <summary>
        /// 场景集合
        /// </summary>
        void DoInitSceneCaseControl()
        {
            // Each call clears the panel and creates a new listSceneView, so a rebuild drops the
            // old rows. If no scene is unassigned, the empty list stays in place and select-all
            // walks zero children.
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                SceneBodyTableControl.RemoveAll();
                listSceneView = new VerticalFrameControl(3);
                listSceneView.Y = Application.GetRealHeight(53);
                listSceneView.Height = SceneBodyTableControl.Height;
                SceneBodyTableControl.AddChidren(listSceneView);
                var sceneInfos = RenvetoSceneLogic.Current.GetUnalloctedScenes();
                if (sceneInfos.Count == 0) return;
                foreach (var data in sceneInfos)
                {
                    var frameContr = new ScenePictrueControl();
                    listSceneView.AddChidren(frameContr);
                    frameContr.InitControl(data);
                    frameContr.AddSelectControl();
                    frameContr.AddCollectionControl();
                    // Favouriting a scene counts as a change only when the home page's current
                    // room is the favourite room, so that room's view gets refreshed on close.
                    frameContr.CollectEvent += (collect) =>
                    {
                        if (RenvetoRoomLogic.Current.NowMainPageRoom.IsLove)
                        {
                            this.dataHadChanged = true;
                        }
                    };
                    frameContr.ButtonClickEvent += (sender, e) =>
                    {
                        // Selections are keyed by scene Id, so selecting the same scene again
                        // overwrites its entry instead of adding a duplicate.
                        frameContr.IsSelected = !frameContr.IsSelected;
                        if (frameContr.IsSelected)
                        {
                            this.dicSelectScene[data.Id] = data;
                        }
                        else
                        {
                            this.dicSelectScene.Remove(data.Id);
                        }
                        CheckControlsStatu(null);
                    };
                }
                // Adds 225 of blank space after the last scene so the final rows can scroll clear
                // of the add bar, which covers the bottom 202 of the body.
                FrameLayout frame = new FrameLayout();
                frame.Height = Application.GetRealHeight(225);
                listSceneView.AddChidren(frame);
            }, ShowErrorMode.YES);
        }


        /// <summary>
        /// Same built-once guard as the scene tab, using the name "Function".
        /// </summary>
        void InitDeviceCaseControl()
        {
            SceneBodyTableControl.Visible = false;
            DeviceBodyTableControl.Visible = true;
            if (DeviceBodyTableControl.Name == "Function") return;
            DeviceBodyTableControl.Name = "Function";
            DoInitDeviceCaseControl();
        }

        /// <summary>
        /// 处理设备
        /// </summary>
        void DoInitDeviceCaseControl()
        {
            // Clears the old rows and regroups the unassigned devices. When no device is left,
            // listDeviceView is set to null so the select-all handler returns early.
            // nowSelectDeviceInfo is not reset here.
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                listDeviceView?.RemoveAll();
                DeviceBodyTableControl.RemoveAll();
                // SaveSelectDeviceAndScene later edits the key lists inside this dictionary when
                // devices move to a room.
                this.dicGroupDevice = this.GetAllGroupDevice();
                if (dicGroupDevice.Count == 0)
                {
                    listDeviceView = null;
                    return;
                }

                // A white card at height 369 holds the scrolling device list. InitDeviceObjectMenu
                // places the category menu above it.
                FrameLayout frame = new FrameLayout();
                frame.X = ControlCommonResourse.XXLeft;
                frame.Y = Application.GetRealHeight(369);
                frame.BackgroundColor = UserCenterColor.Current.White;
                frame.Width = this.bodyFrameLayout.Width;
                frame.Height = Application.GetRealHeight(1236);
                frame.Radius = (uint)Application.GetRealHeight(58);
                this.DeviceBodyTableControl.AddChidren(frame);

                // The list's rowSpace is halved and passed to each device row in
                // InitListDeviceControls.
                this.listDeviceView = new VerticalListControl(35);
                this.listDeviceView.Y = Application.GetRealHeight(14);
                this.listDeviceView.Height = Application.GetRealHeight(1222);
                frame.AddChidren(this.listDeviceView);
                InitDeviceObjectMenu();

            }, ShowErrorMode.YES);
        }


        /// <summary>
        /// 初始化界面
        /// </summary>
        void InitDeviceObjectMenu()
        {
            // Two overlapping backgrounds form one backdrop behind the category menu. The top one
            // runs from 55 to 215 with a 17 radius. The bottom one starts at 215 − 50 = 165 and
            // ends at 334 with a 58 radius, matching the scroll view's 55 + 279 = 334.
            FrameLayout frameTopMenu = new FrameLayout();
            frameTopMenu.X = ControlCommonResourse.XXLeft;
            frameTopMenu.Y = Application.GetRealHeight(55);
            frameTopMenu.Height = Application.GetRealHeight(160);
            frameTopMenu.Width = Application.GetRealWidth(1028);
            frameTopMenu.BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor;
            this.DeviceBodyTableControl.AddChidren(frameTopMenu);
            frameTopMenu.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerTopLeft);
            FrameLayout frameBottomMenu = new FrameLayout();
            frameBottomMenu.X = ControlCommonResourse.XXLeft;
            frameBottomMenu.Y = frameTopMenu.Bottom - Application.GetRealHeight(50);
            frameBottomMenu.Height = Application.GetRealHeight(169);
            frameBottomMenu.Width = Application.GetRealWidth(1028);
            frameBottomMenu.BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor;
            this.DeviceBodyTableControl.AddChidren(frameBottomMenu);
            frameBottomMenu.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerBottomLeft);

            //设备菜单
            var deviceScroView = new HorizontalScrolViewLayout();
            deviceScroView.X = Application.GetRealWidth(58);
            deviceScroView.Y = Application.GetRealHeight(55);
            deviceScroView.Height = Application.GetRealHeight(279);
            deviceScroView.Width = Application.GetRealWidth(1028);
            this.DeviceBodyTableControl.AddChidren(deviceScroView);
            // Every click handler captures this one variable, so it always points at the currently
            // highlighted menu item.
            DeviceFunctionMenuControl oldSelectContr = null;
            foreach (var text in this.dicGroupDevice.Keys)
            {
                var rowInfo = this.dicGroupDevice[text];
                FrameLayout frameItem = new FrameLayout();
                frameItem.Width = Application.GetRealWidth(220);
                deviceScroView.AddChidren(frameItem);
                var deviceObjContr = new DeviceFunctionMenuControl();
                frameItem.AddChidren(deviceObjContr);
                deviceObjContr.InitControl(text, rowInfo.IconPath, rowInfo.IconPathSelected);
                deviceObjContr.ButtonClickEvent += (sender, e) =>
                {
                    // Clicking the category that is already current does nothing. Otherwise the
                    // highlight moves and only the rows are rebuilt; categories are compared by
                    // Text, which is also their dictionary key.
                    if (this.nowSelectDeviceInfo.Text != rowInfo.Text)
                    {
                        oldSelectContr.SetSelectStatu(false);
                        deviceObjContr.SetSelectStatu(true);
                        oldSelectContr = deviceObjContr;
                        this.nowSelectDeviceInfo = rowInfo;
                        RenvetoThreadLogic.Current.RunMainInThread(() =>
                        {
                            this.InitListDeviceControls(rowInfo);
                            this.CheckControlsStatu(nowSelectDeviceInfo);
                        }, ShowErrorMode.YES);
                    }
                };
                // The first category becomes current only when none is current yet. A category
                // kept from an earlier build is reused as it is.
                if (this.nowSelectDeviceInfo == null)
                {
                    this.nowSelectDeviceInfo = rowInfo;
                    oldSelectContr = deviceObjContr;
                    deviceObjContr.SetSelectStatu(true);
                }
                
            }
            if (this.nowSelectDeviceInfo != null)
            {
                InitListDeviceControls(this.nowSelectDeviceInfo);
            }
        }

        /// <summary>
        /// Rebuilds the rows of one category. A device whose key is already in dicSelectDevice
        /// shows as ticked, so ticks survive switching categories. Ticks in other categories stay
        /// in the dictionary even while their rows are not shown.
        /// </summary>
        private void InitListDeviceControls(DeviceRowInfo rowInfo)
        {
            this.listDeviceView.RemoveAll();
            foreach (var deviceKey in rowInfo.listDeviceKeys)
            {
                // These keys come from GetDeviceMainKeys in GetAllGroupDevice, so this lookup and
                // the selection dictionary use the same key.
                var device = LocalDevice.Current.GetDevice(deviceKey);
                DeviceSelectUnallocatedControl deviceRow = new DeviceSelectUnallocatedControl(this.listDeviceView.rowSpace / 2);
                this.listDeviceView.AddChidren(deviceRow);
                deviceRow.InitControl(device);
                if (this.dicSelectDevice.ContainsKey(deviceKey))
                {
                    deviceRow.IsSelected = true;
                }
                deviceRow.ButtonClickEvent += (sender, e) =>
                {
                    deviceRow.IsSelected = !deviceRow.IsSelected;
                    if (deviceRow.IsSelected)
                    {
                        this.dicSelectDevice[deviceKey] = device;
                    }
                    else
                    {
                        this.dicSelectDevice.Remove(deviceKey);
                    }
                    // Passing this category makes the select-all label reflect only the ticks
                    // among its own devices.
                    this.CheckControlsStatu(rowInfo);
                };
            }
            // Same trailing space as in the scene list, keeping the last rows clear of the add
            // bar.
            FrameLayout frameLast = new FrameLayout();
            frameLast.Height = Application.GetRealHeight(225);
            this.listDeviceView.AddChidren(frameLast);
        }

        /// <summary>
        /// 初始化全选按钮
        /// </summary>
        void InitAllSelectControl()
        {
            // What the button does depends on which panel is visible and on canSelectAll.
            // CheckControlsStatu keeps canSelectAll in step with the label: AllSelect means true
            // and Cancel means false.
            btnAllSelect = new NormalViewControl(150, 70, true);
            btnAllSelect.TextAlignment = TextAlignment.CenterLeft;
            btnAllSelect.X = this.topFrameLayout.Width - Application.GetRealWidth(265);
            btnAllSelect.Gravity = Gravity.Right | Gravity.CenterVertical;
            btnAllSelect.TextID = R.MyInternationalizationString.AllSelect;
            btnAllSelect.IsBold = true;
            this.topFrameLayout.AddChidren(btnAllSelect);

            btnAllSelect.ButtonClickEvent += (btn, arg) =>
            {
                if (this.SceneBodyTableControl.Visible)
                {
                    // listSceneView is null only before the scene tab has been built.
                    if (this.listSceneView == null) return;
                    int index = 0;
                    // Walks the children by index until GetChildren returns null and skips
                    // anything that is not a scene row, such as the spacer. For example, with
                    // three unticked scenes and canSelectAll true, all three are added, and
                    // CheckControlsStatu then switches the label to Cancel, so the next click
                    // removes them.
                    while (true)
                    {
                        View child = this.listSceneView.frameTable.GetChildren(index);
                        if (child == null) break;
                        if (child is ScenePictrueControl)
                        {
                            ((ScenePictrueControl)child).IsSelected = this.canSelectAll;
                            var scene = ((ScenePictrueControl)child).scene;
                            if (this.canSelectAll)
                            {
                                this.dicSelectScene[scene.Id] = scene;
                            }
                            else
                            {
                                this.dicSelectScene.Remove(scene.Id);
                            }
                        }
                        index = index + 1;
                    }
                    CheckControlsStatu(null);
                }
                else
                {
                    if (this.listDeviceView == null) return;
                    int index = 0;
                    while (true)
                    {
                        // Only rows of the visible category are changed, and ticks in other
                        // categories stay. The key is rebuilt with GetDeviceMainKeys, the same
                        // function GetAllGroupDevice used, so these entries match the ones the
                        // per-row handler writes.
                        View child = this.listDeviceView.GetChildren(index);
                        if (child == null) break;
                        if (child is DeviceSelectUnallocatedControl)
                        {
                            ((DeviceSelectUnallocatedControl)child).IsSelected = this.canSelectAll;
                            var device = ((DeviceSelectUnallocatedControl)child).device;
                            if (this.canSelectAll)
                            {
                                this.dicSelectDevice[LocalDevice.Current.GetDeviceMainKeys(device)] = device;
                            }
                            else
                            {
                                this.dicSelectDevice.Remove(LocalDevice.Current.GetDeviceMainKeys(device));
                            }
                        }
                        index = index + 1;
                    }
                    CheckControlsStatu(this.nowSelectDeviceInfo);
                }
            };
        }


        /// <summary>
        /// 添加到房间的按钮
        /// </summary>
        void InitAddToControl()
        {
            // The add bar is created on the first call of CheckControlsStatu and stays hidden
            // until something is selected.
            this.frameAddBackGroud = new FrameLayoutStatuControl(0);
            this.frameAddBackGroud.UseClickStatu = false;
            this.frameAddBackGroud.Height = Application.GetRealHeight(202);
            this.frameAddBackGroud.Gravity = Gravity.Bottom;
            this.frameAddBackGroud.BackgroundImagePath = "Room/AddBackground.png";
            this.bodyFrameLayout.AddChidren(this.frameAddBackGroud);
            this.frameAddBackGroud.Visible = false;

            NormalViewControl btnAdd = new NormalViewControl(1034, 156, true);
            btnAdd.Gravity = Gravity.Center;
            btnAdd.BackgroundColor = UserCenterColor.Current.White;
            btnAdd.TextColor = ZigbeeColor.Current.GXCTextSelectedColor4;
            btnAdd.TextAlignment = TextAlignment.Center;
            btnAdd.TextID = R.MyInternationalizationString.AddTo;
            btnAdd.TextSize = 17;
            btnAdd.Radius = (uint)Application.GetRealHeight(35);
            // Bound with BindEvent, presses on this button are handled by the bar's
            // ButtonClickEvent below.
            this.frameAddBackGroud.AddChidren(btnAdd, ChidrenBindMode.BindEvent);


            this.frameAddBackGroud.ButtonClickEvent += (sender, e) =>
            {
                // An empty id from the room picker means no room was chosen, and nothing is saved.
                // Moving items into the home page's current room marks the data as changed so that
                // view is refreshed on close.
                RenvetoControlLogic.Current.ShowBottomListRoomView(string.Empty, Language.StringByID(R.MyInternationalizationString.AddTo), (id, name) =>
                {
                    if (id == string.Empty) return;
                    if (RenvetoRoomLogic.Current.NowMainPageRoom.Id == id)
                    {
                        this.dataHadChanged = true;
                    }
                    var room = RenvetoRoomLogic.Current.GetRoomById(id);
                    this.SaveSelectDeviceAndScene(room);
                    // After saving, the category page is flagged for a refresh and the room info
                    // is sent to the gateway.
                    UserPage.Instance.RefreshCategoryForm = true;

                    //保存houseInfos
                    RenvetoRoomLogic.Current.SetRoomInfoToGateway();
                });
            };
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveSelectDeviceAndScene(Room room)
        {
            // Each selected device is assigned to the room, and its key is removed from every
            // category's list. Rebuilt menus and rows therefore no longer show it, without
            // grouping the devices again.
            foreach (var devicekey in this.dicSelectDevice.Keys)
            {
                RenvetoRoomLogic.Current.AddDevice(room, this.dicSelectDevice[devicekey], true);
                //去掉所在在列表中的数据
                foreach (var info in this.dicGroupDevice.Values)
                {
                    if (info.listDeviceKeys.Contains(devicekey))
                    {
                        info.listDeviceKeys.Remove(devicekey);
                    }
                }
             }

            // Scenes are not removed locally; the scene list is rebuilt below from
            // GetUnalloctedScenes.
            foreach (var scene in this.dicSelectScene.Values)
            {
                RenvetoSceneLogic.Current.AddSceneToRoom(room, scene);
            }
            // Selections and the select-all state are reset before the rebuild, so no row comes
            // back ticked.
            this.dicSelectScene.Clear();
            this.dicSelectDevice.Clear();
            this.btnAllSelect.TextID = R.MyInternationalizationString.AllSelect;
            this.canSelectAll = true;

            // The scene list is rebuilt whichever tab is showing.
            DoInitSceneCaseControl();
            // If any category was emptied, the whole device panel is rebuilt with no current
            // category, so the first one is chosen again. For example, with categories A (two
            // keys) and B (one key), moving B's device empties B and forces this rebuild.
            // Otherwise only the current category's rows are rebuilt.
            if (this.nowSelectDeviceInfo != null)
            {
                bool selectOK = true;
                foreach (var info in this.dicGroupDevice.Values)
                {
                    if (info.listDeviceKeys.Count == 0)
                    {
                        selectOK = false;
                        break;
                    }
                }
                if (selectOK) this.InitListDeviceControls(this.nowSelectDeviceInfo);
                else
                {
                    this.nowSelectDeviceInfo = null;
                    this.DoInitDeviceCaseControl();
                }
            }
            // Both selections are now empty, so the add bar is hidden.
            this.frameAddBackGroud.Visible = false;
        }

        /// <summary>
        /// 获取设备
        /// </summary>
        /// <returns></returns>
        Dictionary<string, DeviceRowInfo> GetAllGroupDevice()
        {
            // Groups the unassigned devices by category text. For example, two lights and one
            // sensor give two entries, with the light entry holding two keys. Icons are fetched
            // once, when a category is first seen.
            var devices = RenvetoRoomLogic.Current.GetUnalloctedDevice();
            devices = LocalDevice.Current.SortDeviceByBelongType(devices);
            var dic = new Dictionary<string, DeviceRowInfo>();
            foreach (var device in devices)
            {
                var enumInfo = LocalDevice.Current.GetDeviceBelongEnumInfo(device);
                if (!dic.ContainsKey(enumInfo.BeloneText))
                {
                    dic[enumInfo.BeloneText] = new DeviceRowInfo();
                    string path = string.Empty;
                    string path2 = string.Empty;
                    LocalDevice.Current.GetDeviceFunctionTypeMenuIcon(enumInfo, ref path, ref path2);
                    dic[enumInfo.BeloneText].IconPath = path;
                    dic[enumInfo.BeloneText].IconPathSelected = path2;
                    dic[enumInfo.BeloneText].Text = enumInfo.BeloneText;
                }
                dic[enumInfo.BeloneText].listDeviceKeys.Add(LocalDevice.Current.GetDeviceMainKeys(device));
            }
            return dic;
        }



        /// <summary>
        /// FormCloseEvent is cleared after it is invoked, so a later close does not raise it again.
        /// The home page is refreshed on the main thread only if data changed, and the base close
        /// runs last.
        /// </summary>
        public override void CloseFormBefore()
        {
            this.FormCloseEvent?.Invoke();
            this.FormCloseEvent = null;
            if (this.dataHadChanged)
            {
                RenvetoThreadLogic.Current.RunMainInThread(() =>
                {
                    HomeMainPageForm.Instance?.RefreshBodyView();
                }, ShowErrorMode.YES);
            }
            base.CloseFormBefore();
        }


        /// <summary>
        /// 检查控制的状态
        /// </summary>
        private void CheckControlsStatu(DeviceRowInfo rowInfo)
        {
            // The add bar is shown when either dictionary has entries, so ticks on both tabs
            // count.
            if (this.frameAddBackGroud == null) this.InitAddToControl();
            if (this.dicSelectScene.Count == 0 && this.dicSelectDevice.Count == 0)
            {
                if (this.frameAddBackGroud.Visible)
                    this.frameAddBackGroud.Visible = false;
            }
            else
            {
                if (!this.frameAddBackGroud.Visible)
                    this.frameAddBackGroud.Visible = true;
            }
            // With null, which means the scene tab, any ticked scene turns the label to Cancel.
            // With a category, one ticked key is enough: for keys k1, k2 and k3 with only k2
            // ticked, the label reads Cancel and the next click unticks the whole category.
            if (rowInfo == null)
            {
                if (dicSelectScene.Count > 0)
                {
                    this.btnAllSelect.TextID = R.MyInternationalizationString.Cancel;
                    this.canSelectAll = false;
                }
                else
                {
                    this.btnAllSelect.TextID = R.MyInternationalizationString.AllSelect;
                    this.canSelectAll = true;
                }
            }
            else
            {
                foreach (var key in rowInfo.listDeviceKeys)
                {
                    if (this.dicSelectDevice.ContainsKey(key))
                    {
                        this.btnAllSelect.TextID = R.MyInternationalizationString.Cancel;
                        this.canSelectAll = false;
                        return;
                    }
                }
                this.btnAllSelect.TextID = R.MyInternationalizationString.AllSelect;
                this.canSelectAll = true;

            }

        }


        /// <summary>
        /// One category in the device menu. Text is also its key in dicGroupDevice, and
        /// listDeviceKeys holds the main keys of its unassigned devices, which shrinks as devices
        /// are moved to a room.
        /// </summary>
        class DeviceRowInfo
        {
            public string Text = string.Empty;
            public string IconPath = string.Empty;
            public string IconPathSelected = string.Empty;
            public List<string> listDeviceKeys = new List<string>();
        }
    }
}
