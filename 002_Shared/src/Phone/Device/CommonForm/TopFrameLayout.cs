using Android.Views;
using Shared.Common;
using Shared.Phone.UserCenter;

namespace Shared.Phone.Device.CommonForm
{
    /// <summary>
    /// The top frame layout
    /// </summary>
    public class TopFrameLayout : FrameLayout
    {
        /// <summary>
        /// The back button
        /// </summary>
        public BackViewControl backButton;

        /// <summary>
        /// The top statu frame layout
        /// </summary>
        public FrameLayout topStatuFrameLayout;

        /// <summary>
        /// The top view
        /// </summary>
        public FrameLayout topView;

        /// <summary>
        /// The top title
        /// </summary>
        public Button topTitle;

        /// <summary>
        /// Initializes a new instance of the <see cref="TopFrameLayout"/> class.
        /// </summary>
        public TopFrameLayout()
        {
            BackgroundColor = ZigbeeColor.Current.GXCTopViewBackgroundColor;
            Width = Application.GetRealWidth(1080);
            Height = Application.GetRealHeight(184);
        }

        /// <summary>
        /// Initializes the topview.
        /// </summary>
        public void InitTopview()
        {
            // topView must exist before AddBackBtn and AddTitle, which add their controls into it.
            AddTopStatuFrame();
            AddTopview();
            AddBackBtn();
            AddTitle();
        }

        /// <summary>
        /// Adds the topview.
        /// </summary>
        private void AddTopview()
        {
            topView = new FrameLayout();
            // Starts below the 74-high status frame: 74 + 110 = 184, the full Height set in the
            // constructor.
            topView.Y = Application.GetRealHeight(74);
            topView.Height = Application.GetRealHeight(110);
            topView.Width = Application.GetRealWidth(CommonPage.AppRealWidth);
            topView.BackgroundColor = ZigbeeColor.Current.GXCTopViewBackgroundColor;
            AddChidren(topView);

            var butLine = new Button();
            // Uses the Height from the constructor, so the 1-high line sits on the bottom edge of
            // the whole frame.
            butLine.Y = Height - 1;
            butLine.Height = 1;
            butLine.BackgroundColor = UserCenterColor.Current.ButtomLine;

            AddChidren(butLine);
        }

        /// <summary>
        /// Adds the back BTN.
        /// </summary>
        private void AddBackBtn()
        {
            backButton = new BackViewControl();
            topView.AddChidren(backButton);
            backButton.InitControl();
            // Moves the back button up by 4 from the position InitControl gave it.
            backButton.Y -= Application.GetRealHeight(4);
        }

        /// <summary>
        /// Adds the top statu frame.
        /// </summary>
        private void AddTopStatuFrame()
        {
            topStatuFrameLayout = new FrameLayout();
            topStatuFrameLayout.Height = Application.GetRealHeight(74);
            topStatuFrameLayout.Width = Application.GetRealWidth(CommonPage.AppRealWidth);
            AddChidren(topStatuFrameLayout);
        }

        /// <summary>
        /// Adds the title.
        /// </summary>
        private void AddTitle()
        {
            topTitle = new Button();
            topTitle.TextSize = 17f;
            topTitle.X = Application.GetRealWidth(161);
            topTitle.Height = Application.GetRealHeight(75);
            topTitle.Width = Application.GetRealWidth(850);
            topTitle.Gravity = Gravity.CenterVertical;
            topTitle.TextColor = UserCenterColor.Current.TopLayoutTitleText;
            topTitle.TextAlignment = TextAlignment.CenterLeft;
            topTitle.IsBold = true;
            topView.AddChidren(topTitle);
        }

        /// <summary>
        /// Sets the top title.
        /// </summary>
        /// <param name="title">The title.</param>
        public void SetTopTitle(string title)
        {
            topTitle.Text = title;
        }

        /// <summary>
        /// Sets the top title.
        /// </summary>
        /// <param name="title">The title.</param>
        public void SetTopTitle(int title)
        {
            // Resolves the string ID through Language and reuses the string overload.
            SetTopTitle(Language.StringByID(title));
        }
    }
}
