/*
 * Lets C# code drive a Java Bluetooth provisioning client, and lets Java call back into C#
 * overrides, through JNI. Each public BlufiClient method packs its arguments into a
 * stack-allocated JniArgumentValue array and invokes the same-named Java method through the shared
 * static _members table. In the other direction, each static Get…Handler builds and caches a
 * delegate that the runtime can register for a C# subclass. The matching n_ method then finds the
 * managed peer behind the Java this pointer and calls the virtual C# method, so an override runs
 * for Java callers too. BlufiCallbackInvoker wraps Java callback references that arrive with no
 * managed object of their own.
 */
#nullable restore
using System;
using Android.Runtime;
using Java.Interop;

namespace Blufi.Melsarel {

	// Metadata.xml XPath class reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiCallback']"
	[global::Android.Runtime.Register ("blufi/melsarel/BlufiCallback", DoNotGenerateAcw=true)]
	internal class BlufiCallbackInvoker : global::Blufi.Melsarel.BlufiCallback {
		
		/// <summary>
		/// Only adopts an existing Java reference; transfer says whether this wrapper takes over
		/// the JNI reference or leaves it to the caller.
		/// </summary>
		public BlufiCallbackInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		
		/// <summary>
		/// Binds the invoker to the Java class name so that method lookups made through it resolve
		/// against blufi/melsarel/BlufiCallback.
		/// </summary>
		internal static readonly JniPeerMembers _members = new JniPeerMembers ("blufi/melsarel/BlufiCallback", typeof (BlufiCallbackInvoker));
		
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		
		/// <summary>
		/// Returning the invoker's own type means calls made through it are dispatched virtually to
		/// whatever Java object the handle points at.
		/// </summary>
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']"
	[global::Android.Runtime.Register ("blufi/melsarel/BlufiClient", DoNotGenerateAcw=true)]
	public class BlufiClient : global::Java.Lang.Object {
		/// <summary>
		/// Because this is a const, its value is copied into calling assemblies when they are built
		/// and is not read from the Java field at run time.
		/// </summary>
		[Register ("VERSION")]
		public const string Version = "2.3.3";

		/// <summary>
		/// Raw JNI class handle taken from _members, for other code in this assembly that needs the
		/// Java class itself rather than an instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every instance wrapper below resolves its Java method through this table.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType let the runtime choose how to call Java. When the
		/// object's runtime type is exactly BlufiClient, calls go out virtually. For a C# subclass,
		/// the Java method of this class is called non-virtually, so a C# override that calls base
		/// does not loop back into itself.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when Java hands back an existing object and the runtime needs a managed wrapper for
		/// it; no Java constructor runs.
		/// </summary>
		protected BlufiClient (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Landroid/content/Context;Landroid/bluetooth/BluetoothDevice;)V", "")]
		public unsafe BlufiClient (global::Android.Content.Context p0, global::Android.Bluetooth.BluetoothDevice p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the Java side created the object first and the runtime is
			// now building its managed peer; returning here prevents a second Java object from
			// being made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context or device is sent as JNI null (IntPtr.Zero); whether that is
				// accepted is up to the Java constructor.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Passing GetType() rather than typeof(BlufiClient) lets a C# subclass get an
				// instance of its own matching Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Landroid/bluetooth/BluetoothDevice;)V", this.GetType (), __args);
				// The handle is attached before FinishCreateInstance. For a subclass the Java
				// object is only allocated at the start step and its constructor runs at the
				// finish step, so Java calls made during construction can already find this
				// managed peer. TransferLocalRef lets the wrapper take over and release the local
				// reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Landroid/bluetooth/BluetoothDevice;)V", this, __args);
			} finally {
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Close, so the runtime calls it when wiring a C#
		/// override to Java. The delegate is built on the first call only and reused afterwards.
		/// </summary>
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Entry point from Java. DoNotTransfer is used because the this reference belongs to the
		/// JNI call frame and must not be released here. Calling the virtual Close reaches a
		/// subclass override, which may call base to run the Java version.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Close ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Held in a static field so the delegate handed to native code stays reachable for the
		/// life of the process.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetConfigure_Lblufi_melsarel_params_BlufiConfigureParams_Handler ()
		{
			if (cb_configure_Lblufi_melsarel_params_BlufiConfigureParams_ == null)
				cb_configure_Lblufi_melsarel_params_BlufiConfigureParams_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Configure_Lblufi_melsarel_params_BlufiConfigureParams_);
			return cb_configure_Lblufi_melsarel_params_BlufiConfigureParams_;
		}

