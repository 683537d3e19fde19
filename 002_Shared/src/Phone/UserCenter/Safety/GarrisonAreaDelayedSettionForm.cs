/*
 * Shows and edits the entrance and exit delays of the garrison, both held in seconds. On open, the
 * current delays are fetched asynchronously into delayTimeResponseData under a progress bar, and
 * the two rows are then built on the main thread. Tapping a row opens a two-level minute and
 * second picker preset to the current value. The chosen value is sent with SetGarrisonDelayTime
 * together with the other, unchanged delay. On success the cached data and the row labels are
 * updated, and GetTimeText formats each value for display.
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
    public class GarrisonAreaDelayedSettionForm : EditorCommonForm
    {

        #region 用户界面事件
        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uDelayedSettion));
            InitMiddleFrame(); 
        }
        #endregion

        #region 子窗体


        #endregion

        #region 自定义方法
        /// <summary>
        /// A white block 423 units high holds the tip label. The list control is added to
        /// bodyFrameLayout and placed below the label, inside the area covered by that block.
        /// </summary>
        void InitMiddleFrame()
        {
            ClearBodyFrame();


            FrameLayout rowBackgroundLayout = new FrameLayout();
            rowBackgroundLayout.Height = Application.GetRealHeight(423);
            rowBackgroundLayout.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(rowBackgroundLayout);

            NormalViewControl tipLable = new NormalViewControl(864, 50);
            tipLable.X = ControlCommonResourse.XXLeft;
            tipLable.Y = Application.GetRealHeight(38);
            tipLable.TextSize = 12;
            tipLable.TextColor = UserCenterColor.Current.TextGrayColor2;
            tipLable.TextID = R.MyInternationalizationString.uThisFunctionOnlyInAndOutSectors;
            rowBackgroundLayout.AddChidren(tipLable);

            FrameListControl listView = new FrameListControl(29);
            listView.Y = tipLable.Bottom + Application.GetRealHeight(38);
            listView.Height = rowBackgroundLayout.Height - tipLable.Bottom - Application.GetRealHeight(38);
            bodyFrameLayout.AddChidren(listView);

            AddAllMenuRow(listView);


        }
        /// <summary>
        /// The rows read delayTimeResponseData, so they are built only after the fetch. A null
        /// result closes the progress bar in reload mode and builds no rows.
        /// </summary>
        async void AddAllMenuRow(FrameListControl listView)
        {

            ShowProgressBar("");
            delayTimeResponseData = await RenvetoSafeguardLogic.Current.GetGarrisonDelayTime();
            if (delayTimeResponseData == null){
                CloseProgressBar(ShowReLoadMode.YES);
                return;
            }
            CloseProgressBar();

            RenvetoThreadLogic.Current.RunMain(() =>
            {
                InitInDelayedRow(listView);
                InitOutDelayedRow(listView);
            });
            

        }
        void InitInDelayedRow(FrameListControl listView)
        {
            FrameRowControl row = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(row);
            // Moves the first row up by one row spacing.
            row.Y = 0 - listView.rowSpace;

            row.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uInDelayed), 500, true);

            row.AddRightArrow();
            row.AddBottomLine();
            // The label is kept in a field so SaveTime can refresh it after a successful save.
            inDelayTimeControl = row.AddMostRightView(GetTimeText(delayTimeResponseData.EntranceDelayTime), 200, true);
            inDelayTimeControl.TextColor = UserCenterColor.Current.TextGrayColor1;
            

            row.ButtonClickEvent += (object sender, MouseEventArgs e) => {
                ShowDelayListTime(1);
            };
        }
        void InitOutDelayedRow(FrameListControl listView)
        {
            FrameRowControl row = new FrameRowControl(listView.rowSpace / 2);
            listView.AddChidren(row);

            row.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uOutDelayed), 500, true);

            row.AddRightArrow();
            outDelayTimeControl = row.AddMostRightView(GetTimeText(delayTimeResponseData.GoOutDelayTime), 200, true);
            outDelayTimeControl.TextColor = UserCenterColor.Current.TextGrayColor1;
            row.ButtonClickEvent += (object sender, MouseEventArgs e) => {
                ShowDelayListTime(2);
            };
        }

        /// <summary>
        /// Both delays are sent together. The caller passes the current value for the delay it did
        /// not change. The cached values and labels change only when the call returns true.
        /// </summary>
        async void SaveTime(int inDelayTime, int OutDelayTime)
        {
            ShowProgressBar("");
            bool ret = await RenvetoSafeguardLogic.Current.SetGarrisonDelayTime(inDelayTime, OutDelayTime);
            CloseProgressBar(ShowReLoadMode.NO);
            if (ret){
                delayTimeResponseData.EntranceDelayTime = inDelayTime;
                delayTimeResponseData.GoOutDelayTime = OutDelayTime;

                RenvetoThreadLogic.Current.RunMain(() => {
                    if(inDelayTimeControl != null){
                        inDelayTimeControl.Text = GetTimeText(inDelayTime);
                    }
                    if (outDelayTimeControl != null){
                        outDelayTimeControl.Text = GetTimeText(OutDelayTime);
                    }
                    
                });
            }
        }

        /// <summary>
        /// div selects the row being edited: 1 is the entrance delay and 2 is the exit delay.
        /// </summary>
        void ShowDelayListTime(int div)
        {
            string minute = Language.StringByID(R.MyInternationalizationString.uMinute);
            string second = Language.StringByID(R.MyInternationalizationString.uSecond);

            List<string> listfirst = new List<string>();
            List<List<string>> listSecond = new List<List<string>>();

            // Minutes 00 to 29 each get seconds 00 to 59, except that minute 00 skips second 00.
            // Minute 30 then gets only second 00. This makes the selectable range 1 to 1800
            // seconds. For minute 00, index 0 is therefore 1 second.
            for (int m = 0; m <= 29; m++)
            {
                listfirst.Add(m.ToString().PadLeft(2, '0') + minute);
                List<string> listChildItem = new List<string>();
                for (int s = 0; s <= 59; s++)
                {
                    if (m == 0 && s == 0){
                        continue;
                    }
                    listChildItem.Add(s.ToString().PadLeft(2, '0') + second);
                }
                listSecond.Add(listChildItem);
            }
            listfirst.Add("30" + minute);
            List<string> finalList = new List<string>();
            finalList.Add("00" + second);
            listSecond.Add(finalList);


            int secondTime = delayTimeResponseData.EntranceDelayTime;
            string title = Language.StringByID(R.MyInternationalizationString.uInDelayed);
            if (div == 2){
                secondTime = delayTimeResponseData.GoOutDelayTime;
                title = Language.StringByID(R.MyInternationalizationString.uOutDelayed);
            }

            // Presets the picker from the stored seconds. For example, 95 gives "01" minute at
            // index 1 and "35" second at index 35. 5 gives minute index 0 and second index 4,
            // because minute 00 has no 00 entry. A text not found at a level falls back to index
            // 0.
            string firstText = (secondTime / 60).ToString().PadLeft(2, '0') + minute;
            int selectIndex1 = listfirst.IndexOf(firstText);
            if (selectIndex1 == -1){
                selectIndex1 = 0;
            }
            firstText = (secondTime % 60).ToString().PadLeft(2, '0') + second;
            int selectIndex2 = listSecond[selectIndex1].IndexOf(firstText);
            if (selectIndex2 == -1){
                selectIndex2 = 0;
            }


            PickerView.ShowSecondary(listfirst, listSecond, (int value1, int value2) => {
                // Every item starts with a two-digit padded number, so the first two characters
                // hold the value. For example, "02" minute and "15" second give 2 * 60 + 15 = 135
                // seconds.
                int minuter = System.Convert.ToInt32(listfirst[value1].Substring(0, 2));
                int secondValue = System.Convert.ToInt32(listSecond[value1][value2].Substring(0, 2));
                int time = minuter * 60 + secondValue;
                if (div == 1)
                {
                    SaveTime(time, delayTimeResponseData.GoOutDelayTime);
                }
                else
                {
                    SaveTime(delayTimeResponseData.EntranceDelayTime, time);
                }
            }, selectIndex1, selectIndex2, title, Language.StringByID(R.MyInternationalizationString.uFinish), Language.StringByID(R.MyInternationalizationString.uCancel));
        }

        /// <summary>
        /// Leaves out zero parts and does not pad. 95 gives "1" + minute + "35" + second, 60 gives
        /// "1" + minute only, and 0 gives an empty string.
        /// </summary>
        string GetTimeText(int timeSecond)
        {
            string Minuter = string.Empty;
            int time = timeSecond / 60;
            if (time > 0){
                string minute = Language.StringByID(R.MyInternationalizationString.uMinute);
                Minuter = time.ToString() + minute;
            }
            time = timeSecond % 60;
            if (time > 0){
                string second = Language.StringByID(R.MyInternationalizationString.uSecond);
                Minuter+=time.ToString() + second;
            }
            return Minuter;
        }
        #endregion

        #region 自定义事件



        #endregion

        #region 变量
        /// <summary>
        /// Delays fetched on open. Both the picker and SaveTime depend on it being non-null, which
        /// holds only after a successful fetch.
        /// </summary>
        CatDelayTimeResponseData delayTimeResponseData;
        NormalViewControl inDelayTimeControl;
        NormalViewControl outDelayTimeControl;
        #endregion

        #region 对外的接口
        #endregion




    }
}
