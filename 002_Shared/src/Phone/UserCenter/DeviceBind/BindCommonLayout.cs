/*
 * Builds the shared chrome for the device-binding screens: a title bar with back arrow, a content
 * area below it, an optional floor picker, a rounded bottom sheet with Cancel/Finish, a reload
 * overlay and a hidden error-code reference. Callers add the pieces they need: TopFrameLayout
 * first, because MidFrameLayout positions itself from topFrameLayout's bottom edge. Caller code
 * talks to it through the public control fields and the ReLoadAction and ChooseFloorAction
 * callbacks, which the class invokes from button and row handlers. A long press on the title, then
 * on the dot it adds, leads through ErrroInfoLayout to a dialog that lists gateway error codes
 * from GetErrorList.
 */
using System;
using System.Collections.Generic;
using ZigBee.Device;
using Shared.Common;
using Shared.R;

namespace Shared.Phone.UserCenter.DeviceBind
{
    public class BindCommonLayout : FrameLayout
    {
        #region 控件
        /// <summary>
        /// Title bar strip; its height of 184 design units is also where midFrameLayout starts once
        /// MidFrameLayout runs.
        /// </summary>
        public FrameLayout topFrameLayout = new FrameLayout()
        {
            Height = Application.GetRealHeight(184),
            BackgroundColor = ZigbeeColor.Current.XMTopFrameLayout
        };
        /// <summary>
        /// Content area under the title bar; ShowReLoadView, BottomFrameLayout and the caller's own
        /// content are added into it.
        /// </summary>
        public FrameLayout midFrameLayout = new FrameLayout()
        {
            Height = Application.GetRealHeight(1741),
            BackgroundColor = ZigbeeColor.Current.XMMidFrameLayout,
        };
        /// <summary>
        /// Holds the title text and, when BindDownFrameLayout runs, the floor selector placed at X
        /// 619 inside it.
        /// </summary>
        public FrameLayout titleFrameLayout = new FrameLayout()
        {
            Y = Application.GetRealHeight(92),
            X = Application.GetRealWidth(161),
            Width = Application.GetRealWidth(919),
            Height = Application.GetRealHeight(69),
        };
        public Button btnTitle = new Button()
        {
            TextAlignment = TextAlignment.CenterLeft,
            TextColor = ZigbeeColor.Current.XMTopTitleText,
            Width = Application.GetRealWidth(919),
            Height = Application.GetRealWidth(69),
            TextSize = 17,
            IsBold = true,
        };
        /// <summary>
        /// Tap area on the left of the title bar that holds btnBack; only its width is set, and no
        /// click handler is attached in this class.
        /// </summary>
        public FrameLayout btnBackFrameLayout = new FrameLayout()
        {
            Width = Application.GetRealWidth(116),
        };
        public Button btnBack = new Button()
        {
            Height = Application.GetRealHeight(51),
            Width = Application.GetRealWidth(30),
            X = Application.GetRealWidth(58),
            Y = Application.GetRealHeight(98),
            UnSelectedImagePath = "DoorLock/Left.png",
        };
        /// <summary>
        /// One-pixel divider drawn at the bottom of the 184-high title bar.
        /// </summary>
        public Button btnTitleLine = new Button()
        {
            Y = Application.GetRealHeight(181),
            Height = 1,
            BackgroundColor = ZigbeeColor.Current.XMTitleLine
        };
        /// <summary>
        /// Mostly transparent black layer meant to sit behind the bottom sheet;
        /// BottomRadiusFrameLayout fills it but never attaches it, so the caller adds it.
        /// </summary>
        public FrameLayout shadowRadiusFrameLayout = new FrameLayout()
        {
            BackgroundColor = 0x0f000000
        };
        /// <summary>
        /// White bottom sheet inside shadowRadiusFrameLayout, starting at Y 930;
        /// BottomRadiusFrameLayout rounds its top corners and adds the Cancel, title and Finish
        /// buttons plus the separator line.
        /// </summary>
        public FrameLayout bottomRadiusFrameLayout = new FrameLayout()
        {
            Height = Application.GetRealHeight(806),
            Y = Application.GetRealHeight(930),
            BackgroundColor = ZigbeeColor.Current.XMWhite,
        };
        public Button btnCancel = new Button()
        {
            X = Application.GetRealWidth(81),
            Y = Application.GetRealHeight(40),
            Height = Application.GetRealHeight(58),
            Width = Application.GetRealWidth(101),
            Text = Language.StringByID(MyInternationalizationString.Cancel),
            TextColor = ZigbeeColor.Current.XMGray3,
            TextSize = 14,
        };
        public Button btnBottomTitle = new Button()
        {
            X = Application.GetRealWidth(396),
            Y = Application.GetRealHeight(35),
            Height = Application.GetRealHeight(63),
            Width = Application.GetRealWidth(284),
            Text = Language.StringByID(MyInternationalizationString.MatchPerson),
            TextColor = ZigbeeColor.Current.XMBlack,
            TextSize = 16,
        };
        public Button btnFinish = new Button()
        {
            X = Application.GetRealWidth(919),
            Y = Application.GetRealHeight(40),
            Height = Application.GetRealHeight(58),
            Width = Application.GetRealWidth(101),
            Text = Language.StringByID(MyInternationalizationString.Complete),
            TextColor = ZigbeeColor.Current.XMOrange,
            TextSize =14
        };
        /// <summary>
        /// Separator under the sheet's button row, at Y 138, just below the buttons that end near
        /// 98.
        /// </summary>
        public Button line = new Button()
        {
            Y = Application.GetRealHeight(138),
            Height = 1,
            BackgroundColor = ZigbeeColor.Current.XMRowLine,
        };

