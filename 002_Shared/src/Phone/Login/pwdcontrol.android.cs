/*
 * Builds the verification-code and password input rows for the account screens.
 * VerificationCodeRowForm lays out an icon, a code field, a vertical divider and a send-code
 * button that starts disabled. Nothing in that class enables the button, so the page that reads
 * SendCodeBtn has to do it. The three password rows share one pattern: a masked EditText prefilled
 * with the given password, an eye button whose selected state is kept equal to SecureTextEntry, an
 * underline restyled on focus, and SetPlaceholdText for replacing the hint. They differ in whether
 * there is an icon and in their offsets. PwdLoginRowForm sizes and attaches itself, while the
 * other rows wrap their controls in an inner frame.
 */
using Shared.Common;

namespace Shared.Phone.Login
{
    /// <summary>
    /// 验证码行
    /// </summary>
    public class VerificationCodeRowForm : UserCenter.FrameLayoutBase
    {
        /// <summary>
        /// Design-unit size for the icon and the field height, passed through GetPictrueRealSize
        /// and GetRealHeight.
        /// </summary>
        private int Button_Height = 92;
        /// <summary>
        /// Public so the page can read the entered code; it is null until Init runs.
        /// </summary>
        public EditText VerificationCodeET;
        private Button pwdLine;
        public Button SendCodeBtn;
        /// <summary>
        /// 生成验证码行
        /// </summary>
        public void Init(FrameLayout frameLayout,int x, int y)
        {
            // The inner frame, not this object, is what gets attached to frameLayout.
            FrameLayout frame = new FrameLayout()
            {
                X = Application.GetRealWidth(x),
                Y = Application.GetRealHeight(y),
                Width = Application.GetRealWidth(884),
                Height = Application.GetRealHeight(138),
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor
            };
            frameLayout.AddChidren(frame);

            Button codeBtn = new Button()
            {
                X = Application.GetRealWidth(29),
                Width = GetPictrueRealSize(Button_Height),
                Height = GetPictrueRealSize(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                UnSelectedImagePath ="Account/Code.png"
            };
            frame.AddChidren(codeBtn);

            // Width 350 from 222 ends at 572, leaving a gap before the divider at 611.
            VerificationCodeET = new EditText()
            {
                X = Application.GetRealWidth(222),
                Width = Application.GetRealWidth(350),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputVerificationCode),
                TextAlignment = TextAlignment.Left,
                PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                TextSize = 14
            };
            frame.AddChidren(VerificationCodeET);

            // Divider 1 pixel wide between the field and the send button. It must be created
            // before SendCodeBtn, whose X is read from this divider's Right.
            Button cubeLine = new Button()
            {
                X= Application.GetRealWidth(611),                  
                Width = 1,
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                BackgroundColor =ZigbeeColor.Current.GXCLineColor,
            };
            frame.AddChidren(cubeLine);

            // X is the divider's right edge plus 20 design units, so moving the divider moves the
            // button with it. The button starts with Enable and IsSelected false and gray text,
            // and SelectedTextColor holds the alternate color.
            SendCodeBtn = new Button()
            {
                X = cubeLine.Right+Application.GetRealWidth(20),
                Width = Application.GetRealWidth(250),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                TextID = R.MyInternationalizationString.SendVerificationCode,
                TextColor = ZigbeeColor.Current.GXCTextGrayColor,
                SelectedTextColor = ZigbeeColor.Current.GXCTextColor,
                TextAlignment = TextAlignment.Right,
                TextSize = 14,
                Enable = false,
                IsSelected = false,
                IsBold = true,
            };
            frame.AddChidren(SendCodeBtn);

            // Full 884-wide underline, inset 2 pixels from the bottom so the 2-pixel focused
            // height stays inside the row.
            pwdLine = new Button()
            {
                Y = Application.GetRealHeight(138) - 2,
                Width = Application.GetRealWidth(884),
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor
            };
            frame.AddChidren(pwdLine);

            // The focus handler restyles only pwdLine; the send button is not affected by focus.
            VerificationCodeET.FoucsChanged += Text_FoucesChangeEvent;
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        void Text_FoucesChangeEvent(object sender, FocusEventArgs focusEvent)
        {
            // Focused uses the highlight color at 2 pixels, and unfocused returns to gray at 1
            // pixel; both properties are set in each branch.
            if (focusEvent.Focus)
            {
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                pwdLine.Height = 2;
            }
            else
            {
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                pwdLine.Height = 1;
            }
        }
    }

    /// <summary>
    /// 设置密码行
    /// </summary>
    public class PwdRowForm : UserCenter.FrameLayoutBase
    {
        private int Button_Height = 92;
        /// <summary>
        /// Public so the page can read the password; it is created in Init, so it is null before
        /// Init runs.
        /// </summary>
        public EditText PasswrodET;
        private Button pwdLine;
        /// <summary>
        /// Eye toggle; its IsSelected is kept equal to PasswrodET.SecureTextEntry by the handler in
        /// Init.
        /// </summary>
        private Button hidenPWDbtn;

