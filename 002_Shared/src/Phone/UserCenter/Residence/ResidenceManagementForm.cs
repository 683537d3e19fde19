/*
 * Builds the residence management page: a header row for the current home (name, address, map
 * picker, and sometimes a delete button) above a list that shows either floors or rooms. ShowForm
 * adds the top-right add button for users whose AuthorityNo is 1 or 2 when the home is not a
 * template. It then calls InitMiddleFrame, which builds the header and the frameTable area that
 * InitFrameTableByMode fills according to the mode from CheckAppResidenceMode. The fields
 * frameTable, listView and listBackContr are shared by every rebuild. Edits that can change how
 * many floors or rooms exist call InitFrameTableByMode again, so the mode is always read anew from
 * Config.Instance.Home and RenvetoRoomLogic. Deletes, renames and address changes save
 * Config.Instance.Home and set UserPage.Instance.RefreshAllForm.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.UserView;

namespace Shared.Phone.UserCenter.Residence
{
    /// <summary>
    /// 住宅管理
    /// </summary>
    public class ResidenceManagementForm : EditorCommonForm
    {
        /// <summary>
        /// Area below the header row that InitFrameTableByMode empties and refills;
        /// AdjustContrlTableHeight later resets its height to the bottom of listView.
        /// </summary>
        NormalFrameLayout frameTable;
        /// <summary>
        /// List of floor or room rows, replaced each time a mode builder runs; the delete handlers
        /// walk its children to close the gap left by a removed row.
        /// </summary>
        FrameListControl listView;
        /// <summary>
        /// Outer container holding the header row and frameTable; AdjustTableHeight is called on it
        /// whenever the list height changes.
        /// </summary>
        VerticalFrameControl listBackContr;

        /// <summary>
        /// 0:未创建楼层及房间,1:已创建楼层,2:已创建房间
        /// </summary>
        int AppResidenceMode;
        /// <summary>
        /// 访问
        /// </summary>
        /// <param name="i_CanDeleteResidence">是否能删除住宅(大于一个可以删除)</param>
        public void ShowForm(bool i_CanDeleteResidence)
        {
            // The title shows the current home's name; the header row below repeats it together
            // with the stored address.
            SetTitleText(Config.Instance.Home.Name);

            // The add button is offered only to users whose AuthorityNo is 1 or 2, and only when
            // the home is not a template.
            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                if (!Config.Instance.Home.IsShowTemplate)
                {
                    InitTopRightMenu();
                }
            }
            InitMiddleFrame(i_CanDeleteResidence);
        }

        /// <summary>
        /// 中间内容
        /// </summary>
        void InitMiddleFrame(bool i_CanDeleteResidence)
        {
            // Clearing the body first keeps a repeated call from stacking a second header and
            // list.
            ClearBodyFrame();
            listBackContr = new VerticalFrameControl(0);
            listBackContr.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(listBackContr);

            var rowHomeName = new RowLayoutControl(0);
            rowHomeName.Height = Application.GetRealHeight(173);
            rowHomeName.BackgroundColor = UserCenterColor.Current.White;
            listBackContr.frameTable.AddChidren(rowHomeName);
            // Click feedback stays off unless the user's AuthorityNo is 1 or 2, in which case it
            // is turned back on below.
            rowHomeName.frameTable.UseClickStatu = false;

            var iconView = rowHomeName.frameTable.AddLeftIcon(81, null);
            iconView.UnSelectedImagePath = "Item/FixedPositionSelected.png";
            // The name and message captions get explicit Y offsets so they stack as two lines
            // within the header row.
            var btnName = rowHomeName.frameTable.AddLeftCaption(Config.Instance.Home.Name, 700, 60, true);
            btnName.TextSize = 15;
            btnName.Y = Application.GetRealHeight(35);
            rowHomeName.frameTable.AddChidren(btnName);

            var btnMessage = rowHomeName.frameTable.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.MyResidence_clickShuiFuXinXi), 700, 49, true);
            btnMessage.TextSize = 12;
            btnMessage.Y = Application.GetRealHeight(95);
            btnMessage.TextColor = UserCenterColor.Current.TextGrayColor1;
            rowHomeName.frameTable.AddChidren(btnMessage);

            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                rowHomeName.frameTable.AddRightArrow();
            }
            // The address sits at the far right and may wrap onto several lines;
            // SaveResidenceAdrress later replaces its text with the picked address.
            var btnLocation = rowHomeName.frameTable.AddMostRightView(string.Empty, 500, true);
            btnLocation.IsMoreLines = true;
            btnLocation.TextSize = 10;
            btnLocation.Text = Config.Instance.Home.ResidenceAddressName;

            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                rowHomeName.frameTable.UseClickStatu = true;

                // For a template home the row is marked as not clickable before the map handler is
                // attached.
                if (Config.Instance.Home.IsShowTemplate)
                {
                    rowHomeName.frameTable.CanClick = false;
                }
                    // Tapping the row runs the permission chain and then the map picker, passing
                    // the address label so it can be updated afterwards.
                    rowHomeName.frameTable.ButtonClickEvent += (sender, e) =>
                    {
                        CheckAuthorityAndShowMap(btnLocation);
                    };
            }

            // Delete appears only when the caller reports more than one residence and the home is
            // not a template; the button goes into the row's right view.
            if (i_CanDeleteResidence && !Config.Instance.Home.IsShowTemplate)
            {
                var btnDelete = new NormalViewControl(Application.GetRealWidth(184), rowHomeName.Height, false);
                btnDelete.BackgroundColor = 0xfff75858;
                btnDelete.TextAlignment = TextAlignment.Center;
                btnDelete.TextColor = UserCenterColor.Current.White;
                btnDelete.TextSize = 12;
                btnDelete.TextID = R.MyInternationalizationString.Online_delete;
                rowHomeName.AddRightView(btnDelete);
                btnDelete.ButtonClickEvent += (sender, e) =>
                {
                    string strError = Language.StringByID(R.MyInternationalizationString.MyResidence_clickShanChuZhuZhai);
                    // Deletion waits for confirmation and then runs DeleteResidence on a worker
                    // thread because it makes HTTPS requests; ShowErrorMode.YES lets errors be
                    // shown.
                    ShowMassage(ShowMsgType.Confirm, strError, () =>
                                {
                                    RenvetoThreadLogic.Current.RunThread(() =>
                                    {
                                        DeleteResidence();
                                    }, ShowErrorMode.YES);
                                });
                };
            }

            frameTable = new NormalFrameLayout();
            // The list area starts 23 scaled units below the header and takes the rest of the
            // container's height.
            frameTable.Y = rowHomeName.Bottom + Application.GetRealHeight(23);
            frameTable.Height = listBackContr.frameTable.Height - rowHomeName.Bottom - Application.GetRealHeight(23);
            listBackContr.frameTable.AddChidren(frameTable);
            InitFrameTableByMode();
        }

        /// <summary>
        /// 用户单击删除住宅退出功能请求参数
        /// </summary>
        public class DeleteResidencePra : IfacePraCommon
        {
            /// <summary>
            /// 请求的版本号
            /// </summary>
            public string RequestVersion = CommonPage.RequestVersion;
            /// <summary>
            /// 登录成功时返回的身份ID
            /// </summary>
            public string LoginAccessToken = Config.Instance.Token;
            /// <summary>
            /// 需要切换的家的ID号
            /// </summary> 
            public string HomeId = "";
        }

        /// <summary>
        /// 初始化内容为列表
        /// </summary>
        void InitFrameTableByMode()
        {
            // Old rows are removed first, so a rebuild after an add or delete starts from an empty
            // area.
            frameTable.RemoveAll();
            // The mode is recomputed on every call, so removing the last floor can move the page
            // from floor mode to mode 0 or 2. Mode 0 adds nothing, which leaves the area blank.
            AppResidenceMode = CheckAppResidenceMode();
            if (AppResidenceMode == 1)
            {
                InitControlByFloorMode();
            }
            else if (AppResidenceMode == 2)
            {
                InitControlByNotFloorMode();
            }
        }

        /// <summary>
        /// 初始化添加楼层或者房间
        /// </summary>
        void InitTopRightMenu()
        {
            // The add icon sits in the top bar; its menu depends on the mode at the moment it is
            // tapped.
            var btnAdd = new MostRightIconControl(69, 69);
            btnAdd.UnSelectedImagePath = "Item/Add.png";
            topFrameLayout.AddChidren(btnAdd);
            btnAdd.InitControl();

            btnAdd.ButtonClickEvent += (sender, e) =>
            {
                // The mode is read again at click time because floors or rooms may have been added
                // since the button was built.
                AppResidenceMode = CheckAppResidenceMode();
                // With no floors and at most one room, a two-row popup lets the user choose
                // between creating a floor and creating a room.
                if (AppResidenceMode == 0)
                {
                    TopRightMenuControl menu = new TopRightMenuControl(2, 2, null);
                    menu.AddRowMenu(Language.StringByID(R.MyInternationalizationString.Residence_floor),
                        "Item/CreatFloor.png", "Item/CreatFloorSelected.png", () =>
                    {
                        // A null row, a null label and an empty key tell CreatOrEditorFloor to
                        // create a new floor rather than rename one.
                        CreatOrEditorFloor(null, null, string.Empty, string.Empty);
                    }, true);

                    menu.AddRowMenu(Language.StringByID(R.MyInternationalizationString.MyRoom_NewRoom),
                        "Item/RoomIcon.png", "Item/RoomIconSelected.png", () =>
                        {
                            var editorRoom = new AddNewRoomForm();
                            // The form gets a single empty-string parameter. When editing
                            // finishes, the area is rebuilt, which can move the page into room
                            // mode once a second room exists.
                            editorRoom.AddForm(new object[] { string.Empty });
                            editorRoom.FinishEditorEvent += () =>
                            {
                                InitFrameTableByMode();
                            };
                        }, true);
                }
                else if (AppResidenceMode == 1)
                {
                    // Once floors exist, the add button only creates floors.
                    CreatOrEditorFloor(null, null, string.Empty, string.Empty);
                }
                else if (AppResidenceMode == 2)
                {
                    // In room mode the add button only creates rooms, and the list is rebuilt when
                    // the form finishes.
                    var editorRoom = new AddNewRoomForm();
                    editorRoom.AddForm(new object[] { string.Empty });
                    editorRoom.FinishEditorEvent += () =>
                    {
                        InitFrameTableByMode();
                    };
                }
            };
        }

        /// <summary>
        /// 楼层模式
        /// </summary>
        void InitControlByFloorMode()
        {
            // Builds a white "floor list" title row and places the list directly beneath it,
            // filling the rest of frameTable.
            FrameRowControl titleRow = new FrameRowControl(0);
            titleRow.UseClickStatu = false;
            titleRow.Height = Application.GetRealHeight(115);
            titleRow.BackgroundColor = UserCenterColor.Current.White;
            frameTable.AddChidren(titleRow);

            NormalViewControl btnType = titleRow.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.Residence_floorList), 200, 60, true);
            btnType.Y = Application.GetRealHeight(49);
            btnType.TextColor = UserCenterColor.Current.TextColor2;
            btnType.TextSize = 15;
            titleRow.AddChidren(btnType, ChidrenBindMode.NotBind);

            listView = new FrameListControl(30 - 1);
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Y = titleRow.Bottom;
            // The list first takes all the space under the title; AdjustContrlTableHeight later
            // fits it to the rows actually added.
            listView.Height = frameTable.Height - titleRow.Bottom;
            frameTable.AddChidren(listView);

            InitFloorRow();
        }

        /// <summary>
        /// 初始化楼层行
        /// </summary>
        void InitFloorRow()
        {
            // Floors come back sorted as key-to-name pairs. With none, the method returns early,
            // so no rows are added and heights are not adjusted.
            var dicFloor = RenvetoRoomLogic.Current.GetFloorSortList();

            if (dicFloor.Count == 0)
            {
                return;
            }

            // Rows are created on the main thread and the heights are fitted once, after the last
            // row is in.
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                int count = dicFloor.Count;
                foreach (var key in dicFloor.Keys)
                {
                    // count is decremented before each row so only the last row goes without a
                    // bottom line: for three floors, addLine is true, true, false.
                    count--;
                    AddFloorRow(key, dicFloor[key], count != 0);
                }

                AdjustContrlTableHeight();
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 添加楼层行
        /// </summary>
        void AddFloorRow(string keys, string floorName, bool addLine)
        {
            // Row spacing is half of the list's rowSpace. MainKeys stores the floor key so the
            // delete handler can find this row among the list's children.
            RowLayoutControl frameRow = new RowLayoutControl(listView.rowSpace / 2);
            frameRow.MainKeys = keys;
            listView.AddChidren(frameRow);

            var iconView = frameRow.frameTable.AddLeftIcon(81, null);
            iconView.UnSelectedImagePath = "Floor/FloorSelected.png";
            var btnFloor = frameRow.frameTable.AddLeftCaption(floorName, 500);
            btnFloor.TextSize = 15;

            frameRow.frameTable.AddRightArrow();

            if (addLine)
            {
                frameRow.frameTable.AddBottomLine();
            }

            // Tapping a floor opens its room list form, passing the floor key.
            frameRow.frameTable.ButtonClickEvent += (sender, e) =>
            {
                //进入楼层下面的房间列表
                FloorListRoomForm toFloorListForm = new FloorListRoomForm();
                toFloorListForm.AddForm(keys);
            };

            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                // For a template home the early return leaves the row view-only, with neither the
                // rename nor the delete button.
                if (Config.Instance.Home.IsShowTemplate)
                {
                    return;
                }

                // Rename passes this row and its caption so CreatOrEditorFloor can change the
                // label in place instead of rebuilding the list.
                var btnEditor = frameRow.AddEditorControl(true);
                btnEditor.TextID = R.MyInternationalizationString.Residence_rename;
                btnEditor.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
                {
                    CreatOrEditorFloor(frameRow, btnFloor, keys, floorName);
                };

                var btnDelete = new NormalViewControl(Application.GetRealWidth(184), frameRow.Height, false);
                btnDelete.BackgroundColor = 0xfff75858;
                btnDelete.TextSize = 12;
                btnDelete.TextColor = UserCenterColor.Current.White;
                btnDelete.TextAlignment = TextAlignment.Center;
                btnDelete.TextID = R.MyInternationalizationString.Online_delete;
                frameRow.AddRightView(btnDelete);
                btnDelete.ButtonClickEvent += (sender, e) =>
                {
                    var strMsg = Language.StringByID(R.MyInternationalizationString.Residence_deleteTip);
                    ShowMassage(ShowMsgType.Confirm, strMsg, () =>
                        {
                            // On confirm the floor leaves the home's floor dictionary first, so
                            // the sorted list read just below no longer contains it.
                            Config.Instance.Home.FloorDics.Remove(keys);
                            // If the deleted floor was the current one, the first remaining floor
                            // in sorted order becomes current, or the id stays empty when no
                            // floors are left. The room list view is then refreshed.
                            if (Config.Instance.Home.CurrentFloorId == keys)
                            {
                                Config.Instance.Home.CurrentFloorId = string.Empty;
                                var floorDic = RenvetoRoomLogic.Current.GetFloorSortList();

                                foreach (var itemKeys in floorDic.Keys)
                                {
                                    Config.Instance.Home.CurrentFloorId = itemKeys;
                                    break;
                                }
                                RenvetoRoomLogic.Current.RefreshRoomListView();
                            }

                            // The loop collects the ids of rooms whose FloorId matches the deleted
                            // key. It sets containDevice when any listed room has at least one
                            // device.
                            bool containDevice = false;
                            List<string> listRoomKeys = new List<string>();
                            var listRoom = RenvetoRoomLogic.Current.GetAllListRooms();
                            for (int i = 0; i < listRoom.Count; i++)
                            {
                                if (listRoom[i].FloorId == keys)
                                {
                                    //需要删除的房间
                                    listRoomKeys.Add(listRoom[i].Id);
                                }

                                if (listRoom[i].ListDevice.Count > 0)
                                {
                                    containDevice = true;
                                }
                            }

                            // Each collected room is removed through RenvetoRoomLogic with true as
                            // the second argument, and the home is saved once after all of them.
                            foreach (var itemKeys in listRoomKeys)
                            {
                                RenvetoRoomLogic.Current.RemoveRoom(itemKeys, true);
                            }
                            Config.Instance.Home.Save();

                            // Removing the last floor rebuilds the whole area because the mode
                            // changes; otherwise only this row is taken out of the list.
                            if (Config.Instance.Home.FloorDics.Count == 0)
                            {
                                InitFrameTableByMode();
                            }
                            else
                            {
                                // childForm becomes true at the matching row, and every row after
                                // it moves up by this row's height. The row is then detached and
                                // the heights refitted.
                                bool childForm = false;
                                for (int i = 0; i < listView.ChildrenCount; i++)
                                {
                                    var childView = listView.GetChildren(i) as RowLayoutControl;
                                    if (childView != null && childView.MainKeys == keys)
                                    {
                                        childForm = true;
                                    }
                                    else if (childForm)
                                    {
                                        childView.Y -= frameRow.Height;
                                    }
                                }

                                frameRow.RemoveFromParent();
                                AdjustContrlTableHeight();
                            }

                            // Room information is sent to the gateway only when the loop found a
                            // room with devices.
                            if (containDevice)
                            {
                                RenvetoRoomLogic.Current.SetRoomInfoToGateway();
                            }

                            UserPage.Instance.RefreshAllForm = true;
                        });
                };
            }
        }

        /// <summary>
        /// 创建或者编辑楼层
        /// </summary>
        void CreatOrEditorFloor(RowLayoutControl frameRow, NormalViewControl btnFloor, string keys, string floorName)
        {
            // One dialog serves both create and rename: an empty key keeps the plain floor title,
            // while any other key switches to the rename title.
            DialogInputControl dialogForm = new DialogInputControl(36);
            dialogForm.SetTitleText(Language.StringByID(R.MyInternationalizationString.Residence_floor));
            if (keys != string.Empty)
            {
                dialogForm.SetTitleText(Language.StringByID(R.MyInternationalizationString.Residence_renameFloor));
            }
            dialogForm.SetTipText(Language.StringByID(R.MyInternationalizationString.Residence_floorHintText));

            // For an existing key the stored name fills the dialog and replaces the caller's
            // floorName, so the change check below compares against the saved value.
            if (Config.Instance.Home.FloorDics.ContainsKey(keys))
            {
                dialogForm.Text = Config.Instance.Home.FloorDics[keys];
                floorName = Config.Instance.Home.FloorDics[keys];
            }
            else
            {
                dialogForm.Text = floorName;
            }
            dialogForm.ComfirmClickEvent += (string textValue) =>
            {
                // The row's menu is hidden on confirm whenever the dialog was opened from a row.
                if (frameRow != null)
                {
                    frameRow.HideMenu();
                }

                // An invalid name returns before CloseDialog, so the dialog stays open for
                // correction.
                if (!CheckFloorName(keys, textValue))
                {
                    return;
                }
                dialogForm.CloseDialog();

                // Nothing is saved when the text is unchanged, for example confirming "F1" while
                // the floor is already named "F1".
                if (floorName != textValue)
                {
                    if (keys == string.Empty)
                    {
                        // A new floor gets a fresh GUID string as its key.
                        keys = Guid.NewGuid().ToString();
                    }
                    //新增情况
                    bool isFirst = (Config.Instance.Home.CurrentFloorId != string.Empty);

                    // The indexer both adds a new floor and renames an existing one, and the home
                    // is saved immediately.
                    Config.Instance.Home.FloorDics[keys] = textValue;
                    Config.Instance.Home.Save();

                    // isFirst is true when a current floor id was already set. The room list view
                    // is refreshed only when that id was empty before this save.
                    if (!isFirst)
                    {
                        RenvetoRoomLogic.Current.RefreshRoomListView();
                    }

                    // A rename from a row updates the caption in place. A creation has no caption,
                    // so it rebuilds the area, which enters floor mode when this is the first
                    // floor.
                    if (btnFloor != null)
                    {
                        btnFloor.Text = textValue;
                    }
                    else
                    {
                        InitFrameTableByMode();
                    }

                    UserPage.Instance.RefreshAllForm = true;
                }
            };
        }

        /// <summary>
        /// 初始化房间模式(无楼层)
        /// </summary>
        void InitControlByNotFloorMode()
        {
            // Same layout as floor mode, but the title reads as a room list.
            FrameRowControl titleRow = new FrameRowControl(0);
            titleRow.UseClickStatu = false;
            titleRow.Height = Application.GetRealHeight(115);
            titleRow.BackgroundColor = UserCenterColor.Current.White;
            frameTable.AddChidren(titleRow);

            NormalViewControl btnType = titleRow.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.MyRoom_roomText), 200, 60, true);
            btnType.Y = Application.GetRealHeight(50);
            btnType.TextColor = UserCenterColor.Current.TextColor2;
            btnType.TextSize = 15;
            titleRow.AddChidren(btnType, ChidrenBindMode.NotBind);

            listView = new FrameListControl(30 - 1);
            listView.BackgroundColor = UserCenterColor.Current.White;
            listView.Y = titleRow.Bottom;
            listView.Height = frameTable.Height - titleRow.Bottom;
            frameTable.AddChidren(listView);

            InitRoomListRow();
        }

        /// <summary>
        /// 初始化房间列表行
        /// </summary>
        void InitRoomListRow()
        {
            // Rooms are fetched with an empty floor id and true as the second argument. Every row
            // except the last gets a bottom line: for three rooms, indexes 0 and 1 get one and
            // index 2 does not.
            var listRoom = RenvetoRoomLogic.Current.GetFloorSortRoom(string.Empty, true);
            for (int i = 0; i < listRoom.Count; i++)
            {
                AddRoomRow(listRoom[i], (i != listRoom.Count - 1));
            }

            AdjustContrlTableHeight();
        }

        /// <summary>
        /// 添加房间行
        /// </summary>
        void AddRoomRow(Room room, bool addLine)
        {
            // MainKeys holds the room id so the delete handler can find this row among the list's
            // children.
            RowLayoutControl frameRow = new RowLayoutControl(listView.rowSpace / 2);

            frameRow.MainKeys = room.Id;
            listView.AddChidren(frameRow);

            var iconView = frameRow.frameTable.AddLeftIcon(81, null);
            iconView.UnSelectedImagePath = "Item/RoomIconSelected.png";
            var btnName = frameRow.frameTable.AddLeftCaption(room.Name, 600);
            btnName.TextSize = 15;

            frameRow.frameTable.AddRightArrow();

            if (addLine)
            {
                frameRow.frameTable.AddBottomLine();
            }

            // Tapping the row opens the room settings form for this room.
            frameRow.frameTable.ButtonClickEvent += (sender, e) =>
            {
                //进入房间管理
                LookRoomSettionForm lookForm = new LookRoomSettionForm();
                lookForm.AddForm(room);
            };

            if (room.IsSharedRoom)
            {
                //分享房间不能编辑及删除
                return;
            }

            // The editor reports the new name through FinishEditorEvent, and only this row's
            // caption is changed; the list is not rebuilt.
            var btnEditor = frameRow.AddEditorControl(true);
            btnEditor.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                EditorRoomInforForm editorRoom = new EditorRoomInforForm();
                editorRoom.AddForm(room);
                editorRoom.FinishEditorEvent += (roomName) =>
                {
                    btnName.Text = roomName;
                };
            };

            // For a template home the edit button is relabeled as look-only and the early return
            // skips the delete button.
            if (Config.Instance.Home.IsShowTemplate)
            {
                btnEditor.Text = Language.StringByID(R.MyInternationalizationString.Share_JustLookAt);
                return;
            }

            var btnDelete = frameRow.AddDeleteControl();
            btnDelete.ButtonClickEvent += (Button sender, MouseEventArgs e) =>
            {
                var strMsg = Language.StringByID(R.MyInternationalizationString.Residence_deleteRoomTip);
                ShowMassage(ShowMsgType.Confirm, strMsg, () =>
                    {
                        // After the room is removed, the remaining room count decides the update.
                        // With one or none left, the area is rebuilt with a recomputed mode.
                        // Otherwise later rows move up by this row's height and this row is
                        // detached, as in floor deletion.
                        RenvetoRoomLogic.Current.RemoveRoom(room.Id, true);

                        var listRoom = RenvetoRoomLogic.Current.GetAllListRooms();
                        if (listRoom.Count <= 1)
                        {
                            InitFrameTableByMode();
                        }
                        else
                        {
                            bool childForm = false;
                            for (int i = 0; i < listView.ChildrenCount; i++)
                            {
                                var childView = listView.GetChildren(i) as RowLayoutControl;
                                if (childView != null && childView.MainKeys == room.Id)
                                {
                                    childForm = true;
                                }
                                else if (childForm)
                                {
                                    childView.Y -= frameRow.Height;
                                }
                            }

                            frameRow.RemoveFromParent();
                            AdjustContrlTableHeight();
                        }

                        // The gateway is updated only when the deleted room held devices.
                        if (room.ListDevice.Count > 0)
                        {
                            RenvetoRoomLogic.Current.SetRoomInfoToGateway();
                        }

                        UserPage.Instance.RefreshAllForm = true;
                    }, null, -1);
            };
        }

        #region 方法
        /// <summary>
        /// 删除住宅
        /// </summary>
        void DeleteResidence()
        {
            // Runs on a worker thread with a progress bar, and every early exit closes it.
            ShowProgressBar("");
            // The old id and file name are captured before Config.Instance.Home is replaced below,
            // so the old house can still be cleared from memory afterwards.
            var thenHomeId = Config.Instance.Home.Id;
            var thenHomeFileName = Config.Instance.Home.FileName;

            // An owner deletes the home through App/DelHome with the main token. A shared-home
            // sub-account instead removes its share through ZigbeeUsers/SubAccountDelShareHome. If
            // either request fails, the method returns before any local state changes.
            if (!Config.Instance.Home.IsOthreShare)
            {
                //如果房主
                DeleteResidencePra praObj = new DeleteResidencePra();
                praObj.HomeId = Config.Instance.Home.Id;
                praObj.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                bool bFinish = UserCenterLogic.GetResultStatuByRequestHttps("App/DelHome", true, praObj);
                if (!bFinish)
                {
                    CloseProgressBar();
                    return;
                }
            }
            else
            {
                //如果用户是主账号的子账号
                var oldPra = new
                {
                    HouseId = Config.Instance.Home.Id,
                    MobileDistributedMark = Config.Instance.Home.MainUserDistributedMark
                };
                bool bFinish = UserCenterLogic.GetResultStatuByRequestHttps("ZigbeeUsers/SubAccountDelShareHome", false, oldPra, null, true);
                if (!bFinish)
                {
                    CloseProgressBar();
                    return;
                }
            }
            // The only residence on the phone: it is dropped and the user signs in again instead of switching.
            if (Config.Instance.HomeFilePathList.Count == 1)
            {
                CloseProgressBar();
                RenvetoResidenceLogic.Current.DeleteHouseMemmory(thenHomeId);
                UserCenterLogic.ReLoginAgain(Config.Instance.Account, true);
                return;
            }

            // The next home is a neighbour of the deleted one in HomeFilePathList: the next entry
            // when it is first, otherwise the previous one. For [A, B, C], deleting A picks index
            // 1 (B) and deleting C also picks index 1 (B).
            int selectFileIndex = Config.Instance.HomeFilePathList.Count;
            for (int i = 0; i < Config.Instance.HomeFilePathList.Count; i++)
            {
                if (Config.Instance.HomeFilePathList[i] == thenHomeFileName)
                {
                    if (i == 0)
                    {
                        selectFileIndex = i + 1;
                        break;
                    }
                    else
                    {
                        selectFileIndex = i - 1;
                        break;
                    }
                }
            }

            // The chosen house becomes the current home, its directory is created and the config
            // is saved before the user-center state is initialised again.
            var newHouse = RenvetoResidenceLogic.Current.GetHouseByFilePath(Config.Instance.HomeFilePathList[selectFileIndex]);
            Config.Instance.HomeId = newHouse.Id;
            Config.Instance.Home = newHouse;
            Global.CreateHomeDirectory(newHouse.Id);
            Config.Instance.Save();

            //这里要重新进行一次用户初始化
            bool initLogin = UserCenterLogic.InitUserCenterMenmoryAndThread();
            // If that initialisation fails, the method stops here and the old house stays in
            // memory with the form still open.
            if (!initLogin)
            {
                return;
            }

            // Only after a successful switch is the old house dropped from memory and the form
            // closed on the main thread.
            RenvetoResidenceLogic.Current.DeleteHouseMemmory(thenHomeId);
            RenvetoThreadLogic.Current.RunMain(() => { CloseForm(); });
        }

        /// <summary>
        /// 打开地图
        /// </summary>
        void CheckAuthorityAndShowMap(NormalViewControl btnLocation)
        {
            (Application.Activity as BaseActivity).SetGPSLocationPermission((result1) =>
            {
                // Location, external-storage write and phone-state permissions are requested one
                // after another; a refusal at any step ends the chain without opening the map.
                if (!result1)
                {
                    return;
                }

                (Application.Activity as BaseActivity).SetPermission((result2) =>
                {
                    if (!result2)
                    {
                        return;
                    }

                    (Application.Activity as BaseActivity).SetPermission((result3) =>
                    {
                        if (!result3)
                        {
                            return;
                        }

                        ShowMap(btnLocation);
                    }, Android.Manifest.Permission.ReadPhoneState);
                }, Android.Manifest.Permission.WriteExternalStorage);
            });
        }

        /// <summary>
        /// 显示地图
        /// </summary>
        void ShowMap(NormalViewControl btnLocation)
        {
            // The stored coordinates open the map at the current location. When a place is picked,
            // the callback saves it on a worker thread.
            double latitude = Config.Instance.Home.Latitude;
            double longitude = Config.Instance.Home.Longitude;

            GDMapKit.Show((double mLatitude, double mLongitude, int mRadius, string name) =>
            {
                RenvetoThreadLogic.Current.RunThread(() =>
                {
                    SaveResidenceAdrress(btnLocation, mLatitude, mLongitude, name);
                }, ShowErrorMode.YES);
            }, Language.StringByID(R.MyInternationalizationString.Residence_address_title), Language.StringByID(R.MyInternationalizationString.Residence_save), true
                , latitude, longitude, 100);
        }

        /// <summary>
        /// 保存住宅坐标
        /// </summary>
        void SaveResidenceAdrress(NormalViewControl btnLocation, double latitude, double longitude, string addresName)
        {
            // A virtual home skips the server and gateway updates and only stores the address
            // locally.
            if (!Config.Instance.Home.IsVirtually)
            {
                ShowProgressBar("");
                EditorResidencePra praObj = new EditorResidencePra();
                praObj.HomeId = Config.Instance.Home.Id;
                praObj.Name = Config.Instance.Home.Name;
                praObj.LoginAccessToken = UserCenterLogic.GetConnectMainToken();
                praObj.Latitude = latitude;
                praObj.Longitude = longitude;
                // The server edit sends the home's current name with the new coordinates. If it
                // fails, the method returns before anything local changes.
                bool bFinish = UserCenterLogic.GetResultStatuByRequestHttps("App/EditHome", true, praObj);
                if (!bFinish)
                {
                    CloseProgressBar();
                    return;
                }

                // Each local gateway that resolves to a real gateway gets the new site. The first
                // failure aborts, so the local coordinates and address name are not saved.
                var listGateway = RenvetoGatewayLogic.Current.GetAllLocalGateway();
                foreach (var gateway in listGateway)
                {
                    ZigBee.Device.ZbGateway realGateway = null;
                    if (RenvetoGatewayLogic.Current.GetRealGateway(ref realGateway, gateway))
                    {
                        bool result = RenvetoGatewayLogic.Current.SetGatewaySite(gateway, longitude, latitude, ShowErrorMode.YES);
                        if (!result)
                        {
                            CloseProgressBar();
                            return;
                        }
                    }
                }

                CloseProgressBar();
            }

            // Local values change only after the remote updates succeed, or when they were
            // skipped.
            Config.Instance.Home.Longitude = longitude;
            Config.Instance.Home.Latitude = latitude;
            Config.Instance.Home.ResidenceAddressName = addresName;
            Config.Instance.Home.Save();

            // The label is updated on the main thread because this method runs on a worker thread.
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                btnLocation.Text = addresName;
            });
        }

        /// <summary>
        /// 获取手机楼层房间状态
        /// </summary>
        /// <returns>
        ///（0,未创建楼层、房间；1,已创建楼层；2,已创建房间）
        /// </returns>
        int CheckAppResidenceMode()
        {
            // Floors take priority: any floor gives mode 1, so one floor with five rooms still
            // returns 1.
            if (Config.Instance.Home.FloorDics.Count > 0)
            {
                return 1;
            }

            // With no floors, more than one room gives mode 2; zero or one room gives 0.
            if (RenvetoRoomLogic.Current.GetAllListRooms().Count > 1) //暂时超过1个房间
            {
                return 2;
            }

            return 0;
        }

        /// <summary>
        /// 检验楼层名称
        /// </summary>
        bool CheckFloorName(string keys, string newFloorName)
        {
            // An empty name is rejected, and the dialog's hint text is shown as the tip.
            if (newFloorName == string.Empty)
            {
                string strMsg = Language.StringByID(R.MyInternationalizationString.Residence_floorHintText);
                ShowMassage(ShowMsgType.Tip, strMsg);
                return false;
            }

            // A name held by a different key is rejected. The key being edited is skipped, so a
            // floor never clashes with its own current name.
            foreach (var thenKeys in Config.Instance.Home.FloorDics.Keys)
            {
                if (thenKeys != keys && newFloorName == Config.Instance.Home.FloorDics[thenKeys])
                {
                    string strMsg = Language.StringByID(R.MyInternationalizationString.Residence_SameFloor);
                    ShowMassage(ShowMsgType.Tip, strMsg);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 调整空间中物体高度
        /// </summary>
        void AdjustContrlTableHeight()
        {
            // The list is fitted to its rows plus 23 scaled units, frameTable then ends where the
            // list ends, and finally the container refits. Each step reads the height set by the
            // step before it.
            listView.AdjustRealHeight(Application.GetRealHeight(23));
            frameTable.Height = listView.Bottom;
            listBackContr.AdjustTableHeight();
        }
        #endregion
    }
}