		/// <summary>
		/// Same pattern as n_Close, with one object argument added.
		/// </summary>
		static void n_Configure_Lblufi_melsarel_params_BlufiConfigureParams_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The parameters object is wrapped or looked up without owning its reference; a null
			// from Java arrives as null and is passed on unchanged.
			global::Blufi.Melsarel.Params.BlufiConfigureParams? p0 = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.Params.BlufiConfigureParams> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Configure (p0);
		}
#pragma warning restore 0169

		static Delegate cb_configure_Lblufi_melsarel_params_BlufiConfigureParams_;
#pragma warning disable 0169
		static Delegate GetConnectHandler ()
		{
			if (cb_connect == null)
				cb_connect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Connect);
			return cb_connect;
		}

		/// <summary>
		/// Java-to-C# entry for Connect; the peer lookup and virtual dispatch work as in n_Close.
		/// </summary>
		static void n_Connect (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Connect ();
		}
#pragma warning restore 0169

		static Delegate cb_connect;
#pragma warning disable 0169
		static Delegate GetNegotiateSecurityHandler ()
		{
			if (cb_negotiateSecurity == null)
				cb_negotiateSecurity = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_NegotiateSecurity);
			return cb_negotiateSecurity;
		}

		/// <summary>
		/// Routes a Java negotiateSecurity call into the C# virtual method, so a subclass override
		/// sees Java callers as well.
		/// </summary>
		static void n_NegotiateSecurity (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.NegotiateSecurity ();
		}
#pragma warning restore 0169

		static Delegate cb_negotiateSecurity;
#pragma warning disable 0169
		static Delegate GetPostCustomData_arrayBHandler ()
		{
			if (cb_postCustomData_arrayB == null)
				cb_postCustomData_arrayB = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_PostCustomData_arrayB);
			return cb_postCustomData_arrayB;
		}

		/// <summary>
		/// The Java byte array is copied into a new managed byte[] before the C# method runs.
		/// </summary>
		static void n_PostCustomData_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			byte[] p0 = (byte[]?) global::Android.Runtime.JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			__this.PostCustomData (p0);
			// After the call, the managed contents are written back into the Java array, so
			// changes an override makes in place are visible to the Java caller. For example, if
			// element 0 is set to 7, Java sees 7 there. A null input skips the write-back.
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
		}
#pragma warning restore 0169

		static Delegate cb_postCustomData_arrayB;
#pragma warning disable 0169
		static Delegate GetRequestCloseConnectionHandler ()
		{
			if (cb_requestCloseConnection == null)
				cb_requestCloseConnection = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RequestCloseConnection);
			return cb_requestCloseConnection;
		}

		/// <summary>
		/// The remaining n_ methods (close request, status, version, scan, the two callback setters
		/// and the length limit) all follow the same lookup-then-virtual-call shape.
		/// </summary>
		static void n_RequestCloseConnection (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RequestCloseConnection ();
		}
#pragma warning restore 0169

		static Delegate cb_requestCloseConnection;
#pragma warning disable 0169
		static Delegate GetRequestDeviceStatusHandler ()
		{
			if (cb_requestDeviceStatus == null)
				cb_requestDeviceStatus = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RequestDeviceStatus);
			return cb_requestDeviceStatus;
		}

		static void n_RequestDeviceStatus (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RequestDeviceStatus ();
		}
#pragma warning restore 0169

		static Delegate cb_requestDeviceStatus;
