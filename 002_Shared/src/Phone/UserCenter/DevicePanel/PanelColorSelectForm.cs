/*
 * Lets the user choose an RGB colour in three ways: touching a colour wheel, tapping one of the
 * preset swatches, or typing a six-digit hex value. On confirm, the choice is passed to
 * FinishSelectColorEvent. listRGB holds the current choice, and each path rewrites it, moves the
 * grey highlight between swatches and updates the hex box. isColorSelect is set just before code
 * writes the hex box, so the text-change handler skips re-parsing its own output. The middle
 * swatch first shows the colour given to ShowForm, then takes whatever the wheel or typed hex
 * selects.
 */
using System;
using System.Collections.Generic;
using Shared;
using Shared.Common;
using Shared.Phone;
using Shared.Phone.UserCenter.Device;
using StringId = Shared.R.MyInternationalizationString;

namespace Shared.Phone.UserCenter.DevicePanel
{
    /// <summary>
    /// 面板颜色选择窗体
    /// </summary>
    public class PanelColorSelectForm : EditorCommonForm
    {
        /// <summary>
        /// 完成选择颜色事件
        /// </summary>
        public Action<int, int, int> FinishSelectColorEvent;

        /// <summary>
        /// Current colour as [R, G, B] with values 0–255. It stays null until a wheel touch, a
        /// swatch tap or valid hex input. Confirming while it is null just closes the form.
        /// </summary>
        private List<int> listRGB;

        /// <summary>
        /// This is the swatch frame that currently has the grey border. Each selection path resets
        /// it to white before highlighting another.
        /// </summary>
        private FrameLayoutStatuControl nowSelectIcon1;//当前RGB，状态icon
        /// <summary>
        /// Points to the middle swatch frame and its inner icon. Wheel and typed colours are
        /// written into them.
        /// </summary>
        private FrameLayoutStatuControl wheelSelectIcon1;//轮盘RGB，状态icon
        private IconViewControl wheelSelectIcon2;//轮盘RGB，状态icon2
        /// <summary>
        /// 当前选择的色值是否通过按钮选取数据
        /// true是按钮，false是输入值
        /// </summary>
        private bool isColorSelect = false;
        private TextInputControl txtColorInput;//颜色输入控制器

        /// <summary>
        /// 显示窗体
        /// </summary>
        public void ShowForm(int i_R, int i_G, int i_B)
        {
            this.ScrollEnabled = false;
            // 初始化
            this.SetTitleText(Language.StringByID(StringId.uSelectColor));//更改灯光颜色
            this.InitMiddleFrame(i_R, i_G, i_B);

            BottomClickButton frameBottomClick = new BottomClickButton(907);
            frameBottomClick.TextID = StringId.Confrim;//确定
            this.bodyFrameLayout.AddChidren(frameBottomClick);
            // Confirm raises FinishSelectColorEvent with the three channels only when both a
            // colour and a listener exist. In every case the form closes.
            frameBottomClick.MouseUpEventHandler += delegate (object sender, MouseEventArgs e)
            {
                if (listRGB == null || FinishSelectColorEvent == null)
                {
                    CloseForm();
                    return;
                }
                FinishSelectColorEvent(listRGB[0], listRGB[1], listRGB[2]);
                CloseForm();
            };
        }

        /// <summary>
        /// 初始化中间显示的UI
        /// </summary>
        private void InitMiddleFrame(int i_R, int i_G, int i_B)
        {
            this.bodyFrameLayout.BackgroundColor = UserCenterColor.Current.White;

            #region 初始化中间显示的面板

            //清空所有子节点
            this.ClearBodyFrame();
            // The order matters. InitColorPictrueControl creates txtColorInput, which
            // InitSpareColorControl writes the starting hex into; reversing the calls would
            // dereference a null field.
            this.InitColorPictrueControl();
            this.InitSpareColorControl(i_R, i_G, i_B);

            #endregion
        }

