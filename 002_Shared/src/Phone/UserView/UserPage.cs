/*
 * Implements the main tab shell: a body area above a three-tab bottom bar for home, category and
 * the user center. Each tab's form is created lazily on first selection, cached in listForm and
 * afterwards only shown or hidden; the slot index equals the tab's enum value minus one. Image and
 * text controls are kept in listButton in pairs, so tab i owns entries i*2 and i*2+1. The public
 * refresh flags let other code request that cached forms be rebuilt on the next tab switch.
 * InitPage must run before any tab is selected, because the selection code indexes listButton.
 */
using System.Collections.Generic;
using Shared.Common;
using Shared.Phone.Category;
using Shared.Phone.Login;
using Shared.Phone.MainPage;
using Shared.Phone.UserCenter;
using Shared.Phone.UserCenter.UserMain;
using Shared.R;
using Android.Graphics;

namespace Shared.Phone.UserView
{
    public class UserPage : FrameLayout
    {
        /// <summary>
        /// Starts unselected, so GetNowActionForm returns null until a tab has been chosen.
        /// </summary>
        MenuSelectEnum nowSelectMenu = MenuSelectEnum.A未选择;

        public static UserPage Instance
        {
            get
            {
                if (userMenuPage == null)
                    userMenuPage = new UserPage();
                return userMenuPage;
            }
        }

        /// <summary>
        /// Builds only the empty form slots and the location handler; the visible controls are
        /// created later in InitPage.
        /// </summary>
        public UserPage() : base()
        {
            // One slot per tab in tab order: 0 home, 1 category, 2 user center; null means the
            // form has not been built yet.
            listForm = new List<EditorCommonForm>
            {
                null,
                null,
                null
            };
            listButton = new List<ButtonBase>();
            this.BackgroundColor = ZigbeeColor.Current.MainColor;

            // Each position reported by the platform is converted from WGS84 to GCJ-02 before
            // being passed on as strings.
            Application.LocationAction += (lon, lat) =>
            {
                double gcj02_lon, gcj02_lat;
                RenvetoGpsLocationConvertLogic.Current.WGS84_to_GCJ02(lon, lat, out gcj02_lon, out gcj02_lat);
                AccountLogic.Instance.ReceiveAppLatAndLon(gcj02_lon.ToString(), gcj02_lat.ToString());
            };
        }

