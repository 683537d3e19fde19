/*
 * Lets the user pick scenes to add as alarm targets of one zone. ShowForm stores the zone id and
 * lists the scenes it is given. The zone's locally known scenes are loaded on a worker thread, and
 * the rows are then built on the main thread, leaving out scenes the zone already has. Tapping a
 * row toggles its check icon and adds the scene to dicSelectScene or removes it. The finish button
 * closes the form when nothing is selected. Otherwise it sends every selected scene as a type 1
 * action and closes only if the add call reports success.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;
using Content = Android.Content;
using Newtonsoft.Json;
using Shared.Common;
using static ZigBee.Device.Safeguard;

namespace Shared.Phone.UserCenter.Safety
{
    public class AlarmTargetAddSceneForm : EditorCommonForm
    {

        #region 用户界面事件
        /// <summary>
        /// Call this first: zoonID is read later by the background lookup in InitMiddleFrame and by
        /// SaveSceneToSafety.
        /// </summary>
        public void ShowForm(int i_zoonID, List<SceneUI> i_listScene)
        {
            zoonID = i_zoonID;
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uScence));
            InitMiddleFrame(i_listScene);
        }
        #endregion

        #region 子窗体



        #endregion

        #region 自定义方法
        void InitMiddleFrame(List<SceneUI> listScene)
        {
            ClearBodyFrame();

            listView = new VerticalListControl(29);
            listView.Y = Application.GetRealHeight(-6);
            listView.Height = bodyFrameLayout.Height + Application.GetRealHeight(6);
            listView.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(listView);

            // The local scene lookup runs off the main thread, and the rows are created inside
            // RunMain, so every control is added on the main thread.
            RenvetoThreadLogic.Current.RunThread(() => {
                Dictionary<int, string> dicScene = RenvetoSafeguardLogic.Current.GetLocalSceneByZoneID(zoonID);
                RenvetoThreadLogic.Current.RunMain(() => {
                    // maxIndex refers to positions in listScene, not to the rows actually shown.
                    // Only the entry at the last input position is added without a bottom line.
                    int maxIndex = listScene.Count -1;
                    for (int i = 0; i < listScene.Count; i++)
                    {
                        // dicScene keys are matched against scene ids, so a scene already bound to
                        // this zone is not offered again.
                        if (dicScene.ContainsKey(listScene[i].Id))
                        {
                            continue;
                        }
                        AddRowControl(listScene[i], i != maxIndex);
                    }
                    listView.AdjustRealHeightByBottomButton(Application.GetRealHeight(23));

                    
                });
            });


            BottomClickButton posButton = new BottomClickButton(907);
            posButton.TextID = R.MyInternationalizationString.uFinish;
            bodyFrameLayout.AddChidren(posButton);
            // With an empty selection the form just closes and no request is sent.
            posButton.ButtonClickEvent += (Button sender, MouseEventArgs e) => {
                if (dicSelectScene.Count == 0)
                {
                    CloseForm();
                    return;
                }
                SaveSceneToSafety();
            };
        }
        /// <summary>
        /// Builds one selectable scene row. The check icon starts hidden, and its Visible flag is
        /// the row's selection state.
        /// </summary>
        void AddRowControl(SceneUI scene,bool addLine)
        {
            FrameRowControl row = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(row);

            IconViewControl icon = row.AddLeftIcon(81);
            icon.UnSelectedImagePath = "Scene/SceneIcon.png";

            NormalViewControl name = row.AddLeftCaption(scene.Name, 700, true);
            name.TextSize = 15f;

            MostRightIconControl btnSelect = row.AddMostRightEmptyIcon(58,58);
            btnSelect.Visible = false;
            btnSelect.UnSelectedImagePath = "Item/ItemSelected.png";



            if (addLine)
            {
                row.AddBottomLine();
            }

            // The selection is keyed by scene id, so repeated taps add and remove the same entry
            // and never create duplicates.
            row.ButtonClickEvent += (object sender, MouseEventArgs e) => {
                btnSelect.Visible = !btnSelect.Visible;
                if (btnSelect.Visible){
                    dicSelectScene[scene.Id] = scene;
                }else{
                    dicSelectScene.Remove(scene.Id);
                }
            };

        }
        /// <summary>
        /// Each selected scene becomes an AlarmActionObj with Type 1 and its ScenesId, and all of
        /// them go out in one call. If the call fails, the form stays open with the selection
        /// intact, so the user can press finish again.
        /// </summary>
        async void SaveSceneToSafety()
        {
            List<AlarmActionObj> listData = new List<AlarmActionObj>();
            foreach(SceneUI scene in dicSelectScene.Values){
                AlarmActionObj obj = new AlarmActionObj();
                obj.Type = 1;
                obj.ScenesId = scene.Id;
                listData.Add(obj);
            }
            bool ret = await RenvetoSafeguardLogic.Current.AddAlarmTagetToSafety(zoonID,listData);
            if (ret){
                CloseForm();
            }

        }


        #endregion

        #region 自定义事件



        #endregion

        #region 变量

        int zoonID;
        /// <summary>
        /// Scenes currently checked in the list, keyed by scene id. Rows write to it and the finish
        /// button reads it.
        /// </summary>
        Dictionary<int, SceneUI> dicSelectScene = new Dictionary<int, SceneUI>();
        VerticalListControl listView;
        #endregion

        #region 对外的接口
        #endregion




    }
}
