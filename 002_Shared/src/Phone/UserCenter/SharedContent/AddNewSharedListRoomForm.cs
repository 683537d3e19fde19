/*
 * Lets the user pick rooms on the current floor and share them with a member, either one room at a
 * time or several together. ShowForm stores the member data and builds the floor menu before the
 * list, because the menu sets nowSelectFloorId, which the list then uses. InitMiddleFrame rebuilds
 * the whole body. It runs on first show, on a floor change, when the form comes back to the front
 * and after an upload. Each rebuild creates a hidden share button and clears dicSelectRoom, so
 * selections never survive a rebuild. Batch sharing first counts the files to send in
 * GetUpLoadRoomData, then uploads each room in turn on a worker thread.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views.Animations;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.SharedContent
{
    /// <summary>
    /// 选择要分享的房间
    /// </summary>
    public class AddNewSharedListRoomForm : EditorCommonForm
    {
        /// <summary>
        /// 房间列表控件
        /// </summary>
        private VerticalListControl listView = null;
        /// <summary>
        /// 批量分享的按钮
        /// </summary>
        private BottomClickButton btnShard = null;
        /// <summary>
        /// 会员信息
        /// </summary>
        private MemberInfoRes memberResult;
        /// <summary>
        /// 会员分享信息
        /// </summary>
        private MemberShardInfoData memberShardInfo;
        /// <summary>
        /// 已经选中的分享room
        /// </summary>
        private Dictionary<string, Room> dicSelectRoom = new Dictionary<string, Room>();
        /// <summary>
        /// 记录上一次刷新列表时，用户选择的楼层ID
        /// </summary>
        private string nowSelectFloorId = string.Empty;

        /// <summary>
        /// 添加房间分享界面
        /// </summary>
        public void ShowForm(MemberInfoRes i_memberResult, MemberShardInfoData i_memberShardInfo)
        {
            // Both values must be set before the list is built, because CheckCanShowRow and
            // GetUpLoadRoomData read memberShardInfo.
            memberResult = i_memberResult;
            memberShardInfo = i_memberShardInfo;
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uAddShared));
            // Must run before InitMiddleFrame: it writes the first floor's id into
            // nowSelectFloorId, and the room query reads that id.
            InitTopRightMenuControl();
            InitMiddleFrame();
        }

        /// <summary>
        /// 初始化中间整个区域镂空内容
        /// </summary>
        private void InitMiddleFrame()
        {
            // Everything below is recreated on each call, including listView and btnShard, so the
            // old row controls and their handlers are discarded.
            ClearBodyFrame();

            FrameLayout titleBg = new FrameLayout();
            titleBg.Height = Application.GetRealHeight(141);
            titleBg.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(titleBg);

            NormalViewControl txtLatel = new NormalViewControl(800, 60, true);
            txtLatel.X = ControlCommonResourse.XXLeft;
            txtLatel.Y = Application.GetRealHeight(52);
            txtLatel.TextID = R.MyInternationalizationString.RoomList;
            txtLatel.TextColor = UserCenterColor.Current.TextColor2;
            txtLatel.TextSize = 15;
            titleBg.AddChidren(txtLatel);

            this.listView = new VerticalListControl(29);
            this.listView.Y = titleBg.Bottom;
            this.listView.Height = (bodyFrameLayout.Height - titleBg.Bottom);
            this.listView.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(listView);

            btnShard = new BottomClickButton(907);
            btnShard.TextID = R.MyInternationalizationString.uShared2;
            this.bodyFrameLayout.AddChidren(btnShard);
            btnShard.Visible = false;
            // The batch list is built from the dictionary values, in the dictionary's own
            // enumeration order, at click time.
            btnShard.ButtonClickEvent += (s, e) =>
            {
                var selectRoom = new List<Room>();
                foreach (var room in this.dicSelectRoom.Values)
                {
                    selectRoom.Add(room);
                }
                this.DoSharedContentByRoom(selectRoom);
            };


            // Room lookup runs off the main thread. InitAreaListRow switches back to the main
            // thread before it touches any controls.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                this.InitAreaListRow(nowSelectFloorId);
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 初始化顶部右上角的楼层菜单
        /// </summary>
        private void InitTopRightMenuControl()
        {
            // With no floors the method returns before adding any menu, and nowSelectFloorId keeps
            // whatever value it already had.
            var dicFloor = RenvetoRoomLogic.Current.GetFloorSortList();
            if (dicFloor.Count == 0) return;

            var btnFloorMenu = new MostRightIconControl(69, 69);
            btnFloorMenu.UnSelectedImagePath = "Item/Drop_Down.png";
            topFrameLayout.AddChidren(btnFloorMenu);
            btnFloorMenu.InitControl();
            //楼层
            var btnFloor = new NormalViewControl(300, 69, true);
            btnFloor.Gravity = Gravity.CenterVertical;

            //菜单按钮
            btnFloor.X = btnFloorMenu.X + btnFloorMenu.btnIcon.X - Application.GetRealWidth(300);
            btnFloor.TextAlignment = TextAlignment.CenterRight;
            topFrameLayout.AddChidren(btnFloor);

            // Takes only the first key, with the break, as the default floor for the first list
            // build.
            foreach (var key in dicFloor.Keys)
            {
                nowSelectFloorId = key;
                btnFloor.Text = dicFloor[key];
                break;
            }

            btnFloorMenu.ButtonClickEvent += (sender, e) =>
            {

                var topMenu = new TopRightFloorMenuControl(dicFloor.Count, 2, nowSelectFloorId, Language.StringByID(R.MyInternationalizationString.SelectFloor));

                // The foreach variable is captured per iteration, so each menu row's handler
                // switches to its own floor.
                foreach (var floorId in dicFloor.Keys)
                {
                    topMenu.AddRowMenu(floorId, () =>
                    {
                        nowSelectFloorId = floorId;
                        btnFloor.Text = dicFloor[nowSelectFloorId];
                        this.InitMiddleFrame();
                    }, true);
                }
            };
        }

        /// <summary>
        /// 根据成员ID查询出分享到界面上的list
        /// </summary>
        private void InitAreaListRow(string floorId)
        {
            // A rebuilt list starts with no selection, matching the share button that
            // InitMiddleFrame has just recreated as hidden.
            this.dicSelectRoom.Clear();
            var listRoom = RenvetoRoomLogic.Current.GetFloorSortRoom(floorId, false);
            // Row controls are created on the main thread, using the room list fetched on the
            // worker thread.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                //去掉不能分享的房间
                var listShowRoom = new List<Room>();
                for (int i = 0; i < listRoom.Count; i++)
                {
                    if (CheckCanShowRow(listRoom[i]))
                    {
                        listShowRoom.Add(listRoom[i]);
                    }
                }

                //添加显示的列表
                for (int i = 0; i < listShowRoom.Count; i++)
                {
                    // Every row except the last gets a bottom divider. For example, with 3 rooms,
                    // i = 0 and 1 get lines and i = 2 does not.
                    AddRoomRow(listShowRoom[i], i != listShowRoom.Count - 1);
                }
                this.listView.AdjustRealHeight(Application.GetRealHeight(23),true);
                if (this.listView.Y + this.listView.Height > this.btnShard.Y)
                {
                    this.listView.RecoverHeight();

                    var placeholderBottom = new FrameLayout();

                    placeholderBottom.Height = this.bodyFrameLayout.Height - this.btnShard.Y;
                    this.listView.AddChidren(placeholderBottom);
                }

                // With nothing to share, the whole body, including the list and the button, is
                // replaced by the no-data image.
                if (listShowRoom.Count == 0)
                {
                    //显示没有找到数据的图片
                    this.bodyFrameLayout.RemoveAll();
                    this.ShowNotDataImage(this.bodyFrameLayout, Language.StringByID(R.MyInternationalizationString.uNotCanShardRoomMsg), "Item/NotShardPic.png", 383, 279);
                }
            },ShowErrorMode.YES);
        }

        /// <summary>
        /// 添加房间列表
        /// </summary>
        private void AddRoomRow(Room room, bool addLine)
        {
            // MainKeys holds the room id.
            FrameRowControl rowFrame = new FrameRowControl(this.listView.rowSpace / 2);
            rowFrame.MainKeys = room.Id;
            this.listView.AddChidren(rowFrame);
            //添加一个图标
            IconViewControl iconImage = rowFrame.AddLeftIcon(81, null);
            iconImage.UnSelectedImagePath = "Item/RoomIconSelected.png";

            //房间名称
            NormalViewControl mutTitle = rowFrame.AddLeftCaption(room.Name, 650, true);
            mutTitle.TextSize = 15f;
            if (addLine)
            {
                rowFrame.AddBottomLine();
            }

            //点击行进入分享内容界面
            rowFrame.ButtonClickEvent += (sender, e) =>
            {
                var uploadView = new AddNewSharedContentForm();
                uploadView.AddForm(room, memberShardInfo);
            };

            MostRightIconControl btnSelect = rowFrame.AddMostRightEmptyIcon(69, 69);
            btnSelect.UnSelectedImagePath = "Item/ItemUnSelected.png";
            btnSelect.SelectedImagePath = "Item/ItemSelected.png";

            // NotBind keeps a tap on the checkbox from also firing the row's click, which would
            // open the content form.
            rowFrame.ChangedChidrenBindMode(btnSelect, ChidrenBindMode.NotBind);
            // Toggles membership in dicSelectRoom by room id. The share button is shown once at
            // least one room is selected and hidden again when the last one is cleared.
            btnSelect.ButtonClickEvent += (sender, e) =>
            {
                if (btnSelect.IsSelected)
                {
                    btnSelect.IsSelected = false;
                    this.dicSelectRoom.Remove(room.Id);
                    if (this.dicSelectRoom.Count == 0)
                    {
                        this.btnShard.Visible = false;
                    }
                }
                else
                {
                    btnSelect.IsSelected = true;
                    this.dicSelectRoom[room.Id] = room;
                    if (!this.btnShard.Visible) this.btnShard.Visible = true;
                }
            };

        }

        /// <summary>
        /// 上传分享房间数据
        /// </summary>
        public void DoSharedContentByRoom(List<Room> listRoom)
        {
            // Both dictionaries are keyed by the room's index in listRoom. GetUpLoadRoomData fills
            // an entry for every index, so dicDevice[i] and dicScene[i] always exist in the loop
            // below.
            Dictionary<int, List<CommonDevice>> dicDevice = new Dictionary<int, List<ZigBee.Device.CommonDevice>>();
            Dictionary<int, List<SceneUI>> dicScene = new Dictionary<int, List<Shared.Common.SceneUI>>();
            // The total file count is computed before the upload starts and passed to every
            // per-room call.
            int fileCount = this.GetUpLoadRoomData(listRoom, dicDevice, dicScene);
            // One set is shared by all room uploads in this batch.
            var listCheckFile = new HashSet<string>();

            RenvetoThreadLogic.Current.RunThread(() =>
            {
                this.ShowProgressBar("");
                // Rooms are uploaded in order, and the loop stops at the first failure, so later
                // rooms are not attempted.
                for (int i = 0; i < listRoom.Count; i++)
                {
                    var isSuccess = RenvetoShardLogic.Current.DoUploadSharedContent(
                        memberShardInfo, listRoom[i], dicDevice[i], dicScene[i], fileCount, listCheckFile);
                    if (!isSuccess)
                    {
                        break;
                    }
                }

                this.CloseProgressBar(ShowReLoadMode.NO);

                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    // Rebuilds only if the form is still attached. A null Parent means it was
                    // closed while the upload ran, and the rebuild is skipped.
                    if (this.Parent != null)
                    {
                        this.InitMiddleFrame();
                    }

                },ShowErrorMode.YES);
            },ShowErrorMode.YES);
        }


        /// <summary>
        /// 检查并获取上传为共享房间列表
        /// </summary>
        private int GetUpLoadRoomData(List<Room> listRoom, Dictionary<int, List<CommonDevice>> dicDevice,
            Dictionary<int, List<SceneUI>> dicScene)
        {
            // Collects distinct file names across all rooms. Duplicates shared by several rooms or
            // scenes are counted once.
            var dicFileName = new HashSet<string>();

            for (int i = 0; i < listRoom.Count; i++)
            {
                //存储设备
                var roomDevices = new List<CommonDevice>();
                // Entries are created even when a room contributes nothing, so index lookups by
                // the caller never miss.
                dicDevice[i] = roomDevices;
                //存储场景
                var roomScenes = new List<SceneUI>();
                dicScene[i] = roomScenes;

                //存储设备
                foreach (string tmpDeviceId in listRoom[i].ListDevice)
                {
                    CommonDevice device = LocalDevice.Current.GetDevice(tmpDeviceId);
                    // Devices that can't be resolved locally, or whose file is already in
                    // dicAllShardKeys, are left out of both the upload list and the count.
                    if (device == null) continue;
                    if (this.memberShardInfo.dicAllShardKeys.ContainsKey(device.FilePath))
                    {
                        continue;
                    }

                    var fileName = device.FilePath;
                    if (this.memberShardInfo.dicAllShardKeys.ContainsKey(fileName))
                    {
                        continue;
                    }

                    roomDevices.Add(device);
                    if (!dicFileName.Contains(fileName)) dicFileName.Add(fileName);
                }

                //存储场景和场景中的设备
                var tmpSceneDevices = new HashSet<string>();
                var tmpSceneDeviceList = new List<ZigBee.Device.CommonDevice>();
                var tmpSceneListUI = new List<SceneUI>();
                foreach (int sceneId in listRoom[i].ListSceneId)
                {
                    SceneUI scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(sceneId);
                    if (scene == null) continue;
                    if (this.memberShardInfo.dicAllShardKeys.ContainsKey(scene.FileName))
                    {
                        continue;
                    }
                    roomScenes.Add(scene);

                    // Gathers the scene's devices and nested scenes into the temporary
                    // collections. Their file names are counted below without the already-shared
                    // check used for room devices.
                    RenvetoShardLogic.Current.GetSceneDeviceList(scene, tmpSceneDevices, tmpSceneListUI, tmpSceneDeviceList);
                    if (!dicFileName.Contains(scene.FileName)) dicFileName.Add(scene.FileName);
                }

                foreach (var tmpDevice in tmpSceneDeviceList)
                {
                    var fielPath = tmpDevice.FilePath;
                    if (!dicFileName.Contains(fielPath)) dicFileName.Add(fielPath);
                }
                foreach (var tmpScene in tmpSceneListUI)
                {
                    if (!dicFileName.Contains(tmpScene.FileName)) dicFileName.Add(tmpScene.FileName);
                }

                // The room's own file is always counted, even when it adds no devices or scenes.
                dicFileName.Add(listRoom[i].FileName);
            }

            // When the home has floors, one extra file is counted. For example, room A with device
            // d1 and a scene s1 using d1, plus room B with d1, gives {d1, s1, A, B} = 4, so the
            // method returns 5 when floors exist.
            if (Config.Instance.Home.FloorDics.Count > 0)
            {
                return dicFileName.Count + 1;
            }

            return dicFileName.Count;
        }

        /// <summary>
        /// 处理Back事件
        /// </summary>
        public override int FormActionAgainEvent()
        {
            // Coming back to this form, for example from the single-room content form, rebuilds
            // the list so it reflects what is now shared.
            this.InitMiddleFrame();
            return 1;
        }


        /// <summary>
        /// 判断当前房间是否能显示
        /// </summary>
        private bool CheckCanShowRow(Room room)
        {
            // Rooms with neither devices nor scenes are never shown.
            if (room.ListDevice.Count == 0 && room.ListSceneId.Count == 0)
            {
                return false;
            }
            //喜爱房间不显示
            if (room.IsLove)
            {
                return false;
            }
            //判断是否可以显示
            if (!this.memberShardInfo.dicShardRoom.ContainsKey(room.FileName))
            {
                return true;
            }

            //存储设备
            foreach (string tmpDeviceId in room.ListDevice)
            {
                CommonDevice device = LocalDevice.Current.GetDevice(tmpDeviceId);
                if (device == null) continue;
                if (this.memberShardInfo.dicAllShardKeys.ContainsKey(device.FilePath))
                {
                    continue;
                }

                return true;
            }

            //存储场景
            foreach (int sceneId in room.ListSceneId)
            {
                SceneUI scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(sceneId);
                if (scene == null) continue;
                if (this.memberShardInfo.dicAllShardKeys.ContainsKey(scene.FileName))
                {
                    continue;
                }

                return true;
            }

            return false;
        }



        /// <summary>
        /// 返回member的列表
        /// </summary>
        private class MemberShardInfoResult
        {
            /// <summary>
            /// 设备分享名称
            /// </summary>
            public string ShareName = string.Empty;
            /// <summary>
            /// 设备分享序列号
            /// </summary>
            public string DistributedMark = string.Empty;
        }
    }
}
