/*
 * Scene card on the home page. It shows the scene picture, name, delay countdown and a favourite
 * toggle, and tapping it runs the scene. InitControl builds the children and must run before
 * RefreshControlInfo, which writes into them. A tap fetches the scene again by the stored SceneId
 * and runs it through RenvetoSceneLogic. On success it starts a background countdown that updates
 * the label every second, then shows a loading overlay and enables clicks again. CanClick is
 * turned off at each tap and at each refresh, and turned back on only after a failure or when the
 * countdown ends.
 */
using Android.Views;
using Shared.Phone.UserCenter;
using System.Threading;
using Shared.Common;
using System.IO;
using System;

namespace Shared.Phone.MainPage.Controls
{
    public class SceneCardControl : FrameLayoutStatuControl
    {
        /// <summary>
        /// Raised when unfavouriting means the card should leave the current view. It is cleared in
        /// RemoveFromParent.
        /// </summary>
        public Action CardNeedRemoveEvent;

        /// <summary>
        /// 场景图片
        /// </summary>
        private ImageView btnScenePic;
        /// <summary>
        /// 背景
        /// </summary>
        private PicViewControl btnSceneBackGroud;
        /// <summary>
        /// 倒计时时间按钮
        /// </summary>
        private IconViewControl btnTimeIcon;
        /// <summary>
        /// 钟表
        /// </summary>
        private NormalViewControl btnTimeView;
        /// <summary>
        /// 场景名称
        /// </summary>
        private NormalViewControl btnSceneName;
        /// <summary>
        /// Only the id is kept, so each tap uses the latest SceneUI from RenvetoSceneLogic rather
        /// than the object passed to InitControl.
        /// </summary>
        private int SceneId = 0;

        public SceneCardControl() : base(0)
        {
            // Card size is given in design pixels, 486 by 348, and scaled to the screen.
            Width = RenvetoControlLogic.Current.GetPictrueRealSize(486);
            Height = RenvetoControlLogic.Current.GetPictrueRealSize(348);

            UseClickStatu = false;

            ButtonClickEvent += (sender, e) =>
            {
                // Blocks repeated taps until SetSceneAction or the countdown enables clicks again.
                CanClick = false;
                SetSceneAction();
            };
        }

