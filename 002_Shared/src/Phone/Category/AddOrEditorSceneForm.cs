/*
 * Builds a form that creates or edits a scene: its picture, its name and room, and an ordered list
 * of adjust targets (device actions, other scenes, delays). The changes are then saved to the
 * gateway and locally. ShowForm copies the scene into a working clone, so every edit lands on the
 * clone, the room id, the picture control and the target list until the finish button runs
 * SaveSceneData. In edit mode the target list is fetched on a worker thread, stripped of devices
 * or scenes that no longer exist, and drawn as rows on the main thread. Adding targets redraws the
 * whole table; deleting one shifts the rows below it up and resizes the table. Shared scenes and
 * the template guide disable saving and most editing controls.
 */
using System;
using System.Collections.Generic;
using Shared.Common;
using System.IO;
using Shared.IO;
using Shared.Phone.UserCenter;
using Shared.Phone.UserCenter.Safety;

namespace Shared.Phone.Category
{
    /// <summary>
    /// Target entries use three Type codes, as the row builders and the add menu show: 0 is a
    /// device with a task list, 1 is another scene by ElseScenesId, and 2 is a delay in seconds.
    /// </summary>
    public class AddOrEditorSceneForm : EditorCommonForm
    {
        /// <summary>
        /// Raised on the main thread after a successful save, with the saved scene and the chosen
        /// room id (empty when no room is chosen).
        /// </summary>
        public Action<SceneUI, string> SceneChangedEvent;
        /// <summary>
        /// After a successful save in add mode, this is set to the scene the gateway created.
        /// </summary>
        SceneUI editorScene;//为null 就是添加模式 
        /// <summary>
        /// Working copy holding the edited name and icon; it is copied back into editorScene only
        /// after every gateway call has succeeded.
        /// </summary>
        SceneUI cloneScene;
        /// <summary>
        /// Room the scene should belong to; an empty string means no room, which in edit mode
        /// removes the scene from its current room on save.
        /// </summary>
        string nowRoomId = string.Empty;
        /// <summary>
        /// Stays null in edit mode until GetSceneTargetList loads it; while it is null, the add
        /// menu does nothing and the save check sees no targets.
        /// </summary>
        List<ZigBee.Device.Scene.DeviceListData> listAdjustTarget;

        /// <summary>
        /// Scrolling body holding the picture, info and target sections plus the bottom filler.
        /// </summary>
        VerticalFrameControl listBodyControl;
        /// <summary>
        /// Table of target rows; its first child is the "add target" header row, and the rest are
        /// one row per entry of listAdjustTarget.
        /// </summary>
        FrameListControl frameTargetTableControl;
        /// <summary>
        /// Filler placed under the target table, created once and moved by AdjustTargetTableHeight.
        /// </summary>
        FrameLayout frameBottomTemp;
        /// <summary>
        /// The picture control also serves as the store for a custom image's bytes, which the save
        /// methods write to disk.
        /// </summary>
        ImageView btnScenePic;
        /// <summary>
        /// Set when any picture is chosen; only edit-mode saving reads it, to decide whether the
        /// old icon file is replaced.
        /// </summary>
        bool isScenePictrueChanged = false;
        /// <summary>
        /// Set by any add, edit or delete of a target; in edit mode, the target list is sent to the
        /// gateway only when it is true.
        /// </summary>
        bool isAdjustTargetChanged = false;


        /// <summary>
        /// 显示窗口
        /// </summary>
        /// <param name="i_editorScene">为null就是新增模式</param>
		public void ShowForm(SceneUI i_editorScene)
        {
            // Disables the form's own scrolling; the content scrolls inside listBodyControl
            // instead.
            ScrollEnabled = false;
            this.editorScene = i_editorScene;
            cloneScene = new SceneUI();
            //编辑模式
            if (i_editorScene != null)
            {
                // Only these four fields are copied; the clone is a separate object, so typing a
                // name does not change the shown scene before saving.
                cloneScene.Id = i_editorScene.Id;
                cloneScene.Name = i_editorScene.Name;
                cloneScene.IconPath = i_editorScene.IconPath;
                cloneScene.IconPathType = i_editorScene.IconPathType;
                // Looks up the scene's current room so the room selector starts on it; a scene in
                // no room keeps nowRoomId empty.
                Room nowRoom = RenvetoRoomLogic.Current.GetRoomBySceneId(i_editorScene.Id);
                if (nowRoom != null)
                {
                    this.nowRoomId = nowRoom.Id;
                }
                this.SetTitleText(Language.StringByID(R.MyInternationalizationString.EditorScene));
            }
            //新增模式
            else
            {
                // New scenes start with the first preset icon and an empty target list, so no
                // gateway fetch happens for them.
                cloneScene.IconPath = "SceneIcon/0.png";
                listAdjustTarget = new List<ZigBee.Device.Scene.DeviceListData>();
                this.SetTitleText(Language.StringByID(R.MyInternationalizationString.AddScence));
            }
            //
            InitMiddleFrame();
        }

