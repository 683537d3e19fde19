/*
 * Lists the rooms of one floor, each row opening a room view and, unless the room is shared,
 * offering edit and delete. ShowForm stores the floor key, titles the form with the floor's name
 * and, for users with AuthorityNo 1 or 2 in a non-template home, adds a button for new rooms.
 * InitRoomListRow rebuilds all rows from the floor's sorted rooms and is called again from
 * FormActionAgainEvent.
 */
using System;
using int32_t = System.Int32;

// ReSharper disable once CheckNamespace
namespace Shared.Phone.UserCenter.Residence
{
    /// <summary>
    /// 楼层房间列表
    /// </summary>
    public class FloorListRoomForm : EditorCommonForm
    {
        private VerticalListControl listView;
        /// <summary>
        /// Floor key used both for the title lookup and for fetching the floor's rooms on every
        /// rebuild.
        /// </summary>
        private string floorKeys = string.Empty;

        public void ShowForm(string i_floor)
        {
            this.floorKeys = i_floor;

            this.SetTitleText(Shared.Common.Config.Instance.Home.FloorDics[i_floor]);

            // 如果有编辑权限，就具有编辑功能
            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                if (!Shared.Common.Config.Instance.Home.IsShowTemplate)
                {
                    // 如果不是样板房，才可以添加新的配房
                    var addButton = new MostRightIconControl(69, 69);
                    addButton.UnSelectedImagePath = "Item/Add.png";
                    this.topFrameLayout.AddChidren(addButton);
                    addButton.InitControl();
                    addButton.ButtonClickEvent += (sender, e) =>
                    {
                        var form = new AddNewRoomForm();
                        form.AddForm(i_floor);
                    };
                }
            }

            this.InitMiddleFrame();
        }

        private void InitMiddleFrame()
        {
            this.ClearBodyFrame();
            this.listView = new VerticalListControl(29);
            // The list starts 6 units above the body and is 6 units taller, so its bottom still
            // lines up with the body.
            this.listView.Y = Application.GetRealHeight(-6);
            this.listView.Height = this.bodyFrameLayout.Height + Application.GetRealHeight(6);
            this.listView.BackgroundColor = UserCenterColor.Current.White;
            this.bodyFrameLayout.AddChidren(this.listView);

            this.InitRoomListRow(); // 初始化配房列表
        }

        private void InitRoomListRow()
        {
            var listRoom = RenvetoRoomLogic.Current.GetFloorSortRoom(this.floorKeys, true);
            // Rows are removed before re-adding so a repeated call does not duplicate them; the
            // height is reset before AdjustRealHeight recomputes it.
            this.listView.RemoveAll();
            this.listView.Height = this.bodyFrameLayout.Height + Application.GetRealHeight(6);
            for (int32_t i = 0; i < listRoom.Count; i++)
            {
                // The last row gets no bottom line; with three rooms, rows 0 and 1 get one and row
                // 2 does not.
                this.AddRoomRow(listRoom[i], i != listRoom.Count - 1);
            }

            this.listView.AdjustRealHeight(Application.GetRealHeight(23), true);
        }

        /// <summary>
        /// Builds one room row in which the icon, name and arrow open the room view; edit and
        /// delete controls follow unless the room is shared.
        /// </summary>
        private void AddRoomRow(Shared.Common.Room room, bool addLine)
        {
            // 一个配房
            var frameRow = new RowLayoutControl(this.listView.rowSpace / 2);
            this.listView.AddChidren(frameRow);

            // 左边的图标
            var icon = frameRow.frameTable.AddLeftIcon(81);
            icon.UnSelectedImagePath = "Item/RoomIconSelected.png";

            // 配房名称
            var txtName = frameRow.frameTable.AddLeftCaption(room.Name, 600, true);
            txtName.TextSize = 15;
            frameRow.frameTable.AddRightArrow();
            if (addLine)
            {
                frameRow.frameTable.AddBottomLine();
            }

            frameRow.frameTable.ButtonClickEvent += (sender, e) =>
            {
                var form = new LookRoomSettionForm();
                form.AddForm(room);
            };

            // 如果是共享房间过后就不显示编辑按钮
            if (room.IsSharedRoom)
            {
                // Shared rooms stop here, without edit or delete controls.
                return;
            }

            var editorButton = frameRow.AddEditorControl(true);

            editorButton.ButtonClickEvent += (sender, e) =>
            {
                var editorForm = new EditorRoomInforForm();
                editorForm.AddForm(room);
            };

            // Template homes keep the edit control, relabelled, and get no delete control.
            if (Shared.Common.Config.Instance.Home.IsShowTemplate)
            {
                editorButton.Text = Language.StringByID(R.MyInternationalizationString.uSearch1);
                return;
            }

            var deleteButton = frameRow.AddDeleteControl();
            deleteButton.ButtonClickEvent += (sender, e) =>
            {
                this.ShowMassage(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.uDeleteRoomMsg), () =>
                {
                    // After removal the row is taken out and the list height recomputed; the
                    // gateway is updated only when the room held devices.
                    RenvetoRoomLogic.Current.RemoveRoom(room.Id, true);
                    frameRow.RemoveFromParent();
                    this.listView.AdjustRealHeight(Application.GetRealHeight(23), true);
                    if (room.ListDevice.Count > 0)
                    {
                        // 如果里面拥有设备快捷方式，才需要发送到网关，如果对应的数据会自动删除
                        RenvetoRoomLogic.Current.SetRoomInfoToGateway();
                    }
                });
            };
        }

        public override int32_t FormActionAgainEvent()
        {
            // Rebuilds the rows from current data on each call, so added, renamed or deleted rooms
            // appear; returns 1.
            this.InitRoomListRow();
            return 1;
        }
    }
}
