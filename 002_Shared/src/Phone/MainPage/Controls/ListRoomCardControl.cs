/*
 * Shows a fixed-size room card: a rounded room picture under a same-sized overlay, with the room
 * name on a tag at the top-left. InitControl builds the children once and keeps only the room id.
 * RefreshControl then looks the room up again on each call, so a later call picks up renames and
 * new images. Because RefreshControl uses the fields that InitControl creates, InitControl must
 * run first.
 */
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.MainPage.Controls
{
    public class ListRoomCardControl : FrameLayoutStatuControl
    {
        private ImageView picRoom;
        private NormalViewControl btnRoomName;
        private NormalViewControl btnRoomNameBackGroud;
        /// <summary>
        /// Only the id is kept, so each refresh reads the current Room instead of a stale copy.
        /// </summary>
        private string roomId = string.Empty;
        public ListRoomCardControl():base(0)
        {
            this.Width = RenvetoControlLogic.Current.GetPictrueRealSize(495);
            this.Height = RenvetoControlLogic.Current.GetPictrueRealSize(354);
        }
        public void InitControl(Room room)
        {
            this.roomId = room.Id;
            NormalViewControl backGround = new NormalViewControl(this.Width, this.Height,false);
            backGround.UnSelectedImagePath = "Room/RoomCardView.png";
            this.AddChidren(backGround, ChidrenBindMode.NotBind);

            this.picRoom = new ImageView();
            this.picRoom.Gravity = Gravity.Center;
            this.picRoom.Width = RenvetoControlLogic.Current.GetPictrueRealSize(467);
            this.picRoom.Height = RenvetoControlLogic.Current.GetPictrueRealSize(311);
            this.picRoom.Radius = (uint)Application.GetRealHeight(29);
            this.AddChidren(this.picRoom, ChidrenBindMode.NotBind);

            // The overlay copies the picture's size, gravity and radius so that it covers the
            // picture exactly.
            NormalViewControl viewFocus = new NormalViewControl(this.picRoom.Width, this.picRoom.Height,false);
            viewFocus.Gravity = this.picRoom.Gravity;
            viewFocus.Radius = this.picRoom.Radius;
            viewFocus.BackgroundColor = 0x33000000;
           this.AddChidren(viewFocus, ChidrenBindMode.BindEvent);

            this.btnRoomNameBackGroud = new NormalViewControl(RenvetoControlLogic.Current.GetPictrueRealSize(141), Application.GetRealHeight(84), false);
            this.btnRoomNameBackGroud.X = RenvetoControlLogic.Current.GetPictrueRealSize(14);
            this.btnRoomNameBackGroud.BackgroundColor = 0x80000000;
            this.AddChidren(this.btnRoomNameBackGroud, ChidrenBindMode.BindEvent);

            // The width of 50 is temporary; RefreshControl replaces it with a width based on the
            // text.
            this.btnRoomName = new NormalViewControl(50, Application.GetRealHeight(84), false);
            this.btnRoomName.X = RenvetoControlLogic.Current.GetPictrueRealSize(14);
            this.btnRoomName.TextSize = 12;
            this.btnRoomName.IsBold = true;
            this.btnRoomName.TextAlignment = TextAlignment.Center;
            this.btnRoomName.TextColor = UserCenterColor.Current.White;
            this.AddChidren(this.btnRoomName, ChidrenBindMode.BindEvent);
            RefreshControl();

        }
        public void RefreshControl()
        {
            // If the id no longer resolves to a room, nothing is updated and the card keeps its
            // previous name and image.
            Room room = RenvetoRoomLogic.Current.GetRoomById(this.roomId);
            if (room != null)
            {
                this.btnRoomName.Text = room.Name;
                // The width is the text width plus 70 of padding, clamped between the sizes for
                // 141 and 420. With sizes taken unscaled, a 40-wide name gives 110 and is raised
                // to 141, while a 400-wide name gives 470 and is cut to 420.
                int wdith = this.btnRoomName.GetRealWidthByText() + RenvetoControlLogic.Current.GetPictrueRealSize(70);
                if (wdith < RenvetoControlLogic.Current.GetPictrueRealSize(141))
                {
                    wdith = RenvetoControlLogic.Current.GetPictrueRealSize(141);
                }
                else if (wdith > RenvetoControlLogic.Current.GetPictrueRealSize(420))
                {
                    wdith = RenvetoControlLogic.Current.GetPictrueRealSize(420);
                }
                this.btnRoomName.Width = wdith;
                // The label and its tag share one width, so the centred name sits in the middle of
                // the tag.
                this.btnRoomNameBackGroud.Width = wdith;
                // The corners are rounded after the width is set, using the picture's radius so
                // the tag matches the picture's corners.
                this.btnRoomNameBackGroud.SetCornerWithSameRadius(this.picRoom.Radius, RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerBottomRight);

                // When BackgroundImageType is 0 the stored path is used as is; any other value
                // resolves it under Config.Instance.FullPath.
                if (room.BackgroundImageType == 0)
                {
                    this.picRoom.ImagePath = room.BackgroundImage;
                }
                else
                {
                    this.picRoom.ImagePath = System.IO.Path.Combine(Config.Instance.FullPath, room.BackgroundImage);
                }
            }

        }
    }
}
