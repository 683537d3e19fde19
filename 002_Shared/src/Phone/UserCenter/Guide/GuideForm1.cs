/*
 * Shows the first step of a dimmed guide overlay. It draws a dark strip down the left, a hint
 * line, a right arrow and a finger image, then animates the finger sliding right from a worker
 * thread. Tapping the button removes this overlay and opens GuideForm2, which is where
 * GuideRoomForm's button also leads.
 */
namespace Shared.Phone.UserCenter.Guide
{
    public class GuideForm1 : GuideCommonForm
    {
        public override void ShowFrom()
        {
            base.ShowFrom();

            FrameLayout mainFrame = new FrameLayout();
            mainFrame.BackgroundColor = 0xAD000000;
            this.AddChidren(mainFrame);

            FrameLayout frame1 = new FrameLayout();
            frame1.Width = Application.GetRealWidth(115);
            frame1.BackgroundColor = 0xFF252525;
            mainFrame.AddChidren(frame1);

            //正上方文本
            NormalViewControl btnHint = new NormalViewControl(300, 75, true);
            btnHint.TextID = R.MyInternationalizationString.uSlideRightToRoomList;
            btnHint.TextSize = 18;
            btnHint.IsBold = true;
            btnHint.TextColor = UserCenterColor.Current.White;
            btnHint.X = (Application.GetRealWidth(132));
            btnHint.Y = (Application.GetRealHeight(961));
            // The hint is shrunk to the width of its text, so the arrow can be placed just past
            // its right edge.
            btnHint.Width = btnHint.GetRealWidthByText();
            mainFrame.AddChidren(btnHint);

            //往右箭头
            IconViewControl btnRight = new IconViewControl(69, true);
            // The arrow sits 52 units right of the text's end and 3 units lower.
            btnRight.X = (btnHint.Right + Application.GetRealWidth(52));
            btnRight.Y = (btnHint.Y + Application.GetRealHeight(3));
            btnRight.UnSelectedImagePath = "Guide/RightIcon.png";
            mainFrame.AddChidren(btnRight);

            //向右移动的手指
            PicViewControl btnFinger = new PicViewControl(102, 93, true);
            btnFinger.UnSelectedImagePath = "Guide/Finger.png";
            btnFinger.X = Application.GetRealWidth(130);
            // The finger starts 32 units below the hint, at the same X that the animation resets
            // to.
            btnFinger.Y = (btnHint.Bottom + Application.GetRealWidth(32));
            mainFrame.AddChidren(btnFinger);

            NormalViewControl btnIKonw = AddIKnwonButton();
            // The overlay is removed before the next guide step is created and shown.
            btnIKonw.ButtonClickEvent += (sender, e) =>
            {
                this.RemoveFromParent();
                GuideForm2 form = new GuideForm2();
                form.ShowFrom();
            };

            // The loop runs off the main thread, does each position change through RunMain, and
            // waits 300 ms between ticks.
            RenvetoThreadLogic.Current.RunThread(() =>
            {
                // index is shared by the worker loop, which increments it, and the main-thread
                // step, which reads and resets it.
                int index = 0;
                int oldValue = Application.GetRealWidth(130);
                int moveValue = Application.GetRealWidth(50);
                // The loop stops once the form has no parent, for example after the button's
                // RemoveFromParent.
                while (this.Parent != null)
                {
                    index++;
                    RenvetoThreadLogic.Current.RunMain(() =>
                    {
                        // If each step runs before the next tick, ticks 1–9 each move the finger
                        // by GetRealWidth(50), to roughly 130+9×50=580 units; tick 10 puts it back
                        // at 130 and restarts the count.
                        if (index >= 10)
                        {
                            btnFinger.X = oldValue;
                            index = 0;
                            return;
                        }
                        btnFinger.X += moveValue;
                    }, ShowErrorMode.NO);
                    System.Threading.Thread.Sleep(300);
                }
            }, ShowErrorMode.YES);
        }
    }
}
