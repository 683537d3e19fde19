/*
 * A numeric keypad that collects a fixed-length PIN. It has a row of circles that fill as digits
 * are typed, a delete button and an error line. The constructor sizes the control and creates the
 * title, and InitControl must then be called once to build the circles, the 3x3-plus-zero keypad,
 * the error label and the delete button. Key taps append to inputPassword and fill the next
 * circle, and FinishInputEvent receives the whole string once its length reaches the configured
 * length. SetErrorMsg and ResetControlInfo clear the input and the circles for a new attempt.
 */
using System;
using System.Collections.Generic;

namespace Shared.Phone.UserCenter
{
    public class PswNumberInputControl : FrameLayoutBase
    {
        public Action<string> FinishInputEvent;
        int passwordLength;
        private string inputPassword = string.Empty;
        public NormalViewControl btnTitle;
        public NormalViewControl btnError;

        /// <summary>
        /// Design sizes in picture units for a key's diameter, the horizontal gap and the vertical
        /// gap; every use converts them through GetPictrueRealSize.
        /// </summary>
        int NumberSize = 196;
        int NumberLeftRightSpace = 101;
        int NumberTopButtomSpace = 63;
        /// <summary>
        /// Read when each key is created, so a change takes effect only if it is made before
        /// InitControl.
        /// </summary>
        public uint NumberIconBackColor = 0xFFF5F6FA;
        private List<NormalViewControl> listPswIcon = new List<NormalViewControl>();
        public FrameLayout framePswIcon;
        public FrameLayout frameNumberIcon;
        private NormalViewControl btnDelete;

        public PswNumberInputControl(string i_title, int i_passwordLength = 4)
        {
            passwordLength = i_passwordLength;
            // Three keys, two gaps and 80 more units: 196*3 + 101*2 + 80 = 870 picture units.
            this.Width = GetPictrueRealSize(NumberSize * 3 + NumberLeftRightSpace * 2 + 80);
            // Four key rows and three gaps (196*4 + 63*3 = 973 picture units), plus a 368
            // real-height band above the keypad that holds the title, the circles and the error
            // line.
            this.Height = GetPictrueRealSize(NumberSize * 4 + NumberTopButtomSpace * 3) + Application.GetRealHeight(368);
            btnTitle = new NormalViewControl(Application.CurrentWidth, Application.GetRealWidth(75));
            btnTitle.Text = i_title;
            btnTitle.IsBold = true;
        }
        public void InitControl()
        {
            // InitControl overrides the width, alignment and size the constructor left on the
            // title; a caller can still change its text before this runs.
            btnTitle.Width = this.Width;
            btnTitle.TextAlignment = TextAlignment.Center;
            btnTitle.TextSize = 18;
            this.AddChidren(btnTitle);
            InitPswIconControl();
            InitNumberTableControl();
            btnError = new NormalViewControl(this.Width, Application.GetRealHeight(60));
            btnError.Y = Application.GetRealHeight(222);
            btnError.TextAlignment = TextAlignment.Center;
            btnError.TextColor = 0xFFF75858;
            this.AddChidren(btnError);
            #region 删除按钮
            // The size is given in design units (real flag true). The button sits at the bottom
            // right, inset by 40 picture units, until ChangedDeleteButtonPoint moves it.
            btnDelete = new NormalViewControl(200,60,true);
            btnDelete.X = this.Width - Application.GetRealWidth(200) - GetPictrueRealSize(40);
            btnDelete.Y = this.Height - Application.GetRealHeight(60);
            btnDelete.TextColor = UserCenterColor.Current.TextGrayColor3;
            btnDelete.TextAlignment = TextAlignment.Center;
            btnDelete.TextID = R.@string.ID_15101;
            this.AddChidren(btnDelete);
            btnDelete.ButtonClickEvent += (sender, e) =>
            {
                // Nothing to delete when the input is empty.
                if (inputPassword == string.Empty)
                {
                    return;
                }
                inputPassword = inputPassword.Substring(0, inputPassword.Length - 1);
                // After the last digit is removed, Length is the index of the circle that digit
                // had filled; for example "123" becomes "12" and circle 2 is cleared.
                listPswIcon[inputPassword.Length].BackgroundColor = UserCenterColor.Current.Transparent;
                if (btnError.Visible)
                {
                    btnError.Visible = false;
                }
            };
            #endregion
        }

