/*
 * Shows the final dimmed guide step. It brings the base form's switch control above the dim layer,
 * enlarges it with a white rounded border, and points an arrow and hint at the area beneath it.
 * Tapping the button makes the left room list clickable again and removes the overlay.
 */
namespace Shared.Phone.UserCenter.Guide
{
    public class GuideForm2 : GuideCommonForm
    {
        public override void ShowFrom()
        {
            base.ShowFrom();

            FrameLayout mainFrame = new FrameLayout();
            mainFrame.BackgroundColor = 0xAD000000;
            this.AddChidren(mainFrame);

            // contrSwitch is moved in front of the dim layer added just before, so it stays
            // undimmed.
            contrSwitch.BringToFront();
            // The switch grows by 46 units in each direction before being centred.
            contrSwitch.Height += Application.GetRealWidth(46);
            contrSwitch.Width += Application.GetRealWidth(46);
            contrSwitch.Gravity = Gravity.Center;
            contrSwitch.BorderWidth = (uint)(Application.GetRealWidth(23));
            contrSwitch.BorderColor = UserCenterColor.Current.White;
            // The radius is taken from the already enlarged height, and half the height gives
            // rounded ends.
            contrSwitch.Radius = (uint)contrSwitch.Height / 2;
            btnScene.Gravity = Gravity.Left | Gravity.CenterVertical;
            btnFunction.Gravity = Gravity.Left | Gravity.CenterVertical;

            PicViewControl Arrows1 = new PicViewControl(51, 171,true);
            Arrows1.UnSelectedImagePath = "Guide/Arrows1.png";
            Arrows1.X = Application.GetRealWidth(625);
            // The arrow is placed 35 units below the switch's enlarged bottom edge.
            Arrows1.Y = contrSwitch.Bottom + Application.GetRealHeight(35);
            mainFrame.AddChidren(Arrows1);

            NormalViewControl Hint2 = new NormalViewControl(mainFrame.Width, Application.GetRealHeight(75), false);
            Hint2.TextAlignment = TextAlignment.Center;
            Hint2.TextColor = UserCenterColor.Current.White;
            Hint2.TextSize = 18;
            Hint2.TextID = R.MyInternationalizationString.uTheContentsOfTheRoomAreShownHere;
            // The hint spans the full overlay width, starting directly under the arrow.
            Hint2.Y = Arrows1.Bottom;
            mainFrame.AddChidren(Hint2);

            NormalViewControl btnIKonw = AddIKnwonButton();
            btnIKonw.ButtonClickEvent += (sender, e) =>
            {
                // Sets CanClick on the room list back to true before the overlay goes away.
                Shared.Phone.MainPage.LeftListRoomViewFrom.Instance.CanClick = true;
                this.RemoveFromParent(); 
            };
        }

    }

}
