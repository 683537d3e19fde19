/*
 * Shows a guide step about switching room cards. Two dim bands cover the screen above 279 and
 * below 803 real-height units, leaving the strip between them undimmed. The lower band holds left
 * and right arrow icons, a centred swipe hint and an arrow image. Tapping the button removes this
 * overlay and opens GuideForm1.
 */
namespace Shared.Phone.UserCenter.Guide
{
    public class GuideRoomForm : GuideCommonForm
    {
        public override void ShowFrom()
        {
            base.ShowFrom();

            // The top band dims the first 279 units of the screen.
            FrameLayout topFrame = new FrameLayout();
            topFrame.Height = Application.GetRealHeight(279);
            topFrame.BackgroundColor = 0xAD000000;
            this.AddChidren(topFrame);
            

            // The lower band starts at 803 units and runs 1317 units down.
            FrameLayout mainFrame = new FrameLayout();
            mainFrame.Y = Application.GetRealHeight(803);
            mainFrame.Height = Application.GetRealHeight(1317);
            mainFrame.BackgroundColor = 0xAD000000;
            this.AddChidren(mainFrame);

            //左上选中
            IconViewControl btnHint = new IconViewControl(72, true);
            btnHint.UnSelectedImagePath = "Guide/LeftIcon.png";
            btnHint.X = (Application.GetRealWidth(17));
            btnHint.Y = (Application.GetRealHeight(176));
            // Positions inside mainFrame are relative to the band, so Y 176 lies about 979 units
            // from the top of the screen.
            mainFrame.AddChidren(btnHint);

            //右上选中
            IconViewControl btnAdd = new IconViewControl(72, true);
            btnAdd.UnSelectedImagePath = "Guide/RightIcon.png";
            btnAdd.X = (Application.GetRealWidth(994));
            btnAdd.Y = (Application.GetRealHeight(176));
            mainFrame.AddChidren(btnAdd);

            //中间选中
            NormalViewControl middleCtr = new NormalViewControl(650, 75,true);
            middleCtr.Y = (Application.GetRealHeight(175));
            middleCtr.TextID = R.MyInternationalizationString.uSlideLeftAndRightToSwitchRoomCards;
            middleCtr.TextColor = UserCenterColor.Current.White;
            middleCtr.TextAlignment = TextAlignment.Center;
            middleCtr.TextSize = 18;
            middleCtr.IsBold = true;
            // The hint is centred within the lower band, between the two arrow icons.
            middleCtr.Gravity = Gravity.Center;
            mainFrame.AddChidren(middleCtr);

            PicViewControl Arrows1 = new PicViewControl(51, 171,true);
            Arrows1.UnSelectedImagePath = "Guide/Arrows1.png";
            Arrows1.X = Application.GetRealWidth(625);
            // No Y is set here, so the arrow keeps its default position within the lower band.
            mainFrame.AddChidren(Arrows1);


            NormalViewControl btnIKonw = AddIKnwonButton();
            // The overlay is removed before the next guide step, GuideForm1, is opened.
            btnIKonw.ButtonClickEvent += (sender, e) =>
            {
                this.RemoveFromParent();
                GuideForm1 form = new GuideForm1();
                form.ShowFrom();
            };

           
        }

    }
}