        /// <summary>
        /// Returns early once controls exist, so calling it twice does not duplicate the bottom
        /// bar.
        /// </summary>
        public void InitPage()
        {
            if (this.ChildrenCount > 0)
            {
                return;
            }

            bodyFrameView = new NormalFrameLayout();
            // The body fills the page height minus the bottom bar, so the two do not overlap.
            bodyFrameView.Height = this.Height - ControlCommonResourse.BottomFrameHeight;
            bodyFrameView.BackgroundColor = ZigbeeColor.Current.MainColor;
            AddChidren(bodyFrameView);

            //底部布局

            FrameLayout BottomMenuLayout = new FrameLayout();
            BottomMenuLayout.Gravity = Gravity.BottomCenter;
            BottomMenuLayout.Height = ControlCommonResourse.BottomFrameHeight;//底部菜单高度
            BottomMenuLayout.BackgroundColor = ZigbeeColor.Current.GXCBottomColor;
            AddChidren(BottomMenuLayout);

            NormalViewControl BottomLine = new NormalViewControl(BottomMenuLayout.Width, ControlCommonResourse.BottomLineHeight, false);
            BottomLine.BackgroundColor = 0xFFC8C8C9;
            BottomMenuLayout.AddChidren(BottomLine);



            FrameLayout BottomMenuLayoutPageHome = new FrameLayout();
            // Each tab column is one third of the bar width by integer division, e.g. a 1080-wide
            // bar gives 360 per column, and the next column starts at the previous column's Right.
            BottomMenuLayoutPageHome.Width = BottomMenuLayout.Width / 3;
            BottomMenuLayoutPageHome.Height = BottomMenuLayout.Height;
            BottomMenuLayout.AddChidren(BottomMenuLayoutPageHome);

            //主页按钮
            PicViewControl BottomMenuImageHomePage = new PicViewControl(138, 98);
            BottomMenuImageHomePage.Y = Application.GetRealHeight(3);
            BottomMenuImageHomePage.UnSelectedImagePath = "Navigation/Home.png";
            BottomMenuImageHomePage.SelectedImagePath = "Navigation/HomeSelected.png";
            BottomMenuImageHomePage.Gravity = Gravity.CenterHorizontal;
            BottomMenuLayoutPageHome.AddChidren(BottomMenuImageHomePage);
            // The add order (home image, home text, category image, category text, account image,
            // account text) is what lets SetAllControlStatu address tab i as i*2 and i*2+1.
            this.listButton.Add(BottomMenuImageHomePage);
            // handClick is true for taps, which makes a tap on the already-selected tab do
            // nothing.
            BottomMenuImageHomePage.ButtonClickEvent += (sender, e) => { BottomMenuClickEvent(MenuSelectEnum.A主页, true); };


            NormalViewControl BottomMenuTextHomePage = new NormalViewControl(BottomMenuImageHomePage.Width, Application.GetRealHeight(40));
            BottomMenuTextHomePage.Y = BottomMenuImageHomePage.Bottom;
            BottomMenuTextHomePage.TextID = MyInternationalizationString.HomePage;
            BottomMenuTextHomePage.TextColor = ZigbeeColor.Current.GXCTextBottomUnSelectedColor;
            BottomMenuTextHomePage.SelectedTextColor = ZigbeeColor.Current.GXCTextBlackColor2;
            BottomMenuTextHomePage.TextSize = 10;
            BottomMenuTextHomePage.Gravity = Gravity.CenterHorizontal;
            BottomMenuTextHomePage.TextAlignment = TextAlignment.Center;
            BottomMenuLayoutPageHome.AddChidren(BottomMenuTextHomePage);
            this.listButton.Add(BottomMenuTextHomePage);
            BottomMenuTextHomePage.ButtonClickEvent += (sender, e) => { BottomMenuClickEvent(MenuSelectEnum.A主页, true); };


            FrameLayout BottomMenuLayoutPageScene = new FrameLayout();
            BottomMenuLayoutPageScene.X = BottomMenuLayoutPageHome.Right;
            BottomMenuLayoutPageScene.Width = BottomMenuLayout.Width / 3;
            BottomMenuLayoutPageScene.Height = BottomMenuLayout.Height;
            BottomMenuLayout.AddChidren(BottomMenuLayoutPageScene);

            //分类按钮
            PicViewControl BottomMenuImageScene = new PicViewControl(138, 98);
            BottomMenuImageScene.Y = Application.GetRealHeight(3);
            BottomMenuImageScene.UnSelectedImagePath = "Navigation/Category.png";
            BottomMenuImageScene.SelectedImagePath = "Navigation/CategorySelected.png";
            BottomMenuImageScene.Gravity = Gravity.CenterHorizontal;
            BottomMenuLayoutPageScene.AddChidren(BottomMenuImageScene);
            this.listButton.Add(BottomMenuImageScene);
            BottomMenuImageScene.ButtonClickEvent += (sender, e) => { BottomMenuClickEvent(MenuSelectEnum.A分类, true); };


            NormalViewControl BottomMenuTextScene = new NormalViewControl(BottomMenuImageScene.Width, Application.GetRealHeight(40));
            BottomMenuTextScene.Y = BottomMenuImageScene.Bottom;
            BottomMenuTextScene.TextID = MyInternationalizationString.Category;
            BottomMenuTextScene.TextColor = ZigbeeColor.Current.GXCTextBottomUnSelectedColor;
            BottomMenuTextScene.SelectedTextColor = ZigbeeColor.Current.GXCTextBlackColor2;
            BottomMenuTextScene.TextSize = 10;
            BottomMenuTextScene.Gravity = Gravity.CenterHorizontal;
            BottomMenuTextScene.TextAlignment = TextAlignment.Center;
            BottomMenuLayoutPageScene.AddChidren(BottomMenuTextScene);
            this.listButton.Add(BottomMenuTextScene);
            BottomMenuTextScene.ButtonClickEvent += (sender, e) => { BottomMenuClickEvent(MenuSelectEnum.A分类, true); };


            FrameLayout BottomMenuLayoutPageAccount = new FrameLayout();
            BottomMenuLayoutPageAccount.X = BottomMenuLayoutPageScene.Right;
            BottomMenuLayoutPageAccount.Width = BottomMenuLayout.Width / 3;
            BottomMenuLayoutPageAccount.Height = BottomMenuLayout.Height;
            BottomMenuLayout.AddChidren(BottomMenuLayoutPageAccount);

            //设置按钮
            PicViewControl BottomMenuImageAccount = new PicViewControl(138, 98);
            BottomMenuImageAccount.Y = Application.GetRealHeight(3);
            BottomMenuImageAccount.UnSelectedImagePath = "Navigation/Setting.png";
            BottomMenuImageAccount.SelectedImagePath = "Navigation/SettingSelected.png";
            BottomMenuImageAccount.Gravity = Gravity.CenterHorizontal;
            BottomMenuLayoutPageAccount.AddChidren(BottomMenuImageAccount);
            this.listButton.Add(BottomMenuImageAccount);
            BottomMenuImageAccount.ButtonClickEvent += (sender, e) => { BottomMenuClickEvent(MenuSelectEnum.A个人中心, true); };


            NormalViewControl BottomMenuTextAccount = new NormalViewControl(BottomMenuImageScene.Width, Application.GetRealHeight(40));
            BottomMenuTextAccount.Y = BottomMenuImageAccount.Bottom;
            BottomMenuTextAccount.TextID = MyInternationalizationString.Me;
            BottomMenuTextAccount.TextColor = ZigbeeColor.Current.GXCTextBottomUnSelectedColor;
            BottomMenuTextAccount.SelectedTextColor = ZigbeeColor.Current.GXCTextBlackColor2;
            BottomMenuTextAccount.TextSize = 10;
            BottomMenuTextAccount.Gravity = Gravity.CenterHorizontal;
            BottomMenuTextAccount.TextAlignment = TextAlignment.Center;

            BottomMenuLayoutPageAccount.AddChidren(BottomMenuTextAccount);
            this.listButton.Add(BottomMenuTextAccount);
            BottomMenuTextAccount.ButtonClickEvent += (sender, e) => { BottomMenuClickEvent(MenuSelectEnum.A个人中心, true); };
        }

