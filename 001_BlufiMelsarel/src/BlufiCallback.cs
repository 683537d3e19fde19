/*
 * Bridges a Java callback class into .NET so managed code can subclass it and receive events
 * raised by a Java BlufiClient. When Java invokes a callback method on an instance whose managed
 * subclass overrides it, the runtime calls a static n_ marshaller. It finds that marshaller
 * through the handler name in the method's Register attribute, and the marshaller wraps the JNI
 * handles as managed objects and dispatches to the virtual C# method. The virtual methods go the
 * other way: they pack their arguments into JNI values and call the Java implementation through
 * the shared static _members, so a base call from an override reaches Java's version. Byte arrays
 * are copied across the boundary and copied back after each call, and Java lists pass through
 * local references that are released afterwards.
 */
using Android.Bluetooth;
using Android.Runtime;
using Blufi.Melsarel.Response;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Blufi.Melsarel
{
	/// <summary>
	/// The attribute binds this type to the existing Java class of that name instead of emitting a
	/// Java wrapper for it. Because the class is abstract, only a managed subclass can be created,
	/// and that subclass gets its own Java wrapper extending the bound class.
	/// </summary>
	[Register("blufi/melsarel/BlufiCallback", DoNotGenerateAcw = true)]
	public abstract class BlufiCallback : Java.Lang.Object
	{
		/// <summary>
		/// Each constant is exposed under its Java field name. The failure values are negative and
		/// grouped in bands starting at -1000, -2000 and -3000, while StatusSuccess is the only
		/// non-negative value.
		/// </summary>
		[Register("CODE_INVALID_NOTIFICATION")]
		public const int CodeInvalidNotification = -1000;

		[Register("CODE_CATCH_EXCEPTION")]
		public const int CodeCatchException = -1001;

		[Register("CODE_WRITE_DATA_FAILED")]
		public const int CodeWriteDataFailed = -1002;

		[Register("CODE_INVALID_DATA")]
		public const int CodeInvalidData = -1003;

		/// <summary>
		/// Start of the -2000 band.
		/// </summary>
		[Register("CODE_NEG_POST_FAILED")]
		public const int CodeNegPostFailed = -2000;

		[Register("CODE_NEG_ERR_DEV_KEY")]
		public const int CodeNegErrDevKey = -2001;

		[Register("CODE_NEG_ERR_SECURITY")]
		public const int CodeNegErrSecurity = -2002;

		[Register("CODE_NEG_ERR_SET_SECURITY")]
		public const int CodeNegErrSetSecurity = -2003;

		/// <summary>
		/// Start of the -3000 band.
		/// </summary>
		[Register("CODE_CONF_INVALID_OPMODE")]
		public const int CodeConfInvalidOpmode = -3000;

		[Register("CODE_CONF_ERR_SET_OPMODE")]
		public const int CodeConfErrSetOpmode = -3001;

		[Register("CODE_CONF_ERR_POST_STA")]
		public const int CodeConfErrPostSta = -3002;

		[Register("CODE_CONF_ERR_POST_SOFTAP")]
		public const int CodeConfErrPostSoftap = -3003;

		[Register("STATUS_SUCCESS")]
		public const int StatusSuccess = 0;

		/// <summary>
		/// Holds the JNI class lookup for blufi/melsarel/BlufiCallback and caches the constructor
		/// and method IDs resolved from the "name.signature" strings used below. It is static, so
		/// every instance and every subclass shares one copy.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers("blufi/melsarel/BlufiCallback", typeof(BlufiCallback));

		/// <summary>
		/// Raw JNI handle of the bound Java class, read from the same shared peer members.
		/// </summary>
		internal static IntPtr class_ref
		{
			get
			{
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the shared members lets the base Java.Lang.Object code resolve methods against
		/// this bound class rather than against a subclass.
		/// </summary>
		public override JniPeerMembers JniPeerMembers
		{
			get
			{
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the binding boundary for the invoke helpers. When
		/// this instance's runtime type is exactly the bound type, the Java method is called
		/// virtually. Otherwise it is called non-virtually on this class, so an override that calls
		/// base reaches the Java body instead of re-entering itself through Java dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get
			{
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType
		{
			get
			{
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// The runtime uses this when a Java object already exists and only a managed peer must
		/// wrap it; transfer says whether the peer takes over the passed reference.
		/// </summary>
		protected BlufiCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", "()V", "")]
		public unsafe BlufiCallback() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java side already created this object and activated the
			// managed peer, so a second Java instance must not be made.
			if (((base.Handle != IntPtr.Zero)))
				return;

			try {
				// Passing GetType() rather than the bound type makes the Java instance use the
				// subclass's wrapper class, which is what routes Java calls into managed
				// overrides.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance("()V", ((object)this).GetType(), null);
				// The returned handle is a local reference; TransferLocalRef lets the peer take
				// ownership and hold its own lasting reference, so the object stays reachable
				// after this JNI frame ends.
				SetHandle(o.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes the two-step creation with the same no-argument ()V signature; the
				// order Start, SetHandle, Finish must be kept so the Java object is tied to this
				// peer before creation finishes.
				_members.InstanceMethods.FinishCreateInstance("()V", this, null);

			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed direction. It stays null until the runtime first
		/// asks for the handler and is then reused for every later registration.
		/// </summary>
		private static Delegate cb_onConfigureResult_Lblufi_melsarel_BlufiClient_I;
		/// <summary>
		/// The runtime looks this method up by the name given in the Register attribute on
		/// OnConfigureResult when a subclass overrides it. The returned delegate becomes the native
		/// body of the Java method.
		/// </summary>
		private static Delegate GetOnConfigureResult_Lblufi_melsarel_BlufiClient_IHandler()
		{
			// CreateDelegate wraps the marshaller so a managed exception thrown in an override is
			// handled at the JNI boundary instead of unwinding through Java frames.
			if (cb_onConfigureResult_Lblufi_melsarel_BlufiClient_I == null)
				cb_onConfigureResult_Lblufi_melsarel_BlufiClient_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int>)n_OnConfigureResult_Lblufi_melsarel_BlufiClient_I);
			return cb_onConfigureResult_Lblufi_melsarel_BlufiClient_I;
		}

		/// <summary>
		/// DoNotTransfer leaves every reference with the Java caller. GetObject returns the managed
		/// peer for native__this, and a zero native_p0 yields a null client before the virtual call
		/// reaches the override.
		/// </summary>
		private static void n_OnConfigureResult_Lblufi_melsarel_BlufiClient_I(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			BlufiCallback __this = global::Java.Lang.Object.GetObject<BlufiCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Blufi.Melsarel.BlufiClient p0 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.BlufiClient>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnConfigureResult(p0, p1);
		}

		/// <summary>
		/// The default body forwards to the Java implementation; an override that calls base lands
		/// here.
		/// </summary>
		[Register("onConfigureResult", "(Lblufi/melsarel/BlufiClient;I)V", "GetOnConfigureResult_Lblufi_melsarel_BlufiClient_IHandler")]
		public virtual unsafe void OnConfigureResult(Blufi.Melsarel.BlufiClient p0, int p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[2];
				// A null client reaches Java as a null reference (IntPtr.Zero) rather than
				// throwing.
				__args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
				__args[1] = new JniArgumentValue(p1);
				// The key is "javaName.signature" and must match the Java method exactly, or the
				// method ID lookup fails when the call runs.
				_members.InstanceMethods.InvokeVirtualVoidMethod("onConfigureResult.(Lblufi/melsarel/BlufiClient;I)V", this, __args);
			} finally {
			}
		}

		private static Delegate cb_onDeviceScanResult_Lblufi_melsarel_BlufiClient_ILjava_util_List_;
		private static Delegate GetOnDeviceScanResult_Lblufi_melsarel_BlufiClient_ILjava_util_List_Handler()
		{
			if (cb_onDeviceScanResult_Lblufi_melsarel_BlufiClient_ILjava_util_List_ == null)
				cb_onDeviceScanResult_Lblufi_melsarel_BlufiClient_ILjava_util_List_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>)n_OnDeviceScanResult_Lblufi_melsarel_BlufiClient_ILjava_util_List_);
			return cb_onDeviceScanResult_Lblufi_melsarel_BlufiClient_ILjava_util_List_;
		}

		/// <summary>
		/// Same shape as the two-argument marshallers, plus a Java list handle that is wrapped as
		/// an IList of scan results before dispatch; p1 passes through unchanged.
		/// </summary>
		private static void n_OnDeviceScanResult_Lblufi_melsarel_BlufiClient_ILjava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			BlufiCallback __this = global::Java.Lang.Object.GetObject<BlufiCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Blufi.Melsarel.BlufiClient p0 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.BlufiClient>(native_p0, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle builds the managed list from the Java list handle without taking
			// ownership of that handle.
			IList<BlufiScanResult> p2 = Android.Runtime.JavaList<BlufiScanResult>.FromJniHandle(native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceScanResult(p0, p1, p2);
		}

		[Register("onDeviceScanResult", "(Lblufi/melsarel/BlufiClient;ILjava/util/List;)V", "GetOnDeviceScanResult_Lblufi_melsarel_BlufiClient_ILjava_util_List_Handler")]
		public virtual unsafe void OnDeviceScanResult(Blufi.Melsarel.BlufiClient p0, int p1, global::System.Collections.Generic.IList<Blufi.Melsarel.Response.BlufiScanResult> p2)
		{
			// Converts p2 to a local JNI reference to a Java list. This happens before the try: if
			// conversion throws there is nothing to release, and once it succeeds the finally
			// always releases it.
			IntPtr native_p2 = Android.Runtime.JavaList<BlufiScanResult>.ToLocalJniHandle(p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[3];
				__args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
				__args[1] = new JniArgumentValue(p1);
				__args[2] = new JniArgumentValue(native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod("onDeviceScanResult.(Lblufi/melsarel/BlufiClient;ILjava/util/List;)V", this, __args);
			} finally {
				// Deleting the local reference keeps repeated calls from filling the JNI local
				// reference table.
				Android.Runtime.JNIEnv.DeleteLocalRef(native_p2);
			}
		}

		/// <summary>
		/// Cached on first request, like the other handler delegates.
		/// </summary>
		private static Delegate cb_onDeviceStatusResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiStatusResponse_;
		private static Delegate GetOnDeviceStatusResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiStatusResponse_Handler()
		{
			if (cb_onDeviceStatusResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiStatusResponse_ == null)
				cb_onDeviceStatusResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiStatusResponse_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>)n_OnDeviceStatusResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiStatusResponse_);
			return cb_onDeviceStatusResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiStatusResponse_;
		}

		private static void n_OnDeviceStatusResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiStatusResponse_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			BlufiCallback __this = global::Java.Lang.Object.GetObject<BlufiCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Blufi.Melsarel.BlufiClient p0 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.BlufiClient>(native_p0, JniHandleOwnership.DoNotTransfer);
			// The status response is wrapped as its managed peer without taking ownership; a zero
			// handle gives null.
			Blufi.Melsarel.Response.BlufiStatusResponse p2 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.Response.BlufiStatusResponse>(native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceStatusResponse(p0, p1, p2);
		}

		/// <summary>
		/// The default forwards client, int and status response to Java's onDeviceStatusResponse.
		/// </summary>
		[Register("onDeviceStatusResponse", "(Lblufi/melsarel/BlufiClient;ILblufi/melsarel/response/BlufiStatusResponse;)V", "GetOnDeviceStatusResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiStatusResponse_Handler")]
		public virtual unsafe void OnDeviceStatusResponse(Blufi.Melsarel.BlufiClient p0, int p1, Blufi.Melsarel.Response.BlufiStatusResponse p2)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[3];
				__args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
				__args[1] = new JniArgumentValue(p1);
				// Both object arguments map null to IntPtr.Zero, so Java receives null instead of
				// the call failing on the managed side.
				__args[2] = new JniArgumentValue((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod("onDeviceStatusResponse.(Lblufi/melsarel/BlufiClient;ILblufi/melsarel/response/BlufiStatusResponse;)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached on first request, like the other handler delegates.
		/// </summary>
		private static Delegate cb_onDeviceVersionResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiVersionResponse_;
		private static Delegate GetOnDeviceVersionResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiVersionResponse_Handler()
		{
			if (cb_onDeviceVersionResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiVersionResponse_ == null)
				cb_onDeviceVersionResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiVersionResponse_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>)n_OnDeviceVersionResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiVersionResponse_);
			return cb_onDeviceVersionResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiVersionResponse_;
		}

		private static void n_OnDeviceVersionResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiVersionResponse_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			BlufiCallback __this = global::Java.Lang.Object.GetObject<BlufiCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Blufi.Melsarel.BlufiClient p0 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.BlufiClient>(native_p0, JniHandleOwnership.DoNotTransfer);
			// The version response is wrapped the same way as the status response in the
			// marshaller above.
			Blufi.Melsarel.Response.BlufiVersionResponse p2 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.Response.BlufiVersionResponse>(native_p2, JniHandleOwnership.DoNotTransfer);
			__this.OnDeviceVersionResponse(p0, p1, p2);
		}

		/// <summary>
		/// The default forwards client, int and version response to Java's onDeviceVersionResponse,
		/// with nulls passed as null references.
		/// </summary>
		[Register("onDeviceVersionResponse", "(Lblufi/melsarel/BlufiClient;ILblufi/melsarel/response/BlufiVersionResponse;)V", "GetOnDeviceVersionResponse_Lblufi_melsarel_BlufiClient_ILblufi_melsarel_response_BlufiVersionResponse_Handler")]
		public virtual unsafe void OnDeviceVersionResponse(Blufi.Melsarel.BlufiClient p0, int p1, Blufi.Melsarel.Response.BlufiVersionResponse p2)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[3];
				__args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
				__args[1] = new JniArgumentValue(p1);
				__args[2] = new JniArgumentValue((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod("onDeviceVersionResponse.(Lblufi/melsarel/BlufiClient;ILblufi/melsarel/response/BlufiVersionResponse;)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached on first request, like the other handler delegates.
		/// </summary>
		private static Delegate cb_onError_Lblufi_melsarel_BlufiClient_I;
		private static Delegate GetOnError_Lblufi_melsarel_BlufiClient_IHandler()
		{
			if (cb_onError_Lblufi_melsarel_BlufiClient_I == null)
				cb_onError_Lblufi_melsarel_BlufiClient_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int>)n_OnError_Lblufi_melsarel_BlufiClient_I);
			return cb_onError_Lblufi_melsarel_BlufiClient_I;
		}

		/// <summary>
		/// Same two-argument shape as the configure result marshaller: client plus one int, with no
		/// return value.
		/// </summary>
		private static void n_OnError_Lblufi_melsarel_BlufiClient_I(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			BlufiCallback __this = global::Java.Lang.Object.GetObject<BlufiCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Blufi.Melsarel.BlufiClient p0 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.BlufiClient>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnError(p0, p1);
		}

		/// <summary>
		/// The default forwards the client and the int unchanged to Java's onError.
		/// </summary>
		[Register("onError", "(Lblufi/melsarel/BlufiClient;I)V", "GetOnError_Lblufi_melsarel_BlufiClient_IHandler")]
		public virtual unsafe void OnError(Blufi.Melsarel.BlufiClient p0, int p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[2];
				__args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
				__args[1] = new JniArgumentValue(p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod("onError.(Lblufi/melsarel/BlufiClient;I)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached on first request, like the other handler delegates.
		/// </summary>
		private static Delegate cb_onGattNotification_Lblufi_melsarel_BlufiClient_IIarrayB;
		private static Delegate GetOnGattNotification_Lblufi_melsarel_BlufiClient_IIarrayBHandler()
		{
			if (cb_onGattNotification_Lblufi_melsarel_BlufiClient_IIarrayB == null)
				cb_onGattNotification_Lblufi_melsarel_BlufiClient_IIarrayB = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, int, int, IntPtr, bool>)n_OnGattNotification_Lblufi_melsarel_BlufiClient_IIarrayB);
			return cb_onGattNotification_Lblufi_melsarel_BlufiClient_IIarrayB;
		}

		private static bool n_OnGattNotification_Lblufi_melsarel_BlufiClient_IIarrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, IntPtr native_p3)
		{
			BlufiCallback __this = global::Java.Lang.Object.GetObject<BlufiCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Blufi.Melsarel.BlufiClient p0 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.BlufiClient>(native_p0, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java byte array into a new managed array, so the override works
			// on a copy rather than on the Java array itself.
			byte[] p3 = (byte[])JNIEnv.GetArray(native_p3, Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof(byte));
			bool __ret = __this.OnGattNotification(p0, p1, p2, p3);
			// Writing the managed array back after the call makes any bytes the override changed
			// visible to the Java caller. When the array is null, the copy is skipped.
			if (p3 != null)
				JNIEnv.CopyArray(p3, native_p3);
			// The result is returned only after the copy-back, so Java sees the updated bytes
			// together with the override's answer.
			return __ret;
		}

		/// <summary>
		/// Unlike the other callbacks, this one returns a boolean, which passes through from the
		/// Java implementation.
		/// </summary>
		[Register("onGattNotification", "(Lblufi/melsarel/BlufiClient;II[B)Z", "GetOnGattNotification_Lblufi_melsarel_BlufiClient_IIarrayBHandler")]
		public virtual unsafe bool OnGattNotification(Blufi.Melsarel.BlufiClient p0, int p1, int p2, byte[] p3)
		{
			// NewArray copies p3 into a new Java array. A null p3 gives a null handle, which is
			// passed to Java as a null array.
			IntPtr native_p3 = JNIEnv.NewArray(p3);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[4];
				__args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
				__args[1] = new JniArgumentValue(p1);
				__args[2] = new JniArgumentValue(p2);
				__args[3] = new JniArgumentValue(native_p3);
				// The boolean from the Java method is returned to the caller unchanged.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod("onGattNotification.(Lblufi/melsarel/BlufiClient;II[B)Z", this, __args);
				return __rm;
			} finally {
				// Copying back lets any changes the Java method made to its array reach p3. When
				// p3 is null, no Java array was created, so there is nothing to copy or delete.
				if (p3 != null) {
					JNIEnv.CopyArray(native_p3, p3);
					JNIEnv.DeleteLocalRef(native_p3);
				}
			}
		}

		/// <summary>
		/// Cached on first request, like the other handler delegates.
		/// </summary>
		private static Delegate cb_onGattPrepared_Lblufi_melsarel_BlufiClient_Landroid_bluetooth_BluetoothGatt_Landroid_bluetooth_BluetoothGattService_Landroid_bluetooth_BluetoothGattCharacteristic_Landroid_bluetooth_BluetoothGattCharacteristic_;
		private static Delegate GetOnGattPrepared_Lblufi_melsarel_BlufiClient_Landroid_bluetooth_BluetoothGatt_Landroid_bluetooth_BluetoothGattService_Landroid_bluetooth_BluetoothGattCharacteristic_Landroid_bluetooth_BluetoothGattCharacteristic_Handler()
		{
			if (cb_onGattPrepared_Lblufi_melsarel_BlufiClient_Landroid_bluetooth_BluetoothGatt_Landroid_bluetooth_BluetoothGattService_Landroid_bluetooth_BluetoothGattCharacteristic_Landroid_bluetooth_BluetoothGattCharacteristic_ == null)
				cb_onGattPrepared_Lblufi_melsarel_BlufiClient_Landroid_bluetooth_BluetoothGatt_Landroid_bluetooth_BluetoothGattService_Landroid_bluetooth_BluetoothGattCharacteristic_Landroid_bluetooth_BluetoothGattCharacteristic_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>)n_OnGattPrepared_Lblufi_melsarel_BlufiClient_Landroid_bluetooth_BluetoothGatt_Landroid_bluetooth_BluetoothGattService_Landroid_bluetooth_BluetoothGattCharacteristic_Landroid_bluetooth_BluetoothGattCharacteristic_);
			return cb_onGattPrepared_Lblufi_melsarel_BlufiClient_Landroid_bluetooth_BluetoothGatt_Landroid_bluetooth_BluetoothGattService_Landroid_bluetooth_BluetoothGattCharacteristic_Landroid_bluetooth_BluetoothGattCharacteristic_;
		}

		/// <summary>
		/// Takes five object handles, each wrapped without taking ownership. p3 and p4 are both
		/// characteristics and keep the order Java passed them in.
		/// </summary>
		private static void n_OnGattPrepared_Lblufi_melsarel_BlufiClient_Landroid_bluetooth_BluetoothGatt_Landroid_bluetooth_BluetoothGattService_Landroid_bluetooth_BluetoothGattCharacteristic_Landroid_bluetooth_BluetoothGattCharacteristic_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
		{
			BlufiCallback __this = global::Java.Lang.Object.GetObject<BlufiCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Blufi.Melsarel.BlufiClient p0 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.BlufiClient>(native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.Bluetooth.BluetoothGatt p1 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothGatt>(native_p1, JniHandleOwnership.DoNotTransfer);
			global::Android.Bluetooth.BluetoothGattService p2 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothGattService>(native_p2, JniHandleOwnership.DoNotTransfer);
			global::Android.Bluetooth.BluetoothGattCharacteristic p3 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothGattCharacteristic>(native_p3, JniHandleOwnership.DoNotTransfer);
			global::Android.Bluetooth.BluetoothGattCharacteristic p4 = global::Java.Lang.Object.GetObject<global::Android.Bluetooth.BluetoothGattCharacteristic>(native_p4, JniHandleOwnership.DoNotTransfer);
			__this.OnGattPrepared(p0, p1, p2, p3, p4);
		}

		/// <summary>
		/// The default forwards all five arguments to Java, with each null becoming IntPtr.Zero.
		/// </summary>
		[Register("onGattPrepared", "(Lblufi/melsarel/BlufiClient;Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattService;Landroid/bluetooth/BluetoothGattCharacteristic;Landroid/bluetooth/BluetoothGattCharacteristic;)V", "GetOnGattPrepared_Lblufi_melsarel_BlufiClient_Landroid_bluetooth_BluetoothGatt_Landroid_bluetooth_BluetoothGattService_Landroid_bluetooth_BluetoothGattCharacteristic_Landroid_bluetooth_BluetoothGattCharacteristic_Handler")]
		public virtual unsafe void OnGattPrepared(Blufi.Melsarel.BlufiClient p0, global::Android.Bluetooth.BluetoothGatt p1, global::Android.Bluetooth.BluetoothGattService p2, global::Android.Bluetooth.BluetoothGattCharacteristic p3, global::Android.Bluetooth.BluetoothGattCharacteristic p4)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[5];
				__args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
				__args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
				__args[2] = new JniArgumentValue((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p2).Handle);
				__args[3] = new JniArgumentValue((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p3).Handle);
				__args[4] = new JniArgumentValue((p4 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p4).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod("onGattPrepared.(Lblufi/melsarel/BlufiClient;Landroid/bluetooth/BluetoothGatt;Landroid/bluetooth/BluetoothGattService;Landroid/bluetooth/BluetoothGattCharacteristic;Landroid/bluetooth/BluetoothGattCharacteristic;)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached on first request, like the other handler delegates.
		/// </summary>
		private static Delegate cb_onNegotiateSecurityResult_Lblufi_melsarel_BlufiClient_I;
		private static Delegate GetOnNegotiateSecurityResult_Lblufi_melsarel_BlufiClient_IHandler()
		{
			if (cb_onNegotiateSecurityResult_Lblufi_melsarel_BlufiClient_I == null)
				cb_onNegotiateSecurityResult_Lblufi_melsarel_BlufiClient_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int>)n_OnNegotiateSecurityResult_Lblufi_melsarel_BlufiClient_I);
			return cb_onNegotiateSecurityResult_Lblufi_melsarel_BlufiClient_I;
		}

		/// <summary>
		/// Same two-argument marshaller shape as those for configure and error results.
		/// </summary>
		private static void n_OnNegotiateSecurityResult_Lblufi_melsarel_BlufiClient_I(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			BlufiCallback __this = global::Java.Lang.Object.GetObject<BlufiCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Blufi.Melsarel.BlufiClient p0 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.BlufiClient>(native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnNegotiateSecurityResult(p0, p1);
		}

		/// <summary>
		/// The default forwards the client and the int to Java's onNegotiateSecurityResult.
		/// </summary>
		[Register("onNegotiateSecurityResult", "(Lblufi/melsarel/BlufiClient;I)V", "GetOnNegotiateSecurityResult_Lblufi_melsarel_BlufiClient_IHandler")]
		public virtual unsafe void OnNegotiateSecurityResult(Blufi.Melsarel.BlufiClient p0, int p1)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[2];
				__args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
				__args[1] = new JniArgumentValue(p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod("onNegotiateSecurityResult.(Lblufi/melsarel/BlufiClient;I)V", this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached on first request, like the other handler delegates.
		/// </summary>
		private static Delegate cb_onPostCustomDataResult_Lblufi_melsarel_BlufiClient_IarrayB;
		private static Delegate GetOnPostCustomDataResult_Lblufi_melsarel_BlufiClient_IarrayBHandler()
		{
			if (cb_onPostCustomDataResult_Lblufi_melsarel_BlufiClient_IarrayB == null)
				cb_onPostCustomDataResult_Lblufi_melsarel_BlufiClient_IarrayB = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>)n_OnPostCustomDataResult_Lblufi_melsarel_BlufiClient_IarrayB);
			return cb_onPostCustomDataResult_Lblufi_melsarel_BlufiClient_IarrayB;
		}

		/// <summary>
		/// The byte array is copied in before the override runs and copied back after it, as in the
		/// notification marshaller, but no value is returned.
		/// </summary>
		private static void n_OnPostCustomDataResult_Lblufi_melsarel_BlufiClient_IarrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			BlufiCallback __this = global::Java.Lang.Object.GetObject<BlufiCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Blufi.Melsarel.BlufiClient p0 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.BlufiClient>(native_p0, JniHandleOwnership.DoNotTransfer);
			byte[] p2 = (byte[])JNIEnv.GetArray(native_p2, Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof(byte));
			__this.OnPostCustomDataResult(p0, p1, p2);
			// Changes the override makes to p2 reach the Java array only through this copy-back.
			if (p2 != null)
				JNIEnv.CopyArray(p2, native_p2);
		}

		[Register("onPostCustomDataResult", "(Lblufi/melsarel/BlufiClient;I[B)V", "GetOnPostCustomDataResult_Lblufi_melsarel_BlufiClient_IarrayBHandler")]
		public virtual unsafe void OnPostCustomDataResult(Blufi.Melsarel.BlufiClient p0, int p1, byte[] p2)
		{
			// Creates a Java copy of p2 before the call; a null p2 gives a null handle.
			IntPtr native_p2 = JNIEnv.NewArray(p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[3];
				__args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
				__args[1] = new JniArgumentValue(p1);
				__args[2] = new JniArgumentValue(native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod("onPostCustomDataResult.(Lblufi/melsarel/BlufiClient;I[B)V", this, __args);
			} finally {
				// Copies any changes from Java back into p2 and then frees the local reference;
				// with a null p2 both steps are skipped.
				if (p2 != null) {
					JNIEnv.CopyArray(native_p2, p2);
					JNIEnv.DeleteLocalRef(native_p2);
				}
			}
		}

		/// <summary>
		/// Cached on first request, like the other handler delegates.
		/// </summary>
		private static Delegate cb_onReceiveCustomData_Lblufi_melsarel_BlufiClient_IarrayB;
		private static Delegate GetOnReceiveCustomData_Lblufi_melsarel_BlufiClient_IarrayBHandler()
		{
			if (cb_onReceiveCustomData_Lblufi_melsarel_BlufiClient_IarrayB == null)
				cb_onReceiveCustomData_Lblufi_melsarel_BlufiClient_IarrayB = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, int, IntPtr>)n_OnReceiveCustomData_Lblufi_melsarel_BlufiClient_IarrayB);
			return cb_onReceiveCustomData_Lblufi_melsarel_BlufiClient_IarrayB;
		}

		private static void n_OnReceiveCustomData_Lblufi_melsarel_BlufiClient_IarrayB(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, IntPtr native_p2)
		{
			BlufiCallback __this = global::Java.Lang.Object.GetObject<BlufiCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Blufi.Melsarel.BlufiClient p0 = global::Java.Lang.Object.GetObject<Blufi.Melsarel.BlufiClient>(native_p0, JniHandleOwnership.DoNotTransfer);
			// As with the other byte-array callbacks, the override gets a managed copy that is
			// written back to the Java array after it returns.
			byte[] p2 = (byte[])JNIEnv.GetArray(native_p2, Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof(byte));
			__this.OnReceiveCustomData(p0, p1, p2);
			if (p2 != null)
				JNIEnv.CopyArray(p2, native_p2);
		}

		/// <summary>
		/// The default forwards client, int and a fresh Java copy of p2 to Java's
		/// onReceiveCustomData.
		/// </summary>
		[Register("onReceiveCustomData", "(Lblufi/melsarel/BlufiClient;I[B)V", "GetOnReceiveCustomData_Lblufi_melsarel_BlufiClient_IarrayBHandler")]
		public virtual unsafe void OnReceiveCustomData(Blufi.Melsarel.BlufiClient p0, int p1, byte[] p2)
		{
			IntPtr native_p2 = JNIEnv.NewArray(p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue[3];
				__args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
				__args[1] = new JniArgumentValue(p1);
				__args[2] = new JniArgumentValue(native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod("onReceiveCustomData.(Lblufi/melsarel/BlufiClient;I[B)V", this, __args);
			} finally {
				// The copy-back and local-reference release run in the finally, so they still
				// happen if the Java call throws; a null p2 skips both.
				if (p2 != null) {
					JNIEnv.CopyArray(native_p2, p2);
					JNIEnv.DeleteLocalRef(native_p2);
				}
			}
		}

	}
}