        //管理菜单
        private void InitMiddleFrame()
        {
            // The sections are added in a fixed order because each one is placed at a fixed Y (0,
            // 582, 1034 real-height units) inside the scrolling table.
            listBodyControl = new VerticalFrameControl();
            //
            listBodyControl.Height = this.bodyFrameLayout.Height;
            // The finish button is added to bodyFrameLayout rather than the scrolling list, so it
            // stays put while the list scrolls.
            this.bodyFrameLayout.AddChidren(listBodyControl);
            //
            this.InitScenePictureControl();
            //
            this.InitInfoEditorControl();
            //添加调整目标
            this.InitAddTargetControl();
            //
            BottomClickButton btnDeleteProe = new BottomClickButton(907);
            // Tapping this button runs validation and then the save on a worker thread.
            btnDeleteProe.TextID = R.MyInternationalizationString.uFinish;
            this.bodyFrameLayout.AddChidren(btnDeleteProe);
            //
            btnDeleteProe.ButtonClickEvent += delegate (Button sender, Shared.MouseEventArgs e)
            {
                this.SaveSceneData();
            };
            //情景复制模式，不能进行操作
            if (editorScene != null && editorScene.IsSharedScene)
            {
                // A shared scene can be viewed but not saved.
                btnDeleteProe.CanClick = false;
            }
            //引导页
            if (Config.Instance.Home.IsShowTemplate == true)
            {
                // In the template guide the form is view-only.
                btnDeleteProe.CanClick = false;
            }
            //第三方协议栈，如果不能获取中间库，那么不让编辑
            if(Config.Instance.Home.TemplateMode == 2 && Config.Instance.Home.SendTemplateSuccess == false)
            {
                // Template mode 2 without a successful template send also blocks saving; the
                // add-target row applies the same rule.
                btnDeleteProe.CanClick = false;
            }
        }

        //中间菜单1--情景头像
        private void InitScenePictureControl()
        {
            // Picture section: a rounded background, the scene image on top of it, and a tinted
            // overlay on top of both.
            FrameLayout headCaptionFrame = new FrameLayout();
            headCaptionFrame.Height = Application.GetRealHeight(559);
            headCaptionFrame.BackgroundColor = UserCenterColor.Current.White;
            this.listBodyControl.frameTable.AddChidren(headCaptionFrame);

            //背景样式
            PicViewControl sceneBackPicture = new PicViewControl(916, 487, true);
            sceneBackPicture.Y = Application.GetRealHeight(46);
            sceneBackPicture.Gravity = Gravity.Center;
            sceneBackPicture.UnSelectedImagePath = "Room/Room_Rectangle.png";
            headCaptionFrame.AddChidren(sceneBackPicture);

            //情景图片
            this.btnScenePic = new ImageView();
            btnScenePic.Y = Application.GetRealHeight(46);
            // GetPictrueRealSize belongs to the base form; the image is sized a little smaller
            // than the 916 x 487 background so the background shows around it.
            btnScenePic.Width = GetPictrueRealSize(887);
            btnScenePic.Height = GetPictrueRealSize(444);
            btnScenePic.Radius = (uint)Application.GetRealHeight(17);
            btnScenePic.Gravity = Gravity.Center;
            // A new scene shows the default icon. IconPathType 0 is a preset path shown directly;
            // any other type is a custom file read through Global.ReadFileByHomeId.
            if (this.editorScene == null)
            {
                this.btnScenePic.ImagePath = "SceneIcon/0.png";
            }
            else if (this.editorScene.IconPathType == 0)
            {
                this.btnScenePic.ImagePath = this.editorScene.IconPath;
            }
            else
            {
                this.btnScenePic.ImageBytes = Global.ReadFileByHomeId(this.editorScene.IconPath);
            }
            headCaptionFrame.AddChidren(btnScenePic);

            //背景透明区域
            FrameLayout headCaptionFrame2 = new FrameLayout();
            // The overlay copies the image's size, position and corner radius, so taps on the
            // picture land on it.
            headCaptionFrame2.Width = btnScenePic.Width;
            headCaptionFrame2.Height = btnScenePic.Height;
            headCaptionFrame2.Y = btnScenePic.Y;
            headCaptionFrame2.Gravity = Gravity.Center;
            headCaptionFrame2.Radius = (uint)Application.GetRealHeight(17);
            headCaptionFrame2.BackgroundColor = UserCenterColor.Current.PictrueZhezhaoColor;
            headCaptionFrame.AddChidren(headCaptionFrame2);

            //
            if (editorScene == null || !editorScene.IsSharedScene)
            {
                //引导页
                if (Config.Instance.Home.IsShowTemplate == true)
                {
                    // In the template guide the tap handler is never attached, so the picture
                    // cannot be changed.
                    return;
                }
                //
                headCaptionFrame2.MouseUpEventHandler += delegate (object sender, Shared.MouseEventArgs e)
                {
                    // The chooser writes the chosen picture straight into btnScenePic and records
                    // its kind on the clone.
                    this.ScenePictrueSelect(btnScenePic);
                };
            }
        }

