// Stand-in for Mono.Android: android.net (Uri, ConnectivityManager, NetworkInfo); no Java VM.
using System;
using Android.Runtime;

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }
        /// <summary>
        /// The path is appended as is, with no percent-encoding, whereas Android encodes characters
        /// such as spaces.
        /// </summary>
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => text;
    }

    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1,
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo => null;
        public NetworkInfo GetNetworkInfo(ConnectivityType networkType) => null;
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsAvailable => false;
        public State GetState() => State.Disconnected;

        public sealed class State : Java.Lang.Object
        {
            public static readonly State Connected = new State();
            public static readonly State Disconnected = new State();
        }
    }
}

namespace Android.Net.Wifi
{
    public class WifiManager : Java.Lang.Object { }
}
