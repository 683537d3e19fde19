/*
 * Top-right pop-up menu: a dimmed overlay attached to HomePage's topmost child, holding a
 * background-image panel with an optional title line and a list of menu rows. The constructor
 * builds the panel, and AddRowMenu is then called once per row. RowCount should equal the number
 * of those calls, because the row whose position equals RowCount gets no divider. Releasing a
 * touch on the overlay removes the whole menu. Rows show a pressed look while held and reset when
 * the touch moves or the row is clicked.
 */
using System;
using Shared.Phone.UserView;
using ZigBee.Device;
using Shared;


namespace Shared.Phone.UserCenter
{
    public class TopRightMenuControl : FrameLayout
    {
        private VerticalListControl listView;
        private FrameLayout frameBack;
        private int RowHeight = 150;
        private int RowWidth = 395;

        private int RowCount;

        /// <summary>
        /// Width type 1 gives 395 and 2 gives 449. Any other value keeps 395 but is still used in
        /// the background image name.
        /// </summary>
        public TopRightMenuControl(int i_RowCount,int i_widthType,string titleText = null)
        {
            this.RowCount = i_RowCount;

            if(i_widthType == 1)
            {
                this.RowWidth = 395;
            }
            else if(i_widthType == 2)
            {
                this.RowWidth = 449;
            }

            InitFormControl(titleText,i_widthType);
        }

        private void InitFormControl(string titleText,int i_widthType)
        {
            this.BackgroundColor = UserCenterColor.Current.DialogBackColor;
            MouseUpEventHandler += delegate (object sender2, MouseEventArgs e2)
            {
                this.RemoveFromParent();
            };

            // The menu attaches itself at construction to HomePage's last child, which must be a
            // FrameLayout for the cast to succeed.
            FrameLayout oldMenu = (FrameLayout)Shared.Phone.UserView.HomePage.Instance.GetChildren(Shared.Phone.UserView.HomePage.Instance.ChildrenCount - 1);
            oldMenu.AddChidren(this);

            // The panel shows at most 5 rows; further rows stay in the list. A title adds one more
            // row of panel height unless there are 5 rows at width type 1. For example, 3 rows
            // with a title give rowCount 4, a panel height of 150*4+16 = 616 and the image
            // TopRightMenu1_4.png. With 5 rows, a title and width type 1, the list is left only 4
            // rows high.
            int rowCount = this.RowCount > 5 ? 5 : this.RowCount;
            if(titleText != null)
            {
                if(rowCount < 5 || i_widthType == 2)
                //Title单独一行时，需要加一行显示，底部带圆角
                {
                    rowCount += 1;
                }
            }

            this.frameBack = new FrameLayout();
            // Moving left by the extra width keeps the right edge at 662+395 = 1057 for both
            // widths; for example, width 449 gives X 608.
            frameBack.X = Application.GetRealWidth(662 - (RowWidth - 395));
            frameBack.Y = Application.GetRealHeight(161);
            frameBack.Width = Application.GetRealWidth(RowWidth);
            frameBack.Height = Application.GetRealHeight(RowHeight * rowCount + 16);
            // The image name combines the width type and rowCount, so each combination needs its
            // own image.
            frameBack.BackgroundImagePath = "MenuGroud/TopRightMenu" + i_widthType + "_" + rowCount + ".png";
            this.AddChidren(frameBack);

            FrameLayout BackFrame = new FrameLayout();
            // The list area starts 16 below the panel top, matching the 16 added to the panel
            // height.
            BackFrame.Y = Application.GetRealHeight(16);
            BackFrame.Height = Application.GetRealHeight(RowHeight * rowCount);
            frameBack.AddChidren(BackFrame);

            //是否有标题
            if(titleText != null)
            {
                Shared.Phone.UserCenter.NormalViewControl btnTitle = new UserCenter.NormalViewControl(frameBack.Width - Application.GetRealWidth(81), Application.GetRealHeight(58), false);
                btnTitle.X = Application.GetRealWidth(81);
                btnTitle.Y = Application.GetRealHeight(74);
                btnTitle.Text = titleText;
                BackFrame.AddChidren(btnTitle);
            }

            this.listView = new VerticalListControl(0);
            listView.Radius = (uint)Application.GetRealHeight(17);

            //是否有标题
            if(titleText != null)
            {
                // With a title, the first row height is taken by the title (at Y 74) and the list
                // starts below it.
                listView.Y = Application.GetRealHeight(RowHeight);
                listView.Height = BackFrame.Height - Application.GetRealHeight(RowHeight);
            }
            else
            {
                listView.Height = BackFrame.Height;
            }

            BackFrame.AddChidren(listView);
        }