        //中间菜单2--基本信息编辑
        private void InitInfoEditorControl()
        {
            // Info section: a caption, the scene name input and the room selector, placed right
            // below the picture section.
            FrameLayout headCaptionFrame = new FrameLayout();
            headCaptionFrame.Y = Application.GetRealHeight(582);
            headCaptionFrame.Height = Application.GetRealHeight(429);
            headCaptionFrame.BackgroundColor = UserCenterColor.Current.White;
            this.listBodyControl.frameTable.AddChidren(headCaptionFrame);
            //场景名称
            NormalViewControl lbSceneName = new NormalViewControl(300, 60, true);
            lbSceneName.X = ControlCommonResourse.XXLeft;
            lbSceneName.Y = Application.GetRealHeight(46);
            lbSceneName.TextSize = 15;
            lbSceneName.TextID = R.MyInternationalizationString.uInfoEditor;
            lbSceneName.TextColor = UserCenterColor.Current.TextColor2;
            headCaptionFrame.AddChidren(lbSceneName);
            //
            FrameCaptionInputControl txtSceneName = new FrameCaptionInputControl(Language.StringByID(R.MyInternationalizationString.SceneName),cloneScene.Name);
            txtSceneName.txtInput.PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputSceneName);
            // The input is limited to 32 bytes rather than 32 characters.
            txtSceneName.txtInput.MaxByte = 32;
            txtSceneName.Y = lbSceneName.Bottom + Application.GetRealHeight(23);
            headCaptionFrame.AddChidren(txtSceneName);
            txtSceneName.InitControl();
            txtSceneName.AddBottomLine();
            txtSceneName.txtInput.TextChangeEventHandler += delegate (View sender, string value)
            {
                // Every keystroke updates the clone, and CheckCanSaveScene reads the name from
                // there.
                cloneScene.Name = value;
            };
            //
            BelongAreaControl roomControl = new BelongAreaControl(0);
            roomControl.Y = txtSceneName.Bottom + Application.GetRealHeight(14);
            headCaptionFrame.AddChidren(roomControl);
            // The selector starts on nowRoomId, which is empty when the scene has no room.
            roomControl.InitControl(Language.StringByID(R.MyInternationalizationString.uBelongArea), this.nowRoomId);
            //情景复制模式，不能进行操作
            if (editorScene == null || !editorScene.IsSharedScene)
            {
                // The handler is attached only for scenes the user may edit; for shared scenes the
                // selector can still open, but a choice is not kept.
                roomControl.SelectRoomEvent += delegate (string selectId)
                {
                    this.nowRoomId = selectId;
                };
            }
            //引导页
            if (Config.Instance.Home.IsShowTemplate == true)
            {
                roomControl.CanClick = false;
            }
        }

