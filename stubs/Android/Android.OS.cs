// Stand-in for Mono.Android: android.os (Bundle holding its data, Build, Process, Environment, Parcel); no Java VM.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    /// <summary>A key/value store, as Android's Bundle.</summary>
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> map = new Dictionary<string, object>();

        public Bundle() { }
        public Bundle(Bundle b) { PutAll(b); }

        public void PutAll(Bundle bundle) { if (bundle != null) foreach (var kv in bundle.map) map[kv.Key] = kv.Value; }
        public void PutString(string key, string value) { map[key] = value; }
        public void PutInt(string key, int value) { map[key] = value; }
        public void PutBoolean(string key, bool value) { map[key] = value; }
        public string GetString(string key) => map.TryGetValue(key, out var v) ? v as string : null;
        public int GetInt(string key, int defaultValue = 0) => map.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public bool GetBoolean(string key, bool defaultValue = false) => map.TryGetValue(key, out var v) && v is bool b ? b : defaultValue;
    }

    public enum BuildVersionCodes
    {
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
    }

    /// <summary>The device this stand-in plays: a phone on Android 10.</summary>
    public static class Build
    {
        public static string Manufacturer => "Stand-in";
        public static string Model => "net10.0";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Q;
        }
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;
    }

    public static class Environment
    {
        public static string DirectoryPictures => "Pictures";
        /// <summary>
        /// The path is the type name joined to the host's temp folder, for example Pictures under
        /// it, not Android's shared storage.
        /// </summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) =>
            new Java.IO.File(System.IO.Path.Combine(System.IO.Path.GetTempPath(), type));
    }

    [Flags]
    public enum ParcelableWriteFlags
    {
        None = 0,
        ReturnValue = 1,
    }

    public sealed class Parcel : Java.Lang.Object { }

    public interface IParcelable : IJavaObject
    {
        int DescribeContents();
        void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
    }

    public interface IParcelableCreator : IJavaObject { }
}
