/*
 * Builds the user-center main page: the current user's avatar, name and authority, a row of main
 * menu buttons and a list of other menus, each opening another form. ShowForm sets the form id,
 * stretches the body over the whole form and calls InitMiddleFrame. That method creates the fixed
 * parts and then calls the three Init builders for the white panel. The menu containers are kept
 * in fields, so FormActionAgainEvent, run when the page is shown again, can refresh the user info
 * and rebuild both menus in place. Which buttons appear depends on AuthorityNo, on whether local
 * gateways exist and on a hide option. In a virtual home several buttons ignore taps.
 */
using Shared.Common;
using Shared.Phone.UserCenter.Member;
using System;

namespace Shared.Phone.UserCenter.UserMain
{
    public class UserMainForm : EditorCommonForm
    {
        /// <summary>
        /// Rounded panel holding the main menu. It is created once, and later rebuilds only empty
        /// it with RemoveAll, so the size and position set at creation stay.
        /// </summary>
        NormalFrameLayout frameMainMenuBack;
        /// <summary>
        /// List of the other menus. Like frameMainMenuBack, it is created once and reused on every
        /// refresh.
        /// </summary>
        FrameListControl frameOtherMenuContr;
        /// <summary>
        /// 名称
        /// </summary>
        NormalViewControl btnUserName;
        /// <summary>
        /// 权限
        /// </summary>
        NormalViewControl btnAuthority;
        /// <summary>
        /// Avatar, kept in a field so FormActionAgainEvent can reload it when the icon file is
        /// flagged as changed.
        /// </summary>
        ImageView btnUserIcon;
        /// <summary>
        /// Crown badge, visible only while AuthorityNo is 1.
        /// </summary>
        IconViewControl btnImperialCrown;
        /// <summary>
        /// Message control, refreshed through RefreshStatu whenever the page is shown again.
        /// </summary>
        MessageManagementControl msgControl;

        public void ShowForm()
        {
            this.FormID = "UserMainForm";
            ProgressBar.SetCloseBarFlag(false);

            InitTopFrameLayout();

            InitBodyFrameLayout();
            // With the back button removed, the body starts at Y 0 and takes the form's full
            // height instead of sitting below the top bar.
            RemoveBackButton();
            this.bodyFrameLayout.Y = 0;
            this.bodyFrameLayout.Height = this.Height;
            this.bodyFrameLayout.BackgroundColor = UserCenterColor.Current.BlackBackGround;

            InitMiddleFrame();

        }

        //初始化中间布局
        void InitMiddleFrame()
        {
            this.ClearBodyFrame();
            //"更多"
            NormalViewControl btnMenu = new NormalViewControl(450, 100, true);
            btnMenu.X = ControlCommonResourse.XXLeft;
            btnMenu.Y = Application.GetRealHeight(112);
            btnMenu.TextColor = UserCenterColor.Current.White;
            btnMenu.TextSize = 24;
            btnMenu.IsBold = true;
            btnMenu.TextID = R.MyInternationalizationString.UserCenter;
            this.bodyFrameLayout.AddChidren(btnMenu);

            //信息区域背景
            PicViewControl userMainBack = new PicViewControl(1031, 942, true);
            // The header background starts 10 units above the bottom of the title, so the two
            // overlap.
            userMainBack.Y = btnMenu.Bottom - Application.GetRealHeight(10);
            userMainBack.UnSelectedImagePath = "Center/MainBack1.png";
            this.bodyFrameLayout.AddChidren(userMainBack);

            PicViewControl userMainBack2 = new PicViewControl(392, 172, true);
            userMainBack2.X = Application.GetRealWidth(688);
            userMainBack2.UnSelectedImagePath = "Center/MainBack2.png";
            this.bodyFrameLayout.AddChidren(userMainBack2);

            msgControl = new MessageManagementControl();
            msgControl.Y = Application.GetRealHeight(127);
            msgControl.X = Application.GetRealWidth(953);
            this.bodyFrameLayout.AddChidren(msgControl);

            FrameLayout btnDataFrame = new FrameLayout();
            btnDataFrame.BackgroundColor = UserCenterColor.Current.BodyFrameLayout;
            btnDataFrame.Y = Application.GetRealHeight(380);
            btnDataFrame.Gravity = Gravity.CenterHorizontal;
            btnDataFrame.Radius = (uint)Application.GetRealHeight(29);
            btnDataFrame.Width = this.bodyFrameLayout.Width - Application.GetRealWidth(58);
            // The height is the body height minus the 380 offset plus 100. So the panel's bottom
            // edge lies 100 below the body's bottom edge.
            btnDataFrame.Height = this.bodyFrameLayout.Height - Application.GetRealHeight(380) + Application.GetRealHeight(100);
            this.bodyFrameLayout.AddChidren(btnDataFrame);

            //用户信息
            InitUserInfoControl(btnDataFrame);
            //主菜单
            InitMainMenuInfoControl(btnDataFrame);
            //其他菜单
            InitOtherMenuControl(btnDataFrame);
        }

