/*
 * Shows a "caption: room" row and lets the user pick a different room. Each InitControl overload
 * finds a room from an id, a gateway, a device or the first device of a list. DoInitControl then
 * builds the room text and the private InitControl adds the two labels. Tapping the row opens a
 * bottom room list. The chosen id is stored in RoomKey, shown in the label, passed to
 * SelectRoomEvent and then written to the gateway through SetRoomInfoToGateway. RefreshControl
 * changes the shown room without that round trip.
 */
namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 选择区域的控件
    /// </summary>
    public class BelongAreaControl : FrameRowControl
    {
        /// <summary>
        /// Id of the room currently shown; it stays empty when no room was found.
        /// </summary>
        public string RoomKey = string.Empty;

        /// <summary>
        /// Raised with the new room id after the user picks a room; cleared in RemoveFromParent.
        /// </summary>
        public System.Action<string> SelectRoomEvent;

        NormalViewControl btnTextView;

        public BelongAreaControl(int i_ChidrenYaxis = 0) : base(i_ChidrenYaxis)
        {

        }

        public void InitControl(string i_caption, string i_roomId)
        {
            Shared.Common.Room room = RenvetoRoomLogic.Current.GetRoomById(i_roomId);
            DoInitControl(i_caption, room);
        }

        public void InitControl(string i_caption, ZigBee.Device.ZbGateway i_gateway)
        {
            Shared.Common.Room room = RenvetoRoomLogic.Current.GetRoomByGateway(i_gateway);
            DoInitControl(i_caption, room);
        }

        public void InitControl(string i_caption, ZigBee.Device.CommonDevice i_device)
        {
            Shared.Common.Room room = RenvetoRoomLogic.Current.GetRoomByDevice(i_device);
            DoInitControl(i_caption, room);
        }

        /// <summary>
        /// Only the first device is used to find the room, so the list must hold at least one
        /// element.
        /// </summary>
        public void InitControl(string i_caption, System.Collections.Generic.List<ZigBee.Device.CommonDevice> i_listDevice)
        {
            Shared.Common.Room room = RenvetoRoomLogic.Current.GeteRealDeviceRoom(i_listDevice[0]);
            DoInitControl(i_caption, room);
        }

        private void DoInitControl(string i_caption, Shared.Common.Room i_Room)
        {
            // A null room shows the uDeviceNotAssignedRoom string and is passed as not shared, so
            // the row still gets an arrow and a click handler.
            if (i_Room == null)
            {
                InitControl(i_caption, Language.StringByID(R.MyInternationalizationString.uDeviceNotAssignedRoom), false);
            }
            else
            {
                string strRoom = i_Room.Name;
                RoomKey = i_Room.Id;
                // Example: a room named "Kitchen" whose FloorId maps to "1F" in FloorDics is shown
                // as "1F Kitchen"; without that entry only "Kitchen" appears.
                if (Shared.Common.Config.Instance.Home.FloorDics.ContainsKey(i_Room.FloorId))
                {
                    strRoom = Shared.Common.Config.Instance.Home.FloorDics[i_Room.FloorId] + " " + strRoom;
                }
                InitControl(i_caption, strRoom, i_Room.IsSharedRoom);
            }
        }

        private void InitControl(string i_caption, string i_RoomName, bool IsSharedRoom)
        {
            NormalViewControl btnCaption = new NormalViewControl(270, 58, true);
            btnCaption.X = ControlCommonResourse.XXLeft;
            btnCaption.Gravity = Gravity.CenterVertical;
            btnCaption.Text = $"{i_caption}：";
            AddChidren(btnCaption);
            btnTextView = new NormalViewControl(700, true);
            btnTextView.X = Application.GetRealWidth(294);
            btnTextView.Gravity = Gravity.CenterVertical;
            btnTextView.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnTextView.Text = i_RoomName;
            AddChidren(btnTextView);
            // chidrenYaxis comes from the constructor argument and moves both labels down by that
            // amount.
            if (chidrenYaxis != 0)
            {
                btnCaption.Y = btnCaption.Y + chidrenYaxis;
                btnTextView.Y = btnTextView.Y + chidrenYaxis;
            }

            // Shared rooms get no arrow and no click handler, and UseClickStatu is turned off.
            if (IsSharedRoom)
            {
                UseClickStatu = false;
            }
            else
            {
                AddRightArrow();
                // When IsShowTemplate is on, the arrow is still drawn but no picker handler is
                // attached.
                if (!Shared.Common.Config.Instance.Home.IsShowTemplate)
                {
                    ButtonClickEvent += (object sender, MouseEventArgs e) =>
                    {
                        ShowSelectRoom(btnTextView, i_caption);
                    };
                }
            }
        }

        private void ShowSelectRoom(NormalViewControl txtView, string i_caption)
        {
            // The picker starts on the current RoomKey. Inside the callback, RoomKey is set before
            // SelectRoomEvent runs, so handlers read the new id, and the gateway is updated last.
            // If the picker reports failure, UseClickStatu is turned off.
            bool isSuccess = RenvetoControlLogic.Current.ShowBottomListRoomView(RoomKey, i_caption, (string selectId, string selectName) =>
            {
                RoomKey = selectId;
                txtView.Text = selectName;
                if (SelectRoomEvent != null)
                {
                    SelectRoomEvent.Invoke(RoomKey);
                }

                RenvetoRoomLogic.Current.SetRoomInfoToGateway();
            });

            if (!isSuccess)
            {
                UseClickStatu = false;
            }
        }

        /// <summary>
        /// 重设房间的值
        /// </summary>
        public void RefreshControl(string i_RoomId)
        {
            // Unlike the picker path, this neither raises SelectRoomEvent nor writes to the
            // gateway. btnTextView must already exist, so one of the InitControl overloads has to
            // run first.
            RoomKey = i_RoomId;
            Shared.Common.Room room = RenvetoRoomLogic.Current.GetRoomById(i_RoomId);
            string roomName = RenvetoRoomLogic.Current.GetRoomName(room);
            btnTextView.Text = roomName;
        }

        public override void RemoveFromParent()
        {
            SelectRoomEvent = null;
            base.RemoveFromParent();
        }
    }
}