        /// <summary>
        /// Drops every cached form and reselects home with handClick false, so home is rebuilt even
        /// if it was already the current tab.
        /// </summary>
        public void ReFreshControl()
        {
            listForm = new List<EditorCommonForm>
            {
                null,
                null,
                null
            };

            bodyFrameView.RemoveAll();

            BottomMenuClickEvent(MenuSelectEnum.A主页, false);
        }

        /// <summary>
        /// Switches to a tab, creating its form if needed, then updates visibility and the
        /// selection highlight.
        /// </summary>
        void BottomMenuClickEvent(MenuSelectEnum selectEnum, bool handClick)
        {
            // Re-selecting the current tab returns only for a user tap; programmatic calls
            // continue and recreate the form if its slot is empty, e.g. after ReFreshControl has
            // cleared it.
            if (!RefreshAllForm && selectEnum == nowSelectMenu)
            {
                if (handClick)
                    return;
            }
            else
            {
                //用户返回到了主页，要把之前所有的form释放
                if (RefreshAllForm)
                {
                    // RefreshAllForm discards every cached form and clears the body; the flag is
                    // reset so this happens only once per request.
                    listForm = new List<EditorCommonForm>
                    {
                        null,
                        null,
                        null
                    };
                    bodyFrameView.RemoveAll();
                    RefreshAllForm = false;
                }
            }

            nowSelectMenu = selectEnum;

            if (nowSelectMenu == MenuSelectEnum.A主页)
            {
                // The side drawer is usable only on the home tab; both other tabs lock it.
                CommonPage.Instance.IsDrawerLockMode = false;
                // A pending home refresh closes the cached form so it is rebuilt below, then
                // clears the flag.
                if (RefreshMainPageForm)
                {
                    if (listForm[0] != null)
                    {
                        listForm[0].CloseForm();
                        listForm[0] = null;
                    }
                    RefreshMainPageForm = false;
                }

                // Lazy creation: a form is built only the first time its tab is shown after its
                // slot was emptied.
                if (listForm[0] == null)
                {
                    HomeMainPageForm lsTempForm = new HomeMainPageForm();
                    bodyFrameView.AddChidren(lsTempForm);
                    lsTempForm.ShowForm();
                    listForm[0] = lsTempForm;
                }
            }

            else if (nowSelectMenu == MenuSelectEnum.A分类)
            {
                CommonPage.Instance.IsDrawerLockMode = true;

                if (RefreshCategoryForm)
                {
                    if (listForm[1] != null)
                    {
                        listForm[1].CloseForm();
                        listForm[1] = null;
                    }
                    RefreshCategoryForm = false;
                }

                if (listForm[1] == null)
                {
                    CategoryMainForm lsTempForm = new CategoryMainForm();
                    bodyFrameView.AddChidren(lsTempForm);
                    lsTempForm.ShowForm();
                    listForm[1] = lsTempForm;
                }
            }


            else if (nowSelectMenu == MenuSelectEnum.A个人中心)
            {
                CommonPage.Instance.IsDrawerLockMode = true;
                // The user center tab has no refresh flag of its own; only RefreshAllForm or
                // ReFreshControl rebuild it.
                if (listForm[2] == null)
                {
                    UserMainForm lsTempForm = new UserMainForm();
                    bodyFrameView.AddChidren(lsTempForm);
                    lsTempForm.ShowForm();
                    listForm[2] = lsTempForm;
                }
            }

            SetAllControlStatu();
        }

