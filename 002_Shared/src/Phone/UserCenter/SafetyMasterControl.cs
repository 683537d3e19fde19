/*
 * Builds the security panel's arming buttons: arm at home, arm away and disarm, inside a white
 * rounded container. The layout depends on RenvetoSafeguardLogic.IsHadInternalDefenseArea. With an
 * internal area all three buttons appear; without one only at-home (labelled as plain arming) and
 * disarm appear. A button click starts an async call that shows a progress bar, awaits the
 * safeguard logic and closes the bar. On success it then highlights the matching button on the
 * main thread and shows a tip. SetButtonVisible rebuilds the panel when the three-button layout is
 * not already present.
 */
using Shared.Common;
using System;

namespace Shared.Phone.UserCenter
{
    /// <summary>
    /// 安防主界面布控行为
    /// </summary>
    public class SafetyMasterControl : NormalFrameLayout
    {
        /// <summary>
        /// 在家布防按钮
        /// </summary>
        private GarrisonControl btnAthomeGarrison;
        /// <summary>
        /// 外出布防按钮
        /// </summary>
        private GarrisonControl btnRemovehomeGarrison;
        /// <summary>
        /// 撤防按钮
        /// </summary>
        private GarrisonControl btnReGarrisonGarrison;
        /// <summary>
        /// 按钮的容器
        /// </summary>
        private FrameLayout frameTable;