        //初始化用户基本信息
        void InitUserInfoControl(FrameLayout frameWhite)
        {
            //用户头像
            btnUserIcon = new ImageView();
            btnUserIcon.Height = GetPictrueRealSize(280);
            btnUserIcon.Width = GetPictrueRealSize(280);
            btnUserIcon.Radius = (uint)GetPictrueRealSize(280) / 2;
            btnUserIcon.X = Application.GetRealWidth(121);
            // A real home loads the avatar bytes from the user's icon file. A virtual home shows a
            // fixed image instead.
            if (!Config.Instance.Home.IsVirtually)
            {
                btnUserIcon.ImageBytes = Shared.IO.FileUtils.ReadFile(UserCenterResourse.UserInfo.UserIconFile);
            }
            else
            {
                btnUserIcon.ImagePath = "Account/Cat.png";
            }

            // The avatar is added to the body, not to the panel. It starts 109 above the panel's
            // top edge, so it overlaps that edge.
            this.bodyFrameLayout.AddChidren(btnUserIcon);
            btnUserIcon.Y = frameWhite.Y - Application.GetRealHeight(109);

            // In a virtual home a tap asks the user to log out, and ReLoginAgain runs on confirm.
            // Otherwise the tap opens the user information form.
            btnUserIcon.MouseUpEventHandler += (sender, e) =>
            {
                if (Config.Instance.Home.IsVirtually)
                {
                    string msg = Language.StringByID(R.MyInternationalizationString.uLogoutAccountMsg);
                    ShowMassage(ShowMsgType.Confirm, msg, () =>
                    {
                        UserCenterLogic.ReLoginAgain(Config.Instance.Account, true);
                    });
                    return;
                }
                UserInformationForm userInfo = new UserInformationForm();
                userInfo.AddForm();
            };

            //选中标志
            btnImperialCrown = new IconViewControl(60, true);
            btnImperialCrown.X = Application.GetRealWidth(346);
            btnImperialCrown.Y = Application.GetRealHeight(475);
            btnImperialCrown.UnSelectedImagePath = "Center/ImperialCrown.png";
            this.bodyFrameLayout.AddChidren(btnImperialCrown);
            // The crown is hidden for any AuthorityNo other than 1. FormActionAgainEvent sets its
            // visibility again on each refresh.
            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
            {
                btnImperialCrown.Visible = false;
            }

            btnUserName = new NormalViewControl(605, 60, true);
            btnUserName.IsBold = true;
            btnUserName.X = btnUserIcon.Right + Application.GetRealWidth(5);
            btnUserName.Y = Application.GetRealHeight(43);
            // The name and authority labels stay blank when UserInfo is null.
            if (UserCenterResourse.UserInfo != null)
            {
                btnUserName.Text = UserCenterResourse.UserInfo.UserName;
            }

            frameWhite.AddChidren(btnUserName);
            // The authority text sits directly under the name and shares its X.
            btnAuthority = new NormalViewControl(605, 60, true);
            btnAuthority.X = btnUserName.X;
            btnAuthority.Y = btnUserName.Bottom;
            btnAuthority.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnAuthority.TextSize = 12;
            if (UserCenterResourse.UserInfo != null)
            {
                btnAuthority.Text = UserCenterResourse.UserInfo.AuthorityText;
            }

            frameWhite.AddChidren(btnAuthority);
        }

