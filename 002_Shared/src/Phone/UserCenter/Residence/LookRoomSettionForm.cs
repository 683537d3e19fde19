/*
 * Shows one room's contents under two tabs. The scenes tab draws picture cards from the room's
 * scene ids; the functions tab groups the room's devices into rows by category text, each with an
 * online/total count. Each tab clears and refills frameTable on the main thread. For real homes, a
 * background thread then reads each device in listDevice (filled by GetAllGroupDevice) and raises
 * the online count of its row, found through a map from device key to row built while the rows are
 * added. Tapping a row opens LookRoomDeviceListForm with that row's device keys.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.Residence
{
    /// <summary>
    /// RoomSettionForm
    /// </summary>
    public class LookRoomSettionForm : EditorCommonForm
    {
        /// <summary>
        /// Room passed to ShowForm; it must be set before InitMiddleFrame because both tabs read
        /// it.
        /// </summary>
        Room lookRoom;
        NormalFrameLayout frameTable;
        /// <summary>
        /// Devices of the room as loaded by the last GetAllGroupDevice call; the online check walks
        /// this list.
        /// </summary>
        List<CommonDevice> listDevice = new List<CommonDevice>();
        /// <summary>
        /// ShowForm
        /// </summary>
        public void ShowForm(Room i_room)
        {
            lookRoom = i_room;
            SetTitleText(lookRoom.Name);
            InitMiddleFrame();
        }

        void InitMiddleFrame()
        {
            ClearBodyFrame();

            // Content area below the tab switch; both tabs clear and refill it.
            frameTable = new NormalFrameLayout();
            frameTable.Y = Application.GetRealHeight(187);
            frameTable.Height = bodyFrameLayout.Height - Application.GetRealHeight(187);
            bodyFrameLayout.AddChidren(frameTable);

            InitSwitchControl();
        }

        void InitSwitchControl()
        {
            SceneFunctionSwitchControl btnSwitch = new SceneFunctionSwitchControl();
            btnSwitch.Y = Application.GetRealHeight(40);
            bodyFrameLayout.AddChidren(btnSwitch);
            // Tab 0 shows scenes; any other index shows functions.
            btnSwitch.SelectTabEvent += new Action<int>((int tabIndex) =>
            {
                if (tabIndex == 0)
                {
                    ShowSceneList();
                }
                else
                {
                    ShowFunctionList();
                }
            });

            List<string> listTabText = new List<string>();
            // The tab text order matches the handler: scenes at 0, functions at 1.
            listTabText.Add(Language.StringByID(R.MyInternationalizationString.uScence));
            listTabText.Add(Language.StringByID(R.MyInternationalizationString.uFunction));
            btnSwitch.InitControl(listTabText, 0);
        }

        void ShowSceneList()
        {
            // Clears first so switching tabs never stacks two lists.
            frameTable.RemoveAll();
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                // With no scene ids, an empty-state image is shown instead of a list.
                if (lookRoom.ListSceneId.Count == 0)
                {
                    ShowNotDataImage(frameTable, Language.StringByID(R.MyInternationalizationString.uDoNotHadAddScenceMsg), "Item/NoFunction.png", 683, 392);
                    return;
                }

                VerticalFrameControl listView = new VerticalFrameControl(3);
                listView.Height = frameTable.Height;
                frameTable.AddChidren(listView);
                foreach (int sceneID in lookRoom.ListSceneId)
                {
                    // Ids with no matching scene are skipped, so there can be fewer cards than
                    // ids.
                    var scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(sceneID);
                    if (scene != null)
                    {
                        ScenePictrueControl btnControl = new ScenePictrueControl();
                        listView.AddChidren(btnControl);
                        btnControl.InitControl(scene);
                    }
                }
            });
        }

        void ShowFunctionList()
        {
            frameTable.RemoveAll();
            RenvetoThreadLogic.Current.RunMainInThread(() =>
            {
                // An empty map means the room has no devices, so the empty-state image is shown.
                Dictionary<string, DeviceRowInfo> dicData = GetAllGroupDevice();
                if (dicData.Count == 0)
                {
                    ShowNotDataImage(frameTable, Language.StringByID(R.MyInternationalizationString.uDoNotHadAddDeviceMsg), "Item/NoFunction.png", 683, 392);
                    return;
                }
                FrameLayout pControl = new FrameLayout();
                pControl.X = ControlCommonResourse.XXLeft;
                pControl.BackgroundColor = UserCenterColor.Current.White;
                pControl.Width = bodyFrameLayout.Width;
                pControl.Height = Application.GetRealHeight(1650);
                pControl.Radius = (uint)Application.GetRealHeight(58);
                frameTable.AddChidren(pControl);

                VerticalListControl listView = new VerticalListControl(23);
                listView.Y = Application.GetRealHeight(23);
                listView.Height = Application.GetRealHeight(1526);
                pControl.AddChidren(listView);

                // Maps every device key to its group row, so the online checker, which knows only
                // devices, can find the row whose count to raise.
                Dictionary<string, DeviceRowInfo> dicDeivceKeyData = new Dictionary<string, DeviceRowInfo>();
                foreach (string name in dicData.Keys)
                {
                    AddDeviceRow(dicData[name], name, listView);
                    foreach (string key in dicData[name].listDeviceKeys)
                    {
                        CommonDevice dev = LocalDevice.Current.GetDevice(key);
                        dicDeivceKeyData[key] = dicData[name];
                    }
                }
                listView.AdjustRealHeight(Application.GetRealHeight(23), true);

                // Virtual homes skip the online check, leaving every row at 0/total.
                if (!Config.Instance.Home.IsVirtually)
                {
                    StartCheckDeviceOnline(listView, dicDeivceKeyData);
                }
            });
        }

        /// <summary>
        /// One function row: the group's icon, the keys of its devices, how many of them were found
        /// online, and the label that shows count/total.
        /// </summary>
        class DeviceRowInfo
        {
            public string IconPath = string.Empty;
            public List<string> listDeviceKeys = new List<string>();
            public int OnlineCount = 0;
            public NormalViewControl btnOnline;
        }
        /// <summary>
        /// Adds one row with the group icon, name and online/total label. The label is saved on
        /// rowInfo so the checker can update it later.
        /// </summary>
        void AddDeviceRow(DeviceRowInfo rowInfo, string strText, VerticalListControl listView)
        {
            FrameRowControl rowControl = new FrameRowControl(listView.rowSpace / 2);
            rowControl.LeftOffset = (Application.GetRealWidth(46) - ControlCommonResourse.XXLeft);
            rowControl.RightOffset = (0 - ControlCommonResourse.XXLeft);
            listView.AddChidren(rowControl);

            IconViewControl btnIcon = rowControl.AddLeftIcon(81);
            btnIcon.UnSelectedImagePath = rowInfo.IconPath;

            NormalViewControl btnText = rowControl.AddLeftCaption(string.Empty, 600);
            btnText.Text = strText;
            btnText.TextSize = 15;

            rowControl.AddRightArrow();

            // Starts at the initial count over the group size, e.g. 0/3 for a group of three
            // devices.
            NormalViewControl btnOnline = rowControl.AddMostRightView(rowInfo.OnlineCount.ToString() + "/" + rowInfo.listDeviceKeys.Count.ToString(), 300);
            rowInfo.btnOnline = btnOnline;
            rowControl.AddBottomLine();

            rowControl.ButtonClickEvent += new Action<object, MouseEventArgs>((object sender, MouseEventArgs e) =>
            {
                LookRoomDeviceListForm frm = new LookRoomDeviceListForm();
                frm.AddForm(lookRoom.Name, strText, rowInfo.listDeviceKeys);
            });
        }

        /// <summary>
        /// Reloads listDevice and groups it by category text. The first device of a category
        /// creates the row and sets its icon, and every device adds its main key; two lights and a
        /// sensor, for example, give two rows with 2 and 1 keys.
        /// </summary>
        Dictionary<string, DeviceRowInfo> GetAllGroupDevice()
        {
            listDevice = RenvetoRoomLogic.Current.GetRoomListDevice(lookRoom);

            Dictionary<string, DeviceRowInfo> dicData = new Dictionary<string, DeviceRowInfo>();
            foreach (CommonDevice dev in listDevice)
            {
                DeviceEnumInfo belongEnum = LocalDevice.Current.GetDeviceBelongEnumInfo(dev);
                if (!dicData.ContainsKey(belongEnum.BeloneText))
                {
                    dicData[belongEnum.BeloneText] = new DeviceRowInfo();
                    string path = string.Empty;
                    string selectedPath = string.Empty;
                    LocalDevice.Current.GetDeviceFunctionTypeMenuIcon(belongEnum, ref  path, ref selectedPath);
                    dicData[belongEnum.BeloneText].IconPath = path;
                }

                string mainKeys = LocalDevice.Current.GetDeviceMainKeys(dev);
                dicData[belongEnum.BeloneText].listDeviceKeys.Add(mainKeys);
            }
            return dicData;
        }

        /// <summary>
        /// Runs off the main thread. Devices sharing an address are read once and the result
        /// reused, and each online device raises its row's count on the main thread.
        /// </summary>
        void StartCheckDeviceOnline(VerticalListControl listView, Dictionary<string, DeviceRowInfo> dicData)
        {
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                Dictionary<string, bool> dicDevAddr = new Dictionary<string, bool>();
                for (int i = 0; i < listDevice.Count; ++i)
                {
                    // Stops as soon as the list has no parent.
                    if (listView.Parent == null)
                    {
                        return;
                    }

                    CommonDevice dev = listDevice[i];
                    // Only the first device at an address triggers a read. If the read returns
                    // null, no entry is stored, so the next device at that address is read again.
                    if (!dicDevAddr.ContainsKey(dev.DeviceAddr))
                    {
                        CommonDevice.DeviceInfoData infoData = LocalDevice.Current.ReadDeviceEpointDeviceInfo(dev);
                        if (infoData != null)
                        {
                            dev.IsOnline = infoData.IsOnline;
                            // The IsOnline value from the read is stored on the device before
                            // CheckDeviceIsOnline evaluates it.
                            dicDevAddr[dev.DeviceAddr] = LocalDevice.Current.CheckDeviceIsOnline(dev, false);
                        }
                    }

                    if (dicDevAddr.ContainsKey(dev.DeviceAddr) && dicDevAddr[dev.DeviceAddr])
                    {
                        string mainKeys = LocalDevice.Current.GetDeviceMainKeys(dev);
                        if (dicData.ContainsKey(mainKeys))
                        {
                            // The count and label change on the main thread; with three devices in
                            // a row and two online, the label goes 0/3, 1/3, 2/3.
                            RenvetoThreadLogic.Current.RunMain(() =>
                            {
                                dicData[mainKeys].OnlineCount++;
                                dicData[mainKeys].btnOnline.Text = dicData[mainKeys].OnlineCount.ToString() + "/" + dicData[mainKeys].listDeviceKeys.Count.ToString();
                            }, ShowErrorMode.NO);
                        }
                        // Short pause only after online devices, spacing out the label updates.
                        Thread.Sleep(30);
                    }
                }
            }, ShowErrorMode.NO);
        }
    }
}
