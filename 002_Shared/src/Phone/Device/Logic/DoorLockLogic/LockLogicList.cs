/*
 * Lists the linkage logics bound to the currently selected door lock and lets the user switch,
 * edit, delete or add them. Show builds the title bar and a pull-to-refresh body, then calls Read.
 * Read fills the shared static Logic.LockLogicList through Send when that list holds no type-1
 * logic for this lock, then calls Automationview to rebuild every row from it. Edit, delete and
 * refresh all change that shared list or Logic.CurrentLogic and then rebuild the view from it. A
 * logic belongs to this lock when one of its Accounts entries has Option4 equal to
 * Send.CurrentDoorLock.DeviceAddr.
 */
namespace Shared.Phone.Device.Logic.DoorLockLogic
{
    using Shared.Common;
    using static Shared.Common.CommonPage;
    using Shared.Phone.Device.Logic.LogicView;
    using Shared.Phone.UserCenter;
    using Shared.Phone.UserView;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class LockLogicList : FrameLayout
    {
        /// <summary>
        /// Scrollable body holding the rows; it is assigned only in Show, so Read and
        /// Automationview depend on Show having run first.
        /// </summary>
        private VerticalRefreshLayout middle;

        public LockLogicList()
        {
            this.Tag = "LockListView";
        }

        /// <summary>
        /// Reports whether the shared list already holds a LogicType 1 logic for the current lock,
        /// stopping at the first match; an empty list gives false. Read uses it to skip the network
        /// fetch, and Automationview uses it to decide on the empty placeholder.
        /// </summary>
        private bool BoolExist()
        {
            bool flag1 = false;
            for (int num1 = 0; num1 < Shared.Common.Logic.LockLogicList.Count; num1++)
            {
                Shared.Common.Logic logic1 = Shared.Common.Logic.LockLogicList[num1];
                if ((logic1.LogicType == 1) && this.Exist(logic1))
                {
                    flag1 = true;
                    break;
                }
            }
            return flag1;
        }

        /// <summary>
        /// Rebuilds the list from Logic.LockLogicList: it clears middle, adds an empty-state
        /// placeholder when BoolExist is false, then adds one swipe row per logic that belongs to
        /// the current lock. Rows are filtered by Exist alone, so a matching logic of another
        /// LogicType still gets a row even when the placeholder is shown.
        /// </summary>
        public void Automationview()
        {
            // Each call starts from an empty body, so the edit and delete callbacks can call this
            // again without duplicating rows.
            this.middle.RemoveAll();
            if (!this.BoolExist())
            {
                FrameLayout layout1 = new FrameLayout
                {
                    Height = Application.GetRealHeight(0x3da)
                };
                this.middle.AddChidren(layout1);
                Button button1 = new Button
                {
                    Y = Application.GetRealHeight(320),
                    Width = Application.GetMinRealAverage(0x2f4),
                    Height = Application.GetMinRealAverage(0x1b2),
                    UnSelectedImagePath = "Item/NoFunction.png",
                    X = Application.GetRealWidth(0xa2)
                };
                layout1.AddChidren(button1);
                Button button2 = new Button
                {
                    Y = button1.Bottom,
                    Height = Application.GetRealHeight(200) + Application.GetRealHeight(0x20),
                    Width = Application.GetRealWidth(700),
                    Text = Language.StringByID(R.MyInternationalizationString.tiplocktextnull).Replace("{\\r\\n}", "\r\n"),
                    TextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,
                    TextAlignment = TextAlignment.Center,
                    IsMoreLines = true,
                    X = Application.GetRealWidth(0xbe)
                };
                layout1.AddChidren(button2);
            }
            for (int num1 = 0; num1 < Shared.Common.Logic.LockLogicList.Count; num1++)
            {
                Shared.Common.Logic logic = Shared.Common.Logic.LockLogicList[num1];
                if (this.Exist(logic))
                {
                    RowLayout rowLayout = new RowLayout
                    {
                        Width = Application.GetRealWidth(0x438),
                        Height = Application.GetRealHeight(190),
                        LineColor = ZigbeeColor.Current.LogicMiddleBackgroundColor,
                        BackgroundColor = ZigbeeColor.Current.LogicBackgroundColor,
                        SubViewWidth = Application.GetRealWidth(184)
                    };
                    this.middle.AddChidren(rowLayout);
                    Button logicnameBtn = new Button
                    {
                        Height = Application.GetRealHeight(190),
                        Width = Application.GetRealWidth(600),
                        Text = logic.LogicName,
                        X = Application.GetRealWidth(0x3a),
                        TextAlignment = TextAlignment.CenterLeft,
                        TextColor = ZigbeeColor.Current.LogicTextBlackColor,
                        Gravity = Gravity.CenterVertical,
                        TextSize = 15f
                    };
                    rowLayout.AddChidren(logicnameBtn);
                    Button logicswitchBtn = new Button
                    {
                        Width = Application.GetRealWidth(0x68),
                        Height = Application.GetRealHeight(0x3f),
                        UnSelectedImagePath = "ZigeeLogic/logicclose.png",
                        SelectedImagePath = "ZigeeLogic/logicopen.png",
                        X = rowLayout.Width - Application.GetRealWidth(0xa2),
                        Gravity = Gravity.CenterVertical
                    };
                    rowLayout.AddChidren(logicswitchBtn);
                    logicswitchBtn.MouseUpEventHandler += delegate (object sender, MouseEventArgs e)
                    {
                        logicswitchBtn.IsSelected = !logicswitchBtn.IsSelected;
                        if (logicswitchBtn.IsSelected)
                        {
                            logic.IsEnable = 1;
                        }
                        else
                        {
                            logic.IsEnable = 0;
                        }
                        Send.LogicControlSwitch(logic);
                    };
                    // The initial switch state comes from IsEnable; any value other than 0 or 1
                    // leaves IsSelected untouched.
                    if (logic.IsEnable == 1)
                    {
                        logicswitchBtn.IsSelected = true;
                    }
                    else if (logic.IsEnable == 0)
                    {
                        logicswitchBtn.IsSelected = false;
                    }
                    Button editBtn = new Button
                    {
                        BackgroundColor = ZigbeeColor.Current.LogicEditBlackColor1,
                        Text = Language.StringByID(R.MyInternationalizationString.edit),
                        TextColor = ZigbeeColor.Current.LogicBtnSaveTextColor
                    };
                    rowLayout.AddRightView(editBtn);
                    editBtn.MouseUpEventHandler += delegate (object sender, MouseEventArgs e)
                    {
                        // The editor works on the shared CurrentLogic, which is this row's own
                        // object; its close callback copies the possibly renamed LogicName into
                        // the row and then rebuilds every row.
                        Shared.Common.Logic.CurrentLogic = logic;
                        LockLogicCommunalPage page1 = new LockLogicCommunalPage();
                        HomePage.Instance.AddChidren(page1);
                        HomePage instance = HomePage.Instance;
                        // PageIndex goes up by one for each page pushed onto HomePage.
                        instance.PageIndex++;
                        page1.Show(delegate
                        {
                            logicnameBtn.Text = logic.LogicName;
                            this.Automationview();
                        });
                    };
                    Button delBtn = new Button
                    {
                        BackgroundColor = ZigbeeColor.Current.LogicDelBlackColor1,
                        Text = Language.StringByID(R.MyInternationalizationString.del),
                        TextColor = ZigbeeColor.Current.LogicBtnSaveTextColor
                    };
                    rowLayout.AddRightView(delBtn);
                    // Nothing is deleted until the user confirms. The logic is then removed from
                    // the shared list before the rebuild, so its row disappears, and only after
                    // that is the delete request sent with its LogicId.
                    delBtn.MouseUpEventHandler += delegate (object sender, MouseEventArgs e)
                    {
                        ShowMsgControl control1 = new ShowMsgControl(ShowMsgType.Confirm, Language.StringByID(R.MyInternationalizationString.doyouwanttodelete), Language.StringByID(R.MyInternationalizationString.confrim), null, -1);
                        control1.Show();
                        control1.ConfirmClickEvent += delegate ()
                        {
                            Shared.Common.Logic.LockLogicList.Remove(logic);
                            this.Automationview();
                            Send.DelLogic(logic.LogicId);
                        };
                    };
                }
            }
        }

        /// <summary>
        /// Scans the logic's Accounts linearly and compares each Option4 as text with the current
        /// lock's DeviceAddr; an empty Accounts list gives false.
        /// </summary>
        private bool Exist(Shared.Common.Logic logic)
        {
            for (int num1 = 0; num1 < logic.Accounts.Count; num1++)
            {
                if (logic.Accounts[num1]["Option4"].ToString() == Send.CurrentDoorLock.DeviceAddr)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it. It fetches type-1 logic ids and then
        /// that many logics only when BoolExist finds none cached for this lock. When a cached
        /// match exists, no request is made and the list is simply rebuilt before the indicator is
        /// hidden.
        /// </summary>
        public async void Read()
        {
            Loading.Start();
            if (!this.BoolExist())
            {
                List<int> ids = await Send.GetLogicId(1);
                // With zero ids no read is made, and the rebuild below shows the empty
                // placeholder.
                if (ids.Count != 0)
                {
                    var logics = await Send.ReadList(ids.Count, 1);
                    for (int num1 = 0; num1 < logics.Count; num1++)
                    {
                        Shared.Common.Logic logic = logics[num1];
                        // The LogicId check keeps out a logic that is already cached.
                        if (logic.LogicType == 1 && !Shared.Common.Logic.LockLogicList.Any(l => l.LogicId == logic.LogicId))
                        {
                            Shared.Common.Logic.LockLogicList.Add(logic);
                        }
                    }
                }
            }
            this.Automationview();
            Loading.Hide();
        }

        /// <summary>
        /// Builds the page: a title bar with a back button, the add buttons and the refreshable
        /// body, then the first Read.
        /// </summary>
        public void Show()
        {
            TopView view1 = new TopView();
            this.AddChidren(view1.TopRowView(false));
            view1.toptitleNameBtn.TextID = R.MyInternationalizationString.linkageevent;
            // Back removes this page on mouse down rather than on mouse up.
            view1.clickBtn.MouseDownEventHandler += delegate (object sender, MouseEventArgs e)
            {
                this.RemoveFromParent();
            };
            Button button2 = new Button
            {
                Width = Application.GetRealWidth(0xa6),
                Height = Application.GetRealHeight(0x5c),
                X = Application.GetRealWidth(0x392),
                Y = Application.GetRealHeight(0x70)
            };
            view1.topRowLayout.AddChidren(button2);
            Button button1 = new Button
            {
                Width = Application.GetMinRealAverage(0x48),
                Height = Application.GetMinRealAverage(0x48),
                X = Application.GetRealWidth(0x392),
                UnSelectedImagePath = "ZigeeLogic/lockadd.png",
                Y = Application.GetRealHeight(0x5c)
            };
            view1.topRowLayout.AddChidren(button1);
            // Both add buttons share this handler. It seeds CurrentLogic with a new enabled logic
            // of LogicType 1 and Relationship 1, named with the localized default title, before
            // opening the editor. The close callback is empty, so the list is not rebuilt here.
            EventHandler<MouseEventArgs> handler1 = delegate (object sender, MouseEventArgs e)
            {
                Shared.Common.Logic.CurrentLogic = new Shared.Common.Logic();
                Shared.Common.Logic.CurrentLogic.IsEnable = 1;
                Shared.Common.Logic.CurrentLogic.LogicType = 1;
                Shared.Common.Logic.CurrentLogic.Relationship = 1;
                Shared.Common.Logic.CurrentLogic.LogicName = Language.StringByID(R.MyInternationalizationString.linkageevent);
                LockLogicCommunalPage page1 = new LockLogicCommunalPage();
                HomePage.Instance.AddChidren(page1);
                HomePage instance = HomePage.Instance;
                instance.PageIndex++;
                page1.Show(delegate
                {
                });
            };
            button2.MouseUpEventHandler += handler1;
            button1.MouseUpEventHandler += handler1;
            this.middle = new VerticalRefreshLayout
            {
                Y = view1.topRowLayout.Bottom,
                Height = Application.GetRealHeight(Method.H - 0xb8),
                BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor
            };
            this.AddChidren(this.middle);
            // Pull-down clears the shared list so BoolExist turns false and Read fetches again.
            // Read is not awaited, so EndHeaderRefreshing runs as soon as Read reaches its first
            // await.
            this.middle.BeginHeaderRefreshingAction += delegate ()
            {
                Shared.Common.Logic.LockLogicList.Clear();
                this.Read();
                this.middle.EndHeaderRefreshing();
            };
            // middle is assigned above, so this first Read can rebuild into it.
            this.Read();
        }
    }
}
