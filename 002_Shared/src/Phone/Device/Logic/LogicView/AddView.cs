/*
 * Provides small view holders for the logic editing pages: each class creates its controls as
 * preset instance fields, and one method adds them to a container in a fixed order. Every such
 * method except RoomClickView.Show returns that container. Callers then use the public fields,
 * such as clickBtn, titleBtn or switchBtn, to set texts, visibility and handlers. IfString holds
 * shared static string values and a static Tag flag. Positions and sizes go through
 * Application.GetRealWidth and GetRealHeight so they scale with the screen.
 */
namespace Shared.Phone.Device.Logic.LogicView
{
    using Shared.Common;
    using System;

    /// <summary>
    /// Blank-row block with a large add image and a title. clickBtn has no image or text and uses
    /// the same X and width as addIconBtn, so it spans the image's width.
    /// </summary>
    public class AddDeviceView
    {
        public FrameLayout addframeLayout = new FrameLayout { Height = Application.GetRealHeight(240), BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor };
        /// <summary>
        /// Its height is scaled with GetRealWidth, unlike the other heights in this block, so the
        /// image height follows the screen width.
        /// </summary>
        public Button addIconBtn = new Button { Height = Application.GetRealWidth(180), Width = Application.GetRealWidth(0x38c), Y = Application.GetRealHeight(30), X = Application.GetRealWidth(0x56), UnSelectedImagePath = "ZigeeLogic/logicaddcolor.png" };
        public Button clickBtn = new Button { Width = Application.GetRealWidth(0x38c), Height = Application.GetRealHeight(180), X = Application.GetRealWidth(0x56) };
        public Button titleBtn = new Button { Height = Application.GetRealHeight(0x3a), Width = Application.GetRealWidth(400), Y = Application.GetRealHeight(0x4b), TextColor = ZigbeeColor.Current.LogicBlankBackgroundColor, X = Application.GetRealWidth(340), TextSize = 14f };

        /// <summary>
        /// The fields are created once per instance, so each instance backs a single frame, filled
        /// here in this order.
        /// </summary>
        public FrameLayout AddFl()
        {
            this.addframeLayout.AddChidren(this.addIconBtn);
            this.addframeLayout.AddChidren(this.titleBtn);
            this.addframeLayout.AddChidren(this.clickBtn);
            return this.addframeLayout;
        }
    }

    /// <summary>
    /// Header row for a section, with a title on the left, a hidden add icon and a hidden switch
    /// near the right edge, and a bottom divider.
    /// </summary>
    public class Addview
    {
        public Button clickBtn = new Button { Width = Application.GetRealWidth(156), Height = Application.GetRealHeight(160), X = Application.GetRealWidth(924) };
        public FrameLayout frameLayout = new FrameLayout { Height = Application.GetRealHeight(160), BackgroundColor = ZigbeeColor.Current.LogicBlankBackgroundColor };
        /// <summary>
        /// Starts hidden, like switchBtn; callers set Visible on whichever of the two the row
        /// needs.
        /// </summary>
        public Button iconBtn = new Button { Width = Application.GetRealWidth(0x3a), Height = Application.GetRealWidth(0x3a), UnSelectedImagePath = "ZigeeLogic/add.png", X = Application.GetRealWidth(0x3c4), Y = Application.GetRealHeight(0x42), Visible = false };
        public Button lineBtn = new Button { Width = Application.GetRealWidth(0x3c4), Height = 1, X = Application.GetRealWidth(0x3a), BackgroundColor = ZigbeeColor.Current.LogicRowLayoutLineColor };
        public Button switchBtn = new Button { Width = Application.GetRealWidth(0x68), Height = Application.GetRealWidth(0x3f), UnSelectedImagePath = "ZigeeLogic/logicclose.png", SelectedImagePath = "ZigeeLogic/logicopen.png", X = Application.GetRealWidth(0x396), Y = Application.GetRealHeight(0x3f), Visible = false };
        public Button titleBtn = new Button { Y = Application.GetRealHeight(0x41), X = Application.GetRealWidth(0x3a), Text = Language.StringByID(R.MyInternationalizationString.ifcondition), TextAlignment = TextAlignment.CenterLeft, TextColor = ZigbeeColor.Current.LogicTextBlackColor, Width = Application.GetRealWidth(300), Height = Application.GetRealHeight(60), TextSize = 15f, Gravity = Gravity.CenterVertical };

        public FrameLayout AddDeviceView()
        {
            // The divider's Y depends on the frame height, so it is set here, one pixel above the
            // bottom: if the frame is 160 pixels high, the line sits at Y 159.
            this.lineBtn.Y = this.frameLayout.Height - 1;
            this.frameLayout.AddChidren(this.lineBtn);
            this.frameLayout.AddChidren(this.titleBtn);
            this.frameLayout.AddChidren(this.iconBtn);
            this.frameLayout.AddChidren(this.switchBtn);
            this.frameLayout.AddChidren(this.clickBtn);
            return this.frameLayout;
        }
    }

    /// <summary>
    /// Static values and a flag shared by the whole process; the fields are not readonly, so any
    /// code can reassign them, and Tag starts as false.
    /// </summary>
    public class IfString
    {
        public static String _Logic = "Logic";
        public static String _LockLogic = "LockLogic";
        public static String _SoneLogic = "SoneLogic";
        public static String Action_Logic = "action_logic";
        public static String Action_LockAction = "action_lockaction";
        public static String Action_LockScene = "action_lockscene";
        public static String Action_LogicScene = "action_logicscene";
        public static String Action_Mould = "action_mould";
        public static String Condition_Logic = "condition_logic";
        public static String Condition_Mould = "condition_mould";
        public static bool Tag = false;
    }

