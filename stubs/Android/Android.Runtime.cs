// Stand-in for Mono.Android: Android.Runtime (Register attributes, JNIEnv, JValue, Java collections) and Xamarin.Android.AndroidResource; no Java VM, JNI calls return defaults.
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
        TransferGlobalRef = 2,
        DoNotRegister = 16,
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public RegisterAttribute(string name, string signature, string connector) : this(name) { Signature = signature; Connector = connector; }
        public string Name { get; }
        public string Signature { get; set; }
        public string Connector { get; set; }
        public bool DoNotGenerateAcw { get; set; }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumerableAttribute : Attribute
    {
        public GeneratedEnumerableAttribute() { }
        public GeneratedEnumerableAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = true)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType) { }
        /// <summary>
        /// isInterface is dropped and not passed on to the base members.
        /// </summary>
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface) : base(jniPeerTypeName, managedPeerType) { }
    }

    public struct JValue
    {
        readonly IntPtr l;
        readonly long j;
        readonly double d;
        public static JValue Zero = default;
        public JValue(bool value) : this() { j = value ? 1 : 0; }
        public JValue(int value) : this() { j = value; }
        public JValue(long value) : this() { j = value; }
        public JValue(float value) : this() { d = value; }
        public JValue(double value) : this() { d = value; }
        public JValue(IntPtr value) : this() { l = value; }
        public JValue(IJavaObject value) : this() { l = value == null ? IntPtr.Zero : value.Handle; }
    }

    /// <summary>JNI entry points; with no VM every handle is IntPtr.Zero and every value the default.</summary>
    public static unsafe class JNIEnv
    {
        public static IntPtr FindClass(string classname) => IntPtr.Zero;
        /// <summary>
        /// The cache is returned as given, with no lookup and no store. A cache that starts at
        /// IntPtr.Zero stays zero, whereas Android finds the class and fills the cache.
        /// </summary>
        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle) => cachedJniClassHandle;
        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) => IntPtr.Zero;
        public static IntPtr GetObjectClass(IntPtr jobject) => IntPtr.Zero;
        public static string GetClassNameFromInstance(IntPtr jobject) => null;
        /// <summary>
        /// The name is built only from the managed full name, with dots turned into slashes, so any
        /// Register attribute name is ignored. Nested types keep their '+' separator.
        /// </summary>
        public static string GetJniName(Type type) => type?.FullName?.Replace('.', '/');
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz) => false;
        /// <summary>
        /// No new reference is made; the same handle comes back, so it always equals its argument.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr jobject) => jobject;
        public static void DeleteGlobalRef(IntPtr jobject) { }
        public static void DeleteLocalRef(IntPtr jobject) { }
        public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, params JValue[] constructorParameters) => IntPtr.Zero;
        public static IntPtr StartCreateInstance(IntPtr jniClass, string jniCtorSignature, params JValue[] constructorParameters) => IntPtr.Zero;
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters) => IntPtr.Zero;
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) { }
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) { }
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { }
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) => false;
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => false;
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) => 0;
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod) => 0;
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => 0;
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) => IntPtr.Zero;
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
        public static string GetString(IntPtr value, JniHandleOwnership transfer) => null;
        public static IntPtr NewString(string text) => IntPtr.Zero;
        public static IntPtr ToLocalJniHandle(IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
        public static IntPtr NewArray<T>(T[] array) => IntPtr.Zero;
        public static IntPtr NewArray(Array array, Type elementType) => IntPtr.Zero;
        public static void CopyArray<T>(T[] src, IntPtr dest) { }
        public static void CopyArray<T>(IntPtr src, T[] dest) { }
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type) => null;
        public static T[] GetArray<T>(IntPtr array_ptr) => null;
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// The delegate comes back unwrapped, so an exception thrown in it is not caught and
        /// marshalled as Xamarin.Android's wrapper does.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg) => dlg;
    }

    public class JavaList : ArrayList
    {
        public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
        public static IntPtr ToLocalJniHandle(IList items) => IntPtr.Zero;
    }

    public class JavaList<T> : List<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
        public static IntPtr ToLocalJniHandle(IList<T> items) => IntPtr.Zero;
    }

    public class JavaArray<T> : List<T>
    {
        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer) => null;
        public static IntPtr ToLocalJniHandle(IList<T> value) => IntPtr.Zero;
    }
}

namespace Xamarin.Android
{
    /// <summary>Resource designer hook of Xamarin.Android's build; the stand-in has no resources to generate.</summary>
    public static class AndroidResource
    {
        public static void EnsureResourceGenerationWasDone() { }
    }
}