        //初始化主菜单信息
        void InitMainMenuInfoControl(FrameLayout frameWhite)
        {
            // On a rebuild the existing panel is emptied and reused, so frameWhite is read only
            // when the panel is first created. FormActionAgainEvent relies on this when it passes
            // null.
            if (frameMainMenuBack != null)
            {
                frameMainMenuBack.RemoveAll();
            }
            else
            {
                frameMainMenuBack = new NormalFrameLayout();
                frameMainMenuBack.Y = Application.GetRealHeight(288);
                frameMainMenuBack.Gravity = Gravity.CenterHorizontal;
                frameMainMenuBack.Height = Application.GetRealHeight(371);
                frameMainMenuBack.Width = frameWhite.Width - (Application.GetRealWidth(58));
                frameMainMenuBack.Radius = (uint)Application.GetRealHeight(17);
                frameMainMenuBack.BackgroundColor = UserCenterColor.Current.White;
                frameWhite.AddChidren(frameMainMenuBack);
            }

            FrameLayout frame = new FrameLayout();
            frame.Y = Application.GetRealHeight(6);
            frame.Width = Application.GetRealWidth(907);
            frame.Height = Application.GetRealHeight(121);
            frame.Gravity = Gravity.CenterHorizontal;
            frameMainMenuBack.AddChidren(frame);

            NormalViewControl btnMessage = new NormalViewControl(500, 60, true);
            btnMessage.Gravity = Gravity.CenterVertical;
            btnMessage.TextID = R.MyInternationalizationString.uManagement;
            frame.AddChidren(btnMessage);

            NormalViewControl btnLine = new NormalViewControl(frame.Width, 1);
            btnLine.BackgroundColor = UserCenterColor.Current.ButtomLine;
            btnLine.Y = frame.Height - 1;
            frame.AddChidren(btnLine);

            CreatAllMainMenuControl(frameMainMenuBack);
        }

