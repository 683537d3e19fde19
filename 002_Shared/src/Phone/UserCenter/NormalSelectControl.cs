/*
 * A row that shows one caption, or a top and bottom caption pair, with an optional left icon and a
 * right-hand check icon that appears when the row is selected. InitControl builds the child views
 * and must run before IsSelected changes, because the select helpers use btnText and btnSelect.
 * Selection state lives in Statu and changes only through the two private helpers.
 */
namespace Shared.Phone.UserCenter
{
     public class NormalSelectControl:FrameRowControl
    {
        public bool IsSelected
        {
            get
            {
                return Statu == StatuMode.SELECT;
            }
            set
            {
                if (value == false)
                {
                    SetUnselectStatu();
                    return;
                }
                SetSelectStatu();
            }
        }
        private string textValue = string.Empty;
        string textBottomValue = null;
        NormalViewControl btnText;
        MostRightIconControl btnSelect;
        StatuMode Statu;
        /// <summary>
        /// When false, selecting and unselecting only toggle the check icon and leave the caption
        /// colour alone.
        /// </summary>
        public bool ChangedTextColor = true;
        public NormalSelectControl(string i_text, int i_ChidrenYaxis = 0):base(i_ChidrenYaxis)
        {
            textValue = i_text;
        }
        public NormalSelectControl(string i_topText, string i_bottomText, int i_ChidrenYaxis = 0) : base(i_ChidrenYaxis)
        {
            textValue = i_topText;
            textBottomValue = i_bottomText;
        }
        public void InitControl(string iconParh = "")
        {
            // An empty path adds no left icon.
            if (iconParh != "")
            {
                var btnLeftIcon = AddLeftIcon(81);
                btnLeftIcon.UnSelectedImagePath = iconParh;
            }
            // textBottomValue stays null only with the single-text constructor, which chooses the
            // one-line grey caption layout.
            if (textBottomValue == null)
            {
                btnText = AddLeftCaption(textValue);
                btnText.TextColor = UserCenterColor.Current.TextGrayColor3;
            }
            else
            {
                btnText = AddTopView(textValue);
                AddBottomView(textBottomValue);
            }
            // The check icon is created hidden, so the row starts looking unselected.
            btnSelect = AddMostRightEmptyIcon(58, 58);
            btnSelect.Visible = false;
            btnSelect.UnSelectedImagePath = "Item/ItemSelected.png";
        }
        private void SetSelectStatu()
        {
            // Returns early when the row is already selected, so setting the same state twice does
            // nothing.
            if (Statu == StatuMode.SELECT)
            {
                return;
            }
            btnSelect.Visible = true;
            if (ChangedTextColor)
            {
                btnText.TextColor = UserCenterColor.Current.TextColor1;
            }
            Statu = StatuMode.SELECT;
        }
        private void SetUnselectStatu()
        {
            if (Statu==StatuMode.UN_SELECT)
            {
                return;
            }
            btnSelect.Visible = false;
            if (ChangedTextColor)
            {
                btnText.TextColor = UserCenterColor.Current.TextGrayColor3;
            }
            Statu = StatuMode.UN_SELECT;
        }
    }
}