        /// <summary>
        /// 初始化颜色选择物件
        /// </summary>
        private void InitColorPictrueControl()
        {
            // The input box is created first, because the wheel handlers below capture
            // txtColorInput.
            this.txtColorInput = this.InitColorInputControl();

            FrameLayout framePic = new FrameLayout();
            framePic.Width = GetPictrueRealSize(588);
            framePic.Height = GetPictrueRealSize(588);
            framePic.Gravity = Gravity.CenterHorizontal;
            framePic.Y = Application.GetRealHeight(192);
            this.bodyFrameLayout.AddChidren(framePic);

            ColorPicker colorPic = new ColorPicker();
            colorPic.ColorImagePath = "Item/PickerColorWheel.png";
            framePic.AddChidren(colorPic);

            // A small white circle marks the touch point on the wheel. It is hidden until the
            // first valid touch.
            IconViewControl btnWhiteView = new IconViewControl(30);
            btnWhiteView.Visible = false;
            btnWhiteView.BackgroundColor = UserCenterColor.Current.White;
            // A radius of half the size draws the marker as a circle.
            btnWhiteView.Radius = (uint)GetPictrueRealSize(30) / 2;
            framePic.AddChidren(btnWhiteView);

            // This flag is shared by the touch handlers and ColorChaged. Colour changes are
            // ignored unless the latest touch landed inside the allowed circle.
            bool pointIsRight = false;//是否是有效的点击点
            // The allowed radius is half the frame width minus a border inset. For example, a
            // 600-pixel frame with a 35-pixel inset gives 300 − 35 = 265.
            int circleR = framePic.Width / 2 - GetPictrueRealSize(35);//图片的半径减去边框的准许点击的宽度

            //颜色改变
            colorPic.ColorChaged += new Action<View, byte[]>(delegate (View sender, byte[] eColor)
            {
                if (!pointIsRight)
                    return;

                listRGB = new List<int>();
                // Converting the byte to a string and back to an int yields its numeric value,
                // 0–255.
                listRGB.Add(Convert.ToInt32(Convert.ToString(eColor[0])));
                listRGB.Add(Convert.ToInt32(Convert.ToString(eColor[1])));
                listRGB.Add(Convert.ToInt32(Convert.ToString(eColor[2])));
                this.ShowNowSelectColorControl(eColor);
                // The flag is raised before the hex is written, so the text-change handler
                // consumes it instead of parsing the value just produced.
                this.isColorSelect = true;
                this.txtColorInput.Text = this.GetColorTextTranslate(listRGB[0], listRGB[1], listRGB[2]);
            });

            //点击
            colorPic.MouseDownEventHandler += delegate (object sender, MouseEventArgs e)
            {
                // The circle's centre is half the frame's width and height. The touch coordinates
                // are checked against it, and invalid touches leave the marker where it was.
                pointIsRight = this.CheckPoint(circleR, framePic.Width / 2, framePic.Height / 2, (int)e.X, (int)e.Y);
                if (!pointIsRight)
                    return;

                // Offsets by half the marker's size so the circle is centred on the touch point.
                btnWhiteView.X = (int)e.X - btnWhiteView.Width / 2;
                btnWhiteView.Y = (int)e.Y - btnWhiteView.Height / 2;
                if (!btnWhiteView.Visible)
                    btnWhiteView.Visible = true;
            };

            //移动
            colorPic.MouseMoveEventHandler += delegate (object sender, MouseEventArgs e)
            {
                // Move reuses the touch-down logic, so the marker follows the drag and
                // pointIsRight is re-evaluated on every move.
                colorPic.MouseDownEventHandler(sender, e);
            };

            //输入控制器输入值改变
            this.txtColorInput.TextChangeEventHandler += delegate (View sender, string value)
            {
                // A pending flag from a code-made write is cleared once, and that change is
                // skipped.
                if (this.isColorSelect)
                {
                    this.isColorSelect = false;
                    return;
                }

                // Input that is not exactly six hex digits yields null. Partial typing then leaves
                // the colour unchanged.
                byte[] eColor = CheckInputColorValue(value);
                if (eColor == null)
                    return;

                // A typed colour has no wheel position, so the marker is hidden.
                if (btnWhiteView.Visible)
                    btnWhiteView.Visible = false;

                listRGB = new List<int>();
                listRGB.Add(Convert.ToInt32(Convert.ToString(eColor[0])));
                listRGB.Add(Convert.ToInt32(Convert.ToString(eColor[1])));
                listRGB.Add(Convert.ToInt32(Convert.ToString(eColor[2])));
                // Only the swatch is updated here. The text box is not rewritten, which would
                // retrigger this handler.
                ShowNowSelectColorControl(eColor);
            };
        }

