// Stand-in for Mono.Android: java.io (File over the local file system, Serializable); no Java VM.
using System;
using Android.Runtime;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string pathname) { AbsolutePath = System.IO.Path.GetFullPath(pathname); }
        public string AbsolutePath { get; }
        public string Path => AbsolutePath;
    }

    public interface ISerializable : IJavaObject { }
}
