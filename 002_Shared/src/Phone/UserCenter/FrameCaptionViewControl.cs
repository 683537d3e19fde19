/*
 * Read-only form row with a caption on the left and a grey value on the right, laid out like the
 * caption input row. InitControl adds both views with BindEvent so tapping either one reaches the
 * row's click handling, then applies the chidrenYaxis offset. InitControl is virtual so subclasses
 * can add more views.
 */
namespace Shared.Phone.UserCenter
{
    public class FrameCaptionViewControl : FrameRowControl
    {
        #region 属性
        public NormalViewControl txtView;
        public NormalViewControl btnCaption;

        public string Text
        {
            get { return txtView.Text; }
            set { txtView.Text = value; }
        }
        #endregion

        #region 主功能块
        public FrameCaptionViewControl(string i_caption, string i_text, int i_ChidrenYaxis = 0) : base(i_ChidrenYaxis)
        {
            btnCaption = new NormalViewControl(270, 58, true);

            btnCaption.X = ControlCommonResourse.XXLeft;
            btnCaption.Gravity = Gravity.CenterVertical;
            btnCaption.Text = i_caption + "：";

            // The single-width NormalViewControl constructor gives the value the standard control
            // height from NormalControlHeight.
            txtView = new NormalViewControl(700, true);
            txtView.X = Application.GetRealWidth(294);
            txtView.Gravity = Gravity.CenterVertical;
            txtView.TextColor = UserCenterColor.Current.TextGrayColor1;
            txtView.Text = i_text;
        }

        public virtual void InitControl()
        {
            AddChidren(btnCaption, ChidrenBindMode.BindEvent);
            AddChidren(txtView, ChidrenBindMode.BindEvent);
           
            if (chidrenYaxis != 0)
            {
                btnCaption.Y += chidrenYaxis;
                txtView.Y += chidrenYaxis;
            }
        }
        #endregion
    }
}