        /// <summary>
        /// 初始化颜色输入控制器
        /// </summary>
        private TextInputControl InitColorInputControl()
        {
            NormalFrameLayout frameInputBox = new NormalFrameLayout();
            frameInputBox.Width = Application.GetRealWidth(458);
            frameInputBox.Height = Application.GetRealHeight(104);
            frameInputBox.Y = Application.GetRealHeight(1103);
            frameInputBox.Gravity = Gravity.CenterHorizontal;
            frameInputBox.BorderColor = 0xFFCCCCCC;
            frameInputBox.Radius = (uint)Application.GetRealWidth(17);
            // If the scaled width rounds to 0, the border width falls back to 1, so the box stays
            // outlined.
            frameInputBox.BorderWidth = Application.GetRealWidth(3) == 0 ? 1 : (uint)Application.GetRealWidth(3);
            this.bodyFrameLayout.AddChidren(frameInputBox);

            NormalViewControl btnText1 = new NormalViewControl(100, 58);
            btnText1.X = Application.GetRealWidth(35);
            btnText1.Gravity = Gravity.CenterVertical;
            btnText1.IsBold = true;
            btnText1.Text = "# ";
            // The label shrinks to its text width, so the input starts right after "# " and the
            // user types only the six digits.
            btnText1.Width = btnText1.GetRealWidthByText();
            btnText1.TextColor = UserCenterColor.Current.TextGrayColor2;
            frameInputBox.AddChidren(btnText1);

            TextInputControl txtInput1 = new TextInputControl(400, 58);
            txtInput1.X = btnText1.Right;
            txtInput1.Gravity = Gravity.CenterVertical;
            txtInput1.TextSize = 16;
            txtInput1.FrameBorder = frameInputBox;
            frameInputBox.AddChidren(txtInput1);

            NormalViewControl txt1 = new NormalViewControl(this.bodyFrameLayout.Width, Application.GetRealHeight(55), false);
            txt1.Y = frameInputBox.Bottom + Application.GetRealHeight(20);
            txt1.IsBold = true;
            txt1.TextAlignment = TextAlignment.Center;
            txt1.TextColor = UserCenterColor.Current.TextGrayColor2;
            txt1.TextSize = 12;
            txt1.TextID = StringId.uColorLengthMsg;//输入 HEX色值来更改灯光颜色
            this.bodyFrameLayout.AddChidren(txt1);

            return txtInput1;
        }

        /// <summary>
        /// 显示当前颜色的RGB状态框
        /// </summary>
        /// <param name="eColor"></param>
        private void ShowNowSelectColorControl(byte[] eColor)
        {
            // Moves the highlight to the middle swatch, recolours its icon and stores "R-G-B" in
            // its Name. Tapping it later then reselects this colour.
            if (nowSelectIcon1 != null)
                nowSelectIcon1.BorderColor = UserCenterColor.Current.White;

            // The icon colour comes from eColor, but the Name comes from listRGB. Callers must
            // fill listRGB with the same values first, and both callers do so.
            uint hexColor = this.GetColorByRGB(eColor[0], eColor[1], eColor[2]);
            wheelSelectIcon2.BackgroundColor = hexColor;
            wheelSelectIcon1.BorderColor = 0xFFCCCCCC;
            wheelSelectIcon1.Name = this.listRGB[0].ToString() + "-" + this.listRGB[1].ToString() + "-" + this.listRGB[2].ToString();
            this.nowSelectIcon1 = wheelSelectIcon1;
        }