        public void AddRowMenu(string TextValue, string selectPic, string unSelectPic,Action action,bool closeOnClick = true)
        {
            FrameRowControl rowFrame = new FrameRowControl(0);
            rowFrame.LeftOffset = Application.GetRealWidth(81) - ControlCommonResourse.XXLeft;
            rowFrame.Height = Application.GetRealHeight(RowHeight);
            listView.AddChidren(rowFrame);

            // The row is already added, so its key is its 1-based position.
            rowFrame.MainKeys = listView.ChildrenCount.ToString();
            rowFrame.RemoveBaseClickEvent();

            IconViewControl iconView = rowFrame.AddLeftIcon(81);
            iconView.UnSelectedImagePath = unSelectPic;
            if (selectPic != null)
            {
                iconView.SelectedImagePath = selectPic;
            }

            Shared.Phone.UserCenter.NormalViewControl btnCaption = rowFrame.AddLeftCaption(TextValue, RowWidth - 173, true);
            btnCaption.X = Application.GetRealWidth(173);

            // Every row except the one at position RowCount gets a divider starting at X 81.
            if (listView.ChildrenCount != this.RowCount)
            {
                Shared.Phone.UserCenter.NormalViewControl line = rowFrame.AddBottomLine();
                line.X = Application.GetRealWidth(81);
            }

            SetRowSelectStatu(rowFrame, false);

            // Reset on each press, so only the first move event during a press restores the normal
            // look.
            bool happenMove = false;
            //选中状态响应
            rowFrame.SelectStatuEvent += new Action<bool>(delegate (bool statu)
            {
                if(statu)
                {
                    this.SetRowSelectStatu(rowFrame, true);

                    happenMove = false;
                }
            });

            // The row's look is restored and the menu removed, if closeOnClick is set, before the
            // action runs.
            rowFrame.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                this.SetRowSelectStatu(rowFrame, false);

                if (closeOnClick)
                {
                    this.RemoveFromParent();
                }

                if (action != null)
                {
                    action();
                }
            };

            //移动过滤一次按下复原！

            iconView.ButtonHappenMoveEvent += new Action(delegate ()
            {
                if (!happenMove)
                {
                    SetRowSelectStatu(rowFrame, false);
                }

                happenMove = true;
            });
        }

        private void SetRowSelectStatu(FrameRowControl frame, bool select)
        {

            // Assumes child 0 is the icon and child 1 is the caption, as AddRowMenu adds them. The
            // icon switches to pressed only when a selected image exists. The caption turns gray
            // and non-bold while pressed and returns to bold with the normal color when released.
            IconViewControl iconView = (IconViewControl)frame.GetChildren(0);
            if(iconView != null)
            {
                if(select && string.IsNullOrEmpty(iconView.SelectedImagePath))
                {
                    //Do nothing

                }else
                {
                    iconView.IsSelected = select;
                }
            }
            Shared.Phone.UserCenter.NormalViewControl btnCaption = (Shared.Phone.UserCenter.NormalViewControl)frame.GetChildren(1);
            if(btnCaption != null)
            {
                btnCaption.TextColor = select ? UserCenterColor.Current.TextGrayColor1 : UserCenterColor.Current.TextColor1;
                btnCaption.IsBold = !select;
            }
        }

        public void SetLocation(int XX = -1, int YY = -1)
        {
            // -1 keeps the computed coordinate. Other values are assigned to the panel as given,
            // without scaling.
            if (XX != -1)
            {
                frameBack.X = XX;
            }

            if (YY != -1)
            {
                frameBack.Y = YY;
            }
        }
    }
}
