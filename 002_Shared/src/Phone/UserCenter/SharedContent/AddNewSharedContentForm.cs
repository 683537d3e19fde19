/*
 * Lets the user pick scenes and devices in one room that a member does not already have shared,
 * then uploads that selection for the member. ShowForm stores the room and the member's share
 * data, and InitMiddleFrame then builds the whole body: a scene/device tab switch over two stacked
 * frames, a scene list and a device list grouped by category. Scenes already present in the
 * member's shared copy of this room, and devices whose file path is already in dicAllShardKeys,
 * are left out of the lists. Taps add to or remove from two dictionaries, keyed by scene id and by
 * device main key, and the share button stays visible while either dictionary holds an entry.
 * After a successful upload InitMiddleFrame runs again, which clears both selections and rebuilds
 * both lists.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.SharedContent
{
    /// <summary>
    /// 添加分享数据
    /// </summary>
    public class AddNewSharedContentForm : EditorCommonForm
    {
        #region
        /// <summary>
        /// 选择的场景
        /// </summary>
        Dictionary<int, SceneUI> dicSelectScene = new Dictionary<int, SceneUI>();
        /// <summary>
        /// 选择的设备
        /// </summary>
        Dictionary<string, CommonDevice> dicSelectDevice = new Dictionary<string, CommonDevice>();
        /// <summary>
        /// 当前选择的楼层
        /// </summary>
        string nowDeviceIndex = string.Empty;
        /// <summary>
        /// 当前查看的房间
        /// </summary>
        Room lookRoom;
        /// <summary>
        /// 成员的分享信息
        /// </summary>
        MemberShardInfoData memberShardInfo;
        #endregion

        #region 构造

        /// <summary>
        /// 创建列表
        /// </summary>
        public void ShowForm(Room i_room, MemberShardInfoData i_memberShardInfo)
        {
            // Both fields must be set before InitMiddleFrame, because the scene filter, the device
            // filter, the room label and the upload all read them.
            lookRoom = i_room;
            memberShardInfo = i_memberShardInfo;
            SetTitleText(Language.StringByID(R.MyInternationalizationString.AddShareContent));
            InitMiddleFrame();
        }
        //主体的frame
        NormalFrameLayout frameDeviceTable;
        NormalFrameLayout frameSceneTable;
        BottomClickButton btnShard;
        private void InitMiddleFrame()
        {
            ClearBodyFrame();

            // New dictionaries on every rebuild, so a reload after an upload starts with nothing
            // selected; btnShard is also recreated hidden further down.
            dicSelectDevice = new Dictionary<string, CommonDevice>();
            dicSelectScene = new Dictionary<int, SceneUI>();

            // The scene frame starts 132 scaled units down, below the tab switch and the room
            // name, which are both placed at 40, and takes the rest of the body height.
            frameSceneTable = new NormalFrameLayout();
            frameSceneTable.Y = Application.GetRealHeight(132);
            frameSceneTable.Height = bodyFrameLayout.Height - Application.GetRealHeight(132);
            bodyFrameLayout.AddChidren(frameSceneTable);


            // The device frame copies the scene frame's position and height so that the tab
            // handler can swap them by visibility alone.
            frameDeviceTable = new NormalFrameLayout();
            frameDeviceTable.Y = frameSceneTable.Y;
            frameDeviceTable.Height = frameSceneTable.Height;
            bodyFrameLayout.AddChidren(frameDeviceTable);
            frameDeviceTable.Visible = false;

            InitSwitchControl();

            NormalViewControl lbRoomName = new NormalViewControl(400,63,true);
            lbRoomName.Y = Application.GetRealHeight(40);
            // The label is right-aligned and its X is measured from the body's right edge, so the
            // room name ends near the right side, level with the tab switch.
            lbRoomName.X = bodyFrameLayout.Width - Application.GetRealWidth(458);
            lbRoomName.Text = lookRoom.Name;
            lbRoomName.TextAlignment = TextAlignment.CenterRight;
            bodyFrameLayout.AddChidren(lbRoomName);

            btnShard = new BottomClickButton(907);
            btnShard.TextID = R.MyInternationalizationString.uShared2;
            bodyFrameLayout.AddChidren(btnShard);
            // Kept hidden until the first scene or device is ticked; the click handlers show it
            // and hide it again.
            btnShard.Visible = false;
            btnShard.ButtonClickEvent += (sender, e) =>
            {
                SaveShardData();
            };
      
            // Both lists are built up front, so switching tabs only toggles which frame is visible
            // and never reloads data.
            InitSceneList();
            InitFunctionList();
        }
        private void InitSwitchControl()
        {
            SceneFunctionSwitchControl switchControl = new SceneFunctionSwitchControl();
            switchControl.Y = Application.GetRealHeight(40);
            bodyFrameLayout.AddChidren(switchControl);
            // nowSwitchIndex is a field that outlives InitMiddleFrame, so after a rebuild the last
            // chosen tab index is passed back in here.
            switchControl.SetDefultIndex(nowSwitchIndex);
            switchControl.SelectTabEvent += (tabIndex) =>
            {
                nowSwitchIndex = tabIndex;
                // Index 0 matches the first entry of listTab (scenes); any other index shows the
                // device frame.
                if (tabIndex == 0)
                {
                    frameSceneTable.Visible = true;
                    frameDeviceTable.Visible = false;
                }
                else
                {    
                    frameSceneTable.Visible = false;
                    frameDeviceTable.Visible = true;
                }
            };
            List<string> listTab = new List<string>();
            listTab.Add(Language.StringByID(R.MyInternationalizationString.Scene));
            listTab.Add(Language.StringByID(R.MyInternationalizationString.Device));
            switchControl.InitControl(listTab);
        }
   
        /// <summary>
        /// Starts at 0, the scene tab.
        /// </summary>
        int nowSwitchIndex;

        private void InitSceneList()
        {
            frameSceneTable.RemoveAll();

            List<int> listScene = new List<int>();
            // With no shared entry for this room (looked up by FileName), every scene is offered.
            // Otherwise only scenes missing from the shared room are offered: room scenes 1, 2 and
            // 3 with 2 already shared gives 1 and 3.
            if(!memberShardInfo.dicShardRoom.ContainsKey(lookRoom.FileName))
            {
                listScene.AddRange(lookRoom.ListSceneId);
            }
            else
            {
                Room shardRoom = memberShardInfo.dicShardRoom[lookRoom.FileName];
                foreach(var sceneId in lookRoom.ListSceneId)
                {
                    if (!shardRoom.ListSceneId.Contains(sceneId))
                    {
                        listScene.Add(sceneId);
                    }
                }
            }

            // No candidate scenes means a placeholder image and text, and no list is built.
            if(listScene.Count==0)
            {
                ShowNotDataImage(frameSceneTable, Language.StringByID(R.MyInternationalizationString.NotNewShardScene), "Item/NotShardPic.png", 383, 279);
                return;
            }

            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                VerticalFrameControl sceneList = new VerticalFrameControl(3);
                sceneList.Y = Application.GetRealHeight(53);
                // 132 + 55 is taken off the body height: 132 for the frame's own offset and the
                // rest for the list's 53 offset inside the frame.
                sceneList.Height = bodyFrameLayout.Height - Application.GetRealHeight(132 + 55);
                frameSceneTable.AddChidren(sceneList);
                foreach (var sceneId in listScene)
                {
                    SceneUI data = RenvetoSceneLogic.Current.GetSceneUIBySceneId(sceneId);
                    // Scene ids that GetSceneUIBySceneId cannot resolve are skipped without a row.
                    if (data != null)
                    {
                        ScenePictrueControl picControl = new ScenePictrueControl();
                        sceneList.AddChidren(picControl);
                        picControl.InitControl(data);
                        IconViewControl btnSelect = new IconViewControl(58, true);
                        btnSelect.UnSelectedImagePath = "Item/ItemUnSelected.png";
                        btnSelect.SelectedImagePath = "Item/ItemSelected.png";
                        btnSelect.X = Application.GetRealWidth(887);
                        btnSelect.Y = Application.GetRealHeight(35);
                        picControl.AddChidren(btnSelect,ChidrenBindMode.BindEvent);
                        // Ticks the box again if this scene is already in dicSelectScene.
                        if (dicSelectScene.ContainsKey(data.Id))
                        {
                            btnSelect.IsSelected = true;
                        }
                        picControl.ButtonClickEvent += (sender, e) =>
                        {
                            btnSelect.IsSelected = !btnSelect.IsSelected;
                            if (btnSelect.IsSelected)
                            {
                                // The index assignment keyed by scene id means a repeat selection
                                // overwrites the entry rather than failing on a duplicate key.
                                dicSelectScene[data.Id] = data;
                                if(!btnShard.Visible)
                                {
                                    btnShard.Visible = true;
                                }
                            }
                            else
                            {
                                dicSelectScene.Remove(data.Id);
                                // The button is hidden only when both dictionaries are empty,
                                // because ticks made on the other tab still need it.
                                if (dicSelectScene.Count == 0&& dicSelectDevice.Count==0)
                                {
                                    btnShard.Visible = false;
                                }
                            }
                        };
                    }
                }

                sceneList.AdjustRealHeightByBottomButton(Application.GetRealHeight(185));
            });
        }

        private void InitFunctionList()
        {
            frameDeviceTable.RemoveAll();
          
            //获取设备数据列表
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                // An empty result covers both a room with no devices and a room whose devices are
                // all already shared.
                Dictionary<string, List<CommonDevice>> dicData = GetAllGroupDevice();
                if (dicData.Count == 0)
                {
                    ShowNotDataImage(frameDeviceTable, Language.StringByID(R.MyInternationalizationString.NotNewShardDevice), "Item/NotShardPic.png", 383, 279);
                    return;
                }
            
                // The white rounded card is placed at 178 scaled units inside the device frame,
                // under the group menu that InitDeviceObjectRow adds.
                FrameLayout scrollFrame = new FrameLayout();
                scrollFrame.X = ControlCommonResourse.XXLeft;
                scrollFrame.Y = Application.GetRealHeight(178);
                scrollFrame.BackgroundColor = UserCenterColor.Current.White;
                scrollFrame.Width = bodyFrameLayout.Width;
                scrollFrame.Height = Application.GetRealHeight(1650);
                scrollFrame.Radius = (uint)Application.GetRealHeight(58);
                frameDeviceTable.AddChidren(scrollFrame);
          
                VerticalListControl listView = new VerticalListControl(23);
                listView.Y = Application.GetRealHeight(23);
                listView.Height = Application.GetRealHeight(1650-236);
                scrollFrame.AddChidren(listView);

                InitDeviceObjectRow(dicData, listView);
            });
        }
        private void InitDeviceObjectRow(Dictionary<string, List<CommonDevice>> dicData, VerticalListControl listView)
        {
            RoomDeviceGroupMenuControl scrolContr = new RoomDeviceGroupMenuControl(dicData);
            frameDeviceTable.AddChidren(scrolContr);
            // nowDeviceIndex keeps the last chosen group key across rebuilds, so the menu can
            // reopen on that group.
            scrolContr.SetDefultIndex(nowDeviceIndex);
            scrolContr.SelectDeviceEvent += (listdevice) =>
            {
                // The chosen group key is stored before the rows are drawn, so the next
                // InitMiddleFrame can restore it.
                nowDeviceIndex = scrolContr.nowSelectKeys;
                AddDeviceRow(listdevice, listView);
            };
            scrolContr.InitControl();
        }
        private void AddDeviceRow(List<CommonDevice> listDevice, VerticalListControl listView)
        {
            // Rows are rebuilt each time a group is picked. Ticks persist in dicSelectDevice, so
            // leaving a group and coming back shows the same devices ticked.
            listView.RemoveAll(); 

            foreach (var device in listDevice)
            {
                FrameRowControl frameControl = new FrameRowControl(listView.rowSpace / 2);
                // The negative XXLeft terms offset the card's own XXLeft shift, so the row lines
                // up with the card's edges.
                frameControl.LeftOffset = Application.GetRealWidth(46) - ControlCommonResourse.XXLeft;
                frameControl.RightOffset = 0 - ControlCommonResourse.XXLeft;
                listView.AddChidren(frameControl);
                IconViewControl leftIcon = frameControl.AddLeftIcon(81);
                LocalDevice.Current.SetDeviceIconToControl(leftIcon, device);
                NormalViewControl leftCaption = frameControl.AddLeftCaption(string.Empty, 600);
                leftCaption.Text = LocalDevice.Current.GetDeviceEpointName(device);
                leftCaption.TextSize = 15;


                frameControl.AddBottomLine();
                MostRightIconControl btnSelect = frameControl.AddMostRightEmptyIcon(69, 69);
                btnSelect.UnSelectedImagePath = "Item/ItemUnSelected.png";
                btnSelect.SelectedImagePath = "Item/ItemSelected.png";
                // The main key from LocalDevice is the device's identity in dicSelectDevice, both
                // for restoring ticks and for add and remove.
                string keys = LocalDevice.Current.GetDeviceMainKeys(device);
                if (dicSelectDevice.ContainsKey(keys))
                {
                    btnSelect.IsSelected = true;
                }
                frameControl.ButtonClickEvent += (sender, e) =>
                {
                    btnSelect.IsSelected = !btnSelect.IsSelected;
                    if(btnSelect.IsSelected)
                    {
                        dicSelectDevice[keys] = device;
                        if(!btnShard.Visible)
                        {
                            btnShard.Visible = true;
                        }
                    }
                    else
                    {
                        dicSelectDevice.Remove(keys);
                        // The same rule as for scenes: the button is hidden only when no scene and
                        // no device remains selected.
                        if(dicSelectScene.Count==0&& dicSelectDevice.Count == 0)
                        {
                            btnShard.Visible = false;
                        }
                    }
                }; 
            }
            listView.AdjustRealHeightByBottomButton(Application.GetRealHeight(23), Application.GetRealHeight(277));
        }
        /// <summary>
        /// Buckets the room's unshared devices by the BeloneText of their category info. A device
        /// whose FilePath is already a key of dicAllShardKeys is skipped. Groups appear in the
        /// order their first device is met.
        /// </summary>
        private Dictionary<string, List<CommonDevice>> GetAllGroupDevice()
        {
            List<CommonDevice> listAllDevice = RenvetoRoomLogic.Current.GetRoomListDevice(lookRoom);
            Dictionary<string, List<CommonDevice>> dicGroup = new Dictionary<string, List<CommonDevice>>();
            foreach (var device in listAllDevice)
            {
                if (!memberShardInfo.dicAllShardKeys.ContainsKey(device.FilePath))
                {
                    DeviceEnumInfo enumInfo = LocalDevice.Current.GetDeviceBelongEnumInfo(device);
                    if (!dicGroup.ContainsKey(enumInfo.BeloneText))
                    {
                        dicGroup[enumInfo.BeloneText] = new List<CommonDevice>();
                    }
                    dicGroup[enumInfo.BeloneText].Add(device);
                }
            }
            return dicGroup;
        }

        private void SaveShardData()
        {
            // Both selections are copied into new lists before RunThread, so the upload works on a
            // snapshot that later taps cannot change.
            List<CommonDevice> listDevice = new List<CommonDevice>();
            foreach (var item in dicSelectDevice.Values)
            {
                listDevice.Add(item);
            }
            List<SceneUI> listScene = new List<SceneUI>();
            foreach (var item in dicSelectScene.Values)
            {
                listScene.Add(item);
            }
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                bool resultFiles = RenvetoShardLogic.Current.DoUploadSharedContent(memberShardInfo, lookRoom, listDevice, listScene);
                // The form is rebuilt only on success; after a failed upload the current
                // selections and lists stay on screen.
                if (resultFiles)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        InitMiddleFrame();
                    });
                }
            });
        }
        #endregion
    }
}
