/*
 * Builds a page for choosing a scene that a panel key should trigger, then rewrites the key's
 * bindings through the gateway. Show lays out the header and a floor picker and hands off to
 * MidFrameLayoutContent, which loads the rooms of the selected floor, seeds the selection from the
 * key's existing bindings and wires the Save button. RefreshRoomList draws room tiles and
 * RefreshSceneList draws the chosen room's scenes. These two methods and the floor dialog share
 * roomList, targetListScene and btnFinish, and each one works out again from the target lists
 * whether Save is enabled. Saving runs off the UI thread: it clears the old bindings, sets the key
 * to scene-trigger mode, adds the new binding, and then reports back through action.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Shared.Common;
using ZigBee.Device;
using System.Threading.Tasks;
using static ZigBee.Device.BindObj;
using Android.Text;

namespace Shared.Phone.UserCenter.DeviceBind
{
    /// <summary>
    /// The Panel passed in is read and changed in place: this page updates its
    /// currentSelectFloorId, bindList and panelMode.
    /// </summary>
    public class AddScenePage : BindCommonLayout
    {
        /// <summary>
        /// Device targets for the save. Each one with a DeviceAddr becomes a BindType 0 entry. The
        /// list is emptied whenever a scene row is picked, and together with targetListScene it
        /// decides whether Save is enabled.
        /// </summary>
        private List<CommonDevice> targetListDevice = new List<CommonDevice>();
        /// <summary>
        /// Scenes to bind on save. A row click replaces its contents with the single clicked scene.
        /// Before any click, it is filled from the key's current bindings, so it can hold more than
        /// one entry.
        /// </summary>
        private List<SceneUI> targetListScene = new List<SceneUI>();
        /// <summary>
        /// The key being configured. Its bindList drives preselection, and after a successful save
        /// it is replaced with the list the gateway returns.
        /// </summary>
        private Panel currentKey;
        /// <summary>
        /// Holds one row per scene of the shown room; it is emptied and refilled by
        /// RefreshSceneList.
        /// </summary>
        private VerticalScrolViewLayout midVerticalScrolViewLayout;
        /// <summary>
        /// Holds one tile per listed room; it is emptied and refilled by RefreshRoomList.
        /// </summary>
        private HorizontalScrolViewLayout btnHorizontalScrolViewLayout;
        /// <summary>
        /// Called on the UI thread after a successful save with the key's new bind list, just
        /// before the page removes itself.
        /// </summary>
        public Action<List<BindListResponseObj>> action;
        /// <summary>
        /// Save button. Its Enable state and color are set together everywhere: black when enabled,
        /// XMUnSelect when disabled.
        /// </summary>
        private Button btnFinish;
        /// <summary>
        /// Shows the selected floor's name. MidFrameLayoutContent sets it from BindInfo and the
        /// floor dialog changes it.
        /// </summary>
        private Button btnFloorText;
        /// <summary>
        /// Maps floor id to display name. Its key order is the order of rows in the floor dialog.
        /// </summary>
        Dictionary<string, string> dicFloor;
        /// <summary>
        /// Rooms of the selected floor, or rooms without a FloorId when the home has no floors. If
        /// none match, it holds a single empty Room.
        /// </summary>
        private List<Room> roomList = new List<Room>();
        /// <summary>
        /// Scenes gathered from every qualifying room in the home. They are used only to seed
        /// targetListScene from the key's bindings.
        /// </summary>
        private List<SceneUI> currentKeyAllRoomSceneList = new List<SceneUI>();
        /// <summary>
        /// Only stores the key. Nothing is drawn until Show is called.
        /// </summary>
        public AddScenePage(Panel key)
        {
            currentKey = key;
        }

        public void Show()
        {
            // The header's back button and its frame share one handler, so tapping either one
            // removes this page from its parent.
            TopFrameLayout(this, Language.StringByID(R.MyInternationalizationString.AddScene));

            // Narrows the title so it ends where the floor selector begins, at X 619.
            btnTitle.Width = Application.GetRealWidth(619);

            EventHandler<MouseEventArgs> mouseEventHandler = (send, e) =>
            {
                this.RemoveFromParent();
            };

            btnBack.MouseUpEventHandler += mouseEventHandler;
            btnBackFrameLayout.MouseUpEventHandler += mouseEventHandler;

            MidFrameLayout(this);
            // Container for the floor name and the drop-down arrow. Its width is set further down
            // depending on whether the home has floors.
            FrameLayout frameLayout = new FrameLayout()
            {
                X = Application.GetRealWidth(619),
            };
            titleFrameLayout.AddChidren(frameLayout);

            btnFloorText = new Button()
            {

                Width = Application.GetRealWidth(173),
                X = Application.GetRealWidth(15),
                Text = Language.StringByID(R.MyInternationalizationString.FirstFloor),
                TextColor =  ZigbeeColor.Current.XMBlack,
                TextSize = 14,
                IsBold = true,
                TextAlignment = TextAlignment.CenterVertical
            };
            frameLayout.AddChidren(btnFloorText);

            FrameLayout frameLayoutFloorIcon = new FrameLayout()
            {
                Width = Application.GetMinReal(127),
                X = Application.GetRealWidth(173)
            };
            frameLayout.AddChidren(frameLayoutFloorIcon);

            Button btnDown = new Button()
            {
                Height = Application.GetMinReal(69),
                Width = Application.GetMinReal(69),
                UnSelectedImagePath = "BindPic/BindDown.png",
                Gravity = Gravity.CenterVertical
            };
            frameLayoutFloorIcon.AddChidren(btnDown);
            // Both the arrow and its frame open the floor dialog, and they react on touch down
            // rather than touch up.
            EventHandler<MouseEventArgs> mouseEventHandlerFloor = (send, e) =>
            {
                SideslipFramelayout();
            };
            btnDown.MouseDownEventHandler += mouseEventHandlerFloor;
            frameLayoutFloorIcon.MouseDownEventHandler += mouseEventHandlerFloor;

            // With no floors, the selector gets zero width, so the floor dialog cannot be opened
            // from it. Otherwise it gets 300 scaled units.
            if (Config.Instance.Home.FloorDics.Count == 0)
            {
                frameLayout.Width = 0;
            }
            else
            {
                frameLayout.Width = Application.GetRealWidth(300);
            }

            // Passes the floor label so the body setup can replace its FirstFloor text with the
            // stored floor name.
            MidFrameLayoutContent(btnFloorText);
        }
        /// <summary>
        /// Lays out the room strip, scene list and Save button, picks the rooms to show, seeds the
        /// selection from the key's bindings, draws the first room, and attaches the save sequence
        /// to Save.
        /// </summary>
        private async void MidFrameLayoutContent(Button btnFloorText)
        {
            FrameLayout frameLayoutBtnHorScrol = new FrameLayout()
            {
                Height = Application.GetRealHeight(205)
            };
            midFrameLayout.AddChidren(frameLayoutBtnHorScrol);
            btnHorizontalScrolViewLayout = new HorizontalScrolViewLayout()
            {
                X = Application.GetRealWidth(58)
            };
            frameLayoutBtnHorScrol.AddChidren(btnHorizontalScrolViewLayout);

            // Placed directly under the 205-high room strip, so the scene list starts where the
            // tiles end.
            midVerticalScrolViewLayout = new VerticalScrolViewLayout()
            {
                Y = frameLayoutBtnHorScrol.Bottom,
                Height = Application.GetRealHeight(1145)
            };
            midFrameLayout.AddChidren(midVerticalScrolViewLayout);

            FrameLayout frameLayoutBtnFinish = new FrameLayout()
            {
                Width = LayoutParams.MatchParent,
                Height = Application.GetRealHeight(127),
                Y = Application.GetRealHeight(1472)
            };
            midFrameLayout.AddChidren(frameLayoutBtnFinish);

            btnFinish = new Button()
            {
                Width = Application.GetRealWidth(907),
                Gravity = Gravity.CenterHorizontal,
                Radius = Convert.ToUInt32(Application.GetRealHeight(127)) / 2,
                TextID = R.MyInternationalizationString.Save,
                BackgroundColor = ZigbeeColor.Current.XMBlack,
                TextColor = ZigbeeColor.Current.XMWhite,
                IsBold = true,
                TextSize = 16
            };
            frameLayoutBtnFinish.AddChidren(btnFinish);
            dicFloor = RenvetoRoomLogic.Current.GetFloorSortList();
            // The floor id is stored on the key so that the room filter below and the floor dialog
            // read the same value. The label then shows that floor's name.
            currentKey.currentSelectFloorId = BindInfo.GetCurrentSelectFloorId();
            btnFloorText.Text = BindInfo.GetCurrentSelectFloorIdName();

            var allRoomList = RenvetoRoomLogic.Current.GetAllListRooms();
            // Example: if the home has floors and the key's floor is "F2", only rooms whose
            // FloorId is "F2" are listed. If the home has no floors, only rooms with a null or
            // empty FloorId are listed.
            if (Config.Instance.Home.FloorDics.Count == 0)
            {
                foreach (var room in allRoomList)
                {
                    if (string.IsNullOrEmpty(room.FloorId))
                    {
                        roomList.Add(room);
                    }
                }

            }
            else
            {
                foreach (var room in allRoomList)
                {
                    if (room.FloorId == currentKey.currentSelectFloorId)
                    {
                        roomList.Add(room);
                    }
                }
            }

            // With no rooms, an empty Room is added as a placeholder so the rest of the setup,
            // including the Finish handler, still runs.
            if (roomList.Count == 0)
            {
                roomList.Add(new Room());
            }
            // Collects scenes from every room in the home, not only this floor. A scene already
            // bound to the key is therefore found even when it belongs to another floor.
            GetALlDispalyRoomSceneList();

            // Adds to targetListScene every collected scene whose Id equals a BindScenesId in the
            // key's bindList, skipping null entries. This runs only when both lists are non-empty.
            if (currentKeyAllRoomSceneList.Count != 0 && currentKey.bindList.Count != 0)
            {
                foreach (var scTemp in currentKeyAllRoomSceneList)
                {
                    var temp = currentKey.bindList.Find((obj) =>
                    {
                        return obj != null && obj.BindScenesId == scTemp.Id;
                    });
                    if (temp != null)
                    {
                        targetListScene.Add(scTemp);
                    }
                }
            }

            // Index 0 always exists because the placeholder above guarantees at least one room.
            Room curRoom = roomList[0];
            int index2 = 0;

            // RefreshRoomList draws the tiles and then shows the first listed room with scenes, or
            // this room if none qualify.
            RefreshRoomList(curRoom, ref index2);
            // Both checks below set Enable and BackgroundColor in every branch, so the later check
            // on the target lists determines the state Save is left in.
            if (roomList[0].ListSceneId.Count == 0)
            {
                btnFinish.Enable = false;
                btnFinish.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
            }
            else
            {
                btnFinish.Enable = true;
                btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
            }

            if (targetListDevice.Count == 0 && targetListScene.Count == 0)
            {
                btnFinish.Enable = false;
                btnFinish.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
            }
            else
            {
                btnFinish.Enable = true;
                btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
            }
            // Runs the save on a worker task. Every UI change is sent back through
            // RunOnMainThread. Each failure path shows a tip and returns, and the paths that start
            // loading re-enable Save and hide loading.
            btnFinish.MouseUpEventHandler += (send, e) =>
             {
                 var isFinish = false;
                 Task.Run(() =>
                 {
                     try
                     {
                         // Checks the selection again at save time. This path returns before
                         // loading starts, so it has nothing to hide.
                         if (targetListDevice.Count == 0 && targetListScene.Count == 0)
                         {
                             Application.RunOnMainThread(() =>
                             {
                                 new Tip()
                                 {
                                     Direction = AMPopTipDirection.Bottom,
                                     CloseTime = 2,
                                     Text = Language.StringByID(R.MyInternationalizationString.BindDeviceTargetIsEmpty)
                                 }.Show(CommonPage.Instance);
                             });
                             return;
                         }

                         Application.RunOnMainThread(() =>
                         {
                             CommonPage.Loading.Start("");
                         });
                         // Existing bindings are cleared only when the key has some. Result 0
                         // means success, and the local bindList is emptied to match. If a later
                         // step fails after this, the clear has already taken effect and bindList
                         // stays empty.
                         if (currentKey.bindList.Count != 0)
                         {
                             var result = RenvetoDeviceBindLogic.Current.ClearBindInfoAsync(currentKey);
                             // A null result or null response data is treated as no gateway reply,
                             // and the tip gets "(5006)" appended.
                             if (result != null && result.clearBindInfoResponseData != null)
                             {
                                 if (result.clearBindInfoResponseData.Result != 0)
                                 {
                                     Application.RunOnMainThread(() =>
                                     {
                                         btnFinish.Enable = true;
                                         btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                                         new Tip()
                                         {
                                             MaxWidth = 150,
                                             Text = Language.StringByID(R.MyInternationalizationString.BindFailed),
                                             Direction = AMPopTipDirection.Up,
                                             CloseTime = 1,
                                         }.Show(btnFinish);
                                         CommonPage.Loading.Hide();
                                     });
                                     return;
                                 }
                                 currentKey.bindList.Clear();
                             }
                             else
                             {
                                 Application.RunOnMainThread(() =>
                                 {
                                     btnFinish.Enable = true;
                                     btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                                     CommonPage.Loading.Hide();
                                     new Tip()
                                     {
                                         Direction = AMPopTipDirection.Bottom,
                                         CloseTime = 2,
                                         Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(5006)"
                                     }.Show(CommonPage.Instance);
                                 });
                                 return;
                             }
                         }

                         // Sets the key to Scene_Trigger mode with 0x06 as given. A null reply
                         // shows a timeout tip with "(120_ 6533)". A reply with a non-zero Status
                         // shows the ChangeBindMode tip. Either way, no binding is added.
                         var configurePermitJoinResponseAllData = RenvetoDeviceBindLogic.Current.ConfigureRenvetoKeyValueAsync(currentKey, Panel.KeyMode.Scene_Trigger, 0x06);
                         if (configurePermitJoinResponseAllData == null || configurePermitJoinResponseAllData.setWritableValueResponData == null)
                         {
                             Application.RunOnMainThread(() =>
                             {
                                 btnFinish.Enable = true;
                                 btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                                 CommonPage.Loading.Hide();
                                 new Tip()
                                 {
                                     Direction = AMPopTipDirection.Bottom,
                                     CloseTime = 2,
                                     Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(120_ 6533)"
                                 }.Show(CommonPage.Instance);
                             });
                             return;
                         }

                         if (configurePermitJoinResponseAllData.setWritableValueResponData.Status != 0)
                         {
                             Application.RunOnMainThread(() =>
                             {
                                 btnFinish.Enable = true;
                                 btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                                 new Tip()
                                 {
                                     Direction = AMPopTipDirection.Bottom,
                                     CloseTime = 2,
                                     Text = Language.StringByID(R.MyInternationalizationString.ChangeBindMode)
                                 }.Show(CommonPage.Instance);
                                 CommonPage.Loading.Hide();
                             });
                             return;
                         }

                         currentKey.panelMode = 0x01;//配置成功，设置成功

                         // The bind request is addressed to the key's own device address and
                         // endpoint. One entry is then added per target.
                         var btdata = new AddBindData();
                         btdata.DeviceAddr = currentKey.DeviceAddr;
                         btdata.Epoint = currentKey.DeviceEpoint;

                         // Device targets become BindType 0 entries with cluster 0x06. Devices
                         // without an address are skipped.
                         foreach (var dev in targetListDevice)
                         {
                             if (dev.DeviceAddr != null)
                             {
                                 var temp2 = new AddBindListObj();
                                 temp2.BindType = 0;
                                 temp2.BindCluster = 0x06;
                                 temp2.BindMacAddr = dev.DeviceAddr;
                                 temp2.BindEpoint = dev.DeviceEpoint;
                                 btdata.BindList.Add(temp2);
                             }
                         }

                         // Scene targets become BindType 1 entries with cluster 0x06 that carry
                         // only the scene id.
                         foreach (var sc in targetListScene)
                         {
                             var temp2 = new AddBindListObj();
                             temp2.BindType = 1;
                             temp2.BindCluster = 0x06;
                             temp2.BindScenesId = sc.Id;
                             btdata.BindList.Add(temp2);
                         }



                         AddedDeviceBindResponseAllData result2 = new AddedDeviceBindResponseAllData();
                         result2 = RenvetoDeviceBindLogic.Current.AddDeviceBindAsync(btdata);
                         // A null reply means no gateway answer and gets "(5001)". Result 0 is
                         // success, 0x01 shows BindFailed, and any other value shows
                         // BindUnknownError.
                         if (result2 != null && result2.addedDeviceBindResponseData != null)
                         {
                             if (result2.addedDeviceBindResponseData.Result == 0)
                             {

                                 // On success, the key takes the gateway's bind list and both
                                 // target lists are emptied before the UI callback. The callback
                                 // passes that list to action and then closes the page.
                                 currentKey.bindList = result2.addedDeviceBindResponseData.BindList;
                                 targetListDevice.Clear();
                                 targetListScene.Clear();
                                 isFinish = true;
                                 Application.RunOnMainThread(() =>
                                 {
                                     if (isFinish == true)
                                     {
                                         if (action != null)
                                         {
                                             action(currentKey.bindList);
                                         }
                                         this.RemoveFromParent();
                                     }
                                     else
                                     {
                                         this.RemoveFromParent();

                                     }
                                     CommonPage.Loading.Hide();
                                     btnFinish.Enable = true;
                                     btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                                 });
                             }
                             else if (result2.addedDeviceBindResponseData.Result == 0x01)
                             {
                                 Application.RunOnMainThread(() =>
                                 {
                                     btnFinish.Enable = true;
                                     btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                                     CommonPage.Loading.Hide();
                                     new Tip()
                                     {
                                         MaxWidth = 150,
                                         Text = Language.StringByID(R.MyInternationalizationString.BindFailed),
                                         Direction = AMPopTipDirection.Up,
                                         CloseTime = 1,
                                     }.Show(btnFinish);
                                 });
                             }
                             else
                             {
                                 Application.RunOnMainThread(() =>
                                 {
                                     btnFinish.Enable = true;
                                     btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                                     CommonPage.Loading.Hide();
                                     new Tip()
                                     {
                                         MaxWidth = 150,
                                         Text = Language.StringByID(R.MyInternationalizationString.BindUnknownError),
                                         Direction = AMPopTipDirection.Up,
                                         CloseTime = 1,
                                     }.Show(btnFinish);
                                 });
                             }
                         }
                         else
                         {
                             Application.RunOnMainThread(() =>
                             {
                                 btnFinish.Enable = true;
                                 btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                                 CommonPage.Loading.Hide();
                                 new Tip()
                                 {
                                     MaxWidth = 150,
                                     Text = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime) + "(5001)",
                                     Direction = AMPopTipDirection.Up,
                                     CloseTime = 1,
                                 }.Show(btnFinish);
                             });
                         }
                     }
                     catch
                     {

                     }
                 });
             };
        }

        /// <summary>
        /// Redraws the room tiles from roomList, listing only rooms that are not marked IsLove and
        /// have at least one scene id. It highlights the first one and shows its scenes. If no room
        /// qualifies, the strip stays empty and the scene list is drawn for the room passed in.
        /// </summary>
        private void RefreshRoomList(Room curRoom, ref int index2)
        {
            // roomList is emptied only inside the floor handler, and that handler refills it
            // before calling here, so this return covers an empty list alone.
            if (roomList.Count == 0)
            {
                return;
            }

            btnHorizontalScrolViewLayout.RemoveAll();

            // These are declared outside the loop, so every tile's click handler shares them to
            // track which tile is highlighted.
            FrameLayout curentOldRoomFrameLayout = null;
            Button curentOldRoom = null;
            int index = 0;

            //摒弃掉爱自由场景
            List<Room> aRomList = new List<Room>();
            for (int i = 0; i < roomList.Count; i++)
            {
                var room = roomList[i];

                if (room.IsLove == true || room.ListSceneId.Count == 0)
                {
                    continue;
                }
                aRomList.Add(room);
            }

            for (int i = 0; i < aRomList.Count; i++)
            {

                var room = aRomList[i];
                // Every pass assigns the first listed room, so after the loop the first tile's
                // room is the one whose scenes are shown.
                curRoom = aRomList[0];
                FrameLayout btnRoomFrameLayout = new FrameLayout()
                {
                    Height = Application.GetMinReal(159),
                    Width = Application.GetMinReal(255),
                    Y = Application.GetRealHeight(23),
                    X = Application.GetRealWidth(5),
                    BackgroundImagePath = "Item/RoomIconBackground.png",
                    BorderWidth = 1
                };
                btnHorizontalScrolViewLayout.AddChidren(btnRoomFrameLayout);
                Button btnRoom = new Button()
                {
                    Height = Application.GetRealHeight(58),
                    Width = Application.GetRealWidth(255),
                    Y = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(14),
                    Text = room.Name,
                    TextSize = 12,
                    TextColor = ZigbeeColor.Current.XMGray3,
                    Gravity = Gravity.Center,
                };
                btnRoomFrameLayout.AddChidren(btnRoom);
                btnRoom.IsSelected = false;

                // The first tile starts with the selected image and white text, but it keeps
                // BorderWidth 1, unlike a tile that has been clicked.
                if (index == 0)
                {
                    btnRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";

                    btnRoom.TextColor = ZigbeeColor.Current.XMWhite;
                    curentOldRoom = btnRoom;
                    curentOldRoomFrameLayout = btnRoomFrameLayout;
                }

                // After the last tile, an empty frame 50 units wide is appended, but only when
                // there are at least four tiles. For example, with 5 rooms it follows index 4;
                // with 3 rooms, index 2 does not pass the check.
                if (index == aRomList.Count - 1 && index > 2)
                {
                    FrameLayout feifei = new FrameLayout()
                    {
                        Height = Application.GetMinReal(159),
                        Width = Application.GetMinReal(50),
                        Y = Application.GetRealHeight(23),
                        X = Application.GetRealWidth(5),
                        BorderWidth = 1
                    };
                    btnHorizontalScrolViewLayout.AddChidren(feifei);
                }

                EventHandler<MouseEventArgs> mouseEventHandler = (sender, e) =>
                {
                    // Moves the white text from the previously highlighted tile to this one, and
                    // the tile is remembered as the new previous one.
                    if (!btnRoom.IsSelected)
                    {
                        if (curentOldRoom != null)
                        {
                            curentOldRoom.TextColor = ZigbeeColor.Current.XMGray3;
                        }
                        curentOldRoom = btnRoom;
                        curentOldRoom.TextColor = ZigbeeColor.Current.XMWhite;
                    }

                    // A clicked tile gets BorderWidth 0, so clicking it again skips this block.
                    // Otherwise, the old tile goes back to border 1 in orange with the plain
                    // image, and this tile takes the selected image.
                    if (btnRoomFrameLayout.BorderWidth == 1)
                    {
                        if (curentOldRoomFrameLayout != null)
                        {
                            curentOldRoomFrameLayout.BorderWidth = 1;
                            curentOldRoomFrameLayout.BorderColor = ZigbeeColor.Current.XMOrange;
                            curentOldRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackground.png";
                        }
                        curentOldRoomFrameLayout = btnRoomFrameLayout;
                        curentOldRoomFrameLayout.BorderWidth = 0;
                        curentOldRoomFrameLayout.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                    }

                    // Assigns to the captured parameter shared by all tile handlers. Save is then
                    // set again, and the target-list check decides its final state.
                    curRoom = room;
                    if (curRoom.ListSceneId.Count == 0)
                    {
                        btnFinish.Enable = false;
                        btnFinish.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                    }
                    else
                    {
                        btnFinish.Enable = true;
                        btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                    }

                    if (targetListDevice.Count == 0 && targetListScene.Count == 0)
                    {
                        btnFinish.Enable = false;
                        btnFinish.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                    }
                    else
                    {
                        btnFinish.Enable = true;
                        btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                    }

                    // Replaces the scene rows with those of the tapped room. The target lists are
                    // kept, so a check mark reappears if the chosen scene is in this room.
                    RefreshSceneList(curRoom);

                };

                btnRoom.MouseUpEventHandler += mouseEventHandler;
                btnRoomFrameLayout.MouseUpEventHandler += mouseEventHandler;
                index++;
            }

            // RefreshSceneList runs after this call, so whenever it reaches its own Save logic,
            // its result is the one that remains.
            BindInfo.FinishDisplay(aRomList, btnFinish);
            RefreshSceneList(curRoom);
        }
        /// <summary>
        /// Rebuilds the scene rows for curRoom and restores check marks from the targets, so a
        /// choice survives switching rooms. A room with no scene ids leaves the list empty and Save
        /// unchanged. Ids that match no scene are dropped, and if none match, Save is disabled.
        /// </summary>
        private void RefreshSceneList(Room curRoom)
        {
            midVerticalScrolViewLayout.RemoveAll();

            if (curRoom.ListSceneId.Count == 0)
            {
                return;
            }

            // Holds the check mark that is currently visible. It is local, so it resets on every
            // redraw and is found again from the targets.
            Button oldScene = null;
            int index = 0;
            List<SceneUI> SceneUIList = GetMatchSceneUIList(curRoom);
            if (SceneUIList.Count == 0)
            {
                btnFinish.Enable = false;
                btnFinish.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                return;
            }

            foreach (var scene in SceneUIList)
            {
                FrameLayout btnBindFrameLayout = new FrameLayout()
                {
                    Height = Application.GetRealHeight(150),
                    BackgroundColor = ZigbeeColor.Current.XMWhite
                };
                midVerticalScrolViewLayout.AddChidren(btnBindFrameLayout);
                Button btnBindIcon = new Button()
                {
                    X = Application.GetMinRealAverage(58),
                    Y = Application.GetMinRealAverage(46),
                    Width = Application.GetMinReal(81),
                    Height = Application.GetMinReal(81),
                    UnSelectedImagePath = "Scene/SceneIcon.png",

                };
                btnBindFrameLayout.AddChidren(btnBindIcon);
                Button btnBindName = new Button()
                {
                    Width = Application.GetRealWidth(790),
                    X = btnBindIcon.Right + Application.GetRealWidth(20),
                    TextColor = ZigbeeColor.Current.TextBlack,
                    TextAlignment = TextAlignment.Left,
                    TextSize = 15,
                };
                btnBindFrameLayout.AddChidren(btnBindName);

                Button btnChoose = new Button()
                {
                    Width = Application.GetMinReal(60),
                    Height = Application.GetMinReal(60),
                    X = Application.GetRealWidth(942),
                    Y = Application.GetRealHeight(35),
                    SelectedImagePath = "DoorLock/SelectedIcon.png",
                    Visible = false
                };
                btnBindFrameLayout.AddChidren(btnChoose);

                Button btnRowLine = new Button()
                {
                    Y = btnBindFrameLayout.Height - 1,
                    X = btnBindIcon.Right + Application.GetRealWidth(20),
                    Width = Application.GetRealWidth(849),
                    Height = 1,
                    BackgroundColor = ZigbeeColor.Current.XMRowLine
                };
                btnBindFrameLayout.AddChidren(btnRowLine);

                // Hides the divider of the row whose index equals the room's last scene-id
                // position. For example, with 3 ids this is row index 2.
                if (index == curRoom.ListSceneId.Count - 1)
                {
                    btnRowLine.Visible = false;
                }
                // Scenes without a name are listed under the localized Unknown text.
                if (scene.Name == null)
                {
                    btnBindName.Text = Language.StringByID(R.MyInternationalizationString.Unknown);
                }
                else
                {
                    btnBindName.Text = scene.Name;
                }

                // While nothing is chosen, rows bound in the key's bindList are checked and added
                // to targetListScene, so the first redraw fills the targets. Otherwise, rows are
                // checked by matching Id against the existing targets, which stay unchanged.
                if (targetListDevice.Count == 0 && targetListScene.Count == 0)
                {
                    foreach (var key in currentKey.bindList)
                    {
                        if (scene.Id == key.BindScenesId)
                        {
                            btnChoose.IsSelected = true;
                            btnChoose.Visible = true;
                            oldScene = btnChoose;
                            targetListScene.Add(scene);
                        }
                    }
                }
                else
                {
                    foreach (var key in targetListScene)
                    {
                        if (scene.Id == key.Id)
                        {
                            btnChoose.IsSelected = true;
                            btnChoose.Visible = true;
                            oldScene = btnChoose;
                        }
                    }
                }

                // Single selection. When the key has any binding and the tapped row is already
                // checked, a BindExist tip is shown and nothing changes. Tapping a checked row
                // never unchecks it, so the choice can only be replaced.
                EventHandler<MouseEventArgs> mouseEventHandler = (send, e) =>
                {
                    if (currentKey.bindList.Count != 0)
                    {
                        if (btnChoose.IsSelected)
                        {
                            new Tip()
                            {
                                MaxWidth = 150,
                                Text = Language.StringByID(R.MyInternationalizationString.BindExist),
                                Direction = AMPopTipDirection.Up,
                                CloseTime = 1,
                            }.Show(btnBindName);

                            return;
                        }
                    }
                    if (!btnChoose.IsSelected)
                    {
                        if (oldScene != null)
                        {
                            oldScene.IsSelected = false;
                            oldScene.Visible = false;

                        }
                        oldScene = btnChoose;
                        oldScene.IsSelected = true;
                        oldScene.Visible = true;
                        // Emptying both lists before the add leaves exactly one target. This drops
                        // any device target and any scene picked in another room or on another
                        // floor.
                        targetListDevice.Clear();
                        targetListScene.Clear();
                        targetListScene.Add(scene);
                    }

                    if (targetListDevice.Count == 0 && targetListScene.Count == 0)
                    {
                        btnFinish.Enable = false;
                        btnFinish.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                    }
                    else
                    {
                        btnFinish.Enable = true;
                        btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                    }
                };
                // The row, icon, name and check mark share one handler, so a tap anywhere on the
                // row selects the scene.
                btnBindFrameLayout.MouseUpEventHandler += mouseEventHandler;
                btnBindIcon.MouseUpEventHandler += mouseEventHandler;
                btnBindName.MouseUpEventHandler += mouseEventHandler;
                btnChoose.MouseUpEventHandler += mouseEventHandler;
                index++;
            }

            // Sets Save from the target lists after the seeding above. When this is the first
            // redraw and a bound scene is in this room, Save is enabled.
            if (targetListDevice.Count == 0 && targetListScene.Count == 0)
            {
                btnFinish.Enable = false;
                btnFinish.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
            }
            else
            {
                btnFinish.Enable = true;
                btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
            }

        }
        /// <summary>
        /// 侧滑楼层控件
        /// </summary>
        private void SideslipFramelayout()
        {
            // Opens a floor picker in a dialog. The full-screen transparent layer behind the side
            // panel closes the dialog when it is tapped.
            Dialog dialog = new Dialog();
            dialog.Show();
            FrameLayout frameLayout = new FrameLayout()
            {
                BackgroundColor = 0
            };
            dialog.AddChidren(frameLayout);
            frameLayout.MouseUpEventHandler += (sender, e) =>
            {
                dialog.Close();
            };

            // Side panel anchored under the header at X 596. Its height is set after the loop,
            // based on the number of floors.
            FrameLayout frameLayoutSideslip = new FrameLayout()
            {
                Width = Application.GetMinReal(449),
                Y = Application.GetRealHeight(161),
                X = Application.GetRealWidth(596),
                BackgroundImagePath = "DoorLock/SideslipPic.png"
            };
            frameLayout.AddChidren(frameLayoutSideslip);
            Button btnSideslip = new Button()
            {
                Width = Application.GetRealWidth(200),
                Height = Application.GetRealHeight(58),
                X = Application.GetRealWidth(81),
                Y = Application.GetRealHeight(81),
                TextColor = ZigbeeColor.Current.XMBlack,
                TextSize = 14,
                IsBold = true,
                TextAlignment = TextAlignment.Left,
                TextID = R.MyInternationalizationString.SelectFloor
            };
            frameLayoutSideslip.AddChidren(btnSideslip);

            VerticalScrolViewLayout verticalScrolViewLayout = new VerticalScrolViewLayout()
            {
                Height = Application.GetRealHeight(600),
                Y = btnSideslip.Bottom + Application.GetRealHeight(45),
            };
            frameLayoutSideslip.AddChidren(verticalScrolViewLayout);

            // floorIdNumber counts rows for the panel height. oldbutton and oldbuttonText are
            // shared by all row handlers and start as null, even though the current floor's row is
            // already highlighted.
            int floorIdNumber = 0;
            Button oldbutton = null;
            Button oldbuttonText = null;
            foreach (string floorId in dicFloor.Keys)
            {
                floorIdNumber++;
                RowLayout BtnMethod = new RowLayout()
                {
                    Height = Application.GetRealHeight(152),
                    LineColor = ZigbeeColor.Current.XMRowLine,
                    X = Application.GetRealWidth(81)
                };
                verticalScrolViewLayout.AddChidren(BtnMethod);
                Button btnMethodPhoto = new Button()
                {
                    Width = Application.GetMinReal(81),
                    Height = Application.GetMinReal(81),
                    Gravity = Gravity.CenterVertical,
                    UnSelectedImagePath = "Floor/Floor.png",
                    SelectedImagePath = "Floor/FloorSelected.png"
                };
                BtnMethod.AddChidren(btnMethodPhoto);

                Button btnMethodText = new Button()
                {
                    Width = Application.GetRealWidth(311),
                    Height = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(92),
                    Gravity = Gravity.CenterVertical,
                    TextColor = ZigbeeColor.Current.XMGray3,
                    TextSize = 14,
                    TextAlignment = TextAlignment.Left,
                    Text = dicFloor[floorId]
                };
                BtnMethod.AddChidren(btnMethodText);
                // The row for the key's current floor gets the selected icon and black bold text.
                if (currentKey.currentSelectFloorId == floorId)
                {
                    btnMethodPhoto.IsSelected = true;
                    btnMethodPhoto.IsBold = true;
                    btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                }
                // A per-row copy of the id, so each handler compares against and stores its own
                // floor.
                var curFloorId = floorId;
                EventHandler<MouseEventArgs> mouseEventHandler = (sender, e) =>
                 {
                     // Tapping the floor already selected returns without closing the dialog or
                     // reloading anything.
                     if (currentKey.currentSelectFloorId == curFloorId)
                     {
                         return;
                     }
                     // Stores the new floor on the key. roomList is emptied here and refilled for
                     // that floor below.
                     currentKey.currentSelectFloorId = curFloorId;
                     btnFloorText.Text = dicFloor[floorId];
                     roomList.Clear();
                     // Moves the highlight to the tapped row's text and remembers it in the shared
                     // variables. The dialog closes at the end anyway.
                     if (!btnMethodText.IsSelected)
                     {
                         if (oldbutton != null)
                         {
                             oldbutton.IsSelected = false;
                         }
                         if (oldbuttonText != null)
                         {
                             oldbuttonText.TextColor = ZigbeeColor.Current.XMGray3;
                         }
                         oldbutton = btnMethodText;
                         oldbuttonText = btnMethodText;
                         btnMethodText.IsSelected = true;
                         oldbuttonText.TextColor = ZigbeeColor.Current.XMBlack;
                         oldbuttonText.IsBold = true;
                     }

                     // Unlike the first load, this keeps only rooms whose FloorId equals the
                     // selected floor. An empty result gets a placeholder Room so RefreshRoomList
                     // has a room to show.
                     var allRoomList = RenvetoRoomLogic.Current.GetAllListRooms();
                     foreach (var room in allRoomList)
                     {
                         if (room.FloorId == currentKey.currentSelectFloorId)
                         {
                             roomList.Add(room);
                         }
                     }
                     Room curRoom = new Room();
                     if (roomList.Count != 0)
                     {
                         curRoom = roomList[0];
                     }
                     else
                     {
                         curRoom = new Room();
                         roomList.Add(curRoom);
                     }
                     int index2 = 0;
                     RefreshRoomList(curRoom, ref index2);


                     // A floor change does not clear the targets, so a scene picked on another
                     // floor stays the save target and keeps Save enabled.
                     if (targetListDevice.Count == 0 && targetListScene.Count == 0)
                     {
                         btnFinish.Enable = false;
                         btnFinish.BackgroundColor = ZigbeeColor.Current.XMUnSelect;
                     }
                     else
                     {
                         btnFinish.Enable = true;
                         btnFinish.BackgroundColor = ZigbeeColor.Current.XMBlack;
                     }
                     dialog.Close();
                 };
                btnMethodPhoto.MouseUpEventHandler += mouseEventHandler;
                BtnMethod.MouseUpEventHandler += mouseEventHandler;
                btnMethodText.MouseUpEventHandler += mouseEventHandler;
            }

            // No floors gives zero height. From one to four floors, the height is 180 plus 150 per
            // floor; for example, 3 floors give GetRealHeight(180) plus 3 times
            // GetRealHeight(150). More than four floors use a fixed 780 and scroll.
            if (floorIdNumber == 0)
            {
                frameLayoutSideslip.Height = 0;
            }
            else if (floorIdNumber <= 4 && floorIdNumber > 0)
            {
                frameLayoutSideslip.Height = Application.GetRealHeight(180) + floorIdNumber * Application.GetRealHeight(150);
            }
            else
            {
                frameLayoutSideslip.Height = Application.GetMinReal(780);
            }
        }
        /// <summary>
        /// Rebuilds the field from every room in the home, whatever its floor. It skips IsLove
        /// rooms and rooms without scene ids, and drops ids that match no scene. The local roomList
        /// hides the field of the same name, so the page's room list is untouched. It returns the
        /// field itself.
        /// </summary>
        private List<SceneUI> GetALlDispalyRoomSceneList()
        {
            currentKeyAllRoomSceneList.Clear();
            var roomList = RenvetoRoomLogic.Current.GetAllListRooms();

            foreach (var room in roomList)
            {
                if (room.IsLove == true || room.ListSceneId.Count == 0)
                {
                    continue;
                }
                else
                {
                    foreach (var sceneId in room.ListSceneId)
                    {
                        var scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(sceneId);
                        if (scene != null)
                        {
                            currentKeyAllRoomSceneList.Add(scene);
                        }
                    }
                }
            }

            return currentKeyAllRoomSceneList;
        }
        /// <summary>
        /// Returns a new list in ListSceneId order, skipping ids that match no scene, so it can be
        /// shorter than the room's id list.
        /// </summary>
        private List<SceneUI> GetMatchSceneUIList(Room curRoom)
        {
            List<SceneUI> curRoomSceneList = new List<SceneUI>();
            foreach (var sceneId in curRoom.ListSceneId)
            {

                var scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(sceneId);
                if (scene != null)
                {
                    curRoomSceneList.Add(scene);
                }
            }

            return curRoomSceneList;
        }
    }
}