        public void InitControl(SceneUI i_scene)
        {
            SceneId = i_scene.Id;

            string hourText = Language.StringByID(R.MyInternationalizationString.Hour);
            string minuText = Language.StringByID(R.MyInternationalizationString.Minute);
            string secondText = Language.StringByID(R.MyInternationalizationString.Second);

            #region 场景图片

            btnScenePic = new ImageView();
            btnScenePic.X = RenvetoControlLogic.Current.GetPictrueRealSize(14);
            btnScenePic.Width = RenvetoControlLogic.Current.GetPictrueRealSize(458);
            btnScenePic.Height = RenvetoControlLogic.Current.GetPictrueRealSize(305);
            btnScenePic.Radius = (uint)Application.GetRealHeight(17);
            // Added first so it sits under the background overlay. Unlike the background it uses
            // NotBind.
            AddChidren(btnScenePic, ChidrenBindMode.NotBind);

            #endregion 场景图片

            #region 背景

            btnSceneBackGroud = new PicViewControl(Width, Height, false);
            btnSceneBackGroud.UnSelectedImagePath = "Scene/Background.png";
            AddChidren(btnSceneBackGroud, ChidrenBindMode.BindEvent);

            #endregion 背景

            #region 倒计时时间

            btnTimeView = new NormalViewControl(RenvetoControlLogic.Current.GetPictrueRealSize(280), RenvetoControlLogic.Current.GetPictrueRealSize(63), false);
            btnTimeView.X = RenvetoControlLogic.Current.GetPictrueRealSize(37);
            btnTimeView.Y = RenvetoControlLogic.Current.GetPictrueRealSize(10);
            btnTimeView.TextColor = 0xFFFFB400;
            btnTimeView.IsBold = true;
            // A preset delay is shown as text, and the clock icon is hidden further down, so the
            // text and the icon never show together.
            if (i_scene.SceneDelayTime > 0) {
                btnTimeView.Text = GetTimeString(i_scene.SceneDelayTime, hourText, minuText, secondText);
            }
            AddChidren(btnTimeView, ChidrenBindMode.BindEvent);

            #endregion 倒计时时间

            #region 倒计时按钮

            btnTimeIcon = new IconViewControl(63, true);
            btnTimeIcon.X = RenvetoControlLogic.Current.GetPictrueRealSize(37);
            btnTimeIcon.Y = RenvetoControlLogic.Current.GetPictrueRealSize(20);
            btnTimeIcon.UnSelectedImagePath = "Item/Time.png";
            AddChidren(btnTimeIcon, ChidrenBindMode.NotBind);
            if (i_scene.SceneDelayTime > 0) {
                btnTimeIcon.Visible = false;
            }

            btnTimeIcon.ButtonClickEvent += (sender, e) =>
            {
                // While a countdown is running the delay cannot be edited; only a tip is shown.
                if (i_scene.RemainTime > 0) {
                    ShowMsgControl tip = new ShowMsgControl(ShowMsgType.Tip, Language.StringByID(R.MyInternationalizationString.TheSceneIsDelaying));
                    tip.Show();
                    return;
                }

                Device.CommonForm.SelectTime selectTimeForm = new Device.CommonForm.SelectTime();
                Common.CommonPage.Instance.AddChidren(selectTimeForm);

                selectTimeForm.TempTime = i_scene.SceneDelayTime;
                selectTimeForm.Init();
                selectTimeForm.TimeAction = time =>
                {
                    // A returned 0 is ignored, so the previous delay and display stay as they
                    // were.
                    if (time != 0)
                    {
                        i_scene.SceneDelayTime = time;
                        btnTimeIcon.Visible = false;
                        btnTimeView.Text = GetTimeString(time, hourText, minuText, secondText);
                        UserView.UserPage.Instance.RefreshAllForm = true;
                    }
                };
            };

            #endregion 倒计时按钮

            #region 集中管理

            IconViewControl btnCollect = new IconViewControl(107, true);
            btnCollect.X = RenvetoControlLogic.Current.GetPictrueRealSize(350);
            btnCollect.Y = RenvetoControlLogic.Current.GetPictrueRealSize(12);
            btnCollect.UnSelectedImagePath = "Item/Collection1.png";
            btnCollect.SelectedImagePath = "Item/CollectionSelected1.png";
            AddChidren(btnCollect, ChidrenBindMode.NotBind);
            // The initial favourite state comes from the room logic.
            btnCollect.IsSelected = RenvetoRoomLogic.Current.IsCollectInRoom(i_scene);

            btnCollect.ButtonClickEvent += (sender, e) =>
            {
                // The selection is flipped first, so the branch below acts on the new state.
                btnCollect.IsSelected = !btnCollect.IsSelected;

                if (!btnCollect.IsSelected) {
                    RenvetoSceneLogic.Current.DeleteLoveScene(i_scene);

                    // Only when the main page shows the favourites room does unfavouriting ask the
                    // owner to drop this card.
                    if (RenvetoRoomLogic.Current.NowMainPageRoom.IsLove) {
                        CardNeedRemoveEvent?.Invoke();
                    }
                }
                else {
                    RenvetoSceneLogic.Current.AddLoveScene(i_scene);
                }
            };

            #endregion

            #region 场景名称
            btnSceneName = new NormalViewControl(RenvetoControlLogic.Current.GetPictrueRealSize(280), RenvetoControlLogic.Current.GetPictrueRealSize(63), false);
            btnSceneName.X = RenvetoControlLogic.Current.GetPictrueRealSize(37);
            btnSceneName.Y = RenvetoControlLogic.Current.GetPictrueRealSize(236);
            btnSceneName.IsBold = true;
            btnSceneName.TextColor = UserCenterColor.Current.White;
            AddChidren(btnSceneName, ChidrenBindMode.BindEvent);
            #endregion

            RefreshControlInfo(i_scene);
        }

        private async void SetSceneAction()
        {
            SceneUI scene = RenvetoSceneLogic.Current.GetSceneUIBySceneId(SceneId);

            // The loading overlay appears only for an immediate run, with no delay set and no
            // countdown running. Delayed runs show the countdown instead.
            if (scene.SceneDelayTime <= 0 && scene.RemainTime <= 0)
            {
                StartLoadingApreal();
            }

            if (await RenvetoSceneLogic.Current.ControlScene(scene))
            {
                if (scene.SceneDelayTime > 0)
                {
                    UserView.UserPage.Instance.RefreshAllForm = true;
                }

                //界面赋值
                scene.RemainTime = scene.SceneDelayTime;
                scene.SceneDelayTime = 0;

                StartRemainTimeApreal(scene);
            }
            else
            {
                // On failure no countdown starts, so clicks must be enabled again here.
                CanClick = true;
            }
        }

