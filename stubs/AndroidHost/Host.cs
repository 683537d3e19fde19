// Stand-in for the phone (Android) that starts the app: it creates com.renveto.home.Application as Android
// does, calls OnCreate, starts the launcher activity Shared.BaseActivity, and owns the UI ("main") thread,
// which drains what Shared.Application.RunOnMainThread queued. Its text screen lists the top page's views
// that show text or take a tap, numbered, and takes what a user does (tap N, press N, type N TEXT,
// slide SEEKBARTYPE VALUE, swipe N left|right, drawer, draw POINTS, pick N ITEM..., scan, wifi SSID, photo FILE,
// back) and what the phone gets (push id|received|opened TEXT, locate LATITUDE LONGITUDE), wait SECONDS and quit. It
// delivers a push as Android does: to the app's receivers whose [IntentFilter] (the manifest) names the action.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Runtime;
using Shared;

namespace AndroidHost
{
    /// <summary>The phone's settings, from the command line.</summary>
    public class HostOptions
    {
        /// <summary>The cloud's base address (--server); null keeps the app's own addresses.</summary>
        public string Server;
        /// <summary>The app's data folder (--data); null keeps the framework's default.</summary>
        public string Data;
        /// <summary>The phone's Wi-Fi address (--ip); "127.0.0.1" means no Wi-Fi (the app then sends no gateway search).</summary>
        public string Ip = "127.0.0.1";
        /// <summary>Where the gateway search goes (--broadcast; addresses separated by commas for more than one gateway); "0.0.0.0" means none.</summary>
        public string Broadcast = "0.0.0.0";