        /// <summary>
        /// 初始化预设颜色控制器
        /// </summary>
        private void InitSpareColorControl(int i_R, int i_G, int i_B)
        {
            List<List<int>> spareColor = this.InitSpareDefultColor();
            // Centres the row. The span is 104 units per gap plus one 80-unit swatch. For 5
            // swatches that is 104 × 4 + 80 = 496 picture units, and left is (body width − that
            // span) / 2.
            int left = (this.bodyFrameLayout.Width - this.GetPictrueRealSize(104) * (spareColor.Count - 1) - GetPictrueRealSize(80)) / 2;
            for (int i = 0; i < spareColor.Count; i++)
            {
                List<int> eColor1 = spareColor[i];

                FrameLayoutStatuControl btnFrame = new FrameLayoutStatuControl();
                btnFrame.Height = GetPictrueRealSize(80);
                btnFrame.Width = GetPictrueRealSize(80);
                btnFrame.Radius = (uint)GetPictrueRealSize(80) / 2;
                // The swatches are 80 units wide and placed 104 apart, leaving a 24-unit gap
                // between them.
                btnFrame.X = left + i * GetPictrueRealSize(104);
                btnFrame.Y = Application.GetRealHeight(880);
                btnFrame.BackgroundColor = UserCenterColor.Current.White;
                btnFrame.BorderWidth = 1;
                btnFrame.BorderColor = UserCenterColor.Current.White;
                this.bodyFrameLayout.AddChidren(btnFrame);

                // The icon is 80 − 10 − 10 = 60 units, leaving a 10-unit ring inside the frame to
                // show the border.
                int iconWH = btnFrame.Height - GetPictrueRealSize(10) - GetPictrueRealSize(10);
                IconViewControl iconView = new IconViewControl(iconWH, false);
                iconView.Gravity = Gravity.Center;
                iconView.Radius = (uint)iconView.IconSize / 2;
                btnFrame.AddChidren(iconView, ChidrenBindMode.BindEvent);

                if (eColor1 != null)
                {
                    // The Name encodes the colour as "R-G-B", for example "253-226-39". The click
                    // handler parses it back.
                    btnFrame.Name = eColor1[0].ToString() + "-" + eColor1[1].ToString() + "-" + eColor1[2].ToString();
                    iconView.BackgroundColor = this.GetColorByRGB((byte)eColor1[0], (byte)eColor1[1], (byte)eColor1[2]);
                }
                else
                {
                    // The null entry becomes the starting-colour swatch. It is highlighted,
                    // registered as the live wheel swatch and its hex is written to the input with
                    // the flag raised. listRGB is not set here, so confirming without any new
                    // choice sends nothing.
                    btnFrame.BorderColor = 0xFFCCCCCC;
                    btnFrame.Name = i_R.ToString() + "-" + i_G.ToString() + "-" + i_B.ToString();
                    iconView.BackgroundColor = this.GetColorByRGB((byte)i_R, (byte)i_G, (byte)i_B);
                    wheelSelectIcon1 = btnFrame;
                    wheelSelectIcon2 = iconView;
                    nowSelectIcon1 = btnFrame;
                    this.isColorSelect = true;
                    txtColorInput.Text = this.GetColorTextTranslate(i_R, i_G, i_B);
                }

                // A tap moves the highlight to this swatch, rebuilds listRGB from its Name, raises
                // the flag and writes the hex. For example, "121-255-197" shows "79FFC5".
                btnFrame.ButtonClickEvent += new Action<object, MouseEventArgs>(delegate (object sender, MouseEventArgs e)
                {
                    if (nowSelectIcon1 != null)
                        nowSelectIcon1.BorderColor = UserCenterColor.Current.White;
                    btnFrame.BorderColor = 0xFFCCCCCC;
                    nowSelectIcon1 = btnFrame;
                    if (btnFrame.Name != null)
                    {
                        this.listRGB = new List<int>();
                        // Splitting on "-" gives three numeric strings. For example, "198-85-250"
                        // becomes [198, 85, 250].
                        string[] eColorText = btnFrame.Name.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                        this.listRGB.Add(Convert.ToInt32(Convert.ToString(eColorText[0])));
                        this.listRGB.Add(Convert.ToInt32(Convert.ToString(eColorText[1])));
                        this.listRGB.Add(Convert.ToInt32(Convert.ToString(eColorText[2])));
                    }
                    this.isColorSelect = true;
                    this.txtColorInput.Text = this.GetColorTextTranslate(this.listRGB[0], this.listRGB[1], this.listRGB[2]);
                });
            }
        }