        public SafetyMasterControl()
        {
            this.Gravity = Gravity.CenterHorizontal;
            this.Width = Application.GetRealWidth(964);
            this.Height = Application.GetRealHeight(340);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        public void InitControl()
        {
            // The fields are reset first because SetIconStatuByGarrisonMode and SetButtonVisible
            // test them for null. In the two-button layout btnRemovehomeGarrison stays null.
            btnAthomeGarrison = null;
            btnReGarrisonGarrison = null;
            btnRemovehomeGarrison = null;
            frameTable = new FrameLayout();
            frameTable.Height = this.Height;
            frameTable.Width = this.Width;
            frameTable.Radius = (uint)Application.GetRealHeight(58);
            frameTable.BackgroundColor = UserCenterColor.Current.White;
            this.AddChidren(frameTable);
            NormalViewControl leftView = new NormalViewControl(150, 60, true);
            leftView.BackgroundColor = UserCenterColor.Current.White;
            leftView.RadiusEx = 17;
            this.AddChidren(leftView);
            // With Y left at 0, this white rounded patch sits over the container's top-right
            // corner.
            leftView.X = this.Width - leftView.Width;
            NormalViewControl rightView = new NormalViewControl(150, 60, true);
            rightView.BackgroundColor = UserCenterColor.Current.White;
            rightView.RadiusEx = 17;
            this.AddChidren(rightView);
            // With X left at 0, this patch sits over the bottom-left corner.
            rightView.Y = this.Height - rightView.Height;
            if (RenvetoSafeguardLogic.Current.IsHadInternalDefenseArea())
            {
                btnAthomeGarrison = new GarrisonControl();
                frameTable.AddChidren(btnAthomeGarrison);
                btnAthomeGarrison.InitControl(GarrisonMode.AtHome);
                btnAthomeGarrison.ButtonClickEvent += (sender, e) =>
                {
                    // Tapping the mode that is already active does nothing. The disarm handler has
                    // no such check.
                    if (btnAthomeGarrison.btnIcon.IsSelected == false)//判断是否开启
                        SetSafetyGarrisonModeInAtHome();
                };
                btnRemovehomeGarrison = new GarrisonControl();
                // In design units the three 300-wide buttons with two 32 gaps span 300 + 32 + 300
                // + 32 + 300 = 964, which is the full panel width.
                btnRemovehomeGarrison.X = btnAthomeGarrison.Right + Application.GetRealWidth(32);
                frameTable.AddChidren(btnRemovehomeGarrison);
                btnRemovehomeGarrison.InitControl(GarrisonMode.RemoveHome);
                btnRemovehomeGarrison.ButtonClickEvent += (sender, e) =>
                {
                    if (btnRemovehomeGarrison.btnIcon.IsSelected == false)
                        SetSafetyGarrisonModeInRemoveHome();
                };

                btnReGarrisonGarrison = new GarrisonControl();
                btnReGarrisonGarrison.X = btnRemovehomeGarrison.Right + Application.GetRealWidth(32);
                frameTable.AddChidren(btnReGarrisonGarrison);
                btnReGarrisonGarrison.InitControl(GarrisonMode.RemoveGarrison);
                btnReGarrisonGarrison.ButtonClickEvent += (sender, e) =>
                {
                    RemoveSafetyGarrisonMode();
                };
            }
            else
            {
                btnAthomeGarrison = new GarrisonControl();
                // Two buttons need 300 + 32 + 300 = 632, and starting at 166 leaves 964 - 798 =
                // 166 on the right, so the pair is centred.
                btnAthomeGarrison.X = Application.GetRealWidth(166);
                frameTable.AddChidren(btnAthomeGarrison);
                btnAthomeGarrison.InitControl(GarrisonMode.AtHome);
                btnAthomeGarrison.ButtonClickEvent += (sender, e) =>
                {
                    if (btnAthomeGarrison.btnIcon.IsSelected == false)
                        SetSafetyGarrisonModeInAtHome();
                };

                btnReGarrisonGarrison = new GarrisonControl();
                btnReGarrisonGarrison.X = btnAthomeGarrison.Right + Application.GetRealWidth(32);
                frameTable.AddChidren(btnReGarrisonGarrison);
                btnReGarrisonGarrison.InitControl(GarrisonMode.RemoveGarrison);
                btnReGarrisonGarrison.ButtonClickEvent += (sender, e) =>
                {
                    RemoveSafetyGarrisonMode();
                };
            }
            // The highlight starts from the mode currently held by the safeguard logic.
            SetIconStatuByGarrisonMode(RenvetoSafeguardLogic.Current.NowGarrisonMode);
        }

        private async void SetSafetyGarrisonModeInAtHome()
        {
            ProgressBar.Show(string.Empty);
            // GarrisonMode.None is treated as failure: the progress bar closes and nothing else
            // changes.
            GarrisonMode mode = await RenvetoSafeguardLogic.Current.SetSafetyGarrisonByModel(GarrisonMode.AtHome);
            ProgressBar.Close(false);
            if (mode == GarrisonMode.None)
                return;
            RenvetoThreadLogic.Current.RunMain(()=>{
                SetIconStatuByGarrisonMode(mode);
                // When the result is RemoveGarrison, the disarm button is highlighted but no
                // success tip is shown.
                if (mode == GarrisonMode.RemoveGarrison)
                    return;
                string message = string.Empty;
                // The tip text follows the layout: the three-button layout reports home arming,
                // the two-button layout reports plain arming.
                if (RenvetoSafeguardLogic.Current.IsHadInternalDefenseArea())
                {
                    message = Language.StringByID(R.MyInternationalizationString.uSetAtHomeGarrisonSuccess);
                }
                else
                {
                    message = Language.StringByID(R.MyInternationalizationString.uSetGarrisonSuccess);
                }
                var tips = new ShowMsgControl(ShowMsgType.Tip, message);
                tips.Show();
            },ShowErrorMode.YES);
        }

        /// <summary>
        /// 设置外出布防
        /// </summary>
        private async void SetSafetyGarrisonModeInRemoveHome()
        {
            ProgressBar.Show(string.Empty);
            GarrisonMode mode = await RenvetoSafeguardLogic.Current.SetSafetyGarrisonByModel(GarrisonMode.RemoveHome);
            ProgressBar.Close(false);
            if (mode == GarrisonMode.None)
                return;
            RenvetoThreadLogic.Current.RunMain(()=>{
                SetIconStatuByGarrisonMode(mode);
                if (mode == GarrisonMode.RemoveGarrison)
                    return;
                string message = Language.StringByID(R.MyInternationalizationString.uSetRemoveHomeGarrisonSuccess);
                var tips = new ShowMsgControl(ShowMsgType.Tip, message);
                tips.Show();
            },ShowErrorMode.YES);
        }
        /// <summary>
        /// 撤防
        /// </summary>
        private async void RemoveSafetyGarrisonMode() 
        {
            ProgressBar.Show(string.Empty);
            // A result of -1 means failure, and the highlight is then left unchanged.
            int success = await RenvetoSafeguardLogic.Current.RemoveSafetyGarrison(GarrisonMode.RemoveGarrison, false);
            ProgressBar.Close(false);
            if (success == -1)
                return;
            RenvetoThreadLogic.Current.RunMain(() =>
            {
                SetIconStatuByGarrisonMode(GarrisonMode.RemoveGarrison);
                string message =Language.StringByID(R.MyInternationalizationString.uRemoveGarrisonSuccess);
                var tips = new ShowMsgControl(ShowMsgType.Tip, message);
                tips.Show();
            }, ShowErrorMode.YES);
        }

        /// <summary>
        /// 根据布防模式刷新界面
        /// </summary>
        /// <param name="mode"></param>
        public void SetIconStatuByGarrisonMode(GarrisonMode mode)
        {
            // Any mode other than AtHome or RemoveHome, None included, highlights the disarm
            // button. The ?. calls skip a button that the current layout does not have.
            if (mode == GarrisonMode.AtHome)
            {
                btnAthomeGarrison?.SetActionStatu(true);
                btnRemovehomeGarrison?.SetActionStatu(false);
                btnReGarrisonGarrison?.SetActionStatu(false);
            }
            else if (mode == GarrisonMode.RemoveHome)
            {
                btnAthomeGarrison?.SetActionStatu(false);
                btnRemovehomeGarrison?.SetActionStatu(true);
                btnReGarrisonGarrison?.SetActionStatu(false);
            }
            else
            {
                btnAthomeGarrison?.SetActionStatu(false);
                btnRemovehomeGarrison?.SetActionStatu(false);
                btnReGarrisonGarrison?.SetActionStatu(true);
            }
            
        }

        /// <summary>
        /// 设置按钮可视
        /// </summary>
        public void SetButtonVisible()
        {
            // Nothing happens when an internal area exists and the away button is already built.
            // Every other case removes all children and rebuilds on the main thread, and
            // InitControl then picks the layout again.
            if (RenvetoSafeguardLogic.Current.IsHadInternalDefenseArea() && btnRemovehomeGarrison != null)
                return;
            RenvetoThreadLogic.Current.RunMain(()=>{
                RemoveAll();
                InitControl();
            },ShowErrorMode.YES);
        }

        /// <summary>
        /// 防守按钮控件
        /// </summary>
        class GarrisonControl : FrameLayoutStatuControl
        {
            NormalViewControl btnBack;
            public IconViewControl btnIcon;//外观按钮
            NormalViewControl btnText;

            /// <summary>
            /// This colour is set by InitControl for the given mode. SetActionStatu applies it to
            /// both the circle and the label when the button is active.
            /// </summary>
            uint selectBackColor;//背景颜色

            public GarrisonControl()
                :base(0)
            {
                this.UseClickStatu = false;

                this.Gravity = Gravity.CenterVertical;
                this.Width = Application.GetRealWidth(300);
                this.Height = Application.GetRealHeight(216);
            }

            public void InitControl(GarrisonMode garrison)
            {
                // The frame's own click handling is removed so that clicks come only from the
                // children bound with BindEvent.
                this.RemoveBaseClickEvent();
                int backSize = GetPictrueRealSize(132);
                btnBack = new NormalViewControl(backSize, backSize, false);
                btnBack.Gravity = Gravity.CenterHorizontal;
                btnBack.Radius = (uint)backSize / 2;
                btnBack.BackgroundColor = UserCenterColor.Current.BodyFrameLayout;
                this.AddChidren(btnBack, ChidrenBindMode.BindEvent);
                //添加事件
                btnIcon = new IconViewControl(81, true);
                btnIcon.Y = Application.GetRealHeight(26);
                btnIcon.Gravity = Gravity.CenterHorizontal;
                this.AddChidren(btnIcon, ChidrenBindMode.BindEvent);
                btnText = new NormalViewControl(this.Width, Application.GetRealHeight(58), false);
                btnText.TextColor = UserCenterColor.Current.TextGrayColor3;
                btnText.Y = Application.GetRealHeight(158);
                btnText.TextAlignment = TextAlignment.Center;
                // The label is added with NotBind, unlike the circle and the icon.
                this.AddChidren(btnText, ChidrenBindMode.NotBind);
                if (garrison == GarrisonMode.AtHome)//在家布防
                {
                    selectBackColor = 0xFFFFA200;
                    btnIcon.UnSelectedImagePath = "Safeguard/ProtectionAtHome.png";
                    btnIcon.SelectedImagePath = "Safeguard/ProtectionAtHomeSelected.png";
                    // In the two-button layout the at-home button carries the plain arming text,
                    // because it is the only arming option.
                    if(RenvetoSafeguardLogic.Current.IsHadInternalDefenseArea())
                        btnText.TextID = R.MyInternationalizationString.uAtHomeGarrison;
                    else
                        btnText.TextID = R.MyInternationalizationString.uGarrison;

                }
                else if (garrison == GarrisonMode.RemoveHome)//外出布防
                {
                    selectBackColor = 0xFF35B87F;
                    btnIcon.UnSelectedImagePath = "Safeguard/ProtectionRemoveHome.png";
                    btnIcon.SelectedImagePath = "Safeguard/ProtectionRemoveHomeSelected.png";
                    btnText.TextID = R.MyInternationalizationString.uRemoveHomeGarrison;
                }
                if (garrison == GarrisonMode.RemoveGarrison)//撤防
                {
                    selectBackColor = 0xFF4A90E2;
                    btnIcon.UnSelectedImagePath = "Safeguard/WithdrawGarrison.png";
                    btnIcon.SelectedImagePath = "Safeguard/WithdrawGarrisonSelected.png";
                    btnText.TextID = R.MyInternationalizationString.uWithdrawGarrison;
                }
            }

            /// <summary>
            /// Active sets the icon to selected and tints the circle and label with
            /// selectBackColor. Inactive returns them to the body and grey colours. The click
            /// handlers read btnIcon.IsSelected to ignore repeat taps.
            /// </summary>
            public void SetActionStatu(bool actionStatu)
            {
                if (actionStatu)
                {
                    btnIcon.IsSelected = true;
                    btnBack.BackgroundColor = selectBackColor;
                    btnText.TextColor = selectBackColor;
                }
                else
                {
                    btnIcon.IsSelected = false;
                    btnBack.BackgroundColor = UserCenterColor.Current.BodyFrameLayout;
                    btnText.TextColor = UserCenterColor.Current.TextGrayColor3;
                }
            }
        }
    }
}
