/*
 * Builds and shows a confirmation card inside a caller-supplied Dialog: a title line, a divider,
 * and a two-part button bar with a grey cancel half and a black confirm half. The constructor only
 * stores the dialog and title; nothing is built until Show runs. Because the divider, buttons,
 * middle frame and text are public fields, a caller can restyle them or attach handlers between
 * construction and Show. Show opens the dialog, adds the transparent flMain layer to it, and makes
 * a tap-release on that layer close the dialog.
 */
using Shared.Common;
using ZigBee.Device;

namespace Shared.Phone.UserCenter.DoorLock
{
    public class DoorlockDialog : FrameLayout
    {
        /// <summary>
        /// Host dialog: Show opens it and adds flMain to it, and a mouse-up on flMain closes it.
        /// </summary>
        public Dialog dialog;
        /// <summary>
        /// Text of the heading placed near the top of the white card.
        /// </summary>
        public string title = string.Empty;
        //类固定常量
        public Button dialogLine = new Button()
        {
            Height = 1,
            Y = Application.GetRealHeight(380),
            BackgroundColor = ZigbeeColor.Current.XMRowLine
        };
        /// <summary>
        /// Set up with its text, colour and size only; Show puts it inside the left rounded strip,
        /// and this class gives it no click handler.
        /// </summary>
        public Button dialogBtnCancel = new Button()
        {
            TextID = Shared.R.MyInternationalizationString.Cancel,
            TextColor = ZigbeeColor.Current.XMGray3,
            TextSize = 14
        };
        /// <summary>
        /// Set up with its text, colour and size only; Show puts it inside the right rounded strip,
        /// which is black like the white text needs, and this class gives it no click handler.
        /// </summary>
        public Button dialogBtnConfirm = new Button()
        {
            TextID = Shared.R.MyInternationalizationString.confrim,
            TextColor = ZigbeeColor.Current.XMWhite,
            TextSize = 14
        };
        /// <summary>
        /// Added to the card by Show at real Y 202, between the title and the divider; this class
        /// adds nothing to it.
        /// </summary>
        public FrameLayout dialogMidFraFrameLayout = new FrameLayout()
        {
            Height = Application.GetRealHeight(58),
            X = Application.GetRealWidth(190),
            Y = Application.GetRealHeight(202)
        };
        public Button dialogMidText = new Button()
        {
            TextColor = ZigbeeColor.Current.XMGray3,
            TextSize = 14,
            TextAlignment = TextAlignment.Center
        };
        /// <summary>
        /// Layer that Show adds to the dialog. Its background colour is 0, and its mouse-up handler
        /// closes the dialog.
        /// </summary>
        public FrameLayout flMain = new FrameLayout()
        {
            BackgroundColor = 0
        };
        /// <summary>
        /// Only stores its arguments, so the public fields can still be changed before Show adds
        /// them to the layout.
        /// </summary>
        public DoorlockDialog(Dialog dialog, string title)
        {
            this.dialog = dialog;
            this.title = title;
        }
        public void Show()
        {
            // The dialog is shown before flMain and the card are attached, so those views are
            // added to a dialog that is already open.
            dialog.Show();
            dialog.AddChidren(flMain);
            flMain.MouseUpEventHandler += (sender11, e11) =>
            {
                dialog.Close();
            };
            //白色页面
            var deleteFrameLayout = new FrameLayout()
            {
                Height = Application.GetRealHeight(507),
                Width = Application.GetRealWidth(792),
                Y = Application.GetRealHeight(507),
                X = Application.GetRealWidth(144),
                BackgroundColor = ZigbeeColor.Current.XMWhite,

                Radius = (uint)Application.GetRealHeight(17)
            };
            // The white card is 507 high with rounded corners; its lower part, from the divider
            // down, is covered by the coloured button strips.
            flMain.AddChidren(deleteFrameLayout);
            //删除的文字
            var deleteText = new Button()
            {
                Width = Application.GetRealWidth(492),
                Height = Application.GetRealHeight(63),
                X = Application.GetRealWidth(150),
                Y = Application.GetRealHeight(69),
                Text = title,
                TextColor = ZigbeeColor.Current.XMBlack,
                TextSize = 16
            };
            //删除，取消按钮背景
            FrameLayout deleteButtonFl = new FrameLayout()
            {
                Width = Application.GetRealWidth(397),
                Height = Application.GetRealHeight(50),
                Y = Application.GetRealHeight(380) + 1,
                BackgroundColor = ZigbeeColor.Current.XMMidFrameLayout
            };
            // Right-half twin of deleteButtonFl: starts at X 397, 398 wide, so the two halves
            // together span 795 of the card's 792 width.
            FrameLayout deleteButtonFr = new FrameLayout()
            {
                Width = Application.GetRealWidth(398),
                Height = Application.GetRealHeight(50),
                X = Application.GetRealWidth(397),
                Y = Application.GetRealHeight(380) + 1,
                BackgroundColor = ZigbeeColor.Current.XMBlack
            };
            // Narrow grey strip that ends at X 397, the seam. It fills the inner bottom corner
            // that the left rounded strip would otherwise cut away, so the seam stays straight.
            FrameLayout deleteButtonLin = new FrameLayout()
            {
                Width = Application.GetRealWidth(50),
                Height = Application.GetRealHeight(128) - 1,
                X = Application.GetRealWidth(347),
                Y = Application.GetRealHeight(380) + 1,
                BackgroundColor = ZigbeeColor.Current.XMMidFrameLayout
            };
            FrameLayout deleteButtonRin = new FrameLayout()
            {
                Width = Application.GetRealWidth(50),
                Height = Application.GetRealHeight(128) - 1,
                X = Application.GetRealWidth(397),
                Y = Application.GetRealHeight(380) + 1,
                BackgroundColor = ZigbeeColor.Current.XMBlack
            };
            // Left half of the bar with rounded corners: 397 wide, running from just under the
            // divider to the bottom of the card. Together with the square pieces of the same
            // colour, only its outer bottom corner stays rounded.
            FrameLayout deleteButtonLins = new FrameLayout()
            {
                Width = Application.GetRealWidth(397),
                Height = Application.GetRealHeight(128) - 1,
                Y = Application.GetRealHeight(380) + 1,
                BackgroundColor = ZigbeeColor.Current.XMMidFrameLayout,

                Radius = (uint)Application.GetRealHeight(17)
            };
            // Right half of the bar with rounded corners, in black like deleteButtonFr and
            // deleteButtonRin, so together they leave only the card's bottom-right corner rounded.
            FrameLayout deleteButtonRins = new FrameLayout()
            {
                Width = Application.GetRealWidth(398),
                Height = Application.GetRealHeight(128) - 1,
                X = Application.GetRealWidth(397),
                Y = Application.GetRealHeight(380) + 1,
                BackgroundColor = ZigbeeColor.Current.XMBlack,

                Radius = (uint)Application.GetRealHeight(17)
            };
            deleteFrameLayout.AddChidren(deleteButtonFl);
            deleteFrameLayout.AddChidren(deleteButtonFr);
            deleteFrameLayout.AddChidren(deleteButtonLin);
            deleteFrameLayout.AddChidren(deleteButtonRin);
            deleteFrameLayout.AddChidren(deleteButtonLins);
            deleteFrameLayout.AddChidren(deleteButtonRins);
            deleteFrameLayout.AddChidren(deleteText);
            deleteButtonRins.AddChidren(dialogBtnConfirm);
            deleteButtonLins.AddChidren(dialogBtnCancel);
            deleteFrameLayout.AddChidren(dialogMidFraFrameLayout);
            deleteFrameLayout.AddChidren(dialogLine);

        }
    }
}