        #endregion

        #region 方法
        public Action FloorAction;

        /// <summary>
        /// Attaches the title bar to this layout and sets its text; the frameLayout argument is not
        /// used. On a long press of the title a small 6x6 black dot appears, centred in a new
        /// 400-wide frame inside titleFrameLayout; a long press on that frame opens the error-code
        /// entry box and removes the frame. Each long press on the title adds another frame with
        /// its dot.
        /// </summary>
        public void TopFrameLayout(FrameLayout frameLayout, string titleText)
        {
            this.AddChidren(topFrameLayout);
            topFrameLayout.AddChidren(btnBackFrameLayout);
            topFrameLayout.AddChidren(titleFrameLayout);
            topFrameLayout.AddChidren(btnTitleLine);

            btnBackFrameLayout.AddChidren(btnBack);
            titleFrameLayout.AddChidren(btnTitle);
            btnTitle.Text = titleText;
            btnTitle.MouseLongEventHandler = (sender, e) =>
            {
                var f1 = new FrameLayout()
                {
                    Width = Application.GetRealWidth(400),
                    Gravity =Gravity.CenterHorizontal,
                };
                titleFrameLayout.AddChidren(f1);
                var b = new Button()
                {
                    Width = Application.GetRealWidth(6),
                    Height = Application.GetRealHeight(6),
                    Radius = (uint)(Application.GetRealWidth(3)),
                    BackgroundColor = 0xff000000,
                };
                f1.AddChidren(b);
                f1.MouseLongEventHandler += (sender1, e1) =>
                {
                    // Passing this puts the password-style EditText on the whole layout rather
                    // than inside the title frame.
                    ErrroInfoLayout(this);
                    f1.RemoveFromParent();
                };
            };
        }

        public void MidFrameLayout(FrameLayout frameLayout)
        {
            // Reads topFrameLayout's Bottom, so the content area starts right under the title bar
            // (184 design units down).
            midFrameLayout.Y = topFrameLayout.Bottom;
            this.AddChidren(midFrameLayout);
        }

