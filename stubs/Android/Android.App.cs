// Stand-in for Mono.Android: android.app (Activity, Application, Fragment, Dialog, managers) and Xamarin's manifest attributes; no Java VM.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Application : Context
    {
        public Application() { }
        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnCreate() { }
    }

    /// <summary>An activity with no screen: lifecycle methods are for the host to call; views are not inflated from layouts.</summary>
    public class Activity : Context
    {
        public Activity() { }
        public Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Intent Intent { get; set; } = new Intent();
        public Application Application { get; set; }
        public FragmentManager FragmentManager { get; } = new FragmentManager();
        public IWindowManager WindowManager { get; } = new WindowManagerImpl();
        public Window Window { get; } = new Window();

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }
        public virtual void OnBackPressed() { Finish(); }
        public virtual void Finish() { }
        public void SetContentView(int layoutResID) { }
        /// <summary>
        /// Always returns null in this stub. Android returns the view with that id from the
        /// activity's content view.
        /// </summary>
        public View FindViewById(int id) => null;
        public T FindViewById<T>(int id) where T : View => null;
        /// <summary>
        /// Runs the action at once on the calling thread. Android posts it to the UI thread when
        /// called from another thread.
        /// </summary>
        public void RunOnUiThread(Action action) { action(); }
    }

    public class Fragment : Java.Lang.Object
    {
        public Activity Activity { get; internal set; }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnDestroy() { }
    }

    public class FragmentManager : Java.Lang.Object
    {
        public FragmentTransaction BeginTransaction() => new FragmentTransaction();
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => this;
        public int Commit() => 0;
    }

    public class Dialog : Java.Lang.Object
    {
        public Dialog(Context context, int themeResId) { Context = context; }
        public Context Context { get; }
        public Window Window { get; } = new Window();
        public virtual void Create() { }
        public void Show() { }
        public void Dismiss() { }
        public void SetCanceledOnTouchOutside(bool cancel) { }
        public void SetContentView(int layoutResID) { }
        public View FindViewById(int id) => null;
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
    }

    public class NotificationManager : Java.Lang.Object { }

    public class ActivityManager : Java.Lang.Object
    {
        /// <summary>The one process here is the app's own.</summary>
        public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo>
        {
            new RunningAppProcessInfo { ProcessName = "com.telvoto.home", Pid = System.Environment.ProcessId },
        };

        public class RunningAppProcessInfo : Java.Lang.Object
        {
            public string ProcessName { get; set; }
            public int Pid { get; set; }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ApplicationAttribute : Attribute
    {
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Exported { get; set; }
        public string Theme { get; set; }
        public Android.Content.PM.LaunchMode LaunchMode { get; set; }
    }
}
