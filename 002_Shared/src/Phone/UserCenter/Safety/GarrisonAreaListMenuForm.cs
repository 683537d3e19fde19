/*
 * Lists five garrison area types, each with a fixed numeric id, and opens
 * GarrisonAreaSettionMenuForm for the tapped one, passing its caption and id. The rows are built
 * synchronously in the order 1, 2, 4, 5, 3. The list height is adjusted once after all rows are
 * added.
 */
using Android.Widget;
using Android.Views;
using Content = Android.Content;
using Newtonsoft.Json;

namespace Shared.Phone.UserCenter.Safety
{
    public class GarrisonAreaListMenuForm : EditorCommonForm
    {

        #region 用户界面事件


        public void ShowForm()
        {
            SetTitleText(Language.StringByID(R.MyInternationalizationString.uGarrisonAreaList));
            InitMiddleFrame();
            

        }
        #endregion

        #region 子窗体


        #endregion

        #region 自定义方法
        void InitMiddleFrame()
        {
            ClearBodyFrame();
            VerticalListControl listView = new VerticalListControl(29);
            listView.Y = Application.GetRealHeight(-6);
            listView.Height = Application.GetRealHeight(900);
            listView.BackgroundColor = UserCenterColor.Current.White;
            bodyFrameLayout.AddChidren(listView);
            string txt = Language.StringByID(R.MyInternationalizationString.u24HourSectors);
            AddGarrisonAreaRow(listView, txt, 1);
            txt = Language.StringByID(R.MyInternationalizationString.uMuteSectors);
            AddGarrisonAreaRow(listView, txt, 2);
            txt = Language.StringByID(R.MyInternationalizationString.uInteriorSectors);
            AddGarrisonAreaRow(listView, txt, 4);
            txt = Language.StringByID(R.MyInternationalizationString.uPerimeterSectors);
            AddGarrisonAreaRow(listView, txt, 5);
            txt = Language.StringByID(R.MyInternationalizationString.uInAndOutSectors);
            // Id 3 is added last, and AddGarrisonAreaRow leaves off the bottom line only for id 3.
            // If the order changes, that check must follow the new last row.
            AddGarrisonAreaRow(listView, txt, 3);

            listView.AdjustRealHeight(Application.GetRealHeight(23), true);

        }
        /// <summary>
        /// zoonId serves two purposes here: it is passed to the settings form, and it decides
        /// whether the row gets a divider line.
        /// </summary>
        void AddGarrisonAreaRow(VerticalListControl listview, string txtValue, int zoonId)
        {
            FrameRowControl row = new FrameRowControl(listview.rowSpace / 2);
            listview.AddChidren(row);

            IconViewControl icon = row.AddLeftIcon(81);
            icon.UnSelectedImagePath = "Item/Point.png";

            NormalViewControl name = row.AddLeftCaption(txtValue, 400, true);
            name.TextSize = 15f;

            row.AddRightArrow();
            if (zoonId != 3)
            {
                row.AddBottomLine();
            }

            // Each handler captures its own caption and id, so every row opens the settings form
            // for its own area.
            row.ButtonClickEvent += (object sender, MouseEventArgs e) => {
                GarrisonAreaSettionMenuForm form = new GarrisonAreaSettionMenuForm();
                form.AddForm(txtValue,zoonId);
            };
        }






        #endregion

        #region 自定义事件



        #endregion

        #region 变量


        #endregion

        #region 对外的接口
        #endregion




    }
}
