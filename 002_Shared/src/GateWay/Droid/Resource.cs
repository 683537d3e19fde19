namespace GateWay.Droid
{
    /// <summary>
    /// 安卓端资源(Resources文件夹:layout、drawable、values)的编号,对讲界面和扫码界面使用
    /// (编号按aapt的规则:0x7f + 类别 + 序号,各类别内按名称排序)
    /// </summary>
    public partial class Resource
    {
        public partial class Color
        {
            public const int light_gray = 0x7f040000;
            public const int red = 0x7f040001;
        }

        public partial class Drawable
        {
            public const int custom_dialog_yes_bg = 0x7f050000;
            public const int input_selected = 0x7f050001;
            public const int onlock_select_n = 0x7f050002;
            public const int unlock_none = 0x7f050003;
            public const int unlock_pre = 0x7f050004;
            public const int unlock_press = 0x7f050005;
        }

        public partial class Id
        {
            public const int confirm = 0x7f060000;
            public const int fl_local_video_container = 0x7f060001;
            public const int fl_remote_video_container = 0x7f060002;
            public const int fragment_container = 0x7f060003;
            public const int imgScreenshot_v2 = 0x7f060004;
            public const int imgUnlock_v2 = 0x7f060005;
            public const int img_fg_monitor_screenshot = 0x7f060006;
            public const int img_fg_monitor_unlock = 0x7f060007;
            public const int iv_back = 0x7f060008;
            public const int left_btn = 0x7f060009;
            public const int left_tv = 0x7f06000a;
            public const int message = 0x7f06000b;
            public const int right_btn = 0x7f06000c;
            public const int right_tv = 0x7f06000d;
            public const int rl_fg_monitor_screenshot = 0x7f06000e;
            public const int rl_fg_monitor_unlock = 0x7f06000f;
            public const int title = 0x7f060010;
            public const int tv_Tip = 0x7f060011;
            public const int tv_fg_monitor_screenshot = 0x7f060012;
            public const int tv_fg_monitor_unlock = 0x7f060013;
            public const int tv_name = 0x7f060014;
            public const int tv_name_room = 0x7f060015;
            public const int zxingscantitle = 0x7f060016;
            public const int zxingscantitlecancel = 0x7f060017;
            public const int zxingscantitleflash = 0x7f060018;
        }

        public partial class Layout
        {
            public const int FremgentReverseCall = 0x7f070000;
            public const int activity_video = 0x7f070001;
            public const int custom_dialog6 = 0x7f070002;
            public const int fragment_monitor = 0x7f070003;
            public const int zxing_scan = 0x7f070004;
        }

        public partial class Style
        {
            public const int Custom_Dialog = 0x7f080000;
        }
    }
}
