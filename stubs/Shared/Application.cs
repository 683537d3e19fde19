// Stand-in for the maker's cross-platform UI framework (namespace Shared): the application, the
// activity, the language strings and platform helpers. Host hooks (kept minimal): Application.MainPage
// is the root view, Application.RunMainThreadActions() runs what RunOnMainThread queued,
// Application.ReportLocation gives the phone a location fix, View.Tap()
// taps a view, BaseActivity.Start(application) runs the create and refresh actions the app set, and
// BaseActivity.OnBackPressed() is the back key.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Shared
{
    /// <summary>The running app: its root view, screen size and UI thread.</summary>
    public static class Application
    {
        static readonly ConcurrentQueue<Action> mainThreadActions = new ConcurrentQueue<Action>();

        /// <summary>The screen the layouts are designed for.</summary>
        public static int DesignWidth = 1080;
        public static int DesignHeight = 1920;
        /// <summary>The stand-in's screen.</summary>
        public static int CurrentWidth = 1080;
        public static int CurrentHeight = 1920;
        public static float FontSize = 12F;
        public static Device DeviceType = Device.Android;
        /// <summary>Whether the phone is on Wi-Fi: it is when the host gave it an address.</summary>
        public static bool IsWifi => Shared.Net.NetWiFi.PhoneAddress != "127.0.0.1";
        /// <summary>The running activity (set when BaseActivity is created).</summary>
        public static Android.App.Activity Activity;

        /// <summary>The root view; pages are its children.</summary>
        public static FrameLayout MainPage { get; } = new FrameLayout { Width = 1080, Height = 1920 };

        public static int GetRealWidth(int width)
        {
            return width * CurrentWidth / DesignWidth;
        }

        public static int GetRealHeight(int height)
        {
            return height * CurrentHeight / DesignHeight;
        }

        /// <summary>The smaller of the two scales.</summary>
        public static int GetMinReal(int size)
        {
            return Math.Min(GetRealWidth(size), GetRealHeight(size));
        }

        /// <summary>The mean of the two scales.</summary>
        public static int GetMinRealAverage(int size)
        {
            return (GetRealWidth(size) + GetRealHeight(size)) / 2;
        }

        /// <summary>Queues the action to the UI thread.</summary>
        public static void RunOnMainThread(Action action)
        {
            if (action != null)
                mainThreadActions.Enqueue(action);
        }

        /// <summary>Host hook: runs the queued UI actions (and those they queue) on the calling thread; returns how many ran.</summary>
        public static int RunMainThreadActions()
        {
            int count = 0;
            while (mainThreadActions.TryDequeue(out var action))
            {
                action();
                count++;
            }
            return count;
        }

        public static void SetStatusBarTextBlack(bool black)
        {
        }

        /// <summary>Raised with (longitude, latitude) when the location service has a fix.</summary>
        public static Action<double, double> LocationAction;
        static bool locationServiceRunning;

        /// <summary>Starts the location service: from now on each fix the phone gets is raised through LocationAction.</summary>
        public static void StartGPSLocationService()
        {
            locationServiceRunning = true;
        }

        public static void StopGPSLocationService()
        {
            locationServiceRunning = false;
        }

        /// <summary>Host hook: the phone gets a fix; raised through LocationAction while the service runs. True when it was raised.</summary>
        public static bool ReportLocation(double longitude, double latitude)
        {
            if (!locationServiceRunning)
                return false;
            LocationAction?.Invoke(longitude, latitude);
            return true;
        }
    }

    /// <summary>The app's strings, read from the language file that the app ships (id=text lines).</summary>
    public static class Language
    {
        static Dictionary<int, string> strings;

        public static string CurrentLanguage = "Chinese";

        /// <summary>The text of the id; empty when the file has no line for it.</summary>
        public static string StringByID(int id)
        {
            if (strings == null)
                strings = Load();
            return strings.TryGetValue(id, out var text) ? text : string.Empty;
        }

        /// <summary>The file is the app's embedded resource ending in "Language.ini".</summary>
        static Dictionary<int, string> Load()
        {
            var result = new Dictionary<int, string>();
            var assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            try { assemblies.Add(Assembly.Load("Shared")); } catch { }
            foreach (var assembly in assemblies)
            {
                if (assembly.IsDynamic)
                    continue;
                foreach (var name in assembly.GetManifestResourceNames())
                {
                    if (!name.EndsWith("Language.ini", StringComparison.Ordinal))
                        continue;
                    using (var reader = new StreamReader(assembly.GetManifestResourceStream(name)))
                    {
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            int i = line.IndexOf('=');
                            if (i > 0 && int.TryParse(line.Substring(0, i).Trim(), out int id))
                                result[id] = line.Substring(i + 1);
                        }
                    }
                    return result;
                }
            }
            return result;
        }
    }

    /// <summary>The app's Android activity: the actions the app sets and the permission requests.</summary>
    public class BaseActivity : Android.App.Activity
    {
        /// <summary>Set by the app: run when the activity is created, then RefreshUIAction shows the first page.</summary>
        public static Action<BaseActivity, Android.App.Application> OnCreateActoin;
        public static bool KeepScreenON;
        public static bool IsHideVirualButtons;
        public static DateTime VerifyDateTime;
        public static Action BackKeyAction;
        public static Action<BaseActivity> RefreshUIAction;
        public static Action<int> NetworkStateChanged;
        public static Action<BaseActivity> OnDestroyAction;

        /// <summary>Host hook: starts the activity as the phone would (OnCreate).</summary>
        public void Start(Android.App.Application application)
        {
            Application = application;
            OnCreate(null);
        }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Shared.Application.Activity = this;
            OnCreateActoin?.Invoke(this, Application);
            RefreshUIAction?.Invoke(this);
        }

        /// <summary>The phone's back key.</summary>
        public override void OnBackPressed()
        {
            BackKeyAction?.Invoke();
        }

        protected override void OnDestroy()
        {
            OnDestroyAction?.Invoke(this);
        }

        /// <summary>The stand-in's phone grants every permission.</summary>
        public void SetPermission(Action<bool> action, string permission)
        {
            action?.Invoke(true);
        }

        public void SetGPSLocationPermission(Action<bool> action)
        {
            action?.Invoke(true);
        }

        public void SetCamera(Action<bool> action)
        {
            action?.Invoke(true);
        }

        public void AudioRecord(Action<bool> action)
        {
            action?.Invoke(true);
        }
    }

    /// <summary>Platform helpers.</summary>
    public static class RENVETOUtils
    {
        public const int RectCornerTopLeft = 1;
        public const int RectCornerTopRight = 2;
        public const int RectCornerBottomLeft = 4;
        public const int RectCornerBottomRight = 8;

        public static void SetAuthoritiesName(string name)
        {
        }

        /// <summary>No other app is installed on the stand-in's phone.</summary>
        public static bool OpenAppWithPackageName(string packageName)
        {
            return false;
        }

        public static void OpenUrl(string url)
        {
        }
    }

    /// <summary>Opens a system screen by its action name (the stand-in's phone has none to show).</summary>
    public static class CommonClass
    {
        public static void OpenAction(string action)
        {
        }
    }

    /// <summary>The fingerprint reader: the stand-in's phone has none.</summary>
    public class TouchIDUtils
    {
        public enum TouchIDSupperType
        {
            NotSupportType,
            TouchIDType,
            Supper,
        }

        public enum TouchIDState
        {
            Success,
            Failed,
            BesidePsw,
        }

        public static TouchIDUtils Instance { get; } = new TouchIDUtils();

        /// <summary>Raised with the result of a fingerprint prompt.</summary>
        public Action<object, TouchIDState> OnRENVETOTouchIDStateBackEvent;

        public static TouchIDSupperType getTouchIDSupperType()
        {
            return TouchIDSupperType.NotSupportType;
        }

        public void showTouchIDWithDescribe(string title = null, string describe = null)
        {
        }
    }
}