        /// <summary>
        /// Adds a fresh white panel to midFrameLayout at Y 978, 756 high; it is a local, so each
        /// call stacks another panel and the caller gets no reference to it.
        /// </summary>
        public void BottomFrameLayout(FrameLayout frameLayout)
        {
            var bottomFrameLayout = new FrameLayout()
            {
                Height = Application.GetRealHeight(756),
                Y = Application.GetRealHeight(978),
                BackgroundColor = ZigbeeColor.Current.XMWhite,
            };
            midFrameLayout.AddChidren(bottomFrameLayout);
        }

        public void BottomRadiusFrameLayout(FrameLayout frameLayout)
        {
            shadowRadiusFrameLayout.AddChidren(bottomRadiusFrameLayout);
            // Only the two top corners get the 58-unit radius, so the sheet looks rounded where it
            // meets the content above and square at the screen edge.
            bottomRadiusFrameLayout.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerTopRight);
            bottomRadiusFrameLayout.AddChidren(btnCancel);
            bottomRadiusFrameLayout.AddChidren(btnBottomTitle);
            bottomRadiusFrameLayout.AddChidren(btnFinish);
            bottomRadiusFrameLayout.AddChidren(line);
        }

        /// <summary>
        /// Run once when the reload button is pressed, then cleared.
        /// </summary>
        public Action ReLoadAction;
        /// <summary>
        /// Covers midFrameLayout with a white overlay holding a single centred reload button; the
        /// overlay is not removed here, and its "ReLoadView" tag marks it among midFrameLayout's
        /// children.
        /// </summary>
        public void ShowReLoadView()
        {
            var FrameLayout = new FrameLayout();
            FrameLayout.BackgroundColor = UserCenterColor.Current.White;
            FrameLayout.Tag = "ReLoadView";
            midFrameLayout.AddChidren(FrameLayout);

            var btnConfirm = new BottomClickButton(907);
            btnConfirm.Gravity = Gravity.Center;
            btnConfirm.TextID = MyInternationalizationString.uDoReload;
            FrameLayout.AddChidren(btnConfirm);

            btnConfirm.ButtonClickEvent += (sender, e) =>
            {
                // Setting ReLoadAction to null after the call makes repeated taps do nothing until
                // the caller assigns a new action, so one reload starts per assignment.
                ReLoadAction?.Invoke();
                ReLoadAction = null;
            };
        }

        /// <summary>
        /// Builds the floor selector in the title bar: a right-aligned text button plus a
        /// down-arrow area, both opening the floor side panel. btnFloorText is passed by ref so the
        /// caller receives the created button and can write the current floor name into it later.
        /// </summary>
        public void BindDownFrameLayout(FrameLayout frameLayout,Panel curControlDev, Dictionary<string, string> dicFloorList,ref Button btnFloorText)
        {
            var downFrameLayout = new FrameLayout()
            {
                X = Application.GetRealWidth(619),
            };
            titleFrameLayout.AddChidren(downFrameLayout);
            btnFloorText = new Button()
            {
                Width = Application.GetRealWidth(173),
                TextColor = ZigbeeColor.Current.XMBlack,
                TextSize = 14,
                IsBold = true,
                TextAlignment = TextAlignment.CenterRight
            };
            downFrameLayout.AddChidren(btnFloorText);
            var down = new FrameLayout()
            {
                Width = Application.GetMinReal(127),
                X = Application.GetRealWidth(173),
            };
            downFrameLayout.AddChidren(down);
            var btnDownText = new Button()
            {
                Height = Application.GetMinReal(69),
                Width = Application.GetMinReal(69),
                UnSelectedImagePath = "BindPic/BindDown.png",
                Gravity = Gravity.CenterVertical,
            };
            down.AddChidren(btnDownText);
            // A null dictionary is swapped for an empty one inside this closure, so the side panel
            // still opens and ends up with height 0 and no rows.
            EventHandler<MouseEventArgs> ChooseFloor = (sender, e) =>
            {
                if (dicFloorList == null) {
                    dicFloorList = new Dictionary<string, string>();
                }
                SideslipFramelayout(curControlDev, dicFloorList);
            };
            // Both the arrow image and its surrounding frame react, which widens the touch target
            // beyond the 69-unit icon.
            btnDownText.MouseDownEventHandler += ChooseFloor;
            down.MouseDownEventHandler += ChooseFloor;
            // Visibility depends on the home's floor configuration, not on dicFloorList: with no
            // configured floors the width of 0 hides the selector, otherwise it is 300 wide,
            // enough for the 173-wide text and the arrow area at 173.
            if (Config.Instance.Home.FloorDics.Count == 0)
            {
                downFrameLayout.Width = 0;
            }
            else
            {
                downFrameLayout.Width = Application.GetRealWidth(300);
            }
        }

