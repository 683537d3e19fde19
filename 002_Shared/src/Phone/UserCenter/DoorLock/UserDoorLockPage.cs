/*
 * Builds the user-facing control page for one ZigBee door lock and keeps it in step with the lock.
 * Show lays out the title bar and the middle panel, wires the click handlers, and starts
 * ReadDoorLockUserInfo on a background task if the lock is online. That task reads the
 * normally-open mode, the volume and a power attribute. DeviceInfoChange receives gateway pushes
 * through the IStatus registration made in the constructor. The capability flags, the volume pair
 * and the normally-open state shared through DoorLockCommonInfo decide what
 * UpdateNomallyOpenStatus, UpdatePower and the handlers show or allow. RemoveFromParent undoes the
 * registrations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Shared.Common;
using System.Threading;
using Shared.Phone.UserCenter;
using static Shared.Common.CommonPage;

namespace Shared.Phone.UserCenter.DoorLock
{
    /// <summary>
    /// Page for one door lock. It joins the gateway's status list so that DeviceInfoChange receives
    /// device pushes while the page is open.
    /// </summary>
    public class UserDoorLockPage : DoorLockCommonLayout, ZigBee.Common.IStatus
    {
        /// <summary>
        /// The device cast to DoorLock; deviceUI keeps the same object uncast. Most members
        /// dereference this without a null check, so the page expects a DoorLock to be passed in.
        /// </summary>
        private ZigBee.Device.DoorLock doorLock;
        /// <summary>
        /// Last volume reply from the lock; UpdateVolume reads it. It stays null if the read fails
        /// or the lock has no volume support.
        /// </summary>
        ZigBee.Device.DoorLock.VolumeResponseData volumeData;
        /// <summary>
        /// True when a logic linked to the normally-open mode exists for this lock. It is passed to
        /// NomallyOpenModeInvalidDialog so the dialog can take it into account.
        /// </summary>
        bool haveLogicNormallyOpenMode = false;
        /// <summary>
        /// Set from DoorLockCommonInfo.CanVolume in ReadDoorLockUserInfo; the volume handler does
        /// nothing while it is false.
        /// </summary>
        bool canVolume = false;
        /// <summary>
        /// Stays false until ReadDoorLockUserInfo sets it, so until then the lock is treated as
        /// having no normally-open mode and UpdateNomallyOpenStatus hides that button.
        /// </summary>
        bool canOpenNormallyMode = false;
        /// <summary>
        /// 标志是否为抽屉锁的判定标志
        /// </summary>
        public bool IsDrawerLockMode = false;

        /// <summary>
        /// Raw value of the power attribute from the last status report; UpdatePower maps it to
        /// text and an icon.
        /// </summary>
        private int currentPower;

        private Common.Room currentRoom;
        private ZigBee.Device.CommonDevice deviceUI = null;
        private DateTime waitGetDoorLockPower = DateTime.MaxValue;

        /// <summary>
        /// Volume last confirmed by the lock. -1 until UpdateVolume runs, and restored into
        /// currentVolume whenever SetVolume fails.
        /// </summary>
        private int oldVolume = -1;
        /// <summary>
        /// Volume being edited in the slider dialog; it is sent to the lock only when it differs
        /// from oldVolume as the dialog closes.
        /// </summary>
        private int currentVolume = -1;
        private DateTime waitClickTime = DateTime.MaxValue;
        bool IsClick = true;


        # region 面板变量
        private NormalViewControl btnDoorLockTitle;
        private Button btnShare;
        private Button btnFuncSet;
        private FrameLayout btnFuncSetFrameLayout;
        private FrameLayout progressFrameLayoutMatch;
        private FrameLayout openFrameLayout;
        private FrameLayout closeFrameLayout;
        private Button btnDoorOpenPic;
        private FrameLayout btnCollectFrameLayout;
        private Button btnCollect;
        private FrameLayout btnRecordFrameLayout;
        private Button btnRecord;
        private Button btnStatus;
        private Button btnCurrentPowerText;
        private Button progressButton;
        private DiyImageVerticalSeekBar diyImageVerticalSeekBar;
        private Button progressText;
        private Button btnDoorClosePic;
        private Button btnDoorLockPic;
        private Button btnPower;
        private Button btnNormallyOpen;
        private Button btnVolume;
        private FrameLayout btnNormallyOpenFrameLayout;
        private FrameLayout btnVolumeFrameLayout;
        #endregion 面板变量

        /// <summary>
        /// Action built by NomallyOpenDialog. It is also passed to RemoteUnlockRequest from
        /// OpenDoorLockHandle, so it is null there until NomallyOpenDialog has run at least once.
        /// </summary>
        private Action action;


        /// <summary>
        /// Registers the page for gateway pushes before any UI exists, so DeviceInfoChange can be
        /// called before Show. It also subscribes on the main thread to normally-open changes
        /// shared by other pages.
        /// </summary>
        public UserDoorLockPage(Common.Room room, ZigBee.Device.CommonDevice doorLock)
        {
            this.doorLock = doorLock as ZigBee.Device.DoorLock;
            currentRoom = room;
            this.BackgroundColor = Common.ZigbeeColor.Current.GXCTopViewBackgroundColor;

            deviceUI = doorLock;
            // Paired with the Remove in RemoveFromParent; without it DeviceInfoChange would never
            // be called.
            ZigBee.Device.ZbGateway.StatusList.Add(this);
            Application.RunOnMainThread(() =>
            {
                // The closure compares against the constructor argument's DeviceAddr. It stores
                // the new status into the shared normally-open value before refreshing the
                // buttons. RemoveFromParent sets this event to null, which drops this subscriber
                // along with any others.
                DoorLockCommonInfo.UpdateCurrentDoorlockAction += (DoorlockKey, status) =>
                {
                    if (DoorlockKey == doorLock.DeviceAddr)
                    {
                        DoorLockCommonInfo.NormallyOpenModeValue(this.doorLock, status);
                        UpdateNomallyOpenStatus();
                    }
                };
            });
        }

        /// <summary>
        /// Order matters here. ClickHandle dereferences controls that MidFrameLayoutUI creates, so
        /// the layout must come first. The online check comes last so an offline lock still gets a
        /// full, wired page.
        /// </summary>
        public void Show()
        {
            TopFrameLayout(this, "");
            MidFrameLayout(this);

            // Zero width, so this button takes no space in the title bar.
            btnShare = new Button
            {
                X = Application.GetRealWidth(734),
                Height = Application.GetRealHeight(69),
                Width = Application.GetRealWidth(0)
            };
            titleFrameLayout.AddChidren(btnShare);

            btnFuncSetFrameLayout = new FrameLayout
            {
                X = Application.GetRealWidth(734),
                Height = Application.GetRealHeight(69),
                Width = Application.GetRealWidth(196)
            };
            titleFrameLayout.AddChidren(btnFuncSetFrameLayout);
            btnFuncSet = new Button
            {
                X = Application.GetRealWidth(103),
                Height = Application.GetMinRealAverage(69),
                Width = Application.GetMinRealAverage(69),
                UnSelectedImagePath = "DoorLock/SettingIcon.png"
            };
            btnFuncSetFrameLayout.AddChidren(btnFuncSet);

            MidFrameLayoutUI();
            ClickHandle();

            // For an offline lock only a tip is shown, and ReadDoorLockUserInfo is skipped. The
            // power, volume and normally-open controls keep their initial offline and closed look.
            if (!Common.LocalDevice.Current.CheckDeviceIsOnline(doorLock, true))
            {
                string strOut = Language.StringByID(R.MyInternationalizationString.DoorLockOffLine);
                ShowTipMsg(strOut);
                return;
            }

            ReadDoorLockUserInfo();


        }

        /// <summary>
        /// Creates every control of the white middle card and stores the ones later methods change
        /// in fields. The lock picture, the slider button and the status text start in the closed
        /// state, and the power icon starts as offline.
        /// </summary>
        public void MidFrameLayoutUI()
        {
            var midFrame = new FrameLayout
            {
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(115),
                Height = Application.GetRealHeight(1238),
                Width = Application.GetRealWidth(965),
                BackgroundColor = Common.ZigbeeColor.Current.XMWhite,
                Radius = (uint)Application.GetRealHeight(17)
            };
            midFrameLayout.AddChidren(midFrame);


            btnDoorLockTitle = new NormalViewControl(100, 60, true);
            btnDoorLockTitle.Y = Application.GetRealHeight(46);
            btnDoorLockTitle.TextSize = 15;
            btnDoorLockTitle.IsBold = true;
            // ClickHandle sets this text again right after; both calls use the same device name
            // lookup.
            btnDoorLockTitle.Text = Common.LocalDevice.Current.GetDeviceMacName(doorLock);
            btnDoorLockTitle.Width = btnDoorLockTitle.GetRealWidthByText();
            // This fixed width replaces the text-measured width from the line before, so the name
            // is centred in a 500-wide box.
            btnDoorLockTitle.Width = Application.GetRealWidth(500);
            btnDoorLockTitle.TextAlignment = TextAlignment.Center;
            btnDoorLockTitle.Gravity = Gravity.CenterHorizontal;
            midFrame.AddChidren(btnDoorLockTitle);

            btnRecordFrameLayout = new FrameLayout
            {
                Width = Application.GetRealWidth(130),
                Height = Application.GetRealHeight(161),
                X = Application.GetRealWidth(706)
            };
            midFrame.AddChidren(btnRecordFrameLayout);
            btnRecord = new Button
            {
                Width = Application.GetMinRealAverage(69),
                Height = Application.GetMinRealAverage(69),
                X = Application.GetRealWidth(46),
                Y = Application.GetRealHeight(46),
                UnSelectedImagePath = "DoorLock/RecordIcon.png"
            };
            btnRecordFrameLayout.AddChidren(btnRecord);

            btnCollectFrameLayout = new FrameLayout
            {
                Width = Application.GetRealWidth(130),
                Height = Application.GetRealHeight(161),
                X = Application.GetRealWidth(835)
            };
            midFrame.AddChidren(btnCollectFrameLayout);
            btnCollect = new Button
            {
                Width = Application.GetMinRealAverage(69),
                Height = Application.GetMinRealAverage(69),
                X = Application.GetRealWidth(15),
                Y = Application.GetRealHeight(46),
                UnSelectedImagePath = "Item/Collection.png",
                SelectedImagePath = "Item/CollectionSelected.png",
            };
            btnCollectFrameLayout.AddChidren(btnCollect);

            // The initial status text is "Current" plus "Close", matching the closed picture and
            // the slider at Y 347 below.
            btnStatus = new Button
            {
                Width = Application.GetRealWidth(483),
                Height = Application.GetRealHeight(40),
                Y = Application.GetRealHeight(118),
                Text = Language.StringByID(R.MyInternationalizationString.Current) + Language.StringByID(R.MyInternationalizationString.CLose),
                TextColor = ZigbeeColor.Current.XMGray3,
                TextSize = 10,
                TextAlignment = TextAlignment.CenterRight
            }; 
            midFrame.AddChidren(btnStatus);

            btnCurrentPowerText = new Button
            {
                Width = Application.GetRealWidth(481),
                Height = Application.GetRealHeight(40),
                X = btnStatus.Right,
                Y = Application.GetRealHeight(118),
                TextColor = ZigbeeColor.Current.XMGray3,
                Text = Language.StringByID(R.MyInternationalizationString.DoorLockPower) + "%",
                TextSize = 10,
                TextAlignment = TextAlignment.CenterLeft
            };
            midFrame.AddChidren(btnCurrentPowerText);
            // Placed 20 units to the right of the status text, so the two labels read side by side
            // under the title.
            btnCurrentPowerText.X = btnStatus.Right + Application.GetRealWidth(20);

            btnDoorLockPic = new Button
            {
                Width = Application.GetMinRealAverage(383),
                Height = Application.GetMinRealAverage(343),
                X = Application.GetRealWidth(161),
                Y = Application.GetRealHeight(415),
                UnSelectedImagePath = "DoorLock/DoorLockPicClose.png",
                SelectedImagePath = "DoorLock/DooorLockPicOpen.png"
            };
            midFrame.AddChidren(btnDoorLockPic);

            // Column to the right of the lock picture. Its upper half (openFrameLayout, Y 0,
            // height 223) is the open target and its lower half (closeFrameLayout, Y 223, height
            // 223) is the close target, 446 in total.
            FrameLayout btnDoorLockStatusFrameLayout = new FrameLayout
            {
                Width = Application.GetRealWidth(374),
                Height = Application.GetRealHeight(446),
                X = btnDoorLockPic.Right,
                Y = Application.GetRealHeight(354),
                BackgroundColor = ZigbeeColor.Current.XMWhite
            };
            midFrame.AddChidren(btnDoorLockStatusFrameLayout);
            openFrameLayout = new FrameLayout
            {
                Width = Application.GetRealWidth(420),
                Height = Application.GetRealHeight(223),
                BackgroundColor = ZigbeeColor.Current.XMWhite
            };
            btnDoorLockStatusFrameLayout.AddChidren(openFrameLayout);

            closeFrameLayout = new FrameLayout
            {
                Width = Application.GetRealWidth(420),
                Height = Application.GetRealHeight(223),
                Y = Application.GetRealHeight(223),
                BackgroundColor = ZigbeeColor.Current.XMWhite
            };
            btnDoorLockStatusFrameLayout.AddChidren(closeFrameLayout);

            // The slider track overlays both halves. Its 476 height is taller than the 446 column,
            // and its width is computed with GetRealHeight.
            progressFrameLayoutMatch = new FrameLayout
            {
                Width = Application.GetRealHeight(84),
                Height = Application.GetRealHeight(476),
                X = Application.GetMinReal(51),
                BackgroundColor = ZigbeeColor.Current.XMWhite
            };
            btnDoorLockStatusFrameLayout.AddChidren(progressFrameLayoutMatch);

            FrameLayout progressFrameLayout = new FrameLayout
            {
                Width = Application.GetRealHeight(15),
                Height = Application.GetRealHeight(440),
                Radius = (uint)Application.GetRealHeight(17),
                Gravity = Gravity.CenterHorizontal,
                BackgroundColor = ZigbeeColor.Current.XMVerticalSeekBar
            };
            progressFrameLayoutMatch.AddChidren(progressFrameLayout);
            // The slider knob's Y encodes the lock state across this page: 347 is the closed
            // position and 10 is the open position, as UpdateNomallyOpenStatus and the close
            // handler set it.
            progressButton = new Button
            {
                Width = Application.GetMinRealAverage(84),
                Height = Application.GetMinRealAverage(93),
                Gravity = Gravity.CenterHorizontal,
                Y = Application.GetRealHeight(347),
                UnSelectedImagePath = "DoorLock/UnLockButton.png"
            };
            progressFrameLayoutMatch.AddChidren(progressButton);

            btnDoorOpenPic = new Button
            {
                Width = Application.GetMinRealAverage(81),
                Height = Application.GetMinRealAverage(81),
                X = Application.GetRealWidth(164),
                Y = Application.GetRealHeight(6),
                UnSelectedImagePath = "DoorLock/DoorLockOpen.png"
            };
            openFrameLayout.AddChidren(btnDoorOpenPic);
            btnDoorClosePic = new Button
            {
                Width = Application.GetMinRealAverage(81),
                Height = Application.GetMinRealAverage(81),
                X = Application.GetRealWidth(164),
                Y = Application.GetRealHeight(117),
                UnSelectedImagePath = "DoorLock/DoorLockClose.png"
            };
            closeFrameLayout.AddChidren(btnDoorClosePic);

            // Starts at X 253 beside the volume button. ReadDoorLockUserInfo moves it to X 444
            // when the volume button is hidden.
            btnPower = new Button
            {
                Width = Application.GetMinRealAverage(81),
                Height = Application.GetMinRealAverage(81),
                X = Application.GetRealWidth(253),
                Y = Application.GetRealHeight(994),
                UnSelectedImagePath = "DoorLock/PowerOffline.png"
            };
            midFrame.AddChidren(btnPower);

            // Hidden later by setting its width to 0 when the lock has no volume support.
            btnVolumeFrameLayout = new FrameLayout
            {
                Width = Application.GetRealWidth(161),
                Height = Application.GetRealHeight(161),
                X = Application.GetRealWidth(404),
                Y = Application.GetRealHeight(954)
            };
            midFrame.AddChidren(btnVolumeFrameLayout);
            btnVolume = new Button
            {
                Width = Application.GetMinRealAverage(81),
                Height = Application.GetMinRealAverage(81),
                X = Application.GetRealWidth(40),
                Y = Application.GetRealHeight(40),
                UnSelectedImagePath = "DoorLock/VolumeIcon.png",
                SelectedImagePath = "DoorLock/VolumeIconOn.png"
            };
            btnVolumeFrameLayout.AddChidren(btnVolume);

            //btnNormallyOpen组件获取门锁的常开模式 主动设置是否常开 使用状态： 选择--最上层显示按键是解锁  不选中--最上层显示按键是关闭
            btnNormallyOpenFrameLayout = new FrameLayout
            {
                Width = Application.GetMinRealAverage(161),
                Height = Application.GetMinRealAverage(161),
                X = Application.GetRealWidth(591),
                Y = Application.GetRealHeight(954)
            };
            midFrame.AddChidren(btnNormallyOpenFrameLayout);

            btnNormallyOpen = new Button
            {
                Width = Application.GetMinRealAverage(81),
                Height = Application.GetMinRealAverage(81),
                X = Application.GetRealWidth(40),
                Y = Application.GetRealHeight(40),
                UnSelectedImagePath = "DoorLock/NormallyOpen.png",
                SelectedImagePath = "DoorLock/NormallyOpenOn.png"
            };
            btnNormallyOpenFrameLayout.AddChidren(btnNormallyOpen);

            // Square black strip drawn under the rounded roomLine at the same Y. It fills the
            // rounded top corners, so only the bottom corners stay rounded. Y 1100 plus height 138
            // reaches 1238, the card's bottom edge.
            FrameLayout buttonLine = new FrameLayout
            {
                Height = Application.GetRealHeight(50),
                Width = Application.GetRealWidth(965),
                BackgroundColor = ZigbeeColor.Current.XMBlack,
                Y = Application.GetRealHeight(1100)
            };
            midFrame.AddChidren(buttonLine);

            FrameLayout roomLine = new FrameLayout
            {
                Width = Application.GetRealWidth(965),
                Height = Application.GetRealHeight(138),
                Y = Application.GetRealHeight(1100),
                BackgroundColor = ZigbeeColor.Current.XMBlack,
                Radius = (uint)Application.GetRealHeight(17)
            };
            midFrame.AddChidren(roomLine);
            var roomPic = new Button
            {

                Width = Application.GetMinRealAverage(81),
                Height = Application.GetMinRealAverage(81),
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(29),
                UnSelectedImagePath = "DoorLock/RoomPic.png"
            };
            roomLine.AddChidren(roomPic);
            Button btnRoomName = new Button
            {
                Width = Application.GetRealWidth(172),
                Height = Application.GetRealHeight(49),
                X = roomPic.Right + Application.GetRealWidth(12),
                Y = Application.GetRealHeight(46),
                Text = currentRoom.Name,
                TextColor = ZigbeeColor.Current.XMWhite,
                TextSize = 12,
                TextAlignment = TextAlignment.CenterLeft
            };
            roomLine.AddChidren(btnRoomName);
        }

        /// <summary>
        /// Opens a transparent full-screen dialog with a vertical slider preset to currentVolume.
        /// Dragging only updates currentVolume and the percentage label. The lock is written once,
        /// when the outer layer receives a mouse-up and the value differs from oldVolume. Example:
        /// oldVolume 50, drag to 70, tap outside, SetVolume(70) runs.
        /// </summary>
        private void VolumeDialog(Button progressText, DiyImageVerticalSeekBar diyImageVerticalSeekBar)
        {
            Dialog dialog = new Dialog();
            dialog.Show();
            FrameLayout modeLightImageFrameLayout = new FrameLayout()
            {
                BackgroundColor = 0x00000000
            };
            dialog.AddChidren(modeLightImageFrameLayout);
            // Closing first and then comparing means an unchanged value (for example still 50)
            // closes the dialog without any call to the lock.
            modeLightImageFrameLayout.MouseUpEventHandler += (object sender11, MouseEventArgs e11) =>
            {
                dialog.Close();
                if (currentVolume != oldVolume)
                {
                    SetVolume(currentVolume);
                }
            };
            FrameLayout modeLightFrameLayout = new FrameLayout()
            {
                Width = Application.GetMinRealAverage(271),
                Height = Application.GetMinRealAverage(700),
                X = Application.GetRealWidth(403),
                Y = Application.GetRealHeight(582),
                BackgroundImagePath = "DoorLock/ProgressBackground.png"
            };
            modeLightImageFrameLayout.AddChidren(modeLightFrameLayout);
            // Assigning here replaces only the parameter; the field of the same name keeps its
            // earlier value.
            progressText = new Button
            {
                Height = Application.GetRealHeight(58),
                Y = Application.GetRealHeight(89),
                TextColor = Common.ZigbeeColor.Current.XMGray2,
                TextAlignment = TextAlignment.Center,
                Text = currentVolume.ToString() + "%"
            };
            diyImageVerticalSeekBar = new DiyImageVerticalSeekBar
            {
                Width = Application.GetMinRealAverage(271),
                Height = Application.GetMinRealAverage(510),
                Y = Application.GetRealHeight(155),
                IsProgressTextShow = false,
                ProgressBarColor = Common.ZigbeeColor.Current.XMProgressBarColor,
                SeekBarBackgroundColor = Common.ZigbeeColor.Current.XMSeekBarBackgroundColor,
                ThumbImagePath = "DoorLock/UnLockButton.png",
                ThumbImageHeight = Application.GetRealHeight(81),
                ProgressTextColor = Common.ZigbeeColor.Current.LogicBtnCancelColor,
                ProgressTextSize = 12,
                SeekBarViewHeight = Application.GetRealHeight(17),
                Progress = currentVolume
            };
            modeLightFrameLayout.AddChidren(progressText);
            modeLightFrameLayout.AddChidren(diyImageVerticalSeekBar);
            // Runs on every slider move, so currentVolume always holds the last position shown.
            diyImageVerticalSeekBar.OnProgressChangedEvent += (object sender, int e) =>
            {
                int vvv = -1;
                vvv = e;
                currentVolume = vvv;
                progressText.Text = e.ToString() + "%";
            };
        }

        /// <summary>
        /// Called for gateway pushes to every registered page. Each branch first matches the push
        /// to this lock by endpoint and address. A programming event notification, while the lock
        /// is in normally-open mode and the model supports it, shows the invalid-mode dialog to
        /// accounts whose AuthorityNo is 1. A status report on the Power cluster with attribute id
        /// 33 updates the power display. Both UI updates are posted to the main thread because
        /// pushes arrive from the gateway side.
        /// </summary>
        public void DeviceInfoChange(ZigBee.Device.CommonDevice tempDevice, string typeTag)
        {
            if (typeTag == "DoorLockProgrammingEventNotificationCommand" && tempDevice != null)
            {
                var doorLockInfo = (ZigBee.Device.DoorLock)tempDevice;
                if (tempDevice.DeviceEpoint == doorLock.DeviceEpoint && tempDevice.DeviceAddr == doorLock.DeviceAddr)
                {
                    if (doorLockInfo.doorLockOperatingEventNotificationCommand != null)
                    {
                        // Accounts with any AuthorityNo other than 1 get no dialog for this push.
                        if (UserCenterResourse.UserInfo.AuthorityNo != 1)
                        {
                            return;
                        }

                        if (doorLock.IsDoorLockNormallyMode && canOpenNormallyMode)
                        {
                            Application.RunOnMainThread(() =>
                            {
                                  Action<bool> action = (obj) =>
                                  {
                                      UpdateNomallyOpenStatus();
                                  };
                                  DoorLockCommonInfo.NomallyOpenModeInvalidDialog(doorLock, DoorLockCommonInfo.DoorLockMessType.ServicePush, haveLogicNormallyOpenMode, action);
                            });
                        }
                    }
                }

            }
            else if (typeTag == "DeviceStatusReport")
            {
                if (tempDevice != null && tempDevice != null && tempDevice.DeviceEpoint == doorLock.DeviceEpoint && tempDevice.DeviceAddr == doorLock.DeviceAddr)
                {
                    if (tempDevice.DeviceStatusReport != null && tempDevice.DeviceStatusReport.AttriBute != null)
                    {
                        // Only the first attribute entry of the report is read.
                        ZigBee.Device.CommonDevice.AttributeDataObj dataReport = tempDevice.DeviceStatusReport.AttriBute[0];
                        if (tempDevice.DeviceStatusReport.CluterID == (int)ZigBee.Device.Cluster_ID.Power && dataReport.AttributeId == 33)
                        {
                            Application.RunOnMainThread(() =>
                            {
                                currentPower = dataReport.AttriButeData;
                                UpdatePower();

                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the whole start-up read on a background task with the loading indicator shown. The
        /// steps are: normally-open capability and state, volume capability and value, then a read
        /// request on the Power cluster. Control changes are posted to the main thread. The finally
        /// block always refreshes the normally-open display and hides the loader, whether the steps
        /// finish or throw.
        /// </summary>
        private void ReadDoorLockUserInfo()
        {
            Task.Run(async () =>
            {
                try
                {
                    Application.RunOnMainThread(() =>
                    {
                        Shared.Common.CommonPage.Loading.Start("");
                    });

                    // canVolume and canOpenNormallyMode are written from this background task and
                    // read by click handlers on the main thread.
                    canOpenNormallyMode = DoorLockCommonInfo.CanNormallyOpen(doorLock);
                    if (canOpenNormallyMode)
                    {
                        bool? nomallyOpenStatus = await DoorLockCommonInfo.GetNormallyOpenMode(doorLock);
                        // A null answer means the mode could not be read. The button then gets the
                        // offline icon and is disabled, so NomallyOpenDialog cannot be reached
                        // through it.
                        if (nomallyOpenStatus == null)
                        {
                            Application.RunOnMainThread(() =>
                            {
                                btnNormallyOpen.UnSelectedImagePath = "DoorLock/NormallyOpenOffline.png";
                                btnNormallyOpen.Enable = false;
                                string strOut = Language.StringByID(R.MyInternationalizationString.GetNormallyOpenModeFailed);
                                ShowTipMsg(strOut);
                            });
                        }
                        else
                        {
                            bool status_ = false;
                            if (nomallyOpenStatus == true)
                            {
                                status_ = true;
                            }
                            else
                            {
                                status_ = false;
                            }
                            // The shared normally-open value is what UpdateNomallyOpenStatus later
                            // reads through doorLock.IsDoorLockNormallyMode.
                            DoorLockCommonInfo.NormallyOpenModeValue(doorLock, status_);
                            // This logic check is posted to the main thread and not awaited by the
                            // task. haveLogicNormallyOpenMode can therefore change after the
                            // finally block has already run.
                            Application.RunOnMainThread(async () =>
                            {
                                // Any non-zero result from SkipView.Exist(2, doorLock) counts as
                                // having such a logic.
                                if (await Shared.Phone.Device.Logic.SkipView.Exist(2, doorLock) != 0)
                                {
                                    haveLogicNormallyOpenMode = true;
                                }
                                else
                                {
                                    haveLogicNormallyOpenMode = false;
                                }
                            });
                        }
                    }
                    else
                    {
                        Application.RunOnMainThread(() =>
                        {
                            btnNormallyOpenFrameLayout.Width = Application.GetRealWidth(0);
                        });
                    }

                    canVolume = DoorLockCommonInfo.CanVolume(doorLock);
                    if (canVolume)
                    {
                        var volume = await doorLock.GetVolumeAsync();
                        if (volume == null || volume.volumeResponseData == null)
                        {
                            List<ZigBee.Device.CommonDevice> listDevice = new List<ZigBee.Device.CommonDevice>();
                            listDevice.Add(doorLock);
                            DeviceEnumInfo myDeviceEnumInfo = LocalDevice.Current.GetMyDeviceEnumInfo(listDevice);
                            // A failed volume read shows a tip for every concrete type except
                            // IntelligentLocks_H06C, which fails silently. oldVolume and
                            // currentVolume then stay at -1.
                            if (myDeviceEnumInfo.ConcreteType != DeviceConcreteType.IntelligentLocks_H06C)
                            {
                                Application.RunOnMainThread(() =>
                                {
                                    string strOut = Language.StringByID(R.MyInternationalizationString.GetVolumeFailed);
                                    ShowTipMsg(strOut);
                                });
                            }
                        }
                        else
                        {
                            volumeData = volume.volumeResponseData;
                            Application.RunOnMainThread(() =>
                            {
                                UpdateVolume();
                            });
                        }
                    }
                    else
                    {
                        Application.RunOnMainThread(() =>
                        {
                            // With the volume button collapsed, the power icon moves from X 253 to
                            // X 444.
                            btnVolumeFrameLayout.Width = Application.GetRealWidth(0);
                            btnPower.X = Application.GetRealWidth(444);
                        });
                    }
                    // This request is only sent here. The power value on screen changes when
                    // DeviceInfoChange later receives a matching Power-cluster report.
                    doorLock.ReadAttri(ZigBee.Device.Cluster_ID.Power, ZigBee.Device.AttriButeId.MaxDuration);
                    // Blocks the task for one second before the finally block, keeping the loading
                    // indicator up for at least that long after the read request.
                    Thread.Sleep(1000);
                   
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                }
                finally
                {
                    Application.RunOnMainThread(() =>
                    {
                        // Runs on every path so the slider, the picture and the normally-open
                        // button reflect whatever state was read, or hide the button when
                        // unsupported.
                        UpdateNomallyOpenStatus();
                        Shared.Common.CommonPage.Loading.Hide();
                    });
                }
            });
        }

        /// <summary>
        /// 点击事件
        /// </summary>
        public void ClickHandle()
        {

            // Wires every tap target on the page. Most actions are attached to both a frame and
            // the icon inside it, so either area responds. Some targets use mouse-down and the
            // lock targets use mouse-up.
            btnDoorLockTitle.Text = Common.LocalDevice.Current.GetDeviceMacName(doorLock);
            // Goes through the overridden RemoveFromParent, so backing out also unregisters the
            // page and clears the shared callbacks.
            EventHandler<MouseEventArgs> btnBackFunc = (sender, e) => { RemoveFromParent(); };
            btnBack.MouseUpEventHandler += btnBackFunc;
            btnBackFrameLayout.MouseUpEventHandler += btnBackFunc;

            // Pushes the function-settings page onto the home page and bumps PageIndex. A rename
            // reported back updates the title, re-registers the device in its room and saves it.
            // An empty or null name is ignored.
            EventHandler<MouseEventArgs> btnFuncSetFunc = (sender, e) =>
            {
                var functionSetting = new Shared.Phone.UserCenter.DoorLock.FunctionSetting(this.currentRoom, doorLock);
                Phone.UserView.HomePage.Instance.AddChidren(functionSetting);
                Phone.UserView.HomePage.Instance.PageIndex++;
                functionSetting.Show();
                functionSetting.devicNameAction += (deviceRename) =>
                {
                    if (!string.IsNullOrEmpty(deviceRename))
                    {
                        btnDoorLockTitle.Text = deviceRename;
                        RenvetoRoomLogic.Current.ChangedRoom(deviceUI, currentRoom.Id, true);
                        deviceUI.ReSave();
                    }
                };
            };
            btnFuncSetFrameLayout.MouseDownEventHandler += btnFuncSetFunc;
            btnFuncSet.MouseDownEventHandler += btnFuncSetFunc;

            // The star starts in whatever favourite state the room logic reports for this device.
            if (!RenvetoRoomLogic.Current.IsCollectInRoom(deviceUI))
            {
                btnCollect.IsSelected = false;
            }
            else
            {
                btnCollect.IsSelected = true;
            }

            //历史操作记录
            EventHandler<MouseEventArgs> btnLog = (sender, e) =>
            {
                var logView = new Phone.UserCenter.DeviceDoorLock.DoorLockHistoryLogForm();
                logView.AddForm(doorLock.DeviceAddr);
            };
            btnRecordFrameLayout.MouseDownEventHandler += btnLog;
            btnRecord.MouseDownEventHandler += btnLog;

            //收藏
            EventHandler<MouseEventArgs> btnCollectFunc = (sender, e) =>
            {
                // The selection is flipped first and the new state decides whether the device is
                // added to or removed from favourites.
                btnCollect.IsSelected = !btnCollect.IsSelected;
                if (btnCollect.IsSelected)
                {
                    RenvetoRoomLogic.Current.AddLoveDevice(deviceUI);
                }
                else
                {
                    RenvetoRoomLogic.Current.DeleteLoveDevice(deviceUI);
                }
            };
            btnCollectFrameLayout.MouseDownEventHandler += btnCollectFunc;
            btnCollect.MouseDownEventHandler += btnCollectFunc;

            //开关锁状态
            EventHandler<MouseEventArgs> btnLockHandle = async (sender, e) =>
            {
                if (doorLock.IsDoorLockNormallyMode)
                {
                    if (canOpenNormallyMode)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            Action<bool> action_ = (obj) =>
                            {
                                UpdateNomallyOpenStatus();
                            };
                            DoorLockCommonInfo.NomallyOpenModeInvalidDialog(doorLock, DoorLockCommonInfo.DoorLockMessType.AppOperate, haveLogicNormallyOpenMode, action_);
                        });
                    }
                    else
                    {
                        OpenDoorLockHandle(progressButton, btnDoorLockPic, btnStatus);
                    }
                }
                else
                {
                    OpenDoorLockHandle(progressButton, btnDoorLockPic, btnStatus);
                }

            };
            openFrameLayout.MouseUpEventHandler += btnLockHandle;
            btnDoorOpenPic.MouseUpEventHandler += btnLockHandle;
            // This check runs once, while ClickHandle runs. MidFrameLayoutUI left the knob at Y
            // 347, so the slider frame gets this handler only if the knob already reads the open
            // position at that moment.
            if (progressButton.Y == Application.GetRealHeight(10))
            {
                progressFrameLayoutMatch.MouseUpEventHandler += btnLockHandle;
            }

            // Close request. It sends nothing to the lock. With normally-open support, only an
            // active normally-open mode gets the dialog, and otherwise nothing happens. Without
            // support, only the picture and the slider are reset to the closed look.
            EventHandler<MouseEventArgs> btnCloseDoorLockFunc = (sender, e) =>
            {
                if (canOpenNormallyMode)
                {
                    if (doorLock.IsDoorLockNormallyMode)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            Action<bool> action_ = (obj) =>
                            {
                                UpdateNomallyOpenStatus();
                            };
                            DoorLockCommonInfo.NomallyOpenModeInvalidDialog(doorLock, DoorLockCommonInfo.DoorLockMessType.AppOperate, haveLogicNormallyOpenMode, action_);
                        });
                    }
                }
                else
                {
                    btnDoorLockPic.IsSelected = false;
                    progressButton.Y = Application.GetRealHeight(347);
                }
            };
            closeFrameLayout.MouseUpEventHandler += btnCloseDoorLockFunc;
            btnDoorClosePic.MouseUpEventHandler += btnCloseDoorLockFunc;

            // Opens the volume slider only when the lock reported volume support; otherwise the
            // tap is ignored.
            EventHandler<MouseEventArgs> btnVolumeHandler = (sender, e) =>
            {
                if (canVolume)
                {
                    VolumeDialog(progressText, diyImageVerticalSeekBar);
                }
            };
            btnVolumeFrameLayout.MouseDownEventHandler += btnVolumeHandler;
            btnVolume.MouseDownEventHandler += btnVolumeHandler;

            EventHandler<MouseEventArgs> btnNormallyOpenHandler = (sender, e) =>
            {
                NomallyOpenDialog();
            };
            btnNormallyOpenFrameLayout.MouseUpEventHandler += btnNormallyOpenHandler;
            btnNormallyOpen.MouseUpEventHandler += btnNormallyOpenHandler;
        }

        /// <summary>
        /// Shows the raw value as a percentage and picks an icon in bands of 20. Example: 35 falls
        /// in (20, 40] and shows Power40. 0 to 20 shows LowPower. Any value below 0 or above 100
        /// shows the offline icon.
        /// </summary>
        void UpdatePower()
        {
            btnCurrentPowerText.Text = Language.StringByID(R.MyInternationalizationString.DoorLockPower) + currentPower.ToString() + "%";
            if (currentPower <= 20 && currentPower >= 0)
            {
                btnPower.UnSelectedImagePath = "DoorLock/LowPower.png";
            }
            else if (currentPower <= 40 && currentPower > 20)
            {
                btnPower.UnSelectedImagePath = "DoorLock/Power40.png";
            }
            else if (currentPower <= 60 && currentPower > 40)
            {
                btnPower.UnSelectedImagePath = "DoorLock/Power60.png";
            }
            else if (currentPower <= 80 && currentPower > 60)
            {
                btnPower.UnSelectedImagePath = "DoorLock/Power80.png";
            }
            else if (currentPower <= 100 && currentPower > 80)
            {
                btnPower.UnSelectedImagePath = "DoorLock/Power100.png";
            }
            else
            {
                btnPower.UnSelectedImagePath = "DoorLock/PowerOffline.png";
            }
        }
        /// <summary>
        /// Turns the volume reply into oldVolume and currentVolume. A reply whose command is "eb"
        /// counts as volume 0; otherwise its value is used. Setting both to the same number means
        /// closing the dialog unchanged sends nothing.
        /// </summary>
        void UpdateVolume()
        {
            if (volumeData != null)
            {
                int volume = 0;
                btnVolume.IsSelected = true;
                if (volumeData.command == "eb")
                {
                    volume = 0;
                }
                else
                {
                    volume = volumeData.value;
                }
                oldVolume = currentVolume = volume;
            }
        }

        /// <summary>
        /// Writes the volume on a background task under the loading indicator. A missing reply
        /// shows a timeout tip, a non-zero status shows a failure tip, and an exception shows no
        /// tip. In all three cases currentVolume goes back to oldVolume. Success makes
        /// currentVolume the new oldVolume. Every path hides the loader.
        /// </summary>
        void SetVolume(int volume)
        {
            Task.Run(async () =>
            {
                try
                {
                    Application.RunOnMainThread(() =>
                    {
                        Shared.Common.CommonPage.Loading.Start("");
                    });
                    var result = await doorLock.SetVolumeAsync(volume);
                    if (result == null || result.defaultControlResponseData == null)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            string strOut = Language.StringByID(R.MyInternationalizationString.GwResponseOvertime);
                            ShowTipMsg(strOut);
                            currentVolume = oldVolume;
                            Shared.Common.CommonPage.Loading.Hide();
                        });
                        return;
                    }
                    if (result.defaultControlResponseData.status != 0)
                    {
                        Application.RunOnMainThread(() =>
                        {
                            string strOut = Language.StringByID(R.MyInternationalizationString.SetVolumeFailed);
                            ShowTipMsg(strOut);
                            currentVolume = oldVolume;
                            Shared.Common.CommonPage.Loading.Hide();
                        });
                        return;
                    }
                    Application.RunOnMainThread(() =>
                    {
                        string strOut = Language.StringByID(R.MyInternationalizationString.SetVolumeSuccess);
                        ShowTipMsg(strOut);
                        // The success path commits currentVolume, not the volume parameter.
                        oldVolume = currentVolume;
                        Shared.Common.CommonPage.Loading.Hide();
                    });   
                }
                catch (Exception ex)
                {
                    string msg = ex.Message;
                    Application.RunOnMainThread(() =>
                    {
                        currentVolume = oldVolume;
                        Shared.Common.CommonPage.Loading.Hide();
                    });
                }
            });
        }

        /// <summary>
        /// Opens the normally-open logic page. Accounts with AuthorityNo other than 1 get a tip.
        /// When remote unlocking is switched off in the account options, SystemSecondAuthentication
        /// runs instead. Otherwise the page-opening action is built, stored in the action field and
        /// handed to CheckSecondarySecurity; it is not run directly here.
        /// </summary>
        private async void NomallyOpenDialog()
        {
            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
            {
                ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.OnlyMasterOperate));
                return;
            }

            if (!UserCenterResourse.AccountOption.DoorUnLockByRemote)
            {
                SystemSecondAuthentication();
                return;
            }
            action = () =>
            {
                if (doorLock == null)
                {
                    return;
                }
                // Sets the current lock and refills the logic device list with every local device
                // before the logic page is created.
                Phone.Device.Logic.Send.CurrentDoorLock = doorLock;
                Common.Logic.LogicDviceList.Clear();
                if (Common.Logic.LogicDviceList.Count == 0)
                {
                    Common.Logic.LogicDviceList.AddRange(Common.LocalDevice.Current.listAllDevice.ToArray());
                }
                Phone.Device.Logic.SoneLogicList addLogicPage = new Phone.Device.Logic.SoneLogicList();
                Phone.UserView.HomePage.Instance.AddChidren(addLogicPage);
                Phone.UserView.HomePage.Instance.PageIndex++;
                addLogicPage.Show();
                // When the logic page reports back, the shared normally-open value and the buttons
                // are updated. The flag for an existing logic follows whether
                // Common.Logic.SoneLogicList is empty. The page's own temporary subscription to
                // UpdateCurrentDoorlockAction is removed.
                addLogicPage.action += async (bool w) =>
                {
                    DoorLockCommonInfo.NormallyOpenModeValue(doorLock, w);
                    UpdateNomallyOpenStatus();
                    DoorLockCommonInfo.LogicAction = null;

                    if (Common.Logic.SoneLogicList.Count == 0)
                    {
                        haveLogicNormallyOpenMode = false;
                    }
                    else
                    {
                        haveLogicNormallyOpenMode = true;
                    }
                    DoorLockCommonInfo.UpdateCurrentDoorlockAction -= addLogicPage.updateCurrentDoorlockActionTemp;
                };
            };
            RenvetoCheckLogic.Current.CheckSecondarySecurity(action, null);
        }

        /// <summary>
        /// Single place that maps the shared normally-open state onto the page. Open gives a
        /// selected button, the open picture, the knob at Y 10 and the open text. Closed gives the
        /// reverse with the knob at Y 347. Without normally-open support the button is collapsed
        /// and nothing else changes.
        /// </summary>
        void UpdateNomallyOpenStatus()
        {
            if (!canOpenNormallyMode)
            {
                btnNormallyOpenFrameLayout.Width = Application.GetRealWidth(0);
                return;
            }
            if (doorLock.IsDoorLockNormallyMode)
            {
                btnNormallyOpen.IsSelected = true;
                btnDoorLockPic.IsSelected = true;
                progressButton.Y = Application.GetRealHeight(10);
                btnStatus.Text = Language.StringByID(R.MyInternationalizationString.Current) + Language.StringByID(R.MyInternationalizationString.DoorLockOpen);
            }
            else if(!doorLock.IsDoorLockNormallyMode)
            {
                btnStatus.Text = Language.StringByID(R.MyInternationalizationString.Current) + Language.StringByID(R.MyInternationalizationString.CLose);
                btnDoorLockPic.IsSelected = false;
                btnNormallyOpen.IsSelected = false;
                progressButton.Y = Application.GetRealHeight(347);
            }
        }

        /// <summary>
        /// Disables the open targets while access is checked and re-enables them on every branch.
        /// AuthorityNo 1 goes straight to RemoteUnlockRequest. Other accounts are checked for
        /// operate access first: having it shows the frozen-account message, and lacking it falls
        /// back to the unlock-access check, which decides between RemoteUnlockRequest and a
        /// no-access tip.
        /// </summary>
        private async void OpenDoorLockHandle(Button progressButton, Button btnDoorLockPic, Button btnStatus)
        {
            openFrameLayout.Enable = false;
            btnDoorOpenPic.Enable = false;
            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
            {
                bool hasOperateAccess = await DoorLockCommonInfo.GetDoorLockOperateAccess(doorLock, Shared.Common.Config.Instance.Guid);
                if (!hasOperateAccess)
                {
                    bool hasUnlockAccess = await DoorLockCommonInfo.GetDoorLockUnlockAccess(doorLock, Shared.Common.Config.Instance.Guid);
                    if (hasUnlockAccess)
                    {
                        RemoteUnlockRequest(currentRoom, deviceUI, action, progressButton, btnDoorLockPic, btnStatus, btnDoorLockTitle);
                        // Each call adds another handler to devicNameSecAction; a reported rename
                        // updates the title, the room entry and the saved device.
                        devicNameSecAction += (deviceRename) =>
                        {
                            if (!string.IsNullOrEmpty(deviceRename))
                            {
                                btnDoorLockTitle.Text = deviceRename;
                                RenvetoRoomLogic.Current.ChangedRoom(deviceUI, currentRoom.Id, true);
                                deviceUI.ReSave();
                            }
                        };
                        openFrameLayout.Enable = true;
                        btnDoorOpenPic.Enable = true;
                    }
                    else
                    {
                        ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.NoAccess));
                        openFrameLayout.Enable = true;
                        btnDoorOpenPic.Enable = true;
                    }
                }
                else
                {
                    ShowMassage(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.AccountIsFreezed));
                    openFrameLayout.Enable = true;
                    btnDoorOpenPic.Enable = true;
                }
            }
            else
            {
                RemoteUnlockRequest(currentRoom, deviceUI, action, progressButton, btnDoorLockPic, btnStatus, btnDoorLockTitle);
                devicNameSecAction += (deviceRename) =>
                {
                    if (!string.IsNullOrEmpty(deviceRename))
                    {
                        btnDoorLockTitle.Text = deviceRename;
                        RenvetoRoomLogic.Current.ChangedRoom(deviceUI, currentRoom.Id, true);
                        deviceUI.ReSave();
                    }
                };
                openFrameLayout.Enable = true;
                btnDoorOpenPic.Enable = true;
            }
        }

        /// <summary>
        /// Undoes what the page registered. Setting UpdateCurrentDoorlockAction to null drops every
        /// subscriber, not only this page's. The drawer flag is reset on CommonPage only if this
        /// page was opened in drawer mode. The page leaves the gateway status list and LogicAction
        /// is cleared before the base removal.
        /// </summary>
        public override void RemoveFromParent()
        {
            DoorLockCommonInfo.UpdateCurrentDoorlockAction = null;
            if (IsDrawerLockMode)
            {
                Shared.Common.CommonPage.Instance.IsDrawerLockMode = false;
            }
            ZigBee.Device.ZbGateway.StatusList.Remove(this);
            DoorLockCommonInfo.LogicAction = null;
            base.RemoveFromParent();
        }
    }
}
