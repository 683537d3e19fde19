// Stand-in for Mono.Android: android.content (Context, Intent holding its extras, BroadcastReceiver, IntentFilter); no Java VM.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    /// <summary>No system services run here: GetSystemService returns null, StartActivity/StartService start nothing.</summary>
    public class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";
        public const string NotificationService = "notification";

        public Context() { }
        public Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Resources Resources { get; } = new Resources();
        public virtual AssetManager Assets { get; } = new AssetManager();
        /// <summary>Only the activity manager is had (it lists this process as the app's); other services are null.</summary>
        public virtual Java.Lang.Object GetSystemService(string name) => name == ActivityService ? new Android.App.ActivityManager() : null;
        public virtual void StartActivity(Intent intent) { }
        public virtual ComponentName StartService(Intent service) => null;
        /// <summary>
        /// Any id gives 0, meaning transparent black; Android throws Resources.NotFoundException
        /// for an id it does not know.
        /// </summary>
        public int GetColor(int id) => 0;
    }

    public sealed class ComponentName : Java.Lang.Object { }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1,
        NewTask = 268435456,
    }

    /// <summary>Holds its action, flags, data and extras.</summary>
    public class Intent : Java.Lang.Object
    {
        public Intent() { }
        public Intent(string action) { Action = action; }
        /// <summary>
        /// Both arguments are ignored, so no target component is set; Android names the given class
        /// as the component to start.
        /// </summary>
        public Intent(Context packageContext, Type type) { }

        public string Action { get; set; }
        public ActivityFlags Flags { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        /// <summary>
        /// This is the intent's own bundle, so changing it changes the intent; Android's
        /// Intent.getExtras hands back a copy.
        /// </summary>
        public Bundle Extras { get; private set; }

        Bundle Ext => Extras ??= new Bundle();

        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent PutExtras(Bundle extras) { Ext.PutAll(extras); return this; }
        public Intent PutExtra(string name, string value) { Ext.PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { Ext.PutInt(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Ext.PutBoolean(name, value); return this; }
        public string GetStringExtra(string name) => Extras?.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => Extras == null ? defaultValue : Extras.GetInt(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => Extras == null ? defaultValue : Extras.GetBoolean(name, defaultValue);
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public BroadcastReceiver() { }
        public BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public string Name { get; set; }
        public bool Exported { get; set; }
        public bool Enabled { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }

    /// <summary>The app's assets are the files its assemblies embed (e.g. 002_Shared/Assets): Open finds one by file name.</summary>
    public sealed class AssetManager : Java.Lang.Object
    {
        public System.IO.Stream Open(string fileName)
        {
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.IsDynamic) continue;
                foreach (var name in asm.GetManifestResourceNames())
                {
                    // The first match wins, searching assemblies in load order. A fileName with a
                    // folder, such as "fonts/a.ttf", matches only a resource with that exact text,
                    // whereas Android resolves the path inside the assets folder.
                    if (name == fileName || name.EndsWith("." + fileName, StringComparison.Ordinal))
                        return asm.GetManifestResourceStream(name);
                }
            }
            // This is System.IO.FileNotFoundException, so a catch for
            // Java.IO.FileNotFoundException, which Android throws here, does not catch it.
            throw new System.IO.FileNotFoundException(fileName);
        }
    }
}