        /// <summary>
        /// Invoked with the chosen floor id and that row's text button after the user picks a floor
        /// other than the current one.
        /// </summary>
        public Action<string, Button> ChooseFloorAction;
        /// <summary>
        /// Opens a dialog with a transparent full-screen background; releasing on the background
        /// closes it. One row per key of dicFloorList shows the floor name, and the row matching
        /// curControlDev.currentSelectFloorId starts highlighted.
        /// </summary>
        private void SideslipFramelayout(Panel curControlDev,Dictionary<string, string> dicFloorList)
        {
            Dialog dialog = new Dialog();
            dialog.Show();
            var BGFrameLayout = new FrameLayout()
            {
                BackgroundColor = 0x00000000,
            };
            dialog.AddChidren(BGFrameLayout);
            BGFrameLayout.MouseUpEventHandler += (sender11, e11) =>
            {
                dialog.Close();
            };
            var SideslipFramelayout = new FrameLayout()
            {
                Width = Application.GetMinReal(449),
                Y = Application.GetRealHeight(161),
                X = Application.GetRealWidth(596),
                BackgroundImagePath = "DoorLock/SideslipPic.png",
            };
            BGFrameLayout.AddChidren(SideslipFramelayout);
            var chooseMethodText = new Button()
            {
                Width = Application.GetRealWidth(200),
                Height = Application.GetRealHeight(58),
                X = Application.GetRealWidth(81),
                Y = Application.GetRealHeight(81),
                TextColor = ZigbeeColor.Current.XMBlack,
                TextSize = 14,
                IsBold = true,
                TextAlignment = TextAlignment.CenterLeft,
                TextID = MyInternationalizationString.SelectFloor
            };
            SideslipFramelayout.AddChidren(chooseMethodText);
            var _verticalScrolViewLayout = new VerticalScrolViewLayout()
            {
                Y = chooseMethodText.Bottom + Application.GetRealHeight(45),
                Height = Application.GetRealHeight(600),
            };
            SideslipFramelayout.AddChidren(_verticalScrolViewLayout);
            // These two locals are shared by every row handler created in this call, so tapping
            // one row can reset the colour of the previously tapped row; they start null each time
            // the panel opens.
            Button oldbutton = null;
            Button oldbuttonText = null;
            int Count = 0;
            foreach (var floorId in dicFloorList.Keys)
            {
                var rowLayout = new RowLayout()
                {
                    Height = Application.GetRealHeight(152),
                    LineColor = ZigbeeColor.Current.XMRowLine,
                    X = Application.GetRealWidth(81),
                };
                _verticalScrolViewLayout.AddChidren(rowLayout);

                var btnMethod = new Button()
                {
                    Width = Application.GetMinReal(81),
                    Height = Application.GetMinReal(81),
                    UnSelectedImagePath = "Floor/Floor.png",
                    SelectedImagePath = "Floor/FloorSelected.png",
                    Gravity = Gravity.CenterVertical,
                };
                rowLayout.AddChidren(btnMethod);
                var btnMethodText = new Button()
                {
                    Width = Application.GetRealWidth(311),
                    Height = Application.GetRealHeight(58),
                    X = Application.GetRealWidth(92),
                    Gravity = Gravity.CenterVertical,
                    TextColor = ZigbeeColor.Current.XMGray3,
                    TextSize = 14,
                    TextAlignment = TextAlignment.CenterLeft,
                    Text = dicFloorList[floorId],
                };
                rowLayout.AddChidren(btnMethodText);
                // Highlights the current floor's icon and darkens its text so the user sees the
                // present choice before tapping.
                if (curControlDev.currentSelectFloorId == floorId)
                {
                    btnMethod.IsSelected = true;
                    btnMethod.IsBold = true;
                    btnMethodText.TextColor = ZigbeeColor.Current.XMBlack;
                }
                // The same handler is attached to the icon, the row and the text so a release
                // anywhere on the row counts.
                EventHandler<MouseEventArgs> MouseUp = (sender, e) =>
                {
                    // Tapping the already current floor returns early, leaving the dialog open and
                    // skipping ChooseFloorAction.
                    if (curControlDev.currentSelectFloorId == floorId)
                    {
                        return;
                    }
                    else
                    {
                        // The new id is written to the panel before the callback runs, so
                        // ChooseFloorAction sees currentSelectFloorId already updated.
                        curControlDev.currentSelectFloorId = floorId;
                    }
                    if (!btnMethodText.IsSelected)
                    {
                        //判断当前点击的控件是否是已经选中的状态
                        if (oldbutton != null)
                        {
                            oldbutton.IsSelected = false;
                        }
                        if (oldbuttonText != null)
                        {
                            oldbuttonText.TextColor = ZigbeeColor.Current.XMGray3;
                        }
                        oldbutton = btnMethodText;
                        oldbuttonText = btnMethodText;
                        btnMethodText.IsSelected = true;
                        oldbuttonText.TextColor = ZigbeeColor.Current.XMBlack;
                        oldbuttonText.IsBold = true;
                    }
                    // The dialog closes before the callback, so any UI the callback opens is not
                    // covered by this panel.
                    dialog.Close();
                    if (ChooseFloorAction != null)
                    {
                        ChooseFloorAction(floorId, btnMethodText);
                    }
                };
                btnMethod.MouseUpEventHandler += MouseUp;
                rowLayout.MouseUpEventHandler += MouseUp;
                btnMethodText.MouseUpEventHandler += MouseUp;
                Count = Count + 1;
            }
            // Panel height follows the row count: no rows gives 0, one to four rows give 180 plus
            // 150 per row (3 floors: 180 + 3 × 150 = 630 design units), and five or more cap it at
            // 780 while the 600-high scroll view lets the rest scroll.
            if (Count == 0)
            {
                SideslipFramelayout.Height = 0;
            }
            else if (Count <= 4 && Count > 0)
            {
                SideslipFramelayout.Height = Application.GetRealHeight(180)+(Count) * Application.GetRealHeight(150);
            }
            else
            {
                SideslipFramelayout.Height = Application.GetMinReal(780);
            }
        }

