/*
 * Builds an email-address input row in three variants that share one layout: a row 884 by 138
 * design units, an optional account icon, an EditText prefilled with the given account, and a thin
 * underline along the bottom edge. Each variant's Init creates every control, so AccountET stays
 * null until Init has run. After Init, the only state that changes is the underline, which a focus
 * handler on AccountET switches between a 1-pixel gray line and a 2-pixel highlighted line. Two
 * variants put their controls in a new inner frame. The login variant sizes itself and adds itself
 * to the parent instead.
 */
using Shared.Common;

namespace Shared.Phone.Login
{
    /// <summary>
    /// 邮箱帐号注册行
    /// </summary>
    public class EmailRowForm : UserCenter.FrameLayoutBase
    {
        /// <summary>
        /// Design-unit size passed to GetPictrueRealSize for the icon and to GetRealHeight for the
        /// field height, so changing it resizes both together.
        /// </summary>
        private int Button_Height = 92;
        /// <summary>
        /// Public so the owning page can read the typed address once Init has created it.
        /// </summary>
        public EditText AccountET;
        /// <summary>
        /// Kept as a field because the focus handler restyles it long after Init returns.
        /// </summary>
        private Button accountLine;

        /// <summary>
        /// 生成邮箱行
        /// </summary>
        public void Init(FrameLayout frameLayout, string account, int x, int y)
        {
            // The inner frame, not this object, is what goes into frameLayout, so x and y position
            // the visible row through this frame.
            FrameLayout frame = new FrameLayout()
            {
                X = Application.GetRealWidth(x),
                Y = Application.GetRealHeight(y),
                Width = Application.GetRealWidth(884),
                Height = Application.GetRealHeight(138),
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor
            };
            frameLayout.AddChidren(frame);

            Button accountBtn = new Button()
            {
                X = Application.GetRealWidth(29),
                Width = GetPictrueRealSize(Button_Height),
                Height = GetPictrueRealSize(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                UnSelectedImagePath = "Account/Account.png"
            };
            frame.AddChidren(accountBtn);

            // Starts at 222 so it clears the icon placed at 29, and is prefilled with the account
            // passed in.
            AccountET = new EditText()
            {
                X = Application.GetRealWidth(222),
                Width = Application.GetRealWidth(700),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputEmail),
                PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                Text = account,
                TextAlignment = TextAlignment.Left,
                TextSize = 14
            };
            frame.AddChidren(AccountET);

            // Y is the row height minus 2 pixels, so the line's top sits 2 pixels above the row's
            // bottom edge and both the 1-pixel idle line and the 2-pixel focused line fit inside
            // the 138-high row.
            accountLine = new Button()
            {
                Y = Application.GetRealHeight(138) - 2,
                Width = Application.GetRealWidth(884),
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor
            };
            frame.AddChidren(accountLine);

            // Ties the underline's look to AccountET's focus for the life of the row.
            AccountET.FoucsChanged += Text_FoucesChangeEvent;
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        void Text_FoucesChangeEvent(object sender, FocusEventArgs focusEvent)
        {
            // Focus gained sets the highlight color at 2 pixels, and focus lost sets gray at 1
            // pixel; each branch sets color and height together so the two never disagree.
            if (focusEvent.Focus)
            {
                accountLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                accountLine.Height = 2;
            }
            else
            {
                accountLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                accountLine.Height = 1;
            }
        }
    }
    /// <summary>
    /// 邮箱帐号登录行
    /// </summary>
    public class EmailLoginRowForm : UserCenter.FrameLayoutBase
    {
        private int Button_Height = 92;
        public EditText AccountET;
        private Button accountLine;

        /// <summary>
        /// 生成邮箱行
        /// </summary>
        public void Init(FrameLayout frameLayout, string account, int x, int y)
        {
            // Unlike the other two variants, this object is itself the visible row: it takes the
            // position and size and adds itself to frameLayout, so moving or removing it moves or
            // removes the whole row.
            this.X = Application.GetRealWidth(x);
            this.Y = Application.GetRealHeight(y);
            this.Width = Application.GetRealWidth(884);
            this.Height = Application.GetRealHeight(138);
            this.BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor;
            frameLayout.AddChidren(this);

            // Icon at 69 and field at 193, where the register row uses 29 and 222.
            Button accountBtn = new Button()
            {
                X = Application.GetRealWidth(69),
                Width = GetPictrueRealSize(Button_Height),
                Height = GetPictrueRealSize(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                UnSelectedImagePath = "Account/Account.png"
            };
            this.AddChidren(accountBtn);

            AccountET = new EditText()
            {
                X = Application.GetRealWidth(193),
                Width = Application.GetRealWidth(700),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputEmail),
                PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                Text = account,
                TextAlignment = TextAlignment.Left,
                TextSize = 14
            };
            this.AddChidren(AccountET);

            // Same 2-pixel inset as the register row, measured from this object's own 138-high
            // bottom.
            accountLine = new Button()
            {
                Y = Application.GetRealHeight(138) - 2,
                Width = Application.GetRealWidth(884),
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor
            };
            this.AddChidren(accountLine);

            AccountET.FoucsChanged += Text_FoucesChangeEvent;
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        void Text_FoucesChangeEvent(object sender, FocusEventArgs focusEvent)
        {
            // Same focus styling as the register row: highlight at 2 pixels when focused, gray at
            // 1 pixel otherwise.
            if (focusEvent.Focus)
            {
                accountLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                accountLine.Height = 2;
            }
            else
            {
                accountLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                accountLine.Height = 1;
            }
        }
    }

    /// <summary>
    /// 邮箱帐号忘记密码行
    /// </summary>
    public class EmailForgotRowForm : UserCenter.FrameLayoutBase
    {
        private int Button_Height = 92;
        public EditText AccountET;
        private Button accountLine;

        /// <summary>
        /// 生成邮箱行
        /// </summary>
        public void Init(FrameLayout frameLayout, string account, int x, int y)
        {
            // Like the register row, the inner frame rather than this object is attached to
            // frameLayout.
            FrameLayout frame = new FrameLayout()
            {
                X = Application.GetRealWidth(x),
                Y = Application.GetRealHeight(y),
                Width = Application.GetRealWidth(884),
                Height = Application.GetRealHeight(138),
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor
            };
            frameLayout.AddChidren(frame);

            // This variant has no icon, so the field starts at 29, where the other variants place
            // the icon.
            AccountET = new EditText()
            {
                X = Application.GetRealWidth(29),
                Width = Application.GetRealWidth(700),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputEmail),
                PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                Text = account,
                TextAlignment = TextAlignment.Left,
                TextSize = 14
            };
            frame.AddChidren(AccountET);

            // Underline spans the full 884 width, inset 2 pixels from the bottom so the focused
            // 2-pixel height still fits.
            accountLine = new Button()
            {
                Y = Application.GetRealHeight(138) - 2,
                Width = Application.GetRealWidth(884),
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor
            };
            frame.AddChidren(accountLine);

            // Hooks the same focus styling as the other two variants.
            AccountET.FoucsChanged += Text_FoucesChangeEvent;
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        void Text_FoucesChangeEvent(object sender, FocusEventArgs focusEvent)
        {
            // Focused uses the highlight color at 2 pixels, and unfocused returns to gray at 1
            // pixel.
            if (focusEvent.Focus)
            {
                accountLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                accountLine.Height = 2;
            }
            else
            {
                accountLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                accountLine.Height = 1;
            }
        }
    }
}
