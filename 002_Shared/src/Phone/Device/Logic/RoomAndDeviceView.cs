/*
 * Builds a full-screen picker that narrows down to one device in three steps: a horizontal strip
 * of rooms for the current floor, a horizontal strip of device types for the chosen room, and a
 * vertical list of that room's devices. Show lays out the panel and renders the rooms. AllRoomView
 * selects the first room and calls AllDeviceTypeView, which then calls ConditionDeviceView with an
 * empty filter so every device is listed. A floor change rebuilds this whole chain. Taps swap the
 * selected-button fields so that only one room, one type and one device stay highlighted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Common;
using Shared.Phone.UserView;
using ZigBee.Device;

namespace Shared.Phone.Device.Logic
{
    public class RoomAndDeviceView : FrameLayout
    {
        /// <summary>
        /// Read by Show and by the click handlers, which pass it to the Method queries and to
        /// CurrentDeviceState. This class never assigns it.
        /// </summary>
        public string IfType;
        /// <summary>
        /// These hold the selected room's background and name buttons. The initial buttons are
        /// never attached to the panel, so the first deselect in a tap handler has a target and
        /// needs no null check.
        /// </summary>
        Button roombjButton = new Button();
        Button roomTextButton = new Button();
        /// <summary>
        /// The selected tile's background and name in the device-type strip, swapped in
        /// AllDeviceTypeView's tap handler.
        /// </summary>
        Button deviceTypeBjButton = new Button();
        Button deviceTypeTextButton = new Button();
        /// <summary>
        /// The circle, icon and name of the last tapped device row. A new tap restores these before
        /// highlighting the new row.
        /// </summary>
        FrameLayout clickframeLayout = new FrameLayout();
        Button clickbutton = new Button();
        Button clicktextcolcrbutton = new Button();
		/// <summary>
		/// Room strip, placed directly below the top bar at height 184.
		/// </summary>
		public HorizontalScrolViewLayout roomhorizontalScrol = new HorizontalScrolViewLayout()
		{
			Width = Application.GetRealWidth(1051),
			Height = Application.GetRealHeight(204),
			X = Application.GetRealWidth(29), Y = Application.GetRealHeight(184)
		};

		/// <summary>
		/// Occupies the same position as devicetypehorizontalScrol but is only 50 tall, with a
		/// smaller top-left radius. Nothing is added to it; only its height is toggled.
		/// </summary>
		public HorizontalScrolViewLayout devicetypehorizontalScrol1 = new HorizontalScrolViewLayout()
		{
			Width = Application.GetRealWidth(1028),
			Height = Application.GetRealHeight(50),
			Y = Application.GetRealHeight(388),
			BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor,
			X = Application.GetRealWidth(52)
		};
		/// <summary>
		/// Holds the device-type tiles; AllDeviceTypeView clears it and refills it.
		/// </summary>
		public HorizontalScrolViewLayout devicetypehorizontalScrol = new HorizontalScrolViewLayout()
		{
			Width = Application.GetRealWidth(1028),
			Height = Application.GetRealHeight(280),
			Y = Application.GetRealHeight(388),
			BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor,
			X = Application.GetRealWidth(52)
		};
        /// <summary>
        /// Y 708 is 184 + 204 + 280 + 40, so the list starts below the top bar, the room strip, the
        /// type strip and a 40 gap. Its height is the screen height minus those same amounts.
        /// </summary>
        public VerticalScrolViewLayout middle = new VerticalScrolViewLayout()
		{
			X = Application.GetRealWidth(58),
			Y = Application.GetRealHeight(708),
			Height = Application.GetRealHeight(Method.H - 40 - 184 - 280 - 204),
			BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor
		};
        public RoomAndDeviceView()
        {
            Tag = "Logic";
        }
        public void Show(string Name)
        {
            // Home page scrolling stays off while this panel is open. The back handler turns it on
            // again before removing the panel.
            HomePage.Instance.ScrollEnabled = false;
            BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor;
            TopView topView = new TopView();
            AddChidren(topView.TopRowView(true));
            topView.toptitleNameBtn.Text = Name;
            topView.clickBtn.MouseDownEventHandler += (sender, e) =>
            {
                HomePage.Instance.ScrollEnabled = true;
                this.RemoveFromParent();
            };

            topView.foolrnameBtn.Text = Config.Instance.Home.GetCurrentFloorName;
            // Only the floor name is shown, without the dropdown or its tap target, when there are
            // fewer than two floors.
            if (Config.Instance.Home.FloorDics.Count < 2)
            {
                topView.foolrnameBtn.Visible = false;
                topView.dropdownBtn.Visible = false;
                topView.foolrclickBtn.Visible = false;
            }
            // With no floors, the current floor id is cleared to "" before it is used in the room
            // query below.
            if (Config.Instance.Home.FloorDics.Count == 0)
            {
                Config.Instance.Home.CurrentFloorId = "";
            }

            var roomlist = Method.GetRoomList(IfType, Config.Instance.Home.CurrentFloorId);
            // With no rooms, both type strips and the device list collapse to zero height, leaving
            // only the empty room strip.
            if (roomlist.Count == 0)
            {
				devicetypehorizontalScrol1.Height = 0;
                devicetypehorizontalScrol.Height = 0;
                middle.Height = 0;
            }
			// Fetched once and captured by the floor-change handlers below, so it is not
			// recomputed when the floor changes.
			var deviceTypeList = Method.GetDevice(IfType);
            AddChidren(roomhorizontalScrol);

			AddChidren(devicetypehorizontalScrol1);
            AddChidren(devicetypehorizontalScrol);
            AddChidren(middle);
			devicetypehorizontalScrol1.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerTopLeft);
			devicetypehorizontalScrol.SetCornerWithSameRadius(Application.GetRealHeight(50), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerBottomLeft);
			middle.SetCornerWithSameRadius(Application.GetRealHeight(50), RENVETOUtils.RectCornerTopLeft);

            // Opens a floor picker as an overlay covering the panel. Tapping anywhere on the
            // overlay that is not handled elsewhere closes it.
            topView.foolrclickBtn.MouseUpEventHandler += (sender, e) =>
              {
                  FrameLayout flMain = new FrameLayout()
				  {
					  BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor
				  };
                  AddChidren(flMain);
                  flMain.MouseUpEventHandler += (sender2, e2) =>
                  {
                      flMain.RemoveFromParent();
                  };
				// Popup anchored to the right, under the top bar. Its height is scaled by width,
				// not height.
				var frameLayout = new FrameLayout()
				{
					Width = Application.GetRealWidth(450),
					Height = Application.GetRealWidth(780),
					X = Application.GetRealWidth(577),
					Y = Application.GetRealHeight(184),
					BackgroundImagePath = "Item/SelectFloor_Right.png"
				};
                  flMain.AddChidren(frameLayout);
				Button btntext = new Button()
				{
					Width = Application.GetRealWidth(450),
					Height = Application.GetRealHeight(150),
					TextAlignment = TextAlignment.CenterVertical,
					TextColor = ZigbeeColor.Current.LogicTextBlackColor,
					X = Application.GetRealWidth(80),
					TextID = R.MyInternationalizationString.selecfoolr,
					TextSize = 14
				};
                  frameLayout.AddChidren(btntext);

				// Fills the rest of the popup below the "select floor" header.
				VerticalScrolViewLayout verticalScrolView = new VerticalScrolViewLayout()
				{
					Width = Application.GetRealWidth(450),
					Height = frameLayout.Height - btntext.Height,
					X = Application.GetRealWidth(80),
					Y = btntext.Bottom
				};
                  frameLayout.AddChidren(verticalScrolView);
                  // One row per floor. The key, the floor id, is kept in the name button's Tag,
                  // and the value is shown as text.
                  foreach (var item in Config.Instance.Home.FloorDics)
                  {
                      RowLayout rowLayout = new RowLayout()
                      {
                          Height = Application.GetRealHeight(150),
                          LineColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
                      };
                      verticalScrolView.AddChidren(rowLayout);
                      Button btnfoolr = new Button()
                      {
                          Width = Application.GetRealWidth(81),
                          Height = Application.GetRealWidth(81),
                          UnSelectedImagePath = "Floor/Floor.png",
                          Gravity = Gravity.CenterVertical
                      };
                      rowLayout.AddChidren(btnfoolr);
                      Button btnfoolrname = new Button()
                      {
                          Width = Application.GetRealWidth(250),
                          Height = Application.GetRealHeight(150),
                          Tag = item.Key,
                          Text = item.Value,
                          X = btnfoolr.Right + Application.GetRealWidth(12),
                          TextAlignment = TextAlignment.CenterVertical,
                          TextSize = 14,
                          TextColor = ZigbeeColor.Current.LogicBtnCancelColor
                      };
                      rowLayout.AddChidren(btnfoolrname);
                      // The current floor is found by comparing displayed names, not ids, so
                      // floors that share a name are all highlighted.
                      if (topView.foolrnameBtn.Text ==item.Value)
                      {
                          btnfoolr.UnSelectedImagePath = "Floor/FloorSelected.png";
                          btnfoolrname.TextColor = ZigbeeColor.Current.LogicTextBlackColor;
                      }

                      // Choosing a floor clears all three containers, shows the new name and
                      // closes the overlay. It then reloads rooms for the floor id taken from the
                      // Tag. The fixed heights 50/280/1216 are restored when rooms exist. Config's
                      // CurrentFloorId is not changed here.
                      EventHandler<MouseEventArgs> eventHandler = (sender13, e13) =>
                        {
                            roomhorizontalScrol.RemoveAll();
                            devicetypehorizontalScrol.RemoveAll();
                            middle.RemoveAll();
                            topView.foolrnameBtn.Text = btnfoolrname.Text;
                            flMain.RemoveFromParent();
                            var roomlist1 = Method.GetRoomList(IfType, btnfoolrname.Tag.ToString());
                            if (roomlist1.Count == 0)
                            {
								devicetypehorizontalScrol1.Height = 0;
                                devicetypehorizontalScrol.Height = 0;
                                middle.Height = 0;
                            }
                            else
                            {
                              	devicetypehorizontalScrol1.Height = Application.GetRealHeight(50);
                                devicetypehorizontalScrol.Height = Application.GetRealHeight(280);
                                middle.Height = Application.GetRealHeight(1216);
                            }
                            AllRoomView(roomlist1, deviceTypeList);

                        };
                      // The whole row and the name button trigger the same handler.
                      rowLayout.MouseUpEventHandler += eventHandler;
                      btnfoolrname.MouseUpEventHandler += eventHandler;
                  }

              };



            // Initial render for the floor resolved above.
            AllRoomView(roomlist, deviceTypeList);
        }
        /// <summary>
        /// Adds a RoomClickView per room to the room strip. The first room is selected at once and
        /// its devices are loaded. Every room gets a tap handler that moves the selection. An empty
        /// list adds nothing and leaves the type strip and device list as they were.
        /// </summary>
        void AllRoomView(List<Room> roomlist, List<DeviceType> deviceTypeList)
        {
            for (int i = 0; i < roomlist.Count; i++)
            {
                Room room = roomlist[i];
                Shared.Phone.Device.Logic.LogicView.RoomClickView roomClickView = new Shared.Phone.Device.Logic.LogicView.RoomClickView();
                roomClickView.Show(roomhorizontalScrol);
                roomClickView.roomnameBtn.Text = room.Name;
                // The first room is drawn in its selected size, 245x135 at (0,40), with its name
                // at X 60, and becomes the tracked selection.
                if (i == 0)
                {
                    roombjButton.IsSelected = false;
                    roomClickView.roombjBtn.Height = Application.GetRealHeight(135);
                    roomClickView.roombjBtn.Width = Application.GetRealWidth(245);
                    roomClickView.roombjBtn.Y = Application.GetRealHeight(40);
                    roomClickView.roombjBtn.X = Application.GetRealWidth(0);
                    roombjButton = roomClickView.roombjBtn; roomClickView.roombjBtn.IsSelected = true;

                    roomTextButton.IsSelected = false;
                    roomClickView.roomnameBtn.Width = Application.GetRealWidth(125);
                    roomClickView.roomnameBtn.X = Application.GetRealWidth(60);
                    roomTextButton = roomClickView.roomnameBtn; roomClickView.roomnameBtn.IsSelected = true

                    ;
                    // Loads the first room's devices for the current IfType, which fills the type
                    // strip and the device list.
                    var devicelist = Method.GetDeviceUIList(room, deviceTypeList, IfType);
                    AllDeviceTypeView(devicelist);
                }

				// Shrinks the previously selected background to the unselected 170x72 at (26,60)
				// and moves its name to X 48. It then enlarges the tapped room to 245x135 at
				// (0,40), name at X 60, and makes it the new selection. Tapping the already
				// selected room shrinks and re-enlarges it, and reloads its devices.
				EventHandler<MouseEventArgs> eventHandler = (sender, e) =>
				{
					roombjButton.Height = Application.GetRealHeight(72);
					roombjButton.Width = Application.GetRealWidth(170);
					roombjButton.Y = Application.GetRealHeight(60);
					roombjButton.X = Application.GetRealWidth(26);
                      roombjButton.IsSelected = false;
                      roombjButton.Height = Application.GetRealHeight(72);
                      roombjButton.Width = Application.GetRealWidth(170);
                      roombjButton.Y = Application.GetRealHeight(60);
                      roombjButton.X = Application.GetRealWidth(26);
                      roombjButton.IsSelected = false;

                      roomClickView.roombjBtn.Height = Application.GetRealHeight(135);
                      roomClickView.roombjBtn.Width = Application.GetRealWidth(245);
                      roomClickView.roombjBtn.Y = Application.GetRealHeight(40);
                      roomClickView.roombjBtn.X = Application.GetRealWidth(0);
                      roombjButton = roomClickView.roombjBtn; roomClickView.roombjBtn.IsSelected = true;

					roomTextButton.Width = Application.GetRealWidth(125);
                      roomTextButton.X = Application.GetRealWidth(48);
                      roomTextButton.IsSelected = false;
                      roomClickView.roomnameBtn.Width = Application.GetRealWidth(125);
                      roomClickView.roomnameBtn.X = Application.GetRealWidth(60);
                      roomTextButton = roomClickView.roomnameBtn; roomClickView.roomnameBtn.IsSelected = true;
					// The device list is requeried on every tap, so a room's current devices are
					// used and not a snapshot.
					var devicelist = Method.GetDeviceUIList(room, deviceTypeList, IfType);
                      AllDeviceTypeView(devicelist);
                  };
                roomClickView.roomnameBtn.MouseUpEventHandler += eventHandler;
                roomClickView.roombjBtn.MouseUpEventHandler += eventHandler;
            }

        }


        /// <summary>
        /// Derives the type names present in devicelist and rebuilds the type strip from them. No
        /// tile starts selected. The method ends by listing every device in the room.
        /// </summary>
        void AllDeviceTypeView(List<ZigBee.Device.CommonDevice> devicelist)
        {
            List<string> deviceTypelist = Method.GetDeviceTypeList(devicelist);
            devicetypehorizontalScrol.RemoveAll();
            for (int i = 0; i < deviceTypelist.Count; i++)
            {
                string DeviceType = deviceTypelist[i];
				// A 37-wide empty frame before the first tile acts as left padding.
				if (i == 0)
				{
					FrameLayout frame = new FrameLayout();
					devicetypehorizontalScrol.AddChidren(frame);
					frame.Width = Application.GetRealWidth(37);

				}
				// Each tile is a 225x225 cell holding a background, an icon and the type name
				// below it.
				FrameLayout frameLayout = new FrameLayout()
                {
                     Width = Application.GetRealWidth(225),
                     Height = Application.GetRealHeight(225),
                     Y = Application.GetRealHeight(35)
				};
                devicetypehorizontalScrol.AddChidren(frameLayout);
                Button backgroundColor = new Button()
				{
					Width = Application.GetRealWidth(150),
					Height = Application.GetRealWidth(173),
					UnSelectedImagePath = "ZigeeLogic/deviceunselectedbackgroundcolor.png",
					SelectedImagePath = "ZigeeLogic/deviceselectedbackgroundcolor.png"
				};
                frameLayout.AddChidren(backgroundColor);

				Button deviceTypeIconBtn = new Button()
				{
					Width = Application.GetRealWidth(84),
					Height = Application.GetRealWidth(84),
					X = Application.GetRealWidth(35), Y = Application.GetRealHeight(29),
					UnSelectedImagePath = Method.GetDeviceTypeIcon(DeviceType)
				};
                frameLayout.AddChidren(deviceTypeIconBtn);
                Button devicetypename = new Button()
				{
					Width = Application.GetRealWidth(150),
					Height = Application.GetRealHeight(52),
					Text = DeviceType,
					TextAlignment = TextAlignment.BottomCenter,
					Y = backgroundColor.Bottom,
					TextSize = 10,
					TextColor = ZigbeeColor.Current.LogicBtnSelectedColor,
					SelectedTextColor =ZigbeeColor.Current.LogicAddColor
				};
                  frameLayout.AddChidren(devicetypename);


                  // Highlights this tile's background and name and clears the previous ones. The
                  // displayed name is mapped back to device types with Method.GetDeviceType, and
                  // the list is redrawn filtered to those types.
                  EventHandler<MouseEventArgs> eventHandler = (sender13, e13) =>
                  {
                      deviceTypeBjButton.IsSelected = false;
                      deviceTypeBjButton = backgroundColor;
                      backgroundColor.IsSelected = true;




                      deviceTypeTextButton.IsSelected = false;
                      deviceTypeTextButton = devicetypename;
                      devicetypename.IsSelected = true;




                      var conditionDevicetypelist = Method.GetDeviceType(devicetypename.Text);
                      ConditionDeviceView(conditionDevicetypelist, devicelist);

                  };
                devicetypename.MouseUpEventHandler += eventHandler;
                deviceTypeIconBtn.MouseUpEventHandler += eventHandler;
                backgroundColor.MouseUpEventHandler += eventHandler;




            }

            // The empty filter means "no type chosen", so every device of the room is listed.
            ConditionDeviceView(new List<DeviceType>(), devicelist);

        }

        /// <summary>
        /// Clears the list and adds a row for each device whose Type is in deviceTypelist, or for
        /// every device when the filter is empty. For example, with a filter of one type and five
        /// devices of which two match, two rows are shown. An empty devicelist leaves the list
        /// blank.
        /// </summary>
        void ConditionDeviceView(List<DeviceType> deviceTypelist, List<ZigBee.Device.CommonDevice> devicelist)
        {
            middle.RemoveAll();
			foreach (var common in devicelist)
			{
				if(deviceTypelist.Count == 0 || deviceTypelist.Contains(common.Type))
				{
					FrameLayout rowLayout = new FrameLayout()
					{
						Height = Application.GetRealHeight(160)
					};
					middle.AddChidren(rowLayout);

					// Radius 56 is half of 112, so the icon background is a circle.
					FrameLayout devicebjImg = new FrameLayout()
					{
						Width = Application.GetRealWidth(112), Height = Application.GetRealWidth(112), X = Application.GetRealWidth(58),
							Y = Application.GetRealHeight(39),
							Radius = (uint)Application.GetRealWidth(56),
							BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
					};
					rowLayout.AddChidren(devicebjImg);
					Button iconBtn = new Button()
					{
						Width = Application.GetRealWidth(82),
						Height = Application.GetRealWidth(82),
						Gravity = Gravity.Center
					};
					devicebjImg.AddChidren(iconBtn);
					// Method.GetDeviceIcon sets the icon images on iconBtn for this device.
					Method.GetDeviceIcon(common,iconBtn);

  
					RowLayout bjRowLayout = new RowLayout()
					{
						Y = Application.GetRealHeight(30),
						Width = Application.GetRealWidth(850), Height = Application.GetRealHeight(130), X = Application.GetRealWidth(201),
							LineColor = ZigbeeColor.Current.LogicBlankBackgroundColor
					};
					rowLayout.AddChidren(bjRowLayout);

					// Shows the device's endpoint name from LocalDevice.
					Button nameBtn = new Button()
					{
						Text = LocalDevice.Current.GetDeviceEpointName(common),
						TextAlignment = TextAlignment.CenterVertical,
						TextColor = ZigbeeColor.Current.LogicTextBlackColor,
						SelectedTextColor = ZigbeeColor.Current.LogicAddColor,
						TextSize = 14
					};
					bjRowLayout.AddChidren(nameBtn);

					// One-pixel separator along the bottom edge of the row, aligned with the name
					// area.
					Button line = new Button()
					{
						Y = rowLayout.Height - 1,
						Height = 1,
						Width = Application.GetRealWidth(850),
						X = Application.GetRealWidth(201),
						BackgroundColor = ZigbeeColor.Current.LogicRowLayoutLineColor
					};
					rowLayout.AddChidren(line);

					// Restores the previous row's icon, circle colour and name, and highlights
					// this row's. It then opens a full-panel overlay and passes it with the device
					// and IfType to CurrentDeviceState.CurrentDeviceView, which fills it in.
					EventHandler<MouseEventArgs> eventHandler = (sen, e) =>
						{
							clickbutton.IsSelected = false;
							clickbutton = iconBtn;
							iconBtn.IsSelected = true;

							clickframeLayout.BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor;
							clickframeLayout = devicebjImg;
							devicebjImg.BackgroundColor = ZigbeeColor.Current.LogicIconBackgroundColor;

							clicktextcolcrbutton.IsSelected = false;
							clicktextcolcrbutton = nameBtn;
							nameBtn.IsSelected = true;

							FrameLayout flMain = new FrameLayout()
							{
								BackgroundColor = ZigbeeColor.Current.LogicViewBackgroundColor
							};
							AddChidren(flMain);
							CurrentDeviceState.CurrentDeviceView(flMain, common, false, IfType, 0);
						};
					// Every visible element of the row shares the handler, so a tap anywhere on
					// the row selects the device.
					rowLayout.MouseUpEventHandler += eventHandler;
					devicebjImg.MouseUpEventHandler += eventHandler;
					iconBtn.MouseUpEventHandler += eventHandler;
					bjRowLayout.MouseUpEventHandler += eventHandler;
					nameBtn.MouseUpEventHandler += eventHandler;
				}
              
            }
        }
    }
}
