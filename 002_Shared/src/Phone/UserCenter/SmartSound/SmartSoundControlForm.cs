/*
 * Shows the voice-control content of one linked speaker, grouped by floor and room. ShowForm adds
 * a plus button that opens the add-content form, then InitMiddleFrame fetches the content on a
 * worker thread and stores it in the shared SmartSound instance. On the main thread it builds a
 * floor picker (MyPullControl) and the room list for the floor at CurrentIndex. Deleting a room
 * removes it from the shared model by name and posts the whole model back, then redraws locally or
 * reloads from the server depending on the reply. The picker assigns the static pullLayoutText
 * that the room list writes to, so the picker must be built first.
 */
using System;
using Shared.Phone.UserCenter.SmartSound.Forms;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Shared.Phone.UserCenter.SmartSound.Util;
using System.Text;
using Android.Views;
using Android.Content;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Shared.Phone.UserCenter.SmartSound
{
    public class SmartSoundControlForm : EditorCommonForm
    {
        private VerticalListControl listView;
        private FrameLayout contentLayout;
        /// <summary>
        /// Index into the shared LayerList of the floor being shown. The picker sets it and
        /// LoadAllRoomListView reads it, so it must stay below the list's count.
        /// </summary>
        public int CurrentIndex = 0;
        private MostRightIconControl btnAddDeviceIcon;
        /// <summary>
        /// Static so the nested picker can assign it in its InitControl and LoadAllRoomListView can
        /// change its text afterwards.
        /// </summary>
        private static NormalViewControl pullLayoutText;
        /// <summary>
        /// Static speaker record set by the constructor. Request URLs and the shared model's ids
        /// are read from it, so the most recently constructed form's record is the one in use.
        /// </summary>
        private static SmartSoundInfo.SoundInfo mSoundInfo;
        private MyPullControl myPullControl;
        public SmartSoundControlForm(SmartSoundInfo.SoundInfo soundInfo)
		{
            mSoundInfo = soundInfo;
		}

        /// <summary>
        /// The plus button is added only once, because this also runs again when the user returns
        /// to the form through FormActionAgainEvent. The body is rebuilt on every call.
        /// </summary>
        public void ShowForm()
        {
            SetTitleText("语音控制");

            if (btnAddDeviceIcon == null) {
                btnAddDeviceIcon = new MostRightIconControl(69, 69);
                btnAddDeviceIcon.UnSelectedImagePath = "Item/Add.png";
                topFrameLayout.AddChidren(btnAddDeviceIcon);
                btnAddDeviceIcon.InitControl();
                btnAddDeviceIcon.ButtonClickEvent += delegate (object sender ,MouseEventArgs e){
                    SmartSoundControlContentForm controlForm = new SmartSoundControlContentForm(mSoundInfo);
                    controlForm.AddForm();

                };
            }

            InitMiddleFrame ();

        }

        private void InitMiddleFrame()
        {
            ClearBodyFrame();

            // Network fetch and JSON parsing run off the main thread, and all control creation is
            // posted back with RunMainInThread.
            RenvetoThreadLogic.Current.RunThread(async delegate
            {
                ShowProgressBar("");

                string ret = await GetData();
                SmartSoundDataInfo soundInfo = JsonConvert.DeserializeObject<SmartSoundDataInfo>(ret);
                // Only a parsed reply with StateCode SUCCESS replaces the shared model. On any
                // other reply the shared fields keep their previous values, and the check below
                // decides on those.
                if (soundInfo != null && soundInfo.StateCode == "SUCCESS")
                {
                    // Stamps the speaker's ids onto the shared instance next to the new floor
                    // list, because postBatchEdit serializes that whole instance as the request
                    // body.
                    SmartSound.getInstantiate().LayerList = soundInfo.ResponseData.LayerList;
                    SmartSound.getInstantiate().TokenID = mSoundInfo.Id;
                    SmartSound.getInstantiate().UserID = mSoundInfo.UserID;
                    SmartSound.getInstantiate().HomeID = mSoundInfo.HomeID;

                }

                RenvetoThreadLogic.Current.RunMainInThread(delegate
                {
                    // A missing or empty floor list shows the empty-state image instead of a
                    // picker. When this form is opened from the speaker list, LayerList was
                    // cleared beforehand, so a failed fetch also ends here.
                    if (SmartSound.getInstantiate().LayerList == null || SmartSound.getInstantiate().LayerList.Count < 1)
                    {
                        CloseProgressBar(ShowReLoadMode.NO);

                        ShowNotDataImage(bodyFrameLayout, new string[] { "还没有控制内容哦，" ,"点击\"+\"添加" }, "Item/NoFunction.png",683,392);
                        return;
                    }

                    // The picker is created before LoadAllRoomListView because its InitControl
                    // assigns the static pullLayoutText that the room list writes to.
                    contentLayout = new FrameLayout();
                    bodyFrameLayout.AddChidren(contentLayout);
                    contentLayout.RemoveAll();

                    myPullControl = new MyPullControl(this, SmartSound.getInstantiate().LayerList);
                    contentLayout.AddChidren(myPullControl);
                    myPullControl.InitControl();

                    LoadAllRoomListView();
                    CloseProgressBar(ShowReLoadMode.NO);
                }, ShowErrorMode.YES);
            }
            , ShowErrorMode.YES);
        }

        /// <summary>
        /// Returns true as soon as any floor has at least one room. For example, floors with 0, 0
        /// and 2 rooms return true at the third floor, and a list where every floor is empty
        /// returns false.
        /// </summary>
        private bool HaveData()
        {
            bool hasData = false;
            for (int i = 0; i < SmartSound.getInstantiate().LayerList.Count; i++)
            {
                if (SmartSound.getInstantiate().LayerList[i].RoomList.Count > 0)
                {
                    hasData = true;
                    break;
                }
            }

            return hasData;
        }

        /// <summary>
        /// Builds the room rows for the floor at CurrentIndex into listView. listView is created
        /// again when there is none yet or when it has lost its parent because the body was
        /// cleared. Exceptions from any step are caught here and not rethrown.
        /// </summary>
        private void LoadAllRoomListView()
        {
            try {
                if (SmartSound.getInstantiate().LayerList == null || SmartSound.getInstantiate().LayerList.Count < 1)
                {
                    return;
                }

                if (listView == null)
                {
                    listView = new VerticalListControl(0);
                    contentLayout.AddChidren(listView);
                    // The list sits below the 173-unit picker row and takes the rest of the body
                    // height. For example, a body 1800 high gives a list of 1800 minus
                    // GetRealHeight(173).
                    listView.Y = Application.GetRealHeight(173);
                    listView.Height = bodyFrameLayout.Height - Application.GetRealHeight(173);

                }else if (listView.Parent == null)
                {
                    listView = new VerticalListControl(0);
                    contentLayout.AddChidren(listView);
                    listView.Y = Application.GetRealHeight(173);
                    listView.Height = bodyFrameLayout.Height - Application.GetRealHeight(173);
                }

                // If CurrentIndex falls outside LayerList, the indexer throws and the catch below
                // ends the method.
                SmartSound.Layer layer = SmartSound.getInstantiate().LayerList[this.CurrentIndex];
                pullLayoutText.Text = layer.LayerName;


                // Old rows are removed first, so switching floors replaces the rows instead of
                // appending to them.
                listView.RemoveAll();

                foreach (SmartSound.Room room in layer.RoomList)
                {
                    RoomRowLayout roomRow = new RoomRowLayout(this, room);
                    listView.AddChidren(roomRow);
                    roomRow.InitControl();

                    // Each handler captures its own room from the foreach variable, so tapping a
                    // row opens the device and scene editor for that room.
                    roomRow.frameTable.ButtonClickEvent += delegate (object sender, MouseEventArgs e) 
                    {
                        SmartSoundContentForDeviceChange form = new SmartSoundContentForDeviceChange(room);
                        form.AddForm();
                    };

                    // Delete gets its room back from the button's "obj" tag, which
                    // RoomRowLayout.InitControl sets, rather than from the loop variable.
                    roomRow.btnDelect.ButtonClickEvent += delegate (Button sender, MouseEventArgs e) {
                        NormalViewControl button = sender as NormalViewControl;
                        DelectRoom(button);
                    };

                }

                // When no floor has rooms left, for example after the last one is deleted, the
                // shared list is emptied, the picker is hidden and the empty-state image is shown.
                if (!HaveData())
                {
                    SmartSound.getInstantiate().LayerList.Clear();
                    myPullControl.Visible = false;
                    ShowNotDataImage(bodyFrameLayout, new string[] { "还没有控制内容哦，", "点击\"+\"添加" }, "Item/NoFunction.png", 683, 392);
                }
            }
            catch(Exception ex)
            {
                string e = ex.Message;
            }
            
           
        }

        /// <summary>
        /// After the user confirms, removes rooms whose name matches the tapped room's name from
        /// all floors of the shared model, then posts the whole model to the server.
        /// </summary>
        private void DelectRoom(NormalViewControl delBtn)
        {
            ShowMassage(ShowMsgType.Confirm, "确认删除该房间的控制内容？", delegate
            {
                RenvetoThreadLogic.Current.RunThread(async delegate
                {
                    ShowProgressBar("正在删除数据....");
                    // Matching below is by RoomName, not by reference, so rooms with the same name
                    // on other floors can be removed as well.
                    SmartSound.Room room = (SmartSound.Room)delBtn.GetTagByKey("obj");

                    if (SmartSound.getInstantiate().LayerList == null)
                    {
                        return;
                    }

                    for (int h = 0; h < SmartSound.getInstantiate().LayerList.Count; h++)
                    {
                        SmartSound.Layer layer1 = SmartSound.getInstantiate().LayerList[h];

                        for (int j = 0; j < layer1.RoomList.Count; j++)
                        {
                            SmartSound.Room room1 = layer1.RoomList[j];

                            if (room1.RoomName == room.RoomName)
                            {
                                layer1.RoomList.Remove(room1);
                            }
                        }
                    }

                    // The view is redrawn from the local model only when the post succeeded;
                    // otherwise the list is loaded again from the server.
                    string ret = await postBatchEdit();
                    // An empty reply counts as failure and is not parsed.
                    SmartSoundDataInfo result = string.IsNullOrEmpty(ret) ? null : JsonConvert.DeserializeObject<SmartSoundDataInfo>(ret);
                    bool success = result != null && result.StateCode == "SUCCESS";

                    RenvetoThreadLogic.Current.RunMainInThread(delegate
                    {
                        if (success)
                        {
                            LoadAllRoomListView();
                        }
                        else
                        {
                            InitMiddleFrame();
                        }
                    }, ShowErrorMode.YES);
                    CloseProgressBar(ShowReLoadMode.NO);
                }, ShowErrorMode.YES);
            }, Language.StringByID(R.MyInternationalizationString.OkMsg), -1);
        }


        /// <summary>
        /// Fetches this speaker's control content with a GET whose query carries the user id, the
        /// record Id as TokenID, and the home id.
        /// </summary>
        private async Task<string> GetData()
        {

            string requestUrl = String.Format(MyHttpWebResponse.SpeakerServiceAddress + "/zigbeespeakerservice/BatchEdit?Platform&UserID={0}&TokenID={1}&HomeID={2}", mSoundInfo.UserID, mSoundInfo.Id, mSoundInfo.HomeID);

            string ret = await MyHttpWebResponse.GetWebRequest(requestUrl);
            return ret;

        }

        /// <summary>
        /// Serializes the whole shared SmartSound instance, with its ids and every floor, room,
        /// device and scene including Checked flags, and posts it. The reply text is returned
        /// unparsed.
        /// </summary>
        private async Task<string> postBatchEdit()
        {
            string url = MyHttpWebResponse.SpeakerServiceAddress + "/zigbeespeakerservice/BatchEdit";
            string strJson = JsonConvert.SerializeObject(SmartSound.getInstantiate());
            string ret = MyHttpWebResponse.PostWebRequest(url, strJson, Encoding.UTF8);
            return ret;
        }

        /// <summary>
        /// Runs when the user returns to this form and rebuilds it from the server.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            ShowForm();
            return base.FormActionAgainEvent();
        }

        /// <summary>
        /// Header row with a fixed caption on the left. When there are two or more floors it also
        /// shows the current floor name and an arrow, and tapping either opens the floor menu.
        /// </summary>
        class MyPullControl : FrameRowControl
        {
            private SmartSoundControlForm smartSoundControlData;
            private List<SmartSound.Layer> Layers;
            private NormalViewControl btnName;
            public MyPullControl(SmartSoundControlForm _SmartSoundDataAdd, List<SmartSound.Layer> _layers) : base(0)
            {
                this.smartSoundControlData = _SmartSoundDataAdd;
                this.Layers = _layers;
                UseClickStatu = false;
                BackgroundColor = UserCenterColor.Current.White;
                Height = Application.GetRealHeight(173);
            }

            public void InitControl()
            {
                try {
                    
                    
                    btnName =  AddLeftCaption("", 700, true);
                    btnName.Height = Application.GetRealHeight(60);
                    btnName.TextSize = 17;
                    btnName.Y = Application.GetRealHeight(57);
                    btnName.Text = "房间列表";


                    IconViewControl pullIcon = AddRightArrow();
                    pullIcon.SelectedImagePath = "SmartSound/PullDown.png";
                    pullIcon.UnSelectedImagePath = "SmartSound/PullDown.png";
                    pullIcon.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
                    {
                        ShowPullList();
                    };


                    // Assigns the form-wide static label that LoadAllRoomListView later updates
                    // when the floor changes.
                    pullLayoutText = AddMostRightView(Layers[smartSoundControlData.CurrentIndex].LayerName, 300, false);
                    pullLayoutText.Name = "pullLayout";
                    pullLayoutText.ButtonClickEvent += delegate (Button sender, MouseEventArgs e)
                    {
                        ShowPullList();
                    };
                    pullLayoutText.Text = Layers[smartSoundControlData.CurrentIndex].LayerName;

                    // With fewer than two floors there is nothing to pick, so the floor name and
                    // the arrow are hidden.
                    if (SmartSound.getInstantiate().LayerList.Count < 2)
                    {
                        pullIcon.Visible = false;
                        pullLayoutText.Visible = false;
                    }
                }
                catch(Exception e)
                {
                    string s = e.Message;
                }
                
            }

            /// <summary>
            /// Lists every floor in a top-right menu. Choosing a floor stores its index on the form
            /// and rebuilds the room list.
            /// </summary>
            private void ShowPullList()
            {
                TopRightMenuControl top = new TopRightMenuControl(Layers.Count, 2, null);
                top.Y = this.Height;

                for (int i = 0; i < Layers.Count; i++)
                {
                    // Copied on each iteration so every menu entry's handler keeps its own index
                    // instead of the loop's final value, Layers.Count.
                    int index = i;
                    top.AddRowMenu(Layers[i].LayerName, "Item/CreatFloor.png", "Item/CreatFloorSelected.png", delegate
                    {
                        smartSoundControlData.CurrentIndex = index;
                        smartSoundControlData.LoadAllRoomListView();

                    },true);
                }
            }
        }


        /// <summary>
        /// One room row. Tapping the frame opens the editor, and the delete control carries the
        /// room under the "obj" tag for DelectRoom.
        /// </summary>
        class RoomRowLayout : RowLayoutControl
        {
            public NormalViewControl btnDelect;
            SmartSoundControlForm smartSoundControlForm;
            SmartSound.Room room;
            NormalViewControl btnName;
            public RoomRowLayout(SmartSoundControlForm _smartSoundControlForm , SmartSound.Room _room) :base(0)
            {
                smartSoundControlForm = _smartSoundControlForm;
                room = _room;
                BackgroundColor = UserCenterColor.Current.White;
                Height = Application.GetRealHeight(173);
            }

            public void InitControl()
            {
                frameTable.AddLeftCaption(room.RoomName, 800, true);
                frameTable.AddRightArrow();
                frameTable.AddBottomLine();

                btnDelect = AddDeleteControl();
                btnDelect.Text = "删除";
                btnDelect.AddTag("obj", room);
            }
        }
    }
}