    /// <summary>
    /// Selectable row with a title on the left, the chosen value right-aligned, an arrow image and
    /// a bottom divider; clickviewBtn sets only a height, matching the frame's scaled 150.
    /// </summary>
    public class LightView
    {
        public Button clickviewBtn = new Button { Height = Application.GetRealHeight(150) };
        public FrameLayout frameLayout = new FrameLayout { Height = Application.GetRealHeight(150) };
        public Button lineBtn = new Button { Width = Application.GetRealWidth(0x3c4), Height = 1, X = Application.GetRealWidth(0x36), BackgroundColor = ZigbeeColor.Current.LogicRowLayoutLineColor };
        public Button nextBtn = new Button { Width = Application.GetRealWidth(0x67), Height = Application.GetRealWidth(0x67), UnSelectedImagePath = "ZigeeLogic/back1.png", X = Application.GetRealWidth(0x398), Y = Application.GetRealHeight(0x1f) };
        public Button seletecdTextBtn = new Button { X = Application.GetRealWidth(300), Y = Application.GetRealHeight(0x36), Height = Application.GetRealHeight(0x3a), Width = Application.GetRealWidth(0x28e), TextAlignment = TextAlignment.CenterRight, TextColor = ZigbeeColor.Current.LogicBtnSelectedColor, TextSize = 14f };
        public Button titleBtn = new Button { X = Application.GetRealWidth(0x3a), Y = Application.GetRealHeight(0x36), Height = Application.GetRealHeight(0x3a), Width = Application.GetRealWidth(400), TextAlignment = TextAlignment.CenterLeft, TextColor = ZigbeeColor.Current.LogicBtnSelectedColor, TextSize = 14f };

        public FrameLayout Show()
        {
            this.frameLayout.AddChidren(this.titleBtn);
            this.frameLayout.AddChidren(this.seletecdTextBtn);
            this.frameLayout.AddChidren(this.nextBtn);
            // As in Addview, the divider goes one pixel above the frame's bottom edge, after the
            // frame height is known.
            this.lineBtn.Y = this.frameLayout.Height - 1;
            this.frameLayout.AddChidren(this.lineBtn);
            this.frameLayout.AddChidren(this.clickviewBtn);
            return this.frameLayout;
        }

    }

    /// <summary>
    /// One room chip for a horizontal strip; both the background image and the name carry a
    /// selected-state look, an image for one and a text colour for the other.
    /// </summary>
    public class RoomClickView
    {
        public FrameLayout fra = new FrameLayout { Height = Application.GetRealHeight(0xcc), Width = Application.GetRealWidth(0xf5) };
        public Button roombjBtn = new Button { Height = Application.GetRealWidth(72), Width = Application.GetRealWidth(170), UnSelectedImagePath = "ZigeeLogic/iconBackgroundColor1.png", SelectedImagePath = "ZigeeLogic/iconSelectedBackgroundColor1.png", Y = Application.GetRealHeight(60), X = Application.GetRealWidth(0x1a) };
        public Button roomnameBtn = new Button { Height = Application.GetRealHeight(0x31), Width = Application.GetRealWidth(0x7d), TextColor = ZigbeeColor.Current.LogicBtnCancelColor, SelectedTextColor = ZigbeeColor.Current.LogicBlankBackgroundColor, Y = Application.GetRealHeight(0x48), X = Application.GetRealWidth(0x30) };

        /// <summary>
        /// Attaches the chip to the given scroll layout first, then fills it. Nothing is returned,
        /// so callers keep the instance to reach its buttons.
        /// </summary>
        public void Show(HorizontalScrolViewLayout HorizontalScrolViewLayout)
        {
            HorizontalScrolViewLayout.AddChidren(this.fra);
            this.fra.AddChidren(this.roombjBtn);
            this.fra.AddChidren(this.roomnameBtn);
        }
    }

    public class SaveView
    {
        public Button clickviewBtn = new Button { Height = Application.GetRealHeight(260) };
        public FrameLayout frameLayout = new FrameLayout { Height = Application.GetRealHeight(260), BackgroundColor = ZigbeeColor.Current.LogicMiddleBackgroundColor };
        /// <summary>
        /// Radius is GetRealHeight(60) against a height of GetRealHeight(130), so the corners round
        /// to just under half the height, giving an almost pill-shaped button.
        /// </summary>
        public Button saveBtn = new Button { X = Application.GetRealWidth(0x55), Height = Application.GetRealHeight(130), Width = Application.GetRealWidth(0x38e), Radius = (uint)Application.GetRealHeight(60), BackgroundColor = ZigbeeColor.Current.LogicBtnSaveBackgroundColor, TextID = R.MyInternationalizationString.Save, TextColor = ZigbeeColor.Current.LogicBtnSaveTextColor, TextSize = 16f };

        /// <summary>
        /// Adds saveBtn, then clickviewBtn, which sets only a height equal to the frame's.
        /// </summary>
        public FrameLayout Show()
        {
            this.frameLayout.AddChidren(this.saveBtn);
            this.frameLayout.AddChidren(this.clickviewBtn);
            return this.frameLayout;
        }
    }
}