        /// <summary>
        /// Returns true when the point's floored distance from the centre is strictly less than the
        /// radius. For example, centre (300,300) and point (330,340) give a distance of 50, which
        /// is inside when circleR is 265.
        /// </summary>
        private bool CheckPoint(int circleR, int circleX, int circleY, int pointX, int pointY)
        {
            int xValue = circleX - pointX;
            if (xValue < 0)
                xValue *= -1;

            int YValue = circleY - pointY;
            if (YValue < 0)
                YValue *= -1;

            int distance = Convert.ToInt32(Math.Floor(Math.Sqrt(xValue * xValue + YValue * YValue)));
            if (distance < circleR)
                return true;
            return false;
        }

        //初始化预设的颜色
        private List<List<int>> InitSpareDefultColor()
        {
            // Five entries, with null at index 2 so the starting-colour swatch sits in the middle
            // of the row.
            List<List<int>> spareColor = new List<List<int>>();
            spareColor.Add(new List<int> { 253, 226, 39 });
            spareColor.Add(new List<int> { 121, 255, 197 });
            spareColor.Add(null);
            spareColor.Add(new List<int> { 198, 85, 250 });
            spareColor.Add(new List<int> { 255, 117, 67 });
            return spareColor;
        }

        /// <summary>
        /// 检查输入值，并转换返回对应的可用的值
        /// </summary>
        private byte[] CheckInputColorValue(string colorText)
        {
            // Exactly six characters are required. The "#" is a separate label, so "#FDE227" is
            // rejected.
            if (colorText.Length != 6)
                return null;

            // After uppercasing, letters must be A–F. For example, "fde227" becomes FD, E2, 27,
            // which is (253, 226, 39).
            colorText = colorText.ToUpper();
            foreach (char eChar in colorText)
            {
                if (!Char.IsNumber(eChar))
                {
                    if ('A' > eChar || eChar > 'F')
                        return null;
                }
            }
            int R = Convert.ToInt32(colorText.Substring(0, 2), 16);
            int G = Convert.ToInt32(colorText.Substring(2, 2), 16);
            int B = Convert.ToInt32(colorText.Substring(4, 2), 16);
            return new byte[3] { (byte)R, (byte)G, (byte)B };
        }

        /// <summary>
        /// 获取颜色翻译值
        /// </summary>
        private string GetColorTextTranslate(int i_R, int i_G, int i_B)
        {
            // Each channel becomes uppercase hex padded to two digits. For example, (5, 255, 197)
            // gives "05FFC5".
            return Convert.ToString(i_R, 16).ToUpper().PadLeft(2, '0') + Convert.ToString(i_G, 16).ToUpper().PadLeft(2, '0') + Convert.ToString(i_B, 16).ToUpper().PadLeft(2, '0');
        }

        private uint GetColorByRGB(byte R, byte G, byte B)
        {
            // Adds 0xFF000000 as an opaque alpha, then packs the channels as ARGB. For example,
            // (198, 85, 250) gives 0xFFC655FA.
            return (uint)(4278190080 + R * 256 * 256 + G * 256 + B);
        }

        public override void CloseFormBefore()
        {
            // Drops the listener before the base close, so nothing is called back after the form
            // is gone.
            this.FinishSelectColorEvent = null;
            base.CloseFormBefore();
        }

    }

}
