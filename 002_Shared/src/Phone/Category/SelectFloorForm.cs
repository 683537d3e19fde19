/*
 * Shows a floor picker as a popup over a dialog: a header row and a scroll list of floors from
 * GetFloorSortList, with the current floor preselected. Tapping outside closes it. Tapping a floor
 * closes it and then passes that floor's id to FloorAction. CurFloorId must be set before Init
 * because the rows read it as they are built, while FloorAction is read only at tap time.
 */
using Shared.Phone.Device.CommonForm;
using Shared.Phone.UserCenter;
using System;
using Shared.Common;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.Category
{
    public class SelectFloorForm : FrameLayoutBase
    {
        public string CurFloorId = string.Empty;
        public Action<string> FloorAction;
        private Dialog dialogBackground;
        /// <summary>
        /// x and y are design units that place the popup. direction only chooses the Left or Right
        /// background image.
        /// </summary>
        public void Init(int x, int y, Direction direction = Direction.Left)
        {
            dialogBackground = new Dialog() { BackgroundColor = ZigbeeColor.Current.GXCDailogBackGroundColor };
            dialogBackground.Show();
            var backGroundFrame = new FrameLayout();
            dialogBackground.AddChidren(backGroundFrame);
            backGroundFrame.MouseUpEventHandler += delegate
            {
                RemoveView();
            };

            // Starts with the four-row image and size (150*5+23 = 773), and these stay when the
            // list is empty.
            var frameBackGround = new Button()
            {
                X = Application.GetRealWidth(x),
                Y = Application.GetRealHeight(y),
                Width = GetPictrueRealSize(449),
                Height = GetPictrueRealSize(773),
                UnSelectedImagePath = $"Floor/SelectFloor_Left_{4}.png",
            };
            backGroundFrame.AddChidren(frameBackGround);

            // The body starts 23 units below the background image, the same 23 the background
            // heights add.
            var frameBody = new FrameLayout()
            {
                X = Application.GetRealWidth(x),
                Y = Application.GetRealHeight(y + 23),
                Width = GetPictrueRealSize(449),
                Height = GetPictrueRealSize(750),
            };
            backGroundFrame.AddChidren(frameBody);

            var topButton = new Button()
            {
                X = Application.GetRealWidth(80),
                Width = GetPictrueRealSize(350),
                Height = GetPictrueRealSize(150),
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                TextAlignment = TextAlignment.Right | TextAlignment.CenterVertical,
                TextID = StringId.Floor,
                TextSize = 14,
                IsBold = true,
            };
            frameBody.AddChidren(topButton);

            var floorScrollView = new VerticalScrolViewLayout()
            {
                Y = topButton.Bottom,
                Width = GetPictrueRealSize(449),
                Height = GetPictrueRealSize(600),
                VerticalScrollBarEnabled = false,
            };
            frameBody.AddChidren(floorScrollView);

            var eventControlList = RenvetoRoomLogic.Current.GetFloorSortList();
            int count = eventControlList.Count;
            if (count > 0)
            {
                string lightDirection = string.Empty;
                if (direction == Direction.Right)
                {
                    lightDirection = "Right";
                }
                else
                {
                    lightDirection = "Left";
                }

                // Each row is 150 high, plus one 150 header. More than five floors are capped at
                // five visible rows and scroll. For three floors the image is _3, the background
                // is 150*4+23 = 623, the body is 600 and the list is 450.
                if (count > 5)
                {
                    frameBackGround.UnSelectedImagePath = $"Floor/SelectFloor_{lightDirection}_{5}.png";
                    frameBackGround.Height = GetPictrueRealSize(150 * (5 + 1) + 23);
                    frameBody.Height = GetPictrueRealSize(150 * (5 + 1));
                    floorScrollView.Height = GetPictrueRealSize(150 * 5);
                }
                else
                {
                    frameBackGround.UnSelectedImagePath = $"Floor/SelectFloor_{lightDirection}_{count}.png";
                    frameBackGround.Height = GetPictrueRealSize(150 * (count + 1) + 23);
                    frameBody.Height = GetPictrueRealSize(150 * (count + 1));
                    floorScrollView.Height = GetPictrueRealSize(150 * count);
                }
                // Floors are added in the order in which the sorted list's keys enumerate.
                foreach (var floorId in eventControlList.Keys)
                {
                    AddFloor(floorScrollView, floorId, eventControlList[floorId]);
                }
            }
        }

        private void AddFloor(VerticalScrolViewLayout verticalScrolView, string floorId, string floorName)
        {
            var icon = new LeftIconButtonRow(449, 150, 0, 0);
            icon.Width = GetPictrueRealSize(449);
            icon.Height = GetPictrueRealSize(150);
            icon.Init("Floor/Floor.png", "Floor/FloorSelected.png", floorName, true);
            verticalScrolView.AddChidren(icon);
            // Preselects the row whose id equals CurFloorId.
            icon.IsSelected = floorId == CurFloorId;
            icon.ButtonClickEvent += delegate (LeftIconButtonRow sender, MouseEventArgs e)
            {
                // The dialog closes before FloorAction runs, so the callback works with the popup
                // already gone.
                RemoveView();
                FloorAction?.Invoke(floorId);
            };
        }

        private void RemoveView()
        {
            // Closes the dialog, then detaches this form. Both the outside tap and a floor tap use
            // this path.
            dialogBackground.Close();
            this.RemoveFromParent();
        }
    }
}