        //中间菜单4------新增调整目标
        private void InitAddTargetControl()
        {
            // The first call creates the table. Later calls, made after targets are added from the
            // menu, reuse the table while it is still attached, clear all its rows and redraw them
            // from listAdjustTarget.
            if ((this.frameTargetTableControl == null) || (this.frameTargetTableControl.Parent == null))
            {
                this.frameTargetTableControl = new FrameListControl(12);
                this.frameTargetTableControl.Y = Application.GetRealHeight(1034);
                this.frameTargetTableControl.BackgroundColor = UserCenterColor.Current.White;
                this.frameTargetTableControl.Height = Application.GetRealHeight(346);
                this.listBodyControl.frameTable.AddChidren(this.frameTargetTableControl);
            }
            else
            {
                this.frameTargetTableControl?.RemoveAll();
                // The height returns to the default 346 before the rows are rebuilt;
                // AdjustTargetTableHeight grows it again if needed.
                this.frameTargetTableControl.Height = Application.GetRealHeight(346);
            }
            //
            FrameRowControl rowTargetControl = new FrameRowControl(this.frameTargetTableControl.rowSpace / 2);
            rowTargetControl.UseClickStatu = false;
            rowTargetControl.Y = Application.GetRealHeight(34);
            this.frameTargetTableControl.AddChidren(rowTargetControl);
            //
            rowTargetControl.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.AddScentTargetAction), 600, true);
            MostRightIconControl btnAddIcon = rowTargetControl.AddMostRightEmptyIcon(61, 58);
            btnAddIcon.UnSelectedImagePath = "Item/Add.png";
            rowTargetControl.AddBottomLine();

            //
            rowTargetControl.ButtonClickEvent += delegate (object sender, Shared.MouseEventArgs e)
            {
                // The menu returns at once while the target list has not been loaded.
                this.ShowAddTargetMenu();
            };
            //
            if (Config.Instance.Home.IsShowTemplate == true)
            {
                rowTargetControl.CanClick = false;
            }
            //第三方协议栈，如果不能获取中间库，那么不让编辑
            if (Config.Instance.Home.TemplateMode == 2 && Config.Instance.Home.SendTemplateSuccess == false)
            {
                rowTargetControl.CanClick = false;
            }

            //开启线程，获取数据
            RenvetoThreadLogic.Current.RunThread(delegate {
                var isSuccess = this.GetSceneTargetList();
                if(isSuccess == true)
                {
                    this.AddTargetRow();
                }
            }, ShowErrorMode.YES);
        }

        //
        private void AddTargetRow()
        {
            //去除无效的数据
            for (int i = 0; i < listAdjustTarget.Count; i++)
            {
                if (listAdjustTarget[i].Type == 0)
                {
                    var device = LocalDevice.Current.GetDevice(listAdjustTarget[i].DeviceAddr, listAdjustTarget[i].Epoint);
                    if (device == null)
                    {
                        //设备已经不存在了
                        listAdjustTarget.RemoveAt(i);
                        i--;
                    }
                }
                else if (listAdjustTarget[i].Type == 1)
                {
                    var scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(listAdjustTarget[i].ElseScenesId);
                    if (scene == null)
                    {
                        //情景不存在
                        listAdjustTarget.RemoveAt(i);
                        i--;
                    }
                }
            }
            // Rows are built on the main thread, in list order; the list index becomes each row's
            // MainKeys, which AdjustTargetLocation uses to find the row later.
            RenvetoThreadLogic.Current.RunMain(delegate
            {
                for (int i = 0; i < listAdjustTarget.Count; i++)
                {
                    if (listAdjustTarget[i].Type == 0)
                    {
                        // Every row but the last gets a bottom divider.
                        bool addLine = i == listAdjustTarget.Count - 1 ? false : true;
                        AddDeviceTargetRow(listAdjustTarget[i], i, addLine);
                    }
                    else if (listAdjustTarget[i].Type == 1)
                    {
                        bool addLine = i == listAdjustTarget.Count - 1 ? false : true;
                        AddSceneTargetRow(listAdjustTarget[i], i, addLine);
                    }
                    else if (listAdjustTarget[i].Type == 2)
                    {
                        bool addLine = i == listAdjustTarget.Count - 1 ? false : true;
                        AddDelayTimeTargetRow(listAdjustTarget[i], i, addLine);
                    }
                }
                //补足区域
                this.InitFrameBottomTempControl();
                AdjustTargetTableHeight();
            }, ShowErrorMode.YES);
        }

        //
        private void AddDeviceTargetRow(ZigBee.Device.Scene.DeviceListData data, int index, bool addLine)
        {
            // The device is present here because AddTargetRow has already removed entries whose
            // device could not be found.
            ZigBee.Device.CommonDevice device = LocalDevice.Current.GetDevice(data.DeviceAddr, data.Epoint);
            DeviceRoomControl rowDevice = new DeviceRoomControl(device, this.frameTargetTableControl.rowSpace / 2);
            rowDevice.MainKeys = index.ToString();
            this.frameTargetTableControl.AddChidren(rowDevice);
            rowDevice.frameTable.LeftOffset = Application.GetRealWidth(104) - ControlCommonResourse.XXLeft;
            rowDevice.InitControl();
            rowDevice.frameTable.UseClickStatu = false;
            //
            string strStatu = RenvetoSafeguardLogic.Current.GetAdjustTargetStatuText(data.TaskList);
            NormalViewControl btnStatu = rowDevice.frameTable.AddMostRightView(strStatu, 400, true);

            //
            if (addLine)
            {
                rowDevice.frameTable.AddBottomLine();
            }
            //情景复制模式，不能进行操作
            if (editorScene == null || !editorScene.IsSharedScene)
            {
                //引导页
                if (Config.Instance.Home.IsShowTemplate == true)
                {
                    // In the template guide, device rows get no edit or delete controls; the same
                    // holds for shared scenes through the enclosing check.
                    return;
                }
                NormalViewControl btnEditor = rowDevice.AddEditorControl(true);
                btnEditor.ButtonClickEvent += delegate (Button sender, Shared.MouseEventArgs e)
                {
                    //灯处理
                    if ((device.Type == ZigBee.Device.DeviceType.DimmableLight) || (device.Type == ZigBee.Device.DeviceType.ColorDimmableLight))
                    {
                        AlarmTargetStatuSelectLightForm menuLight = new AlarmTargetStatuSelectLightForm();
                        menuLight.AddForm(device, data.TaskList);
                        menuLight.FinishSelectEvent += delegate (string statuText, List<ZigBee.Device.Safeguard.TaskListInfo> listInfo)
                        {
                            // Each form's callback does the same thing: flag the change, clear the
                            // status text when no task is chosen, and replace the entry's tasks in
                            // place. Because the DeviceListData object is the one held in
                            // listAdjustTarget, no list update is needed.
                            this.isAdjustTargetChanged = true;
                            //
                            if (listInfo.Count == 0)
                            {
                                statuText = string.Empty;
                            }

                            btnStatu.Text = statuText;
                            data.TaskList.Clear();
                            data.TaskList.AddRange(listInfo);
                        };
                    }
                    //温控
                    else if (device.Type == ZigBee.Device.DeviceType.Thermostat)
                    {
                        AlarmTargetStatuSelectAcForm menuAC = new AlarmTargetStatuSelectAcForm();
                        menuAC.AddForm(device, data.TaskList);
                        menuAC.FinishSelectEvent += delegate (string statuText, List<ZigBee.Device.Safeguard.TaskListInfo> listInfo)
                        {
                            this.isAdjustTargetChanged = true;
                            //
                            if (listInfo.Count == 0)
                            {
                                statuText = string.Empty;
                            }
                            btnStatu.Text = statuText;
                            data.TaskList.Clear();
                            data.TaskList.AddRange(listInfo);
                        };
                    }
                    //窗帘
                    else if (device.Type == ZigBee.Device.DeviceType.WindowCoveringDevice)
                    {
                        AlarmTargetStatuSelectCurtainForm menuCurtain = new AlarmTargetStatuSelectCurtainForm();
                        menuCurtain.AddForm(device, data.TaskList);
                        menuCurtain.FinishSelectEvent += delegate (string statuText, List<ZigBee.Device.Safeguard.TaskListInfo> listInfo)
                        {
                            this.isAdjustTargetChanged = true;
                            //
                            if (listInfo.Count == 0)
                            {
                                statuText = string.Empty;
                            }
                            btnStatu.Text = statuText;
                            data.TaskList.Clear();
                            data.TaskList.AddRange(listInfo);
                        };
                    }
                    //开关、插座类
                    else
                    {
                        AlarmTargetStatuSelectSwitchForm menuSwitch = new AlarmTargetStatuSelectSwitchForm();
                        menuSwitch.AddForm(device, data.TaskList);
                        menuSwitch.FinishSelectEvent += delegate (string statuText, List<ZigBee.Device.Safeguard.TaskListInfo> listInfo)
                        {
                            this.isAdjustTargetChanged = true;
                            //
                            if (listInfo.Count == 0)
                            {
                                statuText = string.Empty;
                            }
                            btnStatu.Text = statuText;
                            data.TaskList.Clear();
                            data.TaskList.AddRange(listInfo);
                        };
                    }
                };
                //删除按钮
                NormalViewControl btnDelete = rowDevice.AddDeleteControl();
                btnDelete.ButtonClickEvent += delegate (Button sender, Shared.MouseEventArgs e)
                {
                    // Deleting takes four steps in a fixed order. First the later rows are shifted
                    // up, which needs this row still in the table to read its Y. Then the row and
                    // its list entry are removed, and the table height is measured again from the
                    // new last child.
                    rowDevice.HideMenu();
                    string strMsg = Language.StringByID(R.MyInternationalizationString.uShowDoDeleteMsg);
                    this.ShowMassage(ShowMsgType.Confirm, strMsg, delegate
                    {
                        this.isAdjustTargetChanged = true;
                        this.AdjustTargetLocation(rowDevice.MainKeys);
                        rowDevice.RemoveFromParent();
                        listAdjustTarget.Remove(data);
                        AdjustTargetTableHeight();
                    });
                };
            }
        }

        //
        private void AddSceneTargetRow(ZigBee.Device.Scene.DeviceListData data, int index, bool addLine)
        {
            // Only Type 1 entries whose scene was found during filtering reach this method.
            var scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(data.ElseScenesId);
            SceneRoomControl rowScene = new SceneRoomControl(scene.Id, scene.Name, this.frameTargetTableControl.rowSpace / 2);
            rowScene.MainKeys = index.ToString();
            this.frameTargetTableControl.AddChidren(rowScene);
            rowScene.frameTable.LeftOffset = Application.GetRealWidth(104) - ControlCommonResourse.XXLeft;
            // Scene rows have no edit control; a scene target can only be removed.
            rowScene.InitControl();
            //
            if (addLine)
            {
                rowScene.frameTable.AddBottomLine();
            }
            rowScene.frameTable.UseClickStatu = false;
            //情景复制模式，不能进行操作
            if (editorScene == null || !editorScene.IsSharedScene)
            {
                //引导页
                if (Config.Instance.Home.IsShowTemplate == true)
                {
                    return;
                }
                //
                NormalViewControl btnDelete = rowScene.AddDeleteControl();
                btnDelete.ButtonClickEvent += delegate (Button sender, Shared.MouseEventArgs e)
                {
                    rowScene.HideMenu();
                    string strMsg = Language.StringByID(R.MyInternationalizationString.uShowDoDeleteMsg);
                    this.ShowMassage(ShowMsgType.Confirm, strMsg, delegate
                    {
                        this.isAdjustTargetChanged = true;
                        this.AdjustTargetLocation(rowScene.MainKeys);
                        rowScene.RemoveFromParent();
                        listAdjustTarget.Remove(data);
                        AdjustTargetTableHeight();
                    });
                };
            }
        }

        //延时
        private void AddDelayTimeTargetRow(ZigBee.Device.Scene.DeviceListData data, int index, bool addLine)
        {
            // Delay rows show a timer icon, a caption and the delay as text, e.g. 90 seconds shows
            // as 1 minute 30 seconds, followed by the "Later" suffix.
            string hourText = Language.StringByID(R.MyInternationalizationString.Hour);
            string minuText = Language.StringByID(R.MyInternationalizationString.Minute);
            string secondText = Language.StringByID(R.MyInternationalizationString.Second);
            RowLayoutControl rowDelay = new RowLayoutControl(frameTargetTableControl.rowSpace / 2);
            rowDelay.MainKeys = index.ToString();
            this.frameTargetTableControl.AddChidren(rowDelay);
            //
            rowDelay.frameTable.LeftOffset = Application.GetRealWidth(104) - ControlCommonResourse.XXLeft;
            rowDelay.frameTable.UseClickStatu = false;
            //
            IconViewControl imgTimeIcon = rowDelay.frameTable.AddLeftIcon(81);
            imgTimeIcon.UnSelectedImagePath = "Item/Timer.png";
            NormalViewControl lbSetCaption = rowDelay.frameTable.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.Delay),400,true);
            lbSetCaption.TextColor = UserCenterColor.Current.TextGrayColor3;
            //
            string timeStr = GetTimeString(data.DelayTime, hourText, minuText, secondText);
            timeStr = timeStr + Language.StringByID(R.MyInternationalizationString.Later);
            NormalViewControl labelSateTime = rowDelay.frameTable.AddMostRightView(timeStr, 300, true);

            //
            if (addLine)
            {
                rowDelay.frameTable.AddBottomLine();
            }
            //情景复制模式，不能进行操作
            if (editorScene == null || !editorScene.IsSharedScene)
            {
                //引导页
                if (Config.Instance.Home.IsShowTemplate == true)
                {
                    return;
                }
                NormalViewControl btnEditor = rowDelay.AddEditorControl(true);
                btnEditor.ButtonClickEvent += delegate (Button sender, Shared.MouseEventArgs e)
                {
                    AdjustTargetAddDelayTimeForm formTime = new AdjustTargetAddDelayTimeForm();
                    // The delay form opens on the current value; its callback writes the new
                    // seconds into the shared list entry and rebuilds the label with the same
                    // suffix.
                    formTime.AddForm(data.DelayTime);
                    formTime.FinishSelectEvent += delegate (int delayTime)
                    {
                        this.isAdjustTargetChanged = true;
                        data.DelayTime = delayTime;
                        //
                        timeStr = GetTimeString(data.DelayTime, hourText, minuText, secondText);
                        labelSateTime.Text = timeStr + Language.StringByID(R.MyInternationalizationString.Later);
                    };
                };
                NormalViewControl btnDelete = rowDelay.AddDeleteControl();
                btnDelete.ButtonClickEvent += delegate (Button sender, Shared.MouseEventArgs e)
                {
                    rowDelay.HideMenu();
                    string strMsg = Language.StringByID(R.MyInternationalizationString.uShowDoDeleteMsg);
                    this.ShowMassage(ShowMsgType.Confirm, strMsg, delegate
                    {
                        this.isAdjustTargetChanged = true;
                        // Same delete order as the device rows: shift later rows, remove the row
                        // and the entry, then resize.
                        this.AdjustTargetLocation(rowDelay.MainKeys);
                        rowDelay.RemoveFromParent();
                        listAdjustTarget.Remove(data);
                        AdjustTargetTableHeight();
                    });
                };
            }
        }

        /// <summary>
        /// Returns true without a fetch in add mode or when the list is already loaded. On a failed
        /// fetch (null) it closes the progress bar in reload mode and returns false, the list stays
        /// null, and no rows are drawn.
        /// </summary>
        private bool GetSceneTargetList()
        {
            if(this.editorScene == null || this.listAdjustTarget != null)
            {
                return true;
            }

            ShowProgressBar("");
            var listData = RenvetoSceneLogic.Current.GetAdjustTargetList(editorScene);
            if(listData == null)
            {
                CloseProgressBar(ShowReLoadMode.YES);
                return false;
            }
            // A new list is filled from the result, so later adds and removals change this list
            // and not the one the logic returned.
            this.listAdjustTarget = new List<ZigBee.Device.Scene.DeviceListData>();
            this.listAdjustTarget.AddRange(listData);
            CloseProgressBar(ShowReLoadMode.NO);

            return true;
        }

        //补足区域
        void InitFrameBottomTempControl()
        {
            // Created only once; later redraws keep the same filler and only move it.
            if (this.frameBottomTemp != null)
            {
                return;
            }
            //
            BottomClickButton btnDelect = new BottomClickButton(907);
            //
            this.frameBottomTemp = new FrameLayout();
            this.frameBottomTemp.Height = this.bodyFrameLayout.Height - btnDelect.Yaxis + Application.GetRealHeight(23);
            this.listBodyControl.AddChidren(this.frameBottomTemp);
        }

        //
        private void ShowAddTargetMenu()
        {
            // Nothing is offered until the target list exists, which in edit mode means the
            // gateway fetch has succeeded.
            if (this.listAdjustTarget == null)
            {
                return;
            }
            BottomMenuSelectForm menu = new BottomMenuSelectForm();
            menu.AddForm(3);
            menu.AddMenu(Language.StringByID(R.MyInternationalizationString.uFunction), delegate
            {
                AdjustTargetAddDeviceForm deviceForm = new AdjustTargetAddDeviceForm();
                // The device and scene pickers are given the current list.
                deviceForm.AddForm(listAdjustTarget);
                deviceForm.FinishSelectEvent += delegate (Dictionary<string, List<ZigBee.Device.Safeguard.TaskListInfo>> dicData)
                {
                    this.isAdjustTargetChanged = true;
                    // Each dictionary key is a device key passed to GetDevice(key); a Type 0 entry
                    // is built from that device's address and endpoint, with the chosen tasks as
                    // its task list.
                    foreach (string key in dicData.Keys)
                    {
                        ZigBee.Device.CommonDevice device = LocalDevice.Current.GetDevice(key);
                        ZigBee.Device.Scene.DeviceListData data = new ZigBee.Device.Scene.DeviceListData();
                        data.Type = 0;
                        data.DeviceAddr = device.DeviceAddr;
                        data.Epoint = device.DeviceEpoint;
                        data.TaskList = dicData[key];
                        this.listAdjustTarget.Add(data);
                    }
                    // After new entries are appended, the whole table is rebuilt, so the new rows
                    // appear at the end in list order.
                    InitAddTargetControl();
                };
            }, true);
            menu.AddMenu(Language.StringByID(R.MyInternationalizationString.uScence), delegate
            {
                AdjustTargetAddSceneForm sceneForm = new AdjustTargetAddSceneForm();
                sceneForm.AddForm(listAdjustTarget);
                sceneForm.FinishSelectEvent += delegate (List<int> listSceneId)
                {
                    this.isAdjustTargetChanged = true;
                    foreach (int id in listSceneId)
                    {
                        ZigBee.Device.Scene.DeviceListData data = new ZigBee.Device.Scene.DeviceListData();
                        data.Type = 1;
                        data.ElseScenesId = id;
                        this.listAdjustTarget.Add(data);
                    }
                    InitAddTargetControl();
                };
            }, true);
            menu.AddMenu(Language.StringByID(R.MyInternationalizationString.Delay), delegate
            {
                AdjustTargetAddDelayTimeForm delayForm = new AdjustTargetAddDelayTimeForm();
                // A new delay starts at 0 seconds in the picker.
                delayForm.AddForm(0);
                delayForm.FinishSelectEvent += delegate (int delayTime)
                {
                    this.isAdjustTargetChanged = true;
                    ZigBee.Device.Scene.DeviceListData data = new ZigBee.Device.Scene.DeviceListData();
                    data.Type = 2;
                    data.DelayTime = delayTime;
                    this.listAdjustTarget.Add(data);
                    //
                    this.InitAddTargetControl();
                };
            }, true);
        }

        //保存数据
        void SaveSceneData()
        {
            // Stops on the UI thread if the name is empty or no device or scene target exists,
            // before any progress bar or thread is started.
            if (!CheckCanSaveScene())
            {
                return;
            }
            // The branch is taken on editorScene: null means the scene has never been created on
            // the gateway.
            RenvetoThreadLogic.Current.RunThread(delegate
            {
                    //进度条
                    ShowProgressBar("");
                    //情景添加模式
                    if (this.editorScene == null)
                    {
                        this.SaveSceneDataByNewMode();
                    }
                    //情景编辑模式
                    else
                    {
                        this.SaveSceneDataByEditorMode();
                    }
            }, ShowErrorMode.YES);
        }

        //保存数据--新增
        void SaveSceneDataByNewMode()
        {
            // The gateway call creates the scene with its name and targets; a null result means
            // creation failed, and nothing local is changed.
            this.editorScene = RenvetoSceneLogic.Current.AddNewSceneToGateway(cloneScene.Name, this.listAdjustTarget);
            //
            CloseProgressBar(ShowReLoadMode.NO);
            if (this.editorScene == null)
            {
                return;
            }
            //更换房间
            if (this.nowRoomId != string.Empty)
            {
                Room nowRoom = RenvetoRoomLogic.Current.GetRoomById(nowRoomId);
                RenvetoSceneLogic.Current.AddSceneToRoom(nowRoom, this.editorScene);
            }
            //修改情景头像
            if (cloneScene.IconPathType != 0)
            {
                string timeStr = DateTime.Now.ToString("yyyyMMddHHmmss");
                string sceneIconName = "SceneIcon_" + timeStr + ".png";
                FileUtils.WriteFileByBytes(Path.Combine(Config.Instance.FullPath, sceneIconName), this.btnScenePic.ImageBytes);
                //备份图片
                RenvetoAutoBackupLogic.AddOrEditorFile(sceneIconName);
                cloneScene.IconPath = sceneIconName;
            }
            //本地情景
            this.editorScene.Name = cloneScene.Name;
            this.editorScene.IconPathType = cloneScene.IconPathType;
            this.editorScene.IconPath = cloneScene.IconPath;
            // The local scene gets the clone's name and icon and is saved. RefreshAllForm is then
            // set so other pages redraw, and the callback and close run on the main thread.
            this.editorScene.Save(true);
            //情景列表界面有修改
            UserView.UserPage.Instance.RefreshAllForm = true;
            //
            RenvetoThreadLogic.Current.RunMain(delegate {
                this.SceneChangedEvent?.Invoke(this.editorScene, nowRoomId);
                this.CloseForm();
            }, ShowErrorMode.YES);
        }

        //保存数据--编辑
        async void SaveSceneDataByEditorMode()
        {
            //修改情景名称
            if (editorScene.Name != cloneScene.Name)
            {
                bool isSucc = await RenvetoSceneLogic.Current.EditorSceneNameFromGateway(editorScene, cloneScene.Name);
                if (isSucc == false)
                {
                    CloseProgressBar(ShowReLoadMode.NO);
                    return;
                }
            }
            //修改情景状态
            if (this.isAdjustTargetChanged == true)
            {
                bool isSucc = await RenvetoSceneLogic.Current.EditorSceneFromGateway(editorScene, listAdjustTarget);
                if (isSucc == false)
                {
                    CloseProgressBar(ShowReLoadMode.NO);
                    return;
                }
            }
            //更换房间
            if (this.nowRoomId != string.Empty)
            {
                RenvetoSceneLogic.Current.ChangedSceneRoom(editorScene, nowRoomId);
            }
            else
            {
                Room oldRoom = RenvetoRoomLogic.Current.GetRoomBySceneId(editorScene.Id);
                if (oldRoom != null)
                {
                    RenvetoSceneLogic.Current.DeleteSceneFromRoom(oldRoom, editorScene);
                }
            }
            //修改情景头像
            if (isScenePictrueChanged)
            {
                //删除老的自定义图片
                if (editorScene.IconPathType != 0)
                {
                    RenvetoFileLogic.Current.DeleteFile(Path.Combine(Config.Instance.FullPath, editorScene.IconPath));
                    RenvetoAutoBackupLogic.DeleteFile(editorScene.IconPath);
                }
                //覆盖新图片--上传新图片，本地保存图片，
                if (cloneScene.IconPathType != 0)
                {
                    string timeStr = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string sceneIconName = "SceneIcon_" + timeStr + ".png";
                    FileUtils.WriteFileByBytes(Path.Combine(Config.Instance.FullPath, sceneIconName), this.btnScenePic.ImageBytes);
                    //备份图片
                    RenvetoAutoBackupLogic.AddOrEditorFile(sceneIconName);
                    cloneScene.IconPath = sceneIconName;
                }
            }
            //本地保存
            this.editorScene.Name = cloneScene.Name;
            this.editorScene.IconPathType = cloneScene.IconPathType;
            this.editorScene.IconPath = cloneScene.IconPath;
            this.editorScene.Save(true);
            //情景列表界面有修改
            UserView.UserPage.Instance.RefreshAllForm = true;
            //
            CloseProgressBar(ShowReLoadMode.NO);
            //
            RenvetoThreadLogic.Current.RunMain(delegate {
                this.SceneChangedEvent?.Invoke(this.editorScene, nowRoomId);
                this.CloseForm();
            }, ShowErrorMode.YES);
        }

        //检查情景是否可用
        bool CheckCanSaveScene()
        {
            // Checks the name and then looks for at least one device (Type 0) or scene (Type 1)
            // target; a list holding only delays (Type 2) is refused with the "add adjust target"
            // reminder.
            if (cloneScene.Name == string.Empty)
            {
                this.ShowMassage(ShowMsgType.Remind, Language.StringByID(R.MyInternationalizationString.SceneNameCannotBeNull));
                return false;
            }
            //
            bool hasTarget = false;
            // listAdjustTarget is null in edit mode if the gateway load failed, and it is then
            // treated as having no targets.
            foreach (ZigBee.Device.Scene.DeviceListData data in this.listAdjustTarget ?? new List<ZigBee.Device.Scene.DeviceListData>())
            {
                if(data.Type == 0 || data.Type == 1)
                {
                    hasTarget = true;
                    break;
                }
            }
            if(hasTarget == false)
            {
                this.ShowMassage(ShowMsgType.Remind, Language.StringByID(R.MyInternationalizationString.uPleaseAddAdjustTarget));
                return false;
            }
            return true;
        }

        //添加情景头像
        private void ScenePictrueSelect(ImageView imageContr)
        {
            // Offers three sources: a preset picture (type 0, stored by path), a camera photo
            // (type 1) or an album picture (type 2). Photo and album pictures keep their bytes
            // only in the image control until save writes them to disk.
            BottomMenuSelectForm menu = new BottomMenuSelectForm();
            menu.AddForm(3);
            menu.AddMenu(Language.StringByID(R.MyInternationalizationString.LocalPicture), delegate
            {
                SelectLocalSceneImageForm formImg = new SelectLocalSceneImageForm();
                formImg.AddForm();
                formImg.FinishSelectEvent = delegate (string imgPath)
                {
                    //不选择情景图片
                    if (string.IsNullOrEmpty(imgPath))
                    {
                        return;
                    }
                    //选择预置图片
                    cloneScene.IconPathType = 0;
                    cloneScene.IconPath = imgPath;
                    // The preset path is resolved to a real file path only to load the preview
                    // bytes; the clone keeps the unresolved path.
                    imgPath = FileUtils.GetImageFilePath(imgPath);
                    imageContr.ImageBytes = FileUtils.ReadFile(imgPath);
                    isScenePictrueChanged = true;
                };
            }, true);
            menu.AddMenu(Language.StringByID(R.MyInternationalizationString.Photograph), delegate
            {
                CropImage.TakePicture((string imagePath) =>
                {
                    //不选择情景图片
                    if (string.IsNullOrEmpty(imagePath))
                    {
                        return;
                    }
                    //
                    cloneScene.IconPathType = 1;
                    imageContr.ImageBytes = FileUtils.ReadFile(imagePath);
                    // The cropped temp file is deleted as soon as its bytes have been read into
                    // the control.
                    File.Delete(imagePath);
                    isScenePictrueChanged = true;
                }, "RenvetoPic", 2, 1, 200);
            }, true);
            menu.AddMenu(Language.StringByID(R.MyInternationalizationString.MyAblums), delegate
            {
                CropImage.SelectPicture((string imagePath) =>
                {
                    //不选择情景图片
                    if (string.IsNullOrEmpty(imagePath))
                    {
                        return;
                    }
                    //
                    cloneScene.IconPathType = 2;
                    imageContr.ImageBytes = FileUtils.ReadFile(imagePath);
                    File.Delete(imagePath);
                    isScenePictrueChanged = true;
                }, "RenvetoPic", 2, 1, 200);
            }, true);
        }

        //
        public override void CloseFormBefore()
        {
            // Clears the subscribers before the base close runs, so no listener is called after
            // the form is gone.
            this.SceneChangedEvent = null;
            base.CloseFormBefore();
        }

        /// <summary>
        /// Splits a seconds count into hours, minutes and seconds and adds only the parts above
        /// zero, each followed by its unit text. For 3725: 3725/3600 = 1 hour, (3725 % 3600)/60 =
        /// 125/60 = 2 minutes, 3725 % 60 = 5 seconds. For 0 it returns an empty string.
        /// </summary>
        string GetTimeString(int second, string hourText, string minuText, string secondText)
        {
            string timeStr = string.Empty;
            int hourNum = second / 3600;
            int minuNum = (second % 3600) / 60;
            int scecondNum = second % 60;
            //
            if (hourNum > 0)
            {
                timeStr = timeStr + hourNum.ToString() + hourText;
            }
            //
            if (minuNum > 0)
            {
                timeStr = timeStr + minuNum.ToString() + minuText;
            }
            //
            if (scecondNum > 0)
            {
                timeStr = timeStr + scecondNum.ToString() + secondText;
            }
            //
            return timeStr;
        }

        //
        void AdjustTargetTableHeight()
        {
            // The table has a minimum height of 346. Beyond that it grows to the last child's
            // bottom plus 23, e.g. a last row ending at 500 makes it 523. After that, the filler
            // moves to the table's bottom and the scroll content is measured again.
            var defaultHeight = Application.GetRealHeight(346);
            //
            int tableHeight = this.frameTargetTableControl.GetChildren(this.frameTargetTableControl.ChildrenCount - 1).Bottom;
            tableHeight = tableHeight + Application.GetRealHeight(23);
            //
            if (tableHeight > defaultHeight)
            {
                this.frameTargetTableControl.Height = tableHeight;
            }
            else if (this.frameTargetTableControl.Height != defaultHeight)
            {
                this.frameTargetTableControl.Height = defaultHeight;
            }
            this.frameBottomTemp.Y = this.frameTargetTableControl.Bottom;
            listBodyControl.AdjustTableHeight();
        }

        //
        void AdjustTargetLocation(string mainKey)
        {
            // Finds the RowLayoutControl whose MainKeys matches and takes its Y. Each later child
            // is then placed at that Y, and the next Y becomes that child's Bottom, closing the
            // gap. For rows at 100, 150 and 200, each 50 high, deleting the first moves the others
            // to 100 and 150. The matched row itself is left for the caller to remove.
            bool setFlag = false;
            int locationY = 0;
            for (int i = 0; i < this.frameTargetTableControl.ChildrenCount; i++)
            {
                View frameChild = this.frameTargetTableControl.GetChildren(i);
                if (setFlag == false && frameChild is RowLayoutControl)
                {
                    if (((RowLayoutControl)frameChild).MainKeys == mainKey)
                    {
                        setFlag = true;
                        //补齐坐标
                        locationY = this.frameTargetTableControl.GetChildren(i).Y;
                    }
                }
                else if (setFlag == true)
                {
                    frameChild.Y = locationY;
                    locationY = frameChild.Bottom;
                }
            }
        }
    }
}