        #region 输入区
        private void InitPswIconControl()
        {
            int iconWidth = GetPictrueRealSize(36);
            int space = GetPictrueRealSize(100);
            // The gap between circles is the screen width left after all circles, shared across
            // the gaps and capped at 100 picture units. With length 4 the leftover width is split
            // over three gaps and the smaller of that and the cap is used. With length 1 there is
            // no division and no gap.
            int iInitWidth = Application.CurrentWidth - iconWidth * passwordLength;
            if (passwordLength > 1)
            {
                iInitWidth /= (passwordLength - 1);
            }
            if (iInitWidth < space)
            {
                space = iInitWidth;
            }
            framePswIcon = new FrameLayout();
            framePswIcon.Height = iconWidth;
            framePswIcon.Width = iconWidth * passwordLength + space * (passwordLength - 1);
            framePswIcon.Y = Application.GetRealHeight(149);
            framePswIcon.Gravity = Gravity.CenterHorizontal;
            this.AddChidren(framePswIcon);
            for (int i = 0; i < passwordLength; i++)
            {
                var viewPswIcon = new NormalViewControl(iconWidth, iconWidth);
                viewPswIcon.BorderWidth = 1;
                viewPswIcon.BorderColor = 0xFF999999;
                viewPswIcon.Radius = (uint)iconWidth / 2;
                // The first circle stays at X 0; each later circle starts one gap past the
                // previous circle's right edge.
                if (listPswIcon.Count > 0)
                {
                    viewPswIcon.X = listPswIcon[listPswIcon.Count - 1].Right + space;
                }
                framePswIcon.AddChidren(viewPswIcon);
                listPswIcon.Add(viewPswIcon);
            }
        }
        private void InitNumberTableControl()
        {
            frameNumberIcon = new FrameLayout();
            frameNumberIcon.Y = Application.GetRealHeight(368);
            frameNumberIcon.Width = this.Width;
            frameNumberIcon.Gravity = Gravity.CenterHorizontal;
            frameNumberIcon.Height = GetPictrueRealSize(NumberSize * 4 + NumberTopButtomSpace * 3);
            this.AddChidren(frameNumberIcon);

            // X holds the previous key's right edge in the current row. A value of 0 marks the
            // start of a row, where the key keeps the 40-unit left inset set by InitNumberControl.
            int X = 0;
            int iSpaceX = GetPictrueRealSize(NumberLeftRightSpace);
            for (var i=1;i<=9;i++)
            {
                var numberControl = InitNumberControl();
                numberControl.Text = i.ToString();
                if (X != 0)
                {
                    numberControl.X = X + iSpaceX;
                }
                frameNumberIcon.AddChidren(numberControl);
                // Integer division gives the row: keys 1-3 are row 0, 4-6 row 1 and 7-9 row 2.
                numberControl.Y = (i - 1) / 3 * (numberControl.Height + GetPictrueRealSize(NumberTopButtomSpace));
                numberControl.ButtonClickEvent += (sender, e) =>
                {
                    // The key's own text is the digit that is sent.
                    btnNumClickEvent(sender.Text);
                };
                X = numberControl.Right;
                // Every third key ends a row, so the next key starts again at the left inset.
                if (i % 3 == 0)
                {
                    X = 0;
                }
            }
            var btnNumberZero = InitNumberControl();
            // Keys are square, so the first key's height equals its width. The left inset plus one
            // key plus one gap puts zero in the middle column, under 8.
            btnNumberZero.X = GetPictrueRealSize(40) + frameNumberIcon.GetChildren(0).Height + iSpaceX;
            btnNumberZero.Text = "0";
            frameNumberIcon.AddChidren(btnNumberZero);
            // Row 3, below the 7-9 row.
            btnNumberZero.Y = 3 * (frameNumberIcon.GetChildren(0).Height + GetPictrueRealSize(NumberTopButtomSpace));
            btnNumberZero.ButtonClickEvent += (sender, e) =>
            {
                btnNumClickEvent("0");
            };
        }
        private NormalClickButton InitNumberControl()
        {
            int iConSize = GetPictrueRealSize(NumberSize);
            var numberControl = new NormalClickButton(iConSize, iConSize);
            numberControl.X = GetPictrueRealSize(40);
            numberControl.BackgroundColor = NumberIconBackColor;
            numberControl.clickStatuColor = 0x7E656565;
            numberControl.Radius = (uint)iConSize / 2;
            numberControl.TextColor = UserCenterColor.Current.TextGrayColor3;
            numberControl.TextSize = 32;
            return numberControl;
        }
        #endregion