        void CreatAllMainMenuControl(FrameLayout frameBack)
        {
            // Button row. It gets its width from CreatMainMenuControl as each button is added, and
            // it is centred only after the last button is in place.
            FrameLayout frame = new FrameLayout();
            frame.Y = Application.GetRealHeight(184);
            frame.Height = Application.GetRealHeight(153);
            frameBack.AddChidren(frame);

            FrameRowControl btn;
            string picpath;
            int text;


            ///功能修改了权限不一样显示不一样,比如成员权限不能管理成员
            //成员管理
            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                // Member management is added only for AuthorityNo 1 or 2. The numbers given as
                // text are string ids, passed on as TextID.
                picpath = "Center/MenberManagement.png";
                text = 15109;
                btn = CreatMainMenuControl(frame, text, picpath);
                btn.ButtonClickEvent += (sender, e) =>
                {
                    //#21063--不允许体验其他功能
                    if (Config.Instance.Home.IsVirtually) return;
                    MemberListForm frm = new MemberListForm();
                    frm.AddForm();

                }; 
            }
            //设备管理
            picpath = "Center/DeviceManagement.png";
            text = 15069;
            // Device management is likewise limited to AuthorityNo 1 or 2.
            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                btn = CreatMainMenuControl(frame, text, picpath);
                btn.ButtonClickEvent += (sender, e) =>
                {
                    // The saved gateway id is refreshed on each tap. A real home with no saved
                    // gateway gets the gateway list instead of the device list. A virtual home
                    // always gets the device list.
                    RenvetoGatewayLogic.Current.RefreshAppOldSelectGatewayId();
                    if (!String.IsNullOrEmpty(GatewayResourse.AppOldSelectGatewayId) || Config.Instance.Home.IsVirtually)
                    {
                        Device.DeviceListMainForm frm = new Shared.Phone.UserCenter.Device.DeviceListMainForm();
                        frm.AddForm();
                    }
                    else//没有网关则进入添加网关界面
                    {
                        Shared.Phone.UserCenter.GatewayManage.GatewayListForm gatewayWifiForm = new Shared.Phone.UserCenter.GatewayManage.GatewayListForm();
                        gatewayWifiForm.AddForm();
                    }
                }; 
            }
            //住所设置
            picpath = "Center/ResidenceManagement.png";
            text = 15626;
            // Residence settings are shown to every user, whatever their authority.
            btn = CreatMainMenuControl(frame, text, picpath);
            btn.ButtonClickEvent += (sender, e) =>
            {
                Shared.Phone.UserCenter.Residence.ResidenceListMainForm frm = new Shared.Phone.UserCenter.Residence.ResidenceListMainForm();
                frm.AddForm();
            };
            //安防设置
            picpath = "Center/SafetyManagement.png";
            text = 15627;
            // Safety settings appear only when at least one local gateway exists, checked each
            // time the menu is built. A virtual home ignores taps on this button.
            if (RenvetoGatewayLogic.Current.GetAllLocalGateway().Count > 0)
            {
                btn = CreatMainMenuControl(frame, text, picpath);
                btn.ButtonClickEvent += (sender, e) =>
                {
                    if (Config.Instance.Home.IsVirtually) return;
                    Shared.Phone.UserCenter.Safety.SafetyManagementMainForm frm = new Shared.Phone.UserCenter.Safety.SafetyManagementMainForm();
                    frm.AddForm();
                };
            }
            // Centring runs after every button is added, so it uses the final row width. For
            // example, with three buttons the row is 3 × GetRealWidth(236) wide.
            frame.Gravity = Gravity.CenterHorizontal;
        }

        //创建菜单的控件
        private FrameRowControl CreatMainMenuControl(FrameLayout frameBack, int textId, string UnSelectPic)
        {
            // Buttons sit side by side at a fixed width of 236. X comes from the child count
            // before adding, so the first three land at 0, 236 and 472 after conversion. After
            // each add the row's width is reset to count × 236.
            int width = 236;
            FrameRowControl frame = new FrameRowControl(0);
            frame.Width = Application.GetRealWidth(width);
            frame.Height = frameBack.Height;
            frame.Gravity = Gravity.CenterVertical;
            frame.X = frameBack.ChildrenCount * Application.GetRealWidth(width);
            frameBack.AddChidren(frame);
            frame.RemoveBaseClickEvent();//删除底部控件的点击事件
            frameBack.Width = frameBack.ChildrenCount * Application.GetRealWidth(width);

            IconViewControl icon = new IconViewControl(81, true);
            icon.Gravity = Gravity.CenterHorizontal;
            icon.UnSelectedImagePath = UnSelectPic;
            // The icon and the caption are added with BindEvent mode. The caller attaches its own
            // click handler to the returned frame.
            frame.AddChidren(icon, ChidrenBindMode.BindEvent);

            NormalViewControl btnTitle = new NormalViewControl(frame.Width, Application.GetRealHeight(72));
            btnTitle.TextSize = 12;
            btnTitle.Y = icon.Bottom;
            btnTitle.TextAlignment = TextAlignment.Center;
            btnTitle.TextID = textId;
            frame.AddChidren(btnTitle, ChidrenBindMode.BindEvent);

            return frame;
        }

        //初始化其他菜单
        void InitOtherMenuControl(FrameLayout frameWhite)
        {
            if (frameOtherMenuContr != null)
            {
                frameOtherMenuContr.RemoveAll();
            }
            else
            {
                // 26 is the row spacing, and each row is given half of it. The list height holds
                // four rows plus 104, matching the largest set added below: backup, feedback,
                // about and the hidden menu.
                frameOtherMenuContr = new FrameListControl(26);
                frameOtherMenuContr.Y = Application.GetRealHeight(698);
                frameOtherMenuContr.Height = ControlCommonResourse.ListViewRowHeight * 4 + Application.GetRealHeight(104);
                frameWhite.AddChidren(frameOtherMenuContr);
            }

            ///功能修改了权限不一样显示不一样,比如成员权限不能管理成员
            if (UserCenterResourse.UserInfo.AuthorityNo == 1 || UserCenterResourse.UserInfo.AuthorityNo == 2)
            {
                //备份菜单
                FrameRowControl btn = new FrameRowControl(frameOtherMenuContr.rowSpace / 2);
                // The backup row is added only for AuthorityNo 1 or 2. In every row, the arrow,
                // icon, line and caption are shifted left by half of XXLeft.
                frameOtherMenuContr.AddChidren(btn);
                IconViewControl icon = btn.AddRightArrow();
                icon.X = icon.X - (ControlCommonResourse.XXLeft / 2);
                IconViewControl icon1 = btn.AddLeftIcon(81);
                icon1.X = icon1.X - (ControlCommonResourse.XXLeft / 2);
                icon1.UnSelectedImagePath = "Center/Backup.png";
                NormalViewControl btnline = btn.AddBottomLine();
                btnline.X = btnline.X - (ControlCommonResourse.XXLeft / 2);
                NormalViewControl LeftMsg = btn.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uDataBackup), 300, true);
                LeftMsg.X = LeftMsg.X - (ControlCommonResourse.XXLeft / 2);
                btn.ButtonClickEvent += (sender, e) =>
                {
                    // A virtual home ignores taps on backup.
                    if (Config.Instance.Home.IsVirtually) return;

                    Shared.Phone.UserCenter.RenvetoBackup.RenvetoBackupListForm frm = new Shared.Phone.UserCenter.RenvetoBackup.RenvetoBackupListForm();
                    frm.AddForm();

                };
            }
            //意见反馈
            FrameRowControl btn1 = new FrameRowControl(frameOtherMenuContr.rowSpace / 2);
            frameOtherMenuContr.AddChidren(btn1);
            IconViewControl icon2 = btn1.AddRightArrow();
            icon2.X = icon2.X - (ControlCommonResourse.XXLeft / 2);
            IconViewControl icon3 = btn1.AddLeftIcon(81);
            icon3.X = icon3.X - (ControlCommonResourse.XXLeft / 2);
            icon3.UnSelectedImagePath = "Center/Opinion.png";
            NormalViewControl btn1line = btn1.AddBottomLine();
            btn1line.X = btn1line.X - (ControlCommonResourse.XXLeft / 2);
            NormalViewControl LeftMsg1 = btn1.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.Suggestions), 300, true);
            LeftMsg1.X = LeftMsg1.X - (ControlCommonResourse.XXLeft / 2);
            btn1.ButtonClickEvent += (sender, e) =>
            {
                Shared.Phone.UserCenter.Suggestion.FeedbackForm frm = new Shared.Phone.UserCenter.Suggestion.FeedbackForm();
                frm.AddForm();
            };
            //关于
            FrameRowControl btn2 = new FrameRowControl(frameOtherMenuContr.rowSpace / 2);
            frameOtherMenuContr.AddChidren(btn2);
            IconViewControl icon4 = btn2.AddRightArrow();
            icon4.X = icon4.X - (ControlCommonResourse.XXLeft / 2);
            IconViewControl icon5 = btn2.AddLeftIcon(81);
            icon5.X = icon5.X - (ControlCommonResourse.XXLeft / 2);
            icon5.UnSelectedImagePath = "Center/Abount.png";
            NormalViewControl btn2line = btn2.AddBottomLine();
            btn2line.X = btn2line.X - (ControlCommonResourse.XXLeft / 2);
            NormalViewControl LeftMsg2 = btn2.AddLeftCaption(Language.StringByID(R.MyInternationalizationString.uAboutMe), 300, true);
            LeftMsg2.X = LeftMsg2.X - (ControlCommonResourse.XXLeft / 2);
            btn2.ButtonClickEvent += (sender, e) =>
            {
                Shared.Phone.UserCenter.Abount.AbountForm frm = new Shared.Phone.UserCenter.Abount.AbountForm();
                frm.AddForm(false);
            };
            // The extra row appears only while CenterHideMenu equals 1. This is checked again each
            // time the list is rebuilt.
            if (UserCenterResourse.HideOption.CenterHideMenu == 1)
            {
                FrameRowControl btn3 = new FrameRowControl(frameOtherMenuContr.rowSpace / 2);
                frameOtherMenuContr.AddChidren(btn3);
                IconViewControl icon6 = btn3.AddRightArrow();
                icon6.X = icon6.X - (ControlCommonResourse.XXLeft / 2);
                IconViewControl icon7 = btn3.AddLeftIcon(81);
                icon7.X = icon7.X - (ControlCommonResourse.XXLeft / 2);
                icon7.UnSelectedImagePath = "Center/Abount.png";
                NormalViewControl btn3line = btn3.AddBottomLine();
                btn3line.X = btn3line.X - (ControlCommonResourse.XXLeft / 2);
                NormalViewControl LeftMsg3 = btn3.AddLeftCaption("隐匿菜单", 300, true);
                LeftMsg3.X = LeftMsg3.X - (ControlCommonResourse.XXLeft / 2);
                btn3.ButtonClickEvent += (sender, e) =>
                {
                    Shared.Phone.UserCenter.HideOption.HideOptionMainForm frm = new Shared.Phone.UserCenter.HideOption.HideOptionMainForm();
                    frm.AddForm();
                };
            }
        }

        /// <summary>
        /// Called when the page is shown again. A virtual home returns -1 at once and nothing is
        /// refreshed. Otherwise the user fields and both menus are refreshed and 1 is returned.
        /// </summary>
        public override int FormActionAgainEvent()
        {
            if (Config.Instance.Home.IsVirtually)
            { 
                return -1;
            }
            // The icon file is read again only when it is flagged as changed. The flag is then
            // cleared, so the next refresh skips the read.
            if (UserCenterResourse.UserInfo.UserIconFileChanged)
            {
                UserCenterResourse.UserInfo.UserIconFileChanged = false;
                btnUserIcon.ImageBytes = Shared.IO.FileUtils.ReadFile(UserCenterResourse.UserInfo.UserIconFile);
            }
            btnUserName.Text = UserCenterResourse.UserInfo.UserName;
            if (UserCenterResourse.UserInfo != null)
            {
                btnAuthority.Text = UserCenterResourse.UserInfo.AuthorityText;
            }
            // Crown visibility is set both ways here, so a change in AuthorityNo since the last
            // visit shows up.
            if (UserCenterResourse.UserInfo.AuthorityNo != 1)
            {
                btnImperialCrown.Visible = false;
            }
            else
            {
                btnImperialCrown.Visible = true;
            }
            if (msgControl != null)
            {
                msgControl.RefreshStatu();
            }
            // Null is passed because both menu containers exist once ShowForm has run. The
            // builders therefore take the RemoveAll branch and never read the parameter. The menus
            // are rebuilt so they follow the current authority, gateways and hide option.
            InitMainMenuInfoControl(null);
            InitOtherMenuControl(null);
            return 1;
        }
    }
}
