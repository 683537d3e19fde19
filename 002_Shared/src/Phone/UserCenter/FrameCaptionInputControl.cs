/*
 * Form row with a caption on the left and a text input on the right. The constructor only creates
 * and positions the two views, and InitControl adds them to the row and shifts them by
 * chidrenYaxis. Neither child is bound to the row's click events, so typing does not trigger row
 * taps. UseClickStatu is also cleared, turning off the row's press feedback.
 */
namespace Shared.Phone.UserCenter
{
    public class FrameCaptionInputControl : FrameRowControl
    {
        #region 属性
        public TextInputControl txtInput;
        public NormalViewControl btnCaption;

        public string Text
        {
            // The value is trimmed on read but stored untrimmed on write.
            get { return txtInput.Text.Trim(); }
            set { txtInput.Text = value; }
        }
        #endregion

        #region 主功能块
        public FrameCaptionInputControl(string i_caption, string i_text, int i_ChidrenYaxis = 0) : base(i_ChidrenYaxis)
        {
            UseClickStatu = false;
            // The caption is 270 by 58 design units, scaled, and the input starts at design X 294,
            // just to the right of it. A full-width colon is appended to the caption text.
            btnCaption = new NormalViewControl(270, 58, true);
            btnCaption.X = ControlCommonResourse.XXLeft;
            btnCaption.Gravity = Gravity.CenterVertical;
            btnCaption.Text = i_caption + "：";

            txtInput = new TextInputControl(700, true);
            txtInput.UseFocusColor = true;
            txtInput.X = Application.GetRealWidth(294);
            txtInput.Gravity = Gravity.CenterVertical;
            txtInput.Text = i_text;
        }

        public void InitControl()
        {        
            AddChidren(btnCaption, ChidrenBindMode.NotBind);
            AddChidren(txtInput, ChidrenBindMode.NotBind);

            // The offset is added after the children are placed, so calling InitControl twice
            // shifts them twice.
            if (chidrenYaxis != 0)
            {
                btnCaption.Y += chidrenYaxis;
                txtInput.Y += chidrenYaxis;
            }
        }
        #endregion

        public override NormalViewControl AddBottomLine()
        {
            // The created bottom line is also handed to txtInput.btnLine so the input keeps a
            // reference to the row's divider.
            var line = base.AddBottomLine();
            txtInput.btnLine = line;
            return line;
        }
    }
}
