/*
 * Builds one swipeable scene row. The row holds a ScenePictrueControl card, a delay label and an
 * icon, and a left menu with a Delay button. Outside shared and favourite rooms it also gets a
 * right menu with Edit and Delete. Tapping the card runs SceneUpHandler, which asks
 * RenvetoSceneLogic to run the scene and turns any set delay into a countdown shown through
 * SetTimeText. It shows the StartLoadingApreal overlay when the scene runs at once or when the
 * countdown ends. InitControl must run first, because it sets sceneContr, scene and room; it may
 * run again after an edit, but the menus are built only on the first call.
 */
using System;
using Shared.Common;
using Shared.Phone.UserCenter;
using ZigBee.Device;

namespace Shared.Phone.Device.CommonForm
{
    public class SceneCategoryView : RowLayoutBase
    {
        /// <summary>
        /// Scene shown in the row; set by InitControl and read by the Delete and Delay handlers and
        /// by SceneUpHandler, so a rebuild through InitControl changes what they act on.
        /// </summary>
        public SceneUI scene;

        /// <summary>
        /// Decides whether Edit and Delete exist, whether a collect toggle removes the row, and
        /// whether an edited scene still belongs in this row.
        /// </summary>
        Room room;
        NormalViewControl btnDelayTime;
        IconViewControl btnDelayIcon;

        public SceneCategoryView()
        {
            Width = Application.GetRealWidth(1080);
            Height = Application.GetRealHeight(443);
            BackgroundColor = ZigbeeColor.Current.GXCGrayBackgroundColor;
            IsUseSameSubViewWidth = false;
        }

        public void InitControl(SceneUI i_scene, Room i_room)
        {
            // Clears earlier children so a second call after an edit does not stack a second card,
            // label and icon on top of the first.
            RemoveAll();
            LineColor = UserCenterColor.Current.Transparent;

            scene = i_scene;
            room = i_room;

            sceneContr = new ScenePictrueControl();
            AddChidren(sceneContr);
            sceneContr.InitControl(scene);
            sceneContr.ButtonClickEvent += (sender, e) =>
            {
                // CanClick is dropped before the async handler starts, so repeated taps cannot run
                // the scene twice; SceneUpHandler restores it on each path that finishes while the
                // row is still attached.
                sceneContr.CanClick = false;
                SceneUpHandler(sceneContr);
            };
            sceneContr.AddCollectionControl();
            sceneContr.CollectEvent += (bool collect) =>
            {
                // Fires on any collect toggle, whatever the flag value; in the favourites room
                // (IsLove) the row then removes itself.
                if (room.IsLove)
                {
                    RemoveFromParent();
                }
            };

            btnDelayTime = new NormalViewControl(400, 58, true);
            btnDelayTime.X = Application.GetRealWidth(580);
            btnDelayTime.Y = Application.GetRealHeight(317);
            // Starts with the configured delay, e.g. a scene with SceneDelayTime 30 shows
            // GetTimeString(30) before any run.
            btnDelayTime.Text = CommonFormResouce.GetTimeString(scene.SceneDelayTime);
            btnDelayTime.TextAlignment = TextAlignment.CenterRight;
            btnDelayTime.TextColor = ZigbeeColor.Current.GXCTextSelectedColor3;
            btnDelayTime.IsBold = true;
            AddChidren(btnDelayTime);

            btnDelayIcon = new IconViewControl(52, true);
            btnDelayIcon.X = Application.GetRealWidth(900);
            btnDelayIcon.Y = Application.GetRealHeight(30);
            btnDelayIcon.Width = GetPictrueRealSize(52);
            btnDelayIcon.Height = GetPictrueRealSize(52);
            btnDelayIcon.UnSelectedImagePath = "Scene/Delaying.png";
            AddChidren(btnDelayIcon);
            // Hidden until a countdown starts; SetTimeText shows it and SetTimeImage hides it
            // again.
            btnDelayIcon.Visible = false;

            // The menus below are added only on the first call; on a rebuild the existing menu
            // views and handlers stay, and Delete and Delay read the scene field that the rebuild
            // has just replaced.
            if (isInitControlFinish)
            {
                return;
            }

            isInitControlFinish = true;

            #region 底部菜单


            // Spacer that keeps the Delay button 58 design units in from the row edge; every menu
            // item takes the card picture's height so it lines up with the card.
            var normalBackTopView = new NormalViewControl(Application.GetRealWidth(58), sceneContr.btnScenePic.Height);
            AddLeftView(normalBackTopView);

            NormalViewControl delayTimeButton = new NormalViewControl(Application.GetRealWidth(199), sceneContr.btnScenePic.Height);
            delayTimeButton.BackgroundColor = ZigbeeColor.Current.GXCTextSelectedColor;
            delayTimeButton.TextID = R.MyInternationalizationString.Delay;
            delayTimeButton.TextColor = ZigbeeColor.Current.GXCTextWhiteColor;
            delayTimeButton.TextAlignment = TextAlignment.Center;
            delayTimeButton.Tag = scene.SceneDelayTime;
            delayTimeButton.Radius = (uint)Application.GetRealHeight(17);
            // Delay stands alone, so all four corners are rounded; Edit rounds only its left
            // corners and Delete only its right, so the pair reads as one rounded block.
            delayTimeButton.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerTopLeft 
                | RENVETOUtils.RectCornerTopRight | RENVETOUtils.RectCornerBottomLeft | RENVETOUtils.RectCornerBottomRight);
            AddLeftView(delayTimeButton);

