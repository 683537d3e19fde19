/*
 * Provides the left-drawer room list as a single shared instance, created on first access and
 * placed in the page's left view. The first RefreshListRoom builds the whole form. Later calls
 * rebuild only the top bar and the room grid. The top bar picks the current floor, and the grid
 * lays out that floor's rooms two per row with a favourite room first. Users with authority 1 or 2
 * also get a card for unallocated devices. Each room card is kept by room id, so RefreshRoomInfo
 * can update one card after a device status change.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.Category;
using Shared.Phone.Device;
using Shared.Phone.MainPage.Controls;
using Shared.Phone.UserCenter;
using Shared.Phone.UserView;

namespace Shared.Phone.MainPage {
    public class LeftListRoomViewFrom : EditorCommonForm {
        /// <summary>
        /// Created lazily by Instance and never replaced once set.
        /// </summary>
        private static LeftListRoomViewFrom roomManagement;
        public static LeftListRoomViewFrom Instance {
            get {
                if (roomManagement == null) {
                    roomManagement = new LeftListRoomViewFrom ();
                    //上下文文件已经加载，所以现在不能直接加载小界面了，所以用这种方式实例化
                    CommonPage.Instance.AddLeftView (roomManagement);
                }
                return roomManagement;
            }
        }

        private bool isInitFinish = false;
        private VerticalFrameControl listView;
        string curFloorId = string.Empty;

        /// <summary>
        /// Order matters. InitTopFrame sets curFloorId, and InitBodyFrameLayout creates
        /// bodyFrameLayout. InitMiddleFrame needs both, because it sizes the list from that layout
        /// and fills it for the chosen floor.
        /// </summary>
        void ShowForm () {
            //===開啟TopFrame數據
            InitTopFrame ();
            //===開啟MiddleFrame數據
            InitBodyFrameLayout ();
            //==開啟BottomFrame數據
            InitMiddleFrame ();
        }

        void InitTopFrame () {
            //===創建FrameLayout
            InitTopFrameLayout ();

            //='標題名稱'
            SetTitleText (Language.StringByID (R.MyInternationalizationString.RoomList));

            //===' Top'欄返回按鈕事件
            BackViewControl btn = GetBackButton ();
            // The back handler is cleared first because InitTopFrame runs again on every refresh,
            // and handlers would otherwise pile up.
            btn.ButtonClickEvent = null;
            btn.ButtonClickEvent += (object sender, MouseEventArgs e) => {
                //===還原'LeftView'
                CommonPage.Instance.CloseLeftMenu ();
            };

            //===获取楼层列表
            Dictionary<string, string> dicFloor = RenvetoRoomLogic.Current.GetFloorSortList ();
            // With no floors, the floor switcher is left out and curFloorId keeps its value, which
            // RefreshListRoom clears when the home has no floors.
            if (dicFloor.Count == 0) {
                return;
            }
            // Only the first key is taken, so each rebuild of the top bar resets the view to the
            // first floor in sort order.
            foreach (var item in dicFloor.Keys) {
                curFloorId = item;
                break;
            }

            //===右边楼层切换
            var btnRight = new MostRightIconControl (69, 69);
            btnRight.UnSelectedImagePath = "Item/Drop_Down.png";
            topFrameLayout.AddChidren (btnRight);
            btnRight.InitControl ();

            var txtFloor = new NormalViewControl (200, 69, true);
            txtFloor.Gravity = Gravity.CenterVertical;
            // The floor label is 200 units wide and right-aligned, and it ends where the drop-down
            // icon begins.
            txtFloor.X = btnRight.X + btnRight.btnIcon.X - Application.GetRealWidth (200);
            txtFloor.TextAlignment = TextAlignment.CenterRight;
            txtFloor.Text = RenvetoResidenceLogic.Current.GetFloorNameById (curFloorId);
            topFrameLayout.AddChidren (txtFloor);
            //===添加'按鈕'事件
            btnRight.ButtonClickEvent += (object sender, MouseEventArgs e) => {
                SelectFloorForm form = new SelectFloorForm ();
                form.CurFloorId = curFloorId;
                this.AddChidren (form);
                form.CurFloorId = curFloorId;
                form.Init (599, 161, Device.CommonForm.Direction.Right);
                // Picking a floor updates the current floor and its label, then rebuilds only the
                // room grid.
                form.FloorAction += (string floorId) => {
                    curFloorId = floorId;
                    txtFloor.Text = dicFloor [floorId];
                    RefreshBodyFrame ();
                };
            };
        }

        void InitMiddleFrame () {
            //===創建根據內容決定高度的ListView
            listView = new VerticalFrameControl (0);
            listView.Height = bodyFrameLayout.Height;
            listView.Width = bodyFrameLayout.Width;
            bodyFrameLayout.AddChidren (listView);
            //===初始化 btnDeviceTable
            RefreshBodyFrame ();
        }

        /// <summary>
        /// 刷新 房間列表
        /// </summary>
        public void RefreshListRoom () {
            // With no floors, the floor id is cleared so the grid uses an empty floor id.
            if (Config.Instance.Home.FloorDics.Count == 0) {
                curFloorId = string.Empty;
            }
            //==先关闭未分配的房间界面
            CloseUnallocatedRoomForm ();

            // The first call builds everything and returns. The later lines only redo the top bar
            // and the grid, because the list view already exists.
            if (!isInitFinish) {
                ShowForm ();
                isInitFinish = true;
                return;
            }

            this.topFrameLayout.RemoveAll ();
            InitTopFrame ();
            //===初始化 btnDeviceTable
            RefreshBodyFrame ();
        }

        public bool CanClick = true;

        /// <summary>
        /// 創建RefreshBody,用於刷新View
        /// </summary>
        void RefreshBodyFrame () {
            // The table height is reset to a small value so AdjustTableHeight at the end can size
            // it to the new cards. The map is cleared so it never points at removed cards.
            this.listView.frameTable.RemoveAll ();
            this.listView.frameTable.Height = Application.GetRealHeight (100);
            dicCardControl.Clear ();
            List<Room> roomList = RenvetoRoomLogic.Current.GetFloorSortRoom (curFloorId,true);

            var loveRoom = RenvetoRoomLogic.Current.GetLoveRoom ();
            // The favourite room is always placed first, ahead of the floor's rooms.
            roomList.Insert (0, loveRoom);
            int newX = GetPictrueRealSize (43);
            int newY = GetPictrueRealSize (58);
            int index = 0;
            foreach (Room room in roomList) {
                index++;

                Controls.ListRoomCardControl itemLay = new Controls.ListRoomCardControl ();
                itemLay.X = newX;
                itemLay.Y = newY;
                //===將View加入'Container'內
                this.listView.frameTable.AddChidren (itemLay);
                itemLay.InitControl (room);

                dicCardControl [room.Id] = itemLay;

                // The layout is two columns. Example: card 1 sits at (43, 58), and index 1 moves X
                // to its right edge plus 3. Card 2 sits there, and index 2 resets X to 43 and
                // moves Y to card 2's bottom plus 14. After the loop, newX and newY point at the
                // next free slot.
                newX = (index % 2 == 0) ? (GetPictrueRealSize (43)) : (itemLay.Right + GetPictrueRealSize (3));
                if (index >= 2 && index % 2 == 0) {
                    newY = itemLay.Bottom + GetPictrueRealSize (14);
                }

                itemLay.ButtonClickEvent += (object sender, MouseEventArgs e) => {
                    // CanClick is public and lets other code block room taps.
                    if (CanClick == false) {
                        return;
                    }
                    CommonPage.Instance.CloseLeftMenu ();
                    // The drawer closes first. The room switch runs on the main thread after a 300
                    // ms pause on a background thread.
                    RenvetoThreadLogic.Current.RunThread (() => {
                        System.Threading.Thread.Sleep (300);
                        RenvetoThreadLogic.Current.RunMain (() => {
                            // If the room is on another floor, the current floor and main-page
                            // room are set and the user page is refreshed. The method then returns
                            // without selecting the room page.
                            if(room.FloorId != string.Empty){
                                if(Config.Instance.Home.CurrentFloorId != room.FloorId){
                                    Config.Instance.Home.CurrentFloorId = room.FloorId;
                                    RenvetoRoomLogic.Current.NowMainPageRoom = room;
                                    UserPage.Instance.ReFreshControl();
                                    return;
                                }
                            }
                            // The null-conditional skips the selection when the home page instance
                            // does not exist.
                            HomeMainPageForm.Instance?.SetRoomPageViewSelect (room);
                        }, ShowErrorMode.YES);
                    }, ShowErrorMode.YES);
                };
            }

            //初始化房间添加操作
            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2) {
                // The unallocated card fills the slot after the last room, so it continues the
                // two-column grid.
                InitRoomCardControl (newX, newY);
            }

            this.listView.AdjustTableHeight ();
        }

        void InitRoomCardControl (Int32 XX, Int32 YY) {
            //==顯示區域
            var itemLay = new FrameLayoutStatuControl (0);
            itemLay.X = XX;
            itemLay.Y = YY;
            itemLay.Width = GetPictrueRealSize (495);
            itemLay.Height = GetPictrueRealSize (354);
            this.listView.frameTable.AddChidren (itemLay);

            //=== 區域底色
            var btnBack = new NormalViewControl (itemLay.Width, itemLay.Height, false);
            btnBack.UnSelectedImagePath = "Room/RoomCardView.png";
            itemLay.AddChidren (btnBack, ChidrenBindMode.NotBind);

            //=== '虛線'
            var btnSelectAll = new NormalViewControl (GetPictrueRealSize (467), GetPictrueRealSize (4 + 303 + 4), false);
            btnSelectAll.Gravity = Gravity.CenterHorizontal;
            btnSelectAll.Radius = (uint) GetPictrueRealSize (29);
            btnSelectAll.BackgroundColor = ZigbeeColor.Current.GXCBlackBackgroundColor3;
            itemLay.AddChidren (btnSelectAll, ChidrenBindMode.BindEvent);

            //=== '圖標按鈕'
            var btnIcon = new PicViewControl (92, 72, true);
            btnIcon.X = GetPictrueRealSize (129);
            btnIcon.Y = GetPictrueRealSize (141);
            btnIcon.UnSelectedImagePath = "Room/NoNameRoom.png";
            itemLay.AddChidren (btnIcon, ChidrenBindMode.BindEvent);

            //=== '房間名稱'
            var btnText = new NormalViewControl (250, 84, true);
            btnText.X = GetPictrueRealSize (244);
            btnText.Y = GetPictrueRealSize (131);
            btnText.IsBold = true;
            btnText.TextColor = UserCenterColor.Current.White;
            btnText.TextID = R.MyInternationalizationString.Unallocated;
            itemLay.AddChidren (btnText, ChidrenBindMode.BindEvent);

            itemLay.ButtonClickEvent += (object sender, MouseEventArgs e) => {
                if (CanClick == false) {
                    return;
                }
                // The form is kept in a field so CloseUnallocatedRoomForm can close it, and its
                // close event clears the field again.
                unalloctedRoom = new UnallocatedRoomForm ();
                this.AddChidren (unalloctedRoom);
                unalloctedRoom.ShowForm ();
                unalloctedRoom.FormCloseEvent += () => {
                    unalloctedRoom = null;
                };
            };
        }

        UnallocatedRoomForm unalloctedRoom;
        public void CloseUnallocatedRoomForm () {
            // Safe to call when no form is open. RefreshListRoom calls it so a stale form does not
            // outlive a rebuild.
            unalloctedRoom?.CloseForm ();
            unalloctedRoom = null;
        }

        /// <summary>
        /// 刷新 房間界面信息（发生在刷新设备状态后）
        /// </summary>
        public void RefreshRoomInfo (Room room) {
            // Only rooms that got a card in the last grid rebuild are updated. Other rooms are
            // ignored.
            if (dicCardControl.ContainsKey (room.Id)) {
                dicCardControl [room.Id].RefreshControl ();
            }
        }

        /// <summary>
        /// Keyed by room id. A repeated id keeps only the last card built for it.
        /// </summary>
        Dictionary<String, Controls.ListRoomCardControl> dicCardControl = new Dictionary<string, Controls.ListRoomCardControl> ();
    }
}