        /// <summary>
        /// Places an EditText prefilled with "Bind" on frameLayout. When the editor's enter action
        /// fires and the text still reads "Bind", the box is removed and a full-screen dialog lists
        /// the error codes from GetErrorList; any other text leaves the box in place and shows
        /// nothing.
        /// </summary>
        public void ErrroInfoLayout(FrameLayout frameLayout)
        {
            var editText = new EditText()
            {
                Width = Application.GetRealWidth(800),
                Height = Application.GetMinReal(100),
                Text = "Bind",
                TextAlignment = TextAlignment.Center,
                TextSize = 12,
                Gravity = Gravity.Center,
                Radius = 10,
                BorderColor = 0x00ffff00,
                BorderWidth = 5,
                BackgroundColor = 0xff000000,
            };
            frameLayout.AddChidren(editText);
            Action<View> EditorEnterAction = (obj) =>
            {
                if (editText.Text == "Bind")
                {
                    editText.RemoveFromParent();
                    // Tapping the black background, the header label or the close button each
                    // closes the dialog.
                    Dialog dialog = new Dialog();
                    dialog.Show();
                    FrameLayout frameLayoutA = new FrameLayout()
                    {
                        BackgroundColor = 0xff000000,
                    };
                    dialog.AddChidren(frameLayoutA);
                    frameLayoutA.MouseUpEventHandler += (sender11, e11) =>
                    {
                        dialog.Close();
                    };
                    FrameLayout frameLayoutB = new FrameLayout()
                    {
                        BackgroundColor = 0xff2f2f2f,
                        Height = Application.GetMinReal(80),
                        Y = Application.GetMinReal(80)
                    };
                    dialog.AddChidren(frameLayoutB);
                    var lab = new Button()
                    {
                        Width = Application.GetRealWidth(880),
                        Text = "Search Error Infomation",
                        TextAlignment = TextAlignment.Center,
                        TextSize = 12,
                        IsBold = true
                    };
                    frameLayoutB.AddChidren(lab);
                    lab.MouseUpEventHandler += (sender11, e11) =>
                    {
                        dialog.Close();
                    };
                    var btnclose = new Button()
                    {
                        Height = Application.GetMinReal(80),
                        Width = Application.GetRealWidth(200),
                        X = Application.GetRealWidth(880),
                        Text = "关闭",
                        TextAlignment = TextAlignment.CenterLeft,
                        TextSize = 12,
                        Radius = 5
                    };
                    frameLayoutB.AddChidren(btnclose);
                    btnclose.MouseUpEventHandler += (sender11, e11) =>
                    {
                        dialog.Close();
                    };
                    
                    // Scroll list starts under the 80-high header bar and holds one row per error
                    // entry.
                    VerticalScrolViewLayout _verticalScrolViewLayout = new VerticalScrolViewLayout()
                    {
                        BackgroundColor = 0xff2f2f2f,
                        Y = frameLayoutB.Bottom,
                        Height = Application.GetRealHeight(1710)
                    };
                    frameLayoutA.AddChidren(_verticalScrolViewLayout);
                    List<string> InfoArray = GetErrorList();
                    for (int i = 0; i < InfoArray.Count; i++)
                    {
                        string layoutcontent = InfoArray[i];
                        // Splitting on "[0]" with empty parts dropped turns "5001:[0]text" into
                        // ["5001:", "text"]; the code part goes on the left and the description on
                        // the right.
                        string[] SplitArray = layoutcontent.Split(new string[] { "[0]" }, StringSplitOptions.RemoveEmptyEntries);
                        RowLayout tabItem = new RowLayout()
                        {
                            Height = Application.GetRealHeight(90),
                        };
                        _verticalScrolViewLayout.AddChidren(tabItem);
                        var lbll = new Button()
                        {
                            Height = Application.GetMinReal(80),
                            Width = Application.GetRealWidth(200),
                            X = Application.GetRealWidth(5),
                            TextAlignment = TextAlignment.CenterLeft,
                            TextSize = 10,
                            Text = SplitArray[0],
                            IsBold = true
                        };
                        tabItem.AddChidren(lbll);
                        var label = new Button()
                        {
                            Height = Application.GetMinReal(80),
                            TextAlignment = TextAlignment.CenterLeft,
                            TextSize = 8,
                            X = lbll.Right,
                            Text = SplitArray[1],
                        };
                        tabItem.AddChidren(label);
                        // Entries with a second "[0]" yield three parts, e.g. "5003_1:[0]A[0]B"
                        // gives ["5003_1:", "A", "B"]; the row is then split into two 45-high
                        // lines, the second at Y 45. Parts past index 2 are not shown.
                        if (SplitArray.Length>2)
                        {
                            label.Height = Application.GetRealHeight(45);
                            var label1 = new Button()
                            {
                                X = lbll.Right,
                                Y = Application.GetRealHeight(45),
                                Height = Application.GetRealHeight(45),
                                Text = SplitArray[2],
                                TextAlignment = TextAlignment.CenterLeft,
                                TextSize = 8,
                            };
                            tabItem.AddChidren(label1);
                        }
                    }
                }
            };
            editText.EditorEnterAction += EditorEnterAction;
        }

