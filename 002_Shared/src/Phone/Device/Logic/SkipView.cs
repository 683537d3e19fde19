/*
 * Builds the automation list screen and the entry points for creating logic, and wraps the gateway
 * logic requests used for door locks. ShowAutotionView lays out a header with a template switch, a
 * template strip that opens and closes, and a pull-to-refresh list. Read fills the shared
 * Shared.Common.Logic.LogicList from the gateway when If_once allows it, then Automationview
 * redraws one swipeable row per logic, and StatusColor draws each row's week text and action-type
 * icons. Edits, deletes and template toggles change LogicList or the layout and then call
 * Automationview again, which clears and rebuilds the whole list. The lock helpers query ids by
 * logic type, fetch each logic and match it to a lock through ExistLogic, using the Option4
 * address in the logic's accounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Shared.Phone.Device.Logic
{
    /// <summary>
    /// Every member here is static, so screens call it through the type and all of them share the
    /// same If_once, selectedRow and list state.
    /// </summary>
    public class SkipView : FrameLayout
    {
        /// <summary>
        /// Gate for Read: while it is true and LogicList is empty, Read fetches from the gateway
        /// and sets it to false. A pull-to-refresh sets it back to true. It starts true so that the
        /// first Read loads.
        /// </summary>
        public static bool If_once = true;
        /// <summary>
        /// Holds the row whose swipe menu was opened last, so that opening another row's menu can
        /// close this one. The placeholder has Tag "0", and Automationview numbers its rows from
        /// "1". So the first real row to open its menu never matches it, and HideMenu is called on
        /// the placeholder.
        /// </summary>
        private static  RowLayout selectedRow = new RowLayout()
        {
            Tag = "0"
        };
        /// <summary>
        /// Opens the creation page for the kind of logic named by intvalue, compared against
        /// EnumLogicType. Any other value does nothing. Each branch sets shared static state before
        /// it pushes a page onto HomePage and adds one to PageIndex, because the new page reads
        /// that state. The method is async but awaits nothing, so it runs to the end at once.
        /// </summary>
        public async static void SkipAddLogic(int intvalue,ZigBee.Device.DoorLock doorLock = null,Shared.Phone.UserCenter.MemberInfoRes accountObj = null) {
            switch (intvalue)
            {
                case (int)Shared.Common.EnumLogicType.NormalAutomation:
                    // A new CurrentLogic makes AddLogicPage start from an empty logic: enabled,
                    // LogicType 0, and named with the default automation text.
                    Shared.Common.Logic.CurrentLogic = new Shared.Common.Logic ();
                    Shared.Common.Logic.CurrentLogic.IsEnable = 1;
                    Shared.Common.Logic.CurrentLogic.LogicType = 0;
                    Shared.Common.Logic.CurrentLogic.LogicName = Language.StringByID(R.MyInternationalizationString.automation1);
                    var addModifyPage = new AddLogicPage();
                    Shared.Phone.UserView.HomePage.Instance.AddChidren(addModifyPage);
                    Shared.Phone.UserView.HomePage.Instance.PageIndex += 1;
                    addModifyPage.Show();
                    break;
                case (int)Shared.Common.EnumLogicType.LockLogic:
                    // Send.UserMemberInfoRes and Send.CurrentDoorLock are static fields that the
                    // lock logic pages read. A null argument is replaced with an empty object, so
                    // those fields are never left null by this branch.
                    Shared.Phone.Device.Logic.Send.UserMemberInfoRes = accountObj;
                    Phone.Device.Logic.Send.CurrentDoorLock = doorLock;
                    if (accountObj == null) {
                        Shared.Phone.Device.Logic.Send.UserMemberInfoRes = new Shared.Phone.UserCenter.MemberInfoRes();
                    }
                    if(doorLock == null) {
                        Shared.Phone.Device.Logic.Send.CurrentDoorLock = new ZigBee.Device.DoorLock();
                    }
                    // The list was just cleared, so the count check holds. LogicDviceList then
                    // holds exactly the devices that LocalDevice.Current.listAllDevice has at this
                    // moment.
                    Shared.Common.Logic.LogicDviceList.Clear();
                    if (Shared.Common.Logic.LogicDviceList.Count == 0) {
                        Shared.Common.Logic.LogicDviceList.AddRange(Shared.Common.LocalDevice.Current.listAllDevice.ToArray());
                    }
                    var lockLogic = new DoorLockLogic.LockLogicList();
                    Shared.Phone.UserView.HomePage.Instance.AddChidren(lockLogic);
                    Shared.Phone.UserView.HomePage.Instance.PageIndex += 1;
                    lockLogic.Show();
                    break;
            }
        }
        /// <summary>
        /// Builds the automation area inside functionSceneAutoBodyView, from top to bottom: header
        /// band, template strip and logic list. It then starts the first Read. The local flag no is
        /// captured by the switch and refresh handlers and tells Automationview whether the
        /// template strip is open.
        /// </summary>
        public static void ShowAutotionView(FrameLayout functionSceneAutoBodyView) {
            FrameLayout firstFrameLayout = new FrameLayout()
            {
                Width = Application.GetRealWidth(1022),
                Height = Application.GetRealHeight(50),
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBackgroundColor,
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(30),
            };
            functionSceneAutoBodyView.AddChidren(firstFrameLayout);
            // This band is placed at the same X and Y as firstFrameLayout and added after it. The
            // two get different corner radii: 17 on the top-left for the first, 58 on both left
            // corners for this one.
            FrameLayout bjFrameLayout = new FrameLayout()
            {
                Width = Application.GetRealWidth(1022),
                Height = Application.GetRealHeight(170),
                BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBackgroundColor,
                X = Application.GetRealWidth(58),
                Y = Application.GetRealHeight(30),
            };
            functionSceneAutoBodyView.AddChidren(bjFrameLayout);
            firstFrameLayout.SetCornerWithSameRadius(Application.GetRealHeight(17), RENVETOUtils.RectCornerTopLeft);
            bjFrameLayout.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft | RENVETOUtils.RectCornerBottomLeft);
            Button signBtn = new Button()
            {
                Width = Application.GetRealWidth(84),
                Height = Application.GetRealWidth(84),
                UnSelectedImagePath = "ZigeeLogic/sign.png",
                X = Application.GetRealWidth(58),
                Gravity = Gravity.Left | Gravity.CenterVertical,
            };
            bjFrameLayout.AddChidren(signBtn);
            Button keyAddBtn = new Button()
            {
                Width = Application.GetRealWidth(300),
                Height = Application.GetRealHeight(84),
                X = signBtn.Right + Application.GetRealWidth(35),
                TextAlignment = TextAlignment.Right | TextAlignment.CenterVertical,
                TextID = R.MyInternationalizationString.logictemplate,
                Gravity = Gravity.Left | Gravity.CenterVertical,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnSelectedColor,
                TextSize = 15,
            };
            bjFrameLayout.AddChidren(keyAddBtn);
            // This switch opens and closes the template strip. Its position is measured from the
            // band's right edge, 162 design units in.
            Button recommendswitchBtn = new Button()
            {
                Width = Application.GetRealWidth(104),
                Height = Application.GetRealWidth(63),
                UnSelectedImagePath = "ZigeeLogic/logicclose.png",
                SelectedImagePath = "ZigeeLogic/logicopen.png",
                X = bjFrameLayout.Width - Application.GetRealWidth(162),
                Gravity = Gravity.Left | Gravity.CenterVertical,
            };
            bjFrameLayout.AddChidren(recommendswitchBtn);
            // The strip starts at height 0, so at first the list sits directly below the header
            // plus the 30 gap.
            HorizontalScrolViewLayout scenehorizontalScrol = new HorizontalScrolViewLayout()
            {
                Width = Application.GetRealWidth(1022),
                X = Application.GetRealWidth(58),
                Y = bjFrameLayout.Bottom + Application.GetRealHeight(30),
                Height = Application.GetRealHeight(0),
            };
            functionSceneAutoBodyView.AddChidren(scenehorizontalScrol);
            // List height is the body height minus the header height, the header's Y, the strip
            // height and a 30 gap. For example, in design units before scaling, a 1500-high body
            // gives 1500 - 170 - 30 - 0 - 30 = 1270.
            VerticalRefreshLayout logicScrolView = new VerticalRefreshLayout()
            {
                Height = functionSceneAutoBodyView.Height - bjFrameLayout.Height - bjFrameLayout.Y - scenehorizontalScrol.Height - Application.GetRealHeight(30),
                X = Application.GetRealWidth(58),
                Y = scenehorizontalScrol.Bottom,
            };
            functionSceneAutoBodyView.AddChidren(logicScrolView);
            logicScrolView.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft);
            // The strip is closed at first, so no starts false, and the first Read and refresh
            // redraw the list as closed.
            bool no = false;
            // Each tap flips the switch and empties the strip. The strip is then either filled
            // with three tiles at height 246 with a gap value of 20, or collapsed to 0 with the
            // gap at 0. After that the list is moved and resized and redrawn with the new no.
            recommendswitchBtn.MouseUpEventHandler += (sender, e) => {
                int value = 0;
                recommendswitchBtn.IsSelected = !recommendswitchBtn.IsSelected;
                scenehorizontalScrol.RemoveAll();
                if (recommendswitchBtn.IsSelected)//选中
                {
                    no = true;
                    scenehorizontalScrol.Height = Application.GetRealHeight(246);
                    value = 20;
                    // i runs from 1 to 3. It picks the image "ZigeeLogic/i.png", the label text
                    // below and the Tag that the tap handler reads back.
                    for (int i = 1; i < 4; i++)
                    {
                        var iconlogicFrameLayout = new FrameLayout() { Width = Application.GetRealWidth(415), Height = Application.GetRealHeight(246) };
                        scenehorizontalScrol.AddChidren(iconlogicFrameLayout);
                        Button logiciocnBtn = new Button()
                        {
                            Width = Application.GetRealWidth(369),
                            Height = Application.GetRealWidth(246),
                            UnSelectedImagePath = "ZigeeLogic/" + i + ".png",
                            Tag = i
                        };
                        iconlogicFrameLayout.AddChidren(logiciocnBtn);
                        Button logicnameBtn = new Button()
                        {
                            Width = Application.GetRealWidth(250),
                            Height = Application.GetRealHeight(80),
                            X = Application.GetRealWidth(23),
                            Y = Application.GetRealHeight(143),
                            TextAlignment = TextAlignment.Right | TextAlignment.CenterVertical,
                            TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnSaveTextColor,
                            TextSize = 14,
                        };
						iconlogicFrameLayout.AddChidren(logicnameBtn);
						if (i == 1)
						{
							logicnameBtn.Text = Language.StringByID(R.MyInternationalizationString.onlight);
						}
						else if (i == 2)
						{
							logicnameBtn.Text = Language.StringByID(R.MyInternationalizationString.offlight);
						}
						else if (i == 3)
						{
							logicnameBtn.Text = Language.StringByID(R.MyInternationalizationString.automation1);
						}
                        // Both the image and the label share this handler. Each tap creates a new
                        // enabled CurrentLogic named after the tile's label. Tag "3" opens a blank
                        // AddLogicPage. Tags "1" and "2" open TemplatePage, and the tag string
                        // goes through the static TemplatePage.s, which is set before the page is
                        // shown.
                        EventHandler<MouseEventArgs> iconlogicaction = (sender1, e1) => {
                            Shared.Common.Logic.CurrentLogic = new Shared.Common.Logic();
                            Shared.Common.Logic.CurrentLogic.IsEnable = 1;
                            if ($"{logiciocnBtn.Tag.ToString() }" == "3")
                            {
                                Shared.Common.Logic.CurrentLogic.LogicName = logicnameBtn.Text;
                                var addModifyPage = new AddLogicPage();
                                Shared.Phone.UserView.HomePage.Instance.AddChidren(addModifyPage);
                                Shared.Phone.UserView.HomePage.Instance.PageIndex += 1;
                                addModifyPage.Show();
                            }
                            else
                            {
                                Shared.Common.Logic.CurrentLogic.LogicName = logicnameBtn.Text;
                                var addModifyPage = new TemplatePage();
                                TemplatePage.s = $"{logiciocnBtn.Tag.ToString()}";
                                Shared.Phone.UserView.HomePage.Instance.AddChidren(addModifyPage);
                                Shared.Phone.UserView.HomePage.Instance.PageIndex += 1;
                                addModifyPage.Show();
                            }



                        };
                        logiciocnBtn.MouseUpEventHandler += iconlogicaction;
                        logicnameBtn.MouseUpEventHandler += iconlogicaction;
                    }
                }
                else {
                    no = false;
                    scenehorizontalScrol.Height = Application.GetRealHeight(0);
                    value = 0;
                }
                // When the strip is open, the list starts 20 below it and loses 246 + 20 of
                // height, both scaled. When the strip is closed, value is 0 and the list returns
                // to the height computed at build time.
                logicScrolView.Y = scenehorizontalScrol.Bottom + value;
                logicScrolView.Height = functionSceneAutoBodyView.Height - bjFrameLayout.Height - bjFrameLayout.Y - scenehorizontalScrol.Height - Application.GetRealHeight(30) - value;
                Automationview(logicScrolView, no);
            };

            // In a home that is not virtual, If_once is reset and LogicList is cleared so that
            // Read's condition holds and it fetches again. In a virtual home nothing reloads.
            // EndHeaderRefreshing runs at once either way, because Read is async void and cannot
            // be awaited here.
            logicScrolView.BeginHeaderRefreshingAction += () => {
                if (!Shared.Common.Config.Instance.Home.IsVirtually)
                {
                    If_once = true;
                    Shared.Common.Logic.LogicList.Clear();
                    Read(logicScrolView, no);
                }
                logicScrolView.EndHeaderRefreshing();
            };
            // First load. In a virtual home this only redraws whatever LogicList already holds.
            Read(logicScrolView, no);
        }
        /// <summary>
        /// Shows the loading indicator, fetches logic types 0 and 2 when allowed, then redraws the
        /// list and hides the indicator. Because it is async void, callers continue before the
        /// fetch ends.
        /// </summary>
        private static async void Read(VerticalRefreshLayout logicScrolView,bool no) {
            Shared.Common.CommonPage.Loading.Start();
            try {
                if (!Shared.Common.Config.Instance.Home.IsVirtually)
                {
                    // If_once is cleared before the first await, so a Read that starts while this
                    // one is still waiting skips the fetch. The LogicList check keeps a filled
                    // list from being fetched again.
                    if (If_once && Shared.Common.Logic.LogicList.Count == 0)
                    {
                        If_once = false;
                        // Ids are fetched separately for types 0 and 2. ReadList is then given the
                        // number of ids and the type; for example, 4 type-0 ids lead to
                        // ReadList(4, 0). Only results whose LogicType equals the requested type
                        // are added.
                        List<int> Idlist1 = await Shared.Phone.Device.Logic.Send.GetLogicId(0);
                        List<int> Idlist2 = await Shared.Phone.Device.Logic.Send.GetLogicId(2);
                        if (Idlist1.Count != 0) {
                            var loglist = await Shared.Phone.Device.Logic.Send.ReadList(Idlist1.Count, 0);
                            foreach (var item in loglist)
                            {
                                if (item.LogicType == 0)
                                {
                                    Shared.Common.Logic.LogicList.Add(item);
                                }
                            }
                        }
                        if (Idlist2.Count != 0)
                        {
                            var loglist = await Shared.Phone.Device.Logic.Send.ReadList(Idlist2.Count, 2);
                            foreach (var item in loglist)
                            {
                                if (item.LogicType == 2)
                                {
                                    Shared.Common.Logic.LogicList.Add(item);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception th) {
                var str = th.Message;
            }
            Automationview(logicScrolView,no);
            Shared.Common.CommonPage.Loading.Hide();
        }
        /// <summary>
        /// Clears refresview and rebuilds it from LogicList. An empty list gets either a
        /// placeholder or nothing, depending on no. Every logic then gets a row numbered from 1;
        /// the number is the row's Tag and also marks the first row for a rounded top-left corner.
        /// </summary>
        private static async void Automationview(VerticalRefreshLayout refresview, bool no)
        {
            refresview.RemoveAll();
            // An empty list with the strip closed shows the placeholder. An empty list with the
            // strip open just turns the background transparent. A filled list uses the logic
            // background colour.
            if (Shared.Common.Logic.LogicList.Count == 0 && !no)
            {
                refresview.BackgroundColor = 0;
                FrameLayout add = new FrameLayout()
                {
                    Height = Application.GetRealHeight(905),
                };
                refresview.AddChidren(add);
                Button noaddbtn = new Button()
                {
                    Y = Application.GetRealHeight(239),
                    Width = Application.GetRealWidth(757),
                    Height = Application.GetRealWidth(435),
                    UnSelectedImagePath = "Item/NoFunction.png",
                    X = Application.GetRealWidth(104),
                };
                add.AddChidren(noaddbtn);
                Button TextAddbtn = new Button()
                {
                    Y = noaddbtn.Bottom,
                    Height = Application.GetRealHeight(200) + Application.GetRealHeight(32),
                    Width = Application.GetRealWidth(700),
                    Text = Language.StringByID(R.MyInternationalizationString.automationaddtext).Replace("{\\r\\n}", "\r\n"),
                    TextColor = Shared.Common.ZigbeeColor.Current.GXCPlaceHolderTextColor,
                    TextAlignment = TextAlignment.Center,
                    IsMoreLines = true,
                    X = Application.GetRealWidth(132),
                };
                add.AddChidren(TextAddbtn);
            }
            else if(Shared.Common.Logic.LogicList.Count == 0 && no != false)
            {
                refresview.BackgroundColor = 0;
            }
            else
            {
                refresview.BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBackgroundColor;
            }
            int i = 1;
            foreach (Shared.Common.Logic logic in  Shared.Common.Logic.LogicList)
            {
                var logicFrameLayout = new FrameLayout()
                {
                    Height = Application.GetRealHeight(220),
                    Width = Application.GetRealWidth(1022),
                    BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBackgroundColor,
                };
                refresview.AddChidren(logicFrameLayout);
                var logicRowlayout = new RowLayout()
                {
                    Height = Application.GetRealHeight(220),
                    Width = Application.GetRealWidth(1022),
                    LineColor = Shared.Common.ZigbeeColor.Current.LogicBackgroundColor,
                    BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicBackgroundColor,
                    SubViewWidth = Application.GetRealWidth(184),
                    Tag = $"{i}"
                };
                // Tags are compared as strings. If a different row had its menu open, that menu is
                // hidden, and this row then becomes selectedRow. Tags restart at "1" on every
                // redraw.
                logicRowlayout.OpenMenuAction += () => {
                    if ($"{selectedRow.Tag}" != $"{logicRowlayout.Tag}")
                    {
                        selectedRow.HideMenu();
                    }
                    selectedRow = logicRowlayout;
                };
                logicFrameLayout.AddChidren(logicRowlayout);
                if (i == 1)
                {
                    logicFrameLayout.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft);
                    logicRowlayout.SetCornerWithSameRadius(Application.GetRealHeight(58), RENVETOUtils.RectCornerTopLeft);
                }
                i++;
                Button logicnameBtn = new Button()
                {
                    Height = Application.GetRealHeight(58),
                    Width = Application.GetRealWidth(350),
                    Text = logic.LogicName,
                    X = Application.GetRealWidth(58),
                    Y = Application.GetRealHeight(30),
                    TextAlignment = TextAlignment.Right | TextAlignment.CenterVertical,
                    TextColor = Shared.Common.ZigbeeColor.Current.LogicTextBlackColor,
                    TextSize = 14,
                };
                logicRowlayout.AddChidren(logicnameBtn);
                Button logicswitchBtn = new Button()
                {
                    Width = Application.GetRealWidth(104),
                    Height = Application.GetRealWidth(63),
                    UnSelectedImagePath = "ZigeeLogic/logicclose.png",
                    SelectedImagePath = "ZigeeLogic/logicopen.png",
                    X = logicRowlayout.Width - Application.GetRealWidth(162),
                    Y = Application.GetRealHeight(127)
                };
                logicRowlayout.AddChidren(logicswitchBtn);
                // A tap flips the switch, sets IsEnable to 1 or 0 and redraws the status icons to
                // match. In a home that is not virtual, the changed logic is then sent through
                // LogicControlSwitch.
                logicswitchBtn.MouseUpEventHandler += (sender1, e1) =>
                {
                    logicswitchBtn.IsSelected = !logicswitchBtn.IsSelected;
                    if (logicswitchBtn.IsSelected) {
                        logic.IsEnable = 1;
                        StatusColor(logic, logicRowlayout, 1);
                        
                    }
                    else
                    {
                        logic.IsEnable = 0;
                        StatusColor(logic, logicRowlayout,  0);
                    }
                    if (!Shared.Common.Config.Instance.Home.IsVirtually)
                    {
                        Shared.Phone.Device.Logic.Send.LogicControlSwitch(logic);
                    }
                };
                // The switch starts from IsEnable. A value other than 0 or 1 leaves the switch
                // unselected and draws no week text or status icons.
                if (logic.IsEnable == 1)
                {
                    logicswitchBtn.IsSelected = true;
                   
                    StatusColor(logic, logicRowlayout, 1);
                }
                else if (logic.IsEnable == 0)
                {
                    logicswitchBtn.IsSelected = false;
                    StatusColor(logic, logicRowlayout, 0);
                }
                // The edit and delete buttons go into the row's right-hand swipe menu through
                // AddRightView, in that order.
                Button logicEditBtn = new Button()
                {
                    BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicEditBlackColor1,
                    Text = Language.StringByID(R.MyInternationalizationString.edit),
                    TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnSaveTextColor
                };
                logicRowlayout.AddRightView(logicEditBtn);
                // Type 2 logic shows the "look" text on this button and opens OneLogic. Every
                // other type opens LogicCommunalPage.
                if (logic.LogicType == 2)
                {
                    logicEditBtn.TextID = R.MyInternationalizationString.look;
                }
                logicEditBtn.MouseUpEventHandler += (sender1, e1) =>
                {
                    Shared.Common.Logic.CurrentLogic = logic;
                    if (Shared.Common.Logic.CurrentLogic.LogicType == 2)
                    {
                        var oneaddModifyPage = new OneLogic();
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(oneaddModifyPage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex += 1;
                        oneaddModifyPage.Show(true);
                    }
                    else {
                        var oneaddModifyPage = new LogicCommunalPage();
                        Shared.Phone.UserView.HomePage.Instance.AddChidren(oneaddModifyPage);
                        Shared.Phone.UserView.HomePage.Instance.PageIndex += 1;
                        // The callback copies the possibly renamed LogicName onto the label and
                        // then rebuilds the whole list.
                        oneaddModifyPage.Show(()=>{ 
                            logicnameBtn.Text = logic.LogicName;
                            Automationview(refresview, no);
                        });
                        
                    }
                };

                Button logicDelBtn = new Button()
                {
                    BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicDelBlackColor1,
                    Text = Language.StringByID(R.MyInternationalizationString.del),
                    TextColor = Shared.Common.ZigbeeColor.Current.LogicBtnSaveTextColor
                };
                logicRowlayout.AddRightView(logicDelBtn);
                // Deleting asks for confirmation first. On confirm, the logic is removed from
                // LogicList and the list is redrawn. Only then, for a home that is not virtual, is
                // DelLogic sent with the logic's LogicId, so the local list changes whatever the
                // gateway replies.
                logicDelBtn.MouseUpEventHandler += (sender1, e1) =>
                {
                    Shared.Phone.UserCenter.ShowMsgControl showMsgControl = new Shared.Phone.UserCenter.ShowMsgControl(Shared.Phone.UserCenter.ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.doyouwanttodelete), Language.StringByID(R.MyInternationalizationString.confrim), null, -1);
                    showMsgControl.Show();
                    showMsgControl.ConfirmClickEvent += () =>
                    {
                        Shared.Common.Logic.LogicList.Remove(logic);
                        Automationview(refresview, no);
                        if (!Shared.Common.Config.Instance.Home.IsVirtually)
                        {
                            Shared.Phone.Device.Logic.Send.DelLogic(logic.LogicId);
                        }
                    };

                };


                // This draws a 1-high divider along the bottom edge of each row's frame.
                Button lineFrameLayout = new Button()
                {
                    Y = logicFrameLayout.Height - 1,
                    Height = 1,
                    X = Application.GetRealWidth(58),
                    Width = Application.GetRealWidth(1022),
                    BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicRowLayoutLineColor
                };
                logicFrameLayout.AddChidren(lineFrameLayout);

            }
        }
        /// <summary>
        /// Draws on logicRowlayout the week text and one round icon per action type present in the
        /// logic. When intvalue is 1 the icons use their own colours and images; otherwise they use
        /// the grey images and LogicMiddleBackgroundColor. Each call adds new views to the row.
        /// </summary>
        private static void StatusColor(Shared.Common.Logic logic, RowLayout logicRowlayout,  int intvalue)
        {
            Button weekBtn = new Button()
            {
                Height = Application.GetRealHeight(58),
                Width = logicRowlayout.Width - Application.GetRealWidth(420),
                Y = Application.GetRealHeight(30),
                X = Application.GetRealWidth(365),
                TextAlignment = TextAlignment.Left | TextAlignment.CenterVertical,
                TextColor = Shared.Common.ZigbeeColor.Current.LogicListWeekTextColor
            };
            logicRowlayout.AddChidren(weekBtn);
            Method.UpdateWeek(weekBtn, logic);
            List<string> linkTypeList = new List<string>();
            List<string> addlinkTypeList = new List<string>();
            // This collects the distinct LinkType strings of all actions, in first-seen order.
            // Find returns null when a value is not yet in the list.
            for (int i = 0; i < logic.Actions.Count; i++)
            {
                var model = logic.Actions[i]["LinkType"].ToString();
                var sss = linkTypeList.Find(value => value == model);
                if (sss == null) {
                    linkTypeList.Add(model);
                }
            }
            // Icons follow the fixed order 0, 2, 6, 7, whatever order the actions are in. LinkType
            // 8 shares the slot of 0, and other types get no icon. For example, actions with
            // LinkType 7, 8, 2 give [7, 8, 2], which then becomes [0, 2, 7].
            if (linkTypeList.Contains("0") || linkTypeList.Contains("8")) {
                addlinkTypeList.Add("0");
            }
            if (linkTypeList.Contains("2"))
            {
                addlinkTypeList.Add("2");
            }
            if (linkTypeList.Contains("6"))
            {
                addlinkTypeList.Add("6");
            }
            if (linkTypeList.Contains("7"))
            {
                addlinkTypeList.Add("7");
            }
            for (int i = 0; i < addlinkTypeList.Count; i++)
            {
                var type = addlinkTypeList[i];
                // Slot i sits at X = 58 + 12 + 151·i and its connector at 58 + 106 + 151·i,
                // between icon i and icon i + 1. For example, i = 1 puts the icon at 221 and the
                // connector at 315 in design units. A radius of 41 on an 82 square makes the icon
                // round.
                var statusView = new FrameLayout() { Width = Application.GetMinRealAverage(82), Height = Application.GetMinRealAverage(82),
                    X = Application.GetRealWidth(58) + Application.GetRealWidth(12 + 151 * i),
                    Y = Application.GetRealHeight(118),
                    Radius = (uint)Application.GetMinRealAverage(41),
                    BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicMiddleBackgroundColor
                };
                logicRowlayout.AddChidren(statusView);
                Button statusBtn = new Button()
                {
                    Width = Application.GetRealWidth(58),
                    Height = Application.GetRealWidth(58),
                    Gravity = Gravity.Center
                };
                statusView.AddChidren(statusBtn);
                Button lineBtn = new Button()
                {
                    Y = statusView.Y + Application.GetRealHeight(35),
                    X = Application.GetRealWidth(58) + Application.GetRealWidth(106 + 151 * i),
                    Width = Application.GetRealWidth(48),
                    Height = Application.GetRealWidth(15),
                    UnSelectedImagePath = "ZigeeLogic/connect.png"
                };
                logicRowlayout.AddChidren(lineBtn);
                // The last icon's connector is hidden, so n icons show n − 1 connectors.
                if ((addlinkTypeList.Count - 1) == i) {
                    lineBtn.Visible = false;
                }
                switch (type)
                {
                    case "0":
                        if (intvalue == 1)
                        {
                            statusBtn.UnSelectedImagePath = "ZigeeLogic/function1.png";
                            statusView.BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicFunction1Color;
                        }
                        else {
                            statusBtn.UnSelectedImagePath = "ZigeeLogic/nofunction.png";
                            statusView.BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicMiddleBackgroundColor;
                        }
                        break;
                    case "2":
                        if (intvalue == 1)
                        {
                            statusBtn.UnSelectedImagePath = "ZigeeLogic/scene1.png";
                            statusView.BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicScene1Color;
                        }
                        else
                        {
                            statusBtn.UnSelectedImagePath = "ZigeeLogic/noscene.png";
                            statusView.BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicMiddleBackgroundColor;
                        }
                        break;
                    case "6":
                        if (intvalue == 1)
                        {
                            statusBtn.UnSelectedImagePath = "ZigeeLogic/security1.png";
                            statusView.BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicSecurity1Color;
                        }
                        else
                        {
                            statusBtn.UnSelectedImagePath = "ZigeeLogic/nosecurity.png";
                            statusView.BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicMiddleBackgroundColor;
                        }
                        break;
                    case "7":
                        if (intvalue == 1)
                        {
                            statusBtn.UnSelectedImagePath = "ZigeeLogic/delay1.png";
                            statusView.BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicDelay1Color;
                        }
                        else
                        {
                            statusBtn.UnSelectedImagePath = "ZigeeLogic/nodelay.png";
                            statusView.BackgroundColor = Shared.Common.ZigbeeColor.Current.LogicMiddleBackgroundColor;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 锁新增修改逻辑
        /// </summary>
        public async static Task<int>  LockAddModifyLogic(int timeVlaue, ZigBee.Device.CommonDevice common)
        {
            // Builds a type 3 logic for the lock with one condition, one action and one account.
            // The condition starts at the current hour and minute and carries
            // DoorLockOpenDelayTime. The action has LinkType 8, the device address, endpoint "200"
            // and a fixed PassData. The account has Type "8", with Option4 set to the device
            // address (the value ExistLogic matches later) and Option2 set to the endpoint.
            string hourValue = DateTime.Now.ToString("HH");
            string minuteValue = DateTime.Now.ToString("mm");
            Dictionary<string, string> coditionDic = new Dictionary<string, string>();
            coditionDic.Add("Type", "0");
            coditionDic.Add("IsValid", "1");
            coditionDic.Add("DateType", "0");
            coditionDic.Add("RemindTime", "0");
            coditionDic.Add("EnDelay", "0");
            coditionDic.Add("DelayTime", "0");
            coditionDic.Add("StartHour", hourValue);
            coditionDic.Add("StartMin", minuteValue);
            // When DoorLockNomallyOpenTimeMode is 1, timeVlaue is multiplied by 60; otherwise it
            // is multiplied by 3600. For example, timeVlaue 2 gives "120" or "7200".
            if (Shared.Phone.UserCenter.UserCenterResourse.HideOption.DoorLockNomallyOpenTimeMode == 1)
            {
                coditionDic.Add("DoorLockOpenDelayTime", (timeVlaue * 60).ToString());
            }
            else
            {
                coditionDic.Add("DoorLockOpenDelayTime", (timeVlaue * 3600).ToString());
            }
            Dictionary<string, object> actionDic = new Dictionary<string, object>();
            actionDic.Add("LinkType", 8);
            actionDic.Add("DeviceAddr", common.DeviceAddr);
            actionDic.Add("Epoint", "200");
            actionDic.Add("PassData", "055704010113");
            Dictionary<string, string> accountDic = new Dictionary<string, string>();
            accountDic.Add("Type", "8");
            accountDic.Add("Option4", $"{common.DeviceAddr}");
            accountDic.Add("Option2", $"{common.DeviceEpoint}");
            var logic = new Shared.Common.Logic();
            logic.IsEnable = 1;
            logic.TimeAttribute.Repeat = 0;
            logic.LogicType = 3;
            logic.LogicName = Language.StringByID(R.MyInternationalizationString.openmode);
            logic.Conditions.Add(coditionDic);
            logic.Actions.Add(actionDic);
            logic.Accounts.Add(accountDic);
            // The new logic's id is returned only when AddModifyLogic gives back a non-null result
            // with a LogicId other than 0. Only then is a door history entry recorded with code
            // 9003 and the time value. Every other case returns 0.
            var add = await Shared.Phone.Device.Logic.Send.AddModifyLogic(logic);
            if (add != null && add.LogicId != 0) {
                Shared.Phone.UserCenter.RenvetoDeviceDoorLockLogic.Current.AddDoorHistoryLog((ZigBee.Device.DoorLock)common, 9003, timeVlaue.ToString());
                return add.LogicId;
            }
            return 0;
        }

		/// <summary>
		/// Fetches the ids of logic type valueInt and then each logic in turn, one GetLogic request
		/// per id. It returns the id of the first logic whose accounts hold the lock's address, or
		/// 0 when the list is empty or nothing matches.
		/// </summary>
		public async static Task<int>  Exist(int valueInt,ZigBee.Device.DoorLock doorLock)
        {
            int exist = 0;
            List<int> Idlist = await Shared.Phone.Device.Logic.Send.GetLogicId(valueInt);
            if (Idlist.Count != 0)
            {
                for (int i = 0; i < Idlist.Count; i++)
                {
                    var id = Idlist[i];
                    var logic = await Shared.Phone.Device.Logic.Send.GetLogic(id, valueInt);
                    if (logic != null && ExistLogic(logic, doorLock))
                    {
                        exist = id;
                        break;
                    }
                }
            }
            return exist;
        }
        /// <summary>
        /// 获取该门锁的逻辑信息
        /// </summary>
        public async static Task<Shared.Common.Logic> GetLogicIfon(ZigBee.Device.DoorLock doorLock)
        {
            Shared.Common.Logic logic = null;
            // Only type 3 logic is searched, which is the type LockAddModifyLogic creates.
            List<int> Idlist = await Shared.Phone.Device.Logic.Send.GetLogicId(3);
            if (Idlist.Count != 0)
            {
                // Every type 3 id is checked, and the first one that belongs to this lock is
                // returned. The result is null only when no id matches this lock.
                for (int i = 0; i < Idlist.Count; i++)
                {
                    var id = Idlist[i];
                    logic = await Shared.Phone.Device.Logic.Send.GetLogic(id, 3);
                    if (logic != null && ExistLogic(logic, doorLock))
                    {
                        break;
                    }
                    // The variable is reset after a logic that does not match, so the last fetched
                    // logic is not returned when nothing matches.
                    logic = null;
                }
            }
            return logic;
        }
        /// <summary>
        /// 删除该门锁的所有逻辑
        /// </summary>
        public async static Task<bool> DelAllLogic(ZigBee.Device.DoorLock doorLock)
        {
            // Unlike the lookups above, this loop does not stop at the first match. Every type 3
            // logic that belongs to the lock gets a DelLogic request.
            bool _if = false;
            List<int> Idlist = await Shared.Phone.Device.Logic.Send.GetLogicId(3);
            if (Idlist.Count != 0)
            {
                for (int i = 0; i < Idlist.Count; i++)
                {
                    var id = Idlist[i];
                    var logic = await Shared.Phone.Device.Logic.Send.GetLogic(id, 3);
                    if (logic != null && ExistLogic(logic, doorLock))
                    {
						_if = true;
                        Shared.Phone.Device.Logic.Send.DelLogic(id);
                    }
                }
            }
            // The result is true when at least one logic matched. The result of DelLogic is not
            // checked.
            return _if;
        }
        /// <summary>
        /// 判断该逻辑的账户是否存在该门锁
        /// </summary>
        public static bool ExistLogic(Shared.Common.Logic logic, ZigBee.Device.DoorLock doorLock)
        {
            // Each account's Option4 is formatted as a string and compared with the lock's
            // DeviceAddr, and the first match returns true. A logic with no accounts returns
            // false.
            for (int i = 0; i < logic.Accounts.Count; i++)
            {
                if ($"{logic.Accounts[i]["Option4"]}" == doorLock.DeviceAddr)
                {
                    return true;
                }
            }
            return false;
        }
    }

}