#pragma warning disable 0169
		static Delegate GetRequestDeviceVersionHandler ()
		{
			if (cb_requestDeviceVersion == null)
				cb_requestDeviceVersion = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RequestDeviceVersion);
			return cb_requestDeviceVersion;
		}

		static void n_RequestDeviceVersion (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RequestDeviceVersion ();
		}
#pragma warning restore 0169

		static Delegate cb_requestDeviceVersion;
#pragma warning disable 0169
		static Delegate GetRequestDeviceWifiScanHandler ()
		{
			if (cb_requestDeviceWifiScan == null)
				cb_requestDeviceWifiScan = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RequestDeviceWifiScan);
			return cb_requestDeviceWifiScan;
		}

		static void n_RequestDeviceWifiScan (IntPtr jnienv, IntPtr native__this)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.RequestDeviceWifiScan ();
		}
#pragma warning restore 0169

		static Delegate cb_requestDeviceWifiScan;
#pragma warning disable 0169
		static Delegate GetSetBlufiCallback_Lblufi_melsarel_BlufiCallback_Handler ()
		{
			if (cb_setBlufiCallback_Lblufi_melsarel_BlufiCallback_ == null)
				cb_setBlufiCallback_Lblufi_melsarel_BlufiCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetBlufiCallback_Lblufi_melsarel_BlufiCallback_);
			return cb_setBlufiCallback_Lblufi_melsarel_BlufiCallback_;
		}

		static void n_SetBlufiCallback_Lblufi_melsarel_BlufiCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The callback argument is resolved to its managed wrapper, creating one if needed, so
			// an override receives a usable BlufiCallback.
			global::Blufi.Melsarel.BlufiCallback? p0 = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetBlufiCallback (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setBlufiCallback_Lblufi_melsarel_BlufiCallback_;
#pragma warning disable 0169
		static Delegate GetSetGattCallback_Landroid_bluetooth_BluetoothGattCallback_Handler ()
		{
			if (cb_setGattCallback_Landroid_bluetooth_BluetoothGattCallback_ == null)
				cb_setGattCallback_Landroid_bluetooth_BluetoothGattCallback_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetGattCallback_Landroid_bluetooth_BluetoothGattCallback_);
			return cb_setGattCallback_Landroid_bluetooth_BluetoothGattCallback_;
		}

		static void n_SetGattCallback_Landroid_bluetooth_BluetoothGattCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A GATT callback coming from Java is wrapped the same way before SetGattCallback
			// runs.
			global::Android.Bluetooth.BluetoothGattCallback? p0 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothGattCallback> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetGattCallback (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setGattCallback_Landroid_bluetooth_BluetoothGattCallback_;
#pragma warning disable 0169
		static Delegate GetSetPostPackageLengthLimit_IHandler ()
		{
			if (cb_setPostPackageLengthLimit_I == null)
				cb_setPostPackageLengthLimit_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPostPackageLengthLimit_I);
			return cb_setPostPackageLengthLimit_I;
		}

		/// <summary>
		/// The int arrives as a plain JNI value and needs no conversion or reference handling.
		/// </summary>
		static void n_SetPostPackageLengthLimit_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Blufi.Melsarel.BlufiClient __this = global::Java.Lang.Object.GetObject<global::Blufi.Melsarel.BlufiClient> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetPostPackageLengthLimit (p0);
		}
