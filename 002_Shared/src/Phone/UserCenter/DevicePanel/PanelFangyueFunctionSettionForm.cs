/*
 * Shows a function settings page for a multi-channel panel. It draws a picture of the panel with
 * one tappable label per OnOffOutput endpoint that shares the device's MAC, and below the picture
 * it lists rows for the selected endpoint's name, room and function type. ShowForm must run
 * InitMiddleFrame before InitTopRightMenu, because selecting the starting endpoint while the
 * labels are built is what sets nowSelectDevice and fills the rows. Names typed for an endpoint
 * are kept in dicDeviceSaveName when another label is picked, and the save button renames each
 * changed endpoint before closing.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Shared.Common;
using ZigBee.Device;
using Shared.Phone.UserCenter;

namespace Shared.Phone.UserCenter.DevicePanel
{
    public class PanelFangyueFunctionSettionForm : EditorCommonForm
    {
        /// <summary>
        /// Endpoint number to the trimmed name typed for it and not yet saved. An entry is written
        /// when the user leaves that endpoint's label, and for the current endpoint when save is
        /// pressed.
        /// </summary>
        Dictionary<int, string> dicDeviceSaveName = new Dictionary<int, string>();

        FrameListControl listview;
        /// <summary>
        /// Endpoint whose rows are shown now, looked up again on each label selection. It stays
        /// null until the first selection.
        /// </summary>
        CommonDevice nowSelectDevice = null;
        /// <summary>
        /// Label currently highlighted. Its text "CHANNEL" plus the endpoint number is how the
        /// selected endpoint is found.
        /// </summary>
        NormalViewControl nowSelectControl = null;
        /// <summary>
        /// Name input row, built anew by each InitMenuRow call, so it always belongs to the
        /// endpoint shown now.
        /// </summary>
        FrameCaptionInputControl btnDeviceName = null;

        /// <summary>
        /// Device passed to ShowForm. InitDeviceEpointIcon replaces it with the lowest OnOffOutput
        /// endpoint when it is not one of them.
        /// </summary>
        CommonDevice deviceObj = null;
        DeviceEnumInfo deviceEnum = null;

        InformationEditorControl tableContr;
        public void ShowForm(CommonDevice i_device, DeviceEnumInfo i_deviceEnum)
        {
            deviceObj = i_device;
            deviceEnum = i_deviceEnum;

            this.SetTitleText(Language.StringByID(R.MyInternationalizationString.uFunctionSettingUp));
            // Must come before InitTopRightMenu, which reads nowSelectDevice, and that field is
            // only set while the panel labels are built here.
            InitMiddleFrame();
            InitTopRightMenu();
        }

        private void InitMiddleFrame()
        {
            ClearBodyFrame();

            VerticalFrameControl verFrame = new VerticalFrameControl(0);
            verFrame.Height = bodyFrameLayout.Height;
            bodyFrameLayout.AddChidren(verFrame);
            tableContr = new InformationEditorControl();
            //整个列表的功能
            listview = tableContr.InitControl(verFrame.frameTable, Language.StringByID(R.MyInternationalizationString.uDeviceEditor), 1028);

            // The label matching deviceObj selects itself while being created, which runs
            // InitMenuRow, so listview must already exist at this point.
            InitDeviceEpointIcon(verFrame);

            //确认按钮
            BottomClickButton btnConfirm = new BottomClickButton(907);
            btnConfirm.TextID = R.MyInternationalizationString.uSave;
            bodyFrameLayout.AddChidren(btnConfirm);
            btnConfirm.ButtonClickEvent += (sender, e) =>
            {
                // Switching labels stores only the endpoint being left, so the name still in the
                // input is written here before validation. This requires nowSelectDevice and
                // btnDeviceName to be set.
                dicDeviceSaveName[this.nowSelectDevice.DeviceEpoint] = btnDeviceName.Text.Trim();

                //填写的面板名数据校验
                foreach (int epoint in this.dicDeviceSaveName.Keys)
                {
                    // Each entry is looked up again by MAC and endpoint, and an endpoint that can
                    // no longer be found is skipped.
                    CommonDevice deviceobj = LocalDevice.Current.GetDevice(this.deviceObj.DeviceAddr, epoint);
                    if (deviceobj == null)
                    {
                        continue;
                    }
                    // An empty name leaves that endpoint's stored name as it is.
                    if (dicDeviceSaveName[epoint] == string.Empty)//空的不校验
                    {
                        continue;
                    }

                    string newDeviceName = dicDeviceSaveName[epoint];
                    string oldDeviceName = LocalDevice.Current.GetDeviceEpointName(deviceobj);
                    // Unchanged names are not sent again. This covers endpoints already renamed by
                    // the input box's FinishInputEvent.
                    if (oldDeviceName == newDeviceName)
                    {
                        continue;
                    }

                    //校验通过不会提示名称修改成功
                    bool isReName = LocalDevice.Current.ReName(deviceobj, newDeviceName, ShowErrorMode.YES);
                    // On failure the form stays open so the user can correct the name. Endpoints
                    // handled earlier in this loop are already renamed.
                    if (isReName == false)//修改名称
                    {
                        return;
                    }
                }


                CloseForm();
            };
        }

        /// <summary>
        /// Rebuilds the rows below the picture for nowSelectDevice. It is called on every label
        /// selection, so it starts by removing the previous endpoint's rows.
        /// </summary>
        private void InitMenuRow()
        {
            listview.RemoveAll();
            //填写面板的设备名称
            string deviceNameStr = Language.StringByID(R.MyInternationalizationString.uDeviceEpointNote);
            string nowDeviceName = LocalDevice.Current.GetDeviceEpointName(nowSelectDevice);
            // A draft kept from an earlier visit to this endpoint takes priority over the stored
            // name, so unsaved typing survives switching between channels.
            if (dicDeviceSaveName.ContainsKey(nowSelectDevice.DeviceEpoint))
            {
                nowDeviceName = dicDeviceSaveName[nowSelectDevice.DeviceEpoint];
            }
            btnDeviceName = new FrameCaptionInputControl(deviceNameStr, nowDeviceName, listview.rowSpace / 2);
            btnDeviceName.txtInput.MaxByte = 48;
            this.listview.AddChidren(btnDeviceName);
            btnDeviceName.InitControl();
            btnDeviceName.AddBottomLine();


            // Renames the current endpoint as soon as input finishes, without waiting for the save
            // button, and shows a success tip.
            btnDeviceName.txtInput.FinishInputEvent += () =>
            {
                string oldname = LocalDevice.Current.GetDeviceEpointName(nowSelectDevice);

                // Clearing the box restores the stored name. The comparison below then finds no
                // change, so no rename is sent.
                if (btnDeviceName.Text.Trim() == string.Empty)
                {
                    btnDeviceName.Text = oldname;
                }

                if (oldname != btnDeviceName.Text.Trim())
                {
                    bool isReName = LocalDevice.Current.ReName(nowSelectDevice, btnDeviceName.Text.Trim(), ShowErrorMode.YES);
                    if (isReName == false)//修改名称
                    {
                        return;
                    }
                    string tip = Language.StringByID(R.MyInternationalizationString.uDeviceEpointReNoteSuccess);
                    ShowMassage(ShowMsgType.Tip, tip, null);
                }
            };



            BelongAreaControl belongRoomFrame = new BelongAreaControl(listview.rowSpace / 2);
            this.listview.AddChidren(belongRoomFrame);
            belongRoomFrame.InitControl(Language.StringByID(R.MyInternationalizationString.uBelongArea), nowSelectDevice);
            belongRoomFrame.AddBottomLine();
            // Moving the endpoint to another room is applied right away, independent of the save
            // button.
            belongRoomFrame.SelectRoomEvent += roomKeys =>
            {
                RenvetoRoomLogic.Current.ChangedRoom(nowSelectDevice, roomKeys);
            };




            AddFunctionTypeRow();
            // Runs after all rows are added, including the optional function type row.
            tableContr.FinishInitControl(true);
        }


        /// <summary>
        /// Adds the top-right menu icon only when the endpoint selected at opening can be fixed in
        /// position.
        /// </summary>
        private void InitTopRightMenu()
        {
            //不能终端固定则不显示菜单
            if (LocalDevice.Current.DeviceIsCanFixedPosition(nowSelectDevice) == false)
            {
                return;
            }

            MostRightIconControl topMenu = new MostRightIconControl(69, 69);
            topMenu.UnSelectedImagePath = "Item/More.png";
            this.topFrameLayout.AddChidren(topMenu);
            topMenu.InitControl();
            topMenu.ButtonClickEvent += (sender, e) =>
            {
                ShowTopRightMenu();
            };
        }

        private void ShowTopRightMenu()
        {
            int count = 1;
            string title = string.Empty;

            ////固定位置
            bool canFixPos = LocalDevice.Current.DeviceIsCanFixedPosition(nowSelectDevice);
            TopRightMenuControl menuView = new TopRightMenuControl(count, 1);
            if (canFixPos == true)
            {
                title = Language.StringByID(R.MyInternationalizationString.uFixedPosition);
                menuView.AddRowMenu(title, "Item/FixedPosition.png", "Item/FixedPositionSelected.png",
                    () =>
                    {
                        LocalDevice.Current.SetFixedPositionCommand(nowSelectDevice, false);
                    });
            }
        }


        private void AddFunctionTypeRow()
        {
            // The row decides for itself whether it applies to the device. When CanShowRow is
            // false, nothing is added.
            DeviceFunctionTypeRowControl functionRow = new DeviceFunctionTypeRowControl(nowSelectDevice, listview.rowSpace / 2);
            if (functionRow.CanShowRow == false)
            {
                return;
            }

            listview.AddChidren(functionRow);
            functionRow.InitControl();
            functionRow.AddBottomLine();
        }



        /// <summary>
        /// Collects the device's OnOffOutput endpoints sorted by endpoint number, then draws the
        /// panel picture and one label per shown endpoint. The picture and layout are chosen by the
        /// concrete panel type.
        /// </summary>
        private void InitDeviceEpointIcon(VerticalFrameControl listBackControl)
        {
            bool hasSelectDevice = false;
            List<CommonDevice> dothList = LocalDevice.Current.GetDevicesByMac(deviceObj.DeviceAddr);
            List<CommonDevice> deviceList = new List<CommonDevice>();
            foreach (CommonDevice obj in dothList)
            {
                if (obj.Type == DeviceType.OnOffOutput)
                {
                    deviceList.Add(obj);
                    if (obj.DeviceEpoint == deviceObj.DeviceEpoint)
                    {
                        hasSelectDevice = true;
                    }
                }
            }
            // Sorts ascending by endpoint, so listDevice[0] is the lowest channel. The layout
            // methods map list positions to button positions.
            deviceList.Sort((obj1, obj2) =>
                {
                    if (obj1.DeviceEpoint <= obj2.DeviceEpoint)
                    {
                        return -1;
                    }
                    return 1;
                });
            // Falls back to the lowest endpoint so that one label matches deviceObj and gets
            // selected. This needs at least one OnOffOutput endpoint.
            if (hasSelectDevice == false)
            {
                deviceObj = deviceList[0];
            }

            FrameLayout frameBack = new FrameLayout();
            // Places the picture 150 design units from the top, centred, in a 426 by 426 square.
            // The button layouts below are measured in the same picture units.
            frameBack.Y = Application.GetRealHeight(150);
            frameBack.Gravity = Gravity.CenterHorizontal;
            frameBack.Width = GetPictrueRealSize(426);
            frameBack.Height = GetPictrueRealSize(426);
            listBackControl.frameTable.AddChidren(frameBack);

            PicViewControl imageView = new PicViewControl(frameBack.Width, frameBack.Height);
            frameBack.AddChidren(imageView);
            // Any type other than the eight and four button panels is drawn as the two-button
            // picture, which reads listDevice[0] and [1].
            if (deviceEnum.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueEight)
            {
                imageView.UnSelectedImagePath = "DeviceItem/PanelFangyueEightButtonTable.png";
                InitEightButtonPanelIcon(frameBack, deviceList);
            }
            else if (deviceEnum.ConcreteType == DeviceConcreteType.ButtonPanel_FangyueFour)
            {
                imageView.UnSelectedImagePath = "DeviceItem/PanelFangyueFourButtonTable.png";
                InitFourButtonPanelIcon(frameBack, deviceList);
            }
            else
            {
                imageView.UnSelectedImagePath = "DeviceItem/PanelFangyueTwoButtonTable.png";
                InitTwoButtonPanelIcon(frameBack, deviceList);
            }
        }



        /// <summary>
        /// Creates a 52 by 52 channel label. Callers then resize and place it over its button area.
        /// Its "CHANNEL" plus endpoint text is parsed back in DeviceEpointSelectEvent, so that text
        /// format must stay in step with that method.
        /// </summary>
        private NormalViewControl InitDeviceButtonControl(FrameLayout frame, CommonDevice device)
        {
            NormalViewControl btnIcon = new NormalViewControl(GetPictrueRealSize(52), GetPictrueRealSize(52));
            btnIcon.Text = "CHANNEL" + device.DeviceEpoint;
            btnIcon.TextAlignment = TextAlignment.Center;
            btnIcon.TextColor = UserCenterColor.Current.TextGrayColor1;
            btnIcon.IsBold = true;
            // For a FrameLayoutStatuControl, the label is bound to its parent's events and a click
            // anywhere in the parent selects it. Otherwise the label's own click is used.
            if (frame is FrameLayoutStatuControl)
            {
                ((FrameLayoutStatuControl)frame).AddChidren(btnIcon, ChidrenBindMode.BindEvent);
                ((FrameLayoutStatuControl)frame).ButtonClickEvent += (sender, e) =>
                {
                    DeviceEpointSelectEvent(btnIcon, null);
                };
            }
            else
            {
                frame.AddChidren(btnIcon);
                btnIcon.ButtonClickEvent += (sender, e) =>
                {
                    DeviceEpointSelectEvent(btnIcon, null);
                };
            }
            // The label for deviceObj selects itself during creation. That sets the initial
            // nowSelectDevice and builds the rows.
            if (device.DeviceEpoint == deviceObj.DeviceEpoint)
            {
                DeviceEpointSelectEvent(btnIcon, null);
            }
            return btnIcon;
        }

        /// <summary>
        /// Stacks two 361 by 175 areas. The top one starts 39 units down, and the bottom one starts
        /// at the top one's Bottom, so they touch.
        /// </summary>
        private void InitTwoButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
        {
            NormalViewControl btnTop = InitDeviceButtonControl(frameBack, listDevice[0]);
            btnTop.Height = GetPictrueRealSize(175);
            btnTop.Width = GetPictrueRealSize(361);
            btnTop.Y = GetPictrueRealSize(39);

            btnTop.Gravity = Gravity.CenterHorizontal;

            NormalViewControl btnBottom = InitDeviceButtonControl(frameBack, listDevice[1]);
            btnBottom.Height = GetPictrueRealSize(175);
            btnBottom.Width = GetPictrueRealSize(361);
            btnBottom.Y = btnTop.Bottom;
            btnBottom.Gravity = Gravity.CenterHorizontal;
        }
        /// <summary>
        /// Lays out a 2 by 2 grid of 183 by 175 areas starting at (34, 30). The right column starts
        /// at btnTopLeft.Right, which is real(34) plus real(183), and the lower row sits 4 units
        /// below the upper row.
        /// </summary>
        private void InitFourButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
        {
            NormalViewControl btnTopLeft = InitDeviceButtonControl(frameBack, listDevice[0]);
            btnTopLeft.TextSize = 8;
            btnTopLeft.Height = GetPictrueRealSize(175);
            btnTopLeft.Width = GetPictrueRealSize(183);

            btnTopLeft.X = GetPictrueRealSize(34);
            btnTopLeft.Y = GetPictrueRealSize(30);

            NormalViewControl btnTopRight = InitDeviceButtonControl(frameBack, listDevice[1]);
            btnTopRight.TextSize = 8;
            btnTopRight.Height = GetPictrueRealSize(175);
            btnTopRight.Width = GetPictrueRealSize(183);
            btnTopRight.X = btnTopLeft.Right;
            btnTopRight.Y = btnTopLeft.Y;

            NormalViewControl btnBottomLeft = InitDeviceButtonControl(frameBack, listDevice[2]);
            btnBottomLeft.TextSize = 8;
            btnBottomLeft.Height = GetPictrueRealSize(175);
            btnBottomLeft.Width = GetPictrueRealSize(183);
            btnBottomLeft.X = btnTopLeft.X;
            btnBottomLeft.Y = btnTopLeft.Bottom + GetPictrueRealSize(4);

            NormalViewControl btnBottomyRight = InitDeviceButtonControl(frameBack, listDevice[3]);
            btnBottomyRight.TextSize = 8;
            btnBottomyRight.Height = GetPictrueRealSize(175);
            btnBottomyRight.Width = GetPictrueRealSize(183);
            btnBottomyRight.X = btnTopRight.X;
            btnBottomyRight.Y = btnBottomLeft.Y;

        }
        /// <summary>
        /// Builds two 183 by 183 blocks side by side starting at (34, 30). The left block gets
        /// listDevice[0] and [1], and the right block, frameBottom, gets [2] and [3]. Only four
        /// endpoints are shown.
        /// </summary>
        private void InitEightButtonPanelIcon(FrameLayout frameBack, List<CommonDevice> listDevice)
        {
            FrameLayout frameTop = new FrameLayout();
            frameTop.X = GetPictrueRealSize(34);
            frameTop.Y = GetPictrueRealSize(30);
            frameTop.Height = GetPictrueRealSize(183);
            frameTop.Width = GetPictrueRealSize(183);
            frameBack.AddChidren(frameTop);
            InitEightButtonPanelIcon(frameTop, listDevice[0], listDevice[1]);


            FrameLayout frameBottom = new FrameLayout();
            frameBottom.X = frameTop.Right;
            frameBottom.Y = frameTop.Y;
            frameBottom.Height = frameTop.Height;
            frameBottom.Width = frameTop.Width;
            frameBack.AddChidren(frameBottom);
            InitEightButtonPanelIcon(frameBottom, listDevice[2], listDevice[3]);
        }
        /// <summary>
        /// Splits a block into two 92-unit-high clickable halves. Each half holds a 35-unit-high
        /// label, placed at Y 37 in the top half and Y 20 in the bottom half.
        /// </summary>
        private void InitEightButtonPanelIcon(FrameLayout frameBack, CommonDevice device1, CommonDevice device2)
        {
            FrameLayoutStatuControl topBtn = new FrameLayoutStatuControl();
            topBtn.UseClickStatu = false;
            topBtn.Height = GetPictrueRealSize(92);
            topBtn.Width = GetPictrueRealSize(183);
            frameBack.AddChidren(topBtn);
            NormalViewControl btnTop = InitDeviceButtonControl(topBtn, device1);
            btnTop.TextSize = 8;
            btnTop.Height = GetPictrueRealSize(35);
            btnTop.Width = GetPictrueRealSize(183);
            btnTop.Y = GetPictrueRealSize(37);

            FrameLayoutStatuControl bottomBtn = new FrameLayoutStatuControl();
            bottomBtn.UseClickStatu = false;
            bottomBtn.Height = topBtn.Height;
            bottomBtn.Width = topBtn.Width;
            bottomBtn.Y = topBtn.Bottom;
            frameBack.AddChidren(bottomBtn);
            NormalViewControl btnBottom = InitDeviceButtonControl(bottomBtn, device2);
            btnBottom.TextSize = 8;
            btnBottom.Height = btnTop.Height;
            btnBottom.Width = btnTop.Width;
            btnBottom.Y = GetPictrueRealSize(20);
        }

        /// <summary>
        /// Handles a channel selection. It does nothing if the same label is already selected.
        /// Otherwise it un-highlights the old label, stores its typed name as a draft, highlights
        /// the new one and rebuilds the rows for it.
        /// </summary>
        private void DeviceEpointSelectEvent(Object sender, MouseEventArgs e)
        {
            NormalViewControl control = (NormalViewControl)sender;
            if (nowSelectControl != null)
            {
                if (nowSelectControl.Text == control.Text)
                {
                    return;
                }
                nowSelectControl.TextColor = UserCenterColor.Current.TextGrayColor1;//控件重新选择
                // Saves the text of the endpoint being left, because InitMenuRow is about to
                // replace btnDeviceName.
                dicDeviceSaveName[nowSelectDevice.DeviceEpoint] = btnDeviceName.Text.Trim();
            }
            control.TextColor = 0xfffb744a;
            nowSelectControl = control;
            // Recovers the endpoint number from the label text, for example "CHANNEL3" gives 3,
            // and looks up that endpoint on the same MAC.
            nowSelectDevice = LocalDevice.Current.GetDevice(deviceObj.DeviceAddr, Convert.ToInt32(control.Text.Replace("CHANNEL", string.Empty)));
            InitMenuRow();
        }
    }
}
