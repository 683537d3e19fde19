// Stand-in for Mono.Android: Java.Interop (JNI peer plumbing of the generated bindings); no Java VM, calls return defaults.
using System;
using Android.Runtime;

namespace Java.Interop
{
    public interface IJavaPeerable : IDisposable
    {
        JniObjectReference PeerReference { get; }
        JniPeerMembers JniPeerMembers { get; }
    }

    public struct JniObjectReference
    {
        public IntPtr Handle { get; }
        public bool IsValid => Handle != IntPtr.Zero;
        public JniObjectReference(IntPtr handle) { Handle = handle; }
    }

    /// <summary>
    /// The real struct is a JNI jvalue whose fields all share one slot. Here each kind of value
    /// sits in its own field, and nothing in this stub reads them back.
    /// </summary>
    public struct JniArgumentValue
    {
        readonly IntPtr l;
        readonly long j;
        readonly double d;
        public JniArgumentValue(bool value) : this() { j = value ? 1 : 0; }
        public JniArgumentValue(sbyte value) : this() { j = value; }
        public JniArgumentValue(char value) : this() { j = value; }
        public JniArgumentValue(short value) : this() { j = value; }
        public JniArgumentValue(int value) : this() { j = value; }
        public JniArgumentValue(long value) : this() { j = value; }
        public JniArgumentValue(float value) : this() { d = value; }
        public JniArgumentValue(double value) : this() { d = value; }
        public JniArgumentValue(IntPtr value) : this() { l = value; }
        public JniArgumentValue(JniObjectReference value) : this() { l = value.Handle; }
        public JniArgumentValue(IJavaPeerable value) : this() { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }
    }

    /// <summary>The Java class's members; with no VM every call returns the default.</summary>
    public class JniPeerMembers
    {
        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            ManagedPeerType = managedPeerType;
            JniPeerType = new JniType(jniPeerTypeName);
            InstanceMethods = new JniInstanceMethods();
            InstanceFields = new JniInstanceFields();
            StaticMethods = new JniStaticMethods();
            StaticFields = new JniStaticFields();
        }
        public Type ManagedPeerType { get; }
        public JniType JniPeerType { get; }
        public JniInstanceMethods InstanceMethods { get; }
        public JniInstanceFields InstanceFields { get; }
        public JniStaticMethods StaticMethods { get; }
        public JniStaticFields StaticFields { get; }

        public unsafe sealed class JniInstanceMethods
        {
            /// <summary>
            /// StartCreateInstance returns an invalid reference (IsValid false), where the real
            /// call creates the Java object, so no Java object is made.
            /// </summary>
            public JniObjectReference StartCreateInstance(string signature, Type declaringType, JniArgumentValue* parameters) => default;
            public void FinishCreateInstance(string signature, IJavaPeerable self, JniArgumentValue* parameters) { }
            public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
            public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
            public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
            public float InvokeVirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
            public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
            public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { }
            public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => false;
            public int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
            public float InvokeNonvirtualSingleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => 0;
            public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
        }

        public sealed class JniInstanceFields
        {
            public bool GetBooleanValue(string encodedMember, IJavaPeerable self) => false;
            public int GetInt32Value(string encodedMember, IJavaPeerable self) => 0;
            public long GetInt64Value(string encodedMember, IJavaPeerable self) => 0;
            public float GetSingleValue(string encodedMember, IJavaPeerable self) => 0;
            public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => default;
            /// <summary>
            /// Each SetValue here, and in JniStaticFields, discards its value, so reading the field
            /// back gives false, zero or default, unlike a real Java field.
            /// </summary>
            public void SetValue(string encodedMember, IJavaPeerable self, bool value) { }
            public void SetValue(string encodedMember, IJavaPeerable self, int value) { }
            public void SetValue(string encodedMember, IJavaPeerable self, long value) { }
            public void SetValue(string encodedMember, IJavaPeerable self, float value) { }
            public void SetValue(string encodedMember, IJavaPeerable self, double value) { }
            public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) { }
        }

        public unsafe sealed class JniStaticMethods
        {
            public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => 0;
            public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => default;
        }

        public sealed class JniStaticFields
        {
            public bool GetBooleanValue(string encodedMember) => false;
            public int GetInt32Value(string encodedMember) => 0;
            public float GetSingleValue(string encodedMember) => 0;
            public double GetDoubleValue(string encodedMember) => 0;
            public JniObjectReference GetObjectValue(string encodedMember) => default;
            public void SetValue(string encodedMember, bool value) { }
            public void SetValue(string encodedMember, int value) { }
            public void SetValue(string encodedMember, float value) { }
            public void SetValue(string encodedMember, double value) { }
            public void SetValue(string encodedMember, JniObjectReference value) { }
        }
    }

    public sealed class JniType
    {
        /// <summary>
        /// Only the name is kept; the real JniType looks the class up through JNI and fails when it
        /// is missing. PeerReference here is always invalid.
        /// </summary>
        public JniType(string name) { Name = name; }
        public string Name { get; }
        public JniObjectReference PeerReference => default;
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
    public sealed class JavaTypeParametersAttribute : Attribute
    {
        public JavaTypeParametersAttribute(string[] typeParameters) { }
    }

    /// <summary>Adds/removes a C# event handler on the listener object that backs a Java listener.</summary>
    public static class EventHelper
    {
        public static void AddEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor> creator, Action<TInterface> setListener, Action<TImplementor> add)
            where TImplementor : Java.Lang.Object, TInterface
        {
            TImplementor impl = null;
            if (implementor == null || !(implementor.Target is TImplementor))
            {
                impl = creator();
                implementor = new WeakReference(impl, true);
                setListener(impl);
            }
            add(impl ?? (TImplementor)implementor.Target);
        }

        public static void RemoveEventHandler<TInterface, TImplementor>(ref WeakReference implementor, Func<TImplementor, bool> empty, Action<TInterface> unsetListener, Action<TImplementor> remove)
            where TImplementor : Java.Lang.Object, TInterface
        {
            var impl = implementor?.Target as TImplementor;
            if (impl == null) return;
            remove(impl);
            if (empty(impl))
            {
                unsetListener(impl);
                implementor = null;
                impl.Dispose();
            }
        }
    }

    /// <summary>Java class name to managed type lookups of the bindings' package tables.</summary>
    public static class TypeManager
    {
        static readonly System.Collections.Generic.List<(string prefix, Converter<string, Type> lookup)> packages = new System.Collections.Generic.List<(string, Converter<string, Type>)>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            for (int i = 0; i < packages.Length; i++)
                TypeManager.packages.Add((packages[i], lookups[i]));
        }

        /// <summary>Finds "javaType:ManagedType" in the mappings and returns the managed name, or null.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            foreach (var m in mappings)
            {
                int c = m.IndexOf(':');
                if (c == javaType.Length && string.CompareOrdinal(m, 0, javaType, 0, c) == 0)
                    return m.Substring(c + 1);
            }
            return null;
        }
    }
}
