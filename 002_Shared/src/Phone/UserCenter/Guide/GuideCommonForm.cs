/*
 * Builds a fixed, non-interactive copy of the home screen: top icons, a residence label, a
 * swipeable strip of three sample room cards, a scene/function switch, four sample scene cards and
 * a bottom navigation bar. None of this content comes from stored data; rooms and scenes are
 * created inline. ShowFrom must run first, because it attaches the form to UserPage and assigns
 * the public controls. Subclasses override ShowFrom or read those controls after it has run.
 * AddIKnwonButton then adds a dismiss button, and the caller wires up its click.
 */
using Shared.Common;
using Shared.Phone.Device.CommonForm;
using Shared.Phone.MainPage;
using Shared.Phone.MainPage.Controls;
using Shared.Phone.UserView;
using Shared.R;

namespace Shared.Phone.UserCenter.Guide
{
	public class GuideCommonForm : FrameLayoutBase
	{
		/// <summary>
		/// The four public controls are assigned only inside ShowFrom, so they stay null until it
		/// has run.
		/// </summary>
		public FrameLayout contrSwitch;
		public NormalViewControl btnScene;
		public NormalViewControl btnFunction;
		public NormalViewControl btnHouse;

		public virtual void ShowFrom() {
			// Room-list clicks are switched off before this form is shown; nothing in this class
			// switches them back on.
			LeftListRoomViewFrom.Instance.CanClick = false;
			UserPage.Instance.AddChidren(this);
			BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;

			var btnMenu = new IconViewControl(69, true);
			btnMenu.UnSelectedImagePath = "Item/Floor.png";
			btnMenu.Y = Application.GetRealHeight(86);
			btnMenu.X = ControlCommonResourse.XXLeft;
			AddChidren(btnMenu);

			var btnAddress = new IconViewControl(69, true);
			btnAddress.Y = Application.GetRealHeight(86);
			btnAddress.X = Application.GetRealWidth(953);
			btnAddress.UnSelectedImagePath = "Item/Message.png";
			AddChidren(btnAddress);

			btnHouse = new NormalViewControl(300, 95, true);
			btnHouse.TextSize = 24;
			btnHouse.X = ControlCommonResourse.XXLeft;
			btnHouse.Y = Application.GetRealHeight(161);
			btnHouse.TextID = MyInternationalizationString.uMyResidence;
			AddChidren(btnHouse);

			// Container for the paged room cards and their side shades; its Bottom anchors the
			// bottom shadow, the switch and the scene cards below it.
			var btnAllContr = new FrameLayout();
			btnAllContr.Y = Application.GetRealHeight(302);
			btnAllContr.Width = Width;
			btnAllContr.Height = Application.GetRealHeight(478);
			AddChidren(btnAllContr);

			ImageView imageSelectedView = new ImageView();
			imageSelectedView.ImagePath = "RoomIcon/1.jpg";
			imageSelectedView.Radius = (uint)Application.GetRealHeight(17);
			imageSelectedView.Width = Application.GetRealWidth(717);
			imageSelectedView.Height = Application.GetRealHeight(478);

			ImageView image2View = new ImageView();
			image2View.ImagePath = "RoomIcon/2.jpg";
			image2View.Radius = (uint)Application.GetRealHeight(17);
			image2View.Width = imageSelectedView.Width;
			image2View.Height = imageSelectedView.Height;

			var roomPageView = new HorizontalPages();
			roomPageView.Width = btnAllContr.Width;
			roomPageView.Height = btnAllContr.Height;
			btnAllContr.AddChidren(roomPageView);
			roomPageView.TCBJ = Application.GetRealWidth(124);
			roomPageView.JMBJ = Application.GetRealWidth(58);

			var btnRoomBottomShadow = new NormalViewControl(717, 81, true);
			btnRoomBottomShadow.Y = btnAllContr.Bottom;
			btnRoomBottomShadow.Gravity = Gravity.CenterHorizontal;
			btnRoomBottomShadow.UnSelectedImagePath = "Room/RoomCardShadow.png";
			AddChidren(btnRoomBottomShadow);

			// Both image views are built with the same size as a room card before being handed to
			// the pager.
			roomPageView.SetLeftAndRightImageView(imageSelectedView, image2View);

			// Only the first card shows its name, which matches PageIndex 0 set further down; the
			// other two start hidden.
			var ro1 = new Shared.Common.Room();
			ro1.BackgroundImage = "RoomIcon/0.jpg";
			ro1.Name = Language.StringByID(MyInternationalizationString.AllDevices);
			var roomView = new Shared.Phone.Device.CommonForm.RoomView(0, 0);
			roomPageView.AddChidren(roomView);
			roomView.Init(ro1);
			roomView.HideName(false);

			var ro2 = new Shared.Common.Room();
			ro2.BackgroundImage = "RoomIcon/1.jpg";
			ro2.Name = Language.StringByID(MyInternationalizationString.LivingRoom);
			var roomView2 = new Shared.Phone.Device.CommonForm.RoomView(0, 0);
			roomPageView.AddChidren(roomView2);
			roomView2.Init(ro2);
			roomView2.HideName(true);

			var ro3 = new Shared.Common.Room();
			ro3.BackgroundImage = "RoomIcon/2.jpg";
			ro3.Name = Language.StringByID(MyInternationalizationString.StudyRoom);
			var roomView3 = new Shared.Phone.Device.CommonForm.RoomView(0, 0);
			roomPageView.AddChidren(roomView3);
			roomView3.Init(ro3);
			roomView3.HideName(true);

			var btnRoomLeftShadow = new FrameLayout();
			btnRoomLeftShadow.Width = Application.GetRealWidth(124);
			// Shade height is the pager height minus JMBJ at both top and bottom; with 1:1 scaling
			// that is 478 − 2 × 58 = 362.
			btnRoomLeftShadow.Height = roomPageView.Height - roomPageView.JMBJ * 2;
			btnRoomLeftShadow.Gravity = Gravity.CenterVertical;
			btnRoomLeftShadow.BackgroundColor = 0x1C000000;
			// The left shade rounds only its right corners, the side facing the centred card; the
			// right shade below mirrors this with its left corners.
			btnRoomLeftShadow.SetCornerWithSameRadius(Application.GetRealHeight(12), RENVETOUtils.RectCornerTopRight | RENVETOUtils.RectCornerBottomRight);
			btnAllContr.AddChidren(btnRoomLeftShadow);

			var btnRoomRightShadow = new FrameLayout();
			btnRoomRightShadow.Width = btnRoomLeftShadow.Width;
			btnRoomRightShadow.Height = btnRoomLeftShadow.Height;
			// 956 + 124 = 1080 design units, so the right shade mirrors the left one, which keeps
			// the default X of 0.
			btnRoomRightShadow.X = Application.GetRealWidth(956);
			btnRoomRightShadow.Gravity = Gravity.CenterVertical;
			btnRoomRightShadow.BackgroundColor = btnRoomLeftShadow.BackgroundColor;
			btnRoomRightShadow.SetCornerWithSameRadius(Application.GetRealHeight(12), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerBottomLeft);
			btnAllContr.AddChidren(btnRoomRightShadow);

			// While a swipe is in progress, the current card's name and all three shades are
			// hidden; EndScrollAction restores them once the pager settles.
			roomPageView.StartScrollAction += () =>
			{
                var selectedItem = roomPageView.GetChildren(roomPageView.PageIndex) as Shared.Phone.Device.CommonForm.RoomView;
                selectedItem.HideName(true);
				btnRoomLeftShadow.Visible = false;
				btnRoomRightShadow.Visible = false;
				btnRoomBottomShadow.Visible = false;

			};
			// After a swipe, only the card at the new index shows its name, and its neighbours
			// hide theirs; each one is touched only when GetChildren returns a child for it. With
			// three cards, landing on index 1 hides names on 0 and 2 and shows the living-room
			// name.
			roomPageView.EndScrollAction += () =>
			{
				int i = roomPageView.PageIndex;
				if (roomPageView.GetChildren(i - 1) != null)
				{
					(roomPageView.GetChildren(i - 1) as Shared.Phone.Device.CommonForm.RoomView).HideName(true);
				}
                if (roomPageView.GetChildren(i) != null)
				{
					(roomPageView.GetChildren(i) as Shared.Phone.Device.CommonForm.RoomView).HideName(false);
				}
				if (roomPageView.GetChildren(i + 1) != null)
				{
					(roomPageView.GetChildren(i + 1) as Shared.Phone.Device.CommonForm.RoomView).HideName(true);
				}
				btnRoomLeftShadow.Visible = true;
				btnRoomRightShadow.Visible = true;
				btnRoomBottomShadow.Visible = true;
			};

			roomPageView.PageIndex = 0;

			contrSwitch = new FrameLayout();
			contrSwitch.Y = btnAllContr.Bottom + Application.GetRealHeight(52);
			contrSwitch.Gravity = Gravity.CenterHorizontal;
			contrSwitch.Width = Application.GetRealWidth(804);
			contrSwitch.Height = Application.GetRealHeight(124);
			// A radius of half the height gives the switch fully rounded ends.
			contrSwitch.Radius = (uint)Application.GetRealHeight(124) / 2;
			contrSwitch.BackgroundColor = 0xFF232323;
			AddChidren(contrSwitch);

			// Each label is half the switch width minus half its height and starts half a height
			// in, so the text stays clear of the rounded caps; with 1:1 scaling: 804 / 2 − 62 =
			// 340 wide at X 62, and btnFunction runs from 402 to 742, leaving 62 on the right.
			btnScene = new NormalViewControl(contrSwitch.Width / 2 - (Application.GetRealHeight(124) / 2), contrSwitch.Height, false);
			btnScene.X = (Application.GetRealHeight(124) / 2);
			// Bold white text with a larger size marks Scene as the active tab; btnFunction uses
			// grey, size 15.
			btnScene.IsBold = true;
			btnScene.TextAlignment = TextAlignment.Center;
			btnScene.TextColor = 0xFFFFFFFF;
			btnScene.TextSize = 16;
			btnScene.TextID = MyInternationalizationString.Scene;
			contrSwitch.AddChidren(btnScene);

			btnFunction = new NormalViewControl(btnScene.Width, contrSwitch.Height, false);
			btnFunction.X = btnScene.Right;
			btnFunction.TextAlignment = TextAlignment.Center;
			btnFunction.TextColor = 0xFFCBCACA;
			btnFunction.TextSize = 15;
			btnFunction.TextID = MyInternationalizationString.Tab1;
			contrSwitch.AddChidren(btnFunction);

			// Scene cards form a 2×2 grid: btn2 shares btn1's row, and btn3/btn4 sit 14 units
			// below btn1. Each card is added to the form before InitControl fills it with an
			// inline SceneUI.
			var btn1 = new SceneCardControl();
			btn1.X = Application.GetRealWidth(46);
			btn1.Y = btnAllContr.Bottom + Application.GetRealHeight(233);
			AddChidren(btn1);
            btn1.InitControl(new SceneUI { Name = "Getup", IconPath = "SceneIcon/0.png" });

            var btn2 = new SceneCardControl();
			btn2.X = Application.GetRealWidth(553);
			btn2.Y = btn1.Y;
			AddChidren(btn2);
            btn2.InitControl(new SceneUI { Name = "Relax", IconPath = "SceneIcon/1.png" });

			var btn3 = new SceneCardControl();
			btn3.X = btn1.X;
			btn3.Y = btn1.Bottom + Application.GetRealHeight(14);
			AddChidren(btn3);
            btn3.InitControl(new SceneUI { Name = "Dinner", IconPath = "SceneIcon/2.png" });

			var btn4 = new SceneCardControl();
			btn4.X = btn2.X;
			btn4.Y = btn3.Y;
			AddChidren(btn4);
            btn4.InitControl(new SceneUI { Name = "Goodnight", IconPath = "SceneIcon/3.png" });

			// Bottom bar with three items at X 109, 469 and 832, each an icon with a centred label
			// directly under it; only the home item uses the image named as selected.
			FrameLayout BottomControl = new FrameLayout();
			BottomControl.Height = ControlCommonResourse.BottomFrameHeight;
			BottomControl.Gravity = Gravity.BottomCenter;
			AddChidren(BottomControl);

			var lineView = new NormalViewControl(BottomControl.Width, 1, false);
			lineView.BackgroundColor = ZigbeeColor.Current.GXCBottomLineColor;
			BottomControl.AddChidren(lineView);

			var btnHome = new IconViewControl(10, false);
			btnHome.X = Application.GetRealWidth(109);
			btnHome.Width = GetPictrueRealSize(138);
			btnHome.Height = GetPictrueRealSize(98);
			btnHome.UnSelectedImagePath = "Navigation/HomeSelected.png";
			BottomControl.AddChidren(btnHome);

			var valueControl = new NormalViewControl(btnHome.Width, Application.GetRealHeight(40), false);
			valueControl.X = btnHome.X;
			valueControl.Y = btnHome.Bottom;
			valueControl.TextAlignment = TextAlignment.Center;
			valueControl.TextColor = 0xFF232323;
			valueControl.TextSize = 10;
			valueControl.TextID = Shared.R.MyInternationalizationString.HomePage;
			BottomControl.AddChidren(valueControl);

			var btnDevice = new IconViewControl(10, false);
			btnDevice.X = Application.GetRealWidth(469);
			btnDevice.Width = GetPictrueRealSize(138);
			btnDevice.Height = GetPictrueRealSize(98);
			btnDevice.UnSelectedImagePath = "Navigation/Category.png";
			BottomControl.AddChidren(btnDevice);

			var value1Control = new NormalViewControl(btnDevice.Width, Application.GetRealHeight(40), false);
			value1Control.X = btnDevice.X;
			value1Control.Y = btnDevice.Bottom;
			value1Control.TextAlignment = TextAlignment.Center;
			value1Control.TextColor = 0xFF232323;
			value1Control.TextSize = 10;
			value1Control.TextID = Shared.R.MyInternationalizationString.Category;
			BottomControl.AddChidren(value1Control);

			var btnSet = new IconViewControl(10, false);
			btnSet.X = Application.GetRealWidth(832);
			btnSet.Width = GetPictrueRealSize(138);
			btnSet.Height = GetPictrueRealSize(98);
			btnSet.UnSelectedImagePath = "Navigation/Setting.png";
			BottomControl.AddChidren(btnSet);

			var textControl = new NormalViewControl(btnSet.Width, Application.GetRealHeight(40), false);
			textControl.X = btnSet.X;
			textControl.Y = btnSet.Bottom;
			textControl.TextAlignment = TextAlignment.Center;
			textControl.TextColor = 0xFF232323;
			textControl.TextSize = 10;
			textControl.TextID = Shared.R.MyInternationalizationString.Me;
			BottomControl.AddChidren(textControl);

		}

		/// <summary>
		/// Adds a bordered, pill-shaped button near the bottom (Y 1650, radius half of its 86
		/// height) and returns it without a click handler, so the caller must attach
		/// ButtonClickEvent. Each call adds another button.
		/// </summary>
		public NormalViewControl AddIKnwonButton()
		{
			var btnKnown = new NormalViewControl(397, 86, true);
			btnKnown.BorderWidth = 1;
			btnKnown.BorderColor = UserCenterColor.Current.White;
			btnKnown.Radius = (uint)Application.GetRealHeight(86) / 2;
			btnKnown.BackgroundColor = 0x26FFFFFF;
			btnKnown.Gravity = Gravity.CenterHorizontal;
			btnKnown.Y = Application.GetRealHeight(1650);
			btnKnown.TextAlignment = TextAlignment.Center;
			btnKnown.TextColor = UserCenterColor.Current.White;
			btnKnown.TextSize = 16;
			btnKnown.TextID = MyInternationalizationString.IKnow;
			AddChidren(btnKnown);
			return btnKnown;
		}
	}
}