#pragma warning restore 0169

		static Delegate cb_setPostPackageLengthLimit_I;
		/// <summary>
		/// Static table keyed by the Java class name. It supplies the method lookups for every
		/// wrapper and backs the Threshold properties. Renaming the string breaks every call at run
		/// time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("blufi/melsarel/BlufiClient", typeof (BlufiClient));

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			try {
				// A null argument pointer stands for a method with no parameters. The
				// "name.signature" key must match the Java method exactly; a mismatch only shows
				// up when the lookup fails at run time.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("close.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='configure' and count(parameter)=1 and parameter[1][@type='blufi.melsarel.params.BlufiConfigureParams']]"
		[Register ("configure", "(Lblufi/melsarel/params/BlufiConfigureParams;)V", "GetConfigure_Lblufi_melsarel_params_BlufiConfigureParams_Handler")]
		public virtual unsafe void Configure (global::Blufi.Melsarel.Params.BlufiConfigureParams? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null params object becomes JNI null; the Java configure method receives it as
				// null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("configure.(Lblufi/melsarel/params/BlufiConfigureParams;)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()V", "GetConnectHandler")]
		public virtual unsafe void Connect ()
		{
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("connect.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='negotiateSecurity' and count(parameter)=0]"
		[Register ("negotiateSecurity", "()V", "GetNegotiateSecurityHandler")]
		public virtual unsafe void NegotiateSecurity ()
		{
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("negotiateSecurity.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='postCustomData' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("postCustomData", "([B)V", "GetPostCustomData_arrayBHandler")]
		public virtual unsafe void PostCustomData (byte[]? p0)
		{
			// Copies the managed bytes into a new Java byte[] local reference; a null input yields
			// IntPtr.Zero instead of an array. For example, a 4-byte input becomes a 4-element
			// Java array.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("postCustomData.([B)V", this, __args);
			} finally {
				// A Java array was only created when p0 was non-null. Its contents are copied back
				// so any in-place change by the Java method reaches the caller's array, and then
				// its local reference is freed.
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='requestCloseConnection' and count(parameter)=0]"
		[Register ("requestCloseConnection", "()V", "GetRequestCloseConnectionHandler")]
		public virtual unsafe void RequestCloseConnection ()
		{
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("requestCloseConnection.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='requestDeviceStatus' and count(parameter)=0]"
		[Register ("requestDeviceStatus", "()V", "GetRequestDeviceStatusHandler")]
		public virtual unsafe void RequestDeviceStatus ()
		{
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("requestDeviceStatus.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='requestDeviceVersion' and count(parameter)=0]"
		[Register ("requestDeviceVersion", "()V", "GetRequestDeviceVersionHandler")]
		public virtual unsafe void RequestDeviceVersion ()
		{
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("requestDeviceVersion.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='requestDeviceWifiScan' and count(parameter)=0]"
		[Register ("requestDeviceWifiScan", "()V", "GetRequestDeviceWifiScanHandler")]
		public virtual unsafe void RequestDeviceWifiScan ()
		{
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod ("requestDeviceWifiScan.()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='setBlufiCallback' and count(parameter)=1 and parameter[1][@type='blufi.melsarel.BlufiCallback']]"
		[Register ("setBlufiCallback", "(Lblufi/melsarel/BlufiCallback;)V", "GetSetBlufiCallback_Lblufi_melsarel_BlufiCallback_Handler")]
		public virtual unsafe void SetBlufiCallback (global::Blufi.Melsarel.BlufiCallback? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Java receives the callback's own Java peer handle; a null callback is sent as
				// JNI null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setBlufiCallback.(Lblufi/melsarel/BlufiCallback;)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='setGattCallback' and count(parameter)=1 and parameter[1][@type='android.bluetooth.BluetoothGattCallback']]"
		[Register ("setGattCallback", "(Landroid/bluetooth/BluetoothGattCallback;)V", "GetSetGattCallback_Landroid_bluetooth_BluetoothGattCallback_Handler")]
		public virtual unsafe void SetGattCallback (global::Android.Bluetooth.BluetoothGattCallback? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The GATT callback is passed by its Java handle in the same way; null becomes JNI
				// null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setGattCallback.(Landroid/bluetooth/BluetoothGattCallback;)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='blufi.melsarel']/class[@name='BlufiClient']/method[@name='setPostPackageLengthLimit' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPostPackageLengthLimit", "(I)V", "GetSetPostPackageLengthLimit_IHandler")]
		public virtual unsafe void SetPostPackageLengthLimit (int p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int is passed straight through; no range check is made on the C# side.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setPostPackageLengthLimit.(I)V", this, __args);
			} finally {
			}
		}

	}
}