        /// <summary>
        /// Shows the selected tab's form and hides the others, and sets both controls of each tab
        /// to match.
        /// </summary>
        void SetAllControlStatu()
        {
            // Enum values start at 1 for home, so subtracting 1 gives the slot index; the
            // unselected value gives -1, which leaves every form hidden.
            int showIndex = (int)nowSelectMenu - 1;
            for (int i = 0; i < listForm.Count; i++)
            {
                if (i == showIndex)
                {
                    // Assumes the selected slot already holds a form, which BottomMenuClickEvent
                    // and ShowCategoryAutoListForm ensure just before calling this.
                    listForm[i].Visible = true;
                    listButton[i * 2].IsSelected = true;
                    listButton[i * 2 + 1].IsSelected = true;
                }
                else
                {
                    // Unvisited tabs still have null slots, so only existing forms are hidden.
                    if (listForm[i] != null)
                    {
                        listForm[i].Visible = false;
                    }
                    listButton[i * 2].IsSelected = false;
                    listButton[i * 2 + 1].IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Jumps to the category tab without going through BottomMenuClickEvent, so the refresh
        /// flags are not consulted here.
        /// </summary>
        public void ShowCategoryAutoListForm()
        {
            UserCenterLogic.CloseAllOpenForm();

            // Sets the category page index that the category form uses.
            UserCenterResourse.ResidenceOption.CategoryPageSwitchIndex = 2;

            nowSelectMenu = MenuSelectEnum.A分类;
            CommonPage.Instance.IsDrawerLockMode = true;
            // A new form is built when none is cached; otherwise the existing one refreshes its
            // body in place instead of being recreated.
            if (listForm[1] == null)
            {
                CategoryMainForm lsTempForm = new CategoryMainForm();
                bodyFrameView.AddChidren(lsTempForm);
                lsTempForm.ShowForm();
                listForm[1] = lsTempForm;
            }
            else
            {
                (listForm[1] as CategoryMainForm).RefreshBodyView();
            }
            SetAllControlStatu();
        }

        /// <summary>
        /// Returns the form of the current tab, or null before any tab has been selected.
        /// </summary>
        public EditorCommonForm GetNowActionForm()
        {
            int showIndex = (int)nowSelectMenu - 1;
            if (showIndex == -1)
            {
                return null;
            }
            return listForm[showIndex];
        }


        //底部菜单栏的form
        public bool RefreshAllForm = false;
        /// <summary>
        /// These flags, together with RefreshAllForm above, are set from outside and consumed on
        /// the next BottomMenuClickEvent, which rebuilds the matching cached forms and clears the
        /// flag.
        /// </summary>
        public bool RefreshMainPageForm = false;
        public bool RefreshCategoryForm = false;


        /// <summary>
        /// Parent of every tab form; sits above the bottom bar.
        /// </summary>
        NormalFrameLayout bodyFrameView;

        List<EditorCommonForm> listForm;
        /// <summary>
        /// Six entries once InitPage has run: an image and a text control per tab.
        /// </summary>
        List<ButtonBase> listButton;

        /// <summary>
        /// Backing field for Instance; one UserPage is shared across the app.
        /// </summary>
        static UserPage userMenuPage;


        //底部菜单栏的定义
        enum MenuSelectEnum
        {
            /// <summary>
            /// Numeric values are tied to the slot indexes (value minus one), so reordering them
            /// would break listForm and listButton lookups.
            /// </summary>
            A未选择 = 0, A主页 = 1, A分类 = 2, A个人中心 = 3,
        }

    }
}
