/*
 * Exposes a Java object of class blufi/melsarel/response/BlufiStatusResponse to C# as a managed
 * peer. Its properties and methods forward each read, write or call across JNI to the matching
 * Java member. Every managed member builds a key from the Java name and JNI signature, packs any
 * arguments into a stack array, and passes both to the shared static _members table, which
 * resolves and invokes the Java method. For calls coming from Java, each Java method has a static
 * n_ callback and a lazily cached delegate named in its Register attribute, so a managed
 * subclass's override can run. Strings cross as JNI local references that are converted and then
 * released.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Blufi.Melsarel.Response {
	[global::Android.Runtime.Register ("blufi/melsarel/response/BlufiStatusResponse", DoNotGenerateAcw=true)]
	public partial class BlufiStatusResponse : global::Java.Lang.Object {

		/// <summary>
		/// Comes from the shared _members table, so it is valid as soon as the type's static fields
		/// are initialized. The `new` modifier hides the inherited member of the same name, so code
		/// in this type gets this Java class and not the base Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the runtime this type's member table, so instance-method lookups made through the
		/// base class resolve against this Java class and reuse its cached method IDs.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {return _members;}
		}

		/// <summary>
		/// Together with ThresholdType, this gives the base class this type's Java class handle and
		/// managed type as a pair. The base class compares the pair with an instance's runtime type
		/// to tell an exact BlufiStatusResponse from a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Returns the type _members was built with, typeof(BlufiStatusResponse), and not
		/// GetType(), so the value stays the same in subclasses.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. With TransferLocalRef the peer keeps its own reference
		/// and releases the given local one. With DoNotTransfer the caller still owns it. The
		/// runtime uses this path when it surfaces a Java instance to C#.
		/// </summary>
		protected BlufiStatusResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java instance through its no-argument constructor, whose JNI signature is
		/// ()V. The base call passes IntPtr.Zero because no Java object exists yet at this point.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BlufiStatusResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// The handle can already be set when Java created the object first and the runtime is
			// now activating its managed peer. Creating another Java instance here would give one
			// peer two objects, so construction stops.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() lets a managed subclass get the Java class registered for that
				// subclass, so its overrides are reachable from Java. The order matters: SetHandle
				// adopts the returned local reference with TransferLocalRef, and only then can
				// FinishCreateInstance complete construction against the handle now on this.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of isStaConnectWifi. It stays null until
		/// the handler method below first runs.
		/// </summary>
		static Delegate cb_isStaConnectWifi;
#pragma warning disable 0169
		/// <summary>
		/// The getter's Register attribute names this method. The runtime calls it to get the
		/// delegate it binds as the native isStaConnectWifi of a managed subclass's Java class. The
		/// delegate is built once and reused, and the same pattern repeats for every member below.
		/// </summary>
		static Delegate GetIsStaConnectWifiHandler ()
		{
			if (cb_isStaConnectWifi == null)
				cb_isStaConnectWifi = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsStaConnectWifi);
			return cb_isStaConnectWifi;
		}

		/// <summary>
		/// Java hands over its own this reference, which belongs to the calling frame, so the peer
		/// is looked up with DoNotTransfer and the reference is not taken over. Reading the virtual
		/// property then runs a subclass override if one exists.
		/// </summary>
		static bool n_IsStaConnectWifi (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsStaConnectWifi;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only: no setter is registered, so this class never writes the value. ()Z means no
		/// arguments and a boolean result. Each read asks Java again and nothing is cached.
		/// </summary>
		public virtual unsafe bool IsStaConnectWifi {
			[global::Android.Runtime.Register ("isStaConnectWifi", "()Z", "GetIsStaConnectWifiHandler")]
			get {
				const string __id = "isStaConnectWifi.()Z";
				try {
					// The method ID is resolved from __id through _members. If this instance's
					// managed type is this class, the call is a virtual JNI call; for a subclass
					// it is a non-virtual call against this class. The non-virtual form keeps an
					// override that calls base from looping back into itself.
					bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getOpMode;
#pragma warning disable 0169
		static Delegate GetGetOpModeHandler ()
		{
			if (cb_getOpMode == null)
				cb_getOpMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOpMode);
			return cb_getOpMode;
		}

		/// <summary>
		/// Returns the int to Java unchanged, since a C# int and a JNI jint are both 32-bit signed.
		/// </summary>
		static int n_GetOpMode (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.OpMode;
		}
#pragma warning restore 0169

		static Delegate cb_setOpMode_I;
#pragma warning disable 0169
		static Delegate GetSetOpMode_IHandler ()
		{
			if (cb_setOpMode_I == null)
				cb_setOpMode_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetOpMode_I);
			return cb_setOpMode_I;
		}

		/// <summary>
		/// Java passes the new value as p0. Assigning it through the virtual property runs a
		/// subclass's setter override when there is one.
		/// </summary>
		static void n_SetOpMode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OpMode = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Stored only on the Java object: get calls getOpMode and set calls setOpMode, so a value
		/// set here reads back only if the Java setter keeps it. Any int passes through unchanged,
		/// with no range check in this class.
		/// </summary>
		public virtual unsafe int OpMode {
			[global::Android.Runtime.Register ("getOpMode", "()I", "GetGetOpModeHandler")]
			get {
				const string __id = "getOpMode.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setOpMode", "(I)V", "GetSetOpMode_IHandler")]
			set {
				const string __id = "setOpMode.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getSoftAPChannel;
#pragma warning disable 0169
		static Delegate GetGetSoftAPChannelHandler ()
		{
			if (cb_getSoftAPChannel == null)
				cb_getSoftAPChannel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSoftAPChannel);
			return cb_getSoftAPChannel;
		}

		static int n_GetSoftAPChannel (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same as n_GetOpMode: the property value goes back to Java as a plain int.
			return __this.SoftAPChannel;
		}
#pragma warning restore 0169

		static Delegate cb_setSoftAPChannel_I;
#pragma warning disable 0169
		static Delegate GetSetSoftAPChannel_IHandler ()
		{
			if (cb_setSoftAPChannel_I == null)
				cb_setSoftAPChannel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSoftAPChannel_I);
			return cb_setSoftAPChannel_I;
		}

		static void n_SetSoftAPChannel_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SoftAPChannel = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same int round trip as OpMode, through getSoftAPChannel and setSoftAPChannel. Nothing
		/// here checks the value against any range before it reaches Java.
		/// </summary>
		public virtual unsafe int SoftAPChannel {
			[global::Android.Runtime.Register ("getSoftAPChannel", "()I", "GetGetSoftAPChannelHandler")]
			get {
				const string __id = "getSoftAPChannel.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setSoftAPChannel", "(I)V", "GetSetSoftAPChannel_IHandler")]
			set {
				const string __id = "setSoftAPChannel.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getSoftAPConnectionCount;
#pragma warning disable 0169
		static Delegate GetGetSoftAPConnectionCountHandler ()
		{
			if (cb_getSoftAPConnectionCount == null)
				cb_getSoftAPConnectionCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSoftAPConnectionCount);
			return cb_getSoftAPConnectionCount;
		}

		static int n_GetSoftAPConnectionCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reading through the property means a subclass override decides what Java sees for
			// getSoftAPConnectionCount.
			return __this.SoftAPConnectionCount;
		}
#pragma warning restore 0169

		static Delegate cb_setSoftAPConnectionCount_I;
#pragma warning disable 0169
		static Delegate GetSetSoftAPConnectionCount_IHandler ()
		{
			if (cb_setSoftAPConnectionCount_I == null)
				cb_setSoftAPConnectionCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSoftAPConnectionCount_I);
			return cb_setSoftAPConnectionCount_I;
		}

		static void n_SetSoftAPConnectionCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SoftAPConnectionCount = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// This count and SoftAPMaxConnectionCount below are independent values as far as this
		/// class goes. Nothing here keeps the count at or below the maximum; setting the count to 5
		/// and the maximum to 3 sends both to Java as given.
		/// </summary>
		public virtual unsafe int SoftAPConnectionCount {
			[global::Android.Runtime.Register ("getSoftAPConnectionCount", "()I", "GetGetSoftAPConnectionCountHandler")]
			get {
				const string __id = "getSoftAPConnectionCount.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setSoftAPConnectionCount", "(I)V", "GetSetSoftAPConnectionCount_IHandler")]
			set {
				const string __id = "setSoftAPConnectionCount.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getSoftAPMaxConnectionCount;
#pragma warning disable 0169
		static Delegate GetGetSoftAPMaxConnectionCountHandler ()
		{
			if (cb_getSoftAPMaxConnectionCount == null)
				cb_getSoftAPMaxConnectionCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSoftAPMaxConnectionCount);
			return cb_getSoftAPMaxConnectionCount;
		}

		static int n_GetSoftAPMaxConnectionCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Like the other int getter callbacks, this needs no conversion on the way back to
			// Java.
			return __this.SoftAPMaxConnectionCount;
		}
#pragma warning restore 0169

		static Delegate cb_setSoftAPMaxConnectionCount_I;
#pragma warning disable 0169
		static Delegate GetSetSoftAPMaxConnectionCount_IHandler ()
		{
			if (cb_setSoftAPMaxConnectionCount_I == null)
				cb_setSoftAPMaxConnectionCount_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSoftAPMaxConnectionCount_I);
			return cb_setSoftAPMaxConnectionCount_I;
		}

		static void n_SetSoftAPMaxConnectionCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SoftAPMaxConnectionCount = p0;
		}
#pragma warning restore 0169

		public virtual unsafe int SoftAPMaxConnectionCount {
			[global::Android.Runtime.Register ("getSoftAPMaxConnectionCount", "()I", "GetGetSoftAPMaxConnectionCountHandler")]
			get {
				const string __id = "getSoftAPMaxConnectionCount.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}

			// Writes go straight to Java setSoftAPMaxConnectionCount. Zero or negative values are
			// passed on as given.
			[global::Android.Runtime.Register ("setSoftAPMaxConnectionCount", "(I)V", "GetSetSoftAPMaxConnectionCount_IHandler")]
			set {
				const string __id = "setSoftAPMaxConnectionCount.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getSoftAPPassword;
#pragma warning disable 0169
		static Delegate GetGetSoftAPPasswordHandler ()
		{
			if (cb_getSoftAPPassword == null)
				cb_getSoftAPPassword = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSoftAPPassword);
			return cb_getSoftAPPassword;
		}

		/// <summary>
		/// Converts the managed string into a new Java string and returns it as a local reference.
		/// The Java caller receives that reference, and JNI frees it when the native frame returns.
		/// </summary>
		static IntPtr n_GetSoftAPPassword (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SoftAPPassword);
		}
#pragma warning restore 0169

		static Delegate cb_setSoftAPPassword_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSoftAPPassword_Ljava_lang_String_Handler ()
		{
			if (cb_setSoftAPPassword_Ljava_lang_String_ == null)
				cb_setSoftAPPassword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSoftAPPassword_Ljava_lang_String_);
			return cb_setSoftAPPassword_Ljava_lang_String_;
		}

		static void n_SetSoftAPPassword_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The incoming string reference is only read (DoNotTransfer) because Java still owns
			// it. p0 is an independent .NET copy.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SoftAPPassword = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads convert the returned local reference to a .NET string and release it at once
		/// through TransferLocalRef, so repeated reads do not pile up local references.
		/// </summary>
		public virtual unsafe string SoftAPPassword {
			[global::Android.Runtime.Register ("getSoftAPPassword", "()Ljava/lang/String;", "GetGetSoftAPPasswordHandler")]
			get {
				const string __id = "getSoftAPPassword.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setSoftAPPassword", "(Ljava/lang/String;)V", "GetSetSoftAPPassword_Ljava_lang_String_Handler")]
			set {
				// The Java string is created before the try, so the finally deletes the local
				// reference whether or not setSoftAPPassword throws.
				IntPtr native_p0 = JNIEnv.NewString (value);
				const string __id = "setSoftAPPassword.(Ljava/lang/String;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static Delegate cb_getSoftAPSSID;
#pragma warning disable 0169
		static Delegate GetGetSoftAPSSIDHandler ()
		{
			if (cb_getSoftAPSSID == null)
				cb_getSoftAPSSID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSoftAPSSID);
			return cb_getSoftAPSSID;
		}

		static IntPtr n_GetSoftAPSSID (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same return path as n_GetSoftAPPassword: a fresh Java string made from the managed
			// property value.
			return JNIEnv.NewString (__this.SoftAPSSID);
		}
#pragma warning restore 0169

		static Delegate cb_setSoftAPSSID_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSoftAPSSID_Ljava_lang_String_Handler ()
		{
			if (cb_setSoftAPSSID_Ljava_lang_String_ == null)
				cb_setSoftAPSSID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSoftAPSSID_Ljava_lang_String_);
			return cb_setSoftAPSSID_Ljava_lang_String_;
		}

		static void n_SetSoftAPSSID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SoftAPSSID = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same marshaling as SoftAPPassword. Each get yields a new .NET string copy, so comparing
		/// two reads needs string equality rather than reference equality.
		/// </summary>
		public virtual unsafe string SoftAPSSID {
			[global::Android.Runtime.Register ("getSoftAPSSID", "()Ljava/lang/String;", "GetGetSoftAPSSIDHandler")]
			get {
				const string __id = "getSoftAPSSID.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setSoftAPSSID", "(Ljava/lang/String;)V", "GetSetSoftAPSSID_Ljava_lang_String_Handler")]
			set {
				IntPtr native_p0 = JNIEnv.NewString (value);
				const string __id = "setSoftAPSSID.(Ljava/lang/String;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static Delegate cb_getSoftAPSecurity;
#pragma warning disable 0169
		static Delegate GetGetSoftAPSecurityHandler ()
		{
			if (cb_getSoftAPSecurity == null)
				cb_getSoftAPSecurity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSoftAPSecurity);
			return cb_getSoftAPSecurity;
		}

		static int n_GetSoftAPSecurity (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SoftAPSecurity;
		}
#pragma warning restore 0169

		/// <summary>
		/// Has only a getter. The write side is the separate SetSoftAPSecrity method below, a Java
		/// method of its own, so a subclass that intercepts both must override this getter and that
		/// method.
		/// </summary>
		public virtual unsafe int SoftAPSecurity {
			[global::Android.Runtime.Register ("getSoftAPSecurity", "()I", "GetGetSoftAPSecurityHandler")]
			get {
				const string __id = "getSoftAPSecurity.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getStaBSSID;
#pragma warning disable 0169
		static Delegate GetGetStaBSSIDHandler ()
		{
			if (cb_getStaBSSID == null)
				cb_getStaBSSID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStaBSSID);
			return cb_getStaBSSID;
		}

		static IntPtr n_GetStaBSSID (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Whatever string the managed property returns, including an override's value, is what
			// Java receives for getStaBSSID.
			return JNIEnv.NewString (__this.StaBSSID);
		}
#pragma warning restore 0169

		static Delegate cb_setStaBSSID_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetStaBSSID_Ljava_lang_String_Handler ()
		{
			if (cb_setStaBSSID_Ljava_lang_String_ == null)
				cb_setStaBSSID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetStaBSSID_Ljava_lang_String_);
			return cb_setStaBSSID_Ljava_lang_String_;
		}

		static void n_SetStaBSSID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StaBSSID = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads and writes go to getStaBSSID and setStaBSSID. This class does no format checking,
		/// so any string passes through unchanged in both directions.
		/// </summary>
		public virtual unsafe string StaBSSID {
			[global::Android.Runtime.Register ("getStaBSSID", "()Ljava/lang/String;", "GetGetStaBSSIDHandler")]
			get {
				const string __id = "getStaBSSID.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setStaBSSID", "(Ljava/lang/String;)V", "GetSetStaBSSID_Ljava_lang_String_Handler")]
			set {
				IntPtr native_p0 = JNIEnv.NewString (value);
				const string __id = "setStaBSSID.(Ljava/lang/String;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Releasing the local reference here keeps the per-frame local reference table
					// from growing when the setter runs in a loop.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static Delegate cb_getStaConnectionStatus;
#pragma warning disable 0169
		static Delegate GetGetStaConnectionStatusHandler ()
		{
			if (cb_getStaConnectionStatus == null)
				cb_getStaConnectionStatus = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetStaConnectionStatus);
			return cb_getStaConnectionStatus;
		}

		static int n_GetStaConnectionStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the status int to Java as it stands. This class gives no meaning to
			// particular values.
			return __this.StaConnectionStatus;
		}
#pragma warning restore 0169

		static Delegate cb_setStaConnectionStatus_I;
#pragma warning disable 0169
		static Delegate GetSetStaConnectionStatus_IHandler ()
		{
			if (cb_setStaConnectionStatus_I == null)
				cb_setStaConnectionStatus_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetStaConnectionStatus_I);
			return cb_setStaConnectionStatus_I;
		}

		static void n_SetStaConnectionStatus_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StaConnectionStatus = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// A plain int read from and written to Java. Setting it changes only what the Java object
		/// holds; nothing in this class reacts to the change.
		/// </summary>
		public virtual unsafe int StaConnectionStatus {
			[global::Android.Runtime.Register ("getStaConnectionStatus", "()I", "GetGetStaConnectionStatusHandler")]
			get {
				const string __id = "getStaConnectionStatus.()I";
				try {
					int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setStaConnectionStatus", "(I)V", "GetSetStaConnectionStatus_IHandler")]
			set {
				const string __id = "setStaConnectionStatus.(I)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		static Delegate cb_getStaPassword;
#pragma warning disable 0169
		static Delegate GetGetStaPasswordHandler ()
		{
			if (cb_getStaPassword == null)
				cb_getStaPassword = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStaPassword);
			return cb_getStaPassword;
		}

		static IntPtr n_GetStaPassword (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed property is read on each Java call, so an override can supply a value
			// that differs from the Java body's.
			return JNIEnv.NewString (__this.StaPassword);
		}
#pragma warning restore 0169

		static Delegate cb_setStaPassword_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetStaPassword_Ljava_lang_String_Handler ()
		{
			if (cb_setStaPassword_Ljava_lang_String_ == null)
				cb_setStaPassword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetStaPassword_Ljava_lang_String_);
			return cb_setStaPassword_Ljava_lang_String_;
		}

		static void n_SetStaPassword_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StaPassword = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Both accessors cross JNI. With a subclass override in place, a Java call to
		/// getStaPassword runs n_GetStaPassword, which reads this property and so runs the override
		/// instead of the Java body.
		/// </summary>
		public virtual unsafe string StaPassword {
			[global::Android.Runtime.Register ("getStaPassword", "()Ljava/lang/String;", "GetGetStaPasswordHandler")]
			get {
				const string __id = "getStaPassword.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setStaPassword", "(Ljava/lang/String;)V", "GetSetStaPassword_Ljava_lang_String_Handler")]
			set {
				// As in the other string setters, the Java copy lives only for this call. The
				// finally block frees it right after setStaPassword returns or throws.
				IntPtr native_p0 = JNIEnv.NewString (value);
				const string __id = "setStaPassword.(Ljava/lang/String;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static Delegate cb_getStaSSID;
#pragma warning disable 0169
		static Delegate GetGetStaSSIDHandler ()
		{
			if (cb_getStaSSID == null)
				cb_getStaSSID = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStaSSID);
			return cb_getStaSSID;
		}

		static IntPtr n_GetStaSSID (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.StaSSID);
		}
#pragma warning restore 0169

		static Delegate cb_setStaSSID_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetStaSSID_Ljava_lang_String_Handler ()
		{
			if (cb_setStaSSID_Ljava_lang_String_ == null)
				cb_setStaSSID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetStaSSID_Ljava_lang_String_);
			return cb_setStaSSID_Ljava_lang_String_;
		}

		static void n_SetStaSSID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Path of a Java setStaSSID call on a subclass: Java passes a string reference, this
			// line copies it into a .NET string, and the next line assigns it through the virtual
			// property.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StaSSID = p0;
		}
#pragma warning restore 0169

		public virtual unsafe string StaSSID {
			[global::Android.Runtime.Register ("getStaSSID", "()Ljava/lang/String;", "GetGetStaSSIDHandler")]
			get {
				const string __id = "getStaSSID.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets GetString free the returned reference once the .NET
					// copy exists.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			[global::Android.Runtime.Register ("setStaSSID", "(Ljava/lang/String;)V", "GetSetStaSSID_Ljava_lang_String_Handler")]
			set {
				IntPtr native_p0 = JNIEnv.NewString (value);
				const string __id = "setStaSSID.(Ljava/lang/String;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		static Delegate cb_generateValidInfo;
#pragma warning disable 0169
		static Delegate GetGenerateValidInfoHandler ()
		{
			if (cb_generateValidInfo == null)
				cb_generateValidInfo = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GenerateValidInfo);
			return cb_generateValidInfo;
		}

		static IntPtr n_GenerateValidInfo (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// What a subclass's GenerateValidInfo override returns is what Java receives when it
			// calls generateValidInfo on that instance.
			return JNIEnv.NewString (__this.GenerateValidInfo ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java generateValidInfo, which takes no arguments and returns a string, and
		/// converts the result to .NET. The Java method alone decides the contents, and every call
		/// goes to Java again with nothing cached.
		/// </summary>
		[global::Android.Runtime.Register ("generateValidInfo", "()Ljava/lang/String;", "GetGenerateValidInfoHandler")]
		public virtual unsafe string GenerateValidInfo ()
		{
			const string __id = "generateValidInfo.()Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_setSoftAPSecrity_I;
#pragma warning disable 0169
		static Delegate GetSetSoftAPSecrity_IHandler ()
		{
			if (cb_setSoftAPSecrity_I == null)
				cb_setSoftAPSecrity_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSoftAPSecrity_I);
			return cb_setSoftAPSecrity_I;
		}

		static void n_SetSoftAPSecrity_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Blufi.Melsarel.Response.BlufiStatusResponse __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Response.BlufiStatusResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Routes a Java setSoftAPSecrity call to the virtual managed method, so a subclass
			// override runs in its place.
			__this.SetSoftAPSecrity (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends p0 to Java setSoftAPSecrity. SoftAPSecurity above reads the value back through a
		/// separate Java getter, so the two agree only as far as the Java side stores what it is
		/// given.
		/// </summary>
		[global::Android.Runtime.Register ("setSoftAPSecrity", "(I)V", "GetSetSoftAPSecrity_IHandler")]
		public virtual unsafe void SetSoftAPSecrity (int p0)
		{
			const string __id = "setSoftAPSecrity.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Shared member table keyed on the Java class name. It caches the class and method lookups
		/// for all members above. Each __id must be the Java name, a dot, and the JNI signature
		/// exactly as Java declares it, or resolution fails at the first call. Static
		/// initialization creates it before any static member such as class_ref is used.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/response/BlufiStatusResponse", typeof (BlufiStatusResponse));
	}
}
