/*
 * Builds a room screen with two tabs, one listing the room's scenes and one listing its devices in
 * three category buttons, where each row can get a nickname or be deleted. ShowForm sets the title
 * and builds the tab bar, whose selection rebuilds ContentLayout through LoadSceneView or
 * LoadFunction. In the device view, the category buttons set CurrentSelectIndex, then
 * RefreshButtonState and RefreshFunctionListView redraw from it. Every edit changes CurrentRoom's
 * lists or items in memory, then posts the whole serialized data set through postBatchEdit. A
 * deletion is undone locally when the reply is not a success.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Phone.UserCenter.SmartSound.Util;


namespace Shared.Phone.UserCenter.SmartSound.Forms
{
    /// <summary>
    /// Form for one room; the row classes nested below call back into its private dialog methods,
    /// so all edits go through this form.
    /// </summary>
    public class SmartSoundContentForDeviceChange : EditorCommonForm
    {
        /// <summary>
        /// Room whose SceneList and DeviceList are read to build rows and changed in place by edits
        /// and deletions.
        /// </summary>
        private SmartSound.Room CurrentRoom;
        private FrameLayout ContentLayout;
        private FrameLayout DeviceListViewFrameLayout;
        private VerticalListControl SceneListView;
        private VerticalListControl DeviceListView;
        private FrameLayout TipLayout;
        /// <summary>
        /// Labels of the three category buttons; position i here is the CurrentSelectIndex value
        /// that RefreshFunctionListView uses to pick a device filter.
        /// </summary>
        private List<string> TabList = new List<string> { Language.StringByID(R.MyInternationalizationString.uLight), Language.StringByID(R.MyInternationalizationString.uDeviceBelongId100), Language.StringByID(R.MyInternationalizationString.AC) };
        /// <summary>
        /// Starts at 0 and is kept as a field, so going back to the device tab reopens the category
        /// chosen last.
        /// </summary>
        private int CurrentSelectIndex;
        private int imageWith = 683;
        private int imageHeight = 392;
        /// <summary>
        /// Category buttons of the current device view, rebuilt by LoadFunction and read by index
        /// in RefreshButtonState.
        /// </summary>
        private List<Button> Buttons = new List<Button>();

        public SmartSoundContentForDeviceChange(SmartSound.Room _room)
        {
            CurrentRoom = _room;
        }
       
        /// <summary>
        /// Call after construction; nothing appears in the body until InitMiddleFrame builds the
        /// tab bar.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText(CurrentRoom.RoomName);
            InitMiddleFrame();
        }
        /// <summary>
        /// Places the two-tab switch at the top and gives the remaining body height to
        /// ContentLayout, which each tab fills with its own view.
        /// </summary>
        private void InitMiddleFrame()
        {
            SceneFunctionSwitchControl monthTabControl = new SceneFunctionSwitchControl();
            bodyFrameLayout.AddChidren(monthTabControl);
            monthTabControl.Gravity = Gravity.CenterVertical;

            monthTabControl.Width = Application.GetRealWidth(650);
            monthTabControl.Y = Application.GetRealHeight(40);

            ContentLayout = new FrameLayout();
            bodyFrameLayout.AddChidren(ContentLayout);
            // ContentLayout sits 40 scaled units below the tab bar and takes the rest; for
            // example, with a body of 1800 and a bar of 120 (40 scaled as 40), it gets Y 160 and
            // height 1640.
            ContentLayout.Height = bodyFrameLayout.Height - monthTabControl.Height - Application.GetRealHeight(40);
            ContentLayout.Y = monthTabControl.Height + Application.GetRealHeight(40);

            List<string> tabList = new List<string>();

            tabList.Add(Language.StringByID(R.MyInternationalizationString.uScence));
            tabList.Add(Language.StringByID(R.MyInternationalizationString.uFunction));
            monthTabControl.SetDefultIndex(0);
            // Index 0 is the scene tab and any other index is the device tab; each choice discards
            // and rebuilds the whole content area.
            monthTabControl.SelectTabEvent += (selectIndex) => {

                if (selectIndex == 0)
                {
                    LoadSceneView();
                }
                else
                {
                    LoadFunction();
                }
            };
            // The handler is attached before InitControl, so it is already in place for any
            // selection the control reports from here on.
            monthTabControl.InitControl(tabList, 0);
        }
        /// <summary>
        /// One scene row with a caption, a nickname button and a delete control, which forwards
        /// user actions to the owning form.
        /// </summary>
        private class SceneRowLayout : RowLayoutControl
        {
            private SmartSoundContentForDeviceChange smartSoundContentForDeviceChange;
            private SmartSound.Scene scene;
            public NormalViewControl btnDelect;
            public NormalViewControl btnCaption;
            int Index;
            public SceneRowLayout(SmartSoundContentForDeviceChange _smartSoundContentForDeviceChange, SmartSound.Scene _scene, int _index) : base(0)
            {
                smartSoundContentForDeviceChange = _smartSoundContentForDeviceChange;
                scene = _scene;
                Index = _index;
            }

            public void InitControl()
            {
                this.BackgroundColor = UserCenterColor.Current.White;
                this.Height = Application.GetRealHeight(175);

                var sceneName = scene.SceneName;
                // A nickname that is empty or only spaces is left out, so the caption shows only
                // the scene name; otherwise it reads "Name (Nick)".
                if (scene.NicksName.Trim() != string.Empty)
                {
                    sceneName += " (" + scene.NicksName + ")";
                }
                btnCaption = this.frameTable.AddLeftCaption(sceneName, 2000, true);

                var btnNickName = this.frameTable.AddRightArrow();
                btnNickName.TextSize = 14;
                btnNickName.SelectedImagePath = "SmartSound/Nickname.png";
                btnNickName.UnSelectedImagePath= "SmartSound/Nickname.png";
                // The scene is stored on the button and read back in the click handler, which then
                // opens the nickname dialog for this row.
                btnNickName.AddTag("obj", scene);
                btnNickName.ButtonClickEvent += (sender, e) =>
                 {
                     var btn = sender as IconViewControl;
                     var _scene = (SmartSound.Scene)btn.GetTagByKey("obj");
                     smartSoundContentForDeviceChange.ShowSetNicknameDialog(_scene, this);
                 };

                this.frameTable.AddBottomLine();

                // The delete control asks the form for a confirmation first; the scene is removed
                // only after the user confirms.
                btnDelect = AddDeleteControl();
                btnDelect.Text = Language.StringByID(R.MyInternationalizationString.Delete);
                btnDelect.ButtonClickEvent += (sender, e) =>
                {
                    smartSoundContentForDeviceChange.ShowSceneDelectDialog(scene);
                };
            }
        }
        /// <summary>
        /// Device counterpart of SceneRowLayout, with the same layout, nickname and delete wiring,
        /// for a SmartSound.Device.
        /// </summary>
        private class DeviceRowLayout : RowLayoutControl
        {
            private SmartSoundContentForDeviceChange smartSoundContentForDeviceChange;
            private SmartSound.Device device;
            public NormalViewControl btnDelect;
            public NormalViewControl btnCaption;
            int Index;
            public DeviceRowLayout(SmartSoundContentForDeviceChange _smartSoundContentForDeviceChange, SmartSound.Device _device, int _index) : base(0)
            {
                smartSoundContentForDeviceChange = _smartSoundContentForDeviceChange;
                device = _device;
                Index = _index;
            }

            public void InitControl()
            {
                this.BackgroundColor = UserCenterColor.Current.White;
                this.Height = Application.GetRealHeight(175);

                var deviceName = device.DeviceName;
                // Same caption rule as for scenes: a blank nickname shows the device name alone.
                if (device.NicksName.Trim() != string.Empty)
                {
                    deviceName += " (" + device.NicksName + ")";
                }
                btnCaption = this.frameTable.AddLeftCaption(deviceName, 2000,true);

                var btnNickName = this.frameTable.AddRightArrow();
                btnNickName.TextSize = 14;
                btnNickName.SelectedImagePath = "SmartSound/Nickname.png";
                btnNickName.UnSelectedImagePath = "SmartSound/Nickname.png";
                btnNickName.AddTag("obj", device);
                btnNickName.ButtonClickEvent += (sender, e) =>
                {
                    var btn = sender as IconViewControl;
                    var _device = (SmartSound.Device)btn.GetTagByKey("obj");
                    smartSoundContentForDeviceChange.ShowSetNicknameDialog(_device, this);
                };

                this.frameTable.AddBottomLine();

                btnDelect = AddDeleteControl();
                btnDelect.Text = "删除";
                btnDelect.ButtonClickEvent += (sender, e) =>
                {
                    smartSoundContentForDeviceChange.ShowDeviceDelectDialog(device);
                };
            }
        }

        /// <summary>
        /// Rebuilds the scene tab: the empty-state tip is created hidden, and every scene in
        /// CurrentRoom.SceneList gets a row in list order.
        /// </summary>
        private void LoadSceneView()
        {
            try
            {
                // Clears whatever the other tab or an earlier call left, so repeated calls never
                // stack views.
                ContentLayout.RemoveAll();
                FrameLayout noFunctionLayout = new FrameLayout();
                ContentLayout.AddChidren(noFunctionLayout);
                noFunctionLayout.Visible = false;
                ShowNoFunctionTip(noFunctionLayout, "没有数据哦");

                SceneListView = new VerticalListControl(0);
                ContentLayout.AddChidren(SceneListView);

                SceneListView.Y = Application.GetRealHeight(40);

                SceneListView.RemoveAll();
                for (int i = 0; i < CurrentRoom.SceneList.Count; i++)
                {
                    var scene = CurrentRoom.SceneList[i];

                    SceneRowLayout rowLayout = new SceneRowLayout(this, scene, i);
                    SceneListView.AddChidren(rowLayout);

                    rowLayout.InitControl();
                }

                // With more than five rows, a 381-unit blank TextView is added at the end as
                // padding, so six scenes give seven children.
                if (SceneListView.ChildrenCount > 5)
                {
                    //增加末尾的内容
                    TextView textView = new TextView();
                    textView.Height = Application.GetRealHeight(381);
                    SceneListView.AddChidren(textView);
                }

                // The tip is shown only when no scene rows were added; the padding view is added
                // only when there are rows, so it never hides this case.
                if (SceneListView.ChildrenCount == 0)
                {
                    noFunctionLayout.Visible = true;
                }
                else
                {
                    noFunctionLayout.Visible = false;
                }
            }
            catch (Exception ex)
            {
                var vvvv = ex.Message;
            }
        }


        /// <summary>
        /// Rebuilds the device tab: a 170-unit row of category buttons, the tip area and the list
        /// frame below it, then draws the list for the current category.
        /// </summary>
        private void LoadFunction()
        {
            try
            {
                ContentLayout.RemoveAll();
                var TabLayout = new FrameLayout();
                ContentLayout.AddChidren(TabLayout);
                TabLayout.Height = Application.GetRealHeight(170);
                TabLayout.Y = 0;

                // TipLayout is kept in a field because RefreshFunctionListView changes its
                // visibility on each redraw.
                TipLayout = new FrameLayout();
                ContentLayout.AddChidren(TipLayout);
                TipLayout.Visible = false;
                TipLayout.Y = TabLayout.Height;
                ShowNoFunctionTip(TipLayout, "没有数据哦");

                // Old buttons are dropped first, so RefreshButtonState only ever styles the
                // buttons that are now on screen.
                Buttons.Clear();
                for (int i = 0; i < TabList.Count; i++)
                {
                    Button button = new Button();
                    TabLayout.AddChidren(button);
                    button.Width = Application.GetRealWidth(250);
                    button.Height = Application.GetRealWidth(250);
                    button.Text = TabList[i];
                    // Buttons sit side by side from half the left margin; the third one (i = 2)
                    // starts at XXLeft/2 + 2 × GetRealWidth(250). Both sides use GetRealWidth, so
                    // the buttons are square.
                    button.X = ControlCommonResourse.XXLeft / 2 + i * button.Width;
                    button.AddTag("Index", i);

                    Buttons.Add(button);
                    // The index stored in the tag becomes CurrentSelectIndex, and the restyle and
                    // redraw then follow that new value.
                    button.MouseUpEventHandler += (sender, e) =>
                    {
                        Button btn = sender as Button;
                        int Index = (int)btn.GetTagByKey("Index");
                        CurrentSelectIndex = Index;
                        RefreshButtonState();
                        RefreshFunctionListView();

                    };

                }


                // RefreshFunctionListView fills and empties this frame, so it has to exist before
                // that method runs.
                DeviceListViewFrameLayout = new FrameLayout();
                ContentLayout.AddChidren(DeviceListViewFrameLayout);
                DeviceListViewFrameLayout.Y = TabLayout.Height;
                DeviceListViewFrameLayout.Height = ContentLayout.Height - TabLayout.Height;

                // Both calls run after all three layouts are set; before LoadFunction has run, the
                // list refresh would hit a null frame and stop inside its own catch.
                RefreshButtonState();
                RefreshFunctionListView();
            }
            catch (Exception e)
            {
                var vvvv = e.Message;
            }
        }

        /// <summary>
        /// Builds a fresh list inside DeviceListViewFrameLayout with only the devices of the chosen
        /// category, keeping their order in CurrentRoom.DeviceList.
        /// </summary>
        private void RefreshFunctionListView()
        {
            try
            {
                DeviceListViewFrameLayout.RemoveAll();
                DeviceListView = new VerticalListControl(0);
                DeviceListViewFrameLayout.AddChidren(DeviceListView);
                DeviceListView.Height = DeviceListViewFrameLayout.Height;
                DeviceListView.RemoveAll();

                // The row index counts only the devices that pass the filter, not positions in
                // DeviceList.
                switch (CurrentSelectIndex)
                {
                    case 0:
                        {
                            int Index = 0;
                            for (int i = 0; i < CurrentRoom.DeviceList.Count; i++)
                            {
                                var device = CurrentRoom.DeviceList[i];
                                // Category 0 takes device types 1, 2 and 3, category 1 takes types
                                // 4, 5 and 6, and category 2 takes type 7; any other type is never
                                // listed.
                                if (device.DeviceType == 1 ||
                                   device.DeviceType == 2 || device.DeviceType == 3)
                                {
                                    DeviceRowLayout rowLayout = new DeviceRowLayout(this, device, Index);
                                    DeviceListView.AddChidren(rowLayout);
                                    rowLayout.InitControl();

                                    Index++;
                                }
                            }
                        }
                        break;
                    case 1:
                        {
                            int Index = 0;
                            for (int i = 0; i < CurrentRoom.DeviceList.Count; i++)
                            {
                                var device = CurrentRoom.DeviceList[i];
                                if (device.DeviceType == 4 || device.DeviceType == 5 || device.DeviceType == 6)
                                {
                                    DeviceRowLayout rowLayout = new DeviceRowLayout(this, device, Index);
                                    DeviceListView.AddChidren(rowLayout);
                                    rowLayout.InitControl();

                                    Index++;
                                }
                            }
                        }
                        break;
                    case 2:
                        {
                            int Index = 0;
                            for (int i = 0; i < CurrentRoom.DeviceList.Count; i++)
                            {
                                var device = CurrentRoom.DeviceList[i];
                                if (device.DeviceType == 7)
                                {
                                    DeviceRowLayout rowLayout = new DeviceRowLayout(this, device, Index);
                                    DeviceListView.AddChidren(rowLayout);
                                    rowLayout.InitControl();

                                    Index++;
                                }
                            }

                            break;
                        }
                }

                // Same end padding as in the scene list, added when more than five device rows
                // exist.
                if (DeviceListView.ChildrenCount > 5)
                {
                    //增加末尾的内容
                    TextView textView = new TextView();
                    textView.Height = Application.GetRealHeight(381);
                    DeviceListView.AddChidren(textView);
                }
                // With no matching device, the tip under the button row is shown in place of the
                // list.
                if (DeviceListView.ChildrenCount == 0)
                {
                    TipLayout.Visible = true;
                }
                else
                {
                    TipLayout.Visible = false;
                }
            }
            catch (Exception ex)
            {
                var vvvv = ex.Message;
            }
        }
        /// <summary>
        /// Opens a text input prefilled with the scene's current nickname; on confirm it updates
        /// the model, then the row caption, then sends the data.
        /// </summary>
        private void ShowSetNicknameDialog(SmartSound.Scene scene, SceneRowLayout sceneRowLayout)
        {
            var dialogForm = new DialogInputControl(36);
            dialogForm.SetTitleText("自定义昵称");
            dialogForm.SetTipText("请输入昵称");
            dialogForm.Text = scene.NicksName;
            dialogForm.ComfirmClickEvent += async (textValue) =>
              {
                  // The model is changed before the post and is not rolled back, whatever
                  // postBatchEdit returns.
                  scene.NicksName = textValue;
                  var sceneName = scene.SceneName;
                  if (scene.NicksName.Trim() != string.Empty)
                  {
                      sceneName += "(" + scene.NicksName + ")";
                  }
                  sceneRowLayout.btnCaption.Text = sceneName;
                  // The dialog closes only after the post finishes, so it stays open while the
                  // request runs.
                  await postBatchEdit();
                  dialogForm.CloseDialog();
              };
        }
        /// <summary>
        /// Device version of the nickname dialog, with the same order of model update, caption
        /// update, post and close.
        /// </summary>
        private void ShowSetNicknameDialog(SmartSound.Device device, DeviceRowLayout deviceRowLayout)
        {
            var dialogForm = new DialogInputControl(36);
            dialogForm.SetTitleText("自定义昵称");
            dialogForm.SetTipText("请输入昵称");
            dialogForm.Text = device.NicksName;
            dialogForm.ComfirmClickEvent += async (textValue) =>
            {
                device.NicksName = textValue;
                var deviceName = device.DeviceName;
                if (device.NicksName.Trim() != string.Empty)
                {
                    deviceName += "(" + device.NicksName + ")";
                }
                deviceRowLayout.btnCaption.Text = deviceName;
                await postBatchEdit();
                dialogForm.CloseDialog();
            };
        }
        /// <summary>
        /// Asks for confirmation, then deletes the scene in memory, sends the data and puts the
        /// scene back if the server does not confirm.
        /// </summary>
        private void ShowSceneDelectDialog(SmartSound.Scene scene)
        {
            ShowMassage(ShowMsgType.Confirm, "确认删除该控制内容？", () =>
            {
                // The request runs off the main thread; the view is redrawn later through
                // RunMainInThread.
                RenvetoThreadLogic.Current.RunThread(async () =>
                {
                    ShowProgressBar("");
                    // The position is saved before removal so that a failed delete restores the
                    // same order; deleting B from [A, B, C] at index 1 gives back [A, B, C].
                    int index = CurrentRoom.SceneList.IndexOf(scene);
                    CurrentRoom.SceneList.Remove(scene);
                    var response = await postBatchEdit();
                    // An empty reply counts as failure, the same as a StateCode other than
                    // "SUCCESS", and both trigger the reinsert.
                    SmartSoundDataInfo result = string.IsNullOrEmpty(response) ? null : JsonConvert.DeserializeObject<SmartSoundDataInfo>(response);
                    if (result == null || result.StateCode != "SUCCESS")
                    {
                        CurrentRoom.SceneList.Insert(index, scene);
                    }
                    // The scene list is rebuilt in both cases, so it shows the list after any
                    // rollback, and the progress bar closes after that.
                    RenvetoThreadLogic.Current.RunMainInThread(() =>
                    {
                        LoadSceneView();
                        CloseProgressBar(ShowReLoadMode.NO);

                    }, ShowErrorMode.YES);
                }, ShowErrorMode.YES);

            }, Language.StringByID(R.MyInternationalizationString.OkMsg), -1);
        }
        /// <summary>
        /// Same confirm, remove, post and rollback flow as for scenes, applied to
        /// CurrentRoom.DeviceList.
        /// </summary>
        private void ShowDeviceDelectDialog(SmartSound.Device device)
        {
            ShowMassage(ShowMsgType.Confirm, "确认删除该控制内容？", () =>
            {
                RenvetoThreadLogic.Current.RunThread(async () =>
                {
                    ShowProgressBar("");
                    // The saved index refers to the full DeviceList, not to the filtered row
                    // position, so a rollback restores the device's place among all devices.
                    int index = CurrentRoom.DeviceList.IndexOf(device);
                    CurrentRoom.DeviceList.Remove(device);
                    var response = await postBatchEdit();
                    SmartSoundDataInfo result = string.IsNullOrEmpty(response) ? null : JsonConvert.DeserializeObject<SmartSoundDataInfo>(response);
                    if (result == null || result.StateCode != "SUCCESS")
                    {
                        CurrentRoom.DeviceList.Insert(index, device);
                    }
                    RenvetoThreadLogic.Current.RunMainInThread(() =>
                    {
                        // Only the device list is redrawn; the category buttons and
                        // CurrentSelectIndex stay as they were.
                        RefreshFunctionListView();
                        CloseProgressBar(ShowReLoadMode.NO);
                    }, ShowErrorMode.YES);
                }, ShowErrorMode.YES);

            }, Language.StringByID(R.MyInternationalizationString.OkMsg), -1);
        }

        /// <summary>
        /// Adds a centered image and, below it, a centered multi-line text to the given layout;
        /// callers control visibility through that layout.
        /// </summary>
        private void ShowNoFunctionTip(FrameLayout layout, string tip = "没有数据哦")
        {
            Button errorPageImageButton = new Button();
            errorPageImageButton.Y = Application.GetRealHeight(320);
            errorPageImageButton.Width = Application.GetMinRealAverage(757);
            errorPageImageButton.Height = Application.GetMinRealAverage(435);
            errorPageImageButton.UnSelectedImagePath = "Item/NoFunction.png";
            errorPageImageButton.Gravity = Gravity.CenterHorizontal;
            layout.AddChidren(errorPageImageButton);

            Button tipTextView = new Button();
            // The text starts 32 scaled units under the image's bottom edge, which depends on the
            // image's Y of 320 and its height.
            tipTextView.Y = errorPageImageButton.Bottom + Application.GetRealHeight(32);
            tipTextView.Height = Application.GetRealHeight(200);
            tipTextView.Width = Application.GetRealWidth(700);
            tipTextView.Gravity = Gravity.CenterHorizontal;
            tipTextView.Text = tip;
            tipTextView.TextColor = UserCenterColor.Current.TextGrayColor1;
            tipTextView.TextAlignment = TextAlignment.Center;
            tipTextView.IsMoreLines = true;

            layout.AddChidren(tipTextView);
        }

        /// <summary>
        /// Gives the button at CurrentSelectIndex the selected background and white text, and every
        /// other button the plain background and gray text.
        /// </summary>
        private void RefreshButtonState()
        {
            try
            {
                for (int i = 0; i < Buttons.Count; i++)
                {
                    var button = Buttons[i];
                    if (i == CurrentSelectIndex)
                    {
                        button.SelectedImagePath = "Item/RoomIconBackgroundSelected.png";
                        button.UnSelectedImagePath = "Item/RoomIconBackgroundSelected.png";
                        button.TextColor = UserCenterColor.Current.White;
                    }
                    else
                    {
                        button.SelectedImagePath = "Item/RoomIconBackground.png";
                        button.UnSelectedImagePath = "Item/RoomIconBackground.png";
                        button.TextColor = UserCenterColor.Current.TextGrayColor1;
                    }
                }
            }
            catch (Exception ex)
            {
                var vvvv = ex.Message;
            }
        }
        /// <summary>
        /// Posts the whole object returned by SmartSound.getInstantiate(), not only the changed
        /// entry, and returns the raw reply text for callers to parse.
        /// </summary>
        private async Task<string> postBatchEdit()
        {
            string url = MyHttpWebResponse.SpeakerServiceDeveloperAddress + "/zigbeespeakerservice/BatchEdit";
            var jsonString = JsonConvert.SerializeObject(SmartSound.getInstantiate());
            // PostWebRequest runs inside Task.Run, so awaiting it does not block the caller's
            // thread.
            var response = await Task.Run(() => MyHttpWebResponse.PostWebRequest(url, jsonString, Encoding.UTF8));
            return response;
        }


    }
}
