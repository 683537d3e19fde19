/*
 * Wraps a Java object of class blufi/melsarel/params/BlufiConfigureParams so managed code can read
 * and write its settings: an operating mode, soft AP channel, connection limit, security, SSID and
 * password, and station BSSID, password and SSID bytes. Each property or method forwards to the
 * matching Java getter or setter through JNI, looked up in the shared _members table by name and
 * signature. Calls also run the other way: each Register attribute names a handler factory whose
 * cached delegate lets Java reach an n_ callback, which finds the managed peer and calls the
 * virtual member, so managed overrides take effect. Strings and byte arrays are converted at every
 * crossing, and temporary local references are released afterwards.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Blufi.Melsarel.Params
{
	// Metadata.xml XPath class reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']"
	[global::Android.Runtime.Register ("blufi/melsarel/params/BlufiConfigureParams", DoNotGenerateAcw=true)]
	public class BlufiConfigureParams : global::Java.Lang.Object, global::Java.IO.ISerializable {

		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared _members, for other code in the
		/// assembly that needs the class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base the member table it uses to look up and invoke this
		/// class's Java methods.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and the managed type this wrapper
		/// is bound to; both come from _members, so they always describe the same pair.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance; transfer tells whether the new wrapper takes over
		/// javaReference or leaves it with the caller.
		/// </summary>
		protected BlufiConfigureParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/constructor[@name='BlufiConfigureParams' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BlufiConfigureParams () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor has already run with a zero handle; if a handle is set by now,
			// the Java object already exists (for example when Java itself created it), so a
			// second one is not made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() instead of a fixed class means a managed subclass gets an
				// instance of its own Java class, built through the no-argument ()V constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// The handle must be attached before FinishCreateInstance, which runs the Java
				// constructor on this already-bound object; TransferLocalRef hands the local
				// reference to the wrapper.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for Java-to-managed calls of getOpMode; it stays null until the handler
		/// below is first requested.
		/// </summary>
		static Delegate cb_getOpMode;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on the OpMode getter; it builds the delegate on the
		/// first request and returns that same delegate on every later one.
		/// </summary>
		static Delegate GetGetOpModeHandler ()
		{
			if (cb_getOpMode == null)
				cb_getOpMode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetOpMode);
			return cb_getOpMode;
		}

		/// <summary>
		/// Entry point used when Java calls getOpMode on an object whose peer is a managed
		/// instance.
		/// </summary>
		static int n_GetOpMode (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this belongs to the Java caller; the lookup yields the
			// managed peer bound to that object.
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Going through the virtual property lets a managed override supply the value.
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
		/// Setter counterpart; p0 is the int that Java passed to setOpMode.
		/// </summary>
		static void n_SetOpMode_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OpMode = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/method[@name='getOpMode' and count(parameter)=0]"
		public virtual unsafe int OpMode {
			// Each read crosses into Java and nothing is cached here, so two reads can differ if
			// the Java object changed in between.
			[Register ("getOpMode", "()I", "GetGetOpModeHandler")]
			get {
				try {
					// The key "getOpMode.()I" joins the Java method name with its JNI signature
					// (no arguments, int result); the virtual invoke lets a Java subclass override
					// apply.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getOpMode.()I", this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setOpMode", "(I)V", "GetSetOpMode_IHandler")]
			set {
				try {
					// One stack slot for the single int argument; stackalloc memory goes away when
					// the setter returns, so the finally has nothing to release.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// "(I)V" means one int argument and no result.
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setOpMode.(I)V", this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same callback pattern as OpMode, for getSoftAPChannel; the int crosses JNI unchanged in
		/// both directions.
		/// </summary>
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
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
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
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SoftAPChannel = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/method[@name='getSoftAPChannel' and count(parameter)=0]"
		public virtual unsafe int SoftAPChannel {
			[Register ("getSoftAPChannel", "()I", "GetGetSoftAPChannelHandler")]
			get {
				try {
					// This wrapper applies no range check, so whatever int the Java getter returns
					// is handed back as is.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getSoftAPChannel.()I", this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setSoftAPChannel", "(I)V", "GetSetSoftAPChannel_IHandler")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setSoftAPChannel.(I)V", this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same pattern for the connection limit getter and setter.
		/// </summary>
		static Delegate cb_getSoftAPMaxConnection;
#pragma warning disable 0169
		static Delegate GetGetSoftAPMaxConnectionHandler ()
		{
			if (cb_getSoftAPMaxConnection == null)
				cb_getSoftAPMaxConnection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetSoftAPMaxConnection);
			return cb_getSoftAPMaxConnection;
		}

		static int n_GetSoftAPMaxConnection (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SoftAPMaxConnection;
		}
#pragma warning restore 0169

		static Delegate cb_setSoftAPMaxConnection_I;
#pragma warning disable 0169
		static Delegate GetSetSoftAPMaxConnection_IHandler ()
		{
			if (cb_setSoftAPMaxConnection_I == null)
				cb_setSoftAPMaxConnection_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSoftAPMaxConnection_I);
			return cb_setSoftAPMaxConnection_I;
		}

		static void n_SetSoftAPMaxConnection_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SoftAPMaxConnection = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/method[@name='getSoftAPMaxConnection' and count(parameter)=0]"
		public virtual unsafe int SoftAPMaxConnection {
			[Register ("getSoftAPMaxConnection", "()I", "GetGetSoftAPMaxConnectionHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getSoftAPMaxConnection.()I", this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setSoftAPMaxConnection", "(I)V", "GetSetSoftAPMaxConnection_IHandler")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					// The value reaches Java unchanged; any limit on it is left to the Java side.
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setSoftAPMaxConnection.(I)V", this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Callback delegate for getSoftAPPassword; the SoftAPPassword property has only a getter,
		/// and writes go through SetSoftAPPAssword below.
		/// </summary>
		static Delegate cb_getSoftAPPassword;
#pragma warning disable 0169
		static Delegate GetGetSoftAPPasswordHandler ()
		{
			if (cb_getSoftAPPassword == null)
				cb_getSoftAPPassword = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSoftAPPassword);
			return cb_getSoftAPPassword;
		}

		static IntPtr n_GetSoftAPPassword (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewString makes a fresh Java string as a local reference, which is returned to the
			// Java caller.
			return JNIEnv.NewString (__this.SoftAPPassword);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/method[@name='getSoftAPPassword' and count(parameter)=0]"
		public virtual unsafe string? SoftAPPassword {
			[Register ("getSoftAPPassword", "()Ljava/lang/String;", "GetGetSoftAPPasswordHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSoftAPPassword.()Ljava/lang/String;", this, null);
					// TransferLocalRef lets GetString release the local reference Java returned
					// once its text is in a managed string; a null Java string yields null, hence
					// string?.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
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
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.SoftAPSSID);
		}
#pragma warning restore 0169

		/// <summary>
		/// Callback delegate for Java calls of setSoftAPSSID.
		/// </summary>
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
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer: the string reference is the Java caller's argument, so it is read
			// here without being freed.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SoftAPSSID = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/method[@name='getSoftAPSSID' and count(parameter)=0]"
		public virtual unsafe string? SoftAPSSID {
			[Register ("getSoftAPSSID", "()Ljava/lang/String;", "GetGetSoftAPSSIDHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSoftAPSSID.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setSoftAPSSID", "(Ljava/lang/String;)V", "GetSetSoftAPSSID_Ljava_lang_String_Handler")]
			set {
				// The Java string is made before the try, so the finally only ever deletes a
				// reference that was created.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setSoftAPSSID.(Ljava/lang/String;)V", this, __args);
				} finally {
					// Deleting the local reference in the finally, even when the Java call throws,
					// keeps the JNI local reference table from filling up when setters run in a
					// loop.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same int pattern as OpMode, for the soft AP security value.
		/// </summary>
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
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.SoftAPSecurity;
		}
#pragma warning restore 0169

		static Delegate cb_setSoftAPSecurity_I;
#pragma warning disable 0169
		static Delegate GetSetSoftAPSecurity_IHandler ()
		{
			if (cb_setSoftAPSecurity_I == null)
				cb_setSoftAPSecurity_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetSoftAPSecurity_I);
			return cb_setSoftAPSecurity_I;
		}

		static void n_SetSoftAPSecurity_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SoftAPSecurity = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/method[@name='getSoftAPSecurity' and count(parameter)=0]"
		public virtual unsafe int SoftAPSecurity {
			[Register ("getSoftAPSecurity", "()I", "GetGetSoftAPSecurityHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("getSoftAPSecurity.()I", this, null);
					return __rm;
				} finally {
				}
			}
			[Register ("setSoftAPSecurity", "(I)V", "GetSetSoftAPSecurity_IHandler")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setSoftAPSecurity.(I)V", this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same string pattern as SoftAPSSID, for the station BSSID.
		/// </summary>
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
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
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
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StaBSSID = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/method[@name='getStaBSSID' and count(parameter)=0]"
		public virtual unsafe string? StaBSSID {
			[Register ("getStaBSSID", "()Ljava/lang/String;", "GetGetStaBSSIDHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getStaBSSID.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setStaBSSID", "(Ljava/lang/String;)V", "GetSetStaBSSID_Ljava_lang_String_Handler")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setStaBSSID.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Same string pattern, for the station password.
		/// </summary>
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
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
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
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StaPassword = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/method[@name='getStaPassword' and count(parameter)=0]"
		public virtual unsafe string? StaPassword {
			[Register ("getStaPassword", "()Ljava/lang/String;", "GetGetStaPasswordHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getStaPassword.()Ljava/lang/String;", this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[Register ("setStaPassword", "(Ljava/lang/String;)V", "GetSetStaPassword_Ljava_lang_String_Handler")]
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setStaPassword.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Callback delegate for getStaSSIDBytes, which returns the station SSID as raw bytes
		/// rather than a string.
		/// </summary>
		static Delegate cb_getStaSSIDBytes;
#pragma warning disable 0169
		static Delegate GetGetStaSSIDBytesHandler ()
		{
			if (cb_getStaSSIDBytes == null)
				cb_getStaSSIDBytes = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetStaSSIDBytes);
			return cb_getStaSSIDBytes;
		}

		static IntPtr n_GetStaSSIDBytes (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// NewArray turns the managed result into a new Java byte[] that is returned to the
			// Java caller.
			return JNIEnv.NewArray (__this.GetStaSSIDBytes ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/method[@name='getStaSSIDBytes' and count(parameter)=0]"
		[Register ("getStaSSIDBytes", "()[B", "GetGetStaSSIDBytesHandler")]
		public virtual unsafe byte[]? GetStaSSIDBytes ()
		{
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getStaSSIDBytes.()[B", this, null);
				// GetArray turns the Java byte[] into a managed byte[], and TransferLocalRef
				// releases the Java reference afterwards; a null Java array gives null.
				return (byte[]?) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			} finally {
			}
		}

		/// <summary>
		/// Callback delegate for setSoftAPPAssword; the handler name, the Register name and the
		/// invoke key all use this exact spelling so they match the Java method.
		/// </summary>
		static Delegate cb_setSoftAPPAssword_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetSoftAPPAssword_Ljava_lang_String_Handler ()
		{
			if (cb_setSoftAPPAssword_Ljava_lang_String_ == null)
				cb_setSoftAPPAssword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSoftAPPAssword_Ljava_lang_String_);
			return cb_setSoftAPPAssword_Ljava_lang_String_;
		}

		static void n_SetSoftAPPAssword_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetSoftAPPAssword (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/method[@name='setSoftAPPAssword' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setSoftAPPAssword", "(Ljava/lang/String;)V", "GetSetSoftAPPAssword_Ljava_lang_String_Handler")]
		public virtual unsafe void SetSoftAPPAssword (string? p0)
		{
			// Same string-argument pattern as the SoftAPSSID setter: the Java string is made first
			// and deleted in the finally.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setSoftAPPAssword.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Callback delegate for Java calls of setStaSSIDBytes.
		/// </summary>
		static Delegate cb_setStaSSIDBytes_arrayB;
#pragma warning disable 0169
		static Delegate GetSetStaSSIDBytes_arrayBHandler ()
		{
			if (cb_setStaSSIDBytes_arrayB == null)
				cb_setStaSSIDBytes_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetStaSSIDBytes_arrayB);
			return cb_setStaSSIDBytes_arrayB;
		}

		static void n_SetStaSSIDBytes_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.Params.BlufiConfigureParams __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java caller's array is turned into a managed array before the managed method
			// sees it.
			byte[]? p0 = (byte[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.SetStaSSIDBytes (p0);
			// After the managed method returns, its edits to p0 are written back into the Java
			// caller's array, so Java sees them; if an override sets p0[0] to 7, the Java array's
			// first byte is 7 afterwards.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel.params']/class[@name='BlufiConfigureParams']/method[@name='setStaSSIDBytes' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("setStaSSIDBytes", "([B)V", "GetSetStaSSIDBytes_arrayBHandler")]
		public virtual unsafe void SetStaSSIDBytes (byte[]? p0)
		{
			// NewArray builds a Java byte[] holding p0's bytes for the call.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setStaSSIDBytes.([B)V", this, __args);
			} finally {
				// The cleanup is guarded because a null p0 has no array to copy back or release.
				if (p0 != null) {
					// Copies the Java array back into p0, so changes the Java method made are
					// visible to the managed caller: with p0 = {1, 2, 3}, if Java sets the first
					// byte to 9, p0 is {9, 2, 3} afterwards.
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		/// <summary>
		/// Shared member table built at type initialization from the JNI class name and the managed
		/// type; every member above resolves and caches its Java method IDs through it, keyed by
		/// "name.signature".
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/params/BlufiConfigureParams", typeof (BlufiConfigureParams));
	}
}
