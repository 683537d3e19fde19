/*
 * Exposes a Java scan-result object to .NET. Each property getter and setter calls the matching
 * Java method through JNI, keyed by name and signature. The static n_ callbacks let Java calls
 * reach overrides in managed subclasses, and the Get...Handler methods named in the Register
 * attributes supply those callbacks as delegates cached in the cb_ fields. One static
 * JniPeerMembers instance, bound to the Java class blufi/melsarel/response/BlufiScanResult, serves
 * every member.
 */
using Android.Runtime;
using System;
using Java.Interop;

namespace Blufi.Melsarel.Response
{
	[Register ("blufi/melsarel/response/BlufiScanResult", DoNotGenerateAcw = true)]
	public class BlufiScanResult : Java.Lang.Object
	{
		/// <summary>
		/// Mirrors the Java constant TYPE_WIFI, so managed code can use the value 1 without a JNI
		/// lookup.
		/// </summary>
		[Register ("TYPE_WIFI")]
		public const int TypeWifi = 1;

		/// <summary>
		/// Shared by all instances and static members: it ties the Java class name to this managed
		/// type and performs JNI lookups and calls keyed by "name.signature" strings.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/response/BlufiScanResult", typeof (BlufiScanResult));

		/// <summary>
		/// Delegate caches for Java-to-managed callbacks; each stays null until its handler method
		/// first runs, and is then reused.
		/// </summary>
		static Delegate cb_getRssi;
		static Delegate cb_setRssi_I;
		static Delegate cb_getSsid;
		static Delegate cb_setSsid_Ljava_lang_String_;
		static Delegate cb_getType;
		static Delegate cb_setType_I;

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when wrapping a Java object that already exists; transfer says whether this wrapper
		/// takes over the reference.
		/// </summary>
		protected BlufiScanResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe BlufiScanResult () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";
			// A non-zero Handle means a Java object is already attached to this wrapper, so no
			// second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance returns a local reference to the new Java object, and SetHandle
			// makes it this wrapper's handle. FinishCreateInstance then completes construction
			// with the same ()V signature; the handle must be set first because
			// FinishCreateInstance is passed this.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Returns the getRssi callback delegate, building it on the first call; Java reaches
		/// n_GetRssi through it.
		/// </summary>
		static Delegate GetGetRssiHandler ()
		{
			if (cb_getRssi == null)
				cb_getRssi = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRssi);
			return cb_getRssi;
		}

		/// <summary>
		/// Called from Java: finds the managed peer for native__this without taking ownership and
		/// reads its virtual Rssi, so a managed override is the one used.
		/// </summary>
		static int n_GetRssi (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<BlufiScanResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Rssi;
		}

		static Delegate GetSetRssi_IHandler ()
		{
			if (cb_setRssi_I == null)
				cb_setRssi_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetRssi_I);
			return cb_setRssi_I;
		}

		static void n_SetRssi_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = Java.Lang.Object.GetObject<BlufiScanResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Rssi = p0;
		}

		/// <summary>
		/// The getter and setter forward to Java getRssi/setRssi; the setter passes the int in a
		/// one-slot argument array on the stack.
		/// </summary>
		public virtual unsafe int Rssi {
			[Register ("getRssi", "()I", "GetGetRssiHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getRssi.()I", this, null);
			}
			[Register ("setRssi", "(I)V", "GetSetRssi_IHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setRssi.(I)V", this, __args);
			}
		}

		static Delegate GetGetSsidHandler ()
		{
			if (cb_getSsid == null)
				cb_getSsid = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSsid);
			return cb_getSsid;
		}

		/// <summary>
		/// The managed Ssid is turned into a new Java string handle returned to the Java caller.
		/// </summary>
		static IntPtr n_GetSsid (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<BlufiScanResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Ssid);
		}

		static Delegate GetSetSsid_Ljava_lang_String_Handler ()
		{
			if (cb_setSsid_Ljava_lang_String_ == null)
				cb_setSsid_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetSsid_Ljava_lang_String_);
			return cb_setSsid_Ljava_lang_String_;
		}

		static void n_SetSsid_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = Java.Lang.Object.GetObject<BlufiScanResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the incoming Java string reference owned by the caller; only
			// its text is read.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Ssid = p0;
		}

		public virtual unsafe string Ssid {
			[Register ("getSsid", "()Ljava/lang/String;", "GetGetSsidHandler")]
			get {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSsid.()Ljava/lang/String;", this, null);
				// TransferLocalRef lets GetString release the returned local reference once the
				// text has been read.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setSsid", "(Ljava/lang/String;)V", "GetSetSsid_Ljava_lang_String_Handler")]
			set {
				// The Java string built from value is a local reference owned by this setter; the
				// finally block deletes it even if the Java call throws.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setSsid.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate GetGetTypeHandler ()
		{
			if (cb_getType == null)
				cb_getType = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetType);
			return cb_getType;
		}

		/// <summary>
		/// Java-facing callback for the Type property, not System.Object.GetType; it returns the
		/// peer's virtual Type value.
		/// </summary>
		static int n_GetType (IntPtr jnienv, IntPtr native__this)
		{
			var __this = Java.Lang.Object.GetObject<BlufiScanResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Type;
		}

		static Delegate GetSetType_IHandler ()
		{
			if (cb_setType_I == null)
				cb_setType_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetType_I);
			return cb_setType_I;
		}

		static void n_SetType_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = Java.Lang.Object.GetObject<BlufiScanResult> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Type = p0;
		}

		/// <summary>
		/// Forwards to Java getType/setType; TypeWifi is the one type constant declared here.
		/// </summary>
		public virtual unsafe int Type {
			[Register ("getType", "()I", "GetGetTypeHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getType.()I", this, null);
			}
			[Register ("setType", "(I)V", "GetSetType_IHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setType.(I)V", this, __args);
			}
		}
	}
}