            delayTimeButton.Height = sceneContr.btnScenePic.Height;
            delayTimeButton.Y = 0;

            NormalViewControl enitButton = new NormalViewControl(Application.GetRealWidth(199), sceneContr.btnScenePic.Height);
            enitButton.BackgroundColor = ZigbeeColor.Current.GXCEditBackGroundColor;
            enitButton.TextID = R.MyInternationalizationString.Edit;
            enitButton.TextColor = ZigbeeColor.Current.GXCTextWhiteColor;
            enitButton.TextAlignment = TextAlignment.Center;
            enitButton.Tag = scene.SceneDelayTime;
            enitButton.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerBottomLeft | RENVETOUtils.RectCornerTopLeft);

            NormalViewControl deleteButton = new NormalViewControl(Application.GetRealWidth(199), sceneContr.btnScenePic.Height);
            deleteButton.Tag = scene;
            deleteButton.BackgroundColor = ZigbeeColor.Current.GXCRedColor;
            deleteButton.TextID = R.MyInternationalizationString.Delete;
            deleteButton.TextColor = ZigbeeColor.Current.GXCTextWhiteColor;
            deleteButton.TextAlignment = TextAlignment.Center;
            deleteButton.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerTopRight | RENVETOUtils.RectCornerBottomRight);

            // Shared rooms and the favourites room get no Edit or Delete; the handlers below are
            // still attached, but their buttons are never added.
            if (!room.IsSharedRoom && !room.IsLove)
            {
                AddRightView(enitButton);
                AddRightView(deleteButton);

                enitButton.Height = sceneContr.btnScenePic.Height;
                enitButton.Y = 0;

                deleteButton.Height = sceneContr.btnScenePic.Height;
                deleteButton.Y = 0;

                var normalTopView = new NormalViewControl(Application.GetRealWidth(58), sceneContr.btnScenePic.Height);
                AddRightView(normalTopView);
            }

            deleteButton.ButtonClickEvent += (sender, e) =>
            {
                // In a virtual home the scene is only dropped locally. Otherwise the server answer
                // decides: no answer gives the server-failure message, Result 1 or 2 deletes
                // locally and removes the row, Result 0 shows a retry tip, and any other Result
                // changes nothing.
                ShowMsgControl showMsg = new ShowMsgControl(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.ConfirmDelete));
        			showMsg.Show();
        			showMsg.ConfirmClickEvent += async () => {
                    if (Config.Instance.Home.IsVirtually)
                    {
                        RenvetoSceneLogic.Current.DeleteLocalScene(scene);
                        RemoveFromParent();
                    }
                    else
                    {
                        Scene.RemoveSceneAllData okJson = await Scene.DeleteSceneAsync(scene.Id);
                        if ((null == okJson) || (null == okJson.removeSceneData))
                        {
                            CommonPage.Instance.FailureToServer();
                        }
                        else if (1 == okJson.removeSceneData.Result)
                        {
                            RenvetoSceneLogic.Current.DeleteLocalScene(scene);
                    				RemoveFromParent();
                        }
                        else if (0 == okJson.removeSceneData.Result)
                        {
                            CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.FailedPleaseTryAgain));
                        }
                        else if (2 == okJson.removeSceneData.Result)
                        {
                            RenvetoSceneLogic.Current.DeleteLocalScene(scene);
                            RemoveFromParent();
                        }
                    }
        			};
            };

            enitButton.ButtonClickEvent += (sender, e) =>
            {
                // The menu closes before the editor opens. When the editor reports a change, a
                // scene moved to another room leaves this row; otherwise InitControl rebuilds the
                // card with the edited scene.
                HideMenu();
               
                var vc = new Category.AddOrEditorSceneForm();
                vc.AddForm(i_scene);
                vc.SceneChangedEvent = (SceneUI myScene,string roomId) =>
                {
                    if (roomId != room.Id)
                    {
                        RemoveFromParent();
                    }
                    else
                    {
                        InitControl(myScene, room);
                    }
                };
            };

            delayTimeButton.ButtonClickEvent += (sender, e) =>
            {
                // The delay cannot change while a countdown runs (RemainTime > 0). The popup is
                // preselected with the current delay. A returned 0 leaves the scene untouched; any
                // other value becomes SceneDelayTime, updates the label and flags the user page
                // for refresh.
                if (scene.RemainTime > 0)
                {
                    CommonFormResouce.ShowTip(Language.StringByID(R.MyInternationalizationString.TheSceneIsDelaying));
                    return;
                }
                SelectTime selectTime = new SelectTime();
                CommonPage.Instance.AddChidren(selectTime);
                selectTime.TempTime = scene.SceneDelayTime;
                selectTime.Init();
                selectTime.TimeAction = (int t) =>
                {
                    HideMenu();
                    if (t == 0)
                    {
                        return;
                    }
                    scene.SceneDelayTime = t;
                    btnDelayTime.Text = CommonFormResouce.GetTimeString(t);
                    Shared.Phone.UserView.UserPage.Instance.RefreshAllForm = true;
                };
            };
            #endregion
        }

        /// <summary>
        /// Runs the scene and drives its delay. With no delay and no running countdown the loading
        /// overlay shows at once. If ControlScene fails, the card becomes tappable again. On
        /// success the delay is one-shot: delay 30 gives RemainTime 30 and SceneDelayTime 0. A zero
        /// RemainTime ends here; otherwise a background thread counts down.
        /// </summary>
        private async void SceneUpHandler(ScenePictrueControl sceneContr)
        {
            if (scene.SceneDelayTime <= 0 && scene.RemainTime <= 0)
            {
                StartLoadingApreal();
            }

            if (!await RenvetoSceneLogic.Current.ControlScene(scene))
            {
                sceneContr.CanClick = true;
                return;
            }
           
            scene.RemainTime = scene.SceneDelayTime;
            scene.SceneDelayTime = 0;
 
            if (scene.RemainTime <= 0)
            {
               
                sceneContr.CanClick = true;
                return;
            }


            Shared.Phone.UserView.UserPage.Instance.RefreshAllForm = true;

            // Local copy of the count. The loop runs that many one-second ticks, e.g. 30 ticks for
            // RemainTime 30, while the label shows scene.RemainTime as StartDelayTimeThread leaves
            // it.
            int myRemainTime = scene.RemainTime;
            RenvetoSceneLogic.Current.StartDelayTimeThread(scene);

            new System.Threading.Thread(() =>
            {
                // Stops early once the row is detached (Parent null). UI changes are posted
                // through RunMain because this loop runs on a worker thread.
                while (myRemainTime > 0 && Parent != null)
                {
                    System.Threading.Thread.Sleep(1000);
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        SetTimeText(CommonFormResouce.GetTimeString(scene.RemainTime));
                    }, ShowErrorMode.NO);
                    myRemainTime--;
                }

               // After the countdown, and only if the row is still attached: clear the label, show
               // the loading overlay and let the card be tapped again.
               RenvetoThreadLogic.Current.RunMain(() =>
                {
                    if (Parent == null)
                    {
                        return;
                    }
                    SetTimeImage();
                    StartLoadingApreal();
                    sceneContr.CanClick = true;
                }, ShowErrorMode.NO);
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Set on the first InitControl call so the swipe menus are built once per row.
        /// </summary>
        bool isInitControlFinish = false;

        public void SetTimeText(string name)
        {
            btnDelayIcon.Visible = true;
            btnDelayTime.Text = name;
        }



        /// <summary>
        /// Ends the countdown display: the icon is hidden and the label emptied, not reset to the
        /// configured delay.
        /// </summary>
        public void SetTimeImage()
        {
            btnDelayIcon.Visible = false;
            btnDelayTime.Text = string.Empty;
        }


        /// <summary>
        /// Loading control that reports its removal once: DisponeEvent is invoked and then cleared,
        /// so a second RemoveFromParent does not run the cleanup again.
        /// </summary>
        private class MyProgressLoading : ProgressLoading
        {
            public  Action DisponeEvent;

            public override void RemoveFromParent()
            {
                base.RemoveFromParent();
                if (DisponeEvent != null)
                {
                    DisponeEvent();
                    DisponeEvent = null;
                }
            }
        }

        /// <summary>
        /// Covers the card picture and name with two dark translucent masks and puts a loading
        /// indicator in the first one. When the indicator removes itself, DisponeEvent takes both
        /// masks away. Reads sceneContr, so InitControl must have run.
        /// </summary>
        public void StartLoadingApreal()
        {

            FrameLayout frameBack1 = new FrameLayout();
            frameBack1.Y = sceneContr.btnScenePic.Y;
            frameBack1.X = sceneContr.btnScenePic.X;
            frameBack1.Width = sceneContr.btnScenePic.Width;
            frameBack1.Height = sceneContr.btnScenePic.Height;
            frameBack1.Radius = (uint)Application.GetRealHeight(17);
            frameBack1.BackgroundColor = 0xB3000000;
            AddChidren(frameBack1);

            FrameLayout frameBack2 = new FrameLayout();
            frameBack2.Y = sceneContr.btnSceneName.Y;
            frameBack2.X = sceneContr.btnSceneName.X;
            frameBack2.Width = sceneContr.btnSceneName.Width;
            frameBack2.Height = sceneContr.btnSceneName.Height;
            frameBack2.Radius = (uint)Application.GetRealHeight(17);
            frameBack2.BackgroundColor = 0xB3000000;
            AddChidren(frameBack2);

            MyProgressLoading pl = new MyProgressLoading();
            pl.LoadingBackgroundColor = UserCenterColor.Current.Transparent;
            frameBack1.AddChidren(pl);
            pl.StartLoading(1000);
			pl.DisponeEvent += () =>
			{
                frameBack1.RemoveFromParent();
                frameBack2.RemoveFromParent();
			};
			
        }

        /// <summary>
        /// Card created by InitControl; a rebuild replaces it, while a running countdown keeps the
        /// instance passed to SceneUpHandler.
        /// </summary>
        private ScenePictrueControl sceneContr;
    }
}