        /// <summary>
        /// 生成密码行
        /// </summary>
        public void Init(FrameLayout frameLayout, int x, int y, string password = "")
        {
            // The inner frame holds the row's controls and is the part placed at x and y.
            FrameLayout frame = new FrameLayout()
            {
                X = Application.GetRealWidth(x),
                Y = Application.GetRealHeight(y),
                Width = Application.GetRealWidth(884),
                Height = Application.GetRealHeight(138),
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor
            };
            frameLayout.AddChidren(frame);

            Button pwdBtn = new Button()
            {
                X = Application.GetRealWidth(29),
                Width = GetPictrueRealSize(Button_Height),
                Height = GetPictrueRealSize(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                UnSelectedImagePath = "Account/Password.png"
            };
            frame.AddChidren(pwdBtn);

            // Starts masked and prefilled with password; with the default argument the field
            // starts with no text.
            PasswrodET = new EditText()
            {
                X = Application.GetRealWidth(222),
                Width = Application.GetRealWidth(550),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputPWD),
                PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                Text = password,
                TextAlignment = TextAlignment.Left,
                TextSize = 14,
                SecureTextEntry = true
            };
            frame.AddChidren(PasswrodET);

            // Width and height use the same GetMinReal call with the same argument, so the button
            // is square. IsSelected starts true to match the masked field.
            hidenPWDbtn = new Button()
            {
                X = Application.GetRealWidth(775),
                Width = Application.GetMinReal(Button_Height),
                Height = Application.GetMinReal(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                SelectedImagePath= "Account/HidePwd.png",
                UnSelectedImagePath="Account/UnhidePwd.png",
                IsSelected=true
            };
            frame.AddChidren(hidenPWDbtn);

            // Each release flips IsSelected and copies it into SecureTextEntry, so selected means
            // masked and unselected shows the text. For example, the first tap turns IsSelected
            // from true to false and reveals the password.
            hidenPWDbtn.MouseUpEventHandler += (sender, e) =>
            {
                (sender as Button).IsSelected =!(sender as Button).IsSelected;
                this.PasswrodET.SecureTextEntry = (sender as Button).IsSelected;
            };

            // Full-width underline, 2 pixels above the row's bottom edge.
            pwdLine = new Button()
            {
                Y = Application.GetRealHeight(138) - 2,
                Width = Application.GetRealWidth(884),
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor
            };
            frame.AddChidren(pwdLine);

            PasswrodET.FoucsChanged += Text_FoucesChangeEvent;
        }

        /// <summary>
        /// Replaces the hint that Init took from the language table. PasswrodET is created in Init,
        /// so this must be called after it.
        /// </summary>
        public void SetPlaceholdText(string holdText)
        {
            PasswrodET.PlaceholderText = holdText;
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        void Text_FoucesChangeEvent(object sender, FocusEventArgs focusEvent)
        {
            // Focus gained highlights the underline at 2 pixels; focus lost returns it to gray at
            // 1 pixel.
            if (focusEvent.Focus)
            {
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                pwdLine.Height = 2;
            }
            else
            {
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                pwdLine.Height = 1;
            }
        }
    }
    /// <summary>
    /// 设置密码行
    /// </summary>
    public class PwdLoginRowForm : UserCenter.FrameLayoutBase
    {
        private int Button_Height = 92;
        public EditText PasswrodET;
        private Button pwdLine;
        private Button hidenPWDbtn;

        /// <summary>
        /// 生成密码行
        /// </summary>
        public void Init(FrameLayout frameLayout, int x, int y,string password="")
        {
            // Like the email login row, this object is itself the visible row: it takes the
            // position and size and adds itself to frameLayout.
            this.X = Application.GetRealWidth(x);
            this.Y = Application.GetRealHeight(y);
            this.Width = Application.GetRealWidth(884);
            this.Height = Application.GetRealHeight(138);
            this.BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor;
            frameLayout.AddChidren(this);

            // Icon at 69 and field at 193, where the set-password row uses 29 and 222.
            Button pwdBtn = new Button()
            {
                X = Application.GetRealWidth(69),
                Width = GetPictrueRealSize(Button_Height),
                Height = GetPictrueRealSize(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                UnSelectedImagePath = "Account/Password.png"
            };
            this.AddChidren(pwdBtn);

            // Width 600 from 193 reaches 793, which runs past the eye button at 775.
            PasswrodET = new EditText()
            {
                X = Application.GetRealWidth(193),
                Width = Application.GetRealWidth(600),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputPWD),
                PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                Text = password,
                TextAlignment = TextAlignment.Left,
                TextSize = 14,
                SecureTextEntry = true
            };
            this.AddChidren(PasswrodET);

            // Same eye button as the set-password row, added directly to this object.
            hidenPWDbtn = new Button()
            {
                X = Application.GetRealWidth(775),
                Width = Application.GetMinReal(Button_Height),
                Height = Application.GetMinReal(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                SelectedImagePath = "Account/HidePwd.png",
                UnSelectedImagePath = "Account/UnhidePwd.png",
                IsSelected = true
            };
            this.AddChidren(hidenPWDbtn);

            // Same toggle rule: a selected eye means SecureTextEntry is true.
            hidenPWDbtn.MouseUpEventHandler += (sender, e) =>
            {
                (sender as Button).IsSelected = !(sender as Button).IsSelected;
                this.PasswrodET.SecureTextEntry = (sender as Button).IsSelected;
            };

            // Added to this object, so the 2-pixel inset is measured from this row's own 138-high
            // bottom.
            pwdLine = new Button()
            {
                Y = Application.GetRealHeight(138) - 2,
                Width = Application.GetRealWidth(884),
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor
            };
            this.AddChidren(pwdLine);

            PasswrodET.FoucsChanged += Text_FoucesChangeEvent;
        }

        /// <summary>
        /// Must run after Init, which creates PasswrodET.
        /// </summary>
        public void SetPlaceholdText(string holdText)
        {
            PasswrodET.PlaceholderText = holdText;
        }

        /// <summary>
        /// 选中事件
        /// </summary>
        void Text_FoucesChangeEvent(object sender, FocusEventArgs focusEvent)
        {
            // Same focus styling as the other password rows.
            if (focusEvent.Focus)
            {
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                pwdLine.Height = 2;
            }
            else
            {
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                pwdLine.Height = 1;
            }
        }
    }

    /// <summary>
    /// 忘记密码行
    /// </summary>
    public class PwdForForgetRowForm : UserCenter.FrameLayoutBase
    {
        private int Button_Height = 92;
        public EditText PasswrodET;
        private Button pwdLine;
        private Button hidenPWDbtn;

        /// <summary>
        /// 生成忘记密码行
        /// </summary>
        public void Init(FrameLayout frameLayout, int x, int y, string password = "")
        {
            // Inner-frame layout like the set-password row, but without an icon.
            FrameLayout frame = new FrameLayout()
            {
                X = Application.GetRealWidth(x),
                Y = Application.GetRealHeight(y),
                Width = Application.GetRealWidth(884),
                Height = Application.GetRealHeight(138),
                BackgroundColor = ZigbeeColor.Current.GXCBackgroundColor
            };
            frameLayout.AddChidren(frame);

            // With no icon, the field starts at 29; width 700 reaches 729, before the eye button
            // at 775.
            PasswrodET = new EditText()
            {
                X = Application.GetRealWidth(29),
                Width = Application.GetRealWidth(700),
                Height = Application.GetRealHeight(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                PlaceholderText = Language.StringByID(R.MyInternationalizationString.PleaseInputPWD),
                PlaceholderTextColor = ZigbeeColor.Current.GXCPlaceHolderTextColor,
                TextColor = ZigbeeColor.Current.GXCTextBlackColor,
                Text = password,
                TextAlignment = TextAlignment.Left,
                TextSize = 14,
                SecureTextEntry = true
            };
            frame.AddChidren(PasswrodET);

            // Starts selected to match the masked field, with the same images as the other
            // password rows.
            hidenPWDbtn = new Button()
            {
                X = Application.GetRealWidth(775),
                Width = Application.GetMinReal(Button_Height),
                Height = Application.GetMinReal(Button_Height),
                Gravity = Gravity.Left | Gravity.CenterVertical,
                SelectedImagePath = "Account/HidePwd.png",
                UnSelectedImagePath = "Account/UnhidePwd.png",
                IsSelected = true
            };
            frame.AddChidren(hidenPWDbtn);

            // Keeps IsSelected and SecureTextEntry equal on every release.
            hidenPWDbtn.MouseUpEventHandler += (sender, e) =>
            {
                (sender as Button).IsSelected = !(sender as Button).IsSelected;
                this.PasswrodET.SecureTextEntry = (sender as Button).IsSelected;
            };

            // Full 884-wide underline, inset 2 pixels so the focused height fits inside the row.
            pwdLine = new Button()
            {
                Y = Application.GetRealHeight(138) - 2,
                Width = Application.GetRealWidth(884),
                Height = 1,
                BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor
            };
            frame.AddChidren(pwdLine);

            PasswrodET.FoucsChanged += Text_FoucesChangeEvent;
        }

        /// <summary>
        /// Overrides the hint set in Init; PasswrodET must already exist.
        /// </summary>
        public void SetPlaceholdText(string holdText)
        {
            PasswrodET.PlaceholderText = holdText;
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
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCSelectedLineColor;
                pwdLine.Height = 2;
            }
            else
            {
                pwdLine.BackgroundColor = ZigbeeColor.Current.GXCGrayLineColor;
                pwdLine.Height = 1;
            }
        }
    }
}