        #region 点击 密码表
        private void btnNumClickEvent(string strNum)
        {
            // Taps beyond the configured length are ignored; the input stays full until
            // SetErrorMsg or ResetControlInfo clears it.
            if (inputPassword.Length >= listPswIcon.Count)
            {
                return;
            }
            if (btnError.Visible)
            {
                btnError.Visible = false;
            }
            // The circle is filled before the digit is appended, so its index equals the number of
            // digits typed so far.
            listPswIcon[inputPassword.Length].BackgroundColor = 0xFF333333;
            inputPassword += strNum;
            // Fires once, on the tap that makes the length equal to passwordLength. With no
            // subscriber, the full input just waits for a reset.
            if (FinishInputEvent!=null && inputPassword.Length== passwordLength)
            {
                FinishInputEvent(inputPassword);
            }
        }
        #endregion
        #region 外部
        /// <summary>
        /// Clears the input and the circles and blanks the error text, but leaves the error label's
        /// visibility as it is.
        /// </summary>
        public void ResetControlInfo(string i_title)
        {
            btnTitle.Text = i_title;
            inputPassword = string.Empty;
            for (var i= 0; i < listPswIcon.Count; i++)
            {
                listPswIcon[i].BackgroundColor = UserCenterColor.Current.Transparent;
            }
            btnError.Text = string.Empty;
        }
        /// <summary>
        /// Shows the message and clears the input and circles, so the next digit fills the first
        /// circle again.
        /// </summary>
        public void SetErrorMsg(string i_msg)
        {
            if (!btnError.Visible)
            {
                btnError.Visible = true;
            }
            btnError.Text = i_msg;
            inputPassword = string.Empty;
            for (var i = 0; i < listPswIcon.Count; i++)
            {
                listPswIcon[i].BackgroundColor = UserCenterColor.Current.Transparent;
            }
        }
        /// <summary>
        /// 键盘删除按钮坐标
        /// </summary>
        /// <param name="XX"></param>
        /// <param name="YY"></param>
        public void ChangedDeleteButtonPoint(int XX,int YY,bool real = true)
        {
            // A value of -1 on either axis leaves that coordinate unchanged and is not scaled.
            if (real)
            {
                if (XX != -1)
                {
                    XX = Application.GetRealWidth(XX);
                }
                if (YY != -1)
                {
                    YY = Application.GetRealHeight(YY);
                }
            }
            if (XX != -1)
            {
                this.btnDelete.X = XX;
            }
            if (YY != -1)
            {
                this.btnDelete.Y = YY;
            }
            // The control's height becomes the larger of the default keypad height and the delete
            // button's bottom. Moving the button lower grows the control, but moving it up never
            // shrinks the control below the default.
            var defultHeight = GetPictrueRealSize(NumberSize * 4 + NumberTopButtomSpace * 3) + Application.GetRealHeight(368);
            var curViewHeight = btnDelete.Bottom;
            if (curViewHeight < defultHeight)
            {
                curViewHeight = defultHeight;
            }
            this.Height = curViewHeight;
        }
        public IconViewControl AddCloseButton()
        {
            // An 86-unit icon at the top-right corner, raised slightly above the control's top
            // edge.
            var btnCloseImage = new IconViewControl(86, true);
            btnCloseImage.Y = Application.GetRealHeight(-12);
            btnCloseImage.X = Width - btnCloseImage.IconSize;
            btnCloseImage.UnSelectedImagePath = "Item/CancelIcon.png";
            this.AddChidren(btnCloseImage);
            return btnCloseImage;
        }
        public override void RemoveFromParent()
        {
            // Clearing the handler means no input is reported once the control is removed.
            FinishInputEvent = null;
            base.RemoveFromParent();
        }
        #endregion
    }
}