        public void RefreshControlInfo(SceneUI i_scene)
        {
            #region 场景名称
            btnSceneName.Text = i_scene.Name;
            #endregion

            #region 场景图片

            // IconPathType 0 uses a built-in icon whose card-sized version is found by swapping
            // "SceneIcon" for "SceneCardIcon". Otherwise the icon path is relative to
            // Config.Instance.FullPath.
            if (i_scene.IconPathType == 0)
            {
                string cardIconPath = i_scene.IconPath.Replace("SceneIcon", "SceneCardIcon");
                // The image is set only when the path changes, so it is not reloaded on every
                // refresh.
                if (btnScenePic.ImagePath != cardIconPath)
                {
                    btnScenePic.ImagePath = cardIconPath;
                }
            }
            else
            {
                string iconPath = Path.Combine(Common.Config.Instance.FullPath, i_scene.IconPath);

                if (btnScenePic.ImagePath != iconPath)
                {
                    btnScenePic.ImagePath = iconPath;
                }
            }

            #endregion 场景图片

            // Clicks stay off until StartRemainTimeApreal finds no remaining time or its countdown
            // ends.
            CanClick = false;

            StartRemainTimeApreal(i_scene);

        }

        private void StartRemainTimeApreal(SceneUI i_scene)
        {
            if (i_scene.RemainTime <= 0)
            {
                CanClick = true;
                return;
            }

            // The countdown works on a local copy, so the scene's RemainTime field is not changed
            // by this loop.
            int remainTine = i_scene.RemainTime;
            string hourText = Language.StringByID(R.MyInternationalizationString.Hour);
            string minuText = Language.StringByID(R.MyInternationalizationString.Minute);
            string secondText = Language.StringByID(R.MyInternationalizationString.Second);
            btnTimeIcon.Visible = false;
            btnTimeView.Text = GetTimeString(i_scene.RemainTime, hourText, minuText, secondText);

            RenvetoSceneLogic.Current.StartDelayTimeThread(i_scene);

            new Thread(new ThreadStart(() =>
            {
                // The loop runs once per second until the copy reaches 0, or stops early once the
                // card has no parent. In either case the code after the loop still runs.
                while (remainTine > 0 && Parent != null)
                {
                    Thread.Sleep(1000);
                    // Label changes go through the main thread because this loop runs on a
                    // background thread.
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        btnTimeView.Text = GetTimeString(remainTine, hourText, minuText, secondText);

                    }, ShowErrorMode.NO);
                    remainTine--;
                }

                // When the countdown ends, the clock icon comes back, the text is cleared, the
                // loading overlay plays and clicks are enabled again.
                RenvetoThreadLogic.Current.RunMain(() =>
                {
                    btnTimeIcon.Visible = true;
                    btnTimeView.Text = string.Empty;

                    StartLoadingApreal();

                    CanClick = true;
                }, ShowErrorMode.NO);
            })) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Covers the card with an overlay that holds a loading indicator. The overlay removes
        /// itself when the indicator is removed, through DisponeEvent.
        /// </summary>
        private void StartLoadingApreal()
        {
            FrameLayout frameBack = new FrameLayout();
            frameBack.BackgroundImagePath = "Scene/SceneActionGroud.png";
            AddChidren(frameBack, ChidrenBindMode.BindEvent);

            MyProgressLoading temp = new MyProgressLoading();
            temp.LoadingBackgroundColor = UserCenterColor.Current.Transparent;
            frameBack.AddChidren(temp);
            temp.StartLoading(1000);

            temp.DisponeEvent = () =>
            {
                frameBack.RemoveFromParent();
            };
        }

        public override void RemoveFromParent()
        {
            // The removal callback is cleared first, so a detached card cannot ask its owner to
            // remove it again.
            CardNeedRemoveEvent = null;
            base.RemoveFromParent();
        }

        /// <summary>
        /// Zero parts are left out. For example, 3725 seconds gives 1 hour, 2 minutes and 5
        /// seconds, which is "1"+hourText+"2"+minuText+"5"+secondText. 3600 gives only
        /// "1"+hourText, and 0 gives an empty string.
        /// </summary>
        private string GetTimeString(int second, string hourText, string minuText, string secondText)
        {
            string resultString = string.Empty;

            int hour = second / 3600;
            int minu = second % 3600 / 60;
            int sec = second % 60;

            if (hour > 0)
            {
                resultString += hour.ToString() + hourText;
            }
            if (minu > 0)
            {
                resultString += minu.ToString() + minuText;
            }
            if (sec > 0)
            {
                resultString += sec.ToString() + secondText;
            }

            return resultString;
        }

        private class MyProgressLoading : ProgressLoading
        {
            public Action DisponeEvent = null;

            /// <summary>
            /// Calls the callback after the base removal, then clears it so each assigned callback
            /// runs at most once.
            /// </summary>
            public override void RemoveFromParent()
            {
                base.RemoveFromParent();

                DisponeEvent?.Invoke();
                DisponeEvent = null;
            }
        }
    }
}
