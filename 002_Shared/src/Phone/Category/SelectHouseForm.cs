/*
 * Shows a residence picker popup at a fixed spot. It lists local residences from
 * GetLocalResidenceList and preselects the current home. Tapping outside closes it; tapping a
 * residence closes it and passes that residence's Id to HouseAction. Layout and sizing follow the
 * same 150-unit row scheme as the floor picker, always with the left-side image.
 */
using System;
using Shared.Common;
using Shared.Phone.Device.CommonForm;
using Shared.Phone.UserCenter;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.Category
{
    public class SelectHouseForm : FrameLayoutBase
    {
        public Action<string> HouseAction;
        private Dialog dialogBackground;

        public void Init()
        {
            // The dialog is shown first and the whole popup lives inside it. A mouse-up on its
            // backing frame closes everything.
            dialogBackground = new Dialog() { BackgroundColor = ZigbeeColor.Current.GXCDailogBackGroundColor };
            dialogBackground.Show();
            var backGroundFrame = new FrameLayout();
            dialogBackground.AddChidren(backGroundFrame);
            backGroundFrame.MouseUpEventHandler += delegate
            {
                RemoveView();
            };

            // The default size fits four rows (150*5+23 = 773) and stays when there are no
            // residences.
            var frameBackGround = new Button()
            {
                X = Application.GetRealWidth(35),
                Y = Application.GetRealHeight(256),
                Width = GetPictrueRealSize(449),
                Height = GetPictrueRealSize(773),
                UnSelectedImagePath = $"Floor/SelectFloor_Left_{4}.png",
            };
            backGroundFrame.AddChidren(frameBackGround);

            var frameBody = new FrameLayout()
            {
                X = Application.GetRealWidth(35),
                Y = Application.GetRealHeight(256 + 23),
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
                TextID = StringId.Scene,
                TextAlignment = TextAlignment.Right | TextAlignment.CenterVertical,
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

            var eventControlList = RenvetoResidenceLogic.Current.GetLocalResidenceList();
            int count = eventControlList.Count;
            if (count > 0)
            {
                // More than five residences show five rows and scroll. With two residences the
                // image is _2, the background is 150*3+23 = 473, the body is 450 and the list is
                // 300.
                if (count > 5)
                {
                    frameBackGround.UnSelectedImagePath = $"Floor/SelectFloor_Left_{5}.png";
                    frameBackGround.Height = GetPictrueRealSize(150 * (5 + 1) + 23);
                    frameBody.Height = GetPictrueRealSize(150 * (5 + 1));
                    floorScrollView.Height = GetPictrueRealSize(150 * 5);
                }
                else
                {
                    frameBackGround.UnSelectedImagePath = $"Floor/SelectFloor_Left_{count}.png";
                    frameBackGround.Height = GetPictrueRealSize(150 * (count + 1) + 23);
                    frameBody.Height = GetPictrueRealSize(150 * (count + 1));
                    floorScrollView.Height = GetPictrueRealSize(150 * count);
                }

                // Rows follow the order of the residence list.
                foreach (var item in eventControlList)
                {
                    AddFloor(floorScrollView, item);
                }
            }
        }

        private void AddFloor(VerticalScrolViewLayout verticalScrolView, House house)
        {
            var icon = new LeftIconButtonRow(449, 150, 0, 0);
            icon.Width = GetPictrueRealSize(449);
            icon.Height = GetPictrueRealSize(150);
            // Keeps the residence file name on the row's Tag; the click handler itself only uses
            // the Id.
            icon.Tag = house.FileName;
            icon.Init("Item/House.png", "Item/HouseSelected.png", house.Name, true);
            verticalScrolView.AddChidren(icon);
            // A row is preselected when the residence Id equals Config.Instance.HomeId.
            if (Config.Instance.HomeId == house.Id)
            {
                icon.IsSelected = true;
            }
            icon.ButtonClickEvent += delegate (LeftIconButtonRow sender, MouseEventArgs e)
            {
                // Closes the popup before HouseAction receives the chosen Id.
                RemoveView();
                HouseAction?.Invoke(house.Id);
            };
        }

        private void RemoveView()
        {
            // Shared by the outside tap and a residence tap: the dialog closes, then the form
            // detaches.
            dialogBackground.Close();
            this.RemoveFromParent();
        }
    }
}
