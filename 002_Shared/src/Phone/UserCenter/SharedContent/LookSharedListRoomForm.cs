/*
 * Shows the rooms that hold content shared with one member, grouped by floor, and lets the user
 * open a room's content or remove all of it. ShowForm copies the member's
 * SubAccountDistributedMark into the share data, adds a button that opens AddNewSharedListRoomForm
 * with the same objects, and calls InitMiddleFrame. InitMiddleFrame fetches the member's shared
 * list through RenvetoShardLogic inside RunThread, then groups the rooms by floor and builds the
 * rows through RunMain. Floors follow the local floor sort first, and floors it does not know come
 * after. Removing a room reads its device and scene files back from shard storage, passes them to
 * DoDeleteSharedContent and reloads on success. FormActionAgainEvent also reloads the list.
 */
using Newtonsoft.Json;
using Shared.Common;
using Shared.Phone;
using System;
using System.Collections.Generic;
using System.Text;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.SharedContent
{
    /// <summary>
    /// 共享内容房间界面
    /// </summary>
    public class LookSharedListRoomForm : EditorCommonForm
    {
        /// <summary>
        /// 用户列表
        /// </summary>
        VerticalFrameControl listView;
        public void ShowForm(MemberInfoRes i_memberResult, MemberShardInfoData i_memberShardInfo)
        {
            memberResult = i_memberResult;
            memberShardInfo = i_memberShardInfo;
            // The mark is copied into memberShardInfo before any fetch, so later calls that are
            // given memberShardInfo carry it as well.
            memberShardInfo.SubAccountDistributedMark = memberResult.SubAccountDistributedMark;
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uShared2));
            MostRightIconControl addBtn = new MostRightIconControl(69, 69);
            addBtn.UnSelectedImagePath = "Item/Add.png";
            addBtn.ButtonClickEvent += (sender, e) =>
            {
                AddNewSharedListRoomForm addNewForm = new AddNewSharedListRoomForm();
                // The add form gets the same memberShardInfo instance that this list reads from.
                addNewForm.AddForm(memberResult, memberShardInfo);
            };
            topFrameLayout.AddChidren(addBtn);
            addBtn.InitControl();
            InitMiddleFrame();
        }
        MemberInfoRes memberResult;
        MemberShardInfoData memberShardInfo;
        void InitMiddleFrame()
        {
            // 清除之前创建的对象
            ClearBodyFrame(); 
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // 获取列表数据 
                bool resultList = RenvetoShardLogic.Current.GetMemberShardContentListAndSetToLocation(memberShardInfo);
                // A failed fetch shows the reload view and builds no rows.
                if (!resultList)
                {
                    ShowReLoadView();
                    return;
                }
                InitAreaListRow();
            });
        }
        void InitAreaListRow()
        {
            //界面上显示的对象为空-界面显示无数据
            if (memberShardInfo.dicShardRoom.Count == 0)
            {
                // With no shared rooms the body gets only the placeholder.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    bodyFrameLayout.RemoveAll();
                    string fullStr = Language.StringByID(R.MyInternationalizationString.NoAnySharedContent);
                    // The localized text is split on "{0}" into pieces for ShowNotDataImage, with
                    // empty pieces dropped.
                    string[] notDataStr = fullStr.Split(new string[] { "{0}" }, StringSplitOptions.RemoveEmptyEntries);
                    ShowNotDataImage(bodyFrameLayout, notDataStr, "Item/NotShardPic.png", 383, 279);
                });
                return;
            }
            // 获取本地数据 
            Dictionary<string, List<Room>> dicGroup = new Dictionary<string, List<Room>>();
            // Groups the shared rooms by FloorId; rooms with an empty FloorId share one group,
            // whose header is left without a caption.
            foreach (var room in memberShardInfo.dicShardRoom.Values)
            {
                if (!dicGroup.ContainsKey(room.FloorId))
                {
                    dicGroup[room.FloorId] = new List<Room>();
                }
                dicGroup[room.FloorId].Add(room);
            }
            // 定义房间列表
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                bodyFrameLayout.RemoveAll();
                listView = new VerticalFrameControl(29);
                listView.Height = bodyFrameLayout.Height;
                bodyFrameLayout.AddChidren(listView);

                // Floors from the local sort list come first, in its order. Each one used is
                // removed from dicGroup, so the second loop adds only floor ids the sort list
                // lacks.
                Dictionary<string, string> dicRoomFloor = RenvetoRoomLogic.Current.GetFloorSortList();
                foreach (var floorId in dicRoomFloor.Keys)
                {
                    if (dicGroup.ContainsKey(floorId))
                    {
                        AddRoomListRow(floorId, dicGroup[floorId]);
                        dicGroup.Remove(floorId);
                    }
                }
                foreach (var floorId in dicGroup.Keys)
                {
                    AddRoomListRow(floorId, dicGroup[floorId]);
                }
                listView.AdjustTableHeight();
            });
        }
        private void AddRoomListRow(string floorId, List<Room> listRoom)
        {
            FrameListControl listControl = new FrameListControl(29);
            listControl.BackgroundColor = UserCenterColor.Current.White;
            // A placeholder height; AdjustChidrenFrameHeight at the end sizes the frame to its
            // rows.
            listControl.Height = 10;
            listView.AddChidren(listControl);
            if (!string.IsNullOrEmpty(floorId))
            {
                NormalViewControl floorLabel = new NormalViewControl(800, 60);
                floorLabel.X = ControlCommonResourse.XXLeft;
                floorLabel.Y = Application.GetRealHeight(52);
                floorLabel.TextColor = UserCenterColor.Current.TextColor2;
                floorLabel.TextSize = 15;
                listControl.AddChidren(floorLabel);
                // The caption comes from the shared floor names first, then the literal "Other"
                // key, and otherwise falls back to the text "UnKnown".
                if (memberShardInfo.dicShardFloor.ContainsKey(floorId))
                {
                    floorLabel.Text = memberShardInfo.dicShardFloor[floorId];
                }
                else if (floorId == "Other")
                {
                    floorLabel.Text = Language.StringByID(R.MyInternationalizationString.TheOtherFloor);
                }
                else
                {
                    floorLabel.Text = "UnKnown";
                }
            }
            // The id set is seeded with this floor's locally sorted rooms, and shared room ids not
            // found locally are added after them.
            List<Room> listSortRoom = RenvetoRoomLogic.Current.GetFloorSortRoom(floorId);
            HashSet<string> setRoomId = new HashSet<string>();
            foreach (var room in listSortRoom)
            {
                setRoomId.Add(room.Id);
            }
            Dictionary<string, Room> dicNotData = new Dictionary<string, Room>();
            foreach (var room in listRoom)
            {
                dicNotData[room.Id] = room;
                if (!setRoomId.Contains(room.Id))
                {
                    setRoomId.Add(room.Id);
                }
            }
            foreach (var roomId in setRoomId)
            {
                Room room;
                // Local rooms with no shared content are skipped. A shared room is drawn once and
                // then removed from dicNotData.
                if (!dicNotData.ContainsKey(roomId))
                {
                    continue;
                }
                room = dicNotData[roomId];
                dicNotData.Remove(roomId);
                //创建房间的列表
                RowLayoutControl roomRow = new RowLayoutControl(listControl.rowSpace / 2);
                listControl.AddChidren(roomRow);
                IconViewControl leftIcon = roomRow.frameTable.AddLeftIcon(81);
                leftIcon.UnSelectedImagePath = "Item/RoomIconSelected.png";
                NormalViewControl roomLabel = roomRow.frameTable.AddLeftCaption(room.Name, 600);
                roomLabel.TextSize = 15;
                roomRow.frameTable.AddRightArrow();
                // The divider is drawn only while shared rooms remain to draw. With two rooms, the
                // first row sees a count of 1 and gets a line, and the second sees 0 and gets
                // none.
                if (dicNotData.Count != 0)
                {
                    roomRow.frameTable.AddBottomLine();
                }
                roomRow.frameTable.ButtonClickEvent += (sender, e) =>
                {
                    LookSharedContentForm addContentForm = new LookSharedContentForm();
                    addContentForm.AddForm(room, memberShardInfo);
                };
                // A red Remove view attached to the row's right side; it deletes only after the
                // user confirms.
                NormalViewControl btnDelete = new NormalViewControl(Application.GetRealWidth(184), roomRow.Height, false);
                btnDelete.BackgroundColor = 0xfff75858;
                btnDelete.TextSize = 12;
                btnDelete.TextColor = UserCenterColor.Current.White;
                btnDelete.TextAlignment = TextAlignment.Center;
                btnDelete.TextID = R.MyInternationalizationString.Remove;
                roomRow.AddRightView(btnDelete);
                btnDelete.ButtonClickEvent += (sender, e) =>
                {
                    string confirmStr = Language.StringByID(R.MyInternationalizationString.ConfirmDeleteTheShareRoomContent);
                    ShowMassage(ShowMsgType.Confirm, confirmStr, () =>
                    {
                        DoDeleteShardContentByRoom(room);
                    }, null);
                };
            }
            // The floor frame is resized to fit its rows with 29 scaled units of spacing.
            listView.AdjustChidrenFrameHeight(listControl, Application.GetRealHeight(29));
        }

        /// <summary>
        /// 删除房间共享内容
        /// </summary>
        /// <param name="room">用于删除的房间对象</param>
        public void DoDeleteShardContentByRoom(Room room)
        {
            // Rebuilds the room's device objects from shard files. Keys with no file name (an
            // empty string) or no file content are skipped.
            List<CommonDevice> listDevice = new List<CommonDevice>();
            foreach (var deviceKey in room.ListDevice)
            {
                string deviceFilename = RenvetoShardLogic.Current.GetShardDeviceFileName(deviceKey);
                if (deviceFilename == string.Empty)
                {
                    continue;
                }
                byte[] deviceByte = RenvetoShardLogic.Current.GetShardFileContent(deviceFilename);
                if (deviceByte == null)
                {
                    continue;
                }
                CommonDevice device = JsonConvert.DeserializeObject<CommonDevice>(Encoding.UTF8.GetString(deviceByte));
                // Type is set by casting DeviceID after deserialization.
                device.Type = (DeviceType)device.DeviceID;
                listDevice.Add(device);
            }
            List<SceneUI> listScene = new List<SceneUI>();
            foreach (var sceneId in room.ListSceneId)
            {
                // Scene files are looked up as Scene_{id}.json, so scene 5 reads "Scene_5.json";
                // missing files are skipped.
                byte[] sceneByte = RenvetoShardLogic.Current.GetShardFileContent(string.Format("Scene_{0}.json", sceneId));
                if( sceneByte==null)
                {
                    continue;
                }
                SceneUI scene = JsonConvert.DeserializeObject<SceneUI>(Encoding.UTF8.GetString(sceneByte));
                listScene.Add(scene);
            }
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                bool resultFiles = RenvetoShardLogic.Current.DoDeleteSharedContent(memberShardInfo, room, listDevice, listScene);
                // Only a successful delete reloads the list; on failure the row stays as it is.
                if (resultFiles)
                {
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        InitMiddleFrame();
                    });
                }
            });
        }
        public override int FormActionAgainEvent()
        {
            // Fetches and rebuilds the list whenever this form is shown again, for example after
            // returning from the add or content forms.
            InitMiddleFrame();
            return 1;
        }
    }

}