        public static HostOptions Parse(string[] args)
        {
            var options = new HostOptions();
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : throw new ArgumentException("missing value after " + args[i]);
                switch (args[i])
                {
                    case "--server": options.Server = value; break;
                    case "--data": options.Data = value; break;
                    case "--ip": options.Ip = value; break;
                    case "--broadcast": options.Broadcast = value; break;
                    default: throw new ArgumentException("unknown option " + args[i]);
                }
                i++;
            }
            return options;
        }
    }

    /// <summary>The phone: starts the app once a process, then shows its screen and takes the user's commands.</summary>
    public class Host
    {
        static Host started;
        readonly List<View> shown = new List<View>();
        readonly List<string> notes = new List<string>();
        EditText focused;

        public com.renveto.home.Application App { get; private set; }
        public BaseActivity Activity { get; private set; }
        /// <summary>The page on top at the last Screen(): the end of the chain of views that cover their parent.</summary>
        public View TopPage { get; private set; }

        /// <summary>Starts the app as Android does (one app a process: a second call returns the running one).</summary>
        public static Host Start(HostOptions options)
        {
            if (started != null)
                return started;
            ApplySettings(options);
            var host = started = new Host();
            // Android creates the Application through its JNI constructor, then calls OnCreate in the app's process.
            host.App = new com.renveto.home.Application(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            host.App.OnCreate();
            // Then it starts the launcher activity: its create actions, then RefreshUIAction (CommonPage).
            host.Activity = new BaseActivity();
            host.Activity.Start(host.App);
            host.Settle();
            return host;
        }

        static void ApplySettings(HostOptions options)
        {
            if (options.Data != null)
            {
                var root = Path.GetFullPath(options.Data);
                Directory.CreateDirectory(root);
                Shared.IO.FileUtils.RootPath = root.TrimEnd('/') + "/";
            }
            Shared.Net.NetWiFi.PhoneAddress = options.Ip;
            Shared.Net.NetWiFi.BroadcastAddress = options.Broadcast;
            // The gateway's hotspot address (AP mode): the gateway stand-in sits where the search goes (the first).
            if (options.Broadcast != "0.0.0.0")
                Shared.Phone.UserCenter.RenvetoWifiLogic.ApGatewayAddress = options.Broadcast.Split(',')[0];
            if (options.Server == null)
                return;
            // Every cloud base address the app names goes to the given server.
            var server = options.Server.TrimEnd('/');
            Shared.Common.CommonPage.RequestHttpsHost = server;
            ZigBee.Device.ZbGateway.CloudApiHost = server;
            Shared.Phone.Login.AccountLogic.GeofenceServiceUrl = server;
            Shared.Phone.UserCenter.SmartSound.Util.MyHttpWebResponse.SpeakerServiceAddress = server;
            Shared.Phone.UserCenter.SmartSound.Util.MyHttpWebResponse.SpeakerServicePortalAddress = server;
            Shared.Phone.UserCenter.SmartSound.Util.MyHttpWebResponse.SpeakerServiceDeveloperAddress = server;
            Shared.Phone.Device.VideoIntercom.VideoMachine.VideoIntercomServerAddress = server;
            Shared.Phone.Device.VideoIntercom.VideoMachine.VideoIntercomCloudAddress = server;
            Shared.Phone.MainPage.AppNoticeForm.NoticeUrl = server + "/AnnouncementAndriod.html";
            Shared.Phone.UserCenter.RenvetoFirmwareUpdateLogic.AppDownLoadUrl = server + "/AppDownloadAndriod.html";
            com.renveto.home.Application.WeChatApiHost = server;
        }

        /// <summary>Runs one command; false for quit.</summary>
        public bool Run(string command)
        {
            var parts = command.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return true;
            switch (parts[0])
            {
                case "quit":
                    return false;
                case "back":
                    Activity.OnBackPressed();
                    break;
                case "wait":
                    if (parts.Length > 1 && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                        Wait(seconds);
                    else
                        notes.Add("! wait SECONDS");
                    break;
                case "tap":
                    var view = Shown(parts);
                    if (view == null)
                        break;
                    if (view is EditText input)
                        Focus(input);
                    view.Tap();
                    break;
                case "press":
                    Shown(parts)?.LongPress();
                    break;
                case "type":
                    if (!(Shown(parts) is EditText edit))
                    {
                        notes.Add("! type N TEXT: N must be an input");
                        break;
                    }
                    Focus(edit);
                    // The framework's EditText raises its text-changed handler when its text changes.
                    edit.Text = parts.Length > 2 ? parts[2] : string.Empty;
                    break;
                case "slide":
                    // A finger on a seek bar (not listed on the screen): the first shown one of that type, e.g. slide CurtainSeekBar 40.
                    int value = 0;
                    var bar = parts.Length > 2 && int.TryParse(parts[2], out value) ? ShownOf<SeekBarView>(Shared.Application.MainPage).FirstOrDefault(b => b.GetType().Name == parts[1]) : null;
                    if (bar == null)
                    {
                        notes.Add("! slide SEEKBARTYPE VALUE: no such seek bar shown");
                        break;
                    }
                    bar.OnStartTrackingTouchEvent?.Invoke(bar, true);
                    bar.Progress = value;
                    bar.OnProgressChangedEvent?.Invoke(bar, value);
                    bar.OnStopTrackingTouchEvent?.Invoke(bar, value);
                    break;
                case "swipe":
                    Swipe(parts);
                    break;
                case "drawer":
                    // A swipe in from the screen's left edge.
                    if (!ShownOf<UIDrawerLayout>(Shared.Application.MainPage).Any(d => d.OpenLeftMenu()))
                        notes.Add("! no drawer opens here");
                    break;
                case "draw":
                    var gesture = parts.Length > 1 && parts[1].All(c => c >= '1' && c <= '9') ? ShownOf<GestureLockView>(Shared.Application.MainPage).FirstOrDefault() : null;
                    if (gesture == null)
                        notes.Add("! draw POINTS (1 to 9, row by row): no gesture lock shown");
                    else
                        gesture.Draw(parts[1]);
                    break;
                case "pick":
                    Pick(parts);
                    break;
                case "scan":
                    notes.Add(ScanCode() ?? "! no code shown");
                    break;
                case "push":
                    Push(parts);
                    break;
                case "locate":
                    if (parts.Length < 3 || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var latitude)
                        || !double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var longitude))
                        notes.Add("! locate LATITUDE LONGITUDE");
                    else if (!Shared.Application.ReportLocation(longitude, latitude))
                        notes.Add("! the app's location service is not running");
                    break;
                case "wifi":
                    // The user joins a Wi-Fi network in the phone's settings (e.g. a gateway's hotspot): the name the app reads.
                    Shared.Net.NetWiFi.SSID = command.Trim().Substring(4).Trim();
                    break;
                case "photo":
                    // The user gives the picture that the camera takes or the album holds: the next pick hands the app a copy.
                    var picture = command.Trim().Substring(5).Trim();
                    if (File.Exists(picture))
                        CropImage.Picture = picture;
                    else
                        notes.Add("! photo FILE: no such file");
                    break;
                default:
                    notes.Add("! commands: tap N, press N, type N TEXT, slide SEEKBARTYPE VALUE, swipe N left|right, drawer, draw POINTS, pick N ITEM..., scan, "
                        + "wifi SSID, photo FILE, push id|received|opened TEXT, locate LATITUDE LONGITUDE, back, wait SECONDS, quit");
                    return true;
            }
            Settle();
            return true;
        }

        /// <summary>A finger swiped across view N: the carousel holding it turns to the next page (left) or the one before (right).</summary>
        void Swipe(string[] parts)
        {
            var view = Shown(parts);
            if (view == null)
                return;
            int step = parts.Length > 2 && parts[2] == "left" ? 1 : parts.Length > 2 && parts[2] == "right" ? -1 : 0;
            var pages = view as HorizontalPages;
            for (var v = view; pages == null && v != null; v = v.Parent)
                pages = v as HorizontalPages;
            if (step == 0 || pages == null)
                notes.Add("! swipe N left|right: N must be on a carousel");
            else if (pages.PageIndex + step >= 0 && pages.PageIndex + step < pages.ChildrenCount)
                pages.PageIndex += step;
        }

        /// <summary>Turns the wheels of picker N to the items given, one a wheel (an item is found by its text, else by how it begins).</summary>
        void Pick(string[] parts)
        {
            var view = Shown(parts);
            var picker = view as UIPickerView;
            var items = parts.Length > 2 ? parts[2].Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0];
            // A time wheel turns to an hour and a minute (pick N 7 05).
            if (view is TimeView clock && items.Length == 2 && int.TryParse(items[0], out int hour) && int.TryParse(items[1], out int minute)
                && hour >= 0 && hour < 24 && minute >= 0 && minute < 60)
            {
                clock.Hour = hour;
                clock.Minute = minute;
                return;
            }
            if (picker == null || items.Length == 0 || items.Length > 3)
            {
                notes.Add("! pick N ITEM [ITEM [ITEM]]: N must be a picker");
                return;
            }
            var index = new[] { picker.Index1, picker.Index2, picker.Index3 };
            for (int wheel = 0; wheel < items.Length; wheel++)
            {
                // A linked second wheel shows the items of the first wheel's choice.
                picker.setCurrentItems(index[0], index[1], index[2]);
                var list = wheel == 0 ? picker.Items1 : wheel == 1 ? picker.Items2 : picker.Items3;
                int i = list == null ? -1 : list.IndexOf(items[wheel]);
                if (i < 0 && list != null)
                    i = list.FindIndex(item => item.StartsWith(items[wheel], StringComparison.Ordinal));
                if (i < 0)
                {
                    notes.Add("! wheel " + (wheel + 1) + " has no item " + items[wheel]);
                    return;
                }
                index[wheel] = i;
                if (wheel == 0 && index[0] != picker.Index1)
                    index[1] = index[2] = 0;
            }
            picker.Select(index[0], index[1], index[2]);
        }

        /// <summary>A JPush broadcast (push id REGID, push received EXTRAS, push opened EXTRAS) to the app's receivers that take its action.</summary>
        void Push(string[] parts)
        {
            var kinds = new Dictionary<string, (string Action, string Extra)>
            {
                ["id"] = (CN.Jpush.Android.Api.JPushInterface.ActionRegistrationId, CN.Jpush.Android.Api.JPushInterface.ExtraRegistrationId),
                ["received"] = (CN.Jpush.Android.Api.JPushInterface.ActionNotificationReceived, CN.Jpush.Android.Api.JPushInterface.ExtraExtra),
                ["opened"] = (CN.Jpush.Android.Api.JPushInterface.ActionNotificationOpened, CN.Jpush.Android.Api.JPushInterface.ExtraExtra),
            };
            if (parts.Length < 3 || !kinds.TryGetValue(parts[1], out var kind))
            {
                notes.Add("! push id REGID | push received EXTRAS | push opened EXTRAS");
                return;
            }
            var intent = new Android.Content.Intent(kind.Action);
            intent.PutExtra(kind.Extra, parts[2]);
            var receivers = typeof(com.renveto.home.Application).Assembly.GetTypes().Where(t => typeof(Android.Content.BroadcastReceiver).IsAssignableFrom(t)
                && t.GetCustomAttributes<Android.Content.IntentFilterAttribute>().Any(f => f.Actions.Contains(kind.Action)));
            foreach (var type in receivers)
                ((Android.Content.BroadcastReceiver)Activator.CreateInstance(type)).OnReceive(App, intent);
        }

        /// <summary>Reads the first code shown in an image on the screen, as another phone's camera would; null when none is.</summary>
        string ScanCode()
        {
            foreach (var view in ShownOf<View>(Shared.Application.MainPage))
            {
                var png = (view as Button)?.ImageBytes ?? (view as ImageView)?.ImageBytes;
                var image = png == null ? null : Png.Read(png);
                if (image == null)
                    continue;
                var result = new ZXing.BarcodeReaderGeneric().Decode(new ZXing.RGBLuminanceSource(image.Value.Rgba, image.Value.Width, image.Value.Height, ZXing.RGBLuminanceSource.BitmapFormat.RGBA32));
                if (result != null)
                    return "scanned: " + result.Text;
            }
            return null;
        }

        View Shown(string[] parts)
        {
            if (parts.Length > 1 && int.TryParse(parts[1], out int n) && n >= 1 && n <= shown.Count)
                return shown[n - 1];
            notes.Add("! no view with that number");
            return null;
        }

        void Focus(EditText input)
        {
            if (focused != null && focused != input)
                focused.Foucs = false;
            focused = input;
            input.Foucs = true;
        }

        /// <summary>Runs the UI queue until it has been idle a moment (at most 3 s), so a command's direct effects show.</summary>
        public void Settle()
        {
            var watch = Stopwatch.StartNew();
            var idle = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 3000)
            {
                if (Drain() > 0)
                    idle.Restart();
                else if (idle.ElapsedMilliseconds >= 150)
                    break;
                Thread.Sleep(10);
            }
        }

        /// <summary>Runs the UI queue for the given time, so that background work shows.</summary>
        public void Wait(double seconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.Elapsed.TotalSeconds < seconds)
            {
                Drain();
                Thread.Sleep(20);
            }
            Settle();
        }

        /// <summary>Runs what is queued for the UI thread; an action that throws is reported and the rest still run.</summary>
        int Drain()
        {
            int count = 0;
            while (true)
            {
                try
                {
                    return count + Shared.Application.RunMainThreadActions();
                }
                catch (Exception ex)
                {
                    count++;
                    notes.Add("! the app threw on the UI thread: " + ex.GetType().Name + ": " + ex.Message);
                    Console.Error.WriteLine(ex);
                }
            }
        }

        /// <summary>The screen: the top page's chain, then its views that show text or take a tap, numbered.</summary>
        public List<string> Screen()
        {
            var lines = new List<string>(notes);
            notes.Clear();
            shown.Clear();
            var chain = new List<string>();
            TopPage = Shared.Application.MainPage;
            for (View page = TopPage; page != null; page = CoveringChild(page))
            {
                TopPage = page;
                if (page != Shared.Application.MainPage)
                    chain.Add(page.GetType().Name);
            }
            lines.Add("== " + string.Join(" > ", chain) + " ==");
            var views = new List<string>();
            Walk(Shared.Application.MainPage, views);
            lines.AddRange(views);
            return lines;
        }

        void Walk(View view, List<string> lines)
        {
            if (!view.Visible)
                return;
            if (view is UIDrawerLayout drawer && drawer.IsLeftMenuOpen)
            {
                Walk(drawer.LeftView, lines);
                return;
            }
            // One line a view: a line break in a text shows as \n.
            var text = TextOf(view)?.Replace("\r\n", "\n").Replace("\n", "\\n");
            var input = view as EditText;
            bool tap = TakesTap(view);
            if (input != null || tap || !string.IsNullOrEmpty(text))
            {
                shown.Add(view);
                var marks = new List<string>();
                if (input != null)
                    marks.Add("input");
                else if (view is UIPickerView || view is TimeView)
                    marks.Add("picker");
                else if (tap)
                    marks.Add("tap");
                if (view.MouseLongEventHandler != null)
                    marks.Add("press");
                if (!Enabled(view))
                    marks.Add("off");
                if (view is Button button && button.IsSelected)
                    marks.Add("selected");
                var line = string.Format("{0,3}. ", shown.Count) + (marks.Count > 0 ? "[" + string.Join(", ", marks) + "] " : string.Empty);
                if (input != null)
                    line += "'" + text + "'" + (string.IsNullOrEmpty(input.PlaceholderText) ? string.Empty : " (" + input.PlaceholderText + ")");
                else if (!string.IsNullOrEmpty(text))
                    line += text;
                else
                    line += "<" + ((view as Button)?.UnSelectedImagePath ?? view.BackgroundImagePath ?? view.GetType().Name) + ">";
                lines.Add(line);
            }
            if (!(view is ViewGroup group))
                return;
            if (group is PageLayout pages)
            {
                var page = pages.GetChildren(pages.PageIndex);
                if (page != null)
                    Walk(page, lines);
                return;
            }
            foreach (var child in ShownChildren(group))
                Walk(child, lines);
        }

        /// <summary>
        /// The children of a group that show: from the one covering the rest (and a tip, a toast, shows above the pages
        /// added after it, for its time), then a row's menu views.
        /// </summary>
        static IEnumerable<View> ShownChildren(ViewGroup group)
        {
            var children = Enumerable.Range(0, group.ChildrenCount).Select(i => group.GetChildren(i)).Where(c => c != null).ToList();
            int start = Math.Max(0, children.IndexOf(CoveringChild(group)));
            var shown = children.Where((c, i) => i >= start || c is Tip);
            return group is RowLayout row ? shown.Concat(row.MenuViews) : shown;
        }

        /// <summary>The views of a type shown, in the order Walk lists views.</summary>
        static IEnumerable<T> ShownOf<T>(View view) where T : View
        {
            if (view == null || !view.Visible)
                return Enumerable.Empty<T>();
            var self = view is T t ? new[] { t } : Enumerable.Empty<T>();
            if (view is UIDrawerLayout drawer && drawer.IsLeftMenuOpen)
                return self.Concat(ShownOf<T>(drawer.LeftView));
            if (view is PageLayout pages)
                return self.Concat(ShownOf<T>(pages.GetChildren(pages.PageIndex)));
            if (!(view is ViewGroup group))
                return self;
            return self.Concat(ShownChildren(group).SelectMany(ShownOf<T>));
        }

        /// <summary>The child that hides what was added before it: an open drawer, the shown page of a PageLayout, else the last visible group child filling its parent.</summary>
        static View CoveringChild(View view)
        {
            if (view is UIDrawerLayout drawer && drawer.IsLeftMenuOpen)
                return drawer.LeftView;
            if (view is PageLayout pages)
                return pages.GetChildren(pages.PageIndex);
            if (!(view is ViewGroup group))
                return null;
            for (int i = group.ChildrenCount - 1; i >= 0; i--)
            {
                var child = group.GetChildren(i);
                if (child is ViewGroup && child.Visible && child.X <= 0 && child.Y <= 0 && child.Right >= group.Width && child.Bottom >= group.Height)
                    return child;
            }
            return null;
        }

        static string TextOf(View view)
        {
            if (view is TimeView clock)
                return clock.Hour + ":" + clock.Minute.ToString("00");
            if (view is UIPickerView picker)
                return string.Join(" | ", new[] { (picker.Items1, picker.Index1), (picker.Items2, picker.Index2), (picker.Items3, picker.Index3) }
                    .Where(w => w.Item1 != null && w.Item2 >= 0 && w.Item2 < w.Item1.Count).Select(w => w.Item1[w.Item2]));
            if (view is Button button)
                return button.Text;
            if (view is EditText input)
                return input.Text;
            for (var type = view.GetType(); type != null; type = type.BaseType)
            {
                var property = type.GetProperty("Text", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && property.PropertyType == typeof(string))
                    return (string)property.GetValue(view);
            }
            return null;
        }

        /// <summary>A view takes a tap when a handler other than its own is on it, or its own handlers pass the tap on to a click event someone set.</summary>
        static bool TakesTap(View view)
        {
            var handlers = Handlers(view.MouseUpEventHandler).Concat(Handlers(view.MouseDownEventHandler)).ToList();
            if (handlers.Count == 0)
                return false;
            if (handlers.Any(d => d.Target != view))
                return true;
            var clickEvents = new List<Delegate>();
            bool hasClickEvents = false;
            for (var type = view.GetType(); type != null && type != typeof(View); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (!typeof(Delegate).IsAssignableFrom(field.FieldType) || !field.Name.EndsWith("ClickEvent", StringComparison.Ordinal))
                        continue;
                    hasClickEvents = true;
                    clickEvents.AddRange(Handlers(field.GetValue(view) as Delegate));
                }
            }
            return !hasClickEvents || clickEvents.Any(d => d.Target != view);
        }

        static IEnumerable<Delegate> Handlers(Delegate handler)
        {
            return handler?.GetInvocationList() ?? Enumerable.Empty<Delegate>();
        }

        /// <summary>Whether a tap reaches the view's handlers: Enable, and the project's CanClick where it has one.</summary>
        static bool Enabled(View view)
        {
            if (!view.Enable)
                return false;
            var type = view.GetType();
            var property = type.GetProperty("CanClick", BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.PropertyType == typeof(bool))
                return (bool)property.GetValue(view);
            var field = type.GetField("CanClick", BindingFlags.Public | BindingFlags.Instance);
            if (field != null && field.FieldType == typeof(bool))
                return (bool)field.GetValue(view);
            return true;
        }
    }
}
