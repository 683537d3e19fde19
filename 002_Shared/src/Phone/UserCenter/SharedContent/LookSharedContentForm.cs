/*
 * Shows the scenes and devices of one room that are shared with a member, and lets the user select
 * some and remove them from the share. ShowForm stores the room and share info, then
 * InitMiddleFrame builds two stacked frames switched by a tab control, a hidden delete button, the
 * scene list and the grouped device list. An item appears only when its file name is a key in
 * memberShardInfo.dicAllShardKeys and its content loads and parses. Selections from both tabs
 * collect in dicSelectScene and dicSelectDevice. The delete button is visible while either holds
 * something, and a confirmed delete runs off the main thread and then rebuilds the page.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.SharedContent
{
    public class LookSharedContentForm : EditorCommonForm
    {
        Room lookRoom = null;
        MemberShardInfoData memberShardInfo = null;
        /// <summary>
        /// Both arguments are stored in fields before InitMiddleFrame runs, because the scene and
        /// device builders read lookRoom and memberShardInfo.
        /// </summary>
        public void ShowForm(Room i_room, MemberShardInfoData i_memberShardInfo)
        {
            lookRoom = i_room;
            memberShardInfo = i_memberShardInfo;
            SetTitleText(i_room.Name);
            InitMiddleFrame();
        }

        /// <summary>
        /// Rebuilds the page from scratch. New selection dictionaries are created here, so after a
        /// delete nothing is still marked. The frames and the delete button are recreated each
        /// time, and the old ones go with ClearBodyFrame.
        /// </summary>
        void InitMiddleFrame()
        {
            ClearBodyFrame();
            dicSelectDevice = new Dictionary<string, CommonDevice>();
            dicSelectScene = new Dictionary<int, SceneUI>();

            frameSceneTable = new NormalFrameLayout();
            frameSceneTable.Y = Application.GetRealHeight(132);
            // Both content frames start 132 units down, below the tab control, and fill the rest
            // of the body. The device frame starts hidden, so the scene tab shows first.
            frameSceneTable.Height = bodyFrameLayout.Height - Application.GetRealHeight(132);
            bodyFrameLayout.AddChidren(frameSceneTable);

            frameDeviceTable = new NormalFrameLayout();
            frameDeviceTable.Y = frameSceneTable.Y;
            frameDeviceTable.Height = frameSceneTable.Height;
            bodyFrameLayout.AddChidren(frameDeviceTable);
            frameDeviceTable.Visible = false;
            InitSwitchControl();

            // Starts hidden and is shown only by a selection handler once something is selected.
            btnDelete = new BottomClickButton(507 + 400);
            btnDelete.BackgroundColor = 0xfff75858;
            btnDelete.TextID = R.MyInternationalizationString.uDelete;
            bodyFrameLayout.AddChidren(btnDelete);
            btnDelete.Visible = false;
            btnDelete.ButtonClickEvent += delegate(Button sender, MouseEventArgs e)
            {
                DeleteShardData();
            };

            InitSceneList();
            InitFunctionList();
        }
        /// <summary>
        /// Holds the last tab picked. It is not reset by InitMiddleFrame, so each rebuild passes it
        /// to SetDefultIndex.
        /// </summary>
        int nowSwitchIndex = 0;
        void InitSwitchControl()
        {
            SceneFunctionSwitchControl switchControl = new SceneFunctionSwitchControl();
            switchControl.Y = Application.GetRealHeight(40);
            bodyFrameLayout.AddChidren(switchControl);
            switchControl.SetDefultIndex(nowSwitchIndex);
            // Index 0 shows the scene frame, and any other index shows the device frame.
            switchControl.SelectTabEvent += delegate(int tabIndex)
            {
                nowSwitchIndex = tabIndex;
                if (tabIndex == 0)
                {
                    frameSceneTable.Visible = true;
                    frameDeviceTable.Visible = false;
                }
                else
                {
                    frameDeviceTable.Visible = true;
                    frameSceneTable.Visible = false;
                }
            };

            List<string> tabList = new List<string>();
            tabList.Add(Language.StringByID(R.MyInternationalizationString.uScence));
            tabList.Add(Language.StringByID(R.MyInternationalizationString.uFunction));
            switchControl.InitControl(tabList, 0);
        }

        Dictionary<int, SceneUI> dicSelectScene = new Dictionary<int, SceneUI>();
        /// <summary>
        /// For each scene id in the room, builds the shared file name, for example id 5 gives
        /// "Scene_5.json". Ids not in the member's shared keys are skipped. Content that is null or
        /// fails to deserialize is also skipped without a message, so one bad file does not stop
        /// the list.
        /// </summary>
        void InitSceneList()
        {
            frameSceneTable.RemoveAll();
            List<SceneUI> listScene = new List<SceneUI>();
            for (int i = 0; i < lookRoom.ListSceneId.Count; i++)
            {
                string sceneFileName = string.Format("Scene_{0}.json", lookRoom.ListSceneId[i]);
                if (!memberShardInfo.dicAllShardKeys.ContainsKey(sceneFileName))
                {
                    continue;
                }
                byte[] data = RenvetoShardLogic.Current.GetShardFileContent(sceneFileName);
                if (data != null)
                {
                    try
                    {
                        var sceneUI = JsonConvert.DeserializeObject<SceneUI>(Encoding.UTF8.GetString(data));
                        listScene.Add(sceneUI);
                    }
                    catch
                    {
                    }
                }
            }

            // With no usable scenes, a placeholder image and text are shown instead of a list.
            // Otherwise the controls are built in RunMainInThread.
            if (listScene.Count == 0)
            {
                ShowNotDataImage(frameSceneTable, Language.StringByID(R.MyInternationalizationString.uNotCanCancelShardSceneMsg), "Item/NotShardPic.png", 383, 279);
            }
            else
            {
                RenvetoThreadLogic.Current.RunMainInThread(delegate
                {
                    VerticalFrameControl listFrame = new VerticalFrameControl(3);
                    listFrame.Y = Application.GetRealHeight(53);
                    listFrame.Height = bodyFrameLayout.Height - Application.GetRealHeight(187);
                    frameSceneTable.AddChidren(listFrame);
                    foreach (var data in listScene)
                    {
                        ScenePictrueControl frameSceneControl = new ScenePictrueControl();
                        listFrame.AddChidren(frameSceneControl);
                        frameSceneControl.InitControl(data);

                        #region 特殊处理部分
                        IconViewControl btnSelect = new IconViewControl(58, true);
                        btnSelect.UnSelectedImagePath = "Item/ItemUnSelected.png";
                        btnSelect.SelectedImagePath = "Item/ItemSelected.png";
                        btnSelect.X = Application.GetRealWidth(720 + 167);
                        btnSelect.Y = Application.GetRealHeight(35);
                        frameSceneControl.AddChidren(btnSelect, ChidrenBindMode.BindEvent);

                        // Restores the check mark for a scene whose Id is already in
                        // dicSelectScene.
                        if (dicSelectScene.ContainsKey(data.Id))
                        {
                            btnSelect.IsSelected = true;
                        }
                       
                        // Toggles the selection. Selecting adds the scene under its Id and shows
                        // the delete button. Deselecting removes it, and hides the button only
                        // when both the scene and device selections are empty, so selections on
                        // the other tab keep it visible.
                        frameSceneControl.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
                        {
                            if (!btnSelect.IsSelected)
                            {
                                btnSelect.IsSelected = true;
                                dicSelectScene[data.Id] = data;
                                if (!btnDelete.Visible)
                                {
                                    btnDelete.Visible = true;
                                }
                            }
                            else
                            {
                                btnSelect.IsSelected = false;
                                dicSelectScene.Remove(data.Id);
                                if (dicSelectScene.Count == 0 && dicSelectDevice.Count == 0)
                                {
                                    btnDelete.Visible = false;
                                }
                            }
                        };
                        #endregion
                    }
                    // Sets the list height while leaving 185 units for the bottom delete button,
                    // so the last card is not covered.
                    listFrame.AdjustRealHeightByBottomButton(Application.GetRealHeight(185));
                }, ShowErrorMode.YES);
            }
        }

        /// <summary>
        /// Key of the device group last chosen in the group menu. It is not reset on rebuild, so
        /// the menu can reopen on the same group.
        /// </summary>
        string nowDeviceIndex = string.Empty;
        /// <summary>
        /// Groups the shared devices. When there are none it shows a placeholder. Otherwise it adds
        /// a white rounded panel holding the list that InitDeviceObjectRow fills whenever a group
        /// is chosen.
        /// </summary>
        void InitFunctionList()
        {
            frameDeviceTable.RemoveAll();
            RenvetoThreadLogic.Current.RunMainInThread(delegate
            {
                var dicData = GetAllGroupDevice();
                if (dicData.Count == 0)
                {
                    ShowNotDataImage(frameDeviceTable, Language.StringByID(R.MyInternationalizationString.uNotCanCancelDeviceMsg), "Item/NotShardPic.png", 383, 279);
                }
                else
                {
                    FrameLayout tempFrameForm = new FrameLayout();
                    tempFrameForm.X = ControlCommonResourse.XXLeft;
                    tempFrameForm.Y = Application.GetRealHeight(178);
                    tempFrameForm.BackgroundColor = UserCenterColor.Current.White;
                    tempFrameForm.Width = bodyFrameLayout.Width;
                    tempFrameForm.Height = Application.GetRealHeight(1650);
                    tempFrameForm.Radius = (uint)Application.GetRealHeight(58);
                    frameDeviceTable.AddChidren(tempFrameForm);

                    #region 添加列表
                    VerticalListControl listView = new VerticalListControl(23);
                    listView.Y = Application.GetRealHeight(23);
                    listView.Height = Application.GetRealHeight(1414);
                    tempFrameForm.AddChidren(listView);

                    InitDeviceObjectRow(dicData, listView);
                    #endregion
                }
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// The group menu gets the whole grouped dictionary. On each selection it records the
        /// chosen key in nowDeviceIndex and refills listView with that group's devices. The handler
        /// is attached before InitControl is called.
        /// </summary>
        void InitDeviceObjectRow(Dictionary<string, List<CommonDevice>> dicData, VerticalListControl listView)
        {
            var scrolContr = new RoomDeviceGroupMenuControl(dicData);
            frameDeviceTable.AddChidren(scrolContr);
            scrolContr.SetDefultIndex(nowDeviceIndex);
            scrolContr.SelectDeviceEvent += delegate(List<CommonDevice> listdevice)
            {
                nowDeviceIndex = scrolContr.nowSelectKeys;
                AddDeviceRow(listdevice, listView);
            };
            scrolContr.InitControl();
        }

        /// <summary>
        /// Clears the list and restores its height before adding rows, so switching groups replaces
        /// rows instead of stacking them.
        /// </summary>
        void AddDeviceRow(List<CommonDevice> listDevice, VerticalListControl listView)
        {
            listView.RemoveAll();
            listView.RecoverHeight();
            foreach (CommonDevice device in listDevice)
            {
                FrameRowControl contentFrame = new FrameRowControl(listView.rowSpace / 2);
                contentFrame.LeftOffset = Application.GetRealWidth(46) - ControlCommonResourse.XXLeft;
                contentFrame.RightOffset = 0 - ControlCommonResourse.XXLeft;
                listView.AddChidren(contentFrame);

                #region 特殊处理部分

                IconViewControl iconControl = contentFrame.AddLeftIcon(81, null);
                LocalDevice.Current.SetDeviceIconToControl(iconControl, device);

                NormalViewControl txtCaption = contentFrame.AddLeftCaption(string.Empty, 600, true);
                txtCaption.Text = LocalDevice.Current.GetDeviceEpointName(device);
                txtCaption.TextSize = 15;

                contentFrame.AddBottomLine();

                MostRightIconControl btnSelect = contentFrame.AddMostRightEmptyIcon(69, 69);
                btnSelect.UnSelectedImagePath = "Item/ItemUnSelected.png";
                btnSelect.SelectedImagePath = "Item/ItemSelected.png";
                // GetDeviceMainKeys identifies the device in dicSelectDevice. Because selections
                // are kept by key, a device checked in one group is still marked when its group is
                // shown again.
                var keys = LocalDevice.Current.GetDeviceMainKeys(device);
                if (dicSelectDevice.ContainsKey(keys))
                {
                    btnSelect.IsSelected = true;
                }

                // Same toggle rule as scenes. The delete button hides only when neither dictionary
                // holds a selection.
                contentFrame.ButtonClickEvent += delegate(object sender, MouseEventArgs e)
                {
                    if (!btnSelect.IsSelected)
                    {
                        btnSelect.IsSelected = true;
                        dicSelectDevice[keys] = device;
                        if (!btnDelete.Visible)
                        {
                            btnDelete.Visible = true;
                        }
                    }
                    else
                    {
                        btnSelect.IsSelected = false;
                        dicSelectDevice.Remove(keys);
                        if (dicSelectScene.Count == 0 && dicSelectDevice.Count == 0)
                        {
                            btnDelete.Visible = false;
                        }
                    }
                };
                #endregion
            }
            // Sizes the list with 23 units of spacing and 277 units kept clear for the bottom
            // button.
            listView.AdjustRealHeightByBottomButton(Application.GetRealHeight(23), Application.GetRealHeight(277));
        }

        #region 页面缓存的数据
        NormalFrameLayout frameDeviceTable = null;
        NormalFrameLayout frameSceneTable = null;
        Dictionary<string, CommonDevice> dicSelectDevice = new Dictionary<string, CommonDevice>();
        BottomClickButton btnDelete = null;
        #endregion

        #region 查看情景和设备使用

        /// <summary>
        /// Buckets the shared devices by their BeloneText. For example, three devices where two
        /// share one text produce two keys, one holding two devices and one holding one. The order
        /// of devices within each bucket follows GetShardListDevice.
        /// </summary>
        Dictionary<string, List<CommonDevice>> GetAllGroupDevice()
        {
            List<CommonDevice> listData = GetShardListDevice();
            Dictionary<string, List<CommonDevice>> dicData = new Dictionary<string, List<CommonDevice>>();
            foreach (CommonDevice device in listData)
            {
                DeviceEnumInfo info = LocalDevice.Current.GetDeviceBelongEnumInfo(device);
                if (!dicData.ContainsKey(info.BeloneText))
                {
                    dicData[info.BeloneText] = new List<CommonDevice>();
                }
                dicData[info.BeloneText].Add(device);
            }
            return dicData;
        }

        /// <summary>
        /// Copies the current selections into lists before the confirm dialog, so the delete works
        /// on what was selected when the button was pressed. The deletion runs in RunThread. Only
        /// on success is InitMiddleFrame run on the main thread, which rebuilds the page and clears
        /// the selections. On failure the page is left unchanged.
        /// </summary>
        void DeleteShardData()
        {
            List<CommonDevice> listDevice = new List<CommonDevice>();
            foreach (var device in dicSelectDevice.Values)
            {
                listDevice.Add(device);
            }
            List<SceneUI> listScene = new List<SceneUI>();
            foreach (var scene in dicSelectScene.Values)
            {
                listScene.Add(scene);
            }

            ShowMassage(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.uDeleteShardContentMsg), delegate
            {
                RenvetoThreadLogic.Current.RunThread(delegate
                {
                    var result = RenvetoShardLogic.Current.DoDeleteSharedContent(memberShardInfo, lookRoom, listDevice, listScene);
                    if (result)
                    {
                        RenvetoThreadLogic.Current.RunMain(delegate
                        {
                            InitMiddleFrame();
                        }, ShowErrorMode.YES);
                    }
                }, ShowErrorMode.YES);
            });

        }

        /// <summary>
        /// For each device file name in the room, maps it to its shared file name and reads the
        /// content only if the member holds that key. The JSON must have a "DeviceID" property. Its
        /// integer value and the full text go to CommonDevice.CommonDeviceByByteString. Null
        /// results and parse or conversion errors are skipped without a message.
        /// </summary>
        List<CommonDevice> GetShardListDevice()
        {
            List<CommonDevice> listDevice = new List<CommonDevice>();

            foreach (var filename in lookRoom.ListDevice)
            {
                var shardFileName = RenvetoShardLogic.Current.GetShardDeviceFileName(filename);
                if (memberShardInfo.dicAllShardKeys.ContainsKey(shardFileName))
                {
                    var dataContent = RenvetoShardLogic.Current.GetShardFileContent(shardFileName);
                    if (dataContent != null)
                    {
                        try
                        {
                            JObject jo = JObject.Parse(Encoding.UTF8.GetString(dataContent));
                            if (jo.Property("DeviceID") != null)
                            {
                                var device = CommonDevice.CommonDeviceByByteString(Convert.ToInt32((jo["DeviceID"]).ToString()), Encoding.UTF8.GetString(dataContent));
                                if (device != null)
                                {
                                    listDevice.Add(device);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return listDevice;
        }
        #endregion

    }

}
