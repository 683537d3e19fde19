/*
 * Reusable touch controls for the user-center screens, all built in scaled design units through
 * Application.GetRealWidth and GetRealHeight. A vertical scroll layout stacks children one below
 * another inside a lazily created inner frame and grows that frame to fit them. The menu, tab and
 * group selectors remember the selected item and its views, and restyle the old and new item on
 * each click before raising a callback. Most controls are set up in two steps: construct, set
 * options, then call InitControl or add rows. Several override RemoveFromParent or RemoveAll to
 * drop their callbacks before removal.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using ZigBee.Device;
using Shared;
using Shared.Common;
using Newtonsoft.Json;
using Shared.Phone.UserView;

namespace Shared.Phone.UserCenter
{
    //竖版排列的FrameRefresh，包含一个NormalFrameLayout
    public class VerticalFrameRefreshControl : VerticalRefreshLayout
    {
        //内部的子控件排列之间的间隔
        public int rowSpace;

        /// <summary>
        /// Backing field for frameTable; it is created on first use, so callers never see null
        /// through the property.
        /// </summary>
        private NormalFrameLayout m_frameTable = null;
        public NormalFrameLayout frameTable
        {
            get
            {
                if (m_frameTable == null)
                {
                    InitFrameTable();
                }
                return m_frameTable;
            }
        }

        /// <summary>
        /// rowSpace is stored already scaled, so AddChidren can add it straight to pixel bottoms.
        /// </summary>
        public VerticalFrameRefreshControl(int i_rowSpace = 0)
        {
            rowSpace = Application.GetRealHeight(i_rowSpace);

            //默认隐藏,需要用到可以自行设置为true
            VerticalScrollBarEnabled = false;
        }

        //可以在调用添加之前动态设置其它参数
        private void InitFrameTable()
        {
            // An existing table that is still attached is reused; a missing or detached table is
            // replaced with a new one that takes this control's current size, so set Width and
            // Height before the first child is added.
            if ((m_frameTable != null) && (m_frameTable.Parent != null))
                return;

            m_frameTable = new NormalFrameLayout();
            m_frameTable.Width = this.Width;
            m_frameTable.Height = this.Height;
            base.AddChidren(m_frameTable);
        }

        //把子控件添加到FrameTable后面
        public override void AddChidren(View view)
        {
            InitFrameTable();
            // An empty table gives -1, so the first child keeps its own Y. Later children go below
            // the lowest bottom plus rowSpace; e.g. bottoms 100 and 250 with rowSpace 20 put the
            // new view at Y 270.
            int lastBottom = GetLocationMostLastViewBottom(frameTable);
            if (lastBottom != -1)
                view.Y = lastBottom + rowSpace;
            frameTable.AddChidren(view);

            // The table only grows here, so the scrollable area always reaches the newest child.
            if (frameTable.Height < view.Bottom)
                frameTable.Height = view.Bottom;
        }

        //和AddChidren一样，在最底部添加控件，但不往下间隙
        public void AddChidren2(View view)
        {
            // Unlike AddChidren, the view is placed flush at the lowest bottom and the spacing is
            // added to its own height instead; e.g. lastBottom 250, height 100, rowSpace 20 gives
            // Y 250 and height 120, bottom 370.
            InitFrameTable();
            int lastBottom = GetLocationMostLastViewBottom(frameTable);
            if (lastBottom != -1)
                view.Y = lastBottom;
            frameTable.AddChidren(view);

            if (rowSpace > 0)
                view.Height += rowSpace;

            if (frameTable.Height < view.Bottom)
                frameTable.Height = view.Bottom;
        }

        /// <summary>
        /// Fits any frame to its lowest child plus buttomSpace; an empty frame keeps its height.
        /// </summary>
        public void AdjustChidrenFrameHeight(FrameLayout frame, int buttomSpace)
        {
            int lastBottom = GetLocationMostLastViewBottom(frame);
            if (lastBottom != -1)
            {
                frame.Height = lastBottom + buttomSpace;
            }
        }

        /// <summary>
        /// Filler frame added by AdjustRealHeightByBottomButton; it is removed first here so it
        /// does not count as content when the table is measured again.
        /// </summary>
        FrameLayout frameBackTemp;
        public void AdjustTableHeight(int buttomSpace = 0)
        {
            if ((frameBackTemp != null) && (frameBackTemp.Parent != null))
            {
                frameBackTemp.RemoveFromParent();
            }

            // With children the table shrinks or grows to the content; with none it falls back to
            // this control's own height.
            int lastBottom = GetLocationMostLastViewBottom(frameTable);
            if (lastBottom != -1)
            {
                frameTable.Height = lastBottom + buttomSpace;
            }
            else
            {
                RecoverTableHeight();
            }
        }

        /// <summary>
        /// Fits the table to its content, then checks whether that content reaches the top of the
        /// bottom button. If it does, an empty filler is appended so the last rows can scroll clear
        /// of the button.
        /// </summary>
        public void AdjustRealHeightByBottomButton(int correctionsValue = 0)
        {
            AdjustTableHeight(0);

            // This button is never added to a view; it is built only to read its Yaxis.
            BottomClickButton frameRow = new BottomClickButton(907);
            if (frameRow.Yaxis < (frameTable.Height + correctionsValue))
            {
                // rowSpace is zeroed around the call so the filler sits flush under the content,
                // then restored for later adds.
                int tempSpace = rowSpace;
                rowSpace = 0;
                frameBackTemp = new FrameLayout();
                frameBackTemp.Height = ControlCommonResourse.BodyFrameHeight - frameRow.Yaxis + Application.GetRealHeight(23);
                AddChidren(frameBackTemp);
                rowSpace = tempSpace;
            }
        }

        public void RecoverTableHeight()
        {
            if (m_frameTable != null)
                m_frameTable.Height = this.Height;
        }

        /// <summary>
        /// Returns the largest Bottom among all children, or -1 for a null frame or a frame with no
        /// children.
        /// </summary>
        private int GetLocationMostLastViewBottom(FrameLayout frame)
        {
            int index = -1;
            if (frame == null)
                return index;

            for (int i = 0; i < frame.ChildrenCount; i++)
            {
                View view = frame.GetChildren(i);
                if (view.Bottom > index)
                {
                    index = view.Bottom;
                }
            }
            return index;
        }
    }

    /// <summary>
    /// Adds no behavior to FrameLayoutBase; it serves as the inner table above and as the base of
    /// VerificationCodeControl.
    /// </summary>
    public class NormalFrameLayout : FrameLayoutBase
    {
        public NormalFrameLayout()
        {

        }
    }

    //定义一个通用的checkbox控件，用于显示被选中情况
    public class DeviceSimpleSelectControl : FrameRowControl
    {
        /// <summary>
        /// Created only in InitControl; the select methods use it, so InitControl must run before
        /// IsSelected is set.
        /// </summary>
        private MostRightIconControl btnSelect;
        private StatuMode Statu;
        /// <summary>
        /// Looked up again from MainKeys on each access rather than cached.
        /// </summary>
        public CommonDevice device { get { return LocalDevice.Current.GetDevice(MainKeys); } }

        //是否包含勾选情况
        public bool IsSelected
        {
            get { return Statu == StatuMode.SELECT; }
            // Clearing is ignored while SelectCancel is false, which locks a selection in place;
            // selecting always applies.
            set
            {
                if (value == false)
                {
                    if (SelectCancel)
                    {
                        SetUnselectStatu();
                    }
                }
                else
                    SetSelectStatu();
            }
        }
        //是否可以取消选择
        public bool SelectCancel = true;

        /// <summary>
        /// With autoSelect the row toggles itself on click, through the IsSelected setter, so
        /// SelectCancel also applies to taps.
        /// </summary>
        public DeviceSimpleSelectControl(CommonDevice i_device, bool autoSelect, int i_ChidrenYaxis = 0) : base(i_ChidrenYaxis)
        {
            MainKeys = LocalDevice.Current.GetDeviceMainKeys(i_device);

            if (autoSelect)
            {
                ButtonClickEvent += delegate (object sender, MouseEventArgs e)
                {
                    IsSelected = (Statu == StatuMode.SELECT) ? false : true;
                };
            }
        }

        public void InitControl()
        {
            IconViewControl btnDevice = AddLeftIcon(81, null);
            LocalDevice.Current.SetDeviceIconToControl(btnDevice, device);
            string deviceName = LocalDevice.Current.GetDeviceEpointName(device);
            AddLeftCaption(deviceName, 850, true);
            // The tick icon starts hidden and its default image is the tick, so its visibility
            // alone shows the selection.
            btnSelect = AddMostRightEmptyIcon(58, 58);
            btnSelect.Visible = false;
            btnSelect.UnSelectedImagePath = "Item/ItemSelected.png";
        }

        private void SetSelectStatu()
        {
            // Repeated selects return early, so the icon and state change only on a real
            // transition.
            if (Statu == StatuMode.SELECT)
                return;

            btnSelect.Visible = true;
            Statu = StatuMode.SELECT;
        }

        private void SetUnselectStatu()
        {
            if (Statu == StatuMode.UN_SELECT)
                return;

            btnSelect.Visible = false;
            Statu = StatuMode.UN_SELECT;
        }
    }

    //右上角下拉菜单控件
    public class TopRightFloorMenuControl : FrameLayout
    {
        private VerticalListControl listView;
        private FrameRowControl oldRowFrame;
        private FrameLayout frameBack;

        /// <summary>
        /// RowCount is the total number of rows the caller will add; it caps the visible height and
        /// marks the last row, which gets no divider.
        /// </summary>
        private int RowCount;
        private int RowHeight = 150;
        private int RowWidth = 395;
        private string nowFloorId = string.Empty;

        /// <summary>
        /// Width type 1 gives 395 units and 2 gives 449; other values keep 395 but still go into
        /// the background image name.
        /// </summary>
        public TopRightFloorMenuControl(int i_RowCount, int i_widthType, string i_floorId, string titleText = null)
        {
            this.nowFloorId = i_floorId;

            RowCount = i_RowCount;
            if (i_widthType == 1)
            {
                RowWidth = 395;
            }
            else if (i_widthType == 2)
            {
                RowWidth = 449;
            }
            InitFormControl(titleText, i_widthType);
        }

        private void InitFormControl(string titleText, int i_widthType)
        {
            this.BackgroundColor = UserCenterColor.Current.DialogBackColor;
            // Any touch released on the dimmed overlay closes the whole menu.
            this.MouseUpEventHandler += delegate (object sender2, MouseEventArgs e2)
            {
                this.RemoveFromParent();
            };

            // The menu attaches itself to HomePage's last child, which must be a FrameLayout or
            // the cast throws.
            FrameLayout parent = (FrameLayout)HomePage.Instance.GetChildren(HomePage.Instance.ChildrenCount - 1);
            parent.AddChidren(this);

            // At most five rows are shown. A title adds one row when fewer than five are shown or
            // the menu is wide; e.g. RowCount 3 gives 4, RowCount 7 at width type 1 stays 5, and
            // at width type 2 becomes 6.
            int showCount = RowCount > 5 ? 5 : RowCount;
            if (titleText != null)
            {
                //如果行数不足5行或图标宽一点的时候自动增加一行，以显示标题
                if (showCount < 5 || i_widthType == 2)
                    showCount += 1;
            }

            frameBack = new FrameLayout();
            // Right-aligned: extra width moves the panel left; width 449 gives X of 662 − 54 = 608
            // units.
            frameBack.X = Application.GetRealWidth(662 - (RowWidth - 395));
            frameBack.Y = Application.GetRealHeight(161);
            frameBack.Width = Application.GetRealWidth(RowWidth);
            frameBack.Height = Application.GetRealHeight(RowHeight * showCount + 16);
            // The background image is chosen by width type and row count, e.g. type 2 with 6 rows
            // uses TopRightMenu2_6.png.
            frameBack.BackgroundImagePath = "MenuGroud/TopRightMenu" + i_widthType + "_" + showCount + ".png";
            this.AddChidren(frameBack);

            FrameLayout frameActive = new FrameLayout();
            // The 16-unit offset matches the extra 16 units added to frameBack's height.
            frameActive.Y = Application.GetRealHeight(16);
            frameActive.Height = Application.GetRealHeight(RowHeight * showCount);
            frameBack.AddChidren(frameActive);

            if (titleText != null)
            {
                NormalViewControl btnTitle = new NormalViewControl(frameBack.Width - Application.GetRealWidth(81), Application.GetRealHeight(58), false);
                btnTitle.X = Application.GetRealWidth(81);
                btnTitle.Y = Application.GetRealHeight(74);
                btnTitle.Text = titleText;
                frameActive.AddChidren(btnTitle);
            }

            listView = new VerticalListControl(0);
            //柔化边缘
            listView.Radius = Convert.ToUInt32(Application.GetRealHeight(17));
            if (titleText != null)
            {
                // With a title the list starts one row down and loses that row's height.
                listView.Y = Application.GetRealHeight(RowHeight);
                listView.Height = frameActive.Height - Application.GetRealHeight(RowHeight);
            }
            else
            {
                listView.Height = frameActive.Height;
            }
            frameActive.AddChidren(listView);
        }

        /// <summary>
        /// Appends one floor row. MainKeys holds its 1-based position, which SetRowSelectStatu uses
        /// to tell rows apart.
        /// </summary>
        public void AddRowMenu(string floorId, Action action, bool closeOnClick = true)
        {
            FrameRowControl rowFrame = new FrameRowControl(0);
            rowFrame.LeftOffset = Application.GetRealWidth(81) - ControlCommonResourse.XXLeft;
            rowFrame.Height = Application.GetRealHeight(RowHeight);
            listView.AddChidren(rowFrame);

            rowFrame.MainKeys = listView.ChildrenCount.ToString();
            IconViewControl btnIcon = rowFrame.AddLeftIcon(81, null);
            btnIcon.UnSelectedImagePath = "Floor/Floor.png";
            btnIcon.SelectedImagePath = "Floor/FloorSelected.png";
            string rowName = RenvetoResidenceLogic.Current.GetFloorNameById(floorId);
            NormalViewControl btnRowName = rowFrame.AddLeftCaption(rowName, RowWidth - 173, true);
            btnRowName.X = Application.GetRealWidth(173);
            // Only the row whose position equals RowCount gets no divider, so RowCount must match
            // the number of rows added.
            if (listView.ChildrenCount != RowCount)
            {
                NormalViewControl btnLine = rowFrame.AddBottomLine();
                btnLine.X = Application.GetRealWidth(81);
            }
            // The current floor's row starts highlighted and becomes the remembered row.
            if (this.nowFloorId == floorId)
            {
                SetRowSelectStatu(rowFrame, true);
                this.oldRowFrame = rowFrame;
            }
            else
            {
                btnIcon.IsSelected = false;
                btnRowName.TextColor = UserCenterColor.Current.TextGrayColor1;
            }
            // When the row reports itself selected it is highlighted, the previous row is cleared,
            // and it becomes the remembered row.
            rowFrame.SelectStatuEvent += delegate (bool statu)
            {
                if (statu)
                {
                    SetRowSelectStatu(rowFrame, true);
                    this.oldRowFrame = rowFrame;
                }
            };
            // The menu is removed before the action runs, unless closeOnClick is false.
            rowFrame.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                if (closeOnClick)
                {
                    this.RemoveFromParent();
                }
                action?.Invoke();
            };
        }

        private void SetRowSelectStatu(FrameRowControl frame, bool select)
        {
            // Child 0 is the icon and child 1 the caption, the order AddRowMenu adds them in; any
            // other layout makes these casts throw.
            IconViewControl btnIcon = (IconViewControl)frame.GetChildren(0);
            if (btnIcon != null)
            {
                btnIcon.IsSelected = select;
            }

            NormalViewControl btnText = (NormalViewControl)frame.GetChildren(1);
            if (btnText != null)
            {
                btnText.TextColor = select ? UserCenterColor.Current.TextColor1 : UserCenterColor.Current.TextGrayColor1;
                btnText.IsBold = select;
            }

            // Clears the previously remembered row. The inner call on that row stops here because
            // its keys match itself, so recursion goes only one level; callers then store the new
            // row.
            if (this.oldRowFrame != null)
            {
                if (this.oldRowFrame.MainKeys != frame.MainKeys)
                {
                    SetRowSelectStatu(oldRowFrame, false);
                }
            }
        }

        //重新设置这菜单的位置
        public void SetLocation(int XX = -1, int YY = -1)
        {
            // -1 leaves an axis unchanged; other values are raw pixels and are not scaled.
            if (XX != -1)
                this.frameBack.X = XX;

            if (YY != -1)
                this.frameBack.Y = YY;
        }
    }

    //六段式控件
    public class SceneFunctionSwitchControl : HorizontalScrolViewLayout
    {
        /// <summary>
        /// Receives the index of the newly selected tab.
        /// </summary>
        public Action<int> SelectTabEvent;
        /// <summary>
        /// Set before each change, so it holds the index that was active just before the last
        /// switch.
        /// </summary>
        public int OldSelectIndex = 0;   //上一次选择的索引，独立开关用到
        private int m_nowSelectIndex = 0;
        public int nowSelectIndex { get { return m_nowSelectIndex; } }

        private FrameLayoutStatuControl frameDefult;
        private List<NormalViewControl> listNameControl = new List<NormalViewControl>();
        private List<NormalViewControl> listLineControl = new List<NormalViewControl>();

        public SceneFunctionSwitchControl()
        {
            Height = Application.GetRealHeight(90);
        }

        /// <summary>
        /// An empty title list builds nothing. Each title is measured at text size 16 with one
        /// reused view, so every tab is wide enough for its selected, larger text.
        /// </summary>
        public void InitControl(List<string> listTitleText, int rightSpace = 0)
        {
            if (listTitleText.Count == 0) return;

            listNameControl.Clear();
            listLineControl.Clear();
            NormalViewControl textView = new NormalViewControl(10, 10, false);
            textView.TextSize = 16;
            for (int i = 0; i < listTitleText.Count; i++)
            {
                textView.Text = listTitleText[i];
                AddTitleTextControl(i, listTitleText[i], textView.GetRealWidthByText());
            }

            if (rightSpace > 0)
            {
                FrameLayout frameRight = new FrameLayout();
                frameRight.Width = Application.GetRealWidth(rightSpace);
                this.AddChidren(frameRight);
            }

            // A synthetic click with null args on the default tab applies its style and raises
            // SelectTabEvent once at load.
            frameDefult.ButtonClickEvent?.Invoke(null, null);
        }

        /// <summary>
        /// Each tab adds a spacer and then its frame, so tab i is child 2i+1 of the scroll view.
        /// </summary>
        private void AddTitleTextControl(int i_index, string titleText, int realWidth)
        {
            FrameLayout frameFirst = new FrameLayout();
            frameFirst.Width = Application.GetRealWidth(58);
            this.AddChidren(frameFirst);

            FrameLayoutStatuControl frameBack = new FrameLayoutStatuControl(0);
            frameBack.UseClickStatu = false;
            frameBack.Width = realWidth;
            this.AddChidren(frameBack);

            NormalViewControl btnName = new NormalViewControl(frameBack.Width, Application.GetRealHeight(63), false);
            btnName.Text = titleText;
            btnName.TextAlignment = TextAlignment.Center;
            if (m_nowSelectIndex == i_index)
            {
                frameDefult = frameBack;
                btnName.TextSize = 16;
                btnName.IsBold = true;
                btnName.TextColor = UserCenterColor.Current.TextColor2;
            }
            else
                btnName.TextColor = UserCenterColor.Current.TextGrayColor3;

            frameBack.AddChidren(btnName, ChidrenBindMode.BindEvent);
            listNameControl.Add(btnName);

            // The underline is 40 units wide and centered under the label: label center minus half
            // the line width.
            NormalViewControl btnLine = new NormalViewControl(40, 10, true);
            btnLine.Y = btnName.Bottom + Application.GetRealHeight(6);
            btnLine.X = btnName.X + btnName.Width / 2 - Application.GetRealWidth(40) / 2;
            // A radius of half the height gives the line rounded ends.
            btnLine.Radius = (uint)Application.GetRealHeight(10) / 2;
            btnLine.BackgroundColor = UserCenterColor.Current.TextOrangeColor;
            frameBack.AddChidren(btnLine, ChidrenBindMode.BindEvent);
            if (m_nowSelectIndex != i_index)
            {
                btnLine.Visible = false;
            }
            listLineControl.Add(btnLine);

            frameBack.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                // Taps on the tab already selected are ignored; calls with a null e, as at load,
                // go through to restyle and notify.
                if (m_nowSelectIndex == i_index && e != null)  //加载时没有传e
                    return;

                OldSelectIndex = m_nowSelectIndex;
                m_nowSelectIndex = i_index;
                btnName.TextSize = 16;
                btnName.TextColor = UserCenterColor.Current.TextColor2;
                btnName.IsBold = true;
                btnLine.Visible = true;
                // Every other tab goes back to size 14, plain, gray, with no underline.
                for (int i = 0; i < this.listNameControl.Count; i++)
                {
                    if (m_nowSelectIndex != i)
                    {
                        listNameControl[i].TextSize = 14;
                        listNameControl[i].IsBold = false;
                        listNameControl[i].TextColor = UserCenterColor.Current.TextGrayColor3;
                        listLineControl[i].Visible = false;
                    }
                }
                SelectTabEvent?.Invoke(i_index);
            };
        }

        /// <summary>
        /// The callback is cleared first so no event reaches a page after the tab strip is gone.
        /// </summary>
        public override void RemoveFromParent()
        {
            SelectTabEvent = null;

            if (this.Parent != null)
                base.RemoveFromParent();
        }

        public override void RemoveAll()
        {
            if (this.Parent != null)
                base.RemoveAll();
        }

        /// <summary>
        /// Once built and attached, the tab is scrolled into view (child 2·index+1) and clicked in
        /// code, and an index past the last tab is ignored. Before that, the index is only stored,
        /// so InitControl will pick it as the default.
        /// </summary>
        public void SetDefultIndex(int index)
        {
            if (frameDefult != null && frameDefult.Parent != null)
            {
                if (index < listNameControl.Count)
                {
                    ScrollToViewIndex(index * 2 + 1);
                    listNameControl[index].ButtonClickEvent(null, null);
                }
                    
            }
            else
                m_nowSelectIndex = index;
        }
    }

    public class SeekBarControl : DiyImageSeekBar
    {
        /// <summary>
        /// The first argument is 0 while dragging and 1 when the finger lifts; the second is the
        /// value.
        /// </summary>
        public Action<int, int> ProgressChangedEvent;

        //进度条可操作时的颜色
        private uint ProgressBarEnableColor = 0;
        public uint ProgressBarUnEnableColor = 4293454056u;

        private bool nowEnable = true;
        /// <summary>
        /// Unchanged values return early; a change toggles touch handling and swaps the bar between
        /// the enabled and disabled colors.
        /// </summary>
        public bool Enable
        {
            set
            {
                if (nowEnable == value)
                    return;

                nowEnable = value;
                IsClickable = value;
                if (value)
                {
                    base.ProgressBarColor = ProgressBarEnableColor;
                }
                else
                {
                    base.ProgressBarColor = ProgressBarUnEnableColor;
                }
            }
        }

        /// <summary>
        /// Hides the base property so that the color is also remembered for Enable.
        /// </summary>
        public uint ProgressBarColor
        {
            set
            {
                ProgressBarEnableColor = value;
                base.ProgressBarColor = value;
            }
        }

        /// <summary>
        /// The padding, maximum and minimum setters keep local copies because SetCustomText needs
        /// these values to place its label.
        /// </summary>
        private int m_SeekBarPadding = Application.GetRealWidth(20);
        public int SeekBarPadding
        {
            set
            {
                m_SeekBarPadding = value;
                base.SeekBarPadding = value;
            }
        }

        private int m_MaxValue;
        public int MaxValue
        {
            set
            {
                m_MaxValue = value;
                base.MaxValue = value;
            }
        }

        private int m_MinValue;
        public int MinValue
        {
            set
            {
                m_MinValue = value;
                base.MinValue = value;
            }
        }

        public SeekBarControl(int i_width = 962)
        {
            Width = Application.GetRealWidth(i_width);
            Height = Application.GetRealHeight(84);
            //设置圆形滑块的高度
            ThumbImageHeight = Application.GetRealHeight(84);
            ThumbImagePath = "Item/SeekBarIcon.png";
            //设置底层进度条背景颜色
            SeekBarViewHeight = Application.GetRealHeight(10);
            SeekBarBackgroundColor = 4294309365u;
            //关闭底部进度显示
            IsProgressTextShow = false;

            // Goes through the local setter, so m_MaxValue is also 100; m_MinValue stays 0 unless
            // set.
            MaxValue = 100;
            Gravity = Gravity.CenterHorizontal;

            OnProgressChangedEvent += MyProgressChangedEvent;
            OnStopTrackingTouchEvent += MyStopTrackingTouchEvent;
        }

        /// <summary>
        /// With no subscriber, the handler unsubscribes itself on the first event, so
        /// ProgressChangedEvent must be assigned before the bar is first moved or it will receive
        /// nothing.
        /// </summary>
        private void MyProgressChangedEvent(object sender, int value)
        {
            if (ProgressChangedEvent == null)
            {
                OnProgressChangedEvent -= MyProgressChangedEvent;
                return;
            }

            ProgressChangedEvent(0, value);
        }

        private void MyStopTrackingTouchEvent(object sender, int value)
        {
            if (ProgressChangedEvent == null)
            {
                OnStopTrackingTouchEvent -= MyStopTrackingTouchEvent;
                return;
            }

            ProgressChangedEvent(1, value);
        }

        /// <summary>
        /// Floating label above the thumb; it is added to this bar's Parent, not to the bar.
        /// </summary>
        NormalViewControl btnTopView = null;

        //显示和设置自定义文本图标
        public void ShowCustomTextView(int i_width,int textSize,uint textColor)
        {
            // Built only once; the bar must already be in a parent, since Parent is used directly.
            if (btnTopView != null)
                return;

            int topSpace = Application.GetRealHeight(60);
            btnTopView = new NormalViewControl(i_width, topSpace, false);
            btnTopView.TextColor = textColor;
            btnTopView.TextSize = textSize;
            btnTopView.TextAlignment = TextAlignment.Center;
            // The label is 60 units tall and sits 40 units above the bar's top edge, overlapping
            // the bar by 20.
            btnTopView.Y = this.Y - topSpace + Application.GetRealHeight(20);
            Parent.AddChidren(btnTopView);
        }

        /// <summary>
        /// Does nothing until ShowCustomTextView has run.
        /// </summary>
        public void SetCustomText(string i_text)
        {
            if (btnTopView == null)
                return;

            btnTopView.Text = i_text;
            // Centers the label over the thumb: X + padding + (Width − 2·padding)·(Progress −
            // Min)/(Max − Min) − labelWidth/2. E.g. X 0, padding 20, Width 1000, range 0–100,
            // Progress 25, label 100: 20 + 240 − 50 = 210.
            int xAxis = this.X + m_SeekBarPadding;
            int offsetValue = Progress - m_MinValue;  //计算偏移值
            if (offsetValue < 0)
                offsetValue = 0;
            // Max equal to Min makes this decimal division throw DivideByZeroException.
            decimal percent = offsetValue / (decimal)(m_MaxValue - m_MinValue);
            xAxis += (int)((this.Width - m_SeekBarPadding * 2) * percent);
            xAxis -= btnTopView.Width / 2;
            btnTopView.X = xAxis;
        }

        public override void RemoveFromParent()
        {
            ProgressChangedEvent = null;

            base.RemoveFromParent();
        }
    }

    /// <summary>
    /// One box per code character: typing moves focus forward, Delete on an empty box moves it
    /// back, and a full code pasted into any box is spread across all the boxes.
    /// </summary>
    public class VerificationCodeControl : NormalFrameLayout
    {
        //输入事件
        public Action<TextInputControl, string> TxtCodeChangeEvent;
        public Action<string> FinishInputEvent;
        //输入框内容是否加密
        public bool SecureTextEntry;

        //连接网关的验证码只能使用数字
        public bool NumberInputOnly = true;

        //验证码长度
        private int CodeLenth;
        private Dictionary<int, TextInputControl> dicCodeControls = new Dictionary<int, TextInputControl>();

        /// <summary>
        /// Width is n boxes of 115 plus n−1 gaps of 49; e.g. 6 boxes give 690 + 245 = 935 units,
        /// with each box 164 units (115 + 49) to the right of the previous one.
        /// </summary>
        public VerificationCodeControl(int i_CodeLenth)
        {
            CodeLenth = i_CodeLenth;

            Height = Application.GetRealHeight(104);
            Width = Application.GetRealWidth(i_CodeLenth * 115 + (i_CodeLenth - 1) * 49);
            Gravity = Gravity.CenterHorizontal;
        }

        /// <summary>
        /// SecureTextEntry and NumberInputOnly are read only here, so set them before this call;
        /// secure entry takes precedence over the number keyboard.
        /// </summary>
        public void InitControl()
        {
            for (int i = 0; i < CodeLenth; i++)
            {
                FrameLayout frameBack = new FrameLayout();
                frameBack.X = i * Application.GetRealWidth(164);
                frameBack.Width = Application.GetRealWidth(115);
                frameBack.Height = Application.GetRealHeight(104);
                frameBack.Radius = (uint)Application.GetRealHeight(17);
                frameBack.BorderWidth = 1;
                frameBack.BorderColor = UserCenterColor.Current.TextFrameColor;
                AddChidren(frameBack);

                TextInputControl txtView = new TextInputControl(frameBack.Width, frameBack.Height, false);
                if (SecureTextEntry)
                {
                    txtView.SecureTextEntry = true;
                }
                else if(NumberInputOnly)
                {
                    txtView.IsNumberKeyboardType = true;
                }
                // The box index is kept in Name and parsed back by the handlers to find the
                // neighboring boxes.
                txtView.Name = i.ToString();
                txtView.TextAlignment = TextAlignment.Center;
                frameBack.AddChidren(txtView);
                dicCodeControls[i] = txtView;

                txtView.FoucsChanged += TxtCode_FoucsChangedEvent;
                txtView.TextChangeEventHandler += TxtCode_TextChangeEvent;
                txtView.KeyEventAction += TxtCode_KeyEvent;
            }
        }

        /// <summary>
        /// The focused box gets the highlight border and its cursor moved to the end.
        /// </summary>
        private void TxtCode_FoucsChangedEvent(object sender, FocusEventArgs e)
        {
            TextInputControl nowView = (TextInputControl)sender;
            if (nowView.Parent == null)
                return;

            if (e.Focus)
            {
                nowView.Parent.BorderColor = UserCenterColor.Current.TextFrameSelectColor;

                nowView.SetSelectionEnd();
            }
            else
                nowView.Parent.BorderColor = UserCenterColor.Current.TextFrameColor;
        }

        private void TxtCode_TextChangeEvent(object sender, string textValue)
        {
            // Raised for every change, empty text included; an empty text (a deletion) stops here,
            // and moving back is handled by the key handler.
            TxtCodeChangeEvent?.Invoke((TextInputControl)sender, textValue);

            if (textValue == string.Empty)
                return;

            // A text as long as the whole code is treated as a full paste. Each character is
            // written to its own box with the handler detached so the writes do not re-enter; e.g.
            // "1234" into 4 boxes gives "1","2","3","4" and FinishInputEvent("1234").
            if (textValue.Length == CodeLenth)
            {
                //输入最后一个控件
                dicCodeControls[CodeLenth - 1].Foucs = true;
                dicCodeControls[CodeLenth - 1].SetSelectionEnd();

                //拆分正确拆分验证码，PS：直接资格输入最后一个会出现显示错位情况
                for (int i = 0; i < CodeLenth; i++)
                {
                    dicCodeControls[i].TextChangeEventHandler -= TxtCode_TextChangeEvent;
                    dicCodeControls[i].Text = textValue[i] + "";
                    dicCodeControls[i].TextChangeEventHandler += TxtCode_TextChangeEvent;
                }
                FinishInputEvent?.Invoke(textValue);
            }
            else
            {
                TextInputControl nowControl = (TextInputControl)sender;
                // Longer than one character but not the full code: only the first character is
                // kept, with the handler detached again.
                if (textValue.Length > 1)
                {
                    nowControl.TextChangeEventHandler -= TxtCode_TextChangeEvent;
                    nowControl.Text = nowControl.Text.Substring(0, 1);
                    nowControl.TextChangeEventHandler += TxtCode_TextChangeEvent;
                }
                //取下一个对象，不为空则自动跳转
                int index = Convert.ToInt32(nowControl.Name);
                // Focus moves to the next box if there is one. In the last box, all boxes are
                // joined and reported even if some are empty; e.g. "1","","3","4" reports "134".
                if (dicCodeControls.ContainsKey(index + 1))
                {
                    dicCodeControls[index + 1].Foucs = true;
                    dicCodeControls[index + 1].SetSelectionEnd();
                }
                else
                {
                    nowControl.SetSelectionEnd();

                    //判断全部没有输入完成，组合值并回调
                    string text = string.Empty;
                    for (int i = 0; i < CodeLenth; i++)
                    {
                        text += dicCodeControls[i].Text;
                    }
                    FinishInputEvent?.Invoke(text);
                }
            }
        }

        /// <summary>
        /// Only Delete on an empty box is handled, moving focus to the previous box; a box with
        /// text deletes normally.
        /// </summary>
        private void TxtCode_KeyEvent(object sender, string keysCode)
        {
            //当键盘删除键被按下时，自动把在前一个文本框中光标控制前一个控件，修改控件颜色，而不是点击它
            if (keysCode == "Del")
            {
                TextInputControl nowControl = (TextInputControl)sender;
                if (nowControl.Text == string.Empty)
                {
                    int index = Convert.ToInt32(nowControl.Name);
                    if (dicCodeControls.ContainsKey(index - 1))
                    {
                        dicCodeControls[index - 1].Foucs = true;
                        dicCodeControls[index - 1].SetSelectionEnd();
                    }
                }
            }
        }

        //设置首次获取焦点
        public void SetFocus()
        {
            if (dicCodeControls.Count > 0)
                dicCodeControls[0].Foucs = true;
        }

        //清除控件中的所有输入
        public void ClearInputValue()
        {
            // Boxes are cleared without firing the change handler, then focus returns to the first
            // box, so InitControl must have run.
            foreach (TextInputControl ctrText in dicCodeControls.Values)
            {
                ctrText.TextChangeEventHandler -= TxtCode_TextChangeEvent;
                ctrText.Text = string.Empty;
                ctrText.TextChangeEventHandler += TxtCode_TextChangeEvent;
            }
            dicCodeControls[0].Foucs = true;
        }

        /// <summary>
        /// Dictionary and callbacks are cleared before the children are removed, so no late events
        /// reach the page.
        /// </summary>
        public override void RemoveAll()
        {
            dicCodeControls.Clear();
            this.TxtCodeChangeEvent = null;
            this.FinishInputEvent = null;
            base.RemoveAll();
        }
    }

    /// <summary>
    /// Horizontal selector of either rooms or named device groups; which one depends on the
    /// constructor, and exactly one of listRoom and dicDevice is set.
    /// </summary>
    public class RoomDeviceGroupMenuControl : FrameLayout
    {
        public Action<Common.Room> SelectRoomEvent;
        public Action<List<CommonDevice>> SelectDeviceEvent;

        private List<Common.Room> listRoom;
        private Dictionary<string, List<CommonDevice>> dicDevice;

        FrameLayoutStatuControl oldFrameBack;
        NormalViewControl oldBtnText;
        /// <summary>
        /// For groups this walks the keys in enumeration order to the selected position and gives
        /// an empty string if none matches; for rooms it indexes listRoom directly, so a selection
        /// must exist.
        /// </summary>
        public string nowSelectKeys
        {
            get
            {
                if (dicDevice != null)
                {
                    int index = 0;
                    foreach (string key in dicDevice.Keys)
                    {
                        if (index == oldSelectIndex)
                        {
                            return key.ToString();
                        }
                        index++;
                    }
                    return string.Empty;
                }
                else
                    return listRoom[oldSelectIndex].Id;
            }
        }
        /// <summary>
        /// -1 until SetDefultIndex or InitControl picks an item; InitControl then defaults to the
        /// first item.
        /// </summary>
        private int oldSelectIndex = -1;

        public RoomDeviceGroupMenuControl(List<Common.Room> i_listRoom)
        {
            listRoom = i_listRoom;
            Height = Application.GetRealHeight(204);
        }

        public RoomDeviceGroupMenuControl(Dictionary<string, List<CommonDevice>> i_dicDevice)
        {
            dicDevice = i_dicDevice;
            Height = Application.GetRealHeight(204);
        }

        /// <summary>
        /// A leading spacer takes child 0, so the selected item is child index+1, which is where
        /// the strip scrolls at the end. Each label is measured at text size 12 with one reused
        /// button.
        /// </summary>
        public void InitControl()
        {
            HorizontalScrolViewLayout frameTable = new HorizontalScrolViewLayout();
            frameTable.Gravity = Gravity.CenterVertical;
            frameTable.Height = this.Height;
            this.AddChidren(frameTable);

            FrameLayout frameFirst = new FrameLayout();
            frameFirst.Height = this.Height;
            frameFirst.Width = ControlCommonResourse.XXLeft / 2;
            frameTable.AddChidren(frameFirst);

            ButtonBase btnText1 = new ButtonBase();
            btnText1.TextSize = 12;

            //以房间的形式加载控件
            if (listRoom != null)
            {
                for (int i = 0; i < listRoom.Count; i++)
                {
                    if (oldSelectIndex == -1)
                    {
                        oldSelectIndex = i;
                    }
                    btnText1.Text = listRoom[i].Name;
                    DoInitControl(frameTable, i.ToString(), i, listRoom[i].Name, btnText1.GetRealWidthByText());
                }
            }
            else
            {
                int index = 0;
                foreach (string key in dicDevice.Keys)
                {
                    if (oldSelectIndex == -1)
                    {
                        oldSelectIndex = index;
                    }
                    btnText1.Text = key.ToString();
                    DoInitControl(frameTable, key, index, btnText1.Text, btnText1.GetRealWidthByText());
                    index++;
                }
            }
            frameTable.ScrollToViewIndex(oldSelectIndex + 1);
        }

        private void DoInitControl(HorizontalScrolViewLayout scrolContr, string strKey, int index, string text, int textWidth)
        {
            int minWidth = Application.GetRealWidth(255);
            // Item width is the text width plus 47% of the item height, with a minimum of 255
            // units; short names all get the minimum width.
            int frameWidth = textWidth + (int)(Application.GetRealHeight(159) * 0.47);
            if (frameWidth < minWidth)
            {
                frameWidth = minWidth;
            }

            FrameLayoutStatuControl frameBack = new FrameLayoutStatuControl(0);
            frameBack.UseClickStatu = false;
            frameBack.Gravity = Gravity.Center;
            frameBack.Height = Application.GetRealHeight(159);
            frameBack.Width = frameWidth;
            // The preselected item starts highlighted and is remembered, so the first click has
            // something to restyle.
            if (oldSelectIndex == index)
            {
                frameBack.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                oldFrameBack = frameBack;
            }
            else
            {
                frameBack.BackgroundImagePath = "Item/RoomIconBackground.png";
            }
            scrolContr.AddChidren(frameBack);

            NormalViewControl btnText = new NormalViewControl(textWidth, frameBack.Height, false);
            btnText.Gravity = Gravity.CenterHorizontal;
            btnText.Text = text;
            btnText.TextSize = 12;
            btnText.TextAlignment = TextAlignment.Center;
            if (oldSelectIndex == index)
            {
                btnText.TextColor = UserCenterColor.Current.White;
                oldBtnText = btnText;
            }
            else
            {
                btnText.TextColor = UserCenterColor.Current.TextGrayColor1;
            }
            frameBack.AddChidren(btnText, ChidrenBindMode.BindEvent);

            // Taps on the current item are ignored. Otherwise styles swap between the new item and
            // the remembered one, and the event gets the group's devices, or the room whose index
            // is parsed from strKey.
            frameBack.ButtonClickEvent += delegate (object sender, MouseEventArgs e)
            {
                if (oldSelectIndex == index)
                    return;

                oldSelectIndex = index;
                frameBack.BackgroundImagePath = "Item/RoomIconBackgroundSelected.png";
                btnText.TextColor = UserCenterColor.Current.White;

                oldFrameBack.BackgroundImagePath = "Item/RoomIconBackground.png";
                oldBtnText.TextColor = UserCenterColor.Current.TextGrayColor1;

                oldFrameBack = frameBack;
                oldBtnText = btnText;
                if (dicDevice != null)
                    this.SelectDeviceEvent?.Invoke(dicDevice[strKey]);
                else if (listRoom != null)
                    this.SelectRoomEvent?.Invoke(listRoom[Convert.ToInt32(strKey)]);
            };
            // The preselected item raises its event while it is built, so subscribers must be
            // attached before InitControl.
            if (oldSelectIndex == index)
            {
                if (dicDevice != null)
                    this.SelectDeviceEvent?.Invoke(dicDevice[strKey]);
                else if (listRoom != null)
                    this.SelectRoomEvent?.Invoke(listRoom[Convert.ToInt32(strKey)]);
            }
        }

        /// <summary>
        /// Callbacks are cleared first so no selection event reaches a page after the control is
        /// gone.
        /// </summary>
        public override void RemoveFromParent()
        {
            SelectDeviceEvent = null;
            SelectRoomEvent = null;

            base.RemoveFromParent();
        }

        /// <summary>
        /// Only records the index, with no restyling or event, so it takes effect only before
        /// InitControl. Rooms are matched by Id and groups by key; an empty key or no match leaves
        /// the index unchanged.
        /// </summary>
        public void SetDefultIndex(string strKey)
        {
            if (this.listRoom != null)
            {
                for (int i = 0; i < listRoom.Count; i++)
                {
                    if (listRoom[i].Id == strKey)
                    {
                        //直接将索引赋值回调，不执行点击事件
                        this.oldSelectIndex = i;
                        return;
                    }
                }
            }
            else
            {
                if (strKey != string.Empty)
                {
                    int index = 0;
                    foreach (string key in dicDevice.Keys)
                    {
                        if (key == strKey)
                        {
                            //直接将索引赋值回调，不执行点击事件
                            this.oldSelectIndex = index;
                            return;
                        }
                        index += 1;
                    }
                }
            }
        }
    }
}