        /// <summary>
        /// Returns a fresh list of gateway error entries each call. Each entry is a code (command
        /// number, optionally with a suffix such as _1 or _switch), a colon, then "[0]"-separated
        /// description text that ErrroInfoLayout splits into columns and lines.
        /// </summary>
        private List<string> GetErrorList()
        {
            List<string> InfoArray = new List<string>();
            InfoArray.Add("0003:[0]获取按键支持的功能时,网关没回【 透传命令：0003 】");
            InfoArray.Add("0003_switch:[0]获取开关具体类型时(私有功能第三级别),网关没回【透传命令：0003】");
            InfoArray.Add("0003_dimmer:[0]获取调光具体类型时(私有功能第三级别),网关没回【透传命令：0003】");
            InfoArray.Add("0003_curtain:[0]获取调光具体类型时(私有功能第三级别),网关没回【透传命令：0003】");
            InfoArray.Add("108_ 6533:[0]读取面板的配置信息时,网关没回【命令108，属性6533】");
            InfoArray.Add("120_ 6533:[0]配置面板功能时,网关没回【命令120，属性6533】");
            InfoArray.Add("5001:[0]设备绑定时,网关没回【命令5001】");
            InfoArray.Add("5001_1:[0]设备添加绑定目标时,网关绑定目标失败，绑定设备目标有漏掉【命令5001】");
            InfoArray.Add("5001_2:[0]设备添加绑定目标时,网关回复未知错误【命令5001】");
            InfoArray.Add("5003:[0]删除设备时,网关没回【命令5003】");
            // Entries from here on carry a second "[0]", which makes their rows show the
            // description on two lines.
            InfoArray.Add("5003_1:[0]当绑定空目标，发删除已经存在按键的目标时，[0]网关没回【命令5003】");
            InfoArray.Add("5003_2:[0]当绑定空目标，发删除已经存在按键的目标时，[0]按键回复错误结果【命令5003】");
            InfoArray.Add("5003_3:[0]当绑定空目标，发删除已经存在按键的目标时，[0]按键结果是空，网关回复错误结果【命令5003】");
            InfoArray.Add("5003_4:[0]更换目标时，发删除按键旧的目标时，按键结果是空，[0]网关回复错误结果【命令5003】");
            InfoArray.Add("5003_5:[0]更换目标时，发删除按键旧的目标时，[0]按键回复错误结果【命令5003】");
            InfoArray.Add("5003_6:[0]更换目标时，发删除按键旧的目标时，按键结果是空，[0]网关回复错误结果【命令5003】");
            InfoArray.Add("5003_7:[0]更换目标时，发删除按键旧的目标时，旧的同种类型的目标没有删除完，[0]不能绑定新的目标【命令5003】");
            InfoArray.Add("5003_8:[0]删除单个设备，网关回复的结果是失败的【命令5003】");
            InfoArray.Add("5003_9:[0]删除单个设备，网关回复错误单结果【命令5003】");
            InfoArray.Add("5006:[0]删除按键所有绑定表时,网关没回【命令5006】");
            InfoArray.Add("5007:[0]获取按键绑定表时, 网关没回【命令5007】");
            InfoArray.Add("5007_1:[0]获取按键绑定表时,网关没回,结果是[0]获取多功能面板的目标个数不全【命令5007】");
            InfoArray.Add("5007_2:[0]获取按键绑定的温度传感器失败【命令5007】");
            InfoArray.Add("5007_3:[0]获取按键绑定的湿度度传感器失败【命令5007】");
            InfoArray.Add("5020:[0]一对一绑定设备时,网关没回【命令5020】");
            InfoArray.Add("5020_1:[0]一对一绑定，设备添加绑定目标时,[0]网关绑定目标失败，绑定设备不存在【命令5020】");
            InfoArray.Add("5020_2:[0]一对一绑定，设备添加绑定目标时,网关绑定目标失败，[0]绑定未知，可能是等待节点设备回复【命令5020】");
            return InfoArray;
        }

        #endregion
    }
}
