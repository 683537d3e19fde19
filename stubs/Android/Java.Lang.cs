// Stand-in for Mono.Android: java.lang (Object, the peer base of every binding; Enum, Integer, Boolean, JavaSystem); no Java VM.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    public interface IObject : IJavaObject, IJavaPeerable { }

    /// <summary>Base of every bound Java class; holds no Java peer, its Handle stays IntPtr.Zero.</summary>
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IObject
    {
        IntPtr handle;
        public Object() { }
        public Object(IntPtr handle, JniHandleOwnership transfer) { this.handle = handle; }
        public IntPtr Handle => handle;
        public JniObjectReference PeerReference => new JniObjectReference(handle);
        public virtual JniPeerMembers JniPeerMembers => null;
        protected virtual IntPtr ThresholdClass => IntPtr.Zero;
        protected virtual Type ThresholdType => GetType();
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer) { handle = value; }
        /// <summary>
        /// Both GetObject overloads return null here, whatever the handle; the real method returns
        /// the managed wrapper for a non-zero handle.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;
        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => null;
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }
        protected virtual void Dispose(bool disposing) { }
    }

    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public sealed class Integer : Object { }

    public sealed class Boolean : Object { }

    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}
